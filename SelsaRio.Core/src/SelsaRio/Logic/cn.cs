namespace SelsaRio.Logic
{
    /// <summary>
    /// A count in a reply (e.g. the notes a record now has).
    /// </summary>
    public class cn<T1>
    {
        public cn(T1 count)
        {
            this.count = count;
        }

        public T1 count { get; set; }
    }
}
