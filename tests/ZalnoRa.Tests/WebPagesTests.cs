/*
 * Opens web pages through the menu, the report groups, the home carousel and the contact row, then
 * sends link commands to see what each page does with them. The screen shows three outcomes. A web
 * line means the address loaded in the view. An alert with the Unsupported text means a YouTube
 * link was cancelled, whatever the letter case of its host. A [browser] or [open] line means the
 * link was handed to the phone. After each page loads, Indicator finds the page on top, and its
 * LoadingIndicator must have stopped.
 */
using Xamarin.Forms;
using Xunit;

namespace ZalnoRa.Tests
{
    /// <summary>
    /// Web pages shown inside the app and the links tapped in them: what each page's Navigating
    /// lets through, cancels or hands to the phone, and the loading indicator stopping once the
    /// page has loaded.
    /// </summary>
    public class WebPagesTests : PhoneTest
    {
        /// <summary>
        /// Each test answers this alert with Tamam before sending the next link.
        /// </summary>
        const string Unsupported = "Bu içerik uygulama tarafından desteklenmemektedir";

        public WebPagesTests(BackendFixture backend) : base(backend)
        {
        }

        /// <summary>
        /// The loading indicator of the page on the screen.
        /// </summary>
        static ActivityIndicator Indicator()
        {
            var page = Application.Current.MainPage;
            // Unwraps containers until a content page is reached; for example, a FlyoutPage whose
            // Detail is a NavigationPage resolves to that navigation's current page.
            while (page is NavigationPage || page is FlyoutPage)
                page = page is NavigationPage navigation ? navigation.CurrentPage : ((FlyoutPage)page).Detail;
            // Looks the indicator up by name in the page found.
            return page.FindByName<ActivityIndicator>("LoadingIndicator");
        }

        [Fact]
        public void AWebPageLoadsFollowsALinkAndStopsItsIndicator()
        {
            Start();
            // Menu row 1 and then the first item open an association page on Content/201.
            var page = Run("menu", "row MenuItemsListView 1", "row ItemsList 0");
            Assert.StartsWith("== Hazır Giyim İhracatçıları Birliği ==", page);
            Assert.Contains("web " + Backend.Url + "Content/201", page);
            Assert.False(Indicator().IsRunning);

            // A backend link loads in the same page, which keeps its title.
            var link = Run("link " + Backend.Url + "Content/202");
            Assert.StartsWith("== Hazır Giyim İhracatçıları Birliği ==", link);
            Assert.Contains("web " + Backend.Url + "Content/202", link);
        }

        [Fact]
        public void WebViewerPageCancelsYoutubeAndOpensPdfLinksOutsideOnlyForFiles()
        {
            Start();
            // A bulletin is a WebViewerPage for files.
            var bulletin = Run("tap Araştırma Raporları", "row ResearchGroupsListView 2");
            const string address = "web https://exporters.example/tr/basin-odasi-bultenler-aylik-ekonomi-ve-dis-ticaret-bulteni";
            Assert.Contains(address, bulletin);
            Assert.False(Indicator().IsRunning);

            // The YouTube link is cancelled: the page stays on its address and the alert appears.
            var youtube = Run("link https://m.YouTube.com/watch?v=2");
            Assert.Contains(address, youtube);
            Assert.Contains("-- ", youtube);
            Assert.Contains(Unsupported, youtube);

            // A link ending in .pdf goes to the browser while the page keeps its address.
            var pdf = Run("answer Tamam", "link " + Backend.Url + "media/bulten.pdf");
            Assert.Contains("[browser] " + Backend.Url + "media/bulten.pdf", pdf);
            Assert.Contains(address, pdf);
            // The extension is compared as written.
            Assert.Contains("web " + Backend.Url + "media/bulten.PDF", Run("link " + Backend.Url + "media/bulten.PDF"));

            // An association's page is not for files: a pdf link loads in the view.
            var association = Run("back", "back", "menu", "row MenuItemsListView 1", "row ItemsList 0", "link " + Backend.Url + "media/bulten.pdf");
            Assert.DoesNotContain("[browser]", association);
            Assert.Contains("web " + Backend.Url + "media/bulten.pdf", association);
        }

        [Fact]
        public void ContactPageHandsPhoneAndNewWindowLinksToThePhone()
        {
            Start();
            var contact = Run("menu", "row MenuItemsListView 9");
            // The contact page loads through the language switch with a return url, so that path
            // is what the screen shows.
            const string address = "Common/SetLanguageByCode?languageCode=tr&returnUrl=/Common/Contact";
            Assert.Contains(address, contact);
            Assert.False(Indicator().IsRunning);

            var youtube = Run("link https://www.youtube.com/watch?v=1");
            Assert.Contains(Unsupported, youtube);
            Assert.Contains(address, youtube);

            // tel: links and links with target=new are handed to the phone, and the page stays on
            // its address; a plain backend link loads in the view.
            var tel = Run("answer Tamam", "link tel:5550100");
            Assert.Contains("[open] tel:5550100", tel);
            Assert.Contains(address, tel);
            var window = Run("link https://maps.example/?target=new");
            Assert.Contains("[open] https://maps.example/?target=new", window);
            Assert.Contains(address, window);
            Assert.Contains("web " + Backend.Url + "Common/Contact", Run("link " + Backend.Url + "Common/Contact"));
        }

        [Fact]
        public void SliderAndTwitterPagesCancelYoutubeAndShowDocumentsInTheViewer()
        {
            Start();
            // Slide 2 holds a pdf, shown through the document viewer with its address escaped.
            var slide = Run("row CarouselView 2");
            const string viewer = "web https://docs.google.com/viewerng/viewer?embedded=true&url=";
            Assert.Contains(viewer + System.Uri.EscapeDataString(Backend.Url + "media/katalog-2026.pdf"), slide);
            Assert.False(Indicator().IsRunning);
            var youtube = Run("link https://youtube.com/a");
            Assert.Contains(Unsupported, youtube);
            Assert.Contains(viewer, youtube);
            // Other addresses load in the view, here a plain http one.
            Assert.Contains("web http://example.org/x", Run("answer Tamam", "link http://example.org/x"));

            // Not a document: loaded as it is.
            Assert.Contains("web " + Backend.Url + "Common/GreenPassport", Run("back", "row CarouselView 1"));

            // The Twitter page also cancels YouTube links and loads others, such as a status
            // address.
            var twitter = Run("back", "open TwitterPage");
            Assert.StartsWith("== Twitter Northwind ==", twitter);
            Assert.Contains(Unsupported, Run("link https://www.YouTube.com/embed/z"));
            Assert.Contains("web https://twitter.com/x/status/1", Run("answer Tamam", "link https://twitter.com/x/status/1"));
        }
    }
}
