/*
 * Shows a loading screen (background, title and an animated loading caption), then loads a level
 * in the background. CreateScene builds the screen and ends by calling LoadLevel, which counts a
 * level play and saves statistics on a background task. After a one-second timer, it builds a
 * LevelScene from ActiveLevelId and ActiveLevelPackIndex, waits until that scene is initialized,
 * and cross-fades to it. Both properties must be set before the timer fires, because that is when
 * they are read.
 */
using Last_Move.Behaviors.UI;
using Last_Move.Helpers;
using System;
using WaveEngine.Common.Math;
using WaveEngine.Components.Animation;
using WaveEngine.Components.Graphics2D;
using WaveEngine.Components.Transitions;
using WaveEngine.Framework;
using WaveEngine.Framework.Animation;
using WaveEngine.Framework.Graphics;
using WaveEngine.Framework.Services;
using WaveEngine.Framework.Threading;

namespace Last_Move.Scenes
{
    class LevelLoadingScene : Scene
    {
        /// <summary>
        /// Copied into the new LevelScene when the timer fires, together with ActiveLevelPackIndex.
        /// </summary>
        public int ActiveLevelId { get; set; }
        public int ActiveLevelPackIndex { get; set; }

        protected override void CreateScene()
        {
            EntityManager.Add(ScenesHelpers.CreateCamera());

            Entity background = new Entity("Background")
                            .AddComponent(new Transform2D { Origin = new Vector2(0.5f, 0.5f), DrawOrder = 3 })
                            .AddComponent(new Sprite(@"Content/Assets/UI/BackgroundNew.png"))
                            .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
                            .AddComponent(new BackgroundBehavior());
            EntityManager.Add(background);

            var title = new Entity("Title")
                        .AddComponent(new Transform2D { Origin = new Vector2(0.5f, 0.5f), DrawOrder = 1 })
                        .AddComponent(new Sprite(@"Content/Assets/UI/Title.png"))
                        .AddComponent(new SpriteRenderer(DefaultLayers.Alpha));

            var titleEntity = title.AddComponent(new CommonBehavior { YPosition = -400 });

            EntityManager.Add(titleEntity);

            var loadingText = new Entity()
                            .AddComponent(new Transform2D { Origin = new Vector2(0.5f, 0.5f), DrawOrder = 1 })
                            .AddComponent(new SpriteAtlas(@"Content/Assets/UI/LoadingText.spritesheet"))
                            .AddComponent(new SpriteAtlasRenderer(DefaultLayers.Alpha))
                            .AddComponent(new Animation2D { CurrentAnimation = "Active", PlayAutomatically = true });
            var loadingTextEntity = loadingText.AddComponent(new CommonBehavior { YPosition = 500 });
            EntityManager.Add(loadingTextEntity);

            // Called only after every loading-screen entity has been added, so the screen is
            // complete when loading starts.
            LoadLevel();
        }

        private void LoadLevel()
        {
            (Game.Current as Game).GameState.Statistics.LevelPlays++;

            // The play counter is incremented just before this, so the saved statistics include
            // the current play, and LoadLevel does not wait for the save.
            WaveBackgroundTask.Run(new Action(() =>
            {
                ((Game.Current) as Game).GameState.SaveStatistics();
            }));

            // The level scene is only built once this 1000 ms delay has passed.
            WaveServices.TimerFactory.CreateTimer(TimeSpan.FromMilliseconds(1000), () =>
            {
                LevelScene scene = null;

                scene = new LevelScene() { activeLevelId = this.ActiveLevelId, ActiveLevelPackIndex = this.ActiveLevelPackIndex };
                scene.Initialize(WaveServices.GraphicsDevice);

                // Spins until IsInitialized is true, so the transition never starts on a scene
                // that is not ready.
                do { } while (!scene.IsInitialized);

                ScreenContext screenContext = new ScreenContext(scene);

                CrossFadeTransition transition = new CrossFadeTransition(TimeSpan.FromMilliseconds(100))
                {
                    EaseFunction = new CubicEase { EasingMode = EasingMode.EaseInOut },
                };

                // Switches from the loading screen to the level with a 100 ms cubic ease-in-out
                // cross-fade.
                WaveServices.ScreenContextManager.To(screenContext, transition, true);
            }, false, null);
        }
    }
}
