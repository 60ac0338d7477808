using Lorrorio.SabersEdge.Multiplayer;
using Lorrorio.SabersEdge.Store;
using Lorrorio.SabersEdge.TimeLimitedEvents;

namespace Lorrorio.SabersEdge.WorldMap
{
    /// <summary>
    /// The world map's rotating banner, with its dispatchers assigned from outside.
    /// </summary>
    public interface IWorldBannerView
    {
        IWorldMapEventDispatcher WorldMapEventDispatcher { get; set; }
        ITimeLimitedEventDispatcher TimeLimitedEventDispatcher { get; set; }
        IMultiplayerEventDispatcher MultiplayerEventDispatcher { get; set; }
        IStoreEventDispatcher StoreEventDispatcher { get; set; }
    }
}
