namespace SelsaRio.Logic
{
    /// <summary>
    /// Reply of a logic call: success flag and message.
    /// </summary>
    public class bl<T1, T2>
    {
        public bl(T1 status, T2 message)
        {
            this.status = status;
            this.message = message;
        }

        public T1 status { get; set; }
        public T2 message { get; set; }
    }
}
