/*
 * Shows and edits the user's profile: each time the page appears it loads the profile and the
 * user's sectors from UserServices and fills the form, and the toolbar save button checks the form
 * and posts it back. Every request is identified by DeviceCode, which the constructor builds once
 * from Settings. GetProfileInfo starts the loading indicator and SetListItems stops it, so
 * OnAppearing runs them in that order. The consent switch opens the agreement popup only while
 * initializeToggleKvkk is set. Two toolbar commands step a font size stored in Settings and apply
 * it to the form's text fields.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZalnoRa.CustomControls;
using ZalnoRa.CustomRenderers;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.Resources;
using ZalnoRa.ServiceClients;
using ZalnoRa.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Linq;
using System.Text.RegularExpressions;
using Rg.Plugins.Popup.Extensions;

namespace ZalnoRa.Pages
{
    [XamlCompilationAttribute(XamlCompilationOptions.Skip)]
    public partial class ProfilePage : MelritorContentPage
    {
        /// <summary>
        /// Collects the sectors added by SetListItems. That method only appends, so callers clear
        /// this list before they reload.
        /// </summary>
        List<GetSectorsDTO> allItems;
        /// <summary>
        /// Wrapper around allItems that becomes the page's BindingContext. DeleteIconTapped removes
        /// the deleted sector from its Items before the list is rebuilt.
        /// </summary>
        GetSectorsDTOList items;

        private KVKKAgreementPage _kvkkAgreementPopup;
        private AcitivtyQrCodePopupPage _acitivtyQrCodePopup;

        private ToolbarItem saveItem = new ToolbarItem();

        /// <summary>
        /// Becomes true once first name, last name and email are all non-blank, after a profile
        /// load or a successful save. QrCodeGenerateClicked refuses to show the code until then,
        /// and no code here sets it back to false.
        /// </summary>
        bool qrCodeEnabled = false;

        UserServices userService;
        /// <summary>
        /// Sent with every service call. It stays empty when Settings.DeviceCode is blank;
        /// otherwise it is the device code and public key joined by an underscore, so "abc" and
        /// "k1" give "abc_k1".
        /// </summary>
        private String DeviceCode = "";

        /// <summary>
        /// The switch's Toggled handler checks this before opening the agreement popup.
        /// </summary>
        bool initializeToggleKvkk = false;

        public ProfilePage()
        {
            InitializeComponent();

            if (Device.RuntimePlatform == Device.iOS)
            {
                BackgroundColor = Color.White;
            }

            this.Title = AppResources.Profile;

            // This single popup instance is reused by both the agreement link and the consent
            // switch.
            _kvkkAgreementPopup = new KVKKAgreementPage();

            allItems = new List<GetSectorsDTO>();

            userService = new UserServices();

            if (!String.IsNullOrWhiteSpace(Settings.DeviceCode))
            {
                DeviceCode = Settings.DeviceCode + "_" + Settings.PublicKey;
            }

            // Added before the two font-size items, so the save button is first in ToolbarItems.
            this.SetToolbarItem();

            // Applies the stored size at construction; the size commands keep these same fields in
            // step later.
            this.NameEntry.FontSize = Settings.FontSize;
            this.SurnameEntry.FontSize= Settings.FontSize;
            this.PhoneEntry.FontSize = Settings.FontSize;
            this.EmailEntry.FontSize = Settings.FontSize;
            this.CompanyTaxEntry.FontSize = Settings.FontSize;
            this.ComNameEntry.FontSize = Settings.FontSize;
            this.FacebookEntry.FontSize = Settings.FontSize;
            this.TwitterEntry.FontSize = Settings.FontSize;
            this.InstagramEntry.FontSize = Settings.FontSize;
            this.UserInfoEntry.FontSize = Settings.FontSize;
            this.IdentityNumberEntry.FontSize = Settings.FontSize;

            ToolbarItems.Add(new ToolbarItem
            {
                Icon = (FileImageSource)"add.png",
                Command = SizeIncreaseCommand
            });

            ToolbarItems.Add(new ToolbarItem
            {
                Icon = (FileImageSource)"minus.png",
                Command = SizeDecreaseCommand
            });

        }

		/// <summary>
		/// Reloads from the server on every appearance, so a sector added on AddNewSectorPage shows
		/// when the user returns.
		/// </summary>
		protected override async void OnAppearing()
		{
			base.OnAppearing();
            initializeToggleKvkk = false;

            if (InternetConnectionHelper.IsInternetConnected())
            {
                // Awaited, so the switch set from the loaded profile is in place before
                // initializeToggleKvkk is set below.
                await GetProfileInfo();
                // SetListItems appends, so clearing first stops a repeat appearance from listing
                // each sector twice.
                allItems.Clear();
                await SetListItems();

                // When this setting is on, the locally stored tax and identity numbers replace the
                // values the server returned.
                if (Settings.ProfileInfoQuestion)
                {
                    if (!String.IsNullOrWhiteSpace(Settings.TaxNumber))
                    {
                        this.CompanyTaxEntry.Text = Settings.TaxNumber;
                        // The switch always ends off here, so the user must turn it on again
                        // before SaveItemClicked accepts a save.
                        this.KVKKAcceptenceBoolEntry.IsToggled = true;
                        this.KVKKAcceptenceBoolEntry.IsToggled = false;
                    }

                    if (!String.IsNullOrWhiteSpace(Settings.IdentityNumber))
                    {
                        this.IdentityNumberEntry.Text = Settings.IdentityNumber;
                    }
                }
            }
            else
            {
                await this.DisplayAlert(AppResources.Error, AppResources.PleaseCheckYourInternerConnection, AppResources.Ok);
            }

            // Cleared at the start of each appearance and set after its load, so toggles caused by
            // loading profile data do not open the consent popup; from here on, a user turning the
            // switch on shows the agreement.
            initializeToggleKvkk = true;
        }

        private Command sizeDecreaseCommand;
        /// <summary>
        /// Created on first read and cached, so the toolbar item and any later reader share one
        /// Command.
        /// </summary>
        public Command SizeDecreaseCommand
        {
            get
            {
                return sizeDecreaseCommand ?? (sizeDecreaseCommand =
                    new Command(async () => await ExecuteSizeDecreaseCommand()));
            }
        }
        /// <summary>
        /// Lowers the size by 3 only while it is above 13. For example, 16 becomes 13, and after
        /// that presses do nothing. The result is written to Settings, which the constructor reads
        /// when the page is built again.
        /// </summary>
        public async Task ExecuteSizeDecreaseCommand()
        {

            if (Settings.FontSize > 13)
            {
                Settings.FontSize = Settings.FontSize - 3;

                this.NameEntry.FontSize = Settings.FontSize;
                this.SurnameEntry.FontSize = Settings.FontSize;
                this.PhoneEntry.FontSize = Settings.FontSize;
                this.EmailEntry.FontSize = Settings.FontSize;
                this.CompanyTaxEntry.FontSize = Settings.FontSize;
                this.ComNameEntry.FontSize = Settings.FontSize;
                this.FacebookEntry.FontSize = Settings.FontSize;
                this.TwitterEntry.FontSize = Settings.FontSize;
                this.InstagramEntry.FontSize = Settings.FontSize;
                this.UserInfoEntry.FontSize = Settings.FontSize;
                this.IdentityNumberEntry.FontSize = Settings.FontSize;
            }
        }

        private Command sizeIncreaseCommand;
        public Command SizeIncreaseCommand
        {
            get
            {
                return sizeIncreaseCommand ?? (sizeIncreaseCommand =
                    new Command(async () => await ExecuteSizeIncreaseCommand()));
            }
        }
        /// <summary>
        /// Raises the size by 3 only while it is below 30, so the top value depends on the start:
        /// 27 becomes 30 and stops, but 29 becomes 32.
        /// </summary>
        public async Task ExecuteSizeIncreaseCommand()
        {

            if (Settings.FontSize < 30)
            {
                Settings.FontSize = Settings.FontSize + 3;

                this.NameEntry.FontSize = Settings.FontSize;
                this.SurnameEntry.FontSize = Settings.FontSize;
                this.PhoneEntry.FontSize = Settings.FontSize;
                this.EmailEntry.FontSize = Settings.FontSize;
                this.CompanyTaxEntry.FontSize = Settings.FontSize;
                this.ComNameEntry.FontSize = Settings.FontSize;
                this.FacebookEntry.FontSize = Settings.FontSize;
                this.TwitterEntry.FontSize = Settings.FontSize;
                this.InstagramEntry.FontSize = Settings.FontSize;
                this.UserInfoEntry.FontSize = Settings.FontSize;
                this.IdentityNumberEntry.FontSize = Settings.FontSize;
            }
        }

        /// <summary>
        /// Opens the same agreement popup as the consent switch, without changing the switch.
        /// </summary>
        private async void AgreementClicked(object sender, EventArgs e)
        {
            try
            {
                await Navigation.PushPopupAsync(_kvkkAgreementPopup);
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void SetToolbarItem()
        {
                this.saveItem.Text = "Kaydet";
                saveItem.Clicked += this.SaveItemClicked;

                this.ToolbarItems.Add(this.saveItem);
        }

        /// <summary>
        /// Asks for the profile with ReRegister set and copies the non-null fields into the form. A
        /// null response, or a missing Result or CustomerInfo, leaves the form untouched. It starts
        /// the loading indicator but does not stop it; SetListItems does that next in OnAppearing.
        /// </summary>
        async Task GetProfileInfo()
        {
            LoadingIndicator.IsRunning = true;
            
                var registerEP = new RegisterDTO
                {
                    DeviceCode = DeviceCode,
                    ReRegister = true
                };

                GetProfileResponse profileInfo = await userService.GetUserProfile(registerEP);
                if (profileInfo!=null && profileInfo.Result != null && profileInfo.Result.CustomerInfo != null)
                {
                    ZalnoRa.DataTransferObjects.CustomerInfo customerInfo = profileInfo.Result.CustomerInfo;


                    SetProfileInfo(customerInfo.FirstName, NameEntry);
                    SetProfileInfo(customerInfo.LastName, SurnameEntry);
                    SetProfileInfo(customerInfo.Email, EmailEntry);
                    SetProfileInfo(customerInfo.Phone, PhoneEntry);
                    SetProfileInfo(customerInfo.CompanyTaxNumber, CompanyTaxEntry);
                    SetProfileInfo(customerInfo.CompanyName, ComNameEntry);
                    SetProfileInfo(customerInfo.Facebook, FacebookEntry);
                    SetProfileInfo(customerInfo.Twitter, TwitterEntry);
                    SetProfileInfo(customerInfo.Instagram, InstagramEntry);
                    SetProfileInfo(customerInfo.IdentityNumber, IdentityNumberEntry);
                    SetProfileEditorInfo(customerInfo.UserInfo, UserInfoEntry);
                    // The switch state comes from the locally stored consent flag, not from the
                    // server response.
                    SetProfileSwitchInfo(Settings.isProfileKVKKLawAccepted, KVKKAcceptenceBoolEntry);

                    // Mobile admins get the event page button and everyone else gets the QR code
                    // button. Both are only ever made visible here, never hidden again.
                    if (customerInfo.IsMobileAdmin)
                    {
                        eventPageButton.IsVisible = true;
                    }
                    else
                    {
                        generateQrCode.IsVisible = true;
                    }
                    if (!String.IsNullOrWhiteSpace(customerInfo.FirstName) && !String.IsNullOrWhiteSpace(customerInfo.LastName) && !String.IsNullOrWhiteSpace(customerInfo.Email))
                    {
                        qrCodeEnabled = true;
                    }
                }
        }


        /// <summary>
        /// A null value keeps the current text, so a field the server omits still shows what was
        /// there before; an empty string does clear the field.
        /// </summary>
        void SetProfileInfo(string infoText, Xamarin.Forms.Entry editedEntry)
        {
            if(infoText != null)
            {
                editedEntry.Text = infoText;
            }
        }
        void SetProfileLabelInfo(string infoText, Xamarin.Forms.Label editedLabel)
        {
            if (infoText != null)
            {
                editedLabel.Text = infoText;
            }
        }

        void SetProfileEditorInfo(string infoText, Xamarin.Forms.Editor editedEntry)
        {
            if (infoText != null)
            {
                editedEntry.Text = infoText;
            }
        }

        void SetProfileSwitchInfo(Boolean infoBool, Xamarin.Forms.Switch editedSwitch)
        {
                editedSwitch.IsToggled = infoBool;
        }

        /// <summary>
        /// Adds each returned sector to allItems and binds the page to a new GetSectorsDTOList. If
        /// the response is null, the previous BindingContext stays. The loading indicator is
        /// stopped in both cases.
        /// </summary>
        async Task SetListItems()
        {

            var getSectorsDTO = new GetUserSectorsPostObject
            {
                DeviceCode = DeviceCode
            };

            GetSectorsResponse sectors = await userService.GetUserSectors(getSectorsDTO);
            if (sectors != null)
            {
                foreach (ZalnoRa.DataTransferObjects.GetSectorsDTO item in sectors.Result)
                {
                    allItems.Add(item);
                }
                BindingContext = items = new GetSectorsDTOList(allItems);
            }
            LoadingIndicator.IsRunning = false;
        }

        public bool isValidEmail(string inputEmail)
        {
            if (inputEmail == null || inputEmail.Equals(""))
            {
                return true;
            }

            Regex strRegex = new Regex(@"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}" +
            @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\" +
            @".)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$");

            if (strRegex.IsMatch(inputEmail))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Checks only the length: exactly 10 characters of any kind, so "12345abcde" passes. A
        /// null argument throws, so SaveItemClicked rules out blank text before calling this.
        /// </summary>
        public bool isValidCompanyTaxNumber(string inputTax)
        {
            if(inputTax.Length == 10)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The same length-only check for 11 characters; it also needs a non-null argument.
        /// </summary>
        public bool isValidIdentityNumber(string inputIdentity)
        {
            if (inputIdentity.Length == 11)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Checks connectivity, then email format, then the consent switch, then the tax number.
        /// The first check that fails shows an alert and nothing is sent. Each branch that started
        /// the indicator stops it before its alert.
        /// </summary>
        async void SaveItemClicked(object sender, EventArgs e)
        {

            if (InternetConnectionHelper.IsInternetConnected())
            {
                LoadingIndicator.IsRunning = true;
                var inputEmail = EmailEntry.Text;
                if (this.isValidEmail(inputEmail))
                {
                    if(KVKKAcceptenceBoolEntry.IsToggled)
                    {

                        String companyTaxNumber = "";
                        // A blank tax number is sent as it is. An invalid one shows a warning and
                        // stops the save, so the stored tax number is kept.
                        if (String.IsNullOrWhiteSpace(CompanyTaxEntry.Text) || this.isValidCompanyTaxNumber(CompanyTaxEntry.Text))
                        {
                            companyTaxNumber = CompanyTaxEntry.Text;
                        }
                        else
                        {
                            LoadingIndicator.IsRunning = false;
                            await this.DisplayAlert(AppResources.Warning, AppResources.TaxNumberUpdateError, AppResources.Ok);
                            return;
                        }

                        String identityNumber = "";
                        // An identity number of the wrong length does not stop the save;
                        // identityNumber stays the empty string, and that is what gets sent.
                        if (String.IsNullOrWhiteSpace(IdentityNumberEntry.Text) || isValidIdentityNumber(IdentityNumberEntry.Text))
                        {
                            identityNumber = IdentityNumberEntry.Text;
                        }
                        var editedProfileDTO = new UpdateProfileDTO
                        {
                            DeviceCode = DeviceCode,
                            FirstName = NameEntry.Text,
                            Email = EmailEntry.Text,
                            LastName = SurnameEntry.Text,
                            CompanyName = ComNameEntry.Text,
                            Phone = PhoneEntry.Text,
                            CompanyTaxNumber = companyTaxNumber,
                            IdentityNumber = identityNumber,
                            Facebook = FacebookEntry.Text,
                            Twitter = TwitterEntry.Text,
                            Instagram = InstagramEntry.Text,
                            UserInfo = UserInfoEntry.Text
                        };

                        // The consent flag is stored before the request, so it is kept even if the
                        // update fails.
                        Settings.isProfileKVKKLawAccepted = KVKKAcceptenceBoolEntry.IsToggled;

                        UpdateProfileResponse profileResult = await userService.UpdateUserProfile(editedProfileDTO);
                        if (profileResult!=null && profileResult.Result != null && profileResult.Result.Success)
                        {
                            LoadingIndicator.IsRunning = false;
                            await this.DisplayAlert(AppResources.Success, AppResources.ProfileUpdated, AppResources.Ok);

                            // A successful save with first name, surname and email all filled
                            // unlocks the QR code; a failed save leaves qrCodeEnabled unchanged.
                            if (!String.IsNullOrWhiteSpace(NameEntry.Text) && !String.IsNullOrWhiteSpace(SurnameEntry.Text) && !String.IsNullOrWhiteSpace(EmailEntry.Text))
                            {
                                qrCodeEnabled = true;
                            }
                        }
                        else
                        {
                            LoadingIndicator.IsRunning = false;
                            await this.DisplayAlert(AppResources.Error, AppResources.ThereWasAnUnexpectedError, AppResources.Ok);
                        }
                    }
                    else
                    {
                        LoadingIndicator.IsRunning = false;
                        await this.DisplayAlert(AppResources.Error, AppResources.AcceptTermsToUpdateProfile, AppResources.Ok);          
                    }

                }
                else
                {
                    LoadingIndicator.IsRunning = false;
                    await this.DisplayAlert(AppResources.Error, AppResources.EmailNotValid, AppResources.Ok);
                }
            }
            else
            {
                await this.DisplayAlert(AppResources.Error, AppResources.PleaseCheckYourInternerConnection, AppResources.Ok);
            }
            
        }
        /// <summary>
        /// When this page shows again, OnAppearing reloads the sector list.
        /// </summary>
        async void SektorEkleClicked(System.Object sender, System.EventArgs e)
        {
            await this.Navigation.PushAsync(new AddNewSectorPage());
        }

        /// <summary>
        /// The tapped image's BindingContext is cast straight to int, so it must hold the sector
        /// id. The sector is posted with Status false. On success the local item is removed and the
        /// list is reloaded from the server; if the id is not in items, nothing is reloaded.
        /// </summary>
        async void DeleteIconTapped(System.Object sender, System.EventArgs e)
        {
            LoadingIndicator.IsRunning = true;
            var tappedImage = (Image)sender;
            object itemId = tappedImage.BindingContext;

            var newSectorDTO = new NewSectorDTO
            {
                DeviceCode = DeviceCode,
                SectorId = (int)itemId,
                Status = false

            };

            PostNewSectorResponse sectorResponse = await userService.PostNewSector(newSectorDTO);
            LoadingIndicator.IsRunning = false;
            if (sectorResponse.Result.Success)
            {
                GetSectorsDTO item = items.Items.Where(x => x.Id == (int)itemId).FirstOrDefault();

                if (item != null)
                {
                    items.Items.Remove(item);
                    allItems.Clear();
                    await SetListItems();
                }
            }
        }

        async void QrScannerClicked(object sender, EventArgs e)
        {
            await this.Navigation.PushAsync(new ActivityPage());
        }

        /// <summary>
        /// Creates a new popup for DeviceCode on every tap, or shows a warning while qrCodeEnabled
        /// is still false.
        /// </summary>
        async void QrCodeGenerateClicked(object sender, EventArgs e)
        {
            if (qrCodeEnabled)
            {
                AcitivtyQrCodePopupPage qrCodePopup = new AcitivtyQrCodePopupPage(DeviceCode);
                await Navigation.PushPopupAsync(qrCodePopup);
            }
            else
            {
                await this.DisplayAlert(AppResources.Warning, AppResources.CompleteProfileForEventCode, AppResources.Ok);
            }
        }

        /// <summary>
        /// Opens the agreement when the switch is turned on while the flag is set; turning the
        /// switch off never opens it. While the flag is clear, the first Toggled event sets it
        /// without opening the popup.
        /// </summary>
        async void KVKKAcceptenceBoolEntry_Toggled(System.Object sender, Xamarin.Forms.ToggledEventArgs e)
        {
            if (KVKKAcceptenceBoolEntry.IsToggled && initializeToggleKvkk)
            {
                try
                {
                    await Navigation.PushPopupAsync(_kvkkAgreementPopup);
                }
                catch (Exception)
                {
                    throw;
                }
            }
            if (!initializeToggleKvkk)
            {
                initializeToggleKvkk = true;
            }

        }
    }
}
