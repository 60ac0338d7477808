using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Store;
using UnityEngine;
using Xunit;

namespace Game.Tests.Gatcha;

public class GatchaTests
{
    /// <summary>The world map's gatcha screen, store controller and chest panel, each with the children it reads.</summary>
    private sealed class WorldMap
    {
        /// <summary>
        /// The one dispatcher goes to both the store controller and the gatcha screen, so a test
        /// can listen to its events and invoke them.
        /// </summary>
        public readonly IStoreEventDispatcher Store = new StoreEventDispatcher();
        public readonly UIGatchaListComponent List;
        public readonly UIGatchaChestComponent Chest;
        public readonly UIGatchaCharacterUnlockComponent Unlock;

        public WorldMap()
        {
            // Both roots start inactive, so no component runs its Unity lifecycle until its fields
            // are wired; the scene root is switched on only after wiring, and the prefab root
            // never is, so the templates stay dormant.
            var prefabs = new GameObject("Prefabs");
            prefabs.SetActive(false);
            var root = new GameObject("Scene");
            root.SetActive(false);
            ((IStoreController)Add<StoreController>(root)).StoreEventDispatcher = Store;
            new GameObject("UICamera") { tag = "UI_Camera" }.AddComponent<Camera>().gameObject.AddComponent<UICameraLayerSelector>();

            var option = Add<UIGatchaPackOption>(prefabs);
            Set(option, "_claimNotifier", null); // only the free claim has one
            var slot = Add<UIGatchaListSlotComponent>(prefabs);
            Set(slot, "_optionsPrefab", option);
            // Arrays are neither GameObject nor Component, so Wire leaves them empty and they are
            // filled here.
            Set(slot, "_arrows", Enumerable.Range(0, 3).Select(i => new GameObject()).ToArray());
            Set(slot, "_backgrounds", Enumerable.Range(0, 6).Select(i => new GameObject()).ToArray());
            // The claim buttons exist because Wire made them, on the option template and on the
            // slot's own free option, but Wire adds no colliders.
            foreach (var o in new[] { option, Get<UIGatchaPackOption>(slot, "_lootFree") }) Get<UIButton>(o, "_claimButton").gameObject.AddComponent<BoxCollider>();
            slot.gameObject.AddComponent<BoxCollider>();

            var screen = Add<UIGatchaComponent>(root);
            screen.StoreEventDispatcher = Store;
            List = Get<UIGatchaListComponent>(screen, "_gatchaList");
            // Wire skips a field whose name ends in Prefab unless it is a GameObject, so this
            // component-typed template is set by hand.
            Set(List, "_slotPrefab", slot);
            var scroll = Get<UIScrollView>(List, "_scrollView");
            scroll.gameObject.AddComponent<UIPanel>();
            // Wire made the table and the scroll view as siblings under the list; here the table
            // is moved under the scroll view.
            Get<UITable>(List, "_table").transform.ReParent(scroll.transform);

            var card = Add<GatchaLootCard>(prefabs);
            card.gameObject.AddComponent<Animator>();
            Get<GameObject>(card, "_cardBack").AddComponent<UISprite>();
            var face = Get<GatchaLootCardCharacter>(card, "_gatchaLootCardCharacter");
            // The face component was made by Wire under the card; its object is also given as the
            // card's character face.
            Set(card, "_characterFace", face.gameObject);
            Set(face, "_rarityBanners", new[] { new GameObject(), new GameObject() });
            foreach (string id in new[] { "GatchaPremiumScene", "GatchaRegularScene", "WhiteScreenFadeComponent" })
            {
                // Three chest objects are made, one registered under each id, each with its own
                // fade component.
                var go = Add<GatchaChestComponent>(root).gameObject;
                // Add wires only the component it adds, so the fade component added afterwards is
                // wired on its own.
                Wire(go.AddComponent<UIScreenFadeComponent>());
                go.AddComponent<RegisterComponent>().Id = id;
            }
            Chest = Add<UIGatchaChestComponent>(root);
            Chest.gameObject.AddComponent<RegisterComponent>().Id = "Prefab_Panel_Gatcha_Chest";
            Set(Chest, "_lootCardPrefab", card.gameObject);
            for (int n = 0; n <= 5; n++) // the card layouts for batches of 0 to 5
            {
                var layout = new GameObject();
                // Layouts are added in order, so the child index equals the number of empty slots
                // it holds; for example, child 3 holds three.
                layout.ReParent(Get<Transform>(Chest, "_lootCardAnchors"));
                for (int i = 0; i < n; i++) new GameObject().ReParent(layout);
            }
            // The character unlock panel, without the 3D tavern it shows the character in.
            Unlock = Add<UIGatchaCharacterUnlockComponent>(root);
            Unlock.gameObject.AddComponent<Animator>();
            Unlock.gameObject.AddComponent<RegisterComponent>().Id = "Prefab_Panel_GatchaCharacterUnlock";
            // This is another component-typed field named Prefab that Wire skipped.
            Set(Unlock, "_characterSheetPrefab", Add<UICharacterScreenDetailsSheetComponent>(prefabs));
            Set(Get<UIRarityPanelComponent>(Unlock, "_rarityPanel"), "_rarityGems", Enumerable.Range(0, 6).Select(i => new GameObject().AddComponent<UISprite>()).ToArray());
            // The unlock panel starts hidden, so a test can wait for it to turn active.
            Unlock.gameObject.SetActive(false);
            SingletonBehaviour<PromotionManager>.Instance.WorldMapEventDispatcher = new Lorrorio.SabersEdge.WorldMap.WorldMapEventDispatcher();
            var delays = Get<UIGatchaChestComponent.GatchaChestDelays>(Chest, "_delays");
            // All of these delays are shortened to 0.2, with eight entries for the card flips, so
            // that a reveal finishes within the frame limits the tests allow.
            delays.nextCard = delays.cardTravel = delays.continueButton = 0.2f;
            delays.cardFlip = Enumerable.Repeat(0.2f, 8).ToArray();
            // Activating the root here starts every wired component at once.
            root.SetActive(true);
            // The scene's boot ends with the store controller in place, as the world map's boot does.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new Lorrorio.SabersEdge.Events.BootEvent(Lorrorio.SabersEdge.Events.BootEventType.LoadingCompleted));

            // A single frame lets the components that have just started run before the screen is
            // opened.
            EngineLoop.Step();
            screen.Open();
            // The constructor fails the test if the list does not fill within 600 frames.
            Assert.True(Listed());
        }

