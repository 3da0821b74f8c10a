/*
 * Keeps the level selection panel scaled to the 1080x1920 design resolution and anchored at the
 * bottom centre of the screen, recomputed every frame.
 */
using System;
using WaveEngine.Common.Math;
using WaveEngine.Framework;
using WaveEngine.Framework.Graphics;
using WaveEngine.Framework.Services;

namespace Last_Move.Behaviors.UI
{
    internal class LevelSelectionPanelBehavior : Behavior
    {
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
         /// The panel sits 50 design pixels above the bottom edge, scaled like the panel itself.
         /// Example: a 720x1280 screen gives scale 0.6667 and y = 1280 - 33.3 = 1246.7.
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
            this.transform2d.Position = new Vector2(screenWidth / 2, screenHeight - 50*minScale);
        }
    }
}
