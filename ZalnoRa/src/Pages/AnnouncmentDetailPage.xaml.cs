/*
 * Shows one announcement's web page in a WebView, with a favorite toolbar button and a share
 * toolbar button. When a positive id is given, the constructor starts SetAnnouncment without
 * waiting for it. That method fetches the announcement, copies Id, Url and IsFavorite into the
 * passed-in object, marks it read, then wires the web view handlers and loads the URL. With id 0,
 * the constructor does the wiring and loading itself, using the object it was given. The favorite
 * button calls the service and changes the local flag and icon only on success. OnDisappearing
 * broadcasts the shared object so listeners see its final favorite state.
 */
using System;
using System.Threading.Tasks;

using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using ZalnoRa.Models;
using ZalnoRa.Resources;
using ZalnoRa.CustomControls;
using Plugin.Share;
using Plugin.Share.Abstractions;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.ServiceClients;

namespace ZalnoRa.Pages
{
    
    public partial  class AnnouncmentDetailPage : MelritorContentPage
    {
        /// <summary>
        /// The announcement passed in is kept and changed in place: when an id is given, its Id, Url
        /// and IsFavorite are overwritten from the service, and OnDisappearing sends this same
        /// object back through MessagingCenter.
        /// </summary>
        AnnouncmentObject announcmentObject;
        /// <summary>
        /// Rebuilt on every favorite toggle, so it holds only the most recent request.
        /// </summary>
        FavoriteAnnouncmentDTO favoriteAnnoucmentDTO;
        
        UserServices userService;
        AnnouncmentsServices announcmentsService;
        /// <summary>
        /// Stays empty when no device code is saved; otherwise it takes the form
        /// DeviceCode_PublicKey and is sent with every service call.
        /// </summary>
        string deviceCode = "";


        ToolbarItem favoriteItem;
        ToolbarItem shareItem;
        public AnnouncmentDetailPage(AnnouncmentObject announcmentObject, int? announcmentId = 0)
        {
            InitializeComponent();

            this.Padding=0;
            this.announcmentObject = announcmentObject;
            if (!string.IsNullOrWhiteSpace(Utils.Settings.DeviceCode))
            {
                deviceCode = Utils.Settings.DeviceCode + "_" + Utils.Settings.PublicKey;
            }
            announcmentsService = new AnnouncmentsServices();
            userService = new UserServices();
            if (announcmentId.Value > 0)
            {
                // SetAnnouncment is async void, so the constructor carries on at once. Title and
                // the favorite icon first come from the passed-in object and are replaced when the
                // fetch finishes.
                SetAnnouncment((int)announcmentId);
            }
            Title = announcmentObject.Title;
            NavigationPage.SetHasBackButton(this, true);
            NavigationPage.SetBackButtonTitle(this, AppResources.NavigateBack);
            favoriteItem = new ToolbarItem();
            SetFavoriteToolbarItemIcon(announcmentObject.IsFavorite);

            favoriteItem.Clicked += FavoriteItemClicked;

            shareItem = new ToolbarItem()
            {
                Icon = "share.png"
            };
            shareItem.Clicked += ShareItemClicked;
            ToolbarItems.Add(favoriteItem);
            ToolbarItems.Add(shareItem);
            // Only the zero-id path attaches the web view handlers here; the other path attaches
            // them after the fetch.
            if (announcmentId.Value == 0)
            {
                DetailPageWebView.Navigating += DetailPageWebViewNavigating;
                DetailPageWebView.Navigated += DetailPageWebViewNavigated;
                LoadingIndicator.IsRunning = true;
                DetailPageWebView.Source = announcmentObject.Url;
            }
         
        }

        /// <summary>
        /// Sends a read mark every time the page appears. It uses whatever Id the shared object
        /// holds at that moment.
        /// </summary>
        protected override async void OnAppearing()
        {
            MessageIsReadDTO readDTO = new MessageIsReadDTO();
            readDTO.DeviceCode = deviceCode;
            readDTO.MessageID = announcmentObject.Id;

            

            await announcmentsService.SetMessageRead(readDTO);
        }
        /// <summary>
        /// Returning true stops the default back handling, so the page pops itself.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Navigation.PopAsync();
            return true;
        }

