/*
 * Same handler name as the chest hook, but it broadcasts ChestEventType.TooltipDisplayed instead
 * of Opened.
 */
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;
using UnityEngine;

public class GatchaChestUIEventComponent : MonoBehaviour
{
	public void OnChestAnimOpened()
	{
		Messenger.Default.Send<ChestEvent>(new ChestEvent(ChestEventType.TooltipDisplayed));
	}
}
