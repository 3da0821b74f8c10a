// Stand-in for WaveEngine 2.x: WaveEngine.Components.GameActions (actions that run over game time in
// their entity's scene, whether or not the entity is active).
namespace WaveEngine.Components.GameActions
{
    using System;
    using System.Collections.Generic;
    using WaveEngine.Common.Math;
    using WaveEngine.Framework;
    using WaveEngine.Framework.Graphics;
    using WaveEngine.Framework.Services;

    public enum EaseFunction
    {
        None,
        BackInEase,
        CubicOutEase,
        QuadraticInOutEase,
        CircleInEase,
        CircleInOutEase,
        SineInOutEase,
        EaseOutSine,
    }

    public abstract class GameAction : IGameAction
    {
        private static readonly List<GameAction> Running = new List<GameAction>();

        private readonly Entity entity;

        private Scene scene;

        protected GameAction(Entity entity)
        {
            this.entity = entity;
        }

        public event Action<IGameAction> Completed;

        public void Run()
        {
            this.scene = this.entity?.Scene ?? Scene.Running;
            lock (Running)
            {
                Running.Add(this);
            }

            this.Started();
        }

        internal static void AdvanceAll(TimeSpan elapsed)
        {
            GameAction[] actions;
            lock (Running)
            {
                actions = Running.ToArray();
            }

            foreach (var action in actions)
            {
                if (action.Advance(elapsed))
                {
                    action.Complete();
                }
            }
        }

        internal static void Drop(Scene scene)
        {
            lock (Running)
            {
                Running.RemoveAll(a => a.scene == scene);
            }
        }

        internal static void Clear()
        {
            lock (Running)
            {
                Running.Clear();
            }
        }

        protected virtual void Started()
        {
        }

        /// <summary>
        /// Moves the action on; true when it has ended.
        /// </summary>
        protected abstract bool Advance(TimeSpan elapsed);

        protected void Complete()
        {
            lock (Running)
            {
                if (!Running.Remove(this))
                {
                    return;
                }
            }

            this.Completed?.Invoke(this);
        }

        protected static float Ease(EaseFunction function, float t)
        {
            switch (function)
            {
                case EaseFunction.BackInEase:
                    return (2.70158f * t * t * t) - (1.70158f * t * t);
                case EaseFunction.CubicOutEase:
                    return 1 - ((1 - t) * (1 - t) * (1 - t));
                case EaseFunction.QuadraticInOutEase:
                    return t < 0.5f ? 2 * t * t : 1 - (2 * (1 - t) * (1 - t));
                case EaseFunction.CircleInEase:
                    return 1 - (float)Math.Sqrt(1 - (t * t));
                case EaseFunction.CircleInOutEase:
                    return t < 0.5f ? (1 - (float)Math.Sqrt(1 - (4 * t * t))) / 2 : (1 + (float)Math.Sqrt(1 - ((2 - (2 * t)) * (2 - (2 * t))))) / 2;
                case EaseFunction.SineInOutEase:
                    return (1 - (float)Math.Cos(Math.PI * t)) / 2;
                case EaseFunction.EaseOutSine:
                    return (float)Math.Sin(Math.PI * t / 2);
                default:
                    return t;
            }
        }
    }

    /// <summary>
    /// Base of the actions that go from one value to another over a time.
    /// </summary>
    public abstract class TweenGameAction : GameAction
    {
        private readonly TimeSpan time;

        private readonly EaseFunction function;

        private TimeSpan elapsed;

        protected TweenGameAction(Entity entity, TimeSpan time, EaseFunction function)
            : base(entity)
        {
            this.time = time;
            this.function = function;
        }

        protected override bool Advance(TimeSpan elapsedTime)
        {
            this.elapsed += elapsedTime;
            float t = this.time <= TimeSpan.Zero ? 1 : (float)Math.Min(1, this.elapsed.TotalMilliseconds / this.time.TotalMilliseconds);
            this.Apply(t >= 1 ? 1 : Ease(this.function, t));
            return t >= 1;
        }

        /// <summary>
        /// Applies the eased progress, exactly 1 at the end.
        /// </summary>
        protected abstract void Apply(float progress);
    }

