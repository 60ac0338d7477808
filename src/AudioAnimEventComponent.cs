using UnityEngine;
using Lorrorio.SabersEdge.Events;

/// <summary>
/// Utilise pour le son
/// </summary>

public class AudioAnimEventComponent : MonoBehaviour 
{

        /// <summary>
        /// Animation events call this by name. clipId is passed through unchanged as the sound id.
        /// </summary>
        public void PlaySFX(string clipId)
	{
		SFXEvent sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, clipId);
		sfxEvent.SendSFXEvent ();
	}

}
