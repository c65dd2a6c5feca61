/*
 * Shows a paged list of announcements fetched from AnnouncmentsServices, with filtering,
 * pull-to-refresh, load-more, favorites, sharing and per-item font sizing. searchAnnouncmentDTO is
 * the single query object: the constructor fills it, and filter messages, load-more and refresh
 * change it before each fetch. Each response goes through SetListItem, which formats every item
 * and appends it to announcmentItems, the view model's collection bound to MainListView.
 * SetListItemFavoriteType writes favorite changes back into the matching list item, whether they
 * were made here or reported by the detail page through MessagingCenter.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using ZalnoRa.CustomControls;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.Models;
using ZalnoRa.ObjectClasses;
using ZalnoRa.Resources;
using ZalnoRa.ServiceClients;
using ZalnoRa.Utils;
using ZalnoRa.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
    public partial class AnnouncmentsPage : MelritorContentPage
    {
        private AnnouncmentsServices announcmentsService;
        private UserServices userService;
        /// <summary>
        /// Same instance as announcmentViewModel.Items. SetListItem appends to it and full reloads
        /// clear it, so it holds every page loaded since the last reload.
        /// </summary>
        private ObservableCollection<AnnouncmentObject> announcmentItems;
        private AnnouncmentViewModel announcmentViewModel;

        private SearchAnnouncmentDTO searchAnnouncmentDTO;
        /// <summary>
        /// Holds the last response received; every fetch overwrites it.
        /// </summary>
        private SearchAnnouncmentResponse announcmentsList;
        /// <summary>
        /// Kept between favorite calls and rebuilt only when Settings.DeviceCode is non-blank.
        /// </summary>
        private FavoriteAnnouncmentDTO favoriteAnnoucmentDTO;

        /// <summary>
        /// Zero-based page being requested. Load-more increments it, while a filter or a
        /// pull-to-refresh sets it back to 0.
        /// </summary>
        private int pageIndexCounter;
        /// <summary>
        /// Announcement to open on the first appearance; it stays 0 unless the constructor receives
        /// a positive id.
        /// </summary>
        private int _announcmentId;

        private string deviceModel;
        private DevicePlatform platform;

        public AnnouncmentsPage(int? announcmentId = 0)
        {
            // A null, zero or negative id leaves _announcmentId at 0, so OnAppearing opens no
            // detail page.
            if (announcmentId.HasValue && announcmentId.Value > 0)
            {
                _announcmentId = announcmentId.Value;
            }

            InitializeComponent();

            platform = DeviceInfo.Platform;
            deviceModel = DeviceInfo.Model;

            navbarGrid.HeightRequest = 70;

            if (platform == DevicePlatform.iOS)
            {
                deviceModel = deviceModel.ToLower();
                if (deviceModel.Contains("iphone"))
                {
                    if (Convert.ToDouble(deviceModel.ToLower().Replace("iphone", ""), System.Globalization.CultureInfo.InvariantCulture) > 102)
                    {
                        navbarGrid.HeightRequest = 100;
                        secretGrid.IsVisible = true;
                        secretGrid.HeightRequest = 30;
                    }
                }
            }
            SizeDecreaseButton.Command = SizeIncreaseCommand;
            SizeDecreaseButton.Command = SizeDecreaseCommand;

            // announcmentItems must be taken from the view model before any fetch, because
            // SetListItem adds to it.
            announcmentViewModel = new AnnouncmentViewModel();
            announcmentItems = announcmentViewModel.Items;

            announcmentsService = new AnnouncmentsServices();
            userService = new UserServices();

            searchAnnouncmentDTO = new SearchAnnouncmentDTO();

            // The DTO has to be filled before the first fetch. That fetch is not awaited, so the
            // constructor goes on while the request runs.
            InitializeSearchAnnouncmentDTO();
            GetAllAnnouncmentsAsync(searchAnnouncmentDTO, false);

            // Replaces the category and group id lists, sets IsSpecificOption and clears the list
            // before requesting the page directly from the service. A null response only turns the
            // indicator off and leaves the list empty.
            MessagingCenter.Subscribe<FilterMessagesPage, FilterListsObject>(this, "AnnouncmentsFiltered", async (sender, arg) =>
            {
                SetActivityIndicator(true);
                announcmentItems.Clear();

                searchAnnouncmentDTO.IsSpecificOption = true;
                searchAnnouncmentDTO.NotificationCategoryIds = arg.notificationCategoryIDs;
                searchAnnouncmentDTO.NotificationGroupIds = arg.notificationGroupIDs;

                // A filter starts again from the first page.
                pageIndexCounter = 0;
                searchAnnouncmentDTO.PageIndex = pageIndexCounter;
                announcmentsList = await announcmentsService.GetAnnouncments(searchAnnouncmentDTO);
                if (announcmentsList != null)
                {
                    Device.BeginInvokeOnMainThread(delegate
                    {
                        SetListItem(announcmentsList);
                    });
                }
                else
                {
                    SetActivityIndicator(false);
                }
            });

            // The detail page reports an item's favorite state under this message. Only the local
            // item with the same Id changes, and no service call is made.
            MessagingCenter.Subscribe<AnnouncmentDetailPage, AnnouncmentObject>(this, "IsItemStilFavorite", (sender, arg) =>
            {
                SetListItemFavoriteType(arg.Id, arg.IsFavorite);
            });

            // The indicator stays on until a fetch finishes and calls SetActivityIndicator(false).
            SetActivityIndicator(true);
        }

        protected override async void OnAppearing()
        {
            // This runs on every appearance. When offline, only an alert is shown, with no detail
            // push and no log entry.
            if (InternetConnectionHelper.IsInternetConnected())
            {
                if (_announcmentId > 0)
                {
                    NavigationPage.SetBackButtonTitle(this, AppResources.NavigateBack);
                    await Navigation.PushAsync(new AnnouncmentDetailPage(new AnnouncmentObject(), _announcmentId));
                    // The pending id is cleared after the push so that coming back from the detail
                    // page does not open it again.
                    _announcmentId = 0;
                }
                MobileLogActionInsert();
            }
            else
            {
                await DisplayAlert(AppResources.Error, AppResources.PleaseCheckYourInternerConnection, AppResources.Ok);
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // When Settings.IsNotification is set, the flag is cleared and the stack is popped to
            // its root. Returning true stops the default back handling from also popping this
            // page.
            if (Settings.IsNotification)
            {
                Settings.IsNotification = false;
                Navigation.PopToRootAsync();
                return true;
            }
            return base.OnBackButtonPressed();
        }

        private Command sizeDecreaseCommand { get; set; }

        /// <summary>
        /// The command is created on first access and then cached in the backing property;
        /// SizeIncreaseCommand works the same way.
        /// </summary>
        public Command SizeDecreaseCommand
        {
            get
            {
                return sizeDecreaseCommand ??
                    (sizeDecreaseCommand = new Command(async () => await ExecuteSizeDecreaseCommand()));
            }
        }

        /// <summary>
        /// Every item above 13 shrinks by 3, for example 19 → 16 → 13 over two runs, after which it
        /// stays at 13. Settings.FontSize keeps the size of the last item changed. ItemsSource must
        /// already be set, which SetListItem does.
        /// </summary>
        public async Task ExecuteSizeDecreaseCommand()
        {
            foreach (AnnouncmentObject announcment in MainListView.ItemsSource)
            {
                if (announcment.FontSize > 13)
                {
                    announcment.FontSize -= 3;
                    Settings.FontSize = announcment.FontSize;
                }
            }
        }

        private Command sizeIncreaseCommand { get; set; }

        public Command SizeIncreaseCommand
        {
            get
            {
                return sizeIncreaseCommand ??
                    (sizeIncreaseCommand = new Command(async () => await ExecuteSizeIncreaseCommand()));
            }
        }

        /// <summary>
        /// Every item below 30 grows by 3, for example 24 → 27 → 30, and then stops. Each changed
        /// item also sets HeightRequest to one more than the list's current Height.
        /// </summary>
        public async Task ExecuteSizeIncreaseCommand()
        {
            foreach (AnnouncmentObject announcment in MainListView.ItemsSource)
            {
                if (announcment.FontSize < 30)
                {
                    announcment.FontSize += 3;
                    Settings.FontSize = announcment.FontSize;
                    MainListView.HeightRequest = MainListView.Height + 1;
                }
            }
        }

        private void InitializeNavBarDetails()
        {
            NavigationPage.SetBackButtonTitle(this, AppResources.NavigateBack);

            ToolbarItem displaySearchPage = new ToolbarItem();
            displaySearchPage.Icon = "search.png";
            displaySearchPage.Clicked += SearchItemClicked;
        }

        /// <summary>
        /// Grows only the font of the item bound to this button by 3, without the limit of 30 that
        /// the increase command applies.
        /// </summary>
        public void MyButton_Clicked(object sender, EventArgs args)
        {
            ((AnnouncmentObject)((Button)sender).BindingContext).FontSize += 3;
        }

        private void InitializeSearchAnnouncmentDTO()
        {
            // DeviceCode is sent as Settings.DeviceCode and Settings.PublicKey joined by "_", the
            // same form the log and favorite requests use. When Settings.DeviceCode is blank, the
            // DTO's DeviceCode is left unset.
            if (!string.IsNullOrWhiteSpace(Settings.DeviceCode))
            {
                searchAnnouncmentDTO.DeviceCode = Settings.DeviceCode + "_" + Settings.PublicKey;
            }
            searchAnnouncmentDTO.SearchName = "";
            searchAnnouncmentDTO.PageIndex = 0;
            searchAnnouncmentDTO.PageSize = 15;
        }

        /// <summary>
        /// Shared fetch: a false isLoadMoreButton replaces the list and a true one appends the new
        /// page. Titles are upper-cased here and again in SetListItem. A null response leaves the
        /// list untouched.
        /// </summary>
        private async Task GetAllAnnouncmentsAsync(SearchAnnouncmentDTO searchAnnoucmentDTO, bool isLoadMoreButton)
        {
            announcmentsList = await announcmentsService.GetAnnouncments(searchAnnoucmentDTO);
            announcmentsList?.Result?.ForEach(x => x.Title = x.Title.ToUpper());

            if (announcmentsList != null)
            {
                if (!isLoadMoreButton)
                {
                    if (announcmentItems.Count > 0)
                    {
                        // ItemsSource is detached before clearing, and SetListItem attaches it
                        // again.
                        MainListView.ItemsSource = null;
                        announcmentItems.Clear();
                    }
                }

                // SetListItem updates bound views, so it is posted to the main thread. The
                // indicator line below can therefore run before it.
                Device.BeginInvokeOnMainThread(delegate
                {
                    SetListItem(announcmentsList);
                });
            }
            SetActivityIndicator(false);
        }

        private async void MobileLogActionInsert()
        {
            // Logs a visit to the "announcements" menu, and only when Settings.DeviceCode is
            // non-blank.
            if (!string.IsNullOrWhiteSpace(Settings.DeviceCode))
            {
                MenuItemLogModel menuItemLog = new MenuItemLogModel()
                {
                    DeviceCode = Settings.DeviceCode + "_" + Settings.PublicKey,
                    MenuSystemName = "announcements"
                };
                await userService.MobileLogActionInsert(menuItemLog);
            }
        }

        private string CutShortDescriptionToPlainText(string DescriptionToPlainText)
        {
            // Only called for descriptions longer than 70 characters, so Substring(0, 65) stays in
            // range. A 100-character text becomes 65 characters plus "...", 68 in all.
            return DescriptionToPlainText.Substring(0, 65) + "...";
        }

        private void SetListItem(SearchAnnouncmentResponse announcmentResponse)
        {
            var announcmentResult = announcmentResponse.Result;

            // A null or empty Result changes nothing except turning the indicator off, and
            // LoadMoreStack keeps its current visibility.
            if (announcmentResult != null)
            {
                if (announcmentResult.Count > 0)
                {
                    foreach (var itemObject in announcmentResult)
                    {
                        // Formatify date label for listview
                        string[] dayValues = itemObject.CreatedOn.Split(' ');
                        // CreatedOn is split on spaces. For "A B C", Day is "A", DayName is "B"
                        // and MonthName is "C", the text after the last space. A value with no
                        // space throws IndexOutOfRangeException at DayName.
                        itemObject.Day = dayValues[0];
                        itemObject.DayName = dayValues[1];
                        itemObject.MonthName = itemObject.CreatedOn.Substring(itemObject.CreatedOn.LastIndexOf(' ') + 1);

                        itemObject.Title = itemObject.Title.ToUpperInvariant();

                        // Unread items are bold. Tapping or favoriting an item sets it back to
                        // None.
                        itemObject.FontAttribute = !itemObject.IsRead ? FontAttributes.Bold : FontAttributes.None;
                        itemObject.IsFavoriteText = itemObject.IsFavorite ?
                            AppResources.RemoveFromFavorites : AppResources.AddToFavorites;
                        // Favorites get favorite_rv2.png and other items favorite_rv1.png.
                        // SetListItemFavoriteType uses the same mapping, so both must stay in
                        // step.
                        itemObject.IsFavoriteImage = string.Format("favorite_rv{0}.png", itemObject.IsFavorite ? 2 : 1);

                        string descriptionToPlainText = itemObject.DescriptionToPlainText;
                        // Text over 70 characters is cut to 65 plus "..." before line breaks
                        // become spaces. Shorter text keeps its length, has its line breaks turned
                        // into spaces and is padded with a long run of spaces.
                        if (descriptionToPlainText.Length > 70)
                        {
                            itemObject.DescriptionToPlainText = CutShortDescriptionToPlainText(descriptionToPlainText).Replace("\n", " ").Replace("\r", " ");
                        }
                        else
                        {
                            itemObject.DescriptionToPlainText = itemObject.DescriptionToPlainText
                            .Replace("\n", " ").Replace("\r", " ")
                            + "                                                                                                                                                                                                              ";
                        }
                        announcmentItems.Add(itemObject);
                    }
                    MainListView.ItemsSource = announcmentItems;

                    // After any page that has items, the load-more row is shown and any running
                    // refresh animation is stopped.
                    LoadMoreStack.IsVisible = true;
                    MainListView.IsRefreshing = false;
                }
            }
            SetActivityIndicator(false);
        }

        private async void SearchItemClicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new SearchPage());
        }

        private async void LoadMoreButtonClickedAsync(object sender, EventArgs e)
        {
            SetActivityIndicator(true);
            // Moves to the next page and fetches it in append mode, so earlier pages stay in the
            // list.
            pageIndexCounter++;
            searchAnnouncmentDTO.PageIndex = pageIndexCounter;
            await GetAllAnnouncmentsAsync(searchAnnouncmentDTO, true);
        }

        private async void ListViewPullToRefreshAsync(object sender, EventArgs e)
        {
            // Starts again from page 0 in replace mode and keeps any filter already set in
            // searchAnnouncmentDTO. LoadMoreStack stays hidden unless the new page has items,
            // because only SetListItem shows it again.
            pageIndexCounter = 0;
            searchAnnouncmentDTO.PageIndex = pageIndexCounter;

            LoadMoreStack.IsVisible = false;
            await GetAllAnnouncmentsAsync(searchAnnouncmentDTO, false);
            MainListView.IsRefreshing = false;
        }

        private void SetListViewClickMethod()
        {
            // Tapping a row removes its bold style, opens its detail page and clears the
            // selection.
            MainListView.ItemTapped += (sender, args) =>
            {
                AnnouncmentObject announcmentObject = args.Item as AnnouncmentObject;
                announcmentObject.FontAttribute = FontAttributes.None;
                Navigation.PushAsync(new AnnouncmentDetailPage(announcmentObject));
                ((ListView)sender).SelectedItem = null;
            };
        }

        public async void SetItemFavorite(object sender, EventArgs e)
        {
            var item = (MenuItem)sender;
            AnnouncmentObject announcmentObject = item.CommandParameter as AnnouncmentObject;

            // Toggles the favorite of the context menu's announcement. Local state changes only
            // when the service reports success, and a successful add also removes the bold style.
            if (announcmentObject.IsFavorite)
            {
                bool isFavoriteRemoved = await SetAnnouncmentFavoriteDetail(false, announcmentObject.Id);
                SetActivityIndicator(false);
                if (isFavoriteRemoved)
                {
                    SetListItemFavoriteType(announcmentObject.Id, false);
                }
            }
            else
            {
                bool isFavoriteAdded = await SetAnnouncmentFavoriteDetail(true, announcmentObject.Id);
                SetActivityIndicator(false);
                if (isFavoriteAdded)
                {
                    announcmentObject.FontAttribute = FontAttributes.None;
                    SetListItemFavoriteType(announcmentObject.Id, true);
                }
            }
        }

        private async Task<bool> SetAnnouncmentFavoriteDetail(bool favoriteType, int announcmentObjectId)
        {
            // Turns the indicator on, and the callers turn it off. A new DTO is built only when
            // Settings.DeviceCode is set; otherwise the field keeps the DTO from an earlier call,
            // or null before any call. Returns result.Result.Success.
            SetActivityIndicator(true);
            if (!string.IsNullOrWhiteSpace(Settings.DeviceCode))
            {
                string deviceCode = Settings.DeviceCode + "_" + Settings.PublicKey;

                favoriteAnnoucmentDTO = new FavoriteAnnouncmentDTO()
                {
                    DeviceCode = deviceCode,
                    MessageId = announcmentObjectId,
                    Status = favoriteType,
                };
            }
            var result = await announcmentsService.SetFavoriteAnnouncment(favoriteAnnoucmentDTO);
            if (result.Result.Success)
            {
                return true;
            }
            return false;
        }

        private void SetListItemFavoriteType(int itemId, bool isFavorite)
        {
            // Only the first item with the given Id is updated. An Id that is not among the loaded
            // items is ignored.
            var item = announcmentItems.Where(x => x.Id == itemId).FirstOrDefault();
            if (item != null)
            {
                item.IsFavorite = isFavorite;
                item.IsFavoriteText = item.IsFavorite ? AppResources.RemoveFromFavorites : AppResources.AddToFavorites;
                item.IsFavoriteImage = string.Format("favorite_rv{0}.png", item.IsFavorite ? 2 : 1);
            }
        }

        private async void FilterButtonClicked(object sender, EventArgs e)
        {
            // Hides load-more before the filter page opens. The constructor's
            // "AnnouncmentsFiltered" subscription reloads the list when that message arrives.
            LoadMoreStack.IsVisible = false;

            await Navigation.PushAsync(new FilterMessagesPage());
        }

        private async void ShareImageClicked(object sender, EventArgs e)
        {
            AnnouncmentObject announcmentObject = (AnnouncmentObject)(sender as Image).BindingContext;
            // Shares the title and Url joined by a space through Plugin.Share.
            string text = announcmentObject.Title + " " + announcmentObject.Url;
            var message = new Plugin.Share.Abstractions.ShareMessage { Text = text };
            await Plugin.Share.CrossShare.Current.Share(message);
        }

        private async void FavoriteImageClicked(object sender, EventArgs e)
        {
            // Same toggle as SetItemFavorite, but for taps on the favorite image, whose
            // BindingContext is the item.
            Image image = (Image)sender;
            AnnouncmentObject announcmentObject = (AnnouncmentObject)image.BindingContext;

            if (announcmentObject.IsFavorite)
            {
                bool isFavoriteRemoved = await SetAnnouncmentFavoriteDetail(false, announcmentObject.Id);
                SetActivityIndicator(false);
                if (isFavoriteRemoved)
                {
                    SetListItemFavoriteType(announcmentObject.Id, false);
                }
            }
            else
            {
                bool isFavoriteAdded = await SetAnnouncmentFavoriteDetail(true, announcmentObject.Id);
                SetActivityIndicator(false);
                if (isFavoriteAdded)
                {
                    announcmentObject.FontAttribute = FontAttributes.None;
                    SetListItemFavoriteType(announcmentObject.Id, true);
                }
            }
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Row tap through a gesture on the item's StackLayout. It takes the same steps as the
            // ItemTapped handler in SetListViewClickMethod.
            AnnouncmentObject announcmentObject = (sender as StackLayout).BindingContext as AnnouncmentObject;
            announcmentObject.FontAttribute = FontAttributes.None;
            Navigation.PushAsync(new AnnouncmentDetailPage(announcmentObject));
            MainListView.SelectedItem = null;
        }

        private void SetActivityIndicator(bool state)
        {
            // A single flag sets enabled, visible and running together.
            LoadingIndicator.IsEnabled = LoadingIndicator.IsVisible = LoadingIndicator.IsRunning = state;
        }

        private void CustomNavigationBack_Clicked(object sender, EventArgs e)
        {
            // When Settings.MessageIdTemp is positive, it is reset and the app's MainPage is
            // replaced by a new NavigationPage rooted at MasterMainPage, which discards the
            // current stack. Otherwise this page is popped.
            if (Settings.MessageIdTemp > 0)
            {
                Settings.MessageIdTemp = 0;
                var application = Application.Current;
                NavigationPage navigationPage = new NavigationPage(new MasterMainPage());
                navigationPage.BackgroundColor = Color.FromHex("#1A1E83");
                navigationPage.BarTextColor = Color.FromHex("#FFFFFF");
                application.MainPage = navigationPage;
            }
            else
            {
                Navigation.PopAsync();
            }
        }

        /// <summary>
        /// These button handlers run the same logic as the size commands.
        /// </summary>
        private async void SizeIncreaseButton_Clicked(object sender, EventArgs e)
        {
            await ExecuteSizeIncreaseCommand();
        }

        private async void SizeDecreaseButton_Clicked(object sender, EventArgs e)
        {
            await ExecuteSizeDecreaseCommand();
        }
    }
}
