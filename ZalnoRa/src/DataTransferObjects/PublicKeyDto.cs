/*
 * Declares PublicKeyDTO as a type with no members of its own.
 */
namespace ZalnoRa.DataTransferObjects
{
    public class PublicKeyDTO
    {
    }
}
