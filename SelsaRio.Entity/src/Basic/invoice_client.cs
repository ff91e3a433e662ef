/*
 * Client on an invoice: an integer id plus three separate name strings, name, name1 and name2.
 */
using System;

namespace SelsaRio.Entity.Basic
{
    public class invoice_client
    {
        public string name1 { get; set; }
        public string name2 { get; set; }
        public Int32 id { get; set; }
        public string name { get; set; }
    }
}
