/*
 * Builds a SQL WHERE-clause fragment over ZPResumeInfo from the quick-filter settings that one
 * user has saved. GetCandidateQueryFilterUserGetQuickFilter reads that user's rows from
 * QuickResumeFilterMasterUser. In each row, a column ending in C acts as an on switch when it
 * holds "1", and it enables the value column of the same name. The criteria built here each start
 * with " and", so separate criteria combine by AND, while the entries of one list-valued criterion
 * combine by OR. Some criteria rely on GlobalView, TZPShareData, TWebShareData, TWebUser and
 * GetAllChildCity for lookups and formatting, and the finished text is returned with the first
 * four characters removed.
 */
using System;
using System.Data;
using LsDataAccess;
using log4net;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    public partial class CandidateLogic : BaseLogic
    {
        #region "人才快捷查询"

        ///// <summary>
        ///// 组成人才库快捷查询筛选条件
        ///// </summary>
        public string GetCandidateQueryFilterUserGetQuickFilter(int iUserID)
        {
            // A single data-access object serves the one query below, and iUserID selects whose
            // saved filters are read.
            TDataAccess _archDa = new LsDataAccess.TDataAccess();
            string strWhere = "";
            string sConn = "";
            // The isnull wrappers turn a missing switch column into 0, so the "== \"1\"" checks
            // below treat a NULL switch as off. Many value columns are also defaulted to an empty
            // string. Because iUserID is an int, its text is only digits with an optional minus
            // sign.
            sConn = "select ID,QName,isnull(CVCount,0) CVCount,F1,isnull(F1C,0) F1C,F2,isnull(F2C,0) F2C,F3,isnull(F3C,0) F3C,F4,isnull(F4C,0) F4C,F5,isnull(F5C,0) F5C,F6,isnull(F6C,0) F6C,F7,isnull(F7C,0) F7C,F8,isnull(F8C,0) F8C,F9,isnull(F9C,0) F9C,F10,isnull(F10C,0) F10C,F11,isnull(F11C,0) F11C,F12,isnull(F12C,0) F12C,F13,isnull(F13C,0) F13C,F14,isnull(F14C,0) F14C,F15,isnull(F15C,0) F15C,isnull(F16,'') F16,isnull(F16C,0) F16C,F17,isnull(F17C,0) F17C,isnull(F18,'') F18,isnull(F18C,0) F18C,isnull(F19,'') F19,isnull(F19C,0) F19C,isnull(F20,'') F20,isnull(F20C,0) F20C,isnull(F21,'') F21,isnull(F21C,0) F21C,isnull(F22,'') F22,isnull(F22C,0) F22C,isnull(F23,'') F23,isnull(F23C,0) F23C,isnull(F24,'') F24,isnull(F24C,0) F24C,isnull(F25,'') F25,isnull(F25C,0) F25C,isnull(F26,'') F26,isnull(F26C,0) F26C,isnull(F27,'') F27,isnull(F27C,0) F27C,isnull(F28,'') F28,isnull(F28C,0) F28C,isnull(F29,'') F29,isnull(F29C,0) F29C,isnull(F30,'') F30,isnull(F30C,0) F30C,isnull(F31,'') F31,isnull(F31C,0) F31C,isnull(F32,'') F32,isnull(F32C,0) F32C,isnull(F33,'') F33,isnull(F33C,0) F33C,isnull(F34,'') F34,isnull(F34C,0) F34C from QuickResumeFilterMasterUser where UserID=" + iUserID.ToString();
            // Only the first result table is read. A user with no saved rows gives an empty view,
            // the loop body never runs, and the method returns an empty string.
            DataView dataview = _archDa.ExecuteWithQuery(sConn).Tables[0].DefaultView;
            // Every row the user owns goes into the same strWhere. Two saved rows therefore narrow
            // the result as if all their criteria were ANDed together.
            foreach (DataRowView dataview1 in dataview)
            {
                // An exception anywhere in a row ends that row's processing, but the fragments it
                // already appended are kept. The next row is still processed.
                try
                {
                    // Only the values "1" and "0" add a condition; any other non-null value adds
                    // nothing. MPC is wrapped in isnull, so a NULL MPC counts as 0 and matches the
                    // "0" choice.
                    if ((dataview1["F1C"].ToString() == "1") && ((!Convert.IsDBNull(dataview1["F1"])) && (dataview1["F1"] != null)))
                    {
                        if (dataview1["F1"].ToString() == "1")
                        {
                            strWhere = strWhere + " and ( isnull(ZPResumeInfo.MPC,0)=1 ) ";
                        }
                        else if (dataview1["F1"].ToString() == "0")
                        {
                            strWhere = strWhere + " and ( isnull(ZPResumeInfo.MPC,0)=0 ) ";
                        }
                    }
                    //'性别
                    if (dataview1["F4C"].ToString() == "1")
                    {
                        // The gender value is passed as text together with the code A0209.
                        // Whatever FormatQuickFilterItem returns is appended with no separator
                        // added here.
                        strWhere = strWhere + TZPShareData.FormatQuickFilterItem("A0209", dataview1["F4"].ToString());
                    }
                    //最近更新，格式:  最近3年，最近6月，最近30天，最近3天
                    if (dataview1["F5C"].ToString() == "1")
                    {
                        // The prefix word is stripped from a stored label of the form shown above,
                        // leaving the number and unit. That text, with single quotes doubled, is
                        // then matched anywhere inside ZPResumeInfo.F4.
                        string oParam = dataview1["F5"].ToString().Replace("最近", "").Trim();
                        strWhere = strWhere + " and (ZPResumeInfo.F4 like '%" + oParam.Trim().Replace("'", "''").Trim()  + "%') ";
                    }
                    //行业
                    if (dataview1["F6C"].ToString() == "1")
                    {
                        string strIndustry = "";
                        // Each non-empty comma-separated industry becomes one LIKE test, and a
                        // value such as "A,B" yields two tests joined by or. A comma is put in
                        // front of the column so that the pattern ",word" can match the first
                        // entry of the stored list as well as an entry that follows a comma.
                        foreach (string pzWord in dataview1["F6"].ToString().Split(','))
                        {
                            if (pzWord != "")
                            {
                                strIndustry = strIndustry + " ','+ZPResumeInfo.A02031 like '%," + pzWord.Replace("'", "''") + "%' or";
                            }
                        }
                        if (strIndustry.Trim() != "")
                        {
                            // This drops the final two characters, which are the "or" after the
                            // last test. For example, "x or y or" becomes "x or y ".
                            strIndustry = strIndustry.Substring(0, strIndustry.Length - 2);
                            // When the global industry flag is "1" and the current this.user (not
                            // iUserID) holds that right, resumes whose industry field is empty or
                            // NULL also pass.
                            if (GlobalView.GetIndustryFilterFlagParam() == "1" && TWebUser.HaveRight("11050291", this.user.UserID)) //行业搜索过滤
                            {
                                strWhere = strWhere + " and (" + strIndustry + " or isnull(zpresumeinfo.A02031,'')='') ";
                            }
                            else
                            {
                                strWhere = strWhere + " and (" + strIndustry + ") ";
                            }
                        }
                    }
                    //职称
                    if (dataview1["F8C"].ToString() == "1")
                    {
                        string oParam = dataview1["F8"].ToString().Trim();
                        // Unless the value contains "++", each plus sign becomes a space, so
                        // "Senior+Engineer" turns into "Senior Engineer". A value such as "C++"
                        // keeps its plus signs.
                        if (oParam.IndexOf("++")<0)
                        {
                            oParam = oParam.Replace("+", " ");
                        }
                        // Unlike the gender criterion, " and " is written here and the helper's
                        // result follows it.
                        strWhere = strWhere + " and " + TZPShareData.FormatQuickFilterItemForAndOr("ZPResumeInfo.A9901", oParam); 
                    }
                    //工作地点--城市，输出3级城市搜索，但会显示父层数据
                    if (dataview1["F9C"].ToString() == "1")
                    {
                        string strCity = "";
                        foreach (string pzWord in dataview1["F9"].ToString().Split(','))
                        {
                            if (pzWord.Trim() != "")
                            {
                                // Each non-empty entry is resolved to its parent name through
                                // GetGlobalCityMC. An empty result skips that entry entirely.
                                string strCityParent = GlobalView.GetGlobalCityMC(pzWord.ToString());
                                if (strCityParent != "")
                                {
                                    // The child-city expansion through GetAllChildCity is used
                                    // only when F9 holds a single entry (no comma) and the parent
                                    // is one of the named provinces in these branches. With two or
                                    // more entries, every parent falls through to the plain LIKE
                                    // branch.
                                    if (strCityParent == "广东" && dataview1["F9"].ToString().IndexOf(",") <0)
                                    {
                                        strCity = strCity + " (" + GetAllChildCity(pzWord, strCityParent) + ") or";
                                    }
                                    else if (strCityParent == "浙江" && dataview1["F9"].ToString().IndexOf(",") < 0)
                                    {
                                        strCity = strCity + " (" + GetAllChildCity(pzWord, strCityParent)  + ") or";
                                    }
                                    else if (strCityParent == "江苏" && dataview1["F9"].ToString().IndexOf(",") < 0)
                                    {
                                        strCity = strCity + " (" + GetAllChildCity(pzWord, strCityParent)  + ") or";
                                    }
                                    else if (strCityParent == "山东" && dataview1["F9"].ToString().IndexOf(",") < 0)
                                    {
                                        strCity = strCity + " (" + GetAllChildCity(pzWord, strCityParent) + ") or";
                                    }
                                    else if ((strCityParent == "福建") && dataview1["F9"].ToString().IndexOf(",") < 0)
                                    {
                                        strCity = strCity + " (" + GetAllChildCity(pzWord,strCityParent) + ") or";
                                    }
                                    else if ((strCityParent == "辽宁") && dataview1["F9"].ToString().IndexOf(",") < 0)
                                    {
                                        strCity = strCity + " (" + GetAllChildCity(pzWord,strCityParent) + ") or";
                                    }
                                    else if ((strCityParent == "海南" || strCityParent == "河北" || strCityParent == "河南" || strCityParent == "山西" || strCityParent == "江西" || strCityParent == "湖南" || strCityParent == "湖北" || strCityParent == "安徽" || strCityParent == "四川" || strCityParent == "贵州" || strCityParent == "云南" || strCityParent == "陕西" || strCityParent == "甘肃" || strCityParent == "青海" || strCityParent == "广西" || strCityParent == "宁夏") && dataview1["F9"].ToString().IndexOf(",") < 0)
                                    {
                                        strCity = strCity + " (" + GetAllChildCity(pzWord,strCityParent) + ") or";
                                    }
                                    else //不是重点收集的省市地区，只放入直接城市减少复杂度
                                    {
                                        // It is the parent name, not the entry itself, that is
                                        // matched as a substring of A0112.
                                        strCity = strCity + " ZPResumeInfo.A0112 like '%" + strCityParent + "%' or";
                                    }
                                }
                            }
                        }
                        if (strCity.Trim() != "")
                        {
                            // This removes the trailing "or" as in the industry case. If no entry
                            // resolved to a parent, no city condition is added.
                            strCity = strCity.Substring(0, strCity.Length - 2);
                            strWhere = strWhere + " and (" + strCity + ") ";
                        }
                    }
                    //按日期(搜索结果中有目标日期的人选)，譬如: 2007-02-02
                    if (dataview1["F12C"].ToString() == "1")
                    {
                        string oParam = dataview1["F12"].ToString().Trim();
                        // The same plus-sign rule as the title filter applies. The prefix word is
                        // then removed, and the result is matched anywhere in A0206, so the
                        // example date above matches any A0206 text that contains it.
                        if (oParam.IndexOf("++") < 0)
                        {
                            oParam = oParam.Replace("+", " ");
                        }
                        strWhere = strWhere + " and ( ZPResumeInfo.A0206 like '%" + oParam.Trim().Replace("最近", "").Trim().Replace("'", "''") + "%' ) ";
                    }
                    //联系记录
                    if (dataview1["F13C"].ToString() == "1")
                    {
                        // A literal word is removed from the value, and the rest is formatted
                        // against the contact notes. A resume matches when any of its
                        // zpresumeinfo_r_n rows satisfies that test.
                        string oParam = dataview1["F13"].ToString().Replace("所有", "").Trim();
                        strWhere = strWhere + " and (ZPResumeInfo.ID in (select ResumeID from zpresumeinfo_r_n where  " + TZPShareData.FormatQuickFilterItemForAndOr("zpresumeinfo_r_n.NewContent", oParam) + ") )";
                    }
                    //全文
                    if (dataview1["F15C"].ToString() == "1")
                    {
                        string strKwd = "";
                        string strOriginKeyword = dataview1["F15"].ToString();
                        // The "c++" check ignores case, but only the exact spellings "c++" and
                        // "C++" are rewritten to "CCC", and only when the global C-search flag is
                        // "1". When the flag is off, the keyword keeps its plus signs. Without
                        // "c++", every plus becomes a space.
                        if (dataview1["F15"].ToString().ToLower().IndexOf("c++") >= 0)
                        {
                            if (GlobalView.GetCSearchFlagParam() == "1")
                            {
                                strOriginKeyword = strOriginKeyword.Replace("c++", "CCC");
                                strOriginKeyword = strOriginKeyword.Replace("C++", "CCC");
                            }
                        }
                        else
                        {
                            strOriginKeyword = dataview1["F15"].ToString().Replace("+", " ");
                        }
                        // strKwd receives an output from GetQuickFilterFullText that this method
                        // does not read. The returned fragment is appended with no separator added
                        // here.
                        strWhere += TZPShareData.GetQuickFilterFullText(strOriginKeyword, ref strKwd);
                    }
                    //人才来源
                    if (dataview1["F18C"].ToString() == "1")
                    {
                        string strSource = "";
                        foreach (string str3 in dataview1["F18"].ToString().Split(','))
                        {
                            if (str3.Trim() != "")
                            {
                                // Same pattern as the industry filter: each non-empty source code
                                // is tested against the comma-prefixed A0204BM list, and the tests
                                // are joined by or.
                                strSource = strSource + " ','+ZPResumeInfo.A0204BM like '%," + str3.Replace("'", "''") + "%' or";
                            }
                        }
                        if (strSource.Trim() != "")
                        {
                            strSource = strSource.Substring(0, strSource.Length - 2);
                            strWhere = strWhere + " and (" + strSource + ")";
                        }
                    }
                    //简历状态
                    if (dataview1["F19C"].ToString() == "1")
                    {
                        // This literal value selects resumes whose CVStatus is NULL or an empty
                        // string.
                        if (dataview1["F19"].ToString() == "无状态")
                        {
                            strWhere = strWhere + " and ( CVStatus is null or CVStatus = '' )";
                        }
                        else
                        {
                            string oParam = "";
                            // English codes are mapped to the status labels stored in CVStatus,
                            // and three spellings of the contact code map to the same label. Any
                            // value not listed, such as a label already in stored form, is
                            // compared unchanged.
                            if (dataview1["F19"].ToString() == "Active") { oParam = "想看机会"; }
                            else if (dataview1["F19"].ToString() == "Inactive") { oParam = "现状稳定"; }
                            else if (dataview1["F19"].ToString() == "NeedContact" || dataview1["F19"].ToString() == "Need Contract" || dataview1["F19"].ToString() == "Need Contact") { oParam = "需要联系"; }
                            else if (dataview1["F19"].ToString() == "Block") { oParam = "黑名单"; }
                            else if (dataview1["F19"].ToString() == "Shortlist") { oParam = "加入项目"; }
                            else if (dataview1["F19"].ToString() == "Recommend") { oParam = "推荐客户"; }
                            else if (dataview1["F19"].ToString() == "Interview") { oParam = "客户面试"; }
                            else if (dataview1["F19"].ToString() == "Successful") { oParam = "成功Offer"; }
                            else if (dataview1["F19"].ToString() == "Onboard") { oParam = "保证期中"; }
                            else if (dataview1["F19"].ToString() == "Formal") { oParam = "过保证期"; }
                            else if (dataview1["F19"].ToString() == "Eliminate") { oParam = "项目淘汰"; }
                            else if (dataview1["F19"].ToString() == "Not consider") { oParam = "人选不考虑"; }
                            else if (dataview1["F19"].ToString() == "Unconnected") { oParam = "未接通"; }
                            else if (dataview1["F19"].ToString() == "Empty") { oParam = "空号"; }
                            else if (dataview1["F19"].ToString() == "Follow") { oParam = "跟进"; }

                            else
                            {
                                oParam = dataview1["F19"].ToString();
                            }
                            strWhere = strWhere + " and ( CVStatus = '" + oParam.Replace("'", "''") + "' )";

                        }
                    }
                    //资料提供者
                    if (dataview1["F20C"].ToString() == "1")
                    {
                        // The provider filter uses isnull(CreUser,0), so a provider value of 0
                        // also matches resumes that have no creator. Text that is not a whole
                        // number adds no condition.
                        if ((!Convert.IsDBNull(dataview1["F20"])) && (dataview1["F20"] != null))
                        {
                            long iProvider;
                            if (long.TryParse(dataview1["F20"].ToString().Trim(), out iProvider))
                            {
                                strWhere = strWhere + " and isnull(ZPResumeInfo.CreUser,0)=" + iProvider.ToString();
                            }
                        }
                    }
                    //简历提供人
                    if (dataview1["F21C"].ToString() == "1")
                    {
                        long iCreUser;
                        // This tests the same column as the provider filter but without isnull. If
                        // both switches are on, both conditions must hold.
                        if (long.TryParse(dataview1["F21"].ToString().Trim(), out iCreUser))
                        {
                            strWhere = strWhere + " and ZPResumeInfo.CreUser=" + iCreUser.ToString();
                        }
                    }
                    //数据夹
                    if (dataview1["F23C"].ToString() == "1")
                    {
                        // A trimmed value longer than two characters that begins with "F" is
                        // treated as a folder id prefix. For example, "F0102" matches FolderID
                        // values that start with "0102".
                        if (dataview1["F23"].ToString().Trim().Length > 2 && dataview1["F23"].ToString().Substring(0, 1) == "F") //按照前端设计，有前缀标识F代表使用folderid搜索
                        {
                            strWhere = strWhere + " and ZPResumeInfo.FolderID like '" + dataview1["F23"].ToString().Substring(1, dataview1["F23"].ToString().Length - 1).Replace("'", "''") + "%'";
                        }
                        else
                        {
                            string strFolderStryle = "";
                            // Otherwise, each comma-separated entry is a folder prefix. A resume
                            // matches when any of its zpresumeinfo_sc rows has a FolderID starting
                            // with one of those prefixes.
                            foreach (string strOne in dataview1["F23"].ToString().Split(','))
                            {
                                if (strOne.Trim() != "")
                                {
                                    strFolderStryle = strFolderStryle + " FolderID like '" + strOne.Replace("'", "''") + "%' or";
                                }
                            }
                            if (strFolderStryle.Trim() != "")
                            {
                                strFolderStryle = strFolderStryle.Substring(0, strFolderStryle.Length - 2);
                                strWhere = strWhere + " and (ZPResumeInfo.ID in (select ResumeID from zpresumeinfo_sc where " + strFolderStryle + "))";
                            }
                        }
                    }
                    //院校
                    if (dataview1["F24C"].ToString() == "1")
                    {
                        // The school name is matched as a substring, with single quotes doubled.
                        strWhere = strWhere + " and ZPResumeInfo.school like '%" + dataview1["F24"].ToString().Replace("'", "''") + "%' ";
                    }
                    if (dataview1["F29C"].ToString() == "1")
                    {
                        string strNation = "";
                        foreach (string cValue2 in dataview1["F29"].ToString().Split(','))
                        {
                            if (cValue2.Trim() != "")
                            {
                                // Each listed English country name also matches its Chinese
                                // counterpart stored in Nationality. Any other entry must equal
                                // the column exactly.
                                if (cValue2 == "Hong Kong")
                                {
                                    strNation = strNation + " ZPResumeInfo.Nationality in ('Hong Kong','香港') or";
                                }
                                else if (cValue2 == "Taiwan")
                                {
                                    strNation = strNation + " ZPResumeInfo.Nationality in ('Taiwan','台湾') or";
                                }
                                else if (cValue2 == "Macao")
                                {
                                    strNation = strNation + " ZPResumeInfo.Nationality in ('Macao','澳门') or";
                                }
                                else if (cValue2 == "Japan")
                                {
                                    strNation = strNation + " ZPResumeInfo.Nationality in ('Japan','日本') or";
                                }
                                else if (cValue2 == "USA")
                                {
                                    strNation = strNation + " ZPResumeInfo.Nationality in ('USA','美国') or";
                                }
                                else if (cValue2 == "Germany")
                                {
                                    strNation = strNation + " ZPResumeInfo.Nationality in ('Germany','德国') or";
                                }
                                else if (cValue2 == "China")
                                {
                                    strNation = strNation + " ZPResumeInfo.Nationality in ('China','中国') or";
                                }
                                else
                                {
                                    strNation = strNation + " ZPResumeInfo.Nationality='" + cValue2.Replace("'", "''") + "' or";
                                }
                            }
                        }
                        if (strNation.Trim() != "")
                        {
                            strNation = strNation.Substring(0, strNation.Length - 2);
                            strWhere = strWhere + " and (" + strNation + ")";
                        }
                    }
                    //年龄
                    if (dataview1["F26C"].ToString() == "1")
                    {
                        string oParam = dataview1["F26"].ToString();
                        // Only values containing "&" are parsed. A single key=value pair without
                        // "&" adds no age condition.
                        if (oParam.IndexOf("&") >= 0)
                        {
                            string ageFrom = "0";
                            string ageTo = "0";
                            //'支持多个年龄筛选
                            foreach (string cValue1 in oParam.Split('&'))
                            {
                                try
                                {
                                    if (cValue1.Trim() != "")
                                    {
                                        int intIdx = cValue1.IndexOf("=");
                                        if (intIdx > 0)
                                        {
                                            // The text after the first "=" is the value and the
                                            // text before it is the key. The key must be non-empty
                                            // but is never compared, so the order of the pieces
                                            // decides the bounds.
                                            string tmpValue = cValue1.Substring(intIdx + 1, cValue1.Length - 1 - intIdx);
                                            string age = cValue1.Substring(0, intIdx);
                                            if (tmpValue.Trim() != "" && age.Trim() != "")
                                            {
                                                if (tmpValue.Trim().IndexOf("++") < 0)
                                                {
                                                    tmpValue = tmpValue.Replace("+", " ");
                                                }
                                                // The first accepted value fills ageFrom, and each
                                                // later one overwrites ageTo. If the first value is
                                                // "0", ageFrom stays "0" and the next value replaces
                                                // it.
                                                if (ageFrom == "0")
                                                {
                                                    ageFrom = tmpValue;
                                                }
                                                else
                                                {
                                                    ageTo = tmpValue;
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception e1)
                                {
                                }
                            }
                            // Both bounds must be exactly two digits. For "a=25&b=35" in year Y,
                            // A0103 is compared as text between Y-35 and Y-25, so older ages give
                            // earlier birth years.
                            if (ageFrom.Length == 2 && TWebShareData.IsNum(ageFrom) && ageTo.Length == 2 && TWebShareData.IsNum(ageTo))
                            {
                                strWhere = strWhere + " and (ZPResumeInfo.A0103 between '" + Convert.ToString(DateTime.Now.Year - int.Parse(ageTo)) + "' and '" + Convert.ToString(DateTime.Now.Year - int.Parse(ageFrom)) + "') ";
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            if (strWhere.Trim() != "")
            {
                // The first four characters are removed, which for the fragments built here is the
                // leading " and". When nothing was built, strWhere is empty and is returned as it
                // is.
                strWhere = strWhere.Substring(4, strWhere.Length - 4);
            }
            return strWhere;
        }
        #endregion     
    }
}
