/*
 * Adds or edits a remark note on a ZPZSInfo record. With no id, it counts the record's existing
 * notes, inserts a new note row and sets the record's RemarkCount in one batch. With an id, it
 * rewrites F1 on that note row. A global flag blocks edits by any user other than -99, and any
 * exception becomes a failure result carrying its message.
 */
using System;
using System.Linq;
using System.Web.Services;
using System.Web;



using LsDataAccess;
using System.Data.SqlClient;
using System.Data.OleDb;
using SelsaRio.Entity;



namespace SelsaRio.Logic
{
    public  partial class NoteLogic : BaseLogic
    {
        public object AddKnowledgeNote(dynamic data)
        {

            try
            {
                TDataAccess da = new TDataAccess();
                string sql = "";
                //判断是否允许编辑备注

                if (GlobalView.GetNoteModifyFlagParam() == "1")
                {
                    // Only UserID -99 may edit existing notes while the flag is "1"; new notes
                    // (null id) are always allowed.
                    if (user.UserID != -99)
                    {
                        if (data.id != null)
                        {
                            return new c<bool, string, string>(false, "", "不允许编辑备注");

                        }
                    }
                }
                string sql1 = "";
                int num1 = 0;

                if (data.id == null)
                {
                    long zsid = long.Parse((string)data.external_id.ToString());
                    sql = "select count(1) from ZPZSInfo_R_N where ZSID=" + zsid;
                    // The new count is existing rows plus one, e.g. 3 rows gives 4. It is written
                    // to RemarkCount and returned.
                    num1 = int.Parse(da.ExecuteScalar(sql).ToString()) + 1;
                    sql = "";
                    string content1 = "";
                    string content2 = "";
                    if (data.category == "remark")
                    {
                        content1 = DateTime.Now.ToString("yyyy-MM-dd HH:mm") + user.UserName + ":" + data.content[0].ToString();

                        // NewContent stores the text stamped with time and user name, while F1
                        // stores the raw first content item. Single quotes are doubled so they
                        // stay inside the SQL literals.
                        content2 = " insert into ZPZSInfo_R_N (ZSID,NewContent,OldContent,LastUser,LastDate,Type,F1) select " + zsid + ",'" + content1.Replace("'", "''") + "',''," + user.UserID.ToString() + ",getdate(),1,'" + data.content[0].Replace("'", "''") + "'";
                        sql1 = content2;
                    }

                    sql += sql1;

                    // Insert and count update are sent as one batch in a single ExecuteNonQuery
                    // call.
                    sql += " update zpzsinfo set RemarkCount=" + num1.ToString() + " where ID=" + zsid;
                    da.ExecuteNonQuery(sql);
                }
                else
                {
                    if (data.category == "remark")
                    {
                        sql = " update ZPZSInfo_R_N set F1='" + data.content[0].ToString().Replace("'", "''") + "' where ID=" + long.Parse((string)data.id.ToString());
                        da.ExecuteNonQuery(sql);
                    }
                }

                // num1 stays 0 when an existing note was edited.
                return new an<bool, cn<int>>(true, new cn<int>(num1));

            }
            catch (Exception ex)
            {
                return new c<bool, string, string>(false, "", ex.Message);
            }
        }




    }

}
