/*
 * Builds paged, per-user-filtered lists of KeyConnect contact rows and maps each row on the
 * requested page to a KeyConnectMoreField. GetListMoreField assembles the SQL from a base select,
 * a rights clause, the GetConnectQuickFilter clause and an ordering, then runs it. The caller
 * holds the resulting DataView through the ref parameter, so later pages reuse it without a new
 * query. After a fresh load on page 1, it also writes the row count to a filter table for the
 * caller's cached counters. GetCustomerNewID resolves customer IDs above 33333333 and may insert a
 * KeyCustomer row, so building a filter can write to the database.
 */
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Entity.OA;
using LsDataAccess;
using System;
using System.Collections.Generic;
using System.Data;
namespace SelsaRio.Logic.OA
{
    /// <summary>
    /// 客先联系人
    /// </summary>
    public partial class KeyConnectLogic : BaseLogic
    {
        /// <summary>
        /// Returns an anonymous object with page, count, data and total_page. The query runs only
        /// when dv is null or page 1 is asked for; any other page is cut from the DataView the
        /// caller passed back in. Example: 25 rows, paginate_by 10, page 3 gives rows 21–25 and
        /// total_page 3. The method also changes query.page and query.paginate_by when they are 0,
        /// and may change query.customer_id through GetConnectQuickFilter.
        /// </summary>
        public object GetListMoreField(KeyConnectQuery query, ref DataView dv)
        {
            List<KeyConnectMoreField> list = new List<KeyConnectMoreField>();
            TDataAccess tDataAccess = new TDataAccess();
            string text = "";
            // A page of 0 is treated as page 1, which also makes the query run again below.
            if (query.page == 0)
            {
                query.page = 1;
            }
            if (dv == null || query.page == 1)
            {
                text = "select isnull(creator1,'') creator1,moref1,moref2,moref3,moref4,moref5,moref6,isnull(Account,'') Account,PW,ID,CName,CSex,CDuty,CPhone,CQQ,CMobile,CEmail,Cnote,FID,isnull(CreUser,0) CreUser,isnull(MaintenanceUser,'') MaintenanceUser,CreDate,LastDate,CF3,isnull(Birthday,'') Birthday,isnull(Register,'') Register from KeyConnect where 1=1 ";
                int baseLength = text.Length;
                // The row restriction applies only when the user ID is not -99 and the look flag
                // is "0". Otherwise every KeyConnect row passes this step. A row passes when the
                // user created it, when its creator is in the A01 set chosen by GetTableFilter, or
                // when the user's ID is in MaintenanceUser.
                if (user.UserID != -99 && GlobalView.GetKeyConnnectLookFlagParam() == "0")
                {
                    // With the share-list flag "1", a match in ShareList is also accepted. The
                    // comma list test prefixes a comma and searches for ',id,'. For example,
                    // "5,12," becomes ",5,12," and matches both 5 and 12, while an ID with no
                    // comma after it does not match.
                    if (GlobalView.GetLSRShareListFlagParam() == "1")
                    {
                        text = text + " and (KeyConnect.CreUser=" + user.UserID.ToString() + " or KeyConnect.CreUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or (',' + isnull(KeyConnect.MaintenanceUser,'')) like '%," + user.UserID.ToString() + ",%' or (',' + isnull(KeyConnect.ShareList,'')) like '%," + user.UserID.ToString() + ",%')";
                    }
                    else
                    {
                        text = text + " and (KeyConnect.CreUser=" + user.UserID.ToString() + " or KeyConnect.CreUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or (',' + isnull(KeyConnect.MaintenanceUser,'')) like '%," + user.UserID.ToString() + ",%')";
                    }
                }
                // Empty when no rights clause was added. Otherwise it starts with " and (", so it
                // can be appended directly after a WHERE condition.
                string rightsClause = text.Substring(baseLength);
                string quickFilter = GetConnectQuickFilter(query);
                // An empty filter becomes "1=1" so the next line never produces an empty " and
                // ()".
                if (quickFilter.Trim() == "")
                {
                    quickFilter = "1=1";
                }
                text = text + " and (" + quickFilter + ") ";
                // A leading "-" on the ordering key selects descending order. Any key not listed
                // here, including null, uses the default at the end.
                if (query.ordering != null && query.ordering == "-starttime")
                {
                    text += " order by KeyTravel.BeginTime desc ";
                }
                else if (query.ordering != null && query.ordering == "starttime")
                {
                    text += " order by KeyTravel.BeginTime ";
                }
                else if (query.ordering != null && query.ordering == "-traveltype")
                {
                    text += " order by KeyTravel.Type desc   ";
                }
                else if (query.ordering != null && query.ordering == "traveltype")
                {
                    text += " order by KeyTravel.Type ";
                }
                else if (query.ordering != null && query.ordering == "-users")
                {
                    text += " order by KeyTravel.TRY desc ";
                }
                else if (query.ordering != null && query.ordering == "users")
                {
                    text += " order by KeyTravel.TRY ";
                }
                else if (query.ordering != null && query.ordering == "-approver")
                {
                    text += " order by KeyTravel.SPRY desc ";
                }
                else if (query.ordering != null && query.ordering == "approver")
                {
                    text += " order by KeyTravel.SPRY ";
                }
                else if (query.ordering != null && query.ordering == "-team")
                {
                    text += " order by KeyTravel.Dept_Content desc ";
                }
                else if (query.ordering != null && query.ordering == "team")
                {
                    text += " order by KeyTravel.Dept_Content ";
                }
                else if (query.ordering != null && query.ordering == "-campany")
                {
                    text += " order by KeyTravel.TargetCompany desc ";
                }
                else if (query.ordering != null && query.ordering == "campany")
                {
                    text += " order by KeyTravel.TargetCompany ";
                }
                else if (query.ordering != null && query.ordering == "-address")
                {
                    text += " order by KeyTravel.TargetAdd desc ";
                }
                else if (query.ordering != null && query.ordering == "address")
                {
                    text += " order by KeyTravel.TargetAdd ";
                }
                else if (query.ordering != null && query.ordering == "-returntime")
                {
                    text += " order by KeyTravel.EndTime desc ";
                }
                else if (query.ordering != null && query.ordering == "returntime")
                {
                    text += " order by KeyTravel.EndTime ";
                }
                else if (query.ordering != null && query.ordering == "-reason")
                {
                    text += " order by KeyTravel.Remark desc ";
                }
                else if (query.ordering != null && query.ordering == "reason")
                {
                    text += " order by KeyTravel.Remark ";
                }
                else
                {
                    // The default sort is by CF3 ascending, then newest LastDate first.
                    text += " order by CF3,lastdate DESC";
                }
                // A nonzero hrid replaces the whole statement with a match on that single ID plus
                // the rights clause. The quick filter and the ORDER BY built above are dropped.
                if (query.hrid != 0)
                {
                    text = "select isnull(creator1,'') creator1,moref1,moref2,moref3,moref4,moref5,moref6,isnull(Account,'') Account,PW,ID,CName,CSex,CDuty,CPhone,CQQ,CMobile,CEmail,Cnote,FID,isnull(CreUser,0) CreUser,isnull(MaintenanceUser,'') MaintenanceUser,CreDate,LastDate,CF3,isnull(Birthday,'') Birthday,isnull(Register,'') Register from KeyConnect where KeyConnect.ID=" + query.hrid.ToString() + rightsClause;
                }
                // Only the first result table is used. The caller holds its DefaultView and passes
                // it back in for later pages.
                dv = tDataAccess.ExecuteWithQuery(text).Tables[0].DefaultView;
            }
            // A page size of 0 falls back to 10. This is set before the arithmetic below and is
            // also used to compute total_page.
            if (query.paginate_by == 0)
            {
                query.paginate_by = 10;
            }
            int startColumn = 0;
            int num = 0;
            int num2 = 0;
            // num is the last 1-based row index of the page and startColumn the first. For
            // example, page 3 of 10 gives startColumn 21 and num 30.
            num = query.page * query.paginate_by;
            startColumn = num - query.paginate_by + 1;
            num2 = 0;
            bool config = true;
            // Users other than -99 have right "26011402" checked once here, and the result is
            // passed to every row mapping. User -99 always gets true.
            if (user.UserID != -99)
            {
                config = TWebUser.HaveRight("26011402", user.UserID);
            }
            // Rows are counted while walking the view. Rows before startColumn are skipped, and
            // the loop stops at the first row past num, so a page beyond the end yields an empty
            // list.
            foreach (DataRowView item in dv)
            {
                num2++;
                if (num2 >= startColumn)
                {
                    if (num2 > num)
                    {
                        break;
                    }
                    list.Add(GlobalKeyConnect.GetKeyConnectByDataRowViewMoreField(item, true, true, config));
                }
            }
            // dv has been assigned by the time this runs, so in practice the check is true only
            // for page 1. Counts are therefore written only when the first page is loaded.
            if (dv == null || query.page == 1)
            {
                // A saved quick-filter ID takes precedence: its CVCount is updated and the
                // byfilter counters are not touched.
                if (query.QuickResumeFilterMasterID != 0)
                {
                    text = "update QuickInvoiceFilterMaster set CVCount=" + dv.Count.ToString() + " where ID=" + query.QuickResumeFilterMasterID.ToString();
                    tDataAccess.ExecuteNonQuery(text);
                }
                else if (query.byfilter == -8888 && GlobalView.GlobalInvoiceCountF1 != dv.Count)
                {
                    text = "update KeyInvoiceCount set F1=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                    tDataAccess.ExecuteNonQuery(text);
                    GlobalView.GlobalInvoiceCountF1 = dv.Count;
                }
                else if (query.byfilter == -8886 && GlobalView.GlobalInvoiceCountF2 != dv.Count)
                {
                    text = "update KeyInvoiceCount set F2=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                    tDataAccess.ExecuteNonQuery(text);
                    GlobalView.GlobalInvoiceCountF2 = dv.Count;
                }
                else if (query.byfilter == -8884 && GlobalView.GlobalInvoiceCountF3 != dv.Count)
                {
                    text = "update KeyInvoiceCount set F3=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                    tDataAccess.ExecuteNonQuery(text);
                    GlobalView.GlobalInvoiceCountF3 = dv.Count;
                }
                else if (query.byfilter == -8882 && GlobalView.GlobalInvoiceCountF4 != dv.Count)
                {
                    text = "update KeyInvoiceCount set F4=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                    tDataAccess.ExecuteNonQuery(text);
                    GlobalView.GlobalInvoiceCountF4 = dv.Count;
                }
                else if (query.byfilter == -8880 && GlobalView.GlobalInvoiceCountF5 != dv.Count)
                {
                    text = "update KeyInvoiceCount set F5=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                    tDataAccess.ExecuteNonQuery(text);
                    GlobalView.GlobalInvoiceCountF5 = dv.Count;
                }
                else if (query.byfilter == -8878 && GlobalView.GlobalInvoiceCountF6 != dv.Count)
                {
                    text = "update KeyInvoiceCount set F6=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                    tDataAccess.ExecuteNonQuery(text);
                    GlobalView.GlobalInvoiceCountF6 = dv.Count;
                }
                else if (query.byfilter == -8876 && GlobalView.GlobalInvoiceCountF7 != dv.Count)
                {
                    text = "update KeyInvoiceCount set F7=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                    tDataAccess.ExecuteNonQuery(text);
                    GlobalView.GlobalInvoiceCountF7 = dv.Count;
                }
                else if (query.byfilter == -8874 && GlobalView.GlobalInvoiceCountF8 != dv.Count)
                {
                    text = "update KeyInvoiceCount set F8=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                    tDataAccess.ExecuteNonQuery(text);
                    GlobalView.GlobalInvoiceCountF8 = dv.Count;
                }
            }
            // total_page is the row count divided by the page size, rounded up. Zero rows give
            // total_page 0 with an empty data list.
            return new
            {
                page = query.page,
                count = dv.Count,
                data = list,
                total_page = int.Parse(Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(query.paginate_by)).ToString())
            };
        }
        /// <summary>
        /// 针对历史人才库数据需要特殊处理
        /// </summary>
        private int GetCustomerNewID(int id)
        {
            // IDs above 33333333 are offset resume IDs. For example, 33333340 refers to
            // ZPResumeInfo row 7. Any other ID returns 0, not the input. The resume's F4 text is
            // used as a customer name: an existing KeyCustomer with that trimmed name supplies the
            // ID, otherwise a new customer row is inserted and its identity is returned.
            if (id > 33333333)
            {
                int id3 = id - 33333333;
                TDataAccess tDataAccess = new TDataAccess();
                string cmdString = "";
                cmdString = "select isnull(F4,'') from ZPResumeInfo where ID=" + id3.ToString();
                object obj = tDataAccess.ExecuteScalar(cmdString);
                // Only names of 2 to 29 characters are resolved. A null value or a name of any
                // other length makes the result 0, and nothing is written.
                if (!Convert.IsDBNull(obj) && obj != null && obj.ToString().Length >= 2 && obj.ToString().Length < 30)
                {
                    cmdString = "select ID from KeyCustomer where ltrim(rtrim(cname))='" + SqlText(obj.ToString().Trim()) + "'";
                    object obj2 = tDataAccess.ExecuteScalar(cmdString);
                    if (!Convert.IsDBNull(obj2) && obj2 != null)
                    {
                        id = int.Parse(obj2.ToString());
                    }
                    else
                    {
                        // The new customer's creator fields are set to the current user, and its
                        // name is the trimmed F4 text. @@IDENTITY in the same batch returns the
                        // new ID.
                        cmdString = "insert into KeyCustomer (share,BDUser,CCreater,CTime,CustomerType,FolderID,CName,CustomerCity,CustomerCityBM,CScope,CScopeBM,CVCnt) values (1," + user.UserID + "," + user.UserID + ",getdate(),4,'-1','" + obj.ToString().Trim().Replace("'", "''") + "','','','','',1) ; SELECT @@IDENTITY ";
                        id = int.Parse(tDataAccess.ExecuteScalar(cmdString).ToString());
                    }
                    // F4ID is cleared on the resume row and on every row with the same untrimmed
                    // F4 text. This runs whether the customer was found or newly inserted.
                    cmdString = "update zpresumeinfo set F4ID=null where id=" + id3.ToString() + " or F4='" + SqlText(obj.ToString()) + "'";
                    tDataAccess.ExecuteNonQuery(cmdString);
                }
                else
                {
                    id = 0;
                }
                return id;
            }
            return 0;
        }
        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal. Null comes back
        /// as null, and concatenating it gives an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Builds a WHERE fragment over KeyCusHT_Pay and KeyConnect columns. Each condition is
        /// added as " and ...", and the leading " and" is removed at the end. The result is either
        /// empty or ready to be wrapped by a caller.
        /// </summary>
        private string GetQuickFilter(KeyConnectQuery query)
        {
            string text = "";
            // Each status name maps to one fixed PayStatus code. An unknown status adds no
            // condition.
            if (query.status != null)
            {
                if (query.status == "applying")
                {
                    text += " and KeyCusHT_Pay.PayStatus='02'";
                }
                else if (query.status == "chargeing")
                {
                    text += " and KeyCusHT_Pay.PayStatus='04'";
                }
                else if (query.status == "success")
                {
                    text += " and KeyCusHT_Pay.PayStatus='10'";
                }
                else if (query.status == "success allot")
                {
                    text += " and KeyCusHT_Pay.PayStatus='22'";
                }
                else if (query.status == "success issue")
                {
                    text += " and KeyCusHT_Pay.PayStatus='32'";
                }
                else if (query.status == "refund invoice")
                {
                    text += " and KeyCusHT_Pay.PayStatus='07'";
                }
                else if (query.status == "refund money")
                {
                    text += " and KeyCusHT_Pay.PayStatus='12'";
                }
                else if (query.status == "reject")
                {
                    text += " and KeyCusHT_Pay.PayStatus='14'";
                }
            }
            // For each date range, giving both ends covers from the start of the first day to
            // 23:59:59 of the last day. Giving only the lower end runs to the end of today, and
            // giving only the upper end starts ten years before today. The date strings are
            // inserted as given, apart from quote escaping.
            if (query.applicationrangeDate__gt != null || query.applicationrangeDate__lt != null)
            {
                if (query.applicationrangeDate__gt != null && query.applicationrangeDate__lt != null)
                {
                    text = text + " and KeyCusHT_Pay.UpTime between '" + SqlText(query.applicationrangeDate__gt) + " 00:00:00' and '" + SqlText(query.applicationrangeDate__lt) + " 23:59:59'";
                }
                else if (query.applicationrangeDate__gt != null)
                {
                    text = text + " and KeyCusHT_Pay.UpTime between '" + SqlText(query.applicationrangeDate__gt) + " 00:00:00' and '" + DateTime.Now.ToString("yyyy-MM-dd ") + "23:59:59'";
                }
                else if (query.applicationrangeDate__lt != null)
                {
                    text = text + " and KeyCusHT_Pay.UpTime between '" + DateTime.Now.AddYears(-10).ToString("yyyy-MM-dd") + " 00:00:00' and '" + SqlText(query.applicationrangeDate__lt) + " 23:59:59'";
                }
            }
            if (query.makerangeDate__gt != null || query.makerangeDate__lt != null)
            {
                if (query.makerangeDate__gt != null && query.makerangeDate__lt != null)
                {
                    text = text + " and KeyCusHT_Pay.LastDate between '" + SqlText(query.makerangeDate__gt) + " 00:00:00' and '" + SqlText(query.makerangeDate__lt) + " 23:59:59'";
                }
                else if (query.makerangeDate__gt != null)
                {
                    text = text + " and KeyCusHT_Pay.LastDate between '" + SqlText(query.makerangeDate__gt) + " 00:00:00' and '" + DateTime.Now.ToString("yyyy-MM-dd ") + "23:59:59'";
                }
                else if (query.makerangeDate__lt != null)
                {
                    text = text + " and KeyCusHT_Pay.LastDate between '" + DateTime.Now.AddYears(-10).ToString("yyyy-MM-dd") + " 00:00:00' and '" + SqlText(query.makerangeDate__lt) + " 23:59:59'";
                }
            }
            if (query.chargerangeDate__gt != null || query.chargerangeDate__lt != null)
            {
                if (query.chargerangeDate__gt != null && query.chargerangeDate__lt != null)
                {
                    text = text + " and KeyCusHT_Pay.MoneyTime between '" + SqlText(query.chargerangeDate__gt) + " 00:00:00' and '" + SqlText(query.chargerangeDate__lt) + " 23:59:59'";
                }
                else if (query.chargerangeDate__gt != null)
                {
                    text = text + " and KeyCusHT_Pay.MoneyTime between '" + SqlText(query.chargerangeDate__gt) + " 00:00:00' and '" + DateTime.Now.ToString("yyyy-MM-dd ") + "23:59:59'";
                }
                else if (query.chargerangeDate__lt != null)
                {
                    text = text + " and KeyCusHT_Pay.MoneyTime between '" + DateTime.Now.AddYears(-10).ToString("yyyy-MM-dd") + " 00:00:00' and '" + SqlText(query.chargerangeDate__lt) + " 23:59:59'";
                }
            }
            if (query.team_id != 0)
            {
                // team_id is matched as a prefix of dept_code, so a team also takes in every
                // department code that starts with its digits.
                text = text + " and KeyCusHT_Pay.UpA0188 in (select a0188 from a01 where dept_code like '" + query.team_id.ToString() + "%')";
            }
            if (query.user_id != 0)
            {
                text = text + " and KeyCusHT_Pay.UpA0188=" + query.user_id.ToString();
            }
            if (query.customer_id != 0)
            {
                // The resolved ID is written back into query.customer_id. A later filter build on
                // the same query then sees the new ID and does not resolve it again. A failed
                // resolution leaves 0, which still adds "FID=0".
                if (query.customer_id > 33333333)
                {
                    query.customer_id = GetCustomerNewID(query.customer_id);
                }
                text = text + " and KeyConnect.FID=" + query.customer_id.ToString();
            }
            if (query.hrid != 0)
            {
                text = text + " and KeyConnect.ID=" + query.hrid.ToString();
            }
            if (query.type != null)
            {
                text = text + " and KeyCusHT_Pay.Type='" + SqlText(query.type) + "'";
            }
            if (query.title != null)
            {
                text = text + " and KeyCusHT_Pay.PayTitle='" + SqlText(query.title) + "'";
            }
            if (text.Trim() != "")
            {
                // Removes the leading " and" (four characters), leaving the first condition with
                // its leading space. For example, " and a=1 and b=2" becomes " a=1 and b=2".
                text = text.Substring(4, text.Length - 4);
            }
            return text;
        }
        /// <summary>
        /// Builds the filter GetListMoreField wraps in " and (...)". It covers employment status,
        /// customer, contact ID, type and title, and uses the same " and" stripping and customer ID
        /// resolution as GetQuickFilter.
        /// </summary>
        private string GetConnectQuickFilter(KeyConnectQuery query)
        {
            string text = "";
            // A null or empty lsrstatus adds no condition. A null stored status counts as "在职".
            if (query.lsrstatus != null && query.lsrstatus != "")
            {
                text += (" and isnull(KeyConnect.lsrstatus,'在职')='" + SqlText(query.lsrstatus.ToString()) + "' ");
                // For "在职", the clause just built is replaced by one that also accepts an empty
                // stored status. Nothing else has been added to text at this point, so only that
                // clause is replaced.
                if (query.lsrstatus.ToString() == "在职")
                {
                    text = " and (isnull(KeyConnect.lsrstatus,'在职')='在职' or isnull(KeyConnect.lsrstatus,'')='') ";
                }
            }
            if (query.customer_id != 0)
            {
                if (query.customer_id > 33333333)
                {
                    query.customer_id = GetCustomerNewID(query.customer_id);
                }
                text = text + " and KeyConnect.FID=" + query.customer_id.ToString();
            }
            if (query.hrid != 0)
            {
                text = text + " and KeyConnect.ID=" + query.hrid.ToString();
            }
            if (query.type != null)
            {
                text = text + " and KeyCusHT_Pay.Type='" + SqlText(query.type) + "'";
            }
            if (query.title != null)
            {
                text = text + " and KeyCusHT_Pay.PayTitle='" + SqlText(query.title) + "'";
            }
            if (text.Trim() != "")
            {
                text = text.Substring(4, text.Length - 4);
            }
            return text;
        }
        /// <summary>
        /// 修改密码
        /// </summary>
        public BaseEntity<string, string> ModifyHRPassword(dynamic data)
        {
            // Writes newPassword into pw exactly as given, apart from quote escaping, for the row
            // whose id converts to an int. The number of rows affected is not checked, so success
            // is reported even when no row matches. Errors from the conversion or the update
            // surface as exceptions.
            TDataAccess tDataAccess = new TDataAccess();
            string cmdString = "";
            cmdString = "update keyconnect set pw='" + SqlText(Convert.ToString((object)data.newPassword)) + "' where id=" + Convert.ToInt32((object)data.id).ToString();
            tDataAccess.ExecuteNonQuery(cmdString);
            return new BaseEntity<string, string>
            {
                status = true,
                data = "",
                message = "成功"
            };
        }
    }
}
