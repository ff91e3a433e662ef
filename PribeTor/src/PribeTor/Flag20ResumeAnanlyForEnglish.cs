/*
 * Parses plain resume text into a row of the ZPResumeInfo table and its side tables, after first
 * checking whether the same candidate is already stored. Both Flag20Info overloads follow the same
 * path. Each known field label is located in the text, and its position is recorded in a list of
 * FlagItem entries. A field's value is then cut as the text between its label and the nearest
 * later recorded label. The extracted values drive a duplicate lookup: on a hit the public
 * SameResume and SameResumeID fields are set and the method returns true without inserting;
 * otherwise a row is inserted, its identity is read back, and follow-up statements attach the
 * work-experience slice and the full text to that ID.
 */
using System.Text.RegularExpressions;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Net.Mail;
using System;
using HtmlAgilityPack;

namespace PribeTor
{
    /// <summary>
    /// Holds the duplicate result of the last Flag20Info call. Both a stored match and a fresh
    /// insert return true, so a caller reads SameResume and SameResumeID after a true return to
    /// tell them apart.
    /// </summary>
    public class Flag20ResumeAnanlyForEnglish
    {

        /// <summary>
        /// Set to true only when a lookup finds an existing active row. The shown code never sets
        /// it back to false, so an instance reused for several resumes keeps reporting the first
        /// hit.
        /// </summary>
        public bool SameResume = false;
        /// <summary>
        /// ID of the matched row, parsed with int.Parse from the scalar query result. It stays 0
        /// until a duplicate is found and, like SameResume, is not reset between calls.
        /// </summary>
        public int SameResumeID = 0;


        /// <summary>
        /// Returns the first run of one or two digits written directly before "years", for example
        /// "5years" or "10years". A space between number and word, "year" in the singular or
        /// "Years" with a capital gives no match. The pattern is unanchored, so "120years" yields
        /// "20years". Both overloads store the result in column A0104.
        /// </summary>
        private string GetnianxianJob(string getTxt)
        {
            ClearHtml objClearhtml = new ClearHtml();
            string u = "";
            string a0299 = @"[0-9]{1,2}years";
            Regex xuelire = new Regex(a0299);
            // Groups[0] is the whole match; when nothing matches its Value is the empty string, so
            // callers get "" rather than null.
            Match m = xuelire.Match(getTxt);
            GroupCollection groupc = m.Groups;
            u = groupc[0].Value;
            return u;
        }



        /// <summary>
        /// Returns the first 11-digit run that starts with 1 followed by a digit from 3 to 9, for
        /// example "13800000000" out of "Mobile:13800000000", or "" when none exists. The pattern
        /// is unanchored, so any qualifying run anywhere in the argument can match. Callers narrow
        /// the search by passing the text from the mobile label onward when that label is found.
        /// </summary>
        private string Getphone51job(string getTxt)
        {
            //51job的简历 这样获取手机号
            ClearHtml objClearhtml = new ClearHtml();
            string u = "";
            string a0299 = @"1[3456789]{1}[0-9]{9}";
            Regex xuelire = new Regex(a0299);
            Match m = xuelire.Match(getTxt);
            GroupCollection groupc = m.Groups;
            // An empty Value on no match lets the caller's Trim() and Length checks run without a
            // null test.
            u = groupc[0].Value;
            return u;
        }

