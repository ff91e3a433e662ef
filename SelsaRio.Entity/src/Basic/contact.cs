/*
 * Defines Basic_Contact, a flat record of many scalar properties, and two id/name holders it
 * nests. Basic_Contact_Entity has an int id and backs title, while Basic_Contact_EntityString has
 * a string id and backs team. No property is validated; values are stored exactly as assigned.
 */
using System;

namespace SelsaRio.Entity.Basic
{
    public class Basic_Contact_Entity
    {
        public int id { get; set; }
        public string name { get; set; }
    }

    public class Basic_Contact_EntityString
    {
        public string id { get; set; }
        public string name { get; set; }
    }

    public class Basic_Contact
    {
        /// <summary>
        /// Creating title and team here means a new contact can have title.id or team.name set
        /// straight away, without first allocating the nested objects. Any other reference-typed
        /// property, including every string, starts null.
        /// </summary>
        public Basic_Contact()
        {
            this.title = new Basic_Contact_Entity();
            this.team = new Basic_Contact_EntityString();
        }

        public string revenueReportView { get; set; }
        public int uid { get; set; }
        public bool revenueHide { get; set; }
        public string annualTarget { get; set; }
        public bool isleader { get; set; }
        public string email_login_name { get; set; }
        public int id { get; set; }
        /// <summary>
        /// joinInDate and firstLogin are non-nullable DateTime, so when never assigned they hold
        /// DateTime.MinValue. By contrast dateOfBirth, onboardDate and leaveDate are kept as
        /// strings, so nothing here parses or checks them as dates.
        /// </summary>
        public DateTime joinInDate { get; set; }
        public Basic_Contact_Entity title { get; set; }
        public string dateOfBirth { get; set; }
        public DateTime firstLogin { get; set; }
        public string role { get; set; }
        public string englishName { get; set; }
        public string email { get; set; }
        public string status { get; set; }
        public int fax { get; set; }
        public int twostepenable { get; set; }
        public string chineseName { get; set; }
        public string lang { get; set; }
        public string mobile { get; set; }
        public string gender { get; set; }
        public string officeTel { get; set; }
        public bool email_error { get; set; }
        /// <summary>
        /// team's id is text, unlike title's int id, because it uses the string-id holder; a
        /// separate plain string property, team1, exists alongside this object.
        /// </summary>
        public Basic_Contact_EntityString team { get; set; }
        public string kpiReportView { get; set; }
        public string listview { get; set; }
        public bool kpiHide { get; set; }
        public string CQQ { get; set; }
        public string type { get; set; }
        public string CName { get; set; }
        public string CDuty { get; set; }
        public string CMobile { get; set; }
        public string CEmail { get; set; }
        public string CPhone { get; set; }
        public string CSex { get; set; }
        public string team1 { get; set; }
        public string DeptName { get; set; }
        public string company { get; set; }
        public string cpw { get; set; }
        public string onboardDate { get; set; }
        public string leaveDate { get; set; }
        /// <summary>
        /// attachment_count, note_count and target are ints that read 0 when unassigned, just as
        /// the bool members read false.
        /// </summary>
        public int attachment_count { get; set; }
        public int note_count { get; set; }
        public int target { get; set; }
        public string phoneport { get; set; }
        public string estimatePerson { get; set; }
        public string estimatePersonText { get; set; }
        public string url { get; set; }
        public string industrybm { set; get; }
        public string industrymc { set; get; }
        public string functionbm { set; get; }
        public string functionmc { set; get; }
        public string ip { set; get; }
        public string phoneclass { set; get; }
        public string computerport { set; get; }
    }
}
