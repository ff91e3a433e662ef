/*
 * Reformats free-text work and project descriptions into lines separated by CRLF, using nothing
 * but chained string replacements and a few guards. Both methods run the same pipeline. First they
 * turn "§" into a break, drop "^" and map a few HTML entities to symbols. Then they put a break
 * before known field labels and list markers, and after full-width semicolons and full stops, and
 * collapse runs of empty lines. Because broad replacements also hit digits inside years, larger
 * numbers and acronyms, later steps rejoin those false splits, so the order of steps matters.
 * Neither method keeps state between calls.
 */
using System;
using System.Data.SqlClient;
using HtmlAgilityPack;

namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        #region FormatCompanyDetail
        /// <summary>
        /// Takes a non-null string (a null argument throws at the first Length access) and returns
        /// the reformatted text. Unlike FormatProjectDetail, it drops one leading closing bracket,
        /// and when no numbered "1." list is detected it breaks after every dot and then repairs
        /// decimals. It also has extra repair steps at the end for file extensions, domains, 2020s
        /// years and letter markers such as "a.".
        /// </summary>
        public string FormatCompanyDetail(string strDetail)
        {
            // The length guard keeps Substring away from very short strings; a string of one or
            // two characters keeps its leading bracket.
            if (strDetail.Length > 2)
            {
                // A full-width or ASCII closing bracket at the start is dropped once, so "）abc"
                // becomes "abc".
                if (strDetail.Substring(0, 1) == "）" || strDetail.Substring(0, 1) == ")")
                {
                    strDetail = strDetail.Substring(1, strDetail.Length - 1);
                }
            }
            // "§" must become CRLF before the entity replacements, because each entity is only
            // mapped to its symbol when a CRLF follows it. So "&#9733;§" becomes "&#9733;\r\n" and
            // then "★".
            strDetail = strDetail.Replace("§", "\r\n").Replace("^", "").Replace("&#9733;\r\n", "★").Replace("&#9632;\r\n", "■").Replace("&#8730;\r\n", "√").Replace("&#8220;\r\n", "“").Replace("&#8221;\r\n", "”");
            // Puts a break before each field label, circled number and bullet, and after each
            // full-width semicolon and full stop. The three collapse passes at the end shrink a
            // run of up to eight consecutive breaks to one, since each Replace pass roughly halves
            // a run (8→4→2→1).
            strDetail = strDetail.Replace("项目介绍:", "\r\n项目介绍:").Replace("①", "\r\n①").Replace("②", "\r\n②").Replace("③", "\r\n③").Replace("④", "\r\n④").Replace("●", "\r\n●").Replace("◆", "\r\n◆").Replace("■", "\r\n■").Replace("；", "；\r\n").Replace("。", "。\r\n").Replace("工作职责:", "\r\n工作职责:").Replace("职务：", "\r\n职务：").Replace("企业介绍：", "\r\n企业介绍：").Replace("工作描述：", "\r\n工作描述：").Replace("包括：", "包括：\r\n").Replace("工作成果：", "\r\n工作成果：").Replace("所任职位：", "\r\n所任职位：").Replace("所属部门：", "\r\n所属部门：").Replace("离职原因：", "\r\n离职原因：").Replace("职位描述：", "\r\n职位描述：").Replace("汇报对象:", "\r\n汇报对象:").Replace("工作职责与主要业绩：", "\r\n工作职责与主要业绩：").Replace("行业类别：", "\r\n行业类别：").Replace("担任职位：", "\r\n担任职位：").Replace("职位类别：", "\r\n职位类别：").Replace("职责业绩：", "\r\n职责业绩：").Replace("工作地点：", "\r\n工作地点：").Replace("职责业绩:", "\r\n职责业绩:").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
            // "公司规模：" contains "规模：", so the shorter label only gets its own line when the longer
            // one is absent. Otherwise the company-size label would be split in the middle. The ">
            // 0" test also skips a match at the very start, where a break would only add a blank
            // line.
            if (strDetail.IndexOf("公司规模：") < 0 && strDetail.IndexOf("规模：") > 0)
            {
                strDetail = strDetail.Replace("规模：", "\r\n规模：");
            }
            // The longer label contains the shorter one, so only one of the two replacements runs.
            // Running both would put a break inside "主要工作内容：". Because the test is "> 0", a match
            // at index 0 goes to the else branch.
            if (strDetail.IndexOf("主要工作内容：") > 0)
            {
                strDetail = strDetail.Replace("主要工作内容：", "\r\n主要工作内容：");
            }
            else
            {
                strDetail = strDetail.Replace("工作内容：", "\r\n工作内容：");
            }
            // Numbered "、" markers are only broken out when "1、" exists and "2、" appears after the
            // first character, so a lone "1、" is left alone.
            if (strDetail.IndexOf("1、") >= 0 && strDetail.IndexOf("2、") > 0)
            {
                // Two-digit markers are handled before one-digit ones, but the next line still
                // hits their last digit. "11、" becomes "\r\n11、" here and "\r\n1\r\n1、" on the
                // next line; the chain below repairs it.
                strDetail = strDetail.Replace("11、", "\r\n11、").Replace("12、", "\r\n12、").Replace("13、", "\r\n13、").Replace("14、", "\r\n14、").Replace("15、", "\r\n15、").Replace("16、", "\r\n16、").Replace("17、", "\r\n17、").Replace("18、", "\r\n18、").Replace("19、", "\r\n19、");
                strDetail = strDetail.Replace("1、", "\r\n1、").Replace("2、", "\r\n2、").Replace("3、", "\r\n3、").Replace("4、", "\r\n4、").Replace("5、", "\r\n5、").Replace("6、", "\r\n6、").Replace("7、", "\r\n7、").Replace("8、", "\r\n8、").Replace("9、", "\r\n9、").Replace("10、", "\r\n10、");
            }
            // Repairs the splits made above. "1\r\n1、" becomes "\r\n11、", and "h\r\n5" becomes
            // "h5" again. The leftover doubled breaks are then collapsed. Example: "A11、B" ends up
            // as "A\r\n11、B".
            strDetail = strDetail.Replace("h\r\n5", "h5").Replace("H\r\n5", "H5").Replace("1\r\n1、", "\r\n11、").Replace("1\r\n2、", "\r\n12、").Replace("1\r\n3、", "\r\n13、").Replace("1\r\n4、", "\r\n14、").Replace("1\r\n5、", "\r\n15、").Replace("1\r\n6、", "\r\n16、").Replace("1\r\n7、", "\r\n17、").Replace("1\r\n8、", "\r\n18、").Replace("1\r\n9、", "\r\n19、").Replace("2\r\n1、", "\r\n21、").Replace("2\r\n2、", "\r\n22、").Replace("3\r\n1、", "\r\n31、").Replace("3\r\n2、", "\r\n32、").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
            // The dotted-list branch needs "1.", "2." and "3.", and no "199", "200" or "201", so
            // that text with such year-like digit runs is not broken at every "N.". Otherwise the
            // else branch breaks after each dot and then rejoins the dots that are followed by
            // digits.
            if (strDetail.IndexOf("1.") >= 0 && strDetail.IndexOf("2.") > 0 && strDetail.IndexOf("3.") > 0 && strDetail.IndexOf("199") < 0 && strDetail.IndexOf("200") < 0 && strDetail.IndexOf("201") < 0)
            {
                // As with the "、" markers, "1." also matches inside "11." and "21.". For example
                // "11." becomes "1\r\n1.", which the next line turns into "\r\n11.".
                strDetail = strDetail.Replace("1.", "\r\n1.").Replace("2.", "\r\n2.").Replace("3.", "\r\n3.").Replace("4.", "\r\n4.").Replace("5.", "\r\n5.").Replace("6.", "\r\n6.").Replace("7.", "\r\n7.").Replace("8.", "\r\n8.").Replace("9.", "\r\n9.").Replace("10.", "\r\n10.").Replace("11.", "\r\n11.").Replace("12.", "\r\n12.").Replace("13.", "\r\n13.").Replace("14.", "\r\n14.").Replace("15.", "\r\n15.").Replace("16.", "\r\n16.").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                strDetail = strDetail.Replace("1\r\n1.", "\r\n11.").Replace("1\r\n2.", "\r\n12.").Replace("1\r\n3.", "\r\n13.").Replace("1\r\n4.", "\r\n14.").Replace("1\r\n5.", "\r\n15.").Replace("1\r\n6.", "\r\n16.").Replace("1\r\n7.", "\r\n17.").Replace("1\r\n8.", "\r\n18.").Replace("1\r\n9.", "\r\n19.");
            }
            else
            {
                // Every dot gets a break after it. "v2.0 done." becomes "v2.\r\n0 done.\r\n" and
                // is turned back into "v2.0 done.\r\n" by the next line.
                strDetail = strDetail.Replace(".", ".\r\n");
                strDetail = strDetail.Replace(".\r\n0", ".0").Replace(".\r\n1", ".1").Replace(".\r\n2", ".2").Replace(".\r\n3", ".3").Replace(".\r\n4", ".4").Replace(".\r\n5", ".5").Replace(".\r\n6", ".6").Replace(".\r\n7", ".7").Replace(".\r\n8", ".8").Replace(".\r\n9", ".9");
                // A digit followed by a dot is kept with the text after it, so "step 3.\r\nX"
                // becomes "step 3.X". This also rejoins sentences that end in a digit.
                strDetail = strDetail.Replace("1.\r\n", "1.").Replace("2.\r\n", "2.").Replace("3.\r\n", "3.").Replace("4.\r\n", "4.").Replace("5.\r\n", "5.").Replace("6.\r\n", "6.").Replace("7.\r\n", "7.").Replace("8.\r\n", "8.").Replace("9.\r\n", "9.");
            }
            // Full-width digits with "、" are only broken out when both the first and the second
            // marker appear.
            if (strDetail.IndexOf("１、") >= 0 && strDetail.IndexOf("２、") >= 0)
            {
                strDetail = strDetail.Replace("１、", "\r\n１、").Replace("２、", "\r\n２、").Replace("３、", "\r\n３、").Replace("４、", "\r\n４、").Replace("５、", "\r\n５、").Replace("６、", "\r\n６、");
            }
            // This block is skipped when a bracketed "（1）" or "（1)" exists, because "1）" inside
            // "（1）" would otherwise become "（\r\n1）". The blocks further down handle those
            // bracketed forms instead.
            if (strDetail.IndexOf("1）") >= 0 && strDetail.IndexOf("2）") >= 0 && strDetail.IndexOf("（1）") < 0 && strDetail.IndexOf("（1)") < 0)
            {
                strDetail = strDetail.Replace("1）", "\r\n1）").Replace("2）", "\r\n2）").Replace("3）", "\r\n3）").Replace("4）", "\r\n4）").Replace("5）", "\r\n5）").Replace("6）", "\r\n6）").Replace("7）", "\r\n7）").Replace("8）", "\r\n8）").Replace("9）", "\r\n9）").Replace("10）", "\r\n10）").Replace("11）", "\r\n11）").Replace("12）", "\r\n12）").Replace("13）", "\r\n13）").Replace("14）", "\r\n14）").Replace("15）", "\r\n15）").Replace("16）", "\r\n16）");
                // Rejoins two-digit markers in place, without a break before them: "11）" split
                // into "1\r\n1）" becomes "11）" again.
                strDetail = strDetail.Replace("1\r\n1）", "11）").Replace("1\r\n2）", "12）").Replace("1\r\n3）", "13）").Replace("1\r\n4）", "14）").Replace("1\r\n5）", "15）").Replace("1\r\n6）", "16）");
                // A "0" that precedes a split marker is joined back, so sequences such as "01）"
                // stay on one line.
                strDetail = strDetail.Replace("0\r\n1）", "01）").Replace("0\r\n2）", "02）").Replace("0\r\n3）", "03）").Replace("0\r\n4）", "04）").Replace("0\r\n5）", "05）").Replace("0\r\n6）", "06）").Replace("0\r\n7）", "07）").Replace("0\r\n8）", "08）").Replace("0\r\n9）", "09）");
            }
            // The same steps for ASCII closing brackets, skipped when "(1)" or "（1)" is present,
            // so that "(1)" is not broken into "(\r\n1)".
            if (strDetail.IndexOf("1)") >= 0 && strDetail.IndexOf("2)") >= 0 && strDetail.IndexOf("(1)") < 0 && strDetail.IndexOf("（1)") < 0)
            {
                strDetail = strDetail.Replace("1)", "\r\n1)").Replace("2)", "\r\n2)").Replace("3)", "\r\n3)").Replace("4)", "\r\n4)").Replace("5)", "\r\n5)").Replace("6)", "\r\n6)").Replace("7)", "\r\n7)").Replace("8)", "\r\n8)").Replace("9)", "\r\n9)").Replace("10)", "\r\n10)").Replace("11)", "\r\n11)").Replace("12)", "\r\n12)").Replace("13)", "\r\n13)").Replace("14)", "\r\n14)").Replace("15)", "\r\n15)").Replace("16)", "\r\n16)");
                strDetail = strDetail.Replace("1\r\n1)", "11)").Replace("1\r\n2)", "12)").Replace("1\r\n3)", "13)").Replace("1\r\n4)", "14)").Replace("1\r\n5)", "15)").Replace("1\r\n6)", "16)");
                strDetail = strDetail.Replace("0\r\n1)", "01)").Replace("0\r\n2)", "02)").Replace("0\r\n3)", "03)").Replace("0\r\n4)", "04)").Replace("0\r\n5)", "05)").Replace("0\r\n6)", "06)").Replace("0\r\n7)", "07)").Replace("0\r\n8)", "08)").Replace("0\r\n9)", "09)");
            }
            // Markers with full-width brackets on both sides are split only when both "（1）" and
            // "（2）" occur.
            if (strDetail.IndexOf("（1）") >= 0 && strDetail.IndexOf("（2）") >= 0)
            {
                strDetail = strDetail.Replace("（1）", "\r\n（1）").Replace("（2）", "\r\n（2）").Replace("（3）", "\r\n（3）").Replace("（4）", "\r\n（4）").Replace("（5）", "\r\n（5）").Replace("（6）", "\r\n（6）").Replace("（7）", "\r\n（7）").Replace("（8）", "\r\n（8）").Replace("（9）", "\r\n（9）").Replace("（10）", "\r\n（10）").Replace("（11）", "\r\n（11）").Replace("（12）", "\r\n（12）").Replace("（13）", "\r\n（13）").Replace("（14）", "\r\n（14）").Replace("（15）", "\r\n（15）").Replace("（16）", "\r\n（16）");
            }
            // This handles the mixed form, with a full-width opening bracket and an ASCII closing
            // one, up to 16.
            if (strDetail.IndexOf("（1)") >= 0 && strDetail.IndexOf("（1)") >= 0)
            {
                strDetail = strDetail.Replace("（1)", "\r\n（1)").Replace("（2)", "\r\n（2)").Replace("（3)", "\r\n（3)").Replace("（4)", "\r\n（4)").Replace("（5)", "\r\n（5)").Replace("（6)", "\r\n（6)").Replace("（7)", "\r\n（7)").Replace("（8)", "\r\n（8)").Replace("（9)", "\r\n（9)").Replace("（10)", "\r\n（10)").Replace("（11)", "\r\n（11)").Replace("（12)", "\r\n（12)").Replace("（13)", "\r\n（13)").Replace("（14)", "\r\n（14)").Replace("（15)", "\r\n（15)").Replace("（16)", "\r\n（16)");
            }
            // Chinese numerals one to eight with "、" are broken out only when the first two both
            // occur.
            if (strDetail.IndexOf("一、") >= 0 && strDetail.IndexOf("二、") >= 0)
            {
                strDetail = strDetail.Replace("一、", "\r\n一、").Replace("二、", "\r\n二、").Replace("三、", "\r\n三、").Replace("四、", "\r\n四、").Replace("五、", "\r\n五、").Replace("六、", "\r\n六、").Replace("七、", "\r\n七、").Replace("八、", "\r\n八、");
            }
            // A digit followed by "?" is rewritten as a "、" marker on its own line. This must run
            // before the step below that deletes every remaining "?".
            if (strDetail.IndexOf("1?") >= 0 && strDetail.IndexOf("2?") >= 0)
            {
                strDetail = strDetail.Replace("1?", "\r\n1、").Replace("2?", "\r\n2、").Replace("3?", "\r\n3、").Replace("4?", "\r\n4、").Replace("5?", "\r\n5、").Replace("6?", "\r\n6、").Replace("7?", "\r\n7、").Replace("8?", "\r\n8、").Replace("9?", "\r\n9、");
            }
            // A digit left alone on a line is joined to the next line, so "\r\n1\r\nX" becomes
            // "\r\n1X".
            strDetail = strDetail.Replace("\r\n1\r\n", "\r\n1").Replace("\r\n2\r\n", "\r\n2");
            // Lines holding only a vertical tab are dropped. The four collapse passes then shrink
            // runs of up to sixteen breaks to one.
            strDetail = strDetail.Replace("\r\n\u000B\r\n", "\r\n").Replace("\r\n\u000B\r\n", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
            // Strips one leading CRLF, but only when the text is longer than six characters.
            if (strDetail.Length > 6 && strDetail.Substring(0, 2) == "\r\n")
            {
                strDetail = strDetail.Substring(2, strDetail.Length - 2);
            }
            // Trim removes surrounding whitespace, including breaks. Every "?" is then deleted,
            // including question marks in the text itself.
            strDetail = strDetail.Trim().Replace("?", "");
            // On text longer than three characters, one leading comma, dot, semicolon, colon or
            // "、" (ASCII or full-width) is dropped. Only the first such character goes, so ",,x"
            // keeps one comma.
            if (strDetail.Length > 3)
            {
                if (strDetail.Substring(0, 1) == "，" || strDetail.Substring(0, 1) == "," || strDetail.Substring(0, 1) == "." || strDetail.Substring(0, 1) == "。" || strDetail.Substring(0, 1) == ";" || strDetail.Substring(0, 1) == "；" || strDetail.Substring(0, 1) == ":" || strDetail.Substring(0, 1) == "：" || strDetail.Substring(0, 1) == "、")
                {
                    strDetail = strDetail.Substring(1, strDetail.Length - 1);
                }
            }
            if (strDetail.Length > 6 && strDetail.Substring(0, 4) == "\r\n")
            {
                strDetail = strDetail.Substring(4, strDetail.Length - 4);
            }
            // Rejoins years that the "、" steps split. "2010、" became "20\r\n10、" through the "10、"
            // replacement, and this turns it back.
            strDetail = strDetail.Replace("20\r\n10、", "2010、").Replace("20\r\n11、", "2011、").Replace("20\r\n12、", "2012、").Replace("20\r\n13、", "2013、").Replace("20\r\n14、", "2014、").Replace("20\r\n15、", "2015、").Replace("20\r\n16、", "2016、").Replace("20\r\n17、", "2017、").Replace("20\r\n18、", "2018、").Replace("20\r\n19、", "2019、");
            // One-digit markers split years as well. For example "2015、" became "201\r\n5、"
            // through the "5、" replacement and is rejoined here.
            strDetail = strDetail.Replace("201\r\n1、", "2011、").Replace("201\r\n2、", "2012、").Replace("201\r\n3、", "2013、").Replace("201\r\n4、", "2014、").Replace("201\r\n5、", "2015、").Replace("201\r\n6、", "2016、").Replace("201\r\n7、", "2017、").Replace("201\r\n8、", "2018、").Replace("201\r\n9、", "2019、");
            // Rejoins short upper-case terms that contain a break, such as "B2\r\nB" back to "B2B"
            // and "A\r\nI" back to "AI".
            strDetail = strDetail.Replace("B2\r\nB", "B2B").Replace("B2\r\nC", "B2C").Replace("O2\r\nO", "O2O").Replace("V\r\nI", "VI").Replace("A\r\nI", "AI");
            // More letter codes before a "、" that contain a break are rejoined, such as "PQ\r\nC、"
            // back to "PQC、".
            strDetail = strDetail.Replace("L\r\nG、", "LG、").Replace("F\r\nD、", "FD、").Replace("PQ\r\nC、", "PQC、").Replace("PQ\r\nA、", "PQA、").Replace("OQ\r\nC、", "OQC、");
            // Rejoins any remaining "1\r\n1、" to "19、" splits in place. Unlike the earlier repair,
            // this adds no break before them.
            strDetail = strDetail.Replace("1\r\n1、", "11、").Replace("1\r\n2、", "12、").Replace("1\r\n3、", "13、").Replace("1\r\n4、", "14、").Replace("1\r\n5、", "15、").Replace("1\r\n6、", "16、").Replace("1\r\n7、", "17、").Replace("1\r\n8、", "18、").Replace("1\r\n9、", "19、");
            // A full-width semicolon is followed by a break, so a doubled semicolon would
            // otherwise sit on two lines; the pair collapses to one.
            strDetail = strDetail.Replace("；\r\n；", "；");
            // Joins an "&amp;" entity to the text after it and turns it into "&".
            strDetail = strDetail.Replace("&amp;\r\n", "&");
            // A pipe character is kept on the same line as the text that follows it.
            strDetail = strDetail.Replace("|\r\n", "|");
            // Standard codes and acronyms split before their last character are rejoined, for
            // example "ISO900\r\n1、" back to "ISO9001、".
            strDetail = strDetail.Replace("ISO900\r\n1、", "ISO9001、").Replace("ISO2700\r\n1、", "ISO27001、").Replace("O\r\nA、", "OA、").Replace("ED\r\nI、", "EDI、").Replace("ID\r\nC、", "IDC、");
            // Keeps two compound labels whole, and gives the project-description label its own
            // line.
            strDetail = strDetail.Replace("项目\r\n职务：", "项目职务：").Replace("项目描述：", "\r\n项目描述：").Replace("工作\r\n职务", "工作职务");
            // A closing bracket after a full-width full stop moves up to that stop, and the break
            // goes after the bracket. Dots in ".js" and ".com" are rejoined after the else branch
            // split them.
            strDetail = strDetail.Replace("。\r\n）", "。）\r\n").Replace(".\r\njs", ".js").Replace(".\r\ncom", ".com");
            // Rejoins 2020s years. The dotted-list guard does not test for "202", so "2021." can
            // become "202\r\n1." through the "1." replacement; it is repaired here.
            strDetail = strDetail.Replace("202\r\n0.", "2020.").Replace("202\r\n1.", "2021.").Replace("202\r\n2.", "2022.").Replace("202\r\n3.", "2023.").Replace("202\r\n4.", "2024.").Replace("202\r\n5.", "2025.");
            // The same repair for the split forms of 2017 to 2019.
            strDetail = strDetail.Replace("20\r\n19.", "2019.").Replace("20\r\n18.", "2018.").Replace("20\r\n17.", "2017.");
            // Letter list markers "a." to "f." and ")." stay with the text after them, undoing the
            // break added after each dot.
            strDetail = strDetail.Replace("a.\r\n", "a.").Replace("b.\r\n", "b.").Replace("c.\r\n", "c.").Replace("d.\r\n", "d.").Replace("e.\r\n", "e.").Replace("f.\r\n", "f.").Replace(").\r\n", ").");
            // The result uses CRLF as its only inserted line separator. Outer whitespace was
            // trimmed earlier, but the later repair steps can still leave a leading break.
            return strDetail;
        }
        #endregion

        #region FormatProjectDetail
        /// <summary>
        /// Runs the same pipeline as FormatCompanyDetail, with these differences. It adds a break
        /// before the responsibility-description label and does not drop a leading bracket. Its
        /// dotted-list branch needs only "1." and "2.", and also excludes "202" and "%". It has no
        /// else branch, so dots are never split. It keeps fewer final repairs. A null argument
        /// throws at the first Replace.
        /// </summary>
        public string FormatProjectDetail(string strDetail)
        {
            // Again, "§" becomes CRLF first so that the entity replacements, which expect a CRLF
            // after each entity, can match.
            strDetail = strDetail.Replace("§", "\r\n").Replace("^", "").Replace("&#9733;\r\n", "★").Replace("&#9632;\r\n", "■").Replace("&#8730;\r\n", "√").Replace("&#8220;\r\n", "“").Replace("&#8221;\r\n", "”");
            strDetail = strDetail.Replace("责任描述：", "\r\n责任描述：").Replace("项目介绍:", "\r\n项目介绍:").Replace("①", "\r\n①").Replace("②", "\r\n②").Replace("③", "\r\n③").Replace("④", "\r\n④").Replace("●", "\r\n●").Replace("◆", "\r\n◆").Replace("；", "；\r\n").Replace("。", "。\r\n").Replace("工作职责:", "\r\n工作职责:").Replace("职务：", "\r\n职务：").Replace("企业介绍：", "\r\n企业介绍：").Replace("工作描述：", "\r\n工作描述：").Replace("包括：", "包括：\r\n").Replace("工作成果：", "\r\n工作成果：").Replace("所任职位：", "\r\n所任职位：").Replace("所属部门：", "\r\n所属部门：").Replace("离职原因：", "\r\n离职原因：").Replace("职位描述：", "\r\n职位描述：").Replace("汇报对象:", "\r\n汇报对象:").Replace("工作职责与主要业绩：", "\r\n工作职责与主要业绩：").Replace("行业类别：", "\r\n行业类别：").Replace("担任职位：", "\r\n担任职位：").Replace("职位类别：", "\r\n职位类别：").Replace("职责业绩：", "\r\n职责业绩：").Replace("工作地点：", "\r\n工作地点：").Replace("职责业绩:", "\r\n职责业绩:").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
            // Skipped when "公司规模：" is present, because that label contains "规模：" and would be cut
            // in two.
            if (strDetail.IndexOf("公司规模：") < 0 && strDetail.IndexOf("规模：") > 0)
            {
                strDetail = strDetail.Replace("规模：", "\r\n规模：");
            }

            // Only one of these runs, because "主要工作内容：" contains "工作内容：".
            if (strDetail.IndexOf("主要工作内容：") > 0)
            {
                strDetail = strDetail.Replace("主要工作内容：", "\r\n主要工作内容：");
            }
            else
            {
                strDetail = strDetail.Replace("工作内容：", "\r\n工作内容：");
            }
            if (strDetail.IndexOf("1、") >= 0 && strDetail.IndexOf("2、") > 0)
            {
                // Two-digit "、" markers go first. The one-digit pass below still splits them, and
                // the repair chain that follows rejoins them.
                strDetail = strDetail.Replace("11、", "\r\n11、").Replace("12、", "\r\n12、").Replace("13、", "\r\n13、").Replace("14、", "\r\n14、").Replace("15、", "\r\n15、").Replace("16、", "\r\n16、").Replace("17、", "\r\n17、").Replace("18、", "\r\n18、").Replace("19、", "\r\n19、");
                strDetail = strDetail.Replace("1、", "\r\n1、").Replace("2、", "\r\n2、").Replace("3、", "\r\n3、").Replace("4、", "\r\n4、").Replace("5、", "\r\n5、").Replace("6、", "\r\n6、").Replace("7、", "\r\n7、").Replace("8、", "\r\n8、").Replace("9、", "\r\n9、").Replace("10、", "\r\n10、");
            }
            // Restores "11、" to "32、" and "h5"/"H5" after the marker passes, then collapses
            // doubled breaks.
            strDetail = strDetail.Replace("h\r\n5", "h5").Replace("H\r\n5", "H5").Replace("1\r\n1、", "\r\n11、").Replace("1\r\n2、", "\r\n12、").Replace("1\r\n3、", "\r\n13、").Replace("1\r\n4、", "\r\n14、").Replace("1\r\n5、", "\r\n15、").Replace("1\r\n6、", "\r\n16、").Replace("1\r\n7、", "\r\n17、").Replace("1\r\n8、", "\r\n18、").Replace("1\r\n9、", "\r\n19、").Replace("2\r\n1、", "\r\n21、").Replace("2\r\n2、", "\r\n22、").Replace("3\r\n1、", "\r\n31、").Replace("3\r\n2、", "\r\n32、").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
            // "%" in the text blocks the branch, so a value such as "1.5%" is not broken after its
            // "1.". Year-like runs from "199" to "202" block it too.
            if (strDetail.IndexOf("1.") >= 0 && strDetail.IndexOf("2.") >0 && strDetail.IndexOf("199") < 0 && strDetail.IndexOf("200") < 0 && strDetail.IndexOf("201") < 0 && strDetail.IndexOf("202") < 0 && strDetail.IndexOf("%") < 0)
            {
                // "1." also matches inside "11."; the next line turns "1\r\n1." back into
                // "\r\n11.".
                strDetail = strDetail.Replace("1.", "\r\n1.").Replace("2.", "\r\n2.").Replace("3.", "\r\n3.").Replace("4.", "\r\n4.").Replace("5.", "\r\n5.").Replace("6.", "\r\n6.").Replace("7.", "\r\n7.").Replace("8.", "\r\n8.").Replace("9.", "\r\n9.").Replace("10.", "\r\n10.").Replace("11.", "\r\n11.").Replace("12.", "\r\n12.").Replace("13.", "\r\n13.").Replace("14.", "\r\n14.").Replace("15.", "\r\n15.").Replace("16.", "\r\n16.").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                strDetail = strDetail.Replace("1\r\n1.", "\r\n11.").Replace("1\r\n2.", "\r\n12.").Replace("1\r\n3.", "\r\n13.").Replace("1\r\n4.", "\r\n14.").Replace("1\r\n5.", "\r\n15.").Replace("1\r\n6.", "\r\n16.").Replace("1\r\n7.", "\r\n17.").Replace("1\r\n8.", "\r\n18.").Replace("1\r\n9.", "\r\n19.");
            }
            if (strDetail.IndexOf("１、") >= 0 && strDetail.IndexOf("２、") >= 0)
            {
                strDetail = strDetail.Replace("１、", "\r\n１、").Replace("２、", "\r\n２、").Replace("３、", "\r\n３、").Replace("４、", "\r\n４、").Replace("５、", "\r\n５、").Replace("６、", "\r\n６、");
            }
            // Skipped when bracketed "（1）" or "（1)" markers exist, so the bracket is not cut away
            // from its number.
            if (strDetail.IndexOf("1）") >= 0 && strDetail.IndexOf("2）") >= 0 && strDetail.IndexOf("（1）") < 0 && strDetail.IndexOf("（1)") < 0)
            {
                strDetail = strDetail.Replace("1）", "\r\n1）").Replace("2）", "\r\n2）").Replace("3）", "\r\n3）").Replace("4）", "\r\n4）").Replace("5）", "\r\n5）").Replace("6）", "\r\n6）").Replace("7）", "\r\n7）").Replace("8）", "\r\n8）").Replace("9）", "\r\n9）").Replace("10）", "\r\n10）").Replace("11）", "\r\n11）").Replace("12）", "\r\n12）").Replace("13）", "\r\n13）").Replace("14）", "\r\n14）").Replace("15）", "\r\n15）").Replace("16）", "\r\n16）");
                // Two-digit markers are rejoined without a break before them, and the next line
                // rejoins a leading "0".
                strDetail = strDetail.Replace("1\r\n1）", "11）").Replace("1\r\n2）", "12）").Replace("1\r\n3）", "13）").Replace("1\r\n4）", "14）").Replace("1\r\n5）", "15）").Replace("1\r\n6）", "16）");
                strDetail = strDetail.Replace("0\r\n1）", "01）").Replace("0\r\n2）", "02）").Replace("0\r\n3）", "03）").Replace("0\r\n4）", "04）").Replace("0\r\n5）", "05）").Replace("0\r\n6）", "06）").Replace("0\r\n7）", "07）").Replace("0\r\n8）", "08）").Replace("0\r\n9）", "09）");
            }
            // The ASCII-bracket version of the block above, skipped when "(1)" or "（1)" is
            // present.
            if (strDetail.IndexOf("1)") >= 0 && strDetail.IndexOf("2)") >= 0 && strDetail.IndexOf("(1)") < 0 && strDetail.IndexOf("（1)") < 0)
            {
                strDetail = strDetail.Replace("1)", "\r\n1)").Replace("2)", "\r\n2)").Replace("3)", "\r\n3)").Replace("4)", "\r\n4)").Replace("5)", "\r\n5)").Replace("6)", "\r\n6)").Replace("7)", "\r\n7)").Replace("8)", "\r\n8)").Replace("9)", "\r\n9)").Replace("10)", "\r\n10)").Replace("11)", "\r\n11)").Replace("12)", "\r\n12)").Replace("13)", "\r\n13)").Replace("14)", "\r\n14)").Replace("15)", "\r\n15)").Replace("16)", "\r\n16)");
                strDetail = strDetail.Replace("1\r\n1)", "11)").Replace("1\r\n2)", "12)").Replace("1\r\n3)", "13)").Replace("1\r\n4)", "14)").Replace("1\r\n5)", "15)").Replace("1\r\n6)", "16)");
                strDetail = strDetail.Replace("0\r\n1)", "01)").Replace("0\r\n2)", "02)").Replace("0\r\n3)", "03)").Replace("0\r\n4)", "04)").Replace("0\r\n5)", "05)").Replace("0\r\n6)", "06)").Replace("0\r\n7)", "07)").Replace("0\r\n8)", "08)").Replace("0\r\n9)", "09)");
            }
            if (strDetail.IndexOf("（1）") >= 0 && strDetail.IndexOf("（2）") >= 0)
            {
                strDetail = strDetail.Replace("（1）", "\r\n（1）").Replace("（2）", "\r\n（2）").Replace("（3）", "\r\n（3）").Replace("（4）", "\r\n（4）").Replace("（5）", "\r\n（5）").Replace("（6）", "\r\n（6）").Replace("（7）", "\r\n（7）").Replace("（8）", "\r\n（8）").Replace("（9）", "\r\n（9）").Replace("（10）", "\r\n（10）").Replace("（11）", "\r\n（11）").Replace("（12）", "\r\n（12）").Replace("（13）", "\r\n（13）").Replace("（14）", "\r\n（14）").Replace("（15）", "\r\n（15）").Replace("（16）", "\r\n（16）");
            }
            if (strDetail.IndexOf("（1)") >= 0 && strDetail.IndexOf("（1)") >= 0)
            {
                strDetail = strDetail.Replace("（1)", "\r\n（1)").Replace("（2)", "\r\n（2)").Replace("（3)", "\r\n（3)").Replace("（4)", "\r\n（4)").Replace("（5)", "\r\n（5)").Replace("（6)", "\r\n（6)").Replace("（7)", "\r\n（7)").Replace("（8)", "\r\n（8)").Replace("（9)", "\r\n（9)").Replace("（10)", "\r\n（10)").Replace("（11)", "\r\n（11)").Replace("（12)", "\r\n（12)").Replace("（13)", "\r\n（13)").Replace("（14)", "\r\n（14)").Replace("（15)", "\r\n（15)").Replace("（16)", "\r\n（16)");
            }
            if (strDetail.IndexOf("一、") >= 0 && strDetail.IndexOf("二、") >= 0)
            {
                strDetail = strDetail.Replace("一、", "\r\n一、").Replace("二、", "\r\n二、").Replace("三、", "\r\n三、").Replace("四、", "\r\n四、").Replace("五、", "\r\n五、").Replace("六、", "\r\n六、").Replace("七、", "\r\n七、").Replace("八、", "\r\n八、");
            }
            if (strDetail.IndexOf("1?") >= 0 && strDetail.IndexOf("2?") >= 0)
            {
                // The digit-"?" markers are rewritten before the step below deletes every
                // remaining "?".
                strDetail = strDetail.Replace("1?", "\r\n1、").Replace("2?", "\r\n2、").Replace("3?", "\r\n3、").Replace("4?", "\r\n4、").Replace("5?", "\r\n5、").Replace("6?", "\r\n6、").Replace("7?", "\r\n7、").Replace("8?", "\r\n8、").Replace("9?", "\r\n9、");
            }
            strDetail = strDetail.Replace("\r\n1\r\n", "\r\n1").Replace("\r\n2\r\n", "\r\n2");
            // Lines holding only a vertical tab are dropped, and up to sixteen consecutive breaks
            // collapse to one.
            strDetail = strDetail.Replace("\r\n\u000B\r\n", "\r\n").Replace("\r\n\u000B\r\n", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
            if (strDetail.Length > 6 && strDetail.Substring(0, 2) == "\r\n")
            {
                strDetail = strDetail.Substring(2, strDetail.Length - 2);
            }
            // After trimming, every "?" is removed, including genuine question marks.
            strDetail = strDetail.Trim().Replace("?", "");
            if (strDetail.Length > 3)
            {
                // Drops a single leading comma, dot, semicolon, colon or "、" when the text is
                // longer than three characters.
                if (strDetail.Substring(0, 1) == "，" || strDetail.Substring(0, 1) == "," || strDetail.Substring(0, 1) == "." || strDetail.Substring(0, 1) == "。" || strDetail.Substring(0, 1) == ";" || strDetail.Substring(0, 1) == "；" || strDetail.Substring(0, 1) == ":" || strDetail.Substring(0, 1) == "：" || strDetail.Substring(0, 1) == "、")
                {
                    strDetail = strDetail.Substring(1, strDetail.Length - 1);
                }
            }
            if (strDetail.Length > 6 && strDetail.Substring(0, 4) == "\r\n")
            {
                strDetail = strDetail.Substring(4, strDetail.Length - 4);
            }
            // Rejoins years split by the two-digit "、" pass, for example "20\r\n10、" back to
            // "2010、".
            strDetail = strDetail.Replace("20\r\n10、", "2010、").Replace("20\r\n11、", "2011、").Replace("20\r\n12、", "2012、").Replace("20\r\n13、", "2013、").Replace("20\r\n14、", "2014、").Replace("20\r\n15、", "2015、").Replace("20\r\n16、", "2016、").Replace("20\r\n17、", "2017、").Replace("20\r\n18、", "2018、").Replace("20\r\n19、", "2019、");
            // Rejoins years split by the one-digit pass, for example "201\r\n5、" back to "2015、".
            strDetail = strDetail.Replace("201\r\n1、", "2011、").Replace("201\r\n2、", "2012、").Replace("201\r\n3、", "2013、").Replace("201\r\n4、", "2014、").Replace("201\r\n5、", "2015、").Replace("201\r\n6、", "2016、").Replace("201\r\n7、", "2017、").Replace("201\r\n8、", "2018、").Replace("201\r\n9、", "2019、");
            strDetail = strDetail.Replace("B2\r\nB", "B2B").Replace("B2\r\nC", "B2C").Replace("O2\r\nO", "O2O").Replace("V\r\nI", "VI").Replace("A\r\nI", "AI");
            strDetail = strDetail.Replace("L\r\nG、", "LG、").Replace("F\r\nD、", "FD、").Replace("PQ\r\nC、", "PQC、").Replace("PQ\r\nA、", "PQA、").Replace("OQ\r\nC、", "OQC、");
            // Rejoins any remaining split two-digit "、" markers in place, without a break before
            // them.
            strDetail = strDetail.Replace("1\r\n1、", "11、").Replace("1\r\n2、", "12、").Replace("1\r\n3、", "13、").Replace("1\r\n4、", "14、").Replace("1\r\n5、", "15、").Replace("1\r\n6、", "16、").Replace("1\r\n7、", "17、").Replace("1\r\n8、", "18、").Replace("1\r\n9、", "19、");
            strDetail = strDetail.Replace("；\r\n；", "；");
            strDetail = strDetail.Replace("&amp;\r\n", "&");
            strDetail = strDetail.Replace("|\r\n", "|");
            // Rejoins split standard codes and acronyms before "、", such as "ISO2700\r\n1、" back
            // to "ISO27001、".
            strDetail = strDetail.Replace("ISO900\r\n1、", "ISO9001、").Replace("ISO2700\r\n1、", "ISO27001、").Replace("O\r\nA、", "OA、").Replace("ED\r\nI、", "EDI、").Replace("ID\r\nC、", "IDC、");
            strDetail = strDetail.Replace("项目\r\n职务：", "项目职务：").Replace("项目描述：", "\r\n项目描述：");
            // A closing bracket after a full-width full stop is pulled up to it, and the break
            // moves after the bracket.
            strDetail = strDetail.Replace("。\r\n）", "。）\r\n");
            return strDetail;
        }
        #endregion
    }
}
