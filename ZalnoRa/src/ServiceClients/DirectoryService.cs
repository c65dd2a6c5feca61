/*
 * Queries the backend's Directory endpoints for the firm directory, production categories, firm
 * categories and customs tariff items. Each method builds a URL on Settings.ApiUrlHost, sends a
 * request with a fresh HttpClient and parses the JSON body with Json.NET. It then either returns
 * the response object or copies its inner list into a new List. Nothing is caught, so network
 * failures and unparseable bodies surface as exceptions to the caller.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.Utils;
using Xamarin.Forms;
using Newtonsoft.Json;
using System.Collections.Generic;
using ZalnoRa.ViewModels;
using HttpContent = System.Net.Http.HttpContent;

namespace ZalnoRa.ServiceClients
{
    public class DirectoryService
    {
        /// <summary>
        /// All three filters are optional, so callers pass any subset; for example, only
        /// categoryName, with firmName and subCategoryName left null.
        /// </summary>
        public async Task<List<FirmDirectoryDTO>> GetFirmDirectories(string categoryName=null, string firmName=null, string subCategoryName = null)
        {
            List<FirmDirectoryDTO> firmDirectoryList = new List<FirmDirectoryDTO>();
            FirmDirectoryModel firmDirectoryData = new FirmDirectoryModel { FirmName = firmName, CategoryName = categoryName,SubCategoryName = subCategoryName };
            using (HttpClient client = new HttpClient())
            {
                string url = Utils.Settings.ApiUrlHost + "Directory/GetAllFirmDirectories";
                // The filters travel as form fields rather than JSON, and all three keys are
                // always sent, even when a filter is null.
                HttpContent formContent = new FormUrlEncodedContent(new[]
                    {
                    new KeyValuePair<string, string>("FirmName", firmDirectoryData.FirmName),

                    new KeyValuePair<string, string>("CategoryName", firmDirectoryData.CategoryName),
                    new KeyValuePair<string, string>("SubCategoryName", firmDirectoryData.SubCategoryName)
                });
                formContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");
                HttpResponseMessage response = await client.PostAsync(url,formContent);
                var content = response.Content.ReadAsStringAsync().Result;
                FirmDirectoryResponse firmDirectory = JsonConvert.DeserializeObject<FirmDirectoryResponse>(content);

                // Result and firmList are read without a null check, so a reply lacking either
                // throws here; otherwise every firm is copied into the new list in the server's
                // order.
                foreach (var item in firmDirectory.Result.firmList)
                {
                    firmDirectoryList.Add(item);
                }
                return firmDirectoryList;
            }
        }

        public async Task<List<PCategoryInfo>> GetProductionCategories()
        {
            List<PCategoryInfo> categoryInfos = new List<PCategoryInfo>();
            using (HttpClient client = new HttpClient())
            {
                string url = Utils.Settings.ApiUrlHost + "Directory/GetAllCategories";
                HttpResponseMessage response = await client.GetAsync(url);
                var content = response.Content.ReadAsStringAsync().Result;
                PCategoryResponse firmCategory = JsonConvert.DeserializeObject<PCategoryResponse>(content);
                // As with the firm list, Result and categoryList must be present or this loop
                // throws; categories keep the server's order.
                foreach (var item in firmCategory.Result.categoryList)
                {

                    categoryInfos.Add(item);
                }
                return categoryInfos;
            }
        }

        public async Task<List<ProductionInfo>> GetFirmCategories(ProductionInfoModel model)
        {
            List<ProductionInfo> productionInfos = new List<ProductionInfo>();
            using (HttpClient client = new HttpClient())
            {
                string url = Utils.Settings.ApiUrlHost + "Directory/GetFirmCategories";
                // Unlike the firm search, this request sends its model as a JSON body instead of
                // form fields.
                HttpContent httpContent = new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.PostAsync(url, httpContent);
                var content = response.Content.ReadAsStringAsync().Result;
               ProductionInfoResponse firmCategory = JsonConvert.DeserializeObject<ProductionInfoResponse>(content);
                // Returns an empty list when the response is null or its list is null or empty, so
                // callers can bind the result directly; Result itself is assumed present once the
                // body parses.
                if (firmCategory != null && firmCategory.Result.minimumNumberList != null && firmCategory.Result.minimumNumberList.Count > 0)
                {
                    foreach (var item in firmCategory.Result.minimumNumberList)
                    {
                        productionInfos.Add(item);
                    }
                }
                return productionInfos;
            }
        }

        public async Task<GtipResponse> GetGtipItems(SearchGtipDTO searchGtipDTO)
        {
            using (HttpClient client = new HttpClient())
            {
                string url = Utils.Settings.ApiUrlHost + "Directory/GetGtipItems";
                HttpContent httpContent = new StringContent(JsonConvert.SerializeObject(searchGtipDTO), Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.PostAsync(url, httpContent);
                var content = response.Content.ReadAsStringAsync().Result;
                // Unlike the other methods here, the tariff search returns the whole response
                // object instead of copying out a list.
                GtipResponse gtipItems = JsonConvert.DeserializeObject<GtipResponse>(content);
                return gtipItems;
            }
        }
    }
}
