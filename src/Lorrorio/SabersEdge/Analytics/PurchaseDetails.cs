/*
 * Holds one store purchase for analytics as read-only data: item id, price text, currency code and
 * store location. The constructor sets these once, and they are then read through getters.
 */
using Lorrorio.SabersEdge.Store;

namespace Lorrorio.SabersEdge.Analytics
{
    public class PurchaseDetails
    {
        private string _item;
        private string _itemId;
        private string _price;
        private string _currencyCode;
        private StoreLocation _location;

        /// <summary>
        /// Price is kept as a string; SwrveService.TrackInAppPurchase parses it with
        /// double.TryParse.
        /// </summary>
        public PurchaseDetails(string itemId, string price, string currencyCode, StoreLocation location)
        {
            _itemId = itemId;
            _price = price;
            _currencyCode = currencyCode;
            _location = location;
        }

        public string ItemId
        {
            get { return _itemId; }
        }

        public string Price
        {
            get { return _price; }
        }

        public string CurrencyCode
        {
            get { return _currencyCode; }
        }

        public StoreLocation Location
        {
            get { return _location; }
        }
    }
}
