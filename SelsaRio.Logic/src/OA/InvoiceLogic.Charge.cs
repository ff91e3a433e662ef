/*
 * Records a received payment on a KeyCusHT_Pay invoice row and carries the change into the linked
 * tables. After a permission check, it stores the received fee, status '10', the payment time, the
 * current user and a note. If the row links to a schedule entry through AssignID, that entry's
 * KeyLY_Pay1 and KeyLYMoneyCash1 rows move to step 3. It then recomputes the project-candidate
 * IsPayment flag and clears dunning reminders when that parameter is on. It also alerts the
 * invoice applicant and, when configured, rescales the cash split rows, reusing one TDataAccess
 * instance throughout.
 */
using System;
using System.Linq;
using SelsaRio.Entity;
using LsDataAccess;
using System.Data.SqlClient;
using System.Data;
using SelsaRio.Core;

namespace SelsaRio.Logic.OA
{
	public partial class InvoiceLogic : BaseLogic
	{
        //确认收款
        #region 确认收款
        public BaseEntity<string, string> Charge(dynamic data)
        {
            TDataAccess DA = new TDataAccess();
            string sql = "";
            //20210916改成由财务人员统一开发票,当前业务登录不允许操作该功能
            if (!TWebUser.HaveRight("23100103", user.UserID))
            {
                return new BaseEntity<string, string> { status = false, data = "", message = "没有权限操作，请联系系统管理员授权" };
            }
            // The round trip through Int64 makes a non-numeric id throw before any write; the
            // resulting text is then concatenated into every later statement.
            string ChargeID = System.Convert.ToInt64((object)data.id).ToString();
            // Quotes are doubled so the date text fits inside a SQL string literal; the same
            // string is reused for the schedule tables below.
            string ChargeDate = System.Convert.ToString((object)data.date).Replace("'", "''");
            // The fee is formatted with the invariant culture so the decimal separator is always
            // '.', e.g. 1234.5 stays "1234.5" whatever the server locale.
            sql = "update KeyCusHT_Pay set MoneyRev=" + System.Convert.ToDecimal((object)data.fee).ToString(System.Globalization.CultureInfo.InvariantCulture) + ",PayStatus='10',MoneyTime='" + ChargeDate + "',MoneyA0188=" + user.UserID.ToString() + ",MoneyRemark='" + System.Convert.ToString((object)data.note).Replace("'", "''") + "' where ID=" + ChargeID;
            DA.ExecuteNonQuery(sql);

            //如果有引用到排期单，则修改排期单状态
            object val;
            sql = "select isnull(AssignID,0) from KeyCusHT_Pay where ID=" + ChargeID;
            val = DA.ExecuteScalar(sql);
            // isnull maps a missing link to 0, so "0", null or DBNull all mean the invoice has no
            // schedule entry.
            if (!System.Convert.IsDBNull(val) && val != null && val.ToString() != "0")
            {
                // A " 00:00:00.000" suffix is stripped for KeyLY_Pay1 only, while KeyLYMoneyCash1
                // gets the full string; both updates are joined with a space and sent as one
                // batch.
                sql = "update KeyLY_Pay1 set PayStep=3,PayStep3Date='" + ChargeDate.Replace(" 00:00:00.000", "") + "' where ID=" + val.ToString();

                sql += " update KeyLYMoneyCash1 set PayStep=3,PayStep3Date='" + ChargeDate + "' where PayID=" + val.ToString();
                DA.ExecuteNonQuery(sql);
            }


            string ProjectID = "0";//项目ID
            string ResumeID = "0";//候选人ID
            string Title = "";//发票抬头 
            string UpA0188 = "0";//发票申请人
            sql = "select isnull(PID,0) PID,isnull(ResumeID,0) ResumeID,isnull(PayTitle,'') PayTitle,isnull(UpA0188,0) UpA0188 from KeyCusHT_Pay where ID=" + ChargeID;
            SqlDataReader sr;
            sr = DA.ExecuteReader(sql);
            // If no row matches, the defaults "0" and "" remain, which skips both the project
            // update and the applicant notification below.
            while (sr.Read())
            {
                ProjectID = sr["PID"].ToString();
                ResumeID = sr["ResumeID"].ToString();
                Title = sr["PayTitle"].ToString();
                UpA0188 = sr["UpA0188"].ToString();
            }
            sr.Close();
            // The reader and then DA are closed before the next command is issued on the same DA
            // instance.
            DA.Close();

            if (ProjectID != "0" && ResumeID != "0")
            {
                // IsPayment becomes 2 when another KeyLY_Pay1 row for the same project and
                // candidate still has PayStep 0, 1, 2 or null, otherwise 1. The current schedule
                // entry, taken from val above, is excluded by ID.
                int IsPayment;//项目-候选人是否已开票
                IsPayment = 1;
                sql = "select count(1) from keyly_pay1 where ID<>" + val.ToString() + " and PID=" + ProjectID + " and RID=" + ResumeID + " and isnull(PayStep,0) in (0,1,2)";
                if (DA.ExecuteScalar(sql).ToString() != "0")
                {
                    IsPayment = 2;
                }

                sql = "update KeyProject_ly set IsPayment=" + IsPayment.ToString() + " where PID=" + ProjectID + " and ResumeID=" + ResumeID;
                DA.ExecuteNonQuery(sql);
            }
            //如果启用了催款提醒则删除提醒任务
            if (GlobalView.GetPressMoneyTSFlagParam() == "1")
            {
                //删除任务提醒
                sql = "delete from OACalendar_Task where FID=" + ChargeID + " and category='催款提醒'";
                //删除日程提醒
                sql += " delete from OACalendar_TS where FID=" + ChargeID + " and category='催款提醒'";
                DA.ExecuteNonQuery(sql);
            }
            string UsersOA = "";
            //成功后流程流转
            UsersOA = UpA0188;
            // UsersOA holds the applicant's A0188; "0" means none was recorded, so no task or
            // alert is created.
            if (UsersOA != "0")
            {
                // SELECT @@IDENTITY in the same batch returns the new task's ID, which becomes
                // TaskID on the alert rows inserted next.
                sql = "insert into OACalendar_Task (FID,TSType,TaskDate,IsAllDay,category,Remark,delta,ToUsers,CreUser,CreTime) values (" + ChargeID + ",23,getdate(),0,'收到款提醒','" + (GlobalCompany.GetCNameByProjectID(ProjectID) + "-" + GlobalProject.GetPNameByID(ProjectID) + "-" + GlobalCandidate.GetResumeA0101ByID(ResumeID) + "-发票抬头：" + Title).Replace("'", "''") + "',0,'" + UsersOA + "'," + user.UserID.ToString() + ",getdate()); SELECT @@IDENTITY ";
                object val_id = DA.ExecuteScalar(sql);

                // One alert row is inserted for each a01 user whose A0188 appears in the IN list,
                // with the same title text as the task.
                sql = " insert into OACalendar_TS (TaskID,category,FID,A0188,Title,TSTime,TSType,TSFlag,CreUser,ReadFlag)" +
                      " select " + val_id.ToString() + ",'收到款提醒'," + ChargeID + ",A0188,'" + (GlobalCompany.GetCNameByProjectID(ProjectID) + "-" + GlobalProject.GetPNameByID(ProjectID) + "-" + GlobalCandidate.GetResumeA0101ByID(ResumeID) + "-发票抬头：" + Title).Replace("'", "''") + "',getdate(),23,0," + user.UserID.ToString() + ",0" +
                      " from a01 where A0188 in (" + UsersOA + ")";
                DA.ExecuteNonQuery(sql);
            }
            //是否创建现金支付单
            try
            {
                // Cash split rows are rescaled only when this parameter is "0".
                if (GlobalView.GetChargeFlagParam() == "0")
                {
                    object AssignID = null;
                    object PayValue = null;

                    sql = "select isnull(AssignID,0) AssignID,PayMoney from KeyCusHT_Pay where ID=" + ChargeID;
                    SqlDataReader gr;
                    gr = DA.ExecuteReader(sql);
                    while (gr.Read())
                    {
                        AssignID = gr["AssignID"];
                        PayValue = gr["PayMoney"];
                    }
                    gr.Close();
                    DA.Close();

                    if (!System.Convert.IsDBNull(AssignID) && AssignID != null && AssignID.ToString() != "0")
                    {
                        // Rescaling happens only when the received fee differs from the planned
                        // PayMoney on the invoice.
                        if (decimal.Parse(PayValue.ToString()) != decimal.Parse(data.fee.ToString()))
                        {
                            sql = "select ID,AssignValue from KeyLYMoneyCash1 where payid=" + AssignID.ToString();
                            DataView dv = (DA.ExecuteWithQuery(sql)).Tables[0].DefaultView;
                            foreach (DataRowView row in dv)
                            {
                                // Revenue and Cash are both set to fee × AssignValue / 100; e.g. a
                                // fee of 10000 with an AssignValue of 30 gives 3000.
                                sql = "update KeyLYMoneyCash1 set Revenue=" + System.Convert.ToString(decimal.Parse(data.fee.ToString()) * decimal.Parse(row["AssignValue"].ToString()) / 100) + ",Cash=" + System.Convert.ToString(decimal.Parse(data.fee.ToString()) * decimal.Parse(row["AssignValue"].ToString()) / 100) + " where ID=" + row["ID"].ToString();
                                DA.ExecuteNonQuery(sql);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
            // The result reports success once the earlier steps finish; exceptions inside the
            // cash-split block are caught and do not change this result.
            return new BaseEntity<string, string>
            {
                status = true,
                data = "",
                message = "收款成功"
            };
        }
        #endregion
	}
}
