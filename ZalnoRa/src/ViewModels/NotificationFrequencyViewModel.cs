/*
 * Holds a collection of NotificationFrequencyItem entries whose setter passes "Items" to
 * OnPropertyChanged.
 */
namespace ZalnoRa.ViewModels
{
    using System.Collections.ObjectModel;
    using ZalnoRa.DataTransferObjects;
    using ZalnoRa.ObjectClasses;

    public class NotificationFrequencyViewModel : BaseViewModel
    {
        private ObservableCollection<NotificationFrequencyItem> items;
        public ObservableCollection<NotificationFrequencyItem> Items
        {
            get { return items; }
            set
            {
                items = value;
                OnPropertyChanged("Items");
            }
        }

        /// <summary>
        /// Items starts empty, so it is non-null until a caller assigns a different collection.
        /// </summary>
        public NotificationFrequencyViewModel()
        {
            Items = new ObservableCollection<NotificationFrequencyItem>();
        }
    }
}
