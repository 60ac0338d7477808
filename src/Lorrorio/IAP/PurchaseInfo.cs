/*
 * Holds purchase results by store: PurchaseInfo has only the sku, AndroidPurchaseInfo adds the
 * item type and token shared by the Google and Amazon types, and the Google, Amazon and Apple
 * subclasses add their own receipt data.
 */
namespace Lorrorio.IAP
{
	public class PurchaseInfo
	{
		public string Sku;
		
		public PurchaseInfo()
		{
		}
	}
	
	public class AndroidPurchaseInfo : PurchaseInfo
	{
		public string ItemType;
		public string Token; // Equivalent to purchaseToken in Google IAP v3.
		
		public AndroidPurchaseInfo()
		{
		}
	}
	
	public class GooglePurchaseInfo : AndroidPurchaseInfo
	{
		public string OrderId;
		public string PackageName;
		public long PurchaseTime;
		/// <summary>
		/// Filled from the Google purchase state by a cast to int in the Google service.
		/// </summary>
		public int PurchaseState;
		public string DeveloperPayload;
		public string OriginalJson;
		public string Signature;
		public string Receipt;
		
		public GooglePurchaseInfo()
		{
		}
	}

	public class AmazonPurchaseInfo : AndroidPurchaseInfo
	{
		public string SubscriptionEndDate;

		public AmazonPurchaseInfo()
		{
		}
	}

	public class ApplePurchaseInfo : PurchaseInfo
	{
		public bool Restored;
		/// <summary>
		/// Base64 text: either the app receipt file or the transaction's own receipt.
		/// </summary>
		public string Receipt;

		public ApplePurchaseInfo()
		{
		}
	}
}
