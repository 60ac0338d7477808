/*
 * Relays Unity application lifecycle callbacks as SceneEvent messages on the default MvvmLight
 * Messenger. Listeners can then react to pause, focus, quit and scene open or close without
 * referencing this component.
 */
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using UnityEngine;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Services;

public class SceneDispatcherComponent : MonoBehaviour
{
	#region Fields
	/// <summary>
	/// Set in Awake; if several instances exist, Instance returns whichever woke last, and it stays
	/// null before any Awake.
	/// </summary>
	public static SceneDispatcherComponent _instance = null;
	#endregion
	#region Properties
	public static SceneDispatcherComponent Instance
	{
		get
		{
			return _instance;
		}
	}
	#endregion
	#region monoBehaviourMethods
	private void Awake()
	{
		_instance = this;
	}
	
	/// <summary>
	/// Unity passes true when the app pauses and false when it resumes, and each case sends its own
	/// event type.
	/// </summary>
	private void OnApplicationPause(bool paused)
	{
		if (paused) {
			Messenger.Default.Send(new Lorrorio.SabersEdge.Events.SceneEvent(Lorrorio.SabersEdge.Events.SceneEventType.ApplicationPause));
		}
		else {
			Messenger.Default.Send(new Lorrorio.SabersEdge.Events.SceneEvent(Lorrorio.SabersEdge.Events.SceneEventType.ApplicationResume));
		}
	}
	
	/// <summary>
	/// Focus loss and focus gain are sent as event types of their own, separate from pause and
	/// resume.
	/// </summary>
	private void OnApplicationFocus(bool focused)
	{
		if (focused) {
			Messenger.Default.Send(new Lorrorio.SabersEdge.Events.SceneEvent(Lorrorio.SabersEdge.Events.SceneEventType.ApplicationFocused));
		}
		else {
			Messenger.Default.Send(new Lorrorio.SabersEdge.Events.SceneEvent(Lorrorio.SabersEdge.Events.SceneEventType.ApplicationUnfocused));
		}
	}
	
	/// <summary>
	/// Broadcast from Unity's quit callback, so listeners get a last chance to react before the
	/// application exits.
	/// </summary>
	private void OnApplicationQuit()
	{
		Messenger.Default.Send(new Lorrorio.SabersEdge.Events.SceneEvent(Lorrorio.SabersEdge.Events.SceneEventType.ApplicationQuit));
	}

	/// <summary>
	/// Unlike the callbacks above, SceneOpen and SceneClose are not Unity lifecycle messages; these
	/// private methods send their events only when something invokes them.
	/// </summary>
	private void OnSceneOpen()
	{
		Messenger.Default.Send(new Lorrorio.SabersEdge.Events.SceneEvent(Lorrorio.SabersEdge.Events.SceneEventType.SceneOpen));
	}
	
	private void OnSceneClose()
	{
		Messenger.Default.Send(new Lorrorio.SabersEdge.Events.SceneEvent(Lorrorio.SabersEdge.Events.SceneEventType.SceneClose));
	}

    #endregion
}
