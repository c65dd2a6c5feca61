/*
 * Loads report groups from the common service each time the page appears and binds them to the
 * view model, showing a no-data label when the call returns nothing. Two fixed groups flagged
 * isOfline are then always appended to the list. Tapping an isOfline item opens a web viewer on
 * its sourceUrl; any other item opens a ResearchAndReportsPage for its Id. The busy indicator
 * stays on from the start of the load until the list is built.
 */
using System;
using System.Threading.Tasks;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.Resources;
using ZalnoRa.ServiceClients;
using ZalnoRa.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ResearchAndReportsGroupPage : CustomControls.MelritorContentPage
	{
        CommonService _commonService;
        /// <summary>
        /// vm is also the BindingContext, so assigning a new ReportGroupsData on it is what
        /// refreshes the bound list.
        /// </summary>
        ResearchAndReportGroupsViewModel vm;

        public ResearchAndReportsGroupPage()
        {
            InitializeComponent();
            _commonService = new CommonService();
            vm = new ResearchAndReportGroupsViewModel();

            BindingContext = vm;
        }     

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, so coming back from a detail page fetches and rebuilds the
            // whole list again.
            await GetReportGroups();
        }

        async void ResearchGroups_ItemTapped(System.Object sender, Xamarin.Forms.ItemTappedEventArgs e)
        {
            var item = e.Item as GenericItemGroup;

            if (item.isOfline)
            {
                await Navigation.PushAsync(new WebViewerPage(item.sourceUrl, item.Title, false, true));
            }
            else
            {
                await Navigation.PushAsync(new ResearchAndReportsPage(item.Id, item.Title));
            }
        }

        async Task GetReportGroups()
        {
            SetIndicator(true);

            GenericItemGroupResponse reportGroupResponse = await _commonService.GetResearchGroups();
            // A null response, a null Result and an empty Result all take the no-data branch.
            if (reportGroupResponse != null && reportGroupResponse.Result != null && reportGroupResponse.Result.Count > 0)
            {
                NoDataLabel.IsVisible = false;
                vm.ReportGroupsData = new System.Collections.ObjectModel.ObservableCollection<GenericItemGroup>(reportGroupResponse.Result);
            }
            else
            {
                NoDataLabel.IsVisible = true;
                vm.ReportGroupsData = new System.Collections.ObjectModel.ObservableCollection<GenericItemGroup>();
            }

            // Added after either branch, so the two fixed entries show even when the no-data label
            // is visible; for example, three fetched groups give five rows.
            vm.ReportGroupsData.Add(new GenericItemGroup
            {
                CreatedOn = DateTime.Now,
                UpdatedOn = DateTime.Now,
                Id = 987654,
                Title = "Aylık Ekonomi ve Dış Ticaret Bülteni",
                isOfline = true,
                sourceUrl = "https://exporters.example/tr/basin-odasi-bultenler-aylik-ekonomi-ve-dis-ticaret-bulteni"
            });

            vm.ReportGroupsData.Add(new GenericItemGroup
            {
                CreatedOn = DateTime.Now,
                UpdatedOn = DateTime.Now,
                Id = 123456,
                Title = "İnovasyon Bülteni",
                isOfline = true,
                sourceUrl = "https://exporters.example/tr/basin-odasi-bultenler-inovasyon-bulteni"
            });

            SetIndicator(false);
        }

        /// <summary>
        /// All three flags follow the same value, so the indicator is hidden and idle whenever
        /// nothing is loading.
        /// </summary>
        void SetIndicator(bool isRunning)
        {
            indicator.IsEnabled = isRunning;
            indicator.IsVisible = isRunning;
            indicator.IsRunning = isRunning;
        }
    }
}
