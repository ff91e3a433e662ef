/*
 * Turns a report or list name into column keys COLUMN0, COLUMN1 and so on, each paired with a
 * show-or-hide flag. GetFilterFields walks one long else-if chain of exact names and prefixes. The
 * first branch whose test passes decides the whole result, and no later branch sees that name.
 * Some branches hard-code their flags. Others read the current user's saved Fields text from
 * KPIFieldSet, sometimes falling back to a shared row in KPIFieldSetApplyAll, and search it for
 * each key; they use built-in defaults when nothing is saved. Every branch fills one Dictionary,
 * which is returned as an array of pairs.
 */
using LsDataAccess;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using SelsaRio.Entity;

namespace SelsaRio.Logic
{
    public partial class ReportLogic : BaseLogic
    {
        /// <summary>
        /// Each branch decides both which keys exist and what their flags are, so two names can
        /// give different key sets, for example COLUMN0 to COLUMN16 for one and COLUMN1 to COLUMN4
        /// for another. A null table_type throws at the first IndexOf call, before any query runs.
        /// An empty string fails every test, because IndexOf of a non-empty word in an empty string
        /// is -1 and no exact name is empty. It therefore reaches the final else, which shows
        /// COLUMN1 to COLUMN5.
        /// </summary>
        public Object GetFilterFields(String table_type)
        {
            // One data-access object serves the whole call. Each saved-settings branch sends one
            // or two scalar queries through it, and the ryremarktj branch reads rows through it
            // and then closes it.
            var da = new TDataAccess();
            // strsql is overwritten by whichever query a branch builds. It stays empty for
            // branches that only add fixed flags, so its value after the chain says nothing about
            // which branch ran.
            String strsql = "";
            // rs holds the saved Fields text. Several branches assign it only when a query returns
            // a real value, so they depend on this empty start: with no saved row rs stays empty,
            // and the branch takes its defaults.
            var rs = "";
            // Dictionary.Add throws ArgumentException when the same key is added twice. Within one
            // call each key can therefore be added only once, and a flag, once added, is never
            // changed. Every branch below adds each key name a single time.
            var dic = new Dictionary<string, bool>();

            // Every test in this condition is a prefix test: IndexOf(...) == 0 holds only when
            // table_type begins with that text, and the match is case-sensitive. Entries without a
            // trailing bar also accept longer names. For example, "RecommendTableDetail" already
            // accepts "RecommendTableDetailByCustomer|5", and "DesktopRecommendTableDetail"
            // accepts anything after it. Because this branch is first, no later branch can receive
            // a name with any of these prefixes.
            if (table_type.IndexOf("ProjectTJRecommendTableDetail|") == 0 || table_type.IndexOf("ProjectTJRecommendTableDetailForCustomer|") == 0 || table_type.IndexOf("PlanRecommendTableDetail|") == 0 || table_type.IndexOf("RecommendTableDetail") == 0 || table_type.IndexOf("PipelineRecommendTableDetail") == 0 || table_type.IndexOf("RecommendPMTableDetail|") == 0 || table_type.IndexOf("ByUserRecommendTableDetail|") == 0 || table_type.IndexOf("DesktopRecommendTableDetail") == 0 || table_type.IndexOf("RecommendTableDetailByCustomer") == 0)
            {
                //推荐汇总统计表 | 别名 | 支持单元部门筛选 
                var tablename = table_type;
                // The text after the first bar is dropped so that all variants of one report share
                // one saved row. The test IndexOf("|") > 0 ignores a bar at position 0, so "|x"
                // would keep the whole string. Example: "ByUserRecommendTableDetail|42" gives
                // tablename "ByUserRecommendTableDetail", the same key as
                // "ByUserRecommendTableDetail|7".
                if (table_type.IndexOf("|") > 0)
                {
                    // Substring(0, n) keeps exactly the n characters before the bar. The bar
                    // itself and everything after it are left out of the lookup key.
                    tablename = table_type.Substring(0, table_type.IndexOf("|"));
                }
                // The saved row is looked up by table name together with the numeric id of the
                // current user, taken from the inherited user field. Each single quote in the name
                // is doubled so that it stays inside the SQL string literal; a name containing
                // ab'c appears as ab''c in the query text.
                strsql = "select Fields from KPIFieldSet where tablename='" + tablename.Replace("'", "''") + "' and CreUser=" + user.UserID.ToString();
                // The result comes back as a plain object. It may be null or DBNull.Value when
                // nothing is stored, which is why the next check handles both cases before
                // ToString is called.
                Object obj = da.ExecuteScalar(strsql);         
                // A null reference and a database NULL both mean there are no saved settings.
                // Replacing either one with an empty string lets the single ToString call below
                // run without another null check. Convert.IsDBNull(null) returns false, so the
                // second test is needed for the null case.
                if (Convert.IsDBNull(obj) || obj == null)
                {
                    // After this line obj is always a non-null object, so every later step in the
                    // branch treats "nothing saved" and "saved but empty" the same way.
                    obj = "";
                }
                // rs keeps any surrounding whitespace here. The emptiness test on the next line
                // trims it, so a Fields value made only of spaces counts as nothing saved, and the
                // defaults further down are used.
                rs = obj.ToString();
                if (rs.Trim() != "")
                {
                    // Each key is read by a plain substring search for the exact text
                    // "COLUMN1":true, quotes included and with no space after the colon. The
                    // result must be greater than 0, so a match at the very first character would
                    // not count. Any other form, such as "COLUMN1":false, "COLUMN1": true with a
                    // space, or the key being absent, gives false.
                    if (rs.IndexOf("\"COLUMN1\":true") > 0)
                    {
                        // Example: saved text {"COLUMN1":true,"COLUMN2":false} finds
                        // "COLUMN1":true at index 1, which is greater than 0, so COLUMN1 is added
                        // as shown.
                        dic.Add("COLUMN1", true);
                    }
                    else
                    {
                        // The else path makes sure every key of this branch exists in the result,
                        // shown or not, so the stored-settings path always yields the same key set
                        // no matter what the saved text contains.
                        dic.Add("COLUMN1", false);
                    }
                    // COLUMN2 follows the same rule. With the example text above, "COLUMN2":true
                    // is not present, only "COLUMN2":false, so COLUMN2 is added as hidden.
                    if (rs.IndexOf("\"COLUMN2\":true") > 0)
                    {
                        dic.Add("COLUMN2", true);
                    }
                    else
                    {
                        dic.Add("COLUMN2", false);
                    }
                    if (rs.IndexOf("\"COLUMN3\":true") > 0)
                    {
                        dic.Add("COLUMN3", true);
                    }
                    else
                    {
                        dic.Add("COLUMN3", false);
                    }
                    if (rs.IndexOf("\"COLUMN4\":true") > 0)
                    {
                        dic.Add("COLUMN4", true);
                    }
                    else
                    {
                        dic.Add("COLUMN4", false);
                    }
                    if (rs.IndexOf("\"COLUMN5\":true") > 0)
                    {
                        dic.Add("COLUMN5", true);
                    }
                    else
                    {
                        dic.Add("COLUMN5", false);
                    }
                    if (rs.IndexOf("\"COLUMN6\":true") > 0)
                    {
                        dic.Add("COLUMN6", true);
                    }
                    else
                    {
                        dic.Add("COLUMN6", false);
                    }
                    if (rs.IndexOf("\"COLUMN7\":true") > 0)
                    {
                        dic.Add("COLUMN7", true);
                    }
                    else
                    {
                        dic.Add("COLUMN7", false);
                    }
                    if (rs.IndexOf("\"COLUMN8\":true") > 0)
                    {
                        dic.Add("COLUMN8", true);
                    }
                    else
                    {
                        dic.Add("COLUMN8", false);
                    }
                    if (rs.IndexOf("\"COLUMN9\":true") > 0)
                    {
                        dic.Add("COLUMN9", true);
                    }
                    else
                    {
                        dic.Add("COLUMN9", false);
                    }
                    // The closing quote in the search text keeps one- and two-digit keys apart: a
                    // search for "COLUMN1":true cannot match inside "COLUMN10":true, because the
                    // character after 1 there is 0, not a quote.
                    if (rs.IndexOf("\"COLUMN10\":true") > 0)
                    {
                        dic.Add("COLUMN10", true);
                    }
                    else
                    {
                        dic.Add("COLUMN10", false);
                    }
                    if (rs.IndexOf("\"COLUMN11\":true") > 0)
                    {
                        dic.Add("COLUMN11", true);
                    }
                    else
                    {
                        dic.Add("COLUMN11", false);
                    }
                    if (rs.IndexOf("\"COLUMN12\":true") > 0)
                    {
                        dic.Add("COLUMN12", true);
                    }
                    else
                    {
                        dic.Add("COLUMN12", false);
                    }
                    if (rs.IndexOf("\"COLUMN13\":true") > 0)
                    {
                        dic.Add("COLUMN13", true);
                    }
                    else
                    {
                        dic.Add("COLUMN13", false);
                    }
                    if (rs.IndexOf("\"COLUMN14\":true") > 0)
                    {
                        dic.Add("COLUMN14", true);
                    }
                    else
                    {
                        dic.Add("COLUMN14", false);
                    }
                    // COLUMN0 is tested last, after COLUMN14, so the stored path yields fifteen
                    // keys, COLUMN0 to COLUMN14. This is the same set the defaults below provide,
                    // just added in a different order.
                    if (rs.IndexOf("\"COLUMN0\":true") > 0)
                    {
                        dic.Add("COLUMN0", true);
                    }
                    else
                    {
                        dic.Add("COLUMN0", false);
                    }
                    
                }
                else
                {
                    // With no saved row, each key from COLUMN0 to COLUMN14 still gets a flag.
                    // COLUMN7, COLUMN8, COLUMN13 and COLUMN14 start hidden, and the other eleven
                    // are shown.
                    dic.Add("COLUMN1", true);
                    dic.Add("COLUMN2", true);
                    dic.Add("COLUMN3", true);
                    dic.Add("COLUMN4", true);
                    dic.Add("COLUMN5", true);
                    dic.Add("COLUMN6", true);
                    dic.Add("COLUMN7", false);
                    dic.Add("COLUMN8", false);
                    dic.Add("COLUMN9", true);
                    dic.Add("COLUMN10", true);
                    dic.Add("COLUMN11", true);
                    // COLUMN13 and COLUMN14 are added before COLUMN12. Only the insertion order
                    // changes; the flags and the key set stay the same as on the stored path.
                    dic.Add("COLUMN13", false);
                    dic.Add("COLUMN14", false);
                    dic.Add("COLUMN12", true);
                    dic.Add("COLUMN0", true);
                }  
            }
            else if (table_type == ("AllRecommendTable"))
            {
                //推荐汇总统计表 | 别名 | 支持单元部门筛选 
                dic.Add("COLUMN1", true);
                // AllRecommendTable is matched by exact equality and never reads saved settings.
                // It gets twenty keys, COLUMN1 to COLUMN20, all shown, and no COLUMN0 key at all.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
                dic.Add("COLUMN8", true);
                dic.Add("COLUMN9", true);
                dic.Add("COLUMN10", true);
                dic.Add("COLUMN11", true);
                dic.Add("COLUMN12", true);
                dic.Add("COLUMN13", true);
                dic.Add("COLUMN14", true);
                dic.Add("COLUMN15", true);
                dic.Add("COLUMN16", true);
                dic.Add("COLUMN17", true);
                dic.Add("COLUMN18", true);
                dic.Add("COLUMN19", true);
                dic.Add("COLUMN20", true);
            }
            else if (table_type =="MappingLog")
            {
                // MappingLog gets four fixed keys, COLUMN1 to COLUMN4, all shown. There is no
                // database access and no COLUMN0.
                dic.Add("COLUMN1", true);
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
            }
            else if (table_type == ("RecommendTable"))
            {
                //推荐汇总统计表 | 别名 | 支持单元部门筛选 
                strsql = "select Fields from KPIFieldSet where tablename='" + table_type.Replace("'", "''") + "' and CreUser=" + user.UserID.ToString();
                // RecommendTable is an exact name, so it is used as the lookup key as it is, with
                // no bar to strip. Names that begin with "RecommendTableDetail" never reach this
                // branch, because the first branch of the chain already took them.
                Object obj = da.ExecuteScalar(strsql);           //获字段
                if (Convert.IsDBNull(obj) || obj == null)
                {
                    obj = "";
                }
                rs = obj.ToString();
                if (rs.Trim() != "")
                {
                    // The stored path here covers COLUMN0 to COLUMN23, twenty-four keys. That is
                    // always the full set, even when the defaults below would leave some keys out.
                    if (rs.IndexOf("\"COLUMN1\":true") > 0)
                    {
                        dic.Add("COLUMN1", true);
                    }
                    else
                    {
                        dic.Add("COLUMN1", false);
                    }
                    if (rs.IndexOf("\"COLUMN2\":true") > 0)
                    {
                        dic.Add("COLUMN2", true);
                    }
                    else
                    {
                        dic.Add("COLUMN2", false);
                    }
                    if (rs.IndexOf("\"COLUMN3\":true") > 0)
                    {
                        dic.Add("COLUMN3", true);
                    }
                    else
                    {
                        dic.Add("COLUMN3", false);
                    }
                    if (rs.IndexOf("\"COLUMN4\":true") > 0)
                    {
                        dic.Add("COLUMN4", true);
                    }
                    else
                    {
                        dic.Add("COLUMN4", false);
                    }
                    if (rs.IndexOf("\"COLUMN5\":true") > 0)
                    {
                        dic.Add("COLUMN5", true);
                    }
                    else
                    {
                        dic.Add("COLUMN5", false);
                    }
                    if (rs.IndexOf("\"COLUMN6\":true") > 0)
                    {
                        dic.Add("COLUMN6", true);
                    }
                    else
                    {
                        dic.Add("COLUMN6", false);
                    }
                    if (rs.IndexOf("\"COLUMN7\":true") > 0)
                    {
                        dic.Add("COLUMN7", true);
                    }
                    else
                    {
                        dic.Add("COLUMN7", false);
                    }
                    if (rs.IndexOf("\"COLUMN8\":true") > 0)
                    {
                        dic.Add("COLUMN8", true);
                    }
                    else
                    {
                        dic.Add("COLUMN8", false);
                    }
                    if (rs.IndexOf("\"COLUMN9\":true") > 0)
                    {
                        dic.Add("COLUMN9", true);
                    }
                    else
                    {
                        dic.Add("COLUMN9", false);
                    }
                    if (rs.IndexOf("\"COLUMN10\":true") > 0)
                    {
                        dic.Add("COLUMN10", true);
                    }
                    else
                    {
                        dic.Add("COLUMN10", false);
                    }
                    if (rs.IndexOf("\"COLUMN11\":true") > 0)
                    {
                        dic.Add("COLUMN11", true);
                    }
                    else
                    {
                        dic.Add("COLUMN11", false);
                    }
                    if (rs.IndexOf("\"COLUMN12\":true") > 0)
                    {
                        dic.Add("COLUMN12", true);
                    }
                    else
                    {
                        dic.Add("COLUMN12", false);
                    }
                    if (rs.IndexOf("\"COLUMN13\":true") > 0)
                    {
                        dic.Add("COLUMN13", true);
                    }
                    else
                    {
                        dic.Add("COLUMN13", false);
                    }
                    if (rs.IndexOf("\"COLUMN14\":true") > 0)
                    {
                        dic.Add("COLUMN14", true);
                    }
                    else
                    {
                        dic.Add("COLUMN14", false);
                    }
                    if (rs.IndexOf("\"COLUMN15\":true") > 0)
                    {
                        dic.Add("COLUMN15", true);
                    }
                    else
                    {
                        dic.Add("COLUMN15", false);
                    }
                    if (rs.IndexOf("\"COLUMN16\":true") > 0)
                    {
                        dic.Add("COLUMN16", true);
                    }
                    else
                    {
                        dic.Add("COLUMN16", false);
                    }
                    if (rs.IndexOf("\"COLUMN17\":true") > 0)
                    {
                        dic.Add("COLUMN17", true);
                    }
                    else
                    {
                        dic.Add("COLUMN17", false);
                    }
                    if (rs.IndexOf("\"COLUMN18\":true") > 0)
                    {
                        dic.Add("COLUMN18", true);
                    }
                    else
                    {
                        dic.Add("COLUMN18", false);
                    }
                    if (rs.IndexOf("\"COLUMN19\":true") > 0)
                    {
                        dic.Add("COLUMN19", true);
                    }
                    else
                    {
                        dic.Add("COLUMN19", false);
                    }
                    if (rs.IndexOf("\"COLUMN20\":true") > 0)
                    {
                        dic.Add("COLUMN20", true);
                    }
                    else
                    {
                        dic.Add("COLUMN20", false);
                    }
                    if (rs.IndexOf("\"COLUMN21\":true") > 0)
                    {
                        dic.Add("COLUMN21", true);
                    }
                    else
                    {
                        dic.Add("COLUMN21", false);
                    }
                    // COLUMN0 is tested between COLUMN21 and COLUMN22. Its position only affects
                    // the order in which pairs enter the dictionary; the flag still depends only
                    // on the saved text.
                    if (rs.IndexOf("\"COLUMN0\":true") > 0)
                    {
                        dic.Add("COLUMN0", true);
                    }
                    else
                    {
                        dic.Add("COLUMN0", false);
                    }
                    if (rs.IndexOf("\"COLUMN22\":true") > 0)
                    {
                        dic.Add("COLUMN22", true);
                    }
                    else
                    {
                        dic.Add("COLUMN22", false);
                    }
                    if (rs.IndexOf("\"COLUMN23\":true") > 0)
                    {
                        dic.Add("COLUMN23", true);
                    }
                    else
                    {
                        dic.Add("COLUMN23", false);
                    }
                }
                else
                {
                    // These are the defaults when the user has no saved row for RecommendTable.
                    // COLUMN1 to COLUMN8, COLUMN10, COLUMN12 and COLUMN0 are shown; COLUMN9,
                    // COLUMN11 and COLUMN21 start hidden.
                    dic.Add("COLUMN1", true);
                    dic.Add("COLUMN2", true);
                    dic.Add("COLUMN3", true);
                    dic.Add("COLUMN4", true);
                    dic.Add("COLUMN5", true);
                    dic.Add("COLUMN6", true);
                    dic.Add("COLUMN7", true);
                    dic.Add("COLUMN8", true);
                    dic.Add("COLUMN9", false);
                    dic.Add("COLUMN10", true);
                    dic.Add("COLUMN11", false);
                    dic.Add("COLUMN21", false);
                    dic.Add("COLUMN12", true);
                    dic.Add("COLUMN0", true);
                    // COLUMN13, COLUMN14 and COLUMN16 to COLUMN20 exist only when GlobalDemoSystem
                    // equals 1 or GetRecommendReportFlagParam returns "1"; the second call runs
                    // only when the first test fails. Otherwise the result has no such keys, so it
                    // holds seventeen pairs instead of twenty-four. The stored path above always
                    // yields all twenty-four.
                    if ((GlobalView.GlobalDemoSystem == 1 || GlobalView.GetRecommendReportFlagParam() == "1"))
                    {
                        dic.Add("COLUMN13", true);
                        dic.Add("COLUMN14", true);
                        dic.Add("COLUMN16", false);
                        dic.Add("COLUMN17", false);
                        dic.Add("COLUMN18", false);
                        dic.Add("COLUMN19", false);
                        dic.Add("COLUMN20", false);
                    }
                    // COLUMN15, COLUMN22 and COLUMN23 are always present in these defaults but
                    // hidden, whatever the flag test above decided.
                    dic.Add("COLUMN15", false);
                    dic.Add("COLUMN22", false);
                    dic.Add("COLUMN23", false);
                }
            }
            else if (table_type.IndexOf("emailoutboxdetail|") == 0)
            {
                //员工发送邮件集合 | 别名 
                dic.Add("COLUMN1", true);
                // The bar in "emailoutboxdetail|" is part of the prefix, so the bare name
                // "emailoutboxdetail" does not match here and falls through to the final else.
                // Matching names get three fixed shown keys, COLUMN1 to COLUMN3, with no
                // saved-settings lookup.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
            }
            else if (table_type.IndexOf("floatingdetail|") == 0)
            {
                //员工浮动情况集合 | 别名 
                dic.Add("COLUMN1", true);
                // floatingdetail| names get six fixed shown keys, COLUMN1 to COLUMN6, with no
                // lookup. Any alias after the bar therefore gives the same result.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
            }
            else if (table_type.IndexOf("RecommendConsultantDetail|") == 0 || table_type.IndexOf("PlanRecommendConsultantDetail|") == 0)
            {
                //顾问推荐集合 | 别名 |  支持部门单元筛选 
                dic.Add("COLUMN1", true);
                // Both prefixes require the bar. "RecommendConsultantDetail|x" and
                // "PlanRecommendConsultantDetail|x" both get the same seven shown keys, COLUMN1 to
                // COLUMN7, and no COLUMN0.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
            }
            else if (table_type.IndexOf("RecommendBDDetail|") == 0)
            {
                //BD推荐集合 | 别名 |  支持部门单元筛选 
                dic.Add("COLUMN1", true);
                // RecommendBDDetail| names get the same seven shown keys as the consultant branch
                // above. They are matched in a separate test, and nothing is read from the
                // database.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
            }
            else if (table_type.IndexOf("PhoneRemark|") == 0 || table_type.IndexOf("F13TJList|") == 0)
            {
                //电话备注集合 | 别名
                dic.Add("COLUMN1", true);
                // PhoneRemark| and F13TJList| names share four fixed shown keys, COLUMN1 to
                // COLUMN4. There is no lookup and no COLUMN0.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
            }
            else if (table_type == "PainRY")
            {
                //人员筛选 |  支持部门单元筛选 
                dic.Add("COLUMN1", true);
                // PainRY, PainRY1, PainRY2 and PainRY3 are each exact names with their own branch,
                // so a name such as PainRY4 matches none of them. PainRY shows COLUMN1 to COLUMN10
                // and has COLUMN0 present but hidden.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
                dic.Add("COLUMN8", true);
                dic.Add("COLUMN9", true);
                dic.Add("COLUMN10", true);
                dic.Add("COLUMN0", false);
            }
            else if (table_type == "PainRY1")
            {
                //人员筛选 |  支持部门单元筛选 
                dic.Add("COLUMN1", true);
                // PainRY1 gives exactly the same eleven pairs as PainRY, in the same order.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
                dic.Add("COLUMN8", true);
                dic.Add("COLUMN9", true);
                dic.Add("COLUMN10", true);
                dic.Add("COLUMN0", false);
            }
            else if (table_type == "loginlogv16")
            {
                // loginlogv16 keeps COLUMN4 hidden and the other three keys shown. COLUMN4 is
                // added before COLUMN3, which only changes the order of the pairs.
                dic.Add("COLUMN1", true);
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN4", false);
                dic.Add("COLUMN3", true);
            }
            else if (table_type == "onlineuser")
            {
                // onlineuser shows four keys, with COLUMN0 added second, between COLUMN1 and
                // COLUMN2.
                dic.Add("COLUMN1", true);
                dic.Add("COLUMN0", true);
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
            }
            else if (table_type == "LastRN")
            {
                // LastRN gets five fixed shown keys, COLUMN1 to COLUMN5, and no COLUMN0.
                dic.Add("COLUMN1", true);
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
            }
            else if (table_type == "ProjectNew" || table_type == "ProjectNew1" || table_type == "ProjectNew2")
            {
                // ProjectNew, ProjectNew1 and ProjectNew2 must match exactly. Each gets COLUMN1 to
                // COLUMN6 and COLUMN0, all shown.
                dic.Add("COLUMN1", true);
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN0", true);
            }
            else if (table_type == "KeyGZ")
            {
                // KeyGZ gets COLUMN1 to COLUMN12, all shown, and no COLUMN0 key.
                dic.Add("COLUMN1", true);
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
                dic.Add("COLUMN8", true);
                dic.Add("COLUMN9", true);
                dic.Add("COLUMN10", true);
                dic.Add("COLUMN11", true);
                dic.Add("COLUMN12", true);
            }
            else if (table_type == "PainRY2")
            {
                //人员筛选 |  支持部门单元筛选 
                dic.Add("COLUMN1", true);
                // PainRY2 stops at COLUMN9, so unlike PainRY and PainRY1 it has no COLUMN10 key.
                // COLUMN0 is present but hidden.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
                dic.Add("COLUMN8", true);
                dic.Add("COLUMN9", true);
                dic.Add("COLUMN0", false);
            }
            else if (table_type == "PainRY3")
            {
                //人员筛选 |  支持部门单元筛选 
                dic.Add("COLUMN1", true);
                // PainRY3 stops at COLUMN8 and leaves out both COLUMN9 and COLUMN10. COLUMN0 is
                // again present but hidden.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
                dic.Add("COLUMN8", true);
                dic.Add("COLUMN0", false);
            }
            else if (table_type == "CustomerTJ")
            {
                //客户统计 |  支持部门单元筛选 
                strsql = "select Fields from KPIFieldSet where tablename='" + table_type.Replace("'", "''") + "' and CreUser=" + user.UserID.ToString();
                // CustomerTJ reads the user's saved row under its exact name. Nothing is stripped,
                // because the name must equal CustomerTJ and so contains no bar. There is no
                // shared-row fallback here.
                Object obj = da.ExecuteScalar(strsql);           //获字段
                if (Convert.IsDBNull(obj) || obj == null)
                {
                    obj = "";
                }
                rs = obj.ToString();
                if (rs.Trim() != "")
                {
                    if (rs.IndexOf("\"COLUMN1\":true") > 0)
                    {
                        dic.Add("COLUMN1", true);
                    }
                    else
                    {
                        dic.Add("COLUMN1", false);
                    }
                    if (rs.IndexOf("\"COLUMN2\":true") > 0)
                    {
                        dic.Add("COLUMN2", true);
                    }
                    else
                    {
                        dic.Add("COLUMN2", false);
                    }
                    if (rs.IndexOf("\"COLUMN3\":true") > 0)
                    {
                        dic.Add("COLUMN3", true);
                    }
                    else
                    {
                        dic.Add("COLUMN3", false);
                    }
                    if (rs.IndexOf("\"COLUMN4\":true") > 0)
                    {
                        dic.Add("COLUMN4", true);
                    }
                    else
                    {
                        dic.Add("COLUMN4", false);
                    }
                    if (rs.IndexOf("\"COLUMN5\":true") > 0)
                    {
                        dic.Add("COLUMN5", true);
                    }
                    else
                    {
                        dic.Add("COLUMN5", false);
                    }
                    if (rs.IndexOf("\"COLUMN6\":true") > 0)
                    {
                        dic.Add("COLUMN6", true);
                    }
                    else
                    {
                        dic.Add("COLUMN6", false);
                    }
                    if (rs.IndexOf("\"COLUMN7\":true") > 0)
                    {
                        dic.Add("COLUMN7", true);
                    }
                    else
                    {
                        dic.Add("COLUMN7", false);
                    }
                    if (rs.IndexOf("\"COLUMN8\":true") > 0)
                    {
                        dic.Add("COLUMN8", true);
                    }
                    else
                    {
                        dic.Add("COLUMN8", false);
                    }
                    if (rs.IndexOf("\"COLUMN9\":true") > 0)
                    {
                        dic.Add("COLUMN9", true);
                    }
                    else
                    {
                        dic.Add("COLUMN9", false);
                    }
                    if (rs.IndexOf("\"COLUMN10\":true") > 0)
                    {
                        dic.Add("COLUMN10", true);
                    }
                    else
                    {
                        dic.Add("COLUMN10", false);
                    }
                    if (rs.IndexOf("\"COLUMN11\":true") > 0)
                    {
                        dic.Add("COLUMN11", true);
                    }
                    else
                    {
                        dic.Add("COLUMN11", false);
                    }
                    // COLUMN21 is tested right after COLUMN11, and COLUMN22 right after COLUMN18.
                    // Even so, the stored path still ends with every key from COLUMN0 to COLUMN23.
                    if (rs.IndexOf("\"COLUMN21\":true") > 0)
                    {
                        dic.Add("COLUMN21", true);
                    }
                    else
                    {
                        dic.Add("COLUMN21", false);
                    }
                    if (rs.IndexOf("\"COLUMN12\":true") > 0)
                    {
                        dic.Add("COLUMN12", true);
                    }
                    else
                    {
                        dic.Add("COLUMN12", false);
                    }
                    if (rs.IndexOf("\"COLUMN13\":true") > 0)
                    {
                        dic.Add("COLUMN13", true);
                    }
                    else
                    {
                        dic.Add("COLUMN13", false);
                    }
                    if (rs.IndexOf("\"COLUMN14\":true") > 0)
                    {
                        dic.Add("COLUMN14", true);
                    }
                    else
                    {
                        dic.Add("COLUMN14", false);
                    }
                    if (rs.IndexOf("\"COLUMN15\":true") > 0)
                    {
                        dic.Add("COLUMN15", true);
                    }
                    else
                    {
                        dic.Add("COLUMN15", false);
                    }
                    if (rs.IndexOf("\"COLUMN16\":true") > 0)
                    {
                        dic.Add("COLUMN16", true);
                    }
                    else
                    {
                        dic.Add("COLUMN16", false);
                    }
                    if (rs.IndexOf("\"COLUMN17\":true") > 0)
                    {
                        dic.Add("COLUMN17", true);
                    }
                    else
                    {
                        dic.Add("COLUMN17", false);
                    }
                    if (rs.IndexOf("\"COLUMN18\":true") > 0)
                    {
                        dic.Add("COLUMN18", true);
                    }
                    else
                    {
                        dic.Add("COLUMN18", false);
                    }
                    if (rs.IndexOf("\"COLUMN22\":true") > 0)
                    {
                        dic.Add("COLUMN22", true);
                    }
                    else
                    {
                        dic.Add("COLUMN22", false);
                    }
                    if (rs.IndexOf("\"COLUMN19\":true") > 0)
                    {
                        dic.Add("COLUMN19", true);
                    }
                    else
                    {
                        dic.Add("COLUMN19", false);
                    }
                    if (rs.IndexOf("\"COLUMN20\":true") > 0)
                    {
                        dic.Add("COLUMN20", true);
                    }
                    else
                    {
                        dic.Add("COLUMN20", false);
                    }
                    if (rs.IndexOf("\"COLUMN0\":true") > 0)
                    {
                        dic.Add("COLUMN0", true);
                    }
                    else
                    {
                        dic.Add("COLUMN0", false);
                    }
                    if (rs.IndexOf("\"COLUMN23\":true") > 0)
                    {
                        dic.Add("COLUMN23", true);
                    }
                    else
                    {
                        dic.Add("COLUMN23", false);
                    }
                }
                else
                {
                    // Defaults for CustomerTJ: COLUMN1 to COLUMN6, COLUMN8 to COLUMN13 and
                    // COLUMN21 are shown. COLUMN7, COLUMN14 to COLUMN20, COLUMN22, COLUMN23 and
                    // COLUMN0 are hidden. That is the same twenty-four keys as the stored path.
                    dic.Add("COLUMN1", true);
                    dic.Add("COLUMN2", true);
                    dic.Add("COLUMN3", true);
                    dic.Add("COLUMN4", true);
                    dic.Add("COLUMN5", true);
                    dic.Add("COLUMN6", true);
                    dic.Add("COLUMN7", false);
                    dic.Add("COLUMN8", true);
                    dic.Add("COLUMN9", true);
                    dic.Add("COLUMN10", true);
                    dic.Add("COLUMN11", true);
                    dic.Add("COLUMN21", true);
                    dic.Add("COLUMN12", true);
                    dic.Add("COLUMN13", true);
                    dic.Add("COLUMN14", false);
                    dic.Add("COLUMN15", false);
                    dic.Add("COLUMN16", false);
                    dic.Add("COLUMN17", false);
                    dic.Add("COLUMN18", false);
                    dic.Add("COLUMN22", false);
                    dic.Add("COLUMN19", false);
                    dic.Add("COLUMN20", false);
                    dic.Add("COLUMN0", false);
                    dic.Add("COLUMN23", false);
                }
            }
            else if (table_type == "CustomerPayTJ")
            {
                //客户收费统计 |  支持部门单元筛选 
                dic.Add("COLUMN1", true);
                // CustomerPayTJ is fixed: eight shown keys, COLUMN1 to COLUMN8, and no lookup,
                // unlike CustomerTJ above.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
                dic.Add("COLUMN8", true);
            }
            else if (table_type == "CustomerConnect")
            {
                //客户沟通统计表 |  支持部门单元筛选 
                strsql = "select Fields from KPIFieldSet where tablename='" + table_type.Replace("'", "''") + "' and CreUser=" + user.UserID.ToString();
                // CustomerConnect reads saved settings under its exact name. Either path yields
                // the fifteen keys COLUMN0 to COLUMN14.
                Object obj = da.ExecuteScalar(strsql);           //获字段
                if (Convert.IsDBNull(obj) || obj == null)
                {
                    obj = "";
                }
                rs = obj.ToString();
                if (rs.Trim() != "")
                {
                    if (rs.IndexOf("\"COLUMN1\":true") > 0)
                    {
                        dic.Add("COLUMN1", true);
                    }
                    else
                    {
                        dic.Add("COLUMN1", false);
                    }
                    if (rs.IndexOf("\"COLUMN2\":true") > 0)
                    {
                        dic.Add("COLUMN2", true);
                    }
                    else
                    {
                        dic.Add("COLUMN2", false);
                    }
                    if (rs.IndexOf("\"COLUMN3\":true") > 0)
                    {
                        dic.Add("COLUMN3", true);
                    }
                    else
                    {
                        dic.Add("COLUMN3", false);
                    }
                    if (rs.IndexOf("\"COLUMN4\":true") > 0)
                    {
                        dic.Add("COLUMN4", true);
                    }
                    else
                    {
                        dic.Add("COLUMN4", false);
                    }
                    if (rs.IndexOf("\"COLUMN5\":true") > 0)
                    {
                        dic.Add("COLUMN5", true);
                    }
                    else
                    {
                        dic.Add("COLUMN5", false);
                    }
                    if (rs.IndexOf("\"COLUMN6\":true") > 0)
                    {
                        dic.Add("COLUMN6", true);
                    }
                    else
                    {
                        dic.Add("COLUMN6", false);
                    }
                    if (rs.IndexOf("\"COLUMN7\":true") > 0)
                    {
                        dic.Add("COLUMN7", true);
                    }
                    else
                    {
                        dic.Add("COLUMN7", false);
                    }
                    if (rs.IndexOf("\"COLUMN8\":true") > 0)
                    {
                        dic.Add("COLUMN8", true);
                    }
                    else
                    {
                        dic.Add("COLUMN8", false);
                    }
                    if (rs.IndexOf("\"COLUMN9\":true") > 0)
                    {
                        dic.Add("COLUMN9", true);
                    }
                    else
                    {
                        dic.Add("COLUMN9", false);
                    }
                    if (rs.IndexOf("\"COLUMN10\":true") > 0)
                    {
                        dic.Add("COLUMN10", true);
                    }
                    else
                    {
                        dic.Add("COLUMN10", false);
                    }
                    if (rs.IndexOf("\"COLUMN11\":true") > 0)
                    {
                        dic.Add("COLUMN11", true);
                    }
                    else
                    {
                        dic.Add("COLUMN11", false);
                    }
                    if (rs.IndexOf("\"COLUMN12\":true") > 0)
                    {
                        dic.Add("COLUMN12", true);
                    }
                    else
                    {
                        dic.Add("COLUMN12", false);
                    }
                    if (rs.IndexOf("\"COLUMN13\":true") > 0)
                    {
                        dic.Add("COLUMN13", true);
                    }
                    else
                    {
                        dic.Add("COLUMN13", false);
                    }
                    if (rs.IndexOf("\"COLUMN14\":true") > 0)
                    {
                        dic.Add("COLUMN14", true);
                    }
                    else
                    {
                        dic.Add("COLUMN14", false);
                    }
                    if (rs.IndexOf("\"COLUMN0\":true") > 0)
                    {
                        dic.Add("COLUMN0", true);
                    }
                    else
                    {
                        dic.Add("COLUMN0", false);
                    }
                }
                else
                {
                    // Defaults hide COLUMN2 to COLUMN5 and COLUMN0, and show COLUMN1 and COLUMN6
                    // to COLUMN14.
                    dic.Add("COLUMN1", true);
                    dic.Add("COLUMN2", false);
                    dic.Add("COLUMN3", false);
                    dic.Add("COLUMN4", false);
                    dic.Add("COLUMN5", false);
                    dic.Add("COLUMN6", true);
                    dic.Add("COLUMN7", true);
                    dic.Add("COLUMN8", true);
                    dic.Add("COLUMN9", true);
                    dic.Add("COLUMN10", true);
                    dic.Add("COLUMN11", true);
                    dic.Add("COLUMN12", true);
                    dic.Add("COLUMN13", true);
                    dic.Add("COLUMN14", true);
                    dic.Add("COLUMN0", false);
                }
            }
            else if (table_type == "HTReport" || table_type.IndexOf("HTReportDetail") == 0)
            {
                //客户信息表|贡献明细 |  支持部门单元筛选 
                dic.Add("COLUMN1", true);
                // HTReport must match exactly, but HTReportDetail is a prefix, so
                // "HTReportDetail|9" lands here too. Both get nine fixed shown keys, COLUMN0 to
                // COLUMN8.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
                dic.Add("COLUMN8", true);
                dic.Add("COLUMN0", true);
            }
            else if (table_type == "managementlevel")
            {
                //绩效表|贡献明细 |  支持部门单元筛选 
                dic.Add("COLUMN1", true);
                // managementlevel gets six shown keys, COLUMN0 to COLUMN5, with COLUMN0 added
                // second.
                dic.Add("COLUMN0", true);
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
            }
            else if (table_type == "BDF7Detail" || table_type == "RMF7Detail" || table_type.IndexOf("BDF7Detail")==0 || table_type.IndexOf("RMF7Detail") == 0)
            {
                //客户信息表|贡献明细 |  支持部门单元筛选 
                dic.Add("COLUMN1", true);
                // Any name starting with BDF7Detail or RMF7Detail, the bare names included, gets
                // four fixed shown keys, COLUMN1 to COLUMN4.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
            }
            else if (table_type == "BDClue")
            {
                //查看市场线索 
                dic.Add("COLUMN1", true);
                // BDClue gets six fixed shown keys, COLUMN1 to COLUMN6.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
            }
            else if (table_type.IndexOf("F13Detail") == 0 || table_type.IndexOf("F162Detail") == 0)
            {
                //单人管单个信息 |  支持部门单元筛选 |  别名
                //F6_3detail
                //F13detail
                if (table_type.IndexOf("F13Detail") == 0)
                {
                    // Names starting with F13Detail get COLUMN1 and COLUMN2 shown before the
                    // shared keys below.
                    dic.Add("COLUMN1", true);
                    dic.Add("COLUMN2", true);
                }
                else if (table_type.IndexOf("F6_3Detail") == 0 || table_type.IndexOf("F162Detail") == 0)
                {
                    // Inside this branch, any name that does not start with F13Detail must start
                    // with F162Detail, so the else test picks out those names and gives them
                    // COLUMN1 and COLUMN2 hidden. Names beginning with F6_3Detail fail the outer
                    // condition and are handled further down.
                    dic.Add("COLUMN1", false);
                    dic.Add("COLUMN2", false);
                }
                // COLUMN3 to COLUMN7 are shown for both prefixes, so every name here yields seven
                // keys and no COLUMN0.
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
            }
            else if (table_type.IndexOf("F7Detail") == 0)
            {
                //F7Detail
                dic.Add("COLUMN1", true);
                // F7Detail names get twelve fixed shown keys. Names starting with BDF7Detail or
                // RMF7Detail went to the earlier branch; they do not begin with F7Detail and could
                // not match here anyway.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
                dic.Add("COLUMN8", true);
                dic.Add("COLUMN9", true);
                dic.Add("COLUMN10", true);
                dic.Add("COLUMN11", true);
                dic.Add("COLUMN12", true);
            }
            else if (table_type.IndexOf("AllRemarkDetail")==0)
            {
                //动态列 备注
                dic.Add("COLUMN1", true);
                // Names beginning with AllRemarkDetail get seven fixed shown keys, COLUMN1 to
                // COLUMN7.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
            }
            else if (table_type.IndexOf("F6_3Detail") == 0)
            {
                //F6_3Detail
                dic.Add("COLUMN1", true);
                // F6_3Detail names land here, because the earlier F13Detail branch only admits
                // F13Detail and F162Detail names. They get six shown keys.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
            }
            else if (table_type.IndexOf("ConsultantPhoneInterviewDetail") == 0)
            {
                //动态列|当前总监的部门(支持总监查看)
                dic.Add("COLUMN1", true);
                // ConsultantPhoneInterviewDetail is a prefix without a bar, so any name beginning
                // with it matches. It gets six shown keys.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
            }

            else if (table_type.IndexOf("ConsultantInterviewDetail|") == 0)
            {
                //顾问推荐其他候选人面试集合 | 别名 |  支持部门单元筛选 
                dic.Add("COLUMN1", true);
                // ConsultantInterviewDetail| requires the bar, and it does not overlap the
                // phone-interview prefix above. It gets six shown keys.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
            }

            else if (table_type.IndexOf("OfferNegotiation|") == 0)
            {
                //候选人offer谈判记录 | 别名 
                dic.Add("COLUMN1", true);
                // OfferNegotiation| names get seven fixed shown keys, COLUMN1 to COLUMN7.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
            }
            else if (table_type.IndexOf("ConsultantF2FInterviewDetail|") == 0)
            {
                //顾问推荐在本司面试集合 | 别名 |  支持部门单元筛选 
                dic.Add("COLUMN1", true);
                // ConsultantF2FInterviewDetail| names get seven shown keys, one more than the
                // plain consultant-interview branch.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
            }
            else if (table_type == "ProjectRecycleBin")
            {
                //项目回收站 |  支持部门单元负责人筛选 
                dic.Add("COLUMN13", true);
                // ProjectRecycleBin adds COLUMN13 and COLUMN14 first and keeps COLUMN0 present but
                // hidden. Every other key from COLUMN1 to COLUMN12 is shown.
                dic.Add("COLUMN14", true);
                dic.Add("COLUMN1", true);
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
                dic.Add("COLUMN8", true);
                dic.Add("COLUMN9", true);
                dic.Add("COLUMN10", true);
                dic.Add("COLUMN11", true);
                dic.Add("COLUMN12", true);
                dic.Add("COLUMN0", false);
            }
            else if (table_type.IndexOf("NewProjectDetail") == 0 || table_type.IndexOf("WarningNewProjectDetail1|") == 0 || table_type.IndexOf("WarningNewProjectDetail1Customer|") == 0 || table_type.IndexOf("WarningNewProjectDetail2|") == 0 || table_type.IndexOf("WarningNewProjectDetail2Customer|") == 0 || table_type.IndexOf("WarningNewProjectDetail3|") == 0 || table_type.IndexOf("WarningNewProjectDetail3Customer|") == 0 || table_type.IndexOf("WarningNewProjectDetail3|") == 0 || table_type.IndexOf("BDNewProjectDetail") == 0 || table_type.IndexOf("DesktopNewProjectDetail|") == 0 || table_type.IndexOf("DesktopNewProjectDetailCustomer|") == 0 || table_type.IndexOf("NewProjectDetailForCustomer|") == 0 || table_type.IndexOf("NewProjectDetailForCustomerF12|") == 0 || table_type.IndexOf("NewProjectDetailForCustomerF13|") == 0 || table_type.IndexOf("NewProjectDetailForCustomerF14|") == 0 || table_type.IndexOf("NewProjectDetailForCustomerF15|") == 0 || table_type.IndexOf("NewProjectDetailForCustomerF19|") == 0 || table_type.IndexOf("LiveProjectF162Detail|") == 0)
            {
                //新增项目集合|当前总监的部门(支持总监查看) | 增加批量查询功能
                dic.Add("COLUMN1", true);
                // New-project names get twelve shown keys and a hidden COLUMN0. The prefix
                // "NewProjectDetail", which has no bar, already admits every
                // NewProjectDetailForCustomer variant listed after it. LiveProjectF162Detail|
                // names are also decided here, not in the LiveProjectDetail branch below.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
                dic.Add("COLUMN8", true);
                dic.Add("COLUMN9", true);
                dic.Add("COLUMN10", true);
                dic.Add("COLUMN11", true);
                dic.Add("COLUMN12", true);
                dic.Add("COLUMN0", false);
            }
            else if (table_type.IndexOf("LiveProjectDetail") == 0)
            {
                //在线项目|当前总监的部门(支持总监查看)
                dic.Add("COLUMN1", true);
                // LiveProjectDetail names get twelve shown keys. Unlike the new-project branch
                // above, they get no COLUMN0 key.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
                dic.Add("COLUMN8", true);
                dic.Add("COLUMN9", true);
                dic.Add("COLUMN10", true);
                dic.Add("COLUMN11", true);
                dic.Add("COLUMN12", true);
            }
            else if (table_type == "KeyConnectLSRecord")
            {
                //联系沟通记录表|支持查看部门和小组 
                dic.Add("COLUMN1", true);
                // KeyConnectLSRecord gets nine shown keys, COLUMN0 to COLUMN8, with COLUMN7 and
                // COLUMN8 added right after COLUMN1.
                dic.Add("COLUMN7", true);
                dic.Add("COLUMN8", true);
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN0", true);
            }
            else if (table_type == ("LYMoneyCashDetails"))
            {
                //获取筛选项字段
                strsql = "select Fields from KPIFieldSet where tablename='" + table_type.Replace("'", "''") + "' and CreUser=" + user.UserID.ToString();
                // LYMoneyCashDetails reads saved settings under its exact name. The stored path
                // yields COLUMN0 to COLUMN26, twenty-seven keys.
                Object obj = da.ExecuteScalar(strsql);           //获字段
                if (Convert.IsDBNull(obj) || obj == null)
                {
                    obj = "";
                }
                rs = obj.ToString();


                if (rs.Trim() != "")
                {
                    if (rs.IndexOf("\"COLUMN1\":true") > 0)
                    {
                        dic.Add("COLUMN1", true);
                    }
                    else
                    {
                        dic.Add("COLUMN1", false);
                    }
                    if (rs.IndexOf("\"COLUMN2\":true") > 0)
                    {
                        dic.Add("COLUMN2", true);
                    }
                    else
                    {
                        dic.Add("COLUMN2", false);
                    }
                    if (rs.IndexOf("\"COLUMN3\":true") > 0)
                    {
                        dic.Add("COLUMN3", true);
                    }
                    else
                    {
                        dic.Add("COLUMN3", false);
                    }
                    if (rs.IndexOf("\"COLUMN4\":true") > 0)
                    {
                        dic.Add("COLUMN4", true);
                    }
                    else
                    {
                        dic.Add("COLUMN4", false);
                    }
                    if (rs.IndexOf("\"COLUMN5\":true") > 0)
                    {
                        dic.Add("COLUMN5", true);
                    }
                    else
                    {
                        dic.Add("COLUMN5", false);
                    }
                    if (rs.IndexOf("\"COLUMN6\":true") > 0)
                    {
                        dic.Add("COLUMN6", true);
                    }
                    else
                    {
                        dic.Add("COLUMN6", false);
                    }
                    if (rs.IndexOf("\"COLUMN7\":true") > 0)
                    {
                        dic.Add("COLUMN7", true);
                    }
                    else
                    {
                        dic.Add("COLUMN7", false);
                    }
                    if (rs.IndexOf("\"COLUMN8\":true") > 0)
                    {
                        dic.Add("COLUMN8", true);
                    }
                    else
                    {
                        dic.Add("COLUMN8", false);
                    }
                    if (rs.IndexOf("\"COLUMN9\":true") > 0)
                    {
                        dic.Add("COLUMN9", true);
                    }
                    else
                    {
                        dic.Add("COLUMN9", false);
                    }
                    if (rs.IndexOf("\"COLUMN10\":true") > 0)
                    {
                        dic.Add("COLUMN10", true);
                    }
                    else
                    {
                        dic.Add("COLUMN10", false);
                    }
                    if (rs.IndexOf("\"COLUMN11\":true") > 0)
                    {
                        dic.Add("COLUMN11", true);
                    }
                    else
                    {
                        dic.Add("COLUMN11", false);
                    }
                    if (rs.IndexOf("\"COLUMN12\":true") > 0)
                    {
                        dic.Add("COLUMN12", true);
                    }
                    else
                    {
                        dic.Add("COLUMN12", false);
                    }
                    if (rs.IndexOf("\"COLUMN13\":true") > 0)
                    {
                        dic.Add("COLUMN13", true);
                    }
                    else
                    {
                        dic.Add("COLUMN13", false);
                    }
                    if (rs.IndexOf("\"COLUMN14\":true") > 0)
                    {
                        dic.Add("COLUMN14", true);
                    }
                    else
                    {
                        dic.Add("COLUMN14", false);
                    }
                    // COLUMN0 is tested between COLUMN14 and COLUMN15. This only sets where the
                    // pair sits in the dictionary.
                    if (rs.IndexOf("\"COLUMN0\":true") > 0)
                    {
                        dic.Add("COLUMN0", true);
                    }
                    else
                    {
                        dic.Add("COLUMN0", false);
                    }                    
                    if (rs.IndexOf("\"COLUMN15\":true") > 0)
                    {
                        dic.Add("COLUMN15", true);
                    }
                    else
                    {
                        dic.Add("COLUMN15", false);
                    }
                    if (rs.IndexOf("\"COLUMN16\":true") > 0)
                    {
                        dic.Add("COLUMN16", true);
                    }
                    else
                    {
                        dic.Add("COLUMN16", false);
                    }
                    if (rs.IndexOf("\"COLUMN17\":true") > 0)
                    {
                        dic.Add("COLUMN17", true);
                    }
                    else
                    {
                        dic.Add("COLUMN17", false);
                    }
                    if (rs.IndexOf("\"COLUMN18\":true") > 0)
                    {
                        dic.Add("COLUMN18", true);
                    }
                    else
                    {
                        dic.Add("COLUMN18", false);
                    }
                    if (rs.IndexOf("\"COLUMN19\":true") > 0)
                    {
                        dic.Add("COLUMN19", true);
                    }
                    else
                    {
                        dic.Add("COLUMN19", false);
                    }
                    if (rs.IndexOf("\"COLUMN20\":true") > 0)
                    {
                        dic.Add("COLUMN20", true);
                    }
                    else
                    {
                        dic.Add("COLUMN20", false);
                    }
                    if (rs.IndexOf("\"COLUMN21\":true") > 0)
                    {
                        dic.Add("COLUMN21", true);
                    }
                    else
                    {
                        dic.Add("COLUMN21", false);
                    }
                    if (rs.IndexOf("\"COLUMN22\":true") > 0)
                    {
                        dic.Add("COLUMN22", true);
                    }
                    else
                    {
                        dic.Add("COLUMN22", false);
                    }
                    if (rs.IndexOf("\"COLUMN23\":true") > 0)
                    {
                        dic.Add("COLUMN23", true);
                    }
                    else
                    {
                        dic.Add("COLUMN23", false);
                    }
                    if (rs.IndexOf("\"COLUMN24\":true") > 0)
                    {
                        dic.Add("COLUMN24", true);
                    }
                    else
                    {
                        dic.Add("COLUMN24", false);
                    }
                    if (rs.IndexOf("\"COLUMN25\":true") > 0)
                    {
                        dic.Add("COLUMN25", true);
                    }
                    else
                    {
                        dic.Add("COLUMN25", false);
                    }
                    if (rs.IndexOf("\"COLUMN26\":true") > 0)
                    {
                        dic.Add("COLUMN26", true);
                    }
                    else
                    {
                        dic.Add("COLUMN26", false);
                    }
                }
                else
                {
                    // Defaults: COLUMN0 to COLUMN18 are all shown and COLUMN19 to COLUMN26 hidden.
                    // COLUMN18 and COLUMN16 are added early, right after COLUMN3, so only the
                    // order differs from a numeric sequence.
                    dic.Add("COLUMN1", true);
                    dic.Add("COLUMN2", true);
                    dic.Add("COLUMN3", true);
                    dic.Add("COLUMN18", true);
                    dic.Add("COLUMN16", true);
                    dic.Add("COLUMN4", true);
                    dic.Add("COLUMN5", true);
                    dic.Add("COLUMN6", true);
                    dic.Add("COLUMN7", true);
                    dic.Add("COLUMN8", true);
                    dic.Add("COLUMN9", true);
                    dic.Add("COLUMN10", true);
                    dic.Add("COLUMN11", true);
                    dic.Add("COLUMN12", true);
                    dic.Add("COLUMN13", true);
                    dic.Add("COLUMN14", true);
                    dic.Add("COLUMN15", true);
                    dic.Add("COLUMN17", true);
                    dic.Add("COLUMN0", true);
                    dic.Add("COLUMN19", false);
                    dic.Add("COLUMN20", false);
                    dic.Add("COLUMN21", false);
                    dic.Add("COLUMN22", false);
                    dic.Add("COLUMN23", false);
                    dic.Add("COLUMN24", false);
                    dic.Add("COLUMN25", false);
                    dic.Add("COLUMN26", false);
                }
            }
            else if (table_type == ("NewLYMoneyCashDetails"))
            {
                //按进单情况记录汇总表 | 别名 
                dic.Add("COLUMN1", true);
                // NewLYMoneyCashDetails is a separate exact name from LYMoneyCashDetails and never
                // reads settings. It gets twenty-five shown keys, COLUMN1 to COLUMN25, and no
                // COLUMN0.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
                dic.Add("COLUMN8", true);
                dic.Add("COLUMN9", true);
                dic.Add("COLUMN10", true);
                dic.Add("COLUMN11", true);
                dic.Add("COLUMN12", true);
                dic.Add("COLUMN13", true);
                dic.Add("COLUMN14", true);
                dic.Add("COLUMN15", true);
                dic.Add("COLUMN16", true);
                dic.Add("COLUMN17", true);
                dic.Add("COLUMN18", true);
                dic.Add("COLUMN19", true);
                dic.Add("COLUMN20", true);
                dic.Add("COLUMN21", true);
                dic.Add("COLUMN22", true);
                dic.Add("COLUMN23", true);
                dic.Add("COLUMN24", true);
                dic.Add("COLUMN25", true);
            }
            else if (table_type == ("OverTimeTable"))
            {
                //超期统计汇总表 | 别名 
                dic.Add("COLUMN1", true);
                // OverTimeTable gets five fixed shown keys, COLUMN1 to COLUMN5.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
            }
            else if (table_type ==("RefuseOffer"))
            {
                //拒接offer统计表 | 别名 
                dic.Add("COLUMN1", true);
                // RefuseOffer gets ten fixed shown keys, COLUMN0 to COLUMN9.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
                dic.Add("COLUMN8", true);
                dic.Add("COLUMN9", true);
                dic.Add("COLUMN0", true);
            }
            else if (table_type == "ProjectResumeTable" || table_type == "ProjectResumeTableparttime" || table_type.IndexOf("PipelineProjectResumeTable|")==0 || table_type.IndexOf("ProjectTJProjectResumeTableDetail|") ==0|| table_type.IndexOf("ProjectResumeTableDetail|")==0 || table_type.IndexOf("ProjectResumeTableDetailByUser|")==0 || table_type.IndexOf("DesktopProjectResumeTableDetail|")==0 || table_type.IndexOf("DesktopProjectResumeTableDetailCustomer|") ==0|| table_type.IndexOf("PassLineTableDetail|")==0)
            {
                //推荐人数汇总统计表 | 别名 | 支持单元部门筛选  
                string fieldswhere = table_type;
                // Recommend-count names share saved rows by base name: the text before the first
                // bar is the lookup key. So "ProjectResumeTableDetail|12" and
                // "ProjectResumeTableDetail|13" read the same row. The exact names
                // ProjectResumeTable and ProjectResumeTableparttime each keep their own row.
                int iwhere = fieldswhere.IndexOf("|");
                if (iwhere > 0)
                {
                    fieldswhere = fieldswhere.Substring(0, iwhere);
                }
                // The user's own saved row is tried first. The shared row below is read only when
                // this query gives nothing usable.
                strsql = "select Fields from KPIFieldSet where TableName='" + fieldswhere.Replace("'", "''") + "' and CreUser=" + user.UserID.ToString();
                Object obj = da.ExecuteScalar(strsql);           //获字段
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    // rs is set only when a real value came back, and it is trimmed as it is read.
                    // Otherwise it keeps its initial empty string.
                    rs = obj.ToString().Trim();
                }
                // An empty rs covers three cases: no row, a NULL value, and blank text. Any of
                // them triggers the fallback query.
                if (rs == "")
                {
                    // KPIFieldSetApplyAll is keyed by table name alone, with no user condition.
                    // Its row therefore serves every user who has not saved their own settings.
                    strsql = "select Fields from KPIFieldSetApplyAll where TableName='" + fieldswhere.Replace("'", "''") + "'";
                    obj = da.ExecuteScalar(strsql);           //获字段
                    if (!Convert.IsDBNull(obj) && obj != null)
                    {
                        rs = obj.ToString().Trim();
                    }
                }
                // rs has already been trimmed on both query paths, so this is the same emptiness
                // test as above, now taken after the fallback.
                if (rs.Trim() != "")
                {
                    // The loop builds each key from its index: when i is 3 it searches for
                    // "COLUMN3":true and adds COLUMN3. With i running from 0 to 16, the stored
                    // path yields seventeen keys, COLUMN0 to COLUMN16, which match the default set
                    // below.
                    for (int i = 0; i < 17; i++)
                    {
                        if (rs.IndexOf("\"COLUMN" + i.ToString() + "\":true") > 0)
                        {
                            dic.Add("COLUMN" + i.ToString(), true);
                        }
                        else
                        {
                            dic.Add("COLUMN" + i.ToString(), false);
                        }

                    }
                }
                else
                {
                    // Defaults: COLUMN0 to COLUMN9 and COLUMN15 are shown; COLUMN10 to COLUMN14
                    // and COLUMN16 are hidden.
                    dic.Add("COLUMN1", true);
                    dic.Add("COLUMN2", true);
                    dic.Add("COLUMN3", true);
                    dic.Add("COLUMN4", true);
                    dic.Add("COLUMN5", true);
                    dic.Add("COLUMN10", false);
                    dic.Add("COLUMN11", false);
                    dic.Add("COLUMN12", false);
                    dic.Add("COLUMN13", false);
                    dic.Add("COLUMN14", false);
                    dic.Add("COLUMN15", true);
                    dic.Add("COLUMN16", false);
                    dic.Add("COLUMN6", true);
                    dic.Add("COLUMN7", true);
                    dic.Add("COLUMN8", true);
                    dic.Add("COLUMN9", true);
                    dic.Add("COLUMN0", true);
                }

            }
            else if (table_type ==("CustomerRecycleBin"))
            {
                //客户回收站 |  支持总监部门单元筛选 
                dic.Add("COLUMN10", true);
                // CustomerRecycleBin adds COLUMN10 and COLUMN11 first. It gets eleven shown keys,
                // COLUMN1 to COLUMN11, and no COLUMN0.
                dic.Add("COLUMN11", true);
                dic.Add("COLUMN1", true);
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
                dic.Add("COLUMN8", true);
                dic.Add("COLUMN9", true);
            }
            else if (table_type.IndexOf("NewCustomerDetail") == 0 || table_type.IndexOf("DesktopNewCustomerDetail|") == 0 || table_type.IndexOf("NewCustomerDetailF6|") == 0 || table_type.IndexOf("NewCustomerDetailF7|") == 0 || table_type.IndexOf("NewCustomerDetailF8|") == 0 || table_type.IndexOf("NewCustomerDetailF9|") == 0 || table_type.IndexOf("NewCustomerDetailF13|") == 0)
            {
                //新增客户集合 |当前总监的部门(支持总监查看)
                dic.Add("COLUMN1", true);
                // New-customer names get nine fixed shown keys. "NewCustomerDetail" has no bar, so
                // on its own it admits the F6 to F13 variants listed after it. NewCustomerHRDetail
                // does not start with it and goes to its own branch.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
                dic.Add("COLUMN8", true);
                dic.Add("COLUMN9", true);
            }
            else if (table_type == "Pay1")
            {
                //收费统计表 |  支持部门单元筛选 
                strsql = "select Fields from KPIFieldSet where tablename='" + table_type.Replace("'", "''") + "' and CreUser=" + user.UserID.ToString();
                // Pay1 reads saved settings under its exact name, with no fallback. Either path
                // yields COLUMN0 to COLUMN23.
                Object obj = da.ExecuteScalar(strsql);           //获字段
                if (Convert.IsDBNull(obj) || obj == null)
                {
                    obj = "";
                }
                rs = obj.ToString();

                if (rs.Trim() != "")
                {
                    if (rs.IndexOf("\"COLUMN1\":true") > 0)
                    {
                        dic.Add("COLUMN1", true);
                    }
                    else
                    {
                        dic.Add("COLUMN1", false);
                    }
                    if (rs.IndexOf("\"COLUMN2\":true") > 0)
                    {
                        dic.Add("COLUMN2", true);
                    }
                    else
                    {
                        dic.Add("COLUMN2", false);
                    }
                    if (rs.IndexOf("\"COLUMN3\":true") > 0)
                    {
                        dic.Add("COLUMN3", true);
                    }
                    else
                    {
                        dic.Add("COLUMN3", false);
                    }
                    if (rs.IndexOf("\"COLUMN4\":true") > 0)
                    {
                        dic.Add("COLUMN4", true);
                    }
                    else
                    {
                        dic.Add("COLUMN4", false);
                    }
                    if (rs.IndexOf("\"COLUMN5\":true") > 0)
                    {
                        dic.Add("COLUMN5", true);
                    }
                    else
                    {
                        dic.Add("COLUMN5", false);
                    }
                    if (rs.IndexOf("\"COLUMN6\":true") > 0)
                    {
                        dic.Add("COLUMN6", true);
                    }
                    else
                    {
                        dic.Add("COLUMN6", false);
                    }
                    if (rs.IndexOf("\"COLUMN7\":true") > 0)
                    {
                        dic.Add("COLUMN7", true);
                    }
                    else
                    {
                        dic.Add("COLUMN7", false);
                    }
                    if (rs.IndexOf("\"COLUMN8\":true") > 0)
                    {
                        dic.Add("COLUMN8", true);
                    }
                    else
                    {
                        dic.Add("COLUMN8", false);
                    }
                    if (rs.IndexOf("\"COLUMN9\":true") > 0)
                    {
                        dic.Add("COLUMN9", true);
                    }
                    else
                    {
                        dic.Add("COLUMN9", false);
                    }
                    if (rs.IndexOf("\"COLUMN10\":true") > 0)
                    {
                        dic.Add("COLUMN10", true);
                    }
                    else
                    {
                        dic.Add("COLUMN10", false);
                    }
                    if (rs.IndexOf("\"COLUMN11\":true") > 0)
                    {
                        dic.Add("COLUMN11", true);
                    }
                    else
                    {
                        dic.Add("COLUMN11", false);
                    }
                    if (rs.IndexOf("\"COLUMN12\":true") > 0)
                    {
                        dic.Add("COLUMN12", true);
                    }
                    else
                    {
                        dic.Add("COLUMN12", false);
                    }
                    if (rs.IndexOf("\"COLUMN13\":true") > 0)
                    {
                        dic.Add("COLUMN13", true);
                    }
                    else
                    {
                        dic.Add("COLUMN13", false);
                    }
                    if (rs.IndexOf("\"COLUMN14\":true") > 0)
                    {
                        dic.Add("COLUMN14", true);
                    }
                    else
                    {
                        dic.Add("COLUMN14", false);
                    }
                    if (rs.IndexOf("\"COLUMN15\":true") > 0)
                    {
                        dic.Add("COLUMN15", true);
                    }
                    else
                    {
                        dic.Add("COLUMN15", false);
                    }
                    if (rs.IndexOf("\"COLUMN16\":true") > 0)
                    {
                        dic.Add("COLUMN16", true);
                    }
                    else
                    {
                        dic.Add("COLUMN16", false);
                    }
                    if (rs.IndexOf("\"COLUMN17\":true") > 0)
                    {
                        dic.Add("COLUMN17", true);
                    }
                    else
                    {
                        dic.Add("COLUMN17", false);
                    }
                    if (rs.IndexOf("\"COLUMN18\":true") > 0)
                    {
                        dic.Add("COLUMN18", true);
                    }
                    else
                    {
                        dic.Add("COLUMN18", false);
                    }
                    if (rs.IndexOf("\"COLUMN19\":true") > 0)
                    {
                        dic.Add("COLUMN19", true);
                    }
                    else
                    {
                        dic.Add("COLUMN19", false);
                    }
                    if (rs.IndexOf("\"COLUMN20\":true") > 0)
                    {
                        dic.Add("COLUMN20", true);
                    }
                    else
                    {
                        dic.Add("COLUMN20", false);
                    }
                    if (rs.IndexOf("\"COLUMN21\":true") > 0)
                    {
                        dic.Add("COLUMN21", true);
                    }
                    else
                    {
                        dic.Add("COLUMN21", false);
                    }
                    if (rs.IndexOf("\"COLUMN22\":true") > 0)
                    {
                        dic.Add("COLUMN22", true);
                    }
                    else
                    {
                        dic.Add("COLUMN22", false);
                    }
                    if (rs.IndexOf("\"COLUMN23\":true") > 0)
                    {
                        dic.Add("COLUMN23", true);
                    }
                    else
                    {
                        dic.Add("COLUMN23", false);
                    }
                    if (rs.IndexOf("\"COLUMN0\":true") > 0)
                    {
                        dic.Add("COLUMN0", true);
                    }
                    else
                    {
                        dic.Add("COLUMN0", false);
                    }
                }
                else
                {
                    // Defaults for Pay1: COLUMN1 to COLUMN10 are shown; COLUMN11 to COLUMN23 and
                    // COLUMN0 are hidden.
                    dic.Add("COLUMN1", true);
                    dic.Add("COLUMN2", true);
                    dic.Add("COLUMN3", true);
                    dic.Add("COLUMN4", true);
                    dic.Add("COLUMN5", true);
                    dic.Add("COLUMN6", true);
                    dic.Add("COLUMN7", true);
                    dic.Add("COLUMN8", true);
                    dic.Add("COLUMN9", true);
                    dic.Add("COLUMN10", true);
                    dic.Add("COLUMN11", false);
                    dic.Add("COLUMN12", false);
                    dic.Add("COLUMN13", false);
                    dic.Add("COLUMN14", false);
                    dic.Add("COLUMN15", false);
                    dic.Add("COLUMN16", false);
                    dic.Add("COLUMN17", false);
                    dic.Add("COLUMN18", false);
                    dic.Add("COLUMN19", false);
                    dic.Add("COLUMN20", false);
                    dic.Add("COLUMN21", false);
                    dic.Add("COLUMN22", false);
                    dic.Add("COLUMN23", false);
                    dic.Add("COLUMN0", false);
                }
            }
            else if ((table_type == "RecentAccountsReceivable"))
            {
                //近期预计收费画面 |  支持部门单元筛选 
                dic.Add("COLUMN1", true);
                // RecentAccountsReceivable gets ten fixed shown keys, COLUMN1 to COLUMN10.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
                dic.Add("COLUMN8", true);
                dic.Add("COLUMN9", true);
                dic.Add("COLUMN10", true);
            }
            else if ((table_type == "PayTotal" || table_type == "Pay2" || table_type == "overdue" || table_type.IndexOf("Pay2ForCustomer") == 0 || table_type == "Pay3" || table_type.IndexOf("Pay3ForCustomer|") == 0))
            {
                //已收费汇总表 |  支持部门单元筛选 
                dic.Add("COLUMN1", true);
                // The exact names PayTotal, Pay2, overdue and Pay3 and the prefixes
                // Pay2ForCustomer and Pay3ForCustomer| share these sixteen pairs. COLUMN1 to
                // COLUMN12 are shown; COLUMN13 to COLUMN15 and COLUMN0 are hidden. None of them
                // reads saved settings.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
                dic.Add("COLUMN8", true);
                dic.Add("COLUMN9", true);
                dic.Add("COLUMN10", true);
                dic.Add("COLUMN11", true);
                dic.Add("COLUMN12", true);
                dic.Add("COLUMN13", false);
                dic.Add("COLUMN14", false);
                dic.Add("COLUMN15", false);
                dic.Add("COLUMN0", false);
            }
            else if ((table_type == "paystatistics"))
            {
                //已收费明细统计表 |  
                dic.Add("COLUMN1", true);
                // paystatistics must match exactly. It gets five shown keys, COLUMN1 to COLUMN5.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
            }
            else if ((table_type == "Pay11" || table_type == "Pay12"))
            {
                //欠费统计表 |  支持部门单元筛选 
                dic.Add("COLUMN1", true);
                // Pay11 and Pay12: COLUMN1 to COLUMN11 are shown; COLUMN12 to COLUMN14 and COLUMN0
                // are hidden. COLUMN12 is added before COLUMN8, which only affects order.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
                dic.Add("COLUMN12", false);
                dic.Add("COLUMN8", true);
                dic.Add("COLUMN9", true);
                dic.Add("COLUMN10", true);
                dic.Add("COLUMN11", true);
                dic.Add("COLUMN13", false);
                dic.Add("COLUMN14", false);
                dic.Add("COLUMN0", false);
            }
            else if ((table_type == "InterviewTable"))
            {
                //面试统计表 |  支持部门单元负责人筛选 
                strsql = "select Fields from KPIFieldSet where tablename='" + table_type.Replace("'", "''") + "' and CreUser=" + user.UserID.ToString();
                // InterviewTable reads the user's row under its exact name, with no shared
                // fallback.
                Object obj = da.ExecuteScalar(strsql);           //获字段
                if (Convert.IsDBNull(obj) || obj == null)
                {
                    obj = "";
                }
                rs = obj.ToString();
                if (rs.Trim() != "")
                {
                    if (rs.IndexOf("\"COLUMN1\":true") > 0)
                    {
                        dic.Add("COLUMN1", true);
                    }
                    else
                    {
                        dic.Add("COLUMN1", false);
                    }
                    if (rs.IndexOf("\"COLUMN2\":true") > 0)
                    {
                        dic.Add("COLUMN2", true);
                    }
                    else
                    {
                        dic.Add("COLUMN2", false);
                    }
                    if (rs.IndexOf("\"COLUMN3\":true") > 0)
                    {
                        dic.Add("COLUMN3", true);
                    }
                    else
                    {
                        dic.Add("COLUMN3", false);
                    }
                    if (rs.IndexOf("\"COLUMN4\":true") > 0)
                    {
                        dic.Add("COLUMN4", true);
                    }
                    else
                    {
                        dic.Add("COLUMN4", false);
                    }
                    if (rs.IndexOf("\"COLUMN5\":true") > 0)
                    {
                        dic.Add("COLUMN5", true);
                    }
                    else
                    {
                        dic.Add("COLUMN5", false);
                    }
                    if (rs.IndexOf("\"COLUMN6\":true") > 0)
                    {
                        dic.Add("COLUMN6", true);
                    }
                    else
                    {
                        dic.Add("COLUMN6", false);
                    }
                    if (rs.IndexOf("\"COLUMN7\":true") > 0)
                    {
                        dic.Add("COLUMN7", true);
                    }
                    else
                    {
                        dic.Add("COLUMN7", false);
                    }
                    if (rs.IndexOf("\"COLUMN8\":true") > 0)
                    {
                        dic.Add("COLUMN8", true);
                    }
                    else
                    {
                        dic.Add("COLUMN8", false);
                    }
                    if (rs.IndexOf("\"COLUMN9\":true") > 0)
                    {
                        dic.Add("COLUMN9", true);
                    }
                    else
                    {
                        dic.Add("COLUMN9", false);
                    }
                    if (rs.IndexOf("\"COLUMN10\":true") > 0)
                    {
                        dic.Add("COLUMN10", true);
                    }
                    else
                    {
                        dic.Add("COLUMN10", false);
                    }
                    if (rs.IndexOf("\"COLUMN11\":true") > 0)
                    {
                        dic.Add("COLUMN11", true);
                    }
                    else
                    {
                        dic.Add("COLUMN11", false);
                    }
                    // After COLUMN11, the next key tested is COLUMN18; COLUMN12 to COLUMN17 are
                    // never added for this table. The stored result has fourteen keys: COLUMN0 to
                    // COLUMN11, COLUMN18 and COLUMN19.
                    if (rs.IndexOf("\"COLUMN18\":true") > 0)
                    {
                        dic.Add("COLUMN18", true);
                    }
                    else
                    {
                        dic.Add("COLUMN18", false);
                    }
                    if (rs.IndexOf("\"COLUMN0\":true") > 0)
                    {
                        dic.Add("COLUMN0", true);
                    }
                    else
                    {
                        dic.Add("COLUMN0", false);
                    }
                    if (rs.IndexOf("\"COLUMN19\":true") > 0)
                    {
                        dic.Add("COLUMN19", true);
                    }
                    else
                    {
                        dic.Add("COLUMN19", false);
                    }
                }
                else
                {
                    // The defaults hold the same fourteen keys. COLUMN9 to COLUMN11 and COLUMN19
                    // are hidden and the rest are shown.
                    dic.Add("COLUMN1", true);
                    dic.Add("COLUMN2", true);
                    dic.Add("COLUMN3", true);
                    dic.Add("COLUMN9", false);
                    dic.Add("COLUMN10", false);
                    dic.Add("COLUMN11", false);
                    dic.Add("COLUMN4", true);
                    dic.Add("COLUMN5", true);
                    dic.Add("COLUMN6", true);
                    dic.Add("COLUMN7", true);
                    dic.Add("COLUMN18", true);
                    dic.Add("COLUMN8", true);
                    dic.Add("COLUMN0", true);
                    dic.Add("COLUMN19", false);
                }
            }
            else if (table_type.IndexOf("PipelineInterviewTableDetail")==0)
            {
                // PipelineInterviewTableDetail is tested before the general interview-detail
                // branch, and it does not begin with InterviewTableDetail, so these names are
                // decided here. The text before the bar is the lookup key.
                var tablename = table_type;
                if (table_type.IndexOf("|") > 0)
                {
                    tablename = table_type.Substring(0, table_type.IndexOf("|"));
                }
                strsql = "select Fields from KPIFieldSet where tablename='" + tablename.Replace("'", "''") + "' and CreUser=" + user.UserID.ToString();
                Object obj = da.ExecuteScalar(strsql);
                if (Convert.IsDBNull(obj) || obj == null)
                {
                    obj = "";
                }
                rs = obj.ToString();
                if (rs.Trim() != "")
                {
                    if (rs.IndexOf("\"COLUMN1\":true") > 0)
                    {
                        dic.Add("COLUMN1", true);
                    }
                    else
                    {
                        dic.Add("COLUMN1", false);
                    }
                    if (rs.IndexOf("\"COLUMN2\":true") > 0)
                    {
                        dic.Add("COLUMN2", true);
                    }
                    else
                    {
                        dic.Add("COLUMN2", false);
                    }
                    if (rs.IndexOf("\"COLUMN3\":true") > 0)
                    {
                        dic.Add("COLUMN3", true);
                    }
                    else
                    {
                        dic.Add("COLUMN3", false);
                    }
                    if (rs.IndexOf("\"COLUMN4\":true") > 0)
                    {
                        dic.Add("COLUMN4", true);
                    }
                    else
                    {
                        dic.Add("COLUMN4", false);
                    }
                    if (rs.IndexOf("\"COLUMN5\":true") > 0)
                    {
                        dic.Add("COLUMN5", true);
                    }
                    else
                    {
                        dic.Add("COLUMN5", false);
                    }
                    if (rs.IndexOf("\"COLUMN6\":true") > 0)
                    {
                        dic.Add("COLUMN6", true);
                    }
                    else
                    {
                        dic.Add("COLUMN6", false);
                    }
                    if (rs.IndexOf("\"COLUMN7\":true") > 0)
                    {
                        dic.Add("COLUMN7", true);
                    }
                    else
                    {
                        dic.Add("COLUMN7", false);
                    }
                    if (rs.IndexOf("\"COLUMN8\":true") > 0)
                    {
                        dic.Add("COLUMN8", true);
                    }
                    else
                    {
                        dic.Add("COLUMN8", false);
                    }
                    if (rs.IndexOf("\"COLUMN9\":true") > 0)
                    {
                        dic.Add("COLUMN9", true);
                    }
                    else
                    {
                        dic.Add("COLUMN9", false);
                    }
                    if (rs.IndexOf("\"COLUMN0\":true") > 0)
                    {
                        dic.Add("COLUMN0", true);
                    }
                    else
                    {
                        dic.Add("COLUMN0", false);
                    }
                }
                else
                {
                    // Defaults: all ten keys, COLUMN0 to COLUMN9, are shown. The stored path
                    // yields the same ten.
                    dic.Add("COLUMN1", true);
                    dic.Add("COLUMN2", true);
                    dic.Add("COLUMN3", true);
                    dic.Add("COLUMN4", true);
                    dic.Add("COLUMN5", true);
                    dic.Add("COLUMN6", true);
                    dic.Add("COLUMN7", true);
                    dic.Add("COLUMN8", true);
                    dic.Add("COLUMN9", true);
                    dic.Add("COLUMN0", true);
                }
            }
            else if (table_type.IndexOf("ProjectTJInterviewTableDetail|") == 0 || table_type.IndexOf("ProjectTJInterviewTableDetailForCustomer|") == 0 || table_type.IndexOf("PlanInterviewTableDetail|") == 0|| table_type.IndexOf("InterviewTableDetail") == 0 || table_type.IndexOf("ByUserInterviewTableDetail|") == 0 || table_type.IndexOf("InterviewTableDetailByCustomer")==0 || table_type.IndexOf("InterviewTableDetailPass") == 0)
            {
                //面试统计表 |  支持部门单元负责人筛选 
                var tablename = table_type;
                // The "InterviewTableDetail" prefix already admits InterviewTableDetailByCustomer
                // and InterviewTableDetailPass names. Each base name before the bar has its own
                // saved row, so "InterviewTableDetailPass|3" reads the InterviewTableDetailPass
                // row.
                if (table_type.IndexOf("|") > 0)
                {
                    tablename = table_type.Substring(0, table_type.IndexOf("|"));
                }
                strsql = "select Fields from KPIFieldSet where tablename='" + tablename.Replace("'", "''") + "' and CreUser=" + user.UserID.ToString();
                Object obj = da.ExecuteScalar(strsql);
                if (Convert.IsDBNull(obj) || obj == null)
                {
                    obj = "";
                }
                rs = obj.ToString();
                if (rs.Trim() != "")
                {
                    if (rs.IndexOf("\"COLUMN1\":true") > 0)
                    {
                        dic.Add("COLUMN1", true);
                    }
                    else
                    {
                        dic.Add("COLUMN1", false);
                    }
                    if (rs.IndexOf("\"COLUMN2\":true") > 0)
                    {
                        dic.Add("COLUMN2", true);
                    }
                    else
                    {
                        dic.Add("COLUMN2", false);
                    }
                    if (rs.IndexOf("\"COLUMN3\":true") > 0)
                    {
                        dic.Add("COLUMN3", true);
                    }
                    else
                    {
                        dic.Add("COLUMN3", false);
                    }
                    if (rs.IndexOf("\"COLUMN4\":true") > 0)
                    {
                        dic.Add("COLUMN4", true);
                    }
                    else
                    {
                        dic.Add("COLUMN4", false);
                    }
                    if (rs.IndexOf("\"COLUMN5\":true") > 0)
                    {
                        dic.Add("COLUMN5", true);
                    }
                    else
                    {
                        dic.Add("COLUMN5", false);
                    }
                    if (rs.IndexOf("\"COLUMN6\":true") > 0)
                    {
                        dic.Add("COLUMN6", true);
                    }
                    else
                    {
                        dic.Add("COLUMN6", false);
                    }
                    if (rs.IndexOf("\"COLUMN7\":true") > 0)
                    {
                        dic.Add("COLUMN7", true);
                    }
                    else
                    {
                        dic.Add("COLUMN7", false);
                    }
                    if (rs.IndexOf("\"COLUMN8\":true") > 0)
                    {
                        dic.Add("COLUMN8", true);
                    }
                    else
                    {
                        dic.Add("COLUMN8", false);
                    }
                    if (rs.IndexOf("\"COLUMN0\":true") > 0)
                    {
                        dic.Add("COLUMN0", true);
                    }
                    else
                    {
                        dic.Add("COLUMN0", false);
                    }
                }
                else
                {
                    // Defaults: COLUMN0 to COLUMN8, nine keys, all shown. This is the same set the
                    // stored path yields.
                    dic.Add("COLUMN1", true);
                    dic.Add("COLUMN2", true);
                    dic.Add("COLUMN3", true);
                    dic.Add("COLUMN4", true);
                    dic.Add("COLUMN5", true);
                    dic.Add("COLUMN6", true);
                    dic.Add("COLUMN7", true);
                    dic.Add("COLUMN8", true);
                    dic.Add("COLUMN0", true);
                }
            }
            else if ((table_type.IndexOf("InterviewTotalDetail") == 0 || table_type.IndexOf("ByUserInterviewTotalDetail|") == 0 || table_type.IndexOf("DesktopInterviewTotalDetail") == 0 || table_type.IndexOf("DesktopOverInterviewTotalDetail") == 0 || table_type.IndexOf("InterviewTotalDetailForCustomer|") == 0))
            {
                //面试统计表 |  支持部门单元负责人筛选 
                var tablename = table_type;
                // Interview-total names. DesktopInterviewTotalDetail and
                // DesktopOverInterviewTotalDetail have no bar, so any longer name beginning with
                // them matches. The text before the bar picks the saved row.
                if (table_type.IndexOf("|") > 0)
                {
                    tablename = table_type.Substring(0, table_type.IndexOf("|"));
                }
                strsql = "select Fields from KPIFieldSet where tablename='" + tablename.Replace("'", "''") + "' and CreUser=" + user.UserID.ToString();
                Object obj = da.ExecuteScalar(strsql);           //获字段
                if (Convert.IsDBNull(obj) || obj == null)
                {
                    obj = "";
                }
                rs = obj.ToString();
                if (rs.Trim() != "")
                {
                    if (rs.IndexOf("\"COLUMN1\":true") > 0)
                    {
                        dic.Add("COLUMN1", true);
                    }
                    else
                    {
                        dic.Add("COLUMN1", false);
                    }
                    if (rs.IndexOf("\"COLUMN2\":true") > 0)
                    {
                        dic.Add("COLUMN2", true);
                    }
                    else
                    {
                        dic.Add("COLUMN2", false);
                    }
                    if (rs.IndexOf("\"COLUMN3\":true") > 0)
                    {
                        dic.Add("COLUMN3", true);
                    }
                    else
                    {
                        dic.Add("COLUMN3", false);
                    }
                    if (rs.IndexOf("\"COLUMN4\":true") > 0)
                    {
                        dic.Add("COLUMN4", true);
                    }
                    else
                    {
                        dic.Add("COLUMN4", false);
                    }
                    if (rs.IndexOf("\"COLUMN5\":true") > 0)
                    {
                        dic.Add("COLUMN5", true);
                    }
                    else
                    {
                        dic.Add("COLUMN5", false);
                    }
                    if (rs.IndexOf("\"COLUMN6\":true") > 0)
                    {
                        dic.Add("COLUMN6", true);
                    }
                    else
                    {
                        dic.Add("COLUMN6", false);
                    }
                    if (rs.IndexOf("\"COLUMN7\":true") > 0)
                    {
                        dic.Add("COLUMN7", true);
                    }
                    else
                    {
                        dic.Add("COLUMN7", false);
                    }
                    if (rs.IndexOf("\"COLUMN8\":true") > 0)
                    {
                        dic.Add("COLUMN8", true);
                    }
                    else
                    {
                        dic.Add("COLUMN8", false);
                    }
                    if (rs.IndexOf("\"COLUMN9\":true") > 0)
                    {
                        dic.Add("COLUMN9", true);
                    }
                    else
                    {
                        dic.Add("COLUMN9", false);
                    }
                    if (rs.IndexOf("\"COLUMN10\":true") > 0)
                    {
                        dic.Add("COLUMN10", true);
                    }
                    else
                    {
                        dic.Add("COLUMN10", false);
                    }
                    if (rs.IndexOf("\"COLUMN11\":true") > 0)
                    {
                        dic.Add("COLUMN11", true);
                    }
                    else
                    {
                        dic.Add("COLUMN11", false);
                    }
                    if (rs.IndexOf("\"COLUMN12\":true") > 0)
                    {
                        dic.Add("COLUMN12", true);
                    }
                    else
                    {
                        dic.Add("COLUMN12", false);
                    }
                    if (rs.IndexOf("\"COLUMN13\":true") > 0)
                    {
                        dic.Add("COLUMN13", true);
                    }
                    else
                    {
                        dic.Add("COLUMN13", false);
                    }
                    if (rs.IndexOf("\"COLUMN14\":true") > 0)
                    {
                        dic.Add("COLUMN14", true);
                    }
                    else
                    {
                        dic.Add("COLUMN14", false);
                    }
                    if (rs.IndexOf("\"COLUMN15\":true") > 0)
                    {
                        dic.Add("COLUMN15", true);
                    }
                    else
                    {
                        dic.Add("COLUMN15", false);
                    }
                    if (rs.IndexOf("\"COLUMN16\":true") > 0)
                    {
                        dic.Add("COLUMN16", true);
                    }
                    else
                    {
                        dic.Add("COLUMN16", false);
                    }
                    if (rs.IndexOf("\"COLUMN17\":true") > 0)
                    {
                        dic.Add("COLUMN17", true);
                    }
                    else
                    {
                        dic.Add("COLUMN17", false);
                    }
                    if (rs.IndexOf("\"COLUMN18\":true") > 0)
                    {
                        dic.Add("COLUMN18", true);
                    }
                    else
                    {
                        dic.Add("COLUMN18", false);
                    }
                    if (rs.IndexOf("\"COLUMN0\":true") > 0)
                    {
                        dic.Add("COLUMN0", true);
                    }
                    else
                    {
                        dic.Add("COLUMN0", false);
                    }
                }
                else
                {
                    // Defaults: COLUMN1 to COLUMN9 and COLUMN14 are shown; COLUMN10 to COLUMN13,
                    // COLUMN15 to COLUMN18 and COLUMN0 are hidden. Nineteen keys in all, as on the
                    // stored path.
                    dic.Add("COLUMN1", true);
                    dic.Add("COLUMN2", true);
                    dic.Add("COLUMN3", true);
                    dic.Add("COLUMN4", true);
                    dic.Add("COLUMN5", true);
                    dic.Add("COLUMN6", true);
                    dic.Add("COLUMN7", true);
                    dic.Add("COLUMN8", true);
                    dic.Add("COLUMN9", true);
                    dic.Add("COLUMN14", true);
                    dic.Add("COLUMN10", false);
                    dic.Add("COLUMN11", false);
                    dic.Add("COLUMN12", false);
                    dic.Add("COLUMN13", false);
                    dic.Add("COLUMN0", false);
                    dic.Add("COLUMN15", false);
                    dic.Add("COLUMN16", false);
                    dic.Add("COLUMN17", false);
                    dic.Add("COLUMN18", false);
                }
            }
            else if ((table_type == "InterviewTable2" || table_type.IndexOf("ProjectTJInterviewTable2Detail|") == 0 || table_type.IndexOf("ProjectTJInterviewTable2DetailForCustomer|") == 0 || table_type.IndexOf("ProjectTJInterviewTable3DetailForCustomer|") == 0 || table_type.IndexOf("InterviewTable2Detail") == 0 || table_type.IndexOf("InterviewTable2DetailPass") == 0))
            {
                //二次面试统计表 |  支持部门单元负责人筛选 
                dic.Add("COLUMN1", true);
                // Second-interview names get twelve fixed shown keys, COLUMN0 to COLUMN11.
                // ProjectTJInterviewTable3DetailForCustomer| names are decided here, not in the
                // InterviewTable3Detail branch below.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
                dic.Add("COLUMN8", true);
                dic.Add("COLUMN9", true);
                dic.Add("COLUMN10", true);
                dic.Add("COLUMN0", true);
                dic.Add("COLUMN11", true);
            }
            else if ((table_type.IndexOf("InterviewTable3Detail") == 0))
            {
                //feedback统计表 |  支持部门单元负责人筛选 
                dic.Add("COLUMN1", true);
                // InterviewTable3Detail names get eight shown keys, COLUMN1 to COLUMN8, and no
                // COLUMN0.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
                dic.Add("COLUMN8", true);
            }
            else if ((table_type == "FinalInterviewTable" || table_type.IndexOf("ProjectTJFinalInterviewTableDetail|") == 0 || table_type.IndexOf("ProjectTJFinalInterviewTableDetailForCustomer|") == 0 || table_type.IndexOf("PlanFinalInterviewTableDetail|") == 0 || table_type.IndexOf("FinalInterviewTableDetail") == 0 || table_type.IndexOf("FinalInterviewTableDetailPass") == 0 || table_type.IndexOf("FinalInterviewTableDetailEliminate") == 0))
            {
                //终面统计表 |  支持部门单元负责人筛选 
                dic.Add("COLUMN1", true);
                // Final-interview names: COLUMN0 to COLUMN9 are shown and COLUMN10 is hidden.
                // COLUMN9 is added before COLUMN8. The prefix FinalInterviewTableDetail already
                // admits the Pass and Eliminate variants.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
                dic.Add("COLUMN9", true);
                dic.Add("COLUMN8", true);
                dic.Add("COLUMN0", true);
                dic.Add("COLUMN10", false);
            }
            else if ((table_type == "ExpectedToWorkTotal"))
            {
                //待入职统计表 |  支持部门单元负责人筛选 
                var tablename = table_type;
                // ExpectedToWorkTotal is matched exactly, so it contains no bar, and the split
                // leaves tablename equal to table_type.
                if (table_type.IndexOf("|") > 0)
                {
                    tablename = table_type.Substring(0, table_type.IndexOf("|"));
                }
                strsql = "select Fields from KPIFieldSet where tablename='" + tablename.Replace("'", "''") + "' and CreUser=" + user.UserID.ToString();
                Object obj = da.ExecuteScalar(strsql);           //获字段
                if (Convert.IsDBNull(obj) || obj == null)
                {
                    obj = "";
                }
                rs = obj.ToString();
                if (rs.Trim() != "")
                {
                    if (rs.IndexOf("\"COLUMN1\":true") > 0)
                    {
                        dic.Add("COLUMN1", true);
                    }
                    else
                    {
                        dic.Add("COLUMN1", false);
                    }
                    if (rs.IndexOf("\"COLUMN2\":true") > 0)
                    {
                        dic.Add("COLUMN2", true);
                    }
                    else
                    {
                        dic.Add("COLUMN2", false);
                    }
                    if (rs.IndexOf("\"COLUMN3\":true") > 0)
                    {
                        dic.Add("COLUMN3", true);
                    }
                    else
                    {
                        dic.Add("COLUMN3", false);
                    }
                    if (rs.IndexOf("\"COLUMN4\":true") > 0)
                    {
                        dic.Add("COLUMN4", true);
                    }
                    else
                    {
                        dic.Add("COLUMN4", false);
                    }
                    if (rs.IndexOf("\"COLUMN5\":true") > 0)
                    {
                        dic.Add("COLUMN5", true);
                    }
                    else
                    {
                        dic.Add("COLUMN5", false);
                    }
                    if (rs.IndexOf("\"COLUMN6\":true") > 0)
                    {
                        dic.Add("COLUMN6", true);
                    }
                    else
                    {
                        dic.Add("COLUMN6", false);
                    }
                    if (rs.IndexOf("\"COLUMN7\":true") > 0)
                    {
                        dic.Add("COLUMN7", true);
                    }
                    else
                    {
                        dic.Add("COLUMN7", false);
                    }
                    if (rs.IndexOf("\"COLUMN8\":true") > 0)
                    {
                        dic.Add("COLUMN8", true);
                    }
                    else
                    {
                        dic.Add("COLUMN8", false);
                    }
                    if (rs.IndexOf("\"COLUMN9\":true") > 0)
                    {
                        dic.Add("COLUMN9", true);
                    }
                    else
                    {
                        dic.Add("COLUMN9", false);
                    }
                    if (rs.IndexOf("\"COLUMN10\":true") > 0)
                    {
                        dic.Add("COLUMN10", true);
                    }
                    else
                    {
                        dic.Add("COLUMN10", false);
                    }
                    if (rs.IndexOf("\"COLUMN11\":true") > 0)
                    {
                        dic.Add("COLUMN11", true);
                    }
                    else
                    {
                        dic.Add("COLUMN11", false);
                    }
                    if (rs.IndexOf("\"COLUMN12\":true") > 0)
                    {
                        dic.Add("COLUMN12", true);
                    }
                    else
                    {
                        dic.Add("COLUMN12", false);
                    }
                    if (rs.IndexOf("\"COLUMN0\":true") > 0)
                    {
                        dic.Add("COLUMN0", true);
                    }
                    else
                    {
                        dic.Add("COLUMN0", false);
                    }
                    if (rs.IndexOf("\"COLUMN13\":true") > 0)
                    {
                        dic.Add("COLUMN13", true);
                    }
                    else
                    {
                        dic.Add("COLUMN13", false);
                    }
                    if (rs.IndexOf("\"COLUMN14\":true") > 0)
                    {
                        dic.Add("COLUMN14", true);
                    }
                    else
                    {
                        dic.Add("COLUMN14", false);
                    }
                    if (rs.IndexOf("\"COLUMN15\":true") > 0)
                    {
                        dic.Add("COLUMN15", true);
                    }
                    else
                    {
                        dic.Add("COLUMN15", false);
                    }
                    if (rs.IndexOf("\"COLUMN16\":true") > 0)
                    {
                        dic.Add("COLUMN16", true);
                    }
                    else
                    {
                        dic.Add("COLUMN16", false);
                    }

                    // COLUMN17 and COLUMN18 are read only when the current user's id is -99. For
                    // every other user the result has no such keys, even if the saved text marks
                    // them true.
                    if (user.UserID == -99)//特殊
                    {
                        if (rs.IndexOf("\"COLUMN17\":true") > 0)
                        {
                            dic.Add("COLUMN17", true);
                        }
                        else
                        {
                            dic.Add("COLUMN17", false);
                        }
                        if (rs.IndexOf("\"COLUMN18\":true") > 0)
                        {
                            dic.Add("COLUMN18", true);
                        }
                        else
                        {
                            dic.Add("COLUMN18", false);
                        }
                    }
                    if (rs.IndexOf("\"COLUMN19\":true") > 0)
                    {
                        dic.Add("COLUMN19", true);
                    }
                    else
                    {
                        dic.Add("COLUMN19", false);
                    }
                    if (rs.IndexOf("\"COLUMN20\":true") > 0)
                    {
                        dic.Add("COLUMN20", true);
                    }
                    else
                    {
                        dic.Add("COLUMN20", false);
                    }
                    if (rs.IndexOf("\"COLUMN21\":true") > 0)
                    {
                        dic.Add("COLUMN21", true);
                    }
                    else
                    {
                        dic.Add("COLUMN21", false);
                    }
                    if (rs.IndexOf("\"COLUMN22\":true") > 0)
                    {
                        dic.Add("COLUMN22", true);
                    }
                    else
                    {
                        dic.Add("COLUMN22", false);
                    }
                    if (rs.IndexOf("\"COLUMN23\":true") > 0)
                    {
                        dic.Add("COLUMN23", true);
                    }
                    else
                    {
                        dic.Add("COLUMN23", false);
                    }
                }
                else
                {
                    // Defaults: COLUMN0 to COLUMN10 and COLUMN12 are shown; COLUMN11, COLUMN13 to
                    // COLUMN16 and COLUMN19 to COLUMN23 are hidden.
                    dic.Add("COLUMN1", true);
                    dic.Add("COLUMN2", true);
                    dic.Add("COLUMN3", true);
                    dic.Add("COLUMN4", true);
                    dic.Add("COLUMN5", true);
                    dic.Add("COLUMN6", true);
                    dic.Add("COLUMN7", true);
                    dic.Add("COLUMN8", true);
                    dic.Add("COLUMN9", true);
                    dic.Add("COLUMN23", false);
                    dic.Add("COLUMN10", true);
                    dic.Add("COLUMN11", false);
                    dic.Add("COLUMN12", true);
                    dic.Add("COLUMN0", true);
                    dic.Add("COLUMN13", false);
                    dic.Add("COLUMN14", false);
                    dic.Add("COLUMN15", false);
                    dic.Add("COLUMN16", false);
                    // The same id test as on the stored path keeps the key set identical on both
                    // paths: twenty-four keys for id -99, twenty-two for everyone else.
                    if (user.UserID == -99)//特殊
                    {
                        dic.Add("COLUMN17", false);
                        dic.Add("COLUMN18", false);
                    }
                    dic.Add("COLUMN19", false);
                    dic.Add("COLUMN20", false);
                    dic.Add("COLUMN21", false);
                    dic.Add("COLUMN22", false);
                }
            }
            else if (table_type.IndexOf("LYOnboardMoneyTableDetail|") == 0)
            {
                // LYOnboardMoneyTableDetail| names are decided here, before the onboarding branch
                // below, whose LYOnboardMoneyTable prefix would also accept them. The text before
                // the bar selects the saved row.
                var tablename = table_type;
                if (table_type.IndexOf("|") > 0)
                {
                    tablename = table_type.Substring(0, table_type.IndexOf("|"));
                }
                strsql = "select Fields from KPIFieldSet where tablename='" + tablename.Replace("'", "''") + "' and CreUser=" + user.UserID.ToString();
                Object obj = da.ExecuteScalar(strsql);           //获字段
                if (Convert.IsDBNull(obj) || obj == null)
                {
                    obj = "";
                }
                rs = obj.ToString();
                if (rs.Trim() != "")
                {
                    if (rs.IndexOf("\"COLUMN1\":true") > 0)
                    {
                        dic.Add("COLUMN1", true);
                    }
                    else
                    {
                        dic.Add("COLUMN1", false);
                    }
                    if (rs.IndexOf("\"COLUMN2\":true") > 0)
                    {
                        dic.Add("COLUMN2", true);
                    }
                    else
                    {
                        dic.Add("COLUMN2", false);
                    }
                    if (rs.IndexOf("\"COLUMN3\":true") > 0)
                    {
                        dic.Add("COLUMN3", true);
                    }
                    else
                    {
                        dic.Add("COLUMN3", false);
                    }
                    if (rs.IndexOf("\"COLUMN4\":true") > 0)
                    {
                        dic.Add("COLUMN4", true);
                    }
                    else
                    {
                        dic.Add("COLUMN4", false);
                    }
                    if (rs.IndexOf("\"COLUMN5\":true") > 0)
                    {
                        dic.Add("COLUMN5", true);
                    }
                    else
                    {
                        dic.Add("COLUMN5", false);
                    }
                    if (rs.IndexOf("\"COLUMN6\":true") > 0)
                    {
                        dic.Add("COLUMN6", true);
                    }
                    else
                    {
                        dic.Add("COLUMN6", false);
                    }
                    if (rs.IndexOf("\"COLUMN7\":true") > 0)
                    {
                        dic.Add("COLUMN7", true);
                    }
                    else
                    {
                        dic.Add("COLUMN7", false);
                    }
                    if (rs.IndexOf("\"COLUMN8\":true") > 0)
                    {
                        dic.Add("COLUMN8", true);
                    }
                    else
                    {
                        dic.Add("COLUMN8", false);
                    }
                    if (rs.IndexOf("\"COLUMN9\":true") > 0)
                    {
                        dic.Add("COLUMN9", true);
                    }
                    else
                    {
                        dic.Add("COLUMN9", false);
                    }
                    if (rs.IndexOf("\"COLUMN10\":true") > 0)
                    {
                        dic.Add("COLUMN10", true);
                    }
                    else
                    {
                        dic.Add("COLUMN10", false);
                    }
                    if (rs.IndexOf("\"COLUMN11\":true") > 0)
                    {
                        dic.Add("COLUMN11", true);
                    }
                    else
                    {
                        dic.Add("COLUMN11", false);
                    }
                    if (rs.IndexOf("\"COLUMN12\":true") > 0)
                    {
                        dic.Add("COLUMN12", true);
                    }
                    else
                    {
                        dic.Add("COLUMN12", false);
                    }
                    if (rs.IndexOf("\"COLUMN0\":true") > 0)
                    {
                        dic.Add("COLUMN0", true);
                    }
                    else
                    {
                        dic.Add("COLUMN0", false);
                    }
                    if (rs.IndexOf("\"COLUMN13\":true") > 0)
                    {
                        dic.Add("COLUMN13", true);
                    }
                    else
                    {
                        dic.Add("COLUMN13", false);
                    }
                    if (rs.IndexOf("\"COLUMN14\":true") > 0)
                    {
                        dic.Add("COLUMN14", true);
                    }
                    else
                    {
                        dic.Add("COLUMN14", false);
                    }
                    if (rs.IndexOf("\"COLUMN15\":true") > 0)
                    {
                        dic.Add("COLUMN15", true);
                    }
                    else
                    {
                        dic.Add("COLUMN15", false);
                    }
                    if (rs.IndexOf("\"COLUMN16\":true") > 0)
                    {
                        dic.Add("COLUMN16", true);
                    }
                    else
                    {
                        dic.Add("COLUMN16", false);
                    }

                    // As in the other onboarding branches, COLUMN17 and COLUMN18 exist only for
                    // user id -99. Other users get keys COLUMN0 to COLUMN16 and COLUMN19 to
                    // COLUMN22.
                    if (user.UserID == -99)//特殊
                    {
                        if (rs.IndexOf("\"COLUMN17\":true") > 0)
                        {
                            dic.Add("COLUMN17", true);
                        }
                        else
                        {
                            dic.Add("COLUMN17", false);
                        }
                        if (rs.IndexOf("\"COLUMN18\":true") > 0)
                        {
                            dic.Add("COLUMN18", true);
                        }
                        else
                        {
                            dic.Add("COLUMN18", false);
                        }
                    }
                    if (rs.IndexOf("\"COLUMN19\":true") > 0)
                    {
                        dic.Add("COLUMN19", true);
                    }
                    else
                    {
                        dic.Add("COLUMN19", false);
                    }
                    if (rs.IndexOf("\"COLUMN20\":true") > 0)
                    {
                        dic.Add("COLUMN20", true);
                    }
                    else
                    {
                        dic.Add("COLUMN20", false);
                    }
                    if (rs.IndexOf("\"COLUMN21\":true") > 0)
                    {
                        dic.Add("COLUMN21", true);
                    }
                    else
                    {
                        dic.Add("COLUMN21", false);
                    }
                    if (rs.IndexOf("\"COLUMN22\":true") > 0)
                    {
                        dic.Add("COLUMN22", true);
                    }
                    else
                    {
                        dic.Add("COLUMN22", false);
                    }
                }
                else
                {
                    // Defaults have the same key set as the stored path. COLUMN0 to COLUMN10 and
                    // COLUMN12 are shown; COLUMN11, COLUMN13 to COLUMN16 and COLUMN19 to COLUMN22
                    // are hidden.
                    dic.Add("COLUMN1", true);
                    dic.Add("COLUMN2", true);
                    dic.Add("COLUMN3", true);
                    dic.Add("COLUMN4", true);
                    dic.Add("COLUMN5", true);
                    dic.Add("COLUMN6", true);
                    dic.Add("COLUMN7", true);
                    dic.Add("COLUMN8", true);
                    dic.Add("COLUMN9", true);
                    dic.Add("COLUMN10", true);
                    dic.Add("COLUMN11", false);
                    dic.Add("COLUMN12", true);
                    dic.Add("COLUMN0", true);
                    dic.Add("COLUMN13", false);
                    dic.Add("COLUMN14", false);
                    dic.Add("COLUMN15", false);
                    dic.Add("COLUMN16", false);
                    // This id test mirrors the stored path so that user -99 gets the two extra
                    // hidden keys here too.
                    if (user.UserID == -99)//特殊
                    {
                        dic.Add("COLUMN17", false);
                        dic.Add("COLUMN18", false);
                    }
                    dic.Add("COLUMN19", false);
                    dic.Add("COLUMN20", false);
                    dic.Add("COLUMN21", false);
                    dic.Add("COLUMN22", false);
                }
            }
            else if ((table_type == "AssignLYTable"))
            {
                // AssignLYTable gets seventeen fixed shown keys, COLUMN1 to COLUMN17, and no
                // COLUMN0.
                dic.Add("COLUMN1", true);
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
                dic.Add("COLUMN8", true);
                dic.Add("COLUMN9", true);
                dic.Add("COLUMN10", true);
                dic.Add("COLUMN11", true);
                dic.Add("COLUMN12", true);
                dic.Add("COLUMN13", true);
                dic.Add("COLUMN14", true);
                dic.Add("COLUMN15", true);
                dic.Add("COLUMN16", true);
                dic.Add("COLUMN17", true);
            }
            else if ((table_type == "LYTable" || table_type.IndexOf("WarningLYTableDetail") == 0 || table_type.IndexOf("PipelineLYTableDetail") == 0 || table_type.IndexOf("ProjectTJLYOnboardTableDetail|") == 0 || table_type.IndexOf("ProjectTJLYOnboardTableDetailForCustomer|") == 0 || table_type.IndexOf("ByUserLYTableDetail|") == 0 || table_type.IndexOf("ByUserLYOnboardTableDetail|") == 0 || table_type.IndexOf("LYTable") == 0 || table_type.IndexOf("CustomerLYTableDetail|") == 0 || table_type.IndexOf("LYTableDetailF166|") == 0 || table_type.IndexOf("LYTableDetailF167|") == 0 || table_type.IndexOf("ProjectTJLYTableDetail|") == 0 || table_type.IndexOf("DesktopLYTableDetail|") == 0 || table_type.IndexOf("DesktopLYTableDetailCustomer|") == 0 || table_type.IndexOf("ProjectTJLYTableDetailForCustomer|") == 0 || table_type.IndexOf("ProjectTJLYTableDetailForCustomerF16|") == 0 || table_type.IndexOf("ProjectTJLYTableDetailForCustomerF17|") == 0 || table_type.IndexOf("LYTableDetailByCustomer") == 0 || table_type.IndexOf("LYOnboardTable")==0|| table_type.IndexOf("DesktopLYOnboardTableDetail")==0 || table_type.IndexOf("LYOnboardMoneyTable") == 0 || table_type.IndexOf("table4Detail") == 0 || table_type.IndexOf("PlanLYTableDetail|")==0))
            {
                //入职统计表 |  支持部门单元负责人筛选 
                var tablename = table_type;
                // The LYTable family. The prefix "LYTable" alone admits every name beginning with
                // it, such as LYTableDetailF166|x or LYTableDetailByCustomer. Names beginning with
                // table4Detail are decided here, ahead of the table4 branches further down.
                // Example: "ByUserLYTableDetail|8" is looked up as ByUserLYTableDetail.
                if (table_type.IndexOf("|") > 0)
                {
                    tablename = table_type.Substring(0, table_type.IndexOf("|"));
                }
                strsql = "select Fields from KPIFieldSet where tablename='" + tablename.Replace("'", "''") + "' and CreUser=" + user.UserID.ToString();
                Object obj = da.ExecuteScalar(strsql);           //获字段
                if (Convert.IsDBNull(obj) || obj == null)
                {
                    obj = "";
                }
                rs = obj.ToString();
                if (rs.Trim() != "")
                {
                    if (rs.IndexOf("\"COLUMN1\":true") > 0)
                    {
                        dic.Add("COLUMN1", true);
                    }
                    else
                    {
                        dic.Add("COLUMN1", false);
                    }
                    if (rs.IndexOf("\"COLUMN2\":true") > 0)
                    {
                        dic.Add("COLUMN2", true);
                    }
                    else
                    {
                        dic.Add("COLUMN2", false);
                    }
                    if (rs.IndexOf("\"COLUMN3\":true") > 0)
                    {
                        dic.Add("COLUMN3", true);
                    }
                    else
                    {
                        dic.Add("COLUMN3", false);
                    }
                    if (rs.IndexOf("\"COLUMN4\":true") > 0)
                    {
                        dic.Add("COLUMN4", true);
                    }
                    else
                    {
                        dic.Add("COLUMN4", false);
                    }
                    if (rs.IndexOf("\"COLUMN5\":true") > 0)
                    {
                        dic.Add("COLUMN5", true);
                    }
                    else
                    {
                        dic.Add("COLUMN5", false);
                    }
                    if (rs.IndexOf("\"COLUMN6\":true") > 0)
                    {
                        dic.Add("COLUMN6", true);
                    }
                    else
                    {
                        dic.Add("COLUMN6", false);
                    }
                    if (rs.IndexOf("\"COLUMN7\":true") > 0)
                    {
                        dic.Add("COLUMN7", true);
                    }
                    else
                    {
                        dic.Add("COLUMN7", false);
                    }
                    if (rs.IndexOf("\"COLUMN8\":true") > 0)
                    {
                        dic.Add("COLUMN8", true);
                    }
                    else
                    {
                        dic.Add("COLUMN8", false);
                    }
                    if (rs.IndexOf("\"COLUMN9\":true") > 0)
                    {
                        dic.Add("COLUMN9", true);
                    }
                    else
                    {
                        dic.Add("COLUMN9", false);
                    }
                    if (rs.IndexOf("\"COLUMN10\":true") > 0)
                    {
                        dic.Add("COLUMN10", true);
                    }
                    else
                    {
                        dic.Add("COLUMN10", false);
                    }
                    if (rs.IndexOf("\"COLUMN11\":true") > 0)
                    {
                        dic.Add("COLUMN11", true);
                    }
                    else
                    {
                        dic.Add("COLUMN11", false);
                    }
                    if (rs.IndexOf("\"COLUMN12\":true") > 0)
                    {
                        dic.Add("COLUMN12", true);
                    }
                    else
                    {
                        dic.Add("COLUMN12", false);
                    }
                    if (rs.IndexOf("\"COLUMN0\":true") > 0)
                    {
                        dic.Add("COLUMN0", true);
                    }
                    else
                    {
                        dic.Add("COLUMN0", false);
                    }
                    if (rs.IndexOf("\"COLUMN13\":true") > 0)
                    {
                        dic.Add("COLUMN13", true);
                    }
                    else
                    {
                        dic.Add("COLUMN13", false);
                    }
                    if (rs.IndexOf("\"COLUMN14\":true") > 0)
                    {
                        dic.Add("COLUMN14", true);
                    }
                    else
                    {
                        dic.Add("COLUMN14", false);
                    }
                    if (rs.IndexOf("\"COLUMN15\":true") > 0)
                    {
                        dic.Add("COLUMN15", true);
                    }
                    else
                    {
                        dic.Add("COLUMN15", false);
                    }
                    if (rs.IndexOf("\"COLUMN16\":true") > 0)
                    {
                        dic.Add("COLUMN16", true);
                    }
                    else
                    {
                        dic.Add("COLUMN16", false);
                    }

                    // COLUMN17 and COLUMN18 are again tied to user id -99. Other users' results
                    // have no such keys.
                    if (user.UserID == -99)//特殊
                    {
                        if (rs.IndexOf("\"COLUMN17\":true") > 0)
                        {
                            dic.Add("COLUMN17", true);
                        }
                        else
                        {
                            dic.Add("COLUMN17", false);
                        }
                        if (rs.IndexOf("\"COLUMN18\":true") > 0)
                        {
                            dic.Add("COLUMN18", true);
                        }
                        else
                        {
                            dic.Add("COLUMN18", false);
                        }
                    }
                    if (rs.IndexOf("\"COLUMN19\":true") > 0)
                    {
                        dic.Add("COLUMN19", true);
                    }
                    else
                    {
                        dic.Add("COLUMN19", false);
                    }
                    if (rs.IndexOf("\"COLUMN20\":true") > 0)
                    {
                        dic.Add("COLUMN20", true);
                    }
                    else
                    {
                        dic.Add("COLUMN20", false);
                    }
                    if (rs.IndexOf("\"COLUMN21\":true") > 0)
                    {
                        dic.Add("COLUMN21", true);
                    }
                    else
                    {
                        dic.Add("COLUMN21", false);
                    }
                    if (rs.IndexOf("\"COLUMN22\":true") > 0)
                    {
                        dic.Add("COLUMN22", true);
                    }
                    else
                    {
                        dic.Add("COLUMN22", false);
                    }
                    if (rs.IndexOf("\"COLUMN23\":true") > 0)
                    {
                        dic.Add("COLUMN23", true);
                    }
                    else
                    {
                        dic.Add("COLUMN23", false);
                    }
                    if (rs.IndexOf("\"COLUMN24\":true") > 0)
                    {
                        dic.Add("COLUMN24", true);
                    }
                    else
                    {
                        dic.Add("COLUMN24", false);
                    }
                    if (rs.IndexOf("\"COLUMN25\":true") > 0)
                    {
                        dic.Add("COLUMN25", true);
                    }
                    else
                    {
                        dic.Add("COLUMN25", false);
                    }
                    if (rs.IndexOf("\"COLUMN26\":true") > 0)
                    {
                        dic.Add("COLUMN26", true);
                    }
                    else
                    {
                        dic.Add("COLUMN26", false);
                    }
                    // The stored path continues up to COLUMN28, so for users other than -99 this
                    // branch yields twenty-seven keys, and twenty-nine for id -99.
                    if (rs.IndexOf("\"COLUMN27\":true") > 0)
                    {
                        dic.Add("COLUMN27", true);
                    }
                    else
                    {
                        dic.Add("COLUMN27", false);
                    }
                    if (rs.IndexOf("\"COLUMN28\":true") > 0)
                    {
                        dic.Add("COLUMN28", true);
                    }
                    else
                    {
                        dic.Add("COLUMN28", false);
                    }
                }
                else
                {
                    // Defaults: COLUMN0 to COLUMN10, COLUMN12, COLUMN25 and COLUMN26 are shown.
                    // All other keys up to COLUMN28 are hidden, and COLUMN17 and COLUMN18 are
                    // present only for id -99.
                    dic.Add("COLUMN1", true);
                    dic.Add("COLUMN2", true);
                    dic.Add("COLUMN3", true);
                    dic.Add("COLUMN4", true);
                    dic.Add("COLUMN5", true);
                    dic.Add("COLUMN6", true);
                    dic.Add("COLUMN7", true);
                    dic.Add("COLUMN8", true);
                    dic.Add("COLUMN9", true);
                    dic.Add("COLUMN10", true);
                    dic.Add("COLUMN11", false);
                    dic.Add("COLUMN12", true);
                    dic.Add("COLUMN0", true);
                    dic.Add("COLUMN13", false);
                    dic.Add("COLUMN14", false);
                    dic.Add("COLUMN15", false);
                    dic.Add("COLUMN16", false);
                    if (user.UserID == -99)//特殊
                    {
                        dic.Add("COLUMN17", false);
                        dic.Add("COLUMN18", false);
                    }
                    dic.Add("COLUMN19", false);
                    dic.Add("COLUMN20", false);
                    dic.Add("COLUMN21", false);
                    dic.Add("COLUMN22", false);
                    dic.Add("COLUMN23", false);
                    dic.Add("COLUMN24", false);
                    dic.Add("COLUMN25", true);
                    dic.Add("COLUMN26", true);
                    dic.Add("COLUMN27", false);
                    dic.Add("COLUMN28", false);
                }
            }
            else if ((table_type == "onborndtotal" || table_type == "Guaranteeperiod"))
            {
                //入职待到岗统计表 |  支持部门单元负责人筛选 
                strsql = "select Fields from KPIFieldSet where tablename='" + table_type.Replace("'", "''") + "' and CreUser=" + user.UserID.ToString();
                // onborndtotal and Guaranteeperiod share this branch, but each keeps its own saved
                // row, because the exact table_type is the lookup key.
                Object obj = da.ExecuteScalar(strsql);           //获字段
                if (Convert.IsDBNull(obj) || obj == null)
                {
                    obj = "";
                }
                rs = obj.ToString();
                if (rs.Trim() != "")
                {
                    if (rs.IndexOf("\"COLUMN1\":true") > 0)
                    {
                        dic.Add("COLUMN1", true);
                    }
                    else
                    {
                        dic.Add("COLUMN1", false);
                    }
                    if (rs.IndexOf("\"COLUMN2\":true") > 0)
                    {
                        dic.Add("COLUMN2", true);
                    }
                    else
                    {
                        dic.Add("COLUMN2", false);
                    }
                    if (rs.IndexOf("\"COLUMN3\":true") > 0)
                    {
                        dic.Add("COLUMN3", true);
                    }
                    else
                    {
                        dic.Add("COLUMN3", false);
                    }
                    if (rs.IndexOf("\"COLUMN4\":true") > 0)
                    {
                        dic.Add("COLUMN4", true);
                    }
                    else
                    {
                        dic.Add("COLUMN4", false);
                    }
                    if (rs.IndexOf("\"COLUMN5\":true") > 0)
                    {
                        dic.Add("COLUMN5", true);
                    }
                    else
                    {
                        dic.Add("COLUMN5", false);
                    }
                    if (rs.IndexOf("\"COLUMN6\":true") > 0)
                    {
                        dic.Add("COLUMN6", true);
                    }
                    else
                    {
                        dic.Add("COLUMN6", false);
                    }
                    if (rs.IndexOf("\"COLUMN7\":true") > 0)
                    {
                        dic.Add("COLUMN7", true);
                    }
                    else
                    {
                        dic.Add("COLUMN7", false);
                    }
                    if (rs.IndexOf("\"COLUMN8\":true") > 0)
                    {
                        dic.Add("COLUMN8", true);
                    }
                    else
                    {
                        dic.Add("COLUMN8", false);
                    }
                    if (rs.IndexOf("\"COLUMN9\":true") > 0)
                    {
                        dic.Add("COLUMN9", true);
                    }
                    else
                    {
                        dic.Add("COLUMN9", false);
                    }
                    if (rs.IndexOf("\"COLUMN10\":true") > 0)
                    {
                        dic.Add("COLUMN10", true);
                    }
                    else
                    {
                        dic.Add("COLUMN10", false);
                    }
                    if (rs.IndexOf("\"COLUMN11\":true") > 0)
                    {
                        dic.Add("COLUMN11", true);
                    }
                    else
                    {
                        dic.Add("COLUMN11", false);
                    }
                    if (rs.IndexOf("\"COLUMN12\":true") > 0)
                    {
                        dic.Add("COLUMN12", true);
                    }
                    else
                    {
                        dic.Add("COLUMN12", false);
                    }
                    if (rs.IndexOf("\"COLUMN0\":true") > 0)
                    {
                        dic.Add("COLUMN0", true);
                    }
                    else
                    {
                        dic.Add("COLUMN0", false);
                    }
                    if (rs.IndexOf("\"COLUMN13\":true") > 0)
                    {
                        dic.Add("COLUMN13", true);
                    }
                    else
                    {
                        dic.Add("COLUMN13", false);
                    }
                    if (rs.IndexOf("\"COLUMN14\":true") > 0)
                    {
                        dic.Add("COLUMN14", true);
                    }
                    else
                    {
                        dic.Add("COLUMN14", false);
                    }
                    // For these two tables the id -99 keys are COLUMN15 and COLUMN16, not COLUMN17
                    // and COLUMN18 as in the onboarding branches.
                    if (user.UserID == -99)//特殊
                    {
                        if (rs.IndexOf("\"COLUMN15\":true") > 0)
                        {
                            dic.Add("COLUMN15", true);
                        }
                        else
                        {
                            dic.Add("COLUMN15", false);
                        }
                        if (rs.IndexOf("\"COLUMN16\":true") > 0)
                        {
                            dic.Add("COLUMN16", true);
                        }
                        else
                        {
                            dic.Add("COLUMN16", false);
                        }
                    }
                    if (rs.IndexOf("\"COLUMN17\":true") > 0)
                    {
                        dic.Add("COLUMN17", true);
                    }
                    else
                    {
                        dic.Add("COLUMN17", false);
                    }
                    if (rs.IndexOf("\"COLUMN18\":true") > 0)
                    {
                        dic.Add("COLUMN18", true);
                    }
                    else
                    {
                        dic.Add("COLUMN18", false);
                    }
                    if (rs.IndexOf("\"COLUMN19\":true") > 0)
                    {
                        dic.Add("COLUMN19", true);
                    }
                    else
                    {
                        dic.Add("COLUMN19", false);
                    }
                    if (rs.IndexOf("\"COLUMN20\":true") > 0)
                    {
                        dic.Add("COLUMN20", true);
                    }
                    else
                    {
                        dic.Add("COLUMN20", false);
                    }
                }
                else
                {
                    // Defaults: COLUMN11, COLUMN13, COLUMN14 and COLUMN17 to COLUMN20 are hidden.
                    // COLUMN15 and COLUMN16 are hidden and present only for id -99. All other keys
                    // are shown.
                    dic.Add("COLUMN1", true);
                    dic.Add("COLUMN2", true);
                    dic.Add("COLUMN3", true);
                    dic.Add("COLUMN4", true);
                    dic.Add("COLUMN5", true);
                    dic.Add("COLUMN6", true);
                    dic.Add("COLUMN7", true);
                    dic.Add("COLUMN8", true);
                    dic.Add("COLUMN9", true);
                    dic.Add("COLUMN10", true);
                    dic.Add("COLUMN11", false);
                    dic.Add("COLUMN12", true);
                    dic.Add("COLUMN0", true);
                    dic.Add("COLUMN13", false);
                    dic.Add("COLUMN14", false);
                    if (user.UserID == -99)//特殊
                    {
                        dic.Add("COLUMN15", false);
                        dic.Add("COLUMN16", false);
                    }
                    dic.Add("COLUMN17", false);
                    dic.Add("COLUMN18", false);
                    dic.Add("COLUMN19", false);
                    dic.Add("COLUMN20", false);
                }
            }
            else if ((table_type == "cancleonboard"))
            {
                //取消入职/到岗/保证期统计表 |  支持部门单元负责人筛选 
                strsql = "select Fields from KPIFieldSet where tablename='" + table_type.Replace("'", "''") + "' and CreUser=" + user.UserID.ToString();
                // cancleonboard reads saved settings under its exact name, with no shared
                // fallback.
                Object obj = da.ExecuteScalar(strsql);           //获字段
                if (Convert.IsDBNull(obj) || obj == null)
                {
                    obj = "";
                }
                rs = obj.ToString();
                if (rs.Trim() != "")
                {
                    if (rs.IndexOf("\"COLUMN1\":true") > 0)
                    {
                        dic.Add("COLUMN1", true);
                    }
                    else
                    {
                        dic.Add("COLUMN1", false);
                    }
                    if (rs.IndexOf("\"COLUMN2\":true") > 0)
                    {
                        dic.Add("COLUMN2", true);
                    }
                    else
                    {
                        dic.Add("COLUMN2", false);
                    }
                    if (rs.IndexOf("\"COLUMN3\":true") > 0)
                    {
                        dic.Add("COLUMN3", true);
                    }
                    else
                    {
                        dic.Add("COLUMN3", false);
                    }
                    if (rs.IndexOf("\"COLUMN4\":true") > 0)
                    {
                        dic.Add("COLUMN4", true);
                    }
                    else
                    {
                        dic.Add("COLUMN4", false);
                    }
                    if (rs.IndexOf("\"COLUMN5\":true") > 0)
                    {
                        dic.Add("COLUMN5", true);
                    }
                    else
                    {
                        dic.Add("COLUMN5", false);
                    }
                    if (rs.IndexOf("\"COLUMN6\":true") > 0)
                    {
                        dic.Add("COLUMN6", true);
                    }
                    else
                    {
                        dic.Add("COLUMN6", false);
                    }
                    if (rs.IndexOf("\"COLUMN7\":true") > 0)
                    {
                        dic.Add("COLUMN7", true);
                    }
                    else
                    {
                        dic.Add("COLUMN7", false);
                    }
                    if (rs.IndexOf("\"COLUMN8\":true") > 0)
                    {
                        dic.Add("COLUMN8", true);
                    }
                    else
                    {
                        dic.Add("COLUMN8", false);
                    }
                    if (rs.IndexOf("\"COLUMN9\":true") > 0)
                    {
                        dic.Add("COLUMN9", true);
                    }
                    else
                    {
                        dic.Add("COLUMN9", false);
                    }
                    if (rs.IndexOf("\"COLUMN10\":true") > 0)
                    {
                        dic.Add("COLUMN10", true);
                    }
                    else
                    {
                        dic.Add("COLUMN10", false);
                    }
                    if (rs.IndexOf("\"COLUMN11\":true") > 0)
                    {
                        dic.Add("COLUMN11", true);
                    }
                    else
                    {
                        dic.Add("COLUMN11", false);
                    }
                    if (rs.IndexOf("\"COLUMN12\":true") > 0)
                    {
                        dic.Add("COLUMN12", true);
                    }
                    else
                    {
                        dic.Add("COLUMN12", false);
                    }
                    if (rs.IndexOf("\"COLUMN13\":true") > 0)
                    {
                        dic.Add("COLUMN13", true);
                    }
                    else
                    {
                        dic.Add("COLUMN13", false);
                    }
                    if (rs.IndexOf("\"COLUMN14\":true") > 0)
                    {
                        dic.Add("COLUMN14", true);
                    }
                    else
                    {
                        dic.Add("COLUMN14", false);
                    }
                    if (rs.IndexOf("\"COLUMN15\":true") > 0)
                    {
                        dic.Add("COLUMN15", true);
                    }
                    else
                    {
                        dic.Add("COLUMN15", false);
                    }
                    // For id -99, COLUMN16 and COLUMN17 are always added hidden, whatever the
                    // saved text holds. Other users get neither key.
                    if (user.UserID == -99)//特殊
                    {
                        dic.Add("COLUMN16", false);
                        dic.Add("COLUMN17", false);
                    }
                    if (rs.IndexOf("\"COLUMN0\":true") > 0)
                    {
                        dic.Add("COLUMN0", true);
                    }
                    else
                    {
                        dic.Add("COLUMN0", false);
                    }
                    if (rs.IndexOf("\"COLUMN18\":true") > 0)
                    {
                        dic.Add("COLUMN18", true);
                    }
                    else
                    {
                        dic.Add("COLUMN18", false);
                    }
                }
                else
                {
                    // Defaults: COLUMN0 to COLUMN10 and COLUMN12 to COLUMN14 are shown; COLUMN11,
                    // COLUMN15 and COLUMN18 are hidden. COLUMN16 and COLUMN17 are added hidden for
                    // id -99 only.
                    dic.Add("COLUMN1", true);
                    dic.Add("COLUMN2", true);
                    dic.Add("COLUMN3", true);
                    dic.Add("COLUMN4", true);
                    dic.Add("COLUMN5", true);
                    dic.Add("COLUMN6", true);
                    dic.Add("COLUMN7", true);
                    dic.Add("COLUMN8", true);
                    dic.Add("COLUMN9", true);
                    dic.Add("COLUMN10", true);
                    dic.Add("COLUMN11", false);
                    dic.Add("COLUMN12", true);
                    dic.Add("COLUMN13", true);
                    dic.Add("COLUMN0", true);
                    dic.Add("COLUMN14", true);
                    dic.Add("COLUMN15", false);
                    if (user.UserID == -99)//特殊
                    {
                        dic.Add("COLUMN16", false);
                        dic.Add("COLUMN17", false);
                    }
                    dic.Add("COLUMN18", false);
                }
            }
            
