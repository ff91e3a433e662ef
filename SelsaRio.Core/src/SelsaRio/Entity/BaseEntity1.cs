namespace SelsaRio.Entity
{
    /// <summary>
    /// Reply with success flag, data and message (the shape of BaseEntity).
    /// </summary>
    public class BaseEntity1<TData, TMessage>
    {
        public bool status { get; set; }
        public TData data { get; set; }
        public TMessage message { get; set; }
    }
}
