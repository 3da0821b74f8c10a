/*
 * Models a pushable boulder on the level grid and builds its scene entities. The boulder keeps its
 * grid cell in X and Y, which BoulderBehavior changes when it is pushed. CreateEntities takes
 * pixel coordinates separately and builds one root entity with a randomly chosen animation. The
 * root has two children: a bottom sprite and a slime overlay that starts invisible. The root is
 * stored in Entity, and the slime child is handed to BoulderBehavior so it can fade the overlay in
 * later.
 */
using System;
using System.Collections.Generic;
using WaveEngine.Common.Math;
using WaveEngine.Components.Animation;
using WaveEngine.Components.Graphics2D;
using WaveEngine.Framework;
using WaveEngine.Framework.Graphics;
namespace Last_Move.LevelItems
{
    public class Boulder:LevelItem
    {
        #region Private properties
        /// <summary>
        /// Grid column and row, not pixel positions; BoulderBehavior.Pushed shifts them by one cell
        /// per push and uses them to index the level arrays.
        /// </summary>
        private int x, y;
        private int id;
        private LevelItem levelItem;
        #endregion
        public Entity Entity { get; set; }
        #region Public properties
        public int X
        {
            set { x = value; }
            get { return x; }
        }
        public int Y
        { set { y = value; }
          get { return y; }
        }
        public int Id
        { set { id = value; }
          get { return id; }
        }
        #endregion
        public Boulder(int x, int y)
        {
            this.x = x;
            this.y = y;
            // Boulders always start with id 0, since the constructor takes no id.
            this.id = 0;
        }
        public List<Entity> CreateEntities(int x, int y, List<ActiveItem> activeLevelItems=null)
        {
            List<Entity> entities = new List<Entity>();
            // The slime overlay is built first so the same instance can be given to
            // BoulderBehavior and added as a child; Opacity 0 keeps it hidden until OnSlime fades
            // it to 1.
            var slime = new Entity()
           .AddComponent(new Transform2D()
           {
               Origin = WaveEngine.Common.Math.Vector2.UnitX * 0.5f + WaveEngine.Common.Math.Vector2.UnitY * 0,
               LocalY=50,
               DrawOrder=1.9f,
               Opacity=0
           })
           .AddComponent(new Sprite(@"Content/Assets/Level/BoxSlime.png"))
           .AddComponent(new SpriteRenderer(DefaultLayers.Alpha));
            // Only this one entity is returned, so entities[0] below is always this root;
            // Random.Next(0, 4) picks one of the animation names "0" to "3".
            entities.Add(new Entity()
                .AddComponent(new Transform2D() { Origin = new Vector2(0.5f, 0.5f), X = x, Y = y, DrawOrder = -6 })
                .AddComponent(new SpriteAtlas("Content/Assets/Level/MovingBox.spritesheet"))
                .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))
                .AddComponent(new Animation2D() { CurrentAnimation = WaveEngine.Framework.Services.WaveServices.Random.Next(0, 4).ToString(), PlayAutomatically = true })
                .AddComponent(new BoulderBehavior() { Boulder = this, Slime = slime })
                .AddChild(new Entity().AddComponent(new Transform2D
                {
                    Origin = WaveEngine.Common.Math.Vector2.UnitX * 0.5f + WaveEngine.Common.Math.Vector2.UnitY * 0,
                    LocalX = 0,
                    LocalY = 50,
                    DrawOrder = 2
                })
                .AddComponent(new Sprite(@"Content/Assets/Level/boxBottom.png"))
                .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
                )
                .AddChild(slime)
            );
            // Kept so other code can reach BoulderBehavior through the root entity.
            Entity = entities[0];
            return entities;

        }
    }
}
