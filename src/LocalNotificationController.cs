/*
 * Keeps device-level local notifications in step with game state. Whenever loot-pack info or the
 * player's energy changes, it wipes every scheduled and shown notification and posts the whole set
 * again. Comeback reminders come from configuration, one per entry. The free-loot reminder fires
 * at the earliest pending free pack, and the energy reminder fires when energy would be full.
 * Free-pack times arrive through OnLootPackReceived and are cached in _nextFreeLoots, while energy
 * is read from DataManager at post time. Because PostLocalNotifications cancels first, each call
 * replaces the earlier schedule rather than adding to it.
 */
using UnityEngine;
using System.Collections.Generic;
using Lorrorio.LocalNotifications;
using System;
using System.Linq;
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Data;

public class LocalNotificationController : MonoBehaviour
{
	private const int _EnergyNotificationId = 77;
	private const int _FreeLootNotificationId = 69;
    /// <summary>
    /// Reminders due within this many seconds, or already past, are not scheduled.
    /// </summary>
    private const int _minSecondsTreshold = 5;

	/// <summary>
	/// Server times of upcoming free loot packs, refilled by OnLootPackReceived and pruned of near
	/// or past entries by PostFreeLootNotification.
	/// </summary>
	private List<DateTime> _nextFreeLoots = new List<DateTime>();
	
	/// <summary>
	/// Last energy seen by OnCurrencyChanged; starting at int.MinValue makes the first event with
	/// any other energy value trigger a reschedule.
	/// </summary>
	private int _currentEnergy = int.MinValue;

	#region Unity

    //-------------------------------------------------------------------------

    void Start()
    {
		// Keeps this controller alive across scene loads so its Messenger registrations keep
		// receiving events.
		DontDestroyOnLoad(this);
		Messenger.Default.Register<OnLootPackInfoReceivedEvent>(this, OnLootPackReceived);
		Messenger.Default.Register<OnPlayerCurrencyChangedEvent>(this, OnCurrencyChanged);
    }

    #endregion
    #region Public Methods

    //-------------------------------------------------------------------------

    public void PostLocalNotifications() 
    {
        // Flush all notifications.
        CancelAll();

        // Schedule notifications
        PostComebackNotifications();
		PostFreeLootNotification();
		PostEnergyNotification();
    }

    #endregion
    #region Private Methods

    //-------------------------------------------------------------------------

    /// <summary>
    /// Cancels all local notification and clears app badge.
    /// </summary>
    private void CancelAll()
    {
        // reset app badge
        NotificationService.Instance.ClearApplicationIconBadge();

        // cancel all notifications
        NotificationService.Instance.CancelAll();

        // remove all current notifications
        NotificationService.Instance.ClearAll();
    }

    //-------------------------------------------------------------------------

    /// <summary>
    /// Post all local notifications of the comeback timers.
    /// </summary>
    private void PostComebackNotifications()
    {
        foreach (NotificationDescription desc in DataManager.Instance.GameConfiguration.NotificationConfiguration.ComebackNotifications)
        {
            // The id is the hour count itself and the delay converts hours to seconds, e.g. 24
            // hours gives id 24 and a delay of 86400 s.
            Notification notif = new Notification
            {
                Id = desc.ComebackTimeHours, // id
                Title = Lorrorio.Localization.Localization.GetString(desc.LocalizationTitleId),
                Message = Lorrorio.Localization.Localization.GetString(desc.LocalizationDescId),
                Delay = desc.ComebackTimeHours * 3600, // delay
            };
            NotificationService.Instance.Post(notif);
        }
    }

	//-------------------------------------------------------------------------

	private void PostFreeLootNotification() 
	{
		if(_nextFreeLoots.Count > 0)
		{
			DateTime timeNow = TimeTracker.Instance.ServerTime;
			// Drops entries 5 s or less away and keeps the removal in the field; e.g. with now at
			// 12:00:00 and loots at 12:00:03 and 12:10:00.5, the first is removed and 600.5 s
			// remains for the second.
			_nextFreeLoots.RemoveAll(l => l.Subtract(timeNow).TotalSeconds <= _minSecondsTreshold);

			if (_nextFreeLoots.Count > 0)
			{
				double minTime = _nextFreeLoots.Min(l => l.Subtract(timeNow).TotalSeconds);
				// The cast truncates fractional seconds, so 600.5 becomes a delay of 600.
				PostFreeLoot((int)minTime);
			}
		}
	}

