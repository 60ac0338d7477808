/*
 * Plays the chest animation through the Open, Reset and ForceOpen triggers and remembers whether
 * the chest was opened. This lets a re-enabled chest return to its open state without replaying
 * the opening sound.
 */
using Lorrorio.SabersEdge.Events;
using UnityEngine;

public class GatchaChestComponent : MonoBehaviour
{
	[SerializeField] Animator _chestAnimator;

	bool _opened;

	//--------------------------------------------------------------------------

	public void Awake()
	{
		_opened = false;
	}

	void OnEnable()
	{
		// After OpenChest, re-enabling fires ForceOpen instead of Open, so the open sound is not
		// sent again.
		if (_opened)
		{
			_chestAnimator.SetTrigger("ForceOpen");
		}
	}

	//--------------------------------------------------------------------------

	public void Reset()
	{
		_opened = false;
		// Clearing the flag means the next enable no longer forces the chest open.
		_chestAnimator.SetTrigger("Reset");
	}

	//--------------------------------------------------------------------------

	public void OpenChest()
	{
		_chestAnimator.SetTrigger("Open");

		SFXEvent sfx = new SFXEvent(SFXEventType.SFXNormalSound, LootAudio.SFX_Chest_Open);
		sfx.SendSFXEvent();

		_opened = true;
	}
}
