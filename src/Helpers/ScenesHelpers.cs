/*
 * Static builders for scene content: a 2D camera, the falling background particles, the playable
 * level, touch-input components and scene transitions. BuildLevel creates a level panel carrying a
 * ZoomComponent and the zoom and link buttons. It also adds a level view child holding one floor
 * tile per grid cell plus the entities of any level and action items, then returns the active
 * items sorted by Id. The buttons and the panel go into the given EntityManager, while the level
 * view and the sub-panel are reachable only as children of the panel.
 */
using System;
using System.Collections.Generic;
using WaveEngine.Components.Animation;
using WaveEngine.Components.Graphics2D;
using WaveEngine.Components.Gestures;
using WaveEngine.Components.Graphics3D;
using WaveEngine.Components.Particles;
using WaveEngine.Components.Transitions;
using WaveEngine.Common.Graphics;
using WaveEngine.Common.Math;
using WaveEngine.Framework;
using WaveEngine.Framework.Animation;
using WaveEngine.Framework.Graphics;
using WaveEngine.Framework.Managers;
using WaveEngine.Framework.Physics2D;
using WaveEngine.Framework.Services;
using WaveEngine.Materials;
using Last_Move.Behaviors;
using Last_Move.Behaviors.UI;
using Last_Move.Behaviors.UI.Level;
using Last_Move.Input;
using Last_Move.LevelItems;

namespace Last_Move.Helpers
{
    class ScenesHelpers
    {
        /// <summary>
        /// This function will create the main camera of the scene
        /// </summary>
        public static Entity CreateCamera()
        {
            // The camera entity sits at the origin with unit scale, and the light grey background
            // shows wherever nothing is drawn.
            var entity = new Entity("MainCamera")
                        .AddComponent(new Transform2D()
                        {
                            Position = new Vector2(0, 0),
                            Scale = new Vector2(1, 1)
                        });

            var camera = new Camera2D()
            {
                BackgroundColor = new Color(200, 200, 200, 255)
            };
            return entity.AddComponent(camera);
        }
        /// <summary>
        /// This function will create the falling particles that appear on the background of every scene, except the start scene
        /// </summary>
        public static Entity CreateFallingParticles()
        {
            int width = WaveServices.Platform.ScreenWidth;
            int height = WaveServices.Platform.ScreenHeight;
            float widthRatio = width * 1f / 1080;
            float heightRatio = height * 1f / 1920;
            // Uses the same 1080x1920 fit as elsewhere, so particle sizes follow the screen. At
            // 540x960, minRatio is 0.5 and sizes range from 1.5 to 4.5.
            float minRatio = Math.Min(widthRatio, heightRatio);
            //Entity
            var particleEntity = new Entity()
                .AddComponent(new Transform2D()
                {
                    LocalY = -600,
                    DrawOrder = -1
                });

            //Particle Material
            StandardMaterial particleMaterial = new StandardMaterial()
            {
                Diffuse1Path = "Content/Assets/UI/Particle.png",
                LightingEnabled = false,
                LayerId = DefaultLayers.Alpha,
                DiffuseColor = WaveEngine.Common.Graphics.Color.Black
            };

            MaterialsMap materialMap1 = new MaterialsMap(particleMaterial);

            // The emitter is 1080 units wide and sits 600 units above its parent's origin.
            // Positive Y gravity pulls particles toward larger Y.
            return particleEntity.AddComponent(materialMap1)
                //Particle System
                .AddComponent(new ParticleSystem2D()
                {
                    NumParticles = 500,
                    EmitRate = 50,
                    MinLife = 6,
                    MaxLife = 12,
                    LocalVelocity = new WaveEngine.Common.Math.Vector2(0, 0),
                    RandomVelocity = new WaveEngine.Common.Math.Vector2(0.2f, 0.15f),
                    MinSize = 3f * minRatio,
                    MaxSize = 9f * minRatio,
                    MinRotateSpeed = 0.03f,
                    MaxRotateSpeed = -0.03f,
                    EndDeltaScale = 0f,
                    EmitterSize = new Vector3(1080, 0, 0),
                    Gravity = new WaveEngine.Common.Math.Vector2(0, 0.01f),
                    EmitterShape = ParticleSystem2D.Shape.Circle
                })
                //Particle Renderer
                .AddComponent(new ParticleSystemRenderer2D());
        }
        /// <summary>
        /// This function will build the level and output a list of ActiveItem as well as the level panel, the active items subpanel and the zoom and link buttons, which will be used for the game logic
        /// </summary>
        /// <param name="entityManager">Use scene.EntityManager</param>
        /// <param name="level"></param>
        public static List<ActiveItem> BuildLevel(EntityManager entityManager, Level level, out Entity levelPanel, out Entity activeItemsSubpanel, out Entity zoomButton, out Entity linkButton)
        {
            //List of active items
            var activeItems = new List<ActiveItem>();
            //LevelPanel
            levelPanel = new Entity("LevelPanel")
              .AddComponent(new Transform2D()
              {
                  Origin = new Vector2(0.5f, 1f),
                  DrawOrder = 2,
              })
             .AddComponent(new Sprite("Content/Assets/UI/LevelPanel.png"))
             .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
             .AddComponent(new LevelPanelBehavior())
             .AddComponent(new ZoomComponent());
            //Level zoom button
            var levelZoomInButton = AppendInterfaceInput(new Entity());
            // An Origin of (1, 1) anchors the button by its bottom-right corner, so Position
            // places that corner.
            levelZoomInButton.AddComponent(new Transform2D()
                {
                    Origin = new Vector2(1, 1),
                    Position = new Vector2(-50, -50),
                    DrawOrder = -5
                })
                .AddComponent(new SpriteAtlas("Content/Assets/UI/ZoomButton.spritesheet"))
                .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))
                .AddComponent(new Animation2D())
                .AddComponent(new ZoomButtonBehavior());

