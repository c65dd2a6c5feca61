/*
 * Holds one collection of GenericItemGroup entries. There is no constructor, so ReportGroupsData
 * stays null until assigned, and each assignment notifies by name.
 */
using System.Collections.ObjectModel;
using ZalnoRa.DataTransferObjects;

namespace ZalnoRa.ViewModels
{
    public class ResearchAndReportGroupsViewModel : BaseViewModel
    {
        private ObservableCollection<GenericItemGroup> _reportGroupsData;

        public ObservableCollection<GenericItemGroup> ReportGroupsData
        {
            get { return _reportGroupsData; }
            set
            {
                _reportGroupsData = value;
                OnPropertyChanged("ReportGroupsData");
            }
        }
    }
}
