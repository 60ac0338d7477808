/*
 * Registers developer debug commands with the console (CLI.RegisterCommand) and puts shortcut
 * buttons on the debug command panel. Each button stores a command line that the console parses
 * into argv, so argv[0] is the command name and later entries are its arguments. Base commands
 * need no loaded game data and can be registered at boot. Data commands read the account ID, the
 * region and location databases and the current player's crew while they register, so
 * RegisterDataCommands must run only after those are loaded. Most handlers change
 * DataManager.Instance state directly and return a status string for the console.
 */
using Lorrorio.Unity.Debugger;
using Lorrorio.Unity.Debugger.CLI;
using System.Linq;
using UnityEngine;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using P31RestKit;
using Lorrorio.SabersEdge.Store;

namespace Lorrorio.SabersEdge.DebugCommands
{
	public static class DebugCommands
	{
		/// <summary>
		/// Registers the base commands which can be loaded during boot, before login
		/// </summary>
		public static void RegisterBaseCommands ()
		{
			// Base registrations reach DataManager only inside their delegates, never while
			// registering, so they can run before any player data exists.
			RegisterExitCommand ();
			RegisterGameplayCommands ();
			RegisterCurrencyCommands ();
			RegisterReputationCommands ();
			RegisterMetagameCommands ();
			RegisterDismissTutorialCommands ();
		}

		/// <summary>
		/// Public flag that RegisterDataCommands sets once the data-backed registrations have run.
		/// </summary>
		public static bool DataCommandsLoaded = false;

		public static void RegisterDataCommands ()
		{

			// Each call here reads live data while registering, such as the account ID, the region
			// and location lists and the crew, so that data must already be loaded.
			RegisterProgressionCommands ();
			RegisterEncounterCommands ();
			RegisterRegionCommands ();
			RegisterEnvironmentCommands ();
			RegisterInventoryCommands ();
			DataCommandsLoaded = true;
			// Character-level registration runs after the flag is set and builds one button group
			// per crew member present at this moment.
			RegisterCharacterLevelCommands ();
		}

		#region base commands

		[CLICommand ("playerprefs.reset", "Resets all player prefs")]
		[CommandButton ("PlayerPrefs/Reset", "playerprefs.reset")]
		public static string ResetPlayerPrefs (string[] argv)
		{
			// DeleteAll only clears the keys in memory; Save writes the empty set to storage so
			// the reset survives a restart.
			PlayerPrefs.DeleteAll ();
			PlayerPrefs.Save ();
			return "All PlayerPrefs reset.";
		}

		static void RegisterExitCommand ()
		{
			CommandDelegate onExit = delegate(string[] argv) {
				// Application.Quit has no effect while running inside the Unity editor, but the
				// console still reports "Quit."
				Application.Quit ();
				return "Quit.";
			};
			CLI.RegisterCommand ("Exit", onExit, "Force quits the application.");
			CommandPanel.RegisterButton ("Application/Exit", "Exit");
		}