        /// <summary>Runs until the list holds a drawer for each of the data's packs.</summary>
        public bool Listed() => EngineLoop.RunUntil(() => List.GetLootPackDrawers().Count == DataManager.Instance.LootDatabase.LootPacks.Count(), 600);

        /// <summary>
        /// The list is read from the chest's private field on each call, so it reflects the current
        /// batch.
        /// </summary>
        public List<GatchaLootCard> Cards => Get<List<GatchaLootCard>>(Chest, "_cards");

        /// <summary>
        /// Single throws unless exactly one drawer shows the given pack id.
        /// </summary>
        public UIGatchaListSlotComponent Slot(string pack) => List.GetLootPackDrawers().Single(s => s.LootPack.Id == pack);

        public UIGatchaPackOption Option(bool special, string pack = "lootpack_basic")
        {
            var slot = Slot(pack);
            // A special option is the slot's free button, and any other is the basic single
            // option; GetComponentInParent climbs from the button to the option that holds it.
            return (special ? slot.FreeButton() : slot.OptionButton("packoption_basic_single")).GetComponentInParent<UIGatchaPackOption>();
        }

        public void Tap()
        {
            // A press followed by a release on the chest's full-screen input counts as one tap.
            Get<UIFullScreenInputComponent>(Chest, "_fullScreenInput").OnPress();
            Get<UIFullScreenInputComponent>(Chest, "_fullScreenInput").OnRelease();
        }

