/*
 * Describes a note category: code and value, Chinese and English labels, color, built-in flag,
 * sort order, an extra string, type and id.
 */
namespace SelsaRio.Entity.Basic
{
    public class note_category
    {
        public string code
        {
            get;
            set;
        }

        public string zh_CN
        {
            get;
            set;
        }

        public string color
        {
            get;
            set;
        }

        /// <summary>
        /// A plain bool that defaults to false, so a category counts as not built-in until set.
        /// </summary>
        public bool is_buildin
        {
            get;
            set;
        }

        public string value
        {
            get;
            set;
        }

        /// <summary>
        /// Defaults to 0; nothing here sorts by it.
        /// </summary>
        public int order
        {
            get;
            set;
        }

        public string ext
        {
            get;
            set;
        }

        public string en_US
        {
            get;
            set;
        }

        public string type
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
