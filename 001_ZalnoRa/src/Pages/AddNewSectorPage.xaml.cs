using System;
using System.Collections.Generic;
using ZalnoRa.CustomControls;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.ServiceClients;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
    public partial class AddNewSectorPage : MelritorContentPage
    {
        UserServices userService;

        string DeviceCode = "";

        public AddNewSectorPage()
        {
            InitializeComponent();

            Title = ZalnoRa.Resources.AppResources.Sectors;

            userService = new UserServices();

            SetListItems();
            SetListViewClickMethod();
            
            // This reads the device code from Application.Current.Properties rather than Settings,
            // unlike the other pages. If "publicKey" is absent the code ends in "_".
            if (Application.Current.Properties.ContainsKey("deviceCode"))
            {
                DeviceCode = Application.Current.Properties["deviceCode"]?.ToString() + "_" + Application.Current.Properties["publicKey"]?.ToString();
            }
        }

        /// <summary>
        /// async void lets the constructor start the load without awaiting it; the list fills in
        /// when the request completes.
        /// </summary>
        async void SetListItems()
        {
            LoadingIndicator.IsRunning = true;

            GetSectorsResponse getSectorsResponse = await userService.GetAllSectors(new GetSectorsPostObject());

            if (getSectorsResponse != null)
            {
                List<GetSectorsDTO> sectorList = getSectorsResponse.Result;

                MainListView.ItemsSource = sectorList;
            }

            LoadingIndicator.IsRunning = false;
        }

        void SetListViewClickMethod()
        {
            MainListView.ItemTapped += async (object sender, ItemTappedEventArgs args) =>
            {
                LoadingIndicator.IsRunning = true;

                GetSectorsDTO listview = args.Item as GetSectorsDTO;

                // Without a device code nothing is posted, but the page still closes.
                if (DeviceCode != "")
                {
                    NewSectorDTO newSector = new NewSectorDTO
                    {
                        DeviceCode = DeviceCode,
                        SectorId = listview.Id,
                        Status = true,
                    };

                    await userService.PostNewSector(newSector);
                }

                LoadingIndicator.IsRunning = false;
                // The page closes after the request finishes; the call's result is not checked.
                await Navigation.PopAsync();
            };
        }
    }
}
