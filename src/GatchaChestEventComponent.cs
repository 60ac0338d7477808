/*
 * Handler that broadcasts a ChestEvent of type Opened through the default MvvmLight messenger.
 */
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;
using UnityEngine;

public class GatchaChestEventComponent : MonoBehaviour
{
	public void OnChestAnimOpened()
	{
		Messenger.Default.Send<ChestEvent>(new ChestEvent(ChestEventType.Opened));
	}
}
