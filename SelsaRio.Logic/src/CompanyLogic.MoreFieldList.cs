/*
 * Builds paged customer lists from the KeyCustomer table, plus a small settings list for the
 * editor. Each list method builds a SQL select from a field list, a quick filter and an ordering
 * key. It runs the select once into a DataView that the caller keeps through ref parameters, and
 * later pages are cut from that view without another query. The two MoreField methods store their
 * last query text per user in KeyLastSql and rebuild the view when the stored text no longer
 * matches. On the first page each list method also writes the match count to a counter table
 * chosen by the query's filter fields, while GetEditFormat separately reads system parameters and
 * lock-time rows into name/value items.
 */
using System;
using System.Web.Hosting;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using SelsaRio.Entity.Query;
using SelsaRio.Entity.Basic;
using LsDataAccess;
using System.Data.Sql;
using log4net;
using SelsaRio.Entity;
using Newtonsoft.Json;
using BelteRix;
using System.Collections;
using ThoughtWorks.QRCode.Codec;

namespace SelsaRio.Logic
{
    public partial class CompanyLogic : BaseLogic
    {
        /// <summary>
        /// 获得客户列表
        /// </summary>
        /// <param name="queryParams"></param>
        /// <param name="dv"></param>
        /// <param name="strNowRowCount"></param>
        /// <param name="strOldSql"></param>
        /// <param name="blSqlChange"></param>
        /// <returns></returns>
        public object GetCompanyListMoreField(ClientQuery queryParams, ref DataView dv, ref string strNowRowCount, ref string strOldSql, ref bool blSqlChange)
        {
            // Holds the row objects for the requested page only; the full result set stays in dv.
            List<company_company> clist = new List<company_company>();
            TDataAccess dataAccess = new LsDataAccess.TDataAccess();
            string sql = "";

