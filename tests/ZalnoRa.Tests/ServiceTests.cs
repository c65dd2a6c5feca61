/*
 * Calls the app's service clients directly against the backend, without the phone, and checks the
 * data each returns. NewDevice registers a fresh device whose code is a new GUID joined to the
 * backend's public key by an underscore. Because of this, each test that needs a user works on its
 * own and shares no favourites, profile or sectors. The tests await each client call and assert on
 * the Result of the response against the data the backend is seeded with.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.ServiceClients;

namespace ZalnoRa.Tests
{
    /// <summary>
    /// The app's own service clients against the backend stand-in: what each screen would show.
    /// </summary>
    [Collection("backend")]
    public class ServiceTests
    {
        readonly AnnouncmentsServices announcments = new AnnouncmentsServices();
        readonly UserServices users = new UserServices();
        readonly CommonService common = new CommonService();

        static async Task<string> NewDevice()
        {
            // The key is fetched first because the device code sent on every later call carries it
            // as a suffix.
            var key = (await new CommonService().GetPublicKey()).Result;
            var code = Guid.NewGuid() + "_" + key;
            // Registration must succeed before the code is used by the test.
            Assert.True((await new UserServices().RegisterDevice(new RegisterDTO { DeviceCode = code, Os = "ANDROID", AppVersion = "2.0.0" })).Result.Success);
            return code;
        }

        /// <summary>
        /// Page size is 15 and PageIndex counts from 0; an empty SearchName lists without a text
        /// filter.
        /// </summary>
        static SearchAnnouncmentDTO Query(string device, int page, string text = "") =>
            new SearchAnnouncmentDTO { DeviceCode = device, SearchName = text, PageIndex = page, PageSize = 15 };

        [Fact]
        public async Task MessagesAreSearchedFilteredPagedAndKeptAsFavourites()
        {
            var device = await NewDevice();

            var first = (await announcments.GetAnnouncments(Query(device, 0))).Result;
            var second = (await announcments.GetAnnouncments(Query(device, 1))).Result;
            // At 15 a page, 19 messages fill page 0 and leave 4 on page 1; page 2 comes back empty
            // rather than failing.
            Assert.Equal(15, first.Count);
            Assert.Equal(4, second.Count);
            Assert.Empty((await announcments.GetAnnouncments(Query(device, 2))).Result);
            Assert.Equal("Yılın İhracat Şampiyonları Ödül Töreni", first[0].Title);
            // Message 12 is left out of the listing.
            Assert.DoesNotContain(first.Concat(second), m => m.Id == 12);

            // Text search ignores letter case and returns 17, 11 and 3 in that order.
            Assert.Equal(new[] { 17, 11, 3 }, (await announcments.GetAnnouncments(Query(device, 0, "moda fuarı"))).Result.Select(m => m.Id));

            var filtered = Query(device, 0);
            // With IsSpecificOption set, category 4 and an empty group list give 18, 13, 6 and 2.
            filtered.IsSpecificOption = true;
            filtered.NotificationCategoryIds = new List<int> { 4 };
            filtered.NotificationGroupIds = new List<int>();
            Assert.Equal(new[] { 18, 13, 6, 2 }, (await announcments.GetAnnouncments(filtered)).Result.Select(m => m.Id));

            // Status true marks message 7 for this device, and both the favourites listing and the
            // single-message read report it.
            Assert.True((await announcments.SetFavoriteAnnouncment(new FavoriteAnnouncmentDTO { DeviceCode = device, MessageId = 7, Status = true })).Result.Success);
            var favourites = Query(device, 0);
            favourites.FavoritesOnly = true;
            var favourite = Assert.Single((await announcments.GetAnnouncments(favourites)).Result);
            Assert.Equal(7, favourite.Id);
            Assert.True(favourite.IsFavorite);
            Assert.True((await announcments.GetAnnouncment(new FavoriteAnnouncmentDTO { DeviceCode = device, MessageId = 7 })).IsFavorite);

            // Status false removes it, leaving the favourites listing empty.
            await announcments.SetFavoriteAnnouncment(new FavoriteAnnouncmentDTO { DeviceCode = device, MessageId = 7, Status = false });
            Assert.Empty((await announcments.GetAnnouncments(favourites)).Result);
        }

        [Fact]
        public async Task ProfileUpdateIsReadBackAndMeetsTheProfileRequirements()
        {
            var device = await NewDevice();
            // A new device has no profile, so the check fails.
            Assert.False((await users.IsCurrentUserProfileRequirementsMet(device)).Success);

            await users.UpdateUserProfile(new UpdateProfileDTO { DeviceCode = device, FirstName = "Ayşe", LastName = "Yılmaz", Phone = "5550000000", Email = "ayse@example.com" });

            var profile = (await users.GetUserProfile(new RegisterDTO { DeviceCode = device, ReRegister = true })).Result.CustomerInfo;
            Assert.Equal("Ayşe", profile.FirstName);
            Assert.Equal("ayse@example.com", profile.Email);
            Assert.True((await users.IsCurrentUserProfileRequirementsMet(device)).Success);
            // Name, phone and email meet the check in its default form but not with the second
            // argument true.
            Assert.False((await users.IsCurrentUserProfileRequirementsMet(device, true)).Success);

            var taxOnly = await NewDevice();
            // A name and tax number alone do not meet the check with true.
            await users.UpdateUserProfile(new UpdateProfileDTO { DeviceCode = taxOnly, FirstName = "Ayşe", CompanyTaxNumber = "1234567890" });
            Assert.False((await users.IsCurrentUserProfileRequirementsMet(taxOnly, true)).Success);
        }

        [Fact]
        public async Task SectorsAreAddedToAndRemovedFromTheProfile()
        {
            var device = await NewDevice();
            var all = (await users.GetAllSectors(new GetSectorsPostObject())).Result;
            Assert.Contains(all, s => s.Description == "Tekstil");

            // Sector 2 is Tekstil: Status true adds it and Status false removes it.
            await users.PostNewSector(new NewSectorDTO { DeviceCode = device, SectorId = 2, Status = true });
            Assert.Equal("Tekstil", Assert.Single((await users.GetUserSectors(new GetUserSectorsPostObject { DeviceCode = device })).Result).Description);

            await users.PostNewSector(new NewSectorDTO { DeviceCode = device, SectorId = 2, Status = false });
            Assert.Empty((await users.GetUserSectors(new GetUserSectorsPostObject { DeviceCode = device })).Result);
        }

        [Fact]
        public async Task MagazinesAreListedByGroupAndLanguage()
        {
            var groups = (await common.GetMagazineGroups()).Result.MagazineGroupsList;
            // Two groups come back in this order; the first group's Turkish issues are read next.
            Assert.Equal(new[] { "Birlik Dergisi", "Pazar Bülteni" }, groups.Select(g => g.GroupName));

            var issues = (await common.GetMagazines(new SearchMagazineDTO { MagazineGroupId = groups[0].Id, LanguageCode = "tr" })).Result;
            Assert.True(issues.Count > 1);
            Assert.All(issues, i => Assert.False(string.IsNullOrEmpty(i.Name)));
        }

        [Fact]
        public async Task EventsAreListedByMonth()
        {
            Assert.Contains((await common.GetEvents(3)).Result.EventModels, e => e.Title == "Denim Günleri");
            Assert.Contains((await common.GetEvents(5)).Result.EventModels, e => e.Title == "Ev Tekstili Fuarı");
            // A number with no events gives an empty list rather than a failure.
            Assert.Empty((await common.GetEvents(1)).Result.EventModels);
        }

        [Fact]
        public async Task GtipCodesArePagedToTheEnd()
        {
            var directory = new DirectoryService();
            var pages = new List<int>();
            // The term 6109 matches 22 codes, which come back as pages of 15, 7 and 0.
            for (int page = 0; page < 3; page++)
            {
                var response = await directory.GetGtipItems(new SearchGtipDTO { SearchTerm = "6109", PageIndex = page, PageSize = 15 });
                // Even the empty third page carries the Ok message.
                Assert.Equal("Ok", response.Message);
                Assert.All(response.Result.GtipList, g => Assert.StartsWith("6109", g.ItemCode));
                pages.Add(response.Result.GtipList.Count);
            }
            Assert.Equal(new[] { 15, 7, 0 }, pages);
        }
    }
}
