/*
 * Each PlaySFX call sends a normal-sound SFX event named Pre_Fight.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Events;

public class PreFightComponent : MonoBehaviour
{
    public void PlaySFX(string clipId)
    {
        SFXEvent sfx = new SFXEvent(SFXEventType.SFXNormalSound, "Pre_Fight");
        sfx.SendSFXEvent();
    }
}
