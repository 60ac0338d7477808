/*
 * Loading progress snapshot: a float progress value, the current bundle number, and the total
 * bundle count.
 */
using System;

namespace Lorrorio.AssetBundles
{
    public struct ContentLoadingData 
    {
        public float Progress;

        public int CurrentBundle;

        public int BundleCount;
    }
}
