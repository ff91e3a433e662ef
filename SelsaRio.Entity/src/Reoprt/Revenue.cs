namespace SelsaRio.Entity.Reoprt
{
    /// <summary>
    /// A row of the revenue report (the report returns an empty list).
    /// </summary>
    public class Revenue
    {
    }
}
