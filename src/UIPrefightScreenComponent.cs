/*
 * Drives the pre-fight screen that sits between the world map and an encounter. Show stores the
 * encounter and opens the panel once. It then rebuilds the player's active crew and both team
 * boards, and refreshes the tip, rating, slots and crew details. Clicks on the character list and
 * the player board go through OnCharacterSelected, which keeps the board, the crew's active set
 * and the tracked positions in step, then calls UpdateEncounterInfos. Fighting runs through
 * OnFightClicked, StartEncounter, StartFight and LoadNextScene, while Close undoes what Open set
 * up. Open, Close and OnDestroy dereference WorldMapEventDispatcher, so it must be assigned first.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.Core;
using Lorrorio.Localization;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Analytics;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Store;
using Lorrorio.SabersEdge.WorldMap;
using UnityEngine;

/// <summary>
/// Manage the pre fight event screen.
/// </summary>
public class UIPrefightScreenComponent : MonoBehaviour, IBackButtonListener
{
    [SerializeField] private GameObject _root;
    [SerializeField] private UIFullScreenInputComponent _blocker;
    [SerializeField] private UIPrefightRatingComponent _encounterRating;
    [SerializeField] private UIPrefightCrewDetailsComponent _crewDetails;
    [SerializeField] private UIPrefightTeamComponent _playerTeam;
    [SerializeField] private UIPrefightTeamComponent _enemyTeam;
    [SerializeField] private UIPrefightCharacterListComponent _characterList;
    [SerializeField] private GameObject _fightButtonRoot;
    [SerializeField] private UIButton _fightButton;
    [SerializeField] private UISprite _fightGlow;
    /// <summary>
    /// Seconds LoadNextScene waits after starting the ground's fight animation before it shows the
    /// loading screen.
    /// </summary>
    [SerializeField] private float _transitionDelay = 2.75f;
    [SerializeField] private UIWaitingResponseComponent _uiWaitingResponseComponent;
    [SerializeField] private UILabel _energyCostLabel;
    [SerializeField] private UILabel _tipLabel;
    [SerializeField] private UIButton _cancelButton;
    [SerializeField] private UIButton _difficultyButton;

    /// <summary>
    /// While false, UpdateAvailableSlots leaves the fight button's sprite and collider alone, so a
    /// lock set through EnableFightButton is not undone by the slot count.
    /// </summary>
    private bool _fightButtonEnabled = true;

    /// <summary>
    /// Guards Open and Close so listeners are added and removed once per open/close pair; repeated
    /// Show calls on an open panel do not stack click listeners.
    /// </summary>
    private bool _isOpened;
    /// <summary>
    /// Set by Show and cleared by Close; the rating and crew-detail updates return early while it
    /// is null.
    /// </summary>
    private Encounter _encounter;
    private UICurrencyDisplayComponent _currencyBar;
    private UIPrefightGroundComponent _prefightGround;

    /// <summary>
    /// Each assignment subscribes OnMenuClose and Close to the given dispatcher; OnDestroy
    /// unsubscribes only from the dispatcher held at that time.
    /// </summary>
    public IWorldMapEventDispatcher WorldMapEventDispatcher
    {
        get { return _worldMapEventDispatcher; }
        set
        {
            _worldMapEventDispatcher = value;
            _worldMapEventDispatcher.OnMenuClose.AddListener(OnMenuClose);
            _worldMapEventDispatcher.OnWorldOverviewClicked.AddListener(Close);
        }
    }
    private IWorldMapEventDispatcher _worldMapEventDispatcher;

    public IStoreEventDispatcher StoreEventDispatcher
    {
        get { return _storeEventDispatcher; }
        set
        {
            _storeEventDispatcher = value;
        }
    }
    private IStoreEventDispatcher _storeEventDispatcher;

    /// <summary>
    /// Any menu closing closes this panel, whatever its type.
    /// </summary>
    private void OnMenuClose(MenuType menuType)
    {
        Close();
    }

    /// <summary>
    /// Glow and blocker stay hidden until a fight is started.
    /// </summary>
    private void Awake()
    {
        _fightGlow.gameObject.SetActive(false);
        _blocker.gameObject.SetActive(false);
    }

    private void OnDestroy()
    {
        // The character-list listener is removed here as well as in Close, covering destruction
        // while the panel is open.
        _worldMapEventDispatcher.OnMenuClose.RemoveListener(OnMenuClose);
        _worldMapEventDispatcher.OnWorldOverviewClicked.RemoveListener(Close);
        _characterList.CharacterCardClickedEvent.RemoveListener(OnCharacterSelected);
    }

    /// <summary>
    /// The currency bar and 3D ground are looked up by registered name here, so Open relies on
    /// Start having run.
    /// </summary>
    private void Start()
    {
        _root.SetActive(false);
        _blocker.gameObject.SetActive(false);
        _currencyBar = RegisterComponent.GetComponent<UICurrencyDisplayComponent>("CurrencyBar");
        _prefightGround = RegisterComponent.GetComponent<UIPrefightGroundComponent>("PreFight3D");
        _prefightGround.Hide();
    }

    /// <summary>
    /// Show the view.
    /// </summary>
    /// <param name="encounter">The data describing the encounter to fight.</param>
    public void Show(Encounter encounter)
    {
        // A null encounter is ignored and the panel keeps its current state.
        if (encounter == null)
        {
            return;
        }

        _encounter = encounter;
        // Open returns early when already open, so Show can refresh an open panel with a new
        // encounter.
        Open();

        DataTracker.Instance.OnPrefightOpened(encounter);

        _energyCostLabel.text = encounter.EnergyCost.ToString();

        // Must run before UpdateEncounterInfos, which reads the active crew this step rebuilds.
        PopulateCharacterView();
        _characterList.Populate(DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters);

        UpdateTip();
        UpdateEncounterInfos();
        
        Messenger.Default.Send(new OnPrefightPanelOpenEvent());
    }

    /// <summary>
    /// Populate the player and the enemy team.
    /// </summary>
    private void PopulateCharacterView()
    {
        // Rebuilds the active crew from the positions saved for this encounter type. With a max of
        // 3, saved [A, B] where B has left the crew, and forced F, the steps give [A], then [F,
        // A], no trim, then the strongest unlisted inactive C is appended to give [F, A, C].
        PlayerCrew playerCrew = DataManager.Instance.CurrentPlayer.Crew;
        // Clearing first means the loop below adds onto an empty active set.
        playerCrew.ClearActive();

        int maxCharactersAllowed = DataManager.Instance.GameConfiguration.EncounterConfiguration.MaxCharactersInFight;

        List<CharacterCrewPosition> lastPositions = DataManager.Instance.CurrentPlayer.Tracking.GetCrewPositions(_encounter.Type);

        // Drops saved positions of characters no longer in the crew.
        lastPositions.RemoveAll(pos => !playerCrew.InCrewCharacters.Any(c => c.Id == pos.CharacterId));

        if (playerCrew.ForcedCharacter != null)
        {
            // Removing any existing entry before inserting at index 0 keeps the forced character
            // from appearing twice and keeps it through the trim, which cuts from the end.
            lastPositions.RemoveAll( c => c.CharacterId == playerCrew.ForcedCharacter.Id);
            lastPositions.Insert(0, new CharacterCrewPosition{CharacterId = playerCrew.ForcedCharacter.Id});
        }

        // Trimming from the end keeps the earliest positions.
        while (lastPositions.Count > maxCharactersAllowed)
        {
            lastPositions.RemoveAt(lastPositions.Count-1);
        }

        // Sorted by TotalPOW descending so the fill loop picks the strongest first; the forced
        // character is excluded since it is already placed.
        List<Character> unusedCharacters =
            playerCrew.InactiveCharacters.Where(c => playerCrew.ForcedCharacter == null || playerCrew.ForcedCharacter.Id != c.Id).OrderByDescending(c => c.TotalPOW).ToList();

        while (lastPositions.Count < maxCharactersAllowed && unusedCharacters.Count > 0)
        {
            var inactiveCharacter = unusedCharacters.First();
            // Characters already listed are skipped but still removed below, so the loop always
            // advances.
            if (lastPositions.All(c => c.CharacterId != inactiveCharacter.Id))
            {
                lastPositions.Add(new CharacterCrewPosition { CharacterId = inactiveCharacter.Id});
            }
            unusedCharacters.RemoveAt(0);
        }

        foreach (var characterPosition in lastPositions)
        {
            playerCrew.AddToActiveCrew(playerCrew.InCrewCharacters.FirstOrDefault(c => c.Id == characterPosition.CharacterId));
        }

        string playerTeamName = Localization.GetString("UI_PreFight_Player_Default");
        string enemyTeamName = Localization.GetString("UI_PreFight_Enemy_Default");

        // Player cards follow lastPositions order, so slot order matches the saved order.
        _playerTeam.InitWithTeam(playerTeamName, lastPositions.Select(cp => playerCrew.ActiveCharacters.First(c=>c.Id == cp.CharacterId)).ToList());

        _enemyTeam.InitWithTeam(enemyTeamName, _encounter.Enemies.Select(e => e.Character).ToList());

        // Only the player board reacts to clicks; the enemy board is display only.
        _playerTeam.SetInputEnabled(true);
        _enemyTeam.SetInputEnabled(false);
    }

    /// <summary>
    /// Open panel
    /// </summary>
    private void Open()
    {
        if (_isOpened)
        {
            return;
        }

        _isOpened = true;

        _root.SetActive(true);

        new SFXEvent(SFXEventType.SFXNormalSound, "Swoosh").SendSFXEvent();

        _crewDetails.Close();
        _prefightGround.Show();
        _currencyBar.ShowFactionButton(true);

        // These listeners are removed in Close; _isOpened keeps the add and remove paired.
        _characterList.CharacterCardClickedEvent.AddListener(OnCharacterSelected);
        _playerTeam.CharacterCardClickedEvent.AddListener(OnCharacterSelected);

        // World-map overlays are hidden while the panel is open and reactivated in Close.
        RegisterComponent.GetGameObject("QuestPointer_Root").SetActive(false);
        RegisterComponent.GetGameObject("Region").SetActive(false);
        RegisterComponent.GetGameObject("WorldBanner").SetActive(false);

        _worldMapEventDispatcher.OnPrefightOpened.Invoke();

        // Registered so OnBackButton closes the panel.
        BackButtonHandlerComponent.Instance.AddListener(this);
    }

    /// <summary>
    /// Close panel
    /// </summary>
    private void Close()
    {
        if (!_isOpened)
        {
            return;
        }

        _isOpened = false;

        _root.SetActive(false);

        // Closing through here is reported as a retreat; the fight path reports a start in
        // StartFight and does not go through Close.
        DataTracker.Instance.OnPrefightClosed(DesignOutcome.Retreat);

        // Clearing the forced character stops the next Show from pinning it to the board.
        DataManager.Instance.CurrentPlayer.Crew.ForcedCharacter = null;

        _encounter = null;

        _crewDetails.Close();

        _prefightGround.Hide();
        _currencyBar.ShowFactionButton(false);

        _characterList.CharacterCardClickedEvent.RemoveListener(OnCharacterSelected);
        _playerTeam.CharacterCardClickedEvent.RemoveListener(OnCharacterSelected);

        _characterList.ClearPanel();

        RegisterComponent.GetComponent<UIGearCardTooltipComponent>("GearTooltip").Close();
        RegisterComponent.GetGameObject("QuestPointer_Root").SetActive(true);
        RegisterComponent.GetGameObject("Region").SetActive(true);
        RegisterComponent.GetGameObject("WorldBanner").SetActive(true);

        _worldMapEventDispatcher.OnPrefightClosed.Invoke();

        BackButtonHandlerComponent.Instance.RemoveListener(this);

        // Unloads assets no longer referenced after the 3D ground and panel are hidden.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Update the rating and boards that live or die together.
    /// </summary>
    public void UpdateEncounterInfos()
    {
        // The team counts as full only when the active count equals MaxCharactersInFight, and the
        // list is then marked unavailable.
        bool isCharacterActivesFull = DataManager.Instance.GameConfiguration.EncounterConfiguration.MaxCharactersInFight == DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters.Count();

        _characterList.ToggleAvailable(!isCharacterActivesFull);

        UpdateAvailableSlots();
        UpdateEncounterRating();
        UpdateEncounterCharacters();
    }

    /// <summary>
    /// Update the available slots information for the player.
    /// </summary>
    private void UpdateAvailableSlots()
    {
        var positionCount = DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters.Count();

        if (_fightButtonEnabled)
        {
            // Green and clickable with at least one active character, grey and unclickable with
            // none.
            _fightButton.normalSprite = positionCount > 0 ? "Tex_Button_Green_GoldContour" : "Tex_Button_Grey_GoldContour";
            _fightButton.collider.enabled = positionCount > 0;
        }
    }

    /// <summary>
    /// Update the encounter rating image.
    /// </summary>
    private void UpdateEncounterRating()
    {
        if (_encounter == null)
        {
            return;
        }

        float difficulty = _encounter.GetBattleDifficultyAgainstCrew(DataManager.Instance.CurrentPlayer.Crew);

        int rating = 0;

        // Difficulty below the medium ratio rates 1, below the hard ratio 2, otherwise 3. With
        // ratios 1.0 and 1.5, a difficulty of 1.2 rates 2.
        if (difficulty < DataManager.Instance.GameConfiguration.EncounterConfiguration.MediumDifficultyStrengthRatio)
        {
            rating = 1;
        }
        else if (difficulty < DataManager.Instance.GameConfiguration.EncounterConfiguration.HardDifficultyStrengthRatio)
        {
            rating = 2;
        }
        else
        {
            rating = 3;
        }

        _encounterRating.UpdateRating(rating);
    }

    /// <summary>
    /// Update the crew details with the current characters.
    /// </summary>
    private void UpdateEncounterCharacters()
    {
        if (_encounter == null)
        {
            return;
        }

        // Passes a copy of the active set rather than the crew's own collection.
        List<Character> active = new List<Character>(DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters);
        List<Character> enemies = _encounter.Enemies.Select(enemy => enemy.Character).ToList();

        _crewDetails.UpdateCharacters(active, enemies);
    }

    public void OnCharacterSelected(Character character)
    {
        _crewDetails.Close();

        // The forced character ignores clicks, so it can never be removed from the board.
        if (DataManager.Instance.CurrentPlayer.Crew.ForcedCharacter != null && DataManager.Instance.CurrentPlayer
            .Crew.ForcedCharacter.Id == character.Id)
        {
            return;
        }

        // Toggles the character: if on the board it is removed, if off the board and a slot is
        // free it is added to the first empty slot, and if the board is full nothing changes. The
        // infos are refreshed in every case.
        bool isInBoard = DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters.Contains(character);
        if (isInBoard)
        {
            new SFXEvent(SFXEventType.SFXNormalSound, FusionAudio.SFX_FX_Clear_Smoke).SendSFXEvent();

            _playerTeam.RemoveFromTeam(character);

            // Tracking is updated with the crew so the next PopulateCharacterView restores this
            // choice.
            DataManager.Instance.CurrentPlayer.Tracking.RemoveCharacterPosition(character, _encounter.Type);
            DataManager.Instance.CurrentPlayer.Crew.RemoveFromActiveCrew(character);

            _characterList.SetCharacterSelected(character, false);
        }
        else if (!_playerTeam.IsFull)
        {
            new SFXEvent(SFXEventType.SFXNormalSound, FusionAudio.SFX_MaterialAdded).SendSFXEvent();

            _playerTeam.AddToTeam(character);

            DataManager.Instance.CurrentPlayer.Tracking.AddCharacterPosition(character, _encounter.Type);
            DataManager.Instance.CurrentPlayer.Crew.AddToActiveCrew(character);

            _characterList.SetCharacterSelected(character, true);
        }

        UpdateEncounterInfos();
    }

    /// <summary>
    /// Toggle the encounter details panel.
    /// </summary>
    public void OnDetailsClicked()
    {
        _crewDetails.ToggleEncounterDetails();
    }

    public void OnFightClicked()
    {
        // Blocker, disabled board and waiting indicator stop changes while the request is pending;
        // every non-success path in StartEncounter turns all three back.
        _blocker.gameObject.SetActive(true);

        _playerTeam.SetInputEnabled(false);
        _uiWaitingResponseComponent.EnableWaiting(true);

        // Hands the StartEncounter enumerator to a new Task.
        new Task(StartEncounter());
    }

    private IEnumerator StartEncounter()
    {
        // Yields one frame, so the service call happens after the blocking state set in
        // OnFightClicked has been in place for a frame.
        yield return null;

        var crew = DataManager.Instance.CurrentPlayer.Crew;

        ServiceLocator.Get<IEncounterService>().StartEncounter(_encounter, crew.ActiveCharacters, result =>
        {
            if (result == EncounterServiceResult.Success)
            {
                StartFight();
            }
            else if (result == EncounterServiceResult.NotEnoughEnergy)
            {
                DataTracker.Instance.OnNotEnoughEnergy();

                // Asks the store to cover the encounter's energy cost; on success OnFightClicked
                // reruns the whole flow, otherwise input is restored.
                _storeEventDispatcher.OnInsufficientFunds.Invoke(new Currency(0, 0, _encounter.EnergyCost),
                    fundsResult =>
                    {
                        if (fundsResult == InsufficientFundsResult.Success)
                        {
                            OnFightClicked();
                        }
                        else
                        {
                            _blocker.gameObject.SetActive(false);
                            _playerTeam.SetInputEnabled(true);
                            _uiWaitingResponseComponent.EnableWaiting(false);
                        }
                    });
            }
            else
            {
                _blocker.gameObject.SetActive(false);
                _playerTeam.SetInputEnabled(true);
                _uiWaitingResponseComponent.EnableWaiting(false);
            }
        });
    }

    // Do everything that the prefight view should do
    private void StartFight()
    {
        _uiWaitingResponseComponent.EnableWaiting(false);

        // The fight starts only with at least one active character on the board.
        if (DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters.Count() > 0)
        {
            _fightGlow.gameObject.SetActive(true);

            DataTracker.Instance.OnPrefightClosed(DesignOutcome.Start);

            // Disabling the back button keeps Close from running during the scene transition.
            BackButtonHandlerComponent.Instance.Enable(false);
            Messenger.Default.Send(new QuestStartedEvent(_encounter.Type));

            new Task(LoadNextScene());
        }
    }

    private IEnumerator LoadNextScene()
    {
        _prefightGround.AnimateFightStart();

        // Gives the ground's fight-start animation _transitionDelay seconds; the single-frame
        // yields around ShowLoadingScreen separate it by frames from the load call.
        yield return new WaitForSeconds(_transitionDelay);

        yield return null;
        LoadingScreenManager.Instance.ShowLoadingScreen();
        yield return null;
        yield return null;

        // Removed directly because this path never calls Close.
        BackButtonHandlerComponent.Instance.RemoveListener(this);
        TransitionManager.Instance.LoadEncounter(_encounter);
    }

    public void OnBackButton()
    {
        Close();
    }

    public void EnableScrollView( bool enable)
    {
        _characterList.SetScrollingEnabled(enable);
    }

    public void EnableFightButton(bool enable)
    {
        // Stored for UpdateAvailableSlots; when enabling, the button object is deactivated and
        // reactivated so its disable and enable handlers run.
        _fightButtonEnabled = enable;
        _fightButton.isEnabled = enable;

        if (enable)
        {
            _fightButton.gameObject.SetActive(false);
            _fightButton.gameObject.SetActive(true);
        }
    }
    public void EnableCancelButton(bool enable)
    {
        _cancelButton.isEnabled = enable;
    }

    public void EnableDifficultyButton(bool enable)
    {
        _difficultyButton.isEnabled = enable;
    }

    public void EnableBoardSlots(bool enable)
    {
        _playerTeam.SetInputEnabled(enable);
    }

    public void EnableTeamTooltips(bool enable, bool playerTeam)
    {
        // True affects tooltips on the player board and the character list, false those on the
        // enemy board; inactive children are included.
        if (playerTeam)
        {
            var toolTips = _playerTeam.GetComponentsInChildren<CharacterTooltipable>(true);
            foreach (var tt in toolTips)
            {
                tt.SetEnabled(enable);
            }

            var listToolTips = _characterList.GetComponentsInChildren<CharacterTooltipable>(true);
            foreach (var tt in listToolTips)
            {
                tt.SetEnabled(enable);
            }
        }
        else
        {
            var toolTips = _enemyTeam.GetComponentsInChildren<CharacterTooltipable>(true);
            foreach (var tt in toolTips)
            {
                tt.SetEnabled(enable);
            }
        }
    }

    public void EnableCharacters(bool enable, List<string> characterIdExceptions)
    {
        _characterList.EnableCharacters(enable, characterIdExceptions);
    }

    private void UpdateTip()
    {
        // Enemy factions and classes are collected here; allyFactions holds the enemies' factions.
        List<Faction> allyFactions = new List<Faction>();
        List<CharacterClass> enemyClasses = new List<CharacterClass>();

        List<Character> enemies = _encounter.Enemies.Select(enemy => enemy.Character).ToList();
        foreach (var enemy in enemies)
        {
            allyFactions.Add(enemy.Profile.Faction);
            enemyClasses.Add(enemy.Profile.Class);
        }

        var koreanInfos = ServiceLocator.Get<IDataService>().PrefightTips;
        // With no tip data the label keeps its current text.
        if (koreanInfos == null)
        {
            return;
        }

        List<PrefightTip> tips = koreanInfos.ToList();

        List<PrefightTip> relevantTips = new List<PrefightTip>();
        foreach (var tip in tips)
        {
            var characterProfile = tip.CharacterProfileInfo;

            // A tip is relevant if its profile's faction matches any enemy faction or its class
            // matches any enemy class.
            if (allyFactions.Contains(characterProfile.Faction) || enemyClasses.Contains(characterProfile.Class))
            {
                relevantTips.Add(tip);
            }
        }

        if (relevantTips.Count > 0)
        {
            // Random.Range with int bounds excludes the upper bound, so the index is 0 to Count-1;
            // with no relevant tip the label is left unchanged.
            _tipLabel.text = Localization.GetString(relevantTips[Random.Range(0, relevantTips.Count)].TipLocalizationKey);
        }
    }
}
