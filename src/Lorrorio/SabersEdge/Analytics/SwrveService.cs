/*
 * Connects the game to the Swrve analytics and messaging SDK. The constructor configures and
 * starts the shared SwrveComponent and registers this object as its message, custom-button and
 * push listener. The Track methods then forward currency, purchase and named events to that
 * component. Message callbacks update IsShowingDeepLink and broadcast show and dismiss events on
 * the default Messenger. Custom button actions are read as links that can fire an event, open an
 * IAP item, switch menu, open the store or claim a reward. Named-event and flush calls do nothing
 * when the component was never assigned.
 */
#define IAP_STORE
using System;
using Swrve.Messaging;
using System.Collections.Generic;
using GalaSoft.MvvmLight.Messaging;
using Swrve;
using Swrve.IAP;
using System.Text.RegularExpressions;
using System.Linq;
using System.Collections.Specialized;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Events;
using Lorrorio.Unity.BuildTools;
using Lorrorio.SabersEdge.Store;
using Lorrorio.IAP;
using UnityEngine;
using Lorrorio.Localization;

namespace Lorrorio.SabersEdge.Analytics
{
	public class SwrveService : ISwrvePushNotificationListener, ISwrveCustomButtonListener, ISwrveMessageListener
	{
		/// <summary>
		/// Constructors
		/// </summary>
		public SwrveService()
		{
			// The static flag is shared by every instance. While it is false, construction
			// configures the singleton and reads the user id from the authentication service, so
			// that service must already be registered with ServiceLocator.
			if (!_initialized)
			{
				_swrveComponent = SwrveComponent.Instance;

				_swrveComponent.Config.UserId = ServiceLocator.Get<IAuthenticationService>().UserID;
				_swrveComponent.Config.PushNotificationEnabled = true;

				_swrveComponent.Config.GCMPushNotificationTitle = BuildInfo.AppName;
				_swrveComponent.Config.Orientation = SwrveOrientation.Portrait;
				_swrveComponent.Config.AutoDownloadCampaignsAndResources = true;
				_swrveComponent.Config.AppStore = "google";
				_swrveComponent.Config.GCMSenderId = BuildInfo.ServiceGooglePlayDataAppId;
				_swrveComponent.Config.EventsServer = "https://api.swrve.com";
				_swrveComponent.Config.ContentServer = "https://content.swrve.com";
				_swrveComponent.Config.AppVersion = BuildInfo.AppVersionBuildId;
				// The listeners and all Config values are set before Init is called with the game
				// id and API key.
				_swrveComponent.SDK.GlobalMessageListener = this;
				_swrveComponent.SDK.GlobalCustomButtonListener = this;
				_swrveComponent.SDK.PushNotificationListener = this;
				_swrveComponent.Init(BuildInfo.ClientUnityAppSwrveGameId, BuildInfo.ClientUnityAppSwrveApiKey);

			}
		}

		private static readonly string PurchaseIAPKey = "purchase_iap";
		private static readonly string GotoKey = "goto";
		private static readonly string GiftReward = "gift_reward";

		void ISwrveMessageListener.OnShow(SwrveMessageFormat format)
		{
			// OnShow and OnDismiss keep IsShowingDeepLink matched to whether a message is on
			// screen, and tell other listeners through Messenger.
			IsShowingDeepLink = true;
			Messenger.Default.Send(new SwrveMessageShowEvent());
		}

		void ISwrveMessageListener.OnShowing(SwrveMessageFormat format)
		{
			//do nothing
		}

		void ISwrveMessageListener.OnDismiss(SwrveMessageFormat format)
		{
			IsShowingDeepLink = false;
			Messenger.Default.Send(new SwrveMessageDismissEvent());
		}

		void ISwrvePushNotificationListener.OnNotificationReceived(Dictionary<string, object> notificationJson)
		{
			//do nothing
		}

