/*
 * Reply envelope of Customer/MobileLogAction, shaped like the other plain replies.
 */
namespace ZalnoRa.DataTransferObjects
{
    public class MenuItemLogResponse : UpdateProfileResponse
    {
    }
}
