/*
 * Opens pages by class name with the phone's open command, runs at most one follow-up on each,
 * checks a line it shows and goes back. Afterwards it scans a contact, sends the password form
 * empty and then filled, and finally cuts the backend off to see the search report an error
 * instead of crashing.
 */
using Xunit;

namespace ZalnoRa.Tests
{
    public class UnreachedPagesTests : PhoneTest
    {
        public UnreachedPagesTests(BackendFixture backend) : base(backend)
        {
        }

        [Fact]
        public void PagesOpenedByClassNameShowTheirData()
        {
            Start();
            var pages = new[]
            {
                ("open SearchPage", "type AnnouncmentSearchBar fuar", "1: 06 | Salı | Ekim | Moda Fuarı 2026 Stant Yerleşim Planı"),
                ("open ImageViewerPage " + Backend.Url + "media/banner.png", "", "-- popup ImageViewerPage --\n(banner.png)"),
                ("open QrCodePage", "", "[qr] ZXing.Net.Mobile"),
                ("open FacebookPage", "", "web https://www.facebook.com/orionexportcouncil"),
                ("open InstagramPage", "", "web https://www.instagram.com/contoso/"),
                ("open UyeAramaPage", "", "web https://www.members-portal.example/tr/uyelerimiz/uye-arama/k-285?mobile=1"),
                ("open OnlineSupportPage", "", "== Canlı Destek =="),
                ("open MagazineDetailPage " + Backend.Url + "media/dergi-tr-12.pdf Dergi", "",
                    "web https://docs.google.com/viewerng/viewer?embedded=true&url=" + System.Uri.EscapeDataString(Backend.Url + "media/dergi-tr-12.pdf")),
                ("open SwipePage", "swipe CardStackView left", "0: Yapay Zeka ile Pazar Araştırması"),
                ("open TwitterViewPage", "", "2: (avatar-partner.png) | partner_org | E-İhracat semineri"),
                ("open MasterMainPageDetail", "", "== Detail =="),
                ("open ActivitySelectorPage", "tap Kişiler", "== Kişiler =="),
            };
            // Each tuple holds the open command, a follow-up (empty when none) and text the screen
            // must contain; Run returns only the screen after the last command.
            foreach (var (open, then, shown) in pages)
            {
                Assert.Contains(shown, Run(open, then));
                Run("back");
            }

            // Scanning P1-0001 and confirming adds Mehmet Demir, listed under Kişiler with the
            // event.
            var contact = Run("tap Yeni QR kod okut", "scan P1-0001", "tap Onayla", "answer Tamam", "tap Kişiler");
            Assert.Contains("0: Mehmet Demir | Etkinlik: Moda Fuarı 2026 Stant Ziyareti", contact);

            var form = Run("back", "back", "open ForgotPasswordPage", "tap Onayla");
            // Onayla on the empty form keeps both fields empty and raises no dialog.
            Assert.Contains("identityNumber=\ntaxNumber=\n[Onayla]\n", form);
            Assert.DoesNotContain("--", form);
            Assert.Contains("Yeni şifreniz gönderildi.", Run("type identityNumber 12345678901", "type taxNumber 1234567890", "tap Onayla"));

            // With no answer the search shows an error.
            Run("answer Tamam", "open SearchPage");
            // The api host now points at a path with no endpoints, so the search request fails;
            // Dispose switches it back.
            BackendAnswers(false);
            var search = Run("type AnnouncmentSearchBar fuar");
            Assert.DoesNotContain("[crash]", search);
            Assert.Contains("-- Hata --", search);
        }
    }
}
