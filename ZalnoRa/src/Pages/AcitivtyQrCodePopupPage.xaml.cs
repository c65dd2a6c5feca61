/*
 * Popup that shows the device code it is given as a QR code, for event staff to scan; it closes
 * through its own button.
 */
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AcitivtyQrCodePopupPage : PopupPage
    {
        public AcitivtyQrCodePopupPage(string deviceCode)
        {
            InitializeComponent();

            qrCode.BarcodeValue = deviceCode;
        }

        private async void CloseButtonClicked(object sender, EventArgs e)
        {
            await Navigation.RemovePopupPageAsync(this);
        }
    }
}
