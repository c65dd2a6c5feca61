using System;
using System.Collections.Generic;
using Xunit;
using ZalnoRa.Utils;

namespace ZalnoRa.Tests
{
    /// <summary>
    /// Contact: the contact page (menu İletişim), the home tile Bize Ulaşın (WhatsApp, live chat,
    /// phone) and the side menu's footer (ask the chairman, WhatsApp, phone, social pages).
    /// </summary>
    public class ContactTests : PhoneTest
    {
        const string OutOfHours = "Şu anda mesai saatleri dışındayız.";

        public ContactTests(BackendFixture backend) : base(backend)
        {
        }

        /// <summary>
        /// The office-hours rule as the app applies it: weekdays with the hour from start to end,
        /// both included, in Istanbul.
        /// </summary>
        static bool InOfficeHours(int start, int end)
        {
            var now = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, TimeZoneInfo.FindSystemTimeZoneById("Europe/Istanbul"));
            return now.DayOfWeek != DayOfWeek.Saturday && now.DayOfWeek != DayOfWeek.Sunday && now.Hour >= start && now.Hour <= end;
        }

        [Fact]
        public void ContactPagesOpenFromTheMenuTheTileAndTheMenuFooter()
        {
            Start();
            var contact = Run("menu", "row MenuItemsListView 9");
            Assert.StartsWith("== İletişim ==", contact);
            Assert.Contains("web " + Backend.Url + "Common/SetLanguageByCode?languageCode=tr&returnUrl=/Common/Contact\n", contact);

            var chairman = Run("menu", "tap Başkana Sor");
            Assert.StartsWith("== Başkana Sor ==", chairman);
            Assert.Contains("web https://www.exporters-assembly.example/tr/baskana-ulas.html?m=1", chairman);
            var facebook = Run("back", "tap Facebook");
            Assert.StartsWith("== ORG-FACEBOOK ==", facebook);
            Assert.Contains("web https://www.facebook.com/exampleorg", facebook);
            Assert.Contains("web https://www.linkedin.com/company/exampleorg", Run("back", "tap LinkedIn"));
            Assert.Contains("[browser] https://www.youtube.com/channel/exampleorg", Run("back", "tap YouTube"));
            Assert.Contains("[open] tel:555 0 100", Run("tap quabeZa.png"));

            var us = Run("menu", "row MenuItemsListView 0", "tap Bize Ulaşın");
            Assert.StartsWith("== Bize Ulaşın ==", us);
            Assert.Contains("[open] tel:000 0 000", Run("tap quabeZa.png"));
        }

        [Fact]
        public void WhatsAppAndLiveChatFollowTheOfficeHours()
        {
            // Hours stored before the start are replaced by the backend's (9 to 18) once the home page
            // has loaded. The backend's hours are fixed in its seed, so the branch taken is the one
            // the clock gives.
            Start(settings: new Dictionary<string, string> { ["LiveSupportStartHourKey"] = "0", ["LiveSupportEndHourKey"] = "0" });
            Assert.Equal(9, Settings.LiveSupportStartHour);
            Assert.Equal(18, Settings.LiveSupportEndHour);
            var open = InOfficeHours(Settings.LiveSupportStartHour, Settings.LiveSupportEndHour);
            const string form = "web https://customer.example/tr/contact-form.html?m=1";

            var whatsapp = Run("tap Bize Ulaşın", "tap whatsappGreen.png");
            if (open)
            {
                Assert.Contains("[open] https://wa.me/900000000000", whatsapp);
                Assert.DoesNotContain(OutOfHours, whatsapp);
                var chat = Run("tap live_support2.png");
                Assert.StartsWith("== Canlı Destek ==", chat);
                Assert.Contains("web https://peki.io/mainnew/chat/YOUR_CHAT_ID?domain=customer.example&customBox=true", chat);
            }
            else
            {
                Assert.Contains("-- Dikkat --\n" + OutOfHours, whatsapp);
                Assert.DoesNotContain("[open]", whatsapp);
                Assert.Contains(form, Run("answer Tamam"));
                Assert.Contains("-- Dikkat --\n" + OutOfHours, Run("back", "tap live_support2.png"));
                Assert.Contains(form, Run("answer Tamam"));
            }

            // The side menu's WhatsApp has its own fixed hours, 9 to 18 in Istanbul.
            var menu = Run("back", "back", "menu", "tap whatsappGreen.png");
            if (InOfficeHours(9, 18))
                Assert.Contains("[open] https://wa.me/900000000000", menu);
            else
            {
                Assert.Contains("-- Dikkat --\n" + OutOfHours, menu);
                Assert.Contains("web https://www.exampleorg.example/tr/contact-form.html?m=1", Run("answer Tamam"));
            }
        }
    }
}
