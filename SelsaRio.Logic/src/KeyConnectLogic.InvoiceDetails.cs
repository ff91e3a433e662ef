/*
 * Builds invoice data for a recruiting project and candidate from database rows, using plain SQL
 * text through TDataAccess. GetInvoiceDetails starts from a KeyProjectPRNote row, which gives the
 * project (PID) and resume (RID) ids. It then reads the client from KeyProject and the project
 * money from keyproject_ly. Consultant revenue splits come from KeyLY_Pay, with the project group
 * as a fallback, and contract and payment fields come from KeyCusHT_Pay. GetKeyConnectList runs a
 * similar PID/RID lookup from a submission id and returns its result list inside a bd value.
 */
using System.Runtime.CompilerServices;
namespace SelsaRio.Logic
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Security.Cryptography;

    public partial class KeyConnectLogic : BaseLogic
    {
        /// <summary>
        /// Resolves the project and resume behind a KeyProjectResume id, then looks up the matching
        /// keyproject_ly row.
        /// </summary>
        public object GetKeyConnectList(Entity.Query.KeyConnectQuery query)
        {
            List<Entity.Basic.invoice_invoice> result = new List<Entity.Basic.invoice_invoice>();
            LsDataAccess.TDataAccess tda = new LsDataAccess.TDataAccess();
            string strSql = "";
            // The id is converted to a 64-bit integer before it is joined into the SQL text, so a
            // non-numeric value fails here.
            strSql = "select PID,RID from KeyProjectResume where ID="+Convert.ToInt64(query.jobsubmission__id__eq).ToString();
            DataView dv = tda.ExecuteWithQuery(strSql).Tables[0].DefaultView;
            // Without a KeyProjectResume row, both lookups are skipped and the return value is
            // built the same way.
            if (dv.Count > 0)
            {
                string pid =dv[0]["PID"].ToString();
                string rid = dv[0]["RID"].ToString();
                strSql = "select id from keyproject_ly where PID=" + pid + " and ResumeID=" + rid;
                // ExecuteScalar yields the first column of the first row, so only one
                // keyproject_ly id is seen even if several rows match.
                object ly = tda.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(ly))
                {

                }
            }

            return new bd<int, int, bc<int, int>, int, List<Entity.Basic.invoice_invoice>>(1, 1, new bc<int, int>(1110, 2222), 1, result);
        }

        /// <summary>
        /// Assembles one invoice from the PR note with the given id, combining fields from five
        /// tables in sequence.
        /// </summary>
        public Entity.Basic.joborder_shortlist_detail_Invoice GetInvoiceDetails(int id)
        {
            LsDataAccess.TDataAccess tda = new LsDataAccess.TDataAccess();
            string strSql = "";
            // These defaults of "0" stay in the later WHERE clauses when no note row exists.
            string pid = "0";
            string rid = "0";
            // The client id defaults to "1" and is parsed as an int when the invoice is built.
            object khid = "1";
            strSql = "select * from KeyProjectPRNote where ID=" + id.ToString();
            DataView dvpr = tda.ExecuteWithQuery(strSql).Tables[0].DefaultView;
            if (dvpr.Count > 0)
            {
                pid = dvpr[0]["PID"].ToString();
                rid = dvpr[0]["RID"].ToString();
                strSql = "select PCustomer from KeyProject where ID=" + dvpr[0]["PID"].ToString();
                khid=tda.ExecuteScalar(strSql);
                // A null result means no KeyProject row, and DBNull means an empty PCustomer; both
                // fall back to client "1".
                if (Convert.IsDBNull(khid) || khid==null)
                {
                    khid = "1";
                }
            }
            // isnull turns a missing ProjectMoney into 0, so the int.Parse calls below see a
            // number; a value with decimals would still make int.Parse throw.
            strSql = "select ID,PID,isnull(ProjectMoney,0) ProjectMoney,ResumeID from keyproject_ly where PID=" + pid+" and ResumeID="+rid;
            DataView dv = tda.ExecuteWithQuery(strSql).Tables[0].DefaultView;
            #region 
            // dv[0] is read without a count check, so a keyproject_ly row for this PID and
            // ResumeID must exist.
            strSql = "select * from KeyLY_Pay where LYID=" + dv[0]["ID"].ToString();
            DataView dvls = tda.ExecuteWithQuery(strSql).Tables[0].DefaultView;
            List<Entity.Basic.assignment> assignments = new List<Entity.Basic.assignment>();
            if (dvls.Count>0)
            {
                // Set to 1 once any of the six consultant slots is filled; it decides whether the
                // group fallback runs.
                int plslr = 0;
                // Each slot FFn holds a user id, and FFn1 holds that consultant's percentage of
                // ProjectMoney.
                if (!Convert.IsDBNull(dvls[0]["FF1"]) && dvls[0]["FF1"] != null)
                {
                    plslr = 1;
                    Entity.Basic.assignment ls = new Entity.Basic.assignment();
                    ls.type = "Consultant";
                    // The multiply and divide run in int before the decimal cast, so fractions are
                    // dropped: 10001 * 33 / 100 = 330033 / 100 = 3300. The product must also fit
                    // in an int.
                    ls.revenue = (decimal)(int.Parse(dv[0]["ProjectMoney"].ToString()) * int.Parse(dvls[0]["FF11"].ToString())/100);
                    Entity.BaseUser bu = new Entity.BaseUser() { id = int.Parse(dvls[0]["FF1"].ToString()), chineseName = GlobalView.GetChineseA0101byA0188(dvls[0]["FF1"].ToString()) };
                    ls.user = bu;
                    assignments.Add(ls);
                }
                // Slots two to six repeat the first slot's pattern with their own id and
                // percentage columns.
                if (!Convert.IsDBNull(dvls[0]["FF2"]) && dvls[0]["FF2"] != null)
                {
                    plslr = 1;
                    Entity.Basic.assignment ls = new Entity.Basic.assignment();
                    ls.type = "Consultant";
                    ls.revenue = (decimal)(int.Parse(dv[0]["ProjectMoney"].ToString()) * int.Parse(dvls[0]["FF21"].ToString()) / 100);
                    Entity.BaseUser bu = new Entity.BaseUser() { id = int.Parse(dvls[0]["FF2"].ToString()), chineseName = GlobalView.GetChineseA0101byA0188(dvls[0]["FF2"].ToString()) };
                    ls.user = bu;
                    assignments.Add(ls);
                }
                if (!Convert.IsDBNull(dvls[0]["FF3"]) && dvls[0]["FF3"] != null)
                {
                    plslr = 1;
                    Entity.Basic.assignment ls = new Entity.Basic.assignment();
                    ls.type = "Consultant";
                    ls.revenue = (decimal)(int.Parse(dv[0]["ProjectMoney"].ToString()) * int.Parse(dvls[0]["FF31"].ToString()) / 100);
                    Entity.BaseUser bu = new Entity.BaseUser() { id = int.Parse(dvls[0]["FF3"].ToString()), chineseName = GlobalView.GetChineseA0101byA0188(dvls[0]["FF3"].ToString()) };
                    ls.user = bu;
                    assignments.Add(ls);
                }
                if (!Convert.IsDBNull(dvls[0]["FF4"]) && dvls[0]["FF4"] != null)
                {
                    plslr = 1;
                    Entity.Basic.assignment ls = new Entity.Basic.assignment();
                    ls.type = "Consultant";
                    ls.revenue = (decimal)(int.Parse(dv[0]["ProjectMoney"].ToString()) * int.Parse(dvls[0]["FF41"].ToString()) / 100);
                    Entity.BaseUser bu = new Entity.BaseUser() { id = int.Parse(dvls[0]["FF4"].ToString()), chineseName = GlobalView.GetChineseA0101byA0188(dvls[0]["FF4"].ToString()) };
                    ls.user = bu;
                    assignments.Add(ls);
                }
                if (!Convert.IsDBNull(dvls[0]["FF5"]) && dvls[0]["FF5"] != null)
                {
                    plslr = 1;
                    Entity.Basic.assignment ls = new Entity.Basic.assignment();
                    ls.type = "Consultant";
                    ls.revenue = (decimal)(int.Parse(dv[0]["ProjectMoney"].ToString()) * int.Parse(dvls[0]["FF51"].ToString()) / 100);
                    Entity.BaseUser bu = new Entity.BaseUser() { id = int.Parse(dvls[0]["FF5"].ToString()), chineseName = GlobalView.GetChineseA0101byA0188(dvls[0]["FF5"].ToString()) };
                    ls.user = bu;
                    assignments.Add(ls);
                }
                if (!Convert.IsDBNull(dvls[0]["FF6"]) && dvls[0]["FF6"] != null)
                {
                    plslr = 1;
                    Entity.Basic.assignment ls = new Entity.Basic.assignment();
                    ls.type = "Consultant";
                    ls.revenue = (decimal)(int.Parse(dv[0]["ProjectMoney"].ToString()) * int.Parse(dvls[0]["FF61"].ToString()) / 100);
                    Entity.BaseUser bu = new Entity.BaseUser() { id = int.Parse(dvls[0]["FF6"].ToString()), chineseName = GlobalView.GetChineseA0101byA0188(dvls[0]["FF6"].ToString()) };
                    ls.user = bu;
                    assignments.Add(ls);
                }
                // When no slot is filled, every member of the project group is listed as a
                // consultant with zero revenue.
                if(plslr==0)
                {
                    // Only reached when a KeyLY_Pay row exists; without one, assignments stays
                    // empty and no group lookup happens.
                    strSql = "select A0188 from KeyProjectGroup where PID="+pid;
                    DataView dvgr= tda.ExecuteWithQuery(strSql).Tables[0].DefaultView;
                    foreach(DataRowView dr in dvgr)
                    {
                        Entity.Basic.assignment ls = new Entity.Basic.assignment();
                        ls.type = "Consultant";
                        ls.revenue = 0;
                        Entity.BaseUser bu = new Entity.BaseUser() { id = int.Parse(dr["A0188"].ToString()), chineseName = GlobalView.GetChineseA0101byA0188(dr["A0188"].ToString()) };
                        ls.user = bu;
                        assignments.Add(ls);
                    }
                }
            }
            #endregion
            // PayNo is aliased as PayRemark and a null HTID becomes 0; only the first matching
            // payment row is used.
            strSql = "select ID,isnull(HTID,0) HTID,EstimateDate,PayNo PayRemark,finance,PayLSR from KeyCusHT_Pay where PID=" + pid + " and ResumeID=" + rid;
                    DataView dvht = tda.ExecuteWithQuery(strSql).Tables[0].DefaultView;
                    // These defaults apply when there is no KeyCusHT_Pay row: contract "0",
                    // finance "0", and empty date, remark and receiver.
                    string htid = "0";
                    string ee = "";
                    string note = "";
                    string chk ="0";
                    string lsr = "";
                    if (dvht.Count > 0)
                    { htid = dvht[0]["HTID"].ToString(); ee = dvht[0]["EstimateDate"].ToString(); note = dvht[0]["PayRemark"].ToString(); chk = dvht[0]["finance"].ToString();lsr=dvht[0]["PayLSR"].ToString(); }
                    
                    // Fields read from dvpr[0] (ID, ModifyDate, ModifyUser) require the PR note
                    // row to exist, even though the earlier lookup tolerated its absence.
                    Entity.Basic.joborder_shortlist_detail_Invoice invoice = new Entity.Basic.joborder_shortlist_detail_Invoice()
                    {
                        joborder = int.Parse(dv[0]["PID"].ToString()),
                        invoiceAmount =(float)(int.Parse(dv[0]["ProjectMoney"].ToString())),
                        invalidReason = string.Empty,
                        clientContract = htid,
                        jobsubmission =int.Parse(dvpr[0]["ID"].ToString()),
                        candidate = int.Parse(dv[0]["ResumeID"].ToString()),
                        id = int.Parse(dvpr[0]["ID"].ToString()),
                        note = note,
                        paymentReceivedDate = string.Empty,
                        type = "Invoice",
                        status = "Invoice Added",
                        dateAdded = dvpr[0]["ModifyDate"].ToString(),
                        finance = chk,
                        user = new Entity.Basic.joborder_shortlist_detail_user()
                        {
                            id = int.Parse(dvpr[0]["ModifyUser"].ToString()),
                            chineseName = GlobalView.GetChineseA0101byA0188(dvpr[0]["ModifyUser"].ToString())
                        },
                        sentDate = string.Empty,
                        active = true,
                        paymentReceived = 0,
                        lastUpdateDate = dvpr[0]["ModifyDate"].ToString(),
                        client =int.Parse(khid.ToString()),
                        receiver = string.Empty,
                        estimatepaymentReceivedDate=ee,
                        feeCharge = (float)(int.Parse(dv[0]["ProjectMoney"].ToString())),
                        customReceiver =lsr,
                        assignments = assignments
                    };

                    // Both id and jobsubmission carry the PR note id, and invoiceAmount and
                    // feeCharge both equal ProjectMoney as a float.
                    return invoice;
        }
    }
}
