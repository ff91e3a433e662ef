/*
 * Builds one basic_candidate card from a single search-result row and fills its nested owner,
 * current job, company, location and history objects from that row's columns. Folder links, work
 * history and education are read from the optional views `dvSC`, `dvWork` and `dvEdu`. Each view's
 * RowFilter is set to the row's ID and stays set after return, so a caller reusing those views for
 * another candidate gets it overwritten on the next call. The owner's name is looked up in the
 * global user view. Global display settings then shorten the city, turn a birth year into an age
 * and hide contact details. The recently-sent masking step runs last so it can override the name,
 * contact fields and ids.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SelsaRio.Entity.Basic;


namespace SelsaRio.Logic
{
    public partial class GlobalAI : BaseLogic
    {
        /// <summary>
        /// 在Search中，根据一行的数据恢复basic_candidate实体对象
        /// </summary>
        /// <param name="UserID">当前登录人的ID</param>
        /// <returns></returns>
        public static basic_candidate GetBasicCandidateByDataRowView(DataRowView drv, DataView dvSC, int UserID, DataView dvWork, DataView dvEdu, string strListPhoneMailShowFlag)
        {
            basic_candidate cand = new basic_candidate();
            // Numeric columns here and below go through int.Parse without a guard, so an empty or
            // non-numeric value throws out of the method rather than being skipped.
            cand.id = int.Parse(drv["ID"].ToString());
            cand.type = "candidate";

            // A null `dvSC` leaves the folders collection as the entity built it; blank FolderID
            // rows are not added.
            if (dvSC != null)
            {
                dvSC.RowFilter = "ResumeID=" + drv["ID"].ToString();
                foreach (DataRowView drv_sc in dvSC)
                {
                    if (drv_sc["FolderID"].ToString().Trim() != "")
                    {
                        cand.folders.Add(drv_sc["FolderID"].ToString());
                    }
                }
            }


            cand.experience_count = int.Parse(drv["WorkCount"].ToString());
            cand.note_count = int.Parse(drv["RemarkCount"].ToString());
            cand.shortlist_count = int.Parse(drv["ProCnt"].ToString());

            basic_owner owner = new basic_owner();
            owner.id = int.Parse(drv["CreUser"].ToString());
            DataView dv_UserList = GlobalView.GetGlobalA01();
            // The filter is applied to whatever view GetGlobalA01 returns. If no user matches
            // CreUser, the owner keeps only its id, and that carries into addedBy below.
            dv_UserList.RowFilter = "A0188=" + drv["CreUser"].ToString();
            if (dv_UserList.Count > 0)
            {
                owner.chineseName = dv_UserList[0]["A0101"].ToString();
                owner.englishName = dv_UserList[0]["A0101"].ToString();
            }
            cand.owner = owner;


            cand.attachment_count = int.Parse(drv["AnnexCount"].ToString());

            string F2 = drv["F2"].ToString();
            // Values of 12 or more characters are cut to their first 10, while an 11-character
            // value is kept whole.
            if (F2.Length > 11)
            {
                F2 = F2.Substring(0, 10);
            }
            cand.english_level = new { precision = "", name = "", custom = F2 };
            cand.id = int.Parse(drv["ID"].ToString());
            if ((!Convert.IsDBNull(drv["A0202"])) && drv["A0202"] != null && drv["A0202"].ToString().Trim() != "")
            {
                // The city is only set when A0202 is non-blank, and its id is always the fixed
                // value 1.
                cand.city = new basic_city() { id = 1, name = drv["A0202"].ToString() };
            }

            cand.education = new { precision = 0, value = drv["A0124"].ToString() };

            cand.email_count = int.Parse(drv["EMailCnt"].ToString());


            string A0204 = drv["A0204"].ToString().Trim();
            // This uses the same 11/10 cut as F2, applied after trimming.
            if (A0204.Length > 11)
            {
                A0204 = A0204.Substring(0, 10);
            }

            basic_current current = new basic_current();
            current.function = new basic_function() { id = "1", name = A0204 };
            current.title = drv["A0206"].ToString();

            int F4ID = int.Parse(drv["F4ID"].ToString());
            // A row without a company id gets one derived from the candidate id, e.g. ID 120 gives
            // 33333453, and the same value is reused as company.id further down.
            if (F4ID == 0)
            {
                F4ID = 33333333 + int.Parse(drv["ID"].ToString());
            }
            string A0203 = drv["A0203"].ToString();
            // Industry text longer than 17 characters is cut to 16; at exactly 17 it is kept
            // whole.
            if (A0203.Length > 17)
            {
                A0203 = A0203.Substring(0, 16);
            }

            current.client = new basic_client() { city = new basic_city() { id = 1, name = drv["A0112"].ToString() }, name = drv["F4"].ToString().Replace("?", ""), industry = new basic_industry() { id = 1, name = A0203.ToString() }, type = "generated", id = F4ID };
            current.is_current = true;
            current.candidate_id = int.Parse(drv["ID"].ToString());
            current.id = 1;

            cand.current = current;

            string A0112 = drv["A0112"].ToString();
            // When the city display setting is "0", names of 4 or more characters keep only their
            // first 2, e.g. a 4-character name becomes 2 characters; 3 or fewer are untouched.
            if (GlobalView.GetCityShowFlagParam() == "0" && A0112.Length > 3)
            {
                A0112 = A0112.Substring(0, 2);
            }

            cand.location = new basic_location() { id = 1, name = A0112 };
            string A0103 = drv["A0103"].ToString();
            // Only the first four characters are kept, e.g. a full date string becomes just its
            // year part.
            if (A0103.Length > 4)
            {
                A0103 = A0103.Substring(0, 4);
            }
            cand.dateOfBirth = A0103;
            // With birthday style "1", a four-digit numeric value is replaced by the current year
            // minus it, so it shows an age; any parse failure leaves the four characters as they
            // were.
            if (cand.dateOfBirth.Trim().Length == 4 && GlobalView.GetBirthdayShowStyleParam() == "1")
            {
                try
                {
                    if (TWebShareData.IsNum(cand.dateOfBirth.Trim()) == true)
                    {
                        cand.dateOfBirth = Convert.ToString(DateTime.Now.Year - int.Parse(cand.dateOfBirth.Trim()));
                    }
                }
                catch (Exception)
                {
                }
            }

            cand.englishName = "";

            // CVType values other than 1 to 4 keep the "candidate" type assigned at the start.
            if (drv["CVType"].ToString() == "1")
            {
                cand.type = "candidate";
            }
            else if (drv["CVType"].ToString() == "2")
            {
                cand.type = "contact";
            }
            else if (drv["CVType"].ToString() == "3")
            {
                cand.type = "coldcall";
            }
            else if (drv["CVType"].ToString() == "4")
            {
                cand.type = "self";
            }
            cand.status = GlobalCandidate.GetBasicStatus(drv["CVStatus"].ToString());


            basic_company company = new basic_company();
            company.id = F4ID;
            company.name = drv["F4"].ToString().Replace("?", "");
            company.type = drv["F4Type"].ToString();
            cand.company = company;


            cand.addedBy = new basic_addedBy() { id = cand.owner.id, chineseName = cand.owner.chineseName, englishName = cand.owner.englishName };
            string A0101 = drv["A0101"].ToString().Trim();
            if (A0101.Length > 15)
            {
                A0101 = A0101.Substring(0, 12);
            }
            cand.chineseName = A0101;
            cand.tags = GlobalCandidate.GetTagsList(drv["A9901"].ToString());
            cand.todo_count = int.Parse(drv["todocnt"].ToString());

            cand.score = drv["score"].ToString();

            // Setting "0" exposes the real mobile and email. Any other value leaves email unset
            // and replaces a non-empty mobile with "PHONE" plus the candidate id.
            if (strListPhoneMailShowFlag == "0")
            {
                cand.mobile = drv["A0118"].ToString();
                cand.email = drv["A0122"].ToString();
            }
            else
            {
                if (drv["A0118"].ToString() != "")
                {
                    cand.mobile = "PHONE" + drv["ID"].ToString();
                }
            }

            cand.gender = 0;
            // An exact match on 男 gives 1, on 女 gives 2, and anything else stays 0.
            if (drv["A0102"].ToString() == "男")
            {
                cand.gender = 1;
            }
            else if (drv["A0102"].ToString() == "女")
            {
                cand.gender = 2;
            }
            // Both the raw A0117 text and its formatted form are set only when the column is
            // non-null and non-empty.
            if ((!Convert.IsDBNull(drv["A0117"])) && drv["A0117"] != null && drv["A0117"].ToString() != "")
            {
                cand.lastUpdateDate = drv["A0117"].ToString();
                cand.lastUpdate = GlobalCandidate.FormatA0117(drv["A0117"].ToString());
            }
            cand.rdate = drv["RDate"].ToString();
            cand.annualSalary = int.Parse(drv["A01099"].ToString());
            cand.lastNote = drv["Note"].ToString();
            if (drv["MPC"].ToString() == "1")
            {
                cand.mfc = true;
            }

            // A null `dvWork` leaves experiences as the entity built it, while a non-null view
            // with no matching rows yields an empty list.
            if (dvWork != null)
            {
                List<basic_experiences> weis = new List<basic_experiences>();
                dvWork.RowFilter = "ResumeID=" + drv["ID"].ToString();
                foreach (DataRowView drv_exp in dvWork)
                {
                    // A row that throws while being parsed, for example a non-numeric CompanyID,
                    // is dropped silently and the remaining rows are still processed.
                    try
                    {
                        basic_experiences exp = new basic_experiences();
                        exp.end = drv_exp["YearE"].ToString();
                        exp.title = drv_exp["F1"].ToString();
                        exp.start = drv_exp["YearB"].ToString();
                        int vs = int.Parse(drv_exp["CompanyID"].ToString());
                        if (vs == 0)
                        {
                            // Experience rows without a company id get 55555555 plus the
                            // experience row's own ID, e.g. row 7 gives 55555562. This offset is
                            // different from the one used for the current company.
                            vs = 55555555 + int.Parse(drv_exp["ID"].ToString());
                        }
                        exp.client = new basic_client { city = new basic_city { id = 0, name = "" }, industry = new basic_industry { id = 0, name = "" }, name2 = "", name1 = "", type = "generated", id = vs, name = drv_exp["Company"].ToString() };
                        if (drv_exp["IsCur"].ToString() == "1")
                        {
                            exp.is_current = true;
                        }
                        else
                        {
                            exp.is_current = false;
                        }
                        exp.candidate_id = int.Parse(drv["ID"].ToString());
                        exp.id = int.Parse(drv_exp["ID"].ToString());
                        weis.Add(exp);
                    }
                    catch (Exception)
                    {

                    }
                }
                cand.experiences = weis;
            }

            if (dvEdu != null)
            {
                List<basic_experiencesedu> weis2 = new List<basic_experiencesedu>();
                dvEdu.RowFilter = "ResumeID=" + drv["ID"].ToString();
                foreach (DataRowView drv_exp in dvEdu)
                {
                    try
                    {
                        basic_experiencesedu exp = new basic_experiencesedu();
                        exp.start = drv_exp["YearB"].ToString();
                        exp.end = drv_exp["YearE"].ToString();
                        exp.company_name = drv_exp["School"].ToString();
                        // A school name over 150 trimmed characters is cut to 140, and the listed
                        // HTML entity and div fragments are then stripped from the cut text.
                        if (exp.company_name.Trim().Length > 150)
                        {
                            exp.company_name = exp.company_name.Trim().Substring(0, 140).Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                        }
                        exp.title = drv_exp["F1"].ToString();
                        exp.f6 = drv_exp["F2BM"].ToString();
                        exp.f6mc = drv_exp["F2"].ToString();
                        exp.f7 = drv_exp["GeneralFlag"].ToString();
                        // An education row is kept only if the school name or f8 is non-blank;
                        // rows failing this, or throwing, are left out.
                        if (exp.company_name.Trim() != "" || exp.f8.Trim() != "")
                        {
                            weis2.Add(exp);
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
                cand.educationexperiences = weis2;
            }
            cand.dept = drv["A0209"].ToString();
            cand.school = drv["school"].ToString();
            // For example, an AttentionedList of "12;34;" becomes ";12;34;" once prefixed, which
            // contains ";34;" for UserID 34 but not ";3;" for UserID 3.
            cand.isattentioned = 0;
            // This tests for the whole entry "UserID;" within the semicolon-separated list.
            if ((";" + drv["AttentionedList"].ToString()).IndexOf(";" + UserID.ToString() + ";") >= 0)
            {
                cand.isattentioned = 1;
            }


            // When the display setting is "1" and a different recruiter submitted this candidate
            // within CVSentDisplayDay days, the name becomes that recruiter's name plus "推荐".
            // Contact details are blanked and the ids are set to 0, so the row cannot be traced back
            // to the candidate. This runs last so it overrides the values set above.
            if (GlobalView.GetCVSentDisplayFlagParam() == "1" && drv["LastCVSentUser"].ToString() != "0" && drv["LastCVSentUser"].ToString() != UserID.ToString() && int.Parse(drv["cvsentdate"].ToString()) <= GlobalView.CVSentDisplayDay)
            {
                cand.chineseName = GlobalView.GetChineseA0101byA0188(drv["LastCVSentUser"].ToString()) + "推荐";
                cand.email = "";
                cand.mobile = "";
                cand.id = 0;
                GlobalCandidate.ClearMaskedIds(cand, drv);
            }

            // RCTitle is set after the masking block, so it is filled whether or not the card was
            // masked.
            cand.rctitle = drv["RCTitle"].ToString();

            return cand;
        }
    }
}
