/*
 * Lists chest event kinds, from Opened 0 to TooltipDisplayed 3.
 */
namespace Lorrorio.SabersEdge.Events
{
    public enum ChestEventType
    {
        Opened,
        PackPurchased,
        IntroAnimEnded,
        TooltipDisplayed
    }
}
