/*
 * Shows a web view with a loading indicator that is switched on at construction and off when the
 * WebView raises Navigated.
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
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AppSurveyPage : MelritorContentPage
    {
        public AppSurveyPage()
        {
            InitializeComponent();

            SetIndicator(true);
        }

        private void WebView_Navigated(object sender, WebNavigatedEventArgs e)
        {
            // Nothing turns the indicator back on, so later navigations leave it hidden.
            SetIndicator(false);
        }

        private void SetIndicator(bool state)
        {
            LoadingIndicator.IsEnabled = LoadingIndicator.IsVisible = LoadingIndicator.IsRunning = state;
        }
    }
}
