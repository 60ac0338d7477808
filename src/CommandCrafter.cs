/*
 * Turns a matched tile combo and other player actions into command groups. CreateCommands walks
 * each connection of a combo. With no target, every connection becomes a clearing command;
 * otherwise the ability type picks the command kind, and CraftOffensiveCommand maps attack and
 * special tiles to concrete classes. Along the way it sets the animator weapon type and reports
 * attacks and focus actions to DataTracker, but only when the current player is not AI. The move,
 * reinforcement, exotic and skip-turn helpers each wrap a single command.
 */
using System;

using Lorrorio.SabersEdge.Data;

using PathologicalGames;

using UnityEngine;

public class CommandCrafter
{
    // This function will be used by the player manager
    //
    public CommandGroup CreateCommands(ComboInfo comboInfo)
    {
        CommandGroup cmdGroup = new CommandGroup();

        GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
        StageManager stageManager = gameplayManager.StageManager;

        // Starts true and is cleared by any faction connection, so a combo that contains a faction
        // tile runs all its commands together instead of one after another.
        bool isAtLeastOneCommandSequential = true;
        // A combo of two or more connections marks every connection as part of a combo; for
        // example, three linked melee tiles give three commands, each with IsCombo true.
        bool executeSequence = comboInfo.Connections.Count > 1;
        bool hasFocusCommand = false;

        foreach (ConnectionInfo connection in comboInfo.Connections)
        {
            if (!comboInfo.HasTarget)
            {
                // no target == clear pool
                cmdGroup.AddCommand(new TileClearingCommand(connection));
            }
            else
            {
                // Focus needs the chain to be a focus chain, the skill to have a focus form, and
                // that form to be unlocked at the character's level.
                bool isFocusCommand = comboInfo.FocusChain && connection.Type.Skill.HasFocusSkill() && connection.Type.Skill.IsFocusUnlocked(connection.CharacterComponent.Character.Level);

                connection.IsCombo = executeSequence;
                connection.ComboBonus = comboInfo.ComboBonus;

                // Ability types with no case here add no command for the connection, though the
                // focus report below still runs.
                switch (connection.Type.AbilityType)
                {
                    case AbilityType.Faction:
                        // The last argument is true only for the first faction connection in the
                        // combo, since hasFocusCommand is set after it.
                        cmdGroup.AddCommand(new FactionCommand(connection, isFocusCommand, !hasFocusCommand));
                        hasFocusCommand = true;
                        isAtLeastOneCommandSequential = false;
                        break;
                    case AbilityType.AttackMelee:
                        // True selects the melee weapon; the ranged case passes false.
                        connection.CharacterComponent.CharacterAnimator.SetWeaponType(true);
                        if (!stageManager.PlayerManager.IsCurrentPlayerAI)
                        {
                            DataTracker.Instance.OnAttack(true);
                        }
                        cmdGroup.AddCommand(CraftOffensiveCommand(connection, isFocusCommand));
                        break;
                    case AbilityType.AttackRanged:
                        connection.CharacterComponent.CharacterAnimator.SetWeaponType(false);
                        if (!stageManager.PlayerManager.IsCurrentPlayerAI)
                        {
                            DataTracker.Instance.OnAttack(false);
                        }
                        cmdGroup.AddCommand(CraftOffensiveCommand(connection, isFocusCommand));
                        break;
                    case AbilityType.Special:
                        // Specials are reported to the tracker as non-melee attacks.
                        if (!stageManager.PlayerManager.IsCurrentPlayerAI)
                        {
                            DataTracker.Instance.OnAttack(false);
                        }
                        cmdGroup.AddCommand(CraftOffensiveCommand(connection, isFocusCommand));
                        break;
                }

                if (isFocusCommand && !stageManager.PlayerManager.IsCurrentPlayerAI)
                {
                    DataTracker.Instance.OnFocusAction(connection.Type);
                }
            }
        }

        // Combos that only clear tiles, and combos without faction tiles, stay sequential.
        cmdGroup.IsSequential = isAtLeastOneCommandSequential;
        return cmdGroup;
    }

    /// <summary>
    /// Both overloads return a group holding one MoveCommand. IsSequential stays false, and the
    /// group's Execute then starts every pending command.
    /// </summary>
    public CommandGroup CraftMoveCommands(CharacterComponent character, EDirection direction)
    {
        CommandGroup cmdGroup = new CommandGroup();
        cmdGroup.AddCommand(new MoveCommand(character, direction));

        return cmdGroup;
    }

    public CommandGroup CraftMoveCommands(CharacterComponent character, BoardCell targetCell)
    {
        CommandGroup cmdGroup = new CommandGroup();
        cmdGroup.AddCommand(new MoveCommand(character, targetCell));

        return cmdGroup;
    }

    public ReinforcementJoinCommand CraftReinforcementJoinCommand(CharacterComponent charComp)
    {
        return new ReinforcementJoinCommand(charComp);
    }

    public ReinforcementDismissCommand CraftReinforcementDismissCommand(CharacterComponent charComp)
    {
        return new ReinforcementDismissCommand(charComp);
    }

