/*
 * Stand-in for the portal backend's data: the shapes read from seed.json (named and spelled as the
 * app's DTOs, so most are sent back as they are), the request bodies the app posts, and the state
 * one running instance keeps in memory per device (profile, favourites, read messages, sectors,
 * category choices, contacts) and per activity (participants).
 */
using System.Text.Json.Serialization;

namespace Backend
{
    class Seed
    {
        public string PublicKey, MinimumAppVersion;
        public List<string> AdminDeviceCodes;
        public StoreSettings StoreSettings;
        public Popup Popup;
        public List<Customer> Profiles;
        public List<Participant> Participants;
        public List<Named> NotificationCategories, Activities;
        public List<Group> NotificationGroups;
        public List<Message> Messages;
        public List<Sector> Sectors;
        public List<Slider> Sliders;
        public List<FinanceItem> Finances;
        public List<ExportNumber> ExportNumbers;
        public List<MagazineGroup> MagazineGroups;
        public List<ReportGroup> ReportGroups;
        public List<Item> Reports, Associations;
        public List<Event> Events;
        public List<Gtip> Gtip;
        public List<ProductionCategory> ProductionCategories;
        public List<FirmMinimum> FirmMinimums;
        public List<Page> Pages;
        public Dictionary<string, List<Status>> Timelines;
    }

    // CustomerInfo (and UpdateProfileDTO, whose fields it holds)
    class Customer
    {
        public string DeviceCode, FirstName, LastName, Email, Phone, CompanyName, CompanyTaxNumber, IdentityNumber,
            Facebook, Twitter, Instagram, UserInfo, ParticipantCode;
        public bool IsMobileAdmin;
        public int PushNotificationFrequencyId;
    }

    class Named { public int Id; public string Name; }
    class Group { public int Id; public string Name; public bool Everyone; public List<string> Members = new(); }
    class Participant { public int ActivityId; public string DeviceCode, Code; }
    class Message { public int Id, CategoryId, GroupId; public string Title, Text; public DateTime Date; }
    class Sector { public int Id; public string SectorCode, Description, CreatedOn; }
    class Slider { public int Id; public int? AnnouncementId; public string Language, Name, Url, PictureUrl; public DateTime CreatedOn; }
    class Popup { public string Url, PopupMessage; public bool IsActive, HasPhoto; }

    class StoreSettings
    {
        public int? SliderCarouselTimeout, CurrencyCarouselTimeout, TwitterCarouselTimeout, ExportNumbersCarouselTimeout,
            LiveSupportStartHour, LiveSupportEndHour;
    }

    // AAFinanceDataItem
    class FinanceItem
    {
        public string Id, EmtiaId, EmtiaSembol, Sembol, EmtiaKey, ViopSozlesilenSembol;
        public int McSiraNo, DegerTipi, VeriKaynagi, BeklemeZamani, Tip;
        public DateTime GuncellemeZamani, GelisZamani, SozlesmeVadesi, ListeEkleme;
        public double? SonAcilisDegeri, SonKapanisDegeri, OrtalamaDegeri, SonDegeri, SonAlisDegeri, SonSatisDegeri,
            SonKapanistanNetYukselis, EnYuksekDeger, EnDusukDeger, KapanistanYukselis;
        public bool? AcilistanYukseldimi, KapanistanYukseldimi, SonDegerdenYukseldimi, OrtalamadanYukseldimi;
        public bool IsNew, IsDirty;
    }

    class ExportNumber
    {
        public string Language, ExportNumberTypeName, LastUpdatedByUser, TimeInterval;
        public decimal Value;
        public decimal? Diff;
        public int ExportNumberTypeId;
        public DateTime? LastUpdatedOn;
        public int? LastUpdatedByUserId;
    }

    class MagazineGroup { public int Id; public string PictureUrl, GroupName; public List<Magazine> Magazines = new(); }
    class Magazine { public int Id, IssueNumber; public string Language, Name, DocumentUrl, PictureUrl; public List<Named> Tags = new(); }

    // GenericItemGroup
    class ReportGroup
    {
        public int Id, ItemTypeId;
        public Guid? PageId;
        public string Title, Sorting, sourceUrl;
        public bool IsPublished, IsManuallyAdded, isOfline;
        public DateTime CreatedOn;
        public DateTime? UpdatedOn;
    }

