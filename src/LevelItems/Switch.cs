/*
 * A Switch is a Trigger drawn as an animated sprite. CreateEntities builds its single entity with
 * a SwitchBehavior and the components that show its connections. SwitchBehavior.GemOn turns the
 * switch on, plays its sound the first time, and activates each linked Teleport or
 * DisappearingWall.
 */
using System.Collections.Generic;
using WaveEngine.Common.Attributes;
using WaveEngine.Common.Graphics;
using WaveEngine.Components.Animation;
using WaveEngine.Components.Graphics2D;
using WaveEngine.Components.Gestures;
using WaveEngine.Framework;
using WaveEngine.Framework.Graphics;
using WaveEngine.Framework.Graphics.Effects;
using WaveEngine.Framework.Managers;
using WaveEngine.Framework.Physics2D;
using WaveEngine.Framework.Services;
using Last_Move.Helpers;
using WaveEngine.Framework.Sound;
using WaveEngine.Framework.UI;
using WaveEngine.Common.Math;

namespace Last_Move.LevelItems
{
    public class Switch : Trigger
    {
        public Switch(int x, int y, List<int> ids, bool active) : base(x ,y, ids, active)
        {
        }

        public override List<Entity> CreateEntities(int x, int y, List<ActiveItem> activeLevelItems = null)
        {
            var entities = new List<Entity>();

            // The entity is placed at the x and y parameters, not at the stored X and Y. The
            // animation starts on "Off", and SwitchBehavior is handed this Switch so it can read
            // Active and LevelItems.
            var entity = ScenesHelpers.AppendInterfaceInput(new Entity())
                .AddComponent(new Transform2D()
                {
                    Origin = new Vector2(0.5f, 0.5f),
                    X = x,
                    Y = y,
                    DrawOrder = -2,
                })
                .AddComponent(new SpriteAtlas("Content/Assets/Level/Switch.spritesheet"))                
                .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))
                .AddComponent(new Animation2D()
                {
                    CurrentAnimation = "Off",
                    PlayAutomatically = true
                })
                .AddComponent(new SwitchBehavior()
                {
                    Switch = this
                })                
                ;

            // Connections gets this Switch as its Trigger. TriggerShowConnectionsButton needs both
            // a Connections and an InterfaceInput component on this same entity.
            entities.Add(entity
                .AddComponent(new Connections() {
                    Trigger = this
                })
                .AddComponent(new TriggerShowConnectionsButton())
                );

            // The entity is stored so that Trigger.ShowConnections can find its Connections
            // component later.
            Entity = entities[0];
            return entities;
        }
    }

    public class SwitchBehavior : Component
    {
        [RequiredComponent]
        private Animation2D animation2d = null;
        public Switch Switch;
        private Connections connections;

        SoundInfo switchSound;
        SoundBank soundBank;

        /// <summary>
        /// Registers a sound bank that holds only the switch sound, so playSound can play it
        /// through the shared sound player.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            this.switchSound = new SoundInfo("Content/Assets/Sounds/Effects/freeSound_218115__mastersdisaster__switch-on-livingroom.wav");
            this.soundBank = new SoundBank(this.Assets);
            this.soundBank.Add(switchSound);
            WaveServices.SoundPlayer.RegisterSoundBank(this.soundBank);
        }

        protected void playSound()
        {
            Game game = Game.Current as Game;
            // The sound plays only when sound is enabled in the options and the switch is still
            // off. GemOn calls this before it sets Active, so the sound is heard only on the first
            // activation.
            if (game.GameState.Options.IsSound && !Switch.Active)
            {
                SoundInstance instance = WaveServices.SoundPlayer.Play(switchSound);
                instance.Volume = 0.08f;
            }
        }

        public void GemOn(Level level)
        {
            playSound();
            Switch.Active = true;
            animation2d.CurrentAnimation = "On";

            // Null entries are skipped, and items other than Teleport and DisappearingWall are
            // left alone. Teleport.Activate does nothing for a teleport that is already active.
            foreach (LevelItem item in Switch.LevelItems)
            {
                if (item != null)
                {
                    if (item is Teleport)
                    {
                        (item as Teleport).Behavior.Activate();
                        Switch.Active = true;
                    }
                    else if (item is DisappearingWall)
                    {
                        (item as DisappearingWall).Behavior.Activate();
                    }
                }    
            }
        }

    }
}
