/*
 * Holds carousel timeouts for sliders, currencies, tweets and export numbers plus live support
 * start and end hours, each nullable so any can be missing.
 */
namespace ZalnoRa.DataTransferObjects
{
    public class StoreInformationSettingsDTO
    {
        public int? SliderCarouselTimeout { get; set; }

        public int? CurrencyCarouselTimeout { get; set; }

        public int? TwitterCarouselTimeout { get; set; }

        public int? ExportNumbersCarouselTimeout { get; set; }

        public int? LiveSupportStartHour { get; set; }

        public int? LiveSupportEndHour { get; set; }
    }
}
