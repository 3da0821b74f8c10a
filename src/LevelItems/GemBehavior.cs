/*
 * Drives one gem's movement on the board: slides of 150 units, short bumps when pushing a boulder
 * or stuck in slime, and a shrink, jump and grow teleport chained after a slide. A private
 * isMoving flag is shared by the moves, and most move methods refuse to start while it is set.
 * Each move sequence clears the flag and then raises MoveCompleted with the gem and its transform.
 * MoveTeleport only stores a one-shot TeleportMove action, which the next finished slide runs
 * before completing. Sounds are loaded into a bank in Initialize and played only when the game's
 * sound option is on.
 */
using Last_Move.Components;
using System;
using System.Linq;
using WaveEngine.Common.Math;
using WaveEngine.Framework;
using WaveEngine.Framework.Animation;
using WaveEngine.Framework.Graphics;
using WaveEngine.Framework.Services;
using WaveEngine.Framework.Sound;



namespace Last_Move.LevelItems
{
    class GemBehavior : Behavior
    {
        /// <summary>
        /// Holds both effect sounds and is registered with the global sound player in Initialize,
        /// before either sound is played.
        /// </summary>
        SoundBank soundBank;
        SoundInfo slideSound;
        SoundInfo teleportSound;

        /// <summary>
        /// Injected by the engine from the owner entity; every move reads and writes its local
        /// position, and Update writes its scale.
        /// </summary>
        [RequiredComponent]
		private Transform2D transform2d = null;

        /// <summary>
        /// Runs the 150-unit slide animations; boulder pushes and slime bumps use game actions
        /// instead.
        /// </summary>
        [RequiredComponent]
        private AnimationUI animationUI = null;

        /// <summary>
        /// Non-null only during a teleport. While it is set, Update copies its value into both
        /// scale axes each frame, so once it is null Update no longer touches the scale.
        /// </summary>
        private PropertyAnimation teleportScaleAnimation;

        public const float moveSpeed = 220;
        private float targetX;
        private float targetY;

        /// <summary>
        /// Set when a move starts and cleared only in that move's final completion callback, so
        /// most move methods refuse a call made mid-move instead of stacking animations.
        /// </summary>
        private bool isMoving;

        /// <summary>
        /// Entity whose opacity OnSlime fades in and SlimeStuck fades out; it must be set before
        /// either is called.
        /// </summary>
        public Entity Slime { get; set; }

        /// <summary>
        /// Lets callers check whether a move is still running before asking for another.
        /// </summary>
        public bool IsMoving
        {
            get
            {
                return this.isMoving;
            }
        }

        private float easing = .20f;

        /// <summary>
        /// Initialize the Behavior.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            this.targetX = transform2d.LocalX;
            this.targetY = transform2d.LocalY;

            // Each behavior instance builds and registers its own bank with both effect sounds.
            this.soundBank = new SoundBank(this.Assets);

            this.slideSound = new SoundInfo("Content/Assets/Sounds/Effects/slide.wav");
            this.teleportSound = new SoundInfo("Content/Assets/Sounds/Effects/GemTeleportLowerAmplitude.wav");

            this.soundBank.Add(this.slideSound);
            this.soundBank.Add(this.teleportSound);

            WaveServices.SoundPlayer.RegisterSoundBank(soundBank);
        }

        protected void PlaySlideSound() {
            // The sound plays only when the current game, cast to this project's Game, has sound
            // enabled; the volume is set on the instance that Play returns.
            if ((WaveEngine.Framework.Game.Current as Game).GameState.Options.IsSound)
            {
                WaveServices.SoundPlayer.Play(slideSound).Volume = 0.08f;
            }
        }
        protected void PlayTeleportSound()
        {
            if ((WaveEngine.Framework.Game.Current as Game).GameState.Options.IsSound)
            {
                WaveServices.SoundPlayer.Play(teleportSound).Volume = 0.08f;
            }
        }

        /// <summary>
        /// Only the teleport scale is applied per frame here; slides and bumps drive the transform
        /// through their own animations.
        /// </summary>
        protected override void Update(TimeSpan gameTime)
        {
            if (this.teleportScaleAnimation != null)
            {
                this.transform2d.LocalXScale = this.teleportScaleAnimation.Value;
                this.transform2d.LocalYScale = this.teleportScaleAnimation.Value;
            }
        }

