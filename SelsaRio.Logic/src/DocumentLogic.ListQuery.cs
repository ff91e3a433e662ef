using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Web;
using SelsaRio.Entity;
using LsDataAccess;
using System.Web.Security;
using SelsaRio.Core;
using Newtonsoft.Json;
using System.Runtime.Caching;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity.Query;
namespace SelsaRio.Logic
{
    public partial class DocumentLogic: BaseLogic
    {
        /// <summary>
        /// Refuses with status false unless the user holds right "11050325". It then sets
        /// nocopyright, converted to an int, on every ID in data.ids in a single update. An empty
        /// ids list runs no update but still reports success.
        /// </summary>
        public BaseEntity<string, string> SetNoCopyRight(dynamic data)
        {
            TDataAccess myUser = new TDataAccess();
            string sql = "";
            if (!TWebUser.HaveRight("11050325", user.UserID))
            {
                return new BaseEntity<string, string>() { status = false, data = "", message = "请联系管理员开通这个配置权限" };
            }

            string strids = "";
            foreach (int item in data.ids)
            {
                strids = strids + item.ToString() + ",";
            }
            if (strids.Trim() != "")
            {
                // Drops the trailing comma, e.g. ids 3 and 7 build "3,7," and become "3,7" for the
                // IN list.
                strids = strids.Substring(0, strids.Length - 1);
                sql = "update ZPListInfo set nocopyright=" + Convert.ToInt32(data.nocopyright).ToString() + " where ID in (" + strids + ")";
                myUser.ExecuteNonQuery(sql);
            }
            return new BaseEntity<string, string>() { status = true, data = "", message = "操作成功" };
        }
        /// <summary>
        /// Deletes zplistinfo_sc rows whose ListID is among data.ids and whose FolderID is one of
        /// data.folder_id. It always returns success.
        /// </summary>
        public BaseEntity<string, string> DeleteSC(dynamic data)
        {
            TDataAccess myUser = new TDataAccess();
            string sql ="";
            string strids = "";
            foreach (int id in data.ids)
            {
                // Zero ids are skipped and never reach the IN list.
                if (id!=0)
                {
                    strids = strids + id.ToString() + ",";
                }
            }
            if (strids.Trim() != "")
            {
                strids = strids.Substring(0, strids.Length - 1);
            }
            // Runs one delete per folder, reusing the same id list, and skips blank folder
            // entries. Single quotes are doubled before the folder id goes into the literal.
            foreach (string folderid in data.folder_id)
            {
                if (folderid.Trim() != "")
                {
                    sql = "delete from zplistinfo_sc where ListID in (" + strids + ") and FolderID='" + folderid.Replace("'", "''") + "'";
                    myUser.ExecuteNonQuery(sql);
                }
            }
            return new BaseEntity<string, string>() { status = true, data = "", message = "操作成功" };
        }
        /// <summary>
        /// Returns null without querying when GlobalView's not-show-list flag is "1". Otherwise the
        /// result's count and pages come from the full cached view, and list holds only the
        /// requested page.
        /// </summary>
        public BaseList<document_document> GetDocumentList(DocumentQuery queryParams, ref DataView dv)
        {
            if (GlobalView.GetNotShowListFlagParam()=="1")
            {
                return null;
            }
            List<document_document> list = new List<document_document>();
            TDataAccess myUser = new TDataAccess();
            string sql = "";
            string filter = "";
            // Rebuilds the view only on page 1 or when none is cached; any other page reads the
            // rows the caller kept from an earlier call.
            if (dv == null || queryParams.page == 1)
            {
                sql = "select isnull(MapStyle,1) MapStyle,isnull(MapMaintenanceUser,'') MapMaintenanceUser,isnull(MapShareList,'') MapShareList,isnull(MapShare,0) MapShare,isnull(filePath,'') filePath,isnull(cvcnt,0) cvcnt,id,title,content,isnull(a0188,-99) a0188,credate,lastdate,folderid,active,status,sccnt,isnull(filesize,0) filesize,isnull(RemarkCount,0) RemarkCount,isnull(NoCopyRight,0) NoCopyRight,isnull(liststatus,'') liststatus,isnull(foldername,'') foldername,isnull(IndustryIDList,'') IndustryIDList,isnull(IndustryMCList,'') IndustryMCList,isnull(FunctionIDList,'') FunctionIDList,isnull(FunctionMCList,'') FunctionMCList,isnull(Mapping,0) Mapping from ZPListInfo where active =1 ";
                filter = GetQuickFilter(queryParams);
                // An empty quick filter becomes "1=1" so the "and ( )" clause is still valid SQL.
                if (filter.Trim() == "")
                {
                    filter = "1=1";
                }
                sql = sql + " and (" + filter + ") ";
                // User -99 gets no folder-assignment restriction.
                if (user.UserID != -99)
                {
                    string strFilter = GlobalView.ListFolderAssign1(user.UserID);
                    // These two assignment strings are treated as unrestricted. Any other
                    // assignment also lets through rows that have no folder.
                    if (strFilter == "(((FolderID like '%')))" || strFilter == "((1=1))")
                    {
                        strFilter = "(1=1)";
                    }
                    else
                    {
                        strFilter = "(" + strFilter + " or FolderID is null or FolderID='' )";
                    }
                    sql = sql + " and (" + strFilter + ") ";
                }
                // Paging counts rows in this newest-first order, so both passes below see the same
                // sequence.
                sql = sql + " order by ZPListInfo.CreDate desc";
                dv = myUser.ExecuteWithQuery(sql).Tables[0].DefaultView;
            }
            int pagestart = 0; //分页开始的记录序号
            int pageend = 0; //分页结束的记录序号
            int cnt = 0; //当前记录序号
            // A page size of 0 falls back to 10.
            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }
            // Rows are numbered from 1, e.g. page 3 with 10 per page gives pageend 30 and
            // pagestart 21.
            pageend = (queryParams.page * queryParams.paginate_by);
            pagestart = pageend - queryParams.paginate_by + 1;
            var dv2 = new DataView();
            // The first pass appends the IDs of only the rows in the page window to this IN list.
            sql = "select Listid,folderid from ZPListInfo_SC where SCUser=" + user.UserID.ToString() + " and Listid in (";
            foreach (DataRowView drv in dv)
            {
                try
                {

                    cnt = cnt + 1;
                    if (cnt < pagestart)
                    {
                        continue;
                    }

                    if (cnt > pageend)
                    {
                        break;
                    }

                    sql = sql + drv["ID"].ToString() + ",";
                }
                catch (Exception e)
                {

                }
            }
            // If no ID was appended (empty view or a page past the end), a 1=2 query is used,
            // which returns no rows. Otherwise the trailing comma is swapped for the closing
            // parenthesis.
            if (sql != "select Listid,folderid from ZPListInfo_SC where SCUser=" + user.UserID.ToString() + " and Listid in (")
            {
                sql = sql.Substring(0, sql.Length - 1) + ")";
            }
            else
            {
                sql = "select Listid,folderid from ZPListInfo_SC where 1=2";
            }
            // dv2 holds this user's ZPListInfo_SC rows for the page's IDs and is handed to the row
            // mapper for each document.
            dv2 = myUser.ExecuteWithQuery(sql).Tables[0].DefaultView;
            cnt = 0;

