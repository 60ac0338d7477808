/*
 * Keeps the player's promotions, restores them from player tracking, and writes the list back to
 * tracking and the save service whenever it changes. Adding and showing go through
 * IsCharacterDark, and ShowNewPromotion is also limited by StoreConfiguration.MaxActivePromo,
 * while GetActivePromotions prunes expired, inactive or maxed-out entries. Initialize must run
 * before ShowPromotion or RemovePromotion, since they use the popup and button views it looks up.
 * Closing a world map screen calls ShowNewPromotion.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Data;

public class PromotionManager : IndestructibleSingletonBehaviour<PromotionManager>
{
	public virtual Lorrorio.SabersEdge.WorldMap.IWorldMapEventDispatcher WorldMapEventDispatcher
    {
        get 
        {
            return this._worldMapEventDispatcher;
        }
        set
        {
            this._worldMapEventDispatcher = value;
            this._worldMapEventDispatcher.OnScreenClosed.AddListener(this.OnScreenClosed);
        }
    }
    
    private void OnDestroy()
    {
        this._worldMapEventDispatcher.OnScreenClosed.RemoveListener(this.OnScreenClosed);
    }
    
    public void OnScreenClosed(MenuType menu)
    {
        this.ShowNewPromotion();
    }
    /// <summary>
    /// Initialize this instance from the player promotion lists.
    /// </summary>
    public void Initialize ()
	{
		// The popup and button view are looked up on every call, before the initialized check, so
		// a repeated Initialize refreshes these references without reloading promotions.
		_promotionPopup = RegisterComponent.GetGameObject ("PopupPromotion").GetComponent<UIPopupPromotion>();

		_promotionButtonView = RegisterComponent.GetComponent<UIPromotionButtonView> ("PromotionButton");

		if (_isInitialized)
		{
			return;
		}
        var tracking = DataManager.Instance.CurrentPlayer.Tracking.Item.TrackedPromotions;
        // Each tracked entry is rebuilt with its saved start time and displayed flag. AddPromotion
        // with isSaved false skips a save per entry, and it drops entries that have no data, are
        // inactive or are for maxed-out characters.
        foreach (PromotionTracking promotion in tracking )
        {
            PromotionData promoData = SingletonBehaviour<ComponentManager>.Instance.GetComponent<PromotionData>(promotion.PromotiondDataId);
            Promotion promo = new Promotion (promoData, promotion.StartingTime, promotion.Displayed);
            AddPromotion (promo, false);
		}

		// A single save after loading also removes dropped entries from tracking.
		SavePromotions ();
		_isInitialized = true;
	}



	/// <summary>
	/// Adds the promotion.
	/// </summary>
	/// <param name="promotion">Promotion.</param>
	/// <param name="isSaved">If set to <c>true</c> saved.</param>
	public void AddPromotion(Promotion promotion, bool isSaved = true)
	{
        Int32 maxActivePromotions = DataManager.Instance.GameConfiguration.StoreConfiguration.MaxActivePromo;
		if (promotion.Data == null || !promotion.Data.Active || IsCharacterDark(promotion))
		{
			return;
		}
        
        _promotions.Add (promotion);

        if (isSaved && GetActivePromotions().Count >= maxActivePromotions || !DataManager.Instance.CurrentPlayer.Progression.PromotionUnlocked)
		{
			SavePromotions();
		}
	}

	/// <summary>
	/// Checks whether the promotion's character is already maxed out.
	/// </summary>
	/// <returns><c>true</c>, if the character is maxed out, <c>false</c> otherwise.</returns>
	/// <param name="promotion">Promotion.</param>
	public bool IsCharacterDark(Promotion promotion)
	{
        if (promotion == null || promotion.Data == null)
        {
            return false;
        }
		IAPItem iap = promotion.Data.IAPItem;
        Character character = DataManager.Instance.CurrentPlayer.Crew.GetCharacterById(promotion.Data.CharacterId, false);
		if (iap == null || character == null)
		{
			return false;
		}
		// Compares only against the first reward character: a character at gear set level 5 and a
		// reward level of 5 counts as maxed out. A missing promotion, data, IAP item or character
		// gives false.
		return character.GearSetLevel >= iap.Reward.RewardCharacters[0].GearSetLevel;
	}

	public bool ShowNewPromotion()
	{
        Int32 maxActivePromotions = DataManager.Instance.GameConfiguration.StoreConfiguration.MaxActivePromo;
		// With MaxActivePromo 2 and two displayed, still-active promotions, nothing new is shown.
		// GetActivePromotions may also prune and save here.
		if (_hasPromotionBeenDisplayed || GetActivePromotions().Count >= maxActivePromotions || !DataManager.Instance.CurrentPlayer.Progression.PromotionUnlocked)
		{
			return false;
		}

		foreach (Promotion promo in _promotions)
		{
			// Picks the first promotion in list order that was never displayed and is active; the
			// flag is set even when ShowPromotion drops that promotion as maxed out.
			if (!promo.HasBeenDisplayed && promo.Data.Active)
			{
				this.ShowPromotion(promo);
				this._hasPromotionBeenDisplayed = true;
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Shows the specified promotion.
	/// </summary>
	/// <param name="promotion">Promotion.</param>
	public void ShowPromotion(Promotion promotion)
	{
		if (IsCharacterDark(promotion))
		{
			RemovePromotion(promotion);
			return;
		}

		// Marking it displayed resets its start time before the popup opens, so the countdown is
		// measured from this first showing.
		promotion.SetDisplayed ();

		this._promotionPopup.Show(promotion);

		SavePromotions ();
	}

	/// <summary>
	/// Saves the promotions.
	/// </summary>
	void SavePromotions()
	{
        List<PromotionTracking> promotionTracking = new List<PromotionTracking>();
        foreach(Promotion promotion in _promotions)
        {
            if (IsCharacterDark(promotion))
            {
                continue;
            }
            PromotionTracking tracking = new PromotionTracking();
            tracking.PromotiondDataId = promotion.Data.Id;
            // Stored as milliseconds since the Unix epoch: a start one day after the epoch gives
            // 86,400,000.
            tracking.StartingTime = promotion.StartTime.Subtract(new DateTime(1970,1,1,0,0,0,DateTimeKind.Utc)).TotalMilliseconds;
            tracking.Displayed = promotion.HasBeenDisplayed;
            promotionTracking.Add(tracking);
        }
        DataManager.Instance.CurrentPlayer.Tracking.SetPromotionTracking(promotionTracking);
        ServiceLocator.Get<ISaveGameService>().SavePlayerTracking();
	}

	/// <summary>
	/// Gets the active promos and clean up the invalid ones (expired or maxed out character)
	/// </summary>
	/// <returns>The active promotions.</returns>
	public List<Promotion> GetActivePromotions()
	{
		List<Promotion> updatedPromos = new List<Promotion> ();
		List<Promotion> reviewedPromos = new List<Promotion> ();
		
		foreach (Promotion promo in _promotions)
		{
			bool isValid = promo.IsStillActive;
			if (promo.HasBeenDisplayed && isValid)
			{
				updatedPromos.Add (promo);
			}

			// Invalid promotions are collected here and removed afterwards, because removing from
			// _promotions while enumerating it would throw.
			if (!isValid)
			{
				reviewedPromos.Add (promo);
			}
		}

		foreach (Promotion promo in reviewedPromos)
		{
			RemovePromotion (promo, false);
		}

		// The removals above skip saving per item, and one save covers them all.
		if (reviewedPromos.Count > 0)
		{
			SavePromotions ();
		}
			
		return updatedPromos;

	}



	/// <summary>
	/// Stops showing this promotion.
	/// </summary>
	/// <param name="promotion">Promotion.</param>
	/// <param name="isSaved">If set to <c>true</c> saved.</param>
	public void RemovePromotion(Promotion promotion, bool isSaved = true)
	{
		bool removed = _promotions.Remove (promotion);
        // The button view collapses on every call, even when the promotion was not in the list.
        _promotionButtonView.Collapse();

		if (removed && isSaved)
			SavePromotions ();

	}

	#region Getters
	public List<Promotion> Promotions{
		get {
			return _promotions;
		}
		set {
			_promotions = value;
		}
	}


	#endregion

    private Lorrorio.SabersEdge.WorldMap.IWorldMapEventDispatcher _worldMapEventDispatcher;
	private UIPopupPromotion _promotionPopup;
	private UIPromotionButtonView _promotionButtonView;

	private List<Promotion> _promotions = new List<Promotion>();
	private bool _hasPromotionBeenDisplayed;
	private bool _isInitialized;

}
