/*
 * Pairs a tax number with an identity number for a password request.
 */
namespace ZalnoRa.DataTransferObjects
{
    public class PasswordDTO
    {
        public string TaxNumber { get; set; }
        public string IdentityNumber { get; set; }
    }
}
