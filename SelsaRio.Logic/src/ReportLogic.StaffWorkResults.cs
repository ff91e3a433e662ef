/*
 * Rebuilds the current user's rows in the shared table KeyRYResultTZ as a per-staff activity
 * report over a requested date range. ExeTJ first clears the user's old rows and seeds one row per
 * selected A01 staff member. The selection depends on the part-time flag, a system parameter, the
 * requested status and the user's data filter. It then runs a chain of UPDATE ... FROM statements,
 * each filling one F column with a count or sum grouped by staff ID from a source table. Which
 * columns run depends on the column list from ExeTJColumnString (empty means all), on ySysColumns
 * visibility and on GlobalView parameters. Every update is limited to rows whose CreUser is the
 * current user, so different users' runs keep separate rows. CountIdMatches supports the F995
 * column by counting interview rows whose ID list holds a staff ID as a whole token.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web;
using System.Web.Security;
using Newtonsoft.Json;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Net.Mail;
using SelsaRio.Entity;
using SelsaRio.Entity.Query;
using BelteRix;
using LsDataAccess;

using SelsaRio.Core;

namespace SelsaRio.Logic
{
    public partial class ReportLogic : BaseLogic
    {
        /// <summary>
        /// Returns nothing: callers read KeyRYResultTZ rows whose CreUser equals user.UserID once
        /// it finishes. query.start and query.end must parse as dates. query.status picks the staff
        /// population; a null or unrecognised status takes each branch's default path. A true
        /// blPartTimeFlag overrides every other seeding rule.
        /// </summary>
        private void ExeTJ(ReportQuery query, bool blPartTimeFlag)
        {
            // Any exception ends the work at the failing step and goes on to the caller. Earlier
            // statements are not rolled back.
            try
            {


                // One data-access object sends every statement below. The seeding batch and each
                // column update are separate calls, so when a later step throws, the rows are
                // already seeded and the columns filled before it stay filled.
                TDataAccess da = new TDataAccess();
                // sql is reused as a buffer. It first collects the delete plus insert batch, then
                // holds each column's update text in turn.
                string sql = "";
                //个人工作报表时长判断---------
                sql = "select isnull(paramvalue,'0') from ysysparams where paramname='RYWorkResultLookArea'";
                // RYWorkResultLookArea decides whether seeding ignores the user's data filter.
                // Value "1" selects from all of A01 by status alone, and any other value takes the
                // filtered branch further down.
                object xx = da.ExecuteScalar(sql);
                // A missing parameter row and a null value both end up as "0", so the filtered
                // branch is the default.
                if (Convert.IsDBNull(xx) || xx == null)
                {
                    xx = "0";
                }
                //------------------------------

                sql = "delete from KeyRYResultTZ where CreUser=" + user.UserID.ToString() + " " +
                      " delete from KeyDeptResultTZ1 where CreUser=" + user.UserID.ToString();


               
                // The delete statements and exactly one insert from this if/else chain are joined
                // into a single batch, run together later. This user's old rows are therefore
                // removed before the new ones are added, and other users' rows are never touched.
                if (blPartTimeFlag)
                {
                    // Part-time mode seeds every non-deleted A01 row with A0191 '2'. It does not
                    // look at query.status, the data filter or RYWorkResultLookArea.
                    sql = sql + " insert into KeyRYResultTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where Deleted=0 and A0191='2'";
                }
                else if (xx.ToString() == "1")
                {
                    // Unfiltered branch: only the status picks rows. A null status or any value
                    // other than the three handled below falls to the final else, which seeds the
                    // same rows as "在职".
                    if (query.status != null && query.status == "在职")
                    {
                        // Only user -99 also gets the A01 row whose A0188 is -99. Because of the
                        // OR, that row is added whatever its Deleted or A0191 values.
                        if (user.UserID == -99)
                        {
                            sql = sql + " insert into KeyRYResultTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where (Deleted=0 and A0191='1') or A0188=-99";
                        }
                        else
                        {
                            sql = sql + " insert into KeyRYResultTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where (Deleted=0 and A0191='1')";
                        }
                    }
                    else if (query.status != null && query.status == "试用")
                    {
                        // "试用" selects A0191 '1' rows whose A0141 lies between four months ago and
                        // today, compared as yyyy-MM-dd strings. A run on any day looks back to
                        // the same day four calendar months earlier.
                        sql = sql + " insert into KeyRYResultTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select "  + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where A0141 between '" + DateTime.Now.AddMonths(-4).ToString("yyyy-MM-dd") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd") + "' and Deleted=0 and A0191='1'";
                    }
                    else if (query.status != null && query.status == "离职")
                    {
                        // For "离职" the code first counts departures (A0191 '4', A0134 within the
                        // last year) to size the window. The count ignores Deleted, while both
                        // inserts below require Deleted=0.
                        string sqlCount = "select count(1) from A01 where (A0134 is not null and A0134 between '" + DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd 00:00:01") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' )";
                        // More than 200 counted departures narrows the window from one year to
                        // three months. For example, a count of 201 seeds only the last three
                        // months' leavers, while a count of 200 seeds the whole year.
                        if (int.Parse(da.ExecuteScalar(sqlCount).ToString()) > 200)
                        {
                            // The window starts at 00:00:01 on its first day, so a departure
                            // stamped exactly at midnight of that day falls outside it. The end
                            // bound reaches 23:59:59 today.
                            sql = sql + " insert into KeyRYResultTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " +  user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where A0134 is not null and A0134 between '" + DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd 00:00:01") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' and  Deleted=0 ";
                        }
                        else
                        {
                            // This is the one-year window used when the count is 200 or less, with
                            // the same 00:00:01 start rule.
                            sql = sql + " insert into KeyRYResultTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where A0134 is not null and A0134 between '" + DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd 00:00:01") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' and Deleted=0 ";
                        }
                    }
                    else
                    {
                        if (user.UserID == -99)
                        {
                            // Default status for user -99 matches the "在职" case above, including
                            // the extra row with A0188 -99.
                            sql = sql + " insert into KeyRYResultTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where (Deleted=0 and A0191='1') or A0188=-99";
                        }
                        else
                        {
                            // Default status for every other user matches the "在职" case:
                            // non-deleted A01 rows with A0191 '1'.
                            sql = sql + " insert into KeyRYResultTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where (Deleted=0 and A0191='1')";
                        }
                    }
                }
                else
                {
                    // GetTableFilter returns a SQL predicate over A01 for this user. It is pasted
                    // verbatim into the where clauses below, and into the departure counts, so
                    // every filtered insert depends on its text being a valid condition.
                    string strTable1Filter = TWebUser.GetTableFilter("", "A01", user.UserID);
                    // A filter containing "1=2" or " AND (1=0)" counts as seeing nobody. Unless
                    // the user is -99, only the user's own A01 row is seeded, and nothing at all
                    // for "离职". IndexOf must exceed 0, so a match at position 0 does not trigger
                    // this case.
                    if ((strTable1Filter.IndexOf("1=2") > 0 || strTable1Filter.IndexOf(" AND (1=0)") > 0) && user.UserID != -99)
                    {
                        if (query.status != null && query.status == "在职")
                        {
                            // Own row only, matched on A0188 equal to the user ID, with no Deleted
                            // or A0191 test.
                            sql = sql + " insert into KeyRYResultTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where A0188=" + user.UserID.ToString();
                        }
                        else if (query.status != null && query.status == "试用")
                        {
                            sql = sql + " insert into KeyRYResultTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where A0188=" + user.UserID.ToString();
                        }
                        else if (query.status != null && query.status == "离职")
                        {
                            // "where 1=2" inserts no rows, so a restricted user's "离职" report is
                            // empty and every column update below matches nothing.
                            sql = sql + " insert into KeyRYResultTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where 1=2";
                        }
                        else
                        {
                            // Default status for a restricted user also seeds just the user's own
                            // row.
                            sql = sql + " insert into KeyRYResultTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where A0188=" + user.UserID.ToString();
                        }
                    }
                    else if (GlobalView.GetKeyStatisticsCustomrParam() == "1")
                    {
                        // With the custom-statistics parameter "1", only "离职" and "试用" get their
                        // own queries. "在职" and every other status use the final else, and each
                        // branch adds the user's own row through the A0188 OR.
                        if (query.status != null && query.status == "离职")
                        {
                            // The count includes strTable1Filter, so the 200 threshold applies
                            // only to leavers this user may see.
                            string sql2 = "select count(1) from A01 where (A0134 is not null and A0134 between '" + DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd 00:00:01") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' and " + strTable1Filter + ")";
                            // A count above 200 selects the three-month window; otherwise the year
                            // window below is used.
                            if (int.Parse(da.ExecuteScalar(sql2).ToString()) > 200)
                            {
                                // Other staff must meet both KeyStatisticsCustomrAssign's
                                // predicate and the table filter. The user's own row bypasses
                                // both, and Deleted, through the leading OR.
                                sql = sql + " insert into KeyRYResultTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where A0188=" + user.UserID.ToString() + " or (Deleted=0 and A0134 is not null and A0134 between '" + DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd 00:00:01") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' and " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + strTable1Filter + ")";
                            }
                            else
                            {
                                sql = sql + " insert into KeyRYResultTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where A0188=" + user.UserID.ToString() + " or (Deleted=0 and A0134 is not null and A0134 between '" + DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd 00:00:01") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' and " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + strTable1Filter + ")";
                            }
                        }
                        else if (query.status != null && query.status == "试用")
                        {
                            // Probation window of four months, as in the unfiltered branch,
                            // narrowed by the assignment predicate and the table filter, plus the
                            // user's own row.
                            sql = sql + " insert into KeyRYResultTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where A0188=" + user.UserID.ToString() + " or (A0141 between '" + DateTime.Now.AddMonths(-4).ToString("yyyy-MM-dd") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd") + "' and Deleted=0 and A0191='1' and " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + strTable1Filter + ")";
                        }
                        else
                        {
                            // Active staff (A0191 '1', not deleted) inside the assignment and
                            // table filter, plus the user's own row.
                            sql = sql + " insert into KeyRYResultTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where A0188=" + user.UserID.ToString() + " or (Deleted=0 and A0191='1' and " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + strTable1Filter + ")";
                        }
                    }
                    else if (GlobalView.GetRYTZAreaFlagParam() == "1")
                    {
                        // RYTZAreaFlag "1" widens the active population to A0191 '1' or '2' in
                        // every status except "离职".
                        if (query.status != null && query.status == "在职")
                        {
                            // Own row plus non-deleted staff with A0191 '1' or '2' inside the
                            // table filter.
                            sql = sql + " insert into KeyRYResultTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where A0188=" + user.UserID.ToString() + " or (Deleted=0 and (A0191='1' or A0191='2') and " + strTable1Filter + ")";
                        }
                        else if (query.status != null && query.status == "试用")
                        {
                            // Probation here also accepts A0191 '2', unlike the other probation
                            // queries.
                            sql = sql + " insert into KeyRYResultTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where A0188=" + user.UserID.ToString() + " or (A0141 between '" + DateTime.Now.AddMonths(-4).ToString("yyyy-MM-dd") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd") + "' and Deleted=0 and (A0191='1' or A0191='2') and " + strTable1Filter + ")";
                        }
                        else if (query.status != null && query.status == "离职")
                        {
                            // Unlike the other filtered branches, the "离职" inserts here add no
                            // own-row OR and test neither Deleted nor an assignment predicate.
                            string sqlCount = "select count(1) from A01 where (A0134 is not null and A0134 between '" + DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd 00:00:01") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' and " + strTable1Filter + ")";
                            // The same more-than-200 rule picks a three-month or a one-year
                            // window.
                            if (int.Parse(da.ExecuteScalar(sqlCount).ToString()) > 200)
                            {
                                sql = sql + " insert into KeyRYResultTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where (A0134 is not null and A0134 between '" + DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd 00:00:01") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' and " + strTable1Filter + ")";
                            }
                            else
                            {
                                sql = sql + " insert into KeyRYResultTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where (A0134 is not null and A0134 between '" + DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd 00:00:01") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' and " + strTable1Filter + ")";
                            }
                        }
                        else
                        {
                            // The default status here matches "在职" in this branch.
                            sql = sql + " insert into KeyRYResultTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where A0188=" + user.UserID.ToString() + " or (Deleted=0 and (A0191='1' or A0191='2') and " + strTable1Filter + ")";
                        }
                    }
                    else
                    {
                        // Plain filtered case, used when no special parameter applies: each status
                        // is scoped only by strTable1Filter.
                        if (query.status != null && query.status == "在职")
                        {
                            // Own row plus non-deleted A0191 '1' staff inside the table filter.
                            sql = sql + " insert into KeyRYResultTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where A0188=" + user.UserID.ToString() + " or (Deleted=0 and A0191='1' and " + strTable1Filter + ")";
                        }
                        else if (query.status != null && query.status == "试用")
                        {
                            // This probation query has no own-row OR, so a user whose A0141 lies
                            // outside the window is not seeded and gets no report row.
                            sql = sql + " insert into KeyRYResultTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where (A0141 between '" + DateTime.Now.AddMonths(-4).ToString("yyyy-MM-dd") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd") + "' and Deleted=0 and A0191='1' and " + strTable1Filter + ")";
                        }
                        else if (query.status != null && query.status == "离职")
                        {
                            // Leaver count inside the table filter, deciding between the windows
                            // below.
                            string sqlCount = "select count(1) from A01 where (A0134 is not null and A0134 between '" + DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd 00:00:01") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' and " + strTable1Filter + ")";
                            if (int.Parse(da.ExecuteScalar(sqlCount).ToString()) > 200)
                            {
                                // "top 100" with no ORDER BY caps the leavers at 100 rows, and the
                                // server decides which 100 are kept.
                                sql = sql + " insert into KeyRYResultTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select top 100 " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where (A0134 is not null and A0134 between '" + DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd 00:00:01") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' and " + strTable1Filter + ")";
                            }
                            else
                            {
                                // The one-year window also keeps at most 100 rows.
                                sql = sql + " insert into KeyRYResultTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select top 100 " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where (A0134 is not null and A0134 between '" + DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd 00:00:01") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' and " + strTable1Filter + ")";
                            }
                        }
                        else
                        {
                            // Default status: own row plus active staff inside the table filter.
                            sql = sql + " insert into KeyRYResultTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where A0188=" + user.UserID.ToString() + " or (Deleted=0 and A0191='1' and " + strTable1Filter + ")";
                        }
                    }
                }

                // Sends the delete plus insert batch. Every later update joins on these rows, so
                // staff not seeded here never receive any column value.
                da.ExecuteNonQuery(sql);
                ////列是否有查询
                string columnrow = ExeTJColumnString("table1").ToString();
                // In demo mode the column list is emptied, and the checks below read an empty list
                // as "compute every column".
                if (GlobalView.GetDemoSystemFlagParam() == "1")
                    columnrow = "";
                string tjstart = "";
                string tjend = "";

                // The start bound becomes midnight of the start day and the end bound 23:59:59 of
                // the end day, so Between covers whole days inclusively. If query.start or
                // query.end does not parse as a date, Convert.ToDateTime throws after seeding but
                // before any column is filled.
                tjstart = Convert.ToDateTime(query.start + " 00:00:00").ToString("yyyy-MM-dd 00:00:00");
                tjend = Convert.ToDateTime(query.end + " 23:59:59").ToString("yyyy-MM-dd 23:59:59");
                // Phone type "4" fills a missing Saas_CDR.UserID from the A01 row whose phoneport
                // equals the caller number. This writes to Saas_CDR itself, not to the report
                // rows, and happens on every run with that setting.
                if (GlobalView.GetNetPhoneTypeFlagParam() == "4")
                {
                    //更新电话分机
                    sql = "update Saas_CDR set userid=t2.a0188 from a01 t2 where Saas_CDR.UserID is null " +
                            " and t2.phoneport is not null and t2.phoneport<>'' and t2.phoneport=Saas_CDR.Caller_ID_Number";
                    da.ExecuteNonQuery(sql);
                }
                //PR Submssion
                if (columnrow == "" || columnrow.IndexOf("COLUMN1;") >= 0)
                {
                    // Every column block is gated the same way: an empty columnrow runs it,
                    // otherwise the token must appear with its trailing semicolon. For example,
                    // columnrow "COLUMN11;COLUMN2;" does not contain "COLUMN1;", so this block is
                    // skipped.
                    sql = "select ParamValue from ysysparams where ParamName='NewCVTJFlag'";
                    object oo;
                    oo = da.ExecuteScalar(sql);
                    if (Convert.IsDBNull(oo) || oo == null)
                    {
                        oo = "0";
                    }
                    // NewCVTJFlag "5" takes precedence over the other modes. It counts annex rows
                    // of type 1 created by each user within the range, limited to ZPResumeInfo_ID
                    // below 60000000, instead of counting resume rows.
                    if (oo.ToString() == "5")
                    {
                        // Common update shape used throughout: derived table T1 groups a count by
                        // staff ID, the join copies it into matching rows, and the CreUser test
                        // keeps other users' rows out. Staff with no source rows in the range are
                        // not updated, so their column keeps the value the insert gave it.
                        sql = "update KeyRYResultTZ set F1=T1.F1 from KeyRYResultTZ,("
                            + " select count(*) F1,zpresumeinfo_annex_other.CreUser from zpresumeinfo_annex_other where isnull(zpresumeinfo_annex_other.type,0)=1 and zpresumeinfo_annex_other.credate is not null and ZPResumeInfo_Annex_Other.ZPResumeInfo_ID<60000000 "
                            + " and zpresumeinfo_annex_other.credate Between '" + tjstart + "' and '" + tjend + "'"
                            + " group by zpresumeinfo_annex_other.creuser) T1"
                            + " where KeyRYResultTZ.A0188=T1.creuser"
                            + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                        da.ExecuteNonQuery(sql);
                    }
                    else if (GlobalView.GetNewCVTJFlagParam() == "10")
                    {
                        // Mode "10" counts only resumes with IsValid 1; a null IsValid is read as
                        // 0 and excluded, and a null active is read as 1 and included.
                        sql = "update KeyRYResultTZ set F1=T1.F1 from KeyRYResultTZ,("
                                + " select count(*) F1,CreUser from zpresumeinfo where isnull(active,1)=1 and isnull(IsValid,0)=1 and rdate is not null and rdate<>'' and rdate Between '" + tjstart + "' and '" + tjend + "'"
                                + " group by CreUser) T1"
                                + " where KeyRYResultTZ.A0188=T1.CreUser"
                                + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                        da.ExecuteNonQuery(sql);
                    }
                    else if (GlobalView.GetCVSPFlagParam() == "1")
                    {
                        // CVSPFlag "1" counts resumes whose SPFlag is 1 or null and whose CVType
                        // is not 3, by creator and rdate.
                        sql = "update KeyRYResultTZ set F1=T1.F1 from KeyRYResultTZ,("
                            + " select count(*) F1,CreUser from zpresumeinfo where isnull(active,1)=1 and isnull(SPFlag,1)=1 and isnull(CVType,0)<>3 and rdate is not null and rdate<>'' and rdate Between '" + tjstart + "' and '" + tjend + "'"
                            + " group by CreUser) T1"
                            + " where KeyRYResultTZ.A0188=T1.CreUser"
                            + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                        da.ExecuteNonQuery(sql);

                    }
                    else
                    {
                        // Default F1 counts active resumes of any CVType except 3, which COLUMN4
                        // counts separately into F2.
                        sql = "update KeyRYResultTZ set F1=T1.F1 from KeyRYResultTZ,("
                        + " select count(*) F1,CreUser from zpresumeinfo where isnull(active,1)=1 and isnull(CVType,0)<>3 and rdate is not null and rdate<>'' and rdate Between '" + tjstart + "' and '" + tjend + "'"
                        + " group by CreUser) T1"
                        + " where KeyRYResultTZ.A0188=T1.CreUser"
                        + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                        da.ExecuteNonQuery(sql);
                    }
                }
                if (columnrow == "" || columnrow.IndexOf("COLUMN4;") >= 0)
                {
                    // F2 counts IsValid 2 resumes under mode "10", and otherwise CVType 3 resumes,
                    // mirroring the F1 split above.
                    if (GlobalView.GetNewCVTJFlagParam() == "10")
                    {
                        sql = "update KeyRYResultTZ set F2=T1.F1 from KeyRYResultTZ,("
                               + " select count(*) F1,CreUser from zpresumeinfo where isnull(active,1)=1 and isnull(IsValid,0)=2 and rdate is not null and rdate Between '" + tjstart + "' and '" + tjend + "'"
                               + " group by CreUser) T1"
                               + " where KeyRYResultTZ.A0188=T1.CreUser"
                               + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                        da.ExecuteNonQuery(sql);
                    }
                    else
                    {
                        sql = "update KeyRYResultTZ set F2=T1.F1 from KeyRYResultTZ,("
                            + " select count(*) F1,CreUser from zpresumeinfo where isnull(active,1)=1 and isnull(ZPResumeInfo.CVType,0)=3 and rdate is not null and rdate Between '" + tjstart + "' and '" + tjend + "'"
                            + " group by CreUser) T1"
                            + " where KeyRYResultTZ.A0188=T1.CreUser"
                            + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                        da.ExecuteNonQuery(sql);
                    }
                }
                if (columnrow == "" || columnrow.IndexOf("COLUMN5;") >= 0)
                {
                    // F8 credits the last handler of a project resume, LastA0188, aliased to A0188
                    // so the join matches.
                    sql = "update KeyRYResultTZ set F8=T1.F1 from KeyRYResultTZ,("
                         + " select count(*) F1,LastA0188 A0188 from KeyProjectResume where LastDate Between '" + tjstart + "' and '" + tjend + "'"
                         + " group by LastA0188) T1"
                         + " where KeyRYResultTZ.A0188=T1.A0188"
                         + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                    da.ExecuteNonQuery(sql);
                }

                //Sync 推荐
                if (columnrow == "" || columnrow.IndexOf("COLUMN12;") >= 0)
                {
                    // F17 credits the receiving user, ToUser, of each KeyPR_ToPM row whose ToTime
                    // is in range.
                    sql = "update KeyRYResultTZ set F17=T1.F1 from KeyRYResultTZ,("
                        + " select count(*) F1,ToUser from KeyPR_ToPM where ToTime Between '" + tjstart + "' and '" + tjend + "'"
                        + " group by ToUser) T1"
                        + " where KeyRYResultTZ.A0188=T1.ToUser"
                        + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                    da.ExecuteNonQuery(sql);
                }
                //交流反馈
                if (columnrow == "" || columnrow.IndexOf("COLUMN13;") >= 0)
                {
                    // F3 counts KeyPR_Recommend rows by RA0188 on RDate.
                    sql = "update KeyRYResultTZ set F3=T1.F1 from KeyRYResultTZ,("
                         + " select count(*) F1,RA0188 from KeyPR_Recommend where RDate Between '" + tjstart + "' and '" + tjend + "'"
                         + " group by RA0188) T1"
                         + " where KeyRYResultTZ.A0188=T1.RA0188"
                         + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                    da.ExecuteNonQuery(sql);
                }

                //Client Interview Pass Cnt
                if (columnrow == "" || columnrow.IndexOf("COLUMN22;") >= 0)
                {
                    // F20, F21 and F22 share one filter: final, active client-interview notes with
                    // an interview date in range. F21 and F22 add InterviewStatus 'pass' or
                    // 'eliminate', so for any user F21 + F22 never exceeds F20.
                    sql = "update KeyRYResultTZ set F20=T1.F1 from KeyRYResultTZ,("
                        + " select count(*) F1,ModifyUser from KeyProjectPRNote where KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.NoteStatus,'')='Final' and isnull(KeyProjectPRNote.active,1)=1 and (KeyProjectPRNote.Interviewdate Between '" + tjstart + "' and '" + tjend + "') group by ModifyUser) T1"
                        + " where KeyRYResultTZ.A0188=T1.ModifyUser"
                        + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                    da.ExecuteNonQuery(sql);
                }

                //客户面试反馈
                if (columnrow == "" || columnrow.IndexOf("COLUMN23;") >= 0)
                {
                    // Same filter as F20 with InterviewStatus 'pass'; a null status is read as ''
                    // and excluded.
                    sql = "update KeyRYResultTZ set F21=T1.F1 from KeyRYResultTZ,("
                        + " select count(*) F1,ModifyUser from KeyProjectPRNote where KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.NoteStatus,'')='Final' and isnull(KeyProjectPRNote.active,1)=1 and isnull(KeyProjectPRNote.InterviewStatus,'')='pass' and (KeyProjectPRNote.Interviewdate Between '" + tjstart + "' and '" + tjend + "') group by ModifyUser) T1"
                        + " where KeyRYResultTZ.A0188=T1.ModifyUser"
                        + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                    da.ExecuteNonQuery(sql);
                }

                //客户面试淘汰反馈
                if (columnrow == "" || columnrow.IndexOf("COLUMN24;") >= 0)
                {
                    // Same filter as F20 with InterviewStatus 'eliminate'.
                    sql = "update KeyRYResultTZ set F22=T1.F1 from KeyRYResultTZ,("
                        + " select count(*) F1,ModifyUser from KeyProjectPRNote where KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.NoteStatus,'')='Final' and isnull(KeyProjectPRNote.active,1)=1 and isnull(KeyProjectPRNote.InterviewStatus,'')='eliminate' and (KeyProjectPRNote.Interviewdate Between '" + tjstart + "' and '" + tjend + "') group by ModifyUser) T1"
                        + " where KeyRYResultTZ.A0188=T1.ModifyUser"
                        + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                    da.ExecuteNonQuery(sql);
                }

                //offer谈判Note
                if (columnrow == "" || columnrow.IndexOf("COLUMN26;") >= 0)
                {
                    // F16_5 counts notes of NoteType 'Offer谈判' by ModifyUser and modifydate,
                    // without any active or status test.
                    sql = "update KeyRYResultTZ set F16_5=T1.F1 from KeyRYResultTZ,("
                     + " select count(*) F1,ModifyUser from KeyProjectPRNote where NoteType='Offer谈判' and Type='Note' and (modifydate Between '" + tjstart + "' and '" + tjend + "') "
                     + " group by ModifyUser) T1"
                     + " where KeyRYResultTZ.A0188=T1.ModifyUser"
                     + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                    da.ExecuteNonQuery(sql);
                }

                //Fees
                string strtimefield = "AllotDate";
                // Picks the date column that places a fee in the range: "1" OfferDate, "2"
                // WorkDate, "3" PayStep2Date, "4" onboardDate, "5" PayStep3Date, anything else
                // AllotDate. The name is placed unquoted into the SQL as a column of
                // KeyLYMoneyCash1.
                if (GlobalView.GetAssignComputeDateFlagParam() == "1")
                {
                    strtimefield = "OfferDate";
                }
                else if (GlobalView.GetAssignComputeDateFlagParam() == "2")
                {
                    strtimefield = "WorkDate";
                }
                else if (GlobalView.GetAssignComputeDateFlagParam() == "3")
                {
                    strtimefield = "PayStep2Date";
                }
                else if (GlobalView.GetAssignComputeDateFlagParam() == "4")
                {
                    strtimefield = "onboardDate";
                }
                else if (GlobalView.GetAssignComputeDateFlagParam() == "5")
                {
                    strtimefield = "PayStep3Date";
                }
                if (columnrow == "" || columnrow.IndexOf("COLUMN45;") >= 0)
                {
                    // With rylytzLookFlag "1", F76 is computed only when the current user is -99;
                    // for any other user this block sends no update.
                    if (GlobalView.GetrylytzLookFlagParam() == "1")//只能本人差看自己的业绩
                    {
                        if (user.UserID == -99)
                        {
                            // Sums Revenue, null as 0, over active rows whose PayStep is 0 to 5,
                            // with a null PayStep read as 1 and included.
                            sql = "update KeyRYResultTZ set F76=T1.F1 from KeyRYResultTZ,("
                            + " select sum(isnull(Revenue,0)) F1,A0188 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,1) in (0,1,2,3,4,5) and "
                            + strtimefield + " is not null and " + strtimefield + " Between '" + tjstart + "' and '" + tjend + "' "
                            + " group by A0188) T1"
                            + " where KeyRYResultTZ.A0188=T1.A0188"
                            + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                            da.ExecuteNonQuery(sql);
                        }
                    }
                    else
                    {
                        // Same revenue sum as above, run for every user when rylytzLookFlag is not
                        // "1".
                        sql = "update KeyRYResultTZ set F76=T1.F1 from KeyRYResultTZ,("
                        + " select sum(isnull(Revenue,0)) F1,A0188 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,1) in (0,1,2,3,4,5) and "
                        + strtimefield + " is not null and " + strtimefield + " Between '" + tjstart + "' and '" + tjend + "' "
                        + " group by A0188) T1"
                        + " where KeyRYResultTZ.A0188=T1.A0188"
                        + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                        da.ExecuteNonQuery(sql);
                    }
                }

                //Client Visit
                if (columnrow == "" || columnrow.IndexOf("COLUMN27;") >= 0)
                {
                    // F16_6 and F16_7 count KeyProject_LY rows by LastTime, differing only in
                    // LYStatus '75' versus '87'.
                    sql = "update KeyRYResultTZ set F16_6=T1.F1 from KeyRYResultTZ,("
                     + " select count(*) F1,LastUser from KeyProject_LY where LastTime Between '" + tjstart + "' and '" + tjend + "' and LYStatus in ('75') group by LastUser) T1"
                     + " where KeyRYResultTZ.A0188=T1.LastUser"
                     + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                    da.ExecuteNonQuery(sql);
                }

                //Phone Visit
                if (columnrow == "" || columnrow.IndexOf("COLUMN28;") >= 0)
                {
                    sql = "update KeyRYResultTZ set F16_7=T1.F1 from KeyRYResultTZ,("
                     + " select count(*) F1,LastUser from KeyProject_LY where LastTime Between '" + tjstart + "' and '" + tjend + "' and LYStatus in ('87') group by LastUser) T1"
                     + " where KeyRYResultTZ.A0188=T1.LastUser"
                     + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                    da.ExecuteNonQuery(sql);
                }

                //2132 合作意向
                    if (columnrow == "" || columnrow.IndexOf("COLUMN29;") >= 0)
                    {
                    // LYTableFlag "1" adds status '99' to the six LY statuses counted into F4.
                    // F16_1 below always uses the six and dates by WorkDate2 instead of LYDate.
                    if (GlobalView.GetLYTableFlagParam() == "1") {
                        sql = "update KeyRYResultTZ set F4=T1.F1 from KeyRYResultTZ,("
                         + " select count(*) F1,LastUser from KeyProject_LY where LYDate Between '" + tjstart + "' and '" + tjend + "' and LYStatus in ('68','7','74','77','78','79','99') group by LastUser) T1"
                         + " where KeyRYResultTZ.A0188=T1.LastUser"
                         + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();
                    } else {
                        sql = "update KeyRYResultTZ set F4=T1.F1 from KeyRYResultTZ,("
                         + " select count(*) F1,LastUser from KeyProject_LY where LYDate Between '" + tjstart + "' and '" + tjend + "' and LYStatus in ('68','7','74','77','78','79') group by LastUser) T1"
                         + " where KeyRYResultTZ.A0188=T1.LastUser"
                         + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();
                    }

                    // One execute serves both F4 branches.
                    da.ExecuteNonQuery(sql);
                }

                //Connect 2132
                if (columnrow == "" || columnrow.IndexOf("COLUMN30;") >= 0)
                {
                    sql = "update KeyRYResultTZ set F16_1=T1.F1 from KeyRYResultTZ,("
                     + " select count(*) F1,LastUser from KeyProject_LY where WorkDate2 Between '" + tjstart + "' and '" + tjend + "' and LYStatus in ('68','7','74','77','78','79') "
                     + " group by LastUser) T1"
                     + " where KeyRYResultTZ.A0188=T1.LastUser"
                     + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                    da.ExecuteNonQuery(sql);
                }

                //成交完款
                if (columnrow == "" || columnrow.IndexOf("COLUMN31;") >= 0)
                {
                    // Payments are joined to KeyProject_LY on both PID and ResumeID and credited
                    // to that row's LastUser by MoneyTime. If several LY rows share a PID and
                    // ResumeID, one payment is counted once per such row.
                    sql = "update KeyRYResultTZ set F161_1=T1.F1 from KeyRYResultTZ,("
                        + " select KeyProject_LY.LastUser,count(1) F1 " +
                        " from  KeyCusHT_Pay inner join KeyProject_LY on  KeyCusHT_Pay.PID=KeyProject_LY.PID and KeyCusHT_Pay.ResumeID=KeyProject_LY.ResumeID  " +
                        " where KeyCusHT_Pay.MoneyTime between '" + tjstart + "' and '" + tjend + "' group by KeyProject_LY.LastUser ) T1" +
                        " where KeyRYResultTZ.A0188=T1.LastUser"
                        + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                    da.ExecuteNonQuery(sql);
                }

                //新项目数
                if (columnrow == "" || columnrow.IndexOf("COLUMN33;") >= 0)
                {
                    // Before counting, this block writes to KeyProject for every project, not just
                    // the report. Flag "1" fills a missing MainConsultant from pcreater. Otherwise
                    // BDUser is copied from the project's 'bd' group entry and then, where still
                    // null, from pcreater.
                    if (GlobalView.GetNewProCntFlagParam() == "1")
                    {
                        sql = "update keyproject set MainConsultant=pcreater where MainConsultant is null";//设置为空的首席为创建人
                        da.ExecuteNonQuery(sql);
                        sql = "update KeyRYResultTZ set F5=T1.F1 from KeyRYResultTZ,("
                            + " select count(*) F1,MainConsultant from KeyProject where isnull(pstatus,'0')<>'-1' and PCreateTime Between '" + tjstart + "' and '" + tjend + "' group by MainConsultant) T1"
                            + " where KeyRYResultTZ.A0188=T1.MainConsultant"
                            + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();
                    }
                    else
                    {
                        // When a project has several 'bd' rows in keyprojectgroup, this UPDATE ...
                        // FROM does not fix which one ends up in BDUser.
                        sql = "update keyproject set BDUser=t2.a0188 from keyprojectgroup t2 where t2.pid=keyproject.id and t2.type='bd'";//更新BD为用户
                        da.ExecuteNonQuery(sql);
                        sql = "update keyproject set bduser=pcreater where bduser is null";
                        da.ExecuteNonQuery(sql);
                        sql = "update KeyRYResultTZ set F5=T1.F1 from KeyRYResultTZ,("
                            + " select count(*) F1,BDUser from KeyProject where isnull(pstatus,'0')<>'-1' and PCreateTime Between '" + tjstart + "' and '" + tjend + "' group by BDUser) T1"
                            + " where KeyRYResultTZ.A0188=T1.BDUser"
                            + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                    }
                    // One execute serves both branches. Projects with pstatus '-1' are excluded,
                    // and a null pstatus is read as '0' and counted.
                    da.ExecuteNonQuery(sql);
                }

                //委托客户
                if (columnrow == "" || columnrow.IndexOf("COLUMN36;") >= 0)
                {
                    // Counts customers of type 1 or 2 with a folder other than '-1', by creator. A
                    // null CCreater is grouped as 0 and matches only a seeded row whose A0188 is
                    // 0.
                    sql = "update KeyRYResultTZ set F6=T1.F1 from KeyRYResultTZ,("
                        + " select count(*) F1,isnull(CCreater,0) CCreater from KeyCustomer where isnull(CustomerType,0) in (1,2) and FolderID is not null and FolderID<>'-1' and CTime Between '" + tjstart + "' and '" + tjend + "' group by CCreater) T1"
                        + " where KeyRYResultTZ.A0188=T1.CCreater"
                        + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                    da.ExecuteNonQuery(sql);
                }

                //Client Interview
                if (columnrow == "" || columnrow.IndexOf("COLUMN35;") >= 0)
                {
                    // F5_0 counts every final note with an interview date in range, of any Type,
                    // so it may include more than the client-interview counts above.
                    sql = "update KeyRYResultTZ set F5_0=T1.F1 from KeyRYResultTZ,("
                     + " select count(*) F1,ModifyUser from KeyProjectPRNote where isnull(notestatus,'')='Final' and InterviewDate Between '" + tjstart + "' and '" + tjend + "' group by ModifyUser) T1"
                     + " where KeyRYResultTZ.A0188=T1.ModifyUser"
                     + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                    da.ExecuteNonQuery(sql);
                }

                //接收项目数量
                if (columnrow == "" || columnrow.IndexOf("COLUMN34;") >= 0)
                {
                    //7935
                    if (GlobalView.GetLineProjectCntFlagParam() == "1")
                    {
                        // LineProjectCntFlag "1" counts every project with PStatus '0' whatever
                        // its creation date, so F5_1 then shows current open projects. Otherwise
                        // only projects created in range count. The same switch governs F162
                        // below.
                        sql = "update KeyRYResultTZ set F5_1=T1.F1 from KeyRYResultTZ,("
                           + " select count(*) F1,isnull(mainconsultant,0) mainconsultant from keyproject where PStatus='0' group by mainconsultant) T1"
                           + " where KeyRYResultTZ.A0188=T1.mainconsultant"
                           + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();
                    }
                    else
                    {
                        sql = "update KeyRYResultTZ set F5_1=T1.F1 from KeyRYResultTZ,("
                            + " select count(*) F1,isnull(mainconsultant,0) mainconsultant from keyproject where PStatus='0' and PCreateTime Between '" + tjstart + "' and '" + tjend + "' group by mainconsultant) T1"
                            + " where KeyRYResultTZ.A0188=T1.mainconsultant"
                            + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();
                    }

                    da.ExecuteNonQuery(sql);
                }


                //Phone Connect
                if (columnrow == "" || columnrow.IndexOf("COLUMN38;") >= 0)
                {
                    // F6_1 counts KeyConnect rows per creator by CreDate.
                    sql = "update KeyRYResultTZ set F6_1=T1.F1 from KeyRYResultTZ,("
                     + " select count(*) F1,CreUser from KeyConnect where CreDate Between '" + tjstart + "' and '" + tjend + "' group by CreUser) T1"
                     + " where KeyRYResultTZ.A0188=T1.CreUser"
                     + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                    da.ExecuteNonQuery(sql);
                }

                //注册客户
                if (columnrow == "" || columnrow.IndexOf("COLUMN39;") >= 0)
                {
                    // F6_3 counts KeyCustomer_LS rows per LSA0188 by LSDate.
                    sql = "update KeyRYResultTZ set F6_3=T1.F1 from KeyRYResultTZ,("
                        + " select count(*) F1,LSA0188 from KeyCustomer_LS where  LSDate Between '" + tjstart + "' and '" + tjend + "' group by LSA0188) T1"
                        + " where KeyRYResultTZ.A0188=T1.LSA0188"
                        + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                    da.ExecuteNonQuery(sql);
                }

                //17   LY Add Candidate
                if (columnrow == "" || columnrow.IndexOf("COLUMN40;") >= 0)
                {
                    // F7 counts every ZPResumeInfo_R_N row per LastUser in range, whatever its
                    // Type; F9_1, F9 and F13 below count subsets of the same table.
                    sql = "update KeyRYResultTZ set F7=T1.F1 from KeyRYResultTZ,("
                        + " select count(*) F1,LastUser from ZPResumeInfo_R_N where LastDate Between '" + tjstart + "' and '" + tjend + "' group by LastUser) T1"
                        + " where KeyRYResultTZ.A0188=T1.LastUser"
                        + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                    da.ExecuteNonQuery(sql);
                }


                // note 2132
                if (columnrow == "" || columnrow.IndexOf("COLUMN21;") >= 0)
                {
                    //7935
                    if (GlobalView.GetLineProjectCntFlagParam() == "1")
                    {
                        // F162 sums PNumber per main consultant, with a null PNumber counted as 1.
                        // For example, projects with PNumber 3, null and 2 give 6. A PNumber that
                        // cannot convert to int makes the statement fail.
                        sql = "update KeyRYResultTZ set F162=T1.F1 from KeyRYResultTZ,("
                           + " select sum(cast(isnull(PNumber,1) as int)) F1,isnull(mainconsultant,0) mainconsultant from keyproject where PStatus='0' group by mainconsultant) T1"
                           + " where KeyRYResultTZ.A0188=T1.mainconsultant"
                           + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();
                    }
                    else
                    {
                        sql = "update KeyRYResultTZ set F162=T1.F1 from KeyRYResultTZ,("
                              + " select sum(cast(isnull(PNumber,1) as int)) F1,isnull(mainconsultant,0) mainconsultant from keyproject where PStatus='0' and PCreateTime Between '" + tjstart + "' and '" + tjend + "' group by mainconsultant) T1"
                              + " where KeyRYResultTZ.A0188=T1.mainconsultant"
                              + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                    }

                    da.ExecuteNonQuery(sql);
                }


                //IPhone Cnt
                if (columnrow == "" || columnrow.IndexOf("COLUMN41;") >= 0)
                {
                    // F7_1 is filled only when one of these phone settings matches.
                    // GetYinPhoneTypeFlagParam is called again for each comparison until one
                    // matches.
                    if (GlobalView.GetNetPhoneTypeFlagParam() == "4" || GlobalView.GetCVShowPhoneAnnexFlagParam() == "1" || GlobalView.GetYinPhoneTypeFlagParam(user.UserID) == "1" || GlobalView.GetYinPhoneTypeFlagParam(user.UserID) == "2" || GlobalView.GetYinPhoneTypeFlagParam(user.UserID) == "3" || GlobalView.GetYinPhoneTypeFlagParam(user.UserID) == "33")
                    {
                        // YinPhoneTJFlag "1" counts only answered calls whose duration is at least
                        // 60, with a null duration read as 0; otherwise every answered call in
                        // range counts.
                        if (GlobalView.GetYinPhoneTJFlagParam() == "1")
                        {
                            sql = "update KeyRYResultTZ set F7_1=T1.F1 from KeyRYResultTZ,("
                           + " select count(*) F1,isnull(userid,0) UserID from huaweirecord where isnull(duration,0)>=60 and fwdAnswerTime is not null and fwdAnswerTime Between '" + tjstart + "' and '" + tjend + "' group by UserID) T1"
                           + " where KeyRYResultTZ.A0188=T1.UserID"
                           + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();
                        }
                        else
                        {
                            sql = "update KeyRYResultTZ set F7_1=T1.F1 from KeyRYResultTZ,("
                            + " select count(*) F1,isnull(userid,0) UserID from huaweirecord where fwdAnswerTime is not null and fwdAnswerTime Between '" + tjstart + "' and '" + tjend + "' group by UserID) T1"
                            + " where KeyRYResultTZ.A0188=T1.UserID"
                            + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();
                        }
                        da.ExecuteNonQuery(sql);
                    }

                }

                //Resume Submission 
                if (columnrow == "" || columnrow.IndexOf("COLUMN9;") >= 0)
                {
                    //推荐记录
                    if (GlobalView.GetRYTZF91FlagParam() == "1")
                    {
                        // F9_1 has three sources in order of precedence: 'Recommend BD' notes when
                        // RYTZF91Flag is "1", then KeyCVPhoneCnt when CVPhoneCntFlag is "1", else
                        // type 1 R_N rows.
                        sql = "update KeyRYResultTZ set F9_1=T1.F1 from KeyRYResultTZ,("
                        + " select count(*) F1,ModifyUser from KeyProjectPRNote where isnull(NoteType,'') in ('Recommend BD') and ModifyDate Between '" + tjstart + "' and '" + tjend + "' group by ModifyUser) T1"
                        + " where KeyRYResultTZ.A0188=T1.ModifyUser"
                        + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                        da.ExecuteNonQuery(sql);
                    }
                    else if (GlobalView.GetCVPhoneCntFlagParam() == "1")
                    {
                        //CV电话量
                        sql = "update KeyRYResultTZ set F9_1=T1.F1 from KeyRYResultTZ,("
                        + " select count(*) F1,A0188 from KeyCVPhoneCnt where CreDate Between '" + tjstart + "' and '" + tjend + "' group by A0188) T1"
                        + " where KeyRYResultTZ.A0188=T1.A0188"
                        + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                        da.ExecuteNonQuery(sql);
                    }
                    else
                    {
                        sql = "update KeyRYResultTZ set F9_1=T1.F1 from KeyRYResultTZ,("
                        + " select count(*) F1,LastUser from ZPResumeInfo_R_N where isnull(Type,0)=1 and LastDate Between '" + tjstart + "' and '" + tjend + "' group by LastUser) T1"
                        + " where KeyRYResultTZ.A0188=T1.LastUser"
                        + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                        da.ExecuteNonQuery(sql);
                    }
                }

                if (columnrow == "" || columnrow.IndexOf("COLUMN10;") >= 0)
                {
                    // F9_2 counts 'Consultant F2F' notes by ModifyUser and modifydate.
                    sql = "update KeyRYResultTZ set F9_2=T1.F1 from KeyRYResultTZ,("
                        + " select count(*) F1,ModifyUser from KeyProjectPRNote where NoteType='Consultant F2F' and Type='Note' and (modifydate Between '" + tjstart + "' and '" + tjend + "') "
                        + " group by ModifyUser) T1"
                        + " where KeyRYResultTZ.A0188=T1.ModifyUser"
                        + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                    da.ExecuteNonQuery(sql);
                }

                if (columnrow == "" || columnrow.IndexOf("COLUMN11;") >= 0)
                {
                    // F9 counts R_N rows of type 5 or 6 or with either listed cvstatus. A row
                    // meeting both conditions is counted once.
                    sql = "update KeyRYResultTZ set F9=T1.F1 from KeyRYResultTZ,("
                        + " select count(*) F1,lastuser from zpresumeinfo_r_n where (isnull(type,0) in (5,6) or isnull(cvstatus,'') in ('Consultant Interview','Consultant F2F')) and lastdate between '" + tjstart + "' and '" + tjend + "' group by lastuser ) T1"
                        + " where KeyRYResultTZ.A0188=T1.lastUser"
                        + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();
                    da.ExecuteNonQuery(sql);
                }

                ////Interview Sub
                if (columnrow == "" || columnrow.IndexOf("COLUMN15;") >= 0)
                {
                    //7222 面试附件状态数
                    if (GlobalView.GetRYTJF14FlagParam() == "1")
                    {
                        // F14 counts first-round active client interviews. Flag "1" also drops
                        // InterviewStatus 'not present', and a null status is read as '' and kept.
                        sql = "update KeyRYResultTZ set F14=T1.F1 from KeyRYResultTZ,("
                            + " select count(*) F1,ModifyUser from KeyProjectPRNote where KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.Interviewround,0)=1 and isnull(KeyProjectPRNote.active,1)=1 and isnull(KeyProjectPRNote.InterviewStatus,'')<>'not present' and (KeyProjectPRNote.Interviewdate Between '" + tjstart + "' and '" + tjend + "') group by ModifyUser) T1"
                            + " where KeyRYResultTZ.A0188=T1.ModifyUser"
                            + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                        da.ExecuteNonQuery(sql);
                    }
                    else
                    {
                        sql = "update KeyRYResultTZ set F14=T1.F1 from KeyRYResultTZ,("
                        + " select count(*) F1,ModifyUser from KeyProjectPRNote where KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.Interviewround,0)=1 and isnull(KeyProjectPRNote.active,1)=1 and (KeyProjectPRNote.Interviewdate Between '" + tjstart + "' and '" + tjend + "') group by ModifyUser) T1"
                        + " where KeyRYResultTZ.A0188=T1.ModifyUser"
                        + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                        da.ExecuteNonQuery(sql);
                    }
                }

                //Interview Cnt note
                if (columnrow == "" || columnrow.IndexOf("COLUMN17;") >= 0)
                {
                    // F14_2 counts first-round interviews with status 'pass'; a null status fails
                    // the equality and is not counted.
                    sql = "update KeyRYResultTZ set F14_2=T1.F1 from KeyRYResultTZ,("
                        + " select count(*) F1,ModifyUser from KeyProjectPRNote where KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.Interviewround,0)=1 and isnull(KeyProjectPRNote.active,1)=1 and KeyProjectPRNote.interviewstatus='pass' and (KeyProjectPRNote.Interviewdate Between '" + tjstart + "' and '" + tjend + "') group by ModifyUser) T1"
                        + " where KeyRYResultTZ.A0188=T1.ModifyUser"
                        + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                    da.ExecuteNonQuery(sql);
                }
                //offer num
                if (columnrow == "" || columnrow.IndexOf("COLUMN18;") >= 0)
                {
                    // F16 counts second-round interviews and F161 below third-round ones, with the
                    // same active and date tests as F14.
                    sql = "update KeyRYResultTZ set F16=T1.F1 from KeyRYResultTZ,("
                        + " select count(*) F1,ModifyUser from KeyProjectPRNote where KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.Interviewround,0)=2 and isnull(KeyProjectPRNote.active,1)=1 and (KeyProjectPRNote.Interviewdate Between '" + tjstart + "' and '" + tjend + "') group by ModifyUser) T1"
                        + " where KeyRYResultTZ.A0188=T1.ModifyUser"
                        + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                    da.ExecuteNonQuery(sql);
                }
                //F16_2
                if (columnrow == "" || columnrow.IndexOf("COLUMN19;") >= 0)
                {
                    if (GlobalView.GetRYTZF16_2FlagParam() == "1")
                    {
                        // With RYTZF16_2Flag "1", F16_2 counts floating mail notes by A0188 and
                        // Date. Otherwise it counts 'PassLine' notes by ModifyUser.
                        sql = "update KeyRYResultTZ set F16_2=T1.F1 from KeyRYResultTZ,("
                        + " select count(*) F1,A0188 from KeyMailNote where isnull(KeyMailNote.Floating,0)=1 and KeyMailNote.Date Between '" + tjstart + "' and '" + tjend + "' group by A0188) T1"
                        + " where KeyRYResultTZ.A0188=T1.A0188"
                        + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                        da.ExecuteNonQuery(sql);
                    }
                    else
                    {
                        sql = "update KeyRYResultTZ set F16_2=T1.F1 from KeyRYResultTZ,("
                        + " select count(*) F1,ModifyUser from KeyProjectPRNote where KeyProjectPRNote.Type='Note' and KeyProjectPRNote.NoteType='PassLine' and KeyProjectPRNote.ModifyDate Between '" + tjstart + "' and '" + tjend + "' group by ModifyUser) T1"
                        + " where KeyRYResultTZ.A0188=T1.ModifyUser"
                        + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                        da.ExecuteNonQuery(sql);
                    }
                }

                //Interview  Junior 16-1
                if (columnrow == "" || columnrow.IndexOf("COLUMN20;") >= 0)
                {
                    // Third-round active client interviews in range, by ModifyUser.
                    sql = "update KeyRYResultTZ set F161=T1.F1 from KeyRYResultTZ,("
                        + " select count(*) F1,ModifyUser from KeyProjectPRNote where KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.Interviewround,0)=3 and isnull(KeyProjectPRNote.active,1)=1 and (KeyProjectPRNote.Interviewdate Between '" + tjstart + "' and '" + tjend + "') group by ModifyUser) T1"
                        + " where KeyRYResultTZ.A0188=T1.ModifyUser"
                        + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                    da.ExecuteNonQuery(sql);
                }


                //Openings
                if (columnrow == "" || columnrow.IndexOf("COLUMN3;") >= 0)
                {
                    // ListTJTypeFlag "1" makes F10 the same annex count that F1 uses under
                    // NewCVTJFlag "5". Otherwise F10 counts ZPListInfo rows by A0188 and CreDate.
                    if (GlobalView.GetListTJTypeFlagParam() == "1")
                    {
                        sql = "update KeyRYResultTZ set F10=T1.F1 from KeyRYResultTZ,("
                            + " select count(*) F1,zpresumeinfo_annex_other.CreUser from zpresumeinfo_annex_other where isnull(zpresumeinfo_annex_other.type,0)=1 and zpresumeinfo_annex_other.credate is not null and ZPResumeInfo_Annex_Other.ZPResumeInfo_ID<60000000 "
                            + " and zpresumeinfo_annex_other.credate Between '" + tjstart + "' and '" + tjend + "'"
                            + " group by zpresumeinfo_annex_other.creuser) T1"
                            + " where KeyRYResultTZ.A0188=T1.creuser"
                            + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                        da.ExecuteNonQuery(sql);
                    }
                    else
                    {
                        sql = "update KeyRYResultTZ set F10=T1.F1 from KeyRYResultTZ,("
                        + " select count(*) F1,A0188 from ZPListInfo where CreDate Between '" + tjstart + "' and '" + tjend + "' group by A0188) T1"
                        + " where KeyRYResultTZ.A0188=T1.A0188"
                        + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                        da.ExecuteNonQuery(sql);
                    }
                }

                //Revenue
                if (columnrow == "" || columnrow.IndexOf("COLUMN42;") >= 0)
                {
                    // F11 sums YearMoney, null as 0, for LY statuses '68', '7', '77' and '78'.
                    // This is a subset of F4's status list without '74' and '79'.
                    sql = "update KeyRYResultTZ set F11=T1.F1 from KeyRYResultTZ,("
                        + " select sum(isnull(YearMoney,0)) F1,LastUser from KeyProject_LY where KeyProject_LY.LYStatus in ('68','7','77','78') and LYDate Between '" + tjstart + "' and '" + tjend + "' group by LastUser) T1"
                        + " where KeyRYResultTZ.A0188=T1.LastUser"
                        + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                    da.ExecuteNonQuery(sql);
                }

                if (columnrow == "" || columnrow.IndexOf("COLUMN7;") >= 0)
                {
                    //Resume Client Submission
                    if (GlobalView.GetF13TJFlagParam() == "1")
                    {
                        // With F13TJFlag "1", F13 counts type 15 R_N rows. Otherwise it counts R_N
                        // rows that have a PID.
                        sql = "update KeyRYResultTZ set F13=T1.F1 from KeyRYResultTZ,("
                        + " select count(*) F1,LastUser from ZPResumeInfo_R_N where isnull(Type,0)=15 and LastDate Between '" + tjstart + "' and '" + tjend + "' group by LastUser) T1"
                        + " where KeyRYResultTZ.A0188=T1.LastUser"
                        + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                        da.ExecuteNonQuery(sql);
                    }
                    else
                    {
                        sql = "update KeyRYResultTZ set F13=T1.F1 from KeyRYResultTZ,("
                            + " select count(*) F1,LastUser from ZPResumeInfo_R_N where PID is not null and LastDate Between '" + tjstart + "' and '" + tjend + "' group by LastUser) T1"
                            + " where KeyRYResultTZ.A0188=T1.LastUser"
                            + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                        da.ExecuteNonQuery(sql);
                    }
                }

                //看是否有列显示
                sql = "select count(columnid) from ySysColumns where tablename='KeyRYResultTZ' and colname='F17_2' and colvisible=1";
                // F17_2 and F995 are gated by ySysColumns visibility instead of columnrow. They
                // run whatever columns columnrow names, and they are skipped when the column is
                // hidden, even in demo mode.
                if (int.Parse(da.ExecuteScalar(sql).ToString()) > 0)
                {
                    // F17_2 counts KeyPR_Recommend rows with status '18', '2', '24' or '3',
                    // credited to RTC by RTCDate.
                    sql = "update KeyRYResultTZ set F17_2=T1.F1 from KeyRYResultTZ,("
                    + " select count(*) F1,RTC from KeyPR_Recommend where KeyPR_Recommend.Status in ('18','2' ,'24','3') and RTCDate Between '" + tjstart + "' and '" + tjend + "' group by RTC) T1"
                    + " where KeyRYResultTZ.A0188=T1.RTC"
                    + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                    da.ExecuteNonQuery(sql);
                }


                sql = "select count(columnid) from ySysColumns where tablename='KeyRYResultTZ' and colname='F995' and colvisible=1";
                if (int.Parse(da.ExecuteScalar(sql).ToString()) > 0)
                {
                    // F995 is computed in memory: all of this user's report rows and all interview
                    // rows in range are loaded, then one batch of per-row updates is built.
                    sql = "select ID,A0188 from KeyRYResultTZ where CreUser=" + user.UserID.ToString();
                    DataView dd1 = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
                    // IVA01881 is read as a list of staff IDs in one text field, which
                    // CountIdMatches splits, so this count is not grouped in SQL.
                    sql = "select IVA01881 from KeyInterviewNew where IVDate1 Between '" + tjstart + "' and '" + tjend + "'";
                    DataView dd2 = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
                    sql = "";
                    // sql is reset to "" before the loop and then collects one update per report
                    // row. dd2.RowFilter is replaced on each pass, so each count sees only its own
                    // prefilter.
                    foreach (DataRowView ddr in dd1)
                    {
                        // IVA01881 is narrowed by substring first. Only rows where the ID
                        // appears as a whole token are then counted.
                        dd2.RowFilter = "IVA01881 like '%" + ddr["A0188"].ToString() + "%'";
                        // Each report row gets its own update by ID, even for a count of 0, so
                        // F995 is overwritten on every seeded row. For example, with IVA01881
                        // values "12,123" and "7;12" and A0188 12, F995 becomes 2.
                        sql = sql + " update KeyRYResultTZ set F995=" + CountIdMatches(dd2, ddr["A0188"].ToString()) + " where ID=" + ddr["ID"].ToString();
                    }
                    // With no report rows the batch stays empty and nothing is sent.
                    if (sql.Trim() != "")//有查询则更新
                    {
                        da.ExecuteNonQuery(sql);
                    }
                }

                //活跃度
                if (columnrow == "" || columnrow.IndexOf("COLUMN2;") >= 0)
                {
                    // F0 counts ZPSS1_0 click rows per A0188 by ClickTime.
                    sql = "update KeyRYResultTZ set F0=T1.F1 from KeyRYResultTZ,("
                        + " select count(*) F1,A0188 from ZPSS1_0 where ClickTime Between '" + tjstart + "' and '" + tjend + "' group by A0188) T1"
                        + " where KeyRYResultTZ.A0188=T1.A0188"
                        + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                    da.ExecuteNonQuery(sql);
                }

                //Interview Cnt 
                if (columnrow == "" || columnrow.IndexOf("COLUMN25;") >= 0)
                {
                    //面试附件数-每人每天面试反馈数量之和
                    if (GlobalView.GetRYTJF14FlagParam() == "1")
                    {
                        // F23 counts client interviews of every round, while F14 counts only round
                        // 1 under the same flag, so F14 never exceeds F23 for a user.
                        sql = "update KeyRYResultTZ set F23=T1.F1 from KeyRYResultTZ,("
                            + " select count(*) F1,ModifyUser from KeyProjectPRNote where isnull(Type,'')='ClientInterview' and isnull(active,1)=1 and isnull(KeyProjectPRNote.InterviewStatus,'')<>'not present' and Interviewdate Between '" + tjstart + "' and '" + tjend + "' group by ModifyUser) T1"
                            + " where KeyRYResultTZ.A0188=T1.ModifyUser"
                            + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                        da.ExecuteNonQuery(sql);
                    }
                    else
                    {
                        // Without the flag, F23 counts every active client interview in range,
                        // including 'not present' ones.
                        sql = "update KeyRYResultTZ set F23=T1.F1 from KeyRYResultTZ,("
                        + " select count(*) F1,ModifyUser from KeyProjectPRNote where isnull(Type,'')='ClientInterview' and isnull(active,1)=1 and Interviewdate Between '" + tjstart + "' and '" + tjend + "' group by ModifyUser) T1"
                        + " where KeyRYResultTZ.A0188=T1.ModifyUser"
                        + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                        da.ExecuteNonQuery(sql);
                    }
                }

                //Project Updates Count
                if (columnrow == "" || columnrow.IndexOf("COLUMN32;") >= 0)
                {
                    // F26 counts note rows where any of four old/new value pairs differ. A pair
                    // with a null on either side does not count as differing, because SQL <> with
                    // null is not true.
                    sql = "update KeyRYResultTZ set F26=T1.F1 from KeyRYResultTZ,("
                     + " select count(*) F1,lastuser from ZPResume_M_Note where (oldf4<>newf4 or olda0206<>newa0206 or NewA0118<>oldA0118 or NewA0122<>OldA0122) and lastDate Between '" + tjstart + "' and '" + tjend + "' group by lastuser) T1"
                     + " where KeyRYResultTZ.A0188=T1.lastuser"
                     + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                    da.ExecuteNonQuery(sql);
                }

                //Phone Note Total
                if (columnrow == "" || columnrow.IndexOf("COLUMN37;") >= 0)
                {
                    // F6_0 counts KeyCustomer_HT rows per creator whose htbegin is set and in
                    // range.
                    sql = "update KeyRYResultTZ set F6_0=T1.F1 from KeyRYResultTZ,("
                        + " select count(*) F1,CreUser from KeyCustomer_HT where htbegin is not null and htbegin Between '" + tjstart + "' and '" + tjend + "' group by CreUser) T1"
                        + " where KeyRYResultTZ.A0188=T1.CreUser"
                        + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                    da.ExecuteNonQuery(sql);
                }

                //Pass CVs
                if (columnrow == "" || columnrow.IndexOf("COLUMN43;") >= 0)
                {
                    // F55 counts annex rows of type 3 and F56 below those of type 2, each per
                    // creator by CreDate.
                    sql = "update KeyRYResultTZ set F55=T1.F1 from KeyRYResultTZ,("
                        + " select count(*) F1,CreUser from ZPResumeInfo_Annex_Other where isnull(Type,0)=3 and CreDate is not null and CreDate Between '" + tjstart + "' and '" + tjend + "' group by CreUser) T1"
                        + " where KeyRYResultTZ.A0188=T1.CreUser"
                        + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                    da.ExecuteNonQuery(sql);
                }

                ///Eliminated CVs
                if (columnrow == "" || columnrow.IndexOf("COLUMN44;") >= 0)
                {
                    sql = "update KeyRYResultTZ set F56=T1.F1 from KeyRYResultTZ,("
                        + " select count(*) F1,CreUser from ZPResumeInfo_Annex_Other where isnull(Type,0)=2 and CreDate is not null and CreDate Between '" + tjstart + "' and '" + tjend + "' group by CreUser) T1"
                        + " where KeyRYResultTZ.A0188=T1.CreUser"
                        + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                    da.ExecuteNonQuery(sql);
                }

                //Created Fit OKR
                if (GlobalView.GetRYTJShowOKRFlagParam() == "1")
                {
                    // The OKR block runs whenever RYTJShowOKRFlag is "1", regardless of columnrow.
                    // Only plans lying wholly inside the range count: DateBegin on or after the
                    // start day and DateEnd on or before the end day, compared by day. A plan
                    // running past the end day is excluded.
                    sql = "update KeyRYResultTZ set FOKR1=T1.F1 from KeyRYResultTZ,("
                    + " select sum(isnull(PlanValue,0)) F1,A0188 from KeyDesktopPlan where isnull(PlanType,0)=1 and A0188 is not null and DateBegin >= '" + Convert.ToDateTime(tjstart).ToString("yyyy-MM-dd") + "' and  DateEnd <='" + Convert.ToDateTime(tjend).ToString("yyyy-MM-dd") + "' group by A0188) T1"
                    + " where KeyRYResultTZ.A0188=T1.A0188"
                    + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                    // Each FOKR column takes the PlanType with the same number: FOKR1 type 1
                    // above, FOKR2 type 2, FOKR4 type 4 and FOKR11 type 11.
                    da.ExecuteNonQuery(sql);
                    //Submitted Fit OKR
                    sql = "update KeyRYResultTZ set FOKR2=T1.F1 from KeyRYResultTZ,("
                    + " select sum(isnull(PlanValue,0)) F1,A0188 from KeyDesktopPlan where isnull(PlanType,0)=2 and A0188 is not null and DateBegin >= '" + Convert.ToDateTime(tjstart).ToString("yyyy-MM-dd") + "' and  DateEnd <='" + Convert.ToDateTime(tjend).ToString("yyyy-MM-dd") + "' group by A0188) T1"
                    + " where KeyRYResultTZ.A0188=T1.A0188"
                    + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                    da.ExecuteNonQuery(sql);

                    //Interview Arrangement Updates

                    sql = "update KeyRYResultTZ set FOKR4=T1.F1 from KeyRYResultTZ,("
                    + " select sum(isnull(PlanValue,0)) F1,A0188 from KeyDesktopPlan where isnull(PlanType,0)=4 and A0188 is not null and DateBegin >= '" + Convert.ToDateTime(tjstart).ToString("yyyy-MM-dd") + "' and  DateEnd <='" + Convert.ToDateTime(tjend).ToString("yyyy-MM-dd") + "' group by A0188) T1"
                    + " where KeyRYResultTZ.A0188=T1.A0188"
                    + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                    da.ExecuteNonQuery(sql);

                    //New Projects
                    sql = "update KeyRYResultTZ set FOKR11=T1.F1 from KeyRYResultTZ,("
                    + " select sum(isnull(PlanValue,0)) F1,A0188 from KeyDesktopPlan where isnull(PlanType,0)=11 and A0188 is not null and DateBegin >= '" + Convert.ToDateTime(tjstart).ToString("yyyy-MM-dd") + "' and  DateEnd <='" + Convert.ToDateTime(tjend).ToString("yyyy-MM-dd") + "' group by A0188) T1"
                    + " where KeyRYResultTZ.A0188=T1.A0188"
                    + " and KeyRYResultTZ.CreUser=" + user.UserID.ToString();

                    da.ExecuteNonQuery(sql);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        } //ExeTJ

        /// <summary>
        /// Counts rows of dv whose IVA01881 holds id as a whole token after splitting on runs of
        /// characters other than digits and '-'. It uses dv's current RowFilter; for numeric ids
        /// the caller's LIKE prefilter only shortens the loop, because every whole-token match is
        /// also a substring match. A hyphen stays inside a token, so "5-12" does not match id 12.
        /// </summary>
        internal static int CountIdMatches(DataView dv, string id)
        {
            int cnt = 0;
            // Each row adds at most 1, and an empty view returns 0.
            foreach (DataRowView r in dv)
            {
                // Leading or trailing separators yield empty tokens, which never equal a non-empty
                // id; "-99" survives as one token and can match user -99.
                foreach (string part in Regex.Split(r["IVA01881"].ToString(), "[^0-9\\-]+"))
                {
                    if (part == id)
                    {
                        cnt++;
                        // Stops at the first match, so a row that lists the same ID twice is still
                        // counted once.
                        break;
                    }
                }
            }
            return cnt;
        }
    }
}