	private void PostFreeLoot(int timerSeconds)
	{
		Notification notif = new Notification
		{
			Id = _FreeLootNotificationId, // id
			Title = Lorrorio.Localization.Localization.GetString(DataManager.Instance.GameConfiguration.NotificationConfiguration.FreeLootNotification.LocalizationTitleId),
			Message = Lorrorio.Localization.Localization.GetString(DataManager.Instance.GameConfiguration.NotificationConfiguration.FreeLootNotification.LocalizationDescId),
			Delay = timerSeconds,
            IconBadgeNumber = 1
		};
		NotificationService.Instance.Post(notif);
	}

	//-------------------------------------------------------------------------

	private void PostEnergyNotification() 
	{
		Currency currency = DataManager.Instance.CurrentPlayer.Inventory.Currency;
		Lorrorio.SabersEdge.PlayerInventory inventory = DataManager.Instance.CurrentPlayer.Inventory;

		if(currency.Energy < inventory.MaxEnergy)
		{
			DateTime timeLastUpdated = TimeTracker.ConvertServerDate(DataManager.Instance.CurrentPlayer.EnergyLastUpdated);
			// Full time is the last server update plus one regeneration period per missing point;
			// e.g. rate 300 s, max 10 and energy 7 give 900 s after the last update, so the delay
			// is 800 s if that update was 100 s ago.
			DateTime timeEndTimer = timeLastUpdated.AddSeconds(DataManager.Instance.GameConfiguration.GameplayConfiguration.EnergyRegenerationRateInSeconds * (inventory.MaxEnergy - currency.Energy));
			TimeSpan timeToFill = timeEndTimer - TimeTracker.Instance.ServerTime;
			
			// Nothing is posted when energy fills within 5 s or the computed end time has already
			// passed.
			if (timeToFill.TotalSeconds > _minSecondsTreshold)
			{
				PostEnergy((int)timeToFill.TotalSeconds);
			}
		}
	}

	private void PostEnergy(int refillTimerSeconds)
	{
		// Without an energy entry in the notification configuration, no energy reminder is posted.
		if (DataManager.Instance.GameConfiguration.NotificationConfiguration.EnergyNotification == null)
		{
			return;
		}

		Notification notif = new Notification
		{
			Id = _EnergyNotificationId, // id
			Title = Lorrorio.Localization.Localization.GetString(DataManager.Instance.GameConfiguration.NotificationConfiguration.EnergyNotification.LocalizationTitleId),
			Message = Lorrorio.Localization.Localization.GetString(DataManager.Instance.GameConfiguration.NotificationConfiguration.EnergyNotification.LocalizationDescId),
			Delay = refillTimerSeconds, // delay
			IconBadgeNumber = 1,
		};
		NotificationService.Instance.Post(notif);
	}

	void OnLootPackReceived(OnLootPackInfoReceivedEvent lootPackEvent)
	{
		// Each event replaces the cache, so packs no longer reported stop producing reminders.
		_nextFreeLoots.Clear();
		foreach (StoreLootpack lootPackItem in lootPackEvent.LootPackItemInfos)
		{
			// Packs without a special purchase option, or with a non-positive next-free time, are
			// skipped.
			if(lootPackItem.SpecialPurchaseOption != null && lootPackItem.SpecialPurchaseOption.TimeForNextFree > 0)
			{
				_nextFreeLoots.Add(TimeTracker.ConvertServerDate(lootPackItem.SpecialPurchaseOption.TimeForNextFree));
			}
		}

		// With no free packs pending, the existing schedule is left untouched.
		if(_nextFreeLoots.Count > 0)
		{
			PostLocalNotifications();
		}
	}

	void OnCurrencyChanged(OnPlayerCurrencyChangedEvent currencyEvent)
	{
		// Reschedules only when energy changes; other currency changes are ignored.
		if(_currentEnergy != currencyEvent.Player.Inventory.Currency.Energy)
		{
			_currentEnergy = currencyEvent.Player.Inventory.Currency.Energy;
			PostLocalNotifications();
		}
	}

	#endregion
}
