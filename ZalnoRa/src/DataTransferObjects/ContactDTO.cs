/*
 * Wraps a list of ContactInfo entries in the shared response envelope. Result reports Success and
 * Errors alongside the contacts.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZalnoRa.DataTransferObjects
{
    public class ContactDTO
    {
        public ContactDTO()
        {

        }
    }

    public class ContactInfo
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Firm { get; set; }
        /// <summary>
        /// The related activity is held as a name, not an Id, so it can only be matched to
        /// ActivityInfo by comparing text.
        /// </summary>
        public string ActivityName { get; set; }
    }

    public class ContactResult
    {
        public bool Success { get; set; }

        public List<string> Errors { get; set; }

        public List<ContactInfo> Contacts { get; set; }
    }

    public class ContactResponse
    {
        public string Url { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public ContactResult Result { get; set; }
    }
}
