using UnityEngine;
using Lorrorio.SabersEdge.Events;
using Lorrorio.Core;
using GalaSoft.MvvmLight.Messaging;

/// <summary>
/// Persistent singleton that forwards SFX events to Master Audio. It subscribes to the static
/// SFXEvent events when the singleton wakes.
/// </summary>
public class SFXManager : IndestructibleSingletonBehaviour<SFXManager>
{	
	/// <summary>
	/// On Singleton Awake, subscribe to Events
	/// </summary>
	protected override void OnSingletonAwake ()
	{
		base.OnSingletonAwake ();
		SFXEvent.OnPlaySFXEvent += this.PlaySFXEvent;
		SFXEvent.OnPlay3DSFXEvent += Play3DSFXEvent;
	}

	/// <summary>
	/// Raises the level was loaded event.
	/// Update the settings
	/// </summary>
	void OnLevelWasLoaded(int level)
	{
		// Reapplies the player's music and SFX settings after every scene load. This is skipped
		// while MasterAudio or the current player is missing.
		if(MasterAudio.Instance != null && DataManager.Instance.CurrentPlayer != null)
		{
			MasterAudio.PlaylistsMuted = !DataManager.Instance.CurrentPlayer.Tracking.MusicActivated;
			MasterAudio.MixerMuted = !DataManager.Instance.CurrentPlayer.Tracking.SFXActivated;
		}
	}

	/// <summary>
	/// Plaies the SFX event.
	/// </summary>
	/// <param name="sfxEventStruct">Sfx event structure.</param>
	public void PlaySFXEvent(SFXEventStruct sfxEventStruct)
	{
		// Fire and forget: no handle is kept, so the sound cannot be stopped from here.
		MasterAudio.PlaySoundAndForget(sfxEventStruct.TypeString, sfxEventStruct.VolumePercentage, sfxEventStruct.Pitch, sfxEventStruct.DelaySoundTime, sfxEventStruct.VariationName);
	}

	/// <summary>
	/// Plaies the SFX event.
	/// </summary>
	/// <param name="sfxEventStruct">Sfx event structure.</param>
	public void Play3DSFXEvent(SFXEventStruct sfxEventStruct)
	{
		// Plays the sound positioned at the event's Transform.
		MasterAudio.PlaySound3DAtTransformAndForget(sfxEventStruct.TypeString, sfxEventStruct.Transform, sfxEventStruct.VolumePercentage, sfxEventStruct.Pitch, sfxEventStruct.DelaySoundTime, sfxEventStruct.VariationName);
	}
}
