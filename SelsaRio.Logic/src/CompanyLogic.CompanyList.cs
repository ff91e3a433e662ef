/*
 * Builds paged lists of customer records and of BD records from SQL Server tables, and saves a
 * customer's alternate names. Both list methods follow the same path. They build the full result
 * DataView, or reuse the one the caller holds through ref parameters. They then slice out the
 * requested page, fetch the current user's matching KeyCustomer_SC or KeyBD_SC rows for that page
 * only, and turn each row into an entity through GlobalCompany. On the first page they also write
 * the total row count back to a saved filter, a per-user counter or a folder row. The caller keeps
 * dv, strOldSql, strNowRowCount and blSqlChange between calls, and passing the same variables back
 * is what lets later pages skip the full query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using SelsaRio.UI.Model;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity.Query;
using LsDataAccess;
using SelsaRio.Entity.PageModels;

namespace SelsaRio.Logic
{
    /// <summary>
    /// Common
    /// </summary>
    public partial class CompanyLogic : BaseLogic
    {
        /// <summary>
        /// 获取客户列表
        /// </summary>
        /// <param name="queryParams">分页参数</param>
        /// <returns>checkresult</returns>
        public object GetCompanyList(SelsaRio.Entity.Query.ClientQuery queryParams, ref DataView dv, ref string strNowRowCount, ref string strOldSql, ref bool blSqlChange)
        {
            // Holds only the entities of the requested page, not the whole result.
            List<company_company> CompanyList = new List<company_company>();

            // One TDataAccess instance serves every query and update made during this call.
            TDataAccess da = new TDataAccess();
            string sql = "";

            // Page 0 is treated as the first page, so the page-1 refresh and count write-back
            // below also run for it.
            if (queryParams.page == 0)
            {
                queryParams.page = 1;
            }

            string strSql = "";
            // Reads the query text last saved for this user under ModuleID 1. It is compared below
            // with the caller's strOldSql to decide whether the cached DataView is still current.
            strSql = "select sql from KeyLastSql where ModuleID=1 and A0188=" + user.UserID.ToString();
            object objSql = da.ExecuteScalar(strSql);
            // A missing row yields null and a NULL column yields DBNull. Both become an empty
            // string, so the ToString call below cannot fail on null.
            if(Convert.IsDBNull(objSql) || objSql==null)
            {
                objSql = "";
            }
            // The full list is re-queried when there is no cached view, when page 1 is asked for,
            // or when the saved query text differs from the caller's last one. Otherwise later
            // pages are cut from the existing dv without a database round trip for the list.
            if(dv==null || queryParams.page==1 || strOldSql!=objSql.ToString())
            {
                // Rows with FolderID -1 are excluded unless they have a CustomerType. ShowFields
                // decides which columns land in dv, and the paging loops below read an ID column
                // from it.
                sql = "select " + ShowFields + " from KeyCustomer where (isnull(FolderID,'')<>'-1' or CustomerType is not null)  ";
                // When this parameter returns "1", customers whose CustomerType is 4 are left out.
                // A NULL type counts as 0 and is kept.
                if (GlobalView.GetCustomerCompanyTowTFlagParam() == "1")
                {
                    sql = sql + " and (isnull(KeyCustomer.CustomerType,0)<>4) ";
                }

                string strwhere = "";
                // GetQuickFilter supplies the WHERE fragment for the current filter. A blank
                // fragment becomes 1=1 so the parenthesised AND clause stays valid SQL.
                strwhere = this.GetQuickFilter(queryParams);
                if (strwhere.Trim() == "")
                {
                    strwhere = "1=1";
                }
                sql = sql + " and ("+strwhere+") ";
                // Maps the ordering key to an ORDER BY clause. A leading minus usually means
                // descending, but for status, past_people_count and job_lievcount the plain key
                // sorts descending and the minus key ascending. A null or unmatched key falls back
                // to newest LastDate first.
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
                else if (queryParams.ordering != null && queryParams.ordering == "-creator")
                {
                    sql += " order by ccreater desc ";
                }
                else if (queryParams.ordering != null && queryParams.ordering == "creator")
                {
                    sql += " order by ccreater ";
                }
                else if (queryParams.ordering != null && queryParams.ordering == "industry_id")
                {
                    sql += " order by CScope ";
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
                        // LastDate desc is the tiebreak, so customers with equal status show the
                        // most recently dated first.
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
                    sql += " order by LastDate desc ";
                }

                // A non-blank BD value replaces the whole query built above with a name search
                // that returns at most three customers whose CName contains the text. The quick
                // filter, the type 4 exclusion and the chosen ordering do not apply to it. Single
                // quotes are doubled so the search text stays inside its literal.
                if(queryParams.BD!=null && queryParams.BD.Trim()!="")
                {
                    sql = "select top 3 "+ ShowFields+ " from KeyCustomer where (isnull(FolderID,'')<>'-1' or CustomerType is not null) and CName like '%"+queryParams.BD.Trim().Replace("'", "''")+"%'";
                }

                // The whole matching set is loaded into memory. Paging below walks this view
                // instead of asking the database for a single page.
                dv = da.ExecuteWithQuery(sql).Tables[0].DefaultView;

                // strOldSql goes back to the caller so the next call can compare it with the row
                // saved in KeyLastSql.
                strOldSql = sql;
                string strMe = "";
                strMe = "delete from KeyLastSql where ModuleID=1 and A0188=" + user.UserID.ToString();
                // Delete and insert run as one batch, leaving a single KeyLastSql row per user for
                // ModuleID 1 that holds the query just run. Quotes in the stored text are doubled
                // so it fits inside the string literal.
                strMe = strMe + " insert into KeyLastSql (A0188,ModuleID,Sql) values (" + user.UserID.ToString() + ",1,'" + sql.Replace("'", "''") + "')";
                da.ExecuteNonQuery(strMe);
                // Signals to the caller that dv now holds a freshly queried result.
                blSqlChange = true;
            }

            long reccount = dv.Count;

            // A page size of 0 becomes 10 and anything above 200 is cut to 200, before the page
            // bounds are computed.
            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }
            if (queryParams.paginate_by > 200)
            {
                queryParams.paginate_by = 200;
            }
            int intPageBegin = 0;
            int intPageEnd = 0;
            int intAll = 0;
            // Page bounds are 1-based and inclusive. With page 3 and paginate_by 10, intPageEnd is
            // 30 and intPageBegin is 21, so rows 21 to 30 of dv are used.
            intPageEnd = queryParams.page * queryParams.paginate_by;
            intPageBegin = intPageEnd - queryParams.paginate_by + 1;
            DataView dv1 = null ;
            // Builds an IN list of the IDs on the requested page, so only the current user's
            // KeyCustomer_SC rows for those customers are fetched.
            sql = "select Customerid,folderid from KeyCustomer_SC where SCUser=" + user.UserID.ToString() + " and Customerid in (";
            foreach (DataRowView row in dv)
            {
                // If reading ID throws for a row, that row is left out of the IN list. The counter
                // has already advanced, so the window stays aligned with the second loop.
                try
                {
                    intAll = intAll + 1;
                    if (intAll < intPageBegin)
                    {
                        continue;
                    }

                    if (intAll > intPageEnd)
                    {
                        // Rows past the page end stop the loop, so at most paginate_by IDs are
                        // appended.
                        break;
                    }
                    // Each ID is appended followed by a comma; the trailing comma is removed after
                    // the loop.
                    sql = sql + row["ID"].ToString() + ",";

                }
                catch (System.Exception)
                {
                    continue;
                }
            }
            // If the text still equals the bare prefix, no ID was appended, as with an empty
            // result or a page past the end. Otherwise the trailing comma becomes the closing
            // parenthesis: "in (5,9," turns into "in (5,9)".
            if(sql!= "select Customerid,folderid from KeyCustomer_SC where SCUser=" + user.UserID.ToString() + " and Customerid in (")
            {
                sql = sql.Substring(0,sql.Length-1)+")";
            }
            else
            {
                // The 1=2 query returns no rows but keeps the Customerid and folderid columns, so
                // dv1 is still a usable empty DataView for the conversion below.
                sql = "select Customerid,folderid from KeyCustomer_SC where 1=2";
            }
            dv1 = da.ExecuteWithQuery(sql).Tables[0].DefaultView;


            // Second pass over the same page window. Each row is converted together with dv1 and
            // the user ID, so the helper can relate the page's KeyCustomer_SC rows to each
            // customer.
            intAll = 0;
            foreach (DataRowView row in dv)
            {
                intAll = intAll + 1;
                if (intAll < intPageBegin)
                {
                    continue;
                }
                if (intAll > intPageEnd)
                {
                    break;
                }

                // Entities are added in dv order, so the page keeps the ORDER BY chosen above.
                CompanyList.Add(GlobalCompany.GetCustomerInfoByDataRowView(row,dv1,user.UserID));
            }
            
            #region 分页处理
            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }

            // The total count is written back only when page 1 is requested or dv is null. At most
            // one target is updated, and blCountSaved keeps the folder update from running as
            // well.
            bool blCountSaved = false;
            if (dv == null || queryParams.page == 1)
            {
                if(queryParams.QuickFilterMasterID!=0)
                {
                    // A non-zero QuickFilterMasterID stores the total of the whole result, not the
                    // page size, on that saved filter row.
                    sql = "update QuickResumeFilterMaster set CVCount=" + dv.Count.ToString() + " where ID="+queryParams.QuickFilterMasterID.ToString();
                    da.ExecuteNonQuery(sql);
                    blCountSaved = true;
                }
                else if (queryParams.byfilter == -8889 || queryParams.byfilter == -8888 || queryParams.byfilter == -8887 || queryParams.byfilter == -8886 || queryParams.byfilter == -8884)
                {
                    // Each listed byfilter value writes the count into its own column of the
                    // user's keycustomercount row: -8888 to F1, -8887 to F2, -8889 to F3, -8886 to
                    // F4 and -8884 to F5.
                    if (queryParams.byfilter == -8889)
                    {
                        // The update is skipped when strNowRowCount, held by the caller, already
                        // equals the new count. After a write it is set to that count, so repeated
                        // calls with an unchanged total cause no further writes.
                        if (strNowRowCount != dv.Count.ToString())
                        {
                            sql = "update keycustomercount set F3=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                            da.ExecuteNonQuery(sql);
                            strNowRowCount = dv.Count.ToString();
                        }
                    }
                    else if (queryParams.byfilter == -8888)
                    {
                        if (strNowRowCount != dv.Count.ToString())
                        {
                            sql = "update keycustomercount set F1=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                            da.ExecuteNonQuery(sql);
                            strNowRowCount = dv.Count.ToString();
                        }
                    }
                    else if (queryParams.byfilter == -8887)
                    {
                        if (strNowRowCount != dv.Count.ToString())
                        {
                            sql = "update keycustomercount set F2=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                            da.ExecuteNonQuery(sql);
                            strNowRowCount = dv.Count.ToString();
                        }
                    }
                    else if (queryParams.byfilter == -8886)
                    {
                        if (strNowRowCount != dv.Count.ToString())
                        {
                            sql = "update keycustomercount set F4=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                            da.ExecuteNonQuery(sql);
                            strNowRowCount = dv.Count.ToString();
                        }
                    }
                    else if (queryParams.byfilter == -8884)
                    {
                        if (strNowRowCount != dv.Count.ToString())
                        {
                            sql = "update keycustomercount set F5=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                            da.ExecuteNonQuery(sql);
                            strNowRowCount = dv.Count.ToString();
                        }
                    }
                    // These byfilter values count as handled even when no write was needed, which
                    // skips the folder update below.
                    blCountSaved = true;
                }
                else if (queryParams.byfilter == -8888)
                {
                    GlobalView.GlobalCustomerCountF1 = dv.Count;
                    blCountSaved = true;
                }
            }            
            // Only when no count was stored above, a folder is selected, and the new-folder
            // parameter is "1", the count is written to the matching KeyCustomerFolder row.
            if (!blCountSaved && queryParams.folder_id!=null && queryParams.folder_id!="" && GlobalView.GetNewWebCustomerFolderFlagParam()=="1")
            {
                string ProjectFolderIDNewStr;
                ProjectFolderIDNewStr = queryParams.folder_id.ToString();
                // Left-pads folder_id with zeros up to the next multiple of four in length. "12"
                // becomes "0012", a 6-character ID is padded to 8, and a 10-character one to 12.
                // IDs whose length is already 4, 8, 12, 16, or 20 or more are used as they are.
                if (ProjectFolderIDNewStr.Length < 4)
                {
                    ProjectFolderIDNewStr = "00000" + ProjectFolderIDNewStr;
                    ProjectFolderIDNewStr = ProjectFolderIDNewStr.Substring(ProjectFolderIDNewStr.Length - 4, 4);
                }
                else if (ProjectFolderIDNewStr.Length > 4 && ProjectFolderIDNewStr.Length < 8)
                {
                    ProjectFolderIDNewStr = "00000000" + ProjectFolderIDNewStr;
                    ProjectFolderIDNewStr = ProjectFolderIDNewStr.Substring(ProjectFolderIDNewStr.Length - 8, 8);
                }
                else if(ProjectFolderIDNewStr.Length > 8 && ProjectFolderIDNewStr.Length < 12)
                {
                    ProjectFolderIDNewStr = "00000000" + ProjectFolderIDNewStr;
                    ProjectFolderIDNewStr = ProjectFolderIDNewStr.Substring(ProjectFolderIDNewStr.Length - 12, 12);
                }
                else if (ProjectFolderIDNewStr.Length > 12 && ProjectFolderIDNewStr.Length < 16)
                {
                    ProjectFolderIDNewStr = "00000000" + ProjectFolderIDNewStr;
                    ProjectFolderIDNewStr = ProjectFolderIDNewStr.Substring(ProjectFolderIDNewStr.Length - 16, 16);
                }
                else if (ProjectFolderIDNewStr.Length > 16 && ProjectFolderIDNewStr.Length < 20)
                {
                    ProjectFolderIDNewStr = "00000000" + ProjectFolderIDNewStr;
                    ProjectFolderIDNewStr = ProjectFolderIDNewStr.Substring(ProjectFolderIDNewStr.Length - 20, 20);
                }

                // BM0000 is matched against the padded ID, with quotes doubled.
                sql = "update KeyCustomerFolder set CVCount=" + dv.Count.ToString() + " where BM0000='" + ProjectFolderIDNewStr.Replace("'", "''") + "'";
                da.ExecuteNonQuery(sql);
            }
            #endregion
            // Returns the page number, the total row count, the page's entities and maxpage.
            // maxpage is the count divided by the page size, rounded up: 25 rows at 10 per page
            // give 3, and no rows give 0.
            return new
            {
                page = queryParams.page,
                count = dv.Count,
                results = CompanyList,
                maxpage = int.Parse(Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(queryParams.paginate_by)).ToString()),
            };

        }
        /// <summary>
        /// 获取BD列表
        /// </summary>
        /// <param name="queryParams">分页参数</param>
        /// <returns>checkresult</returns>
        public object GetBDList(SelsaRio.Entity.Query.ClientQuery queryParams, ref DataView dv, ref string strNowRowCount, ref string strOldSql, ref bool blSqlChange)
        {
            // Same flow as GetCompanyList, but over active KeyBD rows. It uses KeyBD_SC for the
            // user's per-row data and GetBDInfoByDataRowView for conversion.
            List<SelsaRio.Entity.Basic.bd_bd> CompanyList = new List<SelsaRio.Entity.Basic.bd_bd>();

            TDataAccess da = new TDataAccess();
            string sql = "";

            if (queryParams.page == 0)
            {
                queryParams.page = 1;
            }

            string strSql = "";
            // Reads the same KeyLastSql row as GetCompanyList, ModuleID 1. This method never
            // writes that table, so the text compared below is whatever GetCompanyList last stored
            // for this user.
            strSql = "select sql from KeyLastSql where ModuleID=1 and A0188=" + user.UserID.ToString();
            object objSql = da.ExecuteScalar(strSql);
            if (Convert.IsDBNull(objSql) || objSql == null)
            {
                objSql = "";
            }
            // Re-queries under the same three conditions as GetCompanyList. Here strOldSql holds
            // the BD query text from the caller's previous call.
            if (dv == null || queryParams.page == 1 || strOldSql != objSql.ToString())
            {
                // The column list is fixed here instead of coming from ShowFields. ID is the
                // column the paging loops read.
                sql = "select ID,ResumeID,BDName,BDCompany,BDSource,BDStatus,BDContent,CreUser,CreDate from KeyBD where active=1 ";

                string strwhere = "";
                // The same GetQuickFilter fragment used for customers is applied to KeyBD, with a
                // blank fragment becoming 1=1.
                strwhere = this.GetQuickFilter(queryParams);
                if (strwhere.Trim() == "")
                {
                    strwhere = "1=1";
                }
                sql = sql + " and (" + strwhere + ") ";
                // Ordering keys map to the same ORDER BY clauses as in GetCompanyList, with newest
                // LastDate as the fallback for null or unknown keys.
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
                else if (queryParams.ordering != null && queryParams.ordering == "-creator")
                {
                    sql += " order by ccreater desc ";
                }
                else if (queryParams.ordering != null && queryParams.ordering == "creator")
                {
                    sql += " order by ccreater ";
                }
                else if (queryParams.ordering != null && queryParams.ordering == "industry_id")
                {
                    sql += " order by CScope ";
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
                else
                {
                    sql += " order by LastDate desc ";
                }

                // The full filtered set is loaded into dv. Afterwards only strOldSql and
                // blSqlChange are updated for the caller.
                dv = da.ExecuteWithQuery(sql).Tables[0].DefaultView;

                strOldSql = sql;
                blSqlChange = true;
            }

            long reccount = dv.Count;

            // Same page-size clamp: 0 becomes 10 and anything above 200 becomes 200.
            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }
            if (queryParams.paginate_by > 200)
            {
                queryParams.paginate_by = 200;
            }
            int intPageBegin = 0;
            int intPageEnd = 0;
            int intAll = 0;
            // Same 1-based inclusive window: page 2 at 20 per page covers rows 21 to 40.
            intPageEnd = queryParams.page * queryParams.paginate_by;
            intPageBegin = intPageEnd - queryParams.paginate_by + 1;
            DataView dv1 = null;

            // Collects the page's IDs for a KeyBD_SC lookup limited to the current user. A row
            // whose ID cannot be read is skipped but still counted.
            sql = "select BDid,folderid from KeyBD_SC where SCUser=" + user.UserID.ToString() + " and BDid in (";
            foreach (DataRowView row in dv)
            {
                try
                {
                    intAll = intAll + 1;
                    if (intAll < intPageBegin)
                    {
                        continue;
                    }

                    if (intAll > intPageEnd)
                    {
                        break;
                    }
                    sql = sql + row["ID"].ToString() + ",";

                }
                catch (System.Exception)
                {
                    continue;
                }
            }
            // Trims the trailing comma when IDs were appended. Otherwise the 1=2 query keeps the
            // BDid and folderid columns with no rows.
            if (sql != "select BDid,folderid from KeyBD_SC where SCUser=" + user.UserID.ToString() + " and BDid in (")
            {
                sql = sql.Substring(0, sql.Length - 1) + ")";
            }
            else
            {
                sql = "select BDid,folderid from KeyBD_SC where 1=2";
            }
            dv1 = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
            intAll = 0;
            // Converts only rows inside the page window, passing dv1 so each BD entity can be
            // matched with the user's KeyBD_SC rows.
            foreach (DataRowView row in dv)
            {
                intAll = intAll + 1;
                if (intAll < intPageBegin)
                {
                    continue;
                }
                if (intAll > intPageEnd)
                {
                    break;
                }

                CompanyList.Add(GlobalCompany.GetBDInfoByDataRowView(row, dv1, user.UserID));
            }

            #region 分页处理
            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }

            // Count write-back works as in GetCompanyList, so BD totals go into the same
            // QuickResumeFilterMaster, keycustomercount and KeyCustomerFolder columns.
            bool blCountSaved = false;
            if (dv == null || queryParams.page == 1)
            {
                if (queryParams.QuickFilterMasterID != 0)
                {
                    sql = "update QuickResumeFilterMaster set CVCount=" + dv.Count.ToString() + " where ID=" + queryParams.QuickFilterMasterID.ToString();
                    da.ExecuteNonQuery(sql);
                    blCountSaved = true;
                }
                else if (queryParams.byfilter == -8889 || queryParams.byfilter == -8888 || queryParams.byfilter == -8887 || queryParams.byfilter == -8886 || queryParams.byfilter == -8884)
                {
                    if (queryParams.byfilter == -8889)
                    {
                        // As for customers, the write happens only when the caller's
                        // strNowRowCount differs from the new total.
                        if (strNowRowCount != dv.Count.ToString())
                        {
                            sql = "update keycustomercount set F3=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                            da.ExecuteNonQuery(sql);
                            strNowRowCount = dv.Count.ToString();
                        }
                    }
                    else if (queryParams.byfilter == -8888)
                    {
                        if (strNowRowCount != dv.Count.ToString())
                        {
                            sql = "update keycustomercount set F1=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                            da.ExecuteNonQuery(sql);
                            strNowRowCount = dv.Count.ToString();
                        }
                    }
                    else if (queryParams.byfilter == -8887)
                    {
                        if (strNowRowCount != dv.Count.ToString())
                        {
                            sql = "update keycustomercount set F2=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                            da.ExecuteNonQuery(sql);
                            strNowRowCount = dv.Count.ToString();
                        }
                    }
                    else if (queryParams.byfilter == -8886)
                    {
                        if (strNowRowCount != dv.Count.ToString())
                        {
                            sql = "update keycustomercount set F4=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                            da.ExecuteNonQuery(sql);
                            strNowRowCount = dv.Count.ToString();
                        }
                    }
                    else if (queryParams.byfilter == -8884)
                    {
                        if (strNowRowCount != dv.Count.ToString())
                        {
                            sql = "update keycustomercount set F5=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                            da.ExecuteNonQuery(sql);
                            strNowRowCount = dv.Count.ToString();
                        }
                    }
                    blCountSaved = true;
                }
                else if (queryParams.byfilter == -8888)
                {
                    GlobalView.GlobalCustomerCountF1 = dv.Count;
                    blCountSaved = true;
                }
            }
            // Same folder padding as in GetCompanyList: "7" becomes "0007" before it is matched
            // against BM0000.
            if (!blCountSaved && queryParams.folder_id != null && queryParams.folder_id != "" && GlobalView.GetNewWebCustomerFolderFlagParam() == "1")
            {
                string ProjectFolderIDNewStr;
                ProjectFolderIDNewStr = queryParams.folder_id.ToString();
                if (ProjectFolderIDNewStr.Length < 4)
                {
                    ProjectFolderIDNewStr = "00000" + ProjectFolderIDNewStr;
                    ProjectFolderIDNewStr = ProjectFolderIDNewStr.Substring(ProjectFolderIDNewStr.Length - 4, 4);
                }
                else if (ProjectFolderIDNewStr.Length > 4 && ProjectFolderIDNewStr.Length < 8)
                {
                    ProjectFolderIDNewStr = "00000000" + ProjectFolderIDNewStr;
                    ProjectFolderIDNewStr = ProjectFolderIDNewStr.Substring(ProjectFolderIDNewStr.Length - 8, 8);
                }
                else if (ProjectFolderIDNewStr.Length > 8 && ProjectFolderIDNewStr.Length < 12)
                {
                    ProjectFolderIDNewStr = "00000000" + ProjectFolderIDNewStr;
                    ProjectFolderIDNewStr = ProjectFolderIDNewStr.Substring(ProjectFolderIDNewStr.Length - 12, 12);
                }
                else if (ProjectFolderIDNewStr.Length > 12 && ProjectFolderIDNewStr.Length < 16)
                {
                    ProjectFolderIDNewStr = "00000000" + ProjectFolderIDNewStr;
                    ProjectFolderIDNewStr = ProjectFolderIDNewStr.Substring(ProjectFolderIDNewStr.Length - 16, 16);
                }
                else if (ProjectFolderIDNewStr.Length > 16 && ProjectFolderIDNewStr.Length < 20)
                {
                    ProjectFolderIDNewStr = "00000000" + ProjectFolderIDNewStr;
                    ProjectFolderIDNewStr = ProjectFolderIDNewStr.Substring(ProjectFolderIDNewStr.Length - 20, 20);
                }

                sql = "update KeyCustomerFolder set CVCount=" + dv.Count.ToString() + " where BM0000='" + ProjectFolderIDNewStr.Replace("'", "''") + "'";
                da.ExecuteNonQuery(sql);
            }
            #endregion
            // Returns the same shape as GetCompanyList: page, count, results, and maxpage computed
            // as the ceiling of count divided by paginate_by.
            return new
            {
                page = queryParams.page,
                count = dv.Count,
                results = CompanyList,
                maxpage = int.Parse(Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(queryParams.paginate_by)).ToString()),
            };

        }

        /// <summary>
        /// 修改客户名称(客户其他名称)
        /// </summary>
        /// <param name="tags">客户其他名称</param>
        /// <param name="id">客户ID</param>
        /// <returns>checkresult</returns>
        public object AddAnotherNames(string tags,int id)
        {
            TDataAccess da = new TDataAccess();

            string strSql = "";
            // Comma-separated tags are stored with semicolons as separators, so "Alpha,Beta" is
            // saved as "Alpha;Beta". Quotes are doubled, and LastDate is set to the database
            // server's current time.
            strSql = "update KeyCustomer set AnotherNames='" + tags.Replace(",", ";").Replace("'", "''") + "',LastDate=getdate() where id="+ id.ToString();
            da.ExecuteNonQuery(strSql);

            // Once the update call returns, the response carries success set to true and an empty
            // tag list; no tags are read back from the database.
            List<Tag> tagList = new List<Tag>();
            var alls = new
            {
                success = true,
                NAlternateNames = tagList
            };
            return alls;
        }

    }

}
