/*
 * Names the firm, by id, whose production info is wanted.
 */
namespace ZalnoRa.DataTransferObjects
{
    public class ProductionInfoModel
    {
        public int FirmId { get; set; }
    }
}
