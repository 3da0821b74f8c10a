/*
 * Runs the end-of-level panel: it scales the panel to the 1080x1920 design resolution and slides
 * it in from above. It then plays a timed sequence that reveals the gems, enables the menu,
 * restart and next buttons, animates the water and shakes the panel. The slide and the shake are
 * PropertyAnimations that SetTransform2d reads every frame. Every delayed step first checks
 * IsNavigatedFrom, so setting it when leaving the screen halts the rest of the sequence.
 */
using System;
using Last_Move.Components;
using Last_Move.Scenes;
using WaveEngine.Common.Attributes;
using WaveEngine.Common.Math;
using WaveEngine.Framework;
using WaveEngine.Framework.Animation;
using WaveEngine.Framework.Graphics;
using WaveEngine.Framework.Services;
using WaveEngine.Framework.Sound;

namespace Last_Move.Behaviors.UI
{
    internal class EndMenuPanelBehavior : Behavior
    {
        #region Variables
        // Sound objects
        private SoundBank soundBank;
        private SoundInfo sound;

        /// <summary>
        /// Set when the player leaves. Each stage of the ShowPanel sequence returns early once this
        /// is true, so no further gems, buttons or water are touched.
        /// </summary>
        public bool IsNavigatedFrom { get; set; }

        // Transform
        [RequiredComponent]
        private Transform2D transform2d = null;

        // AnimationUI component
        [RequiredComponent]
        private AnimationUI animationUI = null;

        // Property animation component
        private PropertyAnimation animation;
        private PropertyAnimation shakeAnimation;
        private PropertyAnimation animationX;
        private PropertyAnimation animationY;
        
        /// <summary>
        /// Scene entities driven by ShowPanel. Each gem needs an EndGemBehavior and water needs a
        /// WaterAnimationBehavior. All of them must be assigned before ShowPanel's slide completes.
        /// </summary>
        public Entity gemLeft;
        public Entity gemMiddle;
        public Entity gemRight;
        public Entity water;
        public Entity MenuButton;
        public Entity RestartButton;
        public Entity NextButton;
        #endregion

        protected override void Initialize()
        {
            base.Initialize();

            this.SetTransform2d();

            this.soundBank = new SoundBank(this.Assets);
            this.sound = new SoundInfo(
                "Content/Assets/Sounds/Effects/LevelEndSound.wav");
            this.soundBank.Add(this.sound);

            WaveServices.SoundPlayer.RegisterSoundBank(this.soundBank);
        }
        protected void PlayEndSound()
        {
            bool isSound = (Game.Current as Game).GameState.Options.IsSound;

            if (isSound)
            {
                var gameSound = WaveServices.SoundPlayer.Play(this.sound);
                gameSound.Volume = 0.08f;
            }
        }

        protected override void Update(TimeSpan gameTime)
        {
            this.SetTransform2d();
        }

        /// <summary>
        /// The slide value divided by 1000 sets the height: 1 puts the panel at -h/2, above the
        /// screen, and 0 centres it. The shake value is added to width and height before halving,
        /// so a shake value of 10 shifts the panel by 5 pixels on each axis. Rotation is forced to
        /// 0 every frame.
        /// </summary>
        protected void SetTransform2d()
        {
            int devScreenWidth = 1080;
            int devScreenHeight = 1920;

            int screenWidth = WaveServices.Platform.ScreenWidth;
            int screenHeight = WaveServices.Platform.ScreenHeight;



            float scaleX = (float)screenWidth / (float)devScreenWidth;
            float scaleY = (float)screenHeight / (float)devScreenHeight;
            float minScale = Math.Min(scaleX, scaleY);

            this.transform2d.Scale = new Vector2(minScale, minScale);

            // Getting value from animation
            float currentPosition = 1f;
            Vector2 currentShake = new Vector2(0f, 0f);
            if (this.animation != null)
            {
                currentPosition = this.animation.Value / 1000;
            }

            if (this.shakeAnimation != null)
            {
                currentShake = new Vector2(this.shakeAnimation.Value);
            }

            this.transform2d.Position = new Vector2(
                ( screenWidth + currentShake.X ) / 2, 
                0 + ( ( screenHeight + currentShake.Y ) / 2 ) - ( screenHeight * currentPosition )
                );
            this.transform2d.Rotation = 0;
        }

