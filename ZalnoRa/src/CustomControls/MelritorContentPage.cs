/*
 * Base content page that logs menu opens and handles the hardware back button.
 * MobileLogActionInsert sends a log record through a UserServices instance that each page creates
 * for itself. On back, any open pop-ups are closed first. Otherwise the page pops the navigation
 * stack, or on the root page asks whether to quit and kills the process if the user says yes.
 */
using System;
using System.Linq;
using Rg.Plugins.Popup.Services;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.ServiceClients;
using ZalnoRa.Utils;
using Xamarin.Forms;
using System.Diagnostics;

namespace ZalnoRa.CustomControls
{
    public class MelritorContentPage : ContentPage
    {
        UserServices userService;
        public MelritorContentPage() : base()
        {
            userService = new UserServices();
        }

        public async void MobileLogActionInsert(string systemName)
        {
            if (!string.IsNullOrWhiteSpace(Settings.DeviceCode))
            {
                MenuItemLogModel menuItemLog = new MenuItemLogModel();
                // The device code and public key are joined with an underscore; for example "abc"
                // and "k1" give "abc_k1".
                menuItemLog.DeviceCode = Settings.DeviceCode + "_" + Settings.PublicKey;
                menuItemLog.MenuSystemName = systemName;

                await userService.MobileLogActionInsert(menuItemLog);
            }
        }

        public Action CustomBackButtonAction { get; set; }

        public static readonly BindableProperty EnableBackButtonOverrideProperty = BindableProperty.Create(
            propertyName: "EnableBackButtonOverride",
            returnType: typeof(bool),
            declaringType: typeof(CoolContentPage),
            defaultValue: default(bool),
            defaultBindingMode: BindingMode.OneWay);


        public bool EnableBackButtonOverride
        {
            get { return (bool)GetValue(EnableBackButtonOverrideProperty); }
            set { SetValue(EnableBackButtonOverrideProperty, value); }
        }

        protected override bool OnBackButtonPressed()
        {

            // Pop-ups take priority: all of them are popped at once without awaiting, and the
            // press counts as handled.
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {                
                PopupNavigation.Instance.PopAllAsync();
                return true;
            }

            if (Navigation.NavigationStack.Count() > 1)
            {
                Navigation.PopAsync();
            }
            else
            {
                DisplayAlert(ZalnoRa.Resources.AppResources.Warning, ((Settings.TwoLetterISOLanguage == "tr") ? "Uygulamadan çıkmak istediğinize emin misiniz?" : "Are you sure to exit the application?"), ZalnoRa.Resources.AppResources.Yes, ZalnoRa.Resources.AppResources.No).ContinueWith(task =>
                {
                    // The result is true when the Yes button was tapped.
                    if (task.Result)
                    {
                        Process.GetCurrentProcess().Kill();
                    }
                });
            }

            // Always returning true means the platform never handles back itself, so quitting
            // happens only through the confirmation dialog.
            return true;
        }
    }
}
