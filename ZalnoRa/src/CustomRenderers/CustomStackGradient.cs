/*
 * Stack layout holding gradient start and end colours and direction flags as plain, non-bindable
 * properties.
 */
using Xamarin.Forms;

namespace ZalnoRa.CustomRenderers
{
    public class CustomStackGradient : StackLayout
    {
        public Color StartColor { get; set; }

        public Color EndColor { get; set; }

        public bool IsVertical { get; set; }

        public bool IsHorizontal { get; set; }
    }
}
