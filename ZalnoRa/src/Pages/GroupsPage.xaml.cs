/*
 * Hosts a WebView on the user's groups web area, identified by a device code made of
 * Settings.DeviceCode, an underscore and Settings.PublicKey. The constructor loads either a
 * supplied URL or the GetUserGroups URL with that code appended. It stores the loaded URL in
 * Settings.GroupRedirectUrl. The Navigating handler overwrites that setting with every URL the
 * view goes to. When the URL no longer contains "GetUserGroups", the handler shows a back toolbar
 * button that calls WebView.GoBack. On each appearance the page logs a menu visit, clears the
 * toolbar and checks profile requirements. It sends the user to ProfilePage or MainPage when those
 * requirements are not met.
 */
using System;
using System.Threading.Tasks;
using ZalnoRa.CustomControls;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.Resources;
using ZalnoRa.ServiceClients;
using ZalnoRa.Utils;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GroupsPage : MelritorContentPage
    {
        string DeviceCode;
        System.Text.StringBuilder builder;
        UserServices userService;
        /// <summary>
        /// Default start address. The constructor replaces it when a url argument is given, and on
        /// iOS the Navigating handler replaces it with each non-https URL.
        /// </summary>
        public string baseUrl = Settings.WebUrlHost + "User/GetUserGroups?deviceCode=";

        public GroupsPage(string url = null)
        {
            NavigationPage.SetHasBackButton(this, true);
            InitializeComponent();

            // Runs before GroupRedirectUrl is set further down, so it reads the URL left by an
            // earlier page or navigation, not the one this page is about to load.
            InitializeNavBarDetails();
            Title = "Gruplar";

            userService = new UserServices();

            GroupsWebView.Navigating += GroupsWebViewNavigating;

            builder = new System.Text.StringBuilder();

            DeviceCode = GetDeviceCode();

            if (!string.IsNullOrWhiteSpace(url))
            {
                baseUrl = url;
                GroupsWebView.Source = builder.Append(baseUrl).ToString();
            }
            else
            {
                // With DeviceCode "abc" and PublicKey "k", the source becomes the base URL ending
                // in "deviceCode=abc_k".
                GroupsWebView.Source = builder.Append(baseUrl).Append(DeviceCode).ToString();

            }

            Settings.GroupRedirectUrl = baseUrl;
        }
        
        void InitializeNavBarDetails()
        {
            if (!Settings.GroupRedirectUrl.Contains("GetUserGroups"))
            {
                ToolbarItem goBackButton = new ToolbarItem();
                goBackButton.Clicked += GroupItemClicked;
                goBackButton.Text = "Gruplara Dön";
                ToolbarItems.Add(goBackButton);
            }
        }

        protected override void OnAppearing()
        {
            MobileLogActionInsert();
            // Removes any back button added by InitializeNavBarDetails. Only a later Navigating
            // event adds it again.
            this.ToolbarItems.Clear();
            // Not awaited, so the profile check, its alert and any navigation run after
            // OnAppearing has returned.
            IsCurrentUserMetRequirements();
        }

        async void GroupItemClicked(object sender, EventArgs e)
        {
            if (!Settings.GroupRedirectUrl.Contains("GetUserGroups"))
            {
                GroupsWebView.GoBack();
            }
        }
        async Task IsCurrentUserMetRequirements()
        {
            if (!string.IsNullOrWhiteSpace(Settings.DeviceCode))
            {
                // This local hides the DeviceCode field but holds the same concatenated value.
                string DeviceCode = Settings.DeviceCode + "_" + Settings.PublicKey;

                var result = await userService.IsCurrentUserProfileRequirementsMet(DeviceCode, false);

                if (result.Success == false)
                {
                    // DisplayAlert returns true for the accept button (Update), which opens
                    // ProfilePage. Close returns false and pushes MainPage instead.
                    var userResult = await DisplayAlert(AppResources.Warning, AppResources.ProfileInfoIsNeededToContinueThisPage, AppResources.Update, AppResources.Close);

                    if (userResult == true)
                    {
                        await Navigation.PushAsync(new ProfilePage(), false);

                    }
                    else
                        await Navigation.PushAsync(new MainPage(), false);
                }
            }

        }

        protected override bool OnBackButtonPressed()
        {
            return base.OnBackButtonPressed();
        }
        public void GroupsWebViewNavigating(object sender, WebNavigatingEventArgs e)
        {
            // The URL is lowercased first, so any casing of "youtube" anywhere in the URL cancels
            // the navigation and shows a notice.
            if (e.Url.ToLower().Contains("youtube"))
            {
                e.Cancel = true;
                DisplayAlert("", "Bu içerik uygulama tarafından desteklenmemektedir", "Tamam");
                return;
            }

            if (Device.RuntimePlatform == "iOS")
            {
                // Matches "https" anywhere in the URL, not only the scheme. Matching URLs on iOS
                // are cancelled here and handed to the system to open outside the app.
                if (!e.Url.Contains("https"))
                {
                    baseUrl = e.Url;
                    e.Cancel = true;
                    Device.OpenUri(new Uri(e.Url));
                }
            }

            // Recorded even when the navigation was cancelled on iOS, so the toolbar state follows
            // the requested URL.
            Settings.GroupRedirectUrl = e.Url;


            // Any URL outside the groups list rebuilds a single back button; clearing first keeps
            // repeated navigations from stacking buttons.
            if (!Settings.GroupRedirectUrl.Contains("GetUserGroups"))
            {
                this.ToolbarItems.Clear();
                ToolbarItem goBackButton = new ToolbarItem();
                goBackButton.Clicked += GroupItemClicked;
                goBackButton.Text = "Gruplara Dön";
                ToolbarItems.Add(goBackButton);
            }
            else
            {
                this.ToolbarItems.Clear();
            }


        }
        string GetDeviceCode()
        {
            return Settings.DeviceCode + "_" + Settings.PublicKey;
        }
        async void MobileLogActionInsert()
        {
            // Logging is skipped when there is no device code. The logged code uses the same
            // DeviceCode_PublicKey format as the web address.
            if (!string.IsNullOrWhiteSpace(Settings.DeviceCode))
            {
                MenuItemLogModel model = new MenuItemLogModel()
                {
                    DeviceCode = Settings.DeviceCode + "_" + Settings.PublicKey,
                    MenuSystemName = "group"
                };
                await userService.MobileLogActionInsert(model);
            }

        }
    }
}
