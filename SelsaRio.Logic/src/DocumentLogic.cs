/*
 * Soft-deletes a batch of records by id once a permission check passes. It sets their active flag
 * to 0, logs each deletion with the current user and time, and adds a -1 entry per record for its
 * creating user. It returns a status entity with a message either way.
 */
#region ###using
using SelsaRio.Entity;
using System.Linq;
using SelsaRio.Core;
#endregion
namespace SelsaRio.Logic
{
    public partial class DocumentLogic : BaseLogic
    {
        public BaseEntity<string, string> Delete(dynamic data)
        {
            // Access is refused without right "11050307", or when the demo flag is "1" and the
            // user id is -99; && binds tighter than ||, so those two tests form one clause.
            if (!TWebUser.HaveRight("11050307", user.UserID) ||GlobalView.GetDemoSystemFlagParam() == "1" && user.UserID == -99)
            {
                return new BaseEntity<string, string>
                {
                    status = false,
                    data = "",
                    message = "没有权限操作，请联系系统管理员授权"
                };
            }
            else
            {
                LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
                string strsql = "";
                string strsqla = "";
                string strsqlb = "";

                strsql = " update zplistinfo set active = 0 where ID in (";
                strsqla = " insert into zplistinfodel(FID,A0188,DelDate) select ID," + user.UserID.ToString() + ",getdate() from ZPListInfo where ID in (";
                strsqlb = " insert into KeyRYAddListTZ (A0188,DT,F1) select CreUser,getdate(),-1 from ZPListInfo where ID in (";
                // Each id is cast to int and appended to all three statements, so ids 5 and 8 give
                // "in (5,8," in each.
                foreach (var Id in data.ids)
                {
                    int val=((int)Id);
                    strsql += val.ToString() + ",";
                    strsqla += val.ToString() + ",";
                    strsqlb += val.ToString() + ",";
                }
                // Dropping the last character removes the trailing comma before closing the list,
                // so "in (5,8," becomes "in (5,8)".
                strsql = strsql.Substring(0, strsql.Length - 1) + ")";
                strsqla = strsqla.Substring(0, strsqla.Length - 1) + ")";
                strsqlb = strsqlb.Substring(0, strsqlb.Length - 1) + ")";
                  
                // The update and the deletion-log insert run as one batch, and the third insert
                // runs in a separate call afterwards.
                da.ExecuteNonQuery(strsql + " " + strsqla);
                da.ExecuteNonQuery(strsqlb);
                return new BaseEntity<string, string>
                {
                    status = true,
                    data = "",
                    message = "操作成功"
                };
            }
        }
    }
}
