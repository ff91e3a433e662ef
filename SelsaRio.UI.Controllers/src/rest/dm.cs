namespace SelsaRio.UI.Controllers.rest
{
    /// <summary>
    /// One editable status option: code, shown text and colour.
    /// </summary>
    public class dm<T1, T2, T3>
    {
        public dm(T1 code, T2 value, T3 color)
        {
            this.code = code;
            this.value = value;
            this.color = color;
        }

        public T1 code { get; set; }
        public T2 value { get; set; }
        public T3 color { get; set; }
    }
}