            // The second pass walks the same window and maps each row. A row whose mapping throws
            // is left out of the page.
            foreach (DataRowView drv in dv)
            {
                try
                {

                    cnt = cnt + 1;
                    if (cnt < pagestart)
                    {
                        continue;
                    }

                    if (cnt > pageend)
                    {
                        break;
                    }

                    list.Add(GlobalDocument.GetBasicCandidateByDataRowView(drv, dv2, user.UserID));
                }

                catch (Exception e) { }
            }
            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }
            // On page 1, for one of the five special byfilter values and a non-empty result, the
            // matching KeyListCount column is written only when GlobalView's cached count differs,
            // and then the cache is refreshed. The mapping is -8889 to F5, -8888 to F1, -8887 to
            // F2, -8886 to F3 and -8885 to F4.
            if ((dv == null || queryParams.page == 1) && (queryParams.byfilter == -8889 || queryParams.byfilter == -8888 || queryParams.byfilter == -8887 || queryParams.byfilter == -8886 || queryParams.byfilter == -8885) && dv.Count > 0)
            {
                if (queryParams.byfilter == -8889 && GlobalView.GlobalListCountF5 != dv.Count)
                {
                    sql = "update KeyListCount set F5=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                    myUser.ExecuteNonQuery(sql);
                    GlobalView.GlobalListCountF5 = dv.Count;

                }
                else if (queryParams.byfilter == -8888 && GlobalView.GlobalListCountF1 != dv.Count)
                {
                    sql = "update KeyListCount set F1=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                    myUser.ExecuteNonQuery(sql);
                    GlobalView.GlobalListCountF1 = dv.Count;

                }
                else if (queryParams.byfilter == -8887 && GlobalView.GlobalListCountF2 != dv.Count)
                {
                    sql = "update KeyListCount set F2=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                    myUser.ExecuteNonQuery(sql);
                    GlobalView.GlobalListCountF2 = dv.Count;

                }
                else if (queryParams.byfilter == -8886 && GlobalView.GlobalListCountF3 != dv.Count)
                {
                    sql = "update KeyListCount set F3=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                    myUser.ExecuteNonQuery(sql);
                    GlobalView.GlobalListCountF3 = dv.Count;

                }
                else if (queryParams.byfilter == -8885 && GlobalView.GlobalListCountF4 != dv.Count)
                {
                    sql = "update KeyListCount set F4=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                    myUser.ExecuteNonQuery(sql);
                    GlobalView.GlobalListCountF4 = dv.Count;

                }
                // Any folder2_id other than "10" updates zplistinfofolder only when it is longer
                // than 4 characters, after its first character is dropped, e.g. "A0102" becomes
                // "0102". The id "10" writes KeyListCount.F6 instead.
                if (queryParams.folder2_id != null && queryParams.folder2_id != "")
                {
                    if (queryParams.folder2_id != "10")
                    {
                        var strid2 = queryParams.folder2_id;
                        if (strid2.Length > 4)
                        {
                            strid2 = strid2.Substring(1, strid2.Length - 1);
                            sql = "update zplistinfofolder set CVCount=" + dv.Count.ToString() + " where BM0000='" + strid2.Replace("'", "''") + "'";
                            myUser.ExecuteNonQuery(sql);
                        }
                    }
                    else if (queryParams.folder2_id == "10")
                    {
                        sql = "update KeyListCount set F6=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                        myUser.ExecuteNonQuery(sql);
                    }
                }
            }
            else if ((dv == null || queryParams.page == 1) && queryParams.byfilter == -8888 && dv.Count > 0)
            {
                GlobalView.GlobalListCountF1 = dv.Count;
            }
            else if ((dv == null || queryParams.page == 1) && dv.Count > 0)
            {
                if (queryParams.folder_id != null && queryParams.folder_id != "")
                {
                    sql = "update zplistinfoscfolder set ListCnt=" + dv.Count.ToString() + " where BM0000='" + queryParams.folder_id.Replace("'", "''") + "'";
                    myUser.ExecuteNonQuery(sql);
                }
                else if (queryParams.byfilter != 0)
                {
                    sql = "update QuickFilterMaster set CVCount=" + dv.Count.ToString() + " where ID=" + queryParams.byfilter.ToString();
                    myUser.ExecuteNonQuery(sql);
                }
            }
            else if (queryParams.folder_id != null && queryParams.folder_id != "")
            {
                sql = "update ZPListInfoSCFolder set ListCnt=" + dv.Count.ToString() + " where BM0000='" + queryParams.folder_id.Replace("'", "''") + "'";
                myUser.ExecuteNonQuery(sql);
            }
            if (dv == null || queryParams.page == 1)
            {
                if (dv.Count > 0)
                {
                    if (queryParams.folder2_id != null && queryParams.folder2_id != "")
                    {

                        // Runs only when the filter text contains the folder condition and no
                        // lowercase "and", matched case-sensitively.
                        if (filter.IndexOf("ZPListInfo.FolderID like") >= 0 && filter.IndexOf("and") < 0)
                        {
                            if (queryParams.folder2_id != "10")
                            {
                                var strid2 = queryParams.folder2_id;
                                // An odd-length id loses its first character, e.g. "A0102" (5
                                // chars) becomes "0102", while "0102" stays as it is.
                                if (strid2.Length % 2 == 1)
                                {
                                    strid2 = strid2.Substring(1, strid2.Length - 1);
                                }
                                sql = "update ZPListInfoFolder set CVCount=" + dv.Count.ToString() + " where BM0000='" + strid2.Replace("'", "''") + "'";
                                myUser.ExecuteNonQuery(sql);
                            }
                        }
                    }
                }
            }

            // pages is the ceiling of total rows over page size, e.g. 25 rows at 10 per page gives
            // 3. count is the full view's row count, not the page's.
            return new BaseList<document_document>() { list = list, current = queryParams.page, count = dv.Count, pages = Int32.Parse(Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(queryParams.paginate_by)).ToString()) };
        }

    }
}
