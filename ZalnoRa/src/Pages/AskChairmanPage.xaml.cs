/*
 * Shows a fixed web page inside a web view, with a loading indicator that runs from construction
 * until the first completed navigation stops it.
 */
using ZalnoRa.Resources;
using ZalnoRa.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AskChairmanPage : MelritorContentPage
    {
        const string Url = "https://www.exporters-assembly.example/tr/baskana-ulas.html?m=1";
        public AskChairmanPage()
        {
            InitializeComponent();

            // The handler is attached before Source is set, so the completion of the first load
            // reaches it.
            AskChairmanPageWebView.Navigated += PageWebViewNavigated;

            LoadingIndicator.IsRunning = true;
            AskChairmanPageWebView.Source = Url;


        }
        void PageWebViewNavigated(object sender, WebNavigatedEventArgs e)
        {
            LoadingIndicator.IsRunning = false;
        }
    }
}
