/*
 * Builds one loot-pack row in the gacha store list and runs its drawer of purchase options, which
 * can open and close. Init looks up the player's pack by id and fills in the title, the key count,
 * the preview icons or texture, and the rarity art. It also creates one option per default
 * purchase option and shows the special option row when there is one. Opening and closing the
 * drawer tween a single height value through SetDrawerOpening, while ResizeCollider keeps the
 * row's hit area in step. Option clicks are passed upward with the pack attached, and Update
 * counts down to the event end, then disables the options.
 */
using UnityEngine;

using System;
using System.Linq;
using System.Collections.Generic;
using Lorrorio.AssetBundles;
using Lorrorio.Localization;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;

public class UIGatchaListSlotComponent : MonoBehaviour
{
    #region Bindings
    [SerializeField]
    private UIGatchaPackOption _optionsPrefab = null;
    [SerializeField]
    private UIPanel _dropDownMenu = null;
    [SerializeField]
    private GameObject _drawer = null;
    [SerializeField]
    private UIGrid _drawerGrid = null;
    [SerializeField]
    private GameObject[] _backgrounds = null;
    [SerializeField]
    private GameObject[] _arrows = null;
    [SerializeField]
    private UILabel _keyCounterLabel = null;
    [SerializeField]
    private UISprite _keyIcon = null;
    [SerializeField]
    private UILabel _titleLabel = null;
    [SerializeField]
    private UILabel _timerLabel = null;
    [SerializeField]
    private UILabel _descriptionLabel = null;
    [SerializeField]
    private UIGatchaPackOption _lootFree = null;
    [SerializeField]
    private GameObject _displayCharacter = null;
    [SerializeField]
    private GameObject _displayWeapon = null;
    [SerializeField]
    private GameObject _displayMixed = null;
    [SerializeField]
    private GameObject _displayTextureRoot = null;
    [SerializeField]
    private UITexture _displayTexture = null;
    #endregion

    #region Events
    /// <summary>
    /// Raised by BuyPack with this row's pack, the chosen option, and whether that option expects a
    /// free claim. The empty default handler means it can be raised without a null check.
    /// </summary>
    public event Action<LootPack, LootPackOption, bool> PurchasePackClicked = (a, b, c) => { };
    #endregion

    #region Methods
    #endregion

    #region Getters/Setters
    public LootPack LootPack
    {
        get
        {
            return _lootPack;
        }
    }
    /// <summary>
    /// True only after an opening tween completes, and ToggleDrawer reads it to choose between
    /// opening and closing.
    /// </summary>
    public bool DrawerOpened
    {
        get
        {
            return _drawerOpened;
        }
    }
    #endregion

    #region Variables
    private List<UIGatchaPackOption> _lootOptions = new List<UIGatchaPackOption>();

    private UITable _uiTable = null;
    private GameObject _arrow = null;

    /// <summary>
    /// Captured in Init before any special-option shift. SetDrawerOpening always offsets from this
    /// value, so repeated tween updates do not pile up.
    /// </summary>
    private Vector3 _arrowStartPosition = Vector3.zero;
    /// <summary>
    /// Full clip region of the drop-down panel as read in Awake. SetDrawerOpening shrinks a copy of
    /// it and never changes the stored value.
    /// </summary>
    private Vector4 _drawerClipBaseClipRegion;

    /// <summary>
    /// Set while an open or close tween runs, so a toggle during that time is ignored. The tween
    /// completion handlers clear it.
    /// </summary>
    private bool _isInDrawerAnimation = false;

    private bool _drawerLocked = false;

    private Vector3 _colliderCenter;
    private Vector3 _colliderSize;

    private LootPack _lootPack;

    private bool _hasSpecial = false;

    private float _timerUpdateDelay = 5f;
    #endregion

    #region Unity
    #endregion

    #region Actions
    private bool _drawerOpened = false;

    private DateTime? _endTime;
    /// <summary>
    /// Starts at zero, so the first Update after Init refreshes the timer at once. After each
    /// refresh it is reset to _timerUpdateDelay.
    /// </summary>
    private float _timeForNextTimeUpdate;
    /// <summary>
    /// Once true, the timer stops updating and OpenDrawer refuses to open. Nothing in this class
    /// sets it back to false.
    /// </summary>
    private bool _ended = false;
    #endregion

