/*
 * Builds the list of candidate pipeline filters for the current user and returns it as an object,
 * while updating the caller's count strings through the ref parameters. It first reads a saved
 * filter order from KeyQueryFilterOrder. If one exists, it emits only the listed built-in filters
 * in that order; otherwise it emits every built-in filter in a fixed order. In both cases it may
 * first reload all counts from KeyPipelineCount, and it creates that user's count row when none
 * exists. The user's own quick filters from QuickFilterMaster are then appended after the built-in
 * ones, with their query items decoded from flagged columns and a packed field string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using SelsaRio.Core;
using LsDataAccess;
using System.Web;
using System.Web.UI.WebControls;
using Newtonsoft.Json.Linq;
using SelsaRio.Entity;
using System.Data.SqlClient;
using System.Web.SessionState;
using ThoughtWorks.QRCode.Codec;
using System.Data.OleDb;
using Newtonsoft.Json;
using Tesseract;
using SelsaRio.Entity.Basic;
using BelteRix;
using System.Collections.Concurrent;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 过滤器处理逻辑类
    /// </summary>
    public partial class FilterLogic : BaseLogic
    {
        /// <summary>
        /// 取得入选人过滤器信息
        /// </summary>
        /// <param name="strPJ8888">所有人选[进展中]</param>
        /// <returns></returns>
        public object GetPipelineQueryFilter(ref string strPJ8883,ref string strPJ8884,ref string strPJ8885,ref string strPJ8886
            ,ref string strPJ8887,ref string strPJ8888,ref string strPJ8889,ref string strPJ88891
            ,ref string strPJ88892,ref string strPJ88867,ref string strPJ88852,ref string strPJ88826)
        {
            // Built-in filters are added first and custom quick filters after them, so this list's
            // order is the order the caller receives.
            List<joborder_filter> listFilter = new List<joborder_filter>();

            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string strSql = "";
            // ExecuteScalar returns only the first column of the first row, so a single
            // comma-separated id string per user is expected here.
            strSql = "select idlist from KeyQueryFilterOrder where type='pipeline' and A0188=" + user.UserID.ToString();
            object objID = da.ExecuteScalar(strSql);
            // DBNull covers a row whose idlist is SQL NULL, and null covers no row at all. Both,
            // and an empty string, fall through to the full default list in the else branch.
            if (!Convert.IsDBNull(objID) && objID != null && objID.ToString() != "")
            {
                // Counts are reloaded only when the caller passes exactly "0" for the
                // all-in-progress count or the onboard count. Otherwise the caller's strings are
                // used as they are, and no database read is made for counts.
                if (strPJ8888 == "0" || strPJ8889 == "0")
                {
                    int yn = 0;
                    // Each column is wrapped in isnull(...,0), so a NULL column reads back as "0"
                    // rather than an empty string, and the Int32.Parse calls below do not fail on
                    // it.
                    strSql = "select isnull(F1,0) F1,isnull(F2,0) F2,isnull(F3,0) F3,isnull(F4,0) F4,isnull(F47,0) F47,isnull(F5,0) F5,isnull(F6,0) F6,isnull(F7,0) F7,isnull(F71,0) F71,isnull(F72,0) F72,isnull(F8,0) F8,isnull(F9,0) F9,isnull(F10,0) F10 " +
                             "from KeyPipelineCount where A0188=" + user.UserID.ToString();
                    SqlDataReader sdr = da.ExecuteReader(strSql);
                    // If several rows exist for the user, each Read overwrites the ref strings, so
                    // the last row's values win. yn records that at least one row was seen.
                    while (sdr.Read())
                    {
                        yn = 1;
                        strPJ8883 = sdr["F1"].ToString();
                        strPJ8884 = sdr["F2"].ToString();
                        strPJ8885 = sdr["F3"].ToString();
                        strPJ8886 = sdr["F4"].ToString();
                        strPJ88867 = sdr["F47"].ToString();
                        strPJ8887 = sdr["F5"].ToString();
                        strPJ8888 = sdr["F6"].ToString();
                        strPJ8889 = sdr["F7"].ToString();
                        strPJ88891 = sdr["F71"].ToString();
                        strPJ88892 = sdr["F72"].ToString();
                        strPJ88852 = sdr["F9"].ToString();
                        strPJ88826 = sdr["F10"].ToString();
                    }
                    sdr.Close();
                    da.Close();

                    // With no count row, a row holding only the user key is inserted for later
                    // calls. The counts keep the values the caller passed in.
                    if (yn == 0)
                    {
                        strSql = "insert into KeyPipelineCount (A0188) values (" + user.UserID.ToString() + ")";
                        da.ExecuteNonQuery(strSql);
                    }
                }

                string strID = objID.ToString();
                // Output follows the stored id order. For example, "-8887,-8883" yields -8887
                // before -8883. An id that matches no case below adds nothing, and a repeated id
                // adds its filter again.
                foreach (string sID in strID.Split(','))
                {
                    // break, not continue: the first blank entry ends the whole loop. For example,
                    // "-8883,,-8887" yields only -8883, and a trailing comma just ends the list.
                    if (sID.Trim() == "")
                        break;
                    // Each comparison trims the entry, so a saved list written as "-8883, -8887"
                    // still matches.
                    if (sID.Trim() == "-8883")
                    {
                        joborder_filter a = new joborder_filter();
                        // Int32.Parse throws on a non-numeric count string. Nothing in this part
                        // catches it, so it leaves the method.
                        a.count = Int32.Parse(strPJ8883);
                        a.favorite = true;
                        a.id = -8883;
                        a.name = "我的未推荐";
                        a.QueryItem.Add("cStatus", "Shortlist");
                        a.QueryItem.Add("jobStatus__eq", "Live");
                        a.type = "pipeline";
                        listFilter.Add(a);
                    }
                    // The -88826 filter is emitted only when this global flag is "1"; otherwise
                    // that id is skipped even if it is saved. The flag is fetched again for every
                    // id in the list.
                    if (GlobalView.GetPMShowFlagParam() == "1")
                    {
                        if (sID.Trim() == "-88826")
                        {
                            joborder_filter p = new joborder_filter();
                            p.count = Int32.Parse(strPJ88826);
                            p.favorite = true;
                            p.id = -88826;
                            p.name = "我的推荐对接人";
                            p.QueryItem.Add("cStatus", "CVPM");
                            p.QueryItem.Add("jobStatus__eq", "Live");
                            p.type = "pipeline";
                            listFilter.Add(p);
                        }
                    }
                    if (sID.Trim() == "-8887")
                    {
                        joborder_filter b = new joborder_filter();
                        b.count = Int32.Parse(strPJ8887);
                        b.favorite = true;
                        b.id = -8887;
                        b.name = "我的推荐客户";
                        b.QueryItem.Add("cStatus", "CVSent");
                        b.QueryItem.Add("jobStatus__eq", "Live");
                        b.type = "pipeline";
                        listFilter.Add(b);
                    }
                    if (sID.Trim() == "-8886")
                    {
                        joborder_filter c = new joborder_filter();
                        c.count = Int32.Parse(strPJ8886);
                        c.favorite = true;
                        c.id = -8886;
                        c.name = "我的面试";
                        c.QueryItem.Add("cStatus", "ClientInterview");
                        c.QueryItem.Add("jobStatus__eq", "Live");
                        c.type = "pipeline";
                        listFilter.Add(c);
                    }
                    if (sID.Trim() == "-88867")
                    {
                        joborder_filter c1 = new joborder_filter();
                        c1.count = Int32.Parse(strPJ88867);
                        c1.favorite = true;
                        c1.id = -88867;
                        c1.name = "我的终试";
                        c1.QueryItem.Add("cStatus", "FinalInterview");
                        c1.QueryItem.Add("jobStatus__eq", "Live");
                        c1.type = "pipeline";
                        listFilter.Add(c1);
                    }
                    if (sID.Trim() == "-8885")
                    {
                        joborder_filter d = new joborder_filter();
                        d.count = Int32.Parse(strPJ8885);
                        d.favorite = true;
                        d.id = -8885;
                        d.name = "我的Offer";
                        // From this Offer filter onward, through the onboard-related filters,
                        // jobStatus__eq is "All" rather than "Live". These stages are not limited
                        // to live jobs. The reject and all-in-progress filters go back to "Live".
                        d.QueryItem.Add("jobStatus__eq", "All");
                        d.QueryItem.Add("cStatus", "OfferSign");
                        d.type = "pipeline";
                        listFilter.Add(d);
                    } if (sID.Trim() == "-88852")
                    {
                        joborder_filter d1 = new joborder_filter();
                        d1.count = Int32.Parse(strPJ88852);
                        d1.favorite = true;
                        d1.id = -88852;
                        d1.name = "我的逾期未入职";
                        d1.QueryItem.Add("jobStatus__eq", "All");
                        d1.QueryItem.Add("cStatus", "OverTime");
                        d1.type = "pipeline";
                        listFilter.Add(d1);
                    }
                    if (sID.Trim() == "-8889")
                    {
                        joborder_filter e = new joborder_filter();
                        e.count = Int32.Parse(strPJ8889);
                        e.favorite = true;
                        e.id = -8889;
                        e.name = "我的入职";
                        e.QueryItem.Add("cStatus", "Onboard");
                        e.QueryItem.Add("jobStatus__eq", "All");
                        e.type = "pipeline";
                        listFilter.Add(e);
                    }
                    if (sID.Trim() == "-88891")
                    {
                        joborder_filter et = new joborder_filter();
                        et.count = Int32.Parse(strPJ88891);
                        et.favorite = true;
                        et.id = -88891;
                        et.name = "我的过保证期";
                        et.QueryItem.Add("cStatus", "Onboard1");
                        et.QueryItem.Add("jobStatus__eq", "All");
                        et.type = "pipeline";
                        listFilter.Add(et);
                    }
                    if (sID.Trim() == "-88892")
                    {
                        joborder_filter en = new joborder_filter();
                        en.count = Int32.Parse(strPJ88892);
                        en.favorite = true;
                        en.id = -88892;
                        en.name = "我的没过保证期";
                        en.QueryItem.Add("cStatus", "Onboard2");
                        en.QueryItem.Add("jobStatus__eq", "All");
                        en.type = "pipeline";
                        listFilter.Add(en);
                    }
                    if (sID.Trim() == "-8884")
                    {
                        joborder_filter f = new joborder_filter();
                        f.count = Int32.Parse(strPJ8884);
                        f.favorite = true;
                        f.id = -8884;
                        f.name = "我的淘汰";
                        f.QueryItem.Add("cStatus", "Reject");
                        f.QueryItem.Add("jobStatus__eq", "Live");
                        f.type = "pipeline";
                        listFilter.Add(f);
                    }
                    if (sID.Trim() == "-8888")
                    {
                        joborder_filter g = new joborder_filter();
                        g.favorite = true;
                        g.count = Int32.Parse(strPJ8888);
                        // Only the all-in-progress filter records the user id on the filter
                        // object. The others carry no user.
                        g.user = user.UserID;
                        g.id = -8888;
                        g.name = "所有人选[进展中]";
                        g.type = "pipeline";
                        g.QueryItem.Add("cStatus", "allStatus");
                        g.QueryItem.Add("jobStatus__eq", "Live");
                        listFilter.Add(g);
                    }
                }
            }
            else
            {
                // The default list is built without a saved order. Its fixed order is the one the
                // code below adds in, with -88826 and -88868 present only when their flags are
                // "1".
                joborder_filter a = new joborder_filter();
                a.count = Int32.Parse(strPJ8883);
                a.favorite = true;
                a.id = -8883;
                a.name = "我的未推荐";
                a.QueryItem.Add("cStatus", "Shortlist");
                a.QueryItem.Add("jobStatus__eq", "Live");
                a.type = "pipeline";
                listFilter.Add(a);

                // This is the same conditional count reload as the saved-order branch. It has to
                // run before any count below except the first one is parsed. The -8883 filter
                // above is built from strPJ8883 before this reload, so its count is set again
                // after it.
                if (strPJ8888=="0" || strPJ8889=="0")
                {
                    int yn = 0;
                    strSql = "select isnull(F1,0) F1,isnull(F2,0) F2,isnull(F3,0) F3,isnull(F4,0) F4,isnull(F47,0) F47,isnull(F5,0) F5,isnull(F6,0) F6,isnull(F7,0) F7,isnull(F71,0) F71,isnull(F72,0) F72,isnull(F8,0) F8,isnull(F9,0) F9,isnull(F10,0) F10 " +
                             "from KeyPipelineCount where A0188=" + user.UserID.ToString();
                    SqlDataReader sdr = da.ExecuteReader(strSql);
                    while (sdr.Read())
                    {
                        yn = 1;
                        strPJ8883 = sdr["F1"].ToString();
                        strPJ8884 = sdr["F2"].ToString();
                        strPJ8885 = sdr["F3"].ToString();
                        strPJ8886 = sdr["F4"].ToString();
                        strPJ88867 = sdr["F47"].ToString();
                        strPJ8887 = sdr["F5"].ToString();
                        strPJ8888 = sdr["F6"].ToString();
                        strPJ8889 = sdr["F7"].ToString();
                        strPJ88891 = sdr["F71"].ToString();
                        strPJ88892 = sdr["F72"].ToString();
                        strPJ88852 = sdr["F9"].ToString();
                        strPJ88826 = sdr["F10"].ToString();
                    }
                    sdr.Close();
                    da.Close();

                    if (yn == 0)
                    {
                        strSql = "insert into KeyPipelineCount (A0188) values (" + user.UserID.ToString() + ")";
                        da.ExecuteNonQuery(strSql);
                    }
                }
                a.count = Int32.Parse(strPJ8883);
                // The same PM flag as in the saved-order branch gates this filter. Its count is
                // parsed after the reload above, so it sees fresh values.
                if (GlobalView.GetPMShowFlagParam() == "1")
                {
                    joborder_filter x = new joborder_filter();
                    x.count = Int32.Parse(strPJ88826);
                    x.favorite = true;
                    x.id = -88826;
                    x.name = "我的推荐对接人";
                    x.QueryItem.Add("cStatus", "CVPM");
                    x.QueryItem.Add("jobStatus__eq", "Live");
                    x.type = "pipeline";
                    listFilter.Add(x);
                }
                a = new joborder_filter();
                a.count = Int32.Parse(strPJ8887);
                a.favorite = true;
                a.id = -8887;
                a.name = "我的推荐客户";
                a.QueryItem.Add("cStatus", "CVSent");
                a.QueryItem.Add("jobStatus__eq", "Live");
                a.type = "pipeline";
                listFilter.Add(a);

                a = new joborder_filter();
                a.count = Int32.Parse(strPJ8886);
                a.favorite = true;
                a.id = -8886;
                a.name = "我的面试";
                a.QueryItem.Add("cStatus", "ClientInterview");
                a.QueryItem.Add("jobStatus__eq", "Live");
                a.type = "pipeline";
                listFilter.Add(a);

                a = new joborder_filter();
                a.count = Int32.Parse(strPJ88867);
                a.favorite = true;
                a.id = -88867;
                a.name = "我的终试";
                a.QueryItem.Add("cStatus", "FinalInterview");
                a.QueryItem.Add("jobStatus__eq", "Live");
                a.type = "pipeline";
                listFilter.Add(a);
                // The Offer-talk filter (-88868) exists only in this default list, and its count
                // is always 0. The saved-order branch has no case for -88868, so that id is
                // skipped there.
                if (GlobalView.GetOfferTalkFlagParam() == "1")
                {
                    a = new joborder_filter();
                    a.count = 0;
                    a.favorite = true;
                    a.id = -88868;
                    a.name = "我的Offer谈判";
                    a.QueryItem.Add("cStatus", "OfferTalk");
                    a.QueryItem.Add("jobStatus__eq", "Live");
                    a.type = "pipeline";
                    listFilter.Add(a);
                }
                a = new joborder_filter();
                a.count = Int32.Parse(strPJ8885);
                a.favorite = true;
                a.id = -8885;
                a.name = "我的Offer";
                a.QueryItem.Add("jobStatus__eq", "All");
                a.QueryItem.Add("cStatus", "OfferSign");
                a.type = "pipeline";
                listFilter.Add(a);

                a = new joborder_filter();
                a.count = Int32.Parse(strPJ88852);
                a.favorite = true;
                a.id = -88852;
                a.name = "我的逾期未入职";
                a.QueryItem.Add("jobStatus__eq", "All");
                a.QueryItem.Add("cStatus", "OverTime");
                a.type = "pipeline";
                listFilter.Add(a);

                a = new joborder_filter();
                a.count = Int32.Parse(strPJ8889);
                a.favorite = true;
                a.id = -8889;
                a.name = "我的入职";
                a.QueryItem.Add("cStatus", "Onboard");
                a.QueryItem.Add("jobStatus__eq", "All");
                a.type = "pipeline";
                listFilter.Add(a);

                a = new joborder_filter();
                a.count = Int32.Parse(strPJ88891);
                a.favorite = true;
                a.id = -88891;
                a.name = "我的过保证期";
                a.QueryItem.Add("cStatus", "Onboard1");
                a.QueryItem.Add("jobStatus__eq", "All");
                a.type = "pipeline";
                listFilter.Add(a);

                a = new joborder_filter();
                a.count = Int32.Parse(strPJ88892);
                a.favorite = true;
                a.id = -88892;
                a.name = "我的没过保证期";
                a.QueryItem.Add("cStatus", "Onboard2");
                a.QueryItem.Add("jobStatus__eq", "All");
                a.type = "pipeline";
                listFilter.Add(a);

                a = new joborder_filter();
                a.count = Int32.Parse(strPJ8884);
                a.favorite = true;
                a.id = -8884;
                a.name = "我的淘汰";
                a.QueryItem.Add("cStatus", "Reject");
                a.QueryItem.Add("jobStatus__eq", "Live");
                a.type = "pipeline";
                listFilter.Add(a);

                // The all-in-progress filter is always last among the built-in defaults, just
                // before any custom filters.
                a = new joborder_filter();
                a.favorite = true;
                a.count = Int32.Parse(strPJ8888);
                a.user = user.UserID;
                a.id = -8888;
                a.name = "所有人选[进展中]";
                a.type = "pipeline";
                a.QueryItem.Add("cStatus", "allStatus");
                a.QueryItem.Add("jobStatus__eq", "Live");
                listFilter.Add(a);
            }
            // Reads the user's top-level quick filters (ParentBM 'ROOT') of QType 33 in colorder
            // order. CVCount and F18–F20 with their flags are wrapped in isnull, while F1–F17 and
            // their flags can arrive as DBNull.
            strSql = "select ID,QName,isnull(CVCount,0) CVCount,F1,F1C,F2,F2C,F3,F3C,F4,F4C,F5,F5C,F6,F6C,F7,F7C,F8,F8C,F9,F9C,F10,F10C,F11,F11C,F12,F12C,F13,F13C,F14,F14C,F15,F15C,F16,F16C,F17,F17C,isnull(F18,'') F18,isnull(F18C,0) F18C,isnull(F19,'') F19,isnull(F19C,0) F19C,isnull(F20,'') F20,isnull(F20C,0) F20C from QuickFilterMaster where QType=33"
                    + " and QCreUser=" + user.UserID.ToString() + " and ParentBM='ROOT' order by colorder";
            // The whole result is loaded into a DataView first, so the rows are iterated from
            // memory rather than through an open reader.
            DataView dvU = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;
            foreach (DataRowView dr in dvU)
            {
                // Any exception while building one row, such as a non-numeric ID, drops that row
                // alone. The remaining rows are still added.
                try
                {
                    joborder_filter a = new joborder_filter();
                    // Custom filters take their count from the stored CVCount, with NULL read as
                    // 0. They are marked non-favorite, which sets them apart from the built-in
                    // entries.
                    a.count = Int32.Parse(dr["CVCount"].ToString());
                    a.favorite = false;
                    a.id = Int32.Parse(dr["ID"].ToString());
                    a.name = dr["QName"].ToString();
                    a.type = "pipeline";
                    // Pattern for F1–F12: a value is added only when its companion flag column
                    // reads "1" and the value is not DBNull and not blank. For example, F3C = 1
                    // and F3 = "abc" gives client__name__icontains = "abc", while F3C = 0 ignores
                    // F3 entirely.
                    if (dr["F1C"].ToString() == "1" && !Convert.IsDBNull(dr["F1"]) && dr["F1"] != null && dr["F1"].ToString().Trim() != "")
                        a.QueryItem.Add("jobStatus__eq", dr["F1"].ToString());
                    if (dr["F2C"].ToString() == "1" && !Convert.IsDBNull(dr["F2"]) && dr["F2"] != null && dr["F2"].ToString().Trim() != "")
                        a.QueryItem.Add("cStatus", dr["F2"].ToString());
                    if (dr["F3C"].ToString() == "1" && !Convert.IsDBNull(dr["F3"]) && dr["F3"] != null && dr["F3"].ToString().Trim() != "")
                        a.QueryItem.Add("client__name__icontains", dr["F3"].ToString());
                    if (dr["F4C"].ToString() == "1" && !Convert.IsDBNull(dr["F4"]) && dr["F4"] != null && dr["F4"].ToString().Trim() != "")
                        a.QueryItem.Add("tags", dr["F4"].ToString());
                    if (dr["F5C"].ToString() == "1" && !Convert.IsDBNull(dr["F5"]) && dr["F5"] != null && dr["F5"].ToString().Trim() != "")
                        a.QueryItem.Add("client__industry__id__eq", dr["F5"].ToString());
                    if (dr["F6C"].ToString() == "1" && !Convert.IsDBNull(dr["F6"]) && dr["F6"] != null && dr["F6"].ToString().Trim() != "")
                        a.QueryItem.Add("client__industry_text", dr["F6"].ToString());
                    if (dr["F7C"].ToString() == "1" && !Convert.IsDBNull(dr["F7"]) && dr["F7"] != null && dr["F7"].ToString().Trim() != "")
                        a.QueryItem.Add("function_id", dr["F7"].ToString());
                    if (dr["F8C"].ToString() == "1" && !Convert.IsDBNull(dr["F8"]) && dr["F8"] != null && dr["F8"].ToString().Trim() != "")
                        a.QueryItem.Add("function_name", dr["F8"].ToString());
                    if (dr["F9C"].ToString() == "1" && !Convert.IsDBNull(dr["F9"]) && dr["F9"] != null && dr["F9"].ToString().Trim() != "")
                        a.QueryItem.Add("jobTitle__icontains", dr["F9"].ToString());
                    // This check differs from the others by testing IsNullOrEmpty on the string
                    // form. DBNull.ToString() is empty, so a NULL F10 is still skipped, the same
                    // as with the IsDBNull test.
                    if (dr["F10C"].ToString() == "1" && !String.IsNullOrEmpty(dr["F10"].ToString()) && dr["F10"] != null && dr["F10"].ToString().Trim() != "")
                        a.QueryItem.Add("PResponse", dr["F10"].ToString());
                    if (dr["F11C"].ToString() == "1" && !Convert.IsDBNull(dr["F11"]) && dr["F11"] != null && dr["F11"].ToString().Trim() != "")
                        a.QueryItem.Add("team_id", dr["F11"].ToString());
                    if (dr["F12C"].ToString() == "1" && !Convert.IsDBNull(dr["F12"]) && dr["F12"] != null && dr["F12"].ToString().Trim() != "")
                        a.QueryItem.Add("team_text", dr["F12"].ToString());
                    // F19 is read only when F19C is "1". F19 holds '&'-separated field=value pairs
                    // that become extra query items. The isnull in the query makes a NULL F19 an
                    // empty string, which yields no pairs.
                    if (dr["F19C"].ToString() == "1")
                    {
                        string sdb = dr["F19"].ToString();
                        foreach (string sdbC in sdb.Split('&'))
                        {
                            // Each pair has its own try, so one failing pair, for example an Add
                            // that is rejected for a key already present, is skipped without
                            // losing the row or the other pairs.
                            try
                            {
                                if (sdbC.Trim() != "")
                                {
                                    // The split is at the first '=' only, so "a=b=c" gives field
                                    // "a" and value "b=c". A pair with no '=' (-1) or a leading
                                    // '=' (0) is skipped.
                                    int intlen = sdbC.IndexOf("=");
                                    if (intlen > 0)
                                    {
                                        // The value runs from just after the '=' to the end of the
                                        // pair. For "city=X+Y", intlen is 4, so Substring(5, 8 - 1
                                        // - 4 = 3) yields "X+Y".
                                        string strData = sdbC.Substring(intlen + 1, sdbC.Length - 1 - intlen);
                                        string strField = sdbC.Substring(0, intlen);
                                        if (strData.Trim() != "" && strField.Trim() != "")
                                        {
                                            // '+' is turned into a space unless the trimmed value
                                            // contains "++". For example, "X+Y" becomes "X Y",
                                            // while "C++" and "a++b+c" are kept unchanged.
                                            if (strData.Trim().IndexOf("++") < 0)
                                            {
                                                strData = strData.Replace("+", " ");
                                            }
                                            // The field name is used exactly as stored, untrimmed.
                                            // Only emptiness was checked above, so " tags" and
                                            // "tags" become different keys.
                                            a.QueryItem.Add(strField, strData);
                                        }
                                    }
                                }
                            }
                            catch (Exception) { }
                        }
                    }
                    // The row id is added last as an int, not a string, after all other items. If
                    // this Add or the earlier parse throws, the outer catch drops the whole
                    // filter.
                    a.QueryItem.Add("QuickFilterMasterID", Int32.Parse(dr["ID"].ToString()));
                    listFilter.Add(a);
                }
                catch (Exception) { }
            }

            // The list goes back as a plain object. The ref count strings now hold any values
            // reloaded above, so a caller that keeps them and passes them back skips the reload
            // unless either gating count is "0" again.
            return listFilter;
        }

    }
}
