/*
 * Command that plays a blessing through an animation sequence it builds itself, then returns the
 * caster to idle and ends that sequence on completion. Start may first set a special type
 * parameter and put the caster into action preparation. It then casts and binds the blessing
 * animation, the closing state, skill execution and each surviving target's blessed animation
 * around the 'BlessingEffect' trigger.
 */
using UnityEngine;
using PathologicalGames;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Skills;
using Lorrorio.SabersEdge.Events;

public class BlessingCommand : BaseCommand
{
    /// <summary>
    /// Animator parameter hashed once per instance, so SetFloat takes an int ID instead of a
    /// string.
    /// </summary>
    private int _paramSpecialType = Animator.StringToHash("ParamSpecialType");

    public BlessingCommand(ConnectionInfo info, bool focusCommand) : base(info, focusCommand)
    {
    }

    protected override void PopulateCustomTarget()
    {
    }

    protected override void OnCommandStart()
    {
        CharacterAnimatorComponent animator = _character.CharacterAnimator;
        _sequenceID = animator.SequenceID + "_special";

        // AI casters always, and other casters only when not yet in ActionPreparation, get the
        // special type set to 18 and enter preparation before casting.
        if (_character.IsAIPlayer || _character.State != CharacterState.ActionPreparation)
        {
            _character.CharacterAnimator.SetFloat(_paramSpecialType, 18f);
            _character.OnActionPreparation(AbilityType.Special);
        }

        _character.OnCast();

        _sequenceManager.CreateSequence(_sequenceID);


        _sequenceManager.AddActionToSequence(_sequenceID, Sequence.TRIGGER_START, animator.SequenceAnimBlessing);
        _sequenceManager.AddActionToSequence(_sequenceID, "BlessingEffect", SetClosingAnimState);
        _sequenceManager.AddActionToSequence(_sequenceID, "BlessingEffect", OnExecuteSkill);

        foreach (BoardCell targetCell in _targetCells)
        {
            CharacterComponent targetCharacter = targetCell.Content as CharacterComponent;
            if (targetCharacter != null && targetCharacter.IsDefeated() == false)
            {
                object[] paramObjectBlessed = new object[2] { 0, "ClearStatusEffect" };

                _sequenceManager.AddActionToSequence(_sequenceID, "BlessingEffect", targetCharacter.CharacterAnimator.SequenceAnimBlessed, paramObjectBlessed);
            }
        }

        _sequenceManager.AddActionToSequence(_sequenceID, "SpecialEndOfAnim", SequenceEndOfAnim);

        _sequenceManager.StartSequence(_sequenceID);

    }

    /// <summary>
    /// Empty handler bound to 'SpecialEndOfAnim'; it does not complete the command by itself.
    /// </summary>
    protected void SequenceEndOfAnim(SequenceTriggerInfo triggerInfo, object[] paramObject)
    {
    }

    protected override void OnCommandCompleted()
    {
        _character.OnIdle();
        new Task(_sequenceManager.EndSequence(_sequenceID, true));

        base.OnCommandCompleted();
    }
}
