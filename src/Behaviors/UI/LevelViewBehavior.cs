/*
 * Shrinks the level view so that content of width by height units fits inside the entity's
 * transform rectangle. The scale is recomputed in Initialize and in every Update, and it never
 * grows beyond 1.
 */
namespace Last_Move.Behaviors.UI
{
    using System;
    using WaveEngine.Common.Math;
    using WaveEngine.Framework;
    using WaveEngine.Framework.Graphics;
    using WaveEngine.Framework.Managers;
    using WaveEngine.Framework.Services;

    /// <summary>
    /// LevelView behavior.
    /// </summary>
    internal class LevelViewBehavior : Behavior
    {
        [RequiredComponent]
        private Transform2D transform2d = null;

        /// <summary>
        /// This is the content size to fit. Set both width and height before the behavior
        /// initializes, since Initialize already divides by them.
        /// </summary>
        public int height;

        public int width;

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
            var owner = this.Owner;
            int screenWidth = (int)WaveServices.Platform.ScreenWidth;
            int screenHeigth = (int)WaveServices.Platform.ScreenHeight;

            float scaleX = this.transform2d.Rectangle.Width / this.width;
            float scaleY = this.transform2d.Rectangle.Height / this.height;

            // For example, an 800x1000 rectangle with 1000x1000 content gives 0.8 and 1.0, and the
            // smaller value, 0.8, keeps the whole content visible.
            float percentualScale = Math.Min(scaleX, scaleY);

            if (percentualScale > 1)
            {
                percentualScale = 1;
            }

            this.transform2d.LocalScale = new Vector2(percentualScale, percentualScale);
        }
    }
}
