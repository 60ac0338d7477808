/*
 * Shows a card for every XP pack definition and lets the player consume one on the current
 * character. Awake spawns the cards ordered by rarity with owned counts from the inventory. Init
 * sets the character and refreshes the counts. A click may first show a level-capped or wasted-XP
 * popup. Otherwise it goes straight to ConsumePack, which sends one pack to the purchase service
 * and blocks input until the result arrives.
 */
using System;
using System.Linq;
using UnityEngine;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using GalaSoft.MvvmLight.Messaging;

public class UIXpPackView : MonoBehaviour
{
    [SerializeField]
    UIGrid _grid;
    [SerializeField]
    UIXpCardView _uiXpCardViewPrefab;

    List<UIXpCardView> _packViews = new List<UIXpCardView>();

    /// <summary>
    /// Remembered so the confirm button of the waste popup knows which card to consume.
    /// </summary>
    UIXpCardView _lastPackViewClicked;
    Character _character;

    void Awake()
    {
        SpawnCards();
    }

    void OnDestroy()
    {
        foreach (var pack in _packViews)
        {
            pack.OnPackClicked -= OnCardClicked;
        }
    }

    public void Init(Character character)
    {
        _character = character;
        UpdateQuantity();
    }

    public void UpdateQuantity()
    {
        foreach (var pack in _packViews)
        {
            // Packs are matched on the inventory item's StaticId against the pack Id. A pack with
            // no inventory item shows zero.
            var packItem = DataManager.Instance.CurrentPlayer.Inventory.XpPackItems.FirstOrDefault(p => p.StaticId == pack.XpPack.Id);
            pack.UpdateQuantity(packItem == null ? 0 : packItem.Quantity);
        }
    }

    void OnCardClicked(UIXpCardView xpCardView)
    {
        // This is set even for empty cards, before the quantity check.
        _lastPackViewClicked = xpCardView;

        if(xpCardView.Quantity <= 0)
            return;

        var capOnCardClickedLevel = DataManager.Instance.GameConfiguration.RewardsConfiguration.GetCharacterLevelCapForRank(DataManager.Instance.CurrentPlayer.Progression.Rank);

        // The cap depends on the player's rank. At or above it, the capped popup is informational
        // and nothing is consumed. If no popup is registered, execution falls through to
        // ConsumePack.
        if(_character.Level >= capOnCardClickedLevel)
        {
            var popup = RegisterComponent.GetComponent<UIPopup>("Popup");
            if (popup != null)
            {
                popup.Open(
                    PopupMessage.XpPackCappedTitle,
                    PopupMessage.XpPackCappedDesc,
                    PopupMessage.ButtonOk,
                    true
                );

                return;
            }
        }
        else
        {
            var xpToMax = GetCharacterXpRequiredToBeMaxed();
            // The warning appears when the XP still needed is under half the pack's value, using
            // integer division. For example, with a pack value of 500 and 200 XP left, 200 < 250,
            // so the player is asked to confirm.
            if(xpToMax < xpCardView.XpPack.Value/2)
            {
                var popup = RegisterComponent.GetComponent<UIPopup>("Popup");
                if (popup != null)
                {
                    popup.Open(
                        PopupMessage.XpPackWasteTitle,
                        PopupMessage.XpPackWasteDesc,
                        PopupMessage.ButtonContinue,
                        PopupMessage.ButtonCancel
                    );
                    // Only the left button consumes the pack. Right and close just detach these
                    // handlers, and so does confirm before it consumes.
                    popup.LeftButtonClicked += OnConsumePackConfirm;
                    popup.RightButtonClicked += UnregisterPopupCallbacks;

                    popup.CloseButtonClicked += UnregisterPopupCallbacks;

                    return;
                }
            }
        }

        ConsumePack(xpCardView);
    }

    void OnConsumePackConfirm()
    {
        UnregisterPopupCallbacks();
        ConsumePack(_lastPackViewClicked);
    }

