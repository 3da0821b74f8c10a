// The device's phone: launches the game's launcher activity the way Android would, runs its frames,
// delivers touches and keys, the back key, and the app leaving or returning to the front.
namespace Device
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using Android.App;
    using Android.Views;
    using WaveEngine.Common.Input;
    using WaveEngine.Common.Math;
    using WaveEngine.Framework.Services;

    public class Phone
    {
        /// <summary>
        /// Sixty frames per second.
        /// </summary>
        public static readonly TimeSpan FrameTime = TimeSpan.FromTicks(TimeSpan.TicksPerSecond / 60);

        private readonly Queue<(KeyboardState Keys, TouchLocation[] Touches)> input = new Queue<(KeyboardState, TouchLocation[])>();

        private readonly bool realTime;

        private readonly Stopwatch clock = Stopwatch.StartNew();

        private TimeSpan lastFrame;

        /// <summary>
        /// With realTime, frames run at their real pace and get the real elapsed time; without it they
        /// run at once, each one a sixtieth of a second of game time.
        /// </summary>
        public Phone(int screenWidth, int screenHeight, string dataFolder, bool realTime)
        {
            StandIn.Host.Configure(screenWidth, screenHeight, dataFolder);
            this.realTime = realTime;
        }

        public WaveEngine.Adapter.Application Activity { get; private set; }

        public bool IsFinished => this.Activity.IsFinishing;

        /// <summary>
        /// Creates the activity marked MainLauncher, then OnCreate, OnResume (after which the adapter
        /// calls Initialize) and window focus.
        /// </summary>
        public void Launch()
        {
            var launcher = Assembly.Load("Last_Move").GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            this.Activity = (WaveEngine.Adapter.Application)Activator.CreateInstance(launcher);
            this.Activity.PerformCreate(null);
            this.Activity.PerformResume();
            this.Activity.OnWindowFocusChanged(true);
            this.lastFrame = this.clock.Elapsed;
        }

        /// <summary>
        /// Runs frames for the given time.
        /// </summary>
        public void Wait(int milliseconds)
        {
            int frames = (int)Math.Ceiling(milliseconds / FrameTime.TotalMilliseconds);
            for (int i = 0; i < frames; i++)
            {
                this.Frame();
            }
        }

        /// <summary>
        /// Runs frames until the condition holds, at their real pace, for at most the given time.
        /// </summary>
        public bool WaitUntil(Func<bool> condition, int milliseconds)
        {
            var end = this.clock.Elapsed + TimeSpan.FromMilliseconds(milliseconds);
            while (!condition())
            {
                if (this.clock.Elapsed > end)
                {
                    return false;
                }

                this.Frame();
                if (!this.realTime)
                {
                    Thread.Sleep(FrameTime);
                }
            }

            return true;
        }

        /// <summary>
        /// A touch pressed at the point, released there on the next frame, gone the frame after.
        /// </summary>
        public void Tap(float x, float y)
        {
            var point = new Vector2(x, y);
            this.Touch(TouchLocationState.Pressed, point);
            this.Touch(TouchLocationState.Released, point);
            this.RunInput();
        }

        /// <summary>
        /// Pressed at the start, moved in a few frames to the end, released there, then gone.
        /// </summary>
        public void Swipe(float x1, float y1, float x2, float y2)
        {
            const int Steps = 4;
            var from = new Vector2(x1, y1);
            var to = new Vector2(x2, y2);
            this.Touch(TouchLocationState.Pressed, from);
            for (int i = 1; i <= Steps; i++)
            {
                this.Touch(TouchLocationState.Moved, from + ((to - from) * ((float)i / Steps)));
            }

            this.Touch(TouchLocationState.Released, to);
            this.RunInput();
        }

        /// <summary>
        /// A key (Up, Down, Left, Right, Space, S, F, J) down for one frame, then up.
        /// </summary>
        public void Key(string name)
        {
            var keys = default(KeyboardState);
            var field = typeof(KeyboardState).GetField(name) ?? throw new ArgumentException("Unknown key: " + name);
            object boxed = keys;
            field.SetValue(boxed, ButtonState.Pressed);
            this.input.Enqueue(((KeyboardState)boxed, new TouchLocation[0]));
            this.RunInput();
        }

        public void Back()
        {
            this.Activity.OnKeyDown(Keycode.Back, new KeyEvent());
            if (this.Activity.IsFinishing)
            {
                this.Pause();
            }
        }

        /// <summary>
        /// The app leaves the front: it loses the window focus, then pauses; no frame runs until it
        /// resumes.
        /// </summary>
        public void Pause()
        {
            if (this.Activity.IsResumed)
            {
                this.Activity.OnWindowFocusChanged(false);
                this.Activity.PerformPause();
            }
        }

        public void Resume()
        {
            if (!this.Activity.IsResumed && !this.Activity.IsFinishing)
            {
                this.Activity.PerformResume();
                this.Activity.OnWindowFocusChanged(true);
            }
        }

        /// <summary>
        /// Runs one frame: the queued input of this frame, then the activity's Update and Draw.
        /// </summary>
        public void Frame()
        {
            var elapsed = FrameTime;
            if (this.realTime)
            {
                var next = this.lastFrame + FrameTime;
                var wait = next - this.clock.Elapsed;
                if (wait > TimeSpan.Zero)
                {
                    Thread.Sleep(wait);
                }

                var now = this.clock.Elapsed;
                elapsed = now - this.lastFrame;
                this.lastFrame = now;
            }

            var (keys, touches) = this.input.Count > 0 ? this.input.Dequeue() : (default(KeyboardState), new TouchLocation[0]);
            if (!this.Activity.IsResumed)
            {
                return;
            }

            WaveServices.Input.KeyboardState = keys;
            WaveServices.Input.TouchPanelState = new TouchPanelState(touches);
            this.Activity.Update(elapsed);
            this.Activity.Draw(elapsed);
        }

        private void Touch(TouchLocationState state, Vector2 position)
        {
            this.input.Enqueue((default(KeyboardState), new[] { new TouchLocation { Id = 1, State = state, Position = position } }));
        }

        /// <summary>
        /// Runs the frames of the queued input, one more in which it is gone, and the next, in which the
        /// engine raises a touch's release.
        /// </summary>
        private void RunInput()
        {
            while (this.input.Count > 0)
            {
                this.Frame();
            }

            this.Frame();
            this.Frame();
        }
    }
}
