/*
 * Loads one candidate row from zpresumeinfo and expands it into a detail object. It also adds the
 * calling user's folder links, the work and education history rows, and code and name lookups done
 * through GlobalView. A lighter method reads only the count columns and the type from the same
 * row. A third method recounts a candidate's remarks and writes the total back to zpresumeinfo.
 * Each method creates its own TDataAccess and runs its queries through it one after another; in
 * the detail method the folder reader is read to the end and closed before later queries reuse the
 * same access object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using SelsaRio.Core;
using SelsaRio.UI.Model;
using LsDataAccess;

namespace SelsaRio.Logic
{    
    /// <summary>
    /// 候选人视图
    /// </summary>
    partial class GlobalCandidate
    {
        /// <summary>
        /// 候选人完整信息
        /// </summary>
        public static basic_candidatemorefield GetBasicCandidateByIDMoreField(int iID, int UserID)
        {
            // One access object serves every query in this method: the main row, the folder
            // reader, and the work and education tables.
            TDataAccess myTdataAccess = new TDataAccess();
            string sql = "";
            // Presetting id and type means that when no row matches, or an exception stops the
            // filling early, the caller still gets an object carrying the requested ID and the
            // "candidate" type.
            basic_candidatemorefield b = new basic_candidatemorefield
            {
                id = iID,
                type = "candidate",
            };
            sql = "select isnull(A0104,'') A0104,isnull(AttentionedList,'') AttentionedList,isnull(CVQQ,'') CVQQ,isnull(A0209,'') A0209,isnull(advantage,'') advantage,isnull(recommend,'') recommend,A02031,PX1,isnull(A0116,'') A0116,isnull(email1,'') email1,isnull(FolderID,'') FolderID,isnull(CVSource,'') CVSource,A0110,A0202,F2,ID,A0101,isnull(A0103,'') A0103,A0112,A0124,isnull(A01099,0) A01099,isnull(CVStatus,'') CVStatus,A0203,A0204,isnull(A0204BM,'0') A0204BM,A0206,F4,isnull(WorkCount,0) WorkCount,A0118,A0122,isnull(CreUser,0) CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,isnull(RDate,'') RDate,A0102,isnull(CVType,1) CVType,isnull(Nationality,'') Nationality,isnull(School,'') School,isnull(Address,'') Address,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(emailcnt,0) emailcnt,isnull(MPC,0) MPC,isnull(ZPResumeInfo.LastRemark,'') LastRemark,isnull(MoreF1,'') MoreF1,isnull(MoreF2,'') MoreF2,isnull(MoreF3,'') MoreF3,isnull(MoreF4,'') MoreF4,isnull(MoreF5,'') MoreF5,isnull(MoreF6,'') MoreF6,isnull(MoreF7,'') MoreF7,isnull(MoreF8,'') MoreF8,isnull(MoreF9,'') MoreF9,isnull(MoreF10,'') MoreF10,isnull(MoreF11,'') MoreF11,isnull(MoreF12,'') MoreF12,isnull(MoreF13,'') MoreF13,isnull(MoreF14,'') MoreF14,isnull(MoreF15,'') MoreF15,isnull(MoreF16,0) MoreF16 from zpresumeinfo where ID=" + iID.ToString();
            // The loop body runs once per row matching the ID; with no row it is skipped, and b
            // keeps only its preset id and type.
            DataView dv = myTdataAccess.ExecuteWithQuery(sql).Tables[0].DefaultView;
            foreach (DataRowView aic in dv)
            {
                // An exception anywhere in this block, for example int.Parse meeting non-numeric
                // text, ends the filling for this row. Fields assigned before that point keep
                // their values and the object is still returned.
                try
                {
                    // Reads the folders this user has filed this resume into; each FolderID found
                    // is appended as text to b.folders, in reader order.
                    sql = "select FolderID from ZPResumeInfo_SC where SCUser=" + UserID.ToString() + " and ResumeID=" + iID.ToString();
                    SqlDataReader sdr = myTdataAccess.ExecuteReader(sql);
                    while (sdr.Read())
                    {
                        b.folders.Add(sdr["FolderID"].ToString());
                    }
                    // The reader and the connection are closed before the next ExecuteWithQuery
                    // call runs on the same myTdataAccess.
                    sdr.Close();
                    myTdataAccess.Close();
                    //候选人历史工作经历数
                    b.experience_count = int.Parse(aic["WorkCount"].ToString());
                    //备注数
                    b.note_count = int.Parse(aic["RemarkCount"].ToString());
                    //Shortlist数
                    b.shortlist_count = int.Parse(aic["ProCnt"].ToString());
                    //候选人创建人
                    DataView dact = GlobalView.GetGlobalA01();
                    // The owner is looked up by filtering the user view from
                    // GlobalView.GetGlobalA01 on A0188 equal to CreUser. Because CreUser is
                    // wrapped in isnull, a missing creator produces the filter "A0188=0" rather
                    // than an invalid expression.
                    basic_owner z = new basic_owner();
                    z.id = int.Parse(aic["CreUser"].ToString());
                    dact.RowFilter = "A0188=" + aic["CreUser"].ToString();

                    //如果有数据则为当前用户是直接创建该中文名否则就为默认名称
                    if (dact.Count > 0)
                    {
                        // Both the Chinese and the English owner names come from the same A0101
                        // column of the matching user row.
                        z.chineseName = dact[0]["A0101"].ToString();
                        z.englishName = dact[0]["A0101"].ToString();
                    }
                    else
                    {
                        // When no user row matches, the owner becomes a placeholder with id -99
                        // and the name Administrator; addedBy later copies these same values.
                        z.id = -99;
                        z.chineseName = "Administrator";
                        z.englishName = "Administrator";
                    }

                    b.owner = z;
                    //候选人为人附件总数
                    b.attachment_count = int.Parse(aic["AnnexCount"].ToString());
                    //英文水平
                    string strLanguage = aic["F2"].ToString();
                    // Values longer than six characters are cut to their first five, so "ABCDEFG"
                    // becomes "ABCDE", while a six-character value is kept whole.
                    if (strLanguage.Length > 6)
                        strLanguage = strLanguage.Substring(0, 5);

                    // The English level object repeats the trimmed F2 text as both id and bm,
                    // leaves mc empty and sets recode to 1.
                    b.english_level = new
                    {
                        id = strLanguage,
                        mc = "",
                        bm = strLanguage,
                        recode = 1
                    };
                    //候选人ID
                    b.id = int.Parse(aic["ID"].ToString());
                    //城市
                    if (!Convert.IsDBNull(aic["A0202"]) && aic["A0202"] != null && aic["A0202"].ToString().Trim() != "")
                    {
                        // The guard above skips NULL or blank A0202, leaving the city fields
                        // unset. Otherwise the text is split on single spaces and the first three
                        // parts fill city, city1 and city2 in order, each with a code from
                        // GetGlobalCityBM. For "A B C D" the fourth part D is ignored, and two
                        // spaces in a row yield an empty part that still takes a slot.
                        string[] strlist = aic["A0202"].ToString().Split(' ');
                        int i = 0;

                        for (i = 0; i < strlist.Length; i++)
                        {
                            if (i == 0)
                            {
                                b.city = new basic_city()
                                {
                                    id = GlobalView.GetGlobalCityBM(strlist[i]),
                                    name = strlist[i].ToString(),
                                };
                            }
                            else if (i == 1)
                            {
                                b.city1 = new basic_city()
                                {
                                    id = GlobalView.GetGlobalCityBM(strlist[i]),
                                    name = strlist[i].ToString(),
                                };
                            }
                            else if (i == 2)
                            {
                                b.city2 = new basic_city()
                                {
                                    id = GlobalView.GetGlobalCityBM(strlist[i]),
                                    name = strlist[i].ToString(),
                                };
                            }
                        }
                    }

                    // Education keeps the raw A0124 text as mc, maps it through
                    // GetEducationEnglish for bm, and uses the fixed id 1.
                    b.education = new
                    {
                        id = 1,
                        mc = aic["A0124"].ToString(),
                        bm = GlobalView.GetEducationEnglish(aic["A0124"].ToString()),
                    };

                    //职位
                    b.title = aic["A0206"].ToString();
                    //电子邮件数
                    b.email_count = int.Parse(aic["EMailCnt"].ToString());
                    //中文名
                    b.f3 = aic["A0104"].ToString();
                    //职能
                    string GNString = aic["A0204"].ToString().Trim();
                    // Function text longer than eleven characters is cut to its first ten; an
                    // eleven-character value is kept. The trimmed text is used for both
                    // newcurrent.function and b.function.
                    if (GNString.Length > 11)
                        GNString = GNString.Substring(0, 10);

                    // The current-position block is built from the resume row itself, not from
                    // ZPResumeWork. After it, b.function and b.industry get integer codes looked
                    // up from the full, untrimmed A0204 and A0203 text, but show the trimmed
                    // names.
                    basic_current newcurrent = new basic_current();
                    newcurrent.function = new basic_function()
                    {
                        id = "1",
                        name = GNString
                    };

                    newcurrent.title = aic["A0206"].ToString();
                    //公司
                    int iCompanyID = int.Parse(aic["F4ID"].ToString());
                    // An F4ID of 0 means the row has no linked company, so a generated id is made
                    // by adding the candidate ID: for ID 120 this gives 33333453. The same value
                    // goes into current.client.id and b.company.id, while the fallback experience
                    // further down uses the raw F4ID.
                    if (iCompanyID == 0)
                        //自定义公司，因此限定 公司ID 加上候选人ID
                        iCompanyID = 33333333 + int.Parse(aic["ID"].ToString());
                    //行业
                    string HYString = aic["A0203"].ToString();
                    // Industry text longer than seventeen characters is cut to its first sixteen;
                    // a seventeen-character value stays whole.
                    if (HYString.Length > 17)
                        HYString = HYString.Substring(0, 16);

                    // The client's city takes its name from A0112 with the fixed id 1, and the
                    // industry uses the trimmed text with the fixed id 1. This differs from
                    // b.location, which gets a looked-up city code.
                    newcurrent.client = new basic_client()
                    {
                        city = new basic_city()
                        {
                            id = 1,
                            name = aic["A0112"].ToString(),
                        },
                        name = aic["F4"].ToString(),
                        industry = new basic_industry()
                        {
                            id = 1,
                            name = HYString,
                        },
                        type = "generated",
                        id = iCompanyID,
                    };

                    // The current position always gets id 1 and is marked current, whatever the
                    // work history holds.
                    newcurrent.is_current = true;
                    newcurrent.candidate_id = int.Parse(aic["ID"].ToString());
                    newcurrent.id = 1;
                    b.current = newcurrent;

                    //候选人职能
                    b.function = new Option()
                    {
                        id = GlobalView.GetGlobalFunctionIntBM(aic["A0204"].ToString()),
                        name = GNString,
                    };

                    //候选人行业
                    b.industry = new Option()
                    {
                        id = GlobalView.GetGlobalIndustryIntBM(aic["A0203"].ToString()),
                        name = HYString,
                    };

                    //候选人所在地
                    b.location = new basic_location()
                    {
                        id = GlobalView.GetGlobalCityBM(aic["A0112"].ToString()),
                        name = aic["A0112"].ToString(),
                    };

                    //候选人出生日期
                    string strA0103 = aic["A0103"].ToString();
                    // Only the first four characters of A0103 are examined from here on.
                    if (strA0103.Length > 4)
                        strA0103 = strA0103.Substring(0, 4);

                    // A two-character number is taken as an age and turned into a year by
                    // subtracting it from the current year. For example, "30" gives the current
                    // year minus 30 followed by 年. The Replace chain then turns 年 into a hyphen,
                    // so the result is that year followed by "-".
                    if (strA0103.Length == 2 && TWebShareData.IsNum(strA0103))
                    {
                        strA0103 = Convert.ToString(DateTime.Now.Year - int.Parse(strA0103)) + "年";

                        b.dateOfBirth = strA0103.Replace("年", "-").Replace("月", "-").Replace("日", "");
                     }
                    else if (strA0103.IndexOf("0101") > 0)
                    {
                        b.dateOfBirth = strA0103;
                    }
                    else
                    {
                        // Any other value is kept, and only the first month pattern found, checked
                        // from "-1-" up to "-9-", is padded to two digits. Because the value holds
                        // at most four characters here, a pattern can only sit at index 1, as in
                        // "9-1-".
                        b.dateOfBirth = strA0103;

                        if (b.dateOfBirth.IndexOf("-1-") > 0)
                            b.dateOfBirth = b.dateOfBirth.Replace("-1-", "-01-");
                        else if (b.dateOfBirth.IndexOf("-2-") > 0)
                            b.dateOfBirth = b.dateOfBirth.Replace("-2-", "-02-");
                        else if (b.dateOfBirth.IndexOf("-3-") > 0)
                            b.dateOfBirth = b.dateOfBirth.Replace("-3-", "-03-");
                        else if (b.dateOfBirth.IndexOf("-4-") > 0)
                            b.dateOfBirth = b.dateOfBirth.Replace("-4-", "-04-");
                        else if (b.dateOfBirth.IndexOf("-5-") > 0)
                            b.dateOfBirth = b.dateOfBirth.Replace("-5-", "-05-");
                        else if (b.dateOfBirth.IndexOf("-6-") > 0)
                            b.dateOfBirth = b.dateOfBirth.Replace("-6-", "-06-");
                        else if (b.dateOfBirth.IndexOf("-7-") > 0)
                            b.dateOfBirth = b.dateOfBirth.Replace("-7-", "-07-");
                        else if (b.dateOfBirth.IndexOf("-8-") > 0)
                            b.dateOfBirth = b.dateOfBirth.Replace("-8-", "-08-");
                        else if (b.dateOfBirth.IndexOf("-9-") > 0)
                            b.dateOfBirth = b.dateOfBirth.Replace("-9-", "-09-");
                            
                    }

                    // The English name is blanked on every row read.
                    b.englishName = "";

                    // CVType codes 1 to 4 map to candidate, contact, coldcall and self. Any other
                    // code leaves the preset "candidate", and a NULL CVType arrives as 1 through
                    // isnull.
                    if (aic["CVType"].ToString() == "1")
                        b.type = "candidate";
                    else if (aic["CVType"].ToString() == "2")
                        b.type = "contact";
                    else if (aic["CVType"].ToString() == "3")
                        b.type = "coldcall";
                    else if (aic["CVType"].ToString() == "4")
                        b.type = "self";


                    b.email = aic["A0122"].ToString();

                    //第二电子邮件
                    if (!Convert.IsDBNull(aic["email1"]) && aic["email1"] != null)
                    {
                        // email1 is wrapped in isnull in the query, so this branch runs for every
                        // row and yields an empty string when there is no second address.
                        b.email1 = aic["email1"].ToString();
                    }
                    // Status is derived from the CVStatus text, which isnull turns into an empty
                    // string when NULL.
                    b.status = GetBasicStatus(aic["CVStatus"].ToString());

                    b.dateAdded = aic["RDate"].ToString();

                    // The company object reuses iCompanyID, so it carries the generated id when
                    // F4ID is 0.
                    basic_company bc = new basic_company();
                    bc.id = iCompanyID;
                    bc.name = aic["F4"].ToString();
                    b.company = bc;

                    // addedBy copies the owner's id and names, including the -99 Administrator
                    // placeholder when no creating user was found.
                    b.addedBy = new basic_addedBy
                    {
                        id = b.owner.id,
                        chineseName = b.owner.chineseName,
                        englishName = b.owner.englishName,
                    };

                    b.chineseName = aic["A0101"].ToString();
                    //标签
                    b.tags = GetTagsList(aic["A9901"].ToString());
                    //待办数
                    b.todo_count = int.Parse(aic["ToDoCnt"].ToString());
                    //手机号码
                    b.mobile = aic["A0118"].ToString();

                    //第二手机号码
                    if (!Convert.IsDBNull(aic["A0116"]) && aic["A0116"] != null)
                    {
                        // A0116 is wrapped in isnull, so mobile1 is set on every row, as an empty
                        // string when no second number exists.
                        b.mobile1 = aic["A0116"].ToString();
                    }
                    b.gender = 0;
                    // Gender stays 0 unless A0102 is exactly 男 (giving 1) or 女 (giving 2);
                    // surrounding spaces or other text keep it at 0.
                    if (aic["A0102"].ToString() == "男")
                        b.gender = 1;
                    else if (aic["A0102"].ToString() == "女")
                        b.gender = 2;
                    //国籍
                    if (!Convert.IsDBNull(aic["Nationality"]) && aic["Nationality"] != null)
                    {
                        // Nationality keeps the stored code, and NationalityBMTOMC turns that code
                        // into its display text.
                        b.nationality = aic["Nationality"].ToString();
                        b.nationalityText = GlobalView.NationalityBMTOMC(aic["Nationality"].ToString());                      
                    }
                    //学校
                    b.school = aic["School"].ToString();

                    //地址
                    b.address = aic["Address"].ToString();

                    //最后更新时间
                    if (!Convert.IsDBNull(aic["A0117"]) && aic["A0117"] != null && aic["A0117"].ToString() != "")
                    {
                        // The raw A0117 text goes into lastUpdateDate, and FormatA0117 produces
                        // the display form in lastUpdate; both stay unset when A0117 is NULL or
                        // empty.
                        b.lastUpdateDate = aic["A0117"].ToString();

                        b.lastUpdate = FormatA0117(aic["A0117"].ToString());
                    }

                    // A01099 arrives as 0 when NULL. A stored value that is not a whole number
                    // makes int.Parse throw, which skips every field assigned after this line.
                    b.annualSalary = int.Parse(aic["A01099"].ToString());


                    //*要注意来源id(F2)与来源Text(CVSource=F4)与接口的对应
                    b.sourceFrom = aic["CVSource"].ToString();

                    //候选人工作经验
                    List<basic_experiences> ar = new List<basic_experiences>();
                    // Work rows are sorted by their start text in descending order. NULL starts
                    // become empty strings and sort last, and the comparison is textual rather
                    // than by date.
                    sql = "select ID,isnull(IsCur,0) IsCur,ResumeID,isnull(YearB,'') YearB,YearE,Company,isnull(CompanyID,0) CompanyID,F4,F4BM,Industry,IndustryBM,A0204,isnull(A0204BM,'0') A0204BM,F1,F5,isnull(dept,'') dept,isnull(F6,'') F6,isnull(F7,'') F7,isnull(F8,'') F8,isnull(F9,'') F9,isnull(F10,'') F10,isnull(F11,'') F11,isnull(F12,'') F12,isnull(F13,'') F13,isnull(F14,'') F14,isnull(F15,'') F15  from ZPResumeWork where ResumeID=" + iID.ToString() + " order by isnull(YearB,'') desc";
 

                    DataView dacr = myTdataAccess.ExecuteWithQuery(sql).Tables[0].DefaultView;
                    foreach (DataRowView aicr in dacr)
                    {
                        // Each work row has its own try, so a row that throws, for example on a
                        // non-numeric ID, is left out while the other rows are still added.
                        try
                        {
                             basic_experiences eachar = new basic_experiences();

                             // An end value is kept only when it holds a hyphen after its first
                             // character or is at least four characters long. For example, "2020"
                             // and "3-2020" are kept, while a two-character value leaves end
                             // unset.
                             if (!Convert.IsDBNull(aicr["YearE"]) && aicr["YearE"] != null)
                             {
                                 //IFNULL(YearE,''）YearE 避免为null 数据
                                 if (aicr["YearE"].ToString().IndexOf("-") > 0 || aicr["YearE"].ToString().Length >= 4)
                                 {
                                     eachar.end = aicr["YearE"].ToString();
                                 }
                             }
                             
                             eachar.title = aicr["F1"].ToString();

                             eachar.dept = aicr["dept"].ToString();
                             
                             eachar.start =  aicr["YearB"].ToString();

                             // The client of a work row takes its city name from F4, an empty
                             // industry with id 0, and CompanyID as its id, which isnull makes 0
                             // when no company is linked.
                             eachar.client = new basic_client()
                                  {
                                      city = new basic_city()
                                      {
                                          id = 0,
                                          name = aicr["F4"].ToString(),
                                      },
                                      industry = new basic_industry()
                                      {
                                          id = 0,
                                          name = "",
                                      },
                                      name2 = "",
                                      name1 = "",
                                      type = "generated",
                                      id = Convert.ToInt32(aicr["CompanyID"].ToString()),
                                      name = aicr["Company"].ToString(),
                                  };

                             // Only the text "1" marks a row as current; IsCur is wrapped in
                             // isnull, so a NULL value reads as 0 and gives false.
                             if (aicr["IsCur"].ToString() == "1")
                             {
                                 eachar.is_current = true;
                             }
                             else
                             {
                                 eachar.is_current = false;
                             }
                             eachar.candidate_id = iID;
                             eachar.id = int.Parse(aicr["ID"].ToString());
                             // The order of these replacements matters. "&#x20;" must become a
                             // space before the generic "&#" is stripped, or the text would be
                             // left holding "x20;". "&#160;" is dropped entirely rather than
                             // turned into a space.
                             eachar.description = aicr["F5"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");

                             #region 填写更多字段。更多字段 用 f** 表示

                             // The extra columns F6 to F15 are copied as raw text, with none of
                             // the entity cleanup applied to the description.
                             eachar.f6 = aicr["F6"].ToString();
                             eachar.f7 = aicr["F7"].ToString();
                             eachar.f8 = aicr["F8"].ToString();
                             eachar.f9 = aicr["F9"].ToString();
                             eachar.f10 = aicr["F10"].ToString();

                             eachar.f11 = aicr["F11"].ToString();
                             eachar.f12 = aicr["F12"].ToString();
                             eachar.f13 = aicr["F13"].ToString();
                             eachar.f14 = aicr["F14"].ToString();
                             eachar.f15 = aicr["F15"].ToString();

                             #endregion

                             ar.Add(eachar);
                        }
                        catch (Exception ex)
                        {

                        }
                    }
 
                    // The list is assigned before the fallback check, so an entry added to ar
                    // afterwards also shows up in b.experiences, since both names refer to the
                    // same list.
                    b.experiences = ar;
                    //如果工作经验为空，则创建一个与当前公司匹配的工作经历作为第一工作经验

                    if (ar.Count == 0)
                    {
                        // When the candidate has no work rows, a single entry is built from the
                        // resume row. It has id 0, is marked current, uses the untrimmed A0203
                        // industry name with a looked-up code, and uses the raw F4ID as client id,
                        // so the generated company id is not used here.
                        basic_experiences aict = new basic_experiences();

                        aict.title = aic["A0206"].ToString();
                        aict.client = new basic_client()
                                  {
                                      city = new basic_city()
                                      {
                                          id = GlobalView.GetGlobalCityBM(aic["A0112"].ToString()),
                                          name = aic["A0112"].ToString(),
                                      },
                                      industry = new basic_industry()
                                      {
                                          id = GlobalView.GetGlobalIndustryIntBM(aic["A0203"].ToString()),
                                          name = aic["A0203"].ToString(),
                                      },
                                      name2 = "",
                                      name1 = "",
                                      type = "generated",
                                      id = int.Parse(aic["F4ID"].ToString()),
                                      name = aic["F4"].ToString(),
                                  };

                        aict.is_current = true;
                        aict.candidate_id = iID;
                        aict.id = 0;

                        ar.Add(aict);

                        //确保工作经历正常显示
                        b.experiences = ar;
                    }

                    //候选人教育经验
                    List<basic_experiences> bmp = new List<basic_experiences>();

                    // Education rows come from ZPResumeEducation with the same column list and
                    // ordering as the work query, so both histories are mapped into
                    // basic_experiences the same way.
                    sql = "select ID,isnull(IsCur,0) IsCur,ResumeID,isnull(YearB,'') YearB,YearE,Company,isnull(CompanyID,0) CompanyID,F4,F4BM,Industry,IndustryBM,A0204,isnull(A0204BM,'0') A0204BM,F1,F5,isnull(dept,'') dept,isnull(F6,'') F6,isnull(F7,'') F7,isnull(F8,'') F8,isnull(F9,'') F9,isnull(F10,'') F10,isnull(F11,'') F11,isnull(F12,'') F12,isnull(F13,'') F13,isnull(F14,'') F14,isnull(F15,'') F15  from ZPResumeEducation where ResumeID=" + iID.ToString() + " order by isnull(YearB,'') desc";


                    DataView dace = myTdataAccess.ExecuteWithQuery(sql).Tables[0].DefaultView;
                    // Education mirrors the work loop, skipping any row that throws, but an empty
                    // result gets no fallback entry, so educationexperiences can be an empty list.
                    foreach (DataRowView educat in dace)
                    {
                        try
                        {
                            basic_experiences eacheducat = new basic_experiences();

                            if (!Convert.IsDBNull(educat["YearE"]) && educat["YearE"] != null)
                            {
                                //IFNULL(YearE,''）YearE 避免为null 数据
                                if (educat["YearE"].ToString().IndexOf("-") > 0 || educat["YearE"].ToString().Length >= 4)
                                {
                                    eacheducat.end = educat["YearE"].ToString();
                                }
                            }

                            eacheducat.title = educat["F1"].ToString();

                            eacheducat.dept = educat["dept"].ToString();

                            eacheducat.start = educat["YearB"].ToString();

                            eacheducat.client = new basic_client()
                                  {
                                      city = new basic_city()
                                      {
                                          id = 0,
                                          name = educat["F4"].ToString(),
                                      },
                                      industry = new basic_industry()
                                      {
                                          id = 0,
                                          name = "",
                                      },
                                      name2 = "",
                                      name1 = "",
                                      type = "generated",
                                      id = Convert.ToInt32(educat["CompanyID"].ToString()),
                                      name = educat["Company"].ToString(),
                                  };

                            if (educat["IsCur"].ToString() == "1")
                            {
                                eacheducat.is_current = true;
                            }
                            else
                            {
                                eacheducat.is_current = false;
                            }
                            eacheducat.candidate_id = iID;
                            eacheducat.id = int.Parse(educat["ID"].ToString());
                            eacheducat.description = educat["F5"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                            #region 填写更多字段。更多字段 用 f** 表示

                            eacheducat.f6 = educat["F6"].ToString();
                            eacheducat.f7 = educat["F7"].ToString();
                            eacheducat.f8 = educat["F8"].ToString();
                            eacheducat.f9 = educat["F9"].ToString();
                            eacheducat.f10 = educat["F10"].ToString();

                            eacheducat.f11 = educat["F11"].ToString();
                            eacheducat.f12 = educat["F12"].ToString();
                            eacheducat.f13 = educat["F13"].ToString();
                            eacheducat.f14 = educat["F14"].ToString();
                            eacheducat.f15 = educat["F15"].ToString();

                            #endregion

                            bmp.Add(eacheducat);
                        }
                        catch (Exception ex)
                        {

                        }
                    }
                      
                    
                    b.educationexperiences = bmp;
                    //备注
                    b.lastNote = aic["LastRemark"].ToString();

                    //文件夹
                    if (!Convert.IsDBNull(aic["FolderID"]) && aic["FolderID"] != null && aic["FolderID"].ToString().Trim() != "")
                    {
                        // FolderID is wrapped in isnull, so the blank check above is what skips
                        // candidates with no folder. Inside, a failure in either call leaves
                        // customFolder and customFolderString at whatever they held.
                        try
                        {
                            // The text "1" is prefixed to the folder ID before TryInt, so "5" is
                            // passed as "15" and "05" as "105", which keeps a leading zero from
                            // being lost.
                            b.customFolder = ObjectExtend.TryInt("1" + aic["FolderID"]);

                            b.customFolderString = GetResumeFolderMC(aic["FolderID"].ToString().Trim());
                        }
                        catch (Exception ex)
                        {

                        }
                    }
                    // mfc is set only when MPC is "1"; any other value, including the isnull
                    // default 0, leaves it at its default.
                    if (aic["MPC"].ToString() == "1")
                        b.mfc = true;

                    #region 填写更多字段。更多字段 用 A** 表示
                    // The remaining fields copy raw codes and names, apply the description cleanup
                    // to A0110, PX1, advantage and recommend, and set isattentioned from
                    // AttentionedList. That list is matched as ";id;" after a leading ";" is
                    // added, so for "12;7;" user 7 matches, user 2 does not, and a last id with no
                    // trailing ";" never matches.
                    if (!Convert.IsDBNull(aic["A0110"]) && aic["A0110"] != null)
                    {
                        //跳级学习情况
                        b.A0110 = aic["A0110"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                    }
                    //部门
                    if (!Convert.IsDBNull(aic["PX1"]) && aic["PX1"] != null)
                    {
                        b.PX1 = aic["PX1"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                    }
                    //行业BM
                    if (!Convert.IsDBNull(aic["A02031"]) && aic["A02031"] != null)
                    {
                        // The industry code and name are copied in full here, unlike the trimmed
                        // industry name used in the current-position block.
                        b.industrybm = aic["A02031"].ToString();
                    }
                    //行业行业MC
                    if (!Convert.IsDBNull(aic["A0203"]) && aic["A0203"] != null)
                    {
                        b.industrymc = aic["A0203"].ToString();
                    }
                    //职能的职位BM
                    if (!Convert.IsDBNull(aic["A0204BM"]) && aic["A0204BM"] != null)
                    {
                        // A0204BM arrives as "0" when NULL because of isnull, while A0204 can be
                        // DBNull and is then skipped by the check below.
                        b.functionbm = aic["A0204BM"].ToString();
                    }
                    //职能的职位MC
                    if (!Convert.IsDBNull(aic["A0204"]) && aic["A0204"] != null)
                    {
                        b.functionmc = aic["A0204"].ToString();
                    }
                    //优点
                    b.advantage = aic["advantage"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                    //推荐
                    b.recommend = aic["recommend"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                    //部门
                    b.dept = aic["A0209"].ToString();
                    //QQ
                    b.qq = aic["CVQQ"].ToString();
                    //关注状态 0 未关注；1 关注
                    b.isattentioned = 0;
                    //如果已经存在自己的id，则表示自己关注
                    if ((";" + aic["AttentionedList"].ToString()).IndexOf(";" + UserID.ToString() + ";") >= 0)
                        b.isattentioned = 1;
                    // MoreF1 to MoreF15 are wrapped in isnull in the query, so each one is copied
                    // as text and is empty rather than DBNull.
                    b.moref1 = aic["MoreF1"].ToString();
                    b.moref2 = aic["MoreF2"].ToString();
                    b.moref3 = aic["MoreF3"].ToString();
                    b.moref4 = aic["MoreF4"].ToString();
                    b.moref5 = aic["MoreF5"].ToString();
                    b.moref6 = aic["MoreF6"].ToString();
                    b.moref7 = aic["MoreF7"].ToString();
                    b.moref8 = aic["MoreF8"].ToString();
                    b.moref9 = aic["MoreF9"].ToString();
                    b.moref10 = aic["MoreF10"].ToString();
                    b.moref11 = aic["MoreF11"].ToString();
                    b.moref12 = aic["MoreF12"].ToString();
                    b.moref13 = aic["MoreF13"].ToString();
                    b.moref14 = aic["MoreF14"].ToString();
                    b.moref15 = aic["MoreF15"].ToString();
                    // MoreF16 is parsed as an integer and arrives as 0 when NULL. If the stored
                    // value is not a whole number, int.Parse throws inside the outer try and
                    // moref16 keeps its previous value.
                    b.moref16 = int.Parse(aic["MoreF16"].ToString()); //16 是个序列号
                    #endregion

                }
                catch (Exception ex)
                {

                }
            }
            // The object is returned whether the row was fully read, partly read or not found.
            return b;
        }

        /// <summary>
        /// Reads only the ID, name, type and count columns of one resume row into a
        /// basic_candidate. Like the detail method, it presets the id and "candidate" type, so the
        /// caller gets an object even when no row matches or parsing stops early.
        /// </summary>
        public static basic_candidate GetBasicCandidateCntByIDForApp(int iID)
        {
            TDataAccess myTdataAccess = new TDataAccess();
            string sql = "";
            basic_candidate b = new basic_candidate
            {
                id = iID,
                type = "candidate",
            };
            // The counts are wrapped in isnull so each int.Parse below sees at least "0"; A0101 is
            // not wrapped and can come back as DBNull.
            sql = "select ID,A0101,isnull(WorkCount,0) WorkCount,isnull(AnnexCount,0) AnnexCount,isnull(RemarkCount,0) RemarkCount,isnull(CVType,1) CVType,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(emailcnt,0) emailcnt from zpresumeinfo where ID=" + iID.ToString();
            DataView dv = myTdataAccess.ExecuteWithQuery(sql).Tables[0].DefaultView;
            foreach (DataRowView aic in dv)
            {
                try
                {
                    //候选人历史工作经历数
                    b.experience_count = int.Parse(aic["WorkCount"].ToString());
                    //备注数
                    b.note_count = int.Parse(aic["RemarkCount"].ToString());
                    //Shortlist数
                    b.shortlist_count = int.Parse(aic["ProCnt"].ToString());
                    //候选人为人附件总数
                    b.attachment_count = int.Parse(aic["AnnexCount"].ToString());
                    //候选人ID
                    b.id = int.Parse(aic["ID"].ToString());
                    //电子邮件数
                    b.email_count = int.Parse(aic["EMailCnt"].ToString());
                    b.englishName = "";

                    // Only CVType codes 1 to 3 are mapped here. Code 4, which the detail method
                    // maps to "self", keeps the preset "candidate" in this method.
                    if (aic["CVType"].ToString() == "1")
                        b.type = "candidate";
                    else if (aic["CVType"].ToString() == "2")
                        b.type = "contact";
                    else if (aic["CVType"].ToString() == "3")
                        b.type = "coldcall";

                    b.chineseName = aic["A0101"].ToString();
                    //待办数
                    b.todo_count = int.Parse(aic["ToDoCnt"].ToString());                    
                }
                catch (Exception ex)
                {

                }
            }       
            return b;
        }


        /// <summary>
        /// 更新候选人备注数
        /// </summary>

        public static void UpdateZPResumeInfoRemarkCount(int iID)
        {
            // The count and the update both run inside one try, so a failure in either step leaves
            // RemarkCount unchanged and returns without an error.
            try
            {
                TDataAccess myTdataAccess = new TDataAccess();
                string sql = "";

                // Remarks whose Type is 100 are not counted; a NULL Type reads as 0 and is
                // counted.
                sql = "select count(ID) from zpresumeinfo_r_n where isnull(Type,0)<>100 and ResumeID=" + iID;
                // ExecuteScalar runs the count query while the update text is being built, before
                // sql is overwritten. For 3 matching remarks and ID 42 the statement becomes
                // "update zpresumeinfo set RemarkCount=3 where ID=42".
                sql = "update zpresumeinfo set RemarkCount=" + myTdataAccess.ExecuteScalar(sql) + " where ID=" + iID;
                myTdataAccess.ExecuteNonQuery(sql);

            }
            catch (Exception ex)
            {

            }

        }



    }
}
