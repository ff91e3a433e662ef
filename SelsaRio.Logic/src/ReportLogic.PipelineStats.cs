/*
 * Rebuilds the current user's rows in KeyRYResultPipelineTZ and fills their pipeline counts F1 to
 * F12 from KeyProjectResume. First it deletes every row tagged with the user's id in CreUser. It
 * then inserts one row per A01 person the user may see, and the scope rules pick which people.
 * Each count is a separate UPDATE joined on A0188 and limited to this CreUser, so the insert batch
 * has to run before any update. Every 30 minutes at most, a shared timestamp on GlobalView also
 * triggers a backfill of resume status and work dates that the F8 to F11 counts depend on.
 */
using System;
using System.Linq;
using System.Data;

using SelsaRio.Entity;
using SelsaRio.Entity.Query;
using Newtonsoft.Json;
using LsDataAccess;
using Aspose.Cells;
using SelsaRio.Core;


namespace SelsaRio.Logic
{
    public partial class ReportLogic : BaseLogic
    {
        /// <summary>
        /// Scope comes from three sources: blPartTimeFlag, the RYWorkResultLookArea system
        /// parameter, and the A01 row filter from TWebUser. query.status narrows the rows within
        /// that scope, and query.start and query.end are parsed as dates.
        /// </summary>
        private void ExePipelineTJ(ReportQuery query, bool blPartTimeFlag)
        {
            // Any exception ends the method quietly, so the table keeps whatever the statements
            // already run have written.
            try
            {
                TDataAccess dal = new TDataAccess();
                string strSql = "";
                string strCountSql = "";
                // ISNULL maps a stored null value to '0'. When no parameter row exists the scalar
                // comes back empty, and the next line covers that case.
                strSql = "select isnull(paramvalue,'0') from ysysparams where paramname='RYWorkResultLookArea'";
                // A DBNull or null result defaults to "0", which sends control to the filter-based
                // branch further down.
                object o = dal.ExecuteScalar(strSql); if (Convert.IsDBNull(o) || o == null) { o = "0"; }


                // Clears this user's rows in both tables so the report starts empty. Rows of other
                // users are left alone because the delete keys on CreUser.
                strSql = "delete from KeyRYResultPipelineTZ where CreUser=" + user.UserID.ToString();
                // The delete statements and the insert chosen below are joined with leading spaces
                // into one batch. That batch runs as a single call before any count update.
                strSql += " delete from KeyDeptResultPipelineTZ1 where CreUser=" + user.UserID.ToString();

                // The part-time flag wins over every other scope rule. It takes all non-deleted
                // A01 rows with A0191 '2' and ignores query.status.
                if (blPartTimeFlag == true)
                {
                    strSql += " insert into KeyRYResultPipelineTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where Deleted=0 and A0191='" + "2" + "'";
                }
                else  if (o.ToString() == "1")//操作人可以看到本部门
                {
                    //在职/试用/离职/全部						
                    if (query.status != null && query.status == "在职")
                    {
                        // User id -99 also gets the A01 row whose A0188 is -99, even when that row
                        // fails the Deleted and A0191 test.
                        if (user.UserID == -99)
                        {
                            strSql += " insert into KeyRYResultPipelineTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where (Deleted=0 and A0191='" + "1" + "') or A0188=-99";
                        }
                        else
                        {
                            strSql += " insert into KeyRYResultPipelineTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where (Deleted=0 and A0191='" + "1" + "')";
                        }
                    }
                    else if (query.status != null && query.status == "试用")
                    {
                        // "试用" picks at most 100 people whose A0141 is between four months ago and
                        // today, compared as yyyy-MM-dd strings.
                        strSql += " insert into KeyRYResultPipelineTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select top 100 " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where A0141 between '" + DateTime.Now.AddMonths(-4).ToString("yyyy-MM-dd") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd") + "' and Deleted=0 and A0191='" + "1" + "'";
                    }
                    else if (query.status != null && query.status == "离职")
                    {
                        // Counts A0191 '4' rows with A0134 in the last year, from 00:00:01 on the
                        // same day one year back to 23:59:59 today. The count decides how wide the
                        // window below is.
                        strCountSql = "select count(1) from A01 where (A0134 is not null and A0134 between '" + DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd 00:00:01") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' )";
                        // With more than 200 matches the window shrinks to three months, otherwise
                        // it stays at one year; both inserts still cap at top 100. int.Parse
                        // throws if the scalar is null, and the outer catch takes that.
                        if (int.Parse(dal.ExecuteScalar(strCountSql).ToString()) > 200)
                        {
                            strSql += " insert into KeyRYResultPipelineTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select top 100 " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where A0134 is not null and A0134 between '" + DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd 00:00:01") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' and  Deleted=0 ";
                        }
                        else
                        {
                            strSql += " insert into KeyRYResultPipelineTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select top 100 " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where A0134 is not null and A0134 between '" + DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd 00:00:01") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' and Deleted=0 ";
                        }
                    }
                    else if (user.UserID == -99)
                    {
                        // When no status filter applies, the -99 user gets the same set as the
                        // "在职" case with the extra A0188=-99 row.
                        strSql += " insert into KeyRYResultPipelineTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where (Deleted=0 and A0191='" + "1" + "') or A0188=-99";
                    }
                    else
                    {
                        strSql += " insert into KeyRYResultPipelineTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where (Deleted=0 and A0191='" + "1" + "')";
                    }
                }
                else
                {
                    // The filter string is placed as-is into later WHERE clauses, so it must be
                    // valid SQL for table A01.
                    string sqlwhere = TWebUser.GetTableFilter("", "A01", user.UserID);
                    // A filter holding "1=2" or " AND (1=0)" means the user sees no one else, and
                    // the user then falls back to their own row. IndexOf > 0 ignores a match at
                    // position 0. User -99 never takes this path.
                    if ((sqlwhere.IndexOf("1=2") > 0 || sqlwhere.IndexOf(" AND (1=0)") > 0) && user.UserID != -99)
                    {
                        //自己
                        //在职/试用/离职/全部						
                        if (query.status != null && query.status == "在职")
                        {
                            // With no wider scope, "在职" gives just the caller's own A01 row, with
                            // no Deleted or A0191 check.
                            strSql += " insert into KeyRYResultPipelineTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where A0188=" + user.UserID.ToString();
                        }
                        else if (query.status != null && query.status == "试用")
                        {
                            // "1=2" selects nothing, so "试用" and "离职" leave this user's table
                            // empty and every later update changes no rows.
                            strSql += " insert into KeyRYResultPipelineTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where 1=2";
                        }
                        else if (query.status != null && query.status == "离职")
                        {
                            strSql += " insert into KeyRYResultPipelineTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where 1=2";
                        }
                        else
                        {
                            strSql += " insert into KeyRYResultPipelineTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where A0188=" + user.UserID.ToString();
                        }
                    }
                    else
                    {
                        // When the custom-statistics parameter is "1", it wins over query.status.
                        // The result is the caller's own row plus active rows that pass both the
                        // assignment condition and the table filter.
                        if (GlobalView.GetKeyStatisticsCustomrParam() == "1")
                        {
                            strSql += " insert into KeyRYResultPipelineTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where A0188=" + user.UserID.ToString() + " or (Deleted=0 and A0191='1' and " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + sqlwhere + ")";
                        }
                        else if (GlobalView.GetRYTZAreaFlagParam() == "1")
                        {
                            //在职/试用/离职/全部						
                            if (query.status != null && query.status == "在职")
                            {
                                // Under the area flag, the allowed set widens to A0191 '1' or '2'.
                                // The caller's own row is always added through the OR.
                                strSql += " insert into KeyRYResultPipelineTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where A0188=" + user.UserID.ToString() + " or (Deleted=0 and (A0191='" + "1" + "' or A0191='2') and " + sqlwhere + ")";
                            }
                            else if (query.status != null && query.status == "试用")
                            {
                                // The same four-month A0141 window as the unfiltered case, with
                                // top 100, but limited by the table filter and the wider A0191
                                // set.
                                strSql += " insert into KeyRYResultPipelineTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select top 100 " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where (A0141 between '" + DateTime.Now.AddMonths(-4).ToString("yyyy-MM-dd") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd") + "' and Deleted=0 and (A0191='" + "1" + "' or A0191='2') and " + sqlwhere + ")";
                            }
                            else if (query.status != null && query.status == "离职")
                            {
                                // The count includes the table filter, so the 200 threshold
                                // applies only to people this user can see.
                                strCountSql = "select count(1) from A01 where (A0134 is not null and A0134 between '" + DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd 00:00:01") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' and " + sqlwhere + ")";
                                if (int.Parse(dal.ExecuteScalar(strCountSql).ToString()) > 200)
                                {
                                    strSql += " insert into KeyRYResultPipelineTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select top 100 " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where (A0134 is not null and A0134 between '" + DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd 00:00:01") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' and " + sqlwhere + ")";
                                }
                                else
                                {
                                    // When the visible count is 200 or less, all of that one-year
                                    // window is kept, still capped at 100 rows.
                                    strSql += " insert into KeyRYResultPipelineTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select top 100 " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where (A0134 is not null and A0134 between '" + DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd 00:00:01") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' and " + sqlwhere + ")";
                                }
                            }
                            else
                            {
                                // No status given: own row plus visible people with A0191 '1' or
                                // '2'.
                                strSql += " insert into KeyRYResultPipelineTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where A0188=" + user.UserID.ToString() + " or (Deleted=0 and (A0191='" + "1" + "' or A0191='2') and " + sqlwhere + ")";
                            }
                        }
                        else if (query.status != null && query.status == "在职")
                        {
                            // Default scope for "在职": own row plus non-deleted visible rows with
                            // A0191 '1'.
                            strSql += " insert into KeyRYResultPipelineTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where A0188=" + user.UserID.ToString() + " or (Deleted=0 and A0191='" + "1" + "' and " + sqlwhere + ")";
                        }
                        else if (query.status != null && query.status == "试用")
                        {
                            // Same four-month A0141 window and top 100 cap, without the area
                            // flag's '2' value.
                            strSql += " insert into KeyRYResultPipelineTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select top 100 " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where (A0141 between '" + DateTime.Now.AddMonths(-4).ToString("yyyy-MM-dd") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd") + "' and Deleted=0 and A0191='" + "1" + "' and " + sqlwhere + ")";
                        }
                        else if (query.status != null && query.status == "离职")
                        {
                            strCountSql = "select count(1) from A01 where (A0134 is not null and A0134 between '" + DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd 00:00:01") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' and " + sqlwhere + ")";
                            // Worked case: if 250 visible people left in the past year, 250 > 200
                            // and the three-month window is used. If 150 left, the whole year is
                            // kept.
                            if (int.Parse(dal.ExecuteScalar(strCountSql).ToString()) > 200)
                            {
                                strSql += " insert into KeyRYResultPipelineTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select top 100 " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where (A0134 is not null and A0134 between '" + DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd 00:00:01") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' and " + sqlwhere + ")";
                            }
                            else
                            {
                                strSql += " insert into KeyRYResultPipelineTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select top 100 " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where (A0134 is not null and A0134 between '" + DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd 00:00:01") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' and " + sqlwhere + ")";
                            }
                        }
                        else
                        {
                            // A blank or unknown status falls through to the same set as "在职".
                            strSql += " insert into KeyRYResultPipelineTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where A0188=" + user.UserID.ToString() + " or (Deleted=0 and A0191='" + "1" + "' and " + sqlwhere + ")";
                        }
                    }
                }
                // Runs the whole delete-and-insert batch. Every count update below joins against
                // the rows it creates.
                dal.ExecuteNonQuery(strSql);

                string sys = ExeTJColumnString("table1").ToString();


                bool blDemoUser = false;
                if (GlobalView.GetDemoSystemFlagParam() == "1") blDemoUser = true;

                // query.start and query.end must parse as dates once the time is added. A bad
                // value throws into the outer catch after the insert has already run.
                DateTime starttime = Convert.ToDateTime(query.start + " 00:00:00");
                string startstr = starttime.ToString("yyyy-MM-dd 00:00:00");
                DateTime endtime = Convert.ToDateTime(query.end + " 23:59:59");
                string endstr = endtime.ToString("yyyy-MM-dd 23:59:59");
                // The backfill runs only if the last one is more than 30 minutes old. The
                // timestamp is set before the updates, so a failed backfill still waits 30 minutes
                // before the next try.
                if (DateTime.Compare(GlobalView.GlobalPipelineTJTime, DateTime.Now.AddMinutes(-30)) < 0)
                {
                    GlobalView.GlobalPipelineTJTime = DateTime.Now;
                    //20150907对status is null的提交简历数进行强制更新

                    strSql = "update KeyProjectResume set ProjectStatus=t2.PStatus from KeyProject t2 where ProjectStatus is null and t2.id=KeyProjectResume.pid";

                    //20150908 不该根据工号，根据简历号更新LY1,LY2
                    strSql += " update KeyProjectResume set WorkDate1=t2.WorkDate1,WorkDate2=t2.WorkDate2 from KeyProject_LY t2 where t2.PID=KeyProjectResume.PID and t2.ResumeID=KeyProjectResume.RID";
                    // Copies ProjectStatus from KeyProject where it is null, so those resumes pass
                    // the ProjectStatus=0 checks below. It also copies WorkDate1 and WorkDate2
                    // from KeyProject_LY matched on both PID and ResumeID.
                    dal.ExecuteNonQuery(strSql);
                }



                //新增简历 
                strSql = "update KeyRYResultPipelineTZ set F1=T1.F1 from KeyRYResultPipelineTZ,( select count(*) F1,LastA0188 from KeyProjectResume where RejectStatus is null and ProjectStatus=0 and Status in ('" + "0" + "','" + "1" + "','" + "10" + "','" + "12" + "','" + "13" + "','" + "14" + "','" + "15" + "','" + "18" + "') group by LastA0188) T1 where KeyRYResultPipelineTZ.A0188=T1.LastA0188 and KeyRYResultPipelineTZ.CreUser=" + user.UserID.ToString();
                // F1 counts live resumes, meaning RejectStatus is null and ProjectStatus is 0,
                // with one of the listed statuses, credited to LastA0188. A row whose person has
                // no match is not touched, so its F1 stays as inserted.
                dal.ExecuteNonQuery(strSql);
                //客户简历  4,45
                strSql = "update KeyRYResultPipelineTZ set F2=T1.F1 from KeyRYResultPipelineTZ,( select count(*) F1,CVSentUser from KeyProjectResume where RejectStatus is null and CVSentUser is not null and ProjectStatus=0 and Status in ('" + "4" + "','" + "45" + "') group by CVSentUser) T1 where KeyRYResultPipelineTZ.A0188=T1.CVSentUser and KeyRYResultPipelineTZ.CreUser=" + user.UserID.ToString();
                // F2 counts live status 4 or 45 resumes, credited to CVSentUser. A resume with no
                // CVSentUser is skipped.
                dal.ExecuteNonQuery(strSql);
                //现场面试  5,51,52,53,56,58,60,63,65,66

                strSql = "update KeyRYResultPipelineTZ set F3=T1.F1 from KeyRYResultPipelineTZ,( select count(*) F1,InterviewUser from KeyProjectResume where RejectStatus is null and InterviewUser is not null and ProjectStatus=0 and isnull(InterviewCnt,0)=1 and Status in ('" + "5" + "','" + "51" + "','" + "52" + "','" + "53" + "','" + "56" + "','" + "58" + "','" + "60" + "','" + "63" + "','" + "65" + "','" + "66" + "') group by InterviewUser) T1 where KeyRYResultPipelineTZ.A0188=T1.InterviewUser and KeyRYResultPipelineTZ.CreUser=" + user.UserID.ToString();
                // F3 to F6 all use the same interview status set and split by InterviewCnt, with
                // null treated as 0. A null count matches none of the four columns, so it is left
                // out. This column takes exactly one interview.
                dal.ExecuteNonQuery(strSql);


                strSql = "update KeyRYResultPipelineTZ set F4=T1.F1 from KeyRYResultPipelineTZ,( select count(*) F1,InterviewUser from KeyProjectResume where RejectStatus is null and InterviewUser is not null and ProjectStatus=0 and isnull(InterviewCnt,0)=2 and Status in ('" + "5" + "','" + "51" + "','" + "52" + "','" + "53" + "','" + "56" + "','" + "58" + "','" + "60" + "','" + "63" + "','" + "65" + "','" + "66" + "') group by InterviewUser) T1 where KeyRYResultPipelineTZ.A0188=T1.InterviewUser and KeyRYResultPipelineTZ.CreUser=" + user.UserID.ToString();
                // F4 takes exactly two interviews, credited to InterviewUser.
                dal.ExecuteNonQuery(strSql);

                strSql = "update KeyRYResultPipelineTZ set F5=T1.F1 from KeyRYResultPipelineTZ,( select count(*) F1,InterviewUser from KeyProjectResume where RejectStatus is null and InterviewUser is not null and ProjectStatus=0 and isnull(InterviewCnt,0)=3 and Status in ('" + "5" + "','" + "51" + "','" + "52" + "','" + "53" + "','" + "56" + "','" + "58" + "','" + "60" + "','" + "63" + "','" + "65" + "','" + "66" + "') group by InterviewUser) T1 where KeyRYResultPipelineTZ.A0188=T1.InterviewUser and KeyRYResultPipelineTZ.CreUser=" + user.UserID.ToString();
                // F5 takes exactly three interviews.
                dal.ExecuteNonQuery(strSql);


                strSql = "update KeyRYResultPipelineTZ set F6=T1.F1 from KeyRYResultPipelineTZ,( select count(*) F1,InterviewUser from KeyProjectResume where RejectStatus is null and InterviewUser is not null and ProjectStatus=0 and isnull(InterviewCnt,0)>3 and Status in ('" + "5" + "','" + "51" + "','" + "52" + "','" + "53" + "','" + "56" + "','" + "58" + "','" + "60" + "','" + "63" + "','" + "65" + "','" + "66" + "') group by InterviewUser) T1 where KeyRYResultPipelineTZ.A0188=T1.InterviewUser and KeyRYResultPipelineTZ.CreUser=" + user.UserID.ToString();
                // F6 takes more than three interviews, for example a count of 4 lands here and not
                // in F5.
                dal.ExecuteNonQuery(strSql);


                //录用
                strSql = "update KeyRYResultPipelineTZ set F7=T1.F1 from KeyRYResultPipelineTZ,( select count(*) F1,LYUser from KeyProjectResume where RejectStatus is null and LYUser is not null and ProjectStatus=0 and Status in ('" + "68" + "','" + "7" + "') group by LYUser) T1 where KeyRYResultPipelineTZ.A0188=T1.LYUser and KeyRYResultPipelineTZ.CreUser=" + user.UserID.ToString();
                // F7 counts live resumes with status 68 or 7, credited to LYUser.
                dal.ExecuteNonQuery(strSql);

                //待报到

                strSql = "update KeyRYResultPipelineTZ set F8=T1.F1 from KeyRYResultPipelineTZ,( select count(*) F1,LYUser from KeyProjectResume where RejectStatus is null and LYUser is not null and ProjectStatus=0 and Status in ('" + "68" + "','" + "7" + "') and workdate2 is null and workdate1 is not null and workdate1<'" + DateTime.Now.ToString("yyyy-MM-dd") + "' group by LYUser) T1 where KeyRYResultPipelineTZ.A0188=T1.LYUser and KeyRYResultPipelineTZ.CreUser=" + user.UserID.ToString();
                // F8 is the part of the F7 statuses whose WorkDate1 is set and earlier than today
                // while WorkDate2 is still null. These dates come from the throttled backfill
                // above, so they can be up to 30 minutes behind.
                dal.ExecuteNonQuery(strSql);

                //已报到

                strSql = "update KeyRYResultPipelineTZ set F9=T1.F1 from KeyRYResultPipelineTZ,( select count(*) F1,LYUser from KeyProjectResume where RejectStatus is null and LYUser is not null and ProjectStatus=0 and Status in ('" + "77" + "') and workdate2 is not null and workdate1 is not null group by LYUser) T1 where KeyRYResultPipelineTZ.A0188=T1.LYUser and KeyRYResultPipelineTZ.CreUser=" + user.UserID.ToString();
                // F9 counts status 77 resumes with both work dates set.
                dal.ExecuteNonQuery(strSql);

                //在职
                strSql = "update KeyRYResultPipelineTZ set F10=T1.F1 from KeyRYResultPipelineTZ,( select count(*) F1,LYUser from KeyProjectResume where RejectStatus is null and LYUser is not null and ProjectStatus=0 and Status in ('" + "78" + "') and workdate2 is not null and workdate1 is not null group by LYUser) T1 where KeyRYResultPipelineTZ.A0188=T1.LYUser and KeyRYResultPipelineTZ.CreUser=" + user.UserID.ToString();
                // F10 uses status 78, with the same credit rule and the same date conditions as
                // F9.
                dal.ExecuteNonQuery(strSql);


                //离职
                strSql = "update KeyRYResultPipelineTZ set F11=T1.F1 from KeyRYResultPipelineTZ,( select count(*) F1,LYUser from KeyProjectResume where RejectStatus is null and LYUser is not null and ProjectStatus=0 and Status in ('" + "99" + "') and workdate2 is not null and workdate1 is not null group by LYUser) T1 where KeyRYResultPipelineTZ.A0188=T1.LYUser and KeyRYResultPipelineTZ.CreUser=" + user.UserID.ToString();
                // F11 uses status 99, again with both work dates required.
                dal.ExecuteNonQuery(strSql);


                //淘汰
                strSql = "update KeyRYResultPipelineTZ set F12=T1.F1 from KeyRYResultPipelineTZ,( select count(*) F1,LastA0188 from KeyProjectResume where ProjectStatus=0 and (Status in ('" + "8" + "','88','89','90','91','92','62','84','75','76','94','96') or RejectStatus is not null) group by LastA0188) T1 where KeyRYResultPipelineTZ.A0188=T1.LastA0188 and KeyRYResultPipelineTZ.CreUser=" + user.UserID.ToString();
                // F12 has no RejectStatus-is-null test, so it counts any listed status or any
                // resume with a RejectStatus, credited to LastA0188. A rejected resume therefore
                // shows up only here, because F1 to F11 all exclude it.
                dal.ExecuteNonQuery(strSql);
            }
            catch (Exception)
            {
            }
        }
    }
}
