/*
 * Serializable holder for a single name string used by Unity serialization.
 */
using System;
using UnityEngine;

namespace Lorrorio.SabersEdge.DeprecatedData
{
	[Serializable]
    public class ResourceNameDefinition
    {
        [SerializeField]
        public string name;
    }
}
