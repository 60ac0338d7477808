/*
 * Lists announcement kinds; the first nine run 0 to 8, and the numbering then restarts at 11 for
 * the later members.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum AnnouncementType
    {
        GachaCharacterAvailability,
        GachaCharacterOdds,
        GachaCost,
        ForgingCost,
        ForgingPoints,
        FastProgressReputation,
        FastProgressExperience,
        FastProgressDoubloons,
        SideQuest,
        /// <summary>
        /// Pinned at 11, so 9 and 10 belong to no member; MultiplayerEvent is 12 and Character is
        /// 15.
        /// </summary>
        IAPPromotion = 11,
        MultiplayerEvent,
        Facebook,

        DailyType,

        Character
    }
}
