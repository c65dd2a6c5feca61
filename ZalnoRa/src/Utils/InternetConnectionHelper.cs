/*
 * Reports whether Plugin.Connectivity currently sees a network connection, through one static
 * method that needs no instance.
 */
using Plugin.Connectivity;

namespace ZalnoRa.Utils
{
	public class InternetConnectionHelper
	{
		public InternetConnectionHelper()
		{
		}

		public static bool IsInternetConnected()
		{
			if (CrossConnectivity.Current.IsConnected)
				return true;
			else
				return false;
		}
	}
}
