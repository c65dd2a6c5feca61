using System;
using System.Collections.Generic;
using PhoneStandIn;
using Xunit;
using ZalnoRa.Utils;

namespace ZalnoRa.Tests
{
    /// <summary>
    /// Base of the tests that drive the app on the phone stand-in, from its launcher, against the
    /// backend stand-in. Each Start is a new install with its own settings store.
    /// </summary>
    [Collection("backend")]
    public abstract class PhoneTest : IDisposable
    {
        public const string Admin = "11111111-1111-1111-1111-111111111111";

        protected readonly BackendFixture Backend;
        protected Phone Phone;

        protected PhoneTest(BackendFixture backend)
        {
            Backend = backend;
        }

        /// <summary>
        /// Installs and starts the app; with registered, the device has gone through the wizard
        /// and holds a device code and key (a new one unless given), and unless popupShown is
        /// false it has seen the backend's home popup, so the home page opens without it.
        /// </summary>
        protected string Start(bool registered = true, string deviceCode = null, Dictionary<string, string> settings = null, bool popupShown = true)
        {
            OwnStoreTest.UseNewStore();
            Environment.SetEnvironmentVariable("TWITTER_API", Backend.Url + "twitter");
            var all = new Dictionary<string, string>
            {
                ["api_url_host"] = Backend.Url + "api/",
                ["web_url_host"] = Backend.Url
            };
            if (registered)
            {
                all["wizard_completed"] = "true";
                all["device_code_key"] = deviceCode ?? Guid.NewGuid().ToString();
                all["PublicKeyKey"] = "K7Q2M9X4";
                if (popupShown)
                {
                    all["PopupPictureDescriptionKey"] = "Moda Fuarı 2026 kayıtları açıldı.";
                    all["PopupPictureUrlKey"] = Backend.Url + "media/popup-moda-fuari.png";
                }
            }
            foreach (var setting in settings ?? new Dictionary<string, string>())
                all[setting.Key] = setting.Value;
            Phone = new Phone(all);
            return Phone.Start();
        }

        protected string Run(params string[] commands)
        {
            string screen = null;
            foreach (var command in commands)
                screen = Phone.Run(command);
            return screen;
        }

        /// <summary>
        /// With off, the app's requests reach no endpoint and the backend answers each with an
        /// empty 404, as a failing server would; Dispose turns it on again.
        /// </summary>
        protected void BackendAnswers(bool on) => Settings.ApiUrlHost = Backend.Url + (on ? "api/" : "gone/");

        public void Dispose()
        {
            Phone?.Dispose();
            BackendAnswers(true);
        }
    }
}
