/*
 * Models a floor crack with a remaining step count, together with the component that reacts to it.
 * CreateEntities builds one animated sprite entity whose animation name is 4 minus Steps.
 * CrackBehavior.MovedFrom is called when a boulder lands on the crack; it decrements Steps and
 * switches the animation by the same rule. Entity keeps the created entity so that Behavior can
 * look up the component.
 */
using System.Collections.Generic;
using WaveEngine.Common.Math;
using WaveEngine.Components.Animation;
using WaveEngine.Components.Graphics2D;
using WaveEngine.Framework;
using WaveEngine.Framework.Graphics;
using WaveEngine.Framework.Services;

namespace Last_Move.LevelItems
{
    public class Crack : LevelItem
    {
        #region Private properties
        private int x, y;
        /// <summary>
        /// Remaining steps; the displayed animation is named after 4 - steps, so 3 steps shows
        /// animation "1".
        /// </summary>
        private int steps;
        #endregion
        public Entity Entity { get; set; }
        /// <summary>
        /// Looks the component up on every access and only works after CreateEntities has set
        /// Entity.
        /// </summary>
        public CrackBehavior Behavior => Entity.FindComponent<CrackBehavior>();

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
        public int Steps
        {
            get { return steps; }
            set { steps = value; }
        }
        #endregion

        public Crack(int x, int y, int steps)
        {
            this.x = x;
            this.y = y;
            this.steps = steps;
        }
        public List<Entity> CreateEntities(int x, int y, List<ActiveItem> activeLevelItems = null)
        {
            var entities = new List<Entity>();
            entities.Add(new Entity()
            .AddComponent(new Transform2D()
            {
                Origin = new Vector2(0.5f, 0.5f),
                X = x,
                Y = y,
                DrawOrder = -2f
            })
            .AddComponent(new SpriteAtlas(@"Content/Assets/Level/Crack/Crack.spritesheet"))
            .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))
            .AddComponent(new Animation2D() { CurrentAnimation = (4-steps).ToString(), PlayAutomatically = true})
            .AddComponent(new CrackBehavior()
            { Crack = this })
            );
            Entity = entities[0];
            return entities;
        }
    }

    public class CrackBehavior : WaveEngine.Framework.Component
    {
        /// <summary>
        /// Injected from the same entity, where CreateEntities adds the Animation2D.
        /// </summary>
        [RequiredComponent]
        private Animation2D animation2d;
        private Crack crack;
        public Crack Crack
        {
            get { return crack; }
            set { crack = value; }
        }
        /// <summary>
        /// Example: Steps 2 becomes 1, and the animation switches from "2" to "3".
        /// </summary>
        public void MovedFrom()
        {
            crack.Steps--;
            animation2d.CurrentAnimation = (4 - crack.Steps).ToString();
        }
    }
}
