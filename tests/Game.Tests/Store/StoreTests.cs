namespace Game.Tests.Store
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using Lorrorio.Core;
    using Lorrorio.SabersEdge;
    using Lorrorio.SabersEdge.Data;
    using Lorrorio.SabersEdge.Services;
    using Lorrorio.SabersEdge.Store;
    using UnityEngine;
    using Xunit;

    public class StoreTests
    {
        /// <summary>
        /// Scene references are private instance fields, so these tests set and read them by
        /// reflection.
        /// </summary>
        const BindingFlags Field = BindingFlags.Instance | BindingFlags.NonPublic;

        static void Set(object target, string name, object value)
        {
            // A misspelt field name fails here with a null reference instead of being skipped.
            target.GetType().GetField(name, Field).SetValue(target, value);
        }

        static GameObject Child<T>(string name, out T component) where T : Component
        {
            var go = new GameObject(name);
            component = go.AddComponent<T>();
            return go;
        }

        /// <summary>The store's scene part: the view, the insufficient-funds popup prefab and the context.</summary>
        static IStoreEventDispatcher MakeStoreScene(out InsufficientFundsPopupView popup)
        {
            // The store is built into the world scene, so the test waits up to 300 frames for that
            // scene to become active.
            Assert.True(EngineLoop.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == Scene.WorldGameScene, 300));
            GameRun.MakePopup();
            var view = new GameObject("Store").AddComponent<StoreView>();
            Set(view, "_root", new GameObject("Root"));
            var blocker = Child("Blocker", out UIPanel _).AddComponent<UIFullScreenInputComponent>();
            Set(view, "_blocker", blocker);
            Child("HardCurrency", out UILabelValueTweener tweener);
            Child("Label", out UILabel tweenerLabel);
            Set(tweener, "_label", tweenerLabel);
            Set(view, "_hardCurrencyLabel", tweener);

            // The prefab stays inactive while its fields are wired, so none of its Unity callbacks
            // run against unset references.
            var prefab = new GameObject("Popup_InsufficientFunds");
            prefab.SetActive(false);
            var popupPrefab = prefab.AddComponent<InsufficientFundsPopupView>();
            foreach (var name in new[] { "_requiredFundsLabel", "_packLabel", "_doubloonsPackStoneCostLabel", "_energyRefillStoneCostLabel", "_energyLabel", "_energyCountLabel" })
            {
                Child(name, out UILabel label).transform.SetParent(prefab.transform);
                Set(popupPrefab, name, label);
            }
            foreach (var name in new[] { "_doubloonsRoot", "_stonesRoot", "_energyRoot" })
            {
                var root = new GameObject(name);
                root.transform.SetParent(prefab.transform);
                Set(popupPrefab, name, root);
            }

            var ui = new GameObject("UI");
            var context = new GameObject("StoreContext");
            // The context stays inactive until its prefab reference is set, so it does not wake
            // with the field empty.
            context.SetActive(false);
            context.transform.SetParent(ui.transform);
            var store = context.AddComponent<StoreContext>();
            Set(store, "_insufficientFundsPopupPrefab", prefab);
            // The prefab is active only while the context wakes, then goes back to inactive, so
            // only that activation sees it enabled.
            prefab.SetActive(true);
            context.SetActive(true);
            prefab.SetActive(false);
            popup = (InsufficientFundsPopupView)typeof(StoreContext).GetField("_insufficientFundsView", Field).GetValue(store);
            // The scene's boot ends with the store in place, as the world map's boot does.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new Lorrorio.SabersEdge.Events.BootEvent(Lorrorio.SabersEdge.Events.BootEventType.LoadingCompleted));
            return ((IStoreView)view).StoreEventDispatcher;
        }

        static List<IAPItem> RetrieveItems(StoreController controller)
        {
            // The boot step coroutine runs as a task, and the store's item list is read only after
            // the task stops running.
            var step = new Task(new RetreiveIapBootStep().Run());
            Assert.True(EngineLoop.RunUntil(() => !step.Running, 600));
            return (List<IAPItem>)typeof(StoreController).GetField("_items", Field).GetValue(controller);
        }

        [Fact]
        public void StoreListsTheDataFilesItems()
        {
            using (var run = new GameRun())
            {
                run.StartAsGuest();
                MakeStoreScene(out _);
                var items = RetrieveItems(Object.FindObjectOfType<StoreController>());

                // Only visible items are listed, in the order the data file gives them.
                var expected = ServiceLocator.Get<IDataService>().IAPItems.Where(i => i.Visible).Select(i => i.Id);
                Assert.Equal(expected, items.Select(i => i.Id));
                Assert.Contains(items, i => i.Type == IAPType.Promotion);
                Assert.Contains(items, i => i.Type == IAPType.Subscription);
            }
        }

        [Fact]
        public void PurchaseCreditsOnlyOncePaidAndValidated()
        {
            using (var run = new GameRun())
            {
                var player = run.StartAsGuest();
                var dispatcher = MakeStoreScene(out _);
                var item = RetrieveItems(Object.FindObjectOfType<StoreController>()).First();
                int stones = player.Inventory.Currency.Stones;
                var bought = new List<IAPItem>();
                dispatcher.OnPurchaseSuccessful.AddListener(bought.Add);

                // A click alone starts a purchase. Even after 200 frames it must credit nothing on
                // either the client or the server.
                dispatcher.OnIAPItemClicked.Invoke(item);
                EngineLoop.Run(200);
                Assert.Empty(bought);
                Assert.Equal(stones, player.Inventory.Currency.Stones);
                Assert.Equal(stones, run.Server.State.Wallet.Stones);

                // Completing the pending purchase as paid is what releases the credit.
                Assert.True(GoogleIAB.CompletePendingPurchaseAsPaid());

                Assert.True(EngineLoop.RunUntil(() => bought.Count > 0, 600));
                Assert.Same(item, bought[0]);
                int credited = stones + item.Reward.Currency.Stones;
                // This guards against an item that rewards no stones, which would let the checks
                // below pass without any credit.
                Assert.NotEqual(stones, credited);
                Assert.Equal(credited, run.Server.State.Wallet.Stones);
                Assert.Equal(credited, player.Inventory.Currency.Stones);
                Assert.True(player.Tracking.PurchasedIAPs.Last(t => t.IapId == item.Id).Validated);
            }
        }

        [Fact]
        public void KillSwitchDownShowsMaintenanceAndBuysNothing()
        {
            using (var run = new GameRun())
            {
                run.StartAsGuest();
                var dispatcher = MakeStoreScene(out _);
                var item = RetrieveItems(Object.FindObjectOfType<StoreController>()).First();
                var popup = RegisterComponent.GetComponent<UIPopup>("Popup");
                // With services switched off, a click must show the maintenance popup and never
                // reach billing. The false result below shows no purchase was left pending.
                run.Server.Settings.ServicesEnabled = false;

                dispatcher.OnIAPItemClicked.Invoke(item);
                Assert.True(EngineLoop.RunUntil(() => popup.gameObject.activeSelf, 600));
                Assert.False(GoogleIAB.CompletePendingPurchaseAsPaid());
            }
        }

        [Fact]
        public void ExchangeWithoutEnoughStonesOpensTheInsufficientStonesPopup()
        {
            using (var run = new GameRun())
            {
                var player = run.StartAsGuest();
                var dispatcher = MakeStoreScene(out var popup);
                EngineLoop.Step();
                Assert.False(popup.gameObject.activeSelf);
                // Both wallets are emptied so the doubloon pack offered by the popup cannot be
                // paid for with stones.
                run.Server.State.Wallet.Stones = 0;
                player.Inventory.Currency.Stones = 0;

                InsufficientFundsResult? result = null;
                // The purchase asks for 25 doubloons more than the player holds.
                dispatcher.OnInsufficientFunds.Invoke(new Currency(player.Inventory.Currency.Doubloons + 25, 0, 0), r => result = r);
                Assert.True(EngineLoop.RunUntil(() => popup.gameObject.activeSelf, 600));
                var fields = typeof(InsufficientFundsPopupView);
                Assert.True(((GameObject)fields.GetField("_doubloonsRoot", Field).GetValue(popup)).activeSelf);
                Assert.Equal("30", ((UILabel)fields.GetField("_packLabel", Field).GetValue(popup)).text);

                // Buying the pack with no stones fails, and the popup stays open with its stones
                // section shown.
                popup.OnBuyDoubloonsPackClicked();
                Assert.True(EngineLoop.RunUntil(() => result.HasValue, 600));
                Assert.Equal(InsufficientFundsResult.Failure, result);
                Assert.True(popup.gameObject.activeSelf);
                Assert.True(((GameObject)fields.GetField("_stonesRoot", Field).GetValue(popup)).activeSelf);
                Assert.Equal(0, run.Server.State.Wallet.Stones);
            }
        }
    }
}
