// Stand-in of Plugin.InAppBilling (CrossInAppBilling, Plugin.InAppBilling.Abstractions): answers unpaid.
// Connecting succeeds, no purchase is owned, a purchase ends with PurchaseError.UserCancelled (AlreadyOwned
// for an owned product). Only a test's own call (StandIn.Billing.SetOwnedForTest) makes a product owned.
// Not the real plugin.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.InAppBilling.Abstractions;

namespace Plugin.InAppBilling
{
    public static partial class CrossInAppBilling
    {
        static readonly Lazy<IInAppBilling> implementation = new Lazy<IInAppBilling>(() => new InAppBillingImplementation());
        public static IInAppBilling Current => implementation.Value;
    }

    public partial class InAppBillingImplementation : IInAppBilling
    {
        public static void HandleActivityResult(int requestCode, Android.App.Result resultCode, Android.Content.Intent data) { }

        public Task<bool> ConnectAsync(ItemType itemsType = ItemType.InAppPurchase) => Task.FromResult(true);
        public Task DisconnectAsync() => Task.CompletedTask;

        /// <summary>
        /// Each requested id gets made-up details: the id itself as name and description, and one
        /// fixed price. The plugin returns the store's listing instead.
        /// </summary>
        public Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds) =>
            Task.FromResult<IEnumerable<InAppBillingProduct>>(productIds.Select(id => new InAppBillingProduct
            {
                ProductId = id, Name = id, Description = id, LocalizedPrice = "$4.99", CurrencyCode = "USD", MicrosPrice = 4990000
            }).ToList());

        /// <summary>
        /// verifyPurchase is ignored here; the plugin uses it to check each purchase it returns.
        /// </summary>
        public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType, IInAppBillingVerifyPurchase verifyPurchase = null) =>
            Task.FromResult<IEnumerable<InAppBillingPurchase>>(StandIn.Billing.Owned().Select(StandIn.Billing.PurchaseOf).ToList());

        /// <summary>
        /// payload and verifyPurchase are not used here.
        /// </summary>
        public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string payload, IInAppBillingVerifyPurchase verifyPurchase = null)
        {
            bool owned = StandIn.Billing.Owned().Contains(productId);
            StandIn.Host.Print("BILLING: purchase " + productId + (owned ? " already owned" : " cancelled"));
            return Task.FromException<InAppBillingPurchase>(owned
                ? new InAppBillingPurchaseException(PurchaseError.AlreadyOwned)
                : new InAppBillingPurchaseException(PurchaseError.UserCancelled));
        }

        /// <summary>
        /// The purchase token is ignored, so only the product id decides what is consumed; the
        /// plugin consumes by token.
        /// </summary>
        public Task<InAppBillingPurchase> ConsumePurchaseAsync(string productId, string purchaseToken)
        {
            if (!StandIn.Billing.Owned().Contains(productId)) return Task.FromResult<InAppBillingPurchase>(null);
            StandIn.Billing.Remove(productId);
            return Task.FromResult(StandIn.Billing.PurchaseOf(productId));
        }

        public void Dispose() { }
    }
}

namespace Plugin.InAppBilling.Abstractions
{
    public interface IInAppBilling : IDisposable
    {
        Task<bool> ConnectAsync(ItemType itemsType = ItemType.InAppPurchase);
        Task DisconnectAsync();
        Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds);
        Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType, IInAppBillingVerifyPurchase verifyPurchase = null);
        Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string payload, IInAppBillingVerifyPurchase verifyPurchase = null);
        Task<InAppBillingPurchase> ConsumePurchaseAsync(string productId, string purchaseToken);
    }

    public interface IInAppBillingVerifyPurchase
    {
        Task<bool> VerifyPurchase(string signedData, string signature, string productId = null, string transactionId = null);
    }

    public enum ItemType { InAppPurchase, Subscription }

    public enum PurchaseState { Purchased, Canceled, Refunded, Purchasing, Failed, Restored, Deferred, Unknown }

    public enum PurchaseError
    {
        BillingUnavailable, DeveloperError, ItemUnavailable, GeneralError, UserCancelled, AppStoreUnavailable,
        PaymentNotAllowed, PaymentInvalid, InvalidProduct, ProductRequestFailed, RestoreFailed, ServiceUnavailable,
        AlreadyOwned, NotOwned
    }

    public partial class InAppBillingProduct
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string ProductId { get; set; }
        public string LocalizedPrice { get; set; }
        public string CurrencyCode { get; set; }
        public long MicrosPrice { get; set; }
    }

    public partial class InAppBillingPurchase
    {
        public string Id { get; set; }
        public DateTime TransactionDateUtc { get; set; }
        public string ProductId { get; set; }
        public string PurchaseToken { get; set; }
        public PurchaseState State { get; set; }
        public string Payload { get; set; }
    }

    public partial class InAppBillingPurchaseException : Exception
    {
        public PurchaseError PurchaseError { get; }
        public InAppBillingPurchaseException(PurchaseError error, Exception ex) : base("Unable to process purchase.", ex) { PurchaseError = error; }
        public InAppBillingPurchaseException(PurchaseError error, string message) : base(message) { PurchaseError = error; }
        public InAppBillingPurchaseException(PurchaseError error) : this(error, "Unable to process purchase: " + error) { }
    }
}

namespace StandIn
{
    /// <summary>The store's record of owned products, kept in the memory of this process only: no file, setting or
    /// device command reaches it. Only tests call SetOwnedForTest, and only their own process sees it.</summary>
    public static class Billing
    {
        static readonly HashSet<string> owned = new HashSet<string>();

        public static void SetOwnedForTest(string productId)
        {
            lock (owned) owned.Add(productId);
        }

        internal static HashSet<string> Owned()
        {
            lock (owned) return new HashSet<string>(owned);
        }

        internal static void Remove(string productId)
        {
            lock (owned) owned.Remove(productId);
        }

        internal static InAppBillingPurchase PurchaseOf(string productId) => new InAppBillingPurchase
        {
            Id = "GPA.standin." + productId, ProductId = productId, PurchaseToken = "token." + productId,
            State = PurchaseState.Purchased, TransactionDateUtc = DateTime.UtcNow, Payload = ""
        };
    }
}
