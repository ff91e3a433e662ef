/*
 * A mail folder reduced to an integer id and a name; mail_mail keeps a list of these.
 */
using System;

namespace SelsaRio.Entity.Basic
{
    public class mail_folder
    {
        public Int32 id { get; set; }
        public string name { get; set; }
    }
}
