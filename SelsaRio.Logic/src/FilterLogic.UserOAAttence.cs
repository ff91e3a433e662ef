/*
 * Builds the filter lists that the staff and attendance views show for the current user, and
 * deletes saved filters. Staff filters combine fixed status filters with the user's
 * QuickFilterMaster rows of QType 10. The status filters take their counts from the user's
 * KeyUserCount row, which is copied into GlobalView. Attendance filters combine fixed date-range
 * filters, ordered by the user's saved id list in KeyQueryFilterOrder, with QuickFilterMaster rows
 * of QType 6. Every query is scoped by user.UserID, and each saved filter also carries its row ID
 * under QuickFilterMasterID, the key DelOAAttenceQueryFilter deletes by.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LsDataAccess;
using System.Security.Cryptography;
using SelsaRio.Entity.Basic;
using System.Data;
using SelsaRio.Entity;
using System.Data.SqlClient;
using SelsaRio.Entity.PageModels;

namespace SelsaRio.Logic
{
     public partial class FilterLogic:BaseLogic
    {
        /// <summary>
        /// Returns the staff filter list: the built-in status filters first, then the user's saved
        /// filters in colorder. Built-in entries use fixed negative ids and favorite = true; saved
        /// entries use their table ID and favorite = false.
        /// </summary>
        public Object GetUserQueryFilter()
        {
            List<coldcall_filter> filter_list = new List<coldcall_filter>();

            TDataAccess da = new TDataAccess();
            string strSql = "";

            coldcall_filter item = new coldcall_filter();

            item.count = GlobalView.GlobalUserCountF1;
            item.favorite=true;
            item.id=-8888;
            item.name="在职人员";
            item.type="user";
            item.QueryItem.Add("status__eq","Active");
            filter_list.Add(item);

            int headFlag = 0;
            // Loads the five per-user counters (nulls become 0) into GlobalView, so the filters
            // built after this point show the refreshed F2, F3 and F5 counts.
            strSql = "select isnull(F1,0) F1,isnull(F2,0) F2,isnull(F3,0) F3,isnull(F4,0) F4,isnull(F5,0) F5 from KeyUserCount where A0188="+user.UserID;
            SqlDataReader dr = da.ExecuteReader(strSql);
            while (dr.Read())
            {
                headFlag = 1;
                GlobalView.GlobalUserCountF1 = int.Parse(dr["F1"].ToString());
                GlobalView.GlobalUserCountF2 = int.Parse(dr["F2"].ToString());
                GlobalView.GlobalUserCountF3 = int.Parse(dr["F3"].ToString());
                GlobalView.GlobalUserCountF4 = int.Parse(dr["F4"].ToString());
                GlobalView.GlobalUserCountF5 = int.Parse(dr["F5"].ToString());
            }
            dr.Close();
            da.Close();

            // A user with no KeyUserCount row gets one holding only A0188, so the next call finds
            // a row and reads its counters.
            if (headFlag == 0)
            {
                strSql = "insert into KeyUserCount (A0188) values ("+user.UserID+")";
                da.ExecuteNonQuery(strSql);
            }

            //在职人员

            item.count = GlobalView.GlobalUserCountF1;

            item = new coldcall_filter();

            item.count = GlobalView.GlobalUserCountF2;
            item.favorite = true;
            item.id = -8887;
            item.name = "离职人员";
            item.QueryItem.Add("status__eq", "Leave");
            item.type = "user";
            filter_list.Add(item);

            //兼职人员
            if (GlobalView.GetPartTimeLTFlagParam() == "1")
            {
                // The part-time filter is added only when the part-time flag param is "1". It sits
                // between the leave filter and the all-staff filter and is counted by F5.
                item = new coldcall_filter();

                item.count = GlobalView.GlobalUserCountF5;
                item.favorite = true;
                item.id = -8883;
                item.name = "兼职人员";
                item.QueryItem.Add("status__eq", "Lietou");
                item.type = "user";
                filter_list.Add(item);
            }

            item = new coldcall_filter();

            item.count = GlobalView.GlobalUserCountF3;
            item.favorite = true;
            item.id = -8889;
            // The same flag changes the all-staff label to say part-timers are excluded. This
            // entry adds no QueryItem and sets no type.
            if (GlobalView.GetPartTimeLTFlagParam() == "1")
            {
                item.name = "所有人员[不含兼职]";
            }
            else
            {
                item.name = "所有人员";
            }
            filter_list.Add(item);

            //自定义查询条件
            strSql = "select ID,QName,isnull(CVCount,0) CVCount,F1,F1C,F2,F2C,F3,F3C,F4,F4C,F5,F5C,F6,F6C,F7,F7C,F8,F8C,F9,F9C,F10,F10C,F11,F11C,F12,F12C,F13,F13C,F14,F14C,F15,F15C,F16,F16C,F17,F17C,isnull(F18,'') F18,isnull(F18C,0) F18C,isnull(F19,'') F19,isnull(F19C,0) F19C,isnull(F20,'') F20,isnull(F20C,0) F20C from QuickFilterMaster where QType=10 and QCreUser=" + user.UserID + " and ParentBM='ROOT' order by colorder";
            // Saved staff filters for this user: QType 10, top-level rows only (ParentBM =
            // 'ROOT'), in colorder.
            DataView personQuickFilterdt = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;
            string[] df_arr;
            int df_pos;
            string df_field, df_value;
            foreach (DataRowView myrow in personQuickFilterdt)
            {
                try
                {
                    item = new coldcall_filter();

                    // Any parse failure in this row, for example a CVCount or ID that is not an
                    // integer, reaches the outer catch and drops only this row from the list.
                    item.count = int.Parse(myrow["CVCount"].ToString());
                    item.favorite = false;
                    item.id = int.Parse(myrow["ID"].ToString());
                    item.name = myrow["QName"].ToString();
                    item.type = "client";

                    // When F19C is "1", F19 holds '&'-separated field=value pairs, and each usable
                    // pair becomes one QueryItem entry.
                    if (myrow["F19C"].ToString() == "1")
                    {
                        df_arr = myrow["F19"].ToString().Split('&');
                        foreach (string s in df_arr)
                        {
                            try
                            {
                                if (s.Trim() != "")
                                {
                                    df_pos = s.IndexOf("=");
                                    // A pair needs a non-empty field before its first '='.
                                    // Everything after that '=' is the value, so "a=b=c" gives
                                    // field "a" and value "b=c". Pairs with a blank field or a
                                    // blank value are skipped.
                                    if (df_pos > 0)
                                    {
                                        df_value = s.Substring(df_pos + 1, s.Length - 1 - df_pos);
                                        df_field = s.Substring(0, df_pos);
                                        if (df_value.Trim() != "" && df_field.Trim() != "")
                                        {
                                            // A plus sign becomes a space unless the trimmed value
                                            // contains "++". For example, "city=New+York" gives
                                            // "New York", while "lang=C++" stays "C++". An
                                            // exception from one pair skips only that pair.
                                            if (df_value.Trim().IndexOf("++") < 0)
                                            {
                                                df_value = df_value.Replace("+", " ");
                                            }
                                            item.QueryItem.Add(df_field, df_value);
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            { }
                        }
                    }
                    // Added after the parsed pairs, so the row's ID always travels with the
                    // filter.
                    item.QueryItem.Add("QuickFilterMasterID", int.Parse(myrow["ID"].ToString()));
                    filter_list.Add(item);
                }
                catch (Exception ex)
                {
                }
            }

            return filter_list;
        }

        /// <summary>
        /// Returns a one-element list holding a fixed Filter (id 1, count 1, name "test", type
        /// "linkedin", user -99) and does not touch the database.
        /// </summary>
        public List<Filter> GetLinkedinQueryFilter()
        {
            List<Filter> filter_list = new List<Filter>(
                new Filter[] { new Filter { id = 1, count = 1, favorite = true, name = "test", type = "linkedin", user = -99}});
            return filter_list;
        }

        /// <summary>
        /// Same fixed one-element list as GetLinkedinQueryFilter.
        /// </summary>
        public List<Filter> GetLinkedinCompanyQueryFilter()
        {
            List<Filter> filter_list = new List<Filter>(
                new Filter[] { new Filter { id = 1, count = 1, favorite = true, name = "test", type = "linkedin", user = -99 } });
            return filter_list;
        }

        /// <summary>
        /// Returns the attendance filters: four built-in date-range filters, ordered by the user's
        /// saved id list when there is one, followed by saved QType 6 filters. Every built-in count
        /// is GlobalView.GlobalCustomerCountF1.
        /// </summary>
        public List<Filter> GetOAAttenceQueryFileter()
        {
            DateTime now = DateTime.Now;


            DateTime week_s = new DateTime(1);
            DateTime week_e = new DateTime(1);
            // The week runs Monday to Sunday. DayOfWeek counts Sunday as 0, so Sunday is handled
            // apart: start is 6 days back and end is today. On a Wednesday (3), the start is now-2
            // (Monday) and the end is now+4 (Sunday). Time of day is kept, but only the date is
            // formatted below.
            if (now.DayOfWeek == DayOfWeek.Sunday)
            {
                week_s = now.AddDays(-6);
                week_e = now;
            }
            else
            {
                week_s = now.AddDays(-(int)now.DayOfWeek + 1);
                week_e = now.AddDays(7 - (int)now.DayOfWeek);
            }            


            DateTime month_s = DateTime.Now;
            // Going back Day-1 days gives the 1st of the month. One month later, minus one day,
            // gives the month's last day. For example, 17 March gives 1 March, then 1 April, then
            // 31 March.
            month_s = month_s.AddDays(1 - month_s.Day);
            DateTime month_e = month_s.AddMonths(1);
            month_e = month_e.AddDays(-1);

            List<Filter> filter_list = new List<Filter>();


            TDataAccess da = new TDataAccess();
            string strSql = "";


            // idlist is the comma-separated order of built-in attendance filters that this user
            // saved earlier.
            strSql = "select idlist from KeyQueryFilterOrder where type='attence' and A0188=" + user.UserID;
            Object obj=da.ExecuteScalar(strSql);
            // The saved order is used only when the scalar is neither DBNull, null nor an empty
            // string. Otherwise the default four filters are added in a fixed order.
            if (!Convert.IsDBNull(obj) && obj!=null && obj.ToString()!="")//如果曾经保存过
            {
                string idlist = obj.ToString();
                foreach (string id in idlist.Split(','))//每个ID
                {
                    // The first empty entry ends the whole list, not just that entry.
                    // "-8885,,-8888" therefore yields only the "today" filter.
                    if (id.Trim() == "")
                    {
                        break;
                    }

                    // Each entry is compared with the four fixed ids. Unknown ids add nothing, and
                    // a repeated id adds that filter again, so the output follows the saved order
                    // exactly.
                    if (id.Trim() == "-8888")//我的考勤
                    {
                        Filter item_my_att = new Filter();
                        item_my_att.count = GlobalView.GlobalCustomerCountF1;
                        item_my_att.favorite = true;
                        item_my_att.id = -8888;
                        item_my_att.name = "我的考勤[本周]";
                        item_my_att.type = "OA";
                        item_my_att.QueryItem.Add("user_id", user.UserID);
                        item_my_att.QueryItem.Add("lastDate__gt", week_s.ToString("yyyy-MM-dd"));
                        item_my_att.QueryItem.Add("lastDate__lt", week_e.ToString("yyyy-MM-dd"));
                        filter_list.Add(item_my_att);
                    }

                    if (id.Trim() == "-8885")//今天考勤数据
                    {
                        Filter item_my_att = new Filter();
                        item_my_att.count = GlobalView.GlobalCustomerCountF1;
                        item_my_att.favorite = true;
                        item_my_att.id = -8885;
                        item_my_att.name = "今天考勤数据";
                        item_my_att.type = "OA";
                        // Both bounds carry today's date in yyyy-MM-dd form.
                        item_my_att.QueryItem.Add("lastDate__gt", System.DateTime.Now.ToString("yyyy-MM-dd"));
                        item_my_att.QueryItem.Add("lastDate__lt", System.DateTime.Now.ToString("yyyy-MM-dd"));
                        filter_list.Add(item_my_att);
                    }

                    if (id.Trim() == "-8887")//非准点考勤-本周
                    {
                        Filter item_busy = new Filter();
                        item_busy.count = GlobalView.GlobalCustomerCountF1;
                        item_busy.favorite = true;
                        item_busy.id = -8887;
                        item_busy.name = "非准点考勤[本周]";
                        item_busy.type = "OA";
                        item_busy.QueryItem.Add("lastDate__gt", week_s.ToString("yyyy-MM-dd"));
                        // Unlike -8888, the week and month variants add no user_id entry.
                        item_busy.QueryItem.Add("lastDate__lt", week_e.ToString("yyyy-MM-dd"));

                        filter_list.Add(item_busy);
                    }
                    if (id.Trim() == "-8886")//非准点考勤-本月
                    {
                        Filter item_busy = new Filter();
                        item_busy.count = GlobalView.GlobalCustomerCountF1;
                        item_busy.favorite = true;
                        item_busy.id = -8886;
                        item_busy.name = "非准点考勤[本月]";
                        item_busy.type = "OA";
                        item_busy.QueryItem.Add("lastDate__gt", month_s.ToString("yyyy-MM-dd"));
                        item_busy.QueryItem.Add("lastDate__lt", month_e.ToString("yyyy-MM-dd"));

                        filter_list.Add(item_busy);
                    }
                }
            }
            else
            {
                // Default order when nothing is saved: my week (-8888), today (-8885), this week
                // (-8887), this month (-8886). These use the same ids and QueryItem entries as the
                // saved-order branch.
                Filter item_my_att = new Filter();
                item_my_att.count = GlobalView.GlobalCustomerCountF1;
                item_my_att.favorite = true;
                item_my_att.id = -8888;
                item_my_att.name = "我的考勤[本周]";
                item_my_att.type = "OA";
                item_my_att.QueryItem.Add("user_id", user.UserID);
                item_my_att.QueryItem.Add("lastDate__gt", week_s.ToString("yyyy-MM-dd"));
                item_my_att.QueryItem.Add("lastDate__lt", week_e.ToString("yyyy-MM-dd"));
                filter_list.Add(item_my_att);

                item_my_att = new Filter();
                item_my_att.count = GlobalView.GlobalCustomerCountF1;
                item_my_att.favorite = true;
                item_my_att.id = -8885;
                item_my_att.name = "今天考勤数据";
                item_my_att.type = "OA";
                item_my_att.QueryItem.Add("lastDate__gt", System.DateTime.Now.ToString("yyyy-MM-dd"));
                item_my_att.QueryItem.Add("lastDate__lt", System.DateTime.Now.ToString("yyyy-MM-dd"));
                filter_list.Add(item_my_att);


                Filter item_busy = new Filter();
                item_busy.count = GlobalView.GlobalCustomerCountF1;
                item_busy.favorite = true;
                item_busy.id = -8887;
                item_busy.name = "非准点考勤[本周]";
                item_busy.type = "OA";
                item_busy.QueryItem.Add("lastDate__gt", week_s.ToString("yyyy-MM-dd"));
                item_busy.QueryItem.Add("lastDate__lt", week_e.ToString("yyyy-MM-dd"));

                filter_list.Add(item_busy);

                item_busy = new Filter();
                item_busy.count = GlobalView.GlobalCustomerCountF1;
                item_busy.favorite = true;
                item_busy.id = -8886;
                item_busy.name = "非准点考勤[本月]";
                item_busy.type = "OA";
                item_busy.QueryItem.Add("lastDate__gt", month_s.ToString("yyyy-MM-dd"));
                item_busy.QueryItem.Add("lastDate__lt", month_e.ToString("yyyy-MM-dd"));

                filter_list.Add(item_busy);
            }



            // Saved attendance filters: QType 6, top-level rows, for this user, with no ORDER BY
            // clause.
            strSql = "select ID,QName,isnull(CVCount,0) CVCount,F1,F1C,F2,F2C,F3,F3C,F4,F4C,F5,F5C,F6,F6C,F7,F7C,F8,F8C from QuickFilterMaster where QType=6 and QCreUser=" + user.UserID + " and ParentBM='ROOT'";
            DataView dt1 = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;
            foreach (DataRowView myrow in dt1)
            {
                try
                {
                    Filter fil = new Filter();
                    fil.count = int.Parse(myrow["CVCount"].ToString());
                    fil.favorite = false;
                    fil.id = int.Parse(myrow["ID"].ToString());
                    fil.name = myrow["QName"].ToString();
                    fil.type = "OA";

                    // Each FnC column set to "1" enables its Fn value under a fixed key: F1
                    // closingtime, F2 team_id, F3 user_id, F4 lastDate__gt, F5 lastDate__lt, F6
                    // arrivaltime, F7 workstatus, F8 team_text. For example, a row with only F2C =
                    // "1" and F2 = "5" gives team_id "5" plus QuickFilterMasterID. Values are
                    // passed as strings.
                    if (myrow["F1C"].ToString() == "1")
                    {
                        fil.QueryItem.Add("closingtime", myrow["F1"].ToString());
                    }
                    if (myrow["F2C"].ToString() == "1")
                    {
                        fil.QueryItem.Add("team_id", myrow["F2"].ToString());
                    }
                    if (myrow["F3C"].ToString() == "1")
                    {
                        fil.QueryItem.Add("user_id", myrow["F3"].ToString());
                    }
                    if (myrow["F4C"].ToString() == "1")
                    {
                        fil.QueryItem.Add("lastDate__gt", myrow["F4"].ToString());
                    }
                    if (myrow["F5C"].ToString() == "1")
                    {
                        fil.QueryItem.Add("lastDate__lt", myrow["F5"].ToString());
                    }
                    if (myrow["F6C"].ToString() == "1")
                    {
                        fil.QueryItem.Add("arrivaltime", myrow["F6"].ToString());
                    }
                    if (myrow["F7C"].ToString() == "1")
                    {
                        fil.QueryItem.Add("workstatus", myrow["F7"].ToString());
                    }
                    if (myrow["F8C"].ToString() == "1")
                    {
                        fil.QueryItem.Add("team_text", myrow["F8"].ToString());
                    }
                    // A failure anywhere in the row, such as a non-integer ID, is caught below,
                    // and that row is left out.
                    fil.QueryItem.Add("QuickFilterMasterID", int.Parse(myrow["ID"].ToString()));



                    filter_list.Add(fil);
                }
                catch (Exception ex)
                {
                }
            }

            return filter_list;
        }
    




        /// <summary>
        /// Deletes one saved filter and echoes back the id it was given. data.id goes through its
        /// string form into long.Parse, so a non-numeric id throws here; nothing catches it in this
        /// method.
        /// </summary>
        public Object DelOAAttenceQueryFilter(dynamic data)
        {
            TDataAccess da = new TDataAccess();
            string strSql = "";

            // The QCreUser condition limits the delete to rows created by the current user. The
            // result reports success = true whether or not any row matched.
            strSql = "delete from QuickFilterMaster where ID=" + long.Parse((string)data.id.ToString()) + " and QCreUser=" + user.UserID;
            da.ExecuteNonQuery(strSql);
            return new { success = true, data = data.id };
        }
    }
}
