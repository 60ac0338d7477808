namespace Lorrorio.SabersEdge.AI
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Lorrorio.Core;
    using Lorrorio.SabersEdge.Data;
    using UnityEngine;

    /// <summary>
    /// Plays the turns of the AI's fighters. An enemy has no grid of its own: it picks one of its
    /// tiles that can reach a target, weighted by how often the tile comes up and how much the
    /// encounter wants that ability used, links it as a player would, and the turn goes on with
    /// the commands of that link.
    /// </summary>
    public class AISquad
    {
        private const float kThinkingTime = 0.5f;
        private const int kMaxExtraLinkedTiles = 2;
        private const float kFocusChance = 0.25f;

        private readonly AIPlayer _player;
        private bool _focusedAllowed = true;

        public AISquad(AIPlayer player)
        {
            _player = player;
        }

        /// <summary>
        /// Whether the squad's fighters may use their focus skills.
        /// </summary>
        public void SetFocusedAllowed(bool allowed)
        {
            _focusedAllowed = allowed;
        }

        public void Play()
        {
            new Task(PlayTurn());
        }

        private IEnumerator PlayTurn()
        {
            yield return new WaitForSeconds(kThinkingTime);

            // The fight may have ended or moved on while the AI was thinking.
            GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
            StageManager stageManager = gameplayManager == null ? null : gameplayManager.StageManager;
            if (stageManager == null || stageManager.PlayerManager == null || stageManager.IsGameOver
                || stageManager.CurrentStageState != StageState.Idle || !stageManager.PlayerManager.IsCurrentPlayerAI)
            {
                yield break;
            }

            CharacterComponent character = stageManager.PlayerManager.CurrentCharacter;
            CommandCrafter commandCrafter = stageManager.CommandManager.CommandCrafter;

            ComboInfo comboInfo = character == null || character.IsDefeated() ? null : ChooseAction(stageManager, character);
            if (GameplayConfig.LOG_AI_DECISIONS)
            {
                Debug.Log(string.Format("[AI] {0} plays {1}", character == null ? "nobody" : character.name,
                    comboInfo == null ? "nothing" : comboInfo.Connections[0].Type.Id));
            }

            stageManager.AddCommands(comboInfo == null ? commandCrafter.SkipTurn() : commandCrafter.CreateCommands(comboInfo));
            EStageEvents.FinishStageState();
        }

        /// <summary>
        /// The link the fighter makes this turn, or null when none of its tiles can reach anyone.
        /// A tutorial enemy always takes its most wanted tile and never focuses.
        /// </summary>
        private ComboInfo ChooseAction(StageManager stageManager, CharacterComponent character)
        {
            Character data = character.Character;
            if (data.OffensiveSkills == null || data.OffensiveSkills.TileDistribution == null)
            {
                return null;
            }

            List<KeyValuePair<TileType, double>> candidates = new List<KeyValuePair<TileType, double>>();
            foreach (TileWeight tileWeight in data.OffensiveSkills.TileDistribution)
            {
                TileType type = tileWeight.Type;
                if (type == null || !IsAction(type.AbilityType) || !character.BuffModifiers.CanUseAbilityType(type.AbilityType))
                {
                    continue;
                }

                bool hasTarget = stageManager.CommandManager.TargetController
                    .GetTargetCellList(character.Cell, type.TargetingType, null)
                    .Any(cell => cell.Content is CharacterComponent && !((CharacterComponent)cell.Content).IsDefeated());
                double weight = tileWeight.Weight * _player.GetActionModifier(data, type.AbilityType);
                if (hasTarget && weight > 0)
                {
                    candidates.Add(new KeyValuePair<TileType, double>(type, weight));
                }
            }

            if (candidates.Count == 0)
            {
                return null;
            }

            bool tutorial = _player.GetBehaviorType(data) == BehaviorType.Tutorial1;
            TileType chosen = tutorial ? candidates.OrderByDescending(c => c.Value).First().Key : PickWeighted(candidates);

            bool focus = !tutorial && _focusedAllowed && chosen.Skill != null && chosen.Skill.HasFocusSkill()
                && chosen.Skill.IsFocusUnlocked(data.Level) && Random.value < kFocusChance;

            ConnectionInfo connection = new ConnectionInfo
            {
                CharacterComponent = character,
                Type = chosen,
                Force = GameplayConfig.MIN_GROUP_SIZE + (tutorial ? 0 : Random.Range(0, kMaxExtraLinkedTiles + 1))
            };

            ComboInfo comboInfo = new ComboInfo
            {
                FocusChain = focus,
                HasTarget = true
            };
            comboInfo.Connections.Add(connection);
            return comboInfo;
        }

        private static bool IsAction(AbilityType abilityType)
        {
            return abilityType == AbilityType.AttackMelee || abilityType == AbilityType.AttackRanged
                || abilityType == AbilityType.Faction || abilityType == AbilityType.Special;
        }

        private static TileType PickWeighted(List<KeyValuePair<TileType, double>> candidates)
        {
            double roll = Random.value * candidates.Sum(c => c.Value);
            foreach (KeyValuePair<TileType, double> candidate in candidates)
            {
                roll -= candidate.Value;
                if (roll < 0)
                {
                    return candidate.Key;
                }
            }
            return candidates[candidates.Count - 1].Key;
        }
    }
}
