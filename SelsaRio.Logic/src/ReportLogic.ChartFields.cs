/*
 * Builds per-user report data for phone and recruitment statistics, and supplies the table and
 * column names that chart queries read. ExePhoneTJHW rebuilds the calling user's roster rows in
 * KeyRYPhoneTZ and then fills call counts and durations from huaweirecord over the query's date
 * range. Whom the roster includes depends on a system parameter, the user's data filter, several
 * GlobalView settings and query.status. CrezpresumeinfoNH brings zpresumeinfoNH in line with
 * ZPResumeInfo by adding new IDs and removing IDs whose source row is gone. GetTableName and
 * GetFileList turn query.table_type and query.kpi_type into a table name and a two-column select
 * list, whose columns are always named A0188 and F1.
 */
using System;
using System.Web;
using LsDataAccess;
using System.Data;
using SelsaRio.Logic;
using SelsaRio.Core;
using SelsaRio.Entity.Query;
using SelsaRio.Entity;
using Newtonsoft.Json.Linq;
using log4net;
using Newtonsoft.Json;
namespace SelsaRio.Logic 
{
	public partial class ReportLogic:BaseLogic
	{


        /// <summary>
        /// Every row this method deletes, inserts or updates is scoped by CreUser = user.UserID, so
        /// one user's run never clears or overwrites another user's roster in the shared table. The
        /// roster must be built before the fill updates run, because each update only touches rows
        /// already present. The date-range parsing happens after the roster is written, so bad
        /// dates still leave a fresh, empty-valued roster behind.
        /// </summary>
        private void ExePhoneTJHW(ReportQuery query)
        {
            try
            {
                TDataAccess da = new TDataAccess();
                string sql = "";
                // isnull covers a row whose paramvalue is null, and the fallback below covers a
                // missing row, so both cases end up as "0" and take the filtered branch.
                sql = "select isnull(paramvalue,'0') from ysysparams where paramname='RYWorkResultLookArea'";
                object obj = da.ExecuteScalar(sql);
                if (Convert.IsDBNull(obj) || obj == null)
                {
                    obj = "0";
                }
      
                
                // The delete is not run yet. Each insert below is appended to this same string, so
                // clearing and refilling the roster go to the database in one ExecuteNonQuery
                // call.
                sql = "delete from KeyRYPhoneTZ where CreUser=" + user.UserID.ToString();
                string time1 = "", timeend = "";
                //获得坐席绩效中全员都可以看到坐席工作成果
                if (obj.ToString() == "1")
                {
                    // With the setting at "1", every row with Deleted=0 and A0191='1' is listed.
                    // Neither the data filter nor query.status is applied.
                    sql = sql + " insert into KeyRYPhoneTZ (CreUser,A0188,Dept_Code,phoneport) select " + user.UserID + ",A0188,Dept_Code,phoneport from A01 where Deleted=0 and A0191='1'";
                }
                else
                {
                    // f is SQL condition text that is spliced unchanged into the WHERE clauses
                    // below. It must therefore be a complete boolean expression on its own.
                    string f = TWebUser.GetTableFilter("", "A01", user.UserID);
                  
                    // A filter containing "1=2" or " AND (1=0)" is treated as granting no rows.
                    // Because the test is IndexOf > 0, a match at the very first character does
                    // not count. User ID -99 skips this branch and goes to the filtered one. If
                    // GetPhoneIDFlagParam returns "1" here, no insert is appended at all, so only
                    // the delete runs and the roster comes out empty.
                    if ((f.IndexOf("1=2") > 0 || f.IndexOf(" AND (1=0)") > 0) && user.UserID != -99)
                    {
                        //无数据权限则仅显示自己
                        if (GlobalView.GetPhoneIDFlagParam() != "1")
                        {
                            // A status of "在职", or any other or null status, lists only the user's
                            // own row. A status of "离职" appends an insert whose 1=2 condition
                            // selects nothing, leaving the roster empty.
                            if(query.status!=null && query.status =="在职")
                            {
                                sql = sql + " insert into KeyRYPhoneTZ (CreUser,A0188,Dept_Code,phoneport) select " + user.UserID + ",A0188,Dept_Code,phoneport from A01 where A0188=" + user.UserID.ToString();
                            }
                            else if (query.status != null && query.status == "离职")
                            {
                                sql = sql + " insert into KeyRYPhoneTZ (CreUser,A0188,Dept_Code,phoneport) select " + user.UserID + ",A0188,Dept_Code,phoneport from A01 where 1=2";
                            }
                            else
                            {
                                sql = sql + " insert into KeyRYPhoneTZ (CreUser,A0188,Dept_Code,phoneport) select " + user.UserID + ",A0188,Dept_Code,phoneport from A01 where A0188=" + user.UserID.ToString();
                            }
                            
                        }
                    }
                    else
                    {
                        // These branches are tested in order and only the first match applies. The
                        // customer-statistics setting and the sound-record setting therefore win
                        // over whatever query.status holds.
                        if (GlobalView.GetKeyStatisticsCustomrParam()=="1")
                        {
                            // The OR always brings in the user's own row. Any other row must meet
                            // all of these at once: Deleted=0, A0191='1', the
                            // KeyStatisticsCustomrAssign condition and the data filter.
                            sql = sql + " insert into KeyRYPhoneTZ (CreUser,A0188,Dept_Code,phoneport) select " + user.UserID + ",A0188,Dept_Code,phoneport from A01 where A0188=" + user.UserID.ToString() + " or (Deleted=0 and A0191='1' and " + GlobalView.KeyStatisticsCustomrAssign(user.UserID)+" and " +f+ ")";
                        }else if (GlobalView.GetSoundRecordFlagParam() == "2")
                        {
                            // Sound-record setting "2" limits the roster to the user alone, even
                            // though a usable data filter exists.
                            sql = sql + " insert into KeyRYPhoneTZ (CreUser,A0188,Dept_Code,phoneport) select " + user.UserID + ",A0188,Dept_Code,phoneport from A01 where A0188=" + user.UserID.ToString();
                        }
                        else if (query.status != null && query.status == "在职")
                        {
                            // This has the same shape as the customer branch without the assign
                            // condition: the user's own row, plus each row with Deleted=0 and
                            // A0191='1' that passes f.
                            sql = sql + " insert into KeyRYPhoneTZ (CreUser,A0188,Dept_Code,phoneport) select " + user.UserID + ",A0188,Dept_Code,phoneport from A01 where A0188=" + user.UserID.ToString() + " or (Deleted=0 and A0191='1' and " + f + ")";
                            //是否把兼职人员也统计上
                            if (GlobalView.GetPartTimePhoneTJFlagParam() == "1")
                            {
                                // Replace runs over the whole batch string. At this point that
                                // string holds only the delete and this insert, so it changes just
                                // the insert's condition, widening A0191 to the values '1' and
                                // '2'.
                                sql = sql.Replace("A0191='1'", "A0191 in ('1','2')");
                            }
                        }else if (query.status != null && query.status == "离职")
                        {
                            // This count uses a one-year window on A0134 together with A0191='4'
                            // and the data filter. The lower bound is 00:00:01 on the same
                            // calendar day one year ago, and the upper bound is 23:59:59 today. It
                            // is evaluated on the current clock, not on query.start or query.end.
                            string strSql = "select count(1) from A01 where (A0134 is not null and A0134 between '" + DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd 00:00:01") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59")
                        + "' and A0191='4' and " + f + ")";
                            
                            // More than 200 matches narrows the window to three months; 200 or
                            // fewer keeps the full year. For example, 250 matches over the year
                            // lists only rows from the last three months, while exactly 200 lists
                            // all of them. Neither query adds the user's own row unless it meets
                            // the condition itself.
                            if (int.Parse(da.ExecuteScalar(strSql).ToString()) > 200)
                            {
                                sql = sql + " insert into KeyRYPhoneTZ (CreUser,A0188,Dept_Code,phoneport) select " + user.UserID + ",A0188,Dept_Code,phoneport from A01 where (A0134 is not null and A0134 between '" + DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd 00:00:01") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59")
                                    +"' and A0191='4' and " + f + ")";
                            }
                            else
                            {
                                sql = sql + " insert into KeyRYPhoneTZ (CreUser,A0188,Dept_Code,phoneport) select " + user.UserID + ",A0188,Dept_Code,phoneport from A01 where (A0134 is not null and A0134 between '" + DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd 00:00:01") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59")
                                    + "' and A0191='4' and " + f + ")";
                            }
                        }
                        else
                        {
                            // Any other status, including null, gets the same roster as "在职", but
                            // without the part-time widening.
                            sql = sql + " insert into KeyRYPhoneTZ (CreUser,A0188,Dept_Code,phoneport) select " + user.UserID + ",A0188,Dept_Code,phoneport from A01 where A0188=" + user.UserID.ToString() + " or (Deleted=0 and A0191='1' and " + f + ")";
                        }
                       
                    }
                }
                // Runs the delete and the chosen insert as one batch. In the no-permission case
                // with GetPhoneIDFlagParam at "1", this runs the delete alone.
                da.ExecuteNonQuery(sql);
                time1 = "";
                timeend = "";
                // The dates are parsed and reformatted, so the range always runs from midnight on
                // the start day to 23:59:59 on the end day; a start or end that cannot be parsed
                // throws and is passed on to the caller, leaving the roster without figures.
                time1 = Convert.ToDateTime(query.start + " 00:00:00").ToString("yyyy-MM-dd 00:00:00");
                timeend = Convert.ToDateTime(query.end + " 23:59:59").ToString("yyyy-MM-dd 23:59:59");



	
                //接通量
                sql = "update KeyRYPhoneTZ set F12=T1.F1 from KeyRYPhoneTZ,( select count(*) F1,isnull(UserID,0) UserID from huaweirecord where fwdAnswerTime is not null and fwdAnswerTime Between '" + time1 + "' and '" + timeend + "' group by UserID) T1 where KeyRYPhoneTZ.A0188=T1.UserID and KeyRYPhoneTZ.CreUser=" + user.UserID.ToString();
                // F12 is the count of calls whose fwdAnswerTime falls in the range, grouped by
                // UserID and matched to roster rows on A0188. Roster rows with no matching calls
                // get nothing from this update. Records with a null UserID are grouped under 0 and
                // reach only a roster row whose A0188 is 0.
                da.ExecuteNonQuery(sql);
                // F13 counts answered calls shorter than 30 seconds. isnull turns a null Duration
                // into 0, so an answered call with no duration counts as short.
                sql = "update KeyRYPhoneTZ set F13=T1.F1 from KeyRYPhoneTZ,( select count(1) F1,isnull(UserID,0) UserID from huaweirecord where isnull(Duration,0)<30 and fwdAnswerTime is not null and fwdAnswerTime Between '" + time1 + "' and '" + timeend + "' group by UserID) T1 where KeyRYPhoneTZ.A0188=T1.UserID and KeyRYPhoneTZ.CreUser=" + user.UserID.ToString();
                da.ExecuteNonQuery(sql);
                //拨出量:
                sql = "update KeyRYPhoneTZ set F11=T1.F1,F14=T1.F1 from KeyRYPhoneTZ,( select count(*) F1,isnull(UserID,0) UserID from huaweirecord where InsertDate is not null and InsertDate Between '" + time1 + "' and '" + timeend + "' group by UserID) T1 where KeyRYPhoneTZ.A0188=T1.UserID and KeyRYPhoneTZ.CreUser=" + user.UserID.ToString();
                // F11 counts calls by InsertDate rather than by answer time, and F14 is seeded
                // with the same count. That seed is replaced by the next statement.
                da.ExecuteNonQuery(sql);
                // F14 becomes F11 minus F12, so F12 must already be filled; that is why this runs
                // after the answered-count update. For example, 40 placed and 25 answered gives
                // 15. A row with neither count gets 0 - 0 = 0. The two counts filter on different
                // time columns, so they need not cover the same set of calls.
                sql = "update KeyRYPhoneTZ set F14=isnull(F11,0)-isnull(F12,0) where KeyRYPhoneTZ.CreUser=" + user.UserID.ToString();
                da.ExecuteNonQuery(sql);

