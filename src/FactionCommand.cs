/*
 * Command that plays a faction cast through an animation sequence keyed by the animator's plain
 * sequence ID. The skill executes and the closing state is set on 'AttackHitTrigger'. When built
 * with activateSkill, the faction's VFX is also spawned on 'AttackVfx', one frame late, at the
 * centre of the opposing side's cells. Completion returns the caster to idle and ends the
 * sequence.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Skills;

public class FactionCommand : BaseCommand
{
    protected AnimationEventHelper _helper;
    private bool _activateSkill;

    public FactionCommand(ConnectionInfo info, bool focusCommand, bool activateSkill) : base(info, focusCommand)
    {
        _helper = _character.gameObject.GetComponentInChildren<AnimationEventHelper>();

        _activateSkill = activateSkill;
    }

    protected override void OnCommandStart()
    {
        CharacterAnimatorComponent animator = _character.CharacterAnimator;
        _sequenceID = animator.SequenceID;

        _character.OnCast();

        _sequenceManager.CreateSequence(_sequenceID);

        object[] paramObject = new object[1] { _tileType.TypeId };

        if (_activateSkill)
        {
            _sequenceManager.AddActionToSequence(_sequenceID, "AttackVfx", CastVfx);
        }
       
        _sequenceManager.AddActionToSequence(_sequenceID, "AttackHitTrigger", OnExecuteSkill);
        _sequenceManager.AddActionToSequence(_sequenceID, "AttackHitTrigger", SetClosingAnimState, paramObject);
        _sequenceManager.StartSequence(_sequenceID);
    }

    protected override void OnCommandCompleted()
    {
        _character.OnIdle();
        new Task(_sequenceManager.EndSequence(_sequenceID, true));

        base.OnCommandCompleted();
    }

    private void CastVfx(SequenceTriggerInfo triggerInfo, object[] paramObject)
    {
        new Task(CastVfxNextFrame());
    }

    private IEnumerator CastVfxNextFrame()
    {
        // Add tiny delay to have a better effect
        yield return null;
        // A faction with no VFX prefab name skips the effect entirely.
        string vfxName = _character.Character.Profile.Faction.VfxPrefab;

        if (vfxName == null)
        {
            yield break;
        }

        SpawnPool pool = PoolManager.Pools[Pools.VFXAttack];

        Transform fx = pool.Spawn(vfxName);
        fx.localPosition = Vector3.zero;
        // AI casters aim at the player's cells and other casters at the enemy's, so the effect
        // lands on the opposing side; AI effects are also turned 180 degrees about the up axis.
        fx.position = _character.IsAIPlayer ? _stageManager.GameBoard.GetPlayerCellsCenterPosition() : _stageManager.GameBoard.GetEnemyCellsCenterPosition();
        fx.localRotation = _character.IsAIPlayer ? Quaternion.AngleAxis(180f, Vector3.up) : Quaternion.identity;

        // Returned to the pool after 5 seconds.
        pool.Despawn(fx, 5.0f);
    }

    protected override void PopulateCustomTarget()
    {
    }
}
