/*
 * Opens member search from the side menu and the application centre through the in-app search,
 * then checks that each centre button opens its portal page in the web view.
 */
using Xunit;

namespace ZalnoRa.Tests
{
    /// <summary>
    /// Member search (menu Üye Arama) and the application centre reached through the in-app search.
    /// </summary>
    public class MemberSearchTests : PhoneTest
    {
        public MemberSearchTests(BackendFixture backend) : base(backend)
        {
        }

        [Fact]
        public void MemberSearchAndTheApplicationCentreOpenTheirPagesAndTheHotline()
        {
            Start();
            var search = Run("menu", "row MenuItemsListView 10");
            Assert.StartsWith("== Üye Arama ==", search);
            Assert.Contains("web https://www.exporters-association.example/tr/uyelik-sorgulama.html", search);

            // Menu row 8 is the in-app search; typing Başvuru leaves the centre as the first row.
            var centre = Run("menu", "row MenuItemsListView 8", "type PageSearchBar Başvuru", "row PageListView 0");
            Assert.StartsWith("== Başvuru Merkezi ==", centre);
            Assert.Contains("web https://www.portal.example/tr/uyelik-sorgulama.html", Run("tap Üye Arama"));
            Assert.Contains("web https://www.portal.example/tr/ihracat-sektor-masalari.html", Run("back", "tap Sektör Masaları"));
            Assert.Contains("web https://www.portal.example/tr/ihracat-ulke-masalari.html", Run("back", "tap Ülke Masaları"));
            // The phone button dials out and leaves the application centre page in place.
            var call = Run("back", "tap Telefon");
            Assert.Contains("[open] tel:555 0 100", call);
            Assert.Contains("== Başvuru Merkezi ==", call);
        }
    }
}
