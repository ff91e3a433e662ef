/*
 * Cancels the commission allocation for one project and one resume or staff ID. It first reads a
 * date from KeyLYMoneyCash1, then resets the pay flag and deletes the pay and summary rows. If a
 * date was found, it rebuilds the monthly sales commission tables for the staff listed in
 * KeyKPIMoney1 for that date's year. The date must be read before the deletes, because the same
 * KeyLYMoneyCash1 rows are removed later. Any exception ends the method silently.
 */
using System;
using System.Linq;

namespace SelsaRio.Logic
{
    internal partial class GlobalProject
    {
        /// <summary>
        /// 注销绩效提成方法，用于记录汇总及删除兑奖记录
        /// <param name="PID">项目ID</param>
        /// <param name="CCOrRID">简历ID或内部员工ID</param>
        /// </summary>
        public static void CancelLYRevenueAllocation(string PID, string CCOrRID)
        {
            try
            {
                long pidValue, ridValue;
                // Both IDs must parse as 64-bit integers before they are put into SQL text, so
                // input such as "12a" returns without any database call.
                if (!long.TryParse(PID, out pidValue) || !long.TryParse(CCOrRID, out ridValue))
                {
                    return;
                }

                LsDataAccess.TDataAccess db = new LsDataAccess.TDataAccess();
                string sql = "";

                #region 删除兑奖记录
                sql = "select ID from KeyProjectResume where PID=" + PID + " and RID=" + CCOrRID;
                // ExecuteScalar gives null when no row matches and DBNull when the column is null,
                // so both cases are checked.
                object keyProjectResumeIDorg = db.ExecuteScalar(sql);
                if (!Convert.IsDBNull(keyProjectResumeIDorg) && keyProjectResumeIDorg != null)
                {
                    string keyProjectResumeID = keyProjectResumeIDorg.ToString();
                }
                String keyLYMoneyCash1OrKeyLYMoneyCash10Date = "";
                // A parameter value of "1" takes WorkDate as the accrual date; any other value
                // takes OfferDate.
                if (GlobalView.GetKeyRYResultTZF11FlagParam() == "1")
                {
                    sql = "select WorkDate from KeyLYMoneyCash1 where PID=" + PID.ToString() + " and RID=" + CCOrRID.ToString();
                    object keyLYMoneyCash1OrKeyLYMoneyCash10DateOrg = db.ExecuteScalar(sql);
                    if (!Convert.IsDBNull(keyLYMoneyCash1OrKeyLYMoneyCash10DateOrg) && keyLYMoneyCash1OrKeyLYMoneyCash10DateOrg != null)
                    {
                        keyLYMoneyCash1OrKeyLYMoneyCash10Date = keyLYMoneyCash1OrKeyLYMoneyCash10DateOrg.ToString();
                    }
                }
                else
                {
                    sql = "select OfferDate from KeyLYMoneyCash1 where PID=" + PID.ToString() + " and RID=" + CCOrRID.ToString();
                    object keyLYMoneyCash1OrKeyLYMoneyCash10DateOrg = db.ExecuteScalar(sql);
                    if (!Convert.IsDBNull(keyLYMoneyCash1OrKeyLYMoneyCash10DateOrg) && keyLYMoneyCash1OrKeyLYMoneyCash10DateOrg != null)
                    {
                        keyLYMoneyCash1OrKeyLYMoneyCash10Date = keyLYMoneyCash1OrKeyLYMoneyCash10DateOrg.ToString();
                    }
                }
                sql = " update KeyProject_LY set PayFlag='' where PID=" + PID.ToString() + " and ResumeID=" + CCOrRID.ToString();//更新为支付标志为 为支付，以便后面可以再次计提。
                db.ExecuteNonQuery(sql);
                sql = " delete from KeyLY_Pay where RID=" + CCOrRID + " and PID=" + PID;//删除之前已支取绩效提成
                // The two deletes run as one batch, and isnull makes a null paystep count as 0, so
                // null, 0 and 1 rows are removed and later steps are kept.
                sql = sql + " delete from KeyLY_Pay1 where isnull(paystep,0) in (0,1) and RID=" + CCOrRID + " and PID=" + PID;//删除之前已支取绩效提成
                db.ExecuteNonQuery(sql);

                sql = " delete from KeyLYMoneyCash where PID=" + PID.ToString() + " and RID=" + CCOrRID.ToString();//删除按人门店统计的计提绩效汇总表
                sql = sql + " delete from KeyLYMoneyCash1 where isnull(paystep,0) in (0,1) and PID=" + PID.ToString() + " and RID=" + CCOrRID.ToString();//删除按人门店统计的支取绩效汇总表
                db.ExecuteNonQuery(sql);

                // A null PayStatus becomes '' here, so only rows marked '02' are deleted.
                sql = "delete from keycusht_pay where isnull(PayStatus,'')='02' and PID=" + PID.ToString() + " and ResumeID=" + CCOrRID.ToString();//删除支取记录
                db.ExecuteNonQuery(sql);

                #endregion

                #region 注销
                // If no date was found, the deletes above stay in place and no tables are rebuilt.
                if (keyLYMoneyCash1OrKeyLYMoneyCash10Date.Trim() != "")
                {
                    // A failure here, such as a date Convert.ToDateTime cannot parse, is swallowed
                    // after the deletions have already run.
                    try
                    {
                        string A0188 = "";
                        sql = "select A0188 from KeyKPIMoney1 where yearid=" + Convert.ToDateTime(keyLYMoneyCash1OrKeyLYMoneyCash10Date).Year.ToString();
                        System.Data.SqlClient.SqlDataReader sr = db.ExecuteReader(sql);
                        while (sr.Read())
                        {
                            // Builds a comma-separated ID list with a trailing comma, for example
                            // "7,9,".
                            A0188 = A0188 + sr["a0188"].ToString() + ",";
                        }
                        sr.Close();
                        // Closes the reader and connection before the GlobalInvoice calls.
                        db.Close();

                        if (A0188.Trim() != "")
                        {
                            // Strips the trailing comma, so "7,9," becomes "7,9".
                            A0188 = A0188.Substring(0, A0188.Length - 1);
                            GlobalInvoice.ExeKeyKPIMoney(A0188, "0");//生成逐月销售额提成临时表
                            // Runs after ExeKeyKPIMoney and receives the accrual date as well as
                            // the ID list.
                            GlobalInvoice.ExeKeyKPIMoney1(A0188, "0", keyLYMoneyCash1OrKeyLYMoneyCash10Date);//生成含税的逐月销售额提成临时表
                        }
                    }
                    catch
                    {
                    }
                }
                #endregion
            }
            catch
            {
            }
        }
    }
}
