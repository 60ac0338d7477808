/*
 * Runs the full-screen crew panel, which switches between a sortable list of characters and a
 * details view of one crew member, and shows the tavern scene while it is open. RefreshCharacters
 * builds the roster and OrderList sorts it by two criteria that the list's order buttons cycle
 * through. Selecting a crew member hands the details view the recruited characters in list order,
 * and its back event returns to the list. OpenInternal registers for crew updates and
 * CloseInternal removes that registration; while registered, an update refreshes whichever view
 * _inList marks as visible.
 */
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;

using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

public class UICharacterScreenComponent : UIBaseFullscreenPanelComponent
{
    [SerializeField]
    private UICharacterScreenListComponent _characterList;
    [SerializeField]
    private UICharacterScreenDetailsComponent _characterDetails;

    /// <summary>
    /// Primary sort key, applied last in OrderList; the button cycles Faction, Class, Recruited,
    /// NotRecruited and back to Faction.
    /// </summary>
    enum OrderA
    {
        Faction,
        Class,
        Recruited,
        NotRecruited
    }

    /// <summary>
    /// Secondary sort key, applied first in OrderList so it only decides order among characters
    /// equal on OrderA; cycles Name, Power, Rarity.
    /// </summary>
    enum OrderB
    {
        Name,
        Power,
        Rarity
    }
    
    /// <summary>
    /// Default view: recruited characters first, each group by descending power.
    /// </summary>
    private OrderA _orderA = OrderA.Recruited;
    private OrderB _orderB = OrderB.Power;

    /// <summary>
    /// After OrderList this is a lazy LINQ query, so the sort runs again each time a consumer
    /// enumerates it.
    /// </summary>
    private IEnumerable<Character> _allCharacters;
    /// <summary>
    /// True while the list is visible and false while details are shown; OnPlayerCrewUpdatedEvent
    /// uses it to pick which view to refresh.
    /// </summary>
    private bool _inList;

    public override MenuType MenuType
    {
        get { return MenuType.Crew; }
    }

    /// <summary>
    /// Each listener added here is removed in OnDestroy.
    /// </summary>
    void Awake()
    {
        _characterList.CharacterSelectedEvent.AddListener(OnCharacterSelected);
        _characterList.OrderAEvent.AddListener(OnOrderAEvent);
        _characterList.OrderBEvent.AddListener(OnOrderBEvent);

        _characterDetails.BackEvent.AddListener(OnCharacterDetailsBackEvent);
    }

    protected override void Start()
    {
        base.Start();
        // Keeps the tavern scene hidden until the panel is opened.
        SetTavernEnabled(false);
    }

    void OnDestroy()
    {
        _characterList.CharacterSelectedEvent.RemoveListener(OnCharacterSelected);
        _characterList.OrderAEvent.RemoveListener(OnOrderAEvent);
        _characterList.OrderBEvent.RemoveListener(OnOrderBEvent);

        _characterDetails.BackEvent.RemoveListener(OnCharacterDetailsBackEvent);

        // Drops any messenger registration still held if the panel is destroyed while open.
        Messenger.Default.Unregister(this);
    }

    protected override void OpenInternal()
    {
        // The roster is rebuilt on every open so it reflects the current crew, and the panel
        // always starts in list view.
        RefreshCharacters();

        _characterList.Show(_allCharacters);
        UpdateOrderAText();
        UpdateOrderBText();

        _characterDetails.Hide();
        _inList = true;

        SetTavernEnabled(true);

        // Paired with the unregister in CloseInternal.
        Messenger.Default.Register<OnPlayerCrewUpdatedEvent>(this, OnPlayerCrewUpdatedEvent);
        RegisterComponent.GetComponent<UITavern>("Tavern3D").SwitchCamForCharacterScreen();

        RegisterComponent.GetGameObject("CharacterScreenInputBlocker").SetActive(false);
    }

    protected override void CloseInternal()
    {
        SetTavernEnabled(false);

        Messenger.Default.Unregister<OnPlayerCrewUpdatedEvent>(this, OnPlayerCrewUpdatedEvent);
    }

    private void RefreshCharacters()
    {
        // Crew sorted by power, then rarity; ToList fixes the result so the Any checks below scan
        // a list instead of re-sorting each time.
        IEnumerable<Character> crewCharacters =
            DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters
                .OrderByDescending(c => c.TotalPOW)
                .ThenByDescending(c => c.Rarity).ToList();

        List<string> unlockedCharactersNames = DataManager.Instance.CurrentPlayer.Progression.UnlockedCharactersNames;
        IEnumerable<Character> lockedCharacters = DataManager.Instance.CurrentPlayer.Crew.LockedCharacters;

        // Remaining database characters that are available or unlocked by name, excluding by Id
        // anyone already in the crew or locked lists so nobody appears twice.
        IEnumerable<Character> characters =
            DataManager.Instance.CharacterDatabase.Characters.Where(
                c =>
                    (c.IsAvailable || unlockedCharactersNames.Contains(c.Name)) &&
                    !crewCharacters.Any(d => d.Id == c.Id) &&
                    !lockedCharacters.Any(d => d.Id == c.Id));

        // Built as crew, then locked, then the rest; because OrderList uses stable sorts, this
        // order survives among characters tied on both keys.
        List<Character> allCharacters = new List<Character>();

        allCharacters.AddRange(crewCharacters);
        allCharacters.AddRange(lockedCharacters);
        allCharacters.AddRange(characters);


        _allCharacters = allCharacters;


        OrderList();
    }

