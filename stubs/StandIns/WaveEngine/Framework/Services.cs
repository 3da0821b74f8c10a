// Stand-in for WaveEngine 2.x: WaveEngine.Framework.Services (the engine's services), .Sound and
// .Threading. Sound and music are not played: their stand-ins keep their state and report it.
namespace WaveEngine.Framework.Services
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml;
    using WaveEngine.Common.Input;
    using WaveEngine.Common.Media;
    using WaveEngine.Components.GameActions;
    using WaveEngine.Framework.Graphics;
    using WaveEngine.Framework.Sound;

    public static class WaveServices
    {
        public static Platform Platform { get; private set; } = new Platform();

        public static ScreenContextManager ScreenContextManager { get; private set; } = new ScreenContextManager();

        public static TimerFactory TimerFactory { get; private set; } = new TimerFactory();

        public static Storage Storage { get; private set; } = new Storage();

        /// <summary>
        /// The device sets its states each frame.
        /// </summary>
        public static Input Input { get; private set; } = new Input();

        public static MusicPlayer MusicPlayer { get; private set; } = new MusicPlayer();

        public static SoundPlayer SoundPlayer { get; private set; } = new SoundPlayer();

        public static GraphicsDevice GraphicsDevice { get; } = new GraphicsDevice();

        public static Random Random { get; private set; } = new Random();

        /// <summary>
        /// A new game starts on fresh services, with the phone's current settings.
        /// </summary>
        internal static void Reset()
        {
            Platform = new Platform();
            ScreenContextManager = new ScreenContextManager();
            TimerFactory = new TimerFactory();
            Storage = new Storage();
            Input = new Input();
            MusicPlayer = new MusicPlayer();
            SoundPlayer = new SoundPlayer();
            Random = new Random();
            GameAction.Clear();
        }
    }

    /// <summary>
    /// Passed to the components' Assets; asset paths are relative to the application's folder.
    /// </summary>
    public class AssetsContainer
    {
        internal static readonly AssetsContainer Instance = new AssetsContainer();
    }

    public interface IGameAction
    {
        void Run();
    }

    public abstract class ScreenTransition
    {
    }

    public class Platform
    {
        public int ScreenWidth { get; } = StandIn.Host.ScreenWidth;

        public int ScreenHeight { get; } = StandIn.Host.ScreenHeight;

        public void ShowWebBrowser(Uri uri)
        {
            StandIn.Events.Report("browser", uri.ToString());
        }
    }

    public class Random
    {
        private readonly System.Random random = new System.Random();

        public int Next(int minValue, int maxValue)
        {
            return this.random.Next(minValue, maxValue);
        }
    }

    public class Input
    {
        public KeyboardState KeyboardState { get; set; }

        public TouchPanelState TouchPanelState { get; set; } = new TouchPanelState();
    }

    /// <summary>
    /// Screen changes may be asked for from any thread; they are applied at the start of the next frame.
    /// </summary>
    public class ScreenContextManager
    {
        private readonly Queue<(ScreenContext Context, bool DoDispose)> pending = new Queue<(ScreenContext, bool)>();

        internal ScreenContext CurrentContext { get; private set; }

        internal Scene[] CurrentScenes => this.CurrentContext?.Scenes ?? new Scene[0];

        public void To(ScreenContext context, bool doDispose)
        {
            lock (this.pending)
            {
                this.pending.Enqueue((context, doDispose));
            }
        }

        /// <summary>
        /// The transition's cross-fade is drawing only: the switch happens at once.
        /// </summary>
        public void To(ScreenContext context, ScreenTransition transition, bool doDispose)
        {
            this.To(context, doDispose);
        }

        /// <summary>
        /// The target scenes are initialized if they are not yet, become current, and Start. With
        /// dispose the previous context's other scenes are disposed, with their timers and actions.
        /// </summary>
        internal void ApplyPending()
        {
            while (true)
            {
                (ScreenContext Context, bool DoDispose) next;
                lock (this.pending)
                {
                    if (this.pending.Count == 0)
                    {
                        return;
                    }

                    next = this.pending.Dequeue();
                }

                var previous = this.CurrentContext;
                foreach (var scene in next.Context.Scenes)
                {
                    scene.Initialize(WaveServices.GraphicsDevice);
                }

                this.CurrentContext = next.Context;
                if (next.DoDispose && previous != null)
                {
                    foreach (var scene in previous.Scenes.Where(s => !next.Context.Scenes.Contains(s)))
                    {
                        scene.Dispose();
                        WaveServices.TimerFactory.Drop(scene);
                        GameAction.Drop(scene);
                    }
                }

                foreach (var scene in next.Context.Scenes)
                {
                    StandIn.Events.Report("scene", scene.GetType().Name);
                    var running = Scene.Running;
                    Scene.Running = scene;
                    try
                    {
                        scene.NavigatedTo();
                    }
                    finally
                    {
                        Scene.Running = running;
                    }
                }
            }
        }
    }

    public class Timer
    {
        internal Timer(TimeSpan interval, Action action, bool looped, Scene owner)
        {
            this.Interval = interval;
            this.Action = action;
            this.Looped = looped;
            this.Owner = owner;
        }

        internal TimeSpan Interval { get; }

        internal Action Action { get; }

        internal bool Looped { get; }

        internal Scene Owner { get; }

        internal TimeSpan Elapsed { get; set; }
    }

    /// <summary>
    /// Timers run their action on the game thread after their interval of game time, once unless
    /// looped. A timer belongs to the given scene, else to the scene whose code created it (none when
    /// it was created off the frame loop), and is dropped with it.
    /// </summary>
    public class TimerFactory
    {
        private readonly List<Timer> timers = new List<Timer>();

        public Timer CreateTimer(TimeSpan interval, Action action, bool looped = false, Scene ownerScene = null)
        {
            var timer = new Timer(interval, action, looped, ownerScene ?? Scene.Running);
            lock (this.timers)
            {
                this.timers.Add(timer);
            }

            return timer;
        }

        internal void Advance(TimeSpan elapsed)
        {
            Timer[] running;
            lock (this.timers)
            {
                running = this.timers.ToArray();
            }

            foreach (var timer in running)
            {
                timer.Elapsed += elapsed;
                if (timer.Elapsed < timer.Interval)
                {
                    continue;
                }

                if (timer.Looped)
                {
                    timer.Elapsed -= timer.Interval;
                }
                else
                {
                    lock (this.timers)
                    {
                        this.timers.Remove(timer);
                    }
                }

                timer.Action();
            }
        }

        internal void Drop(Scene scene)
        {
            lock (this.timers)
            {
                this.timers.RemoveAll(t => t.Owner == scene);
            }
        }
    }

    /// <summary>
    /// Each value is kept in a file under the device's data folder, written with the DataContract
    /// serializer; the generic forms use the type's name as the key.
    /// </summary>
    public class Storage
    {
        private static readonly object Sync = new object();

        private readonly string folder = StandIn.Host.DataFolder;

        private readonly List<Type> knownTypes = new List<Type>();

        public void SetKnownTypes(IEnumerable<Type> types)
        {
            lock (Sync)
            {
                this.knownTypes.AddRange(types);
            }
        }

        public bool Exists(string key)
        {
            return File.Exists(this.PathOf(key));
        }

        public bool Exists<T>()
        {
            return this.Exists(typeof(T).Name);
        }

        public T Read<T>()
        {
            return this.Read<T>(typeof(T).Name);
        }

        public T Read<T>(string key)
        {
            lock (Sync)
            {
                using (var stream = File.OpenRead(this.PathOf(key)))
                {
                    return (T)new DataContractSerializer(typeof(T), this.knownTypes).ReadObject(stream);
                }
            }
        }

        public void Write<T>(T value)
        {
            this.Write(typeof(T).Name, value);
        }

        public void Write<T>(string key, T value)
        {
            lock (Sync)
            {
                Directory.CreateDirectory(this.folder);
                using (var writer = XmlWriter.Create(this.PathOf(key), new XmlWriterSettings { Indent = true }))
                {
                    new DataContractSerializer(typeof(T), this.knownTypes).WriteObject(writer, value);
                }
            }

            StandIn.Events.Report("storage", "wrote " + key);
        }

        private string PathOf(string key)
        {
            return Path.Combine(this.folder, key + ".xml");
        }
    }

    /// <summary>
    /// Keeps its track and state and reports each change.
    /// </summary>
    public class MusicPlayer
    {
        private MusicInfo music;

        private bool isPlaying;

        public bool IsRepeat { get; set; }

        public float Volume { get; set; } = 1;

        internal bool IsPlaying => this.isPlaying;

        public void Play(MusicInfo music)
        {
            StandIn.Host.RequireAsset(music.Path);
            this.music = music;
            this.isPlaying = true;
            StandIn.Events.Report("music", "playing " + music.Path);
        }

        public void Pause()
        {
            if (this.isPlaying)
            {
                this.isPlaying = false;
                StandIn.Events.Report("music", "paused");
            }
        }

        public void Resume()
        {
            if (!this.isPlaying && this.music != null)
            {
                this.isPlaying = true;
                StandIn.Events.Report("music", "resumed");
            }
        }
    }

    /// <summary>
    /// Reports each sound it is asked to play; the file must exist.
    /// </summary>
    public class SoundPlayer
    {
        private readonly List<SoundBank> banks = new List<SoundBank>();

        public void RegisterSoundBank(SoundBank bank)
        {
            lock (this.banks)
            {
                this.banks.Add(bank);
            }
        }

        public SoundInstance Play(SoundInfo sound)
        {
            StandIn.Host.RequireAsset(sound.Path);
            StandIn.Events.Report("sound", sound.Path);
            return new SoundInstance();
        }
    }
}

namespace WaveEngine.Framework.Sound
{
    using System.Collections.Generic;
    using WaveEngine.Framework.Services;

    public class SoundInfo
    {
        public SoundInfo(string path)
        {
            this.Path = path;
        }

        public string Path { get; }
    }

    public class SoundBank
    {
        private readonly List<SoundInfo> sounds = new List<SoundInfo>();

        public SoundBank(AssetsContainer assets)
        {
        }

        public void Add(SoundInfo sound)
        {
            this.sounds.Add(sound);
        }
    }

    public class SoundInstance
    {
        public float Volume { get; set; } = 1;
    }
}

namespace WaveEngine.Framework.Threading
{
    using System;
    using System.Threading.Tasks;

    public static class WaveBackgroundTask
    {
        public static Task Run(Action action)
        {
            return Task.Run(action);
        }
    }
}
