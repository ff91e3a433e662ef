/*
 * Builds per-user phone call statistics for a report date range. ExePhoneTJ first fills the
 * derived duration columns in Saas_CDR. It then rebuilds the current user's rows in KeyRYPhoneTZ
 * from A01, using a system parameter and the user's table filter to choose which people are
 * included. Finally it runs one update per metric, each joining grouped Saas_CDR counts or sums
 * onto those rows. The order matters: later metrics read BillsecI and CallMin, and every update
 * only touches rows the rebuild just inserted for the `user` member.
 */
#region 命名空间
using System;
using System.Data;
using System.Security.Cryptography;
using System.Web;
using log4net;
using System.Net.Mail;
using Newtonsoft.Json;

using SelsaRio.Entity;
using SelsaRio.UI.Model;
using SelsaRio.Entity.Query;
using SelsaRio.Core;
#endregion
namespace SelsaRio.Logic
{
    public partial class ReportLogic : BaseLogic
    {
        #region 私有方法 ********************************************
        /// <summary>
        /// query.start and query.end must be date strings that Convert.ToDateTime accepts once a
        /// time is appended. Otherwise a FormatException is raised after the CDR updates and the
        /// row rebuild have already run.
        /// </summary>
        private void ExePhoneTJ(ReportQuery query)
        {
            // Any failure is passed on to the caller, possibly after the delete and some updates
            // have already been applied.
            try
            {
                LsDataAccess.TDataAccess _dal = new LsDataAccess.TDataAccess();
                string sqlstr = "";
                //先更新相关统计数据
                sqlstr = "update Saas_CDR set BillsecI= datediff(second,start_stamp,end_stamp) where BillsecI is null";
                _dal.ExecuteNonQuery(sqlstr);
                // Partial minutes are rounded up, e.g. 61 seconds gives 61/60+1 = 2. Rows whose
                // billseci is still null match neither this nor the next condition, so their
                // CallMin stays null.
                sqlstr = "update Saas_CDR set CallMin=billseci/60+1 where CallMin is null and   billseci%60<>0";
                _dal.ExecuteNonQuery(sqlstr);
                // Exact multiples are not rounded up, e.g. 120 seconds gives 2.
                sqlstr = "update Saas_CDR set CallMin=billseci/60 where CallMin is null and   billseci%60=0";
                _dal.ExecuteNonQuery(sqlstr);
                //查询全部人员范围
                sqlstr = "select isnull(paramvalue,'0') from ysysparams where paramname='RYWorkResultLookArea'";
                // A value of "1" widens the report to every active person; anything else applies
                // per-user visibility rules.
                object obj = _dal.ExecuteScalar(sqlstr);
                // A missing parameter row or database null is treated as "0", the restricted mode.
                if (Convert.IsDBNull(obj) || obj == null) obj = "0";
                // Only this user's rows are cleared, so other users' report data in the shared
                // table is left alone. Each branch below appends its insert to this same string,
                // and both run together at the single ExecuteNonQuery after the branches.
                sqlstr = "delete from KeyRYPhoneTZ where CreUser=" + user.UserID.ToString();

                if (obj.ToString() == "1")
                {
                    // Active people are those with Deleted=0 and A0191='1'.
                    sqlstr = sqlstr + " insert into KeyRYPhoneTZ (CreUser,A0188,Dept_Code,phoneport) select "
                        + user.UserID.ToString() + ",A0188,Dept_Code,phoneport from A01 where Deleted=0 and A0191='1'";
                }
                else
                {
                    #region 电话工作数据
                    string AssignFilter = "";
                    // The returned filter text is inserted verbatim into the insert's WHERE clause
                    // further down.
                    AssignFilter = SelsaRio.Core.TWebUser.GetTableFilter("", "A01", user.UserID);
                    // IndexOf(...) > 0 only detects the marker after position 0. User ID -99 is
                    // excluded from this branch, as the inline comment says.
                    if ((AssignFilter.IndexOf("1=2") > 0 || AssignFilter.IndexOf(" AND (1=0)") > 0)//盲区
                        && user.UserID != -99)//不是管理员账户
                    {
                        #region 进线分配规则设置 一对一分机
                        // Only when this parameter is not "1" does the user get their own row.
                        // Otherwise sqlstr stays just the delete, so every metric update below
                        // affects no rows.
                        if (GlobalView.GetPhoneIDFlagParam() != "1")
                        {
                            sqlstr = sqlstr
                                            + " insert into KeyRYPhoneTZ (CreUser,A0188,Dept_Code,phoneport) select "
                                           + user.UserID.ToString() + ",A0188,Dept_Code,phoneport from A01 where A0188=" + user.UserID.ToString();
                                       
                        }
                        #endregion
                    }
                    else
                    {
                        // The user's own row is always included through the OR. Other active
                        // people must pass the access filter and, when this parameter is "1", also
                        // the customer assignment condition.
                        if (GlobalView.GetKeyStatisticsCustomrParam() == "1")//启用客户权限
                            sqlstr = sqlstr + " insert into KeyRYPhoneTZ (CreUser,A0188,Dept_Code,phoneport) select "
                        + user.UserID.ToString() + ",A0188,Dept_Code,phoneport from A01 where A0188=" + user.UserID.ToString()
                            + " or (Deleted=0 and A0191='1' and "
                            + GlobalView.KeyStatisticsCustomrAssign(user.UserID)
                            + " and " + AssignFilter + ")";
                        else
                            sqlstr = sqlstr + " insert into KeyRYPhoneTZ (CreUser,A0188,Dept_Code,phoneport) select "
                        + user.UserID.ToString() + ",A0188,Dept_Code,phoneport from A01 where A0188=" + user.UserID.ToString()
                            + " or (Deleted=0 and A0191='1' and "
                            + AssignFilter + ")";
                    }
                    #endregion
                }
                // Sends the delete plus any insert as one batch.
                _dal.ExecuteNonQuery(sqlstr);
                string _StartDate="",_EndDate="";
                // The range covers whole days, e.g. a start of the 5th and an end of the 7th spans
                // 00:00:00 on the 5th through 23:59:59 on the 7th. BETWEEN includes both ends.
                _StartDate = Convert.ToDateTime(query.start + " 00:00:00").ToString("yyyy-MM-dd 00:00:00");
                _EndDate = Convert.ToDateTime(query.end + " 23:59:59").ToString("yyyy-MM-dd 23:59:59");
                //1通话次数
                sqlstr = "update KeyRYPhoneTZ set F11=T1.F1 from KeyRYPhoneTZ,( select count(*) F1,ISnull(UserID,0) UserID from Saas_CDR where start_stamp Between '" + _StartDate + "' and '" + _EndDate + "' group by UserID) T1 where KeyRYPhoneTZ.A0188=T1.UserID and KeyRYPhoneTZ.CreUser=" + user.UserID.ToString();
                _dal.ExecuteNonQuery(sqlstr);
                //2呼入
                sqlstr = "update KeyRYPhoneTZ set F12=T1.F1 from KeyRYPhoneTZ,( select count(*) F1,ISnull(UserID,0) UserID from Saas_CDR where context='0' and start_stamp Between '" + _StartDate + "' and '" + _EndDate + "' group by UserID) T1 where KeyRYPhoneTZ.A0188=T1.UserID and KeyRYPhoneTZ.CreUser=" + user.UserID.ToString();
                _dal.ExecuteNonQuery(sqlstr);
                //3呼出
                sqlstr = "update KeyRYPhoneTZ set F13=T1.F1 from KeyRYPhoneTZ,( select count(*) F1,ISnull(UserID,0) UserID from Saas_CDR where context='1' and start_stamp Between '" + _StartDate + "' and '" + _EndDate + "' group by UserID) T1 where KeyRYPhoneTZ.A0188=T1.UserID and KeyRYPhoneTZ.CreUser=" + user.UserID.ToString();
                _dal.ExecuteNonQuery(sqlstr);
                //4接听
                sqlstr = "update KeyRYPhoneTZ set F14=T1.F1 from KeyRYPhoneTZ,( select count(*) F1,ISnull(UserID,0) UserID from Saas_CDR where context='0' and isnull(BillsecI,0)<>0 and start_stamp Between '" + _StartDate + "' and '" + _EndDate + "' group by UserID) T1 where KeyRYPhoneTZ.A0188=T1.UserID and KeyRYPhoneTZ.CreUser=" + user.UserID.ToString();
                _dal.ExecuteNonQuery(sqlstr);
                //5外呼
                sqlstr = "update KeyRYPhoneTZ set F15=T1.F1 from KeyRYPhoneTZ,( select count(*) F1,ISnull(UserID,0) UserID from Saas_CDR where context='1' and isnull(BillsecI,0)<>0 and start_stamp Between '" + _StartDate + "' and '" + _EndDate + "' group by UserID) T1 where KeyRYPhoneTZ.A0188=T1.UserID and KeyRYPhoneTZ.CreUser=" + user.UserID.ToString();
                _dal.ExecuteNonQuery(sqlstr);
                //6呼入时长
                sqlstr = "update KeyRYPhoneTZ set F16=T1.F1 from KeyRYPhoneTZ,( select sum(isnull(BillsecI,0)) F1,ISnull(UserID,0) UserID from Saas_CDR where context='0' and start_stamp Between '" + _StartDate + "' and '" + _EndDate + "' group by UserID) T1 where KeyRYPhoneTZ.A0188=T1.UserID and KeyRYPhoneTZ.CreUser=" + user.UserID.ToString();
                _dal.ExecuteNonQuery(sqlstr);
                //7外呼时长
                sqlstr = "update KeyRYPhoneTZ set F17=T1.F1 from KeyRYPhoneTZ,( select sum(isnull(BillsecI,0)) F1,ISnull(UserID,0) UserID from Saas_CDR where context='1' and start_stamp Between '" + _StartDate + "' and '" + _EndDate + "' group by UserID) T1 where KeyRYPhoneTZ.A0188=T1.UserID and KeyRYPhoneTZ.CreUser=" + user.UserID.ToString();
                _dal.ExecuteNonQuery(sqlstr);
                //8呼入接听数
                sqlstr = "update KeyRYPhoneTZ set F18=T1.F1 from KeyRYPhoneTZ,( select count(1) F1,ISnull(UserID,0) UserID from Saas_CDR where context='0' and isnull(BillsecI,0)>=60 and start_stamp Between '" + _StartDate + "' and '" + _EndDate + "' group by UserID) T1 where KeyRYPhoneTZ.A0188=T1.UserID and KeyRYPhoneTZ.CreUser=" + user.UserID.ToString();
                _dal.ExecuteNonQuery(sqlstr);
                //9呼出接通数
                sqlstr = "update KeyRYPhoneTZ set F19=T1.F1 from KeyRYPhoneTZ,( select count(1) F1,ISnull(UserID,0) UserID from Saas_CDR where context='1' and isnull(BillsecI,0)>=60 and start_stamp Between '" + _StartDate + "' and '" + _EndDate + "' group by UserID) T1 where KeyRYPhoneTZ.A0188=T1.UserID and KeyRYPhoneTZ.CreUser=" + user.UserID.ToString();
                _dal.ExecuteNonQuery(sqlstr);
                //10呼入接通数
                sqlstr = "update KeyRYPhoneTZ set F20=T1.F1 from KeyRYPhoneTZ,( select count(1) F1,ISnull(UserID,0) UserID from Saas_CDR where context='0' and isnull(BillsecI,0)>=180 and start_stamp Between '" + _StartDate + "' and '" + _EndDate + "' group by UserID) T1 where KeyRYPhoneTZ.A0188=T1.UserID and KeyRYPhoneTZ.CreUser=" + user.UserID.ToString();
                _dal.ExecuteNonQuery(sqlstr);
                //11呼出接通数
                sqlstr = "update KeyRYPhoneTZ set F21=T1.F1 from KeyRYPhoneTZ,( select count(1) F1,ISnull(UserID,0) UserID from Saas_CDR where context='1' and isnull(BillsecI,0)>=180 and start_stamp Between '" + _StartDate + "' and '" + _EndDate + "' group by UserID) T1 where KeyRYPhoneTZ.A0188=T1.UserID and KeyRYPhoneTZ.CreUser=" + user.UserID.ToString();
                _dal.ExecuteNonQuery(sqlstr);
                //12呼入接通数
                sqlstr = "update KeyRYPhoneTZ set F22=T1.F1 from KeyRYPhoneTZ,( select count(1) F1,ISnull(UserID,0) UserID from Saas_CDR where context='0' and isnull(BillsecI,0)>=300 and start_stamp Between '" + _StartDate + "' and '" + _EndDate + "' group by UserID) T1 where KeyRYPhoneTZ.A0188=T1.UserID and KeyRYPhoneTZ.CreUser=" + user.UserID.ToString();
                _dal.ExecuteNonQuery(sqlstr);
                //13呼出接通数
                sqlstr = "update KeyRYPhoneTZ set F23=T1.F1 from KeyRYPhoneTZ,( select count(1) F1,ISnull(UserID,0) UserID from Saas_CDR where context='1' and isnull(BillsecI,0)>=300 and start_stamp Between '" + _StartDate + "' and '" + _EndDate + "' group by UserID) T1 where KeyRYPhoneTZ.A0188=T1.UserID and KeyRYPhoneTZ.CreUser=" + user.UserID.ToString();
                _dal.ExecuteNonQuery(sqlstr);
                //14呼入接通数
                sqlstr = "update KeyRYPhoneTZ set F24=T1.F1 from KeyRYPhoneTZ,( select count(1) F1,ISnull(UserID,0) UserID from Saas_CDR where context='0' and isnull(BillsecI,0)>=600 and start_stamp Between '" + _StartDate + "' and '" + _EndDate + "' group by UserID) T1 where KeyRYPhoneTZ.A0188=T1.UserID and KeyRYPhoneTZ.CreUser=" + user.UserID.ToString();
                _dal.ExecuteNonQuery(sqlstr);
                //15呼出接通数
                sqlstr = "update KeyRYPhoneTZ set F25=T1.F1 from KeyRYPhoneTZ,( select count(1) F1,ISnull(UserID,0) UserID from Saas_CDR where context='1' and isnull(BillsecI,0)>=600 and start_stamp Between '" + _StartDate + "' and '" + _EndDate + "' group by UserID) T1 where KeyRYPhoneTZ.A0188=T1.UserID and KeyRYPhoneTZ.CreUser=" + user.UserID.ToString();
                _dal.ExecuteNonQuery(sqlstr);


                //16呼入通话分钟
                sqlstr = "update KeyRYPhoneTZ set F28=T1.F1 from KeyRYPhoneTZ,( select sum(isnull(CallMin,0)) F1,ISnull(UserID,0) UserID from Saas_CDR where context='0' and start_stamp Between '" + _StartDate + "' and '" + _EndDate + "' group by UserID) T1 where KeyRYPhoneTZ.A0188=T1.UserID and KeyRYPhoneTZ.CreUser=" + user.UserID.ToString();
                _dal.ExecuteNonQuery(sqlstr);
             }
            catch (Exception)
            {
                // A bare throw rethrows the exception with its original stack trace intact.
                throw;
            }

        }
        #endregion
    }
}
