/*
 * Shows a given URL under a given title and lets the web view resize when the Android keyboard
 * opens.
 */
using ZalnoRa.Utils;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WebViewGridPage : ContentPage
    {
        public WebViewGridPage(string url, string title)
        {
            InitializeComponent();

            #region WebView içindeki WebForm Adaptasyonu

            // This sets the soft-input mode on the whole Application, so it stays in force after
            // this page closes. It has no effect outside Android.
            Xamarin.Forms.Application.Current.On<Android>().UseWindowSoftInputModeAdjust(WindowSoftInputModeAdjust.Resize);

            #endregion

            webView.Source = url;

            Title = title;
        }
    }
}
