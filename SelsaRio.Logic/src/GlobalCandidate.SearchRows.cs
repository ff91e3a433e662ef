/*
 * Builds candidate card objects from one row of a search-result view, reading fixed column names
 * into basic_candidate or basic_candidatemorefield. There are three builders: a light one for
 * customer lists, one for search display that also applies display parameters and masking, and one
 * that adds the moref columns. Callers pass side views for folders, work and education, and each
 * builder filters them by ResumeID equal to the row's ID, so the same views can serve row after
 * row; the filters stay set after each call. Owner names come from the view that
 * GlobalView.GetGlobalA01 returns, and display switches come from GlobalView parameters.
 * FormatA0117 turns the update value into a relative age, and ClearMaskedIds is called by the
 * search builder once a card is masked.
 */
using System;

using System.Collections.Generic;


using System.Data;

using System.Data.SqlClient;

using System.Web;







using SelsaRio.Entity.Basic;

namespace SelsaRio.Logic
{
    partial class GlobalCandidate
    {

        /// <summary>
        /// A card masked for another user's recent recommendation also loses the ids that lead back to
        /// the candidate: its own in current and in each experience, and the client's when F4ID is 0.
        /// </summary>
        internal static void ClearMaskedIds(basic_candidate candidate, DataRowView drv)
        {
            // Zeroes the candidate id inside current. The card's own id is already set to 0 by the
            // caller before this runs.
            candidate.current.candidate_id = 0;
            // Guarded because experiences can be null, for example when the search builder was
            // given no work view.
            if (candidate.experiences != null)
            {
                foreach (basic_experiences exp in candidate.experiences)
                {
                    exp.candidate_id = 0;
                }
            }
            // When F4ID is 0, the company and client ids hold 33333333 plus the row ID, so ID 42
            // shows as 33333375 and would lead back to the candidate. A non-zero F4ID is kept.
            // F4ID must parse as an int, and company and current must already be assigned, as the
            // search builder does before calling this.
            if (int.Parse(drv["F4ID"].ToString()) == 0)
            {
                candidate.company.id = 0;
                candidate.current.client.id = 0;
            }
        }

        /// <summary>
        /// Builds a lighter card with counts, owner, addedBy, email, name, tags, mobile, gender and
        /// the raw update value. It has no folder, work, education or masking step. ID, WorkCount,
        /// RemarkCount, ProCnt, CreUser, AnnexCount and EMailCnt must all hold integers, or
        /// int.Parse throws and no card is returned.
        /// </summary>
        public static basic_candidate GetBasicCandidateByDataRowViewForCustomerLSR(DataRowView drv, int F4ID)
        {
            basic_candidate _basic_candidate = new basic_candidate();

            _basic_candidate.id = int.Parse(drv["ID"].ToString());

            _basic_candidate.type = "candidate";

            // An empty or DBNull cell turns into an empty string through ToString, and int.Parse
            // then throws FormatException, so each count column must always be filled.
            _basic_candidate.experience_count = int.Parse(drv["WorkCount"].ToString());

            _basic_candidate.note_count = int.Parse(drv["RemarkCount"].ToString());

            _basic_candidate.shortlist_count = int.Parse(drv["ProCnt"].ToString());

            DataView dvA01 = GlobalView.GetGlobalA01();

            basic_owner userowner = new basic_owner();

            // CreUser is parsed first, so a non-numeric creator throws before it is spliced into
            // the filter expression below.
            userowner.id = int.Parse(drv["CreUser"].ToString());

            // The filter is set on the view GetGlobalA01 returns and stays in place after this
            // call. Each call replaces it.
            dvA01.RowFilter = "A0188=" + drv["CreUser"].ToString();

            // With no matching row, the owner keeps only its id and its names are not assigned.
            // With a match, both names take the same A0101 value.
            if (dvA01.Count > 0)
            {
                userowner.chineseName = dvA01[0]["A0101"].ToString();
                userowner.englishName = dvA01[0]["A0101"].ToString();
            }

            _basic_candidate.owner = userowner;


            _basic_candidate.attachment_count = int.Parse(drv["AnnexCount"].ToString());

            _basic_candidate.id = int.Parse(drv["ID"].ToString());

            _basic_candidate.email_count = int.Parse(drv["EMailCnt"].ToString());

            string st_english_level = "";
            basic_current basic_current = new basic_current();
            basic_current.function = new basic_function() { id = "1", name = st_english_level };

            basic_current.title = drv["A0206"].ToString();


            // This replaces the type set near the top, so every card built by this method has type
            // contact.
            _basic_candidate.type = "contact";

            _basic_candidate.email = drv["A0122"].ToString();

            // addedBy copies the owner's id and names, so it must run after owner is assigned.
            _basic_candidate.addedBy = new basic_addedBy() { id = _basic_candidate.owner.id, chineseName = _basic_candidate.owner.chineseName, englishName = _basic_candidate.owner.englishName };

            _basic_candidate.chineseName = drv["A0101"].ToString();

            _basic_candidate.tags = GetTagsList(drv["A9901"].ToString());

            _basic_candidate.mobile = drv["A0118"].ToString();

            // Gender defaults to 0. It is 1 for 男 and 2 for 女, and any other value, blank
            // included, stays 0.
            _basic_candidate.gender = 0;
            if (drv["A0102"].ToString() == "男")
            {
                _basic_candidate.gender = 1;
            }
            else if (drv["A0102"].ToString() == "女")
            {
                _basic_candidate.gender = 2;
            }

            // The raw A0117 text is stored as lastUpdate here, without the relative form
            // FormatA0117 produces.
            _basic_candidate.lastUpdate = drv["A0117"].ToString();

            _basic_candidate.lastNote = drv["LastRemark"].ToString();





            return _basic_candidate;
        }

