/*
 * Pairs a research group id with a collection of GenericItemInfo reports. Both setters pass their
 * own property name to OnPropertyChanged.
 */
using System.Collections.ObjectModel;
using ZalnoRa.DataTransferObjects;

namespace ZalnoRa.ViewModels
{
    public class ResearchAndReportsViewModel : BaseViewModel
    {
        private int _researchGroupId;
        private ObservableCollection<GenericItemInfo> _reportsData;

        /// <summary>
        /// ResearchGroupId defaults to 0 and ReportsData to null, since no constructor sets either.
        /// </summary>
        public int ResearchGroupId
        {
            get { return _researchGroupId; }
            set
            {
                _researchGroupId = value;
                OnPropertyChanged("ResearchGroupId");
            }
        }

        public ObservableCollection<GenericItemInfo> ReportsData
        {
            get { return _reportsData; }
            set
            {
                _reportsData = value;
                OnPropertyChanged("ReportsData");
            }
        }
    }
}
