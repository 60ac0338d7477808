namespace Game.Tests.Boot
{
    using Lorrorio.Boot;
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

        [Fact]
        public void RequiredUpdateStopsBootAtTheVersionCheck()
        {
            using (var run = new GameRun())
            {
                run.Server.Settings.MandatoryUpdate = (version, platform) => true;
                var popup = GameRun.MakePopup();
                int stepsDone = 0;
                System.Action counter = () => stepsDone++;
                BootProcedureBase.StepCompleted += counter;
                try
                {
                    Assert.False(run.Boot(600));
                }
                finally
                {
                    BootProcedureBase.StepCompleted -= counter;
                }

                var steps = new DefaultBootProcedure().Steps;
                Assert.IsType<CheckUpdateVersion>(steps[stepsDone]);
                Assert.True(popup.gameObject.activeSelf);
                Assert.Equal(PopupMessage.MandatoryUpdateMessage, popup.MessageLabel.key);
                Assert.Null(DataManager.Instance.CharacterDatabase);
            }
        }
    }
}
