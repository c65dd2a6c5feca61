/*
 * Describes one firm in the directory: contact numbers and social links, logo and carousel images,
 * export and import flags, tags, descriptions, map coordinates as strings and its categories. It
 * also carries view state: a favourite flag, text and image plus a font size. Nothing here raises
 * change notifications, so a bound view shows new favourite values only after the item is bound
 * again.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace ZalnoRa.DataTransferObjects.ZalbeLia
{
    public class FirmDTO
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string LogoUrl { get; set; }

        public string WhatsappNo { get; set; }

        public string InstagramLink { get; set; }

        public string FacebookLink { get; set; }

        public string PhoneCallNo { get; set; }

        public string FirmLogoImageUrl { get; set; }

        public List<string> CarouselImageUrlList { get; set; }

        public bool IsExporter { get; set; }

        public bool IsImporter { get; set; }

        public string WebsiteLink { get; set; }

        public List<string> Tags { get; set; }

        public string ShortDescription { get; set; }

        public string LongDescription { get; set; }

        public string LocationAltitude { get; set; }

        public string LocationLongitude { get; set; }

        public List<CategoryDTO> Categories { get; set; }

        public string IsFavoriteText { get; set; }

        public bool IsFavorite { get; set; }

        public ImageSource IsFavoriteImage { get; set; }

        public int FontSize { get; set; }
    }
}
