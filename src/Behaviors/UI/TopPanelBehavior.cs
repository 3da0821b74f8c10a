/*
 * Keeps the top panel centered horizontally near the top of the screen at the shared 1080x1920 fit
 * scale, recomputed in Initialize and in each Update.
 */
namespace Last_Move.Behaviors.UI
{
    using System;
    using WaveEngine.Framework;
    using WaveEngine.Framework.Graphics;
    using WaveEngine.Framework.Services;

    /// <summary>
    /// TopPanel behavior.
    /// </summary>
    internal class TopPanelBehavior : Behavior
    {
        [RequiredComponent]
        private Transform2D transform2d = null;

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

            float scale = Math.Min(scaleX, scaleY);

            this.transform2d.Scale = new WaveEngine.Common.Math.Vector2(scale, scale);

            // y is 20 design pixels from the top, scaled. On 720x1280 that gives about (360,
            // 13.3).
            this.transform2d.Position = new WaveEngine.Common.Math.Vector2(screenWidth / 2, 20 * scale);
        }
    }
}
