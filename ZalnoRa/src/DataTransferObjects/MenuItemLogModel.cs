/*
 * Pairs a device code with the system name of a chosen menu entry.
 */
namespace ZalnoRa.DataTransferObjects
{
    public class MenuItemLogModel
    {
        public string DeviceCode { get; set; }
        public string MenuSystemName { get; set; }
    }
}
