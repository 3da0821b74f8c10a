/*
 * Animates the removable wall between its two states. Activate works only on an inactive wall: it
 * sets Active, tweens the wall's scale from its current value to 0.85 over 250 ms, snaps it to
 * 0.85 and starts both doors sliding. Deactivate works only on an active wall whose cell holds no
 * action item: it clears Active, slides both doors back and, once the left door finishes, tweens
 * the scale back to 1. Update copies the running tween's value into the scale each frame.
 */
using System;
using WaveEngine.Framework;
using WaveEngine.Framework.Graphics;
using WaveEngine.Common.Math;
using WaveEngine.Framework.Animation;
using WaveEngine.Framework.Sound;
using static Last_Move.LevelLogic;

namespace Last_Move.LevelItems
{
    public class DisappearingWallBehavior : Behavior
    {
        [RequiredComponent]
        private Transform2D transform2d;
        #region Private properties
        private DisappearingWall disappearingWall;
        /// <summary>
        /// Non-null only while a scale tween runs; Update reads it every frame, and the Completed
        /// handlers check it together with Active before applying their final state.
        /// </summary>
        private Components.PropertyAnimation animation;
        private SoundBank soundBank;
        private SoundInfo close_open_sound;
        #endregion

        #region Public properties
        public DisappearingWall DisappearingWall
        {
            set { disappearingWall = value; }
            get { return disappearingWall; }
        }
        public DisapperingWallDoorBehavior LeftDoorBehavior { get; set; }
        public DisapperingWallDoorBehavior RightDoorBehavior { get; set; }
        #endregion
        protected override void Initialize()
        {
            base.Initialize();

        }
        protected override void Update(TimeSpan gameTime)
        {
            // The same value drives X and Y, so the scale stays uniform.
            if (animation != null)
            {
                disappearingWall.Entity.FindComponent<Transform2D>().LocalScale = new Vector2(animation.Value, animation.Value);
            }
        }
        
        public void Activate()
        {
            if (!disappearingWall.Active)
            {
                disappearingWall.Active = true;
                animation = null;
                animation = new Components.PropertyAnimation(this.Owner, disappearingWall.Entity.FindComponent<Transform2D>().LocalScale.X, 0.85f, TimeSpan.FromMilliseconds(250), EasingFunctions.None);
                // If Deactivate runs before this tween ends, Active is false and the handler does
                // nothing, so the doors do not open.
                animation.Completed += (e, g) =>
                {
                    if (animation != null && disappearingWall.Active)
                    {
                        animation = null;
                        disappearingWall.Entity.FindComponent<Transform2D>().LocalScale = new Vector2(0.85f, 0.85f);
                        LeftDoorBehavior.Activate();
                        RightDoorBehavior.Activate();
                    }
                };
                animation.BeginAnimation();
            }
        }
        public void Deactivate(Level level)
        {
            // The null check keeps the wall active while a boulder or other action item stands on
            // its cell.
            if (disappearingWall.Active && level.ActionItems[disappearingWall.X, disappearingWall.Y] == null)
            {
                disappearingWall.Active = false;
                animation = null;
                // The scale-back tween starts only after the left door finishes closing, and that
                // callback fires only if the wall is still inactive by then.
                LeftDoorBehavior.Deactivate(() =>
                {
                    animation = new Components.PropertyAnimation(this.Owner, disappearingWall.Entity.FindComponent<Transform2D>().LocalScale.X, 1, TimeSpan.FromMilliseconds(250), EasingFunctions.None);
                    animation.Completed += (e, g) =>
                    {
                        if (animation != null && !disappearingWall.Active)
                        {
                            animation = null;
                            disappearingWall.Entity.FindComponent<Transform2D>().LocalScale = new Vector2(1, 1);
                        }
                    };
                    animation.BeginAnimation();
                }); ;

                // The right door closes in parallel, with no callback.
                RightDoorBehavior.Deactivate();

            }
        }
    }
}
