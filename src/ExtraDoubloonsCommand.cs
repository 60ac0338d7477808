/*
 * Exotic command that grants a fixed doubloon reward. Start plays a sound and shows the effect
 * labelled with the amount. Completion adds the amount to the stage's exotic currency reward and
 * reports the tile feedback.
 */
using UnityEngine;
using PathologicalGames;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Skills;
using Lorrorio.SabersEdge.Events;

public class ExtraDoubloonsCommand : BaseExoticCommand
{
    private int _doubloonsReward;
    public ExtraDoubloonsCommand(CharacterComponent character, int doubloonsReward) : base(character)
    {
        _doubloonsReward = doubloonsReward;
        _executeIfAllEnemyDefeated = true;
    }

    protected override void OnCommandStart()
    {
        SFXEvent sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, "Tile_Exotic", null, 1.0f, null, 0.0f, "Tile_Exotic_ExtraDoubloons");
        sfxEvent.SendSFXEvent();

        SpawnFX("Prefab_FX_Exotic_Extra_Doubloons", "Skill_Exotic_BonusSoftCurrency_title", _doubloonsReward);
    }

    protected override void OnCommandCompleted()
    {
        // Adds rather than replaces, so several such commands accumulate, e.g. rewards of 50 then
        // 30 add 80 to the running total.
        _stageManager.ExoticCurrencyReward.Doubloons += _doubloonsReward;
        EGridEvents.ExoticTileFeedbackCompleted(ETileTypeId.EXOTIC_EXTRA_DOUBLOONS, _doubloonsReward);
        base.OnCommandCompleted();
    }
}
