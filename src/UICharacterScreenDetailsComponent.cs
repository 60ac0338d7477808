/*
 * Shows one crew member in detail, with train, skills and equipment tabs, a character sheet, the
 * 3D character in the tavern and a card previewing the next skin. Show takes the owned list and
 * the selected character; buttons and swipes wrap around that list through ShowCharacter.
 * UpdateSections refreshes after the character changes. It compares skin and gear visuals with
 * snapshots to decide how much of the tavern model to rebuild. It compares combat stats with a
 * stored baseline and queues floating bonus texts, which a coroutine spawns from a pool one at a
 * time. Public Enable methods let outside code lock navigation and tabs.
 */
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.AssetBundles;
using Lorrorio.Localization;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;

using PathologicalGames;

using System;
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Events;

using UnityEngine;

/// <summary>
/// Raised by OnBackClicked; the crew screen uses it to return to the list.
/// </summary>
public class UICharacterScreenDetailsBackEvent : UnityEngine.Events.UnityEvent
{
}

public class UICharacterScreenDetailsComponent : MonoBehaviour
{
    [SerializeField]
    private UIButton _previousButton;
    [SerializeField]
    private UIButton _nextButton;
    [SerializeField]
    private UIButton _backButton;
    [SerializeField]
    private UITabController _tabController;
    [SerializeField]
    private UILabel _titleLabel;
    [SerializeField]
    private UICharacterScreenDetailsSheetComponent _characterSheetPrefab;
    [SerializeField]
    private Transform _characterSheetAnchor;
    [SerializeField]
    private FullScreenSwipeRecognizerComponent _swipeRecognizer;

    [Header("Sections")]
    [SerializeField]
    private UICharacterScreenDetailsTrainComponent _trainComponent;
    [SerializeField]
    private UICharacterScreenDetailsSkillsComponent _skillsComponent;
    [SerializeField]
    private UICharacterScreenDetailsEquipmentComponent _equipmentComponent;

    /// <summary>
    /// Instance created from _characterSheetPrefab in Awake and parented under
    /// _characterSheetAnchor.
    /// </summary>
    private UICharacterScreenDetailsSheetComponent _sheetComponent;

    [Header("Next Character Skin")]
    [SerializeField]
    private GameObject _skinCardGO;
    [SerializeField]
    private UISprite _skinCardFrameSprite;
    [SerializeField]
    private UISprite _skinCardBGSprite;
    [SerializeField]
    private UITexture _skinCardPortraitTexture;
    [SerializeField]
    private AttributeTooltipable _skinCardTooltipable;

    [Header("Bonus Display")]
    [SerializeField]
    private UIAttributeBonusComponent _attributeBonusPrefab;
    [SerializeField]
    private float _attributeBonusStatDelay;
    [SerializeField]
    private Transform _attributeBonusAnchor;


    private Character _character;
    /// <summary>
    /// Characters that previous and next cycle through, in the order Show received them.
    /// </summary>
    private List<Character> _ownedCharacters;
    /// <summary>
    /// Position of _character in _ownedCharacters, wrapped at both ends by the navigation handlers.
    /// </summary>
    private int _currentCharacterIndex;
    /// <summary>
    /// Skin index the tavern model was built with; UpdateSections compares it to detect a skin
    /// change.
    /// </summary>
    private int _charcterSkinIndex;

    /// <summary>
    /// Gear visuals last shown in the tavern; compared in UpdateSections to detect a weapon change.
    /// </summary>
    private GearVisual _meleeGearVisual;
    private GearVisual _rangedGeadVisual;

    /// <summary>
    /// Baseline for stat diffs; reset in ShowCharacter and advanced after each UpdateSections.
    /// </summary>
    private CombatStats _currentCombatStats;

    /// <summary>
    /// Formatted bonus texts waiting to be shown by ShowBonusStats.
    /// </summary>
    private Queue<string> _bonusToShow = new Queue<string>();

    /// <summary>
    /// Holds the running ShowBonusStats task so a new one is created only when none is running.
    /// </summary>
    private Task _showBonusTask;

    private UICharacterScreenDetailsBackEvent _backEvent = new UICharacterScreenDetailsBackEvent();

    private UITavern _tavern;

    private bool _opened;
    /// <summary>
    /// Gates OnSwipe; toggled through EnableSwipe.
    /// </summary>
    private bool _canSwipe = true;

