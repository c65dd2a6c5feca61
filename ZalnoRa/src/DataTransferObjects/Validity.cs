/*
 * Holds one flag telling whether a validity check passed.
 */
namespace ZalnoRa.DataTransferObjects
{
    public class Validity
    {
        public bool Passed { get; set; }
    }
}
