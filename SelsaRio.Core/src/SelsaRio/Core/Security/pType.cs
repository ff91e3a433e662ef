namespace SelsaRio.Core.Security
{
    /// <summary>Kind of place an audited action happens on.</summary>
    public enum pType
    {
        page
    }
}
