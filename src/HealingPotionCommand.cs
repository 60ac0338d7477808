/*
 * Exotic command that heals its own character by a configured fraction of max health, then plays a
 * sound and spawns the healing effect. When the buff modifiers forbid healing, start returns
 * having done nothing.
 */
using UnityEngine;
using PathologicalGames;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Skills;
using Lorrorio.SabersEdge.Events;

public class HealingPotionCommand : BaseExoticCommand
{
    public HealingPotionCommand(CharacterComponent character) : base(character)
    {
    }

    protected override void OnCommandStart()
    {
        if(!_character.BuffModifiers.CanBeHealed())
        {
            return;
        }

        SFXEvent sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, "Tile_Exotic", null, 1.0f, null, 0.0f, "Tile_Exotic_Heal");
        sfxEvent.SendSFXEvent();

        ActionInfos actionInfos = new ActionInfos
        {
            Amount = System.Convert.ToInt32(_character.Character.MaxHealth * DataManager.Instance.GameConfiguration.CommandConfiguration.ExoticHealPercentage),
            TextType = HealthTextComponent.TextType.Healing,
        };

        _character.ApplyHeal(actionInfos);
        SpawnFX("Prefab_FX_Exotic_Healing", "Skill_Exotic_Healing_title", 0);
    }
}
