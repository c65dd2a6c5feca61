/*
 * Displays a fixed Facebook page in a web view and shows a spinner from each appearance until a
 * navigation completes. Navigation requests are filtered: addresses containing "youtube" are
 * blocked with an alert. On iOS, addresses without "https" are cancelled and handed to the system
 * browser instead.
 */
using Plugin.Connectivity;
using System;
using System.Linq;
using ZalnoRa.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using ZalnoRa.CustomControls;
using ZalnoRa.Utils;
using Xamarin.Essentials;


namespace ZalnoRa.Pages
{
    public partial class FacebookPage : MelritorContentPage
    {
        string Url = "https://www.facebook.com/orionexportcouncil";

        public FacebookPage()
        {
            InitializeComponent();
            InitializeNavBarDetails();
            Title = "Facebook Orion";

            FacebookPageWebView.Navigating += FacebookPageWebViewNavigating;
            FacebookPageWebView.Navigated += FacebookPageWebViewNavigated;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            LoadingIndicator.IsRunning = true;
            // Assigning the source on every appearance reloads the page each time the user returns
            // to it.
            FacebookPageWebView.Source = Url;
        }

        private void InitializeNavBarDetails()
        {
            NavigationPage.SetBackButtonTitle(this, AppResources.NavigateBack);
            NavigationPage.SetTitleIcon(this, "eibbtitle.png");
        }


        private void FacebookPageWebViewNavigated(object sender, WebNavigatedEventArgs e)
        {
            LoadingIndicator.IsRunning = false;
        }


        private void FacebookPageWebViewNavigating(object sender, WebNavigatingEventArgs e)
        {
            // Lowercasing makes the match case-insensitive, so "YouTube.com" is blocked too.
            if (e.Url.ToLower().Contains("youtube"))
            {
                e.Cancel = true;
                // The alert is not awaited, so the handler returns and the cancel takes effect
                // without waiting for the user.
                DisplayAlert("", "Bu içerik uygulama tarafından desteklenmemektedir", "Tamam");
                return;
            }

            // The check looks for "https" anywhere in the address, not only in its scheme, so an
            // http address with "https" in its query stays in the web view.
            if (Device.RuntimePlatform == Device.iOS && !e.Url.Contains("https"))
            {
                e.Cancel = true;
                Device.OpenUri(new Uri(e.Url));
            }
        }
    }
}
