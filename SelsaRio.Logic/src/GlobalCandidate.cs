/*
 * Assembles one candidate record for a resume ID, as seen by a given user, out of several database
 * tables. One main-row query fills most fields. Separate queries then fetch the user's saved
 * folders, work history, education and project rows. When a detail table has no rows, a single
 * entry is built from summary columns on the main row instead. All queries run through one
 * TDataAccess object in a fixed order. Each stage sits inside try blocks, so an exception ends
 * that stage and the candidate is returned with whatever was already set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SelsaRio.Core;
using SelsaRio.Entity;

using SelsaRio.UI.Model;


using SelsaRio.KeyWinControl;

using BelteRix;

using LsDataAccess;

using System.Data;
using System.Data.SqlClient;



namespace SelsaRio.Logic
{
    partial class GlobalCandidate
    {
        /// <summary>
        /// Returns a basic_candidate for resume iID. UserID decides which saved folders are listed,
        /// whether the attention flag is set and whether the bilibili link is shown. If no resume
        /// row matches, the loop body never runs, and the result carries only the id and the
        /// "candidate" type set before the query.
        /// </summary>
        public static SelsaRio.Entity.Basic.basic_candidate GetBasicCandidateByID(int iID, int UserID)
        {
            // This one object serves the main query, the folder reader and every later query in
            // this method.
            TDataAccess oDataBase = new TDataAccess(); // 数据库连接
            string sSQL = "";

            // id and type are set before any query so that a missing or failing row still yields
            // an identifiable object. Later steps overwrite both from the row.
            SelsaRio.Entity.Basic.basic_candidate oJLCandidate = new SelsaRio.Entity.Basic.basic_candidate();
            oJLCandidate.id = iID;
            oJLCandidate.type = "candidate";

            // Most nullable columns are wrapped in isnull so that later ToString and int.Parse
            // calls see '' or 0 rather than DBNull. For example, a missing share becomes 1 and a
            // missing A0204BM becomes '0'. Unwrapped columns such as A0110, PX1, A0117 and A02031
            // can still be DBNull, which is why they get explicit checks further down.
            sSQL = "select isnull(MapCnt,0) MapCnt,isnull(linkedinUrl,'') linkedinUrl,isnull(maimaiUrl,'') maimaiUrl,isnull(zhihuUrl,'') zhihuUrl,isnull(bilibiliUrl,'') bilibiliUrl,isnull(bilibiliUser,0) bilibiliUser,isnull(weiboUrl,'') weiboUrl,isnull(personalUrl,'') personalUrl,isnull(RCTitle,'') RCTitle,isnull(FCnt,0) FCnt,isnull(A0105,'') A0105,isnull(A0111,'') A0111,isnull(share,1) share,isnull(a0104,'') a0104,isnull(AttentionedList,'') AttentionedList,isnull(CVQQ,'') CVQQ,isnull(WeiXin,'') WeiXin,isnull(A0209,'') A0209,isnull(advantage,'') advantage,isnull(recommend,'') recommend,A02031,PX1,isnull(A0116,'') A0116,isnull(email1,'') email1,isnull(FolderID,'') FolderID,isnull(CVSource,'') CVSource,A0110,isnull(A0202,'') A0202,isnull(A0202BMList,'') A0202BMList,F2,ID,A0101,isnull(A0103,'') A0103,A0112,A0124,isnull(A01099,0) A01099,isnull(expectA01099,0) expectA01099,isnull(CVStatus,'') CVStatus,A0203,A0204,isnull(A0204BM,'0') A0204BM,A0206,F4,isnull(WorkCount,0) WorkCount,A0118,A0122,isnull(CreUser,0) CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,isnull(RDate,'') RDate,A0102,isnull(CVType,1) CVType,isnull(Nationality,'') Nationality,isnull(School,'') School,isnull(Address,'') Address,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(emailcnt,0) emailcnt,isnull(MPC,0) MPC,isnull(ZPResumeInfo.LastRemark,'') LastRemark from zpresumeinfo where ID=" + iID;
            DataView oResumeDV = oDataBase.ExecuteWithQuery(sSQL).Tables[0].DefaultView;

            // Everything from here to the end of the loop runs inside one try. A failing int.Parse
            // or query skips the rest of the mapping for that row without raising an error.
            foreach (DataRowView oResumeRow in oResumeDV)
            {
                try
                {
                    // Folder membership is kept per user in ZPResumeInfo_SC, so only the folders
                    // that UserID saved this resume into are added.
                    sSQL = "select FolderID from ZPResumeInfo_SC where ResumeID=" + iID + " and SCUser=" + UserID;
                    SqlDataReader oSqlMail = oDataBase.ExecuteReader(sSQL);
                    while (oSqlMail.Read())
                    {
                        oJLCandidate.folders.Add(oSqlMail["FolderID"].ToString());
                    }
                    // The reader is closed before the next query runs on the same oDataBase.
                    oSqlMail.Close();
                    oDataBase.Close();

                    #region 处理irm特有属性
                    // These counts come from isnull(...,0) columns, so a missing value parses as 0
                    // rather than throwing.
                    oJLCandidate.experience_count = int.Parse(oResumeRow["WorkCount"].ToString());
                    oJLCandidate.note_count = int.Parse(oResumeRow["RemarkCount"].ToString());
                    oJLCandidate.shortlist_count = int.Parse(oResumeRow["ProCnt"].ToString());

                    //修改owner为牛人的创建者
                    DataView oUserDV = GlobalView.GetGlobalA01();
                    SelsaRio.Entity.Basic.basic_owner oOwner = new SelsaRio.Entity.Basic.basic_owner();
                    oOwner.id = int.Parse(oResumeRow["CreUser"].ToString());

                    // Setting RowFilter narrows the returned view to the creating user's row. The
                    // name in A0101 is used for both the Chinese and English owner names.
                    oUserDV.RowFilter = "A0188=" + oResumeRow["CreUser"].ToString();

                    if (oUserDV.Count > 0)
                    {
                        oOwner.chineseName = oUserDV[0]["A0101"].ToString();
                        oOwner.englishName = oUserDV[0]["A0101"].ToString();
                    }
                    else
                    {
                        // When no user row matches (CreUser 0 or a removed user), the owner
                        // becomes a fixed placeholder with id -99.
                        oOwner.id = -99;
                        oOwner.chineseName = "Administrator";
                        oOwner.englishName = "Administrator";
                    }

                    oJLCandidate.owner = oOwner;

                    oJLCandidate.attachment_count = int.Parse(oResumeRow["AnnexCount"].ToString());

                    // F2 is carried into english_level as both text and code. Values longer than
                    // 150 characters are cut to their first 148.
                    string sEducation = oResumeRow["F2"].ToString();
                    if (sEducation.Length > 150)
                    {
                        sEducation = sEducation.Substring(0, 148);
                    }
                    oJLCandidate.english_level = new { text = sEducation, value = "", code = sEducation, id = 1 };



                    // The id is reassigned from the row. The SQL filters on ID, so it should equal
                    // iID.
                    oJLCandidate.id = int.Parse(oResumeRow["ID"].ToString());

                    // cname is the English form of the A0124 education text, obtained from
                    // GlobalView.GetEducationEnglish.
                    oJLCandidate.education = new { id = 1, name = oResumeRow["A0124"].ToString(), cname = GlobalView.GetEducationEnglish(oResumeRow["A0124"].ToString()) };
                    oJLCandidate.title = oResumeRow["A0206"].ToString();
                    oJLCandidate.email_count = int.Parse(oResumeRow["EMailCnt"].ToString());

                    // A function name of 12 or more characters after Trim is cut to 10. An
                    // 11-character value is kept whole, because the test is > 11.
                    string sA0204 = oResumeRow["A0204"].ToString().Trim();
                    if (sA0204.Length > 11)
                    {
                        //说明不是标准的职能名称
                        sA0204 = sA0204.Substring(0, 10);
                    }

                    SelsaRio.Entity.Basic.basic_current oCurrent = new SelsaRio.Entity.Basic.basic_current();
                    oCurrent.function = new SelsaRio.Entity.Basic.basic_function { id = "1", name = sA0204 };
                    oCurrent.title = oResumeRow["A0206"].ToString();
                    // F4ID is isnull-wrapped, so 0 means there is no linked company. In that case
                    // an id is derived from the resume ID: resume 42 gives 33333333 + 42 =
                    // 33333375. The same iCompanyID is reused for oJLCandidate.company below, so
                    // both objects carry the same id.
                    int iCompanyID = int.Parse(oResumeRow["F4ID"].ToString());
                    if (iCompanyID == 0)
                    {
                        iCompanyID = 33333333 + int.Parse(oResumeRow["ID"].ToString());
                    }

                    // Industry names of 18 or more characters are cut to 16. A 17-character value
                    // is kept whole.
                    string sA0203 = oResumeRow["A0203"].ToString();
                    if (sA0203.Length > 17)
                    {
                        //说明不是标准的行业名称
                        sA0203 = sA0203.Substring(0, 16);
                    }
                    // The current client combines city A0112, company name F4, the possibly
                    // shortened industry and the resolved company id.
                    oCurrent.client = new SelsaRio.Entity.Basic.basic_client
                    {
                        city = new SelsaRio.Entity.Basic.basic_city { id = 1, name = oResumeRow["A0112"].ToString() },
                        name = oResumeRow["F4"].ToString(),
                        industry = new SelsaRio.Entity.Basic.basic_industry { id = 1, name = sA0203 },
                        @type = "generated",
                        id = iCompanyID
                    };
                    oCurrent.is_current = true;

                    oCurrent.candidate_id = int.Parse(oResumeRow["ID"].ToString());
                    oCurrent.id = 1;

                    oJLCandidate.current = oCurrent;

                    // The numeric id is looked up from the full, untrimmed A0204 text, while name
                    // holds the possibly shortened sA0204. The industry option on the next
                    // statement follows the same pattern with A0203.
                    oJLCandidate.function = new SelsaRio.Entity.Option 
                                    {
                                        id = GlobalView.GetGlobalFunctionIntBM(oResumeRow["A0204"].ToString()), 
                                        name = sA0204
                                    };

                    oJLCandidate.industry = new SelsaRio.Entity.Option 
                    {
                        id = GlobalView.GetGlobalIndustryIntBM(oResumeRow["A0203"].ToString()), 
                        name = sA0203
                    };

                    // The location id comes from GlobalView.GetGlobalCityBM on the A0112 city
                    // text.
                    oJLCandidate.location = new SelsaRio.Entity.Basic.basic_location { id = GlobalView.GetGlobalCityBM(oResumeRow["A0112"].ToString()), name = oResumeRow["A0112"].ToString() };


                    // A0103 is treated as the birth date or age. It is capped at 10 characters
                    // before the format checks below.
                    string sYear = oResumeRow["A0103"].ToString();

                    if (sYear.Length > 10)
                    {
                        sYear = sYear.Substring(0, 10);
                    }

                    // A two-digit number is read as an age and turned into a birth year. With
                    // current year Y, "35" becomes (Y-35) + "年", and the replacements turn that
                    // into "(Y-35)-".
                    if (sYear.Length == 2 && TWebShareData.IsNum(sYear))
                    {
                        sYear = Convert.ToString(System.DateTime.Now.Year - int.Parse(sYear)) + "年";
                        oJLCandidate.dateOfBirth = sYear.Replace("年", "-").Replace("月", "-").Replace("日", "");

                    }
                    else if (sYear.IndexOf("0101") > 0)
                    {
                        oJLCandidate.dateOfBirth = sYear;
                    }
                    else
                    {
                        oJLCandidate.dateOfBirth = sYear;
                        // Only the first matching single-digit month is zero-padded. "1990-3-7"
                        // becomes "1990-03-7", and the day is left unpadded. IndexOf > 0 means a
                        // match at position 0 is ignored. "-11-" does not contain "-1-", so
                        // two-digit months are left alone.
                        if (oJLCandidate.dateOfBirth.IndexOf("-1-") > 0)
                        {
                            oJLCandidate.dateOfBirth = oJLCandidate.dateOfBirth.Replace("-1-", "-01-");
                        }
                        else if (oJLCandidate.dateOfBirth.IndexOf("-2-") > 0)
                        {
                            oJLCandidate.dateOfBirth = oJLCandidate.dateOfBirth.Replace("-2-", "-02-");
                        }
                        else if (oJLCandidate.dateOfBirth.IndexOf("-3-") > 0)
                        {
                            oJLCandidate.dateOfBirth = oJLCandidate.dateOfBirth.Replace("-3-", "-03-");
                        }
                        else if (oJLCandidate.dateOfBirth.IndexOf("-4-") > 0)
                        {
                            oJLCandidate.dateOfBirth = oJLCandidate.dateOfBirth.Replace("-4-", "-04-");
                        }
                        else if (oJLCandidate.dateOfBirth.IndexOf("-5-") > 0)
                        {
                            oJLCandidate.dateOfBirth = oJLCandidate.dateOfBirth.Replace("-5-", "-05-");
                        }
                        else if (oJLCandidate.dateOfBirth.IndexOf("-6-") > 0)
                        {
                            oJLCandidate.dateOfBirth = oJLCandidate.dateOfBirth.Replace("-6-", "-06-");
                        }
                        else if (oJLCandidate.dateOfBirth.IndexOf("-7-") > 0)
                        {
                            oJLCandidate.dateOfBirth = oJLCandidate.dateOfBirth.Replace("-7-", "-07-");
                        }
                        else if (oJLCandidate.dateOfBirth.IndexOf("-8-") > 0)
                        {
                            oJLCandidate.dateOfBirth = oJLCandidate.dateOfBirth.Replace("-8-", "-08-");
                        }
                        else if (oJLCandidate.dateOfBirth.IndexOf("-9-") > 0)
                        {
                            oJLCandidate.dateOfBirth = oJLCandidate.dateOfBirth.Replace("-9-", "-09-");
                        }
                    }
                    oJLCandidate.englishName = "";
                    // CVType is isnull-wrapped to 1. Values 1 to 4 map to the four type strings,
                    // and any other value keeps the "candidate" set at the start.
                    if (oResumeRow["CVType"].ToString() == "1")
                    {
                        oJLCandidate.type = "candidate";
                    }
                    else if (oResumeRow["CVType"].ToString() == "2")
                    {
                        oJLCandidate.type = "contact";
                    }
                    else if (oResumeRow["CVType"].ToString() == "3")
                    {
                        oJLCandidate.type = "coldcall";
                    }
                    else if (oResumeRow["CVType"].ToString() == "4")
                    {
                        oJLCandidate.type = "self";
                    }


                    oJLCandidate.email = oResumeRow["A0122"].ToString();

                    if (!Convert.IsDBNull(oResumeRow["email1"]) && oResumeRow["email1"] != null)
                    {
                        oJLCandidate.email1 = oResumeRow["email1"].ToString();
                    }

                    // The stored CVStatus text is passed to GetBasicStatus to build the status
                    // object.
                    oJLCandidate.status = GetBasicStatus(oResumeRow["CVStatus"].ToString());
                    oJLCandidate.dateAdded = oResumeRow["RDate"].ToString();

                    SelsaRio.Entity.Basic.basic_company oCompany = new SelsaRio.Entity.Basic.basic_company();
                    oCompany.id = iCompanyID;
                    oCompany.name = oResumeRow["F4"].ToString();

                    oJLCandidate.company = oCompany;
                    // addedBy copies the owner, so it must come after owner is resolved. For an
                    // unknown creator it is also the -99 placeholder.
                    oJLCandidate.addedBy = new SelsaRio.Entity.Basic.basic_addedBy { id = oJLCandidate.owner.id, chineseName = oJLCandidate.owner.chineseName, englishName = oJLCandidate.owner.englishName };

                    oJLCandidate.chineseName = oResumeRow["A0101"].ToString();
                    // The raw A9901 text is passed to GetTagsList to produce the tag list.
                    oJLCandidate.tags = GetTagsList(oResumeRow["A9901"].ToString());
                    oJLCandidate.todo_count = int.Parse(oResumeRow["ToDoCnt"].ToString());

                    oJLCandidate.mobile = oResumeRow["A0118"].ToString();

                    if (!Convert.IsDBNull(oResumeRow["A0116"]) && oResumeRow["A0116"] != null)
                    {
                        
                        oJLCandidate.mobile1 = oResumeRow["A0116"].ToString();
                    }

                    // Gender is set only when A0102 has text. "男" gives 1, "女" gives 2, and any
                    // other non-empty value gives 0. An empty value leaves gender unchanged.
                    if (!Convert.IsDBNull(oResumeRow["A0102"]) && oResumeRow["A0102"] != null && oResumeRow["A0102"].ToString()!="")
                    {
                        oJLCandidate.gender = 0;
                        if (oResumeRow["A0102"].ToString() == "男")
                        {
                            oJLCandidate.gender = 1;
                        }
                        else if(oResumeRow["A0102"].ToString() == "女")
                        {
                            oJLCandidate.gender = 2;
                        }
                    }
                    // Both the stored nationality code and its display text from
                    // GlobalView.NationalityBMTOMC are kept.
                    if (!Convert.IsDBNull(oResumeRow["Nationality"]) && oResumeRow["Nationality"] != null)
                    {
                        oJLCandidate.nationality = oResumeRow["Nationality"].ToString();
                        oJLCandidate.nationalityText = GlobalView.NationalityBMTOMC(oResumeRow["Nationality"].ToString());
                    }

                    oJLCandidate.school = oResumeRow["School"].ToString();
                    oJLCandidate.address = oResumeRow["Address"].ToString();

                    // A0117 is not wrapped in isnull, so it is checked for DBNull and empty before
                    // use. The raw text goes to lastUpdateDate and the FormatA0117 result goes to
                    // lastUpdate.
                    if (!Convert.IsDBNull(oResumeRow["A0117"]) && oResumeRow["A0117"] != null && oResumeRow["A0117"].ToString() != "")
                    {
                        //格式化配置成州时间 2017-06-03T08:19:01.277Z
                        oJLCandidate.lastUpdateDate = oResumeRow["A0117"].ToString();
                        oJLCandidate.lastUpdate = FormatA0117(oResumeRow["A0117"].ToString());
                    }

                    // Both salary columns default to 0 through isnull. A non-numeric value throws
                    // here, and the rest of the mapping is skipped.
                    oJLCandidate.annualSalary = int.Parse(oResumeRow["A01099"].ToString());
                    oJLCandidate.expectSalary = int.Parse(oResumeRow["expectA01099"].ToString());
                    oJLCandidate.sourceFrom = oResumeRow["CVSource"].ToString();

                    //工作经验结果
                    List<SelsaRio.Entity.Basic.basic_experiences> oExperienceSet = new List<SelsaRio.Entity.Basic.basic_experiences>();

                    //将简历的工作经验加进去
                    sSQL = "select ID,isnull(IsCur,0) IsCur,ResumeID,isnull(YearB,'') YearB,isnull(YearE,'') YearE,Company,isnull(CompanyID,0) CompanyID,F4,F4BM,Industry,IndustryBM,A0204,isnull(A0204BM,'0') A0204BM,F1,F5,isnull(dept,'') dept,isnull(F2,'') F2,isnull(F3,'') F3,isnull(F6,'') F6 from ZPResumeWork where ResumeID=" + iID + " order by isnull(IsCur,0) desc,isnull(YearB,'') desc";
                    // Work rows are ordered with current jobs first (IsCur desc), then by start
                    // year text, newest first. That order is the order of the experiences list.
                    DataView oWorkDV = oDataBase.ExecuteWithQuery(sSQL).Tables[0].DefaultView;
                    foreach (DataRowView oWorkRow in oWorkDV)
                    {
                        // Each work row has its own try, so one unparsable row is dropped and the
                        // others are still added.
                        try
                        {
                            SelsaRio.Entity.Basic.basic_experiences oExperience = new SelsaRio.Entity.Basic.basic_experiences();
                            oExperience.start = oWorkRow["YearB"].ToString().Trim();
                            oExperience.end = oWorkRow["YearE"].ToString().Trim();
                            // A CompanyID of 0 is replaced by an id derived from the work row's
                            // own ID: row 7 gives 55555555 + 7 = 55555562.
                            int iClientID = int.Parse(oWorkRow["CompanyID"].ToString());
                            if (iClientID == 0)
                            {
                                iClientID = 55555555 + int.Parse(oWorkRow["ID"].ToString());
                            }
                            oExperience.title = oWorkRow["F1"].ToString();
                            oExperience.dept = oWorkRow["dept"].ToString();
                            oExperience.client = new SelsaRio.Entity.Basic.basic_client
                            {
                                city = new SelsaRio.Entity.Basic.basic_city { id = 0, name = oWorkRow["F4"].ToString() },
                                industry = new SelsaRio.Entity.Basic.basic_industry { id = 0, name = "" },
                                name2 = "",
                                name1 = "",
                                @type = "generated",
                                id = iClientID,
                                name = oWorkRow["Company"].ToString()
                            };
                            // Only the string "1" marks a current job. IsCur is isnull-wrapped, so
                            // a missing value reads as "0" and gives false.
                            if (oWorkRow["IsCur"].ToString() == "1")
                            {
                                oExperience.is_current = true;
                            }
                            else
                            {
                                oExperience.is_current = false;
                            }

                            oExperience.candidate_id = iID;
                            oExperience.id = int.Parse(oWorkRow["ID"].ToString());
                            // The same cleanup chain is used throughout this file. It removes
                            // "&#160;", turns "&#x20;" into a space, strips any leftover "&#"
                            // prefix and removes "</div>". "&#160;" has to be handled before the
                            // general "&#" removal, or "160;" would be left behind.
                            oExperience.description = oWorkRow["F5"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                            //新加：汇报对象
                            oExperience.report = oWorkRow["F2"].ToString();

                            //下属人数
                            oExperience.subordinate = oWorkRow["F3"].ToString();

                            oExperience.leaveReason = oWorkRow["F6"].ToString();

                            // All work rows that parse are kept, including rows with empty company
                            // or description. The education and project loops below do filter out
                            // such rows.
                            oExperienceSet.Add(oExperience);
                        }
                        catch (Exception e)
                        {

                        }
                    }

                    oJLCandidate.experiences = oExperienceSet;
                    //如果没有经历数据，则用主经历数据
                    if (oExperienceSet.Count == 0)
                    {
                        SelsaRio.Entity.Basic.basic_experiences oExperience = new SelsaRio.Entity.Basic.basic_experiences();
                        oExperience.title = oResumeRow["A0206"].ToString();
                        oExperience.client = new SelsaRio.Entity.Basic.basic_client
                                                {
                                                    city = new SelsaRio.Entity.Basic.basic_city
                                                    {
                                                        id = GlobalView.GetGlobalCityBM(oResumeRow["A0112"].ToString()),
                                                        name = oResumeRow["A0112"].ToString()
                                                    },
                                                    industry = new SelsaRio.Entity.Basic.basic_industry
                                                    {
                                                        id = GlobalView.GetGlobalIndustryIntBM(oResumeRow["A0203"].ToString()),
                                                        name = oResumeRow["A0203"].ToString()
                                                    },
                                                    name2 = "",
                                                    name1 = "",
                                                    @type = "generated",
                                                    id = int.Parse(oResumeRow["F4ID"].ToString()),
                                                    name = oResumeRow["F4"].ToString()
                                                };
                        oExperience.is_current = true;

                        oExperience.candidate_id = iID;
                        oExperience.id = 0;

                        oExperienceSet.Add(oExperience);

                        oJLCandidate.experiences = oExperienceSet;

                    }

                    //添加自定义简历文件夹
                    if (!Convert.IsDBNull(oResumeRow["FolderID"]) && oResumeRow["FolderID"] != null && oResumeRow["FolderID"].ToString().Trim() != "")
                    {
                        // A failure in the folder lookup is confined to this inner try, so the
                        // remaining fields are still filled.
                        try
                        {
                            oJLCandidate.customFolder = ("1" + oResumeRow["FolderID"]).TryInt();
                            oJLCandidate.customFolderString = GetResumeFolderMC(oResumeRow["FolderID"].ToString().Trim());
                        }
                        catch(Exception exp)
                        {
                            
                        }
                    }

                    // mfc is set to true only when MPC is "1". Otherwise it keeps its default.
                    if (oResumeRow["MPC"].ToString() == "1")
                    {
                        oJLCandidate.mfc = true;
                    }


                    //行业中文：为了兼容原左侧，加上了字段信息
                    if (!Convert.IsDBNull(oResumeRow["A02031"]) && oResumeRow["A02031"] != null)
                    {
                        oJLCandidate.industrybm = oResumeRow["A02031"].ToString();
                    }

                    if (!Convert.IsDBNull(oResumeRow["A0203"]) && oResumeRow["A0203"] != null)
                    {
                        oJLCandidate.industrymc = oResumeRow["A0203"].ToString();
                    }

                    //职能
                    if (!Convert.IsDBNull(oResumeRow["A0204BM"]) && oResumeRow["A0204BM"] != null)
                    {
                        oJLCandidate.functionbm = oResumeRow["A0204BM"].ToString();
                    }

                    if (!Convert.IsDBNull(oResumeRow["A0204"]) && oResumeRow["A0204"] != null)
                    {
                        oJLCandidate.functionmc = oResumeRow["A0204"].ToString();
                    }

                    // advantage and recommend get the same entity cleanup chain as work
                    // descriptions.
                    oJLCandidate.advantage = oResumeRow["advantage"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", ""); ;
                    oJLCandidate.recommend = oResumeRow["recommend"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                    oJLCandidate.dept = oResumeRow["A0209"].ToString();
                    oJLCandidate.qq = oResumeRow["CVQQ"].ToString();
                    //添加是否关注的信息
                    oJLCandidate.isattentioned = 0;
                    // AttentionedList is a list of user ids, each followed by ";". The check
                    // matches a whole entry, so user 2 does not match "12;".
                    if ((";" + oResumeRow["AttentionedList"].ToString()).IndexOf(";" + UserID + ";") >= 0)
                    {
                        oJLCandidate.isattentioned = 1;
                    }
                    // Company phone (a0104) is stored in the f3 field.
                    oJLCandidate.f3 = oResumeRow["a0104"].ToString();// "公司电话";
                    oJLCandidate.weixin = oResumeRow["WeiXin"].ToString();// "微信";
                    oJLCandidate.lastNote = oResumeRow["LastRemark"].ToString();
                    // share defaults to 1 through isnull, so a resume with no stored value counts
                    // as shared.
                    oJLCandidate.ishare = int.Parse(oResumeRow["share"].ToString());

                    #region 不一定1：不一定     2:一定

                    //是不是字段分配成功了
                    if (!Convert.IsDBNull(oResumeRow["A0202"]) && oResumeRow["A0202"] != null && oResumeRow["A0202"].ToString().Trim() != "" && !Convert.IsDBNull(oResumeRow["A0202BMList"]) && oResumeRow["A0202BMList"] != null && oResumeRow["A0202BMList"].ToString().Trim() != "")
                    {
                        oJLCandidate.citybm = oResumeRow["A0202"].ToString();
                        oJLCandidate.citymc = oResumeRow["A0202BMList"].ToString();
                        oJLCandidate.city = new SelsaRio.Entity.Basic.basic_city { id = 0, name = oResumeRow["A0202"].ToString() };
                    }//只有1个城市
                    else if (!Convert.IsDBNull(oResumeRow["A0202"]) && oResumeRow["A0202"] != null && oResumeRow["A0202"].ToString().Trim() != "")
                    {
                        oJLCandidate.citybm = oResumeRow["A0202"].ToString();
                        oJLCandidate.citymc = "";
                        oJLCandidate.city = new SelsaRio.Entity.Basic.basic_city { id = 0, name = oResumeRow["A0202"].ToString() };
                    }
                    #endregion


                    #region 教育返回的结果信息

                    List<SelsaRio.Entity.Basic.basic_experiencesedu> oEducationexperiencesSet = new List<SelsaRio.Entity.Basic.basic_experiencesedu>();

                    // Education rows are ordered by start year text, newest first.
                    sSQL = "select ID,ResumeID,isnull(YearB,'') YearB,isnull(YearE,'') YearE,isnull(School,'') School,isnull(F1,'') F1,isnull(F2,'') F2,isnull(F2BM,'') F2BM,isnull(detail,'') detail,isnull(GeneralFlag,'0') GeneralFlag,isnull(F10,'0') F10,isnull(F11,'0') F11,isnull(FQS,'0') FQS from ZPResumeEdu where ResumeID=" + iID + " order by isnull(YearB,'') desc";
                    DataView oEduDV = oDataBase.ExecuteWithQuery(sSQL).Tables[0].DefaultView;
                    // With no education rows, the free-text A0110 becomes a single entry holding
                    // only f8. A0110 is not isnull-wrapped, hence the DBNull check.
                    if (oEduDV.Count == 0)
                    {
                        if (!Convert.IsDBNull(oResumeRow["A0110"]) && oResumeRow["A0110"] != null)
                        {
                            SelsaRio.Entity.Basic.basic_experiencesedu oExperiencesedu = new SelsaRio.Entity.Basic.basic_experiencesedu();
                            // This chain also removes "&nbsp;" first, unlike the chain used for
                            // work descriptions.
                            oExperiencesedu.f8 = oResumeRow["A0110"].ToString().Replace("&nbsp;", "").Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                            // Details over 480 characters are cut to 470. A 475-character detail
                            // is kept whole.
                            if (oExperiencesedu.f8.Length > 480)
                            {
                                oExperiencesedu.f8 = oExperiencesedu.f8.Substring(0, 470);
                            }
                            oEducationexperiencesSet.Add(oExperiencesedu);
                        }
                    }
                    else
                    {
                        foreach (DataRowView oEduRow in oEduDV)
                        {
                            try
                            {
                                SelsaRio.Entity.Basic.basic_experiencesedu oExperiencesedu = new SelsaRio.Entity.Basic.basic_experiencesedu();
                                oExperiencesedu.start = oEduRow["YearB"].ToString();
                                oExperiencesedu.end = oEduRow["YearE"].ToString();
                                // School names longer than 150 characters after trimming are cut
                                // to their first 140 characters, and the cleanup chain is applied
                                // again to that cut.
                                oExperiencesedu.company_name = oEduRow["School"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                                if (oExperiencesedu.company_name.Trim().Length > 150)
                                {
                                    oExperiencesedu.company_name = oExperiencesedu.company_name.Trim().Substring(0, 140).Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                                }
                                oExperiencesedu.title = oEduRow["F1"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                                //现在有英文了........
                                oExperiencesedu.f6 = oEduRow["F2BM"].ToString();
                                oExperiencesedu.f6mc = oEduRow["F2"].ToString();
                                // When the education text F2 is set but its code F2BM is blank,
                                // the code is filled with the English form from
                                // GetEducationEnglish.
                                if(oExperiencesedu.f6mc.Trim()!="" && oExperiencesedu.f6.Trim()=="")
                                {
                                    oExperiencesedu.f6 = GlobalView.GetEducationEnglish(oExperiencesedu.f6mc);
                                }
                                oExperiencesedu.f8 = oEduRow["Detail"].ToString().Replace("&nbsp;", "").Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                                if (oExperiencesedu.f8.Length > 480)
                                {
                                    oExperiencesedu.f8 = oExperiencesedu.f8.Substring(0, 470);
                                }
                                // f7, f10, f11 and f12 come from isnull-wrapped columns, so they
                                // default to "0".
                                oExperiencesedu.f7 = oEduRow["GeneralFlag"].ToString();

                                oExperiencesedu.f10 = oEduRow["F10"].ToString();
                                oExperiencesedu.f11 = oEduRow["F11"].ToString();
                                oExperiencesedu.f12 = oEduRow["FQS"].ToString();
                                oExperiencesedu.id = int.Parse(oEduRow["ID"].ToString());
                                // An education row is kept only if its school name or its detail
                                // has text, so rows with only dates or titles are dropped.
                                if (oExperiencesedu.company_name.Trim() != "" || oExperiencesedu.f8.Trim() != "")
                                {
                                    oEducationexperiencesSet.Add(oExperiencesedu);
                                }

                            }
                            catch (Exception e)
                            {

                            }

                        }
                    }

                    oJLCandidate.educationexperiences = oEducationexperiencesSet;
                    #endregion
                    #region 项目经验
                    List<SelsaRio.Entity.Basic.basic_experiencesproject> oProjectexperiencesSet = new List<SelsaRio.Entity.Basic.basic_experiencesproject>();

                    // Project rows are ordered with current projects first, then by start year
                    // text, newest first.
                    sSQL = "select ID,ResumeID,isnull(YearB,'') YearB,isnull(YearE,'') YearE,isnull(Project,'') Project,isnull(Title,'') Title,isnull(detail,'') detail,isnull(IsCur,0) IsCur from ZPResumeProject where ResumeID=" + iID + " order by isnull(IsCur,0) desc,isnull(YearB,'') desc";
                    DataView oPxDV = oDataBase.ExecuteWithQuery(sSQL).Tables[0].DefaultView;
                    // With no project rows, PX1 from the main row becomes a single
                    // description-only entry. It is capped the same way as row descriptions: over
                    // 3900 characters is cut to 3800.
                    if (oPxDV.Count == 0)
                    {
                        if (!Convert.IsDBNull(oResumeRow["PX1"]) && oResumeRow["PX1"] != null)
                        {
                            SelsaRio.Entity.Basic.basic_experiencesproject oExperience = new SelsaRio.Entity.Basic.basic_experiencesproject();
                            oExperience.description = oResumeRow["PX1"].ToString().Trim().Replace("&nbsp;", "").Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                            if (oExperience.description.Length > 3900)
                            {
                                oExperience.description = oExperience.description.Substring(0, 3800);
                            }
                            oProjectexperiencesSet.Add(oExperience);
                        }
                    }
                    else
                    {
                        foreach (DataRowView oPxRow in oPxDV)
                        {
                            try
                            {
                                SelsaRio.Entity.Basic.basic_experiencesproject oExperience = new SelsaRio.Entity.Basic.basic_experiencesproject();
                                oExperience.start = oPxRow["YearB"].ToString();
                                oExperience.end = oPxRow["YearE"].ToString();
                                // An end value containing "今" is cleared. Together with the next
                                // check, a project with a start and no end counts as current.
                                if (oExperience.end.IndexOf("今") >= 0)
                                {
                                    oExperience.end = "";
                                }
                                // Example: start "2015", end "" gives is_current true. Start ""
                                // and end "" gives false.
                                if (oExperience.end.Trim() == "" && oExperience.start.Trim() != "")
                                {
                                    oExperience.is_current = true;
                                }
                                else
                                {
                                    oExperience.is_current = false;
                                }
                                oExperience.project_name = oPxRow["Project"].ToString().Trim().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                                // The length test uses the trimmed text, but the value was already
                                // trimmed before the replacements. Names over 95 characters are
                                // cut to 90, and so are titles below.
                                if (oExperience.project_name.Trim().Length > 95)
                                {
                                    oExperience.project_name = oExperience.project_name.Substring(0, 90);
                                }

                                oExperience.title = oPxRow["Title"].ToString().Trim().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                                if (oExperience.title.Trim().Length > 95)
                                {
                                    oExperience.title = oExperience.title.Substring(0, 90);
                                }

                                oExperience.description = oPxRow["Detail"].ToString().Trim().Replace("&nbsp;", "").Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                                if (oExperience.description.Length > 3900)
                                {
                                    oExperience.description = oExperience.description.Substring(0, 3800);
                                }
                                oExperience.id = int.Parse(oPxRow["ID"].ToString());
                                // A project is kept only if it has a description or a name.
                                if (oExperience.description.Trim() != "" || oExperience.project_name.Trim() != "")
                                {
                                    oProjectexperiencesSet.Add(oExperience);
                                }

                            }
                            catch (Exception e)
                            {

                            }

                        }
                    }

                    oJLCandidate.projectexperiences = oProjectexperiencesSet;
                    #endregion
                    #region 个人信息的附加结果集合
                    // The personal-info fields come from isnull-wrapped columns, so the count
                    // fields parse from 0 when missing.
                    oJLCandidate.marrysituation = oResumeRow["A0105"].ToString();//婚姻只需要MC。
                    oJLCandidate.account = oResumeRow["A0111"].ToString();
                    oJLCandidate.fcnt = int.Parse(oResumeRow["FCnt"].ToString());
                    oJLCandidate.rctitle = oResumeRow["RCTitle"].ToString();
                    oJLCandidate.linkedin = oResumeRow["linkedinUrl"].ToString();
                    oJLCandidate.maimai = oResumeRow["maimaiUrl"].ToString();
                    oJLCandidate.zhihu = oResumeRow["zhihuUrl"].ToString();

                    // The bilibili link is returned only to the user recorded in bilibiliUser.
                    // Every other caller gets an empty string.
                    if (oResumeRow["bilibiliUser"].ToString() == UserID.ToString())
                    {
                        oJLCandidate.bilibili = oResumeRow["bilibiliUrl"].ToString();
                    }
                    else
                    {
                        oJLCandidate.bilibili = "";
                    }
                    oJLCandidate.weibo = oResumeRow["weiboUrl"].ToString();
                    oJLCandidate.personal = oResumeRow["personalUrl"].ToString();
                    // The optional warning below runs only when GlobalView.GetCompanyTipFlagParam
                    // returns "1".
                    oJLCandidate.mapcnt = int.Parse(oResumeRow["MapCnt"].ToString());

                    //增加谨慎挖提示
                    #region 谨慎挖提示
                    if (GlobalView.GetCompanyTipFlagParam() == "1")
                    {
                        //查询是不是签约客户
                        sSQL = "select count(1) from KeyCustomer where CustomerType=1 and CName='" + oResumeRow["F4"].ToString().Replace("'", "''") + "'";
                        // Any non-zero count appends the warning text to chineseName. This is the
                        // last change made to the candidate before it is returned.
                        if (oDataBase.ExecuteScalar(sSQL).ToString() != "0")
                        {
                            oJLCandidate.chineseName = oJLCandidate.chineseName + "【谨慎挖，当前公司是签约客户】";
                        }
                    }
                    #endregion
                    #endregion
                    #endregion
                }
                catch (Exception e)
                {
                }
            }

            // The object is returned even if part of the mapping failed, so fields after the
            // failing step keep their defaults.
            return oJLCandidate;
        }
    }
}
