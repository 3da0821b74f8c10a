// Stand-in for Xamarin.Android: Android.App, Android.Content, Android.OS, Android.Runtime and
// Android.Views, as far as the game's activity uses them. The activity's lifecycle is driven by the
// device (stubs/Device) the way Android would drive it.
namespace Android
{
    public sealed class Resource
    {
        public sealed class Style
        {
            public const int ThemeNoTitleBarFullscreen = 16973841;
        }
    }
}

namespace Android.Content
{
    public abstract class Context
    {
    }

    public class Intent
    {
    }
}

namespace Android.Content.PM
{
    using System;

    [Flags]
    public enum ConfigChanges
    {
        Keyboard = 16,
        KeyboardHidden = 32,
        Orientation = 128,
        ScreenLayout = 256,
        UiMode = 512,
        ScreenSize = 1024,
        SmallestScreenSize = 2048,
    }

    public enum LaunchMode
    {
        SingleTask = 2,
    }

    public enum ScreenOrientation
    {
        Portrait = 1,
    }
}

namespace Android.OS
{
    public enum BuildVersionCodes
    {
        P = 28,
    }

    public class Build
    {
        public class VERSION
        {
            /// <summary>
            /// Fixed at P in this stub, whatever device runs the game.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.P;
        }
    }

    public class Bundle
    {
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.Views
{
    using System;

    public enum Keycode
    {
        Back = 4,
    }

    public class KeyEvent
    {
    }

    public enum StatusBarVisibility
    {
    }

    [Flags]
    public enum SystemUiFlags
    {
        LowProfile = 1,
        HideNavigation = 2,
        Immersive = 2048,
        ImmersiveSticky = 4096,
    }

    [Flags]
    public enum WindowManagerFlags
    {
        KeepScreenOn = 128,
    }

    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
    }

    public class View
    {
        public View(string name)
        {
            this.Name = name;
        }

        public string Name { get; }

        public ViewStates Visibility { get; set; }

        public StatusBarVisibility SystemUiVisibility { get; set; }
    }

    public class Window
    {
        public View DecorView { get; } = new View("decor");

        public WindowManagerFlags Flags { get; private set; }

        public void AddFlags(WindowManagerFlags flags)
        {
            // Only records the flags; unlike Android, KeepScreenOn or any other flag has no effect
            // on a window here.
            this.Flags |= flags;
        }
    }
}

namespace Android.App
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Xml.Linq;
    using Android.Content;
    using Android.Content.PM;
    using Android.OS;
    using Android.Views;

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }

        public string Icon { get; set; }

        public string Theme { get; set; }

        public bool MainLauncher { get; set; }

        public ScreenOrientation ScreenOrientation { get; set; }

        public LaunchMode LaunchMode { get; set; }

        public ConfigChanges ConfigurationChanges { get; set; }
    }

    public enum Result
    {
    }

    public class Activity : Context
    {
        private readonly Dictionary<int, View> views = new Dictionary<int, View>();

        public Window Window { get; } = new Window();

        public virtual ScreenOrientation RequestedOrientation { get; set; }

        public int ThemeId { get; private set; }

        public bool IsFinishing { get; private set; }

        public bool IsResumed { get; private set; }

        public View FindViewById(int id)
        {
            return this.views.TryGetValue(id, out var view) ? view : null;
        }

        public virtual void SetTheme(int resid)
        {
            this.ThemeId = resid;
        }

        /// <summary>
        /// Reads res/layout from the application's Resources folder; the layout and view ids are the
        /// ones of the app's own Resource class, as aapt gives them.
        /// </summary>
        public void SetContentView(int layoutResID)
        {
            // Only records a named View for each element with an android:id; unlike Android, no
            // view tree is built, so views have no parents, children or layout attributes.
            var resource = this.GetType().Assembly.GetTypes().First(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);
            var layout = NameOf(resource.GetNestedType("Layout"), layoutResID);
            var document = XDocument.Load(StandIn.Host.RequireAsset(Path.Combine("Resources", "layout", layout + ".xml")));
            XNamespace android = "http://schemas.android.com/apk/res/android";
            this.views.Clear();
            foreach (var element in document.Descendants())
            {
                var id = (string)element.Attribute(android + "id");
                if (id != null)
                {
                    var name = id.Substring(id.IndexOf('/') + 1);
                    var field = resource.GetNestedType("Id").GetField(name);
                    this.views[(int)field.GetRawConstantValue()] = new View(name);
                }
            }
        }

        /// <summary>
        /// Only marks the activity finishing and reports it; Android would go on to pause, stop and
        /// destroy it, which here happens only through the device's own calls.
        /// </summary>
        public void Finish()
        {
            if (!this.IsFinishing)
            {
                this.IsFinishing = true;
                StandIn.Events.Report("activity", "finished");
            }
        }

        public virtual void OnWindowFocusChanged(bool hasFocus)
        {
        }

        /// <summary>
        /// The back key finishes the activity.
        /// </summary>
        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            // Finishes at once on key down, whereas Android's default starts tracking the back key
            // and finishes through onBackPressed when the key is released.
            if (keyCode == Keycode.Back)
            {
                this.Finish();
                return true;
            }

            return false;
        }

        /// <summary>
        /// What Android does to create the activity.
        /// </summary>
        public void PerformCreate(Bundle savedInstanceState)
        {
            this.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// What Android does to bring the activity to the front: OnResume, then OnPostResume.
        /// </summary>
        public void PerformResume()
        {
            this.IsResumed = true;
            this.OnResume();
            this.OnPostResume();
        }

        public void PerformPause()
        {
            this.IsResumed = false;
            this.OnPause();
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnPostResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        private static string NameOf(Type constants, int value)
        {
            return constants.GetFields().First(f => f.IsLiteral && (int)f.GetRawConstantValue() == value).Name;
        }
    }
}
