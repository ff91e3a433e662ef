namespace SelsaRio.Logic
{
    /// <summary>
    /// Reply of a logic call: success flag, data and message.
    /// </summary>
    public class c<T1, T2, T3> : SelsaRio.Core.TResult<T1, T2, T3>
    {
        public c(T1 status, T2 data, T3 message) : base(status, data, message) { }
    }

    /// <summary>
    /// One page of a list: success flag, page number, total rows, the rows and the number of pages.
    /// </summary>
    public class c<T1, T2, T3, T4, T5>
    {
        public c(T1 status, T2 page, T3 count, T4 data, T5 pages)
        {
            this.status = status;
            this.page = page;
            this.count = count;
            this.data = data;
            this.pages = pages;
        }

        public T1 status { get; set; }
        public T2 page { get; set; }
        public T3 count { get; set; }
        public T4 data { get; set; }
        public T5 pages { get; set; }
    }
}
