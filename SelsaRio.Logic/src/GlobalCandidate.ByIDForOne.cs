/*
 * Builds one candidate record for the given ID by reading a single row set from zpresumeinfo and
 * copying its columns into a basic_candidate. Most nullable columns are wrapped in isnull in the
 * SQL, so the row is read as plain strings and numbers. Lookups in GlobalView and helper methods
 * turn stored codes into display names for owner, education, function, industry, city,
 * nationality, status, tags and folder. The caller's UserID is used only to set the attention
 * flag.
 */
using System;
using SelsaRio.Core;
using System.Data;
using LsDataAccess;
using SelsaRio.Logic;
using System.Net.Mail;
using SelsaRio.Entity.Basic;
using Newtonsoft.Json.Linq;
using Aspose.Cells;
using SelsaRio.Entity;
using Newtonsoft.Json;
using BelteRix;

namespace SelsaRio.Logic
{
   internal partial class GlobalCandidate
    {
        /// <summary>
        /// Returns a candidate whose id and type are preset from the arguments, so a missing row
        /// still yields an object carrying the requested ID and type "candidate".
        /// </summary>
        public static SelsaRio.Entity.Basic.basic_candidate GetBasicCandidateByIDForOne(int iID, int UserID)
        {
            LsDataAccess.TDataAccess da = new TDataAccess();

            string sql = "";

            SelsaRio.Entity.Basic.basic_candidate tg = new SelsaRio.Entity.Basic.basic_candidate{ id = iID, type = "candidate"};

            sql = "select isnull(linkedinUrl,'') linkedinUrl,isnull(maimaiUrl,'') maimaiUrl,isnull(zhihuUrl,'') zhihuUrl,isnull(bilibiliUrl,'') bilibiliUrl,isnull(weiboUrl,'') weiboUrl,isnull(personalUrl,'') personalUrl,isnull(RCTitle,'') RCTitle,isnull(FCnt,0) FCnt,isnull(A0105,'') A0105,isnull(A0111,'') A0111,isnull(share,1) share,isnull(a0104,'') a0104," +
                "isnull(AttentionedList,'') AttentionedList,isnull(CVQQ,'') CVQQ,isnull(WeiXin,'') WeiXin,isnull(A0209,'') A0209,isnull(advantage,'') advantage,isnull(recommend,'') recommend,A02031,PX1,isnull(A0116,'') A0116,isnull(email1,'') email1,isnull(FolderID,'') FolderID,isnull(CVSource,'') CVSource,A0110,isnull(A0202,'') A0202," +
                "isnull(A0202BMList,'') A0202BMList,F2,ID,A0101,isnull(A0103,'') A0103,A0112,A0124,isnull(A01099,0) A01099,isnull(CVStatus,'') CVStatus,A0203,A0204,isnull(A0204BM,'0') A0204BM,A0206,F4,isnull(WorkCount,0) WorkCount,A0118,A0122,isnull(CreUser,0) CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,isnull(RDate,'') RDate,A0102,isnull(CVType,1) CVType,isnull(Nationality,'') Nationality,isnull(School,'') School,isnull(Address,'') Address,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(emailcnt,0) emailcnt,isnull(MPC,0) MPC,isnull(ZPResumeInfo.LastRemark,'') LastRemark from zpresumeinfo where ID=" + iID.ToString();

            System.Data.DataView tdvIntegration;
            // Only the first result table is used, through its default view.
            tdvIntegration = da.ExecuteWithQuery(sql).Tables[0].DefaultView;

            // Every field is written again for each row, so if the query returns several rows the
            // values of the last one win.
            foreach (DataRowView dr in tdvIntegration)
            {
                // An exception at any step stops filling for that row; fields set before it keep
                // their values and tg is still returned.
                try
                {
                    tg.experience_count = int.Parse(dr["WorkCount"].ToString());
                    tg.note_count = int.Parse(dr["RemarkCount"].ToString());
                    tg.shortlist_count = int.Parse(dr["ProCnt"].ToString());
                    // The owner name is found by filtering the A01 view on A0188 equal to the
                    // creator's ID; RowFilter is set on the view this call returns.
                    DataView dg = GlobalView.GetGlobalA01();
                    SelsaRio.Entity.Basic.basic_owner owner = new global::SelsaRio.Entity.Basic.basic_owner();
                    owner.id = int.Parse(dr["CreUser"].ToString());
                    dg.RowFilter = "A0188=" + dr["CreUser"].ToString();
                    if (dg.Count > 0)
                    {
                        owner.chineseName = dg[0]["A0101"].ToString();
                        // Both name fields take the same A0101 value.
                        owner.englishName = dg[0]["A0101"].ToString();
                    }
                    else
                    {
                        // When no A01 row matches CreUser, the owner becomes a fixed Administrator
                        // entry with id -99, and addedBy copies this below.
                        owner.id = -99;
                        owner.chineseName = "Administrator";
                        owner.englishName = "Administrator";
                    }
                    tg.owner = owner;
                    tg.attachment_count = int.Parse(dr["AnnexCount"].ToString());

                    string slevel = dr["F2"].ToString();
                    if (slevel.Length > 50)
                    {
                        slevel = slevel.Substring(0, 5);
                    }
                    // english_level is an anonymous object whose name and mc both hold the level
                    // text, with an empty bm.
                    tg.english_level = new { name = slevel, bm = "", mc = slevel, type = 1 };

                    //Current
                    tg.id = int.Parse(dr["ID"].ToString());
                    // bm keeps the raw A0124 code, while mc is the English text looked up from it.
                    tg.education = new { type = 1, bm = dr["A0124"].ToString(), mc = GlobalView.GetEducationEnglish(dr["A0124"].ToString()) };
                    tg.title = dr["A0206"].ToString();
                    tg.email_count = int.Parse(dr["EMailCnt"].ToString());



                    // The shortened text is used only as a display name; the full A0204 value
                    // still feeds the function ID lookup and functionmc below.
                    string sa0204 = dr["A0204"].ToString().Trim();
                    if (sa0204.Length > 11)
                    {
                        sa0204 = sa0204.Substring(0, 10);
                    }

                    //将现工作还原出来
                    SelsaRio.Entity.Basic.basic_current current = new global::SelsaRio.Entity.Basic.basic_current();
                    current.function = new global::SelsaRio.Entity.Basic.basic_function { id = "1", name = sa0204 };
                    current.title = dr["A0206"].ToString();

                    // The same ID is used for current.client and tg.company, so both point at one
                    // company.
                    int itempId = int.Parse(dr["F4ID"].ToString());
                    if (itempId == 0)
                    {
                        // With no F4ID a generated ID is formed from the candidate ID, e.g.
                        // candidate 42 gives 33333375, which keeps generated company IDs distinct
                        // for each candidate.
                        itempId = 33333333 + int.Parse(dr["ID"].ToString());
                    }

                    string sa02032 = dr["A0203"].ToString();
                    if (sa02032.Length > 17)
                    {
                        sa02032 = sa02032.Substring(0, 16);
                    }

                    current.client = new SelsaRio.Entity.Basic.basic_client
                    {
                        city = new SelsaRio.Entity.Basic.basic_city { id = 1, name = dr["A0112"].ToString() },
                        name = dr["F4"].ToString(),
                        industry = new SelsaRio.Entity.Basic.basic_industry { id = 1, name = sa02032 },
                        type = "generated",
                        id = itempId
                    };

                    current.is_current = true;
                    current.candidate_id = int.Parse(dr["ID"].ToString());
                    // The current job always gets id 1 and is_current true, as it is rebuilt from
                    // the candidate's own columns.
                    current.id = 1;
                    tg.current = current;


                    // Function and industry IDs come from lookups on the full stored text, and the
                    // names use the shortened forms built above.
                    tg.function = new SelsaRio.Entity.Option { id = GlobalView.GetGlobalFunctionIntBM(dr["A0204"].ToString()), name = sa0204 };
                    tg.industry = new SelsaRio.Entity.Option { id = GlobalView.GetGlobalIndustryIntBM(dr["A0203"].ToString()), name = sa02032 };

                    // The location ID is looked up from the A0112 text, which is also used as the
                    // name.
                    tg.location = new SelsaRio.Entity.Basic.basic_location { id = GlobalView.GetGlobalCityBM(dr["A0112"].ToString()), name = dr["A0112"].ToString() };

                    string stdateofBirthsa0103 = dr["A0103"].ToString();
                    // Only the first four characters are kept, so a value starting with a year
                    // becomes just that year.
                    if (stdateofBirthsa0103.Length > 4)
                    {
                        stdateofBirthsa0103 = stdateofBirthsa0103.Substring(0, 4);
                    }

                    tg.dateOfBirth = stdateofBirthsa0103;
                    // The value is turned into an age only when it is exactly four digits and the
                    // birthday display parameter is "1"; the age is the current year minus that
                    // year.
                    if (tg.dateOfBirth.Trim().Length == 4 && GlobalView.GetBirthdayShowStyleParam() == "1" && TWebShareData.IsNum(tg.dateOfBirth.Trim()))
                    {//生日为4位数年份，如1987，显示方式参数为1表示显示方式为年龄 则显示年龄
                        tg.dateOfBirth = Convert.ToString(DateTime.Now.Year - int.Parse(tg.dateOfBirth.Trim()));
                    }

                    tg.englishName = "";
                    
                    // CVType is null-defaulted to 1 in the SQL; values other than 1 to 4 leave
                    // type as "candidate" from the initializer.
                    if (dr["CVType"].ToString() == "1")
                    {
                        tg.type = "candidate";
                    }
                    else if (dr["CVType"].ToString() == "2")
                    {
                        tg.type = "contact";
                    }
                    else if (dr["CVType"].ToString() == "3")
                    {
                        tg.type = "coldcall";
                    }
                    else if (dr["CVType"].ToString() == "4")
                    {
                        tg.type = "self";
                    }

                    tg.email = dr["A0122"].ToString();
                    // email1 is wrapped in isnull in the SQL, so an empty string comes through
                    // rather than DBNull.
                    if (!System.Convert.IsDBNull(dr["email1"]) && dr["email1"] != null)
                    {
                        tg.email1 = dr["email1"].ToString();
                    }
                    // The CVStatus text is converted by GetBasicStatus into the status object.
                    tg.status = GetBasicStatus(dr["CVStatus"].ToString());
                    tg.dateAdded = dr["RDate"].ToString();

                    SelsaRio.Entity.Basic.basic_company company = new global::SelsaRio.Entity.Basic.basic_company();
                    company.id = itempId;
                    company.name = dr["F4"].ToString();
                    tg.company = company;

                    SelsaRio.Entity.Basic.basic_addedBy addedBy = new global::SelsaRio.Entity.Basic.basic_addedBy();
                    // addedBy mirrors the owner, including the Administrator fallback.
                    addedBy.id = tg.owner.id;
                    addedBy.chineseName = tg.owner.chineseName;
                    addedBy.englishName = tg.owner.englishName;
                    tg.addedBy = addedBy;

                    tg.chineseName = dr["A0101"].ToString();
                    // The A9901 text is split into a tag list by GetTagsList.
                    tg.tags = GetTagsList(dr["A9901"].ToString());
                    tg.todo_count = int.Parse(dr["ToDoCnt"].ToString());

                    tg.mobile = dr["A0118"].ToString();

                    if (!System.Convert.IsDBNull(dr["A0116"]) && dr["A0116"] != null)
                    {
                        tg.mobile1 = dr["A0116"].ToString();
                    }

                    // gender is only touched when A0102 has text: "男" gives 1, "女" gives 2, and
                    // any other text gives 0.
                    if (!System.Convert.IsDBNull(dr["A0102"]) && dr["A0102"] != null && dr["A0102"].ToString() != "")
                    {
                        tg.gender = 0;
                        if (dr["A0102"].ToString() == "男")
                        {
                            tg.gender = 1;
                        }
                        else if (dr["A0102"].ToString() == "女")
                        {
                            tg.gender = 2;
                        }
                    }

                    if (!System.Convert.IsDBNull(dr["Nationality"]) && dr["Nationality"] != null)
                    {
                        tg.nationality = dr["Nationality"].ToString();

                        // nationality keeps the stored code and nationalityText holds the name
                        // mapped from it.
                        tg.nationalityText = GlobalView.NationalityBMTOMC(dr["Nationality"].ToString());
                    }


                    tg.school = dr["School"].ToString();
                    tg.address = dr["Address"].ToString();

                    // A0117 is read without isnull, so both update fields stay unset when it is
                    // null or empty; lastUpdate is the form returned by FormatA0117.
                    if (!System.Convert.IsDBNull(dr["A0117"]) && dr["A0117"] != null && dr["A0117"].ToString() != "")
                    {
                        tg.lastUpdateDate = dr["A0117"].ToString();
                        tg.lastUpdate = FormatA0117(dr["A0117"].ToString());
                    }


                    // A01099 is null-defaulted to 0, so a missing salary parses as 0.
                    tg.annualSalary = int.Parse(dr["A01099"].ToString());
                    tg.sourceFrom = dr["CVSource"].ToString();

                    //自定义文件夹
                    if (!System.Convert.IsDBNull(dr["FolderID"]) && dr["FolderID"] != null && dr["FolderID"].ToString().Trim() != "")
                    {
                        // This inner try lets folder parsing or lookup fail without ending the
                        // rest of the row.
                        try
                        {
                            // A "1" is put in front of the folder ID before conversion, e.g. "23"
                            // becomes "123".
                            tg.customFolder = SelsaRio.Core.ObjectExtend.TryInt("1" + dr["FolderID"]);
                            tg.customFolderString = GetResumeFolderMC(dr["FolderID"].ToString().Trim());
                        }
                        catch (Exception)
                        { }
                    }

                    // mfc is set only for MPC "1" and is otherwise left as it was.
                    if (dr["MPC"].ToString() == "1")
                    {
                        tg.mfc = true;
                    }

                    // The bm fields keep the stored codes and the mc fields keep the full stored
                    // text, unlike the shortened names above.
                    if (!System.Convert.IsDBNull(dr["A02031"]) && dr["A02031"] != null)
                    {
                        tg.industrybm = dr["A02031"].ToString();
                    }

                    if (!System.Convert.IsDBNull(dr["A0203"]) && dr["A0203"] != null)
                    {
                        tg.industrymc = dr["A0203"].ToString();
                    }

                    if (!System.Convert.IsDBNull(dr["A0204BM"]) && dr["A0204BM"] != null)
                    {
                        tg.functionbm = dr["A0204BM"].ToString();
                    }

                    if (!System.Convert.IsDBNull(dr["A0204"]) && dr["A0204"] != null)
                    {
                        tg.functionmc = dr["A0204"].ToString();
                    }

                    // The order of Replace matters. "&#160;" and "&#x20;" must be handled before
                    // the general "&#" strip, or "160;" and "x20;" would be left in the text.
                    tg.advantage = dr["advantage"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", ""); ;
                    // recommend is cleaned with the same Replace chain as advantage, in the same
                    // order.
                    tg.recommend = dr["recommend"].ToString().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", ""); ;


                    tg.dept = dr["A0209"].ToString();

                    tg.qq = dr["CVQQ"].ToString();

                    tg.isattentioned = 0;
                    // AttentionedList holds user IDs, each ending with ";". The flag is set when
                    // UserID appears as a whole entry in that list.
                    if ((";" + dr["AttentionedList"].ToString()).IndexOf(";" + UserID.ToString() + ";") >= 0)
                    {
                        tg.isattentioned = 1;
                    }

                    tg.f3 = dr["a0104"].ToString();
                    tg.weixin = dr["WeiXin"].ToString();

                    tg.lastNote = dr["LastRemark"].ToString();
                    // share is null-defaulted to 1 in the SQL, so a null column gives 1.
                    tg.ishare = int.Parse(dr["share"].ToString());

                    if (
                        !System.Convert.IsDBNull(dr["A0202"]) && dr["A0202"] != null && dr["A0202"].ToString().Trim() != ""
                        && !System.Convert.IsDBNull(dr["A0202BMList"]) && dr["A0202BMList"] != null && dr["A0202BMList"].ToString().Trim() != ""
                        )
                    {//都不为空
                        // With both city columns filled, citybm takes A0202 and citymc takes
                        // A0202BMList.
                        tg.citybm = dr["A0202"].ToString();
                        tg.citymc = dr["A0202BMList"].ToString();
                        tg.city = new SelsaRio.Entity.Basic.basic_city { id = 0, name = dr["A0202"].ToString() };
                    }
                    else if (!System.Convert.IsDBNull(dr["A0202"]) && dr["A0202"] != null && dr["A0202"].ToString().Trim() != "")
                    {//其中一项为空
                        // With only A0202 filled, citymc is cleared; when A0202 is empty the city
                        // fields are left as they were.
                        tg.citybm = dr["A0202"].ToString();
                        tg.citymc = "";
                        tg.city = new SelsaRio.Entity.Basic.basic_city { id = 0, name = dr["A0202"].ToString() };
                    }

                    tg.marrysituation = dr["A0105"].ToString();
                    tg.account = dr["A0111"].ToString();

                    // FCnt is null-defaulted to 0 in the SQL, so it always parses.
                    tg.fcnt = int.Parse(dr["FCnt"].ToString());
                    tg.rctitle = dr["RCTitle"].ToString();
                    // The profile link columns are all null-defaulted to empty strings.
                    tg.linkedin = dr["linkedinUrl"].ToString();
                    tg.maimai = dr["maimaiUrl"].ToString();
                    tg.zhihu = dr["zhihuUrl"].ToString();
                    tg.bilibili = dr["bilibiliUrl"].ToString();
                    tg.weibo = dr["weiboUrl"].ToString();
                    tg.personal = dr["personalUrl"].ToString();
                }
                catch (Exception)
                {
                }
            }

            // When no row matches, tg carries only the preset id and type.
            return tg;
        }
    }
}
