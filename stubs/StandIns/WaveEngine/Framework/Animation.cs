// Stand-in for WaveEngine 2.x: WaveEngine.Framework.Animation (UI animations of Transform2D's
// properties over game time, and their easing functions).
namespace WaveEngine.Framework.Animation
{
    using System;
    using System.Collections.Generic;
    using WaveEngine.Framework.Graphics;

    public class PropertyMetadata
    {
        public PropertyMetadata(object defaultValue)
        {
            this.DefaultValue = defaultValue;
        }

        public object DefaultValue { get; }
    }

    public class DependencyProperty
    {
        private DependencyProperty(string name)
        {
            this.Name = name;
        }

        public string Name { get; }

        /// <summary>
        /// Only the name is kept; the property type, owner type and metadata with its default value
        /// are dropped here, where the real registration keeps them. Each call gives a new property
        /// that compares by reference only.
        /// </summary>
        public static DependencyProperty Register(string name, Type propertyType, Type ownerType, PropertyMetadata metadata)
        {
            return new DependencyProperty(name);
        }
    }

    public struct Duration
    {
        private Duration(TimeSpan timeSpan)
        {
            this.TimeSpan = timeSpan;
        }

        public TimeSpan TimeSpan { get; }

        public static implicit operator Duration(TimeSpan timeSpan)
        {
            return new Duration(timeSpan);
        }
    }

    public enum EasingFunctions
    {
        None,
        Back,
    }

    public enum EasingMode
    {
        EaseIn,
        EaseOut,
        EaseInOut,
    }

    /// <summary>
    /// An easing curve given by its ease-in form; the mode mirrors it.
    /// </summary>
    public abstract class EasingFunctionBase
    {
        public EasingMode EasingMode { get; set; } = EasingMode.EaseOut;

        internal float Ease(float t)
        {
            switch (this.EasingMode)
            {
                case EasingMode.EaseIn:
                    return this.EaseIn(t);
                case EasingMode.EaseOut:
                    return 1 - this.EaseIn(1 - t);
                default:
                    return t < 0.5f ? this.EaseIn(2 * t) / 2 : 1 - (this.EaseIn(2 - (2 * t)) / 2);
            }
        }

        protected abstract float EaseIn(float t);
    }

    public class CubicEase : EasingFunctionBase
    {
        protected override float EaseIn(float t)
        {
            return t * t * t;
        }
    }

    public class CircleEase : EasingFunctionBase
    {
        protected override float EaseIn(float t)
        {
            return 1 - (float)Math.Sqrt(Math.Max(0, 1 - (t * t)));
        }
    }

    public class ElasticEase : EasingFunctionBase
    {
        public int Oscillations { get; set; } = 3;

        public float Springiness { get; set; } = 3;

        protected override float EaseIn(float t)
        {
            double expo = this.Springiness == 0 ? t : (Math.Exp(this.Springiness * t) - 1) / (Math.Exp(this.Springiness) - 1);
            return (float)(expo * Math.Sin(((2 * Math.PI * this.Oscillations) + (Math.PI / 2)) * t));
        }
    }

    public abstract class AnimationBase
    {
        public event EventHandler Completed;

        internal void RaiseCompleted()
        {
            this.Completed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Goes from one value to another over a duration; Value is the current one.
    /// </summary>
    public class SingleAnimation : AnimationBase
    {
        private readonly float from;

        private readonly float to;

        private readonly TimeSpan duration;

        private readonly EasingFunctions easing;

        private TimeSpan elapsed;

        public SingleAnimation(float from, float to, Duration duration, EasingFunctions easing = EasingFunctions.None)
        {
            this.from = from;
            this.to = to;
            this.duration = duration.TimeSpan;
            this.easing = easing;
            this.Value = from;
        }

        public float Value { get; private set; }

        public EasingFunctionBase EasingFunction { get; set; }

        internal bool IsStopped { get; private set; }

        public void Stop()
        {
            this.IsStopped = true;
        }

        /// <summary>
        /// Moves the value on; true once it has reached the end value exactly.
        /// </summary>
        internal bool Advance(TimeSpan elapsedTime)
        {
            this.elapsed += elapsedTime;
            float t = this.duration <= TimeSpan.Zero ? 1 : (float)Math.Min(1, this.elapsed.TotalMilliseconds / this.duration.TotalMilliseconds);
            if (t >= 1)
            {
                this.Value = this.to;
                return true;
            }

            this.Value = this.from + ((this.to - this.from) * this.Eased(t));
            return false;
        }

        private float Eased(float t)
        {
            if (this.EasingFunction != null)
            {
                return this.EasingFunction.Ease(t);
            }

            if (this.easing == EasingFunctions.Back)
            {
                // Back out: overshoots the end a little, then settles on it.
                const float Overshoot = 1.70158f;
                float u = t - 1;
                return 1 + ((Overshoot + 1) * u * u * u) + (Overshoot * u * u);
            }

            return t;
        }
    }

    /// <summary>
    /// Drives Transform2D's LocalX, LocalY and Opacity of its entity; advances only while the entity
    /// is effectively active. A new animation of a property replaces the running one, which then
    /// never completes.
    /// </summary>
    public class AnimationUI : Behavior
    {
        private readonly Dictionary<DependencyProperty, SingleAnimation> running = new Dictionary<DependencyProperty, SingleAnimation>();

        public void BeginAnimation(DependencyProperty property, AnimationBase animation)
        {
            this.running[property] = (SingleAnimation)animation;
        }

        internal void Advance(TimeSpan elapsedTime)
        {
            foreach (var pair in new List<KeyValuePair<DependencyProperty, SingleAnimation>>(this.running))
            {
                var animation = pair.Value;
                if (!this.running.TryGetValue(pair.Key, out var current) || current != animation)
                {
                    continue;
                }

                if (animation.IsStopped)
                {
                    this.running.Remove(pair.Key);
                    continue;
                }

                bool ended = animation.Advance(elapsedTime);
                this.Apply(pair.Key, animation.Value);
                if (ended)
                {
                    this.running.Remove(pair.Key);
                    animation.RaiseCompleted();
                }
            }
        }

        /// <summary>
        /// Empty in this stub, where the real AnimationUI moves its animations in its own update;
        /// here Game.UpdateFrame calls Advance for each effectively active entity instead.
        /// </summary>
        protected override void Update(TimeSpan gameTime)
        {
        }

        private void Apply(DependencyProperty property, float value)
        {
            var transform = this.Owner.FindComponent<Transform2D>();
            if (transform == null)
            {
                return;
            }

            if (property == Transform2D.LocalXProperty)
            {
                transform.LocalX = value;
            }
            else if (property == Transform2D.LocalYProperty)
            {
                transform.LocalY = value;
            }
            else if (property == Transform2D.OpacityProperty)
            {
                transform.Opacity = value;
            }
        }
    }
}
