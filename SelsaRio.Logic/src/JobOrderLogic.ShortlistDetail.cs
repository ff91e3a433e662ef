/*
 * Covers the shortlist-detail part of the job order logic. It returns a fixed success result for a
 * reference check and stamps a one-time interview creation time. It also rebuilds the reminder
 * schedule rows for a project and candidate pair, reads the CV-sent remark, and hands shortlist
 * lookups to GlobalProject. Each database method creates its own TDataAccess and builds SQL text
 * by concatenation. Numeric ids pass through ToSqlInteger and free text has its single quotes
 * doubled before it is embedded.
 */
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.UI.Model;
using LsDataAccess;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;

namespace SelsaRio.Logic
{
    public partial class JobOrderLogic : BaseLogic
    {
        public SelsaRio.Entity.BaseEntity<string, string> ReferranceCheck(int shortlistId, object data)
        {
            // The result always carries status true with empty data and message, whatever
            // shortlistId and data hold.
            SelsaRio.Entity.BaseEntity<string, string> result = new SelsaRio.Entity.BaseEntity<string, string>();
            result.status = true;
            result.data = "";
            result.message = "";
            return result;
        }

        /// <summary>
        /// The "CreTime3 is null" condition makes the stamp one-time: repeated calls keep the first
        /// server time. If strID is not an integer, ToSqlInteger throws before any SQL runs.
        /// </summary>
        private void UpdateCreTime(string strID)
        {
            TDataAccess da = new TDataAccess();
            string strSql = "";
            strSql = strSql + " update KeyInterviewNew set CreTime3=getdate() where ID=" + ToSqlInteger(strID) + " and CreTime3 is null";
            if (strSql != "")
            {
                da.ExecuteNonQuery(strSql);
            }
        }

