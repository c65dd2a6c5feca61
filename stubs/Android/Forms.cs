/*
 * Stand-in for Xamarin.Forms on Android (Xamarin.Forms.Platform.Android): Forms.Init and
 * FormsAppCompatActivity, which runs a Forms Application in an activity. Forms.Init gives Forms its
 * platform services (the main thread is the looper's; timers post to it; animations finish at once,
 * as with the phone's animations turned off; an opened uri is printed as "[open] uri"), and shows
 * page alerts and action sheets as dialogs. Where the renderers would draw, the activity does what
 * the app can see of drawing: each time the main thread goes idle the pages on the screen are
 * enabled and get Appearing (those gone get Disappearing), and a WebView on the screen loads its
 * Source, raising Navigating (which may cancel) and Navigated.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static void Init(global::Android.Content.Context activity, global::Android.OS.Bundle bundle)
        {
            // Always a phone in this stub, unlike Forms, which picks Tablet when the screen's
            // smallest width is 600 dp or more.
            Device.SetIdiom(TargetIdiom.Phone);
            Device.PlatformServices = new AndroidPlatformServices();
            Device.Info = new AndroidDeviceInfo(activity.Resources.DisplayMetrics);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();

            MessagingCenter.Subscribe<Page, AlertArguments>(activity, Page.AlertSignalName, (page, args) =>
                new global::Android.App.AlertDialog(args.Title, args.Message, new[] { args.Accept, args.Cancel },
                    button => args.SetResult(button == args.Accept), () => args.SetResult(false)));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(activity, Page.ActionSheetSignalName, (page, args) =>
                new global::Android.App.AlertDialog(args.Title, null, new[] { args.Destruction }.Concat(args.Buttons ?? Enumerable.Empty<string>()).Concat(new[] { args.Cancel }),
                    args.SetResult, () => args.SetResult(null)));
        }

        class AndroidPlatformServices : IPlatformServices
        {
            static global::Android.OS.Looper Looper => global::Android.OS.Looper.MainLooper;

            public bool IsInvokeRequired => SynchronizationContext.Current != Looper;

            /// <summary>
            /// Always Light in this stub, unlike Forms, which follows the device's night mode
            /// setting.
            /// </summary>
            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            public string RuntimePlatform => Device.Android;

            public void BeginInvokeOnMainThread(Action action) => Looper.Post(action);

            public Ticker CreateTicker() => new AnimationsOffTicker();

            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

            public string GetHash(string input) => GetMD5Hash(input);

            public string GetMD5Hash(string input)
            {
                using (var md5 = MD5.Create())
                    return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
            }

            /// <summary>
            /// Fixed sizes that ignore targetElementType and useOldSizes, unlike Forms on Android,
            /// which takes most named sizes from the device's text appearances.
            /// </summary>
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
            {
                switch (size)
                {
                    case NamedSize.Micro: return 10;
                    case NamedSize.Small: return 14;
                    case NamedSize.Medium: return 17;
                    case NamedSize.Large: return 22;
                    case NamedSize.Header: return 96;
                    case NamedSize.Title: return 24;
                    case NamedSize.Subtitle: return 16;
                    case NamedSize.Caption: return 12;
                    default: return 14;
                }
            }

            public Color GetNamedColor(string name) => Color.Default;

            /// <summary>
            /// The cancellation token is ignored in this stub, unlike Forms, which passes it on so
            /// the download can be cancelled.
            /// </summary>
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => new HttpClient().GetStreamAsync(uri);

            public IIsolatedStorageFile GetUserStoreForApplication() => new AppStorage();

            /// <summary>
            /// Forms on Android starts an activity to view the uri; this stub only prints it.
            /// </summary>
            public void OpenUriAction(Uri uri) => Console.WriteLine("[open] " + uri);

            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                var looper = Looper;
                Timer timer = null;
                timer = new Timer(_ => looper.Post(() =>
                {
                    if (callback())
                        timer.Change(interval, Timeout.InfiniteTimeSpan);
                    else
                        timer.Dispose();
                }), null, interval, Timeout.InfiniteTimeSpan);
            }

            public void QuitApplication() => global::Android.App.ActivityThread.Current.TopActivity?.Finish();

            /// <summary>
            /// Always a zero size in this stub, unlike Forms, which measures the view's native
            /// renderer.
            /// </summary>
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(Size.Zero);
        }

        /// <summary>
        /// The app's own files (Forms keeps its image cache there), in a folder under the temp folder.
        /// </summary>
        class AppStorage : IIsolatedStorageFile
        {
            static readonly string root = Path.Combine(Path.GetTempPath(), "ZalnoRa-app-files");

            static string Full(string path) => Path.Combine(root, path);

            public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Full(path)));

            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));

            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
        }

        class AnimationsOffTicker : Ticker
        {
            public override bool SystemEnabled => false;

            protected override void EnableTimer()
            {
            }

            protected override void DisableTimer()
            {
            }
        }

        class AndroidDeviceInfo : DeviceInfo
        {
            readonly global::Android.Util.DisplayMetrics metrics;

            public AndroidDeviceInfo(global::Android.Util.DisplayMetrics metrics)
            {
                this.metrics = metrics;
            }

            public override Size PixelScreenSize => new Size(metrics.WidthPixels, metrics.HeightPixels);

            public override Size ScaledScreenSize => new Size(metrics.WidthPixels / metrics.Density, metrics.HeightPixels / metrics.Density);

            public override double ScalingFactor => metrics.Density;
        }

        class SystemResourcesProvider : ISystemResourcesProvider
        {
            /// <summary>
            /// An empty dictionary in this stub, unlike Forms, whose provider fills in the
            /// Device.Styles entries from the platform's text styles.
            /// </summary>
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        Application application;
        bool started;
        List<Page> shown = new List<Page>();
        readonly Dictionary<WebView, string> webViews = new Dictionary<WebView, string>();

        public static int TabLayoutResource { get; set; }

        public static int ToolbarResource { get; set; }

        protected void LoadApplication(Application application)
        {
            this.application = application;
            global::Android.OS.Looper.MainLooper.Idle += Draw;
        }

        protected override void OnResume()
        {
            base.OnResume();
            if (application == null)
                return;
            if (started)
                application.SendResume();
            else
                application.SendStart();
            started = true;
        }

        /// <summary>
        /// The back button goes to the app's main page first; when nothing there handles it, the
        /// activity closes.
        /// </summary>
        public override void OnBackPressed()
        {
            if (application?.MainPage?.SendBackButtonPressed() == true)
                return;
            base.OnBackPressed();
        }

        public override void Finish()
        {
            global::Android.OS.Looper.MainLooper.Idle -= Draw;
            base.Finish();
        }

        /// <summary>
        /// The address a WebView on the screen shows; "html" for an HtmlWebViewSource.
        /// </summary>
        public string GetUrl(WebView webView) => webViews.TryGetValue(webView, out var url) ? url : null;

        /// <summary>
        /// A link tapped inside the WebView: Navigating, which the page may cancel, then Navigated.
        /// </summary>
        public void Navigate(WebView webView, string url)
        {
            Navigate(webView, new UrlWebViewSource { Url = url }, url, url);
        }

        void Navigate(WebView webView, WebViewSource source, string url, string address)
        {
            var navigating = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, source, url);
            webView.SendNavigating(navigating);
            if (navigating.Cancel)
                return;
            webViews[webView] = address;
            webView.SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, source, url, WebNavigationResult.Success));
        }

        void Load(WebView webView)
        {
            switch (webView.Source)
            {
                case UrlWebViewSource url:
                    Navigate(webView, url, url.Url, url.Url);
                    break;
                case HtmlWebViewSource html:
                    Navigate(webView, html, html.BaseUrl ?? "file:///android_asset/", "html");
                    break;
            }
        }

        /// <summary>
        /// The pages on the screen: the main page (or the top modal page) with the current page of
        /// each navigation or tabbed page in it, the flyout and detail of a flyout page, and the popups.
        /// </summary>
        IEnumerable<Page> Shown()
        {
            var modals = application.MainPage?.Navigation.ModalStack;
            var root = modals != null && modals.Count > 0 ? modals[modals.Count - 1] : application.MainPage;
            return Shown(root).Concat(PopupNavigation.Instance.PopupStack);
        }

        static IEnumerable<Page> Shown(Page page)
        {
            if (page == null)
                yield break;
            yield return page;
            IEnumerable<Page> inner;
            switch (page)
            {
                case NavigationPage navigation:
                    inner = Shown(navigation.CurrentPage);
                    break;
                case TabbedPage tabbed:
                    inner = Shown(tabbed.CurrentPage);
                    break;
                case FlyoutPage flyout:
                    inner = Shown(flyout.Flyout).Concat(Shown(flyout.Detail));
                    break;
                default:
                    inner = Enumerable.Empty<Page>();
                    break;
            }
            foreach (var p in inner)
                yield return p;
        }

        void Draw()
        {
            if (application == null)
                return;
            var now = Shown().ToList();
            foreach (var page in shown.Except(now))
                page.SendDisappearing();
            foreach (var page in now)
            {
                page.IsPlatformEnabled = true;
                page.SendAppearing();
            }
            shown = now;
            foreach (var webView in now.OfType<ContentPage>().SelectMany(p => ((IElementController)p).Descendants()).OfType<WebView>())
            {
                if (webViews.ContainsKey(webView))
                    continue;
                webViews[webView] = null;
                var view = webView;
                view.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == WebView.SourceProperty.PropertyName)
                        global::Android.OS.Looper.MainLooper.Post(() => Load(view));
                };
                if (view.Source != null)
                    global::Android.OS.Looper.MainLooper.Post(() => Load(view));
            }
        }
    }
}
