/*
 * A single reward card that can show a character, a gear, an xp pack, a currency or a random loot
 * entry, each under its own child root in one prefab. Each Init overload activates one root, fills
 * its labels and sprites, and records the reward in _gear, _character, _xpPack or the currency
 * fields. OnSpawned hides all roots when a pool reuses the object, so only the root from the
 * latest Init stays visible. The recorded reward drives the tooltip interface, and Label exposes
 * the quantity label for the current kind.
 */
using System.Collections.Generic;
using UnityEngine;
using Color = UnityEngine.Color;

using Lorrorio.AssetBundles;
using Lorrorio.SabersEdge.Data;

public class UIRewardComponent : MonoBehaviour, ITooltipable
{
    /// <summary>
    /// Chooses which label Label returns, and marks currency cards for the tooltip, since a
    /// currency card has no object field of its own to test.
    /// </summary>
    enum RewardType
    {
        Character,
        CharacterRandom,
        Gear,
        GearRandom,
        XpPack,
        XpPackRandom,
        Currency
    }

    // PUBLIC

    // serialized
    // Cameo:
    [Header ("Cameo")]
    [SerializeField]
    GameObject _cameoRoot;
    [SerializeField]
    UITexture _cameoSprite;
    [SerializeField]
    UISprite _cameoCardBGSprite;
    [SerializeField]
    UISprite _cameoCardFrameSprite;
    [SerializeField]
    GameObject _shardsRoot;
    [SerializeField]
    UILabel _shardsQuantityLabel;

    // Random Cameo
    [Header ("Cameo Random")]
    [SerializeField]
    GameObject _cameoRandomRoot;
    [SerializeField]
    UILabel _cameoRandomQuantityLabel;

    // Gear
    [Header ("Gear")]
    [SerializeField]
    GameObject _gearRoot;
    [SerializeField]
    UISprite _gearSprite;
    [SerializeField]
    UISprite _gearCardSprite;
    [SerializeField]
    UILabel _gearQuantityLabel;

    // Random Gear
    [Header ("Gear Random")]
    [SerializeField]
    GameObject _gearRandomRoot;
    [SerializeField]
    UISprite _gearRandomCardSprite;
    [SerializeField]
    UILabel _gearRandomQuantityLabel;

    // Xp pack
    [Header ("XpPack")]
    [SerializeField]
    GameObject _xpPackRoot;
    [SerializeField]
    UISprite _xpPackSprite;
    [SerializeField]
    UISprite _xpPackCardSprite;
    [SerializeField]
    UILabel _xpPackQuantityLabel;

    // Random xp pack
    [SerializeField]
    [Header ("XpPack Random")]
    GameObject _xpPackRandomRoot;
    [SerializeField]
    UISprite _xpPackRandomCardSprite;
    [SerializeField]
    UILabel _xpPackRandomQuantityLabel;

    // Currency
    [Header ("Currency")]
    [SerializeField]
    GameObject _currencyRoot;
    [SerializeField]
    UILabel _currencyQuantityLabel;
    [SerializeField]
    UISprite _currencyIconSprite;
    /// <summary>
    /// When true, currency cards use the visual's LargeIconName, otherwise its SmallIconName.
    /// </summary>
    [SerializeField]
    bool _useLargeCurrencyIcon;

    // Tint colors
    [SerializeField]
    [Header ("Tint Colors")]
    Color _defaultTint = Color.white;
    /// <summary>
    /// SetLocked picks between these two tints. They apply only to the cameo sprites and the shard
    /// label.
    /// </summary>
    [SerializeField]
    Color _lockedTint = Color.grey;

    // PRIVATE

    // non-serialized
    // Tooltip
    UIRewardTooltipComponent _tooltip;

    // reward
    RewardType _rewardType;
    Gear _gear;
    Character _character;
    XpPack _xpPack;
    CurrencyVisual _currencyVisual;
    int _currencyQuantity;

    // PROPERTIES

    // ITooltipable Implementation
    bool ITooltipable.IsSticky
    {
        get
        {
            return false;
        }
    }

