/*
 * Builds one candidate record for a resume ID in the shape of the basic_candidate entity. It reads
 * the main zpresumeinfo row, then the caller's folder links and the resume's work, education and
 * project rows, all through a single TDataAccess instance. Column values, mostly with nulls
 * already replaced by isnull defaults, are copied, trimmed, cut to length or mapped through
 * GlobalView lookups into nested entity objects. The work, education and project sections each
 * fall back to one entry built from the main row when their own table gives no rows. Exceptions
 * are caught and dropped, so a failure leaves the item partly filled instead of reaching the
 * caller.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using SelsaRio.Core;
using LsDataAccess;
using System.Data.SqlClient;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace SelsaRio.Logic
{
    internal partial class GlobalCandidate
    {
        /// <summary>
        /// Returns the filled basic_candidate typed as object. iID selects the resume in every
        /// query. UserID selects the caller's folder links and is matched against AttentionedList.
        /// Both are integers formatted into the SQL text, so from them the queries only ever
        /// receive digits and possibly a sign.
        /// </summary>
        public static object GetBasicCandidateObjectByID(int iID, int UserID)
        {

            // One data-access object serves every query in the method. The SqlDataReader opened
            // below is closed, and Close is called on this object, before the later
            // ExecuteWithQuery calls reuse it.
            TDataAccess da = new TDataAccess();
            string sql = "";

            // The id and type set here are all the caller gets when no zpresumeinfo row matches,
            // because every other field is assigned only inside the loop. Later, type is
            // overwritten from CVType only for the values 1 to 4.
            SelsaRio.Entity.Basic.basic_candidate item = new SelsaRio.Entity.Basic.basic_candidate()
                   {
                       id = iID,
                       type = "candidate"
                   };

            // Most columns are wrapped in isnull so that the later int.Parse calls and string
            // checks see 0, 1, '0' or '' instead of DBNull. Columns selected without isnull, such
            // as A0110, A0117, A0102, A0203, A02031 and PX1, can still arrive as DBNull. That is
            // why those columns get IsDBNull checks further down.
            sql = "select isnull(FCnt,0) FCnt,isnull(A0105,'') A0105,isnull(A0111,'') A0111,isnull(share,1) share,isnull(a0104,'') a0104,isnull(AttentionedList,'') AttentionedList,isnull(CVQQ,'') CVQQ,isnull(WeiXin,'') WeiXin,isnull(A0209,'') A0209,isnull(advantage,'') advantage,isnull(recommend,'') recommend,A02031,PX1,isnull(A0116,'') A0116,isnull(email1,'') email1,isnull(FolderID,'') FolderID,isnull(CVSource,'') CVSource,A0110,isnull(A0202,'') A0202,isnull(A0202BMList,'') A0202BMList,F2,ID,A0101,isnull(A0103,'') A0103,A0112,A0124,isnull(A01099,0) A01099,isnull(CVStatus,'') CVStatus,A0203,A0204,isnull(A0204BM,'0') A0204BM,A0206,F4,isnull(WorkCount,0) WorkCount,A0118,A0122,isnull(CreUser,0) CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,isnull(RDate,'') RDate,A0102,isnull(CVType,1) CVType,isnull(Nationality,'') Nationality,isnull(School,'') School,isnull(Address,'') Address,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(emailcnt,0) emailcnt,isnull(MPC,0) MPC,isnull(ZPResumeInfo.LastRemark,'') LastRemark from zpresumeinfo where ID=" + iID.ToString();
            System.Data.DataView v1 = da.ExecuteWithQuery(sql).Tables[0].DefaultView;

            // Each matching row writes into the same item. If the query returns nothing, the loop
            // body never runs and only the initializer values are returned.
            foreach (System.Data.DataRowView rw in v1)
            {

                // Any exception thrown in this block ends up in the empty catch at its bottom.
                // Fields assigned before the failing step keep their values, and the remaining
                // ones stay at their entity defaults.
                try
                {
                    // Folder links are read per user. Only rows whose SCUser equals the caller are
                    // read, and each FolderID is appended as a string in reader order.
                    sql = "select FolderID from ZPResumeInfo_SC where SCUser=" + UserID.ToString() + " and ResumeID=" + iID.ToString();
                    System.Data.SqlClient.SqlDataReader rdr = da.ExecuteReader(sql);
                    while (rdr.Read())
                    {
                        item.folders.Add(rdr["FolderID"].ToString());
                    }
                    rdr.Close();
                    da.Close();

                    // These counts come from isnull(...,0) columns, so for a null column int.Parse
                    // sees "0" rather than an empty string.
                    item.experience_count = int.Parse(rw["WorkCount"].ToString());
                    item.note_count = int.Parse(rw["RemarkCount"].ToString());
                    item.shortlist_count = int.Parse(rw["ProCnt"].ToString());

                    // The owner is looked up in the GlobalView A01 view by filtering A0188 against
                    // CreUser, which the query defaults to 0 when it is null.
                    System.Data.DataView v2 = GlobalView.GetGlobalA01();
                    SelsaRio.Entity.Basic.basic_owner ow = new SelsaRio.Entity.Basic.basic_owner();
                    ow.id = int.Parse(rw["CreUser"].ToString());
                    v2.RowFilter = "A0188=" + rw["CreUser"].ToString();
                    // If a row matches, A0101 of the first matching row fills both the Chinese and
                    // the English name. If none matches, the else branch replaces the owner with a
                    // fixed entry: id -99 and "Administrator" in both name fields.
                    if (v2.Count > 0)
                    {
                        ow.chineseName = v2[0]["A0101"].ToString();
                        ow.englishName = v2[0]["A0101"].ToString();
                    }
                    else
                    {
                        ow.id = -99;
                        ow.chineseName = "Administrator";
                        ow.englishName = "Administrator";
                    }
                    item.owner = ow;

                    item.attachment_count = int.Parse(rw["AnnexCount"].ToString());

                    string sEnglishLevel = rw["F2"].ToString();
                    if (sEnglishLevel.Length > 50)
                    {
                        sEnglishLevel = sEnglishLevel.Substring(0, 5);
                    }
                    // english_level is an anonymous object. Its mc and name both hold the level
                    // text, bm is empty and score is fixed at 1.
                    item.english_level = new
                    {
                        mc = sEnglishLevel,
                        bm = "",
                        name = sEnglishLevel,
                        score = 1
                    };

                    item.id = int.Parse(rw["ID"].ToString());

                    // mc keeps the raw A0124 text, and bm is its English form taken from
                    // GlobalView.GetEducationEnglish.
                    item.education = new
                    {
                        score = 1,
                        mc = rw["A0124"].ToString(),
                        bm = GlobalView.GetEducationEnglish(rw["A0124"].ToString())
                    };

                    item.title = rw["A0206"].ToString();
                    // The DataRowView name lookup falls back to a case-insensitive match, so
                    // "EMailCnt" reads the emailcnt column selected above.
                    item.email_count = int.Parse(rw["EMailCnt"].ToString());

                    // After Trim, text of 12 or more characters is cut to its first 10, and text
                    // of 11 or fewer is kept whole. For example, a 12-character A0204 becomes 10
                    // characters. This cut value becomes both current.function.name and
                    // item.function.name.
                    string sTitle = rw["A0204"].ToString().Trim();
                    if (sTitle.Length > 11)
                    {
                        sTitle = sTitle.Substring(0, 10);
                    }

                    SelsaRio.Entity.Basic.basic_current cur = new SelsaRio.Entity.Basic.basic_current();
                    cur.function = new SelsaRio.Entity.Basic.basic_function()
                    {
                        id = "1",
                        name = sTitle
                    };
                    cur.title = rw["A0206"].ToString();

                    // A zero F4ID means there is no stored company id. In that case an id is
                    // generated by adding 33333333 to the resume ID, so resume 42 gets 33333375.
                    // The same id_com is reused for item.company, which keeps current.client and
                    // company in step.
                    int id_com = int.Parse(rw["F4ID"].ToString());
                    if (id_com == 0)
                    {
                        id_com = 33333333 + int.Parse(rw["ID"].ToString());
                    }
                    string sIndustry = rw["A0203"].ToString();
                    // An industry name of 18 or more characters is cut to its first 16; one of 17
                    // or fewer is kept whole.
                    if (sIndustry.Length > 17)
                    {
                        sIndustry = sIndustry.Substring(0, 16);
                    }
                    cur.client = new SelsaRio.Entity.Basic.basic_client()
                    {
                        city = new SelsaRio.Entity.Basic.basic_city() { id = 1, name = rw["A0112"].ToString() },
                        name = rw["F4"].ToString(),
                        industry = new SelsaRio.Entity.Basic.basic_industry() { id = 1, name = sIndustry },
                        type = "generated",
                        id = id_com
                    };
                    cur.is_current = true;
                    cur.candidate_id = int.Parse(rw["ID"].ToString());
                    cur.id = 1;

                    item.current = cur;


                    // The numeric codes come from GlobalView lookups on the raw A0204, A0203 and
                    // A0112 text. The function and industry names, however, use the cut sTitle and
                    // sIndustry, so a name can be shorter than the text its code was looked up
                    // from.
                    item.function = new SelsaRio.Entity.Option() { id = GlobalView.GetGlobalFunctionIntBM(rw["A0204"].ToString()), name = sTitle };
                    item.industry = new SelsaRio.Entity.Option() { id = GlobalView.GetGlobalIndustryIntBM(rw["A0203"].ToString()), name = sIndustry };
                    item.location = new SelsaRio.Entity.Basic.basic_location() { id = GlobalView.GetGlobalCityBM(rw["A0112"].ToString()), name = rw["A0112"].ToString() };


                    // A0103 is cut to at most 4 characters before any test, so every branch below
                    // sees a string of 0 to 4 characters.
                    string sDateOfBirth = rw["A0103"].ToString();
                    if (sDateOfBirth.Length > 4)
                    {
                        sDateOfBirth = sDateOfBirth.Substring(0, 4);
                    }
                    // A two-digit numeric value is read as an age. It is subtracted from the
                    // current year and "年" is appended, and the Replace then turns that "年" into
                    // "-". For an age of 30, the result is the current year minus 30 followed by
                    // "-".
                    if (sDateOfBirth.Length == 2 && TWebShareData.IsNum(sDateOfBirth))
                    {
                        sDateOfBirth = Convert.ToString(System.DateTime.Now.Year - int.Parse(sDateOfBirth)) + "年";
                        item.dateOfBirth = sDateOfBirth.Replace("年", "-").Replace("月", "-").Replace("日", "");
                    }
                    else
                    {
                        if (sDateOfBirth.IndexOf("0101") > 0)
                        {
                            item.dateOfBirth = sDateOfBirth;
                        }
                        else
                        {
                            item.dateOfBirth = sDateOfBirth;
                            // The month checks form an else-if chain, so at most one single-digit
                            // month pattern is padded, trying "-1-" first.
                            if (item.dateOfBirth.IndexOf("-1-") > 0)
                            {
                                item.dateOfBirth = item.dateOfBirth.Replace("-1-", "-01-");
                            }
                            else if (item.dateOfBirth.IndexOf("-2-") > 0)
                            {
                                item.dateOfBirth = item.dateOfBirth.Replace("-2-", "-02-");
                            }
                            else if (item.dateOfBirth.IndexOf("-3-") > 0)
                            {
                                item.dateOfBirth = item.dateOfBirth.Replace("-3-", "-03-");
                            }
                            else if (item.dateOfBirth.IndexOf("-4-") > 0)
                            {
                                item.dateOfBirth = item.dateOfBirth.Replace("-4-", "-04-");
                            }
                            else if (item.dateOfBirth.IndexOf("-5-") > 0)
                            {
                                item.dateOfBirth = item.dateOfBirth.Replace("-5-", "-05-");
                            }
                            else if (item.dateOfBirth.IndexOf("-6-") > 0)
                            {
                                item.dateOfBirth = item.dateOfBirth.Replace("-6-", "-06-");
                            }
                            else if (item.dateOfBirth.IndexOf("-7-") > 0)
                            {
                                item.dateOfBirth = item.dateOfBirth.Replace("-7-", "-07-");
                            }
                            else if (item.dateOfBirth.IndexOf("-8-") > 0)
                            {
                                item.dateOfBirth = item.dateOfBirth.Replace("-8-", "-08-");
                            }
                            else if (item.dateOfBirth.IndexOf("-9-") > 0)
                            {
                                item.dateOfBirth = item.dateOfBirth.Replace("-9-", "-09-");
                            }
                        }
                    }
                    item.englishName = "";

                    // The query defaults CVType to 1. Any value other than 1 to 4 leaves type as
                    // "candidate" from the initializer.
                    if (rw["CVType"].ToString() == "1")
                    {
                        item.type = "candidate";
                    }
                    else if (rw["CVType"].ToString() == "2")
                    {
                        item.type = "contact";
                    }
                    else if (rw["CVType"].ToString() == "3")
                    {
                        item.type = "coldcall";
                    }
                    else if (rw["CVType"].ToString() == "4")
                    {
                        item.type = "self";
                    }

                    item.email = rw["A0122"].ToString();
                    // email1 is selected through isnull, so this check passes for any row and a
                    // null column becomes "".
                    if (!Convert.IsDBNull(rw["email1"]) && rw["email1"] != null)
                    {
                        item.email1 = rw["email1"].ToString();
                    }
                    // The raw CVStatus text is converted through GetBasicStatus. dateAdded takes
                    // RDate, which is '' when null.
                    item.status = GetBasicStatus(rw["CVStatus"].ToString());
                    item.dateAdded = rw["RDate"].ToString();

                    SelsaRio.Entity.Basic.basic_company com = new SelsaRio.Entity.Basic.basic_company();
                    com.id = id_com;
                    com.name = rw["F4"].ToString();
                    item.company = com;


                    // addedBy copies the owner's id and names. It therefore also carries -99 and
                    // "Administrator" when the owner lookup found no row.
                    item.addedBy = new SelsaRio.Entity.Basic.basic_addedBy() { id = item.owner.id, chineseName = item.owner.chineseName, englishName = item.owner.englishName };

                    item.chineseName = rw["A0101"].ToString();
                    // The tags come from GetTagsList applied to the raw A9901 text.
                    item.tags = GetTagsList(rw["A9901"].ToString());

                    item.todo_count = int.Parse(rw["ToDoCnt"].ToString());



                    item.mobile = rw["A0118"].ToString();
                    // A0116 goes through isnull, so mobile1 is "" rather than unset when the
                    // column is null.
                    if (!Convert.IsDBNull(rw["A0116"]) && rw["A0116"] != null)
                    {
                        item.mobile1 = rw["A0116"].ToString();
                    }
                    // Gender is set only for a non-empty A0102. "男" gives 1, "女" gives 2, and any
                    // other text gives 0. An empty or null value leaves gender at its entity
                    // default.
                    if (!Convert.IsDBNull(rw["A0102"]) && rw["A0102"] != null && rw["A0102"].ToString() != "")
                    {
                        item.gender = 0;
                        if (rw["A0102"].ToString() == "男")
                        {
                            item.gender = 1;
                        }
                        else if (rw["A0102"].ToString() == "女")
                        {
                            item.gender = 2;
                        }

                    }
                    // Nationality is stored both as selected and as the text returned by
                    // GlobalView.NationalityBMTOMC. The column goes through isnull, so both are
                    // set for every row.
                    if (!Convert.IsDBNull(rw["Nationality"]) && rw["Nationality"] != null)
                    {
                        item.nationality = rw["Nationality"].ToString();
                        item.nationalityText = GlobalView.NationalityBMTOMC(rw["Nationality"].ToString());
                    }
                    item.school = rw["School"].ToString();
                    item.address = rw["Address"].ToString();



                    // lastUpdateDate keeps the raw A0117 text, and lastUpdate holds its
                    // FormatA0117 form. Both stay unset when A0117 is null or empty.
                    if (!Convert.IsDBNull(rw["A0117"]) && rw["A0117"] != null && rw["A0117"].ToString() != "")
                    {
                        item.lastUpdateDate = rw["A0117"].ToString();
                        item.lastUpdate = FormatA0117(rw["A0117"].ToString());
                    }
                    // int.Parse needs an integer string here. Any other text throws into the outer
                    // catch, which leaves every field assigned after this line unset.
                    item.annualSalary = int.Parse(rw["A01099"].ToString());
                    item.sourceFrom = rw["CVSource"].ToString();   //来源

                    //经历
                    List<SelsaRio.Entity.Basic.basic_experiences> experiences = new List<SelsaRio.Entity.Basic.basic_experiences>();
                    // Work rows come current first (IsCur 1 before 0), then by YearB descending.
                    // YearB is compared as text, so the ordering is lexical, not by date value.
                    sql = "select ID,isnull(IsCur,0) IsCur,ResumeID,isnull(YearB,'') YearB,isnull(YearE,'') YearE,Company,isnull(CompanyID,0) CompanyID,F4,F4BM,Industry,IndustryBM,A0204,isnull(A0204BM,'0') A0204BM,F1,F5,isnull(dept,'') dept,isnull(F2,'') F2,isnull(F3,'') F3,isnull(F6,'') F6 from ZPResumeWork where ResumeID=" + iID.ToString() + " order by isnull(IsCur,0) desc,isnull(YearB,'') desc";
                    System.Data.DataView v3 = da.ExecuteWithQuery(sql).Tables[0].DefaultView;



                    foreach (System.Data.DataRowView rw3 in v3)
                    {
                        // A work row that throws is dropped on its own, and the other rows are
                        // still added.
                        try
                        {
                            SelsaRio.Entity.Basic.basic_experiences exp = new SelsaRio.Entity.Basic.basic_experiences();
                            exp.start = rw3["YearB"].ToString();
                            exp.end = rw3["YearE"].ToString();
                            // This follows the same rule as the main company id, but with an
                            // offset of 55555555 on the work row ID. For example, row 7 gets
                            // 55555562.
                            int id_com3 = int.Parse(rw3["CompanyID"].ToString());
                            if (id_com3 == 0)
                            {
                                id_com3 = 55555555 + int.Parse(rw3["ID"].ToString());
                            }

                            exp.title = rw3["F1"].ToString();
                            exp.dept = rw3["dept"].ToString();
                            exp.client = new SelsaRio.Entity.Basic.basic_client()
                            {
                                city = new SelsaRio.Entity.Basic.basic_city() { id = 0, name = rw3["F4"].ToString() },
                                industry = new SelsaRio.Entity.Basic.basic_industry() { id = 0, name = "" },
                                name2 = "",
                                name1 = "",
                                type = "generated",
                                id = id_com3,
                                name = rw3["Company"].ToString()
                            };
                            // Only the text "1" marks a row as current. The query turns a null
                            // IsCur into 0.
                            if (rw3["IsCur"].ToString() == "1")
                            {
                                exp.is_current = true;
                            }
                            else
                            {
                                exp.is_current = false;
                            }
                            exp.candidate_id = iID;
                            exp.id = int.Parse(rw3["ID"].ToString());
                            // Strips the numeric entity markers left over from HTML. The two full
                            // entities must go before the bare "&#" is removed, or "&#160;" would
                            // leave a stray "160;".
                            exp.description = rw3["F5"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");

                            exp.report = rw3["F2"].ToString();
                            exp.subordinate = rw3["F3"].ToString();
                            exp.leaveReason = rw3["F6"].ToString();

                            experiences.Add(exp);
                        }
                        catch (Exception ex4)
                        {

                        }
                    }

                    item.experiences = experiences;

                    // When no work row was added, one current entry with id 0 is built from the
                    // main row's title, city, industry and company. Its client id is F4ID as
                    // stored, without the generated id used for current.client, so a missing
                    // company id stays 0 here.
                    if (experiences.Count == 0)
                    {
                        SelsaRio.Entity.Basic.basic_experiences exp = new SelsaRio.Entity.Basic.basic_experiences();

                        exp.title = rw["A0206"].ToString();
                        exp.client = new SelsaRio.Entity.Basic.basic_client()
                        {
                            city = new SelsaRio.Entity.Basic.basic_city() { id = GlobalView.GetGlobalCityBM(rw["A0112"].ToString()), name = rw["A0112"].ToString() },
                            industry = new SelsaRio.Entity.Basic.basic_industry() { id = GlobalView.GetGlobalIndustryIntBM(rw["A0203"].ToString()), name = rw["A0203"].ToString() },
                            name2 = "",
                            name1 = "",
                            type = "generated",
                            id = int.Parse(rw["F4ID"].ToString()),
                            name = rw["F4"].ToString()
                        };
                        exp.is_current = true;
                        exp.candidate_id = iID;
                        exp.id = 0;
                        experiences.Add(exp);
                        item.experiences = experiences;
                    }

                    //文件夹
                    if (!Convert.IsDBNull(rw["FolderID"]) && rw["FolderID"] != null && rw["FolderID"].ToString().Trim() != "")
                    {
                        // A failure here skips only the two folder fields. The rest of the item is
                        // still filled.
                        try
                        {
                            // "1" is put in front of the FolderID text before conversion, so "23"
                            // is passed as "123".
                            item.customFolder = ObjectExtend.TryInt("1" + rw["FolderID"]);

                            item.customFolderString = GetResumeFolderMC(rw["FolderID"].ToString().Trim());
                        }
                        catch (Exception ex2)
                        {

                        }
                    }

                    //mfc
                    if (rw["MPC"].ToString() == "1")
                    {
                        // mfc is set only when MPC is "1". Otherwise it keeps its entity default.
                        item.mfc = true;
                    }

                    // A02031 and A0203 are selected without isnull, so these checks can skip them.
                    // A0204BM defaults to '0', so its check always passes.
                    if (!Convert.IsDBNull(rw["A02031"]) && rw["A02031"] != null)
                    {
                        item.industrybm = rw["A02031"].ToString();
                    }

                    if (!Convert.IsDBNull(rw["A0203"]) && rw["A0203"] != null)
                    {
                        item.industrymc = rw["A0203"].ToString();
                    }
                    if (!Convert.IsDBNull(rw["A0204BM"]) && rw["A0204BM"] != null)
                    {
                        item.functionbm = rw["A0204BM"].ToString();
                    }
                    if (!Convert.IsDBNull(rw["A0204"]) && rw["A0204"] != null)
                    {
                        item.functionmc = rw["A0204"].ToString();
                    }


                    // advantage and recommend get the same entity-marker cleanup as the work
                    // descriptions, with the full entities removed before the bare "&#".
                    item.advantage = rw["advantage"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                    item.recommend = rw["recommend"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");

                    item.dept = rw["A0209"].ToString();
                    item.qq = rw["CVQQ"].ToString();
                    item.isattentioned = 0;
                    // AttentionedList is read as a run of "userId;" entries. A leading ";" is
                    // added so only a whole entry matches. For example, user 2 does not match "12;".
                    if ((";" + rw["AttentionedList"].ToString()).IndexOf(";" + UserID.ToString() + ";") >= 0)
                    {
                        item.isattentioned = 1;
                    }
                    item.f3 = rw["a0104"].ToString();
                    item.weixin = rw["WeiXin"].ToString();
                    item.lastNote = rw["LastRemark"].ToString();
                    // The query defaults share to 1, so a null column gives ishare 1, not 0.
                    item.ishare = int.Parse(rw["share"].ToString());


                    // When both A0202 and A0202BMList are non-blank, citybm takes A0202 and citymc
                    // takes A0202BMList. When only A0202 is non-blank, citymc is "". When A0202 is
                    // blank, none of the three city fields is set. city.name always uses A0202,
                    // with id 0.
                    if (!Convert.IsDBNull(rw["A0202"]) && rw["A0202"] != null && rw["A0202"].ToString().Trim() != ""
                        && !Convert.IsDBNull(rw["A0202BMList"]) && rw["A0202BMList"] != null && rw["A0202BMList"].ToString().Trim() != "")
                    {
                        item.citybm = rw["A0202"].ToString();
                        item.citymc = rw["A0202BMList"].ToString();
                        item.city = new SelsaRio.Entity.Basic.basic_city() { id = 0, name = rw["A0202"].ToString() };
                    }
                    else if (!Convert.IsDBNull(rw["A0202"]) && rw["A0202"] != null && rw["A0202"].ToString().Trim() != "")
                    {
                        item.citybm = rw["A0202"].ToString();
                        item.citymc = "";
                        item.city = new SelsaRio.Entity.Basic.basic_city() { id = 0, name = rw["A0202"].ToString() };
                    }


                    //教育经历
                    List<SelsaRio.Entity.Basic.basic_experiencesedu> educationexperiences = new List<SelsaRio.Entity.Basic.basic_experiencesedu>();
                    // Education rows are ordered by YearB text, descending. Every column goes
                    // through isnull, so the reads below never see DBNull.
                    sql = "select ResumeID,isnull(YearB,'') YearB,isnull(YearE,'') YearE,isnull(School,'') School,isnull(F1,'') F1,isnull(F2,'') F2,isnull(F2BM,'') F2BM,isnull(detail,'') detail,isnull(GeneralFlag,'0') GeneralFlag,isnull(F10,'0') F10,isnull(F11,'0') F11 from ZPResumeEdu where ResumeID=" + iID.ToString() + " order by isnull(YearB,'') desc";
                    System.Data.DataView v4 = da.ExecuteWithQuery(sql).Tables[0].DefaultView;

                    // With no education rows, a single fallback entry holding only f8 is built
                    // from A0110. This happens only when A0110 is not null.
                    if (v4.Count == 0)
                    {
                        if (!Convert.IsDBNull(rw["A0110"]) && rw["A0110"] != null)
                        {
                            SelsaRio.Entity.Basic.basic_experiencesedu exp = new SelsaRio.Entity.Basic.basic_experiencesedu();
                            // Unlike the work and advantage text, "&nbsp;" is removed here as
                            // well.
                            exp.f8 = rw["A0110"].ToString().Replace("&nbsp;", "").Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                            // Text longer than 480 characters is cut to its first 470. For
                            // example, 481 characters become 470, while exactly 480 is kept.
                            if (exp.f8.Length > 480)
                            {
                                exp.f8 = exp.f8.Substring(0, 470);
                            }
                            educationexperiences.Add(exp);
                        }
                    }
                    else
                    {
                        // An education row that throws is dropped alone, and the loop continues
                        // with the next row.
                        foreach (System.Data.DataRowView rw4 in v4)
                        {
                            try
                            {
                                SelsaRio.Entity.Basic.basic_experiencesedu exp = new SelsaRio.Entity.Basic.basic_experiencesedu();
                                exp.start = rw4["YearB"].ToString();
                                exp.end = rw4["YearE"].ToString();
                                exp.company_name = rw4["School"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                                // A school name longer than 150 characters after Trim is cut to
                                // its first 140 trimmed characters. The cleanup replacements then
                                // run again on the cut text.
                                if (exp.company_name.Trim().Length > 150)
                                {
                                    exp.company_name = exp.company_name.Trim().Substring(0, 140).Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                                }
                                exp.title = rw4["F1"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                                exp.f6 = rw4["F2BM"].ToString();
                                exp.f6mc = rw4["F2"].ToString();
                                // When only the education name F2 is present, its English code is
                                // derived from that name through GetEducationEnglish.
                                if (exp.f6mc.Trim() != "" && exp.f6.Trim() == "")
                                {
                                    //学历英文简
                                    exp.f6 = GlobalView.GetEducationEnglish(exp.f6mc);
                                }
                                exp.f8 = rw4["Detail"].ToString().Replace("&nbsp;", "").Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                                if (exp.f8.Length > 480)
                                {
                                    exp.f8 = exp.f8.Substring(0, 470);
                                }
                                exp.f7 = rw4["GeneralFlag"].ToString();
                                exp.f10 = rw4["F10"].ToString();
                                exp.f11 = rw4["F11"].ToString();

                                // A row is kept only when the school or the detail has non-blank
                                // text. A row with only dates or a degree is dropped.
                                if (exp.company_name.Trim() != "" || exp.f8.Trim() != "")
                                {
                                    educationexperiences.Add(exp);
                                }
                            }
                            catch (Exception ex4)
                            {

                            }
                        }
                    }
                    item.educationexperiences = educationexperiences;
                    //项目经历
                    List<SelsaRio.Entity.Basic.basic_experiencesproject> projectexperiences = new List<SelsaRio.Entity.Basic.basic_experiencesproject>();
                    // Project rows come current first, then by YearB text, descending.
                    sql = "select ResumeID,isnull(YearB,'') YearB,isnull(YearE,'') YearE,isnull(Project,'') Project,isnull(Title,'') Title,isnull(detail,'') detail,isnull(IsCur,0) IsCur from ZPResumeProject where ResumeID=" + iID.ToString() + " order by isnull(IsCur,0) desc,isnull(YearB,'') desc";
                    System.Data.DataView v5 = da.ExecuteWithQuery(sql).Tables[0].DefaultView;

                    // With no project rows, a single fallback entry holding only a description is
                    // built from PX1, which is selected without isnull.
                    if (v5.Count == 0)
                    {
                        if (!Convert.IsDBNull(rw["PX1"]) && rw["PX1"] != null)
                        {
                            SelsaRio.Entity.Basic.basic_experiencesproject exp = new SelsaRio.Entity.Basic.basic_experiencesproject();
                            exp.description = rw["PX1"].ToString().Trim().Replace("&nbsp;", "").Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                            // A description longer than 3900 characters is cut to its first 3800.
                            // For example, 3901 characters become 3800.
                            if (exp.description.Length > 3900)
                            {
                                exp.description = exp.description.Substring(0, 3800);
                            }
                            projectexperiences.Add(exp);
                        }
                    }
                    else
                    {
                        foreach (System.Data.DataRowView rw5 in v5)
                        {
                            try
                            {
                                SelsaRio.Entity.Basic.basic_experiencesproject exp = new SelsaRio.Entity.Basic.basic_experiencesproject();
                                exp.start = rw5["YearB"].ToString();
                                exp.end = rw5["YearE"].ToString();
                                // An end value containing "今" is cleared, so the check below then
                                // treats the project as open-ended.
                                if (exp.end.IndexOf("今") >= 0)
                                {
                                    exp.end = "";
                                }
                                // A project counts as current only when end is blank and start is
                                // not. When both are blank, the project is not current.
                                if (exp.end.Trim() == "" && exp.start.Trim() != "")
                                {
                                    exp.is_current = true;
                                }
                                else
                                {
                                    exp.is_current = false;
                                }
                                exp.project_name = rw5["Project"].ToString().Trim().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                                // The length test uses the trimmed name, but Substring cuts the
                                // untrimmed one. A 96-character name becomes its first 90
                                // characters.
                                if (exp.project_name.Trim().Length > 95)
                                {
                                    exp.project_name = exp.project_name.Substring(0, 90);
                                }
                                exp.title = rw5["Title"].ToString().Trim().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                                if (exp.title.Trim().Length > 95)
                                {
                                    exp.title = exp.title.Substring(0, 90);
                                }
                                exp.description = rw5["Detail"].ToString().Trim().Replace("&nbsp;", "").Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                                if (exp.description.Length > 3900)
                                {
                                    exp.description = exp.description.Substring(0, 3800);
                                }
                                // As with education, a project is kept only when its description
                                // or name has non-blank text.
                                if (exp.description.Trim() != "" || exp.project_name.Trim() != "")
                                {
                                    projectexperiences.Add(exp);
                                }
                            }
                            catch (Exception ex4)
                            {

                            }
                        }
                    }
                    item.projectexperiences = projectexperiences;

                    item.marrysituation = rw["A0105"].ToString();
                    item.account = rw["A0111"].ToString();
                    // Reaching this line means no earlier step in the block threw. Every field of
                    // the item has then been assigned from this row.
                    item.fcnt = int.Parse(rw["FCnt"].ToString());

                }
                catch (Exception ex)
                {

                }

            }
            // The same instance is returned whether it was filled fully, partly, or not at all.
            return item;
        }
    }
}
