/*
 * One-way converter that yields true when a bound integer equals the integer passed as the
 * parameter, such as the selected tab index.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace ZalnoRa.Converters
{
    public class TabViewVisibleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Convert.ToInt32 turns null into 0, so a missing value or parameter matches index 0.
            int valueInt = System.Convert.ToInt32(value);
            int parameterInt = System.Convert.ToInt32(parameter);

            return valueInt.Equals(parameterInt);

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
