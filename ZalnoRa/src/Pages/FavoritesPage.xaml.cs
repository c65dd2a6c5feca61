/*
 * Shows the device's favorite announcements in a list that loads 25 at a time and lets the user
 * drop items from it. The constructor builds the search request with FavoritesOnly set, asks for
 * page 0, and wires the tap, toolbar and messaging handlers. Each response goes through
 * SetListViewItems, which reshapes the item text and appends the items to resultList, the list's
 * bound source. The load-more button raises pageIndexCounter and sends the request again. Both
 * unfavorite handlers send a status-false request through SetAnnouncmentFavoriteDetail and remove
 * the item only when the service reports success, while the font-size commands step every loaded
 * item's FontSize and store it in Settings.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Share;
using Plugin.Share.Abstractions;
using ZalnoRa.CustomControls;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.Models;
using ZalnoRa.Resources;
using ZalnoRa.ServiceClients;
using ZalnoRa.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
    public partial class FavoritesPage: MelritorContentPage
    {
        private AnnouncmentsServices announcmentService;
        private SearchAnnouncmentDTO searchAnnouncmentDTO;
        private FavoriteAnnouncmentDTO favoriteAnnouncmentDTO;
        private ObservableCollection<AnnouncmentObject> resultList;
        /// <summary>
        /// Page index last requested. It starts at 0, rises by one on each load-more tap, and drops
        /// back by one when a request returns nothing.
        /// </summary>
        private int pageIndexCounter;
        /// <summary>
        /// Stays empty when Settings has no device code; otherwise it joins the device code and
        /// public key with an underscore and is used by both the search and the favorite requests.
        /// </summary>
        private string DeviceCode = "";

        public FavoritesPage()
        {
            InitializeComponent();
            Title = AppResources.MyFavorites;
            Initialize();

            // The detail page sends its item back under this message; an item whose IsFavorite is
            // now false was unfavorited there and is removed from this list.
            MessagingCenter.Subscribe<AnnouncmentDetailPage, AnnouncmentObject>(this, "IsItemStilFavorite", (sender, arg) => {
                if (arg.IsFavorite == false)
                    resultList.Remove(arg);
            });

            ToolbarItems.Add(new ToolbarItem { Icon = "add.png", Command = SizeIncreaseCommand });
            ToolbarItems.Add(new ToolbarItem { Icon = "minus.png", Command = SizeDecreaseCommand });

            LoadingIndicator.IsRunning = true;
            // Not awaited, so the constructor returns at once and the list fills when the response
            // arrives; the indicator started just above is stopped by the response handling.
            GetAllAnnouncmentsAsync(searchAnnouncmentDTO);

            SetListViewClickMethod();
        }

        private void Initialize()
        {
            announcmentService = new AnnouncmentsServices();
            searchAnnouncmentDTO = new SearchAnnouncmentDTO();
            favoriteAnnouncmentDTO = new FavoriteAnnouncmentDTO();

            if (!string.IsNullOrWhiteSpace(Settings.DeviceCode))
            {
                DeviceCode = Settings.DeviceCode + "_" + Settings.PublicKey;
                searchAnnouncmentDTO.DeviceCode = DeviceCode;
            }

            searchAnnouncmentDTO.FavoritesOnly = true;
            searchAnnouncmentDTO.PageSize = 25;
            searchAnnouncmentDTO.PageIndex = 0;

            resultList = new ObservableCollection<AnnouncmentObject>();

            // The observable collection is bound once, so later Add and Remove calls update the
            // list view without resetting ItemsSource; the font commands cast ItemsSource back to
            // this type.
            MainListView.ItemsSource = resultList;
        }

        private async Task GetAllAnnouncmentsAsync(SearchAnnouncmentDTO searchAnnoucmentDTO)
        {
            var announcmentResponse = await announcmentService.GetAnnouncments(searchAnnoucmentDTO);

            if (announcmentResponse != null)
            {
                SetListViewItems(announcmentResponse);
            }
            else
            {
                // Undoes the increment made by the load-more handler so the same page is asked for
                // next; after a failed first load the counter becomes -1 and the next tap requests
                // page 0 again.
                pageIndexCounter--;
                LoadingIndicator.IsRunning = false;
            }
        }

        private string CutShortDescriptionToPlainText(string DescriptionToPlainText)
        {
            // Only called for text longer than 150 characters, so the cut cannot run past the end;
            // the result is 153 characters with the ellipsis.
            return DescriptionToPlainText.Substring(0, 150) + "...";
        }

        private void SetListViewItems(SearchAnnouncmentResponse announcmentResponse)
        {
            var announcments = announcmentResponse.Result;

            // An empty page shows the "no favorites" view only when no earlier page filled the list.
            if (announcments.Count() > 0)
            {
                foreach (var item in announcments)
                {
                    string CreatedOn = item.CreatedOn;
                    // CreatedOn must hold at least two space-separated parts, or the index-1
                    // lookup throws; for "a b c", Day is "a", DayName "b" and MonthName "c", and
                    // with only two parts MonthName equals DayName.
                    item.Day = CreatedOn.Split(new char[] { ' ' })[0];
                    item.DayName = CreatedOn.Split(new char[] { ' ' })[1];
                    item.MonthName = CreatedOn.Substring(CreatedOn.LastIndexOf(' ') + 1);

                    var descriptionToPlainText = item.DescriptionToPlainText;
                    if (descriptionToPlainText.Length > 150)
                    {
                        item.DescriptionToPlainText = CutShortDescriptionToPlainText(descriptionToPlainText);
                    }
                    else
                    {
                        // Shorter descriptions are padded with a run of trailing spaces instead of
                        // being cut.
                        item.DescriptionToPlainText = item.DescriptionToPlainText + "                                                                                                                                                                                                              ";
                    }

                    resultList.Add(item);
                }

                // Shown while pages come full (25 items), so a shorter last page hides it.
                LoadMoreButton.IsVisible = announcments.Count() >= 25;
            }
            else
            {
                LoadMoreButton.IsVisible = false;
                NoFavoritesStackLayout.IsVisible = resultList.Count() == 0;
            }

            LoadingIndicator.IsRunning = false;
        }

        private void SetListViewClickMethod()
        {
            MainListView.ItemTapped += (sender, args) =>
            {
                var item = args.Item as AnnouncmentObject;
                Navigation.PushAsync(new AnnouncmentDetailPage(item, 0));

                var lw = (ListView)sender;
                lw.SelectedItem = null;
            };
        }

        #region FontSize

        private Command sizeDecreaseCommand { get; set; }
        public Command SizeDecreaseCommand
        {
            get { return sizeDecreaseCommand ?? (sizeDecreaseCommand = new Command(async () => await ExecuteSizeDecreaseCommand())); }
        }

        public async Task ExecuteSizeDecreaseCommand()
        {
            // Each item above 13 drops by 3, so 16 becomes 13 and then stops, while 15 becomes 12.
            // Settings.FontSize ends up holding the size of the last item changed, and nothing
            // changes once every item is at 13 or below.
            var items = (ObservableCollection<AnnouncmentObject>)MainListView.ItemsSource;

            foreach (var announcment in items)
            {
                if (announcment.FontSize > 13)
                {
                    announcment.FontSize = announcment.FontSize - 3;
                    Settings.FontSize = announcment.FontSize;
                }
            }
        }

        private Command sizeIncreaseCommand { get; set; }
        public Command SizeIncreaseCommand
        {
            get { return sizeIncreaseCommand ?? (sizeIncreaseCommand = new Command(async () => await ExecuteSizeIncreaseCommand())); }
        }

        public async Task ExecuteSizeIncreaseCommand()
        {
            // Mirror of the decrease: sizes below 30 rise by 3, so 27 becomes 30 and 29 becomes
            // 32, and neither grows further.
            var items = (ObservableCollection<AnnouncmentObject>)MainListView.ItemsSource;

            foreach (var announcment in items)
            {
                if (announcment.FontSize < 30)
                {
                    announcment.FontSize = announcment.FontSize + 3;
                    Settings.FontSize = announcment.FontSize;
                }
            }
        }

        #endregion

        #region HandleButtonClicks

        public async void SetItemFavorite(object sender, EventArgs e)
        {
            // Raised from a context menu item whose CommandParameter carries the row's
            // announcement.
            var menuItem = (MenuItem)sender;
            var announcmentObject = menuItem.CommandParameter as AnnouncmentObject;

            var isFavoriteRemoved = await SetAnnouncmentFavoriteDetail(announcmentObject.Id);

            if (isFavoriteRemoved == true)
            {
                RemoveItemFromFavoritesList(announcmentObject.Id);
            }
            // The indicator started inside SetAnnouncmentFavoriteDetail is stopped here, whatever
            // the result.
            LoadingIndicator.IsRunning = false;

        }

        private async Task<bool> SetAnnouncmentFavoriteDetail(int announcmentObjectId)
        {
            LoadingIndicator.IsRunning = true;
            favoriteAnnouncmentDTO.DeviceCode = DeviceCode;
            favoriteAnnouncmentDTO.MessageId = announcmentObjectId;
            // Status false asks the service to unmark the announcement for this device.
            favoriteAnnouncmentDTO.Status = false;

            var setFavoriteResult = await announcmentService.SetFavoriteAnnouncment(favoriteAnnouncmentDTO);

            // No response counts as a failure, and the caller stops the indicator.
            return setFavoriteResult != null && setFavoriteResult.Result.Success;
        }

        private void RemoveItemFromFavoritesList(int itemId)
        {
            // If the id is no longer in the list, FirstOrDefault yields null and Remove finds
            // nothing to remove.
            var itemToRemove = resultList.FirstOrDefault(x => x.Id == itemId);
            resultList.Remove(itemToRemove);

            // Emptying the list this way brings back the no-favorites view.
            if (resultList.Count() == 0)
            {
                NoFavoritesStackLayout.IsVisible = true;
            }
        }

        private async void LoadMoreButtonClickedAsync(object sender, EventArgs e)
        {
            LoadingIndicator.IsRunning = true;
            // The counter is raised before the request; a failed request lowers it again, so the
            // next tap asks for the same page.
            pageIndexCounter++;
            searchAnnouncmentDTO.PageIndex = pageIndexCounter;

            await GetAllAnnouncmentsAsync(searchAnnouncmentDTO);
        }

        private async void ShareImageClicked(object sender, EventArgs e)
        {
            // The tapped image's BindingContext is the row's announcement; the shared text is its
            // title and URL separated by a space.
            var itemToShare = (AnnouncmentObject)((Image)sender).BindingContext;

            string shareAnouncment = itemToShare.Title + " " + itemToShare.Url;

            var shareMessage = new ShareMessage()
            {
                Text = shareAnouncment
            };

            await CrossShare.Current.Share(shareMessage);
        }

        private async void FavoriteImageClicked(object sender, EventArgs e)
        {
            // Same removal path as SetItemFavorite, started from the row's favorite image instead
            // of a menu item.
            LoadingIndicator.IsRunning = true;
            var image = (Image)sender;
            var announcmentToSave = (AnnouncmentObject)image.BindingContext;

            var isFavoriteRemoved = await SetAnnouncmentFavoriteDetail(announcmentToSave.Id);

            if (isFavoriteRemoved == true)
            {
                RemoveItemFromFavoritesList(announcmentToSave.Id);
            }

            LoadingIndicator.IsRunning = false;
        }

        #endregion
    }
}