    #region Coroutines
    #endregion

    /// <summary>
    /// Reads the collider and clip baselines before Init moves the drop-down or SetDrawerOpening
    /// rewrites its clip region.
    /// </summary>
    private void Awake()
    {
        _colliderSize = gameObject.GetComponent<BoxCollider>().size;
        _colliderCenter = gameObject.GetComponent<BoxCollider>().center;

        _drawerClipBaseClipRegion = _dropDownMenu.baseClipRegion;
    }

    public void Init(StoreLootpack lootPack, UITable uiTable)
    {
        // The rest of Init uses the found pack directly, so the store pack id must match one of
        // the player's current packs.
        _lootPack = DataManager.Instance.LootDatabase.GetCurrentPlayerLootPacks().FirstOrDefault(p => p.Id == lootPack.PackId);
        _uiTable = uiTable;

        // A null end date means the pack has no time limit: the label is blanked and UpdateTimer
        // does nothing.
        _endTime = DataManager.Instance.EventDatabase.GetEndDateForEvent(lootPack.PackId);
        if (!_endTime.HasValue)
            _timerLabel.text = string.Empty;

        // There are two slots, one per preview id. A character id becomes that character's gacha
        // portrait name, and any other id is kept as-is as a gear visual id. The preview ids must
        // therefore number at most two.
        bool[] isCharacterIcon = new bool[2];
        int idx = 0;
        var displayIconsInfo = new string[2];

        _keyIcon.spriteName = _lootPack.KeySpriteName;

        // Shows the player's balance of the special option's custom currency, for example 3
        // becomes x3. A zero or missing balance, or no custom currency, leaves the counter blank.
        if (lootPack.SpecialPurchaseOption != null && lootPack.SpecialPurchaseOption.CustomCurrencyType != null)
        {
            int currency = 0;
            DataManager.Instance.CurrentPlayer.Inventory.Currency.CustomCurrencies.TryGetValue(lootPack.SpecialPurchaseOption.CustomCurrencyType, out currency);

            if (currency > 0)
                _keyCounterLabel.text = "x" + currency;
            else
                _keyCounterLabel.text = string.Empty;
        }
        else
            _keyCounterLabel.text = string.Empty;

        foreach (var it in _lootPack.PreviewContentIds)
        {
            Character character = DataManager.Instance.CharacterDatabase.GetCharacterById(it);
            if (character != null)
            {
                isCharacterIcon[idx] = true;
                displayIconsInfo[idx] = character.Skin.GachaPortrait;
            }
            else
            {
                displayIconsInfo[idx] = it;
                isCharacterIcon[idx] = false;
            }
            idx++;
        }

        _displayTextureRoot.SetActive(false);
        GameObject displayRoot = null;
        // A named preview texture replaces the icon layouts. In that case displayRoot stays null
        // and the icon loop below is skipped.
        if (!string.IsNullOrEmpty(_lootPack.PreviewTextureName))
        {
            _displayTextureRoot.SetActive(true);
            _displayTexture.mainTexture = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Textures, _lootPack.PreviewTextureName, typeof(Texture)) as Texture;
        }
        else
        {
            // Character plus character picks the character layout, and character plus anything
            // else picks the mixed layout. A non-character first slot picks the weapon layout
            // whatever the second slot holds.
            if (isCharacterIcon[0])
            {
                if (isCharacterIcon[1])
                    displayRoot = _displayCharacter;
                else
                    displayRoot = _displayMixed;
            }
            else
                displayRoot = _displayWeapon;

            _displayCharacter.SetActive(displayRoot == _displayCharacter);
            _displayMixed.SetActive(displayRoot == _displayMixed);
            _displayWeapon.SetActive(displayRoot == _displayWeapon);
        }

