/*
 * Drives notification taps through the phone's notify command and through launcher intents, then
 * checks which page opens and which address it loads. A payload with only an id opens that
 * message's Message/Detail page. One flagged as a group message with a non-blank url opens the
 * groups page on that url. Each test starts with the Admin device code. Launch disposes the phone
 * and builds a new one before firing its intent, so every launch starts the app from nothing.
 */
using System;
using Android.App;
using Android.Content;
using PhoneStandIn;
using Xunit;
using ZalnoRa.Droid;
using ZalnoRa.Utils;

namespace ZalnoRa.Tests
{
    public class NotificationTests : PhoneTest
    {
        public NotificationTests(BackendFixture backend) : base(backend)
        {
        }

        /// <summary>
        /// Compared verbatim with the web line the groups page shows, so it must match the url sent
        /// in the payload.
        /// </summary>
        string GroupsUrl => Backend.Url + "User/GetUserGroups?deviceCode=" + Admin;

        [Fact]
        public void ANotificationOpensItsAnnouncementOrItsGroupPageAndCanStartTheApp()
        {
            Start(deviceCode: Admin);
            var detail = Run("notify {\"id\":\"17\"}");
            Assert.Contains("== Moda Fuarı 2026 Açılıyor ==", detail);
            Assert.Contains("web " + Backend.Url + "Message/Detail/17", detail);
            Assert.Contains("== Duyurular ==", Run("back"));

            var groups = Run("notify {\"id\":\"9\",\"isGroupMessage\":true,\"url\":\"" + GroupsUrl + "\"}");
            Assert.Contains("== Gruplar ==", groups);
            Assert.Contains("web " + GroupsUrl, groups);

            // quit ends the running app before the notify, so the message page is reached from a
            // start rather than from an app already on screen.
            var cold = Run("quit", "notify {\"id\":\"4\"}");
            Assert.Contains("== E-İhracat Eğitimi ==", cold);
            Assert.Contains("web " + Backend.Url + "Message/Detail/4", cold);
        }

        [Fact]
        public void AGroupMessageNeedsAUrlAndTheOpenedNotificationIsClearedOnce()
        {
            Start(deviceCode: Admin);
            // The flag comes as the string "true" and the url as one space; the blank url sends
            // the tap to the message page instead of the groups page.
            var blankUrl = Run("notify {\"id\":\"3\",\"isGroupMessage\":\"true\",\"url\":\" \"}");
            Assert.Contains("== Moda Fuarı 2026 Katılım Başvuruları ==", blankUrl);
            // Opening clears the stored notification: the id moves to MessageIdTemp (3), MessageId
            // returns to 0, and the flag and url are reset.
            Assert.False(Settings.NotificationReceived);
            Assert.Equal(0, Settings.MessageId);
            Assert.Equal(3, Settings.MessageIdTemp);
            Assert.False(Settings.IsGroupMessage);
            Assert.Equal("", Settings.MessageUrl);

            Assert.Contains("== Gruplar ==", Run("back", "back", "notify {\"id\":\"9\",\"isGroupMessage\":true,\"url\":\"" + GroupsUrl + "\"}"));
            var withoutFlag = Run("notify {\"id\":\"4\",\"url\":\"" + GroupsUrl + "\"}");
            Assert.Contains("== E-İhracat Eğitimi ==", withoutFlag);
            // With no id, the group flag and url must still open the groups page without crashing.
            var withoutId = Run("notify {\"isGroupMessage\":true,\"url\":\"" + GroupsUrl + "\"}");
            Assert.DoesNotContain("[crash]", withoutId);
            Assert.Contains("== Gruplar ==", withoutId);

            // A fresh phone after the taps must open on the home page, showing no stored
            // notification is handled again.
            Phone.Dispose();
            Phone = new Phone();
            Assert.StartsWith("== Ana Sayfa ==", Phone.Start());
        }

        [Fact]
        public void AColdStartHandsTheLauncherExtrasOnToMainActivity()
        {
            Start(deviceCode: Admin);
            var announcement = Launch(new Intent(null, typeof(SplashActivity)).PutExtra("id", "17"));
            Assert.Contains("== Moda Fuarı 2026 Açılıyor ==", announcement);
            Assert.Contains("web " + Backend.Url + "Message/Detail/17", announcement);

            var groups = Launch(new Intent(null, typeof(SplashActivity)).PutExtra("isGroupMessage", true).PutExtra("url", GroupsUrl));
            Assert.Contains("== Gruplar ==", groups);
            Assert.Contains("web " + GroupsUrl, groups);

            // A url without the group flag or an id is ignored and the home page opens.
            Assert.StartsWith("== Ana Sayfa ==", Launch(new Intent(null, typeof(SplashActivity)).PutExtra("url", GroupsUrl)));
        }

        /// <summary>
        /// A new process of the app started from its launcher with the extras a notification puts
        /// on the launch intent (the phone has no command for this).
        /// </summary>
        string Launch(Intent intent)
        {
            Phone.Dispose();
            Phone = new Phone();
            ActivityThread.Current.Application.StartActivity(intent);
            // Run with an empty command only returns the screen the launch produced.
            return Run("");
        }
    }
}
