using Lorrorio.Unity.BuildTools;

namespace Lorrorio.IAP
{
	public class PurchaseService
	{
		//singleton
		private static IPurchaseService _instance;
		
		public PurchaseService()
		{
		
		}
		
		/// <summary>
		/// Chosen on first access from the platform and the store id, then cached. It stays null on
		/// Android with a store other than Google Play or Amazon, and on any platform not listed. A
		/// null is never cached, so each access checks again.
		/// </summary>
		public static IPurchaseService Instance
		{
			get {
				if (_instance == null)
				{
					// The store id matters only on Android. iPhone always gets the Apple service.
					StoreId storeType = BuildInfo.AppStoreId;
					UnityEngine.RuntimePlatform platformType = UnityEngine.Application.platform;
					
					switch (platformType)
					{
						case UnityEngine.RuntimePlatform.Android:
							if (storeType == StoreId.GooglePlay)
							{
								_instance = new GooglePurchaseService();
							}
							else if (storeType == StoreId.Amazon)
							{
								_instance = new AmazonPurchaseService();
							}
							
							//if we are building for android, we don't need the else to determine the store type because if its other than google or amazon play, we don't want to do IAP
							break;
						case UnityEngine.RuntimePlatform.IPhonePlayer:
							_instance = new ApplePurchaseService();
							break;
						case UnityEngine.RuntimePlatform.WindowsEditor:
						case UnityEngine.RuntimePlatform.OSXEditor:
							//use mock purchase service in the unity editor
							_instance = new MockPurchaseService();
							break;
					};
				}
				
				return _instance;
			}
		}
	}
}