		static void RegisterMetagameCommands ()
		{
			CommandDelegate resetUserCommand = delegate(string[] argv) {
				// ResetAccount is asynchronous, so the command returns straight away. The
				// story-presented key is cleared only once the callback reports Success, which
				// lets the story be shown again for the fresh profile.
				ServiceLocator.Get<IAuthenticationService> ().ResetAccount (delegate (AuthenticationServiceResult result) {
					if(result == AuthenticationServiceResult.Success)
					{
						PlayerPrefs.DeleteKey(PlayerPrefKeys.StoryPresented);
					}
				});
				return "Resetting user...";
			};
			CLI.RegisterCommand ("ResetUser", resetUserCommand, "Resets the user's profile.");
			CommandPanel.RegisterButton ("User/Reset", "ResetUser");

			CommandDelegate forceSaveUserCommand = delegate(string[] argv) {
				// Two separate save calls are made, Save first and then SavePlayer.
				ServiceLocator.Get<ISaveGameService> ().Save ();
				ServiceLocator.Get<ISaveGameService> ().SavePlayer ();
				return "Attempting to save profile...";
			};
			CLI.RegisterCommand ("ForceSave", forceSaveUserCommand, "Saves the user's profile.");
			CommandPanel.RegisterButton ("User/Force Save", "ForceSave");	

			CommandDelegate keyChainResetUserCommand = delegate(string[] argv) {
				// DeleteKeyChainData's bool result selects between the two messages.
				if(SystemInfoConfig.DeleteKeyChainData())
					return "Keychain data deleted";

				return "Keychain value not found";
			};
			CLI.RegisterCommand ("ResetKeyChainValue", keyChainResetUserCommand, "Resets the keychain value.");
			CommandPanel.RegisterButton ("User/Reset KeyChain Value", "ResetKeyChainValue");

			CommandDelegate keyChainClearTokenCommand = delegate(string[] argv) {
				// Overwrites the account token with a fixed non-empty string rather than removing
				// it.
				DataManager.Instance.Account.Token = "cleared-token";
				return "Cleared user token";
			};
			CLI.RegisterCommand ("ClearToken", keyChainClearTokenCommand, "Clears the user token.");
			CommandPanel.RegisterButton ("User/Clear Token", "ClearToken");
		}

		static void RegisterProgressionCommands ()
		{
			// The account ID is read once, at registration. Both the UserId reply and the button
			// label show this captured value, not the ID at the time the command runs.
			string userProfileId = ServiceLocator.Get<IAuthenticationService> ().AccountID.ToString ();

			CommandDelegate userIdCommand = delegate (string[] argv) {
				return "User profile id : " + userProfileId;
			};
			CLI.RegisterCommand ("UserId", userIdCommand, "Get the user profile id.");
			CommandPanel.RegisterButton ("User/User id : " + userProfileId, "UserId");

			CommandDelegate addCharacterCommand = delegate(string[] argv) {
				var characters = DataManager.Instance.GameConfiguration.UnlockConfiguration.Characters.Values.ToList();

				// Wraps every entry in the character database in a new Character and adds it, with
				// its equipment, to the current player's crew.
				foreach (var character in DataManager.Instance.CharacterDatabase.Characters)
				{
					DataManager.Instance.CurrentPlayer.Crew.AddCharacterAndEquipment (new Character (character));
				}

				return "All characters added";
			};
			CLI.RegisterCommand ("AddCharacters", addCharacterCommand, "Add all characters to the player's crew.");
			CommandPanel.RegisterButton ("User/Add All Characters", "AddCharacters");

			CommandDelegate showProgressionCommand = delegate(string[] argv) {
				Encounter encounter = DataManager.Instance.QuestDatabase.MainQuestEncounter;
				// Returns an empty string when no main quest encounter is set, otherwise its name.
				return encounter == null ? string.Empty : "MainQuest: " + encounter.Name;
			};
			CLI.RegisterCommand ("ShowProgression", showProgressionCommand, "Skips the current encounter.");
			CommandPanel.RegisterButton ("User/Show Progression", "ShowProgression");

			CommandDelegate skipCurrentEncounter = delegate(string[] argv) {
				// World entities are unloaded before progression changes and recreated afterwards,
				// so the world view is rebuilt from the updated quest state.
				WorldDataComponent worldData = RegisterComponent.GetComponent<WorldDataComponent> ("WorldData");
				worldData.UnloadEntities ();
				Encounter encounterToWin = DataManager.Instance.QuestDatabase.MainQuestEncounter;
				EncounterCompletedResult result = new EncounterCompletedResult ();
				result.Encounter = encounterToWin;
				result.Victory = GameResult.Victory;
				// The rank is captured before rewards are granted, because
				// ReceiveRewardsForEncounter may raise it. Comparing it afterwards sets
				// PlayerReputationRankUp, for example rank 4 before and 5 after gives true.
				var currentRank = DataManager.Instance.CurrentPlayer.Progression.Rank;
				result.Rewards = DataManager.Instance.CurrentPlayer.ReceiveRewardsForEncounter (result);
				result.PlayerReputationRankUp = currentRank != DataManager.Instance.CurrentPlayer.Progression.Rank;
				// The skipped encounter is recorded with a rating of 3, the same rating the
				// gameplay win command uses.
				result.Rating = 3;
				DataManager.Instance.QuestDatabase.DefeatEncounter (result);
				
				worldData.CreateWorldEntities ();
				
				return "Current encounter skipped.";
			};
			CLI.RegisterCommand ("SkipEncounter", skipCurrentEncounter, "Skips the current encounter.");
			CommandPanel.RegisterButton ("User/Skip Current Encounter", "SkipEncounter");



			CommandDelegate skipCurrentChapter = delegate(string[] argv) {
				WorldDataComponent worldData = RegisterComponent.GetComponent<WorldDataComponent> ("WorldData");
				worldData.UnloadEntities ();

				// Fixed count of five main-quest encounters completed in a row.
				const int encounterLimit = 5;
				for(int i=0;i<encounterLimit;i++)
				{
					
					// MainQuestEncounter is read again on each pass, so each pass acts on whatever
					// DefeatEncounter left as the main quest encounter after the previous one.
					Encounter encounterToWin = DataManager.Instance.QuestDatabase.MainQuestEncounter;
					EncounterCompletedResult result = new EncounterCompletedResult ();
					result.Encounter = encounterToWin;
					result.Victory = GameResult.Victory;
					var currentRank = DataManager.Instance.CurrentPlayer.Progression.Rank;
					result.Rewards = DataManager.Instance.CurrentPlayer.ReceiveRewardsForEncounter (result);
					result.PlayerReputationRankUp = currentRank != DataManager.Instance.CurrentPlayer.Progression.Rank;
					result.Rating = 3;
					DataManager.Instance.QuestDatabase.DefeatEncounter (result);
				}
				
				worldData.CreateWorldEntities ();
				
				return "Current chapter skipped.";
			};
			CLI.RegisterCommand ("SkipChapter", skipCurrentChapter, "Skips the current chapter.");
			CommandPanel.RegisterButton ("User/Skip Current Chapter", "SkipChapter");

		}

