/*
 * Holds one busy flag whose setter passes "IsBusy" to OnPropertyChanged.
 */
namespace ZalnoRa.ViewModels
{
    public class ForgotViewModel : BaseViewModel
    {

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
