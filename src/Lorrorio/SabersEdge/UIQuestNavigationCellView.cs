/*
 * Renders one row of the quest navigation list, either for an encounter or for a go-to-region
 * entry, and passes its button press to whoever subscribed. Each Initialize overload records the
 * row's data and then takes its own visual path: encounters go through SetVisualForEncounterState
 * and regions through SetVisualForRegion. Both paths first call SetLockedState, which switches
 * between the active and locked roots, and they fill labels, rewards, colours and icons only when
 * the row is not locked. A null encounter marks a region row, both for the locked icons and for
 * the value handed to OnButtonClicked.
 */
using System;
using System.Collections;
using System.Linq;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using UnityEngine;
using Color = UnityEngine.Color;

namespace Lorrorio.SabersEdge
{
    /// <summary>
    /// Pairs an EncounterState with the sprite names for the status icon and its background, as set
    /// up in the inspector.
    /// </summary>
    [Serializable]
    public struct StateIconName
    {
        public EncounterState State;
        public string IconName;
        public string BackgroundName;

        public string GetIconName()
        {
            // When FirstOrDefault finds no entry for a state, it returns a default struct with
            // null names, so both getters fall back to the fixed "---" sprite name instead of
            // returning null.
            return string.IsNullOrEmpty(IconName) ? "---" : IconName;
        }

        public string GetBackgroundName()
        {
            return string.IsNullOrEmpty(BackgroundName) ? "---" : BackgroundName;
        }
    }

    public class UIQuestNavigationCellView : MonoBehaviour
    {
        /// <summary>
        /// Used as the status icon for boss battles in place of the per-state icon.
        /// </summary>
        [SerializeField] string _bossIconName = "Text_IconSabersSkull";

        [Header("Header")] [SerializeField] UILabel _titleLabel;
        [SerializeField] UILabel _levelLabel;
        [SerializeField] UILabel _descriptionLabel;

        [Header("States")] [SerializeField] GameObject _activeRoot;
        [SerializeField] GameObject _lockedRoot;

        [Header("Rewards")]
        [SerializeField] UIRewardScroller _rewardScroller;

        [Header("Fight")]
        [SerializeField] UIPrefightRatingComponent _ratingComponent;
        [SerializeField] UIButton _fightButton;
        [SerializeField] UILabel _fightLabel;

        [Header("Background Colors")]
        [SerializeField] UISprite _cellBackground;
        [SerializeField] Color _currentColor;
        [SerializeField] Color _normalColor;
        [SerializeField] Color _lockedColor;
        [SerializeField] Color _bossColor;
        [SerializeField] Color _interlacedColor;

        [Header("Text Colors")] [SerializeField] Color _activeTop;
        [SerializeField] Color _activeBottom;
        [SerializeField, Space(1.5f*5f)] Color _unavailableTop;
        [SerializeField] Color _unavailableBottom;

        [Header("Icon States")]
        [SerializeField] UISprite _completedStateIcon;
        [SerializeField] UISprite _completedStateBackground;
        [SerializeField] GameObject _completedOverlay;
        [SerializeField] UISprite _lockedIconSkull;
        [SerializeField] UISprite _lockedIconBoat;
        [SerializeField] UISprite _lockedBackground;
        [SerializeField] GameObject _bossEyes;
        [SerializeField] Animator _unlockAnimator;
        /// <summary>
        /// Looked up by the encounter's current state. The region entries below are looked up by
        /// the integer value of State instead.
        /// </summary>
        [SerializeField] StateIconName[] _stateIconNames;
        [SerializeField] StateIconName[] _gotoRegionStates;

        /// <summary>
        /// Starts as an empty lambda, so a click with no subscriber does nothing. The navigation
        /// view adds its handler with += and removes it with -= when cells go back to the pool.
        /// </summary>
        public Action<Encounter> OnButtonClicked = a => { };

        Encounter _encounter;
        int _index;
        /// <summary>
        /// True for a CurrentAvailable encounter or an available region row. The parent view reads
        /// it to pick a row to scroll to and in EnableEncounters.
        /// </summary>
        bool _isCurrent;

        public bool IsCurrent
        {
            get { return _isCurrent; }
        }

        public Encounter Encounter
        {
            get { return _encounter; }
        }

        /// <summary>
        /// The index is the zero-based position within the tier. It supplies the title fallback and
        /// alternates the background colour.
        /// </summary>
        public void Initialize(Encounter encounter, int index)
        {
            _encounter = encounter;
            _index = index;
            _isCurrent = _encounter.State == EncounterState.CurrentAvailable;

            SetVisualForEncounterState();
        }

