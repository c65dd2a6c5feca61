/*
 * Routes the contact page's support buttons. The WhatsApp and live chat handlers log the tap, then
 * read the current day and hour in the Europe/Istanbul zone. On weekends, or outside the hour
 * window set by Settings.LiveSupportStartHour and Settings.LiveSupportEndHour, they show an alert
 * and push the contact form page. Inside the window, WhatsApp opens through Launcher and live chat
 * pushes a chat page. The phone button opens a tel: URI without logging or any time check.
 */
using System;
using System.Linq;
using ZalnoRa.CustomControls;
using ZalnoRa.Resources;
using ZalnoRa.Utils;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ContactUsPage : MelritorContentPage
    {
      
		public ContactUsPage ()
		{
			InitializeComponent ();
		}

        /// <summary>
        /// Logs the WhatsApp tap first, so the action is recorded even when the user is sent to the
        /// contact form.
        /// </summary>
        async void WhatsAppClickedAsync(object sender, EventArgs e)
        {
            MobileLogActionInsert("whatsapp");
            // Zero only lasts until the hour is read below.
            int currentHours = 0;

            TimeZoneInfo timezone = TimeZoneInfo.FindSystemTimeZoneById("Europe/Istanbul");
            // Converting from UtcNow means the device's own time zone does not affect the day or
            // hour used by the checks below.
            DateTime datetime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timezone);
            try
            {
                // The "HH" format gives the 24-hour clock with two digits, so 09:40 becomes "09"
                // and then 9; on any exception the device's local hour is used instead.
                currentHours = Convert.ToInt32(datetime.ToString("HH"));   
            }
            catch (Exception)
            {
                currentHours = DateTime.Now.Hour;
            }
            // The weekend test reads the Istanbul day computed above. Saturday and Sunday go to the
            // form whatever the hour.
            if (datetime.DayOfWeek == DayOfWeek.Saturday || datetime.DayOfWeek == DayOfWeek.Sunday)
            {
                string sMessage = Settings.TwoLetterISOLanguage == "tr" ? "Şu anda mesai saatleri dışındayız. Eğer iletişim formumuzu kullanarak bize mesaj bırakırsanız size en kısa zamanda yardımcı olabiliriz." : "There are no agents available right now to take your call. Please leave a message from our contact form and we will reply by email.";
                string sOkey = "Tamam";
                await DisplayAlert("Dikkat", sMessage, sOkey);
                // The awaited alert must be dismissed before this non-animated push of the contact
                // form page runs.
                await Navigation.PushAsync(new WebViewerPage("https://customer.example/tr/contact-form.html?m=1", AppResources.LiveSupport, false, false), false);
            }
            else
            {
                // Only whole hours are compared, so both ends are inclusive: with start 9 and end
                // 18, 18:59 is still open, while 19:00 and 08:59 go to the form.
                if (currentHours > Settings.LiveSupportEndHour || currentHours < Settings.LiveSupportStartHour)
                {
                    string sMessage = Settings.TwoLetterISOLanguage == "tr" ? "Şu anda mesai saatleri dışındayız. Eğer iletişim formumuzu kullanarak bize mesaj bırakırsanız size en kısa zamanda yardımcı olabiliriz." : "There are no agents available right now to take your call. Please leave a message from our contact form and we will reply by email.";
                    string sOkey = "Tamam";
                    await DisplayAlert("Dikkat", sMessage, sOkey);
                    await Navigation.PushAsync(new WebViewerPage("https://customer.example/tr/contact-form.html?m=1", AppResources.LiveSupport, false, false), false);
                }
                else
                {
                    #region SoltÜzeri
                    // The link opens only if the device reports a handler for it; otherwise a
                    // warning is shown and nothing is opened.
                    var result = await Launcher.CanOpenAsync("https://wa.me/900000000000");
                    if (result)
                    {
                        await Launcher.TryOpenAsync("https://wa.me/900000000000");
                    }
                    else
                    {
                        string warningMessage = Settings.TwoLetterISOLanguage == "tr" ? "WhatsApp uygulaması telefonunuzda yüklü değil." : "WhatsApp is not installed";
                        // Unlike the out-of-hours alerts, this alert also localizes its title and
                        // button.
                        string okeyText = Settings.TwoLetterISOLanguage == "tr" ? "Tamam" : "Okey";
                        await DisplayAlert(Settings.TwoLetterISOLanguage == "tr" ? "Dikkat" : "Warning", warningMessage, okeyText);
                    }


                    #endregion
                }
            }
           

        }

        async void QuabeZaClickedAsync(object sender, EventArgs e)
        {
            // Dials directly with no logging and no weekend or hour check, unlike the other two
            // handlers.
            Device.OpenUri(new Uri("tel:000 0 000"));   

        }

        /// <summary>
        /// Uses the same weekend and hour gating as the WhatsApp handler and differs only in what
        /// it does inside the window.
        /// </summary>
        async void LiveChatClicked(object sender, EventArgs e)
        {
            MobileLogActionInsert("livechat");
            TimeZoneInfo timezone = TimeZoneInfo.FindSystemTimeZoneById("Europe/Istanbul");
            DateTime datetime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timezone);
            int currentHours = 0;
            try
            {
                // Parsed the same way as in the WhatsApp handler, with the same fallback to the
                // device's local hour.
                currentHours = Convert.ToInt32(datetime.ToString("HH"));
            }
            catch (Exception)
            {
                currentHours = DateTime.Now.Hour;
            }
            // The weekend check uses the Istanbul day, as the hour check does.
            if (datetime.DayOfWeek == DayOfWeek.Saturday || datetime.DayOfWeek == DayOfWeek.Sunday)
            {
                string sMessage = Settings.TwoLetterISOLanguage == "tr" ? "Şu anda mesai saatleri dışındayız. Eğer iletişim formumuzu kullanarak bize mesaj bırakırsanız size en kısa zamanda yardımcı olabiliriz." : "There are no agents available right now to take your call. Please leave a message from our contact form and we will reply by email.";
                string sOkey = "Tamam";
                await DisplayAlert("Dikkat", sMessage, sOkey);
                await Navigation.PushAsync(new WebViewerPage("https://customer.example/tr/contact-form.html?m=1", AppResources.LiveSupport, false, false), false);
            }
            else
            {
                // The window is inclusive at both ends, as in the WhatsApp handler: an hour equal
                // to the start or end hour counts as open.
                if (currentHours > Settings.LiveSupportEndHour || currentHours < Settings.LiveSupportStartHour)
                {
                    string sMessage = Settings.TwoLetterISOLanguage == "tr" ? "Şu anda mesai saatleri dışındayız. Eğer iletişim formumuzu kullanarak bize mesaj bırakırsanız size en kısa zamanda yardımcı olabiliriz." : "There are no agents available right now to take your call. Please leave a message from our contact form and we will reply by email.";
                    string sOkey = "Tamam";
                    await DisplayAlert("Dikkat", sMessage, sOkey);
                    // The form page opens without animation, and only after the alert has been
                    // dismissed.
                    await Navigation.PushAsync(new WebViewerPage("https://customer.example/tr/contact-form.html?m=1", AppResources.LiveSupport, false, false), false);
                }
                else
                {
                    //Agent musaitse
                    await Navigation.PushAsync(new WebViewGridPage("https://peki.io/mainnew/chat/YOUR_CHAT_ID?domain=customer.example&customBox=true", AppResources.LiveSupport), false);
                }
            }
        }
    }
}
