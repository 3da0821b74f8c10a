/*
 * Builds the visual for a wall tile: one entity at given coordinates that plays one of two sprite
 * animations chosen at random, while keeping the wall's stored position and id.
 */
using System;
using System.Collections.Generic;
using WaveEngine.Common;
using WaveEngine.Common.Attributes;
using WaveEngine.Common.Math;
using WaveEngine.Components.Animation;
using WaveEngine.Components.Graphics2D;
using WaveEngine.Framework;
using WaveEngine.Framework.Graphics;
using WaveEngine.Framework.Physics2D;
using WaveEngine.Framework.Services;
using WaveEngine.Materials;

namespace Last_Move.LevelItems
{
    class Wall : LevelItem
    {
        /// <summary>
        /// The constructor sets only x and y, so id stays 0 until assigned.
        /// </summary>
        private int x, y, id;
        public int X { get => x; set => x = value; }
        public int Y { get => y; set => y = value; }

        public int Id { get => id; set => id = value; }
        public Entity Entity { get; set; }

        public Wall(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// Places the entity using the parameters, not the stored X and Y, and returns a
        /// one-element list.
        /// </summary>
        public List<Entity> CreateEntities(int x, int y, List<ActiveItem> activeLevelItems = null)
        {
            List<Entity> entities = new List<Entity>();
            // The upper bound is exclusive, so type is 0 or 1, used as the animation name "0" or
            // "1".
            int type = WaveServices.Random.Next(0, 2);
            entities.Add(new Entity()
                .AddComponent(new Transform2D()
                {
                    Origin = new Vector2(0.5f),
                    X = x,
                    Y = y,
                    DrawOrder = -2
                })
                .AddComponent(new SpriteAtlas("Content/Assets/Level/Wall.spritesheet"))
                .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))
                .AddComponent(new Animation2D()
                {
                    CurrentAnimation = type.ToString(),
                    PlayAutomatically = true,
                })
                );

            return entities;
        }

    }
}
