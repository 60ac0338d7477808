/*
 * Holds two enums: event categories from Quest 0 to Unclassified 3, and event types where None is
 * 0 and the default.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum EventCategory
    {
        Quest,
        Gachas,
        IAP,
        Unclassified
    }

    public enum EventType
    {
        None,
        SideQuest,
        DailyQuest,
        LimitedIAP,
        LimitedGacha,
        Multiplayer
    }

}
