/*
 * Opens the store review page for the game's package through the store review plugin; nothing is
 * returned or checked.
 */
using Plugin.StoreReview;
using WaveEngine.Common.Attributes;
using WaveEngine.Framework;
using WaveEngine.Framework.Services;

namespace Last_Move.Components
{
    class RateUs : RateUsInterface
    {
        public void OpenRateUs()
        {
            CrossStoreReview.Current.OpenStoreReviewPage("com.selsavio.lastmove");
        }
    }
}
