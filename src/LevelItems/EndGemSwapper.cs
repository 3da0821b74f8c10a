/*
 * Models an item at a grid cell and builds its visuals. The visuals are a root sprite carrying
 * EndGemSwapperBehavior and a child sprite named "child" with an AnimationUI component. Entity
 * keeps the root, so BoulderBehavior can find the behavior when a boulder lands on this cell. The
 * constructor always sets Id to 0.
 */
using System.Collections.Generic;
using WaveEngine.Common.Math;
using WaveEngine.Components.Animation;
using WaveEngine.Components.Graphics2D;
using WaveEngine.Framework;
using WaveEngine.Framework.Animation;
using WaveEngine.Framework.Graphics;

namespace Last_Move.LevelItems
{
    public class EndGemSwapper : LevelItem
    {
        #region Private properties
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
        {
            set { y = value; }
            get { return y; }
        }
        public int Id
        {
            set { id = value; }
            get { return id; }
        }
        #endregion

        public EndGemSwapper(int x, int y)
        {
            this.x = x;
            this.y = y;
            this.id = 0;
        }

        public List<Entity> CreateEntities(int x, int y, List<ActiveItem> activeLevelItems = null)
        {
            List<Entity> entities = new List<Entity>();
            // The child's transform sets no position, so the child sits on the root; its draw
            // order of -1.6 differs from the root's -1.5 by a small step.
            entities.Add(new Entity()
                .AddComponent(new Transform2D() { Origin = new Vector2(0.5f), X = x, Y = y, DrawOrder = -1.5f })
                .AddComponent(new Sprite(@"Content/Assets/Level/newItemTest/ChangeEndLayer1.png"))
                .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
                .AddComponent(new EndGemSwapperBehavior() { EndGemSwapper = this })
                .AddChild(new Entity("child")
                 .AddComponent(new Transform2D() { Origin = new Vector2(0.5f), DrawOrder = -1.6f })
                    .AddComponent(new Sprite(@"Content/Assets/Level/newItemTest/ChangeEndLayer2.png"))
                .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
                .AddComponent(new AnimationUI())
                )
                );
            // Stored so callers can reach EndGemSwapperBehavior through Entity.FindComponent.
            Entity = entities[0];
            return entities;

        }
    }
}
