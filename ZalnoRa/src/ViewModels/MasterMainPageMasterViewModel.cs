/*
 * Builds the side-menu item list once, in the constructor, choosing between two hard-coded arrays
 * by the current two-letter language setting. Each item pairs a localized title with an icon name
 * and a target page type. Most items also carry an activity log name. The MenuItems setter stores
 * the collection and passes "MenuItems" to OnPropertyChanged.
 */
using System.Collections.ObjectModel;
using ZalnoRa.ObjectClasses;

namespace ZalnoRa.ViewModels
{
    public class MasterMainPageMasterViewModel : BaseViewModel
    {
        /// <summary>
        /// MenuItems is null until the constructor runs. Replacing the collection notifies, while
        /// edits inside it rely on ObservableCollection events.
        /// </summary>
        private ObservableCollection<MasterMainPageMenuItem> menuItems;
        public ObservableCollection<MasterMainPageMenuItem> MenuItems
        {
            get { return menuItems; }
            set
            {
                menuItems = value;
                OnPropertyChanged("MenuItems");
            }
        }

        /// <summary>
        /// Titles are read from Resources.AppResources only here. A later language change therefore
        /// leaves this list as it is unless a new view model is created.
        /// </summary>
        public MasterMainPageMasterViewModel()
        {

            // The comparison is an exact, case-sensitive string match. Only "tr" selects the first
            // list; "TR", null or any other value falls through to the second.
            if (Utils.Settings.TwoLetterISOLanguage == "tr")
            {

                // This array holds eleven items, and the collection keeps them in this order. Id
                // values do not follow that order and are not all distinct: ExporterGroups and
                // MyPhotos both use 3. MyPhotos, Settings and Wizard set no ActivityLogSystemName.
                MenuItems = new ObservableCollection<MasterMainPageMenuItem>(new[]
                {
                    new MasterMainPageMenuItem() {Id = 0, Title = Resources.AppResources.HomePage, Icon="anasayfa.png", TargetType = typeof(Pages.MainPage), ActivityLogSystemName="mainpage"},
                    new MasterMainPageMenuItem() {Id = 3, Title = Resources.AppResources.ExporterGroups, Icon="office_block.png", TargetType = typeof(Pages.IhracatciBirlikleriPage), ActivityLogSystemName="exportergroups"},
                    new MasterMainPageMenuItem() {Id = 1, Title = Resources.AppResources.Profile, Icon="profile.png", TargetType = typeof(Pages.ProfilePage), ActivityLogSystemName="profile"},
                    new MasterMainPageMenuItem() {Id = 2, Title = Resources.AppResources.Favorites, Icon="favoriler.png", TargetType = typeof(Pages.FavoritesPage), ActivityLogSystemName="favorites"},
                    new MasterMainPageMenuItem() {Id = 3, Title = Resources.AppResources.MyPhotos, Icon="photos.png", TargetType = typeof(Pages.MyPhotosPopupPage)},
                    new MasterMainPageMenuItem() {Id = 7, Title = Resources.AppResources.FrequentQuestions, Icon="question.png", TargetType = typeof(Pages.SikcaSorulanSorularPage), ActivityLogSystemName="faq"},
                    new MasterMainPageMenuItem() {Id = 4, Title = Resources.AppResources.Settings, Icon="ayarlarim.png", TargetType = typeof(Pages.NotificationSettingsPage)},
                    new MasterMainPageMenuItem() {Id = 5, Title = Resources.AppResources.Wizard, Icon="information.png", TargetType = typeof(Pages.Wizard)},
                    new MasterMainPageMenuItem() {Id = 9, Title = Resources.AppResources.SearchInApp, Icon="arama", TargetType = typeof(Pages.SearchInAppPage), ActivityLogSystemName="searchinapp"},
                    new MasterMainPageMenuItem() {Id = 6, Title = Resources.AppResources.Contact, Icon="iletisim.png", TargetType = typeof(Pages.CommunicationPage), ActivityLogSystemName="contact"},
                    new MasterMainPageMenuItem() {Id = 10, Title = Resources.AppResources.SearchMember, Icon="arama", TargetType = typeof(Pages.SearchMemberPage), ActivityLogSystemName="searchMember"}
                });
            }
            else
            {
                // This array holds ten items: the same entries in the same order as the "tr" list,
                // minus FrequentQuestions with Id 7. Keep both arrays in step when adding,
                // removing or reordering entries.
                MenuItems = new ObservableCollection<MasterMainPageMenuItem>(new[]
                {
                    new MasterMainPageMenuItem() {Id = 0, Title = Resources.AppResources.HomePage, Icon="anasayfa.png", TargetType = typeof(Pages.MainPage), ActivityLogSystemName="mainpage"},
                    new MasterMainPageMenuItem() {Id = 3, Title = Resources.AppResources.ExporterGroups, Icon="office_block.png", TargetType = typeof(Pages.IhracatciBirlikleriPage), ActivityLogSystemName="exportergroups"},
                    new MasterMainPageMenuItem() {Id = 1, Title = Resources.AppResources.Profile, Icon="profile.png", TargetType = typeof(Pages.ProfilePage), ActivityLogSystemName="profile"},
                    new MasterMainPageMenuItem() {Id = 2, Title = Resources.AppResources.Favorites, Icon="favoriler.png", TargetType = typeof(Pages.FavoritesPage), ActivityLogSystemName="favorites"},
                    new MasterMainPageMenuItem() {Id = 3, Title = Resources.AppResources.MyPhotos, Icon="photos.png", TargetType = typeof(Pages.MyPhotosPopupPage)},
                    new MasterMainPageMenuItem() {Id = 4, Title = Resources.AppResources.Settings, Icon="ayarlarim.png", TargetType = typeof(Pages.NotificationSettingsPage)},
                    new MasterMainPageMenuItem() {Id = 5, Title = Resources.AppResources.Wizard, Icon="information.png", TargetType = typeof(Pages.Wizard)},
                    new MasterMainPageMenuItem() {Id = 9, Title = Resources.AppResources.SearchInApp, Icon="arama", TargetType = typeof(Pages.SearchInAppPage), ActivityLogSystemName="searchinapp"},
                    new MasterMainPageMenuItem() {Id = 6, Title = Resources.AppResources.Contact, Icon="iletisim.png", TargetType = typeof(Pages.CommunicationPage), ActivityLogSystemName="contact"},
                    new MasterMainPageMenuItem() {Id = 10, Title = Resources.AppResources.SearchMember, Icon="arama", TargetType = typeof(Pages.SearchMemberPage), ActivityLogSystemName="searchMember"}
                });
            }
        }
    }
}