        /// <summary>Taps the chest open once it shows and lets the cards travel and flip (all, or until done).</summary>
        public void RevealCards(Func<bool> done = null)
        {
            // The chest root must show within 600 frames. After one tap, the run waits up to 1200
            // frames for the continue button, or for done when it is given.
            Assert.True(EngineLoop.RunUntil(() => Get<GameObject>(Chest, "_root").activeSelf, 600));
            Tap();
            Assert.True(EngineLoop.RunUntil(done ?? (() => Get<GameObject>(Chest, "_continueButton").activeSelf), 1200));
        }
    }

    /// <summary>Logs in as a guest (owning the gunner, or not) and waits for the world map scene.</summary>
    private static Lorrorio.SabersEdge.Player Start(GameRun run, bool ownGunner = true)
    {
        // The character is added before login, so the new guest owns it. Passing false leaves it
        // unowned, so its drawn shards can unlock it.
        if (ownGunner) run.Server.Settings.StartingCharacterIds.Add("char_gunner");
        var player = run.StartInWorld();
        // One extra frame runs after the world map scene becomes active.
        EngineLoop.Step();
        return player;
    }

    private static T Add<T>(GameObject parent) where T : Component
    {
        var go = new GameObject(typeof(T).Name);
        go.ReParent(parent);
        // The new component gets its own object, named after its type and placed under the parent,
        // and has its empty fields wired.
        return Wire(go.AddComponent<T>());
    }

    /// <summary>Gives each empty serialized field a child holding its type, two levels down; prefabs are set by hand.</summary>
    private static T Wire<T>(T component, int depth = 0) where T : Component
    {
        // The walk goes from the concrete type up to, but not including, MonoBehaviour.
        // DeclaredOnly makes each field appear once, at the type that declares it.
        for (var t = component.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            foreach (var f in t.GetFields(Any | BindingFlags.DeclaredOnly))
            {
                Type type = f.FieldType;
                // A field is skipped when it is neither public nor SerializeField, is already set,
                // is a Prefab-named field of a type other than GameObject, or is not a GameObject
                // or a concrete Component. Because && binds tighter than ||, the last test reads
                // as "GameObject, or a non-abstract Component".
                if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.GetValue(component) != null || (f.Name.EndsWith("Prefab") && type != typeof(GameObject))
                    || !(type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)) continue;
                var child = new GameObject(f.Name);
                child.ReParent(component.gameObject);
                // Every GameObject already carries a Transform, so a Transform field takes the
                // child's own Transform instead of adding a component.
                if (type == typeof(GameObject)) f.SetValue(component, child);
                else if (type == typeof(Transform)) f.SetValue(component, child.transform);
                else
                {
                    // A full-screen input child gets a UIPanel before the input component itself
                    // is added.
                    if (type == typeof(UIFullScreenInputComponent)) child.AddComponent<UIPanel>();
                    var added = child.AddComponent(type);
                    // Components added at depths 0 and 1 are wired in turn, while those at depth 2
                    // are left unwired. The cap also ends the recursion when component types refer
                    // to each other.
                    f.SetValue(component, depth < 2 ? Wire(added, depth + 1) : added);
                }
            }
        return component;
    }

    private static FieldInfo Field(object target, string name)
    {
        // GetField does not return private fields declared on a base class, so the search climbs
        // the base types. If no type declares the name, t becomes null and the loop throws.
        var t = target.GetType();
        while (t.GetField(name, Any) == null) t = t.BaseType;
        return t.GetField(name, Any);
    }

    /// <summary>
    /// The flags cover instance fields of every access level.
    /// </summary>
    private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    /// <summary>
    /// The cast throws if the field's value is not a T.
    /// </summary>
    private static T Get<T>(object target, string name) => (T)Field(target, name).GetValue(target);

