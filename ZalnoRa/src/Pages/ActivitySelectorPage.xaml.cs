/*
 * Serves as a menu page whose taps open the contact list, the events page or a QR scanner for
 * adding contacts. A scan pops the scanner and puts the scanned text into a new CustomerInfo as
 * its participant code. That CustomerInfo goes to ActivityPopupPage with activity id 0 and
 * fromEcart true. When a save succeeds and the user picks "Kapat", the popup sends
 * ScanEcart/OpenEcart, and the subscription made in the constructor opens a fresh scanner. The tap
 * handler and the message callback run the same scan-to-popup path.
 */
using System;
using System.Collections.Generic;
using ZalnoRa.CustomControls;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.ServiceClients;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing.Mobile;
using ZXing.Net.Mobile.Forms;
using MessagingCenter = Xamarin.Forms.MessagingCenter;

namespace ZalnoRa.Pages
{
    public partial class ActivitySelectorPage : MelritorContentPage
    {
        UserServices userService;
        public ActivitySelectorPage()
        {
            InitializeComponent();
            userService = new UserServices();

            Title = ZalnoRa.Resources.AppResources.ManageActivity;

            // Subscribed here so the contact popup can reopen the scanner after a contact is
            // saved. The int argument is not used. An earlier page's subscription is removed first,
            // so one message opens one scanner.
            MessagingCenter.Unsubscribe<string, int>("ScanEcart", "OpenEcart");
            MessagingCenter.Subscribe<string, int>("ScanEcart", "OpenEcart",
                async (sender, arg) =>
                {
                    var options = new MobileBarcodeScanningOptions
                    {
                        PossibleFormats = new List<ZXing.BarcodeFormat>
                        {
                            ZXing.BarcodeFormat.QR_CODE
                        }
                    };

                    var scan = new ZXingScannerPage(options);
                    await Navigation.PushAsync(scan);

                    // The handler is attached after the push and to this page only, so each open
                    // brings its own scanner page and handler.
                    scan.OnScanResult += (result) =>
                    {
                        // Turning scanning off right away stops the camera from decoding more
                        // codes, so one scan opens one popup.
                        scan.IsScanning = false;
                        // The scan result can arrive off the UI thread, and navigation and alerts
                        // must run on the main thread.
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            // The scanner is popped first so the popup opens over this page and
                            // not over the camera.
                            await Navigation.PopAsync();
                            try
                            {
                                // No profile lookup is done; the raw scanned text becomes the
                                // participant code and the server validates it on save.
                                CustomerInfo customerInfo = new CustomerInfo();
                                // The text is used as scanned; the popup sends it without the
                                // public key suffix.
                                customerInfo.ParticipantCode = result.Text;

                                // Activity id 0 with fromEcart true selects the contact path in
                                // the popup.
                                ActivityPopupPage _activityPopup = new ActivityPopupPage(0, customerInfo, true);
                                await Navigation.PushPopupAsync(_activityPopup);
                            }
                            catch (Exception exc)
                            {
                                // Any failure while building or pushing the popup shows a generic
                                // alert; the scanner has already been closed.
                                await DisplayAlert(ZalnoRa.Resources.AppResources.Error, ZalnoRa.Resources.AppResources.ThereWasAnUnexpectedError, ZalnoRa.Resources.AppResources.Ok);
                            }
                        });
                    };
                });
        }

        /// <summary>
        /// Nothing is reloaded here, since this page shows no list.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
        async void ContactItem_Tapped(System.Object sender, System.EventArgs e)
        {
            // Passing false pushes the page without animation.
            await Navigation.PushAsync(new ContactPage(), false);
        }
        async void Activities_Tapped(System.Object sender, System.EventArgs e)
        {
            await Navigation.PushAsync(new Etkinlikler2Page(), false);
        }
        /// <summary>
        /// This path is started by the user's tap; later scans can reopen through the ScanEcart
        /// subscription instead.
        /// </summary>
        async void QRScanner_Tapped(object sender, EventArgs e)
        {
            var options = new MobileBarcodeScanningOptions
            {
                PossibleFormats = new List<ZXing.BarcodeFormat>
                        {
                            ZXing.BarcodeFormat.QR_CODE
                        }
            };

            var scan = new ZXingScannerPage(options);
            await Navigation.PushAsync(scan);

            scan.OnScanResult += (result) =>
            {
                scan.IsScanning = false;
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Navigation.PopAsync();
                    try
                    {
                        CustomerInfo customerInfo = new CustomerInfo();
                        customerInfo.ParticipantCode = result.Text;

                        // Activity id 0 also keeps the popup's Next button from sending the
                        // event-scanner message.
                        ActivityPopupPage _activityPopup = new ActivityPopupPage(0, customerInfo, true);
                        await Navigation.PushPopupAsync(_activityPopup);
                    }
                    catch (Exception exc)
                    {
                        await DisplayAlert(ZalnoRa.Resources.AppResources.Error, ZalnoRa.Resources.AppResources.ThereWasAnUnexpectedError, ZalnoRa.Resources.AppResources.Ok);
                    }
                });
            };
        }
    }
}
