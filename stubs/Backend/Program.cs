/*
 * Stand-in for the association portal's REST backend (under /api/) and the web pages the app shows
 * in its WebViews (under /), plus the Twitter home timeline the LinqToTwitter stand-in asks for
 * (under /twitter/). Data come from seed.json beside the program and are kept in memory; each
 * BackendHost.Create() starts from a fresh copy. Every API reply is HTTP 200 with the envelope the
 * app parses: {"Url", "Code":200, "Message":"Ok", "Result"}. A device is the text before the first
 * "_" of the DeviceCode the app sends ("<guid>_<key>"). Seed URLs that start with "~/" point at this
 * server and are made absolute from the request's own scheme and host when sent.
 */
using System.Globalization;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace Backend
{
    public static class Program
    {
        public static void Main(string[] args) => BackendHost.Create(args).Run();
    }

    public static class BackendHost
    {
        static readonly JsonSerializerOptions Json = new()
        {
            PropertyNamingPolicy = null,
            PropertyNameCaseInsensitive = true,
            IncludeFields = true,
            ReadCommentHandling = JsonCommentHandling.Skip,
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
        };
        static readonly string[] None = new string[0];
        static readonly string[] Days = { "Pazar", "Pazartesi", "Salı", "Çarşamba", "Perşembe", "Cuma", "Cumartesi" };
        static readonly string[] Months = { "Ocak", "Şubat", "Mart", "Nisan", "Mayıs", "Haziran", "Temmuz", "Ağustos", "Eylül", "Ekim", "Kasım", "Aralık" };
        static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg==");

        public static WebApplication Create(string[] args)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions
            {
                Args = args,
                ApplicationName = typeof(BackendHost).Assembly.GetName().Name,
                ContentRootPath = AppContext.BaseDirectory
            });
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            var app = builder.Build();
            var st = new State(JsonSerializer.Deserialize<Seed>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "seed.json")), Json));
            var db = st.Db;

            // One request at a time, so the in-memory state needs no other locking.
            var gate = new SemaphoreSlim(1);
            app.Use(async (ctx, next) => { await gate.WaitAsync(); try { await next(); } finally { gate.Release(); } });

            // ---- Customer ----
            app.MapPost("/api/Customer/RegisterUser", async (HttpContext c) =>
            {
                var r = await Body<RegisterDTO>(c);
                string g = Dev(r?.DeviceCode);
                if (Missing(r, g) is string e) return Reply(c, new { Success = false, Errors = new[] { e }, AppVersionUpdate = false });
                var d = st.Get(g);
                (d.Token, d.Os, d.AppVersion) = (r.Token, r.Os, r.AppVersion);
                st.Profile(g);
                bool update = Version.TryParse(r.AppVersion, out var v) && Version.TryParse(db.MinimumAppVersion, out var min) && v < min;
                return Reply(c, new { Success = true, Errors = None, AppVersionUpdate = update });
            });

            app.MapPost("/api/Customer/GetProfileInfo", async (HttpContext c) =>
            {
                var r = await Body<RegisterDTO>(c);
                string g = Dev(r?.DeviceCode);
                Customer p;
                if (r == null) p = null;
                else if (r.ReRegister) p = g == "" ? new Customer { PushNotificationFrequencyId = 2 } : st.Profile(g);
                else p = st.Find(g)?.Profile;
                string error = r == null ? "The request is empty." : g == "" ? "DeviceCode is required." : p == null ? "There is no user with this code." : null;
                return Reply(c, new { Success = error == null, Errors = error == null ? None : new[] { error }, CustomerInfo = p });
            });

            app.MapPost("/api/Customer/UpdateProfileInfo", async (HttpContext c) =>
            {
                var r = await Body<Customer>(c);
                string g = Dev(r?.DeviceCode);
                if (Missing(r, g) is string e) return Reply(c, Sr(e));
                var p = st.Profile(g);
                (p.FirstName, p.LastName, p.Email, p.Phone, p.CompanyName, p.CompanyTaxNumber, p.IdentityNumber) =
                    (r.FirstName, r.LastName, r.Email, r.Phone, r.CompanyName, r.CompanyTaxNumber, r.IdentityNumber);
                (p.Facebook, p.Twitter, p.Instagram, p.UserInfo) = (r.Facebook, r.Twitter, r.Instagram, r.UserInfo);
                return Reply(c, Sr());
            });

            app.MapPost("/api/Customer/UpdatePushNotificationFrequency", async (HttpContext c) =>
            {
                var r = await Body<Customer>(c);
                string g = Dev(r?.DeviceCode);
                string error = Missing(r, g) ?? (r.PushNotificationFrequencyId is < 1 or > 3 ? "Unknown notification frequency." : null);
                if (error != null) return Reply(c, new { Success = false, Errors = new[] { error }, CustomerInfo = (Customer)null });
                var p = st.Profile(g);
                p.PushNotificationFrequencyId = r.PushNotificationFrequencyId;
                return Reply(c, new { Success = true, Errors = None, CustomerInfo = p });
            });

            app.MapPost("/api/Customer/GetSectors", async (HttpContext c) =>
            {
                string s = (await Body<GetSectorsPostObject>(c))?.SearchName;
                return Reply(c, db.Sectors.Where(x => string.IsNullOrEmpty(s) || Has(x.Description, s)));
            });

            app.MapPost("/api/Customer/GetUserSectors", async (HttpContext c) =>
            {
                var d = st.Find(Dev((await Body<GetUserSectorsPostObject>(c))?.DeviceCode));
                return Reply(c, db.Sectors.Where(x => d != null && d.Sectors.Contains(x.Id)));
            });

            app.MapPost("/api/Customer/SetUserSector", async (HttpContext c) =>
            {
                var r = await Body<NewSectorDTO>(c);
                string g = Dev(r?.DeviceCode);
                if (Missing(r, g) is string e) return Reply(c, Sr(e));
                if (!db.Sectors.Any(x => x.Id == r.SectorId)) return Reply(c, Sr("Unknown sector."));
                var list = st.Get(g).Sectors;
                list.Remove(r.SectorId);
                if (r.Status) list.Add(r.SectorId);
                return Reply(c, Sr());
            });

            app.MapPost("/api/Customer/MobileLogAction", async (HttpContext c) =>
            {
                var r = await Body<MenuItemLogModel>(c);
                if (r == null) return Reply(c, Sr("The request is empty."));
                st.Log.Add((Dev(r.DeviceCode), r.MenuSystemName, DateTime.Now));
                return Reply(c, Sr());
            });

            app.MapPost("/api/Customer/GetAllActivities", async (HttpContext c) =>
            {
                bool staff = st.IsAdmin(Dev((await Body<RegisterDTO>(c))?.DeviceCode));
                return Reply(c, new
                {
                    Success = staff,
                    Errors = staff ? None : new[] { "This device is not authorised for activities." },
                    Activities = db.Activities.Where(a => staff)
                });
            });

            app.MapPost("/api/Customer/GetMyContacts", async (HttpContext c) =>
            {
                var r = await Body<RegisterDTO>(c);
                string g = Dev(r?.DeviceCode), e = Missing(r, g);
                return Reply(c, new { Success = e == null, Errors = e == null ? None : new[] { e }, Contacts = st.Find(g)?.Contacts ?? new List<Contact>() });
            });

            app.MapPost("/api/Customer/SubscribeToActivity", async (HttpContext c) =>
            {
                var r = await Body<SubscribeActivityDTO>(c);
                if (r == null) return Reply(c, Sr("The request is empty."));
                if (!st.IsAdmin(Dev(r.DeviceCode))) return Reply(c, Sr("This device is not authorised to register participants."));
                var act = db.Activities.FirstOrDefault(a => a.Id == r.Id);
                if (act == null) return Reply(c, Sr("Unknown activity."));
                string g = Dev(r.DeviceCodeToSubscribe);
                var p = st.Find(g)?.Profile;
                if (p == null) return Reply(c, Sr("There is no user with this code."));
                if (db.Participants.Any(x => x.ActivityId == act.Id && Same(x.DeviceCode, g)))
                    return Reply(c, Sr("This person is already registered for this activity."));
                p.ParticipantCode = $"P{act.Id}-{db.Participants.Count + 1:0000}";
                db.Participants.Add(new Participant { ActivityId = act.Id, DeviceCode = g, Code = p.ParticipantCode });
                return Reply(c, Subscriber(p));
            });

            app.MapPost("/api/Customer/SubscribeToActivityFromCart", async (HttpContext c) =>
            {
                var r = await Body<SubscribeActivityEcartDTO>(c);
                string owner = Dev(r?.DeviceCode);
                if (Missing(r, owner) is string e) return Reply(c, Sr(e));
                string code = (r.ParticipantCode ?? "").Trim();
                var part = db.Participants.FirstOrDefault(x => Same(x.Code, code));
                string g = part?.DeviceCode ?? Dev(code);
                var p = st.Find(g)?.Profile;
                if (p == null) return Reply(c, Sr("There is no user with this code."));
                part ??= db.Participants.LastOrDefault(x => Same(x.DeviceCode, g));
                string activity = db.Activities.FirstOrDefault(a => a.Id == part?.ActivityId)?.Name ?? "";
                var contacts = st.Get(owner).Contacts;
                if (!contacts.Any(x => Same(x.Of, g) && x.ActivityName == activity))
                    contacts.Add(new Contact
                    {
                        Id = contacts.Count + 1, Of = g, Name = FullName(p), Email = p.Email, Phone = p.Phone,
                        Firm = p.CompanyName, ActivityName = activity
                    });
                return Reply(c, Subscriber(p));
            });

            // ---- Notification ----
            app.MapPost("/api/Notification/GetAllNotificationCategories", async (HttpContext c) =>
            {
                var d = st.Find(Dev((await Body<Customer>(c))?.DeviceCode));
                return Reply(c, db.NotificationCategories.Select(x => new { x.Id, x.Name, IsSelectedByUser = d == null || d.Categories.Contains(x.Id) }));
            });

            // ---- Message ----
            app.MapPost("/api/Message/GetMessages", async (HttpContext c) =>
            {
                var r = await Body<SearchAnnouncmentDTO>(c);
                if (r == null) return Reply(c, None);
                string g = Dev(r.DeviceCode);
                var d = st.Find(g);
                IEnumerable<Message> q = db.Messages;
                if (r.FavoritesOnly)
                    q = q.Where(m => d != null && d.Favorites.Contains(m.Id));
                else if (r.IsSpecificOption)
                    q = q.Where(m => (r.NotificationCategoryIds == null || r.NotificationCategoryIds.Count == 0 || r.NotificationCategoryIds.Contains(m.CategoryId))
                                  && (r.NotificationGroupIds == null || r.NotificationGroupIds.Count == 0 || r.NotificationGroupIds.Contains(m.GroupId)));
                else
                    q = q.Where(m => m.GroupId == 0 ? d == null || d.Categories.Contains(m.CategoryId) : st.InGroup(g, m.GroupId));
                if (!string.IsNullOrEmpty(r.SearchName))
                    q = q.Where(m => Has(m.Title, r.SearchName) || Has(m.Text, r.SearchName));
                int size = r.PageSize > 0 ? r.PageSize : 15;
                return Reply(c, q.OrderByDescending(m => m.Date).ThenByDescending(m => m.Id)
                    .Skip(Math.Max(r.PageIndex, 0) * size).Take(size).Select(m => Announcement(m, d)));
            });

            app.MapPost("/api/Message/GetMessageById", async (HttpContext c) =>
            {
                var r = await Body<FavoriteAnnouncmentDTO>(c);
                var d = st.Find(Dev(r?.DeviceCode));
                return Reply(c, db.Messages.Where(m => r != null && m.Id == r.MessageId).Select(m => Announcement(m, d)));
            });

            app.MapPost("/api/Message/SetFavoriteMessage", async (HttpContext c) =>
            {
                var r = await Body<FavoriteAnnouncmentDTO>(c);
                string g = Dev(r?.DeviceCode);
                if (Missing(r, g) is string e) return Reply(c, Sr(e));
                if (!db.Messages.Any(m => m.Id == r.MessageId)) return Reply(c, Sr("Unknown message."));
                if (r.Status) st.Get(g).Favorites.Add(r.MessageId);
                else st.Get(g).Favorites.Remove(r.MessageId);
                return Reply(c, Sr());
            });

            app.MapPost("/api/Message/MessageReadNotification", async (HttpContext c) =>
            {
                var r = await Body<MessageIsReadDTO>(c);
                string g = Dev(r?.DeviceCode);
                if (Missing(r, g) is string e) return Reply(c, Sr(e));
                if (!db.Messages.Any(m => m.Id == r.MessageID)) return Reply(c, Sr("Unknown message."));
                st.Get(g).Read.Add(r.MessageID);
                return Reply(c, Sr());
            });

            // ---- Common ----
            app.MapGet("/api/Common/GetPublicKey", (HttpContext c) => Reply(c, db.PublicKey));

            app.MapGet("/api/Common/GetSliders", (HttpContext c) => Reply(c, new
            {
                Success = true, Errors = None,
                SliderInfo = db.Sliders.Where(s => Same(s.Language, Lang(c))).Select(s => new { s.Id, s.Url, s.AnnouncementId, s.PictureUrl, s.Name, s.CreatedOn }),
                db.StoreSettings.SliderCarouselTimeout
            }));

            app.MapGet("/api/Common/GetFinances", (HttpContext c) =>
                Reply(c, new { Success = true, Errors = None, AAFinanceData = db.Finances, db.StoreSettings.CurrencyCarouselTimeout }));

            app.MapGet("/api/Common/GetExportNumbers", (HttpContext c) => Reply(c, new
            {
                Success = true, Errors = None,
                ExportNumberModels = db.ExportNumbers.Where(x => Same(x.Language, Lang(c))).Select(x => new
                {
                    x.Value, x.Diff, x.ExportNumberTypeId, x.ExportNumberTypeName, x.LastUpdatedOn, x.LastUpdatedByUserId,
                    x.LastUpdatedByUser, x.TimeInterval
                }),
                db.StoreSettings.ExportNumbersCarouselTimeout
            }));

            app.MapGet("/api/Common/GetMobilePopup", (HttpContext c) => Reply(c, new { Success = true, Errors = None, MobilePopupModel = db.Popup }));

            app.MapGet("/api/Common/GetStoreInformationSettings", (HttpContext c) => Reply(c, db.StoreSettings));

            app.MapGet("/api/Common/GetMagazineGroups", (HttpContext c) => Reply(c, new { Success = true, Errors = None, MagazineGroupsList = db.MagazineGroups }));

            app.MapPost("/api/Common/GetMagazines", async (HttpContext c) =>
            {
                var r = await Body<SearchMagazineDTO>(c);
                if (r == null) return Reply(c, None);
                var issues = db.MagazineGroups.Where(gr => gr.Id == r.MagazineGroupId).SelectMany(gr => gr.Magazines)
                    .Where(m => string.IsNullOrEmpty(r.LanguageCode) || Same(m.Language, r.LanguageCode))
                    .Where(m => r.SearchId == 0 || m.Id == r.SearchId)
                    .Where(m => string.IsNullOrEmpty(r.SearchName) || Has(m.Name, r.SearchName))
                    .Where(m => r.SearchIssueNumber == 0 || m.IssueNumber == r.SearchIssueNumber)
                    .Where(m => string.IsNullOrEmpty(r.SearchTag) || m.Tags.Any(t => Same(t.Name, r.SearchTag)))
                    .OrderByDescending(m => m.IssueNumber);
                return Reply(c, issues.Select(m => new { m.Id, m.Name, m.IssueNumber, m.DocumentUrl, m.PictureUrl, m.Tags }));
            });

            app.MapGet("/api/Common/GetResearchGroups", (HttpContext c) => Reply(c, db.ReportGroups));

            app.MapGet("/api/Common/GetResearchesAndReportsByGroup", (HttpContext c) =>
            {
                int.TryParse(c.Request.Query["groupid"], out int group);
                return Reply(c, db.Reports.Where(x => x.GenericItemGroupId == group));
            });

            app.MapGet("/api/Common/GetAssociations", (HttpContext c) => Reply(c, db.Associations.Where(x => Same(x.Language, Lang(c)))));

            app.MapGet("/api/Common/GetEvents", (HttpContext c) =>
            {
                int.TryParse(c.Request.Query["month"], out int month);
                if (month < 1 || month > 12) return Reply(c, new { Success = false, Errors = new[] { "The month must be 1 to 12." }, EventModels = new object[0] });
                var from = new DateTime(DateTime.Today.Year, month, 1);
                var to = from.AddMonths(1);
                var events = db.Events.Select(e => new
                {
                    e.PageID, e.Title, EventStartDate = ThisYear(e.Start), EventEndDate = ThisYear(e.End),
                    e.EventLocation, e.ExternalUrl, e.PageContent, e.EventLink
                });
                return Reply(c, new { Success = true, Errors = None, EventModels = events.Where(e => e.EventStartDate < to && e.EventEndDate >= from).OrderBy(e => e.EventStartDate) });
            });

            app.MapPost("/api/Common/SendPasswordRecoveryMail", async (HttpContext c) =>
            {
                var r = await Body<PasswordDTO>(c);
                bool found = r != null && !string.IsNullOrWhiteSpace(r.TaxNumber) && !string.IsNullOrWhiteSpace(r.IdentityNumber)
                    && st.Devices.Values.Any(d => d.Profile != null && d.Profile.CompanyTaxNumber == r.TaxNumber.Trim() && d.Profile.IdentityNumber == r.IdentityNumber.Trim());
                return Reply(c, found ? Sr() : Sr("No member has this tax number and identity number."));
            });

            // ---- Directory ----
            app.MapGet("/api/Directory/GetAllCategories", (HttpContext c) => Reply(c, new { Success = true, Errors = None, categoryList = db.ProductionCategories }));

            app.MapPost("/api/Directory/GetFirmCategories", async (HttpContext c) =>
            {
                var r = await Body<ProductionInfoModel>(c);
                return Reply(c, new
                {
                    Success = r != null, Errors = r != null ? None : new[] { "The request is empty." },
                    minimumNumberList = db.FirmMinimums.Where(x => r != null && x.FirmId == r.FirmId).Select(x => new { x.CategoryName, x.MinimumNumber, x.MinimumNumberText })
                });
            });

            app.MapPost("/api/Directory/GetGtipItems", async (HttpContext c) =>
            {
                var r = await Body<SearchGtipDTO>(c);
                string term = (r?.SearchTerm ?? "").Trim();
                if (term.Length < 3) return Reply(c, new { Success = false, Errors = new[] { "Enter at least 3 characters." }, GtipList = new object[0] });
                string code = term.Replace(".", "");
                int size = r.PageSize > 0 ? r.PageSize : 15;
                var items = db.Gtip.Where(x => x.ItemCode.Replace(".", "").StartsWith(code) || Has(x.ItemName, term))
                    .OrderBy(x => x.ItemCode).Skip(Math.Max(r.PageIndex, 0) * size).Take(size);
                return Reply(c, new { Success = true, Errors = None, GtipList = items });
            });

            // ---- Web pages ----
            app.MapGet("/User/GetUserGroups", (HttpContext c) =>
            {
                string g = Dev(c.Request.Query["deviceCode"]);
                var html = new StringBuilder();
                foreach (var group in db.NotificationGroups.Where(x => st.InGroup(g, x.Id)))
                {
                    html.Append($"<h2>{E(group.Name)}</h2><ul>");
                    foreach (var m in db.Messages.Where(m => m.GroupId == group.Id).OrderByDescending(m => m.Date))
                        html.Append($"<li><a href=\"/Message/Detail/{m.Id}\">{E(m.Title)}</a> ({E(TrDate(m.Date))})</li>");
                    html.Append("</ul>");
                }
                return Html("Gruplarım", html.Length > 0 ? html.ToString() : "<p>Üyesi olduğunuz bir grup yok.</p>");
            });

            app.MapGet("/Common/SetLanguageByCode", (HttpContext c) =>
            {
                c.Response.Cookies.Append("lang", c.Request.Query["languageCode"].ToString());
                string back = c.Request.Query["returnUrl"];
                return Results.Redirect(back != null && back.StartsWith("/") && !back.StartsWith("//") ? back : "/");
            });

            // Contact, GreenPassport: in the language SetLanguageByCode chose (else the first seeded)
            app.MapGet("/Common/{name}", (HttpContext c, string name) =>
            {
                var pages = db.Pages.Where(p => Same(p.Name, name)).ToList();
                var page = pages.FirstOrDefault(p => Same(p.Language, c.Request.Cookies["lang"])) ?? pages.FirstOrDefault();
                return page == null ? Results.NotFound() : Html(page.Title, page.Html);
            });

            app.MapGet("/Message/Detail/{id:int}", (int id) =>
            {
                var m = db.Messages.FirstOrDefault(x => x.Id == id);
                return m == null ? Results.NotFound() : Html(m.Title, $"<p><i>{E(TrDate(m.Date))}</i></p><p>{E(m.Text)}</p>");
            });

            // The pages that the reports' and associations' StaticContent point at
            app.MapGet("/Content/{id:int}", (int id) =>
            {
                var x = db.Reports.Concat(db.Associations).FirstOrDefault(i => i.Id == id);
                return x == null ? Results.NotFound() : Html(x.Title, x.PageContent ?? $"<p>{E(x.ShortDescription)}</p>");
            });

            app.MapGet("/media/{name}", (string name) =>
                name.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? Results.Bytes(Pdf(name), "application/pdf")
                : name.EndsWith(".png", StringComparison.OrdinalIgnoreCase) || name.EndsWith(".jpg", StringComparison.OrdinalIgnoreCase) ? Results.Bytes(Png, "image/png")
                : Results.NotFound());

            app.MapGet("/twitter.html", () => Html("Twitter", string.Concat(db.Timelines.Values.SelectMany(t => t).OrderByDescending(s => s.Id)
                .Select(s => $"<p><b>@{E(s.ScreenName)}</b> {E(s.Text)}</p>"))));

            // ---- Twitter v1.1 home timeline, for the LinqToTwitter stand-in ----
            app.MapGet("/twitter/statuses/home_timeline.json", (HttpContext c) =>
            {
                // The timeline is chosen by the screen_name query value, while Twitter's real
                // home_timeline takes no screen_name and returns the timeline of the user whose
                // OAuth-signed request it serves; this stub checks no authentication at all, and
                // an unknown or missing name gives an empty list.
                string name = c.Request.Query["screen_name"];
                // A missing, unparsable or non-positive count falls back to 20, as Twitter's
                // default does, but no upper limit is applied here, whereas Twitter returns at
                // most 200 statuses per call.
                if (!int.TryParse(c.Request.Query["count"], out int count) || count <= 0) count = 20;
                var timeline = db.Timelines.FirstOrDefault(t => Same(t.Key, name)).Value ?? new List<Status>();
                // Each status carries only id, id_str, created_at, text, the user's screen name
                // and https image URL, and at most one media URL in entities, whereas a real
                // Twitter status object holds many more fields.
                return JsonText(c, timeline.OrderByDescending(s => s.Id).Take(count).Select(s => new
                {
                    id = s.Id,
                    id_str = s.Id.ToString(),
                    created_at = s.CreatedAt.ToString("ddd MMM dd HH:mm:ss +0000 yyyy", CultureInfo.InvariantCulture),
                    text = s.Text,
                    user = new { screen_name = s.ScreenName, profile_image_url_https = s.ProfileImageUrl },
                    entities = new { media = s.MediaUrl == null ? new object[0] : new object[] { new { media_url_https = s.MediaUrl } } }
                }));
            });

            return app;
        }

        // The request body as T, or null when it is empty, the literal null or not JSON of that shape.
        static async Task<T> Body<T>(HttpContext c) where T : class
        {
            try { return JsonSerializer.Deserialize<T>(await new StreamReader(c.Request.Body).ReadToEndAsync(), Json); }
            catch (JsonException) { return null; }
        }

        static string Base(HttpContext c) => $"{c.Request.Scheme}://{c.Request.Host}{c.Request.PathBase}";

        static IResult JsonText(HttpContext c, object value) =>
            Results.Text(JsonSerializer.Serialize(value, Json).Replace("\"~/", "\"" + Base(c) + "/"), "application/json; charset=utf-8");

        static IResult Reply(HttpContext c, object result) =>
            JsonText(c, new { Url = Base(c) + c.Request.Path + c.Request.QueryString, Code = 200, Message = "Ok", Result = result });

        static string Missing(object request, string device) =>
            request == null ? "The request is empty." : device == "" ? "DeviceCode is required." : null;

        static object Sr(params string[] errors) => new { Success = errors.Length == 0, Errors = errors };

        static object Subscriber(Customer p) =>
            new { Success = true, Errors = None, SubscriberEmail = p.Email, SubscriberName = FullName(p), SubscriberFirm = p.CompanyName };

        static object Announcement(Message m, Device d) => new
        {
            m.Id,
            m.Title,
            Url = "~/Message/Detail/" + m.Id,
            Description = "<p>" + E(m.Text) + "</p>",
            DescriptionToPlainText = m.Text,
            CreatedOn = TrDate(m.Date),
            IsRead = d != null && d.Read.Contains(m.Id),
            IsFavorite = d != null && d.Favorites.Contains(m.Id),
            CYRORIXAttachments = None
        };

        static string Dev(string deviceCode) => (deviceCode ?? "").Split('_')[0].Trim();
        static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        // Contains, ignoring case, accents and the dots of the Turkish i, so "hali" finds "HALI" and "Halı".
        static bool Has(string text, string part) => text != null && CultureInfo.InvariantCulture.CompareInfo.IndexOf(
            text.Replace('ı', 'i').Replace('İ', 'i'), part.Replace('ı', 'i').Replace('İ', 'i'), CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace) >= 0;
        static string Lang(HttpContext c) => c.Request.Query["languageCode"].ToString() is { Length: > 0 } l ? l : "tr";
        static string FullName(Customer p) => $"{p.FirstName} {p.LastName}".Trim();
        static string TrDate(DateTime d) => $"{d:dd} {Days[(int)d.DayOfWeek]} {Months[d.Month - 1]}";
        static DateTime ThisYear(string monthDay) => DateTime.Parse($"{DateTime.Today.Year}-{monthDay}", CultureInfo.InvariantCulture);
        static string E(string s) => (s ?? "").Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");

        static IResult Html(string title, string body) => Results.Content(
            $"<!DOCTYPE html><html><head><meta charset=\"utf-8\"><meta name=\"viewport\" content=\"width=device-width\"><title>{E(title)}</title></head><body><h1>{E(title)}</h1>{body}</body></html>",
            "text/html; charset=utf-8");

        // A one-page PDF that shows its own file name.
        static byte[] Pdf(string name)
        {
            string text = $"BT /F1 18 Tf 72 720 Td ({name.Replace("\\", "").Replace("(", "").Replace(")", "")}) Tj ET";
            string[] objects =
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
                $"<< /Length {text.Length} >>\nstream\n{text}\nendstream",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>"
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append($"xref\n0 {objects.Length + 1}\n0000000000 65535 f \n");
            foreach (int o in offsets) pdf.Append($"{o:D10} 00000 n \n");
            pdf.Append($"trailer\n<< /Size {objects.Length + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }
    }
}
