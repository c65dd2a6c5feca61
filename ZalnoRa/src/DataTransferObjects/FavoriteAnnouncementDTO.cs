/*
 * Groups two separate sets of shapes. FavoriteAnnouncmentDTO and its response add one announcement
 * to a device's favorites or remove it, and the outcome is reported only as Success and Errors.
 * The other types describe fair file status. FairFileStatusResponse returns one FairFileStatusList
 * with examiner contact details, dates, an amount and a list of MissingDocuments.
 * FileStatusResponse returns just a numeric status. FileStatusModel groups an IntegrationId, a tax
 * number, a pass code and a status id.
 */
namespace ZalnoRa.DataTransferObjects
{
    using System.Collections.Generic;

    /// <summary>
    /// Stores Favorite announcment information
    /// </summary>
    public class FavoriteAnnouncmentDTO
    {
        /// <summary>
        /// Unique device code 
        /// </summary>
        public string DeviceCode { get; set; }

        /// <summary>
        /// Unique message for user
        /// </summary>
        public int MessageId { get; set; }

        /// <summary>
        /// Specifies that this announcement is add to favorites or remove from favorites. True mean add to favorites
        /// </summary>
        public bool Status { get; set; }
    }

    /// <summary>
    /// Store the response of adding an announcement to or removing it from favorites
    /// </summary>
    public class FavoriteAnnouncmentResult
    {
        /// <summary>
        /// The result carries nothing besides the flag and the errors, so the caller gets no other
        /// information about the favorite state after the change.
        /// </summary>
        public bool Success { get; set; }
        public List<string> Errors { get; set; }

    }

    public class FavoriteAnnouncmentResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public FavoriteAnnouncmentResult Result { get; set; }
    }

    /// <summary>
    /// A single file's status, despite the list-like name. Every date and the DeservedTL amount are
    /// plain strings, so none of them is parsed or validated here.
    /// </summary>
    public class FairFileStatusList
    {

        public string PersonnelExaminedName { get; set; }

        public string PersonnelExaminedPhone { get; set; }

        public string PersonnelExaminedEmail { get; set; }

        public  string ExaminedDate { get; set; }

        public string FileStatusExplained { get; set; }

        public string ApplicationDate { get; set; }


        public string FairStartDate { get; set; }


        public string FairEndDate { get; set; }


        public string DeservedTL { get; set; }

        public string CityName { get; set; }
        public string CountryName { get; set; }
        public string TCMBRejectionDate { get; set; }

        public string Description { get; set; }
       

      

        public string InvalidInformDate { get; set; }

       

        public string InvalidCorrectionDate { get; set; }

        /// <summary>
        /// Null when the payload leaves it out, since nothing creates the list.
        /// </summary>
        public List<MissingDocuments> MissingDocuments { get; set; }
    }

    /// <summary>
    /// Has the same two fields as GovSupFileAbsenceList but is a separate type, so values of one
    /// can't be assigned to the other without copying.
    /// </summary>
    public class MissingDocuments
    {
        public string AbsenceName { get; set; }

        public string Notes { get; set; }
    }

    public class FairFileStatusResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public FairFileStatusResult Result { get; set; }
    }

    public class FairFileStatusResult
    {
        public bool Success { get; set; }

        public List<string> Errors { get; set; }

        /// <summary>
        /// Holds a single object, not a list, unlike FairFileResult.fairFileList.
        /// </summary>
        public FairFileStatusList fairFileStatus { get; set; }
    }





    public class FileStatusInfo
    {
        /// <summary>
        /// An int, so a status the payload leaves out reads as 0.
        /// </summary>
        public int FileStatus { get; set; }

    }

    public class FileStatusResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public FileStatusResult Result { get; set; }
    }


    public class FileStatusResult
    {
        public bool Success { get; set; }

        public List<string> Errors { get; set; }

        public FileStatusInfo Info { get; set; }
    }


    public class FileStatusModel
    {

        public int IntegrationId { get; set; }

        /// <summary>
        /// Named TaxNumberFirmApplied here but TaxNumberApplied in FairFileModel. Keys are matched
        /// by property name, so the two models write and read different keys.
        /// </summary>
        public string TaxNumberFirmApplied { get; set; }

        public string PassCode { get; set; }

        public int FairFileStatusId { get; set; }

    }
}
