/*
 * Wraps the backend's Customer endpoints. Each call builds a URL from Settings.ApiUrlHost plus an
 * endpoint path, serializes its argument to JSON, POSTs it with a new HttpClient that is disposed
 * afterwards, and deserializes the response body into the method's return type. The only state
 * shared between calls is the host read from Settings. IsCurrentUserProfileRequirementsMet builds
 * on GetUserProfile to decide whether the required profile fields are filled in. Only
 * CheckAppVersion catches exceptions, so network or JSON failures in the other methods reach the
 * caller.
 */
using System;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.Utils;
using Xamarin.Essentials;


namespace ZalnoRa.ServiceClients
{
    public class UserServices
    {
        public async System.Threading.Tasks.Task<RegisterResponse> RegisterDevice(RegisterDTO registerDTO)
        {
            using (HttpClient client = new HttpClient())
            {
                // A new Guid goes into the cache parameter on every call, for example
                // "Customer/RegisterUser?cache=" followed by a fresh Guid, so no two registration
                // requests share a URL.
                string uri = Settings.ApiUrlHost + "Customer/RegisterUser?cache=" + Guid.NewGuid().ToString();
                StringContent queryString = new StringContent(JsonConvert.SerializeObject(registerDTO), Encoding.UTF8, "application/json");

                // The POST is awaited, but the body is read by blocking on Result. The HTTP status
                // is never checked, so any body the server returns is parsed as a
                // RegisterResponse.
                return JsonConvert.DeserializeObject<RegisterResponse>((await client.PostAsync(uri, queryString)).Content.ReadAsStringAsync().Result);
            }
        }

        /// <summary>
        /// Loads the profile for DeviceCode with ReRegister set to true and judges it locally.
        /// Success is assigned true only when the checks pass; otherwise it keeps whatever value
        /// new Result() gives it.
        /// </summary>
        public async System.Threading.Tasks.Task<Result> IsCurrentUserProfileRequirementsMet(String DeviceCode, bool isTaxNumberNeeded = false)
        {
            GetProfileResponse getProfileResponse = await GetUserProfile(new RegisterDTO() { DeviceCode = DeviceCode, ReRegister = true });
            Result result = new Result();
            // The response, its Result and CustomerInfo are used without null checks, so a missing
            // profile throws NullReferenceException here.
            var ci = getProfileResponse.Result.CustomerInfo;

            // All four fields must contain a non-whitespace character. For example, a Phone of "
            // " counts as blank and Success is not set.
            if (!String.IsNullOrWhiteSpace(ci.FirstName) &&
                   !String.IsNullOrWhiteSpace(ci.LastName) &&
                   !String.IsNullOrWhiteSpace(ci.Phone) &&
                   !String.IsNullOrWhiteSpace(ci.Email)
                   )
            {
                result.Success = true;
            }

            //if tax number is also required
            if (isTaxNumberNeeded && result.Success)
            {
                // This check runs only after the four basic fields have passed, so it can only
                // turn Success from true to false, when the company tax number is blank.
                if (!String.IsNullOrWhiteSpace(ci.CompanyTaxNumber))
                {
                    result.Success = true;
                }
                else
                {
                    result.Success = false;
                }
            }
            return result;

        }

