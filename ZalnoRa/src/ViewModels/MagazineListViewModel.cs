/*
 * Holds one collection of MagazineInfo items, with a setter that notifies by property name.
 */
using System.Collections.ObjectModel;
using ZalnoRa.DataTransferObjects;

namespace ZalnoRa.ViewModels
{
    public class MagazineListViewModel : BaseViewModel
    {
        private ObservableCollection<MagazineInfo> _magazineData;

        /// <summary>
        /// MagazineData starts empty and stays non-null until a caller replaces it.
        /// </summary>
        public MagazineListViewModel()
        {
            MagazineData = new ObservableCollection<MagazineInfo>();
        }

        public ObservableCollection<MagazineInfo> MagazineData
        {
            get { return _magazineData; }
            set
            {
                _magazineData = value;
                OnPropertyChanged("MagazineData");
            }
        }
    }
}