        /// <summary>
        /// Turns a date string into a relative age: a count with a unit suffix, measured against
        /// local DateTime.Now. Days are shown up to 31, months in 30-day units up to 365 days, and
        /// years in 365-day units beyond that; hours and minutes cover the current day. For
        /// example, 45 days gives 1 month, 400 days gives 1 year, and 3 hours 10 minutes gives 3
        /// hours. Text that DateTime.Parse rejects is returned unchanged.
        /// </summary>
        public static string FormatA0117(string strA0117)
        {
            string showstr;
            try
            {
                //能执行的证明是日期格式
                DateTime t_a0117 = DateTime.Parse(strA0117);
                TimeSpan ts= DateTime.Now - t_a0117;
                if (ts.Days > 0 && ts.Days <= 31) //小于一月，固定显示天数
                {
                    showstr = ts.Days + "天前";
                }
                else if (ts.Days > 31 && ts.Days <= 365)
                {
                    // Integer division: 32 to 59 days give 1, 60 to 89 give 2, and 365 days give
                    // 12.
                    showstr = Convert.ToString(ts.Days / 30) + "月前";
                }
                else if (ts.Days > 365)
                {
                    showstr = Convert.ToString(ts.Days / 365) + "年前";
                }
                else if (ts.Hours > 0 && ts.Days < 24)
                {
                    showstr = ts.Hours + "小时前";
                }

                else if (ts.Days == 0 && ts.Hours == 0 && ts.Minutes >= 0)
                {
                    // A span under one minute still shows 1 minute, never 0.
                    if (ts.Minutes == 0)
                        showstr = "1分钟前";
                    else
                        showstr = ts.Minutes + "分钟前";
                }

                else
                {
                    // Spans that match no branch (a time in the future) return the original string
                    // instead of an age.
                    showstr = strA0117;
                }
            }
            catch (Exception e)
            {
                // Any exception from parsing or subtraction returns the input, so callers never
                // get an exception from this method.
                showstr = strA0117;
            }
            return showstr;
        }



