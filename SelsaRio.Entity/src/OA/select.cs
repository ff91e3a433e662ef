namespace SelsaRio.Entity.OA
{
    /// <summary>
    /// A selected value of a drop-down with its display text.
    /// </summary>
    public class select
    {
        public string text { get; set; }
        public string value { get; set; }
    }
}
