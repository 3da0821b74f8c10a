/*
 * Scales a credits panel to the 1080x1920 design resolution and, once ShowPanel is called, scrolls
 * it vertically across the screen. The scroll comes from a PropertyAnimation whose current value
 * SetTransform2d reads every frame.
 */
using System;
using Last_Move.Components;
using Last_Move.Input;
using Last_Move.Scenes;
using WaveEngine.Common.Attributes;
using WaveEngine.Common.Math;
using WaveEngine.Components.Animation;
using WaveEngine.Components.Graphics2D;
using WaveEngine.Components.Toolkit;
using WaveEngine.Framework;
using WaveEngine.Framework.Animation;
using WaveEngine.Framework.Graphics;
using WaveEngine.Framework.Services;

namespace Last_Move.Behaviors.UI
{
    internal class CreditsDialogBehavior : Behavior
    {
        #region Variables
        [RequiredComponent]
        private Transform2D transform2d = null;
        // Property animation component
        private PropertyAnimation animation;
        #endregion

        #region Actions
        /// <summary>
        /// Invoked at the start of ShowPanel, before the scroll begins.
        /// </summary>
        public Action OnShown { get; set; }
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
        /// Divides the animation value by 1000 and places the panel at screenHeight/2 -
        /// screenHeight*value. Before any animation the value is 1, so the panel sits at -h/2,
        /// above the top edge. With h = 1920 the scroll runs from -1.5 (y = 3840) to 1.0 (y =
        /// -960), so the panel enters from below and leaves above.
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

            // Getting value from animation
            float currentPosition = 1f;
            if (this.animation != null)
            {
                currentPosition = this.animation.Value / 1000;
            }

            this.transform2d.Position = new Vector2(screenWidth / 2, 0 + (screenHeight/2)-(screenHeight * currentPosition));
        }
        public void ShowPanel(System.Action completed)
        {
            this.OnShown?.Invoke();

            // The scroll lasts 11 seconds, and completed is called when it ends.
            this.animation = new PropertyAnimation(
            this.Owner,
            -1500f,
            1000,
            TimeSpan.FromMilliseconds(11000),
            new ElasticEase
            {
                Springiness = 0,
                Oscillations = 0,
            });

            this.animation.Completed += (sender, e) =>
            {
                completed?.Invoke();
            };
            animation.BeginAnimation();
        }

        /// <summary>
        /// Calls completed at once without moving the panel.
        /// </summary>
        public void HidePanel(System.Action completed)
        {

            completed?.Invoke();
        }
    }
}
