/*
 * Builds customer lists, name lookups and collection-folder edits by composing SQL text and
 * running it through TDataAccess against KeyCustomer and related tables. The list methods share
 * one pattern. They fill a DataView with every matching row, walk it to pick out the requested
 * page, and gather that page's IDs into one KeyCustomer_SC query. Each page row and that result go
 * to GlobalCompany.GetCustomerInfoByDataRowView. GetCompanyList and GetCompanyListForDesktop take
 * the DataView by ref so a caller can keep it between pages, and both write row counts back to
 * counter tables when the first page is built.
 */
using LsDataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SelsaRio.Entity.Query;
using SelsaRio.Core;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity;

namespace SelsaRio.Logic
{
    public partial class CompanyMapLogic : BaseLogic
    {
        /// <summary>
        /// 获取同名相似客户新
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public List<object> GetSimilarCompany(string name)
        {
            // Names shorter than two characters after trimming return an empty list without
            // touching the database; a null name throws at Trim.
            if (name.Trim().Length < 2)
            {
                return new List<object>();
            }
            TDataAccess oda = new TDataAccess();
            string sqlstr = "";
            List<object> lit = new List<object>();
            // Single quotes are doubled so the name stays inside the SQL string literal, the LIKE
            // pattern matches the name anywhere in CName, and cvcnt is turned from NULL into 0 so
            // the int.Parse below gets digits.
            sqlstr = @"select top 15 ID,CName,CScope F2,CDress,isnull(cvcnt,0) cvcnt from keycustomer where cname like '%"+name.Replace("'", "''")+@"%' and  FolderID<>'-1'";
            DataView dv = oda.ExecuteWithQuery(sqlstr).Tables[0].DefaultView;
            foreach (DataRowView item in dv)
            {
                // Only the names in the nested address and industry2 objects come from the row;
                // their ids are fixed literals, the same for every row. ID and cvcnt are parsed
                // from their text, so a non-numeric value throws.
                var ss = new
                {
                    address = new { id = 125, name = item["CDress"].ToString() },
                    id = int.Parse(item["ID"].ToString()),
                    generated = "generated",
                    cvcnt = int.Parse(item["cvcnt"].ToString()),
                    name = item["CName"].ToString(),
                    industry2 = new { id = 3, name = item["F2"].ToString() }
                };
                lit.Add(ss);
            }
            return lit;
        }

