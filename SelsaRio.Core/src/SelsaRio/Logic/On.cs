namespace SelsaRio.Logic
{
    /// <summary>
    /// A share target without id (everyone).
    /// </summary>
    public class On<T1>
    {
        public On(T1 type)
        {
            this.type = type;
        }

        public T1 type { get; set; }
    }
}