		void ISwrvePushNotificationListener.OnOpenedFromPushNotification(Dictionary<string, object> notificationJson)
		{
			//do nothing
		}

		void ISwrveCustomButtonListener.OnAction(string customAction)
		{
			// The Uri constructor throws on text that is not an absolute URI.
			var uri = new Uri(customAction);
			if (uri.Scheme == "swrve" || uri.Scheme == "sabersedge")
			{
				var query = new NameValueCollection();
				foreach (var pair in Regex.Split(uri.Query.TrimStart(new char[] { '?' }), "&"))
				{
					var kvp = Regex.Split(pair, "=");
					if (kvp.Length == 2)
					{
						query.Add(kvp[0], kvp[1]);
					}
					else
					{
						query.Add(kvp[0], string.Empty);
					}
				}

				if (!string.IsNullOrEmpty(query.Get("event")))
				{
					// SendQueuedEvents is called right after, so the event goes out without
					// waiting for a later send.
					SwrveComponent.Instance.SDK.NamedEvent(query.Get("event"));
					SwrveComponent.Instance.SDK.SendQueuedEvents();
				}

				if (!string.IsNullOrEmpty(query.Get(PurchaseIAPKey)))
				{
					// Finds the IAP item by SKU; nothing happens if the SKU is unknown or there is
					// no StoreView in the scene.
					var iap = ServiceLocator.Get<IDataService>().IAPItems.FirstOrDefault(i => i.SKU == query.Get(PurchaseIAPKey));
					if (iap != null)
					{
						var storeView = UnityEngine.Object.FindObjectOfType<StoreView>() as IStoreView;
						if (storeView != null)
						{
							storeView.StoreEventDispatcher.OnIAPItemClicked.Invoke(iap);
						}
					}
				}

				if (!string.IsNullOrEmpty(query.Get(GotoKey)))
				{
					var menu = UnityEngine.Object.FindObjectOfType<UIMainMenuComponent>();
					if (menu != null)
					{
						MenuType menuType;
						// Older messages may still pass the store as "IAP_Store" instead of a menu type
						if (EnumUtils.TryParse<MenuType>(query.Get(GotoKey), true, out menuType))
						{
							// Parsing ignores case, and the menu switches only if that menu's
							// button is active and enabled.
							if (menu.GetButtonByMenuType(menuType).isActiveAndEnabled)
							{
								menu.WorldMapEventDispatcher.OnMenuButtonClicked.Invoke(menuType);
							}
						}
						else if (query.Get(GotoKey) == "IAP_Store")
						{
							var storeView = UnityEngine.Object.FindObjectOfType<StoreView>() as IStoreView;
							if (storeView != null)
							{
								// The IAP_Store value opens the store with WorldBanner as its
								// location.
								storeView.StoreEventDispatcher.OnOpenStoreClicked.Invoke(StoreLocation.WorldBanner);
							}
						}
					}
				}

				if (!string.IsNullOrEmpty(query.Get(GiftReward)))
				{
					var rewardId = query.Get(GiftReward);
					// The claim callback is empty, so the result of the claim is not acted on
					// here.
					ServiceLocator.Get<IGameLogicService>().ClaimReward(rewardId, (result, item) =>
						{
						});
				}
			}
			else if (!string.IsNullOrEmpty(customAction))
			{
				// Any other non-empty action, such as an https link, is handed to the system to
				// open.
				Application.OpenURL(customAction);
			}

		}

		/********************* Properties *********************/
		public bool IsShowingDeepLink { get; set; }

		public void Uninitialize()
		{
			_initialized = false;
		}

		public void UserUpdate(Dictionary<string, string> attributes)
		{
			SwrveComponent.Instance.SDK.UserUpdate(attributes);
		}

