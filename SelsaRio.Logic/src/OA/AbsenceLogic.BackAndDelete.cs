/*
 * Updates or deletes KeyLeave rows picked by a list of integer IDs. Back sets each row's result
 * time and remark, and Delete removes the rows after a rights check. Each builds one SQL statement
 * with an IN list and runs it through a new TDataAccess.
 */
using System;
using System.Linq;
using SelsaRio.Entity;
using SelsaRio.Core;
using SelsaRio.UI;
using SQLString = System.String;
using SelsaRio.Entity.OA;

namespace SelsaRio.Logic.OA
{
	// 说明：请假单处理逻辑类。

	public partial class AbsenceLogic : BaseLogic
	{
		// 方法。Module_OA_Workflow_Absence_Back。
		// 参数说明：data[ids,date,note]，其它参数都是结果，返回model。
		public SelsaRio.Entity.BaseEntity<string, string> Back(dynamic data)
		{
			LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
			string sSQL = "",ids = "";
			// Each ID gets a trailing comma, so [3,7] becomes "3,7,". The next line trims the last
			// comma.
			foreach (int id in data.ids)
			{
				ids += id.ToString()+",";
			}
			ids = ids.Substring(0, ids.Length - 1);
			// Single quotes in date and note are doubled so they stay inside their SQL string
			// literals.
			sSQL = "update KeyLeave set ResultTime='" + Convert.ToString((object)data.date).Replace("'", "''") + "',ResultRemark='" + Convert.ToString((object)data.note).Replace("'", "''") + "' where ID in ("+ids+")";
			da.ExecuteNonQuery(sSQL);
			return new SelsaRio.Entity.BaseEntity<string, string> { status = true , data="", message = "" };
		}

		// 方法。Module_OA_Workflow_Absence_Delete。
		// 参数说明：data[ids]，其它参数都是结果，返回model。
		public SelsaRio.Entity.BaseEntity<string, string> Delete(dynamic data)
		{

			// Without right 26011604, this returns status false before touching the database.
			if (!TWebUser.HaveRight("26011604", user.UserID)) return new SelsaRio.Entity.BaseEntity<string, string> { status = false, data = "", message = "没有权限操作，请联系系统管理员授权" };
			LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
			string sSQL = "";
			sSQL = "delete from KeyLeave where ID in (";
			foreach (int id in data.ids)
			{
				sSQL += id.ToString() + ",";
			}
			// Replaces the final comma with the closing parenthesis, so "in (3,7," becomes "in
			// (3,7)".
			sSQL = sSQL.Substring(0, sSQL.Length - 1)+")";
			da.ExecuteNonQuery(sSQL);
			return new SelsaRio.Entity.BaseEntity<string, string> { status = true, data = "", message = "操作成功" };

		}

	}
}
