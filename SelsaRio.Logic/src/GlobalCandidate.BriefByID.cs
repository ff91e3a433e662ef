/*
 * Builds candidate entities from the zpresumeinfo table at several levels of detail. The full
 * loader at the top also reads the résumé's folder links, work history and education history,
 * while the quick-search loaders read only a handful of columns. One method fills the entity from
 * a row the caller already holds, and one sets only id and name without touching the database. In
 * each loader the whole row mapping sits in one try with an empty catch, so a bad value stops the
 * mapping part-way and the caller gets a partly filled object. When no row matches, the object
 * keeps only its initial id and type "candidate".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LsDataAccess;
using System.Data;
using System.Data.SqlClient;
using Newtonsoft.Json;
using log4net;
using System.Web.Caching;
using SelsaRio.Entity;
using Aspose.Words;
using SelsaRio.Entity.Common;
using Aspose.Cells;
using SelsaRio.Core;
using SelsaRio.Entity.Basic;
using ThoughtWorks.QRCode.Codec;
using Tesseract;

namespace SelsaRio.Logic
{
    partial class GlobalCandidate
    {
        #region 职位候选简表

        /// <summary>
        /// 根据ID获取候选人
        /// </summary>
        /// <param name="iID"></param>
        /// <returns></returns>
        public static SelsaRio.Entity.Basic.basic_candidatemorefield GetBasicCandidateByIDMoreFieldOpen(int iID, int UserID)
        {
            // Loads one résumé row plus its folder links, work history and education history into
            // a basic_candidatemorefield; UserID is used only to set isattentioned. The result
            // always carries an id and a type, because both are set in the initializer before any
            // query runs, so an unknown ID returns that bare object rather than null.
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();

            string strSQL = "";
            // The initializer values are the fallback: if no row is found, or mapping fails before
            // c.id and c.type are reassigned, these are what the caller sees.
            SelsaRio.Entity.Basic.basic_candidatemorefield c = new SelsaRio.Entity.Basic.basic_candidatemorefield() { id = iID, type = "candidate" };

            strSQL = "select isnull(A0104,'') A0104,isnull(subject,'') subject,isnull(AttentionedList,'') AttentionedList,isnull(CVQQ,'') CVQQ,isnull(A0209,'') A0209,isnull(advantage,'') advantage,isnull(recommend,'') recommend,A02031,PX1,isnull(A0116,'') A0116,isnull(email1,'') email1,isnull(FolderID,'') FolderID,isnull(CVSource,'') CVSource,A0110,A0202,F2,ID,A0101,isnull(A0103,'') A0103,A0112,A0124,isnull(A01099,0) A01099,isnull(CVStatus,'') CVStatus,A0203,A0204,isnull(A0204BM,'0') A0204BM,A0206,F4,isnull(WorkCount,0) WorkCount,A0118,A0122,isnull(CreUser,0) CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,isnull(RDate,'') RDate,A0102,isnull(CVType,1) CVType,isnull(Nationality,'') Nationality,isnull(School,'') School,isnull(Address,'') Address,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(emailcnt,0) emailcnt,isnull(MPC,0) MPC,isnull(ZPResumeInfo.LastRemark,'') LastRemark,isnull(MoreF1,'') MoreF1,isnull(MoreF2,'') MoreF2,isnull(MoreF3,'') MoreF3,isnull(MoreF4,'') MoreF4,isnull(MoreF5,'') MoreF5,isnull(MoreF6,'') MoreF6,isnull(MoreF7,'') MoreF7,isnull(MoreF8,'') MoreF8,isnull(MoreF9,'') MoreF9,isnull(MoreF10,'') MoreF10,isnull(MoreF11,'') MoreF11,isnull(MoreF12,'') MoreF12,isnull(MoreF13,'') MoreF13,isnull(MoreF14,'') MoreF14,isnull(MoreF15,'') MoreF15 from zpresumeinfo where ID=" + iID.ToString();
            // The loop body runs once for each row returned for this ID; with no row it is skipped
            // and c goes back as initialized.
            DataView dv = da.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
            foreach (DataRowView drv in dv)
            {
                // Everything below shares this one try: an exception from any int.Parse or lookup
                // ends the mapping for this row at that point, leaving earlier fields set and
                // later ones at their defaults, and the method still returns c.
                try
                {
                    //--------查询简历文件夹列表
                    strSQL = "select FolderID from ZPResumeInfo_SC where ResumeID=" + iID.ToString();
                    // Folder links come from ZPResumeInfo_SC, one FolderID per row, and are added
                    // to c.folders in read order with duplicates kept.
                    SqlDataReader scdr = da.ExecuteReader(strSQL);
                    while (scdr.Read())
                    {
                        c.folders.Add(scdr["FolderID"].ToString());
                    }
                    // The reader and da are closed here, before the work and education queries
                    // below run on the same da object.
                    scdr.Close();
                    da.Close();

                    // These counts come from isnull(...,0) columns, so a NULL count parses as 0.
                    c.experience_count = int.Parse(drv["WorkCount"].ToString());
                    c.note_count = int.Parse(drv["RemarkCount"].ToString());
                    c.shortlist_count = int.Parse(drv["ProCnt"].ToString());

                    // The owner's name is looked up in the GlobalA01 view by matching CreUser
                    // against A0188. RowFilter is set on the view returned by GetGlobalA01, so the
                    // filter stays on that view after this method.
                    DataView GlobalA01dv = GlobalView.GetGlobalA01();
                    SelsaRio.Entity.Basic.basic_owner o = new SelsaRio.Entity.Basic.basic_owner();
                    // CreUser is isnull'd to 0 in the query, so this parse succeeds even when the
                    // creator is not recorded.
                    o.id = int.Parse(drv["CreUser"].ToString());
                    GlobalA01dv.RowFilter = "A0188=" + drv["CreUser"].ToString();
                    // On a match, both chineseName and englishName take A0101. With no match, for
                    // example CreUser 0 when no A0188 equals 0, the owner becomes id -99 named
                    // "Administrator", replacing the id set above.
                    if (GlobalA01dv.Count > 0)
                    {
                        o.chineseName = GlobalA01dv[0]["A0101"].ToString();
                        o.englishName = GlobalA01dv[0]["A0101"].ToString();
                    }
                    else
                    {
                        o.id = -99;
                        o.chineseName = "Administrator";
                        o.englishName = "Administrator";
                    }
                    // addedBy further down copies this owner, so both fields show the same person.
                    c.owner = o;
                    c.attachment_count = int.Parse(drv["AnnexCount"].ToString());

                    // F2 is cut only when longer than 6 characters, and then to its first 5: a
                    // 6-character value stays whole, while a 7-character value keeps 5. The same
                    // string goes into both value and text1.
                    string strF2 = drv["F2"].ToString();
                    if (strF2.Length > 6)//自定义字段的最大长度也只有6
                    {
                        strF2 = strF2.Substring(0, 5);
                    }
                    c.english_level = new { value = strF2, text = "", text1 = strF2, id = 1 };

                    // c.id is replaced with the row's ID column, which equals iID because the
                    // query filters on it.
                    c.id = int.Parse(drv["ID"].ToString());

                    // A0202 holds space-separated city names, and the first three parts are mapped
                    // in order to city, city1 and city2, each with its code from GetGlobalCityBM.
                    // For example, "A B C D" fills city with A, city1 with B and city2 with C, and
                    // drops D; "A  B" with two spaces yields an empty second part, so city1 gets
                    // an empty name.
                    if (!Convert.IsDBNull(drv["A0202"]) && drv["A0202"] != null && drv["A0202"].ToString().Trim() != "")
                    {
                        string[] City = drv["A0202"].ToString().Split(' ');

                        for (int i = 0; i < City.Length; i++)
                        {
                            if (i == 0)
                            {
                                c.city = new SelsaRio.Entity.Basic.basic_city() { id = GlobalView.GetGlobalCityBM(City[i]), name = City[i].ToString() };
                            }
                            else if (i == 1)
                            {
                                c.city1 = new SelsaRio.Entity.Basic.basic_city() { id = GlobalView.GetGlobalCityBM(City[i]), name = City[i].ToString() };
                            }
                            else if (i == 2)
                            {
                                c.city2 = new SelsaRio.Entity.Basic.basic_city() { id = GlobalView.GetGlobalCityBM(City[i]), name = City[i].ToString() };
                            }
                        }
                    }


                    // education pairs the raw A0124 value with its English text from
                    // GetEducationEnglish; its id is fixed at 1.
                    c.education = new { id = 1, name = drv["A0124"].ToString(), text = GlobalView.GetEducationEnglish(drv["A0124"].ToString()) };


                    // Both c.title and Current.title take A0206, so the same position text appears
                    // at the top level and in the current-position object.
                    c.title = drv["A0206"].ToString();

                    c.email_count = int.Parse(drv["EMailCnt"].ToString());

                    // The function name is trimmed and cut only when longer than 11 characters,
                    // and then to 10, so an 11-character value stays whole and a 12-character one
                    // keeps 10.
                    string strA0204 = drv["A0204"].ToString().Trim();
                    if (strA0204.Length > 11)//职位不超过10个汉字
                    {
                        strA0204 = strA0204.Substring(0, 10);
                    }
                    // Current is the candidate's present position, built from the main row rather
                    // than from ZPResumeWork; its id is fixed at 1 and its function id at "1".
                    SelsaRio.Entity.Basic.basic_current Current = new SelsaRio.Entity.Basic.basic_current();
                    Current.function = new SelsaRio.Entity.Basic.basic_function() { id = "1", name = strA0204 };

                    Current.title = drv["A0206"].ToString();


                    // When the row has no company id (F4ID 0 after isnull), a placeholder is made
                    // from 33333333 plus the candidate ID; for example, ID 42 gives 33333375. The
                    // same value is used for Current.client.id and c.company.id, so both point at
                    // the same generated company.
                    int strF4ID = int.Parse(drv["F4ID"].ToString());
                    if (strF4ID == 0)
                    {
                        strF4ID = 33333333 + int.Parse(drv["ID"].ToString());
                    }
                    // The industry name is cut only when longer than 17 characters, and then to
                    // its first 16.
                    string strA0203 = drv["A0203"].ToString();
                    if (strA0203.Length > 17)
                    {
                        strA0203 = strA0203.Substring(0, 16);
                    }
                    // The client's city name comes from A0112 and its industry name from the cut
                    // A0203; the city and industry ids are fixed at 1 and the type is "generated".
                    Current.client = new SelsaRio.Entity.Basic.basic_client() { city = new SelsaRio.Entity.Basic.basic_city() { id = 1, name = drv["A0112"].ToString() }, name = drv["F4"].ToString(), industry = new SelsaRio.Entity.Basic.basic_industry() { id = 1, name = strA0203 }, type = "generated", id = strF4ID };
                    Current.is_current = true;
                    Current.candidate_id = int.Parse(drv["ID"].ToString());
                    Current.id = 1;
                    c.current = Current;

                    // The function and industry codes are looked up from the full, uncut text,
                    // while the displayed names are the cut strings, so a long name still maps to
                    // its code.
                    c.function = new SelsaRio.Entity.Option() { id = GlobalView.GetGlobalFunctionIntBM(drv["A0204"].ToString()), name = strA0204 };
                    c.industry = new SelsaRio.Entity.Option() { id = GlobalView.GetGlobalIndustryIntBM(drv["A0203"].ToString()), name = strA0203 };
                    c.location = new SelsaRio.Entity.Basic.basic_location() { id = GlobalView.GetGlobalCityBM(drv["A0112"].ToString()), name = drv["A0112"].ToString() };

                    // The birthday is cut to its first 4 characters when longer. A 2-character
                    // numeric value is read as an age: the current year minus that number, then
                    // "年" is appended and turned into "-". So an age of 30 gives the year thirty
                    // years back followed by "-".
                    string strBirthday = drv["A0103"].ToString();
                    if (strBirthday.Length > 4)//出生日期，屏蔽掉时分，无法统计出年龄
                    {
                        strBirthday = strBirthday.Substring(0, 4);
                    }
                    if (strBirthday.Length == 2 && TWebShareData.IsNum(strBirthday))
                    {
                        strBirthday = System.Convert.ToString(System.DateTime.Now.Year - int.Parse(strBirthday)) + "年";
                        c.dateOfBirth = strBirthday.Replace("年", "-").Replace("月", "-").Replace("日", "");
                    }
                    else if (strBirthday.IndexOf("0101") > 0)//老版本生日转换成0101
                    {
                        c.dateOfBirth = strBirthday;
                    }
                    else
                    {
                        // Otherwise, the first single-digit month pattern found, checked in order
                        // from "-1-" to "-9-", gets a leading zero; for example, "-3-" becomes
                        // "-03-". Only one pattern is replaced, and only when it starts after the
                        // first character.
                        c.dateOfBirth = strBirthday;
                        if (c.dateOfBirth.IndexOf("-1-") > 0)
                        {
                            c.dateOfBirth = c.dateOfBirth.Replace("-1-", "-01-");
                        }
                        else if (c.dateOfBirth.IndexOf("-2-") > 0)
                        {
                            c.dateOfBirth = c.dateOfBirth.Replace("-2-", "-02-");
                        }
                        else if (c.dateOfBirth.IndexOf("-3-") > 0)
                        {
                            c.dateOfBirth = c.dateOfBirth.Replace("-3-", "-03-");
                        }
                        else if (c.dateOfBirth.IndexOf("-4-") > 0)
                        {
                            c.dateOfBirth = c.dateOfBirth.Replace("-4-", "-04-");
                        }
                        else if (c.dateOfBirth.IndexOf("-5-") > 0)
                        {
                            c.dateOfBirth = c.dateOfBirth.Replace("-5-", "-05-");
                        }
                        else if (c.dateOfBirth.IndexOf("-6-") > 0)
                        {
                            c.dateOfBirth = c.dateOfBirth.Replace("-6-", "-06-");
                        }
                        else if (c.dateOfBirth.IndexOf("-7-") > 0)
                        {
                            c.dateOfBirth = c.dateOfBirth.Replace("-7-", "-07-");
                        }
                        else if (c.dateOfBirth.IndexOf("-8-") > 0)
                        {
                            c.dateOfBirth = c.dateOfBirth.Replace("-8-", "-08-");
                        }
                        else if (c.dateOfBirth.IndexOf("-9-") > 0)
                        {
                            c.dateOfBirth = c.dateOfBirth.Replace("-9-", "-09-");
                        }
                    }

                    c.englishName = "";

                    // CVType codes 1 to 6 map to type names; any other code leaves type as
                    // "candidate" from the initializer. A NULL CVType becomes 1 through isnull and
                    // so also gives "candidate".
                    if (drv["CVType"].ToString() == "1")
                    {
                        c.type = "candidate";
                    }
                    else if (drv["CVType"].ToString() == "2")
                    {
                        c.type = "contact";
                    }
                    else if (drv["CVType"].ToString() == "3")
                    {
                        c.type = "coldcall";
                    }
                    else if (drv["CVType"].ToString() == "4")
                    {
                        c.type = "internal";
                    }
                    else if (drv["CVType"].ToString() == "5")
                    {
                        c.type = "formercandidate";
                    }
                    else if (drv["CVType"].ToString() == "6")
                    {
                        c.type = "formervisitor";
                    }

                    // email comes from A0122 and the second email from email1. email1 is isnull'd
                    // in the query, so the DBNull check passes and an empty string is stored when
                    // the column is NULL.
                    c.email = drv["A0122"].ToString();
                    if (!Convert.IsDBNull(drv["email1"]) && drv["email1"] != null)
                    {
                        c.email1 = drv["email1"].ToString();
                    }

                    // GetBasicStatus turns the CVStatus code string into the status object;
                    // dateAdded is RDate as text, which is '' when NULL.
                    c.status = GetBasicStatus(drv["CVStatus"].ToString());
                    c.dateAdded = drv["RDate"].ToString();

                    // The company entity reuses strF4ID, so a candidate without a company id gets
                    // the same generated placeholder as Current.client.
                    SelsaRio.Entity.Basic.basic_company o2 = new SelsaRio.Entity.Basic.basic_company();
                    o2.id = strF4ID;
                    o2.name = drv["F4"].ToString();

                    c.company = o2;


                    // addedBy copies the owner's id and names, so it shows either the creator or
                    // the -99 "Administrator" fallback.
                    c.addedBy = new SelsaRio.Entity.Basic.basic_addedBy() { id = c.owner.id, chineseName = c.owner.chineseName, englishName = c.owner.englishName };
                    c.chineseName = drv["A0101"].ToString();
                    //标签
                    c.tags = GetTagsList(drv["A9901"].ToString());
                    c.todo_count = int.Parse(drv["ToDoCnt"].ToString());
                    c.mobile = drv["A0118"].ToString();
                    if (!Convert.IsDBNull(drv["A0116"]) && drv["A0116"] != null)
                    {
                        c.mobile1 = drv["A0116"].ToString();
                    }

                    // gender stays 0 unless A0102 is exactly "男" (male, 1) or "女" (female, 2); a
                    // value with extra spaces stays 0.
                    c.gender = 0;
                    if (drv["A0102"].ToString() == "男")
                    {
                        c.gender = 1;
                    }
                    else if (drv["A0102"].ToString() == "女")
                    {
                        c.gender = 2;
                    }

                    // Nationality is kept as the stored code and also converted to a display name
                    // by NationalityBMTOMC. The column is isnull'd, so both fields are set even
                    // when it is empty.
                    if (!Convert.IsDBNull(drv["Nationality"]) && drv["Nationality"] != null)
                    {
                        c.nationality = drv["Nationality"].ToString();
                        c.nationalityText = GlobalView.NationalityBMTOMC(drv["Nationality"].ToString());
                    }
                    c.school = drv["School"].ToString();
                    c.address = drv["Address"].ToString();

                    // A0117 is not isnull'd, so it is checked for NULL and for empty text. When
                    // present, the raw text goes to lastUpdateDate and the FormatA0117 result goes
                    // to lastUpdate; otherwise both keep their defaults.
                    if (!Convert.IsDBNull(drv["A0117"]) && drv["A0117"] != null && drv["A0117"].ToString() != "")
                    {
                        c.lastUpdateDate = drv["A0117"].ToString();
                        c.lastUpdate = FormatA0117(drv["A0117"].ToString());
                    }
                    // A01099 is isnull'd to 0, but a value with a decimal point makes int.Parse
                    // throw here, which ends the mapping.
                    c.annualSalary = int.Parse(drv["A01099"].ToString());
                    c.sourceFrom = drv["CVSource"].ToString();

                    #region 工作经历
                    List<SelsaRio.Entity.Basic.basic_experiences> experiences = new List<SelsaRio.Entity.Basic.basic_experiences>();
                    // Work history rows come current first (IsCur 1 before 0), then by YearB
                    // descending, and keep that order in the list.
                    strSQL = "select ID,isnull(IsCur,0) IsCur,ResumeID,isnull(YearB,'') YearB,YearE,Company,isnull(CompanyID,0) CompanyID,F4,F4BM,Industry,IndustryBM,A0204,isnull(A0204BM,'0') A0204BM,F1,F5,isnull(dept,'') dept,isnull(F6,'') F6,isnull(F7,'') F7,isnull(F8,'') F8,isnull(F9,'') F9,isnull(F10,'') F10,isnull(F11,'') F11,isnull(F12,'') F12,isnull(F13,'') F13,isnull(F14,'') F14,isnull(F15,'') F15  from ZPResumeWork where ResumeID=" + iID.ToString() + " order by isnull(IsCur,0) desc,isnull(YearB,'') desc";
                    DataView dvk = da.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
                    foreach (DataRowView drvk in dvk)
                    {
                        // Each work row has its own try, so a row whose CompanyID or ID fails to
                        // parse is skipped and the other rows are still added.
                        try
                        {
                            SelsaRio.Entity.Basic.basic_experiences exp = new SelsaRio.Entity.Basic.basic_experiences();

                            // end is set only when YearE is not NULL and either has a "-" after
                            // its first character or is at least 4 characters long. A shorter
                            // value without such a dash, like "19", leaves end unset.
                            if (!Convert.IsDBNull(drvk["YearE"]) && drvk["YearE"] != null)
                            {
                                if (drvk["YearE"].ToString().IndexOf("-") > 0)
                                {
                                    exp.end = drvk["YearE"].ToString();
                                }
                                else if (drvk["YearE"].ToString().Length >= 4)
                                {
                                    exp.end = drvk["YearE"].ToString();
                                }
                            }

                            exp.title = drvk["F1"].ToString();
                            exp.dept = drvk["dept"].ToString();
                            exp.start = drvk["YearB"].ToString();

                            // In this client, the city name holds the work row's F4 column and the
                            // display name holds Company. The id comes from CompanyID, which is 0
                            // when NULL.
                            exp.client = new SelsaRio.Entity.Basic.basic_client() { city = new SelsaRio.Entity.Basic.basic_city() { id = 0, name = drvk["F4"].ToString() }, industry = new SelsaRio.Entity.Basic.basic_industry() { id = 0, name = "" }, name2 = "", name1 = "", type = "generated", id = int.Parse(drvk["CompanyID"].ToString()), name = drvk["Company"].ToString() };
                            // IsCur is isnull'd to 0, so only a stored 1 marks the row as current.
                            if (drvk["IsCur"].ToString() == "1")
                            {
                                exp.is_current = true;
                            }
                            else
                            {
                                exp.is_current = false;
                            }
                            // candidate_id links the entry back to the résumé, while id is the
                            // work row's own ID.
                            exp.candidate_id = iID;
                            exp.id = int.Parse(drvk["ID"].ToString());
                            // The description is stripped of "&#160;", then "&#x20;" becomes a
                            // space, then any remaining "&#" and "</div>" are removed. The order
                            // matters: removing "&#" first would leave "160;" and "x20;" behind.
                            exp.description = drvk["F5"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                            // f6 to f15 are copied as text, and the query turns each NULL into ''.
                            exp.f6 = drvk["F6"].ToString();
                            exp.f7 = drvk["F7"].ToString();
                            exp.f8 = drvk["F8"].ToString();
                            exp.f9 = drvk["F9"].ToString();
                            exp.f10 = drvk["F10"].ToString();
                            exp.f11 = drvk["F11"].ToString();
                            exp.f12 = drvk["F12"].ToString();
                            exp.f13 = drvk["F13"].ToString();
                            exp.f14 = drvk["F14"].ToString();
                            exp.f15 = drvk["F15"].ToString();
                            experiences.Add(exp);
                        }
                        catch (Exception) { }
                    }
                    c.experiences = experiences;
                    // With no work rows, one fallback entry is built from the main row: title from
                    // A0206, and a client from F4, F4ID, A0112 and A0203 with looked-up codes,
                    // marked current with id 0. Unlike Current above, its client id is the raw
                    // F4ID, so it is 0 rather than the placeholder when the row has no company id.
                    if (experiences.Count == 0)
                    {
                        SelsaRio.Entity.Basic.basic_experiences exp = new SelsaRio.Entity.Basic.basic_experiences();

                        exp.title = drv["A0206"].ToString();
                        exp.client = new SelsaRio.Entity.Basic.basic_client() { city = new SelsaRio.Entity.Basic.basic_city() { id = GlobalView.GetGlobalCityBM(drv["A0112"].ToString()), name = drv["A0112"].ToString() }, industry = new SelsaRio.Entity.Basic.basic_industry() { id = GlobalView.GetGlobalIndustryIntBM(drv["A0203"].ToString()), name = drv["A0203"].ToString() }, name2 = "", name1 = "", type = "generated", id = int.Parse(drv["F4ID"].ToString()), name = drv["F4"].ToString() };

                        exp.is_current = true;
                        exp.candidate_id = iID;
                        exp.id = 0;
                        experiences.Add(exp);
                        c.experiences = experiences;
                    }
                    #endregion

                    #region 教育经历
                    // Education rows are read from ZPResumeEducation with the same column list,
                    // ordering and mapping as work history. An empty result leaves an empty list,
                    // with no fallback entry.
                    List<SelsaRio.Entity.Basic.basic_experiences> educationexperiences = new List<SelsaRio.Entity.Basic.basic_experiences>();
                    strSQL = "select ID,isnull(IsCur,0) IsCur,ResumeID,isnull(YearB,'') YearB,YearE,Company,isnull(CompanyID,0) CompanyID,F4,F4BM,Industry,IndustryBM,A0204,isnull(A0204BM,'0') A0204BM,F1,F5,isnull(dept,'') dept,isnull(F6,'') F6,isnull(F7,'') F7,isnull(F8,'') F8,isnull(F9,'') F9,isnull(F10,'') F10,isnull(F11,'') F11,isnull(F12,'') F12,isnull(F13,'') F13,isnull(F14,'') F14,isnull(F15,'') F15  from ZPResumeEducation where ResumeID=" + iID.ToString() + " order by isnull(IsCur,0) desc,isnull(YearB,'') desc";
                    DataView dvs = da.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
                    foreach (DataRowView drvs in dvs)
                    {
                        try
                        {
                            SelsaRio.Entity.Basic.basic_experiences exp = new SelsaRio.Entity.Basic.basic_experiences();

                            // The same end rule as for work rows: a non-NULL YearE is kept only if
                            // it has a dash after its first character or is at least 4 characters
                            // long.
                            if (!Convert.IsDBNull(drvs["YearE"]) && drvs["YearE"] != null)
                            {
                                if (drvs["YearE"].ToString().IndexOf("-") > 0)
                                {
                                    exp.end = drvs["YearE"].ToString();
                                }
                                else if (drvs["YearE"].ToString().Length >= 4)
                                {
                                    exp.end = drvs["YearE"].ToString();
                                }
                            }

                            exp.title = drvs["F1"].ToString();
                            exp.dept = drvs["dept"].ToString();
                            exp.start = drvs["YearB"].ToString();

                            // The same fields are reused for education: F1 becomes the title,
                            // Company the client name and F4 the city name.
                            exp.client = new SelsaRio.Entity.Basic.basic_client() { city = new SelsaRio.Entity.Basic.basic_city() { id = 0, name = drvs["F4"].ToString() }, industry = new SelsaRio.Entity.Basic.basic_industry() { id = 0, name = "" }, name2 = "", name1 = "", type = "generated", id = int.Parse(drvs["CompanyID"].ToString()), name = drvs["Company"].ToString() };
                            if (drvs["IsCur"].ToString() == "1")
                            {
                                exp.is_current = true;
                            }
                            else
                            {
                                exp.is_current = false;
                            }
                            exp.candidate_id = iID;
                            exp.id = int.Parse(drvs["ID"].ToString());
                            // The description gets the same entity and "</div>" cleanup as work
                            // descriptions, in the same order.
                            exp.description = drvs["F5"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                            exp.f6 = drvs["F6"].ToString();
                            exp.f7 = drvs["F7"].ToString();
                            exp.f8 = drvs["F8"].ToString();
                            exp.f9 = drvs["F9"].ToString();
                            exp.f10 = drvs["F10"].ToString();
                            exp.f11 = drvs["F11"].ToString();
                            exp.f12 = drvs["F12"].ToString();
                            exp.f13 = drvs["F13"].ToString();
                            exp.f14 = drvs["F14"].ToString();
                            exp.f15 = drvs["F15"].ToString();
                            educationexperiences.Add(exp);
                        }
                        catch (Exception) { }
                    }
                    c.educationexperiences = educationexperiences;
                    #endregion

                    // LastRemark is the isnull'd note text from zpresumeinfo, so it is '' when
                    // NULL.
                    c.lastNote = drv["LastRemark"].ToString();

                    // FolderID is isnull'd, so only the trim check filters out empty values. With
                    // a value, customFolder is TryInt applied to "1" prefixed to FolderID
                    // (FolderID "23" becomes "123"), and customFolderString is the folder name
                    // from GetResumeFolderMC. A failure in either is caught here without ending
                    // the outer mapping.
                    if (!Convert.IsDBNull(drv["FolderID"]) && drv["FolderID"] != null && drv["FolderID"].ToString().Trim() != "")
                    {
                        try
                        {
                            c.customFolder = ("1" + drv["FolderID"]).TryInt();
                            c.customFolderString = GetResumeFolderMC(drv["FolderID"].ToString().Trim());
                        }
                        catch (Exception) { }
                    }

                    // MPC is isnull'd to 0; only "1" sets mfc, and any other value leaves it at
                    // its default.
                    if (drv["MPC"].ToString() == "1")
                    {
                        c.mfc = true;
                    }
                    // A0110 and PX1 are not isnull'd, so they are guarded for NULL and then
                    // cleaned with the same replacement chain as experience descriptions.
                    if (!Convert.IsDBNull(drv["A0110"]) && drv["A0110"] != null)
                    {
                        c.A0110 = drv["A0110"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                    }
                    if (!Convert.IsDBNull(drv["PX1"]) && drv["PX1"] != null)
                    {
                        c.PX1 = drv["PX1"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                    }

                    // The raw industry and function code/name pairs are copied uncut, alongside
                    // the cut names held in c.industry and c.function.
                    if (!Convert.IsDBNull(drv["A02031"]) && drv["A02031"] != null)
                    {
                        c.industrybm = drv["A02031"].ToString();
                    }
                    if (!Convert.IsDBNull(drv["A0203"]) && drv["A0203"] != null)
                    {
                        c.industrymc = drv["A0203"].ToString();
                    }
                    if (!Convert.IsDBNull(drv["A0204BM"]) && drv["A0204BM"] != null)
                    {
                        c.functionbm = drv["A0204BM"].ToString();
                    }
                    if (!Convert.IsDBNull(drv["A0204"]) && drv["A0204"] != null)
                    {
                        c.functionmc = drv["A0204"].ToString();
                    }
                    // advantage, recommend, A0209 and CVQQ are isnull'd to '' in the query, so
                    // these fields are never DBNull text.
                    c.advantage = drv["advantage"].ToString();
                    c.recommend = drv["recommend"].ToString();
                    c.dept = drv["A0209"].ToString();
                    c.qq = drv["CVQQ"].ToString();
                    // Example: with AttentionedList "5;12;" and UserID 2, the search text ";5;12;"
                    // has no ";2;", so isattentioned stays 0; with UserID 12 it becomes 1.
                    c.isattentioned = 0;
                    // AttentionedList is read as a list of user ids, each ending in ";". The check
                    // looks for the whole id, bounded by ";" on both sides.
                    if ((";" + drv["AttentionedList"].ToString()).IndexOf(";" + UserID.ToString() + ";") >= 0)
                    {
                        c.isattentioned = 1;
                    }

                    c.subject = drv["subject"].ToString();
                    c.f3 = drv["A0104"].ToString();

                    // MoreF1 to MoreF15 are isnull'd, so each custom field is '' when NULL.
                    c.moref1 = drv["MoreF1"].ToString();
                    c.moref2 = drv["MoreF2"].ToString();
                    c.moref3 = drv["MoreF3"].ToString();
                    c.moref4 = drv["MoreF4"].ToString();
                    c.moref5 = drv["MoreF5"].ToString();
                    c.moref6 = drv["MoreF6"].ToString();
                    c.moref7 = drv["MoreF7"].ToString();
                    c.moref8 = drv["MoreF8"].ToString();
                    c.moref9 = drv["MoreF9"].ToString();
                    c.moref10 = drv["MoreF10"].ToString();
                    c.moref11 = drv["MoreF11"].ToString();
                    c.moref12 = drv["MoreF12"].ToString();
                    c.moref13 = drv["MoreF13"].ToString();
                    c.moref14 = drv["MoreF14"].ToString();
                    c.moref15 = drv["MoreF15"].ToString();
                }
                catch (Exception) { }
            }
            // Returned in every case, including when no row matches or the mapping stopped
            // part-way.
            return c;
        }

        /// <summary>
        /// 根据ID获取候选人
        /// </summary>
        /// <param name="iID"></param>
        /// <returns></returns>
        public static SelsaRio.Entity.Basic.basic_candidate GetBasicCandidateByIDForQuickSearch(int iID)
        {
            // Lighter loader for quick search. It reads nine columns and fills only id, title, the
            // current position, company, type, name, mobile and lastUpdate. The function and
            // industry names are left empty, and lastUpdate holds the raw A0117 text rather than a
            // FormatA0117 result.
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();

            string strSQL = "";
            SelsaRio.Entity.Basic.basic_candidate c = new SelsaRio.Entity.Basic.basic_candidate() { id = iID, type = "candidate" };

            strSQL = "select ID,A0101,A0206,F4,A0118,isnull(F4ID,0) F4ID,A0112,isnull(CVType,1) CVType,A0117 from zpresumeinfo where ID=" + iID.ToString();
            DataView dv = da.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
            foreach (DataRowView drv in dv)
            {
                // One try covers the row; a parse failure on ID or F4ID stops filling and returns
                // c as it stands.
                try
                {
                    c.id = int.Parse(drv["ID"].ToString());
                    c.title = drv["A0206"].ToString();

                    string strA0204 = "";

                    SelsaRio.Entity.Basic.basic_current Current = new SelsaRio.Entity.Basic.basic_current();
                    Current.function = new SelsaRio.Entity.Basic.basic_function() { id = "1", name = strA0204 };

                    Current.title = drv["A0206"].ToString();


                    // Same placeholder rule as the full loader: F4ID 0 becomes 33333333 plus ID,
                    // shared by the client and the company.
                    int strF4ID = int.Parse(drv["F4ID"].ToString());
                    if (strF4ID == 0)
                    {
                        strF4ID = 33333333 + int.Parse(drv["ID"].ToString());
                    }
                    string strA0203 = "";

                    Current.client = new SelsaRio.Entity.Basic.basic_client() { city = new SelsaRio.Entity.Basic.basic_city() { id = 1, name = drv["A0112"].ToString() }, name = drv["F4"].ToString(), industry = new SelsaRio.Entity.Basic.basic_industry() { id = 1, name = strA0203 }, type = "generated", id = strF4ID };
                    Current.is_current = true;
                    Current.candidate_id = int.Parse(drv["ID"].ToString());
                    Current.id = 1;
                    c.current = Current;

                    c.englishName = "";

                    // Only CVType 1 to 3 are mapped here, so codes 4, 5 and 6 keep "candidate",
                    // unlike in the full loader.
                    if (drv["CVType"].ToString() == "1")
                    {
                        c.type = "candidate";
                    }
                    else if (drv["CVType"].ToString() == "2")
                    {
                        c.type = "contact";
                    }
                    else if (drv["CVType"].ToString() == "3")
                    {
                        c.type = "coldcall";
                    }

                    SelsaRio.Entity.Basic.basic_company o2 = new SelsaRio.Entity.Basic.basic_company();
                    o2.id = strF4ID;
                    o2.name = drv["F4"].ToString();
                    c.company = o2;

                    c.chineseName = drv["A0101"].ToString();

                    c.mobile = drv["A0118"].ToString();

                    // A0117 is not isnull'd; a NULL gives DBNull's ToString(), which is an empty
                    // string.
                    c.lastUpdate = drv["A0117"].ToString();
                }
                catch (Exception) { }
            }
            return c;
        }

        /// <summary>
        /// 根据ID和姓名构造候选人
        /// </summary>
        /// <param name="iID"></param>
        /// <returns></returns>
        public static SelsaRio.Entity.Basic.basic_candidate GetBasicCandidateByIDForQuickSearchGetOneCVAllProjectPRNote(int iID, string strName)
        {
            // Builds a candidate from values the caller already has, with no database access: only
            // id, chineseName and type "candidate" are set.
            SelsaRio.Entity.Basic.basic_candidate c = new SelsaRio.Entity.Basic.basic_candidate() { id = iID, type = "candidate" };
            c.id = iID;
            c.chineseName = strName;
            return c;
        }

        /// <summary>
        /// 根据ID获取候选人
        /// </summary>
        /// <param name="iID"></param>
        /// <returns></returns>
        public static SelsaRio.Entity.Basic.basic_candidatemorefield GetBasicCandidateByIDForQuickSearchMoreField(int iID)
        {
            // Same as GetBasicCandidateByIDForQuickSearch, but it returns a
            // basic_candidatemorefield and also reads A0124 to fill education with the English
            // text from GetEducationEnglish.
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();

            string strSQL = "";
            SelsaRio.Entity.Basic.basic_candidatemorefield c = new SelsaRio.Entity.Basic.basic_candidatemorefield() { id = iID, type = "candidate" };

            strSQL = "select ID,A0101,A0206,F4,A0118,isnull(F4ID,0) F4ID,A0112,isnull(CVType,1) CVType,A0117,A0124 from zpresumeinfo where ID=" + iID.ToString();
            DataView dv = da.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
            foreach (DataRowView drv in dv)
            {
                try
                {
                    c.id = int.Parse(drv["ID"].ToString());
                    c.education = new { id = 1, name = drv["A0124"].ToString(), text = GlobalView.GetEducationEnglish(drv["A0124"].ToString()) };
                    c.title = drv["A0206"].ToString();

                    string strA0204 = "";

                    SelsaRio.Entity.Basic.basic_current Current = new SelsaRio.Entity.Basic.basic_current();
                    Current.function = new SelsaRio.Entity.Basic.basic_function() { id = "1", name = strA0204 };

                    Current.title = drv["A0206"].ToString();


                    // Same placeholder rule: F4ID 0 becomes 33333333 plus ID for both
                    // Current.client and company.
                    int strF4ID = int.Parse(drv["F4ID"].ToString());
                    if (strF4ID == 0)
                    {
                        strF4ID = 33333333 + int.Parse(drv["ID"].ToString());
                    }
                    string strA0203 = "";

                    Current.client = new SelsaRio.Entity.Basic.basic_client() { city = new SelsaRio.Entity.Basic.basic_city() { id = 1, name = drv["A0112"].ToString() }, name = drv["F4"].ToString(), industry = new SelsaRio.Entity.Basic.basic_industry() { id = 1, name = strA0203 }, type = "generated", id = strF4ID };
                    Current.is_current = true;
                    Current.candidate_id = int.Parse(drv["ID"].ToString());
                    Current.id = 1;
                    c.current = Current;

                    c.englishName = "";

                    // Only CVType 1 to 3 are mapped; other codes keep "candidate".
                    if (drv["CVType"].ToString() == "1")
                    {
                        c.type = "candidate";
                    }
                    else if (drv["CVType"].ToString() == "2")
                    {
                        c.type = "contact";
                    }
                    else if (drv["CVType"].ToString() == "3")
                    {
                        c.type = "coldcall";
                    }

                    SelsaRio.Entity.Basic.basic_company o2 = new SelsaRio.Entity.Basic.basic_company();
                    o2.id = strF4ID;
                    o2.name = drv["F4"].ToString();
                    c.company = o2;

                    c.chineseName = drv["A0101"].ToString();

                    c.mobile = drv["A0118"].ToString();

                    c.lastUpdate = drv["A0117"].ToString();
                }
                catch (Exception) { }
            }
            return c;
        }
        public static SelsaRio.Entity.Basic.basic_candidate GetBasicCandidateByIDForCustomerRY(int iID, System.Data.DataRowView drv)
        {
            // Maps a row the caller already holds, so no query runs. The row must carry the
            // columns read below (ID, A0206, A0204, F4ID, A0203, A0112, F4, CVType, A0122, email1,
            // CVStatus, RDate, A0101, A0117, A01099, LastRemark, A0103), and a missing or
            // unparsable one ends the mapping at that point. iID only seeds the initial id before
            // the row's ID replaces it.
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();

            string strSQL = "";
            SelsaRio.Entity.Basic.basic_candidate c = new SelsaRio.Entity.Basic.basic_candidate() { id = iID, type = "candidate" };

            {
                // One try covers the whole mapping, and c is returned with whatever was filled
                // before any exception.
                try
                {
                    c.id = int.Parse(drv["ID"].ToString());
                    c.title = drv["A0206"].ToString();

                    // Same cutting as the full loader: a function name over 11 characters keeps
                    // 10, and an industry name over 17 keeps 16.
                    string strA0204 = drv["A0204"].ToString().Trim();
                    if (strA0204.Length > 11)//职位不超过10个汉字
                    {
                        strA0204 = strA0204.Substring(0, 10);
                    }
                    SelsaRio.Entity.Basic.basic_current Current = new SelsaRio.Entity.Basic.basic_current();
                    Current.function = new SelsaRio.Entity.Basic.basic_function() { id = "1", name = strA0204 };

                    Current.title = drv["A0206"].ToString();


                    int strF4ID = int.Parse(drv["F4ID"].ToString());
                    if (strF4ID == 0)
                    {
                        strF4ID = 33333333 + int.Parse(drv["ID"].ToString());
                    }
                    string strA0203 = drv["A0203"].ToString();
                    if (strA0203.Length > 17)
                    {
                        strA0203 = strA0203.Substring(0, 16);
                    }
                    Current.client = new SelsaRio.Entity.Basic.basic_client() { city = new SelsaRio.Entity.Basic.basic_city() { id = 1, name = drv["A0112"].ToString() }, name = drv["F4"].ToString(), industry = new SelsaRio.Entity.Basic.basic_industry() { id = 1, name = strA0203 }, type = "generated", id = strF4ID };
                    Current.is_current = true;
                    Current.candidate_id = int.Parse(drv["ID"].ToString());
                    Current.id = 1;
                    c.current = Current;

                    // The location name is cut only when longer than 3 characters, and then to 2,
                    // so a 3-character name stays whole. Its id is fixed at 1 and no code lookup
                    // is made.
                    if (!Convert.IsDBNull(drv["A0112"]) && drv["A0112"] != null)
                    {
                        string strA0112 = drv["A0112"].ToString();
                        if (strA0112.Length > 3)
                        {
                            strA0112 = strA0112.Substring(0, 2);
                        }
                        c.location = new SelsaRio.Entity.Basic.basic_location() { id = 1, name = strA0112 };
                    }

                    c.englishName = "";

                    // Only CVType 1 to 3 are mapped here; other codes keep "candidate".
                    if (drv["CVType"].ToString() == "1")
                    {
                        c.type = "candidate";
                    }
                    else if (drv["CVType"].ToString() == "2")
                    {
                        c.type = "contact";
                    }
                    else if (drv["CVType"].ToString() == "3")
                    {
                        c.type = "coldcall";
                    }

                    c.email = drv["A0122"].ToString();
                    if (!Convert.IsDBNull(drv["email1"]) && drv["email1"] != null)
                    {
                        c.email1 = drv["email1"].ToString();
                    }

                    c.status = GetBasicStatus(drv["CVStatus"].ToString());
                    c.dateAdded = drv["RDate"].ToString();

                    SelsaRio.Entity.Basic.basic_company o2 = new SelsaRio.Entity.Basic.basic_company();
                    o2.id = strF4ID;
                    o2.name = drv["F4"].ToString();

                    c.company = o2;

                    c.addedBy = new SelsaRio.Entity.Basic.basic_addedBy() { id = c.owner.id, chineseName = c.owner.chineseName, englishName = c.owner.englishName };
                    c.chineseName = drv["A0101"].ToString();

                    if (!Convert.IsDBNull(drv["A0117"]) && drv["A0117"] != null && drv["A0117"].ToString() != "")
                    {
                        c.lastUpdate = drv["A0117"].ToString();
                        c.lastUpdate = FormatA0117(drv["A0117"].ToString());
                    }
                    // A01099 must parse as an integer; if the caller's row holds NULL here,
                    // ToString() gives an empty string and int.Parse throws, ending the mapping.
                    c.annualSalary = int.Parse(drv["A01099"].ToString());


                    c.lastNote = drv["LastRemark"].ToString();


                    // The birthday is cut to its first 4 characters when longer.
                    string strBirthday = drv["A0103"].ToString();
                    if (strBirthday.Length > 4)//出生日期，屏蔽掉时分，无法统计出年龄
                    {
                        strBirthday = strBirthday.Substring(0, 4);
                    }
                    c.dateOfBirth = strBirthday;

                    // When the cut value is exactly 4 characters and GetBirthdayShowStyleParam
                    // returns "1", a numeric value is replaced with the current year minus it,
                    // turning a birth year into an age in years. Any failure is caught locally and
                    // leaves the 4-character value.
                    if (c.dateOfBirth.Trim().Length == 4 && GlobalView.GetBirthdayShowStyleParam() == "1")
                    {
                        try
                        {
                            if (TWebShareData.IsNum(c.dateOfBirth.Trim()))
                            {
                                c.dateOfBirth = System.Convert.ToString(System.DateTime.Now.Year - int.Parse(c.dateOfBirth.Trim()));
                            }
                        }
                        catch (Exception) { }
                    }
                }
                catch (Exception) { }
            }
            // Returned even when mapping stopped part-way, so fields after the failing step keep
            // their defaults.
            return c;
        }
        #endregion
    }
}
