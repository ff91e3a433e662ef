using System;

namespace SelsaRio.Core.Security
{
    /// <summary>
    /// Describes what an action or parameter takes (documentation read by reflection): the kind
    /// of value and, for lists and numbers, how many items or digits; for ruleType.Equal the allowed values (a|b|c).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter, AllowMultiple = true)]
    public class ruleAttribute : Attribute
    {
        public string description { get; set; }
        public ruleType type { get; set; }
        public int count { get; set; }
        public string constraint { get; set; }
    }
}
