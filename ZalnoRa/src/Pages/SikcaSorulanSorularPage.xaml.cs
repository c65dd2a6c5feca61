using ZalnoRa.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SikcaSorulanSorularPage : CustomControls.MelritorContentPage
    {
        public SikcaSorulanSorularPage ()
		{
			// Only the Turkish language setting gets a page address; any other language leaves the
			// source empty.
			var url = "";
			InitializeComponent ();
			if (Settings.TwoLetterISOLanguage == "tr")
				url = "https://exporters.example/tr/ihracat-ile-ilgili-sikca-sorulan-sorular";	
			else url = "";

            SikcaSorulanSorularPageWebView.Navigated += SikcaSorulanSorularPageWebViewNavigated;
            // Started before the source is set so the spinner covers the first load; Navigated
            // stops it. An empty source loads nothing, so it starts no spinner.
            LoadingIndicator.IsRunning = url != "";
		    SikcaSorulanSorularPageWebView.Source = url;		    
		}

        void SikcaSorulanSorularPageWebViewNavigated(object sender, WebNavigatedEventArgs e)
        {
            LoadingIndicator.IsRunning = false;
        }
	}
}
