/*
 * Carries out job-order actions by building SQL text and running it through TDataAccess. One
 * method soft-deletes KeyProject rows after a rights check and logs each deletion, and three
 * methods record a follow-up remark. Each method reads its input from a dynamic payload and uses
 * only the first entry of any content list. Text is embedded with single quotes doubled, and each
 * method reports a BaseEntity carrying a status, empty data and a message. The remark methods turn
 * any exception into status false.
 */
using System;
using System.Data.SqlClient;
using SelsaRio.Core;
using SelsaRio.Entity;
using LsDataAccess;

namespace SelsaRio.Logic
{
    public partial class JobOrderLogic : BaseLogic
    {
        public BaseEntity<string, string> Delete(dynamic data)
        {
            // && binds tighter than ||, so the request is refused when the demo flag is "1" and
            // the user ID is -99, or, in any mode, when the user lacks the listed right.
            if (GlobalView.GetDemoSystemFlagParam() == "1" &&  user .UserID ==-99 || !TWebUser.HaveRight("24010203", user.UserID))
            {
                return new BaseEntity<string, string>
                {
                    status =false,
                    data ="",
                    message ="没有权限操作，请联系系统管理员授权"
                };
            }
            TDataAccess oda = new TDataAccess();


            string sql = "";
            string s2 = "";
            string sql_history = "";
            // Three statements share one ID list: the update marks rows with PStatus -1, the
            // insert logs each ID with the current user and time, and the delete removes
            // KeyProject_History rows whose value matches.
            sql = " update KeyProject set PStatus='-1' where ID in (";
            s2 = " insert into KeyProjectDel (ProjectID,DelA0188,DelDate) select ID,"+ this.user.UserID.ToString() + ",getdate() from KeyProject where ID in (";
            sql_history += " delete from KeyProject_History where value in (";
            foreach (var id in data.ids)
            {
                // Each id is cast to int, so a non-numeric entry throws here; this method has no
                // catch. For ids 5 and 7 the update ends as in ('5','7') and the other two as in
                // (5,7).
                var title_id =(int) id;
                sql += "'" + title_id.ToString() + "',";
                s2 += title_id.ToString() + ",";
                sql_history += title_id.ToString() + ",";
            }

            // Drops the trailing comma the loop leaves before closing the list.
            sql = sql.Substring(0, sql.Length-1) + ")";
            s2 = s2.Substring(0, s2.Length - 1) + ")";
            sql_history = sql_history.Substring(0, sql_history.Length-1) + ")";

            //写入删除历史表
            if (oda.ExecuteNonQuery(sql))
            {
                // The log insert and history delete run only when the soft-delete update reports
                // success.
                oda.ExecuteNonQuery(s2);
                oda.ExecuteNonQuery(sql_history);
            }
            
            return new BaseEntity<string,string>
            {
                status = true,
                data = "",
                message = "删除成功"
            };
        }

        /// <summary>
        /// 添加最新一条跟踪记录
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public BaseEntity<string, string> ModifyLastRemark(dynamic data)
        {
            try
            {
                TDataAccess da = new TDataAccess();
                string sql = "";
                string content = "", rid = "", pid = "";
                string content2 = "";
                // Only the first entry of content is used; with an empty list the remark stays an
                // empty string.
                foreach (string val in data.content)
                {
                    content2 = content = val;
                    break;
                }
                // These defaults remain when no KeyProjectResume row matches; if several rows
                // match, the last one read wins.
                rid = "0";
                pid = "0";
                // The submission ID passes through Int64 conversion, so a non-numeric value throws
                // and ends in the catch.
                sql = "select RID,PID from KeyProjectResume where ID="+ Convert.ToInt64(data.jobsubmission_id .ToString()).ToString();
                SqlDataReader dr = da.ExecuteReader(sql);
                while (dr.Read())
                {
                    rid = dr["RID"].ToString();
                    pid = dr["PID"].ToString();
                }
                // Reader and connection are closed before the write batch below runs on the same
                // TDataAccess object.
                dr.Close();
                da.Close();

                // RemarkCount is incremented with null treated as 0, and A0117 gets the current
                // time. LastRemark becomes the text, "--", the user name and a minute-precision
                // time, with no separator between the name and the time.
                sql = "update ZPResumeInfo set RemarkCount=isnull(RemarkCount,0)+1,A0117='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',LastRemark='" + content.Replace("'", "''") + "--" + user.UserName.Replace("'", "''") + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "' where ID=" + rid.ToString();
                // Adds a history row of type 98 tagged 'Remark', storing the text in both
                // NewContent and F1 under the resolved PID.
                sql += " insert into zpresumeinfo_r_n (ResumeID,NewContent,LastUser,LastDate,PID,Type,F1,CVStatus)  values (" + rid.ToString() + ",'" + content.Replace("'", "''") + "'," + user.UserID + ",getdate()," + pid  + ",98,'" + content.Replace("'", "''") + "','Remark')";
                sql += " update KeyProjectResume set lastupdatedate=getdate() where PID="+pid +" and RID="+ rid;
                // All three statements are sent as one batch in a single ExecuteNonQuery call.
                da.ExecuteNonQuery(sql);
                return new BaseEntity<string, string>
                {
                    status = true,
                    data = "",
                    message = "操作成功"
                };
            }
            catch (Exception)
            {
                return new BaseEntity<string, string>
                {
                    status = false,
                    data = "",
                    message = "操作失败"
                };
            }
        }

        /// <summary>
        /// OKR跟踪信息修改
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public BaseEntity<string, string> ModifyOKRRemark(dynamic data)
        {
            try
            {
                TDataAccess da = new TDataAccess();
                string sql = "";
                string content = "";
                string content2 = "";

                foreach (string val in data.content)
                {
                    content2 = content = val;
                    break;
                }

                // Overwrites the plan's Remark rather than appending to it. The id passes through
                // Int64 conversion, so bad input lands in the catch.
                sql = "update KeyDesktopPlan set Remark='"+ content.Replace("'","''")+"' where ID="+Convert.ToInt64(data .id .ToString()).ToString() ;
                da.ExecuteNonQuery(sql); 
                return new BaseEntity<string, string>
                {
                    status = true,
                    data = "",
                    message = "操作成功"
                };
            }
            catch (Exception)
            {
                return new BaseEntity<string, string>
                {
                    status = false,
                    data = "",
                    message = "操作失败"
                };
            }
        }

        /// <summary>
        /// 个人库添加跟踪信息
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public BaseEntity<string, string> ModifyResumeLastRemark(dynamic data)
        {
            try
            {
                TDataAccess da = new TDataAccess();
                string sql = "";
                string content = "";
                string content2 = "";

                foreach (string val in data.content)
                {
                    content2 = content = val;
                    break;
                }

                // Runs the same ZPResumeInfo update as ModifyLastRemark but keyed directly by
                // resumeid, with no history row and no KeyProjectResume update.
                sql = "update ZPResumeInfo set RemarkCount=isnull(RemarkCount,0)+1,A0117='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',LastRemark='" + content.Replace("'", "''") + "--" + user.UserName.Replace("'", "''") + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "' where ID=" + Convert.ToInt64(data.resumeid .ToString()).ToString() ;
                da.ExecuteNonQuery(sql);
                return new BaseEntity<string, string>
                {
                    status = true,
                    data = "",
                    message = "操作成功"
                };
            }
            catch (Exception)
            {
                return new BaseEntity<string, string>
                {
                    status = false,
                    data = "",
                    message = "操作失败"
                };
            }
        }

    }
}
