/*
 * Routes world-map UI events to game actions. Assigning the dispatcher through IWorldMapController
 * subscribes four handlers, and OnDestroy removes them; Awake separately hooks the static
 * BootComponent widget open and close events. A menu click closes and then reopens menus through
 * the dispatcher, and chooses menu music or world music by whether an open listener called back;
 * widget events are turned back into menu clicks. An encounter fight is blocked by a level cap
 * tied to the player's rank, may set a forced crew character, and can play a start dialogue before
 * the prefight panel is shown.
 */
using UnityEngine;
using System;
using Lorrorio.SabersEdge.Data;
using System.Linq;
using Lorrorio.Boot;

namespace Lorrorio.SabersEdge.WorldMap
{
    public class WorldMapController : MonoBehaviour, IWorldMapController
    {
        private IWorldMapEventDispatcher _worldMapEventDispatcher;

        /// <summary>
        /// This is an explicit interface implementation, so it can be reached only through
        /// IWorldMapController; each assignment subscribes the four handlers on the new dispatcher.
        /// </summary>
        IWorldMapEventDispatcher IWorldMapController.WorldMapEventDispatcher
        {
            get { return _worldMapEventDispatcher; }
            set
            {
                _worldMapEventDispatcher = value;
                _worldMapEventDispatcher.OnSideQuestBannerClicked.AddListener(OnSideQuestBannerClicked);
                _worldMapEventDispatcher.OnMenuButtonClicked.AddListener(OnMenuButtonClicked);
                _worldMapEventDispatcher.OnRecruitCharacter.AddListener(OnRecruitCharacter);
                _worldMapEventDispatcher.OnEncounterFightClicked.AddListener(OnEncounterFightClicked);
            }
        }

        /// <summary>
        /// The static events outlive this instance, so OnDestroy removes these two handlers to stop
        /// calls into a destroyed object.
        /// </summary>
        void Awake()
        {
            BootComponent.OnWidgetOpenUIEvent += OnWidgetOpen;
            BootComponent.OnWidgetCloseUIEvent += OnWidgetClose;
        }

        /// <summary>
        /// Undoes the subscriptions made by the setter and by Awake; it dereferences the
        /// dispatcher, so it expects the setter to have run.
        /// </summary>
        void OnDestroy()
        {
            _worldMapEventDispatcher.OnSideQuestBannerClicked.RemoveListener(OnSideQuestBannerClicked);
            _worldMapEventDispatcher.OnMenuButtonClicked.RemoveListener(OnMenuButtonClicked);
            _worldMapEventDispatcher.OnRecruitCharacter.RemoveListener(OnRecruitCharacter);
            _worldMapEventDispatcher.OnEncounterFightClicked.RemoveListener(OnEncounterFightClicked);
            BootComponent.OnWidgetOpenUIEvent -= OnWidgetOpen;
            BootComponent.OnWidgetCloseUIEvent -= OnWidgetClose;
        }

        #region Event handling

        /// <summary>
        /// Finds the quest behind a side-quest banner and simulates a click on its world entity in
        /// the current region; it returns silently if any link in that chain is missing.
        /// </summary>
        private void OnSideQuestBannerClicked(EventInfo eventDefinition)
        {
            // Guards against a null at each step of the chain, and against an empty ValueId,
            // before any lookup.
            if(eventDefinition == null || eventDefinition.Event == null || string.IsNullOrEmpty(eventDefinition.Event.ValueId))
            { return; }
            // Searches only the event quests, matching by id; if nothing matches, handling ends
            // here.
            QuestEntityData entity = DataManager.Instance.QuestDatabase.EventQuestEntities.FirstOrDefault(q => q.Id == eventDefinition.Event.ValueId);
            if(entity == null)
            { return; }

            WorldDataComponent worldDataComponent = RegisterComponent.GetComponent<WorldDataComponent>("WorldData");
            // An entity matches only when both its quest id and its location region match, so the
            // same quest placed in another region is ignored.
            WorldEntity worldEntity = worldDataComponent.Entities.FirstOrDefault(e => entity.Id == e.QuestNavigationInfo.Data.Id
            && e.QuestNavigationInfo.Location.Region == DataManager.Instance.CurrentPlayer.Progression.CurrentRegion);
            if(worldEntity != null)
            {
                worldEntity.OnEntityClicked();
            }
        }

        /// <summary>
        /// Any menu other than the world overview is closed and then opened, and the music depends
        /// on whether an open listener called back.
        /// </summary>
        private void OnMenuButtonClicked(MenuType menuType)
        {
            if(menuType != MenuType.WorldOverview)
            {
                // This stays false unless an OnMenuOpen listener runs the callback synchronously
                // during Invoke; a deferred call would come after the music has been chosen below.
                bool menuOpened = false;
                // Close is invoked before open, with the same menu type.
                _worldMapEventDispatcher.OnMenuClose.Invoke(menuType);
                _worldMapEventDispatcher.OnMenuOpen.Invoke(menuType, () => menuOpened = true);
                if(menuOpened)
                {
                    AudioManager.Instance.PlayMenuMusic();
                }
                else
                {
                    AudioManager.Instance.PlayCurrentWorldMusic();
                }
            }
            else
            {
                // World overview means that no menu is open, so world music resumes.
                _worldMapEventDispatcher.OnWorldOverviewClicked.Invoke();
                AudioManager.Instance.PlayCurrentWorldMusic();
            }
        }

