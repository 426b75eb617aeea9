/*
 * Wraps the Plugin.InAppBilling instance for the app's two one-time products, whose ids come from
 * clsGeneralOperation. Callers connect with ConnectAsync before querying, buying or listing
 * purchases. ConsumePurchaseAsync opens its own connection, and DisconnectAsync ends it. Every
 * call uses ItemType.InAppPurchase, not subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Plugin.InAppBilling;
using Plugin.InAppBilling.Abstractions;
using Encoding = System.Text.Encoding;

namespace SecureCalcAndroid.Classes
{
    class InAppOperations
    {
        /// <summary>
        /// All methods share this instance taken from CrossInAppBilling.Current.
        /// </summary>
        readonly IInAppBilling billing = CrossInAppBilling.Current;

        #region Constructor

        Context context;

        public InAppOperations(Context ctx)
        {
            context = ctx;
        }

        public InAppOperations()
        {

        }

        #endregion

        #region Connect the billing service

        public async System.Threading.Tasks.Task<bool> ConnectAsync()
        {
            //try to connect
            var connected = await billing.ConnectAsync(ItemType.InAppPurchase);
            if (!connected)
            {
                return false;

            }

            return true;
        }
        #endregion

        #region Retrun Product Inapp Info

        /// <summary>
        /// Asks the store for both product ids at once; a null plugin result is passed on as null
        /// rather than an empty list.
        /// </summary>
        public async System.Threading.Tasks.Task<List<InAppBillingProduct>> GetProductInfoAsync()
        {
            var items = await billing.GetProductInfoAsync(ItemType.InAppPurchase, new string[] { clsGeneralOperation.productId, clsGeneralOperation.productId_RemoveAds });
            if (items != null)
            {
                return items.ToList();
            }
            return null;
        }
        #endregion

        #region Purchase Product

        /// <summary>
        /// Returns true when the store hands back a purchase and false when it returns null. In the
        /// null case the billing instance is disposed and the outcome is logged. The empty string
        /// is the developer payload argument.
        /// </summary>
        public async System.Threading.Tasks.Task<bool> PurchaseProductAsync(string productId)
        {
            //get the information about the product from the store
            List<InAppBillingProduct> items = await GetProductInfoAsync();

            //buy product!
            var purchase = await billing.PurchaseAsync(productId, ItemType.InAppPurchase, "", null);

            //possibility that a null came through.
            if (purchase == null)
            {
                billing.Dispose();
                clsGeneralOperation.printErrorLog($"================= Inapp purchase returns null");
                return false;
                //did not purchase
            }
            else
            {
                clsGeneralOperation.printErrorLog($"================= Inapp purchase returns {purchase.Id}");

                var id = purchase.Id;
                var token = purchase.PurchaseToken;
                var state = purchase.State;
                return true;
            }
        }
        #endregion

        #region Get Purchase Product

        /// <summary>
        /// Lists the purchases the store reports for one-time items; the result is passed through
        /// unchanged.
        /// </summary>
        public async System.Threading.Tasks.Task<IEnumerable<InAppBillingPurchase>> GetPurchaseProductAsync()
        {
            var purchaseDetails = await billing.GetPurchasesAsync(ItemType.InAppPurchase);
            return purchaseDetails;
        }
        #endregion

        #region Consume Product

        /// <summary>
        /// Consumes the first listed purchase's token under clsGeneralOperation.productId. Returns
        /// true only when the plugin returns a consumed purchase; a failed connection, no purchases
        /// or a null result each give false.
        /// </summary>
        public async System.Threading.Tasks.Task<bool> ConsumePurchaseAsync()
        {
            var connect = await CrossInAppBilling.Current.ConnectAsync(ItemType.InAppPurchase);
            //try to connect
            if (connect)
            {
                // get current purchases
                var purchaseDetails = await billing.GetPurchasesAsync(ItemType.InAppPurchase);
                if (purchaseDetails.ToList().Count > 0)
                {
                    //then you can consume the item!
                    var consumedItem = await billing.ConsumePurchaseAsync(clsGeneralOperation.productId, purchaseDetails.ToList()[0].PurchaseToken);
                    if (consumedItem != null)
                    {
                        clsGeneralOperation.printErrorLog($"============== Consumed!");

                        return true;
                    }
                    else
                    {
                        clsGeneralOperation.printErrorLog($"============== Not Consumed!");
                        return false;
                    }
                }

            }
            else
            {
                return false;
            }
            return false;
        }
        #endregion

        #region Disconnect the billing service
        /// <summary>
        /// Ends the billing connection opened by ConnectAsync or ConsumePurchaseAsync.
        /// </summary>
        public async System.Threading.Tasks.Task DisconnectAsync()
        {
            //disconnect to billing service
            await billing.DisconnectAsync();
        }
        #endregion

    }
}
