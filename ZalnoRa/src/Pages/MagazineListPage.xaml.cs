/*
 * Lists the magazines of one group and filters them by name on the device. The constructor builds
 * a search object holding the group id and the two-letter language setting. Each appearance
 * fetches magazines with that object into _magazineList, which stays the unfiltered source. Typing
 * in the search bar or pressing search filters that list without a new request and replaces the
 * view model's collection. Tapping an item opens its document URL.
 */
using DLToolkit.Forms.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZalnoRa.CustomControls;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.Helpers;
using ZalnoRa.Resources;
using ZalnoRa.ServiceClients;
using ZalnoRa.Utils;
using ZalnoRa.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
    public partial class MagazineListPage : MelritorContentPage
    {
        private readonly CommonService commonService;
        private readonly UserServices userService;
        /// <summary>
        /// Holds the full fetched set with display names already built; both filters read from it,
        /// so clearing the search restores every item without refetching.
        /// </summary>
        private List<MagazineInfo> _magazineList;
        private SearchMagazineDTO searchMagazineDTO;
        private MagazineListViewModel vm;
        public MagazineListPage(int magazineGroupId, string magazineGroupTitle)
        {
            InitializeComponent();
            commonService = new CommonService();
            userService = new UserServices();
            _magazineList = new List<MagazineInfo>();
            searchMagazineDTO = new SearchMagazineDTO()
            {
                MagazineGroupId = magazineGroupId,
                LanguageCode = Settings.TwoLetterISOLanguage
            };
            vm = new MagazineListViewModel();
            // The page title is the localized magazines label, then ": ", then the group title
            // passed in.
            Title = AppResources.Magazines + ": " + magazineGroupTitle;
            BindingContext = vm;
            Helper.InitializeSearchBar(MagazineSearchBar);
        }
        protected override async void OnAppearing()
        {
            // When offline, the indicator is stopped before the alert.
            LoadingIndicator.IsRunning = true;
            if (InternetConnectionHelper.IsInternetConnected())
            {
                base.OnAppearing();
                await GetMagazines(searchMagazineDTO, false);
            }
            else
            {
                LoadingIndicator.IsRunning = false;
                await DisplayAlert(AppResources.Error, AppResources.PleaseCheckYourInternerConnection, AppResources.Ok);
            }
        }

        private void SearchTextChanged(object sender, EventArgs e)
        {
            // Filtering starts only when the text is not blank and is longer than two characters,
            // e.g. "ab" shows the full list while "abc" filters.
            if (!string.IsNullOrWhiteSpace(MagazineSearchBar.Text) && MagazineSearchBar.Text.Length > 2)
            {
                LoadingIndicator.IsRunning = true;
                searchMagazineDTO.SearchName = MagazineSearchBar.Text;
                // Both sides are upper-cased with the invariant culture, so the match ignores case
                // and also covers the issue label and number appended to each name.
                var items = _magazineList.Where(x => (x.Name.ToUpperInvariant().Contains(MagazineSearchBar.Text.ToUpperInvariant())));
                vm.MagazineData = new System.Collections.ObjectModel.ObservableCollection<MagazineInfo>(items);
            }
            else
            {
                vm.MagazineData = new System.Collections.ObjectModel.ObservableCollection<MagazineInfo>(_magazineList);
                // Resetting SearchName matters because the same search object is passed to the
                // fetch on the next appearance.
                searchMagazineDTO.SearchName = string.Empty;
            }
            LoadingIndicator.IsRunning = false;
        }

        private void SearchButtonPressed(object sender, EventArgs e)
        {
            // Unlike the text-changed handler, there is no length check here, so pressing search
            // with short text still filters.
            searchMagazineDTO.SearchName = MagazineSearchBar.Text;
            var items = _magazineList.Where(x => (x.Name.ToUpperInvariant().Contains(MagazineSearchBar.Text.ToUpperInvariant())));
            vm.MagazineData = new System.Collections.ObjectModel.ObservableCollection<MagazineInfo>(items);
        }

        private void magazineList_FlowItemTapped(object sender, ItemTappedEventArgs e)
        {
            var currentObject = (MagazineInfo)e.Item;
            // Items with a blank document URL do nothing when tapped.
            if (!string.IsNullOrWhiteSpace(currentObject.DocumentUrl))
            {
                Device.OpenUri(new Uri(currentObject.DocumentUrl));
            }
        }

        /// <summary>
        /// Runs only when a device code is stored. It asks the user service whether the profile
        /// requirements are met. If not, it offers to update the profile and opens ProfilePage on
        /// Update or MainPage on Close.
        /// </summary>
        private async Task IsCurrentUserMetRequirements()
        {
            Result result = new Result();
            result.Success = false;
            if (!string.IsNullOrWhiteSpace(ZalnoRa.Utils.Settings.DeviceCode))
            {
                // For example, device code "D1" and public key "K1" give the key "D1_K1".
                string keys = Settings.DeviceCode + "_" + Settings.PublicKey;
                result = await userService.IsCurrentUserProfileRequirementsMet(keys, false);
                if (!result.Success)
                {
                    var answer = await DisplayAlert(AppResources.Warning, AppResources.ProfileInfoIsNeededToContinueThisPage, AppResources.Update, AppResources.Close);
                    if (answer)
                    {
                        await Navigation.PushAsync(new ProfilePage(), false);
                    }
                    else
                    {
                        await Navigation.PushAsync(new MainPage(), false);
                    }
                }
            }
        }

        /// <summary>
        /// A non-empty response replaces the contents of _magazineList, and a new collection built
        /// from it is handed to the view model.
        /// </summary>
        private async Task GetMagazines(SearchMagazineDTO searchMagazineDTO, bool isLoadMoreButton)
        {
            var magazines = await commonService.GetMagazines(searchMagazineDTO);
            if (magazines != null && magazines.Result != null && magazines.Result.Count > 0)
            {
                _magazineList.Clear();
                foreach (var magazine in magazines.Result)
                {
                    // Each name is built as the magazine name, " - ", the localized issue label, "
                    // : " and the issue number.
                    _magazineList.Add(new MagazineInfo()
                    {
                        PictureUrl = magazine.PictureUrl,
                        Id = magazine.Id,
                        DocumentUrl = magazine.DocumentUrl,
                        Name = magazine.Name + " - " + AppResources.MagazineIssue + " : " + magazine.IssueNumber,
                        Tags = magazine.Tags
                    });
                }
                vm.MagazineData = new System.Collections.ObjectModel.ObservableCollection<MagazineInfo>(_magazineList);
            }
            else
            {
                // The view gets an empty collection, but _magazineList keeps its earlier items, so
                // a later cleared search shows them again.
                vm.MagazineData = new System.Collections.ObjectModel.ObservableCollection<MagazineInfo>();
            }
            // The indicator is stopped after both branches.
            LoadingIndicator.IsRunning = false;
        }
    }
}