		static void RegisterCurrencyCommands ()
		{
			// Registers a single "currency" command. The buttons below feed it argument strings
			// such as "currency add soulstones 100".
			CLI.RegisterCommand ("currency", CurrencyCommand, "Adds or removes currency from the player's inventory.");
			CommandPanel.RegisterButton ("Currency/RefillEnergy", "currency refillenergy");
			// i takes the values 1, 10, 100, 1000, 10000 and 100000, giving six add and six remove
			// buttons for each of the two currencies.
			for (int i = 1; i < 100001; i *= 10) {
				CommandPanel.RegisterButton (string.Format ("Currency/Soulstones/Add/+{0}", i), string.Format ("currency add soulstones {0}", i));
				CommandPanel.RegisterButton (string.Format ("Currency/Soulstones/Remove/-{0}", i), string.Format ("currency remove soulstones {0}", i));
				CommandPanel.RegisterButton (string.Format ("Currency/Doubloons/Add/+{0}", i), string.Format ("currency add doubloons {0}", i));
				CommandPanel.RegisterButton (string.Format ("Currency/Doubloons/Remove/-{0}", i), string.Format ("currency remove doubloons {0}", i));
			}
		}
		/// <summary>
		/// Handles "currency add|remove doubloons|soulstones &lt;amount&gt;" and "currency
		/// refillenergy". Any other shape, including exactly three arguments or an unknown currency
		/// name, falls through to the parse-failure message.
		/// </summary>
		static string CurrencyCommand (string[] argv) {
			// Guards every branch, because the command can run from the base set before a player
			// is loaded.
			if (DataManager.Instance.CurrentPlayer == null || DataManager.Instance.CurrentPlayer.Inventory == null) {
				return "Current player isn't initialized. Can't add or remove currency.";
			}

			PlayerInventory inventory = DataManager.Instance.CurrentPlayer.Inventory;
			if (argv.Length > 3) {
				int amt = 0;
				// argv[3] must parse as an int. Negative values are not rejected here and pass
				// straight to AddCurrency or RemoveCurrency.
				if (!int.TryParse (argv[3], out amt)) {
					return "Could not parse currency amount.";
				}

				// The verb and the currency name are lower-cased, so "Add Doubloons" also works.
				// "refillenergy" below is compared case-sensitively.
				if (argv[1].ToLower() == "add") {
					if (argv[2].ToLower() == "doubloons") {
						// Currency's three constructor slots are used here as doubloons,
						// soulstones and energy, in that order.
						inventory.AddCurrency (new Currency (amt, 0, 0), StoreLocation.DebugCommand);
						return string.Format ("Added {0} {1}.", amt, argv[2]);
					} else if (argv[2].ToLower () == "soulstones") {
						inventory.AddCurrency (new Currency (0, amt, 0), StoreLocation.DebugCommand);
						return string.Format ("Added {0} {1}.", amt,argv[2]);
					}
				} else if (argv[1].ToLower() == "remove") {
					if (argv[2].ToLower() == "doubloons") {
						// The removal callback ignores its result, so "Removed" is reported
						// whether or not the inventory actually removed the amount.
						inventory.RemoveCurrency (new Currency (amt, 0, 0), StoreLocation.DebugCommand, delegate (bool removed) { });
						return string.Format ("Removed {0} {1}.", amt, argv[2]);
					} else if (argv[2].ToLower () == "soulstones") {
						inventory.RemoveCurrency (new Currency (0, amt, 0), StoreLocation.DebugCommand, delegate (bool removed) { });
						return string.Format ("Removed {0} {1}.", amt, argv[2]);
					}
				}

			} else if (argv.Length == 2) {
				if (argv [1] == "refillenergy") {
					// Tops energy up to MaxEnergy. For example, MaxEnergy 30 and Energy 12 adds
					// 18. When energy is already at or above the maximum the result is 0 or less,
					// nothing is added, and the generic failure message is returned.
					int amountToAdd = DataManager.Instance.CurrentPlayer.Inventory.MaxEnergy - DataManager.Instance.CurrentPlayer.Inventory.Currency.Energy;
					if (amountToAdd > 0) {
						inventory.AddCurrency (new Currency (0, 0, amountToAdd), StoreLocation.DebugCommand);
						// The refill is saved at once; the add and remove branches do not call
						// Save.
						ServiceLocator.Get<ISaveGameService> ().Save ();

						return "Energy refilled.";
					}
				}
			}
			return "Couldn't parse currency arguments.";
		}