    private static void Set(object target, string name, object value) => Field(target, name).SetValue(target, value);

    /// <summary>The world map's notifier badges as the scene holds them; answers the loot badge.</summary>
    private static GameObject LootBadge()
    {
        var anchor = new GameObject("LootAnchor").transform;
        var view = new GameObject("Notifiers").AddComponent<Lorrorio.SabersEdge.Notifier.NotifierView>();
        // The badge template and the anchor are set by hand; after one frame, the view is expected
        // to have placed a badge as the anchor's first child.
        Set(view, "_notifierPrefab", new GameObject("Badge"));
        Set(Get<object>(view, "_lootNotifier"), "_Anchor", anchor);
        new GameObject("NotifierController").AddComponent<Lorrorio.SabersEdge.Notifier.NotifierController>();
        new GameObject("NotifierContext").AddComponent<Lorrorio.SabersEdge.Notifier.NotifierContext>();
        new GameObject("TimeLimitedEvents").AddComponent<Lorrorio.SabersEdge.TimeLimitedEvents.TimeLimitedEventContext>();
        new GameObject("MessageBox").AddComponent<Lorrorio.SabersEdge.MessageBox.MessageBoxContext>().gameObject.AddComponent<RegisterComponent>().Id = "MessageBox";
        EngineLoop.Step();
        // GetChild(0) throws if no badge was placed.
        return anchor.GetChild(0).gameObject;
    }

    /// <summary>The player's keys, as the inventory holds them.</summary>
    private static int Keys(Lorrorio.SabersEdge.Player player)
    {
        var keys = SingletonBehaviour<ComponentManager>.Instance.GetComponent<CustomCurrency>("currency_keys");
        // A currency that is missing from the dictionary counts as 0 keys.
        return player.Inventory.Currency.CustomCurrencies.TryGetValue(keys, out int held) ? held : 0;
    }

    /// <summary>Shards by character, gear by weapon and rarity, XP packs by id.</summary>
    private static Dictionary<string, int> Sum(IEnumerable<(string, int)> shards, IEnumerable<GearItem> gear = null, IEnumerable<XpPackItem> xp = null) =>
        shards.Concat((gear ?? new GearItem[0]).Select(g => (g.WeaponTypeId + g.Rarity, g.Quantity))).Concat((xp ?? new XpPackItem[0]).Select(x => (x.StaticId, x.Quantity)))
            .Where(i => i.Item2 > 0).GroupBy(i => i.Item1).ToDictionary(g => g.Key, g => g.Sum(i => i.Item2));

    /// <summary>
    /// The keys match the ones Sum uses: shards by character, gear as weapon type id plus rarity at
    /// one per card, and XP packs by id. Loot of any other kind is cast to XpPackLootInfo, and that
    /// cast throws for unknown types.
    /// </summary>
    private static (string, int) Entry(LootInfo loot) =>
        loot is CharacterShards c ? (c.StaticId, c.Shards)
        : loot is GearLootInfo g ? (g.Gear.WeaponType.Id + g.Gear.RarityLevel, 1)
        : (((XpPackLootInfo)loot).XpPack.Id, ((XpPackLootInfo)loot).Quantity);

