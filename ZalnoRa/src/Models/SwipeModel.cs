/*
 * The cards of the swipe page: the newest SwipeCount announcements, numbered from 1 in
 * DisplayOrder, loaded when the model is made.
 */
using System.Collections.ObjectModel;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.ServiceClients;
using ZalnoRa.Utils;

namespace ZalnoRa.Models
{
    /// <summary>
    /// The constructor starts an async void load and returns before the fetch ends, so Items fills
    /// later, raising collection change events for any bound view; a reply without Result leaves it
    /// empty.
    /// </summary>
    public class SwipeModel
    {
        public int SwipeCount { get; } = 5;

        public ObservableCollection<AnnouncmentObject> Items { get; } = new ObservableCollection<AnnouncmentObject>();

        public SwipeModel()
        {
            LoadItems();
        }

        private async void LoadItems()
        {
            var response = await new AnnouncmentsServices().GetAnnouncments(new SearchAnnouncmentDTO
            {
                DeviceCode = string.IsNullOrWhiteSpace(Settings.DeviceCode) ? null : Settings.DeviceCode + "_" + Settings.PublicKey,
                SearchName = "",
                PageIndex = 0,
                PageSize = SwipeCount
            });
            if (response?.Result != null)
            {
                foreach (var item in response.Result)
                {
                    // Numbers each item by the count before it is added plus one, so five results
                    // get 1 to 5 in the order the server sends them.
                    item.DisplayOrder = Items.Count + 1;
                    Items.Add(item);
                }
            }
        }
    }
}
