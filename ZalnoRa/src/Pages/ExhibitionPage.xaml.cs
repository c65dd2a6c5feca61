/*
 * Shows a web view with a loading spinner that starts when the page is built and stops when the
 * web view reports a completed navigation.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZalnoRa.CustomControls;
using ZalnoRa.Resources;

namespace ZalnoRa.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExhibitionPage : MelritorContentPage
    {
        public ExhibitionPage()
        {
            InitializeComponent();

            SetActivity(true);
        }

        private void WebView_Navigated(object sender, WebNavigatedEventArgs e)
        {
            SetActivity(false);
        }

        /// <summary>
        /// Loading spinner'ı ayarlar
        /// </summary>        
        private void SetActivity(bool state)
        {
            // Only the running and enabled states change here; the spinner's visibility is left as
            // it is.
            LoadingIndicator.IsRunning = state;
            LoadingIndicator.IsEnabled = state;
        }
    }
}
