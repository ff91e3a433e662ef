namespace SelsaRio.Core
{
    /// <summary>
    /// Reply of a controller action: success flag and message.
    /// </summary>
    public class d<T1, T2> : TResult<T1, T2>
    {
        public d(T1 status, T2 message) : base(status, message) { }
    }
}
