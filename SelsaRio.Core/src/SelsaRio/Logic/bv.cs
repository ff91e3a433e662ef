namespace SelsaRio.Logic
{
    /// <summary>
    /// A list reply: page, total rows and the rows.
    /// </summary>
    public class bv<T1, T2, T3>
    {
        public bv(T1 page, T2 count, T3 data)
        {
            this.page = page;
            this.count = count;
            this.data = data;
        }

        public T1 page { get; set; }
        public T2 count { get; set; }
        public T3 data { get; set; }
    }
}
