/*
 * Job order on an invoice, reduced to its integer id and job title.
 */
using System;

namespace SelsaRio.Entity.Basic
{
    public class invoice_joborder
    {
        public string jobTitle { get; set; }
        public Int32 id { get; set; }
    }
}
