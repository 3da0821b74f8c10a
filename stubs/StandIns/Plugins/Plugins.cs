// Stand-ins for the CurrentActivity, InAppBilling and StoreReview plug-ins. The billing stand-in
// connects and answers every purchase unpaid (no purchase is made, the call returns null); only a
// test's own call can set it to complete purchases. The store review reports the page it would open.
namespace Plugin.CurrentActivity
{
    using Android.App;
    using Android.OS;

    public interface ICurrentActivity
    {
        Activity Activity { get; }

        void Init(Activity activity, Bundle bundle);
    }

    public static class CrossCurrentActivity
    {
        public static ICurrentActivity Current { get; } = new CurrentActivityImplementation();

        private class CurrentActivityImplementation : ICurrentActivity
        {
            public Activity Activity { get; private set; }

            /// <summary>
            /// Only stores the activity it is given, unlike the plug-in, which follows lifecycle
            /// callbacks to keep the current activity up to date.
            /// </summary>
            public void Init(Activity activity, Bundle bundle)
            {
                this.Activity = activity;
            }
        }
    }
}

namespace Plugin.InAppBilling.Abstractions
{
    using System;
    using System.Threading.Tasks;

    public enum ItemType
    {
        InAppPurchase,
    }

    public enum PurchaseState
    {
        Purchased,
    }

    public enum PurchaseError
    {
        UserCancelled,
        AlreadyOwned,
        ItemUnavailable,
        AppStoreUnavailable,
        BillingUnavailable,
        PaymentInvalid,
        ServiceUnavailable,
        PaymentNotAllowed,
    }

    public class InAppBillingPurchase
    {
        public PurchaseState State { get; set; }
    }

    public class InAppBillingPurchaseException : Exception
    {
        public InAppBillingPurchaseException(PurchaseError error)
            : base(error.ToString())
        {
            this.PurchaseError = error;
        }

        public PurchaseError PurchaseError { get; }
    }

    public interface IInAppBilling
    {
        Task<bool> ConnectAsync();

        Task DisconnectAsync();

        Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string payload);
    }
}

namespace Plugin.InAppBilling
{
    using System.Threading.Tasks;
    using Android.App;
    using Android.Content;
    using Plugin.InAppBilling.Abstractions;

    public class InAppBillingImplementation : IInAppBilling
    {
        /// <summary>
        /// Only a test's own call sets this; while false every purchase answers unpaid.
        /// </summary>
        internal static bool CompletesPurchases { get; set; }

        public static void HandleActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        public Task<bool> ConnectAsync()
        {
            // Answers true at once without connecting to any store.
            return Task.FromResult(true);
        }

        public Task DisconnectAsync()
        {
            return Task.CompletedTask;
        }

        public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string payload)
        {
            if (!CompletesPurchases)
            {
                StandIn.Events.Report("billing", "purchase " + productId + ": not paid");
                return Task.FromResult<InAppBillingPurchase>(null);
            }

            StandIn.Events.Report("billing", "purchase " + productId + ": paid");
            return Task.FromResult(new InAppBillingPurchase { State = PurchaseState.Purchased });
        }
    }

    public static class CrossInAppBilling
    {
        public static IInAppBilling Current { get; } = new InAppBillingImplementation();
    }
}

namespace Plugin.StoreReview
{
    public interface IStoreReview
    {
        void OpenStoreReviewPage(string appId);
    }

    public static class CrossStoreReview
    {
        public static IStoreReview Current { get; } = new StoreReviewImplementation();

        private class StoreReviewImplementation : IStoreReview
        {
            /// <summary>
            /// Reports the app id instead of opening the store's review page as the plug-in does.
            /// </summary>
            public void OpenStoreReviewPage(string appId)
            {
                StandIn.Events.Report("review", appId);
            }
        }
    }
}
