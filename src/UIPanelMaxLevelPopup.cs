/*
 * Popup that hides itself at Start and turns off saga map gestures while open. On continue, it
 * turns the gestures back on, reactivates the map buttons and quest pointer found by registered
 * name, and hides.
 */
using UnityEngine;
using Lorrorio.SabersEdge.WorldMap;

public class UIPanelMaxLevelPopup : MonoBehaviour
{
	private void Start()
	{
		gameObject.SetActive(false);
	}

	public void Open()
	{
		WorldUtils.ToggleSagaMapGestures(false);

		gameObject.SetActive(true);
	}

	public void OnContinueClick()
	{
		Hide();
	}

	private void Hide()
	{
		GameObject btns = RegisterComponent.GetGameObject("UI_MapButtons");
		GameObject pointer = RegisterComponent.GetGameObject("QuestPointer_Root");

		// Either object may be missing from the registry, hence the null checks.
		if (btns != null) 
		{
			btns.SetActive(true);
		}

		if (pointer != null) 
		{
			pointer.SetActive(true);
		}

		WorldUtils.ToggleSagaMapGestures(true);

		gameObject.SetActive(false);
	}
}
