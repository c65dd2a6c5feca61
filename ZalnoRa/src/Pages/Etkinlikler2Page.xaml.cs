/*
 * Lists events for one month chosen from a localized month picker and opens their details or
 * links. The picker, the arrow taps and OnAppearing all go through monthPicker.SelectedIndex,
 * whose change handler stores the month in selectedMonth and loads that month's events from
 * CommonService into the EtkinliklerViewModel. A tapped event opens its external address or page
 * content in a WebViewerPage. The photos box either opens the photos address or shows a consent
 * popup. Menu taps are logged through UserServices when a device code is stored.
 */
using Rg.Plugins.Popup.Extensions;
using System;
using System.Linq;
using System.Threading.Tasks;
using ZalnoRa.CustomControls;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.Resources;
using ZalnoRa.ServiceClients;
using ZalnoRa.Utils;
using ZalnoRa.ViewModels;
using Xamarin.Forms;
using System.Globalization;
using Xamarin.Forms.Xaml;


namespace ZalnoRa.Pages
{
    public partial class Etkinlikler2Page : MelritorContentPage
    {
        /// <summary>
        /// Month number from 1 to 12, shared by the picker, the arrows and GetEvents; it starts at
        /// the current month and is kept across appearances.
        /// </summary>
        private int selectedMonth;
       
        private CommonService commonService;

        /// <summary>
        /// Hareket requestleri bu servisten atılacak
        /// </summary>
        private UserServices userService;

        /// <summary>
        /// Etkinlik işlemleri için view model
        /// </summary>
        private EtkinliklerViewModel viewModel;

        public Etkinlikler2Page()
        {
            InitializeComponent();
            selectedMonth = DateTime.Now.Month;
            commonService = new CommonService();
            userService = new UserServices();

            CultureInfo ci = new CultureInfo(Settings.TwoLetterISOLanguage);

            
            // MonthNames carries a thirteenth, empty entry for twelve-month calendars; dropping
            // blank names leaves twelve items, so picker index i matches month i+1.
            monthPicker.ItemsSource = ci.DateTimeFormat.MonthNames.Where(x => !string.IsNullOrWhiteSpace(x)).ToArray();
            // On iOS the picker reports a new selection only when the user finishes scrolling, so
            // events are not fetched for each month scrolled past.
            Xamarin.Forms.PlatformConfiguration.iOSSpecific.Picker.SetUpdateMode(monthPicker.On<Xamarin.Forms.PlatformConfiguration.iOS>(), Xamarin.Forms.PlatformConfiguration.iOSSpecific.UpdateMode.WhenFinished);

            viewModel = new EtkinliklerViewModel();
            BindingContext = viewModel;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Setting the index raises Month_SelectedIndexChanged, which loads the events; for
            // example, a stored month of 3 selects index 2 on each appearance.
            monthPicker.SelectedIndex = this.selectedMonth - 1;
        }

        /// <summary>
        /// Ay değiştirildiğinde tetiklenir
        /// </summary>
        protected async void Month_SelectedIndexChanged(object sender, EventArgs e)
        {
            Picker monthPicker = sender as Picker;            
            // SelectedIndex is -1 when nothing is selected, which makes selectedMonth 0 and takes
            // the else branch below.
            selectedMonth = monthPicker.SelectedIndex + 1;

            if(selectedMonth > 0)
            {
                string selectedMonthName =Convert.ToString(monthPicker.SelectedItem);
                monthLabel.Text = selectedMonthName;
                await GetEvents();
            }
            else
            {
                monthLabel.Text = AppResources.SelectAMonth;
            }
        }

        /// <summary>
        /// Etkinlik seçildiğinde tetiklenir
        /// </summary>
        protected async void EventList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection at the end raises this event again with a null item, which
            // this guard ignores.
            if (e.SelectedItem == null)
            {
                return;
            }

            var selectedEvent = (CYRORIXEventModel)e.SelectedItem;
            // ExternalUrl takes precedence over PageContent; when both are empty nothing opens,
            // but the selection is still cleared.
            if (!string.IsNullOrEmpty(selectedEvent.ExternalUrl))
            {
                await Navigation.PushAsync(new WebViewerPage(selectedEvent.ExternalUrl, selectedEvent.Title), true);
            }
            else if (!string.IsNullOrEmpty(selectedEvent.PageContent))
            {
                await Navigation.PushAsync(new WebViewerPage(selectedEvent.PageContent, selectedEvent.Title, true), true);
            }

            ((ListView)sender).SelectedItem = null;
        }
        /// <summary>
        /// Fotoğraflarım box'ı tıklandığında tetiklenir
        /// </summary>
        private async void Photos_Tapped(object sender, EventArgs e)
        {
            // The log call is not awaited, so the page goes on to open photos while it runs.
            MobileLogActionInsert("myphotos");

            // Once consent is stored, later taps skip the popup and open the photos address in the
            // system browser.
            if (Settings.MyPhotosKVKKAggreed)
            {
                Device.OpenUri(new Uri(Settings.MyPhotosUrl));
            }
            else {
                MyPhotosPopupPage popupPage = new MyPhotosPopupPage();
                await Navigation.PushPopupAsync(popupPage, true);
            }
        }

