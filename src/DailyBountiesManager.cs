using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;

/// <summary>
/// The player's daily bounties. Each server day (UTC) the player gets the set of bounties of the
/// highest rank requirement their rank meets, with its progress starting over; the set then
/// stays for the day. Every Messenger message is handed to the bounties, whose types count
/// the ones they are about.
/// </summary>
public class DailyBountiesManager : SingletonBehaviour<DailyBountiesManager>
{
	private static readonly DateTime kEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	private List<DailyBounty> _currentDailyBounties;

	/// <summary>
	/// Server time at which the current bounties end; DateTime.MinValue before the first check.
	/// </summary>
	public DateTime NextReset { get; private set; } = DateTime.MinValue;

	/// <summary>
	/// Today's bounties; they are looked up again first when the day has changed.
	/// </summary>
	public IEnumerable<DailyBounty> CurrentDailyBounties
	{
		get
		{
			if (_currentDailyBounties == null || TimeTracker.Instance.ServerTime >= NextReset)
			{
				CheckForNewDaily();
			}
			return _currentDailyBounties;
		}
	}

	protected override void OnSingletonAwake()
	{
		Messenger.Default.Register<object>(this, true, OnMessage);
	}

	private void OnDestroy()
	{
		Messenger.Default.Unregister(this);
	}

	/// <summary>
	/// Starts the day's bounties, with no progress, when the saved progress belongs to an earlier
	/// day (or to a set that no longer exists), and saves that; otherwise keeps them. Without a
	/// player there are no bounties.
	/// </summary>
	public void CheckForNewDaily()
	{
		Player player = DataManager.Instance.CurrentPlayer;
		DateTime today = TimeTracker.Instance.ServerTime.Date;
		NextReset = today.AddDays(1);

		if (player == null)
		{
			_currentDailyBounties = new List<DailyBounty>();
			return;
		}

		// Until the server's profile brings the claims, nothing has been claimed.
		if (player.DailyBountyCompletionTimestamps == null)
		{
			player.DailyBountyCompletionTimestamps = new Dictionary<string, double>();
		}

		DailyBountiesProgressItem progression = player.Progression.DailyBountiesProgression;
		if (progression == null)
		{
			progression = new DailyBountiesProgressItem();
			player.Progression.DailyBountiesProgression = progression;
		}

		DailyBountiesDatabase database = DataManager.Instance.DailyBountiesDatabase;
		DailyBountiesData bounties = database != null ? database.GetDailyBountiesData(progression.DailyBountiesDataId) : null;

		bool sameDay = progression.StartDate > 0 && TimeTracker.ConvertServerDate(progression.StartDate).Date == today;
		if (!sameDay || bounties == null || progression.DailyBountyProgressions == null)
		{
			bounties = GetDailyBountiesForRank(database, player.Progression.Rank);

			progression.DailyBountiesDataId = bounties != null ? bounties.Id : string.Empty;
			progression.DailyBountyProgressions = new Dictionary<string, DailyBountyStateItem>();
			progression.StartDate = (today - kEpoch).TotalMilliseconds;
			ServiceLocator.Get<ISaveGameService>().SavePlayerProgression();
		}

		_currentDailyBounties = new List<DailyBounty>();
		if (bounties != null && bounties.DailyBounties != null)
		{
			foreach (DailyBountyData bountyData in bounties.DailyBounties)
			{
				_currentDailyBounties.Add(new DailyBounty(bountyData));
			}
		}
	}

	/// <summary>
	/// Null when no set's rank requirement is met.
	/// </summary>
	private static DailyBountiesData GetDailyBountiesForRank(DailyBountiesDatabase database, int rank)
	{
		if (database == null)
		{
			return null;
		}

		try
		{
			return database.GetDailyBountiesDataForRank(rank);
		}
		catch (InvalidOperationException)
		{
			// The database throws when there is no set for the rank.
			return null;
		}
	}

	/// <summary>
	/// Only while the player has daily bounties unlocked; bounties whose type is not loaded count
	/// nothing.
	/// </summary>
	private void OnMessage(object message)
	{
		if (_currentDailyBounties == null || DataManager.Instance.GameConfiguration == null)
		{
			return;
		}

		Player player = DataManager.Instance.CurrentPlayer;
		if (player == null || !player.Progression.DailyBountiesUnlocked)
		{
			return;
		}

		foreach (DailyBounty bounty in _currentDailyBounties.ToList())
		{
			if (bounty.DailyBountyType != null)
			{
				bounty.OnDailyBountyEvent(message);
			}
		}
	}
}
