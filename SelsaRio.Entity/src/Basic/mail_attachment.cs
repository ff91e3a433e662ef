/*
 * One mail attachment: integer id, extension, and name and uuidname as two separate strings.
 */
using System;

namespace SelsaRio.Entity.Basic
{
    public class mail_attachment
    {
        public Int32 id { get; set; }
        public string ext { get; set; }
        public string name { get; set; }
        public string uuidname { get; set; }
    }
}
