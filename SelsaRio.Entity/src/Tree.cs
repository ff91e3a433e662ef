using System.Collections.Generic;

namespace SelsaRio.Entity
{
    /// <summary>
    /// A node of a tree picker (city, industry, company structure); children hold the sub nodes.
    /// </summary>
    public class Tree
    {
        public string id { get; set; }
        public string label { get; set; }
        public int parent_id { get; set; }
        public int count { get; set; }
        public int colorder { get; set; }
        public int companyid { get; set; }
        public string bossname { get; set; }
        public List<Tree> children { get; set; }
    }
}
