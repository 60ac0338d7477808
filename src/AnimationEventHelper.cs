using System;
using UnityEngine;

/// <summary>
/// Sits on the character's rig, beside its animator, and receives the clips' animation events:
/// the moments a special spawns its prop or the backstab moves out and back run the handlers the
/// running command set, and the sequence triggers go to the fighter's animator component.
/// </summary>
public class AnimationEventHelper : MonoBehaviour
{
	/// <summary>
	/// Handlers start empty, so an event the running command does not use does nothing.
	/// </summary>
	public Action SpawnPropHandler = () => {};
	public Action BackstabMoveHandler = () => {};
	public Action BackstabGoBackHandler = () => {};

	public void SpawnProp()
	{
		SpawnPropHandler();
	}

	public void BackstabMove()
	{
		BackstabMoveHandler();
	}

	public void BackstabGoBack()
	{
		BackstabGoBackHandler();
	}

	public void SequenceTrigger(string trigger)
	{
		CharacterAnimatorComponent animator = GetComponentInParent<CharacterAnimatorComponent>();
		if (animator != null)
		{
			animator.OnAnimationEvent(trigger);
		}
	}
}
