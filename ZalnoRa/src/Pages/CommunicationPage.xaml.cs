/*
 * Shows a contact page in a web view, chosen by the language setting, and checks each navigation
 * the view attempts. YouTube addresses are cancelled with an alert. Phone links, links containing
 * target=new and, on iOS, non-https addresses other than the embedded map are cancelled and handed
 * to the system to open. A loading indicator runs until a navigation completes.
 */
using ZalnoRa.Resources;
using ZalnoRa.Utils;
using Plugin.Share;
using Plugin.Share.Abstractions;
using System;
using ZalnoRa.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

namespace ZalnoRa.Pages
{
    public partial class CommunicationPage : MelritorContentPage
    {

        string Url = "";

        /// <summary>
        /// Built once per instance from the language setting and only compared against, so on iOS
        /// this exact map address still loads inside the view.
        /// </summary>
        string MapUrl = "https://www.google.com/maps/embed?pb=!1m18!1m12!1m3!1d3011.1941372592382!2d28.818719015680152!3d40.99912382793657!2m3!1f0!2f0!3f0!3m2!1i1024!2i768!4f13.1!3m3!1m2!1s0x14caa48300ca389f%3A0xcf45fb1cb85678e8!2zVMO8cmtpeWUgxLBocmFjYXTDp8SxbGFyIE1lY2xpc2kgLSBUxLBN!5e0!3m2!1s"
            + Settings.TwoLetterISOLanguage + "!2s" + Settings.TwoLetterISOLanguage + "!4v1565360586110!5m2!1s" + Settings.TwoLetterISOLanguage + "!2s" + Settings.TwoLetterISOLanguage;
        public CommunicationPage()
        {



            InitializeComponent();
            // Turkish goes through a server route that sets the language and then returns to the
            // contact path; any other language gets a fixed English page.
            if (Settings.TwoLetterISOLanguage == "tr")
            {
                Url = Settings.WebUrlHost + "Common/SetLanguageByCode?languageCode=" + Settings.TwoLetterISOLanguage + "&returnUrl=/Common/Contact";


            }
            else
            {
                Url = "https://exporters-assembly.example/en/contact";
            }
            CommunicationPageWebView.Navigating += CommunicationPageWebViewNavigating;
            CommunicationPageWebView.Navigated += CommunicationPageWebViewNavigated;

            LoadingIndicator.IsRunning = true;
            CommunicationPageWebView.Source = Url;


        }



        void CommunicationPageWebViewNavigating(object sender, WebNavigatingEventArgs e)
        {
            if (e.Url.ToLower().Contains("youtube"))
            {
                e.Cancel = true;
                DisplayAlert("", "Bu içerik uygulama tarafından desteklenmemektedir", "Tamam");
            }


            else if (e.Url.StartsWith("tel") || e.Url.Contains("target=new") || (Device.RuntimePlatform == Device.iOS && !e.Url.Contains("https") && !e.Url.Equals(MapUrl)))
            {
                e.Cancel = true;
                Device.OpenUri(new Uri(e.Url));
            }
        }

        void CommunicationPageWebViewNavigated(object sender, WebNavigatedEventArgs e)
        {
            LoadingIndicator.IsRunning = false;
        }
    }



}
