/*
 * Sends a customer's notification preferences to the backend and reads back the customer's
 * notification groups and categories. Every method posts its argument as JSON to a Customer or
 * Notification endpoint under Settings.ApiUrlHost. Each uses a fresh HttpClient per call and
 * returns the body parsed by Json.NET. The class holds no state and catches nothing, so network
 * errors and bodies that fail to parse propagate to the caller.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.Utils;
using ZalnoRa.ViewModels;
using Xamarin.Forms;
using Newtonsoft.Json;
using ZalnoRa.ObjectClasses;

namespace ZalnoRa.ServiceClients
{
    public class NotificationService
    {
		/// <summary>
		/// Goes to the Customer controller rather than Notification, and the reply is read as a
		/// GetProfileResponse, not an update result.
		/// </summary>
		public async Task<GetProfileResponse> UpdatePushNotificationFrequency(CustomerInfo customerDTO)
		{
			using (HttpClient client = new HttpClient())
			{
				string url = Utils.Settings.ApiUrlHost + "Customer/UpdatePushNotificationFrequency";
				// The whole CustomerInfo is serialized, so every public property is sent under
				// Json.NET's default names.
				HttpContent httpContent = new StringContent(JsonConvert.SerializeObject(customerDTO),

										Encoding.UTF8,
										"application/json");
				HttpResponseMessage response = await client.PostAsync(url, httpContent);
				// The body is parsed whatever the status code; a reply that is not JSON of this
				// shape makes DeserializeObject throw.
				var content = response.Content.ReadAsStringAsync().Result;
				GetProfileResponse profileResponse = JsonConvert.DeserializeObject<GetProfileResponse>(content);
				return profileResponse;
			}
		}

		/// <summary>
		/// Groups and categories are both read into NotificationGroupResponse, so one response type
		/// serves both lists.
		/// </summary>
		public async Task<NotificationGroupResponse> GetAllNotificationGroups(CustomerInfo customerDTO)
		{
			using (HttpClient client = new HttpClient())
			{
				string url = Utils.Settings.ApiUrlHost + "Notification/GetAllNotificationGroups";
				HttpContent httpContent = new StringContent(JsonConvert.SerializeObject(customerDTO),

										Encoding.UTF8,
										"application/json");
				HttpResponseMessage response = await client.PostAsync(url, httpContent);
				var content = response.Content.ReadAsStringAsync().Result;
				NotificationGroupResponse groupResponse = JsonConvert.DeserializeObject<NotificationGroupResponse>(content);
				return groupResponse;
			}
		}

		/// <summary>
		/// Only this single-group update takes UpdateNotificationGroupDTO; the bulk group update
		/// and both category updates take UpdateNotificationCategoryDTO.
		/// </summary>
		public async Task<UpdateNotificationGroupDTOResponse> UpdateNotificationGroup(UpdateNotificationGroupDTO updateNotificationGroupDTO)
		{
			using (HttpClient client = new HttpClient())
			{
				string url = Utils.Settings.ApiUrlHost + "Notification/UpdateNotificationGroup";
				HttpContent httpContent = new StringContent(JsonConvert.SerializeObject(updateNotificationGroupDTO),

										Encoding.UTF8,
										"application/json");
				HttpResponseMessage response = await client.PostAsync(url, httpContent);
				var content = response.Content.ReadAsStringAsync().Result;
				UpdateNotificationGroupDTOResponse updateResponse = JsonConvert.DeserializeObject<UpdateNotificationGroupDTOResponse>(content);
				return updateResponse;
			}
		}

		/// <summary>
		/// Sends the same DTO type as UpdateAllNotificationCategories; only the endpoint path
		/// distinguishes the two requests.
		/// </summary>
		public async Task<UpdateNotificationGroupDTOResponse> UpdateAllNotificationGroups(UpdateNotificationCategoryDTO updateNotificationCategoryDTO)
		{
			using (HttpClient client = new HttpClient())
			{
				string url = Utils.Settings.ApiUrlHost + "Notification/UpdateAllNotificationGroups";
				HttpContent httpContent = new StringContent(JsonConvert.SerializeObject(updateNotificationCategoryDTO),

										Encoding.UTF8,
										"application/json");
				HttpResponseMessage response = await client.PostAsync(url, httpContent);
				var content = response.Content.ReadAsStringAsync().Result;
				// All four update methods read the reply into UpdateNotificationGroupDTOResponse,
				// whether groups or categories were changed.
				UpdateNotificationGroupDTOResponse updateResponse = JsonConvert.DeserializeObject<UpdateNotificationGroupDTOResponse>(content);
				return updateResponse;
			}
		}

		/// <summary>
		/// Mirrors GetAllNotificationGroups: the same CustomerInfo body and the same response type,
		/// with a different endpoint path.
		/// </summary>
		public async Task<NotificationGroupResponse> GetAllNotificationCategories(CustomerInfo customerDTO)
		{
			using (HttpClient client = new HttpClient())
			{
				string url = Utils.Settings.ApiUrlHost + "Notification/GetAllNotificationCategories";
				HttpContent httpContent = new StringContent(JsonConvert.SerializeObject(customerDTO),

										Encoding.UTF8,
										"application/json");
				HttpResponseMessage response = await client.PostAsync(url, httpContent);
				var content = response.Content.ReadAsStringAsync().Result;
				NotificationGroupResponse categoryResponse = JsonConvert.DeserializeObject<NotificationGroupResponse>(content);
				return categoryResponse;
			}
		}

		/// <summary>
		/// The single and bulk category updates send the same DTO type and read the same reply
		/// type; only the route differs.
		/// </summary>
		public async Task<UpdateNotificationGroupDTOResponse> UpdateNotificationCategory(UpdateNotificationCategoryDTO updateNotificationCategoryDTO)
		{
			using (HttpClient client = new HttpClient())
			{
				string url = Utils.Settings.ApiUrlHost + "Notification/UpdateNotificationCategory";
				HttpContent httpContent = new StringContent(JsonConvert.SerializeObject(updateNotificationCategoryDTO),

										Encoding.UTF8,
										"application/json");
				HttpResponseMessage response = await client.PostAsync(url, httpContent);
				var content = response.Content.ReadAsStringAsync().Result;
				UpdateNotificationGroupDTOResponse updateResponse = JsonConvert.DeserializeObject<UpdateNotificationGroupDTOResponse>(content);
				return updateResponse;
			}
		}

		public async Task<UpdateNotificationGroupDTOResponse> UpdateAllNotificationCategories(UpdateNotificationCategoryDTO updateNotificationCategoryDTO)
		{
			using (HttpClient client = new HttpClient())
			{
				// Posts to the bulk category endpoint; the DTO is serialized with its public
				// property names as JSON keys, as in every method here.
				string url = Utils.Settings.ApiUrlHost + "Notification/UpdateAllNotificationCategories";
				HttpContent httpContent = new StringContent(JsonConvert.SerializeObject(updateNotificationCategoryDTO),

										Encoding.UTF8,
										"application/json");
				HttpResponseMessage response = await client.PostAsync(url, httpContent);
				var content = response.Content.ReadAsStringAsync().Result;
				UpdateNotificationGroupDTOResponse updateResponse = JsonConvert.DeserializeObject<UpdateNotificationGroupDTOResponse>(content);
				return updateResponse;
			}
		}
	}
}
