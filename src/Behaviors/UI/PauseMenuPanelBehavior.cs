/*
 * Slides the pause menu between half a screen above the top and the screen center, scaled to the
 * 1080x1920 design. ShowPanel and HidePanel replace the stored PropertyAnimation, and every Update
 * turns its Value into a position through SetTransform2d. Before the first ShowPanel, the panel
 * stays hidden above the screen.
 */
namespace Last_Move.Behaviors.UI
{
    using System;
    using Last_Move.Components;
    using WaveEngine.Components.Animation;
    using WaveEngine.Framework;
    using WaveEngine.Framework.Animation;
    using WaveEngine.Framework.Graphics;
    using WaveEngine.Framework.Services;

    internal class PauseMenuPanelBehavior : Behavior
    {
        [RequiredComponent]
        private Transform2D transform2d = null;

        [RequiredComponent]
        private AnimationUI animationUI = null;

        /// <summary>
        /// Registers an int Offset dependency property on this type, with a default of 0.
        /// </summary>
        public static readonly DependencyProperty OffsetProperty =
            DependencyProperty.Register("Offset", typeof(int), typeof(PauseMenuPanelBehavior), new PropertyMetadata(0));

        private int offset;

        private SingleAnimation animation1;
        private PropertyAnimation animation;

        /// Initialize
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

            float hideScale = 1f;

            if (this.animation != null)
            {
                hideScale = this.animation.Value / 1000f;
            }

            this.transform2d.Position = new WaveEngine.Common.Math.Vector2(screenWidth / 2, (screenHeigth / 2) - (screenHeigth * hideScale));
            // Rotation is forced back to 0 every frame, so any rotation applied elsewhere lasts
            // only until the next Update.
            this.transform2d.Rotation = 0f;
        }

        public void ShowPanel()
        {
            // There is no completion callback here. The value runs from 1000 down to 0 over 600
            // ms, which brings the panel to the center.
            this.animation = new Components.PropertyAnimation(this.Owner, 1000f, 0f, TimeSpan.FromMilliseconds(600), EasingFunctions.None);
            this.animation.BeginAnimation();
        }

        public void HidePanel(Action hideOverlay)
        {
            this.animation = new Components.PropertyAnimation(this.Owner, 0f, 1000f, TimeSpan.FromMilliseconds(600), EasingFunctions.None);
            this.animation.Completed += (s, e) =>
            {
                // hideOverlay is called without a null check, so HidePanel needs a non-null
                // action.
                hideOverlay();
            };

            this.animation.BeginAnimation();
        }
    }
}