        idx = 0;
        if (displayRoot != null)
        {
            // The layout's children are matched to the slots in order, so the chosen layout may
            // have at most two children.
            foreach (Transform t in displayRoot.transform)
            {
                // Character slots load a portrait texture. Gear slots use a sprite from the weapon
                // type's atlas, and an id that is not a gear visual hides the sprite instead.
                if (isCharacterIcon[idx])
                    t.GetComponent<UITexture>().mainTexture = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Textures, displayIconsInfo[idx], typeof(Texture)) as Texture;
                else
                {
                    string iconName;
                    var gearVisual = SingletonBehaviour<ComponentManager>.Instance.GetComponent<GearVisual>(displayIconsInfo[idx]);
                    if (gearVisual != null)
                    {
                        var weaponType = DataManager.Instance.GearVisualDatabase.GetWeaponTypeForGearVisual(gearVisual);
                        if (weaponType != null)
                        {
                            iconName = DataManager.Instance.GearVisualDatabase.GetGearVisualById(displayIconsInfo[idx]).Icon;
                            UIAtlas uia = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.UI, weaponType.IconAtlas, typeof(UIAtlas)) as UIAtlas;
                            t.GetComponent<UISprite>().atlas = uia;
                            t.GetComponent<UISprite>().spriteName = iconName;
                        }
                    }
                    else
                        t.GetComponent<UISprite>().enabled = false;
                }
                idx++;
            }
        }

        // The rarity's integer value selects the art tier as value / 2, so 0 or 1 selects tier 0
        // and 4 or 5 selects tier 2.
        int backgroundIndex = (int)_lootPack.RarityLevel;

        if (_lootPack.LocalizationInfo != null)
        {
            _descriptionLabel.text = Localization.GetString(_lootPack.LocalizationInfo.Description);
            _titleLabel.text = Localization.GetString(_lootPack.LocalizationInfo.Name);
        }

        // Shows exactly one arrow and its two backgrounds, at indexes i and i + 3. _backgrounds
        // therefore needs three more entries than _arrows, and the rarity must match an arrow
        // because SetDrawerOpening uses _arrow.
        for (int i = 0; i < _arrows.Length; ++i)
        {
            if (backgroundIndex / 2 == i)
            {
                _arrow = _arrows[i];
                _arrowStartPosition = _arrow.transform.localPosition;
                _arrows[i].SetActive(true);
                _backgrounds[i].SetActive(true);
                _backgrounds[i + 3].SetActive(true);
            }
            else
            {
                _arrows[i].SetActive(false);
                _backgrounds[i].SetActive(false);
                _backgrounds[i + 3].SetActive(false);
            }
        }

        // Each default option gets its own prefab instance under the drawer grid. Its clicks go
        // through BuyPack, and OnDestroy unsubscribes them.
        foreach (var option in lootPack.DefaultPurchaseOptions)
        {
            UIGatchaPackOption g = GameObject.Instantiate(_optionsPrefab) as UIGatchaPackOption;
            g.SetOptionEnabled(true);
            g.transform.ReParent(_drawerGrid.gameObject);
            g.PurchasePackClicked += BuyPack;
            g.Init(option);
            _lootOptions.Add(g);
        }

        _hasSpecial = !(lootPack.SpecialPurchaseOption == null);

        // The special option takes a 90-unit row above the drawer. The drop-down and arrow move
        // down by 90, and the collider grows to match.
        if (_hasSpecial)
        {
            _dropDownMenu.transform.localPosition += Vector3.down * 90;
            _lootFree.gameObject.SetActive(true);
            _lootFree.Init(lootPack.SpecialPurchaseOption);
            _lootFree.CheckFree();
            _lootFree.PurchasePackClicked += BuyPack;
            _arrow.transform.localPosition += Vector3.down * 90;

            ResizeCollider(0f);
        }

        if (_lootOptions.Count > 0)
            _lootOptions.Last().DisableLines();

        // Leaves the row closed: SetDrawerOpening(0) clips the drawer away and places the arrow
        // for the closed state.
        _dropDownMenu.gameObject.SetActive(true);
        _drawerOpened = false;

        SetDrawerOpening(0f);
    }

    #region Events
    private void OnDestroy()
    {
        if (_lootOptions != null)
        {
            foreach (var gatchaLoot in _lootOptions)
            {
                gatchaLoot.PurchasePackClicked -= BuyPack;
            }
            _lootOptions.Clear();
        }
        if (_lootFree != null)
        {
            _lootFree.PurchasePackClicked -= BuyPack;
        }
    }

    #endregion

    #region Methods
    private void Update()
    {
        UpdateTimer();
    }

    /// <summary>
    /// Refreshes every _timerUpdateDelay seconds against server time. With 1 day, 3 h and 7 min
    /// left it passes 1, 03 and 07 to the format. At zero it shows the ended text and disables the
    /// special and default options for good.
    /// </summary>
    private void UpdateTimer()
    {
        if (_endTime.HasValue && !_ended)
        {
            _timeForNextTimeUpdate -= Time.deltaTime;
            if (_timeForNextTimeUpdate <= 0)
            {
                TimeSpan timeInterval = _endTime.Value - TimeTracker.Instance.ServerTime;
                if (timeInterval.TotalMilliseconds <= 0)
                {
                    timeInterval = TimeSpan.Zero;
                    _ended = true;
                    _timerLabel.text = Localization.GetString("UI_Gacha_event_ended");
                    _lootFree.SetOptionEnabled(false);
                    foreach (var loot in _lootOptions)
                        loot.SetOptionEnabled(false);
                }
                else
                {
                    _timerLabel.text = string.Format(Localization.GetString("UI_dynamic_timer"), timeInterval.Days, timeInterval.Hours.ToString("00"), timeInterval.Minutes.ToString("00"));
                    _timeForNextTimeUpdate = _timerUpdateDelay;
                }
            }
        }
    }

    /// <summary>
    /// Searches only the default options and returns null when no option id matches.
    /// </summary>
    public GameObject OptionButton(string optionId)
    {
        var packOption = _lootOptions.FirstOrDefault(o => o.LootPackOption.Id == optionId);
        if (packOption != null)
            return packOption.GetButton();
        return null;
    }

    public GameObject FreeButton()
    {
        return _lootFree.GetButton();
    }

    #endregion

    #region Coroutines
    #endregion

    /// <summary>
    /// Opening runs from 0 (closed) up to the clamped drawer height. The clip height shrinks by the
    /// unopened part and is shifted half that amount: at 0 it loses 300 and its center moves up
    /// 150, and at 300 it equals the base. The table is repositioned on every call so the rows
    /// below follow the drawer.
    /// </summary>
    private void SetDrawerOpening(float opening)
    {
        var va = Vector3.zero;
        va.y -= opening;
        _drawer.transform.localPosition = va;

        _arrow.transform.localPosition = _arrowStartPosition + Vector3.down * opening + (_hasSpecial ? Vector3.down * 90 : Vector3.zero);

        var tempClip = _drawerClipBaseClipRegion;
        tempClip.w -= 300f - opening;
        tempClip.y += (300f - opening) / 2;
        _dropDownMenu.baseClipRegion = tempClip;
        _uiTable.Reposition();
        _uiTable.transform.parent.GetComponent<UIPanel>().SetDirty();
    }

    /// <summary>
    /// Grows the collider downward while its top edge stays fixed: a delta of 180 adds 180 to the
    /// height and moves the center down 90. A special option adds another 90 and 45.
    /// </summary>
    private void ResizeCollider(float delta)
    {
        BoxCollider bc = GetComponent<BoxCollider>();
        bc.size = _colliderSize + Vector3.up * delta;
        bc.center = _colliderCenter + (Vector3.down * delta) / 2;
        if (_hasSpecial)
        {
            bc.size += Vector3.up * 90;
            bc.center += Vector3.down * 45;
        }
    }

    #region Actions

    /// <summary>
    /// The collider shrinks only after the close tween ends, while OpenDrawer grows it as the open
    /// tween starts.
    /// </summary>
    private void OnDrawerClosed()
    {
        _isInDrawerAnimation = false;
        _drawerOpened = false;
        ResizeCollider(0f);
    }

    private void OnDrawerOpened()
    {
        _isInDrawerAnimation = false;
        _drawerOpened = true;
    }

    private void OpenDrawer()
    {
        if (_drawerLocked || _ended)
            return;

        if (!_isInDrawerAnimation)
        {
            _isInDrawerAnimation = true;

            UIScrollView scrollView = transform.parent.parent.GetComponent<UIScrollView>();

            Action onComplete = () =>
            {
                // The height is 90 per option, capped at 300: 2 options give 180 and 5 give 300.
                // The grid then sits 432 minus that height below the drawer.
                float height = Mathf.Min(_lootOptions.Count * 90, 300);

                _drawerGrid.transform.localPosition = Vector3.down * (432 - height);

                var la = LeanTween.value(gameObject, 0f, height, .25f);
                la.setEase(LeanTweenType.easeInOutCubic);
                la.setOnUpdate(SetDrawerOpening);
                la.setOnComplete(OnDrawerOpened);

                ResizeCollider(height);
            };

            float y1 = -40 + scrollView.transform.localPosition.y * -1;
            float y2 = transform.localPosition.y + 200;

            // When the row is more than 140 units from the scroll view's view position, the scroll
            // view first tweens for 0.1 s toward it, stopping 80 short. The drawer opens once that
            // finishes.
            if (Mathf.Abs(y1 - y2) > 140)
            {
                if (y1 > y2)
                    y2 += 80;
                else
                    y2 -= 80;

                LTDescr ea = LeanTween.value(gameObject, UpdatePackPos, y1, y2, .1f);
                ea.setEase(LeanTweenType.easeInOutQuad);
                ea.onComplete = onComplete;
            }
            else
                onComplete();
        }
    }

    /// <summary>
    /// Each tween step resets the scroll view and then moves it, so the offset is absolute, not
    /// cumulative.
    /// </summary>
    private void UpdatePackPos(float f)
    {
        UIScrollView scrollView = transform.parent.parent.GetComponent<UIScrollView>();
        scrollView.enabled = true;
        scrollView.ResetPosition();

        scrollView.MoveRelative(Vector3.down * f);
    }

    /// <summary>
    /// Tweens from the same clamped height down to 0. Unlike OpenDrawer, it still runs after the
    /// event has ended.
    /// </summary>
    private void CloseDrawer()
    {
        if (_drawerLocked)
            return;

        if (!_isInDrawerAnimation)
        {
            _isInDrawerAnimation = true;

            LTDescr descr = LeanTween.value(gameObject, Mathf.Min(_lootOptions.Count * 90, 300), 0, .25f);
            descr.setEase(LeanTweenType.easeInOutCubic);
            descr.setOnUpdate(SetDrawerOpening);
            descr.setOnComplete(OnDrawerClosed);
        }
    }

    public void ToggleDrawer()
    {
        if (!_drawerOpened)
            OpenDrawer();
        else
            CloseDrawer();
    }

    /// <summary>
    /// Locking blocks drawer toggles and disables every option. Unlocking re-enables them all, even
    /// after the event end disabled them.
    /// </summary>
    public void SetDrawerLocked(bool locked)
    {
        _drawerLocked = locked;
        if (_lootFree != null)
            _lootFree.SetOptionEnabled(!locked);
        foreach (var opt in _lootOptions)
            opt.SetOptionEnabled(!locked);
    }

    /// <summary>
    /// Affects only the default options; SetFreeLootEnabled covers the special one.
    /// </summary>
    public void SetOptionsEnabled(bool enabled)
    {
        foreach (var opt in _lootOptions)
            opt.SetOptionEnabled(enabled);
    }

    public void SetOptionEnabled(string optionId, bool enabled)
    {
        UIGatchaPackOption packOption = _lootOptions.FirstOrDefault(o => o.LootPackOption.Id == optionId);
        if (packOption != null)
            packOption.SetOptionEnabled(enabled);

        if (_lootFree.LootPackOption.Id == optionId)
            _lootFree.SetOptionEnabled(enabled);
    }

    public void SetFreeLootEnabled(bool enabled)
    {
        _lootFree.SetOptionEnabled(enabled);
    }

    /// <summary>
    /// Adds this row's pack to an option click and raises it again.
    /// </summary>
    private void BuyPack(LootPackOption option, bool freeExpectation)
    {
        PurchasePackClicked(_lootPack, option, freeExpectation);
    }
    #endregion
}
