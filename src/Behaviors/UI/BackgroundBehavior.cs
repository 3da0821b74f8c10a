/*
 * Scales a background uniformly so it covers the whole screen and keeps it centered. Initialize
 * sets this up, and Update repeats the same calculation every frame so size changes are followed.
 */
using System;
using WaveEngine.Framework;
using WaveEngine.Framework.Graphics;
using WaveEngine.Framework.Services;

namespace Last_Move.Behaviors.UI
{
    class BackgroundBehavior : Behavior
    {
        [RequiredComponent]
        Transform2D transform2d;

        protected override void Initialize()
        {
            base.Initialize();

            float scaleX = WaveServices.Platform.ScreenWidth / 1920.0f;
            float scaleY = WaveServices.Platform.ScreenHeight / 1080.0f;

            // Taking the larger ratio covers both axes. On a 1080x1920 screen, 0.5625 and 1.778
            // give 1.778, so the image's width overflows the screen and is cropped.
            float scale = Math.Max(scaleX, scaleY);
            transform2d.Scale = new WaveEngine.Common.Math.Vector2(scale, scale);
            transform2d.Position = new WaveEngine.Common.Math.Vector2(WaveServices.Platform.ScreenWidth/2, WaveServices.Platform.ScreenHeight/2);
        }

        protected override void Update(TimeSpan gameTime)
        {
            int width = WaveServices.Platform.ScreenWidth;
            int height = WaveServices.Platform.ScreenHeight;
            float scaleX = width / 1920.0f;
            float scaleY = height / 1080.0f;

            float scale = Math.Max(scaleX, scaleY);
            this.transform2d.Scale = new WaveEngine.Common.Math.Vector2(scale, scale);
            this.transform2d.Position = new WaveEngine.Common.Math.Vector2(width / 2, height / 2);
        }
    }
}
