/*
 * Declares a single hook that opens a rate-us prompt.
 */
namespace Last_Move.Components
{
    public interface RateUsInterface
    {
        void OpenRateUs();
    }
}
