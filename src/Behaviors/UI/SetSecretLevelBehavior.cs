/*
 * Controls a secret-level entry. It tints the sprite by level pack and hides and stills it while
 * locked. When unlocked it shows the sprite, pulses its scale every frame and, on a release over
 * it, passes levelIndex and levelPackIndex to Action.
 */
using System;
using Last_Move.Components;
using Last_Move.Input;
using WaveEngine.Common.Attributes;
using WaveEngine.Common.Graphics;
using WaveEngine.Common.Math;
using WaveEngine.Components.Animation;
using WaveEngine.Components.Graphics2D;
using WaveEngine.Framework;
using WaveEngine.Framework.Animation;
using WaveEngine.Framework.Graphics;
using WaveEngine.Framework.Services;
using WaveEngine.Framework.Sound;

namespace Last_Move.Behaviors.UI
{
    internal class SetSecretLevelBehavior : Behavior
    {
        #region Variables
        // Sound objects
        private SoundBank soundBank;
        private SoundInfo clickSound;

        // Components
        [RequiredComponent]
        private InterfaceInput interfaceInput = null;

        public Action<int,int> Action;

        public int levelId;
        public int levelIndex;
        public int levelPackIndex;

        /// <summary>
        /// Starts locked, but the entity's opacity and pulse change only when lockLevel or
        /// unlockLevel is called. While locked, presses and releases are ignored.
        /// </summary>
        public bool IsLocked = true;

        // animation
        [RequiredComponent]
        private Transform2D transform2d = null;

        [RequiredComponent]
        private WaveEngine.Components.Graphics2D.Sprite sprite = null;
        
        private PropertyAnimation animationtest;
        /// <summary>
        /// Per-frame scale step whose sign flips at the pulse bounds, so the pulse speed depends on
        /// frame rate rather than elapsed time.
        /// </summary>
        private float scale_tick = 0.001f;
        private bool animation = false;
        #endregion
        protected override void Initialize()
        {
            base.Initialize();
            // Tints from levelPackIndex during initialization, so that field must be set before
            // the entity initializes. updateTransform can be called again later for another pack.
            this.updateTransform(this.levelPackIndex);

            this.interfaceInput.Pressed = this.Pressed;
            this.interfaceInput.Released = this.Released;

            this.soundBank = new SoundBank(this.Assets);
            this.clickSound = new SoundInfo(
                "Content/Assets/Sounds/Effects/ItemClick.wav");
            this.soundBank.Add(this.clickSound);

            WaveServices.SoundPlayer.RegisterSoundBank(this.soundBank);
        }

        /// <summary>
        /// Starting from scale 1 with a step of 0.001, the scale rises for about 180 frames until X
        /// passes 1.18. It then falls until it drops below 1, and the cycle repeats.
        /// </summary>
        protected override void Update(TimeSpan gameTime)
        {
            if (animation)
            {
                    if (this.transform2d.LocalScale.X > 1.18f)
                    {
                        scale_tick *= -1;
                    }
                    else if (this.transform2d.LocalScale.X < 1f)
                    {
                        scale_tick *= -1;
                    }
                    transform2d.LocalScale = transform2d.LocalScale + new Vector2(scale_tick);
            }
        }
        /// <summary>
        /// Hides the entity and stops the pulse, leaving the scale at whatever value it had
        /// reached.
        /// </summary>
        public void lockLevel(){
            this.IsLocked = true;
            this.transform2d.Opacity = 0;
            this.animation = false;
        }
        public void unlockLevel(){
            this.IsLocked = false;
            this.transform2d.Opacity = 1;
            this.animation = true;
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
        /// A press only plays the click; the level opens on release.
        /// </summary>
        protected void Pressed()
        {
            if (this.IsLocked == false)
            {
                this.PlayClickSound();
                
            }
        }

        protected void Released(bool inside)
        {
            if (this.IsLocked == false)
            if (inside)
            {
                this.Action?.Invoke(this.levelIndex, this.levelPackIndex);
            }
        }
        /// <summary>
        /// Despite the name, sets only the sprite tint, one colour for each pack index from 0 to 5.
        /// Any other index leaves the tint unchanged.
        /// </summary>
        public void updateTransform(int pack){
            switch(pack){
                default:
                    break;
                case 0 :
                    sprite.TintColor = new Color("#ffbf3eff");
                    break;
                case 1 :
                    sprite.TintColor = new Color("#ffe95dff");
                    break;
                case 2 :
                    sprite.TintColor = new Color("#bcd35fff");
                    break;
                case 3 :
                    sprite.TintColor = new Color("#46f4d0ff");
                    break;
                case 4 :
                    sprite.TintColor = new Color("#6fcdffff");
                    break;
                case 5 :
                    sprite.TintColor = new Color("#558dffff");
                    break;
            }
        }
    }
}