		static void RegisterReputationCommands ()
		{
			CLI.RegisterCommand ("reputation", ReputationCommand, "Adds or removes currency from the player's inventory.");
			// i takes the values 10, 100, 1000, 10000 and 100000. Each gets a positive and a
			// negative button, because ReputationCommand treats a negative argument as a removal.
			for (int i = 10; i < 100001; i*= 10) 
			{
				CommandPanel.RegisterButton (string.Format ("User/Reputation/Add/+{0}", i), string.Format ("reputation {0}", i));
				CommandPanel.RegisterButton (string.Format ("User/Reputation/Remove/-{0}", i), string.Format ("reputation {0}", -i));
			}
			CommandPanel.RegisterButton (string.Format ("User/Reputation/Reset"), "reputation 0");
		}
		
		/// <summary>
		/// Parses argv[1] with int.Parse, so a missing or non-numeric argument throws instead of
		/// returning a message.
		/// </summary>
		static string ReputationCommand (string[] argv)
		{
			int amountToAdd = int.Parse (argv [1]);
			if (amountToAdd == 0) {
				// Zero is a reset code rather than an amount: it sets both Rank and Reputation
				// back to 1.
				DataManager.Instance.CurrentPlayer.Progression.Rank = 1;
				DataManager.Instance.CurrentPlayer.Progression.Reputation = 1;
			} else {
				// AddReputation returns an object whose Currency, presumably rank-up rewards, is
				// credited to the inventory under the DebugCommand store location.
				DataManager.Instance.CurrentPlayer.Inventory.AddCurrency(DataManager.Instance.CurrentPlayer.AddReputation (amountToAdd).Currency, StoreLocation.DebugCommand);
			}
			return "Reputation updated";
		}
		
