namespace SelsaRio.Logic
{
    /// <summary>
    /// One share target of a folder: kind (people/team) and its id.
    /// </summary>
    public class iv<T1, T2> : Pair<T1, T2>
    {
        public iv(T1 type, T2 id) : base(type, id) { }
    }
}
