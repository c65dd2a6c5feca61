/*
 * The app's version and build numbers for the shared code (MainPage and Wizard): versionName and
 * versionCode of the package, read through the package manager.
 */
using Android.App;
using ZalnoRa.Droid;
using ZalnoRa.ServiceClients;

[assembly: Xamarin.Forms.Dependency(typeof(AppVersionAndBuild))]

namespace ZalnoRa.Droid
{
    public class AppVersionAndBuild : IAppVersionAndBuild
    {
        public string GetVersionNumber()
        {
            var context = Application.Context;
            return context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionName;
        }

        public string GetBuildNumber()
        {
            var context = Application.Context;
            return context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionCode.ToString();
        }
    }
}
