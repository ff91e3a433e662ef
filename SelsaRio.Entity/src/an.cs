namespace SelsaRio.Entity
{
    /// <summary>
    /// Reply of a logic call: success flag and data.
    /// </summary>
    public class an<T1, T2>
    {
        public an(T1 status, T2 data)
        {
            this.status = status;
            this.data = data;
        }

        public T1 status { get; set; }
        public T2 data { get; set; }
    }
}
