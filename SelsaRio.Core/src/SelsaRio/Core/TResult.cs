namespace SelsaRio.Core
{
    /// <summary>
    /// Reply of a logic call: success flag and message.
    /// </summary>
    public class TResult<T1, T2>
    {
        public TResult(T1 status, T2 message)
        {
            this.status = status;
            this.message = message;
        }

        public T1 status { get; set; }
        public T2 message { get; set; }
    }

    /// <summary>
    /// Reply of a logic call: success flag, data and message.
    /// </summary>
    public class TResult<T1, T2, T3>
    {
        public TResult(T1 status, T2 data, T3 message)
        {
            this.status = status;
            this.data = data;
            this.message = message;
        }

        public T1 status { get; set; }
        public T2 data { get; set; }
        public T3 message { get; set; }
    }
}
