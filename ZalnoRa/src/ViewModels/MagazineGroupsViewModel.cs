/*
 * Holds one collection of MagazineGroupDTO items, with a setter that notifies by property name.
 */
using System.Collections.ObjectModel;
using ZalnoRa.DataTransferObjects;

namespace ZalnoRa.ViewModels
{
    public class MagazineGroupsViewModel : BaseViewModel
    {
        private ObservableCollection<MagazineGroupDTO> _magazineGroupsData;

        /// <summary>
        /// Starting from an empty collection lets callers add groups right away without a null
        /// check.
        /// </summary>
        public MagazineGroupsViewModel()
        {
            MagazineGroupsData = new ObservableCollection<MagazineGroupDTO>();
        }

        public ObservableCollection<MagazineGroupDTO> MagazineGroupsData
        {
            get { return _magazineGroupsData; }
            set
            {
                _magazineGroupsData = value;
                OnPropertyChanged("MagazineGroupsData");
            }
        }
    }
}