        /// <summary>
        /// Ayarı değiştirmek için ok'lar tetiklendiğinde çalışır
        /// </summary>
        private void MonthArrows_Tapped(object sender, EventArgs e)
        {
            var tapEvent = e as TappedEventArgs;

            // A negative tap parameter means the previous-month arrow; zero or a positive value
            // means the next-month arrow.
            bool isDecrement = Convert.ToInt32(tapEvent.Parameter) < 0;

            // The month is clamped to 1 through 12 with no wrap: decrementing from 1 stays at 1
            // and incrementing from 12 stays at 12.
            if (isDecrement)
            {
                if(selectedMonth <= 1)
                {
                    this.selectedMonth = 1;
                }
                else
                {
                    this.selectedMonth = this.selectedMonth - 1;
                }
            }
            else
            {
                if(selectedMonth >= 12)
                {
                    this.selectedMonth = 12;
                }
                else
                {
                    this.selectedMonth = this.selectedMonth + 1;
                }
            }
            // Hides any arrow that would leave the 1 to 12 range before the picker is moved.
            SetArrowsVisibility();
            // Moving the picker raises Month_SelectedIndexChanged, which fetches the new month's
            // events.
            monthPicker.SelectedIndex = this.selectedMonth - 1;
        }

        /// <summary>
        /// Etkinlik detayındaki link'e tıklanınca çalışır
        /// </summary>
        private async void EventLink_Tapped(object sender, EventArgs e)
        {
            var tapEvent = e as TappedEventArgs;
            var selectedEvent = tapEvent.Parameter as CYRORIXEventModel;

            // A blank link shows an error alert instead of navigating.
            if(!string.IsNullOrWhiteSpace(selectedEvent.EventLink))
            {
                // target=new içeren linkleri harici tarayıcıda açıyorum
                if (selectedEvent.EventLink.Contains("target=new"))
                {                    
                    Device.OpenUri(new Uri(selectedEvent.EventLink));
                }
                else
                {
                    await Navigation.PushAsync(new WebViewerPage(selectedEvent.EventLink, selectedEvent.Title), false);
                }
            }
            else
            {
                await DisplayAlert(AppResources.Error, AppResources.EventLinkInvalid, AppResources.Ok);
            }
        }
        /// <summary>
        /// Activity indicator'ın state'ini ayarlayan fonksiyon
        /// </summary>        
        private void SetIndicator(bool isRunning)
        {
            indicator.IsEnabled = isRunning;
            indicator.IsVisible = isRunning;
            indicator.IsRunning = isRunning;
        }

        /// <summary>
        /// Ay oklarının görünürlüğünü ayarlar
        /// </summary>
        private void SetArrowsVisibility()
        {                        
            // Month 1 hides the previous arrow and month 12 hides the next one; months in between
            // show both.
            bool hasPreviousMonth = selectedMonth > 1;
            PrevMonth.IsVisible = hasPreviousMonth;

            bool hasNextMonth = selectedMonth < 12;
            NextMonth.IsVisible = hasNextMonth;
        }

        /// <summary>
        /// Etkinlikleri getirir
        /// </summary>
        private async Task GetEvents()
        {
            SetIndicator(true);
            // The month is captured before the await so the reply can be matched against the
            // selection current when it arrives.
            int month = this.selectedMonth;
            CYRORIXEventResponse eventsResponse = await commonService.GetEvents(month);
            // A reply for a month that is no longer selected is dropped; the newer request fills
            // the list and stops the indicator.
            if (month != this.selectedMonth) return;

            // A null response, a null list or an empty list all clear the list and show the
            // no-events label.
            if (eventsResponse != null && eventsResponse.Result.EventModels != null && eventsResponse.Result.EventModels.Count > 0)
            {
                noEventLabel.IsVisible = false;
                // The events are copied into a new collection that replaces the view model's
                // previous one.
                viewModel.EventModels = new System.Collections.ObjectModel.ObservableCollection<CYRORIXEventModel>(eventsResponse.Result.EventModels);
            }
            else
            {
                noEventLabel.IsVisible = true;
                viewModel.EventModels = null;
            }

            SetIndicator(false);
        }
        /// <summary>
        /// Menü hareket logunu servise gönderir
        /// </summary>
        private async void MobileLogActionInsert(string systemName)
        {
            // Nothing is logged while no device code is stored.
            if (!string.IsNullOrWhiteSpace(Settings.DeviceCode))
            {
                MenuItemLogModel model = new MenuItemLogModel();
                // The device code and public key are joined with an underscore; for example, "abc"
                // and "k1" give "abc_k1".
                model.DeviceCode = Settings.DeviceCode + "_" + Settings.PublicKey;
                model.MenuSystemName = systemName;
                // Because the method is async void, callers cannot await it, and an exception from
                // the service call does not reach them.
                await userService.MobileLogActionInsert(model);
            }
        }
    }
}
