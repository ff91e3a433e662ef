/*
 * Deletes a department from table b01, together with every department whose code starts with its
 * code. It refuses root departments and departments that still hold people in A01. The parent
 * lookup and staff checks run before the transaction begins. The parent leaf-flag update, the
 * deletion and the deptlog entry run inside it. A separate method returns a fixed anonymous
 * object.
 */
using System;
using System.IO.Compression;
using System.Xml.Serialization;
using System.Linq;
using LsDataAccess;
using Newtonsoft;
using SelsaRio.Entity;
using SelsaRio.UI.Model;



namespace SelsaRio.Logic
{
	public partial class BasicLogic : BaseLogic
	{
		/// <summary>
		/// Doubles single quotes so the value can sit inside a SQL string literal, e.g. a'b becomes
		/// a''b; null passes through as null.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Returns true only after the commit. Pre-transaction refusals set strMessage, but the
		/// rollbacks in the catch blocks and after the LastException check return false without
		/// changing it.
		/// </summary>
		private bool DeleteB01(string selectcode,ref string strMessage,int iUserID)
		{
			string strSql="";
			int count = 0;
            string oldparentcode = "";
			string safeCode = EscapeSql(selectcode);

			LsDataAccess.TDataAccess temp_DataAccess = new LsDataAccess.TDataAccess();
			strSql="select parentcode from b01 where dept_code='"+safeCode+"'";
			System.Data.SqlClient.SqlDataReader Reader_temp=temp_DataAccess.ExecuteReader(strSql);
			if(Reader_temp!=null && !Reader_temp.IsClosed && Reader_temp.Read())
			{
				oldparentcode =Reader_temp["parentcode"].ToString();
			}
			Reader_temp.Close();
			temp_DataAccess.Close();

            // A department whose parent code is ROOT is top-level and may not be deleted.
            if (oldparentcode == "ROOT")
            {
                strMessage = "不能删除根部门！";
                return false;
            }

            // Codes nest as prefixes, so comparing the first selectcode.Length characters counts
            // people in this department and its descendants, e.g. code 0102 matches 0102 and
            // 010203.
            strSql = "select count(A0188) cou from A01 where substring(dept_code,1,"+selectcode.Length.ToString()+")='"+safeCode+"'";
			Reader_temp=temp_DataAccess.ExecuteReader(strSql);
			if(Reader_temp!=null && !Reader_temp.IsClosed && Reader_temp.Read())
			{
				count =Int16.Parse(Reader_temp["cou"].ToString());
			}
			Reader_temp.Close();
			temp_DataAccess.Close();
			// Staff found under the prefix normally make the LIKE check below refuse the deletion;
			// the reassignment to the parent runs only if that check counts none.
			if(count>0)
			{
				{   //判断是单位时，单位及下属部门不能存在人员信息
					strSql="";
					strSql="select count(1) from a01 where dept_code like '"+safeCode+"%'";
					if(temp_DataAccess.ExecuteScalar(strSql).ToString()!="0")
					{
						strMessage ="部门已经有人员信息，不能被删除！";
						return false;
					}

				}
				
				strSql = "select parentcode from b01 where dept_code='"+safeCode+"'";
				object oldparent = temp_DataAccess.ExecuteScalar(strSql);
				
				strSql ="update A01 set Dept_Code='"+EscapeSql(oldparent.ToString())+"' where Dept_Code='"+safeCode+"'";
				if(temp_DataAccess.ExecuteNonQuery(strSql)==false)
				{
					strMessage ="部门已经有人员信息，不能被删除！";
					return false;
				}
				
			}


			// From here the parent flag change, deletion and log entry commit or roll back
			// together.
			temp_DataAccess.BeginTransaction();

			count = 0;
			strSql = "select count(dept_code) cou from b01 where parentcode='"+EscapeSql(oldparentcode)+"'";

			try
			{
				Reader_temp=temp_DataAccess.ExecuteReader(strSql);
				if(Reader_temp!=null && !Reader_temp.IsClosed && Reader_temp.Read())
				{
					count =Int16.Parse(Reader_temp["cou"].ToString());
				}
				Reader_temp.Close();
				temp_DataAccess.Close();
			}
			catch
			{
				temp_DataAccess.RollBack();
				return false;
			}

			// A count of 1 means the department being deleted is its parent's only child, so the
			// parent is marked as a leaf.
			if(count == 1)
			{
				strSql = "update b01 set endmark='1' where dept_code='"+EscapeSql(oldparentcode)+"'";
				try
				{
					temp_DataAccess.ExecuteNonQuery(strSql);
				}
				catch
				{
					temp_DataAccess.RollBack();
					return false;
				}
			}

			DateTime dt = System.DateTime.Now;
			// Unpadded year, month, day, 12-hour hour, minute and second, stored as newcode in the
			// log row.
			string newcode =  dt.ToString("yMdhms");

			// The same prefix comparison removes the department and every descendant in one
			// statement.
			strSql =" delete from b01 where  substring(dept_code,1,"+selectcode.Length.ToString()+")='"+safeCode+"'";
			if(temp_DataAccess.ExecuteNonQuery(strSql))
			{
				
				#region 记录日志
				string gPersonId = "";
					gPersonId = iUserID.ToString();
				
				strSql ="insert into  deptlog (logtime,actions,oldcode,newcode,actors) values('"+System.DateTime.Now.ToString()+"','删除','"+safeCode+"','"+newcode+"','"+gPersonId+"') ";
				temp_DataAccess.ExecuteNonQuery(strSql);
				#endregion

				// The log insert's return value is ignored; LastException decides whether the
				// transaction commits.
				if(temp_DataAccess.LastException==null)
				{
					temp_DataAccess.Commit();
				}
				else
				{
					temp_DataAccess.RollBack();
					return false;
				}
				
				strMessage="部门已经被删除！";
				return true;
			}
			temp_DataAccess.RollBack();
			strMessage="出错！";
			return false;
			
		}
		/// <summary>
		/// Returns a constant anonymous object with a success flag and a help address, touching no
		/// state.
		/// </summary>
		public object CRXUrl()
        {
			return new
			{
				ret = true,
				url = "http://help.vendor.example/plugin/plugin.html"
			};
		}
	}
}
