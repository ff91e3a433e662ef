namespace SelsaRio.Logic
{
    /// <summary>
    /// One share target of a folder: kind (people/team) and its id.
    /// </summary>
    public class Pair<T1, T2>
    {
        public Pair(T1 type, T2 id)
        {
            this.type = type;
            this.id = id;
        }

        public T1 type { get; set; }
        public T2 id { get; set; }
    }
}
