/*
 * Language chooser popup. It fills its two headings from AppResources and binds a
 * ChooseLanguageViewModel, which holds the selection logic. Back presses are swallowed, and the
 * close button removes only this popup.
 */
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using System;
using ZalnoRa.Resources;
using ZalnoRa.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LanguagePopupPage : PopupPage
    {
        public LanguagePopupPage()
        {
            InitializeComponent();

             languageText.Text = AppResources.ChooseLanguage;
             languageText2.Text = AppResources.ChooseLanguage2;


            BindingContext = new ChooseLanguageViewModel();

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The bold 40-point style is applied on each appearance, after the XAML layout, so it
            // wins over whatever the markup sets for the first heading.
            languageText.FontAttributes = FontAttributes.Bold;
            languageText.FontSize = 40;

        }

        protected override bool OnBackButtonPressed()
        {
            return true;
        }


        private async void CloseButtonClicked(object sender, EventArgs e)
        {
            await Navigation.RemovePopupPageAsync(this);
        }
    }
}
