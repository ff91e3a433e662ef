/*
 * Handles two bulk actions on records by ID: Delete moves KeyCustomer rows to folder -1 and logs
 * them in KeyCustomerDel, while AddDeptResume links resumes to a department. Each builds SQL text
 * by appending each ID, cast to int, plus a comma.
 */
using SelsaRio.Core;
using SelsaRio.Entity;
using Newtonsoft.Json.Linq;
using System.Linq;
using System.Web;
namespace SelsaRio.Logic
{
	public partial class CompanyMapLogic:BaseLogic
	{
		public BaseEntity<string, string> Delete(dynamic data)
		{
			// && binds before ||, so access is refused to user -99 when the demo flag is "1", and
			// to any user lacking right 24010103.
			if(GlobalView.GetDemoSystemFlagParam() == "1" && user.UserID == -99 || !TWebUser.HaveRight("24010103", user.UserID))
			{
				return new BaseEntity<string,string>(){status = false,data="",message = "没有权限操作，请联系系统管理员授权"};
			}
			var d = new LsDataAccess.TDataAccess();
			var s = "";
			var s_edit = "";
			var s_del = "";
			s = "update KeyCustomer set FolderID='-1',CustomerType=null where ID in (";
			s_edit = "update KeyCustomer_OtherFolder set FolderID='-1' where CID in (";
			s_del = "insert into KeyCustomerDel (CustomerID,DelA0188,DelDate) select ID,"+user.UserID+",getdate() from KeyCustomer where ID in (";
			foreach(var i in data.ids){
		        s = s + ((int)(i)).ToString()+",";
		        s_del = s_del + ((int)(i)).ToString()+",";
		        s_edit = s_edit + ((int)(i)).ToString()+",";
			}
			// Drops the trailing comma and closes the list, so ids 5 and 7 give "... in (5,7)".
			s = s.Substring(0,s.Length-1)+")";
			s_del = s_del.Substring(0,s_del.Length-1)+")";
			s_edit = s_edit.Substring(0,s_edit.Length-1)+")";
			d.ExecuteNonQuery(s);
			d.ExecuteNonQuery(s_del);
			d.ExecuteNonQuery(s_edit);
			return new BaseEntity<string,string >(){ status = true,data="",message="操作成功"};
		}
		
		
		public BaseEntity<string, string> AddDeptResume(dynamic data)
		{
			var d = new LsDataAccess.TDataAccess();
			var s = "";
			s = "insert into KeyDeptResume (DeptID,RID,CreUser,CreDate) select "+((int)(data.deptid)).ToString()+",ID,"+user.UserID.ToString()+",getdate() from ZPResumeInfo where ID in (";
			foreach(var i in data.ids){
				s = s + ((int)(i)).ToString()+",";
			}
			s = s.Substring(0,s.Length-1)+")";
			// Skips resumes already linked to this department, so repeated calls add no duplicate
			// rows.
			s = s + " and not exists (select * from KeyDeptResume where DeptID="+((int)(data.deptid)).ToString()+" and RID=ZPResumeInfo.ID)";
			d.ExecuteNonQuery(s);
			return new BaseEntity<string,string >(){ status = true,data="",message="操作成功"};
		}
	}

}