            // AddComponent returns the same entity, so zoomButton is the whole button entity. Both
            // states use the "Active" clip, so the sprite does not change when pressed.
            zoomButton = levelZoomInButton.AddComponent(new ButtonBehavior()
            {
                AnimationActive = "Active",
                AnimationIdle = "Active"
            });
            // The button entities are added to the EntityManager directly, not as children of the
            // panel.
            entityManager.Add(zoomButton);
            //Level Link Button
            var levelLinkButton = AppendInterfaceInput(new Entity() { IsActive = level.Triggers.Count > 0, IsVisible = level.Triggers.Count > 0 });
            // Built the same way as the zoom button, 150 units further left and using the "Link"
            // clip. It starts active and visible only if the level has at least one trigger.
            levelLinkButton.AddComponent(new Transform2D()
                        {
                            Origin = new Vector2(1, 1),
                            Position = new Vector2(-200, -50),
                            DrawOrder = -5
                        })
                        .AddComponent(new SpriteAtlas("Content/Assets/UI/ZoomButton.spritesheet"))
                        .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))
                        .AddComponent(new Animation2D())
                        .AddComponent(new ZoomButtonBehavior());

            linkButton = levelLinkButton.AddComponent(new ButtonBehavior()
            {
                AnimationActive = "Link",
                AnimationIdle = "Link"
            });
            entityManager.Add(linkButton);
            // The panel is added after the buttons. The level view and sub-panel below are
            // attached to it as children afterwards.
            entityManager.Add(levelPanel);

            //LevelView
            var levelView = new Entity("LevelView")
              .AddComponent(new Transform2D()
              {
                  Origin = new Vector2(0.5f, 0.5f),
                  Y = -806,
                  DrawOrder = -1,
              })
             .AddComponent(new Sprite("Content/Assets/Level/LevelViewRectangle.png"))
             .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
             .AddComponent(new LevelViewBehavior() { height = 150 * level.Height, width = 150*level.Width });
            // LevelViewBehavior gets the grid size in units at 150 per cell, matching the
            // spaceBetween used to place the tiles.
            levelPanel.AddChild(levelView);

            //ActiveItems Sub-Panel
            activeItemsSubpanel = new Entity()
              .AddComponent(new Transform2D()
              {
                  LocalY = -200,
                  Origin = new Vector2(0.5f, 0.5f),
                  DrawOrder = -1,
              })
             .AddComponent(new Sprite("Content/Assets/UI/LevelScene/ActiveGemSubpanel.png"))
             .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
             .AddComponent(new ActiveItemsSubpanelComponent());
            levelPanel.AddChild(activeItemsSubpanel);

            int spaceBetween = 150;

            // Half the grid's extent, so cell positions are centered on the view's origin. With
            // Width 4, 150*3/2 = 225, giving X values of -225, -75, 75 and 225. The product is
            // always even, so integer division loses nothing.
            int levelViewSpaceBetween = spaceBetween * (level.Width -1) / 2;
            int levelViewPositionOffsetY = spaceBetween * (level.Height -1) / 2;

            // i walks the rows (Y, up to Height) and j the columns (X, up to Width). The item
            // arrays are indexed [column, row].
            for (int i = 0; i < level.Height; i++)
            {
                for (int j = 0; j < level.Width; j++)
                {
                    var item = new Entity()
                            .AddComponent(new Transform2D()
                            {
                                X = j * spaceBetween - levelViewSpaceBetween,
                                Y = i * spaceBetween - levelViewPositionOffsetY,
                                DrawOrder = -1,
                                Origin = new Vector2(0.5f, 0.5f)
                            })
                            .AddComponent(new Sprite("Content/Assets/Level/floor.png"))
                            .AddComponent(new SpriteRenderer(DefaultLayers.Alpha));
                    // Each cell's floor tile is added before that cell's item entities, so the
                    // items follow it among the view's children.
                    levelView.AddChild(item);
                    if (level.LevelItems[j, i] != null)
                    {
                        level.LevelItems[j, i].CreateEntities(j * spaceBetween - levelViewSpaceBetween, i * spaceBetween - levelViewPositionOffsetY).ForEach(entity => levelView.AddChild(entity));
                    }
                    if (level.ActionItems[j, i] != null)
                    {
                        // Action items also receive the shared activeItems list, which is the list
                        // BuildLevel returns.
                        level.ActionItems[j, i].CreateEntities(j * spaceBetween - levelViewSpaceBetween, i * spaceBetween - levelViewPositionOffsetY, activeItems).ForEach(entity => levelView.AddChild(entity));
                    }
                }
            }
            //We need a sorted list of the active items (gems, arrows)
            activeItems.Sort((ActiveItem x, ActiveItem y) => x.Item.Id - y.Item.Id);
            // The returned order is ascending Item.Id, not grid position.
            return activeItems;
        }
        /// <summary>
        /// Append a interface input to the entity, mainly used for entities with a hit box
        /// </summary>
        /// <param name="entity"></param>
        public static Entity AppendInterfaceInput(Entity entity)
        {
            // Adds InterfaceInput, touch gesture handling and a rectangle collider that gives the
            // entity a hit area. The same entity is returned so calls can be chained.
            return entity.AddComponent(new InterfaceInput())
                        .AddComponent(new TouchGestures())
                        .AddComponent(new RectangleCollider2D());
        }
        /// <summary>
        /// This function will transition from the current screne to the target scene
        /// </summary>
        /// <param name="scene">The scene to transition to</param>
        /// <param name="timeout">Transition timeout</param>
        /// <param name="dispose">Dispose current screen context</param>
        public static void SwitchScene(Scene scene, int timeout = 1000, bool dispose = false)
        {
            var screenContext = new ScreenContext(scene);

            // The cross-fade lasts timeout milliseconds with a cubic ease-in-out. The dispose flag
            // is passed unchanged to ScreenContextManager.To.
            var transition = new CrossFadeTransition(TimeSpan.FromMilliseconds(timeout))
            {
                EaseFunction = new CubicEase() { EasingMode = EasingMode.EaseInOut }
            };
            WaveServices.ScreenContextManager.To(screenContext, transition, dispose);
        }
    }
}
