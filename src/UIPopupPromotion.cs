/*
 * A popup that offers a character promotion for purchase. Show fills in the title, description,
 * current and new skin portraits, trait icons, reward views and price from a Promotion. If the
 * data is missing or the character is dark, it drops the promotion and closes instead. Buy raises
 * the store dispatcher's item click and shows an input blocker. The success, error and cancel
 * handlers, subscribed when StoreEventDispatcher is set, hide the blocker again. A successful
 * purchase of the shown item removes the promotion and closes the popup. Update keeps the
 * countdown label current while the popup is active.
 */
using UnityEngine;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Localization;
using System;
using Lorrorio.AssetBundles;
using Lorrorio.SabersEdge.Store;

public class UIPopupPromotion : MonoBehaviour
{
    private Promotion _promotion = null;

    [SerializeField]
    private UICharacterAttributeComponent _prefabTrait = null;

    [SerializeField]
    private UIRewardComponent _prefabReward = null;

    [SerializeField]
    private UILabel _labelTitle;

    [SerializeField]
    private UILabel _labelTimeRemaining;

    [SerializeField]
    private UILabel _labelPromoteCrew;

    [SerializeField]
    private UILabel _labelBuyPrice;

    [SerializeField]
    private UITexture _textureSkinCur;

    [SerializeField]
    private UITexture _textureSkinNew;

    [SerializeField]
    private UIGrid _gridTraits;

    [SerializeField]
    private UIGrid _gridRewards;

    [SerializeField]
    private UIFullScreenInputComponent _blocker;

    private bool isShowing = false;
    /// <summary>
    /// Invoked at the end of every Close, including the one Start makes.
    /// </summary>
    public System.Action OnClose;
    private UIPopup _popup;

    private Lorrorio.SabersEdge.Store.IStoreEventDispatcher _storeEventDispatcher;

    public Lorrorio.SabersEdge.Store.IStoreEventDispatcher StoreEventDispatcher
    {
        get
        {
            return _storeEventDispatcher;
        }
        // Assigning the dispatcher subscribes the three purchase handlers; Buy also needs it set
        // so it can raise the item click.
        set
        {
            _storeEventDispatcher = value;
            _storeEventDispatcher.OnPurchaseServiceError.AddListener(OnPurchaseError);
            _storeEventDispatcher.OnPurchaseCancelled.AddListener(OnPurchaseCancelled);
            _storeEventDispatcher.OnPurchaseSuccessful.AddListener(OnPurchaseSuccessful);
        }
    }

    void Start()
    {
        // Closing at startup empties both grids and hides the popup until Show is called.
        Close();
        _popup = RegisterComponent.GetComponent<UIPopup>("Popup");
    }

    void Update()
    {
        TimeSpan remainingTime = _promotion.TimeLeft;

        // Hours include whole days, so 1 day, 3 hours and 20 minutes formats as 27 and 20.
        _labelTimeRemaining.text = string.Format(Localization.GetString("IAP_CharacterPromotion_Timer"), remainingTime.Hours + remainingTime.Days * 24, remainingTime.Minutes);
    }

