/*
 * Level item for a slime tile. It keeps its grid coordinates and whether an item is stuck in it,
 * and builds the entity that holds its SlimeBehavior.
 */
using System.Collections.Generic;
using WaveEngine.Common.Math;
using WaveEngine.Components.Graphics2D;
using WaveEngine.Framework;
using WaveEngine.Framework.Graphics;
using WaveEngine.Framework.Services;

namespace Last_Move.LevelItems
{
    public class Slime : LevelItem
    {
        public Entity Entity { get; set; }
        public SlimeBehavior Behavior
        {
            get
            {
                return Entity.FindComponent<SlimeBehavior>();
            }
        }

        public int X { get; set; }
        public int Y { get; set; }

        public bool IsSlimed { get; set; }

        public Slime(int x, int y)
        {
            X = x;
            Y = y;
            IsSlimed = false;
        }

        /// <summary>
        /// Builds one entity centred on the given (x, y), not on X and Y, with draw order -1.5, the
        /// slime sprite and a behavior linked back to this slime. The result is stored in Entity,
        /// which Behavior needs for its lookup.
        /// </summary>
        public List<Entity> CreateEntities(int x, int y, List<ActiveItem> activeLevelItems = null)
        {
            List<Entity> entities = new List<Entity>();
            entities.Add(
                new Entity()
                .AddComponent(new Transform2D()
                {
                    Origin = new Vector2(.5f),
                    X = x,
                    Y = y,
                    DrawOrder = -1.5f
                })
                .AddComponent(new Sprite("Content/Assets/Level/Slime.png"))
                .AddComponent(new SpriteRenderer(WaveEngine.Framework.Graphics.DefaultLayers.Alpha))
                .AddComponent(new SlimeBehavior()
                {
                    Slime = this
                }));

            Entity = entities[0];

            return entities;
        }
    }
}
