/*
 * Holds a collection of NotificationGroupItem entries whose setter passes "Items" to
 * OnPropertyChanged.
 */
namespace ZalnoRa.ViewModels
{
    using System.Collections.ObjectModel;
    using ZalnoRa.DataTransferObjects;
    using ZalnoRa.ObjectClasses;

    public class NotificationGroupViewModel : BaseViewModel
    {
        private ObservableCollection<NotificationGroupItem> items;
        public ObservableCollection<NotificationGroupItem> Items
        {
            get { return items; }
            set
            {
                items = value;
                OnPropertyChanged("Items");
            }
        }

        /// <summary>
        /// Items starts empty, so callers can add groups without first checking for null.
        /// </summary>
        public NotificationGroupViewModel()
        {
            Items = new ObservableCollection<NotificationGroupItem>();
        }
    }
}
