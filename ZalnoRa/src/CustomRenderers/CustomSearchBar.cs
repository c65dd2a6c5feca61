/*
 * Search bar whose constructor sets black text only on iOS with a major version below 13; Android
 * and other platforms keep the default SearchBar text colour.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace ZalnoRa.CustomRenderers
{
    public class CustomSearchBar : SearchBar
    {
        public CustomSearchBar()
        {
            switch (Device.RuntimePlatform)
            {
                case Device.Android:
                    {
                        break;
                    }
                case Device.iOS:
                    {
                        // Only the major number is compared: 12.4 gives 12, so black text; 13.0
                        // keeps the default.
                        if (DeviceInfo.Version.Major < 13)
                        {
                            this.TextColor = Color.Black;
                        }
                        break;
                    }
            }
        }
    }
}
