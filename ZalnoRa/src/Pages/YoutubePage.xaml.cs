/*
 * Hosts a web view with a spinner that runs from each appearance until a navigation finishes.
 * Navigations whose URL contains "youtube", in any letter case, are cancelled with an alert. On
 * iOS, URLs without "https" go to the OS.
 */
using System;
using ZalnoRa.CustomControls;
using ZalnoRa.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalnoRa.Pages
{
    public partial class YoutubePage : ContentPage
    {
        public YoutubePage()
        {
            InitializeComponent();
            Title = "Youtube Northwind";
            YoutubePageWebView.Navigating += YoutubePageWebViewNavigating;
            YoutubePageWebView.Navigated += YoutubePageWebViewNavigated;

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            LoadingIndicator.IsRunning = true;
        }

        void YoutubePageWebViewNavigated(object sender, WebNavigatedEventArgs e)
        {
            LoadingIndicator.IsRunning = false;
        }

        void YoutubePageWebViewNavigating(object sender, WebNavigatingEventArgs e)
        {
            // Every URL mentioning youtube is cancelled here. The alert is not awaited.
            if (e.Url.ToLower().Contains("youtube"))
            {
                e.Cancel = true;
                DisplayAlert("", "Bu içerik uygulama tarafından desteklenmemektedir", "Tamam");
                return;
            }

            // This is a case-sensitive substring test, so "https" anywhere in the URL keeps it in
            // the view. Other iOS URLs are cancelled and opened through Device.OpenUri.
            if(Device.RuntimePlatform=="iOS" && !e.Url.Contains("https"))
            {
                e.Cancel = true;
                Device.OpenUri(new Uri(e.Url));
            }
        }

    }
}
