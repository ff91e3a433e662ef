/*
 * Builds per-user statistics tables for a report over a date range, one with a row per department
 * and one with a row per employee. Each method reads the system parameter RYWorkResultLookArea to
 * pick which rows are in scope. It then clears the current user's earlier rows (CreUser =
 * user.UserID) and inserts the rows in scope. After that it runs a fixed series of UPDATE
 * statements that fill the F columns from grouped subqueries joined on Dept_Code or A0188. The
 * order matters, because later columns are computed from earlier ones, for example F5 from F2–F4
 * and F6 from F5 and F1.
 */
using System; 
 
using System.Data; 
using LsDataAccess; 
using SelsaRio.Entity.Query; 
using SelsaRio.Entity; 
using SelsaRio.Core;
 
namespace SelsaRio.Logic 
{ 
    public partial class ReportLogic:BaseLogic 
    { 
        private void ExeDeptLYTJ(ReportQuery query) 
        { 
            try 
            { 
                // A single data access object runs every statement in this method, one
                // ExecuteNonQuery at a time.
                TDataAccess da = new TDataAccess(); 

                string sql = "";
                // The check below turns a null or DBNull result into "0", so any value other than
                // "1" falls through to the filtered branches.
                sql = "select isnull(paramvalue,'0') from ysysparams where paramname='RYWorkResultLookArea'";
                object objRlt = da.ExecuteScalar(sql);
                if (System.Convert.IsDBNull(objRlt) || objRlt == null)
                {
                    objRlt = "0";
                }

                // The delete is the first part of a batch; the insert chosen below is appended to
                // it, so the single call after the branches both clears and refills this user's
                // rows.
                sql = "delete from KeyDeptLYTZ where CreUser=" + user.UserID;
                if (objRlt.ToString() == "1")
                {
                    // With the parameter set to "1", every department that has an A01 row with
                    // Deleted=0 and A0191='1' is included, and no view filter is applied.
                    sql = sql + " insert into KeyDeptLYTZ (CreUser,Dept_Code) select distinct " + user.UserID + ",Dept_Code from A01 where Deleted=0 and A0191='1'";
                }
                else
                {
                    // TableSql1 is a WHERE fragment for A01 for this user, and it is pasted as-is
                    // into the queries below.
                    string TableSql1 = TWebUser.GetTableFilter("", "A01", user.UserID);
                    // The test uses IndexOf > 0, so a match at position 0 is not counted. When the
                    // branch is taken, only the user's own department row is inserted.
                    if ((TableSql1.IndexOf("1=2") > 0 || TableSql1.IndexOf(" AND (1=0)") > 0) && user.UserID != -99)//' 若设置为此，则表示无指定试图的权限。
                    {
                        sql = sql + " insert into KeyDeptLYTZ (CreUser,Dept_Code) select distinct " + user.UserID + ",Dept_Code from A01 where A0188=" + user.UserID;
                    }
                    else if (GlobalView.GetKeyStatisticsCustomrParam() == "1")
                    {
                        // The user's own department is kept, plus the departments of active
                        // employees who pass both the custom assign condition and TableSql1.
                        sql = sql + " insert into KeyDeptLYTZ (CreUser,Dept_Code) select distinct " + user.UserID + ",Dept_Code from A01 where A0188=" + user.UserID + " or (Deleted=0 and A0191='1' and " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + TableSql1 + ")";
                    }
                    else
                    {
                        //' 获取采用统计指标的数据
                        sql = "delete from KeyDeptLYTZ where CreUser=" + user.UserID;
                        // This branch runs its delete right away and then replaces sql with a
                        // standalone insert, so the shared call after the branches runs only the
                        // insert.
                        da.ExecuteNonQuery(sql);
                        // The year is the first four characters of query.start parsed as an int,
                        // so start must begin with a four-digit year. An employee is included if
                        // A0191='1' or their YearTotalR is nonzero.
                        sql = "insert into KeyDeptLYTZ (CreUser,Dept_Code) select distinct " + user.UserID + ",A01.Dept_Code from KeyKPIMoney1 inner join A01 on KeyKPIMoney1.A0188=A01.A0188 where ( A01.A0191='1' or isnull(YearTotalR,0)<>0) and YearID=" + int.Parse(query.start.Substring(0,4)).ToString();
                        if (GlobalView.GetKeyStatisticsCustomrParam() == "1" && user.UserID != -99)
                        {
                            if (user.UserID != -99)
                            {
                                if (TableSql1.IndexOf("1=2") > 0)//' 若设置为此，则表示无指定试图的权限。
                                {
                                    sql = sql + " and KeyKPIMoney1.A0188=" + user.UserID;
                                }
                                else
                                {
                                    sql = sql + " and (KeyKPIMoney1.A0188=" + user.UserID + " or (KeyKPIMoney1.A0188 in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + " and " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + ")) ) ";
                                }
                            }
                        }
                        else
                        {
                            // For any user other than -99, rows are limited to the user's own or
                            // to employees passing the view filter; user -99 gets no extra
                            // condition. Only "1=2" is tested here, not " AND (1=0)".
                            if (user.UserID != -99)
                            {
                                if (TableSql1.IndexOf("1=2") > 0)//' 若设置为此，则表示无指定试图的权限。
                                {
                                    sql = sql + " and KeyKPIMoney1.A0188=" + user.UserID;
                                }
                                else
                                {
                                    sql = sql + " and (KeyKPIMoney1.A0188=" + user.UserID + " or (KeyKPIMoney1.A0188 in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ) ";
                                }
                            }
                        }
                    }
                }

