/*
 * Drives the debug console inside a GameRun and checks both its reply strings and the game state
 * they report. It covers currency changes and a PlayerPrefs reset that also clears the saved file.
 * It also checks error replies that leave currency untouched, and a command-panel button that
 * loads a named environment. Base commands are registered by hand after a guest login, while the
 * panel's data commands come from the login itself.
 */
namespace Game.Tests.Debug
{
    using Lorrorio.SabersEdge.DebugCommands;
    using Lorrorio.Unity.Debugger;
    using Lorrorio.Unity.Debugger.CLI;
    using UnityEngine;
    using Xunit;

    public class DebugConsoleTests
    {
        [Fact]
        public void CurrencyCommandChangesTheInventory()
        {
            using (var run = new GameRun())
            {
                // The variable named currency holds the player's inventory; its Currency property
                // carries the balances.
                var currency = run.StartAsGuest().Inventory;
                // What ActivateDebugUI registers in a debug build (the shipped settings are Release).
                DebugCommands.RegisterBaseCommands();
                // Balances are captured first, so the checks compare changes instead of fixed
                // amounts.
                int doubloons = currency.Currency.Doubloons, stones = currency.Currency.Stones;

                Assert.Equal("Added 100 doubloons.", CLI.Execute("currency add doubloons 100"));
                // Mixed-case command and verb still match, and "Soulstones" acts on the Stones
                // balance.
                Assert.Equal("Removed 5 Soulstones.", CLI.Execute("Currency REMOVE Soulstones 5"));

                Assert.Equal(doubloons + 100, currency.Currency.Doubloons);
                Assert.Equal(stones - 5, currency.Currency.Stones);
            }
        }

        [Fact]
        public void PlayerPrefsResetEmptiesThemAndTheSavedFile()
        {
            using (new GameRun())
            {
                PlayerPrefs.SetString("Music", "off");
                // Save writes the value to the stored file, so the reset has something on disk to
                // clear.
                PlayerPrefs.Save();

                Assert.Equal("All PlayerPrefs reset.", CLI.Execute("playerprefs.reset"));

                Assert.False(PlayerPrefs.HasKey("Music"));
                // Reload reads the stored file again; the key staying absent shows the file was
                // emptied, not just the in-memory prefs.
                PlayerPrefs.Reload();
                Assert.False(PlayerPrefs.HasKey("Music"));
            }
        }

        [Fact]
        public void UnknownCommandOrWrongArgumentsAnswerAsTheCodeAnswers()
        {
            using (var run = new GameRun())
            {
                var player = run.StartAsGuest();
                DebugCommands.RegisterBaseCommands();
                int doubloons = player.Inventory.Currency.Doubloons;

                // The reply names only the unknown command, without its arguments.
                Assert.Equal("Unknown command: nosuch. Type help for the list.", CLI.Execute("nosuch 1"));
                // A non-numeric amount and a missing amount give different messages.
                Assert.Equal("Could not parse currency amount.", CLI.Execute("currency add doubloons lots"));
                Assert.Equal("Couldn't parse currency arguments.", CLI.Execute("currency add doubloons"));
                // A parse error from a command's argument comes back as the command name, "failed:
                // " and the exception's message.
                Assert.Equal("reputation failed: The input string 'abc' was not in a correct format.", CLI.Execute("reputation abc"));
                Assert.Equal("region.load failed: Unknown argument: place", CLI.Execute("region.load place=Tortuga"));
                // None of the failed commands changed the doubloon balance.
                Assert.Equal(doubloons, player.Inventory.Currency.Doubloons);
            }
        }

        [Fact]
        public void PanelButtonLoadsTheEnvironmentNamedWithASpace()
        {
            using (var run = new GameRun())
            {
                run.StartAsGuest(); // login's SetPlayer registers the data commands and their buttons

                Assert.Equal("Loading environment: Port Royal", CommandPanel.Press("Environment/Env_Port"));

                var encounter = DataManager.Instance.QuestDatabase.MainQuestEncounter;
                Assert.Equal("Port Royal", encounter.Location.Name);
                // The panel hands this same encounter instance to TransitionManager.
                Assert.Same(encounter, TransitionManager.Instance.Encounter);
            }
        }
    }
}
