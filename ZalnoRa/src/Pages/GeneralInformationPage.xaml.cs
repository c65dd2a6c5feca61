/*
 * Shows one firm's details in a popup, in one of three modes picked by the constructor flags: the
 * firm's general info text, its production capacity text, or a list of production entries loaded
 * from DirectoryService. The header always shows the firm name. In list mode, OnAppearing starts
 * GetProductionInfo, which either binds the list or hides it and shows the categoryInformation
 * label. The hardware back button is swallowed, so the close button's handler removes the popup.
 */
using FFImageLoading.Svg.Forms;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalnoRa.CustomControls;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.Resources;
using ZalnoRa.ServiceClients;
using ZalnoRa.Utils;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GeneralInformationPage : Rg.Plugins.Popup.Pages.PopupPage
    {
        DirectoryService service;
        FirmDirectoryDTO _firmDirectory;
        bool _isMinimumOrderInfo;
        bool _isProductionCapacity;

        public GeneralInformationPage(FirmDirectoryDTO firmDirectory,bool? isMinimumOrderInfo = false, bool? isProductionCapacity = false)
        {
            InitializeComponent();
            service = new DirectoryService();
            _firmDirectory = firmDirectory;
            _isMinimumOrderInfo = (bool)isMinimumOrderInfo;
            _isProductionCapacity = (bool)isProductionCapacity;
            // The minimum-order flag wins over the production-capacity flag: passing (true, true)
            // shows the list, and the text label is never set.
            if (isMinimumOrderInfo == true)
            {
                headerLabel.Text = firmDirectory.FirmName;
                MainListView.IsVisible = true;
                CategoryTitle.IsVisible = true;
            }

            else
            {
                MainListView.IsVisible = false;
                headerLabel.Text = firmDirectory.FirmName;
                // For example, (false, true) shows ProductionCapacityInfo, while (false, false)
                // falls through to GeneralInfo.
                if (isProductionCapacity == true)
                {
                    InnerLabel.Text = firmDirectory.ProductionCapacityInfo;
                }
                else
                {
                    InnerLabel.Text = firmDirectory.GeneralInfo;
                }
                
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The fetch runs again each time the popup appears, so the list is reloaded rather
            // than cached.
            if (_isMinimumOrderInfo == true)
            {
                GetProductionInfo();

            }

        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the back press as handled, so the popup stays open until
            // CloseButtonClicked removes it.
            return true;
            
        }

        async void CloseButtonClicked(object sender, EventArgs e)
        {
            await Navigation.RemovePopupPageAsync(this);
        }

        public async void GetProductionInfo()
        {
            ProductionInfoModel _model = new ProductionInfoModel();
            _model.FirmId = _firmDirectory.FirmId;
            List<ProductionInfo> _result = await service.GetFirmCategories(_model);

            // Both a null result and an empty list take the else branch, which hides the list and
            // its title and shows the categoryInformation label.
            if (_result != null && _result.Count() > 0)
            {
                categoryInformation.Text = "Minimum Sipariş Bilgileri";
                categoryInformation.IsVisible = false;
                MainListView.ItemsSource = _result;
            }
            else
            {
                MainListView.IsVisible = false;
                categoryInformation.IsVisible = true;
                CategoryTitle.IsVisible = false;
            }

            
        }
    }
}