        /// <summary>
        /// 搜索显示列使用的，增加更新日期
        /// 取消发送请求联系方式
        /// </summary>
        /// <param name="drv"></param>
        /// <returns></returns>
        public static basic_candidate GetBasicCandidateByDataRowView(DataRowView drv, DataView dvSC, int UserID, DataView dvWork, DataView dvEdu, string strListPhoneMailShowFlag)
        {
            // Builds the card in stages: ids and counts, owner, current job and company, personal
            // fields, display switches, work and education from the side views, and last the
            // masking step, which must stay after the fields it overwrites.
            basic_candidate _basic_candidate = new basic_candidate();

            _basic_candidate.id = int.Parse(drv["ID"].ToString());

            _basic_candidate.type = "candidate";

            if (dvSC != null)
            {
                // dvSC is filtered to this row's ResumeID and stays filtered after return, and the
                // next call replaces the filter. Blank FolderID values are skipped.
                dvSC.RowFilter = "ResumeID=" + drv["ID"].ToString();
                foreach (DataRowView drvtmp in dvSC)
                {
                    if (drvtmp["FolderID"].ToString().Trim() != "")
                        _basic_candidate.folders.Add(drvtmp["FolderID"].ToString());
                }

            }
            // Like every count here, WorkCount, RemarkCount and ProCnt must parse as int, or the
            // whole card fails.
            _basic_candidate.experience_count = int.Parse(drv["WorkCount"].ToString());

            _basic_candidate.note_count = int.Parse(drv["RemarkCount"].ToString());

            _basic_candidate.shortlist_count = int.Parse(drv["ProCnt"].ToString());


            DataView dvA01 = GlobalView.GetGlobalA01();

            basic_owner userowner = new basic_owner();

            userowner.id = int.Parse(drv["CreUser"].ToString());

            dvA01.RowFilter = "A0188=" + drv["CreUser"].ToString();

            if (dvA01.Count > 0)
            {

                userowner.chineseName = dvA01[0]["A0101"].ToString();
                userowner.englishName = dvA01[0]["A0101"].ToString();
            }

            _basic_candidate.owner = userowner;


            _basic_candidate.attachment_count = int.Parse(drv["AnnexCount"].ToString());

            _basic_candidate.id = int.Parse(drv["ID"].ToString());

            // Values longer than 11 characters are cut to their first 10. A value of exactly 11 is
            // kept, so 12 characters become 10 but 11 stay 11.
            string st_english_level = drv["F2"].ToString();
            if (st_english_level.Length > 11)
            { st_english_level = st_english_level.Substring(0, 10); }
            _basic_candidate.english_level = new { cn = "", id = "", name = st_english_level };

            // City is assigned only for a non-null, non-blank A0202, and always with id 1.
            if (!Convert.IsDBNull(drv["A0202"]) && drv["A0202"] != null && drv["A0202"].ToString().Trim() != "")
            {
                _basic_candidate.city = new basic_city() { id = 1, name = drv["A0202"].ToString() };
            }

            _basic_candidate.education = new { id = 0, name = drv["A0124"].ToString() };

            _basic_candidate.email_count = int.Parse(drv["EMailCnt"].ToString());


            // Trimmed before the length check, unlike the English level, so surrounding spaces
            // don't count toward the 11-character limit.
            string st_function = drv["A0204"].ToString().Trim();
            if (st_function.Length > 11)
            { st_function = st_function.Substring(0, 10); }

            basic_current basic_current = new basic_current();
            basic_current.function = new basic_function() { id = "1", name = st_function };

            basic_current.title = drv["A0206"].ToString();
            // An F4ID of 0 becomes 33333333 plus the row ID, so ID 42 gives 33333375. This one
            // value becomes both the client id and the company id below, which is why
            // ClearMaskedIds clears both when F4ID is 0.
            int current_id = int.Parse(drv["F4ID"].ToString());
            if (current_id == 0)
            {
                current_id = 33333333 + int.Parse(drv["ID"].ToString());
            }
            string industry_name = drv["A0203"].ToString();
            // Industry names longer than 17 characters keep their first 16.
            if (industry_name.Length > 17)
            { industry_name = industry_name.Substring(0, 16); }
            // Question marks are removed from F4 both here and for the company name below, so the
            // two names match.
            basic_current.client = new basic_client() { city = new basic_city() { id = 1, name = drv["A0112"].ToString() }, name = drv["F4"].ToString().Replace("?", ""), industry = new basic_industry() { id = 1, name = industry_name.ToString() }, type = "generated", id = current_id };
            basic_current.is_current = true;
            basic_current.candidate_id = int.Parse(drv["ID"].ToString());
            // The current job always gets id 1 and is_current true. Its candidate_id is the row ID
            // until masking zeroes it.
            basic_current.id = 1;


            _basic_candidate.current = basic_current;
            string str_location = drv["A0112"].ToString();
            // With city show flag 0, a location longer than 3 characters keeps its first 2. Any
            // other flag keeps the full text.
            if (GlobalView.GetCityShowFlagParam() == "0")
            {
                if (str_location.Length > 3)
                { str_location = str_location.Substring(0, 2); }
            }
            _basic_candidate.location = new basic_location() { id = 1, name = str_location };

            string str_a0103 = drv["A0103"].ToString();
            // A longer birth value keeps only its first four characters.
            if (str_a0103.Length > 4)
            { str_a0103 = str_a0103.Substring(0, 4); }

            _basic_candidate.dateOfBirth = str_a0103;
            // Only a value of exactly four non-space characters, with birthday style 1, that
            // TWebShareData.IsNum accepts is turned into an age. A year 30 years before the
            // current one becomes 30. Any exception leaves the four characters as they are.
            if (_basic_candidate.dateOfBirth.Trim().Length == 4)
            {
                //后面有判断，以防万一
                if (GlobalView.GetBirthdayShowStyleParam() == "1")
                {
                    try
                    {
                        if (TWebShareData.IsNum(_basic_candidate.dateOfBirth.Trim()))
                        {
                            _basic_candidate.dateOfBirth = Convert.ToString(DateTime.Now.Year - int.Parse(_basic_candidate.dateOfBirth.Trim()));
                        }
                    }
                    catch (Exception e) { }
                }
            }

            _basic_candidate.englishName = "";



            //1-候选人(本公司候选人) 2-联系人 3-人才归档 4-个人

            if (drv["CVType"].ToString() == "1")
            {
                _basic_candidate.type = "candidate";
            }
            else if (drv["CVType"].ToString() == "2")
            {
                _basic_candidate.type = "contact";
            }
            else if (drv["CVType"].ToString() == "3")
            {
                _basic_candidate.type = "coldcall";
            }
            else if (drv["CVType"].ToString() == "4")
            {
                _basic_candidate.type = "self";
            }

            _basic_candidate.status = GetBasicStatus(drv["CVStatus"].ToString());

            basic_company _basic_company = new basic_company();

            _basic_company.id = current_id;

            _basic_company.name = drv["F4"].ToString().Replace("?", "");
            // Unlike the more-field builder, this one takes the company type from F4Type.
            _basic_company.type = drv["F4Type"].ToString();
            _basic_candidate.company = _basic_company;

            _basic_candidate.addedBy = new basic_addedBy() { id = _basic_candidate.owner.id, chineseName = _basic_candidate.owner.chineseName, englishName = _basic_candidate.owner.englishName };
            string st_chinesename = drv["A0101"].ToString().Trim();
            // Names over 15 characters keep their first 12. Names of 13 to 15 characters stay
            // whole.
            if (st_chinesename.Length > 15)
            { st_chinesename = st_chinesename.Substring(0, 12); }
            _basic_candidate.chineseName = st_chinesename;

            _basic_candidate.tags = GetTagsList(drv["A9901"].ToString());

            _basic_candidate.todo_count = int.Parse(drv["todocnt"].ToString());

            // Flag 0 shows mobile and email as stored. Any other flag leaves email unset and
            // replaces a non-empty mobile with PHONE followed by the row ID, so ID 42 gives
            // PHONE42. A blank mobile is left unset.
            if (strListPhoneMailShowFlag == "0")
            {
                _basic_candidate.mobile = drv["A0118"].ToString();

                _basic_candidate.email = drv["A0122"].ToString();
            }
            else
            {
                if (drv["A0118"].ToString() != "")
                {
                    _basic_candidate.mobile = "PHONE" + drv["ID"].ToString();
                }
            }

            _basic_candidate.gender = 0;
            if (drv["A0102"].ToString() == "男")
            {
                _basic_candidate.gender = 1;
            }
            else if (drv["A0102"].ToString() == "女")
            {
                _basic_candidate.gender = 2;
            }

            // Both the raw A0117 and its relative form are set only when A0117 is present and not
            // empty.
            if (!Convert.IsDBNull(drv["A0117"]) && drv["A0117"] != null && drv["A0117"].ToString() != "")
            {
                _basic_candidate.lastUpdateDate = drv["A0117"].ToString();
                _basic_candidate.lastUpdate = FormatA0117(drv["A0117"].ToString());
            }

            _basic_candidate.rdate = drv["RDate"].ToString();
            // A01099 must hold an integer, or the card fails with FormatException.
            _basic_candidate.annualSalary = int.Parse(drv["A01099"].ToString());
            // The last note is copied only when the remark flag parameter is 0.
            if (GlobalView.GetRCListShowRemarkFlagParam() == "0")
            {
                _basic_candidate.lastNote = drv["LastRemark"].ToString();
            }

            // mfc is set to true only for MPC 1. Otherwise it is not assigned here.
            if (drv["MPC"].ToString() == "1")
            {
                _basic_candidate.mfc = true;
            }

            // Work rows are matched by ResumeID, and the filter stays on dvWork afterwards. Each
            // row is built in its own try block, so a row with an unparsable CompanyID or ID is
            // dropped and the rest are kept.
            if (dvWork != null)
            {
                List<basic_experiences> list_experiences = new List<basic_experiences>();

                dvWork.RowFilter = "ResumeID=" + drv["ID"].ToString();
                foreach (DataRowView drv0 in dvWork)
                {
                    try
                    {
                        basic_experiences _basic_experiences = new basic_experiences();

                        _basic_experiences.end = drv0["YearE"].ToString();

                        _basic_experiences.title = drv0["F1"].ToString();
                        _basic_experiences.start = drv0["YearB"].ToString();

                        int CompanyID = int.Parse(drv0["CompanyID"].ToString());
                        // A zero CompanyID becomes 55555555 plus the work row's own ID, so work
                        // row 7 gives 55555562.
                        if (CompanyID == 0)
                        {
                            CompanyID = 55555555 + int.Parse(drv0["ID"].ToString());
                        }

                        _basic_experiences.client = new basic_client()
                        {
                            city = new basic_city() { id = 0, name = "" },
                            industry = new basic_industry() { id = 0, name = "" },
                            name2 = "",
                            name1 = "",
                            type = "generated",
                            id = CompanyID,
                            name = drv0["Company"].ToString()
                        };
                        // Only IsCur 1 marks the job current. Any other value, blank included,
                        // gives false.
                        if (drv0["IsCur"].ToString() == "1")
                        {
                            _basic_experiences.is_current = true;
                        }
                        else
                        {
                            _basic_experiences.is_current = false;
                        }
                        // candidate_id comes from the parent row, which is why masking clears it
                        // later through ClearMaskedIds.
                        _basic_experiences.candidate_id = int.Parse(drv["ID"].ToString());
                        _basic_experiences.id = int.Parse(drv0["ID"].ToString());

                        list_experiences.Add(_basic_experiences);
                    }
                    catch (Exception e) { }
                }

                _basic_candidate.experiences = list_experiences;


            }

            if (dvEdu != null)
            {
                // Education rows are matched by ResumeID like work rows, and each row is built in
                // its own try block.
                List<basic_experiencesedu> listexperiencesedu = new List<basic_experiencesedu>();

                dvEdu.RowFilter = "ResumeID=" + drv["ID"].ToString();
                foreach (DataRowView drvedu in dvEdu)
                {
                    try
                    {
                        basic_experiencesedu experiencesedu = new basic_experiencesedu();
                        experiencesedu.start = drvedu["YearB"].ToString();
                        experiencesedu.end = drvedu["YearE"].ToString();
                        experiencesedu.company_name = drvedu["School"].ToString();
                        // A school name over 150 characters after trimming is cut to 140, and then
                        // the listed entity and closing-div text is stripped. Shorter names are
                        // kept as stored, untrimmed.
                        if (experiencesedu.company_name.Trim().Length > 150)
                        {
                            experiencesedu.company_name = experiencesedu.company_name.Trim().Substring(0, 140).Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("</div>", "");
                        }
                        experiencesedu.title = drvedu["F1"].ToString();
                        experiencesedu.f6 = drvedu["F2BM"].ToString();
                        experiencesedu.f6mc = drvedu["F2"].ToString();
                        experiencesedu.f7 = drvedu["GeneralFlag"].ToString();

                        // A row is added only when this test passes. An exception here, as
                        // anywhere in the body, drops just that row.
                        if (experiencesedu.company_name.Trim() != "" || experiencesedu.f8.Trim() != "")
                        {
                            listexperiencesedu.Add(experiencesedu);
                        }
                    }
                    catch (Exception e) { }
                }

                _basic_candidate.educationexperiences = listexperiencesedu;


            }

            _basic_candidate.dept = drv["A0209"].ToString();
            _basic_candidate.school = drv["school"].ToString();


            _basic_candidate.isattentioned = 0;
            // This matches "UserID;" as a whole entry in the semicolon-joined list. For example,
            // user 12 does not match an entry "112;".
            if ((";" + drv["AttentionedList"].ToString()).IndexOf(";" + UserID + ";") >= 0)
            {
                _basic_candidate.isattentioned = 1;
            }

            // When the CV-sent display is on, and another user sent this CV within
            // CVSentDisplayDay days, the entry is masked. The name becomes that user's name plus
            // "推荐", contacts are cleared, and the ids are set to 0. This must run after the contact
            // and name fields are set, or they would overwrite the mask. A zero LastCVSentUser
            // means no sender.
            if (GlobalView.GetCVSentDisplayFlagParam() == "1" && drv["LastCVSentUser"].ToString() != "0" && drv["LastCVSentUser"].ToString() != UserID.ToString()
                && int.Parse(drv["cvsentdate"].ToString()) <= GlobalView.CVSentDisplayDay)
            {

                // LastCVSentUser is compared with UserID as text, so it must match UserID's digits
                // exactly to count as the same user. cvsentdate is parsed only when the earlier
                // checks pass, and then it must be numeric.
                _basic_candidate.chineseName = GlobalView.GetChineseA0101byA0188(drv["LastCVSentUser"].ToString()) + "推荐";
                _basic_candidate.email = "";
                _basic_candidate.mobile = "";
                _basic_candidate.id = 0;
                // ClearMaskedIds reads current and company, both built above, and the row's F4ID,
                // so this call must stay after they are set.
                ClearMaskedIds(_basic_candidate, drv);
            }

            // rctitle and sourceFrom are set after masking and are not cleared by it.
            _basic_candidate.rctitle = drv["RCTitle"].ToString();

            _basic_candidate.sourceFrom = drv["CVSource"].ToString();

            return _basic_candidate;
        }


