/*
 * Deletes invoice rows by id after two gate checks: a system flag that blocks deletion and a right
 * check for the current user. For each id it reads the customer and assignment linked to the
 * invoice row, deletes the assignment's cash, pay and note rows together with the invoice row in
 * one SQL batch, then recounts the customer's remaining invoices into its counter.
 */
using System;
using System.Data;
using System.Data.SqlClient;//引用 SqlTransaction类
using LsDataAccess;
using SelsaRio;
using SelsaRio.Core;
using System.Web;
using ThoughtWorks.QRCode.Codec;
using System.Drawing.Drawing2D;
using System.Linq;
using Newtonsoft.Json.Linq;
using SelsaRio.Entity.OA;
using SelsaRio.Logic.OA;
using System.Data.SqlTypes;
using SelsaRio.Entity;

namespace SelsaRio.Logic.OA
{
    /// <summary>
    /// 发票操作类。
    /// </summary>
    public partial class InvoiceLogic : BaseLogic
    {
        /// <summary>
        /// 删除发票
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public BaseEntity<string, string> DeleteInvoice(dynamic data)
        {
            TDataAccess pda = new TDataAccess();
            string scmd = "";
            // When the flag is "1", nothing is deleted and a failure result goes back at once.
            if (GlobalView.GetDemoSystemFlagParam() == "1")
            {
                return new BaseEntity<string, string>()
                {
                    status = false,
                    data = "",
                    message = "试用系统，不能删除发票。"
                };
            }

            // The right is checked once for the whole list, before any id is touched.
            if (!TWebUser.HaveRight("23100199", user.UserID))
            {
                return new BaseEntity<string, string>()
                {
                    status = false,
                    data = "",
                    message = "没有权限操作，请联系系统管理员授权"
                };
            }

            // Each id is handled on its own in its own transaction; a failure stops only that invoice
            // and the later ids still run.
            foreach (var item in data.ids)
            {
                // The cast runs before the try, so an item that cannot be cast to int ends the
                // method with an exception instead of being skipped.
                int nid = (int)item;
                try
                {
                    object objCid, objAssignID;
                    string sdel = "";
                    scmd = "select CustomerID from KeyCusHT_Pay where id=" + nid.ToString();
                    objCid = pda.ExecuteScalar(scmd);
                    // isnull turns a null AssignID into 0, so for an existing row the linked
                    // deletes below run against id 0.
                    scmd = "select isnull(AssignID,0) from KeyCusHT_Pay where id=" + nid.ToString();
                    objAssignID = pda.ExecuteScalar(scmd);
                    if (!Convert.IsDBNull(objAssignID) && objAssignID != null)
                    {
                        scmd = "delete from KeyLYMoneyCash1 where payid=" + objAssignID.ToString();
                        scmd = scmd + " delete from keyly_pay1 where ID=" + objAssignID.ToString();
                        sdel = scmd;
                        //把备注信息删
                        scmd = "delete from KeyProjectPRNote where  Type='OfferAssign' and FID=" + objAssignID.ToString();
                        sdel = sdel + " " + scmd;
                    }
                    scmd = "delete KeyCusHT_Pay where id=" + nid.ToString();
                    // xact_abort rolls back the whole batch if any statement fails, so the linked
                    // rows and the invoice row are removed together or not at all.
                    pda.ExecuteNonQuery("set xact_abort on begin tran " + sdel + " " + scmd + " commit tran");
                    //修改
                    if (!Convert.IsDBNull(objCid) && objCid != null)
                    {
                        // The count runs after the delete has committed and outside its
                        // transaction; a customer with 3 invoices, one deleted, gets InvoiceCnt 2.
                        scmd = " update KeyCustomer set InvoiceCnt=" + pda.ExecuteScalar("select count(1) from KeyCusHT_Pay where customerid=" + objCid.ToString()).ToString() + " where id=" + objCid.ToString();
                        pda.ExecuteNonQuery(scmd);
                    }
                }
                catch (Exception)
                {
                }
            }

            // Reached once every id has been tried.
            return new BaseEntity<string, string>()
            {
                status = true,
                data = "",
                message = "操作成功"
            };
        }
    }
}