        public void Initialize(Region region, bool available)
        {
            _encounter = null;
            _index = 0;
            _isCurrent = available;

            SetVisualForRegion(region, available);
        }

        void SetVisualForEncounterState()
        {
            // Unavailable is the only locked state. Locked rows return after SetLockedState, so
            // the labels and icons below are left untouched for them.
            EncounterState state = _encounter.State;
            bool isLocked = state == EncounterState.Unavailable;
            SetLockedState(isLocked);

            if (!isLocked)
            {
                // Any other state that is not Unavailable counts as finished: it shows the Done
                // label and the completed overlay, and it hides the fight button.
                bool isPlayable = (state == EncounterState.CurrentAvailable) ||
                                   state == EncounterState.CompletedReplayable ||
                                   state == EncounterState.Playable;

                string characterName;
                // For a random quest with enemies, the title argument is the first enemy's
                // localized name. Otherwise it is the one-based position, so index 2 gives "3".
                if (_encounter.Type == QuestType.Random && _encounter.Enemies.Count > 0)
                {
                    characterName = Localization.Localization.GetString(_encounter.Enemies[0].Character.Localization.Name);
                }
                else
                {
                    characterName = (_index + 1).ToString();
                }

                // TitleId is a localized format string that takes the character name as its first
                // argument. An empty TitleId shows the locked title text instead.
                _titleLabel.text = string.IsNullOrEmpty(_encounter.TitleId) ? Localization.Localization.GetString("locked_quest_title") : string.Format(Localization.Localization.GetString(_encounter.TitleId), characterName);
                _levelLabel.text = string.Format(Localization.Localization.GetString("UI_Quest_Level"), _encounter.LevelRating);

                _descriptionLabel.gameObject.SetActive(false);
                _levelLabel.gameObject.SetActive(true);
                _rewardScroller.gameObject.SetActive(true);

                // hasWonLoot is true only when a completion record exists, its last loot timestamp
                // is nonzero, and the Day property of the converted timestamp equals the Day of
                // the current server time.
                if (DataManager.Instance.CurrentPlayer.EncounterCompletions.ContainsKey(_encounter.Id))
                {
                    double lastRewardCharacterLootTimestamp = DataManager.Instance.CurrentPlayer.EncounterCompletions[_encounter.Id].LastRewardCharacterLootTimestamp;
                    bool hasWonLoot = lastRewardCharacterLootTimestamp != 0f
                                      && TimeTracker.Instance.ServerTime.Day == TimeTracker.ConvertServerDate(lastRewardCharacterLootTimestamp).Day;

                    _rewardScroller.Initialize(_encounter.Reward, hasWonLoot);
                }
                else
                {
                    _rewardScroller.Initialize(_encounter.Reward, false);
                }

                // setup the colors
                _cellBackground.color = state == EncounterState.CurrentAvailable ? _currentColor : _index % 2 == 0 ? _normalColor : _interlacedColor;

                // If the encounter's level is above the cap for the player's rank, the level text
                // gets the unavailable gradient.
                var encounterTooHighForPlayer = _encounter.LevelRating > DataManager.Instance.GameConfiguration.RewardsConfiguration.GetEncouterLevelCapForRank(DataManager.Instance.CurrentPlayer.Progression.Rank);

                _levelLabel.gradientTop = encounterTooHighForPlayer ? _unavailableTop : _activeTop;
                _levelLabel.gradientBottom = encounterTooHighForPlayer ? _unavailableBottom : _activeBottom;

                var rating = DataManager.Instance.CurrentPlayer.Progression.GetRating(_encounter);
                _ratingComponent.UpdateRating(rating);
                // The rating is only shown for Main, Side and Daily quests.
                _ratingComponent.gameObject.SetActive(_encounter.Type == QuestType.Main || _encounter.Type == QuestType.Side || _encounter.Type == QuestType.Daily);

                // setup the fight button
                _fightButton.gameObject.SetActive(isPlayable);
                // The sprite is reassigned between an immediate switch to Disabled and an
                // immediate switch back to Normal, so the new normal sprite is applied right away.
                // Completed encounters get the blue button and the rest get the green one.
                _fightButton.SetState(UIButtonColor.State.Disabled, true);
                _fightButton.normalSprite = DataManager.Instance.CurrentPlayer.Progression.IsEncounterCompleted(_encounter) ? "Tex_Button_SoftBlue" : "Tex_Button_Green_GoldContour";
                _fightButton.SetState(UIButtonColor.State.Normal, true);
                _fightLabel.text = isPlayable ? Localization.Localization.GetString("btn_go") : Localization.Localization.GetString("UI_Done_title");

                // additional state elements
                _completedOverlay.SetActive(!isPlayable);


                // setup status icons
                _completedStateIcon.spriteName = _encounter.IsBossBattle ? _bossIconName : _stateIconNames.FirstOrDefault(icon => icon.State == state).GetIconName();

                // Random quests get "---" as the background sprite name, whatever their state.
                _completedStateBackground.spriteName = _encounter.Type == QuestType.Random ? "---" : _stateIconNames.FirstOrDefault(icon => icon.State == state).GetBackgroundName();

            }
        }