		static void RegisterGameplayCommands ()
		{
			CLI.RegisterCommand ("gameplay", GameplayWinLoseCommand, "Wins or loses the current encounter.");
			CommandPanel.RegisterButton ("Gameplay/Win", "gameplay win");
			CommandPanel.RegisterButton ("Gameplay/Lose", "gameplay lose");
		}


		static string GameplayWinLoseCommand (string[] argv)
		{
			// Only valid while the main game scene is loaded, because the result is built from
			// TransitionManager's current encounter.
			if (Application.loadedLevelName != Scene.MainGameScene) {
				return "Can't win/lose outside an encounter.";
			}
			if (argv.Length > 1) {
				string winOrLose = argv [1];

				if(winOrLose == "win") {
					// Builds an encounter result with zero bonuses, zero tiles and zero duration,
					// and the active crew as the team. GameOver then drives the normal
					// end-of-encounter flow.
					EncounterCompletedResult result = new EncounterCompletedResult();
					result.BonusGoldAmount = 0;
					result.BonusStoneAmount = 0;
					result.Duration = new System.TimeSpan(0);
					result.Encounter = TransitionManager.Instance.Encounter;
					result.NbGoldTiles = 0;
					result.NbStoneTiles = 0;
					result.Victory = GameResult.Victory;
					result.Team = DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters.ToList();
					// A win is recorded with rating 3 and a loss with rating 0.
					result.Rating = 3;
					// Marked as a replay when the current encounter is already in the
					// CompletedReplayable state.
					result.WasReplay = TransitionManager.Instance.Encounter.State == EncounterState.CompletedReplayable;

					EStageEvents.GameOver(result);
					return "Winning current encounter.";
				}
				else if(winOrLose == "lose")
				{
					EncounterCompletedResult result = new EncounterCompletedResult();
					result.BonusGoldAmount = 0;
					result.BonusStoneAmount = 0;
					result.Duration = new System.TimeSpan(0);
					result.Encounter = TransitionManager.Instance.Encounter;
					result.NbGoldTiles = 0;
					result.NbStoneTiles = 0;
					result.Victory = GameResult.Defeat;
					result.Team = DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters.ToList();
					result.Rating = 0;
					result.WasReplay = TransitionManager.Instance.Encounter.State == EncounterState.CompletedReplayable;
					
					EStageEvents.GameOver(result);
					return "Losing current encounter.";
				}
			}
			return "Could not parse GameplayWinLose arguments.";
		}

		static void RegisterRegionCommands ()
		{
			CLI.RegisterCommand ("region.load", LoadRegionCommand, "Loads the specified region.");

			// Adds one button per region. Its localized name serves as both the label and the
			// region= argument, so the name must match exactly for LoadRegionCommand's lookup to
			// succeed.
			foreach (var region in DataManager.Instance.RegionDatabase.Regions) {
				var buttonPath = string.Format ("Region/{0}", region.Localization.Name);
				var buttonCommand = string.Format ("{0} region={1}", "region.load", region.Localization.Name);
				CommandPanel.RegisterButton (buttonPath, buttonCommand);
			}

			CommandDelegate unlockRegionsCommand = delegate(string[] argv) {
				// Refreshes the world overview menu only if one exists in the scene; otherwise it
				// just returns the message.
				UIWorldOverviewMenuComponent cMenu = GameObject.FindObjectOfType<UIWorldOverviewMenuComponent>() as UIWorldOverviewMenuComponent;
				if(cMenu != null)
					cMenu.Refresh();
				return "All regions unlocked";
			};
			CLI.RegisterCommand ("regions.unlock", unlockRegionsCommand, "Loads the specified region.");
			CommandPanel.RegisterButton ("Region/Unlock All", "regions.unlock");

		}

