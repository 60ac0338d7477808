/*
 * Runs the gacha chest reward presentation: InitLoots turns looted gear, character shards, XP
 * packs and currencies into a shuffled loot list, then ShowLoot fades the screen, shows the
 * premium or regular chest scene and waits for an upward slide or a full-screen tap to open the
 * chest. Loot is then shown in batches of up to five cards: SetNextLoot builds a batch,
 * NextShowCard moves each card to its layout anchor on LeanTween delays, and NextFlipCard flips
 * the cards one by one. Flipping pauses for a character unlock panel when a replayed shard count
 * reaches the unlock requirement. One cursor, _currentCard, drives both the show chain and the
 * flip chain, and a single full-screen input handler is switched between opening the chest and
 * continuing. When the loot list runs out, the scene is hidden and ChestSequenceFinished is
 * raised.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Data;
using GalaSoft.MvvmLight.Messaging;
using Com.P31.RestKit.Utilities;
using Lorrorio.AssetBundles;

/// <summary>
/// Each phase ends by scheduling the next one through LeanTween.delayedCall or a tween's completion
/// callback, so the methods form a chain rather than a loop.
/// </summary>
public class UIGatchaChestComponent : MonoBehaviour
{
    /// <summary>
    /// Both events start with an empty handler, so they can be invoked without a null check even
    /// when nothing has subscribed.
    /// </summary>
    public event Action FadeOutFinished = () => { };
    public event Action ChestSequenceFinished = () => { };

    [SerializeField]
    private GameObject _root;

    [SerializeField]
    private Transform _lootCardAnchors;

    [SerializeField]
    private Transform _cardCropper;

    [SerializeField]
    private GameObject _lootCardPrefab;
    
    [SerializeField]
    private GameObject _continueButton;

    private Transform _cardAnchorsLayoutRoot;
    /// <summary>
    /// Holds the cards of the current batch in display order; it is refilled by SetNextLoot and is
    /// indexed by _currentCard.
    /// </summary>
    private List<GatchaLootCard> _cards = new List<GatchaLootCard>(); // Cards moving to the center
    /// <summary>
    /// Cursor over _cards that is used twice per batch: first by NextShowCard, then by NextFlipCard
    /// after DoneShowCards resets it to 0.
    /// </summary>
    private int _currentCard;
    private GameObject _chestScene;
    private GameObject _premiumScene;
    private GameObject _regularScene;
    private GatchaChestComponent _premiumChestComponent;
    private GatchaChestComponent _regularChestComponent;
    private UIScreenFadeComponent _screenFadeComponent;
    private UICameraLayerSelector _cameraLayerSelector;

    /// <summary>
    /// Timings and easing for the card sequence, set in the inspector.
    /// </summary>
    [Serializable]
    public class GatchaChestDelays
    {
        public float nextCard;
        /// <summary>
        /// Indexed by (int)RarityLevel in NextFlipCard, so it needs one entry for every rarity
        /// value that can appear on a card.
        /// </summary>
        public float[] cardFlip;
        public float cardTravel;
        public LeanTweenType cartTravelTween;
        public float unlockLeadIn;
        public float unlockReturn;
        public float continueButton;
    }

    [SerializeField]
    private GatchaChestDelays _delays;
    
    [SerializeField]
    private UIFullScreenInputComponent _fullScreenInput;

    /// <summary>
    /// Entry point after InitLoots has filled _loot; it looks up the shared scenes and fade
    /// component by registered name on every call.
    /// </summary>
    public void ShowLoot(LootCategory lootCategory)
    {
        _premiumScene = RegisterComponent.GetGameObject("GatchaPremiumScene");
        _regularScene = RegisterComponent.GetGameObject("GatchaRegularScene");
        _screenFadeComponent = RegisterComponent.GetComponent<UIScreenFadeComponent>("WhiteScreenFadeComponent");

        _premiumChestComponent = _premiumScene.GetComponent<GatchaChestComponent>();
        _regularChestComponent = _regularScene.GetComponent<GatchaChestComponent>();

        // Reset branches on _lootCategory, so it acts on the category from the previous ShowLoot
        // call, before the new category is assigned below.
        Reset();

        DestroyCards();

        _currentLootIndex = 0;
        _lootCategory = lootCategory;
        _chestScene = lootCategory == LootCategory.Premium ? _premiumScene : _regularScene;
        // Builds the first batch of up to five cards so they already exist when the chest opens
        // and OpenChest schedules NextShowCard.
        SetNextLoot();

        _2DUIBlocker.gameObject.SetActive(true);

        // Hands the StartSequence enumerator to Task so that the fade and its wait can run across
        // frames.
        new Task(StartSequence());
    }

    /// <summary>
    /// Destroys the GameObjects of the current batch and empties the list, so each batch starts
    /// from a clean list.
    /// </summary>
    private void DestroyCards()
    {
        if (_cards != null)
        {
            foreach (var card in _cards)
            {
                Destroy(card.gameObject);
            }
            _cards.Clear();
        }
    }

    [SerializeField]
    private UIFullScreenInputComponent _2DUIBlocker;

    [SerializeField]
    private UICharacterDetailTooltipGatchaComponent _characterTooltipPrefab;

    [SerializeField]
    private GameObject _characterShardsGatcha;

    [SerializeField]
    private UIGearTooltipComponent _gearTooltipPrefab;

    [SerializeField]
    private Animator _unlockedAnimator;

    [SerializeField]
    private UILabel _rewardLabel;

    private List<LootInfo> _loot = new List<LootInfo>();
    /// <summary>
    /// Running shard count per character StaticId. It starts at the count before this chest and is
    /// replayed upward as shard cards flip.
    /// </summary>
    private Dictionary<string, int> _currentShards = new Dictionary<string, int>();
    private Dictionary<WeaponType, int> _maxPowers = new Dictionary<WeaponType,int>();
    /// <summary>
    /// Caches one icon atlas per weapon type, so each atlas bundle is loaded at most once per
    /// component lifetime and is reused by SetNextLoot.
    /// </summary>
    private Dictionary<WeaponType, UIAtlas> _gearAtlas = new Dictionary<WeaponType, UIAtlas>();
    private Camera _uiCamera;
    private SlideChecker _slideChecker;
    private bool _openingChest;

    /// <summary>
    /// Fraction of the camera height, from 0 to 1, that an upward slide must cover to open the
    /// chest.
    /// </summary>
    [SerializeField]
    private float _openChestSlideRatio = 0.2f;
    /// <summary>
    /// Index of the next entry in _loot still to be put on a card; it advances by up to five per
    /// batch.
    /// </summary>
    private int _currentLootIndex;
    private LootCategory _lootCategory;

    /// <summary>
    /// Rebuilds _loot and the starting shard counts. Call it before ShowLoot; the order built here
    /// does not matter because the list is shuffled at the end.
    /// </summary>
    public void InitLoots(IEnumerable<CharacterShardItem> lootedCharacters, IEnumerable<GearItem> lootedGears, IEnumerable<XpPackItem> lootedXpPacks, Currency currency)
    {
        _loot.Clear();
        _currentShards.Clear();
        foreach (var gear in lootedGears)
        {
            var CurrentGear = gear.GetGear();

            _loot.Add((LootInfo)new GearLootInfo(CurrentGear));                       
                
            // Only the first gear of each weapon type triggers a bundle load.
            if (!_gearAtlas.ContainsKey(CurrentGear.WeaponType))
            {
                _gearAtlas[CurrentGear.WeaponType] = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.UI, CurrentGear.WeaponType.IconAtlas, typeof(UIAtlas)) as UIAtlas;
            }
        }
        foreach (var chars in lootedCharacters)
        {
            var characterShard = new CharacterShards();
            characterShard.StaticId = chars.StaticId;
            characterShard.Shards = chars.Shards;
            _loot.Add((LootInfo)characterShard);

            var characterInCrew = DataManager.Instance.CurrentPlayer.Crew.GetCharacterById(characterShard.StaticId, true);
            var characterInWarehouse = ComponentManager.Instance.GetComponent<Character>(characterShard.StaticId);

            // A character found in the crew wins over the component lookup; if neither source has
            // it, the next step throws.
            var character = characterInCrew ?? characterInWarehouse;

            // The character's current Shards already include this loot, so subtracting gives the
            // count before the chest. For example, with 30 shards owned and two loots of 10 and 5,
            // the stored value becomes 30−10=20 and then 20−5=15. Flipping the cards later adds
            // them back as 25 and then 30.
            if (!_currentShards.ContainsKey(characterShard.StaticId))
            {
                _currentShards[characterShard.StaticId] = character.Shards - characterShard.Shards;
            }
            else
            {
                _currentShards[characterShard.StaticId] -= characterShard.Shards;
            }
           
        }
        foreach (var xp in lootedXpPacks)
        {
            _loot.Add((LootInfo)new XpPackLootInfo(xp.XpPack, xp.Quantity));
        }

        // Built-in currencies are added only when their amount is positive; custom currencies are
        // added whatever their value.
        if (currency != null)
        {
            if (currency.Doubloons > 0)
                _loot.Add((LootInfo)new CurrencyLootInfo(DataManager.Instance.GameConfiguration.DoubloonCurrencyVisual, currency.Doubloons));
            if (currency.Stones > 0)
                _loot.Add((LootInfo)new CurrencyLootInfo(DataManager.Instance.GameConfiguration.StoneCurrencyVisual, currency.Stones));
            if (currency.Energy > 0)
                _loot.Add((LootInfo)new CurrencyLootInfo(DataManager.Instance.GameConfiguration.EnergyCurrencyVisual, currency.Energy));
            foreach (var curr in currency.CustomCurrencies)
            {
                _loot.Add((LootInfo)new CurrencyLootInfo(curr.Key.CurrencyVisual, curr.Value));
            }
        }
        _loot.Shuffle();
    }

    /// <summary>
    /// Finds the UI camera by tag and hides the root until StartSequence shows it.
    /// </summary>
    void Awake()
    {
        _uiCamera = GameObject.FindGameObjectWithTag("UI_Camera").camera;
        _cameraLayerSelector = _uiCamera.GetComponent<UICameraLayerSelector>();
        _root.SetActive(false);
    }

    /// <summary>
    /// Returns the chest to its waiting state and stops any slide detection from a previous run.
    /// </summary>
    private void Reset()
    {
        _openingChest = false;
        _slideChecker = null;

        _continueButton.SetActive(true);
        _unlockedAnimator.SetBool("Show", false);

        if (_lootCategory == LootCategory.Normal)
            _regularChestComponent.Reset();
        else
            _premiumChestComponent.Reset();       
    }

    /// <summary>
    /// Fades to white, waits 1.2 s (longer than the 0.8 s fade), then swaps in the chest scene and
    /// chest camera mask while the screen is white before fading back in.
    /// </summary>
    private IEnumerator StartSequence()
    {
        // Fade out white
        _screenFadeComponent.FadeOut(.8f);
        yield return new WaitForSeconds(1.2f);

        FadeOutFinished();

        _chestScene.SetActive(true);
        _root.SetActive(true);
        _cameraLayerSelector.SetLayerMask(UICameraLayerSelector.MaskType.Chest);        

        _screenFadeComponent.FadeIn(.5f);

        CheckForOpeningChest();
    }

    /// <summary>
    /// Opening mode: either an upward slide, seen in Update, or a full-screen tap, via
    /// OnFullScreenInput, calls OpenChest.
    /// </summary>
    private void CheckForOpeningChest()
    {
        _openingChest = true;
        _slideChecker = new SlideChecker(_uiCamera, _openChestSlideRatio, SlideChecker.Direction.Up);
        _continueButton.SetActive(true);

        _fullScreenInput.FullScreenInput += OnFullScreenInput;
    }

    /// <summary>
    /// Polls the slide checker every frame. This relies on _openingChest being true only while
    /// _slideChecker is non-null; both are set together in CheckForOpeningChest and cleared
    /// together in OpenChest and Reset.
    /// </summary>
    private void Update()
    {
        if(_slideChecker != null)
        {
            _slideChecker.Update();
        }

        if(_openingChest && _slideChecker.SlideComplete())
        {
            OpenChest();
        }
    }

    /// <summary>
    /// Stops slide detection and removes the input handler, so a second slide or tap cannot open
    /// the chest again. The first card appears 1 second after the chest animation starts.
    /// </summary>
    public void OpenChest()
    {
        Messenger.Default.Send<GachaChestTapToContinueEvent>(new GachaChestTapToContinueEvent());
        _slideChecker = null;
        _openingChest = false;
        
        LeanTween.delayedCall(1.0f, NextShowCard);
        if (_lootCategory == LootCategory.Normal)
            _regularChestComponent.OpenChest();
        else
            _premiumChestComponent.OpenChest();

        _fullScreenInput.FullScreenInput -= OnFullScreenInput;
        _continueButton.SetActive(false);

    }

    /// <summary>
    /// Runs after the last card of a batch has flipped. It re-subscribes the input handler that
    /// GatchaContinue removes, so exactly one subscription is active while waiting.
    /// </summary>
    public void DoneFlipCard()
    {
        if (_continueButton != null) 
        {
            _continueButton.SetActive(true);
        }

        if (_fullScreenInput != null)
        {
            _fullScreenInput.FullScreenInput += OnFullScreenInput;
        }
    }

    /// <summary>
    /// Called by the delayed call in NextFlipCard with the crew character as its parameter. If the
    /// upgrade fails, the card fades back and the sequence resumes at once, without the unlock
    /// panel.
    /// </summary>
    public void CharacterUnlock(object o)
    {
        Character InWherehouse = o as Character;
        ServiceLocator.Get<IGameLogicService>().CharacterUpgrade(InWherehouse, result =>
        {
            if (result == GameLogicResult.Success)
            {
                SingletonBehaviour<PromotionManager>.Instance.AddPromotion(new Promotion(InWherehouse), true);
                var panel = RegisterComponent.GetGameObject("Prefab_Panel_GatchaCharacterUnlock");

                _chestScene.SetActive(false);
                _root.SetActive(false);

                panel.SetActive(true);
                // The panel's completion callback resumes this sequence, and it also restores the
                // scene and camera mask that were hidden just above.
                panel.GetComponent<UIGatchaCharacterUnlockComponent>().SetCompleteCallback(CharacterUnlockComplete);
                panel.GetComponent<UIGatchaCharacterUnlockComponent>().StartUnlockEvent(InWherehouse);
            }
            else
            {
                // _currentCard was already advanced in NextFlipCard, so the card that triggered
                // the unlock is at _currentCard − 1.
                _cards[_currentCard - 1].GetComponent<Animator>().CrossFade("FadeInWhite", 0f);
                CharacterUnlockComplete();                
            }
        });        
    }

    /// <summary>
    /// Resumes the flip chain after an unlock, which NextFlipCard deliberately left unscheduled. It
    /// either flips the next card or ends the batch, after unlockReturn seconds.
    /// </summary>
    public void CharacterUnlockComplete()
    {
        _chestScene.SetActive(true);
        _root.SetActive(true);
        _cameraLayerSelector.SetLayerMask(UICameraLayerSelector.MaskType.Chest);

        _cards[_currentCard - 1].GetComponent<Animator>().SetBool("fadeFromWhite", true);        

        if (_currentCard < _cards.Count)
        {
            LeanTween.delayedCall(_delays.unlockReturn, NextFlipCard);
        }
        else
        {
            LeanTween.delayedCall(_delays.unlockReturn, DoneFlipCard);
        }      
    }

    /// <summary>
    /// Flips the card at _currentCard, then schedules itself again after a delay chosen by rarity.
    /// On the last card of the batch it schedules DoneFlipCard instead.
    /// </summary>
    public void NextFlipCard()
    {        
        GatchaLootCard.CardStatus status = GatchaLootCard.CardStatus.NORMAL;
        var loot = _cards[_currentCard].GetLoot();
        RarityLevel rarity = _cards[_currentCard].GetRarity();

        if (loot.LootInfoType == LootInfoType.CharacterShards)
        {
            var CHAR = (loot as CharacterShards);
            var characterInCrew = DataManager.Instance.CurrentPlayer.Crew.GetCharacterById(CHAR.StaticId,true);            
            
            // Adds this card's shards to the running count before setting the card's progress
            // range. For example, with 20 stored and 10 on the card, the range shows 30 against
            // the shards needed for the next upgrade.
            if (_currentShards.ContainsKey(CHAR.StaticId))
            {
                _currentShards[CHAR.StaticId] += CHAR.Shards;
                _cards[_currentCard].SetShardsRange(_currentShards[CHAR.StaticId], characterInCrew.ShardsForNextUpgrade());
                
                // When a character not yet in the crew reaches the unlock threshold, the count is
                // reset to 0 so that later shard cards for the same character count toward the
                // next upgrade. The unlock runs unlockLeadIn seconds after the flip.
                if (!characterInCrew.InCrew && _currentShards[CHAR.StaticId] >= CHAR.Character.CharacterUpgradeRequirements.Unlock)
                {
                    status = GatchaLootCard.CardStatus.UNLOCK_EVENT;
                    LeanTween.delayedCall(_delays.unlockLeadIn, CharacterUnlock).setOnCompleteParam(characterInCrew);
                    _currentShards[CHAR.StaticId] = 0;
                }
            }
        }
        else if (loot.LootInfoType == LootInfoType.Gear)
        {
            var gear = (loot as GearLootInfo).Gear;
            status = GatchaLootCard.CardStatus.NORMAL;            
        }

        _cards[_currentCard].Flip(status);

        _currentCard++;
        
        // For an unlock card the chain stops here; CharacterUnlockComplete restarts it.
        if (status != GatchaLootCard.CardStatus.UNLOCK_EVENT)
        {
            if (_currentCard < _cards.Count)
            {
                LeanTween.delayedCall(_delays.cardFlip[(int)rarity], NextFlipCard);
            }
            else
            {
                LeanTween.delayedCall(_delays.continueButton, DoneFlipCard);                
            }       
        }
    }

    /// <summary>
    /// Ignored while the chest is still closed. Otherwise it shows the next batch directly from its
    /// start anchor, without reopening the chest, or finishes once every loot has been shown.
    /// </summary>
    public void GatchaContinue()
    {
        if (_openingChest) { return; }

        _continueButton.SetActive(false);
        _fullScreenInput.FullScreenInput -= OnFullScreenInput;

        if (_currentLootIndex >= _loot.Count)
        {
            OnFinished();
            return;
        }

        SetNextLoot();
        NextShowCard();        
    }

    /// <summary>
    /// Undoes what ShowLoot and StartSequence turned on: the input blocker, the chest scene, the
    /// root and the chest camera mask.
    /// </summary>
    private void OnFinished()
    {
        _2DUIBlocker.gameObject.SetActive(false);
        _chestScene.SetActive(false);
        _root.SetActive(false);
        _cameraLayerSelector.SetLayerMask(UICameraLayerSelector.MaskType.Default);
        ChestSequenceFinished();
    }

    /// <summary>
    /// Runs a third of the way through a card's travel and moves the card from under _cardCropper
    /// to _root.
    /// </summary>
    public void CardReparent(object o)
    {
        GameObject card = o as GameObject;
        card.transform.parent = _root.transform;
        card.GetComponent<GatchaLootCard>().ParentChanged();
    }

    public void DoneShowCards()
    {
        _currentCard = 0;
        NextFlipCard();
    }

    /// <summary>
    /// Moves the card at _currentCard to the matching child of the layout root that SetNextLoot
    /// chose, while scaling it to 1.5. The next card starts nextCard seconds later. Only the last
    /// card's travel tween ends the show phase, by calling DoneShowCards.
    /// </summary>
    public void NextShowCard()
    {
        var card = _cards[_currentCard];
        card.gameObject.SetActive(true);
        card.Appear();

        var cardTravel = LeanTween.move(card.gameObject, _cardAnchorsLayoutRoot.GetChild(_currentCard).position, _delays.cardTravel);
        SFXEvent cardTravelSFXEvent = new SFXEvent(SFXEventType.SFXNormalSound, LootAudio.SFX_Travel_Card);
        cardTravelSFXEvent.SendSFXEvent();
        cardTravel.setEase(_delays.cartTravelTween);

        LeanTween.scale(card.gameObject, Vector3.one * 1.5f, _delays.cardTravel);
        LeanTween.delayedCall(_delays.cardTravel / 3f, CardReparent).setOnCompleteParam(card.gameObject);

        _currentCard++;

        if (_currentCard < _cards.Count)
        {
            LeanTween.delayedCall(_delays.nextCard, NextShowCard);
        }
        else
        {
            cardTravel.setOnComplete(DoneShowCards);
        }        
    }

    /// <summary>
    /// Takes up to five loot entries starting at _currentLootIndex. For example, with 12 loot the
    /// batches hold 5, 5 and then 2 cards.
    /// </summary>
    private void SetNextLoot()
    {
        var lootToDisplay = new List<LootInfo>();
        var currentShardsToDisplay = new Dictionary<string, int>();
        var unlockedStaticIds = new List<string>();
        while (lootToDisplay.Count < 5 && _currentLootIndex < _loot.Count)
        {
            lootToDisplay.Add(_loot[_currentLootIndex]);

            if (_loot[_currentLootIndex].LootInfoType == LootInfoType.CharacterShards)
            {
                var id = (_loot[_currentLootIndex] as CharacterShards).StaticId;
                if (currentShardsToDisplay.ContainsKey(id))
                {
                    currentShardsToDisplay[id] += (_loot[_currentLootIndex] as CharacterShards).Shards;

                    if (!(_loot[_currentLootIndex] as CharacterShards).Character.InCrew
                    && currentShardsToDisplay[id] >= (_loot[_currentLootIndex] as CharacterShards).Character.CharacterUpgradeRequirements.Unlock
                    && !unlockedStaticIds.Contains(id))
                    {
                        currentShardsToDisplay[id] = 0;
                        unlockedStaticIds.Add(id);
                    }
                }
            }

            _currentLootIndex++;
        }

        DestroyCards();

        GatchaLootCard lootCard = null;
        Texture graphic = null;
        foreach (var loot in lootToDisplay)
        {
            var cardTravel = Instantiate(_lootCardPrefab) as GameObject;

            // Each new card starts inactive, under the cropper and at the position of anchor child
            // 0; NextShowCard activates it and moves it.
            cardTravel.ReParent(_cardCropper);
            lootCard = cardTravel.GetComponent<GatchaLootCard>();
            lootCard.SetLoot(loot);
            if (loot.LootInfoType == LootInfoType.Gear)
            {
                lootCard.SetAtlas(_gearAtlas[(loot as GearLootInfo).Gear.WeaponType]);
            }

            lootCard.gameObject.SetActive(false);

            lootCard.transform.position = _lootCardAnchors.GetChild(0).position;

            _cards.Add(lootCard);
        }        

        _currentCard = 0;
        
        // Child N of _lootCardAnchors holds the layout for a batch of N cards; for example, a
        // batch of 3 uses child 3 and its children 0 to 2 as card targets.
        _cardAnchorsLayoutRoot = _lootCardAnchors.GetChild(lootToDisplay.Count);
    }

    /// <summary>
    /// One handler serves both states: a tap opens the chest while it is waiting, and otherwise
    /// advances to the next batch or finishes.
    /// </summary>
    private void OnFullScreenInput()
    {
        if (_openingChest)
        {
            OpenChest();
        }
        else
        {
            GatchaContinue();
        }
    }

    #region Internal classes
    /// <summary>
    /// Detects a single-touch swipe in one direction, measured in screen fractions from 0 to 1, and
    /// stays complete once the swipe has happened.
    /// </summary>
    private class SlideChecker
    {
        public enum Direction
        {
            Left,
            Right,
            Up,
            Down
        }

        private Camera _cam;
        private float _slideRatio;
        private Direction _direction;
        private bool _slideCompleted;
        private float _initialX, _initialY;

        public SlideChecker(Camera cam, float slideRatio, Direction direction)
        {
            _cam = cam;
            _slideRatio = slideRatio;
            _direction = direction;
        }

        public void Update()
        {
            if (_slideCompleted) { return; }

            var isComplete = false;
            var currentPointX = 0f;
            var currentPointY = 0f;
            // A touch that begins records the start point normalized to the camera size. Any later
            // phase of that touch is measured against that start point.
            if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
            {
                _initialX = Mathf.Clamp(Input.GetTouch(0).position.x, 0, _cam.pixelWidth) / _cam.pixelWidth;
                _initialY = Mathf.Clamp(Input.GetTouch(0).position.y, 0, _cam.pixelHeight) / _cam.pixelHeight;
            }
            else if (Input.touchCount > 0 && Input.GetTouch(0).phase != TouchPhase.Began)
            {
                currentPointX = Mathf.Clamp(Input.GetTouch(0).position.x, 0, _cam.pixelWidth) / _cam.pixelWidth;
                currentPointY = Mathf.Clamp(Input.GetTouch(0).position.y, 0, _cam.pixelHeight) / _cam.pixelHeight;
                isComplete = true;
            }

            if (isComplete)
            {
                switch (_direction)
                {
                    case Direction.Left:
                        _slideCompleted = _initialX - currentPointX > _slideRatio;
                        break;
                    case Direction.Right:
                        _slideCompleted = currentPointX - _initialX > _slideRatio;
                        break;
                    // For example, with a ratio of 0.2, a touch starting at 0.30 of the height and
                    // now at 0.55 gives 0.25 > 0.2, so the slide completes.
                    case Direction.Up:
                        _slideCompleted = currentPointY - _initialY > _slideRatio;
                        break;
                    case Direction.Down:
                        _slideCompleted = _initialY - currentPointY > _slideRatio;
                        break;
                }
            }
        }

        public bool SlideComplete()
        {
            return _slideCompleted;
        }
    }

    #endregion
}
