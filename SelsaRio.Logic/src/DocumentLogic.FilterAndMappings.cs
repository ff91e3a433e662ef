/*
 * Builds the SQL WHERE fragment for the document list's quick filter, adds notes to documents, and
 * lists the lists, projects and customers linked to a candidate. GetQuickFilter returns early with
 * a fixed fragment for some preset byfilter codes. Otherwise it appends one " and ..." clause per
 * query field that is set, then strips the leading " and". addNote and CandidateMappingList write
 * counts back to their parent rows (RemarkCount, MapCnt) after gathering data.
 * CandidateMappingList calls GetCandidateMappingRemark once per mapped row, and that helper opens
 * its own TDataAccess.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO.Compression;
using System.Linq;
using Newtonsoft.Json;
using SelsaRio.Entity;
using SelsaRio.Core;
using SelsaRio.Entity.Query;
using BelteRix;
using System.Web;
using SelsaRio.KeyWinControl;

namespace SelsaRio.Logic
{
    public partial class DocumentLogic : BaseLogic
    {
        /// <summary>
        /// 快速过滤器的条件语句
        /// </summary>
        /// <param name="queryParams">文档查询条件</param>
        private string GetQuickFilter(DocumentQuery queryParams)
        {
            var curSql = "";
            // A field counts as unset here only when it is null or the literal text "null"; an
            // empty string counts as set and skips this preset block. The preset codes apply only
            // when none of title, content, start date or folder is set and user_id is 0.
            if ((queryParams.originname == null || !(queryParams.originname != "null")) &&
            (queryParams.content == null || !(queryParams.content != "null")) &&
            (queryParams.dateAdded__gt == null || !(queryParams.dateAdded__gt != "null")) &&
            (queryParams.folder_id == null || !(queryParams.folder_id != "null")) &&
            queryParams.user_id == 0)
            {
                // With no folder2_id, -8887 selects rows whose listtype is empty or 'list'. A
                // non-empty folder2_id falls through to the general clauses below.
                if (queryParams.byfilter == -8887)
                {
                    if (queryParams.folder2_id == null || !(queryParams.folder2_id != ""))
                    {
                        curSql = " (isnull(listtype,'')='' or isnull(listtype,'')='list') ";
                        return curSql;
                    }
                }
                else
                {
                    if (queryParams.byfilter == 99999)
                    {
                        // Code 99999 keeps lists the current user looked at between 00:00:00 seven
                        // days ago and 23:01:01 today, as recorded in ZPSS2_1.
                        curSql = " (ZPListInfo.ID in (select distinct ListID from ZPSS2_1 where A0188=" + user.UserID.ToString() + " and LookTime between '" + DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd 00:00:00") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:01:01") + "')) ";
                        return curSql;
                    }
                    if (queryParams.byfilter == -8886)
                    {
                        curSql = " isnull(listtype,'')='knowledge'";
                        return curSql;
                    }
                    else if (queryParams.byfilter == -8885)
                    {
                        curSql = " isnull(listtype,'')='document'";
                        return curSql;
                    }
                    else if (queryParams.byfilter == -8889)
                    {
                        curSql = " isnull(listtype,'')='phone'";
                        return curSql;
                    }
                }
            }

            // Every clause appended from here starts with " and ", so the Substring(4) at the end
            // can remove the first "and".
            var sTask = "";
            var sQueryByFilter = "";

            if (queryParams.content != null && queryParams.content != "" && queryParams.content != "null")
            {
                string sHighlight = "";
                string sContentAry = queryParams.content.Replace(",", " ");
                // Commas, and plus signs unless the text contains "c++" in any case, become spaces
                // before the full-text search. For example, "java+sql" becomes "java sql", while
                // "C++,Qt" keeps its plus signs and becomes "C++ Qt".
                if (sContentAry.ToLower().IndexOf("c++") < 0) sContentAry = sContentAry.Replace("+", " ");
                sQueryByFilter = TZPShareData.GetZPListInfoFullText(sContentAry, ref sHighlight);
                // Opening an extra parenthesis before "ID in (" lets the title LIKE test appended
                // next be OR'ed with the full-text match. The two closing parentheses on the next
                // line end that group.
                sQueryByFilter = sQueryByFilter.Replace(" and ID in (", " and (ID in (");
                sQueryByFilter += " or (Title like '%" + queryParams.content.Replace("'", "''") + "%')) ";
                curSql = sQueryByFilter;

                LsDataAccess.TDataAccess lsDb = new LsDataAccess.TDataAccess();
                string sSql = "";

                // Each content search is logged with the current user and the server time, before
                // any other clause is added.
                sSql = "insert into KeyJK_2 (A0188,Date,KeyWord) values (" + user.UserID.ToString() + ",getdate(),'" + queryParams.content.Replace("'", "''") + "')";
                lsDb.ExecuteNonQuery(sSql);


            }

            if (queryParams.projectid != 0)
            {
                curSql += " and ZPListInfo.ID in (select ListID from KeyProjectList where ProjectID=" + queryParams.projectid.ToString() + ")";
            }
            if (queryParams.customerid != 0)
            {
                curSql += " and ZPListInfo.ID in (select ListID from KeyCustomerList where CustomerID=" + queryParams.customerid.ToString() + ")";
            }

            // A folder2_id of "10" adds no folder condition.
            if (queryParams.folder2_id != null && queryParams.folder2_id != "" && queryParams.folder2_id != "10")
            {
                var sFolderid = queryParams.folder2_id;

                // Ids of four characters or fewer are ignored. Longer ids lose their first
                // character and become a FolderID prefix match; for example, "F0102" gives
                // FolderID like '0102%'.
                if (sFolderid.Length > 4)
                {
                    sFolderid = sFolderid.Substring(1, sFolderid.Length - 1);
                    curSql += " and ZPListInfo.FolderID like '" + sFolderid.Replace("'", "''") + "%'";
                }
            }

            if (queryParams.liststatus != null && queryParams.liststatus != "")
            {
                var sListStatus = queryParams.liststatus.Replace("'", "''");
                // "当前" tests the list's current status and "所有" tests any status recorded in
                // KeyListStatusSelf. "自己操作" tests only statuses the current user recorded there.
                // Any other non-empty status_type adds nothing, while an empty one falls back to
                // the current-status test.
                if (queryParams.status_type != null && queryParams.status_type != "")
                {
                    if (queryParams.status_type == "当前")
                    {
                        curSql = curSql + " and ZPListInfo.ListStatus='" + sListStatus + "'";
                    }
                    else if (queryParams.status_type == "所有")
                    {
                        curSql = curSql + " and ZPListInfo.ID in (select ListID from KeyListStatusSelf where ListStatus='" + sListStatus + "')";
                    }
                    else if (queryParams.status_type == "自己操作")
                    {
                        curSql = curSql + " and ZPListInfo.ID in (select ListID from KeyListStatusSelf where A0188=" + user.UserID.ToString() + " and ListStatus='" + sListStatus + "')";
                    }
                }
                else
                {
                    curSql = curSql + " and ZPListInfo.ListStatus='" + sListStatus + "'";
                }
            }

            if (queryParams.originname != null && queryParams.originname != "" && queryParams.originname != "null")
            {
                curSql = curSql + " and " + TZPShareData.FormatQuickFilterItemForAndOr("ZPListInfo.Title", queryParams.originname.Trim());
            }
            if (queryParams.folder_id != null && queryParams.folder_id != "" && queryParams.folder_id != "null")
            {
                // An id longer than two characters that starts with "F" is a folder path: for
                // example, "F0105" gives FolderID like '0105%'. Any other id, such as "F1" or
                // "0105", is matched by prefix against the ZPListInfo_SC folder table instead.
                if (queryParams.folder_id.Trim().Length > 2 && queryParams.folder_id.Substring(0, 1) == "F")
                {
                    curSql = curSql + " and ZPListInfo.FolderID like '" + queryParams.folder_id.Substring(1, queryParams.folder_id.Length - 1).Replace("'", "''") + "%'";
                }
                else
                {
                    sTask = " ZPListInfo.ID in (select ListID from ZPListInfo_SC where  FolderID like '" + queryParams.folder_id.Replace("'", "''") + "%') ";
                    curSql = curSql + " and ( " + sTask + " ) ";
                }
            }
            // The range needs both ends; dateAdded__lt has no "null"-text check. Each end widens
            // to a whole day, from 00:00:00 on the start date to 23:59:59 on the end date.
            if (queryParams.dateAdded__gt != null && queryParams.dateAdded__gt != "null" && queryParams.dateAdded__lt != null)
            {
                curSql = curSql + " and (CreDate between '" + queryParams.dateAdded__gt.Replace("'", "''") + " 00:00:00' and '" + queryParams.dateAdded__lt.Replace("'", "''") + " 23:59:59')";
            }

            if (queryParams.user_id != 0)
            {
                curSql = curSql + " and (ZPListInfo.A0188=" + queryParams.user_id.ToString() + ") ";
            }
            // absorbed 1 filters by the user's industries, 2 by functions, and 3 needs both. When
            // a needed filter string is blank, "1=2" makes the query return no rows.
            if (queryParams.absorbed != 0)
            {
                if (queryParams.absorbed == 1)
                {
                    string sFilter = GlobalView.GetUserIndustryMCList(user.UserID, "ZPListInfo.IndustryMCList");
                    if (sFilter.Trim() != "") curSql += " and (" + sFilter + ") ";
                    else curSql += " and (1=2) ";
                }
                else if (queryParams.absorbed == 2)
                {
                    string sFilter = GlobalView.GetUserFunctionMCList(user.UserID, "ZPListInfo.FunctionMCList");
                    if (sFilter.Trim() != "") curSql += " and (" + sFilter + ") ";
                    else curSql += " and (1=2) ";
                }
                else if (queryParams.absorbed == 3)
                {
                    string sFilterIndustry = GlobalView.GetUserIndustryMCList(user.UserID, "ZPListInfo.IndustryMCList");
                    string sFilterFun = GlobalView.GetUserFunctionMCList(user.UserID, "ZPListInfo.FunctionMCList");
                    if (sFilterIndustry.Trim() != "" && sFilterFun.Trim() != "")
                    {
                        curSql += " and ((" + sFilterIndustry + ") and (" + sFilterFun + ")) ";
                    }
                    else curSql += " and (1=2) ";
                }
            }

            // This removes the leading " and" of the first clause; for example, " and
            // (ZPListInfo.A0188=5) " becomes " (ZPListInfo.A0188=5) ". When no clause was added
            // the result is an empty string.
            if (curSql.Trim() != "") curSql = curSql.Substring(4, curSql.Length - 4);
            return curSql;
        }
        /// <summary>
        /// Adds the note to only the first id in data.ids, using "0" when the list is empty. It
        /// then sets that document's RemarkCount to a fresh count of its notes rather than adding
        /// one. The result always reports success.
        /// </summary>
        public SelsaRio.Entity.BaseEntity<string, string> addNote(dynamic data)
        {
            LsDataAccess.TDataAccess lsDb = new LsDataAccess.TDataAccess();
            var curSql = "";
            var ids = "0";
            // The loop breaks after the first element, so any further ids are ignored.
            foreach (dynamic id in data.ids)
            {
                var ID = (int)id;
                ids = ID.ToString();
                break;
            }
            curSql = "insert into zplistinfo_r_n (ListID,NewContent,LastUser,LastDate) values (" + ids + ",'" + data.note.Replace("'", "''") + "'," + user.UserID.ToString() + ",getdate())";
            lsDb.ExecuteNonQuery(curSql);
            // The count is read after the insert, so it already includes the new note.
            curSql = "update ZPListInfo set RemarkCount=" + lsDb.ExecuteScalar("select count(1) from ZPListInfo_R_N where ListID=" + ids).ToString() + " where ID=" + ids;
            lsDb.ExecuteNonQuery(curSql);
            return new BaseEntity<string, string> { status = true, message = "添加备注成功", data = "" };
        }

        /// <summary>
        /// 获取客户的自定义备注文字
        /// </summary>
        private string GetCandidateMappingRemark(int iMappingID, int iResumeID, int iType)
        {
            // MappingType matches the Tag used by CandidateMappingList: 1 for a list, 2 for a
            // project, 3 for a customer. A missing row or a DB null gives an empty string.
            LsDataAccess.TDataAccess lsDb = new LsDataAccess.TDataAccess();
            var curSql = "";
            curSql = "select Remark from KeyMappingCandidatNote where MappingID=" + iMappingID.ToString() + " and ResumeID=" + iResumeID.ToString() + " and MappingType=" + iType.ToString();
            var curResult = lsDb.ExecuteScalar(curSql);
            if (Convert.IsDBNull(curResult) || curResult == null) curResult = "";
            return curResult.ToString();
        }
        /// <summary>
        /// 候选人关联项目
        /// </summary>
        /// <param name="iResumeID">候选人id</param>
        public object CandidateMappingList(int iResumeID)
        {
            // auto_cnt totals the rows from all three queries and is saved as the resume's MapCnt
            // before the list is returned.
            var lsDb = new LsDataAccess.TDataAccess();
            var curSql = "";
            var auto_cnt = 0;
            var curList = new List<ListItemClass>();

            // Lists mapped to the candidate through BM_DocumentMapAll, with BossID null treated as
            // 0. MapStyle defaults to 1 and is the only source of item.style.
            curSql = "select Title,ID,isnull(MapStyle,1) MapStyle from ZPListInfo where id in (select ListID from BM_DocumentMapAll where isnull(BossID,0)=" + iResumeID.ToString() + ")";
            SqlDataReader dr = lsDb.ExecuteReader(curSql);
            while (dr.Read())
            {
                auto_cnt++;
                var item = new ListItemClass();
                item.Text = dr["Title"].ToString();
                item.Value = dr["ID"].ToString();
                item.Tag = "1";
                // While this reader is open, a separate TDataAccess in the helper runs one scalar
                // query for each row.
                item.Remark = GetCandidateMappingRemark(int.Parse(dr["ID"].ToString()), iResumeID, 1);
                item.style = int.Parse(dr["MapStyle"].ToString());
                curList.Add(item);
            }
            // Each reader and its connection are closed before the same lsDb runs the next query.
            dr.Close();
            lsDb.Close();

            // Projects mapped to the candidate; the text reads "<project name> of <customer
            // name>".
            curSql = "select ID,PName,PCustomerName from KeyProject where id in (select ProjectID from BM_DEPTProjectAll where isnull(BossID,0)=" + iResumeID.ToString() + ")";
            dr = lsDb.ExecuteReader(curSql);
            while (dr.Read())
            {
                auto_cnt++;
                var item = new ListItemClass();
                item.Text = dr["PName"].ToString() + " of " + dr["PCustomerName"].ToString();
                item.Value = dr["ID"].ToString();
                item.Tag = "2";
                item.Remark = GetCandidateMappingRemark(int.Parse(dr["ID"].ToString()), iResumeID, 2);
                curList.Add(item);
            }
            dr.Close();
            lsDb.Close();

            // Customers are reached through the candidate's departments: KeyDeptResume gives
            // department ids, and BM_DEPTCompanyAll maps them to company ids.
            curSql = "select ID,CName from KeyCustomer where id in (select CompanyID from BM_DEPTCompanyAll where ID in (select DeptID from KeyDeptResume where RID=" + iResumeID.ToString() + "))";
            dr = lsDb.ExecuteReader(curSql);
            while (dr.Read())
            {
                auto_cnt++;
                var item = new ListItemClass();
                item.Text = dr["CName"].ToString();
                item.Value = dr["ID"].ToString();
                item.Tag = "3";
                item.Remark = GetCandidateMappingRemark(int.Parse(dr["ID"].ToString()), iResumeID, 3);
                curList.Add(item);
            }
            dr.Close();
            lsDb.Close();

            // Overwrites MapCnt with this call's total, so calling again recomputes it rather than
            // adding to it.
            curSql = "update zpresumeinfo set MapCnt=" + auto_cnt.ToString() + " where id=" + iResumeID.ToString();
            lsDb.ExecuteNonQuery(curSql);

            return curList;
        }
    }
}
