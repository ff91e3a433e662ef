/*
 * Records an approval decision on a batch of leave records after a permission check, setting
 * approver, time, status and note in one SQL update.
 */
using System;
using SelsaRio.Entity;
using LsDataAccess;
using SelsaRio.Core;

namespace SelsaRio.Logic.OA
{
    public partial class AbsenceLogic : BaseLogic
    {
		public BaseEntity<string, string> Approve(dynamic data)
		{
			// Without the right, returns status false and updates nothing.
			if (!TWebUser.HaveRight("26011602", user.UserID))return new BaseEntity<string, string> { status = false, data = "", message = "没有权限审批请假，请联系管理员。" };
			TDataAccess da = new TDataAccess();
			string sql = "";

            // Joins ids with commas, e.g. 3 and 7 give "3,7"; an empty list makes Substring throw.
            string ids = ""; foreach (int id in data.ids) ids += id.ToString() + ","; ids = ids.Substring(0, ids.Length - 1);

            // Quotes are doubled to keep status and note inside their SQL literals.
            sql = "update KeyLeave set SPRY=" + user.UserID.ToString() + ",SPTime=getdate(),SPStatus='"+ Convert.ToString((object)GlobalOA.FormatLeaveSPStatusVToT(data.status)).Replace("'", "''") + "',SPRemark='" + Convert.ToString((object)data.note).Replace("'", "''") + "'"
                +" where ID in ("+ids+")";
            da.ExecuteNonQuery(sql);
            return new BaseEntity<string, string> { status = true, data = "", message = "" };
        }
	}
}
