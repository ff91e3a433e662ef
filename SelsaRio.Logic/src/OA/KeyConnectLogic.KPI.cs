/*
 * Lets KeyConnectLogic recount users' monthly KPI revenue through ParamSql.ExeKeyKPIMoney.
 */
namespace SelsaRio.Logic.OA
{
    public partial class KeyConnectLogic : BaseLogic
    {
        private void ExeKeyKPIMoney(string a0188List, string lyid)
        {
            ParamSql.ExeKeyKPIMoney(a0188List, lyid);
        }
    }
}
