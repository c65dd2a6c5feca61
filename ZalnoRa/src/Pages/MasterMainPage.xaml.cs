/*
 * Hosts the app's hamburger layout and turns each tapped side-menu row into navigation. The
 * constructor hooks the menu list exposed by MasterMainPageMaster and subscribes to "Hamburger"
 * messages to open or close the menu, and to "PageChanged" messages to select the home row.
 * ListView_ItemSelected branches on the row's TargetType: it opens the gallery link or its consent
 * popup, pushes a WebViewerPage, or swaps in a new NavigationPage as Detail. Each branch then
 * reports the row's ActivityLogSystemName through MobileLogActionInsert, except the gallery
 * branch, which returns early after logging "myphotos" itself.
 */
using System;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.ObjectClasses;
using ZalnoRa.ServiceClients;
using ZalnoRa.Utils;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
    public partial class MasterMainPage : MasterDetailPage
    {
        private readonly UserServices userService;
        public MasterMainPage()
        {
            InitializeComponent();

            userService = new UserServices();


            MasterPage.ListView.ItemSelected += ListView_ItemSelected;


            // Each "Hamburger"/"Clicked" message flips the menu, so one message opens it and the
            // next one closes it.
            MessagingCenter.Subscribe<string, string>("Hamburger", "Clicked", (sender, arg) =>
            {
                IsPresented = !IsPresented;
            });

            // Popover makes the menu slide over the detail page rather than sit beside it, and
            // IsPresented = false starts the app with the menu closed.
            this.MasterBehavior = MasterBehavior.Popover;
            IsPresented = false;

            MessagingCenter.Subscribe<string, string>("PageChanged", "Page", (sender, arg) =>
            {

                // The new item's TargetType is MainPage, so if this assignment reaches
                // ListView_ItemSelected, the generic branch builds a MainPage as the new Detail.
                MasterPage.ListView.SelectedItem = new MasterMainPageMenuItem()
                {
                    Id = 0,
                    Title = ZalnoRa.Resources.AppResources.HomePage,
                    Icon = "anasayfa.png",
                    TargetType = typeof(MainPage),
                };
            });

        }


        private async void MyPhotosClickedAsync(object sender, EventArgs e)
        {


        }

        private void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var item = e.SelectedItem as MasterMainPageMenuItem;

            // A null selection also comes from the handler's own resets of SelectedItem, and those
            // calls stop here.
            if (item == null)
                return;

            if (item.TargetType == typeof(MyPhotosPopupPage))
            {
                MobileLogActionInsert("myphotos");
                // Once the consent flag is stored by MyPhotosPopupPage, later taps open the
                // gallery link directly and skip the popup.
                if (Settings.MyPhotosKVKKAggreed)
                {
                    Device.OpenUri(new Uri(Settings.MyPhotosUrl));
                }
                else
                {
                    var myPhotosPopupPage = new MyPhotosPopupPage();
                    Rg.Plugins.Popup.Extensions.NavigationExtension.PushPopupAsync(this.Navigation, myPhotosPopupPage);
                    IsPresented = false;
                }

                // Clearing the selection lets the gallery row be tapped again; it re-enters this
                // handler with null.
                MasterPage.ListView.SelectedItem = null;
                return;

            }
            else if (item.TargetType == typeof(WebViewerPage))
            {
                // A web row with a blank Url does nothing here. Its log entry below is still sent.
                if (!string.IsNullOrWhiteSpace(item.Url))
                {
                    IsPresented = false;
                    MasterPage.ListView.SelectedItem = null;
                    this.Navigation.PushAsync(new WebViewerPage(item.Url, item.Title), true);
                }
            }
            else if (item.TargetType == typeof(KVKKAgreementPage))
            {
                // Rows whose target is KVKKAgreementPage open a GroupsPage instead of an instance
                // of their own target type.
                var hamburgerPage = new NavigationPage(new GroupsPage()) 
                { 
                    BarBackgroundColor = Color.FromHex("#1A1E83") 
                };

                hamburgerPage.BackgroundColor = Color.FromHex("#1A1E83");
                hamburgerPage.BarTextColor = Color.FromHex("#FFFFFF");

                Detail = hamburgerPage;

                IsPresented = false;

                MasterPage.ListView.SelectedItem = item;
            }
            else
            {
                // Activator needs a public parameterless constructor and a Page subclass. Any
                // other TargetType throws here.
                var page = (Page)Activator.CreateInstance(item.TargetType);
                page.Title = item.Title;
                var hamburgerPage = new NavigationPage(page) 
                { 
                    BarBackgroundColor = Color.FromHex("#1A1E83")
                };

                hamburgerPage.BackgroundColor = Color.FromHex("#1A1E83");
                hamburgerPage.BarTextColor = Color.FromHex("#FFFFFF");


                Detail = hamburgerPage;

                IsPresented = false;
                // Reassigning the tapped item keeps that row marked as the current page.
                MasterPage.ListView.SelectedItem = item;
            }


            if (!string.IsNullOrWhiteSpace(item.ActivityLogSystemName))
            {
                MobileLogActionInsert(item.ActivityLogSystemName);
            }


        }
        /// <summary>
        /// This is async void, so the handler does not wait for the log call. DeviceCode "abc" with
        /// PublicKey "k1" is sent as "abc_k1". Nothing is sent while DeviceCode is blank.
        /// </summary>
        private async void MobileLogActionInsert(string systemName)
        {
            if (!string.IsNullOrWhiteSpace(Settings.DeviceCode))
            {



                var reqModel = new MenuItemLogModel()
                {
                    DeviceCode = Settings.DeviceCode + "_" + Settings.PublicKey,
                    MenuSystemName = systemName
                };

                await userService.MobileLogActionInsert(reqModel);
            }
        }
    }
}
