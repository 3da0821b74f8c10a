/*
 * Makes a level tile respond to taps. An unlocked tile clicks, shows its "Active" animation and,
 * on a release over it, passes levelIndex and levelPackIndex to Action. A locked tile only plays a
 * chain sound.
 */
using System;
using Last_Move.Input;
using WaveEngine.Common.Attributes;
using WaveEngine.Components.Animation;
using WaveEngine.Framework;
using WaveEngine.Framework.Services;
using WaveEngine.Framework.Sound;

namespace Last_Move.Behaviors.UI
{
    internal class LevelSelectItemBehavior : Behavior
    {
        #region Variables
        // Sound objects
        private SoundBank soundBank;
        private SoundInfo clickSound;
        private SoundInfo chainSound;

        public Entity MiddleGem { get; set; }

        public Entity LeftGem { get; set; }

        /// <summary>
        /// Chooses between the two press behaviours and decides whether a release may open the
        /// level.
        /// </summary>
        public bool IsLocked { get; set; }
        // Components
        public Action<int,int> Action;

        [RequiredComponent]
        private InterfaceInput interfaceInput = null;

        [RequiredComponent]
        private Animation2D animation = null;

        /// <summary>
        /// levelIndex and levelPackIndex are the two Action arguments, index first and pack second.
        /// </summary>
        public int levelId;
        public int levelIndex;
        public int levelPackIndex;
        #endregion

        protected override void Initialize()
        {
            base.Initialize();

            this.interfaceInput.Pressed = this.Pressed;
            this.interfaceInput.Released = this.Released;

            this.soundBank = new SoundBank(this.Assets);
            this.clickSound = new SoundInfo(
                "Content/Assets/Sounds/Effects/zapsplat_multimedia_button_click_003.wav");
            this.chainSound = new SoundInfo(
                "Content/Assets/Sounds/Effects/Chain.wav");
            this.soundBank.Add(this.clickSound);
            this.soundBank.Add(this.chainSound);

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

        /// <summary>
        /// Unlike the click sound, any exception while reading the option or playing the chain
        /// sound is caught and ignored here.
        /// </summary>
        protected void PlayChainSound()
        {
            try
            {
                bool isSound = (Game.Current as Game).GameState.Options.IsSound;

                if (isSound)
                {
                    var sound = WaveServices.SoundPlayer.Play(this.chainSound);
                    sound.Volume = 0.08f;
                }
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Locked tiles never switch to "Active", so their look stays unchanged on a press.
        /// </summary>
        protected void Pressed()
        {
                if(this.IsLocked == false){
                    this.PlayClickSound();
                    this.animation.PlayAnimation("Active");
                } else {
                    this.PlayChainSound();
                }
                
        }

        /// <summary>
        /// Action runs only when the tile is unlocked and the release is inside it. "Idle" is
        /// played on every release, locked or not, which resets an unlocked tile after any press.
        /// </summary>
        protected void Released(bool inside)
        {
            if (this.IsLocked == false)
            if (inside)
            {
                    this.Action?.Invoke(this.levelIndex, this.levelPackIndex);
            }
            this.animation.PlayAnimation("Idle");
        }

        protected override void Update(TimeSpan gameTime)
        {

        }
    }
}