        /// <summary>
        /// Recruiting goes through the Loot menu path, including its choice of music.
        /// </summary>
        private void OnRecruitCharacter()
        {
            OnMenuButtonClicked(MenuType.Loot);
        }

        /// <summary>
        /// Opens the Crew menu when the widget name contains CREW in any letter case; for example,
        /// "crewPanel" upper-cases to "CREWPANEL", which matches. Nothing happens while the quest
        /// dialogue popup is open.
        /// </summary>
        private void OnWidgetOpen(string ui)
        {
            UIPopupQuest popupQuest = RegisterComponent.GetComponent<UIPopupQuest>("PopUpQuest");
            //If the dialog panel is open don't open other widget
            if(popupQuest.isOpen)
            { return; }
            else
            {
                if(ui.ToUpper().Contains("CREW"))
                {
                    _worldMapEventDispatcher.OnMenuButtonClicked.Invoke(MenuType.Crew);
                }
            }
        }
        /// <summary>
        /// Any widget close raises a click on None, which takes the non-overview branch: close and
        /// open with None, then choose music by whether a listener called back.
        /// </summary>
        private void OnWidgetClose()
        {
            _worldMapEventDispatcher.OnMenuButtonClicked.Invoke(MenuType.None);
        }

        /// <summary>
        /// Prepares and launches a fight: the level-cap check first, then the forced character
        /// setup, then either the dialogue or the prefight panel.
        /// </summary>
        private void OnEncounterFightClicked(Encounter encounter)
        {
            // Clears any forced character left from an earlier encounter, so an encounter that has
            // none starts clean.
            DataManager.Instance.CurrentPlayer.Crew.ForcedCharacter = null;

            // Blocks an encounter whose level rating is above the cap for the player's rank; with
            // a cap of 10, a rating of 11 shows the popup and returns, while a rating of 10 goes
            // on.
            if(encounter.LevelRating > DataManager.Instance.GameConfiguration.RewardsConfiguration.GetEncouterLevelCapForRank(DataManager.Instance.CurrentPlayer.Progression.Rank))
            {
                UIPopup popup = RegisterComponent.GetComponent<UIPopup>("Popup");
                if(popup != null)
                {
                    // Tracking is recorded only when the popup exists, but the return below runs
                    // either way.
                    DataTracker.Instance.OnEncounterLevelCap(encounter);

                    // Declared as null first so that the lambda can refer to itself and
                    // unsubscribe on the first click, which leaves no handler on the shared popup.
                    Action onButtonClicked = null;
                    onButtonClicked = () =>
                    {
                        popup.CenterButtonClicked -= onButtonClicked;
                        popup.Close();
                    };

                    popup.CenterButtonClicked += onButtonClicked;
                    popup.ShowRandomEncounterIcon();
                    popup.Open(PopupMessage.EncounterLevelToHighTitle, PopupMessage.EncounterLevelToHighDesc, PopupMessage.ButtonOk, true, false);                                  
                }
                return;
            }

            // Only side quests that list forced characters use one, and always the first in the
            // list; all other encounters keep ForcedCharacter null.
            if(encounter.Type == QuestType.Side && encounter.ForcedCharacters.Count > 0)
            {
                // Matches by name against the characters currently in the crew.
                Character forcedCharacter = DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters.FirstOrDefault((character) =>
                {
                    return character.Name == encounter.ForcedCharacters[0].Name;
                });
                if(forcedCharacter != null)
                {
                    // A character already in the crew is taken out of the active crew and becomes
                    // the forced character.
                    DataManager.Instance.CurrentPlayer.Crew.RemoveFromActiveCrew(forcedCharacter);
                }
                else
                {
                    // Otherwise a new character is built from the definition, set to the
                    // encounter's level rating, and marked as the main player.
                    forcedCharacter = new Character(encounter.ForcedCharacters[0]);
                    forcedCharacter.Level = encounter.LevelRating;
                    forcedCharacter.SetAsMainPlayer();
                }

                DataManager.Instance.CurrentPlayer.Crew.ForcedCharacter = forcedCharacter;
            }

            // The start dialogue plays unless the encounter has none or is in the
            // CompletedReplayable state; the panel then opens after OnDialogOver.
            if(encounter.Dialogue != null && encounter.Dialogue.StartDialogue != null && encounter.State != EncounterState.CompletedReplayable)
            {
                UIPopupQuest dialoguePopup = RegisterComponent.GetComponent<UIPopupQuest>("PopUpQuest");
                Action onDialogCompleted = null;
                // The handler removes itself, so a later dialogue does not reopen the panel for
                // this encounter.
                onDialogCompleted = () =>
                {
                    dialoguePopup.OnDialogOver -= onDialogCompleted;
                    RegisterComponent.GetComponent<UIPrefightScreenComponent>("Prefab_PreFightPanel").Show(encounter);
                };
                dialoguePopup.OnDialogOver += onDialogCompleted;
                dialoguePopup.ShowDialog(encounter, DialogueType.Start);
                
            }
            else
            {
                // With no dialogue to play, the prefight panel is shown at once.
                RegisterComponent.GetComponent<UIPrefightScreenComponent>("Prefab_PreFightPanel").Show(encounter);
            }
        }
        #endregion
    }
}
