/*
 * A popup that shows a scanned person's details and registers them, either to an activity or
 * through the e-cart path chosen by the constructor flag. Both save paths send this device's code
 * with the public key suffix. The activity path also sends the scanned person's suffixed code and
 * the activity id, while the e-cart path sends the participant code instead. After a successful
 * activity save, and on Next, the popup closes and sends "Scan"/"Open" with the activity id so
 * that ActivityPage reopens the scanner. The e-cart path can instead send "ScanEcart"/"OpenEcart"
 * with 0.
 */
using System;
using System.Linq;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.ServiceClients;
using ZalnoRa.Utils;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
    public partial class ActivityPopupPage : Rg.Plugins.Popup.Pages.PopupPage
    {
        /// <summary>
        /// Zero means there is no activity: Next then closes the popup without asking for another
        /// scan.
        /// </summary>
        int _activityId;
        /// <summary>
        /// When true, Save goes through SubscribeToActivityFromCart using the participant code, and
        /// _activityId is not used.
        /// </summary>
        bool _fromEcart;
        CustomerInfo _customerInfo;
        UserServices userService;

        public ActivityPopupPage(int activityId, CustomerInfo model, bool fromEcart = false)
        {
            InitializeComponent();
            userService = new UserServices();

            _activityId = activityId;
            _customerInfo = model;
            _fromEcart = fromEcart;
        
            // The email label is filled and shown only when the customer has an email; otherwise
            // it keeps its XAML visibility.
            if (!string.IsNullOrWhiteSpace(model.Email))
            {
                email.Text = model.Email;
                email.IsVisible = true;
            }
           
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            labelSubscriber.Text = "E-Kartvizit olarak kaydetmek için kaydı tamamyalınız";
        }

        async void NextButtonClicked(object sender, EventArgs e)
        {
            // The popup is closed first, and then the scanner is reopened for the same activity.
            await Navigation.PopPopupAsync();

            if (_activityId != 0)
            {
                MessagingCenter.Send<string, int>("Scan", "Open", _activityId);
            }
        }

        async void SaveButtonClicked(object sender, EventArgs e)
        {
            SubscribeActivityResponse subscribeUser;

            if (_fromEcart)
            {
                // This device's own code, suffixed the same way as on the other pages.
                string fromDeviceCode = Settings.DeviceCode + "_" + Settings.PublicKey;
                string participantCode = _customerInfo.ParticipantCode;

                subscribeUser = await userService.SubscribeToActivityFromCart(new SubscribeActivityEcartDTO()
                {
                    DeviceCode = fromDeviceCode,
                    ParticipantCode = participantCode
                });

                if (subscribeUser != null && subscribeUser.Result != null)
                {
                    if (subscribeUser.Result.Success)
                    {
                        // DisplayAlert returns true for the accept button and false for the cancel
                        // button. Both close the popup, but only cancel also sends OpenEcart with
                        // 0.
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            bool answer = await DisplayAlert("DORBEZA", $"{subscribeUser.Result.SubscriberName} ({subscribeUser.Result.SubscriberEmail})  {subscribeUser.Result.SubscriberFirm} kişisini kontaklarınıza eklediniz.", "Tamam", "Kapat");

                            if (answer)
                            {
                                await Navigation.PopPopupAsync();
                            }
                            else
                            {
                                await Navigation.PopPopupAsync();
                                MessagingCenter.Send<string, int>("ScanEcart", "OpenEcart", 0);
                            }
                        });
                    }
                    else
                    {
                        // A failed registration shows the first error message from the result;
                        // FirstOrDefault yields null when the list is empty.
                        await base.DisplayAlert(ZalnoRa.Resources.AppResources.Error, subscribeUser.Result.Errors.FirstOrDefault(), ZalnoRa.Resources.AppResources.Ok);
                    }
                }
                else
                {
                    // Reached when the service returns null or a response whose Result is null.
                    await base.DisplayAlert(ZalnoRa.Resources.AppResources.Error, ZalnoRa.Resources.AppResources.ThereWasAnErrorOnRegistration, ZalnoRa.Resources.AppResources.Ok);
                }
            }
            else
            {
                // The scanned person's code gets the same suffix, so "XYZ" with key "K1" becomes
                // "XYZ_K1".
                string deviceCodeToSubscribe = _customerInfo.DeviceCode + "_" + Settings.PublicKey;
                string deviceCode = Settings.DeviceCode + "_" + Settings.PublicKey;
                subscribeUser = await userService.SubscribeToActivity(new SubscribeActivityDTO()
                {
                    DeviceCode = deviceCode,
                    DeviceCodeToSubscribe = deviceCodeToSubscribe,
                    Id = _activityId
                });

                if (subscribeUser != null && subscribeUser.Result != null)
                {
                    if (subscribeUser.Result.Success)
                    {
                        // A successful save closes the popup and reopens the scanner for the same
                        // activity, which continues the scan loop on ActivityPage.
                        await Navigation.PopPopupAsync();
                        MessagingCenter.Send<string, int>("Scan", "Open", _activityId);
                    }
                    else
                    {
                        await base.DisplayAlert(ZalnoRa.Resources.AppResources.Error, subscribeUser.Result.Errors.FirstOrDefault(), ZalnoRa.Resources.AppResources.Ok);
                    }
                }
                else
                {
                    await base.DisplayAlert(ZalnoRa.Resources.AppResources.Error, ZalnoRa.Resources.AppResources.ThereWasAnErrorOnRegistration, ZalnoRa.Resources.AppResources.Ok);
                }
            }
        }
        protected override bool OnBackButtonPressed()
        {
            // Return true if you don't want to close this popup page when a back button is pressed
            return true;
        }
        async void CloseButtonClicked(object sender, EventArgs e)
        {
            // Removes this specific popup with animation. No Scan message is sent, so the scan
            // loop ends here.
            await Navigation.RemovePopupPageAsync(this, true);
        }
    }
}
