/*
 * Wraps the backend's Common endpoints and two outside services in async methods that each return
 * a deserialized response object. Nearly every method takes the same path. It builds a URL on
 * Settings.ApiUrlHost, adding the two-letter language code where content is localized. It then
 * sends a GET or a JSON POST with a fresh HttpClient that is disposed when the call ends, reads
 * the body as a string and lets Json.NET map it to the response type. Only GetTweets catches
 * anything, so elsewhere network and parse errors reach the caller. GetTweets also writes
 * live-support hours into Settings, which other code reads.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.Utils;
using System.Linq;
using System.Collections.Generic;

using Xamarin.Forms;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using LinqToTwitter;
using XamarinForms.Models;
using Plugin.Connectivity;
using Rg.Plugins.Popup.Services;

namespace ZalnoRa.ServiceClients
{
    /// <summary>
    /// Holds no fields; the only shared state any method reads or writes is the static
    /// Utils.Settings.
    /// </summary>
    public class CommonService
    {
        public async Task<CurrencyResponse> GetCurrencies()
        {
            // Each call creates and disposes its own client, so no headers or connection settings
            // carry over from one request to the next.
            using (HttpClient client = new HttpClient())
            {
                string url = Utils.Settings.ApiUrlHost + "Common/GetCurrencies";
                // The status code is not inspected, so an error reply's body goes to the
                // deserializer just like a success body. A body that is not JSON of the expected
                // shape makes DeserializeObject throw.
                HttpResponseMessage response = await client.GetAsync(url);
                var content = response.Content.ReadAsStringAsync().Result;
                // Json.NET matches JSON property names to CurrencyResponse members with its
                // default settings: members the body lacks keep their default values and extra
                // JSON fields are ignored.
                CurrencyResponse currencyResponse = JsonConvert.DeserializeObject<CurrencyResponse>(content);
                return currencyResponse;
            }
        }

        public async Task<SliderResponse> GetSliders()
        {
            using (HttpClient client = new HttpClient())
            {
                // The language code is appended to the query as it stands, so changing
                // Settings.TwoLetterISOLanguage changes the next call's sliders with no other
                // step; for a code of "en" the query ends in languageCode=en.
                string url = Utils.Settings.ApiUrlHost + "Common/GetSliders?languageCode=" + Utils.Settings.TwoLetterISOLanguage;
                HttpResponseMessage response = await client.GetAsync(url);
                var content = response.Content.ReadAsStringAsync().Result;
                SliderResponse sliderResponse = JsonConvert.DeserializeObject<SliderResponse>(content);
                return sliderResponse;
            }
        }


        public async Task<PublicKeyResponse> GetPublicKey()
        {
            using (HttpClient client = new HttpClient())
            {
                // Same GET-and-parse path as GetCurrencies; the key is returned inside
                // PublicKeyResponse exactly as the server sent it.
                string url = Utils.Settings.ApiUrlHost + "Common/GetPublicKey";
                HttpResponseMessage response = await client.GetAsync(url);
                var content = response.Content.ReadAsStringAsync().Result;
                PublicKeyResponse publicKeyResponse = JsonConvert.DeserializeObject<PublicKeyResponse>(content);
                return publicKeyResponse;
            }
        }

        public async Task<ExportNumberResponse> GetExportNumbers()
        {
            using (HttpClient client = new HttpClient())
            {
                // Localized the same way as GetSliders, through the languageCode query parameter.
                string url = Utils.Settings.ApiUrlHost + "Common/GetExportNumbers?languageCode=" + Utils.Settings.TwoLetterISOLanguage;
                HttpResponseMessage response = await client.GetAsync(url);
                var content = response.Content.ReadAsStringAsync().Result;
                ExportNumberResponse exportNumberResponse = JsonConvert.DeserializeObject<ExportNumberResponse>(content);
                return exportNumberResponse;
            }
        }

        public async Task<MagazineResponse> GetMagazines(SearchMagazineDTO searchMagazineDTO)
        {
            using (HttpClient client = new HttpClient())
            {
                string url = Utils.Settings.ApiUrlHost + "Common/GetMagazines";
                // The search DTO is serialized with Json.NET's default settings, so its public
                // property names become the JSON keys the server binds; renaming a DTO property
                // changes the request.
                HttpContent httpContent = new StringContent(JsonConvert.SerializeObject(searchMagazineDTO), Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.PostAsync(url, httpContent);
                var content = response.Content.ReadAsStringAsync().Result;
                MagazineResponse magazineResponse = JsonConvert.DeserializeObject<MagazineResponse>(content);
                return magazineResponse;
            }
        }


        public async Task<GenericItemResponse> GetResearchesAndReports()
        {
            using (HttpClient client = new HttpClient())
            {
                // Takes no language code and no group; GetResearchesAndReportsByGroup is the
                // filtered form of this request.
                string url = Utils.Settings.ApiUrlHost + "Common/GetResearchesAndReports";
                HttpResponseMessage response = await client.GetAsync(url);
                var content = response.Content.ReadAsStringAsync().Result;
                GenericItemResponse genericItemResponse = JsonConvert.DeserializeObject<GenericItemResponse>(content);
                return genericItemResponse;
            }
        }

        public async Task<GenericItemResponse> GetAssociations()
        {
            using (HttpClient client = new HttpClient())
            {
                // Associations are localized through the same languageCode parameter as sliders
                // and export numbers.
                string url = Utils.Settings.ApiUrlHost + "Common/GetAssociations?languageCode=" + Utils.Settings.TwoLetterISOLanguage;
                HttpResponseMessage response = await client.GetAsync(url);
                var content = response.Content.ReadAsStringAsync().Result;
                GenericItemResponse genericItemResponse = JsonConvert.DeserializeObject<GenericItemResponse>(content);
                return genericItemResponse;
            }
        }

        /// <summary>
        /// Despite the method name, the request goes to the password recovery mail endpoint; the
        /// PasswordDTO is posted as JSON and the server's parsed reply is what the caller gets.
        /// </summary>
        public async Task<PasswordResponse> ChangePassword(PasswordDTO passwordDTO)
        {
            PasswordResponse passwordResponse = new PasswordResponse();
            using (HttpClient client = new HttpClient())
            {
                string url = Utils.Settings.ApiUrlHost + "Common/SendPasswordRecoveryMail";
                HttpContent httpContent = new StringContent(JsonConvert.SerializeObject(passwordDTO), Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.PostAsync(url, httpContent);
                var content = response.Content.ReadAsStringAsync().Result;
                passwordResponse = JsonConvert.DeserializeObject<PasswordResponse>(content);
                return passwordResponse;
            }
        }

        public async Task<RootObject> GetIpInfo(string ipAddress)
        {
            using (HttpClient client = new HttpClient())
            {
                // Unlike every other method here, this calls an outside IP location service
                // instead of Settings.ApiUrlHost, with the address as a path segment; its JSON
                // reply is read into RootObject.
                string url = $"http://api.ipstack.com/{ipAddress}?access_key=YOUR_IPSTACK_ACCESS_KEY";
                HttpResponseMessage response = await client.GetAsync(url);
                var content = response.Content.ReadAsStringAsync().Result;
                RootObject rootObject = JsonConvert.DeserializeObject<RootObject>(content);
                return rootObject;
            }
        }

        public async Task<AAFinanceDataResponse> GetFinances()
        {
            using (HttpClient client = new HttpClient())
            {
                string url = Utils.Settings.ApiUrlHost + "Common/GetFinances";
                HttpResponseMessage response = await client.GetAsync(url);
                var content = response.Content.ReadAsStringAsync().Result;
                // Finances take no language or filter parameter; the parsed AAFinanceDataResponse
                // is returned as is.
                AAFinanceDataResponse financialData = JsonConvert.DeserializeObject<AAFinanceDataResponse>(content);
                return financialData;
            }
        }

        public async Task<CYRORIXEventResponse> GetEvents(int month)
        {
            using (HttpClient client = new HttpClient())
            {
                // The month is put into the query unchecked: 3 yields GetEvents?month=3, and
                // values outside 1 to 12 are sent unchanged for the server to handle.
                string url = $"{Utils.Settings.ApiUrlHost}Common/GetEvents?month={month}";
                HttpResponseMessage response = await client.GetAsync(url);
                var content = response.Content.ReadAsStringAsync().Result;
                CYRORIXEventResponse cyrorixEventResponse = JsonConvert.DeserializeObject<CYRORIXEventResponse>(content);
                return cyrorixEventResponse;
            }
        }

        public async Task<MagazineGroupResponse> GetMagazineGroups()
        {
            using (HttpClient client = new HttpClient())
            {
                // Magazine groups are fetched without a language code, unlike sliders and
                // associations.
                string url = Utils.Settings.ApiUrlHost + "Common/GetMagazineGroups";
                HttpResponseMessage response = await client.GetAsync(url);
                var content = response.Content.ReadAsStringAsync().Result;
                MagazineGroupResponse magazineGroupResponse = JsonConvert.DeserializeObject<MagazineGroupResponse>(content);
                return magazineGroupResponse;
            }
        }

        public async Task<GenericItemResponse> GetResearchesAndReportsByGroup(int groupId)
        {
            using (HttpClient client = new HttpClient())
            {
                // The group id goes into the query under the lower-case key groupid; for example 7
                // yields GetResearchesAndReportsByGroup?groupid=7.
                string url = $"{Utils.Settings.ApiUrlHost}Common/GetResearchesAndReportsByGroup?groupid={groupId}";
                HttpResponseMessage response = await client.GetAsync(url);
                var content = response.Content.ReadAsStringAsync().Result;
                GenericItemResponse genericItemResponse = JsonConvert.DeserializeObject<GenericItemResponse>(content);
                return genericItemResponse;
            }
        }

        public async Task<GenericItemGroupResponse> GetResearchGroups()
        {
            using (HttpClient client = new HttpClient())
            {
                string url = Utils.Settings.ApiUrlHost + "Common/GetResearchGroups";
                HttpResponseMessage response = await client.GetAsync(url);
                var content = response.Content.ReadAsStringAsync().Result;
                GenericItemGroupResponse genericItemGroupResponse = JsonConvert.DeserializeObject<GenericItemGroupResponse>(content);
                return genericItemGroupResponse;
            }
        }

        /// <summary>
        /// Returns up to three tweets for the carousel together with the carousel timeout, or null
        /// if any step fails; as a side effect it refreshes the live-support hours in Settings.
        /// </summary>
        public async Task<TwitterDTO> GetTweets()
        {
            var twitterDTO = new TwitterDTO();
            // Application-only authorization uses just the consumer key and secret with no user
            // sign-in; AuthorizeAsync exchanges them for a bearer token that the TwitterContext
            // then sends with each query.
            var auth = new ApplicationOnlyAuthorizer
            {
                CredentialStore = new InMemoryCredentialStore
                {
                    ConsumerKey = "YOUR_TWITTER_CONSUMER_KEY",
                    ConsumerSecret = "YOUR_TWITTER_CONSUMER_SECRET"
                }
            };
            try
            {
                await auth.AuthorizeAsync();

                using (var _twitterContext = new TwitterContext(auth))
                using (HttpClient client = new HttpClient())
                {
                    // This query is not run in memory: LinqToTwitter turns the where clauses
                    // (timeline type, screen name, count of 3) into request parameters, and
                    // ToListAsync sends the request, so at most three statuses come back.
                    var searchResponse = await
                                      (from search in _twitterContext.Status
                                       where search.Type == StatusType.Home
                                             && search.ScreenName == "sample_account"
                                             && search.Count == 3
                                       select search)
                                      .ToListAsync();
                    // Each status is flattened for display: newlines become spaces and "..." is
                    // always appended, so "Hi\nall" becomes "Hi all...". MediaUrl holds the first
                    // attached media URL, or null when there is none. A status lacking Text or
                    // User throws here, and the catch turns that into a null result.
                    List<Tweet> tweetsData = searchResponse
                        .Select(x => new Tweet
                        {
                            StatusID = x.StatusID,
                            ScreenName = x.ScreenName,
                            Text = x.Text.Replace("\n", " ") + "...",
                            ImageUrl = x.User.ProfileImageUrl,
                            MediaUrl = x?.Entities?.MediaEntities?.FirstOrDefault()?.MediaUrl
                        }).ToList();

                    // The settings request sits inside the same try, after the Twitter query. When
                    // the tweets cannot be fetched, the carousel timeout and live-support hours
                    // are not refreshed either.
                    string storeInformationSettingsUrl = Utils.Settings.ApiUrlHost + "Common/GetStoreInformationSettings";
                    HttpResponseMessage storeInformationSettingsResponse = await client.GetAsync(storeInformationSettingsUrl);

                    var storeInformationSettingsContent = storeInformationSettingsResponse.Content.ReadAsStringAsync().Result;

                    StoreInformationSettingsResponse storeInformationSettings = JsonConvert.DeserializeObject<StoreInformationSettingsResponse>(storeInformationSettingsContent);

                    twitterDTO.Tweets = tweetsData;
                    // 8000 is the fallback kept whenever the settings response, its Result or its
                    // TwitterCarouselTimeout is missing; a value from the server replaces it.
                    twitterDTO.TwitterCarouselTimeout = 8000;
                    if (storeInformationSettings != null && storeInformationSettings.Result != null)
                    {
                        if (storeInformationSettings.Result.TwitterCarouselTimeout.HasValue)
                        {
                            twitterDTO.TwitterCarouselTimeout = storeInformationSettings.Result.TwitterCarouselTimeout;
                        }
                        // Each hour is written to the static Settings only when the server sends
                        // it. A missing value leaves the previous setting in place, and code that
                        // reads Settings sees the new hours once this call completes.
                        if (storeInformationSettings.Result.LiveSupportStartHour.HasValue)
                        {
                            Utils.Settings.LiveSupportStartHour = storeInformationSettings.Result.LiveSupportStartHour.Value;
                        }
                        if (storeInformationSettings.Result.LiveSupportEndHour.HasValue)
                        {
                            Utils.Settings.LiveSupportEndHour = storeInformationSettings.Result.LiveSupportEndHour.Value;
                        }
                    }
                }
                return twitterDTO;
            }
            catch (Exception)
            {
                // Every failure ends here and yields null: authorization, the Twitter query, the
                // settings request, JSON parsing or a missing field in the mapping. Callers must
                // treat null as having no tweets and no timeout.
                return null;
            }
        }

        public async Task<MobilePopupResponse> GetMobilePopup()
        {
            using (HttpClient client = new HttpClient())
            {
                // The popup definition follows the same GET-and-parse path and takes no language
                // code.
                string url = Utils.Settings.ApiUrlHost + "Common/GetMobilePopup";
                HttpResponseMessage response = await client.GetAsync(url);
                var content = response.Content.ReadAsStringAsync().Result;
                MobilePopupResponse mobilePopupResponse = JsonConvert.DeserializeObject<MobilePopupResponse>(content);
                return mobilePopupResponse;
            }
        }


    }
}
