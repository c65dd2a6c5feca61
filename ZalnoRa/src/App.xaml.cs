/*
 * Starts the app. It sets the interface culture from the stored language setting, loads the XAML,
 * calls FlowListView.Init and picks the first page. The first page is the Wizard until
 * Settings.WizardCompleted is true and MasterMainPage after that, each wrapped in a NavigationPage
 * with the same colors.
 */
using Xamarin.Essentials;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZalnoRa.Pages;
using ZalnoRa.Utils;
using ZalnoRa.Resources;
using DLToolkit.Forms.Controls;

namespace ZalnoRa
{
    public partial class App : Application
	{
		private CultureInfo appCulture;

		public App ()
		{
			appCulture = new CultureInfo("tr");

			// The getter returns "tr" when nothing is stored, so the else branch runs only for a
			// saved empty or whitespace value. That launch keeps "tr" and stores
			// AppResources.DeviceLanguage, which the next launch then uses.
			if (!string.IsNullOrWhiteSpace(Settings.TwoLetterISOLanguage))
			{
				appCulture = new System.Globalization.CultureInfo(Settings.TwoLetterISOLanguage);
				AppResources.Culture = appCulture;
			}
			else
			{
				AppResources.Culture = appCulture;
				if (Settings.TwoLetterISOLanguage != AppResources.DeviceLanguage)
				{
					Settings.TwoLetterISOLanguage = AppResources.DeviceLanguage;
				}
			}

			InitializeComponent ();

			FlowListView.Init();

			if (Settings.WizardCompleted == false)
			{
				MainPage = new NavigationPage(new Wizard())
				{
					BackgroundColor = Color.FromHex("#1A1E83"),
					BarTextColor = Color.FromHex("#FFFFFF")
				};
			}
			else
			{
				
				MainPage = new NavigationPage(new MasterMainPage())
				{
					BackgroundColor = Color.FromHex("#1A1E83"),
					BarTextColor = Color.FromHex("#FFFFFF")
				};
			}


			
		}

		private void SetCulture()
		{
			var culture = new System.Globalization.CultureInfo(Settings.TwoLetterISOLanguage);
			System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = culture;
			System.Globalization.CultureInfo.DefaultThreadCurrentCulture = culture;

		}
    }
}
