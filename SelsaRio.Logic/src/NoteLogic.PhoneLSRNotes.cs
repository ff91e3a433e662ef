/*
 * Builds note lists for a front end as anonymous objects, reading note rows with hand-built SQL
 * through TDataAccess and returning them in a list. GetHWPhoneNoteList reads every
 * huaweirecord_R_N row for one HRID. GetJobLSRNoteList reads up to 50 keycustomer_ls rows by
 * project or by customer, and for customers it narrows the rows using visibility flags from
 * GlobalView and the current user. Both methods find the author name by filtering the GetGlobalA01
 * view on the row's LastUser, and both wrap the note text in a one-element JSON array string under
 * note_category.attribute_data.
 */
using LsDataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    /// <summary>
    /// Note业务逻辑
    /// </summary>
    public partial class NoteLogic : BaseLogic//NoteLogic继承BaseLogic类地属性方法
    {
        #region 获取笔记列表
        /// <summary>
        /// Returns one object per note, with the highest ID first. type and external_id are copied
        /// unchanged into each object, and type plays no part in the query.
        /// </summary>
        public object GetHWPhoneNoteList(string type,int external_id)
        { 
            var rows = new List<object>();
            TDataAccess DataAccess = new TDataAccess();
            string sql = "";
            DataView dvgA01 = GlobalView.GetGlobalA01();
            // isnull turns a missing LastUser into 0, so the int.Parse of LastUser below always
            // gets a number. For external_id 7 the filter reads HRID=7.
            sql = "select ID,HRID,NewContent,isnull(LastUser,0) LastUser,LastDate,F1 from huaweirecord_R_N where HRID="+ external_id + " order by ID desc ";
            DataView dvItem = DataAccess.ExecuteWithQuery(sql).Tables[0].DefaultView;
            foreach (DataRowView item in dvItem)
            {
                string strLastname = "";
                // The filter is set again for each row, so a row whose LastUser has no match
                // leaves strLastname empty rather than keeping the previous row's name.
                dvgA01.RowFilter = "A0188=" + item["LastUser"].ToString();
                if (dvgA01.Count > 0)
                {
                    strLastname = dvgA01[0]["A0101"].ToString();
                }
                // The F1 column is passed on as a single attachment name with an empty id, even
                // when F1 is empty.
                var attachment_list = new List<object>();
                attachment_list.Add(new
                {
                    id = "",
                    name = item["F1"].ToString(),
                });
                // JavaScriptStringEncode escapes quotes and backslashes so the content fits inside
                // the hand-built JSON string. A note reading say "hi" ends up as say \"hi\" inside
                // the field value. The category values are fixed, so every phone note is labelled
                // as a candidate call.
                var model = new
                {
                    id = int.Parse(item["ID"].ToString()),
                    label = attachment_list,
                    type = type,
                    external_id = external_id,
                    date_created = item["LastDate"].ToString(),
                    campaign_manger = new
                    {
                        name = strLastname,
                        username = strLastname,
                        id = int.Parse(item["LastUser"].ToString()),
                    },
                    date_created_display = GlobalView.FormatDateToYYYYMMDDHHMM(item["LastDate"].ToString()),
                    note_category = new
                    {
                        label = "Candidate Call",
                        label_cn = "候选人电话",
                        color = "#86a7ff",
                        is_important = false,
                        code = "候选人电话",
                        id = 1,
                        attribute_data = "[{\"field\":\"" + HttpUtility.JavaScriptStringEncode(item["NewContent"].ToString()) + "\",\"required\":true}]",
                        label_describe_ = "Candidate Call",
                        type = "candidate_note_category"
                    },
                };

                rows.Add(model);
            }
            return rows;
           
        }
        public object GetJobLSRNoteList(string type,int external_id)
        {
            var rows = new List<object>();
            TDataAccess DataAccess = new TDataAccess();
            string sql = "";
            DataView dvgA01 = GlobalView.GetGlobalA01();
            // type "job" selects notes by ProjectID and type "client" selects them by CustomerID;
            // each query is capped at the 50 highest IDs.
            if (type == "job")
            {
                // Aliases LSA0188, LSDate and Remark to LastUser, LastDate and F1, so the row loop
                // reads the same column names as the phone note list. ProjectID and purpose are
                // isnull'd to 0 and an empty string.
                sql = "select top 50 ID,CustomerID,CustomerCID,Type1,LSA0188 LastUser,LSDate LastDate,Remark F1,isnull(ProjectID,0) ProjectID,isnull(purpose,'') purpose from keycustomer_ls where ProjectID=" + external_id + " order by id desc";

            }
            else if (type == "client")
            {
                // Unlike the job query, the order by clause is appended only after the contact
                // filter below has been added.
                sql = "select top 50 ID,CustomerID,isnull(CustomerCID,0) CustomerCID,Type1,LSA0188 LastUser,LSDate LastDate,Remark F1,isnull(ProjectID,0) ProjectID,isnull(purpose,'') purpose from keycustomer_ls where CustomerID=" + external_id + " ";
                // A UserID of -99 skips the contact filter, so all of the customer's notes are
                // returned.
                if (user.UserID != -99)
                {
                    // strSql starts as every KeyConnect id under this customer (FID). The branches
                    // below may narrow it to the contacts the user can see.
                    string strSql = "select id from KeyConnect where FID=" + external_id + " ";
                    //公司权限
                    if (user.UserID != -99)
                    {
                        // When neither flag condition holds, strSql keeps its unnarrowed form and
                        // every contact of the customer qualifies.
                        if (GlobalView.GetKeyConnnectLookFlagParam() == "0" || GlobalView.GetLSRShareListFlagParam() == "1")//JOB权限控制关系
                        {
                            if (GlobalView.GetCustomerBDRightFlagParam() == "1" && external_id != 0)//CLIENT权限控制关系
                            {
                                // Reads the customer's BD user. When it equals the current user,
                                // the empty statement leaves strSql unnarrowed, so that user sees
                                // the notes of every contact.
                                string strSql1 = "select isnull(bduser,0) from keycustomer where id=" + external_id;
                                object obj = DataAccess.ExecuteScalar(strSql1);
                                if (!Convert.IsDBNull(obj) && obj != null && obj.ToString() == user.UserID.ToString())
                                {
                                    ;
                                }
                                else
                                {
                                    // A contact qualifies if it is shared (share 1 or 2), was
                                    // created by the user or by anyone in the user's A01 filter,
                                    // or lists the user in MaintenanceUser. With the share-list
                                    // flag set to "1", ShareList also counts.
                                    if (GlobalView.GetLSRShareListFlagParam() == "1")
                                    {
                                        // A comma is prefixed to the list and matched against
                                        // ",id," so the user id matches only as a whole entry. For
                                        // user 12, the list "12,30" becomes ",12,30" and matches,
                                        // while "112,30" does not.
                                        strSql = strSql + " and (isnull(KeyConnect.share,0) in (1,2) or KeyConnect.CreUser=" + user.UserID + " or KeyConnect.CreUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or (',' + isnull(KeyConnect.MaintenanceUser,'')) like '%," + user.UserID + ",%' or (',' + isnull(KeyConnect.ShareList,'')) like '%," + user.UserID + ",%')";
                                    }
                                    else
                                    {
                                        strSql = strSql + " and (isnull(KeyConnect.share,0) in (1,2) or KeyConnect.CreUser=" + user.UserID + " or KeyConnect.CreUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or (',' + isnull(KeyConnect.MaintenanceUser,'')) like '%," + user.UserID + ",%')";
                                    }
                                }
                            }
                            else
                            {
                                // Applies the same visibility rules as above, used when the
                                // BD-user flag is off or external_id is 0.
                                if (GlobalView.GetLSRShareListFlagParam() == "1")
                                {
                                    strSql = strSql + " and (isnull(KeyConnect.share,0) in (1,2) or KeyConnect.CreUser=" + user.UserID + " or KeyConnect.CreUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or (',' + isnull(KeyConnect.MaintenanceUser,'')) like '%," + user.UserID + ",%' or (',' + isnull(KeyConnect.ShareList,'')) like '%," + user.UserID + ",%')";
                                }
                                else
                                {
                                    strSql = strSql + " and (isnull(KeyConnect.share,0) in (1,2) or KeyConnect.CreUser=" + user.UserID + " or KeyConnect.CreUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or (',' + isnull(KeyConnect.MaintenanceUser,'')) like '%," + user.UserID + ",%')";
                                }
                            }
                        }
                    }
                    // Notes with no contact (CustomerCID 0 or null) stay visible. Any other note
                    // is kept only if its contact is in the id list built above.
                    sql = sql + " and (isnull(CustomerCID,0)=0 or CustomerCID in (" + strSql + ")) ";
                }
                //CLIENT权限控制
                sql = sql + " order by id desc";
            }
            DataView dvItem = DataAccess.ExecuteWithQuery(sql).Tables[0].DefaultView;
            foreach (DataRowView item in dvItem)
            {
                try
                {
                    // Any exception while building a row is caught, and that note is left out
                    // while the loop goes on. An example is int.Parse on a null LastUser, which
                    // this query does not isnull.
                    string strLastname = "";
                    dvgA01.RowFilter = "A0188=" + item["LastUser"].ToString();
                    if (dvgA01.Count > 0)
                    {
                        strLastname = dvgA01[0]["A0101"].ToString();
                    }
                    string status_label_cn = "";
                    string purpose_label = "";
                    if (type == "client")
                    {
                        // Only client notes get a contact name as their label; job notes keep an
                        // empty label.
                        status_label_cn = GlobalCompany.GetKeyConnectCNameByID(item["CustomerCID"].ToString());
                    }

                    // purpose is already isnull'd to an empty string in both queries, so
                    // purpose_label is never null.
                    purpose_label = item["purpose"].ToString();

                    var attachment_list = new List<object>();
                    attachment_list.Add(new
                    {
                        id = "",
                        name = item["F1"].ToString(),
                    });
                    // candidate carries the CustomerCID text, and status is a fixed block that
                    // does not depend on the row. Type1 becomes both label_cn and code of the note
                    // category, and F1 is encoded into attribute_data as in the phone list.
                    var model = new
                    {
                        id = int.Parse(item["ID"].ToString()),
                        candidate = item["CustomerCID"].ToString(),
                        label = status_label_cn,
                        purpose_label = purpose_label,
                        label_attachments = attachment_list,
                        type = type,
                        external_id = external_id,
                        status = new
                        {
                            color = "#86a7ff",
                            is_active = true,
                            label = "",
                            moved_from_label = (object)null,
                            moved_to_label = (object)null,
                            status = "",
                            type = "candidate_status",
                            id = 46,
                        },
                        date_created = item["LastDate"].ToString(),
                        campaign_manger = new
                        {
                            name = strLastname,
                            username = strLastname,
                            id = int.Parse(item["LastUser"].ToString()),
                        },
                        date_created_display = GlobalView.FormatDateToYYYYMMDDHHMM(item["LastDate"].ToString()),
                        note_category = new
                        {
                            label = "Candidate Call",
                            label_cn = item["Type1"].ToString(),
                            color = "#86a7ff",
                            is_important = false,
                            code = item["Type1"].ToString(),
                            id = 1,
                            attribute_data = "[{\"field\":\"" + HttpUtility.JavaScriptStringEncode(item["F1"].ToString()) + "\",\"required\":true}]",
                            label_describe_ = "Candidate Call",
                            type = "candidate_note_category"
                        },
                    };

                    // Each row is added only after its whole object is built, so a failing row
                    // adds nothing.
                    rows.Add(model);
                }
                catch (Exception ex)
                {

                }
            }
            return rows;
        }
        #endregion
    }
}
