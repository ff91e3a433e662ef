/*
 * Builds the per-user working tables behind two reports by inserting the people each report covers
 * and then writing counts into their numbered columns. ExeRYCVUpdateTJ clears the caller's rows in
 * KeyCVUpdateTZ. It picks A01 rows by the part-time flag, the RYWorkResultLookArea parameter, the
 * query's status text and the user's A01 filter, then sets F1 from KeyCRXUpdateCV in the query's
 * date range. ExeTJProjectForUser clears the caller's rows in KeyRYResultTZ and KeyDeptResultTZ1,
 * inserts the people linked to one project, and fills F8, F3, F20–F23, F4, F16_1, F14 and F13 from
 * that project's tables. In both methods every delete and update is limited to CreUser =
 * user.UserID, and the delete-plus-insert batch has to run before the updates, which only touch
 * rows already inserted.
 */
using System;
using System.Linq;
using SelsaRio.Entity.Query;
using SelsaRio.Core;


namespace SelsaRio.Logic
{
    public partial class ReportLogic : BaseLogic
    {
        /// <summary>
        /// Builds the SQL as one delete followed by exactly one insert; every branch below appends
        /// an insert. Precedence runs: part-time flag, then the RYWorkResultLookArea parameter
        /// equal to "1" (no user filter), then the filtered branches. Within each branch,
        /// query.status picks the row set, and a null or unmatched status is handled like "在职".
        /// </summary>
        private void ExeRYCVUpdateTJ(ReportQuery query, bool blPartTimeFlag)
        {
            try
            {
                // Any exception, including a failed parse of a date or count, is passed on to the
                // caller, and the working table may be left half
                // built.
                LsDataAccess.TDataAccess myDM = new LsDataAccess.TDataAccess();
                String strSQL = "";
                // isnull turns a stored NULL value into '0'. The check below also covers a null or
                // DBNull result, so a missing parameter behaves like "0" and leads to the filtered
                // branches.
                strSQL = " select isnull(paramvalue,'0') from ysysparams where paramname='RYWorkResultLookArea' ";
                Object retobj = myDM.ExecuteScalar(strSQL);
                if (Convert.IsDBNull(retobj) || retobj == null)
                {
                    retobj = "0";
                }
                // The inserts start with a space and are appended to this delete. Both statements
                // then run together in the single ExecuteNonQuery call after the branches, so the
                // caller's old rows are gone before the new ones arrive.
                strSQL = "delete from KeyCVUpdateTZ where CreUser=" + user.UserID;
                // When the part-time flag is set, status, parameter and user filter are all
                // ignored. Only non-deleted A01 rows with A0191='2' are taken.
                if (blPartTimeFlag)
                {
                    strSQL = strSQL + " insert into KeyCVUpdateTZ (CreUser,A0188,Dept_Code,A0148) select " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where Deleted=0 and A0191='2' ";
                }
                else if (retobj.ToString() == "1")
                {
                    // Under this parameter no user table filter is applied, so every user sees the
                    // same set. The only exception is the extra row that the -99 user gets.
                    if (query.status != null && query.status == "在职")
                    {
                        // For UserID -99 the row with A0188=-99 is added, whatever its Deleted or
                        // A0191 values.
                        if (user.UserID == -99)
                        {
                            strSQL = strSQL + " insert into KeyCVUpdateTZ (CreUser,A0188,Dept_Code,A0148) select " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where (Deleted=0 and A0191='1') or A0188=-99 ";
                        }
                        else
                        {
                            strSQL = strSQL + " insert into KeyCVUpdateTZ (CreUser,A0188,Dept_Code,A0148) select " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where (Deleted=0 and A0191='1') ";
                        }

                    }
                    else if (query.status != null && query.status == "试用")
                    {
                        // Takes non-deleted A0191='1' rows whose A0141 lies between the date four
                        // months back and today. Both ends are written as yyyy-MM-dd, so they
                        // carry no time part. "top 100" has no ORDER BY, so which 100 rows are
                        // kept is not fixed.
                        strSQL = strSQL + " insert into KeyCVUpdateTZ (CreUser,A0188,Dept_Code,A0148) select top 100 " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where A0141 between '" + DateTime.Now.AddMonths(-4).ToString("yyyy-MM-dd") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd") + "' and Deleted=0 and A0191='1' ";
                    }
                    else if (query.status != null && query.status == "离职")
                    {
                        //看最近一年离职人员是否有200人以上，有的话，取最近三个月离职人员，没有的话，取最近一年离职人员
                        String strTmpSQL = "select count(1) from A01 where (A0134 is not null and A0134 between '" + DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd 00:00:01") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' )";
                        // The count must be strictly above 200 to shrink the window to three
                        // months. A count of exactly 200 keeps the one-year window. The count has
                        // no Deleted filter, while both inserts below require Deleted=0. Each
                        // window starts at 00:00:01 on its first day and ends at 23:59:59 today.
                        if (int.Parse((myDM.ExecuteScalar(strTmpSQL)).ToString()) > 200)
                        {
                            strSQL = strSQL + " insert into KeyCVUpdateTZ (CreUser,A0188,Dept_Code,A0148) select top 100 " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where A0134 is not null and A0134 between '" + DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd 00:00:01") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' and  Deleted=0 ";
                        }
                        else
                        {
                            strSQL = strSQL + " insert into KeyCVUpdateTZ (CreUser,A0188,Dept_Code,A0148) select top 100 " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where A0134 is not null and A0134 between '" + DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd 00:00:01") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' and Deleted=0 ";
                        }
                    }
                    else
                    {
                        // Same SQL as the "在职" case above, so null and unlisted statuses give the
                        // full current set.
                        if (user.UserID == -99)
                        {
                            strSQL = strSQL + " insert into KeyCVUpdateTZ (CreUser,A0188,Dept_Code,A0148) select " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where (Deleted=0 and A0191='1') or A0188=-99 ";
                        }
                        else
                        {
                            strSQL = strSQL + " insert into KeyCVUpdateTZ (CreUser,A0188,Dept_Code,A0148) select " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where (Deleted=0 and A0191='1') ";
                        }
                    }
                }
                else
                {
                    //取数据需要过滤页面权限filter条件
                    String strWherePlus = TWebUser.GetTableFilter("", "A01", user.UserID);
                    // A user filter containing "1=2" or " AND (1=0)" is treated as granting no
                    // rows. Because of the "> 0" test, a match at index 0 is not counted. The -99
                    // user never takes this path.
                    if ((strWherePlus.IndexOf("1=2") > 0 || strWherePlus.IndexOf(" AND (1=0)") > 0) && user.UserID != -99)
                    {
                        if (query.status != null && query.status == "在职")
                        {
                            // With no rows granted, only the user's own A01 row (A0188 equal to
                            // the UserID) is inserted.
                            strSQL = strSQL + " insert into KeyCVUpdateTZ (CreUser,A0188,Dept_Code,A0148) select " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where A0188=" + user.UserID + " ";
                        }
                        else if (query.status != null && query.status == "试用")
                        {
                            // "where 1=2" inserts nothing, so the caller's table stays empty and
                            // the F1 update later changes no rows.
                            strSQL = strSQL + " insert into KeyCVUpdateTZ (CreUser,A0188,Dept_Code,A0148) select " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where 1=2 ";
                        }
                        else if (query.status != null && query.status == "离职")
                        {
                            strSQL = strSQL + " insert into KeyCVUpdateTZ (CreUser,A0188,Dept_Code,A0148) select " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where 1=2 ";
                        }
                        else
                        {
                            strSQL = strSQL + " insert into KeyCVUpdateTZ (CreUser,A0188,Dept_Code,A0148) select " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where A0188=" + user.UserID + " ";
                        }
                    }
                    else if (GlobalView.GetKeyStatisticsCustomrParam() == "1")
                    {
                        // With the custom parameter set to "1", status is ignored. The set is the
                        // user's own row plus non-deleted A0191='1' rows that pass both the custom
                        // assignment condition and the user filter.
                        strSQL = strSQL + " insert into KeyCVUpdateTZ (CreUser,A0188,Dept_Code,A0148) select " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where A0188=" + user.UserID + " or (Deleted=0 and A0191='1' and " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + strWherePlus + ") ";
                    }
                    else if (GlobalView.GetRYTZAreaFlagParam() == "1")
                    {
                        // With the area flag set to "1", the current-staff and default cases take
                        // A0191 '1' or '2' instead of only '1'. The user's own row is still always
                        // included.
                        if (query.status != null && query.status == "在职")
                        {
                            strSQL = strSQL + " insert into KeyCVUpdateTZ (CreUser,A0188,Dept_Code,A0148) select " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where A0188=" + user.UserID + " or (Deleted=0 and (A0191='1' or A0191='2') and " + strWherePlus + ") ";
                        }
                        else if (query.status != null && query.status == "试用")
                        {
                            strSQL = strSQL + " insert into KeyCVUpdateTZ (CreUser,A0188,Dept_Code,A0148) select top 100 " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where (A0141 between '" + DateTime.Now.AddMonths(-4).ToString("yyyy-MM-dd") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd") + "' and Deleted=0 and (A0191='1' or A0191='2') and " + strWherePlus + ") ";
                        }
                        else if (query.status != null && query.status == "离职")
                        {
                            // Same 200 test as the unfiltered case, but both the count and the
                            // inserts are limited by the user filter. Unlike the unfiltered
                            // inserts, these two do not add Deleted=0.
                            String strTmpSQL = "select count(1) from A01 where (A0134 is not null and A0134 between '" + DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd 00:00:01") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' and " + strWherePlus + ")";
                            if (int.Parse((myDM.ExecuteScalar(strTmpSQL)).ToString()) > 200)
                            {
                                strSQL = strSQL + " insert into KeyCVUpdateTZ (CreUser,A0188,Dept_Code,A0148) select top 100 " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where (A0134 is not null and A0134 between '" + DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd 00:00:01") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' and " + strWherePlus + ") ";
                            }
                            else
                            {
                                strSQL = strSQL + " insert into KeyCVUpdateTZ (CreUser,A0188,Dept_Code,A0148) select top 100 " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where (A0134 is not null and A0134 between '" + DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd 00:00:01") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' and " + strWherePlus + ") ";
                            }
                        }
                        else
                        {
                            strSQL = strSQL + " insert into KeyCVUpdateTZ (CreUser,A0188,Dept_Code,A0148) select " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where A0188=" + user.UserID + " or (Deleted=0 and (A0191='1' or A0191='2') and " + strWherePlus + ") ";
                        }
                    }
                    else
                    {
                        // Default filtered branch: same shape as the area-flag branch, but limited
                        // to A0191='1'.
                        if (query.status != null && query.status == "在职")
                        {
                            strSQL = strSQL + " insert into KeyCVUpdateTZ (CreUser,A0188,Dept_Code,A0148) select " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where A0188=" + user.UserID + " or (Deleted=0 and A0191='1' and " + strWherePlus + ") ";
                        }
                        else if (query.status != null && query.status == "试用")
                        {
                            strSQL = strSQL + " insert into KeyCVUpdateTZ (CreUser,A0188,Dept_Code,A0148) select top 100 " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where (A0141 between '" + DateTime.Now.AddMonths(-4).ToString("yyyy-MM-dd") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd") + "' and Deleted=0 and A0191='1' and " + strWherePlus + ") ";
                        }
                        else if (query.status != null && query.status == "离职")
                        {
                            //看最近一年离职人员是否有200人以上，有的话，取最近三个月离职人员，没有的话，取最近一年离职人员
                            String strTmpSQL = "select count(1) from A01 where (A0134 is not null and A0134 between '" + DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd 00:00:01") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' and " + strWherePlus + ")";
                            // Same threshold rule as above, counted only over rows the user filter
                            // allows.
                            if (int.Parse((myDM.ExecuteScalar(strTmpSQL)).ToString()) > 200)
                            {
                                strSQL = strSQL + " insert into KeyCVUpdateTZ (CreUser,A0188,Dept_Code,A0148) select top 100 " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where (A0134 is not null and A0134 between '" + DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd 00:00:01") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' and " + strWherePlus + ") ";
                            }
                            else
                            {
                                strSQL = strSQL + " insert into KeyCVUpdateTZ (CreUser,A0188,Dept_Code,A0148) select top 100 " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where (A0134 is not null and A0134 between '" + DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd 00:00:01") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' and " + strWherePlus + ") ";
                            }
                        }
                        else
                        {
                            strSQL = strSQL + " insert into KeyCVUpdateTZ (CreUser,A0188,Dept_Code,A0148) select " + user.UserID + ",A0188,Dept_Code,A0148 from A01 where A0188=" + user.UserID + " or (Deleted=0 and A0191='1' and " + strWherePlus + ") ";
                        }
                    }
                }

                // Runs the delete and the chosen insert in one call. The F1 update below can only
                // reach rows this inserts.
                myDM.ExecuteNonQuery(strSQL);
                // Called after the rows exist; the string it returns is discarded.
                ExeTJColumnString("table1").ToString();

                String strDateFilter = "";
                String strDateFilter2 = "";
                // A start of the form yyyy-MM-dd becomes that day at 00:00:00. The parse uses the
                // current culture. A null start leaves only " 00:00:00", which parses as a
                // time-only string and so takes today's date.
                strDateFilter = Convert.ToDateTime(query.start + " 00:00:00").ToString("yyyy-MM-dd 00:00:00");
                // The end gets 23:59:59 so that BETWEEN covers the whole end day, down to the
                // second.
                strDateFilter2 = Convert.ToDateTime(query.end + " 23:59:59").ToString("yyyy-MM-dd 23:59:59");

                //update F1(CV提交数)
                strSQL = "update KeyCVUpdateTZ set F1=T1.F1 from KeyCVUpdateTZ,( select count(*) F1,A0188 from KeyCRXUpdateCV where Flag=1 and ModifyDate between '" + strDateFilter + "' and '" + strDateFilter2 + "' group by A0188) T1 where KeyCVUpdateTZ.A0188=T1.A0188 and KeyCVUpdateTZ.CreUser=" + user.UserID.ToString();
                // Counts KeyCRXUpdateCV rows with Flag=1 per A0188 in the range. Only people with
                // at least one row are updated; the rest keep the F1 value the insert left.
                myDM.ExecuteNonQuery(strSQL);

            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Does no status or filter branching: the row set comes only from the project's resume and
        /// group tables. Every count below is limited to the same PID and date range, and each
        /// update changes only matching rows, so people with no activity keep their inserted
        /// values.
        /// </summary>
        private void ExeTJProjectForUser(ReportQuery query)
        {
            try
            {
                LsDataAccess.TDataAccess myDM = new LsDataAccess.TDataAccess();
                String strSQL = "";
                strSQL = " select isnull(paramvalue,'0') from ysysparams where paramname='RYWorkResultLookArea' ";
                Object retobj = myDM.ExecuteScalar(strSQL);
                if (Convert.IsDBNull(retobj) || retobj == null)
                {
                    retobj = "0";
                }
                // ProjectID is passed through long.Parse so that strPID contains only digits
                // before it is placed in the SQL. A null or non-numeric ProjectID throws here, and
                // the catch passes it on to the caller, so no rows are rebuilt.
                String strPID = long.Parse(query.ProjectID.ToString()).ToString();
                // Both tables are cleared for this user, but this method only inserts into
                // KeyRYResultTZ. KeyDeptResultTZ1 is therefore left with no rows for the user
                // here.
                strSQL = "delete from KeyRYResultTZ where CreUser=" + user.UserID;
                strSQL = strSQL + " delete from KeyDeptResultTZ1 where CreUser=" + user.UserID;
                // Includes A01 rows whose A0188 is a LastA0188 in KeyProjectResume or an A0188 in
                // KeyProjectGroup for the project. There is no Deleted or A0191 condition, so any
                // linked person is listed. The batch runs before the updates, which need these
                // rows.
                strSQL = strSQL + " insert into KeyRYResultTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID + ",A0188,Dept_Code,KPIType,A0148 from A01 where (a0188 in (select LastA0188 from KeyProjectResume where PID=" + strPID + ")) or (A0188 in (select A0188 from KeyProjectGroup where PID=" + strPID + "))";
                myDM.ExecuteNonQuery(strSQL);
                // Called after the rows exist; the string it returns is discarded.
                ExeTJColumnString("table1").ToString();

                String strDateFilter = "";
                String strDateFilter2 = "";
                // Same date handling as in ExeRYCVUpdateTJ: day start and day end, with a null
                // start resolving to today.
                strDateFilter = Convert.ToDateTime(query.start + " 00:00:00").ToString("yyyy-MM-dd 00:00:00");
                strDateFilter2 = Convert.ToDateTime(query.end + " 23:59:59").ToString("yyyy-MM-dd 23:59:59");

                //update F8(归类简历)
                strSQL = "update KeyRYResultTZ set F8=T1.F1 from KeyRYResultTZ,( select count(*) F1,LastA0188 A0188 from KeyProjectResume where LastDate Between '" + strDateFilter + "' and '" + strDateFilter2 + "' and PID=" + strPID + " group by LastA0188) T1 where KeyRYResultTZ.A0188=T1.A0188 and KeyRYResultTZ.CreUser=" + user.UserID.ToString();
                // Counted per LastA0188, by LastDate.
                myDM.ExecuteNonQuery(strSQL);

                //update F3(推荐简历)
                strSQL = "update KeyRYResultTZ set F3=T1.F1 from KeyRYResultTZ,( select count(*) F1,RA0188 from KeyPR_Recommend where RDate Between '" + strDateFilter + "' and '" + strDateFilter2 + "' and PID=" + strPID + " group by RA0188) T1 where KeyRYResultTZ.A0188=T1.RA0188 and KeyRYResultTZ.CreUser=" + user.UserID.ToString();
                // Counted per recommender RA0188, by RDate.
                myDM.ExecuteNonQuery(strSQL);

                //update F20(客户面试安排数)
                strSQL = "update KeyRYResultTZ set F20=T1.F1 from KeyRYResultTZ,( select count(*) F1,ModifyUser from KeyProjectPRNote where PID=" + strPID + " and KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.NoteStatus,'')='Final' and isnull(KeyProjectPRNote.active,1)=1 and (KeyProjectPRNote.Interviewdate Between '" + strDateFilter + "' and '" + strDateFilter2 + "') group by ModifyUser) T1 where KeyRYResultTZ.A0188=T1.ModifyUser and KeyRYResultTZ.CreUser=" + user.UserID.ToString();
                // Counts client interviews with NoteStatus 'Final' per ModifyUser. A null active
                // flag counts as active through isnull(...,1). F21 and F22 below add an
                // InterviewStatus test to this same base, so neither can exceed F20.
                myDM.ExecuteNonQuery(strSQL);

                //update F21(客户面过数)
                strSQL = "update KeyRYResultTZ set F21=T1.F1 from KeyRYResultTZ,( select count(*) F1,ModifyUser from KeyProjectPRNote where PID=" + strPID + " and KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.NoteStatus,'')='Final' and isnull(KeyProjectPRNote.active,1)=1 and isnull(KeyProjectPRNote.InterviewStatus,'')='pass' and (KeyProjectPRNote.Interviewdate Between '" + strDateFilter + "' and '" + strDateFilter2 + "') group by ModifyUser) T1 where KeyRYResultTZ.A0188=T1.ModifyUser and KeyRYResultTZ.CreUser=" + user.UserID.ToString();
                // Only InterviewStatus 'pass'; a null status becomes '' and is excluded.
                myDM.ExecuteNonQuery(strSQL);

                //update F22(客户面淘汰数)
                strSQL = "update KeyRYResultTZ set F22=T1.F1 from KeyRYResultTZ,( select count(*) F1,ModifyUser from KeyProjectPRNote where PID=" + strPID + " and KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.NoteStatus,'')='Final' and isnull(KeyProjectPRNote.active,1)=1 and isnull(KeyProjectPRNote.InterviewStatus,'')='eliminate' and (KeyProjectPRNote.Interviewdate Between '" + strDateFilter + "' and '" + strDateFilter2 + "') group by ModifyUser) T1 where KeyRYResultTZ.A0188=T1.ModifyUser and KeyRYResultTZ.CreUser=" + user.UserID.ToString();
                // Only InterviewStatus 'eliminate'.
                myDM.ExecuteNonQuery(strSQL);

                //update F4(绩效负责顾问人选简历归类)
                strSQL = "update KeyRYResultTZ set F4=T1.F1 from KeyRYResultTZ,( select count(*) F1,LastUser from KeyProject_LY where PID=" + strPID + " and LYDate Between '" + strDateFilter + "' and '" + strDateFilter2 + "' and LYStatus in ('68','7','74','77','78','79') group by LastUser) T1 where KeyRYResultTZ.A0188=T1.LastUser and KeyRYResultTZ.CreUser=" + user.UserID.ToString();
                // Dated by LYDate. The status list includes '68', which the F16_1 list below
                // leaves out.
                myDM.ExecuteNonQuery(strSQL);

                //update F16_1(绩效推荐客户简历数)
                strSQL = "update KeyRYResultTZ set F16_1=T1.F1 from KeyRYResultTZ,( select count(*) F1,LastUser from KeyProject_LY where PID=" + strPID + " and WorkDate2 Between '" + strDateFilter + "' and '" + strDateFilter2 + "' and LYStatus in ('7','74','77','78','79')  group by LastUser) T1 where KeyRYResultTZ.A0188=T1.LastUser and KeyRYResultTZ.CreUser=" + user.UserID.ToString();
                // Dated by WorkDate2, not LYDate, so the same record can fall inside the range for
                // one column and outside it for the other.
                myDM.ExecuteNonQuery(strSQL);

                //update F14(面试轮次数1)
                if (GlobalView.GetRYTJF14FlagParam() == "1")
                {
                    // Counts first-round client interviews; a null round becomes 0 and is
                    // excluded. There is no NoteStatus condition here, unlike F20. With the flag
                    // set to "1", 'not present' is excluded, while a null InterviewStatus becomes
                    // '' and is still counted.
                    strSQL = "update KeyRYResultTZ set F14=T1.F1 from KeyRYResultTZ,( select count(*) F1,ModifyUser from KeyProjectPRNote where PID=" + strPID + " and KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.Interviewround,0)=1 and isnull(KeyProjectPRNote.active,1)=1 and isnull(KeyProjectPRNote.InterviewStatus,'')<>'not present' and (KeyProjectPRNote.Interviewdate Between '" + strDateFilter + "' and '" + strDateFilter2 + "') group by ModifyUser) T1 where KeyRYResultTZ.A0188=T1.ModifyUser and KeyRYResultTZ.CreUser=" + user.UserID.ToString();
                    myDM.ExecuteNonQuery(strSQL);
                }
                else
                {
                    // Same count as above, with no InterviewStatus condition.
                    strSQL = "update KeyRYResultTZ set F14=T1.F1 from KeyRYResultTZ,( select count(*) F1,ModifyUser from KeyProjectPRNote where PID=" + strPID + " and KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.Interviewround,0)=1 and isnull(KeyProjectPRNote.active,1)=1 and (KeyProjectPRNote.Interviewdate Between '" + strDateFilter + "' and '" + strDateFilter2 + "') group by ModifyUser) T1 where KeyRYResultTZ.A0188=T1.ModifyUser and KeyRYResultTZ.CreUser=" + user.UserID.ToString();
                    myDM.ExecuteNonQuery(strSQL);
                }

                //update F13(归类简历数)
                strSQL = "update KeyRYResultTZ set F13=T1.F1 from KeyRYResultTZ,( select count(*) F1,LastUser from ZPResumeInfo_R_N where PID=" + strPID + " and PID is not null and LastDate Between '" + strDateFilter + "' and '" + strDateFilter2 + "' group by LastUser) T1 where KeyRYResultTZ.A0188=T1.LastUser and KeyRYResultTZ.CreUser=" + user.UserID.ToString();
                // Counted from ZPResumeInfo_R_N per LastUser, by LastDate.
                myDM.ExecuteNonQuery(strSQL);


                //update F23(面试安排数)
                if (GlobalView.GetRYTJF14FlagParam() == "1")
                {
                    // Counts client interviews of every round and any NoteStatus. The flag
                    // excludes 'not present' here in the same way as for F14. Null Type and null
                    // active are handled through isnull.
                    strSQL = "update KeyRYResultTZ set F23=T1.F1 from KeyRYResultTZ,( select count(*) F1,ModifyUser from KeyProjectPRNote where PID=" + strPID + " and isnull(Type,'')='ClientInterview' and isnull(active,1)=1 and isnull(KeyProjectPRNote.InterviewStatus,'')<>'not present' and Interviewdate Between '" + strDateFilter + "' and '" + strDateFilter2 + "' group by ModifyUser) T1 where KeyRYResultTZ.A0188=T1.ModifyUser and KeyRYResultTZ.CreUser=" + user.UserID.ToString();
                    myDM.ExecuteNonQuery(strSQL);
                }
                else
                {
                    // Same count as above, with no InterviewStatus condition.
                    strSQL = "update KeyRYResultTZ set F23=T1.F1 from KeyRYResultTZ,( select count(*) F1,ModifyUser from KeyProjectPRNote where PID=" + strPID + " and isnull(Type,'')='ClientInterview' and isnull(active,1)=1 and Interviewdate Between '" + strDateFilter + "' and '" + strDateFilter2 + "' group by ModifyUser) T1 where KeyRYResultTZ.A0188=T1.ModifyUser and KeyRYResultTZ.CreUser=" + user.UserID.ToString();
                    myDM.ExecuteNonQuery(strSQL);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }




    }
}
