using System;

namespace SelsaRio.Core.Security
{
    /// <summary>
    /// Marks an action as touching stored company files (documentation read by reflection;
    /// sign-in itself is enforced by loginFilter and httpAuthLogin).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public class fileAuthAttribute : Attribute
    {
    }
}
