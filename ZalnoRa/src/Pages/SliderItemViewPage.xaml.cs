/*
 * Shows a web address in a WebView, sending document and image links through the embedded Google
 * Docs viewer and loading other links directly. The constructor stores the address and hooks both
 * navigation events. OnAppearing starts the spinner and picks the source each time the page shows,
 * and the Navigated handler stops the spinner. The Navigating handler can cancel a load instead.
 */
using System;
using System.IO;
using ZalnoRa.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
    public partial class SliderItemViewPage : CustomControls.MelritorContentPage
    {
        string Url = $"{Settings.WebUrlHost}Common/Istirakler";
        public SliderItemViewPage(string url)
        {
            InitializeComponent();
            Title = "Exporters";
            Url = url;
            // Both handlers are attached once per page instance here, so showing the page again
            // through OnAppearing adds no extra subscriptions.
            SliderItemViewPageWebView.Navigating += SliderItemViewPageWebViewNavigating;
            SliderItemViewPageWebView.Navigated += SliderItemViewPageWebViewNavigated;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            LoadingIndicator.IsRunning = true;
            var viewInDocument = false;
            // Path.GetExtension returns the text from the last dot, dot included, e.g. ".pdf" for
            // ".../report.pdf". The cases below are case sensitive, so ".PDF" falls through to a
            // direct load.
            var extension = Path.GetExtension(Url);
            switch (extension)
            {
                case ".jpg":
                    viewInDocument = true;
                    break;
                case ".pdf":
                    viewInDocument = true;
                    break;
                case ".doc":
                    viewInDocument = true;
                    break;
                case ".docx":
                    viewInDocument = true;
                    break;
                case ".xls":
                    viewInDocument = true;
                    break;
                case ".xlsx":
                    viewInDocument = true;
                    break;
                case ".ppt":
                    viewInDocument = true;
                    break;
                case ".html":
                    viewInDocument = true;
                    break;
                case ".zip":
                    viewInDocument = true;
                    break;
                case ".txt":
                    viewInDocument = true;
                    break;
                case ".png":
                    viewInDocument = true;
                    break;
            }
            // Document types are wrapped in the embedded Google Docs viewer with the URL encoded
            // into its query string; everything else loads as is.
            if (viewInDocument)
                SliderItemViewPageWebView.Source = $"https://docs.google.com/viewerng/viewer?embedded=true&url={Uri.EscapeDataString(Url)}";
            else
                SliderItemViewPageWebView.Source = Url;
        }

        private void SliderItemViewPageWebViewNavigated(object sender, WebNavigatedEventArgs e)
        {
            LoadingIndicator.IsRunning = false;
        }

        /// <summary>
        /// Runs before every load, including the source set in OnAppearing. Each branch that
        /// cancels stops the spinner itself.
        /// </summary>
        private void SliderItemViewPageWebViewNavigating(object sender, WebNavigatingEventArgs e)
        {
            // Any URL containing "youtube" in any letter case is blocked, and the user sees an
            // alert instead.
            if (e.Url.ToLower().Contains("youtube"))
            {
                e.Cancel = true;
                LoadingIndicator.IsRunning = false;
                DisplayAlert("", "Bu içerik uygulama tarafından desteklenmemektedir", "Tamam");
                return;
            }
            // On iOS, a URL with no "https" anywhere in it, such as a plain http link, is handed
            // to the system to open outside the app.
            if (Device.RuntimePlatform == "iOS")
            {
                if (!e.Url.Contains("https"))
                {
                    e.Cancel = true;
                    LoadingIndicator.IsRunning = false;
                    Device.OpenUri(new System.Uri(e.Url));
                }
            }
        }
    }
}
