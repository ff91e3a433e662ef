/*
 * One note with its status, category, author, target, item list and links to a job submission or
 * an external record.
 */
using System.Collections.Generic;
 
namespace SelsaRio.Entity.Basic
{
    public class note_note
    {

        /// <summary>
        /// Only target gets an object here; status, user, category and items stay null until set.
        /// </summary>
        public note_note() {
            target = new noet_target();
        
        }

        public Option status
        {
            get;
            set;
        }

        public string dateAdded
        {
            get;
            set;
        }

        public note_user user
        {
            get;
            set;
        }

        public string date
        {
            get;
            set;
        }

        public int id
        {
            get;
            set;
        }

        public note_category category
        {
            get;
            set;
        }

        public bool is_deleted
        {
            get;
            set;
        }

        public noet_target target
        {
            get;
            set;
        }

        public List<note_item> items
        {
            get;
            set;
        }
        /// <summary>
        /// jobsubmission is a string while external_id is an int.
        /// </summary>
        public string jobsubmission { get; set; }

        public int external_id
        {
            get;
            set;
        }
        public string external_type { get; set; }
    }
}
