// Stand-in for Google's mobile ads for Xamarin.Android (Android.Gms.Ads): a plain ad service. An ad
// loads at once; showing it reports it, then the listener hears it open and close (a rewarded video
// also hears the reward before closing).
namespace Android.Gms.Ads
{
    using Android.Content;
    using Android.Gms.Ads.Reward;

    public abstract class AdListener
    {
        public virtual void OnAdLoaded()
        {
        }

        public virtual void OnAdClosed()
        {
        }

        public virtual void OnAdOpened()
        {
        }
    }

    public class AdRequest
    {
        private AdRequest()
        {
        }

        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public sealed class InterstitialAd
    {
        private bool loaded;

        public InterstitialAd(Context context)
        {
        }

        public string AdUnitId { get; set; }

        public AdListener AdListener { get; set; }

        /// <summary>
        /// Loads at once and calls OnAdLoaded before returning, ignoring the request and AdUnitId,
        /// unlike the real ad, which loads over the network and calls back later.
        /// </summary>
        public void LoadAd(AdRequest adRequest)
        {
            this.loaded = true;
            this.AdListener?.OnAdLoaded();
        }

        public void Show()
        {
            if (!this.loaded)
            {
                return;
            }

            this.loaded = false;
            StandIn.Events.Report("ad", "interstitial shown");
            this.AdListener?.OnAdOpened();
            this.AdListener?.OnAdClosed();
        }
    }

    public static class MobileAds
    {
        /// <summary>
        /// Does nothing in this stub, unlike the real SDK, which sets itself up here.
        /// </summary>
        public static void Initialize(Context context, string applicationCode)
        {
        }

        public static IRewardedVideoAd GetRewardedVideoAdInstance(Context context)
        {
            return new RewardedVideoAd();
        }

        private class RewardedVideoAd : IRewardedVideoAd
        {
            private bool loaded;

            public string UserId { get; set; }

            public IRewardedVideoAdListener RewardedVideoAdListener { get; set; }

            public void LoadAd(string adUnitId, AdRequest adRequest)
            {
                this.loaded = true;
                this.RewardedVideoAdListener?.OnRewardedVideoAdLoaded();
            }

            /// <summary>
            /// Calls opened, started, rewarded and closed in a row before returning, where the real
            /// ad calls them while the user watches the video.
            /// </summary>
            public void Show()
            {
                if (!this.loaded)
                {
                    return;
                }

                this.loaded = false;
                StandIn.Events.Report("ad", "rewarded video shown, reward given");
                var listener = this.RewardedVideoAdListener;
                listener?.OnRewardedVideoAdOpened();
                listener?.OnRewardedVideoStarted();
                listener?.OnRewarded(new RewardItem());
                listener?.OnRewardedVideoAdClosed();
            }
        }

        private class RewardItem : IRewardItem
        {
        }
    }
}

namespace Android.Gms.Ads.Reward
{
    using Android.Gms.Ads;

    public interface IRewardItem
    {
    }

    public interface IRewardedVideoAdListener
    {
        void OnRewarded(IRewardItem reward);

        void OnRewardedVideoAdClosed();

        void OnRewardedVideoAdFailedToLoad(int errorCode);

        void OnRewardedVideoAdLeftApplication();

        void OnRewardedVideoAdLoaded();

        void OnRewardedVideoAdOpened();

        void OnRewardedVideoStarted();
    }

    public interface IRewardedVideoAd
    {
        string UserId { get; set; }

        IRewardedVideoAdListener RewardedVideoAdListener { get; set; }

        void LoadAd(string adUnitId, AdRequest adRequest);

        void Show();
    }
}

namespace Android.Gms.Ads.Mediation
{
    /// <summary>
    /// Imported by the game's files; nothing of it is used.
    /// </summary>
    internal static class NamespacePlaceholder
    {
    }
}