                // Runs whichever batch or insert was built above.
                da.ExecuteNonQuery(sql);

                // tch names the date column used to window revenue. It defaults to AllotDate, and
                // the global parameter values "1" to "5" pick another column; any other value
                // keeps AllotDate.
                string tch = "AllotDate";
                if (GlobalView.GetAssignComputeDateFlagParam() == "1")
                {
                    tch = "OfferDate";
                }
                else if (GlobalView.GetAssignComputeDateFlagParam() == "2")
                {
                    tch = "WorkDate";
                }
                else if (GlobalView.GetAssignComputeDateFlagParam() == "3")
                {
                    tch = "PayStep2Date";
                }
                else if (GlobalView.GetAssignComputeDateFlagParam() == "4")
                {
                    tch = "onboardDate";
                }
                else if (GlobalView.GetAssignComputeDateFlagParam() == "5")
                {
                    tch = "PayStep3Date";
                }
                // A non-empty query.timeType overrides the parameter choice. An unrecognised label
                // leaves the parameter-based column in place.
                if (query.timeType != null && query.timeType != "")
                {
                    if (query.timeType == "按业绩分配日期")
                    {
                        tch = "AllotDate";
                    }
                    else if (query.timeType == "按Offer确定日期")
                    {
                        tch = "OfferDate";
                    }
                    else if (query.timeType == "按预计上班日期")
                    {
                        tch = "WorkDate";
                    }
                    else if (query.timeType == "按开票日期")
                    {
                        tch = "PayStep2Date";
                    }
                    else if (query.timeType == "按实际上班日期")
                    {
                        tch = "onboardDate";
                    }
                    else if (query.timeType == "按发票收到款日期")
                    {
                        tch = "PayStep3Date";
                    }
                }
                string tcd = "";
                string tdt = "";
                // The start is widened to midnight and the end to 23:59:59, so Between covers the
                // whole last day. Convert.ToDateTime throws if either string cannot be parsed.
                tcd = Convert.ToDateTime(query.start + " 00:00:00").ToString("yyyy-MM-dd 00:00:00");
                tdt = Convert.ToDateTime(query.end + " 23:59:59").ToString("yyyy-MM-dd 23:59:59");
                // F1 counts keyproject_ly rows with the listed LYStatus values and LYDate in
                // range, grouped by the department of LastUser. Departments with no matching rows
                // keep whatever F1 the insert left them.
                sql = "update KeyDeptLYTZ set F1=T1.F1 from KeyDeptLYTZ,( select count(*) F1,A01.Dept_Code from keyproject_ly inner join a01 on a01.a0188=keyproject_ly.LastUser where LYStatus in ('68','7','77','78','74','79') and LYDate is not null and LYDate Between '" + tcd + "' and '" + tdt + "' group by Dept_Code) T1 where KeyDeptLYTZ.Dept_Code=T1.Dept_Code and KeyDeptLYTZ.CreUser=" + user.UserID;
                da.ExecuteNonQuery(sql);
                // When timeType is set, all four revenue sums are windowed on the same tch column.
                // Otherwise each bucket uses its own date column.
                if (query.timeType != null && query.timeType != "")
                {
                    // A null PayStep counts as 0 here, so such rows fall in F2. F3 and F4 treat it
                    // as 1 and exclude it, while F5 (0 to 5) includes it.
                    sql = "update KeyDeptLYTZ set F2=T1.F1 from KeyDeptLYTZ,( select sum(isnull(Revenue,0)) F1,A01.Dept_Code from KeyLYMoneyCash1 inner join a01 on a01.a0188=KeyLYMoneyCash1.A0188 where isnull(active,1)=1 and isnull(PayStep,0) in (0,1) and " + tch + " is not null and " + tch + " Between '" + tcd + "' and '" + tdt + "'  group by Dept_Code) T1 where KeyDeptLYTZ.Dept_Code=T1.Dept_Code and KeyDeptLYTZ.CreUser=" + user.UserID;
                    da.ExecuteNonQuery(sql);
                    sql = "update KeyDeptLYTZ set F3=T1.F1 from KeyDeptLYTZ,( select sum(isnull(Revenue,0)) F1,A01.Dept_Code from KeyLYMoneyCash1 inner join a01 on a01.a0188=KeyLYMoneyCash1.A0188 where isnull(active,1)=1 and isnull(PayStep,1)=2 and " + tch + " is not null and " + tch + " Between '" + tcd + "' and '" + tdt + "'  group by Dept_Code) T1 where KeyDeptLYTZ.Dept_Code=T1.Dept_Code and KeyDeptLYTZ.CreUser=" + user.UserID;
                    da.ExecuteNonQuery(sql);
                    sql = "update KeyDeptLYTZ set F4=T1.F1 from KeyDeptLYTZ,( select sum(isnull(Revenue,0)) F1,A01.Dept_Code from KeyLYMoneyCash1 inner join a01 on a01.a0188=KeyLYMoneyCash1.A0188 where isnull(active,1)=1 and isnull(PayStep,1) in (3,4,5) and " + tch + " is not null and " + tch + " Between '" + tcd + "' and '" + tdt + "'  group by Dept_Code) T1 where KeyDeptLYTZ.Dept_Code=T1.Dept_Code and KeyDeptLYTZ.CreUser=" + user.UserID;
                    da.ExecuteNonQuery(sql);
                    sql = "update KeyDeptLYTZ set F5=T1.F1 from KeyDeptLYTZ,( select sum(isnull(Revenue,0)) F1,A01.Dept_Code from KeyLYMoneyCash1 inner join a01 on a01.a0188=KeyLYMoneyCash1.A0188 where isnull(active,1)=1 and isnull(PayStep,1) in (0,1,2,3,4,5) and " + tch + " is not null and " + tch + " Between '" + tcd + "' and '" + tdt + "'  group by Dept_Code) T1 where KeyDeptLYTZ.Dept_Code=T1.Dept_Code and KeyDeptLYTZ.CreUser=" + user.UserID;
                    da.ExecuteNonQuery(sql);
                }
                else
                {
                    // In this path F2 is windowed by AllotDate, F3 by PayStep2Date and F4 by
                    // PayStep3Date. One revenue row can therefore fall in different periods for
                    // different buckets.
                    sql = "update KeyDeptLYTZ set F2=T1.F1 from KeyDeptLYTZ,( select sum(isnull(Revenue,0)) F1,A01.Dept_Code from KeyLYMoneyCash1 inner join a01 on a01.a0188=KeyLYMoneyCash1.A0188 where isnull(active,1)=1 and isnull(PayStep,0) in (0,1) and AllotDate is not null and AllotDate Between '" + tcd + "' and '" + tdt + "'  group by Dept_Code) T1 where KeyDeptLYTZ.Dept_Code=T1.Dept_Code and KeyDeptLYTZ.CreUser=" + user.UserID;
                    da.ExecuteNonQuery(sql);
                    sql = "update KeyDeptLYTZ set F3=T1.F1 from KeyDeptLYTZ,( select sum(isnull(Revenue,0)) F1,A01.Dept_Code from KeyLYMoneyCash1 inner join a01 on a01.a0188=KeyLYMoneyCash1.A0188 where isnull(active,1)=1 and isnull(PayStep,1)=2 and PayStep2Date is not null and PayStep2Date Between '" + tcd + "' and '" + tdt + "'  group by Dept_Code) T1 where KeyDeptLYTZ.Dept_Code=T1.Dept_Code and KeyDeptLYTZ.CreUser=" + user.UserID;
                    da.ExecuteNonQuery(sql);
                    sql = "update KeyDeptLYTZ set F4=T1.F1 from KeyDeptLYTZ,( select sum(isnull(Revenue,0)) F1,A01.Dept_Code from KeyLYMoneyCash1 inner join a01 on a01.a0188=KeyLYMoneyCash1.A0188 where isnull(active,1)=1 and isnull(PayStep,1) in (3,4,5) and PayStep3Date is not null and PayStep3Date Between '" + tcd + "' and '" + tdt + "'  group by Dept_Code) T1 where KeyDeptLYTZ.Dept_Code=T1.Dept_Code and KeyDeptLYTZ.CreUser=" + user.UserID;
                    da.ExecuteNonQuery(sql);
                    // F5 is the sum of the three buckets with nulls treated as 0, for example
                    // F2=100, F3 null, F4=50 gives 150.
                    sql = "update KeyDeptLYTZ set F5=isnull(F2,0)+isnull(F3,0)+isnull(F4,0) where KeyDeptLYTZ.CreUser=" + user.UserID;
                    da.ExecuteNonQuery(sql);
                }
                // The F1 <> 0 condition avoids dividing by zero. For example, F5=150 and F1=3
                // gives F6=50.
                sql = "update KeyDeptLYTZ set F6=isnull(F5,0)/isnull(F1,0) where isnull(F1,0)<>0";
                da.ExecuteNonQuery(sql);

