/*
 * Gives the partial class a public parameterless constructor that does nothing.
 */
using HtmlAgilityPack;

namespace PribeTor
{
    public partial class Flag20ResumeAnanlyBuildHR
    {
        public Flag20ResumeAnanlyBuildHR()
        {
        }
    }
}