        //getTxt：简历内容
        //getSubject：邮件标题
        public bool Flag20Info(string getTxt, string getUser, string getSubject, string getDate, string strSource)
        {
            // Parses one resume and stores it. Returns true when a duplicate is found (with
            // SameResume set) or when the insert yields an identity. Returns false when the insert
            // yields null or when any exception escapes parsing or the insert. getUser goes to
            // CreUser and getSubject to subject, and getSubject also stands in for the name when
            // none is found. strSource is used only after the insert, as input to
            // parsehtmlForEnglish and the .doc/.pdf analyser.
            try
            {
                // Full-width colons and en dashes are swapped for ASCII one character for one, so
                // getTxt2 has the same length as getTxt. Every label position found in getTxt2 can
                // therefore be used directly to Substring getTxt, which keeps the original
                // characters.
                string getTxt2 = getTxt.Replace("：", ":").Replace("–", "-");
                // A lower-cased copy used only to locate "email" with a case-sensitive IndexOf, so
                // "Email" or "EMAIL" is found as well. ToLower maps character by character, so the
                // position still lines up with getTxt.
                string getTxt1 = getTxt2.ToLower();

                bool flag = false;

                // objGetBaseInfo performs every label lookup and the e-mail, birth and education
                // helpers. The code treats a negative GetMatchIndex result as "label absent".
                GetBaseInfo objGetBaseInfo = new GetBaseInfo();
                ClearHtml objClearhtml = new ClearHtml();
                //姓名
                string A0101 = "";
                string temp = "";
                string q = "";

                string temp2 = "personalinformation";
                string temp21 = "careerobjective";
                string temp22 = "项目经验";
                string temp23 = "certificates";
                string temp24 = "language";
                string temp25 = "training";
                int iIndex = objGetBaseInfo.GetMatchIndex(temp2, getTxt2);
                if (iIndex < 0)
                {
                    iIndex = objGetBaseInfo.GetMatchIndex("个人信息", getTxt2);
                }
                // Every label below is added with its position, even when not found (negative).
                // For a label at position p, extraction takes the smallest recorded position
                // greater than p as the end of that field. A missing label never ends a field, and
                // adding a new label here can shorten every field it follows.
                ArrayList al = new ArrayList();


                // The label strings carry no spaces, for example "WorkExperience", and some
                // include the trailing colon. Whether a spaced form such as "Work Experience" is
                // found depends on GetMatchIndex.
                string temp3 = "Name";
                string temp4 = "Gender:";
                string temp41 = "Residency";
                string temp42 = "WorkExperience";
                string temp43 = "CurrentSalary";
                string temp44 = "Address:";
                string temp45 = "zipcode";
                string temp46 = "Phone:";
                string temp47 = "Mobile:";
                string temp48 = "worktel";
                string temp49 = "MP";
                string temp50 = "positionobjective";
                string temp51 = "wageobjective";
                string temp52 = "placeobjective";
                string temp53 = "industryobjective";
                string temp54 = "professionalexperience";
                string temp55 = "careerobjective";
                string temp56_DateofBirth = "DateofBirth";
                string temp57_address = "address";

                string temp58_Born = "Born:";
                string temp59_Birthday = "Birthday:";
                string temp60_Age = "Age:";
                string temp61_WORKINGEXPERIENCE = "WORKINGEXPERIENCE";



                string temp62_Nationality = "Nationality:";
                string temp63_EDUCATION = "EDUCATION";
                string temp64_Education = "Education";
                string temp65_careeraccomplishments = "careeraccomplishments";
                string temp651_languageskills = "languageskills";
                string temp66_resident = "resident";
                string temp67_hp = "hp:";
                string temp68_email = "email";
                string temp69_itskills = "itskills";
                string temp70_email = "E-Mail:";
                string temp71_origin = "origin";
                string temp72_hukou = "desiredlocation";
                string temp73_hope_salary = "desiredsalary";
                string temp74_hope_xinzhi = "desiredposition";
                string temp75_englishskills = "englishskills";
                string temp76_WorkExperience = "WorkExperience";
                string temp77_nationality = "nationality";
                string temp78_MaritalstatusForthai = "Maritalstatus:";
                string temp79_married = "Married";

                int iCurrentCity;

                // Holds the position of the "Name" label. The name slice starts right after it,
                // and when it is above zero the e-mail search starts there too.
                iCurrentCity = objGetBaseInfo.GetMatchIndex(temp3, getTxt2);
                al.Add(new FlagItem(iCurrentCity, temp3));


                int iSex;
                // Position of "Gender:"; as an end marker it stops the name slice before the
                // gender line.
                iSex = objGetBaseInfo.GetMatchIndex(temp4, getTxt2);
                al.Add(new FlagItem(iSex, temp4));

                int iResident;
                iResident = objGetBaseInfo.GetMatchIndex(temp41, getTxt2);
                al.Add(new FlagItem(iResident, temp41));


                int a0190;
                a0190 = objGetBaseInfo.GetMatchIndex(temp42, getTxt2);
                al.Add(new FlagItem(a0190, temp42));

                int a0117;
                a0117 = objGetBaseInfo.GetMatchIndex(temp43, getTxt2);
                al.Add(new FlagItem(a0117, temp43));


                int a0122;
                a0122 = objGetBaseInfo.GetMatchIndex(temp44, getTxt2);
                al.Add(new FlagItem(a0122, temp44));

                int a0124;
                a0124 = objGetBaseInfo.GetMatchIndex(temp45, getTxt2);
                al.Add(new FlagItem(a0124, temp45));


                int a0118;
                // The mobile label position is also used later to start the phone search at that
                // label instead of at the top of the text.
                a0118 = objGetBaseInfo.GetMatchIndex(temp47, getTxt2);
                al.Add(new FlagItem(a0118, temp47));

                int a0110;
                a0110 = objGetBaseInfo.GetMatchIndex(temp46, getTxt2);
                al.Add(new FlagItem(a0110, temp46));


                int a0116;
                a0116 = objGetBaseInfo.GetMatchIndex(temp48, getTxt2);
                al.Add(new FlagItem(a0116, temp48));

                int a0112;
                a0112 = objGetBaseInfo.GetMatchIndex(temp49, getTxt2);
                al.Add(new FlagItem(a0112, temp49));

                int iAge;
                iAge = objGetBaseInfo.GetMatchIndex(temp60_Age, getTxt2);
                al.Add(new FlagItem(iAge, temp60_Age));

                int gettxt21;
                gettxt21 = objGetBaseInfo.GetMatchIndex(temp50, getTxt2);
                al.Add(new FlagItem(gettxt21, temp50));

                int iWageObjective;
                iWageObjective = objGetBaseInfo.GetMatchIndex(temp51, getTxt2);
                al.Add(new FlagItem(iWageObjective, temp51));

                int iPlaceObjective;
                iPlaceObjective = objGetBaseInfo.GetMatchIndex(temp52, getTxt2);
                al.Add(new FlagItem(iPlaceObjective, temp52));

                int iIndustryObjective;
                iIndustryObjective = objGetBaseInfo.GetMatchIndex(temp53, getTxt2);
                al.Add(new FlagItem(iIndustryObjective, temp53));

                int iProfessionalExperience;
                iProfessionalExperience = objGetBaseInfo.GetMatchIndex(temp54, getTxt2);
                al.Add(new FlagItem(iProfessionalExperience, temp54));

                int iCareerObjective;
                iCareerObjective = objGetBaseInfo.GetMatchIndex(temp55, getTxt2);
                al.Add(new FlagItem(iCareerObjective, temp55));

                int iDateofBirth;
                // First label tried for the birth value; Born: and Birthday: below are fallbacks
                // in that order.
                iDateofBirth = objGetBaseInfo.GetMatchIndex(temp56_DateofBirth, getTxt2);
                al.Add(new FlagItem(iDateofBirth, temp56_DateofBirth));

                int anymore;
                anymore = objGetBaseInfo.GetMatchIndex(temp57_address, getTxt2);
                al.Add(new FlagItem(anymore, temp57_address));

                int iBorn;
                iBorn = objGetBaseInfo.GetMatchIndex(temp58_Born, getTxt2);
                al.Add(new FlagItem(iBorn, temp58_Born));

                int iBirthday;
                iBirthday = objGetBaseInfo.GetMatchIndex(temp59_Birthday, getTxt2);
                al.Add(new FlagItem(iBirthday, temp59_Birthday));

                int iNationality;
                iNationality = objGetBaseInfo.GetMatchIndex(temp62_Nationality, getTxt2);
                al.Add(new FlagItem(iNationality, temp62_Nationality));

                int iEducationUpper;
                iEducationUpper = objGetBaseInfo.GetMatchIndex(temp63_EDUCATION, getTxt2);
                al.Add(new FlagItem(iEducationUpper, temp63_EDUCATION));

                int HighSchool;
                HighSchool = objGetBaseInfo.GetMatchIndex(temp64_Education, getTxt2);
                al.Add(new FlagItem(HighSchool, temp64_Education));

                int iAccomplishments;
                iAccomplishments = objGetBaseInfo.GetMatchIndex(temp65_careeraccomplishments, getTxt2);
                al.Add(new FlagItem(iAccomplishments, temp65_careeraccomplishments));

                int iLanguageSkills;
                iLanguageSkills = objGetBaseInfo.GetMatchIndex(temp651_languageskills, getTxt2);
                al.Add(new FlagItem(iLanguageSkills, temp651_languageskills));

                int iResidentWord;
                iResidentWord = objGetBaseInfo.GetMatchIndex(temp66_resident, getTxt2);
                al.Add(new FlagItem(iResidentWord, temp66_resident));

                int ps0101 = objGetBaseInfo.GetMatchIndex(temp67_hp, getTxt2);
                al.Add(new FlagItem(ps0101, temp67_hp));


                int ps0106;
                // Found with a plain IndexOf on the lower-cased copy rather than GetMatchIndex, so
                // any casing of "email" becomes an end marker.
                ps0106 = getTxt1.IndexOf(temp68_email);
                al.Add(new FlagItem(ps0106, temp68_email));


                int ipClass;
                // The IT-skills entry is always recorded at -1, so it can never end another field.
                ipClass = -1;
                al.Add(new FlagItem(ipClass, temp69_itskills));

                int iworkview = objGetBaseInfo.GetMatchIndex(temp70_email, getTxt2);
                al.Add(new FlagItem(iworkview, temp70_email));

                int a00111;
                a00111 = objGetBaseInfo.GetMatchIndex(temp71_origin, getTxt2);
                al.Add(new FlagItem(a00111, temp71_origin));

                int ipResumekilled;
                // The desiredlocation, desiredsalary and desiredposition labels are recorded only
                // as end markers. The desiredposition position is also tested later to decide
                // whether the position-objective slice is taken.
                ipResumekilled = objGetBaseInfo.GetMatchIndex(temp72_hukou, getTxt2);
                al.Add(new FlagItem(ipResumekilled, temp72_hukou));

                int ipResume7;
                ipResume7 = objGetBaseInfo.GetMatchIndex(temp73_hope_salary, getTxt2);
                al.Add(new FlagItem(ipResume7, temp73_hope_salary));

                int gettxt23;
                gettxt23 = objGetBaseInfo.GetMatchIndex(temp74_hope_xinzhi, getTxt2);
                al.Add(new FlagItem(gettxt23, temp74_hope_xinzhi));


                int iIndex114;
                iIndex114 = objGetBaseInfo.GetMatchIndex(temp75_englishskills, getTxt2);
                al.Add(new FlagItem(iIndex114, temp75_englishskills));


                int gettxt22;
                // temp76 and temp42 are both "WorkExperience", so this entry repeats an earlier
                // position. Because extraction compares with a strict greater-than, neither one
                // ends the work slice.
                gettxt22 = objGetBaseInfo.GetMatchIndex(temp76_WorkExperience, getTxt2);
                al.Add(new FlagItem(gettxt22, temp76_WorkExperience));



                int iIndex116;
                iIndex116 = objGetBaseInfo.GetMatchIndex(temp77_nationality, getTxt2);
                al.Add(new FlagItem(iIndex116, temp77_nationality));


                int a0184;
                a0184 = objGetBaseInfo.GetMatchIndex(temp78_MaritalstatusForthai, getTxt2);
                al.Add(new FlagItem(a0184, temp78_MaritalstatusForthai));


                int a0103;
                a0103 = objGetBaseInfo.GetMatchIndex(temp79_married, getTxt2);
                al.Add(new FlagItem(a0103, temp79_married));


                int iIndex96;
                // The WORKINGEXPERIENCE marker is searched only after the career-objective label
                // when that label lies past position 0; otherwise its last occurrence in the text
                // is used. String.IndexOf and LastIndexOf here are case-sensitive with the default
                // comparison.
                if (iCareerObjective > 0)
                {
                    iIndex96 = getTxt2.IndexOf(temp61_WORKINGEXPERIENCE, iCareerObjective);
                    al.Add(new FlagItem(iIndex96, temp61_WORKINGEXPERIENCE));
                }
                else
                {
                    iIndex96 = getTxt2.LastIndexOf(temp61_WORKINGEXPERIENCE);
                    al.Add(new FlagItem(iIndex96, temp61_WORKINGEXPERIENCE));
                }




                // The stored value is the matched word itself, not the text after the label.
                // "Female" is tested first, so it wins when both words appear. Because of the > 0
                // tests, a word at position 0 counts as absent.
                string TempA0107 = "Male";
                string TempA01072 = "Female";
                int iA0107 = objGetBaseInfo.GetMatchIndex(TempA0107, getTxt2);

                int iA01072 = objGetBaseInfo.GetMatchIndex(TempA01072, getTxt2);
                string A0107Data = "";
                if (iA01072 > 0)
                {
                    A0107Data = TempA01072;
                    iSex = iA01072 - temp4.Length;
                }
                else if (iA0107 > 0)
                {
                    A0107Data = TempA0107;
                    iSex = iA0107 - temp4.Length;
                }

                // The name value is the text between the end of "Name" and the next recorded
                // label. Example: "Name" at 10 and "Gender:" at 30 give Substring(14, 16). With no
                // later label, iMin stays 1000000, the length test fails for any text shorter than
                // the gap, and the else branch takes Math.Min(20, 500 - 10 - 4) = 20 characters of
                // a 500-character text. Colons are stripped and the result is capped at 20
                // characters.
                if (iCurrentCity >= 0)
                {
                    int iMin;
                    iMin = 1000000;
                    foreach (FlagItem objFlagItem in al)
                    {
                        if (objFlagItem.Index > iCurrentCity && objFlagItem.Index < iMin)
                        {
                            iMin = objFlagItem.Index;
                        }
                    }
                    if (getTxt.Length > iMin - iCurrentCity - temp3.Length)
                        A0101 = getTxt.Substring(iCurrentCity + temp3.Length, iMin - iCurrentCity - temp3.Length).Replace("：", "").Replace(":", "");
                    else
                        A0101 = getTxt.Substring(iCurrentCity + temp3.Length, Math.Min(20, getTxt.Length - iCurrentCity - temp3.Length)).Replace("：", "").Replace(":", "");
                    if (A0101.Length > 20)
                        A0101 = A0101.Substring(0, 20);
                }

                // With no name found, the subject stands in. ".docx" is removed before ".doc"; in
                // the other order "cv.docx" would become "cvx".
                if (A0101.Trim() == "")
                    A0101 = getSubject.Replace(".docx", "").Replace(".doc", "");
                // Single quotes are dropped rather than doubled, because the name is concatenated
                // as it stands into the duplicate query and the insert values.
                A0101 = A0101.Replace("'", "");

                //出生日期
                string A0111 = "";
                // A0111 ends up in column A0103 and A0112 in column A0112 through the positional
                // value list. A0112 is never filled in this overload.
                string A0112 = "";
                // Birth sources are tried in this order: DateofBirth, Born:, Birthday:, an age
                // number, then getBirthForOther on the whole text. Only the first label found past
                // position 0 is used. Each label branch slices up to the next recorded label like
                // the name slice but has no else. When no later label exists and the text is
                // shorter than the gap, the value stays empty and the next source is not
                // consulted.
                if (iDateofBirth > 0)
                {
                    int iMin;
                    iMin = 1000000;
                    foreach (FlagItem objFlagItem in al)
                    {
                        if (objFlagItem.Index > iDateofBirth && objFlagItem.Index < iMin)
                        {
                            iMin = objFlagItem.Index;
                        }
                    }
                    if (getTxt.Length > iMin - iDateofBirth - temp56_DateofBirth.Length)
                        A0111 = getTxt.Substring(iDateofBirth + temp56_DateofBirth.Length, iMin - iDateofBirth - temp56_DateofBirth.Length).Replace("：", "").Replace(":", "");
                }
                else
                    if (iBorn > 0)
                    {
                        int iMin;
                        iMin = 1000000;
                        foreach (FlagItem objFlagItem in al)
                        {
                            if (objFlagItem.Index > iBorn && objFlagItem.Index < iMin)
                            {
                                iMin = objFlagItem.Index;
                            }
                        }
                        if (getTxt.Length > iMin - iBorn - temp58_Born.Length)
                            A0111 = getTxt.Substring(iBorn + temp58_Born.Length, iMin - iBorn - temp58_Born.Length).Replace("：", "").Replace(":", "");
                    }
                    else
                        if (iBirthday > 0)
                        {
                            int iMin;
                            iMin = 1000000;
                            foreach (FlagItem objFlagItem in al)
                            {
                                if (objFlagItem.Index > iBirthday && objFlagItem.Index < iMin)
                                {
                                    iMin = objFlagItem.Index;
                                }
                            }
                            if (getTxt.Length > iMin - iBirthday - temp59_Birthday.Length)
                                A0111 = getTxt.Substring(iBirthday + temp59_Birthday.Length, iMin - iBirthday - temp59_Birthday.Length).Replace("：", "").Replace(":", "");
                        }
                        else
                            if (iAge > 0)
                            {
                                Regex reg123;
                                Match m123;
                                // Creates a regular expression for the validation string.
                                reg123 = new Regex(@"age[：:]{0,1}[0-9]{2}");
                                m123 = reg123.Match(getTxt);
                                A0111 = m123.Groups[0].Value;
                                if (A0111.Trim() != "")
                                {
                                    // Only the last two characters, the digits, are kept, for
                                    // example "age:35" gives "35". The stored birth value is then
                                    // an age, not a date.
                                    A0111 = A0111.Substring(A0111.Length - 2, 2);
                                }
                            }
                            else
                            {
                                // Reached only when none of the four labels lies past position 0;
                                // the original-case text is handed to getBirthForOther.
                                A0111 = objGetBaseInfo.getBirthForOther(getTxt);
                            }
                // Capped at 12 characters, for example a slice "1990-01-01 Shanghai" becomes
                // "1990-01-01 S".
                if (A0111.Length > 12)
                    A0111 = A0111.Substring(0, 12);

                //E-mail
                string A0122 = "";

                // When the Name label lies past 0, only the text from that label on is passed to
                // getEmail, so an address written before it is not seen. Otherwise the whole text
                // is passed.
                if (iCurrentCity > 0)
                {
                    A0122 = objGetBaseInfo.getEmail(getTxt.Substring(iCurrentCity, getTxt.Length - iCurrentCity));
                }
                else
                    A0122 = objGetBaseInfo.getEmail(getTxt);
                //根据数据格式记录Email
                if (A0122 != "")
                {
                    // Lower-cased first so the prefix tests match any casing. Everything up to and
                    // including the first "email", or failing that "e-mail", is then cut away.
                    // "e-mail" does not contain "email", so the second test is reached only for
                    // the hyphenated form.
                    A0122 = A0122.ToLower();
                    //去除前面的Email
                    if (A0122.IndexOf("email") >= 0)
                    {
                        int iA0122;
                        iA0122 = A0122.IndexOf("email");
                        A0122 = A0122.Substring(iA0122 + 5, A0122.Length - iA0122 - 5);

                    }
                    else
                        if (A0122.IndexOf("e-mail") >= 0)
                    {
                        int iA0122;
                        iA0122 = A0122.IndexOf("e-mail");

                        A0122 = A0122.Substring(iA0122 + 6, A0122.Length - iA0122 - 6);
                    }
                    int iIndex2;
                    iIndex2 = A0122.IndexOf("@");
                    if (iIndex2 > 0)
                    {
                        int iIndex3;
                        iIndex3 = A0122.IndexOf(".com.cn", iIndex2);
                        if (iIndex3 > 0)
                            A0122 = A0122.Substring(0, iIndex3 + 7);
                        else
                        {
                            iIndex3 = A0122.IndexOf(".com", iIndex2);
                            if (iIndex3 > 0)
                                A0122 = A0122.Substring(0, iIndex3 + 4);
                            else
                            {
                                iIndex3 = A0122.IndexOf(".cn", iIndex2);
                                if (iIndex3 > 0)
                                    A0122 = A0122.Substring(0, iIndex3 + 3);
                                else
                                {
                                    iIndex3 = A0122.IndexOf(".net", iIndex2);
                                    if (iIndex3 > 0)
                                        A0122 = A0122.Substring(0, iIndex3 + 4);
                                }
                            }
                        }
                    }
                    else
                        A0122 = "";
                    // An address longer than 80 characters is cleared, which also moves duplicate
                    // detection on to the next key.
                    if (A0122.Length > 80)
                        A0122 = "";
                }

                // Quotes are removed from the birth value because, like the name, it is
                // concatenated into SQL without doubling.
                A0111 = A0111.Replace("'", "");

                //手机：
                string A0118 = "";
                string A0987 = "";

                // Timestamp string that lands in column A0117 through the value list.
                string curdate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                // The phone search starts at the mobile label when it lies past 0; otherwise the
                // whole text is scanned, and any qualifying number anywhere can be taken.
                if (a0118 > 0)
                {
                    A0118 = Getphone51job(getTxt.Substring(a0118, getTxt.Length - a0118));
                    
                }
                else
                {
                    A0118 = Getphone51job(getTxt);
                }
                // Duplicate lookup runs before any insert and uses only the first applicable key:
                // a non-empty e-mail; else an 11-character phone; else name, gender and birth
                // together. A present but unmatched key does not fall through, so a resume whose
                // e-mail matches nothing is inserted even when its phone is stored.
                // isnull(active,1)=1 counts rows with a NULL active flag as active. On a hit
                // nothing is written.
                LsDataAccess.TDataAccess objTDataAccess = new LsDataAccess.TDataAccess();
                if (A0122.Trim() != "")
                {
                    string sqlTemp = "";
                    sqlTemp = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + A0122.Replace("'", "''") + "'";
                    object o = objTDataAccess.ExecuteScalar(sqlTemp);
                    if (o != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(o.ToString());
                        return true;
                    }
                }
                else
                    if (A0118.Trim() != "" && A0118.Length == 11)
                    {
                        string sqlTemp = "";
                        sqlTemp = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0118='" + A0118.Replace("'", "''") + "'";
                        object o = objTDataAccess.ExecuteScalar(sqlTemp);
                        if (o != null)
                        {
                            SameResume = true;
                            SameResumeID = int.Parse(o.ToString());
                            return true;
                        }
                    }
                    else
                        if (A0101.Trim() != "" && A0107Data.Trim() != "" && A0111.Trim() != "")
                        {
                            string sqlTemp = "";
                            // Gender is compared with column A0102 and the birth value with A0103,
                            // the same columns the insert fills from these variables.
                            sqlTemp = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='" + A0101 + "' and A0102='" + A0107Data + "' and A0103='" + A0111 + "'";
                            object o = objTDataAccess.ExecuteScalar(sqlTemp);
                            if (o != null)
                            {
                                SameResume = true;
                                SameResumeID = int.Parse(o.ToString());
                                return true;
                            }
                        }

                // A0197, A0111i, A0107i, A0177 and A0987 stay empty and only hold their places in
                // the value list.
                string A0197 = "";

                string temp666 = "";
                temp666 = GetnianxianJob(getTxt);
                string A0111i = "";
                string A0107i = "";
                string A0193 = "";
                // The education helper reads the normalised text. Its result is guarded with ?? ""
                // when quoted, so a null return becomes an empty value.
                A0193 = objGetBaseInfo.getXueLiWgx2ForEnglish(getTxt2);
                string A0177 = "";


                // q holds fourteen quoted values in the order of columns A0101 to A0124 in
                // strfield: name, gender, birth, A0112, A0111i, A0107i, e-mail, A0987, timestamp,
                // phone, years, A0177, A0197 and A0193. The insert is positional, so a column
                // added to strfield needs its value at the same place here.
                q = "'" + A0101 + "','" + A0107Data.Replace("'", "''") + "','" + A0111 + "','" + A0112 + "','" + A0111i + "'";
                q += ",'" + A0107i + "','" + A0122.Replace("'", "''") + "','" + A0987 + "','" + curdate + "','" + A0118.Replace("'", "''") + "'";
                q += ",'" + temp666.Replace("'", "''") + "','" + A0177 + "','" + A0197 + "','" + (A0193 ?? "").Replace("'", "''") + "'";
                int gettemp20;
                gettemp20 = objGetBaseInfo.GetMatchIndex(temp21, getTxt);
                // The first of the three phrases found past position 0 becomes column A0201. The
                // combined Chinese phrase is tested before the shorter phrase it contains, so a
                // text with the combined phrase is not reported as the shorter one.
                temp = "Full job";
                string temp1 = "兼职";
                string temp2qu = "全/兼职";
                string gettianshu = "";
                string[] al1 = new string[3] { temp, temp2qu, temp1 };
                for (int ib = 0; ib < al1.Length; ib++)
                {
                    if (objGetBaseInfo.GetMatchIndex(al1[ib].ToString(), getTxt) > 0)
                    {
                        gettianshu = al1[ib].ToString();
                        break;
                    }
                }
                // These stay empty and fill A0203, A0105, A0202 and A0205; a0131c goes to A0204.
                string getMoneyLowed = "";
                string Strxingzhi = "";
                string a0131 = "";
                string a0205 = "";
                string a0131c = "";
                // The position-objective slice is taken only when desiredposition is absent and
                // positionobjective lies past 0. It is also taken only when a later label ends it;
                // with no end label the value stays empty instead of running to the end of the
                // text.
                if (gettxt23 < 0 && gettxt21 > 0)
                {
                    int iMin = 1000000;
                    foreach (FlagItem objFlagItem in al)
                    {
                        if (objFlagItem.Index > gettxt21 && objFlagItem.Index < iMin)
                        {
                            iMin = objFlagItem.Index;
                        }
                    }
                    if (iMin != 1000000)
                        a0131c = getTxt.Substring(gettxt21 + temp50.Length, iMin - gettxt21 - temp50.Length).Replace("：", "").Replace(":", "");
                }

                // A second data-access object carries the insert and all follow-up statements for
                // the new row.
                LsDataAccess.TDataAccess xAldaRen = new LsDataAccess.TDataAccess();
                try
                {
                    string gettemp1;
                    gettemp1 = "";
                    gettemp1 = getUser;
                    // An empty date becomes the current time. Any other value must parse with
                    // Convert.ToDateTime; otherwise the catch below returns false before anything
                    // is inserted. The result is written to RDate as yyyy-MM-dd HH:mm:ss.
                    if (getDate == "")
                        getDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    else
                        getDate = Convert.ToDateTime(getDate).ToString("yyyy-MM-dd HH:mm:ss");
                    string strA01 = "";
                    strA01 = "";
                    // strA01 starts with the five A02xx values, then q, then CreUser, subject,
                    // RDate and A0105. Only getUser and getSubject among the caller's strings have
                    // their quotes doubled.
                    strA01 = strA01 + "'" + gettianshu + "','" + a0131 + "'";
                    strA01 = strA01 + ",'" + getMoneyLowed + "','" + a0131c.Replace("'", "''") + "','" + a0205 + "'";
                    strA01 = strA01 + "," + q + ",'" + (gettemp1 ?? "").Replace("'", "''") + "','" + getSubject.Replace("'", "''") + "','" + getDate + "','" + Strxingzhi + "' ";



                    // Twenty-three columns: five leading values, the fourteen from q, then
                    // CreUser, subject, RDate and A0105, matching strA01 one for one.
                    string strfield = @"A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103
,A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,subject,RDate,A0105";

                    string strSQL = "insert into ZPResumeInfo ( " + strfield + " ) values ( " + strA01 + " )";

                    // The batch ends with select @@IDENTITY, so ExecuteScalar returns the new
                    // row's identity. obj is that ID and keys every later statement. A null result
                    // sets flag to false.
                    strSQL += "; select @@IDentity";
                    Object obj = xAldaRen.ExecuteScalar(strSQL);

                    if (obj != null)
                    {
                        // From here the return value is already true. The inner try has an empty
                        // catch, so failures while attaching sections, full text or .doc/.pdf data
                        // leave the inserted row in place. The only exception is the late
                        // duplicate path below, which deletes the row.
                        flag = true;
                        try
                        {
                            string strSQL212 = "";
                            // These section headings are recorded only now. They act as end
                            // markers for the work-experience slice, but the fields cut before the
                            // insert did not see them.
                            int iIndex212 = objGetBaseInfo.GetMatchIndex(temp21, getTxt);
                            al.Add(new FlagItem(iIndex212, temp21));
                            int iIndex222 = -1;
                            int iIndex242 = -1;
                            int iIndex252 = -1;
                            int iIndex272 = -1;
                            string getAdfield1 = "";
                            getAdfield1 = getTxt;
                            iIndex252 = objGetBaseInfo.GetMatchIndex(temp22, getAdfield1);
                            al.Add(new FlagItem(iIndex252, temp22));
                            iIndex222 = objGetBaseInfo.GetMatchIndex(temp23, getAdfield1);
                            al.Add(new FlagItem(iIndex222, temp23));
                            iIndex242 = objGetBaseInfo.GetMatchIndex(temp24, getAdfield1);
                            al.Add(new FlagItem(iIndex242, temp24));
                            iIndex272 = objGetBaseInfo.GetMatchIndex(temp25, getAdfield1);
                            al.Add(new FlagItem(iIndex272, temp25));

                            string getOtherjNext13 = "";

                            string getOtherjPriorAll = "";
                            // A GetF2 result longer than 20 characters is cut to its first 8; one
                            // of 9 to 20 characters is kept whole. Example: 25 characters keep 8.
                            // The value goes to column F2.
                            getOtherjPriorAll = objGetBaseInfo.GetF2(getTxt);
                            if (getOtherjPriorAll.Length > 20)
                                getOtherjPriorAll = getOtherjPriorAll.Substring(0, 8);
                            // The slice after "WorkExperience" ends at the next recorded label,
                            // but the "Residency" entry is never used as an end. Example: label at
                            // 200 and next marker at 900 give Substring(214, 686). With no later
                            // marker, the rest of the text is taken and cut to 800 characters. If
                            // a marker exists but the gap check fails, the slice stays empty.
                            if (gettxt22 > 0)
                            {
                                int iMin;
                                iMin = 1000000;
                                foreach (FlagItem objFlagItem in al)
                                {
                                    if (objFlagItem.Index > gettxt22 && objFlagItem.Index < iMin && objFlagItem.Value != temp41)
                                    {
                                        iMin = objFlagItem.Index;
                                    }
                                }
                                if (iMin != 1000000 && iMin - gettxt22 - temp76_WorkExperience.Length < getAdfield1.Length)
                                    getOtherjNext13 = getAdfield1.Substring(gettxt22 + temp76_WorkExperience.Length, iMin - gettxt22 - temp76_WorkExperience.Length).Replace("'", "''");
                                else
                                    if (iMin == 1000000)
                                    {
                                        getOtherjNext13 = getAdfield1.Substring(gettxt22 + temp76_WorkExperience.Length, getAdfield1.Length - gettxt22 - temp76_WorkExperience.Length).Replace("'", "''");
                                        if (getOtherjNext13.Length > 800)
                                            getOtherjNext13 = getOtherjNext13.Substring(0, 800);
                                    }
                            }

                            //工作简历结束节点
                            strSQL212 = "update ZPResumeInfo set A0125='" + obj.ToString() + "'"
                                + ",F1=@strF2,F2='" + getOtherjPriorAll.Replace("'", "''") + "'"
                                + " where ID=" + obj.ToString();

                            // A0125 is set to the row's own ID, F2 to the GetF2 value inline, and
                            // F1 to the work slice through the @strF2 parameter typed as
                            // SqlDbType.Text. The command is built from SQL text only and handed
                            // to ExecuteNonQuery.
                            System.Data.SqlClient.SqlCommand f = new System.Data.SqlClient.SqlCommand(strSQL212);
                            System.Data.SqlClient.SqlParameter strF2 = f.Parameters.Add("@strF2", System.Data.SqlDbType.Text); //创建input参数
                            strF2.Value = getOtherjNext13.Replace("'", "’");

                            xAldaRen.ExecuteNonQuery(f);


                            // getTxt is overwritten with what parsehtmlForEnglish derives from
                            // strSource. From here on it no longer holds the input text; this new
                            // text is stored and passed to the analyser.
                            getTxt = objClearhtml.parsehtmlForEnglish(strSource);
                            strSQL212 = " insert into ZPResumeInfo_3 (ResumeID,Content) values (" + obj.ToString() + ",@Content)";
                            SqlCommand f2 = new System.Data.SqlClient.SqlCommand(strSQL212);
                            SqlParameter strF22 = f2.Parameters.Add("@Content", System.Data.SqlDbType.Text); //创建input参数
                            // Content is the parsed text followed by name, e-mail and phone, each
                            // ended by "$$$", as in "text$$$name$$$mail$$$phone$$$". Quotes become
                            // ’ in all four parts. Splitting on "$$$" gives five parts, the last
                            // one empty.
                            strF22.Value = getTxt.Replace("'", "’") + "$$$"
                                + A0101.Replace("'", "’") + "$$$"
                                + A0122.Replace("'", "’") + "$$$"
                                + A0118.Replace("'", "’") + "$$$";

                            xAldaRen.ExecuteNonQuery(f2);

                            #region 导入Word或PDF格式的简历
                            try
                            {
                                // Runs only when the lower-cased subject contains ".doc" or ".pdf"
                                // past position 0; ".docx" qualifies because it contains ".doc".
                                // One of the two GetBaseInfo configuration values must also match.
                                // Otherwise the row keeps only the text-based fields.
                                if (getSubject.ToLower().IndexOf(".doc") > 0 || getSubject.ToLower().IndexOf(".pdf") > 0)
                                {
                                    if (GetBaseInfo.GetAnalysisFlagParam() == "5" || GetBaseInfo.GetDemoSystemFlagParam() == "1")
                                    {
                                        FlagFoxmailResumeAnanly objFlagFoxmailResumeAnanly = new FlagFoxmailResumeAnanly();
                                        // The analyser receives the raw source, the parsed text,
                                        // the user and the subject. A non-zero return is passed to
                                        // GetCVSource and enables the follow-up writes; 0 skips
                                        // them. Its lists and P-prefixed properties are read only
                                        // after this call.
                                        int intSuccess = objFlagFoxmailResumeAnanly.AnanlyResumeForNewWWW(strSource, getTxt, getUser.ToString(), getSubject, true, true);
                                        if (intSuccess != 0)
                                        {
                                            try
                                            {
                                                string getResumeData = GetBaseInfo.GetCVSource(intSuccess);
                                                // f4 and dqVO keep the first non-blank company and
                                                // title from the work list; they feed the F4 and
                                                // A0206 columns of the update below.
                                                string f4 = "";
                                                string dqVO = "";
                                                if (objFlagFoxmailResumeAnanly.alWork != null && objFlagFoxmailResumeAnanly.alWork.Count > 0)
                                                {
                                                    string sqlWork = "";
                                                    foreach (PribeTor.TWork objTWork in objFlagFoxmailResumeAnanly.alWork)
                                                    {
                                                        try
                                                        {
                                                            int startf = 0;
                                                            // Begin dates are normalised by turning '/', '.', 年
                                                            // and 月 into '-' and dropping 至. For example
                                                            // "2015/03" becomes "2015-03" and "2015年3月" becomes
                                                            // "2015-3-".
                                                            string a46 = objTWork.strBegin.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-");
                                                            string endy = objTWork.strEnd;
                                                            // A leading '-' on an end date longer than three
                                                            // characters is removed before the same
                                                            // normalisation, so "-2018.06" becomes "2018-06".
                                                            if (endy.IndexOf("-") == 0 && endy.Length > 3)
                                                                endy = endy.Substring(1, endy.Length - 1);
                                                            endy = endy.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-");
                                                            // An original end containing 至 or 今 marks a current
                                                            // job: the end date is cleared and IsCur is written
                                                            // as 1. Otherwise IsCur is 0.
                                                            if (objTWork.strEnd.IndexOf("至") >= 0 || objTWork.strEnd.IndexOf("今") >= 0)
                                                            {
                                                                endy = "";
                                                                startf = 1;
                                                            }
                                                            // Entity fragments are stripped in this order:
                                                            // "&#160;" removed, "&#x20;" turned into a space,
                                                            // then any remaining "&#" removed. The space form
                                                            // must go first, or "x20;" would be left behind.
                                                            // Titles over 50 trimmed characters are cut to 45
                                                            // and companies over 60 characters to 50.
                                                            string b46 = objTWork.strTitle.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                                            if (b46.Trim().Length > 50)
                                                                b46 = b46.Substring(0, 45);
                                                            string d46 = objTWork.strDetail.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                                            string aa46 = objTWork.strCompany.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                                            if (aa46.Length > 60)
                                                                aa46 = aa46.Substring(0, 50);
                                                            if (f4.Trim() == "")
                                                                f4 = aa46;
                                                            if (dqVO.Trim() == "")
                                                                dqVO = b46;
                                                            // Rows are appended to one batch that runs once
                                                            // after the loop. A record that throws while being
                                                            // built is skipped by its empty catch, and the
                                                            // others stay in the batch. YearB and YearE get the
                                                            // dates, Company the company, F1 the title and F5
                                                            // the detail.
                                                            sqlWork = sqlWork + " insert into zpresumework (ResumeID,YearB,YearE,Company,F1,F5,IsCur) values ("
                                                                + obj.ToString() + "," + "'" + a46.Replace("'", "''") + "'" + ",'" + endy.Replace("'", "''") + "'"
                                                                + ",'" + aa46.Replace("'", "''") + "'"
                                                                + ",'" + b46.Replace("'", "''") + "'"
                                                                + ",'" + d46.Replace("'", "''") + "'"
                                                                + "," + startf + ") ";
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                        }
                                                    }
                                                    // Executed only when at least one row was built.
                                                    if (sqlWork.Trim() != "")
                                                        xAldaRen.ExecuteNonQuery(sqlWork);
                                                }



                                                // Education rows are built in their own try, so a
                                                // failure here does not stop the update of the main
                                                // row that follows.
                                                try
                                                {
                                                    string sqlWork = "";
                                                    if (objFlagFoxmailResumeAnanly.alEducation != null && objFlagFoxmailResumeAnanly.alEducation.Count > 0)
                                                    {
                                                        foreach (PribeTor.TWork objTWork in objFlagFoxmailResumeAnanly.alEducation)
                                                        {
                                                            int isGood985 = 0;
                                                            int isGood211 = 0;
                                                            // School985 and School211 run only for a non-blank
                                                            // school name and supply F10 and F11; both stay 0
                                                            // otherwise.
                                                            if (objTWork.strCompany.Trim() != "")
                                                            {
                                                                isGood985 = objFlagFoxmailResumeAnanly.School985(objTWork.strCompany);
                                                                isGood211 = objFlagFoxmailResumeAnanly.School211(objTWork.strCompany);
                                                            }

                                                            string specialname = "";
                                                            if (objTWork.strIndustry != null)
                                                            {
                                                                specialname = objTWork.strIndustry;
                                                            }
                                                            // Before insert, a school name over 50 characters is
                                                            // cut to 40, and department and title over 50
                                                            // trimmed characters to 40. A detail over 498
                                                            // trimmed characters is cut to 496. A null field
                                                            // becomes empty.
                                                            string f123456 = "";
                                                            if (objTWork.strCompany != null)
                                                            {
                                                                f123456 = objTWork.strCompany;
                                                                if (f123456.Length > 50)
                                                                    f123456 = f123456.Substring(0, 40);
                                                            }
                                                            string sub46 = "";
                                                            if (objTWork.strDept != null)
                                                            {
                                                                sub46 = objTWork.strDept;
                                                                if (sub46.Trim().Length > 50)
                                                                    sub46 = sub46.Substring(0, 40);
                                                            }
                                                            string apartname = "";
                                                            if (objTWork.strDetail != null)
                                                            {
                                                                apartname = objTWork.strDetail;
                                                                if (apartname.Trim().Length > 498)
                                                                    apartname = apartname.Substring(0, 496);
                                                            }
                                                            string profssname = "";
                                                            if (objTWork.strTitle != null)
                                                            {
                                                                profssname = objTWork.strTitle;
                                                                if (profssname.Trim().Length > 50)
                                                                    profssname = profssname.Substring(0, 40);
                                                            }
                                                            // Per row: School from strCompany, F1 from strDept,
                                                            // F2 from strTitle, Detail from strDetail, F10 and
                                                            // F11 from the school checks, and GeneralFlag from
                                                            // strIndustry. Begin and end dates are stored as
                                                            // given, without the normalisation applied to work
                                                            // rows.
                                                            sqlWork = sqlWork + " insert into zpresumeedu (ResumeID,YearB,YearE,School,F1,F2,Detail,F10,F11,GeneralFlag) values ("
                                                                + obj.ToString() + "," + "'" + (objTWork.strBegin ?? "").Replace("'", "''") + "'" + ",'" + (objTWork.strEnd ?? "").Replace("'", "''") + "'"
                                                                + ",'" + f123456.Replace("'", "''") + "'"
                                                                + ",'" + sub46.Replace("'", "''") + "'"
                                                                + ",'" + profssname.Replace("'", "''") + "'"
                                                                + ",'" + apartname.Replace("'", "''") + "'"
                                                                + "," + isGood985 + "," + isGood211 + ",'" + specialname.Replace("'", "''")
                                                                + "')";
                                                        }
                                                        // The education batch runs once, and only when at
                                                        // least one row was appended.
                                                        if (sqlWork != "")
                                                            xAldaRen.ExecuteNonQuery(sqlWork);
                                                    }
                                                }
                                                catch (Exception exxx)
                                                {
                                                }
                                                string xiayibu = "";
                                                // A0110 and PX1 are always set from the analyser
                                                // after the same entity stripping. F4 goes in only
                                                // when non-blank and under 50 characters, A0206 only
                                                // when non-blank, and '?' is removed from both.
                                                string zccity = objFlagFoxmailResumeAnanly.PA0110.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                                string px1 = objFlagFoxmailResumeAnanly.PPX1.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");

                                                xiayibu = "update zpresumeinfo set A0110='" + zccity.Replace("'", "''") + "'"
                                                    + ",PX1='" + px1.Replace("'", "''") + "'";
                                                if (f4.Trim() != "" && f4.Trim().Length < 50)
                                                {
                                                    xiayibu = xiayibu + ",F4='" + f4.Replace("'", "''").Replace("?", "") + "'";
                                                }
                                                if (dqVO.Trim() != "")
                                                {
                                                    xiayibu = xiayibu + ",A0206='" + dqVO.Replace("'", "''").Replace("?", "") + "'";
                                                }
                                                // The remaining columns are appended only for
                                                // non-null, non-blank analyser values, so the
                                                // text-based values survive otherwise. These are
                                                // A0101 from Pusernamejob, CVSource from
                                                // GetCVSource, A0103 from PbirthDay, A0112 from
                                                // FormatCity applied to PjuzhuAdd, and A0122 from
                                                // Pemail.
                                                if (objFlagFoxmailResumeAnanly.Pusernamejob != null && objFlagFoxmailResumeAnanly.Pusernamejob.Trim() != "")
                                                {
                                                    xiayibu = xiayibu + ",A0101='" + objFlagFoxmailResumeAnanly.Pusernamejob.Replace("'", "''") + "'";
                                                }
                                                if (getResumeData.Trim() != "")
                                                {
                                                    xiayibu = xiayibu + ",CVSource='" + getResumeData.Replace("'", "''") + "'";
                                                }
                                                if (objFlagFoxmailResumeAnanly.PbirthDay != null && objFlagFoxmailResumeAnanly.PbirthDay.Trim() != "")
                                                {
                                                    xiayibu = xiayibu + ",A0103='" + objFlagFoxmailResumeAnanly.PbirthDay.Replace("'", "''") + "'";
                                                }
                                                if (objFlagFoxmailResumeAnanly.PjuzhuAdd != null && objFlagFoxmailResumeAnanly.PjuzhuAdd.Trim() != "")
                                                {
                                                    xiayibu = xiayibu + ",A0112='" + objGetBaseInfo.FormatCity(objFlagFoxmailResumeAnanly.PjuzhuAdd).Replace("'", "''") + "'";
                                                }
                                                if (objFlagFoxmailResumeAnanly.Pemail != null && objFlagFoxmailResumeAnanly.Pemail.Trim() != "")
                                                {
                                                    xiayibu = xiayibu + ",A0122='" + objFlagFoxmailResumeAnanly.Pemail.Replace("'", "''") + "'";
                                                }

                                                // The statement always holds the A0110 and PX1
                                                // assignments, so it stays valid SQL even when no
                                                // optional column is added.
                                                xiayibu = xiayibu + " where id=" + obj.ToString();
                                                xAldaRen.ExecuteNonQuery(xiayibu);

                                                // A second e-mail check covers resumes whose text
                                                // gave no address but whose analyser did. Another
                                                // active row with that address, other than the new
                                                // ID, causes the new row to be deleted, SameResume
                                                // and SameResumeID to be set, and true to be
                                                // returned.
                                                if (objFlagFoxmailResumeAnanly.Pemail.Trim() != "" && A0122.Trim() == "")
                                                {
                                                    string sqlTemp = "";
                                                    sqlTemp = "select ID from ZPResumeInfo where isnull(active,1)=1 and id<>" + obj.ToString() + " and A0122='" + objFlagFoxmailResumeAnanly.Pemail.Trim().Replace("'", "''") + "'";
                                                    object o = objTDataAccess.ExecuteScalar(sqlTemp);
                                                    if (o != null)
                                                    {
                                                        sqlTemp = "delete from ZPResumeInfo where id=" + obj.ToString();
                                                        xAldaRen.ExecuteNonQuery(sqlTemp);
                                                        SameResume = true;
                                                        SameResumeID = int.Parse(o.ToString());
                                                        return true;
                                                    }
                                                }
                                            }
                                            catch (Exception exx)
                                            {
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                            }
                            #endregion

                        }
                        catch (Exception ex)
                        {
                        }
                    }
                    else
                        flag = false;

                }
                catch
                {
                    // Any exception during date parsing, SQL building or the insert itself ends
                    // here, and the method returns false.
                    flag = false;
                }



                // flag is true only when the insert returned an identity; duplicates returned true
                // earlier.
                return flag;

            }
            catch (Exception error)
            {
                // Exceptions from parsing, the duplicate queries or int.Parse of their result are
                // absorbed here. The caller sees false with SameResume unchanged.
                return false;
            }
        }


        //getTxt：简历内容
        //MessageID：投取标识
        //ResumeName：邮件标题

        public bool Flag20Info(string getTxt, string getUser, string MessageID, string ResumeName, string subject, string Date)
        {
            // Variant for lower-case, mixed English and Chinese labels that also records MessageID
            // and ResumeName (column A0123) and takes the date as a string that must parse. It has
            // no phone duplicate key, no HTML re-parse and no .doc/.pdf analysis. There is no
            // outer try, so exceptions raised before the insert block reach the caller. Labels are
            // matched, and values cut, from the lower-cased text, so the stored name and e-mail
            // are lower case.
            getTxt = getTxt.ToLower();

            bool flag = false;
            GetBaseInfo objGetBaseInfo = new GetBaseInfo();
            ClearHtml objClearhtml = new ClearHtml();
            //姓名
            string A0101 = "";
            string temp = "";
            string q = "";

            // temp2 and its Chinese fallback locate iIndex. The section headings after them are
            // recorded as end markers only once the row is inserted.
            string temp2 = "基本信息";
            string temp21 = "careerobjective";
            string temp211 = "selfassessment";
            string temp22 = "workexperience";
            string temp23 = "项目经验";
            string temp24 = "education";
            string temp25 = "certificates";
            string temp26 = "languageskills";
            string temp261 = "IT技能";
            string temp27 = "training";
            int iIndex = objGetBaseInfo.GetMatchIndex(temp2, getTxt);
            if (iIndex < 0)
            {
                iIndex = objGetBaseInfo.GetMatchIndex("个人信息", getTxt);
            }
            ArrayList al = new ArrayList();
            // Most labels are lower case to match the lower-cased text. The Chinese ones are
            // unaffected by ToLower, but "IT技能" keeps its capitals, so the IT entry added to the
            // list is located with a direct search for "it技能". temp43 and temp22 are both
            // "workexperience", and temp448 and temp450 are both "email".
            string temp3 = "name";
            string temp4 = "sex";
            string temp41 = "gender";
            string temp42 = "residency";
            string temp43 = "workexperience";
            string temp44 = "hukou";
            string temp45 = "currentsalary";
            string temp46 = "地址";
            string temp47 = "zipcode";
            string temp48 = "hometel";
            string temp49 = "mobile";
            string temp410 = "个人主页";
            string temp411 = "worktel";
            string temp412 = "证件类型";
            string temp413 = "证件号";
            string temp414 = "毕业学校";
            string temp415 = "学历";
            string temp416 = "cellphone";
            string temp417 = "工作类型";
            string temp418 = "教育程度";
            string temp419 = "positionobjective";
            string temp420 = "wageobjective";
            string temp421 = "placeobjective";
            string temp422 = "industryobjective";
            string temp423 = "职业专长";
            string temp424 = "电子邮箱";
            string temp425 = "电话";
            string temp426 = "求职意向";
            string temp427 = "到岗所需时间";

            string temp428 = "dateofbirth";
            string temp429 = "address";
            string temp430 = "专业";
            string temp431 = "birthdate";
            string temp432 = "dateofborn";
            string temp433 = "age";
            string temp434 = "workingexperience";
            string temp435 = "学历以及专业";
            string temp436 = "e-mail";
            string temp437 = "placeofborn";
            string temp438 = "政治面貌";
            string temp439 = "民族";
            string temp440 = "毕业院校";
            string temp441 = "自我评价";
            string temp442 = "教育背景";
            string temp443 = "教育经历";
            string temp444 = "项目经验";
            string temp445 = "语言能力";
            string temp446 = "resident";
            string temp447 = "手机";
            string temp448 = "email";
            string temp449 = "IT技能";
            string temp450 = "email";
            string temp451 = "特长技能";
            string temp452 = "籍贯";
            string temp453 = "希望行业";
            string temp454 = "desiredlocation";
            string temp455 = "desiredsalary";
            string temp456 = "desiredposition";
            string temp457 = "期望薪金";
            string temp458 = "英语水平";
            string temp459 = "技术特长";
            string temp460 = "工作经历";
            string temp461 = "国籍";
            string temp462 = "户口所在地";
            string temp463 = "婚姻状况";
            string temp464 = "教育培训";
            string temp465 = "married";
            string temp465a = "身高";
            string temp466 = "户籍";
            string temp467 = "希望职能";
            string temp468 = "联系方式";  
            string temp469 = "所在地区";
            string temp470 = "健康状况";

            int iCurrentCity;

            // Position of "name"; the name slice starts after it and, when it is above 0, the
            // e-mail search starts here too.
            iCurrentCity = objGetBaseInfo.GetMatchIndex(temp3, getTxt);
            al.Add(new FlagItem(iCurrentCity, temp3));


            int iSex;
            iSex = objGetBaseInfo.GetMatchIndex(temp4, getTxt);
            al.Add(new FlagItem(iSex, temp4));

            int iResident;
            iResident = objGetBaseInfo.GetMatchIndex(temp42, getTxt);
            al.Add(new FlagItem(iResident, temp42));


            int a0190;
            a0190 = objGetBaseInfo.GetMatchIndex(temp43, getTxt);
            al.Add(new FlagItem(a0190, temp43));

            int a01089;
            a01089 = objGetBaseInfo.GetMatchIndex(temp44, getTxt);
            al.Add(new FlagItem(a01089, temp44));

            int a0117;
            a0117 = objGetBaseInfo.GetMatchIndex(temp45, getTxt);
            al.Add(new FlagItem(a0117, temp45));

            int a0122;
            a0122 = objGetBaseInfo.GetMatchIndex(temp46, getTxt);
            al.Add(new FlagItem(a0122, temp46));

            int a0124;
            a0124 = objGetBaseInfo.GetMatchIndex(temp47, getTxt);
            al.Add(new FlagItem(a0124, temp47));

            int a0118;
            a0118 = objGetBaseInfo.GetMatchIndex(temp49, getTxt);
            al.Add(new FlagItem(a0118, temp49));

            int a0110;
            a0110 = objGetBaseInfo.GetMatchIndex(temp48, getTxt);
            al.Add(new FlagItem(a0110, temp48));

            int q001_htm;
            q001_htm = objGetBaseInfo.GetMatchIndex(temp410, getTxt);
            al.Add(new FlagItem(q001_htm, temp410));

            int qq124;
            qq124 = objGetBaseInfo.GetMatchIndex(temp411, getTxt);
            al.Add(new FlagItem(qq124, temp411));

            int gender;
            gender = objGetBaseInfo.GetMatchIndex(temp41, getTxt);
            al.Add(new FlagItem(gender, temp41));

            int a112;
            a112 = objGetBaseInfo.GetMatchIndex(temp412, getTxt);
            al.Add(new FlagItem(a112, temp412));

            int a115;
            a115 = objGetBaseInfo.GetMatchIndex(temp413, getTxt);
            al.Add(new FlagItem(a115, temp413));

            int a117;
            a117 = objGetBaseInfo.GetMatchIndex(temp414, getTxt);
            al.Add(new FlagItem(a117, temp414));

            int a114;
            a114 = objGetBaseInfo.GetMatchIndex(temp415, getTxt);
            al.Add(new FlagItem(a114, temp415));

            int q002;
            q002 = objGetBaseInfo.GetMatchIndex(temp416, getTxt);
            al.Add(new FlagItem(q002, temp416));


            int birthday;
            // The position of "age" only decides whether the age-regex branch of the birth chain
            // runs.
            birthday = objGetBaseInfo.GetMatchIndex(temp433, getTxt);
            al.Add(new FlagItem(birthday, temp433));


            int governmentFacilities;
            governmentFacilities = objGetBaseInfo.GetMatchIndex(temp417, getTxt);
            al.Add(new FlagItem(governmentFacilities, temp417));

            int equipment;
            equipment = objGetBaseInfo.GetMatchIndex(temp418, getTxt);
            al.Add(new FlagItem(equipment, temp418));

            int iworkview;
            iworkview = objGetBaseInfo.GetMatchIndex(temp419, getTxt);
            al.Add(new FlagItem(iworkview, temp419));

            int ireasonworkview;
            ireasonworkview = objGetBaseInfo.GetMatchIndex(temp420, getTxt);
            al.Add(new FlagItem(ireasonworkview, temp420));

            int ipResume;
            ipResume = objGetBaseInfo.GetMatchIndex(temp421, getTxt);
            al.Add(new FlagItem(ipResume, temp421));

            int ipResumekilled;
            ipResumekilled = objGetBaseInfo.GetMatchIndex(temp422, getTxt);
            al.Add(new FlagItem(ipResumekilled, temp422));


            int ipResume7;
            ipResume7 = objGetBaseInfo.GetMatchIndex(temp423, getTxt);
            al.Add(new FlagItem(ipResume7, temp423));

            int ps0106;
            ps0106 = objGetBaseInfo.GetMatchIndex(temp424, getTxt);
            al.Add(new FlagItem(ps0106, temp424));

            int ps011;
            ps011 = objGetBaseInfo.GetMatchIndex(temp425, getTxt);
            al.Add(new FlagItem(ps011, temp425));

            int ps0101;
            ps0101 = objGetBaseInfo.GetMatchIndex(temp426, getTxt);
            al.Add(new FlagItem(ps0101, temp426));

            int iIndex234;
            iIndex234 = objGetBaseInfo.GetMatchIndex(temp427, getTxt);

            al.Add(new FlagItem(iIndex234, temp427));


            int dateofbirth;
            dateofbirth = objGetBaseInfo.GetMatchIndex(temp428, getTxt);
            al.Add(new FlagItem(dateofbirth, temp428));

            int birthdate;
            birthdate = objGetBaseInfo.GetMatchIndex(temp431, getTxt);
            al.Add(new FlagItem(birthdate, temp431));

            int linkutil;
            linkutil = objGetBaseInfo.GetMatchIndex(temp429, getTxt);
            al.Add(new FlagItem(linkutil, temp429));

            int ssfp;
            ssfp = objGetBaseInfo.GetMatchIndex(temp430, getTxt);
            al.Add(new FlagItem(ssfp, temp430));

            int dateofborn;
            dateofborn = objGetBaseInfo.GetMatchIndex(temp432, getTxt);
            al.Add(new FlagItem(dateofborn, temp432));



            int a0184;
            a0184 = objGetBaseInfo.GetMatchIndex(temp435, getTxt);
            al.Add(new FlagItem(a0184, temp435));

            int iworkview22;
            iworkview22 = objGetBaseInfo.GetMatchIndex(temp436, getTxt);
            al.Add(new FlagItem(iworkview22, temp436));

            int zdxwc;
            zdxwc = objGetBaseInfo.GetMatchIndex(temp437, getTxt);
            al.Add(new FlagItem(zdxwc, temp437));

            int qAPolicy;
            qAPolicy = objGetBaseInfo.GetMatchIndex(temp438, getTxt);
            al.Add(new FlagItem(qAPolicy, temp438));

            int qAPolicy2;
            qAPolicy2 = objGetBaseInfo.GetMatchIndex(temp439, getTxt);
            al.Add(new FlagItem(qAPolicy2, temp439));

            int qzdyjzy;
            qzdyjzy = objGetBaseInfo.GetMatchIndex(temp440, getTxt);
            al.Add(new FlagItem(qzdyjzy, temp440));

            int qzgsyjzgs;
            qzgsyjzgs = objGetBaseInfo.GetMatchIndex(temp441, getTxt);
            al.Add(new FlagItem(qzgsyjzgs, temp441));

            int qzgsysyjzxxysyjqy;
            qzgsysyjzxxysyjqy = objGetBaseInfo.GetMatchIndex(temp442, getTxt);
            al.Add(new FlagItem(qzgsysyjzxxysyjqy, temp442));

            int gzzssgz;
            gzzssgz = objGetBaseInfo.GetMatchIndex(temp443, getTxt);
            al.Add(new FlagItem(gzzssgz, temp443));
            int a118;
            a118 = objGetBaseInfo.GetMatchIndex(temp444, getTxt);
            al.Add(new FlagItem(a118, temp444));

            int a120;
            a120 = objGetBaseInfo.GetMatchIndex(temp445, getTxt);
            al.Add(new FlagItem(a120, temp445));

            int iIndex26;
            iIndex26 = objGetBaseInfo.GetMatchIndex(temp446, getTxt);
            al.Add(new FlagItem(iIndex26, temp446));

            int a122;
            a122 = objGetBaseInfo.GetMatchIndex(temp447, getTxt);
            al.Add(new FlagItem(a122, temp447));

            int a123;
            // Plain IndexOf on text that is already lower case; the extra ToLower returns the same
            // content, so the position matches getTxt.
            a123 = getTxt.ToLower().IndexOf(temp448);
            al.Add(new FlagItem(a123, temp448));

            int wodeyuyan;
            wodeyuyan = getTxt.ToLower().IndexOf("it技能");
            al.Add(new FlagItem(wodeyuyan, temp449));

            int wodesit;
            wodesit = objGetBaseInfo.GetMatchIndex(temp450, getTxt);
            al.Add(new FlagItem(wodesit, temp450));

            int sex;
            sex = objGetBaseInfo.GetMatchIndex(temp451, getTxt);
            al.Add(new FlagItem(sex, temp451));

            int ipClass;
            ipClass = objGetBaseInfo.GetMatchIndex(temp452, getTxt);
            al.Add(new FlagItem(ipClass, temp452));

            int a00111;
            a00111 = objGetBaseInfo.GetMatchIndex(temp453, getTxt);
            al.Add(new FlagItem(a00111, temp453));

            int ipResumekilled2;
            ipResumekilled2 = objGetBaseInfo.GetMatchIndex(temp454, getTxt);
            al.Add(new FlagItem(ipResumekilled2, temp454));

            int ipResume2722;
            ipResume2722 = objGetBaseInfo.GetMatchIndex(temp455, getTxt);
            al.Add(new FlagItem(ipResume2722, temp455));

            int ipResume828;
            ipResume828 = objGetBaseInfo.GetMatchIndex(temp456, getTxt);
            al.Add(new FlagItem(ipResume828, temp456));

            int ipResume28;
            ipResume28 = objGetBaseInfo.GetMatchIndex(temp457, getTxt);
            al.Add(new FlagItem(ipResume28, temp457));
            int ipResume8288;
            ipResume8288 = objGetBaseInfo.GetMatchIndex(temp458, getTxt);
            al.Add(new FlagItem(ipResume8288, temp458));

            int ipResume82887;
            ipResume82887 = objGetBaseInfo.GetMatchIndex(temp459, getTxt);
            al.Add(new FlagItem(ipResume82887, temp459));

            int ipResume828877;
            ipResume828877 = objGetBaseInfo.GetMatchIndex(temp460, getTxt);
            al.Add(new FlagItem(ipResume828877, temp460));
            int ipResume8288772;
            ipResume8288772 = objGetBaseInfo.GetMatchIndex(temp461, getTxt);
            al.Add(new FlagItem(ipResume8288772, temp461));
            int ipResume82887722;
            ipResume82887722 = objGetBaseInfo.GetMatchIndex(temp462, getTxt);
            al.Add(new FlagItem(ipResume82887722, temp462));

            int ipResume828877229;
            ipResume828877229 = objGetBaseInfo.GetMatchIndex(temp463, getTxt);
            al.Add(new FlagItem(ipResume828877229, temp463));
            int ipResume8288772299;
            ipResume8288772299 = objGetBaseInfo.GetMatchIndex(temp464, getTxt);
            al.Add(new FlagItem(ipResume8288772299, temp464));

            int ipResume82887722966;
            ipResume82887722966 = objGetBaseInfo.GetMatchIndex(temp465, getTxt);
            al.Add(new FlagItem(ipResume82887722966, temp465));

            int ipResume82887722966v;
            ipResume82887722966v = objGetBaseInfo.GetMatchIndex(temp465a, getTxt);
            al.Add(new FlagItem(ipResume82887722966v, temp465a));

            int ipResume828877229669;
            ipResume828877229669 = objGetBaseInfo.GetMatchIndex(temp466, getTxt);
            al.Add(new FlagItem(ipResume828877229669, temp466));

            int ipResume828877229668;
            ipResume828877229668 = objGetBaseInfo.GetMatchIndex(temp467, getTxt);
            al.Add(new FlagItem(ipResume828877229668, temp467));

            int ipResume82887722966881;
            ipResume82887722966881 = objGetBaseInfo.GetMatchIndex(temp468, getTxt);
            al.Add(new FlagItem(ipResume82887722966881, temp468));

            int profexp;
            profexp = objGetBaseInfo.GetMatchIndex(temp469, getTxt);
            al.Add(new FlagItem(profexp, temp469));

            int ipResume828877229668811;
            ipResume828877229668811 = objGetBaseInfo.GetMatchIndex(temp470, getTxt);
            al.Add(new FlagItem(ipResume828877229668811, temp470));

           
            int iIndex96;
            // The workingexperience marker is searched after the Chinese heading held in ps0101
            // when that heading lies past 0; otherwise its last occurrence is used.
            if (ps0101 > 0)
            {
                iIndex96 = getTxt.IndexOf(temp434, ps0101);
                al.Add(new FlagItem(iIndex96, temp434));
            }
            else
            {
                iIndex96 = getTxt.LastIndexOf(temp434);
                al.Add(new FlagItem(iIndex96, temp434));
            }




            // In lower-cased text, "male" is a substring of "female". Testing "female" first keeps
            // a text containing "female" from being classed by the "male" test, which a substring
            // search would also satisfy. The stored value is the lower-case word.
            string TempA0107 = "male";
            string TempA01072 = "female";
            int iA0107 = objGetBaseInfo.GetMatchIndex(TempA0107, getTxt);

            int iA01072 = objGetBaseInfo.GetMatchIndex(TempA01072, getTxt);
            string A0107Data = "";
            if (iA01072 > 0)
            {
                A0107Data = TempA01072;
                iSex = iA01072 - temp4.Length;
            }
            else if (iA0107 > 0)
            {
                A0107Data = TempA0107;
                iSex = iA0107 - temp4.Length;
            }

            // Same slicing as the name in the other overload, but on the lower-cased text, so
            // "name:abc" followed by the next label yields "abc", capped at 20 characters. This
            // overload has no subject fallback for an empty name.
            if (iCurrentCity >= 0)
            {
                int iMin;
                iMin = 1000000;
                foreach (FlagItem objFlagItem in al)
                {
                    if (objFlagItem.Index > iCurrentCity && objFlagItem.Index < iMin)
                    {
                        iMin = objFlagItem.Index;
                    }
                }
                if (getTxt.Length > iMin - iCurrentCity - temp3.Length)
                    A0101 = getTxt.Substring(iCurrentCity + temp3.Length, iMin - iCurrentCity - temp3.Length).Replace("：", "").Replace(":", "");
                else
                    A0101 = getTxt.Substring(iCurrentCity + temp3.Length, Math.Min(20, getTxt.Length - iCurrentCity - temp3.Length)).Replace("：", "").Replace(":", "");
                if (A0101.Length > 20)
                    A0101 = A0101.Substring(0, 20);
            }

            A0101 = A0101.Replace("'", "");


            //出生日期
            string A0197 = "";
            string A0112 = "";
            string A0111 = "";
            // Birth sources here are dateofbirth, birthdate, dateofborn, the age branch, then
            // getBirthForOther. The label branches slice the same way and, with no later label and
            // a short text, leave the value empty.
            if (dateofbirth > 0)
            {
                int iMin;
                iMin = 1000000;
                foreach (FlagItem objFlagItem in al)
                {
                    if (objFlagItem.Index > dateofbirth && objFlagItem.Index < iMin)
                    {
                        iMin = objFlagItem.Index;
                    }
                }
                if (getTxt.Length > iMin - dateofbirth - temp428.Length)
                    A0111 = getTxt.Substring(dateofbirth + temp428.Length, iMin - dateofbirth - temp428.Length).Replace("：", "").Replace(":", "");
            }
            else
                if (birthdate > 0)
                {
                    int iMin;
                    iMin = 1000000;
                    foreach (FlagItem objFlagItem in al)
                    {
                        if (objFlagItem.Index > birthdate && objFlagItem.Index < iMin)
                        {
                            iMin = objFlagItem.Index;
                        }
                    }
                    if (getTxt.Length > iMin - birthdate - temp431.Length)
                        A0111 = getTxt.Substring(birthdate + temp431.Length, iMin - birthdate - temp431.Length).Replace("：", "").Replace(":", "");
                }
                else
                    if (dateofborn > 0)
                    {
                        int iMin;
                        iMin = 1000000;
                        foreach (FlagItem objFlagItem in al)
                        {
                            if (objFlagItem.Index > dateofborn && objFlagItem.Index < iMin)
                            {
                                iMin = objFlagItem.Index;
                            }
                        }
                        if (getTxt.Length > iMin - dateofborn - temp432.Length)
                            A0111 = getTxt.Substring(dateofborn + temp432.Length, iMin - dateofborn - temp432.Length).Replace("：", "").Replace(":", "");
                    }
                    else
                        if (birthday > 0)
                        {
                            Regex reg123;
                            Match m123;
                            // Creates a regular expression for the validation string.
                            reg123 = new Regex(@"年龄[：:]{0,1}[0-9]{2}");
                            m123 = reg123.Match(getTxt);
                            A0111 = m123.Groups[0].Value;
                            if (A0111.Trim() != "")
                            {
                                A0111 = A0111.Substring(A0111.Length - 2, 2);
                            }
                        }
                        else
                        {
                            A0111 = objGetBaseInfo.getBirthForOther(getTxt);
                        }
            if (A0111.Length > 12)
                A0111 = A0111.Substring(0, 12);

            //E-mail
            string A0122 = "";
            // E-mail parsing mirrors the first overload on lower-cased text. The search starts at
            // the name label when it lies past 0, the label prefix is stripped, and the address
            // ends at the first of .com.cn, .com, .cn or .net after '@'. The value is cleared
            // without an '@' past 0 or when longer than 80 characters.
            if (iCurrentCity > 0)
            {
                A0122 = objGetBaseInfo.getEmail(getTxt.Substring(iCurrentCity, getTxt.Length - iCurrentCity));
            }
            else
                A0122 = objGetBaseInfo.getEmail(getTxt);
            //根据数据格式记录Email
            if (A0122 != "")
            {
                A0122 = A0122.ToLower();
                //去除前面的Email
                if (A0122.IndexOf("email") >= 0)
                {
                    int iA0122;
                    iA0122 = A0122.IndexOf("email");
                    A0122 = A0122.Substring(iA0122 + 5, A0122.Length - iA0122 - 5);

                }
                else
                    if (A0122.IndexOf("e-mail") >= 0)
                    {
                        int iA0122;
                        iA0122 = A0122.IndexOf("e-mail");

                        A0122 = A0122.Substring(iA0122 + 6, A0122.Length - iA0122 - 6);
                    }
                int iIndex2;
                iIndex2 = A0122.IndexOf("@");
                if (iIndex2 > 0)
                {
                    int iIndex3;
                    iIndex3 = A0122.IndexOf(".com.cn", iIndex2);
                    if (iIndex3 > 0)
                        A0122 = A0122.Substring(0, iIndex3 + 7);
                    else
                    {
                        iIndex3 = A0122.IndexOf(".com", iIndex2);
                        if (iIndex3 > 0)
                            A0122 = A0122.Substring(0, iIndex3 + 4);
                        else
                        {
                            iIndex3 = A0122.IndexOf(".cn", iIndex2);
                            if (iIndex3 > 0)
                                A0122 = A0122.Substring(0, iIndex3 + 3);
                            else
                            {
                                iIndex3 = A0122.IndexOf(".net", iIndex2);
                                if (iIndex3 > 0)
                                    A0122 = A0122.Substring(0, iIndex3 + 4);
                            }
                        }
                    }
                }
                else
                    A0122 = "";
                if (A0122.Length > 80)
                    A0122 = "";
            }

            A0111 = A0111.Replace("'", "");

            //手机：
            string A0118 = "";
            string A0987 = "";

            string curdate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            // The phone value is found the same way but serves only the stored content and column
            // A0118; it is not a duplicate key here.
            if (a0118 > 0)
            {
                A0118 = Getphone51job(getTxt.Substring(a0118, getTxt.Length - a0118));
            }
            else
            {
                A0118 = Getphone51job(getTxt);
            }
            // Keys are the e-mail; else name, gender and birth when all three are present; else
            // the subject together with whichever of the three are non-empty. With an empty
            // subject and no other values, the last query matches any active row whose subject is
            // empty.
            LsDataAccess.TDataAccess objTDataAccess = new LsDataAccess.TDataAccess();
            if (A0122.Trim() != "")
            {
                string sqlTemp = "";
                sqlTemp = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + A0122.Replace("'", "''") + "'";
                object o = objTDataAccess.ExecuteScalar(sqlTemp);
                if (o != null)
                {
                    SameResume = true;
                    SameResumeID = int.Parse(o.ToString());
                    return true;
                }
            }
            else
                if (A0101.Trim() != "" && A0107Data.Trim() != "" && A0111.Trim() != "")
                {
                    string sqlTemp = "";
                    sqlTemp = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='" + A0101 + "' and A0102='" + A0107Data + "' and A0103='" + A0111 + "'";
                    object o = objTDataAccess.ExecuteScalar(sqlTemp);
                    if (o != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(o.ToString());
                        return true;
                    }
                }
                else
                {
                    LsDataAccess.TDataAccess objTDataAccess2 = new LsDataAccess.TDataAccess();
                    string sqlTemp = "";
                    sqlTemp = "select ID from ZPResumeInfo where isnull(active,1)=1 and subject='" + (subject ?? "").Replace("'", "''") + "' ";
                    if (A0101 != "")
                        sqlTemp = sqlTemp + " and A0101='" + A0101 + "'";
                    if (A0107Data != "")
                        sqlTemp = sqlTemp + " and A0102='" + A0107Data + "'";
                    if (A0111 != "")
                        sqlTemp = sqlTemp + " and A0103='" + A0111 + "'";
                    object o = objTDataAccess2.ExecuteScalar(sqlTemp);
                    if (o != null)
                    {
                        // On a subject match, SameResumeID is set from the found row and true
                        // returns before any insert.
                        SameResumeID = int.Parse(o.ToString());
                        SameResume = true;
                        return true;
                    }
                }

            string Strxingzhi = "";
            string temp666 = "";
            temp666 = GetnianxianJob(getTxt);
            string A0111i = "";
            string A0107i = "";
            string A0193 = "";
            A0193 = objGetBaseInfo.getXueLiWgx2ForEnglish(getTxt);
            string A0177 = "";


            // The same fourteen values in the same order as in the other overload, tied to columns
            // A0101 to A0124.
            q = "'" + A0101 + "','" + A0107Data.Replace("'", "''") + "','" + A0111 + "','" + A0112 + "','" + A0111i + "'";
            q += ",'" + A0107i + "','" + A0122.Replace("'", "''") + "','" + A0987 + "','" + curdate + "','" + A0118.Replace("'", "''") + "'";
            q += ",'" + temp666.Replace("'", "''") + "','" + A0177 + "','" + A0197 + "','" + (A0193 ?? "").Replace("'", "''") + "'";
            int gettemp20;
            gettemp20 = objGetBaseInfo.GetMatchIndex(temp21, getTxt);
            temp = "Full job";
            string temp1 = "兼职";
            string temp2qu = "全/兼职";
            string gettianshu = "";
            string[] al1 = new string[3] { temp, temp2qu, temp1 };
            for (int ib = 0; ib < al1.Length; ib++)
            {
                if (objGetBaseInfo.GetMatchIndex(al1[ib].ToString(), getTxt) > 0)
                {
                    gettianshu = al1[ib].ToString();
                    break;
                }
            }


            string getMoneyLowed = "";
            string a0131 = "";
            string a0205 = "";
            string a0131c = "";
            // The objective slice is taken only when desiredposition is absent, positionobjective
            // lies past 0 and a later label ends the slice. It goes to column A0204.
            if (ipResume828 < 0 && iworkview > 0)
            {
                int iMin = 1000000;
                foreach (FlagItem objFlagItem in al)
                {
                    if (objFlagItem.Index > iworkview && objFlagItem.Index < iMin)
                    {
                        iMin = objFlagItem.Index;
                    }
                }
                if (iMin != 1000000)
                    a0131c = getTxt.Substring(iworkview + temp419.Length, iMin - iworkview - temp419.Length).Replace("：", "").Replace(":", "");
            }

            LsDataAccess.TDataAccess xAldaRen = new LsDataAccess.TDataAccess();
            try
            {
                string gettemp1;
                gettemp1 = "";
                gettemp1 = getUser;
                string strA01 = "";
                strA01 = "";
                strA01 = strA01 + "'" + gettianshu + "','" + a0131 + "'";
                strA01 = strA01 + ",'" + getMoneyLowed + "','" + a0131c.Replace("'", "''") + "','" + a0205 + "'";
                strA01 = strA01 + "," + q + ",'" + (gettemp1 ?? "").Replace("'", "''") + "'";



                // Twenty-five columns: the other overload's twenty-three with MessageID and A0123
                // inserted after CreUser. The values after strA01 are MessageID, ResumeName,
                // subject, the parsed Date and Strxingzhi, in that order.
                string strfield = @"A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103
,A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,MessageID,A0123,subject,RDate,A0105 ";

                // Convert.ToDateTime(Date) runs while the SQL text is built, so an unparsable Date
                // throws into the catch below and returns false with nothing inserted.
                string strSQL = "insert into ZPResumeInfo(" + strfield + ")values(" + strA01 + ",'" + (MessageID ?? "").Replace("'", "''") + "','" + (ResumeName ?? "").Replace("'", "''") + "','" + (subject ?? "").Replace("'", "''") + "','" + Convert.ToDateTime(Date).ToString("yyyy-MM-dd HH:mm:ss") + "','" + Strxingzhi + "')";

                strSQL += "; select @@IDentity";
                Object obj = xAldaRen.ExecuteScalar(strSQL);

                if (obj != null)
                {
                    // Once the identity is back, the result is true; the following try has an
                    // empty catch, so failures in the attachments leave the row and the true
                    // result in place.
                    flag = true;
                    try
                    {
                        string strSQL212 = "";
                        int iIndex212;
                        iIndex212 = objGetBaseInfo.GetMatchIndex(temp21, getTxt);
                        al.Add(new FlagItem(iIndex212, temp21));


                        int iIndex2122;
                        iIndex2122 = objGetBaseInfo.GetMatchIndex(temp211, getTxt);
                        al.Add(new FlagItem(iIndex2122, temp211));

                        int iIndex232 = -1;
                        int iIndex242 = -1;
                        int iIndex252 = -1;
                        int iIndex262 = -1;
                        int iIndex272 = -1;
                        string getAdfield1 = "";
                        getAdfield1 = getTxt;

                        iIndex252 = objGetBaseInfo.GetMatchIndex(temp23, getAdfield1);
                        al.Add(new FlagItem(iIndex252, temp23));

                        // If "education" is not found, the Chinese heading is tried and temp24 is
                        // changed to it, so the recorded entry carries the label actually
                        // searched.
                        iIndex242 = objGetBaseInfo.GetMatchIndex(temp24, getAdfield1);
                        if (iIndex242 < 0)
                        {
                            temp24 = "教育背景";
                            iIndex242 = objGetBaseInfo.GetMatchIndex(temp24, getAdfield1);
                            al.Add(new FlagItem(iIndex242, temp24));
                        }
                        else
                        {
                            al.Add(new FlagItem(iIndex242, temp24));
                        }
                        iIndex272 = objGetBaseInfo.GetMatchIndex(temp25, getAdfield1);
                        al.Add(new FlagItem(iIndex272, temp25));

                        // languageskills is searched from the education heading onward when that
                        // heading lies past 0; otherwise it is looked up over the whole text.
                        if (iIndex242 > 0)
                        {
                            iIndex262 = getAdfield1.IndexOf(temp26, iIndex242);
                            al.Add(new FlagItem(iIndex262, temp26));
                        }
                        else
                            if (iIndex232 > 0)
                            {
                                iIndex262 = getAdfield1.IndexOf(temp26, iIndex232);
                                al.Add(new FlagItem(iIndex262, temp26));
                            }
                            else
                            {
                                iIndex262 = objGetBaseInfo.GetMatchIndex(temp26, getAdfield1);
                                al.Add(new FlagItem(iIndex262, temp26));
                            }

                        // iIndex272 is reused for three labels. Each value is added to the list
                        // before being overwritten, so all three stay end markers.
                        iIndex272 = objGetBaseInfo.GetMatchIndex(temp261, getAdfield1);
                        al.Add(new FlagItem(iIndex272, temp261));

                        iIndex272 = objGetBaseInfo.GetMatchIndex(temp27, getAdfield1);
                        al.Add(new FlagItem(iIndex272, temp27));


                        // workexperience is searched after careerobjective when that label lies
                        // past 0, otherwise anywhere. This position is the fallback start of the
                        // work slice.
                        if (iIndex212 > 0)
                        {
                            iIndex232 = getAdfield1.IndexOf(temp22, iIndex212);
                            al.Add(new FlagItem(iIndex232, temp22));
                        }
                        else
                        {
                            iIndex232 = objGetBaseInfo.GetMatchIndex(temp22, getAdfield1);
                            al.Add(new FlagItem(iIndex232, temp22));
                        }

                        string getOtherjNext13 = "";

                        string getOtherjPriorAll = "";
                        // The GetF2 value is shortened exactly as in the other overload: more than
                        // 20 characters keeps the first 8.
                        getOtherjPriorAll = objGetBaseInfo.GetF2(getTxt);
                        if (getOtherjPriorAll.Length > 20)
                            getOtherjPriorAll = getOtherjPriorAll.Substring(0, 8);
                        // The work slice starts at the Chinese work heading (temp460) when it lies
                        // past 0, otherwise at the English workexperience position. In both cases
                        // the "residency" entry is skipped as an end marker. With no later marker,
                        // the rest of the text is taken, capped at 800 characters.
                        if (ipResume828877 > 0)
                        {
                            int iMin;
                            iMin = 1000000;
                            foreach (FlagItem objFlagItem in al)
                            {
                                if (objFlagItem.Index > ipResume828877 && objFlagItem.Index < iMin && objFlagItem.Value != temp42)
                                {
                                    iMin = objFlagItem.Index;
                                }
                            }
                            if (iMin != 1000000 && iMin - ipResume828877 - temp460.Length < getAdfield1.Length)
                                getOtherjNext13 = getAdfield1.Substring(ipResume828877 + temp460.Length, iMin - ipResume828877 - temp460.Length).Replace("'", "''");
                            else
                                if (iMin == 1000000)
                                {
                                    getOtherjNext13 = getAdfield1.Substring(ipResume828877 + temp460.Length, getAdfield1.Length - ipResume828877 - temp460.Length).Replace("'", "''");
                                    if (getOtherjNext13.Length > 800)
                                        getOtherjNext13 = getOtherjNext13.Substring(0, 800);
                                }
                        }
                        else
                            if (iIndex232 > 0)
                            {
                                int iMin;
                                iMin = 1000000;
                                foreach (FlagItem objFlagItem in al)
                                {
                                    if (objFlagItem.Index > iIndex232 && objFlagItem.Index < iMin && objFlagItem.Value != temp42)
                                    {
                                        iMin = objFlagItem.Index;
                                    }
                                }
                                if (iMin != 1000000 && iMin - iIndex232 - temp22.Length < getAdfield1.Length)
                                    getOtherjNext13 = getAdfield1.Substring(iIndex232 + temp22.Length, iMin - iIndex232 - temp22.Length).Replace("'", "''");
                                else
                                    if (iMin == 1000000)
                                    {
                                        getOtherjNext13 = getAdfield1.Substring(iIndex232 + temp22.Length, getAdfield1.Length - iIndex232 - temp22.Length).Replace("'", "''");
                                        if (getOtherjNext13.Length > 800)
                                            getOtherjNext13 = getOtherjNext13.Substring(0, 800);
                                    }
                            }

                        //工作简历结束节点
                        strSQL212 = "update ZPResumeInfo set A0125='" + obj.ToString() + "'"
                            + ",F1=@strF2,F2='" + getOtherjPriorAll.Replace("'", "''") + "'"
                            + " where ID=" + obj.ToString();

                        // Same update as in the other overload: A0125 is set to the row's own ID,
                        // F1 to the work slice as a Text parameter, and F2 to the GetF2 value. It
                        // runs through objTDataAccess instead of xAldaRen.
                        System.Data.SqlClient.SqlCommand f = new System.Data.SqlClient.SqlCommand(strSQL212);

                        System.Data.SqlClient.SqlParameter strF2 = f.Parameters.Add("@strF2", System.Data.SqlDbType.Text); //创建input参数
                        strF2.Value = getOtherjNext13.Replace("'", "’"); //输入取值

                        objTDataAccess.ExecuteNonQuery(f);
                        // The stored content here is the lower-cased input text itself, with its
                        // quotes doubled inline. It is followed by name, e-mail and phone, each
                        // ended by "$$$", with quotes in those three turned into ’.
                        strSQL212 = "insert into ZPResumeInfo_3 (ResumeID,Content) values (" + obj.ToString() + ",'" + getTxt.Replace("'", "''") + "$$$" + A0101.Replace("'", "’") + "$$$"
                                            + A0122.Replace("'", "’") + "$$$"
                                            + A0118.Replace("'", "’") + "$$$')";
                        xAldaRen.ExecuteNonQuery(strSQL212);

                    }
                    catch (Exception ex)
                    {
                    }
                }
                else
                    flag = false;
            }
            catch
            {
                // Reached when building the insert, parsing Date or running the insert throws; the
                // row is then not stored.
                flag = false;
            }


            // True only when the insert returned an identity; duplicates returned true earlier
            // with SameResume set.
            return flag;
        }

    }
}
