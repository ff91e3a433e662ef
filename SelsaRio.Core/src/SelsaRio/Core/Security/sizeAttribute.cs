using System;

namespace SelsaRio.Core.Security
{
    /// <summary>
    /// Length range a parameter's value is meant to have (documentation read by reflection).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter, AllowMultiple = true)]
    public class sizeAttribute : Attribute
    {
        public int min { get; set; }
        public int max { get; set; }
        public string description { get; set; }
    }
}
