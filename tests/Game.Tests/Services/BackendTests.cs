/*
 * Checks the currency service against the test server: a conversion that succeeds, a request lost
 * to a stopped server and retried from the connection popup, and an unauthorized request that is
 * never retried. Each test starts as a guest and then calls `ConvertDoubloonsCurrency` through the
 * `ServiceLocator`. The callback result is a nullable value, so null means it has not arrived.
 * Stopping the server and starting it again on the same port simulates a lost connection.
 */
namespace Game.Tests.Services
{
    using System.Linq;
    using Lorrorio.SabersEdge.Services;
    using UnityEngine;
    using Xunit;

    public class BackendTests
    {
        [Fact]
        public void CurrencyExchangeChangesTheInventoryAsTheServerAnswered()
        {
            using (var run = new GameRun())
            {
                var player = run.StartAsGuest();
                int stones = player.Inventory.Currency.Stones;

                CurrencyConversionResult? result = null;
                ServiceLocator.Get<IGameCurrencyPurchaseService>().ConvertDoubloonsCurrency(100, r => result = r);
                // The callback fills `result`, so the loop runs until the server's answer has
                // arrived, up to 600 checks.
                Assert.True(EngineLoop.RunUntil(() => result.HasValue, 600));

                Assert.Equal(CurrencyConversionResult.Success, result);
                var wallet = run.Server.State.Wallet;
                // Stones must fall below their starting count, and both currencies on the client
                // must equal the server wallet afterwards.
                Assert.True(wallet.Stones < stones);
                Assert.Equal(wallet.Stones, player.Inventory.Currency.Stones);
                Assert.Equal(wallet.Doubloons, player.Inventory.Currency.Doubloons);
            }
        }

        [Fact]
        public void LostConnectionIsQueuedAndSentAgainOnRetry()
        {
            using (var run = new GameRun())
            {
                run.StartAsGuest();
                var popup = GameRun.MakeConnectionPopup();
                // The port is saved before stopping, so the server can be restarted where the
                // client still connects.
                int port = run.Server.Port;
                run.Server.Stop();

                CurrencyConversionResult? result = null;
                ServiceLocator.Get<IGameCurrencyPurchaseService>().ConvertDoubloonsCurrency(100, r => result = r);
                Assert.True(EngineLoop.RunUntil(() => popup.gameObject.activeSelf, 600));
                // While the popup is open, the callback has not run: the request is held rather
                // than failed.
                Assert.Null(result);

                run.Server.Start(port);
                popup.OnCenterButtonClicked();
                Assert.True(EngineLoop.RunUntil(() => result.HasValue, 600));
                Assert.Equal(CurrencyConversionResult.Success, result);
            }
        }

        [Fact]
        public void UnauthorizedIsNotRetried()
        {
            using (var run = new GameRun())
            {
                run.StartAsGuest();
                var popup = GameRun.MakeConnectionPopup();
                // With an invalid token, exactly one request reaches the server. After 300 loop
                // runs, no callback has run and no popup has appeared.
                DataManager.Instance.Account.Token = "expired";
                int before = run.Server.RequestLog.Count;

                CurrencyConversionResult? result = null;
                ServiceLocator.Get<IGameCurrencyPurchaseService>().ConvertDoubloonsCurrency(100, r => result = r);
                EngineLoop.Run(300);

                Assert.Null(result);
                Assert.False(popup.gameObject.activeSelf);
                Assert.Equal(1, run.Server.RequestLog.Count - before);
            }
        }

        [Fact]
        public void LostConnectionAfterAnUnauthorizedRetryOpensThePopupAgain()
        {
            using (var run = new GameRun())
            {
                run.StartAsGuest();
                var popup = GameRun.MakeConnectionPopup();
                var service = ServiceLocator.Get<IGameCurrencyPurchaseService>();
                int port = run.Server.Port;
                string token = run.Server.State.Account.Token;
                run.Server.Stop();

                service.ConvertDoubloonsCurrency(100, r => { });
                Assert.True(EngineLoop.RunUntil(() => popup.gameObject.activeSelf, 600));

                // The session ran out while the connection was down: the retry is refused and the popup closes.
                run.Server.State.Account.Token = "expired";
                run.Server.Start(port);
                popup.OnCenterButtonClicked();
                Assert.True(EngineLoop.RunUntil(() => !popup.gameObject.activeSelf, 600));

                // The connection is lost again on a later request: the popup opens again and its retry goes through.
                run.Server.State.Account.Token = token;
                run.Server.Stop();
                CurrencyConversionResult? result = null;
                service.ConvertDoubloonsCurrency(100, r => result = r);
                Assert.True(EngineLoop.RunUntil(() => popup.gameObject.activeSelf, 600));

                run.Server.Start(port);
                popup.OnCenterButtonClicked();
                Assert.True(EngineLoop.RunUntil(() => result.HasValue, 600));
                Assert.Equal(CurrencyConversionResult.Success, result);
            }
        }
    }
}
