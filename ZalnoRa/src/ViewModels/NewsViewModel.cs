/*
 * Holds a collection of AnnouncmentObject items whose setter passes "Items" to OnPropertyChanged.
 */
using System.Collections.ObjectModel;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.Models;

namespace ZalnoRa.ViewModels
{
    public class AnnouncmentViewModel : BaseViewModel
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

        /// <summary>
        /// The constructor starts with an empty collection, so Items is non-null until a caller
        /// replaces it.
        /// </summary>
        public AnnouncmentViewModel()
        {
            Items = new ObservableCollection<AnnouncmentObject>();
        }
    }
}
