/*
 * Shows an embedded Twitter timeline in a web view. OnAppearing builds the page from inline HTML,
 * and the Navigating handler blocks any link whose URL mentions YouTube.
 */
using System;
using ZalnoRa.CustomControls;
using ZalnoRa.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
    public partial class TwitterPage : MelritorContentPage
    {
        string Url = Settings.WebUrlHost + "twitter.html";
        public TwitterPage()
        {
            InitializeComponent();
            Title = "Twitter Northwind";
            TwitterPageWebView.Navigating += TwitterPageWebViewNavigating;
            TwitterPageWebView.Navigated += TwitterPageWebViewNavigated;

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            LoadingIndicator.IsRunning = true;
            // The HTML is rebuilt on every appearance, so returning to the page reloads the
            // timeline. The spinner is switched on and then off in the same call, before the HTML
            // has loaded, and Navigated clears it again.
            HtmlWebViewSource source = new HtmlWebViewSource()
            {
                Html = "<a class=\"twitter-timeline\" href=\"https://twitter.com/northwindorg?ref_src=twsrc%5Etfw\">northwindorg</a> <script async src=\"https://platform.twitter.com/widgets.js\" charset=\"utf-8\"></script>"
            };
            TwitterPageWebView.Source = source;
            LoadingIndicator.IsRunning = false;
        }

        void TwitterPageWebViewNavigated(object sender, WebNavigatedEventArgs e)
        {
            LoadingIndicator.IsRunning = false;
        }

        void TwitterPageWebViewNavigating(object sender, WebNavigatingEventArgs e)
        {
            // The URL is lowercased first, so "YouTube" or "YOUTUBE" also matches. The navigation
            // is cancelled and a fixed alert appears, without waiting for it to be dismissed.
            if (e.Url.ToLower().Contains("youtube"))
            {
                e.Cancel = true;
                DisplayAlert("", "Bu içerik uygulama tarafından desteklenmemektedir", "Tamam");
                return;
            }
        }
    }
}
