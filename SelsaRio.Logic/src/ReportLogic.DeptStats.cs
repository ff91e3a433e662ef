/*
 * Builds a per-department activity report for the current user over a date range, in the
 * KeyNewDeptResultTZ table. ExeDeptTJ first reads a system parameter and the user's table filter
 * to decide which departments get rows. It deletes and re-inserts those rows, then widens the
 * query dates to whole days. Each later block runs one UPDATE that counts or sums source rows per
 * A01.Dept_Code and writes the total into a single F column. Most blocks run only when the remark
 * string from ExeTJColumnString is empty or names their COLUMNn; token. Two blocks run only when
 * ySysColumns marks their column as visible, and a few statements also rewrite shared tables
 * (Saas_CDR, keyproject).
 */
using System;
using System.Linq;
using LsDataAccess;
using System.Data;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    public partial class ReportLogic : BaseLogic
    {
        /// <summary>
        /// Rebuilds this user's rows in KeyNewDeptResultTZ, one per department, then fills each
        /// count column for the query range. Every statement below filters on CreUser, so each user
        /// only touches their own rows. Any exception goes on to the caller; rows written before
        /// the failure stay.
        /// </summary>
        private void ExeDeptTJ(Entity.Query.ReportQuery query)
        {
            try
            {
                // This one data-access instance carries every statement in the method, from the
                // parameter read to the last update.
                TDataAccess keyDA = new TDataAccess();
                string sql = "";
                // The isnull only covers a row whose value is NULL. When the parameter row is
                // missing, the scalar comes back empty, and the check below turns that into "0" as
                // well.
                sql = @"select isnull(paramvalue,'0') from ysysparams where paramname='RYWorkResultLookArea'";
                object obj = keyDA.ExecuteScalar(sql);
                // After this step obj is never null, so obj.ToString() below cannot fail. Any
                // value other than "1", including "0" from a missing parameter, takes the filtered
                // branch.
                if (Convert.IsDBNull(obj) || obj == null)
                {
                    obj = "0";
                }

                // The delete and the chosen insert are joined into one command text and sent
                // together at the ExecuteNonQuery below. Only this user's earlier rows are
                // removed, so other users' report rows stay untouched.
                sql = "delete from KeyNewDeptResultTZ where CreUser=" + user.UserID.ToString();
                // When RYWorkResultLookArea is "1", the A01 table filter is ignored. The user gets
                // one row for each department that has at least one A01 row with Deleted=0 and
                // A0191='1'.
                if (obj.ToString() == "1")
                {
                    if (user.UserID == -99)
                    {
                        // The UserID -99 branch adds departments of A01 rows whose A0188 is -99,
                        // whatever their Deleted or A0191 values are.
                        sql = sql + " insert into KeyNewDeptResultTZ (CreUser,Dept_Code) select distinct " + user.UserID.ToString() + ",Dept_Code from A01 where (Deleted=0 and A0191='1') or A0188=-99";
                    }
                    else
                    {
                        sql = sql + " insert into KeyNewDeptResultTZ (CreUser,Dept_Code) select distinct " + user.UserID.ToString() + ",Dept_Code from A01 where Deleted=0 and A0191='1'";
                    }
                }
                else
                {
                    // The returned filter text is pasted directly into the WHERE clauses below.
                    // Because of that, it has to be a complete boolean SQL expression.
                    string a01FilterStr = TWebUser.GetTableFilter("", "A01", user.UserID); //基础数据的权限
                    // If the filter contains '1=2' at an index above zero, or contains ' AND
                    // (1=0)', it cannot match any row. In that case the user, unless UserID is
                    // -99, gets only the department of their own A01 row.
                    if ((a01FilterStr.IndexOf("1=2") > 0 || a01FilterStr.IndexOf(" AND (1=0)") > 0) && user.UserID != -99)
                    {
                        sql = sql + " insert into KeyNewDeptResultTZ (CreUser,Dept_Code) select distinct " + user.UserID.ToString() + ",Dept_Code from A01 where A0188=" + user.UserID.ToString();
                    }
                    //运营行政统计 总顾问，才看的到产品群组选中的全部用户
                    else if (GlobalView.GetKeyStatisticsCustomrParam() == "1")
                    {
                        // Here the user's own department is added by A0188, plus the departments
                        // of active A01 rows that pass both the customer-assignment expression and
                        // the table filter. The parentheses keep the own-row test separate from
                        // the other conditions.
                        sql = sql + " insert into KeyNewDeptResultTZ (CreUser,Dept_Code) select distinct " + user.UserID.ToString() + ",Dept_Code from A01 where A0188=" + user.UserID.ToString() + " or (Deleted=0 and A0191='1' and " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + a01FilterStr + ")";
                    }
                    else
                    {
                        // This is the same as the branch above, but without the
                        // customer-assignment expression. The user's own department is always
                        // included, and the other departments come from active A01 rows the table
                        // filter allows.
                        sql = sql + " insert into KeyNewDeptResultTZ (CreUser,Dept_Code) select distinct " + user.UserID.ToString() + ",Dept_Code from A01 where A0188=" + user.UserID.ToString() + " or (Deleted=0 and A0191='1' and " + a01FilterStr + ")";
                    }
                }
                // All the UPDATEs below only change rows this statement created. If a department
                // is missing here, it cannot get any counts later.
                keyDA.ExecuteNonQuery(sql);

                // An empty remark means every COLUMN block runs. Otherwise a block runs only if
                // its token, with the trailing semicolon, appears in the string. For example,
                // "COLUMN12;COLUMN13;" runs the COLUMN12 and COLUMN13 blocks but not COLUMN1,
                // because "COLUMN1;" is not a substring of that text.
                string remark = ExeTJColumnString("table1").ToString();
                string start1 = "";
                string end1 = "";

                // The range is widened to whole days. For example, a start of 2020-03-05 and an
                // end of 2020-03-10 become '2020-03-05 00:00:00' and '2020-03-10 23:59:59', so
                // BETWEEN includes the last day. A query.start or query.end that does not parse
                // throws, and that exception goes on to the caller.
                start1 = Convert.ToDateTime(System.DateTime.Parse(query.start + " 00:00:00")).ToString("yyyy-MM-dd") + " 00:00:00";
                end1 = Convert.ToDateTime(query.end + " 23:59:59").ToString("yyyy-MM-dd") + " 23:59:59";

                // Unlike the report updates, this backfill changes Saas_CDR for all users. It
                // fills UserID only where it is still NULL, by matching the caller number to an
                // A01 phoneport. It runs whatever the remark says.
                if (GlobalView.GetNetPhoneTypeFlagParam() == "4")
                {
                    sql = "update Saas_CDR set userid=t2.a0188 from a01 t2 where Saas_CDR.UserID is null  and t2.phoneport is not null and t2.phoneport<>'' and t2.phoneport=Saas_CDR.Caller_ID_Number";
                    keyDA.ExecuteNonQuery(sql);
                }

                               
                // The COLUMNn token does not follow the target column name. COLUMN1 writes F1,
                // COLUMN4 writes F2, and COLUMN5 writes F8. When adding or moving a column, check
                // both the token and the SET target.
                if (remark == "" || remark.IndexOf("COLUMN1;") >= 0)
                {
                    // This read has no isnull, so a NULL value and a missing row both end up as
                    // "0" through the check that follows.
                    sql = "select ParamValue from ysysparams where ParamName='NewCVTJFlag'";
                    obj = keyDA.ExecuteScalar(sql);
                    if (Convert.IsDBNull(obj) || obj == null)
                    {
                        obj = "0";
                    }
                    // With NewCVTJFlag "5", F1 counts type 1 rows in zpresumeinfo_annex_other by
                    // credate, only for ZPResumeInfo_ID below 60000000, credited to the department
                    // of the row's CreUser. Any other value counts zpresumeinfo rows instead.
                    if (obj.ToString() == "5")
                    {
                        //录入候选人
                        sql = "update KeyNewDeptResultTZ set F1=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from zpresumeinfo_annex_other inner join A01 on A01.A0188=zpresumeinfo_annex_other.CreUser where isnull(zpresumeinfo_annex_other.type,0)=1 and zpresumeinfo_annex_other.credate is not null and ZPResumeInfo_Annex_Other.ZPResumeInfo_ID<60000000 and zpresumeinfo_annex_other.credate Between '" + start1 + "' and '" + end1 + "' group by A01.Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                        keyDA.ExecuteNonQuery(sql);
                    }
                    else
                    {
                        //录入候选人
                        sql = "update KeyNewDeptResultTZ set F1=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from zpresumeinfo inner join A01 on A01.A0188=zpresumeinfo.CreUser where isnull(active,1)=1 and isnull(CVType,0)<>3 and rdate is not null and rdate<>'' and rdate Between '" + start1 + "' and '" + end1 + "' group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                        // In this branch, active NULL counts as active, CVType 3 is left out (it
                        // is counted in F2 below), and rows with an empty or NULL rdate are
                        // skipped.
                        keyDA.ExecuteNonQuery(sql);
                    }
                }

                // F2 counts the zpresumeinfo rows with CVType 3 that the F1 branch above leaves
                // out, using the same rdate range and active rule.
                if (remark == "" || remark.IndexOf("COLUMN4;") >= 0)
                {
                    //录入内推                    
                    sql = "update KeyNewDeptResultTZ set F2=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from zpresumeinfo inner join A01 on A01.A0188=zpresumeinfo.CreUser where isnull(active,1)=1 and isnull(ZPResumeInfo.CVType,0)=3 and rdate is not null and rdate Between '" + start1 + "' and '" + end1 + "' group by A01.Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    keyDA.ExecuteNonQuery(sql);
                }

                // Each resume-project row counts toward the department of its LastA0188 user, when
                // LastDate falls in the range.
                if (remark == "" || remark.IndexOf("COLUMN5;") >= 0)
                {
                    //需求新增                    
                    sql = "update KeyNewDeptResultTZ set F8=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from KeyProjectResume inner join A01 on A01.A0188=KeyProjectResume.LastA0188 where LastDate Between '" + start1 + "' and '" + end1 + "' group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    keyDA.ExecuteNonQuery(sql);
                }


                // KeyPR_ToPM rows are credited to the receiving user (ToUser), not the sender.
                if (remark == "" || remark.IndexOf("COLUMN12;") >= 0)
                {
                    //项目推荐数                    
                    sql = "update KeyNewDeptResultTZ set F17=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from KeyPR_ToPM inner join A01 on A01.A0188=KeyPR_ToPM.ToUser where ToTime Between '" + start1 + "' and '" + end1 + "' group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    keyDA.ExecuteNonQuery(sql);
                }

                // Recommendations are credited to the department of RA0188, by RDate.
                if (remark == "" || remark.IndexOf("COLUMN13;") >= 0)
                {
                    //推荐CV数量                    
                    sql = "update KeyNewDeptResultTZ set F3=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from KeyPR_Recommend inner join A01 on A01.A0188=KeyPR_Recommend.RA0188 where RDate Between '" + start1 + "' and '" + end1 + "' group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    keyDA.ExecuteNonQuery(sql);
                }

                // F20 counts active ClientInterview notes with NoteStatus 'Final', by
                // Interviewdate. F21 and F22 below add two different InterviewStatus conditions to
                // the same filter. So, for the same department and range, F21 + F22 never exceeds
                // F20.
                if (remark == "" || remark.IndexOf("COLUMN22;") >= 0)
                {
                    //面试安排                    
                    sql = "update KeyNewDeptResultTZ set F20=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from KeyProjectPRNote inner join A01 on A01.A0188=KeyProjectPRNote.ModifyUser where KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.NoteStatus,'')='Final' and isnull(KeyProjectPRNote.active,1)=1 and (KeyProjectPRNote.Interviewdate Between '" + start1 + "' and '" + end1 + "') group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    keyDA.ExecuteNonQuery(sql);
                }

                // This is the F20 filter narrowed to InterviewStatus 'pass'. A NULL status falls
                // to '' and is not counted.
                if (remark == "" || remark.IndexOf("COLUMN23;") >= 0)
                {
                    //到场人数                    
                    sql = "update KeyNewDeptResultTZ set F21=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from KeyProjectPRNote inner join A01 on A01.A0188=KeyProjectPRNote.ModifyUser where KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.NoteStatus,'')='Final' and isnull(KeyProjectPRNote.active,1)=1 and isnull(KeyProjectPRNote.InterviewStatus,'')='pass' and (KeyProjectPRNote.Interviewdate Between '" + start1 + "' and '" + end1 + "') group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    keyDA.ExecuteNonQuery(sql);
                }

                // This is the F20 filter narrowed to InterviewStatus 'eliminate', so it never
                // overlaps F21.
                if (remark == "" || remark.IndexOf("COLUMN24;") >= 0)
                {
                    //淘汰人数                    
                    sql = "update KeyNewDeptResultTZ set F22=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from KeyProjectPRNote inner join A01 on A01.A0188=KeyProjectPRNote.ModifyUser where KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.NoteStatus,'')='Final' and isnull(KeyProjectPRNote.active,1)=1 and isnull(KeyProjectPRNote.InterviewStatus,'')='eliminate' and (KeyProjectPRNote.Interviewdate Between '" + start1 + "' and '" + end1 + "') group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    keyDA.ExecuteNonQuery(sql);
                }

                // This counts notes by their NoteType text and modifydate, not by Interviewdate.
                // It is credited to the department of ModifyUser.
                if (remark == "" || remark.IndexOf("COLUMN26;") >= 0)
                {
                    //Offer谈判                    
                    sql = "update KeyNewDeptResultTZ set F16_5=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from KeyProjectPRNote inner join A01 on A01.A0188=KeyProjectPRNote.ModifyUser where NoteType='Offer谈判' and Type='Note' and (modifydate Between '" + start1 + "' and '" + end1 + "')  group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    keyDA.ExecuteNonQuery(sql);
                }

                // The column name chosen here is pasted directly into the COLUMN45 query, where it
                // is used both in "is not null" and in the BETWEEN. For example, flag "3" gives
                // "PayStep2Date is not null and PayStep2Date Between ...". Any flag other than 1
                // to 5 keeps AllotDate.
                string AssignComputeDate = "AllotDate";
                if (GlobalView.GetAssignComputeDateFlagParam() == "1")
                {
                    AssignComputeDate = "OfferDate";
                }
                else if (GlobalView.GetAssignComputeDateFlagParam() == "2")
                {
                    AssignComputeDate = "WorkDate";
                }
                else if (GlobalView.GetAssignComputeDateFlagParam() == "3")
                { 
                    AssignComputeDate = "PayStep2Date";  //入职成功时间                
                }
                else if (GlobalView.GetAssignComputeDateFlagParam() == "4")
                {
                    AssignComputeDate = "onboardDate";//实际入职日期
                }
                else if (GlobalView.GetAssignComputeDateFlagParam() == "5")
                {
                    AssignComputeDate = "PayStep3Date"; //尾款到账时间
                }
                // F16_6 filters KeyProject_LY by LastTime and a status set of its own. F4 and
                // F16_1 below share a different status set but use different date columns.
                if (remark == "" || remark.IndexOf("COLUMN27;") >= 0)
                {
                    //成功入职人数                    
                    sql = "update KeyNewDeptResultTZ set F16_6=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from KeyProject_LY inner join A01 on A01.A0188=KeyProject_LY.LastUser where LastTime Between '" + start1 + "' and '" + end1 + "' and LYStatus in ('75','8') group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    keyDA.ExecuteNonQuery(sql);
                }


                // F4 uses LYDate, while F16_1 below uses WorkDate2 with the same statuses. The
                // same KeyProject_LY row can therefore count in one column and not the other.
                if (remark == "" || remark.IndexOf("COLUMN29;") >= 0)
                {
                    //下单人数                    
                    sql = "update KeyNewDeptResultTZ set F4=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from KeyProject_LY inner join A01 on A01.A0188=KeyProject_LY.LastUser where LYDate Between '" + start1 + "' and '" + end1 + "' and LYStatus in ('68','7','74','77','78','79') group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    keyDA.ExecuteNonQuery(sql);
                }


                // This is the same status list as F4, but dated by WorkDate2.
                if (remark == "" || remark.IndexOf("COLUMN30;") >= 0)
                {
                    //入职人数                   
                    sql = "update KeyNewDeptResultTZ set F16_1=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from KeyProject_LY inner join A01 on A01.A0188=KeyProject_LY.LastUser where WorkDate2 Between '" + start1 + "' and '" + end1 + "' and LYStatus in ('68','7','74','77','78','79')  group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    keyDA.ExecuteNonQuery(sql);
                }


                #region 付款情况
                if (remark == "" || remark.IndexOf("COLUMN31;") >= 0)
                {
                    // Each pay row is credited through its KeyProject_LY row, matched on both PID
                    // and ResumeID, to that row's LastUser department. A pay row that matches two
                    // KeyProject_LY rows is counted twice.
                    sql = "update KeyNewDeptResultTZ set F161_1=T1.F1 from KeyNewDeptResultTZ,( select A01.Dept_Code,count(1) F1  from  KeyCusHT_Pay inner join KeyProject_LY on  KeyCusHT_Pay.PID=KeyProject_LY.PID and KeyCusHT_Pay.ResumeID=KeyProject_LY.ResumeID inner join A01 on A01.A0188=KeyProject_LY.LastUser  where KeyCusHT_Pay.MoneyTime between '" + start1 + "' and '" + end1 + "' group by Dept_Code ) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    keyDA.ExecuteNonQuery(sql);
                }
                #endregion


                #region KeyProject
                // The two statements that follow rewrite BDUser on every keyproject row, not just
                // this user's. Their order matters: the 'bd' group member is applied first, and
                // only projects still without one fall back to pcreater. The F5 count below then
                // groups by that BDUser.
                if (remark == "" || remark.IndexOf("COLUMN33;") >= 0)
                {
                    //新单数    
                    sql = "update keyproject set BDUser=t2.a0188 from keyprojectgroup t2 where t2.pid=keyproject.id and t2.type='bd'";
                    keyDA.ExecuteNonQuery(sql);
                    sql = "update keyproject set bduser=pcreater where bduser is null";
                    keyDA.ExecuteNonQuery(sql);


                    // Projects with pstatus '-1' are left out, and a NULL pstatus is treated as
                    // '0' and kept.
                    sql = "update KeyNewDeptResultTZ set F5=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from KeyProject inner join A01 on A01.A0188=KeyProject.BDUser where isnull(pstatus,'0')<>'-1' and PCreateTime Between '" + start1 + "' and '" + end1 + "' group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    keyDA.ExecuteNonQuery(sql);
                }


                // This counts customers of type 1 or 2 (NULL is treated as 0 and so excluded) that
                // have a FolderID other than '-1', credited to the creator's department by CTime.
                if (remark == "" || remark.IndexOf("COLUMN36;") >= 0)
                {
                    //成果数    
                    sql = "update KeyNewDeptResultTZ set F6=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from KeyCustomer inner join A01 on A01.A0188=KeyCustomer.CCreater where isnull(CustomerType,0) in (1,2) and FolderID is not null and FolderID<>'-1' and CTime Between '" + start1 + "' and '" + end1 + "' group by A01.Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    keyDA.ExecuteNonQuery(sql);
                }


                // Rows are credited to the department of KeyPR_IV_Over.A0188, by CreDate.
                if (remark == "" || remark.IndexOf("COLUMN35;") >= 0)
                {
                    //超时项目
                    sql = "update KeyNewDeptResultTZ set F5_0=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from KeyPR_IV_Over inner join A01 on A01.A0188=KeyPR_IV_Over.A0188 where CreDate Between '" + start1 + "' and '" + end1 + "' group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    keyDA.ExecuteNonQuery(sql);
                }

                if (remark == "" || remark.IndexOf("COLUMN34;") >= 0)
                {
                    // With the line-project flag "1", F5_1 counts every project with PStatus '0'
                    // and ignores the date range. Otherwise it counts only those created in the
                    // range. Projects are credited through mainconsultant.
                    if (GlobalView.GetLineProjectCntFlagParam() == "1")
                    {
                        //线上项目
                        sql = "update KeyNewDeptResultTZ set F5_1=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from keyproject inner join A01 on A01.A0188=keyproject.mainconsultant where PStatus='0' group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    }
                    else
                    {
                        sql = "update KeyNewDeptResultTZ set F5_1=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from keyproject inner join A01 on A01.A0188=keyproject.mainconsultant where PStatus='0' and PCreateTime Between '" + start1 + "' and '" + end1 + "' group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    }
                                       
                    keyDA.ExecuteNonQuery(sql);
                }

                // Connect records are credited to their CreUser's department, by CreDate.
                if (remark == "" || remark.IndexOf("COLUMN38;") >= 0)
                {
                    //Connect
                    sql = "update KeyNewDeptResultTZ set F6_1=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from KeyConnect inner join A01 on A01.A0188=KeyConnect.CreUser where CreDate Between '" + start1 + "' and '" + end1 + "' group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    keyDA.ExecuteNonQuery(sql);
                }

                // Visits are credited to LSA0188's department, by LSDate.
                if (remark == "" || remark.IndexOf("COLUMN39;") >= 0)
                {
                    //客户拜访
                    sql = "update KeyNewDeptResultTZ set F6_3=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from KeyCustomer_LS inner join A01 on A01.A0188=KeyCustomer_LS.LSA0188 where  LSDate Between '" + start1 + "' and '" + end1 + "' group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    keyDA.ExecuteNonQuery(sql);
                }

                // F7 counts every ZPResumeInfo_R_N row in the range by LastUser. F13, F9 and the
                // default F9_1 below each count a filtered subset of the same rows, so none of
                // them can exceed F7 for the same department.
                if (remark == "" || remark.IndexOf("COLUMN40;")>=0)
                {
                    //成果匹配
                    sql = "update KeyNewDeptResultTZ set F7=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from ZPResumeInfo_R_N inner join A01 on A01.A0188=ZPResumeInfo_R_N.LastUser where LastDate Between '" + start1 + "' and '" + end1 + "' group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    keyDA.ExecuteNonQuery(sql);
                }


                if (remark == "" || remark.IndexOf("COLUMN21;") >= 0)
                {
                    // This follows the same flag rule as F5_1 above, but sums PNumber instead of
                    // counting, with NULL treated as 1. For example, three open projects with
                    // PNumber 3, NULL and 2 give 6.
                    if (GlobalView.GetLineProjectCntFlagParam() == "1")
                    {
                        //项目职位数
                        sql = "update KeyNewDeptResultTZ set F162=T1.F1 from KeyNewDeptResultTZ,( select sum(cast(isnull(PNumber,1) as int)) F1,A01.Dept_Code from keyproject inner join A01 on A01.A0188=keyproject.mainconsultant where PStatus='0' group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    }
                    else
                    {
                        sql = "update KeyNewDeptResultTZ set F162=T1.F1 from KeyNewDeptResultTZ,( select sum(cast(isnull(PNumber,1) as int)) F1,A01.Dept_Code from keyproject inner join A01 on A01.A0188=keyproject.mainconsultant where PStatus='0' and PCreateTime Between '" + start1 + "' and '" + end1 + "' group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    }

                    keyDA.ExecuteNonQuery(sql);
                }

                if (remark == "" || remark.IndexOf("COLUMN41;") >= 0)
                {
                    // F7_1 is written only when at least one of these four settings matches.
                    // Otherwise the column keeps the value the insert left.
                    if (GlobalView.GetNetPhoneTypeFlagParam() == "4" || GlobalView.GetCVShowPhoneAnnexFlagParam()=="1" || GlobalView.GetYinPhoneTypeFlagParam(user.UserID) == "1" || GlobalView.GetYinPhoneTypeFlagParam(user.UserID) == "2")
                    {
                        //电话面试-华为专用
                        sql = "update KeyNewDeptResultTZ set F7_1=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from huaweirecord inner join A01 on A01.A0188=huaweirecord.UserID where fwdAnswerTime is not null and fwdAnswerTime Between '" + start1 + "' and '" + end1 + "' group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                        keyDA.ExecuteNonQuery(sql);
                    }
                }


                if (remark == "" || remark.IndexOf("COLUMN9;") >= 0)
                {
                    // Flag "1" counts KeyCVPhoneCnt rows by A0188. Any other value counts
                    // ZPResumeInfo_R_N rows of type 1 by LastUser.
                    if (GlobalView.GetCVPhoneCntFlagParam() == "1")
                    {
                        sql = "update KeyNewDeptResultTZ set F9_1=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from KeyCVPhoneCnt inner join A01 on A01.A0188=KeyCVPhoneCnt.A0188 where CreDate Between '" + start1 + "' and '" + end1 + "' group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                        keyDA.ExecuteNonQuery(sql);
                    }
                    else
                    {
                        //主动联系                   
                        sql = "update KeyNewDeptResultTZ set F9_1=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from ZPResumeInfo_R_N inner join A01 on A01.A0188=ZPResumeInfo_R_N.LastUser where isnull(Type,0)=1 and LastDate Between '" + start1 + "' and '" + end1 + "' group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                        keyDA.ExecuteNonQuery(sql);
                    }

                }

                // This uses the same note-type pattern as F16_5, but for 'Consultant F2F'.
                if (remark == "" || remark.IndexOf("COLUMN10;") >= 0)
                {
                    //顾问面试                    
                    sql = "update KeyNewDeptResultTZ set F9_2=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from KeyProjectPRNote inner join A01 on A01.A0188=KeyProjectPRNote.ModifyUser where NoteType='Consultant F2F' and Type='Note' and (modifydate Between '" + start1 + "' and '" + end1 + "')  group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    keyDA.ExecuteNonQuery(sql);
                }

                // A row counts if it has type 5 or 6, or either of the two cvstatus values. A row
                // matching both is still counted once.
                if (remark == "" || remark.IndexOf("COLUMN11;") >= 0)
                {
                    //CV库搜索                    
                    sql = "update KeyNewDeptResultTZ set F9=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from zpresumeinfo_r_n inner join A01 on A01.A0188=zpresumeinfo_r_n.lastuser where (isnull(type,0) in (5,6) or isnull(cvstatus,'') in ('Consultant Interview','Consultant F2F')) and lastdate between '" + start1 + "' and '" + end1 + "' group by Dept_Code ) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    keyDA.ExecuteNonQuery(sql);
                }

                // Interviewround NULL is treated as 0, so notes without a round are in none of the
                // round columns F14, F16 or F161. Unlike F20, these do not require NoteStatus
                // 'Final'.
                if (remark == "" || remark.IndexOf("COLUMN15;") >= 0)
                {
                    //一面面试安排                   
                    sql = "update KeyNewDeptResultTZ set F14=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from KeyProjectPRNote inner join A01 on A01.A0188=KeyProjectPRNote.ModifyUser where KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.Interviewround,0)=1 and isnull(KeyProjectPRNote.active,1)=1 and (KeyProjectPRNote.Interviewdate Between '" + start1 + "' and '" + end1 + "') group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    keyDA.ExecuteNonQuery(sql);
                }

                // This adds interviewstatus 'pass' to the F14 filter, so F14_2 never exceeds F14.
                if (remark == "" || remark.IndexOf("COLUMN17;") >= 0)
                {
                    //一面推荐数                   
                    sql = "update KeyNewDeptResultTZ set F14_2=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from KeyProjectPRNote inner join A01 on A01.A0188=KeyProjectPRNote.ModifyUser where KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.Interviewround,0)=1 and isnull(KeyProjectPRNote.active,1)=1 and KeyProjectPRNote.interviewstatus='pass' and (KeyProjectPRNote.Interviewdate Between '" + start1 + "' and '" + end1 + "') group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    keyDA.ExecuteNonQuery(sql);
                }

                if (remark == "" || remark.IndexOf("COLUMN18;") >= 0)
                {
                    //二面面试安排                   
                    sql = "update KeyNewDeptResultTZ set F16=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from KeyProjectPRNote inner join A01 on A01.A0188=KeyProjectPRNote.ModifyUser where KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.Interviewround,0)=2 and isnull(KeyProjectPRNote.active,1)=1 and (KeyProjectPRNote.Interviewdate Between '" + start1 + "' and '" + end1 + "') group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    keyDA.ExecuteNonQuery(sql);
                }

                // Unlike F14_2, this column counts 'PassLine' notes by ModifyDate and does not
                // look at interview round 2 records.
                if (remark == "" || remark.IndexOf("COLUMN19;") >= 0)
                {
                    //二面推荐数                    
                    sql = "update KeyNewDeptResultTZ set F16_2=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from KeyProjectPRNote inner join A01 on A01.A0188=KeyProjectPRNote.ModifyUser where KeyProjectPRNote.Type='Note' and KeyProjectPRNote.NoteType='PassLine' and KeyProjectPRNote.ModifyDate Between '" + start1 + "' and '" + end1 + "' group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    keyDA.ExecuteNonQuery(sql);
                }

                if (remark == "" || remark.IndexOf("COLUMN20;") >= 0)
                {
                    //三面面试安排                    
                    sql = "update KeyNewDeptResultTZ set F161=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from KeyProjectPRNote inner join A01 on A01.A0188=KeyProjectPRNote.ModifyUser where KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.Interviewround,0)=3 and isnull(KeyProjectPRNote.active,1)=1 and (KeyProjectPRNote.Interviewdate Between '" + start1 + "' and '" + end1 + "') group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    keyDA.ExecuteNonQuery(sql);
                }

                // Rows are credited to ZPListInfo.A0188's department, by CreDate.
                if (remark == "" || remark.IndexOf("COLUMN3;") >= 0)
                {
                    //职位查看数                   
                    sql = "update KeyNewDeptResultTZ set F10=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from ZPListInfo inner join A01 on A01.A0188=ZPListInfo.A0188 where CreDate Between '" + start1 + "' and '" + end1 + "' group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    keyDA.ExecuteNonQuery(sql);
                }
                // This sums YearMoney, with NULL treated as 0. It covers a narrower status list
                // than F4 over the same LYDate range, so it is a total over some of the rows F4
                // counts.
                if (remark == "" || remark.IndexOf("COLUMN42;") >= 0)
                {
                    //成功入职T年收入                   
                    sql = "update KeyNewDeptResultTZ set F11=T1.F1 from KeyNewDeptResultTZ,( select sum(isnull(YearMoney,0)) F1,A01.Dept_Code from KeyProject_LY inner join A01 on A01.A0188=KeyProject_LY.LastUser where KeyProject_LY.LYStatus in ('68','7','77','78') and LYDate Between '" + start1 + "' and '" + end1 + "' group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    keyDA.ExecuteNonQuery(sql);
                }

                // Only ZPResumeInfo_R_N rows that carry a PID are counted.
                if (remark == "" || remark.IndexOf("COLUMN7;") >= 0)
                {
                    //需求互动                    
                    sql = "update KeyNewDeptResultTZ set F13=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from ZPResumeInfo_R_N inner join A01 on A01.A0188=ZPResumeInfo_R_N.LastUser where PID is not null and LastDate Between '" + start1 + "' and '" + end1 + "' group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    keyDA.ExecuteNonQuery(sql);
                }

                // F17_2 does not depend on the remark. It runs only when ySysColumns has at least
                // one visible entry for this column. The count is parsed from the scalar's text.
                sql = "select count(columnid) from ySysColumns where tablename='KeyNewDeptResultTZ' and colname='F17_2' and colvisible=1";
                if (int.Parse(keyDA.ExecuteScalar(sql).ToString() )> 0)
                {
                    // Recommendations are credited to the RTC user's department when their status
                    // is in the listed set, dated by RTCDate.
                    sql = "update KeyNewDeptResultTZ set F17_2=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from KeyPR_Recommend inner join A01 on A01.A0188=KeyPR_Recommend.RTC where KeyPR_Recommend.Status in ('18','2' ,'24','3') and RTCDate Between '" + start1 + "' and '" + end1 + "' group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    keyDA.ExecuteNonQuery(sql);
                }

                // F995 is also controlled by column visibility rather than the remark. It is
                // computed row by row in memory instead of with one grouped UPDATE.
                sql = "select count(columnid) from ySysColumns where tablename='KeyNewDeptResultTZ' and colname='F995' and colvisible=1";
                if (int.Parse(keyDA.ExecuteScalar(sql).ToString()) > 0)
                {
                    // Only this user's report rows that already have an A0188 value take part. The
                    // rows inserted above fill just CreUser and Dept_Code.
                    sql = "select ID,A0188 from KeyNewDeptResultTZ where A0188 is not null and CreUser=" + user.UserID.ToString();
                    DataView dv = keyDA.ExecuteWithQuery(sql).Tables[0].DefaultView;
                    // The interviews in the range are loaded once, and that one view is
                    // re-filtered for every report row.
                    sql = "select IVA01881 from KeyInterviewNew where IVDate1 Between '" + start1 + "' and '" + end1 + "'";
                    DataView ivDV = keyDA.ExecuteWithQuery(sql).Tables[0].DefaultView;
                    // The sql text is cleared so the loop can build a fresh batch of UPDATEs, one
                    // per report row, keyed by ID.
                    sql = "";
                    foreach (DataRowView row in dv)
                    {
                        // IVA01881 appears to hold several user ids, so a LIKE substring match
                        // narrows the rows first; only rows holding the id as a whole token count.
                        ivDV.RowFilter = "IVA01881 like '%" + row["A0188"].ToString() + "%'";
                        // Setting RowFilter replaces the previous row's filter. The count
                        // therefore only sees the interviews that pass the LIKE for the current
                        // A0188. For example, an A0188 of 12 keeps values such as '12', '112' and
                        // '5,12' before the count is taken.
                        sql = sql + " update KeyNewDeptResultTZ set F995=" + CountIdMatches(ivDV, row["A0188"].ToString()) + " where ID=" + row["ID"].ToString();
                    }
                    // The batch is skipped when this user has no rows that name a user, so an
                    // empty command is never sent.
                    if(sql.Trim() != "")
                    {
                        keyDA.ExecuteNonQuery(sql);
                    }
                }

                // Clicks are credited to ZPSS1_0.A0188's department, by ClickTime.
                if (remark == "" || remark.IndexOf("COLUMN2;") >= 0)
                {
                    //点击Approved                   
                    sql = "update KeyNewDeptResultTZ set F0=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from ZPSS1_0 inner join A01 on A01.A0188=ZPSS1_0.A0188 where ClickTime Between '" + start1 + "' and '" + end1 + "' group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    keyDA.ExecuteNonQuery(sql);
                }

                // This counts every active ClientInterview note in the range, whatever its
                // NoteStatus or round. It is at least as large as F20, and at least as large as
                // F14 + F16 + F161.
                if (remark == "" || remark.IndexOf("COLUMN25;") >= 0)
                {
                    //实际客户面试                    
                    sql = "update KeyNewDeptResultTZ set F23=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from KeyProjectPRNote inner join A01 on A01.A0188=KeyProjectPRNote.ModifyUser where isnull(Type,'')='ClientInterview' and isnull(active,1)=1 and Interviewdate Between '" + start1 + "' and '" + end1 + "' group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    keyDA.ExecuteNonQuery(sql);
                }

                // A note counts if any one of the four old/new pairs differs. Under the usual NULL
                // comparison, a pair with a NULL side does not qualify on its own.
                if (remark == "" || remark.IndexOf("COLUMN32;") >= 0)
                {
                    //沟通信息编辑次数                  
                    sql = "update KeyNewDeptResultTZ set F26=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from ZPResume_M_Note inner join A01 on A01.A0188=ZPResume_M_Note.lastuser where (oldf4<>newf4 or olda0206<>newa0206 or NewA0118<>oldA0118 or NewA0122<>OldA0122) and lastDate Between '" + start1 + "' and '" + end1 + "' group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    keyDA.ExecuteNonQuery(sql);
                }

                #endregion
                #region keycustomer
                // Contracts are credited to the creator's department, by htbegin.
                if (remark == "" || remark.IndexOf("COLUMN37;") >= 0)
                {
                    //客户纠错
                    sql = "update KeyNewDeptResultTZ set F6_0=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from KeyCustomer_HT inner join A01 on A01.A0188=KeyCustomer_HT.CreUser where htbegin is not null and htbegin Between '" + start1 + "' and '" + end1 + "' group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    keyDA.ExecuteNonQuery(sql);
                }
                #endregion

                #region ZPResumeInfo_Annex_Other
                if (remark == "" || remark.IndexOf("COLUMN43;") >= 0)
                {
                    // This counts annex rows of type 3, while F56 below counts type 2. The F1
                    // block above uses type 1 of the same table.
                    sql = "update KeyNewDeptResultTZ set F55=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from ZPResumeInfo_Annex_Other inner join A01 on A01.A0188=ZPResumeInfo_Annex_Other.CreUser where isnull(Type,0)=3 and ZPResumeInfo_Annex_Other.CreDate is not null and ZPResumeInfo_Annex_Other.CreDate Between '" + start1 + "' and '" + end1 + "' group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    keyDA.ExecuteNonQuery(sql);
                }

                if (remark == "" || remark.IndexOf("COLUMN44;") >= 0)
                {
                    sql = "update KeyNewDeptResultTZ set F56=T1.F1 from KeyNewDeptResultTZ,( select count(*) F1,A01.Dept_Code from ZPResumeInfo_Annex_Other inner join A01 on A01.A0188=ZPResumeInfo_Annex_Other.CreUser where isnull(Type,0)=2 and ZPResumeInfo_Annex_Other.CreDate is not null and ZPResumeInfo_Annex_Other.CreDate Between '" + start1 + "' and '" + end1 + "' group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                    keyDA.ExecuteNonQuery(sql);
                }
                #endregion

                #region 授权分配人收入
                // F76 sums Revenue, with NULL treated as 0. It uses PayStep 0 to 5 (NULL treated
                // as 1) and the date column chosen into AssignComputeDate.
                if (remark == "" || remark.IndexOf("COLUMN45;") >= 0)
                {
                    // With this flag "1", only UserID -99 gets F76 filled. For every other user
                    // the column keeps the value the insert left.
                    if (GlobalView.GetrylytzLookFlagParam() == "1")
                    {
                        if (user.UserID == -99)
                        {
                            sql = "update KeyNewDeptResultTZ set F76=T1.F1 from KeyNewDeptResultTZ,( select sum(isnull(Revenue,0)) F1,A01.Dept_Code from KeyLYMoneyCash1 inner join A01 on A01.A0188=KeyLYMoneyCash1.A0188 where isnull(active,1)=1 and isnull(PayStep,1) in (0,1,2,3,4,5) and " + AssignComputeDate + " is not null and " + AssignComputeDate + " Between '" + start1 + "' and '" + end1 + "'  group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                            keyDA.ExecuteNonQuery(sql);
                        }
                    }
                    else
                    {
                        sql = "update KeyNewDeptResultTZ set F76=T1.F1 from KeyNewDeptResultTZ,( select sum(isnull(Revenue,0)) F1,A01.Dept_Code from KeyLYMoneyCash1 inner join A01 on A01.A0188=KeyLYMoneyCash1.A0188 where isnull(active,1)=1 and isnull(PayStep,1) in (0,1,2,3,4,5) and " + AssignComputeDate + " is not null and " + AssignComputeDate + " Between '" + start1 + "' and '" + end1 + "'  group by Dept_Code) T1 where KeyNewDeptResultTZ.Dept_Code=T1.Dept_Code and KeyNewDeptResultTZ.CreUser=" + user.UserID.ToString();
                        keyDA.ExecuteNonQuery(sql);
                    }
                }
                #endregion
            }
            catch (Exception)
            {
                // A bare throw rethrows the same exception with its original stack trace. The
                // caller sees exactly what it would without this try block.
                throw;
            }
        }
    }
}
