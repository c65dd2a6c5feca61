using System.ComponentModel;

namespace ZalnoRa.ViewModels
{
    /// <summary>
    /// Base of the view models and of the items a page binds and changes: raises PropertyChanged
    /// for a named property and offers the 16-point base size that lists scale with
    /// fontSizeConverter.
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged
    {
        public double FontSize16
        {
            get { return 16; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
