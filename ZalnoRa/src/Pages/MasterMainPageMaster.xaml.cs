/*
 * Builds the side menu. It exposes its list as the public ListView field so MasterMainPage can
 * react to row taps. On construction it picks the flag icon from the stored language and, until
 * the first-run wizard is finished, raises the wizard overlay above the menu. Each contact or
 * social button first awaits a log entry, then opens its target: a page, a browser, the dialer, or
 * WhatsApp within support hours. The ContinueClickedAsync handler stores wizard completion and
 * slides the overlay away.
 */
using System;
using ZalnoRa.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZalnoRa.Utils;
using System.Threading.Tasks;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.ServiceClients;
using ZalnoRa.CustomControls;
using Xamarin.Essentials;
using FFImageLoading.Svg.Forms;

namespace ZalnoRa.Pages
{
    public partial class MasterMainPageMaster : MelritorContentPage
    {
        /// <summary>
        /// This is assigned from MenuItemsListView in the constructor so the parent page can attach
        /// its ItemSelected handler.
        /// </summary>
        public ListView ListView;
        private UserServices userService;
        public MasterMainPageMaster()
        {
            InitializeComponent();

            BindingContext = new MasterMainPageMasterViewModel();
            ListView = MenuItemsListView;
            userService = new UserServices();
            // Only "tr" selects the Turkish flag. Every other language code shows the English one.
            if (Settings.TwoLetterISOLanguage == "tr")
            {
                flag.Source = SvgImageSource.FromFile("turkey_.svg");
            }
            else
            {
                flag.Source = SvgImageSource.FromFile("english_.svg");
            }

            // RaiseChild puts each child on top in call order, so WizardText ends up topmost and
            // the language button stays above the wizard container.
            if (!Settings.WizardCompleted)
            {
                LeftMenuContainer.RaiseChild(WizardContainer);
                LeftMenuContainer.RaiseChild(language);
                LeftMenuContainer.RaiseChild(WizardText);
                WizardContainer.IsVisible = true;
                WizardText.IsVisible = true;
            }

            // The language popup does not touch the flag. A "ChangeLanguage" message brings the
            // icon back in line with Settings.TwoLetterISOLanguage.
            MessagingCenter.Subscribe<string, string>("ChangeLanguage", "TwoLetterISOLanguage", (sender, arg) =>
            {

                if (Settings.TwoLetterISOLanguage == "tr")
                {
                    flag.Source = SvgImageSource.FromFile("turkey_.svg");
                }
                else
                {
                    flag.Source = SvgImageSource.FromFile("english_.svg");
                }
            });
        }



        /// <summary>
        /// The log call is awaited first, so navigation starts only after it completes.
        /// </summary>
        private async void AskChairmanClickedAsync(object sender, EventArgs e)
        {
            await MobileLogActionInsert("askchairman");

            await Navigation.PushAsync(new AskChairmanPage(), false);
        }
        private async void WhatsAppClickedAsync(object sender, EventArgs e)
        {
            await MobileLogActionInsert("whatsapp");

            int workTimeNow = 0;
            TimeZoneInfo istanbulZone = TimeZoneInfo.FindSystemTimeZoneById("Europe/Istanbul");
            DateTime istanbulTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, istanbulZone);
            try
            {
                // "HH" yields the 24-hour hour, for example 14 at 2:05 PM Istanbul time. If
                // parsing fails, the device's local hour is used instead.
                workTimeNow = Convert.ToInt32(istanbulTime.ToString("HH"));
            }
            catch (Exception)
            {
                workTimeNow = DateTime.Now.Hour;
            }
            // The weekend check uses the Istanbul day too.
            if ((istanbulTime.DayOfWeek == DayOfWeek.Saturday) || (istanbulTime.DayOfWeek == DayOfWeek.Sunday))
            {
                await DisplayAlert("Dikkat", Settings.TwoLetterISOLanguage == "tr" ? "Şu anda mesai saatleri dışındayız. Eğer iletişim formumuzu kullanarak bize mesaj bırakırsanız size en kısa zamanda yardımcı olabiliriz." : "There are no agents available right now to take your call. Please leave a message from our contact form and we will reply by email.", "Tamam");
                await Navigation.PushAsync(new WebViewerPage("https://www.exampleorg.example/tr/contact-form.html?m=1", ZalnoRa.Resources.AppResources.LiveSupport), false);
            }
            else if (workTimeNow > 18 || workTimeNow < 9)
            {
                await DisplayAlert("Dikkat", Settings.TwoLetterISOLanguage == "tr" ? "Şu anda mesai saatleri dışındayız. Eğer iletişim formumuzu kullanarak bize mesaj bırakırsanız size en kısa zamanda yardımcı olabiliriz." : "There are no agents available right now to take your call. Please leave a message from our contact form and we will reply by email.", "Tamam");
                await Navigation.PushAsync(new WebViewerPage("https://www.exampleorg.example/tr/contact-form.html?m=1", ZalnoRa.Resources.AppResources.LiveSupport), false);
            }
            else
            {
                // CanOpenAsync checks whether anything can handle the link. If nothing can, the
                // user gets an alert in the current language instead.
                if (await Launcher.CanOpenAsync("https://wa.me/900000000000"))
                {
                    await Launcher.TryOpenAsync("https://wa.me/900000000000");
                }
                else
                {
                    var message = Settings.TwoLetterISOLanguage == "tr" ? "WhatsApp uygulaması telefonunuzda yüklü değil." : "WhatsApp is not installed";
                    var btnOk = Settings.TwoLetterISOLanguage == "tr" ? "Tamam" : "Okey";
                    await DisplayAlert(Settings.TwoLetterISOLanguage == "tr" ? "Dikkat" : "Warning", message, btnOk);
                }
            }
        }
            private async void QuabeZaClickedAsync(object sender, EventArgs e)
        {
            await MobileLogActionInsert("quabeza");

            // The tel: URI hands the number to the system dialer, and the app does not place the
            // call itself.
            Device.OpenUri(new Uri("tel:555 0 100"));
        }


