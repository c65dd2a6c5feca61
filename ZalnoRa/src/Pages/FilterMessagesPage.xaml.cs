/*
 * Lets the user pick notification categories as a filter and hands the picked ids to other pages
 * when this page closes. The constructor builds a device code, fetches the categories and binds
 * them to a list of switch rows. Toggling a switch adds or removes its id in the static
 * notificationCategoryIDs, and the select-all row flips every item's flag; both keep the
 * select-all label in step. Because the id lists are static, choices survive between page
 * instances and are re-applied to freshly fetched items. OnDisappearing sends them under
 * "AnnouncmentsFiltered" whenever either list is non-empty.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ZalnoRa.CustomControls;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.ObjectClasses;
using ZalnoRa.Resources;
using ZalnoRa.ServiceClients;
using ZalnoRa.Utils;
using Xamarin.Forms;

namespace ZalnoRa.Pages
{
    public partial class FilterMessagesPage : MelritorContentPage
    {
        /// <summary>
        /// Static, so shared by every instance of this page and kept after it closes;
        /// notificationGroupIDs is only read here, when it is sent.
        /// </summary>
        public static List<int> notificationGroupIDs = new List<int>();
        public static List<int> notificationCategoryIDs = new List<int>();
        private NotificationService notificationService;
        private CustomerInfo customerInfo;
        private ObservableCollection<NotificationGroupItem> notGroupsItems;
        private ObservableCollection<NotificationGroupItem> notCategoryItems;
        private string DeviceCode = "";

        public FilterMessagesPage()
        {
            InitializeComponent();
            Title = AppResources.ApplyFilter;
            if (!string.IsNullOrWhiteSpace(Settings.DeviceCode))
            {
                DeviceCode = Settings.DeviceCode + "_" + Settings.PublicKey;
            }

            // Carries the device code to the category request; the code is empty when Settings has
            // none.
            customerInfo = new CustomerInfo
            {
                DeviceCode = DeviceCode
            };

            notificationService = new NotificationService();

            // Starts empty so the counting code after the fetch still works when the request
            // fails.
            notCategoryItems = new ObservableCollection<NotificationGroupItem>();

            CategoryListView.ItemTapped += CategoryListViewItemTapped;

            GetAllFilterCategories();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Nothing is sent when both lists are empty, so clearing every choice sends no message
            // from here.
            if (notificationCategoryIDs.Count() > 0 || notificationGroupIDs.Count() > 0)
            {
                MessagingCenter.Send(this, "AnnouncmentsFiltered", new FilterListsObject
                {
                    notificationCategoryIDs = notificationCategoryIDs,
                    notificationGroupIDs = notificationGroupIDs
                });
            }
        }

        private async void GetAllFilterCategories()
        {
            var categoriesResult = await notificationService.GetAllNotificationCategories(customerInfo);
            // With no response or no list the empty list is kept, so the code below counts nothing.
            notCategoryItems = categoriesResult?.Result ?? notCategoryItems;

            if (categoriesResult != null && notCategoryItems != null)
            {
                foreach (var item in notCategoryItems)
                {
                    // FirstOrDefault yields 0 when the id is absent, so a category with id 0 is
                    // treated as unselected.
                    var selectedCategoryId = notificationCategoryIDs.Where(x => x == item.Id).FirstOrDefault();

                    // With no stored ids, the items keep the IsSelectedByUser value from the
                    // response; otherwise the stored ids decide it.
                    if (notificationCategoryIDs.Count() != 0)
                    {
                        if (selectedCategoryId != 0)
                        {
                            item.IsSelectedByUser = true;
                        }
                        else
                        {
                            item.IsSelectedByUser = false;
                        }
                    }
                }

                CategoryListView.ItemsSource = notCategoryItems;
                CategoryStackLayout.IsVisible = true;
                CategoryListView.IsVisible = true;
            }

            // The label offers RemoveAll only when every item is selected; an empty list also
            // counts as all selected.
            if (notCategoryItems.Where(x => x.IsSelectedByUser == true).Count() == notCategoryItems.Count())
            {
                SelectAll.Text = AppResources.RemoveAll;
            }
            else
            {
                SelectAll.Text = AppResources.SelectAll;
            }

            if (Device.RuntimePlatform == Device.Android)
            {
                CategoryListView.RowHeight = 40;
                // Android rows are 40 high and the request is one row shorter than the count, so 5
                // items give 160; on other platforms 5 rows of 50 give 250.
                CategoryListView.HeightRequest = (notCategoryItems.Count() * 40) - 40;
            }
            else
            {
                CategoryListView.RowHeight = 50;
                CategoryListView.HeightRequest = notCategoryItems.Count() * 50;
            }
        }
        
        private void CategorySwitchToggled(object sender, ToggledEventArgs e)
        {
            var switchInstance = (Switch)sender;
            var notGroup = (NotificationGroupItem)switchInstance.BindingContext;
            // Unbinding the rows (ItemsSource set to null) turns their switches off with no item.
            if (notGroup == null)
                return;

            // The Contains check keeps an id from being stored twice when a switch reports on
            // again.
            if (e.Value == true)
            {
                if (!notificationCategoryIDs.Contains(notGroup.Id))
                {
                    notificationCategoryIDs.Add(notGroup.Id);
                }
            }
            else
            {
                notificationCategoryIDs.Remove(notGroup.Id);
            }

            // The label is chosen from the items' flags, not from the id list.
            if (notCategoryItems.Where(x => x.IsSelectedByUser == true).Count() == notCategoryItems.Count())
            {
                SelectAll.Text = AppResources.RemoveAll;
                return;
            }

            SelectAll.Text = AppResources.SelectAll;
        }

        private void CategoryItemsSelectAllTapped(object sender, EventArgs e)
        {
            // If any item is unselected, all become selected; only when all are already selected
            // are they all cleared.
            if (notCategoryItems.Where(x => x.IsSelectedByUser == false).Count() > 0)
            {
                SelectAll.Text = AppResources.RemoveAll;
                foreach (var item in notCategoryItems)
                {
                    item.IsSelectedByUser = true;
                }
            }
            else
            {
                SelectAll.Text = AppResources.SelectAll;
                foreach (var item in notCategoryItems)
                {
                    item.IsSelectedByUser = false;
                }
            }

            // Stored ids are cleared in both cases, and setting ItemsSource to null and back
            // rebuilds the rows from the updated flags.
            notificationCategoryIDs.Clear();
            CategoryListView.ItemsSource = null;
            CategoryListView.ItemsSource = notCategoryItems;
        }

        void CategoryListViewItemTapped(object sender, ItemTappedEventArgs e)
        {
            var lw = (ListView)sender;
            // Clearing the selection at once keeps a tapped row from staying highlighted.
            lw.SelectedItem = null;
        }
    }
}
