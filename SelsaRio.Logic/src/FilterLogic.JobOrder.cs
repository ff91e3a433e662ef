/*
 * Builds the current user's list of job-order filter entries and returns it as an object holding a
 * List<joborder_filter>. Fixed entries with negative ids come first: if KeyQueryFilterOrder holds
 * a non-empty idlist for type 'joborder', only the ids named there are added, in that order;
 * otherwise a default set is added. Their counts are parsed from the ref strings, which are
 * reloaded from KeyProjectCount when strPJ8888 or strPJ8889 is "0", so callers get the reloaded
 * values back. The user's saved filters from QuickFilterMaster follow, each with a QueryItem
 * dictionary built from its enabled F columns. Some fixed entries appear only when a GlobalView
 * flag returns "1".
 */
using System;
using System.Web;
using System.Web.Security;
using System.Data;
using System.Collections.Generic;

using LsDataAccess;
using SelsaRio.Entity;
using SelsaRio.Logic;
using SelsaRio.KeyWinControl;
using SelsaRio.Entity.Basic;

using System.Data.SqlClient;
namespace SelsaRio.Logic
{
    public partial class FilterLogic:BaseLogic        
    {
        /// <summary>
        /// Each ref string holds a count as text and must parse as an integer wherever int.Parse
        /// reads it. The digits in each name match the negative id of the entry that uses it, so
        /// strPJ8884 feeds -8884. The 7881–7883 values are only written back to the caller and
        /// never read here. A parse failure on a ref string happens outside any try and reaches the
        /// caller.
        /// </summary>
        public object GetJobOrderQueryFilter(ref  string strPJ8885, ref  string strPJ8886, ref  string strPJ8887,ref  string strPJ8888, ref  string strPJ8889, ref  string strPJ7881, ref  string strPJ7882, ref  string strPJ7883, ref  string strPJ8884, ref  string strPJ8881,ref  string strPJ8883 )
        {
            // Fixed entries are added first and saved quick filters after them, so the list order
            // is the display order.
            List<joborder_filter> results = new List<joborder_filter>();

