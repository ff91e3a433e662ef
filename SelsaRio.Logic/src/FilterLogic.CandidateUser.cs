/*
 * Loads a user's saved candidate quick-screen filters and turns each one into a basic_filter whose
 * QueryItem holds search keys. One query reads every QuickResumeFilterMasterUser row for the given
 * user ID. Each row pairs value columns Fn with flag columns FnC, and a value is copied only when
 * its flag reads "1". Most flags map a column to a fixed key, while F26 may hold several
 * name=value pairs that are parsed into their own keys. Rows that throw while being mapped are
 * left out, and the rest come back as a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Web;


using LsDataAccess;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using SelsaRio.Entity.Basic;
using log4net;

namespace SelsaRio.Logic
{
    /// <summary>
    /// FilterLogic類別
    /// </summary>
    public partial class FilterLogic : BaseLogic
    {
        /// <summary>
        /// 讀取履歷快篩篩選條件（user）
        /// </summary>
        /// <param name="iUserID"></param>
        /// <returns></returns>
        public Object GetCandidateQueryFilterUser(int iUserID)
        {
            // Collects one basic_filter for each row that maps without error, and is returned even
            // when empty.
            List<basic_filter> oData = new List<basic_filter>();
            TDataAccess db = new TDataAccess();
            string sql = "";
            sql = "select idlist from KeyQueryFilterOrder where type='candidate' and A0188=" + user.UserID.ToString(); //查詢使用者的篩選條件排序        
            db.ExecuteScalar(sql);

            basic_filter Filter = new basic_filter();
            // Flag columns pass through isnull, so a missing flag reads "0" and fails the checks
            // below. iUserID is appended as its integer text, so only that user's rows are read.
            sql = @"select ID,QName,isnull(CVCount,0) CVCount,
                            F1,isnull(F1C,0) F1C,F2,isnull(F2C,0) F2C,F3,isnull(F3C,0) F3C,F4,isnull(F4C,0) F4C,
                            F5,isnull(F5C,0) F5C,F6,isnull(F6C,0) F6C,F7,isnull(F7C,0) F7C,F8,isnull(F8C,0) F8C,
                            F9,isnull(F9C,0) F9C,F10,isnull(F10C,0) F10C,F11,isnull(F11C,0) F11C,F12,isnull(F12C,0) F12C,
                            F13,isnull(F13C,0) F13C,F14,isnull(F14C,0) F14C,F15,isnull(F15C,0) F15C,
                            isnull(F16,'') F16,isnull(F16C,0) F16C,F17,isnull(F17C,0) F17C,isnull(F18,'') F18,isnull(F18C,0) F18C,isnull(F19,'') F19,isnull(F19C,0) F19C,
                            isnull(F20,'') F20,isnull(F20C,0) F20C,isnull(F21,'') F21,isnull(F21C,0) F21C,isnull(F22,'') F22,isnull(F22C,0) F22C,isnull(F23,'') F23,isnull(F23C,0) F23C,
                            isnull(F24,'') F24,isnull(F24C,0) F24C,isnull(F25,'') F25,isnull(F25C,0) F25C,isnull(F26,'') F26,isnull(F26C,0) F26C,isnull(F27,'') F27,isnull(F27C,0) F27C,isnull(F28,'') F28,isnull(F28C,0) F28C,
                            isnull(F29,'') F29,isnull(F29C,0) F29C,isnull(F30,'') F30,isnull(F30C,0) F30C,isnull(F31,'') F31,isnull(F31C,0) F31C,isnull(F32,'') F32,isnull(F32C,0) F32C,
                            isnull(F33,'') F33,isnull(F33C,0) F33C,isnull(F34,'') F34,isnull(F34C,0) F34C
                    from QuickResumeFilterMasterUser where UserID=" + iUserID.ToString();
            // Only the first result table is used, and its default view yields rows in the order
            // the query returned them.
            DataView dtv = db.ExecuteWithQuery(sql).Tables[0].DefaultView;
            foreach (DataRowView r in dtv)
            {
                // Any exception within a row, such as a non-numeric ID or owner, drops that whole
                // row and moves on to the next.
                try
                {
                    // A fresh filter for each row keeps the query items of one saved filter out of
                    // the next.
                    Filter = new basic_filter();
                    // The query null-defaults CVCount to 0, so int.Parse fails only on non-numeric
                    // text.
                    Filter.count = int.Parse(r["CVCount"].ToString());
                    Filter.favorite = false;
                    Filter.id = int.Parse(r["ID"].ToString());
                    Filter.name = r["QName"].ToString();
                    Filter.type = "candidate";
                    // The lines below follow one pattern: the FnC flag must be exactly "1". Some
                    // lines also require a non-null value, while those without that check add an
                    // empty string, since DBNull.ToString() returns an empty string.
                    if (r["F1C"].ToString() == "1" && r["F1"] != System.DBNull.Value && r["F1"] != null) { Filter.QueryItem.Add("mpc", r["F1"].ToString()); }
                    if (r["F3C"].ToString() == "1" && r["F3"] != System.DBNull.Value && r["F3"] != null) { Filter.QueryItem.Add("education__eq", r["F3"].ToString()); }
                    if (r["F4C"].ToString() == "1") { Filter.QueryItem.Add("dept", r["F4"].ToString()); }

                    if (r["F5C"].ToString() == "1") { Filter.QueryItem.Add("company_name", r["F5"].ToString()); }
                    if (r["F6C"].ToString() == "1" && r["F6"] != System.DBNull.Value && r["F6"] != null) { Filter.QueryItem.Add("company_industry", r["F6"].ToString()); }
                    if (r["F7C"].ToString() == "1") { Filter.QueryItem.Add("gender", r["F7"].ToString()); }
                    if (r["F8C"].ToString() == "1") { Filter.QueryItem.Add("tags", r["F8"].ToString()); }
                    if (r["F9C"].ToString() == "1") { Filter.QueryItem.Add("location", r["F9"].ToString()); }
                    if (r["F10C"].ToString() == "1" && r["F10"] != System.DBNull.Value && r["F10"] != null) { Filter.QueryItem.Add("english_level__eq", r["F10"].ToString()); }

                    // City codes are stored as raw text in city_id. A readable list is added as
                    // city_text only when the trimmed codes are non-blank, so a blank F11 still
                    // gives an empty city_id.
                    if (r["F11C"].ToString() == "1")
                    {
                        Filter.QueryItem.Add("city_id", r["F11"].ToString());
                        if (r["F11"].ToString().Trim() != "")
                        {
                            Filter.QueryItem.Add("city_text", GlobalView.CityBMListToMCList(r["F11"].ToString().Trim()));
                        }
                    }
                    if (r["F12C"].ToString() == "1" && r["F12"] != System.DBNull.Value && r["F12"] != null) { Filter.QueryItem.Add("title", r["F12"].ToString()); }
                    if (r["F13C"].ToString() == "1") { Filter.QueryItem.Add("note", r["F13"].ToString()); }
                    if (r["F15C"].ToString() == "1") { Filter.QueryItem.Add("keyword", r["F15"].ToString()); }

                    if (r["F16C"].ToString() == "1") { Filter.QueryItem.Add("company_industry", r["F16"].ToString()); }
                    if (r["F17C"].ToString() == "1") { Filter.QueryItem.Add("function_name", r["F17"].ToString()); }
                    if (r["F18C"].ToString() == "1") { Filter.QueryItem.Add("function_id", r["F18"].ToString()); }
                    if (r["F19C"].ToString() == "1") { Filter.QueryItem.Add("status__eq", r["F19"].ToString()); }

                    if (r["F20C"].ToString() == "1" && r["F20"] != System.DBNull.Value && r["F20"] != null) { Filter.QueryItem.Add("addedBy__eq", r["F20"].ToString()); }
                    // Owner is stored as an int, so an empty or non-numeric F21 makes int.Parse
                    // throw, and the outer catch drops the row.
                    if (r["F21C"].ToString() == "1") { Filter.QueryItem.Add("owner__eq", int.Parse(r["F21"].ToString())); }
                    if (r["F22C"].ToString() == "1" && r["F22"] != System.DBNull.Value && r["F22"] != null) { Filter.QueryItem.Add("lastUpdateDate__today", r["F22"].ToString()); }
                    if (r["F23C"].ToString() == "1" && r["F23"] != System.DBNull.Value && r["F23"] != null) { Filter.QueryItem.Add("folder_id", r["F23"].ToString()); }

                    if (r["F24C"].ToString() == "1" && r["F24"] != System.DBNull.Value && r["F24"] != null) { Filter.QueryItem.Add("school__icontains", r["F24"].ToString()); }
                    if (r["F25C"].ToString() == "1" && r["F25"] != System.DBNull.Value && r["F25"] != null) { Filter.QueryItem.Add("birthday", r["F25"].ToString()); }
                    if (r["F27C"].ToString() == "1" && r["F27"] != System.DBNull.Value && r["F27"] != null) { Filter.QueryItem.Add("name", r["F27"].ToString()); }
                    if (r["F28C"].ToString() == "1" && r["F28"] != System.DBNull.Value && r["F28"] != null) { Filter.QueryItem.Add("mobile", r["F28"].ToString()); }

                    if (r["F29C"].ToString() == "1" && r["F29"] != System.DBNull.Value && r["F29"] != null) { Filter.QueryItem.Add("nationality", r["F29"].ToString()); }
                    // Here the column value itself becomes the key, with a fixed value of 1. A
                    // null F30 yields an empty-string key.
                    if (r["F30C"].ToString() == "1") { Filter.QueryItem.Add(r["F30"].ToString(), 1); }
                    if (r["F31C"].ToString() == "1" && r["F31"] != System.DBNull.Value && r["F31"] != null) { Filter.QueryItem.Add("company_industry_name", r["F31"].ToString()); }
                    if (r["F32C"].ToString() == "1" && r["F32"] != System.DBNull.Value && r["F32"] != null) { Filter.QueryItem.Add("education__eq_text", r["F32"].ToString()); }
                    if (r["F33C"].ToString() == "1" && r["F33"] != System.DBNull.Value && r["F33"] != null) { Filter.QueryItem.Add("location_text", r["F33"].ToString()); }
                    if (r["F34C"].ToString() == "1" && r["F34"] != System.DBNull.Value && r["F34"] != null) { Filter.QueryItem.Add("job", r["F34"].ToString()); }

                    if (r["F26C"].ToString() == "1")
                    {
                        //【選項-信箱】：並且F26裡不包含「&」符號，才表示這個快篩不是後來才改成多欄位開發，即可用email去搜尋；反之，若後來有變動有「&」符號，就是改啟用email篩選欄位，
                        //                            搜尋方式則走「方法3」by key_value，因為此時F26會包含email的值，例如：「email=信箱」
                        //【選項-姓名】、【選項-手機】：存在QuickResumeFilterMasterUser
                        string sF26 = r["F26"].ToString();
                        // An ampersand marks F26 as a list of name=value pairs, and each pair is
                        // added as its own query key.
                        if (sF26.IndexOf("&") >= 0)
                        {
                            foreach (string one in sF26.Split('&'))
                            {
                                // A pair that throws is skipped on its own, and the other pairs of
                                // the same row are still added.
                                try
                                {
                                    if (one.Trim() != "")
                                    {
                                        int i = one.IndexOf("=");
                                        // i > 0 requires a non-empty name before the first equals
                                        // sign, so a piece like "=x" or "abc" is ignored.
                                        if (i > 0)
                                        {
                                            // The value is everything after the first equals sign.
                                            // For "name=Jo+Li", i is 4 and the length is 10 - 1 -
                                            // 4 = 5, giving "Jo+Li".
                                            string value = one.Substring(i + 1, one.Length - 1 - i);
                                            string name = one.Substring(0, i);
                                            if (value.Trim() != "" && name.Trim() != "")
                                            {
                                                // Plus signs are read as spaces, as in form
                                                // encoding, unless the value holds "++": "Jo+Li"
                                                // becomes "Jo Li", while "C++" stays as is. Name and
                                                // value are added untrimmed.
                                                if (value.Trim().IndexOf("++") < 0)
                                                {
                                                    value = value.Replace("+", " ");
                                                }
                                                Filter.QueryItem.Add(name, value);
                                            }
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                        else
                        {
                            // Without an ampersand, the whole F26 text is taken as the email. A
                            // null F26 reaches this branch as an empty string, and the guard skips
                            // it.
                            if (r["F26"] != System.DBNull.Value && r["F26"] != null) { Filter.QueryItem.Add("email", r["F26"].ToString()); }
                        }
                    }
                    // The row ID is also placed in the query items as an int, beside Filter.id, so
                    // it travels with the search terms.
                    Filter.QueryItem.Add("QuickResumeFilterMasterID", int.Parse(r["ID"].ToString()));
                    // This is reached only when every step for the row succeeded.
                    oData.Add(Filter);
                }
                catch (Exception)
                {

                }
            }
            // The list is returned typed as Object, and a user with no saved filters gets an empty
            // list.
            return oData;
        }
    }
}
