namespace SelsaRio.Entity.Basic
{
    /// <summary>
    /// An invoice as a list row; the lists that carry it read no member of it.
    /// </summary>
    public class invoice_invoice
    {
    }
}
