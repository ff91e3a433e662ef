/*
 * Builds the list of candidate filters for the current user. It starts with built-in favourite
 * filters, each with a negative ID and a per-user count, and then adds the user's saved root-level
 * quick searches. When the caller passes "0" as strCV8889, the counts are first loaded from
 * KeyCVCount8889 into the ref parameters, so the caller also gets them back; if the user has no
 * row, a zero row is created. The built-in entries follow the user's saved order in
 * KeyQueryFilterOrder when one exists, and otherwise a fixed default order shaped by GlobalView
 * flags and a user right. Each saved quick search becomes a filter whose QueryItem holds only the
 * criteria whose flag column is "1".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using SelsaRio.Core;
using LsDataAccess;
using System.Web;
using System.Security.Cryptography;
using SelsaRio.Logic;
using log4net;
using System.Linq.Expressions;
using System.Data;
using System.Data.SqlClient;
using MailBee.Mime;
using System.Media;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 1.1.筛选分类（candidate）
    /// </summary>
    public partial class FilterLogic:BaseLogic
    {
        /// <summary>
        /// Returns a List&lt;basic_filter&gt; typed as object. The twelve ref strings carry the
        /// counts for the built-in filters, and each one that is used goes through int.Parse.
        /// Unless the counts are reloaded from the database (strCV8889 == "0"), the caller must
        /// supply integer text; otherwise a FormatException leaves the method, because no try
        /// covers the built-in part.
        /// </summary>
        public object GetCandidateQueryFilter(ref string strCV8888,
            ref string strCV8889,
            ref string strCVContactCount,
            ref string strCVColdCallCount,
            ref string strCV8885,
            ref string strCV8811,
            ref string strCV8884,
            ref string strCV8812,
            ref string strCV8813,
            ref string strCV88881,
            ref string strCV8814,
            ref string strCV8815
            )
        {
            // The order of additions is the order the caller sees: built-in favourites first, then
            // saved quick searches.
            List<basic_filter> list = new List<basic_filter>();

            // One data access object is reused for the count read, the insert, the order lookup
            // and the quick search query.
            TDataAccess da = new LsDataAccess.TDataAccess();

            string strSQL = "";

            //我的人才统计
            int intReCordCount = 0;

            // "0" in strCV8889 is the signal to reload every count from the database. Any other
            // value means all twelve strings are used exactly as the caller passed them.
            if (strCV8889 == "0")
            {
                intReCordCount = 0;

                // Every column is wrapped in isnull(...,0), so an existing row never yields empty
                // text and the later int.Parse calls succeed on reloaded values. The F11, F12, F13
                // and F14 columns feed strCV8811, strCV8884, strCV8814 and strCV8815, not ref
                // strings of matching names.
                strSQL = "select isnull(CV8885,0) CV8885,isnull(CV8888,0) CV8888,isnull(CVCount,0) CVCount,isnull(contactCount,0) contactCount,isnull(coldcallCount,0) coldcallCount,isnull(F11,0) F11,isnull(F12,0) F12,isnull(CV8812,0) CV8812,isnull(CV8813,0) CV8813,isnull(CV88881,0) CV88881,isnull(F13,0) F13,isnull(F14,0) F14 from KeyCVCount8889 where A0188=" + user.UserID.ToString();

                SqlDataReader dr = da.ExecuteReader(strSQL);

                // If several rows matched, the last one read would win, because every pass
                // overwrites all twelve ref values.
                while (dr.Read())
                {
                    // Records that a row existed, which suppresses the insert below.
                    intReCordCount = 1;

                    // CVCount replaces the "0" that triggered the reload, so the caller gets the
                    // real value back.
                    strCV8889 = dr["CVCount"].ToString();
                    strCVContactCount = dr["contactCount"].ToString();
                    strCVColdCallCount = dr["coldcallCount"].ToString();
                    strCV8888 = dr["CV8888"].ToString();
                    strCV8885 = dr["CV8885"].ToString();
                    strCV8811 = dr["F11"].ToString();
                    strCV8884 = dr["F12"].ToString();
                    strCV8812 = dr["CV8812"].ToString();
                    strCV8813 = dr["CV8813"].ToString();
                    strCV88881 = dr["CV88881"].ToString();
                    strCV8814 = dr["F13"].ToString();
                    strCV8815 = dr["F14"].ToString();
                }

                // The reader is closed before the same data access object runs its next command.
                dr.Close();

                da.Close();

                // First visit for this user: a row with CVCount 0 is created so the next call
                // finds it. In this case the ref strings keep the caller's values, so strCV8889
                // stays "0" and the other counts must already be integer text.
                if (intReCordCount == 0)
                {
                    strSQL = "insert into KeyCVCount8889 (A0188,CVCount) values (" + user.UserID.ToString() + ",0)";

                    da.ExecuteNonQuery(strSQL);
                }
            }

            //先做快速查找字段成用的字段
            strSQL = "select idlist from KeyQueryFilterOrder where type='candidate' and A0188=" + user.UserID.ToString();

            // The saved order is a comma-separated list of built-in IDs stored per user under type
            // 'candidate', for example "-8885,-8811,-8889".
            object obj = da.ExecuteScalar(strSQL);

            // This instance is used as is only by the first default-order entry. Every other entry
            // gets a fresh basic_filter, so items already in the list are never changed
            // afterwards.
            basic_filter item = new basic_filter();

            // The saved order is used only when the scalar is not null, not DBNull and not empty
            // text. A user with no saved order falls through to the fixed default order below.
            if (!Convert.IsDBNull(obj) && obj != null && obj.ToString() != "")
            {
                string strList = obj.ToString();

                // Each ID is compared with every known built-in ID. Unknown IDs add nothing, and a
                // repeated ID adds the same filter twice. With "-8885,-8811" the list starts with
                // -8885 and then -8811.
                foreach (string id in strList.Split(','))
                {
                    // A blank entry ends the whole loop, not just that entry. With "-8885,,-8811"
                    // only -8885 is added, while a trailing comma does no harm because nothing
                    // follows it.
                    if (id.Trim() == "")
                    {
                        break;
                    }

                    // Entries from the saved order are all favourites of type "candidate", like
                    // the default ones. Each takes its count from the matching ref string.
                    if (id.Trim() == "-8811")
                    {
                        item = new basic_filter();

                        item.count = int.Parse(strCV8811);
                        item.favorite = true;
                        item.id = -8811;
                        item.name = "我的备注人才";
                        item.type = "candidate";

                        list.Add(item);
                    }

                    if (id.Trim() == "-8884")
                    {
                        item = new basic_filter();

                        item.count = int.Parse(strCV8884);
                        item.favorite = true;
                        item.id = -8884;
                        item.name = "我关注的人才";
                        item.type = "candidate";

                        list.Add(item);
                    }

                    if (id.Trim() == "-8885")
                    {
                        item = new basic_filter();

                        item.count = int.Parse(strCV8885);
                        item.favorite = true;
                        item.id = -8885;
                        item.name = "我的最近浏览";
                        item.type = "candidate";

                        list.Add(item);
                    }

                    if (id.Trim() == "-8888")
                    {
                        item = new basic_filter();

                        item.count = int.Parse(strCV8888);
                        item.favorite = true;
                        item.id = -8888;
                        item.name = "我入库的人才";
                        item.type = "candidate";

                        list.Add(item);
                    }

                    if (id.Trim() == "-8812")
                    {
                        item = new basic_filter();

                        item.count = int.Parse(strCV8812);
                        item.favorite = true;
                        item.id = -8812;
                        item.name = "我的正在推荐";
                        item.type = "candidate";

                        list.Add(item);
                    }

                    if (id.Trim() == "-8813")
                    {
                        item = new basic_filter();

                        item.count = int.Parse(strCV8813);
                        item.favorite = true;
                        item.id = -8813;
                        item.name = "我的正在客面";
                        item.type = "candidate";

                        list.Add(item);
                    }

                    // -8814 and -8815 are offered only when GetRCOfferOnboardFlagParam returns
                    // "1". With any other value these IDs are skipped even if they are in the
                    // saved order.
                    if (GlobalView.GetRCOfferOnboardFlagParam() == "1")
                    {
                        if (id.Trim() == "-8814")
                        {
                            item = new basic_filter();

                            item.count = int.Parse(strCV8814);
                            item.favorite = true;
                            item.id = -8814;
                            item.name = "我的正在Offer";
                            item.type = "candidate";

                            list.Add(item);
                        }

                        if (id.Trim() == "-8815")
                        {
                            item = new basic_filter();

                            item.count = int.Parse(strCV8815);
                            item.favorite = true;
                            item.id = -8815;
                            item.name = "我的正在保证期";
                            item.type = "candidate";

                            list.Add(item);
                        }
                    }

                    if (id.Trim() == "-8887")
                    {
                        item = new basic_filter();

                        // -8887 takes its count from strCVContactCount, which the reload fills
                        // from the contactCount column.
                        item.count = int.Parse(strCVContactCount);
                        item.favorite = true;
                        item.id = -8887;
                        item.name = "最近两个月看机会";
                        item.type = "candidate";

                        list.Add(item);
                    }

                    if (id.Trim() == "-8889")
                    {
                        // When the all-candidate flag is "1", -8889 also needs right "11050286"
                        // for the user. With any other flag value it is always shown.
                        if (GlobalView.GetAllCandidateShowFlagParam() == "1")
                        {
                            if (TWebUser.HaveRight("11050286", user.UserID))
                            {
                                item = new basic_filter();

                                item.count = int.Parse(strCV8889);
                                item.favorite = true;
                                item.id = -8889;
                                item.name = "所有人才";
                                item.type = "candidate";

                                list.Add(item);
                            }
                        }
                        else
                        {
                            item = new basic_filter();

                            item.count = int.Parse(strCV8889);
                            item.favorite = true;
                            item.id = -8889;
                            item.name = "所有人才";
                            item.type = "candidate";

                            list.Add(item);
                        }
                    }

                    if (id.Trim() == "-88881")
                    {
                        // -88881 is added only while GetInvalidCVFlagParam returns "1"; otherwise
                        // a saved -88881 is ignored.
                        if (GlobalView.GetInvalidCVFlagParam() == "1")
                        {
                            item = new basic_filter();

                            item.count = int.Parse(strCV88881);
                            item.favorite = true;
                            item.id = -88881;
                            item.name = "我的无效人才";
                            item.type = "candidate";

                            list.Add(item);
                        }
                    }
                }
            }
            else
            {
                //我的备注人才
                if (GlobalView.GetRCClassFlagParam() == "0")
                {
                    // The RC class flag decides which of -8811 and -8889 comes first. With "0",
                    // -8811 leads and -8889 follows -8887; with any other value, -8889 leads (when
                    // permitted) and -8811 follows -8887. This fills the instance created above.
                    item.count = int.Parse(strCV8811);
                    item.favorite = true;
                    item.id = -8811;
                    item.name = "我的备注人才";
                    item.type = "candidate";

                    list.Add(item);
                }
                else
                {
                    // The same visibility rule as in the saved-order branch, as one condition:
                    // -8889 is hidden only when the all-candidate flag is "1" and the user lacks
                    // right "11050286".
                    if (GlobalView.GetAllCandidateShowFlagParam() != "1" || TWebUser.HaveRight("11050286", user.UserID))
                    {
                        item.count = int.Parse(strCV8889);
                        item.favorite = true;
                        item.id = -8889;
                        item.name = "所有人才";
                        item.type = "candidate";

                        list.Add(item);
                    }
                }

                //我关注的人才
                item = new basic_filter();

                // -8884, -8885, -8888, -8812, -8813 and -8887 are always present in the default
                // order, whatever the flags.
                item.count = int.Parse(strCV8884);
                item.favorite = true;
                item.id = -8884;
                item.name = "我关注的人才";
                item.type = "candidate";

                list.Add(item);

                //我的最近浏览
                item = new basic_filter();

                item.count = int.Parse(strCV8885);
                item.favorite = true;
                item.id = -8885;
                item.name = "我的最近浏览";
                item.type = "candidate";

                list.Add(item);

                //我入库的人才
                item = new basic_filter();

                item.count = int.Parse(strCV8888);
                item.favorite = true;
                item.id = -8888;
                item.name = "我入库的人才";
                item.type = "candidate";

                list.Add(item);

                //我的正在推荐
                item = new basic_filter();

                item.count = int.Parse(strCV8812);
                item.favorite = true;
                item.id = -8812;
                item.name = "我的正在推荐";
                item.type = "candidate";

                list.Add(item);

                //我的正在客面
                item = new basic_filter();

                item.count = int.Parse(strCV8813);
                item.favorite = true;
                item.id = -8813;
                item.name = "我的正在客面";
                item.type = "candidate";

                list.Add(item);

                // When the flag is "1", -8814 and -8815 sit between -8813 and -8887.
                if (GlobalView.GetRCOfferOnboardFlagParam() == "1")
                {
                    //我的正在Offer 
                    item = new basic_filter();

                    item.count = int.Parse(strCV8814);
                    item.favorite = true;
                    item.id = -8814;
                    item.name = "我的正在Offer";
                    item.type = "candidate";

                    list.Add(item);

                    //我的正在保证期
                    item = new basic_filter();

                    item.count = int.Parse(strCV8815);
                    item.favorite = true;
                    item.id = -8815;
                    item.name = "我的正在保证期";
                    item.type = "candidate";

                    list.Add(item);
                }

                //最近两个月看机会
                item = new basic_filter();

                item.count = int.Parse(strCVContactCount);
                item.favorite = true;
                item.id = -8887;
                item.name = "最近两个月看机会";
                item.type = "candidate";

                list.Add(item);

                // The mirror of the first choice: this fills the slot after -8887 with whichever
                // of -8889 or -8811 did not lead.
                if (GlobalView.GetRCClassFlagParam() == "0")
                {
                    //所有人才
                    if (GlobalView.GetAllCandidateShowFlagParam() == "1")
                    {
                        if (TWebUser.HaveRight("11050286", user.UserID))
                        {
                            item = new basic_filter();

                            item.count = int.Parse(strCV8889);
                            item.favorite = true;
                            item.id = -8889;
                            item.name = "所有人才";
                            item.type = "candidate";

                            list.Add(item);
                        }
                    }
                    else
                    {
                        // With all flags permitting and the RC class flag "0", offer flag "1" and
                        // invalid flag "1", the default order is -8811, -8884, -8885, -8888,
                        // -8812, -8813, -8814, -8815, -8887, -8889, -88881, which is eleven
                        // entries.
                        item = new basic_filter();

                        item.count = int.Parse(strCV8889);
                        item.favorite = true;
                        item.id = -8889;
                        item.name = "所有人才";
                        item.type = "candidate";

                        list.Add(item);
                    }
                }
                else
                {
                    //我的备注人才
                    item = new basic_filter();

                    // -8811 moves to this later slot when -8889 took the first one.
                    item.count = int.Parse(strCV8811);
                    item.favorite = true;
                    item.id = -8811;
                    item.name = "我的备注人才";
                    item.type = "candidate";

                    list.Add(item);
                }

                //我的无效人才
                if (GlobalView.GetInvalidCVFlagParam() == "1")
                {
                    // When enabled, -88881 is always the last built-in entry in the default order.
                    item = new basic_filter();

                    item.count = int.Parse(strCV88881);
                    item.favorite = true;
                    item.id = -88881;
                    item.name = "我的无效人才";
                    item.type = "candidate";

                    list.Add(item);
                }
            }

            //再加载用户默认建立的快速查找
            strSQL = "select ID,QName,isnull(CVCount,0) CVCount," +
    "F1,isnull(F1C,0) F1C,F2,isnull(F2C,0) F2C,F3,isnull(F3C,0) F3C,F4,isnull(F4C,0) F4C," +
    "F5,isnull(F5C,0) F5C,F6,isnull(F6C,0) F6C,F7,isnull(F7C,0) F7C," +
    "F8,isnull(F8C,0) F8C,F9,isnull(F9C,0) F9C,F10,isnull(F10C,0) F10C,F11,isnull(F11C,0) F11C," +
    "F12,isnull(F12C,0) F12C,F13,isnull(F13C,0) F13C,F14,isnull(F14C,0) F14C," +
    "F15,isnull(F15C,0) F15C,isnull(F16,'') F16,isnull(F16C,0) F16C,F17,isnull(F17C,0) F17C,isnull(F18,'') F18,isnull(F18C,0) F18C," +
    "isnull(F19,'') F19,isnull(F19C,0) F19C,isnull(F20,'') F20,isnull(F20C,0) F20C,isnull(F21,'') F21,isnull(F21C,0) F21C,isnull(F22,'') F22,isnull(F22C,0) F22C," +
    "isnull(F23,'') F23,isnull(F23C,0) F23C,isnull(F24,'') F24,isnull(F24C,0) F24C,isnull(F25,'') F25,isnull(F25C,0) F25C,isnull(F26,'') F26,isnull(F26C,0) F26C," +
    "isnull(F27,'') F27,isnull(F27C,0) F27C,isnull(F28,'') F28,isnull(F28C,0) F28C,isnull(F29,'') F29,isnull(F29C,0) F29C,isnull(F30,'') F30,isnull(F30C,0) F30C,isnull(F31,'') F31,isnull(F31C,0) F31C,isnull(F32,'') F32,isnull(F32C,0) F32C," +
    "isnull(F33,'') F33,isnull(F33C,0) F33C,isnull(F34,'') F34,isnull(F34C,0) F34C " +
    "from QuickResumeFilterMaster where QCreUser=" + user.UserID.ToString() + " and ParentBM='ROOT' order by colorder ";

            // Only searches created by this user at root level (ParentBM='ROOT') are loaded,
            // sorted by colorder. F16 and F18 to F34 are wrapped in isnull(...,''), so they never
            // come back as DBNull. F1 to F15 and F17 can.
            DataView dv1 = da.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
            // Each row has its own try. Any exception, for example a non-integer ID or F21, drops
            // only that row, because list.Add is the last step inside it.
            foreach (DataRowView item1 in dv1)
            {
                try
                {
                    item = new basic_filter();

                    // Saved searches are not favourites and keep their database ID as the filter
                    // ID. That ID also drives the QuickResumeFilterMasterID criterion added at the
                    // end.
                    item.count = int.Parse(item1["CVCount"].ToString());
                    item.favorite = false;
                    item.id = int.Parse(item1["ID"].ToString());
                    item.name = item1["QName"].ToString();
                    item.type = "candidate";

                    // A criterion is added only when its companion FnC column is exactly "1". F2
                    // and F14 are selected but never turned into a criterion.
                    if (item1["F1C"].ToString() == "1")
                    {
                        // Columns without isnull in the query are checked for DBNull before use.
                        // Where the check is absent (F4, F5, F7, F8, F9, F13, F15, F17), a NULL
                        // value becomes empty text, since DBNull.ToString returns an empty string.
                        if (!Convert.IsDBNull(item1["F1"]) && item1["F1"] != null)
                        {
                            item.QueryItem.Add("mpc", item1["F1"].ToString());
                        }
                    }

                    if (item1["F3C"].ToString() == "1")
                    {
                        if (!Convert.IsDBNull(item1["F3"]) && item1["F3"] != null)
                        {
                            item.QueryItem.Add("education__eq", item1["F3"].ToString());
                        }
                    }

                    if (item1["F4C"].ToString() == "1")
                    {
                        item.QueryItem.Add("dept", item1["F4"].ToString());
                    }

                    if (item1["F5C"].ToString() == "1")
                    {
                        item.QueryItem.Add("company_name", item1["F5"].ToString());
                    }

                    if (item1["F6C"].ToString() == "1")
                    {
                        if (!Convert.IsDBNull(item1["F6"]) && item1["F6"] != null)
                        {
                            item.QueryItem.Add("company_industry", item1["F6"].ToString());
                        }
                    }

                    if (item1["F7C"].ToString() == "1")
                    {
                        item.QueryItem.Add("gender", item1["F7"].ToString());
                    }

                    if (item1["F8C"].ToString() == "1")
                    {
                        item.QueryItem.Add("tags", item1["F8"].ToString());
                    }

                    if (item1["F9C"].ToString() == "1")
                    {
                        item.QueryItem.Add("location", item1["F9"].ToString());
                    }

                    if (item1["F10C"].ToString() == "1")
                    {
                        if (!Convert.IsDBNull(item1["F10"]) && item1["F10"] != null)
                        {
                            item.QueryItem.Add("english_level__eq", item1["F10"].ToString());
                        }
                    }

                    if (item1["F11C"].ToString() == "1")
                    {
                        // city_text is added only when the trimmed F11 is not blank. The trimmed
                        // code list is passed to GlobalView.CityBMListToMCList to produce the
                        // display text stored alongside city_id.
                        item.QueryItem.Add("city_id", item1["F11"].ToString());
                        //城市字段添加显示文本
                        if (item1["F11"].ToString().Trim() != "")
                        {
                            item.QueryItem.Add("city_text", GlobalView.CityBMListToMCList(item1["F11"].ToString().Trim()));
                        }
                    }

                    if (item1["F12C"].ToString() == "1")
                    {
                        if (!Convert.IsDBNull(item1["F12"]) && item1["F12"] != null)
                        {
                            item.QueryItem.Add("title", item1["F12"].ToString());
                        }
                    }

                    if (item1["F13C"].ToString() == "1")
                    {
                        item.QueryItem.Add("note", item1["F13"].ToString());
                    }

                    if (item1["F15C"].ToString() == "1")
                    {
                        item.QueryItem.Add("keyword", item1["F15"].ToString());
                    }

                    if (item1["F16C"].ToString() == "1")
                    {
                        // F16 writes to the same "company_industry" key that F6 uses.
                        item.QueryItem.Add("company_industry", item1["F16"].ToString());
                    }

                    if (item1["F17C"].ToString() == "1")
                    {
                        item.QueryItem.Add("function_name", item1["F17"].ToString());
                    }

                    if (item1["F18C"].ToString() == "1")
                    {
                        item.QueryItem.Add("function_id", item1["F18"].ToString());
                    }

                    if (item1["F19C"].ToString() == "1")
                    {
                        item.QueryItem.Add("status__eq", item1["F19"].ToString());
                    }

                    if (item1["F20C"].ToString() == "1")
                    {
                        if (!Convert.IsDBNull(item1["F20"]) && item1["F20"] != null)
                        {
                            item.QueryItem.Add("addedBy__eq", item1["F20"].ToString());
                        }
                    }

                    if (item1["F21C"].ToString() == "1")
                    {
                        // owner__eq is stored as an int, not text. A NULL F21 comes back as ''
                        // from the query, int.Parse("") throws, and the whole row is skipped.
                        item.QueryItem.Add("owner__eq", int.Parse(item1["F21"].ToString()));
                    }

                    if (item1["F22C"].ToString() == "1")
                    {
                        if (!Convert.IsDBNull(item1["F22"]) && item1["F22"] != null)
                        {
                            item.QueryItem.Add("lastUpdateDate__today", item1["F22"].ToString());
                        }
                    }

                    if (item1["F23C"].ToString() == "1")
                    {
                        if (!Convert.IsDBNull(item1["F23"]) && item1["F23"] != null)
                        {
                            item.QueryItem.Add("folder_id", item1["F23"].ToString());
                        }
                    }

                    if (item1["F24C"].ToString() == "1")
                    {
                        if (!Convert.IsDBNull(item1["F24"]) && item1["F24"] != null)
                        {
                            item.QueryItem.Add("school__icontains", item1["F24"].ToString());
                        }
                    }

                    if (item1["F25C"].ToString() == "1")
                    {
                        if (!Convert.IsDBNull(item1["F25"]) && item1["F25"] != null)
                        {
                            item.QueryItem.Add("birthday", item1["F25"].ToString());
                        }
                    }

                    if (item1["F27C"].ToString() == "1")
                    {
                        if (!Convert.IsDBNull(item1["F27"]) && item1["F27"] != null)
                        {
                            item.QueryItem.Add("name", item1["F27"].ToString());
                        }
                    }

                    if (item1["F28C"].ToString() == "1")
                    {
                        if (!Convert.IsDBNull(item1["F28"]) && item1["F28"] != null)
                        {
                            item.QueryItem.Add("mobile", item1["F28"].ToString());
                        }
                    }

                    if (item1["F29C"].ToString() == "1")
                    {
                        if (!Convert.IsDBNull(item1["F29"]) && item1["F29"] != null)
                        {
                            item.QueryItem.Add("nationality", item1["F29"].ToString());
                        }
                    }

                    if (item1["F30C"].ToString() == "1")
                    {
                        // F30 supplies the key name itself, and the value stored under it is
                        // always the integer 1.
                        item.QueryItem.Add(item1["F30"].ToString(), 1);
                    }

                    if (item1["F31C"].ToString() == "1")
                    {
                        if (!Convert.IsDBNull(item1["F31"]) && item1["F31"] != null)
                        {
                            item.QueryItem.Add("company_industry_name", item1["F31"].ToString());
                        }
                    }

                    if (item1["F32C"].ToString() == "1")
                    {
                        if (!Convert.IsDBNull(item1["F32"]) && item1["F32"] != null)
                        {
                            item.QueryItem.Add("education__eq_text", item1["F32"].ToString());
                        }
                    }

                    if (item1["F33C"].ToString() == "1")
                    {
                        if (!Convert.IsDBNull(item1["F33"]) && item1["F33"] != null)
                        {
                            item.QueryItem.Add("location_text", item1["F33"].ToString());
                        }
                    }

                    if (item1["F34C"].ToString() == "1")
                    {
                        if (!Convert.IsDBNull(item1["F34"]) && item1["F34"] != null)
                        {
                            item.QueryItem.Add("job", item1["F34"].ToString());
                        }
                    }

                    if (item1["F26C"].ToString() == "1")
                    {
                        // F26 holds either a single value or a list of code=value pairs joined by
                        // "&", and only the presence of "&" decides which. A lone "code=value"
                        // with no "&" is therefore stored whole under "email".
                        string eId = item1["F26"].ToString();

                        if (eId.IndexOf("&") >= 0)
                        {
                            foreach (string ssid in eId.Split('&'))
                            {
                                // This inner try means a bad pair is skipped without losing the
                                // other pairs or the row.
                                try
                                {
                                    if (ssid.Trim() != "")
                                    {
                                        int eqPosId = ssid.IndexOf("=");

                                        // eqPosId > 0 requires at least one character before the
                                        // first "=", so a pair like "=x" or one without "=" adds
                                        // nothing.
                                        if (eqPosId > 0)
                                        {
                                            // Takes everything after the first "=". For
                                            // "status=a+b", eqPosId is 6 and the length is 10, so
                                            // Substring(7, 3) gives "a+b".
                                            string id = ssid.Substring(eqPosId + 1, ssid.Length - 1 - eqPosId);

                                            string code = ssid.Substring(0, eqPosId);

                                            if (id.Trim() != "" && code.Trim() != "")
                                            {

                                                // A single "+" is read as an encoded space, so "a+b"
                                                // becomes "a b". A value containing "++" keeps all
                                                // its plus signs, so "c++" stays "c++".
                                                if (id.Trim().IndexOf("++") < 0)
                                                {
                                                    id = id.Replace("+"," ");
                                                }

                                                item.QueryItem.Add(code, id);
                                            }
                                        }
                                    }
                                }
                                catch (Exception e1)
                                {

                                }
                            }
                        }
                        else
                        {
                            if (!Convert.IsDBNull(item1["F26"]) && item1["F26"] != null)
                            {
                                item.QueryItem.Add("email", item1["F26"].ToString());
                            }
                        }
                    }

                    //增加一个人才分类的 filter 参数，用于点击事件
                    item.QueryItem.Add("QuickResumeFilterMasterID", int.Parse(item1["ID"].ToString()));

                    list.Add(item);
                }
                catch (System.Exception e1)
                {

                }
            }

            // Rows that threw an exception are simply absent from the result.
            return list;
        }
    }
}
