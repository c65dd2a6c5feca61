/*
 * Each test drives a phone through PhoneTest's commands, sent with Run, and checks the screen text
 * that Run returns. A visitor becomes known to the backend by starting and disposing a phone under
 * a fresh GUID as its device code. The admin device then opens its activities, and every scan
 * sends that GUID joined to a fixed key. One test takes the scanner page from
 * AnnouncementsTests.Shown and calls RaiseScanResult itself, as the camera would.
 */
using System;
using System.Text.RegularExpressions;
using ZXing.Net.Mobile.Forms;
using Xunit;

namespace ZalnoRa.Tests
{
    /// <summary>
    /// Check-in at an activity: an admin device opens its activities from the profile, picks one
    /// and scans a visitor's QR code ("&lt;device code&gt;_&lt;public key&gt;", as the visitor's
    /// profile shows it), and the visitor is registered for the activity.
    /// </summary>
    public class ActivityCheckInTests : PhoneTest
    {
        public ActivityCheckInTests(BackendFixture backend) : base(backend)
        {
        }

        /// <summary>
        /// Starts as the admin device and goes through the menu, its third row and the event page
        /// button; the returned screen lists the activities by row number.
        /// </summary>
        string Activities()
        {
            Start(deviceCode: Admin);
            return Run("menu", "row MenuItemsListView 2", "tap eventPageButton");
        }

        [Fact]
        public void AVisitorIsRegisteredOnceForAnActivity()
        {
            // The visitor has used the app once, so the backend knows the device.
            var visitor = Guid.NewGuid().ToString();
            Start(deviceCode: visitor);
            Phone.Dispose();

            var activities = Activities();
            Assert.Contains("0: Moda Fuarı 2026 Stant Ziyareti", activities);
            Assert.Contains("2: Yıl Sonu Üye Buluşması", activities);

            var popup = Run("row MainListView 2", "scan " + visitor + "_K7Q2M9X4");
            Assert.Contains("-- popup ActivityPopupPage --", popup);
            // Confirming the first check-in returns to the scanner with no error alert, so the
            // same code can be scanned again at once.
            var next = Run("tap Onayla");
            Assert.Contains("== ZXingScannerPage ==", next);
            Assert.DoesNotContain("-- Hata --", next);

            var again = Run("scan " + visitor + "_K7Q2M9X4", "tap Onayla");
            Assert.Contains("This person is already registered for this activity.", again);
        }

        [Fact]
        public void TheCameraReadingACodeTwiceTakesItOnce()
        {
            var visitor = Guid.NewGuid().ToString();
            Start(deviceCode: visitor);
            Phone.Dispose();
            Activities();
            Run("row MainListView 0");
            // The camera reads the code twice, once directly and once through the scan command,
            // and only one popup may follow.
            var scanner = (ZXingScannerPage)AnnouncementsTests.Shown();
            scanner.RaiseScanResult(visitor + "_K7Q2M9X4");
            var popup = Run("scan " + visitor + "_K7Q2M9X4");
            Assert.Single(Regex.Matches(popup, "-- popup ActivityPopupPage --"));
            Assert.Contains("Moda Fuarı 2026 Stant Ziyareti", Run("tap Kapat"));
        }

        [Fact]
        public void TheSelectorOpenedTwiceReopensOneScannerAfterAContactIsSaved()
        {
            Start();
            // The selector is opened twice; one back after closing the alert must still reach
            // Etkinlik Yönetimi, so a single scanner is stacked.
            Run("open ActivitySelectorPage", "open ActivitySelectorPage", "tap Yeni QR kod okut", "scan P1-0001", "tap Onayla");
            Assert.StartsWith("== ZXingScannerPage ==", Run("answer Kapat"));
            Assert.StartsWith("== Etkinlik Yönetimi ==", Run("back"));
        }

        [Fact]
        public void AnUnknownCodeFindsNoVisitor()
        {
            Activities();
            // A well-formed code whose device part the backend has never seen gives the not-found
            // message and no popup.
            var screen = Run("row MainListView 0", "scan 99999999-9999-9999-9999-999999999999_K7Q2M9X4");
            Assert.Contains("Bu koda ait kullanıcı bulunamadı.", screen);
            Assert.DoesNotContain("ActivityPopupPage", screen);
        }
    }
}
