using System;
using WaveEngine.Framework;
using WaveEngine.Framework.Animation;
using WaveEngine.Framework.Graphics;

namespace Last_Move.Components
{
    /// <summary>
    /// Wraps a SingleAnimation on a hidden child entity with Transform2D and AnimationUI, because
    /// WaveEngine only animates entity properties through AnimationUI.
    /// </summary>
    class PropertyAnimation
    {
        /// <summary>
        /// to create a property animation, the animiation need to belong to an entity that has transform2d and animationUI
        /// sothis method will do it
        /// </summary>

        public event AnimationCompleted Completed;
        /// <summary>
        /// Child entity that exists only to host the animation; its LocalX is what gets animated.
        /// </summary>
        Entity animationEntity;
        SingleAnimation animation;

        public float Value
        {
            get
            {
                // Before CreateAnimation runs, Value reads 0 instead of throwing.
                if (animation != null)
                {
                    return animation.Value;
                }

                return 0f;
            }
        }

        /// <summary>
        /// Leaves animation unset; CreateAnimation must run before BeginAnimation or Stop, or they
        /// throw on null.
        /// </summary>
        public PropertyAnimation(Entity entity)
        {
            this.animationEntity = new Entity();
            animationEntity.AddComponent(new Transform2D());
            animationEntity.AddComponent(new AnimationUI());
            entity.AddChild(animationEntity);

        }

        public PropertyAnimation(Entity entity, float fromValue, float toValue, Duration duration, EasingFunctions easing = EasingFunctions.None)
        {
            this.animationEntity = new Entity();
            animationEntity.AddComponent(new Transform2D());
            animationEntity.AddComponent(new AnimationUI());
            CreateAnimation(fromValue, toValue, duration, easing);
            entity.AddChild(animationEntity);
        }

        public PropertyAnimation(Entity entity, float fromValue, float toValue, Duration duration, EasingFunctionBase easing)
        {
            this.animationEntity = new Entity();
            animationEntity.AddComponent(new Transform2D());
            animationEntity.AddComponent(new AnimationUI());
            // Created with no easing first so the custom EasingFunctionBase below replaces it.
            CreateAnimation(fromValue, toValue, duration, EasingFunctions.None);
            animation.EasingFunction = easing;
            entity.AddChild(animationEntity);
        }

        /// <summary>
        /// to be use with reuse
        /// in this version do not add to parent if enetity has alrwady one
        /// </summary>
        /// <param name="fromValue"></param>
        /// <param name="toValue"></param>
        /// <param name="duration"></param>
        /// <param name="easing"></param>
        public void CreateAnimation(float fromValue, float toValue, Duration duration, EasingFunctions easing)
        {
            // Each call replaces the animation, so one instance can be rerun with new values
            // without adding another child entity.
            this.animation = new SingleAnimation(fromValue, toValue, duration, easing);
            // Forwards completion to Completed; the handler stays on the old animation, so a
            // replaced one can still fire Completed if it finishes.
            this.animation.Completed += (object sender, EventArgs e) =>
            {
                this.Completed?.Invoke(sender, e);
            };
        }

        public void BeginAnimation()
        {
            // Drives Transform2D.LocalXProperty; Value is read from the animation rather than from
            // the entity position.
            this.animationEntity.FindComponent<AnimationUI>().BeginAnimation(Transform2D.LocalXProperty, this.animation);
        }
        /// <summary>
        /// TO STOP the animation
        /// </summary>
        public void Stop()
        {
            this.animation.Stop();
        }
    }
}
