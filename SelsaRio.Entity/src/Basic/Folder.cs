/*
 * Describes a folder tree node that nests children of its own type and points upward through an
 * integer parent_id. Its user is a folder_user whose id is a string.
 */
using System.Collections.Generic;

namespace SelsaRio.Entity.Basic
{
    public class folder_user
    {
        public string englishName { get; set; }
        public string chineseName { get; set; }
        public string id { get; set; }
    }

    public class folder_folder
    {
        public int count { get; set; }
        /// <summary>
        /// There is no initializer, so children is null until assigned.
        /// </summary>
        public List<folder_folder> children { get; set; }
        public string dateAdded { get; set; }
        public string name { get; set; }
        public string permission { get; set; }
        public string share { get; set; }
        public int id { get; set; }
        public int parent_id { get; set; }
        public folder_user user { get; set; }
        public string external_type { get; set; }
        public string label { get; set; }
        public int order { get; set; }
    }
}
