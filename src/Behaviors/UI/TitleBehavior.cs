/*
 * Moves the title up from the screen center after a 2 s delay. Initialize places it with no offset
 * and starts a timer that enables movement with a new Easing. Each Update then moves
 * verticalOffset a fraction of the way toward 600 design pixels, and SetTransform2d subtracts the
 * scaled offset from the center's y.
 */
namespace Last_Move.Behaviors.UI
{
    using System;
    using Last_Move.Components;
    using WaveEngine.Framework;
    using WaveEngine.Framework.Graphics;
    using WaveEngine.Framework.Services;

    /// <summary>
    /// Title behavior.
    /// </summary>
    internal class TitleBehavior : Behavior
    {
        [RequiredComponent]
        private Transform2D transform2d = null;

        private float verticalOffset;

        private Easing easing;

        private bool moving;

        /// <summary>
        /// The target offset is in design pixels and is scaled when the title is placed.
        /// </summary>
        private float targetVerticalOffset = 600;

        /// <inheritdoc />
        protected override void Initialize()
        {
            base.Initialize();

            this.SetTransform2d();

            WaveServices.TimerFactory.CreateTimer(new TimeSpan(0, 0, 2), () =>
            {
                this.moving = true;
                this.easing = new Easing(100);
            });
        }

        /// <inheritdoc />
        protected override void Update(TimeSpan gameTime)
        {
            if (this.moving)
            {
                this.verticalOffset += (this.targetVerticalOffset - this.verticalOffset) * this.easing.GetEasing();

                // moving turns off only when verticalOffset equals 600 exactly.
                if (this.verticalOffset == 600)
                {
                    this.moving = false;
                }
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

            this.transform2d.Scale = new WaveEngine.Common.Math.Vector2(scale, scale);
            // On 720x1280 the scale is about 0.667, so an offset of 600 puts the title at y = 640
            // - 400 = 240.
            this.transform2d.Position = new WaveEngine.Common.Math.Vector2(screenWidth / 2, (screenHeigth / 2) - (this.verticalOffset * scale));
        }
    }
}
