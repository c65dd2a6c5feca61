/*
 * One announcement as Message/GetMessages and GetMessageById return it, plus the texts and styles
 * the lists fill in for display. The display members change while a row is shown, so they notify.
 * FontSize starts from the stored text size.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using ZalnoRa.Utils;
using ZalnoRa.ViewModels;

namespace ZalnoRa.Models
{
    public class AnnouncmentObject : BaseViewModel
    {
        private bool isFavorite;
        private string isFavoriteText;
        private string isFavoriteImage;
        private FontAttributes fontAttribute;
        private int fontSize = Settings.FontSize;

        public int Id { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }
        public string Description { get; set; }
        public string DescriptionToPlainText { get; set; }
        public string CreatedOn { get; set; }
        public bool IsRead { get; set; }
        public List<string> CYRORIXAttachments { get; set; }
        public int? DisplayOrder { get; set; }

        public string Day { get; set; }
        public string DayName { get; set; }
        public string MonthName { get; set; }

        public bool IsFavorite
        {
            get { return isFavorite; }
            set { isFavorite = value; OnPropertyChanged("IsFavorite"); }
        }

        public string IsFavoriteText
        {
            get { return isFavoriteText; }
            set { isFavoriteText = value; OnPropertyChanged("IsFavoriteText"); }
        }

        public string IsFavoriteImage
        {
            get { return isFavoriteImage; }
            set { isFavoriteImage = value; OnPropertyChanged("IsFavoriteImage"); }
        }

        public FontAttributes FontAttribute
        {
            get { return fontAttribute; }
            set { fontAttribute = value; OnPropertyChanged("FontAttribute"); }
        }

        public int FontSize
        {
            get { return fontSize; }
            set { fontSize = value; OnPropertyChanged("FontSize"); }
        }
    }
}