    void ITooltipable.OnTooltipGesture (TooltipInfo tooltipInfo)
    {
        // The tooltip is looked up by its registered name on each gesture. If no tooltip is
        // registered, the gesture is ignored.
        _tooltip = RegisterComponent.GetComponent <UIRewardTooltipComponent> ("RewardTooltip");

        if (_tooltip == null)
        {
            return;
        }

        // Pressing shows this card's reward at the touch position, and releasing hides it. Every
        // Init clears the other reward fields, so only one branch can match. Random loot cards
        // leave all three fields null and have a non-currency type, so they get no tooltip.
        if (_gear != null)
        {
            if (tooltipInfo.Pressed)
                _tooltip.Show (_gear, tooltipInfo.Position);
            else
                _tooltip.Hide ();
        }
        else if (_character != null)
        {
            if (tooltipInfo.Pressed)
                _tooltip.Show (_character, tooltipInfo.Position);
            else
                _tooltip.Hide ();
        }
        else if (_xpPack != null)
        {
            if (tooltipInfo.Pressed)
                _tooltip.Show (_xpPack, tooltipInfo.Position);
            else
                _tooltip.Hide ();
        }
        else if (_rewardType == RewardType.Currency)
        {
            if (tooltipInfo.Pressed)
                _tooltip.Show (_currencyVisual, _currencyQuantity, tooltipInfo.Position);
            else
                _tooltip.Hide ();
        }
    }

    void ITooltipable.OnTooltipUpdate (TooltipInfo tooltipInfo)
    {
        if (_tooltip != null)
        {
            // Only the scale is updated, and only once a gesture has found a tooltip.
            TooltipHelper.SetScale (_tooltip.Root, tooltipInfo);
        }
    }

    // FUNCTIONS

    public UILabel Label
    {
        get
        {
            // Returns the label for the kind set by the last Init, so callers can restyle the
            // quantity without knowing the kind. Before any Init, _rewardType holds its default,
            // Character.
            switch (_rewardType)
            {
                case RewardType.Character:
                    return _shardsQuantityLabel;
                case RewardType.CharacterRandom:
                    return _cameoRandomQuantityLabel;
                case RewardType.Gear:
                    return _gearQuantityLabel;
                case RewardType.GearRandom:
                    return _gearRandomQuantityLabel;
                case RewardType.XpPack:
                    return _xpPackQuantityLabel;
                case RewardType.XpPackRandom:
                    return _xpPackRandomQuantityLabel;
                case RewardType.Currency:
                    return _currencyQuantityLabel;
                default:
                    return null;
            }
        }
    }

    /// <summary>
    /// Each Init only activates its own root and never turns the others off. Without this reset on
    /// pool reuse, a recycled card could show two roots at once.
    /// </summary>
    void OnSpawned ()
    {
        SetNullableActive (_cameoRoot, false);
        SetNullableActive (_cameoRandomRoot, false);
        SetNullableActive (_gearRoot, false);
        SetNullableActive (_gearRandomRoot, false);
        SetNullableActive (_xpPackRoot, false);
        SetNullableActive (_xpPackRandomRoot, false);
        SetNullableActive (_currencyRoot, false);
    }

    /// <summary>
    /// Only the four character cameo parts are tinted, and all four references must be assigned
    /// even on prefabs used for other kinds.
    /// </summary>
    public void SetLocked (bool locked)
    {
        _cameoSprite.color = locked ? _lockedTint : _defaultTint;
        _cameoCardBGSprite.color = locked ? _lockedTint : _defaultTint;
        _cameoCardFrameSprite.color = locked ? _lockedTint : _defaultTint;
        _shardsQuantityLabel.color = locked ? _lockedTint : _defaultTint;
    }

    // METHODS

