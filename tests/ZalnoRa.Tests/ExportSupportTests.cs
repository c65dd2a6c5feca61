/*
 * Drives the supports page with text commands and checks the screen text it renders: tabs, links
 * opened in the web view or the external browser, and the paged GTİP search. Rows counts the
 * result lines whose code starts with 6109, so the search checks measure how many results the list
 * holds after each page.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace ZalnoRa.Tests
{
    /// <summary>
    /// Export supports (home tile İhracat Destekleri): the support portal, the three tabs of easy
    /// information, exhibition support and the customs tariff (GTİP) search.
    /// </summary>
    public class ExportSupportTests : PhoneTest
    {
        public ExportSupportTests(BackendFixture backend) : base(backend)
        {
        }

        /// <summary>
        /// Matches lines indented two spaces with an index and a code beginning "6109.", which
        /// gives one match per result row; Multiline makes ^ match at the start of each line.
        /// </summary>
        static int Rows(string screen) => Regex.Matches(screen, @"^  \d+: 6109\.", RegexOptions.Multiline).Count;

        [Fact]
        public void SupportsOpenThePortalTheTabsAndExhibitionSupport()
        {
            Start();
            Assert.Contains("[Kolay Bilgi]", Run("tap İhracat Destekleri"));
            // The supports page has its own element with the same label, and tapping it opens the
            // support portal in the external browser.
            Assert.Contains("[browser] https://kolaydestek.gov.tr/", Run("tap İhracat Destekleri"));

            var tab1 = Run("tap Kolay Bilgi");
            Assert.Contains("[Orion İnkübasyon Merkezi]", tab1);
            // Only the selected tab's items are rendered, so the second tab's entry is absent.
            Assert.DoesNotContain("[İnosuit]", tab1);
            // PDFs open in the web view through an embedded document viewer that is given the
            // backend's media URL.
            Assert.Contains("web https://docs.google.com/viewerng/viewer?embedded=true&url=" + Backend.Url + "media/cyrorix_teb.pdf",
                Run("tap Orion İnkübasyon Merkezi"));

            var tab2 = Run("back", "tap İnovasyon");
            Assert.Contains("[İnosuit]", tab2);
            Assert.DoesNotContain("[Orion İnkübasyon Merkezi]", tab2);

            // A swipe moves one tab on, and wraps at either end.
            Assert.Contains("[GTİP Kodları]", Run("swipe Tab2 right"));
            Assert.Contains("[Orion İnkübasyon Merkezi]", Run("swipe Tab3 right"));
            Assert.Contains("[GTİP Kodları]", Run("swipe Tab1 left"));
            Assert.Contains("[İnosuit]", Run("swipe Tab3 left"));

            var green = Run("tap Yatırımlar", "tap Yeşil Pasaport");
            Assert.StartsWith("== Yeşil Pasaport ==", green);
            Assert.Contains("web " + Backend.Url + "Common/GreenPassport", green);

            var fair = Run("back", "back", "tap Fuar Desteği");
            Assert.StartsWith("== Fuar Desteği ==", fair);
            Assert.Contains("web https://www.orion-council.example/tr/devlet-yardimlari-rehberi.html", fair);
        }

        [Fact]
        public void GtipSearchRefusesShortTermsAndLoadsMoreUntilTheEnd()
        {
            Start();
            var page = Run("tap İhracat Destekleri", "tap Kolay Bilgi", "tap Yatırımlar", "tap GTİP Kodları");
            Assert.StartsWith("== GTİP Kodları ==", page);

            // A two-digit term is refused before any results appear: the not-found text shows,
            // with no rows and no load-more button.
            var refused = Run("type SearchBar 61", "search SearchBar");
            Assert.Contains("GTİP kodu bulunamadı.", refused);
            Assert.Equal(0, Rows(refused));
            Assert.DoesNotContain("[Daha fazla göster]", refused);

            var first = Run("type SearchBar 6109", "search SearchBar");
            Assert.Equal(15, Rows(first));
            Assert.DoesNotContain("GTİP kodu bulunamadı.", first);
            Assert.Contains("[Daha fazla göster]", first);

            // The second page adds 7 rows, fewer than the first page's 15, yet the button stays.
            var second = Run("tap Daha fazla göster");
            Assert.Equal(22, Rows(second));
            Assert.Contains("[Daha fazla göster]", second);

            // The third page is empty: the button goes, the rows stay and no "not found" appears.
            var end = Run("tap Daha fazla göster");
            Assert.Equal(22, Rows(end));
            Assert.DoesNotContain("[Daha fazla göster]", end);
            Assert.DoesNotContain("GTİP kodu bulunamadı.", end);
        }
    }
}