    public UICharacterScreenDetailsBackEvent BackEvent
    {
        get { return _backEvent; }
    }

    void Awake()
    {
        _sheetComponent = Instantiate(_characterSheetPrefab) as UICharacterScreenDetailsSheetComponent;
        _sheetComponent.transform.ReParent(_characterSheetAnchor);

        _tabController.TabSelected.AddListener(SelectTab);

        string forgeUnlockedLabel;
        bool forgeUnlocked;
        // The equipment tab is clickable only once the forge is unlocked; until then its label
        // shows the required rank, filled in from ForgeRank.
        if (DataManager.Instance.CurrentPlayer.Progression.ForgeUnlocked)
        {
            forgeUnlockedLabel = Localization.GetString("UI_Crew_Tab_Equipment");
            forgeUnlocked = true;
        }
        else
        {
            forgeUnlockedLabel = string.Format(Localization.GetString("UI_RankRequired"), DataManager.Instance.GameConfiguration.UnlockConfiguration.ForgeRank);
            forgeUnlocked = false;
        }

        // Tab order fixes the indices 0 train, 1 skills, 2 equipment used by SelectTab and
        // UpdateTabsNotifier.
        _tabController.Initialize(new string[] { Localization.GetString("UI_Crew_Tab_Train"), Localization.GetString("UI_Crew_Tab_Skills"), forgeUnlockedLabel }, new bool[] { true, true, forgeUnlocked }, false);

        _trainComponent.gameObject.SetActive(true);
        _skillsComponent.gameObject.SetActive(true);
        _equipmentComponent.gameObject.SetActive(true);

        _swipeRecognizer.SwipeEvent.AddListener(OnSwipe);
    }

    void Start()
    {
        // The swipe recognizer reads input through the camera tagged UI_Camera.
        _swipeRecognizer.Init(GameObject.FindGameObjectWithTag("UI_Camera").camera);
    }

    void OnDestroy()
    {
        _tabController.TabSelected.RemoveListener(SelectTab);
        _tabController.Clear();

        _swipeRecognizer.SwipeEvent.RemoveListener(OnSwipe);
    }

    /// <summary>
    /// The tavern is looked up on each Show, and Hide relies on this field being set.
    /// </summary>
    public void Show(Character character, List<Character> ownedCharacters)
    {
        _tavern = RegisterComponent.GetComponent<UITavern>("Tavern3D");
        _ownedCharacters = ownedCharacters;
        // FindIndex yields -1 if the Id is absent; next then moves to index 0, and previous goes
        // to -2 and wraps to Count - 1.
        _currentCharacterIndex = _ownedCharacters.FindIndex(c => c.Id == character.Id);

        gameObject.SetActive(true);

        ShowCharacter(character);

        // Every Show opens on the train tab.
        _tabController.OnTabClicked(0);

        _opened = true;
    }

    private void ShowCharacter(Character character)
    {
        _character = character;

        // Every section is re-initialised for the new character before visuals and notifiers are
        // updated.
        _sheetComponent.Init(_character);
        _trainComponent.Init(_character);
        _skillsComponent.Init(_character);
        _equipmentComponent.Init(_character);

        UpdateNextSkinCard();
        UpdateCharacterVisuals();
        UpdateTabsNotifier();

        // A new baseline is taken, and pending bonuses from the previous character are dropped and
        // their task stopped, so stat diffs never mix two characters.
        _currentCombatStats = character.GetCombatStats();
        _bonusToShow.Clear();
        if (_showBonusTask != null)
        {
            _showBonusTask.Stop();
            _showBonusTask = null;
        }


    }

