/*
 * Filters a fixed list of in-app destinations by the text typed into a search bar, and opens the
 * matching screen when a row is chosen. Each keystroke runs SearchBar_TextChanged, which matches
 * the query against every entry's localized Title and fills the list. Choosing a row passes that
 * entry's Key to NavigateSearchedPage. Its switch maps the key either to a page constructor or to
 * a WebViewerPage with a URL. Keys must match the case labels exactly; a key with no matching case
 * does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalnoRa.CustomRenderers;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchInAppPage : CustomControls.MelritorContentPage
    {
        /// <summary>
        /// Composite format string whose {0} is replaced by a PDF address, so WebViewerPage shows
        /// the document in Google's embedded viewer. The address is inserted as is, with no
        /// escaping.
        /// </summary>
        const string googleViewerUrl = "https://docs.google.com/viewerng/viewer?embedded=true&url={0}";
        public SearchInAppPage()
        {
            InitializeComponent();
            // The label starts with the same search prompt that SearchBar_TextChanged shows for
            // empty input, so the first view matches the reset state.
            notFoundLabel.Text = ZalnoRa.Resources.AppResources.Search;
        }

        protected override void OnAppearing()
        {
            // Clears the previous query each time the page is shown again. When the old text was
            // not empty, this change raises TextChanged, which empties the list and brings back
            // the prompt.
            PageSearchBar.Text = "";
            base.OnAppearing();
        }

        /// <summary>
        /// Searchable entries, built when the page is created, so Titles come from AppResources in
        /// the culture active at that moment. Title is what is shown and matched; Key selects the
        /// navigation case. Nested entries use "parent / child" titles. A query matching the
        /// ExportSupport title therefore also lists the FairSupport, EasyInfo, BGH and other
        /// entries built from it. The filter calls ToLower on every Title, so a Title must not be
        /// null; ContactUs falls back to an empty string when its resource is null.
        /// </summary>
        private List<AppPage> _AppPages = new List<AppPage>() {
            new AppPage() { Key = "Duyurular",  Title =  ZalnoRa.Resources.AppResources.Announcements  },
            new AppPage() { Key = "Exhibitions",  Title =  ZalnoRa.Resources.AppResources.Exhibitions  },
            new AppPage() { Key = "Events",  Title =  ZalnoRa.Resources.AppResources.Events  },
            new AppPage() { Key = "ApplicationCenter",  Title =  ZalnoRa.Resources.AppResources.ApplicationCenter  },
            new AppPage() { Key = "SearchMember",  Title =  ZalnoRa.Resources.AppResources.SearchMember  },
            new AppPage() { Key = "ExportSupport",  Title =  ZalnoRa.Resources.AppResources.ExportSupport  },
            new AppPage() { Key = "FairSupport",  Title =  ZalnoRa.Resources.AppResources.ExportSupport + " / "+ ZalnoRa.Resources.AppResources.FairSupport },
            new AppPage() { Key = "EasyInfo",  Title =   ZalnoRa.Resources.AppResources.ExportSupport + " / "+ ZalnoRa.Resources.AppResources.EasyInfo },
            new AppPage() { Key = "ResearchAndReports",  Title =   ZalnoRa.Resources.AppResources.ResearchAndReports },
            new AppPage() { Key = "MagazineGroups",  Title =   ZalnoRa.Resources.AppResources.Magazines },
            new AppPage() { Key = "ExportCompass",  Title =   ZalnoRa.Resources.AppResources.ExportCompass },
            new AppPage() { Key = "LiveSupport",  Title =   ZalnoRa.Resources.AppResources.LiveSupport },
            new AppPage() { Key = "DORBEZA-TEB Girişim Evi",  Title =   ZalnoRa.Resources.AppResources.ExportSupport + " / "+ ZalnoRa.Resources.AppResources.FairSupport +  " / DORBEZA-TEB Girişim Evi"  },
            new AppPage() { Key = "İnosuit",  Title =   ZalnoRa.Resources.AppResources.ExportSupport + " / "+ ZalnoRa.Resources.AppResources.FairSupport + " / İnosuit" },
            new AppPage() { Key = "İnovalig",  Title =   ZalnoRa.Resources.AppResources.ExportSupport + " / "+ ZalnoRa.Resources.AppResources.FairSupport + " / İnovalig" },
            new AppPage() { Key = "İnovaDORBEZA",  Title =   ZalnoRa.Resources.AppResources.ExportSupport + " / "+ ZalnoRa.Resources.AppResources.FairSupport + " / İnovaDORBEZA" },
            new AppPage() { Key = "BGH",  Title =   ZalnoRa.Resources.AppResources.ExportSupport + " / "+ ZalnoRa.Resources.AppResources.FairSupport + " / "+ ZalnoRa.Resources.AppResources.BGH_Istanbul },
            new AppPage() { Key = "BGH_ANK",  Title =   ZalnoRa.Resources.AppResources.ExportSupport + " / "+ ZalnoRa.Resources.AppResources.FairSupport + " / "+ ZalnoRa.Resources.AppResources.BGH_Ankara },
            new AppPage() { Key = "GOV_SUP",  Title =   ZalnoRa.Resources.AppResources.ExportSupport + " / "+ ZalnoRa.Resources.AppResources.FairSupport + " / "+ ZalnoRa.Resources.AppResources.GovernmentSupports },
            new AppPage() { Key = "GREEN_PASS",  Title =   ZalnoRa.Resources.AppResources.ExportSupport + " / "+ ZalnoRa.Resources.AppResources.FairSupport + " / "+ ZalnoRa.Resources.AppResources.GreenPassport },
            new AppPage() { Key = "Gtip",  Title =   ZalnoRa.Resources.AppResources.ExportSupport + " / "+ ZalnoRa.Resources.AppResources.FairSupport + " / "+ ZalnoRa.Resources.AppResources.GtipCodes  },
            new AppPage() { Key = "ContactUs",  Title =   ZalnoRa.Resources.AppResources.ContactUs  ?? ""}
        };

        /// <summary>
        /// Maps a page key to a new page instance and pushes it onto the navigation stack. Being
        /// async void, it returns to its caller at the first await, and the caller cannot await the
        /// push or observe its failures.
        /// </summary>
        private async void NavigateSearchedPage (String pageName)
        {
            switch (pageName)
            {
                case "MainMenu":
                    await Navigation.PushAsync(new MainPage());
                    break;
                case "Duyurular":
                    await Navigation.PushAsync(new AnnouncmentsPage(0));
                    break;
                case "Exhibitions":
                    await Navigation.PushAsync(new ExhibitionPage());
                    break;
                case "Events":
                    await Navigation.PushAsync(new Etkinlikler2Page());
                    break;
                case "ApplicationCenter":
                    await Navigation.PushAsync(new ApplicationCenterPage());
                    break;
                case "SearchMember":
                    await Navigation.PushAsync(new SearchMemberPage());
                    break;
                case "ExportSupport":
                    await Navigation.PushAsync(new IhracatDestekleriPage());
                    break;
                case "FairSupport":                    
                    await Navigation.PushAsync(new ExhibitionSupportPage());
                    break;
                case "EasyInfo":
                    await Navigation.PushAsync(new EasyInformation());
                    break;
                case "ResearchAndReports":
                    await Navigation.PushAsync(new ResearchAndReportsGroupPage());
                    break;
                case "MagazineGroups":
                    await Navigation.PushAsync(new MagazineGroupsPage());
                    break;
                case "ExportCompass":
                    // The second PushAsync argument, false, pushes without animation; the other
                    // cases use the default animated push.
                    await Navigation.PushAsync(new WebViewerPage("https://compass.exporters.example", ZalnoRa.Resources.AppResources.ExportCompass), false);
                    break;
                case "LiveSupport":
                     await Navigation.PushAsync(new WebViewerPage("https://mobil.exporters.example/Common/LiveChat", ZalnoRa.Resources.AppResources.LiveSupport), false);
                    break;
                case "Profile":
                    await Navigation.PushAsync(new ProfilePage());
                    break;
                case "Favorites":
                    await Navigation.PushAsync(new FavoritesPage());
                    break;
                case "ExporterGroups":
                    await Navigation.PushAsync(new IhracatciBirlikleriPage());
                    break;
                case "Settings":
                    await Navigation.PushAsync(new NotificationSettingsPage());
                    break;
                case "Wizard":
                    await Navigation.PushAsync(new Wizard());
                    break;
                case "Contact":
                    await Navigation.PushAsync(new CommunicationPage());
                    break;
                case "FrequentQuestions":
                    await Navigation.PushAsync(new SikcaSorulanSorularPage());
                    break;
                case "DORBEZA-TEB Girişim Evi":
                    string url = String.Format(googleViewerUrl, "https://mobil.exporters.example/media/startup_house.pdf");
                    // The title is the fixed literal, the same text as the key, not a localized
                    // resource.
                    await Navigation.PushAsync(new WebViewerPage(url, "DORBEZA-TEB Girişim Evi"));
                    break;
                case "İnosuit":
                    string inosuitUrl =  String.Format(googleViewerUrl, "https://mobil.exporters.example/media/inosuit.pdf");
                    await Navigation.PushAsync(new WebViewerPage(inosuitUrl, "İnosuit"));
                    break;
                case "İnovalig":
                    string inovaligUrl = String.Format(googleViewerUrl, "https://mobil.exporters.example/media/inovalig.pdf");
                    await Navigation.PushAsync(new WebViewerPage(inovaligUrl, "İnovalig"));
                    break;
                case "İnovaDORBEZA":
                    string inovaUrl = String.Format(googleViewerUrl, "https://mobil.exporters.example/media/inova.pdf");
                    await Navigation.PushAsync(new WebViewerPage(inovaUrl, "İnovaDORBEZA"));
                    break;
                case "BGH":
                    // External sites open in the shared WebViewerPage with a localized title,
                    // unlike the PDF cases above, which go through googleViewerUrl.
                    await Navigation.PushAsync(new WebViewerPage("https://istanbul.unions.example/bgh/", ZalnoRa.Resources.AppResources.BGH_Istanbul));
                    break;
                case "BGH_ANK":
                    await Navigation.PushAsync(new WebViewerPage("https://ankara.unions.example/bgh/", ZalnoRa.Resources.AppResources.BGH_Ankara));
                    break;
                case "GOV_SUP":
                    await Navigation.PushAsync(new WebViewerPage("https://www.exporters.example/tr/basin-odasi-haberler-devlet-yardimlari-rehberi.html", ZalnoRa.Resources.AppResources.GovernmentSupports));
                    break;
                case "GREEN_PASS":
                    await Navigation.PushAsync(new WebViewerPage("https://mobil.exporters.example/Common/GreenPassport", ZalnoRa.Resources.AppResources.GreenPassport));
                    break;
                case "Gtip":
                    await Navigation.PushAsync(new GtipPage());
                    break;
                case "ContactUs":
                    await Navigation.PushAsync(new ContactUsPage());
                    break;
            }
        }
        /// <summary>
        /// The selection is cleared after navigating, so the same row can be chosen again. A null
        /// item, such as when the selection is cleared or the list is reset, is ignored.
        /// </summary>
        private void PageListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // The as cast yields null for anything that is not an AppPage, including the null
            // selection raised after the reset below.
            var itemSelected = e.SelectedItem as AppPage;
            if(itemSelected != null)
            {
                NavigateSearchedPage(itemSelected.Key);
                // Runs as soon as NavigateSearchedPage reaches its first await, so the selection
                // is cleared while the push may still be in progress.
                PageListView.SelectedItem = null;
            }
        }

        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The label and list are reset before every decision, so no earlier result or message
            // survives a new keystroke.
            notFoundLabel.IsVisible = false;
            PageListView.ItemsSource = null;
            if (!string.IsNullOrWhiteSpace(e.NewTextValue))
            {
                // Assigns a deferred LINQ query, which the list view evaluates when it enumerates
                // it. Matching is a case-insensitive substring test using the current culture's
                // ToLower. Under a Turkish culture this affects how "I" and "İ" in titles and
                // queries compare.
                PageListView.ItemsSource = _AppPages.Where(x => x.Title.ToLower().Contains(e.NewTextValue.ToLower()));
                // Runs the same filter a second time only to count the matches. Zero matches
                // leaves an empty list and shows the NotFound text instead.
                if(_AppPages.Where(x => x.Title.ToLower().Contains(e.NewTextValue.ToLower())).Count() < 1)
                {
                    notFoundLabel.IsVisible = true;
                    notFoundLabel.Text = ZalnoRa.Resources.AppResources.NotFound;
                }
            }
            else
            {
                // Empty or whitespace-only input leaves ItemsSource null and shows the search
                // prompt again.
                notFoundLabel.IsVisible = true;
                notFoundLabel.Text = ZalnoRa.Resources.AppResources.Search;
            }
        }

        /// <summary>
        /// Plain holder for one search entry. Title is the display and match text, and Key is the
        /// navigation case label in NavigateSearchedPage; both are set only by the list initializer
        /// above.
        /// </summary>
        class AppPage
        {
            public string Title
            {
                get; set;
            }

            public string Key
            {
                get; set;
            }
        }

    }
}