    // GenericItemInfo (reports and associations)
    class Item
    {
        public int Id, ItemTypeId;
        public int? GenericItemGroupId;
        public Guid? PageId;
        public string Language, Title, ShortDescription, StaticContent, PageContent, PageImage;
        public bool IsPublished, IsManuallyAdded;
        public DateTime CreatedOn;
        public DateTime? UpdatedOn;
    }

    // CYRORIXEventModel, with Start and End as "MM-ddTHH:mm" in the current year
    class Event { public Guid PageID; public string Title, Start, End, EventLocation, ExternalUrl, PageContent, EventLink; }
    class Gtip { public int Id; public string ItemCode, ItemName; public DateTime CreatedOn; public DateTime? UpdatedOn; }
    class ProductionCategory { public int Id, ParentCategoryId; public string Name; }
    class FirmMinimum { public int FirmId, MinimumNumber; public string CategoryName, MinimumNumberText; }
    class Page { public string Name, Language, Title, Html; }
    class Status { public long Id; public DateTime CreatedAt; public string Text, ScreenName, ProfileImageUrl, MediaUrl; }

    class Contact
    {
        public int Id;
        public string Name, Email, Phone, Firm, ActivityName;
        [JsonIgnore] public string Of;
    }

    class Device
    {
        public string Token, Os, AppVersion;
        public Customer Profile;
        public HashSet<int> Favorites = new(), Read = new(), Categories = new();
        public List<int> Sectors = new();
        public List<Contact> Contacts = new();
    }

    // Request bodies, as the app's DTOs serialize them
    class RegisterDTO { public string DeviceCode, Token, Os, AppVersion; public bool ReRegister; }
    class SearchAnnouncmentDTO
    {
        public string DeviceCode, SearchName;
        public List<int> NotificationCategoryIds, NotificationGroupIds;
        public bool IsSpecificOption, FavoritesOnly;
        public int PageIndex, PageSize;
    }
    class FavoriteAnnouncmentDTO { public string DeviceCode; public int MessageId; public bool Status; }
    class MessageIsReadDTO { public string DeviceCode; public int MessageID; }
    class NewSectorDTO { public string DeviceCode; public int SectorId; public bool Status; }
    class GetSectorsPostObject { public string SearchName; }
    class GetUserSectorsPostObject { public string DeviceCode; }
    class MenuItemLogModel { public string DeviceCode, MenuSystemName; }
    class SubscribeActivityDTO { public string DeviceCode, DeviceCodeToSubscribe; public int Id; }
    class SubscribeActivityEcartDTO { public string DeviceCode, ParticipantCode; }
    class SearchMagazineDTO { public int MagazineGroupId, SearchId, SearchIssueNumber; public string SearchName, SearchTag, LanguageCode; }
    class PasswordDTO { public string TaxNumber, IdentityNumber; }
    class SearchGtipDTO { public string SearchTerm; public int PageIndex, PageSize; }
    class ProductionInfoModel { public int FirmId; }

    class State
    {
        public readonly Seed Db;
        public readonly Dictionary<string, Device> Devices = new(StringComparer.OrdinalIgnoreCase);
        public readonly List<(string Device, string Menu, DateTime At)> Log = new();

        public State(Seed db)
        {
            Db = db;
            foreach (var p in db.Profiles)
            {
                p.IsMobileAdmin = IsAdmin(p.DeviceCode);
                if (p.PushNotificationFrequencyId == 0) p.PushNotificationFrequencyId = 2;
                Get(p.DeviceCode).Profile = p;
            }
        }

        public bool IsAdmin(string guid) => Db.AdminDeviceCodes.Contains(guid, StringComparer.OrdinalIgnoreCase);

        // The device, made on first sight with every notification category chosen.
        public Device Get(string guid)
        {
            if (!Devices.TryGetValue(guid, out var d))
                Devices[guid] = d = new Device { Categories = Db.NotificationCategories.Select(c => c.Id).ToHashSet() };
            return d;
        }

        public Device Find(string guid) => Devices.TryGetValue(guid ?? "", out var d) ? d : null;

        // The device's profile; an empty one is made for a device that has none yet.
        public Customer Profile(string guid) =>
            Get(guid).Profile ??= new Customer { DeviceCode = guid, IsMobileAdmin = IsAdmin(guid), PushNotificationFrequencyId = 2 };

        public bool InGroup(string guid, int groupId) =>
            Db.NotificationGroups.Any(g => g.Id == groupId && (g.Everyone || g.Members.Contains(guid, StringComparer.OrdinalIgnoreCase)));
    }
}
