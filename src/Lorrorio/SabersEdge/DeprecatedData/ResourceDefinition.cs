/*
 * Serializable asset path, loaded on demand with Unity's Resources.Load, which returns null when
 * no asset is found there.
 */
using System;
using UnityEngine;

namespace Lorrorio.SabersEdge.DeprecatedData
{
	[Serializable]
    public class ResourceDefinition 
    {
        [SerializeField]
        public string path;    

        public UnityEngine.Object LoadPrefabObject()
        {
            return Resources.Load(path);
        }
    }
}