                //通话时长 kr.通话时长=h.duration
                sql = "update KeyRYPhoneTZ set F16=T1.F1 from KeyRYPhoneTZ,( select sum(isnull(duration,0)) F1,isnull(UserID,0) UserID from huaweirecord where fwdAnswerTime is not null and fwdAnswerTime Between '" + time1 + "' and '" + timeend + "' group by UserID) T1 where KeyRYPhoneTZ.A0188=T1.UserID and KeyRYPhoneTZ.CreUser=" + user.UserID.ToString();
                // F16 sums Duration over answered calls in the range, with a null duration counted
                // as 0.
                da.ExecuteNonQuery(sql);
                // F17 counts answered calls of 30 seconds or more. Together with F13 (under 30),
                // each answered call in the range falls in exactly one of the two. For example,
                // F12 = 25 and F13 = 10 gives F17 = 15.
                sql = "update KeyRYPhoneTZ set F17=T1.F1 from KeyRYPhoneTZ,( select count(1) F1,isnull(UserID,0) UserID from huaweirecord where isnull(Duration,0)>=30 and fwdAnswerTime is not null and fwdAnswerTime Between '" + time1 + "' and '" + timeend + "' group by UserID) T1 where KeyRYPhoneTZ.A0188=T1.UserID and KeyRYPhoneTZ.CreUser=" + user.UserID.ToString();
                da.ExecuteNonQuery(sql);
                // F18 counts answered calls of at least 60 seconds. It is the complement of F19
                // below, so F18 + F19 covers every answered call.
                sql = "update KeyRYPhoneTZ set F18=T1.F1 from KeyRYPhoneTZ,( select count(1) F1,isnull(UserID,0) UserID from huaweirecord where isnull(Duration,0)>=60 and fwdAnswerTime is not null and fwdAnswerTime Between '" + time1 + "' and '" + timeend + "' group by UserID) T1 where KeyRYPhoneTZ.A0188=T1.UserID and KeyRYPhoneTZ.CreUser=" + user.UserID.ToString();
                da.ExecuteNonQuery(sql);
                // F19 counts answered calls under 60 seconds, again treating a null duration as 0.
                sql = "update KeyRYPhoneTZ set F19=T1.F1 from KeyRYPhoneTZ,( select count(1) F1,isnull(UserID,0) UserID from huaweirecord where isnull(Duration,0)<60 and fwdAnswerTime is not null and fwdAnswerTime Between '" + time1 + "' and '" + timeend + "' group by UserID) T1 where KeyRYPhoneTZ.A0188=T1.UserID and KeyRYPhoneTZ.CreUser=" + user.UserID.ToString();
                da.ExecuteNonQuery(sql);

