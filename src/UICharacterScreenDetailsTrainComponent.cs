using System.Collections;
using Lorrorio.Core;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using UnityEngine;

/// <summary>
/// The train tab of the character details: the character's level and its XP towards the next one,
/// raised with the xp packs of the pack view, and its rarity with its shards towards the next one,
/// raised with the rarity upgrade button once enough shards are owned. A level or a rarity gained
/// while the character is shown plays the level-up of the tavern model with a beam of light on the
/// tavern ground.
/// </summary>
public class UICharacterScreenDetailsTrainComponent : MonoBehaviour
{
    [SerializeField]
    private UIXpPackView _xpPackView;

    [Header("Level")]
    [SerializeField]
    private UILabel _levelLabel;
    [SerializeField]
    private UIStatBarComponent _xpBar;
    [SerializeField]
    private GameObject _levelCapGO;

    [Header("Rarity")]
    [SerializeField]
    private UIRarityPanelComponent _rarityPanel;
    [SerializeField]
    private UIShardsPanelComponent _shardsPanel;
    [SerializeField]
    private UIButton _rarityUpgradeButton;
    [SerializeField]
    private GameObject _rarityUpgradeNotifierGO;
    [SerializeField]
    private UIWaitingResponseComponent _waitingResponse;

    [Header("Level Up")]
    [SerializeField]
    private GameObject _beamPrefab;
    [SerializeField]
    private float _beamDuration = 2f;

    private Character _character;

    /// <summary>
    /// The level and rarity on display, to tell what UpdateCharacter brings.
    /// </summary>
    private int _shownLevel;
    private RarityLevel _shownRarity;

    private bool _rarityUpgradeEnabled = true;
    private bool _waitingForRarityUpgrade;

    private GameObject _beam;
    private Task _clearBeamTask;

    void OnDestroy()
    {
        ClearBeam();
    }

    public void Init(Character character)
    {
        _character = character;
        _xpPackView.Init(character);

        Refresh(false, false);
    }

    /// <summary>
    /// Shows the current state of the character given to Init, playing the level-up when it has
    /// gained a level or a rarity since it was last shown.
    /// </summary>
    public void UpdateCharacter()
    {
        _xpPackView.UpdateQuantity();

        bool levelGained = _character.Level > _shownLevel;
        bool rarityGained = _character.Rarity > _shownRarity;

        Refresh(true, rarityGained);

        if (rarityGained)
        {
            _rarityPanel.PlayFx(_character.Rarity);
        }

        if (levelGained || rarityGained)
        {
            PlayLevelUp();
        }
    }

    /// <summary>
    /// A crew member with the shards for its next rarity.
    /// </summary>
    public bool IsNotifierActive()
    {
        return _character != null && _character.InCrew && _character.IsReadyToShardUpgrade();
    }

    public void EnableRarityUpgrade(bool enable)
    {
        _rarityUpgradeEnabled = enable;
        UpdateRarityUpgradeButton();
    }

    /// <summary>
    /// Removes the level-up beam from the tavern, if one is showing.
    /// </summary>
    public void ClearBeam()
    {
        if (_clearBeamTask != null)
        {
            _clearBeamTask.Stop();
            _clearBeamTask = null;
        }

        if (_beam != null)
        {
            Destroy(_beam);
            _beam = null;
        }
    }

    public void OnRarityUpgradeClicked()
    {
        if (!CanUpgradeRarity())
        {
            return;
        }

        Character character = _character;

        // Input is blocked for the whole screen until the service answers, so the upgrade cannot
        // be asked for twice.
        SetWaiting(true);

        ServiceLocator.Get<IGameLogicService>().CharacterUpgrade(character, result =>
        {
            SetWaiting(false);

            if (result == GameLogicResult.Success)
            {
                DataTracker.Instance.OnRarityLevelUp(character);
            }
        });
    }

    /// <summary>
    /// The XP bar fills up to its new value when animated (and the tab is on show); the rarity gem
    /// of a new rarity pulses when animated.
    /// </summary>
    private void Refresh(bool animateXp, bool animateRarity)
    {
        _shownLevel = _character.Level;
        _shownRarity = _character.Rarity;

        _levelLabel.text = Localization.GetString("UI_Level_Abbr_loc") + " " + _character.Level;

        int levelCap = DataManager.Instance.GameConfiguration.RewardsConfiguration.GetCharacterLevelCapForRank(DataManager.Instance.CurrentPlayer.Progression.Rank);
        bool capped = _character.Level >= levelCap;
        _levelCapGO.SetActive(capped);

        if (capped)
        {
            _xpBar.MaxValue = 1;
            _xpBar.SetStat(1);
        }
        else
        {
            // XpForNextLevel counts down from the full amount of the level.
            int levelXp = DataManager.Instance.DesignConfiguration.GetXpForNextLevel(_character.Level);
            _xpBar.MaxValue = levelXp;
            _xpBar.SetStat(levelXp - _character.XpForNextLevel, animateXp && _xpBar.gameObject.activeInHierarchy);
        }

        _rarityPanel.SetCharacter(_character, animateRarity);
        _shardsPanel.Set(_character);

        UpdateRarityUpgradeButton();
    }

    private bool CanUpgradeRarity()
    {
        return _rarityUpgradeEnabled && !_waitingForRarityUpgrade && _character != null
            && _character.ServerItem != null && IsNotifierActive();
    }

    private void UpdateRarityUpgradeButton()
    {
        if (_character == null)
        {
            return;
        }

        _rarityUpgradeButton.isEnabled = CanUpgradeRarity();
        _rarityUpgradeNotifierGO.SetActive(IsNotifierActive());
    }

    private void SetWaiting(bool waiting)
    {
        _waitingForRarityUpgrade = waiting;

        RegisterComponent.GetGameObject("CharacterScreenInputBlocker").SetActive(waiting);
        _waitingResponse.EnableWaiting(waiting);

        UpdateRarityUpgradeButton();
    }

    private void PlayLevelUp()
    {
        UITavern tavern = RegisterComponent.GetComponent<UITavern>("Tavern3D");
        if (tavern != null)
        {
            tavern.CharacterLevelUp(true);
        }

        ClearBeam();

        if (_beamPrefab == null)
        {
            return;
        }

        _beam = Instantiate(_beamPrefab) as GameObject;
        _beam.transform.ReParent(RegisterComponent.GetComponent<Transform>("TavernGround"));

        foreach (ParticleSystem particles in _beam.GetComponentsInChildren<ParticleSystem>())
        {
            particles.Play();
        }

        _clearBeamTask = new Task(ClearBeamAfterDelay());
    }

    private IEnumerator ClearBeamAfterDelay()
    {
        yield return new WaitForSeconds(_beamDuration);

        // The task is done: ClearBeam must not stop it while it is the one calling.
        _clearBeamTask = null;
        ClearBeam();
    }
}
