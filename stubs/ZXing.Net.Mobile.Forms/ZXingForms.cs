/*
 * Stand-in for the Forms side of the ZXing.Net.Mobile.Forms package, over the real ZXing.Net
 * types. ZXingScannerPage is the camera page: the phone hands it what its camera reads through
 * RaiseScanResult, which raises OnScanResult with a QR code result while IsScanning is on (the app
 * turns it off to take no more results). ZXingBarcodeImageView keeps the
 * value and format of the code it shows; the phone prints it as "[qr] <value>".
 */
using System.Collections.Generic;
using Xamarin.Forms;
using ZXing.Common;
using ZXing.Mobile;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanningOptions
    {
        public List<BarcodeFormat> PossibleFormats { get; set; }
    }
}

namespace ZXing.Net.Mobile.Forms
{
    public delegate void ScanResultDelegate(Result result);

    public class ZXingScannerPage : ContentPage
    {
        public ZXingScannerPage(MobileBarcodeScanningOptions options = null)
        {
            Options = options ?? new MobileBarcodeScanningOptions();
        }

        public MobileBarcodeScanningOptions Options { get; }

        public event ScanResultDelegate OnScanResult;

        public bool IsScanning { get; set; } = true;

        public void RaiseScanResult(string text)
        {
            if (IsScanning)
                OnScanResult?.Invoke(new Result(text, null, null, BarcodeFormat.QR_CODE));
        }
    }

    public class ZXingBarcodeImageView : Image
    {
        public static readonly BindableProperty BarcodeValueProperty =
            BindableProperty.Create(nameof(BarcodeValue), typeof(string), typeof(ZXingBarcodeImageView));

        public string BarcodeValue
        {
            get { return (string)GetValue(BarcodeValueProperty); }
            set { SetValue(BarcodeValueProperty, value); }
        }

        public BarcodeFormat BarcodeFormat { get; set; } = BarcodeFormat.QR_CODE;

        public EncodingOptions BarcodeOptions { get; set; } = new EncodingOptions();
    }
}