		static string LoadRegionCommand (string[] argv) {
			// Reads the "region" argument from "region=<name>" style arguments via ArgumentParser.
			ArgumentParser aParser = new ArgumentParser ();
			aParser.AddArgument ("region");
			aParser.ParseArgs (argv);

			string regionName = aParser.GetVal<string> ("region");
			// Matches on the exact localized name. If a region is found, it becomes the player's
			// current region and the world scene is loaded.
			Region region = DataManager.Instance.RegionDatabase.Regions.Find (obj => obj.Localization.Name == regionName);
			if (region != null) 
			{
				DataManager.Instance.CurrentPlayer.Progression.CurrentRegion = region.Type;
				TransitionManager.Instance.LoadScene (Scene.WorldGameScene);
				return string.Format ("Loading region: {0}", regionName);
			} 
			return string.Format ("Could not load region: {0}", regionName);
		}

		static void RegisterEnvironmentCommands ()
		{
			CLI.RegisterCommand ("environment.load", LoadEnvironmentCommand, "Loads the specified environment.");

			// Tracks environments already given a button, so each distinct Environment gets one
			// button. The first location seen with that environment supplies the location name
			// used as the argument.
			var environments = new System.Collections.Generic.List<string> ();
			foreach (var environment in DataManager.Instance.LocationDatabase.Locations) {
				if (!environments.Contains (environment.Environment)) {
					environments.Add (environment.Environment);
					var buttonPath = string.Format ("Environment/{0}", environment.Environment);
					var buttonCommand = string.Format ("{0} environment={1}", "environment.load", environment.Name);
					CommandPanel.RegisterButton (buttonPath, buttonCommand);
				}
			}
			// Multiplayer locations are scanned second, so they only add buttons for environments
			// that no campaign location already covered.
			foreach (var environment in DataManager.Instance.LocationDatabase.MultiplayerLocations) {
				if (!environments.Contains(environment.Environment)) {
					environments.Add(environment.Environment);
					var buttonPath = string.Format ("Environment/{0}", environment.Environment);
					var buttonCommand = string.Format("{0} environment={1}", "environment.load", environment.Name);
					CommandPanel.RegisterButton (buttonPath, buttonCommand);
				}
			}
		}

		static string LoadEnvironmentCommand (string[] argv)
		{
			ArgumentParser aParser = new ArgumentParser ();
			aParser.AddArgument ("environment");
			aParser.ParseArgs (argv);

			string locationName = aParser.GetVal<string> ("environment");
			// Looks the name up among campaign locations first, then among multiplayer locations.
			Location location = DataManager.Instance.LocationDatabase.Locations.FirstOrDefault (loc => loc.Name == locationName);
			
			if (location == null)
			{
				location = DataManager.Instance.LocationDatabase.MultiplayerLocations.FirstOrDefault (loc => loc.Name == locationName);
			}
			

			// Reuses the current main quest encounter: its enemy positions are reinitialized, the
			// chosen location is swapped in, and the encounter is loaded. Without a main quest
			// encounter nothing is loaded.
			Encounter encounter = DataManager.Instance.QuestDatabase.MainQuestEncounter;
			if (encounter != null) 
			{
				encounter.InitCurrentEnemyPositions();
				encounter.Location = location;
				TransitionManager.Instance.LoadEncounter (encounter, true);
				return string.Format ("Loading environment: {0}", locationName);
			}
			return string.Format ("Could not load environment: {0}", locationName);
		}

		static void RegisterEncounterCommands ()
		{
		}

		static void RegisterInventoryCommands ()
		{

		}

