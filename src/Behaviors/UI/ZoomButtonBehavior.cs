/*
 * Anchors a button relative to the bottom-right corner of the screen at the shared fit scale.
 * Initialize saves the transform's starting position as an offset from that corner. Every Update
 * rescales the offset and adds it to the screen size.
 */
namespace Last_Move.Behaviors.UI
{
    using System;
    using Last_Move.Components;
    using WaveEngine.Common.Math;
    using WaveEngine.Components.Animation;
    using WaveEngine.Framework;
    using WaveEngine.Framework.Animation;
    using WaveEngine.Framework.Graphics;
    using WaveEngine.Framework.Services;

    /// <summary>
    /// ZoomButton behavior.
    /// </summary>
    internal class ZoomButtonBehavior : Behavior
    {
        [RequiredComponent]
        private Transform2D transform2d = null;

        private Vector2 basePosition;

        protected override void Initialize()
        {
            base.Initialize();

            // Captured once, before SetTransform2d overwrites Position.
            this.basePosition = this.transform2d.Position;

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

            // With an offset of (-100, -100) at scale 0.5 on 540x960, the button sits at (490,
            // 910).
            this.transform2d.Position = new Vector2(screenWidth + (this.basePosition.X * scale), screenHeigth + (this.basePosition.Y * scale));
        }
    }
}
