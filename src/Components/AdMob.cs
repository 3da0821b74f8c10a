/*
 * Drives one interstitial ad and one rewarded video through Google Mobile Ads. The handles and the
 * loaded and rewarded flags are static, so the listener classes and callers all share them. Init
 * methods create a handle, attach a listener and start the first load, and the listener's load
 * callback sets the loaded flag. Show methods do nothing unless that flag is set. When they do
 * show, they clear the flag and pass the caller's callbacks to the listener. Closing an ad makes
 * its listener start loading the next one. Init must run before Show, which dereferences the
 * handle.
 */
using System;
using Android.Content;
using Android.Gms.Ads;
using Android.Gms.Ads.Reward;
using WaveEngine.Framework;


namespace Last_Move.Components
{
    internal class AdMob
    {
        public static InterstitialAd interstitialHandle = null;
        public static IRewardedVideoAd rewardHandle = null;

        /// <summary>
        /// Passed to MobileAds.Initialize and also used as the rewarded ad's UserId.
        /// </summary>
        static string appID = "YOUR_ADMOB_APP_ID";
        public static string regularAd = "YOUR_INTERSTITIAL_AD_UNIT_ID";
        public static string rewardedAd = "YOUR_REWARDED_AD_UNIT_ID";

        /// <summary>
        /// The loaded flags are set by the listeners and cleared by the Show methods. adRewarded is
        /// reset before each show, so the close handler can tell whether a reward was earned.
        /// youMadeMoney is set only when the user leaves the app from a rewarded ad.
        /// </summary>
        public static bool adRegularLoaded = false;
        public static bool adRewardLoaded = false;
        public static bool adRewarded = false;
        public static bool youMadeMoney = false;
        public static void InitRegularAd(AndroidActivity gameActivity)
        {
            var listener = new ListeningRegular();

            MobileAds.Initialize(gameActivity, appID);

            interstitialHandle = new InterstitialAd(gameActivity);
            interstitialHandle.AdUnitId = regularAd;

            interstitialHandle.AdListener = listener;
            interstitialHandle.LoadAd(new AdRequest.Builder().Build());
        }

        /// <summary>
        /// Only completed reaches the listener, and it runs when the ad closes. If no ad is loaded,
        /// nothing is shown and no callback ever runs.
        /// </summary>
        public static void ShowRegularAd(Action ready = null, Action cancelled = null, Action completed = null)
        {
            if (adRegularLoaded)
            {
                (interstitialHandle.AdListener as ListeningRegular).completed = completed;

                // Clearing the flag before Show stops a second call from trying to show the same
                // ad before a new one loads.
                adRegularLoaded = false;
                adRewarded = false;

                interstitialHandle.Show();
            }
        }

        public static void InitRewardAd(AndroidActivity gameActivity)
        {
            var listener = new ListeningReward();

            rewardHandle = MobileAds.GetRewardedVideoAdInstance(gameActivity);
            rewardHandle.UserId = appID;

            rewardHandle.RewardedVideoAdListener = listener;

            rewardHandle.LoadAd(rewardedAd, new AdRequest.Builder().Build());
        }

        /// <summary>
        /// Each show replaces the callbacks left from the previous one, so late events from an
        /// earlier ad would call the new callbacks.
        /// </summary>
        public static void ShowRewardAd(Action ready = null, Action cancelled = null, Action completed = null)
        {
            if (adRewardLoaded)
            {
                (rewardHandle.RewardedVideoAdListener as ListeningReward).ready = ready;
                (rewardHandle.RewardedVideoAdListener as ListeningReward).cancelled = cancelled;
                (rewardHandle.RewardedVideoAdListener as ListeningReward).completed = completed;

                adRewardLoaded = false;
                adRewarded = false;

                rewardHandle.Show();
            }
        }
    }

    internal class ListeningRegular : AdListener
    {
        public Action ready;
        public Action cancelled;
        public Action completed;
        public override void OnAdLoaded()
        {
            AdMob.adRegularLoaded = true;
            base.OnAdLoaded();
        }
        public override void OnAdClosed()
        {
            // Starts the next load right away, so OnAdLoaded can set adRegularLoaded again before
            // the next show.
            AdMob.interstitialHandle.LoadAd(new AdRequest.Builder().Build());
            base.OnAdClosed();

            completed?.Invoke();
        }
        public override void OnAdOpened()
        {
            
            base.OnAdOpened();
        }
    }

    internal class ListeningReward : AdListener, IRewardedVideoAdListener
    {
        public Action ready;
        public Action cancelled;
        public Action completed;
        /// <summary>
        /// Marks the reward and runs completed. This happens before the close event, which then
        /// skips cancelled.
        /// </summary>
        public void OnRewarded(IRewardItem reward) // gets rewarded
        {
            AdMob.adRewarded = true;

            completed?.Invoke();
        }

        /// <summary>
        /// Starts the next load and calls cancelled only when the video closes without a reward.
        /// </summary>
        public void OnRewardedVideoAdClosed() // begins loading
        {
            AdMob.rewardHandle.LoadAd(AdMob.rewardedAd, new AdRequest.Builder().Build());

            if (!AdMob.adRewarded)
            {
                cancelled?.Invoke();
            }
        }

        /// <summary>
        /// After a failed load adRewardLoaded stays false, so ShowRewardAd does nothing until a
        /// later load succeeds.
        /// </summary>
        public void OnRewardedVideoAdFailedToLoad(int errorCode)
        {
            
        }

        public void OnRewardedVideoAdLeftApplication()
        {
            AdMob.youMadeMoney = true;
        }

        public void OnRewardedVideoAdLoaded()
        {
            AdMob.adRewardLoaded = true;
        }

        public void OnRewardedVideoAdOpened()
        {
           
        }

        public void OnRewardedVideoStarted()
        {
            
        }
    }
}
