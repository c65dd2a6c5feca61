/*
 * Shows either raw HTML or a URL in a web view, chosen by the flag passed to the constructor, with
 * a spinner that stops when a navigation ends. The hardware back button walks back through the web
 * view's history before it leaves the page.
 */
using Plugin.Settings;
using ZalnoRa.CustomControls;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.Resources;
using ZalnoRa.ServiceClients;
using ZalnoRa.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
    public partial class VelriniaWebViewerPage : MelritorContentPage
    {
        string webViewSource;
        bool _isHtmlSource;
        /// <summary>
        /// Only builds the XAML; the title, the source and the Navigated handler are set only by
        /// the other constructor.
        /// </summary>
        public VelriniaWebViewerPage()
        {
            InitializeComponent();
        }

        public VelriniaWebViewerPage(string source, string title, bool isHtmlSource = false)
        {
            InitializeComponent();
            Title = title;
            webViewSource = source;
            _isHtmlSource = isHtmlSource;
            webView.Navigated += WebViewNavigated;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            LoadingIndicator.IsRunning = true;
            // The stored string is used as markup when the flag is set and as an address
            // otherwise, and it is loaded again on each appearance.
            if (_isHtmlSource)
            {
                HtmlWebViewSource source = new HtmlWebViewSource();
                source.Html = webViewSource;
                webView.Source = source;
            }
            else
            {
                UrlWebViewSource source = new UrlWebViewSource();
                source.Url = webViewSource;
                webView.Source = source;
            }
        }
        protected void WebViewNavigated(object sender, WebNavigatedEventArgs e)
        {
            LoadingIndicator.IsRunning = false;
        }

        /// <summary>
        /// Returning true always consumes the back press, so the page goes one step back in web
        /// history, or pops itself when there is none.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if(webView.CanGoBack)
            {
                webView.GoBack();
            }
            else
            {
                Navigation.PopAsync();
            }
            return true;
        }
    }
}
