/*
 * Deletes one performance allocation, given its ID in data.id, after a permission check and a
 * check that its PayStep is still 0. It then removes the linked cash, contract-payment and note
 * rows and clears the LY record's PayFlag if no allocations remain. Finally it updates KPI figures
 * for the assigned users and creates a calendar task to notify them. All steps share one
 * TDataAccess and run in sequence.
 */
using System;
using System.Linq;
using System.Data.SqlClient;

using System.Web.Security;
using SelsaRio.Core;
using SelsaRio.Entity;
using LsDataAccess;

namespace SelsaRio.Logic.OA
{
    public partial class InvoiceLogic:BaseLogic
    {
        #region 业绩分配

        public BaseEntity<string, string> AssignCancel(dynamic data)
        {
            // Callers without this right get status false before any database work.
            if (!TWebUser.HaveRight("24010264", user.UserID))//无权限
            {
                return new BaseEntity<string,string>() { status = false, data = "", message = "没有权限操作，请联系系统管理员授权" };
            }
            long payID;
            // A null or non-numeric id fails TryParse and returns the parameter-error message.
            if (!long.TryParse(Convert.ToString(data.id), out payID))
            {
                return new BaseEntity<string, string>() { status = false, data = "", message = "参数错误" };
            }
            TDataAccess DA = new TDataAccess();

            #region 判断是否已经名派送，未被删除时不可操作
            string sql = "";
            sql = "select isnull(PayStep,0) from keyly_pay1 where ID=" + payID;
            var PayStep = DA.ExecuteScalar(sql);
            // Only a PayStep that is non-null, not DBNull and not "0" stops the deletion.
            if (!Convert.IsDBNull(PayStep) && PayStep != null && PayStep.ToString() != "0")
            {
                return new BaseEntity<string, string>() { status = false, data = "", message = "只有未申请发票的业绩分配才能删除"};
            }
            #endregion
            #region 删除之前先获取分配人，用于提醒
            // Assigned user IDs must be read before their KeyLYMoneyCash1 rows are deleted below;
            // they build up with a trailing comma, e.g. "12,15,".
            string userids="";
            sql = "select A0188 from KeyLYMoneyCash1 where PayID=" + payID;
            SqlDataReader datas= DA.ExecuteReader(sql);
            while (datas.Read())
            {
                userids += datas["A0188"].ToString()+",";
            }
            datas.Close();
            DA.Close();
            #endregion

            #region 删除

            // The LYID is read before its keyly_pay1 row is deleted, because the PayFlag reset,
            // KPI call and project lookup all use it.
            sql="select LYID from keyly_pay1 where id="+payID;
            var LY = DA.ExecuteScalar(sql);

            // Both deletes run as one batch in a single ExecuteNonQuery.
            sql = "delete from KeyLYMoneyCash1 where payid=" + payID;

            sql += " delete from keyly_pay1 where ID=" + payID;
            DA.ExecuteNonQuery(sql);

            // Only contract payments with PayStatus '02' that point to this allocation through
            // AssignID are removed.
            sql = " delete from KeyCusHT_Pay where PayStatus='02' and isnull(AssignID,0)=" + payID;
            DA.ExecuteNonQuery(sql);

            sql = "delete from KeyProjectPRNote where  Type='OfferAssign' and FID=" + payID;
            DA.ExecuteNonQuery(sql);


            sql = "select count(1) from KeyLYMoneyCash1 where LYID=" + LY.ToString();
            // When no cash rows for this LY remain, its PayFlag is reset to empty.
            if (DA.ExecuteScalar(sql).ToString() == "0")
            {
                sql = " update KeyProject_LY set PayFlag='' where ID=" + LY.ToString();
                DA.ExecuteNonQuery(sql);
            }
            #region 推送
            
            #region  推荐人提醒
            if (userids != "")
            {
                // Drops the trailing comma, so "12,15," becomes "12,15" for the KPI call and the
                // IN list.
                userids = userids.Substring(0, userids.Length - 1);
                if (!Convert.IsDBNull(LY) && LY != null)
                {
                    GlobalInvoice.ExeKeyKPIMoney1(userids, LY.ToString(), "");
                }
            }
            #endregion

            // Both default to "0"; if several rows match, the last row read wins.
            string PID="0";
            string ResumeID = "0";
            sql = " select PID,ResumeID from KeyProject_LY  where ID=" + LY.ToString();
            datas = DA.ExecuteReader(sql);
            while (datas.Read())
            {
                PID = datas["PID"].ToString();
                ResumeID = datas["ResumeID"].ToString();
            }
            datas.Close();
            DA.Close();
            if (!Convert.IsDBNull(PID) && PID != null && PID != "" && userids != "")
            {
                // Quotes are doubled so the text can be embedded in the SQL string literal.
                string category = (GlobalProject.GetPNameByID(PID.ToString()) + "-" + GlobalCompany.GetCNameByProjectID(PID.ToString()) + "-" + GlobalCandidate.GetResumeA0101ByID(ResumeID)).Replace("'", "''");
                //分配人提醒
                sql = "insert into OACalendar_Task (FID,TSType,TaskDate,IsAllDay,category,Remark,delta,ToUsers,CreUser,CreTime)  values (" + PID + ",25,getdate(),0,'业绩分配删除','" + category + "',0,'" + userids + "'," + user.UserID + ",getdate()); SELECT @@IDENTITY ";
                // SELECT @@IDENTITY returns the new task's ID, which links the per-user rows
                // below.
                var TaskID = DA.ExecuteScalar(sql);
                // One notification row is inserted for each a01 record whose A0188 appears in
                // userids.
                sql = "insert into OACalendar_TS (TaskID,category,FID,A0188,Title,TSTime,TSType,TSFlag,CreUser,ReadFlag)  select " + TaskID.ToString() + ",'业绩分配删除'," + PID + ",A0188,'" + category + "',getdate(),25,0," + user.UserID.ToString() + ",0 from a01 where A0188 in (" + userids + ")";
                DA.ExecuteNonQuery(sql);
            }
            #endregion
            #endregion

            return new BaseEntity<string, string>() { status = true, data = "", message = "分配成功" };
        }


        #endregion
    }
}
