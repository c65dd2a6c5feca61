/*
 * Searches a directory service for GTIP items by the search bar's text and shows the results one
 * page at a time. Search resets the stored results and the page index, then fetches only for a
 * long enough term. Load more raises the page index and fetches again, adding to earlier results.
 * Each fetch copies the index and term into one shared request and rebuilds the view model's
 * collection from the stored list.
 */
using System;
using System.Collections.Generic;
using ZalnoRa.CustomControls;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.Helpers;
using ZalnoRa.Resources;
using ZalnoRa.ServiceClients;
using ZalnoRa.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GtipPage : MelritorContentPage
    {
        DirectoryService _directoryService;
        /// <summary>
        /// Holds every page fetched since the last search.
        /// </summary>
        List<GtipInfo> _gtipData;
        /// <summary>
        /// Reused for every request; its fields are overwritten before each call.
        /// </summary>
        SearchGtipDTO searchDTO;
        GtipViewModel vm;
        public GtipPage()
        {
            InitializeComponent();

            _directoryService = new DirectoryService();
            _gtipData = new List<GtipInfo>();
            searchDTO = new SearchGtipDTO();

            this.vm = new GtipViewModel();
            BindingContext = vm;

            Helper.InitializeSearchBar(SearchBar);
        }

        async void LoadMore_Clicked(object sender, EventArgs e)
        {
            SetIndicator(true);
            // Raised before the fetch, which reads it into the request.
            vm.PageIndex += 1;
            await GetGtipItems();
            SetIndicator(false);
        }

        async void Search_Clicked(object sender, EventArgs e)
        {
            SetIndicator(true);

            _gtipData = new List<GtipInfo>();
            vm.GtipData = new System.Collections.ObjectModel.ObservableCollection<GtipInfo>(_gtipData);
            vm.PageIndex = 0;
            LoadMore.IsVisible = false;

            // A term needs three or more characters: "ab" shows the no-data label without calling
            // the service.
            if (!string.IsNullOrWhiteSpace(SearchBar.Text) && SearchBar.Text.Length > 2)
                await GetGtipItems();
            else
            {
                vm.GtipData = new System.Collections.ObjectModel.ObservableCollection<GtipInfo>(_gtipData);
                NoDataLabel.IsVisible = true;
            }
            SetIndicator(false);
        }

        async System.Threading.Tasks.Task GetGtipItems()
        {
            searchDTO.PageIndex = vm.PageIndex;
            searchDTO.SearchTerm = SearchBar.Text;

            GtipResponse response = await _directoryService.GetGtipItems(searchDTO);
            // New items are appended, then wrapped in a new collection so the bound list shows the
            // whole result set.
            if (response != null && response.Result != null && response.Result.Success && response.Result.GtipList.Count > 0)
            {
                _gtipData.AddRange(response.Result.GtipList);
                vm.GtipData = new System.Collections.ObjectModel.ObservableCollection<GtipInfo>(_gtipData);
                LoadMore.IsVisible = true;
                NoDataLabel.IsVisible = false;
            }
            else
            {
                LoadMore.IsVisible = false;
                // Only an empty first page shows the label; an empty later page just hides Load
                // more and keeps earlier results.
                NoDataLabel.IsVisible = vm.PageIndex == 0;
                // Result errors, joined with " | ", take precedence over a message other than
                // "Ok".
                if (response?.Result?.Errors?.Count > 0)
                    NoDataLabel.Text = AppResources.Error + ": " + String.Join(" | ", response.Result.Errors);
                else if (response != null && response.Message != "Ok")
                    NoDataLabel.Text = AppResources.Error + ": " + response.Message;
            }
        }

        void SetIndicator(bool state)
        {
            indicator.IsEnabled = state;
            indicator.IsVisible = state;
            indicator.IsRunning = state;
        }
    }
}
