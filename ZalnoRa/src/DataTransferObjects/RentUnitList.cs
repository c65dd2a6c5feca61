/*
 * One rentable unit: id, unit number, size as text, and the city and country names.
 */
namespace ZalnoRa.DataTransferObjects
{
    public class RentUnitList
    {
        public string CityName { get; set; }
        public int UnitId { get; set; }
        public string UnitNo { get; set; }
        public string UnitSquared { get; set; }
        public string CountryName { get; set; }
    }
}
