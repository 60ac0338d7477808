using System;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Store
{
  /// <summary>
  /// The platform store: the items on sale, and buying one with real money.
  /// </summary>
  public interface IStoreService
  {
    void RetrieveItems(Action<StoreServiceResult, IEnumerable<IAPItem>> onComplete);
    void PurchaseItem(IAPItem item, Action<StoreServiceResultInfo> onComplete);
  }
}
