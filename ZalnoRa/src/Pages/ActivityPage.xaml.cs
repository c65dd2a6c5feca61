/*
 * Lists the events this device can register visitors for, and runs a loop of scanning a visitor
 * and then registering them. The list is fetched from the user service each time the page appears,
 * using this device's code joined with the public key. Tapping a row opens a QR-only scanner. The
 * scanned text is turned into a profile lookup, and the customer info it returns is shown in
 * ActivityPopupPage together with the tapped activity's id. The popup then sends the "Scan"/"Open"
 * message, and the constructor's handler repeats the same scan and lookup for the next visitor.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZalnoRa.CustomControls;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.ServiceClients;
using ZalnoRa.Utils;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing.Mobile;
using ZXing.Net.Mobile.Forms;
using MessagingCenter = Xamarin.Forms.MessagingCenter;

namespace ZalnoRa.Pages
{
    public partial class ActivityPage : MelritorContentPage
    {
        UserServices userService;

        ActivityPopupPage _activityPopup;

        public List<ActivityInfo> activityList { get; set; }

        /// <summary>
        /// Stays empty when Settings.DeviceCode is blank; otherwise it becomes "&lt;device
        /// code&gt;_&lt;public key&gt;", so "ABC" and "K1" give "ABC_K1".
        /// </summary>
        string DeviceCode = "";

        public ActivityPage()
		{
			InitializeComponent();

            userService = new UserServices();

            Title = ZalnoRa.Resources.AppResources.Events;

            if (!string.IsNullOrWhiteSpace(Utils.Settings.DeviceCode))
            {
                DeviceCode = Utils.Settings.DeviceCode + "_" + Utils.Settings.PublicKey;
            }

            // Lets the popup reopen the scanner after a save or "next", so staff can scan visitors
            // one after another. The int argument is the activity id to register the next scan
            // against. An earlier page's subscription is removed first, so one message opens one
            // scanner.
            MessagingCenter.Unsubscribe<string, int>("Scan", "Open");
            MessagingCenter.Subscribe<string, int>(
            subscriber: "Scan",
            message: "Open",
            callback: async (sender, arg) =>
            {
                // Only QR codes are decoded; other barcode formats are ignored by the scanner.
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
                    // Scanning is stopped first so that repeated detections of the same code do
                    // not start more lookups while the page is being popped.
                    scan.IsScanning = false;
                    // OnScanResult is raised off the UI thread, so navigation and alerts are
                    // marshalled to the main thread here.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await Navigation.PopAsync();
                        try
                        {
                            // The scanned text is treated as a device code and gets the same
                            // suffix as this device's own code, so "XYZ" with key "K1" becomes
                            // "XYZ_K1".
                            string deviceCode = result.Text + "_" + Utils.Settings.PublicKey;
                            // ReRegister is false for a lookup, unlike the activity list request,
                            // which sends true.
                            GetProfileResponse getProfileResponse = await userService.GetUserProfile(new RegisterDTO
                            {
                                DeviceCode = deviceCode,
                                ReRegister = false
                            });

                            // A null response, a null Result or a null CustomerInfo all lead to
                            // the "no user for this code" alert.
                            if (getProfileResponse != null && getProfileResponse.Result != null && getProfileResponse.Result.CustomerInfo != null)
                            {
                                var customerInfo = getProfileResponse.Result.CustomerInfo;

                                // arg is the activity id carried by the message. Passing false
                                // makes the popup's Save register the person against that activity
                                // rather than through the e-cart path.
                                ActivityPopupPage _activityPopup = new ActivityPopupPage(arg, customerInfo, false);
                                await Navigation.PushPopupAsync(_activityPopup);
                            }
                            else
                            {
                                await DisplayAlert(ZalnoRa.Resources.AppResources.Error, ZalnoRa.Resources.AppResources.ThereIsNoUserBelongToThisCode, ZalnoRa.Resources.AppResources.Ok);
                            }
                        }
                        catch (Exception exc)
                        {
                            // Any exception from the lookup or the popup push ends in a generic
                            // error, and the scanner is not reopened.
                            await DisplayAlert(ZalnoRa.Resources.AppResources.Error, ZalnoRa.Resources.AppResources.ThereWasAnUnexpectedError, ZalnoRa.Resources.AppResources.Ok);
                        }
                    });
                };
            });

            // Stopped again either when GetAllActivitiesAsync finishes or by the offline branch of
            // OnAppearing.
            LoadingIndicator.IsRunning = true;
        }

        protected override void OnAppearing()
        {
            // With no connection the list is not loaded and the loading indicator is stopped.
            if (!InternetConnectionHelper.IsInternetConnected())
            {
                LoadingIndicator.IsRunning = false;
                DisplayAlert(ZalnoRa.Resources.AppResources.Error, ZalnoRa.Resources.AppResources.PleaseCheckYourInternerConnection, ZalnoRa.Resources.AppResources.Ok);
                return;
            }

            // This call is not awaited, so OnAppearing returns at the first await and the list
            // fills in when the response arrives.
            GetAllActivitiesAsync(false);
        }

        async Task GetAllActivitiesAsync(bool isLoadMoreButton)
        {
            RegisterDTO model = new RegisterDTO()
            {
                DeviceCode = DeviceCode,
                ReRegister = true
            };

            ActivityResponse activityResponse = await userService.GetActivities(model);

            // The list is replaced on every load, but ItemsSource is only reassigned when at least
            // one activity came back. An empty response therefore leaves the previous rows on
            // screen.
            activityList = new List<ActivityInfo>();
            if (activityResponse != null && activityResponse.Result != null && activityResponse.Result.Activities.Count > 0)
            {
                foreach (var item in activityResponse.Result.Activities)
                {
                    // Only Id and Name are copied from each returned activity.
                    activityList.Add(new ActivityInfo
                    {
                        Id = item.Id,
                        Name = item.Name
                    });
                }

                MainListView.ItemsSource = activityList;
            }

            LoadingIndicator.IsRunning = false;
        }

        /// <summary>
        /// Tap handler for a list row. The sender is the row's StackLayout, and its BindingContext
        /// is the ActivityInfo for that row.
        /// </summary>
        async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            var s = (StackLayout)sender;
            ActivityInfo activityItem = s.BindingContext as ActivityInfo;

            var options = new MobileBarcodeScanningOptions
            {
                PossibleFormats = new List<ZXing.BarcodeFormat>
                        {
                            ZXing.BarcodeFormat.QR_CODE
                        }
            };

            var scan = new ZXingScannerPage(options);
            await Navigation.PushAsync(scan);

            // This follows the same flow as the constructor's message handler, but the activity id
            // comes from the tapped row.
            scan.OnScanResult += (result) =>
            {
                scan.IsScanning = false;
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Navigation.PopAsync();
                    try
                    {
                        string deviceCode = result.Text + "_" + Utils.Settings.PublicKey;
                        GetProfileResponse getProfileResponse = await userService.GetUserProfile(new RegisterDTO
                        {
                            DeviceCode = deviceCode,
                            ReRegister = false
                        });

                        if (getProfileResponse != null && getProfileResponse.Result != null && getProfileResponse.Result.CustomerInfo != null)
                        {
                            var customerInfo = getProfileResponse.Result.CustomerInfo;


                            // activityItem was captured at tap time, so the popup registers
                            // against that row even if the list has since been reloaded.
                            ActivityPopupPage _activityPopup = new ActivityPopupPage(activityItem.Id, customerInfo, false);
                            await Navigation.PushPopupAsync(_activityPopup);
                        }
                        else
                        {
                            await DisplayAlert(ZalnoRa.Resources.AppResources.Error, ZalnoRa.Resources.AppResources.ThereIsNoUserBelongToThisCode, ZalnoRa.Resources.AppResources.Ok);
                        }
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