    private void OrderList()
    {
        // OrderBy is stable, so sorting by OrderB first and OrderA second makes OrderA primary and
        // OrderB the tiebreak. Example with Recruited and Power: crew members come first, each
        // group in descending TotalPOW.
        switch(_orderB)
        {
            case OrderB.Name:
                _allCharacters = _allCharacters.OrderBy(c => Localization.GetString(c.Localization.Name));
                break;
            case OrderB.Power:
                _allCharacters = _allCharacters.OrderByDescending(c => c.TotalPOW);
                break;
            case OrderB.Rarity:
                _allCharacters = _allCharacters.OrderByDescending(c => c.Rarity);
                break;
        }

        switch(_orderA)
        {
            case OrderA.Faction:
                _allCharacters = _allCharacters.OrderBy(c => Localization.GetString(c.Profile.Faction.Localization.Name));
                break;
            case OrderA.Class:
                _allCharacters = _allCharacters.OrderBy(c => Localization.GetString(c.Profile.Class.LocalizationKey));
                break;
            case OrderA.Recruited:
                // false sorts before true, so the key !InCrew puts crew members first.
                _allCharacters = _allCharacters.OrderBy(c => !c.InCrew);
                break;
            case OrderA.NotRecruited:
                // Key InCrew puts characters outside the crew first.
                _allCharacters = _allCharacters.OrderBy(c => c.InCrew);
                break;
        }
    }

    /// <summary>
    /// Crew members open details with only the recruited characters, in the current sort order, so
    /// previous and next in the details view step through the list order. Other characters raise
    /// the recruit event instead.
    /// </summary>
    private void OnCharacterSelected(Character character)
    {
        if (character.InCrew)
        {
            _characterList.Hide();
            _characterDetails.Show(character, _allCharacters.Where(c => c.InCrew).ToList());
            _inList = false;
        }
        else
        {
            _worldMapEventDispatcher.OnRecruitCharacter.Invoke();
        }
    }

    private void OnOrderAEvent()
    {
        // Advances to the next OrderA in the cycle, then updates the label, re-sorts and pushes
        // the new order to the list.
        switch (_orderA)
        {
            case OrderA.Faction:
                _orderA = OrderA.Class;
                break;
            case OrderA.Class:
                _orderA = OrderA.Recruited;
                break;
            case OrderA.Recruited:
                _orderA = OrderA.NotRecruited;
                break;
            case OrderA.NotRecruited:
                _orderA = OrderA.Faction;
                break;
        }

        UpdateOrderAText();
        OrderList();
        _characterList.UpdateCharacterList(_allCharacters);
    }

    private void OnOrderBEvent()
    {
        // Same cycling as OnOrderAEvent, for the secondary key.
        switch(_orderB)
        {
            case OrderB.Name:
                _orderB = OrderB.Power;
                break;
            case OrderB.Power:
                _orderB = OrderB.Rarity;
                break;
            case OrderB.Rarity:
                _orderB = OrderB.Name;
                break;
        }

        UpdateOrderBText();
        OrderList();
        _characterList.UpdateCharacterList(_allCharacters);
    }

    private void UpdateOrderAText()
    {
        // Stays empty only for a value the switch does not cover.
        string textA = string.Empty;
        switch (_orderA)
        {
            case OrderA.Faction:
                textA = Localization.GetString("UI_Crew_Filter_Faction");
                break;
            case OrderA.Class:
                textA = Localization.GetString("UI_Crew_Filter_Class");
                break;
            case OrderA.Recruited:
                textA = Localization.GetString("UI_Crew_Filter_Recruited");
                break;
            case OrderA.NotRecruited:
                textA = Localization.GetString("UI_Crew_Filter_NotRecruited");
                break;
        }

        _characterList.SetOrderAText(textA);
    }
    
    private void UpdateOrderBText()
    {
        string textB = string.Empty;
        switch (_orderB)
        {
            case OrderB.Name:
                textB = Localization.GetString("UI_Crew_Filter_Alphabetical");
                break;
            case OrderB.Power:
                textB = Localization.GetString("UI_Crew_Filter_Power");
                break;
            case OrderB.Rarity:
                textB = Localization.GetString("UI_Crew_Filter_Rarity");
                break;
        }

        _characterList.SetOrderBText(textB);
    }

    private void OnCharacterDetailsBackEvent()
    {
        // Reuses the roster as last built and sorted; no re-sort is needed.
        _characterList.Show(_allCharacters);
        _characterDetails.Hide();
        _inList = true;
    }

    private void SetTavernEnabled(bool enabled)
    {
        // Both tavern objects are toggled together.
        RegisterComponent.GetGameObject("Tavern3D").SetActive(enabled);
        RegisterComponent.GetGameObject("TavernGeo3D").SetActive(enabled);
    }

    private void OnPlayerCrewUpdatedEvent(OnPlayerCrewUpdatedEvent eventData)
    {
        // Updates for other players are ignored. The details view keeps the list it got in Show
        // and only re-reads its current character.
        if (eventData.Player == DataManager.Instance.CurrentPlayer)
        {
            RefreshCharacters();

            if (_inList)
            {
                _characterList.UpdateCharacterList(_allCharacters);
            }
            else
            {
                _characterDetails.UpdateSections();
            }
        }
    }
}
