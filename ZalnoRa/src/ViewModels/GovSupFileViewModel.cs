/*
 * Holds display strings for one support file. Each setter stores the raw value, then passes its
 * property's own name to OnPropertyChanged. TcmbRate, DateExamined and ApplicationDate keep the
 * raw text and turn it into a day/month/year string on each read. All other properties return
 * exactly what was stored.
 */
namespace ZalnoRa.ViewModels
{
    using System;
    using ZalnoRa.DataTransferObjects;

    public class GovSupFileViewModel : BaseViewModel
    {
        /// <summary>
        /// Most backing members are private auto-properties, while the three date values use plain
        /// fields. Writing either kind directly skips notification.
        /// </summary>
        string name { get; set; }
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                OnPropertyChanged("Name");
            }
        }

        string email { get; set; }
        public string Email
        {
            get { return email; }
            set
            {
                email = value;
                OnPropertyChanged("Email");
            }
        }

        string phone { get; set; }
        public string Phone
        {
            get { return phone; }
            set
            {
                phone = value;
                OnPropertyChanged("Phone");
            }
        }

        string fileStatusDescription { get; set; }
        public string FileStatusDescription
        {
            get { return fileStatusDescription; }
            set
            {
                fileStatusDescription = value;
                OnPropertyChanged("FileStatusDescription");
            }
        }  
        
        string infoText { get; set; }
        public string InfoText
        {
            get { return infoText; }
            set
            {
                infoText = value;
                OnPropertyChanged("InfoText");
            }
        }

        /// <summary>
        /// The stored value is read as a date, not as a number.
        /// </summary>
        string tcmbRate;
        public string TcmbRate
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(tcmbRate))
                {
                    // DateTime.Parse uses the current culture, so a non-blank value that does not
                    // parse throws FormatException when the property is read.
                    DateTime dateTime = DateTime.Parse(tcmbRate);                    
                    // The parts are joined by slashes in day/month/year order with no zero
                    // padding, whatever the culture. Day 5 of month 3 gives "5/3/" followed by the
                    // four-digit year.
                    return string.Format("{0}/{1}/{2}", dateTime.Date.Day, dateTime.Date.Month, dateTime.Date.Year).Split(' ')[0];
                }
                // Null, empty or whitespace text returns the fixed placeholder.
                return "BELİRTİLMEMİŞ";
            }

            set
            {
                tcmbRate = value;
                OnPropertyChanged("TcmbRate");
            }
        }

        string dateExamined;
        public string DateExamined
        {
            get 
            {
                if (!string.IsNullOrWhiteSpace(dateExamined))
                {
                    DateTime dateTime = DateTime.Parse(dateExamined);
                    // The conversion is the same as for TcmbRate. The day-first order stays fixed
                    // even where the culture's own short date puts the month first, as en-US does.
                    return string.Format("{0}/{1}/{2}", dateTime.Date.Day, dateTime.Date.Month, dateTime.Date.Year).Split(' ')[0];
                }
                return "BELİRTİLMEMİŞ";
            }

            set
            {
                dateExamined = value;
                OnPropertyChanged("DateExamined");
            }
        }

        string applicationDate;
        public string ApplicationDate
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(applicationDate))
                {
                    DateTime dateTime = DateTime.Parse(applicationDate);
                    return string.Format("{0}/{1}/{2}", dateTime.Date.Day, dateTime.Date.Month, dateTime.Date.Year).Split(' ')[0];
                }
                return "BELİRTİLMEMİŞ";
            }

            set
            {
                applicationDate = value;
                OnPropertyChanged("ApplicationDate");
            }
        }

        string statusDescription { get; set; }
        public string StatusDescription
        {
            get { return statusDescription; }
            set
            {
                statusDescription = value;
                OnPropertyChanged("StatusDescription");
            }
        }

        /// <summary>
        /// DeservedTL is passed through as stored, with no number formatting.
        /// </summary>
        string deservedTL { get; set; }
        public string DeservedTL
        {
            get { return deservedTL; }
            set
            {
                deservedTL = value;
                OnPropertyChanged("DeservedTL");
            }
        }
    }
}
