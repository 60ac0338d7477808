/*
 * Picks the anchor set for a cameo count: count n reads list slot n-1.
 */
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using UnityEngine;
public class CameoAnchors : MonoBehaviour
{
	[SerializeField] private List<CameoAnchorComponent> _anchorRoots;

	public CameoAnchorComponent GetAnchorRoot(int cameoCount)
	{
		return _anchorRoots [cameoCount-1];
	}
}
