/*
 * Stand-in for the phone the app runs on. A Phone is one start of the app: it writes the given
 * settings into the phone's settings store, starts the app's process and taps its launcher icon
 * (the activity marked MainLauncher in ZalnoRa.Droid). Then each command is what a user does on the
 * screen. The phone has one UI thread: while a command runs, the calling thread pumps the app's
 * main looper (as its SynchronizationContext) until the app's work has settled, that is no message
 * is waiting, no HTTP request of the app is in flight, and nothing more arrives within a short
 * grace period. Start and Run return what the phone printed meanwhile ("[browser] ..", "[open] ..",
 * "[share] ..", crashes), then the screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.Tracing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Com.OneSignal;
using Newtonsoft.Json;
using Plugin.Settings;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using ZXing.Net.Mobile.Forms;

namespace PhoneStandIn
{
    public sealed partial class Phone : IDisposable
    {
        static readonly TimeSpan Grace = TimeSpan.FromMilliseconds(400);
        static readonly TimeSpan TimeLimit = TimeSpan.FromSeconds(30);

        readonly ActivityThread thread;
        readonly HttpRequests http = new HttpRequests();

        public Phone(IDictionary<string, string> settings = null)
        {
            // The phone's locale: the app's own casing and formatting run in tr-TR, never in the
            // invariant culture of this machine's C locale.
            CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo("tr-TR");
            foreach (var setting in settings ?? new Dictionary<string, string>())
                CrossSettings.Current.AddOrUpdateValue(setting.Key, setting.Value);

            FreshProcess();
            thread = new ActivityThread(Assembly.Load("ZalnoRa.Droid"));
        }

        /// <summary>
        /// Taps the launcher icon; returns what was printed and the first screen.
        /// </summary>
        public string Start() => Do(thread.Launch);

        /// <summary>
        /// Runs one command; returns what was printed while it ran, then the screen.
        /// </summary>
        public string Run(string command) => Do(() => Execute(command.Trim()));

        public void Dispose()
        {
            http.Dispose();
        }

        /// <summary>
        /// What a new process of the app would have fresh: no Application, no messaging
        /// subscribers, no popups, no dependencies registered, a new ticker.
        /// </summary>
        static void FreshProcess()
        {
            Xamarin.Forms.Application.ClearCurrent();
            typeof(MessagingCenter).GetMethod("ClearSubscribers", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            var popups = PopupNavigation.Instance;
            foreach (var field in popups.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                (field.GetValue(popups) as IList)?.Clear();
            var dependencies = typeof(DependencyService);
            dependencies.GetField("s_initialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            ((IList)dependencies.GetField("DependencyTypes", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
            ((IDictionary)dependencies.GetField("DependencyImplementations", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
            Ticker.SetDefault(null);
        }

        string Do(Action action)
        {
            var console = Console.Out;
            var context = SynchronizationContext.Current;
            var output = new StringWriter();
            Console.SetOut(output);
            SynchronizationContext.SetSynchronizationContext(thread.Looper);
            try
            {
                Report(action);
                Settle();
                string screen = null;
                Report(() => screen = Screen());
                return output + screen;
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
                Console.SetOut(console);
            }
        }

        /// <summary>
        /// An exception the app does not catch would end its process; here it is printed and the
        /// phone goes on.
        /// </summary>
        static void Report(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null)
                    e = e.InnerException;
                var at = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
                Console.WriteLine("[crash] " + e.GetType().Name + ": " + e.Message + (at == null ? "" : " (" + at + ")"));
            }
        }

        void Settle()
        {
            var looper = thread.Looper;
            var clock = Stopwatch.StartNew();
            while (clock.Elapsed < TimeLimit)
            {
                var message = looper.Next(TimeSpan.Zero);
                if (message == null)
                {
                    Report(looper.RaiseIdle);
                    message = looper.Next(TimeSpan.Zero);
                }
                if (message == null)
                {
                    if (http.InFlight > 0)
                    {
                        message = looper.Next(TimeSpan.FromMilliseconds(20));
                    }
                    else
                    {
                        message = looper.Next(Grace);
                        if (message == null && http.InFlight <= 0)
                            return;
                    }
                }
                if (message != null)
                    Report(message);
            }
            Console.WriteLine("[busy] the app did not settle within " + TimeLimit.TotalSeconds + " s");
        }

        void Execute(string command)
        {
            var space = command.IndexOf(' ');
            var verb = space < 0 ? command : command.Substring(0, space);
            var rest = space < 0 ? "" : command.Substring(space + 1).Trim();
            var activity = thread.TopActivity;

            if (verb == "")
                return;
            if (verb == "notify")
            {
                Dictionary<string, object> data;
                try
                {
                    data = JsonConvert.DeserializeObject<Dictionary<string, object>>(rest);
                }
                catch (JsonException)
                {
                    data = null;
                }
                if (data == null)
                    Console.WriteLine("! notify needs a JSON object");
                else
                    OneSignal.Current.OpenNotification(data);
                return;
            }
            if (activity == null || Xamarin.Forms.Application.Current?.MainPage == null)
            {
                Console.WriteLine("! the app is not running");
                return;
            }
            if (verb == "quit")
            {
                while (thread.TopActivity != null)
                    thread.TopActivity.Finish();
                return;
            }
            var dialog = thread.Dialogs.LastOrDefault();
            if (verb == "back")
            {
                if (dialog != null)
                    dialog.Cancel();
                else
                    activity.OnBackPressed();
                return;
            }
            if (verb == "answer")
            {
                if (dialog == null || !dialog.Buttons.Contains(rest))
                    Console.WriteLine("! no dialog button " + rest);
                else
                    dialog.Click(rest);
                return;
            }
            if (dialog != null)
            {
                Console.WriteLine("! a dialog is open: answer it first");
                return;
            }

            switch (verb)
            {
                case "tap":
                    Tap(rest);
                    break;
                case "type":
                    Type(rest);
                    break;
                case "search":
                    Search(rest);
                    break;
                case "toggle":
                    Toggle(rest);
                    break;
                case "pick":
                    Pick(rest);
                    break;
                case "row":
                    Row(rest);
                    break;
                case "swipe":
                    Swipe(rest);
                    break;
                case "pull":
                    Pull(rest);
                    break;
                case "link":
                    Link(rest);
                    break;
                case "menu":
                    var flyout = Chain().OfType<FlyoutPage>().LastOrDefault();
                    if (flyout == null)
                        Console.WriteLine("! no side menu here");
                    else
                        flyout.IsPresented = true;
                    break;
                case "scan":
                    if (Chain().Last() is ZXingScannerPage scanner)
                        Task.Run(() => scanner.RaiseScanResult(rest)).Wait();
                    else
                        Console.WriteLine("! no scanner is open");
                    break;
                case "open":
                    Open(rest);
                    break;
                default:
                    Console.WriteLine("! unknown command " + verb);
                    break;
            }
        }

        /// <summary>
        /// The pages from the main page (or the top modal page) to the page on the screen: the
        /// current page of each navigation or tabbed page, and of a flyout page its flyout (the
        /// side menu) when it is presented, else its detail.
        /// </summary>
        List<Page> Chain()
        {
            var main = Xamarin.Forms.Application.Current.MainPage;
            var modals = main.Navigation.ModalStack;
            var page = modals.Count > 0 ? modals[modals.Count - 1] : main;
            var chain = new List<Page>();
            while (page != null)
            {
                chain.Add(page);
                page = page is NavigationPage navigation ? navigation.CurrentPage
                    : page is TabbedPage tabbed ? tabbed.CurrentPage
                    : page is FlyoutPage flyout ? (flyout.IsPresented ? flyout.Flyout : flyout.Detail)
                    : null;
            }
            return chain;
        }

        /// <summary>
        /// What a finger can reach: the top popup when one is open, else the page on the screen.
        /// </summary>
        Page Reachable()
        {
            var popups = PopupNavigation.Instance.PopupStack;
            return popups.Count > 0 ? popups[popups.Count - 1] : Chain().Last();
        }

        void Open(string rest)
        {
            var words = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var type = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)
                .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } })
                .FirstOrDefault(t => words.Length > 0 && t.Name == words[0] && typeof(Page).IsAssignableFrom(t));
            if (type == null)
            {
                Console.WriteLine("! no page " + rest);
                return;
            }
            var args = words.Skip(1).Select(w => int.TryParse(w, out var n) ? (object)n : w).ToArray();
            var constructor = type.GetConstructors().FirstOrDefault(c => c.GetParameters().Length == args.Length
                && c.GetParameters().Zip(args, (p, a) => p.ParameterType.IsInstanceOfType(a) || (a is int && p.ParameterType == typeof(double))).All(ok => ok));
            if (constructor == null)
            {
                Console.WriteLine("! no constructor of " + type.Name + " takes " + args.Length + " such arguments");
                return;
            }
            var parameters = constructor.GetParameters();
            var page = (Page)constructor.Invoke(args.Select((a, i) => parameters[i].ParameterType == typeof(double) ? Convert.ToDouble(a) : a).ToArray());
            if (page is PopupPage popup)
                PopupNavigation.Instance.PushAsync(popup);
            else
                (Chain().OfType<NavigationPage>().LastOrDefault()?.Navigation ?? Xamarin.Forms.Application.Current.MainPage.Navigation).PushAsync(page);
        }

        void Link(string url)
        {
            var webView = Elements(Reachable()).OfType<WebView>().LastOrDefault();
            if (webView == null)
                Console.WriteLine("! no web view here");
            else
                ((FormsAppCompatActivity)thread.TopActivity).Navigate(webView, url);
        }
    }

    /// <summary>
    /// Counts the app's HTTP requests in flight, from HttpClient's own events: a request stops
    /// once its response has been read in full.
    /// </summary>
    sealed class HttpRequests : EventListener
    {
        int inFlight;

        public int InFlight => Volatile.Read(ref inFlight);

        protected override void OnEventSourceCreated(EventSource source)
        {
            if (source.Name == "System.Net.Http")
                EnableEvents(source, EventLevel.Informational);
        }

        protected override void OnEventWritten(EventWrittenEventArgs e)
        {
            if (e.EventName == "RequestStart")
                Interlocked.Increment(ref inFlight);
            else if (e.EventName == "RequestStop")
                Interlocked.Decrement(ref inFlight);
        }
    }
}
