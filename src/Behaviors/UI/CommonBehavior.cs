/*
 * Each frame, scales its entity uniformly to fit a 1080x1920 design resolution and centres it
 * horizontally. It places the entity YPosition design pixels away from the vertical centre.
 */
using System;
using Last_Move.Input;
using WaveEngine.Common.Attributes;
using WaveEngine.Common.Math;
using WaveEngine.Components.Animation;
using WaveEngine.Framework;
using WaveEngine.Framework.Graphics;
using WaveEngine.Framework.Services;

namespace Last_Move.Behaviors.UI
{
    internal class CommonBehavior : Behavior
    {
        #region Properties
        /// <summary>
        /// Vertical offset from the screen centre in design pixels; it is multiplied by the same
        /// scale as the entity.
        /// </summary>
        public int YPosition { get; set; }
        #endregion

        #region Variables
        [RequiredComponent]
        private Transform2D transform2d = null;
        #endregion

        protected override void Initialize()
        {
            base.Initialize();
            SetTransform2d();
        }

        protected override void Update(TimeSpan gameTime)
        {
            SetTransform2d();
        }
        /// <summary>
        /// Uses the smaller of the two axis ratios so content fits both ways. Example: a 1080x1080
        /// screen gives ratios 1.0 and 0.5625, so the scale is 0.5625, and YPosition 200 lands
        /// 112.5 pixels from the centre.
        /// </summary>
        protected void SetTransform2d()
        {
            int devScreenWidth = 1080;
            int devScreenHeight = 1920;

            int screenWidth = WaveServices.Platform.ScreenWidth;
            int screenHeight = WaveServices.Platform.ScreenHeight;

            float scaleX = (float)screenWidth / (float)devScreenWidth;
            float scaleY = (float)screenHeight / (float)devScreenHeight;
            float minScale = Math.Min(scaleX, scaleY);

            this.transform2d.Scale = new Vector2(minScale, minScale);
            this.transform2d.Position = new Vector2(screenWidth / 2, (screenHeight / 2) + (this.YPosition * minScale));
        }

    }
}
