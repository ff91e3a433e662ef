/*
 * Data classes for a cold-call company record and three small records it uses. coldcall_coldcall
 * holds names, industries, counts of related items, a parent_id, a list of shares and six ext
 * fields. It also refers to coldcall_city, coldcall_bd and coldcall_ext. The small classes repeat
 * the shapes of basic_addedBy, basic_industry and basic_share but are separate types, so values
 * have to be copied member by member when crossing between the two families.
 */
using System.Collections.Generic;

namespace SelsaRio.Entity.Basic
{
    public class coldcall_addedBy
    {
        public string englishName { get; set; }
        public string chineseName { get; set; }
        public int id { get; set; }
    }

    /// <summary>
    /// id is a string here but an int in basic_industry, so moving an id between the two needs
    /// parsing that fails on text that is not a number.
    /// </summary>
    public class coldcall_industry
    {
        public string id { get; set; }
        public string name { get; set; }
    }
    public class coldcall_share
    {
        public string type { get; set; }
        public int value { get; set; }
    }
    /// <summary>
    /// Holds its own counts, names and references with no logic; the three List and ext members are
    /// public fields created by initialisers, while share and the object references start null.
    /// </summary>
    public class coldcall_coldcall
    {
        public int attachment_count { get; set; }
        public List<string> folders = new List<string>();
        /// <summary>
        /// share is a list here, while basic_candidate holds a single basic_share.
        /// </summary>
        public List<coldcall_share> share { get; set; }
        public coldcall_ext ext5 = new coldcall_ext();
        public coldcall_ext ext4 = new coldcall_ext();
        public bool islimited { get; set; }
        public coldcall_ext ext3 = new coldcall_ext();
        public coldcall_ext ext2 = new coldcall_ext();
        /// <summary>
        /// industry1 and industry2 are flat strings beside the industry object, and nothing here
        /// keeps them in step.
        /// </summary>
        public string industry2 { get; set; }
        public string industry1 { get; set; }
        public coldcall_ext ext1 = new coldcall_ext();
        /// <summary>
        /// job_count is a string while the other counts are ints, and revenue_count is a float, so
        /// summing them needs a conversion first.
        /// </summary>
        public string job_count { get; set; }
        public coldcall_city city { get; set; }
        public int id { get; set; }
        /// <summary>
        /// parent_id is an int, so an unset parent reads as 0.
        /// </summary>
        public int parent_id { get; set; }
        public coldcall_ext ext6 = new coldcall_ext();
        public int contract_count { get; set; }
        public int targetcoldcall_count { get; set; }
        public int past_people_count { get; set; }
        public string type { get; set; }
        public coldcall_bd bd { get; set; }
        public string dateAdded { get; set; }
        public int activity_count { get; set; }
        public coldcall_addedBy addedBy { get; set; }
        public string name2 { get; set; }
        public string name1 { get; set; }
        public string verifystatus { get; set; }
        public string name { get; set; }
        public int todo_count { get; set; }
        public float revenue_count { get; set; }
        public coldcall_industry industry { get; set; }
        public string lastUpdateDate { get; set; }
        public int people_count { get; set; }
        /// <summary>
        /// customFolder is a string here but an int in the candidate classes.
        /// </summary>
        public string customFolder { get; set; }
        public int invoice_count { get; set; }
    }
}
