/*
 * Opens a fixed member-search web page in a web view and records a usage log entry each time the
 * page appears. The Navigating handler cancels URLs that mention YouTube. On iOS it sends any URL
 * without "https" to the system. The log entry reuses the device code and public key that
 * registration stored.
 */
using Plugin.Connectivity;
using System;
using ZalnoRa.CustomControls;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.Resources;
using ZalnoRa.ServiceClients;
using ZalnoRa.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
    public partial class UyeAramaPage : MelritorContentPage
    {
        private UserServices userService;

        /// <summary>
        /// Assigning this string to Source converts it to a URL source, and it is reloaded on every
        /// appearance.
        /// </summary>
        string Url = "https://www.members-portal.example/tr/uyelerimiz/uye-arama/k-285?mobile=1";
        public UyeAramaPage()
        {
            InitializeComponent();
            Title = AppResources.SearchMember;
            userService = new UserServices();

            UyeAramaPageWebView.Navigating += UyeAramaPageWebViewNavigating;
            UyeAramaPageWebView.Navigated += UyeAramaPageWebViewNavigated;

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // This is not awaited, so logging runs alongside the page load, and a failed log call
            // does not stop the page.
            MobileLogActionInsert();

            LoadingIndicator.IsRunning = true;

            UyeAramaPageWebView.Source = Url;
        }

        void UyeAramaPageWebViewNavigated(object sender, WebNavigatedEventArgs e)
        {
            LoadingIndicator.IsRunning = false;
        }

        void UyeAramaPageWebViewNavigating(object sender, WebNavigatingEventArgs e)
        {
            if (e.Url.ToLower().Contains("youtube"))
            {
                e.Cancel = true;
                DisplayAlert("", "Bu içerik uygulama tarafından desteklenmemektedir", "Tamam");
                return;
            }

            //Url açılırken IOS cihazlar Https kontrolunden yapamadıgı için yönlendirme kabul etmiyor .safariye yönlendirme yapıldı.Otomatik giriş yapılabiildigi için.
            if (Device.RuntimePlatform == "iOS" && !e.Url.Contains("https"))
            {
                // The check is a case-sensitive substring test, so a URL with "https" anywhere,
                // even in its query, stays in the web view. Such URLs are cancelled here and
                // handed to the OS through Device.OpenUri.
                e.Cancel = true;
                Device.OpenUri(new Uri(e.Url));
            }
        }

        /// <summary>
        /// Skips logging when no device code is stored. The code is sent as
        /// "&lt;DeviceCode&gt;_&lt;PublicKey&gt;", the same form used for registration in Wizard.
        /// </summary>
        async void MobileLogActionInsert()
        {
            if (!string.IsNullOrWhiteSpace(Settings.DeviceCode))
            {
                var model = new MenuItemLogModel()
                {
                    DeviceCode = Settings.DeviceCode + "_" + Settings.PublicKey,
                    MenuSystemName = "searchmember"
                };
                await userService.MobileLogActionInsert(model);
            }
        }
    }
}
