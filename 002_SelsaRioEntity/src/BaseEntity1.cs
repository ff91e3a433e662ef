namespace SelsaRio.Entity
{
    /// <summary>
    /// Result of an operation (status, data, message), as BaseEntity.
    /// </summary>
    public class BaseEntity1<TData, TMessage>
    {
        public bool status { get; set; }
        public TData data { get; set; }
        public TMessage message { get; set; }
    }
}