    public void Show(Promotion promotion)
    {
        _promotion = promotion;

        Character charPromoted = _promotion.Data.Character;
        Character charOwned = DataManager.Instance.CurrentPlayer.Crew.GetCharacterById(promotion.Data.CharacterId, false);

        // Incomplete data, a character not found in the player's crew, or a dark character makes
        // the promotion unusable, so it is removed and the popup closes instead of showing.
        if (promotion == null || promotion.Data == null || promotion.Data.IAPItem == null || charPromoted == null || charOwned == null || SingletonBehaviour<PromotionManager>.Instance.IsCharacterDark(promotion))
        {
            SingletonBehaviour<PromotionManager>.Instance.RemovePromotion(promotion, true);
            Close();
            return;
        }

        gameObject.SetActive(true);

        string characterName = Localization.GetString(charPromoted.Localization.Name);

        _labelTitle.text = string.Format(Localization.GetString("IAP_CharacterPromotion_title"), characterName);
        _labelPromoteCrew.text = string.Format(Localization.GetString("IAP_CharacterPromotion_desc"), characterName);
        IAPItem item = _promotion.Data.IAPItem;

        // Only the first reward character's gear set level is used, and levels count from 1, so
        // level 3 selects GearSets[2] as the new skin.
        int skinSet = item.Reward.RewardCharacters[0].GearSetLevel;

        int newTextureIdx = charPromoted.GearSets[skinSet - 1].SkinIndex;
        int currentTextureIdx = charPromoted.CurrentGearSet.SkinIndex;

        _textureSkinNew.mainTexture = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Textures, charPromoted.CharacterSkins[newTextureIdx].GachaPortrait, typeof(Texture)) as Texture;
        _textureSkinCur.mainTexture = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Textures, charPromoted.CharacterSkins[currentTextureIdx].GachaPortrait, typeof(Texture)) as Texture;

        // Trait and reward views spawned here are moved into their grids; Close destroys every
        // child of both grids.
        List<UICharacterAttributeComponent> traits = AttributeSpawner.SpawnTraitsAttributes(charPromoted, charPromoted.TraitSkills, _prefabTrait, true, false);

        foreach (UICharacterAttributeComponent trait in traits)
        {
            trait.transform.ReParent(_gridTraits.transform);
        }

        _gridTraits.Reposition();

        List<UIRewardComponent> rewards = RewardSpawner.SpawnRewardViews(item.Reward, _prefabReward.transform, RewardSpawner.Filter.All, null, false);

        foreach (UIRewardComponent r in rewards)
        {
            r.transform.ReParent(_gridRewards.transform);
        }

        _gridRewards.Reposition();
        //Workaround to get widgets  initialized properly
        _gridRewards.gameObject.SetActive(false);
        _gridRewards.gameObject.SetActive(true);
        _labelBuyPrice.text = item.FormattedPrice;

        isShowing = true;
    }

    public void Close()
    {
        foreach (Transform child in _gridTraits.transform)
        {
            Destroy(child.gameObject);
        }
        foreach(Transform child in _gridRewards.transform)
        {
            Destroy(child.gameObject);
        }
        gameObject.SetActive(false);
        isShowing = false;

        if (OnClose != null)
            OnClose();
    }

    public void Buy()
    {
        // Without a loaded promotion and item there is nothing to buy, so the click is ignored and
        // no blocker appears.
        if (_promotion == null || _promotion.Data == null || _promotion.Data.IAPItem == null)
            return;
        
        // The blocker stays active until the dispatcher reports success for this item, an error,
        // or a cancellation.
        SetBlockerEnabled(true);
        _storeEventDispatcher.OnIAPItemClicked.Invoke(_promotion.Data.IAPItem);
    }

    private void OnPurchaseError(int errorCode)
    {
        // The error code is inserted into the localized message text.
        _popup.Open(PopupMessage.IAPPurchaseErrorTitle, string.Format(Localization.GetString(PopupMessage.IAPPurchaseErrorMessage), errorCode), PopupMessage.IAPPurchaseErrorButton, true, false);
        SetBlockerEnabled(false);
    }

    private void OnPurchaseCancelled()
    {
        SetBlockerEnabled(false);
    }

    private void OnPurchaseSuccessful(IAPItem item)
    {
        // A success for any other item is ignored and leaves the blocker as it is.
        if (_promotion == null || _promotion.Data == null || item != _promotion.Data.IAPItem)
            return;

        SetBlockerEnabled(false);
        SingletonBehaviour<PromotionManager>.Instance.RemovePromotion(_promotion, true);
        Close();
    }

    private void SetBlockerEnabled(bool enabled)
    {
        _blocker.gameObject.SetActive(enabled);
    }
}
