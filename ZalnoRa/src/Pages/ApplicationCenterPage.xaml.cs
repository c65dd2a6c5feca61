/*
 * Holds buttons that open fixed portal pages in WebViewerPage with animation, or start a phone
 * call.
 */
using System;
using ZalnoRa.CustomControls;
using ZalnoRa.Resources;
using ZalnoRa.Utils;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
    public partial class ApplicationCenterPage : MelritorContentPage
    {
        public ApplicationCenterPage()
        {
            InitializeComponent();
        }

        private async void SearchMember_Clicked(object sender, EventArgs e)
        {
            // This member search always opens the Turkish page, whatever the language setting.
            await Navigation.PushAsync(
                new WebViewerPage("https://www.portal.example/tr/uyelik-sorgulama.html", AppResources.SearchMember),
                true);
        }

        private async void SectorDesk_Clicked(object sender, EventArgs e)
        {
            // A Settings.TwoLetterISOLanguage of "tr" selects the Turkish page. Any other value
            // gets the English page.
            await Navigation.PushAsync(
                new WebViewerPage(Settings.TwoLetterISOLanguage == "tr" ?
                "https://www.portal.example/tr/ihracat-sektor-masalari.html" :
                "https://www.portal.example/en/export-sector-desks.html" , AppResources.SectorDesk),
                true);
        }

        private async void CountryDesk_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(
                new WebViewerPage(Settings.TwoLetterISOLanguage == "tr" ?
                "https://www.portal.example/tr/ihracat-ulke-masalari.html" :
                "https://www.portal.example/en/export-country-desks.html" , AppResources.CountryDesk),
                true);
        }

        private void AloTeam_Clicked(object sender, EventArgs e)
        {
            // Device.OpenUri hands the tel: URI to the platform, which opens the dialer rather
            // than an in-app page.
            Device.OpenUri(new Uri("tel:555 0 100"));
        }
    }
}
