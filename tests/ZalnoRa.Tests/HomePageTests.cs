/*
 * Starts with the popup not yet shown, checks the home page's carousels, rates and figures in
 * Turkish format, then opens carousel and tweet rows. The second test works with the stored popup
 * description and URL: the popup comes back when either one differs from what the page loads.
 */
using Xunit;
using ZalnoRa.Utils;

namespace ZalnoRa.Tests
{
    public class HomePageTests : PhoneTest
    {
        public HomePageTests(BackendFixture backend) : base(backend)
        {
        }

        [Fact]
        public void HomeShowsItsCarouselsAndPopupAndOpensSlidersAndTweets()
        {
            var home = Start(popupShown: false);
            Assert.Contains("0: (slider-moda-fuari.png) | Moda Fuarı 2026 Açılıyor", home);
            Assert.Contains("2: (slider-katalog.png) | 2026 Sektör Kataloğu", home);
            Assert.Contains("USD/TRY | 42,61 | % 0,06", home);
            Assert.Contains("BRENT | 71,35 | % -0,55", home);
            Assert.Contains("2: partner_org | E-İhracat semineri", home);
            Assert.Contains("2: Yıllık İhracat (Milyon $) | 21450,5 | Ocak-Kasım 2026", home);
            Assert.Contains("-- popup PhoneGenericPopup --\n(popup-moda-fuari.png)\nModa Fuarı 2026 kayıtları açıldı.\n[Tamam]", home);

            // Tamam closes the popup, then the first slider row opens its announcement's backend
            // detail page.
            var announcement = Run("tap Tamam", "row CarouselView 0");
            Assert.Contains("== Moda Fuarı 2026 Açılıyor ==", announcement);
            Assert.Contains("web " + Backend.Url + "Message/Detail/17", announcement);

            var slider = Run("back", "row CarouselView 1");
            Assert.Contains("== Exporters ==", slider);
            Assert.Contains("web " + Backend.Url + "Common/GreenPassport", slider);

            Assert.Contains("== Twitter Northwind ==", Run("back", "row TweetsCarousel 2"));
        }

        [Fact]
        public void ThePopupShowsAgainOnlyWhenItDiffersFromTheOneShown()
        {
            Start(popupShown: false);
            // Leaving the home page and coming back, with the same popup stored, does not show the
            // popup again.
            var again = Run("tap Tamam", "row CarouselView 1", "back");
            Assert.StartsWith("== Ana Sayfa ==", again);
            Assert.DoesNotContain("PhoneGenericPopup", again);
            Assert.Equal("Moda Fuarı 2026 kayıtları açıldı.", Settings.PopupPictureDescription);
            Assert.Equal(Backend.Url + "media/popup-moda-fuari.png", Settings.PopupPictureUrl);

            // A changed description alone brings the popup back.
            Settings.PopupPictureDescription = "an older popup";
            Assert.Contains("-- popup PhoneGenericPopup --", Run("row CarouselView 1", "back"));

            // Tamam closes the previous popup. A changed URL alone brings the popup back once, and
            // showing it stores it again, so the next return shows none.
            Settings.PopupPictureUrl = Backend.Url + "media/older.png";
            Assert.Contains("-- popup PhoneGenericPopup --", Run("tap Tamam", "row CarouselView 1", "back"));
            Assert.DoesNotContain("PhoneGenericPopup", Run("tap Tamam", "row CarouselView 1", "back"));
        }
    }
}
