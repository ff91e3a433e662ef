/*
 * Identifies the user on a shortlist detail record by numeric id plus English and Chinese names.
 */
namespace SelsaRio.Entity.Basic
{
    public class joborder_shortlist_detail_user
    {
        public string englishName
        {
            get;
            set;
        }

        public string chineseName
        {
            get;
            set;
        }

        public int id
        {
            get;
            set;
        }
    }
}
