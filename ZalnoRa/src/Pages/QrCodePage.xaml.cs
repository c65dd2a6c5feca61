/*
 * Shows one fixed QR code that fills the page; the code view is built in the constructor and set
 * as the page content.
 */
using ZalnoRa.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing;
using ZXing.Common;
using ZXing.Mobile;
using ZXing.Net.Mobile.Forms;

namespace ZalnoRa.Pages
{
    [XamlCompilationAttribute(XamlCompilationOptions.Skip)]
    public partial class QrCodePage : MelritorContentPage
    {
        private ZXingBarcodeImageView barcode;

        public QrCodePage()
        {
            InitializeComponent();

            this.Title = "QrCode";

            barcode = new ZXingBarcodeImageView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };

            // Draws a 300 by 300 image with a margin of 10. The encoded text is the fixed literal
            // below, not user data.
            barcode.BarcodeFormat = BarcodeFormat.QR_CODE;
            barcode.BarcodeOptions.Width = 300;
            barcode.BarcodeOptions.Height = 300;
            barcode.BarcodeOptions.Margin = 10;
            barcode.BarcodeValue = "ZXing.Net.Mobile";

            this.Content = barcode;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}
