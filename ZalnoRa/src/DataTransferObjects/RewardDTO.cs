/*
 * Declares RewardDTO as a type with no members of its own.
 */
namespace ZalnoRa.DataTransferObjects
{
    public class RewardDTO
    {
    }
}