    public void UpdateSections()
    {
        // Called after the character itself changed, so sections refresh in place instead of
        // re-initialising.
        _sheetComponent.UpdateCharacter();
        _trainComponent.UpdateCharacter();
        _skillsComponent.UpdateCharacter();
        _equipmentComponent.UpdateCharacter();

        // A changed skin rebuilds the whole tavern model, and UpdateCharacterVisuals also records
        // the new gear visuals. Otherwise only changed weapons are swapped.
        if (_charcterSkinIndex != _character.CurrentGearSet.SkinIndex)
        {
            UpdateCharacterVisuals();
        }

        else if (_meleeGearVisual != _character.GearSetController.MeleeGearVisual || _rangedGeadVisual != _character.GearSetController.RangedGearVisual)
        {
            // The snapshots are updated so the same weapon change is not applied twice.
            _tavern.UpdateEquippedWeapons();

            _meleeGearVisual = _character.GearSetController.MeleeGearVisual;
            _rangedGeadVisual = _character.GearSetController.RangedGearVisual;
        }

        UpdateNextSkinCard();

        CombatStats combatStats = _character.GetCombatStats();

        // For each stat, diff is the new displayed value minus the baseline. For example, 12 to 15
        // gives 3, which is passed as the format argument of that stat's upgrade text. Zero diffs
        // and stats without UI info queue nothing.
        foreach (StatsType statType in Enum.GetValues(typeof(StatsType)))
        {
            int diff = combatStats.GetStatDisplayFormated(statType) - _currentCombatStats.GetStatDisplayFormated(statType);

            if (diff != 0)
            {
                StatsTypeInfo info = DataManager.Instance.GameConfiguration.UIConfiguration.GetStatsTypeInfo(statType);

                if (info != null)
                {
                    _bonusToShow.Enqueue(string.Format(Localization.GetString(info.UpgradeDescLocKey), diff));
                }
            }
        }

        // The next UpdateSections diffs against these values.
        _currentCombatStats = combatStats;

        // A running task keeps dequeuing until the queue is empty, so bonuses queued now are shown
        // by it without starting a second one.
        if (_showBonusTask == null || !_showBonusTask.Running)
        {
            _showBonusTask = new Task(ShowBonusStats(), true);
        }

        UpdateTabsNotifier();
    }

    private void UpdateTabsNotifier()
    {
        // Indices match the tab order set in Awake.
        _tabController.UpdateNotifier(0, _trainComponent.IsNotifierActive());
        _tabController.UpdateNotifier(1, _skillsComponent.IsNotifierActive());
        _tabController.UpdateNotifier(2, _equipmentComponent.IsNotifierActive());
    }

    public void Hide()
    {
        _opened = false;

        gameObject.SetActive(false);

        // Clears the train section's beam and removes the character from the tavern.
        _trainComponent.ClearBeam();
        // _tavern stays null until the first Show, so Hide may run before any character was
        // displayed.
        if (_tavern != null)
        {
            _tavern.HideCharacter();
        }
    }