        /// <summary>
        /// Grows the owner from scale 0 to 1 in 500 ms, then calls completed. Replacing
        /// teleportScaleAnimation means Update reads only the newest animation.
        /// </summary>
        private void ScaleUp(Action completed)
        {
            this.teleportScaleAnimation = new PropertyAnimation(this.Owner, 0, 1, TimeSpan.FromMilliseconds(500), EasingFunctions.None);
            this.teleportScaleAnimation.Completed += (e, g) =>
            {
                completed();
            };
            this.teleportScaleAnimation.BeginAnimation();
        }

        /// <summary>
        /// Shrinks the owner from scale 1 to 0 in 500 ms, then calls completed; it is the first
        /// half of a teleport.
        /// </summary>
        private void ScaleDown(Action completed)
        {
            this.teleportScaleAnimation = new PropertyAnimation(this.Owner, 1, 0, TimeSpan.FromMilliseconds(500), EasingFunctions.None);
            this.teleportScaleAnimation.Completed += (e, g) =>
            {
                completed();
            };
            this.teleportScaleAnimation.BeginAnimation();
        }

        /// <summary>
        /// Queues a teleport instead of running it. The stored action shrinks the gem, shifts it by
        /// minus the offsets while it is invisible, grows it back and calls completed, about one
        /// second in all. For example, offsetX 300 and offsetY 0 move the gem 300 units toward
        /// smaller X. Calling this again before a slide finishes replaces the queued teleport.
        /// </summary>
        public void MoveTeleport(int offsetX, int offsetY) {
            // The lambda's transform2d parameter is the transform the slide passes in, and it
            // shadows the field.
            this.TeleportMove = (transform2d, completed)=>{
                isMoving = true;
                PlayTeleportSound();
                ScaleDown(() =>
                {
                    transform2d.LocalX -= offsetX;
                    transform2d.LocalY -= offsetY;

                    ScaleUp(() =>
                    {
                        // isMoving is cleared and the scale animation dropped before completed
                        // runs, so a move that completed starts is not undone here. The callback
                        // passed from a slide clears isMoving and TeleportMove too.
                        isMoving = false;
                        this.teleportScaleAnimation = null;
                        completed();
                    });
                });
            };
        }

        /// <summary>
        /// One-shot action run when a slide finishes; it receives the gem's transform and a
        /// callback to call when done. The slide's callback sets it back to null, so it applies to
        /// one slide only.
        /// </summary>
        public Action<Transform2D, Action> TeleportMove;

        /// <summary>
        /// Raised once at the end of every slide, teleport chain, boulder bump and slime bump,
        /// after isMoving has been cleared, so a handler can start the next move at once.
        /// </summary>
        public Action<GemBehavior, Transform2D> MoveCompleted;

