/*
 * Drives the forge, XP pack card and skills tab against the stub server, and checks that the
 * client's inventory and levels match what the server applied. Each test seeds the server state in
 * StartAsGuest, builds the UI objects it needs with their private fields set by reflection, and
 * then waits on EngineLoop.RunUntil until the asynchronous answer arrives.
 */
namespace Game.Tests.Collection
{
    using System.Linq;
    using Lorrorio.SabersEdge.Data;
    using Lorrorio.SabersEdge.Services;
    using UnityEngine;
    using Xunit;

    public class ForgeAndTrainingTests
    {
        /// <summary>
        /// Forges the player's only Common gear, passing that same gear `materials` times as the
        /// materials. The server counts these as one unit for the target plus one unit per
        /// material, all taken from the same stack. It waits for the purchase callback and returns
        /// its result.
        /// </summary>
        private static GameCurrencyPurchaseResult? Forge(int materials)
        {
            var player = DataManager.Instance.CurrentPlayer;
            Gear target = player.Inventory.GetAllGearOfRarity(RarityLevel.Common).Single();
            GameCurrencyPurchaseResult? result = null;
            ServiceLocator.Get<IGameCurrencyPurchaseService>().PurchaseGearUpgrade(
                target, Enumerable.Repeat(target, materials).ToList(), r => result = r);
            Assert.True(EngineLoop.RunUntil(() => result.HasValue, 600));
            return result;
        }

        [Fact]
        public void ForgingRaisesTheGearAndSpendsWhatTheServerCharged()
        {
            using (var run = new GameRun())
            {
                var player = run.StartAsGuest(s => s.AddGear("weapon_sword", RarityLevel.Common, 200));
                Gear sword = player.Inventory.GetAllGear().Single();
                int required = GearUpgradeParameters.GetUpgradePointsRequired(sword);
                int shownCost = GearUpgradeParameters.GetUpgradeCost(sword, null);
                int doubloons = player.Inventory.Currency.Doubloons;

                var result = Forge(required);

                Assert.True(result.Value.Succeeded);
                // The server charged exactly the cost that GearUpgradeParameters showed on the
                // client, and the client's balance follows the server's.
                Assert.Equal(doubloons - shownCost, run.Server.State.Wallet.Doubloons);
                Assert.Equal(run.Server.State.Wallet.Doubloons, player.Inventory.Currency.Doubloons);
                // The stack loses one unit as the target plus one unit per material. For example,
                // with required = 3 it goes from 200 to 196, while one Uncommon sword appears.
                Assert.Equal(200 - required - 1, player.Inventory.GetGear(sword.WeaponType, RarityLevel.Common).Quantity);
                Assert.Equal(1, player.Inventory.GetGear(sword.WeaponType, RarityLevel.Uncommon).Quantity);
            }
        }

        [Fact]
        public void ForgingWithoutEnoughDoubloonsIsInsufficientFundsAndChangesNothing()
        {
            using (var run = new GameRun())
            {
                var player = run.StartAsGuest(s =>
                {
                    s.AddGear("weapon_sword", RarityLevel.Common, 200);
                    // Ten doubloons are too few, so the server answers 406 before removing
                    // anything. The client reports that answer as InsufficientFunds.
                    s.Wallet.Doubloons = 10;
                });
                Gear sword = player.Inventory.GetAllGear().Single();

                var result = Forge(GearUpgradeParameters.GetUpgradePointsRequired(sword));

                Assert.False(result.Value.Succeeded);
                Assert.Equal(GameCurrencyPurchaseResult.PurchaseErrorCode.InsufficientFunds, result.Value.ErrorCode);
                Assert.Equal(10, player.Inventory.Currency.Doubloons);
                // The stack is still 200, which shows that a refused forge takes no gear.
                Assert.Equal(200, player.Inventory.GetAllGear().Single().Quantity);
            }
        }

        [Fact]
        public void ConsumingAnXpPackRaisesTheCharactersExperienceByThePacksValue()
        {
            using (var run = new GameRun())
            {
                // Two packs are held, so the wait below can see the quantity fall from 2 to 1 when
                // exactly one pack is used.
                var player = run.StartAsGuest(s => s.AddXpPacks("xppack_common", 2));
                Character captain = player.Crew.InCrewCharacters.Single(c => c.Id == "char_captain");
                int before = Experience(captain);
                new GameObject("CharacterScreenInputBlocker").AddComponent<RegisterComponent>().Id = "CharacterScreenInputBlocker";

                var view = MakeXpPackView();
                view.Init(captain);
                var card = view.transform.GetComponentsInChildren<UIXpCardView>(true).Single(c => c.XpPack.Id == "xppack_common");
                card.OnClick();
                Assert.True(EngineLoop.RunUntil(() => player.Inventory.XpPackItems.Single().Quantity == 1, 600));

                // The server drops XP beyond the rank's level cap, so this equality holds only
                // while the captain stays below that cap.
                Assert.Equal(card.XpPack.Value, Experience(captain) - before);
            }
        }

