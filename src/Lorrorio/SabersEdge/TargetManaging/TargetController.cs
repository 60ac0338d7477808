namespace Lorrorio.SabersEdge.TargetManaging
{
    using System.Collections.Generic;
    using System.Linq;
    using GalaSoft.MvvmLight.Messaging;
    using Lorrorio.SabersEdge.Data;
    using Lorrorio.SabersEdge.Events;

    /// <summary>
    /// Who the two sides aim at: the enemy the player picked (PlayerTarget) and the player's
    /// character the AI picked (EnemyTarget), and, from them, the cells an action reaches. Targets
    /// forced for a turn take the player's aim until the turn is over.
    /// </summary>
    public class TargetController
    {
        private CharacterComponent _playerTarget;
        private CharacterComponent _enemyTarget;
        private readonly List<CharacterComponent> _forcedTargetsForTurn = new List<CharacterComponent>();

        public TargetController()
        {
            EStageEvents.StageStateChangedEvent += OnStageStateChanged;
        }

        public void Uninitialize()
        {
            EStageEvents.StageStateChangedEvent -= OnStageStateChanged;
            ClearForcedTargets();
        }

        /// <summary>
        /// The enemy the player's actions aim at, marked over its head. While targets are forced,
        /// only one of them can be picked.
        /// </summary>
        public CharacterComponent PlayerTarget
        {
            get { return _playerTarget; }
            set
            {
                if (value != null && _forcedTargetsForTurn.Count > 0 && !_forcedTargetsForTurn.Contains(value))
                {
                    return;
                }

                if (_playerTarget != null && _playerTarget.HealthComponent != null)
                {
                    _playerTarget.HealthComponent.Targeted(false);
                }

                _playerTarget = value;

                if (_playerTarget != null && _playerTarget.HealthComponent != null)
                {
                    _playerTarget.HealthComponent.Targeted(true);
                }
                Messenger.Default.Send(new EnemyTargetedEvent());
            }
        }

        /// <summary>
        /// The player's character the AI's actions aim at.
        /// </summary>
        public CharacterComponent EnemyTarget
        {
            get { return _enemyTarget; }
            set { _enemyTarget = value; }
        }

        /// <summary>
        /// Until the turn is over, the player can only aim at the forced targets; the first one is
        /// aimed at now unless the current target is one of them.
        /// </summary>
        public void AddForcedTargetForTurn(CharacterComponent target)
        {
            if (target == null || _forcedTargetsForTurn.Contains(target))
            {
                return;
            }

            _forcedTargetsForTurn.Add(target);
            target.BuffModifiers.SetForcedTarget(true);

            if (!_forcedTargetsForTurn.Contains(_playerTarget))
            {
                PlayerTarget = target;
            }
        }

        /// <summary>
        /// At the start of a turn, a target that fell or left the board is replaced: the player's by
        /// the first living enemy (a forced one first), the AI's by a living player character (a
        /// forced one first).
        /// </summary>
        public void RefreshTarget()
        {
            Fighters fighters = GetFighters();
            if (fighters == null)
            {
                return;
            }

            if (!IsValidTarget(_playerTarget, fighters.Enemies))
            {
                PlayerTarget = PickTarget(fighters.Enemies);
            }

            if (!IsValidTarget(_enemyTarget, fighters.Players))
            {
                EnemyTarget = PickTarget(fighters.Players);
            }
        }

        /// <summary>
        /// The cells of the fighters the targeting reaches from the character on the given cell.
        /// The target, when given and an enemy of that character, is the one aimed at; else the
        /// side's current target is. Only living fighters on the board count, and None reaches no
        /// one.
        /// </summary>
        public List<BoardCell> GetTargetCellList(BoardCell cell, TargetingType targetingType, CharacterComponent target)
        {
            List<BoardCell> cells = new List<BoardCell>();
            CharacterComponent actor = cell == null ? null : cell.Content as CharacterComponent;
            Fighters fighters = GetFighters();
            if (actor == null || fighters == null)
            {
                return cells;
            }

            List<CharacterComponent> allies = actor.IsAIPlayer ? fighters.Enemies : fighters.Players;
            List<CharacterComponent> enemies = actor.IsAIPlayer ? fighters.Players : fighters.Enemies;

            CharacterComponent aimed = target != null && enemies.Contains(target) ? target : (actor.IsAIPlayer ? _enemyTarget : _playerTarget);
            if (!IsValidTarget(aimed, enemies))
            {
                aimed = PickTarget(enemies);
            }

            IEnumerable<CharacterComponent> reached;
            switch (targetingType)
            {
                case TargetingType.Self:
                    reached = new[] { actor };
                    break;
                case TargetingType.AllAllies:
                    reached = allies;
                    break;
                case TargetingType.AllAlliesButSelf:
                    reached = allies.Where(c => c != actor);
                    break;
                case TargetingType.TargetedEnemy:
                    reached = aimed == null ? new CharacterComponent[0] : new[] { aimed };
                    break;
                case TargetingType.AllEnemies:
                    reached = enemies;
                    break;
                case TargetingType.AllEnemiesButTarget:
                    reached = enemies.Where(c => c != aimed);
                    break;
                default:
                    reached = new CharacterComponent[0];
                    break;
            }

            foreach (CharacterComponent character in reached)
            {
                BoardCell characterCell = character.Cell;
                if (characterCell != null && !cells.Contains(characterCell))
                {
                    cells.Add(characterCell);
                }
            }
            return cells;
        }

        private static bool IsValidTarget(CharacterComponent target, List<CharacterComponent> side)
        {
            return target != null && side.Contains(target);
        }

        private static CharacterComponent PickTarget(List<CharacterComponent> side)
        {
            return side.FirstOrDefault(c => c.BuffModifiers.IsForcedTarget()) ?? side.FirstOrDefault();
        }

        private void OnStageStateChanged(StageState state)
        {
            // A turn is over once the speeds are updated for the next one.
            if (state == StageState.UpdateSpeeds)
            {
                ClearForcedTargets();
            }
        }

        private void ClearForcedTargets()
        {
            foreach (CharacterComponent target in _forcedTargetsForTurn)
            {
                target.BuffModifiers.SetForcedTarget(false);
            }
            _forcedTargetsForTurn.Clear();
        }

        /// <summary>
        /// The living fighters on the board of each side.
        /// </summary>
        private class Fighters
        {
            public List<CharacterComponent> Players;
            public List<CharacterComponent> Enemies;
        }

        private static Fighters GetFighters()
        {
            GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
            if (gameplayManager == null || gameplayManager.StageManager == null || gameplayManager.StageManager.PlayerManager == null)
            {
                return null;
            }

            var playerManager = gameplayManager.StageManager.PlayerManager;
            return new Fighters
            {
                Players = playerManager.PlayerCharacters.Where(c => !c.IsDefeated() && !c.IsReinforcement).ToList(),
                Enemies = playerManager.EnemyCharacters.Where(c => !c.IsDefeated() && !c.IsReinforcement).ToList()
            };
        }
    }
}
