/*
 * Displays a member lookup web page by loading a fixed address into the page's web view on
 * construction.
 */
using ZalnoRa.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SearchMemberPage : ContentPage
	{
        public SearchMemberPage()
		{
            // Must run first so the XAML-declared web view exists before its source is assigned.
            InitializeComponent();
            string url = "https://www.exporters-association.example/tr/uyelik-sorgulama.html";
            SearchMemberPageWebView.Source = url;

        }
    }
}
