/*
 * Records how the fee for a candidate placed on a job is split among up to seven people, by
 * rewriting that placement's allocation rows in SQL Server. Assign finds the project and resume
 * IDs, plus related contract-payment and customer IDs. It then saves the fee, deletes any earlier
 * allocation and inserts a fresh KeyLY_Pay row. Next it fills that row's per-person columns, adds
 * one KeyLYMoneyCash batch per person, and marks the payment and resume rows as allocated before
 * calling ExeKeyKPIMoney. Every numeric value from the dynamic input passes through ToSqlNumber
 * before it is concatenated into SQL text.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Globalization;
using SelsaRio.Entity;
using log4net;

namespace SelsaRio.Logic.OA
{
    /// <summary>
    /// 访问接口
    /// </summary>
    public partial class KeyConnectLogic : BaseLogic
    {
        /// <summary>
        /// 分配
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public BaseEntity<string, string> Assign(dynamic data)
        {
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string sqlcmd = "";
            string pid = "0";
            string rid = "0";
            int jlid = 0;
            string hid = "0";
            //先取到PID和RID
            if (data.jobid != null && data.candidateid != null)
            {
                // jlid stays 0 when no KeyProjectResume row matches, so the later status update
                // then targets ID 0.
                sqlcmd = "select ID from KeyProjectResume where PID=" + ToSqlNumber((object)data.jobid) + " and RID=" + ToSqlNumber((object)data.candidateid);
                object obj = da.ExecuteScalar(sqlcmd);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    jlid = int.Parse(obj.ToString());
                }
                // pid and rid keep the validated text as given, so the same strings are reused in
                // every later statement.
                pid = ToSqlNumber((object)data.jobid);
                rid = ToSqlNumber((object)data.candidateid);
                //然后取KeyCushT对应的ID
                sqlcmd = "select ID from KeyCusHT_Pay where PID=" + pid + " and ResumeID=" + rid;
                hid = da.ExecuteScalar(sqlcmd).ToString();
            }
            else
            {
                // Reads PID and RID of the KeyProjectResume row whose ID is jlid; if several rows
                // come back the last one wins, and if none do, pid and rid stay "0".
                sqlcmd = "select PID,RID from KeyProjectResume where ID=" + jlid.ToString();
                SqlDataReader dr = da.ExecuteReader(sqlcmd);
                while (dr.Read())
                {
                    pid = dr["PID"].ToString();
                    rid = dr["RID"].ToString();
                }
                dr.Close();
                da.Close();
                sqlcmd = "select ID from KeyCusHT_Pay where PID=" + pid + " and ResumeID=" + rid;
                hid = da.ExecuteScalar(sqlcmd).ToString();
            }

            //取客户ID
            string cid = "0";
            sqlcmd = "select PCustomer from KeyProject where ID=" + pid;
            // Convert.ToString gives "" for both null and DBNull, so a project with no customer
            // falls back to "0" and the INSERT below stays valid SQL.
            cid = Convert.ToString(da.ExecuteScalar(sqlcmd));
            if (cid == "")
            {
                cid = "0";
            }

            sqlcmd = "update KeyProject_LY set ProjectMoney=" + ToSqlNumber((object)data.feeCharge) + " where PID=" + pid + " and ResumeID=" + rid;
            da.ExecuteNonQuery(sqlcmd);

            //最后取lyid
            sqlcmd = "select ID from KeyProject_LY where PID=" + pid + " and ResumeID=" + rid;
            string lyid = da.ExecuteScalar(sqlcmd).ToString();

            // The notes are deleted first because their subquery selects from KeyLY_Pay, which the
            // next statement empties; the three deletes run as one batch.
            sqlcmd = " delete from KeyProjectPRNote where FID in (select ID from KeyLY_Pay where RID=" + rid + " and PID=" + pid + " )";
            sqlcmd = sqlcmd + " delete from KeyLY_Pay where RID=" + rid + " and PID=" + pid;
            sqlcmd = sqlcmd + " delete from KeyLYMoneyCash where PID=" + pid + " and RID=" + rid;
            da.ExecuteNonQuery(sqlcmd);

            //插入分配表
            sqlcmd = "insert into KeyLY_Pay (LYID,PID,RID) values (" + lyid + "," + pid + "," + rid + "); SELECT   @@IDENTITY";
            // SELECT @@IDENTITY returns the new KeyLY_Pay ID, which later keys the column update
            // and the note insert.
            object lypayid = da.ExecuteScalar(sqlcmd);

            int count = 0;
            sqlcmd = "update KeyLY_Pay set ";
            string cashsql = "";
            string allotA0188 = "";
            string pmember = "";
            //循环提成人
            foreach (dynamic item in data.assignments)
            {
                // count rises for every assignment, skipped ones too, so it is the slot number:
                // the third entry always writes FF3 columns even if the second was skipped, and
                // only the first seven entries are considered.
                count++;
                if (count > 7)
                {
                    break;
                }
                // A person is recorded only when both user_id and a non-empty percent are given.
                if (item.user_id != null && item.percent != null && item.percent.ToString() != "")
                {
                    string userid = ToSqlNumber((object)item.user_id);
                    string percent = ToSqlNumber((object)item.percent);
                    allotA0188 += userid + ",";
                    // Each fragment starts with " ,"; for user 12 at 30 percent in slot 2 this
                    // appends " ,FF2=12 ,FF21=30".
                    sqlcmd += " ,FF" + count.ToString() + "=" + userid;
                    sqlcmd += " ,FF" + count.ToString() + "1=" + percent;
                    if (item.percent2 != null)
                    {
                        sqlcmd += " ,FF" + count.ToString() + "111=" + ToSqlNumber((object)item.percent2);
                    }
                    string revenue2 = "0";
                    if (item.revenue2 != null)
                    {
                        revenue2 = ToSqlNumber((object)item.revenue2);
                    }
                    // revenue goes through ToSqlNumber even when absent, so a missing revenue
                    // throws ArgumentException; it fills both the Revenue and Cash columns, while
                    // revenue2 defaults to 0.
                    string revenue = ToSqlNumber((object)item.revenue);
                    cashsql += " insert into KeyLYMoneyCash (PayID,Status,AllotDate,LYID,PID,RID,CustomerID,A0188,Revenue,Cash,Revenue2,OfferDate,WorkDate) select " + hid + ",'22',getdate(),ID,PID,ResumeID," + cid + "," + userid + "," + revenue + "," + revenue + "," + revenue2 + ",LYDate,WorkDate2 from KeyProject_LY where PID=" + pid + " and ResumeID=" + rid;
                    pmember += GlobalView.GetChineseA0101byA0188(userid) + "：业绩" + revenue + "提成" + revenue2;
                }
            }
            // The Replace drops the comma before the first filled slot, turning "set  ,FF1=..."
            // into "set FF1=...".
            if (sqlcmd != "update KeyLY_Pay set ")
            {
                sqlcmd = sqlcmd.Replace("update KeyLY_Pay set  ,", "update KeyLY_Pay set ") + " where ID=" + lypayid.ToString();
                da.ExecuteNonQuery(sqlcmd);
            }
            if (cashsql != "")
            {
                da.ExecuteNonQuery(cashsql);
            }
            sqlcmd = " insert into KeyProjectPRNote (FID,PID,RID,Type,ModifyUser,ModifyDate) values (" + lypayid.ToString() + "," + pid + "," + rid + ",'RevenueAllocation'," + user.UserID.ToString() + ",getdate())";
            sqlcmd = sqlcmd + " update KeyProjectResume set Status='79' where ID=" + jlid.ToString();
            // Only payment rows still at PayStatus '10' move to '22'; single quotes in the names
            // are doubled so pmember fits inside the string literal.
            sqlcmd = sqlcmd + " update KeyCusHT_Pay set PayStatus='22',RevenueAllocation1='" + pmember.Replace("'", "''") + "',AllotDate=getdate(),AllotA0188=" + user.UserID.ToString() + " where PayStatus='10' and PID=" + pid + " and ResumeID=" + rid;
            da.ExecuteNonQuery(sqlcmd);
            //最后要根据配置表写基础KPI计算规则
            if (allotA0188 != "")
            {
                // Strips the trailing comma, so "12,15," becomes "12,15" before it is passed with
                // lyid to ExeKeyKPIMoney.
                allotA0188 = allotA0188.Substring(0, allotA0188.Length - 1);
                ExeKeyKPIMoney(allotA0188, lyid);
            }
            //返回成功
            var entity = new BaseEntity<string, string>()
            {
                status = true,
                data = "",
                message = "分配成功"
            };
            return entity;
        }

        /// <summary>
        /// 校验数值参数，防止拼接SQL注入
        /// </summary>
        private static string ToSqlNumber(object value)
        {
            string text = value == null ? "" : value.ToString();
            decimal number;
            // Accepts optional surrounding whitespace, a sign and a decimal point in invariant
            // culture only, so "-3.5" passes while "1,000", "1e3" and null (read as "") throw.
            if (!decimal.TryParse(text, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number))
            {
                throw new ArgumentException("参数不是有效的数字: " + text);
            }
            // The original text is returned rather than the parsed decimal, so the SQL gets
            // exactly what the caller sent.
            return text;
        }
    }
}
