/*
 * Holds four integer timeouts and four collections for the main page: slider carousel data,
 * finance data, tweets and export numbers. Every setter stores the value and passes the property's
 * name to OnPropertyChanged.
 */
using System.Collections.ObjectModel;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.Models;
using XamarinForms.Models;

namespace ZalnoRa.ViewModels
{
    public class MainPageViewModel : BaseViewModel
    {
        /// <summary>
        /// The four timeouts share one starting value but can be changed independently.
        /// </summary>
        private int _sliderTimeout;
        private int _currencyTimeout;
        private int _twitterTimeout;
        private int _exportNumbersTimeout;

        /// <summary>
        /// None of the four collections is created here, so each stays null until a caller assigns
        /// one. Adding to an assigned collection does not go through these setters.
        /// </summary>
        private ObservableCollection<CarouselData> _sliderData;
        private ObservableCollection<AAFinanceData> _financeData;
        private ObservableCollection<Tweet> _tweetsData;
        private ObservableCollection<ExportNumberDTO> _exportNumbersData;

        /// <summary>
        /// Every timeout is set through its property rather than its field, so a notification is
        /// raised for each of the four initial 8000 values.
        /// </summary>
        public MainPageViewModel()
        {
            SliderTimeout = 8000;
            CurrencyTimeout = 8000;
            TwitterTimeout = 8000;
            ExportNumbersTimeout = 8000;
        }

        public int SliderTimeout
        {
            get { return _sliderTimeout; }
            set
            {
                _sliderTimeout = value;
                OnPropertyChanged("SliderTimeout");
            }
        }

        public int CurrencyTimeout
        {
            get { return _currencyTimeout; }
            set
            {
                _currencyTimeout = value;
                OnPropertyChanged("CurrencyTimeout");
            }
        }

        public int TwitterTimeout
        {
            get { return _twitterTimeout; }
            set
            {
                _twitterTimeout = value;
                OnPropertyChanged("TwitterTimeout");
            }
        }

        public int ExportNumbersTimeout
        {
            get { return _exportNumbersTimeout; }
            set
            {
                _exportNumbersTimeout = value;
                OnPropertyChanged("ExportNumbersTimeout");
            }
        }

        /// <summary>
        /// Replacing SliderData raises a notification for the property. Changes inside the
        /// collection rely on ObservableCollection's own collection-changed events.
        /// </summary>
        public ObservableCollection<CarouselData> SliderData
        {
            get { return _sliderData; }
            set
            {
                _sliderData = value;
                OnPropertyChanged("SliderData");
            }
        }

        public ObservableCollection<AAFinanceData> FinanceData
        {
            get { return _financeData; }
            set
            {
                _financeData = value;
                OnPropertyChanged("FinanceData");
            }
        }

        public ObservableCollection<Tweet> TweetsData
        {
            get { return _tweetsData; }
            set
            {
                _tweetsData = value;
                OnPropertyChanged("TweetsData");
            }
        }

        public ObservableCollection<ExportNumberDTO> ExportNumbersData
        {
            get { return _exportNumbersData; }
            set
            {
                _exportNumbersData = value;
                OnPropertyChanged("ExportNumbersData");
            }
        }


    }
}
