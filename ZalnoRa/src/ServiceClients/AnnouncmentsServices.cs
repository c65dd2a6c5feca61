/*
 * Wraps a set of HTTP POST calls to a backend whose base address is Settings.ApiUrlHost, and turns
 * each response body into typed objects with Newtonsoft.Json. Methods on Message/ and Event/ paths
 * send a caller-supplied DTO as a JSON body and return the deserialized response whole. Methods on
 * Common/ paths build a form-encoded body, mostly from Settings.TaxNumber, and unwrap a list or
 * record from the response's Result property. Every method opens and disposes its own HttpClient,
 * so calls share no connection state and can be made in any order; the only shared input is the
 * static Settings values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.Models;
using ZalnoRa.Utils;
using ZalnoRa.ViewModels;
using Newtonsoft.Json;

namespace ZalnoRa.ServiceClients
{
    /// <summary>
    /// Holds no fields, so every method stands alone and reads configuration only through the
    /// static Settings class; one instance or many behave the same.
    /// </summary>
    public class AnnouncmentsServices
    {
        /// <summary>
        /// Posts the search DTO as JSON and returns the deserialized response unchanged, leaving
        /// any unwrapping of its Result to the caller.
        /// </summary>
        public async Task<SearchAnnouncmentResponse> GetAnnouncments(SearchAnnouncmentDTO announcmentDTO)
        {
            // The client lives only for this call, and the using block disposes it whether the
            // method returns or throws.
            using (var client = new HttpClient())
            {
                // The host and path are joined by plain string concatenation, so
                // Settings.ApiUrlHost must end with a slash; a base ending in /api/ gives a final
                // path ending in /api/Message/GetMessages.
                var postUrl = Settings.ApiUrlHost + "Message/GetMessages";
                // The DTO is serialized with Newtonsoft defaults, so property names go out as
                // declared on SearchAnnouncmentDTO, and the body is labelled UTF-8 JSON.
                var content = new StringContent(JsonConvert.SerializeObject(announcmentDTO), Encoding.UTF8, "application/json");

                var response = await client.PostAsync(postUrl, content);
                // The body is parsed whatever the HTTP status code is. A JSON error body that does
                // not match SearchAnnouncmentResponse leaves unmatched members at their defaults,
                // because unknown JSON members are ignored by default. Text that is not valid JSON
                // makes JsonConvert throw.
                var result = JsonConvert.DeserializeObject<SearchAnnouncmentResponse>(response.Content.ReadAsStringAsync().Result);
                // The string has already been read into result, so disposing the response here
                // releases its content without affecting what is returned.
                response.Dispose();
                return result;
            }
        }


        /// <summary>
        /// Looks up one message by the id carried in the favourite DTO and returns the first entry
        /// of the search-style list the server sends back.
        /// </summary>
        public async Task<AnnouncmentObject> GetAnnouncment(FavoriteAnnouncmentDTO favoriteAnnouncmentDTO)
        {
            using (var client = new HttpClient())
            {
                var postUrl = Settings.ApiUrlHost + "Message/GetMessageById";
                var content = new StringContent(JsonConvert.SerializeObject(favoriteAnnouncmentDTO), Encoding.UTF8, "application/json");

                var response = await client.PostAsync(postUrl, content);
                // The by-id endpoint is read with the same SearchAnnouncmentResponse shape as the
                // search endpoint, and its Result list is expected to hold the single match.
                var result = JsonConvert.DeserializeObject<SearchAnnouncmentResponse>(response.Content.ReadAsStringAsync().Result);
                response.Dispose();
                // FirstOrDefault gives null when the list is empty; if the parsed response or its
                // Result is itself null, this line throws instead.
                return result.Result.FirstOrDefault();
            }
        }

        /// <summary>
        /// Fetches the fair applications for the configured tax number and returns a new list,
        /// which is empty when the response carries nothing.
        /// </summary>
        public async Task<List<FairList>> GetFairApplications()
        {
            List<FairList> fairList = new List<FairList>();
            // DeviceCode is the fixed text "Device" on every call; only TaxNumber varies, and it
            // is read from Settings at call time.
            FairApplicationModel model = new FairApplicationModel()
            {
                DeviceCode = "Device",
                TaxNumber = Settings.TaxNumber,

            };

            using (var client = new HttpClient())
            {
                var postUrl = Settings.ApiUrlHost + "Common/GetAllFairApplications";
                // The form fields are built by hand from the model under the key names the server
                // receives, rather than by serializing the model.
                HttpContent content = new System.Net.Http.FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("DeviceCode", model.DeviceCode),
                    new KeyValuePair<string, string>("TaxNumber", model.TaxNumber),

                });
                content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
                var response = await client.PostAsync(postUrl, content);

                var result = JsonConvert.DeserializeObject<FairResponse>(response.Content.ReadAsStringAsync().Result);
                // Each level is checked for null, so a missing payload leaves fairList empty
                // instead of throwing; among the Common/ methods, only this one has such guards.
                if (result != null)
                {
                    if (result.Result != null)
                    {
                        if (result.Result.FairList != null)
                        {
                            // Items are copied into the method's own list, so the caller gets a
                            // fresh List rather than the deserialized one.
                            foreach (var item in result.Result.FairList)
                            {
                                fairList.Add(item);
                            }
                        }
                    }
                }

                return fairList;
            }
        }

        /// <summary>
        /// Returns the fair files for one integration id, copied into a fresh list.
        /// </summary>
        public async Task<List<FairFileList>> GetApplicationsFile(int integrationId)
        {
            List<FairFileList> fairFileList = new List<FairFileList>();
            FairFileModel model = new FairFileModel()
            {
                IntegrationId = integrationId,
                TaxNumberApplied = Settings.TaxNumber,
                PassCode = Settings.PassCode
            };

            using (var client = new HttpClient())
            {
                var postUrl = Settings.ApiUrlHost + "Common/GetAllFairFiles";
                // The tax number goes out under the form key TaxNumberFirmApplied, and the server
                // sees only that key, not the model's property name TaxNumberApplied.
                HttpContent content = new System.Net.Http.FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("IntegrationId", model.IntegrationId.ToString()),
                    new KeyValuePair<string, string>("TaxNumberFirmApplied", model.TaxNumberApplied),

                });
                content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
                var response = await client.PostAsync(postUrl, content);

                var result = JsonConvert.DeserializeObject<FairFileResponse>(response.Content.ReadAsStringAsync().Result);

                // There is no null check on this path: if the response, its Result or fairFileList
                // is null, the loop throws and nothing is returned.
                foreach (var item in result.Result.fairFileList)
                {
                    fairFileList.Add(item);
                }
            }
      
            // Returned after the using block has disposed the client; the list does not depend on
            // the client.
            return fairFileList;
        }

        /// <summary>
        /// Asks for the status record of one integration id at a given status id, and returns the
        /// server's record in place of the empty default.
        /// </summary>
        public async Task<FairFileStatusList> GetApplicationsFileStatus(int integrationId, int status)
        {
            FairFileStatusList fairFileStatus = new FairFileStatusList();
            FileStatusModel model = new FileStatusModel()
            {
                IntegrationId = integrationId,
                TaxNumberFirmApplied = Settings.TaxNumber,
                PassCode = Settings.PassCode,
                FairFileStatusId = status
            };
     
            using (var client = new HttpClient())
            {
                try
                {
                    var postUrl = Settings.ApiUrlHost + "Common/GetAllFairFileStatus";
                    // Integer arguments are sent as their text; integration 42 with status 3 posts
                    // IntegrationId=42 and FairFileStatusId=3 alongside the tax number.
                    HttpContent content = new System.Net.Http.FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("IntegrationId", model.IntegrationId.ToString()),
                        new KeyValuePair<string, string>("TaxNumberFirmApplied", model.TaxNumberFirmApplied),
                        new KeyValuePair<string, string>("FairFileStatusId", model.FairFileStatusId.ToString()),

                    });
                    content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
                    var response = await client.PostAsync(postUrl, content);

                    var result = JsonConvert.DeserializeObject<FairFileStatusResponse>(response.Content.ReadAsStringAsync().Result);
                    // This overwrites the default created above, so the caller receives whatever
                    // fairFileStatus the server sent, including null when that member is absent.
                    fairFileStatus = result.Result.fairFileStatus;
                }
                catch (TargetInvocationException)
                {
                    // The bare throw rethrows the same exception with its stack intact, so callers
                    // see exactly what PostAsync or deserialization raised.
                    throw;
                }
            }

            return fairFileStatus;
        }

        /// <summary>
        /// The integrationId argument is sent to the server as FairFileId, and the method returns
        /// the status info record for that file id.
        /// </summary>
        public async Task<FileStatusInfo> GetFileStatusId(int integrationId)
        {
            FileStatusInfo status = new FileStatusInfo();
            GetStatusModel model = new GetStatusModel()
            {
                FairFileId = integrationId
            };

            using (var client = new HttpClient())
            {
                try
                {
                    var postUrl = Settings.ApiUrlHost + "Common/GetFairFileStatusByFairFileId";
                    HttpContent content = new System.Net.Http.FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("FairFileId", model.FairFileId.ToString())
                    });
                    content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
                    var response = await client.PostAsync(postUrl, content);

                    var result = JsonConvert.DeserializeObject<FileStatusResponse>(response.Content.ReadAsStringAsync().Result);
                    // Replaces the empty default with the server's Info record; a response without
                    // Result makes this line throw, and the catch below passes that on unchanged.
                    status = result.Result.Info;
                }
                catch (Exception)
                {
                    // Rethrowing with throw; keeps the original exception type and stack trace for
                    // the caller.
                    throw;
                }
            }

            return status;
        }

        /// <summary>
        /// Returns the support types for the configured tax number, which is the only form field
        /// posted.
        /// </summary>
        public async Task<List<SupportTypeList>> GetSupportTypes()
        {
            List<SupportTypeList> supportTypeList = new List<SupportTypeList>();

            SupportModel model = new SupportModel()
            {
                TaxNumber = Settings.TaxNumber,
                PassCode = Settings.PassCode,
            };

            using (var client = new HttpClient())
            {
                var postUrl = Settings.ApiUrlHost + "Common/GetSupportTypes";
                HttpContent content = new System.Net.Http.FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("TaxNumber", model.TaxNumber)
                });
                content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
                var response = await client.PostAsync(postUrl, content);

                var result = JsonConvert.DeserializeObject<SupportTypeResponse>(response.Content.ReadAsStringAsync().Result);

                // The server's list object is returned directly in place of the empty list created
                // above, so a missing detailList yields null rather than an empty list.
                supportTypeList = result.Result.detailList;
            }

            return supportTypeList;
        }

        /// <summary>
        /// Returns the rent units for the configured tax number, read from Result.rentUnits.
        /// </summary>
        public async Task<List<RentUnitList>> GetRentUnits() 
        {
            List<RentUnitList> rentUnitList = new List<RentUnitList>();

            RentUnitModel model = new RentUnitModel()
            {
                TaxNumber = Settings.TaxNumber,
                PassCode = Settings.PassCode,
            };

            using (var client = new HttpClient())
            {
                var postUrl = Settings.ApiUrlHost + "Common/GetRentUnits";
                HttpContent content = new System.Net.Http.FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("TaxNumber", model.TaxNumber)
                });
                content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
                var response = await client.PostAsync(postUrl, content);

                var result = JsonConvert.DeserializeObject<RentUnitResponse>(response.Content.ReadAsStringAsync().Result);

                // As in GetSupportTypes, the deserialized list replaces the initial one, so the
                // caller may receive null when the server omits it.
                rentUnitList = result.Result.rentUnits;
            }

            return rentUnitList;
        }

        /// <summary>
        /// Returns rent applications for one unit; unitId is posted as UnitId together with the tax
        /// number.
        /// </summary>
        public async Task<List<RentApplicationList>> GetRentApplications(int unitId)
        {
            List<RentApplicationList> rentApplicationList = new List<RentApplicationList>();

            RentApplicationModel model = new RentApplicationModel()
            {
                TaxNumber = Settings.TaxNumber,
                PassCode = Settings.PassCode,
                UnitId = unitId
            };

            using (var client = new HttpClient())
            {
                var postUrl = Settings.ApiUrlHost + "Common/GetRentApplications";
                HttpContent content = new System.Net.Http.FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("TaxNumber", model.TaxNumber),
                    new KeyValuePair<string, string>("UnitId", model.UnitId.ToString())
                });
                content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
                var response = await client.PostAsync(postUrl, content);

                var result = JsonConvert.DeserializeObject<RentApplicationResponse>(response.Content.ReadAsStringAsync().Result);

                // The applications arrive under the GovSups member of the rent response, and that
                // list is handed back as is.
                rentApplicationList = result.Result.GovSups;
            }

            return rentApplicationList;
        }

        /// <summary>
        /// Returns the detail rows of one support file, identified by govSupFileId and the
        /// configured tax number.
        /// </summary>
        public async Task<List<GovSupFileDetail>> GetSupportFileDetail(int govSupFileId)
        {
            List<GovSupFileDetail> govSupFileDetailList = new List<GovSupFileDetail>();

            GovSupFileModel model = new GovSupFileModel()
            {
                TaxNumber = Settings.TaxNumber,
                PassCode = Settings.PassCode,
                GovSupFileId = govSupFileId
            };
            using (var client = new HttpClient())
            {
                var postUrl = Settings.ApiUrlHost + "Common/GetSupportFileDetails";
                HttpContent content = new System.Net.Http.FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("TaxNumber", model.TaxNumber),
                    new KeyValuePair<string, string>("GovSupFileId", model.GovSupFileId.ToString())
                });
                content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
                var response = await client.PostAsync(postUrl, content);

                var result = JsonConvert.DeserializeObject<GovSupFileDetailResponse>(response.Content.ReadAsStringAsync().Result);

                // The FileDetailsList object from the response is returned directly, so null comes
                // back when the server leaves it out.
                govSupFileDetailList = result.Result.FileDetailsList;
            }

            return govSupFileDetailList;
        }

        /// <summary>
        /// Uses the same request shape as GetSupportFileDetail but posts to a different path, and
        /// returns absence records from Result.Absences.
        /// </summary>
        public async Task<List<GovSupFileAbsenceList>> GetSupportFileAbsences(int govSupFileId)
        {
            List<GovSupFileAbsenceList> govSupFileAbsenceList = new List<GovSupFileAbsenceList>();

            GovSupFileModel model = new GovSupFileModel()
            {
                TaxNumber = Settings.TaxNumber,
                PassCode = Settings.PassCode,
                GovSupFileId = govSupFileId
            };
            using (var client = new HttpClient())
            {
                var postUrl = Settings.ApiUrlHost + "Common/GetSupportApplicationAbsences";
                HttpContent content = new System.Net.Http.FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("TaxNumber", model.TaxNumber),
                    new KeyValuePair<string, string>("GovSupFileId", model.GovSupFileId.ToString())
                });
                content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
                var response = await client.PostAsync(postUrl, content);

                var result = JsonConvert.DeserializeObject<GovSupFileAbsenceResponse>(response.Content.ReadAsStringAsync().Result);

                // Like the other Common/ calls, this throws if the response or its Result is null,
                // and returns null if only Absences is missing.
                govSupFileAbsenceList = result.Result.Absences;
            }

            return govSupFileAbsenceList;
        }

        /// <summary>
        /// Returns support applications for one support id, which is posted as SupportId with the
        /// configured tax number.
        /// </summary>
        public async Task<List<GovSupApplication>> GetGovSupApplications(int supportId)
        {
            List<GovSupApplication> govSupApplicationsList = new List<GovSupApplication>();

            GovSupApplicationModel model = new GovSupApplicationModel()
            {
                TaxNumber = Settings.TaxNumber,
                PassCode = Settings.PassCode,
                SupportId = supportId
            };

            using (var client = new HttpClient())
            {
                var postUrl = Settings.ApiUrlHost + "Common/GetGovSupApplications";
                HttpContent content = new System.Net.Http.FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("TaxNumber", model.TaxNumber),
                    new KeyValuePair<string, string>("SupportId", model.SupportId.ToString())
                });
                content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
                var response = await client.PostAsync(postUrl, content);

                var result = JsonConvert.DeserializeObject<GovSupApplicationResponse>(response.Content.ReadAsStringAsync().Result);

                govSupApplicationsList = result.Result.GovSups;
            }
            return govSupApplicationsList;
        }

        /// <summary>
        /// Checks a tax number and pass code that the caller supplies rather than ones taken from
        /// Settings; it is the only method here that posts a pass code.
        /// </summary>
        public async Task<Validity> CheckUserValidity(string taxNumber, string passCode)
        {
            Validity validity = new Validity();

            ValidityModel model = new ValidityModel()
            {
                TaxNumber = taxNumber,
                PassCode = passCode
            };

            using (var client = new HttpClient())
            {
                var postUrl = Settings.ApiUrlHost + "Common/CheckUserValidity";
                HttpContent content = new System.Net.Http.FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("TaxNumber", model.TaxNumber),
                    new KeyValuePair<string, string>("PassCode", model.PassCode)
                });
                content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
                var response = await client.PostAsync(postUrl, content);

                var result = JsonConvert.DeserializeObject<ValidityResponse>(response.Content.ReadAsStringAsync().Result);

                // The validity record is read from the CurrencyInfo member of the response's
                // Result.
                validity = result.Result.CurrencyInfo;
            }
            return validity;
        }
                
        /// <summary>
        /// Posts the reward search DTO as JSON to the Event path and returns the whole response, in
        /// the same way as GetAnnouncments.
        /// </summary>
        public async Task<RewardResponse> GetReward(SearchRewardDTO rewardDTO)
        {  
            using (var client = new HttpClient())
            {
                var postUrl = Settings.ApiUrlHost + "Event/GetRewards";
                var content = new StringContent(JsonConvert.SerializeObject(rewardDTO), Encoding.UTF8, "application/json");

                var response = await client.PostAsync(postUrl, content);
                var result = JsonConvert.DeserializeObject<RewardResponse>(response.Content.ReadAsStringAsync().Result);
                response.Dispose();
                return result;
            }
        }

        /// <summary>
        /// Posts the favourite DTO as JSON to SetFavoriteMessage and returns the server's response
        /// as parsed.
        /// </summary>
        public async Task<FavoriteAnnouncmentResponse> SetFavoriteAnnouncment(FavoriteAnnouncmentDTO favoriteAnnouncmentDTO)
        {
            using (var client = new HttpClient())
            {
                var postUrl = Settings.ApiUrlHost + "Message/SetFavoriteMessage";
                var content = new StringContent(JsonConvert.SerializeObject(favoriteAnnouncmentDTO), Encoding.UTF8, "application/json");

                var response = await client.PostAsync(postUrl, content);
                var result = JsonConvert.DeserializeObject<FavoriteAnnouncmentResponse>(response.Content.ReadAsStringAsync().Result);
                response.Dispose();
                return result;
            }
        }
        /// <summary>
        /// Sends a read notification for a message and returns nothing. The response body is never
        /// read, so only exceptions raised by PostAsync reach the caller.
        /// </summary>
        public async Task SetMessageRead(MessageIsReadDTO messageIsReadDTO)
        {
            using (var client = new HttpClient())
            {
                var postUrl = Settings.ApiUrlHost + "Message/MessageReadNotification";
                var content = new StringContent(JsonConvert.SerializeObject(messageIsReadDTO), Encoding.UTF8, "application/json");

                var response = await client.PostAsync(postUrl, content);
                // Nothing is read from the response, so it is disposed straight away.
                response.Dispose();
            }
        }
    }
}