    public class FloatAnimationGameAction : TweenGameAction
    {
        private readonly float from;

        private readonly float to;

        private readonly Action<float> action;

        public FloatAnimationGameAction(Entity entity, float from, float to, TimeSpan time, EaseFunction function, Action<float> action)
            : base(entity, time, function)
        {
            this.from = from;
            this.to = to;
            this.action = action;
        }

        protected override void Apply(float progress)
        {
            this.action(progress >= 1 ? this.to : this.from + ((this.to - this.from) * progress));
        }
    }

    public class Vector2AnimationGameAction : TweenGameAction
    {
        private readonly Vector2 from;

        private readonly Vector2 to;

        private readonly Action<Vector2> action;

        public Vector2AnimationGameAction(Entity entity, Vector2 from, Vector2 to, TimeSpan time, EaseFunction function, Action<Vector2> action)
            : base(entity, time, function)
        {
            this.from = from;
            this.to = to;
            this.action = action;
        }

        protected override void Apply(float progress)
        {
            this.action(progress >= 1 ? this.to : this.from + ((this.to - this.from) * progress));
        }
    }

    /// <summary>
    /// Scales the entity's Transform2D LocalScale from where it is when the action starts.
    /// </summary>
    public class ScaleTo2DGameAction : TweenGameAction
    {
        private readonly Transform2D transform;

        private readonly Vector2 to;

        private Vector2 from;

        public ScaleTo2DGameAction(Entity entity, Vector2 to, TimeSpan time, EaseFunction function)
            : base(entity, time, function)
        {
            this.transform = entity.FindComponent<Transform2D>();
            this.to = to;
        }

        protected override void Started()
        {
            this.from = this.transform.LocalScale;
        }

        protected override void Apply(float progress)
        {
            this.transform.LocalScale = progress >= 1 ? this.to : this.from + ((this.to - this.from) * progress);
        }
    }

    /// <summary>
    /// Turns the entity's Transform2D from its rotation when the action starts.
    /// </summary>
    public class RotateTo2DGameAction : TweenGameAction
    {
        private readonly Transform2D transform;

        private readonly float to;

        private readonly bool local;

        private float from;

        public RotateTo2DGameAction(Entity entity, float to, TimeSpan time, EaseFunction function, bool local)
            : base(entity, time, function)
        {
            this.transform = entity.FindComponent<Transform2D>();
            this.to = to;
            this.local = local;
        }

        protected override void Started()
        {
            this.from = this.local ? this.transform.LocalRotation : this.transform.Rotation;
        }

        protected override void Apply(float progress)
        {
            float value = progress >= 1 ? this.to : this.from + ((this.to - this.from) * progress);
            if (this.local)
            {
                this.transform.LocalRotation = value;
            }
            else
            {
                this.transform.Rotation = value;
            }
        }
    }

    public class WaitGameAction : GameAction
    {
        private readonly TimeSpan duration;

        private TimeSpan elapsed;

        public WaitGameAction(TimeSpan duration)
            : base(null)
        {
            this.duration = duration;
        }

        protected override bool Advance(TimeSpan elapsedTime)
        {
            this.elapsed += elapsedTime;
            return this.elapsed >= this.duration;
        }
    }

    public static class GameActionFactory
    {
        /// <summary>
        /// An action that runs parent, then next, and completes with next.
        /// </summary>
        public static IGameAction ContinueWith(this IGameAction parent, IGameAction next)
        {
            return new SequenceGameAction((GameAction)parent, (GameAction)next);
        }

        private class SequenceGameAction : GameAction
        {
            private readonly GameAction first;

            private readonly GameAction second;

            private bool ended;

            public SequenceGameAction(GameAction first, GameAction second)
                : base(null)
            {
                this.first = first;
                this.second = second;
            }

            protected override void Started()
            {
                this.first.Completed += _ => this.second.Run();
                this.second.Completed += _ => this.ended = true;
                this.first.Run();
            }

            protected override bool Advance(TimeSpan elapsed)
            {
                return this.ended;
            }
        }
    }
}
