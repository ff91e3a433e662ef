/*
 * Saves the query string of a filter as a new QuickFilterMaster row. The query is split on '&'.
 * Pairs with an empty key or value, or with one of the listed paging or sorting keys, are dropped.
 * The rest are rejoined, each followed by '&', and stored with single quotes doubled. The new
 * row's identity is returned with a success flag.
 */
using SelsaRio.Core;
using SelsaRio.Entity;
using LsDataAccess;
using System;
using System.Drawing.Imaging;
using System.Web;

namespace SelsaRio.Logic
{
	public partial class FilterLogic : BaseLogic
	{
		public object AddTasksQueryFilter(object data)
		{
			dynamic filter = data;
			TDataAccess tDataAccess = new TDataAccess();
			string text = "";
			string text2 = "";
			string text3 = "";
			string text4 = "";
			string text5 = filter.query.ToString();
			foreach (string text6 in text5.Split(new char[]
			{
				'&'
			}))
			{
				int num = text6.IndexOf("=");
				// num > 0 skips pieces that have no '=' or that start with '='.
				if (num > 0)
				{
					// The value runs from after the first '=' to the end, so "a=b=c" gives key "a"
					// and value "b=c".
					string text7 = text6.Substring(num + 1, text6.Length - 1 - num);
					string text8 = text6.Substring(0, num);
					if (text8.Trim() != "" && text7.Trim() != "" && text8.Trim() != "ordering" && text8.Trim() != "team_type" && text8.Trim() != "paginate_by" && text8.Trim() != "QuickFilterMasterID" && text8.Trim() != "location_text" && text8.Trim() != "r" && text8.Trim() != "page" && text8.Trim() != "byfilter")
					{
						text4 = text4 + text6 + "&";
					}
				}
			}
			if (text4.Trim() != "")
			{
				text2 += "F19,F19C,";
				text3 = text3 + "'" + text4.Trim().Replace("'", "''") + "',1,";
			}
			if (text2.Trim() == "")
			{
				return new an<bool, int>(false, 0);
			}
			// Drops the trailing comma left on each list as it was built.
			text2 = text2.Substring(0, text2.Length - 1);
			text3 = text3.Substring(0, text3.Length - 1);
			int num2 = 1;
			text = string.Concat(new string[]
			{
				"insert into QuickFilterMaster (QName,QVisible,QCreUser,QCreDate,QType,ParentBM,",
				text2,
				") values ('",
				Convert.ToString((object)filter.name).Replace("'", "''"),
				"',",
				num2.ToString(),
				",",
				this.user.UserID.ToString(),
				",getdate(),33,'ROOT',",
				text3,
				"); select @@IDENTITY"
			});
			// The batch ends with select @@IDENTITY, so the scalar is the id of the inserted row.
			object obj = tDataAccess.ExecuteScalar(text);
			if (obj != null)
			{
				return new c<bool, int, string>(true, int.Parse(obj.ToString()), "搜索器保存成功");
			}
			return new c<bool, int, string>(false, 0, "搜索器保存失败");
		}
	}
}
