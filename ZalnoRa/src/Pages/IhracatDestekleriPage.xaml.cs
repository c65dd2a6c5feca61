/*
 * Menu page whose tap handlers each leave it: one opens a fixed web address in the system browser
 * through Xamarin.Essentials, and the other two push new pages onto the navigation stack with
 * animation.
 */
using System;
using ZalnoRa.CustomControls;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IhracatDestekleriPage : MelritorContentPage
    {
        public IhracatDestekleriPage()
        {
            InitializeComponent();
        }


        private async void ExportSupport_Clicked(object sender, EventArgs e)
        {
            await Browser.OpenAsync("https://kolaydestek.gov.tr/");
        }


        private async void EasyInformation_Clicked(object sender, EventArgs e)
        {
            // A new page instance is built on every tap, so nothing carries over between visits.
            await this.Navigation.PushAsync(new EasyInformation(), true);
        }

        private async void ExhibitionSupport_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new ExhibitionSupportPage(), true);
        }
    }
}
