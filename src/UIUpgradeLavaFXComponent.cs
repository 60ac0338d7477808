/*
 * Switches lava effects for the upgrade screen: one target lava object and a list of material lava
 * objects addressed by index. All of them start hidden and are hidden again by Reset, which also
 * stops the lava audio bus.
 */
using System.Collections.Generic;
using Lorrorio.SabersEdge.Events;
using UnityEngine;

public class UIUpgradeLavaFXComponent : MonoBehaviour
{

    public GameObject TargetLava;
    public List<GameObject> MaterialLava;

    // Use this for initialization
	protected void Start()
	{
	    TargetLava.SetActive(false);

	    foreach (GameObject materialLava in MaterialLava)
	    {
            materialLava.SetActive(false);
	    }
	}

	public void ToggleTargetLava(bool enabled)
	{
        TargetLava.SetActive(enabled);

        // The lava sound plays on every call, whether lava is being shown or hidden.
        SFXEvent sfx = new SFXEvent(SFXEventType.SFXNormalSound, FusionAudio.SFX_Lava);
        sfx.SendSFXEvent();
	}

    public void ToggleMaterialLava(int index, bool enabled)
    {
        // Out-of-range indexes are ignored instead of throwing.
        if (index < 0 || index >= MaterialLava.Count)
        {
            return;
        }

        MaterialLava[index].SetActive(enabled);
    }

    public void Reset()
    {
        MasterAudio.StopBus(FusionAudio.BusLava);

        TargetLava.SetActive(false);

        for (int i = 0; i < MaterialLava.Count; i++)
        {
            MaterialLava[i].SetActive(false);
        }
    }
}
