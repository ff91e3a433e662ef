/*
 * One field name and its value, both strings, as held in note_note.items.
 */
namespace SelsaRio.Entity.Basic
{
    public class note_item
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
