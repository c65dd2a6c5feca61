/*
 * Keeps the app's lasting preferences as static properties over Plugin.Settings. Each getter asks
 * the plugin for the value under a constant key and returns the paired default when nothing is
 * stored; each setter writes its value at once. The class caches nothing, so every read goes to
 * the platform store and sees the latest write from anywhere in the app. App reads
 * TwoLetterISOLanguage and WizardCompleted at startup to choose the culture and the first page.
 * Only AnnouncmentFilter converts its value, saving a list of integers as JSON text.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using ZalnoRa.Resources;

namespace ZalnoRa.Utils
{
	/// <summary>
	/// This is the Settings class that can be used in your Core solution or in any
	/// of your client applications. All settings are laid out the same exact way with getters
	/// and setters. 
	/// </summary>
	public class Settings
	{
		/// <summary>
		/// Fetched on every access rather than kept in a field, so the class holds no state of its
		/// own and always uses the plugin's current instance.
		/// </summary>
		private static ISettings AppSettings
		{
			get
			{
				return CrossSettings.Current;
			}
		}

		#region Private Members

		/// <summary>
		/// Key strings are the names values persist under between launches. Changing one leaves
		/// older saved data under the old name, and the getter then returns the default.
		/// </summary>
		private const string ScreenWidthKey = "Screen_Width";
		/// <summary>
		/// Getters only return defaults and never write them, so a width of 400 and height of 800
		/// apply until something assigns the property.
		/// </summary>
		private static readonly int ScreenWidthDefault = 400;

		private const string ScreenHeightKey = "Screen_Height";
		private static readonly int ScreenHeightDefault = 800;

		// Login Key for current user
		private const string LoginKey = "isLogin";
		private static readonly bool isLoginValue = false;

		// Annonymous Access Token key
		private const string AnnonymousAccessTokenKey = "AnnonymousAccessToken";
		private static readonly string AnnonymousAccessTokenValue = string.Empty;

		// Unique device identifier key
		private const string DeviceIdentifierKey = "DeviceIdentifier";
		private static readonly string DeviceIdentifierValue = string.Empty;

		// Pushnotification token key
		private const string PushTokenKey = "PushTokenkey";
		private static readonly string PushTokenValue = string.Empty;

		// Latitude cache value for notification
		private const string NotificationLatitudeKey = "NotLatKey";
		/// <summary>
		/// Returned for both coordinates until a position is saved.
		/// </summary>
		private static readonly double NotificationLatitudeValue = -1;

		// Longitude cache value for notification
		private const string NotificationLongitudeKey = "NotLngKey";
		private static readonly double NotificationLongitudeValue = -1;

		// Is user apply notification for event
		private const string NotificationKey = "isNotification";
		private static readonly bool isNotificationValue = false;

		// Is user apply activity notification
		private const string IsActivityNotificationKey = "IsActivityNotificationKey";
		private static readonly bool IsActivityNotificationValue = false;

		// Gets or sets the File id of Fair support, taken from backend
		private const string FairSupFileIdKey = "FairSupFile_id";
		/// <summary>
		/// Both file ids read as 0 until an id is stored.
		/// </summary>
		private static readonly int FairSupFileIdDefault = 0;

		// Gets or sets the File id of Gov support, taken from backend 
		private const string GovSupFileIdKey = "GovSupFile_id";
        private static readonly int GovSupFileIdDefault = 0;

        // Notification key
        private const string NotificationReceivedKey = "NotificationReceived";
		private static readonly bool NotificationReceivedValue = false;

		// Gets or sets the user phone number
		private const string UserPhoneNumberKey = "UserPhoneNumber";
		private static string UserPhoneNumberValue = string.Empty;

		// Notification event id
		private const string NotificationEventIdKey = "NotifEventId";
		private static readonly int NotificationEventIdValue = -1;

		private const string TwoLetterISOLanguageKey = "TwoLetterISOLanguage";
		/// <summary>
		/// Same code as App's fallback culture. On a first launch with nothing stored, App gets
		/// "tr" from this default through its first branch and builds the culture from it.
		/// </summary>
		private static readonly string TwoLetterISOLanguageValue = "tr";

		private const string MessageIdKey = "message_id";
		private static readonly int MessageIdDefault = 0;

		private const string MessageIdTempKey = "message_temp_id";
		private static readonly int MessageIdTempDefault = 0;

		private const string GroupRedirectKey = "groupRedirect_url";
		private static readonly string GroupRedirectDefault = string.Empty;

		private const string MessageUrlKey = "message_url";
		private static readonly string MessageUrlDefault = string.Empty;

		private const string IsGroupMessageKey = "isGroupMessage";
		private static readonly bool IsGroupMessageDefault = false;

		private const string AppStateKey = "app_state";
		private static readonly bool AppStateDefault = false;
         
		private const string TaxNumberKey = "tax_number";
		private static readonly string TaxNumberDefault = string.Empty;

		private const string IdentityNumberKey = "identity_number";
		private static readonly string IdentityNumberDefault = string.Empty;

        //Persist gov sup logged in situation
        private const string LoggedInToSupportKey = "gov_sup_LoggedIn_key";
		private static readonly bool LoggedInToSupportDefault = false;

        //if user first registered to velrinia, is true; else false#
		private const string ProfileInfoQuestionKey = "profile_Info_Question_key";
		private static readonly bool ProfileInfoQuestionDefault = false;

        //passcode
		private const string PassCodeKey = "Pass_Code_key";
		private static readonly string PassCodeDefault = string.Empty;

		private const string AppAnnouncmentFilterKey = "announcment_filter";
		private static readonly List<int> AppAnnouncmentFilterDefault = new List<int>();

		private const string ProfileKVKKLawAcceptenceKey = "ProfileKVKKLawAcceptence";
		private const string ProfileKVKKKey = "ProfileKVKK";
		private static readonly bool isProfileKVKKLawAcceptenceValue = false;
		/// <summary>
		/// Read from AppResources.KVKKAgreement only once, when the Settings type is first
		/// initialized. The field keeps that string even if AppResources.Culture changes later.
		/// </summary>
		private static readonly string ProfileKVKKValue = AppResources.KVKKAgreement;

		private const string FontSizeKey = "FontSizeKey";
		/// <summary>
		/// Returned until a font size is stored.
		/// </summary>
		private static readonly int FontSizeDefault = 13;

		// Gets or sets the required device configuration code for server. 
		private const string DeviceCodeKey = "device_code_key";
		private static readonly string DeviceCodeDefault = string.Empty;

		// This key stores the WizardCompleted preference
		private const string WizardCompletedKey = "wizard_completed";
		/// <summary>
		/// With false as default, a fresh install starts in the Wizard, and App keeps choosing it
		/// on every launch until this is set to true.
		/// </summary>
		private static readonly bool WizardCompletedDefault = false;

		private const string ApiUrlHostKey = "api_url_host";
		/// <summary>
		/// Both host defaults end in a slash; a stored value replaces the default exactly as given,
		/// with no slash added or checked.
		/// </summary>
		private static readonly string ApiUrlHostDefault = "https://portal-host.example/api/";

		private const string WebUrlHostKey = "web_url_host";
		private static readonly string WebUrlHostDefault = "https://portal-host.example/";
        
		private const string PushNotificationIdentifierKey = "PushNotificationIdentifier";
		private static readonly string PushNotificationIdentifierValue = string.Empty;

		private const string PublicKeyKey = "PublicKeyKey";
		private static readonly string PublicKeyDefault = string.Empty;

		private const string OneSignalAppIdKey = "OneSignalAppId";
		private static readonly string OneSignalAppIdDefault = "YOUR_ONESIGNAL_APP_ID";

		private const string MyPhotosKVKKAggreedKey = "my_photos_kvkk_agreed";
		private static readonly bool MyPhotosKVKKAggreedDefault = false;

		private const string MyPhotosUrlKey = "my_photos_url";
		private static readonly string MyPhotosUrlDefault = "https://photo-service.example/gallery";
		#endregion

		private const string PopupPictureUrlKey = "PopupPictureUrlKey";
		private static readonly string PopupPictureUrlValue = string.Empty;

		private const string PopupPictureDescriptionKey = "PopupPictureDescriptionKey";
		private static readonly string PopupPictureDescriptionValue = string.Empty;

		private const string LiveSupportStartHourKey = "LiveSupportStartHourKey";
		/// <summary>
		/// Start and end default to 9 and 18; the setters store any int without comparing the two
		/// or checking a range.
		/// </summary>
		private static readonly int LiveSupportStartHourValue = 9;

		private const string LiveSupportEndHourKey = "LiveSupportEndHourKey";
		private static readonly int LiveSupportEndHourValue = 18;

		public static int ScreenWidth
		{
			// The int type of ScreenWidthDefault selects the integer overloads of
			// GetValueOrDefault and AddOrUpdateValue; the other properties pick theirs the same
			// way from their default's type.
			get { return AppSettings.GetValueOrDefault(ScreenWidthKey, ScreenWidthDefault); }
			set { AppSettings.AddOrUpdateValue(ScreenWidthKey, value); }
		}

		public static int ScreenHeight
		{
			get { return AppSettings.GetValueOrDefault(ScreenHeightKey, ScreenHeightDefault); }
			set { AppSettings.AddOrUpdateValue(ScreenHeightKey, value); }
		}

		public static List<int> AnnouncmentFilter
		{
			get
			{
				// The list is kept as one JSON string, so it is read as a string with an empty
				// default.
				string filterText = AppSettings.GetValueOrDefault(AppAnnouncmentFilterKey, string.Empty);

				// Absent or empty text gives a new empty list rather than null. Stored text
				// "[3,7]" turns into a new list holding 3 and 7. Every read builds a new list, so
				// adding to the returned list changes nothing stored until the whole list is
				// assigned back.
				if (string.IsNullOrEmpty(filterText))
					return new List<int>();
				else
					return JsonConvert.DeserializeObject<List<int>>(filterText);
			}
			set
			{
				// A null list is serialized as the text "null", which is not empty, so the getter
				// then returns null from JsonConvert rather than a new empty list.
				var settingsJson = JsonConvert.SerializeObject(value);

				AppSettings.AddOrUpdateValue(AppAnnouncmentFilterKey, settingsJson);
			}
		}

		/// <summary>
		/// The string that holds the required government api parameter; TaxNumber.
		/// </summary>
		public static string TaxNumber
		{
			get
			{
				return AppSettings.GetValueOrDefault(TaxNumberKey, TaxNumberDefault);
			}
			set
			{
				AppSettings.AddOrUpdateValue(TaxNumberKey, value);
			}
		}

        /// <summary>
        /// The string taht holds the required government api parameter; IdentityNumber
        /// </summary>
        public static string IdentityNumber
		{
			get
			{
				return AppSettings.GetValueOrDefault(IdentityNumberKey, IdentityNumberDefault);
			}
			set
			{
				AppSettings.AddOrUpdateValue(IdentityNumberKey, value);
			}
		}

        /// <summary>
        /// The boolean that determines user is logged in to gov support
        /// </summary>
        public static bool LoggedInToSupport
		{
			get
			{
				// The value outlasts restarts, so the user stays marked as logged in until
				// something sets it back to false.
				return AppSettings.GetValueOrDefault(LoggedInToSupportKey, LoggedInToSupportDefault);
			}
			set
			{
				AppSettings.AddOrUpdateValue(LoggedInToSupportKey, value);
			}
		}

		/// <summary>
        /// The boolean that determines user is registered to app.
        /// </summary>
		public static bool ProfileInfoQuestion
		{
			get
			{
				return AppSettings.GetValueOrDefault(ProfileInfoQuestionKey, ProfileInfoQuestionDefault);
			}
			set
			{
				AppSettings.AddOrUpdateValue(ProfileInfoQuestionKey, value);
			}
		}

        /// <summary>
        /// The string that holds the passcode for security in the app.
        /// </summary>
        public static string PassCode
		{
			get
			{
				return AppSettings.GetValueOrDefault(PassCodeKey, PassCodeDefault);
			}
			set
			{
				AppSettings.AddOrUpdateValue(PassCodeKey, value);
			}
		}

		/// <summary>
		/// The message id
		/// </summary>
		/// <value>The message identifier.</value>
		public static int MessageId
		{
			get
			{
				// Reads 0 until a message id is stored.
				return AppSettings.GetValueOrDefault(MessageIdKey, MessageIdDefault);
			}
			set
			{
				AppSettings.AddOrUpdateValue(MessageIdKey, value);
			}
		}

		/// <summary>
		/// The temporary message id
		/// </summary>
		/// <value>The message identifier.</value>
		public static int MessageIdTemp
		{
			get
			{
				return AppSettings.GetValueOrDefault(MessageIdTempKey, MessageIdTempDefault);
			}
			set
			{
				AppSettings.AddOrUpdateValue(MessageIdTempKey, value);
			}
		}
        
		/// <summary>
		/// The message groupUrl
		/// </summary>
		/// <value>The group redirect URL.</value>
		public static string GroupRedirectUrl
		{
			get
			{
				return AppSettings.GetValueOrDefault(GroupRedirectKey, GroupRedirectDefault);
			}
			set
			{
				AppSettings.AddOrUpdateValue(GroupRedirectKey, value);
			}
		}
        
		/// <summary>
		/// The messageUrl
		/// </summary>
		/// <value>MessageUrl</value>
		public static string MessageUrl
		{
			get
			{
				return AppSettings.GetValueOrDefault(MessageUrlKey, MessageUrlDefault);
			}
			set
			{
				AppSettings.AddOrUpdateValue(MessageUrlKey, value);
			}
		}

		/// <summary>
		/// The group message state
		/// </summary>
		/// <value>IsGroupMessage</value>
		public static bool IsGroupMessage
		{
			get
			{
				return AppSettings.GetValueOrDefault(IsGroupMessageKey, IsGroupMessageDefault);
			}
			set
			{
				AppSettings.AddOrUpdateValue(IsGroupMessageKey, value);
			}
		}

		/// <summary>
		/// The appState
		/// </summary>
		/// <value>AppState</value>
		public static bool AppState
		{
			get
			{
				return AppSettings.GetValueOrDefault(AppStateKey, AppStateDefault);
			}
			set
			{
				AppSettings.AddOrUpdateValue(AppStateKey, value);
			}
		}

        /// <summary>
        /// File Id for Gov Support
        /// </summary>
        /// <value>FileId</value>
        public static int GovSupFileId
        {
            get
            {
                // Reads 0 until the backend's id is saved here.
                return AppSettings.GetValueOrDefault(GovSupFileIdKey, GovSupFileIdDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(GovSupFileIdKey, value);
            }
        }

		/// <summary>
		/// File Id for Fair Support
		/// </summary>
		/// <value>FileId</value>
		public static int FairSupFileId
		{
			get
			{
				return AppSettings.GetValueOrDefault(FairSupFileIdKey, FairSupFileIdDefault);
			}
			set
			{
				AppSettings.AddOrUpdateValue(FairSupFileIdKey, value);
			}
		}

		/// <summary>
		/// Gets or sets the Language
		/// </summary>
		public static string TwoLetterISOLanguage
		{
			get
			{
				// App reads this before InitializeComponent. When the stored value is empty or
				// whitespace, App overwrites it with AppResources.DeviceLanguage.
				return AppSettings.GetValueOrDefault(TwoLetterISOLanguageKey, TwoLetterISOLanguageValue);
			}
			set
			{
				// Only the code is stored; App builds its CultureInfo from it in its constructor.
				AppSettings.AddOrUpdateValue(TwoLetterISOLanguageKey, value);
			}
		}

		/// <summary>
		/// Push Token Value
		/// </summary>
		public static string PushToken
		{
			get
			{
				return AppSettings.GetValueOrDefault(PushTokenKey, PushTokenValue);
			}
			set
			{
				AppSettings.AddOrUpdateValue(PushTokenKey, value);
			}
		}

		/// <summary>
		/// Annonymous access token value
		/// </summary>
		public static string AnnonymousAccessToken
		{
			get
			{
				return AppSettings.GetValueOrDefault(AnnonymousAccessTokenKey, AnnonymousAccessTokenValue);
			}
			set
			{
				AppSettings.AddOrUpdateValue(AnnonymousAccessTokenKey, value);
			}
		}

		public static string DeviceIdentifier
		{
			get
			{
				return AppSettings.GetValueOrDefault(DeviceIdentifierKey, DeviceIdentifierValue);
			}
			set
			{
				AppSettings.AddOrUpdateValue(DeviceIdentifierKey, value);
			}
		}

		public static string UserPhoneNumber
		{
			get
			{
				return AppSettings.GetValueOrDefault(UserPhoneNumberKey, UserPhoneNumberValue);
			}
			set
			{
				AppSettings.AddOrUpdateValue(UserPhoneNumberKey, value);
			}
		}

		public static bool isLogin
		{
			get
			{
				// False until a login is recorded, and it keeps its last value across launches.
				return AppSettings.GetValueOrDefault(LoginKey, isLoginValue);
			}
			set
			{
				AppSettings.AddOrUpdateValue(LoginKey, value);
			}
		}

		public static bool isProfileKVKKLawAccepted
		{
			get
			{
				return AppSettings.GetValueOrDefault(ProfileKVKKLawAcceptenceKey, isProfileKVKKLawAcceptenceValue);
			}
			set
			{
				AppSettings.AddOrUpdateValue(ProfileKVKKLawAcceptenceKey, value);
			}
		}

		public static string ProfileKVKKText
		{
			get
			{
				return AppSettings.GetValueOrDefault(ProfileKVKKKey, ProfileKVKKValue);
			}
			set
			{
				AppSettings.AddOrUpdateValue(ProfileKVKKKey, value);
			}
		}

		public static double NotificationLatitude
		{
			get
			{
				// -1 comes back until a latitude is stored.
				return AppSettings.GetValueOrDefault(NotificationLatitudeKey, NotificationLatitudeValue);
			}
			set
			{
				AppSettings.AddOrUpdateValue(NotificationLatitudeKey, value);
			}
		}

		public static double NotificationLongitude
		{
			get
			{
				// -1 comes back until a longitude is stored.
				return AppSettings.GetValueOrDefault(NotificationLongitudeKey, NotificationLongitudeValue);
			}
			set
			{
				AppSettings.AddOrUpdateValue(NotificationLongitudeKey, value);
			}
		}

		public static bool IsNotification
		{
			get
			{
				return AppSettings.GetValueOrDefault(NotificationKey, isNotificationValue);
			}
			set
			{
				AppSettings.AddOrUpdateValue(NotificationKey, value);
			}
		}

		public static bool IsActivityNotification
		{
			get
			{
				return AppSettings.GetValueOrDefault(IsActivityNotificationKey, IsActivityNotificationValue);
			}
			set
			{
				AppSettings.AddOrUpdateValue(IsActivityNotificationKey, value);
			}
		}

		public static bool NotificationReceived
		{
			get
			{
				return AppSettings.GetValueOrDefault(NotificationReceivedKey, NotificationReceivedValue);
			}
			set
			{
				AppSettings.AddOrUpdateValue(NotificationReceivedKey, value);
			}
		}

		public static int NotificationEventId
		{
			get
			{
				// -1 comes back until an event id is stored.
				return AppSettings.GetValueOrDefault(NotificationEventIdKey, NotificationEventIdValue);
			}
			set
			{
				AppSettings.AddOrUpdateValue(NotificationEventIdKey, value);
			}
		}

		public static int FontSize
		{
			get
			{
				return AppSettings.GetValueOrDefault(FontSizeKey, FontSizeDefault);
			}
			set
			{
				// Any int is accepted; the setter checks no range.
				AppSettings.AddOrUpdateValue(FontSizeKey, value);
			}
		}

		/// <summary>
        /// Gets or sets the default value for DeviceCode
        /// </summary>
        public static string DeviceCode
		{
			get
			{
				return AppSettings.GetValueOrDefault(DeviceCodeKey, DeviceCodeDefault);
			}
			set
			{
				AppSettings.AddOrUpdateValue(DeviceCodeKey, value);
			}
		}

		/// <summary>
		/// This is a boolean that is used to determine whether a user has completed the online wizard
		/// </summary>
		public static bool WizardCompleted
		{
			get
			{
				// App reads this once at startup, so setting it to true changes the first page
				// only from the next launch on.
				return AppSettings.GetValueOrDefault(WizardCompletedKey, WizardCompletedDefault);
			}
			set
			{
				AppSettings.AddOrUpdateValue(WizardCompletedKey, value);
			}
		}

		/// <summary>
		/// This is a string value that is used to retrieve the value of the URL host.
		/// For the API to retrieve the information we need for the app.
		/// </summary>
		public static string ApiUrlHost
		{
			get
			{
				// Callers get exactly the saved text once something is stored; the default applies
				// only while the key is absent.
				return AppSettings.GetValueOrDefault(ApiUrlHostKey, ApiUrlHostDefault);
			}
			set
			{
				AppSettings.AddOrUpdateValue(ApiUrlHostKey, value);
			}
		}

		/// <summary>
        /// This is a string value that is used to retrieve the value of the URL host.
        /// For the Web, not the API, to retrieve the information we need for the app.
        /// </summary>
        public static string WebUrlHost
		{
			get
			{
				// Works like ApiUrlHost but under its own key, so the two hosts can be changed
				// separately.
				return AppSettings.GetValueOrDefault(WebUrlHostKey, WebUrlHostDefault);
			}
			set
			{
				AppSettings.AddOrUpdateValue(WebUrlHostKey, value);
			}
		}

		/// <summary>
        /// This is a string value that is used to store the PushNotification identifier;
        /// If push be registered to API.
        /// </summary>
        public static string PushNotificationIdentifier
		{
			get
			{
				return AppSettings.GetValueOrDefault(PushNotificationIdentifierKey, PushNotificationIdentifierValue);
			}
			set
			{
				AppSettings.AddOrUpdateValue(PushNotificationIdentifierKey, value);
			}
		}

		public static string PublicKey
		{
			get
			{
				return AppSettings.GetValueOrDefault(PublicKeyKey, PublicKeyDefault);
			}
			set
			{
				AppSettings.AddOrUpdateValue(PublicKeyKey, value);
			}
		}

		public static string OneSignalAppId
		{
			get
			{
				return AppSettings.GetValueOrDefault(OneSignalAppIdKey, OneSignalAppIdDefault);
			}
			set
			{
				AppSettings.AddOrUpdateValue(OneSignalAppIdKey, value);
			}
		}

		public static bool MyPhotosKVKKAggreed
		{
			get
			{
				return AppSettings.GetValueOrDefault(MyPhotosKVKKAggreedKey, MyPhotosKVKKAggreedDefault);
			}
			set
			{
				AppSettings.AddOrUpdateValue(MyPhotosKVKKAggreedKey, value);
			}
		}

		public static string MyPhotosUrl
		{
			get
			{
				return AppSettings.GetValueOrDefault(MyPhotosUrlKey, MyPhotosUrlDefault);
			}
			set
			{
				AppSettings.AddOrUpdateValue(MyPhotosUrlKey, value);
			}
		}

		/// <summary>
		/// Gets the popup picture URL.
		/// </summary>
		public static string PopupPictureUrl
		{
			get
			{
				return AppSettings.GetValueOrDefault(PopupPictureUrlKey, PopupPictureUrlValue);
			}
			set
			{
				AppSettings.AddOrUpdateValue(PopupPictureUrlKey, value);
			}
		}

		/// <summary>
		/// Gets the popup picture's description.
		/// </summary>
		public static string PopupPictureDescription
		{
			get
			{
				return AppSettings.GetValueOrDefault(PopupPictureDescriptionKey, PopupPictureDescriptionValue);
			}
			set
			{
				AppSettings.AddOrUpdateValue(PopupPictureDescriptionKey, value);
			}
		}

		public static int LiveSupportStartHour
		{
			get
			{
				// Read as saved, with 9 returned while nothing is stored.
				return AppSettings.GetValueOrDefault(LiveSupportStartHourKey, LiveSupportStartHourValue);
			}
			set
			{
				AppSettings.AddOrUpdateValue(LiveSupportStartHourKey, value);
			}
		}

		public static int LiveSupportEndHour
		{
			get
			{
				// Read as saved, with 18 returned while nothing is stored.
				return AppSettings.GetValueOrDefault(LiveSupportEndHourKey, LiveSupportEndHourValue);
			}
			set
			{
				AppSettings.AddOrUpdateValue(LiveSupportEndHourKey, value);
			}
		}

	}
}
