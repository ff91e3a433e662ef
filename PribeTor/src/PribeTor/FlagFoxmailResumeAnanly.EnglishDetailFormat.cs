/*
 * Breaks run-together work-history text, with Chinese and English section labels and numbered
 * items, into one item per line using long chains of string.Replace. FormatCompanyDetailEnglish
 * applies fixed passes in a set order: first it inserts "\r\n" before labels and list markers,
 * then it repairs the splits those broad replacements cause inside multi-digit numbers, years,
 * acronyms and abbreviations. Because later passes undo side effects of earlier ones, reordering
 * lines changes the output. FormatPXDetail is a shorter single pass for project entries. Neither
 * method keeps state between calls, and both throw on null input at the first Replace.
 */
using System;
using System.Resources;

namespace PribeTor
{
  public  partial class FlagFoxmailResumeAnanly
    {
    
        /// <summary>
        /// Returns a reformatted copy of strDetail, using "\r\n" as the line separator throughout.
        /// Each pass works on the result of the one before it, so a pattern matched late may only
        /// exist because an earlier pass created it.
        /// </summary>
        public string FormatCompanyDetailEnglish(string strDetail)
        {
            // HTML entities followed by a break become their symbols. Then every ";" gets a line
            // break, which is why "&amp;" and "|" are rejoined later.
            strDetail = strDetail.Replace("&#9733;\r\n", "★").Replace("&#9632;\r\n", "■").Replace("&#8730;\r\n", "√").Replace("&#8220;\r\n", "“").Replace("&#8221;\r\n", "”").Replace(";", ";\r\n");
            // Puts a break before each section label and after "；", "。" and "包括：". It then
            // collapses doubled breaks three times. Each pass roughly halves a run of breaks, so a
            // run of 8 becomes 4, then 2, then 1. Longer runs survive until the later collapses.
            strDetail = strDetail.Replace("Subordinates Num:", "\r\nSubordinates Num:").Replace("项目介绍:", "\r\n项目介绍:").Replace("①", "\r\n①").Replace("②", "\r\n②").Replace("③", "\r\n③").Replace("④", "\r\n④").Replace("●", "\r\n●").Replace("◆", "\r\n◆").Replace("；", "；\r\n").Replace("。", "。\r\n").Replace("工作职责:", "\r\n工作职责:").Replace("职务：", "\r\n职务：").Replace("企业介绍：", "\r\n企业介绍：").Replace("工作描述：", "\r\n工作描述：").Replace("包括：", "包括：\r\n").Replace("工作成果：", "\r\n工作成果：").Replace("所任职位：", "\r\n所任职位：").Replace("所属部门：", "\r\n所属部门：").Replace("离职原因：", "\r\n离职原因：").Replace("职位描述：", "\r\n职位描述：").Replace("汇报对象:", "\r\n汇报对象:").Replace("工作职责与主要业绩：", "\r\n工作职责与主要业绩：").Replace("行业类别：", "\r\n行业类别：").Replace("担任职位：", "\r\n担任职位：").Replace("职位类别：", "\r\n职位类别：").Replace("职责业绩：", "\r\n职责业绩：").Replace("工作地点：", "\r\n工作地点：").Replace("职责业绩:", "\r\n职责业绩:").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
            // Adds a break before the bare "规模：" label only when the longer "公司规模：" label is
            // absent. It also requires that "规模：" is not at index 0, so text that starts with the
            // label gets no leading break.
            if (strDetail.IndexOf("公司规模：") < 0 && strDetail.IndexOf("规模：") > 0)
            {
                strDetail = strDetail.Replace("规模：", "\r\n规模：");
            }
            // When the longer label "主要工作内容：" appears past the start, the break goes before it as
            // a whole. This keeps the shorter "工作内容：" inside it from being split off.
            if (strDetail.IndexOf("主要工作内容：") > 0)
            {
                strDetail = strDetail.Replace("主要工作内容：", "\r\n主要工作内容：");
            }
            else
            {
                strDetail = strDetail.Replace("工作内容：", "\r\n工作内容：");
            }
            // Numbered "N、" markers are only split when "1、" exists and "2、" appears past the
            // start of the text. A lone "1、" is treated as ordinary text.
            if (strDetail.IndexOf("1、") >= 0 && strDetail.IndexOf("2、") > 0)
            {
                // Two-digit markers get their break first. The next line's "1、"… replacements
                // still hit their last digit. For example, "15、" becomes "\r\n15、" here, then
                // "\r\n1\r\n5、", and the following rejoin pass repairs it.
                strDetail = strDetail.Replace("11、", "\r\n11、").Replace("12、", "\r\n12、").Replace("13、", "\r\n13、").Replace("14、", "\r\n14、").Replace("15、", "\r\n15、").Replace("16、", "\r\n16、").Replace("17、", "\r\n17、").Replace("18、", "\r\n18、").Replace("19、", "\r\n19、");
                strDetail = strDetail.Replace("1、", "\r\n1、").Replace("2、", "\r\n2、").Replace("3、", "\r\n3、").Replace("4、", "\r\n4、").Replace("5、", "\r\n5、").Replace("6、", "\r\n6、").Replace("7、", "\r\n7、").Replace("8、", "\r\n8、").Replace("9、", "\r\n9、").Replace("10、", "\r\n10、");
            }
            // Rejoins two-digit markers that the single-digit pass split. "1\r\n5、" becomes
            // "\r\n15、", which leaves a doubled break that the trailing collapses remove.
            strDetail = strDetail.Replace("h\r\n5", "h5").Replace("H\r\n5", "H5").Replace("1\r\n1、", "\r\n11、").Replace("1\r\n2、", "\r\n12、").Replace("1\r\n3、", "\r\n13、").Replace("1\r\n4、", "\r\n14、").Replace("1\r\n5、", "\r\n15、").Replace("1\r\n6、", "\r\n16、").Replace("1\r\n7、", "\r\n17、").Replace("1\r\n8、", "\r\n18、").Replace("1\r\n9、", "\r\n19、").Replace("2\r\n1、", "\r\n21、").Replace("2\r\n2、", "\r\n22、").Replace("3\r\n1、", "\r\n31、").Replace("3\r\n2、", "\r\n32、").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
            if (strDetail.IndexOf("1.") >= 0 && strDetail.IndexOf("2.") > 0)
            {
                strDetail = strDetail.Replace("1.", "\r\n1.").Replace("2.", "\r\n2.").Replace("3.", "\r\n3.").Replace("4.", "\r\n4.").Replace("5.", "\r\n5.").Replace("6.", "\r\n6.").Replace("7.", "\r\n7.").Replace("8.", "\r\n8.").Replace("9.", "\r\n9.").Replace("10.", "\r\n10.").Replace("11.", "\r\n11.").Replace("12.", "\r\n12.").Replace("13.", "\r\n13.").Replace("14.", "\r\n14.").Replace("15.", "\r\n15.").Replace("16.", "\r\n16.").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                strDetail = strDetail.Replace("1\r\n1.", "\r\n11.").Replace("1\r\n2.", "\r\n12.").Replace("1\r\n3.", "\r\n13.").Replace("1\r\n4.", "\r\n14.").Replace("1\r\n5.", "\r\n15.").Replace("1\r\n6.", "\r\n16.").Replace("1\r\n7.", "\r\n17.").Replace("1\r\n8.", "\r\n18.").Replace("1\r\n9.", "\r\n19."); ;
            }
            // Full-width digit markers are handled only for one through six.
            if (strDetail.IndexOf("１、") >= 0 && strDetail.IndexOf("２、") >= 0)
            {
                strDetail = strDetail.Replace("１、", "\r\n１、").Replace("２、", "\r\n２、").Replace("３、", "\r\n３、").Replace("４、", "\r\n４、").Replace("５、", "\r\n５、").Replace("６、", "\r\n６、");
            }
            if (strDetail.IndexOf("1）") >= 0 && strDetail.IndexOf("2）") >= 0 && strDetail.IndexOf("（1）") < 0 && strDetail.IndexOf("（1)") < 0)
            {
                strDetail = strDetail.Replace("1）", "\r\n1）").Replace("2）", "\r\n2）").Replace("3）", "\r\n3）").Replace("4）", "\r\n4）").Replace("5）", "\r\n5）").Replace("6）", "\r\n6）").Replace("7）", "\r\n7）").Replace("8）", "\r\n8）").Replace("9）", "\r\n9）").Replace("10）", "\r\n10）").Replace("11）", "\r\n11）").Replace("12）", "\r\n12）").Replace("13）", "\r\n13）").Replace("14）", "\r\n14）").Replace("15）", "\r\n15）").Replace("16）", "\r\n16）");
                strDetail = strDetail.Replace("1\r\n1）", "11）").Replace("1\r\n2）", "12）").Replace("1\r\n3）", "13）").Replace("1\r\n4）", "14）").Replace("1\r\n5）", "15）").Replace("1\r\n6）", "16）");
            }
            // This is the ASCII-parenthesis version of the pass above, with the same guard against
            // parenthesised markers.
            if (strDetail.IndexOf("1)") >= 0 && strDetail.IndexOf("2)") >= 0 && strDetail.IndexOf("(1)") < 0 && strDetail.IndexOf("（1)") < 0)
            {
                strDetail = strDetail.Replace("1)", "\r\n1)").Replace("2)", "\r\n2)").Replace("3)", "\r\n3)").Replace("4)", "\r\n4)").Replace("5)", "\r\n5)").Replace("6)", "\r\n6)").Replace("7)", "\r\n7)").Replace("8)", "\r\n8)").Replace("9)", "\r\n9)").Replace("10)", "\r\n10)").Replace("11)", "\r\n11)").Replace("12)", "\r\n12)").Replace("13)", "\r\n13)").Replace("14)", "\r\n14)").Replace("15)", "\r\n15)").Replace("16)", "\r\n16)");
                strDetail = strDetail.Replace("1\r\n1)", "11)").Replace("1\r\n2)", "12)").Replace("1\r\n3)", "13)").Replace("1\r\n4)", "14)").Replace("1\r\n5)", "15)").Replace("1\r\n6)", "16)");
            }
            if (strDetail.IndexOf("（1）") >= 0 && strDetail.IndexOf("（2）") >= 0)
            {
                strDetail = strDetail.Replace("（1）", "\r\n（1）").Replace("（2）", "\r\n（2）").Replace("（3）", "\r\n（3）").Replace("（4）", "\r\n（4）").Replace("（5）", "\r\n（5）").Replace("（6）", "\r\n（6）").Replace("（7）", "\r\n（7）").Replace("（8）", "\r\n（8）").Replace("（9）", "\r\n（9）").Replace("（10）", "\r\n（10）").Replace("（11）", "\r\n（11）").Replace("（12）", "\r\n（12）").Replace("（13）", "\r\n（13）").Replace("（14）", "\r\n（14）").Replace("（15）", "\r\n（15）").Replace("（16）", "\r\n（16）");
            }
            if (strDetail.IndexOf("（1)") >= 0 && strDetail.IndexOf("（2)") >= 0)
            {
                strDetail = strDetail.Replace("（1)", "\r\n（1)").Replace("（2)", "\r\n（2)").Replace("（3)", "\r\n（3)").Replace("（4)", "\r\n（4)").Replace("（5)", "\r\n（5)").Replace("（6)", "\r\n（6)").Replace("（7)", "\r\n（7)").Replace("（8)", "\r\n（8)").Replace("（9)", "\r\n（9)").Replace("（10)", "\r\n（10)").Replace("（11)", "\r\n（11)").Replace("（12)", "\r\n（12)").Replace("（13)", "\r\n（13)").Replace("（14)", "\r\n（14)").Replace("（15)", "\r\n（15)").Replace("（16)", "\r\n（16)");
            }
            // Chinese numeral markers are split only for one through eight, and only when both the
            // first and second are present.
            if (strDetail.IndexOf("一、") >= 0 && strDetail.IndexOf("二、") >= 0)
            {
                strDetail = strDetail.Replace("一、", "\r\n一、").Replace("二、", "\r\n二、").Replace("三、", "\r\n三、").Replace("四、", "\r\n四、").Replace("五、", "\r\n五、").Replace("六、", "\r\n六、").Replace("七、", "\r\n七、").Replace("八、", "\r\n八、");
            }
            if (strDetail.IndexOf("1?") >= 0 && strDetail.IndexOf("2?") >= 0)
            {
                strDetail = strDetail.Replace("1?", "\r\n1、").Replace("2?", "\r\n2、").Replace("3?", "\r\n3、").Replace("4?", "\r\n4、").Replace("5?", "\r\n5、").Replace("6?", "\r\n6、").Replace("7?", "\r\n7、").Replace("8?", "\r\n8、").Replace("9?", "\r\n9、");
            }
            // A lone "1" or "2" left on its own line is joined to the text that follows it.
            strDetail = strDetail.Replace("\r\n1\r\n", "\r\n1").Replace("\r\n2\r\n", "\r\n2");
            // Lines that contain only a vertical tab are dropped before the final collapses of
            // doubled breaks.
            strDetail = strDetail.Replace("\r\n\v\r\n", "\r\n").Replace("\r\n\v\r\n", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
            // A single leading break is stripped only when the text is longer than six characters.
            if (strDetail.Length > 6 && strDetail.Substring(0, 2) == "\r\n")
            {
                strDetail = strDetail.Substring(2, strDetail.Length - 2);
            }
            // Trim also removes any leading or trailing breaks. After that, every "?" in the text
            // is deleted, not just those that follow digits.
            strDetail = strDetail.Trim().Replace("?", "");
            // Removes at most one leading punctuation character, and only when more than three
            // characters remain. A second leading mark is kept.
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
            strDetail = strDetail.Replace("20\r\n10、", "2010、").Replace("20\r\n11、", "2011、").Replace("20\r\n12、", "2012、").Replace("20\r\n13、", "2013、").Replace("20\r\n14、", "2014、").Replace("20\r\n15、", "2015、").Replace("20\r\n16、", "2016、").Replace("20\r\n17、", "2017、").Replace("20\r\n18、", "2018、").Replace("20\r\n19、", "2019、");
            strDetail = strDetail.Replace("201\r\n1、", "2011、").Replace("201\r\n2、", "2012、").Replace("201\r\n3、", "2013、").Replace("201\r\n4、", "2014、").Replace("201\r\n5、", "2015、").Replace("201\r\n6、", "2016、").Replace("201\r\n7、", "2017、").Replace("201\r\n8、", "2018、").Replace("201\r\n9、", "2019、");
            // Rejoins short acronyms whose digit or letter pair was split by the earlier passes.
            strDetail = strDetail.Replace("B2\r\nB", "B2B").Replace("B2\r\nC", "B2C").Replace("O2\r\nO", "O2O").Replace("V\r\nI", "VI").Replace("A\r\nI", "AI");
            strDetail = strDetail.Replace("1\r\n1、", "11、").Replace("1\r\n2、", "12、").Replace("1\r\n3、", "13、").Replace("1\r\n4、", "14、").Replace("1\r\n5、", "15、").Replace("1\r\n6、", "16、").Replace("1\r\n7、", "17、").Replace("1\r\n8、", "18、").Replace("1\r\n9、", "19、");
            // Merges a doubled "；" that ended up separated by a break.
            strDetail = strDetail.Replace("；\r\n；", "；");
            strDetail = strDetail.Replace("&amp;\r\n", "&");
            strDetail = strDetail.Replace("|\r\n", "|");
            // Restores standard names and acronyms ending in "1、" or a letter before "、" that the
            // marker passes split apart.
            strDetail = strDetail.Replace("ISO900\r\n1、", "ISO9001、").Replace("ISO2700\r\n1、", "ISO27001、").Replace("O\r\nA、", "OA、").Replace("ED\r\nI、", "EDI、").Replace("ID\r\nC、", "IDC、");
            // "Responsibilities & Achievement:" gets a break on both sides so its content starts
            // on a new line.
            strDetail = strDetail.Replace("项目\r\n职务：", "项目职务：").Replace("Responsibilities & Achievement:", "\r\nResponsibilities & Achievement:\r\n");
            strDetail = strDetail.Replace("Positions Held:", "\r\nPositions Held:").Replace("Company:", "\r\nCompany:").Replace("Responsibilities:", "\r\nResponsibilities:").Replace("Achievement:", "\r\nAchievement:").Replace("Presentation:", "\r\nPresentation:").Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(".", ".\r\n");
            // Undoes the break after a period when a digit follows, so "3.5" stays "3.5" rather
            // than "3.\r\n5".
            strDetail = strDetail.Replace(".\r\n0", ".0").Replace(".\r\n1", ".1").Replace(".\r\n2", ".2").Replace(".\r\n3", ".3").Replace(".\r\n4", ".4").Replace(".\r\n5", ".5").Replace(".\r\n6", ".6").Replace(".\r\n7", ".7").Replace(".\r\n8", ".8").Replace(".\r\n9", ".9");
            strDetail = strDetail.Replace("Co.\r\n,Ltd", "Co.,Ltd").Replace("Personality characteristics：", "\r\nPersonality characteristics：").Replace("Communication skills：", "\r\nCommunication skills：");
            // Rejoins company suffixes and the split English label. It also moves breaks from
            // after a list number to before it, so ":1.\r\n" becomes ":\r\n1.".
            strDetail = strDetail.Replace("CO.\r\n,Ltd", "CO.,Ltd").Replace("Co.\r\n, Ltd", "Co.,Ltd").Replace("Responsibilities & \r\nAchievement:", "Responsibilities & Achievement:").Replace(":1.\r\n", ":\r\n1.").Replace(";2.\r\n", ";\r\n2.").Replace(";3.\r\n", ";\r\n3.").Replace(".2.\r\n", ".\r\n2.");
            strDetail = strDetail.Replace("\r\n1.\r\n\r\n", "\r\n1.").Replace("\r\n2.\r\n\r\n", "\r\n2.").Replace("\r\n3.\r\n\r\n", "\r\n3.").Replace("\r\n4.\r\n\r\n", "\r\n4.").Replace("\r\n5.\r\n\r\n", "\r\n5.").Replace("\r\n6.\r\n\r\n", "\r\n6.").Replace("\r\n7.\r\n\r\n", "\r\n7.").Replace("\r\n8.\r\n\r\n", "\r\n8.").Replace("\r\n9.\r\n\r\n", "\r\n9.");
            strDetail = strDetail.Replace("\r\n1.\r\n", "\r\n1.").Replace("\r\n2.\r\n", "\r\n2.").Replace("\r\n3.\r\n", "\r\n3.").Replace("\r\n4.\r\n", "\r\n4.").Replace("\r\n5.\r\n", "\r\n5.").Replace("\r\n6.\r\n", "\r\n6.").Replace("\r\n7.\r\n", "\r\n7.").Replace("\r\n8.\r\n", "\r\n8.").Replace("\r\n9.\r\n", "\r\n9."); ;
            strDetail = strDetail.Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
            // Keeps "Sr." attached to the following name. It also moves the break before "N."
            // markers that follow a sentence-ending period.
            strDetail = strDetail.Replace("Sr.\r\n", "Sr.").Replace(".2.\r\n", ".\r\n2.").Replace(".3.\r\n", ".\r\n3.").Replace(".4.\r\n", ".\r\n4.").Replace(".5.\r\n", ".\r\n5.").Replace(".6.\r\n", ".\r\n6.").Replace(".7.\r\n", ".\r\n7.").Replace(".8.\r\n", ".\r\n8.").Replace(".9.\r\n", ".\r\n9.");
            return strDetail;
        }

        /// <summary>
        /// Unlike FormatCompanyDetailEnglish, this breaks before "N、" markers 1 to 15 without
        /// checking that a list is present. The single-digit replacements run before the two-digit
        /// ones, and the method ends with three collapses of doubled breaks.
        /// </summary>
        public string FormatPXDetail(string strDetail)
        {
            strDetail = strDetail.Replace("开发环境:", "\r\n开发环境:").Replace("开发环境：", "\r\n开发环境：").Replace("项目技术:", "\r\n项目技术:").Replace("项目描述:", "\r\n项目描述:").Replace("1、", "\r\n1、").Replace("2、", "\r\n2、").Replace("3、", "\r\n3、").Replace("4、", "\r\n4、").Replace("5、", "\r\n5、").Replace("6、", "\r\n6、").Replace("7、", "\r\n7、").Replace("8、", "\r\n8、").Replace("9、", "\r\n9、").Replace("10、", "\r\n10、").Replace("11、", "\r\n11、").Replace("12、", "\r\n12、").Replace("13、", "\r\n13、").Replace("14、", "\r\n14、").Replace("15、", "\r\n15、").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
            return strDetail;
        }

    }
}
