/*
 * Starts unregistered so the wizard shows; two Devam taps pass both slides and reach the home
 * page, after which a device code is stored and the stored public key equals the expected value.
 */
using Xunit;

namespace ZalnoRa.Tests
{
    public class FirstRunTests : PhoneTest
    {
        public FirstRunTests(BackendFixture backend) : base(backend)
        {
        }

        [Fact]
        public void WizardShowsItsSlidesAndRegistersTheDevice()
        {
            var wizard = Start(registered: false);
            Assert.Contains("wizard_slide01.png", wizard);
            Assert.Contains("wizard_slide02.png", wizard);

            var home = Run("tap Devam", "tap Devam");
            Assert.Contains("Moda Fuarı 2026 Açılıyor", home);
            Assert.False(string.IsNullOrEmpty(ZalnoRa.Utils.Settings.DeviceCode));
            Assert.Equal("K7Q2M9X4", ZalnoRa.Utils.Settings.PublicKey);
        }
    }
}
