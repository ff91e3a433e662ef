/*
 * Holds a compact job order entry with shortlist and target-company flags. function, city and
 * addedBy are plain int ids rather than objects, client is a joborder_client, and ext1 through
 * ext6 are joborder_ext slots. All members are settable properties without initializers, so every
 * object member starts null and both flags start false.
 */
namespace SelsaRio.Entity.Basic
{
    /// <summary>
    /// 自己的Jborder
    /// </summary>
    public class joborder_livejobs
    {
        public int function
        {
            get;
            set;
        }
        public int city
        {
            get;
            set;
        }
        /// <summary>
        /// These ext slots have no initializer, unlike the ext fields on joborder_joborder, so each
        /// must be checked for null before field or value is read.
        /// </summary>
        public joborder_ext ext5
        {
            get;
            set;
        }
        public joborder_ext ext4
        {
            get;
            set;
        }
        public joborder_ext ext3
        {
            get;
            set;
        }
        public joborder_ext ext2
        {
            get;
            set;
        }
        public joborder_ext ext1
        {
            get;
            set;
        }
        public joborder_ext ext6
        {
            get;
            set;
        }

        public string jobTitle
        {
            get;
            set;
        }
        /// <summary>
        /// 是否在我的shortlist中
        /// </summary>
        public bool inshortlist
        {
            get;
            set;
        }
        public string jobStatus
        {
            get;
            set;
        }
        public string lastUpdateDate
        {
            get;
            set;
        }
        public string priority
        {
            get;
            set;
        }
        public int totalCount
        {
            get;
            set;
        }
        public joborder_client client
        {
            get;
            set;
        }
        public int addedBy
        {
            get;
            set;
        }
        /// <summary>
        /// intargetcompany and inshortlist are independent bools, and nothing here ties either one
        /// to a stored list.
        /// </summary>
        public bool intargetcompany
        {
            get;
            set;
        }
        public int id
        {
            get;
            set;
        }
        public string dateAdded
        {
            get;
            set;
        }
    }
}