        /// <summary>
        /// 公司名称存在控制
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public object check_exists(string name)
        {
            TDataAccess oda = new TDataAccess();
            string sqlstr = "";
            // Both the stored name and the input are trimmed before an exact comparison, so "Acme
            // " and " Acme" match. ExecuteScalar yields the ID from the first matching row, if
            // any.
            sqlstr = "select ID from keycustomer where ltrim(rtrim(cname))='"+name.Trim().Replace("'","''")+"'";
            object objdjid = oda.ExecuteScalar(sqlstr);
            // Both a missing row and a NULL value count as "not found"; the reply only carries the
            // flag, and data is null either way.
            if (Convert.IsDBNull(objdjid) || objdjid == null)
            {
                return new { exists = false, data = (object)null };
            }
            return new { exists = true, data = (object)null };
        }
        /// <summary>
        /// 获取客户列表
        /// </summary>
        /// <param name="queryParams"></param>
        /// <returns></returns>
        public object GetCompanyList(ClientQuery queryParams, ref DataView dv,ref string strNowRowCount, ref string strOldSql,ref Boolean blSqlChange)
        {
            // dv carries the full result between calls, strOldSql the query this caller last ran,
            // strNowRowCount the last count written to keycustomercount, and blSqlChange is set to
            // true whenever the query is rebuilt. A page of 0 is treated as page 1.
            List<company_company> lit = new List<company_company>();
            TDataAccess oda = new TDataAccess();
            string sqlstr = "";
            if (queryParams.page == 0)
            {
                queryParams.page = 1;
            }
            //判断sql语句是否有变化
            sqlstr = "select sql from KeyLastSql where ModuleID=1 and A0188=" + user.UserID.ToString();
            object objLastSql = oda.ExecuteScalar(sqlstr);
            if (Convert.IsDBNull(objLastSql) || objLastSql == null)
            {
                objLastSql = "";
            }
            // The view is rebuilt when there is no cache, on page 1, or when the stored query
            // changed. Later pages of an unchanged query reuse dv with no new SELECT.
            if (dv == null || queryParams.page == 1 || strOldSql != objLastSql.ToString())
            {
                sqlstr = "select " + this.ShowFields + " from KeyCustomer where (isnull(FolderID,'')<>'-1' or CustomerType is not null)  ";

                sqlstr += " and (isnull(KeyCustomer.CustomerType,0)=4) ";
                //右侧公共查询起点
                string strWhere = "";
                // GetQuickFilter supplies the filter for the right-hand query panel; an empty
                // result becomes 1=1 so the appended "and (...)" is still valid SQL.
                strWhere = this.GetQuickFilter(queryParams);
                //右侧公共查询终点

                if (strWhere.Trim() == "")
                {
                    strWhere = "1=1";
                }
                sqlstr += " and (" + strWhere + ") ";

                // Each ordering key maps to one ORDER BY clause, with a leading "-" meaning the
                // opposite direction. "LastDate" and "lastdate" both sort ascending, and a null or
                // unknown key falls through to the final else, which sorts by LastDate descending.
                if (queryParams.ordering != null && queryParams.ordering == "LastDate")
                {
                    sqlstr += " order by LastDate ,isnull(CStatus,9999)";
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "lastdate" || queryParams.ordering == "-lastdate"))
                {
                    if (queryParams.ordering == "lastdate")
                    {
                        sqlstr += " order by LastDate ,isnull(CStatus,9999)";
                    }
                    else if (queryParams.ordering == "-lastdate")
                    {
                        sqlstr += " order by LastDate desc,isnull(CStatus,9999)";
                    }
                }
                //查看名称
                else if (queryParams.ordering != null && (queryParams.ordering == "name" || queryParams.ordering == "-name"))
                {
                    if (queryParams.ordering == "name")
                    {
                        sqlstr += " order by CName";
                    }
                    else if (queryParams.ordering == "-name")
                    {
                        sqlstr += " order by CName desc";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "city.name" || queryParams.ordering == "-city.name"))
                {
                    if (queryParams.ordering == "city.name")
                    {
                        sqlstr += " order by CustomerCity";
                    }
                    else if (queryParams.ordering == "-city.name")
                    {
                        sqlstr += " order by CustomerCity desc";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "industry_id" || queryParams.ordering == "-industry_id"))
                {
                    if (queryParams.ordering == "industry_id")
                    {
                        sqlstr += " order by CScope";
                    }
                    else if (queryParams.ordering == "-industry_id")
                    {
                        sqlstr += " order by CScope desc";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "job_count" || queryParams.ordering == "-job_count"))
                {
                    if (queryParams.ordering == "job_count")
                    {
                        sqlstr += " order by ProCnt";
                    }
                    else if (queryParams.ordering == "-job_count")
                    {
                        sqlstr += " order by ProCnt desc";
                    }
                }
                else if (queryParams.ordering != null && queryParams.ordering == "-dateAdded")
                {
                    // dateAdded is ordered by id, so insertion order stands in for the creation
                    // date.
                    sqlstr += " order by id desc";
                }
                else if (queryParams.ordering != null && queryParams.ordering == "dateAdded")
                {
                    sqlstr += " order by id ";
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "type" || queryParams.ordering == "-type"))//客户类型
                {
                    if (queryParams.ordering == "type")
                    {
                        sqlstr += " order by CustomerType ";
                    }
                    else if (queryParams.ordering == "-type")
                    {
                        sqlstr += " order by CustomerType desc";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "status" || queryParams.ordering == "-status"))
                {
                    // For status, the unprefixed key sorts cusstatus descending and "-status"
                    // ascending; LastDate descending breaks ties in both.
                    if (queryParams.ordering == "status")
                    {
                        sqlstr += " order by cusstatus desc,LastDate desc";
                    }
                    else if (queryParams.ordering == "-status")
                    {
                        sqlstr += " order by cusstatus,LastDate desc";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "past_people_count" || queryParams.ordering == "-past_people_count"))
                {
                    // For past_people_count and job_lievcount, the unprefixed key sorts descending
                    // and the "-" key ascending.
                    if (queryParams.ordering == "past_people_count")
                    {
                        sqlstr += " order by LSRCnt desc";
                    }
                    else if (queryParams.ordering == "-past_people_count")
                    {
                        sqlstr += " order by LSRCnt";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "job_lievcount" || queryParams.ordering == "-job_lievcount"))
                {
                    if (queryParams.ordering == "job_lievcount")
                    {
                        sqlstr += " order by LiveProCnt desc";
                    }
                    else if (queryParams.ordering == "-job_lievcount")
                    {
                        sqlstr += " order by LiveProCnt";
                    }
                }
                else
                {
                    sqlstr += " order by LastDate desc,isnull(CStatus,9999)";
                }

