/*
 * Sends the Victory_Intro sound event each time PlayIntroSFX is called.
 */
using Lorrorio.SabersEdge.Events;
using UnityEngine;


public class VictoryAudioTriggers : MonoBehaviour {

    public void PlayIntroSFX() {
        SFXEvent sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, "Victory_Intro", null);
		sfxEvent.SendSFXEvent();
    }
}