        /// <summary>
        /// Slides the gem 150 units toward smaller Y in 220 ms and returns true; while another move
        /// runs it returns false and does nothing. For example, LocalY 450 animates to 300.
        /// </summary>
        public bool MoveUp() {
            if (!isMoving)
            {
                SingleAnimation animation = new SingleAnimation(
                    transform2d.LocalY,
                    transform2d.LocalY - 150,
                    TimeSpan.FromMilliseconds(220),
                    EasingFunctions.None);

                // TeleportMove is read when the slide ends, not when it starts, so MoveTeleport
                // may be called while the gem is sliding.
                animation.Completed += (object sender, EventArgs e) =>
                {
                    if (TeleportMove != null)
                    {
                        // The callback clears TeleportMove so the teleport follows this slide
                        // only, and MoveCompleted waits until the teleport has finished.
                        TeleportMove(transform2d, () =>
                        {
                            this.isMoving = false;
                            this.TeleportMove = null;
                            this.MoveCompleted?.Invoke(this, transform2d);
                        });
                    }
                    else
                    {
                        this.isMoving = false;
                        this.MoveCompleted?.Invoke(this, transform2d);
                    }
                };

                // The flag is raised before the animation starts, so a second call in the same
                // frame is already refused.
                this.isMoving = true;
                animationUI.BeginAnimation(
                    Transform2D.LocalYProperty,
                    animation); PlaySlideSound();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same as MoveUp but toward larger Y: LocalY 300 animates to 450.
        /// </summary>
        public bool MoveDown()
        {
            if (!isMoving)
            {
                SingleAnimation animation = new SingleAnimation(
                    transform2d.LocalY,
                    transform2d.LocalY + 150,
                    TimeSpan.FromMilliseconds(220),
                    EasingFunctions.None);

                animation.Completed += (object sender, EventArgs e) =>
                {
                    if (TeleportMove != null)
                    {
                        TeleportMove(transform2d, () =>
                        {
                            this.isMoving = false;
                            this.TeleportMove = null;
                            this.MoveCompleted?.Invoke(this, transform2d);
                        });
                    }
                    else
                    {
                        this.isMoving = false;
                        this.MoveCompleted?.Invoke(this, transform2d);
                    }
                };

                this.isMoving = true;
                animationUI.BeginAnimation(
                    Transform2D.LocalYProperty,
                    animation); PlaySlideSound();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same as MoveUp but along X toward smaller X: LocalX 300 animates to 150.
        /// </summary>
        public bool MoveLeft()
        {
            if (!isMoving)
            {
                SingleAnimation animation = new SingleAnimation(
                    transform2d.LocalX,
                    transform2d.LocalX - 150,
                    TimeSpan.FromMilliseconds(220),
                    EasingFunctions.None);

                animation.Completed += (object sender, EventArgs e) =>
                {
                    if (TeleportMove != null)
                    {
                        TeleportMove(transform2d, () =>
                        {
                            this.isMoving = false;
                            this.TeleportMove = null;
                            this.MoveCompleted?.Invoke(this, transform2d);
                        });
                    }
                    else
                    {
                        this.isMoving = false;
                        this.MoveCompleted?.Invoke(this, transform2d);
                    }
                };

                this.isMoving = true;
                animationUI.BeginAnimation(
                    Transform2D.LocalXProperty,
                    animation);
                PlaySlideSound();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same as MoveUp but along X toward larger X: LocalX 150 animates to 300.
        /// </summary>
        public bool MoveRight()
        {
            if (!isMoving)
            {
                SingleAnimation animation = new SingleAnimation(
                    transform2d.LocalX,
                    transform2d.LocalX + 150,
                    TimeSpan.FromMilliseconds(220),
                    EasingFunctions.None);

                animation.Completed += (object sender, EventArgs e) =>
                {
                    if (TeleportMove != null)
                    {
                        TeleportMove(transform2d, () =>
                        {
                            this.isMoving = false;
                            this.TeleportMove = null;
                            this.MoveCompleted?.Invoke(this, transform2d);
                        });
                    }
                    else
                    {
                        this.isMoving = false;
                        this.MoveCompleted?.Invoke(this, transform2d);
                    }
                };

                this.isMoving = true;
                animationUI.BeginAnimation(
                    Transform2D.LocalXProperty,
                    animation);
                PlaySlideSound();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Dispatches to the matching slide; a direction outside the four cases returns false and
        /// moves nothing.
        /// </summary>
        public bool Move(LevelLogic.MovingDirection direction) {
            switch (direction) {
                case LevelLogic.MovingDirection.Up:
                    return MoveUp();
                case LevelLogic.MovingDirection.Down:
                    return MoveDown();
                case LevelLogic.MovingDirection.Left:
                    return MoveLeft();
                case LevelLogic.MovingDirection.Right:
                    return MoveRight();
            }
            return false;
        }

        /// <summary>
        /// Bumps the gem 50 units toward smaller Y in 55 ms and back in 110 ms, leaving it where it
        /// started, then raises MoveCompleted. For example, LocalY 300 goes to 250 and returns to
        /// 300 after 165 ms. It returns false while another move runs. No sound plays and
        /// TeleportMove is not consulted.
        /// </summary>
        public bool PushBoulderUp()
        {
            if (!isMoving)
            {
                isMoving = true;
                var animator = new WaveEngine.Components.GameActions.FloatAnimationGameAction(
                    this.Owner,
                    from: transform2d.LocalY,
                    to: transform2d.LocalY - 50,
                    TimeSpan.FromMilliseconds(55),
                    WaveEngine.Components.GameActions.EaseFunction.CircleInOutEase,
                    action: value => transform2d.LocalY = value);

                animator.Completed += (WaveEngine.Framework.Services.IGameAction action) =>
                {
                    // The return leg starts from wherever the first leg left LocalY, so it ends at
                    // the original position only if the first leg reached its target.
                    var animator2 = new WaveEngine.Components.GameActions.FloatAnimationGameAction(
                    this.Owner,
                    from: transform2d.LocalY,
                    to: transform2d.LocalY + 50,
                    TimeSpan.FromMilliseconds(110),
                    WaveEngine.Components.GameActions.EaseFunction.CircleInOutEase,
                    action: value => transform2d.LocalY = value);

                    animator2.Completed += (WaveEngine.Framework.Services.IGameAction actionBack) =>
                    {
                        isMoving = false;
                        this.MoveCompleted?.Invoke(this, transform2d);
                    };
                    animator2.Run();
                };
                animator.Run();
                return true;
            }

            return false;
        }
        /// <summary>
        /// Mirror of PushBoulderUp toward larger Y: LocalY 300 goes to 350 and back.
        /// </summary>
        public bool PushBoulderDown()
        {
            if (!isMoving)
            {
                isMoving = true;
                var animator = new WaveEngine.Components.GameActions.FloatAnimationGameAction(
                    this.Owner,
                    from: transform2d.LocalY,
                    to: transform2d.LocalY + 50,
                    TimeSpan.FromMilliseconds(55),
                    WaveEngine.Components.GameActions.EaseFunction.CircleInOutEase,
                    action: value => transform2d.LocalY = value);

                animator.Completed += (WaveEngine.Framework.Services.IGameAction action) =>
                {
                    var animator2 = new WaveEngine.Components.GameActions.FloatAnimationGameAction(
                    this.Owner,
                    from: transform2d.LocalY,
                    to: transform2d.LocalY - 50,
                    TimeSpan.FromMilliseconds(110),
                    WaveEngine.Components.GameActions.EaseFunction.CircleInOutEase,
                    action: value => transform2d.LocalY = value);

                    animator2.Completed += (WaveEngine.Framework.Services.IGameAction actionBack) =>
                    {
                        isMoving = false;
                        this.MoveCompleted?.Invoke(this, transform2d);
                    };
                    animator2.Run();
                };
                animator.Run();
                return true;
            }

            return false;
        }
        /// <summary>
        /// Mirror of PushBoulderUp along X toward smaller X: LocalX 300 goes to 250 and back.
        /// </summary>
        public bool PushBoulderLeft()
        {
            if (!isMoving)
            {
                isMoving = true;
                var animator = new WaveEngine.Components.GameActions.FloatAnimationGameAction(
                    this.Owner,
                    from: transform2d.LocalX,
                    to: transform2d.LocalX - 50,
                    TimeSpan.FromMilliseconds(55),
                    WaveEngine.Components.GameActions.EaseFunction.CircleInOutEase,
                    action: value => transform2d.LocalX = value);

                animator.Completed += (WaveEngine.Framework.Services.IGameAction action) =>
                {
                    var animator2 = new WaveEngine.Components.GameActions.FloatAnimationGameAction(
                    this.Owner,
                    from: transform2d.LocalX,
                    to: transform2d.LocalX + 50,
                    TimeSpan.FromMilliseconds(110),
                    WaveEngine.Components.GameActions.EaseFunction.CircleInOutEase,
                    action: value => transform2d.LocalX = value);

                    animator2.Completed += (WaveEngine.Framework.Services.IGameAction actionBack) =>
                    {
                        isMoving = false;
                        this.MoveCompleted?.Invoke(this, transform2d);
                    };
                    animator2.Run();
                };
                animator.Run();
                return true;
            }

            return false;
        }
        /// <summary>
        /// Mirror of PushBoulderUp along X toward larger X: LocalX 300 goes to 350 and back.
        /// </summary>
        public bool PushBoulderRight()
        {
            if (!isMoving)
            {
                isMoving = true;
                var animator = new WaveEngine.Components.GameActions.FloatAnimationGameAction(
                    this.Owner,
                    from: transform2d.LocalX,
                    to: transform2d.LocalX + 50,
                    TimeSpan.FromMilliseconds(55),
                    WaveEngine.Components.GameActions.EaseFunction.CircleInOutEase,
                    action: value => transform2d.LocalX = value);

                animator.Completed += (WaveEngine.Framework.Services.IGameAction action) =>
                {
                    var animator2 = new WaveEngine.Components.GameActions.FloatAnimationGameAction(
                    this.Owner,
                    from: transform2d.LocalX,
                    to: transform2d.LocalX - 50,
                    TimeSpan.FromMilliseconds(110),
                    WaveEngine.Components.GameActions.EaseFunction.CircleInOutEase,
                    action: value => transform2d.LocalX = value);

                    animator2.Completed += (WaveEngine.Framework.Services.IGameAction actionBack) =>
                    {
                        isMoving = false;
                        this.MoveCompleted?.Invoke(this, transform2d);
                    };
                    animator2.Run();
                };
                animator.Run();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Dispatches to the matching bump; an unknown direction returns false.
        /// </summary>
        public bool PushBoulder(LevelLogic.MovingDirection direction)
        {
            switch (direction)
            {
                case LevelLogic.MovingDirection.Up:
                    return PushBoulderUp();
                case LevelLogic.MovingDirection.Down:
                    return PushBoulderDown();
                case LevelLogic.MovingDirection.Left:
                    return PushBoulderLeft();
                case LevelLogic.MovingDirection.Right:
                    return PushBoulderRight();
            }
            return false;
        }

        /// <summary>
        /// Fades the slime entity in from opacity 0 to 1 over 220 ms. It does not touch isMoving or
        /// raise MoveCompleted, and Slime must be set while each animation step runs.
        /// </summary>
        public void OnSlime()
        {
            var animator2 = new WaveEngine.Components.GameActions.FloatAnimationGameAction(
                    this.Slime,
                    from: 0,
                    to: 1,
                    TimeSpan.FromMilliseconds(220),
                    WaveEngine.Components.GameActions.EaseFunction.QuadraticInOutEase,
                    action: value => this.Slime.FindComponent<Transform2D>(true).Opacity = value);
            animator2.Run();
        }

        /// <summary>
        /// Plays a stuck nudge. The gem moves by 20 times the vector from
        /// LevelLogic.GetDirectionVector in 110 ms, then springs back in another 110 ms with a
        /// back-in ease, while the slime fades from opacity 1 to 0. Unlike the other moves, it does
        /// not check isMoving; it sets the flag itself and returns nothing.
        /// </summary>
        public void SlimeStuck(LevelLogic.MovingDirection direction)
        {
            Vector2 dir = LevelLogic.GetDirectionVector(direction);
            isMoving = true;
            var animator = new WaveEngine.Components.GameActions.Vector2AnimationGameAction(
                this.Owner,
                from: transform2d.LocalPosition,
                to: transform2d.LocalPosition + dir * 20,
                TimeSpan.FromMilliseconds(110),
                WaveEngine.Components.GameActions.EaseFunction.None,
                action: value => transform2d.LocalPosition = value);

            animator.Completed += (WaveEngine.Framework.Services.IGameAction action) =>
            {
                // The return leg and the 220 ms slime fade both start when the forward nudge ends,
                // so MoveCompleted fires while the fade still has 110 ms to run.
                var animator2 = new WaveEngine.Components.GameActions.Vector2AnimationGameAction(
                this.Owner,
                from: transform2d.LocalPosition,
                to: transform2d.LocalPosition - dir * 20,
                TimeSpan.FromMilliseconds(110),
                WaveEngine.Components.GameActions.EaseFunction.BackInEase,
                action: value => transform2d.LocalPosition = value);

                animator2.Completed += (WaveEngine.Framework.Services.IGameAction actionBack) =>
                {
                    isMoving = false;
                    this.MoveCompleted?.Invoke(this, transform2d);
                };
                animator2.Run();
                var animator3 = new WaveEngine.Components.GameActions.FloatAnimationGameAction(
                this.Slime,
                from: 1,
                to: 0,
                TimeSpan.FromMilliseconds(220),
                WaveEngine.Components.GameActions.EaseFunction.CircleInEase,
                action: value => this.Slime.FindComponent<Transform2D>(true).Opacity = value);
                animator3.Run();
            };
            animator.Run();
        }

    }
}
