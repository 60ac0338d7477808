/*
 * When enabled, passes _enable to SetFocusedAllowed on the AI player's squad.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class EnableSkillsForAi : MonoBehaviour
	{
		[SerializeField]
		private bool _enable = false;

		private void OnEnable()
		{
			DataManager.Instance.AIPlayer.Squad.SetFocusedAllowed(_enable);
		}
	}
}
