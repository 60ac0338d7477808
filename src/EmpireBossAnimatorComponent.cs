/*
 * Drives extra visuals for the empire boss alongside the parent's character animator: hurt-part
 * animations, an idle variation toggle and a moving gear prop. It also has handlers that play
 * sound effects and signal the attack sequence. Start looks up the parent's animator component,
 * two named child animations and the sequence manager, which Update and the handlers then use.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Events;

public class EmpireBossAnimatorComponent : MonoBehaviour
{
	#region Private Variables
	
	private CharacterAnimatorComponent _animatorComponent;
	private Animation _partsAnimation;
	private Animation _megaDefencePartsAnimation;
	private SequenceManager _sequenceManager;
	private int _idleVariation = 0;
	private PropMove _gearMove = null;
	
	private readonly int _paramRandomTime = Animator.StringToHash ("ParamRandomTime");
	private readonly int _paramIdleVariation = Animator.StringToHash ("ParamIdleVariation");
	private readonly int _paramIsMegaDefence = Animator.StringToHash ("ParamIsMegaDefence");

	#endregion

	#region Unity flow

	private void Start()
	{
		// Requires a parent holding CharacterAnimatorComponent, with children named
		// empire_boss@hurt_parts and empire_boss@mega_defense_hurt_parts that carry Animation
		// components.
		_animatorComponent = gameObject.transform.parent.GetComponent<CharacterAnimatorComponent>();
		_partsAnimation = gameObject.transform.parent.Find("empire_boss@hurt_parts").GetComponent<Animation>();
		_megaDefencePartsAnimation = gameObject.transform.parent.Find("empire_boss@mega_defense_hurt_parts").GetComponent<Animation>();

		var gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
		_sequenceManager = gameplayManager.SequenceManager;
	}

	private void Update()
	{
		// Hurt-part objects stay active only while their animation plays, and are switched off in
		// the first frame after it stops.
		if (!_megaDefencePartsAnimation.isPlaying && _megaDefencePartsAnimation.gameObject.activeSelf)
		{
			_megaDefencePartsAnimation.gameObject.SetActive(false);
		}
		if (!_partsAnimation.isPlaying && _partsAnimation.gameObject.activeSelf)
		{
			_partsAnimation.gameObject.SetActive(false);
		}
		float timeVariation = _animatorComponent.CharacterAnimator.GetFloat(_paramRandomTime);
		// In each frame that ParamRandomTime is zero or below, ParamIdleVariation flips between 0
		// and 1.
		if (timeVariation <= 0.0f)
		{
			_idleVariation = _idleVariation == 0 ? 1 : 0;	
			_animatorComponent.CharacterAnimator.SetFloat(_paramIdleVariation, _idleVariation);		
		}

		if (_gearMove != null)
		{
			_gearMove.Update();
		}
	}

	#endregion

	#region Emitted Events

	public void ShowHurtParts()
	{
		float isMegaDefence = _animatorComponent.CharacterAnimator.GetFloat(_paramIsMegaDefence);
		// Any nonzero ParamIsMegaDefence selects the mega defence parts.
		if (isMegaDefence == 0.0f)
		{
			_partsAnimation.gameObject.SetActive(true);
			_partsAnimation.Play();
		}
		else
		{
			_megaDefencePartsAnimation.gameObject.SetActive(true);
			_megaDefencePartsAnimation.Play();
		}
	}

	public void PlaySFX(string clipId)
	{
		var sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, clipId);
		sfxEvent.SendSFXEvent();
	}

	public void TransformBeforeFinished()
	{
		_sequenceManager.Trigger(new SequenceTriggerInfo( _animatorComponent.SequenceID + "_attack", "TransformationBeforeCompleted"));
	}

	public void MoveGear(Transform prop, Vector3 dest)
	{
		// A new call replaces any move in progress. The move is stepped from Update, and the
		// reference is kept after the move ends.
		_gearMove = new PropMove(prop.gameObject, prop.position, dest, 25, PropMove.ETrajectoryType.DEFAULT, 2.5f);
		_gearMove.Start();
	}

	#endregion
}
