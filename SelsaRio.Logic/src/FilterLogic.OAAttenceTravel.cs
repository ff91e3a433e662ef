/*
 * Saves and lists quick filters for the OA outing and attendance views. AddOAAttenceQueryFilter
 * turns an "&"-joined key=value string into paired value and flag columns, inserts one
 * QuickFilterMaster row and returns its new identity. GetOATravelQueryFileter first builds up to
 * three built-in date filters for the current month and week, ordered by the user's stored id list
 * in KeyQueryFilterOrder. It then appends the user's saved root-level QuickFilterMaster rows,
 * turning each flagged column back into a QueryItem entry. Both methods read the current user's
 * UserID and run their SQL through a fresh TDataAccess.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using LsDataAccess;
using SelsaRio.Entity;
using SelsaRio.Core;
using System.Runtime.Serialization.Json;
using Aspose.Cells;
using log4net;
using Newtonsoft.Json;
using SelsaRio.Entity.PageModels;
namespace SelsaRio.Logic
{
    /// <summary>
/// 名称：FilterLogic
/// 模块用途：过滤器
/// </summary>
    public partial class FilterLogic : BaseLogic
    {
        #region OA过滤器
        /// <summary>
        ///  添加考勤过滤器
        /// </summary>
        public object AddOAAttenceQueryFilter(dynamic data)
        {
            TDataAccess dbc = new TDataAccess();
            string query = "";
            string sel = "";
            string val = "";
            // data.query is expected in the form "key=value&key=value", and each piece is handled
            // on its own.
            string resultData = data.query.ToString();
            foreach (string reStr in resultData.Split('&'))
            {
                int indexMH = reStr.IndexOf("=");
                // indexMH > 0 skips pieces with no "=" and pieces whose key is empty, such as
                // "=x".
                if (indexMH > 0)
                {
                    ///正常 先找到后面的等号
                    string nameStr = reStr.Substring(indexMH + 1, reStr.Length - 1 - indexMH).Replace("'", "''");
                    string a = reStr.Substring(0, indexMH);
                    // Each known key adds a value column and its flag column, with the flag set to
                    // 1. Unknown keys add nothing, and a repeated key adds the same column pair
                    // twice.
                    if (a == "closingtime")
                    {
                        sel += "F1,F1C,";
                        val += "'" + nameStr + "',1,";
                    }
                    else if (a == "team_id")
                    {
                        sel += "F2,F2C,";
                        val += "'" + nameStr + "',1,";
                    }
                    else if (a == "user_id")
                    {
                        sel += "F3,F3C,";
                        val += "'" + nameStr + "',1,";
                    }
                    else if (a == "lastDate__gt")
                    {
                        sel += "F4,F4C,";
                        val += "'" + nameStr + "',1,";
                    }
                    else if (a == "lastDate__lt")
                    {
                        sel += "F5,F5C,";
                        val += "'" + nameStr + "',1,";
                    }
                    else if (a == "arrivaltime")
                    {
                        sel += "F6,F6C,";
                        val += "'" + nameStr + "',1,";
                    }
                    else if (a == "workstatus")
                    {
                        sel += "F7,F7C,";
                        val += "'" + nameStr + "',1,";
                    }
                    else if (a == "team_text")
                    {
                        sel += "F8,F8C,";
                        val += "'" + nameStr + "',1,";
                    }
                }
            }

            // If no known key was found, the method returns the failure pair without touching the
            // database.
            if (sel.Trim() == "")
            {
                return new an<bool, int>(false, 0);
            }

            // sel and val always grow together, so trimming one trailing comma from each keeps the
            // column and value lists the same length.
            sel = sel.Substring(0, sel.Length - 1);
            val = val.Substring(0, val.Length - 1);


            // The fixed columns store the name, visible 1, the creator, the server time, type 6
            // and parent 'ROOT'. The trailing "select @@IDENTITY" returns the new row's id from
            // the same batch.
            string sql = "insert into QuickFilterMaster (QName,QVisible,QCreUser,QCreDate,QType,ParentBM," + sel + ") values ('"
                    + data.name.ToString().Replace("'", "''") + "',1,"
                    + user.UserID.ToString() + ",getdate(),6,'ROOT'," + val + "); select @@IDENTITY";


            object obj = dbc.ExecuteScalar(sql);

            // A non-null scalar is read as the new identity and returned with the success message.
            if (obj != null)
            {

                return new c<bool, int, string>(true, int.Parse(obj.ToString()), "搜索器保存成功");
            }
            else
            {

                return new c<bool, int, string>(false, 0, "搜索器保存失败");
            }

        }


        #region 获取OA 过滤器列表
        /// <summary>
        /// 获取OA 过滤器列表
        /// </summary>
        /// <returns></returns>
        public List<Filter> GetOATravelQueryFileter()
        {
            DateTime now = DateTime.Now;

            // This moves to day 1 of the current month, for example day 15 plus (1 - 15) = day 1.
            // The time of day is kept, but only the yyyy-MM-dd text is used later.
            now = now.AddDays(1 - now.Day);
            DateTime lastmounthfirstDate = now;
            // The first day of next month minus one day gives this month's last day, whether that
            // is 28, 29, 30 or 31.
            DateTime thismounthlastDate = now.AddMonths(1).AddDays(-1);

            DateTime thisDate = DateTime.Now;

            DateTime weekStartDateTime = new DateTime();

            DateTime weekEndDateTime = new DateTime();

            // Weeks run Monday to Sunday. Sunday has DayOfWeek 0, so it is handled apart: the
            // start is 6 days back and the end is today.
            if (thisDate.DayOfWeek == DayOfWeek.Sunday)
            {
                weekStartDateTime = thisDate.AddDays(-6);

                weekEndDateTime = thisDate;
            }
            else
            {
                // For Wednesday (3), the start is -3 + 1 = -2 days, which is Monday, and the end
                // is 7 - 3 = 4 days ahead, which is Sunday.
                weekStartDateTime = thisDate.AddDays((int)thisDate.DayOfWeek * (-1) + 1);
                weekEndDateTime = thisDate.AddDays(7 - (int)thisDate.DayOfWeek);

            }

            List<Filter> ret = new List<Filter>();

            TDataAccess tda = new TDataAccess();
            string s = "";

            // The per-user comma-separated list of built-in filter ids for type 'travel' decides
            // which built-in filters appear and in what order.
            s = "select idlist from KeyQueryFilterOrder where type='travel' and A0188=" + user.UserID.ToString();
            object ans = tda.ExecuteScalar(s);

            // A missing, DBNull or empty list falls through to the default set of all three
            // built-in filters.
            if (!Convert.IsDBNull(ans) && ans != null && ans.ToString() != "")
            {
                string p = ans.ToString();

                // Filters are added in list order. An unrecognised id adds nothing, and a repeated
                // id adds that filter again.
                foreach (string item in p.Split(','))
                {

                    // The loop stops at the first blank entry, so entries after it are not read.
                    if (item.Trim() == "")
                    {
                        break;
                    }

                    if (item.Trim() == "-8888")
                    {
                        //我的外出当月
                        Filter ff1 = new Filter();

                        // Every built-in filter takes its count from
                        // GlobalView.GlobalCustomerCountF1 and is marked as a favorite.
                        ff1.count = GlobalView.GlobalCustomerCountF1;
                        ff1.favorite = true;
                        ff1.id = -8888;
                        ff1.name = "我的外出[本月]";
                        ff1.type = "OA";
                        // Only this built-in filter limits results to the current user; the other
                        // two cover all users in the date range.
                        ff1.QueryItem.Add("user_id", user.UserID);
                        ff1.QueryItem.Add("lastDate__gt", lastmounthfirstDate.ToString("yyyy-MM-dd"));
                        ff1.QueryItem.Add("lastDate__lt", thismounthlastDate.ToString("yyyy-MM-dd"));
                        ret.Add(ff1);
                    }
                    // These are separate ifs, but the ids differ, so at most one block runs per
                    // entry.
                    if (item.Trim() == "-8887")
                    {
                        Filter ff2 = new Filter();

                        ff2.count = GlobalView.GlobalCustomerCountF1;
                        ff2.favorite = true;
                        ff2.id = -8887;
                        ff2.name = "所有外出[本周]";
                        ff2.type = "OA";
                        ff2.QueryItem.Add("lastDate__gt", weekStartDateTime.ToString("yyyy-MM-dd"));
                        ff2.QueryItem.Add("lastDate__lt", weekEndDateTime.ToString("yyyy-MM-dd"));
                        ret.Add(ff2);
                    }
                    if (item.Trim() == "-8886")
                    {
                        Filter ff3 = new Filter();
                        ff3.count = GlobalView.GlobalCustomerCountF1;
                        ff3.favorite = true;
                        ff3.id = -8886;
                        ff3.name = "所有外出[本月]";
                        ff3.type = "OA";
                        ff3.QueryItem.Add("lastDate__gt", lastmounthfirstDate.ToString("yyyy-MM-dd"));
                        ff3.QueryItem.Add("lastDate__lt", thismounthlastDate.ToString("yyyy-MM-dd"));
                        ret.Add(ff3);
                    }

                }
            }
            else
            {
                // This is the default set: the same three filters in the fixed order -8888, -8887,
                // -8886.
                Filter ff1 = new Filter();

                ff1.count = GlobalView.GlobalCustomerCountF1;
                ff1.favorite = true;
                ff1.id = -8888;
                ff1.name = "我的外出[本月]";
                ff1.type = "OA";
                ff1.QueryItem.Add("user_id", user.UserID);
                ff1.QueryItem.Add("lastDate__gt", lastmounthfirstDate.ToString("yyyy-MM-dd"));
                ff1.QueryItem.Add("lastDate__lt", thismounthlastDate.ToString("yyyy-MM-dd"));
                ret.Add(ff1);


                Filter ff2 = new Filter();

                ff2.count = GlobalView.GlobalCustomerCountF1;
                ff2.favorite = true;
                ff2.id = -8887;
                ff2.name = "所有外出[本周]";
                ff2.type = "OA";
                ff2.QueryItem.Add("lastDate__gt", weekStartDateTime.ToString("yyyy-MM-dd"));
                ff2.QueryItem.Add("lastDate__lt", weekEndDateTime.ToString("yyyy-MM-dd"));
                ret.Add(ff2);

                Filter ff3 = new Filter();
                ff3.count = GlobalView.GlobalCustomerCountF1;
                ff3.favorite = true;
                ff3.id = -8886;
                ff3.name = "所有外出[本月]";
                ff3.type = "OA";
                ff3.QueryItem.Add("lastDate__gt", lastmounthfirstDate.ToString("yyyy-MM-dd"));
                ff3.QueryItem.Add("lastDate__lt", thismounthlastDate.ToString("yyyy-MM-dd"));
                ret.Add(ff3);
            }


            // This loads the user's own type-7 rows under 'ROOT'. isnull turns a null CVCount into
            // 0 so the count can be parsed.
            s = "select ID,QName,isnull(CVCount,0) CVCount,F1,F1C,F2,F2C,F3,F3C,F4,F4C,F5,F5C,F6,F6C,F7,F7C,F8,F8C from QuickFilterMaster where QType=7 and QCreUser=" + user.UserID.ToString() + " and ParentBM='ROOT'";

            foreach (System.Data.DataRowView dr in tda.ExecuteWithQuery(s).Tables[0].DefaultView)
            {
                // If any field of a row throws while parsing, that row is left out and the loop
                // carries on with the next one.
                try
                {
                    Filter ff = new Filter();

                    ff.count = int.Parse(dr["CVCount"].ToString());
                    ff.favorite = false;
                    ff.id = int.Parse(dr["ID"].ToString());
                    ff.name = dr["QName"].ToString();
                    ff.type = "OA";

                    // A column is turned back into a query item only when its flag column reads
                    // "1". F6 and F7 are selected but not read back here.
                    if (dr["F1C"].ToString() == "1")
                    {
                        ff.QueryItem.Add("traveltype", dr["F1"].ToString());
                    }
                    if (dr["F2C"].ToString() == "1")
                    {
                        ff.QueryItem.Add("team_id", dr["F2"].ToString());
                    }
                    if (dr["F3C"].ToString() == "1")
                    {
                        ff.QueryItem.Add("user_id", dr["F3"].ToString());
                    }
                    if (dr["F4C"].ToString() == "1")
                    {
                        ff.QueryItem.Add("lastDate__gt", dr["F4"].ToString());
                    }
                    if (dr["F5C"].ToString() == "1")
                    {
                        ff.QueryItem.Add("lastDate__lt", dr["F5"].ToString());
                    }

                    if (dr["F8C"].ToString() == "1")
                    {
                        ff.QueryItem.Add("team_text", dr["F8"].ToString());
                    }
                    // The row id is also placed in QueryItem, so whoever uses the filter can refer
                    // back to its QuickFilterMaster row.
                    ff.QueryItem.Add("QuickFilterMasterID", int.Parse(dr["ID"].ToString()));

                    ret.Add(ff);
                }
                catch (Exception)
                { }

            }


            return ret;
        }

        #endregion

        #endregion
    }
}