    /// <summary>
    /// The value is passed only to the stone and doubloon commands. Unknown types log an error and
    /// return null, so callers must check the result.
    /// </summary>
    public BaseExoticCommand CraftExoticCommand(CharacterComponent charComp, ETileTypeId type, int value)
    {
        switch (type)
        {
            case ETileTypeId.EXOTIC_EXTRA_ACTION:
                return new ExtraActionCommand(charComp);
            case ETileTypeId.EXOTIC_EXTRA_STONES:
                return new ExtraStonesCommand(charComp, value);
            case ETileTypeId.EXOTIC_EXTRA_DOUBLOONS:
                return new ExtraDoubloonsCommand(charComp, value);
            case ETileTypeId.EXOTIC_HEALING_POTION:
                return new HealingPotionCommand(charComp);
            case ETileTypeId.EXOTIC_XENOLITH:
                return new ExoticXenolithCommand(charComp);
            default:
                Debug.LogError("This exotic tile type doesn't have an associated command.");
                return null;
        }
    }

    public CommandGroup SkipTurn()
    {
        CommandGroup cmdGroup = new CommandGroup();
        // The skip-turn command is given no character.
        cmdGroup.AddCommand(new SkipTurnCommand(null));
        return cmdGroup;
    }

    // This function is used specifically for creating a command from info.
    //
    public static BaseCommand CraftOffensiveCommand(ConnectionInfo info, bool focusChain)
    {
        // The animation tier comes from the connection's force: 15 or more gives 3, from 10 up to
        // 15 gives 2, and anything lower gives 1. For example, force 12 gives 2. Only the melee,
        // ranged and boss attack commands receive it.
        int animationState = 1;
        if (info.Force >= 15f)
        {
            animationState = 3;
        }
        else if (info.Force >= 10f)
        {
            animationState = 2;
        }

        switch (info.Type.TypeId)
        {
            case ETileTypeId.ATTACK_AXE:
            case ETileTypeId.ATTACK_GLOVES:
            case ETileTypeId.ATTACK_POLEARM:
            case ETileTypeId.ATTACK_SWORD:
            case ETileTypeId.ATTACK_MACE:
                return new AttackMeleeCommand(info, animationState, focusChain);
            case ETileTypeId.ATTACK_EMPIRE_BOSS_MELEE:
                return new AttackEmpireBossMeleeCommand(info, animationState, focusChain);
            case ETileTypeId.ATTACK_BOMB:
            case ETileTypeId.ATTACK_PISTOL:
            case ETileTypeId.ATTACK_RIFLE:
            case ETileTypeId.ATTACK_STAFF:
            case ETileTypeId.ATTACK_STEAM_GUN:
            case ETileTypeId.ATTACK_BOW:
                // Ranged attacks get a fixed 1f as their last argument.
                return new AttackRangedCommand(info, animationState, focusChain, 1f);
            case ETileTypeId.ATTACK_EMPIRE_BOSS_RANGE:
                return new AttackEmpireBossRangedCommand(info, animationState, focusChain);
            case ETileTypeId.SPECIAL_BLESSING:
                return new BlessingCommand(info, focusChain);
            case ETileTypeId.SPECIAL_HEAL:
                return new HealCommand(info, focusChain);
            case ETileTypeId.SPECIAL_RUM_HEALING:
                return new RumHealingCommand(info, focusChain);
            case ETileTypeId.SPECIAL_INNER_EYE:
                return new InnerEyeCommand(info, focusChain);
            case ETileTypeId.SPECIAL_EMPIRE_BOSS_GEAR:
                return new MegaDefenceCommand(info, focusChain);
            case ETileTypeId.SPECIAL_LOCUST:
                return new LocustCommand(info, focusChain);
            case ETileTypeId.SPECIAL_METEOR:
                return new MeteorCommand(info, focusChain);
            case ETileTypeId.SPECIAL_BARREL:
                return new BarrelCommand(info, focusChain);
            case ETileTypeId.SPECIAL_CANNON:
                return new CannonCommand(info, focusChain);
            case ETileTypeId.SPECIAL_AIR_STRIKE:
                return new AirStrikeCommand(info, focusChain);
            case ETileTypeId.SPECIAL_RALLY:
                return new RallyCommand(info, focusChain);
            case ETileTypeId.SPECIAL_SHOCKWAVE:
                return new ShockwaveCommand(info, focusChain);
            case ETileTypeId.SPECIAL_BACKSTAB:
                return new BackstabCommand(info, focusChain);
            case ETileTypeId.SPECIAL_GRAPE_SHOT:
                return new GrapeShotCommand(info, focusChain);
            case ETileTypeId.SPECIAL_ZAP_GRENADE:
                return new ZapGrenadeCommand(info, focusChain);
            case ETileTypeId.SPECIAL_TELEPORTING_STRIKE:
                return new TeleportingStrikeCommand(info, focusChain);
            case ETileTypeId.SPECIAL_WHIRLWIND:
                return new WhirlwindCommand(info, focusChain);
            case ETileTypeId.SPECIAL_LIFE_DRAIN:
                return new LifeDrainCommand(info, focusChain);
            case ETileTypeId.SPECIAL_TOXIC_GAS:
                return new ToxicGasCommand(info, focusChain);
            case ETileTypeId.SPECIAL_BATTLE_CRY:
                return new BattleCryCommand(info, focusChain);
            case ETileTypeId.SPECIAL_DART_PISTOL:
                return new DartPistolCommand(info, focusChain);
            case ETileTypeId.SPECIAL_GROUND_POUND:
                return new GroundPoundCommand(info, focusChain);
            case ETileTypeId.SPECIAL_THORNS:
                return new ThornsCommand(info, focusChain);
            // Any type not listed falls back to a melee attack command.
            default:
                return new AttackMeleeCommand(info, animationState, focusChain);
        }
    }
}
