/*
 * Splits free-form education history text into entries and returns each one as a TWorkNew in an
 * ArrayList. The text is first normalized so that tabs, runs of spaces, line breaks and several
 * punctuation marks all become a '^' marker, and it is then split on that marker into fragments.
 * Fragments accepted by the riqics date helpers are collected as entry boundaries, at most twelve
 * of them. For each boundary, the fragments up to the next boundary are searched for a school from
 * KeyWordCY and a title from the caller's zhiwei list, and they are joined into strDetail with
 * begin and end dates built from the helper results.
 */
using System;
using BelteRix;
using System.Text.RegularExpressions;
using System.Collections;


    public class toEduTableEngcs
    {
        /// <summary>
        /// Public mutable holder of one string and two ints; the constructor only assigns them.
        /// </summary>
        public class Point
        {
            public string shuzu0; public int shuzu1; public int shuzu2;
            
            public Point(string shuzu0, int shuzu1, int shuzu2)
            { this.shuzu0 = shuzu0; this.shuzu1 = shuzu1; this.shuzu2 = shuzu2; }
        }

        public static ArrayList EducationEXByArrayList(string experiences, Regex dataReg, string[] Exfenge1, string[] zhiwei)
        {
            // KeyWordCY marks a fragment as a school or company name. KeyWordGSBH excludes a
            // fragment from being the company and KeyWordGW excludes it from being the title.
            // fenge1 and KeyWordDetailWG exclude a fragment from being a date.
            string[] fenge1 = {" from ", " was ", " were "," with ", " in "}; string[] KeyWordCY = { "UNIVERSITY", "University", "College", "Technikon", "Online course", "大学", "学院", "学校", "学院", "University", "UNVERSITY", "college", "COLLEGE", "Institute", "School", "SCHOOL", "Group", "Université", "Diego", "MoE", "university", "Academy", "Oxford", "Oxford", "Board","Royal Society of Chemistry" }; string[] KeyWordGSBH = { "负责", "", "Type of" }; string[] KeyWordGW = { "NQA", "工作" };
            string[] KeyWordDetailWG = { "元", "薪" }; Point comP = new Point("", 0, 0); Point titleP = new Point("", 0, 0);
            // Tabs next to '-' or before a year are removed first, and ", 20" or ", 19" becomes a
            // space, so a date stays in one fragment once commas and tabs turn into '^' below.
            ArrayList tworknew2List = new ArrayList(); experiences = experiences.Replace("-\t", "-"); experiences = experiences.Replace("\t-", "-"); experiences = experiences.Replace("\t2", "2"); experiences = experiences.Replace("\t1997", "1997"); experiences = experiences.Replace(", 20", " 20"); experiences = experiences.Replace(", 19", " 19");
            experiences = experiences.Replace("  to  ", "to"); experiences = experiences.Replace("from \t", " from ");
            // From here on, double spaces, tabs, '|' and ',' become '^' split markers; a comma
            // keeps its character and gains a marker after it.
            experiences = experiences.Replace("  ", "^"); experiences = experiences.Replace("|", "|^"); experiences = experiences.Replace(",", ",^");  experiences = experiences.Replace("\t\t\t", "\t"); experiences = experiences.Replace("\t\t", "\t"); experiences = experiences.Replace("\t\t", "\t"); experiences = experiences.Replace("\t", "^"); experiences = experiences.Replace("\a", "\a^"); experiences = experiences.Replace(" \r\n", "\r\n"); experiences = experiences.Replace("\u00A0\r\n", "\r\n");
            // Every line break gains a following marker here; the breaks themselves become markers
            // just before the split.
            experiences = experiences.Replace("\r\n\r\n", "\r\n^"); experiences = experiences.Replace("\r\n", "\r\n^");
            experiences = experiences.Replace("\r\n1", "\r\n1^"); experiences = experiences.Replace("\r\n2", "\r\n2^");
            experiences = experiences.Replace("\r\n3", "\r\n3^"); experiences = experiences.Replace("\r\n4", "\r\n4^"); experiences = experiences.Replace("\r\n5", "\r\n5^"); experiences = experiences.Replace("\r\n6", "\r\n6^"); experiences = experiences.Replace("\r\n7", "\r\n7^");
            // The full-width colon becomes an ASCII colon plus a marker, and a space after a
            // marker is dropped so that fragments do not start with it.
            experiences = experiences.Replace("\u00A0 ", "^"); experiences = experiences.Replace("  ", "^"); experiences = experiences.Replace("|", "^"); experiences = experiences.Replace(":", ":^"); experiences = experiences.Replace("：", ":^"); experiences = experiences.Replace(";", ";^"); experiences = experiences.Replace("；", "；^"); experiences = experiences.Replace("^ ", "^");
            // Runs of markers are collapsed so the split yields fewer empty fragments, and "^Co
            // LTD" is rejoined with a space so a company suffix stays with its name.
            experiences = experiences.Replace("^^^", "^"); experiences = experiences.Replace("^^^", "^"); experiences = experiences.Replace("^^", "^"); experiences = experiences.Replace("^^", "^"); experiences = experiences.Replace("^^", "^"); experiences = experiences.Replace("--", "-");  experiences = experiences.Replace("2\r\n0", "20"); experiences = experiences.Replace("1\r\n9", "19"); experiences = experiences.Replace("^\r\n", "\r\n"); experiences = experiences.Replace("^Co LTD", " Co LTD");
            int strShanchu1Xns1 = 0; experiences = experiences.Trim();
            // Empty or whitespace-only input returns null, not an empty list.
            if (experiences == "") { return null; }
            string firstWord = experiences[0].ToString();
            int strShanchu1Xns1sum = 0;
            // Leading ':' and '：' characters are stripped one at a time, with a cap of 500 passes.
            while (firstWord == "\r\n" || firstWord == ":" || firstWord == "：")
            {
                strShanchu1Xns1sum++;
                if (strShanchu1Xns1sum > 500)
                { break; }
                if (experiences.Length < strShanchu1Xns1)
                { break; }
                experiences = experiences.Substring(1, experiences.Length - 1);
                experiences = experiences.Trim();
                firstWord = experiences[0].ToString();
                strShanchu1Xns1++;
            }
            experiences = experiences.Replace("\r\n", "^");
            // Each fragment is one candidate line; the indexes stored in shuniu point into this
            // array.
            string[] experiencesArray = experiences.Split('^');
            // "9999" in slot 0 is the no-date value that the helper results are tested against.
            // Each helper call replaces this array, and its result is read up to index 6.
            string[] riqiArray = new string[] { "9999", "", "", "", "" };
            // shuniu holds the fragment index of each accepted date, in order. Unused slots stay
            // 9999, so the slot after the last date reads 9999 and marks the end of the text.
            int[] shuniu = new int[] { 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999 };

            int datesum = 0;
            // The six riqi arrays keep slots 1 to 6 of the helper result for each accepted date;
            // thirteen slots cover at most twelve dates.
            string[] riqi6Array = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "" };
            string[] riqi1Array = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "" };
            string[] riqi2Array = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "" };
            string[] riqi3Array = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "" };
            string[] riqi4Array = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "" };
            string[] riqi5Array = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "" };
            // Scanning stops once twelve dates have been accepted, which keeps shuniu[in0 + 1] and
            // the riqi arrays in range.
            for (int i = 0; i < experiencesArray.Length && datesum < 12; i++)
            {
                string infoString = experiencesArray[i];
                infoString = riqics.ReplaceData(infoString);
                infoString = infoString.Replace(" to ", "-");
                //分割时间
                riqiArray = riqics.riqi3(infoString, dataReg, Exfenge1);
                if (riqiArray[0] == "9999")
                {
                    riqiArray = riqics.riqiEdu(infoString, dataReg, Exfenge1);
                }
                // A fragment is a boundary when riqi3, or riqiEdu as a fallback, returns something
                // other than "9999" and baohanvar returns "" for both KeyWordDetailWG and fenge1.
                // The extra i++ then skips the next fragment, so two adjacent date fragments count
                // as one boundary.
                if (riqiArray[0] != "9999" && baohanvarcs.baohanvar(KeyWordDetailWG, experiencesArray[i]) == "" && baohanvarcs.baohanvar(fenge1, experiencesArray[i]) == "")
                { riqi6Array[datesum] = riqiArray[6]; riqi1Array[datesum] = riqiArray[1]; riqi2Array[datesum] = riqiArray[2]; riqi3Array[datesum] = riqiArray[3]; riqi4Array[datesum] = riqiArray[4]; riqi5Array[datesum] = riqiArray[5]; shuniu[datesum] = i; datesum++; i++; }
            }
            // workTimei is the index of the first date fragment, and it decides which layout is
            // assumed below.
            int workTimei = shuniu[0];
            for (int in0 = 0; in0 < datesum; in0++)
            {
                // For the last date, shuniu[in0 + 1] is still 9999; it is replaced by a length
                // below.
                int shuniu11 = shuniu[in0]; int shuniu12 = shuniu[in0 + 1];
                TWorkNew tworkewLine1 = new TWorkNew();//tworkewLine1
                // With the first date at fragment 0, each entry is taken to start with its date.
                // Example with dates at 0 and 4 in nine fragments: entry 0 searches fragments 1 to
                // 3 and joins 0 to 3 into strDetail, and entry 1 searches 5 to 8 and joins 4 to 8.
                if (shuniu[0] == 0)
                {
                    for (int i = 0; i < shuniu12 - shuniu11 - 1 && i < experiencesArray.Length - shuniu11 - 1; i++)
                    {
                        string stringwork1Body = experiencesArray[shuniu11 + i + 1];
                        stringwork1Body = stringwork1Body + "\r\n";
                        // The first fragment with a KeyWordCY word and no KeyWordGSBH word is kept
                        // as the school; later matches are ignored because strCompany is no longer
                        // empty.
                        if (baohanvarcs.baohanvar(KeyWordCY, stringwork1Body) != "" && tworkewLine1.strCompany.ToString() == "" && baohanvarcs.baohanvar(KeyWordGSBH, stringwork1Body) == "")
                        {
                            tworkewLine1.strCompany = stringwork1Body;
                        }
                        // Likewise, the first fragment matching zhiwei without a KeyWordGW word
                        // becomes the title.
                        if (baohanvarcs.baohanvar(zhiwei, stringwork1Body) != "" && baohanvarcs.baohanvar(KeyWordGW, stringwork1Body) == "" && tworkewLine1.strTitle.ToString() == "")
                        {
                            tworkewLine1.strTitle = stringwork1Body;
                        }
                    }
                    if (shuniu12 == 9999)
                    {
                        shuniu12 = experiencesArray.Length;
                    }
                    for (int i = shuniu11; i < shuniu12 && i < experiencesArray.Length; i++)
                    {
                        tworkewLine1.strDetail = tworkewLine1.strDetail + experiencesArray[i];
                    }
                    // When no school matched, the first non-empty fragment after the date that is
                    // not the title and has no KeyWordGSBH word is used, stopping at the last
                    // fragment or after 500 steps.
                    if (tworkewLine1.strCompany == "" && shuniu11 + 1 < experiencesArray.Length)
                    {
                        int shuniu111 = shuniu11 + 1; string shuniu112 = experiencesArray[shuniu111]; int shuniu113zx = 0;
                        while (experiencesArray[shuniu111] == "" || shuniu112.Trim() == tworkewLine1.strTitle.Trim() || baohanvarcs.baohanvar(KeyWordGSBH, shuniu112) != "")
                        {
                            shuniu113zx++;
                            if (shuniu113zx > 500)
                            {
                                break;
                            }
                            if (experiencesArray.Length > shuniu111 + 1)
                            {
                                shuniu111++;
                            }
                            else { break; }
                            shuniu112 = experiencesArray[shuniu111];
                        }
                        tworkewLine1.strCompany = experiencesArray[shuniu111];
                    }
                }
                else
                {
                    // Otherwise, the text before the first date is treated as part of each entry,
                    // and every window is shifted back by workTimei. Example with dates at 2 and
                    // 6: entry 0 searches fragments 0 to 5 and joins 0 to 3, and entry 1 joins 4
                    // to the end.
                    for (int i = -workTimei; i < shuniu12 - shuniu11; i++)
                    {
                        if (shuniu11 + i > -1 && shuniu11 + i < experiencesArray.Length)
                        {
                            string stringwork1Body = experiencesArray[shuniu11 + i];
                            if (baohanvarcs.baohanvar(KeyWordCY, stringwork1Body) != "" && tworkewLine1.strCompany.ToString() == "" && baohanvarcs.baohanvar(KeyWordGSBH, stringwork1Body) == "")
                            {
                                tworkewLine1.strCompany = stringwork1Body;
                            }
                            if (baohanvarcs.baohanvar(zhiwei, stringwork1Body) != "" && baohanvarcs.baohanvar(KeyWordGW, stringwork1Body) == "" && tworkewLine1.strTitle.ToString() == "")
                            {
                                tworkewLine1.strTitle = stringwork1Body;
                            }
                        }
                    }
                    if (shuniu12 == 9999)
                    {
                        // Adding workTimei cancels the shift in the loop below, so the last entry
                        // runs to the final fragment.
                        shuniu12 = experiencesArray.Length + workTimei;
                    }
                    for (int i = shuniu11 - workTimei; i < shuniu12 - workTimei && i < experiencesArray.Length; i++)
                    {
                        if (i >= 0)
                        {
                            tworkewLine1.strDetail = tworkewLine1.strDetail + experiencesArray[i];
                        }
                    }
                }
                // Begin joins slots 3 and 5 and end joins slots 4 and 6 of the date helper result
                // with '/'; an end of "9999/0" is reported as "now".
                tworkewLine1.strBegin = riqi3Array[in0] + "/" + riqi5Array[in0];
                tworkewLine1.strEnd = riqi4Array[in0] + "/" + riqi6Array[in0];
                if (tworkewLine1.strEnd == "9999/0")
                { tworkewLine1.strEnd = "now"; }
                tworknew2List.Add(tworkewLine1);
            }
            return tworknew2List;
        }
    }