    [Fact]
    public void OpeningAPackRevealsTheCardsTheServerDrewAndAddsThemToTheInventory()
    {
        // Each test gets a fresh run, which is disposed when the test ends.
        using var run = new GameRun();
        var player = Start(run);
        int doubloons = player.Inventory.Currency.Doubloons;
        var map = new WorldMap();

        map.Option(special: true).Purchase(); // free: its timer allows it
        map.RevealCards();

        var state = run.Server.State;
        var drawn = Sum(state.Characters.Select(c => (c.StaticId, c.Shards)), state.Gear, state.XpPacks);
        // More than one distinct key shows that the batch drew several kinds of loot.
        Assert.True(drawn.Count > 1);
        // Sum groups by key and drops zero amounts, so the comparison ignores card order and how
        // amounts are split; for example, cards of 5 and 3 shards for one character match a server
        // total of 8.
        Assert.Equal(drawn, Sum(map.Cards.Select(c => Entry(c.GetLoot()))));
        Assert.Equal(drawn, Sum(player.Crew.AllCharacters.Select(c => (c.Id, c.Shards)), player.Inventory.GearItems, player.Inventory.XpPackItems));
        // The free claim leaves the doubloons unchanged.
        Assert.Equal(doubloons, player.Inventory.Currency.Doubloons);
        // Every card flipped; the owned gunner's shards unlock nothing.
        Assert.All(map.Cards, c => Assert.True(c.GetComponent<Animator>().GetBool("Rotate") && !c.GetComponent<Animator>().GetBool("UnlockChar")));

        // Tapping after the reveal returns to the list and hides the chest.
        map.Tap();
        Assert.True(map.Listed());
        Assert.False(Get<GameObject>(map.Chest, "_root").activeSelf);
    }

    [Fact]
    public void ShardsReachingTheUnlockOfACharacterNotOwnedUnlockIt()
    {
        using var run = new GameRun();
        Start(run, ownGunner: false);
        var map = new WorldMap();

        map.Option(special: true).Purchase();
        // Waiting stops when the client has sent the character upgrade request, rather than at the
        // continue button.
        map.RevealCards(() => run.Server.RequestLog.Any(r => r.Contains("/store/transaction/character/upgrade")));

        // Exactly one card plays the unlock.
        var card = map.Cards.Single(c => c.GetComponent<Animator>().GetBool("UnlockChar"));
        Assert.Equal("char_gunner", ((CharacterShards)card.GetLoot()).StaticId);
        Assert.True(EngineLoop.RunUntil(() => map.Unlock.gameObject.activeSelf, 600));
        Assert.False(Get<GameObject>(map.Chest, "_root").activeSelf);
    }

    [Fact]
    public void BeforeItsTimerTheFreeOptionCostsCurrency()
    {
        using var run = new GameRun();
        var player = Start(run);
        // Setting the next free time an hour ahead, in milliseconds, makes the special option
        // paid.
        run.Server.State.NextFreeLootTimes["lootpack_basic"] = Lorrorio.GameServer.ServerClock.ToMilliseconds(run.Server.Clock.Now.AddHours(1));
        int doubloons = player.Inventory.Currency.Doubloons;
        var map = new WorldMap();

        var option = map.Option(special: true);
        // The button still reads as a claim even though it now costs doubloons.
        Assert.Equal(Lorrorio.Localization.Localization.GetString("btn_claim"), Get<UILabel>(option, "_claimLabel").text);
        option.Purchase();
        map.RevealCards();

        // The server and the client each show exactly 100 doubloons taken.
        Assert.Equal(doubloons - 100, run.Server.State.Wallet.Doubloons);
        Assert.Equal(doubloons - 100, player.Inventory.Currency.Doubloons);
    }

    [Fact]
    public void APaidPackWithoutCurrencyIsRefused()
    {
        using var run = new GameRun();
        var player = Start(run);
        run.Server.State.Wallet.Doubloons = 0;
        var currency = player.Inventory.Currency;
        // The balance is zeroed on the client as well, so both sides agree that nothing is held.
        player.Inventory.SetCurrency(new Currency(0, currency.Stones, currency.Energy), StoreLocation.LootPack);
        var map = new WorldMap();
        bool offered = false;
        // The flag is set only when the missing amount is 100, which is the whole cost when none
        // is held.
        map.Store.OnOpenInsufficientDoubloons.AddListener((missing, pack, stones) => offered = missing == 100);

        map.Option(special: false).Purchase();
        Assert.True(EngineLoop.RunUntil(() => offered, 600));
        // Cancelling the buy-more offer brings the list back.
        map.Store.OnCancelBuyMore.Invoke();
        Assert.True(map.Listed());

        // Nothing was drawn or charged on either side.
        Assert.Empty(map.Cards);
        Assert.Empty(run.Server.State.Gear);
        Assert.Equal(0, run.Server.State.Wallet.Doubloons);
        Assert.Empty(player.Inventory.GearItems);
    }

