/*
 * These methods build SQL text by concatenation, run it through TDataAccess and turn the rows into
 * anonymous result objects with page, count, companyList and pages. Most list methods share one
 * paging scheme: page defaults to 1 and paginate_by to 10, a 1-based window startRowNum..endRowNum
 * is computed, and rows outside it are skipped while walking the DataView.
 * GetCompanyListForDesktopOpen and GetCompanyListForNewProject first fetch KeyCustomer_SC rows for
 * the page's customer IDs and pass that view to GlobalCompany.GetCustomerInfoByDataRowView with
 * the user ID. Both "Open" methods return 0 when GlobalView.GetHRAndSelfLoginFlagParam yields "0".
 */
using SelsaRio.Entity.Basic;
using SelsaRio.Entity.PageModels;
using SelsaRio.Entity.Query;
using LsDataAccess;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    public partial class CompanyLogic : BaseLogic
    {
        /// <summary>
        /// Writes data.line into PhoneLine of the a01 row whose A0188 equals the current user's
        /// UserID. It reports success whenever no exception is thrown, because the update's
        /// affected-row count is not checked.
        /// </summary>
        public object SetSelfPhoneLine(dynamic data)
        {
            TDataAccess sd = new TDataAccess();
            string s = "";
            // The value goes through Convert.ToInt64 on its string form, so a non-numeric line
            // throws before any update runs, and only the formatted number is placed in the SQL
            // text.
            long line = Convert.ToInt64(data.line.ToString());
            s = "update a01 set PhoneLine=" + line.ToString() + " where A0188=" + user.UserID.ToString();
            sd.ExecuteNonQuery(s);
            return new
            {
                success = true
                ,
                message = "配置成功。"
            };
        }
        /// <summary>
        /// dv is passed by ref so the caller can keep the queried view between calls. The query
        /// runs only when dv is null or page is 1; later pages reuse the caller's view. The method
        /// returns 0 early when the login flag parameter is "0".
        /// </summary>
        public object GetCompanyListForDesktopOpen(ClientQuery queryParams, ref DataView dv)
        {
            string param = GlobalView.GetHRAndSelfLoginFlagParam();

            if (param == "0")
            {
                return 0;
            }

            List<company_company> companyList = new List<company_company>();

            TDataAccess da = new TDataAccess();

            string sql = "";

            // Page 0 counts as the first page, and the value is written back to queryParams so the
            // returned page is 1.
            if (queryParams.page == 0)
            {
                queryParams.page = 1;
            }

            if (dv == null || queryParams.page == 1)
            {
                // "top 5" caps the view at five rows, so with the default page size count is at
                // most 5 and pages at most 1. Rows are kept when FolderID isn't '-1' or
                // CustomerType is set.
                sql = "select top 5" + ShowFields + " from KeyCustomer where (isnull(FolderID,'')<>'-1' or CustomerType is not null)  ";

                string quickFilterSql = "";
                // The caller's type__eq is overwritten with "bding" before GetQuickFilter builds
                // the filter, so this query always uses that type.
                queryParams.type__eq = "bding";
                quickFilterSql = GetQuickFilter(queryParams);
                // An empty filter becomes 1=1 so the appended "and (...)" clause is still valid
                // SQL.
                if (quickFilterSql.Trim() == "")
                {
                    quickFilterSql = "1=1";
                }
                sql = sql + " and (" + quickFilterSql + ") ";


                // Null or unrecognised ordering falls through to the final else, which sorts by
                // LastDate descending. isnull(CStatus,9999) ranks a null status as 9999 within
                // equal dates.
                if (queryParams.ordering != null && queryParams.ordering == "LastDate")
                {
                    sql = sql + " order by LastDate ,isnull(CStatus,9999)";
                }
                else if (queryParams.ordering != null && queryParams.ordering == "-dateAdded")
                {
                    sql = sql + " order by id desc";
                }
                else if (queryParams.ordering != null && queryParams.ordering == "dateAdded")
                {
                    sql = sql + " order by id ";
                }
                else if (queryParams.ordering != null && queryParams.ordering == "industry_id")
                {
                    sql = sql + " order by CScope ";
                }
                else if (queryParams.ordering != null && queryParams.ordering == "type")
                {
                    sql = sql + " order by CustomerType ";
                }
                else
                {
                    sql = sql + " order by LastDate desc,isnull(CStatus,9999)";
                }
                dv = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
            }


            int ncount = dv.Count;


            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }

            int startRowNum = 0;
            int endRowNum = 0;
            int counter = 0;
            // Example: page 3 with paginate_by 10 gives endRowNum 30 and startRowNum 21. counter
            // starts at 1 for the first row, so rows 21 to 30 are taken.
            endRowNum = queryParams.page * queryParams.paginate_by;
            startRowNum = endRowNum - queryParams.paginate_by + 1;


            DataView cdv = null;
            #region
            // Builds an IN list of the IDs on the current page, each ID followed by a comma.
            sql = "select Customerid,folderid from KeyCustomer_SC where Customerid in (";

            foreach (DataRowView dataRowView in dv)
            {
                try
                {
                    // counter is incremented before anything in the try block can throw. A row
                    // whose ID read fails is skipped without shifting the window positions of
                    // later rows.
                    counter++;
                    if(counter < startRowNum)
                    {
                        continue;
                    }

                    if (counter > endRowNum)
                    {
                        break;
                    }
                    sql = sql + dataRowView["ID"].ToString() + ",";
                }
                catch (Exception ex)
                {
                    // Continue the loop with the next object.
                    continue;
                }
            }

            // If any ID was appended, the trailing comma is replaced by ")". Otherwise "where 1=2"
            // returns an empty view with the same columns instead of an empty "in ()" list, which
            // SQL rejects.
            if (sql != "select Customerid,folderid from KeyCustomer_SC where Customerid in (")
            {
                sql = sql.Substring(0, sql.Length - 1) + ")";
            }
            else
            {
                sql = "select Customerid,folderid from KeyCustomer_SC where 1=2";
            }

            cdv = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
            #endregion
            // counter is reset so this second pass uses the same window. cdv then holds the
            // KeyCustomer_SC rows for exactly the rows converted here.
            counter = 0;
            foreach (DataRowView dataRowView in dv)
            {
                counter++;
                if (counter < startRowNum)
                {
                    continue;
                }
                if (counter > endRowNum)
                {
                    break;
                }

                companyList.Add(GlobalCompany.GetCustomerInfoByDataRowView(dataRowView, cdv, user.UserID));
            }

            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }

            // Counts are stored only on a fresh query. With a QuickFilterMasterID, that
            // QuickResumeFilterMaster row's CVCount receives the view's row count.
            if (dv == null || queryParams.page == 1)
            {
                if (queryParams.QuickFilterMasterID != 0)
                {
                    #region 更新简历条数
                    sql = "update QuickResumeFilterMaster set CVCount=" + dv.Count.ToString() + " where ID=" + queryParams.QuickFilterMasterID.ToString();
                    da.ExecuteNonQuery(sql);
                    #endregion
                }
                else
                {
                    if (queryParams.byfilter == (int)Company_ByFilterValue.最近查看
                        || queryParams.byfilter == (int)Company_ByFilterValue.客户1
                        || queryParams.byfilter == (int)Company_ByFilterValue.客户2
                        || queryParams.byfilter == (int)Company_ByFilterValue.客户3
                        )
                    {
                        // Each byfilter value writes its own keycustomercount column for the
                        // current user: 最近查看 to F3, 客户1 to F2, 客户3 to F4.
                        if (queryParams.byfilter == (int)Company_ByFilterValue.最近查看)
                        {
                            #region 更新简历条数
                            // The GlobalView counter acts as a cache. The update runs only when
                            // the count differs, and the cache is then set, so a repeated equal
                            // count causes no write.
                            if (GlobalView.GlobalCustomerCountF3 != dv.Count)
                            {
                                sql = "update keycustomercount set F3=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                da.ExecuteNonQuery(sql);
                                GlobalView.GlobalCustomerCountF3 = dv.Count;
                            }
                            #endregion
                        }
                        else if (queryParams.byfilter == (int)Company_ByFilterValue.客户1)
                        {
                            #region 更新简历条数
                            if (GlobalView.GlobalCustomerCountF2 != dv.Count)
                            {
                                sql = "update keycustomercount set F2=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                da.ExecuteNonQuery(sql);
                                GlobalView.GlobalCustomerCountF2 = dv.Count;
                            }
                            #endregion
                        }
                        else if (queryParams.byfilter == (int)Company_ByFilterValue.客户3)
                        {
                            #region 更新简历条数
                            if (GlobalView.GlobalCustomerCountF4 != dv.Count)
                            {
                                sql = "update keycustomercount set F4=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                da.ExecuteNonQuery(sql);
                                GlobalView.GlobalCustomerCountF4 = dv.Count;
                            }
                            #endregion
                        }
                    }
                }
            }

            // pages is the ceiling of count divided by paginate_by. For example, 23 rows at 10 per
            // page gives 2.3, which becomes 3. The ceiling is converted through its string form
            // back to int.
            return new
            {
                page = queryParams.page
                ,
                count = dv.Count
                ,
                companyList = companyList
                ,
                pages = int.Parse(Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(queryParams.paginate_by)).ToString())
            };
        }

        /// <summary>
        /// Lists every KeyCustomer row whose FolderID isn't '-1' and whose CustomerType is 1 or 2
        /// (a null type counts as 0 and is excluded), with the latest LastDate first. dv is local,
        /// so the query runs on every call; of queryParams only page and paginate_by are read.
        /// </summary>
        public object GetCompanyListForNewProject(ClientQuery queryParams)
        {
            DataView dv = null;

            List<company_company> companyList = new List<company_company>();

            TDataAccess da = new TDataAccess();

            string sql = "";

            if (queryParams.page == 0)
            {
                queryParams.page = 1;
            }

            if (dv == null || queryParams.page == 1)
            {
                // ShowFields supplies the column list, which the row-mapping helper reads later.
                sql = "select " + ShowFields + " from KeyCustomer where isnull(FolderID,'')<>'-1' and (isnull(CustomerType,0)=1 or isnull(CustomerType,0)=2)  ";

                sql = sql + " order by LastDate desc,isnull(CStatus,9999)";
                dv = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
            }

            int ncount = dv.Count;

            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }

            int startRowNum = 0;
            int endRowNum = 0;
            int counter = 0;
            endRowNum = queryParams.page * queryParams.paginate_by;
            startRowNum = endRowNum - queryParams.paginate_by + 1;

            #region
            DataView cdv = null;
            // Same IN-list construction as in GetCompanyListForDesktopOpen, limited to the rows in
            // the page window.
            sql = "select Customerid,folderid from KeyCustomer_SC where Customerid in (";
            foreach (DataRowView dataRowView in dv)
            {
                try
                {
                    counter++;
                    if (counter < startRowNum)
                    {
                        continue;
                    }

                    if (counter > endRowNum)
                    {
                        break;
                    }
                    sql = sql + dataRowView["ID"].ToString() + ",";
                }
                catch (Exception ex)
                {
                    continue;
                }
            }

            if (sql != "select Customerid,folderid from KeyCustomer_SC where Customerid in (")
            {
                sql = sql.Substring(0, sql.Length - 1) + ")";
            }
            else
            {
                // An empty page yields an empty KeyCustomer_SC view rather than malformed SQL.
                sql = "select Customerid,folderid from KeyCustomer_SC where 1=2";
            }

            cdv = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
            #endregion

            counter = 0;
            foreach (DataRowView dataRowView in dv)
            {
                counter++;
                if (counter < startRowNum)
                {
                    continue;
                }
                if (counter > endRowNum)
                {
                    break;
                }
                // Each row is mapped together with the KeyCustomer_SC view and the user ID.
                companyList.Add(GlobalCompany.GetCustomerInfoByDataRowView(dataRowView,cdv, user.UserID));
            }

            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }

            return new
            {
                page = queryParams.page
                ,
                count = dv.Count
                ,
                companyList = companyList
                ,
                pages = int.Parse(Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(queryParams.paginate_by)).ToString())
            };
        }

        /// <summary>
        /// Returns the customers listed in KeyLastAddProjectCustomer for the current user, mapped
        /// by the ForNewProject helper without a KeyCustomer_SC lookup. Nothing is paged: every row
        /// is returned, page is fixed at 1, and pages assumes 10 per page. For example, 12 rows
        /// give pages 2 while companyList holds all 12.
        /// </summary>
        public object GetLastAddProjectCustomer()
        {
            DataView dv = null;

            List<company_company> companyList = new List<company_company>();

            TDataAccess da = new TDataAccess();

            string sql = "";

            // isnull turns a missing cvcnt into 0, so the mapper always receives a value.
            sql = "select ID,CName,isnull(cvcnt,0) cvcnt from KeyCustomer where ID in (select CustomerID from KeyLastAddProjectCustomer where A0188=" + user.UserID.ToString() + ")";
            dv = da.ExecuteWithQuery(sql).Tables[0].DefaultView;


            foreach (DataRowView dataRowView in dv)
            {
                companyList.Add(GlobalCompany.GetCustomerInfoByDataRowViewForNewProject(dataRowView));
            }

            return new
            {
                page = 1
                ,
                count = dv.Count
                ,
                companyList = companyList
                ,
                pages = int.Parse(Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(10)).ToString())
            };
        }
        /// <summary>
        /// Searches customers of type 1 or 2, ordered by CName, either by name substring or by
        /// exact ID. company_name takes precedence: when it is set, id is ignored. When neither is
        /// set, or id is 0, every matching customer is listed.
        /// </summary>
        public object GetCompanyListForNewProjectSimple(ClientQuery queryParams)
        {
            DataView dv = null;

            List<company_company> companyList = new List<company_company>();

            TDataAccess da = new TDataAccess();

            string sql = "";

            if (queryParams.page == 0)
            {
                queryParams.page = 1;
            }



            if (dv == null || queryParams.page == 1)
            {
                if (GlobalView.GlobalCustomerTypeFlag() == 1)
                {
                    sql = "select ID,CName,isnull(cvcnt,0) cvcnt from KeyCustomer where (isnull(FolderID,'')<>'-1' or CustomerType is not null) and (isnull(CustomerType,0)=1 OR isnull(CustomerType,0)=2 ) ";
                }
                else
                {
                    sql = "select ID,CName,isnull(cvcnt,0) cvcnt from KeyCustomer where (isnull(FolderID,'')<>'-1' or CustomerType is not null) and (isnull(CustomerType,0)=1 OR isnull(CustomerType,0)=2 ) ";
                }
                if (queryParams.company_name != null)
                {
                    // The name is trimmed, single quotes are doubled so it fits inside a T-SQL
                    // string literal, and it is wrapped in % for a contains match.
                    sql = sql + " and CName like '%" + queryParams.company_name.ToString().Trim().Replace("'", "''") + "%'";

                }else if (queryParams.id != null)
                {
                    if (queryParams.id != null && queryParams.id != 0)
                    {
                        sql = sql + " and KeyCustomer.ID=" + queryParams.id.ToString().Trim();
                    }
                }

                sql = sql + " order by CName";
                dv = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
            }

            int ncount = dv.Count;

            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }

            int startRowNum = 0;
            int endRowNum = 0;
            int counter = 0;
            // Same 1-based page window as the other list methods; only the window's rows are
            // mapped.
            endRowNum = queryParams.page * queryParams.paginate_by;
            startRowNum = endRowNum - queryParams.paginate_by + 1;

            counter = 0;
            foreach (DataRowView dataRowView in dv)
            {
                counter++;
                if (counter < startRowNum)
                {
                    continue;
                }
                if (counter > endRowNum)
                {
                    break;
                }
                // Only ID, CName and cvcnt are selected, which is what the ForNewProject mapper is
                // given.
                companyList.Add(GlobalCompany.GetCustomerInfoByDataRowViewForNewProject(dataRowView));
            }

            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }
            return new
            {
                page = queryParams.page
                ,
                count = dv.Count
                ,
                companyList = companyList
                ,
                pages = int.Parse(Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(queryParams.paginate_by)).ToString())
            };

        }
        /// <summary>
        /// Stores tags with commas turned into semicolons and single quotes doubled, and sets
        /// LastDate to the server's getdate(). tags must not be null, or Replace throws. The reply
        /// carries an empty list under the key "tages".
        /// </summary>
        public object AddTags(string tags, int id)
        {
            TDataAccess da = new TDataAccess();
            string sql = "";
            sql = "update KeyCustomer set Tags='" + tags.Replace(",",";").Replace("'", "''") + "',LastDate=getdate() where id=" + id.ToString();
            da.ExecuteNonQuery(sql);

            List<Tag> taglist = new List<Tag>();
            return new
            {
                success = true
                ,
                tages = taglist
            };
        }
        /// <summary>
        /// Like GetCompanyListForNewProjectSimple, but it first returns 0 when the login flag is
        /// "0". Name and ID conditions are both applied (combined with AND) rather than one or the
        /// other, and the mapped page is filtered by id afterwards.
        /// </summary>
        public object GetCompanyListForNewProjectSimpleOpen(ClientQuery queryParams)
        {
            string param = GlobalView.GetHRAndSelfLoginFlagParam();

            if (param == "0")
            {
                return 0;
            }

            DataView dv = null;

            List<company_company> companyList = new List<company_company>();

            TDataAccess da = new TDataAccess();

            string sql = "";

            if (queryParams.page == 0)
            {
                queryParams.page = 1;
            }

            if (dv == null || queryParams.page == 1)
            {
                if (GlobalView.GlobalCustomerTypeFlag() == 1)
                {
                    sql = "select ID,CName,isnull(cvcnt,0) cvcnt from KeyCustomer where (isnull(FolderID,'')<>'-1' or CustomerType is not null) and (isnull(CustomerType,0)=1 OR isnull(CustomerType,0)=2 ) ";
                }
                else
                {
                    sql = "select ID,CName,isnull(cvcnt,0) cvcnt from KeyCustomer where (isnull(FolderID,'')<>'-1' or CustomerType is not null) and (isnull(CustomerType,0)=1 OR isnull(CustomerType,0)=2 ) ";
                }
                if (queryParams.company_name != null)
                {
                    sql = sql + " and CName like '%" + queryParams.company_name.ToString().Trim().Replace("'", "''") + "%'";

                }
                // An id of 0 adds no condition; only a non-zero id restricts the query to that one
                // KeyCustomer row.
                if (queryParams.id != null && queryParams.id != 0)
                {
                    sql = sql + " and KeyCustomer.ID=" + queryParams.id.ToString().Trim();
                }
                sql = sql + " order by CName";
                dv = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
            }

            int ncount = dv.Count;

            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }

            int startRowNum = 0;
            int endRowNum = 0;
            int counter = 0;
            endRowNum = queryParams.page * queryParams.paginate_by;
            startRowNum = endRowNum - queryParams.paginate_by + 1;

            counter = 0;
            foreach (DataRowView dataRowView in dv)
            {
                counter++;
                if (counter < startRowNum)
                {
                    continue;
                }
                if (counter > endRowNum)
                {
                    break;
                }
                companyList.Add(GlobalCompany.GetCustomerInfoByDataRowViewForNewProject(dataRowView));
            }

            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }
            if (queryParams.id != null )
            {
                if (queryParams.id != 0)
                {
                    // Example: with id 42 the page list keeps only entries whose id is 42. count
                    // and pages still come from dv, so they are not affected by this filter.
                    companyList = companyList.Where(p => p.id == queryParams.id.Value).ToList();
                }
            }
            return new
            {
                page = queryParams.page
                ,
                count = dv.Count
                ,
                companyList = companyList
                ,
                pages = int.Parse(Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(queryParams.paginate_by)).ToString())
            };

        }
        /// <summary>
        /// Returns a parenthesised SQL condition on KeyCustomer columns that limits which customers
        /// the current user may see. UserID -99 gets 1=1. Otherwise the branch depends on
        /// GlobalKeyCustomerFolderAssign, the folder-assignment expression and the right flag.
        /// Every branch admits rows the user created, rows whose BDUser is the user or an A01 row
        /// passing TWebUser.GetTableFilter, shared rows, and rows naming the user in
        /// MaintenancePerson.
        /// </summary>
        private string GetCustomerAssign()
        {
            #region
            if (user.UserID == -99)
            {
                return " (1=1) ";
            }
            #endregion

            if (GlobalView.GlobalKeyCustomerFolderAssign() == 1)
            {
                #region
                if (GlobalView.CustomerFolderAssign1(user.UserID) != "")
                {
                    if (GlobalView.GetCustomerRight1FlagParam() == "1")
                    #region
                    {
                        // When the right flag is "1" and the folder expression contains "1=1",
                        // folder conditions are dropped entirely, leaving only the ownership, BD
                        // user, share and maintenance tests.
                        if (GlobalView.CustomerFolderAssign1(user.UserID).IndexOf("1=1") >= 0)
                        {
                            // MaintenancePerson is read as a comma-terminated ID list: a leading
                            // comma is added and ",id," is searched for. For example, "5,12,"
                            // becomes ",5,12,", which matches user 12 but not user 2.
                            return " (  (CCreater=" + user.UserID + " or isnull(BDUser,0)=" + user.UserID.ToString() + " or isnull(BDUser,0) in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(share,0)=1 or ','+isnull(MaintenancePerson,'') like '%," + user.UserID + ",%') )";
                        }
                        else
                        {
                            // The folder expression is applied both to the row itself and, through
                            // KeyCustomer_OtherFolder.CID, to extra folders the customer is filed
                            // under. Rows with an empty or null FolderID are also admitted.
                            return " ( ','+isnull(MaintenancePerson,'') like '%," + user.UserID + ",%' or CCreater=" + user.UserID + " or isnull(BDUser,0)=" + user.UserID.ToString() + " or isnull(BDUser,0) in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(share,0)=1 or FolderID='' or FolderID is null or (" + GlobalView.CustomerFolderAssign1(user.UserID) + ") or (ID in (select CID from KeyCustomer_OtherFolder where " + GlobalView.CustomerFolderAssign1(user.UserID) + " )) ) ";
                        }
                    }
                    #endregion
                    else
                    {
                        return " ( ','+isnull(MaintenancePerson,'') like '%," + user.UserID + ",%' or CCreater=" + user.UserID + " or isnull(BDUser,0)=" + user.UserID.ToString() + " or isnull(BDUser,0) in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(share,0)=1 or FolderID='' or FolderID is null or (" + GlobalView.CustomerFolderAssign1(user.UserID) + ") or (ID in (select CID from KeyCustomer_OtherFolder where " + GlobalView.CustomerFolderAssign1(user.UserID) +" )) ) ";
                    }
                }
                else
                {
                    // With no folder assignment for the user, only the ownership, BD user, share
                    // and maintenance conditions apply.
                    return " (  (CCreater=" + user.UserID + " or isnull(BDUser,0)=" + user.UserID.ToString() + " or isnull(BDUser,0) in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(share,0)=1 or ','+isnull(MaintenancePerson,'') like '%," + user.UserID + ",%') )";
                }
                #endregion
            }
            else
            {
                // With the KeyCustomerFolderAssign flag off, CustomerFolderAssign supplies the
                // folder expression instead of CustomerFolderAssign1.
                if (GlobalView.CustomerFolderAssign(user.UserID) != "")
                {
                    return "  ( ','+isnull(MaintenancePerson,'') like '%," + user.UserID + ",%' or CCreater=" + user.UserID + " or isnull(BDUser,0)=" + user.UserID.ToString() + " or isnull(BDUser,0) in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(share,0)=1 or FolderID='' or FolderID is null or ( " + GlobalView.CustomerFolderAssign(user.UserID) + ") or (ID in (select CID from KeyCustomer_OtherFolder where " + GlobalView.CustomerFolderAssign(user.UserID) + " )) ) ";
                }
                else
                {
                    // Unlike the other branches, this one also admits rows whose CCreater is among
                    // the A01 rows allowed by GetTableFilter.
                    return "  (  (CCreater=" + user.UserID + " or isnull(BDUser,0)=" + user.UserID.ToString() + " or CCreater in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(BDUser,0) in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(share,0)=1 or ','+isnull(MaintenancePerson,'') like '%," + user.UserID + ",%' ) ) ";
                }
            }
        }
    }
}
