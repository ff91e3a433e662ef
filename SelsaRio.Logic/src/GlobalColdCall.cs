/*
 * Builds the candidate and cold-call objects the front end receives, from rows of ZPResumeInfo,
 * its AutoSave copy and the KeyProject_CC table, and keeps attachment rows and counts in step. The
 * loaders that take an id run their own queries through a new TDataAccess and then map the row.
 * The DataRowView overloads only map a row the caller already fetched, and they narrow the folder,
 * work and education views the caller passes in to that resume's id. Mappers that set an owner
 * find it by filtering the view GlobalView.GetGlobalA01 returns on A0188. Status code and colour,
 * tag splitting and the relative time text of FormatA0117 are small helpers shared by these
 * mappers. The attachment methods move rows from temporary ids onto the final resume id and then
 * recount AnnexCount.
 */
using SelsaRio.Core;
using SelsaRio.Entity.Basic;
using LsDataAccess;
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Web;
namespace SelsaRio.Logic
{
    /// <summary>
    /// The class has only static methods and no fields, so no state is kept between calls. Each
    /// method that queries creates its own TDataAccess. The DataRowView overloads change the
    /// RowFilter of the views they are given, so a caller that reuses one view across rows gets it
    /// back filtered to the last row handled.
    /// </summary>
    class GlobalColdCall
    {

