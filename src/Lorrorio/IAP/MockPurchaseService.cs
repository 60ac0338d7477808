/*
 * Stands in for a real store: every method calls onComplete synchronously with Success,
 * QueryInventory returns two empty lists, and Purchase and ConsumeProduct return a PurchaseInfo
 * holding only the given sku.
 */
using System;
using Lorrorio.GST;
using System.Collections.Generic;

namespace Lorrorio.IAP
{
	public class MockPurchaseService : IPurchaseService
	{
		public MockPurchaseService()
		{
		}
		
		#region IPurchaseService implementation
		
		public void Initialize (Action<ResultStatus> onComplete)
		{
			onComplete(ResultStatus.Success);
		}
		
		public void QueryInventory (string[] skus, Action<ResultStatus, IEnumerable<SkuInfo>, IEnumerable<PurchaseInfo>> onComplete)
		{
			List<SkuInfo> availableProducts = new List<SkuInfo>();
			List<PurchaseInfo> pastPurchases = new List<PurchaseInfo>();
			
			onComplete(ResultStatus.Success, availableProducts, pastPurchases);
		}
		
		public void Purchase (string sku, Action<ResultStatus, PurchaseInfo> onComplete, string developerPayload = "")
		{		
			// A base PurchaseInfo, not a store subclass, so it carries no receipt, token or
			// restored flag.
			PurchaseInfo info = new PurchaseInfo()
			{
				Sku = sku
			};
			
			onComplete(ResultStatus.Success, info);
		}

		public void ConsumeProduct (string sku, Action<ResultStatus, PurchaseInfo> onComplete)
		{
			PurchaseInfo info = new PurchaseInfo()
			{
				Sku = sku
			};

			onComplete(ResultStatus.Success, info);
		}

		public void RestorePurchases (Action<ResultStatus> onComplete)
		{
			onComplete(ResultStatus.Success);
		}

		#endregion
	}
}
