/*
 * Displays one gear-set slot of a character as a weapon card. Init stores the requirement and slot
 * index, works out whether the slot is already equipped, and looks up the matching gear in the
 * current player's inventory. It then shows either a cleared equipped state or an owned/needed
 * counter with a dimmed card. Card clicks are re-raised with this item unless input is off.
 * CanEquip, Equipped and Gear only hold meaningful values after Init.
 */
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class UICharacterScreenListWeaponSetItemClickedEvent : UnityEngine.Events.UnityEvent<UICharacterScreenWeaponSetItemComponent> { }

public class UICharacterScreenWeaponSetItemComponent : MonoBehaviour
{
    [SerializeField]
    private float _cardAlphaIfNotReady;

    [SerializeField]
    private Transform _weaponCardAnchor;

    [SerializeField]
    private GameObject _selectedGO;

    [SerializeField]
    private GameObject _notifierGO;

    [SerializeField]
    private UILabel _counterLabel;

    [SerializeField]
    private UIWeaponCardComponent _weaponCardPrefab;

    private UIWeaponCardComponent _weaponCard;
    private GearSetRequirement _gearSetRequirement;
    private Gear _gear;
    private int _gearSetIndex;

    private bool _equipped;

    private UICharacterScreenListWeaponSetItemClickedEvent _clickedEvent = new UICharacterScreenListWeaponSetItemClickedEvent();
    public UICharacterScreenListWeaponSetItemClickedEvent ClickedEvent { get { return _clickedEvent; } }

    private bool _inputEnabled = true;

    public GearSetRequirement GearSetRequirement { get { return _gearSetRequirement; } }
    public int GearSetIndex { get { return _gearSetIndex; } }

    private void Awake()
    {
        _weaponCard = Instantiate(_weaponCardPrefab) as UIWeaponCardComponent;
        _weaponCard.transform.ReParent(_weaponCardAnchor);
        _weaponCard.ClickedEvent.AddListener(OnClicked);
    }

    private void OnDestroy()
    {
        _weaponCard.ClickedEvent.RemoveListener(OnClicked);
    }

    public void Init(Character character, GearSetRequirement gearSetRequirement, int gearSetIndex, bool forceShowEquipped = false)
    {
        _gearSetRequirement = gearSetRequirement;
        _gearSetIndex = gearSetIndex;

        _inputEnabled = true;

        _weaponCard.Init(gearSetRequirement.WeaponType, gearSetRequirement.RarityLevel);

        // The slot counts as equipped when the progression list has an entry at this index and it
        // is true, or when forced. For example, a two-entry list with index 3 counts as not
        // equipped unless forceShowEquipped is set.
        _equipped = (character.CurrentGearSetProgression != null && character.CurrentGearSetProgression.Count > gearSetIndex && character.CurrentGearSetProgression[gearSetIndex]) || forceShowEquipped;

        _gear = DataManager.Instance.CurrentPlayer.Inventory.GetGear(gearSetRequirement.WeaponType, gearSetRequirement.RarityLevel);

        if (_equipped)
        {
            _notifierGO.SetActive(false);
            _counterLabel.text = string.Empty;
        }
        else
        {
            _counterLabel.text = string.Format("{0}/{1}", _gear.Quantity, gearSetRequirement.Quantity);
            _notifierGO.SetActive(CanEquip());
            _weaponCard.SetAlpha(_cardAlphaIfNotReady);
        }
    }

    private void OnClicked(UIWeaponCardComponent card)
    {
        if (_inputEnabled)
        {
            _clickedEvent.Invoke(this);
        }
    }

    public void SetSelected(bool selected)
    {
        _selectedGO.SetActive(selected);
    }

    public bool CanEquip()
    {
        // Needs enough owned gear and a slot not already equipped; 3 owned against 5 needed gives
        // false, as does any equipped slot.
        return _gear.Quantity >= _gearSetRequirement.Quantity && !_equipped;
    }

    public bool Equipped { get { return _equipped; } }

    public Gear Gear { get { return _gear; } }

    public void EnableInput(bool enable)
    {
        _inputEnabled = enable;
    }
}
