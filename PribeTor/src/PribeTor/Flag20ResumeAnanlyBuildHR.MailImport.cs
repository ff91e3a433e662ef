/*
 * Pulls structured candidate fields out of plain resume text, checks ZPResumeInfo for an earlier
 * copy of the same resume, and writes a new row when none is found. Flag20Info first looks up the
 * position of many field labels and stores each position with its label in one list. Every field
 * value is then the text between the end of its label and the nearest later label in that list.
 * Section headings are added to the list after the insert, so they bound only the work-history
 * text. After the insert, a second step updates the row with work details, and a last step stores
 * the raw text in ZPResumeInfo_3.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Collections;
using LsDataAccess;

namespace PribeTor
{
    public partial class Flag20ResumeAnanlyBuildHR
    {
        /// <summary>
        /// Returns true when a matching resume already exists, after setting SameResume and
        /// SameResumeID, or when the insert returns a new ID. Returns false when the insert returns
        /// no ID or any step before the inner block throws. getTxt is the resume text and is
        /// searched for labels throughout. getUser, MessageID, ResumeName, subject and Date are
        /// written to the new row as they are. Date must parse as a date, or the insert step fails
        /// and the method returns false.
        /// </summary>
        public bool Flag20Info(string getTxt, string getUser, string MessageID, string ResumeName, string subject,string Date)
        {
            // Stays false unless the insert returns a new row ID; it is then set to true and
            // becomes the method's result.
            bool isHT = false;
            GetBaseInfo getBaseInfo = new GetBaseInfo();
            ClearHtml clearHtml = new ClearHtml();
            string tmpSql = "";
            string sql2 = "";

            // Section headings used only after the insert, to end the work-history text.
            // searchStr5 changes to "教育背景" later when "教育经历" is absent.
            string searchStr1 = "基本信息";
            string searchStr2 = "求职意向";
            string searchStr3 = "自我评价";
            string searchStr4 = "项目经验";
            string searchStr5 = "教育经历";
            string searchStr6 = "证书";
            string searchStr7 = "语言能力";
            string searchStr8 = "IT技能";
            string searchStr9 = "培训经历";
            int stempos = getBaseInfo.GetMatchIndex(searchStr1, getTxt);
            if (stempos < 0)
            {
                stempos = getBaseInfo.GetMatchIndex("个人信息",getTxt);
            }
            //基本信息
            ArrayList flagIndexList = new ArrayList();
            // Field labels. Each one found in the text is stored with its position in
            // flagIndexList, so it can end the value of any label that comes before it. The code
            // treats a negative position from GetMatchIndex as "not found".
            string keyStr = "姓名";
            string F1 = "";
            string keyStr4 = "性别";
            string keyStr3 = "居住地";
            string keyStr5 = "工作年限";
            string keyStr6 = "户口";
            string keyStr7 = "目前年薪";
            string keyStr8 = "地址";
            string keyStr9 = "邮编";
            string keyStr10 = "家庭电话";
            string keyStr11 = "移动电话";
            string keyStr12 = "个人主页";
            string keyStr13 = "公司电话";
            string keyStr14 = "传呼机";
            string keyStr15 = "证件类型";
            string keyStr16 = "证件号";
            string keyStr17 = "毕业学校";
            string keyStr18 = "学历";
            string keyStr19 = "联系电话";
            string keyStr20 = "年龄";
            string keyStr22 = "工作类型";
            string keyStr23 = "教育程度";
            string keyStr24 = "期望职位";
            string keyStr25 = "期望薪资";
            string keyStr26 = "期望工作地点";
            string keyStr27 = "期望行业";
            string keyStr28 = "职业专长";
            string keyStr29 = "电子邮箱";
            string keyStr30 = "电话";
            string keyStr31 = "求职意向";
            string keyStr32 = "到岗所需时间";
            string keyStr33 = "出生日期";
            string keyStr34 = "现住址";
            string keyStr35 = "目前所在地";
            string keyStr36 = "专业";
            string keyStr37 = "出生年月";
            string keyStr38 = "出身年月";
            string keyStr39 = "工作经验";
            string keyStr40 = "学历以及专业";
            string keyStr41 = "E-mail";
            string keyStr42 = "原籍";
            string keyStr43 = "政治面貌";
            string keyStr44 = "民族";
            string keyStr45 = "毕业院校";
            string keyStr46 = "自我评价";
            string keyStr47 = "教育背景";
            string keyStr48 = "教育经历";
            string keyStr49 = "项目经验";
            string keyStr50 = "语言能力";
            string keyStr51 = "现居住地";
            string keyStr52 = "手机";
            string keyStr53 = "Email";
            string keyStr54 = "IT技能";
            string keyStr55 = "电子邮件";
            string keyStr56 = "特长技能";
            string keyStr57 = "籍贯";
            string keyStr58 = "希望行业";
            string keyStr59 = "目标地点";
            string keyStr60 = "期望工资";
            string keyStr61 = "目标职能";
            string keyStr62 = "期望薪金";
            string keyStr63 = "英语水平";
            string keyStr64 = "技术特长";
            string keyStr65 = "工作经历";
            string keyStr66 = "国籍";
            string keyStr67 = "户口所在地";
            string keyStr68 = "婚姻状况";
            string keyStr69 = "教育培训";
            string keyStr70 = "联系方式";
            string keyStr71 = "所在地区";
            string keyStr72 = "健康状况";
            string keyStr73 = "婚否";
            string keyStr74 = "身高";
            string keyStr76 = "户籍";
            string keyStr75 = "希望职能";


            // Finds the first date range, such as "2015.03-2018.06" or "2015年3月-2018年6月": a year
            // starting with 1 or 2, an optional separator and month, one to three range
            // characters, then a second date. Its position later limits where the work-history
            // heading is searched for.
            int indexDate1 = getBaseInfo.GetMatchIndex(@"[1-2]{1}\d{3}[年./-]{0,1}[．]{0,1}\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\d{3}[年./-]{0,1}[．]{0,1}\d{0,2}[月]{0,1}", getTxt);

            // Each label's position is recorded even when negative. The nearest-label loops only
            // accept positions greater than the field's own position, so missing labels never end
            // a value.
            int index01 = getBaseInfo.GetMatchIndex(keyStr, getTxt);
            flagIndexList.Add(new FlagItem(index01, keyStr));

            int index02 = getBaseInfo.GetMatchIndex(keyStr4, getTxt);
            flagIndexList.Add(new FlagItem(index02, keyStr4));

            int index03 = getBaseInfo.GetMatchIndex(keyStr3, getTxt);
            flagIndexList.Add(new FlagItem(index03, keyStr3));

            int index04 = getBaseInfo.GetMatchIndex(keyStr5, getTxt);
            flagIndexList.Add(new FlagItem(index04, keyStr5));

            int index05 = getBaseInfo.GetMatchIndex(keyStr6, getTxt);
            flagIndexList.Add(new FlagItem(index05, keyStr6));

            int index06 = getBaseInfo.GetMatchIndex(keyStr7, getTxt);
            flagIndexList.Add(new FlagItem(index06, keyStr7));

            int index07 = getBaseInfo.GetMatchIndex(keyStr8, getTxt);
            flagIndexList.Add(new FlagItem(index07, keyStr8));

            int index08 = getBaseInfo.GetMatchIndex(keyStr9, getTxt);
            flagIndexList.Add(new FlagItem(index08, keyStr9));

            int index10 = getBaseInfo.GetMatchIndex(keyStr11, getTxt);
            flagIndexList.Add(new FlagItem(index10, keyStr11));

            int index09 = getBaseInfo.GetMatchIndex(keyStr10, getTxt);
            flagIndexList.Add(new FlagItem(index09, keyStr10));

            int index11 = getBaseInfo.GetMatchIndex(keyStr12, getTxt);
            flagIndexList.Add(new FlagItem(index11, keyStr12));

            int index12 = getBaseInfo.GetMatchIndex(keyStr13, getTxt);
            flagIndexList.Add(new FlagItem(index12, keyStr13));

            int index13 = getBaseInfo.GetMatchIndex(keyStr14, getTxt);
            flagIndexList.Add(new FlagItem(index13, keyStr14));

            int index14 = getBaseInfo.GetMatchIndex(keyStr15, getTxt);
            flagIndexList.Add(new FlagItem(index14, keyStr15));

            int index15 = getBaseInfo.GetMatchIndex(keyStr16, getTxt);
            flagIndexList.Add(new FlagItem(index15, keyStr16));


            int index16 = getBaseInfo.GetMatchIndex(keyStr17, getTxt);
            flagIndexList.Add(new FlagItem(index16, keyStr17));

            int index17 = getBaseInfo.GetMatchIndex(keyStr18, getTxt);
            flagIndexList.Add(new FlagItem(index17, keyStr18));

            int index18 = getBaseInfo.GetMatchIndex(keyStr19, getTxt);
            flagIndexList.Add(new FlagItem(index18, keyStr19));

            int index19 = getBaseInfo.GetMatchIndex(keyStr20, getTxt);
            flagIndexList.Add(new FlagItem(index19, keyStr20));

            int index20 = getBaseInfo.GetMatchIndex(keyStr22, getTxt);
            flagIndexList.Add(new FlagItem(index20, keyStr22));

            int index21 = getBaseInfo.GetMatchIndex(keyStr23, getTxt);
            flagIndexList.Add(new FlagItem(index21, keyStr23));

            int index22 = getBaseInfo.GetMatchIndex(keyStr24, getTxt);
            flagIndexList.Add(new FlagItem(index22, keyStr24));

            int index23 = getBaseInfo.GetMatchIndex(keyStr25, getTxt);
            flagIndexList.Add(new FlagItem(index23, keyStr25));

            int index24 = getBaseInfo.GetMatchIndex(keyStr26, getTxt);
            flagIndexList.Add(new FlagItem(index24, keyStr26));

            int index25 = getBaseInfo.GetMatchIndex(keyStr27, getTxt);
            flagIndexList.Add(new FlagItem(index25, keyStr27));

            int index26 = getBaseInfo.GetMatchIndex(keyStr28, getTxt);
            flagIndexList.Add(new FlagItem(index26, keyStr28));

            int index27 = getBaseInfo.GetMatchIndex(keyStr29, getTxt);
            flagIndexList.Add(new FlagItem(index27, keyStr29));

            int index28 = getBaseInfo.GetMatchIndex(keyStr30, getTxt);
            flagIndexList.Add(new FlagItem(index28, keyStr30));

            int index29 = getBaseInfo.GetMatchIndex(keyStr31, getTxt);
            flagIndexList.Add(new FlagItem(index29, keyStr31));

            int index30 = getBaseInfo.GetMatchIndex(keyStr32, getTxt);
            flagIndexList.Add(new FlagItem(index30, keyStr32));

            int index31 = getBaseInfo.GetMatchIndex(keyStr33, getTxt);
            flagIndexList.Add(new FlagItem(index31, keyStr33));

            int index32 = getBaseInfo.GetMatchIndex(keyStr34, getTxt);
            flagIndexList.Add(new FlagItem(index32, keyStr34));

            int index33 = getBaseInfo.GetMatchIndex(keyStr35, getTxt);
            flagIndexList.Add(new FlagItem(index33, keyStr35));

            int index34 = getBaseInfo.GetMatchIndex(keyStr36, getTxt);
            flagIndexList.Add(new FlagItem(index34, keyStr36));

            int index35 = getBaseInfo.GetMatchIndex(keyStr37, getTxt);
            flagIndexList.Add(new FlagItem(index35, keyStr37));

            int index36 = getBaseInfo.GetMatchIndex(keyStr38, getTxt);
            flagIndexList.Add(new FlagItem(index36, keyStr38));


            // "工作经验" (keyStr39) is not added here; it is added below only when no work heading was
            // found before the first date range.
            int index38 = getBaseInfo.GetMatchIndex(keyStr40, getTxt);
            flagIndexList.Add(new FlagItem(index38, keyStr40));

            int index39 = getBaseInfo.GetMatchIndex(keyStr41, getTxt);
            flagIndexList.Add(new FlagItem(index39, keyStr41));

            int index40 = getBaseInfo.GetMatchIndex(keyStr42, getTxt);
            flagIndexList.Add(new FlagItem(index40, keyStr42));

            int index41 = getBaseInfo.GetMatchIndex(keyStr43, getTxt);
            flagIndexList.Add(new FlagItem(index41, keyStr43));

            int index42 = getBaseInfo.GetMatchIndex(keyStr44, getTxt);
            flagIndexList.Add(new FlagItem(index42, keyStr44));

            int index43 = getBaseInfo.GetMatchIndex(keyStr45, getTxt);
            flagIndexList.Add(new FlagItem(index43, keyStr45));

            int index44 = getBaseInfo.GetMatchIndex(keyStr46, getTxt);
            flagIndexList.Add(new FlagItem(index44, keyStr46));

            int index45 = getBaseInfo.GetMatchIndex(keyStr47, getTxt);
            flagIndexList.Add(new FlagItem(index45, keyStr47));

            int index46 = getBaseInfo.GetMatchIndex(keyStr48, getTxt);
            flagIndexList.Add(new FlagItem(index46, keyStr48));

            int index47 = getBaseInfo.GetMatchIndex(keyStr49, getTxt);
            flagIndexList.Add(new FlagItem(index47, keyStr49));

            int index48 = getBaseInfo.GetMatchIndex(keyStr50, getTxt);
            flagIndexList.Add(new FlagItem(index48, keyStr50));

            int index49 = getBaseInfo.GetMatchIndex(keyStr51, getTxt);
            flagIndexList.Add(new FlagItem(index49, keyStr51));

            int index50 = getBaseInfo.GetMatchIndex(keyStr52, getTxt);
            flagIndexList.Add(new FlagItem(index50, keyStr52));
            // The search runs on the lower-cased text, so "Email", "EMAIL" and "email" all match,
            // and "IT技能" also matches when written "it技能".
            int index51 = getTxt.ToLower().IndexOf("email");
            flagIndexList.Add(new FlagItem(index51, keyStr53));
            int index52 = getTxt.ToLower().IndexOf("it技能");
            flagIndexList.Add(new FlagItem(index52, keyStr54));

            int index53 = getBaseInfo.GetMatchIndex(keyStr55, getTxt);
            flagIndexList.Add(new FlagItem(index53, keyStr55));

            int index54 = getBaseInfo.GetMatchIndex(keyStr56, getTxt);
            flagIndexList.Add(new FlagItem(index54, keyStr56));

            int index55 = getBaseInfo.GetMatchIndex(keyStr57, getTxt);
            flagIndexList.Add(new FlagItem(index55, keyStr57));

            int index56 = getBaseInfo.GetMatchIndex(keyStr58, getTxt);
            flagIndexList.Add(new FlagItem(index56, keyStr58));

            int index57 = getBaseInfo.GetMatchIndex(keyStr59, getTxt);
            flagIndexList.Add(new FlagItem(index57, keyStr59));

            int index58 = getBaseInfo.GetMatchIndex(keyStr60, getTxt);
            flagIndexList.Add(new FlagItem(index58, keyStr60));

            int index59 = getBaseInfo.GetMatchIndex(keyStr61, getTxt);
            flagIndexList.Add(new FlagItem(index59, keyStr61));

            int index60 = getBaseInfo.GetMatchIndex(keyStr62, getTxt);
            flagIndexList.Add(new FlagItem(index60, keyStr62));

            int index61 = getBaseInfo.GetMatchIndex(keyStr63, getTxt);
            flagIndexList.Add(new FlagItem(index61, keyStr63));

            int index62 = getBaseInfo.GetMatchIndex(keyStr64, getTxt);
            flagIndexList.Add(new FlagItem(index62, keyStr64));



            // index63 becomes the "工作经历" heading used for work history. index63_2 keeps the
            // heading found before the first date range and is used when index63 is not positive.
            int index63 = -1;
            int index63_2 = -1;

            // The heading is searched only in the text before the first date range, and its last
            // occurrence there is taken. For example, with "工作经历" at 40 and the first range at 55,
            // index63 is 40. "工作经验" is tried when "工作经历" is absent from that part.
            if (indexDate1 > 0)
            {
                index63 = getTxt.Substring(0, indexDate1).LastIndexOf(keyStr65);
                if (index63 == -1)
                {
                    index63 = getTxt.Substring(0, indexDate1).LastIndexOf("工作经验");
                }
                index63_2 = index63;
            }
            // With no date range, or no heading before it, the last "工作经历" in the whole text is
            // used, which may be -1.
            if (index63 == -1)
            {
                index63 = getTxt.LastIndexOf(keyStr65);
            }
           
            flagIndexList.Add(new FlagItem(index63, keyStr65));

            // When no heading was found before a date range, "工作经验" is looked for from the "求职意向"
            // position onward, or else at its last occurrence. It is added under keyStr39 so it
            // can bound other fields and act as the work heading.
            if (index63_2 == -1)
            {
                if (index29 > 0)
                {
                    index63_2 = getTxt.IndexOf("工作经验", index29);
                    flagIndexList.Add(new FlagItem(index63_2, keyStr39));
                }
                else
                {
                    index63_2 = getTxt.LastIndexOf("工作经验");
                    flagIndexList.Add(new FlagItem(index63_2, keyStr39));
                }
            }


            int index64 = getBaseInfo.GetMatchIndex(keyStr66, getTxt);
            flagIndexList.Add(new FlagItem(index64, keyStr66));

            int index65 = getBaseInfo.GetMatchIndex(keyStr67, getTxt);
            flagIndexList.Add(new FlagItem(index65, keyStr67));

            int index66 = getBaseInfo.GetMatchIndex(keyStr68, getTxt);
            flagIndexList.Add(new FlagItem(index66, keyStr68));

            int index67 = getBaseInfo.GetMatchIndex(keyStr69, getTxt);
            flagIndexList.Add(new FlagItem(index67, keyStr69));

            int index68 = getBaseInfo.GetMatchIndex(keyStr70, getTxt);
            flagIndexList.Add(new FlagItem(index68, keyStr70));

            int index69 = getBaseInfo.GetMatchIndex(keyStr71, getTxt);
            flagIndexList.Add(new FlagItem(index69, keyStr71));

            int index70 = getBaseInfo.GetMatchIndex(keyStr72, getTxt);
            flagIndexList.Add(new FlagItem(index70, keyStr72));

            int index71 = getBaseInfo.GetMatchIndex(keyStr73, getTxt);
            flagIndexList.Add(new FlagItem(index71, keyStr73));

            int index72 = getBaseInfo.GetMatchIndex(keyStr74, getTxt);
            flagIndexList.Add(new FlagItem(index72, keyStr74));

            int index73 = getBaseInfo.GetMatchIndex(keyStr76, getTxt);
            flagIndexList.Add(new FlagItem(index73, keyStr76));

            int index74 = getBaseInfo.GetMatchIndex(keyStr75, getTxt);
            flagIndexList.Add(new FlagItem(index74, keyStr75));

            // Gender is inferred from where the characters "男" and "女" appear, not from the text
            // after the "性别" label.
            string strSex = "男";
            string strSex2 = "女";
            int sex1Index = getBaseInfo.GetMatchIndex(strSex, getTxt);
            int sex2Index = getBaseInfo.GetMatchIndex(strSex2, getTxt);

           
            string tmpSex = "";
            // When only one of the two characters appears, and it is past position 0, that gender
            // is used. The reassigned index02 is a local copy; the list entry added earlier keeps
            // the original position.
            if (sex1Index > 0 && sex2Index == -1)
            {
                tmpSex = strSex;
                index02 = sex1Index - keyStr4.Length;
            }
            else if (sex2Index > 0 && sex1Index == -1)
            {
                tmpSex = strSex2;
                index02 = sex2Index - keyStr4.Length;
            }
            else if (sex1Index != -1 && sex2Index != -1 && sex1Index < sex2Index)
            {
                tmpSex = "男";
            }
            else if (sex1Index != -1 && sex2Index != -1 && sex2Index < sex1Index)
            {
                tmpSex = "女";
            }
            else if (getBaseInfo.GetMatchIndex("先生", getTxt) > 0)
            {
                tmpSex = "男";
            }
            else if (getBaseInfo.GetMatchIndex("小姐", getTxt) > 0)
            {
                tmpSex = "女";
            }

            string n = "";
        
            // Name extraction. For "姓名：AB性别：男", index01 is 0 and the nearest later label, "性别", is
            // at 5. Substring(2, 3) gives "：AB", and removing colons leaves "AB".
            if (index01 >= 0)
            {
                // 1000000 marks "no later label found". The same sentinel is used in every
                // nearest-label loop below.
                int tempInt = 1000000;
                string oldKeyStr = "";
                foreach (FlagItem fi in flagIndexList)
                {
                    if (fi.Index > index01 && fi.Index < tempInt)
                    {
                        tempInt = fi.Index;
                        oldKeyStr = fi.Value;
                    }
                }
                // When no later label exists, the sentinel makes this difference larger than the
                // text length, so the name stays empty.
                if (getTxt.Length > (tempInt - index01 - keyStr.Length))
                {
                    n = getTxt.Substring(index01 + keyStr.Length, tempInt - index01 - keyStr.Length).Replace("：", "").Replace(":", "");
                }
                // Whatever the following label, a name longer than three characters keeps only its
                // first three.
                if (n.Length > 3 && oldKeyStr != "性别")
                {
                    n = n.Substring(0, 3);
                }
                else if(n.Length>3)
                {
                    n = n.Substring(0, 3);
                }
            }
            // Fallback for text with no usable name label: two or three CJK characters directly
            // followed by "简历编号：" and two digits. The characters before "简历编号：" become the name.
            if (n.Trim() == "")
            {
                Regex reg01 = new Regex(@"[\u4e00-\u9fa5]{2,3}简历编号：[0-9]{2}");
                Match m01 = reg01.Match(getTxt);
                GroupCollection gc01 = m01.Groups;
                n = gc01[0].Value;
              
                if (n.Trim() != "")
                {
                    int i01 = n.IndexOf("简历编号：");
                    n = n.Substring(0, i01);

                }
            }

            string di = "";
            // The first choice for residence is "现居住地：" followed by exactly two CJK characters,
            // with the label removed.
            Regex reg06 = new Regex(@"现居住地：[\u4e00-\u9fa5]{2}");
            Match m06 = reg06.Match(getTxt);
            GroupCollection gc06 = m06.Groups;
            di = gc06[0].Value;
            if (di.Trim() != "")
            {
                di = di.Replace("现居住地：", "");
            }
            // Without that pattern, the "居住地" label is tried, then "现住址" when "居住地" is absent. A
            // "居住地" value overwrites anything set in the "目前所在地" branch above it.
            if (di.Trim() == "")
            {
                if (index33 > 0)
                {
                    int tempInt02 = 1000000;
                    foreach (FlagItem fi in flagIndexList)
                    {
                        if (fi.Index > index33 && fi.Index < tempInt02 && fi.Value == "所在地")
                        {
                            tempInt02 = fi.Index;
                        }
                    }
                    if (tempInt02 != 1000000 && tempInt02 - index33 - keyStr35.Length > 0)
                    {
                        di = getTxt.Substring(index33 + keyStr35.Length, tempInt02 - index33 - keyStr35.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (index03 > 0)
                {
                    int tempInt02 = 1000000;
                    foreach (FlagItem fi in flagIndexList)
                    {
                        // An "地址" label after "居住地" does not end the value; the next other label
                        // does.
                        if (fi.Index > index03 && fi.Index < tempInt02 && fi.Value != keyStr8)
                        {
                            tempInt02 = fi.Index;
                        }
                    }
                    if (tempInt02 != 1000000 && tempInt02 - index03 - keyStr3.Length > 0)
                    {
                        di = getTxt.Substring(index03 + keyStr3.Length, tempInt02 - index03 - keyStr3.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (index32 > 0)
                {
                    int tempInt02 = 1000000;
                    foreach (FlagItem fi in flagIndexList)
                    {
                        if (fi.Index > index32 && fi.Index < tempInt02)
                        {
                            tempInt02 = fi.Index;
                        }
                    }
                    if (tempInt02 != 1000000 && tempInt02 - index32 - keyStr34.Length > 0)
                    {
                        di = getTxt.Substring(index32 + keyStr34.Length, tempInt02 - index32 - keyStr34.Length).Replace("：", "").Replace(":", "");
                    }
                }
            }
            // A residence value over 50 characters is treated as having swallowed other text, and
            // only its first two characters are kept.
            if (di.Length > 50)
            {
                di = di.Substring(0, 2);
            }

            string bir1 = "";
            // Birth-date labels are tried in order: "出生日期", "出生年月", "出身年月". When none has a later
            // label to end it, bir1 stays empty.
            if (index31 > 0)
            {
                int tempInt = 1000000;
                foreach (FlagItem fi in flagIndexList)
                {
                    if (fi.Index > index31 && fi.Index < tempInt)
                    {
                        tempInt = fi.Index;
                    }
                }
                if (tempInt != 1000000 )
                {
                    bir1 = getTxt.Substring(index31 + keyStr33.Length, tempInt - index31 - keyStr33.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (index35 > 0)
            {
                int tempInt02 = 1000000;
                foreach (FlagItem fi in flagIndexList)
                {
                    if (fi.Index > index35 && fi.Index < tempInt02)
                    {
                        tempInt02 = fi.Index;
                    }
                }
                if (tempInt02 != 1000000)
                {
                    bir1 = getTxt.Substring(index35 + keyStr37.Length, tempInt02 - index35 - keyStr37.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (index36 > 0)
            {
                int tempInt02 = 1000000;
                foreach (FlagItem fi in flagIndexList)
                {
                    if (fi.Index > index36 && fi.Index < tempInt02)
                    {
                        tempInt02 = fi.Index;
                    }
                }
                if (tempInt02 != 1000000)
                {
                    bir1 = getTxt.Substring(index36 + keyStr38.Length, tempInt02 - index36 - keyStr38.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (index19 > 0)
            {
                // With only an "年龄" label, the two digits after it, with an optional colon, are
                // kept as an age. For example, "年龄：28" gives "28".
                Regex reg02 = new Regex(@"年龄[：:]{0,1}[0-9]{2}");
                Match m02 = reg02.Match(getTxt);
                GroupCollection gc02 = m02.Groups;
                bir1 = gc02[0].Value;
                if (bir1.Trim() != "")
                {
                    bir1 = bir1.Substring(bir1.Length - 2, 2);
                }
            }
            else
            {
                // With none of these labels, the birth date is left to getBirthForOther.
                bir1 = getBaseInfo.getBirthForOther(getTxt);
            }
            // Values longer than 12 characters are cut to 12. Values of 12 or fewer are replaced
            // by the match of a "岁（yyyy年m月d日）|" pattern when that pattern is present.
            // For example, "28岁（1990年5月3日）|" gives "1990年5月3日".
            if (bir1.Length > 12)
            {
                bir1 = bir1.Substring(0, 12);
            }
            else
            {
                Regex reg03 = new Regex(@"岁\（[0-9]{4}年[0-9]{1,2}月[0-9]{1,2}日\）\|");
                Match m03 = reg03.Match(getTxt);
                GroupCollection gc03 = m03.Groups;
                if (gc03[0].Value.Trim() != "")
                {
                    bir1 = gc03[0].Value.Replace("岁（", "").Replace("）|", "");
                }
            }
            string ph1 = "";

            // Getphone51job is tried first. The label-based searches below run only when it
            // returns blank.
            ph1 = Getphone51job(getTxt);
            
            string email = "";

            string inputDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            // Mobile phone value: text after "移动电话" up to the nearest later label.
            if (index10 > 0 && ph1.Trim() == "")//移动电话
            {
                int tempInt02 = 1000000;
                foreach (FlagItem fi in flagIndexList)
                {
                    // "电话" is the last two characters of "移动电话", so a hit for that label can fall
                    // inside this label. Skipping it stops the value from ending before it starts.
                    if (fi.Index > index10 && fi.Index < tempInt02 && fi.Value != "电话")
                    {
                        tempInt02 = fi.Index;
                    }
                }
                if (tempInt02 != 1000000)
                {
                    ph1 = getTxt.Substring(index10 + keyStr11.Length, tempInt02 - index10 - keyStr11.Length).Replace("：", "").Replace(":", "");

                }
            }
            // The contact-phone, phone and handset labels are tried only when none of the mobile,
            // home or office phone labels exist. With no later label, up to 8 or 11 characters
            // after the label are taken.
            if (index10 == -1 && index09 == -1 && index12 == -1 && ph1.Trim() == "")
            {
                if (index18 > 0)
                {
                    int tempInt02 = 1000000;
                    foreach (FlagItem fi in flagIndexList)
                    {
                        if (fi.Index > index18 && fi.Index < tempInt02 && fi.Value != keyStr30)
                        {
                            tempInt02 = fi.Index;
                        }
                    }
                    if (tempInt02 == 1000000 || (tempInt02 - index18 - keyStr19.Length) > getTxt.Length)
                    {
                        ph1 = getTxt.Substring(index18 + keyStr19.Length, Math.Min(8, getTxt.Length - index18 - keyStr19.Length)).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        ph1 = getTxt.Substring(index18 + keyStr19.Length, tempInt02 - index18 - keyStr19.Length).Replace("：", "").Replace(":", "");
                    }
          
                }
                else if (index28 > 0)
                {
                    int tempInt02 = 1000000;
                    foreach (FlagItem fi in flagIndexList)
                    {
                        if (fi.Index > index28 && fi.Index < tempInt02)
                        {
                            tempInt02 = fi.Index;
                        }
                    }


                    if (tempInt02 == 1000000 || (tempInt02 - index28 - keyStr30.Length) > getTxt.Length)
                    {
                        ph1 = getTxt.Substring(index28 + keyStr30.Length, Math.Min(8, getTxt.Length - index28 - keyStr30.Length)).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        ph1 = getTxt.Substring(index28 + keyStr30.Length, tempInt02 - index28 - keyStr30.Length).Replace("：", "").Replace(":", "");
                    }
                }

                else if (index50 > 0)
                {
                    int tempInt02 = 1000000;
                    foreach (FlagItem fi in flagIndexList)
                    {
                        if (fi.Index > index50 && fi.Index < tempInt02)
                        {
                            tempInt02 = fi.Index;
                        }
                    }


                    if (tempInt02 == 1000000 || (tempInt02 - index50 - keyStr52.Length) > getTxt.Length)
                    {
                        ph1 = getTxt.Substring(index50 + keyStr52.Length, Math.Min(11, getTxt.Length - index50 - keyStr52.Length)).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        ph1 = getTxt.Substring(index50 + keyStr52.Length, tempInt02 - index50 - keyStr52.Length).Replace("：", "").Replace(":", "");
                    }
                }

                // A value over 40 characters keeps only its first 30.
                if (ph1.Length > 40)
                {
                    ph1 = ph1.Substring(0, 30);
                }
              
            }

            // Removes every character outside U+0000–U+00FF, such as CJK or full-width
            // punctuation, and every ASCII letter. Digits, spaces and hyphens stay. For example,
            // "139-0000-0000（手机）" becomes "139-0000-0000".
            ph1 = Regex.Replace(ph1, "[^\x00-\xff]{0,1}[a-zA-Z]{0,1}", "");
            // A value still over 20 characters keeps its first 18.
            if (ph1.Length > 20)
            {
                ph1 = ph1.Substring(0, 18);
            }

            TDataAccess tda = new TDataAccess();


            // Duplicate check, using the first applicable rule. An 11-character phone is matched
            // against A0118 alone. Otherwise name, gender and birth date (A0101/A0102/A0103) are
            // used when all three are present. Otherwise the subject is used with whichever of
            // name, phone and birth date are present. A hit returns true at once, with no insert.
            if (ph1.Length == 11)
            {
                string sqlIsSame = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0118='" + ph1.Replace("'", "''") + "'";
                object isSameObj = tda.ExecuteScalar(sqlIsSame);

                if (isSameObj != null)
                {
                    SameResume = true;
                    SameResumeID = int.Parse(isSameObj.ToString());
                    return true;
                }
            }

            else if (n.Trim() != "" && tmpSex.Trim() != "" && bir1.Trim()!="")
            {
                // Name and birth value are quote-escaped; tmpSex is always empty, "男" or "女", so
                // it is inserted as it is.
                string sqlIsSame = "";
                sqlIsSame = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='" + EscapeSqlLiteral(n) + "' and A0102='" + tmpSex + "' and A0103='" + EscapeSqlLiteral(bir1) + "'";
                object isSameObj = tda.ExecuteScalar(sqlIsSame);
                if (isSameObj != null)
                {
                    SameResume = true;
                    SameResumeID = int.Parse(isSameObj.ToString());
                    return true;
                }
            }
            else
            {

                // Subject-based check. Each optional condition narrows the match, so the more
                // fields are known, the fewer rows match.
                string sqlIsSame = "";
                sqlIsSame = "select ID from ZPResumeInfo where isnull(active,1)=1 and subject='" + EscapeSqlLiteral(subject) + "' ";
                if (n != "")
                {
                    sqlIsSame += " and A0101='" + EscapeSqlLiteral(n) + "'";
                }
                if (ph1.Trim() != "")
                {
                    sqlIsSame += " and A0118='" + EscapeSqlLiteral(ph1.Trim()) + "'";
                }
                if (bir1 != "")
                {
                    sqlIsSame += " and A0103='" + EscapeSqlLiteral(bir1) + "'";
                }
                object isSameObj = tda.ExecuteScalar(sqlIsSame);
                if (isSameObj != null)
                {
                    SameResume = true;
                    SameResumeID = int.Parse(isSameObj.ToString());
                    return true;
                }
            }

            // Marital status is taken from a keyword anywhere past position 0. "未婚" is checked
            // before "已婚", so text with both gives "未婚".
            string t08 = "";
            if (getTxt.IndexOf("未婚") > 0)
            {
                t08 = "未婚";
            }
            else if (getTxt.IndexOf("已婚") > 0)
            {
                t08 = "已婚";
            }
            string em1 = "";
            // The email search starts at the name label when there is one, so addresses before it
            // are ignored.
            if (index01 > 0)
            {
                em1 = getBaseInfo.getEmail(getTxt.Substring(index01, getTxt.Length - index01));
            }
            else
            {
                em1 = getBaseInfo.getEmail(getTxt);
            }
            // The address is lower-cased. When getEmail's result still holds a label, only the
            // text after the first label found is kept: "电子邮件" (4 characters), "邮箱" (2) or
            // "e-mail" (6).
            if (em1 != "")
            {
                em1 = em1.ToLower();
                if (em1.IndexOf("电子邮件") >= 0)
                {
                    int m1 = em1.IndexOf("电子邮件");
                    em1 = em1.Substring(m1 + 4, em1.Length - m1 - 4);
                }
                else if (em1.IndexOf("邮箱") >= 0)
                {
                    int m1 = em1.IndexOf("邮箱");
                    em1 = em1.Substring(m1 + 2, em1.Length - m1 - 2);
                }
                else if (em1.IndexOf("e-mail") >= 0)
                {
                    int m1 = em1.IndexOf("e-mail");
                    em1 = em1.Substring(m1 + 6, em1.Length - m1 - 6);
                }
                // The email is capped at 100 characters.
                if (em1.Length > 100)
                {
                    em1 = em1.Substring(0, 100);
                }

            }

            string w09 = "";

            // Work years come from GetnianxianJob first, then from the "工作年限" label. A label value
            // over 50 characters keeps 49.
            w09 = GetnianxianJob(getTxt);
            if (w09.Trim() == "")//工作年限
            {
                if (index04 > 0)
                {
                    int tempInt02 = 1000000;
                    foreach (FlagItem fi in flagIndexList)
                    {
                        if (fi.Index > index04 && fi.Index < tempInt02)
                        {
                            tempInt02 = fi.Index;
                        }
                    }
                    if (tempInt02 != 1000000)
                    {
                        w09 = getTxt.Substring(index04 + keyStr5.Length, tempInt02 - index04 - keyStr5.Length).Replace("：", "").Replace(":", "");
                        if (w09.Length > 50)
                        {
                            w09 = w09.Substring(0, 49);
                        }

                    }
                }
            }

            // Last resort for work years: the first phrase in this list found past position 0.
            // Longer phrases come before their prefixes, so text with "一年半" matches s9 before "一年"
            // (s10) can match.
            if (w09.Trim() == "")
            {
                string s1 = "在读学生";
                string s2 = "应届毕业生";
                string s3 = "一年以上";
                string s4 = "二年以上";
                string s5 = "三年以上";
                string s6 = "五年以上";
                string s7 = "八年以上";
                string s8 = "十年以上";
                string s9 = "一年半";
                string s10 = "一年";
                string s11 = "二年半";
                string s12 = "二年";
                string s13 = "三年半";
                string s14 = "三年";
                string s15 = "四年半";
                string s16 = "四年";
                string s17 = "五年半";
                string s18 = "五年";
                string s19 = "半年";
                string s20 = "1年以上";
                string s21 = "2年以上";
                string s22 = "3年以上";
                string[] slist = { s1, s2, s3, s4, s5, s6, s7, s8, s9, s10, s11, s12, s13, s14, s15, s16, s17, s18, s19, s20, s21, s22 };
                for (int i = 0; i < slist.Length; i++)
                {
                    if (getBaseInfo.GetMatchIndex(slist[i].ToString(), getTxt) > 0)
                    {
                        w09 = slist[i].Trim().ToString();
                        break;
                    }
                }
            }

            // Current annual salary from "目前年薪", capped at 50 characters. With no later label, the
            // sentinel fails the length test and w11 stays empty.
            string w11 = "";
            if (index06 > 0)//年薪
            {
                int tempInt02 = 1000000;
                foreach (FlagItem fi in flagIndexList)
                {
                    if (fi.Index > index06 && fi.Index < tempInt02)
                    {
                        tempInt02 = fi.Index;
                    }
                }
                if ((tempInt02 - index06 - keyStr7.Length) < getTxt.Length)
                {
                    w11 = getTxt.Substring(index06 + keyStr7.Length, tempInt02 - index06 - keyStr7.Length).Replace("：", "").Replace(":", "");
                    if (w11.Length > 50)
                    {
                        w11 = w11.Substring(0, 50);
                    }
                }
            }
            // Education section text: "教育背景" first, then "教育经历", then "教育培训". Labels such as "专业"
            // and "毕业院校" do not end the section, because they usually sit inside it.
            string workInfo1 = "";
            if (index45 > 0)
            {
                int tempInt02 = 1000000;
                foreach (FlagItem fi in flagIndexList)
                {
                    if (fi.Index > index45 && fi.Index < tempInt02 && fi.Value != keyStr36 && fi.Value != keyStr45)
                    {
                        tempInt02 = fi.Index;
                    }
                }
                // When a later label exists, the text up to it is taken. When there is none, the
                // rest of the text is taken with quotes doubled and capped at 400 characters.
                if ((tempInt02 - index45 - keyStr47.Length) < getTxt.Length)
                {
                    workInfo1 = getTxt.Substring(index45 + keyStr47.Length, tempInt02 - index45 - keyStr47.Length).Replace("：", "").Replace(":", "");
                }
                else if (tempInt02 == 1000000)
                {
                    workInfo1 = getTxt.Substring(index45 + keyStr47.Length, getTxt.Length - index45 - keyStr47.Length).Replace("'", "''");
                    if (workInfo1.Length > 400)
                    {
                        workInfo1 = workInfo1.Substring(0, 400);
                    }
                }

            }
            else if (index46 > 0)
            {
                int tempInt02 = 1000000;
                foreach (FlagItem fi in flagIndexList)
                {
                    if (fi.Index > index46 && fi.Index < tempInt02 && fi.Value != keyStr36)
                    {
                        tempInt02 = fi.Index;
                    }
                }
                if ((tempInt02 - index46 - keyStr48.Length) < getTxt.Length)
                {
                    workInfo1 = getTxt.Substring(index46 + keyStr48.Length, tempInt02 - index46 - keyStr48.Length).Replace("：", "").Replace(":", "");
                }
                else if (tempInt02 == 1000000)
                {
                    workInfo1 = getTxt.Substring(index46 + keyStr48.Length, getTxt.Length - index46 - keyStr48.Length).Replace("'", "''");
                    if (workInfo1.Length > 400)
                    {
                        workInfo1 = workInfo1.Substring(0, 400);
                    }
                }
            }
            else if (index67 > 0)
            {
                int tempInt02 = 1000000;
                foreach (FlagItem fi in flagIndexList)
                {
                    if (fi.Index > index67 && fi.Index < tempInt02 && fi.Value != keyStr36)
                    {
                        tempInt02 = fi.Index;
                    }
                }
                if ((tempInt02 - index67 - keyStr69.Length) < getTxt.Length)
                {
                    workInfo1 = getTxt.Substring(index67 + keyStr69.Length, tempInt02 - index67 - keyStr69.Length).Replace("：", "").Replace(":", "");
                }
                else if (tempInt02 == 1000000)
                {
                    workInfo1 = getTxt.Substring(index67 + keyStr69.Length, getTxt.Length - index67 - keyStr69.Length).Replace("'", "''");
                    if (workInfo1.Length > 400)
                    {
                        workInfo1 = workInfo1.Substring(0, 400);
                    }
                }
            }

            // workInfo1 goes into the update below without further escaping, so the quotes doubled
            // here are what keep it inside its SQL literal.
            workInfo1 = workInfo1.Replace("'", "''");
            string e16 = "";
            if (workInfo1 != "")
            {
                // Education level comes from getXueLiWgx2, first on the education section, then on
                // the whole text. An empty result or "未填写" counts as not found.
                e16 = getBaseInfo.getXueLiWgx2(workInfo1);
            }
            if (e16 == "" || e16 == "未填写")
            {
                e16 = getBaseInfo.getXueLiWgx2(getTxt);
            }
            if (e16 == "" || e16 == "未填写")
            {
                if (index38 > 0)
                {
                    int tempInt02 = 1000000;
                    foreach (FlagItem fi in flagIndexList)
                    {
                        if (fi.Index > index38 && fi.Index < tempInt02 && fi.Value != keyStr36)
                        {
                            tempInt02 = fi.Index;
                        }
                    }
                    if ((tempInt02 - index38 - keyStr40.Length) < getTxt.Length)
                    {
                        e16 = getTxt.Substring(index38 + keyStr40.Length, tempInt02 - index38 - keyStr40.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (index17 > 0)
                {
                    int tempInt02 = 1000000;
                    foreach (FlagItem fi in flagIndexList)
                    {
                        if (fi.Index > index17 && fi.Index < tempInt02)
                        {
                            tempInt02 = fi.Index;
                        }
                    }
                    if ((tempInt02 - index17 - keyStr18.Length) < getTxt.Length)
                    {
                        e16 = getTxt.Substring(index17 + keyStr18.Length, tempInt02 - index17 - keyStr18.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // A label-derived education value over 20 characters is taken to be stray text and
                // dropped.
                if (e16.Length > 20)
                {
                    e16 = "";
                }
            }
            // Household-registration labels in priority order: "户口所在地", "户口", "原籍", "籍贯", "户籍".
            // Only the first label present is used.
            string h01 = "";
            if (index65 > 0)//户口所在地
            {
                int tempInt02 = 1000000;
                foreach (FlagItem fi in flagIndexList)
                {
                    if (fi.Index > index65 && fi.Index < tempInt02)
                    {
                        tempInt02 = fi.Index;
                    }
                }
                // For "户口所在地" with no usable end, up to 4 characters after the label are taken.
                if (tempInt02 == 1000000 || tempInt02 - index65 - keyStr67.Length > getTxt.Length || tempInt02 - index65 - keyStr67.Length < 0)
                {
                    h01 = getTxt.Substring(index65 + keyStr67.Length, Math.Min(4, getTxt.Length - index65 - keyStr67.Length)).Replace("：", "").Replace(":", "");
                }
                else
                {
                    h01 = getTxt.Substring(index65 + keyStr67.Length, tempInt02 - index65 - keyStr67.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (index05 > 0 && index05 > index01)//户口
            {
                // "户口" is used only when it comes after the name label, so a match earlier in the
                // text is ignored.
                int tempInt02 = 1000000;
                foreach (FlagItem fi in flagIndexList)
                {
                    if (fi.Index > index05 && fi.Index < tempInt02)
                    {
                        tempInt02 = fi.Index;
                    }
                }
                if (tempInt02 != 1000000)
                {
                    h01 = getTxt.Substring(index05 + keyStr6.Length, tempInt02 - index05 - keyStr6.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (index40 > 0)//原籍
            {
                int tempInt02 = 1000000;
                foreach (FlagItem fi in flagIndexList)
                {
                    if (fi.Index > index40 && fi.Index < tempInt02)
                    {
                        tempInt02 = fi.Index;
                    }
                }
                if (tempInt02 != 1000000)
                {
                    h01 = getTxt.Substring(index40 + keyStr42.Length, tempInt02 - index40 - keyStr42.Length).Replace("：", "").Replace(":", "");
                }
            }

            else if (index55 > 0)//籍贯
            {
                int tempInt02 = 1000000;
                foreach (FlagItem fi in flagIndexList)
                {
                    if (fi.Index > index55 && fi.Index < tempInt02)
                    {
                        tempInt02 = fi.Index;
                    }
                }
                if (tempInt02 != 1000000)
                {
                    h01 = getTxt.Substring(index55 + keyStr57.Length, tempInt02 - index55 - keyStr57.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (index73 > 0)//户籍
            {
                int tempInt02 = 1000000;
                foreach (FlagItem fi in flagIndexList)
                {
                    if (fi.Index > index73 && fi.Index < tempInt02)
                    {
                        tempInt02 = fi.Index;
                    }
                }
                if (tempInt02 != 1000000)
                {
                    h01 = getTxt.Substring(index73 + keyStr76.Length, tempInt02 - index73 - keyStr76.Length).Replace("：", "").Replace(":", "");
                }
            }
            // A value over 100 characters keeps only its first two.
            if (h01.Length > 100)
            {
                h01 = h01.Substring(0, 2);
            }

            if (em1.Trim() != "" && ph1.Trim() != "" && em1.IndexOf(ph1) == 0)//电子邮件中包含移动电话号码
            {
                int tempInt03 = em1.IndexOf("@");
                if (tempInt03 > 0 && em1.Substring(0, tempInt03).Length > 15)
                {
                    em1 = em1.Replace(ph1, "");
                }
            }
            else if (em1.Trim() != "" && ph1.Trim() != "" && em1.IndexOf(ph1) > 0)//电子邮件中包含移动电话号码
            {
                int tempInt03 = em1.IndexOf(ph1);
                if (tempInt03 > 0 && em1.Length > tempInt03 && em1.IndexOf("@") > tempInt03 + ph1.Length)
                {
                    em1 = em1.Substring(tempInt03, em1.Length - tempInt03).Replace(ph1.Trim(), "");
                }
            }



            // Values for A0101, A0102, A0103, A0112, A0109 and A0110 (empty), then A0122 (email),
            // A0116 (always empty), A0117 (current time), A0118 (phone), A0104, A0111, A0125 (F1,
            // empty) and A0124, in the same order as the column list below.
            tmpSql = "'" + n.Replace("'", "''") + "','" + tmpSex + "','" + EscapeSqlLiteral(bir1) + "','" + EscapeSqlLiteral(di) + "','" + EscapeSqlLiteral(w11) + "'";
            tmpSql += ",'','" + EscapeSqlLiteral(em1) + "','" + email + "','" + inputDate + "','" + EscapeSqlLiteral(ph1) + "'";
            // F1 is always empty here, so A0125 starts empty and the update below overwrites it
            // with the new row's ID.
            tmpSql += ",'" + EscapeSqlLiteral(w09) + "','" + EscapeSqlLiteral(h01) + "','" + F1 + "','" + EscapeSqlLiteral(e16) + "'";

            // Still empty when the row is inserted. GetBeginWorkYear fills it later, and it is
            // written by the update to A0201.
            string beginWorkYear = "";
            // "寻求职位" replaces "目标职能" when that label is absent. Both are four characters, so the
            // keyStr61.Length offset below still fits.
            if (index59 < 0)
            {
                index59 = getBaseInfo.GetMatchIndex("寻求职位", getTxt);
            }
            string hopeIndustry = "";
            string hopePlace = "";
            string hopeSalary = "";
            string hopePosition = "";
            // Job-intention fields. "希望行业", "目标地点", "期望工资" and "目标职能" are read first. "期望行业",
            // "期望工作地点" and "期望职位" are used only when the matching first label is absent.
            if (index56 > 0)//希望行业
            {
                int tempInt02 = 1000000;
                foreach (FlagItem fi in flagIndexList)
                {
                    if (fi.Index > index56 && fi.Index < tempInt02)
                    {
                        tempInt02 = fi.Index;
                    }
                }
                if (tempInt02 != 1000000)
                {
                    hopeIndustry = getTxt.Substring(index56 + keyStr58.Length, tempInt02 - index56 - keyStr58.Length).Replace("：", "").Replace(":", "");
                }
            }
            if (index57 > 0)//目标地点
            {
                int tempInt02 = 1000000;
                foreach (FlagItem fi in flagIndexList)
                {
                    if (fi.Index > index57 && fi.Index < tempInt02)
                    {
                        tempInt02 = fi.Index;
                    }
                }
                if (tempInt02 != 1000000)
                {
                    hopePlace = getTxt.Substring(index57 + keyStr59.Length, tempInt02 - index57 - keyStr59.Length).Replace("：", "").Replace(":", "");
                }
            }
            if (index58 > 0)//期望工资
            {
                int tempInt02 = 1000000;
                foreach (FlagItem fi in flagIndexList)
                {
                    if (fi.Index > index58 && fi.Index < tempInt02)
                    {
                        tempInt02 = fi.Index;
                    }
                }
                if (tempInt02 != 1000000)
                {
                    hopeSalary = getTxt.Substring(index58 + keyStr60.Length, tempInt02 - index58 - keyStr60.Length).Replace("：", "").Replace(":", "");
                }
                // Expected salary is capped at 20 characters.
                if (hopeSalary.Length > 20)
                {
                    hopeSalary = hopeSalary.Substring(0, 20);
                }
            }
            if (index59 > 0)//目标职能
            {
                int tempInt02 = 1000000;
                foreach (FlagItem fi in flagIndexList)
                {
                    if (fi.Index > index59 && fi.Index < tempInt02)
                    {
                        tempInt02 = fi.Index;
                    }
                }
                // The length must be positive and shorter than the text, which rules out the
                // sentinel case for any text under a million characters.
                if (tempInt02 - index59 - keyStr61.Length > 0 && tempInt02 - index59 - keyStr61.Length < getTxt.Length)
                {
                    hopePosition = getTxt.Substring(index59 + keyStr61.Length, tempInt02 - index59 - keyStr61.Length).Replace("：", "").Replace(":", "");
                }
            }
            // index56 < 0 means "希望行业" was not found at all. A match at position 0 counts as found
            // and blocks this fallback.
            if (index56 < 0 && index25 > 0)//期望行业
            {
                int tempInt02 = 1000000;
                foreach (FlagItem fi in flagIndexList)
                {
                    if (fi.Index > index25 && fi.Index < tempInt02)
                    {
                        tempInt02 = fi.Index;
                    }
                }
                if (tempInt02 != 1000000 && tempInt02 - index25 - keyStr27.Length > 0)
                {
                    hopeIndustry = getTxt.Substring(index25 + keyStr27.Length, tempInt02 - index25 - keyStr27.Length).Replace("：", "").Replace(":", "");
                    if (hopeIndustry.Length > 500)
                    {
                        hopeIndustry = hopeIndustry.Substring(0, 500);
                    }
                }
            }
            // Only the "希望行业" path can get here over 500 characters, because the fallback path
            // already caps at 500. Such values keep their first 300.
            if (hopeIndustry.Length > 500)
            {
                hopeIndustry = hopeIndustry.Substring(0, 300);
            }
            if (index57 < 0 && index24 > 0)//期望工作地点
            {
                int tempInt02 = 1000000;
                foreach (FlagItem fi in flagIndexList)
                {
                    if (fi.Index > index24 && fi.Index < tempInt02)
                    {
                        tempInt02 = fi.Index;
                    }
                }
                if (tempInt02 != 1000000 && tempInt02 - index24 - keyStr26.Length > 0)
                {
                    hopePlace = getTxt.Substring(index24 + keyStr26.Length, tempInt02 - index24 - keyStr26.Length).Replace("：", "").Replace(":", "");
                }
            }
            // A place value over 90 characters keeps only its first two characters.
            if (hopePlace.Length > 90)
            {
                hopePlace = hopePlace.Substring(0, 2);
            }
            if (index59 < 0 && index22 > 0)//期望职位
            {
                int tempInt02 = 1000000;
                foreach (FlagItem fi in flagIndexList)
                {
                    if (fi.Index > index22 && fi.Index < tempInt02)
                    {
                        tempInt02 = fi.Index;
                    }
                }
                if (tempInt02 != 1000000 && tempInt02 - index22 - keyStr24.Length > 0)
                {
                    hopePosition = getTxt.Substring(index22 + keyStr24.Length, tempInt02 - index22 - keyStr24.Length).Replace("：", "").Replace(":", "");
                }
            }
            if (hopePosition.Length > 100)
            {
                hopePosition = hopePosition.Substring(0, 100);
            }

            // Any exception from here through the insert, including a Date that does not parse, is
            // caught below and gives false.
            TDataAccess tda2 = new TDataAccess();
            try
            {
                sql2 = "'" + beginWorkYear + "','" + EscapeSqlLiteral(hopePlace) + "'";
                sql2 += ",'" + EscapeSqlLiteral(hopeIndustry) + "','" + EscapeSqlLiteral(hopePosition) + "','" + EscapeSqlLiteral(hopeSalary) + "'";
                sql2 += "," + tmpSql + ",'" + EscapeSqlLiteral(getUser) + "'";
                // 25 columns: 5 intention fields, the 14 tmpSql values, CreUser, then MessageID,
                // A0123 (ResumeName), subject, RDate and A0105 (marital status).
                string a1 = "A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103";
                a1 += ",A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,MessageID,A0123,subject,RDate,A0105 ";
                // Date is written as "yyyy-MM-dd HH:mm:ss" after Convert.ToDateTime, which throws
                // on text that is not a date.
                string sql = "insert into ZPResumeInfo(" + a1 + ")values(" + sql2 + ",'" + EscapeSqlLiteral(MessageID) + "','" + EscapeSqlLiteral(ResumeName) + "','" + EscapeSqlLiteral(subject) + "','" + Convert.ToDateTime(Date).ToString("yyyy-MM-dd HH:mm:ss") + "','" + t08 + "')";
                // The batch ends with "select @@IDentity", so ExecuteScalar returns the identity
                // value of the new row, which is used as its ID.
                sql += "; select @@IDentity";
                object resumeIdObj = tda2.ExecuteScalar(sql);
                if (resumeIdObj != null)
                {
                    isHT = true;
                    // Failures in this inner block are swallowed, so isHT stays true even when the
                    // update or the raw-text insert fails.
                    try
                    {
                        string tmpSql2 = "";
                        // Section headings join flagIndexList only now, so they bound the
                        // work-history text below but had no effect on the fields above. Labels
                        // listed twice do no harm, because only the smallest later position is
                        // used.
                        int index83 = getBaseInfo.GetMatchIndex(searchStr2, getTxt);
                        flagIndexList.Add(new FlagItem(index83, searchStr2));

                        int index75 = -1;
                        int index77 = -1;
                        int index78 = -1;
                        int index79 = -1;
                        int index80 = -1;
                        int index81 = -1;
                        int index82 = -1;
                        string getTxt2 = "";


                        getTxt2 = getTxt;

                        index75 = getBaseInfo.GetMatchIndex(searchStr3, getTxt2);
                        flagIndexList.Add(new FlagItem(index75, searchStr3));
                        index77 = getBaseInfo.GetMatchIndex(searchStr4, getTxt2);
                        flagIndexList.Add(new FlagItem(index77, searchStr4));
                        //当为教育背景时
                        index78 = getBaseInfo.GetMatchIndex(searchStr5, getTxt2);
                        // When "教育经历" is absent, "教育背景" is used as the education heading and is
                        // added to the list.
                        if (index78 < 0)
                        {
                            searchStr5 = "教育背景";
                            index78 = getBaseInfo.GetMatchIndex(searchStr5, getTxt2);
                            flagIndexList.Add(new FlagItem(index78, searchStr5));
                        }
                        else
                        {
                            flagIndexList.Add(new FlagItem(index78, searchStr5));
                        }

                        index79 = getBaseInfo.GetMatchIndex(searchStr6, getTxt2);
                        flagIndexList.Add(new FlagItem(index79, searchStr6));
                        // "语言能力" is searched from the education heading onward when that heading
                        // exists, so a match before it is ignored.
                        if (index78 > 0)
                        {
                            index80 = getTxt2.IndexOf(searchStr7, index78);
                            flagIndexList.Add(new FlagItem(index80, searchStr7));
                        }
                        else
                        {
                            index80 = getBaseInfo.GetMatchIndex(searchStr7, getTxt2);
                            flagIndexList.Add(new FlagItem(index80, searchStr7));
                        }
                        index81 = getBaseInfo.GetMatchIndex(searchStr8, getTxt2);
                        flagIndexList.Add(new FlagItem(index81, searchStr8));

                        index82 = getBaseInfo.GetMatchIndex(searchStr9, getTxt2);
                        flagIndexList.Add(new FlagItem(index82, searchStr9));

                        string workInfo = "";

                        // Kept when 20 characters or fewer; a longer GetF2 result keeps its first
                        // 8.
                        string workGxShort = "";//个性化
                        workGxShort = getBaseInfo.GetF2(getTxt);
                        if (workGxShort.Length > 20)
                        {
                            workGxShort = workGxShort.Substring(0, 8);
                        }

                        string wrokGXMoney = "";//个性化
                        // Work history, when a "工作经历" heading exists, runs to the nearest later
                        // label. "居住地" and "专业" do not end it. With no later label, the rest of
                        // the text is taken, capped at 800 characters.
                        if (index63 > 0)
                        {
                            int tempInt02 = 1000000;
                            foreach (FlagItem fi in flagIndexList)
                            {
                                if (fi.Index > index63 && fi.Index < tempInt02 && fi.Value != keyStr3 && fi.Value != keyStr36)
                                {
                                    tempInt02 = fi.Index;
                                }
                            }
                            if (tempInt02 != 1000000 && (tempInt02 - index63 - keyStr65.Length) < getTxt2.Length)
                            {
                                workInfo = getTxt2.Substring(index63 + keyStr65.Length, tempInt02 - index63 - keyStr65.Length).Replace("'", "''");
                            }
                            else if (tempInt02 == 1000000)
                            {
                                workInfo = getTxt2.Substring(index63 + keyStr65.Length, getTxt2.Length - index63 - keyStr65.Length).Replace("'", "''");
                                if (workInfo.Length > 800)
                                {
                                    workInfo = workInfo.Substring(0, 800);
                                }

                            }
                        }
                        else
                        {
                            // When a date range exists but no work heading came before it, the
                            // last occurrence of the first of these alternative headings found
                            // past position 0 is used.
                            if (indexDate1 > 0 && index63_2 < 0)
                            {

                                // Each of these headings, like "工作经验", is four characters long, so
                                // the keyStr39.Length offset below skips exactly the heading.
                                string[] strCat = { "工作背景", "工作履历", "工作情况", "工作简介", "主要经历", "工作简历" };
                                for (int ii = 0; ii < 6; ii++)
                                {
                                    int t = getTxt.LastIndexOf(strCat[ii]);
                                    if (t > 0)
                                    {
                                        index63_2 = t;
                                        break;
                                    }
                                }
                            }
                            // Same bounding as above, counted from index63_2 with a four-character
                            // heading.
                            if (index63_2 > 0)
                            {
                                int tempInt02 = 1000000;
                                foreach (FlagItem fi in flagIndexList)
                                {
                                    if (fi.Index > index63_2 && fi.Index < tempInt02 && fi.Value != keyStr3 && fi.Value != keyStr36)
                                    {
                                        tempInt02 = fi.Index;
                                    }
                                }
                                if (tempInt02 != 1000000 && (tempInt02 - index63_2 - keyStr39.Length) < getTxt2.Length)
                                {
                                    workInfo = getTxt2.Substring(index63_2 + keyStr39.Length, tempInt02 - index63_2 - keyStr39.Length).Replace("'", "''");
                                }
                                else if (tempInt02 == 1000000)
                                {
                                    workInfo = getTxt2.Substring(index63_2 + keyStr39.Length, getTxt2.Length - index63_2 - keyStr39.Length).Replace("'", "''");
                                    if (workInfo.Length > 800)
                                    {
                                        workInfo = workInfo.Substring(0, 800);
                                    }
                                }
                            }

                        }
                        // Work start year and F4 come from the work-history text when there is
                        // any.
                        if (workInfo.Trim() != "")
                        {
                            beginWorkYear = getBaseInfo.GetBeginWorkYear(workInfo);
                            wrokGXMoney = getBaseInfo.GetF4(workInfo);
                        }
                        // When that gives nothing, F4 is taken from the whole text.
                        if (wrokGXMoney.Trim() == "")
                        {
                            wrokGXMoney = getBaseInfo.GetF4(getTxt);
                        }
                        if (wrokGXMoney.Trim() == "")
                        {
                            // Last fallback for F4: a name after "月：" of 2–30 CJK characters
                            // ending in two of "公司集团" and followed by "[". For example,
                            // "月：某某科技公司[" gives "某某科技公司".
                            Regex reg04 = new Regex(@"月：[\u4e00-\u9fa5]{2,30}[公司集团]{2}\[");
                            Match m04 = reg04.Match(getTxt);
                            GroupCollection gc04 = m04.Groups;
                            wrokGXMoney = gc04[0].Value;
                            if (wrokGXMoney.Trim() != "")
                            {
                                wrokGXMoney = wrokGXMoney.Replace("月：", "").Replace("[", "");
                            }
                        }

                        // Job title from the text between "所任职位：" and "工作地点：". The pattern allows
                        // 2–25 CJK characters, full-width brackets and "/".
                        string workGxPos = "";//个性化
                        if (workGxPos.Trim() == "")
                        {
                            //所任职位：市场服务经理 工作地点：宜昌

                            Regex reg05 = new Regex(@"所任职位：[\u4e00-\u9fa5\（\/\）]{2,25}工作地点：");
                            Match m05 = reg05.Match(getTxt);
                            GroupCollection gc05 = m05.Groups;
                            workGxPos = gc05[0].Value;
                            if (workGxPos.Trim() != "")
                            {
                                workGxPos = workGxPos.Replace("所任职位：", "").Replace("工作地点：", "");
                            }
                        }
                        // Overwrites the placeholders from the insert. A0125 gets the row ID,
                        // A0201 gets the work start year, and A0110 gets the education text.
                        // A0206, F4 and F2 are also set, and F1 is bound as a parameter.
                        tmpSql2 = "update ZPResumeInfo set A0206='" + workGxPos.Replace("'", "''") + "',F4='" + wrokGXMoney.Replace("'", "''") + "',A0125='" + resumeIdObj.ToString() + "',A0201='" + EscapeSqlLiteral(beginWorkYear) + "',A0110='" + workInfo1 + "',F1=@strF2,F2='" + EscapeSqlLiteral(workGxShort) + "' where ID=" + resumeIdObj.ToString() + "";
                        SqlCommand mySqlCommand = new SqlCommand(tmpSql2);
                        // F1 carries the full work-history text as a Text parameter. Straight
                        // quotes in it are turned into ’ rather than doubled.
                        SqlParameter myParameter = mySqlCommand.Parameters.Add("@strF2", SqlDbType.Text);
                        myParameter.Value = workInfo.Replace("'", "’");
                        tda.ExecuteNonQuery(mySqlCommand);

                        tmpSql2 = "insert into ZPResumeInfo_3 (ResumeID,Content) values (" + resumeIdObj.ToString() + ",'" + getTxt.Replace("'", "''") + "$$$" + n.Replace("'", "’") + "$$$" + em1.Replace("'", "’") + "$$$" + ph1.Replace("'", "’") + "$$$')";

                        tda2.ExecuteNonQuery(tmpSql2);
                    }
                    catch (Exception)
                    {

                    }
                }
                else
                {
                    isHT = false;
                }
            }
            catch
            {
                // Any failure in the insert step, or in building its values, gives false; the row
                // may or may not exist.
                isHT = false;
            }
            
            // Reached only after an insert attempt. Duplicate matches return true earlier, without
            // inserting.
            return isHT;
       
        }//Flag20Info

        /// <summary>
        /// Doubles single quotes so a value can sit inside a '…' SQL literal, for example "O'Neil"
        /// becomes "O''Neil". A null value becomes an empty string.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
    }
}
