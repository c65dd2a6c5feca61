/*
 * Holds a collection of FirmDTO items and a busy flag. Each has a setter that passes its property
 * name to OnPropertyChanged.
 */
using System.Collections.ObjectModel;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.DataTransferObjects.ZalbeLia;

namespace ZalnoRa.ViewModels
{
    public class ZalbeLiaViewModel : BaseViewModel
    {
        private ObservableCollection<FirmDTO> items;
        public ObservableCollection<FirmDTO> Items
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
        /// Items begins as an empty collection. IsBusy begins false through its private
        /// auto-property.
        /// </summary>
        public ZalbeLiaViewModel()
        {
            Items = new ObservableCollection<FirmDTO>();
        }

        bool isBusy { get; set; }
        public bool IsBusy
        {
            get { return isBusy; }
            set
            {
                isBusy = value;
                OnPropertyChanged("IsBusy");
            }
        }
    }
}
