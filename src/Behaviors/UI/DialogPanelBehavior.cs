/*
 * Slides a dialog panel vertically between a spot above the screen and the screen center, scaled
 * to a 1080x1920 design. ShowPanel and HidePanel each replace the stored PropertyAnimation. Every
 * Update passes that animation's Value through SetTransform2d to place the panel, so the animation
 * drives the position without touching the transform itself. Until the first ShowPanel, the panel
 * stays fully hidden.
 */
namespace Last_Move.Behaviors.UI
{
    using System;
    using Last_Move.Components;
    using WaveEngine.Framework;
    using WaveEngine.Framework.Animation;
    using WaveEngine.Framework.Graphics;
    using WaveEngine.Framework.Services;

    internal class DialogPanelBehavior : Behavior
    {
        [RequiredComponent]
        private Transform2D transform2d = null;

        private PropertyAnimation animation;

        /// <summary>
        /// Invoked at the start of ShowPanel, before the slide-in animation is created.
        /// </summary>
        public Action OnShown { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DialogPanelBehavior" /> class.
        /// </summary>
        public DialogPanelBehavior()
        {
        }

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

            // A hideScale of 1 means fully hidden and 0 means centered. With no animation yet, the
            // panel stays hidden.
            float hideScale = 1f;

            if (this.animation != null)
            {
                hideScale = this.animation.Value / 1000f;
            }

            // y = h/2 - h*hideScale. On a 1920-high screen, hideScale 1 gives -960 (half a screen
            // above the top) and 0 gives 960 (the center).
            this.transform2d.Position = new WaveEngine.Common.Math.Vector2(screenWidth / 2, (screenHeigth / 2) - (screenHeigth * hideScale));
        }

        public void ShowPanel(Action completed = null)
        {
            this.OnShown?.Invoke();

            // The value runs from 1000 down to 0 over 600 ms. A later ShowPanel or HidePanel
            // replaces the field, so SetTransform2d follows only the newest animation.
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
    }
}