                // Copies each employee's current A01 department onto KeyKPIMoney rows for the year
                // of query.start, taken here from the parsed date rather than from a substring.
                sql = "update KeyKPIMoney set Dept_Code=A01.Dept_Code from A01 where A01.A0188=KeyKPIMoney.A0188 and KeyKPIMoney.YearID=" + Convert.ToDateTime(query.start).Year;
                da.ExecuteNonQuery(sql);
                // F7 sums YearTotal per department from KeyKPIMoney1 for the year of query.start.
                sql = "update KeyDeptLYTZ set F7=T1.F1 from KeyDeptLYTZ,( select sum(isnull(YearTotal,0)) F1,A01.Dept_Code from KeyKPIMoney1 inner join a01 on a01.a0188=KeyKPIMoney1.A0188 where KeyKPIMoney1.YearID=" + Convert.ToDateTime(query.start).Year.ToString() + " group by A01.Dept_Code) T1 where KeyDeptLYTZ.Dept_Code=T1.Dept_Code and KeyDeptLYTZ.CreUser=" + user.UserID;
                da.ExecuteNonQuery(sql);
                // F8 is F5 as a percentage of F7, skipped where F7 is zero or null. For example,
                // F5=150 and F7=600 gives 25.
                sql = "update KeyDeptLYTZ set F8=F5/F7*100 where isnull(F7,0)<>0";
                da.ExecuteNonQuery(sql);

