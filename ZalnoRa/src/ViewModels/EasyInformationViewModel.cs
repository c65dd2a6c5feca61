namespace ZalnoRa.ViewModels
{
    /// <summary>
    /// Holds which of the three information tabs is shown.
    /// </summary>
    public class EasyInformationViewModel : BaseViewModel
    {
        private int selectedTabIndex;
        public int SelectedTabIndex
        {
            get { return selectedTabIndex; }
            set
            {
                selectedTabIndex = value;
                OnPropertyChanged("SelectedTabIndex");
            }
        }
    }
}
