/*
 * Fills the scratch table KeyRYRejectResultTZ with one row per A01 person visible to the current
 * user, then counts for each person the 'Reject' notes in KeyProjectPRnote that they modified
 * within the query's date range. A system parameter, the part-time flag and the requested status
 * decide which A01 rows are copied and whether the user's table filter narrows them. The delete
 * and the chosen insert are sent as one batch, and thirteen update statements then fill F1 to F13
 * by joining grouped note counts on A0188 = ModifyUser. Every statement is scoped by CreUser, so
 * each run rebuilds only the current user's rows.
 */
namespace SelsaRio.Logic
{
    using SelsaRio.Core;
    using SelsaRio.Entity;
    using SelsaRio.Entity.Query;
    using SelsaRio.UI.Model;
    using LsDataAccess;
    using System;
    using System.Data;
    using System.Linq;

    public partial class ReportLogic : BaseLogic
    {
        #region 人员淘汰情况统计
        /// <summary>
        /// 人员淘汰情况统计
        /// </summary>
        /// <param name="query"></param>
        /// <param name="blPartTimeFlag"></param>
        private void ExeRYRejectTJ(ReportQuery query, bool blPartTimeFlag)
        {
            try
            {
                TDataAccess da = new TDataAccess();
                string strSql = "";
                // RYWorkResultLookArea chooses the branch below. With "1", A01 rows are copied by
                // status alone and no table filter applies. Any other value sends the copy through
                // the user's table filter.
                strSql = "select isnull(paramvalue,'0') from ysysparams where paramname='RYWorkResultLookArea'";
                object objParam = da.ExecuteScalar(strSql);
                // isnull in the query only covers a null column value. When no row matches, the
                // scalar comes back null or DBNull, and both fall back to "0" so the later
                // ToString comparison always has a value.
                if (System.Convert.IsDBNull(objParam) || objParam == null)
                {
                    objParam = "0";
                }
                // Clearing this user's earlier rows first keeps counts from piling up across runs.
                // The insert text is appended to this string so the delete and the insert run
                // together in one ExecuteNonQuery call.
                strSql = "delete from KeyRYRejectResultTZ where CreUser=" + user.UserID;
                // With the part-time flag set, only rows with A0191='2' are copied, and both the
                // requested status and RYWorkResultLookArea are ignored.
                if (blPartTimeFlag == true)//独立兼职系统
                {
                    strSql = strSql + " insert into KeyRYRejectResultTZ (CreUser,A0188,Dept_Code,A0148) select " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where Deleted=0 and A0191='2'";
                }
                else
                {
                    if (objParam.ToString() == "1")
                    {
                        // The status values "在职", "试用" and "离职" each pick a different row set. A
                        // null status or any other value falls to the final else, which copies the
                        // same rows as "在职".
                        if (query.status != null && query.status == "在职")
                        {
                            // For user id -99 the row with A0188=-99 is also copied, even when
                            // that row would fail the Deleted and A0191 test.
                            if (user.UserID == -99)
                            {
                                strSql = strSql + " insert into KeyRYRejectResultTZ (CreUser,A0188,Dept_Code,A0148) select " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where (Deleted=0 and A0191='1') or A0188=-99";
                            }
                            else
                            {
                                strSql = strSql + " insert into KeyRYRejectResultTZ (CreUser,A0188,Dept_Code,A0148) select " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where (Deleted=0 and A0191='1')";
                            }
                        }
                        else if (query.status != null && query.status == "试用")
                        {
                            // Rows whose A0141 lies between four months ago and today, compared as
                            // date-only strings, are copied, up to 100 of them.
                            strSql = strSql + " insert into KeyRYRejectResultTZ (CreUser,A0188,Dept_Code,A0148) select top 100 " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where A0141 between '" + System.DateTime.Now.AddMonths(-4).ToString("yyyy-MM-dd") + "' and '" + System.DateTime.Now.ToString("yyyy-MM-dd") + "' and Deleted=0 and A0191='1'";
                        }
                        else if (query.status != null && query.status == "离职")
                        {
                            // The size of this count over the past year sets how far back the "离职"
                            // insert looks. The bounds run from 00:00:01 one year ago to 23:59:59
                            // today.
                            string TSql = "select count(1) from A01 where (A0134 is not null and A0134 between '" + System.DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd 00:00:01") + "' and '" + System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' )";
                            // Example: with 250 matching rows, which is over 200, the insert looks
                            // back only three months. With 200 or fewer it keeps the one-year
                            // window. In both cases at most 100 rows are copied.
                            if (System.Int32.Parse(da.ExecuteScalar(TSql).ToString()) > 200)
                            {
                                strSql = strSql + " insert into KeyRYRejectResultTZ (CreUser,A0188,Dept_Code,A0148) select top 100 " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where A0134 is not null and A0134 between '" + System.DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd 00:00:01") + "' and '" + System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' and  Deleted=0 ";
                            }
                            else
                            {
                                strSql = strSql + " insert into KeyRYRejectResultTZ (CreUser,A0188,Dept_Code,A0148) select top 100 " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where A0134 is not null and A0134 between '" + System.DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd 00:00:01") + "' and '" + System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' and Deleted=0 ";
                            }
                        }
                        else
                        {
                            if (user.UserID == -99)
                            {
                                strSql = strSql + " insert into KeyRYRejectResultTZ (CreUser,A0188,Dept_Code,A0148) select " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where (Deleted=0 and A0191='1') or A0188=-99";
                            }
                            else
                            {
                                strSql = strSql + " insert into KeyRYRejectResultTZ (CreUser,A0188,Dept_Code,A0148) select " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where (Deleted=0 and A0191='1')";
                            }
                        }
                    }
                    else
                    {
                        // The filter comes back as SQL text and is spliced into the where clauses
                        // below. It therefore has to be a boolean expression over A01 columns.
                        string strTableFilter = TWebUser.GetTableFilter("", "A01", user.UserID);
                        // A filter containing "1=2" or " AND (1=0)" is taken to grant no A01 rows.
                        // In that case, except for user -99, the user gets only their own row for
                        // "在职" and the default, and no rows for "试用" or "离职".
                        if ((strTableFilter.IndexOf("1=2") > 0 || strTableFilter.IndexOf(" AND (1=0)") > 0) && user.UserID != -99)
                        {
                            if (query.status != null && query.status == "在职")
                            {
                                strSql = strSql + " insert into KeyRYRejectResultTZ (CreUser,A0188,Dept_Code,A0148) select " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where A0188=" + user.UserID;
                            }
                            else if (query.status != null && query.status == "试用")
                            {
                                // where 1=2 matches nothing, so the insert runs but adds no rows,
                                // and the later updates find nothing to fill.
                                strSql = strSql + " insert into KeyRYRejectResultTZ (CreUser,A0188,Dept_Code,A0148) select " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where 1=2";
                            }
                            else if (query.status != null && query.status == "离职")
                            {
                                strSql = strSql + " insert into KeyRYRejectResultTZ (CreUser,A0188,Dept_Code,A0148) select " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where 1=2";
                            }
                            else
                            {
                                strSql = strSql + " insert into KeyRYRejectResultTZ (CreUser,A0188,Dept_Code,A0148) select " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where A0188=" + user.UserID;
                            }
                        }
                        else if (GlobalView.GetKeyStatisticsCustomrParam() == "1")
                        {
                            // When the custom statistics parameter is "1", status is not
                            // consulted. The user's own row is always copied, plus rows with
                            // Deleted=0 and A0191='1' that pass both the custom assignment
                            // condition and the table filter.
                            strSql = strSql + " insert into KeyRYRejectResultTZ (CreUser,A0188,Dept_Code,A0148) select " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where A0188=" + user.UserID + " or (Deleted=0 and A0191='1' and " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + strTableFilter + ")";
                        }
                        else if (GlobalView.GetRYTZAreaFlagParam() == "1")
                        {
                            // The area flag widens each status branch to A0191 values '1' and '2'.
                            // Otherwise it follows the same shape as the final else branch below.
                            if (query.status != null && query.status == "在职")
                            {
                                // The parentheses keep the table filter on the second half only.
                                // As a result, the row whose A0188 equals the user id is copied
                                // even when the filter or the A0191 test would exclude it.
                                strSql = strSql + " insert into KeyRYRejectResultTZ (CreUser,A0188,Dept_Code,A0148) select " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where A0188=" + user.UserID + " or (Deleted=0 and (A0191='1' or A0191='2') and " + strTableFilter + ")";
                            }
                            else if (query.status != null && query.status == "试用")
                            {
                                strSql = strSql + " insert into KeyRYRejectResultTZ (CreUser,A0188,Dept_Code,A0148) select top 100 " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where (A0141 between '" + System.DateTime.Now.AddMonths(-4).ToString("yyyy-MM-dd") + "' and '" + System.DateTime.Now.ToString("yyyy-MM-dd") + "' and Deleted=0 and (A0191='1' or A0191='2') and " + strTableFilter + ")";
                            }
                            else if (query.status != null && query.status == "离职")
                            {
                                // Here the count also applies the table filter, so the 200
                                // threshold is measured only against rows this user can see.
                                string TSql = "select count(1) from A01 where (A0134 is not null and A0134 between '" + System.DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd 00:00:01") + "' and '" + System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' and " + strTableFilter + ")";
                                // This is the same three-month versus one-year switch as in the
                                // unfiltered branch. Int32.Parse reads the count as text, so a
                                // null scalar would throw rather than count as zero.
                                if (System.Int32.Parse(da.ExecuteScalar(TSql).ToString()) > 200)
                                {
                                    strSql = strSql + " insert into KeyRYRejectResultTZ (CreUser,A0188,Dept_Code,A0148) select top 100 " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where (A0134 is not null and A0134 between '" + System.DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd 00:00:01") + "' and '" + System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' and " + strTableFilter + ")";
                                }
                                else
                                {
                                    strSql = strSql + " insert into KeyRYRejectResultTZ (CreUser,A0188,Dept_Code,A0148) select top 100 " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where (A0134 is not null and A0134 between '" + System.DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd 00:00:01") + "' and '" + System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' and " + strTableFilter + ")";
                                }
                            }
                            else
                            {
                                strSql = strSql + " insert into KeyRYRejectResultTZ (CreUser,A0188,Dept_Code,A0148) select " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where A0188=" + user.UserID + " or (Deleted=0 and (A0191='1' or A0191='2') and " + strTableFilter + ")";
                            }
                        }
                        else
                        {
                            // Without either parameter, each status branch keeps A0191='1' and
                            // applies the table filter. The own-row rule holds for "在职" and the
                            // default case.
                            if (query.status != null && query.status == "在职")
                            {
                                strSql = strSql + " insert into KeyRYRejectResultTZ (CreUser,A0188,Dept_Code,A0148) select " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where A0188=" + user.UserID + " or (Deleted=0 and A0191='1' and " + strTableFilter + ")";
                            }
                            else if (query.status != null && query.status == "试用")
                            {
                                // The probation window is the same as in the unfiltered branch:
                                // four months back to today, capped at 100 rows. Here the rows
                                // must also pass the table filter.
                                strSql = strSql + " insert into KeyRYRejectResultTZ (CreUser,A0188,Dept_Code,A0148) select top 100 " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where (A0141 between '" + System.DateTime.Now.AddMonths(-4).ToString("yyyy-MM-dd") + "' and '" + System.DateTime.Now.ToString("yyyy-MM-dd") + "' and Deleted=0 and A0191='1' and " + strTableFilter + ")";
                            }
                            else if (query.status != null && query.status == "离职")
                            {
                                string TSql = "select count(1) from A01 where (A0134 is not null and A0134 between '" + System.DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd 00:00:01") + "' and '" + System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' and " + strTableFilter + ")";
                                if (System.Int32.Parse(da.ExecuteScalar(TSql).ToString()) > 200)
                                {
                                    strSql = strSql + " insert into KeyRYRejectResultTZ (CreUser,A0188,Dept_Code,A0148) select top 100 " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where (A0134 is not null and A0134 between '" + System.DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd 00:00:01") + "' and '" + System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' and " + strTableFilter + ")";
                                }
                                else
                                {
                                    strSql = strSql + " insert into KeyRYRejectResultTZ (CreUser,A0188,Dept_Code,A0148) select top 100 " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where (A0134 is not null and A0134 between '" + System.DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd 00:00:01") + "' and '" + System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' and " + strTableFilter + ")";
                                }
                            }
                            else
                            {
                                strSql = strSql + " insert into KeyRYRejectResultTZ (CreUser,A0188,Dept_Code,A0148) select " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where A0188=" + user.UserID + " or (Deleted=0 and A0191='1' and " + strTableFilter + ")";
                            }
                        }
                    }
                }
                // The delete and the chosen insert run here together. Every update below only
                // changes rows this insert created, so this call has to come first.
                da.ExecuteNonQuery(strSql);

                string purenumberString = this.ExeTJColumnString("table1");
                bool DemoSystemFlagParam = (GlobalView.GetDemoSystemFlagParam() == "1");
                string str4 = "";
                string str5 = "";
                // Both bounds are parsed from query.start and query.end and rewritten with full
                // times. A range starting and ending on the same day therefore covers 00:00:00
                // through 23:59:59 of that day. A value Convert.ToDateTime cannot parse throws a
                // FormatException, after the insert has already run.
                str4 = Convert.ToDateTime(query.start + " 00:00:00").ToString("yyyy-MM-dd 00:00:00");
                str5 = Convert.ToDateTime(query.end + " 23:59:59").ToString("yyyy-MM-dd 23:59:59");

                // Each update groups 'Reject' notes in the range by ModifyUser for one set of
                // oldprstatus codes and copies the count into one F column of the matching
                // person's row. Persons with no such notes are not matched by the join, so that
                // update leaves their column as the insert left it.
                strSql = "update KeyRYRejectResultTZ set F1=T1.F1 from KeyRYRejectResultTZ,( select count(*) F1,ModifyUser from KeyProjectPRnote where type='Reject' and  oldprstatus in ('4') and ModifyDate between '" + str4 + "' and '" + str5 + "' group by ModifyUser) T1 where KeyRYRejectResultTZ.A0188=T1.ModifyUser and KeyRYRejectResultTZ.CreUser=" + user.UserID;
                da.ExecuteNonQuery(strSql);
                // F2 to F7 repeat the F1 pattern with other code sets. The sets listed for F1 to
                // F7 share no code, so a note adds to at most one of these columns.
                strSql = "update KeyRYRejectResultTZ set F2=T1.F1 from KeyRYRejectResultTZ,( select count(*) F1,ModifyUser from KeyProjectPRnote where type='Reject' and  oldprstatus in ('5','53','94') and ModifyDate between '" + str4 + "' and '" + str5 + "' group by ModifyUser) T1 where KeyRYRejectResultTZ.A0188=T1.ModifyUser and KeyRYRejectResultTZ.CreUser=" + user.UserID;
                da.ExecuteNonQuery(strSql);
                strSql = "update KeyRYRejectResultTZ set F3=T1.F1 from KeyRYRejectResultTZ,( select count(*) F1,ModifyUser from KeyProjectPRnote where type='Reject' and  oldprstatus in ('56','58','96') and ModifyDate between '" + str4 + "' and '" + str5 + "' group by ModifyUser) T1 where KeyRYRejectResultTZ.A0188=T1.ModifyUser and KeyRYRejectResultTZ.CreUser=" + user.UserID;
                da.ExecuteNonQuery(strSql);
                strSql = "update KeyRYRejectResultTZ set F4=T1.F1 from KeyRYRejectResultTZ,( select count(*) F1,ModifyUser from KeyProjectPRnote where type='Reject' and  oldprstatus in ('7','75','68','87') and ModifyDate between '" + str4 + "' and '" + str5 + "' group by ModifyUser) T1 where KeyRYRejectResultTZ.A0188=T1.ModifyUser and KeyRYRejectResultTZ.CreUser=" + user.UserID;
                da.ExecuteNonQuery(strSql);
                strSql = "update KeyRYRejectResultTZ set F5=T1.F1 from KeyRYRejectResultTZ,( select count(*) F1,ModifyUser from KeyProjectPRnote where type='Reject' and  oldprstatus in ('77','99','74') and ModifyDate between '" + str4 + "' and '" + str5 + "' group by ModifyUser) T1 where KeyRYRejectResultTZ.A0188=T1.ModifyUser and KeyRYRejectResultTZ.CreUser=" + user.UserID;
                da.ExecuteNonQuery(strSql);

                strSql = "update KeyRYRejectResultTZ set F6=T1.F1 from KeyRYRejectResultTZ,( select count(*) F1,ModifyUser from KeyProjectPRnote where type='Reject' and  oldprstatus in ('76') and ModifyDate between '" + str4 + "' and '" + str5 + "' group by ModifyUser) T1 where KeyRYRejectResultTZ.A0188=T1.ModifyUser and KeyRYRejectResultTZ.CreUser=" + user.UserID;
                da.ExecuteNonQuery(strSql);
                strSql = "update KeyRYRejectResultTZ set F7=T1.F1 from KeyRYRejectResultTZ,( select count(*) F1,ModifyUser from KeyProjectPRnote where type='Reject' and  oldprstatus in ('90') and ModifyDate between '" + str4 + "' and '" + str5 + "' group by ModifyUser) T1 where KeyRYRejectResultTZ.A0188=T1.ModifyUser and KeyRYRejectResultTZ.CreUser=" + user.UserID;
                da.ExecuteNonQuery(strSql);
                // F8 counts its own status codes but leaves out the five NoteContent reasons that
                // F9 to F13 count separately. isnull turns a null NoteContent into an empty
                // string, so notes with no content still pass the not in test and are counted
                // here.
                strSql = "update KeyRYRejectResultTZ set F8=T1.F1 from KeyRYRejectResultTZ,( select count(*) F1,ModifyUser from KeyProjectPRnote where type='Reject' and  oldprstatus in ('8','84','88','91','92','1') and isnull(NoteContent,'') not in ('高于要求','低于要求','客户已经联系','联系不上','其他猎头已推荐')" + "and ModifyDate between '" + str4 + "' and '" + str5 + "' group by ModifyUser) T1 where KeyRYRejectResultTZ.A0188=T1.ModifyUser and KeyRYRejectResultTZ.CreUser=" + user.UserID;
                da.ExecuteNonQuery(strSql);

                // F9 to F13 match on NoteContent alone, with no oldprstatus test. A note carrying
                // one of these reasons is therefore also counted in whichever of F1 to F7 lists
                // its code.
                strSql = "update KeyRYRejectResultTZ set F9=T1.F1 from KeyRYRejectResultTZ,( select count(*) F1,ModifyUser from KeyProjectPRnote where type='Reject' and isnull(NoteContent,'')='高于要求' and ModifyDate between '" + str4 + "' and '" + str5 + "' group by ModifyUser) T1 where KeyRYRejectResultTZ.A0188=T1.ModifyUser and KeyRYRejectResultTZ.CreUser=" + user.UserID;
                da.ExecuteNonQuery(strSql);
                strSql = "update KeyRYRejectResultTZ set F10=T1.F1 from KeyRYRejectResultTZ,( select count(*) F1,ModifyUser from KeyProjectPRnote where type='Reject' and isnull(NoteContent,'')='低于要求' and ModifyDate between '" + str4 + "' and '" + str5 + "' group by ModifyUser) T1 where KeyRYRejectResultTZ.A0188=T1.ModifyUser and KeyRYRejectResultTZ.CreUser=" + user.UserID;
                da.ExecuteNonQuery(strSql);
                strSql = "update KeyRYRejectResultTZ set F11=T1.F1 from KeyRYRejectResultTZ,( select count(*) F1,ModifyUser from KeyProjectPRnote where type='Reject' and isnull(NoteContent,'')='客户已经联系' and ModifyDate between '" + str4 + "' and '" + str5 + "' group by ModifyUser) T1 where KeyRYRejectResultTZ.A0188=T1.ModifyUser and KeyRYRejectResultTZ.CreUser=" + user.UserID;
                da.ExecuteNonQuery(strSql);
                strSql = "update KeyRYRejectResultTZ set F12=T1.F1 from KeyRYRejectResultTZ,( select count(*) F1,ModifyUser from KeyProjectPRnote where type='Reject' and isnull(NoteContent,'')='联系不上' and ModifyDate between '" + str4 + "' and '" + str5 + "' group by ModifyUser) T1 where KeyRYRejectResultTZ.A0188=T1.ModifyUser and KeyRYRejectResultTZ.CreUser=" + user.UserID;
                da.ExecuteNonQuery(strSql);
                strSql = "update KeyRYRejectResultTZ set F13=T1.F1 from KeyRYRejectResultTZ,( select count(*) F1,ModifyUser from KeyProjectPRnote where type='Reject' and isnull(NoteContent,'')='其他猎头已推荐' and ModifyDate between '" + str4 + "' and '" + str5 + "' group by ModifyUser) T1 where KeyRYRejectResultTZ.A0188=T1.ModifyUser and KeyRYRejectResultTZ.CreUser=" + user.UserID;
                da.ExecuteNonQuery(strSql);
            }
            catch (Exception ex)
            {
                // throw without an argument passes the exception to the caller with its original
                // stack trace. Nothing is undone, so a failure partway leaves this user's rows
                // only partly filled until the next run deletes them.
                throw;
            }
        }
        #endregion
    }
}
