/*
 * Turns resume query rows into basic_candidate cards for the list page, short lists, company
 * staff, the desktop and contacts, and runs the quick searches that find resume IDs by number,
 * mobile, email or name. Each builder reads columns from one DataRowView by name, parses counts
 * and ids with int.Parse, and fills the card's nested owner, current, client, company and location
 * objects. Several builders set RowFilter on DataViews they receive or fetch from GlobalView to
 * look up related rows, and leave that filter in place afterward. The short-list builders apply a
 * recommendation mask that clears contact details when GlobalView settings and the row's
 * last-sender columns call for it. The quick searches build SQL text, run it through TDataAccess
 * and turn each returned ID into a card with GetBasicCandidateByIDForQuickSearch; the last helpers
 * are single-value lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Globalization;
using LsDataAccess;
using SelsaRio.Entity.Basic;

namespace SelsaRio.Logic
{
    partial class GlobalCandidate
    {
        /// <summary>
        /// 打开列表页面时，显示简历
        /// </summary>
        /// <param name="drv"></param>
        /// <returns></returns>
        static public basic_candidate GetBasicCandidateByDataRowViewOpen(DataRowView drv, DataView dvSC, int UserID, DataView dvWork)
        {
            basic_candidate candidate = new basic_candidate();
            // ID must be numeric or the method throws here; it is parsed again for every later id,
            // always giving the same value.
            candidate.id = int.Parse(drv["ID"].ToString());
            candidate.type = "candidate";
            if (dvSC != null)
            {
                // Replaces any filter the caller had on dvSC and leaves this one set on return.
                // Each filtered row with a non-blank FolderID adds one entry to folders, so
                // duplicate folder rows add duplicate entries.
                dvSC.RowFilter = "ResumeID=" + drv["ID"].ToString();
                foreach (DataRowView drvSC in dvSC)
                {
                    if (drvSC["FolderID"].ToString().Trim() != "")
                    {
                        candidate.folders.Add(drvSC["FolderID"].ToString());
                    }
                }
            }

            // A DBNull count becomes "" through ToString, which int.Parse rejects, so these
            // columns must always hold a number.
            candidate.experience_count = int.Parse(drv["WorkCount"].ToString());
            candidate.note_count = int.Parse(drv["RemarkCount"].ToString());
            candidate.shortlist_count = int.Parse(drv["ProCnt"].ToString());

            // experiences is declared here and assigned a fresh object for each work row in the
            // loop further down.
            basic_experiences experiences;
            {
                DataView dvGA01 = GlobalView.GetGlobalA01();
                {
                    //负责人
                    basic_owner owner1 = new basic_owner();
                    owner1.id = int.Parse(drv["CreUser"].ToString());
                    // The filter is set on the view that GlobalView.GetGlobalA01 returns and stays
                    // set after the method ends. When no A0188 row matches, owner1 keeps only its
                    // id and its names stay unset; on a match, the single A0101 value is copied
                    // into both chineseName and englishName.
                    dvGA01.RowFilter = "A0188=" + drv["CreUser"].ToString();
                    if (dvGA01.Count > 0)
                    {
                        owner1.chineseName = dvGA01[0]["A0101"].ToString();
                        owner1.englishName = dvGA01[0]["A0101"].ToString(); ;
                    }
                    candidate.owner = owner1;

                    candidate.attachment_count = int.Parse(drv["AnnexCount"].ToString());
                    {
                        //这样写的目的是：英文显示在英语水平里面，F2字段被用了
                        string f2 = drv["F2"].ToString();
                        // F2 of 11 characters or fewer passes unchanged and a longer one is cut to
                        // its first 10, so an 11-character value shows whole while a 12-character
                        // one loses two characters. The result goes into english_level.custom with
                        // empty precision and name.
                        if (f2.Length > 11)
                        {
                            f2 = f2.Substring(0, 10);
                        }
                        candidate.english_level = new { precision = "", name = "", custom = f2 };

                        candidate.id = int.Parse(drv["ID"].ToString());
                        // city is set only when A0202 holds non-blank text, and its id is the
                        // fixed 1 whatever the name is.
                        if (!Convert.IsDBNull(drv["A0202"]) && drv["A0202"] != null && drv["A0202"].ToString().Trim() != "")
                        {
                            candidate.city = new basic_city { id = 1, name = drv["A0202"].ToString() };
                        }
                        // education carries precision 0 and the raw A0124 text.
                        candidate.education = new { precision = 0, value = drv["A0124"].ToString() };

                        candidate.email_count = int.Parse(drv["EMailCnt"].ToString());
                        {
                            string f1 = drv["A0204"].ToString().Trim();
                            // A0204 is trimmed first and then gets the same cut as F2: over 11
                            // characters it is reduced to 10. The result becomes the function name
                            // with the fixed id "1".
                            if (f1.Length > 11)
                            {
                                f1 = f1.Substring(0, 10);
                            }
                            {
                                basic_current current = new basic_current();
                                current.function = new basic_function { id = "1", name = f1 };
                                current.title = drv["A0206"].ToString();
                                {
                                    // A zero F4ID is replaced by 33333333 plus the resume ID, so
                                    // ID 12 gives 33333345. The same value feeds both
                                    // current.client.id and company.id further down, so the two
                                    // always agree; a non-numeric F4ID throws.
                                    int f4ID = int.Parse(drv["F4ID"].ToString());
                                    if (f4ID == 0)
                                    {
                                        //客户的ID序号
                                        f4ID = 33333333 + int.Parse(drv["ID"].ToString());
                                    }
                                    {
                                        string a0203 = drv["A0203"].ToString();
                                        // A0203 longer than 17 characters is cut to 16, while one
                                        // of exactly 17 is kept. It becomes the client's industry
                                        // name; the client's city name takes A0112 without any
                                        // cut.
                                        if (a0203.Length > 17)
                                        {
                                            a0203 = a0203.Substring(0, 16);
                                        }
                                        // Every "?" is removed from F4 before it becomes the
                                        // client name, and company.name below applies the same
                                        // removal.
                                        current.client = new basic_client
                                        {
                                            city = new basic_city { id = 1, name = drv["A0112"].ToString() },
                                            name = drv["F4"].ToString().Replace("?", ""),
                                            industry = new basic_industry { id = 1, name = a0203.ToString() },
                                            type = "generated",
                                            id = f4ID
                                        };
                                        // The current position always reports id 1 and is_current
                                        // true; only candidate_id comes from the row.
                                        current.is_current = true;
                                        current.candidate_id = int.Parse(drv["ID"].ToString());
                                        current.id = 1;
                                        candidate.current = current;
                                        {
                                            string f3 = drv["A0112"].ToString();
                                            // A0112 of up to 3 characters is kept and a longer one
                                            // is cut to its first 2, so a 4-character value shows
                                            // only 2. The location id is the fixed 1.
                                            if (f3.Length > 3)
                                            {
                                                f3 = f3.Substring(0, 2);
                                            }
                                            candidate.location = new basic_location
                                            {
                                                id = 1,
                                                name = f3
                                            };
                                            {
                                                string a0103 = drv["A0103"].ToString();
                                                // dateOfBirth takes at most the first 4 characters
                                                // of A0103.
                                                if (a0103.Length > 4)
                                                {
                                                    a0103 = a0103.Substring(0, 4);
                                                }
                                                candidate.dateOfBirth = a0103;

                                                // When the birthday display setting is "1" and those
                                                // 4 characters are numeric, the text is replaced by
                                                // the current year minus that number, so a year 30
                                                // below the current one shows as "30". An exception
                                                // in the check or parse leaves the 4-character text
                                                // as it was.
                                                if (candidate.dateOfBirth.Trim().Length == 4 && GlobalView.GetBirthdayShowStyleParam() == "1")
                                                {
                                                    try
                                                    {
                                                        if (TWebShareData.IsNum(candidate.dateOfBirth.Trim()))
                                                        {
                                                            candidate.dateOfBirth = Convert.ToString(DateTime.Now.Year - int.Parse(candidate.dateOfBirth.Trim()));
                                                        }
                                                    }
                                                    catch (Exception ex)
                                                    { 
                                                    
                                                    }

                                                }
                                                candidate.englishName = "";
                                                // CVType "1" to "4" choose the type; any other value
                                                // keeps the "candidate" set at the top.
                                                if (drv["CVType"].ToString() == "1")
                                                {
                                                    candidate.type = "candidate";
                                                }
                                                else if (drv["CVType"].ToString() == "2")
                                                {
                                                    candidate.type = "contact";
                                                }
                                                else if (drv["CVType"].ToString() == "3")
                                                {
                                                    candidate.type = "coldcall";
                                                }
                                                else if (drv["CVType"].ToString() == "4")
                                                {
                                                    candidate.type = "self";
                                                }
                                                candidate.status = GetBasicStatus(drv["CVStatus"].ToString());
                                                {
                                                    basic_company company = new basic_company();
                                                    company.id = f4ID;
                                                    company.name = drv["F4"].ToString().Replace("?", "");
                                                    candidate.company = company;
                                                    // addedBy copies the owner resolved above, so it has
                                                    // to come after candidate.owner is set; it carries
                                                    // the same id and names.
                                                    candidate.addedBy = new basic_addedBy { id = candidate.owner.id, chineseName = candidate.owner.chineseName, englishName = candidate.owner.englishName };
                                                    {
                                                        string a0101 = drv["A0101"].ToString().Trim();
                                                        // A0101 is trimmed and then a name over 15
                                                        // characters is cut to 12, while one of 15 or fewer
                                                        // is kept whole.
                                                        if (a0101.Length > 15)
                                                        {
                                                            a0101 = a0101.Substring(0, 12);
                                                        }
                                                        candidate.chineseName = a0101;
                                                        candidate.tags = GetTagsList(drv["A9901"].ToString());
                                                        candidate.todo_count = int.Parse(drv["todocnt"].ToString()); // 用drv["todocnt"]得到todo_count
                                                        candidate.gender = 0;
                                                        // "男" gives gender 1, "女" gives 2, and any other
                                                        // text leaves the 0 set just above.
                                                        if (drv["A0102"].ToString() == "男")
                                                        {
                                                            candidate.gender = 1;
                                                        }
                                                        else if (drv["A0102"].ToString() == "女")
                                                        {
                                                            candidate.gender = 2;
                                                        }
                                                        // lastUpdateDate keeps the raw A0117 text and
                                                        // lastUpdate its FormatA0117 form; both stay unset
                                                        // when A0117 is DBNull or empty.
                                                        if (!Convert.IsDBNull(drv["A0117"]) && drv["A0117"] != null && drv["A0117"].ToString() != "")
                                                        {
                                                            candidate.lastUpdateDate = drv["A0117"].ToString();
                                                            candidate.lastUpdate = FormatA0117(drv["A0117"].ToString());
                                                        }

                                                        // rdate is copied as raw text with no formatting.
                                                        candidate.rdate = drv["RDate"].ToString();

                                                        // A01099 must parse as an integer; an empty value
                                                        // throws out of the method.
                                                        candidate.annualSalary = int.Parse(drv["A01099"].ToString());
                                                        candidate.lastNote = drv["LastRemark"].ToString();
                                                        // mfc is set to true only when MPC is "1" and is
                                                        // otherwise left as the new card has it.
                                                        if (drv["MPC"].ToString() == "1")
                                                        {
                                                            candidate.mfc = true;
                                                        }
                                                        {
                                                            {
                                                                //experiences
                                                                if (dvWork != null)
                                                                {
                                                                    List<basic_experiences> experienceList = new List<basic_experiences>();
                                                                    // The filter on the caller's dvWork is replaced with
                                                                    // this resume's ID and left set on return. rowIndex
                                                                    // counts every row the view yields and the first one
                                                                    // is skipped by the continue, so a resume with three
                                                                    // work rows produces at most two experiences, in
                                                                    // view order.
                                                                    dvWork.RowFilter = "ResumeID=" + drv["ID"].ToString();
                                                                    int rowIndex = 0;
                                                                    foreach (DataRowView drvWork in dvWork)
                                                                    {
                                                                        // A failure anywhere in one work row drops only that
                                                                        // row; rows already added stay and the loop moves
                                                                        // on.
                                                                        try
                                                                        {
                                                                            rowIndex = rowIndex + 1;
                                                                            if (rowIndex == 1)
                                                                            {
                                                                                continue;
                                                                            }
                                                                            experiences = new basic_experiences();
                                                                            // end is filled only when the first "-" in YearE
                                                                            // comes after its first character; a value without a
                                                                            // "-", or starting with one, leaves end unset.
                                                                            if (!Convert.IsDBNull(drvWork["YearE"]) && drvWork["YearE"] != null && drvWork["YearE"].ToString().IndexOf("-") > 0)
                                                                            {
                                                                                experiences.end = drvWork["YearE"].ToString();
                                                                            }
                                                                            experiences.title = drvWork["F1"].ToString();
                                                                            experiences.start = drvWork["YearB"].ToString();
                                                                            // Each experience client has an empty city and
                                                                            // industry with id 0; only id and name come from
                                                                            // CompanyID and Company, and a non-numeric CompanyID
                                                                            // throws into the row's catch.
                                                                            experiences.client = new basic_client
                                                                            {
                                                                                city = new basic_city { id = 0, name = "" },
                                                                                industry = new basic_industry { id = 0, name = "" },
                                                                                name2 = "",
                                                                                name1 = "",
                                                                                type = "generated",
                                                                                id = int.Parse(drvWork["CompanyID"].ToString()),
                                                                                name = drvWork["Company"].ToString()

                                                                            };
                                                                            // is_current is true only when IsCur is exactly "1".
                                                                            if (drvWork["IsCur"].ToString() == "1")
                                                                            {
                                                                                experiences.is_current = true;
                                                                            }
                                                                            else
                                                                            {
                                                                                experiences.is_current = false;
                                                                            }
                                                                            experiences.candidate_id = int.Parse(drv["ID"].ToString());
                                                                            experiences.id = int.Parse(drvWork["ID"].ToString());
                                                                            experienceList.Add(experiences);
                                                                        }
                                                                        catch (Exception ex)
                                                                        { 
                                                                        
                                                                        }
                                                                    }
                                                                    // experiences is replaced only when dvWork was
                                                                    // given; with a null dvWork the card keeps the list
                                                                    // it started with.
                                                                    candidate.experiences = experienceList;
                                                                }
                                                                candidate.dept = drv["A0209"].ToString();
                                                                candidate.school = drv["school"].ToString();
                                                                // isattentioned becomes 1 only on a match below; for
                                                                // example AttentionedList "3;11;" with UserID 11
                                                                // becomes ";3;11;", which contains ";11;".
                                                                candidate.isattentioned = 0;
                                                                // This is a whole-entry test on "UserID;", so user 1
                                                                // does not match a list that contains only "11;".
                                                                if ((";" + drv["AttentionedList"].ToString()).IndexOf(";" + UserID.ToString() + ";") >= 0)
                                                                {
                                                                    candidate.isattentioned = 1;
                                                                }
                                                            }
                                                            return candidate;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 增加针对简历项目ID
        /// </summary>
        /// <param name="drv"></param>
        /// <returns></returns>
        static public basic_candidate GetBasicCandidateByDataRowViewForShortList(DataRowView drv, int UserID)
        {
            // Builds a short-list card keyed by ZPResumeInfoID rather than ID, without experiences
            // or folders, and applies the recommendation mask for UserID. The id read just below
            // is outside the try, so a non-numeric ZPResumeInfoID still throws to the caller.
            basic_candidate candidate = new basic_candidate();
            candidate.id = int.Parse(drv["ZPResumeInfoID"].ToString());
            candidate.type = "candidate";
            // Any parse failure inside this block stops filling in and still returns the card with
            // whatever was set before the error; email and mobile are still cleared when the
            // recommendation mask below applies.
            try
            {
                // RemarkCount and ProCnt are the first reads inside the try, so a bad count here
                // returns a card with only id and type set.
                candidate.note_count = int.Parse(drv["RemarkCount"].ToString());
                candidate.shortlist_count = int.Parse(drv["ProCnt"].ToString());
                //如果创建者是-99，屏蔽这个，在展现的时候没有用处
                if (!Convert.IsDBNull(drv["CreUser"]) && drv["CreUser"] != null)
                {
                    // A non-null CreUser is looked up in the GetGlobalA01 view, whose filter stays
                    // set afterward. A DBNull CreUser takes the fixed -99 "Admin" owner instead,
                    // so owner is set on both paths before addedBy reads it.
                    DataView dvGA01 = GlobalView.GetGlobalA01();
                    {

                        //负责人
                        basic_owner owner1 = new basic_owner();
                        owner1.id = int.Parse(drv["CreUser"].ToString());
                        dvGA01.RowFilter = "A0188=" + drv["CreUser"].ToString();
                        if (dvGA01.Count > 0)
                        {
                            owner1.chineseName = dvGA01[0]["A0101"].ToString();
                            owner1.englishName = dvGA01[0]["A0101"].ToString();
                        }
                        candidate.owner = owner1;

                    }
                }
                else
                {
                    //负责人
                    basic_owner owner1 = new basic_owner();
                    owner1.id = -99;
                    owner1.chineseName = "Admin";
                    owner1.englishName = "Admin";
                    candidate.owner = owner1;
                }
                candidate.attachment_count = int.Parse(drv["AnnexCount"].ToString());
                candidate.id = int.Parse(drv["ZPResumeInfoID"].ToString());
                // title and current.title both take A0206; current.function is not set by this
                // builder.
                candidate.title = drv["A0206"].ToString();
                basic_current current = new basic_current();
                current.title = drv["A0206"].ToString();
                // A zero F4ID gets the same 33333333 offset as on the list page, here added to
                // ZPResumeInfoID, so 500 gives 33333833; the value is shared by current.client.id
                // and company.id.
                int f4ID = int.Parse(drv["F4ID"].ToString());
                if (f4ID == 0)
                {
                    //客户的ID序号
                    f4ID = 33333333 + int.Parse(drv["ZPResumeInfoID"].ToString());
                }
                // The industry name is always empty on this card because a0203 is fixed to "", and
                // the client name keeps F4 as it is, without removing "?".
                string a0203 = "";
                current.client = new basic_client { city = new basic_city { id = 1, name = drv["A0112"].ToString() }, name = drv["F4"].ToString(), industry = new basic_industry { id = 1, name = a0203.ToString() }, type = "generated", id = f4ID };
                current.is_current = true;
                current.candidate_id = int.Parse(drv["ZPResumeInfoID"].ToString());
                current.id = 1;
                candidate.current = current;
                string strTempA0112 = drv["A0112"].ToString();
                // Same cut as on the list page: A0112 longer than 3 characters keeps only its
                // first 2.
                if (strTempA0112.Length > 3)
                {
                    strTempA0112 = strTempA0112.Substring(0, 2);
                }
                candidate.location = new basic_location
                {
                    id = 1,
                    name = strTempA0112
                };
                candidate.englishName = "";
                // Only CVType "1" to "3" are mapped here; "4" and any other value keep
                // "candidate".
                if (drv["CVType"].ToString() == "1")
                {
                    candidate.type = "candidate";
                }
                else if (drv["CVType"].ToString() == "2")
                {
                    candidate.type = "contact";
                }
                else if (drv["CVType"].ToString() == "3")
                {
                    candidate.type = "coldcall";
                }
                // email and mobile are filled from A0122 and A0118 and may be cleared again by the
                // mask further down.
                candidate.email = drv["A0122"].ToString();
                basic_company company = new basic_company();
                company.id = f4ID;
                company.name = drv["F4"].ToString();
                candidate.company = company;
                candidate.addedBy = new basic_addedBy { id = candidate.owner.id, chineseName = candidate.owner.chineseName, englishName = candidate.owner.englishName };

                candidate.chineseName = drv["A0101"].ToString();
                candidate.tags = GetTagsList(drv["A9901"].ToString());

                candidate.mobile = drv["A0118"].ToString();
                // lastUpdate takes the raw A0117 text without FormatA0117, and lastUpdateDate is
                // not set.
                candidate.lastUpdate = drv["A0117"].ToString();
                candidate.annualSalary = int.Parse(drv["A01099"].ToString());
                candidate.lastNote = drv["LastRemark"].ToString();
                candidate.dept = drv["A0209"].ToString();

                string a0103 = drv["A0103"].ToString();
                if (a0103.Length > 4)
                {
                    a0103 = a0103.Substring(0, 4);
                }
                candidate.dateOfBirth = a0103;

                // Same age conversion as on the list page but without its own catch, so an
                // exception here goes to the method's catch and the mask inside the try is not
                // reached.
                if (candidate.dateOfBirth.Trim().Length == 4 && GlobalView.GetBirthdayShowStyleParam() == "1")
                {
                    if (TWebShareData.IsNum(candidate.dateOfBirth.Trim()))
                    {
                        candidate.dateOfBirth = Convert.ToString(DateTime.Now.Year - int.Parse(candidate.dateOfBirth.Trim()));
                    }
                }
                // A recent recommendation by another user hides the contact details: the name
                // becomes that user's name plus "推荐", email and mobile are cleared, and the ids are 0.
                // This applies only when the flag is "1", the sender is not 0 and not the viewer,
                // and cvsentdate is at most CVSentDisplayDay.
                if (GlobalView.GetCVSentDisplayFlagParam() == "1" && drv["LastCVSentUser"].ToString() != "0" && drv["LastCVSentUser"].ToString() != UserID.ToString() && int.Parse(drv["cvsentdate"].ToString()) <= GlobalView.CVSentDisplayDay)
                {
                    // Reached only after cvsentdate parsed. The && chain parses it only when the
                    // flag and both sender tests pass, and a non-numeric value throws into the
                    // catch, which applies the reduced mask.
                    candidate.chineseName = GlobalView.GetChineseA0101byA0188(drv["LastCVSentUser"].ToString()) + "推荐";
                    candidate.email = "";
                    candidate.mobile = "";
                    candidate.id = 0;
                    ClearMaskedIds(candidate, drv);
                }
            }
            catch (Exception ex)
            { 
                // The catch tests the mask again but treats a cvsentdate that does not parse as
                // inside the window, so with flag "1" and a sender other than "0" and the viewer,
                // an empty cvsentdate still clears email and mobile. The name and id are not
                // changed on this path.
                int iDays;
                if (GlobalView.GetCVSentDisplayFlagParam() == "1" && drv["LastCVSentUser"].ToString() != "0" && drv["LastCVSentUser"].ToString() != UserID.ToString() && (!int.TryParse(drv["cvsentdate"].ToString(), out iDays) || iDays <= GlobalView.CVSentDisplayDay))
                {
                    candidate.email = "";
                    candidate.mobile = "";
                }
            }
            return candidate;
        }
        /// <summary>
        /// 增加对学历的展现
        /// </summary>
        /// <param name="drv"></param>
        /// <returns></returns>
        static public basic_candidate GetBasicCandidateByDataRowViewForShortListHaveA0124(DataRowView drv, int UserID)
        {
            // Same card as the short-list builder above, plus education from A0124 with precision
            // 0; id handling, truncations, the mask and the catch behave the same way.
            basic_candidate candidate = new basic_candidate();
            candidate.id = int.Parse(drv["ZPResumeInfoID"].ToString());
            candidate.type = "candidate";
            try
            {
                candidate.note_count = int.Parse(drv["RemarkCount"].ToString());
                candidate.shortlist_count = int.Parse(drv["ProCnt"].ToString());
                //如果创建者是-99，屏蔽这个，在展现的时候没有用处
                if (!Convert.IsDBNull(drv["CreUser"]) && drv["CreUser"] != null)
                {
                    DataView dvGA01 = GlobalView.GetGlobalA01();
                    {

                        //负责人
                        basic_owner owner1 = new basic_owner();
                        owner1.id = int.Parse(drv["CreUser"].ToString());
                        dvGA01.RowFilter = "A0188=" + drv["CreUser"].ToString();
                        if (dvGA01.Count > 0)
                        {
                            owner1.chineseName = dvGA01[0]["A0101"].ToString();
                            owner1.englishName = dvGA01[0]["A0101"].ToString();
                        }
                        candidate.owner = owner1;

                    }
                }
                else
                {
                    //负责人
                    basic_owner owner1 = new basic_owner();
                    owner1.id = -99;
                    owner1.chineseName = "Admin";
                    owner1.englishName = "Admin";
                    candidate.owner = owner1;
                }
                candidate.attachment_count = int.Parse(drv["AnnexCount"].ToString());
                candidate.id = int.Parse(drv["ZPResumeInfoID"].ToString());
                candidate.education = new { precision = 0, value = drv["A0124"].ToString() };

                candidate.title = drv["A0206"].ToString();
                basic_current current = new basic_current();
                current.title = drv["A0206"].ToString();
                int f4ID = int.Parse(drv["F4ID"].ToString());
                if (f4ID == 0)
                {
                    //客户的ID序号
                    f4ID = 33333333 + int.Parse(drv["ZPResumeInfoID"].ToString());
                }
                string a0203 = "";
                current.client = new basic_client { city = new basic_city { id = 1, name = drv["A0112"].ToString() }, name = drv["F4"].ToString(), industry = new basic_industry { id = 1, name = a0203.ToString() }, type = "generated", id = f4ID };
                current.is_current = true;
                current.candidate_id = int.Parse(drv["ZPResumeInfoID"].ToString());
                current.id = 1;
                candidate.current = current;
                string strTempA0112 = drv["A0112"].ToString();
                if (strTempA0112.Length > 3)
                {
                    strTempA0112 = strTempA0112.Substring(0, 2);
                }
                candidate.location = new basic_location
                {
                    id = 1,
                    name = strTempA0112
                };
                candidate.englishName = "";
                if (drv["CVType"].ToString() == "1")
                {
                    candidate.type = "candidate";
                }
                else if (drv["CVType"].ToString() == "2")
                {
                    candidate.type = "contact";
                }
                else if (drv["CVType"].ToString() == "3")
                {
                    candidate.type = "coldcall";
                }
                candidate.email = drv["A0122"].ToString();
                basic_company company = new basic_company();
                company.id = f4ID;
                company.name = drv["F4"].ToString();
                candidate.company = company;
                candidate.addedBy = new basic_addedBy { id = candidate.owner.id, chineseName = candidate.owner.chineseName, englishName = candidate.owner.englishName };

                candidate.chineseName = drv["A0101"].ToString();
                candidate.tags = GetTagsList(drv["A9901"].ToString());

                candidate.mobile = drv["A0118"].ToString();
                candidate.lastUpdate = drv["A0117"].ToString();
                candidate.annualSalary = int.Parse(drv["A01099"].ToString());
                candidate.lastNote = drv["LastRemark"].ToString();
                candidate.dept = drv["A0209"].ToString();

                string a0103 = drv["A0103"].ToString();
                if (a0103.Length > 4)
                {
                    a0103 = a0103.Substring(0, 4);
                }
                candidate.dateOfBirth = a0103;

                if (candidate.dateOfBirth.Trim().Length == 4 && GlobalView.GetBirthdayShowStyleParam() == "1")
                {
                    if (TWebShareData.IsNum(candidate.dateOfBirth.Trim()))
                    {
                        candidate.dateOfBirth = Convert.ToString(DateTime.Now.Year - int.Parse(candidate.dateOfBirth.Trim()));
                    }
                }
                // Same mask test as in the short-list builder; cvsentdate is parsed only after the
                // flag and both sender tests pass.
                if (GlobalView.GetCVSentDisplayFlagParam() == "1" && drv["LastCVSentUser"].ToString() != "0" && drv["LastCVSentUser"].ToString() != UserID.ToString() && int.Parse(drv["cvsentdate"].ToString()) <= GlobalView.CVSentDisplayDay)
                {
                    candidate.chineseName = GlobalView.GetChineseA0101byA0188(drv["LastCVSentUser"].ToString()) + "推荐";
                    candidate.email = "";
                    candidate.mobile = "";
                    candidate.id = 0;
                    ClearMaskedIds(candidate, drv);
                }
            }
            catch (Exception ex)
            {
                // As in the short-list builder, an unparseable cvsentdate counts as inside the
                // window, so only email and mobile are cleared while name and id keep their
                // values.
                int iDays;
                if (GlobalView.GetCVSentDisplayFlagParam() == "1" && drv["LastCVSentUser"].ToString() != "0" && drv["LastCVSentUser"].ToString() != UserID.ToString() && (!int.TryParse(drv["cvsentdate"].ToString(), out iDays) || iDays <= GlobalView.CVSentDisplayDay))
                {
                    candidate.email = "";
                    candidate.mobile = "";
                }
            }
            return candidate;
        }
        /// <summary>
        /// 候选人ID对应的项目信息(带多个字段)
        /// </summary>
        /// <param name="drv"></param>
        /// <returns></returns>
        static public basic_candidate GetBasicCandidateByDataRowViewForShortListMoreField(DataRowView drv)
        {
            // Builds a short-list card that adds gender and the A0104 text in f3 but has no mask,
            // no age conversion and no try. Any int.Parse failure on ZPResumeInfoID, RemarkCount,
            // ProCnt, CreUser, AnnexCount, F4ID or A01099 throws to the caller.
            basic_candidate candidate = new basic_candidate();
            candidate.id = int.Parse(drv["ZPResumeInfoID"].ToString());
            candidate.type = "candidate";
            candidate.note_count = int.Parse(drv["RemarkCount"].ToString());
            candidate.shortlist_count = int.Parse(drv["ProCnt"].ToString());
            //如果创建者是-99，屏蔽这个，在展现的时候没有用处
            if (!Convert.IsDBNull(drv["CreUser"]) && drv["CreUser"] != null)
            {
                DataView dvGA01 = GlobalView.GetGlobalA01();
                {

                    //负责人
                    basic_owner owner1 = new basic_owner();
                    owner1.id = int.Parse(drv["CreUser"].ToString());
                    dvGA01.RowFilter = "A0188=" + drv["CreUser"].ToString();
                    if (dvGA01.Count > 0)
                    {
                        owner1.chineseName = dvGA01[0]["A0101"].ToString();
                        owner1.englishName = dvGA01[0]["A0101"].ToString();
                    }
                    candidate.owner = owner1;

                }
            }
            else
            {
                //负责人
                basic_owner owner1 = new basic_owner();
                owner1.id = -99;
                owner1.chineseName = "Admin";
                owner1.englishName = "Admin";
                candidate.owner = owner1;
            }
            candidate.attachment_count = int.Parse(drv["AnnexCount"].ToString());
            candidate.id = int.Parse(drv["ZPResumeInfoID"].ToString());
            candidate.education = new { precision = 0, value = drv["A0124"].ToString() };

            candidate.title = drv["A0206"].ToString();
            basic_current current = new basic_current();
            current.title = drv["A0206"].ToString();
            // A zero F4ID is offset from ZPResumeInfoID as in the other short-list builders and
            // shared by client and company.
            int f4ID = int.Parse(drv["F4ID"].ToString());
            if (f4ID == 0)
            {
                //客户的ID序号
                f4ID = 33333333 + int.Parse(drv["ZPResumeInfoID"].ToString());
            }
            string a0203 = "";
            current.client = new basic_client { city = new basic_city { id = 1, name = drv["A0112"].ToString() }, name = drv["F4"].ToString(), industry = new basic_industry { id = 1, name = a0203.ToString() }, type = "generated", id = f4ID };
            current.is_current = true;
            current.candidate_id = int.Parse(drv["ZPResumeInfoID"].ToString());
            current.id = 1;
            candidate.current = current;
            // location takes A0112 whole here, with no length cut.
            candidate.location = new basic_location
            {
                id = 1,
                name = drv["A0112"].ToString()
            };
            // dateOfBirth keeps the first 4 characters of A0103 as text; this builder never turns
            // it into an age.
            string a0103 = drv["A0103"].ToString();
            if (a0103.Length > 4)
            {
                a0103 = a0103.Substring(0, 4);
            }
            candidate.dateOfBirth = a0103;
            candidate.englishName = "";
            if (drv["CVType"].ToString() == "1")
            {
                candidate.type = "candidate";
            }
            else if (drv["CVType"].ToString() == "2")
            {
                candidate.type = "contact";
            }
            else if (drv["CVType"].ToString() == "3")
            {
                candidate.type = "coldcall";
            }
            candidate.email = drv["A0122"].ToString();
            basic_company company = new basic_company();
            company.id = f4ID;
            company.name = drv["F4"].ToString();
            candidate.company = company;
            candidate.addedBy = new basic_addedBy { id = candidate.owner.id, chineseName = candidate.owner.chineseName, englishName = candidate.owner.englishName };

            candidate.chineseName = drv["A0101"].ToString();
            candidate.tags = GetTagsList(drv["A9901"].ToString());

            candidate.mobile = drv["A0118"].ToString();
            // "男" gives 1, "女" gives 2 and anything else stays 0, as on the list page.
            candidate.gender = 0;
            if (drv["A0102"].ToString() == "男")
            {
                candidate.gender = 1;
            }
            else if (drv["A0102"].ToString() == "女")
            {
                candidate.gender = 2;
            }
            candidate.lastUpdate = drv["A0117"].ToString();
            candidate.annualSalary = int.Parse(drv["A01099"].ToString());
            candidate.lastNote = drv["LastRemark"].ToString();
            candidate.f3 = drv["A0104"].ToString();
            return candidate;
        }

        static public basic_candidate GetBasicCandidateByDataRowViewForCompanyRY(DataRowView drv)
        {
            // Builds a card keyed by ID whose single experience comes from the row's own A0206,
            // A0112, A0203, F4ID and F4 columns, marked current with id 0. City and industry ids
            // come from GlobalView lookups on the A0112 and A0203 text. A zero F4ID stays 0 here,
            // with no offset, and a non-numeric ID, A01099 or F4ID throws.
            basic_candidate candidate = new basic_candidate();
            candidate.id = int.Parse(drv["ID"].ToString());
            candidate.type = "candidate";
            candidate.id = int.Parse(drv["ID"].ToString());

            candidate.englishName = "";
            // Only CVType "1" to "3" are mapped; any other value keeps "candidate".
            if (drv["CVType"].ToString() == "1")
            {
                candidate.type = "candidate";
            }
            else if (drv["CVType"].ToString() == "2")
            {
                candidate.type = "contact";
            }
            else if (drv["CVType"].ToString() == "3")
            {
                candidate.type = "coldcall";
            }
            candidate.status = GetBasicStatus(drv["CVStatus"].ToString());

            candidate.chineseName = drv["A0101"].ToString();
            candidate.lastUpdate = drv["A0117"].ToString();

            candidate.annualSalary = int.Parse(drv["A01099"].ToString());

            List<basic_experiences> experienceList = new List<basic_experiences>();
            basic_experiences experiences = new basic_experiences();
            experiences.title = drv["A0206"].ToString();

            experiences.client = new basic_client
            {
                city = new basic_city { id = GlobalView.GetGlobalCityBM(drv["A0112"].ToString()), name = drv["A0112"].ToString() },
                industry = new basic_industry { id = GlobalView.GetGlobalIndustryIntBM(drv["A0203"].ToString()), name = drv["A0203"].ToString() },
                name2 = "",
                name1 = "",
                type = "generated",
                id = int.Parse(drv["F4ID"].ToString()),
                name = drv["F4"].ToString()

            };

            experiences.is_current = true;
            experiences.candidate_id = int.Parse(drv["ID"].ToString());
            experiences.id = 0;
            experienceList.Add(experiences);
            candidate.experiences = experienceList;
            return candidate;
        }

        /// <summary>
        /// 快速查询
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        static public List<basic_candidate> quick_search(string content, int UserID)
        {
            // Returns cards for up to 10 resumes matching content, or for the viewer's 5 most
            // recently clicked distinct resumes when content is "$$$$". Text that fails
            // TWebShareData.IsV and is shorter than 2 characters returns an empty list without
            // running a query.
            TDataAccess da = new TDataAccess();
            string strSQL = "";
            // content is trimmed once here, so "$$$$" must match exactly after trimming and the
            // later Trim calls see the same text.
            content = content.Trim();
            List<basic_candidate> lc = new List<basic_candidate>();

            if (!TWebShareData.IsV(content))
            {
                if (content.Trim().Length < 2)
                {
                    return lc;
                }
            }

            string strCVAssign = "";


            // The recent-views branch reads 15 rows, more than the 5 it keeps, so repeated clicks
            // on one resume can be skipped in the loop below and still leave up to 5 distinct
            // ones. No attention, folder or active filter applies to this branch.
            if (content == "$$$$")
            {
                //表示要取得最近浏览的5个简历任务
                strSQL = "select top 15 ResumeID ID from ZPSS1_0 where A0188=" + UserID.ToString() + " order by ClickTime desc";
            }

            else
            {
                // A numeric search matches ID exactly, and from 8 characters on it also matches
                // A0118 equal to the text, so "123" checks ID only while "12345678" checks both.
                // FormatNumericLiteral writes the number in invariant form, or the word NULL when
                // it cannot be read as a decimal.
                if (TWebShareData.IsNum(content))
                {
                    strSQL = "select top 10 ID from ZPResumeInfo where active =1 and ID=" + FormatNumericLiteral(content.Trim());
                    if (content.Trim().Length >= 8)
                    {
                        strSQL = "select top 10 ID from ZPResumeInfo where active =1 and (ID=" + FormatNumericLiteral(content.Trim()) + " or A0118 = '" + content.Trim().Replace("'", "''") + "')";
                    }
                }
                else if (content.IndexOf("@") > 0)
                {
                    // Text with "@" after its first character is matched exactly against A0122; an
                    // "@" at position 0 falls through to the name search. Single quotes are
                    // doubled so the text ends inside the SQL string literal.
                    strSQL = "select top 10 ID from ZPResumeInfo where active =1 and A0122='" + content.Trim().Replace("'", "''") + "'";
                }
                else
                {
                    // Any other text is a substring match anywhere in A0101.
                    strSQL = "select top 10 ID from ZPResumeInfo where active =1 and A0101 like '%" + content.Trim().Replace("'", "''") + "%' ";
                }
                // With the attention setting "1", a resume passes only when its AttentionedList is
                // empty or is exactly this user's "ID;" entry, so a list naming this user and
                // others is excluded. User -99 skips both this and the folder filter.
                if (GlobalView.GetCVAttentionedFlagParam() == "1" && UserID != -99)
                {
                    strSQL = strSQL + " and (isnull(AttentionedList,'')='' or AttentionedList='" + UserID.ToString() + ";') ";
                }
                if (UserID != -99)
                {
                    // ResumeFolderAssign1 returns a condition on FolderID. The two exact strings
                    // checked here mean no restriction and become (1=1); any other condition is
                    // widened so resumes with a null or empty FolderID also pass.
                    strCVAssign = GlobalView.ResumeFolderAssign1(UserID, da.GetConnectString());

                    if (strCVAssign == "(((FolderID like '%')))" || strCVAssign == "((1=1))")
                    {
                        strCVAssign = "(1=1)";
                    }
                    else
                    {
                        strCVAssign = "(" + strCVAssign + " or FolderID is null or FolderID='' )";
                    }

                    strSQL = strSQL + " and (" + strCVAssign + ") ";
                }
                // Results come back newest A0117 first.
                strSQL += " order by ZPResumeInfo.A0117 desc";
            }


            DataView dv = da.ExecuteWithQuery(strSQL).Tables[0].DefaultView;

            string strTemp = "";
            int iTemp = 0;

            foreach (DataRowView drv in dv)
            {
                // For "$$$$", strTemp collects "ID," entries; a row whose ID text is already in
                // it, or any row after 5 have been kept, is skipped. IDs 7, 7, 9 therefore yield
                // cards for 7 and 9.
                if (content == "$$$$")
                {
                    if (strTemp.IndexOf(drv["ID"].ToString() + ",") >= 0 || iTemp>=5)
                    {
                        continue;
                    }
                    iTemp++;
                    strTemp = strTemp + drv["ID"].ToString() + ",";
                }

                // Each kept ID costs one GetBasicCandidateByIDForQuickSearch call, and the list
                // keeps the query's order.
                lc.Add(GetBasicCandidateByIDForQuickSearch(int.Parse(drv["ID"].ToString())));

            }
            return lc;
        }

        /// <summary>
        /// 快速查询
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        static public List<basic_candidate> quick_searchcv(string content, int UserID,int iRID)
        {
            // Same search as quick_search, except every query outside "$$$$" also leaves out the
            // resume whose id is iRID, and the numeric search matches A0118 by prefix instead of
            // equality. The "$$$$" branch does not exclude iRID.
            TDataAccess da = new TDataAccess();
            string strSQL = "";
            content = content.Trim();
            List<basic_candidate> lc = new List<basic_candidate>();

            if (!TWebShareData.IsV(content))
            {
                if (content.Trim().Length < 2)
                {
                    return lc;
                }
            }

            string strCVAssign = "";


            if (content == "$$$$")
            {
                //表示要取得最近浏览的5个简历任务
                strSQL = "select top 15 ResumeID ID from ZPSS1_0 where A0188=" + UserID.ToString() + " order by ClickTime desc";
            }
            else
            {
                if (TWebShareData.IsNum(content))
                {
                    strSQL = "select top 10 ID from ZPResumeInfo where id<>" + iRID.ToString()+ " and active =1 and ID=" + FormatNumericLiteral(content.Trim());
                    if (content.Trim().Length >= 8)
                    {
                        // From 8 digits on, A0118 like 'text%' finds any mobile that starts with
                        // the typed digits, so "12345678" matches longer values beginning with it.
                        strSQL = "select top 10 ID from ZPResumeInfo where id<>" + iRID.ToString() + " and active =1 and (ID=" + FormatNumericLiteral(content.Trim()) + " or A0118 like '" + content.Trim().Replace("'", "''") + "%')";
                    }
                }
                else if (content.IndexOf("@") > 0)
                {
                    strSQL = "select top 10 ID from ZPResumeInfo where id<>" + iRID.ToString() + " and active =1 and A0122='" + content.Trim().Replace("'", "''") + "'";
                }
                else
                {
                    strSQL = "select top 10 ID from ZPResumeInfo where id<>" + iRID.ToString() + " and active =1 and A0101 like '%" + content.Trim().Replace("'", "''") + "%' ";
                }
                if (GlobalView.GetCVAttentionedFlagParam() == "1" && UserID != -99)
                {
                    strSQL = strSQL + " and (isnull(AttentionedList,'')='' or AttentionedList='" + UserID.ToString() + ";') ";
                }
                if (UserID != -99)
                {
                    strCVAssign = GlobalView.ResumeFolderAssign1(UserID, da.GetConnectString());

                    if (strCVAssign == "(((FolderID like '%')))" || strCVAssign == "((1=1))")
                    {
                        strCVAssign = "(1=1)";
                    }
                    else
                    {
                        // Same widening as in quick_search: resumes without a FolderID pass
                        // alongside those the assignment condition allows.
                        strCVAssign = "(" + strCVAssign + " or FolderID is null or FolderID='' )";
                    }

                    strSQL = strSQL + " and (" + strCVAssign + ") ";
                }
                strSQL += " order by ZPResumeInfo.A0117 desc";
            }


            DataView dv = da.ExecuteWithQuery(strSQL).Tables[0].DefaultView;

            string strTemp = "";
            int iTemp = 0;

            foreach (DataRowView drv in dv)
            {
                if (content == "$$$$")
                {
                    if (strTemp.IndexOf(drv["ID"].ToString() + ",") >= 0 || iTemp >= 5)
                    {
                        continue;
                    }
                    iTemp++;
                    strTemp = strTemp + drv["ID"].ToString() + ",";
                }

                lc.Add(GetBasicCandidateByIDForQuickSearch(int.Parse(drv["ID"].ToString())));

            }
            return lc;
        }

        /// <summary>
        /// Parses with Float style in the invariant culture, so a leading sign, a "." decimal point
        /// and an exponent are accepted but thousands separators are not. The value is written back
        /// in invariant form, so "0012" gives "12" and "1e2" gives "100". Text that fails to parse,
        /// or lies outside the decimal range, becomes the word NULL.
        /// </summary>
        private static string FormatNumericLiteral(string value)
        {
            decimal d;
            if (decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
            {
                return d.ToString(CultureInfo.InvariantCulture);
            }
            return "NULL";
        }

        static public string GetResumeFolderMC(string strBM)
        {
            //ZPResumeInfoFolder
            string strR = "";
            // Returns MC0000 for the folder whose BM0000 equals strBM, or "" when the scalar comes
            // back null or DBNull. A null strBM is searched as the empty string, and single quotes
            // are doubled inside the literal.
            TDataAccess da = new TDataAccess();
            string strSQL = "";
            strSQL = "select MC0000 from ZPResumeInfoFolder where BM0000='" + (strBM == null ? "" : strBM.Replace("'", "''")) + "'";
            object obj = da.ExecuteScalar(strSQL);
            if (!Convert.IsDBNull(obj) && obj != null)
            {
                strR = obj.ToString();
            }
            return strR;

        }

        /// <summary>
        /// 针对桌面
        /// </summary>
        /// <param name="drv"></param>
        /// <returns></returns>
        static public basic_candidate GetBasicCandidateByDataRowViewForDesktop(DataRowView drv)
        {
            // Builds a desktop card keyed by ResumeID whose chineseName joins A0101, CName, PName
            // and WorkDate1 with single spaces. A " 00:00:00" or " 0:00:00" time part is cut from
            // WorkDate1, so a midnight timestamp shows only its date part; any other time is kept.
            basic_candidate candidate = new basic_candidate();

            candidate.id = int.Parse(drv["ResumeID"].ToString());
            candidate.type = "candidate";
            candidate.chineseName = drv["A0101"].ToString() + " " + drv["CName"].ToString() + " " + drv["PName"].ToString() + " " + drv["WorkDate1"].ToString().Replace(" 00:00:00", "").Replace(" 0:00:00", "");

            return candidate;
        }
        /// <summary>
        /// 针对桌面
        /// </summary>
        /// <param name="drv"></param>
        /// <returns></returns>
        static public basic_candidate GetBasicCandidateByDataRowViewForContact(DataRowView drv)
        {
            // Sets only id from ID, the fixed type "candidate" and chineseName from A0101.
            basic_candidate candidate = new basic_candidate();

            candidate.id = int.Parse(drv["ID"].ToString());
            candidate.type = "candidate";
            candidate.chineseName = drv["A0101"].ToString();
            return candidate;
        }

        static public string GetResumeA0101ByID(string strID)
        {
            // ID is compared with a quoted string literal with single quotes doubled; a null or
            // DBNull result yields "".
            TDataAccess da = new TDataAccess();
            string strSQL = "";
            strSQL = "select A0101 from zpresumeinfo where ID='" + strID.ToString().Replace("'", "''") + "'";
            object obj = da.ExecuteScalar(strSQL);
            if (Convert.IsDBNull(obj) || obj == null)
            {
                obj = "";
            }
            return obj.ToString();
        }

        static public string GetResumeCreUserByID(string strID)
        {
            // isnull turns a null CreUser into 0, so a found row yields a value, while no matching
            // row yields "". Callers can therefore tell "0", a row with no creator, from "", no
            // row at all.
            TDataAccess da = new TDataAccess();
            string strSQL = "";
            strSQL = "select isnull(CreUser,0) from zpresumeinfo where ID='" + strID.ToString().Replace("'", "''") + "'";
            object obj = da.ExecuteScalar(strSQL);
            if (Convert.IsDBNull(obj) || obj == null)
            {
                obj = "";
            }
            return obj.ToString();
        }
    }
}
