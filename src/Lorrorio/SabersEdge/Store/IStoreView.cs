namespace Lorrorio.SabersEdge.Store
{
  /// <summary>
  /// The store screen. Setting the dispatcher subscribes the view to it.
  /// </summary>
  public interface IStoreView
  {
    IStoreEventDispatcher StoreEventDispatcher { get; set; }
  }
}