        #region  在线简历转换AutoSave
        /// <summary>
        /// 根据冷B库ID取冷B简歷信息
        /// </summary>
        /// <param name="iID"></param>
        /// <returns></returns>
        public static basic_coldcall GetBasicColdCallByID(int iID)
        {
            TDataAccess TD = new TDataAccess();
            string strSQL = "";
            basic_coldcall oResult = new basic_coldcall { id = iID, type = "coldcall" };

            strSQL = "select isnull(F3,'') F3,isnull(A0204MC,'') A0204MC,isnull(F4MC,'') F4MC,ID,CCName,F1,F13,F2,F6,CVStatus,F4,A0204,CCZW,CCC,isnull(F4ID,0) F4ID,isnull(WorkCount,0) WorkCount,F8,CCEmail,A0188,A9901,LastDate,isnull(AnnexCount,0) AnnexCount,isnull(RemarkCount,0) RemarkCount,CCSex,isnull(school,'') school,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(EMailCnt,0) EMailCnt,isnull(SCCount,0) SCCount from KeyProject_CC where ID=" + iID;
            DataView dvResumeInfo = TD.ExecuteWithQuery(strSQL).Tables[0].DefaultView;

            // The body runs once for each row returned for the id and writes into the same oResult
            // on every pass; with no matching row it is skipped and the bare object from above is
            // returned.
            foreach (DataRowView drvResume in dvResumeInfo)
            {
                // Folder ids come from every KeyProject_CC_SC row that points at this cold-call
                // id, with no per-user filter, and are added to folders as strings without
                // skipping blank values.
                strSQL = "select FolderID from KeyProject_CC_SC where CCID=" + iID;
                System.Data.SqlClient.SqlDataReader dr = TD.ExecuteReader(strSQL);
                while (dr.Read())
                {
                    oResult.folders.Add(dr["FolderID"].ToString());
                }
                // The reader and TD are closed before the rest of the mapping; the row's columns
                // are already held in dvResumeInfo, so reading them afterwards needs no open
                // connection.
                dr.Close();
                TD.Close();


                oResult.experience_count = int.Parse(drvResume["WorkCount"].ToString());
                oResult.note_count = int.Parse(drvResume["RemarkCount"].ToString());
                oResult.shortlist_count = int.Parse(drvResume["ProCnt"].ToString());


                // The view from GlobalView.GetGlobalA01 is filtered to the row's A0188, and the
                // first match's A0101 becomes both the Chinese and the English name. With no
                // match, the owner id is replaced by -99 and both names by Administrator. addedBy
                // below copies the owner, so it carries the same fallback.
                DataView A01DV = GlobalView.GetGlobalA01();
                basic_owner tA01 = new basic_owner() { id = int.Parse(drvResume["A0188"].ToString()) };
                A01DV.RowFilter = "A0188=" + drvResume["A0188"].ToString();
                if (A01DV.Count > 0)
                {
                    tA01.chineseName = A01DV[0]["A0101"].ToString(); tA01.englishName = A01DV[0]["A0101"].ToString();
                }
                else
                {
                    tA01.id = -99; tA01.chineseName = "Administrator"; tA01.englishName = "Administrator";
                }
                //取添加人姓名，很重要
                oResult.owner = tA01;


                oResult.attachment_count = int.Parse(drvResume["AnnexCount"].ToString());
                string str1 = "";
                if (str1.Length > 6) { str1 = str1.Substring(0, 5); }
                oResult.english_level = new { meaning = str1, score = "", value = str1, key = 1 };
                oResult.id = int.Parse(drvResume["ID"].ToString());
                // The education object pairs the raw F2 text with the English label that
                // GlobalView.GetEducationEnglish returns for the same text.
                oResult.education = new { id = 1, zh_CN = drvResume["F2"].ToString(), value = GlobalView.GetEducationEnglish(drvResume["F2"].ToString()) };
                oResult.title = drvResume["CCZW"].ToString();
                oResult.email_count = int.Parse(drvResume["EMailCnt"].ToString());
                // The function and industry ids are the numeric codes GlobalView works out from
                // the A0204 and F4 text, while the shown names come from the A0204MC and F4MC
                // columns the query returned.
                oResult.function = new SelsaRio.Entity.Option { id = GlobalView.GetGlobalFunctionIntBM(drvResume["A0204"].ToString()), name = drvResume["A0204MC"].ToString() };
                oResult.industry = new SelsaRio.Entity.Option { id = GlobalView.GetGlobalIndustryIntBM(drvResume["F4"].ToString()), name = drvResume["F4MC"].ToString() };
                oResult.location = new basic_location { id = GlobalView.GetGlobalCityBM(drvResume["F13"].ToString()), name = drvResume["F13"].ToString() };
                // F1 is read in one of three shapes. A two-digit number counts as an age: 35
                // becomes the current year minus 35 followed by 年, and the 年 is then turned into a
                // dash. A value containing 0101 after its first character is treated as a year
                // plus 0101, so YYYY0101 becomes YYYY-00-00. Any other value is copied with any
                // 0101 removed.
                string str2 = drvResume["F1"].ToString();
                if (str2.Length == 2 && TWebShareData.IsNum(str2))
                {
                    str2 = System.Convert.ToString(System.DateTime.Now.Year - int.Parse(str2)) + "年";
                    oResult.dateOfBirth = str2.Replace("年", "-");
                }
                else if (str2.IndexOf("0101") > 0)
                {
                    oResult.dateOfBirth = drvResume["F1"].ToString().Replace("0101", "") + "-00-00";
                }
                else
                {
                    oResult.dateOfBirth = drvResume["F1"].ToString().Replace("0101", "");
                }
                oResult.englishName = "";
                oResult.email = drvResume["CCEmail"].ToString();
                basic_company tCompany = new basic_company { id = 0, name = drvResume["CCC"].ToString() };
                oResult.company = tCompany;
                // addedBy copies the owner's id and names, so it has to be set after owner; both
                // fields then describe the same person.
                oResult.addedBy = new basic_addedBy { id = oResult.owner.id, chineseName = oResult.owner.chineseName, englishName = oResult.owner.englishName };
                oResult.chineseName = drvResume["CCName"].ToString();
                oResult.todo_count = int.Parse(drvResume["ToDoCnt"].ToString());
                oResult.f3 = drvResume["f3"].ToString();
                oResult.mobile = drvResume["F8"].ToString();
                // Here gender is a bool. It is true by default and becomes false only when CCSex
                // is exactly 女; an empty value or any other text stays true.
                oResult.gender = true;//男
                if (drvResume["CCSex"].ToString() == "女")
                { oResult.gender = false; }      //女
                oResult.lastUpdate = drvResume["LastDate"].ToString();
                // F6 is parsed only when it is not DBNull and TWebShareData.IsNum accepts it;
                // otherwise annualSalary keeps the initial value of the new object. If IsNum
                // accepts a number outside the int range, int.Parse throws and the method ends.
                if (!System.Convert.IsDBNull(drvResume["F6"]) && drvResume["F6"] != null && TWebShareData.IsNum(drvResume["F6"].ToString()))
                {
                    oResult.annualSalary = int.Parse(drvResume["F6"].ToString());
                }
            }
            return oResult;

        }
        /// <summary>
        /// 根据简历信息简历信息及权限取顾问端一行简历对应的简历信息，须排序等操作
        /// </summary>
        /// <param name="iID"></param>
        /// <returns></returns>
        public static basic_candidate GetBasicCandidateByID(int iID, int UserID)
        {
            TDataAccess TD = new TDataAccess();

            basic_candidate oResult = new basic_candidate { id = iID, type = "candidate" };
            string strSQL = "";
            // The isnull wrappers give share and CVType a default of 1, A0204BM '0', counts 0 and
            // most text ''. Columns listed bare, such as A0103, A0112, A0117, A0124, A02031, PX1
            // and A0110, come through raw: ToString turns a null into an empty string, or an
            // IsDBNull check further down skips the field.
            strSQL = "select isnull(A0105,'') A0105,isnull(A0111,'') A0111,isnull(share,1) share,isnull(a0104,'') a0104,isnull(AttentionedList,'') AttentionedList,isnull(CVQQ,'') CVQQ,isnull(WeiXin,'') WeiXin,isnull(A0209,'') A0209,isnull(advantage,'') advantage,isnull(recommend,'') recommend,A02031,PX1,isnull(A0116,'') A0116,isnull(email1,'') email1,isnull(FolderID,'') FolderID,isnull(CVSource,'') CVSource,A0110,isnull(A0202,'') A0202,isnull(A0202BMList,'') A0202BMList,F2,ID,A0101,isnull(A0103,'') A0103,A0112,A0124,isnull(A01099,0) A01099,isnull(CVStatus,'') CVStatus,A0203,A0204,isnull(A0204BM,'0') A0204BM,A0206,F4,isnull(WorkCount,0) WorkCount,A0118,A0122,isnull(CreUser,0) CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,isnull(RDate,'') RDate,A0102,isnull(CVType,1) CVType,isnull(Nationality,'') Nationality,isnull(School,'') School,isnull(Address,'') Address,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(emailcnt,0) emailcnt,isnull(MPC,0) MPC,isnull(ZPResumeInfoAutoSave.LastRemark,'') LastRemark from ZPResumeInfoAutoSave where ID=" + iID;
            DataView dvResumeInfo = TD.ExecuteWithQuery(strSQL).Tables[0].DefaultView;

            foreach (DataRowView drvResume in dvResumeInfo)
            {
                try
                {
                    // Unlike the cold-call loader, folders are limited to rows whose SCUser is the
                    // calling UserID, so two users can get different folder lists for the same
                    // resume.
                    strSQL = "select FolderID from ZPResumeInfoAutoSave_SC where SCUser=" + UserID + " and ResumeID=" + iID;
                    System.Data.SqlClient.SqlDataReader dr = TD.ExecuteReader(strSQL);
                    while (dr.Read())
                    {
                        oResult.folders.Add(dr["FolderID"].ToString());
                    }
                    dr.Close();
                    TD.Close();

                    oResult.experience_count = int.Parse(drvResume["WorkCount"].ToString());
                    oResult.note_count = int.Parse(drvResume["RemarkCount"].ToString());
                    oResult.shortlist_count = int.Parse(drvResume["ProCnt"].ToString());
                    DataView A01DV = GlobalView.GetGlobalA01();
                    // The owner comes from CreUser, which the query turns into 0 when null. Id 0
                    // is kept only if GetGlobalA01 holds a row with A0188 0; otherwise the -99
                    // Administrator fallback applies.
                    basic_owner tA01 = new basic_owner() { id = int.Parse(drvResume["CreUser"].ToString()) };
                    A01DV.RowFilter = "A0188=" + drvResume["CreUser"].ToString();
                    if (A01DV.Count > 0)
                    {
                        tA01.chineseName = A01DV[0]["A0101"].ToString(); tA01.englishName = A01DV[0]["A0101"].ToString();
                    }
                    else
                    {
                        tA01.id = -99; tA01.chineseName = "Administrator"; tA01.englishName = "Administrator";
                    }
                    //取添加人姓名，很重要
                    oResult.owner = tA01;

                    oResult.attachment_count = int.Parse(drvResume["AnnexCount"].ToString());
                    // english_level takes F2 and cuts it only when it is longer than 6 characters:
                    // a 7-character value keeps its first 5, while a 6-character value is kept
                    // whole.
                    string str1 = drvResume["F2"].ToString();
                    if (str1.Length > 6) { str1 = str1.Substring(0, 5); }
                    oResult.english_level = new { meaning = str1, score = "", value = str1, key = 1 };
                    oResult.id = int.Parse(drvResume["ID"].ToString());
                    // Here education comes from A0124 rather than F2, and its English value is
                    // looked up by GetEducationEnglish from that same text.
                    oResult.education = new { id = 1, zh_CN = drvResume["A0124"].ToString(), value = GlobalView.GetEducationEnglish(drvResume["A0124"].ToString()) };
                    oResult.title = drvResume["A0206"].ToString();
                    oResult.email_count = int.Parse(drvResume["EMailCnt"].ToString());
                    // The function name is the trimmed A0204, cut to 10 characters only once it is
                    // longer than 11: a 12-character value keeps 10, an 11-character value is kept
                    // whole. The same str is reused as the name of oResult.function below.
                    string str = drvResume["A0204"].ToString().Trim();
                    if (str.Length > 11)
                    {
                        str = str.Substring(0, 10);
                    }
                    basic_current tcurent = new basic_current();

                    tcurent.function = new basic_function { id = "1", name = str };
                    tcurent.title = drvResume["A0206"].ToString();
                    // F4ID is the company id, 0 when null. A value of 0 is replaced by 33333333
                    // plus the resume id, so resume 1200 gets 33334533. The same A00ID goes into
                    // both current.client and company, so the two always agree.
                    int A00ID = int.Parse(drvResume["F4ID"].ToString());
                    if (A00ID == 0)
                    {
                        A00ID = 33333333 + int.Parse(drvResume["ID"].ToString());//[note](说明)<<重要>>：原简历没有在库公司名称的时，需要原公司ID进行增加与ID+33333333
                    }
                    // The industry text A0203 is cut to 16 characters when it is longer than 17.
                    // str2 feeds the industry names of current.client and oResult, while the
                    // industry id is still worked out from the uncut A0203.
                    string str2 = drvResume["A0203"].ToString();
                    if (str2.Length > 17)
                    {
                        str2 = str2.Substring(0, 16);
                    }
                    // current.client takes its city from A0112 and its name from F4. City and
                    // industry get a fixed id of 1, so only the client id carries the real or
                    // generated company id.
                    tcurent.client = new basic_client { city = new basic_city { id = 1, name = drvResume["A0112"].ToString() }, name = drvResume["F4"].ToString(), industry = new basic_industry { id = 1, name = str2 }, type = "generated", id = A00ID };
                    tcurent.is_current = true;
                    tcurent.candidate_id = int.Parse(drvResume["ID"].ToString());
                    tcurent.id = 1;
                    oResult.current = tcurent;
                    oResult.function = new SelsaRio.Entity.Option { id = GlobalView.GetGlobalFunctionIntBM(drvResume["A0204"].ToString()), name = str };
                    oResult.industry = new SelsaRio.Entity.Option { id = GlobalView.GetGlobalIndustryIntBM(drvResume["A0203"].ToString()), name = str2 };
                    oResult.location = new basic_location { id = GlobalView.GetGlobalCityBM(drvResume["A0112"].ToString()), name = drvResume["A0112"].ToString() };
                    // A0103 is first cut to 4 characters. A two-digit number is then read as an
                    // age and turned into the current year minus that number, followed by a dash.
                    // Other values are kept, and the chain below pads the first single-digit month
                    // it finds, testing -1- through -9- in that order, so x-5- becomes x-05-.
                    string str3 = drvResume["A0103"].ToString();
                    if (str3.Length > 4)
                    {
                        str3 = str3.Substring(0, 4);
                    }
                    if (str3.Length == 2 && TWebShareData.IsNum(str3))
                    {
                        str3 = System.Convert.ToString(System.DateTime.Now.Year - int.Parse(str3)) + "年";
                        oResult.dateOfBirth = str3.Replace("年", "-").Replace("月", "-").Replace("日", "");
                    }
                    else if (str3.IndexOf("0101") > 0)
                    {
                        oResult.dateOfBirth = str3;
                    }
                    else
                    {
                        oResult.dateOfBirth = str3;
                        if (oResult.dateOfBirth.IndexOf("-1-") > 0)
                        {
                            oResult.dateOfBirth = oResult.dateOfBirth.Replace("-1-", "-01-");
                        }
                        else if (oResult.dateOfBirth.IndexOf("-2-") > 0)
                        {
                            oResult.dateOfBirth = oResult.dateOfBirth.Replace("-2-", "-02-");
                        }
                        else if (oResult.dateOfBirth.IndexOf("-3-") > 0)
                        {
                            oResult.dateOfBirth = oResult.dateOfBirth.Replace("-3-", "-03-");
                        }
                        else if (oResult.dateOfBirth.IndexOf("-4-") > 0)
                        {
                            oResult.dateOfBirth = oResult.dateOfBirth.Replace("-4-", "-04-");
                        }
                        else if (oResult.dateOfBirth.IndexOf("-5-") > 0)
                        {
                            oResult.dateOfBirth = oResult.dateOfBirth.Replace("-5-", "-05-");
                        }
                        else if (oResult.dateOfBirth.IndexOf("-6-") > 0)
                        {
                            oResult.dateOfBirth = oResult.dateOfBirth.Replace("-6-", "-06-");
                        }
                        else if (oResult.dateOfBirth.IndexOf("-7-") > 0)
                        {
                            oResult.dateOfBirth = oResult.dateOfBirth.Replace("-7-", "-07-");
                        }
                        else if (oResult.dateOfBirth.IndexOf("-8-") > 0)
                        {
                            oResult.dateOfBirth = oResult.dateOfBirth.Replace("-8-", "-08-");
                        }
                        else if (oResult.dateOfBirth.IndexOf("-9-") > 0)
                        {
                            oResult.dateOfBirth = oResult.dateOfBirth.Replace("-9-", "-09-");
                        }
                    }
                    oResult.englishName = "";
                    // CVType sets the type: 1 candidate, 2 contact, 3 coldcall, 4 self. The query
                    // turns null into 1, and any other value leaves the initial candidate.
                    if (drvResume["CVType"].ToString() == "1")
                    {
                        oResult.type = "candidate";
                    }
                    else if (drvResume["CVType"].ToString() == "2")
                    {
                        oResult.type = "contact";
                    }
                    else if (drvResume["CVType"].ToString() == "3")
                    {
                        oResult.type = "coldcall";
                    }
                    else if (drvResume["CVType"].ToString() == "4")
                    {
                        oResult.type = "self";
                    }
                    oResult.email = drvResume["A0122"].ToString();
                    if (!System.Convert.IsDBNull(drvResume["email1"]) && drvResume["email1"] != null)
                        oResult.email1 = drvResume["email1"].ToString();
                    // The status here is built by GlobalCandidate.GetBasicStatus, and tags below
                    // by GlobalCandidate.GetTagsList, not by the methods of the same name in this
                    // class.
                    oResult.status = GlobalCandidate.GetBasicStatus(drvResume["CVStatus"].ToString());
                    oResult.dateAdded = drvResume["RDate"].ToString();
                    basic_company tCompany = new basic_company { id = A00ID, name = drvResume["F4"].ToString() };
                    oResult.company = tCompany;
                    oResult.addedBy = new basic_addedBy { id = oResult.owner.id, chineseName = oResult.owner.chineseName, englishName = oResult.owner.englishName };
                    oResult.chineseName = drvResume["A0101"].ToString();
                    oResult.tags = GlobalCandidate.GetTagsList(drvResume["A9901"].ToString());
                    oResult.todo_count = int.Parse(drvResume["ToDoCnt"].ToString());
                    oResult.mobile = drvResume["A0118"].ToString();
                    if (!System.Convert.IsDBNull(drvResume["A0116"]) && drvResume["A0116"] != null)
                        oResult.mobile1 = drvResume["A0116"].ToString();
                    // Here gender is an int: 1 for 男, 2 for 女 and 0 for any other non-empty value.
                    // An empty or null A0102 skips the block and leaves gender at the object's
                    // initial value.
                    if (!System.Convert.IsDBNull(drvResume["A0102"]) && drvResume["A0102"] != null && drvResume["A0102"].ToString() != "")
                    {
                        oResult.gender = 0;//男
                        if (drvResume["A0102"].ToString() == "男")
                        { oResult.gender = 1; }
                        else if (drvResume["A0102"].ToString() == "女")
                        { oResult.gender = 2; }      //女
                    }
                    if (!System.Convert.IsDBNull(drvResume["Nationality"]) && drvResume["Nationality"] != null)
                    {
                        oResult.nationality = drvResume["Nationality"].ToString();
                        oResult.nationalityText = GlobalView.NationalityBMTOMC(drvResume["Nationality"].ToString());
                    }
                    oResult.school = drvResume["School"].ToString();
                    oResult.address = drvResume["Address"].ToString();
                    // lastUpdateDate keeps the raw A0117 text, while lastUpdate gets the relative
                    // text from FormatA0117; both stay unset when A0117 is null or empty.
                    if (!System.Convert.IsDBNull(drvResume["A0117"]) && drvResume["A0117"] != null && drvResume["A0117"].ToString() != "")
                    {
                        oResult.lastUpdateDate = drvResume["A0117"].ToString();
                        oResult.lastUpdate = FormatA0117(drvResume["A0117"].ToString());
                    }
                    // The query turns a null A01099 into 0, but any text int.Parse rejects throws
                    // here, and the outer catch then ends the whole mapping.
                    oResult.annualSalary = int.Parse(drvResume["A01099"].ToString());
                    oResult.sourceFrom = drvResume["CVSource"].ToString();

                    List<basic_experiences> oeDexpResultItems = new List<basic_experiences>();
                    // Work rows are sorted so the row with IsCur set comes first, then by YearB
                    // descending as text, and the experience list keeps that order.
                    strSQL = "select ID,isnull(IsCur,0) IsCur,ResumeID,isnull(YearB,'') YearB,YearE,Company,isnull(CompanyID,0) CompanyID,F4,F4BM,Industry,IndustryBM,A0204,isnull(A0204BM,'0') A0204BM,F1,F5,isnull(dept,'') dept,isnull(F2,'') F2,isnull(F3,'') F3 from ZPResumeWorkAutoSave where ResumeID=" + iID + " order by isnull(IsCur,0) desc,isnull(YearB,'') desc";
                    DataView dvExp = TD.ExecuteWithQuery(strSQL).Tables[0].DefaultView;

                    foreach (DataRowView drvExp in dvExp)
                    {
                        try
                        {
                            basic_experiences oTempExp = new basic_experiences();

                            // end is filled only when YearE is present and either has a dash after
                            // its first character or is at least four characters long; shorter
                            // values without a dash leave end unset.
                            if (!System.Convert.IsDBNull(drvExp["YearE"]) && drvExp["YearE"] != null)
                            {
                                if (drvExp["YearE"].ToString().IndexOf("-") > 0 || drvExp["YearE"].ToString().Length >= 4)
                                {
                                    oTempExp.end = drvExp["YearE"].ToString();
                                }
                            }
                            // A work row with no known company (CompanyID 0 after isnull) gets
                            // 55555555 plus its own work row id, so row 7 gets 55555562. The base
                            // here differs from the 33333333 used for the resume's current
                            // company.
                            int CompanyID = int.Parse(drvExp["CompanyID"].ToString());
                            if (CompanyID == 0)
                            {
                                CompanyID = 55555555 + int.Parse(drvExp["ID"].ToString());//[note](说明)<<重要>>：原简历公司没有在库公司名称的时，需要原公司ID进行增加与iID+55555555
                            }
                            oTempExp.title = drvExp["F1"].ToString();
                            oTempExp.dept = drvExp["dept"].ToString();
                            oTempExp.start = drvExp["YearB"].ToString();
                            // Each work client takes its city name from the work row's F4, gets an
                            // empty industry with id 0, and is typed generated.
                            oTempExp.client = new basic_client { city = new basic_city { id = 0, name = drvExp["F4"].ToString() }, industry = new basic_industry { id = 0, name = "" }, name2 = "", name1 = "", type = "generated", id = CompanyID, name = drvExp["Company"].ToString() };
                            if (drvExp["IsCur"].ToString() == "1")
                            {
                                oTempExp.is_current = true;
                            }
                            else
                            {
                                oTempExp.is_current = false;

                            }
                            oTempExp.candidate_id = iID;
                            oTempExp.id = int.Parse(drvExp["ID"].ToString());
                            // The entity text is removed in this order: "&#160;" first, "&#x20;"
                            // turned into a space, then any leftover "&#". Removing "&#" first
                            // would break the two longer patterns.
                            oTempExp.description = drvExp["F5"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                            oTempExp.report = drvExp["F2"].ToString();
                            oTempExp.subordinate = drvExp["F3"].ToString();
                            oeDexpResultItems.Add(oTempExp);

                        }
                        catch (Exception EX102)
                        {
                        }
                    }
                    oResult.experiences = oeDexpResultItems;

                    // With no work rows, a single entry is built from the resume row itself: A0206
                    // as title, and A0112 and A0203 mapped to GlobalView codes. F4ID is used as
                    // the id without the 33333333 step, so an unknown company shows id 0 here. The
                    // entry has id 0 and is marked current.
                    if (oeDexpResultItems.Count == 0)//顾问端上传简历没有顾问解析时，通过人员表一条最近的概要工作经验显示在前端
                    {
                        basic_experiences oTempExp = new basic_experiences();
                        oTempExp.title = drvResume["A0206"].ToString();
                        oTempExp.client = new basic_client { city = new basic_city { id = GlobalView.GetGlobalCityBM(drvResume["A0112"].ToString()), name = drvResume["A0112"].ToString() }, industry = new basic_industry { id = GlobalView.GetGlobalIndustryIntBM(drvResume["A0203"].ToString()), name = drvResume["A0203"].ToString() }, name2 = "", name1 = "", type = "generated", id = int.Parse(drvResume["F4ID"].ToString()), name = drvResume["F4"].ToString() };
                        oTempExp.is_current = true;
                        oTempExp.candidate_id = iID;
                        oTempExp.id = 0;
                        oeDexpResultItems.Add(oTempExp);
                        oResult.experiences = oeDexpResultItems;
                    }

                    // customFolder puts 1 in front of FolderID before TryInt, so leading zeros
                    // still change the number: 0203 gives 10203 while 203 gives 1203.
                    // customFolderString gets its text from GlobalCandidate.GetResumeFolderMC. An
                    // exception in either call is caught and leaves the remaining field unset.
                    if (!System.Convert.IsDBNull(drvResume["FolderID"]) && drvResume["FolderID"] != null && drvResume["FolderID"].ToString().Trim() != "")
                    {
                        try
                        {
                            oResult.customFolder = ("1" + drvResume["FolderID"]).TryInt();
                            oResult.customFolderString = GlobalCandidate.GetResumeFolderMC(drvResume["FolderID"].ToString().Trim());
                        }
                        catch (Exception EX032)
                        {
                        }
                    }
                    if (drvResume["MPC"].ToString() == "1")
                    {
                        oResult.mfc = true;
                    }
                    if (!System.Convert.IsDBNull(drvResume["PX1"]) && drvResume["PX1"] != null)
                    {
                        // PX1, like advantage and recommend below, goes through the same three
                        // entity replacements, in the same order, as the work description.
                        oResult.PX1 = drvResume["PX1"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                    }
                    if (!System.Convert.IsDBNull(drvResume["A02031"]) && drvResume["A02031"] != null)
                    {
                        oResult.industrybm = drvResume["A02031"].ToString();
                    }
                    if (!System.Convert.IsDBNull(drvResume["A0203"]) && drvResume["A0203"] != null)
                    {
                        oResult.industrymc = drvResume["A0203"].ToString();
                    }
                    if (!System.Convert.IsDBNull(drvResume["A0204BM"]) && drvResume["A0204BM"] != null)
                    {
                        oResult.functionbm = drvResume["A0204BM"].ToString();
                    }
                    if (!System.Convert.IsDBNull(drvResume["A0204"]) && drvResume["A0204"] != null)
                    {
                        oResult.functionmc = drvResume["A0204"].ToString();
                    }

                    oResult.advantage = drvResume["advantage"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                    oResult.recommend = drvResume["recommend"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                    oResult.dept = drvResume["A0209"].ToString();
                    oResult.qq = drvResume["CVQQ"].ToString();


                    oResult.isattentioned = 0;
                    // The list gets a ; in front and is searched for ;UserID;, so only a whole
                    // entry followed by ; matches. With the list 5;12; user 12 matches and user 2
                    // does not. A last entry with no trailing ;, as in 5;12, is not found.
                    if ((";" + drvResume["AttentionedList"].ToString()).IndexOf(";" + UserID.ToString() + ";") >= 0)
                    {
                        oResult.isattentioned = 1;
                    }
                    oResult.f3 = drvResume["a0104"].ToString();
                    oResult.weixin = drvResume["WeiXin"].ToString();

                    oResult.lastNote = "";
                    // share is 1 when null (from the query) and is parsed into ishare; any other
                    // non-integer text throws into the outer catch.
                    oResult.ishare = int.Parse(drvResume["share"].ToString());

                    // When both A0202 and A0202BMList are non-blank, citybm takes A0202 and citymc
                    // takes A0202BMList. With only A0202 set, citymc is empty. With A0202 blank,
                    // none of the three city fields is touched.
                    if (!System.Convert.IsDBNull(drvResume["A0202"]) && drvResume["A0202"] != null && drvResume["A0202"].ToString().Trim() != "" && !System.Convert.IsDBNull(drvResume["A0202BMList"]) && drvResume["A0202BMList"] != null && drvResume["A0202BMList"].ToString().Trim() != "")
                    {
                        oResult.citybm = drvResume["A0202"].ToString();
                        oResult.citymc = drvResume["A0202BMList"].ToString();
                        oResult.city = new basic_city { id = 0, name = drvResume["A0202"].ToString() };
                    }
                    else if (!System.Convert.IsDBNull(drvResume["A0202"]) && drvResume["A0202"] != null && drvResume["A0202"].ToString().Trim() != "")
                    {
                        oResult.citybm = drvResume["A0202"].ToString();
                        oResult.citymc = "";
                        oResult.city = new basic_city { id = 0, name = drvResume["A0202"].ToString() };
                    }

                    List<basic_experiencesedu> oeEduResultItems = new List<basic_experiencesedu>();
                    strSQL = "select ResumeID,isnull(YearB,'') YearB,isnull(YearE,'') YearE,isnull(School,'') School,isnull(F1,'') F1,isnull(F2,'') F2,isnull(F2BM,'') F2BM,isnull(detail,'') detail,isnull(GeneralFlag,'0') GeneralFlag,isnull(F10,'0') F10,isnull(F11,'0') F11 from ZPResumeEduAutoSave where ResumeID=" + iID + " order by isnull(YearB,'') desc";
                    DataView dvEdu = TD.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
                    // When ZPResumeEduAutoSave has no rows and A0110 is not null, education falls
                    // back to a single entry that holds only the cleaned A0110 text in f8. &nbsp;
                    // is removed before the other entity replacements. Text longer than 480
                    // characters is cut to 470, so 500 characters become 470, while exactly 480
                    // stay whole.
                    if (dvEdu.Count == 0 && !Convert.IsDBNull(drvResume["A0110"]) && drvResume["A0110"] != null)//说明:如果教育背景没有解析，需要将人员表一条结果列入教育经历以区分学历
                    {

                        basic_experiencesedu oTemExpEdu = new basic_experiencesedu();
                        oTemExpEdu.f8 = drvResume["A0110"].ToString().Replace("&nbsp;", "").Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                        if (oTemExpEdu.f8.Length > 480)
                        {
                            oTemExpEdu.f8 = oTemExpEdu.f8.Substring(0, 470);
                        }
                        oeEduResultItems.Add(oTemExpEdu);
                    }
                    else
                    {
                        foreach (DataRowView drvEdu in dvEdu)
                        {
                            try
                            {
                                basic_experiencesedu oTemExpEdu = new basic_experiencesedu();
                                oTemExpEdu.start = drvEdu["YearB"].ToString();
                                oTemExpEdu.end = drvEdu["YearE"].ToString();
                                oTemExpEdu.company_name = drvEdu["School"].ToString();
                                // A school name longer than 150 characters after trimming is cut
                                // to 140 and then cleaned of entities, so the result can end up
                                // shorter than 140. Names of 150 characters or fewer keep their
                                // entities.
                                if (oTemExpEdu.company_name.Trim().Length > 150)
                                {
                                    oTemExpEdu.company_name = oTemExpEdu.company_name.Trim().Substring(0, 140).Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                }
                                oTemExpEdu.title = drvEdu["F1"].ToString();
                                oTemExpEdu.f6 = drvEdu["F2BM"].ToString();
                                oTemExpEdu.f6mc = drvEdu["F2"].ToString();
                                oTemExpEdu.f8 = drvEdu["detail"].ToString().Replace("&nbsp;", "").Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                if (oTemExpEdu.f8.Length > 480)
                                {
                                    oTemExpEdu.f8 = oTemExpEdu.f8.Substring(0, 470);
                                }
                                oTemExpEdu.f7 = drvEdu["GeneralFlag"].ToString();
                                oTemExpEdu.f10 = drvEdu["F10"].ToString();
                                oTemExpEdu.f11 = drvEdu["F11"].ToString();
                                // An education row is kept only if its school or its detail text
                                // is non-blank; rows with both empty are dropped, so the list can
                                // be shorter than dvEdu.
                                if (oTemExpEdu.company_name.Trim() != "" || oTemExpEdu.f8.Trim() != "")
                                {
                                    oeEduResultItems.Add(oTemExpEdu);
                                }
                            }
                            catch (Exception EX103)
                            {
                            }
                        }

                    }
                    oResult.educationexperiences = oeEduResultItems;

                    oResult.marrysituation = drvResume["A0105"].ToString();
                    oResult.account = drvResume["A0111"].ToString();

                }
                catch (Exception ex)
                {

                }



            }


            return oResult;
        }
        /// <summary>
        /// 根据简历信息简历信息及权限取顾问端一行简历对应的简历信息，须排序等操作
        /// </summary>
        /// <param name="drv"></param>
        /// <returns></returns>
        public static basic_candidate GetBasicCandidateByDataRowView(System.Data.DataRowView drv, System.Data.DataView dvSC, int UserID, System.Data.DataView dvWork, System.Data.DataView dvEdu)
        {

            basic_candidate oResult = new basic_candidate { id = int.Parse(drv["ID"].ToString()), type = "candidate" };

            if (dvSC != null)
            {
                // Blank FolderID entries are skipped here, while the loaders that query by id add
                // every folder row they read.
                dvSC.RowFilter = "ResumeID=" + drv["ID"].ToString();
                foreach (DataRowView drvSC in dvSC)
                {
                    if (drvSC["FolderID"].ToString().Trim() != "")
                    {
                        oResult.folders.Add(drvSC["FolderID"].ToString());
                    }
                }
            }
            oResult.experience_count = int.Parse(drv["WorkCount"].ToString());
            oResult.note_count = int.Parse(drv["RemarkCount"].ToString());
            oResult.shortlist_count = int.Parse(drv["ProCnt"].ToString());
            DataView A01DV = GlobalView.GetGlobalA01();
            basic_owner tA01 = new basic_owner() { id = int.Parse(drv["CreUser"].ToString()) };
            A01DV.RowFilter = "A0188=" + drv["CreUser"].ToString();
            // There is no fallback here. With no matching A0188, the owner keeps CreUser as its id
            // with no names set, and addedBy copies that.
            if (A01DV.Count > 0)
            {
                tA01.chineseName = A01DV[0]["A0101"].ToString(); tA01.englishName = A01DV[0]["A0101"].ToString();
            }
            oResult.owner = tA01;


            oResult.attachment_count = int.Parse(drv["AnnexCount"].ToString());
            // english_level keeps up to 10 characters of F2, cut only when longer than 11, and has
            // no key member, unlike the id loaders.
            string str1 = drv["F2"].ToString();
            if (str1.Length > 11) { str1 = str1.Substring(0, 10); }
            oResult.english_level = new { meaning = "", score = "", value = str1 };
            oResult.id = int.Parse(drv["ID"].ToString());
            if (!System.Convert.IsDBNull(drv["A0202"]) && drv["A0202"] != null && drv["A0202"].ToString().Trim() != "")
            {
                oResult.city = new basic_city { id = 1, name = drv["A0202"].ToString() };
            }
            oResult.education = new { id = 0, zh_CN = drv["A0124"].ToString() };
            oResult.email_count = int.Parse(drv["EMailCnt"].ToString());
            string str = drv["A0204"].ToString().Trim();
            if (str.Length > 11)
            {
                str = str.Substring(0, 10);
            }
            basic_current tcurent = new basic_current();

            tcurent.function = new basic_function { id = "1", name = str };
            tcurent.title = drv["A0206"].ToString();
            int A00ID = int.Parse(drv["F4ID"].ToString());
            if (A00ID == 0)
            {
                A00ID = 33333333 + int.Parse(drv["ID"].ToString());//[note](说明)<<重要>>：原简历没有在库公司名称的时，需要原公司ID进行增加与ID+33333333
            }
            string str2 = drv["A0203"].ToString();
            if (str2.Length > 17)
            {
                str2 = str2.Substring(0, 16);
            }
            // Every ? is removed from the company name, both for current.client here and for
            // company below. The loaders that query by id keep F4 unchanged.
            tcurent.client = new basic_client { city = new basic_city { id = 1, name = drv["A0112"].ToString() }, name = drv["F4"].ToString().Replace("?", ""), industry = new basic_industry { id = 1, name = str2.ToString() }, type = "generated", id = A00ID };
            tcurent.is_current = true;
            tcurent.candidate_id = int.Parse(drv["ID"].ToString());
            tcurent.id = 1;
            oResult.current = tcurent;
            // The location name is A0112 cut to its first 2 characters once it is longer than 3: a
            // 4-character value keeps 2, a 3-character value is kept whole. The id is fixed to 1
            // instead of being looked up.
            string str3 = drv["A0112"].ToString();
            if (str3.Length > 3)
            {
                str3 = str3.Substring(0, 2);
            }
            oResult.location = new basic_location { id = 1, name = str3 };
            // dateOfBirth is the first 4 characters of A0103. When exactly four digits remain and
            // GetBirthdayShowStyleParam returns 1, the value is replaced by the current year minus
            // it, which is an age. An exception there is caught and keeps the four characters.
            string str4 = drv["A0103"].ToString();
            if (str4.Length > 4)
            {
                str4 = str4.Substring(0, 4);
            }
            oResult.dateOfBirth = str4;

            if (oResult.dateOfBirth.Trim().Length == 4 && GlobalView.GetBirthdayShowStyleParam() == "1")
            {
                try
                {
                    if (TWebShareData.IsNum(oResult.dateOfBirth.Trim()))
                    {
                        oResult.dateOfBirth = Convert.ToString(System.DateTime.Now.Year - Convert.ToInt32(oResult.dateOfBirth.Trim()));
                    }
                }
                catch (Exception ex)
                {
                }
            }


            oResult.englishName = "";
            if (drv["CVType"].ToString() == "1")
            {
                oResult.type = "candidate";
            }
            else if (drv["CVType"].ToString() == "2")
            {
                oResult.type = "contact";
            }
            else if (drv["CVType"].ToString() == "3")
            {
                oResult.type = "coldcall";
            }
            else if (drv["CVType"].ToString() == "4")
            {
                oResult.type = "self";
            }
            oResult.email = drv["A0122"].ToString();
            oResult.status = GlobalCandidate.GetBasicStatus(drv["CVStatus"].ToString());
            basic_company tCompany = new basic_company { id = A00ID, name = drv["F4"].ToString().Replace("?", "") };
            oResult.company = tCompany;
            oResult.addedBy = new basic_addedBy { id = oResult.owner.id, chineseName = oResult.owner.chineseName, englishName = oResult.owner.englishName };
            // chineseName is the trimmed A0101, cut to 12 characters only when it is longer than
            // 15, so names of 13 to 15 characters pass whole.
            string str5 = drv["A0101"].ToString().Trim();
            if (str5.Length > 15)
            {
                str5 = str5.Substring(0, 12);
            }
            oResult.chineseName = str5;
            oResult.tags = GlobalCandidate.GetTagsList(drv["A9901"].ToString());
            oResult.todo_count = int.Parse(drv["todocnt"].ToString());
            oResult.mobile = drv["A0118"].ToString();
            oResult.gender = 0;//男
            if (drv["A0102"].ToString() == "男")
            { oResult.gender = 1; }
            else if (drv["A0102"].ToString() == "女")
            { oResult.gender = 2; }      //女
            if (!System.Convert.IsDBNull(drv["A0117"]) && drv["A0117"] != null && drv["A0117"].ToString() != "")
            {
                oResult.lastUpdateDate = drv["A0117"].ToString();
                oResult.lastUpdate = FormatA0117(drv["A0117"].ToString());
            }
            oResult.rdate = drv["RDate"].ToString();
            oResult.annualSalary = int.Parse(drv["A01099"].ToString());
            oResult.lastNote = drv["LastRemark"].ToString();
            if (drv["MPC"].ToString() == "1")
            {
                oResult.mfc = true;
            }

            #region  工作经验
            if (dvWork != null)
            {
                List<basic_experiences> oeDexpResultItems = new List<basic_experiences>();
                // Work rows for this resume are filtered out of dvWork in that view's own order.
                // Each entry carries only start, end, title, company and the current flag, with no
                // description or department. A row that fails to parse is skipped.
                dvWork.RowFilter = "ResumeID=" + drv["ID"].ToString();
                foreach (DataRowView drvExp in dvWork)
                {
                    try
                    {
                        basic_experiences oTempExp = new basic_experiences();
                        oTempExp.start = drvExp["YearB"].ToString();
                        oTempExp.end = drvExp["YearE"].ToString();
                        oTempExp.title = drvExp["F1"].ToString();
                        int CompanyID = int.Parse(drvExp["CompanyID"].ToString());
                        if (CompanyID == 0)
                        {
                            CompanyID = 55555555 + int.Parse(drvExp["ID"].ToString());//[note](说明)<<重要>>：原简历公司没有在库公司名称的时，需要原公司ID进行增加与iID+55555555
                        }
                        oTempExp.client = new basic_client { city = new basic_city { id = 0, name = "" }, industry = new basic_industry { id = 0, name = "" }, name2 = "", name1 = "", type = "generated", id = CompanyID, name = drvExp["Company"].ToString() };
                        if (drvExp["IsCur"].ToString() == "1")
                        {
                            oTempExp.is_current = true;
                        }
                        else
                        {
                            oTempExp.is_current = false;

                        }
                        oTempExp.candidate_id = int.Parse(drv["ID"].ToString());
                        oTempExp.id = int.Parse(drvExp["ID"].ToString());
                        oeDexpResultItems.Add(oTempExp);
                    }
                    catch (Exception EX102)
                    {
                    }
                }
                oResult.experiences = oeDexpResultItems;
            }
            #endregion

            #region  教育经历
            if (dvEdu != null)
            {
                List<basic_experiencesedu> oeEduResultItems = new List<basic_experiencesedu>();

                // Education rows are filtered the same way and carry dates, school, F1, F2, F2BM
                // and GeneralFlag; the detail text is not read here.
                dvEdu.RowFilter = "ResumeID=" + drv["ID"].ToString();
                foreach (DataRowView drvEdu in dvEdu)
                {
                    try
                    {
                        basic_experiencesedu oTemExpEdu = new basic_experiencesedu();
                        oTemExpEdu.start = drvEdu["YearB"].ToString();
                        oTemExpEdu.end = drvEdu["YearE"].ToString();
                        oTemExpEdu.company_name = drvEdu["School"].ToString();
                        if (oTemExpEdu.company_name.Trim().Length > 150)
                        {
                            oTemExpEdu.company_name = oTemExpEdu.company_name.Trim().Substring(0, 140).Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                        }
                        oTemExpEdu.title = drvEdu["F1"].ToString();
                        oTemExpEdu.f6 = drvEdu["F2BM"].ToString();
                        oTemExpEdu.f6mc = drvEdu["F2"].ToString();
                        oTemExpEdu.f7 = drvEdu["GeneralFlag"].ToString();
                        if (oTemExpEdu.company_name.Trim() != "" || oTemExpEdu.f8.Trim() != "")
                        {
                            oeEduResultItems.Add(oTemExpEdu);
                        }
                    }
                    catch (Exception EX103)
                    {
                    }
                }
                oResult.educationexperiences = oeEduResultItems;
            }
            #endregion

            oResult.dept = drv["A0209"].ToString();
            oResult.school = drv["school"].ToString();
            oResult.sourceFrom = drv["CVSource"].ToString();


            oResult.isattentioned = 0;
            // The follow check looks for the whole entry "id;" in the list, the same as in
            // GetBasicCandidateByID.
            if ((";" + drv["AttentionedList"].ToString()).IndexOf(";" + UserID.ToString() + ";") >= 0)
            {
                oResult.isattentioned = 1;
            }

            return oResult;
        }
        /// <summary>
        /// 根据冷B库ID取冷B简歷信息 ForCustomerRY
        /// </summary>
        /// <param name="iID"></param>
        /// <returns></returns>
        public static basic_coldcall GetBasicColdCallByIDForCustomerRY(int iID, System.Data.DataRowView drv)
        {
            TDataAccess TD = new TDataAccess();
            basic_coldcall oResult = new basic_coldcall { id = iID, type = "coldcall" };

            oResult.id = int.Parse(drv["ID"].ToString());
            oResult.title = drv["A0206"].ToString();


            #region 当前工作经验  memo代出版公司的cusotm用的公司名
            string str = drv["A0204"].ToString().Trim();
            if (str.Length > 11)
            {
                str = str.Substring(0, 10);
            }
            basic_current tcurent = new basic_current();

            tcurent.function = new basic_function { id = "1", name = str };
            tcurent.title = drv["A0206"].ToString();
            int A00ID = int.Parse(drv["F4ID"].ToString());
            if (A00ID == 0)
            {
                A00ID = 33333333 + int.Parse(drv["ID"].ToString());//[note](说明)<<重要>>：原简历没有在库公司名称的时，需要原公司ID进行增加与ID+33333333
            }
            string str2 = drv["A0203"].ToString();
            if (str2.Length > 17)
            {
                str2 = str2.Substring(0, 16);
            }
            tcurent.client = new basic_client { city = new basic_city { id = 1, name = drv["A0112"].ToString() }, name = drv["F4"].ToString(), industry = new basic_industry { id = 1, name = str2.ToString() }, type = "generated", id = A00ID };
            tcurent.is_current = true;
            tcurent.candidate_id = int.Parse(drv["ID"].ToString());
            tcurent.id = 1;
            oResult.current = tcurent;
            #endregion




            oResult.englishName = "";
            // CVType 1 and 3 both give coldcall and 2 gives contact; any other value, 4 included,
            // keeps the coldcall set at construction.
            if (drv["CVType"].ToString() == "1")
            {
                oResult.type = "coldcall";
            }
            else if (drv["CVType"].ToString() == "2")
            {
                oResult.type = "contact";
            }
            else if (drv["CVType"].ToString() == "3")
            {
                oResult.type = "coldcall";
            }
            oResult.email = drv["A0122"].ToString();
            if (!System.Convert.IsDBNull(drv["email1"]) && drv["email1"] != null)
                oResult.email1 = drv["email1"].ToString();
            // The status comes from this class's GetBasicStatus, so it carries the coldcall_status
            // type and the colour from GetStatusColor.
            oResult.status = GetBasicStatus(drv["CVStatus"].ToString());
            oResult.dateAdded = drv["RDate"].ToString();
            basic_company tCompany = new basic_company { id = A00ID, name = drv["F4"].ToString() };
            oResult.company = tCompany;
            oResult.addedBy = new basic_addedBy { id = oResult.owner.id, chineseName = oResult.owner.chineseName, englishName = oResult.owner.englishName };
            oResult.chineseName = drv["A0101"].ToString();
            // lastUpdate is the raw A0117 text here, not the relative text from FormatA0117.
            oResult.lastUpdate = drv["A0117"].ToString();
            oResult.annualSalary = int.Parse(drv["A01099"].ToString());

            return oResult;
        }

        /// <summary>
        /// 根据冷B信息简历信息及权限取冷B行中的简歷信息ForCustomerLSR
        /// </summary>
        /// <param name="drv"></param>
        /// <returns></returns>
        public static basic_coldcall GetBasicColdCallByDataRowViewForCustomerLSR(System.Data.DataRowView drv, int F4ID)
        {

            basic_coldcall oResult = new basic_coldcall { id = int.Parse(drv["ID"].ToString()), type = "coldcall" };


            oResult.experience_count = int.Parse(drv["WorkCount"].ToString());
            oResult.note_count = int.Parse(drv["RemarkCount"].ToString());
            oResult.shortlist_count = int.Parse(drv["ProCnt"].ToString());
            DataView A01DV = GlobalView.GetGlobalA01();
            basic_owner tA01 = new basic_owner() { id = int.Parse(drv["CreUser"].ToString()) };
            A01DV.RowFilter = "A0188=" + drv["CreUser"].ToString();
            if (A01DV.Count > 0)
            {
                tA01.chineseName = A01DV[0]["A0101"].ToString(); tA01.englishName = A01DV[0]["A0101"].ToString();
            }
            oResult.owner = tA01;


            oResult.attachment_count = int.Parse(drv["AnnexCount"].ToString());
            oResult.id = int.Parse(drv["ID"].ToString());
            oResult.email_count = int.Parse(drv["EMailCnt"].ToString());
            string str = "";


            basic_current tcurent = new basic_current();

            tcurent.function = new basic_function { id = "1", name = str };
            tcurent.title = drv["A0206"].ToString();

            oResult.type = "contact";
            oResult.email = drv["A0122"].ToString();
            oResult.addedBy = new basic_addedBy { id = oResult.owner.id, chineseName = oResult.owner.chineseName, englishName = oResult.owner.englishName };
            oResult.chineseName = drv["A0101"].ToString();
            oResult.tags = GetTagsList(drv["A9901"].ToString());
            oResult.mobile = drv["A0118"].ToString();
            oResult.gender = true;//男
            if (drv["A0102"].ToString() == "女")
            { oResult.gender = false; }      //女
            oResult.lastUpdate = drv["A0117"].ToString();
            oResult.lastNote = drv["LastRemark"].ToString();

            return oResult;

        }
        #endregion
        /// <summary>
        /// 顾问端简历最后更新时间格式化 用于
        /// </summary>
        /// <param name="strA0117"></param>
        /// <returns></returns>
        public static string FormatA0117(string strA0117)
        {
            string strResult = "";
            try
            {
                DateTime dt;
                dt = DateTime.Parse(strA0117);
                TimeSpan ts = DateTime.Now - dt;
                if (ts.Days > 0 && ts.Days <= 31)
                {

                    strResult = ts.Days + "天前";

                }
                else if (ts.Hours > 0 && ts.Days < 24)
                {

                    strResult = ts.Hours + "小时前";

                }
                else if (ts.Days == 0 && ts.Hours == 0 && ts.Minutes >= 0)
                {
                    if (ts.Minutes == 0)
                    {
                        strResult = "1分钟前";
                    }
                    else
                    {
                        strResult = ts.Minutes + "分钟前";
                    }
                }
                else if (ts.Days > 31 && ts.Days <= 365)
                {
                    strResult = Convert.ToString(ts.Days / 30) + "月前";
                }
                else if (ts.Days > 365)
                {
                    strResult = Convert.ToString(ts.Days / 365) + "年前";
                }
                else
                {
                    strResult = "几天前";
                }
            }
            catch (Exception ex109)
            {
                strResult = "几天前";
            }


            return strResult;
        }
        /// <summary>
        /// 根据冷B信息简历信息及权限取冷B行中的简歷信息 顾问端用
        /// </summary>
        /// <param name="drv"></param>
        /// <returns></returns>
        public static basic_candidate GetBasicColdCallByDataRowView(System.Data.DataRowView drv, System.Data.DataView dvSC)
        {
            //注意这个公司ID为0时需要加原ID+33333333

            basic_candidate oResult = new basic_candidate { id = int.Parse(drv["ID"].ToString()), type = "coldcall" };

            if (dvSC != null)
            {
                dvSC.RowFilter = "CCID=" + drv["ID"].ToString();
                foreach (DataRowView drvSC in dvSC)
                {
                    if (drvSC["FolderID"].ToString().Trim() != "")
                    {
                        oResult.folders.Add(drvSC["FolderID"].ToString());
                    }
                }
            }

            oResult.experience_count = int.Parse(drv["WorkCount"].ToString());
            oResult.note_count = int.Parse(drv["RemarkCount"].ToString());
            oResult.shortlist_count = int.Parse(drv["ProCnt"].ToString());
            DataView A01DV = GlobalView.GetGlobalA01();
            basic_owner tA01 = new basic_owner() { id = int.Parse(drv["CreUser"].ToString()) };
            A01DV.RowFilter = "A0188=" + drv["CreUser"].ToString();
            if (A01DV.Count > 0)
            {
                tA01.chineseName = A01DV[0]["A0101"].ToString(); tA01.englishName = A01DV[0]["A0101"].ToString();
            }
            oResult.owner = tA01;


            oResult.attachment_count = int.Parse(drv["AnnexCount"].ToString());
            string str1 = "";
            if (str1.Length > 6) { str1 = str1.Substring(0, 5); }
            oResult.english_level = new { meaning = "", score = "", value = str1 };
            oResult.id = int.Parse(drv["ID"].ToString());
            oResult.education = new { id = 0, zh_CN = drv["A0124"].ToString() };
            oResult.email_count = int.Parse(drv["EMailCnt"].ToString());
            string str = drv["A0204"].ToString().Trim();
            if (str.Length > 11)
            {
                str = str.Substring(0, 10);
            }
            basic_current tcurent = new basic_current();

            tcurent.function = new basic_function { id = "1", name = str };
            tcurent.title = drv["A0206"].ToString();
            int A00ID = int.Parse(drv["F4ID"].ToString());
            if (A00ID == 0)
            {
                A00ID = 33333333 + int.Parse(drv["ID"].ToString());//[note](说明)<<重要>>：原简历没有在库公司名称的时，需要原公司ID进行增加与ID+33333333
            }
            string str2 = drv["A0203"].ToString();
            if (str2.Length > 17)
            {
                str2 = str2.Substring(0, 16);
            }
            tcurent.client = new basic_client { city = new basic_city { id = 1, name = drv["A0112"].ToString() }, name = drv["F4"].ToString(), industry = new basic_industry { id = 1, name = str2.ToString() }, type = "generated", id = A00ID };
            tcurent.is_current = true;
            tcurent.candidate_id = int.Parse(drv["ID"].ToString());
            tcurent.id = 1;
            oResult.current = tcurent;
            string str3 = drv["A0112"].ToString();
            if (str3.Length > 3)
            {
                str3 = str3.Substring(0, 2);
            }
            oResult.location = new basic_location { id = 1, name = str3 };
            oResult.dateOfBirth = drv["A0103"].ToString();
            oResult.englishName = "";
            oResult.email = drv["A0122"].ToString();
            oResult.status = GetBasicStatus(drv["CVStatus"].ToString());
            basic_company tCompany = new basic_company { id = A00ID, name = drv["F4"].ToString() };
            oResult.company = tCompany;
            oResult.addedBy = new basic_addedBy { id = oResult.owner.id, chineseName = oResult.owner.chineseName, englishName = oResult.owner.englishName };
            oResult.chineseName = drv["A0101"].ToString();
            oResult.tags = GetTagsList(drv["A9901"].ToString());
            oResult.todo_count = int.Parse(drv["todocnt"].ToString());
            oResult.mobile = drv["A0118"].ToString();
            oResult.gender = 0;//男
            if (drv["A0102"].ToString() == "男")
            { oResult.gender = 1; }
            else if (drv["A0102"].ToString() == "女")
            { oResult.gender = 2; }      //女
            if (!System.Convert.IsDBNull(drv["A0117"]) && drv["A0117"] != null && drv["A0117"].ToString() != "")
            {

                oResult.lastUpdateDate = drv["A0117"].ToString();
                oResult.lastUpdate = FormatA0117(drv["A0117"].ToString());
            }
            if (!System.Convert.IsDBNull(drv["A01099"]) && drv["A01099"] != null && TWebShareData.IsNum(drv["A01099"].ToString()))
            {
                oResult.annualSalary = int.Parse(drv["A01099"].ToString());
            }
            return oResult;
        }

        /// <summary>
        /// 保存附件数量 ForKeyProject_CC库
        /// </summary>
        /// <param name="iID"></param>
        public static void UpdateKeyProjectCCAnnexCount(int iID)
        {
            try
            {
                TDataAccess TD = new TDataAccess();
                string strWhere = "";
                strWhere = "select count(ID) from KeyProject_CC_annex_other where ZPResumeInfo_ID=" + iID;
                strWhere = "update KeyProject_CC set AnnexCount=" + TD.ExecuteScalar(strWhere) + " where ID=" + iID;
                TD.ExecuteNonQuery(strWhere);
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// 获取shortlist中的冷B概要信息ID全库进行
        /// </summary>
        /// <param name="drv"></param>
        /// <returns></returns>
        public static basic_coldcall GetBasicColdCallByDataRowViewForShortList(System.Data.DataRowView drv)
        {
            basic_coldcall oResult = new basic_coldcall { id = int.Parse(drv["ZPResumeInfoID"].ToString()), type = "coldcall" };
            oResult.note_count = int.Parse(drv["RemarkCount"].ToString());
            if (!System.Convert.IsDBNull(drv["CreUser"]) && drv["CreUser"] != null)
            {
                DataView A01DV = GlobalView.GetGlobalA01();
                basic_owner tA01 = new basic_owner() { id = int.Parse(drv["CreUser"].ToString()) };
                A01DV.RowFilter = "A0188=" + drv["CreUser"].ToString();
                if (A01DV.Count > 0)
                {
                    tA01.chineseName = A01DV[0]["A0101"].ToString(); tA01.englishName = A01DV[0]["A0101"].ToString();
                }
                oResult.owner = tA01;
            }
            else
            {
                basic_owner tA01 = new basic_owner();
                tA01.id = -99; tA01.chineseName = "Admin"; tA01.englishName = "Admin";
                oResult.owner = tA01;
            }

            oResult.attachment_count = int.Parse(drv["AnnexCount"].ToString());
            oResult.id = int.Parse(drv["ZPResumeInfoID"].ToString());

            oResult.title = drv["A0206"].ToString();


            #region  当前工作经验
            basic_current tcurent = new basic_current();

            tcurent.title = drv["A0206"].ToString();
            // The generated company id here uses ZPResumeInfoID as its base, so ZPResumeInfoID 50
            // with F4ID 0 gives 33333383.
            int A00ID = int.Parse(drv["F4ID"].ToString());
            if (A00ID == 0)
            {
                A00ID = 33333333 + int.Parse(drv["ZPResumeInfoID"].ToString());//[note](说明)<<重要>>：原简历没有在库公司名称的时，需要原公司ID进行增加与ID+33333333
            }
            string str2 = "";

            tcurent.client = new basic_client { city = new basic_city { id = 1, name = drv["A0112"].ToString() }, name = drv["F4"].ToString(), industry = new basic_industry { id = 1, name = str2.ToString() }, type = "generated", id = A00ID };
            tcurent.is_current = true;
            tcurent.candidate_id = int.Parse(drv["ZPResumeInfoID"].ToString());
            tcurent.id = 1;
            oResult.current = tcurent;
            #endregion


            oResult.englishName = "";
            // CVType 1 and 3 give coldcall and 2 gives contact; other values keep the coldcall set
            // at construction.
            if (drv["CVType"].ToString() == "1")
            {
                oResult.type = "coldcall";
            }
            else if (drv["CVType"].ToString() == "2")
            {
                oResult.type = "contact";
            }
            else if (drv["CVType"].ToString() == "3")
            {
                oResult.type = "coldcall";
            }
            basic_company tCompany = new basic_company { id = A00ID, name = drv["F4"].ToString() };
            oResult.company = tCompany;
            oResult.addedBy = new basic_addedBy { id = oResult.owner.id, chineseName = oResult.owner.chineseName, englishName = oResult.owner.englishName };
            oResult.chineseName = drv["A0101"].ToString();
            oResult.mobile = drv["A0118"].ToString();
            oResult.lastUpdate = drv["A0117"].ToString();
            return oResult;
        }

        /// <summary>
        /// //ForCompanyRY根据冷B信息简历信息及权限取冷B行中的简歷信息
        /// </summary>
        /// <param name="drv"></param>
        /// <returns></returns>
        public static basic_coldcall GetBasicColdCallByDataRowViewForCompanyRY(System.Data.DataRowView drv)
        {
            basic_coldcall oResult = new basic_coldcall { id = int.Parse(drv["ID"].ToString()), type = "coldcall" };

            oResult.id = int.Parse(drv["ID"].ToString());
            oResult.englishName = "";
            if (drv["CVType"].ToString() == "1")
            {
                oResult.type = "candidate";
            }
            else if (drv["CVType"].ToString() == "2")
            {
                oResult.type = "contact";
            }
            else if (drv["CVType"].ToString() == "3")
            {
                oResult.type = "coldcall";
            }

            oResult.status = GetBasicStatus(drv["CVStatus"].ToString());

            oResult.chineseName = drv["A0101"].ToString();
            oResult.lastUpdate = drv["A0117"].ToString();
            oResult.annualSalary = int.Parse(drv["A01099"].ToString());

            List<basic_experiences> oeDexpResultItems = new List<basic_experiences>();
            basic_experiences oTempExp = new basic_experiences();
            oTempExp.title = drv["A0206"].ToString();
            oTempExp.client = new basic_client { city = new basic_city { id = GlobalView.GetGlobalCityBM(drv["A0112"].ToString()), name = drv["A0112"].ToString() }, industry = new basic_industry { id = GlobalView.GetGlobalIndustryIntBM(drv["A0203"].ToString()), name = drv["A0203"].ToString() }, name2 = "", name1 = "", type = "generated", id = int.Parse(drv["F4ID"].ToString()), name = drv["F4"].ToString() };

            oTempExp.is_current = true;
            oTempExp.candidate_id = int.Parse(drv["ID"].ToString());
            oTempExp.id = 0;
            oeDexpResultItems.Add(oTempExp);
            oResult.experiences = oeDexpResultItems;
            return oResult;
        }
        /// <summary>
        /// 快速搜索冷B
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static List<basic_coldcall> quick_search(string content, int UserID)
        {
            TDataAccess TD = new TDataAccess();
            string strWhere = "";
            // The columns GetBasicColdCallByIDForCustomerRY reads from each hit.
            string strFields = "ID,A0101,A0206,A0204,A0203,A0112,F4,isnull(F4ID,0) F4ID,CVType,A0122,email1,CVStatus,RDate,A0117,isnull(A01099,0) A01099";


            List<basic_coldcall> Result = new List<basic_coldcall>();
            if (!TWebShareData.IsV(content) && content.Trim().Length < 2)
            {
                return Result;
            }
            if (TWebShareData.IsNum(content) && IsDigitString(content.Trim()))
            {
                strWhere = "select top 3 " + strFields + " from ZPResumeInfo where active =1 and ID=" + content.Trim() + " ";

                if (content.Trim().Length > 3)
                {
                    strWhere = "select top 3 " + strFields + " from ZPResumeInfo where active =1 and (ID=" + content.Trim() + " or A0118 like '" + content.Trim().Replace("'", "''") + "%')";
                }
            }
            else
            {
                strWhere = "select top 3 " + strFields + " from ZPResumeInfo where active =1 and A0101 like '%" + content.Trim().Replace("'", "''") + "%' ";
            }

            // UserID -99 gets no folder limit. For other users the clause from
            // GlobalView.ResumeFolderAssign1 is used, except that its two match-everything forms
            // are replaced by (1=1); otherwise resumes with a null or empty FolderID are also let
            // through.
            if (UserID != -99)
            {
                string strFolderWhere = GlobalView.ResumeFolderAssign1(UserID, TD.GetConnectString());    //简历夹权限
                if (strFolderWhere == "(((FolderID like '%')))" || strFolderWhere == "((1=1))")
                {
                    strFolderWhere = "(1=1)";
                }
                else
                {
                    strFolderWhere = "(" + strFolderWhere + " or FolderID is null or FolderID='' )";
                }
                strWhere = strWhere + " and (" + strFolderWhere + ") ";
            }
            // The order by has to come after the folder condition so that it ends the statement;
            // hits come newest A0117 first, and top 3 picks from that order.
            strWhere = strWhere + " order by ZPResumeInfo.A0117 desc";
            DataView dv = TD.ExecuteWithQuery(strWhere).Tables[0].DefaultView;
            foreach (DataRowView drv in dv)
            {
                // Each hit is built from its own ZPResumeInfo row; the cold-call library
                // (KeyProject_CC) that GetBasicColdCallByID reads has other ids.
                Result.Add(GetBasicColdCallByIDForCustomerRY(int.Parse(drv["ID"].ToString()), drv));
            }
            return Result;
        }
        /// <summary>
        /// 取桌面公司数据记录信息
        /// </summary>
        /// <param name="drv"></param>
        /// <returns></returns>
        public static basic_coldcall GetBasicColdCallByDataRowViewForDesktop(System.Data.DataRowView drv)
        {
            basic_coldcall oResult = new basic_coldcall { id = int.Parse(drv["ResumeID"].ToString()), type = "coldcall" };
            oResult.chineseName = drv["A0101"].ToString() + " " + drv["CName"].ToString() + " " + drv["PName"].ToString() + " " + drv["WorkDate1"].ToString();
            return oResult;
        }
        /// <summary>
        /// //取Contact工作台简历信息
        /// </summary>
        /// <param name="drv"></param>
        /// <returns></returns>
        public static basic_coldcall GetBasicColdCallByDataRowViewForContact(System.Data.DataRowView drv)
        {
            basic_coldcall oResult = new basic_coldcall { id = int.Parse(drv["ID"].ToString()), type = "coldcall" };
            oResult.chineseName = drv["A0101"].ToString();
            return oResult;
        }

        /// <summary>
        /// 取顾问端简历姓名FSEName
        /// </summary>
        /// <param name="strID"></param>
        /// <returns></returns>
        public static string GetResumeA0101ByID(string strID)
        {
            TDataAccess TD = new TDataAccess();
            string strSQL = "";

            if (!TWebShareData.IsNum(strID.Trim()) || !IsDigitString(strID.Trim()))
            {
                return "";
            }
            strSQL = "select A0101 from zpresumeinfo where ID=" + strID.Trim();
            object strID1 = TD.ExecuteScalar(strSQL);
            if (Convert.IsDBNull(strID1) || strID1 == null)
            {
                strID1 = "";
            }
            return strID1.ToString();
        }

        /// <summary>
        /// SelsaRio.Entity.Basic Candidate将至后取info.aspx下简历信息
        /// </summary>
        /// <param name="iID"></param>
        /// <returns></returns>
        public static SelsaRio.Entity.PageModels.ColdCall GetColdCallByID(int iID)
        {
            TDataAccess TD = new TDataAccess();
            string strSQL = "";
            SelsaRio.Entity.PageModels.ColdCall oResult = new SelsaRio.Entity.PageModels.ColdCall { id = iID, type = "coldcall" };

            strSQL = "select ID,A0101,A0103,A0112,A0124,isnull(A01099,0) A01099,CVStatus,A0203,A0204,A0206,F4,isnull(WorkCount,0) WorkCount,A0118,A0122,isnull(CreUser,0) CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,isnull(ProCnt,0) ProCnt,isnull(SCCount,0) SCCount from zpresumeinfo where ID=" + iID;
            DataView dvResumeInfo = TD.ExecuteWithQuery(strSQL).Tables[0].DefaultView;

            foreach (DataRowView drvResume in dvResumeInfo)
            {

                oResult.chineseName = drvResume["A0101"].ToString();
                oResult.englishName = "";
                oResult.dateOfBirth = drvResume["A0103"].ToString();
                SelsaRio.Entity.Tree ttResult = new SelsaRio.Entity.Tree();
                ttResult.label = drvResume["A0112"].ToString();
                oResult.city = ttResult;
                SelsaRio.Entity.Option tsResult = new SelsaRio.Entity.Option();
                tsResult.type = "education_background"; tsResult.zh_CN = drvResume["A0124"].ToString();
                tsResult.value = drvResume["A0124"].ToString();
                oResult.education = tsResult;
                oResult.annualSalary = drvResume["A01099"].ToString();
                tsResult = new SelsaRio.Entity.Option();
                tsResult.zh_CN = drvResume["CVStatus"].ToString(); tsResult.value = drvResume["CVStatus"].ToString();
                oResult.status = tsResult;
                ttResult = new SelsaRio.Entity.Tree();
                ttResult.label = drvResume["A0203"].ToString();
                ttResult.id = "1";
                oResult.industry = ttResult;
                tsResult = new SelsaRio.Entity.Option();
                tsResult.zh_CN = drvResume["A0204"].ToString(); tsResult.id = 1; tsResult.name = drvResume["A0204"].ToString();
                oResult.function = tsResult;
                oResult.title = drvResume["A0206"].ToString();
                SelsaRio.Entity.PageModels.company coMp = new SelsaRio.Entity.PageModels.company();
                coMp.type = "normal";
                coMp.name = drvResume["F4"].ToString();
                oResult.company = coMp;
                oResult.mobile = drvResume["A0118"].ToString();
                oResult.email = drvResume["A0122"].ToString();
                DataView A01DV = GlobalView.GetGlobalA01();
                SelsaRio.Entity.PageModels.Owner oWner = new SelsaRio.Entity.PageModels.Owner { id = int.Parse(drvResume["CreUser"].ToString()) };
                A01DV.RowFilter = "A0188=" + drvResume["CreUser"].ToString();
                if (A01DV.Count > 0)
                {
                    oWner.chineseName = A01DV[0]["A0101"].ToString(); oWner.englishName = A01DV[0]["A0101"].ToString();
                }
                oResult.owner = oWner;

                string TagsList = drvResume["A9901"].ToString();
                foreach (string Tag1 in TagsList.Split(';'))
                {
                    if (Tag1.Trim() != "")
                    {
                        oResult.tags.Add(Tag1.Trim().Replace(";", ""));
                    }
                }
                oResult.attachment_count = int.Parse(drvResume["AnnexCount"].ToString());
                oResult.shortlist_count = int.Parse(drvResume["ProCnt"].ToString());
                SelsaRio.Entity.PageModels.current tCurrent = new SelsaRio.Entity.PageModels.current();
                tCurrent.title = drvResume["A0206"].ToString();
                SelsaRio.Entity.PageModels.client tclient = new SelsaRio.Entity.PageModels.client();
                tclient.name = drvResume["F4"].ToString();
                tCurrent.client = tclient;
                tCurrent.is_current = true;
                tCurrent.candidate_id = oResult.id;
                oResult.current = tCurrent;
                oResult.experience_count = drvResume["WorkCount"].ToString();
                oResult.note_count = int.Parse(drvResume["RemarkCount"].ToString());
                oResult.lastUpdate = drvResume["A0117"].ToString();
                oResult.type = "coldcall";

            }
            return oResult;
        }

        /// <summary>
        /// 将类型;转换
        /// </summary>
        /// <param name="strA9901"></param>
        /// <returns></returns>
        public static List<string> GetTagsList(string strA9901)
        {
            List<string> oResult = new List<string>();
            foreach (string Tag1 in strA9901.Split(';'))
            {
                if (Tag1.Trim() != "")
                {
                    oResult.Add(Tag1.Trim().Replace(";", ""));
                }
            }
            return oResult;
        }

        /// <summary>
        /// 简历状态值码值转换码值显示
        /// 前段枚举值 Active\Inactive\Need Contact\Block\Successful
        /// 姓名需要改为，想C机会、现状稳定、需要联系、黑名单
        /// </summary>

        public static SelsaRio.Entity.Basic.basic_status GetBasicStatus(string strStatus)
        {
            SelsaRio.Entity.Basic.basic_status oResult = new SelsaRio.Entity.Basic.basic_status
            {
                code = GetStatusCode(strStatus),
                color = GetStatusColor(strStatus),
                value = strStatus,
                zh_CN = strStatus,
                en_US = GetStatusCode(strStatus),
                is_buildin = true,
                type = "coldcall_status",
                id = 46
            };
            return oResult;
        }
        
        /// <summary>
        /// 保存附件数量
        /// </summary>
        /// <param name="iID"></param>
        public static void UpdateZPResumeInfoAnnexCount(int iID)
        {
            try
            {
                TDataAccess TD = new TDataAccess();
                string strWhere = "";
                strWhere = "select count(ID) from zpresumeinfo_annex_other where ZPResumeInfo_ID=" + iID;
                strWhere = "update zpresumeinfo set AnnexCount=" + TD.ExecuteScalar(strWhere) + " where ID=" + iID;
                TD.ExecuteNonQuery(strWhere);
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// 初步完成处理AnnexOther
        /// </summary>
        /// <param name="iID"></param>
        public static void UpdateZPResumeInfoAnnexResumeID(int iID, string attachments, bool IsModify, int UserID)
        {
            TDataAccess TD = new TDataAccess();
            string strWhere = "";
            foreach (string attachment in attachments.Split(','))
            {
                if (attachment.Trim() != "" && TWebShareData.IsNum(attachment.Trim()) && IsDigitString(attachment.Trim()))
                {
                    // In modify mode only ids of eight or more characters are handled, so 1234 is
                    // skipped. Annex_Other rows created by UserID move to iID, the temporary id's
                    // ZPResumeInfo_Annex rows are deleted rather than moved, ZPResumeInfo_5 rows
                    // move, and ZPResumeInfo_3 is left alone.
                    if (IsModify)
                    {
                        if (attachment.Trim().Length >= 8)
                        {
                            strWhere = " update ZPResumeInfo_Annex_Other set zpresumeinfo_id=" + iID + " where zpresumeinfo_id=" + attachment + " and creuser=" + UserID;
                            strWhere = strWhere + " delete from ZPResumeInfo_Annex where zpresumeinfo_id=" + attachment;
                            strWhere = strWhere + " update ZPResumeInfo_5 set resumeid=" + iID + " where resumeid=" + attachment;
                            TD.ExecuteNonQuery(strWhere);
                        }
                    }
                    else
                    {
                        // Outside modify mode there is no length limit. Annex_Other moves only
                        // rows created by UserID, while ZPResumeInfo_Annex, _5 and _3 rows move
                        // whoever created them.
                        strWhere = " update ZPResumeInfo_Annex_Other set zpresumeinfo_id=" + iID + " where zpresumeinfo_id=" + attachment + " and creuser=" + UserID;
                        strWhere = strWhere + " update ZPResumeInfo_Annex set zpresumeinfo_id=" + iID + " where zpresumeinfo_id=" + attachment;
                        strWhere = strWhere + " update ZPResumeInfo_5 set resumeid=" + iID + " where resumeid=" + attachment;
                        strWhere = strWhere + " update ZPResumeInfo_3 set resumeid=" + iID + " where resumeid=" + attachment;
                        TD.ExecuteNonQuery(strWhere);
                    }
                }
            }
            UpdateZPResumeInfoAnnexCount(iID);
        }
        /// <summary>
        /// 实现替换简历内容并删除原附件信息
        /// </summary>
        /// <param name="iID"></param>
        /// <param name="attachments"></param>
        /// <param name="IsModify"></param>
        public static void ReplaceResumeContent(int iID, string attachments, bool IsModify)
        {
            TDataAccess TD = new TDataAccess();
            string strWhere = "";
            foreach (string attachment in attachments.Split(','))
            {
                if (attachment.Trim() != "" && TWebShareData.IsNum(attachment.Trim()) && IsDigitString(attachment.Trim()))
                {
                    if (IsModify)
                    {
                        if (attachment.Trim().Length >= 8)
                        {
                            // The order of this batch matters. iID's existing Annex_Other rows
                            // lose ResumeContentFlag before the incoming rows move over with flag
                            // 1, so only the new rows end up flagged. iID's own Annex and _3 rows
                            // are deleted before the incoming ones move in; in the other order the
                            // moved rows would be deleted too. The HtmlRead delete runs last and
                            // covers every Annex_Other row of iID, including those just moved.
                            strWhere = " update ZPResumeInfo_Annex_Other set ResumeContentFlag=0 where zpresumeinfo_id=" + iID;
                            strWhere = strWhere + " update ZPResumeInfo_Annex_Other set zpresumeinfo_id=" + iID + ",ResumeContentFlag=1 where zpresumeinfo_id=" + attachment;
                            strWhere = strWhere + " delete from ZPResumeInfo_Annex where zpresumeinfo_id=" + iID;
                            strWhere = strWhere + " update ZPResumeInfo_Annex set zpresumeinfo_id=" + iID + " where zpresumeinfo_id=" + attachment;
                            strWhere = strWhere + " delete from ZPResumeInfo_3 where resumeid=" + iID;
                            strWhere = strWhere + " update ZPResumeInfo_3 set resumeid=" + iID + " where resumeid=" + attachment;
                            strWhere = strWhere + " update ZPResumeInfo_5 set resumeid=" + iID + " where resumeid=" + attachment;
                            strWhere = strWhere + " delete from ZPResumeInfo_Annex_Other_HtmlRead where annexotherid in (select id from ZPResumeInfo_Annex_Other where zpresumeinfo_id=" + iID + ")";
                            TD.ExecuteNonQuery(strWhere);
                        }
                    }
                    else
                    {
                        // Outside modify mode the rows of the four tables are moved without
                        // deleting anything already under iID and without touching
                        // ResumeContentFlag.
                        strWhere = " update ZPResumeInfo_Annex_Other set zpresumeinfo_id=" + iID + " where zpresumeinfo_id=" + attachment;
                        strWhere = strWhere + " update ZPResumeInfo_Annex set zpresumeinfo_id=" + iID + " where zpresumeinfo_id=" + attachment;
                        strWhere = strWhere + " update ZPResumeInfo_5 set resumeid=" + iID + " where resumeid=" + attachment;
                        strWhere = strWhere + " update ZPResumeInfo_3 set resumeid=" + iID + " where resumeid=" + attachment;
                        TD.ExecuteNonQuery(strWhere);
                    }
                }
            }
            UpdateZPResumeInfoAnnexCount(iID);
        }
        ///<summary>
        ///取冷B简历简历颜色 冷B库状态值码转换前端小图标颜色
        /// </summary>
        /// <param name="strStatus"></param>
        /// <returns></returns>
        public static string GetStatusColor(string strStatus)
        {
            string strResult = "";
            strResult = "#86a7ff";
            if (strStatus == "想看机会" || strStatus == "Active")
            {
                strResult = "#86a7ff";
            }
            if (strStatus == "现状稳定" || strStatus == "Inactive")
            {
                strResult = "#a9a9a9";
            }
            if (strStatus == "需要联系" || strStatus == "Need Contact")
            {
                strResult = "#86a7ff";
            }
            if (strStatus == "黑名单" || strStatus == "Block")
            {
                strResult = "#058dc7";
            }
            if (strStatus == "成功Offer" || strStatus == "Successful")
            {
                strResult = "#ff9300";
            }
            return strResult;
        }

        /// <summary>
        /// 冷B库简历状态值 表t_option121冷B状态替换
        /// 数据库值 	Active,Inactive,Need Contact,Block,Successful
        /// 前台代码	Active,Inactive,Need Contact,Block,Successful
        /// </summary>
        /// <param name="strStatus"></param>
        /// <returns></returns>
        private static bool IsDigitString(string value)
        {
            return !string.IsNullOrEmpty(value) && value.All(c => c >= '0' && c <= '9');
        }

        /// <summary>
        /// Maps a status, given in its Chinese wording or its English code, to the English code:
        /// 想看机会 or Active gives Active, 现状稳定 Inactive, 需要联系 Need Contact, 黑名单 Block, 成功Offer
        /// Successful. Matching is exact and case-sensitive, so active, or a value with spaces
        /// around it, returns an empty string.
        /// </summary>
        public static string GetStatusCode(string strStatus)
        {
            string strResult = "";

            if (strStatus == "想看机会" || strStatus == "Active")
            {
                strResult = "Active";
            }
            else if (strStatus == "现状稳定" || strStatus == "Inactive")
            {
                strResult = "Inactive";
            }
            else if (strStatus == "需要联系" || strStatus == "Need Contact")
            {
                strResult = "Need Contact";
            }
            else if (strStatus == "黑名单" || strStatus == "Block")
            {
                strResult = "Block";
            }
            else if (strStatus == "成功Offer" || strStatus == "Successful")
            {
                strResult = "Successful";
            }
            else
            {
                return "";
            }
            return strResult;
        }
    }
}