            // One TDataAccess instance serves every query in the method, including the insert and
            // the quick-filter query.
            TDataAccess DataAccess = new TDataAccess();
            String strSql = "";
            // idlist is read as comma-separated text of entry ids; the user id goes straight into
            // the SQL text.
            strSql = "select idlist from KeyQueryFilterOrder where type='joborder' and A0188=" + user.UserID.ToString();
            object thisObj = DataAccess.ExecuteScalar(strSql);
            // DBNull, null and an empty string all count as no saved order and send control to the
            // default set in the else branch.
            if (!Convert.IsDBNull(thisObj) && thisObj != null && thisObj.ToString() != "")
            {
                // Counts are reloaded only when the in-progress or all-projects count arrives as
                // "0"; otherwise the caller's strings are used unchanged.
                if (strPJ8888 == "0" || strPJ8889 == "0")
                {
                    int iTime = 0;
                    // isnull turns a missing count into 0, so each column reads back as a numeric
                    // string that int.Parse accepts.
                    strSql = "select isnull(F1,0) F1,isnull(F2,0) F2,isnull(F3,0) F3,isnull(F4,0) F4,isnull(F5,0) F5,isnull(F6,0) F6,isnull(F7,0) F7,isnull(F8,0) F8,isnull(F9,0) F9,isnull(F10,0) F10,isnull(F11,0) F11,isnull(F12,0) F12 from KeyProjectCount where A0188=" + user.UserID.ToString();
                    SqlDataReader rd = DataAccess.ExecuteReader(strSql);
                    // iTime records that a row exists; if several rows match the user, the last
                    // row read supplies the values.
                    while (rd.Read())
                    {
                        iTime = 1;
                        strPJ8888 = rd["F1"].ToString(); //进展中的项目
                        strPJ8887 = rd["F2"].ToString(); //成功的项目
                        strPJ8886 = rd["F3"].ToString(); //暂停的项目
                        strPJ8885 = rd["F4"].ToString(); //失败的项目
                        strPJ8889 = rd["F5"].ToString(); //所有的项目
                        strPJ8884 = rd["F9"].ToString(); //关注的项目
                        strPJ8881 = rd["F10"].ToString(); //最近浏览的项目
                        strPJ7881 = rd["F6"].ToString(); //最近1个月浏览的项目
                        strPJ7882 = rd["F7"].ToString(); //最近3个月浏览的项目
                        strPJ7883 = rd["F8"].ToString(); //最近1年浏览的项目
                        strPJ8883 = rd["F11"].ToString(); //我创建的项目
                        // strPJ8885 is assigned twice in this loop, so the value that remains is
                        // F12, not F4.
                        strPJ8885 = rd["F12"].ToString(); //失败的项目
                    }
                    rd.Close();
                    DataAccess.Close();
                    // When no row was found, a row holding only A0188 is inserted, and the ref
                    // strings keep their passed-in values; a "0" passed in then gives a count of
                    // 0.
                    if (iTime == 0)
                    {
                        strSql = "insert into KeyProjectCount (A0188) values (" + user.UserID.ToString() + ")";
                        DataAccess.ExecuteNonQuery(strSql);
                    }
                }

                // The idlist text is split on commas, so "-8888,-8884" gives two entries. Each
                // entry is trimmed before it is compared with an id.
                string strs = thisObj.ToString();
                string[] thstrs = strs.Split(',');
                foreach (string thts in thstrs)
                {
                    // The loop stops at the first blank entry, so "-8888,,-8884" adds only -8888;
                    // a trailing comma is harmless.
                    if (thts.Trim() == "") break;
                    //最近浏览的项目
                    if (thts.Trim() == "-8881")
                    {
                        // Each entry is checked against every id in turn but can match at most
                        // one. Unknown ids add nothing, and an id listed twice adds the entry
                        // twice.
                        joborder_filter aobj = new joborder_filter();
                        // This count uses strPJ8881 after the reload above, not the value the
                        // caller passed in.
                        aobj.count = int.Parse(strPJ8881);
                        aobj.favorite = true;
                        // Only -8881, -8883 and -8888 set user on the entry, in both branches.
                        aobj.user = user.UserID;
                        aobj.id = -8881;
                        aobj.name = "我的最近浏览";
                        aobj.type = "joborder";
                        results.Add(aobj);
                    }
                    if (thts.Trim() == "-8883")
                    {
                        joborder_filter aobj = new joborder_filter();
                        aobj.count = int.Parse(strPJ8883);
                        aobj.favorite = true;
                        aobj.user = user.UserID;
                        aobj.id = -8883;
                        aobj.name = "我创建的项目";
                        aobj.type = "joborder";
                        results.Add(aobj);
                    }
                    //进展中的项目
                    if (thts.Trim() == "-8888")
                    {
                        joborder_filter aobj = new joborder_filter();
                        aobj.count = int.Parse(strPJ8888);
                        aobj.favorite = true;
                        aobj.user = user.UserID;
                        aobj.id = -8888;
                        aobj.name = "我的项目[进展中]";
                        aobj.type = "joborder";
                        results.Add(aobj);
                    }
                    // Entries under this flag get a fixed count of 0. When the flag is not "1",
                    // their ids are ignored even if idlist names them.
                    if (GlobalView.GetProjectStateMoreFlagParam() == "1")
                    {
                        if (thts.Trim() == "-88881")
                        {
                            joborder_filter aobj = new joborder_filter();
                            aobj.count = 0;
                            aobj.favorite = true;
                            aobj.id = -88881;
                            aobj.name = "交付进行中";
                            aobj.type = "joborder";
                            results.Add(aobj);
                        }
                        if (thts.Trim() == "-88882")
                        {
                            joborder_filter aobj = new joborder_filter();
                            aobj.count = 0;
                            aobj.favorite = true;
                            aobj.id = -88882;
                            aobj.name = "已Offer待上岗";
                            aobj.type = "joborder";
                            results.Add(aobj);
                        }
                        if (thts.Trim() == "-88883")
                        {
                            joborder_filter aobj = new joborder_filter();
                            aobj.count = 0;
                            aobj.favorite = true;
                            aobj.id = -88883;
                            aobj.name = "上岗保证期中";
                            aobj.type = "joborder";
                            results.Add(aobj);
                        }
                    }
                    //我关注的项目
                    if (thts.Trim() == "-8884")
                    {
                        joborder_filter aobj = new joborder_filter();
                        // Like the other ref-string counts, this throws FormatException if
                        // strPJ8884 is not an integer string.
                        aobj.count = int.Parse(strPJ8884);
                        aobj.favorite = true;
                        aobj.id = -8884;
                        aobj.name = "我关注的项目";
                        aobj.type = "joborder";
                        results.Add(aobj);
                    }
                    //成功的项目
                    if (thts.Trim() == "-8887")
                    {
                        joborder_filter aobj = new joborder_filter();
                        aobj.count = int.Parse(strPJ8887);
                        aobj.favorite = true;
                        aobj.id = -8887;
                        aobj.name = "我的项目[成功]";
                        aobj.type = "joborder";
                        results.Add(aobj);
                    }
                    //暂停的项目
                    if (thts.Trim() == "-8886")
                    {
                        joborder_filter aobj = new joborder_filter();
                        aobj.count = int.Parse(strPJ8886);
                        aobj.favorite = true;
                        aobj.id = -8886;
                        aobj.name = "我的项目[暂停]";
                        aobj.type = "joborder";
                        results.Add(aobj);
                    }
                    //失败的项目
                    if (thts.Trim() == "-8885")
                    {
                        joborder_filter aobj = new joborder_filter();
                        aobj.count = int.Parse(strPJ8885);
                        aobj.favorite = true;
                        aobj.id = -8885;
                        aobj.name = "我的项目[失败]";
                        aobj.type = "joborder";
                        results.Add(aobj);
                    }
                    //所有的项目
                    if (thts.Trim() == "-8889")
                    {
                        joborder_filter aobj = new joborder_filter();
                        aobj.count = int.Parse(strPJ8889);
                        aobj.favorite = true;
                        aobj.id = -8889;
                        aobj.name = "所有的项目";
                        aobj.type = "joborder";
                        results.Add(aobj);
                    }
                    //非我的项目[进展中]
                    if (GlobalView.GetShowNoRightProjectFlagParam() == "1")
                    {
                        if (thts.Trim() == "-8880")
                        {
                            joborder_filter aobj = new joborder_filter();
                            aobj.count = 0;
                            aobj.favorite = true;
                            aobj.id = -8880;
                            aobj.name = "非我的项目[进展中]";
                            aobj.type = "joborder";
                            results.Add(aobj);
                        }
                    }
                    // With this flag off, -88801 and -88802 in idlist are skipped silently.
                    if (GlobalView.GetQueryFilterPTFlagParam() == "1")
                    {
                        if (thts.Trim() == "-88801")
                        {
                            joborder_filter aobj = new joborder_filter();
                            aobj.count = 0;
                            aobj.favorite = true;
                            aobj.id = -88801;
                            aobj.name = "我的发单";
                            aobj.type = "joborder";
                            results.Add(aobj);
                        }
                        if (thts.Trim() == "-88802")
                        {
                            joborder_filter aobj = new joborder_filter();
                            aobj.count = 0;
                            aobj.favorite = true;
                            aobj.id = -88802;
                            aobj.name = "全部发单";
                            aobj.type = "joborder";
                            results.Add(aobj);
                        }
                    }
                }

            }
            else
            {
                //默认显示
                joborder_filter aobj1 = new joborder_filter();
                // This entry is built before the reload below, so its count comes from strPJ8881
                // exactly as the caller passed it.
                aobj1.count = int.Parse(strPJ8881);
                aobj1.favorite = true;
                aobj1.user = user.UserID;
                aobj1.id = -8881;
                aobj1.name = "我的最近浏览";
                aobj1.type = "joborder";
                results.Add(aobj1);
                // Same reload and insert as in the idlist branch; it runs after -8881 has been
                // added.
                if (strPJ8888 == "0" || strPJ8889 == "0")
                {
                    int iTime = 0;
                    strSql = "select isnull(F1,0) F1,isnull(F2,0) F2,isnull(F3,0) F3,isnull(F4,0) F4,isnull(F5,0) F5,isnull(F6,0) F6,isnull(F7,0) F7,isnull(F8,0) F8,isnull(F9,0) F9,isnull(F10,0) F10,isnull(F11,0) F11,isnull(F12,0) F12 from KeyProjectCount where A0188=" + user.UserID.ToString();
                    SqlDataReader rd = DataAccess.ExecuteReader(strSql);
                    while (rd.Read())
                    {
                        iTime = 1;
                        strPJ8888 = rd["F1"].ToString(); //进展中的项目
                        strPJ8887 = rd["F2"].ToString(); //成功的项目
                        strPJ8886 = rd["F3"].ToString(); //暂停的项目
                        strPJ8885 = rd["F4"].ToString(); //失败的项目
                        strPJ8889 = rd["F5"].ToString(); //所有的项目
                        strPJ8884 = rd["F9"].ToString(); //关注的项目
                        strPJ8881 = rd["F10"].ToString(); //最近浏览的项目
                        strPJ7881 = rd["F6"].ToString(); //最近1个月浏览的项目
                        strPJ7882 = rd["F7"].ToString(); //最近3个月浏览的项目
                        strPJ7883 = rd["F8"].ToString(); //最近1年浏览的项目
                        strPJ8883 = rd["F11"].ToString(); //我创建的项目
                        strPJ8885 = rd["F12"].ToString(); //失败的项目
                    }
                    rd.Close();
                    DataAccess.Close();
                    if (iTime == 0)
                    {
                        strSql = "insert into KeyProjectCount (A0188) values (" + user.UserID.ToString() + ")";
                        DataAccess.ExecuteNonQuery(strSql);
                    }
                }
                //进展中的项目

                aobj1 = new joborder_filter();
                // From here on, counts reflect any reload done just above.
                aobj1.count = int.Parse(strPJ8888);
                aobj1.favorite = true;
                aobj1.user = user.UserID;
                aobj1.id = -8888;
                aobj1.name = "我的项目[进展中]";
                aobj1.type = "joborder";
                results.Add(aobj1);

                // In the default set, the three entries under this flag follow the in-progress
                // entry directly.
                if (GlobalView.GetProjectStateMoreFlagParam() == "1")
                {
                    aobj1 = new joborder_filter();
                    aobj1.count = 0;
                    aobj1.favorite = true;
                    aobj1.id = -88881;
                    aobj1.name = "交付进行中";
                    aobj1.type = "joborder";
                    results.Add(aobj1);

                    aobj1 = new joborder_filter();
                    aobj1.count = 0;
                    aobj1.favorite = true;
                    aobj1.id = -88882;
                    aobj1.name = "已Offer待上岗";
                    aobj1.type = "joborder";
                    results.Add(aobj1);

                    aobj1 = new joborder_filter();
                    aobj1.count = 0;
                    aobj1.favorite = true;
                    aobj1.id = -88883;
                    aobj1.name = "上岗保证期中";
                    aobj1.type = "joborder";
                    results.Add(aobj1);
                }
                //我关注的项目

                aobj1 = new joborder_filter();
                aobj1.count = int.Parse(strPJ8884);
                aobj1.favorite = true;
                aobj1.id = -8884;
                aobj1.name = "我关注的项目";
                aobj1.type = "joborder";
                results.Add(aobj1);
                //成功的项目

                aobj1 = new joborder_filter();
                aobj1.count = int.Parse(strPJ8887);
                aobj1.favorite = true;
                aobj1.id = -8887;
                aobj1.name = "我的项目[成功]";
                aobj1.type = "joborder";
                results.Add(aobj1);
                //暂停的项目

                aobj1 = new joborder_filter();
                aobj1.count =int.Parse(strPJ8886); 
                aobj1.favorite = true;
                aobj1.id = -8886;
                aobj1.name = "我的项目[暂停]";
                aobj1.type = "joborder";
                results.Add(aobj1);
                //失败的项目
                aobj1 = new joborder_filter();
                aobj1.count = int.Parse(strPJ8885);
                aobj1.favorite = true;
                aobj1.id = -8885;
                aobj1.name = "我的项目[失败]";
                aobj1.type = "joborder";
                results.Add(aobj1);
                //我创建的项目

                aobj1 = new joborder_filter();
                // In the default set, the created-by-me entry comes after the failed entry, which
                // differs from the order an idlist might give.
                aobj1.count =int.Parse(strPJ8883); 
                aobj1.favorite = true;
                aobj1.user = user.UserID;
                aobj1.id = -8883;
                aobj1.name = "我创建的项目";
                aobj1.type = "joborder";
                results.Add(aobj1);
                //所有的项目

                aobj1 = new joborder_filter();
                aobj1.count = int.Parse(strPJ8889);
                aobj1.favorite = true;
                aobj1.id = -8889;
                aobj1.name = "所有的项目";
                aobj1.type = "joborder";
                results.Add(aobj1);
                // The default set adds the same flag-gated entries as the idlist branch, each with
                // count 0.
                if (GlobalView.GetShowNoRightProjectFlagParam() == "1")
                {
                    aobj1 = new joborder_filter();
                    aobj1.count = 0;
                    aobj1.favorite = true;
                    aobj1.id = -8880;
                    aobj1.name = "非我的项目[进展中]";
                    aobj1.type = "joborder";
                    results.Add(aobj1);
                }
                // These two entries come last among the fixed ones and only when the flag is "1".
                if (GlobalView.GetQueryFilterPTFlagParam() == "1")
                {
                    aobj1 = new joborder_filter();
                    aobj1.count = 0;
                    aobj1.favorite = true;
                    aobj1.id = -88801;
                    aobj1.name = "我的发单";
                    aobj1.type = "joborder";
                    results.Add(aobj1);

                    aobj1 = new joborder_filter();
                    aobj1.count = 0;
                    aobj1.favorite = true;
                    aobj1.id = -88802;
                    aobj1.name = "全部发单";
                    aobj1.type = "joborder";
                    results.Add(aobj1);
                }
            }

