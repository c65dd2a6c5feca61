/*
 * Popup that asks the user to accept two toggles before opening the gallery link. Accept opens the
 * link only when both toggles are on. Before it opens the link, it closes the popup and stores the
 * consent flag that MasterMainPage checks to skip this popup later. The back button and the close
 * tap both just close the popup.
 */
using System;
using Xamarin.Essentials;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZalnoRa.Utils;
using ZalnoRa.Resources;

namespace ZalnoRa.Pages
{
    public partial class MyPhotosPopupPage : PopupPage
    {
        public MyPhotosPopupPage()
        {
            InitializeComponent();
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true stops the system back action and only closes this popup.
            PopupNavigation.Instance.PopAsync();
            return true;
        }

        private async void Close_Tapped(object sender, EventArgs e)
        {
            await PopupNavigation.Instance.PopAsync();
        }
        private async void Accept_Clicked(object sender, EventArgs e)
        {
            // Both toggles are checked again here, so Accept works correctly even if the button's
            // enabled state is stale.
            if(this.KVKK_Toggle1.IsToggled && this.KVKK_Toggle2.IsToggled)
            {
                await PopupNavigation.Instance.PopAsync();
                Settings.MyPhotosKVKKAggreed = true;
                Device.OpenUri(new Uri(Settings.MyPhotosUrl));
            }
            else
            {
                await DisplayAlert(AppResources.MyPhotosKVKKErrorTitle, AppResources.MyPhotosKVKKErrorText, AppResources.Ok);
            }
        }
        private void Agreements_Toggled(object sender, ToggledEventArgs e)
        {
            // The button is enabled only while both toggles are on. Turning either toggle off
            // disables it again.
            this.AcceptButton.IsEnabled = this.KVKK_Toggle1.IsToggled && this.KVKK_Toggle2.IsToggled;
        }
    }
}
