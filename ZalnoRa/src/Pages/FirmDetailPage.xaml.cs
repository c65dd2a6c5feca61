/*
 * Shows a firm page with an image carousel that steps back and forth on its own and a set of
 * labels that scroll across the screen like a ticker. The constructor, OnAppearing and, on
 * tablets, a changed size load slider images through GetSliders, which fills MyDataSource and the
 * carousel's ItemsSource. A 9-second timer started in OnAppearing reads MyDataSource and the
 * _shown flag that OnDisappearing clears. UpdaterAsync runs a label animation loop tied to the
 * current label instances, so rebuilding the layout with InitializeComponent ends the old loop and
 * a new call starts another.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using ZalnoRa.CustomControls;
using ZalnoRa.DataTransferObjects.ZalbeLia;
using ZalnoRa.ServiceClients;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZalnoRa.Utils;
using ZalnoRa.Models;

namespace ZalnoRa.Pages
{
    public partial class FirmDetailPage : MelritorContentPage
    {
        private readonly CommonService _commonService;
        /// <summary>
        /// Last allocated size; OnSizeAllocated compares against these so it rebuilds only when the
        /// size actually changes, not on every layout pass.
        /// </summary>
        private double _width;
        private double _height;
        public List<CarouselData> MyDataSource { get; set; }
        /// <summary>
        /// Carousel stepping direction: true moves to the next image, false to the previous one.
        /// </summary>
        bool _imagesDirection = true;
        public bool IsRunningTimer = false;
        /// <summary>
        /// True between OnAppearing and OnDisappearing; the carousel timer stops itself at its
        /// first tick after this turns false.
        /// </summary>
        bool _shown;

        public FirmDetailPage(FirmDTO firm)
        {
            InitializeComponent();
            _commonService = new CommonService();
            // OnAppearing checks the connection again and shows an alert when it is missing.
            if (InternetConnectionHelper.IsInternetConnected())
            {
                GetSliders();
            }
            Init();
            UpdaterAsync();
        }

        private void Init()
        {
            _width = Width;
            _height = Height;
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            if (Device.Idiom == TargetIdiom.Tablet)
            {
                // Only on tablets and only on a real size change, the XAML tree is rebuilt, giving
                // the fields new label and carousel instances. Sliders are then loaded into the
                // new carousel and a fresh ticker loop is started, while the old loop sees a
                // different LabelCurrencyInformative and exits.
                if (_width != width || _height != height)
                {
                    _width = width;
                    _height = height;
                    InitializeComponent();
                    GetSliders();
                    UpdaterAsync();
                }
            }
        }

        protected override void OnAppearing()
        {

            LoadingIndicator.IsRunning = true;
            _shown = true;
            if (InternetConnectionHelper.IsInternetConnected())
            {
                base.OnAppearing();

                GetSliders();

                if (!IsRunningTimer)
                {
                    // The flag is set before the first tick, so a second appearance starts no
                    // second timer. The callback fires every 9 seconds while the page is shown and
                    // ends at the first tick after it has gone; the next appearance starts it again.
                    IsRunningTimer = true;
                    Device.StartTimer(TimeSpan.FromSeconds(9), () =>
                    {
                        if (!_shown)
                        {
                            IsRunningTimer = false;
                            return false;
                        }

                        // With 3 images the index goes 0, 1, 2. At 2 the direction flips because
                        // 2+1 equals the count, giving 1, 0, and at 0 it flips forward again. With
                        // a single image the index stays at 0.
                        if (MyDataSource != null)
                        {
                            if (images.SelectedIndex + 1 == MyDataSource.Count())
                            {
                                _imagesDirection = false;
                            }
                            else if (images.SelectedIndex == 0)
                            {
                                _imagesDirection = true;
                            }

                            if (_imagesDirection)
                            {
                                images.SelectedIndex = images.SelectedIndex + 1;
                            }
                            else if (!_imagesDirection && images.SelectedIndex != 0)
                            {
                                images.SelectedIndex = images.SelectedIndex - 1;
                            }
                        }

                        return true;
                    });
                }
            }
            else 
            {
                DisplayAlert("Hata", "Lütfen internet bağlantınızı kontrol ediniz", "Tamam");
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _shown = false;
        }

        /// <summary>
        /// The loop ends once the layout is rebuilt with new labels, so each layout has one set of
        /// animations.
        /// </summary>
        public async void UpdaterAsync()
        {
            // Captures the current label instance; the loop below runs only while
            // InitializeComponent has not replaced it.
            var labels = LabelCurrencyInformative;
            // Zero-duration moves park every label just past the right screen edge before it is
            // made visible, so none flashes at its layout position.
            await LabelCurrencyInformative.TranslateTo(Settings.ScreenWidth + 1, 0, 0);
            await LabelAnnualExportNumber.TranslateTo(Settings.ScreenWidth + 1, 0, 0);
            await LabelAnnualExportPercentage.TranslateTo(Settings.ScreenWidth + 1, 0, 0);
            await LabelMonthly.TranslateTo(Settings.ScreenWidth + 1, 0, 0);
            await LabelExporter.TranslateTo(Settings.ScreenWidth + 1, 0, 0);

            LabelCurrencyInformative.IsVisible = true;
            LabelAnnualExportNumber.IsVisible = true;
            LabelAnnualExportPercentage.IsVisible = true;
            LabelMonthly.IsVisible = true;
            LabelExporter.IsVisible = true;

            while (labels == LabelCurrencyInformative)
            {
                await LabelCurrencyInformative.TranslateTo(Settings.ScreenWidth + 1, 0, 0);
                await LabelAnnualExportNumber.TranslateTo(Settings.ScreenWidth + 1, 0, 0);
                await LabelAnnualExportPercentage.TranslateTo(Settings.ScreenWidth + 1, 0, 0);
                await LabelMonthly.TranslateTo(Settings.ScreenWidth + 1, 0, 0);
                await LabelExporter.TranslateTo(Settings.ScreenWidth + 1, 0, 0);

                // Each label slides fully off the left edge in turn, and the next starts only
                // after the previous finishes. The duration is 5000 ms plus 30 ms per character,
                // so a 20-character text takes 5600 ms.
                await LabelCurrencyInformative.TranslateTo(-LabelCurrencyInformative.Width - 1, 0, (uint)(5000 + Convert.ToUInt32(LabelCurrencyInformative.Text.Length * 30)));
                await LabelAnnualExportNumber.TranslateTo(-LabelAnnualExportNumber.Width - 1, 0, (uint)(5000 + Convert.ToUInt32(LabelAnnualExportNumber.Text.Length * 30)));
                await LabelAnnualExportPercentage.TranslateTo(-LabelAnnualExportPercentage.Width - 1, 0, (uint)(5000 + Convert.ToUInt32(LabelAnnualExportPercentage.Text.Length * 30)));
                await LabelMonthly.TranslateTo(-LabelMonthly.Width - 1, 0, (uint)(5000 + Convert.ToUInt32(LabelMonthly.Text.Length * 30)));
                await LabelExporter.TranslateTo(-LabelExporter.Width - 1, 0, (uint)(5000 + Convert.ToUInt32(LabelExporter.Text.Length * 30)));
            }

        }

        async void GetSliders()
        {
            var response = await _commonService.GetSliders();

            // A new list replaces the old one on each call, and the timer reads whichever list was
            // assigned last.
            MyDataSource = new List<CarouselData>();

            if (response != null && response.Result != null && response.Result.SliderInfo != null)
            {
                foreach (var d in response.Result.SliderInfo)
                {
                    // Image URLs are switched from http to https, and every item gets Id 1.
                    MyDataSource.Add(new CarouselData()
                    {
                        PictureUrl = d.PictureUrl.Replace("http:", "https:"),
                        Id = 1,
                        Url = d.Url
                    });
                }

                images.ItemsSource = MyDataSource;
            }
            else
            {
                // With no usable response, a single default image with an empty Url is shown and
                // selected, so the carousel has something to display.
                MyDataSource.Add(new CarouselData()
                {
                    PictureUrl = "https://static.example/fp-icerik/ia/i/2017/09/22/default-slider_orj.jpg",
                    Id = 1,
                    Url = ""
                });

                images.ItemsSource = MyDataSource;
                images.SelectedIndex = 0;
            }

            LoadingIndicator.IsRunning = false;
        }


        private async void SliderItemClicked(object sender, EventArgs e)
        {
            // Copies the recognizers to a list. For each tap recognizer whose CommandParameter is
            // non-blank, it pushes a SliderItemViewPage without animation.
            var tempRecognizers = ((Image)sender).GestureRecognizers.ToList();

            foreach (var item in tempRecognizers)
            {
                var tap = (TapGestureRecognizer)item;

                if (tap.CommandParameter != null && !string.IsNullOrWhiteSpace(tap.CommandParameter.ToString()))
                {
                    await Navigation.PushAsync(new SliderItemViewPage(tap.CommandParameter.ToString()), false);
                }
            }
        }
    }
}
