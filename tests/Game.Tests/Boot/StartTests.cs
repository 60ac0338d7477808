namespace Game.Tests.Boot
{
    using Xunit;

    public class StartTests
    {
        [Fact]
        public void StartBootsThenAGuestLogsIn()
        {
            using (var run = new GameRun())
            {
                var player = run.StartAsGuest();

                Assert.NotNull(DataManager.Instance.CharacterDatabase.GetCharacterById("char_captain"));
                Assert.Equal(run.Server.State.Account.Token, DataManager.Instance.Account.Token);
                Assert.NotNull(player);
                Assert.Equal(run.Server.State.Wallet.Doubloons, player.Inventory.Currency.Doubloons);
            }
        }
    }
}
