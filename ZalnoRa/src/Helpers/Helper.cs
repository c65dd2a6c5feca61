using Xamarin.Forms;

namespace ZalnoRa.Helpers
{
    /// <summary>
    /// Small view helpers shared by the pages.
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// Gives a search bar dark text on iOS, where the default is hard to read on the app's
        /// white pages; Android keeps its defaults.
        /// </summary>
        public static void InitializeSearchBar(SearchBar searchBar)
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                searchBar.TextColor = Color.Black;
            }
        }
    }
}