		public void TrackInAppPurchase(PurchaseInfo info, PurchaseDetails details)
		{
			double price = -1;
			// double.TryParse without a culture argument reads the price in the current culture's
			// number format.
			if (!double.TryParse(details.Price, out price))
			{

			}
			// info has to be a GooglePurchaseInfo, because its Receipt, OriginalJson and Signature
			// are read after this cast.
			var purchaseInfo = info as GooglePurchaseInfo;
			IapReceipt receipt = RawReceipt.FromString(purchaseInfo.Receipt);
			_swrveComponent.SDK.IapGooglePlay(details.ItemId, price, details.CurrencyCode, purchaseInfo.OriginalJson, purchaseInfo.Signature);
		}
		public void TrackResourceSourceEvent(Currency currency)
		{
			// Only positive built-in amounts are reported; for example Doubloons 50, Stones 0 and
			// Energy 0 give a single CurrencyGiven for Doubloons with 50. Custom currencies are
			// reported under their TrackingName whatever their value.
			if (currency.Doubloons > 0)
			{
				_swrveComponent.SDK.CurrencyGiven(ResourceCurrencies.Doubloons, currency.Doubloons);
			}
			if (currency.Stones > 0)
			{
				_swrveComponent.SDK.CurrencyGiven(ResourceCurrencies.Stones, currency.Stones);
			}
			if (currency.Energy > 0)
			{
				_swrveComponent.SDK.CurrencyGiven(ResourceCurrencies.Energy, currency.Energy);
			}
			foreach (var source in currency.CustomCurrencies)
			{
				_swrveComponent.SDK.CurrencyGiven(source.Key.TrackingName, source.Value);
			}
		}

		public void TrackResourceSinkEvent(Currency cost, string item)
		{
			// Each currency in the cost is reported as a separate Purchase of item with quantity
			// 1, so a cost of 100 Doubloons plus 5 Stones becomes two purchases.
			if (cost.Doubloons > 0)
			{
				_swrveComponent.SDK.Purchase(item, ResourceCurrencies.Doubloons, cost.Doubloons, 1);
			}
			if (cost.Stones > 0)
			{
				_swrveComponent.SDK.Purchase(item, ResourceCurrencies.Stones, cost.Stones, 1);
			}
			if (cost.Energy > 0)
			{
				_swrveComponent.SDK.Purchase(item, ResourceCurrencies.Energy, cost.Energy, 1);
			}
			foreach (var source in cost.CustomCurrencies)
			{
				_swrveComponent.SDK.Purchase(item, source.Key.TrackingName, source.Value, 1);
			}
		}

		public void TrackNamedEvent(string category, string subcategory1, string subcategory2, string outcome, Dictionary<string, string> payload = null)
		{
			// The parts are joined with dots, so Encounter, Result and Won become
			// Encounter.Result.Won; a null part becomes empty text between two dots.
			TrackNamedEvent(string.Format("{0}.{1}.{2}.{3}", category, subcategory1, subcategory2, outcome), payload);
		}

		public void TrackNamedEvent(string category, string subcategory, string outcome, Dictionary<string, string> payload = null)
		{
			TrackNamedEvent(string.Format("{0}.{1}.{2}", category, subcategory, outcome), payload);
		}

		public void TrackNamedEvent(string category, string subcategory, Dictionary<string, string> payload = null)
		{
			TrackNamedEvent(string.Format("{0}.{1}", category, subcategory), payload);
		}

        private void TrackNamedEvent(string name, Dictionary<string, string> payload = null)
        {
            // Does nothing when the constructor did not assign the component.
            if (_swrveComponent != null)
            {
                _swrveComponent.SDK.NamedEvent(name, payload);
            }
        }

        public void FlushToDisk()
        {
            if (_swrveComponent != null)
            {
                _swrveComponent.SDK.FlushToDisk(false);
            }
        }

		/********************* Fields *********************/
		private SwrveComponent _swrveComponent;
		/// <summary>
		/// Because the flag is static, calling Uninitialize on any instance changes what the next
		/// constructor does.
		/// </summary>
		private static bool _initialized;
	}
}
