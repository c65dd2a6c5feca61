using System.Collections.ObjectModel;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.Models;

namespace ZalnoRa.ViewModels
{
    /// <summary>
    /// Holds the announcements shown on the news page.
    /// </summary>
    public class NewsViewModel : BaseViewModel
    {
        private ObservableCollection<AnnouncmentObject> items;
        public ObservableCollection<AnnouncmentObject> Items
        {
            get
            {
                return items;
            }

            set
            {
                items = value;
                OnPropertyChanged("Items");
            }
        }

        public NewsViewModel()
        {
            // Starts empty so bindings have a collection before data arrives.
            Items = new ObservableCollection<AnnouncmentObject>();
        }
    }
}
