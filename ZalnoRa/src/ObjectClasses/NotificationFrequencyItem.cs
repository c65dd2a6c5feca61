/*
 * One push frequency choice on the settings page. The tick and the text size change while the
 * row is shown, so they notify.
 */
using ZalnoRa.ViewModels;

namespace ZalnoRa.ObjectClasses
{
    public class NotificationFrequencyItem : BaseViewModel
    {
        private bool isChecked;
        private int fontSize = Utils.Settings.FontSize;

        public int Id { get; set; }
        public string ItemTitle { get; set; }

        public bool IsChecked
        {
            get { return isChecked; }
            set { isChecked = value; OnPropertyChanged("IsChecked"); }
        }

        public int FontSize
        {
            get { return fontSize; }
            set { fontSize = value; OnPropertyChanged("FontSize"); }
        }
    }
}
