using GalaSoft.MvvmLight.Messaging;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using UnityEngine;

/// <summary>
/// Wraps static bounty data. Progress and claim time are read from the current player on every
/// access, so this object keeps no state of its own.
/// </summary>
public class DailyBounty
{
    DailyBountyData _bountyData;

    public DailyBounty(DailyBountyData bountyData)
    {
        _bountyData = bountyData;
    }

    /// <summary>
    /// Gets the daily bounty type.
    /// </summary>
    public IDailyBountyTypeData DailyBountyType
    {
        get { return _bountyData.DailyBountyType; }
    }

    /// <summary>
    /// Gets the id
    /// </summary>
    public string Id
    {
        get { return _bountyData.Id; }
    }

    /// <summary>
    /// Gets progress of the daily bounty
    /// </summary>
    public int Progress
    {
        get
        {
            // A bounty with no entry yet counts as zero progress.
            var bountiesProgression = DataManager.Instance.CurrentPlayer.Progression.DailyBountiesProgression.DailyBountyProgressions;
            if (bountiesProgression.ContainsKey(_bountyData.Id))
            {
                return bountiesProgression[_bountyData.Id].Progress;
            }
            return 0;
        }
    }

    /// <summary>
    /// Increments progress of the daily bounty.
    /// </summary>
    public void IncrementProgress()
    {
        var bountiesProgression = DataManager.Instance.CurrentPlayer.Progression.DailyBountiesProgression.DailyBountyProgressions;

        // The entry is created before the Completed check so that Progress and the increment below
        // read the same slot.
        if (!bountiesProgression.ContainsKey(_bountyData.Id))
        {
            bountiesProgression[_bountyData.Id] = new DailyBountyStateItem();
        }

        // A completed bounty is not incremented, saved or reported again. With Count at zero or
        // below, this returns on the first call.
        if (Completed)
        {
            return;
        }

        bountiesProgression[_bountyData.Id].Progress++;

        // Only the increment that reaches Count reports completion, because the early return stops
        // every later call.
        if (Completed)
        {
            DataTracker.Instance.OnBountyCompleted(this);
        }

        ServiceLocator.Get<ISaveGameService>().SavePlayerProgression();
    }

    /// <summary>
    /// Gets a value indicating whether this <see cref="DailyBounty"/> is completed.
    /// </summary>
    public bool Completed
    {
        get { return Progress >= _bountyData.Count; }
    }

    /// <summary>
    /// Gets the show me.
    /// </summary>
    public DailyBountyShowMe ShowMe
    {
        get { return _bountyData.ShowMe; }
    }

    /// <summary>
    /// Gets a value indicating whether this <see cref="DailyBounty"/> is claimed.
    /// </summary>
    public bool Claimed
    {
        get
        {
            // A missing or zero timestamp means never claimed. A claim counts only while the
            // server's current day matches the day of the stored claim time.
            if (DataManager.Instance.CurrentPlayer.DailyBountyCompletionTimestamps.ContainsKey(_bountyData.Id))
            {
                double lastClaimed = DataManager.Instance.CurrentPlayer.DailyBountyCompletionTimestamps[_bountyData.Id];
                if (lastClaimed != 0)
                {
                    if (TimeTracker.Instance.ServerTime.Date == TimeTracker.ConvertServerDate(lastClaimed).Date)
                    {
                        return true;
                    }
                }
            }
            
            return false;
        }
    }

    /// <summary>
    /// Gets the count.
    /// </summary>
    public int Count
    {
        get { return _bountyData.Count; }
    }

    /// <summary>
    /// Gets the reward.
    /// </summary>
    public Reward Reward
    {
        get { return _bountyData.Reward; }
    }

    /// <summary>
    /// Claims this instance.
    /// </summary>
    public void Claim()
    {
        // Neither Completed nor Claimed is checked here.
        DataTracker.Instance.OnBountyClaimed(this);
        Messenger.Default.Send(new DailyBountyClaimedEvent());
    }

    /// <summary>
    /// Gets the localized title.
    /// </summary>
    public string GetLocalizedTitle()
    {
        if(_bountyData.NameLocKey == null)
        {
            return string.Empty;
    
        }
        return Localization.GetString(_bountyData.NameLocKey);
    }

    /// <summary>
    /// Gets the localized description.
    /// </summary>
    public string GetLocalizedDescription()
    {
        if(_bountyData.DescLocKey == null)
        {
            return string.Empty;

        }
        // The localized text takes Count as {0}, so "Win {0} battles" with Count 3 gives "Win 3
        // battles".
        return string.Format(Localization.GetString(_bountyData.DescLocKey),Count);
    }

    /// <summary>
    /// Called when a daily bounty event is dispatched.
    /// </summary>
    /// <param name="evt">EVT.</param>
    public void OnDailyBountyEvent(object evt)
    {
        DailyBountyType.OnDailyBountyEvent(this, evt);
    }
}
