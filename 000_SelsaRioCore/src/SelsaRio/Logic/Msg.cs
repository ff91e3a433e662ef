namespace SelsaRio.Logic
{
    /// <summary>
    /// Reply of a logic call: success flag, data and message.
    /// </summary>
    public class Msg<T1, T2, T3>
    {
        public Msg(T1 status, T2 data, T3 message)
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
