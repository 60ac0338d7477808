/*
 * Lists menus a daily bounty can point to; None is 0, followed by seven destinations.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum DailyBountyShowMe
    {
        None,
        MainQuestMenu,
        SideQuestMenu,
        RandomQuestMenu,
        Forge,
        Crew,
        Gacha,
        DailyQuestMenu
    }
}
