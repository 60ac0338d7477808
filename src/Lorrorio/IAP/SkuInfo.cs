/*
 * Store product details for one SKU, all held as strings, including both the raw price and the
 * formatted price.
 */
using UnityEngine;

namespace Lorrorio.IAP
{
    public struct SkuInfo 
	{
		public string	Sku;
		public string	Type;
		public string	Price;
        public string   FormattedPrice;
		public string	Title;
		public string	Description;
        public string   CurrencyCode;
	}
}