    private void UpdateNextSkinCard()
    {
        // Finds the first gear set from the current GearSetLevel whose skin differs from the
        // current one. Example: skin 0, level 2, sets 2 and 3 on skin 0 and set 4 on skin 1 gives
        // set 4. With no such set the card is hidden.
        int currentSkinIndex = _character.CurrentGearSet.SkinIndex;
        GearSet nextGearSkin = null;

        for (int i = _character.GearSetLevel; i < _character.GearSets.Count; i++)
        {
            if (_character.GearSets[i].SkinIndex != currentSkinIndex)
            {
                nextGearSkin = _character.GearSets[i];
                break;
            }
        }

        if (nextGearSkin != null)
        {
            _skinCardGO.SetActive(true);

            CharacterSkin nextSkin = _character.GetSkinForGearSet(nextGearSkin);

            AttributeTooltipInfo tooltip = new AttributeTooltipInfo
            {
                Title = Localization.GetString(nextSkin.TitleLocKey),
                Description = TooltipHelper.GetCharacterSkinDescription(_character, nextSkin, true)
            };

            _skinCardTooltipable.Init(tooltip);
            // Frame and background follow the character's rarity, and the portrait comes from the
            // next skin.
            _skinCardFrameSprite.spriteName = SpriteInfos.GetCardFrameForRarity(_character.Rarity);
            _skinCardBGSprite.spriteName = SpriteInfos.GetCardBackgroundForRarity(_character.Rarity);
            _skinCardPortraitTexture.mainTexture = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Textures, nextSkin.CameoPortrait, typeof(Texture)) as Texture;
        }
        else
        {
            _skinCardGO.SetActive(false);
        }
    }

    private void UpdateCharacterVisuals()
    {
        // Hiding first means the model is rebuilt with the current skin and gear rather than
        // reused.
        _tavern.HideCharacter();
        _tavern.ShowCharacter(_character);

        _titleLabel.text = Localization.GetString(_character.Localization.Name);

        // These snapshots are what UpdateSections compares against.
        _charcterSkinIndex = _character.CurrentGearSet.SkinIndex;
        _meleeGearVisual = _character.GearSetController.MeleeGearVisual;
        _rangedGeadVisual = _character.GearSetController.RangedGearVisual;
    }

    private void SelectTab(int tabIndex)
    {
        // Only the section matching the tab stays active.
        _trainComponent.gameObject.SetActive(tabIndex == 0);
        _skillsComponent.gameObject.SetActive(tabIndex == 1);
        _equipmentComponent.gameObject.SetActive(tabIndex == 2);

        if (tabIndex == 2)
        {
            // The equipment impacts grid is refreshed each time that tab is opened.
            _equipmentComponent.RefreshImpactsGrid();
        }

        // Broadcasts the tab change through the default messenger for any listener.
        Messenger.Default.Send(new CharacterScreenTabChangedEvent());
    }

    public void OnBackClicked()
    {
        _backEvent.Invoke();
    }

    public void OnPreviousClicked()
    {
        // Moving back from index 0 wraps to the last character.
        --_currentCharacterIndex;

        if (_currentCharacterIndex < 0)
        {
            _currentCharacterIndex = _ownedCharacters.Count - 1;
        }

        ShowCharacter(_ownedCharacters[_currentCharacterIndex]);
    }

    public void OnNextClicked()
    {
        // Moving past the last character wraps to index 0; the selected tab is kept.
        ++_currentCharacterIndex;

        if (_currentCharacterIndex > _ownedCharacters.Count - 1)
        {
            _currentCharacterIndex = 0;
        }

        ShowCharacter(_ownedCharacters[_currentCharacterIndex]);
    }

    IEnumerator ShowBonusStats()
    {
        // Shows one queued bonus per _attributeBonusStatDelay seconds, spawning each view from the
        // WorldUI pool and scheduling its despawn separately.
        while (_bonusToShow.Count > 0)
        {
            UIAttributeBonusComponent bonus = PoolManager.Pools[Pools.WorldUI].Spawn(_attributeBonusPrefab.transform).GetComponent<UIAttributeBonusComponent>();

            bonus.Init(_bonusToShow.Dequeue());
            bonus.transform.ReParent(_attributeBonusAnchor.transform);

            Task despawnTask = new Task(DespawnBonusStat(bonus), true);

            yield return new WaitForSeconds(_attributeBonusStatDelay);
        }
    }

    IEnumerator DespawnBonusStat(UIAttributeBonusComponent bonusView)
    {
        // Each view lives half a second longer than the spawn spacing. With a delay of 1, a new
        // bonus appears every second and each lasts 1.5 s, so two can overlap.
        yield return new WaitForSeconds(_attributeBonusStatDelay + 0.5f);

        PoolManager.Pools[Pools.WorldUI].Despawn(bonusView.transform);

        // After despawning, the view is moved back under the pool's transform, out of the details
        // anchor.
        bonusView.transform.ReParent(PoolManager.Pools[Pools.WorldUI].transform);
    }

    public void OnSwipe(FullScreenSwipeRecognizerComponent.SwipeDirection swipeDirection)
    {
        if (_canSwipe)
        {
            // A right swipe goes to the previous character and a left swipe to the next, the same
            // as the buttons.
            if (swipeDirection == FullScreenSwipeRecognizerComponent.SwipeDirection.Right)
            {
                OnPreviousClicked();
            }

            else if (swipeDirection == FullScreenSwipeRecognizerComponent.SwipeDirection.Left)
            {
                OnNextClicked();
            }
        }
    }

    public void EnablePreviousButton(bool enable)
    {
        // This and the following Enable methods let outside code lock or unlock individual
        // controls without changing navigation state.
        _previousButton.isEnabled = enable;
    }

    public void EnableNextButton(bool enable)
    {
        _nextButton.isEnabled = enable;
    }

    public void EnableBackButton(bool enable)
    {
        _backButton.isEnabled = enable;
    }

    public void EnableTabs(bool enable, List<int> tabsExceptionsIndexes)
    {
        _tabController.EnableTabs(enable, tabsExceptionsIndexes);
    }

    public void EnableNotifier(bool enable, int index)
    {
        _tabController.UpdateNotifier(index, enable);
    }

    public void EnableSwipe(bool enable)
    {
        _canSwipe = enable;
    }
}