    // public
    public void Init (CurrencyVisual currencyVisual, int quantity)
    {
        // This sets the layer to the "Tooltipable" layer index.
        gameObject.layer = LayerMask.NameToLayer ("Tooltipable");

        _rewardType = RewardType.Currency;
        _gear = null;
        _character = null;
        _xpPack = null;
        // The tooltip later shows this visual and quantity, because currency cards keep no reward
        // object.
        _currencyVisual = currencyVisual;
        _currencyQuantity = quantity;

        SetNullableActive (_currencyRoot, true);

        if (_currencyQuantityLabel != null)
        {
            _currencyQuantityLabel.text = quantity.ToString ();
            _currencyQuantityLabel.gameObject.SetActive (true);
        }

        if (_currencyIconSprite != null)
        {
            _currencyIconSprite.gameObject.SetActive (true);
            // For example, with the flag false, a stone card shows the stone visual's
            // SmallIconName.
            if (_useLargeCurrencyIcon)
            {
                _currencyIconSprite.spriteName = currencyVisual.LargeIconName;
            }
            else
            {
                _currencyIconSprite.spriteName = currencyVisual.SmallIconName;
            }
        }
    }

    public void Init (CurrencyType currencyType, int quantity)
    {
        // Only the three fixed currencies have a configured visual. Any other CurrencyType leaves
        // the card as it was, with no root switched on.
        switch (currencyType)
        {
            case CurrencyType.Doubloons:
                Init (DataManager.Instance.GameConfiguration.DoubloonCurrencyVisual, quantity);
                break;
            case CurrencyType.Stones:
                Init (DataManager.Instance.GameConfiguration.StoneCurrencyVisual, quantity);
                break;
            case CurrencyType.Energy:
                Init (DataManager.Instance.GameConfiguration.EnergyCurrencyVisual, quantity);
                break;
        }
    }

    public void Init (KeyValuePair <CustomCurrency, int> customCurrency)
    {
        Init (customCurrency.Key.CurrencyVisual, customCurrency.Value);
    }

    public void Init (RewardCharacter characterReward)
    {
        // A character card shows shards unless the reward unlocks a character not yet in the crew.
        // Unlock true and InCrew false gives a full character card with no shard count. Unlock
        // false, or InCrew true, shows the shard quantity.
        bool isShards = !characterReward.Unlock || characterReward.Character.InCrew;
        Init (characterReward.Character, characterReward.ShardsQuantity, isShards);
    }

    public void Init (CharacterShardItem shardsItem)
    {
        // Shard items always show as shards, through the default isShards of true.
        Init (shardsItem.Character, shardsItem.Shards);
    }

    void Init (Character character, int shardQuantity, bool isShards = true)
    {
        gameObject.layer = LayerMask.NameToLayer ("Tooltipable");

        _gear = null;
        _character = character;
        _xpPack = null;
        _rewardType = RewardType.Character;

        SetNullableActive (_cameoRoot, true);
        // Only the root is null-checked; the sprite references inside it must be assigned. The
        // portrait comes from the texture bundle by the skin's cameo portrait name, and the frame
        // and background come from rarity.
        if (_cameoRoot != null)
        {
            _cameoSprite.mainTexture = ContentProvider.Instance.LoadBundledAsset (BundleDependencies.Textures, 
                _character.Skin.CameoPortrait, typeof (Texture)) as Texture;
            _cameoCardFrameSprite.spriteName = SpriteInfos.GetCardFrameForRarity (_character.Rarity);

            _cameoCardBGSprite.spriteName = SpriteInfos.GetCardBackgroundForRarity (_character.Rarity);
            if (_shardsQuantityLabel != null)
            {
                if (isShards)
                {
                    _shardsQuantityLabel.text = shardQuantity.ToString ();
                }
                else
                {
                    // An unlock shows an empty label rather than a number.
                    _shardsQuantityLabel.text = string.Empty;
                }
            }
            if (_shardsRoot != null)
            {
                _shardsRoot.SetActive (isShards);
            }
        }
    }

    public void Init (RewardGear gearReward)
    {
        Init (gearReward.WeaponType, gearReward.Rarity);
    }

    public void Init (GearItem gearItem)
    {
        Init (gearItem.WeaponType, gearItem.Rarity);
    }

