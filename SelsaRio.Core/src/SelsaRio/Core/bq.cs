namespace SelsaRio.Core
{
    /// <summary>
    /// Reply of a controller action: success flag, data and message.
    /// </summary>
    public class bq<T1, T2, T3> : TResult<T1, T2, T3>
    {
        public bq(T1 status, T2 data, T3 message) : base(status, data, message) { }
    }
}
