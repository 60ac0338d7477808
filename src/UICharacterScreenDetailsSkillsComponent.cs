using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Store;
using UnityEngine;

/// <summary>
/// The skills tab of the character details: one slot per ability of the character (melee, ranged,
/// special, faction) with its skill level. The selected slot shows its skill's description, and the
/// upgrade button buys the skill's next level, which the character's level must have reached: entry
/// n of the skill's CharacterLevelRequirements is the character level for skill level n + 1, and a
/// skill at the end of the list is maxed. The purchase goes through IGameCurrencyPurchaseService;
/// when the player lacks the funds, the store opens.
/// </summary>
public class UICharacterScreenDetailsSkillsComponent : MonoBehaviour
{
    [Serializable]
    public class SkillSlot
    {
        public AbilityType AbilityType;
        public UICharacterAttributeComponent Attribute;
        public UIButton Button;
        public GameObject SelectedGO;
        public GameObject NotifierGO;
    }

    [SerializeField]
    private List<SkillSlot> _skillSlots;

    [SerializeField]
    private UILabel _skillDescriptionLabel;

    [SerializeField]
    private UIButton _upgradeButton;

    [SerializeField]
    private UIWaitingResponseComponent _waitingResponse;

    private IStoreEventDispatcher _storeEventDispatcher;

    private Character _character;
    private AbilityType _selectedAbility;

    private bool _upgradeButtonEnabled = true;
    private bool _waitingForUpgrade;

    /// <summary>
    /// Set by the store context; opens the store when an upgrade lacks funds.
    /// </summary>
    public IStoreEventDispatcher StoreEventDispatcher
    {
        get { return _storeEventDispatcher; }
        set { _storeEventDispatcher = value; }
    }

    void Awake()
    {
        foreach (SkillSlot slot in _skillSlots)
        {
            AbilityType abilityType = slot.AbilityType;
            slot.Button.onClick.Add(new EventDelegate(() => OnSkillSlotClicked(abilityType)));
        }
    }

    void OnDestroy()
    {
        foreach (SkillSlot slot in _skillSlots)
        {
            slot.Button.onClick.Clear();
        }
    }

    /// <summary>
    /// A new character starts with its first slot selected.
    /// </summary>
    public void Init(Character character)
    {
        _character = character;
        _selectedAbility = _skillSlots.Count > 0 ? _skillSlots[0].AbilityType : AbilityType.None;

        Refresh();
    }

    /// <summary>
    /// Shows the current state of the character given to Init, keeping the selection.
    /// </summary>
    public void UpdateCharacter()
    {
        Refresh();
    }

    /// <summary>
    /// A skill whose next level the character can buy now.
    /// </summary>
    public bool IsNotifierActive()
    {
        return _character != null && _skillSlots.Any(slot => CanUpgrade(slot.AbilityType));
    }

    /// <summary>
    /// The skills listed as exceptions get the opposite state to the others.
    /// </summary>
    public void EnableSkills(bool enable, List<AbilityType> skillExceptions)
    {
        foreach (SkillSlot slot in _skillSlots)
        {
            bool isException = skillExceptions != null && skillExceptions.Contains(slot.AbilityType);
            slot.Button.isEnabled = isException ? !enable : enable;
        }
    }

    public void EnableUpgradeButton(bool enable)
    {
        _upgradeButtonEnabled = enable;
        UpdateUpgradeButton();
    }