    [Fact]
    public void KeysOfTheDailyBountyOpenTheKeyPackUntilTooFewAreLeft()
    {
        using var run = new GameRun();
        var player = Start(run);
        // The key pack's free claim is used; its special option costs two keys until its timer.
        run.Server.State.NextFreeLootTimes["lootpack_keys"] = Lorrorio.GameServer.ServerClock.ToMilliseconds(run.Server.Clock.Now.AddHours(1));
        var badge = LootBadge();
        bool claimed = false;
        Lorrorio.SabersEdge.Services.ServiceLocator.Get<Lorrorio.SabersEdge.Services.IGameLogicService>()
            .ClaimDailyBountyReward("bounty_win_fights", result => claimed = result == Lorrorio.SabersEdge.Services.GameLogicResult.Success);
        Assert.True(EngineLoop.RunUntil(() => claimed, 600));
        // The bounty gives three keys and makes the loot badge show.
        Assert.Equal(3, Keys(player));
        Assert.True(badge.activeSelf);

        var map = new WorldMap();
        var option = map.Option(special: true, "lootpack_keys");
        Assert.Equal("x3", Get<UILabel>(map.Slot("lootpack_keys"), "_keyCounterLabel").text);
        Assert.Equal("Icon_Keys_S", Get<UISprite>(option, "_currency").spriteName);
        Assert.True(Get<UIButton>(option, "_claimButton").isEnabled);
        option.Purchase();
        map.RevealCards();

        var state = run.Server.State;
        var drawn = Sum(state.Characters.Select(c => (c.StaticId, c.Shards)), state.Gear, state.XpPacks);
        Assert.NotEmpty(drawn);
        Assert.Equal(drawn, Sum(map.Cards.Select(c => Entry(c.GetLoot()))));
        // Three keys less a cost of two leaves one, on both the server and the client.
        Assert.Equal(1, state.Wallet.GetCustom("currency_keys"));
        Assert.Equal(1, Keys(player));

        map.Tap();
        Assert.True(map.Listed());
        Assert.Equal("x1", Get<UILabel>(map.Slot("lootpack_keys"), "_keyCounterLabel").text);
        // One key is below the cost of two, so the option is disabled.
        Assert.False(Get<UIButton>(map.Option(special: true, "lootpack_keys"), "_claimButton").isEnabled);
    }

    [Theory]
    [InlineData(0, "", false)] // none held: the wallet lacks the currency the cost names
    [InlineData(2, "x2", true)] // just the cost
    public void TheKeyPacksOptionIsEnabledOnlyWithTheKeysItCosts(int keys, string counter, bool enabled)
    {
        using var run = new GameRun();
        // Because owned is given, StartAsGuest logs in again after the keys are set, so the client
        // loads the new balance.
        run.StartInWorld(state => state.Wallet.Custom["currency_keys"] = keys);
        // With the free claim pushed out, the special option costs keys.
        run.Server.State.NextFreeLootTimes["lootpack_keys"] = Lorrorio.GameServer.ServerClock.ToMilliseconds(run.Server.Clock.Now.AddHours(1));
        EngineLoop.Step();
        var map = new WorldMap();

        Assert.Equal(counter, Get<UILabel>(map.Slot("lootpack_keys"), "_keyCounterLabel").text);
        // With 0 keys the counter is empty and the option is disabled; with 2 the counter reads x2
        // and it is enabled.
        Assert.Equal(enabled, Get<UIButton>(map.Option(special: true, "lootpack_keys"), "_claimButton").isEnabled);
    }
}
