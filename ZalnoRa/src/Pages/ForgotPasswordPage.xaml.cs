/*
 * Lets a user request a password reset by sending an identity number and a tax number through
 * CommonService.ChangePassword, with a busy indicator shown while the request runs.
 */
using System;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.ServiceClients;
using ZalnoRa.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
    public partial class ForgotPasswordPage
    {
        private CommonService service;
        ForgotViewModel fvm;
        public ForgotPasswordPage()
        {
            InitializeComponent();
            service = new CommonService();

            this.Title = ZalnoRa.Resources.AppResources.ForgotPassword;

            fvm = new ForgotViewModel();
            // Only the loading indicator binds to the view model, and its IsBusy drives the
            // spinner during the request.
            LoadingIndicator.BindingContext = fvm;
        }

        public async void ChangePassword()
        {
            var model = new PasswordDTO()
            {
                IdentityNumber = identityNumber.Text,
                TaxNumber = taxNumber.Text
            };

            //awaiting for request
            fvm.IsBusy = true;
            var result = await service.ChangePassword(model);
            fvm.IsBusy = false;

            // On success this page is replaced by a new MainPage. The new page is inserted beneath
            // this one and this one is popped, so back navigation does not return here.
            if (result.Result.Errors.Count == 0)
            {
                await DisplayAlert("CYRORIX", ZalnoRa.Resources.AppResources.ForgotPasswordSent, ZalnoRa.Resources.AppResources.Ok);

                Navigation.InsertPageBefore(new MainPage(), this);

                await Navigation.PopAsync().ConfigureAwait(false);
            }
            else
            {
                await DisplayAlert(ZalnoRa.Resources.AppResources.Error, ZalnoRa.Resources.AppResources.ForgotPasswordApiError, ZalnoRa.Resources.AppResources.Ok);
            }
        }

        private void Confirm_Tapped(object sender, EventArgs e)
        {
            // Both fields must be non-blank; otherwise the tap does nothing.
            if (!string.IsNullOrWhiteSpace(identityNumber.Text) && !string.IsNullOrWhiteSpace(taxNumber.Text))
            {
                ChangePassword();
            }
        }

    }
}
