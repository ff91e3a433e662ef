/*
 * Builds the open-API view of one candidate and corrects company types on a resume's work history.
 * GetBasicCandidateByIDOpen reads the zpresumeinfo row for the given ID and maps it onto a
 * basic_candidate. On the way it runs further queries with the same TDataAccess: the caller's
 * folder links, the ZPResumeWork rows and the ZPResumeEdu rows. It also calls GlobalView lookups
 * to turn stored text into codes. ModifyCompanyType looks up each ZPResumeWork company name in
 * KeyCustomer and writes a non-zero CustomerType back to that work row. When that row's company
 * matches the resume's F4 company, it also writes the type to ZPResumeInfo.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using LsDataAccess;
using SelsaRio.Logic;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    partial class GlobalCandidate
    {
        //获取候选人的基本信息，openapi专用
        public static basic_candidate GetBasicCandidateByIDOpen(int iID, int UserID)
        {
            // One TDataAccess object runs every query in this method, including the follow-up
            // queries issued after the reader is closed.
            TDataAccess oAccess = new TDataAccess();
            string sCommand = "";
            // The id and default type are set before any query, so an ID with no matching row
            // still returns an object carrying just these two values.
            basic_candidate oCandidate = new basic_candidate();
            oCandidate.id = iID;
            oCandidate.type = "candidate";//rw-candidate,contact,coldcall

            // The isnull defaults make numeric columns come back as "0" rather than DBNull, so the
            // int.Parse calls below see a digit string. Columns without isnull, such as A0110, F2
            // or A0124, can be DBNull, and DBNull.ToString() gives "".
            sCommand = "select isnull(AttentionedList,'') AttentionedList,isnull(CVQQ,'') CVQQ,isnull(A0209,'') A0209,isnull(advantage,'') advantage,isnull(recommend,'') recommend,A02031,PX1,isnull(A0116,'') A0116,isnull(email1,'') email1,isnull(FolderID,'') FolderID,isnull(CVSource,'') CVSource,A0110,A0202,F2,ID,A0101,isnull(A0103,'') A0103,A0112,A0124,isnull(A01099,0) A01099,isnull(CVStatus,'') CVStatus,A0203,A0204,isnull(A0204BM,'0') A0204BM,A0206,F4,isnull(WorkCount,0) WorkCount,A0118,A0122,isnull(CreUser,0) CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,isnull(RDate,'') RDate,A0102,isnull(CVType,1) CVType,isnull(Nationality,'') Nationality,isnull(School,'') School,isnull(Address,'') Address,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(emailcnt,0) emailcnt,isnull(MPC,0) MPC,isnull(ZPResumeInfo.LastRemark,'') LastRemark from zpresumeinfo where ID=" + iID.ToString();


            // Each returned row writes the same candidate fields, so if more than one row matched,
            // later rows would overwrite earlier scalar values while folders and lists were
            // rebuilt per row.
            DataView dv = oAccess.ExecuteWithQuery(sCommand).Tables[0].DefaultView;
            foreach (DataRowView drv in dv)
            {
                // Every mapping step for the row sits in this try; if any parse or lookup throws,
                // the remaining fields keep their defaults and the partly filled candidate is
                // still returned.
                try
                {
                    // Only folder links recorded for the calling UserID are read, so two users
                    // asking for the same resume can get different folders lists.
                    sCommand = "select FolderID from ZPResumeInfo_SC where SCUser=" + UserID.ToString() + " and ResumeID=" + iID.ToString();
                    System.Data.SqlClient.SqlDataReader dr = oAccess.ExecuteReader(sCommand);
                    while (dr.Read())
                    {
                        // Each FolderID is appended as text in reader order; duplicates in the
                        // table would appear twice.
                        oCandidate.folders.Add(dr["FolderID"].ToString());
                    }
                    dr.Close();
                    oAccess.Close();

                    //项目工作经验，笔记，todo数量
                    oCandidate.experience_count = int.Parse(drv["WorkCount"].ToString());
                    // WorkCount, RemarkCount and ProCnt all default to 0 in the query, so these
                    // parses only fail on non-numeric stored text.
                    oCandidate.note_count = int.Parse(drv["RemarkCount"].ToString());
                    oCandidate.shortlist_count = int.Parse(drv["ProCnt"].ToString());

                    //简历所有者
                    DataView dvUser = GlobalView.GetGlobalA01();
                    basic_owner oOwner = new basic_owner();
                    oOwner.id = int.Parse(drv["CreUser"].ToString());
                    // RowFilter is assigned on the DataView returned by GetGlobalA01, so the
                    // filter stays on that view object after this call.
                    dvUser.RowFilter = "A0188=" + drv["CreUser"].ToString();
                    if (dvUser.Count > 0)
                    {
                        // Both name fields receive the same A0101 value from the user row; no
                        // separate English name is read.
                        oOwner.chineseName = dvUser[0]["A0101"].ToString();
                        oOwner.englishName = dvUser[0]["A0101"].ToString();
                    }
                    else
                    {
                        // When no user row matches, for example CreUser defaulted to 0 with no
                        // A0188=0 user, the owner becomes id -99 named Administrator instead of
                        // keeping the CreUser value.
                        oOwner.id = -99;
                        oOwner.chineseName = "Administrator";
                        oOwner.englishName = "Administrator";
                    }
                    oCandidate.owner = oOwner;

                    oCandidate.attachment_count = int.Parse(drv["AnnexCount"].ToString());

                    string oValue = drv["F2"].ToString();
                    // Values longer than six characters are cut to their first five: "ABCDEFG"
                    // becomes "ABCDE", while a six-character value is kept whole.
                    if (oValue.Length > 6)
                    {
                        oValue = oValue.Substring(0, 5);
                    }
                    // The english level is an anonymous object whose id and name are both the
                    // possibly shortened F2 text, with an empty code and level fixed at 1.
                    oCandidate.english_level = new { id = oValue, code = "", name = oValue, level = 1 };
                    oCandidate.id = int.Parse(drv["ID"].ToString());//20120103
                    if (!Convert.IsDBNull(drv["A0202"]) && drv["A0202"] != null && drv["A0202"].ToString().Trim() != "")
                    {
                        // A0202 is split on single spaces, and the first three pieces fill city,
                        // city1 and city2 in order. In "A B C D", the piece "D" is ignored, and
                        // doubled spaces yield empty pieces that still take a slot.
                        string[] szValue = drv["A0202"].ToString().Split(' ');
                        for (int i = 0; i < szValue.Length; i++)
                        {
                            if (i == 0)
                            {
                                oCandidate.city = new basic_city() { id = GlobalView.GetGlobalCityBM(szValue[i]), name = szValue[i].ToString() };
                            }
                            else if (i == 1)
                            {
                                oCandidate.city1 = new basic_city() { id = GlobalView.GetGlobalCityBM(szValue[i]), name = szValue[i].ToString() };
                            }
                            else if (i == 2)
                            {
                                oCandidate.city2 = new basic_city() { id = GlobalView.GetGlobalCityBM(szValue[i]), name = szValue[i].ToString() };
                            }
                        }
                    }
                    // The education id is always 1; the code comes from GetEducationEnglish
                    // applied to the A0124 text.
                    oCandidate.education = new { id = 1, name = drv["A0124"].ToString(), code = GlobalView.GetEducationEnglish(drv["A0124"].ToString()) };
                    oCandidate.title = drv["A0206"].ToString();
                    oCandidate.email_count = int.Parse(drv["EMailCnt"].ToString());

                    //这里暂时做长度处理,防止报错
                    string oTmpValue = drv["A0204"].ToString().Trim();
                    // A0204 longer than eleven characters is cut to its first ten; an
                    // eleven-character value passes unchanged. This shortened text is used as the
                    // function name here and on the candidate.
                    if (oTmpValue.Length > 11)
                    {
                        oTmpValue = oTmpValue.Substring(0, 10);
                    }
                    basic_current oCurrent = new basic_current();
                    oCurrent.function = new basic_function() { id = "1", name = oTmpValue };
                    oCurrent.title = drv["A0206"].ToString();
                    // F4ID is null-defaulted to 0 in the query.
                    int iClientID = int.Parse(drv["F4ID"].ToString());
                    if (iClientID == 0)
                    {
                        // A missing client id is replaced by a generated one: for a resume ID of
                        // 42 this gives 33333333 + 42 = 33333375. The same value is reused later
                        // for the company.
                        iClientID = 33333333 + int.Parse(drv["ID"].ToString());
                    }

                    //这里暂时做长度处理,防止报错
                    string oTmpValue1 = drv["A0203"].ToString();
                    // A0203 longer than seventeen characters is cut to its first sixteen; this
                    // shortened text becomes the industry name while the full text is still used
                    // for code lookups below.
                    if (oTmpValue1.Length > 17)
                    {
                        oTmpValue1 = oTmpValue1.Substring(0, 16);
                    }
                    // The current client takes its city name from A0112 with a fixed id of 1, and
                    // its name from F4.
                    oCurrent.client = new basic_client() { city = new basic_city() { id = 1, name = drv["A0112"].ToString() }, name = drv["F4"].ToString(), industry = new basic_industry() { id = 1, name = oTmpValue1 }, type = "generated", id = iClientID };
                    oCurrent.is_current = true;
                    oCurrent.candidate_id = int.Parse(drv["ID"].ToString());
                    oCurrent.id = 1;
                    oCandidate.current = oCurrent;
                    // The function and industry ids are looked up from the full, untruncated A0204
                    // and A0203 texts, but the names carry the shortened versions.
                    oCandidate.function = new Option() { id = GlobalView.GetGlobalFunctionIntBM(drv["A0204"].ToString()), name = oTmpValue };
                    oCandidate.industry = new Option() { id = GlobalView.GetGlobalIndustryIntBM(drv["A0203"].ToString()), name = oTmpValue1 };
                    oCandidate.location = new basic_location() { id = GlobalView.GetGlobalCityBM(drv["A0112"].ToString()), name = drv["A0112"].ToString() };

                    string sTemp = drv["A0103"].ToString();
                    // Only the first four characters of A0103 reach the checks below, so a stored
                    // value like "1985-3-2" is reduced to "1985" first.
                    if (sTemp.Length > 4)
                    {
                        sTemp = sTemp.Substring(0, 4);
                    }
                    // A two-digit numeric value is read as an age: it is subtracted from the
                    // current year, and the appended "年" is then turned into "-". An age of "30"
                    // therefore yields the birth year followed by a trailing dash.
                    if (sTemp.Length == 2 && TWebShareData.IsNum(sTemp))
                    {
                        sTemp = Convert.ToString(DateTime.Now.Year - int.Parse(sTemp)) + "年";
                        oCandidate.dateOfBirth = sTemp.Replace("年", "-").Replace("月", "-").Replace("日", "");
                    }
                    else if (sTemp.IndexOf("0101") > 0)
                    {
                        oCandidate.dateOfBirth = sTemp;
                    }
                    else
                    {
                        // In the remaining case the text is kept, and at most one single-digit
                        // month pattern "-N-" is padded to "-0N-". The first pattern found in the
                        // chain from 1 to 9 is the one replaced.
                        oCandidate.dateOfBirth = sTemp;
                        if (oCandidate.dateOfBirth.IndexOf("-1-") > 0)
                        {
                            oCandidate.dateOfBirth = oCandidate.dateOfBirth.Replace("-1-", "-01-");
                        }
                        else if (oCandidate.dateOfBirth.IndexOf("-2-") > 0)
                        {
                            oCandidate.dateOfBirth = oCandidate.dateOfBirth.Replace("-2-", "-02-");
                        }
                        else if (oCandidate.dateOfBirth.IndexOf("-3-") > 0)
                        {
                            oCandidate.dateOfBirth = oCandidate.dateOfBirth.Replace("-3-", "-03-");
                        }
                        else if (oCandidate.dateOfBirth.IndexOf("-4-") > 0)
                        {
                            oCandidate.dateOfBirth = oCandidate.dateOfBirth.Replace("-4-", "-04-");
                        }
                        else if (oCandidate.dateOfBirth.IndexOf("-5-") > 0)
                        {
                            oCandidate.dateOfBirth = oCandidate.dateOfBirth.Replace("-5-", "-05-");
                        }
                        else if (oCandidate.dateOfBirth.IndexOf("-6-") > 0)
                        {
                            oCandidate.dateOfBirth = oCandidate.dateOfBirth.Replace("-6-", "-06-");
                        }
                        else if (oCandidate.dateOfBirth.IndexOf("-7-") > 0)
                        {
                            oCandidate.dateOfBirth = oCandidate.dateOfBirth.Replace("-7-", "-07-");
                        }
                        else if (oCandidate.dateOfBirth.IndexOf("-8-") > 0)
                        {
                            oCandidate.dateOfBirth = oCandidate.dateOfBirth.Replace("-8-", "-08-");
                        }
                        else if (oCandidate.dateOfBirth.IndexOf("-9-") > 0)
                        {
                            oCandidate.dateOfBirth = oCandidate.dateOfBirth.Replace("-9-", "-09-");
                        }
                    }
                    oCandidate.englishName = "";
                    // CVType 1 to 4 map to candidate, contact, coldcall and self; any other value
                    // keeps the "candidate" type set at the start. CVType is null-defaulted to 1
                    // in the query.
                    if (drv["CVType"].ToString() == "1")
                    {
                        oCandidate.type = "candidate";
                    }
                    else if (drv["CVType"].ToString() == "2")
                    {
                        oCandidate.type = "contact";
                    }
                    else if (drv["CVType"].ToString() == "3")
                    {
                        oCandidate.type = "coldcall";
                    }
                    else if (drv["CVType"].ToString() == "4")
                    {
                        oCandidate.type = "self";
                    }
                    // The status object is built by GetBasicStatus from the raw CVStatus text.
                    oCandidate.status = GetBasicStatus(drv["CVStatus"].ToString());
                    oCandidate.dateAdded = drv["RDate"].ToString();
                    basic_company oCompany = new basic_company();
                    // The company shares iClientID with current.client, so a generated id appears
                    // identically in both places.
                    oCompany.id = iClientID;
                    oCompany.name = drv["F4"].ToString();
                    oCandidate.company = oCompany;
                    // addedBy copies the already resolved owner, including the -99 Administrator
                    // fallback.
                    oCandidate.addedBy = new basic_addedBy() { id = oCandidate.owner.id, chineseName = oCandidate.owner.chineseName, englishName = oCandidate.owner.englishName };
                    oCandidate.chineseName = drv["A0101"].ToString();
                    oCandidate.tags = GetTagsList(drv["A9901"].ToString());
                    oCandidate.todo_count = int.Parse(drv["ToDoCnt"].ToString());

                    // Gender is 0 unless A0102 is exactly "男" (1) or "女" (2); surrounding spaces
                    // or other text leave it at 0.
                    oCandidate.gender = 0;
                    if (drv["A0102"].ToString() == ("男"))
                    {
                        oCandidate.gender = 1;
                    }
                    else if (drv["A0102"].ToString() == ("女"))
                    {
                        oCandidate.gender = 2;
                    }

                    // Nationality is null-defaulted to '' in the query, so this branch runs for
                    // every row. NationalityBMTOMC turns the stored code into display text.
                    if (!Convert.IsDBNull(drv["Nationality"]) && drv["Nationality"] != null)
                    {
                        oCandidate.nationality = drv["Nationality"].ToString();
                        oCandidate.nationalityText = GlobalView.NationalityBMTOMC(drv["Nationality"].ToString());
                    }
                    oCandidate.school = drv["School"].ToString();
                    oCandidate.address = drv["Address"].ToString();

                    // Both update fields stay unset when A0117 is null or empty, because
                    // FormatA0117 is only called on non-empty text.
                    if (!Convert.IsDBNull(drv["A0117"]) && drv["A0117"] != null && drv["A0117"].ToString() != "") //为空时，用new时间会报错
                    {
                        oCandidate.lastUpdateDate = drv["A0117"].ToString();
                        oCandidate.lastUpdate = FormatA0117(drv["A0117"].ToString());       //友好时间格式
                    }
                    // A01099 defaults to 0, but any non-integer salary text throws here and ends
                    // the mapping through the outer catch.
                    oCandidate.annualSalary = int.Parse(drv["A01099"].ToString());
                    oCandidate.sourceFrom = drv["CVSource"].ToString();
                    List<basic_experiences> oExperiences = new List<basic_experiences>();
                    //开始处理经验表
                    sCommand = "select ID,isnull(IsCur,0) IsCur,ResumeID,isnull(YearB,'') YearB,YearE,Company,isnull(CompanyID,0) CompanyID,F4,F4BM,Industry,IndustryBM,A0204,isnull(A0204BM,'0') A0204BM,F1,F5,isnull(dept,'') dept  from ZPResumeWork where ResumeID=" + iID.ToString() + " order by isnull(IsCur,0) desc,isnull(YearB,'') desc";

                    // Rows arrive current-first (IsCur descending), then by start text descending,
                    // and this order is kept in the experiences list.
                    DataView dvA = oAccess.ExecuteWithQuery(sCommand).Tables[0].DefaultView;
                    foreach (DataRowView drvA in dvA)
                    {
                        // A failing work row is skipped on its own; earlier and later rows are
                        // still added.
                        try
                        {
                            basic_experiences oExpreience = new basic_experiences();
                            if (!Convert.IsDBNull(drvA["YearE"]) && drvA["YearE"] != null)
                            {
                                //ye|2001-01-01,2001,2001-01,2001-01-01 ----see mdl jlrw-work-1.xsd
                                if (drvA["YearE"].ToString().IndexOf("-") > 0 || drvA["YearE"].ToString().Length >= 4)
                                {
                                    oExpreience.end = drvA["YearE"].ToString();
                                }
                            }
                            oExpreience.title = drvA["F1"].ToString();//职位名称
                            oExpreience.dept = drvA["dept"].ToString();//所属部门
                            oExpreience.start = drvA["YearB"].ToString();//"yb=2001-01-01 ,2001,2001-01
                            // CompanyID defaults to 0 in the query; F4 is used as the client city
                            // name, and the industry is left blank with id 0.
                            oExpreience.client = new basic_client() {              //跟老数据可能会有出入，这里默认认为id为0时做了更改。
                            city = new basic_city() { id = 0, name = drvA["F4"].ToString() },
                            industry = new basic_industry() { id = 0, name = "" }, name2 = "", name1 = "", type = "generated", id = int.Parse(drvA["CompanyID"].ToString()), name = drvA["Company"].ToString() };
                            // Only the exact text "1" marks a work row as current; IsCur is
                            // null-defaulted to 0.
                            if (drvA["IsCur"].ToString() == "1")//是否是当前工作经验--jlrw-work-1.xsd
                            {
                                oExpreience.is_current = true;
                            }
                            else
                            {
                                oExpreience.is_current = false;
                            }
                            oExpreience.candidate_id = iID; //属于哪个候选人
                            oExpreience.id = int.Parse(drvA["ID"].ToString());//20120103
                            // The "&#160;" and "&#x20;" entities are replaced before the generic
                            // "&#" removal. If that order were reversed, they would be cut to
                            // "160;" and "x20;" instead of being handled.
                            oExpreience.description = drvA["F5"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");//工作描述
                            oExperiences.Add(oExpreience);
                        }
                        catch (Exception e)
                        {

                        }
                    }

                    oCandidate.experiences = oExperiences;
                    // With no work rows, one current experience is built from the resume row
                    // itself with id 0. Unlike the current client above, it uses the raw F4ID,
                    // which can be 0, rather than the generated id.
                    if (oExperiences.Count == 0)
                    {
                        basic_experiences oExpreience = new basic_experiences();
                        oExpreience.title = drv["A0206"].ToString();//职位名称
                        oExpreience.client = new basic_client() { city = new basic_city() { id = GlobalView.GetGlobalCityBM(drv["A0112"].ToString()), name = drv["A0112"].ToString() }, industry = new basic_industry() { id = GlobalView.GetGlobalIndustryIntBM(drv["A0203"].ToString()), name = drv["A0203"].ToString() }, name2 = "", name1 = "", type = "generated", id = int.Parse(drv["F4ID"].ToString()), name = drv["F4"].ToString() };
                        oExpreience.is_current = true;
                        oExpreience.candidate_id = iID; //属于哪个候选人
                        oExpreience.id = 0;
                        oExperiences.Add(oExpreience);
                        oCandidate.experiences = oExperiences;
                    }

                    oCandidate.lastNote = drv["LastRemark"].ToString();
                    //拼custom_folders文件夹结构目录
                    if (!Convert.IsDBNull(drv["FolderID"]) && drv["FolderID"] != null && drv["FolderID"].ToString().Trim() != "")
                    {
                        try
                        {
                            // The folder number is formed by prefixing "1" to the FolderID text,
                            // so "23" becomes "123" before ObjectExtend.TryInt converts it. The
                            // folder name path comes from GetResumeFolderMC.
                            oCandidate.customFolder = ObjectExtend.TryInt("1" + drv["FolderID"]);
                            oCandidate.customFolderString = GetResumeFolderMC(drv["FolderID"].ToString().Trim());
                        }
                        catch (Exception e)
                        {

                        }
                    }
                    // mfc is set only when MPC is exactly "1"; otherwise it keeps the value
                    // basic_candidate starts with.
                    if (drv["MPC"].ToString() == "1")
                    {
                        oCandidate.mfc = true;
                    }
                    if (!Convert.IsDBNull(drv["A0110"]) && drv["A0110"] != null)
                    {
                        // A0110, PX1, advantage and recommend get the same entity cleanup as work
                        // descriptions, in the same replacement order.
                        oCandidate.A0110 = drv["A0110"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                    }
                    if (!Convert.IsDBNull(drv["PX1"]) && drv["PX1"] != null)
                    {
                        oCandidate.PX1 = drv["PX1"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                    }
                    if (!Convert.IsDBNull(drv["A02031"]) && drv["A02031"] != null)
                    {
                        oCandidate.industrybm = drv["A02031"].ToString();
                    }
                    if (!Convert.IsDBNull(drv["A0203"]) && drv["A0203"] != null)
                    {
                        oCandidate.industrymc = drv["A0203"].ToString();
                    }
                    if (!Convert.IsDBNull(drv["A0204BM"]) && drv["A0204BM"] != null)
                    {
                        oCandidate.functionbm = drv["A0204BM"].ToString();
                    }
                    if (!Convert.IsDBNull(drv["A0204"]) && drv["A0204"] != null)
                    {
                        oCandidate.functionmc = drv["A0204"].ToString();
                    }
                    oCandidate.advantage = drv["advantage"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                    oCandidate.recommend = drv["recommend"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                    oCandidate.dept = drv["A0209"].ToString();
                    oCandidate.qq = drv["CVQQ"].ToString();
                    //20130117,isattentioned
                    oCandidate.isattentioned = 0;
                    // AttentionedList holds user ids, each followed by ";". The user counts as
                    // following this candidate when "id;" appears as a whole entry in that text.
                    if ((";" + drv["AttentionedList"].ToString()).IndexOf(";" + UserID.ToString() + ";") >= 0)
                    {
                        // For example, with AttentionedList "3;15;" and UserID 5, the search for
                        // ";5;" in ";3;15;" fails, so id 15 is not mistaken for 5.
                        oCandidate.isattentioned = 1;
                    }



                    //开始处理教育经验表
                    List<basic_experiencesedu> oEducationeExperiences = new List<basic_experiencesedu>();
                    // Education rows are null-defaulted to empty text and ordered by start text
                    // descending.
                    sCommand = "select ResumeID,isnull(YearB,'') YearB,isnull(YearE,'') YearE,isnull(School,'') School,isnull(F1,'') F1,isnull(F2,'') F2,isnull(F2BM,'') F2BM,isnull(detail,'') detail,isnull(GeneralFlag,'0') GeneralFlag,isnull(F10,'0') F10,isnull(F11,'0') F11 from ZPResumeEdu where ResumeID=" + iID.ToString() + " order by isnull(YearB,'') desc";
                    DataView dvB = oAccess.ExecuteWithQuery(sCommand).Tables[0].DefaultView;
                    // With no education rows, a single entry holding only the A0110 summary is
                    // added when A0110 is not DBNull; otherwise the list stays empty.
                    if (dvB.Count == 0)
                    {
                        basic_experiencesedu oExpreience = new basic_experiencesedu();
                        if (!Convert.IsDBNull(drv["A0110"]) && drv["A0110"] != null) //若教育经历为空，不为*(有可能是白盒)，则只显示教育简述
                        {
                            // This cleanup also removes "&nbsp;". Text longer than 480 characters
                            // is cut to its first 470, so a 480-character summary is kept whole.
                            oExpreience.f8 = drv["A0110"].ToString().Replace("&nbsp;", "").Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                            if (oExpreience.f8.Length > 480)
                            {
                                oExpreience.f8 = oExpreience.f8.Substring(0, 470);
                            }
                            oEducationeExperiences.Add(oExpreience);
                        }
                    }
                    else
                    {
                        foreach (DataRowView drvB in dvB)
                        {
                            try
                            {

                                basic_experiencesedu oExpreience = new basic_experiencesedu();
                                oExpreience.start = drvB["YearB"].ToString();
                                oExpreience.end = drvB["YearE"].ToString();
                                oExpreience.company_name = drvB["School"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                                // A school name over 150 characters after trimming is replaced by
                                // the first 140 characters of the trimmed text, then cleaned
                                // again.
                                if (oExpreience.company_name.Trim().Length > 150)
                                {
                                    oExpreience.company_name = oExpreience.company_name.Trim().Substring(0, 140).Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                                }
                                oExpreience.title = drvB["F1"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                                oExpreience.f6 = drvB["F2BM"].ToString();
                                oExpreience.f6mc = drvB["F2"].ToString();
                                // When only the education name F2 is stored and its code F2BM is
                                // empty, the code is derived from the name with
                                // GetEducationEnglish.
                                if (oExpreience.f6mc.Trim() != "" && oExpreience.f6.Trim() == "")
                                {
                                    oExpreience.f6 = GlobalView.GetEducationEnglish(oExpreience.f6mc);
                                }
                                oExpreience.f8 = drvB["Detail"].ToString().Replace("&nbsp;", "").Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                                // Same length rule as the summary: over 480 characters becomes the
                                // first 470.
                                if (oExpreience.f8.Length > 480)
                                {
                                    oExpreience.f8 = oExpreience.f8.Substring(0, 470);
                                }
                                oExpreience.f7 = drvB["GeneralFlag"].ToString();
                                oExpreience.f10 = drvB["F10"].ToString();
                                oExpreience.f11 = drvB["F11"].ToString();
                                // Rows whose school name and detail are both blank after cleanup
                                // are left out of the list.
                                if (oExpreience.company_name.Trim() != "" || oExpreience.f8.Trim() != "")
                                {
                                    oEducationeExperiences.Add(oExpreience);
                                }
                            }
                            catch (Exception e)
                            {

                            }
                        }
                    }
                    // The list is assigned even when empty, so callers get an empty list rather
                    // than the previous value.
                    oCandidate.educationexperiences = oEducationeExperiences;
                }
                catch (Exception e)
                {

                }
            }
            return oCandidate;
        }
        /// <summary>
        /// 候选人单位性质修正
        /// </summary>
        /// <param name="iID">iID</param>
        public static void ModifyCompanyType(int iID)
        {
            // The whole correction runs in one try; if a query throws, updates already executed
            // stay in place and the remaining work rows are not processed.
            try
            {
                //获取基本查询访问数据类的对象
                TDataAccess oAccess = new TDataAccess();
                string sCommand = "";

                // Every work row of the resume is read with its company name, null-defaulted to
                // ''.
                sCommand = "select ID,isnull(Company,'') Company from ZPResumeWork where ResumeID=" + iID.ToString();
                DataView dv = oAccess.ExecuteWithQuery(sCommand).Tables[0].DefaultView;
                string sCurCompany = "";
                sCommand = "select F4 from ZPResumeInfo where ID=" + iID.ToString();
                // The resume's current company F4 is read once; sCurCompany stays "" when the
                // value is DBNull or null, which turns off the resume-level update below.
                Object ocCurCompany = oAccess.ExecuteScalar(sCommand);
                if (!Convert.IsDBNull(ocCurCompany) && ocCurCompany != null)
                {
                    sCurCompany = ocCurCompany.ToString();
                }

                foreach (DataRowView drv in dv)
                {
                    // Single quotes in the company name are doubled so the name stays one string
                    // literal in the KeyCustomer lookup.
                    sCommand = "select isnull(CustomerType,0) from KeyCustomer where CName='" + drv["Company"].ToString().Replace("'","''") + "'";
                    Object ocType = oAccess.ExecuteScalar(sCommand);
                    // Only a found, non-zero CustomerType causes updates; a company missing from
                    // KeyCustomer or typed 0 leaves its work row unchanged.
                    if (!Convert.IsDBNull(ocType) && ocType != null && ocType.ToString() != "0" )
                    {
                        sCommand = "update ZPResumeWork set CompanyType=" + ocType.ToString() + " where ID=" + drv["ID"].ToString();
                        oAccess.ExecuteNonQuery(sCommand);
                        // The resume's F4Type follows a work row only when its company text equals
                        // F4 exactly. If several rows match, the last one processed sets the final
                        // value.
                        if (sCurCompany != "" && sCurCompany==drv["Company"].ToString())
                        {
                            //修改候选人的单位性质，以中可工作经验为准
                            sCommand = "update ZPResumeInfo set F4Type=" + ocType.ToString() + " where ID=" + iID.ToString();
                            oAccess.ExecuteNonQuery(sCommand);
                        }
                    }
                }
            }
            catch (Exception e)
            {

            }
        }
    }
}
