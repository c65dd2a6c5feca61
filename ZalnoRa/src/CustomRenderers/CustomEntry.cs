/*
 * Derives from Entry and adds no members; its constructor only runs the base constructor.
 */
using Xamarin.Forms;

namespace ZalnoRa.CustomRenderers
{
    public class CustomEntry : Entry
    {
        public CustomEntry()
        {

        }
    }
}
