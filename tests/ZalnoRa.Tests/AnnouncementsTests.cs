/*
 * Checks the announcement list through the printed screen and, where the text cannot show it,
 * through the live page objects. Rows cuts one list's rows out of a screen dump. Shown walks down
 * through navigation and flyout pages to the page in front, and Items reads the AnnouncmentObject
 * models bound to that page's MainListView. Each test opens the list from a fresh start, then
 * mixes Run commands with checks on weight, text size, Settings and the filter's static category
 * set. One test makes the backend stop answering to see the refresh and the filter end quietly.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xamarin.Forms;
using Xunit;
using ZalnoRa.Models;
using ZalnoRa.Pages;
using ZalnoRa.Utils;

namespace ZalnoRa.Tests
{
    /// <summary>
    /// Job 3, the announcements (MainPage tile "Duyurular"), then the rules the list rests on: its
    /// texts, the text size steps, the category filter and the detail page's favourite item.
    /// </summary>
    public class AnnouncementsTests : PhoneTest
    {
        public AnnouncementsTests(BackendFixture backend) : base(backend)
        {
        }

        /// <summary>
        /// Keeps the lines after the one that is exactly the list name and a colon, for as long as
        /// they look like rows: a space or star, spaces, digits, a colon and a space. For example,
        /// after "MainListView:" the line "  0: 11 | Cuma | ..." is kept, and the first line not in
        /// that form ends the rows; a missing heading gives an empty list.
        /// </summary>
        internal static List<string> Rows(string screen, string list) =>
            screen.Split('\n').SkipWhile(l => l != list + ":").Skip(1).TakeWhile(l => Regex.IsMatch(l, @"^[ *] *\d+: ")).ToList();

        /// <summary>
        /// The page on the screen, for what its text cannot show: bold, text size, the indicator.
        /// </summary>
        internal static Page Shown()
        {
            var page = Application.Current.MainPage;
            // A NavigationPage gives way to its current page and a FlyoutPage to its detail,
            // repeated until neither, so a navigation stack inside a flyout detail is reached.
            while (page is NavigationPage || page is FlyoutPage)
                page = page is NavigationPage navigation ? navigation.CurrentPage : ((FlyoutPage)page).Detail;
            return page;
        }

        /// <summary>
        /// Throws if the shown page has no MainListView or its source is null.
        /// </summary>
        static List<AnnouncmentObject> Items() =>
            ((IEnumerable)Shown().FindByName<ListView>("MainListView").ItemsSource).Cast<AnnouncmentObject>().ToList();

        string OpenAnnouncements()
        {
            Start();
            return Run("tap Duyurular");
        }

        [Fact]
        public void AnnouncementsArePagedOpenedSharedFavouritedAndRefreshed()
        {
            var list = OpenAnnouncements();
            // The first page holds 15 announcements; one tap of Daha fazla duyuru brings the count
            // to 19.
            Assert.Equal(15, Rows(list, "MainListView").Count);
            Assert.Equal(19, Rows(Run("tap Daha fazla duyuru"), "MainListView").Count);

            // Row 0 is announcement 20 and row 1 is announcement 19: share prints the detail link,
            // and opening a row shows the same kind of link.
            Assert.Matches(@"\[share\] .+ " + Regex.Escape(Backend.Url + "Message/Detail/20") + "\n", Run("row MainListView 0 share.png"));
            Assert.Contains("web " + Backend.Url + "Message/Detail/19", Run("row MainListView 1"));
            Run("back");
            // Tapping row 2's favourite icon turns favorite_rv1 into favorite_rv2.
            Assert.EndsWith("(favorite_rv2.png)", Rows(Run("row MainListView 2 favorite_rv1.png"), "MainListView")[2]);

            // The pull reloads the first 15 rows and keeps the favourite state.
            var refreshed = Rows(Run("pull MainListView"), "MainListView");
            Assert.Equal(15, refreshed.Count);
            Assert.EndsWith("(favorite_rv2.png)", refreshed[2]);
            // Only row 1, opened earlier, is in normal weight; the shared row 0 and the favourited
            // row 2 stay bold.
            Assert.Equal(new[] { FontAttributes.Bold, FontAttributes.None, FontAttributes.Bold },
                Items().Take(3).Select(i => i.FontAttribute));
        }

        [Fact]
        public void RowsSplitCreatedOnCutLongDescriptionsAndShowUnreadInBold()
        {
            var rows = Rows(OpenAnnouncements(), "MainListView");
            // The date is split into day, weekday and month in Turkish; a long description is cut
            // with three dots, while a short one is kept whole.
            Assert.StartsWith("  0: 11 | Cuma | Aralık | YILIN İHRACAT ŞAMPİYONLARI ÖDÜL TÖRENİ | ", rows[0]);
            Assert.Contains(" | Yılın ihracat şampiyonlarını ödüllendireceğimiz tören 18 Aralık't... | ", rows[0]);
            Assert.Contains(" | Kısa eğitim: hedef pazar seçimi.  ", rows[1]);
            Assert.StartsWith("  4: 12 | Perşembe | Kasım | ", rows[4]);
            Assert.All(Items(), i => Assert.Equal(FontAttributes.Bold, i.FontAttribute));

            // Opening row 3 and favouriting row 5 from its row menu both mark a row read, while
            // row 4 stays bold.
            Run("row MainListView 3", "back", "row MainListView 5 Favorilere ekle");
            Assert.Equal(new[] { FontAttributes.None, FontAttributes.Bold, FontAttributes.None },
                Items().Skip(3).Take(3).Select(i => i.FontAttribute));
        }

        [Fact]
        public void TextSizeStepsByThreeFromThirteenStopsPastThirtyAndIsKept()
        {
            OpenAnnouncements();
            var sizes = new List<int>();
            for (int i = 0; i < 7; i++)
            {
                Run("tap A+");
                sizes.Add(Items()[0].FontSize);
            }
            // From 13 each A+ adds 3; once the size is past 30, at 31, another tap leaves it
            // there.
            Assert.Equal(new[] { 16, 19, 22, 25, 28, 31, 31 }, sizes);
            Assert.All(Items(), i => Assert.Equal(31, i.FontSize));

            for (int i = 0; i < 6; i++)
                Run("tap A-");
            Assert.Equal(13, Items()[0].FontSize);
            // The size is stored in Settings and applied to the rows that the pull reloads.
            Run("tap A+", "pull MainListView");
            Assert.Equal(16, Settings.FontSize);
            Assert.All(Items(), i => Assert.Equal(16, i.FontSize));
            // The second tap leaves 13, the lowest size, unchanged.
            Run("tap A-", "tap A-");
            Assert.All(Items(), i => Assert.Equal(13, i.FontSize));
        }

        [Fact]
        public void CategoryFilterAppliesOnBackFromTheFirstPageAndKeepsTheChoice()
        {
            // A new process of the app starts with no chosen categories.
            FilterMessagesPage.notificationCategoryIDs.Clear();
            OpenAnnouncements();
            Run("tap Daha fazla duyuru");
            var filter = Run("tap Filtre Uygula");
            Assert.Contains("Tümünü Kaldır", filter);
            // With no chosen categories, the filter opens with every switch on.
            Assert.All(Rows(filter, "CategoryListView"), r => Assert.EndsWith("Switch=on", r));

            Assert.All(Rows(Run("tap Tümünü Kaldır"), "CategoryListView"), r => Assert.EndsWith("Switch=off", r));
            var all = Run("tap Tümünü Seç");
            Assert.DoesNotContain("[crash]", all);
            Assert.All(Rows(all, "CategoryListView"), r => Assert.EndsWith("Switch=on", r));

            Run("tap Tümünü Kaldır", "row CategoryListView 1 Switch", "row CategoryListView 3 Switch");
            // Only the second and fourth categories are switched on; going back filters the list
            // to 9 rows.
            var filtered = Rows(Run("back"), "MainListView");
            Assert.Equal(9, filtered.Count);
            Assert.StartsWith("  0: 27 | Cuma | Kasım | ", filtered[0]);
            Assert.StartsWith("  8: 16 | Salı | Haziran | ", filtered[8]);

            var again = Rows(Run("tap Filtre Uygula"), "CategoryListView");
            // Reopening the filter shows the kept choice, read from the text after each row's last
            // '='.
            Assert.Equal(new[] { "off", "on", "off", "on" }, again.Select(r => r.Substring(r.LastIndexOf('=') + 1)));
        }

        [Fact]
        public void WithNoAnswerTheRefreshAndTheFilterStopQuietly()
        {
            OpenAnnouncements();
            // With no answers from the backend, the pull keeps the 15 rows already shown, the
            // spinner stops and the filter page still opens.
            BackendAnswers(false);
            var refreshed = Run("pull MainListView");
            Assert.Equal(15, Rows(refreshed, "MainListView").Count);
            Assert.False(Shown().FindByName<ListView>("MainListView").IsRefreshing);

            var filter = Run("tap Filtre Uygula");
            Assert.DoesNotContain("[crash]", filter);
            Assert.Contains("== Filtre Uygula ==", filter);
        }

        [Fact]
        public void DetailFavouriteItemTogglesOnceAndStartsFromTheStoredStateWhenOpenedById()
        {
            OpenAnnouncements();
            Run("row MainListView 3");
            // The loading indicator has stopped once the detail is shown.
            Assert.False(Shown().FindByName<ActivityIndicator>("LoadingIndicator").IsRunning);
            Assert.Contains("[favoriteadded.png] [share.png]", Run("tap favorite.png"));
            Assert.EndsWith("(favorite_rv2.png)", Rows(Run("back"), "MainListView")[3]);

            Run("back");
            // Opened from the first carousel card on the main page, the detail's favourite item
            // starts from the stored state.
            Assert.Contains("[favoriteadded.png] [share.png]", Run("row CarouselView 0"));
            // Reads the toolbar item's private Clicked delegate by reflection; a single handler
            // means one tap toggles once.
            var clicked = (System.Delegate)typeof(MenuItem).GetField("Clicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .GetValue(Shown().ToolbarItems[0]);
            Assert.Single(clicked.GetInvocationList());
            Assert.Contains("[favorite.png] [share.png]", Run("tap favoriteadded.png"));
            // The list row, reloaded through the main page tile, shows favorite_rv1 again.
            Assert.EndsWith("(favorite_rv1.png)", Rows(Run("back", "tap Duyurular"), "MainListView")[3]);
        }
    }
}
