/*
 * Popup that shows an optional background image and collapses its frame when dismissed.
 * OnAppearing restores the frame's natural height and puts the close icon in a rotated, shrunk,
 * hidden pose. OnDisappearingAnimationBegin animates the frame height down and holds the popup
 * library's removal until that finishes. The close button and a background tap both pop every open
 * popup.
 */
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImageViewerPage : PopupPage
    {
        public ImageViewerPage(string imageSrc = null)
        {
            InitializeComponent();

            // A null, empty or whitespace source keeps the default background.
            if (!string.IsNullOrWhiteSpace(imageSrc))
            {
                this.BackgroundImage = imageSrc;
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The hide animation leaves HeightRequest at 170, so a reused instance would otherwise
            // reopen at that height.
            FrameContainer.HeightRequest = -1d; // reset default height
            CloseImage.Rotation = 30d;
            CloseImage.Scale = .3d;
            CloseImage.Opacity = 0;
        }

        protected override async void OnAppearingAnimationEnd()
        {
        }

        protected override async void OnDisappearingAnimationBegin()
        {
            var tcs = new TaskCompletionSource<bool>();

            double height = FrameContainer.Height;

            // Height goes from the rendered value to 170 over 250 ms in 16 ms ticks. For example,
            // a 500-high frame loses 330 units. The finish callback then waits 300 ms more, so the
            // awaited task completes about 550 ms after the start.
            FrameContainer.Animate("HideAnimation", d =>
            {
                FrameContainer.HeightRequest = d;
            }, height, 170, 16, 250, null, async (d, b) =>
            {
                await Task.Delay(300);
                tcs.TrySetResult(true);
            });

            await tcs.Task;
        }

        async void OnLogin(object sender, EventArgs e)
        {
        }

        void OnCloseButtonTapped(object sender, EventArgs e)
        {
            CloseAllPopup();
        }
        protected override bool OnBackgroundClicked()
        {
            CloseAllPopup();
            // False stops the library from removing this page itself, because CloseAllPopup
            // already pops every popup.
            return false;
        }

        async void CloseAllPopup()
        {
            await Navigation.PopAllPopupAsync(true);
        }
    }
}
