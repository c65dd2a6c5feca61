/*
 * Shows an information page of three tabs whose item taps each push, with animation, a
 * WebViewerPage or, for one item, a GtipPage. PDF items are wrapped in an embedded Google Docs
 * viewer address, while the other items open plain web addresses. Tab taps and swipes change
 * SelectedTabIndex on the EasyInformationViewModel that serves as the binding context, so the view
 * can follow the current tab.
 */
using Newtonsoft.Json;
using System;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.Resources;
using ZalnoRa.Utils;
using ZalnoRa.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace ZalnoRa.Pages
{
    public partial class EasyInformation : CustomControls.MelritorContentPage
    {
        const string googleViewerUrl = "https://docs.google.com/viewerng/viewer?embedded=true&url={0}";

        /// <summary>
        /// Set in the constructor and read back from BindingContext by the tab handlers, so both
        /// refer to the same view model unless BindingContext is replaced.
        /// </summary>
        private EasyInformationViewModel vm;

        public EasyInformation()
        {
            InitializeComponent();

            vm = new EasyInformationViewModel();
            BindingContext = vm;
        }

        private async void Tab1_Item1_Clicked(object sender, EventArgs e)
        {
            // The media path is appended straight to Settings.WebUrlHost, so the host value must
            // end with its own separator for the address to be valid.
            string fullURL = String.Format(
                googleViewerUrl, 
                Settings.WebUrlHost + "media/cyrorix_teb.pdf");

            await Navigation.PushAsync(new WebViewerPage(fullURL, "Orion İnkübasyon Merkezi"), true);
        }

        private async void Tab2_Item1_Clicked(object sender, EventArgs e)
        {
            string fullURL = String.Format(
                googleViewerUrl, 
                Settings.WebUrlHost + "media/inosuit.pdf");

            await Navigation.PushAsync(new WebViewerPage(fullURL, "İnosuit"), true);
        }

        private async void Tab2_Item2_Clicked(object sender, EventArgs e)
        {
            string fullURL = String.Format(
                googleViewerUrl, 
                Settings.WebUrlHost + "media/inovalig.pdf");

            await Navigation.PushAsync(new WebViewerPage(fullURL, "İnovalig"), true);
        }

        private async void Tab2_Item3_Clicked(object sender, EventArgs e)
        {
            string fullURL = String.Format(
                googleViewerUrl, 
                Settings.WebUrlHost + "media/inovatim.pdf");

            await Navigation.PushAsync(new WebViewerPage(fullURL, "Orion İnovasyon Programı"), true);
        }

        private async void Tab3_Item1_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new WebViewerPage("https://istanbul.orion-union.example/bgh/", AppResources.BGH_Istanbul), true);
        }

        private async void Tab3_Item2_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new WebViewerPage("https://ankara.orion-union.example/bgh/", AppResources.BGH_Ankara), true);
        }

        private async void Tab3_Item3_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new WebViewerPage("https://www.orion-council.example/tr/devlet-yardimlari-rehberi.html", AppResources.GovernmentSupports), true);
        }

        private async void Tab3_Item4_Clicked(object sender, EventArgs e)
        {
            // Unlike the PDF items, this address on the host is opened directly rather than
            // through the document viewer.
            await Navigation.PushAsync(new WebViewerPage(Settings.WebUrlHost + "Common/GreenPassport", AppResources.GreenPassport), true);
        }

        private async void Tab3_Item5_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new GtipPage(), true);
        }

        /// <summary>
        /// Sekme başlıklarına tıklandığında çalışan event
        /// </summary>        
        private void Tabs_Tapped(object sender, EventArgs e)
        {
            // The tap parameter comes from the gesture in the view; Convert.ToInt32 turns it,
            // whether a string or a number, into the tab index.
            var tapEvent = e as TappedEventArgs;

            vm = BindingContext as EasyInformationViewModel;
            vm.SelectedTabIndex = Convert.ToInt32(tapEvent.Parameter);
        }

        /// <summary>
        /// Docu sağa ya da sola doğru kaydırıldığında çalışan event
        /// </summary>        
        private void Tabs_Swiped(object sender, SwipedEventArgs e)
        {
            vm = BindingContext as EasyInformationViewModel;

            // The wrap checks read the swipe's parameter, while the stepping below changes the
            // view model's own index.
            int currentTabIndex = Convert.ToInt32(e.Parameter);

            // Three tabs (0 to 2) wrap around: a right swipe on tab 2 goes to 0, a left swipe on
            // tab 0 goes to 2, and other right or left swipes step the index by one; up and down
            // swipes change nothing.
            switch (e.Direction)
            {
                case SwipeDirection.Right:
                    if (currentTabIndex == 2)
                        vm.SelectedTabIndex = 0;
                    else
                        vm.SelectedTabIndex += 1;
                    break;
                case SwipeDirection.Left:
                    if (currentTabIndex == 0) 
                        vm.SelectedTabIndex = 2;
                    else
                        vm.SelectedTabIndex -= 1;
                    break;
            }
        }
        
    }
}
