namespace SelsaRio.Entity
{
    /// <summary>
    /// A reply that carries its data only.
    /// </summary>
    public class BaseEntity<TData>
    {
        public BaseEntity(TData data)
        {
            this.data = data;
        }

        public TData data { get; set; }
    }

    /// <summary>
    /// The usual reply of a logic call or action: success flag, data and message.
    /// </summary>
    public class BaseEntity<TData, TMessage>
    {
        public bool status { get; set; }
        public TData data { get; set; }
        public TMessage message { get; set; }
    }

    /// <summary>
    /// The same reply built in one go: flag, data and message.
    /// </summary>
    public class BaseEntity<TStatus, TData, TMessage> : SelsaRio.Core.TResult<TStatus, TData, TMessage>
    {
        public BaseEntity(TStatus status, TData data, TMessage message) : base(status, data, message) { }
    }
}
