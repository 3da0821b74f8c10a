/*
 * Bobs the owner entity vertically. Initialize starts one animation that restarts itself each time
 * it completes, running from its current value toward 10 minus that value. Update sets LocalY to
 * that value minus 10, so values from 0 to 10 map to -10 to 0.
 */
using Last_Move.Components;
using Last_Move.LevelItems;
using System;
using WaveEngine.Framework;
using WaveEngine.Framework.Graphics;


namespace Last_Move.LevelItems
{
    class PointerBehavior : Behavior
    {
        [RequiredComponent]
        Transform2D transform2D;

        PropertyAnimation animationUp;
        PropertyAnimation animationDown;
        PropertyAnimation animation;

        bool isUp = false;

        protected override void Initialize()
        {
            base.Initialize();

            animation = new PropertyAnimation(this.Owner, 0, 10, TimeSpan.FromMilliseconds(1000), WaveEngine.Framework.Animation.EasingFunctions.Back);
            animation.Completed += (e, g) =>
            {
                // After the first 1000 ms leg from 0 to 10, the legs alternate between 10 to 0 and
                // 0 to 10, each lasting 400 ms.
                animation.CreateAnimation(animation.Value, 10 - animation.Value, TimeSpan.FromMilliseconds(400), WaveEngine.Framework.Animation.EasingFunctions.Back);
                animation.BeginAnimation();
            };
            animation.BeginAnimation();
        }

        protected override void Update(TimeSpan gameTime)
        {
            transform2D.LocalY = animation.Value - 10;
        }
    }
}
