/*
 * Reacts to a gem entering or leaving its plate by toggling every teleport and disappearing wall
 * in the plate's item list, and plays a click each time.
 */
using WaveEngine.Framework;
using WaveEngine.Framework.Sound;
using WaveEngine.Framework.Services;

namespace Last_Move.LevelItems
{
    public class PressurePlateBehavior : Component
    {
        private PressurePlate pressurePlate;
        private Connections connections;
        public PressurePlate PressurePlate { get => pressurePlate; set => pressurePlate = value; }


        private SoundInfo pressurePlateSound;
        private SoundBank soundBank;

        /// <summary>
        /// The click sound gets its own bank, registered here with the global sound player so that
        /// the sound can be played.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            pressurePlateSound = new SoundInfo("Content/Assets/Sounds/Effects/NFF-click-switch.wav");
            this.soundBank = new SoundBank(this.Assets);
            this.soundBank.Add(pressurePlateSound);

            
            WaveServices.SoundPlayer.RegisterSoundBank(soundBank);
        }

        /// <summary>
        /// Plays the click, then activates each teleport and disappearing wall the plate controls;
        /// other item kinds are ignored. The plate's Active flag becomes true only if the list
        /// holds at least one teleport.
        /// </summary>
        public void GemOn(Level level)
        {
            playSound();
            foreach (var levelItem in PressurePlate.LevelItems)
            {
                if (levelItem != null)
                {
                    if (levelItem is Teleport)
                    {
                        (levelItem as Teleport).Behavior.Activate();
                        PressurePlate.Active = true;
                    }
                    else if (levelItem is DisappearingWall)
                    {
                        (levelItem as DisappearingWall).Behavior.Activate();
                    }
                }
            }
        }

        /// <summary>
        /// Undoes GemOn: it deactivates teleports and clears Active, and passes the level to each
        /// disappearing wall's Deactivate.
        /// </summary>
        public void GemFrom(Level level)
        {
            playSound();
            foreach (var levelItem in PressurePlate.LevelItems)
            {
                if (levelItem != null && levelItem is Teleport)
                {
                    (levelItem as Teleport).Behavior.Deactivate();
                    PressurePlate.Active = false;
                }else if (levelItem is DisappearingWall)
                {
                    (levelItem as DisappearingWall).Behavior.Deactivate(level);
                }
            }
        }

        /// <summary>
        /// The click plays only when sound is enabled, at volume 0.08 like the gem effects.
        /// </summary>
        private void playSound()
        {
            if ((WaveEngine.Framework.Game.Current as Game).GameState.Options.IsSound)
            {
                WaveServices.SoundPlayer.Play(pressurePlateSound).Volume = 0.08f;
            }
        }

    }
}
