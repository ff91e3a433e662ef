/*
 * Turns one contact row from a data view into an OA contact-card entity. It adds the contact's
 * follow-up history from keycustomer_ls, and hides phone, mail, QQ and WeChat fields according to
 * global settings, the caller's phone right and the row's share level. A second mapper builds the
 * extended-field card without any hiding or history filtering. Small lookup helpers turn stored
 * codes for sex, importance and payment status into display text. Both mappers create their own
 * data access object per call and swallow every exception, returning whatever was filled before
 * the failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 姓名名片
    /// </summary>
    class GlobalKeyConnect
    {
        /// <summary>
        /// Maps the row and returns the card. A user ID of -99 skips both the history secrecy
        /// filter and the share-level contact hiding. An iRightPhone of 0 means the caller may not
        /// see contact details when masking is switched on. The card comes back even if a step
        /// fails, with later fields left at their defaults.
        /// </summary>
        public static SelsaRio.Entity.OA.KeyConnect GetKeyConnectByDataRowView(DataRowView drv, bool hasCommitReturn, bool hasEdit, bool hasApproval, int iRightPhone, int iUserID)
        {
            LsDataAccess.TDataAccess db = new LsDataAccess.TDataAccess();
            string Sql = "";
            SelsaRio.Entity.OA.KeyConnect op = new SelsaRio.Entity.OA.KeyConnect();
            try
            {
                // ID, FID and CreUser must be integers; a blank or non-numeric value throws into
                // the outer catch and ends mapping at that point.
                op.id = int.Parse(drv["ID"].ToString());
                op.fid = int.Parse(drv["FID"].ToString());
                op.CName = drv["CName"].ToString();
                op.CSex = new SelsaRio.Entity.OA.select() { text = FormatCSexBMToMC(drv["CSex"].ToString()), value = drv["CSex"].ToString() };
                op.CDuty = drv["CDuty"].ToString();
                op.LastDate = drv["LastDate"].ToString();
                op.note = drv["CNote"].ToString();
                op.CreUser = new SelsaRio.Entity.OA.user() { id = int.Parse(drv["CreUser"].ToString()), name = GlobalView.GetChineseA0101byA0188(drv["CreUser"].ToString()) };
                // Maintainers are parsed only when MaintenanceUser is non-empty; the share list
                // is parsed on its own below.
                if (!Convert.IsDBNull(drv["MaintenanceUser"]) && drv["MaintenanceUser"] != null && drv["MaintenanceUser"].ToString() != "")
                {
                    try
                    {
                        // A non-numeric entry throws and stops the loop, keeping only the users
                        // added before it: "12,x,15" yields user 12 alone. Blank entries from
                        // doubled or trailing commas are skipped.
                        foreach (string str in (drv["MaintenanceUser"].ToString()).Split(','))
                        {
                            if (str.Trim() != "")
                                op.MaintenanceUser.Add(new SelsaRio.Entity.OA.user() { id = int.Parse(str.Trim()), name = GlobalView.GetChineseA0101byA0188(str.Trim()) });
                        }
                    }
                    catch (Exception ex)
                    { }
                }
                try
                {
                    // A DBNull ShareList turns into an empty string, which splits to one blank
                    // entry and adds no one.
                    foreach (string str in (drv["ShareList"].ToString()).Split(','))
                    {
                        if (str.Trim() != "")
                            op.sharelist.Add(new SelsaRio.Entity.OA.user() { id = int.Parse(str.Trim()), name = GlobalView.GetChineseA0101byA0188(str.Trim()) });
                    }
                }
                catch (Exception ex)
                { }

                op.CreDate = drv["CreDate"].ToString();

                op.type = new SelsaRio.Entity.OA.select() { text = FormatTypeBMToMC(drv["CF3"].ToString()), value = drv["CF3"].ToString() };
                // The edit, approve and make flags are set to true on every card.
                op.action = new SelsaRio.Entity.OA.KeyConnect_action() { edit = true, approve = true, make = true};
                op.company = new SelsaRio.Entity.OA.KeyConnect_ext() { id = drv["FID"].ToString(), name = GlobalCompany.GetCNameByID(drv["FID"].ToString()) };

                List<string> list_history = new List<string>();
                Sql = "select LsDate,Remark,LsA0188,isnull(iSecret,0) iSecret,isnull(Type1,'') Type1,isnull(purpose,'') purpose from keycustomer_ls where CustomerCID=" + op.id.ToString() + " order by id desc";
                // With the secrecy setting on, the caller sees records that are not secret, that
                // the caller wrote, or whose writer falls inside the A01 scope that
                // TWebUser.GetTableFilter builds for the caller.
                if (GlobalView.GetLSSecretFlagParam() == "1" && iUserID != -99)
                {
                    Sql = "select LsDate,Remark,LsA0188,isnull(iSecret,0) iSecret,isnull(Type1,'') Type1,isnull(purpose,'') purpose from keycustomer_ls where CustomerCID=" + op.id.ToString() + " and (isnull(iSecret,0)=0 or LsA0188=" + iUserID + " or LsA0188 in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", iUserID) + ")) order by id desc";
                }
                SqlDataReader reader = db.ExecuteReader(Sql);
                try
                {
                    while (reader.Read())
                    {
                        string strSecret = "";
                        if (reader["iSecret"].ToString() == "1")  strSecret = "(保密信息)";
                        string strPurpose = "";
                        if (reader["purpose"].ToString() != "") strPurpose = "  跟进目的：" + reader["purpose"].ToString();
                        string strType1 = "";
                        if (reader["Type1"].ToString() != "") strType1 = "  联系方式：" + reader["Type1"].ToString();
                        // Each entry holds the optional secret tag, then the date as yyyy-MM-dd
                        // HH:mm and the writer's name. Purpose and contact way follow only when
                        // non-empty, then the remark. Rows arrive newest first by id.
                        list_history.Add(strSecret + "日期：" + Convert.ToDateTime(reader["LsDate"].ToString()).ToString("yyyy-MM-dd HH:mm") + "  记录人：" + GlobalView.GetChineseA0101byA0188(reader["LsA0188"].ToString()) + strPurpose + strType1 + "  备注：" + reader["Remark"].ToString());
                    }
                }
                finally
                {
                    // Closing in finally releases the reader and connection even when a date fails
                    // to parse.
                    reader.Close();
                    db.Close();
                }

                op.history = list_history;
                op.CPW = drv["PW"].ToString();
                op.CAccount = drv["Account"].ToString();
                op.place = drv["Register"].ToString();
                op.dateOfBirth = drv["Birthday"].ToString();


                //取联系方式 相关信息
                if (GlobalView.GetKeyConnnectLookFlagParam() == "2" || GlobalView.GetLSRShareListFlagParam() == "1")
                {
                    if (iRightPhone == 0)
                    {
                        if (GlobalView.GetLSRMobileFlagParam() == "1")
                        {
                            // Instead of a real number, the mobile field gets a token made of
                            // "LSR" and the row ID, so ID 57 gives "LSR57", while the other
                            // contact fields are blanked.
                            op.CMobile = "LSR" + drv["ID"].ToString();
                            op.CPhone = "";
                            op.CEmail = "";
                            op.CQQ = "";
                            op.weixin = "";
                        }
                        else
                        {
                            op.CMobile = "";
                            op.CPhone = "";
                            op.CEmail = "";
                            op.CQQ = "";
                            op.weixin = "";
                        }
                    }
                    else
                    {
                        op.CMobile = drv["CMobile"].ToString();
                        op.CPhone = drv["CPhone"].ToString();
                        op.CEmail = drv["CEmail"].ToString();
                        op.CQQ = drv["CQQ"].ToString();
                        op.weixin = drv["weixin"].ToString();
                    }
                }
                else
                {
                    op.CMobile = drv["CMobile"].ToString();
                    op.CPhone = drv["CPhone"].ToString();
                    op.CEmail = drv["CEmail"].ToString();
                    op.CQQ = drv["CQQ"].ToString();
                    op.weixin = drv["weixin"].ToString();
                }

                // Runs after the block above and can blank fields it just filled. For a row whose
                // Share is "2", the contact fields are cleared unless a count query finds that the
                // caller created it or that its creator is within the caller's A01 scope.
                if (GlobalView.GetLSRPartSecretFlagParam() == "1" && iUserID != -99 && drv["Share"].ToString() == "2")
                {
                    Sql = "select count(1) from keyconnect where ID=" + op.id.ToString() + " and (CreUser=" + iUserID + " or CreUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", iUserID) + "))";
                    if (db.ExecuteScalar(Sql).ToString() == "0")
                    {
                        op.CMobile = "";
                        op.CPhone = "";
                        op.CEmail = "";
                        op.CQQ = "";
                        op.weixin = "";
                    }
                }

                // AnnexCnt leaves the attachment count at its default when the column is null.
                if (!Convert.IsDBNull(drv["AnnexCnt"]) && drv["AnnexCnt"] != null)
                {
                    op.attachment_count = int.Parse(drv["AnnexCnt"].ToString());
                }
                op.lsrstatus = drv["lsrstatus"].ToString();
                op.address = drv["address"].ToString();
                // A contact added through the form has no résumé: a null resumeid stays 0.
                op.resumeid = Convert.IsDBNull(drv["resumeid"]) ? 0 : int.Parse(drv["resumeid"].ToString());
                op.ishare = drv["share"].ToString();
            }
            catch(Exception e)
            { }
            return op;
        }


        /// <summary>
        /// Same row mapping as above, but returns the extended card. Contact fields are always
        /// copied, and the history lists only date, writer and remark. The six moref columns and
        /// creator1 are added.
        /// </summary>
        public static SelsaRio.Entity.OA.KeyConnectMoreField GetKeyConnectByDataRowViewMoreField(DataRowView drv, bool hasCommitReturn, bool hasEdit, bool hasApproval)
        {
            LsDataAccess.TDataAccess db = new LsDataAccess.TDataAccess();
            string Sql = "";
            SelsaRio.Entity.OA.KeyConnectMoreField op = new SelsaRio.Entity.OA.KeyConnectMoreField();
            try
            {
                op.id = int.Parse(drv["ID"].ToString());
                op.fid = int.Parse(drv["FID"].ToString());
                op.CName = drv["CName"].ToString();
                op.CSex = new SelsaRio.Entity.OA.select() { text = FormatCSexBMToMC(drv["CSex"].ToString()), value = drv["CSex"].ToString() };
                op.CDuty = drv["CDuty"].ToString();
                op.CMobile = drv["CMobile"].ToString();
                op.CPhone = drv["CPhone"].ToString();
                op.CEmail = drv["CEmail"].ToString();
                op.CQQ = drv["CQQ"].ToString();
                op.LastDate = drv["LastDate"].ToString();
                op.note = drv["CNote"].ToString();
                op.CreUser = new SelsaRio.Entity.OA.user() { id = int.Parse(drv["CreUser"].ToString()), name = GlobalView.GetChineseA0101byA0188(drv["CreUser"].ToString()) };
                if (!Convert.IsDBNull(drv["MaintenanceUser"]) && drv["MaintenanceUser"] != null && drv["MaintenanceUser"].ToString() != "")
                {
                    try
                    {
                        foreach (string str in (drv["MaintenanceUser"].ToString()).Split(','))
                        {
                            if (str.Trim() != "")
                                op.MaintenanceUser.Add(new SelsaRio.Entity.OA.user() { id = int.Parse(str.Trim()), name = GlobalView.GetChineseA0101byA0188(str.Trim()) });
                        }
                    }
                    catch (Exception ex)
                    { }
                }

                op.CreDate = drv["CreDate"].ToString();

                op.type = new SelsaRio.Entity.OA.select() { text = FormatTypeBMToMC(drv["CF3"].ToString()), value = drv["CF3"].ToString() };
                op.action = new SelsaRio.Entity.OA.KeyConnect_action() { edit = true, approve = true, make = true };
                op.company = new SelsaRio.Entity.OA.KeyConnect_ext() { id = drv["FID"].ToString(), name = GlobalCompany.GetCNameByID(drv["FID"].ToString()) };

                List<string> list_history = new List<string>();
                // No secrecy filter here, so secret records appear too, without a tag.
                Sql = "select LsDate,Remark,LsA0188 from keycustomer_ls where CustomerCID=" + op.id.ToString() + " order by id desc";
                SqlDataReader reader = db.ExecuteReader(Sql);
                try
                {
                    while (reader.Read())
                    {
                        list_history.Add("日期：" + Convert.ToDateTime(reader["LsDate"].ToString()).ToString("yyyy-MM-dd HH:mm") + "  记录人：" + GlobalView.GetChineseA0101byA0188(reader["LsA0188"].ToString()) + "  备注：" + reader["Remark"].ToString());
                    }
                }
                finally
                {
                    reader.Close();
                    db.Close();
                }

                op.history = list_history;
                op.CPW = drv["PW"].ToString();
                op.CAccount = drv["Account"].ToString();
                op.place = drv["Register"].ToString();
                op.dateOfBirth = drv["Birthday"].ToString();
                // moref1 to moref6 and creator1 are copied as text; a missing column throws into
                // the outer catch.
                op.moref1 = drv["moref1"].ToString();
                op.moref2 = drv["moref2"].ToString();
                op.moref3 = drv["moref3"].ToString();
                op.moref4 = drv["moref4"].ToString();
                op.moref5 = drv["moref5"].ToString();
                op.moref6 = drv["moref6"].ToString();
                op.creator1 = drv["creator1"].ToString();
            }
            catch (Exception e)
            { }
            return op;
        }


        /// <summary>
        /// 取客户性别名称
        /// </summary>
        /// <returns></returns>
        public static string FormatCSexBMToMC(string strType)
        {
            string strTypeName = "";

            // Codes other than "1" and "2", including null, yield an empty name.
            if (strType == "1") strTypeName= "男";
            if (strType == "2") strTypeName = "女";

            return strTypeName;
        }

        /// <summary>
        /// 取重要分类名称
        /// </summary>
        /// <returns></returns>
        public static string FormatTypeBMToMC(string strType)
        {
            string strTypeName = "";
            // Codes "5" and "10" both map to the departed label; any other code, such as "6",
            // yields an empty string.
            switch (strType)
            {
                case "1":
                    strTypeName = "非常重要";
                    break;
                case "2":
                    strTypeName = "重要";
                    break;
                case "3":
                    strTypeName = "一般";
                    break;
                case "4":
                    strTypeName = "较弱";
                    break;
                case "10":
                    strTypeName = "离职";
                    break;
                case "5":
                    strTypeName = "离职";
                    break;
            }

            return strTypeName;
        }

        
        /// <summary>
        /// 取合同付款状态
        /// </summary>
        /// <returns></returns>
        public static string FormatPayStatusBMToMC(string strPayStatus)
        {
            // Unknown codes fall through and come back unchanged, so "05" returns "05" and the
            // result may be a code rather than a name.
            switch (strPayStatus)
            {
                case "02":
                    strPayStatus = "申请中";
                    break;
                case "04":
                    strPayStatus = "待付款";
                    break;
                case "07":
                    strPayStatus = "发票退回";
                    break;
                case "10":
                    strPayStatus = "收到付款";
                    break;
                case "12":
                    strPayStatus = "退款";
                    break;
                case "22":
                    strPayStatus = "分配";
                    break;
                case "32":
                    strPayStatus = "发放";
                    break;
            }

            return strPayStatus;
        }
    }
}
