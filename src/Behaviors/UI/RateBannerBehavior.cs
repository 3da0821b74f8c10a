/*
 * Drops a banner in from above near the top-right corner, then bobs it up and down without end.
 * yPosition is the only moving state: Start's slide and each idle step write into it through their
 * callbacks, and SetTransform2d turns it into a screen position every frame. Before Start is
 * called, the banner stays at -580 design pixels.
 */
namespace Last_Move.Behaviors.UI
{
    using System;
    using WaveEngine.Common.Math;
    using WaveEngine.Components.GameActions;
    using WaveEngine.Framework;
    using WaveEngine.Framework.Graphics;
    using WaveEngine.Framework.Services;

    /// <summary>
    /// RateBanner behavior.
    /// </summary>
    internal class RateBannerBehavior : Behavior
    {
        [RequiredComponent]
        private Transform2D transform2d = null;

        private FloatAnimationGameAction idleAnimation;

        private float yPosition = -580f;

        private int direction = -1;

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

            this.transform2d.Scale = new Vector2(scale, scale);

            // yPosition is in design pixels and is scaled like everything else. x sits 50 design
            // pixels left of the right edge.
            this.transform2d.Position = new Vector2(screenWidth - (50 * scale), this.yPosition * scale);
        }

        /// <summary>
        /// UI Animation to improve the UI and UX experiences.
        /// </summary>
        public void Start()
        {
            var gamaAction = new FloatAnimationGameAction(this.Owner, -580, -110, TimeSpan.FromMilliseconds(1000), EaseFunction.BackInEase, (value) =>
            {
                this.yPosition = value;
            });

            gamaAction.Run();

            // After the 1000 ms drop from -580 to -110, idling begins by moving up 50 units.
            gamaAction.Completed += (sender) =>
            {
                this.direction = -1;
                this.StartIdle();
            };
        }

        private void StartIdle()
        {
            // Each step animates from the current yPosition by 50 units in the current direction
            // over 800 ms. Starting from -110, the banner alternates between -160 and -110.
            this.idleAnimation = new FloatAnimationGameAction(this.Owner, this.yPosition, this.yPosition + (50 * this.direction), TimeSpan.FromMilliseconds(800), EaseFunction.CubicOutEase, (value) =>
            {
                this.yPosition = value;
            });

            this.idleAnimation.Completed += this.IdleAnimation_Completed;
            this.idleAnimation.Run();
        }

        private void IdleAnimation_Completed(IGameAction obj)
        {
            this.direction *= -1;
            // The handler is detached before a new step is created, so each action runs it only
            // once.
            this.idleAnimation.Completed -= this.IdleAnimation_Completed;

            this.StartIdle();
        }
    }
}