        void SetVisualForRegion(Region region, bool available)
        {
            // The fill below only runs for available regions, so every ternary inside it takes its
            // available branch. That also means only the _gotoRegionStates entry whose State casts
            // to 0 is read.
            SetLockedState(!available);

            if (available)
            {
                // setup the colors
                _titleLabel.text = available ? Localization.Localization.GetString("UI_GoTo_Region_title") : Localization.Localization.GetString("locked_quest_title");
                _descriptionLabel.text = available ? string.Format(Localization.Localization.GetString("UI_GoTo_Region"), Localization.Localization.GetString(region.Localization.Name)) : Localization.Localization.GetString("locked_quest_title");

                _descriptionLabel.gameObject.SetActive(true);
                _levelLabel.gameObject.SetActive(false);
                _rewardScroller.gameObject.SetActive(false);
                _ratingComponent.gameObject.SetActive(false);

                // setup the fight button
                _fightButton.gameObject.SetActive(available);
                _fightButton.normalSprite = "Tex_Button_Green_GoldContour";
                _fightLabel.text = string.Format(Localization.Localization.GetString("btn_go"));

                // additional state elements
                _completedStateIcon.spriteName = _gotoRegionStates.FirstOrDefault(icon => (int)icon.State == (available ? 0 : 1)).GetIconName();
                _completedStateBackground.spriteName = _gotoRegionStates.FirstOrDefault(icon => (int)icon.State == (available ? 0 : 1)).GetBackgroundName();

                _completedOverlay.SetActive(!available);
                _cellBackground.color = available ? _currentColor : _normalColor;
            }
        }

        /// <summary>
        /// willUnlock keeps the active root on alongside the locked root, so the unlock animation
        /// can reveal it. The overlay is hidden here, and the encounter path shows it again for
        /// rows that can't be played.
        /// </summary>
        public void SetLockedState(bool isLocked, bool willUnlock = false)
        {
            // The animator stays enabled only until the coroutine started below turns it off again
            // one frame later.
            _unlockAnimator.enabled = true;
            _completedOverlay.SetActive(false);
            _activeRoot.SetActive(!isLocked || willUnlock);
            _lockedRoot.SetActive(isLocked);

            if (isLocked)
            {
                // Locked boss encounters show the eyes and the boss colour. Encounter rows get the
                // skull icon and region rows get the boat icon.
                bool isBossBattle = _encounter != null && _encounter.IsBossBattle;

                _bossEyes.SetActive(isBossBattle);
                _lockedBackground.color = isBossBattle ? _bossColor : _lockedColor;

                _lockedIconSkull.gameObject.SetActive(_encounter != null);
                _lockedIconBoat.gameObject.SetActive(_encounter == null);
            }

            new Task(DeactivateAnimatorOnNextFrame());
        }

        IEnumerator DeactivateAnimatorOnNextFrame()
        {
            yield return null;
            _unlockAnimator.enabled = false;
        }

        public void OnCellUIButtonClicked()
        {
            // Passes null for region rows; the parent treats that as go to region.
            OnButtonClicked(_encounter);
        }

        public void EnableButton(bool enable)
        {
            _fightButton.isEnabled = enable;
        }

        public void PlayUnlockAnim()
        {
            // SetLockedState leaves the animator disabled after one frame, so it has to be enabled
            // again before the trigger can play.
            _unlockAnimator.enabled = true; // reenable the animator
            _unlockAnimator.SetTrigger("StartAnim");

            // send event to play sound
            var soundEvent = new Events.SFXEvent(Events.SFXEventType.SFXNormalSound, UIAudio.UNLOCK_QUEST);
            soundEvent.SendSFXEvent();
        }
    }
}
