/*
 * Exercises the profile page through the phone and reads the results back with the app's own
 * UserServices client. OpenProfile makes a fresh install and opens menu row 2, the profile. The
 * tests type into named entries, tap buttons and answer each alert with Tamam before going on.
 * Code joins the stored DeviceCode and PublicKey with an underscore, so the direct service calls
 * reach the same record the page saved.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xunit;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.ServiceClients;
using ZalnoRa.Utils;

namespace ZalnoRa.Tests
{
    /// <summary>
    /// Job 6, the profile (menu Profil): saved only with KVKK consent and a valid email, then the
    /// device's QR code; its sectors; and the checks the profile rests on.
    /// </summary>
    public class ProfileTests : PhoneTest
    {
        readonly UserServices users = new UserServices();

        public ProfileTests(BackendFixture backend) : base(backend)
        {
        }

        /// <summary>
        /// Blocks on the task's Result so the synchronous tests can call the async clients; a
        /// failed call surfaces as an AggregateException.
        /// </summary>
        static T Wait<T>(Func<Task<T>> call) => Task.Run(call).Result;

        /// <summary>
        /// With the public key K7Q2M9X4 set by Start and device code G, this gives G_K7Q2M9X4.
        /// </summary>
        static string Code => Settings.DeviceCode + "_" + Settings.PublicKey;

        string OpenProfile()
        {
            Start();
            Run("menu");
            return Run("row MenuItemsListView 2");
        }

        [Fact]
        public void ProfileIsSavedWithConsentAndAValidEmailThenShowsTheQrCode()
        {
            // A fresh install has an empty name, and the QR button refuses until the profile is
            // complete.
            Assert.Contains("NameEntry=\n", OpenProfile());
            Assert.Contains("Etkinlik kodunuzu almak için lütfen profilinizi tamamlayınız.", Run("tap QR Kod Oluştur"));

            Run("answer Tamam", "type NameEntry Ali", "type SurnameEntry Veli", "type EmailEntry ali@");
            // An invalid email is reported before missing KVKK consent is.
            Assert.Contains("Lütfen geçerli bir e-posta adresi giriniz.", Run("tap Kaydet"));
            Run("answer Tamam", "type EmailEntry ali@example.com");
            Assert.Contains("Profilinizi güncellemek için lütfen KVKK onayını veriniz.", Run("tap Kaydet"));
            Run("answer Tamam");
            // Giving consent opens the agreement popup, which must be closed with Kapat before
            // saving.
            Assert.Contains("-- popup KVKKAgreementPage --", Run("toggle KVKKAcceptenceBoolEntry"));
            Run("tap Kapat");
            Assert.Contains("Profiliniz güncellendi.", Run("tap Kaydet"));
            Assert.True(Settings.isProfileKVKKLawAccepted);

            Assert.Contains("[qr] " + Code + "\n", Run("answer Tamam", "tap QR Kod Oluştur"));
            // Leaving for row 0 and returning reloads the page, so the entries shown are the saved
            // ones, and consent already given opens no popup.
            var again = Run("tap Kapat", "menu", "row MenuItemsListView 0", "menu", "row MenuItemsListView 2");
            Assert.Contains("NameEntry=Ali\nSurnameEntry=Veli\n", again);
            Assert.Contains("EmailEntry=ali@example.com\n", again);
            Assert.Contains("KVKKAcceptenceBoolEntry=on\n", again);
            Assert.DoesNotContain("-- popup", again);

            // A seeded member's profile, as the backend gives it, saves too.
            Start(deviceCode: "22222222-2222-2222-2222-222222222222");
            // Only consent is given here; the other fields are saved as loaded from the backend.
            Run("menu", "row MenuItemsListView 2", "toggle KVKKAcceptenceBoolEntry", "tap Kapat");
            Assert.Contains("Profiliniz güncellendi.", Run("tap Kaydet"));
        }

        [Fact]
        public void AStoredTaxNumberOpensNoConsentOnReturnAndSavesOnce()
        {
            // Both keys are preset in the store; returning from the sector page must not bring up
            // the consent popup.
            Start(settings: new Dictionary<string, string> { ["profile_Info_Question_key"] = "true", ["tax_number"] = "1234567890" });
            Run("menu", "row MenuItemsListView 2");
            Assert.DoesNotContain("-- popup", Run("tap Sektör Ekle", "back"));

            Run("toggle KVKKAcceptenceBoolEntry", "tap Kapat", "type NameEntry Ali", "type SurnameEntry Veli", "type EmailEntry ali@example.com");
            Assert.Contains("Profiliniz güncellendi.", Run("tap Kaydet"));
            // Answering the success alert must not save again.
            Assert.DoesNotContain("Profiliniz güncellendi.", Run("answer Tamam"));
        }

        [Fact]
        public void SectorsAreAddedListedAndRemovedWithTheMinusImage()
        {
            OpenProfile();
            // Picking rows 1 and 3 of the sector list in turn adds Tekstil, then Halı.
            Run("tap Sektör Ekle", "row MainListView 1", "tap Sektör Ekle");
            Assert.Equal(new[] { "  0: Tekstil | (minus.png)", "  1: Halı | (minus.png)" },
                AnnouncementsTests.Rows(Run("row MainListView 3"), "StackLayout"));

            var left = Run("row StackLayout 0 minus.png");
            Assert.DoesNotContain("[crash]", left);
            Assert.Equal(new[] { "  0: Halı | (minus.png)" }, AnnouncementsTests.Rows(left, "StackLayout"));
            // The backend keeps only Halı, so the removal reached the server as well.
            Assert.Equal("Halı", Assert.Single(Wait(() => users.GetUserSectors(new GetUserSectorsPostObject { DeviceCode = Code })).Result).Description);
        }

        [Fact]
        public void BadTaxAndIdentityNumbersAreNotSavedAndThePhoneIsAlsoRequired()
        {
            OpenProfile();
            Run("toggle KVKKAcceptenceBoolEntry", "tap Kapat", "type NameEntry Ali", "type SurnameEntry Veli", "type EmailEntry ali@example.com",
                "type CompanyTaxEntry 1234567890", "type IdentityNumberEntry 1234567890");
            Assert.Contains("Profiliniz güncellendi.", Run("tap Kaydet"));
            var profile = Wait(() => users.GetUserProfile(new RegisterDTO { DeviceCode = Code, ReRegister = true })).Result.CustomerInfo;
            Assert.Equal("1234567890", profile.CompanyTaxNumber);
            // The ten-digit tax number is stored, but a ten-digit identity number is not.
            Assert.Equal("", profile.IdentityNumber ?? "");

            // A bad tax number stops the save, so the stored one is kept.
            Run("answer Tamam", "type CompanyTaxEntry 123456789", "type ComNameEntry Yeni");
            // Nine digits fail the tax check and stop the whole save, so the company name typed
            // with it is not stored either.
            Assert.Contains("Vergi numarası geçersiz olduğu için kaydedilmedi.", Run("tap Kaydet"));
            Assert.DoesNotContain("Profiliniz güncellendi.", Run("answer Tamam"));
            profile = Wait(() => users.GetUserProfile(new RegisterDTO { DeviceCode = Code, ReRegister = true })).Result.CustomerInfo;
            Assert.Equal("1234567890", profile.CompanyTaxNumber);
            Assert.NotEqual("Yeni", profile.CompanyName);

            // Name, surname and email give the QR code; the pages that need a complete profile
            // (GroupsPage) also want the phone.
            Assert.Contains("[qr] ", Run("tap QR Kod Oluştur"));
            // Without a phone, the requirements check fails even with the flag false.
            Assert.False(Wait(() => users.IsCurrentUserProfileRequirementsMet(Code, false)).Success);

            // Eleven digits are accepted as an identity number, and with the phone added both
            // forms of the check pass.
            Run("tap Kapat", "type PhoneEntry 05321234567", "type CompanyTaxEntry 1234567890", "type IdentityNumberEntry 12345678901");
            Assert.DoesNotContain("Vergi", Run("tap Kaydet"));
            profile = Wait(() => users.GetUserProfile(new RegisterDTO { DeviceCode = Code, ReRegister = true })).Result.CustomerInfo;
            Assert.Equal("1234567890", profile.CompanyTaxNumber);
            Assert.Equal("12345678901", profile.IdentityNumber);
            Assert.True(Wait(() => users.IsCurrentUserProfileRequirementsMet(Code, false)).Success);
            Assert.True(Wait(() => users.IsCurrentUserProfileRequirementsMet(Code, true)).Success);
        }
    }
}