        /// <summary>
        /// Checks only when a device code is saved. If the service reports the profile incomplete,
        /// Ok opens the profile page and Close opens the main page, both pushed without animation.
        /// </summary>
        async Task IsCurrentUserMetRequirements()
        {
            if (!string.IsNullOrWhiteSpace(Utils.Settings.DeviceCode))
            {
                // Shadows the field but is built the same way.
                var deviceCode = Utils.Settings.DeviceCode + "_" + Utils.Settings.PublicKey;
                var result = await userService.IsCurrentUserProfileRequirementsMet(deviceCode,false);
                if (!result.Success)
                {
                    if (await DisplayAlert(AppResources.Warning, AppResources.ProfileInfoIsNeededToContinueThisPage, AppResources.Ok, AppResources.Close))
                    {
                        await Navigation.PushAsync(new ProfilePage(),false);
                    }
                    else
                    {
                        await Navigation.PushAsync(new MainPage(),false);
                    }
                }
            }
        }
    protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Listeners subscribed to "IsItemStilFavorite" receive the same object that
            // FavoriteItemClicked updated in place.
            MessagingCenter.Send(this, "IsItemStilFavorite", announcmentObject);
        }

        void DetailPageWebViewNavigated(object sender, WebNavigatedEventArgs e)
        {
            // Stops the spinner that was started just before the Source was set.
            LoadingIndicator.IsRunning = false;

        }
        void DetailPageWebViewNavigating(object sender, WebNavigatingEventArgs e)
        {
            if (e.Url.ToLower().Contains("youtube"))
            {
                e.Cancel = true;
                Xamarin.Forms.Device.OpenUri(new Uri(e.Url));
                return;
            }
            if (Device.RuntimePlatform == "iOS")
            {
                if (!e.Url.Contains("https"))
                {
                    e.Cancel = true;
                    Device.OpenUri(new Uri(e.Url));
                    return;
                }
            }
            else
            {
                
                // GetExtension keeps the leading dot, and the switch is case-sensitive. A URL
                // ending in ".pdf" opens outside the app, but one ending in ".PDF" stays in the
                // view.
                var extension = System.IO.Path.GetExtension(e.Url);
                bool openInExternalViewer = false;
                switch (extension) {
                    case ".jpg":
                    case ".png":
                    case ".txt":
                    case ".html":
                    case ".zip":
                    case ".rar":
                    case ".doc":
                    case ".docx":
                    case ".xls":
                    case ".xlsx":
                    case ".ppt":
                    case ".pdf":
                        openInExternalViewer = true;
                        break;
                }
                if (openInExternalViewer)
                {
                    e.Cancel = true;
                    Device.OpenUri(new Uri(e.Url));
                    return;
                }
            }
        }
        void SetFavoriteToolbarItemIcon(bool isFavorite)
        {
            // true gives "favoriteadded.png" and false gives "favorite.png"; FavoriteItemClicked
            // sets these same names directly.
            favoriteItem.Icon = "favorite" + (isFavorite ? "added" : "") + ".png";
        }
        /// <summary>
        /// Starts the spinner and leaves stopping it to the caller. It sends the Id the shared
        /// object holds at call time and returns the inner Success flag.
        /// </summary>
        async Task<bool> SetAnnouncmentFavoriteDetail(bool favoriteType)
        {
            LoadingIndicator.IsRunning = true;
            favoriteAnnoucmentDTO = new FavoriteAnnouncmentDTO();
            favoriteAnnoucmentDTO.DeviceCode = deviceCode;
            favoriteAnnoucmentDTO.MessageId = announcmentObject.Id;
            favoriteAnnoucmentDTO.Status = favoriteType;
            var result = await announcmentsService.SetFavoriteAnnouncment(favoriteAnnoucmentDTO);
            return result.Result.Success;
        }
        /// <summary>
        /// Asks for the opposite of the current flag. On failure, the flag and icon stay as they
        /// were, but the spinner still stops.
        /// </summary>
        async void FavoriteItemClicked(object sender, System.EventArgs e)
        {
            if (announcmentObject.IsFavorite)
            {
                
                var serviceResult = await SetAnnouncmentFavoriteDetail(false);
                LoadingIndicator.IsRunning = false;
                if (serviceResult)
                {
                    announcmentObject.IsFavorite = false;
                    favoriteItem.Icon = "favorite.png";
                }
            }
            else
            {
                var serviceResult = await SetAnnouncmentFavoriteDetail(true);
                LoadingIndicator.IsRunning = false;
                if (serviceResult)
                {
                    announcmentObject.IsFavorite = true;
                    favoriteItem.Icon = "favoriteadded.png";
                }
            }
        }
        async void ShareItemClicked(System.Object sender, System.EventArgs e)
        {
            // The shared text is the title, a space, then the URL.
            var messageToShare = announcmentObject.Title +" "+ announcmentObject.Url;
            var message = new ShareMessage
            {
              
                Text = messageToShare
            };
            await CrossShare.Current.Share(message, null);
        }

        /// <summary>
        /// Status false is sent with the fetch request. The read mark uses the fetched Id, not the
        /// id that was passed in.
        /// </summary>
        async void SetAnnouncment(int announcmentId)
        {

            FavoriteAnnouncmentDTO dto = new FavoriteAnnouncmentDTO();

            dto.DeviceCode = deviceCode;
            dto.MessageId = announcmentId;
            dto.Status = false;

            var newannouncmentObject = await announcmentsService.GetAnnouncment(dto);
            Title = newannouncmentObject.Title;
            // Updated in place rather than replaced, so the caller's reference and the
            // OnDisappearing broadcast both see the new values.
            announcmentObject.Id = newannouncmentObject.Id;
            announcmentObject.Url = newannouncmentObject.Url;
            announcmentObject.IsFavorite = newannouncmentObject.IsFavorite;

            MessageIsReadDTO readDTO = new MessageIsReadDTO();
            readDTO.DeviceCode = deviceCode;
            readDTO.MessageID = newannouncmentObject.Id;
            await announcmentsService.SetMessageRead(readDTO);

            SetFavoriteToolbarItemIcon(newannouncmentObject.IsFavorite);

            // The handlers are attached before Source is set, so the first navigation is filtered
            // and Navigated stops the spinner.
            DetailPageWebView.Navigating += DetailPageWebViewNavigating;
            LoadingIndicator.IsRunning = true;
            DetailPageWebView.Navigated += DetailPageWebViewNavigated;
            DetailPageWebView.Source = newannouncmentObject.Url;
        }
    }
}
