using HtmlAgilityPack;
namespace PribeTor
{
    /// <summary>
    /// Has no members yet; only the constructor.
    /// </summary>
    public class www51jobcom
    {
        public www51jobcom()
        {
        }
    }
}
