/*
 * Turns an entity that has InterfaceInput and Animation2D into a push button. A press plays a
 * click and AnimationActive. A release returns to AnimationIdle and, if the touch ended over the
 * button, runs Action.
 */
using System;
using Last_Move.Input;
using WaveEngine.Common.Attributes;
using WaveEngine.Common.Math;
using WaveEngine.Components.Animation;
using WaveEngine.Components.UI;
using WaveEngine.Framework;
using WaveEngine.Framework.Graphics;
using WaveEngine.Framework.Services;
using WaveEngine.Framework.Sound;

namespace Last_Move.Behaviors.UI
{
    internal class ButtonBehavior : Behavior
    {
        #region Properties
        /// <summary>
        /// Callback run on a release inside the button; if it is left null, a release only changes
        /// the animation.
        /// </summary>
        public System.Action Action { get; set; }


        /// <summary>
        /// When false, presses and releases are ignored entirely: no sound, no animation change and
        /// no Action call.
        /// </summary>
        public bool Enabled = true;

        public string AnimationActive { get; set; }

        public string AnimationIdle { get; set; }
        #endregion

        #region	Variables

        // Sound objects
        private SoundBank soundBank;
        private SoundInfo clickSound;

        // Components
        [RequiredComponent]
        private InterfaceInput interfaceInput = null;

        [RequiredComponent]
        private Animation2D animation2d = null;
        #endregion


        /// <summary>
        /// Plays AnimationIdle immediately, so AnimationIdle should be assigned before the entity
        /// initializes.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            this.animation2d.PlayAnimation(this.AnimationIdle);
            this.interfaceInput.Pressed = this.Pressed;
            this.interfaceInput.Released = this.Released;

            this.soundBank = new SoundBank(this.Assets);
            this.clickSound = new SoundInfo("Content/Assets/Sounds/Effects/zapsplat_multimedia_button_click_003.wav");
            this.soundBank.Add(this.clickSound);

            WaveServices.SoundPlayer.RegisterSoundBank(this.soundBank);

        }

        protected void PlayClickSound()
        {
            bool isSound = (Game.Current as Game).GameState.Options.IsSound;

            if (isSound)
            {
                var sound = WaveServices.SoundPlayer.Play(this.clickSound);
                sound.Volume = 0.08f;
            }
        }

        private void Pressed()
        {
            if (this.Enabled)
            {
                this.PlayClickSound();
                this.animation2d.PlayAnimation(this.AnimationActive);
            }
        }

        /// <summary>
        /// Releasing outside the button restores the idle look but skips Action, which lets the
        /// player cancel a tap by dragging off.
        /// </summary>
        private void Released(bool inside)
        {
            if (this.Enabled)
            {
                this.animation2d.PlayAnimation(this.AnimationIdle);
                if (inside)
                {
                    this.Action?.Invoke();
                }
            }
        }

        protected override void Update(TimeSpan gameTime)
        {
        }
        /// <summary>
        /// Re-applies AnimationIdle, for callers that change it while the button is idle.
        /// </summary>
        public void UpdateIdleAnimation(){
            this.animation2d.PlayAnimation(this.AnimationIdle);
        }
    }
}
