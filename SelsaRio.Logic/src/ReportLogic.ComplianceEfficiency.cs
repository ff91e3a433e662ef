/*
 * Builds three report tables for the current user: a resume-completeness table keyed by A0188, a
 * per-customer efficiency table and a per-A0204 efficiency table. Each method first deletes the
 * rows whose CreUser is the user's ID and inserts fresh base rows chosen by permission filters. It
 * then runs a series of UPDATE ... FROM statements, and each one sets a single F column to a count
 * grouped over the whole-day range from query.start to query.end. The base insert must run first,
 * because the updates only change rows already in the table, and rows with no matching group keep
 * their inserted values. Because every row carries the user's ID in CreUser, the results of
 * different users can sit side by side in the same tables.
 */
using System;
using System.Data;

using SelsaRio.Entity;
using SelsaRio.Entity.Query;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 报表
    /// </summary>
    public partial class ReportLogic : BaseLogic
    {
        /// <summary>
        /// 1.17简历信息完整度统计
        /// </summary>
        /// <param name="query"></param>
        private void ExeRYComplianceTJ(ReportQuery query)
        {
            // Any failure in this method is passed on to the caller, so a bad date or a failed
            // statement is reported rather than leaving a partly filled table unnoticed.
            try
            {
                LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();

                string strSQL = "";

                //取出顾问作业简历量及完成情况查看范围
                strSQL = "select isnull(paramvalue,'0') from ysysparams where paramname='RYWorkResultLookArea'";
                object objResult = da.ExecuteScalar(strSQL);
                // A missing or NULL setting is treated as "0", which sends control to the
                // data-permission branch below rather than the per-person one.
                if (Convert.IsDBNull(objResult) || objResult == null)
                {
                    objResult = "0";
                }

                // The delete and the insert that follows are joined into one batch string and sent
                // in a single ExecuteNonQuery below. The leading space before each "insert" keeps
                // the two statements apart. Only this user's rows are removed, so other users'
                // results in the same table are left alone.
                strSQL = "delete from KeyRYComplianceTZ where CreUser=" + user.UserID;
                // Only the exact value "1" selects this branch. Any other value, including the "0"
                // fallback above, uses the data-permission filter instead.
                if (objResult.ToString() == "1")      //按个人权限(有权限看到简历才统计)
                {
                    if (user.UserID == -99)   //集团级用户
                    {
                        // For the -99 user, the row whose A0188 is -99 is added even when it fails
                        // the Deleted and A0191 test.
                        strSQL = strSQL + " insert into KeyRYComplianceTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where (Deleted=0 and A0191='1') or A0188=-99";
                    }
                    else
                    {
                        strSQL = strSQL + " insert into KeyRYComplianceTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where Deleted=0 and A0191='1'";
                    }
                }
                else    //按数据权限
                {
                    //1.根据经纪权控制来实现
                    string sTableFilter = TWebUser.GetTableFilter("","A01", user.UserID);
                    // If the table filter contains one of the always-false markers "1=2" or " AND
                    // (1=0)", and the user is not -99, the user can see no other rows. In that
                    // case only the user's own A01 row is inserted.
                    if ((sTableFilter.IndexOf("1=2") > 0 || sTableFilter.IndexOf(" AND (1=0)") > 0) && user.UserID != -99)
                    {
                        strSQL = strSQL + " insert into KeyRYComplianceTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where A0188=" + user.UserID.ToString();
                    }
                    else if (GlobalView.GetKeyStatisticsCustomrParam() == "1")  //客户特殊需求
                    {
                        // Every insert in this else-branch ORs in A0188 equal to the user's ID, so
                        // the user's own row is kept even when the filter would exclude it. This
                        // branch also adds the clause from KeyStatisticsCustomrAssign to the table
                        // filter.
                        strSQL = strSQL + " insert into KeyRYComplianceTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where A0188=" + user.UserID.ToString()
                               + " or (Deleted=0 and A0191='1' and " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + sTableFilter + ")";
                    }
                    //2015-09-06 项目权限和人员权限分开
                    else if (GlobalView.GetRYTZAreaFlagParam() == "1")      //人员推送统计表按项目权限
                    {
                        // This variant accepts A0191 values of '1' or '2', where the neighbouring
                        // branches accept only '1'.
                        strSQL = strSQL + " insert into KeyRYComplianceTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where A0188=" + user.UserID.ToString()
                          + " or (Deleted=0 and (A0191='1' or A0191='2') and " + sTableFilter + ")";
                    }
                    else
                    {
                        strSQL = strSQL + " insert into KeyRYComplianceTZ (CreUser,A0188,Dept_Code,KPIType,A0148) select " + user.UserID.ToString() + ",A0188,Dept_Code,KPIType,A0148 from A01 where A0188=" + user.UserID.ToString()
                               + " or (Deleted=0 and A0191='1' and " + sTableFilter + ")";
                    }
                }

                // This statement must finish before the updates below, because each update only
                // fills columns on rows inserted here.
                da.ExecuteNonQuery(strSQL);

                string sBeginTime = "";
                string sEndTime = "";
                // Appending a time and formatting the result gives whole-day bounds: a start of
                // yyyy-MM-dd becomes that day at 00:00:00, and an end becomes that day at
                // 23:59:59, so BETWEEN includes every record on the last day. These lines run
                // after the base rows were replaced. An unparseable query.start or query.end
                // therefore makes Convert.ToDateTime throw and leaves fresh rows with no counts.
                sBeginTime = Convert.ToDateTime(query.start + " 00:00:00").ToString("yyyy-MM-dd 00:00:00");
                sEndTime = Convert.ToDateTime(query.end + " 23:59:59").ToString("yyyy-MM-dd 23:59:59");

                //基数F1
                strSQL = "update KeyRYComplianceTZ set F1=T1.F1 from KeyRYComplianceTZ,( select count(*) F1,CreUser from zpresumeinfo where isnull(active,1)=1 and rdate is not null and rdate<>'' and rdate Between '" + sBeginTime + "' and '" + sEndTime + "' group by CreUser) T1 where KeyRYComplianceTZ.A0188=T1.CreUser and KeyRYComplianceTZ.CreUser=" + user.UserID.ToString();
                // F1 is the base count: zpresumeinfo rows with active NULL or 1 and a non-empty
                // rdate inside the range, grouped by their CreUser and matched to the report row
                // whose A0188 equals it. Report rows for people with no such resumes are not
                // touched. F2 to F11 below use the same conditions plus one missing field, so each
                // of them is a subset of F1. For example, 10 resumes of which 3 lack A0118 give
                // F1=10 and F2=3.
                da.ExecuteNonQuery(strSQL);

                //统计F2
                strSQL = "update KeyRYComplianceTZ set F2=T1.F1 from KeyRYComplianceTZ,( select count(*) F1,CreUser from zpresumeinfo where (A0118 is null or A0118='' or len(A0118)<11) and isnull(active,1)=1 and rdate is not null and rdate<>'' and rdate Between '" + sBeginTime + "' and '" + sEndTime + "' group by CreUser) T1 where KeyRYComplianceTZ.A0188=T1.CreUser and KeyRYComplianceTZ.CreUser=" + user.UserID.ToString();
                // A0118 counts as missing when it is NULL, empty or shorter than 11 characters. A
                // 10-character value is therefore counted here.
                da.ExecuteNonQuery(strSQL);

                //统计F3
                strSQL = "update KeyRYComplianceTZ set F3=T1.F1 from KeyRYComplianceTZ,( select count(*) F1,CreUser from zpresumeinfo where (A0122 is null or A0122='') and isnull(active,1)=1 and rdate is not null and rdate<>'' and rdate Between '" + sBeginTime + "' and '" + sEndTime + "' group by CreUser) T1 where KeyRYComplianceTZ.A0188=T1.CreUser and KeyRYComplianceTZ.CreUser=" + user.UserID.ToString();
                // F3 counts resumes in the F1 set whose A0122 is NULL or empty.
                da.ExecuteNonQuery(strSQL);

                //统计F4
                strSQL = "update KeyRYComplianceTZ set F4=T1.F1 from KeyRYComplianceTZ,( select count(*) F1,CreUser from zpresumeinfo where (F4 is null or F4='') and isnull(active,1)=1 and rdate is not null and rdate<>'' and rdate Between '" + sBeginTime + "' and '" + sEndTime + "' group by CreUser) T1 where KeyRYComplianceTZ.A0188=T1.CreUser and KeyRYComplianceTZ.CreUser=" + user.UserID.ToString();
                // Here F4 in the inner query is the zpresumeinfo column of that name, and a resume
                // is counted when that column is NULL or empty. The outer F4 is the report column
                // being set.
                da.ExecuteNonQuery(strSQL);

                //统计F5
                strSQL = "update KeyRYComplianceTZ set F5=T1.F1 from KeyRYComplianceTZ,( select count(*) F1,CreUser from zpresumeinfo where (A0206 is null or A0206='') and isnull(active,1)=1 and rdate is not null and rdate<>'' and rdate Between '" + sBeginTime + "' and '" + sEndTime + "' group by CreUser) T1 where KeyRYComplianceTZ.A0188=T1.CreUser and KeyRYComplianceTZ.CreUser=" + user.UserID.ToString();
                // F5 counts resumes in the F1 set whose A0206 is NULL or empty.
                da.ExecuteNonQuery(strSQL);

                //统计F6
                strSQL = "update KeyRYComplianceTZ set F6=T1.F1 from KeyRYComplianceTZ,( select count(*) F1,CreUser from zpresumeinfo where (A0103 is null or A0103='') and isnull(active,1)=1 and rdate is not null and rdate<>'' and rdate Between '" + sBeginTime + "' and '" + sEndTime + "' group by CreUser) T1 where KeyRYComplianceTZ.A0188=T1.CreUser and KeyRYComplianceTZ.CreUser=" + user.UserID.ToString();
                // F6 counts resumes in the F1 set whose A0103 is NULL or empty.
                da.ExecuteNonQuery(strSQL);

                //统计F7
                strSQL = "update KeyRYComplianceTZ set F7=T1.F1 from KeyRYComplianceTZ,( select count(*) F1,CreUser from zpresumeinfo where (A0124 is null or A0124='') and isnull(active,1)=1 and rdate is not null and rdate<>'' and rdate Between '" + sBeginTime + "' and '" + sEndTime + "' group by CreUser) T1 where KeyRYComplianceTZ.A0188=T1.CreUser and KeyRYComplianceTZ.CreUser=" + user.UserID.ToString();
                // F7 counts resumes in the F1 set whose A0124 is NULL or empty.
                da.ExecuteNonQuery(strSQL);

                // Unlike the other columns, F8 tests for NULL only. An empty-string A01099 is not
                // counted.
                strSQL = "update KeyRYComplianceTZ set F8=T1.F1 from KeyRYComplianceTZ,( select count(*) F1,CreUser from zpresumeinfo where A01099 is null and isnull(active,1)=1 and rdate is not null and rdate<>'' and rdate Between '" + sBeginTime + "' and '" + sEndTime + "' group by CreUser) T1 where KeyRYComplianceTZ.A0188=T1.CreUser and KeyRYComplianceTZ.CreUser=" + user.UserID.ToString();
                da.ExecuteNonQuery(strSQL);

                // F9 counts resumes in the F1 set whose A0203 is NULL or empty.
                strSQL = "update KeyRYComplianceTZ set F9=T1.F1 from KeyRYComplianceTZ,( select count(*) F1,CreUser from zpresumeinfo where (A0203 is null or A0203='') and isnull(active,1)=1 and rdate is not null and rdate<>'' and rdate Between '" + sBeginTime + "' and '" + sEndTime + "' group by CreUser) T1 where KeyRYComplianceTZ.A0188=T1.CreUser and KeyRYComplianceTZ.CreUser=" + user.UserID.ToString();
                da.ExecuteNonQuery(strSQL);

                // F10 counts resumes in the F1 set whose A0204 is NULL or empty.
                strSQL = "update KeyRYComplianceTZ set F10=T1.F1 from KeyRYComplianceTZ,( select count(*) F1,CreUser from zpresumeinfo where (A0204 is null or A0204='') and isnull(active,1)=1 and rdate is not null and rdate<>'' and rdate Between '" + sBeginTime + "' and '" + sEndTime + "' group by CreUser) T1 where KeyRYComplianceTZ.A0188=T1.CreUser and KeyRYComplianceTZ.CreUser=" + user.UserID.ToString();
                da.ExecuteNonQuery(strSQL);

                // F11 counts resumes in the F1 set whose A0112 is NULL or empty. This is the last
                // fill step for this table.
                strSQL = "update KeyRYComplianceTZ set F11=T1.F1 from KeyRYComplianceTZ,( select count(*) F1,CreUser from zpresumeinfo where (A0112 is null or A0112='') and isnull(active,1)=1 and rdate is not null and rdate<>'' and rdate Between '" + sBeginTime + "' and '" + sEndTime + "' group by CreUser) T1 where KeyRYComplianceTZ.A0188=T1.CreUser and KeyRYComplianceTZ.CreUser=" + user.UserID.ToString();
                da.ExecuteNonQuery(strSQL);
            }
            catch (Exception)
            {
                // A bare throw passes the exception on with its original stack trace intact.
                throw;
            }
        }//1.17简历信息完整度统计

        /// <summary>
        /// 1.18顾问效率统计表
        /// </summary>
        /// <param name="query"></param>
        private void ExeCustomerEfficiencyTJ(ReportQuery query)
        {
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();

            string strSQL = "";

            //补充常规填充PCreateTime空数据
            strSQL = "update Keyproject set LastUpdateDate=PCreateTime where LastUpdateDate is null";
            // This update runs across all Keyproject rows, not just this user's data. It gives
            // every project that was never updated a LastUpdateDate equal to PCreateTime, so such
            // projects still match the LastUpdateDate range used below.
            da.ExecuteNonQuery(strSQL);

            string sBeginTime = "";
            string sEndTime = "";
            // Unlike the resume report, the dates here are parsed before anything is deleted. A
            // bad start or end date therefore throws while the previous table contents are still
            // in place.
            sBeginTime = Convert.ToDateTime(query.start + " 00:00:00").ToString("yyyy-MM-dd 00:00:00");
            sEndTime = Convert.ToDateTime(query.end + " 23:59:59").ToString("yyyy-MM-dd 23:59:59");

            int iCustomerId = query.customerid;
            // A nonzero customerid limits the table to that one KeyCustomer row. Zero builds one
            // row for each distinct PCustomer of the projects updated in the range.
            if (iCustomerId != 0)
            {
                strSQL = "delete from KeyCustomerEfficiencyTZ where CreUser=" + user.UserID;
                // If no KeyCustomer has this id, no row is inserted, and all the updates below
                // then change nothing.
                strSQL = strSQL + " insert into KeyCustomerEfficiencyTZ (CreUser,CustomerID)  select " + user.UserID.ToString() + ",ID from KeyCustomer where id=" + query.customerid.ToString();


                //去除不纳入权限范围的数据  将该权限放到公司资料权限里
                string sCustomerSQL = "select id from KeyCustomer where (isnull(FolderID,'')<>'-1' or CustomerType is not null)  ";
                // A NULL CustomerType is read as 0 here, so customers with no type stay in the
                // list. Only type 4 is removed by this clause.
                sCustomerSQL += " and (isnull(KeyCustomer.CustomerType,0)<>4) ";
                string sAssign = "";
                sAssign = GlobalCompany.GetCustomerAssign(user.UserID);
                // An empty assignment is replaced by "1=1" so that the parenthesised clause is
                // still valid SQL and adds no restriction.
                if (sAssign.Trim() == "")
                {
                    sAssign = "1=1";
                }
                sCustomerSQL = sCustomerSQL + " and (" + sAssign + ") ";
                // This is appended to the insert's own WHERE clause, so the chosen customer is
                // kept only if it passes the permission subquery.
                strSQL += " and ID in (" + sCustomerSQL + ")";
            }
            else
            {
                strSQL = "delete from KeyCustomerEfficiencyTZ where CreUser=" + user.UserID;
                // DISTINCT leaves one row per customer, however many of its projects fall in the
                // range.
                strSQL = strSQL + " insert into KeyCustomerEfficiencyTZ (CreUser,CustomerID)  select distinct " + user.UserID.ToString() + ", PCustomer from KeyProject where LastUpdateDate between '" + sBeginTime + "' and '" + sEndTime + "' ";

                //去除不纳入权限范围的数据  将该权限放到公司资料权限里
                string sCustomerSQL = "select id from KeyCustomer where (isnull(FolderID,'')<>'-1' or CustomerType is not null)  ";
                sCustomerSQL += " and (isnull(KeyCustomer.CustomerType,0)<>4) ";
                string sAssign = "";
                sAssign = GlobalCompany.GetCustomerAssign(user.UserID);
                if (sAssign.Trim() == "")
                {
                    sAssign = "1=1";
                }
                sCustomerSQL = sCustomerSQL + " and (" + sAssign + ") ";
                // The permission subquery limits which PCustomer values become rows. The counts
                // below are matched to those rows by customer ID.
                strSQL += " and PCustomer in (" + sCustomerSQL + ")";
            }

            // This sends the delete and the insert as one batch. It must run before the count
            // updates, because they only change rows that exist.
            da.ExecuteNonQuery(strSQL);

            //锁定 F2 推送
            strSQL = "update KeyCustomerEfficiencyTZ set F2=T1.F1 from KeyCustomerEfficiencyTZ,( select count(*) F1,PCustomer from KeyPR_Recommend inner join KeyProject on KeyProject.ID=KeyPR_Recommend.PID where RDate Between '" + sBeginTime + "' and '" + sEndTime + "' group by PCustomer) T1 where KeyCustomerEfficiencyTZ.CustomerID=T1.PCustomer and KeyCustomerEfficiencyTZ.CreUser=" + user.UserID.ToString();
            // F2 counts KeyPR_Recommend rows with RDate in the range, grouped by the PCustomer of
            // their project. F1 is not set in this method.
            da.ExecuteNonQuery(strSQL);

            // Both F3 variants count active first-round ClientInterview notes dated in the range;
            // a NULL Interviewround reads as 0 and is not counted. With the flag set to "1", notes
            // whose InterviewStatus is 'not present' are also excluded, while a NULL status is
            // kept because it reads as ''.
            if (GlobalView.GetRYTJF14FlagParam() == "1")    //增加没到面不算客户面的条件
            {
                strSQL = "update KeyCustomerEfficiencyTZ set F3=T1.F1 from KeyCustomerEfficiencyTZ,( select count(*) F1,PCustomer from KeyProjectPRNote inner join KeyProject on KeyProject.ID=KeyProjectPRNote.PID where KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.Interviewround,0)=1 and isnull(KeyProjectPRNote.active,1)=1 and isnull(KeyProjectPRNote.InterviewStatus,'')<>'not present' and (KeyProjectPRNote.Interviewdate Between '" + sBeginTime + "' and '" + sEndTime + "') group by PCustomer) T1 where KeyCustomerEfficiencyTZ.CustomerID=T1.PCustomer and KeyCustomerEfficiencyTZ.CreUser=" + user.UserID.ToString();
                da.ExecuteNonQuery(strSQL);
            }
            else
            {
                strSQL = "update KeyCustomerEfficiencyTZ set F3=T1.F1 from KeyCustomerEfficiencyTZ,( select count(*) F1,PCustomer from KeyProjectPRNote inner join KeyProject on KeyProject.ID=KeyProjectPRNote.PID where KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.Interviewround,0)=1 and isnull(KeyProjectPRNote.active,1)=1 and (KeyProjectPRNote.Interviewdate Between '" + sBeginTime + "' and '" + sEndTime + "') group by PCustomer) T1 where KeyCustomerEfficiencyTZ.CustomerID=T1.PCustomer and KeyCustomerEfficiencyTZ.CreUser=" + user.UserID.ToString();
                da.ExecuteNonQuery(strSQL);
            }

            // F4 selects KeyProject_LY rows by LYDate and a fixed list of six LYStatus codes,
            // grouped by the PCustomer of the project.
            strSQL = "update KeyCustomerEfficiencyTZ set F4=T1.F1 from KeyCustomerEfficiencyTZ,( select count(*) F1,PCustomer from KeyProject_LY inner join KeyProject on KeyProject.ID=KeyProject_LY.PID where LYDate Between '" + sBeginTime + "' and '" + sEndTime + "' and LYStatus in ('68','7','74','77','78','79') group by PCustomer) T1 where KeyCustomerEfficiencyTZ.CustomerID=T1.PCustomer and KeyCustomerEfficiencyTZ.CreUser=" + user.UserID.ToString();
            da.ExecuteNonQuery(strSQL);

            // F5 selects rows by WorkDate2 rather than LYDate, with the same status list minus
            // '68'.
            strSQL = "update KeyCustomerEfficiencyTZ set F5=T1.F1 from KeyCustomerEfficiencyTZ,( select count(*) F1,PCustomer from KeyProject_LY inner join KeyProject on KeyProject.ID=KeyProject_LY.PID where WorkDate2 Between '" + sBeginTime + "' and '" + sEndTime + "' and LYStatus in ('7','74','77','78','79')  group by PCustomer) T1 where KeyCustomerEfficiencyTZ.CustomerID=T1.PCustomer and KeyCustomerEfficiencyTZ.CreUser=" + user.UserID.ToString();
           
            da.ExecuteNonQuery(strSQL);

            // F6 keeps only status '78' from F5's list, using the same WorkDate2 range. For the
            // same customer, F6 is therefore never larger than F5.
            strSQL = "update KeyCustomerEfficiencyTZ set F6=T1.F1 from KeyCustomerEfficiencyTZ,( select count(*) F1,PCustomer from KeyProject_LY inner join KeyProject on KeyProject.ID=KeyProject_LY.PID where WorkDate2 Between '" + sBeginTime + "' and '" + sEndTime + "' and LYStatus in ('78')  group by PCustomer) T1 where KeyCustomerEfficiencyTZ.CustomerID=T1.PCustomer and KeyCustomerEfficiencyTZ.CreUser=" + user.UserID.ToString();
            da.ExecuteNonQuery(strSQL);

            // F7 counts rows of the join between KeyCusHT_Pay and KeyProject_LY on both PID and
            // ResumeID, with MoneyTime in the range. The rows are grouped by the payment's own
            // CustomerID rather than by the project's PCustomer. A payment that matches two
            // KeyProject_LY rows with the same PID and ResumeID adds 2.
            strSQL = "update KeyCustomerEfficiencyTZ set F7=T1.F1 from KeyCustomerEfficiencyTZ,( select KeyCusHT_Pay.CustomerID,count(1) F1  from  KeyCusHT_Pay inner join KeyProject_LY on  KeyCusHT_Pay.PID=KeyProject_LY.PID and KeyCusHT_Pay.ResumeID=KeyProject_LY.ResumeID  where KeyCusHT_Pay.MoneyTime between '" + sBeginTime + "' and '" + sEndTime + "' group by KeyCusHT_Pay.CustomerID ) T1 where KeyCustomerEfficiencyTZ.CustomerID=T1.CustomerID and KeyCustomerEfficiencyTZ.CreUser=" + user.UserID.ToString();
            da.ExecuteNonQuery(strSQL);
        }//1.18顾问效率统计表

        /// <summary>
        /// 1.18职能部门效率统计表
        /// </summary>
        /// <param name="query"></param>
        private void ExeFunctionEfficiencyTJ(ReportQuery query)
        {
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();

            string strSQL = "";

            //补充常规填充PCreateTime空数据
            strSQL = "update Keyproject set LastUpdateDate=PCreateTime where LastUpdateDate is null";
            // This is the same LastUpdateDate backfill as in the customer report. It lets projects
            // that were never updated match the range used for the base rows below.
            da.ExecuteNonQuery(strSQL);

            string sBeginTime = "";
            string sEndTime = "";
            sBeginTime = Convert.ToDateTime(query.start + " 00:00:00").ToString("yyyy-MM-dd 00:00:00");
            sEndTime = Convert.ToDateTime(query.end + " 23:59:59").ToString("yyyy-MM-dd 23:59:59");

            strSQL = "delete from KeyFunctionEfficiencyTZ where CreUser=" + user.UserID;
            // One row is created per distinct A0204 of projects updated in the range. Only
            // projects whose PCustomer passes the customer permission subquery built next are
            // considered.
            strSQL = strSQL + " insert into KeyFunctionEfficiencyTZ (CreUser,FunctionID)  select distinct " + user.UserID.ToString() + ", A0204 from KeyProject where LastUpdateDate between '" + sBeginTime + "' and '" + sEndTime + "' ";

            //去除不纳入权限范围的数据  将该权限放到公司资料权限里
            string sCustomerSQL = "select id from KeyCustomer where (isnull(FolderID,'')<>'-1' or CustomerType is not null)  ";
            sCustomerSQL += " and (isnull(KeyCustomer.CustomerType,0)<>4) ";
            string sAssign = "";
            sAssign = GlobalCompany.GetCustomerAssign(user.UserID);
            // An empty assignment becomes "1=1" so the added clause stays valid SQL and filters
            // nothing.
            if (sAssign.Trim() == "")
            {
                sAssign = "1=1";
            }
            sCustomerSQL = sCustomerSQL + " and (" + sAssign + ") ";
            strSQL += " and PCustomer in (" + sCustomerSQL + ")";

            // This runs the delete and insert batch before any counts are filled. The updates
            // below only reach the A0204 rows it creates.
            da.ExecuteNonQuery(strSQL);

            strSQL = "update KeyFunctionEfficiencyTZ set F1=T1.F1 from KeyFunctionEfficiencyTZ,( select count(*) F1,KeyProject.A0204 from KeyProjectResume inner join KeyProject on KeyProject.ID=KeyProjectResume.PID where LastDate Between '" + sBeginTime + "' and '" + sEndTime + "' group by KeyProject.A0204) T1 where KeyFunctionEfficiencyTZ.FunctionID=T1.A0204 and KeyFunctionEfficiencyTZ.CreUser=" + user.UserID.ToString();
            // Unlike the customer report, F1 is filled here. It counts KeyProjectResume rows with
            // LastDate in the range, grouped by the A0204 of their project.
            da.ExecuteNonQuery(strSQL);

            //锁定 F2 推送
            strSQL = "update KeyFunctionEfficiencyTZ set F2=T1.F1 from KeyFunctionEfficiencyTZ,( select count(*) F1,KeyProject.A0204 from KeyPR_Recommend inner join KeyProject on KeyProject.ID=KeyPR_Recommend.PID where RDate Between '" + sBeginTime + "' and '" + sEndTime + "' group by KeyProject.A0204) T1 where KeyFunctionEfficiencyTZ.FunctionID=T1.A0204 and KeyFunctionEfficiencyTZ.CreUser=" + user.UserID.ToString();
            // F2 counts recommendations with RDate in the range, grouped by the A0204 of the
            // project.
            da.ExecuteNonQuery(strSQL);

            // This is the same optional 'not present' exclusion as in the customer report, with
            // counts grouped by A0204 instead of customer.
            if (GlobalView.GetRYTJF14FlagParam() == "1")
            {
                strSQL = "update KeyFunctionEfficiencyTZ set F3=T1.F1 from KeyFunctionEfficiencyTZ,( select count(*) F1,KeyProject.A0204 from KeyProjectPRNote inner join KeyProject on KeyProject.ID=KeyProjectPRNote.PID where KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.Interviewround,0)=1 and isnull(KeyProjectPRNote.active,1)=1 and isnull(KeyProjectPRNote.InterviewStatus,'')<>'not present' and (KeyProjectPRNote.Interviewdate Between '" + sBeginTime + "' and '" + sEndTime + "') group by KeyProject.A0204) T1 where KeyFunctionEfficiencyTZ.FunctionID=T1.A0204 and KeyFunctionEfficiencyTZ.CreUser=" + user.UserID.ToString();
                da.ExecuteNonQuery(strSQL);
            }
            else
            {
                strSQL = "update KeyFunctionEfficiencyTZ set F3=T1.F1 from KeyFunctionEfficiencyTZ,( select count(*) F1,KeyProject.A0204 from KeyProjectPRNote inner join KeyProject on KeyProject.ID=KeyProjectPRNote.PID where KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.Interviewround,0)=1 and isnull(KeyProjectPRNote.active,1)=1 and (KeyProjectPRNote.Interviewdate Between '" + sBeginTime + "' and '" + sEndTime + "') group by KeyProject.A0204) T1 where KeyFunctionEfficiencyTZ.FunctionID=T1.A0204 and KeyFunctionEfficiencyTZ.CreUser=" + user.UserID.ToString();
                da.ExecuteNonQuery(strSQL);
            }

            // F4, F5 and F6 use the same status lists and date columns as the customer report,
            // with counts grouped by the A0204 of the project.
            strSQL = "update KeyFunctionEfficiencyTZ set F4=T1.F1 from KeyFunctionEfficiencyTZ,( select count(*) F1,KeyProject.A0204 from KeyProject_LY inner join KeyProject on KeyProject.ID=KeyProject_LY.PID where LYDate Between '" + sBeginTime + "' and '" + sEndTime + "' and LYStatus in ('68','7','74','77','78','79') group by KeyProject.A0204) T1 where KeyFunctionEfficiencyTZ.FunctionID=T1.A0204 and KeyFunctionEfficiencyTZ.CreUser=" + user.UserID.ToString();
            da.ExecuteNonQuery(strSQL);

            strSQL = "update KeyFunctionEfficiencyTZ set F5=T1.F1 from KeyFunctionEfficiencyTZ,( select count(*) F1,KeyProject.A0204 from KeyProject_LY inner join KeyProject on KeyProject.ID=KeyProject_LY.PID where WorkDate2 Between '" + sBeginTime + "' and '" + sEndTime + "' and LYStatus in ('7','74','77','78','79')  group by KeyProject.A0204) T1 where KeyFunctionEfficiencyTZ.FunctionID=T1.A0204 and KeyFunctionEfficiencyTZ.CreUser=" + user.UserID.ToString();
            da.ExecuteNonQuery(strSQL);

            strSQL = "update KeyFunctionEfficiencyTZ set F6=T1.F1 from KeyFunctionEfficiencyTZ,( select count(*) F1,KeyProject.A0204 from KeyProject_LY inner join KeyProject on KeyProject.ID=KeyProject_LY.PID where WorkDate2 Between '" + sBeginTime + "' and '" + sEndTime + "' and LYStatus in ('78')  group by KeyProject.A0204) T1 where KeyFunctionEfficiencyTZ.FunctionID=T1.A0204 and KeyFunctionEfficiencyTZ.CreUser=" + user.UserID.ToString();
            da.ExecuteNonQuery(strSQL);

            // Unlike the customer report's F7, payments here are joined straight to KeyProject by
            // PID, with no KeyProject_LY join. Each payment with MoneyTime in the range counts
            // once under its project's A0204.
            strSQL = "update KeyFunctionEfficiencyTZ set F7=T1.F1 from KeyFunctionEfficiencyTZ,( select KeyProject.A0204,count(1) F1  from  KeyCusHT_Pay inner join KeyProject on KeyCusHT_Pay.PID=KeyProject.ID where KeyCusHT_Pay.MoneyTime between '" + sBeginTime + "' and '" + sEndTime + "' group by KeyProject.A0204 ) T1 where KeyFunctionEfficiencyTZ.FunctionID=T1.A0204 and KeyFunctionEfficiencyTZ.CreUser=" + user.UserID.ToString();
            da.ExecuteNonQuery(strSQL);
        }//1.18职能部门效率统计表  
    }
}
