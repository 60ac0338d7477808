/*
 * Special-action command that builds its own animation sequence instead of calling the base start.
 * After registering the callback that spawns two axes and casting, it creates a sequence keyed by
 * the animator's ID plus "_special", binds handlers to named triggers and starts it. Caster
 * particles, closing state and skill execution hang on the special-attack triggers. Each target
 * still standing gets hit particles and a hit animation on the same triggers, and the inherited
 * SequenceEndOfAnim is bound to 'SpecialEndOfAnim'.
 */
using UnityEngine;
using PathologicalGames;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Skills;
using Lorrorio.SabersEdge.Events;

public class BattleCryCommand : BaseSpecialActionCommand
{
    public BattleCryCommand(ConnectionInfo info, bool focusCommand) : base(info, focusCommand)
    {
    }

    protected override void OnCommandStart()
    {
        _helper.SpawnPropHandler = SpawnAxes;

        CharacterAnimatorComponent animator = _character.CharacterAnimator;
        // The suffix gives this sequence a key distinct from the plain animator.SequenceID that
        // FactionCommand uses.
        _sequenceID = animator.SequenceID + "_special";

        _character.OnCast();

        _sequenceManager.CreateSequence(_sequenceID);

        // The tile type ID is the single parameter passed to the handlers given paramObject.
        object[] paramObject = new object[1] { _tileType.TypeId };

        _sequenceManager.AddActionToSequence(_sequenceID, Sequence.TRIGGER_START, CustomSequenceHandling, paramObject);
        _sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackParticles", animator.SequenceAnimAttackParticles, paramObject);
        _sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackHit", SetClosingAnimState, paramObject);
        _sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackHit", OnExecuteSkill);

        for (int i = 0; i < _targetCells.Count; i++)
        {
            var targetCell = _targetCells[i];

            CharacterComponent targetCharacter = targetCell.Content as CharacterComponent;
            // Cells that are empty, hold no character, or hold a defeated one get no hit feedback.
            if (targetCharacter != null && targetCharacter.IsDefeated() == false)
            {
                _sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackHitParticles", targetCharacter.CharacterAnimator.SequenceAnimHitParticles, paramObject);
                _sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackHit", targetCharacter.CharacterAnimator.SequenceAnimHit);
            }
        }

        _sequenceManager.AddActionToSequence(_sequenceID, "SpecialEndOfAnim", SequenceEndOfAnim);

        _sequenceManager.StartSequence(_sequenceID);
	}

    protected void SpawnAxes()
    {
        HidePlaceholdersMesh();

        Transform axe = LoadProp(Props.Axe_prefab, _character.CharacterAnimator.WeaponBone1.transform);
        _props.Add(axe);

        Transform axe2 = LoadProp(Props.Axe_prefab, _character.CharacterAnimator.WeaponBone2.transform);
        _props.Add(axe2);
    }
}
