/*
 * Adds three announcements as favourites, then removes them in three ways: the detail page's icon,
 * the row's remove label and the row's icon. The list is checked after each removal.
 * BackendAnswers switches whether the backend succeeds, so a failed removal must leave the row in
 * place.
 */
using Xunit;

namespace ZalnoRa.Tests
{
    /// <summary>
    /// Job 4, the favourites (menu Favoriler): listed, shared, opened and removed down to the empty
    /// state, which the backend keeps.
    /// </summary>
    public class FavouritesTests : PhoneTest
    {
        public FavouritesTests(BackendFixture backend) : base(backend)
        {
        }

        [Fact]
        public void FavouritesAreListedSharedOpenedAndRemovedToTheEmptyState()
        {
            Start();
            Run("menu");
            Assert.Contains("Henüz favoriniz bulunmamaktadır.", Run("row MenuItemsListView 3"));
            Run("menu", "row MenuItemsListView 0", "tap Duyurular",
                "row MainListView 4 favorite_rv1.png", "row MainListView 6 favorite_rv1.png", "row MainListView 9 favorite_rv1.png", "back", "menu");

            var list = Run("row MenuItemsListView 3");
            var rows = AnnouncementsTests.Rows(list, "MainListView");
            Assert.Equal(3, rows.Count);
            // The November item comes first and the September item last.
            Assert.StartsWith("  0: 12 | Perşembe | Kasım | Ekim Ayı İhracat Rakamları | ", rows[0]);
            Assert.StartsWith("  2: 23 | Çarşamba | Eylül | Bayram Tebriği | ", rows[2]);
            Assert.DoesNotContain("Henüz favoriniz bulunmamaktadır.", list);
            // The share text is the title followed by the backend's detail URL.
            Assert.Contains("[share] Ekim Ayı İhracat Rakamları " + Backend.Url + "Message/Detail/16\n", Run("row MainListView 0 share.png"));

            Assert.Contains("web " + Backend.Url + "Message/Detail/14", Run("row MainListView 1"));
            Run("tap favoriteadded.png");
            Assert.Equal(2, AnnouncementsTests.Rows(Run("back"), "MainListView").Count);
            // After two removals one row is left, the September item.
            Assert.StartsWith("  0: 23 | Çarşamba | Eylül | ", AnnouncementsTests.Rows(Run("row MainListView 0 Favorilerden çıkar"), "MainListView")[0]);
            // While the backend fails, the remove tap neither crashes nor drops the row.
            BackendAnswers(false);
            var kept = Run("row MainListView 0 favorite_rv2.png");
            Assert.DoesNotContain("[crash]", kept);
            Assert.Single(AnnouncementsTests.Rows(kept, "MainListView"));
            BackendAnswers(true);
            var empty = Run("row MainListView 0 favorite_rv2.png");
            Assert.Contains("Henüz favoriniz bulunmamaktadır.", empty);
            Assert.Empty(AnnouncementsTests.Rows(empty, "MainListView"));

            // Coming back through the home page reloads the list, and it stays empty, so the
            // removals reached the backend.
            Run("menu", "row MenuItemsListView 0", "menu");
            Assert.Contains("Henüz favoriniz bulunmamaktadır.", Run("row MenuItemsListView 3"));
        }
    }
}
