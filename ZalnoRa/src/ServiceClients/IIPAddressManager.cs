/*
 * Contract with one method that returns an IP address as a string.
 */
namespace ZalnoRa.ServiceClients
{
    public interface IIPAddressManager
    {
        string GetIPAddress();
    }
}
