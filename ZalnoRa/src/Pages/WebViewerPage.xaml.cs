/*
 * Shows either a URL or a raw HTML string in a web view, with a loading spinner and in-view back
 * navigation. The flags from the main constructor decide in OnAppearing which source type is
 * built. Navigating blocks YouTube links and, for file content, opens PDF links outside the web
 * view.
 */
using System;
using System.IO;
using ZalnoRa.CustomControls;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.ServiceClients;
using ZalnoRa.Resources;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
    public partial class WebViewerPage : MelritorContentPage
    {
        string webViewSource;
        bool _isHtmlSource;
        bool _isFile;


        /// <summary>
        /// Only runs InitializeComponent. The source, flags and navigation handlers are set only by
        /// the other constructor.
        /// </summary>
        public WebViewerPage()
        {
            InitializeComponent();
        }

        public WebViewerPage(string source, string title, bool isHtmlSource = false, bool isFile = false)
        {
            InitializeComponent();
            Title = title;
            _isFile = isFile;
            webViewSource = source;
            _isHtmlSource = isHtmlSource;
            webView.Navigating += WebViewNavigating;
            webView.Navigated += WebViewNavigated;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            LoadingIndicator.IsRunning = true;
            // The source is rebuilt on every appearance, so history inside the web view starts
            // over when the page is shown again.
            if (_isHtmlSource)
            {
                HtmlWebViewSource source = new HtmlWebViewSource()
                {
                    Html = webViewSource
                };
                webView.Source = source;
            }
            else
            {
                UrlWebViewSource source = new UrlWebViewSource()
                {
                    Url = webViewSource
                };
                webView.Source = source;
            }
        }

        protected void WebViewNavigated(object sender, WebNavigatedEventArgs e)
        {
            LoadingIndicator.IsRunning = false;
        }

        /// <summary>
        /// Both branches return true, so the platform's default back action never runs. Without web
        /// history, the source is cleared and the page is popped without awaiting.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (webView.CanGoBack)
            {
                webView.GoBack();
                return true;
            }
            else
            {
                webView.Source = "";
                Navigation.PopAsync();
                return true;
            }
        }

        protected async void WebViewNavigating(object sender, WebNavigatingEventArgs e)
        {
            if (e.Url.ToLower().Contains("youtube"))
            {
                e.Cancel = true;
                DisplayAlert("", "Bu içerik uygulama tarafından desteklenmemektedir", "Tamam");
                return;
            }

            // The extension must be exactly ".pdf". For example, ".../a.PDF" or ".../a.pdf?x=1"
            // gives ".PDF" or ".pdf?x=1" and loads in the view.
            if (_isFile && Path.GetExtension(e.Url) == ".pdf")
            {
                // Cancel is set before the await because the event has returned by the time
                // Browser.OpenAsync finishes.
                e.Cancel = true;
                await Browser.OpenAsync(new Uri(e.Url));
            }
        }
    }
}
