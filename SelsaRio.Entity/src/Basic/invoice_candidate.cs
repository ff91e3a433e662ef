/*
 * Candidate on an invoice: integer id plus English and Chinese names.
 */
using System;

namespace SelsaRio.Entity.Basic
{
    public class invoice_candidate
    {
        public string englishName { get; set; }
        public string chineseName { get; set; }
        public Int32 id { get; set; }
    }
}
