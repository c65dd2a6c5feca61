/*
 * Shows every sector returned by the user service. When one is tapped, it posts that sector for
 * this device and then returns to the previous page. The list load is started and the tap handler
 * is attached once, both in the constructor. Without a stored device code, a tap posts nothing but
 * still navigates back.
 */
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

            // SetListItems is async void, so the constructor continues while the sectors load.
            SetListItems();
            SetListViewClickMethod();
            
            // The device code and public key are joined as on the other pages.
            if (!string.IsNullOrWhiteSpace(Utils.Settings.DeviceCode))
            {
                DeviceCode = Utils.Settings.DeviceCode + "_" + Utils.Settings.PublicKey;
            }
        }

        async void SetListItems()
        {
            LoadingIndicator.IsRunning = true;

            GetSectorsResponse getSectorsResponse = await userService.GetAllSectors(new GetSectorsPostObject());

            // A null response leaves the list without items, and the indicator is still stopped.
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

                GetSectorsDTO selectedSector = args.Item as GetSectorsDTO;

                // With no device code, nothing is posted, but the page still pops below.
                if (DeviceCode != "")
                {
                    NewSectorDTO newSector = new NewSectorDTO
                    {
                        DeviceCode = DeviceCode,
                        SectorId = selectedSector.Id,
                        Status = true,
                    };

                    // The response is ignored; the page pops whether or not the post succeeded.
                    await userService.PostNewSector(newSector);
                }

                LoadingIndicator.IsRunning = false;
                await Navigation.PopAsync();
            };
        }
    }
}
