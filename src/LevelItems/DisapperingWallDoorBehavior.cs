/*
 * Slides one door of a removable wall horizontally by an Offset between 0 and 75 pixels from its
 * starting X. Activate tweens Offset toward 75 and Deactivate tweens it toward 0, each over 250 ms
 * and starting from the current Offset, so a reversal mid-slide continues from where the door is.
 * Update applies the tween's value each frame. It adds the value for the left door and subtracts
 * it for the right, so both doors move toward the tile center.
 */
using System;
using WaveEngine.Common.Math;
using WaveEngine.Framework;
using WaveEngine.Framework.Animation;
using WaveEngine.Framework.Graphics;
using WaveEngine.Framework.Sound;

namespace Last_Move.LevelItems
{
    public class DisapperingWallDoorBehavior : Behavior
    {
        [RequiredComponent]
        private Transform2D transform2d;

        public DisappearingWall DisappearingWall { get; set; }
        public bool isLeft;
        public int Offset;
        private Components.PropertyAnimation animation;
        /// <summary>
        /// Captured in Initialize from the position CreateEntities assigned, so Offset is always
        /// measured from the Offset-0 position.
        /// </summary>
        float defaultX;
        protected override void Initialize()
        {
            base.Initialize();
            defaultX = transform2d.LocalX;
        }
        protected override void Update(TimeSpan gameTime)
        {
            if (animation != null)
            {
                // Truncated to int, so the door moves in whole pixels; for example, a value of
                // 37.8 gives Offset 37 and puts the left door at defaultX + 37.
                Offset = (int)animation.Value;
                if (isLeft)
                    transform2d.LocalX = defaultX + Offset;
                else
                    transform2d.LocalX = defaultX - Offset;
            }
        }
        

        public void Activate(Action completed = null)
        {
            animation = null;
            animation = new Components.PropertyAnimation(this.Owner, Offset, 75, TimeSpan.FromMilliseconds(250), EasingFunctions.None);
            // Captures this tween so its Completed handler can tell whether a later call has
            // replaced it.
            var slide = animation;
            animation.Completed += (e, g) =>
            {
                // Finishes only if no newer slide has started and the wall is still active; it
                // then snaps to exactly 75 and runs the callback.
                if (animation == slide && DisappearingWall.Active)
                {
                    animation = null;
                    Offset = 75;
                    if(isLeft)
                        transform2d.LocalX = defaultX + Offset;
                    else
                        transform2d.LocalX = defaultX - Offset;
                    completed?.Invoke();
                }
            };
            animation.BeginAnimation();
        }
        public void Deactivate(Action completed = null)
        {
            animation = null;
            animation = new Components.PropertyAnimation(this.Owner, Offset, 0, TimeSpan.FromMilliseconds(250), EasingFunctions.None);
            var slide = animation;
            animation.Completed += (e, g) =>
            {
                // Finishes only if no newer slide has started and the wall is still inactive; it
                // then snaps back to defaultX and runs the callback, which
                // DisappearingWallBehavior uses to start the scale-back.
                if (animation == slide && !DisappearingWall.Active)
                {
                    animation = null;
                    Offset = 0;
                    if (isLeft)
                        transform2d.LocalX = defaultX + Offset;
                    else
                        transform2d.LocalX = defaultX - Offset;
                    completed?.Invoke();
                }
            };
            animation.BeginAnimation();
        }
    }
}
