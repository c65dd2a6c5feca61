/*
 * Holds a collection of NotificationGroupItem entries with a notifying setter.
 * NotificationGroupViewModel uses the same item type.
 */
namespace ZalnoRa.ViewModels
{
    using System.Collections.ObjectModel;
    using ZalnoRa.DataTransferObjects;
    using ZalnoRa.ObjectClasses;

    public class NotificationCategoryViewModel : BaseViewModel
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
        /// Starting from an empty collection lets callers add entries straight away without a null
        /// check.
        /// </summary>
        public NotificationCategoryViewModel()
        {           
            Items = new ObservableCollection<NotificationGroupItem>();
        }
    }
}
