// Stand-in for WaveEngine 2.x: WaveEngine.Adapter, the engine's Android activity base. It sets the
// content view from LayoutId, calls Initialize once the activity is created and running (after its
// first OnResume, as the engine's surface would), and the device's frames call Update and Draw.
namespace WaveEngine.Adapter
{
    using System;
    using Android.App;
    using Android.OS;
    using WaveEngine.Common;

    public abstract class Application : Activity, IApplication
    {
        private bool isInitialized;

        public bool FullScreen { get; set; }

        public int LayoutId { get; set; }

        public abstract void Initialize();

        public abstract void Update(TimeSpan elapsedTime);

        public abstract void Draw(TimeSpan elapsedTime);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            this.SetContentView(this.LayoutId);
        }

        protected override void OnPostResume()
        {
            base.OnPostResume();
            if (!this.isInitialized)
            {
                this.isInitialized = true;
                this.Initialize();
            }
        }
    }
}