        /// <summary>
        /// Unlike RegisterDevice, this URL has no cache parameter, so repeated calls use the same
        /// address.
        /// </summary>
        public async System.Threading.Tasks.Task<GetSectorsResponse> GetAllSectors(GetSectorsPostObject postObject)
        {
            using (HttpClient client = new HttpClient())
            {
                string uri = Settings.ApiUrlHost + "Customer/GetSectors";
                StringContent queryString = new StringContent(JsonConvert.SerializeObject(postObject), Encoding.UTF8, "application/json");

                return JsonConvert.DeserializeObject<GetSectorsResponse>((await client.PostAsync(uri, queryString)).Content.ReadAsStringAsync().Result);
            }
        }
        /// <summary>
        /// Posts the new sector data to the SetUserSector endpoint and returns the parsed reply.
        /// </summary>
        public async System.Threading.Tasks.Task<PostNewSectorResponse> PostNewSector(NewSectorDTO newSectorDTO)
        {
            using (HttpClient client = new HttpClient())
            {
                string uri = Settings.ApiUrlHost + "Customer/SetUserSector";
                StringContent queryString = new StringContent(JsonConvert.SerializeObject(newSectorDTO), Encoding.UTF8, "application/json");

                return JsonConvert.DeserializeObject<PostNewSectorResponse>((await client.PostAsync(uri, queryString)).Content.ReadAsStringAsync().Result);
            }
        }
        /// <summary>
        /// Returns the same GetSectorsResponse type as GetAllSectors, so callers can handle the
        /// full list and the user's own list in the same way.
        /// </summary>
        public async System.Threading.Tasks.Task<GetSectorsResponse> GetUserSectors(GetUserSectorsPostObject postObject)
        {
            using (HttpClient client = new HttpClient())
            {
                string uri = Settings.ApiUrlHost + "Customer/GetUserSectors";
                StringContent queryString = new StringContent(JsonConvert.SerializeObject(postObject), Encoding.UTF8, "application/json");
                return JsonConvert.DeserializeObject<GetSectorsResponse>((await client.PostAsync(uri, queryString)).Content.ReadAsStringAsync().Result);
            }
        }



        /// <summary>
        /// Sends the whole UpdateProfileDTO to UpdateProfileInfo. The code sends only what the DTO
        /// holds and does not merge it with the current profile.
        /// </summary>
        public async System.Threading.Tasks.Task<UpdateProfileResponse> UpdateUserProfile(UpdateProfileDTO updateProfileDTO)
        {
            using (HttpClient client = new HttpClient())
            {
                string uri = Settings.ApiUrlHost + "Customer/UpdateProfileInfo";
                StringContent queryString = new StringContent(JsonConvert.SerializeObject(updateProfileDTO), Encoding.UTF8, "application/json");
                return JsonConvert.DeserializeObject<UpdateProfileResponse>((await client.PostAsync(uri, queryString)).Content.ReadAsStringAsync().Result);
            }
        }

        /// <summary>
        /// IsCurrentUserProfileRequirementsMet calls this with only DeviceCode and ReRegister set
        /// on the RegisterDTO it builds.
        /// </summary>
        public async System.Threading.Tasks.Task<GetProfileResponse> GetUserProfile(RegisterDTO registerDTO)
        {
            using (HttpClient client = new HttpClient())
            {
                string uri = Settings.ApiUrlHost + "Customer/GetProfileInfo";
                StringContent queryString = new StringContent(JsonConvert.SerializeObject(registerDTO), Encoding.UTF8, "application/json");
                return JsonConvert.DeserializeObject<GetProfileResponse>((await client.PostAsync(uri, queryString)).Content.ReadAsStringAsync().Result);
            }
        }

        /// <summary>
        /// Sends a MenuItemLogModel to the MobileLogAction endpoint and returns the server's
        /// MenuItemLogResponse.
        /// </summary>
        public async System.Threading.Tasks.Task<MenuItemLogResponse> MobileLogActionInsert(MenuItemLogModel menuItemAction)
        {
            using (HttpClient client = new HttpClient())
            {
                string uri = Settings.ApiUrlHost + "Customer/MobileLogAction";
                StringContent queryString = new StringContent(JsonConvert.SerializeObject(menuItemAction), Encoding.UTF8, "application/json");
                return JsonConvert.DeserializeObject<MenuItemLogResponse>((await client.PostAsync(uri, queryString)).Content.ReadAsStringAsync().Result);
            }
        }

