/*
 * Represents a gem's starting cell and builds its on-screen entity: a tinted template with a
 * GemBehavior, holding child sprites for the gem, a hidden slime and a pointer. CreateEntities
 * also adds the gem to the shared list of active items. The end-gem swapper searches that list by
 * Id and by reference to decide which ends move and which gems are completed.
 */
using System.Collections.Generic;
using WaveEngine.Common.Math;
using WaveEngine.Components.Graphics2D;
using WaveEngine.Components.UI;
using WaveEngine.Framework;
using WaveEngine.Framework.Animation;
using WaveEngine.Framework.Graphics;

namespace Last_Move.LevelItems
{
    public class GemStart : LevelItem
    {
        private int x;
        private int y;
        private int id;
        private int color;

        public int X { get => x; set => x = value; }
        public int Y { get => y; set => y = value; }
        public int Id { get => id; set => id = value; }
        public int Color { get => color; set => color = value; }

        public Entity Entity { get; set; }

        public GemStart(int x, int y, int id, int color)
        {
            this.x = x;
            this.y = y;
            this.id = id;
            this.color = color;
        }

        /// <summary>
        /// Returns a single root entity with its children attached; activeLevelItems must be a list
        /// and not null, because the new gem is appended to it.
        /// </summary>
        public List<Entity> CreateEntities(int x, int y, List<ActiveItem> activeLevelItems = null)
        {
            List<Entity> entities = new List<Entity>();

            entities.Add(new Entity()
            .AddComponent(new Transform2D()
            {
                Origin = new Vector2(0.5f, 0.5f),
                X = x,
                Y = y,
                DrawOrder = -4.5f,
            })
            .AddComponent(new Sprite(@"Content/Assets/Level/gemTemplate.png")
            {
                TintColor = Levels.LevelsInfo.gemColors[Id]
            })
            .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
            .AddComponent(new AnimationUI())
            .AddComponent(new GemBehavior()));

            Entity childEntity = new Entity()
            .AddComponent(new Transform2D()
            {
                Origin = new Vector2(0.5f, 0.5f),
                X = 0,
                Y = 0,
                DrawOrder = -1,
            })
            .AddComponent(new Sprite(@"Content/Assets/Level/gem.png"))
            .AddComponent(new SpriteRenderer(DefaultLayers.Alpha));

            // The slime starts fully transparent and is handed to GemBehavior as its Slime further
            // down.
            Entity slimeEntity = new Entity()
            .AddComponent(new Transform2D()
            {
                Origin = new Vector2(0.5f),
                DrawOrder = -1.25f,
                Opacity = 0
            })
            .AddComponent(new Sprite(@"Content/Assets/Level/GemSlime.png"))
            .AddComponent(new SpriteRenderer(DefaultLayers.Alpha));

            // With the origin at the bottom centre and LocalY at -10, the pointer's tip sits 10
            // units from the root along the local y axis.
            Entity pointerEntity = new Entity()
            .AddComponent(new Transform2D()
            {
                Origin = new Vector2(0.5f, 1),
                X = 0,
                LocalY = -10,
                DrawOrder = -1.5f
            })
            .AddComponent(new Sprite(@"Content/Assets/Level/GemPointer.png"))
            .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
            .AddComponent(new PointerBehavior());

            entities[0].AddChild(childEntity);
            entities[0].AddChild(slimeEntity);
            entities[0].AddChild(pointerEntity);
            entities[0].FindComponent<GemBehavior>().Slime = slimeEntity;

            // Registered as active; GemOn later finds this entry by Item Id and by reference,
            // clears IsActive when the gem is completed and passes its list index to
            // GrayOutCompletedGem, so the order of registration sets that index.
            activeLevelItems.Add(new ActiveItem() { Entity = entities[0], Item = this, Pointer = pointerEntity, IsActive = true });

            return entities;
        }
    }
}
