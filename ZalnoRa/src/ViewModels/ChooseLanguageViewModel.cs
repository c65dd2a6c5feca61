using System.Collections.ObjectModel;
using System.Globalization;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.Resources;
using ZalnoRa.Utils;

namespace ZalnoRa.ViewModels
{
    /// <summary>
    /// The languages the app offers. Choosing one stores it, switches the resources to it, tells
    /// the side menu through the "ChangeLanguage" message and closes the language popup; pages
    /// built afterwards use the new language.
    /// </summary>
    public class ChooseLanguageViewModel : BaseViewModel
    {
        public ObservableCollection<LocalLanguageDTO> Languages { get; }

        public Command<LocalLanguageDTO> ChangeLanguageCommand { get; }

        public ChooseLanguageViewModel()
        {
            Languages = new ObservableCollection<LocalLanguageDTO>
            {
                new LocalLanguageDTO { TwoLetterISOLanguage = "tr", LanguageText = "Türkçe" },
                new LocalLanguageDTO { TwoLetterISOLanguage = "en", LanguageText = "English" }
            };
            ChangeLanguageCommand = new Command<LocalLanguageDTO>(async language =>
            {
                Settings.TwoLetterISOLanguage = language.TwoLetterISOLanguage;
                AppResources.Culture = new CultureInfo(language.TwoLetterISOLanguage);
                MessagingCenter.Send("ChangeLanguage", "TwoLetterISOLanguage", language.TwoLetterISOLanguage);
                await PopupNavigation.Instance.PopAsync();
            });
        }
    }
}
