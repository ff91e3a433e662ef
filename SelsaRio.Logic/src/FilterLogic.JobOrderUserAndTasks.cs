/*
 * Builds the lists of saved filters that the job order and task screens offer, as joborder_filter
 * entries whose QueryItem holds the query keys the front end sends back.
 * GetJobOrderQueryFilterUser reads one user's saved job order filters and maps each enabled column
 * to a query key. GetTasksQueryFilter first adds seven built-in task filters, whose counts it
 * reads from KeyTasksCount into its ref parameters. It takes their order from the user's saved id
 * list, or uses a fixed default order. It then appends the user's own saved filters. Both methods
 * parse the free-form F19 column the same way, as '&'-separated name=value pairs.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Collections.Generic;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using SelsaRio.Entity.Basic;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 可针对各个模块过滤器的逻辑功能处理类
    /// </summary>
    public partial class FilterLogic:BaseLogic
    {
        #region  对职位的相关操作

        /// <summary>
        /// 先获得当前模块下所有的此用户定义的快速过滤器数据
        /// </summary>
        /// <param name="iUserID">用户ID</param>
        /// <returns>Object</returns>
        public object GetJobOrderQueryFilterUser(int iUserID)
        {
            // The list is returned as a plain object, so callers must cast it back to
            // List<joborder_filter> to use it.
            System.Collections.Generic.List<Entity.Basic.joborder_filter> arrJob = new System.Collections.Generic.List<SelsaRio.Entity.Basic.joborder_filter>();
            LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
            string str = "";

             // The query reads this user's rows with QType=3. isnull turns a missing CVCount into
             // 0 so the int.Parse below succeeds, and turns missing F18 to F20 values into empty
             // text and 0 flags.
             str = "select ID,QName,isnull(CVCount,0) CVCount,F1,F1C,F2,F2C,F3,F3C,F4,F4C,F5,F5C,F6,F6C,F7,F7C,F8,F8C,F9,F9C,F10,F10C,F11,F11C,F12,F12C,F13,F13C,F14,F14C,F15,F15C,F16,F16C,F17,F17C,isnull(F18,'') F18,isnull(F18C,0) F18C,isnull(F19,'') F19,isnull(F19C,0) F19C,isnull(F20,'') F20,isnull(F20C,0) F20C from QuickFilterMasterUser where QType=3 and UserID=" + iUserID.ToString();

            // Only the first result table is used, and each DataRowView in its default view
            // becomes at most one filter entry.
            DataView dv = ls.ExecuteWithQuery(str).Tables[0].DefaultView;
            SelsaRio.Entity.Basic.joborder_filter jw;
            foreach (DataRowView drv in dv)
            {
                // Any exception in this body, such as int.Parse failing on ID or CVCount or a
                // failing lookup or Add call, is swallowed. Only that row is left out, and the
                // remaining rows still load.
                try
                {
                    jw = new SelsaRio.Entity.Basic.joborder_filter();
                    jw.count = int.Parse(drv["CVCount"].ToString());
                    jw.favorite = false;
                    jw.id = int.Parse(drv["ID"].ToString());
                    jw.name = drv["QName"].ToString();
                    // Every entry from this table is marked non-favorite with type "joborder",
                    // unlike the built-in task entries further down, which are favorites.
                    jw.type = "joborder";

                    // Every column below follows the same rule: Fn is used only when its flag FnC
                    // reads exactly "1" and the value is non-null and not blank after trimming.
                    // The value is stored untrimmed, so F1C="1" with F1=" dev " adds
                    // jobTitle__icontains=" dev ", while F1C="0" or F1="  " adds nothing.
                    if (drv["F1C"].ToString() == "1" && !Convert.IsDBNull(drv["F1"]) && drv["F1"] != null && drv["F1"].ToString().Trim() != "")
                    {
                        jw.QueryItem.Add("jobTitle__icontains", drv["F1"].ToString());
                    }
                    
                    if (drv["F3C"].ToString() == "1" && !Convert.IsDBNull(drv["F3"]) && drv["F3"] != null && drv["F3"].ToString().Trim() != "")
                    {
                        jw.QueryItem.Add("client__id__eq", drv["F3"].ToString());
                    }
                    if (drv["F4C"].ToString() == "1" && !Convert.IsDBNull(drv["F4"]) && drv["F4"] != null && drv["F4"].ToString().Trim() != "")
                    {
                        jw.QueryItem.Add("tags", drv["F4"].ToString());
                    }
                    if (drv["F5C"].ToString() == "1" && !Convert.IsDBNull(drv["F5"]) && drv["F5"] != null && drv["F5"].ToString().Trim() != "")
                    {
                        jw.QueryItem.Add("client__industry__id__eq", drv["F5"].ToString());
                    }
                    if (drv["F6C"].ToString() == "1" && !Convert.IsDBNull(drv["F6"]) && drv["F6"] != null && drv["F6"].ToString().Trim() != "")
                    {
                        jw.QueryItem.Add("function_id", drv["F6"].ToString());
                    }
                    if (drv["F7C"].ToString() == "1" && !Convert.IsDBNull(drv["F7"]) && drv["F7"] != null && drv["F7"].ToString().Trim() != "")
                    {
                        // F7, F8, F16 and F17 all write the shared keys user, user_text and roles,
                        // plus one key named after the role. roles holds the name of that key
                        // ("user_id" here), and user_text is the result of
                        // GlobalView.GetChineseA0101byA0188 for the stored value.
                        jw.QueryItem.Add("user", drv["F7"].ToString());
                        jw.QueryItem.Add("user_text", GlobalView.GetChineseA0101byA0188(drv["F7"].ToString()));
                        jw.QueryItem.Add("roles", "user_id");
                        jw.QueryItem.Add("user_id", drv["F7"].ToString());
                    }
                    if (drv["F8C"].ToString() == "1" && !Convert.IsDBNull(drv["F8"]) && drv["F8"] != null && drv["F8"].ToString().Trim() != "")
                    {
                         jw.QueryItem.Add("user", drv["F8"].ToString());
                         jw.QueryItem.Add("user_text", GlobalView.GetChineseA0101byA0188(drv["F8"].ToString()));
                         jw.QueryItem.Add("roles", "bd_id");
                         jw.QueryItem.Add("bd_id", drv["F8"].ToString());
                    }
                    if (drv["F9C"].ToString() == "1" && !Convert.IsDBNull(drv["F9"]) && drv["F9"] != null && drv["F9"].ToString().Trim() != "")
                    {
                        jw.QueryItem.Add("team_id", drv["F9"].ToString());
                    }
                    if (drv["F10C"].ToString() == "1" && !Convert.IsDBNull(drv["F10"]) && drv["F10"] != null && drv["F10"].ToString().Trim() != "")
                    {
                        jw.QueryItem.Add("client__name__icontains", drv["F10"].ToString());
                    }
                    if (drv["F11C"].ToString() == "1" && !Convert.IsDBNull(drv["F11"]) && drv["F11"] != null && drv["F11"].ToString().Trim() != "")
                    {
                        jw.QueryItem.Add("team_text", drv["F11"].ToString());
                    }
                    if (drv["F12C"].ToString() == "1" && !Convert.IsDBNull(drv["F12"]) && drv["F12"] != null && drv["F12"].ToString().Trim() != "")
                    {
                        jw.QueryItem.Add("PResponse", drv["F12"].ToString());
                    }
                   
                    if (drv["F13C"].ToString() == "1" && !Convert.IsDBNull(drv["F13"]) && drv["F13"] != null && drv["F13"].ToString().Trim() != "")
                    {
                        jw.QueryItem.Add("function_name", drv["F13"].ToString());
                    }
                    if (drv["F14C"].ToString() == "1" && !Convert.IsDBNull(drv["F14"]) && drv["F14"] != null && drv["F14"].ToString().Trim() != "")
                    {
                        jw.QueryItem.Add("client__industry_text", drv["F14"].ToString());
                    }
                    if (drv["F15C"].ToString() == "1" && !Convert.IsDBNull(drv["F15"]) && drv["F15"] != null && drv["F15"].ToString().Trim() != "")
                    {
                        // The F15 value is stored under two keys, status and jobStatus, with the
                        // same text in each.
                        jw.QueryItem.Add("status", drv["F15"].ToString());
                        jw.QueryItem.Add("jobStatus", drv["F15"].ToString());
                    }
                    if (drv["F16C"].ToString() == "1" && !Convert.IsDBNull(drv["F16"]) && drv["F16"] != null && drv["F16"].ToString().Trim() != "")
                    {
                        jw.QueryItem.Add("user", drv["F16"].ToString());
                        jw.QueryItem.Add("user_text", GlobalView.GetChineseA0101byA0188(drv["F16"].ToString()));
                        jw.QueryItem.Add("roles", "main_consultant_id");
                        jw.QueryItem.Add("main_consultant_id", drv["F16"].ToString());
                    }
                    if (drv["F17C"].ToString() == "1" && !Convert.IsDBNull(drv["F17"]) && drv["F17"] != null && drv["F17"].ToString().Trim() != "")
                    {
                        jw.QueryItem.Add("user", drv["F17"].ToString());
                        jw.QueryItem.Add("user_text", GlobalView.GetChineseA0101byA0188(drv["F17"].ToString()));
                        jw.QueryItem.Add("roles", "pcreater_id");
                        jw.QueryItem.Add("pcreater_id", drv["F17"].ToString());
                    }

                    // F18 holds comma-separated codes. location keeps the raw text, and
                    // location_text gets the matching names from GlobalView.GetGlobalCityMC in the
                    // same order.
                    if (drv["F18C"].ToString() == "1" && !Convert.IsDBNull(drv["F18"]) && drv["F18"] != null && drv["F18"].ToString().Trim() != "")
                    {
                        string strCity = "";
                        string strr = drv["F18"].ToString();
                        // Blank pieces are skipped. For example, "12,,34" looks up only "12" and
                        // "34" and builds "name12,name34," before the trailing comma is cut off.
                        foreach (string strs in strr.Split(','))
                        {
                            if (strs.Trim() != "")
                            {
                                strCity = strCity + GlobalView.GetGlobalCityMC(strs) + ",";
                            }
                        }
                        // The guard stops Substring from running on an empty string, where Length
                        // - 1 would be -1 and throw. With it, an F18 of only commas gives an empty
                        // location_text.
                        if (strCity.Trim() != "")
                        {
                            strCity = strCity.Substring(0, strCity.Length - 1);
                        }
                        jw.QueryItem.Add("location_text", strCity);

                        jw.QueryItem.Add("location", drv["F18"].ToString());
                    }
                    // F19 needs only its flag, because the query's isnull already turns a null F19
                    // into ''. Splitting '' gives a single blank piece, which the loop skips.
                    if (drv["F19C"].ToString() == "1")
                    {
                        string strs = drv["F19"].ToString();
                        // F19 is split on '&' into name=value pairs. For example,
                        // "cName=Li+Lei&lang=C++" adds cName="Li Lei" and lang="C++". No other URL
                        // escapes are decoded.
                        foreach (string strN in strs.Split('&'))
                        {
                            // Each pair has its own try, so a pair that fails to parse or add is
                            // dropped while the rest of the row is kept.
                            try
                            {
                                if (strN.Trim() != "")
                                {
                                    int iN = strN.IndexOf("=");
                                    // iN > 0 needs at least one character before the first '='. So
                                    // "=x" and "abc" are skipped, and "a=b=c" becomes name "a"
                                    // with value "b=c".
                                    if (iN > 0)
                                    {
                                        // The length is everything after the '='. For example, in
                                        // "ab=cd", iN=2, so Substring(3, 5-1-2) gives "cd".
                                        string sValue = strN.Substring(iN + 1, strN.Length - 1 - iN);
                                        string sName = strN.Substring(0, iN);
                                        if (sValue.Trim() != "" && sName.Trim() != "")
                                        {
                                            // '+' becomes a space only when the trimmed value has
                                            // no "++". "a+b" turns into "a b", but "C++" and also
                                            // "x++y+z" are left unchanged.
                                            if (sValue.Trim().IndexOf("++") < 0)
                                            {
                                                sValue = sValue.Replace("+", " ");
                                            }
                                            jw.QueryItem.Add(sName, sValue);
                                        }
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                            }
                        }
                    }
                    // The table ID is added last and as an int, not as a string like the other
                    // keys, so callers can link the entry to its saved row.
                    jw.QueryItem.Add("QuickFilterMasterID", int.Parse(drv["ID"].ToString()));
                    arrJob.Add(jw);
                }
                catch (Exception e)
                {
                }
            }


            // The list is empty when the user has no saved rows or when every row threw.
            return arrJob;
        }



        #endregion

        #region  便签

        /// <summary>
        /// 获取便签
        /// </summary>
        /// <returns>Object</returns>
        public object GetTasksQueryFilter(ref string strF1, ref string strF2, ref string strF3, ref string strF4, ref string strF5, ref string strF6, ref string strF7)
        {
            // The result lists the built-in task filters first, in either the saved or the default
            // order, followed by the user's saved filters from QuickFilterMaster.
            System.Collections.Generic.List<Entity.Basic.joborder_filter> arrJob = new System.Collections.Generic.List<SelsaRio.Entity.Basic.joborder_filter>();
            LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
            string strSql = "";


            //获取自定义过滤器
            strSql = "select idlist from KeyQueryFilterOrder where type='tasks' and A0188=" + user.UserID.ToString();
            // idlist is read as one comma-separated value. A missing row (null), a DBNull or an
            // empty string all send control to the default branch below.
            object o = ls.ExecuteScalar(strSql);
            SelsaRio.Entity.Basic.joborder_filter jw;

            if (!Convert.IsDBNull(o) && o != null && o.ToString() != "")
            {
                // i stays 0 unless a KeyTasksCount row exists for this user, and it decides
                // whether that row is created below.
                int i = 0;
                //求自定义过滤器的各个数量
                strSql = "select isnull(F1,0) F1,isnull(F2,0) F2,isnull(F3,0) F3,isnull(F4,0) F4,isnull(F5,0) F5,isnull(F6,0) F6,isnull(F7,0) F7,isnull(F71,0) F71,isnull(F72,0) F72,isnull(F8,0) F8 from KeyTasksCount where A0188=" + user.UserID.ToString();
                // Only F1 to F7 are copied, straight into the ref parameters so the caller also
                // sees the counts. If several rows match, the last one wins. If none match, strF1
                // to strF7 keep whatever the caller passed in.
                SqlDataReader SDR = ls.ExecuteReader(strSql);
                while (SDR.Read())
                {
                    i = 1;
                    strF1 = SDR["F1"].ToString();
                    strF2 = SDR["F2"].ToString();
                    strF3 = SDR["F3"].ToString();
                    strF4 = SDR["F4"].ToString();
                    strF5 = SDR["F5"].ToString();
                    strF6 = SDR["F6"].ToString();
                    strF7 = SDR["F7"].ToString();
                }
                SDR.Close();
                ls.Close();
                // A missing count row is created with only A0188 set. Later calls then find it,
                // and isnull reports its counts as 0.
                if (i == 0)
                {
                    strSql = "insert into KeyTasksCount (A0188) values (" + user.UserID.ToString() + ")";
                    ls.ExecuteNonQuery(strSql);
                }

                // The ids are handled in the stored order, and that order sets the order of the
                // built-in entries. A blank piece ends the whole loop, so "-8888,,-8885" yields
                // only the first entry, while a trailing comma does no harm. Ids matching none of
                // the seven values are ignored, and a repeated id gives a repeated entry.
                foreach (string strs in o.ToString().Split(','))
                {
                    if (strs.Trim() == "")
                    {
                        break;
                    }

                    // Each of the seven ids takes its count from one ref value: -8888 uses F1,
                    // -8885 F2, -8883 F3, -8884 F4, -8887 F5, -8886 F6 and -8889 F7. Every entry
                    // is a favorite of type "tasks" with jobStatus__eq=Live and its own cStatus.
                    // int.Parse runs outside any try, so a non-numeric count, such as a caller
                    // value left in place because no count row existed, throws out of the method.
                    if (strs.Trim() == "-8888")
                    {
                        jw = new SelsaRio.Entity.Basic.joborder_filter();
                        jw.count = int.Parse(strF1);
                        jw.favorite = true;
                        jw.id = -8888;
                        jw.name = "我的便签";

                        jw.QueryItem.Add("cStatus", "Shortlist");
                        jw.QueryItem.Add("jobStatus__eq", "Live");
                        jw.type = "tasks";
                        arrJob.Add(jw);
                    }
                    if (strs.Trim() == "-8885")
                    {
                        jw = new SelsaRio.Entity.Basic.joborder_filter();
                        jw.count = int.Parse(strF2);
                        jw.favorite = true;
                        jw.id = -8885;
                        jw.name = "关注的便签";

                        jw.QueryItem.Add("cStatus", "CVSent");
                        jw.QueryItem.Add("jobStatus__eq", "Live");
                        jw.type = "tasks";
                        arrJob.Add(jw);
                    }
                    if (strs.Trim() == "-8883")
                    {
                        jw = new SelsaRio.Entity.Basic.joborder_filter();
                        jw.count = int.Parse(strF3);
                        jw.favorite = true;
                        jw.id = -8883;
                        jw.name = "下属便签";

                        jw.QueryItem.Add("cStatus", "ClientInterview");
                        jw.QueryItem.Add("jobStatus__eq", "Live");
                        jw.type = "tasks";
                        arrJob.Add(jw);
                    }
                    if (strs.Trim() == "-8884")
                    {
                        jw = new SelsaRio.Entity.Basic.joborder_filter();
                        jw.count = int.Parse(strF4);
                        jw.favorite = true;
                        jw.id = -8884;
                        jw.name = "共享给我的便签";

                        jw.QueryItem.Add("jobStatus__eq", "Live");
                        jw.QueryItem.Add("cStatus", "OfferSign");
                        jw.type = "tasks";
                        arrJob.Add(jw);
                    }

                    if (strs.Trim() == "-8887")
                    {
                        jw = new SelsaRio.Entity.Basic.joborder_filter();
                        jw.count = int.Parse(strF5);
                        jw.favorite = true;
                        jw.id = -8887;
                        jw.name = "创建的便签";

                        jw.QueryItem.Add("cStatus", "Onboard");
                        jw.QueryItem.Add("jobStatus__eq", "Live");
                        jw.type = "tasks";
                        arrJob.Add(jw);
                    }

                    if (strs.Trim() == "-8886")
                    {
                        jw = new SelsaRio.Entity.Basic.joborder_filter();
                        jw.count = int.Parse(strF6);
                        jw.favorite = true;
                        jw.id = -8886;
                        jw.name = "已完成的便签";

                        jw.QueryItem.Add("cStatus", "Onboard1");
                        jw.QueryItem.Add("jobStatus__eq", "Live");
                        jw.type = "tasks";
                        arrJob.Add(jw);
                    }
                    if (strs.Trim() == "-8889")
                    {
                        jw = new SelsaRio.Entity.Basic.joborder_filter();
                        jw.count = int.Parse(strF7);
                        jw.favorite = true;
                        jw.id = -8889;
                        jw.name = "全部便签";

                        jw.QueryItem.Add("cStatus", "Onboard2");
                        jw.QueryItem.Add("jobStatus__eq", "Live");
                        jw.type = "tasks";
                        arrJob.Add(jw);
                    }
                }
            }
            //如果没有自定义过滤器则获取系统默认的
            else
            {
                // In this branch strF1 is parsed before the counts are read, so it must already
                // hold an integer string on entry or the call throws here.
                jw = new SelsaRio.Entity.Basic.joborder_filter();
                jw.count = int.Parse(strF1);
                jw.favorite = true;
                jw.id = -8888;
                jw.name = "我的便签";

                jw.QueryItem.Add("cStatus", "Shortlist");
                jw.QueryItem.Add("jobStatus__eq", "Live");
                jw.type = "tasks";
                arrJob.Add(jw);

                // This flag has the same role as in the branch above: it records whether a count
                // row was found for the user.
                int i = 0;

                // These counts fill strF1..strF7 for the first filter and those that follow. A
                // missing row again leaves the caller's values in place.
                strSql = "select isnull(F1,0) F1,isnull(F2,0) F2,isnull(F3,0) F3,isnull(F4,0) F4,isnull(F5,0) F5,isnull(F6,0) F6,isnull(F7,0) F7,isnull(F71,0) F71,isnull(F72,0) F72,isnull(F8,0) F8 from KeyTasksCount where A0188=" + user.UserID.ToString();
                SqlDataReader SDR = ls.ExecuteReader(strSql);
                while (SDR.Read())
                {
                    i = 1;
                    strF1 = SDR["F1"].ToString();
                    strF2 = SDR["F2"].ToString();
                    strF3 = SDR["F3"].ToString();
                    strF4 = SDR["F4"].ToString();
                    strF5 = SDR["F5"].ToString();
                    strF6 = SDR["F6"].ToString();
                    strF7 = SDR["F7"].ToString();
                }
                SDR.Close();
                ls.Close();
                if (i == 0)
                {
                    strSql = "insert into KeyTasksCount (A0188) values (" + user.UserID.ToString() + ")";
                    ls.ExecuteNonQuery(strSql);
                }
                // jw still refers to the -8888 entry already added to the list, so this replaces
                // the caller-based count with the value just read.
                jw.count = int.Parse(strF1);


                // The other six defaults are added in a fixed order, giving -8888, -8885, -8883,
                // -8884, -8887, -8886, -8889. Each takes its count from the same ref value as in
                // the saved-order branch.
                jw = new SelsaRio.Entity.Basic.joborder_filter();
                jw.count = int.Parse(strF2);
                jw.favorite = true;
                jw.id = -8885;
                jw.name = "关注的便签";

                jw.QueryItem.Add("cStatus", "CVSent");
                jw.QueryItem.Add("jobStatus__eq", "Live");
                jw.type = "tasks";
                arrJob.Add(jw);

                jw = new SelsaRio.Entity.Basic.joborder_filter();
                jw.count = int.Parse(strF3);
                jw.favorite = true;
                jw.id = -8883;
                jw.name = "下属便签";

                jw.QueryItem.Add("cStatus", "ClientInterview");
                jw.QueryItem.Add("jobStatus__eq", "Live");
                jw.type = "tasks";
                arrJob.Add(jw);

                jw = new SelsaRio.Entity.Basic.joborder_filter();
                jw.count = int.Parse(strF4);
                jw.favorite = true;
                jw.id = -8884;
                jw.name = "共享给我的便签";

                jw.QueryItem.Add("jobStatus__eq", "Live");
                jw.QueryItem.Add("cStatus", "OfferSign");
                jw.type = "tasks";
                arrJob.Add(jw);

                jw = new SelsaRio.Entity.Basic.joborder_filter();
                jw.count = int.Parse(strF5);
                jw.favorite = true;
                jw.id = -8887;
                jw.name = "创建的便签";

                jw.QueryItem.Add("cStatus", "Onboard");
                jw.QueryItem.Add("jobStatus__eq", "Live");
                jw.type = "tasks";
                arrJob.Add(jw);

                jw = new SelsaRio.Entity.Basic.joborder_filter();
                jw.count = int.Parse(strF6);
                jw.favorite = true;
                jw.id = -8886;
                jw.name = "已完成的便签";

                jw.QueryItem.Add("cStatus", "Onboard1");
                jw.QueryItem.Add("jobStatus__eq", "Live");
                jw.type = "tasks";
                arrJob.Add(jw);

                jw = new SelsaRio.Entity.Basic.joborder_filter();
                jw.count = int.Parse(strF7);
                jw.favorite = true;
                jw.id = -8889;
                jw.name = "全部便签";

                jw.QueryItem.Add("cStatus", "Onboard2");
                jw.QueryItem.Add("jobStatus__eq", "Live");
                jw.type = "tasks";
                arrJob.Add(jw);
            }
            //求自定义便签
            strSql = "select ID,QName,isnull(CVCount,0) CVCount,F1,F1C,F2,F2C,F3,F3C,F4,F4C,F5,F5C,F6,F6C,F7,F7C,F8,F8C,F9,F9C,F10,F10C,F11,F11C,F12,F12C,F13,F13C,F14,F14C,F15,F15C,F16,F16C,F17,F17C,isnull(F18,'') F18,isnull(F18C,0) F18C,isnull(F19,'') F19,isnull(F19C,0) F19C,isnull(F20,'') F20,isnull(F20C,0) F20C from QuickFilterMaster where QType=33 and QCreUser=" + user.UserID.ToString() + " and ParentBM='ROOT' order by colorder";
            {
            // This step runs after both branches. It reads QType=33 rows created by the current
            // user with ParentBM 'ROOT', ordered by colorder, so the user's own filters follow the
            // built-in ones in that order.
            DataView dv = ls.ExecuteWithQuery(strSql).Tables[0].DefaultView;

            foreach (DataRowView drv in dv)
            {
                // As in the first method, any exception in this body drops only the current row,
                // and the rows after it still load.
                try
                {
                    jw = new SelsaRio.Entity.Basic.joborder_filter();
                    jw.count = int.Parse(drv["CVCount"].ToString());
                    jw.favorite = false;
                    jw.id = int.Parse(drv["ID"].ToString());
                    jw.name = drv["QName"].ToString();
                    // These entries have type "pipeline", and their columns map differently from
                    // the first method. Here F1 is jobStatus__eq, F2 is cStatus, F3 is the client
                    // name and F9 is the job title. F13 to F18 are not read.
                    jw.type = "pipeline";
                    // The same rule applies as above: the flag must read exactly "1" and the value
                    // must be non-blank, and the value is stored untrimmed.
                    if (drv["F1C"].ToString() == "1" && !Convert.IsDBNull(drv["F1"]) && drv["F1"] != null && drv["F1"].ToString().Trim() != "")
                    {
                        jw.QueryItem.Add("jobStatus__eq", drv["F1"].ToString());
                    }
                    if (drv["F2C"].ToString() == "1" && !Convert.IsDBNull(drv["F2"]) && drv["F2"] != null && drv["F2"].ToString().Trim() != "")
                    {
                        jw.QueryItem.Add("cStatus", drv["F2"].ToString());
                    }
                    if (drv["F3C"].ToString() == "1" && !Convert.IsDBNull(drv["F3"]) && drv["F3"] != null && drv["F3"].ToString().Trim() != "")
                    {
                        jw.QueryItem.Add("client__name__icontains",drv["F3"].ToString());
                    }
                    if (drv["F4C"].ToString() == "1" && !Convert.IsDBNull(drv["F4"]) && drv["F4"] != null && drv["F4"].ToString().Trim() != "")
                    {
                        jw.QueryItem.Add("tags", drv["F4"].ToString());
                    }

                    if (drv["F5C"].ToString() == "1" && !Convert.IsDBNull(drv["F5"]) && drv["F5"] != null && drv["F5"].ToString().Trim() != "")
                    {
                        jw.QueryItem.Add("client__industry__id__eq", drv["F5"].ToString());
                    }
                    if (drv["F6C"].ToString() == "1" && !Convert.IsDBNull(drv["F6"]) && drv["F6"] != null && drv["F6"].ToString().Trim() != "")
                    {
                        jw.QueryItem.Add("client__industry_text", drv["F6"].ToString());
                    }
                    if (drv["F7C"].ToString() == "1" && !Convert.IsDBNull(drv["F7"]) && drv["F7"] != null && drv["F7"].ToString().Trim() != "")
                    {
                        jw.QueryItem.Add("function_id", drv["F7"].ToString());
                    }
                    if (drv["F8C"].ToString() == "1" && !Convert.IsDBNull(drv["F8"]) && drv["F8"] != null && drv["F8"].ToString().Trim() != "")
                    {
                        jw.QueryItem.Add("function_name", drv["F8"].ToString());
                    }
                    if (drv["F9C"].ToString() == "1" && !Convert.IsDBNull(drv["F9"]) && drv["F9"] != null && drv["F9"].ToString().Trim() != "")
                    {
                        jw.QueryItem.Add("jobTitle__icontains", drv["F9"].ToString());
                    }
                    if (drv["F10C"].ToString() == "1" && !Convert.IsDBNull(drv["F10"]) && drv["F10"] != null && drv["F10"].ToString().Trim() != "")
                    {
                        jw.QueryItem.Add("PResponse", drv["F10"].ToString());
                    }
                    if (drv["F11C"].ToString() == "1" && !Convert.IsDBNull(drv["F11"]) && drv["F11"] != null && drv["F11"].ToString().Trim() != "")
                    {
                        jw.QueryItem.Add("team_id", drv["F11"].ToString());
                    }
                    if (drv["F12C"].ToString() == "1" && !Convert.IsDBNull(drv["F12"]) && drv["F12"] != null && drv["F12"].ToString().Trim() != "")
                    {
                        jw.QueryItem.Add("team_text", drv["F12"].ToString());
                    }
                   
                    // F19 is parsed exactly as in GetJobOrderQueryFilterUser: '&'-separated pairs,
                    // the first '=' splits name from value, and '+' becomes a space unless "++" is
                    // present.
                    if (drv["F19C"].ToString() == "1")
                    {
                        string strs = drv["F19"].ToString();
                        foreach (string strN in strs.Split('&'))
                        {
                            try
                            {
                                if (strN.Trim() != "")
                                {
                                    int iN = strN.IndexOf("=");
                                    if (iN > 0)
                                    {
                                        string sValue = strN.Substring(iN + 1, strN.Length - 1 - iN);
                                        string sName = strN.Substring(0, iN);
                                        if (sValue.Trim() != "" && sName.Trim() != "")
                                        {
                                            if (sValue.Trim().IndexOf("++") < 0)
                                            {
                                                sValue = sValue.Replace("+", " ");
                                            }
                                            jw.QueryItem.Add(sName, sValue);
                                        }
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                            }
                        }
                    }
                    // The saved row's ID is added as an int so the caller can tell which
                    // QuickFilterMaster row the entry came from.
                    jw.QueryItem.Add("QuickFilterMasterID", int.Parse(drv["ID"].ToString()));
                    arrJob.Add(jw);
                }
                catch (Exception e)
                {
                }
            }
            }

            // Even when the user has no saved filters, the list still holds the built-in task
            // entries added above.
            return arrJob;
        }
        #endregion
    }
}
