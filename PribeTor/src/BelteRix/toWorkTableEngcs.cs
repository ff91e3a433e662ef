/*
 * Splits the work-history text of a profile into one TWorkNew per date range. The text is cut into
 * '^'-separated segments, with breaks added after punctuation and removed again inside years and
 * company suffixes. A scan keeps each segment where riqi3 finds a range, skipping salary-related
 * lines and ranges nested in the previous kept one, and records its index in number. Each kept
 * range then takes its company and title from nearby segments and its detail from the segments up
 * to the next kept date. The search runs forward from the date when the first segment is a date,
 * and around the date otherwise.
 */
using System;
using System.Web;

using System.Collections;
using System.Text.RegularExpressions;
namespace BelteRix 
{
    public class toWorkTableEngcs
    {
        /// <summary>
        /// Groups a string with two integers, set once by the constructor; workEXByArrayList
        /// creates two instances holding "" and zeros.
        /// </summary>
        public class Point
        {
            
            public string shuzu0;
            public int shuzu1;
            public int shuzu2;

            public Point(string shuzu0, int  shuzu1, int shuzu2)
            {
                this.shuzu0 = shuzu0;
                this.shuzu1 = shuzu1;
                this.shuzu2 = shuzu2;
            }
        }

        /// <summary>
        /// Returns null when the text is empty after cleanup, and an empty list when no segment
        /// holds a range; otherwise it returns TWorkNew items in text order. zhiwei is the title
        /// word list, and dataReg and Exfenge1 are passed to riqi3 unchanged.
        /// </summary>
        public static ArrayList workEXByArrayList(string experiences, Regex dataReg, string[] Exfenge1, string[] zhiwei)
        {

            // A segment is taken as a company when baohanvar returns non-empty for strCompany and
            // "" for yiduicishu; firstTitle and secondTitle are labels whose following segment
            // becomes the company or the title.
            string[] strCompany = {"Company","Ltd","Ltd.","LTD.","ltd", "Limited","International","Goverment","Government","China", "Wall Street English", "Group", "School", "University", "College",
               "Corp.", "Co.","CO.", "co ltd", "Technology", "Institute","store","Firm","Inc.","INC.","GE","PRICEWATERHOUSECOOPERS", "Club","GROUP",
               "公司","学校","研究院","集团","旅社","研究所","厂","事务所","银行","Inland Revenue","Factory","LOGISTICS","Google","Coursera","RRJ", "Abax", "Temasek","China HQ","School",
               "Center","Corporation","Centers","Co. Ltd.","Co. Ltd","LTD","Sdn Bhd","Hotel","SUITES","INTERCONTINENTAL","company","Academy","International","Sanofi","Amer Spor","Farfet","INDIT",
               " INTERNATIONAL","SCHOOL;","Forever21","ESPRIT","TNT Worldwide","EXPO"};
            string[] firstTitle = { "Organization", "School:", "Organization", "Employer" };
            // yiduicishu also makes the company fallback loops skip a segment; yiduicishu2 and
            // youguanzi stop a segment from counting as a date line; notTitle stops a zhiwei match
            // from becoming the title.
            string[] yiduicishu = { "、", "负责", "Type of", "Company Size", "Position", "Dept", "th Company:", "1st Company:", "2nd Company:", "3rd Company:" ,"change", " consumer", "experience", " is ", " to ", " are ", "experience" };// 17
            string[] yiduicishu2 = { "was", "were", "from", " applied " };
            string[] secondTitle = { "Position:", " held:", "Position\t", "Duties" };
            string[] notTitle = { "NQA", "工作", "leaving", "change", "September", " is ", " to ", " can ", " before", " look ", "I ", "职责", "公司", "学校", "研究院", "从事", "、", "所", "及", "集团", "旅社", "研究所", "厂", "事务所" };
            string[] youguanzi = { "元", "薪", "20000","19999","20001" };
           
            Point shuzu1 = new Point("", 0, 0);

            Point shuzu2 = new Point("", 0, 0);

            ArrayList resultDT = new ArrayList();

            experiences = riqics.delkongpo(experiences);

            experiences = experiences.Replace("_", "");  // 针对最终结果中的字符串_（在学习归来中）
            experiences = experiences.Replace("-\t", "-");  //  针对最终结果中的字符串-\t（在学习归来中）

            // '^' is the break used by the Split below. ".20" turns into "/20" before periods gain
            // a break, so "03.2015" stays whole as "03/2015".
            experiences = experiences.Replace("|", "^|");  // 如果tab都替换了，匹配不出来
            experiences = experiences.Replace(".20", "/20");  // 如果tab都替换了，匹配不出来
            // Commas, periods, colons and semicolons keep their character and gain a break after
            // it, e.g. "Beijing, China" becomes "Beijing,^ China".
            experiences = experiences.Replace(",", ",^");   // 防止字符串都在同一段
            experiences = experiences.Replace("  to  ", "to");// 防止字符串都在同一段
            experiences = experiences.Replace("\r\n", "^");
            experiences = experiences.Replace("\t", "^");
            experiences = experiences.Replace(".", ".^");
            // This CRLF is added after the CRLF-to-'^' step, so it survives until the second CRLF
            // replace just before splitting.
            experiences = experiences.Replace("till now   ", "till now\r\n");
            experiences = experiences.Replace("  ", "^");
            // Full-width colons become ASCII ":^", while full-width semicolons keep their own
            // form.
            experiences = experiences.Replace(":", ":^");
            experiences = experiences.Replace("：", ":^");
            experiences = experiences.Replace(";", ";^");
            experiences = experiences.Replace("；", "；^");
            experiences = riqics.delkuohao(experiences);

            // Collapses runs of breaks: four or three become one, and the repeated "^^" passes
            // catch pairs left by earlier ones.
            experiences = experiences.Replace("^^^^", "^");
            experiences = experiences.Replace("^^^", "^");
            experiences = experiences.Replace("^^", "^");

            experiences = experiences.Replace("^^", "^");
            // Removes a break in front of a colon so the colon stays with its label: "Position  :"
            // becomes "Position^:^" above and "Position:^" here.
            experiences = experiences.Replace("^:", ":");
            experiences = experiences.Replace("^:", ":");
            experiences = experiences.Replace("^^", "^");
            // Rejoins a company suffix that a break had split off.
            experiences = experiences.Replace("^Co LTD", " Co LTD"); 
            experiences = experiences.Replace("--", "-");
            // Rejoins years cut by a break, e.g. "2^015" becomes "2015", so riqi3 sees the full
            // year.
            experiences = experiences.Replace("2^0", "20");
            experiences = experiences.Replace("1^9", "19");
            experiences = riqics.deljianpo(experiences);

            
          
         
            // myint counts removed characters; with count44 it bounds the stripping loop below.
            int myint = 0;
            experiences = experiences.Trim();
            if (experiences == "") { return null; }
            
            string aaaa = experiences[0].ToString();
            int count44 = 0;
            // Strips leading ':', '：' and '^' one character at a time, re-trimming after each, and
            // returns null if nothing is left.
            while (aaaa == "\r\n" || aaaa == ":" || aaaa == "：" || aaaa == "^")
            {
                count44++;
                if (count44 > 500) { break;  }
                if (experiences.Length < myint) { break; }
                experiences = experiences.Substring(1, experiences.Length - 1);
                experiences = experiences.Trim();
                if (experiences == "") { return null; }
                aaaa = experiences[0].ToString();
                myint++;
            }
            

            // CRLFs still present, such as those added after "till now", also become breaks.
            experiences = experiences.Replace("\r\n", "^"); // 返回的数据会多出一个row（显示时去掉）
            string[] eff = experiences.Split('^');
            
            int b = eff.Length;
            // temp receives riqi3's result for one segment: temp[0] is "9999" when no range was
            // found, and temp[1] to temp[6] fill start, end, start1, end1, start2 and end2 in that
            // order.
            string[] temp = { "9999","","","","" }; //用于存储每次循环比如“9/1991-1/1996”的这段话的循环
            // number holds the segment index of each kept range; the entries still at 9999 mark
            // the end, because the output loop reads number[y + 1].
            int[] number = { 9999,9999, 9999, 9999, 9999 ,9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999 };  //存储所拆分字符串中有日期的序列数
            string[] start = { "", "", "", "", ""  , "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" }; //存储时间段中第一个时间的年月部分
            string[] end = { "", "", "", "", ""  , "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };//存储时间段中第二个时间的年月部分
            string[] start2 = { "", "", "", "", ""  , "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };//存储时间段中第一个时间的日部分
            string[] end2 = { "", "", "", "", ""  , "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };//存储时间段中第二个时间的日部分
            string[] end1 = { "", "", "", "", ""  , "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };//存储时间段中第二个时间的月份
            string[] start1 = { "", "", "", "", ""  , "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };//存储时间段中第一个时间的月份
            int k = 0;
            int nump = 0;
            // k < 22 leaves number[k] at 9999 after the loop, so the last range always sees the
            // sentinel as its successor; the string arrays have 26 slots.
            for (int i = 0; i < b && k < 22; i++)  // 找到所拆分字符串中有日期的序列数，存储在数组的数字中
            {
                string index1 = eff[i];
                index1 = riqics.ReplaceData(index1);
                
                temp = riqics.riqi3(index1, dataReg, Exfenge1);

                // A segment counts as a date line only when riqi3 finds a range and baohanvar
                // returns "" for both youguanzi and yiduicishu2; for example, a line containing
                // 20000 is not taken.
                if (temp[0] != "9999" && baohanvarcs.baohanvar(youguanzi,eff[i])=="" && baohanvarcs.baohanvar(yiduicishu2, eff[i]) == "") // 如果字符串中不包含工资相关的词语
                {
                    // The first range is always kept; nump then points at the last kept range.
                    if (k == 0)  //单独处理第一个时间段
                    {
                        start[k] = temp[1];
                        end[k] = temp[2];
                        start1[k] = temp[3];
                        end1[k] = temp[4];
                        start2[k] = temp[5];
                        end2[k] = temp[6];
                        number[k] = i;
                        k++;
                        nump = k - 1;
                    }
                    else
                    {
                        // End holds the previous kept range's start key and Begin its end key,
                        // each computed as first part × 100 + second part; e.g. "2015" and "3"
                        // give 201503. A previous range with an empty end1 gets Begin 9999.
                        int Begin = 0;
                        int End = Convert.ToInt32(start1[nump]) * 100 + Convert.ToInt32(start2[nump]);
                        if (end1[nump] == "")  //如果最后一项为空也就是没有最后的结束时间，那它是最大的数
                        {

                            Begin = 9999;
                            
                        }
                        else { Begin = Convert.ToInt32(end1[nump])*100 + Convert.ToInt32(end2[nump]); } //换换年月的姓名+日的形式

                        // t1 and t2 are the new range's start and end keys, built the same way; an
                        // open end of "9999" and "0" gives 999900.
                        int t1 = Convert.ToInt32(temp[3]) * 100 + Convert.ToInt32(temp[5]);
                        int t2 = Convert.ToInt32(temp[4]) * 100 + Convert.ToInt32(temp[6]);

                        // A range lying wholly inside the previous kept one is dropped, e.g.
                        // 201503–201506 inside 201501–201812.
                        if (t1 >= End && t1 <= Begin && t2 >= End && t2 <= Begin)    //如果找到最后时间段的合适的时间左边界，那这个时间段作废
                        {

                        }
                        else
                        {
                            // An end value of "9999" means the range is open. Such a range is
                            // dropped only when it starts inside the previous range.
                            if (temp[4] != "9999" || t1 < End || t1 > Begin)
                            {
                                start[k] = temp[1];
                                end[k] = temp[2];
                                start1[k] = temp[3];
                                end1[k] = temp[4];

                                start2[k] = temp[5];
                                end2[k] = temp[6];

                                // Records the segment index so the output loop can bound this
                                // range by its neighbours.
                                number[k] = i;
                                k++;
                                nump = k - 1;
                            }
                        }
                    }
                }

            }
            
            // numend is the index of the first kept date line. A value of 0 means the text opens
            // with a date, so each entry is read forward from its date; otherwise company and
            // title may stand before it.
            int numend = number[0];
            for (int y = 0; y < k; y++)
            {
                TWorkNew w = new TWorkNew();
                int begin = number[y];
                // last is the next kept range's segment index, or 9999 for the final range.
                int last = number[y + 1];

                if (number[0] == 0)  // 以时间开始为主
                {
                    // Scans from the date up to the next date. The first firstTitle label or
                    // strCompany match sets the company; when baohanvar4 returns "-1" after the
                    // first segment, the segment before it is used instead.
                    for(int j=0;j< last-begin && j<( eff.Length-begin ) ; j++)
                    {
                       
                        string testdata2 = eff[begin + j];
                                    // The CRLF appended here stays in strCompany and strTitle when
                                    // the segment itself is stored.
                                    testdata2 = testdata2 + "\r\n"; //避免公司名称出现在最后一位无法匹配问题
                        if (baohanvarcs.baohanvar(firstTitle, testdata2)!="" && w.strCompany.ToString() == "" && begin + j + 1 < eff.Length)
                        {
                            w.strCompany = eff[begin + j + 1];   // 如果已经匹配到公司名称，那就不匹配了
                        }
                        if (baohanvarcs.baohanvar(strCompany, testdata2) != "" && w.strCompany.ToString() == "" && baohanvarcs.baohanvar(yiduicishu,testdata2)=="") // 如果已经匹配到公司名称，那就不匹配了
                        {
                            
                            w.strCompany =  testdata2;
                            if (baohanvarcs.baohanvar4(strCompany, testdata2) == "-1"  && j > 0)
                            {
                                w.strCompany = eff[begin + j - 1];
                            }
                        }
                        if (baohanvarcs.baohanvar(secondTitle, testdata2) != "" && w.strTitle.ToString() == "" && begin + j + 1 < eff.Length)
                        {
                            w.strTitle = eff[begin + j + 1];
                        }
                        if (baohanvarcs.baohanvar(zhiwei, testdata2) != "" && baohanvarcs.baohanvar(notTitle, testdata2) == "" && w.strTitle.ToString() == "")
                        {
                            w.strTitle = testdata2;
                           
                        }
                    }
                    if (last == 9999)  //最后一项
                    {
                        // With no following date, the detail runs to the last segment.
                        last = eff.Length;
                    }
                    for (int t = begin + 1; t < last && t < eff.Length; t++)   //循环查找两个时间点的其他部分
                    {
                        // Detail joins the segments after the date, up to the next date, with no
                        // separator.
                        w.strDetail = w.strDetail + eff[t];
                    }
                    // Fallback company: the first segment after the date that is not empty, not
                    // the title and not a yiduicishu match, stopping at the last segment. Trimming
                    // both sides makes the title test ignore the appended CRLF.
                    if (w.strCompany == "" && begin + 1 < eff.Length) // 如果没匹配到公司名称，那取时间后面一个值
                    {
                        
                        int m = begin + 1;
                        string testdata = eff[m];
                        int count55 = 0;
                        while (m <= eff.Length - 2  && (eff[m] == "" || testdata.Trim() == w.strTitle.Trim() || baohanvarcs.baohanvar(yiduicishu, testdata) != ""))
                        {
                            count55++;
                            if (count55 > 500) { break; }
                            m++;
                            testdata = eff[m];
                            if (eff.Length <= m + 1) break;
                        }
                        w.strCompany = eff[m];
                    }
                }
                else  // 以时间结束为主
                {

                    // Looks from numend segments before the date to 9 after it, stopping before
                    // the next date; e.g. a first date at segment 3 and this date at 12 gives
                    // segments 9 to 21 at most. The bounds test skips indexes outside eff.
                    for (int j = -numend; j < 10 && j < last - begin; j++) //如果在时间的上10行找到公司和职位直接匹配
                    {
                        if (begin + j > -1 && begin + j < eff.Length)
                        {
                            string testdata2 = eff[begin + j];
                            testdata2 = testdata2 + "\r\n"; //避免公司名称出现在最后一位无法匹配问题
                            if (baohanvarcs.baohanvar(firstTitle, testdata2) != "" && w.strCompany.ToString() == "" && begin + 1 + j < eff.Length)
                            {
                                w.strCompany = eff[begin + 1 + j];   // 如果已经匹配到公司名称，那就不匹配了
                            }
                            if (baohanvarcs.baohanvar(strCompany, testdata2) != "" && w.strCompany.ToString() == "" && baohanvarcs.baohanvar(yiduicishu, testdata2) == "") // 如果已经匹配到公司名称，那就不匹配了
                            {
                                w.strCompany = testdata2;
                                if (baohanvarcs.baohanvar4(strCompany, testdata2) == "-1"  && j > 0)
                                {
                                    w.strCompany = eff[begin + j - 1];
                                }
                            }
                            if (baohanvarcs.baohanvar(secondTitle, testdata2) != "" && w.strTitle.ToString() == "" && begin + 1 + j < eff.Length)
                            {
                                w.strTitle = eff[begin + 1 + j];
                            }
                            if (baohanvarcs.baohanvar(zhiwei, testdata2) != "" && baohanvarcs.baohanvar(notTitle, testdata2) == "" && w.strTitle.ToString() == "")
                            {
                                w.strTitle = testdata2;
                               
                            }
                        }
                    }
                    // Fallback company: starts numend segments before the date and steps forward
                    // past empty, title and yiduicishu segments, stopping at the last segment.
                    if (w.strCompany == "" && begin + 1 < eff.Length && begin - numend >= 0) // 如果没匹配到公司名称，那取时间前面一个值
                    {
                        int m = begin - numend;
                        string testdata = eff[m];
                        int count3 = 0;
                        while (eff[m] == "" || testdata.Trim() == w.strTitle.ToString().Trim() || baohanvarcs.baohanvar(yiduicishu, testdata) != "")
                        {
                            count3++;
                            if (count3 > 500) { break; }
                            if (eff.Length <= m + 1) break;
                            m++;
                            testdata = eff[m];
                        }
                        w.strCompany = eff[m];
                    }

                    if (last == 9999)  //最后一项
                    {
                        // eff.Length + numend only lifts the cap; the t < eff.Length test still
                        // ends the detail at the last segment.
                        last = eff.Length + numend;
                    }
                    for (int t = begin + 1; t < last && t < eff.Length; t++)   //循环查找两个时间点的其他部分
                    {
                        w.strDetail = w.strDetail + eff[t];
                    }
                }

                // Dates are stored as their two parts joined by "/"; an open end of "9999" and "0"
                // becomes "now".
                w.strBegin = start1[y] + "/" + start2[y];

                w.strEnd = end1[y] + "/" + end2[y];
                if (w.strEnd == "9999/0") { w.strEnd = "now"; }
                resultDT.Add(w);
            }

            return resultDT;
        }

        
        
    }

    }
