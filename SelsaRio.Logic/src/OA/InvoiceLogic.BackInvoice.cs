/*
 * Rolls a pay record in KeyCusHT_Pay back one step of its PayStatus workflow, after checking the
 * caller's right and the id. BackInvoice reads the current PayStatus, and one branch per status
 * undoes what that step wrote. It resets the row's status, clears the fields that step filled, and
 * reverts linked rows in keyly_pay1/KeyLYMoneyCash1, KeyLY_Pay/KeyLYMoneyCash, KeyProjectPRNote
 * and keyproject_ly. Linked assignment rows are found through AssignID, and some branches fall
 * back to AssignIDList when AssignID is 0. The method's own SQL goes through one TDataAccess
 * instance, and reads that need a row's current values run before the statements that change or
 * delete it.
 */
using LsDataAccess;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using SelsaRio.Entity;
using Newtonsoft.Json;
using SelsaRio.Core;

namespace SelsaRio.Logic.OA
{
    /// <summary>
    /// 订单管理
    /// </summary>
    public partial class InvoiceLogic : BaseLogic
    {
        /// <summary>
        /// 回退临时单
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public BaseEntity<string, string> BackInvoice(dynamic data)
        {
            // The right check comes first, so a caller without it gets the message back before any
            // database access.
            if (!TWebUser.HaveRight("23100198", user.UserID))
            {
                return new BaseEntity<string, string>() { status = false, data = "", message = "没有权限操作，请联系系统管理员授权" };
            }
            string idText = Convert.ToString(data.id);
            long invoiceId;
            // A non-numeric id returns the parameter error before any query runs.
            if (!long.TryParse(idText, out invoiceId))
            {
                return new BaseEntity<string, string>() { status = false, data = "", message = "参数错误" };
            }
            LsDataAccess.TDataAccess MyDataAccess = new LsDataAccess.TDataAccess();
            string sql = "";
            sql = "select PayStatus from KeyCusHT_Pay where id=" + data.id.ToString();
            object stateObj = MyDataAccess.ExecuteScalar(sql);
            // A missing row and a NULL PayStatus both end here with the same error as a bad id.
            if (stateObj == null || Convert.IsDBNull(stateObj))
            {
                return new BaseEntity<string, string>() { status = false, data = "", message = "参数错误" };
            }
            string state = stateObj.ToString();
            // Each branch moves the row to an earlier status: 14→02, 02→deleted, 04/06→02, 10→04,
            // 22→10, 32→22, 07→04, 11→10, 12→10. Any other status matches no branch, changes
            // nothing and still reports success.
            if (state == "14")
            {
                sql = "select isnull(AssignID,0) from KeyCusHT_Pay where id=" + data.id.ToString();
                object o = MyDataAccess.ExecuteScalar(sql);
                // Because isnull maps a NULL AssignID to 0, this check only fails when no row
                // comes back. An AssignID of 0 still runs the updates against payid/ID/FID 0.
                if (o != DBNull.Value && o != null)
                {
                    sql = "update KeyLYMoneyCash1 set active=1 where payid=" + o.ToString();
                    sql = sql + " update keyly_pay1 set active=1 where ID=" + o.ToString();
                    sql = sql + " update KeyProjectPRNote set active=1 where Type='OfferAssign' and FID=" + o.ToString();
                    MyDataAccess.ExecuteNonQuery(sql);
                }
                // Going back to 02 also clears the approval fields SPFlag, SPRemark, SPA0188 and
                // SPDate.
                sql = "update KeyCusHT_Pay set PayStatus='02',SPFlag=null,SPRemark=null,SPA0188=null,SPDate=null where id=" + data.id.ToString();
                MyDataAccess.ExecuteNonQuery(sql);
            }
            else if (state == "02")
            {
                // CustomerID is read here because the pay row is deleted further down and its
                // customer could not be found afterwards.
                sql = "select CustomerID from KeyCusHT_Pay where id=" + data.id.ToString();
                object o = MyDataAccess.ExecuteScalar(sql);
                //如果系数配置为“开票清空奖金池，重新评审”，则直接将临时单状态改为未调整状态
                if (GlobalView.GetBackPayDelFlagParam() == "1")
                {
                    sql = "select isnull(AssignID,0) from KeyCusHT_Pay where id=" + data.id.ToString();
                    object oo = MyDataAccess.ExecuteScalar(sql);
                    if (!Convert.IsDBNull(oo) && oo != null)
                    {
                        sql = "update KeyLYMoneyCash1 set PayStep=null where payid=" + oo.ToString();
                        sql = sql + " update keyly_pay1 set PayStep=null where ID=" + oo.ToString();
                        MyDataAccess.ExecuteNonQuery(sql);
                    }
                }
                else
                {
                    sql = "select isnull(AssignID,0) from KeyCusHT_Pay where id=" + data.id.ToString();
                    object oo = MyDataAccess.ExecuteScalar(sql);
                    if (!Convert.IsDBNull(oo) && oo != null)
                    {
                        sql = "delete from KeyLYMoneyCash1 where payid=" + oo.ToString();
                        sql = sql + " delete from keyly_pay1 where ID=" + oo.ToString();
                        MyDataAccess.ExecuteNonQuery(sql);
                        sql = "delete from KeyProjectPRNote where  Type='OfferAssign' and FID=" + oo.ToString();
                        MyDataAccess.ExecuteNonQuery(sql);
                    }
                }
                // The pay row itself is deleted in both cases, after its dependent rows were
                // handled.
                sql = "delete KeyCusHT_Pay where id=" + data.id.ToString();
                MyDataAccess.ExecuteNonQuery(sql);
                if (!Convert.IsDBNull(o) && o != null)
                {
                    // The count runs after the delete, so it excludes the removed row. For
                    // example, a customer with 3 pay rows is left with InvoiceCnt=2.
                    sql = " update KeyCustomer set InvoiceCnt=" + MyDataAccess.ExecuteScalar("select count(1) from KeyCusHT_Pay where customerid=" + o.ToString()).ToString() + " where id=" + o.ToString();
                    MyDataAccess.ExecuteNonQuery(sql);
                }
            }
            else if (state == "04" || state == "06")
            {
                string pid = "0";
                string resumeid = "0";
                // The reader loop keeps the values of the last row read. If no row comes back, pid
                // and resumeid stay "0" and the later statements target PID=0 and ResumeID=0.
                sql = "select isnull(PID,0) PID,isnull(ResumeID,0) ResumeID from KeyCusHT_Pay where id=" + data.id.ToString();
                SqlDataReader sr = MyDataAccess.ExecuteReader(sql);
                while (sr.Read())
                {
                    pid = sr["PID"].ToString();
                    resumeid = sr["ResumeID"].ToString();
                }
                sr.Close();
                MyDataAccess.Close();
                //更新项目开票状态
                sql = "update keyproject_ly set IsInvoice=0 where PID=" + pid + " and ResumeID=" + resumeid;
                MyDataAccess.ExecuteNonQuery(sql);
                //更新临时单为未调整
                sql = "update KeyCusHT_Pay set PayStatus='02',LastDate=null,LastA0188=null,LastRemark=null where ID=" + data.id.ToString();
                MyDataAccess.ExecuteNonQuery(sql);
                sql = "select isnull(AssignID,0) from KeyCusHT_Pay where ID=" + data.id.ToString();
                object o = MyDataAccess.ExecuteScalar(sql);
                // An AssignID of 0 means no single assignment, so the comma-separated AssignIDList
                // is used instead. For example, "5,8" becomes "ID in (5,8)" below.
                if (!Convert.IsDBNull(o) && o != null && o.ToString() == "0")
                {
                    sql = "select isnull(AssignIDList,'0') from KeyCusHT_Pay where ID=" + data.id.ToString();
                    o = MyDataAccess.ExecuteScalar(sql);
                }
                //更新业绩台账金额
                if (!Convert.IsDBNull(o) && o != null && o.ToString() != "0")
                {
                    // Assignment rows return to PayStep 1, and the cash rows lose the date stamped
                    // when they reached step 2.
                    sql = "update KeyLY_Pay1 set PayStep=1 where ID in (" + o.ToString() + ")";
                    sql = sql + " update KeyLYMoneyCash1 set PayStep=1,PayStep2Date=null where PayID in (" + o.ToString() + ")";
                    MyDataAccess.ExecuteNonQuery(sql);
                }
            }
            else if (state == "10")
            {
                string pid = "0";
                string resumeid = "0";
                sql = "select isnull(PID,0) PID,isnull(ResumeID,0) ResumeID from KeyCusHT_Pay where id=" + data.id.ToString();
                SqlDataReader sr = MyDataAccess.ExecuteReader(sql);
                while (sr.Read())
                {
                    pid = sr["PID"].ToString();
                    resumeid = sr["ResumeID"].ToString();
                }
                sr.Close();
                MyDataAccess.Close();
                //更新临时单为未调整
                sql = "update KeyCusHT_Pay set MoneyRev=null,PayStatus='04',MoneyTime=null,MoneyA0188=null,LastRemark=null where ID=" + data.id.ToString();
                MyDataAccess.ExecuteNonQuery(sql);
                //更新项目回款状态
                int cnt = 0;
                // IsPayment becomes 2 while any other pay row of the same PID/ResumeID is still in
                // 10, 22 or 32, and 0 otherwise. For example, with one sibling row at 22 it stays
                // 2.
                sql = "select count(1) from KeyCusHT_Pay where PID=" + pid + " and ResumeID=" + resumeid + " and PayStatus in ('10','22','32')";
                if (MyDataAccess.ExecuteScalar(sql).ToString() != "0")
                {
                    cnt = 2;
                }
                sql = "update keyproject_ly set IsPayment=" + cnt.ToString() + " where PID=" + pid + " and ResumeID=" + resumeid;
                MyDataAccess.ExecuteNonQuery(sql);
                //更新业绩台账金额
                sql = "select isnull(AssignID,0) from KeyCusHT_Pay where ID=" + data.id.ToString();
                object o = MyDataAccess.ExecuteScalar(sql);
                if (!Convert.IsDBNull(o) && o != null && o.ToString() == "0")
                {
                    sql = "select isnull(AssignIDList,'0') from KeyCusHT_Pay where ID=" + data.id.ToString();
                    o = MyDataAccess.ExecuteScalar(sql);
                }
                if (!Convert.IsDBNull(o) && o != null && o.ToString() != "0")
                {
                    // This mirrors the 04/06 branch one step later: PayStep goes back to 2 and
                    // PayStep3Date is cleared.
                    sql = "update KeyLY_Pay1 set PayStep=2 where ID in (" + o.ToString() + ")";
                    sql = sql + " update KeyLYMoneyCash1 set PayStep=2,PayStep3Date=null where PayID in (" + o.ToString() + ")";
                    MyDataAccess.ExecuteNonQuery(sql);
                }
            }
            else if (state == "22")
            {
                string pid = "0";
                string resumeid = "0";
                sql = "select isnull(PID,0) PID,isnull(ResumeID,0) ResumeID from KeyCusHT_Pay where id=" + data.id.ToString();
                SqlDataReader sr = MyDataAccess.ExecuteReader(sql);
                while (sr.Read())
                {
                    pid = sr["PID"].ToString();
                    resumeid = sr["ResumeID"].ToString();
                }
                sr.Close();
                MyDataAccess.Close();
                // Allocation rows are removed only when the row has both a project and a resume.
                // The RevenueAllocation notes below are deleted in either case.
                if (resumeid != "0" && pid != "0")
                {
                    // The notes are deleted first because their subquery finds them through
                    // KeyLY_Pay rows, which the next statement removes.
                    sql = " delete from KeyProjectPRNote where FID in (select ID from KeyLY_Pay where PayID=" + data.id.ToString() + " )";
                    sql += " delete from KeyLY_Pay where PayID=" + data.id.ToString();
                    sql += " delete from KeyLYMoneyCash where PayID=" + data.id.ToString();
                    MyDataAccess.ExecuteNonQuery(sql);
                }

                sql = "delete from KeyProjectPRNote where PID=" + pid + " and RID=" + resumeid + " and Type='RevenueAllocation'";
                MyDataAccess.ExecuteNonQuery(sql);
                //更新临时单为未调整
                sql = " update KeyCusHT_Pay set PayStatus='10',RevenueAllocation1=null,AllotDate=null,AllotA0188=null where id=" + data.id.ToString();
                MyDataAccess.ExecuteNonQuery(sql);
            }
            else if (state == "32")
            {
                // The pay row and its KeyLYMoneyCash rows both return to 22 and lose their issue
                // date.
                sql = "update KeyCusHT_Pay set PayStatus='22',IssueDate=null,IssueA0188=null,IssueRemark=null where ID=" + data.id.ToString();
                sql += " update KeyLYMoneyCash set Status='22',IssueDate=null where PayID=" + data.id.ToString();
                MyDataAccess.ExecuteNonQuery(sql);
                MyDataAccess.ExecuteNonQuery(sql);
            }
            else if (state == "07")
            {
                // From 07 the row returns to 04, and the linked assignment rows and OfferAssign
                // notes are reactivated at PayStep 2.
                sql = "update KeyCusHT_Pay set PayStatus='04' where ID=" + data.id.ToString();
                MyDataAccess.ExecuteNonQuery(sql);
                sql = "select isnull(AssignID,0) from KeyCusHT_Pay where ID=" + data.id.ToString();
                object o = MyDataAccess.ExecuteScalar(sql);
                if (!Convert.IsDBNull(o) && o != null)
                {
                    sql = "update KeyLYMoneyCash1 set active=1,PayStep=2 where payid=" + o.ToString();
                    sql = sql + " update keyly_pay1 set active=1,PayStep=2 where ID=" + o.ToString();
                    sql = sql + " update KeyProjectPRNote set active=1 where  Type='OfferAssign' and FID=" + o.ToString();
                    MyDataAccess.ExecuteNonQuery(sql);
                }
            }
            else if (state == "11")
            {
                // ReturnMoney is added back into both PayMoney and MoneyRev. For example, PayMoney
                // 800 with ReturnMoney 200 becomes 1000.
                object om = MyDataAccess.ExecuteScalar("select ReturnMoney from KeyCusHT_Pay where ID=" + data.id.ToString());
                sql = "update KeyCusHT_Pay set PayMoney=PayMoney+" + om.ToString() + ",MoneyRev=MoneyRev+" + om.ToString() + ",PayStatus='10' where ID=" + data.id.ToString();
                MyDataAccess.ExecuteNonQuery(sql);
                sql = "select isnull(AssignID,0) from KeyCusHT_Pay where ID=" + data.id.ToString();
                object o = MyDataAccess.ExecuteScalar(sql);
                if (!Convert.IsDBNull(o) && o != null && o.ToString() != "0")
                {
                    // The restored amount also goes back onto the assignment's AssignMoney, which
                    // is then read again as the base for each person's share.
                    sql = "update keyly_pay1 set AssignMoney=AssignMoney+" + om.ToString() + " where id=" + o.ToString();
                    MyDataAccess.ExecuteNonQuery(sql);
                    sql = "select AssignMoney from keyly_pay1 where id=" + o.ToString();
                    object ob = MyDataAccess.ExecuteScalar(sql);
                    decimal pmoney = decimal.Parse(ob.ToString());
                    string a0188 = "";
                    string lyuid = "0";
                    string sqlup = "";
                    sql = "select A0188,isnull(LYID,0) LYID,AssignValue,ID from KeyLYMoneyCash1 where PayID=" + o.ToString();
                    DataView view = MyDataAccess.ExecuteWithQuery(sql).Tables[0].DefaultView;
                    foreach (DataRowView Drv in view)
                    {
                        // A0188 values collect into a comma list with a trailing comma, while
                        // lyuid keeps the LYID of the last row.
                        a0188 += Drv["A0188"].ToString() + ",";
                        lyuid = Drv["LYID"].ToString();
                        // Each share is the percentage AssignValue of the new AssignMoney. For
                        // example, 1000 at AssignValue 30 gives 300, written to both Revenue and
                        // Cash.
                        decimal v = pmoney * decimal.Parse(Drv["AssignValue"].ToString()) / 100;
                        sqlup += "update KeyLYMoneyCash1 set  Revenue=" + v.ToString() + ",Cash=" + v.ToString() + " where ID=" + Drv["ID"].ToString();
                    }
                    // Nothing further runs when the assignment has no cash rows. Otherwise the
                    // trailing comma is cut, so "A1,B2," becomes "A1,B2".
                    if (a0188.Trim() != "")
                    {
                        a0188 = a0188.Substring(0, a0188.Length - 1);
                        if (sqlup.Trim() != "")
                        {
                            MyDataAccess.ExecuteNonQuery(sqlup);
                        }
                        // The per-person totals are recalculated only after the recomputed shares
                        // were written.
                        GlobalInvoice.ExeKeyKPIMoney1Simple(a0188, lyuid, "");
                        //更新个人业绩统计表
                        GlobalInvoice.ExeKeyKPIMoney1Detail(DateTime.Now.Year.ToString());
                    }
                }
            }
            else if (state == "12")
            {
                // From 12 the row returns to 10, and the linked assignment rows and OfferAssign
                // notes are reactivated at PayStep 3.
                sql = "update KeyCusHT_Pay set PayStatus='10' where ID=" + data.id.ToString();
                MyDataAccess.ExecuteNonQuery(sql);
                sql = "select isnull(AssignID,0) from KeyCusHT_Pay where ID=" + data.id.ToString();
                object o = MyDataAccess.ExecuteScalar(sql);
                if (!Convert.IsDBNull(o) && o != null)
                {
                    sql = "update KeyLYMoneyCash1 set active=1,PayStep=3 where payid=" + o.ToString();
                    sql = sql + " update keyly_pay1 set active=1,PayStep=3 where ID=" + o.ToString();
                    sql = sql + " update KeyProjectPRNote set active=1 where  Type='OfferAssign' and FID=" + o.ToString();
                    MyDataAccess.ExecuteNonQuery(sql);
                }
            }
            return new BaseEntity<string, string>() { status = true, data = "", message = "回退成功" };
        }
    }
}
