/*
 * Shows an announcement's HTML description in a WebView, alongside a list of its attachments, with
 * favorite and share toolbar buttons. A positive id starts an asynchronous fetch. The fetch copies
 * Id, Url, IsFavorite and Description into the passed-in object, marks it read, and renders the
 * bare description. OnAppearing renders the description wrapped in a page with a fixed viewport,
 * every time the page appears. YouTube links are blocked with an alert. Other tapped links go to
 * the system: always on Android, and on iOS whenever the URL differs from the announcement's own
 * Url. OnDisappearing broadcasts the shared object.
 */
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using ZalnoRa.Models;
using ZalnoRa.Resources;
using ZalnoRa.CustomControls;
using System.Threading.Tasks;

using TabbedPage = Xamarin.Forms.TabbedPage;
using NavigationPage = Xamarin.Forms.NavigationPage;
using Plugin.Share;
using Plugin.Share.Abstractions;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.ServiceClients;

namespace ZalnoRa.Pages
{

    public partial class AnnouncmentDetailPageNative : MelritorContentPage
    {
        /// <summary>
        /// Shared with the caller and changed in place by SetAnnouncment and FavoriteItemClicked.
        /// </summary>
        AnnouncmentObject announcmentObject;
        AnnouncmentsServices announcmentsService;
        FavoriteAnnouncmentDTO favoriteAnnoucmentDTO;
        string deviceCode = "";
        ToolbarItem favoriteItem;
        ToolbarItem shareItem;
        public AnnouncmentDetailPageNative(AnnouncmentObject announcmentObject, int? announcmentId = 0)
        {
            InitializeComponent();
            this.announcmentObject = announcmentObject;
            if (!string.IsNullOrWhiteSpace(Utils.Settings.DeviceCode))
            {
                deviceCode = Utils.Settings.DeviceCode + "_" + Utils.Settings.PublicKey;
            }
            announcmentsService = new AnnouncmentsServices();
            // A lifted comparison, so a null id counts as not positive.
            if (announcmentId > 0)
            {
                SetAnnouncment((int)announcmentId);
            }
            
            Title = announcmentObject.Title;
            NavigationPage.SetHasBackButton(this, true);

            // This read mark is sent without waiting for it. It uses the passed-in Id, which the
            // fetch may not yet have replaced.
            MessageIsReadDTO readDTO = new MessageIsReadDTO();
            readDTO.DeviceCode = deviceCode;
            readDTO.MessageID = announcmentObject.Id;

            announcmentsService.SetMessageRead(readDTO);

            favoriteItem = new ToolbarItem();
            SetFavoriteToolbarItemIcon(announcmentObject.IsFavorite);

            favoriteItem.Clicked += FavoriteItemClicked;

            shareItem = new ToolbarItem() {
                Icon = "share.png"
            };
            shareItem.Clicked += ShareItemClicked;
            ToolbarItems.Add(favoriteItem);
            ToolbarItems.Add(shareItem);
            // With id 0, only the handlers are attached here; the content itself is rendered by
            // OnAppearing.
            if (announcmentId.Value == 0)
            {
                AnnouncmentDetailPageNativeWebView.Navigating += AnnouncmentDetailPageNativeWebViewNavigating;
                LoadingIndicator.IsRunning = true;
                AnnouncmentDetailPageNativeWebView.Navigated += AnnouncmentDetailPageNativeWebViewNavigated;
            }
        }

        /// <summary>
        /// Runs on every appearance and overwrites any source SetAnnouncment set. Backslashes are
        /// removed from the description, so an escaped quote such as \" becomes a plain quote
        /// before rendering.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            var textToRender = "<html>\r\n                <head>\r\n                      <meta name='viewport' content='width=device-width; height=device-height; initial-scale=1.0; maximum-scale=1.0; user-scalable=0;'/>\r\n                </head>\r\n                <body height='100%'>" + announcmentObject.Description.Replace("\\", string.Empty) + "</body>\r\n                </html>";
            var htmlSource = new HtmlWebViewSource();
            htmlSource.Html = textToRender;
            AnnouncmentDetailPageNativeWebView.Source = htmlSource;
            // Bound from the passed-in object; SetAnnouncment does not copy attachments from the
            // fetched object.
            Attachments.ItemsSource = announcmentObject.CYRORIXAttachments;
            LoadingIndicator.IsRunning = false;
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            MessagingCenter.Send(this, "IsItemStilFavorite", announcmentObject);
        }

