/*
 * One-way binding converter that adjusts a font size by screen size, taking the dimensions from
 * Settings.
 */
using System;
using System.Globalization;
using ZalnoRa.Utils;
using Xamarin.Forms;

namespace ZalnoRa.Converters
{
    public class FontSizeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The height checks return before the width check, so a tall screen that is also
            // narrow never gets the reduction; height 900 turns 14 into 15.8.
            if(Settings.ScreenHeight > 1100)
            {
                // The value must be a boxed double or the cast throws.
                return (double)value + 5;
            }
            else if(Settings.ScreenHeight > 850)
            {
                return (double)value + 1.8;
            }

            if(Settings.ScreenWidth < 350)
            {
                return (double)value -2;
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
