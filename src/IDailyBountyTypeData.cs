/*
 * Component contract that is told about a daily bounty event, with an untyped payload.
 */
using Lorrorio.SabersEdge.Data;


public interface IDailyBountyTypeData : IComponent
{
    void OnDailyBountyEvent(DailyBounty bounty, object evt);

}
