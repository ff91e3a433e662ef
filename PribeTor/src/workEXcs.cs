/*
 * Splits free-form work-experience text, which may still hold table markup, into a DataTable with
 * one row per job. workEX turns <tr>, commas and <th into line breaks, collapses blank lines, cuts
 * out full-width bracketed spans, and then splits the text into lines. A line that riqics.riqi
 * accepts with the three date regexes, and that contains none of the salary markers, starts a job
 * that runs to the next start. Fields come from fixed offsets, then the next eight lines, then the
 * five lines before the start; each step fills only empty fields, except the title override taken
 * from the description.
 */
using System;
using System.Web;
using System.Data;
using System.Text.RegularExpressions;
using HtmlAgilityPack;

public class workEXcs
{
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
    /// Exfenge1 is passed to riqics.riqi2 for a long start line; zhiwei lists the words that mark a
    /// title line.
    /// </summary>
    public static DataTable workEX(string experiences, Regex dataReg1, Regex dataReg2, Regex dataReg3, string[] Exfenge1, string[] zhiwei)
	{
        #region 工作经历初步替换所有符号，换行，使行数增多，效果更好
            // Turning row starts and both comma forms into line breaks puts each item on its own
            // line; "<th" becomes a line starting with "&".
            experiences = experiences.Replace("<tr>", "\r\n");
            experiences = experiences.Replace(",", "\r\n");// 应对工作经历中有"，"现象
            experiences = experiences.Replace("，", "\r\n");
            experiences = experiences.Replace("<th", "\r\n&");
        #endregion 
            // A line containing any of these words is a company candidate.
            string[] cpstring = new string[] { "公司", "学校", "研究院", "集团", "旅社", "研究所", "厂", "事务所", "银行", "Group", "Company", "Corp.", "Co.", "Technology", "Firm", "Inc.", "GE", "Ltd" };
            string[] cpstring0 = new string[] { "、", "/", "负责", "" };// 消除职位中的“、”
            string[] cpstring1 = new string[] { "至今", "现在", "now","Now" };// 增加至今现在now
        string[] cpstring2 = new string[] { "工作", "职责", "/", "公司", "学校", "研究院", "从事", "、", "所", "及", "集团", "旅社", "研究所", "厂", "事务所" };// 消除匹配的公司
        string[] cpstring3 ={ "元", "薪", "20000", "19999", "20001" };// 匹配到不匹配的工资收入
        string[] cpstring4 ={ "职位", "职务" };// 从“职位两个字出发寻找职务和时间”
        string[] cpstring5 ={ "\r\n", "\r\n", " " };// 后面
        DataTable dt = new DataTable("datatable");
            dt.Columns.Add("start", typeof(string));
            dt.Columns.Add("end", typeof(string));
            dt.Columns.Add("company_name", typeof(string));
            dt.Columns.Add("description", typeof(string));
            dt.Columns.Add("title", typeof(string));
            dt.Columns.Add("is_current", typeof(string));
        #region 以括号为分割线，减小公司名和职位重复的情况
        // 最好是考虑到括号，不然会有乱码
            while (experiences.Contains("\r\n\r\n"))
            {
                // Collapsing repeated CRLF pairs keeps blank lines from counting toward the fixed
                // line offsets used below.
                experiences = experiences.Replace("\r\n\r\n", "\r\n");
            }
            // For each "（", the first later "）" that leaves text on both sides is found, and the
            // span from "（" to "）" inclusive is cut out. For example, "X公司（B）\r\nY" becomes
            // "X公司\r\nY". A bracket at the very start or end of the text is left in place.
            for (int i = 0; i < experiences.Length; i++)
            {
                if (experiences.Substring(i, 1) == "（")
                {
                    for (int j = i + 1; j < experiences.Length; j++)
                    {
                        if (experiences.Substring(j, 1) == "）")
                        {
                            string leftBracket = experiences.Substring(0, i);
                            string rightBracket = experiences.Substring(j + 1, experiences.Length - j - 1);
                            if (leftBracket != "" && rightBracket != "")
                            {
                                experiences = leftBracket + rightBracket;
                                break;
                            }
                        }
                    }
                }
            }
        #endregion 
            // Lines are split on ^ after this replacement, so a ^ already in the text also splits
            // a line.
            experiences = experiences.Replace("\r\n", "^");
         string[] fulltextvar01 = experiences.Split('^');
        // Holds one job start index per line, plus a trailing 0 slot after the last start.
        int[] paratpye = new int[fulltextvar01.Length + 1];// 段落编号
        int parajishu = 0;// 总段落数量

        for (int k = 0; k < fulltextvar01.Length; k++)//找段落编号
        {
            string parastring = fulltextvar01[k];
            // cpstring3 has no empty entry, so baohanvar returns "" only when the line contains
            // none of the salary markers.
            if (riqics.riqi(parastring, dataReg1, dataReg2, dataReg3) == true && (baohanvarcs.baohanvar(cpstring3, fulltextvar01[k])) == "")
            {
                paratpye[parajishu] = k;
                parajishu++;
            }
        }
        for (int m = 0; m < parajishu; m++)// 分割和存储
        {
            DataRow Mrow = dt.NewRow();
            int mbeg = paratpye[m];
            // The slot after the last found start is still 0, so 0 means "no next job" and the
            // block runs to the end of the lines.
            int mend = paratpye[m + 1];
            if (mend == 0)
            {
                mend = fulltextvar01.Length;
            }
            #region 先来解决比较精确的关系数组
                string[] adnB = new string[] { "", "" };
                // A short date line (under 8 chars) is taken as a bare start date, and the company
                // is assumed three lines further down, when that line exists.
                if (fulltextvar01[mbeg].Length < 8)
                {
                    Mrow["start"] = fulltextvar01[mbeg];
                    if (mbeg + 3 < fulltextvar01.Length)
                    {
                        Mrow["company_name"] = fulltextvar01[mbeg + 3];
                    }
                }
                else
                {
                    // For a longer line, element 0 of riqics.riqi2's result is the start. Of the
                    // first ten characters of element 1, those that baohanvarcs.Iszimu rates 1 are
                    // joined to form end.
                    adnB = riqics.riqi2(Exfenge1, fulltextvar01[mbeg]);
                    Mrow["start"] = adnB[0];
                    char[] adnBchar = adnB[1].ToCharArray();
                    for (int j = 0; j < adnBchar.Length && j < 10; j++)
                    {
                        char char2 = adnBchar[j];
                        if (baohanvarcs.Iszimu(char2) == 1)
                        {
                            Mrow["end"] = Mrow["end"] + char2.ToString();
                        }
                    }
                    // Later steps fill company only while it is still empty, so this next line
                    // wins when it is non-empty.
                    if (mbeg + 1 < fulltextvar01.Length)
                    {
                        Mrow["company_name"] = fulltextvar01[mbeg + 1];
                    }
                }
                #endregion
            #region 再来解决不确定元素
                // Looks at up to eight lines after the start, stopping at the next start. While
                // end is empty, it takes the first date-like line under 17 characters, or else the
                // first line containing 至今, 现在 or now.
                for (int j = 0; j < (mend - mbeg - 1) && j < 8; j++)
                {
                    string jstr = fulltextvar01[mbeg + j + 1];
                    if ((riqics.riqi(jstr, dataReg1, dataReg2, dataReg3)) && jstr.Length < 17 && (Mrow["end"].ToString()) == "")
                    {
                        Mrow["end"] = jstr;
                    }
                    if ((baohanvarcs.panduan(cpstring1, jstr)) && (Mrow["end"].ToString()) == "")
                    {
                        Mrow["end"] = jstr;
                    }
                    // A company line must name a company word, be under 30 chars, and contain none
                    // of the cpstring0 markers 、, / and 负责; only then does baohanvar reach the
                    // last marker, "", which every string contains, and return "", so the test passes.
                    if (((baohanvarcs.baohanvar(cpstring, jstr)) != "") && jstr.Length < 30)
                    {
                        if ((Mrow["company_name"].ToString()) == "" && (baohanvarcs.baohanvar(cpstring0, jstr)) == "")
                        {
                            Mrow["company_name"] = jstr;
                        }
                    }
                    // A title line contains a zhiwei word, is under 14 characters and contains
                    // none of cpstring2. cpstring2 has no empty entry, so the marker test passes
                    // only when none is present.
                    if (((baohanvarcs.baohanvar(zhiwei, jstr)) != "") && jstr.Length < 14)
                    {
                        if ((Mrow["title"].ToString()) == "" && (baohanvarcs.baohanvar(cpstring2, jstr)) == "")
                        {
                            Mrow["title"] = jstr;
                        }
                    }
                }
            #endregion 
            #region  向前5行查找公司和职位
                for (int j = -5; j < 1; j++)
                {
                    if (mbeg + j > -1)
                    {
                        {
                            string jstr = fulltextvar01[mbeg + j];
                            if (((baohanvarcs.baohanvar(cpstring, jstr)) != "") && jstr.Length < 30)
                            {
                                if ((Mrow["company_name"].ToString()) == "" && (baohanvarcs.baohanvar(cpstring0, jstr)) == "")
                                {
                                    Mrow["company_name"] = jstr;
                                }
                            }
                            if (((baohanvarcs.baohanvar(zhiwei, jstr)) != "") && jstr.Length < 14)
                            {
                                if ((Mrow["title"].ToString()) == "" && (baohanvarcs.baohanvar(cpstring2, jstr)) == "")
                                {
                                    Mrow["title"] = jstr;
                                }
                            }
                        }
                    }
                }
            #endregion 
            #region 6行之后添加进入描述
                for (int j = 5; j < (mend - mbeg) && j < (fulltextvar01.Length - mbeg); j++)
                {
                    Mrow["description"] = Mrow["description"] + "\r\n" + fulltextvar01[mbeg + j];
                }
            #endregion 
            #region  判断工作title
                // When the description contains 职位 or 职务, the title found above is replaced by
                // what baohanvarcs.location2full returns for it, with CRLF and space passed as
                // terminators.
                if ((baohanvarcs.baohanvar(cpstring4, Mrow["description"].ToString())) != "")
                {
                    Mrow["title"] = baohanvarcs.location2full(cpstring4, Mrow["description"].ToString(), cpstring5);
                }
            #endregion 
            Mrow["is_current"] = "0";
            // An end of "今" or no end means the job is ongoing, stored as "至今"; an end of 至今,
            // 现在 or now marks the job current.
            if (Mrow["end"].ToString() == "今" || Mrow["end"].ToString() == "")
            {
                Mrow["end"] = "至今";
            }
            if (baohanvarcs.panduan(cpstring1, Mrow["end"].ToString()))
            {
                Mrow["is_current"] = "1";
            }
            // A block of exactly two lines (the start plus one) gets that single following line as
            // its description, which the offset-5 loop never reaches.
            if ((mend - mbeg) == 2)
            {
                Mrow["description"] = fulltextvar01[mbeg + 1];
            }
            dt.Rows.Add(Mrow);
            }
            return dt;
      }
}