        /// <summary>
        ///取客户的公司名需要取companyid  2015-11-20
        /// </summary>
        /// <param name="drv"></param>
        /// <returns></returns>
        public static basic_candidatemorefield GetBasicCandidateByDataRowViewMoreField(DataRowView drv, DataView dvSC, int UserID, DataView dvWork, DataView dvEducation)
        {
            // Follows the search builder for ids, counts, owner, current job, company and personal
            // fields. However, it always shows email, mobile and last note, always shortens the
            // location, has no masking step, and adds the thirteen moref columns at the end.
            basic_candidatemorefield _basic_candidate = new basic_candidatemorefield();

            _basic_candidate.id = int.Parse(drv["ID"].ToString());

            _basic_candidate.type = "candidate";

            if (dvSC != null)
            {
                // The dvSC filter and folder collection work as in the search builder, and the
                // filter stays set afterwards.
                dvSC.RowFilter = "ResumeID=" + drv["ID"].ToString();
                foreach (DataRowView drvtmp in dvSC)
                {
                    if (drvtmp["FolderID"].ToString().Trim() != "")
                        _basic_candidate.folders.Add(drvtmp["FolderID"].ToString());
                }

            }
            _basic_candidate.experience_count = int.Parse(drv["WorkCount"].ToString());

            _basic_candidate.note_count = int.Parse(drv["RemarkCount"].ToString());

            _basic_candidate.shortlist_count = int.Parse(drv["ProCnt"].ToString());


            DataView dvA01 = GlobalView.GetGlobalA01();

            basic_owner userowner = new basic_owner();

            userowner.id = int.Parse(drv["CreUser"].ToString());

            dvA01.RowFilter = "A0188=" + drv["CreUser"].ToString();

            if (dvA01.Count > 0)
            {

                userowner.chineseName = dvA01[0]["A0101"].ToString();
                userowner.englishName = dvA01[0]["A0101"].ToString();
            }

            _basic_candidate.owner = userowner;


            _basic_candidate.attachment_count = int.Parse(drv["AnnexCount"].ToString());

            _basic_candidate.id = int.Parse(drv["ID"].ToString());

            string st_english_level = drv["F2"].ToString();
            if (st_english_level.Length > 11)
            { st_english_level = st_english_level.Substring(0, 10); }
            _basic_candidate.english_level = new { cn = "", id = "", name = st_english_level };

            if (!Convert.IsDBNull(drv["A0202"]) && drv["A0202"] != null && drv["A0202"].ToString().Trim() != "")
            {
                _basic_candidate.city = new basic_city() { id = 1, name = drv["A0202"].ToString() };
            }

            _basic_candidate.education = new { id = 0, name = drv["A0124"].ToString() };

            _basic_candidate.email_count = int.Parse(drv["EMailCnt"].ToString());




            string st_function = drv["A0204"].ToString().Trim();
            if (st_function.Length > 11)
            { st_function = st_function.Substring(0, 10); }
            basic_current basic_current = new basic_current();
            basic_current.function = new basic_function() { id = "1", name = st_function };

            basic_current.title = drv["A0206"].ToString();
            // Same derivation as the search builder: an F4ID of 0 becomes 33333333 plus the row
            // ID.
            int current_id = int.Parse(drv["F4ID"].ToString());
            if (current_id == 0)
            {
                current_id = 33333333 + int.Parse(drv["ID"].ToString());
            }
            string industry_name = drv["A0203"].ToString();
            if (industry_name.Length > 17)
            { industry_name = industry_name.Substring(0, 16); }
            basic_current.client = new basic_client() { city = new basic_city() { id = 1, name = drv["A0112"].ToString() }, name = drv["F4"].ToString().Replace("?", ""), industry = new basic_industry() { id = 1, name = industry_name.ToString() }, type = "generated", id = current_id };
            basic_current.is_current = true;
            basic_current.candidate_id = int.Parse(drv["ID"].ToString());
            basic_current.id = 1;

            _basic_candidate.current = basic_current;
            string str_location = drv["A0112"].ToString();
            // No city show flag is checked here, so any location over 3 characters keeps its first
            // 2.
            if (str_location.Length > 3)
            { str_location = str_location.Substring(0, 2); }
            _basic_candidate.location = new basic_location() { id = 1, name = str_location };

            string str_a0103 = drv["A0103"].ToString();
            if (str_a0103.Length > 4)
            { str_a0103 = str_a0103.Substring(0, 4); }

            _basic_candidate.dateOfBirth = str_a0103;
            // The birth value becomes an age under the same rules as the search builder: exactly
            // four characters, birthday style 1, and numeric.
            if (_basic_candidate.dateOfBirth.Trim().Length == 4)
            {
                //后面有判断，以防万一
                if (GlobalView.GetBirthdayShowStyleParam() == "1")
                {
                    try
                    {
                        if (TWebShareData.IsNum(_basic_candidate.dateOfBirth.Trim()))
                        {
                            _basic_candidate.dateOfBirth = Convert.ToString(DateTime.Now.Year - int.Parse(_basic_candidate.dateOfBirth.Trim()));
                        }
                    }
                    catch (Exception e) { }
                }
            }


            _basic_candidate.englishName = "";
            //1-候选人(本公司候选人) 2-联系人 3-人才归档 4-个人

            if (drv["CVType"].ToString() == "1")
            {
                _basic_candidate.type = "candidate";
            }
            else if (drv["CVType"].ToString() == "2")
            {
                _basic_candidate.type = "contact";
            }
            else if (drv["CVType"].ToString() == "3")
            {
                _basic_candidate.type = "coldcall";
            }
            else if (drv["CVType"].ToString() == "4")
            {
                _basic_candidate.type = "self";
            }

            _basic_candidate.email = drv["A0122"].ToString();
            _basic_candidate.status = GetBasicStatus(drv["CVStatus"].ToString());
            basic_company _basic_company = new basic_company();

            // The company gets the same id as the current client. No company type is set here.
            _basic_company.id = current_id;

            _basic_company.name = drv["F4"].ToString().Replace("?", "");

            _basic_candidate.company = _basic_company;
            _basic_candidate.addedBy = new basic_addedBy() { id = _basic_candidate.owner.id, chineseName = _basic_candidate.owner.chineseName, englishName = _basic_candidate.owner.englishName };
            string st_chinesename = drv["A0101"].ToString().Trim();
            if (st_chinesename.Length > 15)
            { st_chinesename = st_chinesename.Substring(0, 12); }
            _basic_candidate.chineseName = st_chinesename;

            _basic_candidate.tags = GetTagsList(drv["A9901"].ToString());

            _basic_candidate.todo_count = int.Parse(drv["todocnt"].ToString());

            // Mobile is copied as stored, like email above, with no show-flag check.
            _basic_candidate.mobile = drv["A0118"].ToString();


            _basic_candidate.gender = 0;
            if (drv["A0102"].ToString() == "男")
            {
                _basic_candidate.gender = 1;
            }
            else if (drv["A0102"].ToString() == "女")
            {
                _basic_candidate.gender = 2;
            }

            if (!Convert.IsDBNull(drv["A0117"]) && drv["A0117"] != null && drv["A0117"].ToString() != "")
            {
                _basic_candidate.lastUpdateDate = drv["A0117"].ToString();
                _basic_candidate.lastUpdate = FormatA0117(drv["A0117"].ToString());
            }

            _basic_candidate.rdate = drv["RDate"].ToString();
            _basic_candidate.annualSalary = int.Parse(drv["A01099"].ToString());

            // The last note is copied regardless of the remark flag parameter.
            _basic_candidate.lastNote = drv["LastRemark"].ToString();


            if (drv["MPC"].ToString() == "1")
            {
                _basic_candidate.mfc = true;
            }



            // Work rows are filtered by ResumeID. The counter fu skips the first row of the
            // filtered view, so with three matching rows only the second and third become
            // experiences, in the view's own order.
            if (dvWork != null)
            {
                List<basic_experiences> list_experiences = new List<basic_experiences>();

                dvWork.RowFilter = "ResumeID=" + drv["ID"].ToString();
                int fu = 0;
                foreach (DataRowView drv0 in dvWork)
                {
                    try
                    {
                        fu++;
                        if (fu == 1)
                            continue;
                        basic_experiences _basic_experiences = new basic_experiences();

                        // End is set only when YearE holds a dash after its first character.
                        // Otherwise end is not assigned.
                        if (!Convert.IsDBNull(drv0["YearE"]) && drv0["YearE"] != null && drv0["YearE"].ToString().IndexOf("-") > 0)
                        {
                            _basic_experiences.end = drv0["YearE"].ToString();
                        }

                        _basic_experiences.title = drv0["F1"].ToString();
                        _basic_experiences.start = drv0["YearB"].ToString();
                        // A zero CompanyID stays 0 here, with no derived id, and a non-numeric one
                        // throws and drops the row.
                        _basic_experiences.client = new basic_client()
                        {
                            city = new basic_city() { id = 0, name = "" },
                            industry = new basic_industry() { id = 0, name = "" },
                            name2 = "",
                            name1 = "",
                            type = "generated",
                            id = int.Parse(drv0["CompanyID"].ToString()),
                            name = drv0["Company"].ToString()
                        };
                        if (drv0["IsCur"].ToString() == "1")
                        {
                            _basic_experiences.is_current = true;
                        }
                        else
                        {
                            _basic_experiences.is_current = false;
                        }
                        _basic_experiences.candidate_id = int.Parse(drv["ID"].ToString());
                        _basic_experiences.id = int.Parse(drv0["ID"].ToString());

                        list_experiences.Add(_basic_experiences);
                    }
                    catch (Exception e) { }
                }

                _basic_candidate.experiences = list_experiences;


            }

            // Education rows are read with the work-row columns CompanyID, Company, IsCur, F1,
            // YearB and YearE into basic_experiences. The counter culi skips the first matching
            // row in the same way. A row whose CompanyID or ID fails to parse is dropped.
            if (dvEducation != null)
            {
                List<basic_experiences> list_experiences = new List<basic_experiences>();

                dvEducation.RowFilter = "ResumeID=" + drv["ID"].ToString();
                int culi = 0;
                foreach (DataRowView drv0 in dvEducation)
                {
                    try
                    {
                        culi++;
                        if (culi == 1)
                            continue;
                        basic_experiences _basic_experiences = new basic_experiences();

                        // As with work rows, end is kept only when YearE has a dash after its
                        // first character.
                        if (!Convert.IsDBNull(drv0["YearE"]) && drv0["YearE"] != null && drv0["YearE"].ToString().IndexOf("-") > 0)
                        {
                            _basic_experiences.end = drv0["YearE"].ToString();
                        }

                        _basic_experiences.title = drv0["F1"].ToString();
                        _basic_experiences.start = drv0["YearB"].ToString();
                        _basic_experiences.client = new basic_client()
                        {
                            city = new basic_city() { id = 0, name = "" },
                            industry = new basic_industry() { id = 0, name = "" },
                            name2 = "",
                            name1 = "",
                            type = "generated",
                            id = int.Parse(drv0["CompanyID"].ToString()),
                            name = drv0["Company"].ToString()
                        };
                        if (drv0["IsCur"].ToString() == "1")
                        {
                            _basic_experiences.is_current = true;
                        }
                        else
                        {
                            _basic_experiences.is_current = false;
                        }
                        _basic_experiences.candidate_id = int.Parse(drv["ID"].ToString());
                        _basic_experiences.id = int.Parse(drv0["ID"].ToString());

                        list_experiences.Add(_basic_experiences);
                    }
                    catch (Exception e) { }
                }

                _basic_candidate.educationexperiences = list_experiences;


            }
            _basic_candidate.dept = drv["A0209"].ToString();
            _basic_candidate.school = drv["school"].ToString();


            // Each list entry must be followed by a semicolon. The leading one added here lets the
            // first entry match, but a last entry without a trailing semicolon never matches.
            _basic_candidate.isattentioned = 0;
            if ((";" + drv["AttentionedList"].ToString()).IndexOf(";" + UserID + ";") >= 0)
            {
                _basic_candidate.isattentioned = 1;
            }

            // The thirteen moref columns are copied as text. Each must exist in the row's view, or
            // the DataRowView indexer throws.
            _basic_candidate.moref1 = drv["moref1"].ToString();

            _basic_candidate.moref2 = drv["moref2"].ToString();

            _basic_candidate.moref3 = drv["moref3"].ToString();

            _basic_candidate.moref4 = drv["moref4"].ToString();

            _basic_candidate.moref5 = drv["moref5"].ToString();

            _basic_candidate.moref6 = drv["moref6"].ToString();

            _basic_candidate.moref7 = drv["moref7"].ToString();

            _basic_candidate.moref8 = drv["moref8"].ToString();

            _basic_candidate.moref9 = drv["moref9"].ToString();

            _basic_candidate.moref10 = drv["moref10"].ToString();

            _basic_candidate.moref11 = drv["moref11"].ToString();

            _basic_candidate.moref12 = drv["moref12"].ToString();

            _basic_candidate.moref13 = drv["moref13"].ToString();
            return _basic_candidate;
        }
    }
}
