/*
 * Routes taps on the fair and event buttons to native pages when the app language is Turkish, and
 * to web pages otherwise. Each handler first starts a menu-usage log through the user service
 * client built in the constructor, then pushes the next page without animation.
 */
using System;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.ServiceClients;
using ZalnoRa.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FairAndActivitiesPage : ContentPage
    {
        /// <summary>
        /// Created once in the constructor and reused by every log call.
        /// </summary>
        UserServices userService;
        public FairAndActivitiesPage()
        {
            InitializeComponent ();
            userService = new UserServices();
        }   
        private async void Fairs_Clicked(object sender, EventArgs e)
        {
            // Not awaited, so the log request runs alongside navigation and never delays the push.
            MobileLogActionInsert("exhibition");
            if (Settings.TwoLetterISOLanguage == "tr")
            {
                await Navigation.PushAsync(new ExhibitionPage(),false);
            }
            else
            {
                // This branch only runs when the language is not "tr", so the ternary yields the
                // English path.
                await Navigation.PushAsync(new WebViewerPage("https://exporters.example/" + (Settings.TwoLetterISOLanguage == "tr" ? "tr/fuarlar-ve-etkinlikler/fuarlar" : "en/associations") + "", "Exporters’ Associations", false, false), false);
            }
        }
        
        private async void Events_Clicked(object sender, EventArgs e)
        {
            MobileLogActionInsert("events");
            if (Settings.TwoLetterISOLanguage == "tr")
            {
                await Navigation.PushAsync(new Etkinlikler2Page(), false);
            }
            else
            {
                await Navigation.PushAsync(new WebViewerPage("https://exporters.example/" + (Settings.TwoLetterISOLanguage == "tr" ? "tr/fuarlar-ve-etkinlikler/etkinlikler" : "en/events") + "", "Events", false, false), false);
            }
        }

        /// <summary>
        /// Because this is async void, callers cannot await it or observe its exceptions.
        /// </summary>
        public async void MobileLogActionInsert(string systemName)
        {
            if (!string.IsNullOrWhiteSpace(Settings.DeviceCode))
            {
                // The device code and public key are joined with an underscore; for example, "abc"
                // and "k1" give "abc_k1".
                var model = new MenuItemLogModel()
                {
                    DeviceCode = Settings.DeviceCode + "_" + Settings.PublicKey,
                    MenuSystemName = systemName
                };

                await userService.MobileLogActionInsert(model);
            }
        }

    }
}
