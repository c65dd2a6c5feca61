/*
 * Loads a fixed profile address into a WebView and runs a spinner from each load until a
 * navigation completes. The Navigating handler blocks links mentioning youtube and shows an alert.
 * On iOS it hands any link without "https" to the system opener instead of loading it in the page.
 */
using System;
using ZalnoRa.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InstagramPage : MelritorContentPage
    {
        string Url = "https://www.instagram.com/contoso/";

        public InstagramPage()
        {
            InitializeComponent();
            Title = "İnstagram Contoso";

            InstagramPageWebView.Navigating += InstagramPageWebViewNavigating;
            InstagramPageWebView.Navigated += InstagramPageWebViewNavigated;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            LoadingIndicator.IsRunning = true;
            // Source is set again on every appearance, so coming back to the page reloads the
            // profile.
            InstagramPageWebView.Source = Url;
        }

        private void InstagramPageWebViewNavigated(object sender, WebNavigatedEventArgs e)
        {
            LoadingIndicator.IsRunning = false;
        }

        private void InstagramPageWebViewNavigating(object sender, WebNavigatingEventArgs e)
        {
            // The URL is lowercased first, so "YouTube" anywhere in it, including the query, is
            // caught.
            if (e.Url.ToLower().Contains("youtube"))
            {
                e.Cancel = true;
                DisplayAlert("", "Bu içerik uygulama tarafından desteklenmemektedir", "Tamam");
            }
            else if (Device.RuntimePlatform == "iOS")
            {
                // A URL with no "https" substring, such as a plain http or mailto link, is
                // cancelled here and opened outside the app.
                if (!e.Url.Contains("https"))
                {
                    e.Cancel = true;
                    Device.OpenUri(new Uri(e.Url));
                }
            }
        }
    }
}