		static void RegisterDismissTutorialCommands ()
		{
			CommandDelegate dismissTutorials = delegate(string[] argv) {
				// Adds the values 0 through 18 to the player's completed-tutorial list.
				DataManager.Instance.CurrentPlayer.Progression.TutorialsCompleted.Add (0);
				DataManager.Instance.CurrentPlayer.Progression.TutorialsCompleted.Add (1);
				DataManager.Instance.CurrentPlayer.Progression.TutorialsCompleted.Add (2);
				DataManager.Instance.CurrentPlayer.Progression.TutorialsCompleted.Add (3);
				DataManager.Instance.CurrentPlayer.Progression.TutorialsCompleted.Add (4);
				DataManager.Instance.CurrentPlayer.Progression.TutorialsCompleted.Add (5);
				DataManager.Instance.CurrentPlayer.Progression.TutorialsCompleted.Add (6);
				DataManager.Instance.CurrentPlayer.Progression.TutorialsCompleted.Add (7);
				DataManager.Instance.CurrentPlayer.Progression.TutorialsCompleted.Add (8);
				DataManager.Instance.CurrentPlayer.Progression.TutorialsCompleted.Add (9);
				DataManager.Instance.CurrentPlayer.Progression.TutorialsCompleted.Add (10);
				DataManager.Instance.CurrentPlayer.Progression.TutorialsCompleted.Add (11);
				DataManager.Instance.CurrentPlayer.Progression.TutorialsCompleted.Add (12);
				DataManager.Instance.CurrentPlayer.Progression.TutorialsCompleted.Add (13);
				DataManager.Instance.CurrentPlayer.Progression.TutorialsCompleted.Add (14);
				DataManager.Instance.CurrentPlayer.Progression.TutorialsCompleted.Add (15);
				DataManager.Instance.CurrentPlayer.Progression.TutorialsCompleted.Add (16);
				DataManager.Instance.CurrentPlayer.Progression.TutorialsCompleted.Add (17);
				DataManager.Instance.CurrentPlayer.Progression.TutorialsCompleted.Add (18);

				UIMainMenuComponent mainMenu = RegisterComponent.GetComponent<UIMainMenuComponent> ("UI_MapButtons");

				// The menu buttons are enabled only when the main menu component is registered.
				// The currency bar lookup below has no such check.
				if(mainMenu)
				{	
					UIMainMenuButtonComponent lootButton = mainMenu.GetButtonByMenuType (MenuType.Loot);
					lootButton.SetEnabled(true);
					UIMainMenuButtonComponent fusionButton = mainMenu.GetButtonByMenuType (MenuType.Fusion);
					fusionButton.SetEnabled(true);
					UIMainMenuButtonComponent crewButton = mainMenu.GetButtonByMenuType (MenuType.Crew);
					crewButton.SetEnabled(true);
					UIMainMenuButtonComponent worldButton = mainMenu.GetButtonByMenuType (MenuType.WorldOverview);
					worldButton.SetEnabled(true);
					UIMainMenuButtonComponent menuButton = mainMenu.GetButtonByMenuType (MenuType.Inbox);
					menuButton.SetEnabled(true);
				}

				UICurrencyDisplayComponent currencyBar = RegisterComponent.GetComponent<UICurrencyDisplayComponent> ("CurrencyBar");
				currencyBar.EnableButtons(true);
				
				// Persists the updated tutorial progression. The callback is passed as null.
				ServiceLocator.Get<ISaveGameService>().SavePlayerProgression(null);

				return "All tutorials are completed";
			};

			CLI.RegisterCommand ("dismissTutorials", dismissTutorials, "help");
			CommandPanel.RegisterButton ("Tutorial/Dismiss Tutorials", "dismissTutorials");
		}

		#endregion base commands

		#region Character level and experience


