/*
 * Resource ids of the head's Resources folder, as the Android build's resource step gives them
 * (type 0x7f02 drawable, 0x7f03 layout, 0x7f04 style; names in order within a type).
 */
namespace ZalnoRa.Droid
{
    public partial class Resource
    {
        public partial class Drawable
        {
            public const int icon = 0x7f020000;
        }

        public partial class Layout
        {
            public const int Tabbar = 0x7f030000;
            public const int Toolbar = 0x7f030001;
        }

        public partial class Style
        {
            public const int MainTheme = 0x7f040000;
            public const int MyTheme = 0x7f040001;
        }
    }
}
