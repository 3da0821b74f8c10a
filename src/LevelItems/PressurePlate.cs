/*
 * Level trigger shown as a pressure plate. It passes its coordinates, controlled ids and active
 * flag to the Trigger base and builds the entity that carries its behavior.
 */
using Last_Move.Helpers;
using System.Collections.Generic;
using WaveEngine.Common.Math;
using WaveEngine.Components.Graphics2D;
using WaveEngine.Framework;
using WaveEngine.Framework.Graphics;

namespace Last_Move.LevelItems
{
    public class PressurePlate : Trigger
    {
        public PressurePlateBehavior Behavior
        {
            get
            {
                return Entity.FindComponent<PressurePlateBehavior>();
            }
        }

        public PressurePlate(int x, int y, List<int> ids, bool active) : base(x, y, ids, active)
        {
            
        }

        /// <summary>
        /// Builds one entity centred on (x, y) with the plate sprite, a behavior, a Connections
        /// component and a show-connections button, each linked back to this plate, and stores it
        /// in Entity. Behavior looks up its component on that entity, so it works only after this
        /// call.
        /// </summary>
        public override List<Entity> CreateEntities(int x, int y, List<ActiveItem> activeLevelItems = null)
        {
            List<Entity> entities = new List<Entity>();
            entities.Add(
                ScenesHelpers.AppendInterfaceInput(new Entity())
                .AddComponent(new Transform2D()
                {
                    Origin = new Vector2(.5f, .5f),
                    X = x,
                    Y = y,
                    DrawOrder = -2
                })
                .AddComponent(new Sprite("Content/Assets/Level/PressurePlate.png"))
                .AddComponent(new SpriteRenderer(WaveEngine.Framework.Graphics.DefaultLayers.Alpha))
                .AddComponent(new PressurePlateBehavior()
                {
                    PressurePlate = this
                })
                .AddComponent(new Connections()
                {
                    Trigger = this
                })
                .AddComponent(new TriggerShowConnectionsButton()));
            
            Entity = entities[0];

            return entities;
        }
    }
}
