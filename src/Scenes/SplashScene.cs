/*
 * Shows a splash screen with a background and title, then prepares the menu and level-selection
 * scenes before switching to the menu. Start launches LoadScenes without awaiting it. LoadScenes
 * looks up both scenes by key in the current Game's scenes dictionary, so those keys must be
 * present.
 */
using System;
using System.Threading.Tasks;
using Last_Move.Behaviors.UI;
using Last_Move.Helpers;
using WaveEngine.Common.Math;
using WaveEngine.Components.Graphics2D;
using WaveEngine.Framework;
using WaveEngine.Framework.Graphics;
using WaveEngine.Framework.Services;

namespace Last_Move.Scenes
{
    class SplashScene : Scene
    {
        protected override void CreateScene()
        {
            EntityManager.Add(
                ScenesHelpers.CreateCamera()
            );

            // Origin 0.5,0.5 pivots each sprite on its centre; the background gets DrawOrder 2 and
            // the title 1, which fixes their order relative to each other.
            Entity background = new Entity()
                    .AddComponent(new Transform2D
                    {
                        Origin = new Vector2(0.5f, 0.5f),
                        DrawOrder = 2f
                    })
                    .AddComponent(new Sprite("Content/Assets/UI/BackgroundNew.png"))
                    .AddComponent(new SpriteRenderer(DefaultLayers.Alpha))
                    .AddComponent(new BackgroundBehavior());
            EntityManager.Add(background);

            Entity entityTitle = new Entity()
                        .AddComponent(new Transform2D
                        {
                            Origin = new Vector2(0.5f, 0.5f),
                            DrawOrder = 1f
                        })
                        .AddComponent(new Sprite("Content/Assets/UI/Title.png"))
                        .AddComponent(new SpriteRenderer(DefaultLayers.Alpha));
            Entity entityToAdd = entityTitle.AddComponent(new CommonBehavior { YPosition = 0 });
            EntityManager.Add(entityToAdd);

        }

        protected override void Start()
        {
            base.Start();
            // LoadScenes is async void, so Start returns before scene loading finishes.
            LoadScenes();
        }

        protected async void LoadScenes()
        {
            // The two one-second delays space out the initialization of the two scenes after the
            // splash appears.
            await Task.Delay(1000);
            // Load other scenes
            (Game.Current as Game).scenes["MenuScene"].Initialize(WaveServices.GraphicsDevice);
            await Task.Delay(1000);
            (Game.Current as Game).scenes["LevelSelectionScene"].Initialize(WaveServices.GraphicsDevice);

            LevelSelectionScene levelSelectionScene = (((Game.Current as Game).scenes["LevelSelectionScene"]) as LevelSelectionScene);
            MenuScene menuScene = (((Game.Current as Game).scenes["MenuScene"]) as MenuScene);
            // Spins until both scenes report IsInitialized, so the menu is shown only once both
            // are ready.
            while (!(menuScene.IsInitialized && levelSelectionScene.IsInitialized)) { }

            ScreenContext menuScreenContext = new ScreenContext((Game.Current as Game).scenes["MenuScene"]);
            // StartFromSplash runs on the menu scene before the switch to its screen context.
            menuScene.StartFromSplash();
            WaveServices.ScreenContextManager.To(menuScreenContext, true);
        }
    }
}
