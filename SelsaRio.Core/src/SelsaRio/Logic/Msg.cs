namespace SelsaRio.Logic
{
    /// <summary>
    /// Reply of a logic call: success flag, data and message.
    /// </summary>
    public class Msg<T1, T2, T3> : SelsaRio.Core.TResult<T1, T2, T3>
    {
        public Msg(T1 status, T2 data, T3 message) : base(status, data, message) { }
    }
}
