/*
 * Keeps a banner sized and pinned at the top-right corner for any screen size. Initialize and
 * every Update recompute the same transform from the current screen dimensions, so a resolution
 * change is picked up on the next frame.
 */
namespace Last_Move.Behaviors.UI
{
    using System;
    using WaveEngine.Framework;
    using WaveEngine.Framework.Graphics;
    using WaveEngine.Framework.Services;

    /// <summary>
    /// BetaBanner behavior.
    /// </summary>
    internal class BetaBannerBehavior : Behavior
    {
        [RequiredComponent]
        private Transform2D transform2d = null;

        public int YPosition { get; set; }

        protected override void Initialize()
        {
            base.Initialize();

            this.SetTransform2d();
        }

        protected override void Update(TimeSpan gameTime)
        {
            this.SetTransform2d();
        }

        protected void SetTransform2d()
        {
            int screenWidth = (int)WaveServices.Platform.ScreenWidth;
            int screenHeigth = (int)WaveServices.Platform.ScreenHeight;

            float scaleX = screenWidth / 1080f;
            float scaleY = screenHeigth / 1920f;

            // The 1080x1920 design is fitted without distortion. On 1080x1440, scaleX is 1 and
            // scaleY is 0.75, so 0.75 is used for both axes.
            float scale = Math.Min(scaleX, scaleY);

            this.transform2d.Scale = new WaveEngine.Common.Math.Vector2(scale, scale);

            // The anchor is 60 design pixels past the right edge and 55 above the top, both
            // scaled. At scale 0.75 on a 1080-wide screen that is (1125, -41.25).
            this.transform2d.Position = new WaveEngine.Common.Math.Vector2(screenWidth + (60 * scale), 0 - (55 * scale));
        }
    }
}