            // Page numbers are 1-based; a page of 0 is treated as the first page, so the row
            // window computed below starts at row 1, and the default is written back into
            // queryParams.
            if (queryParams.page == 0)
            {
                queryParams.page = 1;
            }
            string strNewSql = "";
            // Reads the query text this user last ran in module 1. The Open variant reads and
            // writes the same row, so running either method changes what the other finds here.
            strNewSql = "select sql from KeyLastSql where ModuleID=1 and A0188=" + user.UserID.ToString();
            object ooSql = dataAccess.ExecuteScalar(strNewSql);
            // A missing row gives null and a NULL column gives DBNull; both become an empty string
            // so the comparison below works on text.
            if (Convert.IsDBNull(ooSql) || ooSql == null)
            {
                ooSql = "";
            }
            // The view is rebuilt when the caller has none yet, on every first page, or when the
            // stored query differs from the caller's copy, for example after another request for
            // the same user saved a different query. Otherwise the cached dv is paged as it is and
            // no list query runs.
            if (dv == null || queryParams.page == 1 || strOldSql != ooSql.ToString())
            {


                // The base condition keeps rows whose FolderID is not '-1', and still keeps a '-1'
                // row when it has a CustomerType.
                sql = "select " + ShowFieldsMoreField + " from KeyCustomer where (isnull(FolderID,'')<>'-1' or CustomerType is not null)  ";
                // When this system flag is "1", customers with CustomerType 4 are left out; a NULL
                // type counts as 0 and stays.
                if (GlobalView.GetCustomerCompanyTowTFlagParam() == "1")
                {
                    sql += " and (isnull(KeyCustomer.CustomerType,0)<>4) ";
                }

                string strQuick = "";
                // The quick filter is a SQL condition built from queryParams; an empty or blank
                // result becomes the always-true 1=1 so the surrounding "and ( )" stays valid.
                strQuick = GetQuickFilter(queryParams);
                if (strQuick.Trim() == "")
                {
                    strQuick = "1=1";
                }
                // The filter is wrapped in parentheses so an OR inside it cannot widen the base
                // conditions.
                sql = sql + " and (" + strQuick + ") ";

                // Ordering keys compare case-sensitively, so "LastDate" and "lastdate" are
                // separate branches that produce the same ascending order. For most keys a leading
                // '-' means descending, but for status, past_people_count and job_lievcount the
                // unprefixed key sorts descending.
                if (queryParams.ordering != null && queryParams.ordering == "LastDate")
                {
                    // Rows with a NULL CStatus rank as 9999, so they come after rows with a set
                    // status within the same LastDate.
                    sql += " order by LastDate ,isnull(CStatus,9999)";
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "lastdate" || queryParams.ordering == "-lastdate"))
                {
                    if (queryParams.ordering == "lastdate")
                    {
                        sql += " order by LastDate ,isnull(CStatus,9999)";
                    }
                    else if (queryParams.ordering == "-lastdate")
                    {
                        sql += " order by LastDate desc,isnull(CStatus,9999)";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "name" || queryParams.ordering == "-name"))
                {
                    if (queryParams.ordering == "name")
                    {
                        sql += " order by CName";
                    }
                    else if (queryParams.ordering == "-name")
                    {
                        sql += " order by CName desc";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "city.name" || queryParams.ordering == "-city.name"))
                {
                    if (queryParams.ordering == "city.name")
                    {
                        sql += " order by CustomerCity";
                    }
                    else if (queryParams.ordering == "-city.name")
                    {
                        sql += " order by CustomerCity desc";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "industry_id" || queryParams.ordering == "-industry_id"))
                {
                    if (queryParams.ordering == "industry_id")
                    {
                        sql += " order by CScope";
                    }
                    else if (queryParams.ordering == "-industry_id")
                    {
                        sql += " order by CScope desc";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "job_count" || queryParams.ordering == "-job_count"))
                {
                    if (queryParams.ordering == "job_count")
                    {
                        sql += " order by ProCnt";
                    }
                    else if (queryParams.ordering == "-job_count")
                    {
                        sql += " order by ProCnt desc";
                    }
                }
                else if (queryParams.ordering != null && queryParams.ordering == "-dateAdded")
                {
                    // dateAdded sorts on the id column rather than on a date column.
                    sql += " order by id desc";
                }
                else if (queryParams.ordering != null && queryParams.ordering == "dateAdded")
                {
                    sql += " order by id ";
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "type" || queryParams.ordering == "-type"))
                {
                    if (queryParams.ordering == "type")
                    {
                        sql += " order by CustomerType ";
                    }
                    else if (queryParams.ordering == "-type")
                    {
                        sql += " order by CustomerType desc";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "status" || queryParams.ordering == "-status"))
                {
                    if (queryParams.ordering == "status")
                    {
                        // Status sorts by cusstatus, with ties broken by the most recent LastDate.
                        sql += " order by cusstatus desc,LastDate desc";
                    }
                    else if (queryParams.ordering == "-status")
                    {
                        sql += " order by cusstatus,LastDate desc";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "past_people_count" || queryParams.ordering == "-past_people_count"))
                {
                    if (queryParams.ordering == "past_people_count")
                    {
                        sql += " order by LSRCnt desc";
                    }
                    else if (queryParams.ordering == "-past_people_count")
                    {
                        sql += " order by LSRCnt";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "job_lievcount" || queryParams.ordering == "-job_lievcount"))
                {
                    if (queryParams.ordering == "job_lievcount")
                    {
                        sql += " order by LiveProCnt desc";
                    }
                    else if (queryParams.ordering == "-job_lievcount")
                    {
                        sql += " order by LiveProCnt";
                    }
                }
                else
                {
                    // Default when ordering is null or matches none of the keys above: newest
                    // LastDate first.
                    sql += " order by LastDate desc,isnull(CStatus,9999)";
                }



                // A non-blank BD value replaces the whole query built above. The new query returns
                // up to three rows whose CName contains BD, using ShowFields instead of
                // ShowFieldsMoreField, with no quick filter, no type-4 exclusion and no ORDER BY.
                // Single quotes in BD are doubled so the text stays inside the SQL literal.
                if (queryParams.BD != null && queryParams.BD.Trim() != "")
                {
                    sql = "select top 3 " + ShowFields + " from KeyCustomer where (isnull(FolderID,'')<>'-1' or CustomerType is not null) and CName like '%" + queryParams.BD.Trim().Replace("'", "''") + "%'";
                }


                // The whole result set is loaded at once; paging later only walks this view.
                DataSet dsN = dataAccess.ExecuteWithQuery(sql);

                // dv now points at the new view; as a ref parameter it replaces the caller's view
                // for later pages.
                dv = dsN.Tables[0].DefaultView;

                // The caller keeps this text; on the next call it is compared with the stored copy
                // to decide whether dv is still current.
                strOldSql = sql;

                string strIns = "";
                // Delete and insert go in one batch so the user keeps a single row for this
                // module; the query text has its quotes doubled to fit inside the literal.
                strIns = "delete from KeyLastSql where ModuleID=1 and A0188=" + user.UserID.ToString();
                strIns = strIns + @" insert into KeyLastSql (A0188,ModuleID,Sql) values (" + user.UserID.ToString() + ",1,'" + sql.Replace("'", "''") + "')";
                dataAccess.ExecuteNonQuery(strIns);
                
                // Set only when the view was rebuilt; the method never sets it back to false.
                blSqlChange = true;
            }




