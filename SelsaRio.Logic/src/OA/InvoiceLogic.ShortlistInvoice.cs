/*
 * Builds invoice data for a shortlist entry by reading project, resume, revenue-split and payment
 * tables through TDataAccess, using SQL text assembled by string concatenation, and writes invoice
 * details back into the payment table. GetInvoiceDetails and Sendinvoice both start from a
 * KeyProjectPRNote ID and resolve its PID and RID, which key the later lookups. GetInvoiceDetails
 * finds the KeyCusHT_Pay row by PID and ResumeID, while Sendinvoice finds it by PRNoteID and then
 * inserts or updates it. Values from callers pass through SqlNumber or SqlText before entering a
 * query, while values read back from the database are concatenated as they are.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using LsDataAccess;
using Newtonsoft.Json.Linq;
using SelsaRio.Entity;
using SelsaRio.Entity.Query;
using System.Data;
using System.Data.SqlClient;
using Newtonsoft.Json;
using System.Dynamic;

namespace SelsaRio.Logic.OA
{
    public partial class InvoiceLogic : BaseLogic
    {
        /// <summary>
        /// Returns null when the invoice admin flag is "1" and the current user ID is not -99.
        /// Otherwise it looks up the submission's PID and RID and the matching keyproject_ly ID,
        /// and returns a paging object whose list holds no entries and whose cursor and page values
        /// are fixed.
        /// </summary>
        public object GetInvoiceList(InvoiceQuery query)
        {
            if (GlobalView.GetInvoiceAdminFlagParam() == "1" && user.UserID != -99)
            {
                return null;
            }

            List<SelsaRio.Entity.Basic.invoice_invoice> list = new List<Entity.Basic.invoice_invoice>();

            TDataAccess da = new TDataAccess();
            string query1 = "";
            
            // A non-numeric jobsubmission__id__eq becomes NULL, so the filter matches no row and
            // the nested lookup is skipped.
            query1 = "select PID,RID from KeyProjectResume where ID=" + SqlNumber(query.jobsubmission__id__eq);
            DataView dvtemp = da.ExecuteWithQuery(query1).Tables[0].DefaultView;
            if (dvtemp.Count > 0)
            {
                string pid = dvtemp[0]["PID"].ToString();
                string rid = dvtemp[0]["RID"].ToString();
                query1 = "select id from keyproject_ly where PID=" + pid + " and ResumeID=" + rid;
                object obj = da.ExecuteScalar(query1);
                if (!Convert.IsDBNull(obj))
                {

                }
            }

            return new { current = 1, count = 1, cursor = new { start = 1110, end = 2222 }, pages = 1, list = list };
        }

        /// <summary>
        /// Assembles one invoice view from the KeyProjectPRNote row with this ID. It combines the
        /// note, the project's customer, the keyproject_ly money row, the revenue split in
        /// KeyLY_Pay, or the project group when no split exists, and the first KeyCusHT_Pay row for
        /// the same PID and ResumeID.
        /// </summary>
        public SelsaRio.Entity.Basic.joborder_shortlist_detail_Invoice GetInvoiceDetails(int id)
        {
            TDataAccess da = new TDataAccess();
            string query1 = "";

            string prid = "0";
            string rlid = "0";
            // c holds the client ID as an object. It stays "1" when no note row exists or the
            // project has no PCustomer, and it is parsed with Int32.Parse at the end, so a
            // non-integer PCustomer throws.
            object c = "1";
            query1 = "select * from KeyProjectPRNote where ID=" + id.ToString();
            DataView dvtemp = da.ExecuteWithQuery(query1).Tables[0].DefaultView;
            if (dvtemp.Count > 0)
            {
                prid = dvtemp[0]["PID"].ToString();
                rlid = dvtemp[0]["RID"].ToString();

                query1 = "select PCustomer from KeyProject where ID=" + dvtemp[0]["PID"].ToString();
                c = da.ExecuteScalar(query1);
                if (Convert.IsDBNull(c) || c == null)
                {
                    c = "1";
                }
            }

            // When no note row exists, prid and rlid remain "0". The next query reads row 0 of
            // this result without checking its count, so a keyproject_ly row for the PID and
            // ResumeID is a precondition; isnull makes ProjectMoney 0 rather than NULL.
            query1 = "select ID,PID,isnull(ProjectMoney,0) ProjectMoney,ResumeID from keyproject_ly where PID=" + prid + " and ResumeID=" + rlid;
            DataView dv_ly_1 = da.ExecuteWithQuery(query1).Tables[0].DefaultView;

            query1 = "select * from KeyLY_Pay where LYID=" + dv_ly_1[0]["ID"].ToString();
            DataView dv_ly = da.ExecuteWithQuery(query1).Tables[0].DefaultView;
            List<SelsaRio.Entity.Basic.assignment> assignmentslist =
                new List<Entity.Basic.assignment>();
            if (dv_ly.Count > 0)
            {
                // hassub becomes 1 once any of the six FF slots holds a user, and it decides
                // whether the KeyProjectGroup fallback below runs.
                int hassub = 0;
                // Each slot pairs a user ID in FFn with a percentage in FFn1. Slots are checked in
                // order 1 to 6 and each non-null one adds one assignment, so the list keeps slot
                // order and holds at most six entries.
                if (!Convert.IsDBNull(dv_ly[0]["FF1"]) && dv_ly[0]["FF1"] != null)
                {
                    hassub = 1;
                    SelsaRio.Entity.Basic.assignment assign1 = new Entity.Basic.assignment() { };
                    assign1.type = "Consultant";
                    // Integer math: the product is taken before dividing by 100, so the share is
                    // truncated toward zero. Example: ProjectMoney 15000 with FF11 = 33 gives
                    // 15000*33 = 495000, /100 = 4950. ProjectMoney is rounded; FF11 must parse
                    // as int or this throws.
                    assign1.revenue = Convert.ToInt32(dv_ly_1[0]["ProjectMoney"]) * int.Parse(dv_ly[0]["FF11"].ToString()) / 100;
                    // FF1 must also parse as int, and the display name is looked up from the same
                    // ID.
                    assign1.user = new Entity.BaseUser()
                    {
                        id = int.Parse(dv_ly[0]["FF1"].ToString()),
                        chineseName = GlobalView.GetChineseA0101byA0188(dv_ly[0]["FF1"].ToString())
                    };
                    assignmentslist.Add(assign1);
                }

                if (!Convert.IsDBNull(dv_ly[0]["FF2"]) && dv_ly[0]["FF2"] != null)
                {
                    hassub = 1;
                    SelsaRio.Entity.Basic.assignment assign2 = new Entity.Basic.assignment() { };
                    assign2.type = "Consultant";
                    assign2.revenue = Convert.ToInt32(dv_ly_1[0]["ProjectMoney"]) * int.Parse(dv_ly[0]["FF21"].ToString()) / 100;
                    assign2.user = new Entity.BaseUser()
                    {
                        id = int.Parse(dv_ly[0]["FF2"].ToString()),
                        chineseName = GlobalView.GetChineseA0101byA0188(dv_ly[0]["FF2"].ToString())
                    };
                    assignmentslist.Add(assign2);
                }

                if (!Convert.IsDBNull(dv_ly[0]["FF3"]) && dv_ly[0]["FF3"] != null)
                {
                    hassub = 1;
                    SelsaRio.Entity.Basic.assignment assign3 = new Entity.Basic.assignment() { };
                    assign3.type = "Consultant";
                    assign3.revenue = Convert.ToInt32(dv_ly_1[0]["ProjectMoney"]) * int.Parse(dv_ly[0]["FF31"].ToString()) / 100;
                    assign3.user = new Entity.BaseUser()
                    {
                        id = int.Parse(dv_ly[0]["FF3"].ToString()),
                        chineseName = GlobalView.GetChineseA0101byA0188(dv_ly[0]["FF3"].ToString())
                    };
                    assignmentslist.Add(assign3);
                }

                if (!Convert.IsDBNull(dv_ly[0]["FF4"]) && dv_ly[0]["FF4"] != null)
                {
                    hassub = 1;
                    SelsaRio.Entity.Basic.assignment assign4 = new Entity.Basic.assignment() { };
                    assign4.type = "Consultant";
                    assign4.revenue = Convert.ToInt32(dv_ly_1[0]["ProjectMoney"]) * int.Parse(dv_ly[0]["FF41"].ToString()) / 100;
                    assign4.user = new Entity.BaseUser()
                    {
                        id = int.Parse(dv_ly[0]["FF4"].ToString()),
                        chineseName = GlobalView.GetChineseA0101byA0188(dv_ly[0]["FF4"].ToString())
                    };
                    assignmentslist.Add(assign4);
                }

                if (!Convert.IsDBNull(dv_ly[0]["FF5"]) && dv_ly[0]["FF5"] != null)
                {
                    hassub = 1;
                    SelsaRio.Entity.Basic.assignment assign5 = new Entity.Basic.assignment() { };
                    assign5.type = "Consultant";
                    assign5.revenue = Convert.ToInt32(dv_ly_1[0]["ProjectMoney"]) * int.Parse(dv_ly[0]["FF51"].ToString()) / 100;
                    assign5.user = new Entity.BaseUser()
                    {
                        id = int.Parse(dv_ly[0]["FF5"].ToString()),
                        chineseName = GlobalView.GetChineseA0101byA0188(dv_ly[0]["FF5"].ToString())
                    };
                    assignmentslist.Add(assign5);
                }

                if (!Convert.IsDBNull(dv_ly[0]["FF6"]) && dv_ly[0]["FF6"] != null)
                {
                    hassub = 1;
                    SelsaRio.Entity.Basic.assignment assign6 = new Entity.Basic.assignment() { };
                    assign6.type = "Consultant";
                    assign6.revenue = Convert.ToInt32(dv_ly_1[0]["ProjectMoney"]) * int.Parse(dv_ly[0]["FF61"].ToString()) / 100;
                    assign6.user = new Entity.BaseUser()
                    {
                        id = int.Parse(dv_ly[0]["FF6"].ToString()),
                        chineseName = GlobalView.GetChineseA0101byA0188(dv_ly[0]["FF6"].ToString())
                    };
                    assignmentslist.Add(assign6);
                }

                // With no split recorded, every member of the project group is listed as a
                // Consultant with zero revenue. This runs only when a KeyLY_Pay row exists;
                // without one the assignments list stays empty.
                if (hassub == 0)
                {
                    query1 = "select A0188 from KeyProjectGroup where PID=" + prid;
                    DataView dvgroup = da.ExecuteWithQuery(query1).Tables[0].DefaultView;
                    foreach (DataRowView drv in dvgroup)
                    {
                        SelsaRio.Entity.Basic.assignment assign1 = new Entity.Basic.assignment() { };
                        assign1.type = "Consultant";
                        assign1.revenue = 0;
                        assign1.user = new Entity.BaseUser()
                        {
                            id = int.Parse(drv["A0188"].ToString()),
                            chineseName = GlobalView.GetChineseA0101byA0188(drv["A0188"].ToString())
                        };
                        assignmentslist.Add(assign1);
                    }
                }
            }

            // Only the first matching payment row is used. Without one, the contract defaults to
            // "0", finance to "0", and the date, note and receiver to empty strings.
            query1 = "select ID,isnull(HTID,0) HTID,EstimateDate,PayNo PayRemark,finance,PayLSR from KeyCusHT_Pay where PID=" + prid + " and ResumeID=" + rlid;
            DataView dvcus = da.ExecuteWithQuery(query1).Tables[0].DefaultView;
            string htid = "0";
            string estimatepaymentReceivedDate = "";
            string paynote = "";
            string finance = "0";
            string lsr = "";
            if (dvcus.Count > 0)
            {
                htid = dvcus[0]["HTID"].ToString();
                estimatepaymentReceivedDate = dvcus[0]["EstimateDate"].ToString();
                paynote = dvcus[0]["PayRemark"].ToString();
                finance = dvcus[0]["finance"].ToString();
                lsr = dvcus[0]["PayLSR"].ToString();
            }

            // id and jobsubmission both take the note ID, and dateAdded and lastUpdateDate both
            // take its ModifyDate, so dvtemp must have a row here and ModifyUser must parse as
            // int. invoiceAmount and feeCharge are the same ProjectMoney converted to float.
            SelsaRio.Entity.Basic.joborder_shortlist_detail_Invoice invoice = new Entity.Basic.joborder_shortlist_detail_Invoice()
            {
                joborder = int.Parse(dv_ly_1[0]["PID"].ToString()),
                invoiceAmount = Convert.ToSingle(dv_ly_1[0]["ProjectMoney"]),
                invalidReason = string.Empty,
                clientContract = htid,
                jobsubmission = int.Parse(dvtemp[0]["ID"].ToString()),
                candidate = int.Parse(dv_ly_1[0]["ResumeID"].ToString()),
                id = int.Parse(dvtemp[0]["ID"].ToString()),
                note = paynote,
                paymentReceivedDate = string.Empty,
                type = "Invoice",
                status = "Invoice Added",
                dateAdded = dvtemp[0]["ModifyDate"].ToString(),
                finance = finance,
                user = new Entity.Basic.joborder_shortlist_detail_user()
                {
                    id = int.Parse(dvtemp[0]["ModifyUser"].ToString()),
                    chineseName = GlobalView.GetChineseA0101byA0188(dvtemp[0]["ModifyUser"].ToString())
                },
                sentDate = string.Empty,
                active = true,
                paymentReceived = 0,
                lastUpdateDate = dvtemp[0]["ModifyDate"].ToString(),
                client = Int32.Parse(c.ToString()),
                receiver = string.Empty,
                estimatepaymentReceivedDate = estimatepaymentReceivedDate,
                feeCharge = Convert.ToSingle(dv_ly_1[0]["ProjectMoney"]),
                customReceiver = lsr,
                assignments = assignmentslist
            };
            return invoice;
        }

        /// <summary>
        /// Saves the invoice fields in data for the note with the given ID. It resolves PID and
        /// RID, looks up the customer, contract title and project money, then inserts a
        /// KeyCusHT_Pay row with PayStatus '02' if none is linked to the note, or updates the
        /// linked row. data must expose clientContract, estimatepaymentReceivedDate, note, finance
        /// and customReceiver. The returned entity reports success with empty data and message once
        /// the statements have run.
        /// </summary>
        public SelsaRio.Entity.BaseEntity<string,string> Sendinvoice(dynamic data,int id)
        {
            TDataAccess da = new TDataAccess();
            string query1 = "";

            string pid = "0";
            string rid = "0";
            string cusid = "0";
            query1 = "select PID,RID from KeyProjectPRNote where ID=" + id.ToString();
            SqlDataReader dr = da.ExecuteReader(query1);
            // If several rows matched, the last one read wins; with none, pid and rid stay "0".
            while (dr.Read())
            {
                pid = dr["PID"].ToString();
                rid = dr["RID"].ToString();

            }

            dr.Close();
            da.Close();

            query1 = "select PCustomer from KeyProject where ID=" + pid;
            // The PCustomer value passes through SqlNumber, so a non-numeric one is written as
            // NULL in the insert.
            cusid = SqlNumber(da.ExecuteScalar(query1).ToString());

            query1 = "select ID from KeyCusHT_Pay where PRNoteID=" + id.ToString();
            object htidobj = da.ExecuteScalar(query1);
            string title = "";
            string money = "";
            // A null or DBNull result means no payment row is linked to this note yet, so one is
            // inserted; otherwise the ID found names the row to update.
            if (Convert.IsDBNull(htidobj) || htidobj == null)
            {
                // A clientContract that is not numeric becomes NULL, which matches no contract, so
                // ExecuteScalar returns null and the title is empty.
                query1 = "select isnull(invoiceTitle,'') from keycustomer_ht where ID=" + SqlNumber((object)data.clientContract);
                title = Convert.ToString(da.ExecuteScalar(query1));

                query1 = "select isnull(ProjectMoney,0) from keyproject_ly where PID=" + pid + " and ResumeID=" + rid;
                // money is read from the database, not taken from data, so PayMoney is set to the
                // current ProjectMoney on both insert and update.
                money = da.ExecuteScalar(query1).ToString();

                // Text values are quoted after SqlText doubles their single quotes. Numbers go in
                // unquoted after SqlNumber, so an empty or non-numeric contract or finance value
                // stores NULL. UpA0188 records the current user and UpTime the server time.
                query1 = "insert into KeyCusHT_Pay (CustomerID,PRNoteID,PayStatus,PayMoney,PayTitle,HTID,PID,UpA0188,UpTime,ResumeID,EstimateDate,PayNo,finance,PayLSR ) values ("
                    + cusid + "," + id.ToString() + ",'02'," + money + ",'" + SqlText(title) + "'," + SqlNumber((object)data.clientContract) + "," + pid + "," + user.UserID.ToString() + ",getdate()," + rid + ",'" + SqlText((object)data.estimatepaymentReceivedDate) + "','" + SqlText((object)data.note) + "'," + SqlNumber((object)data.finance) + ",'" + SqlText((object)data.customReceiver) + "')";
                da.ExecuteNonQuery(query1);
            }
            else
            {
                query1 = "select isnull(invoiceTitle,'') from keycustomer_ht where ID=" + SqlNumber((object)data.clientContract);
                title = Convert.ToString(da.ExecuteScalar(query1));

                query1 = "select isnull(ProjectMoney,0) from keyproject_ly where PID=" + pid + " and ResumeID=" + rid;
                money = da.ExecuteScalar(query1).ToString();

                // The update rewrites the same fields as the insert, except CustomerID, PRNoteID,
                // PayStatus, PID, ResumeID, UpA0188 and UpTime, which keep their stored values.
                query1 = "update KeyCusHT_Pay set PayMoney=" + money + ",PayTitle='" + SqlText(title) + "',HTID=" + SqlNumber((object)data.clientContract)
                    + ",EstimateDate='" + SqlText((object)data.estimatepaymentReceivedDate) + "',PayNo='" + SqlText((object)data.note) + "',finance=" + SqlNumber((object)data.finance) + ",PayLSR='" + SqlText((object)data.customReceiver) + "' where ID=" + htidobj.ToString();
                da.ExecuteNonQuery(query1);
            }
            return new SelsaRio.Entity.BaseEntity<string, string>() { status = true,data="",message="" };
        }

        /// <summary>
        /// Turns value into text for a quoted SQL literal by doubling each single quote, so it's
        /// becomes it''s. A null value converts to an empty string.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Renders value as an unquoted SQL number, parsed with the invariant culture and
        /// NumberStyles.Number, which allows a sign, a decimal point, thousands separators and
        /// surrounding spaces. For example, " 1,234.50" gives "1234.50". Anything else, including
        /// null or empty text, gives the literal NULL, which matches no row in an equality filter.
        /// </summary>
        private static string SqlNumber(object value)
        {
            decimal number;
            if (decimal.TryParse(Convert.ToString(value), NumberStyles.Number, CultureInfo.InvariantCulture, out number))
            {
                return number.ToString(CultureInfo.InvariantCulture);
            }
            return "NULL";
        }
    }
}
