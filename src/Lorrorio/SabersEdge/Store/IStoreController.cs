namespace Lorrorio.SabersEdge.Store
{
  /// <summary>
  /// Answers the store's events with the platform store and the game's currency services.
  /// </summary>
  public interface IStoreController
  {
    IStoreEventDispatcher StoreEventDispatcher { get; set; }
    IStoreService StoreService { get; set; }
  }
}
