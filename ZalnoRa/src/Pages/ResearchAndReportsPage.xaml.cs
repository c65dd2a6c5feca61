/*
 * Loads the reports of one research group when the page appears and shows them through the view
 * model's ReportsData collection, with an activity indicator during the request and a notice when
 * nothing comes back. The full result is kept in _reportsData, so the search bar can filter from
 * it without another request and restore it when the query is cleared. Tapping a report opens its
 * link in a web viewer page, sending PDF links through an online document viewer.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using ZalnoRa.ServiceClients;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.ViewModels;
using System.Collections.ObjectModel;
using ZalnoRa.Helpers;
using ZalnoRa.Resources;

namespace ZalnoRa.Pages
{
    public partial class ResearchAndReportsPage : ZalnoRa.CustomControls.MelritorContentPage
    {
        /// <summary>
        /// The report's link is inserted at {0}, encoded.
        /// </summary>
        private const string googleViewerUrl = "https://docs.google.com/viewerng/viewer?embedded=true&url={0}";
        private CommonService _commonService;
        private List<GenericItemInfo> _reportsData = new List<GenericItemInfo>();
        private ResearchAndReportsViewModel vm;
        public ResearchAndReportsPage(int researchGroupId, string researchGroupTitle)
        {
            InitializeComponent();
            _commonService = new CommonService();
            vm = new ResearchAndReportsViewModel()
            {
                ResearchGroupId = researchGroupId
            };
            Title = AppResources.ResearchAndReports + ": " + researchGroupTitle;
            BindingContext = vm;
            Helper.InitializeSearchBar(ResearchBar);
        }
        /// <summary>
        /// This runs on every appearance, so returning from the viewer fetches the list again.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await GetResearchesAndReports();
        }
        private async Task GetResearchesAndReports()
        {
            SetIndicator(true);
            var response = await _commonService.GetResearchesAndReportsByGroup(vm.ResearchGroupId);
            // The notice shows when the response, its Result or the list is empty.
            NoDataLabel.IsVisible = (response == null || response.Result == null || response.Result.Count == 0);
            // From here on _reportsData is never null, even when the request returns nothing.
            _reportsData = response?.Result ?? new List<GenericItemInfo>();
            vm.ReportsData = new ObservableCollection<GenericItemInfo>(_reportsData);
            SetIndicator(false);
        }
        private async void ReportsList_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            var r = e.Item as GenericItemInfo;
            // "x.pdf" goes to the viewer URL, but the match is case-sensitive, so "x.PDF" opens
            // directly.
            var path = (r.StaticContent.EndsWith(".pdf")) ? string.Format(googleViewerUrl, System.Uri.EscapeDataString(r.StaticContent)) : r.StaticContent;
            await Navigation.PushAsync(new WebViewerPage(path, r.Title, false, false));
        }

        private void ResarchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Filtering starts at three characters. For example, "ab" keeps the full list, while
            // "abc" matches titles containing "ABC" in any case.
            if (!string.IsNullOrWhiteSpace(e.NewTextValue) && e.NewTextValue.Length > 2)
            {
                var list = _reportsData.Where(x => x.Title.ToUpperInvariant().Contains(e.NewTextValue.ToUpperInvariant()));
                vm.ReportsData = new ObservableCollection<GenericItemInfo>(list);
            }
            else
            {
                vm.ReportsData = new ObservableCollection<GenericItemInfo>(_reportsData);
            }
        }

        /// <summary>
        /// One flag sets enabled, visible and running together, so the indicator is never half
        /// shown.
        /// </summary>
        private void SetIndicator(bool isRunning)
        {
            indicator.IsEnabled = isRunning;
            indicator.IsVisible = isRunning;
            indicator.IsRunning = isRunning;
        }
    }
}
