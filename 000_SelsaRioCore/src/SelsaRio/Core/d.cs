namespace SelsaRio.Core
{
    /// <summary>
    /// Reply of a controller action: success flag and message.
    /// </summary>
    public class d<T1, T2>
    {
        public d(T1 status, T2 message)
        {
            this.status = status;
            this.message = message;
        }

        public T1 status { get; set; }
        public T2 message { get; set; }
    }
}
