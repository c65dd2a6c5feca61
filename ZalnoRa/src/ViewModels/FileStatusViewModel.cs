/*
 * Holds the display values for one file's status as strings. Each public setter stores the raw
 * value and then passes the property's own name to OnPropertyChanged, so those literal names must
 * be changed along with any property rename. Plain text properties return exactly what was stored.
 * The three date properties also keep the raw text, but they reparse and reformat it each time
 * they are read.
 */
namespace ZalnoRa.ViewModels
{
    using System;
    using ZalnoRa.DataTransferObjects;

    public class FileStatusViewModel : BaseViewModel
    {
        /// <summary>
        /// Private auto-properties act as backing stores for the public properties below. Reading
        /// or writing them directly raises no notification.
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

        string fileStatusExplained { get; set; }
        public string FileStatusExplained
        {
            get { return fileStatusExplained; }
            set
            {
                fileStatusExplained = value;
                OnPropertyChanged("FileStatusExplained");
            }
        }

        string tcmbSendDate { get; set; }
        public string TCMBSendDate
        {
            get { return tcmbSendDate; }
            set
            {
                tcmbSendDate = value;
                OnPropertyChanged("TCMBSendDate");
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
        /// Each date getter reparses the stored text with DateTime.Parse under the current culture
        /// on every read. Text that is non-blank but not a date is accepted by the setter and only
        /// throws FormatException later, from the getter.
        /// </summary>
        string dateExamined;
        public string DateExamined
        {
            get 
            {
                if (!string.IsNullOrWhiteSpace(dateExamined))
                {
                    DateTime dateTime = DateTime.Parse(dateExamined);
                    // Date drops the time of day, and ToString then gives the culture's short
                    // date, a space and a time. Only the first space-separated token is kept.
                    // Under en-US the text is "M/d/yyyy h:mm:ss tt", so the "M/d/yyyy" part is
                    // returned.
                    return dateTime.Date.ToString().Split(' ')[0];
                }
                // Null, empty or whitespace-only text yields this fixed placeholder instead of a
                // date.
                return "BELİRTİLMEMİŞ";
            }

            set
            {
                dateExamined = value;
                OnPropertyChanged("DateExamined");
            }
        }

        string fairStartDate;
        public string FairStartDate
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(fairStartDate))
                {
                    DateTime dateTime = DateTime.Parse(fairStartDate);
                    return dateTime.Date.ToString().Split(' ')[0];
                }
                return "BELİRTİLMEMİŞ";
            }

            set
            {
                fairStartDate = value;
                OnPropertyChanged("FairStartDate");
            }
        }

        string fairEndDate;
        public string FairEndDate
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(fairEndDate))
                {
                    DateTime dateTime = DateTime.Parse(fairEndDate);
                    return dateTime.Date.ToString().Split(' ')[0];
                }
                return "BELİRTİLMEMİŞ";
            }

            set
            {
                fairEndDate = value;
                OnPropertyChanged("FairEndDate");
            }
        }

        /// <summary>
        /// DeservedTL and DeservedUSD are passed through unchanged, with no number parsing or
        /// formatting.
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

        string deservedUSD { get; set; }
        public string DeservedUSD
        {
            get { return deservedUSD; }
            set
            {
                deservedUSD = value;
                OnPropertyChanged("DeservedUSD");
            }
        }
    }
}
