namespace SelsaRio.Logic
{
    /// <summary>
    /// Reply of a logic call: success flag and message.
    /// </summary>
    public class bl<T1, T2> : SelsaRio.Core.TResult<T1, T2>
    {
        public bl(T1 status, T2 message) : base(status, message) { }
    }
}
