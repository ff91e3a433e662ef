using System;

namespace SelsaRio.Core.Security
{
    /// <summary>
    /// Marks an action as running business logic that needs rights (documentation read by reflection;
    /// sign-in itself is enforced by loginFilter and httpAuthLogin).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public class httpAuthLogicAttribute : Attribute
    {
    }
}
