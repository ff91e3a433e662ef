/*
 * Records a refund against a customer contract payment in KeyCusHT_Pay, then adjusts the linked
 * agency assignment in keyly_pay1 and its cash-share rows in KeyLYMoneyCash1. A "partly" request
 * lowers the amounts and recomputes each share from the reduced total. Any other request marks the
 * payment returned and deactivates the assignment, its cash rows and its notes. Both paths end by
 * passing the affected A0188 list and LYID to the GlobalInvoice KPI routines.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using LsDataAccess;
using SelsaRio.Entity;
using SelsaRio.Core;
using Newtonsoft.Json;
using SelsaRio.UI;

namespace SelsaRio.Logic.OA
{
    public partial class InvoiceLogic : BaseLogic
    {
        /// <summary>
        /// 退款
        /// </summary>
        public BaseEntity<string, string> Refundmoney(dynamic data)
        {
            // The right check runs before any database work, so a refused user gets status false
            // and nothing is written.
            if (!TWebUser.HaveRight("23100108", user.UserID))
            {
                return new BaseEntity<string, string>() { status = false, data = "", message = "没有权限操作，请联系系统管理员授权" };

            }

            TDataAccess dacc = new TDataAccess();

            string strsql = "";
            object maxid;
            // Only the exact value "partly" selects a partial refund; null, empty or any other
            // type falls through to the full-refund branch.
            if (data.type != null && data.type != "" && data.type == "partly")
            {
                #region 部分退款
                // PayMoney and MoneyRev both drop by the fee, while ReturnMoney is set to the fee
                // itself, not accumulated; PayStatus '11' marks the partial case.
                strsql = "update KeyCusHT_Pay set PayMoney=PayMoney-" + ToSqlNumber(data.fee) + ",MoneyRev=MoneyRev-" + ToSqlNumber(data.fee);
                strsql += ", ReturnMoney=" + ToSqlNumber(data.fee) + ",PayStatus='11',ReturnMDate='" + ToSqlText(data.date) + "'";
                strsql += ",ReturnMA0188=" + user.UserID.ToString();
                strsql += ",ReturnMRemark='" + ToSqlText(data.note) + "' where ID=" + ToSqlNumber(data.id);

                dacc.ExecuteNonQuery(strsql);


                // The row is read back after the update to find its linked assignment; isnull
                // turns a missing AssignID into 0, and 0, null or DBNull skip all agency changes.
                strsql = "select isnull(AssignID,0) from KeyCusHT_Pay where ID=" + ToSqlNumber(data.id);
                maxid = dacc.ExecuteScalar(strsql);
                if (!Convert.IsDBNull(maxid) && maxid != null && maxid.ToString() != "0")
                {
                    #region 减少旅游社的账目
                    strsql = "update keyly_pay1 set AssignMoney=AssignMoney-" + ToSqlNumber(data.fee) + " where id=" + maxid.ToString();
                    dacc.ExecuteNonQuery(strsql);



                    // AssignMoney is read again after the subtraction, so the shares below are
                    // based on the reduced total.
                    strsql = "select AssignMoney from keyly_pay1 where id=" + maxid.ToString();
                    object lcpricemax = dacc.ExecuteScalar(strsql);

                    decimal Awardfee = decimal.Parse(lcpricemax.ToString(), NumberStyles.Float);



                    string lcid = "";
                    string k30lyid = "0";
                    string Str1 = "";

                    #region 计算现金流
                    strsql = "select A0188,isnull(LYID,0) LYID,AssignValue,ID from KeyLYMoneyCash1 where PayID=" + maxid.ToString();
                    DataView theMoneyView =
                        dacc.ExecuteWithQuery(strsql).Tables[0].DefaultView;
                    foreach (DataRowView theMoneyRow in theMoneyView)
                    {
                        lcid = lcid + theMoneyRow["A0188"].ToString() + ",";
                        // Only the last row's LYID survives the loop and is passed on.
                        k30lyid = theMoneyRow["LYID"].ToString();
                        // Each share is the new total times its AssignValue percent, e.g.
                        // AssignMoney 1000 and AssignValue 30 give 300, written to both Revenue
                        // and Cash.
                        decimal lcfee = Awardfee * decimal.Parse(theMoneyRow["AssignValue"].ToString(), NumberStyles.Float) / 100;
                        Str1 = Str1 + "update KeyLYMoneyCash1 set  Revenue=" + lcfee.ToString() + ",Cash=" + lcfee.ToString();
                        Str1 = Str1 + " where ID=" + theMoneyRow["ID"].ToString();

                    }
                    #endregion


                    if (lcid.Trim() != "")
                    {
                        // Drops the trailing comma, turning "12,15," into "12,15".
                        lcid = lcid.Substring(0, lcid.Length - 1);

                        if (Str1.Trim() != "")
                        {
                            dacc.ExecuteNonQuery(Str1);
                        }

                        // The KPI routines run only when at least one cash row was found; the
                        // detail call is always given the current year.
                        GlobalInvoice.ExeKeyKPIMoney1Simple(lcid, k30lyid, "");
                        GlobalInvoice.ExeKeyKPIMoney1Detail(DateTime.Now.Year.ToString());

                    }
                    #endregion
                }
                #endregion

            }
            else
            {
                #region 全额退款或取消订单退款
                // Unlike the partial path, PayMoney and MoneyRev are left unchanged; PayStatus
                // '12' marks the full or cancellation refund.
                strsql = "update KeyCusHT_Pay set ReturnMoney=" + ToSqlNumber(data.fee) + ",PayStatus='12',ReturnMDate='" + ToSqlText(data.date) + "'";
                strsql += ",ReturnMA0188=" + user.UserID.ToString();
                strsql += ",ReturnMRemark='" + ToSqlText(data.note) + "' where ID=" + ToSqlNumber(data.id);

                dacc.ExecuteNonQuery(strsql);


                strsql = "select isnull(AssignID,0) from KeyCusHT_Pay where ID=" + ToSqlNumber(data.id);
                maxid = dacc.ExecuteScalar(strsql);
                if (!Convert.IsDBNull(maxid) && maxid != null && maxid.ToString() != "0")
                {
                    #region 减少旅游社的账目
                    // The three updates are joined into one batch, setting PayStep 7 and active 0
                    // on the assignment and its cash rows and deactivating its OfferAssign notes.
                    strsql = "update KeyLY_Pay1 set PayStep=7,active=0 where ID=" + maxid.ToString();

                    strsql = strsql + " update KeyLYMoneyCash1 set PayStep=7,active=0 where PayID=" + maxid.ToString();

                    strsql += " update KeyProjectPRNote set active=0 where  Type='OfferAssign' and FID=" + maxid.ToString();
                    dacc.ExecuteNonQuery(strsql);

                    string lcid = "";
                    string k30lyid = "0";
                    #region 计算现金流
                    strsql = "select A0188,isnull(LYID,0) LYID from KeyLYMoneyCash1 where PayID=" + maxid.ToString();
                    SqlDataReader theMoneyReader = dacc.ExecuteReader(strsql);
                    while (theMoneyReader.Read())
                    {
                        lcid = lcid + theMoneyReader["A0188"].ToString() + ",";
                        k30lyid = theMoneyReader["LYID"].ToString();

                    }
                    // The reader and the connection are closed before the KPI calls run.
                    theMoneyReader.Close();
                    dacc.Close();
                    #endregion


                    if (lcid.Trim() != "")
                    {
                        lcid = lcid.Substring(0, lcid.Length - 1);


                        GlobalInvoice.ExeKeyKPIMoney1Simple(lcid, k30lyid, "");
                        GlobalInvoice.ExeKeyKPIMoney1Detail(DateTime.Now.Year.ToString());

                    }

                    #endregion
                }
                #endregion
            }
            // Success is returned once all statements have run, in either branch.
            return new BaseEntity<string, string>() { status = true, data = "", message = "退款成功" }; ;

        }

        /// <summary>
        /// Parses a number with invariant culture and thousands separators allowed, so "1,234.50"
        /// becomes "1234.50"; null or unparseable input yields an empty string.
        /// </summary>
        private static string ToSqlNumber(object value)
        {
            decimal number;
            if (value != null && decimal.TryParse(value.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out number))
            {
                return number.ToString(CultureInfo.InvariantCulture);
            }
            return "";
        }


    }
}
