/*
 * Checks the message box against the test server: listing and deleting messages, claiming a gift,
 * and sending a gift from the compose screen. `OpenBox` creates and registers the box, runs the
 * message boot step by hand, and returns a list that mirrors the latest `OnMessagesReceived`.
 * Because that list is refreshed in place, later refetches show up in it. Tests raise the
 * controller's dispatcher events directly, as the views would, and check the server state
 * afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using Game.Tests.WorldMap;
using Lorrorio.GameServer;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.MessageBox;
using UnityEngine;
using Xunit;

namespace Game.Tests.Social;

public class MessageBoxTests
{
    /// <summary>The scene's message box (registered as "MessageBox"), its inbox fetched by the boot step.</summary>
    private static IMessageBoxController OpenBox(GameRun run, out List<Message> shown)
    {
        var box = new GameObject("MessageBox").AddComponent<MessageBoxContext>();
        box.gameObject.AddComponent<RegisterComponent>().Id = "MessageBox";
        IMessageBoxController controller = box.MessageBoxController;
        var received = new List<Message>();
        // The listener replaces the list contents rather than the list itself, so the `shown` list
        // a caller holds always reflects the latest reception.
        controller.MessageDataEventDispatcher.OnMessagesReceived.AddListener(m => { received.Clear(); received.AddRange(m); });
        // Advanced by the `MoveNext` inside the predicate, one step per check, up to 600.
        var routine = new RetreiveMessagesBootStep().Run();
        Assert.True(EngineLoop.RunUntil(() => !routine.MoveNext(), 600));
        shown = received;
        return controller;
    }

    private static Message Gift(GameRun run, long id) =>
        new Message { Id = id, Type = MessageType.FriendGift, GiftId = "reward_iap_stones", ReceptionDateIso = ServerClock.ToIso(run.Server.Clock.Now) };

    [Fact]
    public void TheBoxShowsTheServersMessagesAndDropsADeletedOne()
    {
        using var run = new GameRun();
        run.StartInWorld();
        run.Server.State.Messages.AddRange(new[] { Gift(run, 1), new Message { Id = 2, Type = MessageType.Text } });
        var box = OpenBox(run, out var shown);
        bool friends = false;
        box.FriendDataEventDispatcher.OnFriendsRetrieved.AddListener(f => friends = true);

        Assert.Equal(new long[] { 1, 2 }, shown.Select(m => m.Id));
        Assert.Equal("reward_iap_stones", shown[0].GiftId);
        // The friends list arrives separately from the messages, so it is awaited after the
        // messages are already shown.
        Assert.True(EngineLoop.RunUntil(() => friends, 600));

        box.MessageDataEventDispatcher.OnMessageDeleted.Invoke(shown[0]);
        // Deleting message 1 leads to a refetch; the mirrored list drops to one entry, message 2.
        Assert.True(EngineLoop.RunUntil(() => shown.Count == 1, 600));
        Assert.Equal(2, shown[0].Id);
    }

    [Fact]
    public void AGiftIsAddedToTheInventoryOnceAndASecondClaimIsRefused()
    {
        using var run = new GameRun();
        var player = run.StartInWorld();
        run.Server.State.Messages.Add(Gift(run, 7));
        var box = OpenBox(run, out var shown);
        int stones = player.Inventory.Currency.Stones;
        var answers = new List<(Message, bool)>();
        box.MessageDataEventDispatcher.OnMessageGiftClaimedResponse.AddListener((m, ok) => answers.Add((m, ok)));

        // Each claim waits for its own answer (one, then two) before the next, so the two claims
        // never overlap.
        for (int i = 0; i < 2; i++)
        {
            box.FeedEventDispatcher.OnClaimClicked.Invoke(shown[0]);
            Assert.True(EngineLoop.RunUntil(() => answers.Count == i + 1, 600));
        }

        Assert.True(answers[0].Item2);
        // The first claim succeeds, and the message comes back claimed and read. The second is
        // refused, and the 50 stones are credited only once, on both client and server.
        Assert.True(answers[0].Item1.Claimed && answers[0].Item1.IsRead());
        Assert.False(answers[1].Item2);
        Assert.Equal(stones + 50, player.Inventory.Currency.Stones);
        Assert.Equal(stones + 50, run.Server.State.Wallet.Stones);
    }

    [Fact]
    public void AGiftPickedOnceIsSentOnceWhenTheGiftScreenWasOpenedBefore()
    {
        using var run = new GameRun();
        // The player starts with one common sword, so the gift grid has one gear card to tap.
        run.StartInWorld(s => s.AddGear("weapon_sword", RarityLevel.Common, 1));
        // The compose view as the scene holds it: its gift grid lists the player's gear from the card prefab.
        var card = WorldMap.Scene.Make<UIInventoryListItemComponent>("Prefab_InventoryItem")
            .Fill("Background", "GearIcon", "_quantityLabel", "OwnerIcon", "_inUseGO", "_unusableLabel", "_emptyCard", "_gearCard");
        card.gameObject.AddComponent<UIDragScrollView>();
        var scroll = new GameObject("Scroll").AddComponent<UIScrollView>();
        scroll.gameObject.AddComponent<UIPanel>();
        var upgrade = WorldMap.Scene.Make<UIUpgradePanelComponent>("Upgrade").Fill("_targetSlot").Set("_materialSlots", new List<UIUpgradeMaterialSlotComponent>());
        var compose = WorldMap.Scene.Make<ComposeView>("ComposeView", new GameObject("UIRoot").AddComponent<UIRoot>().transform)
            .Fill("_inputField", "_messageRoot", "_giftRoot", "_gridRatio").Set("_friendViewAnchor", new GameObject("Anchor").transform)
            .Set("_friendItemViewPrefab", WorldMap.Scene.Make<FriendItemView>("Prefab_Friend").Fill("_nameLabel", "_portraitTexture").transform);
        var grid = compose.Get<UIGridColumnByRatio>("_gridRatio").gameObject.AddComponent<UIGrid>();
        var list = WorldMap.Scene.Make<UIInventoryListComponent>("Inventory").Set("_gridToPopulate", grid).Set("_scrollView", scroll).Set("_upgradePanel", upgrade);
        list.InventoryItemPrefab = card.gameObject;
        compose.Set("_inventoryList", list.Activate()).Activate();
        var box = OpenBox(run, out _);
        var friend = new Friend { Id = 42, FullName = "Anne Bonny" };

        // The gift screen is opened for the friend, left, and opened again; one card of the sword is tapped.
        box.TabSelectionEventDispatcher.OnOpenCompose.Invoke(friend, ComposeType.Gift);
        box.TabSelectionEventDispatcher.OnCloseCompose.Invoke();
        box.TabSelectionEventDispatcher.OnOpenCompose.Invoke(friend, ComposeType.Gift);
        // Two loop runs pass before the cards are read from the list's private `_listItems`.
        EngineLoop.Run(2);
        var sword = list.Get<List<UIInventoryListItemComponent>>("_listItems").First(c => c.Gear != null);
        // The press comes before the click, as a real tap would.
        sword.OnPress(true);
        sword.OnClick();
        EngineLoop.Run(60);

        // The friend receives one gift.
        var sent = Assert.Single(run.Server.State.SentMessages);
        Assert.Equal((MessageType.FriendGift, 42L), (sent.Type, sent.ReceiverId));
    }
}
