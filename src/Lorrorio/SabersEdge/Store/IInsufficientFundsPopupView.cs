namespace Lorrorio.SabersEdge.Store
{
  /// <summary>
  /// The popup offering to make up missing doubloons, stones or energy. Setting the dispatcher
  /// subscribes the popup to it.
  /// </summary>
  public interface IInsufficientFundsPopupView
  {
    IStoreEventDispatcher StoreEventDispatcher { get; set; }
  }
}
