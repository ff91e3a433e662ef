/*
 * Splits a block of work-history text into separate jobs and returns them as TWorkNew records in
 * an ArrayList. workEXByArrayList first rewrites the text so that line breaks, label colons,
 * commas and other separators become '^', then splits on '^' into fragments. It walks the
 * fragments looking for date ranges, first with riqics.Tbiaoge and then with riqics.riqi3, and
 * keeps the fragment index of each range that is not inside the previously kept one. Each kept
 * index opens a job: company and title come from nearby fragments by keyword lists, and the detail
 * is the run of fragments up to the next kept index.
 */
using System;
using BelteRix;
using HtmlAgilityPack;
using System.Text.RegularExpressions;
using System.Collections;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Drawing;
using System.Web;
using Microsoft.VisualBasic;





public class toWorkTableChinesecs
{
    //取工作经历
    public class Point
    {
        public string shuzu0;
        public int shuzu1;
        public int shuzu2;

        public Point(string shuzu0, int shuzu1, int shuzu2)
        {
            this.shuzu0 = shuzu0;
            this.shuzu1 = shuzu1;
            this.shuzu2 = shuzu2;
        }
    }

    /// <summary>
    /// experiences must not be null, since the first Replace would throw. The method returns null
    /// when the text is empty after cleanup, and otherwise an ArrayList of TWorkNew, empty if no
    /// dates are found and at most 21 long. dataReg and Exfenge1 only pass through to riqics.riqi3;
    /// zhiwei is the list of title keywords matched against fragments.
    /// </summary>
    public static System.Collections.ArrayList workEXByArrayList(string experiences, System.Text.RegularExpressions.Regex dataReg, string[] Exfenge1, string[] zhiwei)
    {
        // A fragment that contains any of these strings is taken as naming an employer; it is then
        // cut into pieces on punctuation, and the pieces are scanned for the company and the
        // title.
        string[] csgongsi = new string[] { "公司", "学校", "研究院", "集团", "旅社", "研究所", "厂", "事务所", "医院", "研究所", "研究中心", "银行", "华尔街英语",
            "网", "中学", "公学", "酒店", "中华", "饭店", "公寓" ,"Wall Street English","Group","School","University","College","Corp.","Co.","CO.","co ltd","Technology","Institute","store",
                                        "Firm","Inc.","GE","Ltd","Ltd.","LTD.","ltd","Company","COMPANY","Limited","International","Goverment","Government","PRICEWATERHOUSECOOPERS","Club","Inland Revenue","Factory",
                                        "LOGISTICS","Google","Coursera","RRJ","Abax","Temasek","China HQ","School","Center","Corporation","Centers","Co. Ltd.","Sdn Bhd" };
        // When a fragment contains one of these labels, the next fragment becomes the company. The
        // colon rewrite below puts a '^' after every colon, so a label and its value land in
        // separate fragments.
        string[] hangwei = new string[] { "Organization", "School:" };
        // In the second branch a piece that contains any of these is refused as a company, and
        // that branch's fallback search steps past fragments that contain them.
        string[] fenge = new string[] { "、", "/", "负责", "Type of", "Company Size", "Position","Dept", "th Company:", "1st Company:", "2nd Company:", "3rd Company:","change"," consumer",
                                          "协调", "等", "的", "experience" };
        // A fragment that contains any of these words, or any entry of qita, never opens a job,
        // even when a date range is found in it.
        string[] quchubiaoti = new string[] { "was", "were", "from", "can", " applied " };
        // Labels whose following fragment is taken as the title; they are checked after the pass
        // over the fragment's pieces.
        string[] aafu = new string[] { "Position:", " held:" };
        // A title candidate that contains any of these strings is rejected.
        string[] bbfu = new string[] { "NQA", "工作", "leaving", "change", "职责", "/", "公司", "学校", "医院", "研究所", "研究中心", "研究院", "从事", "、", "所", "及", "集团", "旅社", "研究所", "厂", "事务所", "协调", "等", "的", "experience" };
        string[] qita = new string[] { "元", "薪", "20000", "19999", "20001" };
        Point point=new Point("",0,0);
        Point point1 = new Point("", 0, 0);
        // Receives one TWorkNew per accepted date range, in text order.
        ArrayList FragmentationData = new ArrayList();

        experiences = experiences.Replace(" to:", "to");
        // Drops the comma before a year, so a date such as "May 5, 2010" stays in one fragment
        // once commas become separators below.
        experiences = experiences.Replace(", 19", " 19");
        experiences = experiences.Replace(", 20", " 20");

        experiences = experiences.Replace("_", "");
        // From here on '^' is the fragment separator. A bar starts a new fragment, while a comma
        // (full-width ones made ASCII) ends one.
        experiences = experiences.Replace("|", "^|");
        experiences = experiences.Replace(",", ",^");
        experiences = experiences.Replace("，", ",^");
        experiences = experiences.Replace("\t\t:\t", ":");

        experiences = experiences.Replace("\t\t\t", "\t");
        experiences = experiences.Replace("\t\t", "\t");
        experiences = experiences.Replace("\t\t", "\t");
        experiences = experiences.Replace("\t", "\t\r\n");
        experiences = experiences.Replace("\u0007", "\u0007\r\n");


        experiences = experiences.Replace(" \r\n", "\r\n");
        experiences = experiences.Replace("\xa0\r\n", "\r\n");
        experiences = experiences.Replace("\r\n\r\n", "\r\n\r\n");
        // Every line break is doubled, and a line break followed by a digit 1 to 7 gets another
        // break after that digit. This cuts a year at line start, such as 2015, into "2" and
        // "015"; the "2^0" and "1^9" rewrites further down join it again.
        experiences = experiences.Replace("\r\n", "\r\n\r\n");
        experiences = experiences.Replace("\r\n1", "\r\n1\r\n");
        experiences = experiences.Replace("\r\n2", "\r\n2\r\n");
        experiences = experiences.Replace("\r\n3", "\r\n3\r\n");
        experiences = experiences.Replace("\r\n4", "\r\n4\r\n");
        experiences = experiences.Replace("\r\n5", "\r\n5\r\n");
        experiences = experiences.Replace("\r\n6", "\r\n6\r\n");
        experiences = experiences.Replace("\r\n7", "\r\n7\r\n");
        experiences = experiences.Replace("till now   ", "till now\r\n");
               
        // Line breaks and double spaces become '^'. Colons (full-width ones made ASCII) and
        // semicolons get a '^' after them, so a label and its value become separate fragments.
        experiences = experiences.Replace("\r\n", "^");
        experiences = experiences.Replace("  ", "^");
        experiences = experiences.Replace(":", ":^");
        experiences = experiences.Replace("：", ":^");

        experiences = experiences.Replace(";", ";^");
        experiences = experiences.Replace("；", "；^");

        // String.Replace makes one left-to-right pass, so runs of '^' collapse in stages: five in
        // a row become "^^" after the first call and "^" after the third. A '^' before a colon is
        // dropped so the colon stays with its label.
        experiences = experiences.Replace("^^^^", "^");
        experiences = experiences.Replace("^^^", "^");
        experiences = experiences.Replace("^^", "^");
        experiences = experiences.Replace("^^", "^");
        experiences = experiences.Replace("^:", ":");
        experiences = experiences.Replace("^:", ":");
        experiences = experiences.Replace("^^", "^");
        // Keeps a company suffix in the same fragment as the name before it.
        experiences = experiences.Replace("^Co LTD", " Co LTD");


        experiences = experiences.Replace("--", "-");
        experiences = experiences.Replace("2^0", "20");
        experiences = experiences.Replace("1^9", "19");
        // Parentheses of both widths are removed, and the text inside them stays in place.
        experiences = experiences.Replace("（", "");
        experiences = experiences.Replace(")", "");

        experiences = experiences.Replace("）", "");
        experiences = experiences.Replace("(", "");


        int ii = 0;
        // Empty text yields null rather than an empty list.
        experiences = experiences.Trim();
        if (experiences == "")
        {
            return null;
        }
        // Strips leading separator characters one at a time, for at most 500 steps; if nothing is
        // left, the method returns null.
        string kaitoufu = experiences.Substring(0, 1);
        int bu = 0;
        while (kaitoufu == "\r\n" || kaitoufu == ":" || kaitoufu == "：" || kaitoufu == "^")
        {
            bu++;
            if (bu > 500)
            {
                break;
            }
            if (experiences.Length < ii)
            {
                break;
            }
            experiences = experiences.Substring(1, experiences.Length - 1);

            experiences = experiences.Trim();
            if (experiences == "")
            {
                return null;
            }
            kaitoufu = experiences.Substring(0, 1);
            ii += 1;
        }

        // Collapses '^' pairs again and splits. text1 holds the fragments in order, and empty
        // fragments can still occur.
        experiences = experiences.Replace("\r\n", "^");
        experiences = experiences.Replace("^^", "^");
        experiences = experiences.Replace("^^", "^");

        string[] text1 = experiences.Split(new char[] { '^' });
        // Time[0] of "9999" means no date range was found in the fragment; otherwise slots 1 to 6
        // hold the parts copied into the parallel arrays below.
        string[] Time = { "9999", "", "", "", "" };

        // jishu[k] is the fragment index where the k-th accepted job's date was found. Unused
        // slots keep 9999, which the second loop reads as "no next job"; the 22 slots match the
        // ii1 < 22 cap.
        int[] jishu = { 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999 };

        // Parallel arrays with one slot per accepted job, filled from Time[1] to Time[6] in that
        // order; only the first 22 slots can be written.
        string[] arrgongzuodanwei = { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
        string[] arrriqistart1 = { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
        string[] arrriqistart2 = { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
        string[] arrriqiend1 = { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
        string[] arrriqiend2 = { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
        string[] arrriqistart = { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };

        // ii1 counts accepted jobs, and ii3 is the index of the last one, against which each new
        // range is compared.
        int ii1 = 0;
        int ii3 = 0;
        // Stops one fragment short of the end, because Tbiaoge also reads the following fragment.
        for (int ii2 = 0; ii2 < text1.Length - 1 && ii1 < 22; ii2++)
        {
            string text2 = text1[ii2];
            // Tbiaoge sees the raw fragment and its successor; only the riqi3 fallback uses the
            // copy rewritten by ReplaceData.
            text2 = riqics.ReplaceData(text2);
            Time = riqics.Tbiaoge(text1[ii2], text1[ii2 + 1]);

            if (Time[0] == "9999")
            {
                Time = riqics.riqi3(text2, dataReg, Exfenge1);
            }

            if (Time[0] != "9999" && baohanvarcs.baohanvar(qita, text1[ii2]) == "" && baohanvarcs.baohanvar(quchubiaoti, text1[ii2]) == "")
            {
                // The first range found is always accepted; later ones are compared with the last
                // accepted range.
                if (ii1 == 0)
                {
                    arrgongzuodanwei[ii1] = Time[1];
                    arrriqistart1[ii1] = Time[2];
                    arrriqistart2[ii1] = Time[3];
                    arrriqiend1[ii1] = Time[4];
                    arrriqiend2[ii1] = Time[5];
                    arrriqistart[ii1] = Time[6];
                    jishu[ii1] = ii2;
                    ii1 += 1;
                    ii3 = ii1 - 1;
                }
                else
                {
                    int ac1 = 0;
                    // A date becomes a sortable key: first part times 100 plus second part. For
                    // example, Time[3] "2015" and Time[5] "3" give 201503. indexNowLess and ac1
                    // are the last accepted job's begin and end keys, and ac1 is 9999 when its end
                    // part is empty. Each slot must hold a numeric string, or Convert.ToInt32
                    // throws a FormatException.
                    int indexNowLess = Convert.ToInt32(arrriqistart2[ii3]) * 100 + Convert.ToInt32(arrriqiend2[ii3]);
                    if (arrriqiend1[ii3] == "")
                    {
                        ac1 = 9999;
                    }
                    else
                    {
                        ac1 = Convert.ToInt32(arrriqiend1[ii3]) * 100 + Convert.ToInt32(arrriqistart[ii3]);
                    }
                    // ff1 and ff2 are the new range's begin and end keys, built the same way.
                    int ff1 = Convert.ToInt32(Time[3]) * 100 + Convert.ToInt32(Time[5]);
                    int ff2 = Convert.ToInt32(Time[4]) * 100 + Convert.ToInt32(Time[6]);
                  

                    // The range is kept when its begin or its end lies outside the last kept
                    // range. A range fully inside it, such as 201601 to 201703 inside 201503 to
                    // 201806, is skipped.
                    if (ff1 < indexNowLess || ff1 > ac1 || ff2 < indexNowLess || ff2 > ac1)
                    {
                        // A range whose end field is 9999 is dropped only when it starts inside the
                        // last accepted job.
                        if (Time[4] != "9999" || ff1 < indexNowLess || ff1 > ac1)
                        {
                            arrgongzuodanwei[ii1] = Time[1];
                            arrriqistart1[ii1] = Time[2];
                            arrriqistart2[ii1] = Time[3];
                            arrriqiend1[ii1] = Time[4];
                            arrriqiend2[ii1] = Time[5];
                            arrriqistart[ii1] = Time[6];
                            jishu[ii1] = ii2;
                            ii1 += 1;
                            ii3 = ii1 - 1;
                        }
                    }
                }
            }
        }

        // ff5 is the fragment offset of the first job's date; the second branch starts each job's
        // search that many fragments before its date.
        int ff5 = jishu[0];
        // perjl < 21 keeps jishu[perjl + 1] within its 22 slots, so at most 21 jobs are returned.
        for (int perjl = 0; perjl < ii1 && perjl < 21; perjl++)
        {
            TWorkNew workExperience = new TWorkNew();

            int index1 = jishu[perjl];
            // For the last accepted job this reads an unused 9999 slot, which later means the job
            // runs to the end of the fragments.
            int index2 = jishu[perjl + 1];
            // When the first date sits in fragment 0, company and title are looked for from each
            // date fragment forward; otherwise the search starts ff5 fragments before it.
            if (jishu[0] == 0)
            {
                // Only this job's fragments, up to the next job's date, are searched. strCompany
                // and strTitle are each set only while still empty, so the first match wins.
                for (int ff = 0; ff < index2 - index1 && ff < text1.Length - index1; ff++)
                {
                    string aw = text1[index1 + ff];
                    aw = aw + "\r\n";
                    // A hangwei label makes the following fragment the company.
                    if (workExperience.strCompany.ToString() == "" && baohanvarcs.baohanvar(hangwei, aw) != "" && index1 + ff + 1 < text1.Length)
                    {
                        workExperience.strCompany = text1[index1 + ff + 1];
                    }
                    if (workExperience.strCompany.ToString() == "" && baohanvarcs.baohanvar(csgongsi, aw) != "")
                    {
                        string[] biao = new string[] { " ",".","?","-","—","―"," ",":","/","(",")","[","]","–","~","－","|","：","（","）"};
                        aw = baohanvarcs.replacetoone(biao, "^", aw);

                        string[] biao1 = aw.Split(new char[] { '^' });
                        for (int ef = 0; ef < biao1.Length; ef++)
                        {
                            // In this branch a piece can become the company only within the job's
                            // first five fragments.
                            if (ff < 5 && workExperience.strCompany.ToString() == "" && baohanvarcs.baohanvar(csgongsi, biao1[ef]) != "")
                            {
                                workExperience.strCompany = biao1[ef];
                            }
                            if (workExperience.strTitle.ToString() == "" && baohanvarcs.baohanvar(zhiwei, biao1[ef]) != "" && baohanvarcs.baohanvar(bbfu, biao1[ef]) == "")
                            {
                                workExperience.strTitle = biao1[ef];
                            }
                        }
                    }

                    // An aafu label makes the next fragment the title. Failing that, a whole
                    // fragment with a zhiwei keyword becomes the title, here without the bbfu
                    // check.
                    if (workExperience.strTitle.ToString() == "" && baohanvarcs.baohanvar(aafu, aw) != "" && index1 + ff + 1 < text1.Length)
                    {
                        workExperience.strTitle = text1[index1 + ff + 1];
                    }

                    if (workExperience.strTitle.ToString() == "" && baohanvarcs.baohanvar(zhiwei, aw) != "")
                    {
                        workExperience.strTitle = aw;
                    }
                }

                // 9999 marks the last job, whose detail runs to the end of text1.
                if (index2 == 9999)
                {
                    index2 = text1.Length;
                }
                // The detail is this job's fragments joined with their separators gone, starting
                // at the date fragment.
                for (int ee = index1; ee < index2 && ee < text1.Length; ee++)
                {
                    workExperience.strDetail = workExperience.strDetail + text1[ee];
                }
                // With no company found, the first non-empty fragment after the date is used. The
                // walk stops at the last fragment, which is then taken even if it is empty.
                if (workExperience.strCompany == "" && index1 + 1 < text1.Length)
                {
                    int dd = index1 + 1;
                    string aw = text1[dd];
                    int bb = 0;
                    while (dd <= text1.Length - 2 && (text1[dd] == "" && baohanvarcs.baohanvar(fenge, aw) == ""))
                    {

                        bb += 1;
                        if (bb > 500)
                        {
                            break;
                        }

                        dd += 1;
                        aw = text1[dd];
                        if (text1.Length <= dd + 1)
                        {
                            break;
                        }

                    }
                    workExperience.strCompany = text1[dd];
                }
            }
            else
            {
                // Scans from ff5 fragments before the date to at most nine after it, never
                // reaching the next job's date, and skips indexes outside text1. With ff5 = 3, a
                // date in fragment 20 and the next in 40, fragments 17 to 29 are read.
                for (int ff = -ff5; ff < 10 && ff < index2 - index1; ff++)
                {
                    if (index1 + ff > -1 && index1 + ff < text1.Length)
                    {
                        string aw = text1[index1 + ff];
                        aw = aw + "\r\n";
                        if (workExperience.strCompany.ToString() == "" && baohanvarcs.baohanvar(hangwei, aw) != "" && index1 + 1 + ff < text1.Length)
                        {
                            workExperience.strCompany = text1[index1 + 1 + ff];
                        }
                        if (baohanvarcs.baohanvar(csgongsi, aw) != "" && workExperience.strCompany.ToString() == "")
                        {
                            string[] biao = new string[] { " ", ".", "?", "-", "—", "―", " ", ":", "/", "(", ")", "[", "]", "–", "~", "－", "|", "：", "（", "）" };
                            aw = baohanvarcs.replacetoone(biao, "^", aw);
                            string[] biao1 = aw.Split(new char[] { '^' });
                            for (int ef = 0; ef < biao1.Length; ef++)
                            {
                                // Here a piece must also contain no fenge string to become the
                                // company, and no five-fragment limit applies.
                                if (workExperience.strCompany.ToString() == "" && baohanvarcs.baohanvar(csgongsi, biao1[ef]) != "" && baohanvarcs.baohanvar(fenge, biao1[ef]) == "")
                                {
                                    workExperience.strCompany = biao1[ef];
                                }
                                if (workExperience.strTitle.ToString() == "" && baohanvarcs.baohanvar(zhiwei, biao1[ef]) != "" && baohanvarcs.baohanvar(bbfu, biao1[ef]) == "")
                                {
                                    workExperience.strTitle = biao1[ef];
                                }
                            }
                        }
                        if (workExperience.strTitle.ToString() == "" && baohanvarcs.baohanvar(aafu, aw) != "" && index1 + 1 + ff < text1.Length)
                        {
                            workExperience.strTitle = text1[index1 + 1 + ff];
                        }

                        if (workExperience.strTitle.ToString() == "" && baohanvarcs.baohanvar(zhiwei, aw) != "" && baohanvarcs.baohanvar(bbfu, aw) == "")
                        {
                            workExperience.strTitle = aw;
                        }
                    }
                }

                // With no company found, the walk starts ff5 fragments before the date and steps
                // past empty fragments, the chosen title and fenge matches. At the end of text1 it
                // takes the last fragment it examined.
                if (workExperience.strCompany == "" && index1 + 1 < text1.Length && index1 - ff5 >= 0)
                {
                    int dddd = index1 - ff5;
                    string jjjjj = text1[dddd];
                    int bbb = 0;
                    while (text1[dddd] == "" || jjjjj.Trim() == workExperience.strTitle.Trim() || baohanvarcs.baohanvar(fenge, jjjjj) != "")
                    {

                        bbb += 1;
                        if (bbb > 500)
                        {
                            break;
                        }
                        if (text1.Length <= dddd + 1)
                        {
                            break;
                        }
                        dddd += 1;
                        jjjjj = text1[dddd];
                    }

                    workExperience.strCompany = text1[dddd];
                }
                if (index2 == 9999)
                {
                    // The loop below is also bounded by text1.Length, so the last job's detail
                    // ends with the final fragment.
                    index2 = text1.Length + ff5;
                }
                // As in the first branch, the detail starts at the date fragment, not at the
                // earlier header fragments searched for company and title.
                for (int ss1 = index1; ss1 < index2 && ss1 < text1.Length; ss1++)
                {
                    workExperience.strDetail = workExperience.strDetail + text1[ss1];
                }
            }
            // Begin is Time[3]/Time[5] and end is Time[4]/Time[6] of the accepted range, the same
            // pairs used for the keys above.
            workExperience.strBegin = arrriqistart2[perjl] + "/" + arrriqiend2[perjl];
            workExperience.strEnd = arrriqiend1[perjl] + "/" + arrriqistart[perjl];
            // An end of 9999 with a second part of 0 is reported as "now".
            if (workExperience.strEnd == "9999/0")
            {
                workExperience.strEnd = "now";
            }
            FragmentationData.Add(workExperience);

        }

        return FragmentationData;
    }

}
