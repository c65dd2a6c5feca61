/*
 * Hosts the Xamarin.Forms app on Android. OnCreate initializes Forms and its plugins, registers
 * push-notification callbacks and loads App. Opening a notification takes two steps:
 * HandleNotificationOpened only copies payload fields into Settings and sets NotificationReceived,
 * and OnResume then calls ProcessNotification, which clears those fields and pushes the matching
 * page. Intents with extras are routed straight to a page in OnNewIntent, which OnCreate also
 * calls once for the launch intent. OnActivityResult answers the file-chooser callback held in the
 * static UploadMessage.
 */
using System;
using System.Globalization;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using PanCardView.Droid;
using Rg.Plugins.Popup;
using Rg.Plugins.Popup.Services;
using Android.Net;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Xamarin.Forms.Platform.Android;
using Android.Content;
using Android.Webkit;
using ZalnoRa.Utils;
using ZalnoRa.Pages;
using ZalnoRa.Resources;
using ZXing.Net.Mobile.Forms.Android;
using ZXing.Net.Mobile.Android;
using System.Diagnostics;
using Xamarin.Forms;
using Java.Lang;
using Com.OneSignal;

namespace ZalnoRa.Droid
{
    /// <summary>
    /// Portrait only. Locale, orientation and screen-size changes don't recreate the activity. With
    /// SingleTop, a new intent sent to a running instance arrives through OnNewIntent.
    /// </summary>
    [Activity(Label = "DORBEZA", Icon = "@drawable/icon", Theme = "@style/MyTheme", LaunchMode = LaunchMode.SingleTop, MainLauncher = false, ConfigurationChanges = ConfigChanges.Locale | ConfigChanges.Orientation | ConfigChanges.ScreenSize, ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : FormsAppCompatActivity
    {
        /// <summary>
        /// Pending chooser callback; OnActivityResult answers it once and then sets it to null.
        /// </summary>
        public static IValueCallback UploadMessage;

        /// <summary>
        /// Returned in place of a picked file when the chooser result carries no data Intent.
        /// </summary>
        public static Android.Net.Uri mCapturedImageURI;
        /// <summary>
        /// Request code that OnActivityResult checks to recognise a chooser result.
        /// </summary>
        public static int FILECHOOSER_RESULTCODE = 1;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Replaces the theme named in the Activity attribute with MainTheme before any Forms
            // views are built.
            SetTheme(Resource.Style.MainTheme);

            // These layouts must be set before Forms.Init and LoadApplication so that the toolbar
            // and tabs use them.
            FormsAppCompatActivity.TabLayoutResource = Resource.Layout.Tabbar;
            FormsAppCompatActivity.ToolbarResource = Resource.Layout.Toolbar;

            // Forms and the plugins are initialized before LoadApplication, because App may depend
            // on them.
            Xamarin.Forms.Forms.Init(this, bundle);
            CardsViewRenderer.Preserve();

            Popup.Init(this, bundle);

            global::ZXing.Net.Mobile.Forms.Android.Platform.Init();

            global::Xamarin.Essentials.Platform.Init(this, bundle);

            // A notification that arrives while the app is in the foreground is shown as an in-app
            // alert. Opening any notification goes to HandleNotificationOpened.
            OneSignal.Current.StartInit(Settings.OneSignalAppId)
                .InFocusDisplaying(Com.OneSignal.Abstractions.OSInFocusDisplayOption.InAppAlert)
                .HandleNotificationOpened(HandleNotificationOpened)
                .EndInit();

            OneSignal.Current.IdsAvailable(IdsAvailable);

            LoadApplication(new App());
            // Sends the launch intent through the same routing as later intents.
            OnNewIntent(Intent);
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            // Other request codes fall through to the base implementation.
            if (requestCode == FILECHOOSER_RESULTCODE)
            {
                if (null == UploadMessage)
                {
                    return;
                }

                // When data is null, the stored mCapturedImageURI is returned in place of a picked
                // file; a cancelled chooser is answered with null. The callback is then cleared so
                // that it is answered only once.
                Java.Lang.Object result = (data == null) ? mCapturedImageURI : data.Data;
                // Example: result Ok with data null gives a one-element array holding
                // mCapturedImageURI; any other result code gives null.
                UploadMessage.OnReceiveValue(resultCode != Result.Ok ? null : new Android.Net.Uri[] { (Android.Net.Uri)result });

                UploadMessage = null;
                return;
            }

            base.OnActivityResult(requestCode, resultCode, data);
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            // Both permission handlers see every result before the base class does.
            PermissionsHandler.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            global::Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        /// <summary>
        /// Stores the payload only. Navigation waits until OnResume calls ProcessNotification.
        /// </summary>
        private async void HandleNotificationOpened(Com.OneSignal.Abstractions.OSNotificationOpenedResult result)
        {
            var payload = result.notification.payload;

            var additionalData = payload.additionalData;

            if (additionalData != null)
            {
                // Like "url" and "isGroupMessage", "id" is read only when the payload has it.
                if (additionalData.ContainsKey("id"))
                {
                    Settings.MessageId = Convert.ToInt32(additionalData["id"].ToString());
                }

                if (additionalData.ContainsKey("url"))
                {
                    Settings.MessageUrl = additionalData["url"].ToString();
                }

                // Reset on each notification so that a flag left by an earlier message doesn't
                // carry over.
                Settings.IsGroupMessage = false;

                if (additionalData.ContainsKey("isGroupMessage"))
                {
                    // ParseBoolean gives true only for "true", in any case; any other text gives
                    // false.
                    Settings.IsGroupMessage = Java.Lang.Boolean.ParseBoolean(additionalData["isGroupMessage"].ToString());
                }

                Settings.NotificationReceived = true;
            }
        }

        /// <summary>
        /// Keeps the push token and the user id that comes with it.
        /// </summary>
        private void IdsAvailable(string userID, string pushToken)
        {
            Settings.PushToken = pushToken;
            Settings.PushNotificationIdentifier = userID;

            // Subscribers to "NotificationRegistered" receive userID on the main thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                MessagingCenter.Send("NotificationRegistered", "registrationId", userID);
            });
        }

        protected override void OnNewIntent(Intent intent)
        {
            if (intent != null)
            {
                if (intent.Extras != null)
                {
                    // Example: extras with isGroupMessage=true and url set open GroupsPage for
                    // that url, and "id" isn't read.
                    if (intent.GetBooleanExtra("isGroupMessage", false))
                    {
                        Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(new GroupsPage(intent.GetStringExtra("url")));
                    }
                    else
                    {
                        // Convert.ToInt32 of a null string is 0, so extras without "id" cause no
                        // navigation; non-numeric text throws FormatException.
                        if (Convert.ToInt32(intent.GetStringExtra("id")) > 0)
                        {
                            Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(new AnnouncmentsPage(Convert.ToInt32(intent.GetStringExtra("id"))) { Title = AppResources.NavigateBack });
                        }
                    }
                }
            }
        }

        protected override async void OnResume()
        {
            base.OnResume();

            // Pixels divided by density give dp. Example: 1920 px at density 3.0 is 640.
            var heightDP = (int)(Resources.DisplayMetrics.HeightPixels / Resources.DisplayMetrics.Density);
            var widthDP = (int)(Resources.DisplayMetrics.WidthPixels / Resources.DisplayMetrics.Density);

            Settings.ScreenHeight = heightDP;
            Settings.ScreenWidth = widthDP;

            // Runs on each resume, but it acts only when HandleNotificationOpened has set
            // NotificationReceived.
            await ProcessNotification();
        }

        public override async void OnBackPressed()
        {
            // When SendBackPressed returns true, the top popup is popped. The lambda lets
            // SendBackPressed hand the press to the base activity.
            if (Popup.SendBackPressed(() => { base.OnBackPressed(); }))
            {
                await PopupNavigation.Instance.PopAsync(true);
            }
        }

        private void SetCulture()
        {
            // An unknown culture name throws here. The culture is set for this thread and as the
            // default for new threads.
            CultureInfo culture = new CultureInfo(Settings.TwoLetterISOLanguage);

            CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.DefaultThreadCurrentCulture = culture;

            System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
        }

        /// <summary>
        /// Each permission that isn't yet granted is requested on its own, all with request code 1.
        /// </summary>
        private void RequestVelriniaPermissions()
        {
            if (ContextCompat.CheckSelfPermission(Android.App.Application.Context, Android.Manifest.Permission.Camera) != Android.Content.PM.Permission.Granted)
            {
                var permissions = new string[] { Android.Manifest.Permission.Camera };

                ActivityCompat.RequestPermissions(this, permissions, 1);
            }

            if (ContextCompat.CheckSelfPermission(Android.App.Application.Context, Android.Manifest.Permission.ReadExternalStorage) != Android.Content.PM.Permission.Granted)
            {
                var permissions = new string[] { Android.Manifest.Permission.ReadExternalStorage };

                ActivityCompat.RequestPermissions(this, permissions, 1);
            }

            if (ContextCompat.CheckSelfPermission(Android.App.Application.Context, Android.Manifest.Permission.WriteExternalStorage) != Android.Content.PM.Permission.Granted)
            {
                var permissions = new string[] { Android.Manifest.Permission.WriteExternalStorage };

                ActivityCompat.RequestPermissions(this, permissions, 1);
            }
        }

        private async System.Threading.Tasks.Task ProcessNotification()
        {
            // The values are copied to locals and Settings is cleared before any await, so a later
            // resume doesn't open the page again. MessageIdTemp keeps the id.
            if (Settings.NotificationReceived)
            {
                var id = Settings.MessageId;
                var isGroupMessage = Settings.IsGroupMessage;
                var url = Settings.MessageUrl;

                Settings.MessageIdTemp = Settings.MessageId;
                Settings.MessageId = 0;
                Settings.MessageUrl = string.Empty;
                Settings.IsGroupMessage = false;
                Settings.NotificationReceived = false;
                Settings.IsNotification = true;

                // A group message with a non-blank url takes priority. Otherwise a non-zero id
                // opens the announcement.
                if (isGroupMessage && !string.IsNullOrWhiteSpace(url))
                {
                    await Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(new GroupsPage(url));
                }
                else if (id != 0)
                {
                    await Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(new AnnouncmentsPage(id));
                }
            }
        }
    }
}
