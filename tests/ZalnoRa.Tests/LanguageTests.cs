/*
 * Switches the language through the side menu's popup, then checks the flag, the pages built
 * afterwards and a new phone, which starts in English from the stored setting.
 */
using PhoneStandIn;
using Xunit;
using ZalnoRa.Utils;

namespace ZalnoRa.Tests
{
    public class LanguageTests : PhoneTest
    {
        public LanguageTests(BackendFixture backend) : base(backend)
        {
        }

        [Fact]
        public void TheChosenLanguageShowsInTheFlagAtOnceAndInWhatIsBuiltAfterwards()
        {
            Start();
            var popup = Run("menu", "tap language");
            Assert.Contains("(turkey_.svg)", popup);
            Assert.Contains("-- popup LanguagePopupPage --", popup);
            Assert.Contains("0: [Türkçe]\n  1: [English]", popup);

            var menu = Run("tap English");
            Assert.Contains("(english_.svg)", menu);
            Assert.DoesNotContain("LanguagePopupPage", menu);
            Assert.Equal("en", Settings.TwoLetterISOLanguage);

            var home = Run("row MenuItemsListView 0");
            Assert.Contains("0: (slider-fashion-fair.png) | Fashion Fair 2026 Opens", home);
            Assert.Contains("0: Daily Exports (Million $) | 96,4 | 17 December 2026", home);
            // The percentage follows the English format, with the sign last and a dot, while the
            // daily figure keeps its comma.
            Assert.Contains("USD/TRY | 42,61 | 0.06 %", home);
            Assert.Contains("About Exportra", home);

            // A new Phone replaces the disposed one, and the stored language carries over to the
            // restarted app.
            Phone.Dispose();
            Phone = new Phone();
            Assert.StartsWith("== Home ==", Phone.Start());
            var restarted = Run("menu");
            Assert.Contains("1: (office_block.png) | Exporter Associations", restarted);
            Assert.DoesNotContain("Sıkça Sorulan Sorular", restarted);
            Assert.Contains("(english_.svg)", restarted);

            // Choosing Türkçe brings back the Turkish flag and the "tr" setting.
            Assert.Contains("(turkey_.svg)", Run("tap language", "tap Türkçe"));
            Assert.Equal("tr", Settings.TwoLetterISOLanguage);
        }
    }
}
