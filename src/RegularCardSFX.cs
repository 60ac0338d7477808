/*
 * Stops the CardSFX bus, then raises a normal SFX event with that same name.
 */
using Lorrorio.SabersEdge.Events;
using UnityEngine;

public class RegularCardSFX : MonoBehaviour, ICardSFX
{
    public string CardSFX;

    public void PlaySFX()
    {
        MasterAudio.StopBus(CardSFX);

        var buttonSoundEvent = new SFXEvent(SFXEventType.SFXNormalSound, CardSFX);
        buttonSoundEvent.SendSFXEvent();
    }
}
