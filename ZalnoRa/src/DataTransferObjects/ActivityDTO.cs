/*
 * Holds two shapes of activity list. ActivityResponse carries only Id and Name for each entry
 * through ActivityResult. ActivityObjectResponse carries full ActivityObject entries with a
 * description, dates and a pre-registration flag. ActivityObjectRequest holds the single date a
 * caller supplies.
 */
using System;
using System.Collections.Generic;

namespace ZalnoRa.DataTransferObjects
{
    public class ActivityObject
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Start and end dates are nullable, so an activity may come with either date absent.
        /// </summary>
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public bool IsPreRegistration { get; set; }
    }

    public class ActivityInfo
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    public class ActivityResult
    {
        public bool Success { get; set; }

        public List<string> Errors { get; set; }

        public List<ActivityInfo> Activities { get; set; }
    }

    public class ActivityObjectResult
    {
        public bool Success { get; set; }

        public List<string> Errors { get; set; }

        public List<ActivityObject> Activities { get; set; }
    }

    public class ActivityResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public ActivityResult Result { get; set; }
    }

    public class ActivityObjectResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public ActivityObjectResult Result { get; set; }
    }

    public class ActivityObjectRequest
    {
        /// <summary>
        /// Not nullable, so an instance whose date is never set holds DateTime.MinValue.
        /// </summary>
        public DateTime QueryDate { get; set; }
    }
}
