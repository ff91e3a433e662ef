/*
 * Records a note against a resume identified by an RC-prefixed candidate code, batching the
 * history insert with an update of the resume's remark count and latest remark. Optional fields
 * can also do three things: update company and position after logging their old and new values,
 * add a follow-up calendar task with its notification, and flag the resume for key contact. System
 * parameters can block edits to existing notes and can require the resume's mandatory fields
 * before a note is accepted. Any exception is swallowed and reported as failure with a count of
 * zero.
 */
using System;
using LsDataAccess;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Net.Sockets;
using System.Data.Sql;
using SelsaRio.Core;
using SelsaRio.Entity;
using System.Xml.Serialization;
using System.Drawing.Imaging;
using BelteRix;
using SelsaRio.UI.Model;

namespace SelsaRio.Logic
{
	public partial class NoteLogic : BaseLogic
	{
		public object AddNoteSimple (dynamic data)
		{
			TDataAccess da;
			string sql, noteSql;
			int num;
			string id;
			object obj;
			string text;
			int num2;
			int num3;
			string select;
			object taskId;
			try {
				da = new TDataAccess ();
				sql = "";
				// When the modify flag parameter is "1", a request carrying an id counts as an
				// edit and is refused, unless the user's ID is -99.
				if (GlobalView.GetNoteModifyFlagParam () == "1" && user.UserID != -99) {
					if (data.id != null) {
						return new c<bool, string, string> (false, "", "不允许编辑备注");
					}
				}
				if (data.candidate != null && data.candidate != "") {
					noteSql = "";
					num = 0;
					id = data.candidate.ToString ().Trim ();
					// Only codes longer than two characters starting with RC (any case) are
					// handled, and the rest is parsed as a long, so "RC00125" becomes "125". A
					// non-numeric suffix throws and ends in the catch block.
					if (id.Length > 2 && id.Substring (0, 2).ToUpper () == "RC") {
						id = long.Parse (id.Substring (2, id.Length - 2)).ToString ();
						sql = "select paramvalue from ysysparams where paramname='AddRemarkFlag'";
						obj = da.ExecuteScalar (sql);
						// The completeness check runs only when AddRemarkFlag is exactly "1". A
						// resume passes if its CVType is 3 or every listed column is non-empty.
						if (!Convert.IsDBNull (obj) && obj != null && obj.ToString () == "1") {
							sql = "select count(1) from zpresumeinfo where id=" + id.ToString () + " and (isnull(CVType,1)=3 or (isnull(A0203,'')<>'' and isnull(A0101,'')<>'' and isnull(A0122,'')<>'' and isnull(F4,'')<>'' and isnull(A0206,'')<>'' and isnull(A0118,'')<>'' and isnull(A0103,'')<>'' and isnull(A0112,'')<>'' and isnull(A0204,'')<>'' and isnull(A0124,'')<>''))";
							if (int.Parse (da.ExecuteScalar (sql).ToString ()) == 0) {
								return new bl<bool, string> (false, "要所有必填项都填写才能写备注，请点修改简历");
							}
						}
						sql = "select count(ID) from zpresumeinfo_r_n where ResumeID=" + id.ToString ();
						// The count is taken before the insert and is one more than the existing
						// history rows, so 4 prior notes give 5, which includes this note.
						num = int.Parse (da.ExecuteScalar (sql).ToString ()) + 1;
						text = "";
						num2 = 0;
						// bd and rm are stored as 1 only for the string "1"; any other value
						// stores 0.
						if (data.bd != null && Convert.IsDBNull (data.bd) == false && data.bd == "1") {
							num2 = 1;
						}
						num3 = 0;
						if (data.rm != null && Convert.IsDBNull (data.rm) == false && data.rm == "1") {
							num3 = 1;
						}
						// The stored text prefixes the content with a minute-precision timestamp
						// and the user name, while F1 keeps the raw content.
						text = DateTime.Now.ToString ("yyyy-MM-dd HH:mm") + user.UserName + ":" + data.content.ToString ();
						sql = " insert into ZPResumeInfo_R_N (ResumeID,NewContent,OldContent,LastUser,LastDate,Type,CVStatus,F1,BDFlag,RMFlag) select " + id + ",'" + text.Replace ("'", "''") + "',''," + user.UserID.ToString () + ",getdate(),1,'','" + data.content.Replace ("'", "''") + "'," + num2.ToString () + "," + num3.ToString () + " ";
						sql = sql + noteSql;
						sql += " update ZPResumeInfo set a0117='" + DateTime.Now.ToString ("yyyy-MM-dd HH:mm:ss") + "',RemarkCount=" + num.ToString () + ",LastRemark='" + data.content.ToString ().Replace ("'", "''") + "--" + (user.UserName ?? "").Replace ("'", "''") + DateTime.Now.ToString ("yyyy-MM-dd HH:mm") + "' where ID=" + id.ToString ();
						da.ExecuteNonQuery (sql);
						if ((data.company != null && data.company != "") || (data.position != null && data.position != "")) {
							sql = "update ZPResumeInfo set ";
							if (data.company != null && data.company != "") {
								sql += "F4='" + data.company.ToString ().Replace ("'", "''") + "',";
							}
							if (data.position != null && data.position != "") {
								sql += "A0206='" + data.position.ToString ().Replace ("'", "''") + "',";
							}
							if (sql != "update ZPResumeInfo set ") {
								// The change log is written before the update, so its select still
								// reads the current F4 and A0206 as the old values.
								noteSql = "insert into ZPResume_M_Note (LastUser,LastDate,ResumeID";
								select = " select " + user.UserID.ToString () + ",getdate(),ID";
								if (data.company != null && data.company != "") {
									noteSql += ",NewF4,OldF4";
									select += ",'" + data.company.ToString ().Replace ("'", "''") + "',F4";
								}
								if (data.position != null && data.position != "") {
									noteSql += ",NewA0206,OldA0206";
									select += ",'" + data.position.ToString ().Replace ("'", "''") + "',A0206";
								}
								da.ExecuteNonQuery (noteSql + " ) " + select + " from ZPResumeInfo where ID=" + id);
								// This drops the trailing comma left by the last column
								// assignment.
								sql = sql.Substring (0, sql.Length - 1) + " where ID=" + id.ToString ();
								da.ExecuteNonQuery (sql);
							}
						}
						if (data.nextTime != null && data.nextTime != "") {
							sql = "insert into OACalendar_Task (FID,TSType,TaskDate,IsAllDay,category,Remark,delta,ToUsers,CreUser,CreTime)  values (" + id.ToString () + ",5,'" + data.nextTime.ToString ().Replace ("'", "''") + "',0,'下次联系提醒','',0,'" + user.UserID.ToString () + "'," + user.UserID.ToString () + ",getdate()); SELECT @@IDENTITY ";
							// SELECT @@IDENTITY returns the new task ID, which links the
							// notification row inserted next.
							taskId = da.ExecuteScalar (sql);
							// The notification goes only to the current user, matched in a01 by
							// A0188.
							sql = "insert into OACalendar_TS (TaskID,category,FID,A0188,Title,TSTime,TSType,TSFlag,CreUser,ReadFlag)  select " + taskId.ToString () + ",'下次联系提醒'," + id + ",A0188,'下次联系提醒:','" + data.nextTime.ToString ().Replace ("'", "''") + "',5,0," + user.UserID.ToString () + ",0 from a01 where A0188 in (" + user.UserID.ToString () + ")";
							da.ExecuteNonQuery (sql);
							sql = " update zpresumeinfo set todocnt=isnull(todocnt,0)+1 where id=" + id.ToString ();
							da.ExecuteNonQuery (sql);
						}
						if (data.chance != null && data.chance.ToString () == "1") {
							sql = "insert into KeyNeedContact (ResumeID,CreUser,CreDate) values (" + id + "," + user.UserID.ToString () + ",getdate())";
							da.ExecuteNonQuery (sql);
						}
						// On success the new remark count is returned.
						return new an<bool, cn<int>> (true, new cn<int> (num));
					}
					// A candidate without the RC prefix returns failure with count 0.
					return new an<bool, cn<int>> (false, new cn<int> (num));
				}
				// A missing or empty candidate is reported as success with zero.
				return new an<bool, cn<int>> (true, new cn<int> (0));
			} catch (Exception) {
				return new an<bool, cn<int>> (false, new cn<int> (0));
			}
		}
	}
}
