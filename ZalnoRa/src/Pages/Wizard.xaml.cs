/*
 * Runs a two-slide onboarding carousel and registers the device for push notifications in the
 * background. The constructor fills the slides and, when online, listens for the "registrationId"
 * message. Until the wizard is completed, each token is passed with a device code to
 * RegisterDevice, which fetches a public key, registers, and stores both on success. Next and
 * swipes update a two-dot indicator and reveal the close button on the last slide. Next on that
 * slide, or Close, marks the wizard done and replaces the root page, or pushes MainPage when it
 * was already done.
 */
using PanCardView;
using PanCardView.EventArgs;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZalnoRa.CustomControls;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.Models;
using ZalnoRa.ServiceClients;
using ZalnoRa.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace ZalnoRa.Pages
{
    public partial class Wizard : MelritorContentPage
    {
        /// <summary>
        /// Two slides with empty Url values. OnAppearing binds this list to the carousel.
        /// </summary>
        public List<CarouselData> MyDataSource { get; set; }
        private readonly CommonService commonService;
        private readonly UserServices userService;
        private readonly IAppVersionAndBuild appVersionAndBuild;
        private bool imagesdirection = true;
        private int _position = 0;
        /// <summary>
        /// The setter raises a change notification for "Position" on every assignment, even when
        /// the value is unchanged.
        /// </summary>
        public int Position
        {
            get => _position;
            set
            {
                _position = value;
                OnPropertyChanged("Position");
            }
        }

        public Wizard()
        {
            this.InitializeComponent();
            this.userService = new UserServices();
            this.commonService = new CommonService();
            appVersionAndBuild = DependencyService.Get<IAppVersionAndBuild>();
            this.MyDataSource = new List<CarouselData>()
            {
                new CarouselData()
                {
                    PictureUrl = ZalnoRa.Resources.AppResources.Resources_Wizard_Slide01,
                    Id= 1,
                    Url = ""
                },
                new CarouselData()
                {
                    PictureUrl = ZalnoRa.Resources.AppResources.Resources_Wizard_Slide02,
                    Id=2,
                    Url = ""
                }
             };

            if (InternetConnectionHelper.IsInternetConnected())
            {
                // Computed once per page instance, so every token this instance handles registers
                // under the same code until one attempt succeeds and stores it.
                var deviceCode = GetDeviceCode();
                // Runs for every token broadcast; the token is always stored, but registration
                // only happens before the wizard is completed. An earlier wizard's subscription is
                // removed first, so only the newest wizard handles the message.
                MessagingCenter.Unsubscribe<string, string>(nameof(Wizard), "registrationId");
                MessagingCenter.Subscribe<string, string>(nameof(Wizard), "registrationId", async (sender, arg) =>
                {
                    Settings.PushToken = arg;
                    if (!Settings.WizardCompleted)
                    {
                        await RegisterDevice(deviceCode, arg);
                    }
                });
            }
            else
            {
                // When offline, only this alert shows and no subscription is made, so this page
                // instance never registers the device.
                DisplayAlert(ZalnoRa.Resources.AppResources.Error, ZalnoRa.Resources.AppResources.PleaseCheckYourInternerConnection, ZalnoRa.Resources.AppResources.Ok);
            }

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            this.images.ItemsSource = MyDataSource;
            // Rebinding and selecting index 0 returns the carousel to the first slide each time
            // the page appears.
            this.images.SelectedIndex = 0;
        }

        /// <summary>
        /// Reuses a stored code. Otherwise it creates a new GUID in its 36-character hyphenated
        /// form.
        /// </summary>
        private string GetDeviceCode()
        {
            if (!string.IsNullOrWhiteSpace(Settings.DeviceCode)) return Settings.DeviceCode;

            return Convert.ToString(Guid.NewGuid());
        }

        /// <summary>
        /// Does nothing when a public key is already stored, or when fetching one returns null.
        /// After the first success, every later token message skips registration.
        /// </summary>
        private async Task RegisterDevice(string deviceCode, string pushNotToken)
        {
            RegisterDTO registerDTO = new RegisterDTO();
            if (string.IsNullOrWhiteSpace(Settings.PublicKey))
            {
                var resPublicKey = await commonService.GetPublicKey();
                if (resPublicKey != null && resPublicKey.Result != null)
                {
                    // The sent code joins both parts: GUID g and key k give "g_k". The parts are
                    // stored separately below, and UyeAramaPage joins them the same way for
                    // logging.
                    registerDTO.DeviceCode = deviceCode + "_" + resPublicKey.Result;
                    // The platform name is uppercased, so "iOS" is sent as "IOS".
                    registerDTO.Os = Device.RuntimePlatform.ToUpperInvariant();
                    registerDTO.AppVersion = appVersionAndBuild.GetVersionNumber();
                    registerDTO.Token = Settings.PushNotificationIdentifier;

                    var res = await userService.RegisterDevice(registerDTO);
                    if (res != null && res.Result != null && res.Result.Success)
                    {
                        // Stored only on success, so a failed attempt is retried on a later token
                        // message and produces a new GUID in the next page instance.
                        Settings.PublicKey = resPublicKey.Result;
                        Settings.DeviceCode = deviceCode;

                        if (res.Result.AppVersionUpdate)
                        {
                            // The alert is moved onto the UI thread, whatever thread delivered the
                            // token message.
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                if (await DisplayAlert(ZalnoRa.Resources.AppResources.ApplicationUpdateTitle, ZalnoRa.Resources.AppResources.ApplicationUpdateText, ZalnoRa.Resources.AppResources.Update, ZalnoRa.Resources.AppResources.Close))
                                {
                                    if (Xamarin.Forms.Device.RuntimePlatform == "Android")
                                    {
                                        Xamarin.Forms.Device.OpenUri(new Uri("https://play.google.com/store/apps/details?id=com.example.app"));
                                    }
                                    else
                                    {
                                        Xamarin.Forms.Device.OpenUri(new Uri("https://apps.apple.com/tr/app/example-app/id0000000000"));
                                    }
                                }
                            });
                        }
                    }
                    else
                    {
                        // On failure the message includes the attempted device code, and nothing
                        // is stored, so the next token tries again.
                        await DisplayAlert(ZalnoRa.Resources.AppResources.Error, string.Format(ZalnoRa.Resources.AppResources.RegisterDeviceErrorText, deviceCode), ZalnoRa.Resources.AppResources.Close);
                    }
                }
            }
        }

        /// <summary>
        /// Trace: on slide 0, Next moves to index 1, fades the close button in over 1000 ms, and
        /// makes the second dot grey. On slide 1, Next completes the wizard instead.
        /// </summary>
        private async void NextClicked(object sender, EventArgs e)
        {
            if (this.images.SelectedIndex == 1)
            {
                if (!Settings.WizardCompleted)
                {
                    Settings.WizardCompleted = true;
                    // The flag is set before the root page is replaced, so any later Wizard
                    // instance takes the push branch instead.
                    Application.Current.MainPage = new NavigationPage(new MasterMainPage());
                }
                else
                {
                    await Navigation.PushAsync(new MainPage(), true);
                }
                return;
            }

            if (this.images.SelectedIndex == 0)
            {
                imagesdirection = true;
            }

            if (imagesdirection) this.images.SelectedIndex++;

            // Awaited, so the dot colours below change only after the fade finishes.
            if (this.images.SelectedIndex == 1) await this.close.FadeTo(1, 1000);

            // Grey (#b1b1b1) marks the current slide's dot and white marks the other.
            // images_ItemSwiped repeats the same mapping.
            switch (this.images.SelectedIndex)
            {
                case 0:
                    first.BackgroundColor = Color.FromHex("#b1b1b1");
                    second.BackgroundColor = Color.FromHex("#ffffff");
                    break;

                case 1:
                    first.BackgroundColor = Color.FromHex("#ffffff");
                    second.BackgroundColor = Color.FromHex("#b1b1b1");
                    break;
            }
        }

        /// <summary>
        /// Same completion path as Next on the last slide. MasterMainPage is wrapped in a new
        /// NavigationPage that becomes the app root.
        /// </summary>
        private async void CloseClicked(object sender, EventArgs e)
        {
            if (!Settings.WizardCompleted)
            {
                Settings.WizardCompleted = true;
                Application.Current.MainPage = new NavigationPage(new MasterMainPage());
            }
            else
            {
                await Navigation.PushAsync(new MainPage(), true);
            }
        }

        /// <summary>
        /// Keeps the dots in step with swipes, using the colour mapping from NextClicked.
        /// </summary>
        void images_ItemSwiped(CardsView view, ItemSwipedEventArgs args)
        {
            switch (this.images.SelectedIndex)
            {
                case 0:
                    first.BackgroundColor = Color.FromHex("#b1b1b1");
                    second.BackgroundColor = Color.FromHex("#ffffff");
                    break;

                case 1:
                    first.BackgroundColor = Color.FromHex("#ffffff");
                    second.BackgroundColor = Color.FromHex("#b1b1b1");
                    break;
            }

            // Shows the close button when a swipe lands on the last slide, as Next does; not
            // awaited, so the fade runs while the handler returns.
            if (this.images.SelectedIndex == 1) this.close.FadeTo(1, 1000);
        }
    }
}