            else if ( table_type == "KeyLYMoneyCash1PayStep1"|| table_type.IndexOf("CustomerKeyLYMoneyCash1PayStep1|") == 0 || table_type.IndexOf("SeasonKeyLYMoneyCash1") == 0 || table_type.IndexOf("KeyLYMoneyCash1PayStep1") == 0 || table_type.IndexOf("KeyLYMoneyCash1PayStep2") == 0 || table_type.IndexOf("CustomerKeyLYMoneyCash1PayStep2|") == 0 || table_type.IndexOf("DesktopKeyLYMoneyCash1PayStep1") == 0 || table_type.IndexOf("DesktopKeyLYMoneyCash1PayStep2") == 0 || table_type.IndexOf("KeyLYMoneyCash1PayStep3") == 0 || table_type.IndexOf("CustomerKeyLYMoneyCash1PayStep3|") == 0 || table_type.IndexOf("DesktopKeyLYMoneyCash1PayStep3") == 0 || table_type.IndexOf("KeyLYMoneyCash1PayStep4") == 0 || table_type.IndexOf("KeyLYMoneyCash1PayStep5") == 0 || table_type.IndexOf("CustomerKeyLYMoneyCash1PayStep4|") == 0 || table_type.IndexOf("KeyLYMoneyCash1ForLY") == 0)
            {
                //获取筛选项字段
                var tablename = table_type;
                // Fee-step names: the text before the bar selects the saved row.
                // "KeyLYMoneyCash1PayStep1" appears both as an exact test and as a prefix; the
                // prefix test alone accepts the bare name as well.
                if (table_type.IndexOf("|") > 0)
                {
                    tablename = table_type.Substring(0, table_type.IndexOf("|"));
                }
                strsql = "select Fields from KPIFieldSet where tablename='" + tablename.Replace("'", "''") + "' and CreUser=" + user.UserID.ToString();
                Object obj = da.ExecuteScalar(strsql);           //获字段
                if (Convert.IsDBNull(obj) || obj == null)
                {
                    obj = "";
                }
                rs = obj.ToString();

                if (rs.Trim() != "")
                {
                    if (rs.IndexOf("\"COLUMN1\":true") > 0)
                    {
                        dic.Add("COLUMN1", true);
                    }
                    else
                    {
                        dic.Add("COLUMN1", false);
                    }
                    if (rs.IndexOf("\"COLUMN2\":true") > 0)
                    {
                        dic.Add("COLUMN2", true);
                    }
                    else
                    {
                        dic.Add("COLUMN2", false);
                    }
                    if (rs.IndexOf("\"COLUMN3\":true") > 0)
                    {
                        dic.Add("COLUMN3", true);
                    }
                    else
                    {
                        dic.Add("COLUMN3", false);
                    }
                    if (rs.IndexOf("\"COLUMN4\":true") > 0)
                    {
                        dic.Add("COLUMN4", true);
                    }
                    else
                    {
                        dic.Add("COLUMN4", false);
                    }
                    if (rs.IndexOf("\"COLUMN5\":true") > 0)
                    {
                        dic.Add("COLUMN5", true);
                    }
                    else
                    {
                        dic.Add("COLUMN5", false);
                    }
                    if (rs.IndexOf("\"COLUMN6\":true") > 0)
                    {
                        dic.Add("COLUMN6", true);
                    }
                    else
                    {
                        dic.Add("COLUMN6", false);
                    }
                    if (rs.IndexOf("\"COLUMN7\":true") > 0)
                    {
                        dic.Add("COLUMN7", true);
                    }
                    else
                    {
                        dic.Add("COLUMN7", false);
                    }
                    if (rs.IndexOf("\"COLUMN8\":true") > 0)
                    {
                        dic.Add("COLUMN8", true);
                    }
                    else
                    {
                        dic.Add("COLUMN8", false);
                    }
                    if (rs.IndexOf("\"COLUMN9\":true") > 0)
                    {
                        dic.Add("COLUMN9", true);
                    }
                    else
                    {
                        dic.Add("COLUMN9", false);
                    }
                    if (rs.IndexOf("\"COLUMN10\":true") > 0)
                    {
                        dic.Add("COLUMN10", true);
                    }
                    else
                    {
                        dic.Add("COLUMN10", false);
                    }
                    if (rs.IndexOf("\"COLUMN11\":true") > 0)
                    {
                        dic.Add("COLUMN11", true);
                    }
                    else
                    {
                        dic.Add("COLUMN11", false);
                    }
                    if (rs.IndexOf("\"COLUMN12\":true") > 0)
                    {
                        dic.Add("COLUMN12", true);
                    }
                    else
                    {
                        dic.Add("COLUMN12", false);
                    }
                    if (rs.IndexOf("\"COLUMN13\":true") > 0)
                    {
                        dic.Add("COLUMN13", true);
                    }
                    else
                    {
                        dic.Add("COLUMN13", false);
                    }
                    if (rs.IndexOf("\"COLUMN14\":true") > 0)
                    {
                        dic.Add("COLUMN14", true);
                    }
                    else
                    {
                        dic.Add("COLUMN14", false);
                    }
                    if (rs.IndexOf("\"COLUMN15\":true") > 0)
                    {
                        dic.Add("COLUMN15", true);
                    }
                    else
                    {
                        dic.Add("COLUMN15", false);
                    }
                    if (rs.IndexOf("\"COLUMN16\":true") > 0)
                    {
                        dic.Add("COLUMN16", true);
                    }
                    else
                    {
                        dic.Add("COLUMN16", false);
                    }
                    // Only for id -99 are COLUMN17 and COLUMN18 read from the saved text, as in
                    // the other branches that use this rule.
                    if (user.UserID == -99)//特殊
                    {
                        if (rs.IndexOf("\"COLUMN17\":true") > 0)
                        {
                            dic.Add("COLUMN17", true);
                        }
                        else
                        {
                            dic.Add("COLUMN17", false);
                        }
                        if (rs.IndexOf("\"COLUMN18\":true") > 0)
                        {
                            dic.Add("COLUMN18", true);
                        }
                        else
                        {
                            dic.Add("COLUMN18", false);
                        }
                    }
                    if (rs.IndexOf("\"COLUMN19\":true") > 0)
                    {
                        dic.Add("COLUMN19", true);
                    }
                    else
                    {
                        dic.Add("COLUMN19", false);
                    }
                    if (rs.IndexOf("\"COLUMN20\":true") > 0)
                    {
                        dic.Add("COLUMN20", true);
                    }
                    else
                    {
                        dic.Add("COLUMN20", false);
                    }
                    if (rs.IndexOf("\"COLUMN21\":true") > 0)
                    {
                        dic.Add("COLUMN21", true);
                    }
                    else
                    {
                        dic.Add("COLUMN21", false);
                    }
                    if (rs.IndexOf("\"COLUMN22\":true") > 0)
                    {
                        dic.Add("COLUMN22", true);
                    }
                    else
                    {
                        dic.Add("COLUMN22", false);
                    }
                    if (rs.IndexOf("\"COLUMN23\":true") > 0)
                    {
                        dic.Add("COLUMN23", true);
                    }
                    else
                    {
                        dic.Add("COLUMN23", false);
                    }
                    if (rs.IndexOf("\"COLUMN24\":true") > 0)
                    {
                        dic.Add("COLUMN24", true);
                    }
                    else
                    {
                        dic.Add("COLUMN24", false);
                    }
                }
                else
                {
                    // Defaults: COLUMN1 to COLUMN4, COLUMN7 to COLUMN12 and COLUMN19 to COLUMN22
                    // are shown; COLUMN5, COLUMN6, COLUMN13 to COLUMN16, COLUMN23 and COLUMN24 are
                    // hidden. Neither path of this branch has a COLUMN0 key.
                    dic.Add("COLUMN1", true);
                    dic.Add("COLUMN2", true);
                    dic.Add("COLUMN3", true);
                    dic.Add("COLUMN4", true);
                    dic.Add("COLUMN5", false);
                    dic.Add("COLUMN6", false);
                    dic.Add("COLUMN7", true);
                    dic.Add("COLUMN8", true);
                    dic.Add("COLUMN9", true);
                    dic.Add("COLUMN10", true);
                    dic.Add("COLUMN11", true);
                    dic.Add("COLUMN12", true);
                    dic.Add("COLUMN13", false);
                    dic.Add("COLUMN14", false);
                    dic.Add("COLUMN15", false);
                    dic.Add("COLUMN16", false);
                    if (user.UserID == -99)//特殊
                    {
                        dic.Add("COLUMN17", false);
                        dic.Add("COLUMN18", false);
                    }
                    dic.Add("COLUMN19", true);
                    dic.Add("COLUMN20", true);
                    dic.Add("COLUMN21", true);
                    dic.Add("COLUMN22", true);
                    dic.Add("COLUMN23", false);
                    dic.Add("COLUMN24", false);
                }
            }
            else if (table_type == "Completeindex" || table_type.IndexOf("Completeindex") == 0)
            {
                //推进度统计表 |  支持部门单元负责人筛选 
                strsql = "select Fields from KPIFieldSet where tablename='" + table_type.Replace("'", "''") + "' and CreUser=" + user.UserID.ToString();
                // Completeindex names match as a prefix, and the whole table_type, bar included,
                // is the lookup key. So "Completeindex|a" and "Completeindex|b" read different
                // saved rows.
                Object obj = da.ExecuteScalar(strsql);           //获字段
                if (Convert.IsDBNull(obj) || obj == null)
                {
                    obj = "";
                }
                rs = obj.ToString();
                if (rs.Trim() != "")
                {
                    // COLUMN0 is tested first and COLUMN1 is never tested, so neither path yields
                    // a COLUMN1 key. The keys are COLUMN0 and COLUMN2 to COLUMN21.
                    if (rs.IndexOf("\"COLUMN0\":true") > 0)
                    {
                        dic.Add("COLUMN0", true);
                    }
                    else
                    {
                        dic.Add("COLUMN0", false);
                    }
                    if (rs.IndexOf("\"COLUMN2\":true") > 0)
                    {
                        dic.Add("COLUMN2", true);
                    }
                    else
                    {
                        dic.Add("COLUMN2", false);
                    }
                    if (rs.IndexOf("\"COLUMN3\":true") > 0)
                    {
                        dic.Add("COLUMN3", true);
                    }
                    else
                    {
                        dic.Add("COLUMN3", false);
                    }
                    if (rs.IndexOf("\"COLUMN4\":true") > 0)
                    {
                        dic.Add("COLUMN4", true);
                    }
                    else
                    {
                        dic.Add("COLUMN4", false);
                    }
                    if (rs.IndexOf("\"COLUMN5\":true") > 0)
                    {
                        dic.Add("COLUMN5", true);
                    }
                    else
                    {
                        dic.Add("COLUMN5", false);
                    }
                    if (rs.IndexOf("\"COLUMN6\":true") > 0)
                    {
                        dic.Add("COLUMN6", true);
                    }
                    else
                    {
                        dic.Add("COLUMN6", false);
                    }
                    if (rs.IndexOf("\"COLUMN7\":true") > 0)
                    {
                        dic.Add("COLUMN7", true);
                    }
                    else
                    {
                        dic.Add("COLUMN7", false);
                    }
                    if (rs.IndexOf("\"COLUMN8\":true") > 0)
                    {
                        dic.Add("COLUMN8", true);
                    }
                    else
                    {
                        dic.Add("COLUMN8", false);
                    }
                    if (rs.IndexOf("\"COLUMN9\":true") > 0)
                    {
                        dic.Add("COLUMN9", true);
                    }
                    else
                    {
                        dic.Add("COLUMN9", false);
                    }
                    if (rs.IndexOf("\"COLUMN10\":true") > 0)
                    {
                        dic.Add("COLUMN10", true);
                    }
                    else
                    {
                        dic.Add("COLUMN10", false);
                    }
                    if (rs.IndexOf("\"COLUMN11\":true") > 0)
                    {
                        dic.Add("COLUMN11", true);
                    }
                    else
                    {
                        dic.Add("COLUMN11", false);
                    }
                    if (rs.IndexOf("\"COLUMN12\":true") > 0)
                    {
                        dic.Add("COLUMN12", true);
                    }
                    else
                    {
                        dic.Add("COLUMN12", false);
                    }
                    if (rs.IndexOf("\"COLUMN13\":true") > 0)
                    {
                        dic.Add("COLUMN13", true);
                    }
                    else
                    {
                        dic.Add("COLUMN13", false);
                    }
                    if (rs.IndexOf("\"COLUMN14\":true") > 0)
                    {
                        dic.Add("COLUMN14", true);
                    }
                    else
                    {
                        dic.Add("COLUMN14", false);
                    }
                    if (rs.IndexOf("\"COLUMN15\":true") > 0)
                    {
                        dic.Add("COLUMN15", true);
                    }
                    else
                    {
                        dic.Add("COLUMN15", false);
                    }
                    if (rs.IndexOf("\"COLUMN16\":true") > 0)
                    {
                        dic.Add("COLUMN16", true);
                    }
                    else
                    {
                        dic.Add("COLUMN16", false);
                    }
                    if (rs.IndexOf("\"COLUMN17\":true") > 0)
                    {
                        dic.Add("COLUMN17", true);
                    }
                    else
                    {
                        dic.Add("COLUMN17", false);
                    }
                    if (rs.IndexOf("\"COLUMN18\":true") > 0)
                    {
                        dic.Add("COLUMN18", true);
                    }
                    else
                    {
                        dic.Add("COLUMN18", false);
                    }
                    if (rs.IndexOf("\"COLUMN19\":true") > 0)
                    {
                        dic.Add("COLUMN19", true);
                    }
                    else
                    {
                        dic.Add("COLUMN19", false);
                    }
                    if (rs.IndexOf("\"COLUMN20\":true") > 0)
                    {
                        dic.Add("COLUMN20", true);
                    }
                    else
                    {
                        dic.Add("COLUMN20", false);
                    }
                    if (rs.IndexOf("\"COLUMN21\":true") > 0)
                    {
                        dic.Add("COLUMN21", true);
                    }
                    else
                    {
                        dic.Add("COLUMN21", false);
                    }
                }
                else
                {
                    // Defaults: all twenty-one keys are shown.
                    dic.Add("COLUMN0", true);
                    dic.Add("COLUMN2", true);
                    dic.Add("COLUMN3", true);
                    dic.Add("COLUMN4", true);
                    dic.Add("COLUMN5", true);
                    dic.Add("COLUMN6", true);
                    dic.Add("COLUMN7", true);
                    dic.Add("COLUMN8", true);
                    dic.Add("COLUMN9", true);
                    dic.Add("COLUMN10", true);
                    dic.Add("COLUMN11", true);
                    dic.Add("COLUMN12", true);
                    dic.Add("COLUMN13", true);
                    dic.Add("COLUMN14", true);
                    dic.Add("COLUMN15", true);
                    dic.Add("COLUMN16", true);
                    dic.Add("COLUMN17", true);
                    dic.Add("COLUMN18", true);
                    dic.Add("COLUMN19", true);
                    dic.Add("COLUMN20", true);
                    dic.Add("COLUMN21", true);
                }
            }
            else if (table_type == "MonthCompleteindex")
            {
                //推进度月份统计表 |  支持部门单元负责人筛选 
                strsql = "select Fields from KPIFieldSet where tablename='" + table_type.Replace("'", "''") + "' and CreUser=" + user.UserID.ToString();
                // MonthCompleteindex does not start with Completeindex, so it reaches its own
                // branch. The lookup uses its exact name.
                Object obj = da.ExecuteScalar(strsql);           //获字段
                if (Convert.IsDBNull(obj) || obj == null)
                {
                    obj = "";
                }
                rs = obj.ToString();
                if (rs.Trim() != "")
                {
                    if (rs.IndexOf("\"COLUMN0\":true") > 0)
                    {
                        dic.Add("COLUMN0", true);
                    }
                    else
                    {
                        dic.Add("COLUMN0", false);
                    }
                    if (rs.IndexOf("\"COLUMN2\":true") > 0)
                    {
                        dic.Add("COLUMN2", true);
                    }
                    else
                    {
                        dic.Add("COLUMN2", false);
                    }
                    if (rs.IndexOf("\"COLUMN3\":true") > 0)
                    {
                        dic.Add("COLUMN3", true);
                    }
                    else
                    {
                        dic.Add("COLUMN3", false);
                    }
                    if (rs.IndexOf("\"COLUMN4\":true") > 0)
                    {
                        dic.Add("COLUMN4", true);
                    }
                    else
                    {
                        dic.Add("COLUMN4", false);
                    }
                    if (rs.IndexOf("\"COLUMN5\":true") > 0)
                    {
                        dic.Add("COLUMN5", true);
                    }
                    else
                    {
                        dic.Add("COLUMN5", false);
                    }
                    if (rs.IndexOf("\"COLUMN6\":true") > 0)
                    {
                        dic.Add("COLUMN6", true);
                    }
                    else
                    {
                        dic.Add("COLUMN6", false);
                    }
                    if (rs.IndexOf("\"COLUMN7\":true") > 0)
                    {
                        dic.Add("COLUMN7", true);
                    }
                    else
                    {
                        dic.Add("COLUMN7", false);
                    }
                    if (rs.IndexOf("\"COLUMN8\":true") > 0)
                    {
                        dic.Add("COLUMN8", true);
                    }
                    else
                    {
                        dic.Add("COLUMN8", false);
                    }
                    if (rs.IndexOf("\"COLUMN9\":true") > 0)
                    {
                        dic.Add("COLUMN9", true);
                    }
                    else
                    {
                        dic.Add("COLUMN9", false);
                    }
                    if (rs.IndexOf("\"COLUMN10\":true") > 0)
                    {
                        dic.Add("COLUMN10", true);
                    }
                    else
                    {
                        dic.Add("COLUMN10", false);
                    }
                    if (rs.IndexOf("\"COLUMN11\":true") > 0)
                    {
                        dic.Add("COLUMN11", true);
                    }
                    else
                    {
                        dic.Add("COLUMN11", false);
                    }
                    if (rs.IndexOf("\"COLUMN12\":true") > 0)
                    {
                        dic.Add("COLUMN12", true);
                    }
                    else
                    {
                        dic.Add("COLUMN12", false);
                    }
                    if (rs.IndexOf("\"COLUMN13\":true") > 0)
                    {
                        dic.Add("COLUMN13", true);
                    }
                    else
                    {
                        dic.Add("COLUMN13", false);
                    }
                    if (rs.IndexOf("\"COLUMN14\":true") > 0)
                    {
                        dic.Add("COLUMN14", true);
                    }
                    else
                    {
                        dic.Add("COLUMN14", false);
                    }
                    if (rs.IndexOf("\"COLUMN15\":true") > 0)
                    {
                        dic.Add("COLUMN15", true);
                    }
                    else
                    {
                        dic.Add("COLUMN15", false);
                    }
                    if (rs.IndexOf("\"COLUMN16\":true") > 0)
                    {
                        dic.Add("COLUMN16", true);
                    }
                    else
                    {
                        dic.Add("COLUMN16", false);
                    }
                    if (rs.IndexOf("\"COLUMN17\":true") > 0)
                    {
                        dic.Add("COLUMN17", true);
                    }
                    else
                    {
                        dic.Add("COLUMN17", false);
                    }
                    if (rs.IndexOf("\"COLUMN18\":true") > 0)
                    {
                        dic.Add("COLUMN18", true);
                    }
                    else
                    {
                        dic.Add("COLUMN18", false);
                    }
                    if (rs.IndexOf("\"COLUMN19\":true") > 0)
                    {
                        dic.Add("COLUMN19", true);
                    }
                    else
                    {
                        dic.Add("COLUMN19", false);
                    }
                    if (rs.IndexOf("\"COLUMN20\":true") > 0)
                    {
                        dic.Add("COLUMN20", true);
                    }
                    else
                    {
                        dic.Add("COLUMN20", false);
                    }
                    if (rs.IndexOf("\"COLUMN21\":true") > 0)
                    {
                        dic.Add("COLUMN21", true);
                    }
                    else
                    {
                        dic.Add("COLUMN21", false);
                    }
                    if (rs.IndexOf("\"COLUMN22\":true") > 0)
                    {
                        dic.Add("COLUMN22", true);
                    }
                    else
                    {
                        dic.Add("COLUMN22", false);
                    }
                    if (rs.IndexOf("\"COLUMN23\":true") > 0)
                    {
                        dic.Add("COLUMN23", true);
                    }
                    else
                    {
                        dic.Add("COLUMN23", false);
                    }
                    if (rs.IndexOf("\"COLUMN24\":true") > 0)
                    {
                        dic.Add("COLUMN24", true);
                    }
                    else
                    {
                        dic.Add("COLUMN24", false);
                    }
                    if (rs.IndexOf("\"COLUMN25\":true") > 0)
                    {
                        dic.Add("COLUMN25", true);
                    }
                    else
                    {
                        dic.Add("COLUMN25", false);
                    }
                    if (rs.IndexOf("\"COLUMN26\":true") > 0)
                    {
                        dic.Add("COLUMN26", true);
                    }
                    else
                    {
                        dic.Add("COLUMN26", false);
                    }
                    if (rs.IndexOf("\"COLUMN27\":true") > 0)
                    {
                        dic.Add("COLUMN27", true);
                    }
                    else
                    {
                        dic.Add("COLUMN27", false);
                    }
                }
                else
                {
                    // Defaults: twenty-seven keys, COLUMN0 and COLUMN2 to COLUMN27, all shown. As
                    // in the branch above, there is no COLUMN1.
                    dic.Add("COLUMN0", true);
                    dic.Add("COLUMN2", true);
                    dic.Add("COLUMN3", true);
                    dic.Add("COLUMN4", true);
                    dic.Add("COLUMN5", true);
                    dic.Add("COLUMN6", true);
                    dic.Add("COLUMN7", true);
                    dic.Add("COLUMN8", true);
                    dic.Add("COLUMN9", true);
                    dic.Add("COLUMN10", true);
                    dic.Add("COLUMN11", true);
                    dic.Add("COLUMN12", true);
                    dic.Add("COLUMN13", true);
                    dic.Add("COLUMN14", true);
                    dic.Add("COLUMN15", true);
                    dic.Add("COLUMN16", true);
                    dic.Add("COLUMN17", true);
                    dic.Add("COLUMN18", true);
                    dic.Add("COLUMN19", true);
                    dic.Add("COLUMN20", true);
                    dic.Add("COLUMN21", true);
                    dic.Add("COLUMN22", true);
                    dic.Add("COLUMN23", true);
                    dic.Add("COLUMN24", true);
                    dic.Add("COLUMN25", true);
                    dic.Add("COLUMN26", true);
                    dic.Add("COLUMN27", true);
                }
            }
            else if ((table_type == "table4"))
            {           
                //客户分析统计表
                dic.Add("COLUMN0", true);
                // table4 is an exact test. It gets twelve shown keys, COLUMN0 to COLUMN11.
                dic.Add("COLUMN1", true);
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
                dic.Add("COLUMN8", true);
                dic.Add("COLUMN9", true);
                dic.Add("COLUMN10", true);
                dic.Add("COLUMN11", true);
            }
            else if ((table_type.IndexOf("table4ByPay1")==0 || table_type.IndexOf("table4ByPay2") == 0))
            {
                //客户分析统计表
                dic.Add("COLUMN1", true);
                // table4ByPay1 and table4ByPay2 are prefixes. They get seven shown keys and no
                // COLUMN0.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
            }
            else if ((table_type == "table41"))
            {
                //客户分析统计表
                dic.Add("COLUMN0", true);
                // table41 is an exact name and the exact table4 test above does not catch it. It
                // gets eleven shown keys, COLUMN0 to COLUMN10.
                dic.Add("COLUMN1", true);
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
                dic.Add("COLUMN8", true);
                dic.Add("COLUMN9", true);
                dic.Add("COLUMN10", true);
            }
            else if (table_type.IndexOf("table4Status") == 0)
            {
                //客户分析统计表
                dic.Add("COLUMN0", true);
                // table4Status is a prefix. It gets ten shown keys, with COLUMN9 added right after
                // COLUMN5.
                dic.Add("COLUMN1", true);
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN9", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
                dic.Add("COLUMN8", true);
            }
            else if (table_type.IndexOf("lookcvnote|") == 0 || table_type.IndexOf("lookpronote|") == 0 || table_type.IndexOf("lookcusnote|") == 0)
            {
                //查看简历备注记录 | 别名
                dic.Add("COLUMN1", true);
                // The note-viewing names for CV, project and customer share four shown keys,
                // including COLUMN0.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN0", true);
            }
            else if (table_type.IndexOf("looklistnote|") == 0 || table_type.IndexOf("copylistnote|") == 0)
            {
                //查看list简历备注记录 | 别名
                dic.Add("COLUMN1", true);
                // List-note names get the same four shown keys as the note branch above.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN0", true);
            }
            else if (table_type.IndexOf("lsrtslist|") == 0)
            {
                //查看其他顾问推送 | 别名
                dic.Add("COLUMN1", true);
                // lsrtslist| names get six fixed shown keys.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
            }
            else if (table_type.IndexOf("ConnectNoteNew|") == 0 || table_type.IndexOf("CustomerNoteNew|") == 0)
            {
                //联系沟通记录  客户沟通记录 | 别名
                dic.Add("COLUMN1", true);
                // ConnectNoteNew| and CustomerNoteNew| get five shown keys, including COLUMN0.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN0", true);
            }
            else if (table_type == "BDTJ" || table_type == "BDDeptTJ")
            {
                //BD数据统计
                dic.Add("COLUMN0", true);
                // BDTJ and BDDeptTJ get eleven shown keys, with COLUMN10 added right after
                // COLUMN1.
                dic.Add("COLUMN1", true);
                dic.Add("COLUMN10", true);
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
                dic.Add("COLUMN8", true);
                dic.Add("COLUMN9", true);
            }
            else if ((table_type == "keylypay1details"))
            {
                //重点客户已收费统计表
                dic.Add("COLUMN1", true);
                // keylypay1details: COLUMN0 to COLUMN10 are shown and COLUMN11 is hidden.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
                dic.Add("COLUMN8", true);
                dic.Add("COLUMN9", true);
                dic.Add("COLUMN10", true);
                dic.Add("COLUMN0", true);
                dic.Add("COLUMN11", false);
            }
            else if ((table_type == "targettotal"))
            {
                //客户请求目标统计表 | 别名
                dic.Add("COLUMN1", true);
                // targettotal gets five shown keys, with COLUMN0 added second.
                dic.Add("COLUMN0", true);
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
            }
            else if (table_type == "rylytz" || table_type == "deptrylytz")
            {
                //入离率统计表 
                //读取表头
                strsql = "select Fields from KPIFieldSet where TableName='" + table_type.Replace("'", "''") + "' and CreUser=" + user.UserID.ToString();
                // The rylytz pair reads the user's row first and then the shared row, both under
                // the exact name. rylytz and deptrylytz therefore keep separate settings.
                Object obj = da.ExecuteScalar(strsql);           //获字段           
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    // The value is trimmed as it is read, so later emptiness tests treat blank
                    // text as nothing saved.
                    rs = obj.ToString().Trim();
                }
                // Only an empty result reaches the shared row. A user who has saved any non-blank
                // text never sees the shared settings.
                if (rs == "")
                {
                    //在读取全局默认的表头
                    strsql = "select Fields from KPIFieldSetApplyAll where TableName='" + table_type.Replace("'", "''") + "'";
                    obj = da.ExecuteScalar(strsql);           //获字段
                    if (!Convert.IsDBNull(obj) && obj != null)
                    {
                        rs = obj.ToString().Trim();
                    }
                }
                if (rs.Trim() != "")
                {
                    // On the stored path both names get fourteen keys, COLUMN0 to COLUMN13.
                    for (int i = 0; i < 14; i++)
                    {
                        if (rs.IndexOf("\"COLUMN" + i.ToString() + "\":true") > 0)
                        {
                            dic.Add("COLUMN" + i.ToString(), true);
                        }
                        else
                        {
                            dic.Add("COLUMN" + i.ToString(), false);
                        }

                    }
                }
                else
                {
                    dic.Add("COLUMN0", true);
                    // Only rylytz gets COLUMN1 in the defaults. deptrylytz has no COLUMN1 key
                    // unless saved settings exist, in which case the loop above adds it like any
                    // other key.
                    if (table_type == "rylytz")
                    {
                        dic.Add("COLUMN1", true);
                    }                  
                    dic.Add("COLUMN2", true);
                    dic.Add("COLUMN3", true);
                    dic.Add("COLUMN4", true);
                    dic.Add("COLUMN5", true);
                    dic.Add("COLUMN6", false);
                    dic.Add("COLUMN7", false);
                    dic.Add("COLUMN8", true);
                    dic.Add("COLUMN9", true);
                    dic.Add("COLUMN10", false);
                    dic.Add("COLUMN11", false);
                    dic.Add("COLUMN12", false);
                    dic.Add("COLUMN13", true);
                }
            }
            else if (table_type == "pipelinetz" || table_type == "deptpipelinetz")
            {
                //目标统计表
                //读取表头
                strsql = "select Fields from KPIFieldSet where TableName='" + table_type.Replace("'", "''") + "' and CreUser=" + user.UserID.ToString();
                // pipelinetz and deptpipelinetz use the same two-step lookup as the rylytz pair,
                // and each name keeps its own rows.
                Object obj = da.ExecuteScalar(strsql);           //获字段           
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    rs = obj.ToString().Trim();
                }
                if (rs == "")
                {
                    //在读取全局默认的表头
                    strsql = "select Fields from KPIFieldSetApplyAll where TableName='" + table_type.Replace("'", "''") + "'";
                    obj = da.ExecuteScalar(strsql);           //获字段
                    if (!Convert.IsDBNull(obj) && obj != null)
                    {
                        rs = obj.ToString().Trim();
                    }
                }
                if (rs.Trim() != "")
                {
                    // The saved text gives fourteen keys, COLUMN0 to COLUMN13.
                    for (int i = 0; i < 14; i++)
                    {
                        if (rs.IndexOf("\"COLUMN" + i.ToString() + "\":true") > 0)
                        {
                            dic.Add("COLUMN" + i.ToString(), true);
                        }
                        else
                        {
                            dic.Add("COLUMN" + i.ToString(), false);
                        }

                    }
                }
                else
                {
                    dic.Add("COLUMN0", true);
                    // As with the rylytz pair, the dept variant's defaults have no COLUMN1 key.
                    // Every default that is present is shown.
                    if (table_type == "pipelinetz")
                    {
                        dic.Add("COLUMN1", true);
                    }                   
                    dic.Add("COLUMN2", true);
                    dic.Add("COLUMN3", true);
                    dic.Add("COLUMN4", true);
                    dic.Add("COLUMN5", true);
                    dic.Add("COLUMN6", true);
                    dic.Add("COLUMN7", true);
                    dic.Add("COLUMN8", true);
                    dic.Add("COLUMN9", true);
                    dic.Add("COLUMN10", true);
                    dic.Add("COLUMN11", true);
                    dic.Add("COLUMN12", true);
                    dic.Add("COLUMN13", true);
                }
            }
            else if (table_type == "rejecttz" || table_type == "deptrejecttz")
            {
                //拒绝率统计表
                //读取表头
                strsql = "select Fields from KPIFieldSet where TableName='" + table_type.Replace("'", "''") + "' and CreUser=" + user.UserID.ToString();
                // rejecttz and deptrejecttz use the two-step lookup under their exact names.
                Object obj = da.ExecuteScalar(strsql);           //获字段           
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    rs = obj.ToString().Trim();
                }
                if (rs == "")
                {
                    //在读取全局默认的表头
                    strsql = "select Fields from KPIFieldSetApplyAll where TableName='" + table_type.Replace("'", "''") + "'";
                    obj = da.ExecuteScalar(strsql);           //获字段
                    if (!Convert.IsDBNull(obj) && obj != null)
                    {
                        rs = obj.ToString().Trim();
                    }
                }
                if (rs.Trim() != "")
                {
                    // The saved text gives fifteen keys, COLUMN0 to COLUMN14.
                    for (int i = 0; i < 15; i++)
                    {
                        if (rs.IndexOf("\"COLUMN" + i.ToString() + "\":true") > 0)
                        {
                            dic.Add("COLUMN" + i.ToString(), true);
                        }
                        else
                        {
                            dic.Add("COLUMN" + i.ToString(), false);
                        }

                    }
                }
                else
                {
                    dic.Add("COLUMN0", true);
                    // deptrejecttz defaults have no COLUMN1 key. COLUMN9 is added last, after
                    // COLUMN14, which only affects order.
                    if (table_type == "rejecttz")
                    {
                        dic.Add("COLUMN1", true);
                    }                   
                    dic.Add("COLUMN2", true);
                    dic.Add("COLUMN3", true);
                    dic.Add("COLUMN4", true);
                    dic.Add("COLUMN5", true);
                    dic.Add("COLUMN6", true);
                    dic.Add("COLUMN7", true);
                    dic.Add("COLUMN8", true);
                    dic.Add("COLUMN10", true);
                    dic.Add("COLUMN11", true);
                    dic.Add("COLUMN12", true);
                    dic.Add("COLUMN13", true);
                    dic.Add("COLUMN14", true);
                    dic.Add("COLUMN9", true);
                }
            }
            else if (table_type == "rycvupdatetz" || table_type == "deptcvupdatetz")
            {
                //值可更新率
                //读取表头
                strsql = "select Fields from KPIFieldSet where TableName='" + table_type.Replace("'", "''") + "' and CreUser=" + user.UserID.ToString();
                // rycvupdatetz and deptcvupdatetz use the same two-step lookup.
                Object obj = da.ExecuteScalar(strsql);           //获字段           
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    rs = obj.ToString().Trim();
                }
                if (rs == "")
                {
                    //在读取全局默认的表头
                    strsql = "select Fields from KPIFieldSetApplyAll where TableName='" + table_type.Replace("'", "''") + "'";
                    obj = da.ExecuteScalar(strsql);           //获字段
                    if (!Convert.IsDBNull(obj) && obj != null)
                    {
                        rs = obj.ToString().Trim();
                    }
                }
                if (rs.Trim() != "")
                {
                    // The saved text gives eight keys, COLUMN0 to COLUMN7.
                    for (int i = 0; i < 8; i++)
                    {
                        if (rs.IndexOf("\"COLUMN" + i.ToString() + "\":true") > 0)
                        {
                            dic.Add("COLUMN" + i.ToString(), true);
                        }
                        else
                        {
                            dic.Add("COLUMN" + i.ToString(), false);
                        }

                    }
                }
                else
                {
                    dic.Add("COLUMN0", true);
                    // Defaults: COLUMN1 is added only for rycvupdatetz. COLUMN7 is hidden and
                    // every other present key is shown.
                    if (table_type == "rycvupdatetz")
                    {
                        dic.Add("COLUMN1", true);
                    }
                    dic.Add("COLUMN2", true);
                    dic.Add("COLUMN3", true);
                    dic.Add("COLUMN4", true);
                    dic.Add("COLUMN5", true);
                    dic.Add("COLUMN6", true);
                    dic.Add("COLUMN7", false);
                }
            }
            else if (table_type.IndexOf("rejecttzdetails")==0)
            {
                //拒绝统计表
                dic.Add("COLUMN0", true);
                // Names beginning with rejecttzdetails fail the exact rejecttz test above and land
                // here. They get eight fixed shown keys, COLUMN0 to COLUMN7.
                dic.Add("COLUMN1", true);
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
            }
            else if (table_type == "customerlytz")
            {
                //数据量统计表
                //读取表头
                strsql = "select Fields from KPIFieldSet where TableName='" + table_type.Replace("'", "''") + "' and CreUser=" + user.UserID.ToString();
                // customerlytz uses the two-step lookup under its exact name.
                Object obj = da.ExecuteScalar(strsql);           //获字段           
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    rs = obj.ToString().Trim();
                }
                if (rs == "")
                {
                    //在读取全局默认的表头
                    strsql = "select Fields from KPIFieldSetApplyAll where TableName='" + table_type.Replace("'", "''") + "'";
                    obj = da.ExecuteScalar(strsql);           //获字段
                    if (!Convert.IsDBNull(obj) && obj != null)
                    {
                        rs = obj.ToString().Trim();
                    }
                }
                if (rs.Trim() != "")
                {
                    // The loop starts at 1, so this table never has a COLUMN0 key. The saved text
                    // yields COLUMN1 to COLUMN14.
                    for (int i = 1; i < 15; i++)
                    {
                        if (rs.IndexOf("\"COLUMN" + i.ToString() + "\":true") > 0)
                        {
                            dic.Add("COLUMN" + i.ToString(), true);
                        }
                        else
                        {
                            dic.Add("COLUMN" + i.ToString(), false);
                        }

                    }
                }
                else
                {
                    // The defaults hold only ten keys: COLUMN1 to COLUMN8, COLUMN13 and COLUMN14.
                    // COLUMN9 to COLUMN12 appear only through saved settings.
                    dic.Add("COLUMN1", true);
                    dic.Add("COLUMN2", true);
                    dic.Add("COLUMN8", true);
                    dic.Add("COLUMN3", true);
                    dic.Add("COLUMN4", true);
                    dic.Add("COLUMN5", true);
                    dic.Add("COLUMN6", false);
                    dic.Add("COLUMN7", false);
                    dic.Add("COLUMN13", true);
                    dic.Add("COLUMN14", false);
                }
            }
            else if (table_type == "rycompliancetz")
            {
                //读取表头
                strsql = "select Fields from KPIFieldSet where TableName='" + table_type.Replace("'", "''") + "' and CreUser=" + user.UserID.ToString();
                // rycompliancetz is an exact test with the two-step lookup. Names that merely
                // begin with rycompliancetzF fail this test and are handled by the new-CV branch
                // further down.
                Object obj = da.ExecuteScalar(strsql);           //获字段           
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    rs = obj.ToString().Trim();
                }
                if (rs == "")
                {
                    //在读取全局默认的表头
                    strsql = "select Fields from KPIFieldSetApplyAll where TableName='" + table_type.Replace("'", "''") + "'";
                    obj = da.ExecuteScalar(strsql);           //获字段
                    if (!Convert.IsDBNull(obj) && obj != null)
                    {
                        rs = obj.ToString().Trim();
                    }
                }
                if (rs.Trim() != "")
                {
                    // Thirteen keys, COLUMN0 to COLUMN12, come from the saved text.
                    for (int i = 0; i < 13; i++)
                    {
                        if (rs.IndexOf("\"COLUMN" + i.ToString() + "\":true") > 0)
                        {
                            dic.Add("COLUMN" + i.ToString(), true);
                        }
                        else
                        {
                            dic.Add("COLUMN" + i.ToString(), false);
                        }

                    }
                }
                else
                {
                    // Defaults: all thirteen keys are shown.
                    dic.Add("COLUMN0", true);
                    dic.Add("COLUMN1", true);
                    dic.Add("COLUMN2", true);
                    dic.Add("COLUMN3", true);
                    dic.Add("COLUMN4", true);
                    dic.Add("COLUMN5", true);
                    dic.Add("COLUMN6", true);
                    dic.Add("COLUMN7", true);
                    dic.Add("COLUMN8", true);
                    dic.Add("COLUMN9", true);
                    dic.Add("COLUMN10", true);
                    dic.Add("COLUMN11", true);
                    dic.Add("COLUMN12", true);
                }
            }
            else if (table_type == "ryefficiencytz")
            {
                //效率统计表
                //读取表头
                strsql = "select Fields from KPIFieldSet where TableName='" + table_type.Replace("'", "''") + "' and CreUser=" + user.UserID.ToString();
                // ryefficiencytz uses the two-step lookup under its exact name.
                Object obj = da.ExecuteScalar(strsql);           //获字段           
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    rs = obj.ToString().Trim();
                }
                if (rs == "")
                {
                    //在读取全局默认的表头
                    strsql = "select Fields from KPIFieldSetApplyAll where TableName='" + table_type.Replace("'", "''") + "'";
                    obj = da.ExecuteScalar(strsql);           //获字段
                    if (!Convert.IsDBNull(obj) && obj != null)
                    {
                        rs = obj.ToString().Trim();
                    }
                }
                if (rs.Trim() != "")
                {
                    // Ten keys, COLUMN0 to COLUMN9, come from the saved text; the defaults show
                    // the same ten.
                    for (int i = 0; i < 10; i++)
                    {
                        if (rs.IndexOf("\"COLUMN" + i.ToString() + "\":true") > 0)
                        {
                            dic.Add("COLUMN" + i.ToString(), true);
                        }
                        else
                        {
                            dic.Add("COLUMN" + i.ToString(), false);
                        }

                    }
                }
                else
                {
                    dic.Add("COLUMN0", true);
                    dic.Add("COLUMN1", true);
                    dic.Add("COLUMN2", true);
                    dic.Add("COLUMN3", true);
                    dic.Add("COLUMN4", true);
                    dic.Add("COLUMN5", true);
                    dic.Add("COLUMN6", true);
                    dic.Add("COLUMN7", true);
                    dic.Add("COLUMN8", true);
                    dic.Add("COLUMN9", true);
                }
            }
            else if (table_type == "RYMonitorTZ")
            {
                //读取表头
                strsql = "select Fields from KPIFieldSet where TableName='" + table_type.Replace("'", "''") + "' and CreUser=" + user.UserID.ToString();
                // RYMonitorTZ uses the two-step lookup under its exact name.
                Object obj = da.ExecuteScalar(strsql);           //获字段           
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    rs = obj.ToString().Trim();
                }
                if (rs == "")
                {
                    //在读取全局默认的表头
                    strsql = "select Fields from KPIFieldSetApplyAll where TableName='" + table_type.Replace("'", "''") + "'";
                    obj = da.ExecuteScalar(strsql);           //获字段
                    if (!Convert.IsDBNull(obj) && obj != null)
                    {
                        rs = obj.ToString().Trim();
                    }
                }
                if (rs.Trim() != "")
                {
                    // Six keys, COLUMN0 to COLUMN5, come from the saved text; the defaults below
                    // show all six.
                    for (int i = 0; i < 6; i++)
                    {
                        if (rs.IndexOf("\"COLUMN" + i.ToString() + "\":true") > 0)
                        {
                            dic.Add("COLUMN" + i.ToString(), true);
                        }
                        else
                        {
                            dic.Add("COLUMN" + i.ToString(), false);
                        }

                    }
                }
                else
                {
                    dic.Add("COLUMN0", true);
                    dic.Add("COLUMN1", true);
                    dic.Add("COLUMN2", true);
                    dic.Add("COLUMN3", true);
                    dic.Add("COLUMN4", true);
                    dic.Add("COLUMN5", true);
                }
            }
            else if (table_type == "industrylytz")
            {
                //行业数据量统计
                dic.Add("COLUMN1", true);
                // industrylytz gets six fixed shown keys, COLUMN1 to COLUMN6.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);

            }
            else if (table_type == "functionlytz")
            {
                //职能数据量统计
                dic.Add("COLUMN1", true);
                // functionlytz gets the same six shown keys.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
            }
            else if (table_type == "customerefficiencytz")
            {
                // customerefficiencytz skips COLUMN2. It gets six shown keys: COLUMN1 and COLUMN3
                // to COLUMN7.
                dic.Add("COLUMN1", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
            }
            else if (table_type == "functionefficiencytz")
            {
                //职能效率统计
                dic.Add("COLUMN1", true);
                // functionefficiencytz gets seven shown keys, COLUMN1 to COLUMN7.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
            }
            else if (table_type.IndexOf("rcnotetjdetail") == 0)
            {
                //人员备注统计
                dic.Add("COLUMN1", true);
                // The rcnotetjdetail prefix gets four shown keys.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
            }
            else if (table_type.IndexOf("prnotetjdetail") == 0)
            {
                //项目备注统计
                dic.Add("COLUMN1", false);
                // prnotetjdetail: COLUMN2, COLUMN3 and COLUMN11 to COLUMN13 are shown; COLUMN1 and
                // COLUMN4 to COLUMN10 are hidden.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", false);
                dic.Add("COLUMN5", false);
                dic.Add("COLUMN6", false);
                dic.Add("COLUMN7", false);
                dic.Add("COLUMN8", false);
                dic.Add("COLUMN9", false);
                dic.Add("COLUMN10", false);
                dic.Add("COLUMN11", true);
                dic.Add("COLUMN12", true);
                dic.Add("COLUMN13", true);
            }
            else if (table_type.IndexOf("cunotetjdetail") == 0)
            {
                //客户备注统计
                dic.Add("COLUMN1", true);
                // The cunotetjdetail prefix gets four shown keys.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
            }
            else if ((table_type == "resumecitytj"))
            {
                //城市统计
                dic.Add("COLUMN1", true);
                // resumecitytj gets two shown keys.
                dic.Add("COLUMN2", true);
            }
            else if ((table_type == "resumeeducationtj" || table_type == "resumeindustrytj" || table_type == "resumefunctiontj"))
            {
                //职能 行业 教育统计
                dic.Add("COLUMN1", true);
                // The education, industry and function stats share two shown keys.
                dic.Add("COLUMN2", true);
            }
            else if (table_type == "rcnotetj" || table_type.IndexOf("onercnotetj") == 0)
            {
                //人员备注统计表
                strsql = "select Fields from KPIFieldSet where TableName='" + table_type.Replace("'", "''") + "' and CreUser=" + user.UserID.ToString();
                // Matches rcnotetj exactly or any name beginning with onercnotetj. The full
                // table_type, bar included, is the lookup key. The saved text is used only for the
                // category keys and for COLUMN98 and COLUMN99 below.
                Object obj = da.ExecuteScalar(strsql);           //获字段           
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    rs = obj.ToString().Trim();
                }
                if (rs == "")
                {
                    //在读取全局默认的表头
                    strsql = "select Fields from KPIFieldSetApplyAll where TableName='" + table_type.Replace("'", "''") + "'";
                    obj = da.ExecuteScalar(strsql);           //获字段
                    if (!Convert.IsDBNull(obj) && obj != null)
                    {
                        rs = obj.ToString().Trim();
                    }
                }
                // COLUMN1 and COLUMN0 are always shown here, whatever is saved.
                dic.Add("COLUMN1", true);
                dic.Add("COLUMN0", true);
                // When GetRemarkItemSelfFlagParam returns "1", one key is made per matching
                // category row instead of the fixed COLUMN2 to COLUMN7.
                if (GlobalView.GetRemarkItemSelfFlagParam() == "1")
                {
                    // isnull(ModuleType,1)=1 counts rows whose ModuleType is 1 and also rows where
                    // it is NULL.
                    strsql = "select count(1) from KeyNoteCategory where isnull(ModuleType,1)=1";
                    // int.Parse reads the count from the text of the returned value.
                    int count = int.Parse(da.ExecuteScalar(strsql).ToString());
                    // i97 starts at 1 and is raised before each use, so the keys begin at COLUMN2.
                    // With a count of 3, the loop adds COLUMN2, COLUMN3 and COLUMN4, each shown
                    // only if the saved text marks it true.
                    int i97 = 1;
                    for (int i = 0; i < count; i++)
                    {
                        i97 = i97 + 1;
                        // If rs is empty because nothing was saved, every category key comes out
                        // hidden on this path.
                        if (rs.IndexOf("\"COLUMN" + i97.ToString() + "\":true") > 0)
                        {
                            dic.Add("COLUMN" + i97.ToString(), true);
                        }
                        else
                        {
                            dic.Add("COLUMN" + i97.ToString(), false);
                        }
                    }

                    // COLUMN97 is always added as shown. The category keys reach COLUMN(count+1),
                    // so they stay clear of COLUMN97 while the count is below 96.
                    dic.Add("COLUMN97", true);
                }
                else
                {
                    // Without the flag, six fixed shown keys COLUMN2 to COLUMN7 are added, and the
                    // saved text is not consulted for them.
                    dic.Add("COLUMN2", true);
                    dic.Add("COLUMN3", true);
                    dic.Add("COLUMN4", true);
                    dic.Add("COLUMN5", true);
                    dic.Add("COLUMN6", true);
                    dic.Add("COLUMN7", true);
                }
                // COLUMN98 is read from the saved text on both paths. With nothing saved, rs is
                // empty and it comes out hidden.
                if (rs.IndexOf("\"COLUMN" + (98).ToString() + "\":true") > 0)
                {
                    dic.Add("COLUMN98", true);
                }
                else
                {
                    dic.Add("COLUMN98", false);
                }
                // The same test for COLUMN99. When the flag is off, these two keys are the only
                // ones that depend on saved settings.
                if (rs.IndexOf("\"COLUMN" + (99).ToString() + "\":true") > 0)
                {
                    dic.Add("COLUMN99", true);
                }
                else
                {
                    dic.Add("COLUMN99", false);
                }

            }
            else if (table_type == "prnotetj")
            {
                //项目备注统计表
                dic.Add("COLUMN1", true);
                // prnotetj never reads saved settings. COLUMN1 and COLUMN0 are always shown.
                dic.Add("COLUMN0", true);
                if (GlobalView.GetRemarkItemSelfFlagParam() == "1")
                {
                    // Only ModuleType 3 counts here. A NULL becomes 1 through isnull, so those
                    // rows are left out.
                    strsql = "select count(1) from KeyNoteCategory where isnull(ModuleType,1)=3";
                    int count = int.Parse(da.ExecuteScalar(strsql).ToString());
                    int i97 = 1;
                    for (int i = 0; i < count; i++)
                    {
                        i97 = i97 + 1;
                        // Each category key from COLUMN2 up to COLUMN(count+1) is shown. With a
                        // count of 0, the result holds just COLUMN1 and COLUMN0.
                        dic.Add("COLUMN" + i97.ToString(), true);
                    }
                }
                else
                {
                    // Without the flag, three fixed shown keys, COLUMN2 to COLUMN4, are added.
                    dic.Add("COLUMN2", true);
                    dic.Add("COLUMN3", true);
                    dic.Add("COLUMN4", true);
                }

            }
            else if (table_type == "cunotetj")
            {
                //客户备注统计表
                dic.Add("COLUMN1", true);
                // cunotetj has the same shape as prnotetj but counts categories with ModuleType 2.
                dic.Add("COLUMN0", true);
                if (GlobalView.GetRemarkItemSelfFlagParam() == "1")
                {
                    // NULL ModuleType rows become 1 here, so they are not counted for module 2.
                    strsql = "select count(1) from KeyNoteCategory where isnull(ModuleType,1)=2";
                    int count = int.Parse(da.ExecuteScalar(strsql).ToString());
                    int i97 = 1;
                    for (int i = 0; i < count; i++)
                    {
                        i97 = i97 + 1;
                        dic.Add("COLUMN" + i97.ToString(), true);
                    }
                }
                else
                {
                    // Without the flag, COLUMN2 to COLUMN7 are shown.
                    dic.Add("COLUMN2", true);
                    dic.Add("COLUMN3", true);
                    dic.Add("COLUMN4", true);
                    dic.Add("COLUMN5", true);
                    dic.Add("COLUMN6", true);
                    dic.Add("COLUMN7", true);
                }
            }
            else if (table_type == "table1" || table_type == "depttable1" || table_type == "table1parttime")
            {
                //读取表头
                strsql = "select Fields from KPIFieldSet where TableName='" + table_type.Replace("'", "''") + "' and CreUser=" + user.UserID.ToString();
                // table1, depttable1 and table1parttime use the two-step lookup under their exact
                // names, so each keeps separate settings.
                Object obj = da.ExecuteScalar(strsql);           //获字段           
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    rs = obj.ToString().Trim();
                }
                if (rs == "")
                {
                    //在读取全局默认的表头
                    strsql = "select Fields from KPIFieldSetApplyAll where TableName='" + table_type.Replace("'", "''") + "'";
                    obj = da.ExecuteScalar(strsql);           //获字段
                    if (!Convert.IsDBNull(obj) && obj != null)
                    {
                        rs = obj.ToString().Trim();
                    }
                }
                if (rs.Trim() != "")
                {
                    // Forty-seven keys, COLUMN0 to COLUMN46, come from the saved text.
                    for (int i = 0; i < 47; i++)
                    {
                        if (rs.IndexOf("\"COLUMN" + i.ToString() + "\":true") > 0)
                        {
                            dic.Add("COLUMN" + i.ToString(), true);
                        }
                        else
                        {
                            dic.Add("COLUMN" + i.ToString(), false);
                        }

                    }
                }
                else
                {
                    // Defaults show COLUMN0 to COLUMN2, COLUMN13, COLUMN15, COLUMN22, COLUMN29 to
                    // COLUMN31, COLUMN33, COLUMN36, COLUMN38 and COLUMN40. The other thirty-four
                    // keys are hidden.
                    dic.Add("COLUMN0", true);
                    dic.Add("COLUMN1", true);
                    dic.Add("COLUMN2", true);
                    dic.Add("COLUMN3", false);
                    dic.Add("COLUMN4", false);
                    dic.Add("COLUMN5", false);
                    dic.Add("COLUMN6", false);
                    dic.Add("COLUMN7", false);
                    dic.Add("COLUMN8", false);
                    dic.Add("COLUMN9", false);
                    dic.Add("COLUMN10", false);
                    dic.Add("COLUMN11", false);
                    dic.Add("COLUMN12", false);
                    dic.Add("COLUMN13", true);
                    dic.Add("COLUMN14", false);
                    dic.Add("COLUMN15", true);
                    dic.Add("COLUMN16", false);
                    dic.Add("COLUMN17", false);
                    dic.Add("COLUMN18", false);
                    dic.Add("COLUMN19", false);
                    dic.Add("COLUMN20", false);
                    dic.Add("COLUMN21", false);
                    dic.Add("COLUMN22", true);
                    dic.Add("COLUMN23", false);
                    dic.Add("COLUMN24", false);
                    dic.Add("COLUMN25", false);
                    dic.Add("COLUMN26", false);
                    dic.Add("COLUMN27", false);
                    dic.Add("COLUMN28", false);
                    dic.Add("COLUMN29", true);
                    dic.Add("COLUMN30", true);
                    dic.Add("COLUMN31", true);
                    dic.Add("COLUMN32", false);
                    dic.Add("COLUMN33", true);
                    dic.Add("COLUMN34", false);
                    dic.Add("COLUMN35", false);
                    dic.Add("COLUMN36", true);
                    dic.Add("COLUMN37", false);
                    dic.Add("COLUMN38", true);
                    dic.Add("COLUMN39", false);
                    dic.Add("COLUMN40", true);
                    dic.Add("COLUMN41", false);
                    dic.Add("COLUMN42", false);
                    dic.Add("COLUMN43", false);
                    dic.Add("COLUMN44", false);
                    dic.Add("COLUMN45", false);
                    dic.Add("COLUMN46", false);
                }
            }
            else if ((table_type == "aireport"))
            {
                //智能简历排行榜 | 别名
                dic.Add("COLUMN1", true);
                // aireport gets five shown keys, with COLUMN0 added second.
                dic.Add("COLUMN0", true);
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
            }
            else if ((table_type == "phonetj"))
            {
                //呼入呼出统计表
                strsql = "select Fields from KPIFieldSet where tablename='" + table_type.Replace("'", "''") + "' and CreUser=" + user.UserID.ToString();
                // phonetj mixes both lookup styles: a null or DBNull result first becomes an empty
                // string, and then an empty rs triggers the shared-row fallback.
                Object obj = da.ExecuteScalar(strsql);           //获字段
                if (Convert.IsDBNull(obj) || obj == null)
                {
                    obj = "";
                }
                rs = obj.ToString();
                // rs is untrimmed here but tested with Trim, so blank saved text also falls back
                // to the shared row.
                if (rs.Trim() == "")
                {
                    strsql = "select Fields from KPIFieldSetApplyAll where TableName='" + table_type.Replace("'", "''") + "'";
                    obj = da.ExecuteScalar(strsql);           //获字段
                    if (!Convert.IsDBNull(obj) && obj != null)
                    {
                        rs = obj.ToString().Trim();
                    }
                }
                if (rs.Trim() != "")
                {
                    // Eighteen keys, COLUMN0 to COLUMN17, come from the saved text.
                    if (rs.IndexOf("\"COLUMN0\":true") > 0)
                    {
                        dic.Add("COLUMN0", true);
                    }
                    else
                    {
                        dic.Add("COLUMN0", false);
                    }
                    if (rs.IndexOf("\"COLUMN1\":true") > 0)
                    {
                        dic.Add("COLUMN1", true);
                    }
                    else
                    {
                        dic.Add("COLUMN1", false);
                    }
                    if (rs.IndexOf("\"COLUMN2\":true") > 0)
                    {
                        dic.Add("COLUMN2", true);
                    }
                    else
                    {
                        dic.Add("COLUMN2", false);
                    }
                    if (rs.IndexOf("\"COLUMN3\":true") > 0)
                    {
                        dic.Add("COLUMN3", true);
                    }
                    else
                    {
                        dic.Add("COLUMN3", false);
                    }
                    if (rs.IndexOf("\"COLUMN4\":true") > 0)
                    {
                        dic.Add("COLUMN4", true);
                    }
                    else
                    {
                        dic.Add("COLUMN4", false);
                    }
                    if (rs.IndexOf("\"COLUMN5\":true") > 0)
                    {
                        dic.Add("COLUMN5", true);
                    }
                    else
                    {
                        dic.Add("COLUMN5", false);
                    }
                    if (rs.IndexOf("\"COLUMN6\":true") > 0)
                    {
                        dic.Add("COLUMN6", true);
                    }
                    else
                    {
                        dic.Add("COLUMN6", false);
                    }
                    if (rs.IndexOf("\"COLUMN7\":true") > 0)
                    {
                        dic.Add("COLUMN7", true);
                    }
                    else
                    {
                        dic.Add("COLUMN7", false);
                    }
                    if (rs.IndexOf("\"COLUMN8\":true") > 0)
                    {
                        dic.Add("COLUMN8", true);
                    }
                    else
                    {
                        dic.Add("COLUMN8", false);
                    }
                    if (rs.IndexOf("\"COLUMN9\":true") > 0)
                    {
                        dic.Add("COLUMN9", true);
                    }
                    else
                    {
                        dic.Add("COLUMN9", false);
                    }
                    if (rs.IndexOf("\"COLUMN10\":true") > 0)
                    {
                        dic.Add("COLUMN10", true);
                    }
                    else
                    {
                        dic.Add("COLUMN10", false);
                    }
                    if (rs.IndexOf("\"COLUMN11\":true") > 0)
                    {
                        dic.Add("COLUMN11", true);
                    }
                    else
                    {
                        dic.Add("COLUMN11", false);
                    }
                    if (rs.IndexOf("\"COLUMN12\":true") > 0)
                    {
                        dic.Add("COLUMN12", true);
                    }
                    else
                    {
                        dic.Add("COLUMN12", false);
                    }
                    if (rs.IndexOf("\"COLUMN13\":true") > 0)
                    {
                        dic.Add("COLUMN13", true);
                    }
                    else
                    {
                        dic.Add("COLUMN13", false);
                    }
                    if (rs.IndexOf("\"COLUMN14\":true") > 0)
                    {
                        dic.Add("COLUMN14", true);
                    }
                    else
                    {
                        dic.Add("COLUMN14", false);
                    }
                    if (rs.IndexOf("\"COLUMN15\":true") > 0)
                    {
                        dic.Add("COLUMN15", true);
                    }
                    else
                    {
                        dic.Add("COLUMN15", false);
                    }
                    if (rs.IndexOf("\"COLUMN16\":true") > 0)
                    {
                        dic.Add("COLUMN16", true);
                    }
                    else
                    {
                        dic.Add("COLUMN16", false);
                    }
                    if (rs.IndexOf("\"COLUMN17\":true") > 0)
                    {
                        dic.Add("COLUMN17", true);
                    }
                    else
                    {
                        dic.Add("COLUMN17", false);
                    }
                }
                else
                {
                    // Defaults: COLUMN0, COLUMN1, COLUMN3, COLUMN9, COLUMN11, COLUMN13, COLUMN15
                    // and COLUMN17 are shown; the other ten are hidden.
                    dic.Add("COLUMN0", true);
                    dic.Add("COLUMN1", true);
                    dic.Add("COLUMN2", false);
                    dic.Add("COLUMN3", true);
                    dic.Add("COLUMN4", false);
                    dic.Add("COLUMN5", false);
                    dic.Add("COLUMN6", false);
                    dic.Add("COLUMN7", false);
                    dic.Add("COLUMN8", false);
                    dic.Add("COLUMN9", true);
                    dic.Add("COLUMN10", false);
                    dic.Add("COLUMN11", true);
                    dic.Add("COLUMN12", false);
                    dic.Add("COLUMN13", true);
                    dic.Add("COLUMN14", false);
                    dic.Add("COLUMN15", true);
                    dic.Add("COLUMN16", false);
                    dic.Add("COLUMN17", true);
                }
            }
            else if (table_type.IndexOf("phonetjf12") == 0 || table_type.IndexOf("phonetjf13") == 0 || table_type.IndexOf("phonetjf14") == 0 || table_type.IndexOf("phonetjf17") == 0 || table_type.IndexOf("phonetjf18") == 0 || table_type.IndexOf("phonetjf19") == 0 || table_type.IndexOf("phonetjf20") == 0 || table_type.IndexOf("phonetjf22") == 0 || table_type.IndexOf("phonetjf24") == 0 || table_type.IndexOf("phonetjf25") == 0)
            {
                //F12,F13,F14,F17,F18,F19,F20,F22,F24,F25
                rs = "";
                // tablename starts empty rather than as table_type. Without a bar it stays empty,
                // and both lookups are skipped.
                var tablename = "";
                // A bar at position 0 also leaves tablename empty, because only a positive index
                // is used.
                int iwhere = table_type.IndexOf("|");
                if (iwhere > 0)
                {
                    tablename = table_type.Substring(0, iwhere);
                }
                // Example: "phonetjf12|5" is looked up as phonetjf12, while a bare "phonetjf12"
                // reads nothing and gets the defaults below.
                if (tablename.Trim() != "")
                {
                    // This is the usual two-step lookup: the user's row first, then the shared
                    // row.
                    strsql = "select Fields from KPIFieldSet where TableName='" + tablename.Replace("'", "''") + "' and CreUser=" + user.UserID.ToString();
                    Object objymdl = da.ExecuteScalar(strsql);           //获字段
                    if (!Convert.IsDBNull(objymdl) && objymdl != null)
                    {
                        rs = objymdl.ToString().Trim();
                    }
                    if (rs == "")
                    {
                        strsql = "select Fields from KPIFieldSetApplyAll where TableName='" + tablename.Replace("'", "''") + "'";
                        objymdl = da.ExecuteScalar(strsql);           //获字段
                        if (!Convert.IsDBNull(objymdl) && objymdl != null)
                        {
                            rs = objymdl.ToString().Trim();
                        }
                    }
                }
                if (rs.Trim() != "")
                {
                    // Eight keys, COLUMN1 to COLUMN8, come from the saved text; there is no
                    // COLUMN0.
                    for (int i = 1; i < 9; i++)
                    {
                        if (rs.IndexOf("\"COLUMN" + i.ToString() + "\":true") > 0)
                        {
                            dic.Add("COLUMN" + i.ToString(), true);
                        }
                        else
                        {
                            dic.Add("COLUMN" + i.ToString(), false);
                        }

                    }
                }
                else
                {
                    // Defaults: COLUMN1 to COLUMN7 are shown and COLUMN8 is hidden. COLUMN8 is
                    // added before COLUMN7.
                    dic.Add("COLUMN1", true);
                    dic.Add("COLUMN2", true);
                    dic.Add("COLUMN3", true);
                    dic.Add("COLUMN4", true);
                    dic.Add("COLUMN5", true);
                    dic.Add("COLUMN6", true);
                    dic.Add("COLUMN8", false);
                    dic.Add("COLUMN7", true);
                }
            }
            else if ((table_type.IndexOf("phonetjresume")==0))
            {
                //电话简历数统计表
                dic.Add("COLUMN1", true);
                // phonetjresume is a prefix. It begins with none of the phonetjf prefixes, so the
                // branch above leaves it alone. It gets five shown keys.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
            }
            else if (table_type.IndexOf("resumesmslist") == 0)
            {
                //手机号|家庭电话备注统计
                dic.Add("COLUMN1", true);
                // The resumesmslist prefix gets four shown keys.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
            }
            else if (table_type.IndexOf("lsrphonereport") == 0)
            {
                //电话简历数统计表
                dic.Add("COLUMN1", true);
                // The lsrphonereport prefix gets five shown keys.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
            }
            else if ((table_type == "cvsourcetj"))
            {
                //简历来源统计
                strsql = "select Fields from KPIFieldSet where tablename='" + table_type.Replace("'", "''") + "' and CreUser=" + user.UserID.ToString();
                // cvsourcetj reads only the user's row, with no shared fallback.
                Object obj = da.ExecuteScalar(strsql);           //获字段
                if (Convert.IsDBNull(obj) || obj == null)
                {
                    obj = "";
                }
                rs = obj.ToString();
                if (rs.Trim() != "")
                {
                    if (rs.IndexOf("\"COLUMN1\":true") > 0)
                    {
                        dic.Add("COLUMN1", true);
                    }
                    else
                    {
                        dic.Add("COLUMN1", false);
                    }
                    if (rs.IndexOf("\"COLUMN2\":true") > 0)
                    {
                        dic.Add("COLUMN2", true);
                    }
                    else
                    {
                        dic.Add("COLUMN2", false);
                    }
                    if (rs.IndexOf("\"COLUMN3\":true") > 0)
                    {
                        dic.Add("COLUMN3", true);
                    }
                    else
                    {
                        dic.Add("COLUMN3", false);
                    }
                    if (rs.IndexOf("\"COLUMN4\":true") > 0)
                    {
                        dic.Add("COLUMN4", true);
                    }
                    else
                    {
                        dic.Add("COLUMN4", false);
                    }
                    if (rs.IndexOf("\"COLUMN5\":true") > 0)
                    {
                        dic.Add("COLUMN5", true);
                    }
                    else
                    {
                        dic.Add("COLUMN5", false);
                    }
                    if (rs.IndexOf("\"COLUMN6\":true") > 0)
                    {
                        dic.Add("COLUMN6", true);
                    }
                    else
                    {
                        dic.Add("COLUMN6", false);
                    }
                    if (rs.IndexOf("\"COLUMN7\":true") > 0)
                    {
                        dic.Add("COLUMN7", true);
                    }
                    else
                    {
                        dic.Add("COLUMN7", false);
                    }
                    if (rs.IndexOf("\"COLUMN8\":true") > 0)
                    {
                        dic.Add("COLUMN8", true);
                    }
                    else
                    {
                        dic.Add("COLUMN8", false);
                    }
                    if (rs.IndexOf("\"COLUMN9\":true") > 0)
                    {
                        dic.Add("COLUMN9", true);
                    }
                    else
                    {
                        dic.Add("COLUMN9", false);
                    }
                    if (rs.IndexOf("\"COLUMN10\":true") > 0)
                    {
                        dic.Add("COLUMN10", true);
                    }
                    else
                    {
                        dic.Add("COLUMN10", false);
                    }
                    if (rs.IndexOf("\"COLUMN11\":true") > 0)
                    {
                        dic.Add("COLUMN11", true);
                    }
                    else
                    {
                        dic.Add("COLUMN11", false);
                    }
                    if (rs.IndexOf("\"COLUMN12\":true") > 0)
                    {
                        dic.Add("COLUMN12", true);
                    }
                    else
                    {
                        dic.Add("COLUMN12", false);
                    }
                    if (rs.IndexOf("\"COLUMN13\":true") > 0)
                    {
                        dic.Add("COLUMN13", true);
                    }
                    else
                    {
                        dic.Add("COLUMN13", false);
                    }
                    if (rs.IndexOf("\"COLUMN14\":true") > 0)
                    {
                        dic.Add("COLUMN14", true);
                    }
                    else
                    {
                        dic.Add("COLUMN14", false);
                    }
                    if (rs.IndexOf("\"COLUMN0\":true") > 0)
                    {
                        dic.Add("COLUMN0", true);
                    }
                    else
                    {
                        dic.Add("COLUMN0", false);
                    }
                }
                else
                {
                    // Defaults: COLUMN10 and COLUMN14 are hidden; every other key from COLUMN0 to
                    // COLUMN13 is shown.
                    dic.Add("COLUMN0", true);
                    dic.Add("COLUMN1", true);
                    dic.Add("COLUMN2", true);
                    dic.Add("COLUMN3", true);
                    dic.Add("COLUMN4", true);
                    dic.Add("COLUMN5", true);
                    dic.Add("COLUMN6", true);
                    dic.Add("COLUMN7", true);
                    dic.Add("COLUMN8", true);
                    dic.Add("COLUMN9", true);
                    dic.Add("COLUMN10", false);
                    dic.Add("COLUMN11", true);
                    dic.Add("COLUMN12", true);
                    dic.Add("COLUMN13", true);
                    dic.Add("COLUMN14", false);
                }
            }
            else if (table_type.IndexOf("ryremarktj") == 0)
            {
                // The ryremarktj prefix always shows COLUMN1 and COLUMN0 and reads no saved
                // settings.
                dic.Add("COLUMN1", true);
                dic.Add("COLUMN0", true);
                int i97 = 1;
                // Unlike the count query for rcnotetj, this filter has no isnull, so rows whose
                // moduletype is NULL are not read.
                strsql = "select code from KeyNoteCategory where moduletype=1 ";
                // Rows are read one by one. Only their number matters, because the code column is
                // never used.
                IDataReader dr = da.ExecuteReader(strsql);
                while (dr.Read())
                {
                    i97 = i97 + 1;
                    // Each row adds one shown key, starting at COLUMN2. Three rows give COLUMN2,
                    // COLUMN3 and COLUMN4.
                    dic.Add("COLUMN" + i97.ToString(), true);
                }
                // The reader is closed before da.Close is called.
                dr.Close();
                da.Close();
            }
            else if (table_type == "CVRecycleBin")
            {
                //人员回收站
                dic.Add("COLUMN11", true);
                // CVRecycleBin adds COLUMN11 and COLUMN12 first. It gets twelve shown keys and no
                // COLUMN0.
                dic.Add("COLUMN12", true);
                dic.Add("COLUMN1", true);
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
                dic.Add("COLUMN8", true);
                dic.Add("COLUMN9", true);
                dic.Add("COLUMN10", true);
            }
            else if (table_type.IndexOf("NewCVDetailCOLUMN") >= 0 || table_type.IndexOf("rycompliancetzF")==0 || table_type.IndexOf("DesktopNewCVDetail") == 0 || table_type.IndexOf("RecommendAnnexDetail") == 0 || table_type.IndexOf("BackgroundAnnexDetail") == 0 || table_type.IndexOf("ModifyCVDetail") == 0 || table_type.IndexOf("LookCVDetail") == 0)
            {
                //新增人员集合(不同类型的人员集合保存有不同的筛选配置)|当前总监的部门(支持总监查看)
                var tablename = table_type;
                // NewCVDetailCOLUMN uses a contains test, IndexOf >= 0, which matches anywhere in
                // the name; the others are prefixes. Because this branch comes before the
                // NewCVDetail one, "NewCVDetailCOLUMN5|x" lands here, while "NewCVDetail|x" goes
                // below. Names beginning with rycompliancetzF also come here.
                if (table_type.IndexOf("|") > 0)
                {
                    tablename = table_type.Substring(0, table_type.IndexOf("|"));
                }
                // The text before the bar is the lookup key, so each kind of list here keeps its
                // own saved row.
                strsql = "select Fields from KPIFieldSet where tablename='" + tablename.Replace("'", "''") + "' and CreUser=" + user.UserID.ToString();
                Object obj = da.ExecuteScalar(strsql);           //获字段
                if (Convert.IsDBNull(obj) || obj == null)
                {
                    obj = "";
                }
                rs = obj.ToString();
                if (rs.Trim() != "")
                {
                    if (rs.IndexOf("\"COLUMN1\":true") > 0)
                    {
                        dic.Add("COLUMN1", true);
                    }
                    else
                    {
                        dic.Add("COLUMN1", false);
                    }
                    if (rs.IndexOf("\"COLUMN2\":true") > 0)
                    {
                        dic.Add("COLUMN2", true);
                    }
                    else
                    {
                        dic.Add("COLUMN2", false);
                    }
                    if (rs.IndexOf("\"COLUMN3\":true") > 0)
                    {
                        dic.Add("COLUMN3", true);
                    }
                    else
                    {
                        dic.Add("COLUMN3", false);
                    }
                    if (rs.IndexOf("\"COLUMN4\":true") > 0)
                    {
                        dic.Add("COLUMN4", true);
                    }
                    else
                    {
                        dic.Add("COLUMN4", false);
                    }
                    if (rs.IndexOf("\"COLUMN5\":true") > 0)
                    {
                        dic.Add("COLUMN5", true);
                    }
                    else
                    {
                        dic.Add("COLUMN5", false);
                    }
                    if (rs.IndexOf("\"COLUMN6\":true") > 0)
                    {
                        dic.Add("COLUMN6", true);
                    }
                    else
                    {
                        dic.Add("COLUMN6", false);
                    }
                    if (rs.IndexOf("\"COLUMN7\":true") > 0)
                    {
                        dic.Add("COLUMN7", true);
                    }
                    else
                    {
                        dic.Add("COLUMN7", false);
                    }
                    if (rs.IndexOf("\"COLUMN8\":true") > 0)
                    {
                        dic.Add("COLUMN8", true);
                    }
                    else
                    {
                        dic.Add("COLUMN8", false);
                    }
                    if (rs.IndexOf("\"COLUMN9\":true") > 0)
                    {
                        dic.Add("COLUMN9", true);
                    }
                    else
                    {
                        dic.Add("COLUMN9", false);
                    }
                    if (rs.IndexOf("\"COLUMN10\":true") > 0)
                    {
                        dic.Add("COLUMN10", true);
                    }
                    else
                    {
                        dic.Add("COLUMN10", false);
                    }
                    if (rs.IndexOf("\"COLUMN11\":true") > 0)
                    {
                        dic.Add("COLUMN11", true);
                    }
                    else
                    {
                        dic.Add("COLUMN11", false);
                    }
                    if (rs.IndexOf("\"COLUMN12\":true") > 0)
                    {
                        dic.Add("COLUMN12", true);
                    }
                    else
                    {
                        dic.Add("COLUMN12", false);
                    }
                    if (rs.IndexOf("\"COLUMN13\":true") > 0)
                    {
                        dic.Add("COLUMN13", true);
                    }
                    else
                    {
                        dic.Add("COLUMN13", false);
                    }
                }
                else
                {
                    // Defaults: COLUMN11 and COLUMN12 are hidden; COLUMN1 to COLUMN10 and COLUMN13
                    // are shown. Neither path has a COLUMN0.
                    dic.Add("COLUMN1", true);
                    dic.Add("COLUMN2", true);
                    dic.Add("COLUMN3", true);
                    dic.Add("COLUMN4", true);
                    dic.Add("COLUMN5", true);
                    dic.Add("COLUMN6", true);
                    dic.Add("COLUMN11", false);
                    dic.Add("COLUMN12", false);
                    dic.Add("COLUMN7", true);
                    dic.Add("COLUMN8", true);
                    dic.Add("COLUMN9", true);
                    dic.Add("COLUMN10", true);
                    dic.Add("COLUMN13", true);
                }
            }
            else if ((table_type.IndexOf("NewCVDetail") == 0))
            {
                //新增人员集合(不同类型的人员集合保存有不同的筛选配置)|当前总监的部门(支持总监查看)
                var tablename = table_type;
                // The remaining NewCVDetail names use the same split at the bar as above.
                if (table_type.IndexOf("|") > 0)
                {
                    tablename = table_type.Substring(0, table_type.IndexOf("|"));
                }
                strsql = "select Fields from KPIFieldSet where tablename='" + tablename.Replace("'", "''") + "' and CreUser=" + user.UserID.ToString();
                Object obj = da.ExecuteScalar(strsql);           //获字段
                if (Convert.IsDBNull(obj) || obj == null)
                {
                    obj = "";
                }
                rs = obj.ToString();
                if (rs.Trim() != "")
                {
                    if (rs.IndexOf("\"COLUMN1\":true") > 0)
                    {
                        dic.Add("COLUMN1", true);
                    }
                    else
                    {
                        dic.Add("COLUMN1", false);
                    }
                    if (rs.IndexOf("\"COLUMN2\":true") > 0)
                    {
                        dic.Add("COLUMN2", true);
                    }
                    else
                    {
                        dic.Add("COLUMN2", false);
                    }
                    if (rs.IndexOf("\"COLUMN3\":true") > 0)
                    {
                        dic.Add("COLUMN3", true);
                    }
                    else
                    {
                        dic.Add("COLUMN3", false);
                    }
                    if (rs.IndexOf("\"COLUMN4\":true") > 0)
                    {
                        dic.Add("COLUMN4", true);
                    }
                    else
                    {
                        dic.Add("COLUMN4", false);
                    }
                    if (rs.IndexOf("\"COLUMN5\":true") > 0)
                    {
                        dic.Add("COLUMN5", true);
                    }
                    else
                    {
                        dic.Add("COLUMN5", false);
                    }
                    if (rs.IndexOf("\"COLUMN6\":true") > 0)
                    {
                        dic.Add("COLUMN6", true);
                    }
                    else
                    {
                        dic.Add("COLUMN6", false);
                    }
                    if (rs.IndexOf("\"COLUMN7\":true") > 0)
                    {
                        dic.Add("COLUMN7", true);
                    }
                    else
                    {
                        dic.Add("COLUMN7", false);
                    }
                    if (rs.IndexOf("\"COLUMN8\":true") > 0)
                    {
                        dic.Add("COLUMN8", true);
                    }
                    else
                    {
                        dic.Add("COLUMN8", false);
                    }
                    if (rs.IndexOf("\"COLUMN9\":true") > 0)
                    {
                        dic.Add("COLUMN9", true);
                    }
                    else
                    {
                        dic.Add("COLUMN9", false);
                    }
                    if (rs.IndexOf("\"COLUMN10\":true") > 0)
                    {
                        dic.Add("COLUMN10", true);
                    }
                    else
                    {
                        dic.Add("COLUMN10", false);
                    }
                    if (rs.IndexOf("\"COLUMN11\":true") > 0)
                    {
                        dic.Add("COLUMN11", true);
                    }
                    else
                    {
                        dic.Add("COLUMN11", false);
                    }
                    if (rs.IndexOf("\"COLUMN12\":true") > 0)
                    {
                        dic.Add("COLUMN12", true);
                    }
                    else
                    {
                        dic.Add("COLUMN12", false);
                    }
                    if (rs.IndexOf("\"COLUMN13\":true") > 0)
                    {
                        dic.Add("COLUMN13", true);
                    }
                    else
                    {
                        dic.Add("COLUMN13", false);
                    }
                    // This branch reads six more keys than the one above, up to COLUMN19.
                    if (rs.IndexOf("\"COLUMN14\":true") > 0)
                    {
                        dic.Add("COLUMN14", true);
                    }
                    else
                    {
                        dic.Add("COLUMN14", false);
                    }
                    if (rs.IndexOf("\"COLUMN15\":true") > 0)
                    {
                        dic.Add("COLUMN15", true);
                    }
                    else
                    {
                        dic.Add("COLUMN15", false);
                    }
                    if (rs.IndexOf("\"COLUMN16\":true") > 0)
                    {
                        dic.Add("COLUMN16", true);
                    }
                    else
                    {
                        dic.Add("COLUMN16", false);
                    }
                    if (rs.IndexOf("\"COLUMN17\":true") > 0)
                    {
                        dic.Add("COLUMN17", true);
                    }
                    else
                    {
                        dic.Add("COLUMN17", false);
                    }
                    if (rs.IndexOf("\"COLUMN18\":true") > 0)
                    {
                        dic.Add("COLUMN18", true);
                    }
                    else
                    {
                        dic.Add("COLUMN18", false);
                    }
                    if (rs.IndexOf("\"COLUMN19\":true") > 0)
                    {
                        dic.Add("COLUMN19", true);
                    }
                    else
                    {
                        dic.Add("COLUMN19", false);
                    }
                }
                else
                {
                    // Defaults are like the branch above, plus COLUMN14 to COLUMN19 added hidden,
                    // nineteen keys in all.
                    dic.Add("COLUMN1", true);
                    dic.Add("COLUMN2", true);
                    dic.Add("COLUMN3", true);
                    dic.Add("COLUMN4", true);
                    dic.Add("COLUMN5", true);
                    dic.Add("COLUMN6", true);
                    dic.Add("COLUMN11", false);
                    dic.Add("COLUMN12", false);
                    dic.Add("COLUMN7", true);
                    dic.Add("COLUMN8", true);
                    dic.Add("COLUMN9", true);
                    dic.Add("COLUMN10", true);
                    dic.Add("COLUMN13", true);
                    dic.Add("COLUMN14", false);
                    dic.Add("COLUMN15", false);
                    dic.Add("COLUMN16", false);
                    dic.Add("COLUMN17", false);
                    dic.Add("COLUMN18", false);
                    dic.Add("COLUMN19", false);
                }
            }
            else if ((table_type.IndexOf("ClickCVDetail") == 0 || table_type.IndexOf("DownloadCVDetail") == 0))
            {
                //新增人员点击下载查看||查看是谁点击的我的人员
                dic.Add("COLUMN1", true);
                // ClickCVDetail and DownloadCVDetail get three shown keys.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
            }
            else if ((table_type.IndexOf("ClickCustomerDetail") == 0))
            {
                //新增客户点击 | 别名
                dic.Add("COLUMN1", true);
                // The ClickCustomerDetail prefix gets three shown keys.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
            }
            else if ((table_type.IndexOf("ClickProjectDetail") == 0))
            {
                //新增项目点击 | 别名
                dic.Add("COLUMN1", true);
                // The ClickProjectDetail prefix gets four shown keys.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
            }
            else if ((table_type.IndexOf("NewCCDetail") == 0))
            {
                //联系沟通集合 |当前总监的部门(支持总监查看)
                dic.Add("COLUMN1", true);
                // NewCCDetail gets twelve shown keys, with COLUMN7 added last.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN8", true);
                dic.Add("COLUMN9", true);
                dic.Add("COLUMN10", true);
                dic.Add("COLUMN11", true);
                dic.Add("COLUMN12", true);
                dic.Add("COLUMN7", true);
            }
            else if ((table_type.IndexOf("NewListDetail") == 0))
            {
                //不同类型的list统计汇总表
                if (GlobalView.GetListTJTypeFlagParam() == "1")
                {
                    // When GetListTJTypeFlagParam returns "1", the keys and flags match the
                    // NewCVDetail defaults, nineteen keys.
                    dic.Add("COLUMN1", true);
                    dic.Add("COLUMN2", true);
                    dic.Add("COLUMN3", true);
                    dic.Add("COLUMN4", true);
                    dic.Add("COLUMN5", true);
                    dic.Add("COLUMN6", true);
                    dic.Add("COLUMN11", false);
                    dic.Add("COLUMN12", false);
                    dic.Add("COLUMN7", true);
                    dic.Add("COLUMN8", true);
                    dic.Add("COLUMN9", true);
                    dic.Add("COLUMN10", true);
                    dic.Add("COLUMN13", true);
                    dic.Add("COLUMN14", false);
                    dic.Add("COLUMN15", false);
                    dic.Add("COLUMN16", false);
                    dic.Add("COLUMN17", false);
                    dic.Add("COLUMN18", false);
                    dic.Add("COLUMN19", false);
                }
                else
                {
                    // Otherwise only COLUMN1 to COLUMN4 are added, all shown.
                    dic.Add("COLUMN1", true);
                    dic.Add("COLUMN2", true);
                    dic.Add("COLUMN3", true);
                    dic.Add("COLUMN4", true);
                }
            }
            else if ((table_type.IndexOf("NewCustomerHRDetail") == 0))
            {
                //运营统计超出范围明细表
                dic.Add("COLUMN1", true);
                // NewCustomerHRDetail gets seven shown keys.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
            }
            else if ((table_type.IndexOf("ProjectTJUser") == 0))
            {
                //查看项目 | 别名
                strsql = "select Fields from KPIFieldSet where tablename='" + table_type.Replace("'", "''") + "' and CreUser=" + user.UserID.ToString();
                // ProjectTJUser is tested before the general ProjectTJ branch below. The whole
                // table_type is the lookup key.
                Object obj = da.ExecuteScalar(strsql);           //获字段
                if (Convert.IsDBNull(obj) || obj == null)
                {
                    obj = "";
                }
                rs = obj.ToString();
                if (rs.Trim() != "")
                {
                    if (rs.IndexOf("\"COLUMN1\":true") > 0)
                    {
                        dic.Add("COLUMN1", true);
                    }
                    else
                    {
                        dic.Add("COLUMN1", false);
                    }
                    if (rs.IndexOf("\"COLUMN2\":true") > 0)
                    {
                        dic.Add("COLUMN2", true);
                    }
                    else
                    {
                        dic.Add("COLUMN2", false);
                    }
                    if (rs.IndexOf("\"COLUMN3\":true") > 0)
                    {
                        dic.Add("COLUMN3", true);
                    }
                    else
                    {
                        dic.Add("COLUMN3", false);
                    }
                    if (rs.IndexOf("\"COLUMN4\":true") > 0)
                    {
                        dic.Add("COLUMN4", true);
                    }
                    else
                    {
                        dic.Add("COLUMN4", false);
                    }
                    if (rs.IndexOf("\"COLUMN5\":true") > 0)
                    {
                        dic.Add("COLUMN5", true);
                    }
                    else
                    {
                        dic.Add("COLUMN5", false);
                    }
                    if (rs.IndexOf("\"COLUMN6\":true") > 0)
                    {
                        dic.Add("COLUMN6", true);
                    }
                    else
                    {
                        dic.Add("COLUMN6", false);
                    }
                    if (rs.IndexOf("\"COLUMN7\":true") > 0)
                    {
                        dic.Add("COLUMN7", true);
                    }
                    else
                    {
                        dic.Add("COLUMN7", false);
                    }
                    if (rs.IndexOf("\"COLUMN8\":true") > 0)
                    {
                        dic.Add("COLUMN8", true);
                    }
                    else
                    {
                        dic.Add("COLUMN8", false);
                    }
                    if (rs.IndexOf("\"COLUMN9\":true") > 0)
                    {
                        dic.Add("COLUMN9", true);
                    }
                    else
                    {
                        dic.Add("COLUMN9", false);
                    }
                    if (rs.IndexOf("\"COLUMN10\":true") > 0)
                    {
                        dic.Add("COLUMN10", true);
                    }
                    else
                    {
                        dic.Add("COLUMN10", false);
                    }
                    if (rs.IndexOf("\"COLUMN11\":true") > 0)
                    {
                        dic.Add("COLUMN11", true);
                    }
                    else
                    {
                        dic.Add("COLUMN11", false);
                    }
                    if (rs.IndexOf("\"COLUMN0\":true") > 0)
                    {
                        dic.Add("COLUMN0", true);
                    }
                    else
                    {
                        dic.Add("COLUMN0", false);
                    }
                }
                else
                {
                    // Defaults: COLUMN3 and COLUMN6 to COLUMN8 are hidden; the rest of COLUMN0 to
                    // COLUMN11 are shown.
                    dic.Add("COLUMN1", true);
                    dic.Add("COLUMN0", true);
                    dic.Add("COLUMN2", true);
                    dic.Add("COLUMN3", false);
                    dic.Add("COLUMN4", true);
                    dic.Add("COLUMN5", true);
                    dic.Add("COLUMN6", false);
                    dic.Add("COLUMN7", false);
                    dic.Add("COLUMN8", false);
                    dic.Add("COLUMN9", true);
                    dic.Add("COLUMN10", true);
                    dic.Add("COLUMN11", true);
                }
            }
            else if (table_type == "AllProjectInfo")
            {
                //查看项目 | 别名
                dic.Add("COLUMN1", true);
                // AllProjectInfo is an exact test. It gets nine shown keys.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
                dic.Add("COLUMN6", true);
                dic.Add("COLUMN7", true);
                dic.Add("COLUMN8", true);
                dic.Add("COLUMN9", true);
            }
            else if ((table_type.IndexOf("ProjectTJ") == 0))
            {
                //查看项目 | 别名
                strsql = "select Fields from KPIFieldSet where tablename='" + table_type.Replace("'", "''") + "' and CreUser=" + user.UserID.ToString();
                // Any other name beginning with ProjectTJ ends up here, because the specific
                // ProjectTJ detail names were taken by earlier branches. The full table_type, bar
                // included, is the lookup key.
                Object obj = da.ExecuteScalar(strsql);           //获字段
                if (Convert.IsDBNull(obj) || obj == null)
                {
                    obj = "";
                }
                rs = obj.ToString();
                if (rs.Trim() != "")
                {
                    if (rs.IndexOf("\"COLUMN1\":true") > 0)
                    {
                        dic.Add("COLUMN1", true);
                    }
                    else
                    {
                        dic.Add("COLUMN1", false);
                    }
                    if (rs.IndexOf("\"COLUMN2\":true") > 0)
                    {
                        dic.Add("COLUMN2", true);
                    }
                    else
                    {
                        dic.Add("COLUMN2", false);
                    }
                    if (rs.IndexOf("\"COLUMN3\":true") > 0)
                    {
                        dic.Add("COLUMN3", true);
                    }
                    else
                    {
                        dic.Add("COLUMN3", false);
                    }
                    if (rs.IndexOf("\"COLUMN4\":true") > 0)
                    {
                        dic.Add("COLUMN4", true);
                    }
                    else
                    {
                        dic.Add("COLUMN4", false);
                    }
                    if (rs.IndexOf("\"COLUMN5\":true") > 0)
                    {
                        dic.Add("COLUMN5", true);
                    }
                    else
                    {
                        dic.Add("COLUMN5", false);
                    }
                    if (rs.IndexOf("\"COLUMN6\":true") > 0)
                    {
                        dic.Add("COLUMN6", true);
                    }
                    else
                    {
                        dic.Add("COLUMN6", false);
                    }
                    if (rs.IndexOf("\"COLUMN7\":true") > 0)
                    {
                        dic.Add("COLUMN7", true);
                    }
                    else
                    {
                        dic.Add("COLUMN7", false);
                    }
                    if (rs.IndexOf("\"COLUMN8\":true") > 0)
                    {
                        dic.Add("COLUMN8", true);
                    }
                    else
                    {
                        dic.Add("COLUMN8", false);
                    }
                    if (rs.IndexOf("\"COLUMN9\":true") > 0)
                    {
                        dic.Add("COLUMN9", true);
                    }
                    else
                    {
                        dic.Add("COLUMN9", false);
                    }
                    if (rs.IndexOf("\"COLUMN10\":true") > 0)
                    {
                        dic.Add("COLUMN10", true);
                    }
                    else
                    {
                        dic.Add("COLUMN10", false);
                    }
                    if (rs.IndexOf("\"COLUMN11\":true") > 0)
                    {
                        dic.Add("COLUMN11", true);
                    }
                    else
                    {
                        dic.Add("COLUMN11", false);
                    }
                    if (rs.IndexOf("\"COLUMN12\":true") > 0)
                    {
                        dic.Add("COLUMN12", true);
                    }
                    else
                    {
                        dic.Add("COLUMN12", false);
                    }
                    if (rs.IndexOf("\"COLUMN13\":true") > 0)
                    {
                        dic.Add("COLUMN13", true);
                    }
                    else
                    {
                        dic.Add("COLUMN13", false);
                    }
                    if (rs.IndexOf("\"COLUMN14\":true") > 0)
                    {
                        dic.Add("COLUMN14", true);
                    }
                    else
                    {
                        dic.Add("COLUMN14", false);
                    }
                    if (rs.IndexOf("\"COLUMN15\":true") > 0)
                    {
                        dic.Add("COLUMN15", true);
                    }
                    else
                    {
                        dic.Add("COLUMN15", false);
                    }
                    if (rs.IndexOf("\"COLUMN16\":true") > 0)
                    {
                        dic.Add("COLUMN16", true);
                    }
                    else
                    {
                        dic.Add("COLUMN16", false);
                    }
                    if (rs.IndexOf("\"COLUMN17\":true") > 0)
                    {
                        dic.Add("COLUMN17", true);
                    }
                    else
                    {
                        dic.Add("COLUMN17", false);
                    }
                    if (rs.IndexOf("\"COLUMN18\":true") > 0)
                    {
                        dic.Add("COLUMN18", true);
                    }
                    else
                    {
                        dic.Add("COLUMN18", false);
                    }
                    if (rs.IndexOf("\"COLUMN19\":true") > 0)
                    {
                        dic.Add("COLUMN19", true);
                    }
                    else
                    {
                        dic.Add("COLUMN19", false);
                    }
                    if (rs.IndexOf("\"COLUMN20\":true") > 0)
                    {
                        dic.Add("COLUMN20", true);
                    }
                    else
                    {
                        dic.Add("COLUMN20", false);
                    }
                    if (rs.IndexOf("\"COLUMN21\":true") > 0)
                    {
                        dic.Add("COLUMN21", true);
                    }
                    else
                    {
                        dic.Add("COLUMN21", false);
                    }
                    if (rs.IndexOf("\"COLUMN22\":true") > 0)
                    {
                        dic.Add("COLUMN22", true);
                    }
                    else
                    {
                        dic.Add("COLUMN22", false);
                    }
                    if (rs.IndexOf("\"COLUMN23\":true") > 0)
                    {
                        dic.Add("COLUMN23", true);
                    }
                    else
                    {
                        dic.Add("COLUMN23", false);
                    }
                    if (rs.IndexOf("\"COLUMN24\":true") > 0)
                    {
                        dic.Add("COLUMN24", true);
                    }
                    else
                    {
                        dic.Add("COLUMN24", false);
                    }
                    if (rs.IndexOf("\"COLUMN25\":true") > 0)
                    {
                        dic.Add("COLUMN25", true);
                    }
                    else
                    {
                        dic.Add("COLUMN25", false);
                    }
                    if (rs.IndexOf("\"COLUMN0\":true") > 0)
                    {
                        dic.Add("COLUMN0", true);
                    }
                    else
                    {
                        dic.Add("COLUMN0", false);
                    }
                }
                else
                {
                    // Defaults: COLUMN14 and COLUMN17 to COLUMN23 are hidden; the rest of COLUMN0
                    // to COLUMN25 are shown.
                    dic.Add("COLUMN1", true);
                    dic.Add("COLUMN2", true);
                    dic.Add("COLUMN3", true);
                    dic.Add("COLUMN4", true);
                    dic.Add("COLUMN5", true);
                    dic.Add("COLUMN6", true);
                    dic.Add("COLUMN7", true);
                    dic.Add("COLUMN8", true);
                    dic.Add("COLUMN9", true);
                    dic.Add("COLUMN10", true);
                    dic.Add("COLUMN11", true);
                    dic.Add("COLUMN12", true);
                    dic.Add("COLUMN13", true);
                    dic.Add("COLUMN14", false);
                    dic.Add("COLUMN15", true);
                    dic.Add("COLUMN16", true);
                    dic.Add("COLUMN17", false);
                    dic.Add("COLUMN18", false);
                    dic.Add("COLUMN19", false);
                    dic.Add("COLUMN20", false);
                    dic.Add("COLUMN21", false);
                    dic.Add("COLUMN22", false);
                    dic.Add("COLUMN23", false);
                    dic.Add("COLUMN24", true);
                    dic.Add("COLUMN25", true);
                    dic.Add("COLUMN0", true);
                }
            }
            else
            {
                //查看项目 | 别名
                dic.Add("COLUMN1", true);
                // Every name no branch matched, including the empty string, gets five shown keys,
                // COLUMN1 to COLUMN5.
                dic.Add("COLUMN2", true);
                dic.Add("COLUMN3", true);
                dic.Add("COLUMN4", true);
                dic.Add("COLUMN5", true);
            }
            // dic is copied into an array of key-value pairs through LINQ ToArray and returned
            // with the integer 1 as the first constructor argument.
            return new an<int, KeyValuePair<String, bool>[]>(1, dic.ToArray());
        }
    }
}
