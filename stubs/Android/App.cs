/*
 * Stand-in for the Android app model of Mono.Android (Android.App, Android.Content, Android.OS):
 * the app's process (ActivityThread) with its main thread's queue (Looper), its Application context
 * and its stack of activities. StartActivity creates the target activity on the main thread and
 * runs OnCreate, then OnResume; Finish takes it off the stack. The package manager answers from the
 * head's AndroidManifest.xml, copied beside the program.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }

    public enum Result
    {
        Canceled = 0,
        Ok = -1
    }

    /// <summary>
    /// The app's process: made once for each start of the app from the phone's launcher.
    /// </summary>
    public sealed class ActivityThread
    {
        readonly Assembly app;
        readonly List<Activity> activities = new List<Activity>();
        readonly List<AlertDialog> dialogs = new List<AlertDialog>();

        public ActivityThread(Assembly app)
        {
            this.app = app;
            Looper = new Looper();
            Application = new Application();
            Current = this;
            Com.OneSignal.OneSignal.Reset();
        }

        public static ActivityThread Current { get; private set; }

        public Looper Looper { get; }

        public Application Application { get; }

        public Activity TopActivity => activities.LastOrDefault();

        /// <summary>
        /// Dialogs on the screen, the top one last.
        /// </summary>
        public IReadOnlyList<AlertDialog> Dialogs => dialogs.ToList();

        /// <summary>
        /// The permissions the user has granted the app.
        /// </summary>
        internal HashSet<string> Granted { get; } = new HashSet<string>();

        /// <summary>
        /// What the launcher icon does: starts the activity marked MainLauncher.
        /// </summary>
        public void Launch()
        {
            var launcher = app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            Application.StartActivity(new Intent(Application, launcher));
        }

        internal void StartActivity(Intent intent)
        {
            Looper.Post(() =>
            {
                var activity = (Activity)Activator.CreateInstance(intent.Component);
                activity.Intent = intent;
                activities.Add(activity);
                activity.PerformCreate();
                activity.PerformResume();
            });
        }

        internal void Finish(Activity activity)
        {
            activities.Remove(activity);
        }

        internal void Show(AlertDialog dialog) => dialogs.Add(dialog);

        internal void Dismiss(AlertDialog dialog) => dialogs.Remove(dialog);
    }

    public class Application : Context
    {
        public static Context Context => ActivityThread.Current.Application;
    }

    public class Activity : Context
    {
        public Intent Intent { get; set; }

        public void SetTheme(int resid)
        {
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnNewIntent(Intent intent)
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }

        /// <summary>
        /// The back button: by default the activity closes.
        /// </summary>
        public virtual void OnBackPressed()
        {
            Finish();
        }

        public virtual void Finish()
        {
            ActivityThread.Current.Finish(this);
        }

        internal void PerformCreate() => OnCreate(null);

        internal void PerformResume() => OnResume();
    }

    /// <summary>
    /// A dialog on the screen (a Forms alert or action sheet): the user taps one of its buttons,
    /// or the back button cancels it.
    /// </summary>
    public class AlertDialog
    {
        readonly Action<string> click;
        readonly Action cancel;

        internal AlertDialog(string title, string message, IEnumerable<string> buttons, Action<string> click, Action cancel)
        {
            Title = title;
            Message = message;
            Buttons = buttons.Where(b => b != null).ToList();
            this.click = click;
            this.cancel = cancel;
            ActivityThread.Current.Show(this);
        }

        public string Title { get; }
        public string Message { get; }
        public IReadOnlyList<string> Buttons { get; }

        public void Click(string button)
        {
            ActivityThread.Current.Dismiss(this);
            click(button);
        }

        public void Cancel()
        {
            ActivityThread.Current.Dismiss(this);
            cancel();
        }
    }
}

namespace Android.Content
{
    public class Context
    {
        static PackageManager packageManager;

        public Resources Resources { get; } = new Resources();

        public PackageManager PackageManager => packageManager ?? (packageManager = new PackageManager(Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml")));

        public string PackageName => PackageManager.PackageName;

        public void StartActivity(Intent intent)
        {
            App.ActivityThread.Current.StartActivity(intent);
        }
    }

    public class Intent
    {
        public Intent(Context packageContext, Type type)
        {
            Component = type;
        }

        public Type Component { get; }

        /// <summary>
        /// Null until an extra is put.
        /// </summary>
        public Bundle Extras { get; private set; }

        public Net.Uri Data { get; set; }

        public Intent PutExtra(string name, string value)
        {
            (Extras ?? (Extras = new Bundle())).PutString(name, value);
            return this;
        }

        public Intent PutExtra(string name, bool value)
        {
            (Extras ?? (Extras = new Bundle())).PutBoolean(name, value);
            return this;
        }

        public Intent PutExtras(Intent src)
        {
            if (src.Extras != null)
                (Extras ?? (Extras = new Bundle())).PutAll(src.Extras);
            return this;
        }

        public string GetStringExtra(string name) => Extras?.GetString(name);

        public bool GetBooleanExtra(string name, bool defaultValue) => Extras == null ? defaultValue : Extras.GetBoolean(name, defaultValue);
    }
}

namespace Android.Content.Res
{
    public class Resources
    {
        /// <summary>
        /// A 1080 x 1920 phone screen at density 3.0 (360 x 640 dp).
        /// </summary>
        public Util.DisplayMetrics DisplayMetrics { get; } = new Util.DisplayMetrics { WidthPixels = 1080, HeightPixels = 1920, Density = 3f };
    }
}

namespace Android.Util
{
    public class DisplayMetrics
    {
        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }
        public float Density { get; set; }
    }
}

namespace Android.Content.PM
{
    public enum LaunchMode
    {
        SingleTop = 1
    }

    [Flags]
    public enum ConfigChanges
    {
        Locale = 0x0004,
        Orientation = 0x0080,
        ScreenSize = 0x0400
    }

    public enum ScreenOrientation
    {
        Portrait = 1
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }

    [Flags]
    public enum PackageInfoFlags
    {
    }

    public class PackageInfo
    {
        public string VersionName { get; set; }
        public int VersionCode { get; set; }
    }

    /// <summary>
    /// Reads the installed package's AndroidManifest.xml.
    /// </summary>
    public class PackageManager
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        readonly XElement manifest;

        internal PackageManager(string manifestPath)
        {
            manifest = XDocument.Load(manifestPath).Root;
        }

        internal string PackageName => (string)manifest.Attribute("package");

        internal bool Declares(string permission) =>
            manifest.Elements("uses-permission").Any(e => (string)e.Attribute(android + "name") == permission);

        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            return new PackageInfo
            {
                VersionName = (string)manifest.Attribute(android + "versionName"),
                VersionCode = (int)manifest.Attribute(android + "versionCode")
            };
        }
    }
}

namespace Android.OS
{
    public class Bundle
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public void PutString(string key, string value) => values[key] = value;

        public void PutBoolean(string key, bool value) => values[key] = value;

        public void PutAll(Bundle bundle)
        {
            foreach (var pair in bundle.values)
                values[pair.Key] = pair.Value;
        }

        public string GetString(string key) => values.TryGetValue(key, out var value) ? value as string : null;

        public bool GetBoolean(string key, bool defaultValue) => values.TryGetValue(key, out var value) && value is bool b ? b : defaultValue;
    }

    /// <summary>
    /// The main thread's message queue. The phone pumps it on one thread with the looper as that
    /// thread's SynchronizationContext, so posted work and async continuations run there one at a
    /// time, in order. When it runs dry the phone raises Idle, when the platform draws the screen.
    /// </summary>
    public sealed class Looper : SynchronizationContext
    {
        readonly Queue<Action> queue = new Queue<Action>();

        public static Looper MainLooper => App.ActivityThread.Current?.Looper;

        public event Action Idle;

        public override void Post(SendOrPostCallback d, object state) => Post(() => d(state));

        public override void Send(SendOrPostCallback d, object state)
        {
            if (Current == this)
            {
                d(state);
                return;
            }
            using (var done = new ManualResetEventSlim())
            {
                Post(() =>
                {
                    try { d(state); }
                    finally { done.Set(); }
                });
                done.Wait();
            }
        }

        public void Post(Action action)
        {
            lock (queue)
            {
                queue.Enqueue(action);
                Monitor.PulseAll(queue);
            }
        }

        /// <summary>
        /// Takes the next message, waiting up to timeout for one; null when none came.
        /// </summary>
        public Action Next(TimeSpan timeout)
        {
            lock (queue)
            {
                if (queue.Count == 0)
                    Monitor.Wait(queue, timeout);
                return queue.Count == 0 ? null : queue.Dequeue();
            }
        }

        public void RaiseIdle() => Idle?.Invoke();
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
    }
}

namespace Android.Webkit
{
    public interface IValueCallback
    {
        void OnReceiveValue(Java.Lang.Object value);
    }
}

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string Camera = "android.permission.CAMERA";
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }
}
