/*
 * Shows the list of magazine groups. Each time the page appears it turns on the loading indicator
 * and checks connectivity. When online, it fetches the groups through the common service into the
 * bound view model; when offline, it hides the indicator and shows an alert. Tapping a group opens
 * a magazine list page for that group's id and name.
 */
using DLToolkit.Forms.Controls;
using System;
using System.Threading.Tasks;
using ZalnoRa.CustomControls;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.Resources;
using ZalnoRa.ServiceClients;
using ZalnoRa.Utils;
using ZalnoRa.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MagazineGroupsPage : MelritorContentPage
    {
        private readonly CommonService _commonService;
        private MagazineGroupsViewModel vmMagazineGroups;
        public MagazineGroupsPage()
        {
            InitializeComponent();
            vmMagazineGroups = new MagazineGroupsViewModel();
            _commonService = new CommonService();
            // The view model is kept in a field and bound once, so later replacing
            // MagazineGroupsData on the same instance updates the bound view.
            BindingContext = vmMagazineGroups;
        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            SetActivityIndicator(true);
            if (InternetConnectionHelper.IsInternetConnected())
            {
                await GetMagazineGroups();
            }
            else
            {
                SetActivityIndicator(false);
                await DisplayAlert(AppResources.Error, AppResources.PleaseCheckYourInternerConnection, AppResources.Ok);
            }
        }

        private async Task GetMagazineGroups()
        {
            MagazineGroupResponse response = await _commonService.GetMagazineGroups();
            // Only a non-empty list replaces the data; a null response, null result or empty list
            // leaves the groups already shown unchanged.
            if (response != null && response.Result != null && response.Result.MagazineGroupsList != null && response.Result.MagazineGroupsList.Count > 0)
            {
                vmMagazineGroups.MagazineGroupsData = new System.Collections.ObjectModel.ObservableCollection<MagazineGroupDTO>(response.Result.MagazineGroupsList);
            }
            // The indicator is hidden after a fetch; when offline, it is hidden before the alert.
            SetActivityIndicator(false);
        }

        private void SetActivityIndicator(bool state)
        {
            // The chained assignment gives all three indicator properties the same state.
            LoadingIndicator.IsEnabled = LoadingIndicator.IsVisible = LoadingIndicator.IsRunning = state;
        }

        private async void MagazineGroups_FlowItemTapped(object sender, ItemTappedEventArgs e)
        {
            var currentItem = e.Item as MagazineGroupDTO;
            // The false argument pushes the page without animation.
            await Navigation.PushAsync(new MagazineListPage(currentItem.Id, currentItem.GroupName), false);
        }
    }
}
