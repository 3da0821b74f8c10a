/*
 * Connects the video ads interface to AdMob's static state. Construction starts loading both kinds
 * of ad, and ServeAd sends "rewardAd" or "regularAd" to the matching Show method.
 */
using System;
using WaveEngine.Common.Attributes;
using WaveEngine.Framework;
using WaveEngine.Framework.Services;

namespace Last_Move.Components
{
    class VideoAds : VideoAdsInterface
    {
        AndroidActivity gameActivity;

        public VideoAds(AndroidActivity gameActivity)
        {
            this.gameActivity = gameActivity;

            AdMob.InitRewardAd(gameActivity);
            AdMob.InitRegularAd(gameActivity);
        }
        /// <summary>
        /// Ignores name and reports only whether an interstitial is loaded.
        /// </summary>
        public bool IsAdAvailable(string name)
        {
            return AdMob.adRegularLoaded;
        }

        public void PreloadAd(string name)
        {
            
        }

        public bool ServeAd(string name, Action ready = null, Action cancelled = null, Action completed = null)
        {
            // Read before showing because the Show methods clear the loaded flag. Any other name
            // returns false and shows nothing.
            bool served = name == "rewardAd" ? AdMob.adRewardLoaded : name == "regularAd" && AdMob.adRegularLoaded;

            if(name == "rewardAd")
                AdMob.ShowRewardAd(ready, cancelled, completed);

            if (name == "regularAd")
                AdMob.ShowRegularAd(ready, cancelled, completed);

            return served;
        }
    }
}
