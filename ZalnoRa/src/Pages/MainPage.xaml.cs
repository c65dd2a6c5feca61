/*
 * Builds the home screen. Each time the page appears while online, it fetches slider, finance,
 * tweet, export-number and popup data in that order from CommonService and writes the results into
 * the bound MainPageViewModel, whose collections and timeouts drive the carousels. On tablets, a
 * change in allocated size rebuilds the view and runs the same fetch sequence again. The
 * constructor listens for a push-token message and registers the device through UserServices,
 * using a public key fetched first. The tile handlers pass an action key to MobileLogActionInsert
 * and push a page chosen by the two-letter language setting.
 */
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using ZalnoRa.CustomControls;
using ZalnoRa.DataTransferObjects;
using ZalnoRa.Models;
using ZalnoRa.ServiceClients;
using ZalnoRa.Utils;
using ZalnoRa.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinForms.Models;

namespace ZalnoRa.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MainPage : MelritorContentPage
	{
		#region Private variables
		/// <summary>
		/// Created in the constructor and used as the BindingContext; every fetch method writes
		/// into it rather than returning data.
		/// </summary>
		MainPageViewModel vm;
		private CommonService commonService;
		private UserServices userService;
		/// <summary>
		/// Resolved through DependencyService; it is read only in RegisterDevice, for the app
		/// version sent with the registration.
		/// </summary>
		IAppVersionAndBuild appVersionAndBuild;
		#endregion
		#region Constructor
		public MainPage()
		{
			InitializeComponent();
			userService = new UserServices();
			commonService = new CommonService();
			appVersionAndBuild = DependencyService.Get<IAppVersionAndBuild>();
			if (InternetConnectionHelper.IsInternetConnected())
			{
				// Computed once and captured by the lambda, so a fresh GUID made here is reused
				// for every token message this page instance receives.
				var deviceCode = GetDeviceCode();
				// The subscription is made only if the device was online when the page was built.
				// Registration then also requires WizardCompleted, so token messages before that
				// point are ignored. An earlier main page's subscription is removed first, so one
				// message registers the device once.
				MessagingCenter.Unsubscribe<string, string>("NotificationRegistered", "registrationId");
				MessagingCenter.Subscribe<string, string>("NotificationRegistered", "registrationId", async (sender, arg) =>
				{
					if (Settings.WizardCompleted)
					{
						// The message argument is passed through as pushNotToken.
						await RegisterDevice(deviceCode, arg);
					}
				});
			}
			// Init copies the current Width and Height into the fields that OnSizeAllocated
			// compares against.
			Init();
			MainPageGridNames();
			vm = new MainPageViewModel();
			this.BindingContext = vm;
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// Last size seen on a tablet. Rotating from 800x1280 to 1280x800 differs, so a reload
		/// runs; a repeated 1280x800 allocation does nothing.
		/// </summary>
		private double width;
		private double height;
		protected async override void OnSizeAllocated(double width, double height)
		{
			base.OnSizeAllocated(width, height);
			if (Device.Idiom == TargetIdiom.Tablet)
			{
				if (this.width != width || this.height != height)
				{
					this.width = width;
					this.height = height;
					// Rebuilds the XAML content. MainPageGridNames runs after the fetches so the
					// rebuilt labels get their language captions again, but only on the online
					// branch.
					InitializeComponent();
					if (InternetConnectionHelper.IsInternetConnected())
					{
						await GetSliders();
						await GetFinanceData();
						await GetTweets();
						await GetExportNumbers();
						await GetMobilePopup();
						MainPageGridNames();
					}
					else
					{
						await DisplayAlert(ZalnoRa.Resources.AppResources.Error, ZalnoRa.Resources.AppResources.PleaseCheckYourInternerConnection, ZalnoRa.Resources.AppResources.Ok);
					}
				}
			}
		}
		protected async override void OnAppearing()
		{
			base.OnAppearing();
			// The indicator is stopped inside GetSliders, or at once when offline, so it covers only
			// the slider load, not the later calls.
			LoadingIndicator.IsRunning = true;
			if (InternetConnectionHelper.IsInternetConnected())
			{
				await GetSliders();
				await GetFinanceData();
				await GetTweets();
				await GetExportNumbers();
				await GetMobilePopup();

			}
			else
			{
				LoadingIndicator.IsRunning = false;
				await DisplayAlert(ZalnoRa.Resources.AppResources.Error, ZalnoRa.Resources.AppResources.PleaseCheckYourInternerConnection, ZalnoRa.Resources.AppResources.Ok);
			}
		}
		private void Init()
		{
			width = this.Width;
			height = this.Height;
		}
		/// <summary>
		/// Maps each SliderInfo to a CarouselData with Id fixed at 1. If the response, its Result
		/// or SliderInfo is null, a single fallback slide is shown with an empty Url and no
		/// AnnouncementId, so tapping it does not navigate. The timeout is changed only when the
		/// server sends one; otherwise the view model keeps its earlier value.
		/// </summary>
		async Task GetSliders()
		{
			SliderResponse sliderDTO = await commonService.GetSliders();
			List<CarouselData> sliderData = new List<CarouselData>();
			if (sliderDTO != null && sliderDTO.Result != null && sliderDTO.Result.SliderInfo != null)
			{
				if (sliderDTO.Result.SliderCarouselTimeout != null)
				{
					vm.SliderTimeout = sliderDTO.Result.SliderCarouselTimeout.Value;
				}
				foreach (SliderInfo item in sliderDTO.Result.SliderInfo)
				{
					sliderData.Add(new CarouselData()
					{
						PictureUrl = item.PictureUrl,
						Id = 1,
						Url = item.Url,
						AnnouncementId = item.AnnouncementId,
						Title = item.Name
					});
				}
			}
			else
			{
				sliderData.Add(new CarouselData()
				{
					PictureUrl = "https://www.exportra.example/fp-icerik/ia/i/2017/09/22/mbfwi2017-201709221044320717-205F2_orj.jpg",
					Id = 1,
					Url = ""
				});
			}

			// The collection is replaced as a whole rather than edited in place, so the binding
			// sees one new value.
			vm.SliderData = new ObservableCollection<CarouselData>(sliderData);
			LoadingIndicator.IsRunning = false;
		}
		/// <summary>
		/// Packs the flat item list into two pages of three slots each: index i goes to page 0 when
		/// i &lt; 3, else page 1, at slot i % 3. With four items, indices 0 to 2 fill page 0 and
		/// index 3 lands in page 1 slot 0, leaving slots 1 and 2 null.
		/// </summary>
		async Task GetFinanceData()
		{
			AAFinanceDataResponse financeDTO = await commonService.GetFinances();
			if (financeDTO != null && financeDTO.Result != null && financeDTO.Result.AAFinanceData != null)
			{
				if (financeDTO.Result.CurrencyCarouselTimeout != null)
				{
					vm.CurrencyTimeout = financeDTO.Result.CurrencyCarouselTimeout.Value;
				}
				List<AAFinanceData> financeData = new List<AAFinanceData>();
				for (int i = 0; i < 2; i++)
				{
					AAFinanceData currency = new AAFinanceData()
					{
						DataItems = new AAFinanceDataItem[3]
					};
					financeData.Add(currency);
				}
				for (int i = 0; i < financeDTO.Result.AAFinanceData.Count; i++)
				{
					AAFinanceDataItem item = financeDTO.Result.AAFinanceData[i];
					financeData[i < 3 ? 0 : 1].DataItems[i % 3] = item;
				}
				vm.FinanceData = new ObservableCollection<AAFinanceData>(financeData);
			}
			else
			{
				// On failure the alert is shown and vm.FinanceData keeps whatever it held before.
				await DisplayAlert(ZalnoRa.Resources.AppResources.Error, ZalnoRa.Resources.AppResources.FinanceError, ZalnoRa.Resources.AppResources.Ok);
			}
		}
		/// <summary>
		/// A null response leaves the tweet carousel and its timeout unchanged.
		/// </summary>
		public async Task GetTweets()
		{
			TwitterDTO twitterDTO = await commonService.GetTweets();
			if (twitterDTO != null)
			{
				if (twitterDTO.TwitterCarouselTimeout != null)
				{
					vm.TwitterTimeout = twitterDTO.TwitterCarouselTimeout.Value;
				}
				vm.TweetsData = new ObservableCollection<Tweet>(twitterDTO.Tweets);
			}
		}
		/// <summary>
		/// Shows the popup only when it is active and its message or URL differs from the pair
		/// stored in Settings. Those values are stored before the popup is shown, so the same popup
		/// does not appear on later calls. The push is queued on the main thread and not awaited,
		/// so this method returns before the popup is visible.
		/// </summary>
		public async Task GetMobilePopup()
		{
			MobilePopupResponse results = await commonService.GetMobilePopup();
			if (results != null && results.Result != null && results.Result.MobilePopupModel != null && results.Result.MobilePopupModel.IsActive)
			{
				if (results.Result.MobilePopupModel.PopupMessage != Settings.PopupPictureDescription || results.Result.MobilePopupModel.Url != Settings.PopupPictureUrl)
				{
					Settings.PopupPictureDescription = results.Result.MobilePopupModel.PopupMessage;
					Settings.PopupPictureUrl = results.Result.MobilePopupModel.Url;
					var popup = new PhoneGenericPopup("Tamam", results.Result.MobilePopupModel.PopupMessage, null,
						results.Result.MobilePopupModel.Url, null, false, null, null, null, false);
					Device.BeginInvokeOnMainThread(async () =>
					{
						await PopupNavigation.Instance.PushAsync(popup, true);
					});
				}
			}
		}
		/// <summary>
		/// Updates the view model only when at least one export number comes back; an empty list
		/// keeps the previous data and timeout.
		/// </summary>
		private async Task GetExportNumbers()
		{
			ExportNumberResponse exportNumbersDTO = await commonService.GetExportNumbers();
			if (exportNumbersDTO != null && exportNumbersDTO.Result != null && exportNumbersDTO.Result.ExportNumberModels.Count > 0)
			{
				if (exportNumbersDTO.Result.ExportNumbersCarouselTimeout != null)
				{
					vm.ExportNumbersTimeout = exportNumbersDTO.Result.ExportNumbersCarouselTimeout.Value;
				}
				vm.ExportNumbersData = new ObservableCollection<ExportNumberDTO>(exportNumbersDTO.Result.ExportNumberModels);
			}
		}
		/// <summary>
		/// Fetches the public key first and stores it in Settings. It then sends deviceCode joined
		/// to the key with an underscore, so code "abc" and key "K" give "abc_K". Os is the runtime
		/// platform upper-cased, for example "Android" becomes "ANDROID". If no key comes back,
		/// nothing is sent and no message is shown.
		/// </summary>
		private async Task RegisterDevice(string deviceCode, string pushNotToken)
		{
			RegisterDTO registerDTO = new RegisterDTO();
			PublicKeyResponse publicKey = await commonService.GetPublicKey();


			if (publicKey != null && publicKey.Result != null)
			{
				Settings.PublicKey = publicKey.Result;
				registerDTO.DeviceCode = deviceCode + "_" + publicKey.Result;
				registerDTO.Os = Device.RuntimePlatform.ToUpperInvariant();
				registerDTO.AppVersion = appVersionAndBuild.GetVersionNumber();
				registerDTO.Token = Settings.PushNotificationIdentifier;
				var registerResult = await userService.RegisterDevice(registerDTO);
				if (registerResult != null && registerResult.Result != null && registerResult.Result.Success)
				{
					// Only the bare code, without the key suffix, is saved, so GetDeviceCode
					// returns the same code on later runs.
					Settings.DeviceCode = deviceCode;
					Settings.WizardCompleted = true;
					// When the server asks for an update, the user may open the store page; any
					// platform other than Android gets the second link.
					if (registerResult.Result.AppVersionUpdate)
					{
						Device.BeginInvokeOnMainThread(async () =>
						{
							if (await DisplayAlert(ZalnoRa.Resources.AppResources.ApplicationUpdateTitle, ZalnoRa.Resources.AppResources.ApplicationUpdateText, ZalnoRa.Resources.AppResources.Update, ZalnoRa.Resources.AppResources.Close))
							{
								if (Device.RuntimePlatform == "Android")
								{
									Device.OpenUri(new Uri("https://play.google.com/store/apps/details?id=com.example.exportra"));
								}
								else
								{
									Device.OpenUri(new Uri("https://apps.apple.com/tr/app/exportra/id0000000000"));
								}
							}
						});
					}
				}
				else
				{
					// If registerResult is null, string.Format receives a null argument and fills
					// that slot with an empty string.
					await DisplayAlert(ZalnoRa.Resources.AppResources.RegisterDeviceErrorTitle, string.Format(ZalnoRa.Resources.AppResources.RegisterDeviceErrorText, registerResult?.Message),
						ZalnoRa.Resources.AppResources.Ok);
				}
			}
		}
		/// <summary>
		/// Returns the stored code or a new GUID string. The new GUID is not saved here; it is
		/// saved only after a successful registration.
		/// </summary>
		private string GetDeviceCode()
		{
			if (!string.IsNullOrWhiteSpace(Settings.DeviceCode))
				return Settings.DeviceCode;
			return Convert.ToString(Guid.NewGuid());
		}
		/// <summary>
		/// The sender is expected to be a Grid whose BindingContext is a CarouselData. An
		/// AnnouncementId takes priority over Url; with neither, the tap is still logged but
		/// nothing opens.
		/// </summary>
		async void SliderItemClicked(object sender, EventArgs e)
		{
			MobileLogActionInsert("sliderclick");
			var grid = sender as Grid;
			var carouselData = grid.BindingContext as CarouselData;
			if (carouselData.AnnouncementId != null)
			{
				await Navigation.PushAsync(new AnnouncmentDetailPage(new AnnouncmentObject(), carouselData.AnnouncementId.Value), true);
			}
			else if (!string.IsNullOrWhiteSpace(carouselData.Url))
			{
				await Navigation.PushAsync(new SliderItemViewPage(carouselData.Url), false);
			}
		}
		async void TweetClicked(object sender, EventArgs e)
		{
			await Navigation.PushAsync(new TwitterPage(), false);
		}
		/// <summary>
		/// The page does not open a menu itself; it sends a "Clicked" message from "Hamburger" with
		/// argument "True" for a subscriber to handle.
		/// </summary>
		void HamburgerClicked(object sender, EventArgs e)
		{
			MessagingCenter.Send("Hamburger", "Clicked", "True");
		}
		/// <summary>
		/// Only "tr" gets the announcements list; every other language gets a web page instead.
		/// </summary>
		async void DuyurularClicked(object sender, EventArgs e)
		{
			MobileLogActionInsert("announcements");
			if (Settings.TwoLetterISOLanguage == "tr")
			{
				await Navigation.PushAsync(new AnnouncmentsPage(0), false);
			}
			else
			{
				await Navigation.PushAsync(new WebViewerPage("https://exportra.example/en/about-what-we-do", "About Exportra", false, false), false);
			}
		}
		/// <summary>
		/// For any language other than "tr", the tap is logged but nothing opens.
		/// </summary>
		async void ExhibitionClicked(object sender, EventArgs e)
		{
			MobileLogActionInsert("fairAndEvents");
			if (Settings.TwoLetterISOLanguage == "tr")
			{
				await Navigation.PushAsync(new FairAndActivitiesPage(), false);
			}
		}
		/// <summary>
		/// The same web page opens for every language.
		/// </summary>
		async void EtkinliklerClicked(object sender, EventArgs e)
		{
			MobileLogActionInsert("orderTurkey");
			await Navigation.PushAsync(new WebViewerPage("https://exportra.example/en/orderturkiye?m=1", ZalnoRa.Resources.AppResources.OrdersTurkey, false, false), false);
		}
		/// <summary>
		/// Both branches open the same address; only the page title changes with the language.
		/// </summary>
		async void BasvuruMerkeziClicked(object sender, EventArgs e)
		{
			MobileLogActionInsert("applicationcenter");
			if (Settings.TwoLetterISOLanguage == "tr")
			{
				await Navigation.PushAsync(new WebViewerPage("https://online.exportra.example/login", "İhracat Merkezi", false, false), false);
			}
			else
			{
				await Navigation.PushAsync(new WebViewerPage("https://online.exportra.example/login", "Online Operations", false, false), false);
			}
		}
		async void IhracatDestekleriClicked(object sender, EventArgs e)
		{
			MobileLogActionInsert("exportsupport");
			if (Settings.TwoLetterISOLanguage == "tr")
			{
				await Navigation.PushAsync(new IhracatDestekleriPage(), false);
			}
			else
			{
				await Navigation.PushAsync(new WebViewerPage("https://exportra.example/en/export", "Export", false, false), false);
			}
		}
		async void ResearchAndReportsClicked(object sender, EventArgs e)
		{
			MobileLogActionInsert("researchandreports");
			if (Settings.TwoLetterISOLanguage == "tr")
			{
				await Navigation.PushAsync(new ResearchAndReportsGroupPage(), false);
			}
			else
			{
				await Navigation.PushAsync(new WebViewerPage("https://exportra.example/en/press-room-global-evaluation", "Global Evaluation", false, false), false);
			}
		}
		async void MagazineClicked(object sender, EventArgs e)
		{
			MobileLogActionInsert("magazines");
			await Navigation.PushAsync(new MagazineGroupsPage(), false);
		}
		async void CompassClicked(object sender, EventArgs e)
		{
			MobileLogActionInsert("exportcompass");
			if (Settings.TwoLetterISOLanguage == "tr")
			{
				await Navigation.PushAsync(new WebViewerPage("https://pusula.exportra.example/", ZalnoRa.Resources.AppResources.ExportCompass, false, false), false);
			}
			else
			{
				await Navigation.PushAsync(new WebViewerPage("https://exportra.example/en/articles-chairman-turkish-economy-on-growth-trend", "Chairman", false, false), false);
			}
		}
		async void LiveChatClicked(object sender, EventArgs e)
		{
			await Navigation.PushAsync(new ContactUsPage(), false);
		}

		/// <summary>
		/// Only "en" gives English captions; any other value, including "tr" or an unset one, gives
		/// Turkish. A language that is neither therefore shows Turkish captions while the handlers
		/// above take their non-"tr" targets.
		/// </summary>
		public void MainPageGridNames()
		{
			if (Settings.TwoLetterISOLanguage == "en")
			{
				grid1Label.Text = "About Exportra";
				grid2Label.Text = "Fair and Events";
				grid3Label.Text = "Order Turkey";
				grid4Label.Text = "Our Activities";
				grid4Label.Text = "Online Operations";
				grid5Label.Text = "Export";
				grid6Label.Text = "Global Evaluation";
				grid7Label.Text = "Magazines";
				grid8Label.Text = "Chairman";
				grid9Label.Text = "Contact Us";
			}
			else
			{
				grid1Label.Text = "Duyurular";
				grid2Label.Text = "Fuar ve Etkinlikler";
				grid3Label.Text = "Order Türkiye";
				grid4Label.Text = "İhracat Merkezi";
				grid4Label.Text = "Online İşlemler";
				grid5Label.Text = "İhracat Destekleri";
				grid6Label.Text = "Araştırma Raporları";
				grid7Label.Text = "Dergilerimiz";
				grid8Label.Text = "İhracat Radarı";
				grid9Label.Text = "Bize Ulaşın";
			}
		}


		#endregion
	}
}