                // F20 and the thresholds after it are cumulative rather than banded. A 400-second
                // call is counted in F17, F18, F20 and F22, but not in F24 or F25.
                sql = "update KeyRYPhoneTZ set F20=T1.F1 from KeyRYPhoneTZ,( select count(1) F1,isnull(UserID,0) UserID from huaweirecord where isnull(Duration,0)>=180 and fwdAnswerTime is not null and fwdAnswerTime Between '" + time1 + "' and '" + timeend + "' group by UserID) T1 where KeyRYPhoneTZ.A0188=T1.UserID and KeyRYPhoneTZ.CreUser=" + user.UserID.ToString();
                da.ExecuteNonQuery(sql);
                // F22 counts answered calls lasting at least 300 seconds.
                sql = "update KeyRYPhoneTZ set F22=T1.F1 from KeyRYPhoneTZ,( select count(1) F1,isnull(UserID,0) UserID from huaweirecord where isnull(Duration,0)>=300 and fwdAnswerTime is not null and fwdAnswerTime Between '" + time1 + "' and '" + timeend + "' group by UserID) T1 where KeyRYPhoneTZ.A0188=T1.UserID and KeyRYPhoneTZ.CreUser=" + user.UserID.ToString();
                da.ExecuteNonQuery(sql);
                // F24 counts answered calls lasting at least 600 seconds.
                sql = "update KeyRYPhoneTZ set F24=T1.F1 from KeyRYPhoneTZ,( select count(1) F1,isnull(UserID,0) UserID from huaweirecord where isnull(Duration,0)>=600 and fwdAnswerTime is not null and fwdAnswerTime Between '" + time1 + "' and '" + timeend + "' group by UserID) T1 where KeyRYPhoneTZ.A0188=T1.UserID and KeyRYPhoneTZ.CreUser=" + user.UserID.ToString();
                da.ExecuteNonQuery(sql);
                // F25 counts answered calls lasting at least 900 seconds.
                sql = "update KeyRYPhoneTZ set F25=T1.F1 from KeyRYPhoneTZ,( select count(1) F1,isnull(UserID,0) UserID from huaweirecord where isnull(Duration,0)>=900 and fwdAnswerTime is not null and fwdAnswerTime Between '" + time1 + "' and '" + timeend + "' group by UserID) T1 where KeyRYPhoneTZ.A0188=T1.UserID and KeyRYPhoneTZ.CreUser=" + user.UserID.ToString();
                da.ExecuteNonQuery(sql);

