/*
 * Lists actions a banner can trigger; None is 0, and the ten Open targets are numbered 1 to 10 in
 * order.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum BannerActionType
    {
        None,
        OpenCrew,
        OpenGacha,
        OpenFusion,
        OpenMessages,
        OpenPrefightMain,
        OpenPrefightSide,
        OpenStore,
        OpenWorldSelector,
        OpenMultiplayer,
        OpenPrefightDaily
    }
}
