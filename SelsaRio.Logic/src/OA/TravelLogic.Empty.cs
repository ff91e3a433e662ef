using LsDataAccess;
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;

namespace SelsaRio.Logic.OA
{
    /// <summary>
    /// 出差业务逻辑类
    /// </summary>
    public partial class TravelLogic : BaseLogic
    {
    }
}