        #region Public Methods

        /// <summary>
        /// After the 600 ms slide-in, the left gem pops and the buttons activate. If steps &lt;=
        /// totalSteps, the right gem pops 700 ms later. 500 ms after that both side gems pulse and
        /// the middle gem appears. 800 ms later the water animates and the panel shakes. With steps
        /// &gt; totalSteps, only the left gem is shown.
        /// </summary>
        public void ShowPanel(int steps, int totalSteps)
        {
            // Exceptions thrown while playing the sound or creating and starting the animation are
            // written to the console instead of propagating.
            try
            {
                this.PlayEndSound();
                this.animation = new PropertyAnimation(
               this.Owner,
               1000,
               0,
               TimeSpan.FromMilliseconds(600),
               EasingFunctions.None)
                ;

            this.animation.Completed += (sender, e) =>
            {
                if (IsNavigatedFrom)
                {
                    return;
                }

                this.gemLeft.FindComponent<EndGemBehavior>().ShowParts();
                this.MenuButton.IsActive = true;
                this.RestartButton.IsActive = true;
                this.NextButton.IsActive = true;
                if (steps <= totalSteps)
                {
                    WaveServices.TimerFactory.CreateTimer(
                        TimeSpan.FromMilliseconds(700),
                        () =>
                        {
                            if (IsNavigatedFrom)
                            {
                                return;
                            }

                            this.gemRight.FindComponent<EndGemBehavior>().ShowParts();

                            WaveServices.TimerFactory.CreateTimer(
                            TimeSpan.FromMilliseconds(500),
                            () =>
                            {
                                if (IsNavigatedFrom)
                                {
                                    return;
                                }

                                this.gemLeft.FindComponent<EndGemBehavior>().ScaleUpParts();
                                this.gemRight.FindComponent<EndGemBehavior>().ScaleUpParts();
                                this.gemMiddle.FindComponent<EndGemBehavior>().ShowMiddle();

                                WaveServices.TimerFactory.CreateTimer(
                        TimeSpan.FromMilliseconds(800),
                        () =>
                        {
                            if (IsNavigatedFrom)
                            {
                                return;
                            }

                            this.water.FindComponent<WaterAnimationBehavior>().Animate();
                            this.shakeAnimationMethod(0, 10, 100);
                            
                        });
                            });
                        });
                }
            };

            this.animation.BeginAnimation();
                
            } catch (System.Exception e)
            {
                    Console.WriteLine("Exception: " + e);
            }
            
        }
        

        /// <summary>
        /// Drives the shake offset read by SetTransform2d; the Completed handler clears the field,
        /// which returns the offset to zero. ShowPanel calls it with 0 to 10 over 100 ms.
        /// </summary>
        public void shakeAnimationMethod(float from, float to, int time)
        {
            this.shakeAnimation = new PropertyAnimation(
            this.Owner,
            from,
            to,
            TimeSpan.FromMilliseconds( time ),
            new ElasticEase{
                EasingMode = EasingMode.EaseIn
            });
            this.shakeAnimation.Completed += (sender, e) =>
            {
                this.shakeAnimation = null;
            };
            this.shakeAnimation.BeginAnimation();
        }

        /// <summary>
        /// Slides the panel back in the same way as ShowPanel, but without the sound, the gem
        /// sequence or the button activation.
        /// </summary>
        public void ReShowPanel()
        {
             this.animation = new PropertyAnimation(
               this.Owner,
               1000,
               0,
               TimeSpan.FromMilliseconds(600),
               EasingFunctions.None)
                ;
                this.animation.BeginAnimation();
        }

        /// <summary>
        /// Slides the panel from the centre back above the screen over 600 ms and then calls
        /// hideOverlay, which must not be null.
        /// </summary>
        public void HidePanel(System.Action hideOverlay)
        {

            this.animation = new PropertyAnimation(
                this.Owner,
                0,
                1000,
               TimeSpan.FromMilliseconds(600),
               EasingFunctions.None);

            this.animation.Completed += (sender, e) =>
            {
                hideOverlay.Invoke();
            };

            this.animation.BeginAnimation();
        }

        #endregion

    }
}