            // This selects the user's top-level saved filters (QType=3, ParentBM='ROOT') ordered
            // by colorder. CVCount, F18–F20 and their flag columns get isnull defaults; F1–F17 may
            // still be DBNull, which is why the checks below test for it.
            strSql = "select ID,QName,isnull(CVCount,0) CVCount,F1,F1C,F2,F2C,F3,F3C,F4,F4C,F5,F5C,F6,F6C,F7,F7C,F8,F8C,F9,F9C,F10,F10C,F11,F11C,F12,F12C,F13,F13C,F14,F14C,F15,F15C,F16,F16C,F17,F17C,isnull(F18,'') F18,isnull(F18C,0) F18C,isnull(F19,'') F19,isnull(F19C,0) F19C,isnull(F20,'') F20,isnull(F20C,0) F20C from QuickFilterMaster where QType=3 and QCreUser=" + user.UserID.ToString() + " and ParentBM='ROOT' order by colorder";
            {
                // Only the first table of the returned DataSet is read.
                DataView dstable = DataAccess.ExecuteWithQuery(strSql).Tables[0].DefaultView;

                foreach (DataRowView myrow in dstable)
                {
                    // Each saved row is built inside its own try, so any exception drops only that
                    // row. For example, if F7C and F8C are both "1", the second Add("user") throws
                    // ArgumentException and the row is left out of the results.
                    try
                    {
                        joborder_filter aobj = new joborder_filter();
                        // int.Parse here fails if the ID or CVCount text is not an integer, and
                        // the catch below then skips the row.
                        aobj.count = int.Parse(myrow["CVCount"].ToString());
                        // favorite false marks saved filters; every fixed entry above sets it to
                        // true.
                        aobj.favorite = false;
                        aobj.id = int.Parse(myrow["ID"].ToString());
                        aobj.name = myrow["QName"].ToString();
                        aobj.type = "joborder";
                        Dictionary<string, object> queryItem = aobj.QueryItem;
                        // A column becomes a query key only when its flag column is exactly "1"
                        // and its value is neither DBNull, null nor blank. F2 is never read.
                        if (myrow["F1C"].ToString() == "1" && !Convert.IsDBNull(myrow["F1"]) && myrow["F1"] != null && myrow["F1"].ToString().Trim() != "")
                        {
                            queryItem.Add("jobTitle__icontains", myrow["F1"].ToString());
                        }
                        if (myrow["F3C"].ToString() == "1" && !Convert.IsDBNull(myrow["F3"]) && myrow["F3"] != null && myrow["F3"].ToString().Trim() != "")
                        {
                            queryItem.Add("client__id__eq", myrow["F3"].ToString());
                        }
                        if (myrow["F4C"].ToString() == "1" && !Convert.IsDBNull(myrow["F4"]) && myrow["F4"] != null && myrow["F4"].ToString().Trim() != "")
                        {
                            queryItem.Add("tags", myrow["F4"].ToString());
                        }
                        if (myrow["F5C"].ToString() == "1" && !Convert.IsDBNull(myrow["F5"]) && myrow["F5"] != null && myrow["F5"].ToString().Trim() != "")
                        {
                            queryItem.Add("client__industry__id__eq", myrow["F5"].ToString());
                        }
                        if (myrow["F6C"].ToString() == "1" && !Convert.IsDBNull(myrow["F6"]) && myrow["F6"] != null && myrow["F6"].ToString().Trim() != "")
                        {
                            queryItem.Add("function_id", myrow["F6"].ToString());
                        }
                        if (myrow["F7C"].ToString() == "1" && !Convert.IsDBNull(myrow["F7"]) && myrow["F7"] != null && myrow["F7"].ToString().Trim() != "")
                        {
                            // F7, F8, F16 and F17 each write the shared keys user, user_text and
                            // roles, plus a key named by the role. Any two of them together in one
                            // row therefore collide on user.
                            queryItem.Add("user", myrow["F7"].ToString());
                            // user_text holds the name GetChineseA0101byA0188 returns for the
                            // stored id, next to the raw id under user.
                            queryItem.Add("user_text", GlobalView.GetChineseA0101byA0188(myrow["F7"].ToString()));
                            queryItem.Add("roles", "user_id");
                            queryItem.Add("user_id", myrow["F7"].ToString());
                        }
                        if (myrow["F8C"].ToString() == "1" && !Convert.IsDBNull(myrow["F8"]) && myrow["F8"] != null && myrow["F8"].ToString().Trim() != "")
                        {
                            queryItem.Add("user", myrow["F8"].ToString());
                            queryItem.Add("user_text", GlobalView.GetChineseA0101byA0188(myrow["F8"].ToString()));
                            queryItem.Add("roles", "bd_id");
                            queryItem.Add("bd_id", myrow["F8"].ToString());
                        }
                        if (myrow["F9C"].ToString() == "1" && !Convert.IsDBNull(myrow["F9"]) && myrow["F9"] != null && myrow["F9"].ToString().Trim() != "")
                        {
                            queryItem.Add("team_id", myrow["F9"].ToString());
                        }
                        if (myrow["F10C"].ToString() == "1" && !Convert.IsDBNull(myrow["F10"]) && myrow["F10"] != null && myrow["F10"].ToString().Trim() != "")
                        {
                            queryItem.Add("client__name__icontains", myrow["F10"].ToString());
                        }
                        if (myrow["F11C"].ToString() == "1" && !Convert.IsDBNull(myrow["F11"]) && myrow["F11"] != null && myrow["F11"].ToString().Trim() != "")
                        {
                            queryItem.Add("team_text", myrow["F11"].ToString());
                        }
                        if (myrow["F12C"].ToString() == "1" && !Convert.IsDBNull(myrow["F12"]) && myrow["F12"] != null && myrow["F12"].ToString().Trim() != "")
                        {
                            queryItem.Add("PResponse", myrow["F12"].ToString());
                        }
                        if (myrow["F13C"].ToString() == "1" && !Convert.IsDBNull(myrow["F13"]) && myrow["F13"] != null && myrow["F13"].ToString().Trim() != "")
                        {
                            queryItem.Add("function_name", myrow["F13"].ToString());
                        }
                        if (myrow["F14C"].ToString() == "1" && !Convert.IsDBNull(myrow["F14"]) && myrow["F14"] != null && myrow["F14"].ToString().Trim() != "")
                        {
                            queryItem.Add("client__industry_text", myrow["F14"].ToString());
                        }
                        if (myrow["F15C"].ToString() == "1" && !Convert.IsDBNull(myrow["F15"]) && myrow["F15"] != null && myrow["F15"].ToString().Trim() != "")
                        {
                            // The F15 value is stored under both status and jobStatus.
                            queryItem.Add("status", myrow["F15"].ToString());
                            queryItem.Add("jobStatus", myrow["F15"].ToString());
                        }
                        if (myrow["F16C"].ToString() == "1" && !Convert.IsDBNull(myrow["F16"]) && myrow["F16"] != null && myrow["F16"].ToString().Trim() != "")
                        {
                            queryItem.Add("user", myrow["F16"].ToString());
                            queryItem.Add("user_text", GlobalView.GetChineseA0101byA0188(myrow["F16"].ToString()));
                            queryItem.Add("roles", "main_consultant_id");
                            queryItem.Add("main_consultant_id", myrow["F16"].ToString());
                        }
                        if (myrow["F17C"].ToString() == "1" && !Convert.IsDBNull(myrow["F17"]) && myrow["F17"] != null && myrow["F17"].ToString().Trim() != "")
                        {
                            queryItem.Add("user", myrow["F17"].ToString());
                            queryItem.Add("user_text", GlobalView.GetChineseA0101byA0188(myrow["F17"].ToString()));
                            queryItem.Add("roles", "pcreater_id");
                            queryItem.Add("pcreater_id", myrow["F17"].ToString());
                        }
                        if (myrow["F18C"].ToString() == "1" && !Convert.IsDBNull(myrow["F18"]) && myrow["F18"] != null && myrow["F18"].ToString().Trim() != "")
                        {
                            // F18 holds comma-separated ids, and each id is turned into a name
                            // with GetGlobalCityMC. For "10,,20", the blank middle entry is
                            // skipped and str1 becomes the two names, each followed by a comma.
                            string str1 = "";
                            string strid = myrow["F18"].ToString();
                            string[] stridlist = strid.Split(',');
                            foreach (string tstr in stridlist)
                            {
                                if (tstr.Trim() != "")
                                {
                                    str1 = str1 + GlobalView.GetGlobalCityMC(tstr) + ",";
                                }
                            }
                            // The trailing comma is cut only when something was added; with only
                            // blank ids, location_text is stored as an empty string.
                            if (str1.Trim() != "")
                            {
                                str1 = str1.Substring(0, str1.Length - 1);
                            }
                            queryItem.Add("location_text", str1);
                            // The raw id list is kept under location next to the readable names
                            // under location_text.
                            queryItem.Add("location", myrow["F18"].ToString());
                        }
                        // F19 needs no null check because the query maps NULL to '' and an empty
                        // string splits into one blank entry that is skipped.
                        if (myrow["F19C"].ToString() == "1")
                        {
                            // F19 is read as '&'-separated key=value pairs whose keys are added as
                            // they are.
                            string[] strList = myrow["F19"].ToString().Split('&');
                            foreach (string tstr in strList)
                            {
                                // This inner try drops only the failing pair, for example one
                                // whose key is already present, and the row keeps all its other
                                // keys.
                                try
                                {
                                    if (tstr.Trim() != "")
                                    {
                                        // i > 0 requires at least one character before the first
                                        // '=', so "=x" and text without '=' are skipped.
                                        int i = tstr.IndexOf("=");
                                        if (i > 0)
                                        {
                                            // The value is everything after the first '=', so
                                            // "k=a=b" yields the key k with the value "a=b".
                                            string strValue = tstr.Substring(i + 1, tstr.Length - 1 - i);
                                            string strKey = tstr.Substring(0, i);

                                            if (strValue.Trim() != "" && strKey.Trim() != "")
                                            {
                                                // A single '+' is read as a space, so "x+y" becomes
                                                // "x y". A value containing "++" keeps every '+' as
                                                // it is.
                                                if (strValue.Trim().IndexOf("++") < 0)
                                                {
                                                    strValue = strValue.Replace("+", " ");
                                                }
                                                queryItem.Add(strKey, strValue);
                                            }
                                        }
                                    }
                                }
                                catch (Exception e)
                                {

                                }
                            }
                        }
                        // The row id is added last as an int. If an F19 pair already used this
                        // key, the Add throws and the whole row is dropped.
                        queryItem.Add("QuickFilterMasterID", int.Parse(myrow["ID"].ToString()));
                        results.Add(aobj);
                    }
                    catch (Exception e)
                    {

                    }
                }
                // The list is returned inside the object; the fixed entries come first, then the
                // saved filters in colorder.
                return results;
            }
        }
    }
}
