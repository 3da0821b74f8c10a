/*
 * When Animate is called, stretches the entity horizontally from 1 to 7.8 times its width over 800
 * ms with a circular ease-out. Each Update copies the animation's Value into LocalXScale.
 */
namespace Last_Move.Behaviors.UI
{
    using System;
    using Last_Move.Components;
    using WaveEngine.Framework;
    using WaveEngine.Framework.Animation;
    using WaveEngine.Framework.Graphics;

    /// <summary>
    /// WaterAnimation behavior.
    /// </summary>
    internal class WaterAnimationBehavior : Behavior
    {
        [RequiredComponent]
        private Transform2D transform2d = null;

        private PropertyAnimation animation;

        public bool Active = false;

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void Update(TimeSpan gameTime)
        {
            if (this.animation != null)
            {
                this.transform2d.LocalXScale = this.animation.Value;
            }
        }

        public void Animate()
        {
            this.animation = new PropertyAnimation(this.Owner, 1f, 7.8f, TimeSpan.FromMilliseconds(800), new CircleEase() { EasingMode = EasingMode.EaseOut });
            this.animation.Completed += (s, e) =>
            {
                // Pins the final scale and drops the animation so Update stops overwriting
                // LocalXScale. Calling Animate again restarts from 1.
                this.transform2d.LocalXScale = 7.8f; ;
                this.animation = null;
            };

            this.animation.BeginAnimation();
        }
    }
}
