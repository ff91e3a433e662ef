using SelsaRio.Core;
using SelsaRio.KeyWinControl;
using SelsaRio.UI.Model;
using System.Web.UI.WebControls;

namespace SelsaRio.Logic
{
    public partial class DataPanel : BaseLogic
   {


    }
}
