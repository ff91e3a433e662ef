namespace SelsaRio.Entity
{
    /// <summary>
    /// Result of an operation as the pages read it: status, the data, a message.
    /// </summary>
    public class BaseEntity<TData, TMessage>
    {
        public bool status { get; set; }
        public TData data { get; set; }
        public TMessage message { get; set; }
    }

    public class BaseEntity<TStatus, TData, TMessage>
    {
        public BaseEntity(TStatus status, TData data, TMessage message)
        {
            this.status = status;
            this.data = data;
            this.message = message;
        }
        public TStatus status { get; set; }
        public TData data { get; set; }
        public TMessage message { get; set; }
    }
}
