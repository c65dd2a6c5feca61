using ZalnoRa.DataTransferObjects;

namespace ZalnoRa.ViewModels
{
    /// <summary>
    /// A rentable unit of a member, as GetRentUnits returns it.
    /// </summary>
    public class UnitModel : RentUnitList
    {
    }
}
