using System;

namespace SelsaRio.Entity.Query
{
    /// <summary>
    /// There is no constructor, so paginate_by is 0 unless the caller sets it.
    /// </summary>
    public class InvoiceQuery
    {

        public Int32 paginate_by { get; set; }
        public Int32 active__eq { get; set; }
        public Int32 jobsubmission__id__eq { get; set; }
    }
}
