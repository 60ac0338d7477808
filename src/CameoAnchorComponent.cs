/*
 * Puts a child transform under the anchor at the given list position, using ReParent.
 */
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using UnityEngine;
public class CameoAnchorComponent : MonoBehaviour
{
	[SerializeField] private List<Transform> _anchors;

	/// <summary>
	/// The index must be a valid position in _anchors.
	/// </summary>
	public void AddToAnchor(int index, Transform child)
	{
		child.ReParent(_anchors[index]);
	}
}
