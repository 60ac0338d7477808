using System.Collections.Generic;
using System.Linq;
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
        controller.MessageDataEventDispatcher.OnMessagesReceived.AddListener(m => { received.Clear(); received.AddRange(m); });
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
        Assert.True(EngineLoop.RunUntil(() => friends, 600));

        box.MessageDataEventDispatcher.OnMessageDeleted.Invoke(shown[0]);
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

        for (int i = 0; i < 2; i++)
        {
            box.FeedEventDispatcher.OnClaimClicked.Invoke(shown[0]);
            Assert.True(EngineLoop.RunUntil(() => answers.Count == i + 1, 600));
        }

        Assert.True(answers[0].Item2);
        Assert.True(answers[0].Item1.Claimed && answers[0].Item1.IsRead());
        Assert.False(answers[1].Item2);
        Assert.Equal(stones + 50, player.Inventory.Currency.Stones);
        Assert.Equal(stones + 50, run.Server.State.Wallet.Stones);
    }
}
