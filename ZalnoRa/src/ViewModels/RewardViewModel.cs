/*
 * Holds a collection of RewardObject items whose setter passes "Items" to OnPropertyChanged.
 */
namespace ZalnoRa.ViewModels
{
    using System.Collections.ObjectModel;
    using ZalnoRa.DataTransferObjects;
    using ZalnoRa.Models;

    public class RewardViewModel : BaseViewModel
    {
        private ObservableCollection<RewardObject> items;
        public ObservableCollection<RewardObject> Items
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
        /// Items starts as an empty collection, so it is non-null until a caller replaces it.
        /// </summary>
        public RewardViewModel()
        {
            Items = new ObservableCollection<RewardObject>();
        }
    }
}
