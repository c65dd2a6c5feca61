using System.Collections.ObjectModel;
using ZalnoRa.DataTransferObjects;

namespace ZalnoRa.ViewModels
{
    /// <summary>
    /// Holds the events of the chosen month; null when the month has none.
    /// </summary>
    public class EtkinliklerViewModel : BaseViewModel
    {
        private ObservableCollection<CYRORIXEventModel> eventModels;
        public ObservableCollection<CYRORIXEventModel> EventModels
        {
            get { return eventModels; }
            set
            {
                eventModels = value;
                OnPropertyChanged("EventModels");
            }
        }
    }
}
