/*
 * Exotic command that plays the extra-action sound and effect on start. Its completion reports
 * extra-action tile feedback with an amount of 1, then runs the base completion.
 */
using UnityEngine;
using PathologicalGames;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Skills;
using Lorrorio.SabersEdge.Events;

public class ExtraActionCommand : BaseExoticCommand
{
    public ExtraActionCommand(CharacterComponent character) : base(character)
    {
    }

    protected override void OnCommandStart()
    {
        SFXEvent sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, "Tile_Exotic", null, 1.0f, null, 0.0f, "Tile_Exotic_ExtraAction");
        sfxEvent.SendSFXEvent();

        SpawnFX("Prefab_FX_Exotic_Extra_Action", "Skill_Exotic_AddAction_title", 0);
    }

    protected override void OnCommandCompleted()
    {
        EGridEvents.ExoticTileFeedbackCompleted(ETileTypeId.EXOTIC_EXTRA_ACTION, 1);
        base.OnCommandCompleted();
    }
}
