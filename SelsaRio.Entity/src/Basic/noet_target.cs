/*
 * Holds the target a note points to: its ids, several name forms, industry values, six ext strings
 * and audit fields.
 */
namespace SelsaRio.Entity.Basic
{
    public class noet_target
    {

        /// <summary>
        /// bd, city, industry and addedBy are ints, while industry1 and industry2 are strings.
        /// </summary>
        public int bd { get; set; }
        public int city { get; set; }
        public string ext5 { get; set; }
        public string ext4 { get; set; }
        public string ext3 { get; set; }
        public string name { get; set; }
        public string ext1 { get; set; }
        public string verifystatus { get; set; }
        public int industry { get; set; }
        public string lastUpdateDate { get; set; }
        public int addedBy { get; set; }
        public string industry2 { get; set; }
        /// <summary>
        /// parent_id is a string while id is an int, so matching a parent to its id needs a
        /// conversion.
        /// </summary>
        public string parent_id { get; set; }
        public string dateAdded { get; set; }
        public string name2 { get; set; }
        public string ext6 { get; set; }
        public string name1 { get; set; }
        public string type { get; set; }
        public int id { get; set; }
        public string industry1 { get; set; }
        public string ext2 { get; set; }
        public string englishName { get; set; }
        public string chineseName { get; set; }
    }
}
