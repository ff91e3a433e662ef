using System;

namespace SelsaRio.Core.Security
{
    /// <summary>
    /// Marks a parameter that carries a colour (documentation read by reflection).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter, AllowMultiple = true)]
    public class colorAttribute : Attribute
    {
        public string description { get; set; }
    }
}