    public void OnUpgradeClicked()
    {
        if (!_upgradeButtonEnabled || _waitingForUpgrade || !CanUpgrade(_selectedAbility))
        {
            return;
        }

        // The service never answers for a character the server does not know yet.
        if (_character.ServerItem == null)
        {
            return;
        }

        Character character = _character;
        AbilityType abilityType = _selectedAbility;
        Skill skill = GetSkill(character, abilityType);

        // Input is blocked for the whole screen until the service answers, so the level cannot be
        // bought twice.
        SetWaiting(true);

        ServiceLocator.Get<IGameCurrencyPurchaseService>().PurchaseSkillUpgrade(character, skill.Id, abilityType, result =>
        {
            SetWaiting(false);

            if (result.Succeeded)
            {
                DataTracker.Instance.OnSkillUpgrade(character, abilityType, character.GetSkillLevel(abilityType));
                Messenger.Default.Send(new CharacterSkillUpgradedEvent());
            }
            else if (result.ErrorCode == GameCurrencyPurchaseResult.PurchaseErrorCode.InsufficientFunds)
            {
                if (_storeEventDispatcher != null)
                {
                    _storeEventDispatcher.OnOpenStoreClicked.Invoke(StoreLocation.SkillUpgrade);
                }
            }

            if (character == _character)
            {
                Refresh();
            }
        });
    }

    private void OnSkillSlotClicked(AbilityType abilityType)
    {
        _selectedAbility = abilityType;
        Refresh();
    }

    private void Refresh()
    {
        if (_character == null)
        {
            return;
        }

        foreach (SkillSlot slot in _skillSlots)
        {
            slot.Attribute.InitAbility(slot.AbilityType, _character.GetSkillLevel(slot.AbilityType));
            slot.SelectedGO.SetActive(slot.AbilityType == _selectedAbility);
            slot.NotifierGO.SetActive(CanUpgrade(slot.AbilityType));
        }

        Skill skill = GetSkill(_character, _selectedAbility);
        if (skill == null)
        {
            _skillDescriptionLabel.text = string.Empty;
        }
        else
        {
            // The character level the next skill level asks for is shown while it is not reached.
            int level = _character.GetSkillLevel(_selectedAbility);
            int requiredLevel = GetRequiredCharacterLevel(skill, level);
            int shownRequirement = requiredLevel > _character.Level ? requiredLevel : -1;
            _skillDescriptionLabel.text = SkillHelper.GetSkillFormatted(skill, level, false, shownRequirement);
        }

        UpdateUpgradeButton();
    }

    private void UpdateUpgradeButton()
    {
        _upgradeButton.isEnabled = _upgradeButtonEnabled && !_waitingForUpgrade && _character != null && CanUpgrade(_selectedAbility);
    }

    private void SetWaiting(bool waiting)
    {
        _waitingForUpgrade = waiting;

        RegisterComponent.GetGameObject("CharacterScreenInputBlocker").SetActive(waiting);
        _waitingResponse.EnableWaiting(waiting);

        UpdateUpgradeButton();
    }

    private bool CanUpgrade(AbilityType abilityType)
    {
        Skill skill = GetSkill(_character, abilityType);
        if (skill == null)
        {
            return false;
        }

        int requiredLevel = GetRequiredCharacterLevel(skill, _character.GetSkillLevel(abilityType));
        return requiredLevel >= 0 && _character.Level >= requiredLevel;
    }

    /// <summary>
    /// The character level that skill level skillLevel + 1 asks for; -1 when the skill is maxed.
    /// </summary>
    private static int GetRequiredCharacterLevel(Skill skill, int skillLevel)
    {
        List<int> requirements = skill.SkillLevelsInfo == null ? null : skill.SkillLevelsInfo.CharacterLevelRequirements;
        if (requirements == null || skillLevel < 0 || skillLevel >= requirements.Count)
        {
            return -1;
        }

        return requirements[skillLevel];
    }

    /// <summary>
    /// The skill of the character's tile of that ability; null when it has none.
    /// </summary>
    private static Skill GetSkill(Character character, AbilityType abilityType)
    {
        if (character == null || character.OffensiveSkills == null || character.OffensiveSkills.TileDistribution == null)
        {
            return null;
        }

        TileWeight tile = character.OffensiveSkills.TileDistribution.FirstOrDefault(t => t.Type != null && t.Type.AbilityType == abilityType);
        return tile == null ? null : tile.Type.Skill;
    }
}
