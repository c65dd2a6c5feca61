/*
 * Loads production categories from a DirectoryService as soon as it is constructed. It exposes
 * them for binding along with a subcategory list, two filter labels and a tap command. The load
 * starts without waiting, so ItemsCategory stays null until the service call completes and the
 * setter notifies.
 */
namespace ZalnoRa.ViewModels
{
    using System.Collections.Generic;
    using ZalnoRa.DataTransferObjects;
    using ZalnoRa.ServiceClients;
    using Xamarin.Forms;

    public class ZalbeLiaFilterViewModel : BaseViewModel
    {
        private DirectoryService _service = null;

        List<PCategoryInfo> itemsCategory;
        List<PCategoryInfo> itemsSubCategory;
        bool isBusy;

        string filterOneType;
        string filterOneText;
        string filterTwoType;
        string filterTwoText;

        private Command tapCategoryCommand;
        public const string TapCategoryCommandPropertyName = "TapCategoryCommand";       

        /// <summary>
        /// GetCategories is async void, so the constructor returns before the fetch ends. Any
        /// exception from the service call is not surfaced to the code that created this object.
        /// </summary>
        public ZalbeLiaFilterViewModel()
        {
            _service = new DirectoryService();
            GetCategories();
        }

        public List<PCategoryInfo> ItemsCategory
        {
            get { return itemsCategory; }
            set
            {
                itemsCategory = value;
                OnPropertyChanged("ItemsCategory");
            }
        }


        public List<PCategoryInfo> ItemsSubCategory
        {
            get { return itemsSubCategory; }
            set
            {
                itemsSubCategory = value;
                OnPropertyChanged("ItemsSubCategory");
            }
        }

        /// <summary>
        /// Setting IsBusy only stores the value; it does not call OnPropertyChanged.
        /// </summary>
        public bool IsBusy
        {
            get { return isBusy; }
            set { isBusy = value; }
        }

        /// <summary>
        /// Setting the type also notifies FilterOneText, because that getter is derived from
        /// FilterOneType. FilterTwoType does the same for FilterTwoText.
        /// </summary>
        public string FilterOneType
        {
            get { return filterOneType; }
            set
            {
                filterOneType = value;
                OnPropertyChanged("FilterOneType");
                OnPropertyChanged("FilterOneText");
            }
        }

        public string FilterOneText
        {
            // string.Format turns a null type into an empty string, so an unset filter shows ""
            // rather than null.
            get { return string.Format("{0}", FilterOneType); }
        }

        public string FilterTwoType
        {
            get { return filterTwoType; }
            set
            {
                filterTwoType = value;
                OnPropertyChanged("FilterTwoType");
                OnPropertyChanged("FilterTwoText");
            }
        }

        public string FilterTwoText
        {
            get { return string.Format("{0}", FilterTwoType); }
        }

        public Command TapCategoryCommand
        {
            get
            {
                // The command is created on first read and cached in the field. Its parameter is
                // typed as PCategoryInfo and is passed to FilterCategory, which is awaited.
                return tapCategoryCommand ?? (tapCategoryCommand = new Command<PCategoryInfo>(async (category) => await FilterCategory(category)));
            }
        }

        public async System.Threading.Tasks.Task FilterCategory(PCategoryInfo category)
        {
            
        }

        public async void GetCategories()
        {
            // The fetched list is assigned to ItemsCategory, which raises the "ItemsCategory"
            // notification.
            var categoryResult = await _service.GetProductionCategories();

            if (categoryResult.Count >= 0)
            {
                ItemsCategory = categoryResult;
            }
        }
    }
}
