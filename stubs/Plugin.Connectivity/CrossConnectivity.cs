/*
 * Stand-in for the Plugin.Connectivity package (Xam.Plugin.Connectivity): whether the phone is
 * online, answered from this machine's network interfaces. Loopback counts, since the backend
 * stand-in runs on this machine.
 */
using System.Linq;
using System.Net.NetworkInformation;

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        public static Connectivity Current { get; } = new Connectivity();
    }

    public class Connectivity
    {
        public bool IsConnected
        {
            get
            {
                return NetworkInterface.GetAllNetworkInterfaces().Any(n =>
                    n.OperationalStatus == OperationalStatus.Up || n.NetworkInterfaceType == NetworkInterfaceType.Loopback);
            }
        }
    }
}
