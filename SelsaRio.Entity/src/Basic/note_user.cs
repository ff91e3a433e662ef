/*
 * Identifies a note's author by numeric id plus English and Chinese names.
 */
namespace SelsaRio.Entity.Basic
{
    public class note_user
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