    void UnregisterPopupCallbacks()
    {
        var popup = RegisterComponent.GetComponent<UIPopup>("Popup");
        if (popup != null)
        {
            popup.LeftButtonClicked -= OnConsumePackConfirm;
            popup.RightButtonClicked -= UnregisterPopupCallbacks;

            popup.CloseButtonClicked -= UnregisterPopupCallbacks;
        }
    }

    void ConsumePack(UIXpCardView xpCardView)
    {
        // The purchase request consumes exactly one unit of the clicked pack.
        var consumedList = new Dictionary<string, int>();
        consumedList[xpCardView.XpPack.Id] = 1;

        // The level is captured before the purchase, so the callback can count the levels gained
        // from _character.Level afterwards.
        var characterLevelBeforePurchase = _character.Level;

        RegisterComponent.GetGameObject("CharacterScreenInputBlocker").SetActive(true);
        xpCardView.ShowWaitingForResponse(true);

        ServiceLocator.Get<IGameCurrencyPurchaseService>().PurchaseXpUpgrade(consumedList, _character,
            result =>
            {
                // Tracking runs only on success. The event, unblocking and spinner reset run on
                // any result.
                if (result.Succeeded)
                {
                    var levelUpCount = _character.Level - characterLevelBeforePurchase;

                    DataTracker.Instance.OnXpPackConsumed(xpCardView.XpPack, 1, _character, levelUpCount);

                    if (levelUpCount > 0)
                    {
                        DataTracker.Instance.OnCharacterLevelUp(_character);
                    }
                }

                Messenger.Default.Send(new CharacterScreenXpPackConsumedEvent());
                RegisterComponent.GetGameObject("CharacterScreenInputBlocker").SetActive(false);

                xpCardView.ShowWaitingForResponse(false);
            });
    }

    void SpawnCards()
    {
        var ascendXpPacks = ServiceLocator.Get<IDataService>().XpPacks.OrderBy(p => p.Rarity).ToList();
        var xpPacks = DataManager.Instance.CurrentPlayer.Inventory.XpPackItems;

        foreach (var pack in ascendXpPacks)
        {
            var packItem = xpPacks.FirstOrDefault(p => p.StaticId == pack.Id);
            var quantity = packItem == null ? 0 : packItem.Quantity;

            var instantiatedObject = Instantiate(_uiXpCardViewPrefab) as UIXpCardView;
            instantiatedObject.OnPackClicked += OnCardClicked;
            instantiatedObject.Init(pack, quantity);

            instantiatedObject.transform.ReParent(_grid.transform);
            _packViews.Add(instantiatedObject);
        }
    }

    /// <summary>
    /// Sums XpForNextLevel for the current level and GetXpForNextLevel for each level from Level+1
    /// up to, but not including, the cap. For example, at level 3 with a cap of 5, it adds
    /// XpForNextLevel and GetXpForNextLevel(4). It returns 0 only when the level equals the cap
    /// exactly.
    /// </summary>
    int GetCharacterXpRequiredToBeMaxed()
    {
        var capOnCardClickedLevel = DataManager.Instance.GameConfiguration.RewardsConfiguration.GetCharacterLevelCapForRank(DataManager.Instance.CurrentPlayer.Progression.Rank);

        if(_character.Level == capOnCardClickedLevel)
            return 0;

        var xpValue = _character.XpForNextLevel; 

        for (var level = _character.Level + 1; level <  capOnCardClickedLevel; level++)
        {
            xpValue += DataManager.Instance.DesignConfiguration.GetXpForNextLevel(level);
        }

        return xpValue;
    }

    /// <summary>
    /// Cards listed in xpPackExceptions get the opposite setting. For example, EnablePacks(false,
    /// [X]) disables every card except X.
    /// </summary>
    public void EnablePacks(bool enable, List<string> xpPackExceptions)
    {
        foreach(var card in _packViews)
        {
            card.EnableInput(xpPackExceptions.Contains(card.XpPack.Id) ? !enable : enable);
        }
    }
}
