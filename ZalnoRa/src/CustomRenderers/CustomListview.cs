/*
 * Derives from ListView and adds nothing; the constructor just calls the parameterless base.
 */
using Xamarin.Forms;

namespace ZalnoRa.CustomRenderers
{
    public class CustomListview : ListView
    {
        public CustomListview() : base()
        {

        }
    }
}
