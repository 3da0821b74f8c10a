/*
 * Animates one end-of-level gem. ShowParts pops it in from triple size, while ScaleUpParts and
 * ShowMiddle play an elastic grow-and-return with a particle burst and an impact sound. Each
 * animation is a PropertyAnimation kept in a field. Update copies its current value into the
 * transform every frame, and the Completed handler writes the final value and clears the field.
 * Scale and opacity use separate fields, so both can run together.
 */
using System;
using Last_Move.Components;
using WaveEngine.Common.Math;
using WaveEngine.Components.Particles;
using WaveEngine.Framework;
using WaveEngine.Framework.Animation;
using WaveEngine.Framework.Graphics;
using WaveEngine.Framework.Services;
using WaveEngine.Framework.Sound;

namespace Last_Move.Behaviors.UI
{
    internal class EndGemBehavior : Behavior
    {
        #region Variables

        // Sound objects
        private SoundBank soundBank;
        private SoundInfo gemShow;
        private SoundInfo impact;

        // Transform
        [RequiredComponent]
        private Transform2D transform2d = null;

        /// <summary>
        /// Optional particle entity. When set, it must contain a ParticleSystem2D, which gets a
        /// short emission pulse at the end of each changeLocalScale animation.
        /// </summary>
        public Entity particles;

        // Property animation component
        private PropertyAnimation animation;
        private PropertyAnimation animationOpacity;

        public bool Active;

        #endregion

        protected override void Initialize()
        {
            base.Initialize();
            this.soundBank = new SoundBank(this.Assets);
            this.gemShow = new SoundInfo("Content/Assets/Sounds/Effects/LevelEndGemSound.wav");
            this.impact = new SoundInfo("Content/Assets/Sounds/Effects/zapsplat_impact_rock_small_hit_solid_ground_005_11182.wav");
            this.soundBank.Add(this.gemShow);
            this.soundBank.Add(this.impact);

            WaveServices.SoundPlayer.RegisterSoundBank(this.soundBank);
        }

        protected void PlayEndSound(SoundInfo sound)
        {
            bool isSound = (Game.Current as Game).GameState.Options.IsSound;

            if (isSound)
            {
                var gameSound = WaveServices.SoundPlayer.Play(sound);
                gameSound.Volume = 0.08f;
            }
        }

        /// <summary>
        /// Once a field is cleared, the transform keeps the last value written by that animation's
        /// Completed handler.
        /// </summary>
        protected override void Update(TimeSpan gameTime)
        {
            if (this.animation != null)
            {
                this.transform2d.LocalScale = new Vector2(this.animation.Value);
            }
            if (this.animationOpacity != null)
            {
                this.transform2d.Opacity = this.animationOpacity.Value;
            }
        }

        #region Public Methods

        /// <summary>
        /// Scales from 3 down to 1 over 400 ms with a cubic ease and plays the gem sound as the
        /// animation starts.
        /// </summary>
        public void ShowParts()
        {
            this.animation = new PropertyAnimation(
                this.Owner,
                3f,
                1f,
                TimeSpan.FromMilliseconds(400),
                new CubicEase());

            this.animation.Completed += (sender, e) =>
            {
                this.transform2d.LocalScale = new Vector2(1f);
                this.animation = null;
            };

            this.animation.BeginAnimation();

            this.PlayEndSound(this.gemShow);
        }

        public void ScaleUpParts()
        {
            changeLocalScale(1f, 2f);
        }

        public void ShowMiddle()
        {
            changeLocalScale(1f, 2f);
            changeOpacity(0, 1);
        }

        /// <summary>
        /// Animates from one value to another with an elastic ease and, when reverse is true,
        /// chains one return animation. Example for (1, 2): a 500 ms ease-out from 1 to 2 and a
        /// particle pulse. Then a 200 ms ease-in back to 1 with reverse false, so the chain stops,
        /// and the impact sound 150 ms into the return.
        /// </summary>
        public void changeLocalScale(float from, float to, int time = 500, EasingMode mode = EasingMode.EaseOut, bool reverse = true){
            this.animation = new PropertyAnimation(
                this.Owner,
                from,
                to,
                TimeSpan.FromMilliseconds(time),
                new ElasticEase
                {
                    EasingMode = mode,
                    Oscillations = 1,
                    Springiness = 2,
                });

            this.animation.Completed += (sender, e) =>
            {
                this.transform2d.LocalScale = new Vector2(to);
                this.animation = null;
                // Emission is switched on, and a 1 ms timer switches it off again, giving a single
                // short burst.
                if (this.particles != null){
                    this.particles.FindComponent<ParticleSystem2D>(true).Emit = true;
                    WaveServices.TimerFactory.CreateTimer(
                        TimeSpan.FromMilliseconds(1),
                        () =>
                        {
                            this.particles.FindComponent<ParticleSystem2D>(true).Emit = false;
                        });
                } 
                if (reverse)
                {
                    // The return animation replaces this.animation, which this handler has just
                    // cleared, so Update follows the new one.
                    this.changeLocalScale(to, from, 200, EasingMode.EaseIn, false);
                    WaveServices.TimerFactory.CreateTimer(
                        TimeSpan.FromMilliseconds(150),
                        () =>
                        {
                            this.PlayEndSound(this.impact);
                        });
                }
                };

            this.animation.BeginAnimation();
        }

        /// <summary>
        /// Fades opacity over 500 ms with a circular ease-out, independently of any scale
        /// animation.
        /// </summary>
        public void changeOpacity(float from, float to){
            this.animationOpacity = new PropertyAnimation(
                this.Owner,
                from,
                to,
                TimeSpan.FromMilliseconds(500),
                new CircleEase
                {
                    EasingMode = EasingMode.EaseOut,
                });
            
            this.animationOpacity.Completed += (sender, e) =>
            {
                this.transform2d.Opacity = to;
                this.animationOpacity = null;
            };

            this.animationOpacity.BeginAnimation();
        }
        #endregion
    }
}
