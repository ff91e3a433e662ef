/*
 * Builds one candidate record for a recruiting front end from the resume tables, by resume id and
 * the id of the user viewing it. The main resume row supplies most fields, then extra queries add
 * the viewer's saved folders, the work history and the education history. Owner names come from a
 * global staff view, and industry, function, city and education codes come from GlobalView
 * lookups. Short text fields are cut to fixed lengths and rich-text fields pass through one shared
 * entity-cleanup chain. Any failure while filling a row is caught and ignored, so the caller can
 * get a partly filled object.
 */
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using LsDataAccess;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Linq;
using System.Xml.Serialization;

namespace SelsaRio.Logic
{
    internal partial class GlobalCandidate
    {
        
        /// <summary>
        /// Returns a candidate whose id is iID and whose type is "candidate" even when no resume
        /// row matches, because those two values are set before any query runs. UserID does not
        /// select the resume; it only decides which folder entries are loaded and whether
        /// isattentioned is set.
        /// </summary>
        public static basic_candidatemorefieldjiaxun GetBasicCandidateByIDMoreFieldGalvalin(int iID, int UserID)
        {
            // One access object serves every query in this method: the main row, the folder
            // reader, the work query and the education query.
            LsDataAccess.TDataAccess d = new LsDataAccess.TDataAccess();
            string sql = "";
            // The initializer fills in the values that are returned when the main query finds
            // nothing or when the row fails before these fields are overwritten.
            SelsaRio.Entity.Basic.basic_candidatemorefieldjiaxun candidate = new SelsaRio.Entity.Basic.basic_candidatemorefieldjiaxun() { id = iID, type = "candidate" };

            // Most columns are wrapped in isnull with a default, so later ToString and int.Parse
            // calls see '' or a number instead of DBNull. Columns without isnull, such as A0110,
            // A0117, A0203, A0204 and PX1, can still be DBNull, and the code below checks those
            // before use.
            sql = "select isnull(share,1) share,isnull(a0104,'') a0104,isnull(AttentionedList,'') AttentionedList,isnull(CVQQ,'') CVQQ,isnull(WeiXin,'') WeiXin,isnull(A0209,'') A0209,isnull(advantage,'') advantage,isnull(recommend,'') recommend,A02031,PX1,isnull(A0116,'') A0116,isnull(email1,'') email1,isnull(FolderID,'') FolderID,isnull(CVSource,'') CVSource,A0110,isnull(A0202,'') A0202,isnull(A0202BMList,'') A0202BMList,F2,ID,A0101,isnull(A0103,'') A0103,A0112,A0124,isnull(A01099,0) A01099,isnull(CVStatus,'') CVStatus,A0203,A0204,isnull(A0204BM,'0') A0204BM,A0206,F4,isnull(WorkCount,0) WorkCount,A0118,A0122,isnull(CreUser,0) CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,isnull(RDate,'') RDate,A0102,isnull(CVType,1) CVType,isnull(Nationality,'') Nationality,isnull(School,'') School,isnull(Address,'') Address,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(emailcnt,0) emailcnt,isnull(MPC,0) MPC,isnull(ZPResumeInfo.LastRemark,'') LastRemark,isnull(MoreF1,'') MoreF1,isnull(MoreF2,'') MoreF2,isnull(MoreF3,'') MoreF3,isnull(MoreF4,'') MoreF4,isnull(MoreF5,'') MoreF5,isnull(MoreF6,'') MoreF6,isnull(MoreF7,'') MoreF7,isnull(MoreF8,'') MoreF8,isnull(MoreF9,'') MoreF9,isnull(MoreF10,'') MoreF10,isnull(MoreF11,'') MoreF11,isnull(MoreF12,'') MoreF12,isnull(MoreF13,'') MoreF13,isnull(MoreF14,'') MoreF14,isnull(MoreF15,'') MoreF15,isnull(MoreF16,0) MoreF16  from zpresumeinfo where ID=" + iID.ToString();
            DataView dv = d.ExecuteWithQuery(sql).Tables[0].DefaultView;
            // The filter is on ID, so each matching row fills the same candidate object. A later
            // row would overwrite earlier values and add to the folders list again.
            foreach (DataRowView dr in dv)
            {
                // If any step throws, for example int.Parse on a count that is not a whole number,
                // filling stops there. Fields set before the failure are kept and later ones keep
                // their defaults.
                try
                {
                    // Reads the folders in which this user has filed this resume. Several rows
                    // give several entries in candidate.folders.
                    sql = "select FolderID from ZPResumeInfo_SC where SCUser=" + UserID.ToString() + " and ResumeID=" + iID.ToString();
                    SqlDataReader sdr = d.ExecuteReader(sql);
                    while (sdr.Read())
                    {
                        candidate.folders.Add(sdr["FolderID"].ToString());
                    }
                    // The reader and the access object are closed here, before the work and
                    // education queries run on the same object.
                    sdr.Close();
                    d.Close();
                    candidate.experience_count = int.Parse(dr["WorkCount"].ToString());
                    candidate.note_count = int.Parse(dr["RemarkCount"].ToString());
                    candidate.shortlist_count = int.Parse(dr["ProCnt"].ToString());
                    DataView dva01 = GlobalView.GetGlobalA01();
                    SelsaRio.Entity.Basic.basic_owner owner = new SelsaRio.Entity.Basic.basic_owner();
                    owner.id = int.Parse(dr["CreUser"].ToString());
                    // Finds the creator in the global staff view by A0188. CreUser defaults to 0
                    // when it is null.
                    dva01.RowFilter = "A0188=" + dr["CreUser"].ToString();
                    if (dva01.Count > 0)
                    {
                        // The chinese and english owner names both come from A0101.
                        owner.chineseName = dva01[0]["A0101"].ToString();
                        owner.englishName = dva01[0]["A0101"].ToString();
                    }
                    else
                    {
                        // When no staff row matches, the owner becomes a fixed placeholder with id
                        // -99. addedBy copies it below, so it shows the same placeholder.
                        owner.id = -99;
                        owner.chineseName = "Administrator";
                        owner.englishName = "Administrator";
                    }

                    candidate.owner = owner;
                    candidate.attachment_count = int.Parse(dr["AnnexCount"].ToString());
                    string englishlevel = dr["F2"].ToString();
                    // An F2 value of 7 or more characters is cut to its first 5 characters, and a
                    // 6-character value is kept whole. The result is used as both the id and the
                    // english name of the level.
                    if (englishlevel.Length > 6)
                    {
                        englishlevel = englishlevel.Substring(0, 5);
                    }
                    candidate.english_level = new { id = englishlevel, chineseName = "", englishName = englishlevel, sort = 1 };
                    candidate.id = int.Parse(dr["ID"].ToString());
                    // The education id is always 1. The english name is looked up from the same
                    // A0124 text.
                    candidate.education = new { id = 1, chineseName = dr["A0124"].ToString(), englishName = GlobalView.GetEducationEnglish(dr["A0124"].ToString()) }; ;
                    candidate.title = dr["A0206"].ToString();
                    candidate.email_count = int.Parse(dr["EMailCnt"].ToString());
                    // A0204 is trimmed and, when longer than 11 characters, cut to its first 10.
                    // This cut value is the display name of the function in both current.function
                    // and candidate.function.
                    string a0204 = dr["A0204"].ToString().Trim();
                    if (a0204.Length > 11)
                    {
                        a0204 = a0204.Substring(0, 10);
                    }
                    SelsaRio.Entity.Basic.basic_current current = new SelsaRio.Entity.Basic.basic_current();
                    current.function = new SelsaRio.Entity.Basic.basic_function() { id = "1", name = a0204 };
                    current.title = dr["A0206"].ToString();
                    // The client and company id comes from F4ID. When that is 0, a synthetic id is
                    // made from the resume ID, so ID 42 gives 33333333 + 42 = 33333375.
                    int a0422 = int.Parse(dr["F4ID"].ToString());
                    if (a0422 == 0)
                    {
                        a0422 = 33333333 + int.Parse(dr["ID"].ToString());
                    }
                    string a0203 = dr["A0203"].ToString();
                    // An A0203 value longer than 17 characters is cut to its first 16 characters
                    // and used as the industry display name.
                    if (a0203.Length > 17)
                    {
                        a0203 = a0203.Substring(0, 16);
                    }
                    // The current client takes its city name from A0112, its company name from F4,
                    // and its industry from the cut A0203. Its type is marked "generated".
                    current.client = new SelsaRio.Entity.Basic.basic_client() { city = new SelsaRio.Entity.Basic.basic_city() { id = 1, name = dr["A0112"].ToString() }, name = dr["F4"].ToString(), industry = new SelsaRio.Entity.Basic.basic_industry() { id = 1, name = a0203 }, type = "generated", id = a0422 };
                    current.is_current = true;
                    current.candidate_id = int.Parse(dr["ID"].ToString());
                    current.id = 1;
                    candidate.current = current;
                    // The id lookups get the full, uncut A0204 and A0203 text, while the names
                    // show the cut versions. The location name from A0112 is not cut.
                    candidate.function = new Option() { id = GlobalView.GetGlobalFunctionIntBM(dr["A0204"].ToString()), name = a0204 };
                    candidate.industry = new Option() { id = GlobalView.GetGlobalIndustryIntBM(dr["A0203"].ToString()), name = a0203 };
                    candidate.location = new SelsaRio.Entity.Basic.basic_location() { id = GlobalView.GetGlobalCityBM(dr["A0112"].ToString()), name = dr["A0112"].ToString() };
                    // A0103 is cut to at most its first four characters before the branches below
                    // look at it.
                    string a01031 = dr["A0103"].ToString();
                    if (a01031.Length > 4)
                    {
                        a01031 = a01031.Substring(0, 4);
                    }
                    // A two-digit number is read as a count of years and subtracted from the
                    // current year. For "30" this gives the current year minus 30, followed by "-"
                    // once the "年" suffix is replaced.
                    if (a01031.Length == 2 && TWebShareData.IsNum(a01031))
                    {
                        a01031 = (Convert.ToString(System.DateTime.Now.Year - int.Parse(a01031))) + "年";
                        candidate.dateOfBirth = a01031.Replace("年", "-").Replace("月", "-").Replace("日", "");
                    }
                    else if (a01031.IndexOf("0101") > 0)
                    {
                        candidate.dateOfBirth = a01031;
                    }
                    else
                    {
                        // Any other value is used as it is. The chain below checks the patterns in
                        // order from 1 to 9 and replaces only the first one found, turning "-N-"
                        // into "-0N-".
                        candidate.dateOfBirth = a01031;
                        if (candidate.dateOfBirth.IndexOf("-1-") > 0)
                        {
                            candidate.dateOfBirth = candidate.dateOfBirth.Replace("-1-", "-01-");
                        }
                        else if (candidate.dateOfBirth.IndexOf("-2-") > 0)
                        {
                            candidate.dateOfBirth = candidate.dateOfBirth.Replace("-2-", "-02-");
                        }
                        else if (candidate.dateOfBirth.IndexOf("-3-") > 0)
                        {
                            candidate.dateOfBirth = candidate.dateOfBirth.Replace("-3-", "-03-");
                        }
                        else if (candidate.dateOfBirth.IndexOf("-4-") > 0)
                        {
                            candidate.dateOfBirth = candidate.dateOfBirth.Replace("-4-", "-04-");
                        }
                        else if (candidate.dateOfBirth.IndexOf("-5-") > 0)
                        {
                            candidate.dateOfBirth = candidate.dateOfBirth.Replace("-5-", "-05-");
                        }
                        else if (candidate.dateOfBirth.IndexOf("-6-") > 0)
                        {
                            candidate.dateOfBirth = candidate.dateOfBirth.Replace("-6-", "-06-");
                        }
                        else if (candidate.dateOfBirth.IndexOf("-7-") > 0)
                        {
                            candidate.dateOfBirth = candidate.dateOfBirth.Replace("-7-", "-07-");
                        }
                        else if (candidate.dateOfBirth.IndexOf("-8-") > 0)
                        {
                            candidate.dateOfBirth = candidate.dateOfBirth.Replace("-8-", "-08-");
                        }
                        else if (candidate.dateOfBirth.IndexOf("-9-") > 0)
                        {
                            candidate.dateOfBirth = candidate.dateOfBirth.Replace("-9-", "-09-");
                        }

                    }
                    // englishName is always blank here. The display name comes from A0101 into
                    // chineseName.
                    candidate.englishName = "";
                    // CVType defaults to 1 when null. A value outside 1 to 4 leaves type as
                    // "candidate" from the initializer.
                    if (dr["CVType"].ToString() == "1")
                    {
                        candidate.type = "candidate";
                    }
                    else if (dr["CVType"].ToString() == "2")
                    {
                        candidate.type = "contact";
                    }
                    else if (dr["CVType"].ToString() == "3")
                    {
                        candidate.type = "coldcall";
                    }
                    else if (dr["CVType"].ToString() == "4")
                    {
                        candidate.type = "self";
                    }
                    candidate.email = dr["A0122"].ToString();
                    if(!Convert.IsDBNull(dr["email1"]) && dr["email1"] != null)
                    {
                        candidate.email1 = dr["email1"].ToString();
                    }

                    // status is derived from the raw CVStatus text by GetBasicStatus, and is ''
                    // when the column was null.
                    candidate.status = GetBasicStatus(dr["CVStatus"].ToString());
                    candidate.dateAdded = dr["RDate"].ToString();
                    SelsaRio.Entity.Basic.basic_company re = new SelsaRio.Entity.Basic.basic_company();
                    // The company uses the same id as current.client, including the synthetic id
                    // when F4ID is 0.
                    re.id = a0422;
                    re.name = dr["F4"].ToString();
                    candidate.company = re;

                    candidate.addedBy = new SelsaRio.Entity.Basic.basic_addedBy() { id = candidate.owner.id, chineseName = candidate.owner.chineseName, englishName = candidate.owner.englishName };
                    candidate.chineseName = dr["A0101"].ToString();

                    // Tags are parsed from the raw A9901 text by GetTagsList.
                    candidate.tags = GetTagsList(dr["A9901"].ToString());
                    candidate.todo_count = int.Parse(dr["ToDoCnt"].ToString());
                    candidate.mobile = dr["A0118"].ToString();
                    if(!Convert.IsDBNull(dr["A0116"]) && dr["A0116"] != null)
                    {
                        candidate.mobile1= dr["A0116"].ToString();
                    }

                    // gender defaults to true and becomes false only when A0102 matches that exact
                    // value. Blank or other values stay true.
                    candidate.gender = true;
                    if (dr["A0102"].ToString() == "女")
                    {
                        candidate.gender = false;
                    }
                    if (!Convert.IsDBNull(dr["Nationality"]) && dr["Nationality"] != null)
                    {
                        candidate.nationality = dr["Nationality"].ToString();
                        candidate.nationalityText = GlobalView.NationalityBMTOMC(dr["Nationality"].ToString());
                    }
                    candidate.school = dr["School"].ToString();
                    candidate.address = dr["Address"].ToString();
                    // A0117 has no isnull default, so it is checked for DBNull and blank. When
                    // present, it is kept as raw text and also passed through FormatA0117.
                    if (!Convert.IsDBNull(dr["A0117"]) && dr["A0117"] != null && dr["A0117"].ToString() != "")
                    {
                        candidate.lastUpdateDate = dr["A0117"].ToString();
                        candidate.lastUpdate = FormatA0117(dr["A0117"].ToString());
                    }
                    // A01099 defaults to 0. A non-integer value such as "12.5" makes int.Parse
                    // throw and ends the row at the outer catch.
                    candidate.annualSalary = int.Parse(dr["A01099"].ToString());
                    candidate.sourceFrom = dr["CVSource"].ToString();
                    List<basic_experiences> exps = new List<basic_experiences>();
                    // Work rows are ordered with the current job first and then by YearB
                    // descending as text. Text order means "2019" sorts above "2008".
                    sql = "select ID,isnull(IsCur,0) IsCur,ResumeID,isnull(YearB,'') YearB,YearE,Company,isnull(CompanyID,0) CompanyID,F4,F4BM,Industry,IndustryBM,A0204,isnull(A0204BM,'0') A0204BM,F1,F5,isnull(dept,'') dept,isnull(F6,'') F6,isnull(F7,'') F7,isnull(F8,'') F8,isnull(F9,'') F9,isnull(F10,'') F10,isnull(F11,'') F11,isnull(F12,'') F12,isnull(F13,'') F13,isnull(F14,'') F14,isnull(F15,'') F15  from ZPResumeWork where ResumeID=" + iID.ToString() + " order by isnull(IsCur,0) desc,isnull(YearB,'') desc";
                    DataView drexp = d.ExecuteWithQuery(sql).Tables[0].DefaultView;
                    // Each work row has its own try, so a row that fails to parse is skipped while
                    // the others are still added.
                    foreach (DataRowView dre in drexp)
                    {
                        try
                        {
                            basic_experiences exp = new basic_experiences();
                            if (!Convert.IsDBNull(dre["YearE"]) && dre["YearE"] != null)
                            {
                                // The end date is set only when YearE has a dash after its first
                                // character or is at least 4 characters long. A value such as "99"
                                // leaves end unset.
                                if (dre["YearE"].ToString().IndexOf("-") > 0 || dre["YearE"].ToString().Length >= 4)
                                {
                                    exp.end = dre["YearE"].ToString();
                                }

                            }

                            exp.title = dre["F1"].ToString();
                            exp.dept = dre["dept"].ToString();

                            exp.start = dre["YearB"].ToString();
                            // The work-row client takes its city name from F4 and its id from
                            // CompanyID, which defaults to 0. The industry is left blank.
                            exp.client = new basic_client() { city = new basic_city() { id = 0, name = dre["F4"].ToString() }, industry = new basic_industry() { id = 0, name = "" }, name2 = "", name1 = "", type = "generated", id = int.Parse(dre["CompanyID"].ToString()), name = dre["Company"].ToString() };

                            if (dre["IsCur"].ToString() == "1")
                            {
                                exp.is_current = true;
                            }
                            else
                            {
                                exp.is_current = false;
                            }
                            exp.candidate_id = iID;
                            exp.id = int.Parse(dre["ID"].ToString());
                            // The same cleanup chain is used for every rich-text field: it removes
                            // non-breaking spaces, turns &#x20; into a space, strips any remaining
                            // "&#" prefixes and removes closing div tags. The order matters,
                            // because the "&#" removal would otherwise break the two entity
                            // replacements before it.
                            exp.description = dre["F5"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                            // The fields f6 to f15 are copied raw, without the entity cleanup used
                            // for the description.
                            exp.f6 = dre["F6"].ToString();
                            exp.f7 = dre["F7"].ToString();
                            exp.f8 = dre["F8"].ToString();
                            exp.f9 = dre["F9"].ToString();
                            exp.f10 = dre["F10"].ToString();
                            exp.f11 = dre["F11"].ToString();
                            exp.f12 = dre["F12"].ToString();
                            exp.f13 = dre["F13"].ToString();
                            exp.f14 = dre["F14"].ToString();
                            exp.f15 = dre["F15"].ToString();
                            exps.Add(exp);
                        }
                        catch (Exception se)
                        {

                        }
                    }
                    candidate.experiences = exps;
                    // When there is no work history, one current entry is built from the main row.
                    // Its client id is the raw F4ID and may be 0, unlike the synthetic a0422 used
                    // for current.client.
                    if (exps.Count == 0)
                    {
                        basic_experiences exp = new basic_experiences();
                        exp.title = dr["A0206"].ToString();
                        exp.client = new basic_client() { city = new basic_city() { id = GlobalView.GetGlobalCityBM(dr["A0112"].ToString()), name = dr["A0112"].ToString() }, industry = new basic_industry() { id = GlobalView.GetGlobalIndustryIntBM(dr["A0203"].ToString()), name = dr["A0203"].ToString() }, name2 = "", name1 = "", type = "generated", id = int.Parse(dr["F4ID"].ToString()), name = dr["F4"].ToString() };
                        exp.is_current = true;
                        exp.candidate_id = iID;
                        exp.id = 0;
                        exps.Add(exp);
                        candidate.experiences = exps;
                    }
                    // The folder name and number are set only for a non-blank FolderID. A failure
                    // in either call is ignored and leaves them unset.
                    if (!Convert.IsDBNull(dr["FolderID"]) && dr["FolderID"] != null && dr["FolderID"].ToString().Trim() != "")
                    {
                        try
                        {
                            // The text passed to TryInt is "1" followed by the folder id, so "05"
                            // becomes "105" and any leading zeros are kept inside the number.
                            candidate.customFolder = SelsaRio.Core.ObjectExtend.TryInt("1" + dr["FolderID"]);
                            candidate.customFolderString = GetResumeFolderMC(dr["FolderID"].ToString().Trim());
                        }
                        catch (Exception sw)
                        {

                        }
                    }
                    // mfc becomes true only when MPC is "1". It is otherwise left at the entity's
                    // default.
                    if (dr["MPC"].ToString() == "1")
                    {
                        candidate.mfc = true;
                    }
                    if (!Convert.IsDBNull(dr["PX1"]) && dr["PX1"] != null)
                    {
                        candidate.PX1 = dr["PX1"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                    }
                    if (!Convert.IsDBNull(dr["A02031"]) && dr["A02031"] != null)
                    {
                        // These code and name fields keep the full column text, unlike the cut
                        // names used for function and industry above.
                        candidate.industrybm = dr["A02031"].ToString();
                    }


                    if (!Convert.IsDBNull(dr["A0203"]) && dr["A0203"] != null)
                    {
                        candidate.industrymc = dr["A0203"].ToString();
                    }



                    if (!Convert.IsDBNull(dr["A0204BM"]) && dr["A0204BM"] != null)
                    {
                        candidate.functionbm = dr["A0204BM"].ToString();
                    }

                    if (!Convert.IsDBNull(dr["A0204"]) && dr["A0204"] != null)
                    {
                        candidate.functionmc = dr["A0204"].ToString();
                    }
                    
                    candidate.advantage = dr["advantage"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                    candidate.recommend = dr["recommend"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                    candidate.dept = dr["A0209"].ToString();
                    candidate.qq = dr["CVQQ"].ToString();
                    // isattentioned is reset to 0 first, so it is 1 only when the list test below
                    // matches.
                    candidate.isattentioned = 0;
                    // AttentionedList holds user ids followed by ";". This test matches a whole
                    // entry, so user 2 does not match an entry such as "12;".
                    if ((";" + dr["AttentionedList"].ToString()).IndexOf(";" + UserID.ToString()+";") >= 0)
                    {
                        candidate.isattentioned = 1;
                    }
                    candidate.f3 = dr["a0104"].ToString();
                    candidate.weixin = dr["WeiXin"].ToString();
                    candidate.lastNote = dr["LastRemark"].ToString();
                    // share defaults to 1 when null. Non-numeric text throws and ends the row.
                    candidate.ishare = int.Parse(dr["share"].ToString());
                    // The city fields are set only when both A0202 and A0202BMList are non-blank.
                    // A0202 fills citybm and the city name, and A0202BMList fills citymc.
                    if (!Convert.IsDBNull(dr["A0202"]) && dr["A0202"] != null && dr["A0202"].ToString().Trim() != "" && !Convert.IsDBNull(dr["A0202BMList"]) && dr["A0202BMList"] != null && dr["A0202BMList"].ToString().Trim() != "")
                    {
                        candidate.citybm = dr["A0202"].ToString();
                        candidate.citymc = dr["A0202BMList"].ToString();
                        candidate.city = new basic_city() { id = 0,name = dr["A0202"].ToString()};
                    }
                    List<basic_experiencesedu> eduexps = new List<basic_experiencesedu>();
                    // Education rows are ordered by YearB descending as text, with null YearB
                    // treated as blank and so sorted last.
                    sql = "select ResumeID,isnull(YearB,'') YearB,isnull(YearE,'') YearE,isnull(School,'') School,isnull(F1,'') F1,isnull(F2,'') F2,isnull(F2BM,'') F2BM,isnull(detail,'') detail,isnull(GeneralFlag,'0') GeneralFlag from ZPResumeEdu where ResumeID=" + iID.ToString() + " order by isnull(YearB,'') desc";
                    DataView dreexp = d.ExecuteWithQuery(sql).Tables[0].DefaultView;
                    // When there are no education rows, a single entry is built from the free text
                    // in A0110, if that column is not null.
                    if (dreexp.Count == 0)
                    {
                        if (!Convert.IsDBNull(dr["A0110"]) && dr["A0110"] != null)
                        {
                            basic_experiencesedu exp = new basic_experiencesedu();
                            exp.f8 = dr["A0110"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                            // Text over 480 characters is cut to its first 470. A 481-character
                            // value ends at 470, and a 480-character value is kept whole.
                            if (exp.f8.Length > 480)
                            {
                                exp.f8 = exp.f8.Substring(0, 470);
                            }
                            eduexps.Add(exp);
                        }

                    }
                    else
                    {
                        foreach (DataRowView dre in dreexp)
                        {
                            try
                            {
                                basic_experiencesedu exp = new basic_experiencesedu();
                                exp.start = dre["YearB"].ToString();
                                exp.end = dre["YearE"].ToString();
                                exp.company_name = dre["School"].ToString();
                                // Only a school name over 150 characters is trimmed, cut to 140
                                // and cleaned. Shorter names are kept exactly as stored.
                                if (exp.company_name.Trim().Length > 150)
                                {
                                    exp.company_name = exp.company_name.Trim().Substring(0, 140).Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                                }
                                exp.title = dre["F1"].ToString();
                                // f6 holds the F2BM code and f6mc the F2 text from the same row.
                                exp.f6 =  dre["F2BM"].ToString();
                                exp.f6mc = dre["F2"].ToString();
                                exp.f8 = dre["Detail"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                                if (exp.f8.Length > 480)
                                {
                                    exp.f8 = exp.f8.Substring(0, 470);
                                }
                                // GeneralFlag defaults to '0' in the query, so f7 is never empty.
                                exp.f7 = dre["GeneralFlag"].ToString();
                                // An entry is added only if it has a school name or detail text.
                                // Rows with only dates or a title are dropped.
                                if (exp.company_name.Trim() != "" || exp.f8.Trim()!="")
                                {
                                    eduexps.Add(exp);
                                }

                            }
                            catch (Exception se)
                            {

                            }
                        }
                    }
                    candidate.educationexperiences = eduexps;


                    // MoreF1 to MoreF15 are copied as text with '' for null. Only MoreF16 is
                    // parsed as a number.
                    candidate.moref1 = dr["MoreF1"].ToString();
                    candidate.moref2 = dr["MoreF2"].ToString();
                    candidate.moref3 = dr["MoreF3"].ToString();
                    candidate.moref4 = dr["MoreF4"].ToString();
                    candidate.moref5 = dr["MoreF5"].ToString();
                    candidate.moref6 = dr["MoreF6"].ToString();
                    candidate.moref7 = dr["MoreF7"].ToString();
                    candidate.moref8 = dr["MoreF8"].ToString();
                    candidate.moref9 = dr["MoreF9"].ToString();
                    candidate.moref10 = dr["MoreF10"].ToString();
                    candidate.moref11 = dr["MoreF11"].ToString();
                    candidate.moref12 = dr["MoreF12"].ToString();
                    candidate.moref13 = dr["MoreF13"].ToString();
                    candidate.moref14 = dr["MoreF14"].ToString();
                    candidate.moref15 = dr["MoreF15"].ToString();
                    // MoreF16 defaults to 0. It is the last field set, so a parse failure here
                    // loses nothing set earlier.
                    candidate.moref16 = int.Parse(dr["MoreF16"].ToString());
                }

                catch (Exception cex)
                {
                }

            }

            // The same object is returned on success, on a partial failure and when no row
            // matches.
            return candidate;
        }
    }
}
