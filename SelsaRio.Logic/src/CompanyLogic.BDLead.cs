/*
 * Records a business-development lead against a resume by running a series of SQL statements
 * through one TDataAccess instance. It stores the lead in KeyBD, adds a change-history row,
 * updates the resume's timestamp and RemarkCount, and adds a "BD线索" tag to A9901. When users are
 * given, it also creates a calendar task plus one reminder row per user. Every statement is keyed
 * by the resume id taken from data.rid.
 */
using System;
using System.Linq;
using LsDataAccess;
using System.Data.SqlClient;
using System.Web;
using Newtonsoft.Json;
using SelsaRio.Core;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using System.Collections.Concurrent;
using SelsaRio.Entity;

namespace SelsaRio.Logic
{
    public partial class CompanyLogic:BaseLogic
    {
        #region BD线索
        /// <summary>
        /// 保存BD线索
        /// </summary>
        /// <param name="data">dynamic</param>
        /// <returns>bl</returns>
        public object AddBD(dynamic data)
        {
            TDataAccess _dataAccess = new TDataAccess();
            string _sql;
            string _rid;
            int _allcount;
            string OldA9901;
            string _user;

            // Converting through Int64 makes a non-numeric id throw before any SQL runs, and the
            // numeric text is then spliced into each statement below.
            _rid = Convert.ToInt64((object)data.rid).ToString();
            _sql="insert into KeyBD (ResumeID,BDName,BDCompany,BDSource,BDStatus,BDContent,CreUser,CreDate) values ("+_rid+",'";
            // Single quotes in the caller's text are doubled so they stay inside the SQL string
            // literals; BDStatus is written as empty.
            _sql+=data.username.Replace("'", "''") + "','"+data.company.Replace("'", "''") + "','"+data.source.Replace("'", "''") + "','','"+data.note.Replace("'", "''") + "',";
            _sql+=user.UserID.ToString() + ",getdate())";
            _dataAccess.ExecuteNonQuery(_sql);

            #region 添加变更记录--只记录BD线索

            _sql = "select count(ID) from zpresumeinfo_r_n where ResumeID=" + _rid;            
            // RemarkCount becomes the existing history count plus one, which counts the row
            // inserted next; for example, 3 existing rows gives 4.
            _allcount = int.Parse(_dataAccess.ExecuteScalar(_sql).ToString()) + 1;

            // This insert and the update appended below go to the database as one batch in a
            // single call.
            _sql = "insert into ZPResumeInfo_R_N (ResumeID,NewContent,OldContent,LastUser,LastDate,Type,CVStatus,F1,BDFlag,RMFlag)select ";
            _sql += _rid + ",'BD线索：";
            _sql += data.note.Replace("'", "''") + "','',";
            _sql += user.UserID.ToString() + ",getdate(),1,'','BD线索：";
            _sql += data.note.Replace("'", "''") + "',0,0 ";

            // a0117 gets this process's local clock as formatted text, not the database's
            // getdate().
            _sql += " update ZPResumeInfo set a0117='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',RemarkCount=" + _allcount.ToString() + " where ID=" + _rid;
            _dataAccess.ExecuteNonQuery(_sql);



            #endregion

            #region 标签

            _sql = "select isnull(A9901,'') from zpresumeinfo where id=" + _rid;
            OldA9901 = _dataAccess.ExecuteScalar(_sql).ToString();
            // An empty A9901 becomes "BD线索". One that already contains the tag is set to "" so no
            // update runs. Otherwise the tag is prepended, so "VIP" becomes "BD线索;VIP".
            if (OldA9901.Trim() == "")
            {
                OldA9901 = "BD线索";
            }
            else if (OldA9901.IndexOf("BD线索") >= 0)
            {
                OldA9901 = "";
            }
            else
            {
                OldA9901 = "BD线索;" + OldA9901;
            }
            if (OldA9901.Trim() != "")
            {
                _sql = "update zpresumeinfo set A9901='" + OldA9901.Replace("'", "''") + "' where ID=" + _rid ;
                _dataAccess.ExecuteNonQuery(_sql);
            }

            #endregion


            #region 添加备忘记录

            if (data.users != null)
            {
                _user = "";
                foreach (var item in data.users)
                {
                    // Each id is parsed as Int64, so a non-numeric entry throws; the trailing
                    // comma is removed below.
                    _user += Convert.ToInt64((string)item).ToString() + ",";
                }

                if (_user != "")
                {
                    _user = _user.Substring(0, _user.Length - 1);
                    _sql = "insert into OACalendar_Task (FID,TSType,TaskDate,IsAllDay,category,Remark,delta,ToUsers,CreUser,CreTime) " +
                        " values (" + _rid + ",5,getdate(),0,'BD线索','',0,'" + _user + "',";
                    _sql += user.UserID.ToString() + ",getdate()); SELECT @@IDENTITY ";

                    // The @@IDENTITY value returned by this batch is the new task id, which links
                    // the reminder rows inserted next.
                    var by = _dataAccess.ExecuteScalar(_sql);
                    // Reminder rows are created only for listed ids that match an a01 row.
                    _sql = "insert into OACalendar_TS (TaskID,category,FID,A0188,Title,TSTime,TSType,TSFlag,CreUser,ReadFlag) " +
                        " select " + by.ToString() + ",'BD线索'," + _rid + ",A0188,'BD线索',getdate(),5,0," + user.UserID.ToString() + 
                            ",0 from a01 where A0188 in ("+_user+") ";
                    _dataAccess.ExecuteNonQuery(_sql);

                }
            }

            #endregion

            // Success is reported with an empty message; any failure can only leave as an
            // exception.
            return new bl<bool, string>(true, "");
        }
        #endregion
    }
}
