/*
 * Shows a web view whose loading indicator is shown and running from construction until a
 * navigation completes.
 */
using ZalnoRa.CustomControls;
using ZalnoRa.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
    public partial class ExhibitionSupportPage : MelritorContentPage
    {
        public ExhibitionSupportPage()
        {
            InitializeComponent();
            SetActivityIndicator(true);
        }

        private void webView_Navigated(object sender, WebNavigatedEventArgs e)
        {
            SetActivityIndicator(false);
        }

        private void SetActivityIndicator(bool state)
        {
            // The chained assignment sets IsEnabled, then IsRunning, then IsVisible to the same
            // value, so the indicator appears and disappears together with its animation.
            LoadingIndicator.IsVisible = LoadingIndicator.IsRunning = LoadingIndicator.IsEnabled = state;
        }
    }
}
