/*
 * Holds one extra form field as eleven separately typed values: the constructor copies each
 * argument into the property of the same name, with no checks or conversion.
 */
namespace SelsaRio.Core
{
    /// <summary>
    /// One extra form field the add/edit pages show (names as dataController.fields describes them).
    /// </summary>
    public class fl<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11>
    {
        /// <summary>
        /// Arguments are matched by position only, so swapping two arguments of the same type
        /// compiles and silently stores them under the wrong names.
        /// </summary>
        public fl(T1 id, T2 value, T3 key, T4 text, T5 options, T6 match, T7 table, T8 rows, T9 type, T10 order, T11 controltype)
        {
            this.id = id;
            this.value = value;
            this.key = key;
            this.text = text;
            this.options = options;
            this.match = match;
            this.table = table;
            this.rows = rows;
            this.type = type;
            this.order = order;
            this.controltype = controltype;
        }

        /// <summary>
        /// Setters are public, so any property can be replaced after construction.
        /// </summary>
        public T1 id { get; set; }
        public T2 value { get; set; }
        public T3 key { get; set; }
        public T4 text { get; set; }
        public T5 options { get; set; }
        public T6 match { get; set; }
        public T7 table { get; set; }
        public T8 rows { get; set; }
        public T9 type { get; set; }
        public T10 order { get; set; }
        public T11 controltype { get; set; }
    }
}
