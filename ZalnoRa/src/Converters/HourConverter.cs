/*
 * One-way converter that shows a DateTime as an hour and minute in the app's language culture.
 */
using System;
using System.Globalization;
using ZalnoRa.Utils;
using Xamarin.Forms;

namespace ZalnoRa.Converters
{
    public class HourConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string hour = string.Format(new CultureInfo(Settings.TwoLetterISOLanguage), "{0:HH:mm}", (DateTime)value);

            // Any time whose hour and minute are zero counts as no time, so 00:00:30 also shows as
            // an empty string.
            if (hour == "00:00")
                return "";
            else
                return hour;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
