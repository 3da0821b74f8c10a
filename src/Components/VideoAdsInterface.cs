/*
 * Declares named video ad preloading, availability checks and serving with optional progress
 * callbacks.
 */
using System;
using WaveEngine.Common;
namespace Last_Move.Components
{
    public interface VideoAdsInterface
    {
        void PreloadAd(string name);

        bool IsAdAvailable(string name);

        bool ServeAd(string name, Action ready = null, Action cancelled = null, Action completed = null);
    }
}
