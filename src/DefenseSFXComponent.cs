/*
 * Sound hooks for a defense effect: the start and buildup hooks each send a 3D "Defense_Start"
 * sound event tied to this transform, while the refresh, end, hit and penetrated hooks run no
 * code.
 */
using Lorrorio.SabersEdge.Events;
using UnityEngine;

public class DefenseSFXComponent : MonoBehaviour
{
    public void PlayStartSFX()
    {
        SFXEvent sfxEvent = new SFXEvent(Lorrorio.SabersEdge.Events.SFXEventType.SFX3DSound, "Defense_Start", transform);
        sfxEvent.SendSFXEvent();
    }

    public void PlayBuildupSFX()
    {
        SFXEvent sfxEvent = new SFXEvent(Lorrorio.SabersEdge.Events.SFXEventType.SFX3DSound, "Defense_Start", transform);
        sfxEvent.SendSFXEvent();
    }

    public void PlayRefreshSFX()
    {

    }

    public void PlayEndSFX()
    {

    }

    public void PlayHitSFX()
    {

    }

    public void PlayPenetratedSFX()
    {

    }
}
