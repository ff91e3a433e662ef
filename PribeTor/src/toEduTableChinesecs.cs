/*
 * Breaks an education or work history block into entries. Field boundaries are first rewritten to
 * '^', and the text is then split into pieces. Pieces from which riqics yields a date become entry
 * anchors, up to 12 of them. Each anchor produces a TWorkNew whose institution, title, joined
 * detail text, begin and end are drawn from the pieces up to the next anchor. When the first
 * anchor is piece 0, an entry's data is read after its date; otherwise the read window is shifted
 * back by that first anchor's index. The entries are returned in an ArrayList, or null when
 * nothing remains after trimming.
 */
using System;
using BelteRix;
using System.Linq;
using HtmlAgilityPack;
using System.Text.RegularExpressions;
using System.Web;
using System.Collections;

// 这里是解析简历中教育和工作经历模块
public class toEduTableChinesecs
{
    public class Point
    {
        public string shuzu0;
        public Int32 shuzu1;
        public Int32 shuzu2;

        public Point(string shuzu0, Int32 shuzu1, Int32 shuzu2)
        {
            this.shuzu0 = shuzu0;
            this.shuzu1 = shuzu1;
            this.shuzu2 = shuzu2;
        }
    }


    #region 按照^将教育信息切割，放入ArrayList中，每个结点为对象,存储四个值---
    public static ArrayList EducationEXByArrayList(string experiences, Regex dataReg, string[] Exfenge1, string[] zhiwei)
    {
        // A piece containing any of these words is not accepted as a date anchor.
        string[] startCompanyStrings = { " from ", " was ", " were ", " with ", " in " }; //该字符串数组用于标识单位的开始；
        string[] CompanyStrings = { "UNIVERSITY", "University", "College", "Technikon", "Online course", "大学", "学院", "学校", "学院", "University", "UNVERSITY", "college", "COLLEGE", "Institute", "School", "Group", "Université", "course", "Office", "office", "Diego", "MoE", "县", "市", "Firm" }; //该字符串数组用于标识单位的关键字(扩充时只能在最后加在数组内部会引起错乱)
        string[] TitleStrings = { "负责", "", "Type of" };//该字符串数组用于标识职位的辅助关键字；
        string[] salaries = { "元", "薪" };//该字符串数组用于过滤工资；
        ArrayList edus = new ArrayList(); //用于保存处理之后的信息（信息以类似链表的方式保存，每个结点为对象）
        experiences = experiences.Replace("\t1997", "1997");//对非正常时间格式进行简单处理，参考格式：1997\t09/2000
        experiences = experiences.Replace(", 20", " 20");
        experiences = experiences.Replace(", 19", " 19");
        experiences = experiences.Replace("from \t", " from ");
        // Double spaces, tabs, line breaks, colons, semicolons, commas, pipes and parentheses all
        // become '^' boundaries, and later passes collapse repeated '^'. The order matters because
        // each Replace works on the output of the one before it.
        experiences = experiences.Replace("  ", "^");//去除无用字符串
        experiences = experiences.Replace("|", "|^");//如下replace为替换字符但未加^
        experiences = experiences.Replace("¢", "^");
        experiences = experiences.Replace(",", ",^");
        experiences = experiences.Replace("\t\t\t", "\t");
        experiences = experiences.Replace("\t\t", "\t");
        experiences = experiences.Replace("\t\t", "\t");
        experiences = experiences.Replace("\t", "^");
        experiences = experiences.Replace("\a", "\a^");
        experiences = experiences.Replace(" \r\n", "\r\n");
        experiences = experiences.Replace("\u00A0\r\n", "\r\n");
        experiences = experiences.Replace("\r\n\r\n", "\r\n^");
        experiences = experiences.Replace("\r\n", "\r\n^");
        experiences = experiences.Replace("\r\n1", "\r\n1^");
        experiences = experiences.Replace("\r\n2", "\r\n2^");
        experiences = experiences.Replace("\r\n3", "\r\n3^");
        experiences = experiences.Replace("\r\n4", "\r\n4^");
        experiences = experiences.Replace("\r\n5", "\r\n5^");
        experiences = experiences.Replace("\r\n6", "\r\n6^");
        experiences = experiences.Replace("\r\n7", "\r\n7^");
        experiences = experiences.Replace("\u00A0 ", "^");
        experiences = experiences.Replace("  ", "^");
        experiences = experiences.Replace(":", ":^");
        experiences = experiences.Replace("：", ":^"); //去除无用字符
        experiences = experiences.Replace("  ", "^"); //去除无用字符
        experiences = experiences.Replace("(", "^(");
        experiences = experiences.Replace(")", "^)");
        experiences = experiences.Replace(";", ";^");
        experiences = experiences.Replace("；", "；^"); //去除无用字符
        experiences = experiences.Replace("^ ", "^"); //去除无用字符
        experiences = experiences.Replace("^^^", "^");
        experiences = experiences.Replace("^^^", "^");
        experiences = experiences.Replace("^^^", "^");
        experiences = experiences.Replace("^^", "^");
        experiences = experiences.Replace("^^", "^");
        experiences = experiences.Replace("--", "-");
        experiences = experiences.Replace("2\r\n0", "20");
        experiences = experiences.Replace("1\r\n9", "19");
        experiences = experiences.Replace("|", "^"); 
        experiences = experiences.Replace("^\r\n", "\r\n");
        experiences = experiences.Replace("^Co LTD", " Co LTD");
        Int16 t = 0;
        experiences = experiences.Trim();//将experiences去掉首尾空格
        if (experiences == "")
        {
            return null;
        }
        // Leading '^', ':' and full-width colons are removed one at a time, trimming after each,
        // so that the first split piece holds content; the loop stops after 500 removals.
        string temporary_string = experiences[0].ToString();
        Int32 fei = 0;
        //处理字符串首部多余的字符，使切割时不会产生多余的字符串,使切割后的字符串中间仅有值而没有多余的字符
        while (temporary_string == "\r\n" || temporary_string == "^" || temporary_string == ":" || temporary_string == "：")
        {
            fei++;
            if (fei > 500)
            {
                break;
            }
            if (experiences.Length < t)
            {
                break;
            }
            experiences = experiences.Substring(1, experiences.Length - 1); //去掉该字符
            experiences = experiences.Trim();
            if (experiences == "")
            {
                return null;
            }
            temporary_string = experiences[0].ToString(); //更新判断用字符串数组

            t++;
        }

        // Line breaks still present become boundaries too, and doubled '^' is collapsed once more
        // before splitting.
        experiences = experiences.Replace("\r\n", "^");
        experiences = experiences.Replace("^^", "^");
        string[] experienceByeles = experiences.Split('^'); //切割，将有限的字符串变为数组



        //一切准备就绪开始处理
        string[] eduBegTim = { "9999", "", "", "", "" }; //保存简历开始时间
        // Filled with 9999 so the slot after the last anchor reads 9999, which the second loop
        // takes as "no next anchor"; with at most 12 anchors, timeindex2[i + 1] stays within its
        // 22 slots.
        Int32[] timeindex2 = { 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999, 9999 }; //保存简历开始时间所在的字符串索引（）
        string[] arr_time = { "", "", "", "", "", "", "", "", "", "", "", "", "" }; //保存时间区间变量
        string[] timeRegexBegin = { "", "", "", "", "", "", "", "", "", "", "", "", "" }; //时间截取
        string[] timeRegexEnd = { "", "", "", "", "", "", "", "", "", "", "", "", "" }; //时间收缩
        string Inedustry = "";
        Int32 count = 0;
        // Stops one piece early because Tbiaoge also reads the following piece.
        for (Int32 i = 0; i < experienceByeles.Length - 1 && count < 12; i++) //简历中出现下一个日期时，即获取日期开始地址
        {
            string experienceByele = experienceByeles[i];
            experienceByele = riqics.ReplaceData(experienceByele);

            //标准化-年月-年月的格式
            experienceByele = experienceByele.Replace(" to ", "-");
            experienceByele = experienceByele.Replace("至", "-");
            // A "9999" in slot 0 means no date was found; riqiEdu is then tried on the normalized
            // piece with dataReg and Exfenge1.
            eduBegTim = riqics.Tbiaoge(experienceByeles[i], experienceByeles[i + 1]); //标准日期格式切割

            if (eduBegTim[0] == "9999")
            {
                eduBegTim = riqics.riqiEdu(experienceByele, dataReg, Exfenge1);//拼装格式
            }
            //获得字符中上一个和下一个日期 所在的字符串数组

            if (eduBegTim[0] != "9999" && baohanvarcs.baohanvar(salaries, experienceByeles[i]) == "" && baohanvarcs.baohanvar(startCompanyStrings, experienceByeles[i]) == "")
            {
                arr_time[count] = eduBegTim[1];
                timeRegexBegin[count] = eduBegTim[2];
                timeRegexEnd[count] = eduBegTim[3];
                Inedustry = eduBegTim[4];
                timeindex2[count] = i + 0;
                count++;                       //用于计数有效的日期区间段
                i++;                           //每个日期自己相加
            }
        }
        //开始对简历进行切割
        int last_timeindex = timeindex2[0]; //获取开始日期所在切割后的字符串数组的下标



        for (Int32 i = 0; i < count; i++)
        {
            TWorkNew teducation = new TWorkNew();


            int kaishi = timeindex2[i];
            int jieshu = timeindex2[i + 1];
            //通过开始日期的索引来判断时间是在字符传的前面还是后面,教育经历的上一个日期的索引是零所以先判断1
            if (timeindex2[0] == 0)
            {
                // Scans from the anchor up to two pieces before the next anchor, or up to the end
                // of the array when there is none.
                for (Int32 k = 0; k < jieshu - kaishi - 1&&k<experienceByeles.Length - kaishi; k++)
                {
                    string experqq = experienceByeles[kaishi + k];
                    //使用替换函数替换
                    experqq += "\r\n";
                    // The first piece with an institution keyword is cut at spaces, punctuation
                    // and the digits 1 and 2. The first part with an institution keyword becomes
                    // the company and the first part with a zhiwei keyword becomes the title.
                    // Failing that, a whole piece with a zhiwei keyword becomes the title.
                    if (teducation.strCompany.ToString() == "" && baohanvarcs.baohanvar(CompanyStrings, experqq) != "")
                    {
                        string[] replaceCharDistances = { " ", ".", "?", "-", "—", "―", " ", ":", "/", "(", ")", "[", "]", "–", "~", "－", "|", "：", "（", "）", "1", "2" };
                        experqq = baohanvarcs.replacetoone(replaceCharDistances, "^", experqq);
                        string[] test = experqq.Split(new char[] { '^' });
                        for (int s = 0; s < test.Length; s++)
                        {
                            if (teducation.strCompany.ToString() == "" && baohanvarcs.baohanvar(CompanyStrings, test[s]) != "")
                            {
                                teducation.strCompany = test[s];
                            }
                            if (teducation.strTitle.ToString() == "" && baohanvarcs.baohanvar(zhiwei, test[s]) != "")
                            {
                                teducation.strTitle = test[s];
                            }
                        }
                    }
                    if (teducation.strTitle.ToString() == "" && baohanvarcs.baohanvar(zhiwei, experqq) != "")
                    {
                        teducation.strTitle = experqq;
                    }
                }

                // With no next anchor the detail runs to the last piece.
                if (jieshu == 9999)
                {
                    jieshu = experienceByeles.Length;
                }


                // Pieces are concatenated without separators, from the anchor up to the next
                // anchor.
                for (Int32 k = kaishi; k < jieshu && k < experienceByeles.Length; k++)   //切割返回所有教育信息
                {
                    teducation.strDetail = teducation.strDetail + experienceByeles[k];
                }

                //教育描述



                if (teducation.strCompany == "" && (kaishi + 1) < experienceByeles.Length)  //当学校名字为空时进行处理
                {
                    Int32 p = kaishi + 1;
                    string zifu = experienceByeles[p];
                    Int32 fei1 = 0;
                    while (experienceByeles[p] == "" || zifu.Trim() == teducation.strTitle.Trim() || baohanvarcs.baohanvar(TitleStrings, zifu) != "")
                    {
                        fei1++;
                        if (fei1 > 500)
                        {
                            break;
                        }
                        if (experienceByeles.Length <= p + 1)
                        {
                            break;
                        }
                        p++;
                        zifu = experienceByeles[p];
                    }
                    teducation.strCompany = experienceByeles[p];
                }
            }


            //工作经历，判断日期为后一个时（在此情形下，当简历中出现的工作时间，先出现临近的时间段，后出现它上面的相关的信息描述）
            else
            {
                // Dates follow their descriptions here, so the window opens last_timeindex pieces
                // before the anchor. For example, a first anchor at 3, this anchor at 10 and the
                // next at 17 scan pieces 7 to 16. Indices outside the array are skipped.
                for (Int32 k = -last_timeindex; k < (jieshu - kaishi); k++)
                {
                    if (kaishi + k > -1 && kaishi + k < experienceByeles.Length)
                    {
                        string experqq = experienceByeles[kaishi + k];
                        //使用替换函数替换
                        if (teducation.strCompany.ToString() == "" && baohanvarcs.baohanvar(CompanyStrings, experqq) != "")
                        {
                            string[] replaceCharDistances = { " ", ".", "?", "-", "—", "―", " ", ":", "/", "(", ")", "[", "]", "–", "~", "－", "|", "：", "（", "）", "1", "2" };
                            experqq = baohanvarcs.replacetoone(replaceCharDistances, "^", experqq);
                            string[] test = experqq.Split(new char[] { '^' });
                            for (int s = 0; s < test.Length; s++)
                            {
                                if (teducation.strCompany.ToString() == "" && baohanvarcs.baohanvar(CompanyStrings, test[s]) != "")
                                {
                                    teducation.strCompany = test[s];
                                }
                                if (teducation.strTitle.ToString() == "" && baohanvarcs.baohanvar(zhiwei, test[s]) != "")
                                {
                                    teducation.strTitle = test[s];
                                }
                            }
                        }
                        if (baohanvarcs.baohanvar(zhiwei, experqq) != "" && teducation.strTitle.ToString() == "")
                        {
                            teducation.strTitle = experqq;
                        }
                    }

                }


                if (jieshu == 9999)
                {
                    // Adding last_timeindex makes the detail loop's bound work out to the array
                    // length.
                    jieshu = experienceByeles.Length + last_timeindex; //记录下一个日期的索引
                }
                // The detail uses the same backward shift; in the example above it joins pieces 7
                // to 13.
                for (Int32 k = kaishi - last_timeindex; k < (jieshu - last_timeindex) && k < experienceByeles.Length; k++) //进行字符的切割
                {
                    if (k >= 0)
                    {
                        teducation.strDetail = teducation.strDetail + experienceByeles[k];
                    }
                }


            }




            teducation.strBegin = arr_time[i];
            // strEnd takes the value riqics returned in slot 2 of its result for this anchor.
            teducation.strEnd = timeRegexBegin[i];
            edus.Add(teducation); //将对象添加到集合中
        }

        return edus; //集合返回
    }
    #endregion
}
