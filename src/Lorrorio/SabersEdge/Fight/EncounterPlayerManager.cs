namespace Lorrorio.SabersEdge.Fight
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Lorrorio.AssetBundles;
    using Lorrorio.SabersEdge.Data;
    using UnityEngine;
    using Object = UnityEngine.Object;

    /// <summary>
    /// The fighters of one encounter: the player's line-up, the AI's enemies on the board and its
    /// reinforcements on the bench. It puts them on the board, keeps the turn order by their
    /// speed gauges and tells when a side has lost.
    /// </summary>
    public class EncounterPlayerManager
    {
        private readonly Encounter _encounter;
        private readonly List<CharacterComponent> _playerCharacters = new List<CharacterComponent>();
        private readonly List<CharacterComponent> _enemyCharacters = new List<CharacterComponent>();
        private readonly List<CharacterComponent> _reinforcementCharacters = new List<CharacterComponent>();
        private CharacterComponent _currentCharacter;

        private bool _gameStarted;
        private bool _speedsStarted;
        private float _startTime;
        private readonly BonusCounter _bonusCounter = new BonusCounter();

        public EncounterPlayerManager(Encounter encounter)
        {
            _encounter = encounter;
            _startTime = Time.time;
            EGridEvents.ExoticTileConsumedEvent += OnExoticTileConsumed;
        }

        public Encounter CurrentEncounter
        {
            get { return _encounter; }
        }

        /// <summary>
        /// The fighter whose turn it is; null before the first turn.
        /// </summary>
        public CharacterComponent CurrentCharacter
        {
            get { return _currentCharacter; }
        }

        /// <summary>
        /// A fighter that earned an extra action: it plays the next turn again.
        /// </summary>
        public CharacterComponent ExtraTurnCharacter { get; set; }

        public bool IsCurrentPlayerAI
        {
            get { return _currentCharacter != null && _currentCharacter.IsAIPlayer; }
        }

        /// <summary>
        /// The player's fighters in line-up order, defeated ones included.
        /// </summary>
        public IEnumerable<CharacterComponent> PlayerCharacters
        {
            get { return _playerCharacters; }
        }

        /// <summary>
        /// The AI's fighters on the board, defeated ones included; reinforcements join when they
        /// come on.
        /// </summary>
        public IEnumerable<CharacterComponent> EnemyCharacters
        {
            get { return _enemyCharacters; }
        }

        /// <summary>
        /// The AI's reinforcements still on the bench, the next one first. Dismissed ones leave it.
        /// </summary>
        public List<CharacterComponent> ReinforcementCharacters
        {
            get
            {
                _reinforcementCharacters.RemoveAll(c => c == null);
                return _reinforcementCharacters;
            }
        }

        public CharacterComponent[] GetPlayerCharacters()
        {
            return _playerCharacters.ToArray();
        }

        /// <summary>
        /// The fighters of the side whose turn it is.
        /// </summary>
        public List<CharacterComponent> GetCurrentPlayerCharacterList()
        {
            return new List<CharacterComponent>(IsCurrentPlayerAI ? _enemyCharacters : _playerCharacters);
        }

        public int GetFullPlayerPartyCountForEncounter()
        {
            return _playerCharacters.Count;
        }

        public bool AllEnemiesDefeated()
        {
            return _enemyCharacters.All(c => c.IsDefeated());
        }

        public bool AllPlayerCharactersDefeated()
        {
            return _playerCharacters.All(c => c.IsDefeated());
        }

        public CharacterComponent GetNextReinforcement()
        {
            return ReinforcementCharacters.FirstOrDefault();
        }

        /// <summary>
        /// A reinforcement came on the board: it leaves the bench and fights with the enemies.
        /// </summary>
        public void UpdateAICharacterList(CharacterComponent reinforcement)
        {
            _reinforcementCharacters.Remove(reinforcement);
            if (!_enemyCharacters.Contains(reinforcement))
            {
                _enemyCharacters.Add(reinforcement);
            }
        }

        #region Board

        /// <summary>
        /// Puts the fighters on the board: the player's active crew in its line-up order (up to the
        /// encounter's maximum) on the player's side, front cells first, the AI's active crew on
        /// the enemy's side and its reinforcements on the bench, in their order.
        /// </summary>
        public void InitializeCharacterComponents()
        {
            StageManager stageManager = GetStageManager();
            Board board = stageManager.GameBoard;
            Player player = DataManager.Instance.CurrentPlayer;
            AIPlayer aiPlayer = DataManager.Instance.AIPlayer;
            EncounterConfiguration encounterConfiguration = DataManager.Instance.GameConfiguration.EncounterConfiguration;
            int maxCharacters = encounterConfiguration == null || encounterConfiguration.MaxCharactersInFight <= 0
                ? int.MaxValue : encounterConfiguration.MaxCharactersInFight;

            foreach (Character character in GetLineUp(player).Take(maxCharacters))
            {
                CharacterComponent characterComponent = CreateCharacterComponent(character, false);
                PlaceOnBoard(characterComponent, TakeCell(board, player.Id));
                _playerCharacters.Add(characterComponent);
            }

            foreach (Character character in aiPlayer.Crew.ActiveCharacters.ToList())
            {
                CharacterComponent characterComponent = CreateCharacterComponent(character, true);
                PlaceOnBoard(characterComponent, TakeCell(board, aiPlayer.Id));
                _enemyCharacters.Add(characterComponent);
            }

            foreach (AIReinforcement reinforcement in aiPlayer.Reinforcements)
            {
                CharacterComponent characterComponent = CreateCharacterComponent(reinforcement.Character, true);
                characterComponent.IsReinforcement = true;
                PlaceOnBoard(characterComponent, board.GetEmptyCellsByPlayerName(aiPlayer.Id, EBoardCellType.Bench).FirstOrDefault());
                _reinforcementCharacters.Add(characterComponent);
            }
        }

        /// <summary>
        /// The active crew in the order the player lined it up for this kind of encounter; those
        /// without a place keep the crew's order, after the others.
        /// </summary>
        private IEnumerable<Character> GetLineUp(Player player)
        {
            List<Character> active = player.Crew.ActiveCharacters.ToList();
            List<CharacterCrewPosition> positions = player.Tracking == null ? null : player.Tracking.GetCrewPositions(_encounter.Type);
            if (positions == null)
            {
                return active;
            }

            return active.OrderBy(c =>
            {
                int index = positions.FindIndex(p => p.CharacterId == c.Id);
                return index < 0 ? int.MaxValue : index;
            });
        }

        private static BoardCell TakeCell(Board board, string playerName)
        {
            return board.GetEmptyCellsByPlayerName(playerName, EBoardCellType.RegularFront).FirstOrDefault()
                ?? board.GetEmptyCellsByPlayerName(playerName, EBoardCellType.RegularBack).FirstOrDefault()
                ?? board.GetEmptyCellsByPlayerName(playerName, EBoardCellType.Null).FirstOrDefault();
        }

        /// <summary>
        /// The character's model for its skin, made a fighter.
        /// </summary>
        private CharacterComponent CreateCharacterComponent(Character character, bool isAIPlayer)
        {
            GameObject prefab = character.Skin == null ? null
                : ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Characters, character.Skin.PrefabPath, typeof(GameObject)) as GameObject;
            GameObject characterObject = prefab != null ? Object.Instantiate(prefab) as GameObject : new GameObject();

            if (characterObject.transform.Find("ParticleAnchor") == null)
            {
                GameObject particleAnchor = new GameObject("ParticleAnchor");
                particleAnchor.transform.parent = characterObject.transform;
                particleAnchor.transform.localPosition = Vector3.zero;
            }
            if (characterObject.GetComponent<CharacterAnimatorComponent>() == null)
            {
                characterObject.AddComponent<CharacterAnimatorComponent>();
            }

            CharacterComponent characterComponent = characterObject.GetComponent<CharacterComponent>();
            if (characterComponent == null)
            {
                characterComponent = characterObject.AddComponent<CharacterComponent>();
            }

            // The health the last fight's buffs gave is not carried into this one; the buffs this
            // fight starts with set it again.
            character.ChangeMaxHealthModifier(0);
            characterComponent.Initialize(character, isAIPlayer);
            characterComponent.CharacterDefeatedEvent += OnCharacterDefeated;
            return characterComponent;
        }

        private static void PlaceOnBoard(CharacterComponent characterComponent, BoardCell cell)
        {
            if (cell == null)
            {
                Debug.LogError("[EncounterPlayerManager] No free cell for " + characterComponent.name);
                return;
            }

            cell.Content = characterComponent;
            characterComponent.Cell = cell;
            characterComponent.PositionCellContent(cell.transform.position);

            Vector2 direction = BoardDirection.ToVector(cell.Direction);
            characterComponent.transform.rotation = Quaternion.LookRotation(new Vector3(direction.x, direction.y, 0f));
        }

        #endregion

        #region Turns

        /// <summary>
        /// The fight starts with the intro: the fighters' start-of-fight skills fire.
        /// </summary>
        public void OnStageStateChanged(StageState state)
        {
            if (state == StageState.GameStartIntro && !_gameStarted)
            {
                _gameStarted = true;
                _startTime = Time.time;
                GetStageManager().OnGameStart();
            }
        }

        /// <summary>
        /// Gives the turn to the next fighter. The one that just played starts its gauge again and
        /// loses a quarter of its defence; then every living fighter's gauge fills at its speed until
        /// one is full, and that one plays; a fighter that earned an extra action plays again first.
        /// A fighter whose action point is taken loses its turn.
        /// </summary>
        public CharacterComponent AdvanceToNextCharacter()
        {
            List<CharacterComponent> fighters = _playerCharacters.Concat(_enemyCharacters).Where(c => !c.IsDefeated() && !c.IsReinforcement).ToList();
            int speedMax = DataManager.Instance.GameConfiguration.CharacterConfiguration.CharacterSpeedMax;
            if (speedMax <= 0)
            {
                speedMax = 100;
            }

            if (!_speedsStarted)
            {
                _speedsStarted = true;
                foreach (CharacterComponent fighter in fighters)
                {
                    int bonus = (int)(SkillHelper.GetFightStat(fighter, StatsType.SpeedAtStart, null) - fighter.Character.GetCombatStats().SpeedAtStart);
                    fighter.Character.CurrentSpeed = Mathf.Clamp(fighter.Character.CurrentSpeed + bonus, 0, speedMax);
                }
            }

            if (_currentCharacter != null && _currentCharacter)
            {
                EndTurn(_currentCharacter);
            }
            _currentCharacter = fighters.Contains(ExtraTurnCharacter) ? ExtraTurnCharacter : null;
            ExtraTurnCharacter = null;

            // Every fighter that loses its turn is passed over; the bound keeps a board where all
            // of them lose their turns from looping for ever.
            int turnsLost = 0;
            while (_currentCharacter == null && fighters.Count > 0)
            {
                CharacterComponent next = FillGauges(fighters, speedMax);
                if (next.BuffModifiers.ActionPointsRemoved > 0 && turnsLost < fighters.Count * 10)
                {
                    turnsLost++;
                    next.BuffHandler.OnEndOfTurn();
                    EndTurn(next);
                    continue;
                }

                _currentCharacter = next;
                break;
            }

            foreach (CharacterComponent fighter in fighters)
            {
                fighter.HealthComponent.CharacterHUD.UpdateSpeed(true);
            }
            return _currentCharacter;
        }

        private static void EndTurn(CharacterComponent character)
        {
            character.Character.CurrentSpeed = 0;

            int defenceLost = Mathf.CeilToInt(character.Character.Defence * GameplayConfig.DEFENSE_LOSS_PER_TURN);
            if (defenceLost > 0 && !character.IsDefeated())
            {
                character.ApplyDefenseDamage(-defenceLost);
                character.HealthComponent.CharacterHUD.OnHealthChange();
            }
        }

        /// <summary>
        /// Fills all gauges by the time the quickest to fill needs, and returns that one; a tie goes
        /// to the fuller gauge, then to the player's side.
        /// </summary>
        private static CharacterComponent FillGauges(List<CharacterComponent> fighters, int speedMax)
        {
            double minSpeedRatio = DataManager.Instance.GameConfiguration.CharacterConfiguration.CharacterMinSpeedRatio;
            Dictionary<CharacterComponent, double> speedRatios = fighters.ToDictionary(
                c => c,
                c => Math.Max(Math.Max(SkillHelper.GetFightStat(c, StatsType.SpeedRatio, null), minSpeedRatio), 0.01));

            CharacterComponent next = fighters
                .OrderBy(c => Math.Max(0, speedMax - c.Character.CurrentSpeed) / speedRatios[c])
                .ThenByDescending(c => c.Character.CurrentSpeed)
                .ThenBy(c => c.IsAIPlayer)
                .First();
            double time = Math.Max(0, speedMax - next.Character.CurrentSpeed) / speedRatios[next];

            foreach (CharacterComponent fighter in fighters)
            {
                int gain = (int)Math.Round(speedRatios[fighter] * time);
                fighter.Character.CurrentSpeed = Math.Min(speedMax, fighter.Character.CurrentSpeed + gain);
            }
            next.Character.CurrentSpeed = speedMax;
            return next;
        }

        /// <summary>
        /// A side lost: the player wins once every enemy on the board and on the bench is down,
        /// and loses once all its own fighters are.
        /// </summary>
        public bool IsEncounterOver(out GameResult result)
        {
            if (AllPlayerCharactersDefeated())
            {
                result = GameResult.Defeat;
                return true;
            }

            if (AllEnemiesDefeated() && ReinforcementCharacters.Count == 0)
            {
                result = GameResult.Victory;
                return true;
            }

            result = GameResult.None;
            return false;
        }

        /// <summary>
        /// The outcome of the finished encounter: the bonus tiles taken and what they paid, how
        /// long it lasted, and for a win a rating of 3 stars less one per fighter lost (at least 1).
        /// </summary>
        public EncounterCompletedResult CreateEncounterResult(GameResult result)
        {
            StageManager stageManager = GetStageManager();
            int fightersLost = _playerCharacters.Count(c => c.IsDefeated());

            return new EncounterCompletedResult
            {
                Encounter = _encounter,
                Team = _playerCharacters.Select(c => c.Character).ToList(),
                Victory = result,
                NbGoldTiles = _bonusCounter.BonusGoldTiles,
                BonusGoldAmount = stageManager.ExoticCurrencyReward.Doubloons,
                NbStoneTiles = _bonusCounter.BonusStoneTiles,
                BonusStoneAmount = stageManager.ExoticCurrencyReward.Stones,
                NbActionTiles = _bonusCounter.BonusActionTiles,
                NbHealingTiles = _bonusCounter.BonusHealingTiles,
                Rewards = new PlayerEncounterRewardsInfo { BonusCurrency = new Currency(stageManager.ExoticCurrencyReward.Doubloons, stageManager.ExoticCurrencyReward.Stones) },
                Duration = TimeSpan.FromSeconds(Time.time - _startTime),
                Rating = result == GameResult.Victory ? Math.Max(1, 3 - fightersLost) : 0,
                WasReplay = _encounter.State == EncounterState.CompletedReplayable
            };
        }

        #endregion

        private void OnCharacterDefeated(CharacterComponent character)
        {
            if (character.IsAIPlayer)
            {
                GetStageManager().OnAICharacterDefeated();
            }
        }

        private void OnExoticTileConsumed(GridFaceComponent face, ETileTypeId type, int value)
        {
            _bonusCounter.ExoticTileConsumed(type, value);
        }

        public void Uninitialize()
        {
            EGridEvents.ExoticTileConsumedEvent -= OnExoticTileConsumed;
            foreach (CharacterComponent character in _playerCharacters.Concat(_enemyCharacters).Concat(_reinforcementCharacters))
            {
                if (character != null)
                {
                    character.CharacterDefeatedEvent -= OnCharacterDefeated;
                }
            }

            _playerCharacters.Clear();
            _enemyCharacters.Clear();
            _reinforcementCharacters.Clear();
            _currentCharacter = null;
        }

        private static StageManager GetStageManager()
        {
            return RegisterComponent.GetComponent<GameplayManager>("GameplayManager").StageManager;
        }
    }
}
