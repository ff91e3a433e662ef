/*
 * One field name and its value, both strings, as listed in joborder_shortlist_detail_Note.items.
 */
namespace SelsaRio.Entity.Basic
{
    public class joborder_shortlist_detail_Note_item
    {
        public string field
        {
            get;
            set;
        }

        public string value
        {
            get;
            set;
        }
    }
}
