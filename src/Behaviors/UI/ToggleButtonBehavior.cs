/*
 * Turns an InterfaceInput into a two-state switch, with a 2D animation for each state and a click
 * sound. Initialize hooks up the input callbacks, shows the animation that matches IsActive, and
 * registers a sound bank holding the click. Pressed shows the active look at once; Released either
 * flips the state and reports it through Action, or restores the look.
 */
namespace Last_Move.Behaviors.UI
{
    using System;
    using Last_Move.Input;
    using WaveEngine.Components.Animation;
    using WaveEngine.Framework;
    using WaveEngine.Framework.Sound;

    internal class ToggleButtonBehavior : Behavior
    {
        private SoundBank soundBank;
        private SoundInfo clickSound;

        [RequiredComponent]
        private InterfaceInput interfaceInput = null;

        [RequiredComponent]
        private Animation2D animation2d = null;

        /// <summary>
        /// Receives the new IsActive value after each toggle. It may be null.
        /// </summary>
        public System.Action<bool> Action;

        public bool IsActive { get; set; }

        /// <summary>
        /// The animation names and the starting IsActive are read in Initialize, so set them before
        /// it runs.
        /// </summary>
        public string AnimationActive { get; set; }

        public string AnimationIdle { get; set; }

        protected override void Initialize()
        {
            base.Initialize();

            this.interfaceInput.Pressed = this.Pressed;
            this.interfaceInput.Released = this.Released;

            this.animation2d.PlayAnimation(this.IsActive ? this.AnimationActive : this.AnimationIdle);

            this.soundBank = new SoundBank(this.Assets);

            this.clickSound = new SoundInfo("Content/Assets/Sounds/Effects/ItemClick.wav");

            this.soundBank.Add(this.clickSound);

            WaveEngine.Framework.Services.WaveServices.SoundPlayer.RegisterSoundBank(this.soundBank);
        }

        protected void PlayClickSound()
        {
            var game = WaveEngine.Framework.Game.Current as Last_Move.Game;

            // The sound plays only when the current game's options allow sound, at a fixed volume
            // of 0.08.
            if (game.GameState.Options.IsSound)
            {
                WaveEngine.Framework.Services.WaveServices.SoundPlayer.Play(this.clickSound).Volume = 0.08f;
            }
        }

        protected void Pressed()
        {
            this.PlayClickSound();
            // Shows the active look while the button is held, even if the switch is currently off.
            this.animation2d.PlayAnimation(this.AnimationActive);
        }

        protected void Released(bool inside)
        {
            // A release outside the button leaves IsActive unchanged and does not call Action; it
            // only puts back the look of the unchanged state.
            if (inside)
            {
                this.IsActive = !this.IsActive;

                if (this.IsActive)
                {
                    this.animation2d.PlayAnimation(this.AnimationActive);
                }
                else
                {
                    this.animation2d.PlayAnimation(this.AnimationIdle);
                }

                this.Action?.Invoke(this.IsActive);
            }
            else
            {
                this.animation2d.PlayAnimation(this.IsActive ? this.AnimationActive : this.AnimationIdle);
            }
        }

        protected override void Update(TimeSpan gameTime)
        {
        }
    }
}
