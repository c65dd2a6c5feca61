/*
 * Code-behind for the detail page, which only loads its XAML layout.
 */
using ZalnoRa.CustomControls;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MasterMainPageDetail : MelritorContentPage
    {
        public MasterMainPageDetail()
        {
            InitializeComponent();
        }
    }
}
