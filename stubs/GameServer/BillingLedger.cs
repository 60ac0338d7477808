// Stands in for the game's server: what the app stores report as paid. A real server asks Google Play,
// the Amazon Appstore or the App Store whether a token or receipt was paid; here it listens to the billing
// stand-ins (stubs/Engine/Prime31, stubs/Engine/Amazon), which report a purchase as paid only when a test
// pays it (Google IAB's CompletePendingPurchaseAsPaid). A receipt none of them reported is not paid.
using System;
using System.Collections.Generic;

namespace Lorrorio.GameServer
{
    public class BillingLedger : IDisposable
    {
        private readonly object _sync = new object();
        private readonly Dictionary<string, GooglePurchase> _googlePurchases = new Dictionary<string, GooglePurchase>();
        private readonly Dictionary<string, string> _amazonSkus = new Dictionary<string, string>();
        private readonly Dictionary<string, string> _appleSkus = new Dictionary<string, string>();
        private bool _listening;

        /// <summary>
        /// Starts taking the stores' reports; purchases paid before are unknown to the ledger.
        /// </summary>
        public void Listen()
        {
            lock (_sync)
            {
                if (_listening)
                {
                    return;
                }
                _listening = true;
            }

            GoogleIABManager.purchaseSucceededEvent += OnGooglePurchaseSucceeded;
            AmazonIAPManager.purchaseSuccessfulEvent += OnAmazonPurchaseSuccessful;
            StoreKitManager.purchaseSuccessfulEvent += OnApplePurchaseSuccessful;
        }

        public void Dispose()
        {
            lock (_sync)
            {
                if (!_listening)
                {
                    return;
                }
                _listening = false;
            }

            GoogleIABManager.purchaseSucceededEvent -= OnGooglePurchaseSucceeded;
            AmazonIAPManager.purchaseSuccessfulEvent -= OnAmazonPurchaseSuccessful;
            StoreKitManager.purchaseSuccessfulEvent -= OnApplePurchaseSuccessful;
        }

        /// <summary>
        /// The Google Play purchase paid under that token: its sku and the purchase data Google signed.
        /// </summary>
        public bool TryGetGooglePurchase(string purchaseToken, out string sku, out string purchaseData)
        {
            lock (_sync)
            {
                GooglePurchase purchase;
                if (purchaseToken != null && _googlePurchases.TryGetValue(purchaseToken, out purchase))
                {
                    sku = purchase.productId;
                    purchaseData = purchase.originalJson;
                    return true;
                }
            }

            sku = null;
            purchaseData = null;
            return false;
        }

        /// <summary>
        /// The sku of the Amazon purchase paid under that receipt token.
        /// </summary>
        public bool TryGetAmazonPurchase(string token, out string sku)
        {
            lock (_sync)
            {
                if (token != null && _amazonSkus.TryGetValue(token, out sku))
                {
                    return true;
                }
            }

            sku = null;
            return false;
        }

        /// <summary>
        /// The product of the App Store transaction paid with that (base64) receipt.
        /// </summary>
        public bool TryGetApplePurchase(string receipt, out string sku)
        {
            lock (_sync)
            {
                if (receipt != null && _appleSkus.TryGetValue(receipt, out sku))
                {
                    return true;
                }
            }

            sku = null;
            return false;
        }

        private void OnGooglePurchaseSucceeded(GooglePurchase purchase)
        {
            if (purchase == null || string.IsNullOrEmpty(purchase.purchaseToken) || purchase.purchaseState != GooglePurchaseState.Purchased)
            {
                return;
            }

            lock (_sync)
            {
                _googlePurchases[purchase.purchaseToken] = purchase;
            }
        }

        private void OnAmazonPurchaseSuccessful(AmazonReceipt receipt)
        {
            if (receipt == null || string.IsNullOrEmpty(receipt.token))
            {
                return;
            }

            lock (_sync)
            {
                _amazonSkus[receipt.token] = receipt.sku;
            }
        }

        private void OnApplePurchaseSuccessful(StoreKitTransaction transaction)
        {
            if (transaction == null || string.IsNullOrEmpty(transaction.base64EncodedTransactionReceipt))
            {
                return;
            }

            lock (_sync)
            {
                _appleSkus[transaction.base64EncodedTransactionReceipt] = transaction.productIdentifier;
            }
        }
    }
}
