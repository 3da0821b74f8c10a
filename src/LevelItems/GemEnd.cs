/*
 * Represents a gem's goal cell, holding grid indexes X and Y, an Id, and two screen entities built
 * by CreateEntities: a tinted template sprite and an animated atlas sprite. ChangePosition moves
 * both entities together and GetPosition reads the template, so the two stay aligned while the gem
 * swapper cycles ends between cells.
 */
using System.Collections.Generic;
using WaveEngine.Common.Attributes;
using WaveEngine.Common.Graphics;
using WaveEngine.Common.Math;
using WaveEngine.Components.Animation;
using WaveEngine.Components.Graphics2D;
using WaveEngine.Components.UI;
using WaveEngine.Framework;
using WaveEngine.Framework.Animation;
using WaveEngine.Framework.Graphics;

namespace Last_Move.LevelItems
{
    public class GemEnd : LevelItem
    {

        private int x;
        private int y;
        private int id;
        private int color;

        public int X { get => x; set => x = value; }
        public int Y { get => y; set => y = value; }
        public int Id { get => id; set => id = value; }

        public Entity Template { get; set; }
        public Entity Entity { get; set; }

        /// <summary>
        /// Both entities get the same point so the animated sprite stays over its template; X and Y
        /// are left as they are and must be set by the caller.
        /// </summary>
        public void ChangePosition(Vector2 position)
        {
            Template.FindComponent<Transform2D>().Position = position;
            Entity.FindComponent<Transform2D>().Position = position;
        }

        public GemEnd(int x, int y, int id)
        {
            this.x = x;
            this.y = y;
            this.id = id;
        }

        /// <summary>
        /// Reads the template's position, which ChangePosition keeps equal to the animated entity's
        /// position.
        /// </summary>
        public Vector2 GetPosition()
        {
            return Template.FindComponent<Transform2D>().Position;
        }

        /// <summary>
        /// x and y here are screen coordinates for the Transform2D components, separate from the
        /// grid fields; Template and Entity stay null until this runs, so ChangePosition and
        /// GetPosition depend on it.
        /// </summary>
        public List<Entity> CreateEntities(int x, int y, List<ActiveItem> activeLevelItems = null)
        {
            List<Entity> entities = new List<Entity>();

            // The tint is the colour at index Id of LevelsInfo.gemColors, so Id must be a valid
            // index into that table.
            entities.Add(
                new Entity()
                .AddComponent(new Transform2D()
                {
                    Origin = new Vector2(0.5f, 0.5f),
                    X = x,
                    Y = y,
                    DrawOrder = -1.5f,
                    LocalScale = new Vector2(0.95f, 0.95f)
                })
                .AddComponent(new Sprite(@"Content/Assets/Level/gemEndTemplate.png")
                {
                    TintColor = Levels.LevelsInfo.gemColors[Id]
                })
                .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
                .AddComponent(new AnimationUI()));

            // Starts in the "Active" animation; GemOn in EndGemSwapperBehavior switches it to
            // "Completed" or back to "Active" after each swap.
            entities.Add(
                new Entity()
                .AddComponent(new Transform2D()
                {
                    Origin = new Vector2(0.5f, 0.5f),
                    X = x,
                    Y = y,
                    DrawOrder = -3,
                    Scale = new Vector2(1, 1)
                })
                .AddComponent(new SpriteAtlas(@"Content/Assets/Level/GemEndSpriteSheet.spritesheet"))
                .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))
                .AddComponent(new Animation2D()
                {
                    CurrentAnimation = "Active",
                    PlayAutomatically = true
                }));

            // Entity is the atlas at index 1 and Template the tinted sprite at index 0; callers
            // look for the Animation2D on Entity.
            this.Entity = entities[1];
            this.Template = entities[0];

            return entities;
        }
    }
}
