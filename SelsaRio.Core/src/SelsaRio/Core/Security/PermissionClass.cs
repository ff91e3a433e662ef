namespace SelsaRio.Core.Security
{
    /// <summary>
    /// Rights context of an audited action; the audit line itself is written by LogPermissionClass.
    /// </summary>
    public class PermissionClass
    {
    }
}
