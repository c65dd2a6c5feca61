/*
 * Describes one language choice in a list, with a code, a label, a current-language flag, display
 * colours and a logo. Only the colour and logo setters raise PropertyChanged, so a bound view
 * refreshes for those alone; the other three properties change silently.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace ZalnoRa.DataTransferObjects
{
    public class LocalLanguageDTO : INotifyPropertyChanged
    {
        public string TwoLetterISOLanguage { get; set; }

        public bool IsCurrentLanguage { get; set; }

        public string LanguageText { get; set; }

        private Color itemBackGroundColor;

        public Color ItemBackGroundColor
        {
            get { return itemBackGroundColor; }
            // Raises the event on every assignment, even when the new value equals the old one.
            set
            {
                itemBackGroundColor = value;
                OnPropertyChanged(nameof(ItemBackGroundColor));
            }
        }

        private Color itemTextColor;

        public Color ItemTextColor
        {
            get { return itemTextColor; }
            set
            {
                itemTextColor = value;
                OnPropertyChanged(nameof(ItemTextColor));
            }
        }

        private ImageSource languageLogo;

        public ImageSource LanguageLogo
        {
            get { return languageLogo; }
            set
            {
                languageLogo = value;
                OnPropertyChanged(nameof(LanguageLogo));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Callers here pass the name through nameof; with no subscribers the null-conditional call
        /// does nothing.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
