namespace SelsaRio.Logic
{
    /// <summary>
    /// A share target without id (everyone).
    /// </summary>
    public class iw<T1>
    {
        public iw(T1 type)
        {
            this.type = type;
        }

        public T1 type { get; set; }
    }
}
