/*
 * Runs an announcement search from a search bar and shows the results in a list view, where each
 * item can be opened, shared or marked as a favorite. Typing three or more characters, or pressing
 * the search button, sends one shared search DTO to the announcements service; the reply is turned
 * into display fields and copied into the bound collection. Because a search awaits the network,
 * the text searched is checked against the bar's current text before any result is shown, so only
 * the reply for the current text fills the list. Favorite taps call the service first and change
 * the item's icon and text only when the server reports success.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using ZalnoRa.CustomControls;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.Helpers;
using ZalnoRa.Models;
using ZalnoRa.Resources;
using ZalnoRa.ServiceClients;
using ZalnoRa.Utils;
using ZalnoRa.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
    public partial class SearchPage : MelritorContentPage
    {
        AnnouncmentsServices announcmentsService;
        UserServices userService;

        ObservableCollection<AnnouncmentObject> announcmentItems;

        AnnouncmentViewModel announcmentViewModel;

        /// <summary>
        /// One DTO is built in the constructor and reused by every search; only SearchName changes
        /// between requests.
        /// </summary>
        SearchAnnouncmentDTO searchAnnouncmentDTO;
        SearchAnnouncmentResponse announcmentsResponse;

        FavoriteAnnouncmentDTO favoriteAnnoucmentDTO;

        public SearchPage()
        {
            InitializeComponent();

            announcmentViewModel = new AnnouncmentViewModel();
            announcmentsService = new AnnouncmentsServices();
            userService = new UserServices();
            searchAnnouncmentDTO = new SearchAnnouncmentDTO();

            InitializeSearchAnnouncmentDTO();
            SetListViewClickMethod();

            // The collection is taken from the view model once; every later clear and fill goes
            // through this field.
            announcmentItems = announcmentViewModel.Items;

            //Helper method Used For Set UI - IOS
            Helper.InitializeSearchBar(AnnouncmentSearchBar);
        }

        //Search Click Event
        async void SearchButtonPressed(object sender, EventArgs e)
        {
            // Unlike a text change, this path has no three-character minimum and does not start
            // the loading indicator.
            searchAnnouncmentDTO.SearchName = AnnouncmentSearchBar.Text;
            await GetAllAnnouncmentsAsync(searchAnnouncmentDTO);
        }

        void InitializeSearchAnnouncmentDTO()
        {
            // The device code sent to the server is the stored device code and public key joined
            // by an underscore.
            searchAnnouncmentDTO.DeviceCode = Settings.DeviceCode + "_" + Settings.PublicKey;
            searchAnnouncmentDTO.SearchName = "";
            // PageIndex is not changed anywhere on this page, so each search asks for the first
            // page of 25 results.
            searchAnnouncmentDTO.PageIndex = 0;
            searchAnnouncmentDTO.PageSize = 25;
        }

        async void SearchTextChanged(object sender, EventArgs e)
        {
            // Whitespace-only text never searches; otherwise at least three characters are needed,
            // so "ab" clears the list and "abc" starts a search.
            if (!string.IsNullOrWhiteSpace(AnnouncmentSearchBar.Text) && AnnouncmentSearchBar.Text.Length >= 3)
            {
                LoadingIndicator.IsRunning = true;
                searchAnnouncmentDTO.SearchName = AnnouncmentSearchBar.Text;
                await GetAllAnnouncmentsAsync(searchAnnouncmentDTO);
            }
            else
            {
                // The list is cleared only while it is still bound, so each further short
                // keystroke only stops the indicator of a search still running.
                LoadingIndicator.IsRunning = false;
                if (AnnouncmentListView.BindingContext != null)
                {
                    AnnouncmentListView.BindingContext = null;
                    announcmentItems.Clear();
                }
            }
        }

        async Task GetAllAnnouncmentsAsync(SearchAnnouncmentDTO searchAnnoucmentDTO)
        {
            if (InternetConnectionHelper.IsInternetConnected())
            {
                // The text is read before the await because the shared DTO's SearchName can be
                // overwritten by a later keystroke while the request is running.
                string searchName = searchAnnoucmentDTO.SearchName;
                announcmentsResponse = await announcmentsService.GetAnnouncments(searchAnnoucmentDTO);
                // A reply for a text that has changed since is dropped; the newer text has its own
                // search, or has cleared the list.
                if (searchName != AnnouncmentSearchBar.Text) return;

                // A null reply or a null Result both lead to the error alert, which then shows the
                // reply's Message, or nothing when the reply itself is null.
                if (announcmentsResponse != null && announcmentsResponse.Result != null)
                {
                    List<AnnouncmentObject> announcmentsObjectList = announcmentsResponse.Result;

                    // An empty result clears the list and leaves it unbound, the same state a
                    // too-short search text leaves behind.
                    if (announcmentsObjectList.Count == 0)
                    {
                        AnnouncmentListView.BindingContext = null;
                        announcmentItems.Clear();
                    }
                    else
                    {
                        // The list view stays unbound while the collection is emptied and
                        // refilled, and is bound again only after every item has been added.
                        AnnouncmentListView.BindingContext = null;
                        announcmentItems.Clear();

                        foreach (var item in announcmentsObjectList)
                        {
                            string createdOnString = item.CreatedOn;
                            if (createdOnString != null && !string.IsNullOrEmpty(createdOnString))
                            {
                                // CreatedOn is split on spaces: for "A B C" Day becomes "A",
                                // DayName "B" and MonthName "C", the text after the last space;
                                // any extra middle tokens are not used.
                                item.Day = createdOnString.Split(' ')[0];
                                item.DayName = createdOnString.Split(' ')[1];
                                item.MonthName = createdOnString.Substring(createdOnString.LastIndexOf(' ') + 1);
                            }
                            // Unread items are shown in bold and read items in the normal weight.
                            if (item.IsRead)
                            {
                                item.FontAttribute = FontAttributes.None;
                            }
                            else
                            {
                                item.FontAttribute = FontAttributes.Bold;
                            }
                            // These text and image values are the same pair that
                            // SetListItemFavoriteType sets when a favorite changes later.
                            if (item.IsFavorite)
                            {
                                item.IsFavoriteText = AppResources.RemoveFromFavorites;
                                item.IsFavoriteImage = "favorite_rv2.png";
                            }
                            else
                            {
                                item.IsFavoriteText = AppResources.AddToFavorites;
                                item.IsFavoriteImage = "favorite_rv1.png";
                            }
                            string itemPlainDescription = item.DescriptionToPlainText;
                            // Descriptions longer than 70 characters are cut to 65 characters plus
                            // "..."; shorter ones keep their full text with a run of spaces
                            // appended. Line breaks become spaces in both cases.
                            if (itemPlainDescription.Length > 70)
                            {
                                item.DescriptionToPlainText = CutShortDescriptionToPlainText(itemPlainDescription).Replace("\n", " ").Replace("\r", " ");
                            }
                            else
                            {
                                item.DescriptionToPlainText = item.DescriptionToPlainText.Replace("\n", " ").Replace("\r", " ") + "                                                                                                                                                                                                              ";
                            }

                            announcmentItems.Add(item);
                        }

                        AnnouncmentListView.BindingContext = announcmentItems;
                    }

                    LoadingIndicator.IsRunning = false;
                }
                else
                {
                    await DisplayAlert(AppResources.Error, announcmentsResponse?.Message, AppResources.Ok);
                    LoadingIndicator.IsRunning = false;
                }
            }
            else
            {
                LoadingIndicator.IsRunning = false;
                await DisplayAlert(AppResources.Error, AppResources.PleaseCheckYourInternerConnection, AppResources.Ok);
            }
        }

        string CutShortDescriptionToPlainText(string DescriptionToPlainText)
        {
            // The caller only passes text longer than 70 characters, so taking 65 never goes past
            // the end; a 100-character text becomes 68 characters.
            return DescriptionToPlainText.Substring(0, 65) + "...";
        }

        // Share Image Click Event
        async void ShareImageClicked(object sender, EventArgs e)
        {
            Image img = (Image)sender;
            var item = (AnnouncmentObject)img.BindingContext;

            // The shared text is the item's title and its URL, separated by one space.
            string message = item.Title + " " + item.Url;

            var shareMessage = new Plugin.Share.Abstractions.ShareMessage { Text = message };
            await Plugin.Share.CrossShare.Current.Share(shareMessage);
        }

        // Favorite Image Click Event
        async void FavoriteImageClicked(object sender, EventArgs e)
        {
            Image img = (Image)sender;
            // The tapped image's binding context is the list item it belongs to, which supplies
            // the announcement Id.
            var item = (AnnouncmentObject)img.BindingContext;

            if (item.IsFavorite == false)
            {
                // SetAnnouncmentFavoriteDetail starts the indicator only when it reaches the
                // network, so it is stopped here after every outcome.
                var isSetFavorite = await SetAnnouncmentFavoriteDetail(true, item.Id);

                LoadingIndicator.IsRunning = false;

                if (isSetFavorite)
                {
                    // Marking an item as a favorite also drops its bold, the same way opening it
                    // does.
                    item.FontAttribute = FontAttributes.None;
                    SetListItemFavoriteType(item.Id, true);
                }
            }
            else
            {
                var isSetFavorite = await SetAnnouncmentFavoriteDetail(false, item.Id);

                LoadingIndicator.IsRunning = false;

                if (isSetFavorite)
                {
                    SetListItemFavoriteType(item.Id, false);
                }
            }
        }

        void SetListItemFavoriteType(int itemId, bool isFavorite)
        {
            // The item is looked up by Id in the current collection; if a newer search has
            // replaced the list meanwhile and the Id is gone, nothing changes.
            var item = announcmentItems.FirstOrDefault(x => x.Id == itemId);
            if (item != null)
            {
                item.IsFavorite = isFavorite;
                if (isFavorite)
                {
                    item.IsFavoriteText = AppResources.RemoveFromFavorites;
                    item.IsFavoriteImage = "favorite_rv2.png";
                }
                else
                {
                    item.IsFavoriteText = AppResources.AddToFavorites;
                    item.IsFavoriteImage = "favorite_rv1.png";
                }
            }
        }

        /// <summary>
        /// The result is false when there is no connection or no Result, each case after an alert;
        /// otherwise it is the Success flag from the server.
        /// </summary>
        async Task<bool> SetAnnouncmentFavoriteDetail(bool favoriteType, int announcmentObjectId)
        {
            if (InternetConnectionHelper.IsInternetConnected())
            {
                LoadingIndicator.IsRunning = true;

                favoriteAnnoucmentDTO = new FavoriteAnnouncmentDTO();
                favoriteAnnoucmentDTO.DeviceCode = Settings.DeviceCode + "_" + Settings.PublicKey;
                favoriteAnnoucmentDTO.MessageId = announcmentObjectId;
                // Status carries the requested state, true to add the favorite and false to remove
                // it.
                favoriteAnnoucmentDTO.Status = favoriteType;

                FavoriteAnnouncmentResponse announcmentDetail = await announcmentsService.SetFavoriteAnnouncment(favoriteAnnoucmentDTO);

                if (announcmentDetail.Result != null)
                {
                    return announcmentDetail.Result.Success;
                }
                else
                {
                    await DisplayAlert(AppResources.Error, announcmentDetail.Message, AppResources.Ok);
                    return false;
                }
            }
            else
            {
                await DisplayAlert(AppResources.Error, AppResources.PleaseCheckYourInternerConnection, AppResources.Ok);
                return false;
            }
        }

        void SetListViewClickMethod()
        {
            AnnouncmentListView.ItemTapped += (object sender, ItemTappedEventArgs args) =>
            {
                AnnouncmentObject tappedAnnoucmentObject = args.Item as AnnouncmentObject;
                // Opening an item drops its bold before the detail page is pushed.
                tappedAnnoucmentObject.FontAttribute = FontAttributes.None;
                // The push is not awaited, so the selection below is cleared at once and the same
                // row can be tapped again.
                Navigation.PushAsync(new AnnouncmentDetailPage(tappedAnnoucmentObject, 0));
                ((ListView)sender).SelectedItem = null;
            };
        }

    }
}
