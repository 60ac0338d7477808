/*
 * Exotic command that grants a fixed stone reward. Start plays a sound and shows the effect
 * labelled with the amount. Completion adds the amount to the stage's exotic currency reward and
 * reports the tile feedback.
 */
using UnityEngine;
using PathologicalGames;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Skills;
using Lorrorio.SabersEdge.Events;

public class ExtraStonesCommand : BaseExoticCommand
{
    private int _stonesReward;
    public ExtraStonesCommand(CharacterComponent character, int stonesReward) : base(character)
    {
        _stonesReward = stonesReward;
        _executeIfAllEnemyDefeated = true;
    }

    protected override void OnCommandStart()
    {
        SFXEvent sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, "Tile_Exotic", null, 1.0f, null, 0.0f, "Tile_Exotic_ExtraStones");
        sfxEvent.SendSFXEvent();

        SpawnFX("Prefab_FX_Exotic_Extra_Stones", "Skill_Exotic_BonusHardCurrency_title", _stonesReward);
    }

    protected override void OnCommandCompleted()
    {
        // Adds to the existing total, e.g. rewards of 5 then 10 raise it by 15.
        _stageManager.ExoticCurrencyReward.Stones += _stonesReward;
        EGridEvents.ExoticTileFeedbackCompleted(ETileTypeId.EXOTIC_EXTRA_STONES, _stonesReward);
        base.OnCommandCompleted();
    }
}
