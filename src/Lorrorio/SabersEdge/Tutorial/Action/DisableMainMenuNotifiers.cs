/*
 * Tutorial step that, on enable, turns off the main menu's notifier badges: five notifier types
 * through the dispatcher held by the view registered as "UI_MapButtons", plus the daily bounties
 * button through ForceNotifier.
 */
using UnityEngine;
using System;
using Lorrorio.SabersEdge.Notifier;

namespace Lorrorio.SabersEdge.Tutorial.Action {
	public class DisableMainMenuNotifiers : MonoBehaviour {
		private NotifierEventDispatcher _eventDispatcher;

		private void OnEnable ()
		{
			// The dispatcher is looked up again on every enable.
			_eventDispatcher = RegisterComponent.GetComponent<NotifierView>("UI_MapButtons").NotifierEventDispatcher;
			_eventDispatcher.OnChangeNotifierStatus.Invoke(NotifierType.Crew,false);
			_eventDispatcher.OnChangeNotifierStatus.Invoke(NotifierType.Forge,false);
			_eventDispatcher.OnChangeNotifierStatus.Invoke(NotifierType.Navigation,false);
			_eventDispatcher.OnChangeNotifierStatus.Invoke(NotifierType.Loot,false);
			_eventDispatcher.OnChangeNotifierStatus.Invoke(NotifierType.Inbox,false);
			RegisterComponent.GetComponent<UIDailyBountiesButtonView>("DailyBountiesButton").ForceNotifier(false);
		}
	}
}