    void Init (WeaponType weaponType, RarityLevel rarity)
    {
        gameObject.layer = LayerMask.NameToLayer ("Tooltipable");

        // The Gear is built from weapon type and rarity alone and serves the icon name and the
        // tooltip. Its quantity label is fixed to 1 because neither gear overload carries a
        // quantity.
        _gear = new Gear (weaponType, rarity, 1);
        _character = null;
        _xpPack = null;
        _rewardType = RewardType.Gear;

        SetNullableActive (_gearRoot, true);

        if (_gearQuantityLabel != null)
        {
            _gearQuantityLabel.text = "1";
        }

        if (_gearRoot != null)
        {
            // The icon atlas is loaded from the UI bundle by the weapon type's IconAtlas before
            // the sprite name is set, so the name is resolved against that atlas.
            _gearSprite.atlas = ContentProvider.Instance.LoadBundledAsset (BundleDependencies.UI, 
                weaponType.IconAtlas, typeof (UIAtlas)) as UIAtlas;
            _gearSprite.spriteName = _gear.IconNameModel2D;
            _gearCardSprite.spriteName = SpriteInfos.GetWeaponCardBackgroundForRarity (rarity);
        }
    }

    public void Init (RewardXpPack xpPackReward)
    {
        Init (xpPackReward.XpPack, xpPackReward.Quantity);
    }

    public void Init (XpPackItem xpPackItem)
    {
        Init (xpPackItem.XpPack, xpPackItem.Quantity);
    }

    public void Init (XpPack xpPack, int quantity)
    {
        gameObject.layer = LayerMask.NameToLayer ("Tooltipable");

        _rewardType = RewardType.XpPack;
        _gear = null;
        _character = null;
        _xpPack = xpPack;

        SetNullableActive (_xpPackRoot, true);

        if (_xpPackQuantityLabel != null)
        {
            _xpPackQuantityLabel.text = quantity.ToString ();
        }

        if (_xpPackRoot != null)
        {
            // The icon and background both come from the pack's rarity. Unlike the random cards,
            // the quantity label has no "x" prefix.
            _xpPackSprite.spriteName = SpriteInfos.GetXpPackIconForRarity (xpPack.Rarity);
            _xpPackCardSprite.spriteName = SpriteInfos.GetXpPackBackgroundForRarity (xpPack.Rarity);
        }
    }

    /// <summary>
    /// This shows the loot type most likely to drop, not the actual result. Every type other than
    /// CharacterShards or Gear is shown as a random xp pack. Random cards clear _gear, _character
    /// and _xpPack, and this Init does not set the layer.
    /// </summary>
    public void Init (LootTable lootTable, int quantity)
    {
        _gear = null;
        _character = null;
        _xpPack = null;
        // The root to show is picked from the table's most probable loot type. Random labels read
        // "x" plus the quantity, so a quantity of 3 shows "x3".
        LootType lootType = lootTable.GetMostProbableLootType ();
        if (lootType == LootType.CharacterShards)
        {
            _rewardType = RewardType.CharacterRandom;
            SetNullableActive (_cameoRandomRoot, true);
            if (_cameoRandomRoot != null)
            {
                _cameoRandomQuantityLabel.text = "x" + quantity.ToString ();
            }
        }
        else if (lootType == LootType.Gear)
        {
            _rewardType = RewardType.GearRandom;
            SetNullableActive (_gearRandomRoot, true);
            // Gear and xp pack random cards colour their background by the table's most probable
            // rarity, while the character random card has no rarity visual.
            RarityLevel rarity = lootTable.GetMostProbableRarity ();
            if (_gearRandomRoot != null)
            {
                _gearRandomQuantityLabel.text = "x" + quantity.ToString ();
                _gearRandomCardSprite.spriteName = SpriteInfos.GetWeaponCardBackgroundForRarity (rarity);
            }
        }
        else
        {
            _rewardType = RewardType.XpPackRandom;
            SetNullableActive (_xpPackRandomRoot, true);
            RarityLevel rarity = lootTable.GetMostProbableRarity ();
            if (_xpPackRandomRoot != null)
            {
                _xpPackRandomQuantityLabel.text = "x" + quantity.ToString ();
                _xpPackRandomCardSprite.spriteName = SpriteInfos.GetXpPackBackgroundForRarity (rarity);
            }
        }
    }

    // private
    void SetNullableActive (GameObject obj, bool active)
    {
        // Missing roots are skipped, so a prefab can omit the roots of kinds it never shows.
        if (obj != null)
        {
            obj.SetActive (active);
        }
    }
}
