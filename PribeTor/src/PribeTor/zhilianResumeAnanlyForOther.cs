/*
 * Parses a plain-text resume and its HTML source into candidate fields, and skips it when a
 * matching active row already exists in ZPResumeInfo. Otherwise it inserts a new ZPResumeInfo row,
 * then updates that row and stores the raw text in ZPResumeInfo_3. Both GetBaseInfo overloads
 * follow this path: label searches through a GetBaseInfo helper, a duplicate query, an insert that
 * returns the new ID, and a follow-up update and insert keyed on that ID. The SQL is built as
 * strings, with SqlText doubling quotes in most embedded values. SameResume and SameResumeID are
 * instance state that only a duplicate match sets.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Collections;


namespace PribeTor
{
    public class zhilianResumeAnanlyForOther
    {
        /// <summary>
        /// Set to true together with SameResumeID only when a duplicate is found. Nothing here
        /// resets them, so an instance reused across calls keeps the values from its last match.
        /// Both a duplicate and a fresh insert return true, so these fields are what tells the two
        /// apart.
        /// </summary>
        public bool SameResume;
        /// <summary>
        /// ID of the matching active ZPResumeInfo row, parsed with int.Parse from the scalar the
        /// duplicate query returns.
        /// </summary>
        public int SameResumeID;

        /// <summary>
        /// Lets a value sit inside a single-quoted SQL literal by doubling each apostrophe, e.g.
        /// it's becomes it''s. Null becomes an empty string, so the concatenations below never see
        /// null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns true when a duplicate is found (with SameResume set) or when the new row is
        /// inserted, and false when the insert yields no ID or throws. sourceHtml supplies the name
        /// and email, and getTxt every other field. getSubject feeds the fallback duplicate check
        /// and the subject column, getUser the CreUser column and getDate the RDate column.
        /// </summary>
        public bool GetBaseInfo(string sourceHtml, string getTxt, string getUser, string getSubject, string getDate)
        {
            bool ret;

            // One helper instance does every label search and field extraction for this call.
            GetBaseInfo getBaseInfo = new GetBaseInfo();

            string newvalue = "";
            string newvalue1 = "";
            string A0101;
            string A0102 = "";
            string A0103;
            string A0105;
            string A0116 = "";
            string A0117 = "";
            string A0118 = "";
            string A0111 = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            string A2195 = "";
            string A0180 = "";
            string A2159 = "";

            // The name is read from the HTML source; the other personal fields below come from
            // getTxt.
            A0101 = getBaseInfo.getNameForOther(sourceHtml);

            A0105 = "";
            string strXingBieName = "男";
            string strXingBieName1 = "女";
            // A GetMatchIndex result counts as found only when greater than zero, so a label at
            // position 0 of the text is treated as absent; this rule holds for every search in
            // this class. 男 is tested first, so if both characters occur the gender is 男, and if
            // neither does A0102 stays empty.
            int Xingbie = getBaseInfo.GetMatchIndex(strXingBieName, getTxt);
            int Xingbie1 = getBaseInfo.GetMatchIndex(strXingBieName1, getTxt);
            if (Xingbie > 0)
            {
                A0102 = strXingBieName;
            }
            else if (Xingbie1 > 0)
            {
                A0102 = strXingBieName1;
            }


            string MarryStatus = "未婚";
            string MarryStatus1 = "已婚";
            string MarryStatus2 = "保密";
            // Statuses are tried in the order 未婚, 已婚, 保密 and the first one found wins; with none
            // found A0117 stays empty.
            int Marry = getBaseInfo.GetMatchIndex(MarryStatus, getTxt);
            int Marry1 = getBaseInfo.GetMatchIndex(MarryStatus1, getTxt);
            int Marry2 = getBaseInfo.GetMatchIndex(MarryStatus2, getTxt);
            if (Marry > 0)
            {
                A0117 = MarryStatus;
            }
            else if (Marry1 > 0)
            {
                A0117 = MarryStatus1;
            }
            else if (Marry2 > 0)
            {
                A0117 = MarryStatus2;
            }

            // The birth date is searched only after the first |. With no | in the text, IndexOf
            // gives -1, j becomes 0 and the whole text is searched.
            int j = getTxt.IndexOf("|") + 1;
            string getTxt1 = getTxt.Substring(j, getTxt.Length - j);
            A0103 = getBaseInfo.getBirth(getTxt1).ToString();
            // A result over 20 characters is cut to its first four characters. An empty one falls
            // back to getBirthForOther on the same text.
            if (A0103.Length > 20)
            {
                A0103 = A0103.Substring(0, 4);
            }
            else if (A0103.Trim() == "")
            {
                A0103 = getBaseInfo.getBirthForOther(getTxt1);
            }

            // da serves the duplicate lookups and later the parameterized update; the insert uses
            // a separate daR.
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            // With name, gender and birth all present, an active row (active null or 1) matching
            // those three is a duplicate whatever its subject.
            if (A0101.Trim() != "" && A0102.Trim() != "" && A0103.Trim() != "")
            {
                string getSame = "";
                getSame = @"select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='" + SqlText(A0101) + @"' and A0102='" + SqlText(A0102) + @"' and A0103='" + SqlText(A0103) + @"'";
                object getSameStatus = da.ExecuteScalar(getSame);
                if (getSameStatus != null)
                {
                    // A duplicate returns true before anything is inserted.
                    SameResume = true;
                    SameResumeID = int.Parse(getSameStatus.ToString());
                    return true;
                }
            }
            else
            {
                // Otherwise the match is narrowed by subject plus whichever of the three fields
                // are non-empty. For example, with only a name found, the query filters on subject
                // and A0101.
                string getSame1;
                getSame1 = "";
                getSame1 = @"select ID from ZPResumeInfo where isnull(active,1)=1 and subject='" + SqlText(getSubject) + "' ";
                if (A0101 != "")
                {
                    getSame1 = getSame1 + @" and A0101='" + SqlText(A0101) + @"'";
                }
                if (A0102 != "")
                {
                    getSame1 = getSame1 + @" and A0102='" + SqlText(A0102) + @"'";
                }
                if (A0103 != "")
                {
                    getSame1 = getSame1 + @" and A0103='" + SqlText(A0103) + @"'";
                }
                object getSameStatus1 = da.ExecuteScalar(getSame1);
                if (getSameStatus1 != null)
                {
                    SameResume = true;
                    SameResumeID = int.Parse(getSameStatus1.ToString());
                    return true;
                }
            }
            // The email comes from the HTML. The phone is read only when (手机) is found past
            // position 0.
            A0180 = getBaseInfo.getEmail(sourceHtml).ToString();

            int GetShouJi = getBaseInfo.GetMatchIndex("(手机)", getTxt);
            if (GetShouJi > 0)
            {
                A2195 = getBaseInfo.getPhone(getTxt);
            }

            string A0108Text = "现居住于";
            int A0108result = getBaseInfo.GetMatchIndex(A0108Text, getTxt);
            if (A0108result > 0)
            {
                // Takes exactly the two characters after 现居住于, trimmed, e.g. 现居住于北京市 yields 北京. If
                // fewer than two characters follow the label, Substring throws, and because this
                // is before the try the exception leaves the method.
                A2159 = getTxt.Substring(A0108result + A0108Text.Length, 2).Trim();
            }

            string A0109Text = "户口：";
            int A0109Result = getBaseInfo.GetMatchIndex(A0109Text, getTxt);
            if (A0109Result > 0)
            {
                // Same two-character slice after 户口：, so a longer place name is truncated to two
                // characters.
                A0116 = getTxt.Substring(A0109Result + A0109Text.Length, 2).Trim();
            }

            //最高学历
            string A0121 = "";
            string A0121Text = "教育经历";
            A0121 = getBaseInfo.getXueLi(getTxt, A0121Text);

            // Values bind to columns by position in the insert's field list, not by name. The
            // marital status goes to A0105, the phone to A0118, the current time to A0117, the
            // residence to A0112, the hukou to A0111, the email to A0122 and the degree to A0124,
            // while A0116 and A0125 get empty strings. Reordering either list breaks this pairing.
            newvalue = @"'" + SqlText(A0101) + @"','" + SqlText(A0102) + @"','" + SqlText(A0117) + @"','" + SqlText(A0103) + @"','" + SqlText(A2195) + @"','" + A0111 + @"'";
            // A0111 is a formatted timestamp and A0118 and A0105 are empty, which is why these
            // three are embedded without SqlText.
            newvalue = newvalue + @",'" + A0118 + @"','" + SqlText(A2159) + @"','" + SqlText(A0116) + @"','" + SqlText(A0180) + @"','" + A0105 + @"','" + SqlText(A0121) + @"'";



            //求职意向
            string A0201B_Text = "期望工作性质";
            string A0201B_Text1 = "期望从事职业";
            string A0201B_Text2 = "期望从事行业";
            string A0201A_Text3 = "期望工作地区";
            string A0201B_Text4 = "期望月薪";
            string B039K_Text5 = "目前状况";
            // The five phrases that can become the current status. They are matched against the
            // whole text, not just the part after 目前状况.
            string[] A0201B_StrArrayWZ ={ "我目前处于离职状态，可立即上岗", "我目前在职，正考虑换个新环境（如有合适的工作机会，到岗时间一个月左右）"
                                   ,"我对现有工作还算满意，如有更好的工作机会，我也可以考虑。（到岗时间另议）","应届毕业生","目前暂无跳槽打算"};
            // Each value below is the text between one label's end and the next label's start, so
            // these positions drive every slice.
            int index_A0201B1 = getBaseInfo.GetMatchIndex(A0201B_Text, getTxt);
            int index_A0201B2 = getBaseInfo.GetMatchIndex(A0201B_Text1, getTxt);
            int index_A0201B3 = getBaseInfo.GetMatchIndex(A0201B_Text2, getTxt);
            int index_A0201A = getBaseInfo.GetMatchIndex(A0201A_Text3, getTxt);
            int index_A0201B6 = getBaseInfo.GetMatchIndex(A0201B_Text4, getTxt);
            int index_B039K = getBaseInfo.GetMatchIndex(B039K_Text5, getTxt);
            int Length_A0201B1 = A0201B_Text.Length;
            int Length_A0201B2 = A0201B_Text1.Length;
            int Length_A0201B3 = A0201B_Text2.Length;
            int Length_A0201A = A0201A_Text3.Length;
            int Length_A0201B6 = A0201B_Text4.Length;
            int Length_B039K = B039K_Text5.Length;

            // Each start offset is label position + label length + 1, skipping one separator
            // character after the label. For example, 期望从事职业 (6 characters) at 10 gives a start of
            // 17, and with 期望从事行业 at 30 the occupation is the trimmed Substring(17, 13).
            int A0201B1_Add_Length = Length_A0201B2 + 1 + index_A0201B2;
            int A0201B2_Add_Length = Length_A0201B3 + 1 + index_A0201B3;
            int A0201A_Add_Length = Length_A0201A + 1 + index_A0201A;
            int A0201B6_Add_Length = Length_A0201B6 + 1 + index_A0201B6;
            int B039K_Add_Length = Length_B039K;

            // A0201B1 stays empty here; it is inserted into A0201 and written again by the later
            // update.
            string A0201B1 = "";
            string A0201B2 = "";
            if (index_A0201B3 > 0 && index_A0201B3 >= A0201B1_Add_Length)
            {
                // This assumes the labels appear in their fixed order. If a later label sits
                // before the start offset, the value is left empty.
                A0201B2 = getTxt.Substring(A0201B1_Add_Length, index_A0201B3 - A0201B1_Add_Length).Trim().ToString();
            }
            string A0201A3 = "";
            // Industry is the text from the end of 期望从事行业 plus one up to 期望工作地区, taken only when
            // that label is found at or past the start offset.
            if (index_A0201A > 0 && index_A0201A >= A0201B2_Add_Length)
            {
                A0201A3 = getTxt.Substring(A0201B2_Add_Length, index_A0201A - A0201B2_Add_Length).Trim().ToString();
            }
            string A0201B6 = "";
            // The work area normally ends at 期望月薪. Without that label, it runs to 目前状况 instead,
            // provided 期望工作地区 was found and 目前状况 lies at or past the start offset.
            if (index_A0201B6 > 0)
            {
                if (index_A0201B6 >= A0201A_Add_Length)
                    A0201B6 = getTxt.Substring(A0201A_Add_Length, index_A0201B6 - A0201A_Add_Length).Trim().ToString();
            }
            else if (index_A0201A > 0 && index_B039K > 0 && index_B039K >= A0201A_Add_Length)
            {
                A0201B6 = getTxt.Substring(A0201A_Add_Length, index_B039K - A0201A_Add_Length).Trim().ToString();
            }

            string[] A0201B4_StrArrayWZ ={ "1000元/月以下", "1000-2000元/月", "2001-4000元/月", "4001-6000元/月", "6001-8000元/月"
                                                    ,"8001-10000元/月","10001-15000元/月","15000-25000元/月","25000元/月以上","保密"};
            string A0201B4 = "";
            string A0201B5 = "";
            // When 目前状况 is found past position 1, the salary is the slice from the end of 期望月薪
            // plus one up to 目前状况. The current status is then picked from the five phrases; this
            // loop has no break, so the last phrase in array order that occurs anywhere in the
            // text wins.
            if (index_B039K > 1)
            {
                if (index_A0201B6 > 0)
                {
                    A0201B5 = getTxt.Substring(A0201B6_Add_Length, index_B039K - A0201B6_Add_Length).Trim().ToString();
                }
                for (int i = 0; i < A0201B_StrArrayWZ.Length; i++)
                {
                    if (getBaseInfo.GetMatchIndex(A0201B_StrArrayWZ[i], getTxt) > 0)
                    {
                        A0201B4 = A0201B_StrArrayWZ[i].ToString();
                    }
                }
            }
            else
            {
                // Without 目前状况, the salary is chosen by scanning the ten fixed bands over the
                // whole text, and the current status stays empty. Later entries overwrite earlier
                // ones, so a text containing both 2001-4000元/月 and 保密 ends with 保密.
                for (int j3 = 0; j3 < A0201B4_StrArrayWZ.Length; j3++)
                {
                    if (getBaseInfo.GetMatchIndex(A0201B4_StrArrayWZ[j3], getTxt) > 0)
                    {
                        A0201B5 = A0201B4_StrArrayWZ[j3].ToString();
                    }
                }
            }

            // From here on, a date that Convert.ToDateTime cannot parse, or a failing insert,
            // makes the method return false instead of throwing.
            try
            {
                LsDataAccess.TDataAccess daR = new LsDataAccess.TDataAccess();

                string creUser = "";
                creUser = getUser;

                // An empty getDate is replaced by the current time. Any other value is reparsed
                // and written in yyyy-MM-dd HH:mm:ss form for RDate.
                if (getDate == "")
                {
                    getDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    //格式化年月日
                    getDate = Convert.ToDateTime(getDate).ToString("yyyy-MM-dd HH:mm:ss");
                }
                // The six job-intention values fill A0201, A0204, A0203, A0202, A0205 and A0206 in
                // that order. So occupation lands in A0204, industry in A0203, work area in A0202,
                // salary in A0205 and current status in A0206. A0201B4 is always one of the fixed
                // phrases or empty, so it is embedded without SqlText.
                newvalue1 = @"'" + A0201B1 + @"','" + SqlText(A0201B2) + @"','" + SqlText(A0201A3) + @"','" + SqlText(A0201B6) + @"','" + SqlText(A0201B5) + @"','" + A0201B4 + @"'";
                // Order matches fieldName: six intention values, twelve base values, then CreUser,
                // subject and RDate, 21 in all.
                newvalue1 = newvalue1 + "," + newvalue + ",'" + SqlText(creUser) + "','" + SqlText(getSubject) + "','" + getDate + "'";

                string sql = "";
                string fieldName = "A0201,A0204,A0203,A0202,A0205,A0206";
                fieldName = fieldName + ",A0101,A0102,A0105,A0103,A0118,A0117,A0116,A0112,A0111,A0122,A0125,A0124,CreUser,subject,RDate";

                // The same batch selects @@IDentity, and the scalar it returns is used as the new
                // row's ID by the update and the ZPResumeInfo_3 insert.
                sql = "insert into ZPResumeInfo(" + fieldName + ") values(" + newvalue1 + ")" + ";" + " select @@IDentity";
                object getID = daR.ExecuteScalar(sql);

                // A non-null ID alone makes the result true. The inner try swallows every
                // exception from the follow-up steps, so if they fail, the inserted row stays as
                // first written and the method still returns true.
                if (getID != null)
                {
                    ret = true;

                    try
                    {
                        //FlagResume
                        string ZiWo = "自我评价";
                        string Workexperience = "工作经历";
                        string Projectexperience = "项目经验";
                        string School = "教育经历";
                        string Cert = "证书";
                        string Language = "语言能力";
                        string IT = "IT技能";
                        string Train = "培训经历";
                        string Skill = "专业技能";
                        string Targe = "特长职业目标";
                        string Schoolexperience = "在校情况";
                        string Praktikum = "实践经验";

                        // Holds FlagItem entries that pair a section heading with its position in
                        // subInfo. The entry with the smallest position after 教育经历 marks where the
                        // education section ends.
                        ArrayList FlagFlagResume = new ArrayList();

                        int index_QZYX = getBaseInfo.GetMatchIndex("求职意向", getTxt);
                        // subInfo starts at this heading, so its position there is 0, on the
                        // same scale as the later ones.
                        FlagFlagResume.Add(new FlagItem(0, "求职意向"));

                        int index_ZWPJ = -1;
                        int index_WorkExperience = -1;
                        int index_ProjectExperience = -1;
                        int index_School = -1;
                        int index_Certificate = -1;
                        int index_Language = -1;
                        int index_IT = -1;
                        int index_Train = -1;
                        int index_Skill = -1;
                        int index_Target = -1;
                        int index_Schoolexperience = -1;
                        int index_Praktikum = -1;

                        string subInfo = "";

                        // Headings are searched only when 求职意向 is found past position 0. Otherwise
                        // subInfo stays empty, the list holds only the 0 entry, index_School stays
                        // -1 and A0110 stays empty.
                        if (index_QZYX > 0)
                        {
                            subInfo = getTxt.Substring(index_QZYX, getTxt.Length - index_QZYX);

                            // Every heading is added whether found or not; the scan below ignores
                            // entries whose position is not greater than index_School.
                            index_ZWPJ = getBaseInfo.GetMatchIndex(ZiWo, subInfo);
                            FlagFlagResume.Add(new FlagItem(index_ZWPJ, "自我评价"));
                            index_WorkExperience = getBaseInfo.GetMatchIndex(Workexperience, subInfo);
                            FlagFlagResume.Add(new FlagItem(index_WorkExperience, "工作经历"));
                            index_ProjectExperience = getBaseInfo.GetMatchIndex(Projectexperience, subInfo);
                            FlagFlagResume.Add(new FlagItem(index_ProjectExperience, "项目经验"));
                            index_School = getBaseInfo.GetMatchIndex(School, subInfo);
                            FlagFlagResume.Add(new FlagItem(index_School, "教育经历"));
                            index_Certificate = getBaseInfo.GetMatchIndex(Cert, subInfo);
                            FlagFlagResume.Add(new FlagItem(index_Certificate, "证书"));
                            index_Language = getBaseInfo.GetMatchIndex(Language, subInfo);
                            FlagFlagResume.Add(new FlagItem(index_Language, "语言能力"));
                            index_IT = getBaseInfo.GetMatchIndex(IT, subInfo);
                            FlagFlagResume.Add(new FlagItem(index_IT, "IT技能"));
                            index_Train = getBaseInfo.GetMatchIndex(Train, subInfo);
                            FlagFlagResume.Add(new FlagItem(index_Train, "培训经历"));
                            index_Skill = getBaseInfo.GetMatchIndex(Skill, subInfo);
                            FlagFlagResume.Add(new FlagItem(index_Skill, "专业技能"));
                            index_Target = getBaseInfo.GetMatchIndex(Targe, subInfo);
                            FlagFlagResume.Add(new FlagItem(index_Target, "特长职业目标"));
                            index_Schoolexperience = getBaseInfo.GetMatchIndex(Schoolexperience, subInfo);
                            FlagFlagResume.Add(new FlagItem(index_Schoolexperience, "在校情况"));
                            index_Praktikum = getBaseInfo.GetMatchIndex(Praktikum, subInfo);
                            FlagFlagResume.Add(new FlagItem(index_Praktikum, "实践经验"));
                        }
                        string A0110 = "";
                        string F1 = "";
                        string F2 = "";
                        // F2 is read from the whole text; a result over 20 characters is cut to
                        // its first 8.
                        F2 = getBaseInfo.GetF2(getTxt);
                        if (F2.Length > 20)
                        {
                            F2 = F2.Substring(0, 8);
                        }

                        if (index_School > 0)
                        {
                            // 1000000 is a sentinel meaning no later heading; if it survives the
                            // loop, A0110 stays empty.
                            int s02 = 1000000;
                            foreach (FlagItem val in FlagFlagResume)
                            {
                                if (val.Index > index_School)
                                {
                                    if (val.Index < s02)
                                    {
                                        s02 = val.Index;
                                    }
                                }
                            }
                            // The education text runs from the end of 教育经历 (4 characters) to the
                            // next heading. With 教育经历 at 120 and the next heading at 260, it is
                            // subInfo.Substring(124, 136). Its apostrophes are doubled here, so
                            // the update embeds A0110 without SqlText.
                            if (s02 != 1000000 && (s02 - index_School - School.Length) < subInfo.Length)
                            {
                                A0110 = subInfo.Substring(index_School + School.Length, (s02 - index_School - School.Length)).Replace("'", "''");
                            }
                        }

                        if (F1.Trim() != "")
                        {
                            A0201B1 = getBaseInfo.GetBeginWorkYearForBZ(F1);
                        }

                        // The update fills A0125 with the row's own ID and rewrites A0201, A0110
                        // and F2 as literals. F1 is bound through the @strF2 text parameter, with
                        // its apostrophes turned into ’ first.
                        sql = @"update ZPResumeInfo set A0125='" + getID.ToString() + @"',A0201='" + SqlText(A0201B1) + @"',A0110='"
                                 + A0110 + @"',F1=@strF2,F2='" + SqlText(F2) + @"' where ID=" + getID.ToString() + @"";

                        SqlCommand oleCommand = new SqlCommand(sql);
                        SqlParameter myParameter3 = oleCommand.Parameters.Add("@strF2", SqlDbType.Text);
                        myParameter3.Value = F1.Replace("'", "’");
                        // The update runs through da as a SqlCommand, while both inserts go
                        // through daR.
                        da.ExecuteNonQuery(oleCommand);

                        // ZPResumeInfo_3 gets the full text followed by the name, email and phone,
                        // each closed by $$$; text T, name N, email E and phone P give
                        // T$$$N$$$E$$$P$$$. The text has its apostrophes doubled, while the other
                        // three have them replaced with ’.
                        sql = @" insert into ZPResumeInfo_3 (ResumeID,Content) values ("
                     + getID.ToString() + @",'" + getTxt.Replace("'", "''") + @"$$$" + A0101.Replace("'", "’") + @"$$$"
                     + A0180.Replace("'", "’") + @"$$$" + A2195.Replace("'", "’") + @"$$$')";

                        daR.ExecuteNonQuery(sql);

                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    // A null scalar from the insert batch means no ID, so nothing else is written
                    // and the result is false.
                    ret = false;
                }
            }
            catch
            {
                // Exceptions from date parsing or the insert end here. The follow-up steps have
                // their own catch and never reach this one.
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Same flow as the overload above, with these differences. MessageID and ResumeName are
        /// also inserted, the latter as A0123, and subject drives the fallback duplicate query and
        /// the subject column. Date is always parsed, with no empty-string default. The status scan
        /// stops at its first match, and the salary can also be found near 期望月薪 when 目前状况 is
        /// absent.
        /// </summary>
        public bool GetBaseInfo(string sourceHtml, string getTxt, string getUser, string MessageID, string ResumeName, string subject, string Date)
        {
            bool ret;

            GetBaseInfo getBaseInfo = new GetBaseInfo();

            string newvalue = "";
            string newvalue1 = "";
            string A0101;
            string A0102 = "";
            string A0103;
            string A0105;
            string A0116 = "";
            string A0117 = "";
            string A0118 = "";
            string A0111 = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            string A2195 = "";
            string A0180 = "";
            string A2159 = "";

            // Name, gender and marital status are read exactly as in the other overload, including
            // ignoring matches at position 0.
            A0101 = getBaseInfo.getNameForOther(sourceHtml);

            A0105 = "";
            string strXingBieName = "男";
            string strXingBieName1 = "女";
            int Xingbie = getBaseInfo.GetMatchIndex(strXingBieName, getTxt);
            int Xingbie1 = getBaseInfo.GetMatchIndex(strXingBieName1, getTxt);
            if (Xingbie > 0)
            {
                A0102 = strXingBieName;
            }
            else if (Xingbie1 > 0)
            {
                A0102 = strXingBieName1;
            }

            string MarryStatus = "未婚";
            string MarryStatus1 = "已婚";
            string MarryStatus2 = "保密";
            int Marry = getBaseInfo.GetMatchIndex(MarryStatus, getTxt);
            int Marry1 = getBaseInfo.GetMatchIndex(MarryStatus1, getTxt);
            int Marry2 = getBaseInfo.GetMatchIndex(MarryStatus2, getTxt);
            if (Marry > 0)
            {
                A0117 = MarryStatus;
            }
            else if (Marry1 > 0)
            {
                A0117 = MarryStatus1;
            }
            else if (Marry2 > 0)
            {
                A0117 = MarryStatus2;
            }

            // Birth parsing after the first | keeps the same rule: over 20 characters keeps four,
            // and an empty result falls back to getBirthForOther.
            int j = getTxt.IndexOf("|") + 1;
            string getTxt1 = getTxt.Substring(j, getTxt.Length - j);
            A0103 = getBaseInfo.getBirth(getTxt1).ToString();
            if (A0103.Length > 20)
            {
                A0103 = A0103.Substring(0, 4);
            }
            else if (A0103.Trim() == "")
            {
                A0103 = getBaseInfo.getBirthForOther(getTxt1);
            }

            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            // Strict duplicate match on name, gender and birth; a hit returns true at once with
            // SameResume and SameResumeID set.
            if (A0101.Trim() != "" && A0102.Trim() != "" && A0103.Trim() != "")
            {
                string getSame = "";
                getSame = @"select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='" + SqlText(A0101) + @"' and A0102='" + SqlText(A0102) + @"' and A0103='" + SqlText(A0103) + @"'";
                object getSameStatus = da.ExecuteScalar(getSame);
                if (getSameStatus != null)
                {
                    SameResume = true;
                    SameResumeID = int.Parse(getSameStatus.ToString());
                    return true;
                }
            }
            else
            {
                string getSame1;
                getSame1 = "";
                // The fallback match uses the subject parameter plus any non-empty name, gender or
                // birth.
                getSame1 = @"select ID from ZPResumeInfo where isnull(active,1)=1 and subject='" + SqlText(subject) + "' ";
                if (A0101 != "")
                {
                    getSame1 = getSame1 + @" and A0101='" + SqlText(A0101) + @"'";
                }
                if (A0102 != "")
                {
                    getSame1 = getSame1 + @" and A0102='" + SqlText(A0102) + @"'";
                }
                if (A0103 != "")
                {
                    getSame1 = getSame1 + @" and A0103='" + SqlText(A0103) + @"'";
                }
                object getSameStatus1 = da.ExecuteScalar(getSame1);
                if (getSameStatus1 != null)
                {
                    SameResume = true;
                    SameResumeID = int.Parse(getSameStatus1.ToString());
                    return true;
                }
            }
            // Email, phone, residence and hukou use the same sources and two-character slices as
            // above. A slice that runs past the end of the text throws before the try.
            A0180 = getBaseInfo.getEmail(sourceHtml).ToString();

            int GetShouJi = getBaseInfo.GetMatchIndex("(手机)", getTxt);
            if (GetShouJi > 0)
            {
                A2195 = getBaseInfo.getPhone(getTxt);
            }

            string A0108Text = "现居住于";
            int A0108result = getBaseInfo.GetMatchIndex(A0108Text, getTxt);
            if (A0108result > 0)
            {
                A2159 = getTxt.Substring(A0108result + A0108Text.Length, 2).Trim();
            }

            string A0109Text = "户口：";
            int A0109Result = getBaseInfo.GetMatchIndex(A0109Text, getTxt);
            if (A0109Result > 0)
            {
                A0116 = getTxt.Substring(A0109Result + A0109Text.Length, 2).Trim();
            }

            //最高学历
            string A0121 = "";
            string A0121Text = "教育经历";
            A0121 = getBaseInfo.getXueLi(getTxt, A0121Text);

            // Same positional binding as the other overload, e.g. marital status to A0105, phone
            // to A0118 and degree to A0124.
            newvalue = @"'" + SqlText(A0101) + @"','" + SqlText(A0102) + @"','" + SqlText(A0117) + @"','" + SqlText(A0103) + @"','" + SqlText(A2195) + @"','" + A0111 + @"'";
            newvalue = newvalue + @",'" + A0118 + @"','" + SqlText(A2159) + @"','" + SqlText(A0116) + @"','" + SqlText(A0180) + @"','" + A0105 + @"','" + SqlText(A0121) + @"'";



            //求职意向
            string A0201B_Text = "期望工作性质";
            string A0201B_Text1 = "期望从事职业";
            string A0201B_Text2 = "期望从事行业";
            string A0201A_Text3 = "期望工作地区";
            string A0201B_Text4 = "期望月薪";
            string B039K_Text5 = "目前状况";
            string[] A0201B_StrArrayWZ ={ "我目前处于离职状态，可立即上岗", "我目前在职，正考虑换个新环境（如有合适的工作机会，到岗时间一个月左右）"
                                   ,"我对现有工作还算满意，如有更好的工作机会，我也可以考虑。（到岗时间另议）","应届毕业生","目前暂无跳槽打算"};


            int index_A0201B1 = getBaseInfo.GetMatchIndex(A0201B_Text, getTxt);
            int index_A0201B2 = getBaseInfo.GetMatchIndex(A0201B_Text1, getTxt);
            int index_A0201B3 = getBaseInfo.GetMatchIndex(A0201B_Text2, getTxt);
            int index_A0201A = getBaseInfo.GetMatchIndex(A0201A_Text3, getTxt);
            int index_A0201B6 = getBaseInfo.GetMatchIndex(A0201B_Text4, getTxt);
            int index_B039K = getBaseInfo.GetMatchIndex(B039K_Text5, getTxt);
            int Length_A0201B1 = A0201B_Text.Length;
            int Length_A0201B2 = A0201B_Text1.Length;
            int Length_A0201B3 = A0201B_Text2.Length;
            int Length_A0201A = A0201A_Text3.Length;
            int Length_A0201B6 = A0201B_Text4.Length;
            int Length_B039K = B039K_Text5.Length;

            // Slice starts are again the label end plus one separator character.
            int A0201B1_Add_Length = Length_A0201B2 + 1 + index_A0201B2;
            int A0201B2_Add_Length = Length_A0201B3 + 1 + index_A0201B3;
            int A0201A_Add_Length = Length_A0201A + 1 + index_A0201A;
            int A0201B6_Add_Length = Length_A0201B6 + 1 + index_A0201B6;
            int B039K_Add_Length = Length_B039K;

            string A0201B1 = "";
            string A0201B2 = "";
            // Occupation, industry and work area use the same order guards, so a label found
            // before its start offset leaves the value empty.
            if (index_A0201B3 > 0 && index_A0201B3 >= A0201B1_Add_Length)
            {
                A0201B2 = getTxt.Substring(A0201B1_Add_Length, index_A0201B3 - A0201B1_Add_Length).Trim().ToString();
            }
            string A0201A3 = "";
            if (index_A0201A > 0 && index_A0201A >= A0201B2_Add_Length)
            {
                A0201A3 = getTxt.Substring(A0201B2_Add_Length, index_A0201A - A0201B2_Add_Length).Trim().ToString();
            }
            string A0201B6 = "";
            if (index_A0201B6 > 0)
            {
                if (index_A0201B6 >= A0201A_Add_Length)
                    A0201B6 = getTxt.Substring(A0201A_Add_Length, index_A0201B6 - A0201A_Add_Length).Trim().ToString();
            }
            else if (index_A0201A > 0 && index_B039K > 0 && index_B039K >= A0201A_Add_Length)
            {
                A0201B6 = getTxt.Substring(A0201A_Add_Length, index_B039K - A0201A_Add_Length).Trim().ToString();
            }

            string[] A0201B4_StrArrayWZ ={ "1000元/月以下", "1000-2000元/月", "2001-4000元/月", "4001-6000元/月", "6001-8000元/月"
                                                    ,"8001-10000元/月","10001-15000元/月","15000-25000元/月","25000元/月以上","保密"};
            string A0201B4 = "";
            string A0201B5 = "";

            // When 目前状况 follows position 1, the salary is the slice after 期望月薪, and the status is
            // the first of the five phrases found, because this loop breaks.
            if (index_B039K > 1)
            {
                if (index_A0201B6 > 0)
                {
                    A0201B5 = getTxt.Substring(A0201B6_Add_Length, index_B039K - A0201B6_Add_Length).Trim().ToString();
                }
                for (int i = 0; i < A0201B_StrArrayWZ.Length; i++)
                {
                    if (getBaseInfo.GetMatchIndex(A0201B_StrArrayWZ[i], getTxt) > 0)
                    {
                        A0201B4 = A0201B_StrArrayWZ[i].ToString();
                        break;
                    }
                }
            }
            else if (index_A0201B6 > 0)
            {
                // Without 目前状况 but with 期望月薪, the first band in array order whose position minus
                // the label's position is under 30 is taken; label at 200 and band at 215 gives
                // 15, so that band wins. A band found before the label gives a negative difference
                // and also passes.
                int cishu = 0;
                for (int i3 = 0; i3 < A0201B4_StrArrayWZ.Length; i3++)
                {
                    cishu = getBaseInfo.GetMatchIndex(A0201B4_StrArrayWZ[i3], getTxt);
                    if (cishu > 0 && (cishu - index_A0201B6) < 30)
                    {
                        A0201B5 = A0201B4_StrArrayWZ[i3].ToString();
                        break;
                    }
                }
            }
            else
            {
                // With neither label found, every band is checked over the whole text and the last
                // match in array order is kept.
                for (int j3 = 0; j3 < A0201B4_StrArrayWZ.Length; j3++)
                {
                    if (getBaseInfo.GetMatchIndex(A0201B4_StrArrayWZ[j3], getTxt) > 0)
                    {
                        A0201B5 = A0201B4_StrArrayWZ[j3].ToString();
                    }
                }
            }

            // Failures in the insert or in Convert.ToDateTime(Date) now return false. An empty
            // Date fails parsing, while a null Date converts to DateTime.MinValue.
            try
            {
                LsDataAccess.TDataAccess daR = new LsDataAccess.TDataAccess();

                string creUser = "";
                creUser = getUser;

                newvalue1 = @"'" + A0201B1 + @"','" + SqlText(A0201B2) + @"','" + SqlText(A0201A3) + @"','" + SqlText(A0201B6) + @"','" + SqlText(A0201B5) + @"','" + A0201B4 + @"'";
                // Only CreUser is appended here; MessageID, ResumeName, subject and Date are added
                // in the insert statement itself.
                newvalue1 = newvalue1 + "," + newvalue + ",'" + SqlText(creUser) + "'";

                string sql = "";
                string fieldName = "A0201,A0204,A0203,A0202,A0205,A0206";
                // 23 columns: the 18 shared ones, then CreUser, MessageID, A0123 (from
                // ResumeName), subject and RDate.
                fieldName = fieldName + ",A0101,A0102,A0105,A0103,A0118,A0117,A0116,A0112,A0111,A0122,A0125,A0124,CreUser,MessageID,A0123,subject,RDate";

                sql = "insert into ZPResumeInfo(" + fieldName + ") values(" + newvalue1 + ",'" + SqlText(MessageID) + @"','" + SqlText(ResumeName) + @"','" + SqlText(subject) + @"','" + Convert.ToDateTime(Date).ToString("yyyy-MM-dd HH:mm:ss") + @"')" + "; select @@IDentity";
                // The scalar from select @@IDentity is the new ID that the follow-up steps use.
                object getID = daR.ExecuteScalar(sql);
                if (getID != null)
                {
                    // As above, the result is already true; follow-up failures are swallowed by
                    // the inner catch.
                    ret = true;

                    try
                    {
                        //FlagResume
                        string ZiWo = "自我评价";
                        string Workexperience = "工作经历";
                        string Projectexperience = "项目经验";
                        string School = "教育经历";
                        string Cert = "证书";
                        string Language = "语言能力";
                        string IT = "IT技能";
                        string Train = "培训经历";
                        string Skill = "专业技能";
                        string Targe = "特长职业目标";
                        string Schoolexperience = "在校情况";
                        string Praktikum = "实践经验";


                        ArrayList FlagFlagResume = new ArrayList();

                        int index_QZYX = getBaseInfo.GetMatchIndex("求职意向", getTxt);
                        FlagFlagResume.Add(new FlagItem(0, "求职意向"));

                        int index_ZWPJ = -1;
                        int index_WorkExperience = -1;
                        int index_ProjectExperience = -1;
                        int index_School = -1;
                        int index_Certificate = -1;
                        int index_Language = -1;
                        int index_IT = -1;
                        int index_Train = -1;
                        int index_Skill = -1;
                        int index_Target = -1;
                        int index_Schoolexperience = -1;
                        int index_Praktikum = -1;

                        string subInfo = "";

                        // Only when 求职意向 is found past 0 are the twelve other headings located and
                        // added, found or not.
                        if (index_QZYX > 0)
                        {
                            subInfo = getTxt.Substring(index_QZYX, getTxt.Length - index_QZYX);

                            index_ZWPJ = getBaseInfo.GetMatchIndex(ZiWo, subInfo);
                            FlagFlagResume.Add(new FlagItem(index_ZWPJ, "自我评价"));
                            index_WorkExperience = getBaseInfo.GetMatchIndex(Workexperience, subInfo);
                            FlagFlagResume.Add(new FlagItem(index_WorkExperience, "工作经历"));
                            index_ProjectExperience = getBaseInfo.GetMatchIndex(Projectexperience, subInfo);
                            FlagFlagResume.Add(new FlagItem(index_ProjectExperience, "项目经验"));
                            index_School = getBaseInfo.GetMatchIndex(School, subInfo);
                            FlagFlagResume.Add(new FlagItem(index_School, "教育经历"));
                            index_Certificate = getBaseInfo.GetMatchIndex(Cert, subInfo);
                            FlagFlagResume.Add(new FlagItem(index_Certificate, "证书"));
                            index_Language = getBaseInfo.GetMatchIndex(Language, subInfo);
                            FlagFlagResume.Add(new FlagItem(index_Language, "语言能力"));
                            index_IT = getBaseInfo.GetMatchIndex(IT, subInfo);
                            FlagFlagResume.Add(new FlagItem(index_IT, "IT技能"));
                            index_Train = getBaseInfo.GetMatchIndex(Train, subInfo);
                            FlagFlagResume.Add(new FlagItem(index_Train, "培训经历"));
                            index_Skill = getBaseInfo.GetMatchIndex(Skill, subInfo);
                            FlagFlagResume.Add(new FlagItem(index_Skill, "专业技能"));
                            index_Target = getBaseInfo.GetMatchIndex(Targe, subInfo);
                            FlagFlagResume.Add(new FlagItem(index_Target, "特长职业目标"));
                            index_Schoolexperience = getBaseInfo.GetMatchIndex(Schoolexperience, subInfo);
                            FlagFlagResume.Add(new FlagItem(index_Schoolexperience, "在校情况"));
                            index_Praktikum = getBaseInfo.GetMatchIndex(Praktikum, subInfo);
                            FlagFlagResume.Add(new FlagItem(index_Praktikum, "实践经验"));
                        }
                        string A0110 = "";
                        string F1 = "";
                        string F2 = "";
                        // An F2 result over 20 characters is again cut to 8.
                        F2 = getBaseInfo.GetF2(getTxt);
                        if (F2.Length > 20)
                        {
                            F2 = F2.Substring(0, 8);
                        }

                        if (index_School > 0)
                        {
                            // Sentinel scan for the nearest heading after 教育经历; with no later
                            // heading, A0110 stays empty.
                            int s02 = 1000000;
                            foreach (FlagItem val in FlagFlagResume)
                            {
                                if (val.Index > index_School)
                                {
                                    if (val.Index < s02)
                                    {
                                        s02 = val.Index;
                                    }
                                }
                            }
                            if (s02 != 1000000 && (s02 - index_School - School.Length) < subInfo.Length)
                            {
                                A0110 = subInfo.Substring(index_School + School.Length, (s02 - index_School - School.Length)).Replace("'", "''");
                            }
                        }

                        if (F1.Trim() != "")
                        {
                            A0201B1 = getBaseInfo.GetBeginWorkYearForBZ(F1);
                        }

                        // Writes A0125 with the new ID, A0201, the already escaped A0110, F1
                        // through the @strF2 parameter, and F2.
                        sql = @"update ZPResumeInfo set A0125='" + getID.ToString() + @"',A0201='" + SqlText(A0201B1) + @"',A0110='"
                                 + A0110 + @"',F1=@strF2,F2='" + SqlText(F2) + @"' where ID=" + getID.ToString() + @"";

                        SqlCommand oleCommand = new SqlCommand(sql);
                        SqlParameter myParameter3 = oleCommand.Parameters.Add("@strF2", SqlDbType.Text);
                        myParameter3.Value = F1.Replace("'", "’");
                        da.ExecuteNonQuery(oleCommand);

                        // The raw text plus name, email and phone, each closed with $$$, go to
                        // ZPResumeInfo_3 under the new ID.
                        sql = @" insert into ZPResumeInfo_3 (ResumeID,Content) values ("
                     + getID.ToString() + @",'" + getTxt.Replace("'", "''") + @"$$$" + A0101.Replace("'", "’") + @"$$$"
                     + A0180.Replace("'", "’") + @"$$$" + A2195.Replace("'", "’") + @"$$$')";

                        daR.ExecuteNonQuery(sql);

                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    // No ID from the insert: the result is false and nothing else is written.
                    ret = false;
                }
            }
            catch
            {
                // Any exception from the insert or the date conversion ends here as false.
                ret = false;
            }
            return ret;
        }

    }
}
