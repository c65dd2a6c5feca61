/*
 * Lists associations fetched from a shared service each time the page appears, binding the result
 * straight to ItemsList. Tapping a row passes that row's StaticContent and Title to a
 * WebViewerPage that is pushed onto the stack.
 */
using System;
using ZalnoRa.CustomControls;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.ServiceClients;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IhracatciBirlikleriPage : MelritorContentPage
    {
        private CommonService _commonService;

        public IhracatciBirlikleriPage()
        {
            InitializeComponent();
            _commonService = new CommonService();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // GetAssociations is async void, so this call returns at its first await and the list
            // fills in later, after OnAppearing has finished.
            GetAssociations();
        }

        private async void GetAssociations()
        {
            var response = await _commonService.GetAssociations();

            // A null response, null Result or empty list leaves the current ItemsSource as it was.
            if (response != null && response.Result != null && response.Result.Count > 0)
            {
                ItemsList.ItemsSource = response.Result;
            }
        }

        private async void Item_Clicked(object sender, EventArgs e)
        {
            // The gesture's Parameter carries the row's bound GenericItemInfo; "as" gives null for
            // any other type.
            GenericItemInfo itemInfo = ((Xamarin.Forms.TappedEventArgs)e).Parameter as GenericItemInfo;

            await Navigation.PushAsync(new WebViewerPage(itemInfo.StaticContent, itemInfo.Title), true);
        }
    }
}
