namespace Game.Tests.Boot
{
    using System.Linq;
    using Lorrorio.SabersEdge;
    using Lorrorio.SabersEdge.Data;
    using UnityEngine;
    using Xunit;

    public class StartTests
    {
        [Fact]
        public void StartBootsThenAGuestLogsIn()
        {
            using (var run = new GameRun())
            {
                Assert.True(run.Boot());
                Assert.NotNull(DataManager.Instance.CharacterDatabase.GetCharacterById("char_captain"));

                LoginResult? result = null;
                ILoginController login = new LoginController();
                login.LoginAsGuest(r => result = r);
                Assert.True(EngineLoop.RunUntil(() => result.HasValue, 600));
                Assert.Equal(LoginResult.Success, result);
                Assert.Equal(run.Server.State.Account.Token, DataManager.Instance.Account.Token);

                login.LoadGame();
                var player = DataManager.Instance.CurrentPlayer;
                Assert.NotNull(player);
                Assert.Equal(run.Server.State.Wallet.Doubloons, player.Inventory.Currency.Doubloons);
            }
        }
    }
}
