/*
 * When enabled, tells the scene's GameOverComponent not to return to the world map when the game
 * ends.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class DoNotLoadWorldMapAtTheEnd : MonoBehaviour
	{
		void OnEnable()
		{
			FindObjectOfType<GameOverComponent>().SetBackToWorldOnEndGame(false);
		}
	}
}
