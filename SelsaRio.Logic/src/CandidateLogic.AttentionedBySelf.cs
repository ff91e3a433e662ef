/*
 * Adds one attention row per id in the caller's list for the current user, joining every insert
 * into one SQL string that runs in a single call.
 */
using SelsaRio.Entity;
using LsDataAccess;
using System;

namespace SelsaRio.Logic
{
	public partial class CandidateLogic : BaseLogic
	{


		//添加有人关注我数据
		public SelsaRio.Entity.BaseEntity<string, string> AddAttentionedBySelf(dynamic data)
		{
			TDataAccess da = new TDataAccess();
			string strSql = "";
			foreach (int id in data.ids)
			{
                // Type comes from data.type, ResumeID from the current user and FID from the list
                // item, so ids [5,9] give two statements.
                strSql += " insert into KeyAttentionedListSelf (Type,ResumeID,FID) values (" + Convert.ToInt32(data.type).ToString() + "," + user.UserID.ToString() + "," + id.ToString() + ") ";

            }
			// An empty id list runs no query but still reports success.
			if (strSql.Trim() != "")
			{
				da.ExecuteNonQuery(strSql);
			}
			return new SelsaRio.Entity.BaseEntity<string, string>()
			{
				status = true,
				data = "",
				message = "操作成功"
			};
		}
	}
}