            int resRows = dv.Count;
            // A page size of 0 becomes 10, and like page this default is written back into
            // queryParams.
            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }

            int BeginRowNum = 0;
            int EndRowNum = 0;
            int i = 0;

            // The row window is 1-based and inclusive: page 3 with 10 per page gives EndRowNum 30
            // and BeginRowNum 21, so rows 21 to 30 are taken.
            EndRowNum = queryParams.page * queryParams.paginate_by;
            BeginRowNum = EndRowNum - queryParams.paginate_by + 1;
            DataView dvSC = null;

            // Collects the IDs of the rows on this page into an IN list, so that one query fetches
            // this user's KeyCustomer_SC entries for just those customers.
            sql = "select Customerid,folderid from KeyCustomer_SC where SCUser=" + user.UserID.ToString() + " and Customerid in (";

            // Same window walk as the loop below: i counts rows from 1, rows before the window are
            // skipped and the loop stops at the first row past it.
            foreach (DataRowView dr in dv)
            {
                // An exception while reading a row's ID is caught and that row is left out of the
                // IN list; i has already been counted, so the window stays aligned.
                try
                {
                    i++;

                    if (i < BeginRowNum)
                    {
                        continue;
                    }

                    if (i > EndRowNum)
                    {
                        break;
                    }
                    // IDs are appended with a trailing comma; IDs 5 and 9 give "... in (5,9,"
                    // until the comma is trimmed below.
                    sql += dr["ID"].ToString() + ",";
                }
                catch (System.Exception ex)
                {

                }
            }

            // If no ID was appended, the text still equals the prefix; otherwise the trailing
            // comma is cut and the list closed, turning the example above into "in (5,9)".
            if (sql != "select Customerid,folderid from KeyCustomer_SC where SCUser=" + user.UserID.ToString() + " and Customerid in (")
            {
                sql = sql.Substring(0, sql.Length - 1) + ")";
            }
            else
            {
                // An empty IN list is not valid SQL, so a query that returns no rows but the same
                // two columns is used instead, leaving dvSC as an empty view.
                sql = "select Customerid,folderid from KeyCustomer_SC where 1=2";
            }

            DataSet dsN2 = dataAccess.ExecuteWithQuery(sql);
            dvSC = dsN2.Tables[0].DefaultView;
            i = 0;

            // The second pass over the same window builds the page objects. Each is built from its
            // row, the whole dvSC view and the user's ID.
            foreach (DataRowView dr in dv)
            {
                i++;

                if (i < BeginRowNum)
                {
                    continue;
                }

                if (i > EndRowNum)
                {
                    break;
                }

                clist.Add(GlobalCompany.GetCustomerInfoByDataRowViewMoreField(dr,dvSC, user.UserID));
            }


            bool blCountSaved = false;
            // Count writes happen only on page 1, which always rebuilds the view above; later
            // pages write nothing.
            if (dv == null || queryParams.page == 1)
            {
                // A saved quick filter receives the total match count, and this takes precedence
                // over the per-user counters.
                if (queryParams.QuickFilterMasterID != 0)
                {
                    // The saved count is dv.Count, the full number of matches, not the page size.
                    sql = "update QuickResumeFilterMaster set CVCount=" + dv.Count.ToString() + " where ID=" + queryParams.QuickFilterMasterID.ToString();
                    dataAccess.ExecuteNonQuery(sql);
                    blCountSaved = true;
                }
                else
                {
                    // Each of these five byfilter values maps to one counter column of this user's
                    // keycustomercount row: -8888 to F1, -8887 to F2, -8889 to F3, -8886 to F4,
                    // -8884 to F5. Any of them marks the count as saved even when no update runs.
                    if (queryParams.byfilter == -8889 || queryParams.byfilter == -8888 || queryParams.byfilter == -8887 || queryParams.byfilter == -8886 || queryParams.byfilter == -8884)
                    {
                        blCountSaved = true;
                        if (queryParams.byfilter == -8889)
                        {
                            // strNowRowCount holds the last count written, as text. The update
                            // runs only when the count changed, and the held value is then
                            // refreshed; a held "42" and a new count of 42 skip the write.
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                sql = "update keycustomercount set F3=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                dataAccess.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -8888)
                        {

                            if (strNowRowCount != dv.Count.ToString())
                            {
                                sql = "update keycustomercount set F1=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                dataAccess.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }

                        if (queryParams.byfilter == -8887)
                        {

                            if (strNowRowCount != dv.Count.ToString())
                            {
                                sql = "update keycustomercount set F2=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                dataAccess.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -8886)
                        {

                            if (strNowRowCount != dv.Count.ToString())
                            {
                                sql = "update keycustomercount set F4=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                dataAccess.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -8884)
                        {

                            if (strNowRowCount != dv.Count.ToString())
                            {
                                sql = "update keycustomercount set F5=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                dataAccess.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }


                    }
                }
            }



            // The folder count is written only when nothing above saved a count, a folder is
            // selected and this system flag is "1".
            if (!blCountSaved && queryParams.folder_id != null && queryParams.folder_id != "" && GlobalView.GetNewWebCustomerFolderFlagParam() == "1")
            {
                // Folder codes are left-padded with zeros to the next multiple of four: "12"
                // becomes "0012", "123456" becomes "00123456", and a 10-character code becomes 12
                // characters. Codes whose length is already 4, 8, 12 or 16, or is 20 or more, pass
                // through unchanged.
                string strF = queryParams.folder_id.ToString();
                if (strF.Length < 4)
                {

                    strF = "00000" + strF;
                    strF = strF.Substring(strF.Length - 4, 4);

                }
                else if (strF.Length > 4 && strF.Length < 8)
                {

                    strF = "00000000" + strF;
                    strF = strF.Substring(strF.Length - 8, 8);

                }
                else if (strF.Length > 8 && strF.Length < 12)
                {
                    strF = "00000000" + strF;
                    strF = strF.Substring(strF.Length - 12, 12);

                }
                else if (strF.Length > 12 && strF.Length < 16)
                {
                    strF = "00000000" + strF;
                    strF = strF.Substring(strF.Length - 16, 16);
                }
                else if (strF.Length > 16 && strF.Length < 20)
                {
                    strF = "00000000" + strF;
                    strF = strF.Substring(strF.Length - 20, 20);
                }
                // The padded code is matched against BM0000 with its quotes doubled.
                sql = "update KeyCustomerFolder set CVCount=" + dv.Count.ToString() + " where BM0000='" + strF.Replace("'", "''") + "'";
                // If no folder has that code, the update changes no rows.
                dataAccess.ExecuteNonQuery(sql);
            }

            // num_pages rounds up: 25 rows at 10 per page gives 2.5, so 3 pages, and an empty view
            // gives 0 pages. count is the size of the full view, not of the page.
            var nmb = new
            {
                page = queryParams.page,
                count = dv.Count,
                results = clist,
                num_pages = int.Parse(Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(queryParams.paginate_by)).ToString())
            };
            // page in the result reflects the default applied above, so a request for page 0
            // reports page 1.
            return nmb;
        }

        /// <summary>
        /// 获得开放客户库客户列表
        /// </summary>
        /// <param name="queryParams"></param>
        /// <param name="dv"></param>
        /// <param name="strNowRowCount"></param>
        /// <param name="strOldSql"></param>
        /// <param name="blSqlChange"></param>
        /// <returns></returns>
        public object GetCompanyListMoreFieldOpen(ClientQuery queryParams, ref DataView dv, ref string strNowRowCount, ref string strOldSql, ref bool blSqlChange)
        {
            // When this login flag is "0", the method returns the integer 0 instead of a page
            // object and does not touch dv or the ref strings.
            if (GlobalView.GetHRAndSelfLoginFlagParam() == "0")
            {
                return 0;
            }
            // Page items use company_companymorefield here, unlike the company_company list of
            // GetCompanyListMoreField.
            List<company_companymorefield> clist = new List<company_companymorefield>();
            TDataAccess dataAccess = new LsDataAccess.TDataAccess();
            string sql = "";

            if (queryParams.page == 0)
            {
                queryParams.page = 1;
            }
            string strNewSql = "";
            // Same stored-query check as in GetCompanyListMoreField, against the same module row.
            strNewSql = "select sql from KeyLastSql where ModuleID=1 and A0188=" + user.UserID.ToString();
            object ooSql = dataAccess.ExecuteScalar(strNewSql);
            if (Convert.IsDBNull(ooSql) || ooSql == null)
            {
                ooSql = "";
            }
            if (dv == null || queryParams.page == 1 || strOldSql != ooSql.ToString())
            {


                // Limits the list to customers flagged OpenNet=1 or filed in a folder whose mc0000
                // name equals the fixed name here. The same FolderID/CustomerType rule as in the
                // full list applies on top.
                sql = "select " + ShowFieldsMoreField + " from KeyCustomer where (isnull(OpenNet,0)=1 or (isnull(folderid,'') in (select bm0000 from keycustomerfolder where mc0000='开放客户')) )and (isnull(FolderID,'')<>'-1' or CustomerType is not null)  ";
                if (GlobalView.GetCustomerCompanyTowTFlagParam() == "1")
                {
                    sql += " and (isnull(KeyCustomer.CustomerType,0)<>4) ";
                }

                string strQuick = "";
                // Uses its own quick filter builder; an empty result still falls back to 1=1.
                strQuick = GetQuickFilterMoreFieldOpen(queryParams);
                if (strQuick.Trim() == "")
                {
                    strQuick = "1=1";
                }
                sql = sql + " and (" + strQuick + ") ";

                if (queryParams.ordering != null && queryParams.ordering == "LastDate")
                {
                    sql += " order by LastDate ,isnull(CStatus,9999)";
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "lastdate" || queryParams.ordering == "-lastdate"))
                {
                    if (queryParams.ordering == "lastdate")
                    {
                        sql += " order by LastDate ,isnull(CStatus,9999)";
                    }
                    else if (queryParams.ordering == "-lastdate")
                    {
                        sql += " order by LastDate desc,isnull(CStatus,9999)";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "name" || queryParams.ordering == "-name"))
                {
                    if (queryParams.ordering == "name")
                    {
                        sql += " order by CName";
                    }
                    else if (queryParams.ordering == "-name")
                    {
                        sql += " order by CName desc";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "city.name" || queryParams.ordering == "-city.name"))
                {
                    if (queryParams.ordering == "city.name")
                    {
                        sql += " order by CustomerCity";
                    }
                    else if (queryParams.ordering == "-city.name")
                    {
                        sql += " order by CustomerCity desc";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "industry_id" || queryParams.ordering == "-industry_id"))
                {
                    if (queryParams.ordering == "industry_id")
                    {
                        sql += " order by CScope";
                    }
                    else if (queryParams.ordering == "-industry_id")
                    {
                        sql += " order by CScope desc";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "job_count" || queryParams.ordering == "-job_count"))
                {
                    if (queryParams.ordering == "job_count")
                    {
                        sql += " order by ProCnt";
                    }
                    else if (queryParams.ordering == "-job_count")
                    {
                        sql += " order by ProCnt desc";
                    }
                }
                else if (queryParams.ordering != null && queryParams.ordering == "-dateAdded")
                {
                    sql += " order by id desc";
                }
                else if (queryParams.ordering != null && queryParams.ordering == "dateAdded")
                {
                    sql += " order by id ";
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "type" || queryParams.ordering == "-type"))
                {
                    if (queryParams.ordering == "type")
                    {
                        sql += " order by CustomerType ";
                    }
                    else if (queryParams.ordering == "-type")
                    {
                        sql += " order by CustomerType desc";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "status" || queryParams.ordering == "-status"))
                {
                    if (queryParams.ordering == "status")
                    {
                        sql += " order by cusstatus desc,LastDate desc";
                    }
                    else if (queryParams.ordering == "-status")
                    {
                        sql += " order by cusstatus,LastDate desc";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "past_people_count" || queryParams.ordering == "-past_people_count"))
                {
                    if (queryParams.ordering == "past_people_count")
                    {
                        sql += " order by LSRCnt desc";
                    }
                    else if (queryParams.ordering == "-past_people_count")
                    {
                        sql += " order by LSRCnt";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "job_lievcount" || queryParams.ordering == "-job_lievcount"))
                {
                    if (queryParams.ordering == "job_lievcount")
                    {
                        sql += " order by LiveProCnt desc";
                    }
                    else if (queryParams.ordering == "-job_lievcount")
                    {
                        sql += " order by LiveProCnt";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "ctime" || queryParams.ordering == "-ctime"))
                {
                    if (queryParams.ordering == "ctime")
                    {
                        sql += " order by keycustomer.ctime";
                    }
                    else if (queryParams.ordering == "-ctime")
                    {
                        sql += " order by keycustomer.ctime desc";
                    }
                }
                else
                { 
                    sql += " order by LastDate desc,isnull(CStatus,9999)";
                }



                // The BD search keeps the open-customer condition but otherwise replaces the query
                // as in the full list: top 3 by name match, ShowFields, no ordering.
                if (queryParams.BD != null && queryParams.BD.Trim() != "")
                {
                    sql = "select top 3 " + ShowFields + " from KeyCustomer where (isnull(OpenNet,0)=1 or (isnull(folderid,'') in (select bm0000 from keycustomerfolder where mc0000='开放客户')) ) and (isnull(FolderID,'')<>'-1' or CustomerType is not null) and CName like '%" + queryParams.BD.Trim().Replace("'", "''") + "%'";
                }


                // The rebuilt view replaces the caller's dv and the stored query as in the full
                // list, so a later call of either MoreField method compares against this text.
                DataSet dsN = dataAccess.ExecuteWithQuery(sql);

                dv = dsN.Tables[0].DefaultView;

                strOldSql = sql;

                string strIns = "";
                strIns = "delete from KeyLastSql where ModuleID=1 and A0188=" + user.UserID.ToString();
                strIns = strIns + @" insert into KeyLastSql (A0188,ModuleID,Sql) values (" + user.UserID.ToString() + ",1,'" + sql.Replace("'", "''") + "')";
                dataAccess.ExecuteNonQuery(strIns);

                blSqlChange = true;
            }




            int resRows = dv.Count;
            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }

            int BeginRowNum = 0;
            int EndRowNum = 0;
            int i = 0;

            EndRowNum = queryParams.page * queryParams.paginate_by;
            BeginRowNum = EndRowNum - queryParams.paginate_by + 1;
            i = 0;

            // No KeyCustomer_SC lookup runs here. Each page item is built from its row and the
            // user ID alone, over the same 1-based window.
            foreach (DataRowView dr in dv)
            {
                i++;

                if (i < BeginRowNum)
                {
                    continue;
                }

                if (i > EndRowNum)
                {
                    break;
                }

                clist.Add(GlobalCompany.GetCustomerInfoByDataRowViewMoreFieldOpen(dr, user.UserID));
            }


            bool blCountSaved = false;
            // Count write-back follows the same rules and byfilter-to-column mapping as the full
            // list, so the open list updates the same keycustomercount row.
            if (dv == null || queryParams.page == 1)
            {
                if (queryParams.QuickFilterMasterID != 0)
                {
                    sql = "update QuickResumeFilterMaster set CVCount=" + dv.Count.ToString() + " where ID=" + queryParams.QuickFilterMasterID.ToString();
                    dataAccess.ExecuteNonQuery(sql);
                    blCountSaved = true;
                }
                else
                {
                    if (queryParams.byfilter == -8889 || queryParams.byfilter == -8888 || queryParams.byfilter == -8887 || queryParams.byfilter == -8886 || queryParams.byfilter == -8884)
                    {
                        blCountSaved = true;
                        if (queryParams.byfilter == -8889)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                sql = "update keycustomercount set F3=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                dataAccess.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -8888)
                        {

                            if (strNowRowCount != dv.Count.ToString())
                            {
                                sql = "update keycustomercount set F1=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                dataAccess.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }

                        if (queryParams.byfilter == -8887)
                        {

                            if (strNowRowCount != dv.Count.ToString())
                            {
                                sql = "update keycustomercount set F2=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                dataAccess.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -8886)
                        {

                            if (strNowRowCount != dv.Count.ToString())
                            {
                                sql = "update keycustomercount set F4=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                dataAccess.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -8884)
                        {

                            if (strNowRowCount != dv.Count.ToString())
                            {
                                sql = "update keycustomercount set F5=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                dataAccess.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                    }
                }
            }



            // Same folder-code padding and folder count update as in the full list.
            if (!blCountSaved && queryParams.folder_id != null && queryParams.folder_id != "" && GlobalView.GetNewWebCustomerFolderFlagParam() == "1")
            {
                string strF = queryParams.folder_id.ToString();
                if (strF.Length < 4)
                {

                    strF = "00000" + strF;
                    strF = strF.Substring(strF.Length - 4, 4);

                }
                else if (strF.Length > 4 && strF.Length < 8)
                {

                    strF = "00000000" + strF;
                    strF = strF.Substring(strF.Length - 8, 8);

                }
                else if (strF.Length > 8 && strF.Length < 12)
                {
                    strF = "00000000" + strF;
                    strF = strF.Substring(strF.Length - 12, 12);

                }
                else if (strF.Length > 12 && strF.Length < 16)
                {
                    strF = "00000000" + strF;
                    strF = strF.Substring(strF.Length - 16, 16);
                }
                else if (strF.Length > 16 && strF.Length < 20)
                {
                    strF = "00000000" + strF;
                    strF = strF.Substring(strF.Length - 20, 20);
                }
                sql = "update KeyCustomerFolder set CVCount=" + dv.Count.ToString() + " where BM0000='" + strF.Replace("'", "''") + "'";
                dataAccess.ExecuteNonQuery(sql);
            }

            var nmb = new
            {
                page = queryParams.page,
                count = dv.Count,
                results = clist,
                num_pages = int.Parse(Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(queryParams.paginate_by)).ToString())
            };
            return nmb;
        }




        /// <summary>
        /// 获得客户列表
        /// </summary>
        /// <param name="queryParams"></param>
        /// <param name="dv"></param>
        /// <returns></returns>
        public object GetCompanyListForDesktop(ClientQuery queryParams, ref DataView dv)
        {
            // Set whenever the view is rebuilt; the write-back block below reads it only on page
            // 1.
            int totalCount = 0;
            List<company_company> clist = new List<company_company>();
            TDataAccess dataAccess = new LsDataAccess.TDataAccess();
            string sql = "";

            if (queryParams.page == 0)
            {
                queryParams.page = 1;
            }


            // Unlike the MoreField methods, there is no stored-query check: dv is reused for any
            // page after the first as long as the caller passes it back.
            if (dv == null || queryParams.page == 1)
            {
                // The query loads at most five rows.
                sql = "select top 5" + ShowFields + " from KeyCustomer where (isnull(FolderID,'')<>'-1' or CustomerType is not null)  ";

                string strQuick = "";
                // Forces the type__eq filter to "bding" before the condition is built; the change
                // stays on the caller's queryParams object.
                queryParams.type__eq = "bding";
                strQuick = GetQuickFilter(queryParams);
                if (strQuick.Trim() == "")
                {
                    strQuick = "1=1";
                }
                sql = sql + " and (" + strQuick + ") ";
                // Counts every matching row with the same base condition and quick filter, without
                // the top 5 limit; this count, not dv.Count, is what gets saved below.
                totalCount = Convert.ToInt32(dataAccess.ExecuteScalar("select count(1) from KeyCustomer where (isnull(FolderID,'')<>'-1' or CustomerType is not null) and (" + strQuick + ")"));

                // Desktop supports fewer keys, all ascending except -dateAdded; any other key
                // sorts by newest LastDate.
                if (queryParams.ordering != null && queryParams.ordering == "LastDate")
                {
                    sql += " order by LastDate ,isnull(CStatus,9999)";
                }
                else if (queryParams.ordering != null && queryParams.ordering == "-dateAdded")
                {
                    sql += " order by id desc";
                }
                else if (queryParams.ordering != null && queryParams.ordering == "dateAdded")
                {
                    sql += " order by id ";
                }
                else if (queryParams.ordering != null && queryParams.ordering == "industry_id")
                {
                    sql += " order by CScope ";
                }
                else if (queryParams.ordering != null && queryParams.ordering == "type")
                {
                    sql += " order by CustomerType ";
                }
                else
                {
                    sql += " order by LastDate desc,isnull(CStatus,9999)";
                }



                // No KeyLastSql write happens here, so desktop calls leave the stored query of the
                // MoreField lists alone.
                DataSet dsN = dataAccess.ExecuteWithQuery(sql);

                dv = dsN.Tables[0].DefaultView;
            }




            int resRows = dv.Count;
            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }

            int BeginRowNum = 0;
            int EndRowNum = 0;
            int i = 0;

            // Same 1-based window. After a rebuild the view holds at most five rows, so at the
            // default size any page past the first yields an empty list.
            EndRowNum = queryParams.page * queryParams.paginate_by;
            BeginRowNum = EndRowNum - queryParams.paginate_by + 1;
            DataView dvSC = null;

            // Same KeyCustomer_SC lookup as in GetCompanyListMoreField, limited to the IDs in the
            // page window.
            sql = "select Customerid,folderid from KeyCustomer_SC where SCUser=" + user.UserID.ToString() + " and Customerid in (";

            foreach (DataRowView dr in dv)
            {
                try
                {
                    i++;

                    if (i < BeginRowNum)
                    {
                        continue;
                    }

                    if (i > EndRowNum)
                    {
                        break;
                    }
                    sql += dr["ID"].ToString() + ",";
                }
                catch (System.Exception ex)
                {

                }
            }

            if (sql != "select Customerid,folderid from KeyCustomer_SC where SCUser=" + user.UserID.ToString() + " and Customerid in (")
            {
                sql = sql.Substring(0, sql.Length - 1) + ")";
            }
            else
            {
                sql = "select Customerid,folderid from KeyCustomer_SC where 1=2";
            }

            DataSet dsN2 = dataAccess.ExecuteWithQuery(sql);
            dvSC = dsN2.Tables[0].DefaultView;
            i = 0;

            foreach (DataRowView dr in dv)
            {
                i++;

                if (i < BeginRowNum)
                {
                    continue;
                }

                if (i > EndRowNum)
                {
                    break;
                }

                // Items are built with the non-MoreField converter, still given dvSC and the user
                // ID.
                clist.Add(GlobalCompany.GetCustomerInfoByDataRowView(dr, dvSC, user.UserID));
            }


            // Saves totalCount rather than the size of the loaded view. Only three byfilter values
            // are handled here (-8889 to F3, -8887 to F2, -8886 to F4), and the last saved value
            // is compared with GlobalView's counters instead of a caller-held string.
            if (dv == null || queryParams.page == 1)
            {
                if (queryParams.QuickFilterMasterID != 0)
                {
                    sql = "update QuickResumeFilterMaster set CVCount=" + totalCount.ToString() + " where ID=" + queryParams.QuickFilterMasterID.ToString();
                    dataAccess.ExecuteNonQuery(sql);
                }
                else 
                {
                    if (queryParams.byfilter == -8889 || queryParams.byfilter == -8888 || queryParams.byfilter == -8887 || queryParams.byfilter == -8886)
                    {
                        if (queryParams.byfilter == -8889)
                        {
                            if (GlobalView.GlobalCustomerCountF3 != totalCount)
                            {
                                sql = "update keycustomercount set F3=" + totalCount.ToString() + " where A0188=" + user.UserID.ToString();
                                dataAccess.ExecuteNonQuery(sql);
                                // The GlobalView counter is updated only after the write returns;
                                // an exception from ExecuteNonQuery leaves it unchanged.
                                GlobalView.GlobalCustomerCountF3 = totalCount;
                            }
                        }

                        if (queryParams.byfilter == -8887)
                        {

                            if (GlobalView.GlobalCustomerCountF2 != totalCount)
                            {
                                sql = "update keycustomercount set F2=" + totalCount.ToString() + " where A0188=" + user.UserID.ToString();
                                dataAccess.ExecuteNonQuery(sql);
                                GlobalView.GlobalCustomerCountF2 = totalCount;
                            }
                        }
                        if (queryParams.byfilter == -8886)
                        {

                            if (GlobalView.GlobalCustomerCountF4 != totalCount)
                            {
                                sql = "update keycustomercount set F4=" + totalCount.ToString() + " where A0188=" + user.UserID.ToString();
                                dataAccess.ExecuteNonQuery(sql);
                                GlobalView.GlobalCustomerCountF4 = totalCount;
                            }
                        }
                    }
                }
            }


            // count and num_pages come from dv. When the view came from this method's query it
            // holds at most five rows, so with the default size num_pages is 1 for one to five
            // results, while the full match count goes only to the counter tables.
            var nmb = new
            {
                page = queryParams.page,
                count = dv.Count,
                results = clist,
                num_pages = int.Parse(Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(queryParams.paginate_by)).ToString())
            };
            return nmb;
        }

        #region 其它
        /// <summary>
        /// 获得编辑形式
        /// </summary>
        /// <returns></returns>
        public object GetEditFormat()
        {
            // Returns an ArrayList of ListItem name/value pairs: first the edit format of the two
            // named system parameters, then one entry per recognised lock-time row.
            TDataAccess dataAccess = new LsDataAccess.TDataAccess();
            string sql = "";
            ArrayList alist = new ArrayList();
            // A NULL editformat comes back as an empty string; a parameter missing from ysysparams
            // adds no item.
            sql = "select isnull(editformat,'') editformat,paramname from ysysparams where paramname in ('WatermarkFlag','DesktopShowCntFlag')";
            SqlDataReader dr = dataAccess.ExecuteReader(sql);
            ListItem it;
            while (dr.Read())
            {
                // The ListItem is created empty, then its text is set to the parameter name and
                // its value to the edit format.
                it = new ListItem("", "");
                it.text = dr["paramname"].ToString();
                it.value = dr["editformat"].ToString();
                alist.Add(it);

            }
            // The reader is closed and dataAccess.Close is called before the next query runs on
            // the same data-access object.
            dr.Close();
            dataAccess.Close();

            // Every LockTiemParams row is read, but only the Flag and LockTime columns are used.
            sql = "select * from LockTiemParams";
            DataSet dsN = dataAccess.ExecuteWithQuery(sql);

            DataView dv = dsN.Tables[0].DefaultView;
            foreach (DataRowView dr1 in dv)
            {
                ListItem it1; ListItem it2; ListItem it3; ListItem it4;
                // Flag values 1, 5, 7 and 19 map to lockType1 through lockType4, with the row's
                // LockTime as the value. Other flags add nothing, and repeated flags add repeated
                // names.
                if (dr1["Flag"].ToString() == "1")
                {
                    it1 = new ListItem("", "");
                    it1.text = "lockType1";
                    it1.value = dr1["LockTime"].ToString();
                    alist.Add(it1);

                }
                else if (dr1["Flag"].ToString() == "5")
                {

                    it2 = new ListItem("", "");
                    it2.text = "lockType2";
                    it2.value = dr1["LockTime"].ToString();
                    alist.Add(it2);

                }
                else if (dr1["Flag"].ToString() == "7")
                {
                    it3 = new ListItem("", "");
                    it3.text = "lockType3";
                    it3.value = dr1["LockTime"].ToString();
                    alist.Add(it3);
                }
                else if (dr1["Flag"].ToString() == "19")
                {
                    it4 = new ListItem("", "");
                    it4.text = "lockType4";
                    it4.value = dr1["LockTime"].ToString();
                    alist.Add(it4);
                }
            }

            // The list is empty when no parameter or lock row matches; items follow reader order,
            // then table row order.
            return alist;
        }
        #endregion
    }
}
