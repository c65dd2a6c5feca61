/*
 * Shows a document from a caller-given URL inside an embedded web viewer, titled as the caller
 * asks, with a spinner until navigation completes. Navigation is filtered the same way as the
 * profile page: links mentioning youtube are blocked, and on iOS non-https links go to the system
 * opener. A separate check sends the device code and public key to the user service. If the
 * profile fails the requirements, it asks the user to update the profile or return to the main
 * page.
 */
using Plugin.Connectivity;
using System;
using System.Threading.Tasks;
using ZalnoRa.CustomControls;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.Resources;
using ZalnoRa.ServiceClients;
using ZalnoRa.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MagazineDetailPage : MelritorContentPage
    {

        /// <summary>
        /// Holds the raw document URL until OnAppearing wraps it in the viewer address.
        /// </summary>
        private string _Url = "";
        private UserServices userService;

        public MagazineDetailPage(string url, string title)
        {
            InitializeComponent();

            Title = title;

            _Url = url;
            userService = new UserServices();

            MagazineDetailPageWebView.Navigating += MagazineDetailPageWebViewNavigating;
            MagazineDetailPageWebView.Navigated += MagazineDetailPageWebViewNavigated;
        }


        protected override async void OnAppearing()
        {
            base.OnAppearing();
            LoadingIndicator.IsRunning = true;
            // The magazine URL is encoded into the viewer query string, so an '&' inside it stays
            // part of the address.
            MagazineDetailPageWebView.Source = "https://docs.google.com/viewerng/viewer?embedded=true&url=" + Uri.EscapeDataString(_Url);
        }

        private void MagazineDetailPageWebViewNavigated(object sender, WebNavigatedEventArgs e)
        {
            LoadingIndicator.IsRunning = false;
        }

        private void MagazineDetailPageWebViewNavigating(object sender, WebNavigatingEventArgs e)
        {
            // Lowercasing makes the youtube match case-insensitive across the whole URL.
            if (e.Url.ToLower().Contains("youtube"))
            {
                e.Cancel = true;
                DisplayAlert("", "Bu içerik uygulama tarafından desteklenmemektedir", "Tamam");
            }
            else if (Device.RuntimePlatform == "iOS")
            {
                // On iOS, any URL lacking the substring "https" is cancelled and opened outside
                // the app.
                if (!e.Url.Contains("https"))
                {
                    e.Cancel = true;
                    Device.OpenUri(new Uri(e.Url));
                }
            }
        }

        /// <summary>
        /// Does nothing when no device code is stored. Otherwise the request joins code and key
        /// with an underscore: code "D1" and key "K9" give "D1_K9".
        /// </summary>
        private async Task IsCurrentUserMetRequirements()
        {
            // The failure default is only read after the service result replaces it, inside the
            // device-code branch.
            Result operation_result = new Result();
            operation_result.Success = false;

            if (!string.IsNullOrWhiteSpace(Settings.DeviceCode))
            {
                string request_parameter = $"{Settings.DeviceCode}_{Settings.PublicKey}";

                operation_result = await userService.IsCurrentUserProfileRequirementsMet(request_parameter);

                if (!operation_result.Success)
                {
                    // DisplayAlert returns true for the Update button and false for Close.
                    var answer = await DisplayAlert(AppResources.Warning, AppResources.ProfileInfoIsNeededToContinueThisPage, AppResources.Update, AppResources.Close);

                    if (answer)
                    {
                        // Both branches push without animation and neither pops this page, so it
                        // stays beneath the new one.
                        await Navigation.PushAsync(new ProfilePage(), false);
                    }
                    else
                    {
                        await Navigation.PushAsync(new MainPage(), false);
                    }
                }
            }
        }
    }
}
