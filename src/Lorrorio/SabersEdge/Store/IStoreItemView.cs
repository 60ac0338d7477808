using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Store
{
  /// <summary>
  /// One entry of the store list. The dispatcher and the item are set before Init.
  /// </summary>
  public interface IStoreItemView
  {
    IStoreEventDispatcher StoreEventDispatcher { get; set; }
    IAPItem IAPItem { get; set; }

    void Init();
  }
}
