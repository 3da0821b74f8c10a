using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Device;
using StandIn;
using WaveEngine.Framework;
using WaveEngine.Framework.Services;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Last_Move.Tests
{
    /// <summary>
    /// Starts the game through its launcher activity the way the device does, on a 1080 x 1920 phone
    /// and a data folder of its own, and waits for the main menu. Frames run at once, a sixtieth of a
    /// second of game time each.
    /// </summary>
    public sealed class GameDriver : IDisposable
    {
        private readonly List<string> events = new List<string>();

        public GameDriver()
            : this(null)
        {
        }

        internal GameDriver(string dataFolder)
        {
            this.DataFolder = dataFolder ?? Path.Combine(Path.GetTempPath(), "last-move-tests", Guid.NewGuid().ToString("N"));
            this.Phone = new Phone(1080, 1920, this.DataFolder, false);
            StandIn.Events.Reported += this.OnReported;
            this.Phone.Launch();
            this.WaitFor<Scenes.MenuScene>();
        }

        public Phone Phone { get; }

        public string DataFolder { get; }

        public Game Game => (Game)WaveEngine.Framework.Game.Current;

        public Scene Scene => WaveServices.ScreenContextManager.CurrentContext?.Scenes[0];

        public List<string> Events
        {
            get
            {
                lock (this.events)
                {
                    return this.events.ToList();
                }
            }
        }

        public void WaitFor<T>()
            where T : Scene
        {
            Assert.True(this.Phone.WaitUntil(() => this.Scene is T, 10000), "the game did not reach " + typeof(T).Name);
        }

        public void ClearEvents()
        {
            lock (this.events)
            {
                this.events.Clear();
            }
        }

        /// <summary>
        /// What the last frame drew, whose path, frame or text ends with the given text.
        /// </summary>
        public Drawn Find(string what)
        {
            return Screen.Listing.FirstOrDefault(d => d.What.EndsWith(what));
        }

        /// <summary>
        /// Everything on the screen whose path, frame or text ends with the given text, top to bottom
        /// and left to right.
        /// </summary>
        public List<Drawn> FindAll(string what)
        {
            return Screen.Listing.Where(d => d.What.EndsWith(what)).OrderBy(d => d.Bounds.Y).ThenBy(d => d.Bounds.X).ToList();
        }

        public void TapOn(Drawn drawn)
        {
            this.Phone.Tap(drawn.Center.X, drawn.Center.Y);
        }

        public void TapOn(string what)
        {
            var drawn = this.Find(what);
            Assert.True(drawn != null, what + " is not on the screen");
            this.TapOn(drawn);
        }

        /// <summary>
        /// Opens a level the way a level tile does, through the loading scene.
        /// </summary>
        internal Scenes.LevelScene OpenLevel(int pack, int index)
        {
            Helpers.ScenesHelpers.SwitchScene(new Scenes.LevelLoadingScene { ActiveLevelId = index, ActiveLevelPackIndex = pack }, 500, false);
            this.WaitFor<Scenes.LevelScene>();
            this.Phone.Wait(500);
            return (Scenes.LevelScene)this.Scene;
        }

        /// <summary>
        /// The first entity of the current scene with that name.
        /// </summary>
        public Entity Entity(string name)
        {
            return this.Scene.AllEntities().First(e => e.Name == name);
        }

        public void Dispose()
        {
            StandIn.Events.Reported -= this.OnReported;
            Plugin.InAppBilling.InAppBillingImplementation.CompletesPurchases = false;
        }

        private void OnReported(string line)
        {
            lock (this.events)
            {
                this.events.Add(line);
            }
        }
    }
}
