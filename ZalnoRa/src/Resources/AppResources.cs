#pragma warning disable 1591

namespace ZalnoRa.Resources {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AppResources {
        
        private static System.Resources.ResourceManager resourceMan;
        
        private static System.Globalization.CultureInfo resourceCulture;

        internal AppResources() {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("ZalnoRa.Resources.AppResources", typeof(AppResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string Wizard {
            get {
                return ResourceManager.GetString("Wizard", resourceCulture);
            }
        }
        
        public static string ShowMore {
            get {
                return ResourceManager.GetString("ShowMore", resourceCulture);
            }
        }
        
        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        public static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        public static string DeviceLanguage {
            get {
                return ResourceManager.GetString("DeviceLanguage", resourceCulture);
            }
        }
        
        public static string ChooseLanguage {
            get {
                return ResourceManager.GetString("ChooseLanguage", resourceCulture);
            }
        }
        
        public static string Continue {
            get {
                return ResourceManager.GetString("Continue", resourceCulture);
            }
        }
        
        public static string PassCodeLoginError {
            get {
                return ResourceManager.GetString("PassCodeLoginError", resourceCulture);
            }
        }
        
        public static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }
        
        public static string Export {
            get {
                return ResourceManager.GetString("Export", resourceCulture);
            }
        }
        
        public static string Search {
            get {
                return ResourceManager.GetString("Search", resourceCulture);
            }
        }
        
        public static string Fax {
            get {
                return ResourceManager.GetString("Fax", resourceCulture);
            }
        }
        
        public static string Phone {
            get {
                return ResourceManager.GetString("Phone", resourceCulture);
            }
        }
        
        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        public static string Success {
            get {
                return ResourceManager.GetString("Success", resourceCulture);
            }
        }
        
        public static string Confirm {
            get {
                return ResourceManager.GetString("Confirm", resourceCulture);
            }
        }
        
        public static string NotFound {
            get {
                return ResourceManager.GetString("NotFound", resourceCulture);
            }
        }
        
        public static string Ok {
            get {
                return ResourceManager.GetString("Ok", resourceCulture);
            }
        }
        
        public static string Profile {
            get {
                return ResourceManager.GetString("Profile", resourceCulture);
            }
        }
        
        public static string Attention {
            get {
                return ResourceManager.GetString("Attention", resourceCulture);
            }
        }
        
        public static string Resources_cyrorix_big {
            get {
                return ResourceManager.GetString("Resources_cyrorix_big", resourceCulture);
            }
        }
        
        public static string Login {
            get {
                return ResourceManager.GetString("Login", resourceCulture);
            }
        }
        
        public static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        
        public static string PasswordWillRemember {
            get {
                return ResourceManager.GetString("PasswordWillRemember", resourceCulture);
            }
        }
        
        public static string Resources_timtitle {
            get {
                return ResourceManager.GetString("Resources_timtitle", resourceCulture);
            }
        }
        
        public static string PassCodeRememberPasswordInfo {
            get {
                return ResourceManager.GetString("PassCodeRememberPasswordInfo", resourceCulture);
            }
        }
        
        public static string BGH_Istanbul {
            get {
                return ResourceManager.GetString("BGH_Istanbul", resourceCulture);
            }
        }
        
        public static string BGH_Ankara {
            get {
                return ResourceManager.GetString("BGH_Ankara", resourceCulture);
            }
        }
        
        public static string AcceptTerms {
            get {
                return ResourceManager.GetString("AcceptTerms", resourceCulture);
            }
        }
        
        public static string IHaveRead {
            get {
                return ResourceManager.GetString("IHaveRead", resourceCulture);
            }
        }
        
        public static string KVKKAgreement {
            get {
                return ResourceManager.GetString("KVKKAgreement", resourceCulture);
            }
        }
        
        public static string KVKKAgreementText {
            get {
                return ResourceManager.GetString("KVKKAgreementText", resourceCulture);
            }
        }
        
        public static string ResearchAndReports {
            get {
                return ResourceManager.GetString("ResearchAndReports", resourceCulture);
            }
        }
        
        public static string DeservedTL {
            get {
                return ResourceManager.GetString("DeservedTL", resourceCulture);
            }
        }
        
        public static string Groups {
            get {
                return ResourceManager.GetString("Groups", resourceCulture);
            }
        }
        
        public static string FileStatus2 {
            get {
                return ResourceManager.GetString("FileStatus2", resourceCulture);
            }
        }
        
        public static string SelectRentApplicationNumber {
            get {
                return ResourceManager.GetString("SelectRentApplicationNumber", resourceCulture);
            }
        }
        
        public static string SelectRentUnit {
            get {
                return ResourceManager.GetString("SelectRentUnit", resourceCulture);
            }
        }
        
        public static string ExportSupport {
            get {
                return ResourceManager.GetString("ExportSupport", resourceCulture);
            }
        }
        
        public static string ExhibitionSupport {
            get {
                return ResourceManager.GetString("ExhibitionSupport", resourceCulture);
            }
        }
        
        public static string NoResearches {
            get {
                return ResourceManager.GetString("NoResearches", resourceCulture);
            }
        }
        
        public static string MagazineGroups {
            get {
                return ResourceManager.GetString("MagazineGroups", resourceCulture);
            }
        }
        
        public static string NoReportGroups {
            get {
                return ResourceManager.GetString("NoReportGroups", resourceCulture);
            }
        }
        
        public static string Magazines {
            get {
                return ResourceManager.GetString("Magazines", resourceCulture);
            }
        }
        
        public static string SelectParentCategory {
            get {
                return ResourceManager.GetString("SelectParentCategory", resourceCulture);
            }
        }
        
        public static string SelectSubCategory {
            get {
                return ResourceManager.GetString("SelectSubCategory", resourceCulture);
            }
        }
        
        public static string SelectFairApplicationNo {
            get {
                return ResourceManager.GetString("SelectFairApplicationNo", resourceCulture);
            }
        }
        
        public static string HedefMagazine {
            get {
                return ResourceManager.GetString("HedefMagazine", resourceCulture);
            }
        }
        
        public static string MagazineIssue {
            get {
                return ResourceManager.GetString("MagazineIssue", resourceCulture);
            }
        }
        
        public static string Activity {
            get {
                return ResourceManager.GetString("Activity", resourceCulture);
            }
        }
        
        public static string ActivityRecord {
            get {
                return ResourceManager.GetString("ActivityRecord", resourceCulture);
            }
        }
        
        public static string Invesments {
            get {
                return ResourceManager.GetString("Invesments", resourceCulture);
            }
        }
        
        public static string Innovation {
            get {
                return ResourceManager.GetString("Innovation", resourceCulture);
            }
        }
        
        public static string Entrepreneurship {
            get {
                return ResourceManager.GetString("Entrepreneurship", resourceCulture);
            }
        }
        
        public static string NavigateBack {
            get {
                return ResourceManager.GetString("NavigateBack", resourceCulture);
            }
        }
        
        public static string ApproveLanguageChange {
            get {
                return ResourceManager.GetString("ApproveLanguageChange", resourceCulture);
            }
        }
        
        public static string LanguageSwitchInfo {
            get {
                return ResourceManager.GetString("LanguageSwitchInfo", resourceCulture);
            }
        }
        
        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
        
        public static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        public static string Approve {
            get {
                return ResourceManager.GetString("Approve", resourceCulture);
            }
        }
        
        public static string CompleteRegistration {
            get {
                return ResourceManager.GetString("CompleteRegistration", resourceCulture);
            }
        }
        
        public static string ProfileInfoIsNeededToContinueThisPage {
            get {
                return ResourceManager.GetString("ProfileInfoIsNeededToContinueThisPage", resourceCulture);
            }
        }
        
        public static string AnnouncementCategories {
            get {
                return ResourceManager.GetString("AnnouncementCategories", resourceCulture);
            }
        }
        
        public static string CategoriesNotFound {
            get {
                return ResourceManager.GetString("CategoriesNotFound", resourceCulture);
            }
        }
        
        public static string ChooseImage {
            get {
                return ResourceManager.GetString("ChooseImage", resourceCulture);
            }
        }
        
        public static string ChooseLanguage2 {
            get {
                return ResourceManager.GetString("ChooseLanguage2", resourceCulture);
            }
        }
        
        public static string CompleteProfileForEventCode {
            get {
                return ResourceManager.GetString("CompleteProfileForEventCode", resourceCulture);
            }
        }
        
        public static string ContactUs {
            get {
                return ResourceManager.GetString("ContactUs", resourceCulture);
            }
        }
        
        public static string ControllerStaffEmail {
            get {
                return ResourceManager.GetString("ControllerStaffEmail", resourceCulture);
            }
        }
        
        public static string ControllerStaffName {
            get {
                return ResourceManager.GetString("ControllerStaffName", resourceCulture);
            }
        }
        
        public static string ControllerStaffPhone {
            get {
                return ResourceManager.GetString("ControllerStaffPhone", resourceCulture);
            }
        }
        
        public static string EventClick {
            get {
                return ResourceManager.GetString("EventClick", resourceCulture);
            }
        }
        
        public static string Events {
            get {
                return ResourceManager.GetString("Events", resourceCulture);
            }
        }
        
        public static string ExamineDate {
            get {
                return ResourceManager.GetString("ExamineDate", resourceCulture);
            }
        }
        
        public static string Exhibitions {
            get {
                return ResourceManager.GetString("Exhibitions", resourceCulture);
            }
        }
        
        public static string ExitApp {
            get {
                return ResourceManager.GetString("ExitApp", resourceCulture);
            }
        }
        
        public static string ExportCompass {
            get {
                return ResourceManager.GetString("ExportCompass", resourceCulture);
            }
        }
        
        public static string ExporterGroups {
            get {
                return ResourceManager.GetString("ExporterGroups", resourceCulture);
            }
        }
        
        public static string ExportNumbers {
            get {
                return ResourceManager.GetString("ExportNumbers", resourceCulture);
            }
        }
        
        public static string FairApplicationFile {
            get {
                return ResourceManager.GetString("FairApplicationFile", resourceCulture);
            }
        }
        
        public static string FairEndDate {
            get {
                return ResourceManager.GetString("FairEndDate", resourceCulture);
            }
        }
        
        public static string Fairs {
            get {
                return ResourceManager.GetString("Fairs", resourceCulture);
            }
        }
        
        public static string FairStartDate {
            get {
                return ResourceManager.GetString("FairStartDate", resourceCulture);
            }
        }
        
        public static string FillTaxNumberInProfile {
            get {
                return ResourceManager.GetString("FillTaxNumberInProfile", resourceCulture);
            }
        }
        
        public static string GovermentSupport {
            get {
                return ResourceManager.GetString("GovermentSupport", resourceCulture);
            }
        }
        
        public static string GovernmentSupports {
            get {
                return ResourceManager.GetString("GovernmentSupports", resourceCulture);
            }
        }
        
        public static string GtipCodes {
            get {
                return ResourceManager.GetString("GtipCodes", resourceCulture);
            }
        }
        
        public static string GtipSearchPlaceholder {
            get {
                return ResourceManager.GetString("GtipSearchPlaceholder", resourceCulture);
            }
        }
        
        public static string IdentityNumber {
            get {
                return ResourceManager.GetString("IdentityNumber", resourceCulture);
            }
        }
        
        public static string KepAddress {
            get {
                return ResourceManager.GetString("KepAddress", resourceCulture);
            }
        }
        
        public static string LabelAnnualExportNumber {
            get {
                return ResourceManager.GetString("LabelAnnualExportNumber", resourceCulture);
            }
        }
        
        public static string LabelAnnualExportPercentage {
            get {
                return ResourceManager.GetString("LabelAnnualExportPercentage", resourceCulture);
            }
        }
        
        public static string LabelCurrencyInformative {
            get {
                return ResourceManager.GetString("LabelCurrencyInformative", resourceCulture);
            }
        }
        
        public static string LabelExporter {
            get {
                return ResourceManager.GetString("LabelExporter", resourceCulture);
            }
        }
        
        public static string LabelMonthly {
            get {
                return ResourceManager.GetString("LabelMonthly", resourceCulture);
            }
        }
        
        public static string ManageActivity {
            get {
                return ResourceManager.GetString("ManageActivity", resourceCulture);
            }
        }
        
        public static string MyPhotos {
            get {
                return ResourceManager.GetString("MyPhotos", resourceCulture);
            }
        }
        
        public static string MyPhotosAgreement1 {
            get {
                return ResourceManager.GetString("MyPhotosAgreement1", resourceCulture);
            }
        }
        
        public static string MyPhotosAgreement2 {
            get {
                return ResourceManager.GetString("MyPhotosAgreement2", resourceCulture);
            }
        }
        
        public static string MyPhotosKVKK {
            get {
                return ResourceManager.GetString("MyPhotosKVKK", resourceCulture);
            }
        }
        
        public static string MyPhotosKVKKErrorText {
            get {
                return ResourceManager.GetString("MyPhotosKVKKErrorText", resourceCulture);
            }
        }
        
        public static string MyPhotosKVKKErrorTitle {
            get {
                return ResourceManager.GetString("MyPhotosKVKKErrorTitle", resourceCulture);
            }
        }
        
        public static string News {
            get {
                return ResourceManager.GetString("News", resourceCulture);
            }
        }
        
        public static string NoEvent {
            get {
                return ResourceManager.GetString("NoEvent", resourceCulture);
            }
        }
        
        public static string OrdersTurkey {
            get {
                return ResourceManager.GetString("OrdersTurkey", resourceCulture);
            }
        }
        
        public static string PleaseEnterIdentityAndTaxNumber {
            get {
                return ResourceManager.GetString("PleaseEnterIdentityAndTaxNumber", resourceCulture);
            }
        }
        
        public static string PleaseEnterIdentityNumber {
            get {
                return ResourceManager.GetString("PleaseEnterIdentityNumber", resourceCulture);
            }
        }
        
        public static string PleaseEnterYourTaxNumber {
            get {
                return ResourceManager.GetString("PleaseEnterYourTaxNumber", resourceCulture);
            }
        }
        
        public static string RegisterDeviceErrorText {
            get {
                return ResourceManager.GetString("RegisterDeviceErrorText", resourceCulture);
            }
        }
        
        public static string RegisterDeviceErrorTitle {
            get {
                return ResourceManager.GetString("RegisterDeviceErrorTitle", resourceCulture);
            }
        }
        
        public static string ReturnToStart {
            get {
                return ResourceManager.GetString("ReturnToStart", resourceCulture);
            }
        }
        
        public static string RewardQuery {
            get {
                return ResourceManager.GetString("RewardQuery", resourceCulture);
            }
        }
        
        public static string SelectSupportApplicationNumber {
            get {
                return ResourceManager.GetString("SelectSupportApplicationNumber", resourceCulture);
            }
        }
        
        public static string SelectSupportType {
            get {
                return ResourceManager.GetString("SelectSupportType", resourceCulture);
            }
        }
        
        public static string SliderError {
            get {
                return ResourceManager.GetString("SliderError", resourceCulture);
            }
        }
        
        public static string SubscriberInfo {
            get {
                return ResourceManager.GetString("SubscriberInfo", resourceCulture);
            }
        }
        
        public static string SupportApplicationFile {
            get {
                return ResourceManager.GetString("SupportApplicationFile", resourceCulture);
            }
        }
        
        public static string TaxNumber {
            get {
                return ResourceManager.GetString("TaxNumber", resourceCulture);
            }
        }
        
        public static string ThereIsNoUserBelongToThisCode {
            get {
                return ResourceManager.GetString("ThereIsNoUserBelongToThisCode", resourceCulture);
            }
        }
        
        public static string ThereWasAnErrorOnRegistration {
            get {
                return ResourceManager.GetString("ThereWasAnErrorOnRegistration", resourceCulture);
            }
        }
        
        public static string ThereWasAnUnexpectedError {
            get {
                return ResourceManager.GetString("ThereWasAnUnexpectedError", resourceCulture);
            }
        }
        
        public static string YouCanQueryRewardWithTaxNumber {
            get {
                return ResourceManager.GetString("YouCanQueryRewardWithTaxNumber", resourceCulture);
            }
        }
        
        public static string GovAndFairSupportsQuery {
            get {
                return ResourceManager.GetString("GovAndFairSupportsQuery", resourceCulture);
            }
        }
        
        public static string GovermentSupportFilterInformation {
            get {
                return ResourceManager.GetString("GovermentSupportFilterInformation", resourceCulture);
            }
        }
        
        public static string GovermentSupportItem {
            get {
                return ResourceManager.GetString("GovermentSupportItem", resourceCulture);
            }
        }
        
        public static string SelectApplication {
            get {
                return ResourceManager.GetString("SelectApplication", resourceCulture);
            }
        }
        
        public static string YourQRCode {
            get {
                return ResourceManager.GetString("YourQRCode", resourceCulture);
            }
        }
        
        public static string ScanNewQrCode {
            get {
                return ResourceManager.GetString("ScanNewQrCode", resourceCulture);
            }
        }
        
        public static string FinanceError {
            get {
                return ResourceManager.GetString("FinanceError", resourceCulture);
            }
        }
        
        public static string KiloUsd {
            get {
                return ResourceManager.GetString("KiloUsd", resourceCulture);
            }
        }
        
        public static string MinOrderQuantity {
            get {
                return ResourceManager.GetString("MinOrderQuantity", resourceCulture);
            }
        }
        
        public static string TCMBSendDate {
            get {
                return ResourceManager.GetString("TCMBSendDate", resourceCulture);
            }
        }
        
        public static string RateApp {
            get {
                return ResourceManager.GetString("RateApp", resourceCulture);
            }
        }
        
        public static string RightAway {
            get {
                return ResourceManager.GetString("RightAway", resourceCulture);
            }
        }
        
        public static string ScannerDefaultOverlayBottomText {
            get {
                return ResourceManager.GetString("ScannerDefaultOverlayBottomText", resourceCulture);
            }
        }
        
        public static string ScannerDefaultOverlayTopText {
            get {
                return ResourceManager.GetString("ScannerDefaultOverlayTopText", resourceCulture);
            }
        }
        
        public static string YouHaveFileAbsence {
            get {
                return ResourceManager.GetString("YouHaveFileAbsence", resourceCulture);
            }
        }
        
        public static string YouHaveNoFileAbsence {
            get {
                return ResourceManager.GetString("YouHaveNoFileAbsence", resourceCulture);
            }
        }
        
        public static string AskChairman {
            get {
                return ResourceManager.GetString("AskChairman", resourceCulture);
            }
        }
        
        public static string GreenPassport {
            get {
                return ResourceManager.GetString("GreenPassport", resourceCulture);
            }
        }
        
        public static string FairSupport {
            get {
                return ResourceManager.GetString("FairSupport", resourceCulture);
            }
        }
        
        public static string FairSupportItem {
            get {
                return ResourceManager.GetString("FairSupportItem", resourceCulture);
            }
        }
        
        public static string AcceptTermsToUpdateProfile {
            get {
                return ResourceManager.GetString("AcceptTermsToUpdateProfile", resourceCulture);
            }
        }
        
        public static string Update {
            get {
                return ResourceManager.GetString("Update", resourceCulture);
            }
        }
        
        public static string ProfileUpdated {
            get {
                return ResourceManager.GetString("ProfileUpdated", resourceCulture);
            }
        }
        
        public static string TaxNumberUpdateError {
            get {
                return ResourceManager.GetString("TaxNumberUpdateError", resourceCulture);
            }
        }
        
        public static string ApplicationUpdateText {
            get {
                return ResourceManager.GetString("ApplicationUpdateText", resourceCulture);
            }
        }
        
        public static string ApplicationUpdateTitle {
            get {
                return ResourceManager.GetString("ApplicationUpdateTitle", resourceCulture);
            }
        }
        
        public static string PleaseCheckYourInternerConnection {
            get {
                return ResourceManager.GetString("PleaseCheckYourInternerConnection", resourceCulture);
            }
        }
        
        public static string FirmInfo {
            get {
                return ResourceManager.GetString("FirmInfo", resourceCulture);
            }
        }
        
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        public static string Surname {
            get {
                return ResourceManager.GetString("Surname", resourceCulture);
            }
        }
        
        public static string FirmName {
            get {
                return ResourceManager.GetString("FirmName", resourceCulture);
            }
        }
        
        public static string FirmTaxNumber {
            get {
                return ResourceManager.GetString("FirmTaxNumber", resourceCulture);
            }
        }
        
        public static string SearchPageTitle {
            get {
                return ResourceManager.GetString("SearchPageTitle", resourceCulture);
            }
        }
        
        public static string SearchAnnouncement {
            get {
                return ResourceManager.GetString("SearchAnnouncement", resourceCulture);
            }
        }
        
        public static string SearchButton {
            get {
                return ResourceManager.GetString("SearchButton", resourceCulture);
            }
        }
        
        public static string SelectAll {
            get {
                return ResourceManager.GetString("SelectAll", resourceCulture);
            }
        }
        
        public static string DeselectAll {
            get {
                return ResourceManager.GetString("DeselectAll", resourceCulture);
            }
        }
        
        public static string SelectAMonth {
            get {
                return ResourceManager.GetString("SelectAMonth", resourceCulture);
            }
        }
        
        public static string ApplyFilter {
            get {
                return ResourceManager.GetString("ApplyFilter", resourceCulture);
            }
        }
        
        public static string Email {
            get {
                return ResourceManager.GetString("Email", resourceCulture);
            }
        }
        
        public static string GenerateQrCode {
            get {
                return ResourceManager.GetString("GenerateQrCode", resourceCulture);
            }
        }
        
        public static string NoGtipCodes {
            get {
                return ResourceManager.GetString("NoGtipCodes", resourceCulture);
            }
        }
        
        public static string NotificationFrequency {
            get {
                return ResourceManager.GetString("NotificationFrequency", resourceCulture);
            }
        }
        
        public static string RemoveAll {
            get {
                return ResourceManager.GetString("RemoveAll", resourceCulture);
            }
        }
        
        public static string HomePage {
            get {
                return ResourceManager.GetString("HomePage", resourceCulture);
            }
        }
        
        public static string HomePage2 {
            get {
                return ResourceManager.GetString("HomePage2", resourceCulture);
            }
        }
        
        public static string Contacts {
            get {
                return ResourceManager.GetString("Contacts", resourceCulture);
            }
        }
        
        public static string Send {
            get {
                return ResourceManager.GetString("Send", resourceCulture);
            }
        }
        
        public static string AdditionalInfo {
            get {
                return ResourceManager.GetString("AdditionalInfo", resourceCulture);
            }
        }
        
        public static string Address {
            get {
                return ResourceManager.GetString("Address", resourceCulture);
            }
        }
        
        public static string AddSector {
            get {
                return ResourceManager.GetString("AddSector", resourceCulture);
            }
        }
        
        public static string AddToFavorites {
            get {
                return ResourceManager.GetString("AddToFavorites", resourceCulture);
            }
        }
        
        public static string Announcements {
            get {
                return ResourceManager.GetString("Announcements", resourceCulture);
            }
        }
        
        public static string ApplicationCenter {
            get {
                return ResourceManager.GetString("ApplicationCenter", resourceCulture);
            }
        }
        
        public static string Buying {
            get {
                return ResourceManager.GetString("Buying", resourceCulture);
            }
        }
        
        public static string Category {
            get {
                return ResourceManager.GetString("Category", resourceCulture);
            }
        }
        
        public static string Contact {
            get {
                return ResourceManager.GetString("Contact", resourceCulture);
            }
        }
        
        public static string CountryDesk {
            get {
                return ResourceManager.GetString("CountryDesk", resourceCulture);
            }
        }
        
        public static string DisplayReward {
            get {
                return ResourceManager.GetString("DisplayReward", resourceCulture);
            }
        }
        
        public static string EasyInfo {
            get {
                return ResourceManager.GetString("EasyInfo", resourceCulture);
            }
        }
        
        public static string Educations {
            get {
                return ResourceManager.GetString("Educations", resourceCulture);
            }
        }
        
        public static string EmailNotValid {
            get {
                return ResourceManager.GetString("EmailNotValid", resourceCulture);
            }
        }
        
        public static string EUROSale {
            get {
                return ResourceManager.GetString("EUROSale", resourceCulture);
            }
        }
        
        public static string EventLinkInvalid {
            get {
                return ResourceManager.GetString("EventLinkInvalid", resourceCulture);
            }
        }
        
        public static string FairAndEvents {
            get {
                return ResourceManager.GetString("FairAndEvents", resourceCulture);
            }
        }
        
        public static string FashionSystem {
            get {
                return ResourceManager.GetString("FashionSystem", resourceCulture);
            }
        }
        
        public static string Favorites {
            get {
                return ResourceManager.GetString("Favorites", resourceCulture);
            }
        }
        
        public static string ForgotPassword {
            get {
                return ResourceManager.GetString("ForgotPassword", resourceCulture);
            }
        }
        
        public static string ForgotPasswordApiError {
            get {
                return ResourceManager.GetString("ForgotPasswordApiError", resourceCulture);
            }
        }
        
        public static string ForgotPasswordSent {
            get {
                return ResourceManager.GetString("ForgotPasswordSent", resourceCulture);
            }
        }
        
        public static string FrequentQuestions {
            get {
                return ResourceManager.GetString("FrequentQuestions", resourceCulture);
            }
        }
        
        public static string GBPSale {
            get {
                return ResourceManager.GetString("GBPSale", resourceCulture);
            }
        }
        
        public static string GovermentSupportShort {
            get {
                return ResourceManager.GetString("GovermentSupportShort", resourceCulture);
            }
        }
        
        public static string HowCanWeHelp {
            get {
                return ResourceManager.GetString("HowCanWeHelp", resourceCulture);
            }
        }
        
        public static string InformationForgotPassword {
            get {
                return ResourceManager.GetString("InformationForgotPassword", resourceCulture);
            }
        }
        
        public static string LiveSupport {
            get {
                return ResourceManager.GetString("LiveSupport", resourceCulture);
            }
        }
        
        public static string Logout {
            get {
                return ResourceManager.GetString("Logout", resourceCulture);
            }
        }
        
        public static string MyFavorites {
            get {
                return ResourceManager.GetString("MyFavorites", resourceCulture);
            }
        }
        
        public static string Never {
            get {
                return ResourceManager.GetString("Never", resourceCulture);
            }
        }
        
        public static string NoFavoritesYet {
            get {
                return ResourceManager.GetString("NoFavoritesYet", resourceCulture);
            }
        }
        
        public static string OnceInADay {
            get {
                return ResourceManager.GetString("OnceInADay", resourceCulture);
            }
        }
        
        public static string OnlineServices {
            get {
                return ResourceManager.GetString("OnlineServices", resourceCulture);
            }
        }
        
        public static string OtherInstitutionAccounts {
            get {
                return ResourceManager.GetString("OtherInstitutionAccounts", resourceCulture);
            }
        }
        
        public static string PushRegisterFailed {
            get {
                return ResourceManager.GetString("PushRegisterFailed", resourceCulture);
            }
        }
        
        public static string RemoveFromFavorites {
            get {
                return ResourceManager.GetString("RemoveFromFavorites", resourceCulture);
            }
        }
        
        public static string Resources_Wizard_Slide01 {
            get {
                return ResourceManager.GetString("Resources_Wizard_Slide01", resourceCulture);
            }
        }
        
        public static string Resources_Wizard_Slide02 {
            get {
                return ResourceManager.GetString("Resources_Wizard_Slide02", resourceCulture);
            }
        }
        
        public static string Sale {
            get {
                return ResourceManager.GetString("Sale", resourceCulture);
            }
        }
        
        public static string SearchInApp {
            get {
                return ResourceManager.GetString("SearchInApp", resourceCulture);
            }
        }
        
        public static string SearchMember {
            get {
                return ResourceManager.GetString("SearchMember", resourceCulture);
            }
        }
        
        public static string SectorDesk {
            get {
                return ResourceManager.GetString("SectorDesk", resourceCulture);
            }
        }
        
        public static string Sectors {
            get {
                return ResourceManager.GetString("Sectors", resourceCulture);
            }
        }
        
        public static string ShowMoreAnnouncement {
            get {
                return ResourceManager.GetString("ShowMoreAnnouncement", resourceCulture);
            }
        }
        
        public static string ShowMoreNews {
            get {
                return ResourceManager.GetString("ShowMoreNews", resourceCulture);
            }
        }
        
        public static string SocialAccounts {
            get {
                return ResourceManager.GetString("SocialAccounts", resourceCulture);
            }
        }
        
        public static string SocialMedia {
            get {
                return ResourceManager.GetString("SocialMedia", resourceCulture);
            }
        }
        
        public static string CYRORIXAcademy {
            get {
                return ResourceManager.GetString("CYRORIXAcademy", resourceCulture);
            }
        }
        
        public static string CYRORIXCareer {
            get {
                return ResourceManager.GetString("CYRORIXCareer", resourceCulture);
            }
        }
        
        public static string ZalbeLia {
            get {
                return ResourceManager.GetString("ZalbeLia", resourceCulture);
            }
        }
        
        public static string UnderConstruction {
            get {
                return ResourceManager.GetString("UnderConstruction", resourceCulture);
            }
        }
        
        public static string USDSale {
            get {
                return ResourceManager.GetString("USDSale", resourceCulture);
            }
        }
        
        public static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
