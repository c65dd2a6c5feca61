/*
 * Goes from the home tile to the fairs page and the event list, picks months by picker index (0
 * for January) or by arrows, and checks each screen's text. Events is the shared start for the
 * arrow test; Shows compares whole lines, so a lone arrow label can be told apart from text that
 * contains it.
 */
using System.Linq;
using Xunit;

namespace ZalnoRa.Tests
{
    /// <summary>
    /// Fairs and events: the home tile "Fuar ve Etkinlikler", the fairs web page and the events
    /// of a month with their detail and link.
    /// </summary>
    public class FairsAndEventsTests : PhoneTest
    {
        public FairsAndEventsTests(BackendFixture backend) : base(backend)
        {
        }

        string Events()
        {
            Start();
            var choice = Run("tap Fuar ve Etkinlikler");
            Assert.Contains("Fuarlar", choice);
            return Run("tap Etkinlikler");
        }

        /// <summary>
        /// This is an exact line match: "&lt;" counts only when a line holds nothing else.
        /// </summary>
        static bool Shows(string screen, string line) => screen.Split('\n').Contains(line);

        [Fact]
        public void EventsOfAMonthOpenWithTheirLinks()
        {
            Start();
            var fairs = Run("tap Fuar ve Etkinlikler", "tap Fuarlar");
            Assert.Contains("== Fuarlar ==", fairs);
            Assert.Contains("web https://", fairs);

            var may = Run("back", "tap Etkinlikler", "pick monthPicker 4");
            // Picker index 4 gives May, and its list also holds an event dated 28 April.
            Assert.True(Shows(may, "Mayıs"));
            Assert.Contains("0: Ev Tekstili Fuarı | 28.04.", may);
            Assert.Contains("1: E-İhracat Semineri | 20.05.", may);
            Assert.Contains("| 14:00 | - |", may);

            // Tapping a row shows the event's detail as HTML in the web view. The row's hint label
            // follows the event's link instead: the backend contact page opens in the web view,
            // and the URL with target=new goes to the external opener.
            var detail = Run("row ListView 1");
            Assert.Contains("== E-İhracat Semineri ==", detail);
            Assert.Contains("web html", detail);
            var link = Run("back", "row ListView 1 Etkinlik detayı için dokunun");
            Assert.Contains("web " + Backend.Url + "Common/Contact", link);
            var browser = Run("back", "row ListView 0 Etkinlik detayı için dokunun");
            Assert.Contains("[open] https://fuar.example/ev-tekstili?target=new", browser);

            // Index 8 is September; its event's detail opens, but its link is refused with an
            // alert, which the next run closes with Tamam.
            var external = Run("pick monthPicker 8", "row ListView 0");
            Assert.Contains("web " + Backend.Url + "Message/Detail/7", external);
            var noLink = Run("back", "row ListView 0 Etkinlik detayı için dokunun");
            Assert.Contains("Etkinlik bağlantısı geçersiz.", noLink);

            var none = Run("answer Tamam", "pick monthPicker 0");
            Assert.True(Shows(none, "Ocak"));
            Assert.Contains("Etkinlik bulunmamaktadır.", none);
        }

        [Fact]
        public void MonthArrowsStopAtJanuaryAndDecember()
        {
            Events();
            // Tapping < in January keeps January and hides the < arrow.
            var january = Run("pick monthPicker 0", "tap <");
            Assert.True(Shows(january, "Ocak"));
            Assert.False(Shows(january, "<"));
            Assert.True(Shows(january, ">"));

            var february = Run("tap >");
            Assert.True(Shows(february, "Şubat"));
            Assert.True(Shows(february, "<"));

            // Index 10 is November; after two taps on > the list shows December, where the > arrow
            // is gone.
            var december = Run("pick monthPicker 10", "tap >", "tap >");
            Assert.True(Shows(december, "Aralık"));
            Assert.False(Shows(december, ">"));
            Assert.Contains("Yılın İhracat Şampiyonları Ödül Töreni", december);

            var november = Run("tap <");
            Assert.True(Shows(november, "Kasım"));
            Assert.Contains("Moda Fuarı 2026", november);
        }
    }
}
