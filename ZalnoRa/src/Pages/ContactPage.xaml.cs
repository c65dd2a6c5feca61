/*
 * Fetches the user's contacts from the user service every time the page appears, provided the
 * device is online. It relabels each contact's fields with localized prefixes and binds the result
 * to the list view. The loading indicator is started in the constructor and stopped once the fetch
 * finishes.
 */
using System;
using System.Collections.Generic;
using Rg.Plugins.Popup.Extensions;
using ZalnoRa.CustomControls;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.Resources;
using ZalnoRa.ServiceClients;
using ZalnoRa.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing;

namespace ZalnoRa.Pages
{
    public partial class ContactPage : MelritorContentPage
    {
        private UserServices userService;
        /// <summary>
        /// Stays empty unless a device code is stored in Settings.
        /// </summary>
        private string DeviceCode = "";

        public List<ContactInfo> contactList { get; set; }

        public ContactPage()
        {
            InitializeComponent();
            userService= new UserServices();
            Title = AppResources.Contacts;    
            if (!string.IsNullOrWhiteSpace(Settings.DeviceCode))
            {
                // Joins code and public key with an underscore, e.g. "ABC" and "K1" give "ABC_K1".
                DeviceCode = Settings.DeviceCode + "_" + Settings.PublicKey;
            }
            LoadingIndicator.IsRunning = true;
        }
        protected override async void OnAppearing()
        {
            if (!InternetConnectionHelper.IsInternetConnected())
            {
                await DisplayAlert(AppResources.Error, AppResources.PleaseCheckYourInternerConnection, AppResources.Ok);
            }
            else
            {
                // Runs on every appearance, so returning to the page reloads the list.
                await GetMyContactsAsync(false);
            }
        }
       
        private async System.Threading.Tasks.Task GetMyContactsAsync(bool isLoadMoreButton)
        {
            RegisterDTO inputModel = new RegisterDTO { DeviceCode = DeviceCode, ReRegister = true};
            ContactResponse response = await userService.GetMyContacts(inputModel);
            // The list is recreated on each call, so repeated loads never duplicate entries.
            contactList = new List<ContactInfo>();
            // With no contacts, ItemsSource is left unchanged.
            if (response != null && response.Result != null && response.Result.Contacts.Count > 0)
            {
                foreach(ContactInfo info in response.Result.Contacts)
                {
                    // Id and Name are copied unchanged, while the other fields get a localized
                    // label prefix.
                    contactList.Add(new ContactInfo { Id = info.Id , Name =info.Name, ActivityName = AppResources.Activity + ": " + info.ActivityName,
                        Phone = AppResources.Phone + ": " + info.Phone, Email = AppResources.Email + ": " + info.Email, Firm = AppResources.FirmName + ": " + info.Firm});
                }
                MainListView.ItemsSource = contactList;
            }
            LoadingIndicator.IsRunning = false;
        }
    }
}
