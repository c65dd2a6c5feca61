/*
 * Calls each converter directly and checks the object it returns; the tests change Settings fields
 * between calls, and the next conversion follows them.
 */
using System;
using System.Globalization;
using Xunit;
using ZalnoRa.Converters;
using ZalnoRa.Utils;

namespace ZalnoRa.Tests
{
    /// <summary>
    /// The value converters the event list, the home page's rates, the report and GTIP lists and
    /// the tabbed supports page bind through, each with a settings store of its own.
    /// </summary>
    public class ConverterTests : OwnStoreTest
    {
        /// <summary>
        /// The culture passed is invariant, yet the Turkish results use a comma, so the number
        /// format comes from Settings and not from this argument.
        /// </summary>
        static object Convert(Xamarin.Forms.IValueConverter converter, object value, object parameter = null) =>
            converter.Convert(value, typeof(object), parameter, CultureInfo.InvariantCulture);

        [Fact]
        public void HourConverterShowsTheTimeAndNothingAtMidnight()
        {
            var hour = new HourConverter();
            Assert.Equal("19:05", Convert(hour, new DateTime(2026, 12, 18, 19, 5, 0)));
            Assert.Equal("00:01", Convert(hour, new DateTime(2026, 12, 18, 0, 1, 0)));
            // Only a time of exactly 00:00 gives an empty string; 00:01 is still shown.
            Assert.Equal("", Convert(hour, new DateTime(2026, 12, 18)));
        }

        [Fact]
        public void PercentageConverterPutsTheSignByLanguage()
        {
            var percentage = new PercentageConverter();
            // Turkish puts the sign first and rounds to two decimals, so -0.0812 becomes "%
            // -0,08".
            Assert.Equal("% 1,23", Convert(percentage, 1.234));
            Assert.Equal("% -0,08", Convert(percentage, -0.0812));

            Settings.TwoLetterISOLanguage = "en";
            Assert.Equal("1.23 %", Convert(percentage, 1.234));
        }

        [Fact]
        public void FontSizeConverterGrowsOnTallScreensAndShrinksOnNarrowOnes()
        {
            var fontSize = new FontSizeConverter();
            Assert.Equal(14.0, Convert(fontSize, 14.0));

            // Above a height of 1100, 14 becomes 19; at 1100 itself it becomes 15.8. Six decimals
            // of precision absorb floating-point error.
            Settings.ScreenHeight = 1101;
            Assert.Equal(19.0, (double)Convert(fontSize, 14.0), 6);
            Settings.ScreenHeight = 1100;
            Assert.Equal(15.8, (double)Convert(fontSize, 14.0), 6);

            // A width of 320 changes nothing while the height is 1100; at height 850 it shrinks 14
            // to 12, and a width of 350 brings back 14.
            Settings.ScreenWidth = 320;
            Assert.Equal(15.8, (double)Convert(fontSize, 14.0), 6);
            Settings.ScreenHeight = 850;
            Assert.Equal(12.0, (double)Convert(fontSize, 14.0), 6);
            Settings.ScreenWidth = 350;
            Assert.Equal(14.0, Convert(fontSize, 14.0));
        }

        [Fact]
        public void TabViewVisibleConverterShowsOnlyTheSelectedTab()
        {
            var visible = new TabViewVisibleConverter();
            // The result is true only when the int value equals the tab number passed as a string.
            Assert.Equal(true, Convert(visible, 1, "1"));
            Assert.Equal(false, Convert(visible, 2, "1"));
            Assert.Equal(true, Convert(visible, 0, "0"));
        }
    }
}
