/*
 * Gives the partial class www51jobcom an empty public parameterless constructor.
 */
using HtmlAgilityPack;
namespace PribeTor
{
    public partial class www51jobcom
    {
        public www51jobcom()
        {
        }
    }
}
