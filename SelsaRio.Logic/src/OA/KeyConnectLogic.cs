/*
 * Lists KeyConnect contacts for the current user one page at a time, and creates a calendar task
 * with a linked reminder from a KeyCustomer_LS row. GetList and GetConnectList each build one SQL
 * query from a visibility clause, a quick filter from GetConnectQuickFilter and an ORDER BY. They
 * run it into a DataView that goes back to the caller through the ref parameter, and later pages
 * reuse that view instead of querying again. A second, ID-only query marks which listed rows are
 * within the user's own rights, and each row in the page window becomes a KeyConnect through
 * GlobalKeyConnect. On fresh loads the total is also written back to a filter master row or a
 * per-user count column, with GlobalView caching the last written counts.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using SelsaRio.Entity.OA;
using SelsaRio.Entity;
using SelsaRio.Core;


namespace SelsaRio.Logic.OA
{
	public partial class KeyConnectLogic : BaseLogic
	{
        /// <summary>
        /// Creates a calendar task and a matching reminder for the current user from the
        /// KeyCustomer_LS row whose ID is FID. That row's customercid becomes the linked FID and
        /// its NLSDate becomes the task date. Nothing is written when FID is not a whole number or
        /// when NLSDate comes back null or DBNull.
        /// </summary>
        private void ExeInsertTS(string FID)
        {
            // Exceptions from any of the queries below are caught and discarded, so the method
            // returns normally whatever step fails.
            try
            {
                long fidValue;
                // The parse only acts as a guard, because the FID string itself is concatenated
                // into the queries below. For example "12" passes, while "12a" returns at once.
                if (!long.TryParse(FID, out fidValue))
                    return;

                LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
                string sql = "";

                // Three separate scalar reads collect the linked contact ID, that contact's name
                // and the date. None of them is written to the database unless the date check
                // below succeeds.
                sql = "select customercid from keycustomer_ls where id=" + FID;
                object objtoid = da.ExecuteScalar(sql);

                // The subquery selects customercid from the same KeyCustomer_LS row, so this
                // returns the cname of the KeyConnect row whose ID equals the customercid read
                // just above.
                sql = "select cname from keyconnect where id in (select customercid from keycustomer_ls where id=" + FID + ")";
                object objtoname = da.ExecuteScalar(sql);

                sql = "select NLSDate from KeyCustomer_LS where ID=" + FID.ToString();
                object objdate = da.ExecuteScalar(sql);

                // The inserts run only when the date read is neither null nor DBNull.
                if (!System.Convert.IsDBNull(objdate) && objdate != null)
                {
                    // The task row uses TSType 2, IsAllDay 0 and delta 0, and names the current
                    // user as both recipient and creator. Single quotes in the contact name are
                    // doubled so the name stays inside its SQL string literal, for example a'b
                    // becomes a''b. The trailing SELECT @@IDENTITY makes ExecuteScalar return the
                    // identity value of the task just inserted.
                    sql = " insert into OACalendar_Task (FID,TSType,TaskDate,IsAllDay,category,remark,delta,ToUsers,CreUser,CreTime)  select " + objtoid.ToString() + ",2,'" + objdate.ToString() + "',0,'Contact Call','下次联系提醒 客户联系人:" + objtoname.ToString().Replace("'", "''") + "',0," + user.UserID + "," + user.UserID
                        + ",getdate() ; SELECT   @@IDENTITY ";
                    // T0193 holds that identity, and it links the reminder row to the task through
                    // TaskID.
                    object T0193 = da.ExecuteScalar(sql);

                    // The reminder row repeats the contact ID, the title text and the date used
                    // for the task. It sets TSFlag and ReadFlag to 0 and puts the current user in
                    // both A0188 and CreUser.
                    sql = "insert into OACalendar_TS (TaskID,FID,A0188,Title,TSTime,TSType,TSFlag,CreUser,ReadFlag)  select " + T0193.ToString() + "," + objtoid.ToString() + ","
                        + user.UserID + ",'下次联系提醒 客户联系人:" + objtoname.ToString().Replace("'", "''") + "','" + objdate + "',2,0," + user.UserID.ToString() + ",0";


                    // This must run after the task insert because it needs the identity returned
                    // by that statement.
                    da.ExecuteNonQuery(sql);
                }
            }
            catch (Exception er)
            { 
            
            }
            
            

        }
        /// <summary>
        /// Returns one page of KeyConnect items with the page number, total row count and page
        /// count. The caller passes the same DataView back by reference to page through one result.
        /// The database is queried only when dv is null or page is 1; otherwise the cached view is
        /// sliced again.
        /// </summary>
        public object GetList(SelsaRio.Entity.OA.KeyConnectQuery query, ref System.Data.DataView dv)
        {
            // Filled only when the database is queried. It holds the contact IDs within the user's
            // own rights so that each listed row can be checked against it.
            System.Data.DataView dv_sharerelations = null;
            List<KeyConnect> ret = new List<KeyConnect>();
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string realsql = "";
            // Page 0 is treated as page 1, which also forces the fresh query below.
            if (query.page == 0)
                query.page = 1;
            
            if (dv == null || query.page == 1)
            {
                // The WHERE 1=1 base lets every later condition be appended as " and (...)"
                // without tracking whether it is the first one.
                realsql = "select isnull(weixin,'') weixin,isnull(Account,'') Account,PW,ID,CName,CSex,CDuty,CPhone,CQQ,CMobile,CEmail,Cnote,FID,isnull(CreUser,0) CreUser,isnull(MaintenanceUser,'') MaintenanceUser,isnull(ShareList,'') ShareList,CreDate,LastDate,CF3,isnull(Birthday,'') Birthday,isnull(Register,'') Register,isnull(AnnexCnt,0) AnnexCnt from KeyConnect where 1=1 ";
                // Remembering the base length lets the visibility clause added by the branches
                // below be cut out again for the single-ID lookup.
                int baseLength = realsql.Length;
                // A user ID of -99 skips every visibility restriction and right check in this
                // method.
                if (user.UserID != -99)
                {
                    // The visibility clause is added only when the contact look flag is "0" or the
                    // share-list flag is "1". With any other combination this query lists contacts
                    // with no visibility restriction.
                    if (GlobalView.GetKeyConnnectLookFlagParam() == "0" || GlobalView.GetLSRShareListFlagParam() == "1")
                    {
                        if (GlobalView.GetCustomerBDRightFlagParam() == "1")
                        {
                            if (query.customer_id != 0)
                            {
                                string sqlbdcheck = "select isnull(bduser,0) from keycustomer where id=" + query.customer_id.ToString();
                                object resbd = da.ExecuteScalar(sqlbdcheck);

                                // Both sides are compared as strings. When the customer's bduser
                                // is the current user, realsql is left unchanged and none of that
                                // user's rows are hidden.
                                if ((!System.Convert.IsDBNull(resbd) && resbd != null) && resbd.ToString() == user.UserID.ToString())
                                { 
                                    
                                }
                                else if (GlobalView.GetLSRShareListFlagParam() == "1")
                                {

                                    // MaintenanceUser and ShareList are matched with LIKE on the
                                    // whole user id between commas, so these columns are expected
                                    // to hold comma-terminated id lists.
                                    realsql = realsql + " and (KeyConnect.CreUser=" + user.UserID + " or KeyConnect.CreUser in (select A0188 from A01 where  " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or (',' + isnull(KeyConnect.MaintenanceUser,'')) like '%," + user.UserID + ",%' or (',' + isnull(KeyConnect.ShareList,'')) like '%," + user.UserID + ",%')";
                                }
                                else
                                {
                                    // A row passes if the user created it, if its creator is among
                                    // the A01 rows chosen by TWebUser.GetTableFilter for this
                                    // user, or if the user ID appears in MaintenanceUser. With
                                    // user 5, a MaintenanceUser of "3,5," becomes ",3,5," and
                                    // matches '%,5,%', while "15," becomes ",15," and does not.
                                    realsql = realsql + " and (KeyConnect.CreUser=" + user.UserID + " or KeyConnect.CreUser in (select A0188 from A01 where  " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or (',' + isnull(KeyConnect.MaintenanceUser,'')) like '%," + user.UserID + ",%')";
                                }
                            }
                            else
                            {
                                // Without a customer ID the bduser check is skipped. The
                                // share-list flag alone decides whether ShareList membership also
                                // makes a row visible.
                                if(GlobalView.GetLSRShareListFlagParam()=="1")
                                {
                                    realsql = realsql + " and (KeyConnect.CreUser=" + user.UserID + " or KeyConnect.CreUser in (select A0188 from A01 where  " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or (',' + isnull(KeyConnect.MaintenanceUser,'')) like '%," + user.UserID + ",%' or (',' + isnull(KeyConnect.ShareList,'')) like '%," + user.UserID + ",%')";
                                }
                                else
                                {
                                    realsql = realsql + " and (KeyConnect.CreUser=" + user.UserID + " or KeyConnect.CreUser in (select A0188 from A01 where  " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or (',' + isnull(KeyConnect.MaintenanceUser,'')) like '%," + user.UserID + ",%')";
                                }
                            }
                        }
                        else
                        {
                            // With the BD right flag off, the clause depends only on the
                            // share-list flag, as in the branch without a customer ID.
                            if (GlobalView.GetLSRShareListFlagParam() == "1")
                            {
                                realsql = realsql + " and (KeyConnect.CreUser=" + user.UserID + " or KeyConnect.CreUser in (select A0188 from A01 where  " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or (',' + isnull(KeyConnect.MaintenanceUser,'')) like '%," + user.UserID + ",%' or (',' + isnull(KeyConnect.ShareList,'')) like '%," + user.UserID + ",%')";
                            }
                            else
                            {
                                realsql = realsql + " and (KeyConnect.CreUser=" + user.UserID + " or KeyConnect.CreUser in (select A0188 from A01 where  " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or (',' + isnull(KeyConnect.MaintenanceUser,'')) like '%," + user.UserID + ",%')";
                            }
                        }   
                    }
                }

                // Everything appended after the base select is the visibility clause, or an empty
                // string when no branch added one. For example, a base of 400 characters and a
                // realsql of 620 leaves the last 220 characters, starting with " and
                // (KeyConnect.CreUser=".
                string rightsClause = realsql.Substring(baseLength);
                string strFilter = "";

                // The quick filter is built from the query object. A blank result is replaced by
                // 1=1 so that the appended " and (...)" stays valid SQL.
                strFilter = GetConnectQuickFilter(query);


                if (strFilter.Trim() == "")
                    strFilter = "1=1";
                realsql = realsql + " and (" + strFilter + ") ";

                #region OrderBy

                // The ordering key picks exactly one ORDER BY clause, and a leading '-' means
                // descending. The three named keys sort by CreUser, by CF3 or by lastdate
                // descending, and a null or unmatched key also sorts by lastdate descending.
                if(query.ordering != null && query.ordering == "-starttime")
                    realsql += " order by KeyTravel.BeginTime desc ";
                else if(query.ordering != null && query.ordering == "starttime")
                    realsql += " order by KeyTravel.BeginTime ";
                else if(query.ordering != null && query.ordering == "-traveltype")
                    realsql += " order by KeyTravel.Type desc   ";
                else if(query.ordering != null && query.ordering == "traveltype")
                    realsql += " order by KeyTravel.Type ";
                else if(query.ordering != null && query.ordering == "-users")
                    realsql += " order by KeyTravel.TRY desc ";
                else if(query.ordering != null && query.ordering == "users")
                    realsql += " order by KeyTravel.TRY ";
                else if(query.ordering != null && query.ordering == "-approver") 
                    realsql += " order by KeyTravel.SPRY desc ";
                else if(query.ordering != null && query.ordering == "approver")
                    realsql += " order by KeyTravel.SPRY ";
                else if(query.ordering != null && query.ordering == "-team")
                    realsql += " order by KeyTravel.Dept_Content desc ";
                else if(query.ordering != null && query.ordering == "team")
                    realsql += " order by KeyTravel.Dept_Content ";
                else if(query.ordering != null && query.ordering == "-campany")
                    realsql += " order by KeyTravel.TargetCompany desc ";
                else if(query.ordering != null && query.ordering == "campany")
                    realsql += " order by KeyTravel.TargetCompany ";
                else if(query.ordering != null && query.ordering == "-address")
                    realsql += " order by KeyTravel.TargetAdd desc ";
                else if(query.ordering != null && query.ordering == "address")
                    realsql += " order by KeyTravel.TargetAdd ";
                else if(query.ordering != null && query.ordering == "-returntime")
                    realsql += " order by KeyTravel.EndTime desc ";
                else if(query.ordering != null && query.ordering == "returntime")
                    realsql += " order by KeyTravel.EndTime ";
                else if(query.ordering != null && query.ordering == "-reason")
                    realsql += " order by KeyTravel.Remark desc ";
                else if(query.ordering != null && query.ordering == "reason")
                    realsql += " order by KeyTravel.Remark ";
                else if(query.ordering != null && query.ordering == "创建者")
                    realsql += " order by CreUser";
                else if (query.ordering != null && query.ordering == "重要程序")
                    realsql += " order by CF3";
                else if (query.ordering != null && query.ordering == "联系时间")
                    realsql += " order by lastdate DESC";
                else
                    realsql += " order by lastdate DESC";

                #endregion
                // A nonzero hrid replaces the whole statement with a lookup of that single ID,
                // keeping the visibility clause but dropping the quick filter and the ordering built above.
                if (query.hrid != 0)
                {
                    realsql = "select isnull(Account,'') Account,PW,ID,CName,CSex,CDuty,CPhone,CQQ,CMobile,CEmail,Cnote,FID,isnull(CreUser,0) CreUser,isnull(MaintenanceUser,'') MaintenanceUser,CreDate,LastDate,CF3 from KeyConnect where KeyConnect.ID=" + query.hrid.ToString() + rightsClause;
                }

                // The whole filtered result is loaded at once. Paging happens in memory below, and
                // the view goes back through dv for the next page.
                dv = da.ExecuteWithQuery(realsql).Tables[0].DefaultView;

                // For look flag "2" or share-list flag "1", this second query selects the IDs the
                // user reaches through creation, the A01 filter or MaintenanceUser, leaving out
                // ShareList. A listed row missing from this set is marked as outside the user's
                // own rights.
                if (user.UserID != -99)
                {
                    if (GlobalView.GetKeyConnnectLookFlagParam() == "2" || GlobalView.GetLSRShareListFlagParam() == "1")
                    {
                        realsql = "select ID from KeyConnect where 1=1 ";
                        // If the given customer's bduser is the current user, no condition is
                        // added and the set holds every contact ID.
                        if (GlobalView.GetCustomerBDRightFlagParam() == "1" && query.customer_id != 0)
                        {
                            string sqlbdcheck = "select isnull(bduser,0) from keycustomer where id=" + query.customer_id.ToString();
                            object resbd = da.ExecuteScalar(sqlbdcheck);

                            if ((!System.Convert.IsDBNull(resbd) && resbd != null) && resbd.ToString() == user.UserID.ToString())
                            {

                            }
                            else
                            {
                                realsql = realsql + " and (KeyConnect.CreUser=" + user.UserID + " or KeyConnect.CreUser in (select A0188 from A01 where  " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or (',' + isnull(KeyConnect.MaintenanceUser,'')) like '%," + user.UserID + ",%')";
                            }
                        }
                        else
                        {
                            realsql = realsql + " and (KeyConnect.CreUser=" + user.UserID + " or KeyConnect.CreUser in (select A0188 from A01 where  " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or (',' + isnull(KeyConnect.MaintenanceUser,'')) like '%," + user.UserID + ",%')";
                        }

                        // strFilters is never given a filter, so the appended clause is always "
                        // and (1=1)" and the quick filter plays no part in this set.
                        string strFilters = "";

                        if (strFilters.Trim() == "")
                            strFilters = "1=1";
                        realsql = realsql + " and (" + strFilters + ") ";
                        // Only the DataView is kept, and the paging loop matches rows against it
                        // one at a time through RowFilter.
                        dv_sharerelations = da.ExecuteWithQuery(realsql).Tables[0].DefaultView;
                    }
                }
            }

            int countT = dv.Count;

            // A page size of 0 falls back to 10, which also keeps the page-count division at the
            // end from dividing by zero.
            if (query.paginate_by == 0)
                query.paginate_by = 10;

            int starti = 0;
            int endi = 0;
            int counti = 0;
            // The page window is 1-based and inclusive. With page 3 and 10 per page, endi is 30
            // and starti is 21, so the 21st to 30th rows of dv are converted.
            endi = query.page * query.paginate_by;
            starti = endi - query.paginate_by + 1;
            counti = 0;

            bool iIfExe = true;
            if (user.UserID != -99)
            {
                // The right code is passed as it stands, and the result goes to every converted
                // row as iIfExe. User -99 gets true without a check.
                iIfExe = TWebUser.HaveRight("26011402", user.UserID);
            }
            // The loop walks the view from its first row and counts rows until starti. It stops
            // once counti passes endi, so later pages still step over all earlier rows.
            foreach (System.Data.DataRowView dr in dv)
            {

                counti = counti + 1;
                if (counti >= starti)
                {
                    if (counti > endi)
                    {
                        break;
                    }

                    // Defaults to 1; only a failed lookup in the rights set below lowers it to 0.
                    int iIfHaveRight = 1;
                    if (user.UserID != -99)
                    {
                        if (GlobalView.GetKeyConnnectLookFlagParam() == "2" || GlobalView.GetLSRShareListFlagParam()=="1")
                        {
                            if(dv_sharerelations != null)
                            {
                                // RowFilter narrows the rights view to this row's ID. A count of 0
                                // means the row was visible in the main query but is not among the
                                // user's own contacts, so iIfHaveRight becomes 0.
                                dv_sharerelations.RowFilter = "ID=" + dr["ID"].ToString();
                                if (dv_sharerelations.Count == 0)
                                {
                                    iIfHaveRight = 0;
                                }
                            }
                        }
                    }



                    // Only rows inside the page window reach this call, so ret holds at most
                    // paginate_by items.
                    ret.Add(GlobalKeyConnect.GetKeyConnectByDataRowView(dr,true,true,iIfExe,iIfHaveRight,user.UserID));
                }
            }
            //dv的长度为搜索出来的总个数

            if (query.paginate_by == 0)
                query.paginate_by = 10;

            // By this point dv has been assigned, so in effect these write-backs happen only for
            // page 1. A nonzero QuickResumeFilterMasterID takes precedence and stores the total in
            // that filter master row's CVCount.
            if ((dv == null || query.page == 1) && query.QuickResumeFilterMasterID != 0)
            {
                // The value written is dv.Count, the full filtered total, not the number of items
                // on the page.
                realsql = "update QuickInvoiceFilterMaster set CVCount=" + dv.Count.ToString() + " where ID=" + query.QuickResumeFilterMasterID.ToString();
                da.ExecuteNonQuery(realsql);
            }
            else if ((dv == null || query.page == 1) && query.QuickResumeFilterMasterID == 0 && (query.byfilter == -8888 || query.byfilter == -8886 || query.byfilter == -8884 || query.byfilter == -8882 || query.byfilter == -8880 || query.byfilter == -8878 || query.byfilter == -8876 || query.byfilter == -8874))
            {
                // The eight byfilter values map to columns in steps of 2: -8888 is F1, -8886 is
                // F2, and so on down to -8874 as F8, so -8882 writes F4. The row is updated only
                // when the total differs from the count cached in GlobalView, and then the cache
                // takes the new total. Repeated first-page loads with an unchanged total write
                // nothing.
                if (query.byfilter == -8888 && GlobalView.GlobalInvoiceCountF1 != dv.Count)
                {
                    realsql = "update KeyInvoiceCount set F1=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                    da.ExecuteNonQuery(realsql);

                    GlobalView.GlobalInvoiceCountF1 = dv.Count;
                }
                else if (query.byfilter == -8886 && GlobalView.GlobalInvoiceCountF2 != dv.Count)
                {
                    realsql = "update KeyInvoiceCount set F2=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                    da.ExecuteNonQuery(realsql);

                    GlobalView.GlobalInvoiceCountF2 = dv.Count;
                }
                else if (query.byfilter == -8884 && GlobalView.GlobalInvoiceCountF3 != dv.Count)
                {
                    realsql = "update KeyInvoiceCount set F3=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                    da.ExecuteNonQuery(realsql);

                    GlobalView.GlobalInvoiceCountF3 = dv.Count;
                }
                else if (query.byfilter == -8882 && GlobalView.GlobalInvoiceCountF4 != dv.Count)
                {
                    realsql = "update KeyInvoiceCount set F4=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                    da.ExecuteNonQuery(realsql);

                    GlobalView.GlobalInvoiceCountF4 = dv.Count;
                }
                else if (query.byfilter == -8880 && GlobalView.GlobalInvoiceCountF5 != dv.Count)
                {
                    realsql = "update KeyInvoiceCount set F5=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                    da.ExecuteNonQuery(realsql);

                    GlobalView.GlobalInvoiceCountF5 = dv.Count;
                }
                else if (query.byfilter == -8878 && GlobalView.GlobalInvoiceCountF6 != dv.Count)
                {
                    realsql = "update KeyInvoiceCount set F6=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                    da.ExecuteNonQuery(realsql);

                    GlobalView.GlobalInvoiceCountF6 = dv.Count;
                }
                else if (query.byfilter == -8876 && GlobalView.GlobalInvoiceCountF7 != dv.Count)
                {
                    realsql = "update KeyInvoiceCount set F7=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                    da.ExecuteNonQuery(realsql);

                    GlobalView.GlobalInvoiceCountF7 = dv.Count;
                }
                else if (query.byfilter == -8874 && GlobalView.GlobalInvoiceCountF8 != dv.Count)
                {
                    realsql = "update KeyInvoiceCount set F8=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                    da.ExecuteNonQuery(realsql);

                    GlobalView.GlobalInvoiceCountF8 = dv.Count;
                }
            }
            else if ((dv == null || query.page == 1) && query.QuickResumeFilterMasterID == 0 && query.byfilter == -8888)
            {
                GlobalView.GlobalInvoiceCountF1 = dv.Count;
            }

            // pageYears is the page count, the total divided by the page size and rounded up. 25
            // rows at 10 per page give 3, and 0 rows give 0.
            return new{ 
                page = query.page,
                totalCount = dv.Count,
                items = ret,
                pageYears = int.Parse(Math.Ceiling(System.Convert.ToDouble(dv.Count) / System.Convert.ToDouble(query.paginate_by)).ToString())
           };
        }



        /// <summary>
        /// Works like GetList, with a wider column list and a visibility clause that also admits
        /// any contact whose share value is 1 or 2. The same DataView caching through dv, the same
        /// rights set and the same count write-back apply.
        /// </summary>
        public object GetConnectList(SelsaRio.Entity.OA.KeyConnectQuery query, ref DataView dv)
        {
            DataView dv_sharerelations = null;
            List<KeyConnect> ret = new List<KeyConnect>();
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string realsql = "";
            if (query.page == 0)
                query.page = 1;

            // A fresh query runs for page 1 or when no view is passed in; later pages reuse the
            // view held in dv.
            if (dv == null || query.page == 1)
            {
                // The isnull defaults fill missing share and resumeid with 0 and lsrstatus with
                // the literal shown, so the converted rows never see NULL in those columns.
                realsql = "select isnull(share,0) share,isnull(resumeid,0) resumeid,isnull(lsrstatus,'在职') lsrstatus,isnull(weixin,'') weixin,isnull(Account,'') Account,PW,ID,CName,CSex,CDuty,CPhone,CQQ,CMobile,CEmail,Cnote,FID,isnull(CreUser,0) CreUser,isnull(MaintenanceUser,'') MaintenanceUser,isnull(ShareList,'') ShareList,CreDate,LastDate,CF3,isnull(Birthday,'') Birthday,isnull(Register,'') Register,isnull(AnnexCnt,0) AnnexCnt,isnull(address,'') address from KeyConnect where 1=1 ";
                int baseLength = realsql.Length;
                if (user.UserID != -99)
                {
                    // The gating matches GetList: no clause for user -99, and none unless the look
                    // flag is "0" or the share-list flag is "1".
                    if (GlobalView.GetKeyConnnectLookFlagParam() == "0" || GlobalView.GetLSRShareListFlagParam() == "1")
                    {
                        if (GlobalView.GetCustomerBDRightFlagParam() == "1")
                        {
                            if (query.customer_id != 0)
                            {
                                string sqlbdcheck = "select isnull(bduser,0) from keycustomer where id=" + query.customer_id.ToString();
                                object resbd = da.ExecuteScalar(sqlbdcheck);

                                // A bduser match on the given customer again leaves the query
                                // without a visibility clause.
                                if ((!System.Convert.IsDBNull(resbd) && resbd != null) && resbd.ToString() == user.UserID.ToString())
                                {

                                }
                                else if (GlobalView.GetLSRShareListFlagParam() == "1")
                                {

                                    // Every variant here starts with isnull(share,0) in (1,2), so
                                    // a contact whose share is 1 or 2 is listed for everyone. A
                                    // NULL share counts as 0 and stays restricted, while a row
                                    // with share 2 passes for any user even if that user neither
                                    // created nor maintains it.
                                    realsql = realsql + " and (isnull(KeyConnect.share,0) in (1,2) or KeyConnect.CreUser=" + user.UserID + " or KeyConnect.CreUser in (select A0188 from A01 where  " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or (',' + isnull(KeyConnect.MaintenanceUser,'')) like '%," + user.UserID + ",%' or (',' + isnull(KeyConnect.ShareList,'')) like '%," + user.UserID + ",%')";
                                }
                                else
                                {
                                    // Without the share-list flag the ShareList column is ignored.
                                    // That leaves share, creator, the A01 filter and
                                    // MaintenanceUser as the ways a row passes.
                                    realsql = realsql + " and (isnull(KeyConnect.share,0) in (1,2) or KeyConnect.CreUser=" + user.UserID + " or KeyConnect.CreUser in (select A0188 from A01 where  " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or (',' + isnull(KeyConnect.MaintenanceUser,'')) like '%," + user.UserID + ",%')";
                                }
                            }
                            else
                            {
                                if (GlobalView.GetLSRShareListFlagParam() == "1")
                                {
                                    realsql = realsql + " and (isnull(KeyConnect.share,0) in (1,2) or KeyConnect.CreUser=" + user.UserID + " or KeyConnect.CreUser in (select A0188 from A01 where  " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or (',' + isnull(KeyConnect.MaintenanceUser,'')) like '%," + user.UserID + ",%' or (',' + isnull(KeyConnect.ShareList,'')) like '%," + user.UserID + ",%')";
                                }
                                else
                                {
                                    realsql = realsql + " and (isnull(KeyConnect.share,0) in (1,2) or KeyConnect.CreUser=" + user.UserID + " or KeyConnect.CreUser in (select A0188 from A01 where  " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or (',' + isnull(KeyConnect.MaintenanceUser,'')) like '%," + user.UserID + ",%')";
                                }
                            }
                        }
                        else
                        {
                            if (GlobalView.GetLSRShareListFlagParam() == "1")
                            {
                                realsql = realsql + " and (isnull(KeyConnect.share,0) in (1,2) or KeyConnect.CreUser=" + user.UserID + " or KeyConnect.CreUser in (select A0188 from A01 where  " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or (',' + isnull(KeyConnect.MaintenanceUser,'')) like '%," + user.UserID + ",%' or (',' + isnull(KeyConnect.ShareList,'')) like '%," + user.UserID + ",%')";
                            }
                            else
                            {
                                realsql = realsql + " and (isnull(KeyConnect.share,0) in (1,2) or KeyConnect.CreUser=" + user.UserID + " or KeyConnect.CreUser in (select A0188 from A01 where  " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or (',' + isnull(KeyConnect.MaintenanceUser,'')) like '%," + user.UserID + ",%')";
                            }
                        }
                    }
                }

                // The kept clause includes the share test, so the single-ID lookup also returns
                // contacts shared with 1 or 2.
                string rightsClause = realsql.Substring(baseLength);
                string strFilter = "";

                // This uses the same quick filter builder as GetList, so both lists filter rows
                // the same way apart from the visibility rules.
                strFilter = GetConnectQuickFilter(query);


                if (strFilter.Trim() == "")
                    strFilter = "1=1";
                realsql = realsql + " and (" + strFilter + ") ";

                #region OrderBy
                // Only the three named keys are recognised here. Anything else, including null,
                // sorts by lastdate descending.
                if (query.ordering != null && query.ordering == "创建者")
                    realsql += " order by CreUser";
                else if (query.ordering != null && query.ordering == "重要程序")
                    realsql += " order by CF3";
                else if (query.ordering != null && query.ordering == "联系时间")
                    realsql += " order by lastdate DESC";
                else
                    realsql += " order by lastdate DESC";

                #endregion
                // As in GetList, a nonzero hrid replaces the statement with a single-ID lookup that
                // keeps the visibility clause, here with the full column list so the row shape
                // matches the normal query.
                if (query.hrid != 0)
                {
                    realsql = "select isnull(share,0) share,isnull(resumeid,0) resumeid,isnull(lsrstatus,'在职') lsrstatus,isnull(weixin,'') weixin,isnull(Account,'') Account,PW,ID,CName,CSex,CDuty,CPhone,CQQ,CMobile,CEmail,Cnote,FID,isnull(CreUser,0) CreUser,isnull(MaintenanceUser,'') MaintenanceUser,isnull(ShareList,'') ShareList,CreDate,LastDate,CF3,isnull(Birthday,'') Birthday,isnull(Register,'') Register,isnull(AnnexCnt,0) AnnexCnt,isnull(address,'') address from KeyConnect where KeyConnect.ID=" + query.hrid.ToString() + rightsClause;
                }

                // Loaded once per fresh query and returned through dv for the following pages.
                dv = da.ExecuteWithQuery(realsql).Tables[0].DefaultView;

                if (user.UserID != -99)
                {
                    // The rights set has no share test, so contacts listed only because their
                    // share is 1 or 2 are flagged with iIfHaveRight 0 in the loop below.
                    if (GlobalView.GetKeyConnnectLookFlagParam() == "2" || GlobalView.GetLSRShareListFlagParam() == "1")
                    {
                        realsql = "select ID from KeyConnect where 1=1 ";
                        // When the given customer's bduser is the current user, no condition is
                        // added and the set holds every contact ID.
                        if (GlobalView.GetCustomerBDRightFlagParam() == "1" && query.customer_id != 0)
                        {
                            string sqlbdcheck = "select isnull(bduser,0) from keycustomer where id=" + query.customer_id.ToString();
                            object resbd = da.ExecuteScalar(sqlbdcheck);

                            if ((!System.Convert.IsDBNull(resbd) && resbd != null) && resbd.ToString() == user.UserID.ToString())
                            {

                            }
                            else
                            {

                                realsql = realsql + " and (KeyConnect.CreUser=" + user.UserID + " or KeyConnect.CreUser in (select A0188 from A01 where  " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or (',' + isnull(KeyConnect.MaintenanceUser,'')) like '%," + user.UserID + ",%')";
                            }
                        }
                        else
                        {
                            realsql = realsql + " and (KeyConnect.CreUser=" + user.UserID + " or KeyConnect.CreUser in (select A0188 from A01 where  " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or (',' + isnull(KeyConnect.MaintenanceUser,'')) like '%," + user.UserID + ",%')";
                        }

                        string strFilters = "";

                        if (strFilters.Trim() == "")
                            strFilters = "1=1";
                        // Always appends " and (1=1)", since strFilters is never given a filter
                        // here.
                        realsql = realsql + " and (" + strFilters + ") ";
                        dv_sharerelations = da.ExecuteWithQuery(realsql).Tables[0].DefaultView;
                    }
                }
            }

            int countT = dv.Count;

            // The same default of 10 per page as GetList applies when 0 is passed.
            if (query.paginate_by == 0)
                query.paginate_by = 10;

            int starti = 0;
            int endi = 0;
            int counti = 0;
            // For page 1 with the default size, endi is 10 and starti is 1, which selects the
            // first ten rows of dv.
            endi = query.page * query.paginate_by;
            starti = endi - query.paginate_by + 1;
            counti = 0;

            bool iIfExe = true;
            if (user.UserID != -99)
            {
                // This is the same right check as GetList, and its boolean goes into every row
                // built on this page.
                iIfExe = TWebUser.HaveRight("26011402", user.UserID);
            }
            foreach (System.Data.DataRowView dr in dv)
            {

                counti = counti + 1;
                if (counti >= starti)
                {
                    if (counti > endi)
                    {
                        break;
                    }

                    int iIfHaveRight = 1;
                    if (user.UserID != -99)
                    {
                        if (GlobalView.GetKeyConnnectLookFlagParam() == "2" || GlobalView.GetLSRShareListFlagParam() == "1")
                        {
                            if (dv_sharerelations != null)
                            {
                                // This looks up the row's ID in the rights set. An empty result
                                // marks the row as outside the user's own contacts.
                                dv_sharerelations.RowFilter = "ID=" + dr["ID"].ToString();
                                if (dv_sharerelations.Count == 0)
                                {
                                    iIfHaveRight = 0;
                                }
                            }
                        }
                    }



                    // Rows outside the window never reach this call, so items holds at most
                    // paginate_by entries.
                    ret.Add(GlobalKeyConnect.GetKeyConnectByDataRowView(dr, true, true, iIfExe, iIfHaveRight, user.UserID));
                }
            }
            //dv的长度为搜索出来的总个数

            if (query.paginate_by == 0)
                query.paginate_by = 10;

            // As in GetList, the total is written back only on first-page loads, and it goes to
            // the filter master row when one is named.
            if ((dv == null || query.page == 1) && query.QuickResumeFilterMasterID != 0)
            {
                realsql = "update QuickInvoiceFilterMaster set CVCount=" + dv.Count.ToString() + " where ID=" + query.QuickResumeFilterMasterID.ToString();
                da.ExecuteNonQuery(realsql);
            }
            else if ((dv == null || query.page == 1) && query.QuickResumeFilterMasterID == 0 && (query.byfilter == -8888 || query.byfilter == -8886 || query.byfilter == -8884 || query.byfilter == -8882 || query.byfilter == -8880 || query.byfilter == -8878 || query.byfilter == -8876 || query.byfilter == -8874))
            {
                // This uses the same byfilter mapping from F1 through F8 as GetList and shares the
                // same GlobalView caches. A count written by one method therefore suppresses the
                // same write from the other when the totals match.
                if (query.byfilter == -8888 && GlobalView.GlobalInvoiceCountF1 != dv.Count)
                {
                    realsql = "update KeyInvoiceCount set F1=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                    da.ExecuteNonQuery(realsql);

                    GlobalView.GlobalInvoiceCountF1 = dv.Count;
                }
                else if (query.byfilter == -8886 && GlobalView.GlobalInvoiceCountF2 != dv.Count)
                {
                    realsql = "update KeyInvoiceCount set F2=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                    da.ExecuteNonQuery(realsql);

                    GlobalView.GlobalInvoiceCountF2 = dv.Count;
                }
                else if (query.byfilter == -8884 && GlobalView.GlobalInvoiceCountF3 != dv.Count)
                {
                    realsql = "update KeyInvoiceCount set F3=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                    da.ExecuteNonQuery(realsql);

                    GlobalView.GlobalInvoiceCountF3 = dv.Count;
                }
                else if (query.byfilter == -8882 && GlobalView.GlobalInvoiceCountF4 != dv.Count)
                {
                    realsql = "update KeyInvoiceCount set F4=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                    da.ExecuteNonQuery(realsql);

                    GlobalView.GlobalInvoiceCountF4 = dv.Count;
                }
                else if (query.byfilter == -8880 && GlobalView.GlobalInvoiceCountF5 != dv.Count)
                {
                    realsql = "update KeyInvoiceCount set F5=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                    da.ExecuteNonQuery(realsql);

                    GlobalView.GlobalInvoiceCountF5 = dv.Count;
                }
                else if (query.byfilter == -8878 && GlobalView.GlobalInvoiceCountF6 != dv.Count)
                {
                    realsql = "update KeyInvoiceCount set F6=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                    da.ExecuteNonQuery(realsql);

                    GlobalView.GlobalInvoiceCountF6 = dv.Count;
                }
                else if (query.byfilter == -8876 && GlobalView.GlobalInvoiceCountF7 != dv.Count)
                {
                    realsql = "update KeyInvoiceCount set F7=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                    da.ExecuteNonQuery(realsql);

                    GlobalView.GlobalInvoiceCountF7 = dv.Count;
                }
                else if (query.byfilter == -8874 && GlobalView.GlobalInvoiceCountF8 != dv.Count)
                {
                    realsql = "update KeyInvoiceCount set F8=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                    da.ExecuteNonQuery(realsql);

                    GlobalView.GlobalInvoiceCountF8 = dv.Count;
                }
            }
            else if ((dv == null || query.page == 1) && query.QuickResumeFilterMasterID == 0 && query.byfilter == -8888)
            {
                GlobalView.GlobalInvoiceCountF1 = dv.Count;
            }

            // The result carries the page actually used, with 0 turned into 1, and the page count
            // rounded up from totalCount divided by paginate_by.
            return new
            {
                page = query.page,
                totalCount = dv.Count,
                items = ret,
                pageYears = int.Parse(Math.Ceiling(System.Convert.ToDouble(dv.Count) / System.Convert.ToDouble(query.paginate_by)).ToString())
            };
        }
		
	}
}
