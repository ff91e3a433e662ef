using Key.DataAccess;
using SelsaRio.Entity.PanelModel;
using Common;
using KeyData.MapPoints;
using SelsaRio.Core;
using SelsaRio.KeyWinControl;
using KeyData.EneterpriseData;
using KeyLogic.MapModule;
using KeyData.MapPort;
using KeyData.XMLData;
using KeyLogic.FileModule;
using KeyData.DataHandle;
using NetEntity.Recipient;
using SelsaRio.UI.Model;
using System.Web.UI.WebControls;
using NetEntity;

namespace SelsaRio.Logic
{
    public partial class DataPanel : BaseLogic
   {


    }
}
