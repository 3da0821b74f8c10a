/*
 * Models a removable wall tile with an id and an Active flag, and builds four entities for it: a
 * floor sprite, the wall sprite carrying DisappearingWallBehavior, and left and right door sprites
 * each carrying a DisapperingWallDoorBehavior. The wall entity is stored in Entity. After
 * creation, the wall behavior is wired to both door behaviors so activation can scale the wall and
 * then slide the doors.
 */
using System;
using System.Collections.Generic;
using WaveEngine.Common.Math;
using WaveEngine.Components.Animation;
using WaveEngine.Components.Graphics2D;
using WaveEngine.Framework;
using WaveEngine.Framework.Graphics;
using WaveEngine.Framework.Services;

namespace Last_Move.LevelItems
{
    public class DisappearingWall : LevelItem
    {
        #region Private properties
        private int x;
        private int y;
        private int id;
        /// <summary>
        /// Shared state that all three behaviors read to decide whether a finishing animation
        /// should still apply.
        /// </summary>
        private bool active;
        #endregion

        public Entity Entity { get; set; }
        /// <summary>
        /// Resolves through the wall entity at index 1, so it only works after CreateEntities.
        /// </summary>
        public DisappearingWallBehavior Behavior => Entity.FindComponent<DisappearingWallBehavior>();
        #region Public properties
        public int X
        {
            get { return x; }
            set { x = value; }
        }
        public int Y
        {
            get { return y; }
            set { y = value; }
        }
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        public bool Active
        {
            get { return active; }
            set { active = value; }
        }
        #endregion
        public DisappearingWall(int x, int y, int id, bool active)
        {
            this.x = x;
            this.y = y;
            this.id = id;
            this.active = false;
        }

        public List<Entity> CreateEntities(int x, int y, List<ActiveItem> activeLevelItems = null)
        {
            var entities = new List<Entity>();
            // Index 0 is the static floor sprite under the wall.
            entities.Add(new Entity()
            .AddComponent(new Transform2D()
            {
                Origin = WaveEngine.Common.Math.Vector2.UnitX * 0.5f + WaveEngine.Common.Math.Vector2.UnitY * 0.5f,
                X = x,
                Y = y,
                DrawOrder = -1.5f
            })
            .AddComponent(new Sprite(@"Content/Assets/Level/RemovableWallFloor.png"))
            .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
            );

            // Index 1 is the wall itself; its DrawOrder of -2 lies between the floor's -1.5 and
            // the doors' -2.5.
            entities.Add(new Entity()
            .AddComponent(new Transform2D()
            {
                Origin = WaveEngine.Common.Math.Vector2.UnitX * 0.5f + WaveEngine.Common.Math.Vector2.UnitY * 0.5f,
                X = x,
                Y = y,
                DrawOrder = -2f
            })
            .AddComponent(new Sprite(@"Content/Assets/Level/RemovableWall.png"))
            .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
            .AddComponent(new DisappearingWallBehavior()
            { DisappearingWall = this })
            ); //active entity (wall)
            // Entity must be index 1 because DisappearingWallBehavior scales this entity's
            // transform.
            Entity = entities[1];

            // Index 2 is the left door, anchored on its right edge (origin X 1) so that edge sits
            // at x - 75; activation slides it 75 pixels right so the edge reaches x.
            entities.Add(new Entity()
            .AddComponent(new Transform2D()
            {
                Origin = WaveEngine.Common.Math.Vector2.UnitX * 1f + WaveEngine.Common.Math.Vector2.UnitY * 0.5f,
                X = x - 75,
                Y = y,
                DrawOrder = -2.5f
            })
            .AddComponent(new Sprite(@"Content/Assets/Level/RemovableWallDoorLeft.png"))
            .AddComponent(new Components.DisapperingWallDoorRender())
            .AddComponent(new DisapperingWallDoorBehavior()
            { isLeft = true, DisappearingWall = this})
            );

            // Index 3 is the right door, anchored on its left edge at x + 75; activation slides it
            // 75 pixels left so both doors meet at x.
            entities.Add(new Entity()
            .AddComponent(new Transform2D()
            {
                Origin = WaveEngine.Common.Math.Vector2.UnitX * 0 + WaveEngine.Common.Math.Vector2.UnitY * 0.5f,
                X = x + 75,
                Y = y,
                DrawOrder = -2.5f
            })
            .AddComponent(new Sprite(@"Content/Assets/Level/RemovableWallDoorRight.png"))
            .AddComponent(new Components.DisapperingWallDoorRender())
            .AddComponent(new DisapperingWallDoorBehavior()
            { isLeft = false, DisappearingWall = this })
            );
            // The wall behavior reaches the doors only through these references, so they must be
            // set before Activate or Deactivate runs.
            entities[1].FindComponent<DisappearingWallBehavior>().LeftDoorBehavior = entities[2].FindComponent<DisapperingWallDoorBehavior>();
            entities[1].FindComponent<DisappearingWallBehavior>().RightDoorBehavior = entities[3].FindComponent<DisapperingWallDoorBehavior>();
            return entities;
        }
    }
}
