/*
 * Lists, shows, creates, edits and deletes notices stored in the OANotice table through
 * TDataAccess, building each SQL statement as text. GetNewsList asks GetQuickFilter for extra
 * conditions, runs the query only on the first page or when no view is cached, and hands the
 * resulting DataView back through its ref parameter so later pages can be cut from it. GetDetail
 * returns one notice and records a view in OANoticeLook, and the -8889 filter in GetQuickFilter
 * then leaves out those viewed notices. AddNews inserts or updates depending on data.id, Del
 * removes by a list of ids, and both check a TWebUser right before changing anything.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity.Query;
using LsDataAccess;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 系统公告
    /// </summary>
    public class NewsLogic : BaseLogic
    {
        /// <summary>
        /// 获取系统公告列表
        /// </summary>
        /// <param name="queryParams"></param>
        /// <param name="dv"></param>
        /// <returns></returns>
        public dynamic GetNewsList(CommonQuery queryParams, ref DataView dv)
        {
            List<news> ans = new List<news>();
            TDataAccess a = new TDataAccess();
            string sql = "";
            // Page 0 is treated as page 1, so the query and count-update branches below also run
            // for it.
            if (queryParams.page == 0)
                queryParams.page = 1;
            // Later pages reuse the DataView the caller passed back, so a changed filter only
            // takes effect when page 1 is requested again.
            if (dv == null || queryParams.page == 1)
            {
                #region 获取快速查询的数据
                sql = "select ID,Title,CreDate,isnull(CreUser,0) CreUser,isnull(AnnexCnt,0) AnnexCnt,isnull(IsTop,0) IsTop,isnull(depts,'') depts from OANotice where 1=1 ";
                // UserID -99 skips the department rule; otherwise a notice shows when depts is
                // empty or the user's department code starts with depts, e.g. depts '01' matches
                // code '0103' but not '0201'.
                if (user.UserID!=-99)
                {
                    sql += " and (isnull(depts,'')='' or '"+GlobalView.GetUserDeptCode(user.UserID.ToString())+"' like depts+'%')";
                }

                var filter = "";
                // GetQuickFilter returns its conditions without a leading "and"; an empty result
                // becomes 1=1 so the parentheses appended below are never empty.
                filter = GetQuickFilter(queryParams);
                if (filter.Trim() == "")
                    filter = "1=1";
                sql += " and ("+filter+") ";

                // Pinned notices (IsTop) come first, then newest by creation date; paging relies
                // on this fixed order.
                sql += " order by isnull(IsTop,0) desc,CreDate desc";
                dv = a.ExecuteWithQuery(sql).Tables[0].DefaultView;
                #endregion
            }
            var rowCount = dv.Count;
            if (queryParams.paginate_by == 0)
                queryParams.paginate_by = 10;
            int begin = 0;
            int end = 0;
            int count = 0;
            // Rows are counted from 1 and both bounds are inclusive, e.g. page 3 with 10 per page
            // gives end 30 and begin 21, so rows 21 to 30 are returned.
            end = (queryParams.page) * queryParams.paginate_by;
            begin = end - queryParams.paginate_by + 1;
            count = 0;
            foreach (DataRowView item in dv)
            {
                // A row that throws during conversion is left out of the page but has already been
                // counted, so positions stay tied to the view and not to the returned list.
                try
                {
                    count = count + 1;
                    if (count < begin)
                        continue;
                    if (count > end)
                        break;
                    ans.Add(GlobalNews.GetNewsInfoByDataRowView(item));
                }
                catch (Exception ex)
                {
                }
            }
            if (queryParams.paginate_by == 0)
                queryParams.paginate_by = 10;
            // Count write-backs happen only with the query refresh above, so paging through later
            // pages causes no updates.
            if (dv == null || queryParams.page == 1)
            {
                if (queryParams.QuickFilterMasterID != 0)
                {//更新简历人数
                    // The total number of matching notices is stored as CVCount on the selected
                    // saved filter row.
                    sql = "update QuickResumeFilterMaster set CVCount=" + dv.Count.ToString() + " where ID=" + queryParams.QuickFilterMasterID.ToString();
                    a.ExecuteNonQuery(sql);
                }
                else if (queryParams.byfilter == -8888|| queryParams.byfilter == -8889)
                {//更新未阅读
                    if (queryParams.byfilter == -8889)
                    {//未读
                        // F2 in KeyOANoticeCount is written only when the count differs from the
                        // value cached in GlobalView, and the cache is updated with it so the next
                        // equal count skips the write.
                        if (GlobalView.GlobalOANoticeCountF2 != dv.Count)
                        {
                            sql = "update KeyOANoticeCount set F2=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                            a.ExecuteNonQuery(sql);
                            GlobalView.GlobalOANoticeCountF2 = dv.Count;
                        }
                    }
                    else
                    {//所有
                        // Same compare-then-write pattern as above, for F1 and the -8888 filter.
                        if (GlobalView.GlobalOANoticeCountF1 != dv.Count)
                        {
                            sql = "update KeyOANoticeCount set F1=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                            a.ExecuteNonQuery(sql);
                            GlobalView.GlobalOANoticeCountF1 = dv.Count;
                        }
                    }
                }
                else if (queryParams.QuickFilterMasterID == 0 && queryParams.byfilter == -8888)
                {
                    GlobalView.GlobalOANoticeCountF1 = dv.Count;
                }
            }
            
            // pagecount is the ceiling of rows divided by page size, e.g. 25 rows at 10 per page
            // gives 2.5, then 3; zero rows give 0.
            return new { page = queryParams.page, count = dv.Count, list = ans, pagecount = int.Parse(Math.Ceiling((Convert.ToDouble(dv.Count) / Convert.ToDouble(queryParams.paginate_by))).ToString()) };
        }
        /// <summary>
        /// 获取快速过滤
        /// </summary>
        /// <param name="queryParams"></param>
        /// <returns></returns>
        private string GetQuickFilter(CommonQuery queryParams)
        {
            var sql = "";
            // Leaves out every notice for which the current user already has an OANoticeLook row,
            // which GetDetail inserts when a notice is opened.
            if (queryParams.byfilter == -8889)
                sql += " and OANotice.ID not in (select FID from OANoticeLook where A0188=" + user.UserID.ToString() + ") ";
            if (queryParams.content != null && queryParams.content != "")
                sql += " and OANotice.Body like '%" +queryParams.content.Replace("'", "''") + "%' ";
            if (queryParams.originname != null && queryParams.originname != "")
                sql += " and OANotice.Title like '%" +queryParams.originname.Replace("'", "''") + "%' ";
            if (queryParams.dateAdded__gt != null || queryParams.dateAdded__lt != null)
            {
                // With both dates a BETWEEN range is used, with only the lower date the upper end
                // is today's date in yyyy-MM-dd form, and with only the upper date the match is
                // strictly earlier.
                if (queryParams.dateAdded__gt != null && queryParams.dateAdded__lt != null)
                {
                    sql += " and OANotice.CreDate between '" + Convert.ToString(queryParams.dateAdded__gt).Replace("'", "''") + "' and '" + Convert.ToString(queryParams.dateAdded__lt).Replace("'", "''") + "'";
                }
                else if (queryParams.dateAdded__gt != null)
                {
                    sql += " and OANotice.CreDate between '" + Convert.ToString(queryParams.dateAdded__gt).Replace("'", "''") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd") + "'";
                }
                else if (queryParams.dateAdded__lt != null)
                {
                    sql += " and OANotice.CreDate <'" + Convert.ToString(queryParams.dateAdded__lt).Replace("'", "''") + "'";
                }
            }
            // user_id 0 means no filter on the notice's creator.
            if (queryParams.user_id != 0)
                sql += " and OANotice.CreUser=" + queryParams.user_id.ToString() + "";

            // Every fragment above starts with " and ", so dropping the first four characters
            // removes the leading " and", e.g. " and OANotice.CreUser=5" becomes "
            // OANotice.CreUser=5".
            if (sql.Trim() != "")
                sql = sql.Substring(4, sql.Length - 4);
            return sql;
        }
        /// <summary>
        /// 获取系统公告列表
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public BaseList<news> GetList(CommonQuery query)
        {
            TDataAccess a = new TDataAccess();
            string sql = "";
            BaseList<news> ans = new BaseList<news>();
            // The desktop variant lists pinned notices first and appends the creation date to each
            // title; the other variant orders by date only and keeps titles plain.
            if (query.external_type != null && query.external_type == "desktop")
            {
                List<news> anss = new List<news>();
                sql = "select top 20 ID,Title,CreDate from OANotice order by isnull(IsTop,0) desc,CreDate desc";
                System.Data.SqlClient.SqlDataReader reader = a.ExecuteReader(sql);
                while (reader.Read())
                {
                    news nt = new news();
                    nt.id = int.Parse(reader["ID"].ToString());
                    nt.title = reader["Title"].ToString()+" "+reader["CreDate"].ToString();
                    nt.dateAdded =reader["CreDate"].ToString();
                    anss.Add(nt);
                }
                reader.Close();
                a.Close();
                ans.list = anss;
            }else
            {
                List<news> anss = new List<news>();
                sql = "select top 20 ID,Title,CreDate from OANotice order by CreDate desc";
                System.Data.SqlClient.SqlDataReader reader = a.ExecuteReader(sql);
                while (reader.Read())
                {
                    news nt = new news();
                    nt.id = int.Parse(reader["ID"].ToString());
                    nt.title = reader["Title"].ToString();
                    nt.dateAdded = reader["CreDate"].ToString();
                    anss.Add(nt);
                }
                reader.Close();
                a.Close();
                ans.list = anss;
            }
            return ans;
        }
        /// <summary>
        /// 获取系统公告详情
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public dynamic GetDetail(int id)
        {
            TDataAccess a = new TDataAccess();
            string sql = "";
            string title = "";
            string body = "";
            int annexCnt = 0;

            sql = "select title,body,isnull(AnnexCnt,0) AnnexCnt from OANotice where id=" + id.ToString();
            // Applies the same department rule as GetNewsList; when no row passes, title and body
            // stay empty and annexCnt stays 0.
            if (user.UserID != -99)
            {
                sql += " and (isnull(depts,'')='' or '" + GlobalView.GetUserDeptCode(user.UserID.ToString()) + "' like depts+'%')";
            }
            System.Data.SqlClient.SqlDataReader reader = a.ExecuteReader(sql);
            while (reader.Read())
            {
                title = reader["title"].ToString();
                body = reader["body"].ToString();
                annexCnt = int.Parse( reader["AnnexCnt"].ToString());
            }
            reader.Close();
            a.Close();
            // The view record is inserted only when none exists for this notice and user, so
            // repeated opens keep a single row with the first LastDate; this runs whether or not
            // the select above found a row.
            sql = "insert into OANoticeLook (FID,A0188,LastDate) select " + id.ToString() + "," + user.UserID.ToString() + ",getdate() where not exists (select ID from OANoticeLook where FID=" + id.ToString() + " and A0188=" + user.UserID.ToString() + ")";
            a.ExecuteNonQuery(sql);

            return new { title, body, id, annexCnt };
        }
        /// <summary>
        /// 新增系统公告
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public BaseEntity<string,string> AddNews(dynamic data)
        {
            TDataAccess a = new TDataAccess();
            string sql = "";
            string content = "";
            if(data.content!=null)
               content = data.content;
            // A null id means create; any id means edit, and each path checks its own right code
            // before writing.
            if (data.id == null)
            {
                if (!TWebUser.HaveRight("26010701", user.UserID))
                {
                    return new BaseEntity<string, string>()
                    {
                        status=false,
                        data="",
                        message="没有权限新增公告，请联系系统管理员授权。"
                    };
                }
               // SELECT @@IDENTITY returns the new notice ID as the scalar, and every follow-up
               // update below targets that ID.
               var ss= "insert into OANotice (title,credate,creuser,body)  values ('" + Convert.ToString(data.title).Replace("'", "''") + "',getdate()," +user.UserID.ToString()+ ",'" + content.Replace("'","''") + "') ; SELECT @@IDENTITY ";
                object obj = a.ExecuteScalar(ss);
                if (obj != null && !Convert.IsDBNull(obj))
                {
                    // IsTop and depts are set by separate updates only when the request supplies
                    // them; otherwise the insert leaves them unset.
                    if (data.top != null)
                    {
                        int top = Convert.ToInt32(data.top);
                        sql = "update OANotice set IsTop="+top.ToString()+" where ID=" +obj.ToString();
                        a.ExecuteNonQuery(sql);
                    }
                    if (data.depts != null)
                    {
                        sql = "update OANotice set depts='" + data.depts.ToString().Replace("'", "''") + "' where ID=" + obj.ToString();
                        a.ExecuteNonQuery(sql);
                    }
                    // Attachments uploaded beforehand are claimed by this notice when they have
                    // PID 0, belong to this user and were created within the last hour; AnnexCnt
                    // is then set to the count of claimed rows.
                    sql = "update OANotice_Annex set PID=" + obj.ToString() + " where PID=0 and CreUser=" + user.UserID.ToString() + " and credate between dateadd(Hour,-1,getdate()) and getdate()";
                    a.ExecuteNonQuery(sql);
                    sql = "select count(1) from OANotice_Annex where PID=" + obj.ToString();
                    sql = "update OANotice set AnnexCnt=" + a.ExecuteScalar(sql).ToString() + " where ID=" + obj.ToString();
                    a.ExecuteNonQuery(sql);
                    //增加日程安排
                    try
                    {
                        // Each entry of data.users is cast to string and parsed as an integer,
                        // then joined with commas, e.g. "3" and "7" give "3,7".
                        var uids = "";
                        foreach (var item in data.users)
                        {
                            var uid = (string)item;
                            uids += int.Parse(uid).ToString() + ",";
                        }
                        if (uids.Trim() != "")
                        {
                            uids = uids.Substring(0, uids.Length - 1);
                            // One OACalendar_Task row holds the whole recipient list, and its new
                            // ID links one OACalendar_TS row per a01 person whose A0188 is in that
                            // list.
                            var oaid = a.ExecuteScalar("insert into OACalendar_Task (FID,TSType,TaskDate,IsAllDay,category,Remark,delta,ToUsers,CreUser,CreTime) values (" + obj.ToString() + ",6,getdate(),0,'公告提醒','"+Convert.ToString(data.title).Replace("'", "''")+"',0,'" + uids + "'," + user.UserID.ToString() + ",getdate()); SELECT @@IDENTITY ");
                            sql = "insert into OACalendar_TS (TaskID,category,FID,A0188,Title,TSTime,TSType,TSFlag,CreUser,ReadFlag)  select " + oaid.ToString() + ",'公告提醒'," + obj.ToString() + ",A0188,'" + Convert.ToString(data.title).Replace("'", "''") + "',getdate(),6,0," + user.UserID.ToString() + ",0 from a01 where A0188 in (" + uids + ")";
                            a.ExecuteNonQuery(sql);
                        }
                    }catch(Exception ex) { }
                }
                return new BaseEntity<string, string>()
                {
                    status = true,
                    data = "",
                    message = "添加公告成功"
                };
            }else
            {
                if (!TWebUser.HaveRight("26010702", user.UserID))
                {
                       return new BaseEntity<string, string>()
                       {
                           status = false,
                           data = "",
                           message = "没有权限编辑公告，请联系系统管理员授权。"
                       };
                }
                // On edit a missing top resets IsTop to 0, while a missing depts keeps the stored
                // value; attachments and reminders are not touched here.
                int newsId = Convert.ToInt32(data.id);
                string sr = "update OANotice set title='"+Convert.ToString(data.title).Replace("'", "''")+"',body='"+content.Replace("'", "''")+"' where ID="+newsId.ToString();
                a.ExecuteNonQuery(sr);
                if (data.top != null)
                {
                    int top = Convert.ToInt32(data.top);
                    sr = "update OANotice set IsTop=" + top.ToString() + " where ID=" + newsId.ToString();
                    a.ExecuteNonQuery(sr);
                }
                else
                {
                    sr = "update OANotice set IsTop=0 where ID=" + newsId.ToString();
                    a.ExecuteNonQuery(sr);
                }
                if (data.depts != null)
                {
                    sr = "update OANotice set depts='" + data.depts.ToString().Replace("'", "''") + "' where ID=" + newsId.ToString();
                    a.ExecuteNonQuery(sr);
                }
                return new BaseEntity<string, string>()
                {
                    status = true,
                    data = "",
                    message = "编辑公告成功"
                };
            }
           
        }
        /// <summary>
        /// 删除系统公告
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public BaseEntity<string,string> Del(dynamic data)
        {
            if (!TWebUser.HaveRight("26010703", user.UserID))
            {
                return new BaseEntity<string, string>() { status = false, message = "没有权限删除公告，请联系系统管理员授权。", data = "" };
            }
            TDataAccess a = new TDataAccess();
            string sql = "";
            // The IN list is built from data.ids, each converted to int before being appended.
            sql = "delete from OANotice where ID in (";
           foreach (var item in data.ids)
            {
                int id = item;
                sql += id.ToString() + ",";
            }
            // The trailing comma is replaced by the closing parenthesis, e.g. ids 4 and 9 give
            // "delete from OANotice where ID in (4,9)".
            sql = sql.Substring(0, sql.Length - 1) + ")";
            // The boolean from ExecuteNonQuery alone decides whether success or failure is
            // reported.
            if (a.ExecuteNonQuery(sql))
            {
                return new BaseEntity<string, string>() { status = true, message = "删除成功", data = "" };
            }
            else
            {
                return new BaseEntity<string, string>() { status = false, message = "删除失败", data = "" };
            }
        }
    }
}
