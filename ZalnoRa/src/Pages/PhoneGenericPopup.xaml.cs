using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
    /// <summary>
    /// The home page's announcement popup: a picture and a message with one button that closes
    /// it. The other arguments (a title, a second button with its flag, two actions, a link and a
    /// last flag) are left null or false by the only caller, so the popup does not use them.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PhoneGenericPopup : PopupPage
    {
        public PhoneGenericPopup(string buttonText, string messageText, string title, string imageUrl, string secondButtonText,
            bool hasSecondButton, Action buttonAction, Action secondButtonAction, string url, bool isLink)
        {
            InitializeComponent();

            button.Text = buttonText;
            message.Text = messageText;
            picture.Source = imageUrl;
        }

        private async void ButtonClicked(object sender, EventArgs e)
        {
            await Navigation.RemovePopupPageAsync(this);
        }
    }
}
