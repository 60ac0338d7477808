/*
 * In-app purchase contract in which each call reports a ResultStatus through its callback:
 * initialize, query SKU details and existing purchases, buy with an optional developer payload
 * that defaults to empty, consume a product, and restore purchases.
 */
using System.Collections.Generic;
using Lorrorio.GST;

namespace Lorrorio.IAP
{
    public interface IPurchaseService
    {
        void Initialize(System.Action<ResultStatus> onComplete);

        void QueryInventory(string[] skus, System.Action<ResultStatus, IEnumerable<SkuInfo>, IEnumerable<PurchaseInfo>> onComplete);

        void Purchase(string sku, System.Action<ResultStatus, PurchaseInfo> onComplete, string developerPayload = "");

        void ConsumeProduct(string sku, System.Action<ResultStatus, PurchaseInfo> onComplete);

        void RestorePurchases(System.Action<ResultStatus> onComplete);
    }
}