        /// <summary>
        /// Virtual, so a subclass can replace the version check. The body is expected to be a bare
        /// JSON boolean such as true.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<bool> CheckAppVersion(RegisterDTO registerDTO)
        {
            // Starts as false, so any failure below produces the same answer as the server
            // replying false.
            bool result = false;
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    string uri = Settings.ApiUrlHost + "Customer/checkAppVersion";
                    StringContent queryString = new StringContent(JsonConvert.SerializeObject(registerDTO), Encoding.UTF8, "application/json");
                    result = JsonConvert.DeserializeObject<bool>((await client.PostAsync(uri, queryString)).Content.ReadAsStringAsync().Result);
                    return result;
                }
            }
            catch (Exception exc)
            {
                // Every exception, whether from the network or from parsing, is swallowed here,
                // and the caller gets false.
                return result;
            }
        }

        public async System.Threading.Tasks.Task<ActivityResponse> GetActivities(RegisterDTO registerDTO)
        {
            using (HttpClient client = new HttpClient())
            {
                string uri = Settings.ApiUrlHost + "Customer/GetAllActivities";
                StringContent queryString = new StringContent(JsonConvert.SerializeObject(registerDTO), Encoding.UTF8, "application/json");
                
                // The response is kept in a variable so it can be disposed explicitly after its
                // body has been read.
                HttpResponseMessage rs = await client.PostAsync(uri, queryString);
                
                ActivityResponse result = JsonConvert.DeserializeObject<ActivityResponse>(rs.Content.ReadAsStringAsync().Result);
                // Disposal comes after the read because disposing the message also releases its
                // content.
                rs.Dispose();
                return result;
            }
        }

        /// <summary>
        /// Same flow as GetActivities, except that it sends an ActivityObjectRequest, which is
        /// forwarded to the month and year endpoint.
        /// </summary>
        public async System.Threading.Tasks.Task<ActivityObjectResponse> GetActivitiesByMonthYear(ActivityObjectRequest request)
        {
            using (HttpClient client = new HttpClient())
            {
                string uri = Settings.ApiUrlHost + "Customer/GetAllActivitiesByMonthYear";
                StringContent queryString = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                HttpResponseMessage rs = await client.PostAsync(uri, queryString);
                
                ActivityObjectResponse result = JsonConvert.DeserializeObject<ActivityObjectResponse>(rs.Content.ReadAsStringAsync().Result);
                rs.Dispose();
                return result;
            }
        }

        /// <summary>
        /// Uses the same RegisterDTO as the profile and activity calls and disposes the response
        /// after reading it.
        /// </summary>
        public async System.Threading.Tasks.Task<ContactResponse> GetMyContacts(RegisterDTO registerDTO)
        {
            using (HttpClient client = new HttpClient())
            {

                string uri = Settings.ApiUrlHost + "Customer/GetMyContacts";
                StringContent queryString = new StringContent(JsonConvert.SerializeObject(registerDTO), Encoding.UTF8, "application/json");

                HttpResponseMessage rs = await client.PostAsync(uri, queryString);

                ContactResponse result = JsonConvert.DeserializeObject<ContactResponse>(rs.Content.ReadAsStringAsync().Result);
                rs.Dispose();
                return result;
            }
        }

        /// <summary>
        /// Returns SubscribeActivityResponse, the same type as SubscribeToActivityFromCart, so both
        /// subscription paths give the caller replies of one shape.
        /// </summary>
        public async System.Threading.Tasks.Task<SubscribeActivityResponse> SubscribeToActivity(SubscribeActivityDTO subscribeActivityDTO)
        {
            using (HttpClient client = new HttpClient())
            {
                string uri = Settings.ApiUrlHost + "Customer/SubscribeToActivity";
                StringContent queryString = new StringContent(JsonConvert.SerializeObject(subscribeActivityDTO), Encoding.UTF8, "application/json");

                return JsonConvert.DeserializeObject<SubscribeActivityResponse>((await client.PostAsync(uri, queryString)).Content.ReadAsStringAsync().Result);
            }

        }

        /// <summary>
        /// The cart variant differs only in its SubscribeActivityEcartDTO payload and its
        /// SubscribeToActivityFromCart endpoint.
        /// </summary>
        public async System.Threading.Tasks.Task<SubscribeActivityResponse> SubscribeToActivityFromCart(SubscribeActivityEcartDTO subscribeActivityEcartDTO)
        {
            using (HttpClient client = new HttpClient())
            {
                string uri = Settings.ApiUrlHost + "Customer/SubscribeToActivityFromCart";
                StringContent queryString = new StringContent(JsonConvert.SerializeObject(subscribeActivityEcartDTO), Encoding.UTF8, "application/json");

                return JsonConvert.DeserializeObject<SubscribeActivityResponse>((await client.PostAsync(uri, queryString)).Content.ReadAsStringAsync().Result);
            }

        }
    }
}
