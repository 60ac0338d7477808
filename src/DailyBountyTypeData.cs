/// <summary>
/// A kind of daily bounty: it counts one step of a bounty's progress for each message of type
/// TEvent that it accepts. The kinds are built into the game and registered under their ids, which
/// the game data's bounties name (DailyBountyData.DailyBountyTypeId).
/// </summary>
public abstract class DailyBountyTypeData<TEvent> : IDailyBountyTypeData where TEvent : class
{
	protected DailyBountyTypeData(string id)
	{
		Id = id;
	}

	public string Id { get; set; }

	public void OnDailyBountyEvent(DailyBounty bounty, object evt)
	{
		TEvent message = evt as TEvent;
		if (message != null && Counts(message))
		{
			bounty.IncrementProgress();
		}
	}

	/// <summary>
	/// Every message of the type counts unless a kind says otherwise.
	/// </summary>
	protected virtual bool Counts(TEvent message)
	{
		return true;
	}
}
