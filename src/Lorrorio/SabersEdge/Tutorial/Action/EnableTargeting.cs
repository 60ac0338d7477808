/*
 * When enabled, sets the stage manager's PlayerCanSelectTarget to the serialized value.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class EnableTargeting : MonoBehaviour
	{
		[SerializeField]
		private bool _enable;

		private void OnEnable()
		{
			GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
			gameplayManager.StageManager.PlayerCanSelectTarget = _enable;
		}
	}
}
