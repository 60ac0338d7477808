/*
 * Base for boot steps: Run is a coroutine the procedure runs to completion.
 */
using UnityEngine;
using System.Collections;
using Lorrorio.AssetBundles;
using Lorrorio.ContentManager;
using Lorrorio.SabersEdge.Analytics;

namespace Lorrorio.Boot
{
    public abstract class BaseBootStep
    {
        public abstract IEnumerator Run();
    }
}
