/*
 * Fills a pooled store card for one promotional in-app purchase item. Init reads the item's visual
 * settings and reward to set the banner, limited-time countdown, description, price, character and
 * gear icons, reward views and rebate tag. The dispatcher and item must be assigned through the
 * IStoreItemView properties before Init runs. While an end date exists, Update keeps refreshing
 * the countdown and disables the buy button once it reaches zero. Spawned reward views are tracked
 * so Clear can return them to the WorldUI pool, and OnDespawned resets timer, button and listener
 * state for the next reuse.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using PathologicalGames;

using UnityEngine;

namespace Lorrorio.SabersEdge.Store
{
    public class StorePromotionItemView : MonoBehaviour, IPromotionTabItemView, IStoreItemView
    {
        [SerializeField]
        private GameObject _characterIconRoot;
        [SerializeField]
        private UITexture _characterIconTexture;
        [SerializeField]
        private GameObject _gearIconsRoot;
        [SerializeField]
        private UISprite _gear1IconSprite;
        [SerializeField]
        private UISprite _gear2IconSprite;
        [SerializeField]
        private GameObject _bannerRoot;
        [SerializeField]
        private UILabel _bannerLabel;
        [SerializeField]
        private UISprite _bannerBg;
        [SerializeField]
        private GameObject _limitedTimeRoot;
        [SerializeField]
        private UILabel _limitedTimeTitle;
        [SerializeField]
        private UILabel _limitedTimeTimer;
        [SerializeField]
        private UILabel _timeOverLabel;
        [SerializeField]
        private GameObject _rebateTagRoot;
        [SerializeField]
        private UILabel _rebateTagLabel1;
        [SerializeField]
        private UILabel _rebateTagLabel2;
        [SerializeField]
        private UILabel _descLabel;
        [SerializeField]
        private UILabel _buttonLabel;
        [SerializeField]
        private UIButton _button;
        /// <summary>
        /// Parent for the spawned reward views; hidden on enable and shown again by
        /// DelayedReposition.
        /// </summary>
        [SerializeField]
        private UIGrid _rewardGrid;
        /// <summary>
        /// Only its transform is passed to RewardSpawner as the template for the reward views.
        /// </summary>
        [SerializeField]
        private UIRewardComponent _rewardPrefab;
        /// <summary>
        /// Shown while a purchase request is pending and hidden by OnPurchaseCompleted on success
        /// or failure.
        /// </summary>
        [SerializeField]
        private UIWaitingResponseComponent _waitingResponseComponent;

        private IStoreEventDispatcher _storeEventDispatcher;
        private IAPItem _iapItem;
        private IAPVisual _iapVisual;
        /// <summary>
        /// Event end time for the item; null when the event database returns none, which hides the
        /// limited-time section and skips all timer work.
        /// </summary>
        private DateTime? _endTime;
        /// <summary>
        /// Reward views spawned by Init, held by this card until Clear despawns them.
        /// </summary>
        private List<UIRewardComponent> _rewardComponents = new List<UIRewardComponent>();
        /// <summary>
        /// Seconds left before the countdown text is recomputed; it starts at 0, so the first
        /// UpdateTimer call refreshes at once.
        /// </summary>
        private float _timeForNextTimeUpdate;
        /// <summary>
        /// Refresh interval in seconds; the countdown shows days, hours and minutes and is
        /// recomputed at most this often.
        /// </summary>
        private float _timerUpdateDelay = 5;
        /// <summary>
        /// Set once the countdown reaches zero; stops further timer work until OnDespawned clears
        /// it.
        /// </summary>
        private bool _ended = false;

        /// <summary>
        /// Assigning the dispatcher subscribes OnPurchaseCompleted to both purchase success and
        /// failure, so the waiting indicator is hidden either way; the value must be non-null, and
        /// OnDespawned and OnDestroy remove these listeners.
        /// </summary>
        IStoreEventDispatcher IStoreItemView.StoreEventDispatcher {
            get {
                return _storeEventDispatcher;
            }
            set {
                _storeEventDispatcher = value;
                _storeEventDispatcher.OnPurchaseSuccessful.AddListener(OnPurchaseCompleted);
                _storeEventDispatcher.OnPurchaseFailed.AddListener(OnPurchaseCompleted);
            }
        }
        IAPItem IStoreItemView.IAPItem { get { return _iapItem; } set { _iapItem = value; } }
        /// <summary>
        /// Builds the card from _iapItem. It clears earlier reward views first, so calling Init
        /// again does not stack them; if the item has no IAPVisual, nothing else is set up.
        /// </summary>
        public void Init()
        {
            Clear();
            _iapVisual = _iapItem.IAPVisual;
            if (_iapVisual == null)
            {
                return;
            }

            _bannerRoot.SetActive(_iapVisual.HasBanner);
            _bannerLabel.text = string.IsNullOrEmpty(_iapVisual.BannerText) ? string.Empty : Localization.Localization.GetString(_iapVisual.BannerText);
            _bannerBg.color = _iapVisual.BannerColorUnity;

            // The item's Id is the event key; a null result means the item is not time-limited.
            _endTime = DataManager.Instance.EventDatabase.GetEndDateForEvent(_iapItem.Id);
            _limitedTimeRoot.SetActive(_endTime.HasValue);
            if (_endTime.HasValue)
            {
                // TagValue is localized and passed as argument {0} into the localized TagText
                // format; an empty key yields an empty part.
                string endDate = string.IsNullOrEmpty(_iapVisual.TagValue) ? string.Empty : Localization.Localization.GetString(_iapVisual.TagValue);
                _limitedTimeTitle.text = string.IsNullOrEmpty(_iapVisual.TagText) ? string.Empty : string.Format(Localization.Localization.GetString(_iapVisual.TagText), endDate);
                // Immediate refresh so the countdown text is right before the first Update.
                UpdateTimer();
            }

            _descLabel.text = GetDescription();
            _buttonLabel.text = _iapItem.FormattedPrice;

            // The character root is shown whenever an id is set, even if the lookup finds no
            // character and the texture keeps what it had.
            if (!string.IsNullOrEmpty(_iapVisual.PackIconCharacterId))
            {
                Character characterById = DataManager.Instance.CharacterDatabase.GetCharacterById(_iapVisual.PackIconCharacterId);
                if (characterById != null)
                {
                    _characterIconTexture.mainTexture = Lorrorio.AssetBundles.ContentProvider.Instance.LoadBundledAsset(
                        Lorrorio.AssetBundles.BundleDependencies.Textures, characterById.Skin.GachaPortrait, typeof(Texture)) as Texture;
                }
                _characterIconRoot.SetActive(true);
            }
            else
            {
                _characterIconRoot.SetActive(false);
            }

            // The second gear icon is considered only when the first is set; an unused sprite
            // keeps whatever it showed before.
            if (!string.IsNullOrEmpty(_iapVisual.PackIconGearVisual1Id))
            {
                InitGearVisual(_iapVisual.PackIconGearVisual1Id, _gear1IconSprite);
                if (!string.IsNullOrEmpty(_iapVisual.PackIconGearVisual2Id))
                {
                    InitGearVisual(_iapVisual.PackIconGearVisual2Id, _gear2IconSprite);
                }
                _gearIconsRoot.SetActive(true);
            }
            else
            {
                _gearIconsRoot.SetActive(false);
            }

            // Views are spawned from the prefab's transform and then moved under the grid; keeping
            // them in _rewardComponents lets Clear return them to the pool later.
            IEnumerable<UIRewardComponent> uiRewardComponents = RewardSpawner.SpawnRewardViews(_iapItem.Reward, _rewardPrefab.transform, RewardSpawner.Filter.All, null, false);
            foreach (UIRewardComponent uiRewardComponent in uiRewardComponents)
            {
                _rewardComponents.Add(uiRewardComponent);
                uiRewardComponent.transform.ReParent(_rewardGrid.transform);
            }

            // The rebate tag root is optional in the prefab. Each label is overwritten only when
            // its key is non-empty; otherwise it keeps its previous text.
            if (_rebateTagRoot != null)
            {
                _rebateTagRoot.SetActive(_iapVisual.RebateTagEnabled && !string.IsNullOrEmpty(_iapVisual.RebateTagText) || !string.IsNullOrEmpty(_iapVisual.RebateTagValue));
                if (!string.IsNullOrEmpty(_iapVisual.RebateTagValue))
                {
                    _rebateTagLabel1.text = Localization.Localization.GetString(_iapVisual.RebateTagValue);
                }
                if (!string.IsNullOrEmpty(_iapVisual.RebateTagText))
                {
                    _rebateTagLabel2.text = Localization.Localization.GetString(_iapVisual.RebateTagText);
                }
            }
        }

        /// <summary>
        /// Looks up the gear visual and its weapon type, loads that weapon type's icon atlas from
        /// the UI bundle, then points the sprite at the atlas and the visual's icon name.
        /// </summary>
        private void InitGearVisual(string gearVisualId, UISprite sprite)
        {
            GearVisual gearVisual = DataManager.Instance.GearVisualDatabase.GetGearVisualById(gearVisualId);
            WeaponType weaponType = DataManager.Instance.GearVisualDatabase.GetWeaponTypeForGearVisual(gearVisual);
            UIAtlas atlas = Lorrorio.AssetBundles.ContentProvider.Instance.LoadBundledAsset(
                Lorrorio.AssetBundles.BundleDependencies.UI, weaponType.IconAtlas, typeof(UIAtlas)) as UIAtlas;
            sprite.atlas = atlas;
            sprite.spriteName = gearVisual.Icon;
        }

        /// <summary>
        /// Builds one comma-separated sentence from the reward in a fixed order: characters, gear,
        /// XP packs, random gear, then stones, doubloons, energy and custom currencies, ending with
        /// a period. For example, a character unlock plus 500 stones gives the unlock text, ", ",
        /// the currency text with 500, then "."; an empty reward gives just ".".
        /// </summary>
        private string GetDescription()
        {
            string characterUnlock = Localization.Localization.GetString("Store_pack_content_character_unlock");
            string gearUnlock = Localization.Localization.GetString("Store_pack_content_gear");
            string characterCards = Localization.Localization.GetString("Store_pack_content_character_cards");
            string randomGear = Localization.Localization.GetString("Store_pack_content_gear_random");
            string currency = Localization.Localization.GetString("Store_pack_content_currency");
            string xpPack = Localization.Localization.GetString("Store_pack_content_xppack");
            Reward reward = _iapItem.Reward;
            string desc = string.Empty;

            foreach (RewardCharacter rewardCharacter in reward.RewardCharacters)
            {
                CheckAndAddDescDelimiter(ref desc);
                // An unlock uses only the character name; otherwise the shard count is placed
                // before the name.
                if (rewardCharacter.Unlock)
                {
                    desc += string.Format(characterUnlock, Localization.Localization.GetString(rewardCharacter.Character.Localization.Name));
                }
                else
                {
                    desc += string.Format(characterCards, rewardCharacter.ShardsQuantity, Localization.Localization.GetString(rewardCharacter.Character.Localization.Name));
                }
            }
            foreach (RewardGear rewardGear in reward.RewardGears)
            {
                CheckAndAddDescDelimiter(ref desc);
                // Gear rewards always report a quantity of "1", together with the localized rarity
                // and the name of the weapon type's gear visual for that rarity.
                desc += string.Format(gearUnlock, "1", Gear.GetLocalizedRarity(rewardGear.Rarity), Localization.Localization.GetString(rewardGear.WeaponType.GetGearVisual(rewardGear.Rarity).Name));
            }
            foreach (RewardXpPack rewardXpPack in reward.RewardXpPacks)
            {
                CheckAndAddDescDelimiter(ref desc);
                desc += string.Format(xpPack, rewardXpPack.Quantity, Gear.GetLocalizedRarity(rewardXpPack.XpPack.Rarity));
            }
            foreach (RewardRandom rewardRandom in reward.RewardRandoms)
            {
                // A random reward is described only when its loot table's most probable type is
                // Gear, using the most probable rarity; other random rewards add nothing.
                LootType lootType = rewardRandom.LootTable.GetMostProbableLootType();
                if (lootType == LootType.Gear)
                {
                    CheckAndAddDescDelimiter(ref desc);
                    string xpPackString = Localization.Localization.GetString(string.Concat("UI_Rarity_", rewardRandom.LootTable.GetMostProbableRarity().ToString(), "_loc"));
                    desc += string.Format(randomGear, rewardRandom.Quantity, xpPackString);
                }
            }
            // Stones, doubloons and energy are listed only when above zero; each custom currency
            // entry is listed whatever its amount.
            if (reward.Currency != null)
            {
                if (reward.Currency.Stones > 0)
                {
                    CheckAndAddDescDelimiter(ref desc);
                    desc += string.Format(currency, reward.Currency.Stones, Localization.Localization.GetString(DataManager.Instance.GameConfiguration.StoneCurrencyVisual.NameLoc));
                }
                if (reward.Currency.Doubloons > 0)
                {
                    CheckAndAddDescDelimiter(ref desc);
                    desc += string.Format(currency, reward.Currency.Doubloons, Localization.Localization.GetString(DataManager.Instance.GameConfiguration.DoubloonCurrencyVisual.NameLoc));
                }
                if (reward.Currency.Energy > 0)
                {
                    CheckAndAddDescDelimiter(ref desc);
                    desc += string.Format(currency, reward.Currency.Energy, Localization.Localization.GetString(DataManager.Instance.GameConfiguration.EnergyCurrencyVisual.NameLoc));
                }
                foreach (KeyValuePair<CustomCurrency, int> customCurrency in reward.Currency.CustomCurrencies)
                {
                    CheckAndAddDescDelimiter(ref desc);
                    desc += string.Format(currency, customCurrency.Value, Localization.Localization.GetString(customCurrency.Key.CurrencyVisual.NameLoc));
                }
            }
            desc += ".";
            return desc;
        }

        /// <summary>
        /// Counts _timeForNextTimeUpdate down by frame time and, when it runs out, subtracts server
        /// time from the end time. Example: 2 days 3 h 7 min left formats UI_dynamic_timer with 2,
        /// "03" and "07", and the next refresh comes 5 seconds later.
        /// </summary>
        private void UpdateTimer()
        {
            if (_endTime != null && !_ended)
            {
                _timeForNextTimeUpdate -= Time.deltaTime;
                if (_timeForNextTimeUpdate <= 0)
                {
                    TimeSpan remainingTime = _endTime.Value - TimeTracker.Instance.ServerTime;
                    // When time is up the card switches to its ended state: a zeroed timer on the
                    // time-over label, the live timer hidden, the button disabled and the title
                    // replaced; _ended keeps this from running again.
                    if (remainingTime.TotalMilliseconds <= 0)
                    {
                        remainingTime = TimeSpan.Zero;
                        _timeOverLabel.text = string.Format(Localization.Localization.GetString("UI_dynamic_timer"), remainingTime.Days, remainingTime.Hours.ToString("00"),
                            remainingTime.Minutes.ToString("00"));
                        _ended = true;
                        _timeOverLabel.gameObject.SetActive(true);
                        _limitedTimeTimer.gameObject.SetActive(false);
                        _button.isEnabled = false;
                        _limitedTimeTitle.text = Localization.Localization.GetString("UI_IAP_event_ended");
                    }
                    else
                    {
                        _limitedTimeTimer.text = string.Format(Localization.Localization.GetString("UI_dynamic_timer"), remainingTime.Days, remainingTime.Hours.ToString("00"),
                            remainingTime.Minutes.ToString("00"));
                        _timeForNextTimeUpdate = _timerUpdateDelay;
                    }
                }
            }
        }

        private void Update()
        {
            UpdateTimer();
        }

        /// <summary>
        /// Adds ", " only when text already exists, so the first segment has no leading separator.
        /// </summary>
        private void CheckAndAddDescDelimiter(ref string desc)
        {
            if (!string.IsNullOrEmpty(desc))
            {
                desc += ", ";
            }
        }

        #region UI events
        /// <summary>
        /// Waits three frames after enabling, then shows the grid and lays out its children.
        /// </summary>
        private IEnumerator DelayedReposition()
        {
            yield return null;
            yield return null;
            yield return null;
            _rewardGrid.gameObject.SetActive(true);
            _rewardGrid.Reposition();
        }
        #endregion

        /// <summary>
        /// Promotion cards are never blocked from purchase.
        /// </summary>
        public bool IsPurchasable { get { return true; } }

        #region Button Events
        /// <summary>
        /// Shows the waiting indicator and forwards the item to the dispatcher; OnPurchaseCompleted
        /// hides the indicator again.
        /// </summary>
        public void OnIAPItemClicked()
        {
            _waitingResponseComponent.EnableWaiting(true);
            _storeEventDispatcher.OnIAPItemClicked.Invoke(_iapItem);
        }

        private void OnPurchaseCompleted(IAPItem item)
        {
            _waitingResponseComponent.EnableWaiting(false);
        }

        #endregion

        #region POOL EVENTS
        /// <summary>
        /// Pool callback: puts the timer, labels and button back to their defaults and releases
        /// reward views so the reused card starts clean for another item, then unsubscribes from
        /// the dispatcher.
        /// </summary>
        private void OnDespawned()
        {
            _timeForNextTimeUpdate = 0;
            _ended = false;
            _endTime = null;
            _limitedTimeTimer.gameObject.SetActive(true);
            _timeOverLabel.gameObject.SetActive(false);
            _button.isEnabled = true;
            Clear();
            if (_storeEventDispatcher != null)
            {
                _storeEventDispatcher.OnPurchaseSuccessful.RemoveListener(OnPurchaseCompleted);
                _storeEventDispatcher.OnPurchaseFailed.RemoveListener(OnPurchaseCompleted);
            }
        }

        /// <summary>
        /// Reparents each tracked reward view to the WorldUI pool and despawns it there; if that
        /// pool does not exist the views are not despawned, but the list is still emptied.
        /// </summary>
        private void Clear()
        {
            if (PoolManager.Pools.ContainsKey(Pools.WorldUI))
            {
                Transform worldUIPool = PoolManager.Pools[Pools.WorldUI].transform;
                foreach (UIRewardComponent rewardComponent in _rewardComponents)
                {
                    rewardComponent.transform.ReParent(worldUIPool);
                    PoolManager.Pools[Pools.WorldUI].Despawn(rewardComponent.transform);
                }
            }
            _rewardComponents.Clear();
        }

        /// <summary>
        /// Unsubscribes on destruction so the dispatcher keeps no listener pointing at a destroyed
        /// card.
        /// </summary>
        private void OnDestroy()
        {
            if (_storeEventDispatcher != null)
            {
                _storeEventDispatcher.OnPurchaseSuccessful.RemoveListener(OnPurchaseCompleted);
                _storeEventDispatcher.OnPurchaseFailed.RemoveListener(OnPurchaseCompleted);
            }
        }
        #endregion

        private void OnEnable()
        {
            // Hides the grid each time the card is enabled; DelayedReposition, started through
            // Task, shows and repositions it.
            _rewardGrid.gameObject.SetActive(false);
            new Task(DelayedReposition(), true);
        }
    }
}
