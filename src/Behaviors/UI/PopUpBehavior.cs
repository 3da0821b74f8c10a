/*
 * Moves a pop-up between a spot above the screen and the screen center, sized by the shared
 * 1080x1920 fit. ShowPanel animates a hide value from 1000 down to 0 and HidePanel from 0 up to
 * 1000, each over 600 ms. The Update at the end of the class feeds the newest animation's Value
 * into SetTransform2d every frame.
 */
namespace Last_Move.Behaviors.UI
{
    using System;
    using Last_Move.Components;
    using WaveEngine.Framework;
    using WaveEngine.Framework.Animation;
    using WaveEngine.Framework.Graphics;
    using WaveEngine.Framework.Services;

    internal class PopUpBehavior : Behavior
    {
        [RequiredComponent]
        private Transform2D transform2d = null;

        private PropertyAnimation animation;

        /// Initialize
        protected override void Initialize()
        {
            base.Initialize();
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

            float hideScale = 1f;

            if (this.animation != null)
            {
                hideScale = this.animation.Value / 1000f;
            }

            // On 720x1280, hideScale 1 puts the center at (360, -640) and hideScale 0 puts it at
            // (360, 640).
            this.transform2d.Position = new WaveEngine.Common.Math.Vector2(screenWidth / 2, (screenHeigth / 2) - (screenHeigth * hideScale));
        }

        /// <summary>
        /// completed may be null and runs when the animation raises Completed. Calling ShowPanel
        /// again before then replaces the animation the position follows.
        /// </summary>
        public void ShowPanel(Action completed)
        {
            this.animation = new Components.PropertyAnimation(this.Owner, 1000f, 0f, TimeSpan.FromMilliseconds(600), EasingFunctions.None);
            this.animation.Completed += (s, e) =>
            {
                completed?.Invoke();
            };

            this.animation.BeginAnimation();
        }

        public void HidePanel(Action completed)
        {
            this.animation = new Components.PropertyAnimation(this.Owner, 0f, 1000f, TimeSpan.FromMilliseconds(600), EasingFunctions.None);
            this.animation.Completed += (s, e) =>
            {
                completed?.Invoke();
            };

            this.animation.BeginAnimation();
        }

        /// Update
        protected override void Update(TimeSpan gameTime)
        {
            this.SetTransform2d();
        }
    }
}