        /// <summary>
        /// Left empty. The spinner is stopped in OnAppearing instead.
        /// </summary>
        void AnnouncmentDetailPageNativeWebViewNavigated(object sender, WebNavigatedEventArgs e)
        {
        }
        void AnnouncmentDetailPageNativeWebViewNavigating(object sender, WebNavigatingEventArgs e)
        {
            // Cancels the navigation and shows an alert instead of opening the link.
            if (e.Url.ToLower().Contains("youtube")){
                e.Cancel = true;
                DisplayAlert("", "Bu içerik uygulama tarafından desteklenmemektedir", "Tamam");
                return;            
            }
            if (Device.RuntimePlatform == "iOS")
            {
                // Exact, case-sensitive comparison with the stored Url. Any other address is
                // opened outside the app.
                if (!e.Url.Equals(announcmentObject.Url))
                {
                    e.Cancel = true;
                    Device.OpenUri(new System.Uri(e.Url));
                    return;
                }
            }
            else
            {
                // On non-iOS platforms, every navigation that reaches this point is cancelled and
                // handed to the system.
                e.Cancel = true;
                Device.OpenUri(new System.Uri(e.Url));

            }
        }
        void SetFavoriteToolbarItemIcon(bool isFavorite)
        {
            if (isFavorite)
            {
                favoriteItem.Icon = "favoriteadded.png";
            }
            else
            {
                favoriteItem.Icon = "favorite.png";
            }
        }

        /// <summary>
        /// Starts the spinner and leaves stopping it to FavoriteItemClicked. It sends the current
        /// Id and returns the inner Success flag.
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
        /// Requests the opposite of the current flag. Only a successful result changes the flag and
        /// the icon.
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
            // The shared text is the title, a space, then the announcement URL.
            var messageToShare = announcmentObject.Title + " " + announcmentObject.Url;
            var message = new ShareMessage
            {
                Text = messageToShare
            };
            await CrossShare.Current.Share(message, null);
        }

        /// <summary>
        /// Runs unawaited from the constructor. Title, favorite icon and content are replaced once
        /// the fetch returns.
        /// </summary>
        async void SetAnnouncment(int announcmentId)
        {
            FavoriteAnnouncmentDTO dto = new FavoriteAnnouncmentDTO();
            dto.DeviceCode = deviceCode;
            dto.MessageId = announcmentId;
            dto.Status = false;
            var innerAnnouncmentObject = await announcmentsService.GetAnnouncment(dto);
            Title = innerAnnouncmentObject.Title;
            announcmentObject.Id = innerAnnouncmentObject.Id;
            announcmentObject.Url = innerAnnouncmentObject.Url;
            announcmentObject.IsFavorite = innerAnnouncmentObject.IsFavorite;
            announcmentObject.Description = innerAnnouncmentObject.Description;

            MessageIsReadDTO readDTO = new MessageIsReadDTO();
            readDTO.DeviceCode = deviceCode;
            readDTO.MessageID = innerAnnouncmentObject.Id;

            // Not awaited; rendering continues while the read mark is sent.
            announcmentsService.SetMessageRead(readDTO);

            SetFavoriteToolbarItemIcon(innerAnnouncmentObject.IsFavorite);

            // The handlers are attached before Source is set, so links in the rendered description
            // go through the navigation filter.
            AnnouncmentDetailPageNativeWebView.Navigating += AnnouncmentDetailPageNativeWebViewNavigating;
            AnnouncmentDetailPageNativeWebView.Navigated += AnnouncmentDetailPageNativeWebViewNavigated;


            // This path shows the bare description with no viewport wrapper. It reads Description
            // from the passed-in object, which the fetch has updated, and OnAppearing may later
            // overwrite this source with the wrapped version.
            var textToRender = announcmentObject.Description.Replace("\\", string.Empty);
            var htmlSource = new HtmlWebViewSource();
            htmlSource.Html = textToRender;
            AnnouncmentDetailPageNativeWebView.Source = htmlSource;
            Attachments.ItemsSource = announcmentObject.CYRORIXAttachments;
           
        }
        
        /// <summary>
        /// Pushes an image viewer for one fixed image address as a popup, using the
        /// Rg.Plugins.Popup navigation extension.
        /// </summary>
        async void OnOpenPupup(object sender, System.EventArgs e)
        {
            ImageViewerPage imageViewerPage = new ImageViewerPage("https://media.example/images/announcement-banner.jpg");
            await Navigation.PushPopupAsync(imageViewerPage);


        }
    }
}