        [Fact]
        public void UpgradingASkillRaisesItsLevelAsTheServerAnswered()
        {
            using (var run = new GameRun())
            {
                // The captain's level is set on the server before sign-in, so that UpgradeSkill's
                // check of the character level requirement for the next skill level can pass.
                var player = run.StartAsGuest(s => s.FindCharacterByStaticId("char_captain").Level = 2);
                Character captain = player.Crew.InCrewCharacters.Single(c => c.Id == "char_captain");
                int level = captain.GetSkillLevel(AbilityType.Special);
                new GameObject("CharacterScreenInputBlocker").AddComponent<RegisterComponent>().Id = "CharacterScreenInputBlocker";

                var skills = MakeSkillsTab();
                skills.Init(captain);
                skills.OnUpgradeClicked();
                Assert.True(EngineLoop.RunUntil(() => captain.GetSkillLevel(AbilityType.Special) != level, 600));

                // The wait only detects a change, so this line checks that the level rose by
                // exactly one.
                Assert.Equal(level + 1, captain.GetSkillLevel(AbilityType.Special));
            }
        }

        /// <summary>The details' skills tab with one slot, the special skill's.</summary>
        private static UICharacterScreenDetailsSkillsComponent MakeSkillsTab()
        {
            var attribute = new GameObject("Attribute").AddComponent<UICharacterAttributeComponent>();
            Set(attribute, "_backgroundSprite", new GameObject("Bg").AddComponent<UISprite>());
            Set(attribute, "_iconSprite", new GameObject("Icon").AddComponent<UISprite>());
            Set(attribute, "_levelLabel", new GameObject("Level").AddComponent<UILabel>());
            Set(attribute, "_lockedRoot", new GameObject("Locked"));
            var slot = new UICharacterScreenDetailsSkillsComponent.SkillSlot
            {
                AbilityType = AbilityType.Special,
                Attribute = attribute,
                Button = new GameObject("Button").AddComponent<UIButton>(),
                SelectedGO = new GameObject("Selected"),
                NotifierGO = new GameObject("Notifier"),
            };

            var go = new GameObject("Skills");
            // The object stays inactive while its private fields are filled, so Unity's Awake and
            // OnEnable run only at SetActive(true), with every field already set.
            go.SetActive(false);
            var skills = go.AddComponent<UICharacterScreenDetailsSkillsComponent>();
            Set(skills, "_skillSlots", new System.Collections.Generic.List<UICharacterScreenDetailsSkillsComponent.SkillSlot> { slot });
            Set(skills, "_skillDescriptionLabel", new GameObject("Description").AddComponent<UILabel>());
            Set(skills, "_upgradeButton", new GameObject("Upgrade").AddComponent<UIButton>());
            Set(skills, "_waitingResponse", new GameObject("Waiting").AddComponent<UIWaitingResponseComponent>());
            go.SetActive(true);
            return skills;
        }

        /// <summary>All the XP the character has earned, from its level and what it still lacks to the next.</summary>
        private static int Experience(Character character)
        {
            var design = DataManager.Instance.DesignConfiguration;
            // Starts from minus the XP still lacking and adds the XP of each level up to the
            // current one. For example, with 100 XP for level 1, 150 XP for level 2, and 40 XP
            // lacked at level 2, the result is 100 + 150 - 40 = 210.
            int xp = -character.XpForNextLevel;
            for (int level = 1; level <= character.Level; level++)
            {
                xp += design.GetXpForNextLevel(level);
            }
            return xp;
        }

        /// <summary>The training tab's XP pack view as the scene holds it: a grid and the card prefab with its widgets.</summary>
        private static UIXpPackView MakeXpPackView()
        {
            var prefab = new GameObject("XpCard").AddComponent<UIXpCardView>();
            foreach (var name in new[] { "_bgSprite", "_xpSprite" })
            {
                Set(prefab, name, new GameObject(name).AddComponent<UISprite>());
            }
            foreach (var name in new[] { "_xpLabel", "_countLabel", "_emptyLabel" })
            {
                Set(prefab, name, new GameObject(name).AddComponent<UILabel>());
            }
            Set(prefab, "_waitingForResponseComponent", new GameObject("Waiting").AddComponent<UIWaitingResponseComponent>());

            var go = new GameObject("XpPacks");
            // The view is kept inactive for the same reason as the skills tab, so its grid and
            // card prefab are set before it activates.
            go.SetActive(false);
            var view = go.AddComponent<UIXpPackView>();
            var grid = new GameObject("Grid").AddComponent<UIGrid>();
            // The grid is parented under the view's object, so it becomes part of the view's
            // hierarchy.
            grid.transform.parent = go.transform;
            Set(view, "_grid", grid);
            Set(view, "_uiXpCardViewPrefab", prefab);
            go.SetActive(true);
            return view;
        }

        private static void Set(object target, string field, object value)
        {
            // Writes a private instance field by name. A misspelled name makes GetField return
            // null, and the SetValue call then throws a NullReferenceException.
            target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(target, value);
        }
    }
}
