/*
 * Shows online services in a web view and checks with the server that the user's profile meets its
 * requirements. Each appearance reloads the web view, logs the visit under the "onlineactions"
 * menu name and asks about the profile. Neither server call is awaited, so both run alongside the
 * page load. The web view's navigation handler blocks YouTube links and, on iOS, passes links
 * without https to the system.
 */
using Plugin.Settings;
using System;
using System.Threading.Tasks;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.Resources;
using ZalnoRa.ServiceClients;
using ZalnoRa.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
    public partial class OnlineOperationsPage : CustomControls.MelritorContentPage
    {
        UserServices userService;
        string Url = "";
        public OnlineOperationsPage()
        {
            InitializeComponent();
            Title = AppResources.OnlineServices;
            userService = new UserServices();

            OnlineOperationsPageWebView.Navigating +=OnlineOperationsPageWebViewNavigating;
            OnlineOperationsPageWebView.Navigated += OnlineOperationsPageWebViewNavigated;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // A new service client is made on every appearance, replacing the one from the
            // constructor.
            userService = new UserServices();
            LoadingIndicator.IsRunning = true;
            OnlineOperationsPageWebView.Source = Url;
            MobileLogActionInsert();
            IsCurrentUserMetRequirements();
        }
        void OnlineOperationsPageWebViewNavigated(object sender, WebNavigatedEventArgs e)
        {
            LoadingIndicator.IsRunning = false;
        }

        /// <summary>
        /// Nothing happens without a stored device code or when the server returns null. If the
        /// requirements are unmet, Update opens ProfilePage on top of this page and Close pops this
        /// page. Coming back from ProfilePage raises OnAppearing again, which checks the profile
        /// once more.
        /// </summary>
        async Task IsCurrentUserMetRequirements()
        {
            Result result = new Result();
            result.Success = false;            
            if (Utils.Settings.DeviceCode != null && Utils.Settings.DeviceCode.Trim() != "")
            {
                string DeviceCode = Utils.Settings.DeviceCode + "_" + Utils.Settings.PublicKey;
                result = await userService.IsCurrentUserProfileRequirementsMet(DeviceCode, true);
                if(result != null && result.Success == false)
                {
                    if (await DisplayAlert(AppResources.Warning, AppResources.ProfileInfoIsNeededToContinueThisPage, AppResources.Update, AppResources.Close))
                    {
                        await Navigation.PushAsync(new ProfilePage(), false);
                    }
                    else //Close
                    {
                        // Closing goes back to the page this one was opened from.
                        await Navigation.PopAsync(false);
                    }
                }
            }
        }

        void OnlineOperationsPageWebViewNavigating(object sender, WebNavigatingEventArgs e)
        {
            // The URL is lowercased first, so youtube in any casing cancels the navigation and
            // shows an alert.
            if (e.Url.ToLower().Contains("youtube"))
            {
                e.Cancel = true;
                DisplayAlert("", "Bu içerik uygulama tarafından desteklenmemektedir", "Tamam");
                return;
            }
            if (Device.RuntimePlatform == Device.iOS)
            {
                // On iOS this is a case-sensitive substring match anywhere in the URL; a URL
                // without it is cancelled here and opened by the system instead.
                if (!e.Url.Contains("https"))
                {
                    e.Cancel = true;
                    Device.OpenUri(new Uri(e.Url));
                }
            }
            
        }

        async void MobileLogActionInsert()
        {
            if (Utils.Settings.DeviceCode != null && Utils.Settings.DeviceCode.Trim() != "")
            {
                MenuItemLogModel menuItemLogModel = new MenuItemLogModel();
                menuItemLogModel.DeviceCode = Utils.Settings.DeviceCode + "_" + Utils.Settings.PublicKey;
                menuItemLogModel.MenuSystemName = "onlineactions";
                await userService.MobileLogActionInsert(menuItemLogModel);
            }
        }
    }
}
