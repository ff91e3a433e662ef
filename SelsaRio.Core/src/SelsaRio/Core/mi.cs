/*
 * Holds one counter tile as thirteen separately typed values, set once by the constructor from its
 * arguments in order and later readable or replaceable through public properties.
 */
namespace SelsaRio.Core
{
    /// <summary>
    /// One desktop counter tile: key, shown flag, title, period text, period type, value, notes, colour and the links it opens.
    /// </summary>
    public class mi<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13>
    {
        /// <summary>
        /// Nothing is validated or converted, so a null or default argument is stored as given.
        /// Arguments are matched by position only, so two of the same type passed in swapped order
        /// compile without error and land under each other's names.
        /// </summary>
        public mi(T1 name, T2 show, T3 title, T4 date, T5 datetype, T6 count, T7 text, T8 member, T9 tip, T10 tb, T11 color, T12 url, T13 url2)
        {
            this.name = name;
            this.show = show;
            this.title = title;
            this.date = date;
            this.datetype = datetype;
            this.count = count;
            this.text = text;
            this.member = member;
            this.tip = tip;
            this.tb = tb;
            this.color = color;
            this.url = url;
            this.url2 = url2;
        }

        public T1 name { get; set; }
        public T2 show { get; set; }
        public T3 title { get; set; }
        public T4 date { get; set; }
        public T5 datetype { get; set; }
        public T6 count { get; set; }
        public T7 text { get; set; }
        public T8 member { get; set; }
        public T9 tip { get; set; }
        public T10 tb { get; set; }
        public T11 color { get; set; }
        public T12 url { get; set; }
        public T13 url2 { get; set; }
    }
}
