namespace SelsaRio.Core.Security
{
    /// <summary>Kind of change an audited action makes.</summary>
    public enum actionType
    {
        create,
        edit,
        delete
    }
}