                // F10 sums projectmoney over the same status and LYDate filter that F1 counts.
                sql = "update KeyDeptLYTZ set F10=T1.F1 from KeyDeptLYTZ,( select sum(isnull(projectmoney,0)) F1,A01.Dept_Code from keyproject_ly inner join a01 on a01.a0188=keyproject_ly.LastUser where LYStatus in ('68','7','77','78','74','79') and LYDate is not null and LYDate Between '" + tcd + "' and '" + tdt + "' group by Dept_Code) T1 where KeyDeptLYTZ.Dept_Code=T1.Dept_Code and KeyDeptLYTZ.CreUser=" + user.UserID;
                da.ExecuteNonQuery(sql);
                // F11 is F4 as a percentage of F7, and F12 is F3+F4 as a percentage of F7 with
                // nulls treated as 0.
                sql = "update KeyDeptLYTZ set F11=F4/F7*100 where isnull(F7,0)<>0";
                da.ExecuteNonQuery(sql);
                sql = "update KeyDeptLYTZ set F12=(isnull(F3,0)+isnull(F4,0))/F7*100 where isnull(F7,0)<>0";
                da.ExecuteNonQuery(sql);
                // F13 involves no division, so it is set even where F7 is zero.
                sql = "update KeyDeptLYTZ set F13=isnull(F3,0)+isnull(F4,0)";
                da.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Fills KeyRYRemarkTZ with one row per employee in scope, then counts that employee's
        /// notes in each note category over the date range.
        /// </summary>
        private void ExeRYRemarkTJ(ReportQuery query) 
        { 
            try 
            { 
                TDataAccess da = new TDataAccess(); 

                string sql = "";
                sql = "select isnull(paramvalue,'0') from ysysparams where paramname='RYWorkResultLookArea'";
                object objRlt = da.ExecuteScalar(sql);
                if (System.Convert.IsDBNull(objRlt) || objRlt == null)
                {
                    objRlt = "0";
                } 
                // Uses the same scope rules as the department report, but inserts a row per
                // employee with A0188, Dept_Code and KPIType and without distinct.
                sql = "delete from KeyRYRemarkTZ where CreUser=" + user.UserID; 
                if (objRlt.ToString()=="1")
                { 
                    sql = sql + " insert into KeyRYRemarkTZ (CreUser,A0188,Dept_Code,KPIType) select " + user.UserID + ",A0188,Dept_Code,KPIType from A01 where Deleted=0 and A0191='1'"; 
                } 
                else 
                { 
                    string TableSql1 = SelsaRio.Core.TWebUser.GetTableFilter("", "A01", user.UserID); 
                    if ((TableSql1.IndexOf("1=2") > 0 || TableSql1.IndexOf(" AND (1=0)") > 0) && user.UserID != -99)//' 若设置为此，则表示无指定试图的权限。
                    {
                        sql = sql + " insert into KeyRYRemarkTZ (CreUser,A0188,Dept_Code,KPIType) select " + user.UserID + ",A0188,Dept_Code,KPIType from A01 where A0188=" + user.UserID;
                    }
                    else if (GlobalView.GetKeyStatisticsCustomrParam() == "1")
                    {
                        sql = sql + " insert into KeyRYRemarkTZ (CreUser,A0188,Dept_Code,KPIType) select " + user.UserID + ",A0188,Dept_Code,KPIType from A01 where A0188=" + user.UserID + " or (Deleted=0 and A0191='1' and " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + TableSql1 + ")"; 
                    } 
                    else 
                    { 
                        // Keeps the user's own row plus active employees who pass the view filter.
                        sql = sql + " insert into KeyRYRemarkTZ (CreUser,A0188,Dept_Code,KPIType) select " + user.UserID + ",A0188,Dept_Code,KPIType from A01 where A0188=" + user.UserID + " or (Deleted=0 and A0191='1' and " + TableSql1 + ")"; 
                    } 
                }
                da.ExecuteNonQuery(sql);
                 
                string tcd = "";
                string tdt = "";
                tcd = Convert.ToDateTime(query.start + " 00:00:00").ToString("yyyy-MM-dd 00:00:00");
                tdt = Convert.ToDateTime(query.end + " 23:59:59").ToString("yyyy-MM-dd 23:59:59");
                sql = "select id from KeyNoteCategory where moduletype=1";
                // Each category id returned fills the next F column in row order: the first row
                // goes to F1, the second to F2. A matching F column must exist for every category,
                // and with no ORDER BY the pairing follows whatever order the database returns.
                System.Data.DataView dataview5 = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
                int Indexi=0;
                foreach (System.Data.DataRowView myDRV in dataview5) 
                {
                    Indexi++;
                    // The note type is the category id plus 100, so category id 5 matches type
                    // 105.
                    int i = int.Parse(myDRV["id"].ToString()) + 100;
                    // Counts zpresumeinfo_r_n rows per LastUser with that type and LastDate in
                    // range. Employees with no such rows keep the value the insert left them.
                    sql = "update KeyRYRemarkTZ set F" + Indexi.ToString() + "=T1.F1 from KeyRYRemarkTZ,( select count(*) F1,LastUser from zpresumeinfo_r_n where  isnull(type,0)=" + i + " and LastDate is not null and LastDate Between '" + tcd + "' and '" + tdt + "' group by LastUser) T1 where KeyRYRemarkTZ.A0188=T1.LastUser and KeyRYRemarkTZ.CreUser=" + user.UserID;
                    da.ExecuteNonQuery(sql);
                }
            }
            catch (Exception ex)
            {
            }
        } 
    } 
}
