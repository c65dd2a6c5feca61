/*
 * Shows the push-notification frequency choice and saves the user's pick on the server. Each time
 * the page appears it fetches the profile for the device code, rebuilds the three frequency rows
 * and checks the row whose id matches the stored one. Tapping a row checks only that row and sends
 * its id back. Two toolbar buttons step the font size of the rows up or down and save the latest
 * size to app settings. The profile request and every update use the device code built in the
 * constructor.
 */
using Plugin.Settings;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.ObjectClasses;
using ZalnoRa.Resources;
using ZalnoRa.ServiceClients;
using ZalnoRa.Utils;
using ZalnoRa.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
    public partial class NotificationSettingsPage : CustomControls.MelritorContentPage
    {
        UserServices userService;
        NotificationService notificationService;
        /// <summary>
        /// Stays empty when no device code is stored; otherwise it is the stored device code and
        /// public key joined by an underscore, e.g. "abc" and "k9" give "abc_k9".
        /// </summary>
        string DeviceCode = "";
        ObservableCollection<NotificationFrequencyItem> notFreqItems;
        ObservableCollection<NotificationGroupItem> notGroupsItems;
        ObservableCollection<NotificationGroupItem> notCategoryItems;
        NotificationFrequencyViewModel notFrequencyViewModel;
        NotificationGroupViewModel notGroupViewModel;
        NotificationCategoryViewModel notCategoryViewModel;
        CustomerInfo customerInfo;
        bool isCategoryItemLoaded;
        bool isGroupItemsLoaded;
        public NotificationSettingsPage()
        {
            InitializeComponent();
            Title = AppResources.Settings;

            if (Utils.Settings.DeviceCode != null && Utils.Settings.DeviceCode.Trim() != "")
                DeviceCode = Utils.Settings.DeviceCode + "_" + Utils.Settings.PublicKey;

            notFrequencyViewModel = new NotificationFrequencyViewModel();
            notGroupViewModel = new NotificationGroupViewModel();
            notCategoryViewModel = new NotificationCategoryViewModel();

            customerInfo = new CustomerInfo();
            customerInfo.DeviceCode = DeviceCode;

            userService = new UserServices();
            notificationService = new NotificationService();

            // Reading SizeIncreaseCommand and SizeDecreaseCommand here creates each command once;
            // later reads return the same instance.
            ToolbarItems.Add(new ToolbarItem
            {
                Icon = "add.png",
                Command = SizeIncreaseCommand
            });
            ToolbarItems.Add(new ToolbarItem
            {
                Icon = "minus.png",
                Command = SizeDecreaseCommand
            });
            // These fields point at the view models' own collections, so rows added through
            // notFreqItems are the view model's items.
            notFreqItems = notFrequencyViewModel.Items;
            notGroupsItems = notGroupViewModel.Items;
            notCategoryItems = notCategoryViewModel.Items;

            NotificationFrequencyListView.ItemTapped += NotificationFrequencyListViewItemTapped;
        }

        /// <summary>
        /// The profile fetch is not awaited, so the rows fill in whenever the server replies.
        /// </summary>
        protected async override void OnAppearing()
        {
            base.OnAppearing();
            GetNotificationFrequencyInfo();
        }
        private async void GetNotificationFrequencyInfo()
        {
            // ReRegister is true on every request. If the response, its result or its customer
            // info is null, the rows are not rebuilt.
            GetProfileResponse response = await userService.GetUserProfile(new RegisterDTO() { DeviceCode = DeviceCode, ReRegister = true });
            if (response != null && response.Result != null && response.Result.CustomerInfo != null)
            {
                int pushNotificationFrequencyId = response.Result.CustomerInfo.PushNotificationFrequencyId;                
                SetNotificationFrequencyItems(pushNotificationFrequencyId);
            }
        }
        private async void NotificationFrequencyListViewItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Clearing SelectedItem removes the row's selection highlight right after the tap.
            NotificationFrequencyItem item = (NotificationFrequencyItem)e.Item;
            ((ListView)sender).SelectedItem = null;
            // Only one row ends up checked: the one whose Id matches the tapped item.
            foreach (var frequencyItem in notFreqItems)
            {
                if (frequencyItem.Id != item.Id)
                {
                    frequencyItem.IsChecked = false;
                }
                else
                {
                    frequencyItem.IsChecked = true;
                }
            }
            // The check marks change before this call and its result is not read, so the rows show
            // the new choice whatever the server replies.
            await notificationService.UpdatePushNotificationFrequency(new CustomerInfo() { DeviceCode = DeviceCode, PushNotificationFrequencyId = item.Id });
        }
        /// <summary>
        /// Ids are not in display order: "right away" is 2, "once a day" is 1 and "never" is 3.
        /// Each appearance calls it again, so the list is cleared before the three items are added.
        /// </summary>
        private void SetNotificationFrequencyItems(int pushNotificationFrequencyId)
        {
            notFreqItems.Clear();
            notFreqItems.Add(new NotificationFrequencyItem()
            {
                ItemTitle = AppResources.RightAway,
                Id = 2
            });
            notFreqItems.Add(new NotificationFrequencyItem()
            {
                ItemTitle = AppResources.OnceInADay,
                Id = 1
            });
            notFreqItems.Add(new NotificationFrequencyItem()
            {
                ItemTitle = AppResources.Never,
                Id = 3
            });

            // If the stored id matches none of 1, 2 or 3 (for example 0), no row is checked.
            var item = notFreqItems.Where(x => x.Id == pushNotificationFrequencyId).FirstOrDefault();
            if (item != null) item.IsChecked = true;

            if (Device.RuntimePlatform == Device.Android)
            {
                NotificationFrequencyListView.HeightRequest = 140;
            }
            else
            {
                NotificationFrequencyListView.RowHeight = 50;
                NotificationFrequencyListView.HeightRequest = 120;
            }

            NotificationFrequencyListView.ItemsSource = notFreqItems;
            FrequencyStackLayout.IsVisible = true;
        }
        private Command sizeDecreaseCommand { get; set; }
        public Command SizeDecreaseCommand
        {
            get
            {
                return sizeDecreaseCommand ??
                    (sizeDecreaseCommand = new Command(async () => await ExecuteSizeDecreaseCommand()));
            }
        }
        /// <summary>
        /// Each row above 13 shrinks by 3, so a row at 16 goes to 13 and then stops.
        /// Settings.FontSize receives the size of the last row changed, and with no rows loaded
        /// nothing changes.
        /// </summary>
        public async Task ExecuteSizeDecreaseCommand()
        {
            foreach (NotificationFrequencyItem item in notFreqItems)
            {
                if (item.FontSize > 13)
                {
                    item.FontSize -= 3;
                    Utils.Settings.FontSize = item.FontSize;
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
        /// Each row below 30 grows by 3, so a row at 28 goes to 31 and then stops; the check runs
        /// before the step, so the result can pass 30 by up to 2.
        /// </summary>
        public async Task ExecuteSizeIncreaseCommand()
        {
            foreach (NotificationFrequencyItem item in notFreqItems)
            {
                if (item.FontSize < 30)
                {
                    item.FontSize += 3;
                    Utils.Settings.FontSize = item.FontSize;
                }
            }
        }
    }
}
