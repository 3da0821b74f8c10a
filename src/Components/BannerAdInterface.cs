/*
 * Declares the platform hooks that show and hide a banner ad.
 */
namespace Last_Move.Components
{
    public interface BannerAdInterface
    {
        void ShowBanner();

        void HideBanner();
    }
}
