/*
 * Pulls education entries out of plain resume text. GetBaseInfo.GetMatchIndex first locates
 * section headings such as work, projects, education, languages, self-assessment and training.
 * Each heading is found through a chain of fallback patterns, and the text between the education
 * heading and the nearest later heading becomes the slice to parse. A loop then cuts that slice
 * into one record per date range, splits the range into start and end, and fills a TWork with
 * school, degree, major, detail text and an enrollment yes/no value. Records that have a school
 * name go into the alEducation member, which is returned; exceptions inside the parsing are caught
 * and never reach the caller.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text.RegularExpressions;

namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        /// <summary>
        /// getTxt is the full resume text. iFlag is compared only with 11111, which switches major
        /// extraction to a pattern built from the school and degree. The result is the alEducation
        /// member, not a local list. It is assigned a new ArrayList only after the heading scan, so
        /// an exception thrown before that assignment returns whatever the member already held. An
        /// education heading that is missing or sits at position 0 returns an empty list.
        /// </summary>
        public ArrayList GetEducationalExperience(string getTxt,int iFlag)
        {
          
            // rg, mh and gc are reused by every regex chain below. A failed attempt leaves gc with
            // an empty Groups[0], and later branches read whatever gc the last attempt left.
            // Moving or inserting a chain therefore changes which match the split code at the end
            // of the loop sees.
            Regex rg;
            Match mh;
            GroupCollection gc;
            GetBaseInfo gbi = new GetBaseInfo();
            ClearHtml CH = new ClearHtml();
          
            // strReal holds the part of the education slice not yet parsed. Each loop pass moves
            // one record from its front into strZC, and setting it to an empty string is how a
            // pass marks the slice as finished.
            string strReal = "";
            
            try
            {
                // alFlag collects the start position of every known heading together with a label;
                // only Index is read later, to find where the education section ends. An entry
                // whose search failed keeps a negative index and can never be picked, because only
                // indexes greater than iET count.
                ArrayList alFlag = new ArrayList();

                #region 找到标致，并添加到List里面

                // The work-section start is found by trying patterns in order and keeping the
                // first non-negative result. The heading followed directly by a year comes first,
                // then the heading with a colon or marker, then the variant headings.
                int iWK = gbi.GetMatchIndex("工作经验[0-9]{4}", getTxt);
                if (iWK < 0)
                {
                    iWK = gbi.GetMatchIndex("工作经验[：★◆]{1}[0-9]{4}", getTxt);
                }
                if (iWK < 0)
                {
                    iWK = gbi.GetMatchIndex("工作经历[0-9]{4}", getTxt);

                    // Here the test is less than 1 rather than less than 0, so a match at position
                    // 0 is also replaced by the next pattern's result; the same holds for the
                    // other inner fallbacks written this way.
                    if (iWK < 1)
                    {
                        iWK = gbi.GetMatchIndex("工作经验WorkingExperience", getTxt);
                    }
                }
                if (iWK < 0)
                {
                    iWK = gbi.GetMatchIndex("工作经历[：★◆:]{1}[0-9]{4}", getTxt);
                    if (iWK < 1)
                    {
                        iWK = gbi.GetMatchIndex("工作经历.+[0-9]{4}", getTxt);
                    }
                }
                if (iWK < 0)
                {
                    iWK = gbi.GetMatchIndex("工作履历[:：]{0,1}[0-9]{4}", getTxt);
                }
                if (iWK < 0)
                {
                    // When no work heading matched, the first open-ended range ending in 至今 (e.g.
                    // 2015.3-至今 or 2015--至今) is used as the work position. An education section
                    // followed by such a range is then still cut before it.
                    iWK = gbi.GetMatchIndex("[0-9]{4}[\\.]{0,1}[0-8]{1,2}[\\-]{1,2}至今", getTxt);
                    if (iWK < 0)
                    {
                        iWK = gbi.GetMatchIndex("[0-9]{4}[\\-]{1,2}至今", getTxt);
                    }
                }
                if (iWK < 0)
                {
                    iWK = gbi.GetMatchIndex("工作经历.+[0-9]{4}", getTxt);
                    if (iWK < 1)
                    {
                        iWK = gbi.GetMatchIndex("工作经验.+[0-9]{4}", getTxt);
                    }
                }
                   

                alFlag.Add(new FlagItem(iWK, "工作经历"));
               
                // Project headings are tried from the most specific form down to the bare word
                // 项目经历, which matches wherever that text occurs. Each fallback runs only while iPR
                // is still negative, so the first successful pattern wins.
                int iPR = gbi.GetMatchIndex("项目经验[0-9]{4}", getTxt);
                if (iPR < 0)
                {
                    iPR = gbi.GetMatchIndex("项目经验ProjectExperience", getTxt);

                    if(iPR<0)
                    {
                        // Each dot here is the regex wildcard, so the pattern accepts the heading
                        // followed by any character, a hyphen and one more character.
                        iPR= gbi.GetMatchIndex("项目经验.-.", getTxt);
                    }

                    if(iPR<0)
                    {
                        iPR = gbi.GetMatchIndex("项目经验时间：[0-9]{4}", getTxt);
                    }

                    if (iPR < 0)
                    {
                        iPR = gbi.GetMatchIndex("项目经历：[0-9]{4}", getTxt);
                    }

                    if(iPR<0)
                    {
                        iPR = gbi.GetMatchIndex("项目经验[：:]{1}", getTxt);
                    }

                    if (iPR < 0)
                    {
                        iPR = gbi.GetMatchIndex("项目经历[：:]{1}", getTxt);
                    }
                      

                    if(iPR<0)
                    {
                        iPR = gbi.GetMatchIndex("项目经历[0-9]{4}", getTxt);
                    }

                    if (iPR < 0)
                    {
                        iPR = gbi.GetMatchIndex("项目经历", getTxt);
                    }   
                }
                alFlag.Add(new FlagItem(iPR, "项目经历"));
                
                // iET is the anchor for everything that follows, because the education slice
                // starts four characters after it. The fallbacks cover 教育背景, 教育经历 and
                // education-and-training variants, each tried only while iET is still negative.
                int iET = gbi.GetMatchIndex("教育背景[0-9]{4}", getTxt);
                if (iET < 0)
                {
                    iET = gbi.GetMatchIndex("教育背景[：★◆:]{1}[0-9]{4}", getTxt);
                }
                if (iET < 0)
                {
                    iET = gbi.GetMatchIndex("教育经历[0-9]{4}", getTxt);
                    if (iET < 0)
                    {
                        iET = gbi.GetMatchIndex("教育经历", getTxt);
                    }
                }
                if (iET < 0)
                {
                    iET = gbi.GetMatchIndex("教育经历：[0-9]{4}", getTxt);
                    if (iET < 0)
                    {
                        iET = gbi.GetMatchIndex("教育及培训[0-9]{4}", getTxt);
                    }
                    if (iET < 0)
                    {
                        iET = gbi.GetMatchIndex("教育培训[：★◆:]{1}[0-9]{4}", getTxt);
                    }
                }
                alFlag.Add(new FlagItem(iET, "教育经历"));
                              
                // stepped carries whichever language heading was searched last. The label stored
                // with iLA is therefore the term that matched or, when neither did, the second
                // term paired with a negative index.
                string stepped = "语言能力";
                int iLA = gbi.GetMatchIndex(stepped, getTxt);
                if (iLA < 0)
                {
                    stepped = "语言/技能";
                    iLA = gbi.GetMatchIndex(stepped, getTxt);
                }
                alFlag.Add(new FlagItem(iLA, stepped));   

                // All of these self-assessment and skill headings are stored under one label; the
                // first one found in this order decides where a preceding education section ends.
                int iEV = gbi.GetMatchIndex("自我评价", getTxt);
                if (iEV < 0)
                {
                    iEV = gbi.GetMatchIndex("自我评价", getTxt);
                }
                if (iEV < 0)
                {
                    iEV = gbi.GetMatchIndex("个人评价", getTxt);
                }
                if (iEV < 0)
                {
                    iEV = gbi.GetMatchIndex("技能证书[：★◆:]{0,1}", getTxt);
                }
                if (iEV < 0)
                {
                    iEV = gbi.GetMatchIndex("个人技能", getTxt);
                }
                if (iEV < 0)
                {
                    iEV = gbi.GetMatchIndex("专业技能", getTxt);
                }
                alFlag.Add(new FlagItem(iEV, "自我评价"));

                // Training headings use the same chain shape as the education headings; finding
                // one lets the education slice stop where a training section begins after it.
                int iTR = gbi.GetMatchIndex("培训背景[0-9]{4}", getTxt);
                if (iTR < 0)
                {
                    iTR = gbi.GetMatchIndex("培训背景[：★◆:]{1}[0-9]{4}", getTxt);
                }
                if (iTR < 0)
                {
                    iTR = gbi.GetMatchIndex("培训经历[0-9]{4}", getTxt);
                    if (iTR < 0)
                    {
                        iTR = gbi.GetMatchIndex("培训经历", getTxt);
                    }
                }
                if (iTR < 0)
                {
                    iTR = gbi.GetMatchIndex("培训经历：[0-9]{4}", getTxt);
                    if (iTR < 0)
                    {
                        iTR = gbi.GetMatchIndex("培训及培训[0-9]{4}", getTxt);
                    }
                    if (iTR < 0)
                    {
                        iTR = gbi.GetMatchIndex("培训培训[：★◆:]{1}[0-9]{4}", getTxt);
                    }
                }
                alFlag.Add(new FlagItem(iTR, "培训经历"));

                // The job-intention and certificate headings use a single literal each; a miss
                // stores a negative index that the cut ignores.
                int iWI = gbi.GetMatchIndex("求职意向", getTxt);
                alFlag.Add(new FlagItem(iWI, "求职意向"));

                int iBC = gbi.GetMatchIndex("资格证书", getTxt);
                alFlag.Add(new FlagItem(iBC, "资格证书"));
                
                // strBZXX, like stepped above, ends up as the term that matched or the last term
                // tried; each fallback is a literal searched for wherever it occurs.
                string strBZXX = "补充信息";
                int iOR = gbi.GetMatchIndex(strBZXX, getTxt);
                if(iOR<0)
                {
                    strBZXX = "通过备注，您可以记录并跟进";
                    iOR = gbi.GetMatchIndex(strBZXX, getTxt);
                    if(iOR<0)
                    {
                        strBZXX = "varhighLight";
                        iOR = gbi.GetMatchIndex(strBZXX, getTxt);
                    }
                }
                alFlag.Add(new FlagItem(iOR, strBZXX));   

                // Each remaining literal adds one more possible end point for the education slice.
                int iRF = gbi.GetMatchIndex("拒绝求职者", getTxt);
                alFlag.Add(new FlagItem(iRF, "拒绝求职者"));
                int iGR = gbi.GetMatchIndex("获得证书", getTxt);
                alFlag.Add(new FlagItem(iGR, "获得证书"));
                int iOI = gbi.GetMatchIndex("其他信息", getTxt);
                alFlag.Add(new FlagItem(iOI, "其他信息"));
                
                #endregion

               
                #region //根据教育背景确认开始确定截取的是哪个对象的信息
                ArrayList alEdu = new ArrayList();
                string strOne = "";
                // Only a positive iET starts a slice. An education heading found at position 0, or
                // not found at all, leaves strOne empty, so the loop below never runs.
                if (iET > 0)
                {
                    // iCutMin starts at 1000000 as a sentinel and becomes the smallest heading
                    // position after iET, which is the start of the next section.
                    int iCutMin = 1000000;
                    foreach (FlagItem fm in alFlag)
                    {
                        if (fm.Index > iET && fm.Index < iCutMin)
                        {
                            iCutMin = fm.Index; 
                        }
                    }

                    // The slice skips the four characters of the heading word and ends at the next
                    // heading. For example, iET 100 with the next heading at 250 gives
                    // Substring(104, 146), characters 104 through 249. The checks keep the length
                    // positive and within the text, and they reject the untouched sentinel.
                    if (iCutMin - iET - 4 < getTxt.Length && iCutMin - iET - 4 > 0 && iCutMin != 1000000)
                    {
                        strOne = getTxt.Substring(iET + 4, iCutMin - iET - 4);
                    }
                    // When no later heading exists or the slice is only whitespace, the slice runs
                    // from four characters past the heading to the end of the text.
                    if (iET > 0 && getTxt.Length - iET - 4 > 0 && strOne.Trim() == "")
                    {
                        strOne = getTxt.Substring(iET + 4, getTxt.Length - iET - 4);
                    }

                }
                #endregion
                strReal = strOne;

                #region//过虑出教育背景的相关信息
                // A new list replaces the member on each call, so entries from a previous call are
                // not carried over once parsing reaches this point.
                alEducation = new ArrayList();
                // iQuJin counts passes; the loop stops after 20, so one slice yields at most 20
                // records, including passes that only discard heading fragments.
                int iQuJin = 0;
                while (strReal.Length > 0)
                {
                    try
                    {

                        iQuJin++;
                        if (iQuJin > 20)
                        {
                            break;
                        }
                        if (strReal.Trim() != "")
                        {
                            strReal = strReal.Trim();
                            // Only one leading marker character (full-width or ASCII colon, star,
                            // diamond, or the letters u or ü) is removed per pass. The trim before
                            // the test makes the marker the first character even when spaces
                            // preceded it.
                            if ((strReal.Trim().IndexOf("：") == 0 || strReal.Trim().IndexOf(":") == 0 || strReal.Trim().IndexOf("★") == 0|| strReal.Trim().IndexOf("◆") == 0|| strReal.Trim().IndexOf("u") == 0|| strReal.Trim().IndexOf("ü") == 0))
                            {
                                strReal = strReal.Substring(1, strReal.Length - 1);
                            }
                            // A leading 就读学校： label, five characters long, is dropped so the
                            // record starts with the school text.
                            if (strReal.Trim().IndexOf("就读学校：") == 0&&strReal.Length>5)
                            {
                                strReal = strReal.Substring(5, strReal.Length - 5);
                            }
                        }

                        // alNum is rebuilt each pass and receives one FlagItem for the date range
                        // matched in this record.
                        ArrayList alNum = new ArrayList();
                        

                        // twk collects the fields of one record. It is added to alEducation only
                        // at the end of the pass, and only when a school name was found.
                        TWork twk = new TWork();

                        // kk is the pattern for the start of a date range. The patterns are tried
                        // in order, and the first one that matches stays in kk. kk is reused later
                        // to test strZC and to look for the following record's date, so both
                        // searches use the same format as the first hit.
                        string kk = @"[0-9]{4}年[0-9]{1,2}月\-\-";
                        string strknow = "";
                        // The search runs on strReal minus its first character, so a range at the
                        // very front of the current record is not found and iK points at the next
                        // date. iK is relative to that shortened string, which puts the date at iK
                        // + 1 in strReal. If marker stripping left strReal empty, Substring throws
                        // and the catch at the bottom of the loop ends it.
                        int iK = gbi.GetMatchIndex(kk, strReal.Substring(1, strReal.Length - 1), ref strknow);
                        if (iK < 0)
                        {
                            kk = @"[0-9]{4}\.[0-9]{1,2}\-";
                            iK = gbi.GetMatchIndex(kk, strReal.Substring(1, strReal.Length - 1), ref strknow); 
                        }
                        if (iK < 0)
                        {
                            kk = @"[0-9]{4}[～\-—–~\.\/]{1,2}[0-9]{1,2}[～\-—–~至]{1,2}[0-9]{4}[～\-—–~\.\/]{1,2}[0-9]{1,2}";
                            iK = gbi.GetMatchIndex(kk, strReal.Substring(1, strReal.Length - 1), ref strknow); 
                        }
                        if (iK < 0)
                        {
                            kk = @"[0-9]{4}\/[0-9]{1,2}\-\-";
                            iK = gbi.GetMatchIndex(kk, strReal.Substring(1, strReal.Length - 1), ref strknow); 
                        }
                        if (iK < 0)
                        {
                            kk = @"[0-9]{4}\/[0-9]{1,2}\-";
                            iK = gbi.GetMatchIndex(kk, strReal.Substring(1, strReal.Length - 1), ref strknow); 
                        }
                        if (iK < 0)
                        {
                            kk = @"[0-9]{4}年[0-9]{1,2}月\-";
                            iK = gbi.GetMatchIndex(kk, strReal.Substring(1, strReal.Length - 1), ref strknow); 
                        }
                        if (iK < 0)
                        {
                            kk = @"[0-9]{4}年[0-9]{1,2}月–";
                            iK = gbi.GetMatchIndex(kk, strReal.Substring(1, strReal.Length - 1), ref strknow); 
                        }
                        if (iK < 0)
                        {
                            kk = "[0-9]{4}年[0-9]{1,2}月[～\\-—–~]{1,2}";
                            iK = gbi.GetMatchIndex(kk, strReal.Substring(1, strReal.Length - 1), ref strknow); 
                        }
                        if (iK < 0)
                        {
                            kk = @"[0-9]{4}\.[0-9]{1,2}[～\-—–~至]{1,2}";
                            iK = gbi.GetMatchIndex(kk, strReal.Substring(1, strReal.Length - 1), ref strknow);  
                        }
                        if (iK < 0)
                        {
                            kk = @"[0-9]{4}年[0-9]{1,2}月至";
                            iK = gbi.GetMatchIndex(kk, strReal.Substring(1, strReal.Length - 1), ref strknow); 
                        }
                        if (iK < 0)
                        {
                            kk = @"[0-9]{4}年[\-]{2,3}";
                            iK = gbi.GetMatchIndex(kk, strReal.Substring(1, strReal.Length - 1), ref strknow); 
                        }
                        
                        if (iK < 0)
                        {
                            kk = @"[0-9]{4}\.[0-9]{1,2}[～\-—–~]{1,2}";
                            iK = gbi.GetMatchIndex(kk, strReal.Substring(1, strReal.Length - 1), ref strknow);  
                        }
                        if (iK < 0)
                        {
                            // The compact six-digit form covers ranges such as 200509-200907.
                            kk = @"[0-9]{6}[－～\-—–~\.]{1,2}[0-9]{6}";
                            iK = gbi.GetMatchIndex(kk, strReal.Substring(1, strReal.Length - 1), ref strknow); 
                        }
                        if (iK < 0)
                        {
                            // This year-only form requires both years to start with 2, as in
                            // 2005-2009.
                            kk = @"2[0-9]{3}[～\-—–~]{1,2}2[0-9]{3}";
                            iK = gbi.GetMatchIndex(kk, strReal.Substring(1, strReal.Length - 1), ref strknow); 
                        }
                        if (iK < 0)
                        {
                            kk = @"[0-9]{4}[～\-—–~]{1,2}[0-9]{1,2}到";
                            iK = gbi.GetMatchIndex(kk, strReal.Substring(1, strReal.Length - 1), ref strknow); 
                        }
                        string strZC = "";
                        // An iK of 0 is handled like no match, so a date starting at position 1 of
                        // strReal leaves the whole remainder as one record.
                        if (iK > 0)
                        {
                            // strZC is the current record, everything before the next date. For
                            // example, in strReal "2005.09-2009.07 ABC大学 本科 2009.09-2012.07", kk
                            // "[0-9]{4}\.[0-9]{1,2}\-" first matches "2009.09-", so strZC ends
                            // just before it. Since iK > 0, strZC has at least two characters and
                            // the Substring(0, 2) below cannot throw.
                            strZC = strReal.Substring(0, iK + 1);

                            // This branch handles text that holds no range in the kk format and
                            // does not start with two digits by GetBaseInfo.IsNum. Such a record's
                            // own date comes after its text, so the record has to be extended
                            // forward past that date. In the else branch the record begins with
                            // its date and strZC is already complete.
                            if (gbi.GetMatchIndex(kk, strZC) < 0 && !GetBaseInfo.IsNum(strZC.Substring(0,2)))
                            {
                                if (strZC.Trim() != "" && strZC.Length < 20)
                                {
                                    // A short fragment that contains 按时间, starts with 一 or equals
                                    // 时间： is heading text rather than a record, so it is removed
                                    // and the next pass starts. Replace removes every copy of the
                                    // fragment, not only the leading one.
                                    if (strZC.IndexOf("按时间") >= 0 || strZC.IndexOf("一") == 0 || strZC == "时间：")
                                    {
                                        strReal = strReal.Replace(strZC, "");
                                        continue;
                                    }
                                }
                                
                                try
                                {
                                    if (strZC.Trim() != "" && strReal.Length > strZC.Length)
                                    {
                                        string strQita = strReal;
                                        // strQita is the text after strZC, and it begins with the
                                        // date found at iK + 1.
                                        strQita = strQita.Substring(strZC.Length, strQita.Length - strZC.Length);
                                        if (strQita.Length > 10)
                                        {
                                            string strkt = "";
                                            // The search for the following date skips the first
                                            // ten characters of strQita so that the date at its
                                            // front is not found again. ikt is relative to that
                                            // skip, which places the next date at ikt + 10 in
                                            // strQita; ikt must also exceed 10.
                                            int ikt = gbi.GetMatchIndex(kk, strQita.Substring(10, strQita.Length - 10), ref strkt);
                                            if (ikt > 0 && strkt.Trim() != "" && ikt > 10)
                                            {
                                                strQita = strQita.Substring(0, ikt + 10);

                                                // The record ends after the last of these
                                                // punctuation marks that appears before that next
                                                // date. Any trailing text without punctuation
                                                // therefore goes to the next record.
                                                string[] strSplit = new string[11];
                                                strSplit[0] = ",";
                                                strSplit[1] = "，";
                                                strSplit[2] = ".";
                                                strSplit[3] = "。";
                                                strSplit[4] = ";";
                                                strSplit[5] = "；";
                                                strSplit[6] = "：";
                                                strSplit[7] = ":";
                                                strSplit[8] = "、";
                                                strSplit[9] = "!";
                                                strSplit[10] = "！";

                                                int ikk = 0;
                                                foreach (string strgx in strSplit)
                                                {
                                                    // ikk keeps the largest position found for any
                                                    // separator; a separator at position 0 is ignored.
                                                    if (strQita.LastIndexOf(strgx) > 0 && strQita.LastIndexOf(strgx) > ikk)
                                                    {
                                                        ikk = strQita.LastIndexOf(strgx);
                                                    }
                                                }

                                                // The separator must have at least one character
                                                // after it within strQita. strZC then grows by
                                                // everything through that separator, and the
                                                // combined text is removed from strReal. Otherwise
                                                // the whole remainder becomes this record.
                                                if (ikk != 9999999 && ikk > 0 && strQita.Length > ikk + 1)
                                                {
                                                    strQita = strZC + strQita.Substring(0, ikk + 1);
                                                    strZC = strQita;
                                                    strReal = strReal.Replace(strZC, "");
                                                }
                                                else
                                                {
                                                    // Whenever the record cannot be bounded, the whole
                                                    // remainder becomes this record and strReal is
                                                    // emptied, which ends the loop after this pass. The
                                                    // sibling branches below do the same.
                                                    strZC = strReal;
                                                    strReal = "";
                                                }
                                            }
                                            else
                                            {
                                                strZC = strReal;
                                                strReal = "";
                                            }
                                        }
                                        else
                                        {
                                            strZC = strReal;
                                            strReal = "";
                                        }
                                    }
                                    else
                                    {
                                        strZC = strReal;
                                        strReal = "";
                                    }

                                }
                                catch (Exception)
                                {
                                    // A Substring failure while extending the record falls back to
                                    // taking the whole remainder as well.
                                    strZC = strReal;
                                    strReal = ""; 
                                }
                            }
                            else
                            {
                                // When the record starts with its date, strReal advances to the
                                // next date at iK + 1 while strZC keeps the current record.
                                strReal = strReal.Substring(iK + 1, strReal.Length - iK - 1); 
                            }
                        }
                        else
                        {
                            // With no further date found, the remainder is the last record.
                            strZC = strReal;
                            strReal = "";
                        }

                        //解决类似于：  "，1998/9--2001/6。"这种

                        rg = new Regex(@"[0-9]{4}年[0-9]{1,2}月\-\-至今");
                        // The first search looks for an open-ended range ending in 至今 inside the
                        // record, trying formats from most specific to most general. A failed
                        // Match leaves Groups[0].Value empty, which is what every test checks.
                        // When one hits, the else branch further down parses it.
                        mh = rg.Match(strZC);
                        gc = mh.Groups;
                        if (gc[0].Value == "")
                        {
                            rg = new Regex(@"[0-9]{4}\.[0-9]{1,2}\-至今");
                            mh = rg.Match(strZC);
                            gc = mh.Groups;
                            if (gc[0].Value == "")
                            {
                                rg = new Regex(@"[0-9]{4}\/[0-9]{1,2}\-\-至今");
                                mh = rg.Match(strZC);
                                gc = mh.Groups;
                                if (gc[0].Value == "")
                                {
                                    rg = new Regex(@"[0-9]{4}\/[0-9]{1,2}\-至今");
                                    mh = rg.Match(strZC);
                                    gc = mh.Groups;
                                    if (gc[0].Value == "")
                                    {

                                        rg = new Regex(@"[0-9]{4}\.[0-9]{1,2}–至今");
                                        mh = rg.Match(strZC);
                                        gc = mh.Groups;
                                        if (gc[0].Value == "")
                                        {

                                            rg = new Regex(@"[0-9]{4}年[0-9]{1,2}月\-至今");
                                            mh = rg.Match(strZC);
                                            gc = mh.Groups;
                                            if (gc[0].Value == "")
                                            {
                                                rg = new Regex(@"[0-9]{4}年[0-9]{1,2}月–至今");
                                                mh = rg.Match(strZC);
                                                gc = mh.Groups;
                                                if (gc[0].Value == "")
                                                {
                                                    rg = new Regex(@"[0-9]{4}\.[0-9]{1,2}—至今");
                                                    mh = rg.Match(strZC);
                                                    gc = mh.Groups;
                                                    if (gc[0].Value == "")
                                                    {
                                                        rg = new Regex(@"[0-9]{4}年[0-9]{1,2}月–至今");
                                                        mh = rg.Match(strZC);
                                                        gc = mh.Groups;
                                                        if (gc[0].Value == "")
                                                        {
                                                            rg = new Regex(@"[0-9]{4}年[0-9]{1,2}月—至今");
                                                            mh = rg.Match(strZC);
                                                            gc = mh.Groups;
                                                            if (gc[0].Value == "")
                                                            {
                                                                rg = new Regex(@"[0-9]{4}年[0-9]{1,2}月——至今");
                                                                mh = rg.Match(strZC);
                                                                gc = mh.Groups;
                                                                if (gc[0].Value == "")
                                                                {
                                                                    rg = new Regex(@"[0-9]{4}年[0-9]{1,2}月至今");
                                                                    mh = rg.Match(strZC);
                                                                    gc = mh.Groups;

                                                                    if (gc[0].Value == "")
                                                                    {
                                                                        rg = new Regex(@"[0-9]{4}年[\-]{2,3}至今");
                                                                        mh = rg.Match(strZC);
                                                                        gc = mh.Groups;

                                                                        if (gc[0].Value == "")
                                                                        {
                                                                            rg = new Regex(@"[0-9]{4}[\-]{1,2}至今");
                                                                            mh = rg.Match(strZC);
                                                                            gc = mh.Groups;

                                                                            if (gc[0].Value == "")
                                                                            {
                                                                                rg = new Regex(@"[0-9]{4}\.[0-9]{1,2}~至今");
                                                                                mh = rg.Match(strZC);
                                                                                gc = mh.Groups;
                                                                                if (gc[0].Value == "")
                                                                                {

                                                                                    // This is the one open-ended form that ends in 现在;
                                                                                    // it is still stored with strEnd set to 至今.
                                                                                    rg = new Regex(@"[0-9]{4}\.[0-9]{1,2}~现在");
                                                                                    mh = rg.Match(strZC);
                                                                                    gc = mh.Groups;
                                                                                    if (gc[0].Value == "")
                                                                                    {

                                                                                        rg = new Regex(@"[0-9]{4}年[0-9]{1,2}月[～\-—–~]{1,2}至今");
                                                                                        mh = rg.Match(strZC);
                                                                                        gc = mh.Groups;
                                                                                        if (gc[0].Value == "")
                                                                                        {
                                                                                            rg = new Regex(@"[0-9]{4}[～\-—–~\.]{1,2}[0-9]{1,2}至今");
                                                                                            mh = rg.Match(strZC);
                                                                                            gc = mh.Groups;
                                                                                            if (gc[0].Value == "")
                                                                                            {
                                                                                                rg = new Regex(@"[0-9]{6}[－～\-—–~\.]{1,2}至今");
                                                                                                mh = rg.Match(strZC);
                                                                                                gc = mh.Groups;

                                                                                                if (gc[0].Value == "")
                                                                                                {
                                                                                                    rg = new Regex(@"[0-9]{4}[～\-—–~\.\/]{1,2}[0-9]{1,2}[～\-—–~\.]{1,2}至今");
                                                                                                    mh = rg.Match(strZC);
                                                                                                    gc = mh.Groups;
                                                                                                    if (gc[0].Value == "")
                                                                                                    {
                                                                                                        rg = new Regex(@"[0-9]{4}[～\-—–~\.]{1,2}[0-9]{1,2}[～\-—–~\.]{1,2}至今");
                                                                                                        mh = rg.Match(strZC);
                                                                                                        gc = mh.Groups;
                                                                                                        if (gc[0].Value == "")
                                                                                                        {
                                                                                                            rg = new Regex(@"[0-9]{4}[～\-—–~\.\/]{1,2}[0-9]{1,2}至今");
                                                                                                            mh = rg.Match(strZC);
                                                                                                            gc = mh.Groups;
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
                                                    }
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                        }



                        // strFlag and iFlag1 are reset each pass. iFlag1 first marks that the
                        // generic year-separator-month range pattern matched, and is later
                        // overwritten with the match position for alNum.
                        string strFlag = "";
                        int iFlag1 = 0;
                       
                        // When no open-ended range matched, closed ranges with an explicit end
                        // date are tried, again from specific to general.
                        if (gc[0].Value == "")
                        {                           

                            rg = new Regex(@"[0-9]{4}年[0-9]{1,2}月\-\-[0-9]{4}年[0-9]{1,2}月");
                            mh = rg.Match(strZC);
                            gc = mh.Groups;
                            if (gc[0].Value == "")
                            {

                                rg = new Regex(@"[0-9]{4}\.[0-9]{1,2}\-[0-9]{4}\.[0-9]{1,2}");
                                mh = rg.Match(strZC);
                                gc = mh.Groups;
                                if (gc[0].Value == "")
                                {
                                    rg = new Regex(@"[0-9]{4}\/[0-9]{1,2}\-\-[0-9]{4}\/[0-9]{1,2}");
                                    mh = rg.Match(strZC);
                                    gc = mh.Groups;
                                    if (gc[0].Value == "")
                                    {
                                        rg = new Regex(@"[0-9]{4}\/[0-9]{1,2}\-[0-9]{4}\/[0-9]{1,2}");  
                                        mh = rg.Match(strZC);
                                        gc = mh.Groups;

                                        if (gc[0].Value == "")
                                        {
                                            rg = new Regex(@"[0-9]{4}年[0-9]{1,2}月\-[0-9]{4}年[0-9]{1,2}月");
                                            mh = rg.Match(strZC);
                                            gc = mh.Groups;
                                            if (gc[0].Value == "")
                                            {

                                                rg = new Regex(@"[0-9]{4}\.[0-9]{1,2}—[0-9]{4}\.[0-9]{1,2}");
                                                mh = rg.Match(strZC);
                                                gc = mh.Groups;
                                                if (gc[0].Value == "")
                                                {
                                                    rg = new Regex(@"[0-9]{4}年[0-9]{1,2}月–[0-9]{4}年[0-9]{1,2}月");
                                                    mh = rg.Match(strZC);
                                                    gc = mh.Groups;
                                                    if (gc[0].Value == "")
                                                    {
                                                        rg = new Regex(@"[0-9]{4}年[0-9]{1,2}月—[0-9]{4}年[0-9]{1,2}月");
                                                        mh = rg.Match(strZC);
                                                        gc = mh.Groups;
                                                        if (gc[0].Value == "")
                                                        {
                                                            rg = new Regex(@"[0-9]{4}年[0-9]{1,2}月——[0-9]{4}年[0-9]{1,2}月");
                                                            mh = rg.Match(strZC);
                                                            gc = mh.Groups;
                                                            if (gc[0].Value == "")
                                                            {
                                                                rg = new Regex(@"[0-9]{4}年[0-9]{1,2}月至[0-9]{4}年[0-9]{1,2}月");
                                                                mh = rg.Match(strZC);
                                                                gc = mh.Groups;

                                                                if (gc[0].Value == "")
                                                                {
                                                                    rg = new Regex(@"[0-9]{4}年[\-]{2,3}[0-9]{4}年");
                                                                    mh = rg.Match(strZC);
                                                                    gc = mh.Groups;

                                                                    if (gc[0].Value == "")
                                                                    {
                                                                        rg = new Regex(@"[0-9]{4}\.[0-9]{1,2}[～\-—–~至]{1,2}[0-9]{4}\.[0-9]{1,2}");
                                                                        mh = rg.Match(strZC);
                                                                        gc = mh.Groups;
                                                                        if (gc[0].Value == "")
                                                                        {
                                                                            rg = new Regex(@"[0-9]{4}年[0-9]{1,2}月[～\-—–~]{1,2}[0-9]{4}年[0-9]{1,2}月");
                                                                            mh = rg.Match(strZC);
                                                                            gc = mh.Groups;
                                                                            if (gc[0].Value == "")
                                                                            {
                                                                                rg = new Regex(@"[0-9]{4}[～\-—–~\/]{1,2}[0-9]{1,2}[～\-—–~]{1,2}[0-9]{4}[～\-—–~\/]{1,2}[0-9]{1,2}");
                                                                                mh = rg.Match(strZC);
                                                                                gc = mh.Groups;
                                                                                #region
                                                                                // iFlag1 = 1 records that this pattern matched. In
                                                                                // this pattern the same dash may separate year from
                                                                                // month and start from end, so the split below needs
                                                                                // the flag to pick the right dash.
                                                                                if (gc[0].Value != "")
                                                                                {
                                                                                    iFlag1 = 1;
                                                                                }
                                                                                #endregion
                                                                                if (gc[0].Value == "")
                                                                                {
                                                                                    rg = new Regex(@"[0-9]{4}[～\-—–~\.\/]{1,2}[～\-—–~]{1,2}[0-9]{4}[～\-—–~\.\/]{1,2}");
                                                                                    mh = rg.Match(strZC);
                                                                                    gc = mh.Groups;
                                                                                    if (gc[0].Value == "")
                                                                                    {
                                                                                        rg = new Regex(@"[0-9]{4}[～\-—–~\.\/]{1,2}[0-9]{1,2}到[0-9]{4}[～\-—–~\.\/]{1,2}[0-9]{1,2}");
                                                                                        mh = rg.Match(strZC);
                                                                                        gc = mh.Groups;
                                                                                        if (gc[0].Value == "")
                                                                                        {
                                                                                            rg = new Regex(@"[0-9]{6}[－～\-—–~\.]{1,2}[0-9]{6}");
                                                                                            mh = rg.Match(strZC);
                                                                                            gc = mh.Groups;
                                                                                            if (gc[0].Value == "")
                                                                                            {
                                                                                                rg = new Regex(@"2[0-9]{3}[～\-—–~]{1,2}2[0-9]{3}");
                                                                                                mh = rg.Match(strZC);
                                                                                                gc = mh.Groups;
                                                                                                if (gc[0].Value == "")
                                                                                                {
                                                                                                    rg = new Regex(@"2[0-9]{3}[～\-—–~]{1,2}2[0-9]{3}");
                                                                                                    mh = rg.Match(strZC);
                                                                                                    gc = mh.Groups;
                                                                                                    if (gc[0].Value == "")
                                                                                                    {
                                                                                                        rg = new Regex(@"[0-9]{4}[～\-—–~\/]{1,2}[0-9]{1,2}至[0-9]{4}[～\-—–~\/]{1,2}[0-9]{1,2}");
                                                                                                        mh = rg.Match(strZC);
                                                                                                        gc = mh.Groups;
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
                                                }
                                            }

                                        }
                                    }
                                }
                            }



                            if (gc[0].Value != "")
                            {
                                // id is the split point between start and end. The separators are
                                // tried in a fixed order: double hyphen, 到, hyphen, the various
                                // dashes and tildes, 至, and finally a dot.
                                int id = gc[0].Value.IndexOf(@"--");
                                if (id < 0)
                                {
                                    id = gc[0].Value.IndexOf(@"到");
                                }
                                if (id < 0)
                                {
                                    id = gc[0].Value.IndexOf(@"-");
                                    // With iFlag1 set, the first hyphen may separate year and
                                    // month. In "2002-9-2006-7", IndexOf gives 4, but the pattern
                                    // below matches "2002-9-" (length 7), so id becomes 6, the
                                    // hyphen between the two dates.
                                    if (id > 0 && iFlag1==1)
                                    {
                                        string strd = gc[0].Value;
                                        rg = new Regex(@"[0-9]{4}[～\-—–~]{1,2}[0-9]{1,2}[～\-—–~]{1,2}");
                                        mh = rg.Match(strd);
                                        GroupCollection gcd = mh.Groups;
                                        if (gcd[0].Value != "")
                                        {
                                            id = gcd[0].Value.Length-1;
                                        }
                                    }
                                }
                                if (id < 0)
                                {
                                    id = gc[0].Value.IndexOf(@"—");
                                }
                                if (id < 0)
                                {
                                    id = gc[0].Value.IndexOf(@"–");
                                }
                                if (id < 0)
                                {
                                    id = gc[0].Value.IndexOf(@"~");
                                }
                                if (id < 0)
                                {
                                    id = gc[0].Value.IndexOf(@"～");
                                }
                                if (id < 0)
                                {
                                    id = gc[0].Value.IndexOf(@"－");
                                }
                                if (id < 0 && gc[0].Value.IndexOf(@"至今") < 0)
                                {
                                    id = gc[0].Value.IndexOf(@"至");
                                }
                                if (id < 0)
                                {
                                    id = gc[0].Value.IndexOf(@".");
                                }
                                // strBegin is the text before id, and strEnd starts at the
                                // separator itself, which the next steps strip.
                                twk.strBegin = gc[0].Value.Substring(0, id);
                                twk.strEnd = gc[0].Value.Substring(id, gc[0].Value.Length - id);

                                // A leading 到 is cut off as a single character. Any other end
                                // loses every hyphen, dash and tilde plus leading dots, for
                                // example "2005.09-2009.07" splits at id 7 into "2005.09" and
                                // "-2009.07", giving "2009.07". Hyphens inside the end date go
                                // too, so "--2009-07" becomes "200907".
                                if (twk.strEnd.Length > 2 && twk.strEnd.Substring(0, 1) == "到")
                                {
                                    twk.strEnd = twk.strEnd.Substring(1, twk.strEnd.Length - 1);
                                }
                                else
                                {
                                    twk.strEnd = twk.strEnd.Replace("--", "").Replace("-", "").Replace("—", "").Replace("–", "").Replace("～", "").Replace("~", "").TrimStart('.');
                                }

                                #region
                                // For the iFlag1 form, the cleanup above would drop the inner
                                // hyphen. strEnd is therefore rebuilt from the raw match with only
                                // its leading separator removed, so "2002-9-2006-7" ends as
                                // "2006-7".
                                if (iFlag1 == 1)
                                {
                                    twk.strEnd = gc[0].Value.Substring(id, gc[0].Value.Length - id); //2002/2003/2004
                                    twk.strEnd = twk.strEnd.Substring(1, twk.strEnd.Length - 1);
                                }
                                #endregion

                                // A 至 left in the end is removed. "2001年9月至2005年7月" splits at 至
                                // (id 7), and strEnd "至2005年7月" becomes "2005年7月".
                                if (twk.strEnd.Trim() != "" && twk.strEnd.IndexOf("至今") < 0)
                                {
                                    twk.strEnd = twk.strEnd.Replace("至", "");
                                }
                               

                                // strFlag is a fixed template cut to the match length and paired
                                // with the match position in alNum. The template has 22
                                // characters, and the closed-range patterns match at most 18, so
                                // the cut fits.
                                strFlag = "2011年04月--2011年04月----".Substring(0, gc[0].Value.Length);
                                iFlag1 = gc[0].Index; 

                                alNum.Add(new FlagItem(iFlag1, strFlag));
                            }
                        }
                        else
                        {

                            // For an open-ended range, the start is the text before the separator
                            // and strEnd is always the literal 至今.
                            string str = gc[0].Value;
                            int idw = str.IndexOf("--");
                            if (idw < 0)
                            {
                                idw = str.IndexOf("到");
                            }
                            if (idw < 0)
                            {
                                idw = str.IndexOf("-");
                                // A hyphen followed by a digit separates year and month, so the
                                // last hyphen is tried; if that one is also followed by a digit,
                                // the split moves to 至. "2008-9-至今" goes from 4 to the last hyphen
                                // at 6, giving "2008-9". "2008-9至今" splits at 至, position 6.
                                if (idw > 0 && char.IsDigit(str[idw + 1]))
                                {
                                    idw = str.LastIndexOf("-");
                                    if (char.IsDigit(str[idw + 1]))
                                    {
                                        idw = str.IndexOf("至");
                                    }
                                }
                            }
                            if (idw < 0)
                            {
                                idw = str.IndexOf("–");
                            }
                            if (idw < 0)
                            {
                                idw = str.IndexOf("—");
                            }
                            if (idw < 0)
                            {
                                idw = str.IndexOf("~");
                            }
                            if (idw < 0)
                            {
                                idw = str.IndexOf("～");
                            }
                            if (idw < 0)
                            {
                                idw = str.IndexOf("－");
                            }
                            if (idw < 0)
                            {
                                idw = str.IndexOf("至");
                            }
                         
                            if (idw > 0)
                            {
                                twk.strBegin = gc[0].Value.Substring(0, idw);
                                twk.strEnd = "至今";
                            }

                            // This template has 17 characters, and the open-ended patterns match
                            // at most 12, so this cut fits as well.
                            strFlag = "2011年04月--至今-----".Substring(0, gc[0].Value.Length);
                            iFlag1 = gc[0].Index;

                            alNum.Add(new FlagItem(iFlag1, strFlag));
                        }

                        try
                        {
                            // The rest of the record is parsed only when both dates are non-blank.
                            // An exception in this block is swallowed and the loop goes on to the
                            // next record.
                            if (twk.strBegin.Trim() != "" && twk.strEnd.Trim() != "")
                            {
                                // The school name is the first run of Latin letters and CJK
                                // characters that ends in two of 大学院校, such as "ABC大学". The second
                                // pattern also allows 中, which catches names ending in 中学. The run
                                // can begin with a date character such as 月, which the cleanup
                                // below removes.
                                rg = new Regex(@"[a-zA-Z\u4e00-\u9fa5]+[大学院校]{2}");
                                mh = rg.Match(strZC);
                                gc = mh.Groups;
                                if (gc[0].Value != "")
                                {
                                    twk.strCompany = gc[0].Value;
                                }
                                else
                                {
                                    rg = new Regex(@"[a-zA-Z\u4e00-\u9fa5]+[大学中院校]{2}");
                                    mh = rg.Match(strZC);
                                    gc = mh.Groups;
                                    if (gc[0].Value != "")
                                    {
                                        twk.strCompany = gc[0].Value;
                                    }
                                }

                                // GetEducationalExperienceInfoEducationIndex fills strTitle, and
                                // its return value is used as strTitle's position in strZC.
                                int iTitle = GetEducationalExperienceInfoEducationIndex(strZC, ref twk.strTitle);

                                int iMajor = -1;
                                // With iFlag 11111, the major is read as the text between the
                                // school name and "|" followed by the degree. Both values are
                                // placed in the pattern without escaping, so regex characters in
                                // them change its meaning, and an invalid pattern throws into the
                                // catch below.
                                if (iFlag == 11111)
                                {
                                    //猎聘网 公司名称 专业名称 学历名称 次序可变
                                    if (twk.strCompany.Trim() != "" && twk.strTitle.Trim() != "")
                                    {
                                        rg = new Regex(twk.strCompany + @".+\|" + twk.strTitle);
                                        mh = rg.Match(strZC);
                                        gc = mh.Groups;
                                        if (gc[0].Value != "")
                                        {
                                            twk.strDept = gc[0].Value.Replace(twk.strCompany, "").Replace("|" + twk.strTitle, "");
                                            if (twk.strDept.Trim() != "")
                                            {
                                                iMajor = strZC.IndexOf(twk.strDept);
                                            }
                                        }
                                    }
                                }


                                // When strDept is still blank,
                                // GetEducationalExperienceInfoMajorIndex supplies it along with
                                // its position.
                                if (twk.strDept.Trim() == "")
                                {
                                    iMajor = GetEducationalExperienceInfoMajorIndex(strZC, ref twk.strDept);
                                }

                                // strDetail is the text after whichever of degree or major appears
                                // later in the record. For example, a degree at 30 with length 2
                                // and a major at 25 give the text from 32 to the end. When both
                                // positions are equal, or neither exceeds the other while
                                // positive, strDetail is not set here.
                                if (iTitle > 0 && iTitle > iMajor)
                                {

                                    if (strZC.Length - iTitle - twk.strTitle.Length > 0)
                                    {
                                        twk.strDetail = strZC.Substring(iTitle + twk.strTitle.Length, strZC.Length - iTitle - twk.strTitle.Length);
                                    }
                                }
                                else if (iMajor > 0 && iMajor > iTitle)
                                {
                                    if (strZC.Length - iMajor - twk.strDept.Length > 0)
                                    {
                                        twk.strDetail = strZC.Substring(iMajor + twk.strDept.Length, strZC.Length - iMajor - twk.strDept.Length);
                                    }
                                }
                                if (twk.strDetail != "")
                                {
                                    // Line breaks go after Chinese and ASCII sentence or clause
                                    // ends and before a fixed set of labels, so each item of the
                                    // detail starts on its own line.
                                    twk.strDetail = twk.strDetail.Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n")
                                        .Replace("公司描述：", "\r\n公司描述：")
                                         .Replace("工作业绩：", "\r\n工作业绩：")
                                    .Replace("工作职责：", "\r\n工作职责：")
                                    .Replace("公司介绍：", "\r\n公司介绍：")
                                    .Replace("所属行业：", "\r\n所属行业：")
                                    .Replace("公司性质：", "\r\n公司性质：")
                                    .Replace("公司规模：", "\r\n公司规模：")
                                    .Replace("职位类别：", "\r\n职位类别：")
                                    .Replace("汇报对象：", "\r\n汇报对象：")
                                    .Replace("下属人数：", "\r\n下属人数：")
                                    .Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：")
                                    .Replace("工作地点：", "\r\n工作地点：")
                                    .Replace("职责描述：", "\r\n职责描述：")
                                    .Replace("工作业绩及成果：", "\r\n工作业绩及成果：")
                                    .Replace("工作描述：", "\r\n工作描述：");
                                }
                                // The school name is trimmed of text the regex took from its
                                // neighbours: a leading 月 or 年 from a date, a leading 是 or 否 from
                                // a yes/no field, and a leading 至今 or 现在 from an open-ended range.
                                // Each step cuts only a name longer than two characters.
                                if (twk.strCompany != "" && twk.strCompany.Length > 2)
                                {
                                    if (twk.strCompany.Length > 2)
                                    {
                                        if (twk.strCompany.Substring(0, 1) == "月"||twk.strCompany.Substring(0, 1) == "年")
                                        {
                                            twk.strCompany = twk.strCompany.Substring(1, twk.strCompany.Length - 1);
                                        }
                                    }

                                    if (twk.strCompany.Length > 2)
                                    {
                                        if (twk.strCompany.Substring(0, 1) == "是" || twk.strCompany.Substring(0, 1) == "否")
                                        {
                                            twk.strCompany = twk.strCompany.Substring(1, twk.strCompany.Length - 1);
                                        }
                                    }

                                    if (twk.strCompany.Length > 2)
                                    {
                                        if (twk.strCompany.Substring(0, 2) == "至今"||twk.strCompany.Substring(0, 2) == "现在")
                                        {
                                            twk.strCompany = twk.strCompany.Substring(2, twk.strCompany.Length - 2);
                                        }
                                    }

                                    // A name ending in 学大 is matched again without those two
                                    // characters, and a trailing 大 is then dropped. Text "ABC大学大专"
                                    // first yields "ABC大学大"; the new match on "ABC大" finds
                                    // nothing, so the name stays, and the last step cuts it to
                                    // "ABC大学".
                                    if (twk.strCompany.Length > 5 && twk.strCompany.Substring(twk.strCompany.Length - 2, 2) == "学大")
                                    {
                                        string strXX = twk.strCompany.Substring(0, twk.strCompany.Length - 2);
                                        rg = new Regex(@"[a-zA-Z\u4e00-\u9fa5]+[大学院校]{2}"); 
                                        mh = rg.Match(strXX);
                                        gc = mh.Groups;
                                        if (gc[0].Value != "")
                                        {
                                            twk.strCompany = gc[0].Value;
                                        }
                                        else
                                        {
                                            rg = new Regex(@"[a-zA-Z\u4e00-\u9fa5]+[大学中院校]{2}");
                                            mh = rg.Match(strXX);
                                            gc = mh.Groups;
                                            if (gc[0].Value != "")
                                            {
                                                twk.strCompany = gc[0].Value;
                                            }
                                        }
                                    }
                                    if (twk.strCompany.Length > 2)
                                    {
                                        if (twk.strCompany.Substring(twk.strCompany.Length - 1, 1) == "大")
                                        {
                                            twk.strCompany = twk.strCompany.Substring(0, twk.strCompany.Length - 1);
                                        }
                                    }
                                }


                                //统招\s{0,2}:\s{0,2}否　
                                rg = new Regex("统招[\\:：]{0,1}[是否]{1}");
                                // When 统招 is followed by an optional colon and 是 or 否, that one
                                // character is stored in strIndustry. 统招 found after position 0
                                // without a yes/no gives 是, while 统招 at position 0 or absent
                                // leaves strIndustry unchanged.
                                mh = rg.Match(strZC);
                                gc = mh.Groups;
                                if (gc[0].Value != "")
                                {
                                    twk.strIndustry = Regex.Replace(gc[0].Value, "统招[\\:：]{0,1}", "");
                                }
                                else if (strZC.IndexOf("统招") > 0)
                                {
                                    twk.strIndustry = "是";
                                }


                                // Only records with a school name are kept; a record that has
                                // dates but no school is parsed and then discarded.
                                if (twk.strCompany.Trim() != "")
                                {
                                    alEducation.Add(twk);
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                        if (strReal == "")
                        {
                            break;
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception outside the record parsing ends the loop, for example
                        // Substring on a strReal emptied by marker stripping. Records already
                        // added stay in alEducation.
                        break;
                    }

                }
                


                #endregion
                
            }
            catch (Exception)
            {
                
            }
            // alEducation is returned even after a caught exception and holds whatever was added
            // up to that point.
            return alEducation;
        }

       
    
    }
}
