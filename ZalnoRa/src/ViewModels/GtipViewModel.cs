/*
 * Holds a collection of GtipInfo items plus a page index. Both setters pass their property name to
 * OnPropertyChanged.
 */
using System.Collections.ObjectModel;
using ZalnoRa.DataTransferObjects;

namespace ZalnoRa.ViewModels
{
    public class GtipViewModel : BaseViewModel 
    {
        private ObservableCollection<GtipInfo> _gtipData;
        private int _pageIndex;

        /// <summary>
        /// The constructor assigns an empty collection through the property, so GtipData is
        /// non-null until a caller replaces it. PageIndex starts at 0.
        /// </summary>
        public GtipViewModel()
        {
            GtipData = new ObservableCollection<GtipInfo>();
        }

        public ObservableCollection<GtipInfo> GtipData
        {
            get { return _gtipData; }
            set
            {
                _gtipData = value;
                OnPropertyChanged("GtipData");
            }
        }

        public int PageIndex
        {
            get { return _pageIndex; }
            set
            {
                _pageIndex = value;
                OnPropertyChanged("PageIndex");
            }
        }
    }
}
