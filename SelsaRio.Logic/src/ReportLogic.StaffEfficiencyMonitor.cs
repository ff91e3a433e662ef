/*
 * Two private report builders each fill a per-user scratch table: staff efficiency counts go to
 * KeyRYEfficiencyTZ and monitoring counts go to KeyRYMonitorTZ. Both follow the same order. They
 * read the RYWorkResultLookArea setting, delete the rows whose CreUser is the current user, insert
 * the A01 staff rows that user may see, and then run one UPDATE per count column over the query's
 * date range. Every statement is restricted to CreUser equal to the current UserID, so rows
 * written under other users' IDs are left alone. Staff with no source rows in the range are not
 * matched by an UPDATE, so that column is not set for them.
 */
using System;
using SelsaRio.Core;
using SelsaRio.Entity;
using LsDataAccess;
using SelsaRio.Entity.Query;
using BelteRix;
using System.Web;

using log4net;
using SelsaRio.UI.Model;
using System.Data.Common;
using Newtonsoft.Json;
using System.Data;
using System.Data.OleDb;

using System.Net.Mail;

using Newtonsoft.Json.Linq;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 报表统计模型
    /// </summary>
    public partial class ReportLogic : BaseLogic
    {
        #region 人员工作效率统计(入库)
        //入库
        private void ExeRYEfficiencyTJ(ReportQuery query)
        {
            try
            {
                //人工工作效率
                TDataAccess db = new TDataAccess();

                string strSql = "";

                //判断岗位系统参数中是否一律为1

                strSql = "select isnull(paramvalue,'0') from ysysparams where paramname='RYWorkResultLookArea'";

                // ExecuteScalar yields null when no ysysparams row matches, and the SQL isnull
                // only covers a NULL paramvalue. Both cases fall back to "0" below, which selects
                // the filtered branch.
                object objflag = db.ExecuteScalar(strSql);
                if (Convert.IsDBNull(objflag) || objflag == null)
                {
                    objflag = "0";
                }

                // The delete and the chosen insert are joined into one batch and sent by the
                // single ExecuteNonQuery below. The delete must come first so a rerun does not add
                // a second copy of this user's rows.
                strSql = "delete from KeyRYEfficiencyTZ where CreUser=" + this.user.UserID;
                // With the setting at "1", every row with Deleted=0 and A0191='1' is taken, and
                // the user's table filter is not applied.
                if (objflag.ToString() == "1")
                {
                    // For UserID -99 the user's own A01 row is added by OR even when it fails the
                    // Deleted/A0191 condition.
                    if (user.UserID == -99)
                    {
                        strSql += " insert into KeyRYEfficiencyTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID + ",A0188,Dept_Code,KPIType,A0148 from A01 where (Deleted=0 and A0191='1') or A0188=" + user.UserID;
                    }
                    else
                    {
                        strSql += " insert into KeyRYEfficiencyTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID + ",A0188,Dept_Code,KPIType,A0148 from A01 where Deleted=0 and A0191='1'";
                    }

                }
                else
                {
                    // GetTableFilter returns SQL condition text for A01 that is pasted directly
                    // into the WHERE clauses below.
                    string sTableFilter = TWebUser.GetTableFilter("", "A01", this.user.UserID);
                    // IndexOf > 0 ignores a match at position 0. For a filter "Dept_Code='01' AND
                    // (1=0)", " AND (1=0)" is found at index 14, so a user other than -99 gets
                    // only their own row.
                    if (((sTableFilter.IndexOf("1=2") > 0) || (sTableFilter.IndexOf(" AND (1=0)") > 0)) && this.user.UserID != -99)
                    {
                        strSql += " insert into KeyRYEfficiencyTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID + ",A0188,Dept_Code,KPIType,A0148 from A01 where A0188=" + user.UserID;
                    }
                    else if (GlobalView.GetKeyStatisticsCustomrParam() == "1") //项目跟进指标按委托企业负责人的
                    {
                        // The branches are tested in order and the first match wins. Here
                        // GlobalView.KeyStatisticsCustomrAssign supplies an extra condition that
                        // is ANDed with the table filter. The OR keeps the user's own row in every
                        // filtered branch.
                        strSql += " insert into KeyRYEfficiencyTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID + ",A0188,Dept_Code,KPIType,A0148 from A01 where A0188=" + user.UserID + " or (Deleted=0 and A0191='1' and " + GlobalView.KeyStatisticsCustomrAssign(this.user.UserID) + " and " + sTableFilter + ")";
                    }
                    else if (GlobalView.GetRYTZAreaFlagParam() == "1")
                    {
                        // This branch differs from the default below only in also accepting
                        // A0191='2'.
                        strSql += " insert into KeyRYEfficiencyTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID + ",A0188,Dept_Code,KPIType,A0148 from A01 where A0188=" + user.UserID + " or (Deleted=0 and (A0191='1' or A0191='2') and " + sTableFilter + ")";
                    }
                    else
                    {
                        strSql += " insert into KeyRYEfficiencyTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID + ",A0188,Dept_Code,KPIType,A0148 from A01 where A0188=" + user.UserID + " or (Deleted=0 and A0191='1' and " + sTableFilter + ")";
                    }
                }

                // From here on the scratch rows exist. All the count UPDATEs below depend on them,
                // so they must run after this call.
                db.ExecuteNonQuery(strSql);

                string strbegin = "";
                string strend = "";
                // The dates are parsed and then re-formatted so both bounds are plain "yyyy-MM-dd
                // HH:mm:ss" strings for the SQL BETWEEN. An unparseable start or end makes
                // Convert.ToDateTime throw FormatException, which reaches the caller through the
                // catch below.
                DateTime dtStart = Convert.ToDateTime(query.start + " 00:00:00");
                strbegin = dtStart.ToString("yyyy-MM-dd 00:00:00");

                DateTime dtOver = Convert.ToDateTime(query.end + " 23:59:59");
                // The end is pinned to 23:59:59 so the last day of the range is included in
                // BETWEEN.
                strend = dtOver.ToString("yyyy-MM-dd 23:59:59");

                //推荐人选个数
                strSql = "update KeyRYEfficiencyTZ set F1=T1.F1 from KeyRYEfficiencyTZ,( select count(*) F1,LastA0188 A0188 from KeyProjectResume where LastDate Between '" + strbegin + "' and '" + strend + "' group by LastA0188) T1 where KeyRYEfficiencyTZ.A0188=T1.A0188 and KeyRYEfficiencyTZ.CreUser=" + this.user.UserID;
                // Each count UPDATE has the same shape. A grouped subquery counts source rows per
                // staff key, and UPDATE…FROM joins it to the scratch rows on A0188 and CreUser.
                // Here F1 counts KeyProjectResume rows by LastA0188 on LastDate.
                db.ExecuteNonQuery(strSql);

                //投递个数（按照简历投递记录）
                strSql = "update KeyRYEfficiencyTZ set F2=T1.F1 from KeyRYEfficiencyTZ,( select count(*) F1,RA0188 from KeyPR_Recommend where RDate Between '" + strbegin + "' and '" + strend + "' group by RA0188) T1 where KeyRYEfficiencyTZ.A0188=T1.RA0188 and KeyRYEfficiencyTZ.CreUser=" + this.user.UserID;
                // F2 counts KeyPR_Recommend rows by RA0188 whose RDate falls in the range.
                db.ExecuteNonQuery(strSql);

                //面试邀约个数
                if (GlobalView.GetRYTJF14FlagParam() == "1")
                {
                    // When GlobalView.GetRYTJF14FlagParam() returns "1", rows with InterviewStatus
                    // 'not present' are left out of F3. Both variants count ClientInterview notes
                    // with Interviewround 1 and active NULL or 1, grouped by ModifyUser.
                    strSql = "update KeyRYEfficiencyTZ set F3=T1.F1 from KeyRYEfficiencyTZ,( select count(*) F1,ModifyUser from KeyProjectPRNote where KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.Interviewround,0)=1 and isnull(KeyProjectPRNote.active,1)=1 and isnull(KeyProjectPRNote.InterviewStatus,'')<>'not present' and (KeyProjectPRNote.Interviewdate Between '" + strbegin + "' and '" + strend + "') group by ModifyUser) T1 where KeyRYEfficiencyTZ.A0188=T1.ModifyUser and KeyRYEfficiencyTZ.CreUser=" + this.user.UserID;
                     db.ExecuteNonQuery(strSql);
                }
                else
                {
                    // This is the same F3 count without the InterviewStatus exclusion.
                    strSql = "update KeyRYEfficiencyTZ set F3=T1.F1 from KeyRYEfficiencyTZ,( select count(*) F1,ModifyUser from KeyProjectPRNote where KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.Interviewround,0)=1 and isnull(KeyProjectPRNote.active,1)=1 and (KeyProjectPRNote.Interviewdate Between '" + strbegin + "' and '" + strend + "') group by ModifyUser) T1 where KeyRYEfficiencyTZ.A0188=T1.ModifyUser and KeyRYEfficiencyTZ.CreUser=" + this.user.UserID;
                     db.ExecuteNonQuery(strSql);
                }

                //面试推荐个数
                if (GlobalView.GetRYTJF14FlagParam() == "1")
                {
                    // F10 uses the same flag and filters, except that it selects notes with
                    // NoteStatus 'Final' instead of Interviewround 1.
                    strSql = "update KeyRYEfficiencyTZ set F10=T1.F1 from KeyRYEfficiencyTZ,( select count(*) F1,ModifyUser from KeyProjectPRNote where KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.NoteStatus,'')='Final' and isnull(KeyProjectPRNote.active,1)=1 and isnull(KeyProjectPRNote.InterviewStatus,'')<>'not present' and (KeyProjectPRNote.Interviewdate Between '" + strbegin + "' and '" + strend + "') group by ModifyUser) T1 where KeyRYEfficiencyTZ.A0188=T1.ModifyUser and KeyRYEfficiencyTZ.CreUser=" + this.user.UserID;
                    db.ExecuteNonQuery(strSql);
                }
                else
                {
                    strSql = "update KeyRYEfficiencyTZ set F10=T1.F1 from KeyRYEfficiencyTZ,( select count(*) F1,ModifyUser from KeyProjectPRNote where KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.NoteStatus,'')='Final' and isnull(KeyProjectPRNote.active,1)=1 and (KeyProjectPRNote.Interviewdate Between '" + strbegin + "' and '" + strend + "') group by ModifyUser) T1 where KeyRYEfficiencyTZ.A0188=T1.ModifyUser and KeyRYEfficiencyTZ.CreUser=" + this.user.UserID;
                    // In this variant notes of any InterviewStatus count toward F10.
                    db.ExecuteNonQuery(strSql);
                }

                //录用个数
                strSql = "update KeyRYEfficiencyTZ set F4=T1.F1 from KeyRYEfficiencyTZ,( select count(*) F1,LastUser from KeyProject_LY where LYDate Between '" + strbegin + "' and '" + strend + "' and LYStatus in ('68','7','74','77','78','79') group by LastUser) T1 where KeyRYEfficiencyTZ.A0188=T1.LastUser and KeyRYEfficiencyTZ.CreUser=" + this.user.UserID;
                // F4 counts KeyProject_LY rows by LastUser on LYDate whose LYStatus is in the
                // listed set.
                db.ExecuteNonQuery(strSql);

                //入职个数
                strSql = "update KeyRYEfficiencyTZ set F5=T1.F1 from KeyRYEfficiencyTZ,( select count(*) F1,LastUser from KeyProject_LY where WorkDate2 Between '" + strbegin + "' and '" + strend + "' and LYStatus in ('7','74','77','78','79')  group by LastUser) T1 where KeyRYEfficiencyTZ.A0188=T1.LastUser and KeyRYEfficiencyTZ.CreUser=" + this.user.UserID;
                // F5 switches the date to WorkDate2 and uses the F4 status list without '68'.
                db.ExecuteNonQuery(strSql);

                //离职个数
                strSql = "update KeyRYEfficiencyTZ set F6=T1.F1 from KeyRYEfficiencyTZ,( select count(*) F1,LastUser from KeyProject_LY where WorkDate2 Between '" + strbegin + "' and '" + strend + "' and LYStatus in ('78')  group by LastUser) T1 where KeyRYEfficiencyTZ.A0188=T1.LastUser and KeyRYEfficiencyTZ.CreUser=" + this.user.UserID;
                // F6 also uses WorkDate2 but only status '78'. For the same range, every row it
                // counts is also counted in F5.
                db.ExecuteNonQuery(strSql);

                //回款个数
                strSql = "update KeyRYEfficiencyTZ set F7=T1.F1 from KeyRYEfficiencyTZ,( select KeyProject_LY.LastUser,count(1) F1  from  KeyCusHT_Pay inner join KeyProject_LY on  KeyCusHT_Pay.PID=KeyProject_LY.PID and KeyCusHT_Pay.ResumeID=KeyProject_LY.ResumeID  where KeyCusHT_Pay.MoneyTime between '" + strbegin + "' and '" + strend + "' group by KeyProject_LY.LastUser ) T1 where KeyRYEfficiencyTZ.A0188=T1.LastUser and KeyRYEfficiencyTZ.CreUser=" + this.user.UserID;
                // F7 joins payments to KeyProject_LY on both PID and ResumeID. A payment that
                // matches several KeyProject_LY rows is counted once per match, and the credit
                // goes to each row's LastUser.
                db.ExecuteNonQuery(strSql);

                //跟进个数
                strSql = "update KeyRYEfficiencyTZ set F8=T1.F1 from KeyRYEfficiencyTZ,( select count(*) F1,LastUser from KeyProject_LY where LYDate Between '" + strbegin + "' and '" + strend + "' and LYStatus not in ('68','7','74','77','78','79') group by LastUser) T1 where KeyRYEfficiencyTZ.A0188=T1.LastUser and KeyRYEfficiencyTZ.CreUser=" + this.user.UserID;
                // F8 is the complement of the F4 status list on LYDate. NOT IN drops rows whose
                // LYStatus is NULL. For example, a user with three rows in range, one in the list,
                // one outside it and one NULL, gets F4=1, F8=1 and F9=3.
                db.ExecuteNonQuery(strSql);

                //跟进人次
                strSql = "update KeyRYEfficiencyTZ set F9=T1.F1 from KeyRYEfficiencyTZ,( select count(*) F1,LastUser from KeyProject_LY where LYDate Between '" + strbegin + "' and '" + strend + "'  group by LastUser) T1 where KeyRYEfficiencyTZ.A0188=T1.LastUser and KeyRYEfficiencyTZ.CreUser=" + this.user.UserID;
                // F9 counts all KeyProject_LY rows on LYDate regardless of status.
                db.ExecuteNonQuery(strSql);

            }
            catch (Exception)
            {
                // A bare throw rethrows the original exception with its stack trace. No rollback
                // is done, so statements that already ran stay applied.
                throw;
            }

        }

        #endregion 函数:人员工作效率统计(入库)

        #region 监控人员工作统计(入库)
        //入库
        private void ExeRYMonitorTZ(ReportQuery query)
        {
            try
            {
                //监控人工工作量
                TDataAccess db = new TDataAccess();

                string strSql = "";

                //判断岗位系统参数中是否一律为1

                strSql = "select isnull(paramvalue,'0') from ysysparams where paramname='RYWorkResultLookArea'";

                // The scope setting is read and defaulted exactly as in the efficiency method.
                // Both methods therefore insert the same staff set for the same user and settings.
                object objflag = db.ExecuteScalar(strSql);
                if (Convert.IsDBNull(objflag) || objflag == null)
                {
                    objflag = "0";
                }

                // As before, the delete and insert go as one batch, with the delete first so
                // repeated runs do not duplicate this user's rows.
                strSql = "delete from KeyRYMonitorTZ where CreUser=" + this.user.UserID;

                if (objflag.ToString() == "1")
                {
                    if (user.UserID == -99)
                    {
                        strSql += " insert into KeyRYMonitorTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID + ",A0188,Dept_Code,KPIType,A0148 from A01 where (Deleted=0 and A0191='1') or A0188=" + user.UserID;
                    }
                    else
                    {
                        strSql += " insert into KeyRYMonitorTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID + ",A0188,Dept_Code,KPIType,A0148 from A01 where Deleted=0 and A0191='1'";
                    }
                }
                else
                {
                    string sTableFilter = TWebUser.GetTableFilter("", "A01", this.user.UserID);
                    // This uses the same "1=2" / " AND (1=0)" check as the efficiency method.
                    // IndexOf must be greater than 0, and UserID -99 is exempt.
                    if (((sTableFilter.IndexOf("1=2") > 0) || (sTableFilter.IndexOf(" AND (1=0)") > 0)) && this.user.UserID != -99)
                    {
                        strSql += " insert into KeyRYMonitorTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID + ",A0188,Dept_Code,KPIType,A0148 from A01 where A0188=" + user.UserID;
                    }
                    else if (GlobalView.GetKeyStatisticsCustomrParam() == "1") //项目跟进指标按委托企业负责人的
                    {
                        strSql += " insert into KeyRYMonitorTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID + ",A0188,Dept_Code,KPIType,A0148 from A01 where A0188=" + user.UserID + " or (Deleted=0 and A0191='1' and " + GlobalView.KeyStatisticsCustomrAssign(this.user.UserID) + " and " + sTableFilter + ")";
                    }
                    else if (GlobalView.GetRYTZAreaFlagParam() == "1")
                    {
                        strSql += " insert into KeyRYMonitorTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID + ",A0188,Dept_Code,KPIType,A0148 from A01 where A0188=" + user.UserID + " or (Deleted=0 and (A0191='1' or A0191='2') and " + sTableFilter + ")";
                    }
                    else
                    {
                        strSql += " insert into KeyRYMonitorTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID + ",A0188,Dept_Code,KPIType,A0148 from A01 where A0188=" + user.UserID + " or (Deleted=0 and A0191='1' and " + sTableFilter + ")";
                    }
                }

                // The scratch rows must exist before the count UPDATEs below can match them.
                db.ExecuteNonQuery(strSql);

                string strbegin = "";
                string strend = "";
                // The same date handling applies: the bounds cover whole days, and bad input
                // throws FormatException to the caller.
                DateTime dtStart = Convert.ToDateTime(query.start + " 00:00:00");
                strbegin = dtStart.ToString("yyyy-MM-dd 00:00:00");

                DateTime dtOver = Convert.ToDateTime(query.end + " 23:59:59");
                strend = dtOver.ToString("yyyy-MM-dd 23:59:59");

                //前程查看人数
                strSql = "update KeyRYMonitorTZ set F1=T1.F1 from KeyRYMonitorTZ,( select count(*) F1,A0188 from ZPSS1_0 where ClickTime Between '" + strbegin + "' and '" + strend + "' group by A0188) T1 where KeyRYMonitorTZ.A0188=T1.A0188 and KeyRYMonitorTZ.CreUser=" + this.user.UserID;
                // F1 counts ZPSS1_0 rows per A0188 on ClickTime. Staff without rows in the range
                // are not matched.
                db.ExecuteNonQuery(strSql);

                //线下简历板块访问数
                strSql = "update KeyRYMonitorTZ set F2=T1.F1 from KeyRYMonitorTZ,( select count(*) F1,A0188 from KeyCustomerClick where ClickTime Between '" + strbegin + "' and '" + strend + "' group by A0188) T1 where KeyRYMonitorTZ.A0188=T1.A0188 and KeyRYMonitorTZ.CreUser=" + this.user.UserID;
                // F2 counts KeyCustomerClick rows per A0188 on ClickTime.
                db.ExecuteNonQuery(strSql);

                //线下培训板块访问数
                strSql = "update KeyRYMonitorTZ set F3=T1.F1 from KeyRYMonitorTZ,( select count(*) F1,A0188 from KeyProjectClick where ClickTime Between '" + strbegin + "' and '" + strend + "' group by A0188) T1 where KeyRYMonitorTZ.A0188=T1.A0188 and KeyRYMonitorTZ.CreUser=" + this.user.UserID;
                // F3 counts KeyProjectClick rows per A0188 on ClickTime.
                db.ExecuteNonQuery(strSql);

                //信保通分享人数
                strSql = "update KeyRYMonitorTZ set F4=T1.F1 from KeyRYMonitorTZ,( select count(*) F1,A0188 from ZPSS1_2 where CopyTime Between '" + strbegin + "' and '" + strend + "' group by A0188) T1 where KeyRYMonitorTZ.A0188=T1.A0188 and KeyRYMonitorTZ.CreUser=" + this.user.UserID;
                // F4 uses CopyTime rather than ClickTime when counting ZPSS1_2 rows per A0188.
                db.ExecuteNonQuery(strSql);

            }
            catch (Exception)
            {
                // The exception is rethrown unchanged. Earlier statements, including the delete
                // and insert, stay applied.
                throw;
            }

        }

        #endregion 函数:监控人员工作统计(入库)

    }
}
