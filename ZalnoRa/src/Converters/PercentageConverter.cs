/*
 * One-way converter that writes a double as a percentage with two decimals, in the app's language
 * culture.
 */
using System;
using System.Globalization;
using ZalnoRa.Utils;
using Xamarin.Forms;

namespace ZalnoRa.Converters
{
    public class PercentageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            CultureInfo cltr = new CultureInfo(Settings.TwoLetterISOLanguage);
            // English puts the sign after the number, as 12.5 to "12.50 %"; other languages put it
            // first, with that culture's decimal separator.
            string format = Settings.TwoLetterISOLanguage == "en" ? "{0:0.00} %" : "% {0:0.00}";

            return string.Format(cltr, format, (double)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
