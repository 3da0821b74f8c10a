/*
 * Meets the banner interface with show and hide methods that have no effect.
 */
namespace Last_Move.Components
{
    class BannerAd : BannerAdInterface
    {
        public void HideBanner()
        {
            
        }

        public void ShowBanner()
        {
            
        }
    }
}
