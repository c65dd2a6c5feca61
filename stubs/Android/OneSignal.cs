/*
 * Stand-in for the OneSignal push client (Com.OneSignal, SDK 3.x). StartInit ... EndInit keeps the
 * app's handler. IdsAvailable answers on the main thread, as the push service does once the phone
 * is registered, with a user id and push token made once per install and kept in the phone's
 * settings store. A notification the user opens (OpenNotification, which the phone calls) reaches
 * the handler with its additional data, and the app comes to the front: its activity resumes, or
 * the app starts when it is not running.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Com.OneSignal.Abstractions;
using Plugin.Settings;

namespace Com.OneSignal.Abstractions
{
    public enum OSInFocusDisplayOption
    {
        InAppAlert = 1
    }

    public class OSNotificationPayload
    {
        public Dictionary<string, object> additionalData;
    }

    public class OSNotification
    {
        public OSNotificationPayload payload;
    }

    public class OSNotificationOpenedResult
    {
        public OSNotification notification;
    }
}

namespace Com.OneSignal
{
    public delegate void NotificationOpened(OSNotificationOpenedResult result);

    public delegate void IdsAvailableCallback(string playerID, string pushToken);

    public class OneSignal
    {
        const string UserIdKey = "onesignal_user_id";
        const string PushTokenKey = "onesignal_push_token";

        NotificationOpened notificationOpened;
        OSNotificationOpenedResult pending;

        public static OneSignal Current { get; private set; } = new OneSignal();

        internal static void Reset() => Current = new OneSignal();

        public Builder StartInit(string appId) => new Builder(this);

        public void IdsAvailable(IdsAvailableCallback callback)
        {
            var userId = CrossSettings.Current.GetValueOrDefault(UserIdKey, "");
            if (userId == "")
            {
                userId = Guid.NewGuid().ToString();
                CrossSettings.Current.AddOrUpdateValue(UserIdKey, userId);
                CrossSettings.Current.AddOrUpdateValue(PushTokenKey, Guid.NewGuid().ToString("N"));
            }
            var pushToken = CrossSettings.Current.GetValueOrDefault(PushTokenKey, "");
            ActivityThread.Current.Looper.Post(() => callback(userId, pushToken));
        }

        public void OpenNotification(Dictionary<string, object> additionalData)
        {
            var result = new OSNotificationOpenedResult
            {
                notification = new OSNotification { payload = new OSNotificationPayload { additionalData = additionalData } }
            };
            var thread = ActivityThread.Current;
            thread.Looper.Post(() =>
            {
                if (notificationOpened != null)
                    notificationOpened(result);
                else
                    pending = result;
                if (thread.TopActivity == null)
                    thread.Launch();
                else
                    thread.TopActivity.PerformResume();
            });
        }

        public class Builder
        {
            readonly OneSignal client;

            internal Builder(OneSignal client)
            {
                this.client = client;
            }

            public Builder InFocusDisplaying(OSInFocusDisplayOption display) => this;

            public Builder HandleNotificationOpened(NotificationOpened handler)
            {
                client.notificationOpened = handler;
                return this;
            }

            /// <summary>
            /// A notification that started the app reaches the handler now.
            /// </summary>
            public void EndInit()
            {
                if (client.pending != null && client.notificationOpened != null)
                    client.notificationOpened(client.pending);
                client.pending = null;
            }
        }
    }
}
