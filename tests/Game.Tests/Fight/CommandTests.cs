namespace Game.Tests.Fight
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using Game.Tests.WorldMap;
    using GalaSoft.MvvmLight.Messaging;
    using Lorrorio.AssetBundles;
    using Lorrorio.SabersEdge;
    using Lorrorio.SabersEdge.Data;
    using Lorrorio.SabersEdge.Events;
    using Lorrorio.SabersEdge.Fight;
    using Lorrorio.SabersEdge.Services;
    using PathologicalGames;
    using UnityEngine;
    using Xunit;

    /// <summary>
    /// The fighters of encounter_main_1 on the board, as the stage's set-up places them: the captain (or the data's
    /// fighter holding a special) against the encounter's enemies. The health marker and HUD prefabs hold the parts the code reads.
    /// </summary>
    public class CommandTests
    {
        private static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).SetValue(target, value);
        }

        private static T Child<T>(GameObject parent, string name) where T : Component
        {
            var child = new GameObject(name);
            child.transform.parent = parent.transform;
            return child.AddComponent<T>();
        }

        private static GameObject Asset(string path)
        {
            return (GameObject)ContentProvider.Instance.LoadBundledAsset(BundleDependencies.WorldAssets, path, null);
        }

        /// <param name="holding">A tile type of the player's fighter: the first of the data's characters whose tiles hold it fights.</param>
        /// <param name="enemies">Adds to the AI's crew and bench after the encounter's enemies, before they are placed.</param>
        internal static GameplayManager StartFight(GameRun run, out CharacterComponent captain, out CharacterComponent enemy, ETileTypeId holding = ETileTypeId.ATTACK_SWORD, Action<AIPlayer> enemies = null)
        {
            // The captain fights alone: the player starts with no crew of the game data's.
            run.Server.Settings.StartingCharacterIds.Clear();
            run.StartAsGuest();
            EngineLoop.Run(60);
            var encounter = ServiceLocator.Get<IDataService>().Encounters.First(e => e.Id == "encounter_main_1");
            encounter.Initialize();

            Asset("Tech/Prefabs/Prefab_board").AddComponent<Board>();
            var marker = Asset("GUI/Prefabs/Prefab_Character_Health").AddComponent<CharacterHealthComponent>();
            Set(marker, "_activeDefaultSprite", Child<SpriteRenderer>(marker.gameObject, "Active"));
            Set(marker, "_targetGO", Child<Transform>(marker.gameObject, "Target").gameObject);
            var hud = Asset("Gameplay/Prefabs/Prefab_Character_HUD").AddComponent<UICharacterHUDComponent>();
            Set(hud, "_panel", hud.gameObject.AddComponent<UIPanel>());
            foreach (var part in new[] { "_healthBar", "_defenseBar", "_flagIcon" })
            {
                Set(hud, part, Child<UISprite>(hud.gameObject, part));
            }
            Set(hud, "_speedProgress", Child<UIProgressBar>(hud.gameObject, "Speed"));
            Set(hud, "_characterTooltipable", Child<CharacterTooltipable>(hud.gameObject, "Tooltip"));
            foreach (var part in new[] { "_speedFullFX", "_separatorRoot", "_separatorGO" })
            {
                Set(hud, part, Child<Transform>(hud.gameObject, part).gameObject);
            }
            // The buff icons' anchors: "AnchorN" holds N places.
            var anchors = Child<Transform>(hud.gameObject, "Anchors");
            Set(hud, "_anchorsRoot", anchors);
            for (int n = 0; n <= 4; n++)
            {
                var anchor = Child<Transform>(anchors.gameObject, "Anchor" + n).gameObject;
                for (int i = 1; i <= n; i++)
                {
                    Child<Transform>(anchor, "BuffIcon" + i);
                }
            }
            // The HUD's buff icon, which the in-game pool spawns by its name.
            var icon = new GameObject("Prefab_StunInGame").AddComponent<UIBuffIconComponent>();
            Set(icon, "_positiveBG", Child<Transform>(icon.gameObject, "Positive").gameObject);
            Set(icon, "_negativeBG", Child<Transform>(icon.gameObject, "Negative").gameObject);
            Set(icon, "_icon", Child<UISprite>(icon.gameObject, "Icon"));
            PoolManager.Pools[Pools.InGameUI].Despawn(PoolManager.Pools[Pools.InGameUI].Spawn(icon.transform));
            new GameObject("UI").AddComponent<UIRoot>().gameObject.AddComponent<RegisterComponent>().Id = "UI";
            foreach (var id in new[] { "UICamera", "GameUICamera" })
            {
                new GameObject(id).AddComponent<Camera>().gameObject.AddComponent<RegisterComponent>().Id = id;
            }
            var gameplay = new GameObject("GameplayManager").AddComponent<GameplayManager>();

            // The crews as the stage's set-up step fills them.
            var crew = DataManager.Instance.CurrentPlayer.Crew;
            var character = new Character(DataManager.Instance.CharacterDatabase.Characters.First(c => c.OffensiveSkills.TileDistribution.Any(w => w.Type.TypeId == holding)));
            crew.AddCharacterAndEquipment(character);
            crew.AddToActiveCrew(character);
            var ai = DataManager.Instance.AIPlayer;
            ai.Initialize();
            foreach (var e in encounter.Enemies)
            {
                var foe = new Character(e.Character);
                ai.Crew.AddCharacterAndEquipment(foe);
                ai.Crew.AddToActiveCrew(foe);
            }
            if (enemies != null)
            {
                enemies(ai);
            }
            // Each fighter's model holds its rig: the animator, the helper that takes the clips' events and the
            // weapon bones that its animator component names.
            foreach (var fighter in crew.ActiveCharacters.Concat(ai.Crew.ActiveCharacters))
            {
                var model = (GameObject)ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Characters, fighter.Skin.PrefabPath, typeof(GameObject));
                if (model.GetComponentInChildren<Animator>() == null)
                {
                    var rig = Child<Animator>(model, "Rig").gameObject;
                    rig.AddComponent<AnimationEventHelper>();
                    var animator = model.AddComponent<CharacterAnimatorComponent>();
                    animator.WeaponBone1 = Child<Transform>(rig, "WeaponBone1").gameObject;
                    animator.WeaponBone2 = Child<Transform>(rig, "WeaponBone2").gameObject;
                }
            }
            gameplay.StageManager.InitializeEncounter(encounter);
            gameplay.GridManager.Initialize(encounter);
            EngineLoop.Run(10);
            captain = gameplay.StageManager.PlayerManager.PlayerCharacters.Single();
            enemy = gameplay.StageManager.PlayerManager.EnemyCharacters.First();
            return gameplay;
        }

        /// <summary>A link of the fighter's tiles made a command by the crafter and run by the command manager.</summary>
        private static BaseCommand Act(GameplayManager gameplay, CharacterComponent fighter, ETileTypeId tileTypeId, CharacterState acting, bool focus = false)
        {
            var combo = new ComboInfo { HasTarget = true, FocusChain = focus };
            combo.Connections.Add(new ConnectionInfo { CharacterComponent = fighter, Type = DataManager.Instance.TileTypeDatabase.GetTypeById(tileTypeId), Force = 3 });
            var commands = gameplay.StageManager.CommandManager;
            var group = commands.CommandCrafter.CreateCommands(combo);
            commands.AddCommandGroup(group);
            commands.ExecutePendingCommands();
            Assert.True(EngineLoop.RunUntil(() => fighter.State == acting, 300));
            return group.CommandList.Single();
        }

        /// <summary>The attack clip lands its blow, raising the event through the rig, then leaves its state.</summary>
        private static void Strike(CharacterComponent attacker, BaseCommand command, bool critical = false, bool fumbled = false)
        {
            // Rolls a critical hit, a fumble or neither, so the hit is the one asked for; the roll after them resists
            // no buff.
            for (int seed = 0; ; seed++)
            {
                UnityEngine.Random.InitState(seed);
                bool isCritical = UnityEngine.Random.value < SkillHelper.GetFightStat(attacker, StatsType.CriticalHitRatio, null);
                bool isFumbled = !isCritical && UnityEngine.Random.value < SkillHelper.GetFightStat(attacker, StatsType.FumbleHitRatio, null);
                if (isCritical == critical && isFumbled == fumbled && UnityEngine.Random.value >= 0.2f)
                {
                    UnityEngine.Random.InitState(seed);
                    break;
                }
            }
            var rig = attacker.GetComponentInChildren<AnimationEventHelper>();
            rig.GetComponent<Animator>().Play("Attack");
            rig.SequenceTrigger("AttackOnHit");
            rig.GetComponent<Animator>().Play("Root");
            Assert.True(EngineLoop.RunUntil(() => command.State == ECommandState.Completed, 300));
        }

        /// <summary>The plain hit as SkillHelper computes it for a link of three.</summary>
        private static int PlainHit(CharacterComponent attacker, CharacterComponent target, StatsType attack = StatsType.AttackMelee, StatsType defenceRatio = StatsType.MeleeDefenseRatio, double modifier = 1)
        {
            double power = SkillHelper.GetFightStat(attacker, attack, target.Character.Profile) * modifier;
            double defence = Mathf.Clamp01((float)SkillHelper.GetFightStat(target, defenceRatio, attacker.Character.Profile));
            return Math.Max(1, (int)Math.Round(power * (1 - defence)));
        }

        [Fact]
        public void EachAttackLowersTheTargetsHealthOnceByTheComputedHitAndAKillingBlowDefeatsIt()
        {
            using (var run = new GameRun())
            {
                CharacterComponent captain, enemy;
                var gameplay = StartFight(run, out captain, out enemy);
                int health = enemy.Character.Health;
                int hit = PlainHit(captain, enemy);

                var command = Act(gameplay, captain, ETileTypeId.ATTACK_SWORD, CharacterState.Attacking);
                Assert.Equal(CharacterState.Attacked, enemy.State);
                Assert.Equal(health, enemy.Character.Health);
                Strike(captain, command);
                Assert.Equal(health - hit, enemy.Character.Health);
                Assert.Equal(CharacterState.Idle, captain.State);
                // The brute's tough trait turns a share of each blow into defence, which the next blow takes first;
                // taken away, each hit shows whole on health.
                enemy.Character.Defence = 0;

                // A second attack hits once: the first command's actions are not run again.
                Strike(captain, Act(gameplay, captain, ETileTypeId.ATTACK_SWORD, CharacterState.Attacking));
                Assert.Equal(health - 2 * hit, enemy.Character.Health);
                enemy.Character.Defence = 0;

                // A pistol link hits by the ranged power against the ranged defence.
                int ranged = PlainHit(captain, enemy, StatsType.AttackRanged, StatsType.RangedDefenseRatio);
                Strike(captain, Act(gameplay, captain, ETileTypeId.ATTACK_PISTOL, CharacterState.Attacking));
                Assert.Equal(health - 2 * hit - ranged, enemy.Character.Health);
                enemy.Character.Defence = 0;

                enemy.Character.ChangeHealth(-(enemy.Character.Health - hit));
                Strike(captain, Act(gameplay, captain, ETileTypeId.ATTACK_SWORD, CharacterState.Attacking));
                Assert.Equal(0, enemy.Character.Health);
                Assert.Equal(CharacterState.Defeated, enemy.State);
            }
        }

        [Fact]
        public void AReinforcementWithNoFreeCellOnTheEnemysSideStaysOnTheBenchAndItsJoinStillEnds()
        {
            using (var run = new GameRun())
            {
                CharacterComponent captain, enemy;
                // Five more brutes fill every cell of the enemy's side; a sixth waits on the bench.
                var gameplay = StartFight(run, out captain, out enemy, enemies: ai =>
                {
                    for (int i = 0; i < 6; i++)
                    {
                        var brute = new Character(DataManager.Instance.CharacterDatabase.GetCharacterById("char_brute"));
                        ai.Crew.AddCharacterAndEquipment(brute);
                        if (i < 5)
                            ai.Crew.AddToActiveCrew(brute);
                        else
                            ai.Reinforcements.Add(new AIReinforcement(brute, BehaviorType.Default));
                    }
                });
                var players = gameplay.StageManager.PlayerManager;
                Assert.Equal(6, players.EnemyCharacters.Count());
                var waiting = Assert.Single(players.ReinforcementCharacters);

                // The reinforcement's call, as the grid gives it, run by the command manager.
                var commands = gameplay.StageManager.CommandManager;
                var join = commands.CommandCrafter.CraftReinforcementJoinCommand(captain);
                var group = new CommandGroup();
                group.AddCommand(join);
                commands.AddCommandGroup(group);
                commands.ExecutePendingCommands();
                EngineLoop.RunUntil(() => join.State == ECommandState.Completed, 120);

                // No cell to go to: the join ends, the fight goes on and the brute still waits on the bench.
                Assert.Equal(ECommandState.Completed, join.State);
                Assert.Same(waiting, Assert.Single(players.ReinforcementCharacters));
                Assert.Same(waiting.Character, Assert.Single(DataManager.Instance.AIPlayer.Reinforcements).Character);
            }
        }

        [Fact]
        public void EachHealRestoresHealthOnceAndNoFurtherThanTheMaximum()
        {
            using (var run = new GameRun())
            {
                CharacterComponent captain, enemy;
                var gameplay = StartFight(run, out captain, out enemy);
                var rig = captain.GetComponentInChildren<AnimationEventHelper>();
                captain.Character.ChangeHealth(-(captain.Character.Health - 1));
                var healed = new List<int> { captain.Character.Health };
                for (int i = 0; i < 2; i++)
                {
                    var command = Act(gameplay, captain, ETileTypeId.SPECIAL_HEAL, CharacterState.Casting);
                    rig.SequenceTrigger("HealingEffect");
                    rig.SequenceTrigger("SpecialEndOfAnim");
                    Assert.Equal(ECommandState.Completed, command.State);
                    EngineLoop.Run(2);
                    healed.Add(captain.Character.Health);
                }
                // The second heal restores what the first did: the first command's actions are not run again.
                Assert.Equal(healed[1] - healed[0], healed[2] - healed[1]);

                captain.Character.ChangeHealth(captain.Character.MaxHealth - 1 - captain.Character.Health);
                Act(gameplay, captain, ETileTypeId.SPECIAL_HEAL, CharacterState.Casting);
                rig.SequenceTrigger("HealingEffect");
                rig.SequenceTrigger("SpecialEndOfAnim");
                Assert.Equal(captain.Character.MaxHealth, captain.Character.Health);
            }
        }

        /// <summary>
        /// The sword's skill sunders a target below half health on a hit: its melee defence drops by 0.1 for the
        /// buff's two turns.
        /// </summary>
        [Fact]
        public void TheSwordSkillSundersOnlyATargetBelowHalfHealthAndTheBuffLastsItsTurns()
        {
            using (var run = new GameRun())
            {
                CharacterComponent captain, enemy;
                var gameplay = StartFight(run, out captain, out enemy);
                double defence = SkillHelper.GetFightStat(enemy, StatsType.MeleeDefenseRatio, null);

                Strike(captain, Act(gameplay, captain, ETileTypeId.ATTACK_SWORD, CharacterState.Attacking));
                EngineLoop.Run(5);
                Assert.Empty(enemy.BuffHandler.ActiveBuffs);

                enemy.Character.ChangeHealth(-enemy.Character.MaxHealth / 2);
                Strike(captain, Act(gameplay, captain, ETileTypeId.ATTACK_SWORD, CharacterState.Attacking));
                EngineLoop.Run(5);
                Assert.Equal("buffinfo_sundered", Assert.Single(enemy.BuffHandler.ActiveBuffs).Id);
                Assert.Equal(defence - 0.1, SkillHelper.GetFightStat(enemy, StatsType.MeleeDefenseRatio, null), 6);

                enemy.BuffHandler.OnEndOfTurn();
                Assert.Single(enemy.BuffHandler.ActiveBuffs);
                enemy.BuffHandler.OnEndOfTurn();
                Assert.Empty(enemy.BuffHandler.ActiveBuffs);
                Assert.Equal(defence, SkillHelper.GetFightStat(enemy, StatsType.MeleeDefenseRatio, null), 6);
            }
        }

        /// <summary>What a special's effect is seen on.</summary>
        public enum Effect
        {
            /// <summary>The enemy's health is lower.</summary>
            TargetHurt,
            /// <summary>The fighter's own health, as an ally's, is higher.</summary>
            AllyHealed,
            /// <summary>The fighter holds a buff of the special's skill.</summary>
            BuffOnSelf,
            /// <summary>The enemy holds a buff of the special's skill.</summary>
            BuffOnTarget,
        }

        /// <summary>The events a special's clip raises through the rig, in their order; a sequence takes those it waits for.</summary>
        private static readonly string[] SpecialClipEvents = { "SpecialAttackParticles", "BlessingEffect", "HealingEffect", "SpecialAttackHitParticles", "SpecialAttackHit", "SpecialStartMove", "SpecialEndOfAnim" };

        /// <summary>
        /// The data's fighter holding the special takes the fight's first turn, links three of the special's tiles on
        /// its face as the player drags through them, and the clip of its cast plays out: the command ends, its
        /// effect is on its targets and the turn passes to the enemy.
        /// </summary>
        [Theory]
        [InlineData(ETileTypeId.SPECIAL_BLESSING, Effect.BuffOnSelf)]
        [InlineData(ETileTypeId.SPECIAL_RUM_HEALING, Effect.AllyHealed)]
        [InlineData(ETileTypeId.SPECIAL_INNER_EYE, Effect.BuffOnSelf)]
        [InlineData(ETileTypeId.SPECIAL_EMPIRE_BOSS_GEAR, Effect.BuffOnSelf)]
        [InlineData(ETileTypeId.SPECIAL_LOCUST, Effect.TargetHurt)]
        [InlineData(ETileTypeId.SPECIAL_METEOR, Effect.TargetHurt)]
        [InlineData(ETileTypeId.SPECIAL_BARREL, Effect.TargetHurt)]
        [InlineData(ETileTypeId.SPECIAL_CANNON, Effect.TargetHurt)]
        [InlineData(ETileTypeId.SPECIAL_AIR_STRIKE, Effect.TargetHurt)]
        [InlineData(ETileTypeId.SPECIAL_RALLY, Effect.BuffOnSelf)]
        [InlineData(ETileTypeId.SPECIAL_SHOCKWAVE, Effect.TargetHurt)]
        [InlineData(ETileTypeId.SPECIAL_BACKSTAB, Effect.TargetHurt)]
        [InlineData(ETileTypeId.SPECIAL_GRAPE_SHOT, Effect.TargetHurt)]
        [InlineData(ETileTypeId.SPECIAL_ZAP_GRENADE, Effect.TargetHurt)]
        [InlineData(ETileTypeId.SPECIAL_TELEPORTING_STRIKE, Effect.TargetHurt)]
        [InlineData(ETileTypeId.SPECIAL_WHIRLWIND, Effect.TargetHurt)]
        [InlineData(ETileTypeId.SPECIAL_LIFE_DRAIN, Effect.TargetHurt)]
        [InlineData(ETileTypeId.SPECIAL_TOXIC_GAS, Effect.BuffOnTarget)]
        [InlineData(ETileTypeId.SPECIAL_BATTLE_CRY, Effect.BuffOnSelf)]
        [InlineData(ETileTypeId.SPECIAL_DART_PISTOL, Effect.TargetHurt)]
        [InlineData(ETileTypeId.SPECIAL_GROUND_POUND, Effect.TargetHurt)]
        [InlineData(ETileTypeId.SPECIAL_THORNS, Effect.BuffOnSelf)]
        public void ASpecialsLinkOnTheGridRunsItsCommandToTheEndPutsItsEffectOnItsTargetAndPassesTheTurn(ETileTypeId special, Effect effect)
        {
            using (var run = new GameRun())
            {
                CharacterComponent fighter, enemy;
                var gameplay = StageTests.Open(run, out fighter, out enemy, special);
                var turns = new List<CharacterComponent>();
                EStageEvents.StageStateChangedHandler changed = s =>
                {
                    if (s == StageState.Idle)
                    {
                        turns.Add(gameplay.StageManager.PlayerManager.CurrentCharacter);
                    }
                };
                EStageEvents.StageStateChangedEvent += changed;
                try
                {
                    UnityEngine.Random.InitState(2);
                    Messenger.Default.Send(new BootEvent(BootEventType.LoadingCompleted));
                    Assert.True(EngineLoop.RunUntil(() => turns.Count == 1 && gameplay.GridManager.GridState == GridState.Idle, 600));
                    Assert.Same(fighter, turns[0]);
                    // Wounded, so a heal shows.
                    fighter.Character.ChangeHealth(-fighter.Character.MaxHealth / 2);
                    int health = fighter.Character.Health;
                    int enemyHealth = enemy.Character.Health;

                    // The fighter's face drawn anew with three of the special's tiles leading its top row.
                    var face = gameplay.GridManager.ActiveFace;
                    face.InitializeGrid(1, Enumerable.Repeat(special, 3).ToList());
                    EConnectivityEvents.TileDragStarted(face.GetSlotAt(0, 0));
                    EConnectivityEvents.TileDragUpdated(face.GetSlotAt(1, 0));
                    EConnectivityEvents.TileDragUpdated(face.GetSlotAt(2, 0));
                    EConnectivityEvents.DragStopped();
                    var group = Assert.Single(gameplay.StageManager.CommandManager.Get<List<CommandGroup>>("_pendingGroups"));
                    var command = Assert.Single(group.CommandList);
                    Assert.Equal(special, command.TileType.TypeId);
                    bool ended = false;
                    command.CommandCompleted += () => ended = true;

                    // The cast's clip: it spawns the special's props and raises its events, then leaves its state.
                    Assert.True(EngineLoop.RunUntil(() => fighter.State == CharacterState.Casting, 300));
                    var rig = fighter.GetComponentInChildren<AnimationEventHelper>();
                    // A special that goes to its target moves out in the clip's idle before its events.
                    rig.GetComponent<Animator>().Play("SpecialIdle");
                    EngineLoop.Run(60);
                    rig.SpawnProp();
                    foreach (var clipEvent in SpecialClipEvents)
                    {
                        rig.SequenceTrigger(clipEvent);
                    }
                    rig.GetComponent<Animator>().Play("Root");
                    Assert.True(EngineLoop.RunUntil(() => turns.Count == 2, 600));
                    Assert.True(ended);
                    Assert.Same(enemy, turns[1]);

                    var buffs = command.TileType.Skill.SkillEffects == null ? new List<string>()
                        : command.TileType.Skill.SkillEffects.SelectMany(e => e.Buffs).Select(b => b.BuffInfo.Id).ToList();
                    switch (effect)
                    {
                        case Effect.TargetHurt:
                            Assert.True(enemy.Character.Health < enemyHealth);
                            break;
                        case Effect.AllyHealed:
                            Assert.True(fighter.Character.Health > health);
                            break;
                        case Effect.BuffOnSelf:
                            Assert.Contains(fighter.BuffHandler.ActiveBuffs, b => buffs.Contains(b.Id));
                            break;
                        case Effect.BuffOnTarget:
                            Assert.Contains(enemy.BuffHandler.ActiveBuffs, b => buffs.Contains(b.Id));
                            break;
                    }
                }
                finally
                {
                    EStageEvents.StageStateChangedEvent -= changed;
                }
            }
        }

        /// <summary>How the fighter meets the part's trigger.</summary>
        public enum Flow
        {
            /// <summary>The fight opens and the fighter's first turn starts.</summary>
            Start,
            /// <summary>The fighter links the tile: an attack on the enemy, or its heal.</summary>
            ByFighter,
            /// <summary>The enemy links the tile: a blow on the fighter.</summary>
            ByEnemy,
        }

        /// <summary>How the link's blow goes.</summary>
        public enum Blow
        {
            Plain,
            Critical,
            Fumbled,
            /// <summary>A plain blow of a link through focus tiles.</summary>
            Focus,
        }

        /// <summary>What the part's effect is seen on.</summary>
        public enum Seen
        {
            /// <summary>The fighter holds the buffs of its trait's effects of the trigger.</summary>
            Buff,
            /// <summary>The fighter has a quarter of the blow it took as defence.</summary>
            Defence,
            /// <summary>The enemy loses a quarter of the hit more health (two quarters for a fumble).</summary>
            HitHarder,
            /// <summary>The enemy can use none of its abilities and plays its stun animation.</summary>
            Blocked,
            /// <summary>Two of the fighter's melee tiles turned into ranged tiles.</summary>
            Swapped,
            /// <summary>The fighter's next turn is passed over.</summary>
            TurnLost,
        }

        private static int Count(GridFaceComponent face, AbilityType ability)
        {
            return face.SlotComponents.SelectMany(column => column).Count(slot => !slot.IsEmpty && slot.Tile.TileType.AbilityType == ability);
        }

        /// <summary>
        /// The parts of the skill system, each held by a skill of a fighter of the data (the captain's tough trait,
        /// the gunner's sharpshooter trait, the sword): the fighter meets the part's trigger in the fight's flow and
        /// its effect shows on the fighter it names. For a link the fighter is below half health, as the tough trait's
        /// braced effect asks; for the fight's start its face leads with sword tiles, for a swap to show.
        /// </summary>
        [Theory]
        [InlineData(SkillTrigger.OnGameStart, ETileTypeId.ATTACK_SWORD, Flow.Start, Blow.Plain, Seen.Buff)] // tough
        [InlineData(SkillTrigger.OnTurnStart, ETileTypeId.SPECIAL_GRAPE_SHOT, Flow.Start, Blow.Plain, Seen.Swapped)] // sharpshooter: BoardSwap
        [InlineData(SkillTrigger.OnReceiveDamage, ETileTypeId.ATTACK_SWORD, Flow.ByEnemy, Blow.Plain, Seen.Defence)] // tough: AttackReversal
        [InlineData(SkillTrigger.OnWillReceiveDamage, ETileTypeId.ATTACK_SWORD, Flow.ByEnemy, Blow.Plain, Seen.Buff)] // tough: HealthRatio
        [InlineData(SkillTrigger.OnHeal, ETileTypeId.SPECIAL_HEAL, Flow.ByFighter, Blow.Plain, Seen.Buff)] // tough
        [InlineData(SkillTrigger.OnApplyDamage, ETileTypeId.SPECIAL_GRAPE_SHOT, Flow.ByFighter, Blow.Plain, Seen.HitHarder)] // sharpshooter: AttackType, AttackReversal
        [InlineData(SkillTrigger.OnApplyDamage, ETileTypeId.SPECIAL_GRAPE_SHOT, Flow.ByFighter, Blow.Fumbled, Seen.HitHarder)] // sharpshooter: Fumbled
        [InlineData(SkillTrigger.OnAttack, ETileTypeId.SPECIAL_GRAPE_SHOT, Flow.ByFighter, Blow.Critical, Seen.Blocked)] // sharpshooter: CriticalHit, PreventAbilityType
        [InlineData(SkillTrigger.OnDefend, ETileTypeId.SPECIAL_GRAPE_SHOT, Flow.ByEnemy, Blow.Plain, Seen.Swapped)] // sharpshooter: BoardSwap
        [InlineData(SkillTrigger.OnAttack, ETileTypeId.SPECIAL_GRAPE_SHOT, Flow.ByEnemy, Blow.Focus, Seen.TurnLost)] // the brute's sword: FocusAction, CharacterProfile, RemoveActionPoints
        public void ASkillPartMeetsItsTriggerInTheFightAndItsEffectShows(SkillTrigger trigger, ETileTypeId holding, Flow flow, Blow blow, Seen seen)
        {
            using (var run = new GameRun())
            {
                CharacterComponent fighter, enemy;
                GameplayManager gameplay;
                // The gunner shoots with its pistol, the captain heals and strikes with the sword; the enemy, the
                // brute, strikes with the sword.
                var tile = holding == ETileTypeId.SPECIAL_HEAL ? holding : flow == Flow.ByFighter ? ETileTypeId.ATTACK_PISTOL : ETileTypeId.ATTACK_SWORD;
                if (flow == Flow.Start)
                {
                    gameplay = StageTests.Open(run, out fighter, out enemy, holding);
                    gameplay.GridManager.ActiveFace.InitializeGrid(1, Enumerable.Repeat(ETileTypeId.ATTACK_SWORD, 3).ToList());
                }
                else
                {
                    gameplay = StartFight(run, out fighter, out enemy, holding);
                    fighter.Character.ChangeHealth(-fighter.Character.MaxHealth / 2 - 1);
                }
                var face = gameplay.GridManager.ActiveFace;
                int melee = Count(face, AbilityType.AttackMelee), ranged = Count(face, AbilityType.AttackRanged);
                int health = enemy.Character.Health;
                var attacker = flow == Flow.ByEnemy ? enemy : fighter;
                var target = flow == Flow.ByEnemy ? fighter : enemy;
                int hit = PlainHit(attacker, target, tile == ETileTypeId.ATTACK_PISTOL ? StatsType.AttackRanged : StatsType.AttackMelee,
                    tile == ETileTypeId.ATTACK_PISTOL ? StatsType.RangedDefenseRatio : StatsType.MeleeDefenseRatio,
                    blow == Blow.Fumbled ? DataManager.Instance.GameConfiguration.CommandConfiguration.FumbleHitModifier : 1);

                if (flow == Flow.Start)
                {
                    UnityEngine.Random.InitState(2);
                    Messenger.Default.Send(new BootEvent(BootEventType.LoadingCompleted));
                    Assert.True(EngineLoop.RunUntil(() => gameplay.StageManager.CurrentStageState == StageState.Idle && gameplay.GridManager.GridState == GridState.Idle, 600));
                }
                else if (tile == ETileTypeId.SPECIAL_HEAL)
                {
                    var rig = fighter.GetComponentInChildren<AnimationEventHelper>();
                    Act(gameplay, fighter, tile, CharacterState.Casting);
                    rig.SequenceTrigger("HealingEffect");
                    rig.SequenceTrigger("SpecialEndOfAnim");
                }
                else
                {
                    Strike(attacker, Act(gameplay, attacker, tile, CharacterState.Attacking, blow == Blow.Focus), blow == Blow.Critical, blow == Blow.Fumbled);
                }
                EngineLoop.Run(5);

                var trait = fighter.Character.TraitSkills.Single();
                switch (seen)
                {
                    case Seen.Buff:
                        var buffs = trait.SkillEffects.Where(e => e.Trigger == trigger).SelectMany(e => e.Buffs).Select(b => b.BuffInfo.Id).ToList();
                        Assert.NotEmpty(buffs);
                        Assert.Equal(buffs, fighter.BuffHandler.ActiveTraitBuffs.Select(b => b.Id).Where(buffs.Contains).Distinct());
                        break;
                    case Seen.Defence:
                        Assert.Equal((int)(hit * 0.25), fighter.Character.Defence);
                        break;
                    case Seen.HitHarder:
                        Assert.Equal(health - hit - (blow == Blow.Fumbled ? 2 : 1) * (int)(hit * 0.25), enemy.Character.Health);
                        break;
                    case Seen.Blocked:
                        Assert.All(new[] { AbilityType.AttackMelee, AbilityType.AttackRanged, AbilityType.Special, AbilityType.Faction }, a => Assert.False(enemy.BuffModifiers.CanUseAbilityType(a)));
                        Assert.True(enemy.GetComponentInChildren<Animator>().GetBool("ParamStun"));
                        break;
                    case Seen.Swapped:
                        Assert.True(EngineLoop.RunUntil(() => !face.IsSwapping() && Count(face, AbilityType.AttackMelee) == melee - 2, 300));
                        Assert.Equal(ranged + 2, Count(face, AbilityType.AttackRanged));
                        break;
                    case Seen.TurnLost:
                        Assert.Equal(1, fighter.BuffModifiers.ActionPointsRemoved);
                        Assert.Same(enemy, gameplay.StageManager.PlayerManager.AdvanceToNextCharacter());
                        Assert.Equal(0, fighter.BuffModifiers.ActionPointsRemoved);
                        break;
                }
            }
        }
    }
}
