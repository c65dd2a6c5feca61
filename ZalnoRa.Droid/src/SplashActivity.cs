/*
 * The launcher activity: it starts MainActivity with the extras it was started with, so a
 * notification's id or url reaches MainActivity's intent, and then closes.
 */
using Android.App;
using Android.Content;
using Android.OS;

namespace ZalnoRa.Droid
{
    [Activity(Label = "DORBEZA", Icon = "@drawable/icon", Theme = "@style/MyTheme", MainLauncher = true)]
    public class SplashActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            StartActivity(new Intent(this, typeof(MainActivity)).PutExtras(Intent));
            Finish();
        }
    }
}
