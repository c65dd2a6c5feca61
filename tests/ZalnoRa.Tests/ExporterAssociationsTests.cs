/*
 * Opens the associations list from the side menu, checks that the names come in Turkish with no
 * English name, and checks that tapping a row opens its backend content page.
 */
using Xunit;

namespace ZalnoRa.Tests
{
    /// <summary>
    /// Exporter associations (menu İhracatçı Birlikleri): the list in the app's language, a tap opens
    /// the association's page.
    /// </summary>
    public class ExporterAssociationsTests : PhoneTest
    {
        public ExporterAssociationsTests(BackendFixture backend) : base(backend)
        {
        }

        [Fact]
        public void AssociationsListInTheLanguageAndOpenTheirPage()
        {
            Start();
            var list = Run("menu", "row MenuItemsListView 1");
            Assert.StartsWith("== İhracatçı Birlikleri ==", list);
            Assert.Contains("0: Hazır Giyim İhracatçıları Birliği", list);
            Assert.Contains("1: Tekstil İhracatçıları Birliği", list);
            Assert.Contains("2: Deri İhracatçıları Birliği", list);
            Assert.DoesNotContain("Exporters' Association", list);

            // The second row opens backend content page 202 under that association's name.
            var page = Run("row ItemsList 1");
            Assert.StartsWith("== Tekstil İhracatçıları Birliği ==", page);
            Assert.Contains("web " + Backend.Url + "Content/202", page);
        }
    }
}
