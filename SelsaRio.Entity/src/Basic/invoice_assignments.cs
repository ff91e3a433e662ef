/*
 * Models one invoice assignment: revenue and type as strings, integer ids for itself and its
 * invoice, and a nested user with English and Chinese names.
 */
using System;

namespace SelsaRio.Entity.Basic
{
    public class invoice_assignments_user
    {
        public string englishName { get; set; }
        public string chineseName { get; set; }
        public Int32 id { get; set; }
    }
    public class invoice_assignments
    {
        public string revenue { get; set; }
        public string type { get; set; }
        public Int32 id { get; set; }
        /// <summary>
        /// The invoice is held only by its integer id, not as an object.
        /// </summary>
        public Int32 invoice { get; set; }
        public invoice_assignments_user user { get; set; }
    }
}
