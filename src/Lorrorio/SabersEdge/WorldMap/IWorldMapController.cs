namespace Lorrorio.SabersEdge.WorldMap
{
    /// <summary>
    /// Controller of the world map; setting the dispatcher subscribes it to the map's events.
    /// </summary>
    public interface IWorldMapController
    {
        IWorldMapEventDispatcher WorldMapEventDispatcher { get; set; }
    }
}
