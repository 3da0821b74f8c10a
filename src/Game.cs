/*
 * Startup runs in a fixed order: content is loaded, the shared GameState and music are set up, and
 * the scene table is filled. Purchases are then initialized and music resumes if enabled, and only
 * after that does the screen manager move to the splash. UIScale lets layout code size elements
 * against a 1080 by 1920 portrait reference.
 */
namespace Last_Move
{
    using Last_Move;
    using Last_Move.Components;
    using Last_Move.Helpers;
    using Last_Move.Scenes;
    using System;
    using System.Collections.Generic;
    using WaveEngine.Common;
    using WaveEngine.Components;
    using WaveEngine.Framework;
    using WaveEngine.Framework.Services;
    using WaveEngine.Materials;

    /// <summary>
    /// Entry point: loads game content, builds the shared state and scene table, prepares purchases
    /// and opens the splash, which hands over to the menu.
    /// </summary>
    public class Game : WaveEngine.Framework.Game
    {
        /// <summary>
        /// Scenes are kept by name so the splash can look them up; only the menu and
        /// level-selection scenes are added here.
        /// </summary>
        public Dictionary<string, Scene> scenes;
        public Dictionary<string, Entity> commonEntities;
        public GameState GameState;
        public VideoAdsInterface VideoAds { get; set; }
        public BannerAdInterface BannerAds { get; set; }
        public RateUsInterface RateUs { get; set; }
        public ToastNotificationsInterface ToastNotifications { get; set; }
        public IAPInterface IAP { get; set; }

        public override void Initialize(IApplication application)
        {
            base.Initialize(application);

            this.Load("Content/Last_Move.wgame");

            this.GameState = new GameState();
            MusicHelpers.InitializeMusic();

            this.commonEntities = new Dictionary<string, Entity>();
            this.scenes = new Dictionary<string, Scene>();

            this.scenes.Add("MenuScene", new MenuScene());
            this.scenes.Add("LevelSelectionScene", new LevelSelectionScene());


            // IAP must already be assigned when Initialize runs, or this call throws. These
            // product ids match the keys IAPurchases seeds as unpurchased.
            this.IAP.Initilize(new List<string> { "premium", "pack2", "pack3" });
            // This is the first read of Options, so it either loads the stored options or writes
            // defaults.
            if (this.GameState.Options.IsMusic)
            {
                MusicHelpers.ResumeMusic();
            }

            // The splash initializes the menu and level-selection scenes from the table, then hands
            // over to the menu.
            var initialScreenContext = new ScreenContext(new SplashScene());
            WaveServices.ScreenContextManager.To(initialScreenContext, true);
        }

        public float UIScale()
        {
            var screenWidth = WaveServices.Platform.ScreenWidth;
            var screenHeight = WaveServices.Platform.ScreenHeight;

            // Taking the smaller ratio keeps the whole reference area on screen: on 1440 by 1920,
            // scaleX is 1.333 and scaleY is 1, so the result is 1.
            var scaleX = screenWidth / 1080f;
            var scaleY = screenHeight / 1920f;

            return Math.Min(scaleX, scaleY);
        }
    }
}