        /// <summary>
        /// Parses as a long and prints it back in invariant culture, so only an optional minus sign
        /// and digits reach the SQL, e.g. " 42" becomes "42". Non-numeric text throws
        /// FormatException, null throws ArgumentNullException and values outside the long range
        /// throw OverflowException.
        /// </summary>
        private static string ToSqlInteger(string value)
        {
            return long.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 插入日程
        /// </summary>
        /// <param name="PID"></param>
        /// <param name="CCOrRID"></param>
        /// <param name="A0101"></param>
        /// <param name="strFID">日程来源单据ID</param>
        /// <param name="strTSTimeParamsFlag"></param>
        /// <param name="strIVTime"></param>
        private void UpdateProjectTS(string PID, string CCOrRID, string A0101, string strFID, string strTSTimeParamsFlag, string strIVTime)
        {
            TDataAccess da = new TDataAccess();
            string strSql = "";
            string strProjectTSSql = "";
            // All four ids are normalised up front, so a bad id throws before anything is queried
            // or deleted.
            PID = ToSqlInteger(PID);
            CCOrRID = ToSqlInteger(CCOrRID);
            strFID = ToSqlInteger(strFID);
            strTSTimeParamsFlag = ToSqlInteger(strTSTimeParamsFlag);
            if (strIVTime != null)
            {
                // Doubling quotes lets the time sit inside a SQL string literal; a null time stays
                // null and concatenates as empty text.
                strIVTime = strIVTime.Replace("'", "''");
            }
            // The delete opens the batch so that re-running replaces the earlier schedule. Only
            // rows with TSFlag null or 0 are removed. The inserts below write TSFlag 0, so the
            // next call clears them again, while rows with any other TSFlag survive.
            strProjectTSSql = " delete from ProjectTS where PID=" + PID.ToString() + " and RID=" + CCOrRID.ToString() + " and isnull(TSFlag,0)=0";
            // Only the first row for this flag is read; its TSTime1 to TSTime5 columns are hour
            // offsets from the interview time.
            strSql = "select * from TSTiemParams where Flag=" + strTSTimeParamsFlag;
            DataView tsdv = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;
            // Up to five recipient user ids configured for the current user, with a missing id
            // mapped to -1.
            strSql = "select isnull(A0188_1,-1) A0188_1,isnull(A0188_2,-1) A0188_2,isnull(A0188_3,-1) A0188_3,isnull(A0188_4,-1) A0188_4,isnull(A0188_5,-1) A0188_5 from TSA0188Params where A0188=" + user.UserID.ToString();
            DataView a0188dv = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;

            //插入ProjectTS
            if (tsdv.Count > 0 && tsdv[0]["TSTime1"].ToString().Trim() != "0")
            {
                // The first reminder goes to the current user and needs only the params row; an
                // offset of "0" skips it. For example, TSTime1 of -2 dates the reminder two hours
                // before strIVTime through dateadd.
                strProjectTSSql = strProjectTSSql + " insert into ProjectTS (PID,RID,RA0101,TSFlag,TSA0188,TSDate,StepFlag,CreUser,CreTime,FID) values (" + PID.ToString() + "," + CCOrRID.ToString() + ",'" + A0101.Replace("'", "''") + "',0," + user.UserID.ToString() + ",dateadd(hour," + tsdv[0]["TSTime1"].ToString().Trim() + ",'" + strIVTime + "')," + strTSTimeParamsFlag + "," + user.UserID.ToString() + ",getdate()," + strFID + ") ";
            }
            // Reminders two to five also need a recipient row. Each is added only when its offset
            // is not "0" and its recipient is not -1, and it goes to that recipient rather than
            // the current user.
            if (tsdv.Count > 0 && a0188dv.Count > 0)
            {
                if (tsdv[0]["TSTime2"].ToString().Trim() != "0" && a0188dv[0]["A0188_2"].ToString().Trim() != "-1")
                {
                    strProjectTSSql = strProjectTSSql + " insert into ProjectTS (PID,RID,RA0101,TSFlag,TSA0188,TSDate,StepFlag,CreUser,CreTime,FID) values (" + PID.ToString() + "," + CCOrRID.ToString() + ",'" + A0101.Replace("'", "''") + "',0," + a0188dv[0]["A0188_2"].ToString() + ",dateadd(hour," + tsdv[0]["TSTime2"].ToString().Trim() + ",'" + strIVTime + "')," + strTSTimeParamsFlag + "," + user.UserID.ToString() + ",getdate()," + strFID + ") ";
                }
                if (tsdv[0]["TSTime3"].ToString().Trim() != "0" && a0188dv[0]["A0188_3"].ToString().Trim() != "-1")
                {
                    strProjectTSSql = strProjectTSSql + " insert into ProjectTS (PID,RID,RA0101,TSFlag,TSA0188,TSDate,StepFlag,CreUser,CreTime,FID) values (" + PID.ToString() + "," + CCOrRID.ToString() + ",'" + A0101.Replace("'", "''") + "',0," + a0188dv[0]["A0188_3"].ToString() + ",dateadd(hour," + tsdv[0]["TSTime3"].ToString().Trim() + ",'" + strIVTime + "')," + strTSTimeParamsFlag + "," + user.UserID.ToString() + ",getdate()," + strFID + ") ";
                }
                if (tsdv[0]["TSTime4"].ToString().Trim() != "0" && a0188dv[0]["A0188_4"].ToString().Trim() != "-1")
                {
                    strProjectTSSql = strProjectTSSql + " insert into ProjectTS (PID,RID,RA0101,TSFlag,TSA0188,TSDate,StepFlag,CreUser,CreTime,FID) values (" + PID.ToString() + "," + CCOrRID.ToString() + ",'" + A0101.Replace("'", "''") + "',0," + a0188dv[0]["A0188_4"].ToString() + ",dateadd(hour," + tsdv[0]["TSTime4"].ToString().Trim() + ",'" + strIVTime + "')," + strTSTimeParamsFlag + "," + user.UserID.ToString() + ",getdate()," + strFID + ") ";
                }
                if (tsdv[0]["TSTime5"].ToString().Trim() != "0" && a0188dv[0]["A0188_5"].ToString().Trim() != "-1")
                {
                    strProjectTSSql = strProjectTSSql + " insert into ProjectTS (PID,RID,RA0101,TSFlag,TSA0188,TSDate,StepFlag,CreUser,CreTime,FID) values (" + PID.ToString() + "," + CCOrRID.ToString() + ",'" + A0101.Replace("'", "''") + "',0," + a0188dv[0]["A0188_5"].ToString() + ",dateadd(hour," + tsdv[0]["TSTime5"].ToString().Trim() + ",'" + strIVTime + "')," + strTSTimeParamsFlag + "," + user.UserID.ToString() + ",getdate()," + strFID + ") ";
                }
            }
            // Delete and inserts run as one batch; with no params row only the delete runs,
            // leaving no reminders.
            da.ExecuteNonQuery(strProjectTSSql);
        }

        /// <summary>
        /// 按shortlistID 返回对象
        /// </summary>
        public object GetShortListDetail(int shortlist, int joborder)
        {
            // Looks up by the shortlist id as text and the current user id.
            return GlobalProject.GetOneShortListByPRID(shortlist.ToString(), user.UserID);
        }

        public object GetCVSentRemark(int pid, int rid)
        {
            TDataAccess da = new TDataAccess();
            string strSql = "";
            string remark = "";
            string modifyuser = "";
            string modifydate = "";
            // pid and rid are ints, so their text is digits and an optional sign only.
            strSql = "select isnull(Remark,'') Remark,ModifyUser,ModifyDate from KeyProjectPRNote where PID=" + pid.ToString() + " and RID=" + rid.ToString() + " and type='cvsent'";
            SqlDataReader sdr = da.ExecuteReader(strSql);
            // With several matching notes the last row read wins; with none the three values stay
            // empty strings.
            while (sdr.Read())
            {
                remark = sdr["Remark"].ToString();
                modifyuser = sdr["ModifyUser"].ToString();
                modifydate = sdr["ModifyDate"].ToString();
            }
            sdr.Close();
            da.Close();
            // Returns true, the remark, the modifier's display name resolved from the stored user
            // id, and the raw modify date text.
            return new SelsaRio.Core.sr<bool, string, string, string>(true, remark.ToString(), SelsaRio.Logic.GlobalView.GetChineseA0101byA0188(modifyuser), modifydate);
        }
        /// <summary>
        /// 按shortlistID 返回对象 (包含下面新增的字段)
        /// </summary>
        public object GetShortListDetailMoreField(int shortlist, int joborder)
        {
            // Same lookup as GetShortListDetail but through the variant returning the extra
            // fields.
            return GlobalProject.GetOneShortListByPRIDMoreField(shortlist.ToString(), user.UserID);
        }
        /// <summary>
        /// 获取APP那边的职位信息 条件 用于EDIT FORM按shortlistID 返回对象 (包含下面新增的字段)
        /// </summary>
        public object GetShortListDetailApp(int shortlist, int joborder)
        {
            // Same shortlist lookup through the app-side variant used by the edit form.
            return GlobalProject.GetOneShortListByPRIDApp(shortlist.ToString(), user.UserID);
        }

    }
}
