/*
 * Stand-in for Java.Lang of Mono.Android and for the permission helpers of the Android support
 * library (Android.Support.V4 ContextCompat and ActivityCompat). A permission request is answered
 * as a user who allows what the manifest declares: the activity gets OnRequestPermissionsResult on
 * the main thread, and CheckSelfPermission answers Granted from then on.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;

namespace Java.Lang
{
    public class Object
    {
        /// <summary>
        /// A Java array of objects, as a value callback is given.
        /// </summary>
        public static implicit operator Object(Object[] value) => new Array { Items = value };

        class Array : Object
        {
            public Object[] Items;
        }
    }

    public sealed class Boolean : Object
    {
        /// <summary>
        /// True only for "true" in any case, as in Java.
        /// </summary>
        public static bool ParseBoolean(string s) => string.Equals(s, "true", StringComparison.OrdinalIgnoreCase);
    }
}

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        public static Permission CheckSelfPermission(Context context, string permission)
        {
            return ActivityThread.Current.Granted.Contains(permission) ? Permission.Granted : Permission.Denied;
        }
    }
}

namespace Android.Support.V4.App
{
    public static class ActivityCompat
    {
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
            var thread = ActivityThread.Current;
            thread.Looper.Post(() =>
            {
                var results = permissions.Select(p => activity.PackageManager.Declares(p) ? Permission.Granted : Permission.Denied).ToArray();
                for (int i = 0; i < permissions.Length; i++)
                {
                    if (results[i] == Permission.Granted)
                        thread.Granted.Add(permissions[i]);
                }
                activity.OnRequestPermissionsResult(requestCode, permissions, results);
            });
        }
    }
}
