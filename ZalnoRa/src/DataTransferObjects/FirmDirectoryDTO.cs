/*
 * Describes the firm directory. FirmDirectoryResponse wraps FirmDirectoryResult, whose firmList
 * holds FirmDirectoryDTO entries with contact links, location, descriptive text, categories and
 * catalog pictures. Each firm implements INotifyPropertyChanged, but only CategoryList and
 * CatalogPictureUrls raise PropertyChanged. A bound view therefore sees later changes to those two
 * properties and to no others. CityRegion is built from Region and City on every read.
 */
namespace ZalnoRa.DataTransferObjects
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>
    /// Store the detail info of firm to get from service
    /// </summary>
    public class FirmDirectoryDTO : INotifyPropertyChanged
    {
        /// <summary>
        /// Primary id of the entity
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Kept separate from Id; nothing in this class relates the two values.
        /// </summary>
        public int FirmId { get; set; }

        /// <summary>
        /// Name of firm
        /// </summary>
        public string FirmName { get; set; }

        /// <summary>
        /// Logo url of firm in service
        /// </summary>
        public string FirmLogoUrl { get; set; }

        /// <summary>
        /// Some info about firm
        /// </summary>
        public string ProductionCapacityInfo { get; set; }

        /// <summary>
        /// Map url to show location of firm
        /// </summary>
        public string MapUrl { get; set; }

        /// <summary>
        /// Phone number of firm
        /// </summary>
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Number to contact firm via whatsapp
        /// </summary>
        public string WhatsappNo { get; set; }

        /// <summary>
        /// Instagram link of firm
        /// </summary>
        public string InstagramUrl { get; set; }

        /// <summary>
        /// City that firm is located in
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// District that firm is located in
        /// </summary>
        public string Region { get; set; }

        /// <summary>
        /// General info about firm
        /// </summary>
        public string GeneralInfo { get; set; }

        /// <summary>
        /// Combined city an district value
        /// </summary>
        public string CityRegion
        {
            // Region comes first: Region "Centre" and City "Izmir" give "Centre/Izmir". A null
            // part becomes empty, so a null Region gives "/Izmir" and both null give "/".
            get { return $"{this.Region}/{this.City}"; }
        }

        /// <summary>
        /// Web url of firm
        /// </summary>
        public string WebUrl { get; set; }

        /// <summary>
        /// Category list of firm
        /// </summary>
        private List<PCategoryInfo> categoryList { get; set; }
        /// <summary>
        /// The setter stores the value first and then raises PropertyChanged, so handlers read the
        /// new list. It notifies even when the same list is assigned again. Changing items inside
        /// the list raises nothing.
        /// </summary>
        public virtual List<PCategoryInfo> CategoryList
        {
            get
            {
                return categoryList;
            }
            set
            {
                categoryList = value;
                OnPropertyChanged(nameof(CategoryList));
            }
        }

        /// <summary>
        /// Catalog image url list of firm
        /// </summary>
        private List<string> catalogPictureUrls { get; set; }
        /// <summary>
        /// Works like CategoryList: assigning a list notifies, but edits to the current list do
        /// not.
        /// </summary>
        public virtual List<string> CatalogPictureUrls
        {
            get
            {
                return catalogPictureUrls;
            }
            set
            {
                catalogPictureUrls = value;
                OnPropertyChanged(nameof(CatalogPictureUrls));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the handler to a local before testing it, so a subscriber removed on another
        /// thread between the check and the call can't leave a null delegate to invoke. Because the
        /// method is virtual, an override that skips this body stops all notifications.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = this.PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Store the result of firm detail list response
    /// </summary>
    public class FirmDirectoryResult
    {
        public bool Success { get; set; }

        /// <summary>
        /// Errors are typed as Object, so each entry may be any JSON value, not only a string.
        /// </summary>
        public List<Object> Errors { get; set; }

        public List<FirmDirectoryDTO> firmList { get; set; }
    }

    /// <summary>
    /// Store the Http response model of firmdetail list
    /// </summary>
    public class FirmDirectoryResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public FirmDirectoryResult Result { get; set; }
    }
}
