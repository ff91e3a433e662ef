namespace SelsaRio.Logic
{
    /// <summary>
    /// Reply with success flag, data and message, plus the reason a step was closed (overreason).
    /// </summary>
    public class BaseEntityReason<TData, TMessage>
    {
        public bool status { get; set; }
        public TData data { get; set; }
        public TMessage message { get; set; }
        public string overreason { get; set; }
    }
}
