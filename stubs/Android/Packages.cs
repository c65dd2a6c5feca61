/*
 * Stand-in for the Android halves of the packages the app's Forms code uses: Rg.Plugins.Popup
 * (Popup.Init and the back button while a popup is open), PanCardView (CardsViewRenderer), ZXing.Net
 * .Mobile (Platform.Init and its permission handler) and Xamarin.Essentials (Platform.Init and its
 * permission handler). Their Forms halves are in the package stand-ins beside this one; nothing
 * here needs the activity, and no permission request of theirs is ever left waiting.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Rg.Plugins.Popup.Services;

namespace Rg.Plugins.Popup
{
    public static class Popup
    {
        public static void Init(Context context, Bundle bundle)
        {
        }

        /// <summary>
        /// True when a popup is open (the caller then closes it); otherwise runs the activity's
        /// own back handling.
        /// </summary>
        public static bool SendBackPressed(Action backPressedHandler = null)
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
                return true;
            backPressedHandler?.Invoke();
            return false;
        }
    }
}

namespace PanCardView.Droid
{
    public class CardsViewRenderer
    {
        public static void Preserve()
        {
        }
    }
}

namespace ZXing.Net.Mobile.Forms.Android
{
    public static class Platform
    {
        public static void Init()
        {
        }
    }
}

namespace ZXing.Net.Mobile.Android
{
    public static class PermissionsHandler
    {
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }
    }
}

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static void Init(Activity activity, Bundle bundle)
        {
        }

        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }
    }
}