                // A non-empty BD replaces the whole query just built: it returns at most three
                // rows whose CName contains BD. It drops the quick filter, the CustomerType
                // condition and the ordering.
                if (queryParams.BD != null && queryParams.BD.Trim() != "")
                {
                    sqlstr = "select top 3 " + this.ShowFields + " from KeyCustomer where (isnull(FolderID,'')<>'-1' or CustomerType is not null) and CName like '%" + queryParams.BD.Trim().Replace("'", "''") + "%'";
                }

                // dv now holds every matching row, and the paging below happens in memory over
                // this view.
                dv = oda.ExecuteWithQuery(sqlstr).Tables[0].DefaultView;
                //将变化后的sql存至表中
                strOldSql = sqlstr;
                string sql = "";
                // Delete and insert run as one batch so the user keeps a single stored query for
                // ModuleID 1. The query text has its quotes doubled so it can be stored as a
                // string literal.
                sql = "delete from KeyLastSql where ModuleID=1 and A0188=" + user.UserID.ToString();
                sql = sql + " insert into KeyLastSql (A0188,ModuleID,Sql) values (" + user.UserID.ToString() + ",1,'" + sqlstr.Replace("'", "''") + "')";
                oda.ExecuteNonQuery(sql);
                blSqlChange = true;
            }

            int count = dv.Count;