                // F28 sums CallMin, not Duration, over the same answered calls in the range. A
                // null CallMin adds 0.
                sql = "update KeyRYPhoneTZ set F28=T1.F1 from KeyRYPhoneTZ,( select sum(isnull(CallMin,0)) F1,isnull(UserID,0) UserID from huaweirecord where fwdAnswerTime is not null and fwdAnswerTime Between '" + time1 + "' and '" + timeend + "' group by UserID) T1 where KeyRYPhoneTZ.A0188=T1.UserID and KeyRYPhoneTZ.CreUser=" + user.UserID.ToString();
                da.ExecuteNonQuery(sql);

                
            }
            catch (Exception)
            {
                // The exception is rethrown with its stack intact and nothing is handled here.
                // Statements that already ran, such as the roster rebuild, are not undone by this
                // method.
                throw;
            }
        }
        /// <summary>
        /// Appends to zpresumeinfoNH the ZPResumeInfo rows it does not yet hold, then removes rows
        /// whose source ID no longer exists. Any exception is caught and discarded, so the caller
        /// gets no signal and the table is left as the last completed statement put it.
        /// </summary>
        private void CrezpresumeinfoNH()
        {
            try
            {
                TDataAccess da = new TDataAccess();
                string sql = "";
                sql = "select max(ResumeID) from zpresumeinfoNH";
                object obj = da.ExecuteScalar(sql);
                // An empty zpresumeinfoNH gives a null max. Falling back to "0" makes the first
                // run copy every ZPResumeInfo row with ID above 0.
                if (Convert.IsDBNull(obj) || obj == null)
                {
                    obj = "0";
                }


                // Only IDs above the current maximum are copied, so an ID is added once as long as
                // new source IDs keep growing. For example, a maximum of 120 copies IDs 121 and
                // up. A0117 is stored as CreDate.
                sql = "insert into zpresumeinfoNH (ResumeID,CreDate,CreUser) select ID,A0117,CreUser from ZPResumeInfo where ID>" + obj.ToString();
                da.ExecuteNonQuery(sql);
                // Runs after the insert and removes copies whose source row was deleted. It does
                // not refresh CreDate or CreUser on rows that were copied earlier.
                sql = "delete from zpresumeinfoNH where resumeid not in (select id from zpresumeinfo)";
                da.ExecuteNonQuery(sql);
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Matches table_type exactly and case-sensitively. BDTJ and Completeindex both map to
        /// KeyBDResultTZ.
        /// </summary>
        private string GetTableName(string table_type)
        {
            if (table_type == "table1")
            {
                return "KeyRYResultTZ";
            }
            else if (table_type == "rylytz")
            {
                return "KeyRYLYTZ";
            }
            else if (table_type == "BDTJ")
            {
                return "KeyBDResultTZ";
            }
            else if (table_type == "Completeindex")
            {
                return "KeyBDResultTZ";
            }
            else if (table_type == "CustomerTJ")
            {
                return "KeyCustomerTZ";
            }
            // An unknown or null table_type yields an empty string.
            return "";
        }
        /// <summary>
        /// Returns a select list that always aliases the row key as A0188 and the chosen value as
        /// F1, so a caller can read the same two column names whatever the table. isnull turns a
        /// missing value into 0. Every table_type handled here is one that GetTableName also
        /// accepts. Any table_type or kpi_type that is not listed falls through to the default at
        /// the end.
        /// </summary>
        private string GetFileList(ReportQuery query)
        {
          
            // In table1 the COLUMN numbers do not follow field order. For example, COLUMN2 reads
            // F0 and COLUMN3 reads F10.
            if (query.table_type == "table1")
            {
                if (query.kpi_type == "COLUMN1")
                {
                     return "A0188,isnull(F1,0) F1";
                }
                else if (query.kpi_type == "COLUMN2")
                {
                    return "A0188,isnull(F0,0) F1";
                }
                else if (query.kpi_type == "COLUMN3")
                {
                    return "A0188,isnull(F10,0) F1";
                }
                else if (query.kpi_type == "COLUMN4")
                {
                    return "A0188,isnull(F2,0) F1";
                }
                else if (query.kpi_type == "COLUMN5")
                {
                    return "A0188,isnull(F8,0) F1";
                }
                else if (query.kpi_type == "COLUMN6")
                {
                    return "A0188,isnull(F2_1,0) F1";
                }
                else if (query.kpi_type == "COLUMN7")
                {
                    return "A0188,isnull(F13,0) F1";
                }
                else if (query.kpi_type == "COLUMN8")
                {
                    return "A0188,isnull(F12,0) F1";
                }
                else if (query.kpi_type == "COLUMN9")
                {
                    return "A0188,isnull(F9_1,0) F1";
                }
                else if (query.kpi_type == "COLUMN10")
                {
                    return "A0188,isnull(F9_2,0) F1";
                }
                else if (query.kpi_type == "COLUMN11")
                {
                    return "A0188,isnull(F9,0) F1";
                }
                else if (query.kpi_type == "COLUMN12")
                {
                    return "A0188,isnull(F17,0) F1";
                }
                else if (query.kpi_type == "COLUMN13")
                {
                    return "A0188,isnull(F3,0) F1";
                }
                else if (query.kpi_type == "COLUMN14")
                {
                    return "A0188,isnull(F3_1,0) F1";
                }
                else if (query.kpi_type == "COLUMN15")
                {
                    return "A0188,isnull(F14,0) F1";
                }
                else if (query.kpi_type == "COLUMN16")
                {
                    return "A0188,isnull(F14_1,0) F1";
                }
                else if (query.kpi_type == "COLUMN17")
                {
                    return "A0188,isnull(F14_2,0) F1";
                }
                else if (query.kpi_type == "COLUMN18")
                {
                    return "A0188,isnull(F16,0) F1";
                }
                else if (query.kpi_type == "COLUMN19")
                {
                    return "A0188,isnull(F16_2,0) F1";
                }
                else if (query.kpi_type == "COLUMN20")
                {
                    return "A0188,isnull(F161,0) F1";
                }
                else if (query.kpi_type == "COLUMN21")
                {
                    return "A0188,isnull(F162,0) F1";
                }
                else if (query.kpi_type == "COLUMN22")
                {
                    return "A0188,isnull(F20,0) F1";
                }
                else if (query.kpi_type == "COLUMN23")
                {
                    return "A0188,isnull(F21,0) F1";
                }
                else if (query.kpi_type == "COLUMN24")
                {
                    return "A0188,isnull(F22,0) F1";
                }
                else if (query.kpi_type == "COLUMN25")
                {
                    return "A0188,isnull(F23,0) F1";
                }
                else if (query.kpi_type == "COLUMN26")
                {
                    return "A0188,isnull(F16_5,0) F1";
                }
                else if (query.kpi_type == "COLUMN27")
                {
                    return "A0188,isnull(F16_6,0) F1";
                }
                else if (query.kpi_type == "COLUMN28")
                {
                    return "A0188,isnull(F16_7,0) F1";
                }
                else if (query.kpi_type == "COLUMN29")
                {
                    return "A0188,isnull(F4,0) F1";
                }
                else if (query.kpi_type == "COLUMN30")
                {
                    return "A0188,isnull(F16_1,0) F1";
                }
                else if (query.kpi_type == "COLUMN31")
                {
                    return "A0188,isnull(F161_1,0) F1";
                }
                else if (query.kpi_type == "COLUMN32")
                {
                    return "A0188,isnull(F26,0) F1";
                }
                else if (query.kpi_type == "COLUMN33")
                {
                    return "A0188,isnull(F5,0) F1";
                }
                else if (query.kpi_type == "COLUMN34")
                {
                    return "A0188,isnull(F5_1,0) F1";
                }
                else if (query.kpi_type == "COLUMN35")
                {
                    return "A0188,isnull(F5_0,0) F1";
                }
                else if (query.kpi_type == "COLUMN36")
                {
                    return "A0188,isnull(F6,0) F1";
                }
                else if (query.kpi_type == "COLUMN37")
                {
                    return "A0188,isnull(F6_0,0) F1";
                }
                else if (query.kpi_type == "COLUMN38")
                {
                    return "A0188,isnull(F6_1,0) F1";
                }
                else if (query.kpi_type == "COLUMN39")
                {
                    return "A0188,isnull(F6_3,0) F1";
                }
                else if (query.kpi_type == "COLUMN40")
                {
                    return "A0188,isnull(F7,0) F1";
                }
                else if (query.kpi_type == "COLUMN41")
                {
                    return "A0188,isnull(F7_1,0) F1";
                }
                else if (query.kpi_type == "COLUMN42")
                {
                    return "A0188,isnull(F11,0) F1";
                }
                else if (query.kpi_type == "COLUMN43")
                {
                    return "A0188,isnull(F55,0) F1";
                }
                else if (query.kpi_type == "COLUMN44")
                {
                    return "A0188,isnull(F56,0) F1";
                }
                else if (query.kpi_type == "COLUMN45")
                {
                    return "A0188,isnull(F76,0) F1";
                }
                else if (query.kpi_type == "COLUMN46")
                {
                    // COLUMN46 reads KPIValue and casts it to int, which drops any fractional part
                    // in SQL Server.
                    return "A0188,cast(isnull(KPIValue,0) as int) F1";
                }
            }
            else if (query.table_type == "BDTJ")
            {
                // In BDTJ, COLUMN1 reads F1, COLUMN2 to COLUMN5 read F6 to F9, and COLUMN6 to
                // COLUMN9 read F2 to F5.
                if (query.kpi_type == "COLUMN1")
                {
                    return "A0188,isnull(F1,0) F1";
                }
                else if (query.kpi_type == "COLUMN2")
                {
                    return "A0188,isnull(F6,0) F1";
                }
                else if (query.kpi_type == "COLUMN3")
                {
                    return "A0188,isnull(F7,0) F1";
                }
                else if (query.kpi_type == "COLUMN4")
                {
                    return "A0188,isnull(F8,0) F1";
                }
                else if (query.kpi_type == "COLUMN5")
                {
                    return "A0188,isnull(F9,0) F1";
                }
                else if (query.kpi_type == "COLUMN6")
                {
                    return "A0188,isnull(F2,0) F1";
                }
                else if (query.kpi_type == "COLUMN7")
                {
                    return "A0188,isnull(F3,0) F1";
                }
                else if (query.kpi_type == "COLUMN8")
                {
                    return "A0188,isnull(F4,0) F1";
                }
                else if (query.kpi_type == "COLUMN9")
                {
                    return "A0188,isnull(F5,0) F1";
                }
            }
            else if (query.table_type == "Completeindex")
            {
                
                // Completeindex has no COLUMN1 case, so COLUMN1 reaches the final default and
                // reads F1. COLUMN2 to COLUMN17 go in groups of four per season (base, R, V,
                // Order), and COLUMN18 to COLUMN21 give the year totals in the same order.
                if (query.kpi_type == "COLUMN2")
                {
                    return "A0188,isnull(Season1,0) F1";
                }
                else if (query.kpi_type == "COLUMN3")
                {
                    return "A0188,isnull(Season1R,0) F1";
                }
                else if (query.kpi_type == "COLUMN4")
                {
                    return "A0188,isnull(Season1V,0) F1";
                }
                else if (query.kpi_type == "COLUMN5")
                {
                    return "A0188,isnull(Season1Order,0) F1";
                }
                else if (query.kpi_type == "COLUMN6")
                {
                    return "A0188,isnull(Season2,0) F1";
                }
                else if (query.kpi_type == "COLUMN7")
                {
                    return "A0188,isnull(Season2R,0) F1";
                }
                else if (query.kpi_type == "COLUMN8")
                {
                    return "A0188,isnull(Season2V,0) F1";
                }
                else if (query.kpi_type == "COLUMN9")
                {
                    return "A0188,isnull(Season2Order,0) F1";
                }
                else if (query.kpi_type == "COLUMN10")
                {
                    return "A0188,isnull(Season3,0) F1";
                }
                else if (query.kpi_type == "COLUMN11")
                {
                    return "A0188,isnull(Season3R,0) F1";
                }
                else if (query.kpi_type == "COLUMN12")
                {
                    return "A0188,isnull(Season3V,0) F1";
                }
                else if (query.kpi_type == "COLUMN13")
                {
                    return "A0188,isnull(Season3Order,0) F1";
                }
                else if (query.kpi_type == "COLUMN14")
                {
                    return "A0188,isnull(Season4,0) F1";
                }
                else if (query.kpi_type == "COLUMN15")
                {
                    return "A0188,isnull(Season4R,0) F1";
                }
                else if (query.kpi_type == "COLUMN16")
                {
                    return "A0188,isnull(Season4V,0) F1";
                }
                else if (query.kpi_type == "COLUMN17")
                {
                    return "A0188,isnull(Season4Order,0) F1";
                }
                else if (query.kpi_type == "COLUMN18")
                {
                    return "A0188,isnull(YearTotal,0) F1";
                }
                else if (query.kpi_type == "COLUMN19")
                {
                    return "A0188,isnull(YearTotalR,0) F1";
                }
                else if (query.kpi_type == "COLUMN20")
                {
                    return "A0188,isnull(YearTotalV,0) F1";
                }
                else if (query.kpi_type == "COLUMN21")
                {
                    return "A0188,isnull(YearOrder,0) F1";
                }
            }
            else if (query.table_type == "rylytz")
            {
                // Every rylytz value is cast to int. COLUMN1 has no case here, so it falls to the
                // default, which does not cast.
                if (query.kpi_type == "COLUMN2")
                {
                    return "A0188,cast(isnull(F1,0) as int) F1";
                }
                else if (query.kpi_type == "COLUMN3")
                {
                    return "A0188,cast(isnull(F2,0) as int) F1";
                }
                // Using if instead of else if changes nothing here, since every matching branch
                // returns at once.
                if (query.kpi_type == "COLUMN4")
                {
                    return "A0188,cast(isnull(F3,0) as int) F1";
                }
                else if (query.kpi_type == "COLUMN5")
                {
                    return "A0188,cast(isnull(F4,0) as int) F1";
                }
                if (query.kpi_type == "COLUMN6")
                {
                    return "A0188,cast(isnull(F5,0) as int) F1";
                }
                else if (query.kpi_type == "COLUMN7")
                {
                    return "A0188,cast(isnull(F6,0) as int) F1";
                }
                if (query.kpi_type == "COLUMN8")
                {
                    // COLUMN8 reads F8 and COLUMN9 reads F7, and further on COLUMN11 reads F12
                    // while COLUMN12 reads F11. No case reads F9.
                    return "A0188,cast(isnull(F8,0) as int) F1";
                }
                else if (query.kpi_type == "COLUMN9")
                {
                    return "A0188,cast(isnull(F7,0) as int) F1";
                }
                else if (query.kpi_type == "COLUMN10")
                {
                    return "A0188,cast(isnull(F10,0) as int) F1";
                }
                else if (query.kpi_type == "COLUMN11")
                {
                    return "A0188,cast(isnull(F12,0) as int) F1";
                }
                else if (query.kpi_type == "COLUMN12")
                {
                    return "A0188,cast(isnull(F11,0) as int) F1";
                }
               
            }
            else if (query.table_type == "CustomerTJ")
            {
                
                // CustomerTJ rows are keyed by CustomerID, which is aliased as A0188 so the result
                // has the same column names as the other tables.
                if (query.kpi_type == "COLUMN2")
                {
                    return "CustomerID A0188,isnull(F1,0) F1";
                }
                else if (query.kpi_type == "COLUMN3")
                {
                    return "CustomerID A0188,isnull(F11,0) F1";
                }
                else if (query.kpi_type == "COLUMN4")
                {
                    return "CustomerID A0188,isnull(F2,0) F1";
                }
                else if (query.kpi_type == "COLUMN5")
                {
                    return "CustomerID A0188,isnull(F61,0) F1";
                }
                else if (query.kpi_type == "COLUMN6")
                {
                    return "CustomerID A0188,isnull(F62,0) F1";
                }
                else if (query.kpi_type == "COLUMN7")
                {
                    return "CustomerID A0188,isnull(F63,0) F1";
                }
                else if (query.kpi_type == "COLUMN8")
                {
                    return "CustomerID A0188,isnull(F6E,0) F1";
                }
                else if (query.kpi_type == "COLUMN9")
                {
                    return "CustomerID A0188,isnull(F6,0) F1";
                }
                else if (query.kpi_type == "COLUMN10")
                {
                    return "CustomerID A0188,isnull(F3,0) F1";
                }
                else if (query.kpi_type == "COLUMN11")
                {
                    return "CustomerID A0188,isnull(F8,0) F1";
                }
                else if (query.kpi_type == "COLUMN12")
                {
                    return "CustomerID A0188,isnull(F4,0) F1";
                }
                else if (query.kpi_type == "COLUMN13")
                {
                    return "CustomerID A0188,isnull(F5,0) F1";
                }
                else if (query.kpi_type == "COLUMN14")
                {
                    return "CustomerID A0188,isnull(F7,0) F1";
                }
            }
            
           // This default covers a null or unknown table_type, and any kpi_type that a matched
           // branch does not list.
           return "A0188,isnull(F1,0) F1";
        }
	}
}
