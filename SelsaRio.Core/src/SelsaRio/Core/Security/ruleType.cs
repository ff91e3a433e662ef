/*
 * Kinds of value a ruleAttribute can describe for an action or parameter.
 */
namespace SelsaRio.Core.Security
{
    public enum ruleType
    {
        IsInt,
        Array,
        JsonText,
        Equal
    }
}
