/*
 * Assembles one candidate record for a client view from a zpresumeinfo row and its rows in
 * ZPResumeWork, ZPResumeEdu and ZPResumeProject, and also decides whether a resume counts as
 * complete. GetBasicCandidateByIDMoreFieldNew runs the main query first. For each row it returns,
 * the method reads the caller's folders, resolves the owner through GlobalView's A01 view and maps
 * the flat columns. It then queries the three child tables, adding one entry built from main-row
 * columns when a child query has no rows, or, for work, when no row could be mapped.
 * UpdateCVIsValid has two overloads: the one-argument form counts work rows and passes the count
 * to the two-argument form, which writes IsValid as 1 or 2. Both methods catch and discard
 * exceptions, so a failure shows up only as missing fields or an unchanged IsValid.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data.OleDb;
using LsDataAccess;
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;

using Newtonsoft;
using Newtonsoft.Json;
namespace SelsaRio.Logic
{
    internal partial class GlobalCandidate
    {
       
        #region  查找候选人数据

        //将候选人转为高人客户端版查看
        public static basic_candidatemorefieldnew GetBasicCandidateByIDMoreFieldNew(int iID, int UserID)
        {
            // Builds the candidate for resume iID. UserID only affects the folder lookup and the
            // followed flag, so two users asking for the same resume can get different folders and
            // isattentioned values.
            TDataAccess TD = new TDataAccess();
            basic_candidatemorefieldnew oC = new basic_candidatemorefieldnew();
            string strSQL = "";
            // id and type are set before any query. If no row matches iID, or mapping throws
            // before the row's own ID is copied, the caller still gets an object carrying the
            // requested id and the type "candidate".
            oC.id = iID;
            oC.type = "candidate";
            strSQL = "select isnull(FCnt,0) FCnt,isnull(A0105,'') A0105,isnull(A0111,'') A0111,isnull(share,1) share,isnull(a0104,'') a0104,isnull(AttentionedList,'') AttentionedList,isnull(CVQQ,'') CVQQ,isnull(WeiXin,'') WeiXin," +
                    "isnull(A0209,'') A0209,isnull(advantage,'') advantage,isnull(recommend,'') recommend,A02031,PX1,isnull(A0116,'') A0116,isnull(email1,'') email1,isnull(FolderID,'') FolderID,isnull(CVSource,'') CVSource,A0110,isnull(A0202,'') A0202,isnull(A0202BMList,'') A0202BMList,F2,ID,A0101,isnull(A0103,'') A0103,A0112,A0124,isnull(A01099,0) A01099,isnull(CVStatus,'') CVStatus,A0203,A0204,isnull(A0204BM,'0') A0204BM,A0206,F4,isnull(WorkCount,0) WorkCount,A0118,A0122,isnull(CreUser,0) CreUser,A9901,A0117," +
                    "isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,isnull(RDate,'') RDate,A0102,isnull(CVType,1) CVType,isnull(Nationality,'') Nationality,isnull(School,'') School,isnull(Address,'') Address,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(emailcnt,0) emailcnt,isnull(MPC,0) MPC,isnull(ZPResumeInfo.LastRemark,'') LastRemark,isnull(MoreF1,'') MoreF1,isnull(MoreF2,'') MoreF2,isnull(MoreF3,'') MoreF3,isnull(MoreF4,'') MoreF4,isnull(MoreF5,'') MoreF5,isnull(MoreF6,'') MoreF6,isnull(MoreF7,'') MoreF7,isnull(MoreF8,'') MoreF8,isnull(MoreF9,'') MoreF9,isnull(MoreF10,'') MoreF10,isnull(MoreF11,'') MoreF11,isnull(MoreF12,'') MoreF12,isnull(MoreF13,'') MoreF13,isnull(MoreF14,'') MoreF14,isnull(MoreF15,'') MoreF15 from zpresumeinfo where ID=" + iID.ToString();
            // The foreach below maps every returned row onto the same oC object. An empty view
            // skips the loop, and oC is returned holding only id and type.
            DataView dvTemp = TD.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
            // These working variables are declared once and reused by the work, education and
            // project sections. Each loop creates a fresh object before filling it, so no values
            // carry over from one child row to the next.
            basic_experiences oworknew = null;
            basic_experiencesedu oeduexperiencesbnew = null;
            basic_experiencesproject oprojectexperiencesbnew = null;
            List<basic_experiences> olistNew = null;
            List<basic_experiencesproject> olistprojectNew = null;
            List<basic_experiencesedu> olisteduNew = null;
            string strIndustrymc = "";
            basic_owner oownernew = null;
            basic_company oc1 = null;
            basic_current ocurrent = null;
            string strIndustryMC = "";
            int iTempCompanyID = 0;
            DataView dvGlobalA01 = null;

            SqlDataReader dr;
            //读取文件夹情况
            foreach (DataRowView drv in dvTemp)
            {
                // This try covers the whole mapping of a row. Any exception, for example int.Parse
                // meeting a non-integer text, skips everything after the failing step, and oC is
                // returned with only the fields set so far.
                try
                {
                    // Folder membership is stored per user in ZPResumeInfo_SC. Only rows whose
                    // SCUser equals the caller's UserID are read, and each FolderID is added as a
                    // string to oC.folders.
                    strSQL = "select FolderID from ZPResumeInfo_SC where SCUser=" + UserID.ToString() + " and ResumeID=" + iID.ToString();
                    dr = TD.ExecuteReader(strSQL);
                    while (dr.Read())
                    {
                        oC.folders.Add(dr["FolderID"].ToString());
                    }
                    // The reader is closed, and TD.Close called, before the same TDataAccess
                    // instance issues the later queries for the work, education and project rows.
                    dr.Close();
                    TD.Close();
                    // These counts come from stored columns on the main row, defaulted to 0 by
                    // isnull. They are not recounted from the child tables read later in this
                    // method.
                    oC.experience_count = int.Parse(drv["WorkCount"].ToString());
                    oC.note_count = int.Parse(drv["RemarkCount"].ToString());
                    oC.shortlist_count = int.Parse(drv["ProCnt"].ToString());

                    // The owner is found by filtering the A01 view on A0188 equal to CreUser. The
                    // first match's A0101 fills both chineseName and englishName. When nothing
                    // matches, the owner id becomes -99 and both names become "Administrator", and
                    // addedBy inherits that fallback further down.
                    dvGlobalA01 = GlobalView.GetGlobalA01();
                    oownernew = new basic_owner();
                    oownernew.id = int.Parse(drv["CreUser"].ToString());
                    dvGlobalA01.RowFilter = "A0188=" + drv["CreUser"].ToString();
                    if (dvGlobalA01.Count > 0)
                    {
                        oownernew.chineseName = dvGlobalA01[0]["A0101"].ToString();
                        oownernew.englishName = dvGlobalA01[0]["A0101"].ToString();
                    }
                    else
                    {
                        oownernew.id = -99;
                        oownernew.chineseName = "Administrator";
                        oownernew.englishName = "Administrator";
                    }
                    oC.owner = oownernew;

                    oC.attachment_count = int.Parse(drv["AnnexCount"].ToString());
                    strIndustryMC = drv["F2"].ToString();
                    if (strIndustryMC.Length > 50)
                    {
                        strIndustryMC = strIndustryMC.Substring(0, 5);
                    }
                    oC.english_level = new { highest = strIndustryMC, highestText = "", highestMC = strIndustryMC, count = 1 };
                    oC.id = int.Parse(drv["ID"].ToString());
                    // education is an anonymous object whose id is fixed at 1. name keeps the raw
                    // A0124 text, and educationText is that same text passed through
                    // GlobalView.GetEducationEnglish.
                    oC.education = new { id = 1, name = drv["A0124"].ToString(), educationText = GlobalView.GetEducationEnglish(drv["A0124"].ToString()) };
                    oC.title = drv["A0206"].ToString();
                    oC.email_count = int.Parse(drv["EMailCnt"].ToString());
                    // strIndustryMC is reused here for the trimmed A0204 text. That possibly
                    // shortened value names both current.function and oC.function, and the
                    // variable is overwritten with A0103 further down.
                    strIndustryMC = drv["A0204"].ToString().Trim();
                    if (strIndustryMC.Length > 11)
                    {
                        strIndustryMC = strIndustryMC.Substring(0, 10);
                    }
                    ocurrent = new basic_current();
                    ocurrent.function = new basic_function() { id = "1", name = strIndustryMC };
                    ocurrent.title = drv["A0206"].ToString();
                    // An F4ID of 0, which is also what isnull yields for NULL, means there is no
                    // linked company. A per-resume id is then made by adding the resume ID to
                    // 33333333, so ID 12 gives 33333345. current.client and oC.company both
                    // receive this same value.
                    iTempCompanyID = int.Parse(drv["F4ID"].ToString());
                    if (iTempCompanyID == 0)
                    {
                        iTempCompanyID = 33333333 + int.Parse(drv["ID"].ToString());
                    }
                    // strIndustrymc, with a lowercase mc, is a separate variable from
                    // strIndustryMC. It holds the A0203 text used for current.client.industry and
                    // oC.industry.
                    strIndustrymc = drv["A0203"].ToString();
                    if (strIndustrymc.Length > 17)
                    {
                        strIndustrymc = strIndustrymc.Substring(0, 16);
                    }
                    ocurrent.client = new basic_client() { city = new basic_city() { id = 1, name = drv["A0112"].ToString() }, name = drv["F4"].ToString(), industry = new basic_industry() { id = 1, name = strIndustrymc }, type = "generated", id = iTempCompanyID };
                    ocurrent.is_current = true;
                    ocurrent.candidate_id = int.Parse(drv["ID"].ToString());
                    ocurrent.id = 1;
                    oC.current = ocurrent;
                    // The function and industry ids are looked up from the full A0204 and A0203
                    // text, while the names carry the possibly shortened strings. The id and the
                    // name can therefore come from texts of different length.
                    oC.function = new Option() { id = GlobalView.GetGlobalFunctionIntBM(drv["A0204"].ToString()), name = strIndustryMC };
                    oC.industry = new Option() { id = GlobalView.GetGlobalIndustryIntBM(drv["A0203"].ToString()), name = strIndustrymc };
                    // The location id comes from GlobalView.GetGlobalCityBM on A0112. The same
                    // A0112 text also names current.client.city, whose id is fixed at 1.
                    oC.location = new basic_location() { id = GlobalView.GetGlobalCityBM(drv["A0112"].ToString()), name = drv["A0112"].ToString() };

                    // A0103 is cut to its first 4 characters before the branches below decide how
                    // to turn it into dateOfBirth.
                    strIndustryMC = drv["A0103"].ToString();
                    if (strIndustryMC.Length > 4)
                    {
                        strIndustryMC = strIndustryMC.Substring(0, 4);
                    }
                    // A two-character numeric value is treated as an age. For "35", the result is
                    // the current year minus 35 followed by "年", and the Replace calls turn that
                    // suffix into "-", giving the year followed by a hyphen.
                    if (strIndustryMC.Length == 2 && TWebShareData.IsNum(strIndustryMC))
                    {
                        //这是年龄，不是生日
                        strIndustryMC = System.Convert.ToString(DateTime.Now.Year - int.Parse(strIndustryMC)) + "年";
                        oC.dateOfBirth = strIndustryMC.Replace("年", "-").Replace("月", "-").Replace("日", "");
                    }
                    else if (strIndustryMC.IndexOf("0101") > 0)
                    {
                        oC.dateOfBirth = strIndustryMC;
                    }
                    else
                    {
                        //这是生日
                        oC.dateOfBirth = strIndustryMC;
                        // This chain pads a single-digit month written between hyphens with a
                        // leading zero, checking -1- through -9- in that order. Only the first
                        // pattern found is replaced, although Replace changes every occurrence of
                        // that one pattern.
                        if (oC.dateOfBirth.IndexOf("-1-") > 0)
                        {
                            oC.dateOfBirth = oC.dateOfBirth.Replace("-1-", "-01-");
                        }
                        else if (oC.dateOfBirth.IndexOf("-2-") > 0)
                        {
                            oC.dateOfBirth = oC.dateOfBirth.Replace("-2-", "-02-");
                        }
                        else if (oC.dateOfBirth.IndexOf("-3-") > 0)
                        {
                            oC.dateOfBirth = oC.dateOfBirth.Replace("-3-", "-03-");
                        }
                        else if (oC.dateOfBirth.IndexOf("-4-") > 0)
                        {
                            oC.dateOfBirth = oC.dateOfBirth.Replace("-4-", "-04-");
                        }
                        else if (oC.dateOfBirth.IndexOf("-5-") > 0)
                        {
                            oC.dateOfBirth = oC.dateOfBirth.Replace("-5-", "-05-");
                        }
                        else if (oC.dateOfBirth.IndexOf("-6-") > 0)
                        {
                            oC.dateOfBirth = oC.dateOfBirth.Replace("-6-", "-06-");
                        }
                        else if (oC.dateOfBirth.IndexOf("-7-") > 0)
                        {
                            oC.dateOfBirth = oC.dateOfBirth.Replace("-7-", "-07-");
                        }
                        else if (oC.dateOfBirth.IndexOf("-8-") > 0)
                        {
                            oC.dateOfBirth = oC.dateOfBirth.Replace("-8-", "-08-");
                        }
                        else if (oC.dateOfBirth.IndexOf("-9-") > 0)
                        {
                            oC.dateOfBirth = oC.dateOfBirth.Replace("-9-", "-09-");
                        }
                    }
                    // englishName is always set to an empty string here, regardless of the row's
                    // contents.
                    oC.englishName = "";
                    // CVType values 1 to 4 map to the four type strings. Any other value leaves
                    // the "candidate" preset in place, and isnull already turns NULL into 1.
                    if (drv["CVType"].ToString() == "1")
                    {
                        oC.type = "candidate";
                    }
                    else if (drv["CVType"].ToString() == "2")
                    {
                        oC.type = "contact";
                    }
                    else if (drv["CVType"].ToString() == "3")
                    {
                        oC.type = "coldcall";
                    }
                    else if (drv["CVType"].ToString() == "4")
                    {
                        oC.type = "self";
                    }
                    oC.email = drv["A0122"].ToString();
                    if (!Convert.IsDBNull(drv["email1"]) && drv["email1"] != null)
                    {
                        oC.email1 = drv["email1"].ToString();
                    }
                    oC.status = GetBasicStatus(drv["CVStatus"].ToString());
                    oC.dateAdded = drv["RDate"].ToString();
                    oc1 = new basic_company();
                    oc1.id = iTempCompanyID;
                    oc1.name = drv["F4"].ToString();
                    oC.company = oc1;
                    // addedBy copies the owner resolved above, including the -99 and
                    // "Administrator" values used when the owner lookup finds no row.
                    oC.addedBy = new basic_addedBy() { id = oC.owner.id, chineseName = oC.owner.chineseName, englishName = oC.owner.englishName };
                    oC.chineseName = drv["A0101"].ToString();
                    oC.tags = GetTagsList(drv["A9901"].ToString());
                    oC.todo_count = int.Parse(drv["ToDoCnt"].ToString());
                    oC.mobile = drv["A0118"].ToString();
                    if (!Convert.IsDBNull(drv["A0116"]) && drv["A0116"] != null)
                    {
                        oC.mobile1 = drv["A0116"].ToString();
                    }
                    // gender is assigned only when A0102 is present and non-empty. "男" gives 1,
                    // "女" gives 2 and any other non-empty text gives 0. When A0102 is empty,
                    // gender keeps whatever value the object already had.
                    if (!Convert.IsDBNull(drv["A0102"]) && drv["A0102"] != null && drv["A0102"].ToString() != "")
                    {
                        oC.gender = 0;
                        if (drv["A0102"].ToString() == "男")
                        {
                            oC.gender = 1;
                        }
                        else if (drv["A0102"].ToString() == "女")
                        {
                            oC.gender = 2;
                        }
                    }
                    if (!Convert.IsDBNull(drv["Nationality"]) && drv["Nationality"] != null)
                    {
                        oC.nationality = drv["Nationality"].ToString();
                        oC.nationalityText = GlobalView.NationalityBMTOMC(drv["Nationality"].ToString());
                    }
                    oC.school = drv["School"].ToString();
                    oC.address = drv["Address"].ToString();
                    if (!Convert.IsDBNull(drv["A0117"]) && drv["A0117"] != null && drv["A0117"].ToString() != "")
                    {
                        oC.lastUpdateDate = drv["A0117"].ToString();
                        oC.lastUpdate = FormatA0117(drv["A0117"].ToString());
                    }
                    // A01099 defaults to 0 through isnull, but a non-integer stored value such as
                    // "12.5" makes int.Parse throw. That aborts the rest of this row's mapping,
                    // including the work, education and project sections.
                    oC.annualSalary = int.Parse(drv["A01099"].ToString());
                    oC.sourceFrom = drv["CVSource"].ToString();

                    #region 工作经历
                    olistNew = new List<basic_experiences>();
                    // Work rows are ordered with current ones first (IsCur descending), then by
                    // YearB descending. YearB is compared as text, so the order is a string order
                    // rather than a date order.
                    strSQL = "select ID,isnull(IsCur,0) IsCur,ResumeID,isnull(YearB,'') YearB,isnull(YearE,'') YearE,Company,isnull(CompanyID,0) CompanyID,F4,F4BM,Industry,IndustryBM,A0204,isnull(A0204BM,'0') A0204BM,F1,F5,isnull(dept,'') dept,isnull(F2,'') F2,isnull(F3,'') F3 from ZPResumeWork where ResumeID=" + iID.ToString() + " order by isnull(IsCur,0) desc,isnull(YearB,'') desc";
                    DataView dvWork = TD.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
                    //读取工作经验
                    foreach (DataRowView drvWork in dvWork)
                    {
                        // Each work row has its own try, so a row that fails to parse is dropped
                        // while the remaining rows are still mapped.
                        try
                        {
                            oworknew = new basic_experiences();
                            oworknew.start = drvWork["YearB"].ToString();
                            oworknew.end = drvWork["YearE"].ToString();
                            // When a work row has no CompanyID, its client id is 55555555 plus the
                            // work row's ID, so work ID 7 gives 55555562. Each unlinked company in
                            // a work history therefore gets a distinct nonzero id.
                            iTempCompanyID = int.Parse(drvWork["CompanyID"].ToString());
                            if (iTempCompanyID == 0)
                            {
                                iTempCompanyID = 55555555 + int.Parse(drvWork["ID"].ToString());
                            }
                            oworknew.title = drvWork["F1"].ToString();
                            oworknew.dept = drvWork["dept"].ToString();
                            oworknew.client = new basic_client() { city = new basic_city() { id = 0, name = drvWork["F4"].ToString() }, industry = new basic_industry() { id = 0, name = "" }, name2 = "", name1 = "", type = "generated", id = iTempCompanyID, name = drvWork["Company"].ToString() };
                            // is_current is true only when the IsCur text is exactly "1". Any
                            // other value, including the isnull default 0, gives false.
                            if (drvWork["IsCur"].ToString() == "1")
                            {
                                oworknew.is_current = true;
                            }
                            else
                            {
                                oworknew.is_current = false;
                            }
                            oworknew.candidate_id = iID;
                            oworknew.id = int.Parse(drvWork["ID"].ToString());
                            // The order of replacements matters. "&#160;" and "&#x20;" must be
                            // handled before the bare "&#" is removed, or they would no longer
                            // match.
                            oworknew.description = drvWork["F5"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                            oworknew.report = drvWork["F2"].ToString();
                            oworknew.subordinate = drvWork["F3"].ToString();
                            olistNew.Add(oworknew);
                        }
                        catch (Exception ea)
                        {
                        }
                    }
                    oC.experiences = olistNew;

                    // This also runs when ZPResumeWork had rows but every one of them threw while
                    // being mapped. The single substitute entry uses F4ID as stored, so its client
                    // id is 0 when no company is linked, unlike the synthetic id given to
                    // current.client.
                    if (olistNew.Count == 0)
                    {
                        //当候选人没有工作经历时，将现任职、现任职与行业，作为工作经历增加
                        oworknew = new basic_experiences();
                        oworknew.title = drv["A0206"].ToString();

                        #region 2017/3/8
                        oworknew.client = new basic_client() { city = new basic_city() { id = GlobalView.GetGlobalCityBM(drv["A0112"].ToString()), name = drv["A0112"].ToString() }, industry = new basic_industry() { id = GlobalView.GetGlobalIndustryIntBM(drv["A0203"].ToString()), name = drv["A0203"].ToString() }, name2 = "", name1 = "", type = "generated", id = int.Parse(drv["F4ID"].ToString()), name = drv["F4"].ToString() };


                        #endregion

                        oworknew.is_current = true;
                        oworknew.candidate_id = iID;
                        oworknew.id = 0;
                        olistNew.Add(oworknew);
                        oC.experiences = olistNew;
                    }
                    #endregion
                    //按文件夹ID逆向取其文件夹名称
                    if (!Convert.IsDBNull(drv["FolderID"]) && drv["FolderID"] != null && drv["FolderID"].ToString().Trim() != "")
                    {
                        try
                        {
                            // customFolder is the result of passing the string "1" + FolderID to
                            // ObjectExtend.TryInt, so FolderID "23" is passed as "123".
                            // customFolderString is resolved separately from the trimmed FolderID.
                            oC.customFolder = ObjectExtend.TryInt("1" + drv["FolderID"]);
                            oC.customFolderString = GetResumeFolderMC(drv["FolderID"].ToString().Trim());
                        }
                        catch (Exception ea)
                        {
                        }
                    }
                    // mfc is set to true only when MPC is exactly "1". Any other value leaves mfc
                    // as it was.
                    if (drv["MPC"].ToString() == "1")
                    {
                        oC.mfc = true;
                    }
                    if (!Convert.IsDBNull(drv["A02031"]) && drv["A02031"] != null)
                    {
                        oC.industrybm = drv["A02031"].ToString();
                    }
                    if (!Convert.IsDBNull(drv["A0203"]) && drv["A0203"] != null)
                    {
                        oC.industrymc = drv["A0203"].ToString();
                    }
                    if (!Convert.IsDBNull(drv["A0204BM"]) && drv["A0204BM"] != null)
                    {
                        oC.functionbm = drv["A0204BM"].ToString();
                    }
                    if (!Convert.IsDBNull(drv["A0204"]) && drv["A0204"] != null)
                    {
                        oC.functionmc = drv["A0204"].ToString();
                    }
                    // advantage and recommend go through the same entity cleanup chain as the work
                    // descriptions, in the same order, so "&#160;" and "&#x20;" are handled before
                    // any bare "&#" is removed.
                    oC.advantage = drv["advantage"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                    oC.recommend = drv["recommend"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                    oC.dept = drv["A0209"].ToString();
                    oC.qq = drv["CVQQ"].ToString();
                    oC.isattentioned = 0;
                    // AttentionedList holds user ids each followed by ";". A whole-entry match on
                    // "UserID;" flags the candidate as followed by this user.
                    if ((";" + drv["AttentionedList"].ToString()).IndexOf(";" + UserID.ToString() + ";") >= 0)
                    {
                        // With AttentionedList "5;12;" and UserID 12, the searched text ";5;12;"
                        // contains ";12;", so the flag is 1. UserID 2 looks for ";2;", which is
                        // not found, so the flag stays 0.
                        oC.isattentioned = 1;
                    }
                    oC.f3 = drv["a0104"].ToString();
                    oC.weixin = drv["WeiXin"].ToString();
                    oC.lastNote = drv["LastRemark"].ToString();
                    // share defaults to 1 through isnull when the column is NULL.
                    oC.ishare = int.Parse(drv["share"].ToString());
                    // When both A0202 and A0202BMList are non-blank, citybm takes A0202 and citymc
                    // takes A0202BMList. When only A0202 is non-blank, citymc is set to an empty
                    // string. When A0202 is blank, none of the three city fields are assigned.
                    if (!Convert.IsDBNull(drv["A0202"]) && drv["A0202"] != null && drv["A0202"].ToString().Trim() != "" && !Convert.IsDBNull(drv["A0202BMList"]) && drv["A0202BMList"] != null && drv["A0202BMList"].ToString().Trim() != "")
                    {
                        oC.citybm = drv["A0202"].ToString();
                        oC.citymc = drv["A0202BMList"].ToString();
                        oC.city = new basic_city() { id = 0, name = drv["A0202"].ToString() };
                    }
                    else if (!Convert.IsDBNull(drv["A0202"]) && drv["A0202"] != null && drv["A0202"].ToString().Trim() != "")
                    {
                        oC.citybm = drv["A0202"].ToString();
                        oC.citymc = "";
                        oC.city = new basic_city() { id = 0, name = drv["A0202"].ToString() };
                    }
                    #region 教育经历
                    olisteduNew = new List<basic_experiencesedu>();
                    // Education rows are ordered by YearB descending as text. No row ID is
                    // selected, so education entries carry no id of their own.
                    strSQL = "select ResumeID,isnull(YearB,'') YearB,isnull(YearE,'') YearE,isnull(School,'') School,isnull(F1,'') F1,isnull(F2,'') F2,isnull(F2BM,'') F2BM,isnull(detail,'') detail,isnull(GeneralFlag,'0') GeneralFlag,isnull(F10,'0') F10,isnull(F11,'0') F11 from ZPResumeEdu where ResumeID=" + iID.ToString() + " order by isnull(YearB,'') desc";
                    DataView dvEdu = TD.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
                    // The fallback entry has only f8 filled, taken from A0110. A0110 is not
                    // wrapped in isnull, so a DBNull value means no entry is added and the
                    // education list stays empty.
                    if (dvEdu.Count == 0)
                    {
                        //当没有教育经历时，将学校，专业，最高学历等信息作为教育经历
                        if (!Convert.IsDBNull(drv["A0110"]) && drv["A0110"] != null)
                        {
                            oeduexperiencesbnew = new basic_experiencesedu();
                            oeduexperiencesbnew.f8 = drv["A0110"].ToString().Replace("&nbsp;", "").Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                            if (oeduexperiencesbnew.f8.Length > 480)
                            {
                                oeduexperiencesbnew.f8 = oeduexperiencesbnew.f8.Substring(0, 470);
                            }
                            olisteduNew.Add(oeduexperiencesbnew);
                        }
                    }
                    else
                    {
                        //读取数据库中存储的教育经历
                        foreach (DataRowView drvEdu in dvEdu)
                        {
                            try
                            {
                                oeduexperiencesbnew = new basic_experiencesedu();
                                oeduexperiencesbnew.start = drvEdu["YearB"].ToString();
                                oeduexperiencesbnew.end = drvEdu["YearE"].ToString();
                                oeduexperiencesbnew.company_name = drvEdu["School"].ToString();
                                // Only school names longer than 150 characters after trimming are
                                // cut to 140 and passed through the entity cleanup chain. Shorter
                                // names are kept exactly as read.
                                if (oeduexperiencesbnew.company_name.Trim().Length > 150)
                                {
                                    oeduexperiencesbnew.company_name = oeduexperiencesbnew.company_name.Trim().Substring(0, 140).Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                                }
                                oeduexperiencesbnew.title = drvEdu["F1"].ToString();
                                oeduexperiencesbnew.f6 = drvEdu["F2BM"].ToString();
                                oeduexperiencesbnew.f6mc = drvEdu["F2"].ToString();
                                // When the F2BM code is blank but the F2 text is not, f6 is filled
                                // by passing that text to GlobalView.GetEducationEnglish.
                                if (oeduexperiencesbnew.f6mc.Trim() != "" && oeduexperiencesbnew.f6.Trim() == "")
                                {
                                    oeduexperiencesbnew.f6 = GlobalView.GetEducationEnglish(oeduexperiencesbnew.f6mc);
                                }
                                oeduexperiencesbnew.f8 = drvEdu["Detail"].ToString().Replace("&nbsp;", "").Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                                if (oeduexperiencesbnew.f8.Length > 480)
                                {
                                    oeduexperiencesbnew.f8 = oeduexperiencesbnew.f8.Substring(0, 470);
                                }
                                oeduexperiencesbnew.f7 = drvEdu["GeneralFlag"].ToString();
                                oeduexperiencesbnew.f10 = drvEdu["F10"].ToString();
                                oeduexperiencesbnew.f11 = drvEdu["F11"].ToString();
                                // An education row is kept only when the school name or the detail
                                // text is non-blank, so a row holding only dates or flags is
                                // dropped.
                                if (oeduexperiencesbnew.company_name.Trim() != "" || oeduexperiencesbnew.f8.Trim() != "")
                                {
                                    olisteduNew.Add(oeduexperiencesbnew);
                                }
                            }
                            catch (Exception ea)
                            {

                            }
                        }
                    }
                    oC.educationexperiences = olisteduNew;
                    #endregion

                    #region 项目经历
                    olistprojectNew = new List<basic_experiencesproject>();
                    // Project rows use the same ordering as work rows: current ones first, then
                    // YearB descending as text.
                    strSQL = "select ResumeID,isnull(YearB,'') YearB,isnull(YearE,'') YearE,isnull(Project,'') Project,isnull(Title,'') Title,isnull(detail,'') detail,isnull(IsCur,0) IsCur from ZPResumeProject where ResumeID=" + iID.ToString() + " order by isnull(IsCur,0) desc,isnull(YearB,'') desc";
                    DataView dvCompany = TD.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
                    // The fallback project entry has only description filled, taken from the
                    // trimmed and cleaned PX1. It is skipped when PX1 is DBNull, because PX1 is
                    // not wrapped in isnull.
                    if (dvCompany.Count == 0)
                    {
                        //当候选人没有项目经历时，将详细记录作为项目经历存在
                        if (!Convert.IsDBNull(drv["PX1"]) && drv["PX1"] != null)
                        {
                            oprojectexperiencesbnew = new basic_experiencesproject();
                            oprojectexperiencesbnew.description = drv["PX1"].ToString().Trim().Replace("&nbsp;", "").Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                            if (oprojectexperiencesbnew.description.Length > 3900)
                            {
                                oprojectexperiencesbnew.description = oprojectexperiencesbnew.description.Substring(0, 3800);
                            }
                            olistprojectNew.Add(oprojectexperiencesbnew);
                        }
                    }
                    else
                    {
                        //读取数据库中存储的项目经历
                        foreach (DataRowView drvCompany in dvCompany)
                        {
                            try
                            {
                                oprojectexperiencesbnew = new basic_experiencesproject();
                                oprojectexperiencesbnew.start = drvCompany["YearB"].ToString();
                                oprojectexperiencesbnew.end = drvCompany["YearE"].ToString();
                                // An end value containing "今" is treated as open-ended and
                                // cleared. A row with a non-blank start and such an end is then
                                // marked is_current. A row with a blank start is never current,
                                // even when its end is blank.
                                if (oprojectexperiencesbnew.end.IndexOf("今") >= 0)
                                {
                                    oprojectexperiencesbnew.end = "";
                                }
                                if (oprojectexperiencesbnew.end.Trim() == "" && oprojectexperiencesbnew.start.Trim() != "")
                                {
                                    oprojectexperiencesbnew.is_current = true;
                                }
                                else
                                {
                                    oprojectexperiencesbnew.is_current = false;
                                }
                                oprojectexperiencesbnew.project_name = drvCompany["Project"].ToString().Trim().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                                if (oprojectexperiencesbnew.project_name.Trim().Length > 95)
                                {
                                    oprojectexperiencesbnew.project_name = oprojectexperiencesbnew.project_name.Substring(0, 90);
                                }
                                oprojectexperiencesbnew.title = drvCompany["Title"].ToString().Trim().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                                if (oprojectexperiencesbnew.title.Trim().Length > 95)
                                {
                                    oprojectexperiencesbnew.title = oprojectexperiencesbnew.title.Substring(0, 90);
                                }
                                oprojectexperiencesbnew.description = drvCompany["Detail"].ToString().Trim().Replace("&nbsp;", "").Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                                if (oprojectexperiencesbnew.description.Length > 3900)
                                {
                                    oprojectexperiencesbnew.description = oprojectexperiencesbnew.description.Substring(0, 3800);
                                }
                                // A project row is kept only when its description or project_name
                                // is non-blank after cleanup and truncation.
                                if (oprojectexperiencesbnew.description.Trim() != "" || oprojectexperiencesbnew.project_name.Trim() != "")
                                {
                                    olistprojectNew.Add(oprojectexperiencesbnew);
                                }
                            }
                            catch (Exception ea)
                            {

                            }
                        }
                    }
                    oC.projectexperiences = olistprojectNew;
                    #endregion

                    oC.marrysituation = drv["A0105"].ToString();
                    oC.account = drv["A0111"].ToString();
                    // FCnt defaults to 0 through isnull. The fifteen MoreF fields below are each
                    // defaulted to an empty string by the query, so none of them reaches the
                    // object as DBNull.
                    oC.fcnt = int.Parse(drv["FCnt"].ToString());

                    #region  更多信息15个
                    oC.moref1 = drv["MoreF1"].ToString();
                    oC.moref2 = drv["MoreF2"].ToString();
                    oC.moref3 = drv["MoreF3"].ToString();
                    oC.moref4 = drv["MoreF4"].ToString();
                    oC.moref5 = drv["MoreF5"].ToString();
                    oC.moref6 = drv["MoreF6"].ToString();
                    oC.moref7 = drv["MoreF7"].ToString();
                    oC.moref8 = drv["MoreF8"].ToString();
                    oC.moref9 = drv["MoreF9"].ToString();
                    oC.moref10 = drv["MoreF10"].ToString();
                    oC.moref11 = drv["MoreF11"].ToString();
                    oC.moref12 = drv["MoreF12"].ToString();
                    oC.moref13 = drv["MoreF13"].ToString();
                    oC.moref14 = drv["MoreF14"].ToString();
                    oC.moref15 = drv["MoreF15"].ToString();
                    #endregion
                }
                catch (Exception ex)
                {
                }
            }
            // oC is returned whether or not a row was found or its mapping was cut short by an
            // exception, so callers cannot tell a missing resume from a partly mapped one by the
            // return value alone.
            return oC;
        }

        /// <summary>
        /// Counts every ZPResumeWork row for the resume, whatever its contents, and passes that
        /// count to the two-argument overload. If the count query throws, the exception is
        /// discarded and IsValid is not touched.
        /// </summary>
        public static void UpdateCVIsValid(int iID)
        {
            try
            {
                TDataAccess TD = new TDataAccess();
                string strSQL = "";
                strSQL = "select count(1) from ZPResumeWork where ResumeID=" + iID.ToString();
                int iWorkCount = int.Parse((TD.ExecuteScalar(strSQL)).ToString());
                UpdateCVIsValid(iID, iWorkCount);
            }
            catch (Exception ea)
            {
            }
        }
        public static void UpdateCVIsValid(int iID, int iWorkCount)
        {
            try
            {
                TDataAccess TD = new TDataAccess();
                string strSQL = "";
                // iValid starts at 2 and becomes 1 only when all three checks pass. With 3 work
                // rows, every listed main column non-blank and one education row that has both
                // School and GeneralFlag, the result is 1. With a single work row, the result is 2
                // and neither select runs.
                int iValid = 2;
                if (iWorkCount >= 2)
                {
                    // The count is "1" only when row iID exists and every listed column is
                    // non-blank. F2 is cast to varchar so that isnull can compare it with an empty
                    // string.
                    strSQL = "select count(1) from zpresumeinfo where id=" + iID.ToString()
                         + " and isnull(A0101,'')<>'' and isnull(A0118,'')<>'' and isnull(A0122,'')<>''"
                              + " and isnull(A0203,'')<>'' and isnull(A0112,'')<>'' and isnull(A0202,'')<>''"
                         + " and isnull(A0102,'')<>'' and isnull(A0124,'')<>''"
                              + " and isnull(cast(F2 as varchar),'')<>'' and isnull(A0103,'')<>'' ";
                    if ((TD.ExecuteScalar(strSQL)).ToString() == "1")
                    {
                        strSQL = "select count(1) from ZPResumeEdu where ResumeID=" + iID.ToString()
                           + " and isnull(School,'')<>'' and isnull(GeneralFlag,'')<>''";
                        // Passes when at least one education row has both School and GeneralFlag
                        // non-blank. A row with only one of the two does not count.
                        if ((TD.ExecuteScalar(strSQL)).ToString() != "0")
                        {
                            iValid = 1;
                        }
                    }
                }
                // The update runs whenever the checks complete, so it writes 2 when any check
                // fails. If one of the queries throws, the catch skips the update and the stored
                // IsValid stays as it was.
                strSQL = "update zpresumeinfo set IsValid=" + iValid.ToString() + " where id=" + iID.ToString();
                TD.ExecuteNonQuery(strSQL);

            }
            catch (Exception ea)
            {
            }
        }

        //更新经不完整还是完整候选人的
        #endregion
    }
}
