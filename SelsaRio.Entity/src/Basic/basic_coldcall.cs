/*
 * Carries one cold-call résumé as the list shows it, with nested objects for options, location,
 * status, company, owner and the user who added it. Only company, owner, addedBy and the folders
 * list exist from construction; every other reference member stays null until set.
 */
using System.Collections.Generic;

namespace SelsaRio.Entity.Basic
{
    /// <summary>
    /// A cold-call résumé as the cold-call list shows it; the constructor sets owner, addedBy and company.
    /// </summary>
    public class basic_coldcall
    {
        /// <summary>
        /// Creating owner, addedBy and company here means their members can be set on a new row
        /// without a null check first.
        /// </summary>
        public basic_coldcall()
        {
            owner = new basic_owner();
            addedBy = new basic_addedBy();
            company = new basic_company();
        }
        public int id { get; set; }
        public string type { get; set; }
        public string chineseName { get; set; }
        public string englishName { get; set; }
        public string title { get; set; }
        public bool gender { get; set; }
        public string dateOfBirth { get; set; }
        public string mobile { get; set; }
        public string email { get; set; }
        public string email1 { get; set; }
        public int annualSalary { get; set; }
        public string f3 { get; set; }
        /// <summary>
        /// education and english_level are typed object, so they hold whatever is assigned, a code
        /// or an option object alike.
        /// </summary>
        public object education { get; set; }
        public object english_level { get; set; }
        public Option industry { get; set; }
        public Option function { get; set; }
        public basic_location location { get; set; }
        public basic_status status { get; set; }
        public basic_current current { get; set; }
        public basic_company company { get; set; }
        public basic_owner owner { get; set; }
        public basic_addedBy addedBy { get; set; }
        public List<basic_experiences> experiences { get; set; }
        /// <summary>
        /// folders is a public field, not a property, and starts as an empty list rather than null.
        /// </summary>
        public List<string> folders = new List<string>();
        public List<string> tags { get; set; }
        public string dateAdded { get; set; }
        public string lastUpdate { get; set; }
        public string lastNote { get; set; }
        public int attachment_count { get; set; }
        public int email_count { get; set; }
        public int experience_count { get; set; }
        public int note_count { get; set; }
        public int shortlist_count { get; set; }
        public int todo_count { get; set; }
    }
}
