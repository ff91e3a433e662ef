/*
 * Links a job order to one client contact. id is an int, clientContact starts null, and joborder
 * is held as a string rather than an int.
 */
namespace SelsaRio.Entity.Basic
{
    public class joborder_contact
    {
        public int id
        {
            get;
            set;
        }
        /// <summary>
        /// 客户联系人
        /// </summary>
        public joborder_clientContact clientContact
        {
            get;
            set;
        }
        public string joborder
        {
            get;
            set;
        }
    }
}
