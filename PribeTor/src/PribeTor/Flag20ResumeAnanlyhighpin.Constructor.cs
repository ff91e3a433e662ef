/*
 * Adds the parameterless constructor to one part of the partial class; its body is empty, so it
 * sets no state of its own.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace PribeTor
{
    public partial class Flag20ResumeAnanlyhighpin
    {
        public Flag20ResumeAnanlyhighpin()
        {
        }
    }
}
