/*
 * Builds two per-user report work tables by running a chain of SQL statements through TDataAccess.
 * ExeRYLYTJ fills KeyRYLYTZ with one row per staff member (A0188), and ExeCustomerLYTJ fills
 * KeyCustomerLYTZ with one row per customer. Each method first deletes the rows stored under the
 * current user's ID in CreUser, then inserts the rows to report on, then runs updates that fill
 * columns F1 onward from keyproject_ly, KeyLYMoneyCash1 and KeyKPIMoney1 over the query's
 * start–end range. The updates must keep their order, because later columns such as F5, F6, F8 and
 * F11 are computed from columns filled before them.
 */
using System;
using System.Linq;
using System.Data;
using SelsaRio.Entity;
using SelsaRio.Entity.Query;
using LsDataAccess;
using System.Web;
using System.Data.SqlClient;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    public partial class ReportLogic : BaseLogic
    {
        /// <summary>
        /// Fills KeyRYLYTZ for the current user with signed counts, collected amounts, yearly plan
        /// figures and achievement rates per staff member. query.start must begin with a four-digit
        /// year, and both start and end must parse as dates, or int.Parse or Convert.ToDateTime
        /// throws partway through.
        /// </summary>
        private void ExeRYLYTJ(ReportQuery query)
        {
            try
            {
                TDataAccess DataAccess = new TDataAccess();

                string sql = "";

                // In January, carries staff into the new year's KeyKPIMoney1. Every A0188 that had
                // a nonzero YearTotalR in year N-1 and has no row for year N gets a new row with
                // only A0188 and YearID set. Staff who already have a year-N row are skipped, so a
                // rerun adds no duplicates.
                if (System.DateTime.Now.Month == 1)
                {
                    sql = "insert into KeyKPIMoney1 (A0188,YearID)  select A0188," + Convert.ToString(System.DateTime.Now.Year) + " from KeyKPIMoney1 where yearid=" + Convert.ToString(System.DateTime.Now.Year - 1) + " and isnull(YearTotalR,0)<>0 and a0188 not in " +
                                   " (select a0188 from KeyKPIMoney1 where yearid=" + Convert.ToString(System.DateTime.Now.Year) + ") ";
                    DataAccess.ExecuteNonQuery(sql);
                }

                sql = "select isnull(paramvalue,'0') from ysysparams where paramname='RYLYTZResultLookArea'";
                object param = DataAccess.ExecuteScalar(sql);
                // The scalar is null when no parameter row exists and DBNull when the stored value
                // is null, so both cases fall back to "0".
                if (Convert.IsDBNull(param) || param == null)
                {
                    param = "0";
                }
                // The delete starts a batch. The branches below append their insert so both run in
                // the single ExecuteNonQuery further down, except the default branch, which
                // rebuilds sql.
                sql = "delete from KeyRYLYTZ where CreUser=" + user.UserID.ToString();
                // A value of "1" lists every A01 row with Deleted=0 and A0191='1', plus the
                // A0188=-99 row, without applying the user's table filter.
                if (param.ToString() == "1") //全部人员
                {
                    sql = sql + " insert into KeyRYLYTZ (CreUser,A0188,Dept_Code) select " + user.UserID.ToString() + ",A0188,Dept_Code from A01 where A0188=-99 or (Deleted=0 and A0191='1') ";
                }                
                else
                {
                    // GetTableFilter returns a where-clause fragment for A01. It is spliced
                    // straight into the SQL built below.
                    string TableFilter = TWebUser.GetTableFilter("", "A01", user.UserID);

                    // A filter containing "1=2" or " AND (1=0)" means the user can see no other
                    // staff, so only the user's own row is inserted. User -99 is exempt from this
                    // check.
                    if ((TableFilter.IndexOf("1=2") > 0  || TableFilter.IndexOf(" AND (1=0)")>0) && user.UserID != -99)
                    {
                        sql = sql + " insert into KeyRYLYTZ (CreUser,A0188,Dept_Code) select " + user.UserID.ToString() + ",A0188,Dept_Code from A01 where A0188=" + user.UserID.ToString();
                    }
                    else if (GlobalView.GetKeyStatisticsCustomrParam() == "1")
                    {
                        // Lists the user's own row plus active staff that pass both the
                        // customer-assignment condition and the table filter.
                        sql = sql + " insert into KeyRYLYTZ (CreUser,A0188,Dept_Code) select " + user.UserID.ToString() + ",A0188,Dept_Code from A01 where A0188=" + user.UserID.ToString() +
                        " or (Deleted=0 and A0191='1' and " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + TableFilter + ")";
                    }
                    else
                    {
                        //默认显示操作者拥有员工查看权限的所有业务员 
                        sql = "delete from KeyRYLYTZ where CreUser=" + user.UserID.ToString();
                        // The default branch runs the delete on its own, because sql is then
                        // replaced by a standalone insert built from KeyKPIMoney1 that later steps
                        // extend with extra where clauses.
                        DataAccess.ExecuteNonQuery(sql);

                        // str1 names the KPI column that keeps a staff member listed, even when
                        // A0191 is not '1', as long as that column is nonzero for the year.
                        string str1 = "YearTotalR";
                        if (GlobalView.GetYearTotalRFlagParam() == "1")
                        {
                            str1 = "YearTotal";
                        }
                        // The year comes from the first four characters of query.start, so a start
                        // written as yyyy-MM-dd selects KPI rows for that yyyy.
                        sql = "insert into KeyRYLYTZ (CreUser,A0188,Dept_Code) select " + user.UserID.ToString() +
                        ",KeyKPIMoney1.A0188,A01.Dept_Code from KeyKPIMoney1 inner join A01 on KeyKPIMoney1.A0188=A01.A0188 where (A01.A0191='1' or isnull(" + str1 + ",0)<>0) and YearID=" + int.Parse(query.start.Substring(0, 4)).ToString();

                        //业绩目标按业绩考核达成标准核算-2013.04.13
                        if (GlobalView.GetYearTotalRFlagParam() == "1")
                        {
                            // With the flag set, this replaces the statement above, so a staff
                            // member stays listed when either YearTotalR or YearTotal is nonzero.
                            sql = "insert into KeyRYLYTZ (CreUser,A0188,Dept_Code) select " + user.UserID.ToString() +
                            ",KeyKPIMoney1.A0188,A01.Dept_Code from KeyKPIMoney1 inner join A01 on KeyKPIMoney1.A0188=A01.A0188 where (A01.A0191='1' or isnull(YearTotalR,0)<>0 or isnull(YearTotal,0)<>0) and YearID=" + int.Parse(query.start.Substring(0, 4)).ToString();
                        }

                        // For users other than -99, the list is narrowed to the user's own row
                        // plus staff that pass the table filter and the customer-assignment
                        // condition. A filter containing "1=2" narrows it to the user's own row
                        // only.
                        if (GlobalView.GetKeyStatisticsCustomrParam() == "1" && user.UserID != -99)
                        {
                            if (user.UserID != -99)
                            {
                                if (TableFilter.IndexOf("1=2") > 0)
                                {
                                    sql = sql + " and KeyKPIMoney1.A0188=" + user.UserID.ToString();
                                }
                                else
                                {
                                    sql = sql + " and (KeyKPIMoney1.A0188=" + user.UserID.ToString() + " or (KeyKPIMoney1.A0188 in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + " and " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + ")) ) ";
                                }
                            }
                        }
                        else
                        {
                            // Without the customer-statistics parameter, users other than -99 are
                            // narrowed by the table filter alone. User -99 gets every KPI staff
                            // member for the year.
                            if (user.UserID != -99)
                            {
                                if (TableFilter.IndexOf("1=2") > 0)
                                {
                                    sql = sql + " and KeyKPIMoney1.A0188=" + user.UserID.ToString();
                                }
                                else
                                {
                                    sql = sql + " and (KeyKPIMoney1.A0188=" + user.UserID.ToString() + " or (KeyKPIMoney1.A0188 in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ) ";
                                }
                            }
                        }
                    }
                }

                // Runs whichever delete/insert statement the branches above produced.
                DataAccess.ExecuteNonQuery(sql);

                // The global parameter picks the date column for the money sums. Any value other
                // than 1 to 5 keeps AllotDate.
                string strFieldName = "AllotDate";
                if (GlobalView.GetAssignComputeDateFlagParam() == "1")
                {
                    strFieldName = "OfferDate";
                }
                else if (GlobalView.GetAssignComputeDateFlagParam() == "2")
                {
                    strFieldName = "WorkDate";
                }
                else if (GlobalView.GetAssignComputeDateFlagParam() == "3")
                {
                    strFieldName = "PayStep2Date";
                }
                else if (GlobalView.GetAssignComputeDateFlagParam() == "4")
                {
                    strFieldName = "onboardDate";
                }
                else if (GlobalView.GetAssignComputeDateFlagParam() == "5")
                {
                    strFieldName = "PayStep3Date";
                }

                // A non-empty timeType label overrides the parameter. A label that matches none of
                // these keeps the parameter's choice. strFieldName is used only when timeType is
                // non-empty.
                if (query.timeType != null && query.timeType != "")
                {
                    if (query.timeType == "按业绩分配日期")
                    {
                        strFieldName = "AllotDate";
                    }
                    else if (query.timeType == "按Offer确定日期")
                    {
                        strFieldName = "OfferDate";
                    }
                    else if (query.timeType == "按预计上班日期")
                    {
                        strFieldName = "WorkDate";
                    }
                    else if (query.timeType == "按开票日期")
                    {
                        strFieldName = "PayStep2Date";
                    }
                    else if (query.timeType == "按实际上班日期")
                    {
                        strFieldName = "onboardDate";
                    }
                    else if (query.timeType == "按发票收到款日期")
                    {
                        strFieldName = "PayStep3Date";
                    }
                }

                string StartTime = "";
                string EndTime = "";
                // The start is set to midnight and the end to 23:59:59, so Between covers the
                // whole end day. Input that cannot be parsed throws a FormatException.
                StartTime = Convert.ToDateTime(query.start + " 00:00:00").ToString("yyyy-MM-dd 00:00:00");
                EndTime = Convert.ToDateTime(query.end + " 23:59:59").ToString("yyyy-MM-dd 23:59:59");

                //签约客户数
                sql = "update KeyRYLYTZ set F1=T1.F1 from KeyRYLYTZ,( select count(*) F1,LastUser from keyproject_ly where LYStatus in ('68','7','77','78','74','79') and LYDate is not null" +
                             " and LYDate Between '" + StartTime + "' and '" + EndTime + "' group by LastUser) T1 where KeyRYLYTZ.A0188=T1.LastUser and KeyRYLYTZ.CreUser=" + user.UserID.ToString();
                // F1 counts keyproject_ly rows with the listed LYStatus values and an LYDate in
                // range, grouped by LastUser and matched to A0188. Staff with no match keep F1
                // null, because the update only touches joined rows.
                DataAccess.ExecuteNonQuery(sql);

                //回款金额
                if (query.timeType != null && query.timeType != "")
                {
                    //已交付币款
                    sql = "update KeyRYLYTZ set F2=T1.F1 from KeyRYLYTZ,( select sum(isnull(Revenue,0)) F1,A0188 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,0) in (0,1) and " + strFieldName +
                            " is not null and " + strFieldName + " Between '" + StartTime + "' and '" + EndTime + "'  group by A0188) T1 where KeyRYLYTZ.A0188=T1.A0188 and KeyRYLYTZ.CreUser=" + user.UserID.ToString();
                    // F2 sums Revenue for PayStep 0 or 1, with a null PayStep counted as 0. F3
                    // sums PayStep 2, where a null PayStep is read as 1 and so excluded. F4 sums
                    // PayStep 3, 4 or 5. All three filter on the single date column chosen above.
                    DataAccess.ExecuteNonQuery(sql);

                    //已开票金额
                    sql = "update KeyRYLYTZ set F3=T1.F1 from KeyRYLYTZ,( select sum(isnull(Revenue,0)) F1,A0188 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,1)=2 and " + strFieldName +
                            " is not null and " + strFieldName + " Between '" + StartTime + "' and '" + EndTime + "'  group by A0188) T1 where KeyRYLYTZ.A0188=T1.A0188 and KeyRYLYTZ.CreUser=" + user.UserID.ToString();
                    DataAccess.ExecuteNonQuery(sql);

                    //发票收到款金额
                    sql = "update KeyRYLYTZ set F4=T1.F1 from KeyRYLYTZ,( select sum(isnull(Revenue,0)) F1,A0188 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,1) in (3,4,5) and " + strFieldName +
                               " is not null and " + strFieldName + " Between '" + StartTime + "' and '" + EndTime + "'  group by A0188) T1 where KeyRYLYTZ.A0188=T1.A0188 and KeyRYLYTZ.CreUser=" + user.UserID.ToString();
                    DataAccess.ExecuteNonQuery(sql);

                    //合计
                    sql = "update KeyRYLYTZ set F5=isnull(F2,0)+isnull(F3,0)+isnull(F4,0)  where KeyRYLYTZ.CreUser=" + user.UserID.ToString();
                    // Nulls count as zero, so F2 null, F3 100 and F4 50 give F5 = 150.
                    DataAccess.ExecuteNonQuery(sql);
                }
                else
                {
                    //已交付币款
                    sql = "update KeyRYLYTZ set F2=T1.F1 from KeyRYLYTZ,( select sum(isnull(Revenue,0)) F1,A0188 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,0) in (0,1) and AllotDate is not null and AllotDate Between '" + StartTime + "' and '" + EndTime +
                            "'  group by A0188) T1 where KeyRYLYTZ.A0188=T1.A0188 and KeyRYLYTZ.CreUser=" + user.UserID.ToString() + "";
                    // Without a timeType, each amount uses its own date column: AllotDate for F2,
                    // PayStep2Date for F3 and PayStep3Date for F4.
                    DataAccess.ExecuteNonQuery(sql);

                    //已开票金额
                    sql = "update KeyRYLYTZ set F3=T1.F1 from KeyRYLYTZ,( select sum(isnull(Revenue,0)) F1,A0188 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,1)=2 and PayStep2Date is not null and PayStep2Date Between '" + StartTime + "' and '" + EndTime +
                            "'  group by A0188) T1 where KeyRYLYTZ.A0188=T1.A0188 and KeyRYLYTZ.CreUser=" + user.UserID.ToString() + "";
                    DataAccess.ExecuteNonQuery(sql);

                    //发票收到款金额
                    sql = "update KeyRYLYTZ set F4=T1.F1 from KeyRYLYTZ,( select sum(isnull(Revenue,0)) F1,A0188 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,1) in (3,4,5) and PayStep3Date is not null and PayStep3Date Between '" + StartTime + "' and '" + EndTime +
                            "'  group by A0188) T1 where KeyRYLYTZ.A0188=T1.A0188 and KeyRYLYTZ.CreUser=" + user.UserID.ToString() + "";
                    DataAccess.ExecuteNonQuery(sql);

                    //合计
                    sql = "update KeyRYLYTZ set F5=isnull(F2,0)+isnull(F3,0)+isnull(F4,0) where KeyRYLYTZ.CreUser=" + user.UserID.ToString();
                    DataAccess.ExecuteNonQuery(sql);
                }

                //回款率
                sql = "update KeyRYLYTZ set F6=isnull(F5,0)/isnull(F1,0) where isnull(F1,0)<>0";
                // Amount per signed project. For example, F5 300 and F1 3 give 100. Rows where F1
                // is 0 or null are skipped and keep F6 null, which avoids dividing by zero.
                DataAccess.ExecuteNonQuery(sql);

                //年度计划回款额
                sql = "update KeyRYLYTZ set F7=t2.YearTotal from KeyKPIMoney1 t2 where t2.A0188=KeyRYLYTZ.A0188 and t2.YearID=" + Convert.ToDateTime(query.start).Year.ToString() + " and KeyRYLYTZ.CreUser=" + user.UserID.ToString();
                // F7 takes YearTotal from KeyKPIMoney1 for the year of query.start. Staff without
                // a KPI row for that year keep F7 unchanged.
                DataAccess.ExecuteNonQuery(sql);

                //年度回款目标达成率
                sql = "update KeyRYLYTZ set F8=F5/F7*100 where isnull(F7,0)<>0";
                // Percentage of plan. For example, F5 250 and F7 1000 give 25. A null F5 leaves F8
                // null.
                DataAccess.ExecuteNonQuery(sql);

                //已签约合同额
                sql = "update KeyRYLYTZ set F10=T1.F1 from KeyRYLYTZ,( select sum(isnull(projectmoney,0)) F1,LastUser from keyproject_ly where LYStatus in ('68','7','77','78','74','79') and LYDate is not null" + 
                        " and LYDate Between '" + StartTime + "' and '" + EndTime + "' group by LastUser) T1 where KeyRYLYTZ.A0188=T1.LastUser and KeyRYLYTZ.CreUser=" + user.UserID.ToString();
                // F10 sums projectmoney over the same signed projects that F1 counts.
                DataAccess.ExecuteNonQuery(sql);

                //已签约目标达成率
                sql = "update KeyRYLYTZ set F11=F10/F7*100 where isnull(F7,0)<>0";
                // Signed amount as a percentage of plan. For example, F10 500 and F7 1000 give 50.
                DataAccess.ExecuteNonQuery(sql);

                //年度实际回款额（历史年未开票）
                sql = "update KeyRYLYTZ set F12=(isnull(F3,0)+isnull(F4,0))/F7*100 where isnull(F7,0)<>0";  //已开票
                // Invoiced plus received as a percentage of plan. For example, F3 200, F4 100 and
                // F7 1000 give 30.
                DataAccess.ExecuteNonQuery(sql);

                sql = "update KeyRYLYTZ set F13=isnull(F3,0)+isnull(F4,0)";
                // F13 holds the raw invoiced-plus-received amount. For example, F3 null and F4 250
                // give 250.
                DataAccess.ExecuteNonQuery(sql);
            }
            catch (Exception er)
            {
                // throw; rethrows with the original stack trace. No transaction is opened here, so
                // statements that ran before the failure stay applied.
                throw;
            }            
        }

        /// <summary>
        /// Fills KeyCustomerLYTZ for the current user with per-customer signed counts, collected
        /// amounts and signed contract amounts over the query's date range. It uses the same
        /// date-parsing rules as the staff report.
        /// </summary>
        private void ExeCustomerLYTJ(ReportQuery query)
        {
            try
            {
                TDataAccess DataAccess = new TDataAccess();

                string sql = "";

                // Only the global parameter chooses the date column here, with no timeType
                // override. The column drives both the customer selection and F5.
                string strFieldName = "AllotDate";
                if (GlobalView.GetAssignComputeDateFlagParam() == "1")
                {
                    strFieldName = "OfferDate";
                }
                else if (GlobalView.GetAssignComputeDateFlagParam() == "2")
                {
                    strFieldName = "WorkDate";
                }
                else if (GlobalView.GetAssignComputeDateFlagParam() == "3")
                {
                    strFieldName = "PayStep2Date";
                }
                else if (GlobalView.GetAssignComputeDateFlagParam() == "4")
                {
                    strFieldName = "onboardDate";
                }
                else if (GlobalView.GetAssignComputeDateFlagParam() == "5")
                {
                    strFieldName = "PayStep3Date";
                }

                string StartTime = "";
                string EndTime = "";

                StartTime = Convert.ToDateTime(query.start + " 00:00:00").ToString("yyyy-MM-dd 00:00:00");
                EndTime = Convert.ToDateTime(query.end + " 23:59:59").ToString("yyyy-MM-dd 23:59:59");

                // A customer is listed when it has an active KeyLYMoneyCash1 row with PayStep 0 to
                // 5 dated in range by the chosen column, PayStep2Date or PayStep3Date, or when it
                // has a signed keyproject_ly row in range. distinct keeps one row per customer.
                sql = "delete from KeyCustomerLYTZ where CreUser=" + user.UserID.ToString();
                sql = sql + " insert into KeyCustomerLYTZ (CreUser,CustomerID) select distinct " + user.UserID.ToString() + ",ID from keycustomer where (id in (select CustomerID from KeyLYMoneyCash1" +
                      " where isnull(active,1)=1 and isnull(PayStep,0) in (0,1,2,3,4,5) and ((" + strFieldName + " is not null and " + strFieldName + " Between '" + StartTime + "' and '" + EndTime +
                      "') or (PayStep2Date is not null and PayStep2Date Between '" + StartTime + "' and '" + EndTime + "') or (PayStep3Date is not null and PayStep3Date Between '" + StartTime + "' and '" + EndTime +
                      "'))) or (id in (select CustomerID from keyproject_ly where LYStatus in ('68','7','77','78','74','79') and LYDate is not null and LYDate Between '" + StartTime + "' and '" + EndTime + "' )))";

                //20110309 客户主管按个人客户权限显示
                if (user.UserID != -99)
                {
                    // For users other than -99, the list is limited to customertype 1, 2 or 5 and
                    // to the user's customer-assignment condition. A blank condition becomes 1=1,
                    // so only the type limit applies. User -99 sees every matching customer.
                    string strRight = "";
                    strRight = GlobalCompany.GetCustomerAssign(user.UserID);
                    if (strRight.Trim() == "")
                    {
                        strRight = "1=1";
                    }

                    sql = sql + " and ID in (select ID from KeyCustomer where customertype in (1,2,5) and (" + strRight + "))";

                }

                DataAccess.ExecuteNonQuery(sql);
                
                //签约客户数
                sql = "update KeyCustomerLYTZ set F1=T1.F1 from KeyCustomerLYTZ,( select count(*) F1,CustomerID from keyproject_ly where LYStatus in ('68','7','77','78','74','79') and LYDate is not null" +
                             " and LYDate Between '" + StartTime + "' and '" + EndTime + "' group by CustomerID) T1 where KeyCustomerLYTZ.CustomerID=T1.CustomerID and KeyCustomerLYTZ.CreUser=" + user.UserID.ToString();
                // F1 counts signed projects per CustomerID with the same status and date rules as
                // the staff report.
                DataAccess.ExecuteNonQuery(sql);

                //已交付币款
                sql = "update KeyCustomerLYTZ set F2=T1.F1 from KeyCustomerLYTZ,( select sum(isnull(Revenue,0)) F1,CustomerID from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,0) in (0,1) and AllotDate is not null and AllotDate Between '" + StartTime + "' and '" + EndTime + "'  group by CustomerID) T1 where KeyCustomerLYTZ.CustomerID=T1.CustomerID and KeyCustomerLYTZ.CreUser=" + user.UserID.ToString() + "";
                // F2, F3 and F4 always use fixed date columns (AllotDate, PayStep2Date,
                // PayStep3Date), whatever the parameter chose.
                DataAccess.ExecuteNonQuery(sql);
                //--已开票
                sql = "update KeyCustomerLYTZ set F3=T1.F1 from KeyCustomerLYTZ,( select sum(isnull(Revenue,0)) F1,CustomerID from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,1)=2 and PayStep2Date is not null and PayStep2Date Between '" + StartTime + "' and '" + EndTime + "'  group by CustomerID) T1 where KeyCustomerLYTZ.CustomerID=T1.CustomerID and KeyCustomerLYTZ.CreUser=" + user.UserID.ToString() + "";
                DataAccess.ExecuteNonQuery(sql);
                //--已开票款到帐
                sql = "update KeyCustomerLYTZ set F4=T1.F1 from KeyCustomerLYTZ,( select sum(isnull(Revenue,0)) F1,CustomerID from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,1) in (3,4,5) and PayStep3Date is not null and PayStep3Date Between '" + StartTime + "' and '" + EndTime + "'  group by CustomerID) T1 where KeyCustomerLYTZ.CustomerID=T1.CustomerID and KeyCustomerLYTZ.CreUser=" + user.UserID.ToString() + "";
                DataAccess.ExecuteNonQuery(sql);
                //--合计
                sql = "update KeyCustomerLYTZ set F5=T1.F1 from KeyCustomerLYTZ,( select sum(isnull(Revenue,0)) F1,CustomerID from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,1) in (0,1,2,3,4,5) and " + strFieldName +
                      " is not null and " + strFieldName + " Between '" + StartTime + "' and '" + EndTime + "'  group by CustomerID) T1 where KeyCustomerLYTZ.CustomerID=T1.CustomerID and KeyCustomerLYTZ.CreUser=" + user.UserID.ToString();
                // F5 here is summed directly over PayStep 0 to 5 by the chosen date column, not as
                // F2+F3+F4. It can therefore differ from that sum when a row's dates fall on
                // different sides of the range.
                DataAccess.ExecuteNonQuery(sql);

                //回款率
                sql = "update KeyCustomerLYTZ set F6=isnull(F5,0)/isnull(F1,0) where isnull(F1,0)<>0";
                // Rows with a zero or null F1 are skipped and keep F6 null. For example, F5 600
                // and F1 2 give 300.
                DataAccess.ExecuteNonQuery(sql);

                //已签约合同额
                sql = "update KeyCustomerLYTZ set F8=T1.F1 from KeyCustomerLYTZ,( select sum(isnull(projectmoney,0)) F1,CustomerID from keyproject_ly where LYStatus in ('68','7','77','78','74','79') and LYDate is not null" +
                      " and LYDate Between '" + StartTime + "' and '" + EndTime + "' group by CustomerID) T1 where KeyCustomerLYTZ.CustomerID=T1.CustomerID and KeyCustomerLYTZ.CreUser=" + user.UserID.ToString();
                // In this table F8 holds the signed contract amount, not an achievement rate as in
                // KeyRYLYTZ.
                DataAccess.ExecuteNonQuery(sql);

                //实际回款额（历史年未开票）
                sql = "update KeyCustomerLYTZ set F13=isnull(F3,0)+isnull(F4,0)";
                // Nulls count as zero. For example, F3 100 and F4 null give 100.
                DataAccess.ExecuteNonQuery(sql);
            }
            catch (Exception er)
            {                
                // Rethrows the original exception unchanged, and earlier statements stay applied.
                throw;
            }            
        }

    }
}
