/*
 * Models a mail message and its sender. mail_user carries names, id and email; mail_mail leaves
 * the attachment and candidate types to the caller through its two type parameters, and creates
 * its folder list and user up front.
 */
using System;
using System.Collections.Generic;

namespace SelsaRio.Entity.Basic
{
    public class mail_user
    {
        public string englishName { get; set; }
        public string chineseName { get; set; }
        public Int32 id { get; set; }
        public string email { get; set; }
    }

    /// <summary>
    /// m_attachment and m_candidate have no constraints, so attachment and candidate can be any
    /// type, e.g. a single mail_attachment or a list of them.
    /// </summary>
    public class mail_mail<m_attachment, m_candidate>
    {
        /// <summary>
        /// Creates an empty folder list and a blank user so callers can add folders or set user
        /// fields without a null check; attachment and candidate keep their type defaults.
        /// </summary>
        public mail_mail()
        {
            this.folders = new List<mail_folder>();
            this.user = new mail_user();
        }
        public string category { get; set; }
        /// <summary>
        /// A bool, so status is false when not set.
        /// </summary>
        public bool status { get; set; }
        public string dateAdded { get; set; }
        public m_attachment attachment { get; set; }
        public string to { get; set; }
        public string cc { get; set; }
        public string mbox { get; set; }
        public string external_type { get; set; }
        public Int32 jobsubmission { get; set; }
        public string message_id { get; set; }
        public string bcc { get; set; }
        public mail_user user { get; set; }
        public int template { get; set; }
        public string content { get; set; }
        public string _from { get; set; }
        public string from_email { get; set; }
        public Int32 external_id { get; set; }
        public Int32 id { get; set; }
        public string subject { get; set; }
        public string body { get; set; }
        public string date { get; set; }
        public m_candidate candidate { get; set; }
        public List<mail_folder> folders { get; set; }
    }
}
