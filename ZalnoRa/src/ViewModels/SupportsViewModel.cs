/*
 * Holds lists of fair names, fair files and their statuses, missing documents, support types,
 * rental units and applications. None of them is created here, so each property is null until
 * assigned. Each is a plain List, so only assigning a whole new list goes through a setter that
 * calls OnPropertyChanged. Adding or removing items in place raises no notification.
 */
namespace ZalnoRa.ViewModels
{
    using System.Collections.Generic;
    using ZalnoRa.DataTransferObjects;

    public class SupportsViewModel : BaseViewModel
    {
        /// <summary>
        /// The first three backing members are plain fields, and the rest below are private
        /// auto-properties. Writing either kind directly skips notification.
        /// </summary>
        List<string> fairList;
        List<string> fairFileList;
        List<FairFileStatusList> fairFileStatus;

        public List<string> FairList
        {
            get { return fairList; }
            set
            {
                fairList = value;                
                OnPropertyChanged("FairList");
            }
        }

        public List<string> FairFileList
        {
            get { return fairFileList; }
            set
            {
                fairFileList = value;
                OnPropertyChanged("FairFileList");
            }
        }

        public List<FairFileStatusList> FairFileStatus
        {
            get { return fairFileStatus; }
            set
            {
                fairFileStatus = value;
                OnPropertyChanged("FairFileStatus");
            }
        }

        List<MissingDocuments> missingList { get; set; }
        public List<MissingDocuments> MissingList
        {
            get { return missingList; }
            set
            {
                missingList = value;
                OnPropertyChanged("MissingList");
            }
        }

        /// <summary>
        /// SupportTypes holds SupportTypeModel id and name pairs, while SupportTypesGov holds
        /// SupportTypeList items. The two are separate lists with separate notifications.
        /// </summary>
        List<SupportTypeModel> supportTypes { get; set; }
        public List<SupportTypeModel> SupportTypes
        {
            get { return supportTypes; }
            set
            {
                supportTypes = value;
                OnPropertyChanged("SupportTypes");
            }
        }

        List<SupportTypeList> supportTypesGov { get; set; }
        public List<SupportTypeList> SupportTypesGov
        {
            get { return supportTypesGov; }
            set
            {
                supportTypesGov = value;
                OnPropertyChanged("SupportTypesGov");
            }
        }

        List<UnitModel> rentUnits { get; set; }
        public List<UnitModel> RentUnits
        {
            get { return rentUnits; }
            set
            {
                rentUnits = value;
                OnPropertyChanged("RentUnits");
            }
        }

        /// <summary>
        /// RentApplications and SupApplications hold plain strings rather than model objects.
        /// </summary>
        List<string> rentApplications { get; set; }
        public List<string> RentApplications
        {
            get { return rentApplications; }
            set
            {
                rentApplications = value;
                OnPropertyChanged("RentApplications");
            }
        }

        List<string> supApplications { get; set; }
        public List<string> SupApplications
        {
            get { return supApplications; }
            set
            {
                supApplications = value;
                OnPropertyChanged("SupApplications");
            }
        }

        /// <summary>
        /// In type positions the name MissingModel refers to the class, not to this property. Each
        /// element carries one string property.
        /// </summary>
        List<MissingModel> missingModel { get; set; }
        public List<MissingModel> MissingModel
        {
            get { return missingModel; }
            set
            {
                missingModel = value;
                OnPropertyChanged("MissingModel");
            }
        }
    }
}
