/*
 * Switch subclass whose constructor only calls the base Switch constructor.
 */
using Xamarin.Forms;

namespace ZalnoRa.CustomRenderers
{
    public class CustomSwitch : Switch
    {
        public CustomSwitch()
            : base()
        {

        }
    }
}
