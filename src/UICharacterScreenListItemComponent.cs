/*
 * Wraps one character card as a list entry. Awake creates the card once and listens to its clicks,
 * and Init fills it for a character with locked or available styling. OnClicked re-raises a click
 * with this item as the argument unless EnableInput turned input off. Init can run many times on
 * one pooled instance, so each call resets the input flag and the locked/available visuals.
 */
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using PathologicalGames;
using UnityEngine;

public class UICharacterScreenListItemComponent : MonoBehaviour
{
    [SerializeField]
    private UICharacterCardComponent _characterCardPrefab;

    [SerializeField]
    private Transform _characterCardAnchor;

    [SerializeField]
    private GameObject _notifierGO;
    [SerializeField]
    private GameObject _unavailableGO;

    [SerializeField]
    private UILabel _shardsLabel;

    [SerializeField]
    private UIPanel _panel;

    [SerializeField]
    private float _lockedAlpha = 0.6f;

    private Character _character;
    private UICharacterCardComponent _characterCard;

    private UICharacterScreenListCharacterClickedEvent _clickedEvent = new UICharacterScreenListCharacterClickedEvent();
    public UICharacterScreenListCharacterClickedEvent ClickedEvent { get { return _clickedEvent; } }

    private bool _inputEnabled = true;

    private void Awake()
    {
        _characterCard = Instantiate(_characterCardPrefab) as UICharacterCardComponent;
        _characterCard.transform.ReParent(_characterCardAnchor);

        _characterCard.ClickedEvent.AddListener(OnClicked);
    }

    private void OnDestroy()
    {
        _characterCard.ClickedEvent.RemoveListener(OnClicked);
    }

    public void Init(Character character)
    {
        _character = character;
        _characterCard.Init(character, true);

        _inputEnabled = true;

        // A character not yet in the crew shows owned shards against the unlock cost, so 12 of 30
        // reads "12/30", and the panel drops to _lockedAlpha.
        if (_character.InCrew)
        {
            _unavailableGO.SetActive(false);
            _panel.alpha = 1f;
        }
        else
        {
            _characterCard.ShowStats(false);
            _unavailableGO.SetActive(true);
            _shardsLabel.text = string.Format("{0}/{1}", _character.Shards, _character.CharacterUpgradeRequirements.Unlock);
            _panel.alpha = _lockedAlpha;
        }

        // The notifier is set on both paths, so a reused item never keeps an earlier badge.
        _notifierGO.SetActive(_character.IsReadyToUpgrade());
    }

    private void OnClicked(UICharacterCardComponent card)
    {
        if (_inputEnabled)
        {
            _clickedEvent.Invoke(this);
        }
    }

    public Character Character { get { return _character; } }

    public void EnableInput(bool enable)
    {
        _inputEnabled = enable;
    }
}
