/*
 * Shows the live support web page, with a spinner that runs until a navigation finishes. The
 * source is set again on every appearance, so returning to the page reloads it.
 */
using Plugin.Settings;
using System;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.Resources;
using ZalnoRa.ServiceClients;
using ZalnoRa.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
    public partial class OnlineSupportPage : CustomControls.MelritorContentPage
    {
        string Url = "https://www.export-assembly.example/tr/iletisim/nasil-yardimci-olabiliriz/k-250?mobile=1";
        public OnlineSupportPage()
        {
            InitializeComponent();
            Title = AppResources.LiveSupport;

            OnlineSupportPageWebView.Navigating += OnlineSupportPageWebViewNavigating;
            OnlineSupportPageWebView.Navigated += OnlineSupportPageWebViewNavigated;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            LoadingIndicator.IsRunning = true;
            // Setting Source starts a load; the Navigated handler stops the spinner once it ends.
            OnlineSupportPageWebView.Source = Url;
        }
        void OnlineSupportPageWebViewNavigated(object sender, WebNavigatedEventArgs e)
        {
            LoadingIndicator.IsRunning = false;
        }
        /// <summary>
        /// URLs containing youtube in any casing are cancelled with an alert. On iOS, URLs without
        /// https are cancelled and handed to the system.
        /// </summary>
        void OnlineSupportPageWebViewNavigating(object sender, WebNavigatingEventArgs e)
        {
            if (e.Url.ToLower().Contains("youtube"))
            {
                e.Cancel = true;
                DisplayAlert("", "Bu içerik uygulama tarafından desteklenmemektedir", "Tamam");
                return;
            }
            if (Device.RuntimePlatform == Device.iOS)
            {
                if (!e.Url.Contains("https"))
                {
                    e.Cancel = true;
                    Device.OpenUri(new Uri(e.Url));
                }
            }
        }
    }
}
