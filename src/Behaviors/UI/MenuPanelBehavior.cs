/*
 * Grows the menu panel from nothing to full size after a delay, placed off the screen center.
 * Initialize places it at scale 0 and schedules a 2.1 s timer that turns scaling on with a new
 * Easing. From then on, each Update moves visibleScale part of the way to 1, and SetTransform2d
 * multiplies it into the resolution scale.
 */
namespace Last_Move.Behaviors.UI
{
    using System;
    using Last_Move.Components;
    using WaveEngine.Framework;
    using WaveEngine.Framework.Graphics;
    using WaveEngine.Framework.Services;

    /// <summary>
    /// MenuPanel behavior.
    /// </summary>
    internal class MenuPanelBehavior : Behavior
    {
        [RequiredComponent]
        private Transform2D transform2d = null;

        private float verticalOffset = 250;

        /// <summary>
        /// This starts at 0, so the panel has zero size until the timer fires.
        /// </summary>
        private float visibleScale;

        private bool scaling;

        private Easing easing;

        /// <inheritdoc />
        protected override void Initialize()
        {
            base.Initialize();

            this.SetTransform2d();

            WaveServices.TimerFactory.CreateTimer(new TimeSpan(0, 0, 0, 2, 100), () =>
            {
                this.scaling = true;
                this.easing = new Easing(100);
            });
        }

        /// <inheritdoc />
        protected override void Update(TimeSpan gameTime)
        {
            if (this.scaling)
            {
                // Each frame closes a fraction of the remaining gap. With a factor of 0.1, the
                // value goes 0, 0.1, 0.19, and so on, approaching 1 without passing it while the
                // factor stays between 0 and 1.
                this.visibleScale += (1f - this.visibleScale) * this.easing.GetEasing();
            }

            this.SetTransform2d();
        }

        /// <summary>
        /// Set Transform Cos to adapt it to the resolution.
        /// </summary>
        protected void SetTransform2d()
        {
            int screenWidth = (int)WaveServices.Platform.ScreenWidth;
            int screenHeigth = (int)WaveServices.Platform.ScreenHeight;

            float scaleX = screenWidth / 1080f;
            float scaleY = screenHeigth / 1920f;

            float scale = Math.Min(scaleX, scaleY);

            this.transform2d.Scale = new WaveEngine.Common.Math.Vector2(scale * this.visibleScale, scale * this.visibleScale);
            // The 250 design-pixel verticalOffset is scaled and added to the center's y.
            this.transform2d.Position = new WaveEngine.Common.Math.Vector2(screenWidth / 2, (screenHeigth / 2) + (this.verticalOffset * scale));
        }
    }
}
