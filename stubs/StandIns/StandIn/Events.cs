// Stand-in support: where the stand-ins report what they are asked to do (the device prints it) and
// where the phone's settings (screen size, data folder) are kept.
namespace StandIn
{
    using System;
    using System.IO;

    /// <summary>
    /// Every stand-in event is one line that starts with a tag in brackets, e.g. "[scene] MenuScene".
    /// </summary>
    public static class Events
    {
        private static readonly object Sync = new object();

        /// <summary>
        /// Raised once per event, with the whole line.
        /// </summary>
        public static event Action<string> Reported;

        public static void Report(string tag, string text)
        {
            lock (Sync)
            {
                Reported?.Invoke("[" + tag + "] " + text);
            }
        }
    }

    /// <summary>
    /// The phone the game runs on (set by the device): its screen size and the folder its saved data goes to.
    /// </summary>
    public static class Host
    {
        public static int ScreenWidth { get; private set; } = 1080;

        public static int ScreenHeight { get; private set; } = 1920;

        public static string DataFolder { get; private set; } = Path.GetFullPath("data");

        public static void Configure(int screenWidth, int screenHeight, string dataFolder)
        {
            ScreenWidth = screenWidth;
            ScreenHeight = screenHeight;
            DataFolder = Path.GetFullPath(dataFolder);
        }

        /// <summary>
        /// The full path of an asset that must exist; a missing one throws, naming it. Asset paths are
        /// relative to the application's folder, where the game's output puts Content/.
        /// </summary>
        public static string RequireAsset(string path)
        {
            var fullPath = Path.Combine(AppContext.BaseDirectory, path ?? string.Empty);
            if (string.IsNullOrEmpty(path) || !File.Exists(fullPath))
            {
                throw new FileNotFoundException("Asset not found: '" + path + "'", path);
            }

            return fullPath;
        }
    }
}
