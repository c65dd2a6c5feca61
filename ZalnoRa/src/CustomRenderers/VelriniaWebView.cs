/*
 * Web view subclass with an empty constructor and no members beyond the base WebView.
 */
using Xamarin.Forms;

namespace ZalnoRa.CustomRenderers
{
    public class VelriniaWebView : WebView
    {
        public VelriniaWebView()
        { }
    }
}
