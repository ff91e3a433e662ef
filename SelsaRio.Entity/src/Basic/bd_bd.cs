/*
 * Carries one record of id and text fields plus folders, a public field that starts as an empty
 * list, so it is never null on a new instance.
 */
using System.Collections.Generic;

namespace SelsaRio.Entity.Basic
{
    public class bd_bd
    {
        public int id { get; set; }
        public string source { get; set; }
        public string note { get; set; }
        public string bdDate { get; set; }
        public string username { get; set; }
        public string company { get; set; }
        public int rid { get; set; }
        public string status { get; set; }
        public List<string> folders = new List<string>();
    }
}
