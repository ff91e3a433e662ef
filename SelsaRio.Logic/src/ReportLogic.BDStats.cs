/*
 * Builds per-user statistics tables in the database for three reports: project and payment figures
 * per customer, BD work results per staff member, and the same BD results per department. Each
 * method follows one order: delete the current user's earlier rows (keyed by CreUser), insert one
 * row per customer, staff member or department the user may see, then run UPDATE ... FROM
 * statements that fill the F columns with grouped counts or sums over the query's date range. The
 * SQL is built by string concatenation and run through a TDataAccess created inside each method.
 * Because every statement is limited to this user's CreUser, a run replaces only that user's
 * earlier rows.
 */
using System;
using System.Linq;
using System.Data;
using SelsaRio.Entity.Query;
using SelsaRio.Entity;
using LsDataAccess;
using System.Net.Mail;
using System.Net.Sockets;
using Newtonsoft.Json;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    public partial class ReportLogic:BaseLogic
    {

        /// <summary>
        /// 客户项目及回款统计
        /// </summary>
        /// <param name="query"></param>
        private void ExeCustomerPayTJ(ReportQuery query) { 
 
            // One TDataAccess serves the whole method; statements joined into one string go to the
            // database in a single ExecuteNonQuery call.
            TDataAccess objTDataAccess = new TDataAccess();
            string strSql = ""; 
            string start = "";
            string end = ""; 

           

            // Dates are widened to whole days: start gets midnight and is re-emitted as yyyy-MM-dd
            // 00:00:00, end as yyyy-MM-dd 23:59:59, so the inclusive BETWEEN filters cover all of
            // the last day. Convert.ToDateTime throws if query.start or query.end cannot be
            // parsed.
            start = Convert.ToDateTime(query.start + " 00:00:00").ToString("yyyy-MM-dd 00:00:00"); 
            end = Convert.ToDateTime(query.end + " 23:59:59").ToString("yyyy-MM-dd 23:59:59"); 


            //清楚客户统计表内容，重新写入
            strSql = "delete from KeyCustomerTZ where CreUser=" + this.user.UserID;
            // distinct keeps one row per customer for this user even when that customer has
            // several projects in the range. The permission clause appended next narrows only this
            // insert, not the counting updates that follow.
            strSql += " insert into KeyCustomerTZ (CreUser,CustomerID)  select distinct " + this.user.UserID + ", PCustomer from KeyProject where PCreateTime between '" + start + "' and '" + end + "' ";
                                  
            // Users other than -99 see customers of projects where they or staff passing their A01
            // filter are in KeyProjectGroup, projects they or such staff created, or shared
            // projects. User -99 skips the clause and gets every customer with a project in the
            // range.
            if (this.user.UserID != -99) 
            { 
                //按权限获取
                strSql += " and (ID in (select PID from KeyProjectGroup where A0188=" + this.user.UserID + ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") ) or PCreater=" + this.user.UserID + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") or isnull(KeyProject.Share,0)=1)";
            }            

            // The delete and insert run first as one batch, so the customer rows exist before any
            // update tries to match on CustomerID.
            objTDataAccess.ExecuteNonQuery(strSql);

            //拜访次数
            strSql = " update KeyCustomerTZ set F1=T1.F1 from (select count(*) F1,PCustomer from KeyProject where PCreateTime between '" + start + "' and '" + end + "' group by KeyProject.PCustomer) T1 where T1.PCustomer=KeyCustomerTZ.CustomerID and CreUser=" + this.user.UserID;



            //推荐人数
            strSql += " update KeyCustomerTZ set F2=T1.F1 from KeyCustomerTZ,(select count(*) F1,KeyProject.PCustomer from KeyPR_Recommend inner join KeyProject on KeyPR_Recommend.PID=KeyProject.ID  where KeyProject.PCreateTime between '" + start + "' and '" + end + "' group by KeyProject.PCustomer) T1 where T1.PCustomer=KeyCustomerTZ.CustomerID and CreUser=" + this.user.UserID;



            //面试人数（按项目查询）
            strSql += " update KeyCustomerTZ set F6=T1.F1 from KeyCustomerTZ,(select count(*) F1,KeyProject.PCustomer from KeyInterviewNew inner join KeyProject on KeyInterviewNew.PID=KeyProject.ID where KeyProject.PCreateTime between '" + start + "' and '" + end + "' and ( (IVDate3 Between '" + start + "' and '" + end + "') or (IVDate4 Between '" + start + "' and '" + end + "') or (IVDate5 Between '" + start + "' and '" + end + "') or (IVDate7 Between '" + start + "' and '" + end + "') or (IVDate8 Between '" + start + "' and '" + end + "') ) group by KeyProject.PCustomer) T1 where T1.PCustomer=KeyCustomerTZ.CustomerID and CreUser=" + this.user.UserID;



           
            

            //录用人数
            strSql += " update KeyCustomerTZ set F3=T1.F1 from KeyCustomerTZ,(select count(*) F1,KeyProject.PCustomer from KeyProject_LY inner join KeyProject on KeyProject_LY.PID=KeyProject.ID where KeyProject.PCreateTime between '" + start + "' and '" + end + "' group by KeyProject.PCustomer) T1 where T1.PCustomer=KeyCustomerTZ.CustomerID and CreUser=" + this.user.UserID;
            // Runs four updates together. F1 counts projects created in the range per customer. F2
            // counts recommendations on those projects. F6 counts interviews on them with any of
            // IVDate3, 4, 5, 7 or 8 in the range. F3 counts KeyProject_LY rows on them. A customer
            // with no matching records keeps what the insert left in that column. Every inserted
            // customer with a non-null CustomerID had at least one project in the range, so its F1
            // is at least 1.
            objTDataAccess.ExecuteNonQuery(strSql);



            //录用金额              
            strSql = " update KeyCustomerTZ set F4=T1.F1 from (select sum(cast(isnull(PayMoney,0) as float)) F1,CustomerID from KeyCusHT_Pay where PayStatus in ('04','10') and KeyCusHT_Pay.lastdate between '" + start + "' and '" + end + "' group by KeyCusHT_Pay.CustomerID) T1 where T1.CustomerID=KeyCustomerTZ.CustomerID and CreUser=" + this.user.UserID;
            // F4 sums PayMoney, with null read as 0 and cast to float, over KeyCusHT_Pay rows with
            // one of the two listed PayStatus codes. The range applies to the payment's lastdate,
            // not to project creation time.
            objTDataAccess.ExecuteNonQuery(strSql);


            //录用比率 *录用/(拜访次数)*100%          
            strSql = "update KeyCustomerTZ set F7=cast(F3 as float)/cast(F1 as float)*100 where CreUser=" + this.user.UserID;
            // Must run after F1 and F3 are set. Casting both to float avoids integer division:
            // with F3 = 2 and F1 = 8 this gives 2.0/8.0*100 = 25, where integer arithmetic would
            // give 0. A null F3 gives a null F7.
            objTDataAccess.ExecuteNonQuery(strSql);

        }

        /// <summary>
        /// BD工作结果统计
        /// </summary>
        /// <param name="query"></param>
        private void ExeBDTJ(ReportQuery query) {
            TDataAccess objTDataAccess = new TDataAccess();
            string strSql = ""; 

           
            //换页完整查看顾问
            strSql = "select isnull(paramvalue,'0') from ysysparams where paramname='RYWorkResultLookArea'";
            // Reads the RYWorkResultLookArea system parameter. Only the value 1 selects every
            // active staff row; any other value uses the permission-filtered branches.
            object ds = objTDataAccess.ExecuteScalar(strSql);
            // Convert.IsDBNull(null) returns false, so the separate null test is needed to catch a
            // null result; both cases fall back to "0".
            if (Convert.IsDBNull(ds) || ds == null) 
            {
                ds = "0";
            }
           
            //清楚客户统计表内容，重新写入
            strSql = "delete from KeyBDResultTZ where CreUser=" + this.user.UserID;
            // The value 1 inserts every A01 row with Deleted=0 and A0191='1' and does not apply
            // the user's table filter.
            if (ds.ToString() == "1")
            {   //完整展示  
                strSql += " insert into KeyBDResultTZ (CreUser,A0188) select "+this.user.UserID+",A0188 from A01 where Deleted=0 and A0191='1'";
            }
            else {
                string tableFilter = TWebUser.GetTableFilter("", "A01", this.user.UserID);
                // A filter string that contains 1=2 after its first character is taken to mean no
                // data permission, and only the user's own A01 row is inserted. User -99 never
                // takes this branch.
                if (tableFilter.IndexOf("1=2") > 0 && this.user.UserID.ToString() != "-99")//如果还是1=2则，则按没有授权数据权限
                {
                    strSql += " insert into KeyBDResultTZ (CreUser,A0188) select " + this.user.UserID + ",A0188 from A01 where A0188=" + this.user.UserID;
                }
                else 
                { 
                    // When this parameter returns "1", the clause from KeyStatisticsCustomrAssign
                    // is ANDed with the table filter, which narrows the staff rows further.
                    if (GlobalView.GetKeyStatisticsCustomrParam() == "1")//如果启用个性化设置 
                    {
                        strSql += " insert into KeyBDResultTZ (CreUser,A0188) select " + this.user.UserID + ",A0188 from A01 where Deleted=0 and A0191='1' and " + GlobalView.KeyStatisticsCustomrAssign(this.user.UserID) + " and " + tableFilter + "";
                    }
                    else 
                    { 
                        strSql += " insert into KeyBDResultTZ (CreUser,A0188) select " + this.user.UserID + ",A0188 from A01 where Deleted=0 and A0191='1' and " + tableFilter + "";
                    }
                }
            }

            // User -99 also gets a row with A0188 -99, added to the rows inserted above. Records
            // whose creator or user column holds -99 are therefore counted on that row.
            if (this.user.UserID.ToString() == "-99")
            {
                //如果是总经理登录，则对应的A0188=-99 也就是全部数据权限
                strSql += " insert into KeyBDResultTZ (CreUser,A0188) values (" + this.user.UserID + ",-99)";
            }

              


            //如果没有权限则按登录人显示
            objTDataAccess.ExecuteNonQuery(strSql);
            strSql = "select count(1) from KeyBDResultTZ where CreUser=" + this.user.UserID;
            // If every insert above produced no rows, the user's own A01 row is added, so the
            // report has at least that row whenever A01 holds one for the user. The count is
            // parsed from its string form.
            if (int.Parse(objTDataAccess.ExecuteScalar(strSql).ToString()) == 0) 
            {
                strSql = " insert into KeyBDResultTZ (CreUser,A0188) select " + this.user.UserID + ",A0188 from A01 where A0188=" + this.user.UserID + " ";
                objTDataAccess.ExecuteNonQuery(strSql);
            }




            string start = ""; 
            string end = "";  


            // The dates are derived only after the row set is built and are used only to bound the
            // counts below, with the same whole-day widening as ExeCustomerPayTJ.
            start = Convert.ToDateTime(query.start + " 00:00:00").ToString("yyyy-MM-dd 00:00:00"); 
            end = Convert.ToDateTime(query.end + " 23:59:59").ToString("yyyy-MM-dd 23:59:59");

 
            //客户数  KeyCustomer
            strSql = "update KeyBDResultTZ set F1=T1.F1 from KeyBDResultTZ,( select count(*) F1,CCreater from KeyCustomer where isnull(CustomerType,0) in (1,2) and FolderID is not null and FolderID<>'-1' and CTime Between '" + start + "' and '" + end + "' group by CCreater) T1 where KeyBDResultTZ.A0188=T1.CCreater and KeyBDResultTZ.CreUser=" + this.user.UserID + "";
            // F1 counts customers per creator in the range, limited to CustomerType 1 or 2 (null
            // reads as 0 and is excluded) and a FolderID that is set and not -1. Each update
            // matches this user's rows by A0188, so a staff member with no records keeps the
            // inserted value.
            objTDataAccess.ExecuteNonQuery(strSql);


            //连接数  KeyConnect
            strSql = "update KeyBDResultTZ set F2=T1.F1 from KeyBDResultTZ,( select count(*) F1,CreUser from KeyConnect where CreDate Between '" + start + "' and '" + end + "' group by CreUser) T1 where KeyBDResultTZ.A0188=T1.CreUser and KeyBDResultTZ.CreUser=" + this.user.UserID + "";
            // F2 counts KeyConnect rows per CreUser, by CreDate.
            objTDataAccess.ExecuteNonQuery(strSql);


            //联系数 KeyCustomer_LS
            strSql = "update KeyBDResultTZ set F3=T1.F1 from KeyBDResultTZ,( select count(*) F1,LsA0188 from KeyCustomer_LS where LsDate is not null and LsDate Between '" + start + "' and '" + end + "'  group by LsA0188) T1 where KeyBDResultTZ.A0188=T1.LsA0188 and KeyBDResultTZ.CreUser=" + this.user.UserID + "";
            // F3 counts KeyCustomer_LS rows per LsA0188, by LsDate.
            objTDataAccess.ExecuteNonQuery(strSql);


            //项目数  KeyProject
            strSql = "update KeyBDResultTZ set F4=T1.F1 from KeyBDResultTZ,( select count(*) F1,BDUser from KeyProject where isnull(KeyProject.pstatus,'0')<>'-1' and PCreateTime Between '" + start + "' and '" + end + "'  group by BDUser) T1 where KeyBDResultTZ.A0188=T1.BDUser and KeyBDResultTZ.CreUser=" + this.user.UserID + "";
            // F4 counts projects per BDUser and drops pstatus -1; a null pstatus reads as '0' and
            // is kept.
            objTDataAccess.ExecuteNonQuery(strSql);

            //合同数  KeyCustomer_HT
            strSql = "update KeyBDResultTZ set F5=T1.F1 from KeyBDResultTZ,( select count(*) F1,CreUser from KeyCustomer_HT where CreTime is not null and CreTime Between '" + start + "' and '" + end + "' group by CreUser) T1 where KeyBDResultTZ.A0188=T1.CreUser and KeyBDResultTZ.CreUser=" + this.user.UserID + "";
            // F5 counts KeyCustomer_HT rows per creating user, by CreTime.
            objTDataAccess.ExecuteNonQuery(strSql);

            //开发客户数（准备拜访）
            if (GlobalView.GetBDTJFlagParam() == "1")
            {
                // With the BDTJ flag at 1, each status count reads customers' current cusstatus
                // grouped by cusstatusChangeUser and ignores the date range. Otherwise it counts
                // KeyCustomerStatusChangeLog entries with ChangeDate in the range, so a customer
                // logged into the same status twice counts twice.
                strSql = "update KeyBDResultTZ set F6=T1.F1 from KeyBDResultTZ,( select count(*) F1,cusstatusChangeUser from KeyCustomer where cusstatus='准备拜访' group by cusstatusChangeUser) T1 where KeyBDResultTZ.A0188=T1.cusstatusChangeUser and KeyBDResultTZ.CreUser=" + this.user.UserID + "";
            }
            else 
            { 
                //按实际报表客户流转统计
                strSql = "update KeyBDResultTZ set F6=T1.F1 from KeyBDResultTZ,( select count(*) F1,UserID from KeyCustomerStatusChangeLog where cusstatus='准备拜访' and ChangeDate Between '" + start + "' and '" + end + "' group by UserID) T1 where KeyBDResultTZ.A0188=T1.UserID and KeyBDResultTZ.CreUser=" + this.user.UserID + "";
            }
            // GetBDTJFlagParam is called again before each of the five status updates, so each
            // update follows the value returned at that call.
            objTDataAccess.ExecuteNonQuery(strSql);


            //长期跟进数（重点客户）
            if (GlobalView.GetBDTJFlagParam() == "1")
            {
                strSql = "update KeyBDResultTZ set F7=T1.F1 from KeyBDResultTZ,( select count(*) F1,cusstatusChangeUser from KeyCustomer where cusstatus='重点客户' group by cusstatusChangeUser) T1 where KeyBDResultTZ.A0188=T1.cusstatusChangeUser and KeyBDResultTZ.CreUser=" + this.user.UserID + "";
            }
            else 
            { 
                //按实际报表客户流转统计
                strSql = "update KeyBDResultTZ set F7=T1.F1 from KeyBDResultTZ,( select count(*) F1,UserID from KeyCustomerStatusChangeLog where cusstatus='重点客户' and ChangeDate Between '" + start + "' and '" + end + "' group by UserID) T1 where KeyBDResultTZ.A0188=T1.UserID and KeyBDResultTZ.CreUser=" + this.user.UserID + "";
            }
            // F7 uses the same two-branch pattern for the 重点客户 status.
            objTDataAccess.ExecuteNonQuery(strSql);



            //沟通中数 的客户（试单客户）
            if (GlobalView.GetBDTJFlagParam() == "1")
            {
                strSql = "update KeyBDResultTZ set F8=T1.F1 from KeyBDResultTZ,( select count(*) F1,cusstatusChangeUser from KeyCustomer where cusstatus='试单客户' group by cusstatusChangeUser) T1 where KeyBDResultTZ.A0188=T1.cusstatusChangeUser and KeyBDResultTZ.CreUser=" + this.user.UserID + "";
            }
            else 
            {
                //按实际报表客户流转统计
                strSql = "update KeyBDResultTZ set F8=T1.F1 from KeyBDResultTZ,( select count(*) F1,UserID from KeyCustomerStatusChangeLog where cusstatus='试单客户' and ChangeDate Between '" + start + "' and '" + end + "' group by UserID) T1 where KeyBDResultTZ.A0188=T1.UserID and KeyBDResultTZ.CreUser=" + this.user.UserID + "";
            }
            // F8 follows the same pattern for 试单客户.
            objTDataAccess.ExecuteNonQuery(strSql);


            //合作的客户（准备签约）
            if (GlobalView.GetBDTJFlagParam() == "1")
            {
                strSql = "update KeyBDResultTZ set F9=T1.F1 from KeyBDResultTZ,( select count(*) F1,cusstatusChangeUser from KeyCustomer where cusstatus='准备签约' group by cusstatusChangeUser) T1 where KeyBDResultTZ.A0188=T1.cusstatusChangeUser and KeyBDResultTZ.CreUser=" + this.user.UserID + "";
            }
            else 
            { 
                //按实际报表客户流转统计
                strSql = "update KeyBDResultTZ set F9=T1.F1 from KeyBDResultTZ,( select count(*) F1,UserID from KeyCustomerStatusChangeLog where cusstatus='准备签约' and ChangeDate Between '" + start + "' and '" + end + "' group by UserID) T1 where KeyBDResultTZ.A0188=T1.UserID and KeyBDResultTZ.CreUser=" + this.user.UserID + "";
            }
            // F9 follows the same pattern for 准备签约.
            objTDataAccess.ExecuteNonQuery(strSql);


            //意向客户
            if (GlobalView.GetBDTJFlagParam() == "1")
            {
                // F13 accepts two status values, the Chinese label and 'Intentional', in both
                // branches. This method does not set F10 to F12.
                strSql = "update KeyBDResultTZ set F13=T1.F1 from KeyBDResultTZ,( select count(*) F1,cusstatusChangeUser from KeyCustomer where cusstatus in ('意向客户','Intentional') group by cusstatusChangeUser) T1 where KeyBDResultTZ.A0188=T1.cusstatusChangeUser and KeyBDResultTZ.CreUser=" + this.user.UserID + "";
            }
            else
            {
                //按实际报表客户流转统计
                strSql = "update KeyBDResultTZ set F13=T1.F1 from KeyBDResultTZ,( select count(*) F1,UserID from KeyCustomerStatusChangeLog where cusstatus in ('意向客户','Intentional') and ChangeDate Between '" + start + "' and '" + end + "' group by UserID) T1 where KeyBDResultTZ.A0188=T1.UserID and KeyBDResultTZ.CreUser=" + this.user.UserID + "";
            }
            // Nothing is returned; the results are left in KeyBDResultTZ under this user's
            // CreUser.
            objTDataAccess.ExecuteNonQuery(strSql);
              
        }




        /// <summary>
        /// 部门BD工作结果统计
        /// </summary>
        /// <param name="query"></param>
        private void ExeDeptBDTJ(ReportQuery query)
        {
            // Department version of ExeBDTJ: rows are keyed by Dept_Code instead of A0188, and
            // each count joins A01 to map a record's user column to that user's Dept_Code.
            TDataAccess objTDataAccess = new TDataAccess();
            string strSql = "";

            //换页完整查看顾问
            strSql = "select isnull(paramvalue,'0') from ysysparams where paramname='RYWorkResultLookArea'";
            // Same parameter read and null/DBNull fallback to "0" as in ExeBDTJ.
            object ds = objTDataAccess.ExecuteScalar(strSql);
            if (Convert.IsDBNull(ds) || ds == null)
            {
                ds = "0";
            }

            //清楚客户统计表内容，重新写入
            strSql = "delete from KeyDeptBDResultTZ where CreUser=" + this.user.UserID;
            // distinct reduces the qualifying staff rows to one row per department code.
            if (ds.ToString() == "1")
            {
                //完整展示  
                strSql += " insert into KeyDeptBDResultTZ (CreUser,Dept_Code) select distinct " + this.user.UserID + ",Dept_Code from A01 where Deleted=0 and A0191='1'";
            }
            else
            {
                string tableFilter = TWebUser.GetTableFilter("", "A01", this.user.UserID);
                // Same no-permission test as in ExeBDTJ: the user's own department is inserted
                // instead.
                if (tableFilter.IndexOf("1=2") > 0 && this.user.UserID.ToString() != "-99")//如果还是1=2则，则按没有授权数据权限
                {
                    strSql += " insert into KeyDeptBDResultTZ (CreUser,Dept_Code) select distinct " + this.user.UserID + ",Dept_Code from A01 where A0188=" + this.user.UserID;
                }
                else
                {
                    if (GlobalView.GetKeyStatisticsCustomrParam() == "1")//如果启用个性化设置 
                    {
                        strSql += " insert into KeyDeptBDResultTZ (CreUser,Dept_Code) select distinct " + this.user.UserID + ",Dept_Code from A01 where Deleted=0 and A0191='1' and " + GlobalView.KeyStatisticsCustomrAssign(this.user.UserID) + " and " + tableFilter + "";
                    }
                    else
                    {
                        strSql += " insert into KeyDeptBDResultTZ (CreUser,Dept_Code) select distinct " + this.user.UserID + ",Dept_Code from A01 where Deleted=0 and A0191='1' and " + tableFilter + "";
                    }
                }
            }



             

            //如果没有权限则按登录人显示
            objTDataAccess.ExecuteNonQuery(strSql);
            // Unlike ExeBDTJ, user -99 gets no extra row here. If nothing was inserted, the
            // department of the user's own A01 row is added.
            strSql = "select count(1) from KeyDeptBDResultTZ where CreUser=" + this.user.UserID;
            if (int.Parse(objTDataAccess.ExecuteScalar(strSql).ToString()) == 0)
            {
                strSql = " insert into KeyDeptBDResultTZ (CreUser,Dept_Code) select distinct " + this.user.UserID + ",Dept_Code from A01 where A0188=" + this.user.UserID + " ";
                objTDataAccess.ExecuteNonQuery(strSql);
            }




            string start = "";
            string end = "";


            // Same whole-day widening of the range as in the other two methods.
            start = Convert.ToDateTime(query.start + " 00:00:00").ToString("yyyy-MM-dd 00:00:00");
            end = Convert.ToDateTime(query.end + " 23:59:59").ToString("yyyy-MM-dd 23:59:59");


            //客户数  KeyCustomer
            strSql = "update KeyDeptBDResultTZ set F1=T1.F1 from KeyDeptBDResultTZ,( select count(*) F1,A01.Dept_Code from KeyCustomer inner join A01 on A01.A0188=KeyCustomer.CCreater  where isnull(CustomerType,0) in (1,2) and FolderID is not null and FolderID<>'-1' and CTime Between '" + start + "' and '" + end + "' group by A01.Dept_Code) T1 where KeyDeptBDResultTZ.Dept_Code=T1.Dept_Code and KeyDeptBDResultTZ.CreUser=" + this.user.UserID + "";
            // The counts group by the A01 Dept_Code of each record's user with no staff filter, so
            // a department row counts every A01 member with that code, including members the table
            // filter left out. Records whose user has no A01 row drop out of the inner join.
            objTDataAccess.ExecuteNonQuery(strSql);


            //连接数  KeyConnect
            strSql = "update KeyDeptBDResultTZ set F2=T1.F1 from KeyDeptBDResultTZ,( select count(*) F1,A01.Dept_Code from KeyConnect inner join A01 on A01.A0188=KeyConnect.CreUser where CreDate Between '" + start + "' and '" + end + "' group by Dept_Code) T1 where KeyDeptBDResultTZ.Dept_Code=T1.Dept_Code and KeyDeptBDResultTZ.CreUser=" + this.user.UserID + "";
            // F2 counts KeyConnect rows, grouped by the department of their CreUser.
            objTDataAccess.ExecuteNonQuery(strSql);


            //联系数 KeyCustomer_LS
            strSql = "update KeyDeptBDResultTZ set F3=T1.F1 from KeyDeptBDResultTZ,( select count(*) F1,A01.Dept_Code from KeyCustomer_LS inner join A01 on A01.A0188=KeyCustomer_LS.LsA0188 where LsDate is not null and LsDate Between '" + start + "' and '" + end + "'  group by Dept_Code) T1 where KeyDeptBDResultTZ.Dept_Code=T1.Dept_Code and KeyDeptBDResultTZ.CreUser=" + this.user.UserID + "";
            // F3 counts KeyCustomer_LS rows, grouped by the department of LsA0188.
            objTDataAccess.ExecuteNonQuery(strSql);


            //项目数  KeyProject
            strSql = "update KeyDeptBDResultTZ set F4=T1.F1 from KeyDeptBDResultTZ,( select count(*) F1,A01.Dept_Code from KeyProject inner join A01 on A01.A0188=KeyProject.BDUser where isnull(KeyProject.pstatus,'0')<>'-1' and PCreateTime Between '" + start + "' and '" + end + "'  group by Dept_Code) T1 where KeyDeptBDResultTZ.Dept_Code=T1.Dept_Code and KeyDeptBDResultTZ.CreUser=" + this.user.UserID + "";
            // F4 counts projects by the department of their BDUser, with pstatus -1 excluded.
            objTDataAccess.ExecuteNonQuery(strSql);

            //合同数  KeyCustomer_HT
            strSql = "update KeyDeptBDResultTZ set F5=T1.F1 from KeyDeptBDResultTZ,( select count(*) F1,A01.Dept_Code from KeyCustomer_HT inner join A01 on A01.A0188=KeyCustomer_HT.CreUser where CreTime is not null and CreTime Between '" + start + "' and '" + end + "' group by Dept_Code) T1 where KeyDeptBDResultTZ.Dept_Code=T1.Dept_Code and KeyDeptBDResultTZ.CreUser=" + this.user.UserID + "";
            // F5 counts contracts by the department of their creating user.
            objTDataAccess.ExecuteNonQuery(strSql);

            //开发客户数（准备拜访）
            //按实际报表客户流转统计
            strSql = "update KeyDeptBDResultTZ set F6=T1.F1 from KeyDeptBDResultTZ,( select count(*) F1,A01.Dept_Code from KeyCustomerStatusChangeLog inner join A01 on A01.A0188=KeyCustomerStatusChangeLog.UserID where cusstatus='准备拜访' and ChangeDate Between '" + start + "' and '" + end + "' group by Dept_Code) T1 where KeyDeptBDResultTZ.Dept_Code=T1.Dept_Code and KeyDeptBDResultTZ.CreUser=" + this.user.UserID + "";
            // The status counts here always use KeyCustomerStatusChangeLog with ChangeDate in the
            // range; GetBDTJFlagParam is not consulted. When that flag is 1, department figures
            // can therefore differ from the sum of the per-staff figures.
            objTDataAccess.ExecuteNonQuery(strSql);


           
            //长期跟进数（重点客户）
            //按实际报表客户流转统计
            strSql = "update KeyDeptBDResultTZ set F7=T1.F1 from KeyDeptBDResultTZ,( select count(*) F1,A01.Dept_Code from KeyCustomerStatusChangeLog inner join A01 on A01.A0188=KeyCustomerStatusChangeLog.UserID where cusstatus='重点客户' and ChangeDate Between '" + start + "' and '" + end + "' group by Dept_Code) T1 where KeyDeptBDResultTZ.Dept_Code=T1.Dept_Code and KeyDeptBDResultTZ.CreUser=" + this.user.UserID + "";
            // F7 uses the log in the same way for 重点客户.
            objTDataAccess.ExecuteNonQuery(strSql);
             

            //沟通中数 的客户（试单客户）
            //按实际报表客户流转统计
            strSql = "update KeyDeptBDResultTZ set F8=T1.F1 from KeyDeptBDResultTZ,( select count(*) F1,A01.Dept_Code from KeyCustomerStatusChangeLog inner join A01 on A01.A0188=KeyCustomerStatusChangeLog.UserID where cusstatus='试单客户' and ChangeDate Between '" + start + "' and '" + end + "' group by Dept_Code) T1 where KeyDeptBDResultTZ.Dept_Code=T1.Dept_Code and KeyDeptBDResultTZ.CreUser=" + this.user.UserID + "";
            // F8 uses the log in the same way for 试单客户.
            objTDataAccess.ExecuteNonQuery(strSql);
             

            //合作的客户（准备签约）
            //按实际报表客户流转统计
            strSql = "update KeyDeptBDResultTZ set F9=T1.F1 from KeyDeptBDResultTZ,( select count(*) F1,A01.Dept_Code from KeyCustomerStatusChangeLog inner join A01 on A01.A0188=KeyCustomerStatusChangeLog.UserID where cusstatus='准备签约' and ChangeDate Between '" + start + "' and '" + end + "' group by Dept_Code) T1 where KeyDeptBDResultTZ.Dept_Code=T1.Dept_Code and KeyDeptBDResultTZ.CreUser=" + this.user.UserID + "";
            // F9 uses the log in the same way for 准备签约.
            objTDataAccess.ExecuteNonQuery(strSql);
             

            //意向客户
            //按实际报表客户流转统计
            strSql = "update KeyDeptBDResultTZ set F13=T1.F1 from KeyDeptBDResultTZ,( select count(*) F1,A01.Dept_Code from KeyCustomerStatusChangeLog inner join A01 on A01.A0188=KeyCustomerStatusChangeLog.UserID where cusstatus in ('意向客户','Intentional') and ChangeDate Between '" + start + "' and '" + end + "' group by Dept_Code) T1 where KeyDeptBDResultTZ.Dept_Code=T1.Dept_Code and KeyDeptBDResultTZ.CreUser=" + this.user.UserID + "";
            // F13 counts both status spellings. The results are left in KeyDeptBDResultTZ under
            // this user's CreUser.
            objTDataAccess.ExecuteNonQuery(strSql);
              
        }








    }
}
