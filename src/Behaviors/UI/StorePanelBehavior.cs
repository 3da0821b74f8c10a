/*
 * Positions the store panel at the screen center or half a screen above it, scaled to fit a
 * 1080x1920 layout. ShowPanel and HidePanel each start a new 600 ms PropertyAnimation and keep it
 * in a field. Initialize and every Update read that field's Value to place the panel, so the most
 * recent call decides where it goes.
 */
namespace Last_Move.Behaviors.UI
{
    using System;
    using Last_Move.Components;
    using WaveEngine.Framework;
    using WaveEngine.Framework.Animation;
    using WaveEngine.Framework.Graphics;
    using WaveEngine.Framework.Services;

    internal class StorePanelBehavior : Behavior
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

        /// Update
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

            // Without an animation the panel is kept hidden. A value of 1000 maps to hideScale 1,
            // and 0 maps to hideScale 0.
            float hideScale = 1f;

            if (this.animation != null)
            {
                hideScale = this.animation.Value / 1000f;
            }

            // On 1080x1920, hideScale 0.5 gives y = 960 - 960 = 0, which puts the panel's center
            // on the top edge.
            this.transform2d.Position = new WaveEngine.Common.Math.Vector2(screenWidth / 2, (screenHeigth / 2) - (screenHeigth * hideScale));
        }

        public void ShowPanel(Action completed)
        {
            this.animation = new Components.PropertyAnimation(this.Owner, 1000f, 0f, TimeSpan.FromMilliseconds(600), EasingFunctions.None);
            this.animation.Completed += (s, e) =>
            {
                completed?.Invoke();
            };

            this.animation.BeginAnimation();
        }

        /// <summary>
        /// completed may be null. It is called once the value reaches 1000, the hidden position.
        /// </summary>
        public void HidePanel(Action completed)
        {
            this.animation = new Components.PropertyAnimation(this.Owner, 0f, 1000f, TimeSpan.FromMilliseconds(600), EasingFunctions.None);
            this.animation.Completed += (s, e) =>
            {
                completed?.Invoke();
            };

            this.animation.BeginAnimation();
        }
    }
}
