using System;
using UnityEngine;

namespace Lorrorio.SabersEdge.DeprecatedData
{
	/// <summary>
	/// A serialized grid position, set in the editor on the prefight slots.
	/// </summary>
	[Serializable]
    public class Point
    {
        [SerializeField]
        public int x;

        [SerializeField]
        public int y;
    }
}