		/// <summary>
		/// Public because RefreshCharacterList calls it again. Every call registers the four level
		/// commands and the refresh command, plus a button set for each character currently in the
		/// crew.
		/// </summary>
		public static void RegisterCharacterLevelCommands()
		{
			CLI.RegisterCommand ("levelreset", CharacterResetCommand, "Level a character to 0");
			CLI.RegisterCommand ("levelup", CharacterLevelUpCommand, "Level up on the character");
			CLI.RegisterCommand ("levelminusone", AddXpMinusOneCommand, "Add xp to minus one xp before level up the character");
			CLI.RegisterCommand ("addxp", AdXpCommand, "Add xp  to the character");

			foreach(var character in DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters)
			{
				// The button label uses the third underscore-separated part of the character's
				// name, so every crew character name needs at least two underscores. The command
				// argument uses the full name.
				CommandPanel.RegisterButton (("Character/ "+ character.Name.Split('_')[2]) +"/Reset level" , string.Format ("levelreset {0}", character.Name));
				CommandPanel.RegisterButton (("Character/ "+ character.Name.Split('_')[2]) +"/Level Up" , string.Format ("levelup {0}", character.Name));
				CommandPanel.RegisterButton (("Character/ "+ character.Name.Split('_')[2]) +"/Add xp lvl-1" , string.Format ("levelminusone {0}", character.Name));
				// These buttons issue "kill <name>", which this file does not register.
				CommandPanel.RegisterButton (("Character/ "+ character.Name.Split('_')[2]) +"/Kill" , string.Format ("kill {0}", character.Name));
				// Adds XP buttons for 1, 10, 100, 1000, 10000 and 100000.
				for (int i = 1; i < 100001; i*=10)
				{
					CommandPanel.RegisterButton (("Character/ "+ character.Name.Split('_')[2]) +"/Add xp/" + i , string.Format ("addxp {0} {1}", character.Name, i));
				}
			}
			CLI.RegisterCommand ("refresh.characters", RefreshCharacterList, "Refreshes the character list");
			CommandPanel.RegisterButton ("Character/Refresh List", "refresh.characters");
		}

		static string RefreshCharacterList (string[] argv)
		{

			// Runs the whole registration again so that characters added to the crew since the
			// last call get their buttons.
			RegisterCharacterLevelCommands();
			return "Character list refreshed";
		}
		
		static string CharacterResetCommand (string[] argv)
		{
			// argv[1] is the full character name set by the panel buttons. The false argument is
			// passed through to GetCharacterByName.
			Character ch = DataManager.Instance.CurrentPlayer.Crew.GetCharacterByName(argv[1], false);
			ch.Level = 1;
			// Sets the XP needed for the next level to the design configuration's value for level
			// 1, matching the level just set.
			ch.XpForNextLevel = (DataManager.Instance.DesignConfiguration.GetXpForNextLevel(1));

			return ch.Name.Split('_')[2] +" has leveled down to "+ ch.Level + ch.GetCombatStats();
		}
		
		static string CharacterLevelUpCommand (string[] argv)
		{
			Character ch = DataManager.Instance.CurrentPlayer.Crew.GetCharacterByName(argv[1], false);
			ch.LevelUp();
			
			return ch.Name.Split('_')[2] +" has leveled up to "+ ch.Level + ch.GetCombatStats();
		}
		
		static string AddXpMinusOneCommand (string[] argv)
		{
			Character ch = DataManager.Instance.CurrentPlayer.Crew.GetCharacterByName(argv[1], false);
			// Subtracting XpForNextLevel - 1 from itself always leaves 1. For example, 500 becomes
			// 500 - 499 = 1, so one more XP point reaches the next level.
			ch.XpForNextLevel -= ch.XpForNextLevel - 1;
			
			return  ch.Name.Split('_')[2] +" require 1xp to reach level "+ (ch.Level+1) + ch.GetCombatStats();
		}
		
		static string AdXpCommand (string[] argv)
		{
			Character ch = DataManager.Instance.CurrentPlayer.Crew.GetCharacterByName(argv[1], false);
			// argv[2] is parsed with int.Parse and passed to AddXP together with a second argument
			// of 99.
			ch.AddXP(int.Parse(argv[2]),99);
			
			return argv[2] +"xp added to "+ ch.Name.Split('_')[2] +", it is level "+ ch.Level + ch.GetCombatStats();
		}
		#endregion Character level and experience
	}
}