        private async void FacebookClickedAsync(object sender, EventArgs e)
        {
            await MobileLogActionInsert("facebook");

            await Navigation.PushAsync(new WebViewerPage("https://www.facebook.com/exampleorg", "ORG-FACEBOOK", false), false);
        }

        private async void TwitterClickedAsync(object sender, EventArgs e)
        {
            await MobileLogActionInsert("twitter");

            await Navigation.PushAsync(new WebViewerPage("https://twitter.com/exampleorg", "ORG-TWITTER", false), false);
        }

        private async void InstagramClickedAsync(object sender, EventArgs e)
        {
            await MobileLogActionInsert("instagram");

            await Navigation.PushAsync(new WebViewerPage("https://www.instagram.com/exampleorg", "ORG-INSTAGRAM", false), false);
        }

        private async void LinkedinClickedAsync(object sender, EventArgs e)
        {
            await MobileLogActionInsert("linkedin");

            await Navigation.PushAsync(new WebViewerPage("https://www.linkedin.com/company/exampleorg", "ORG-LINKEDIN", false), false);
        }

        private async void YoutubeClickedAsync(object sender, EventArgs e)
        {
            await MobileLogActionInsert("youtube");

            // Unlike the other social links, YouTube opens in the system browser rather than in an
            // in-app WebViewerPage.
            await Browser.OpenAsync("https://www.youtube.com/channel/exampleorg", BrowserLaunchMode.SystemPreferred);

        }

        private async void LanguageClickedAsync(object sender, EventArgs e)
        {
            var popup = new LanguagePopupPage();
            await Rg.Plugins.Popup.Extensions.NavigationExtension.PushPopupAsync(this.Navigation, popup);
        }

        private async void ContinueClickedAsync(object sender, EventArgs e)
        {
            // The flag is stored before the animations, so the wizard stays hidden the next time
            // this page is built even if the slide is interrupted.
            Settings.WizardCompleted = true;
            // The container and then the text each move down to Y 600 over 500 ms, one after the
            // other. Both stay visible but end up off-screen.
            await this.WizardContainer.TranslateTo(this.WizardContainer.TranslationX, 600, 500, Easing.CubicIn);
            await this.WizardText.TranslateTo(this.WizardText.TranslationX, 600, 500, Easing.CubicIn);
            
        }

        /// <summary>
        /// This returns a Task so the button handlers can await the log before they navigate. The
        /// "Device_PublicKey" key and the skip on a blank DeviceCode match the menu page.
        /// </summary>
        private async Task MobileLogActionInsert(string systemName)
        {
            if (!string.IsNullOrWhiteSpace(Settings.DeviceCode))
            {



                var reqModel = new MenuItemLogModel()
                {
                    DeviceCode = Settings.DeviceCode + "_" + Settings.PublicKey,
                    MenuSystemName = systemName
                };

                await userService.MobileLogActionInsert(reqModel);
            }
        }
    }


}
