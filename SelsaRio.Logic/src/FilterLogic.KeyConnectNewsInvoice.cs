/*
 * Builds the quick-filter lists for the contact and notice pages, and saves a new invoice quick
 * filter from a query string. Both list methods start with fixed favorite entries whose counts
 * come from GlobalView counters. When a counter is still zero, the method reads the current user's
 * row from a per-user count table, or inserts an empty row if the user has none. The contact list
 * then adds one entry per saved root filter of the user. AddOAInvoiceQueryFilter turns
 * query-string keys into column/value pairs, inserts them with EscapeSql-quoted values, and
 * returns the new row id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelsaRio.Entity;
using System.Data;
using SelsaRio.Entity.PageModels;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 搜索器Logic
    /// </summary>
    public partial class FilterLogic : BaseLogic
    {
        //获取OA 我的联系人商机 快速搜索器
        public List<Filter> GetOAKeyConnectQueryFileter()
        {
            DateTime today = System.DateTime.Now;
            DateTime firstOfThisMonth = today.AddDays(1 - today.Day);
            DateTime lastOfThisMonth = firstOfThisMonth.AddMonths(1).AddDays(-1);
            List<Filter> list = new List<Filter>();
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string sql = "";
            Filter f0 = new Filter();
            f0.count = GlobalView.GlobalConnectCountF1;
            f0.favorite = true;
            // The fixed entry uses the constant id -8888 rather than an id read from
            // QuickFilterMaster.
            f0.id = -8888;
            f0.name = "我的客户联系人";
            f0.type = "KeyConnect";
            list.Add(f0);
            // A zero counter counts as not yet loaded, so a user whose stored F1 is really 0
            // queries the table again on every call.
            if (GlobalView.GlobalConnectCountF1 == 0)
            {
                int flag = 0;
                sql = "select isnull(F1,0) F1,isnull(F2,0) F2,isnull(F3,0) F3,isnull(F4,0) F4,isnull(F5,0) F5,isnull(F6,0) F6,isnull(F7,0) F7,isnull(F8,0) F8 from KeyConnectCount where A0188=" + user.UserID.ToString();
                System.Data.SqlClient.SqlDataReader dr = da.ExecuteReader(sql);
                while (dr.Read())
                {
                    flag = 1;
                    // Only F1 and F2 are kept from the eight columns selected; if several rows
                    // match, the last row read wins.
                    GlobalView.GlobalConnectCountF1 = int.Parse(dr["F1"].ToString());
                    GlobalView.GlobalConnectCountF2 = int.Parse(dr["F2"].ToString());
                }
                dr.Close(); da.Close();
                // With no row for the user, an empty one is inserted; its columns read back as 0
                // through isnull on later calls.
                if (flag == 0)
                {
                    sql = "insert into KeyConnectCount (A0188) values (" + user.UserID.ToString() + ")";
                    da.ExecuteNonQuery(sql);
                }
            }

            // f0.count was copied before the counter could be loaded above, so it is set again
            // here to pick up the loaded value.
            f0.count = GlobalView.GlobalConnectCountF1;
            // Reads only root-level filters of QType 15 that the current user created.
            sql = "select ID,QName,isnull(CVCount,0) CVCount,F1,F1C,F2,F2C,F3,F3C,F4,F4C,F5,F5C,F6,F6C,F7,F7C,F8,F8C from QuickFilterMaster where QType=15 and QCreUser=" + user.UserID.ToString() + " and ParentBM='ROOT'";
            DataView DataViews = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
            foreach (DataRowView dv in DataViews)
            {
                // Any exception while building an entry, such as a non-numeric CVCount or ID,
                // drops only that row, and the loop goes on with the next one.
                try
                {
                    Filter f = new Filter();

                    f.count = int.Parse(dv["CVCount"].ToString());
                    f.favorite = false;
                    f.id = int.Parse(dv["ID"].ToString());
                    f.name = dv["QName"].ToString();
                    f.type = "OA";
                    // Each value column Fn is used only when its flag column FnC reads "1"; for
                    // example F1C = "1" and F1 = "2" add status = "2", while F1C = "0" leaves
                    // status out.
                    if (dv["F1C"].ToString() == "1")
                    {
                        f.QueryItem.Add("status", dv["F1"].ToString());
                    }
                    if (dv["F2C"].ToString() == "1")
                    {
                        f.QueryItem.Add("team_id", dv["F2"].ToString());
                    }
                    if (dv["F3C"].ToString() == "1")
                    {
                        f.QueryItem.Add("user_id", dv["F3"].ToString());
                    }
                    if (dv["F4C"].ToString() == "1")
                    {
                        f.QueryItem.Add("lastDate__gt", dv["F4"].ToString());
                    }
                    if (dv["F5C"].ToString() == "1")
                    {
                        f.QueryItem.Add("lastDate__lt", dv["F5"].ToString());
                    }
                    if (dv["F6C"].ToString() == "1")
                    {
                        f.QueryItem.Add("costDate", dv["F6"].ToString());
                    }
                    if (dv["F7C"].ToString() == "1")
                    {
                        f.QueryItem.Add("absencetype", dv["F7"].ToString());
                    }
                    if (dv["F8C"].ToString() == "1")
                    {
                        f.QueryItem.Add("team_text", dv["F8"].ToString());
                    }
                    // The row id is added as an int, unlike the column values, which are all added
                    // as strings.
                    f.QueryItem.Add("QuickFilterMasterID", int.Parse(dv["ID"].ToString()));
                    list.Add(f);
                }
                catch (Exception e) { }
            }
            return list;
        }
        //获取新闻 快速搜索器
        public List<Filter> GetNewsQueryFileter()
        {
            DateTime today = System.DateTime.Now;
            DateTime firstOfThisWeek = new DateTime(1L);
            DateTime lastOfThisWeek = new DateTime(1L);

            if (today.DayOfWeek == DayOfWeek.Sunday)
            {
                today.AddDays(-6);
            }
            else
            {
                today.AddDays(-(int)today.DayOfWeek + 1);
                today.AddDays(7 - (int)today.DayOfWeek);
            }
            List<Filter> list = new List<Filter>();
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string sql = "";
            Filter f0 = new Filter();
            f0.count = GlobalView.GlobalOANoticeCountF1;
            f0.favorite = true;
            f0.id = -8888;
            f0.name = "所有公告";
            f0.type = "news";
            list.Add(f0);
            // Same lazy load as in the contact list, but against KeyOANoticeCount, with F1 feeding
            // the all-notices entry and F2 the unread entry.
            if (GlobalView.GlobalOANoticeCountF1 == 0)
            {
                int flag = 0;
                sql = "select isnull(F1,0) F1,isnull(F2,0) F2,isnull(F3,0) F3,isnull(F4,0) F4 from KeyOANoticeCount where A0188=" + user.UserID.ToString();
                System.Data.SqlClient.SqlDataReader dr = da.ExecuteReader(sql);
                while (dr.Read())
                {
                    flag = 1;
                    GlobalView.GlobalOANoticeCountF1 = int.Parse(dr["F1"].ToString());
                    GlobalView.GlobalOANoticeCountF2 = int.Parse(dr["F2"].ToString());
                }
                dr.Close(); da.Close();
                if (flag == 0)
                {
                    sql = "insert into KeyOANoticeCount (A0188) values (" + user.UserID.ToString() + ")";
                    da.ExecuteNonQuery(sql);
                }
            }
            f0.count = GlobalView.GlobalOANoticeCountF1;
            Filter f1 = new Filter();
            // The second fixed entry shows the F2 counter and uses id -8889, next to -8888 for the
            // first.
            f1.count = GlobalView.GlobalOANoticeCountF2;
            f1.favorite = true;
            f1.id = -8889;
            f1.name = "未读公告";
            f1.type = "news";
            list.Add(f1);
            return list;
        }



        //添加发票快速搜索器
        public object AddOAInvoiceQueryFilter(dynamic data)
        {
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();

            string sql = "";
            string Filters = "";
            string QueryItem = "";
            string otherTolCRM="";
            // Expects a string of key=value pairs joined by '&', for example
            // "status=2&team_id=5&page=3".
            string query = data.query.ToString();

            string[] query_array = query.Split('&');
            foreach (string str in query_array)
            {
                int index = str.IndexOf("=");
                // Pieces without '=' or with an empty key (index 0) are skipped.
                if (index > 0)
                {
                    // The value is everything after the first '=', so "title=a=b" gives the value
                    // "a=b".
                    string temStr = str.Substring(index + 1, str.Length - 1 - index);
                    string ste = str.Substring(0, index);
                    // Each recognised key adds its column pair to Filters and its quoted value
                    // plus a flag of 1 to QueryItem. Both lists grow by the same two items, which
                    // keeps columns and values in the same order.
                    if (ste == "status")
                    {
                        Filters += "F1,F1C,";
                        QueryItem += "'" + EscapeSql(temStr) +"',1,";
                    }
                    else if (ste == "applicationrangeDate__gt")
                    {
                        Filters += "F2,F2C,";
                        QueryItem += "'" + EscapeSql(temStr)  +"',1,";
                    }
                    else if (ste == "applicationrangeDate__lt")
                    {
                        Filters += "F3,F3C,";
                        QueryItem += "'" + EscapeSql(temStr) +"',1,";
                    }
                    else if (ste == "makerangeDate__gt")
                    {
                        Filters += "F4,F4C,";
                        QueryItem += "'" + EscapeSql(temStr) +"',1,";
                    }
                    else if (ste == "makerangeDate__lt")
                    {
                        Filters += "F5,F5C,";
                        QueryItem += "'" + EscapeSql(temStr) +"',1,";
                    }
                    else if (ste == "chargerangeDate__gt")
                    {
                        Filters += "F6,F6C,";
                        QueryItem += "'" + EscapeSql(temStr) +"',1,";
                    }
                    else if (ste == "chargerangeDate__lt")
                    {
                        Filters += "F7,F7C,";
                        QueryItem += "'" + EscapeSql(temStr) +"',1,";
                    }
                    
                    else if (ste == "team_id")
                    {
                        Filters += "F8,F8C,";
                        QueryItem += "'" + EscapeSql(temStr) +"',1,";
                    }
                    else if (ste == "user_id")
                    {
                        Filters += "F9,F9C,";
                        QueryItem += "'" + EscapeSql(temStr)  +"',1,";
                    }
                    else if (ste == "type")
                    {
                        Filters += "F10,F10C,";
                        QueryItem += "'" + EscapeSql(temStr)  +"',1,";
                    }
                    else if (ste == "title")
                    {
                        Filters += "F11,F11C,";
                        QueryItem += "'" + EscapeSql(temStr)  +"',1,";
                    }
                    else if (ste.Trim() != "" && temStr.Trim() != "" && ste.Trim() != "ordering" && ste.Trim() != "team_type" && ste.Trim() != "paginate_by" && ste.Trim() != "QuickFilterMasterID" && ste.Trim() != "location_text" && ste.Trim() != "r" && ste.Trim() != "page" && ste.Trim() != "byfilter")
                    {
                        otherTolCRM += str + "&";
                    }


                }


            }

            if (otherTolCRM.Trim() != "")
            {
                // All the extra pairs go into the single F19 column, escaped as one value, with
                // the trailing '&' still attached.
                Filters += "F19,F19C,";
                QueryItem += "'" + EscapeSql(otherTolCRM.Trim()) +"',1,";
            }



            // When no key was recognised and nothing was left over, no row is inserted and the
            // result has no msg field.
            if (Filters.Trim() == "")
            {
                return new { success = false, id = 0 };
            }
            // Removes the trailing comma from both lists. For example, "F1,F1C,F8,F8C," becomes
            // "F1,F1C,F8,F8C", and "'2',1,'5',1," becomes "'2',1,'5',1".
            Filters = Filters.Substring(0, Filters.Length - 1);
            QueryItem = QueryItem.Substring(0, QueryItem.Length - 1);

            // Concatenating "" with data.name turns a null name into an empty string before
            // escaping. The row is saved as visible, root-level, QType 8, with the server's
            // current time, and the trailing select @@IDENTITY returns the new key through
            // ExecuteScalar.
            sql = "insert into QuickInvoiceFilterMaster (QName,QVisible,QCreUser,QCreDate,QType,ParentBM," + Filters + ") values ('" + EscapeSql((string)("" + data.name)) + "'," + "1" + "," + user.UserID.ToString() + ",getdate(),8,'ROOT'," + QueryItem + "); select @@IDENTITY";
            object identity = da.ExecuteScalar(sql);
            // A null scalar means no identity came back, and the method reports failure with id 0.
            if (identity != null)
            {
                return new { success = true, id = int.Parse(identity.ToString()), msg = "搜索器保存成功" };
            }
            else
            {
                return new { success = false, id = 0, msg = "搜索器保存失败" };
            }
        }

        /// <summary>
        /// Doubles each single quote so that the value can sit inside a quoted SQL literal, for
        /// example O'Neil becomes O''Neil. A null value becomes an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
    }
}
