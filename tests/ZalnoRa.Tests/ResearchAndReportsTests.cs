/*
 * Opens the report groups from the home tile on a fresh install, then walks into a group, its
 * search bar and its items. Row 0 opens a list of reports. Row 2 opens a bulletin web page, where
 * a pdf link is handed to the browser.
 */
using Xunit;

namespace ZalnoRa.Tests
{
    /// <summary>
    /// Research and reports: the home tile "Araştırma Raporları", the report groups with the two
    /// bulletins the app adds, the reports of a group, their search and opening one.
    /// </summary>
    public class ResearchAndReportsTests : PhoneTest
    {
        public ResearchAndReportsTests(BackendFixture backend) : base(backend)
        {
        }

        string Groups()
        {
            Start();
            return Run("tap Araştırma Raporları");
        }

        [Fact]
        public void ReportsOfAGroupAreSearchedAndAPdfOpensInTheViewer()
        {
            var groups = Groups();
            Assert.Contains("0: Sektör Raporları", groups);
            Assert.Contains("1: Pazar Araştırmaları", groups);
            Assert.Contains("2: Aylık Ekonomi ve Dış Ticaret Bülteni", groups);
            Assert.Contains("3: İnovasyon Bülteni", groups);

            var reports = Run("row ResearchGroupsListView 0");
            Assert.Contains("== Araştırma ve Raporlar: Sektör Raporları ==", reports);
            Assert.Contains("Hazır Giyim Sektör Raporu 2026", reports);
            Assert.Contains("Ev Tekstili Görünümü", reports);

            // A query of three or more letters filters the list: giyim matches inside Hazır Giyim.
            var found = Run("type ResearchBar giyim");
            Assert.Contains("0: Hazır Giyim Sektör Raporu 2026", found);
            Assert.DoesNotContain("Ev Tekstili", found);

            var viewer = Run("row ListView 0");
            Assert.Contains("== Hazır Giyim Sektör Raporu 2026 ==", viewer);
            // The pdf address is escaped with Uri.EscapeDataString and appended to the viewer url.
            Assert.Contains("web https://docs.google.com/viewerng/viewer?embedded=true&url=" + System.Uri.EscapeDataString(Backend.Url + "media/hazir-giyim-raporu-2026.pdf"), viewer);
        }

        [Fact]
        public void SearchStartsAtThreeLettersAndABulletinOpensItsPdfInTheBrowser()
        {
            Groups();
            Run("row ResearchGroupsListView 0");
            // Two letters leave the list unfiltered; the match ignores letter case, so tEks finds
            // the textile report and drops the clothing one.
            var tooShort = Run("type ResearchBar ev");
            Assert.Contains("Hazır Giyim", tooShort);
            Assert.Contains("Ev Tekstili", tooShort);
            Assert.DoesNotContain("Hazır Giyim", Run("type ResearchBar tEks"));
            // An empty query restores the full list.
            var cleared = Run("type ResearchBar");
            Assert.Contains("Hazır Giyim", cleared);
            Assert.Contains("Ev Tekstili", cleared);

            var page = Run("back", "row ResearchGroupsListView 2");
            // The bulletin opens as a web page, and a pdf link tapped there goes to the browser
            // instead of loading in the view.
            Assert.Contains("web https://exporters.example/tr/basin-odasi-bultenler-aylik-ekonomi-ve-dis-ticaret-bulteni", page);
            var pdf = Run("link https://exporters.example/tr/bulten-2026-11.pdf");
            Assert.Contains("[browser] https://exporters.example/tr/bulten-2026-11.pdf", pdf);
        }
    }
}