            // A page size of 0 falls back to 10 before the page bounds are computed.
            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }
            int from = 0;
            int to = 0;
            int j = 0;
            // from and to are 1-based row positions, inclusive: page 3 with 10 per page gives to =
            // 30 and from = 21, so rows 21 to 30 are taken.
            to = queryParams.page * queryParams.paginate_by;
            from = to - queryParams.paginate_by + 1;
            DataView dv_sc = null;
            // Collects the IDs of this page's rows only, so one query fetches the current user's
            // KeyCustomer_SC entries for just those customers.
            sqlstr = "select Customerid,folderid from KeyCustomer_SC where SCUser=" + user.UserID.ToString() + " and Customerid in (";
            foreach (DataRowView drv in dv)
            {
                try
                {
                    j = j + 1;
                    if (j < from)
                    {
                        continue;
                    }
                    if (j > to)
                    {
                        break;
                    }
                    sqlstr += drv["ID"].ToString() + ",";
                }
                catch (Exception ex)
                {
                }
            }
            // If no ID was appended, because the view is empty or the page lies past its end, the
            // always-false 1=2 query still returns an empty table with the same columns, so dv_sc
            // is never null. Otherwise the trailing comma is cut and the list closed.
            if (sqlstr != "select Customerid,folderid from KeyCustomer_SC where SCUser=" + user.UserID.ToString() + " and Customerid in (")
            {
                sqlstr = sqlstr.Substring(0, sqlstr.Length - 1) + ")";
            }
            else
            {
                sqlstr = "select Customerid,folderid from KeyCustomer_SC where 1=2";
            }
            dv_sc = oda.ExecuteWithQuery(sqlstr).Tables[0].DefaultView;

            j = 0;
            // The second pass walks the same positions and turns each page row into a
            // company_company, using dv_sc for its collection entries.
            foreach (DataRowView drv in dv)
            {
                j = j + 1;
                if (j >= from)
                {
                    if (j > to)
                    {
                        break;
                    }
                    lit.Add(GlobalCompany.GetCustomerInfoByDataRowView(drv,dv_sc,user.UserID));
                }
            }
            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }

            // Counts are written only when the first page is built. A quick-filter ID takes
            // priority and stores the total row count on that filter's QuickResumeFilterMaster
            // row.
            if ((dv == null || queryParams.page == 1) && queryParams.QuickFilterMasterID != 0)
            {
                sqlstr = "update QuickResumeFilterMaster set CVCount=" + dv.Count.ToString() + " where ID=" + queryParams.QuickFilterMasterID.ToString();
                oda.ExecuteNonQuery(sqlstr);
            }
            else if ((dv == null || queryParams.page == 1)
                && (queryParams.byfilter == -8889
                    || queryParams.byfilter == -8888
                    || queryParams.byfilter == -8887
                    || queryParams.byfilter == -8886
                    || queryParams.byfilter == -8884))
            {
                // Each listed byfilter value selects one column of the user's keycustomercount
                // row: -8889 maps to F3, -8888 to F1, -8887 to F2, -8886 to F4 and -8884 to F5.
                // The update is skipped when the count equals strNowRowCount, which the caller
                // keeps between calls.
                if (queryParams.byfilter == -8889)
                {
                    if (strNowRowCount != dv.Count.ToString())
                    {
                        sqlstr = "update keycustomercount set F3=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                        oda.ExecuteNonQuery(sqlstr);
                        strNowRowCount = dv.Count.ToString();
                    }
                }
                else if (queryParams.byfilter == -8888)
                {
                    if (strNowRowCount != dv.Count.ToString())
                    {
                        sqlstr = "update keycustomercount set F1=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                        oda.ExecuteNonQuery(sqlstr);
                        strNowRowCount = dv.Count.ToString();
                    }
                }
                else if (queryParams.byfilter == -8887)
                {
                    if (strNowRowCount != dv.Count.ToString())
                    {
                        sqlstr = "update keycustomercount set F2=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                        oda.ExecuteNonQuery(sqlstr);
                        strNowRowCount = dv.Count.ToString();
                    }
                }
                else if (queryParams.byfilter == -8886)
                {
                    if (strNowRowCount != dv.Count.ToString())
                    {
                        sqlstr = "update keycustomercount set F4=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                        oda.ExecuteNonQuery(sqlstr);
                        strNowRowCount = dv.Count.ToString();
                    }
                }
                else if (queryParams.byfilter == -8884)
                {
                    if (strNowRowCount != dv.Count.ToString())
                    {
                        sqlstr = "update keycustomercount set F5=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                        oda.ExecuteNonQuery(sqlstr);
                        strNowRowCount = dv.Count.ToString();
                    }
                }
            }
            else if (queryParams.folder_id != null && queryParams.folder_id!="" && GlobalView.GetNewWebCustomerFolderFlagParam() == "1")//同步文件夹数量
            {
                // This branch runs on any page, not only the first, when a folder is given and
                // GetNewWebCustomerFolderFlagParam returns "1". The folder id is left-padded with
                // zeros to the next code width of 4, 8, 12, 16 or 20 characters to match BM0000.
                // For example, "12" becomes "0012" and "123456" becomes "00123456". Lengths of
                // exactly 4, 8, 12, 16, or 20 and more are left unchanged.
                string strFolder = queryParams.folder_id.ToString();
                if (strFolder.Length < 4)
                {
                    // Five zeros are enough here because this case only sees ids of up to three
                    // characters; taking the last four keeps the original digits on the right.
                    strFolder = "00000" + strFolder;
                    strFolder = strFolder.Substring(strFolder.Length - 4, 4);
                }
                else if (strFolder.Length > 4 && strFolder.Length < 8)
                {
                    strFolder = "00000000" + strFolder;
                    strFolder = strFolder.Substring(strFolder.Length - 8, 8);
                }
                else if (strFolder.Length > 8 && strFolder.Length < 12)
                {
                    strFolder = "00000000" + strFolder;
                    strFolder = strFolder.Substring(strFolder.Length - 12, 12);
                }
                else if (strFolder.Length > 12 && strFolder.Length < 16)
                {
                    strFolder = "00000000" + strFolder;
                    strFolder = strFolder.Substring(strFolder.Length - 16, 16);
                }
                else if (strFolder.Length > 16 && strFolder.Length < 20)
                {
                    strFolder = "00000000" + strFolder;
                    strFolder = strFolder.Substring(strFolder.Length - 20, 20);
                }
                // The folder's CVCount becomes the number of rows in the current view.
                sqlstr = "update KeyCustomerFolder set CVCount=" + dv.Count.ToString() + " where BM0000='" + strFolder.Replace("'", "''") + "'";
                oda.ExecuteNonQuery(sqlstr);
            }

            // count_page rounds up: 95 rows at 10 per page gives 9.5, so 10 pages; an empty view
            // gives 0.
            return new { page = queryParams.page, count = dv.Count, data = lit, count_page = int.Parse(Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(queryParams.paginate_by)).ToString()) };
        }

        /// <summary>
        /// Returns a short customer list for the desktop view. dv is reused unless it is null or
        /// page 1 is asked for, and no stored query is compared. The SELECT keeps at most five
        /// rows, while totalCount separately counts every row that matches the same filter.
        /// </summary>
        public object GetCompanyListForDesktop(ClientQuery queryParams, ref DataView dv)
        {
            int totalCount = 0;
            List<company_company> lit = new List<company_company>();
            TDataAccess oda = new TDataAccess();
            string sqlstr = "";
            if (queryParams.page == 0)
            {
                queryParams.page = 1;
            }

            if (dv == null || queryParams.page == 1)
            {
                sqlstr = "select top 5" + this.ShowFields + " from KeyCustomer where (isnull(FolderID,'')<>'-1' or CustomerType is not null)  ";
                string where = "";
                // type__eq is forced to "bding" before GetQuickFilter runs, so the generated
                // filter always includes that condition whatever the caller passed.
                queryParams.type__eq = "bding";
                where = this.GetQuickFilter(queryParams);
                if (where.Trim() == "")
                {
                    where = "1=1";
                }
                sqlstr += " and (" + where + ") ";
                // The count uses the same WHERE as the list but no TOP. It is only computed when
                // the list is rebuilt, so on later pages totalCount stays 0.
                totalCount = Convert.ToInt32(oda.ExecuteScalar("select count(1) from KeyCustomer where (isnull(FolderID,'')<>'-1' or CustomerType is not null) and (" + where + ")"));
                // This method knows fewer ordering keys than GetCompanyList; every key not listed
                // here, such as "name", falls back to LastDate descending.
                if (queryParams.ordering != null && queryParams.ordering == "LastDate")
                {
                    sqlstr += " order by LastDate ,isnull(CStatus,9999)";
                }
                else if (queryParams.ordering != null && queryParams.ordering == "-dateAdded")
                {
                    sqlstr += " order by id desc";
                }
                else if (queryParams.ordering != null && queryParams.ordering == "dateAdded")
                {
                    sqlstr += " order by id ";
                }
                else if (queryParams.ordering != null && queryParams.ordering == "industry_id")//客户行业
                {
                    sqlstr += " order by CScope ";
                }
                else if (queryParams.ordering != null && queryParams.ordering == "type")//客户类型
                {
                    sqlstr += " order by CustomerType ";
                }
                else
                {
                    sqlstr += " order by LastDate desc,isnull(CStatus,9999)";
                }

                dv = oda.ExecuteWithQuery(sqlstr).Tables[0].DefaultView;
            }

            int count = dv.Count;

            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }
            int from = 0;
            int to = 0;
            int j = 0;
            to = queryParams.page * queryParams.paginate_by;
            from = to - queryParams.paginate_by + 1;
            DataView dv_sc = null;
            sqlstr = "select Customerid,folderid from KeyCustomer_SC where SCUser=" + user.UserID.ToString() + " and Customerid in (";
            foreach (DataRowView drv in dv)
            {
                try
                {
                    j = j + 1;
                    if (j < from)
                    {
                        continue;
                    }
                    if (j > to)
                    {
                        break;
                    }
                    sqlstr += drv["ID"].ToString() + ",";
                }
                catch (Exception ex)
                {
                }
            }
            if (sqlstr != "select Customerid,folderid from KeyCustomer_SC where SCUser=" + user.UserID.ToString() + " and Customerid in (")
            {
                sqlstr = sqlstr.Substring(0, sqlstr.Length - 1) + ")";
            }
            else
            {
                sqlstr = "select Customerid,folderid from KeyCustomer_SC where 1=2";
            }
            dv_sc = oda.ExecuteWithQuery(sqlstr).Tables[0].DefaultView;

            j = 0;
            foreach (DataRowView drv in dv)
            {
                j = j + 1;
                if (j >= from)
                {
                    if (j > to)
                    {
                        break;
                    }
                    lit.Add(GlobalCompany.GetCustomerInfoByDataRowView(drv, dv_sc, user.UserID));
                }
            }
            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }

            // Here the written counts are the full totalCount, not the at most five rows in dv.
            // Changes are checked against the GlobalView counters, which are updated after each
            // write.
            if (dv == null || queryParams.page == 1)
            {
                if (queryParams.QuickFilterMasterID != 0)
                {
                    sqlstr = "update QuickResumeFilterMaster set CVCount=" + totalCount.ToString() + " where ID=" + queryParams.QuickFilterMasterID.ToString();
                    oda.ExecuteNonQuery(sqlstr);
                }
                else
                {
                    // -8888 passes this test but matches none of the inner branches, so it writes
                    // nothing; -8884 is not handled here at all.
                    if (queryParams.byfilter == -8889
                        || queryParams.byfilter == -8888
                        || queryParams.byfilter == -8887
                        || queryParams.byfilter == -8886)
                    {
                        if (queryParams.byfilter == -8889)
                        {
                            if (GlobalView.GlobalCustomerCountF3 != totalCount)
                            {
                                sqlstr = "update keycustomercount set F3=" + totalCount.ToString() + " where A0188=" + user.UserID.ToString();
                                oda.ExecuteNonQuery(sqlstr);
                                GlobalView.GlobalCustomerCountF3 = totalCount;
                            }
                        }
                        else if (queryParams.byfilter == -8887)
                        {
                            if (GlobalView.GlobalCustomerCountF2 != totalCount)
                            {
                                sqlstr = "update keycustomercount set F2=" + totalCount.ToString() + " where A0188=" + user.UserID.ToString();
                                oda.ExecuteNonQuery(sqlstr);
                                GlobalView.GlobalCustomerCountF2 = totalCount;
                            }
                        }
                        else if (queryParams.byfilter == -8886)
                        {
                            if (GlobalView.GlobalCustomerCountF4 != totalCount)
                            {
                                sqlstr = "update keycustomercount set F4=" + totalCount.ToString() + " where A0188=" + user.UserID.ToString();
                                oda.ExecuteNonQuery(sqlstr);
                                GlobalView.GlobalCustomerCountF4 = totalCount;
                            }
                        }
                        

                    }
                   
                }
            }

            // count and count_page come from dv, so they reflect at most five rows even when
            // totalCount is larger.
            return new { page = queryParams.page, count = dv.Count, data = lit, count_page = int.Parse(Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(queryParams.paginate_by)).ToString()) };
        }

 

        /// <summary>
        /// 获取新建项目用的客户列表
        /// </summary>
        /// <param name="queryParams"></param>
        /// <returns></returns>
        public object GetCompanyListForNewProject(ClientQuery queryParams)
        {

            // dv is a fresh local, so the list is queried on every call, and paging is done over
            // the full result each time.
            DataView dv = null;
            List<company_company> lit = new List<company_company>();
            TDataAccess oda = new TDataAccess();
            string sqlstr = "";
            if (queryParams.page == 0)
            {
                queryParams.page = 1;
            }

            if (dv == null || queryParams.page == 1)
            {
                // Customers are limited to CustomerType 1 or 2, with NULL read as 0. No quick
                // filter or ordering option is applied; rows always come newest LastDate first.
                sqlstr = "select " + this.ShowFields + " from KeyCustomer where isnull(FolderID,'')<>'-1' and (isnull(CustomerType,0)=1 or isnull(CustomerType,0)=2)  ";

                sqlstr += " order by LastDate desc,isnull(CStatus,9999)";

                dv = oda.ExecuteWithQuery(sqlstr).Tables[0].DefaultView;
            }

            int count = dv.Count;

            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }
            int from = 0;
            int to = 0;
            int j = 0;
            to = queryParams.page * queryParams.paginate_by;
            from = to - queryParams.paginate_by + 1;
            DataView dv_sc = null;
            // Unlike the other list methods, this query is not limited to the current user's
            // SCUser, so collection rows of any user for the page's customers reach
            // GetCustomerInfoByDataRowView.
            sqlstr = "select Customerid,folderid from KeyCustomer_SC where Customerid in (";
            foreach (DataRowView drv in dv)
            {
                try
                {
                    j = j + 1;
                    if (j < from)
                    {
                        continue;
                    }
                    if (j > to)
                    {
                        break;
                    }
                    sqlstr += drv["ID"].ToString() + ",";
                }
                catch (Exception ex)
                {
                }
            }
            if (sqlstr != "select Customerid,folderid from KeyCustomer_SC where Customerid in (")
            {
                sqlstr = sqlstr.Substring(0, sqlstr.Length - 1) + ")";
            }
            else
            {
                sqlstr = "select Customerid,folderid from KeyCustomer_SC where 1=2";
            }
            dv_sc = oda.ExecuteWithQuery(sqlstr).Tables[0].DefaultView;

            j = 0;
            foreach (DataRowView drv in dv)
            {
                j = j + 1;
                if (j >= from)
                {
                    if (j > to)
                    {
                        break;
                    }
                    lit.Add(GlobalCompany.GetCustomerInfoByDataRowView(drv, dv_sc, user.UserID));
                }
            }
            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }


            // count_page uses the same rounding-up division as the other list methods, over every
            // matching row.
            return new { page = queryParams.page, count = dv.Count, data = lit, count_page = int.Parse(Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(queryParams.paginate_by)).ToString()) };
   
        }

        /// <summary>
        /// 从收藏文件夹中删除客户，并同步文件夹数量
        /// </summary>
        public BaseEntity<string, string> DeleteSC(dynamic data)
        {
            TDataAccess myDataAccess = new TDataAccess();
            string strSql = "";
            String strIDs = "";
            String strFolderID = "";
            // data is dynamic, so ids must enumerate as values convertible to int at run time; IDs
            // equal to 0 are skipped.
            foreach (int ID in data.ids)
            {
                if (ID != 0)
                {
                    strIDs = strIDs + ID.ToString() + ",";
                }
            }
            if (strIDs.Trim() != "")
            {
                strIDs = strIDs.Substring(0, strIDs.Length - 1);
            }
            // folder_id is used as given, without zero-padding, both to match
            // KeyCustomer_SC.FolderID and the BM0000 code of KeyCustomerSCFolder.
            strFolderID = data.folder_id.ToString();
            if (strFolderID.Trim() != "")
            {
                strSql = "delete from KeyCustomer_SC where CustomerID in (" + strIDs + ") and FolderID='" + strFolderID.Replace("'", "''") + "'";
                // The folder's CVCount is recounted from the rows left in KeyCustomer_SC only when
                // the delete reports success, so the stored count follows the actual table
                // contents.
                if (myDataAccess.ExecuteNonQuery(strSql))
                {
                    strSql = "select count(1) from KeyCustomer_SC where FolderID='" + strFolderID.Replace("'", "''") + "'";
                    object a_count = myDataAccess.ExecuteScalar(strSql);
                    strSql = "update KeyCustomerSCFolder set CVCount=" + a_count.ToString() + " where BM0000='" + strFolderID.Replace("'", "''") + "'";
                    myDataAccess.ExecuteNonQuery(strSql);
                }
            }
            // The reply reports success in every case, including an empty folder id that skips the
            // delete entirely.
            return new BaseEntity<string, string>
            {
                status = true,
                data = "",
                message = "操作成功",
            };
        }
    }
}
