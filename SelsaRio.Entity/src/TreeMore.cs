/*
 * Describes one node of a company-structure tree with its boss, counts and flags; children holds
 * nodes of the same type, so a whole chart nests under one root.
 */
using System.Collections.Generic;

namespace SelsaRio.Entity
{
    /// <summary>
    /// A company-structure tree node with the person data the organisation chart shows.
    /// </summary>
    public class TreeMore
    {
        /// <summary>
        /// id is a string while IDENTITY and parent_id are ints; the lists start null.
        /// </summary>
        public string id { get; set; }
        public int IDENTITY { get; set; }
        public string label { get; set; }
        public int parent_id { get; set; }
        public int companyid { get; set; }
        public int bossid { get; set; }
        public string bossname { get; set; }
        public string genderText { get; set; }
        public string note { get; set; }
        public int expanded { get; set; }
        public int highflag { get; set; }
        public int resumecnt { get; set; }
        public List<string> tags { get; set; }
        public List<string> exclude { get; set; }
        public List<TreeMore> children { get; set; }
    }
}
