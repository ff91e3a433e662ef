/*
 * Parses one free-form resume text by locating every known field label and taking the text from
 * the end of a label up to the nearest later label. It then either reports a stored duplicate or
 * inserts a new ZPResumeInfo row. Flag20Info first records all label positions in one shared list,
 * and every extraction step scans that list to find where its value ends. It extracts name, sex,
 * birth, residence, phone, e-mail, years of experience, salary, education, household place and job
 * wishes. It then looks for an existing row by phone, by name, sex and birth, or by subject. Only
 * when nothing matches does it insert the main row, read back the new ID, use that ID to update
 * extra columns and store the raw text in ZPResumeInfo_3.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
namespace PribeTor
{
    public partial class Flag20ResumeAnanlyJob5156
    {
        /// <summary>
        /// JOB无格式简历标记1
        /// </summary>
        public bool Flag20Info(string getTxt, string getUser, string MessageID, string ResumeName, string subject, string Date)
        {
            // Result flag, set only in the save stage after the duplicate check. It becomes true
            // once the insert returns an ID and false when the insert returns nothing or throws.
            bool r;
            // gbai supplies the label search GetMatchIndex and several field extractors used
            // below. The code treats a negative GetMatchIndex result as "label absent" and a
            // non-negative one as the label's start position in getTxt.
            GetBaseInfo gbai = new GetBaseInfo();
            ClearHtml ClassclearHtml = new ClearHtml();

            // SqlIn collects the quoted personal values, SqlF1 the full value list and SqlF2 the
            // matching column list. The insert pairs values with columns by position, so the
            // orders of these lists must stay aligned.
            string SqlIn = "";
            string SqlF1 = "";
            string SqlF2 = "";
            // These section headings are added to the label pool only after the main row is saved.
            // They therefore bound the work-experience text but none of the single-value fields
            // extracted before the insert.
            string strReadFlagInfo = "基本信息";
            string strJQFlagInfo = "求职意向";
            string strZWPJ = "自我评价";
            string strXMJY = "项目经验";
            string strJYJL = "教育经历";
            string strZHENGS = "证书";

            string strYuyan = "语言能力";
            string strItinfo = "IT技能";
            string txtPxjy = "培训经历";

            int iReadFlagInfo = gbai.GetMatchIndex(strReadFlagInfo, getTxt);
            if (iReadFlagInfo < 0)
                iReadFlagInfo = gbai.GetMatchIndex("个人信息", getTxt);

            // al is the shared pool of FlagItem(position, label) entries. Each extraction takes
            // the smallest Index greater than its own label's position as the point where its
            // value ends. Entries for absent labels carry a negative index and never qualify,
            // because every start position tested is non-negative. The pool grows during the
            // method, so an extraction sees only the entries added before it runs.
            ArrayList al = new ArrayList();

            #region
            // Label texts searched in the resume. Their literal values also become FlagItem.Value,
            // and the exclusion tests below compare against literals such as "电话", "地址", "专业" and
            // "毕业院校". Editing a label text here therefore also changes which boundaries are
            // skipped.
            string strname = "姓名";
            string strsex = "性别";
            string xingbie = "男";
            string nvxingbie = "女";
            string strhuzhuang = "居住地";
            string strworkyear = "工作年限";
            string strhkszd = "户口";
            string strnianxin = "目前年薪";
            string address = "地址";
            string postcode = "邮编";
            string tel = "家庭电话";
            string yidongtel = "移动电话";
            string GerenHome = "个人主页";
            string GongSitel = "公司电话";
            string ChuanHutel = "传呼机";
            string ZhengjianType = "证件类型";
            string Zhengjianhaoma = "证件号";
            string SchoolName = "毕业学校";
            string Xueli = "学历";
            string rContactInfo = "联系电话";
            string TxtAge = "年龄";
            string TxtWorkType = "工作类型";
            string TxtJiaoyuChiDu = "教育程度";
            string TxtExpectPosition = "期望职位";
            string TxtExpectSalary = "期望薪资";
            string TxtExpectLocation = "期望工作地点";
            string TxtExpectTrade = "期望行业";
            string TxtExpectDuty = "职业专长";
            string stremail = "电子邮箱";
            string strtel2 = "电话";
            string strwants = "求职意向";
            string strlztime = "到岗所需时间";
            string strbirth = "出生日期";
            string strdq = "现住址";
            string TxtCurrentPlace = "目前所在地";
            string strzy = "专业";
            string strbirth2 = "出生年月";
            string strbirth3 = "出身年月";
            string strExps = "工作经验";
            string strDegree = "学历以及专业";
            string email = "E-mail";
            string ancestralhome = "原籍";
            string political = "政治面貌";
            string nation = "民族";
            string BiYeSchool = "毕业院校";
            string strZwpj = "自我评价";
            string jyinfo = "教育背景";
            string strjyjl = "教育经历";
            string strxmjy = "项目经验";
            string stryuyan = "语言能力";
            string strdqszd2 = "现居住地";
            string strtel3 = "手机";
            string stremail3 = "Email";
            string strIt = "IT技能";
            string ElectronMail = "电子邮件";
            string strTechSpecialty = "特长技能";
            string strAncestral = "籍贯";
            string strExpectIndustry = "希望行业";
            string strAimPlace = "目标地点";
            string strSalaryExpect = "期望工资";
            string TxtExpectWork2 = "目标职能";
            string TxtExpectSalary2 = "期望薪金";
            string TxtEnglish = "英语水平";
            string rSpecialty = "技术特长";
            string strExperience = "工作经历";
            string rnationality = "国籍";
            string strcreate = "户口所在地";
            string strMarriage = "婚姻状况";
            string strEducation = "教育培训";
            string TxtContact = "联系方式";
            string TxtCitys = "所在地区";
            string TxtHealth = "健康状况";
            string TxtMarry = "婚否";
            string TxtHeight = "身高";
            string txtHJ = "户籍";
            string txtQzzn = "希望职能";


            // Position of the first year range, used to tell the experience heading apart from
            // other mentions of it. For example, "2010.03-2012.05" matches as 2010, ".", 03, "-",
            // then 2012, ".", 05. The separator may be one to three dashes, tildes or 至.
            int iReadInfo = gbai.GetMatchIndex("[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}", getTxt);

            // Every label's position is recorded in the pool, even when the label is absent, so
            // the later boundary scans see all known labels.
            int iName = gbai.GetMatchIndex(strname, getTxt);
            al.Add(new FlagItem(iName, strname));

            int iSex = gbai.GetMatchIndex(strsex, getTxt);
            al.Add(new FlagItem(iSex, strsex));

            int iHuzhuang = gbai.GetMatchIndex(strhuzhuang, getTxt);
            al.Add(new FlagItem(iHuzhuang, strhuzhuang));

            int iworkYear = gbai.GetMatchIndex(strworkyear, getTxt);
            al.Add(new FlagItem(iworkYear, strworkyear));

            int iHkszd = gbai.GetMatchIndex(strhkszd, getTxt);
            al.Add(new FlagItem(iHkszd, strhkszd));

            int iNianxin = gbai.GetMatchIndex(strnianxin, getTxt);
            al.Add(new FlagItem(iNianxin, strnianxin));

            int iAddress = gbai.GetMatchIndex(address, getTxt);
            al.Add(new FlagItem(iAddress, address));

            int iPostcode = gbai.GetMatchIndex(postcode, getTxt);
            al.Add(new FlagItem(iPostcode, postcode));

            int iYidongtel = gbai.GetMatchIndex(yidongtel, getTxt);
            al.Add(new FlagItem(iYidongtel, yidongtel));

            int iTel = gbai.GetMatchIndex(tel, getTxt);
            al.Add(new FlagItem(iTel, tel));

            int iGerenHome = gbai.GetMatchIndex(GerenHome, getTxt);
            al.Add(new FlagItem(iGerenHome, GerenHome));

            int iGongSitel = gbai.GetMatchIndex(GongSitel, getTxt);
            al.Add(new FlagItem(iGongSitel, GongSitel));

            int iChuanHutel = gbai.GetMatchIndex(ChuanHutel, getTxt);
            al.Add(new FlagItem(iChuanHutel, ChuanHutel));

            int iZhengjianType = gbai.GetMatchIndex(ZhengjianType, getTxt);
            al.Add(new FlagItem(iZhengjianType, ZhengjianType));

            int iZhengjianhaoma = gbai.GetMatchIndex(Zhengjianhaoma, getTxt);
            al.Add(new FlagItem(iZhengjianhaoma, Zhengjianhaoma));

            int iSchoolName = gbai.GetMatchIndex(SchoolName, getTxt);
            al.Add(new FlagItem(iSchoolName, SchoolName));

            int iXueli = gbai.GetMatchIndex(Xueli, getTxt);
            al.Add(new FlagItem(iXueli, Xueli));

            int iContactInfo = gbai.GetMatchIndex(rContactInfo, getTxt);
            al.Add(new FlagItem(iContactInfo, rContactInfo));

            int iAge = gbai.GetMatchIndex(TxtAge, getTxt);
            al.Add(new FlagItem(iAge, TxtAge));

            int iWorkType = gbai.GetMatchIndex(TxtWorkType, getTxt);
            al.Add(new FlagItem(iWorkType, TxtWorkType));

            int iJiaoyuChiDu = gbai.GetMatchIndex(TxtJiaoyuChiDu, getTxt);
            al.Add(new FlagItem(iJiaoyuChiDu, TxtJiaoyuChiDu));

            int iExpectPosition = gbai.GetMatchIndex(TxtExpectPosition, getTxt);
            al.Add(new FlagItem(iExpectPosition, TxtExpectPosition));

            int iExpectSalary = gbai.GetMatchIndex(TxtExpectSalary, getTxt);
            al.Add(new FlagItem(iExpectSalary, TxtExpectSalary));

            int iExpectLocation = gbai.GetMatchIndex(TxtExpectLocation, getTxt);
            al.Add(new FlagItem(iExpectLocation, TxtExpectLocation));

            int iExpectTrade = gbai.GetMatchIndex(TxtExpectTrade, getTxt);
            al.Add(new FlagItem(iExpectTrade, TxtExpectTrade));

            int iExpectDuty = gbai.GetMatchIndex(TxtExpectDuty, getTxt);
            al.Add(new FlagItem(iExpectDuty, TxtExpectDuty));

            int iemail = gbai.GetMatchIndex(stremail, getTxt);
            al.Add(new FlagItem(iemail, stremail));

            int itel2 = gbai.GetMatchIndex(strtel2, getTxt);
            al.Add(new FlagItem(itel2, strtel2));

            int iwants = gbai.GetMatchIndex(strwants, getTxt);
            al.Add(new FlagItem(iwants, strwants));

            int ilztime = gbai.GetMatchIndex(strlztime, getTxt);
            al.Add(new FlagItem(ilztime, strlztime));

            int ibirth = gbai.GetMatchIndex(strbirth, getTxt);
            al.Add(new FlagItem(ibirth, strbirth));

            int idq = gbai.GetMatchIndex(strdq, getTxt);
            al.Add(new FlagItem(idq, strdq));

            int iCurrentPlace = gbai.GetMatchIndex(TxtCurrentPlace, getTxt);
            al.Add(new FlagItem(iCurrentPlace, TxtCurrentPlace));

            int izy = gbai.GetMatchIndex(strzy, getTxt);
            al.Add(new FlagItem(izy, strzy));

            int ibirth2 = gbai.GetMatchIndex(strbirth2, getTxt);
            al.Add(new FlagItem(ibirth2, strbirth2));

            int ibirth3 = gbai.GetMatchIndex(strbirth3, getTxt);
            al.Add(new FlagItem(ibirth3, strbirth3));

            int iDegree = gbai.GetMatchIndex(strDegree, getTxt);
            al.Add(new FlagItem(iDegree, strDegree));

            int iEmailEn = gbai.GetMatchIndex(email, getTxt);
            al.Add(new FlagItem(iEmailEn, email));

            int iancestralhome = gbai.GetMatchIndex(ancestralhome, getTxt);
            al.Add(new FlagItem(iancestralhome, ancestralhome));

            int ipolitical = gbai.GetMatchIndex(political, getTxt);
            al.Add(new FlagItem(ipolitical, political));

            int ination = gbai.GetMatchIndex(nation, getTxt);
            al.Add(new FlagItem(ination, nation));

            int iBiYeSchool = gbai.GetMatchIndex(BiYeSchool, getTxt);
            al.Add(new FlagItem(iBiYeSchool, BiYeSchool));

            int iZwpj = gbai.GetMatchIndex(strZwpj, getTxt);
            al.Add(new FlagItem(iZwpj, strZwpj));

            int ijyinfo = gbai.GetMatchIndex(jyinfo, getTxt);
            al.Add(new FlagItem(ijyinfo, jyinfo));

            int ijyjl = gbai.GetMatchIndex(strjyjl, getTxt);
            al.Add(new FlagItem(ijyjl, strjyjl));

            int ixmjy = gbai.GetMatchIndex(strxmjy, getTxt);
            al.Add(new FlagItem(ixmjy, strxmjy));

            int iyuyan = gbai.GetMatchIndex(stryuyan, getTxt);
            al.Add(new FlagItem(iyuyan, stryuyan));

            int idqszd = gbai.GetMatchIndex(strdqszd2, getTxt);
            al.Add(new FlagItem(idqszd, strdqszd2));

            int itel3 = gbai.GetMatchIndex(strtel3, getTxt);
            al.Add(new FlagItem(itel3, strtel3));

            // These two labels are found with a lower-cased IndexOf, so "EMAIL", "Email" and
            // "email", or "IT技能" and "it技能", all match.
            int istremail3 = getTxt.ToLower().IndexOf("email");
            al.Add(new FlagItem(istremail3, stremail3));

            int istrIt = getTxt.ToLower().IndexOf("it技能");
            al.Add(new FlagItem(istrIt, strIt));

            int iElectronMail = gbai.GetMatchIndex(ElectronMail, getTxt);
            al.Add(new FlagItem(iElectronMail, ElectronMail));

            int iTechSpecialty = gbai.GetMatchIndex(strTechSpecialty, getTxt);
            al.Add(new FlagItem(iTechSpecialty, strTechSpecialty));

            int iAncestral = gbai.GetMatchIndex(strAncestral, getTxt);
            al.Add(new FlagItem(iAncestral, strAncestral));

            int iExpectIndustry = gbai.GetMatchIndex(strExpectIndustry, getTxt);
            al.Add(new FlagItem(iExpectIndustry, strExpectIndustry));

            int iAimPlace = gbai.GetMatchIndex(strAimPlace, getTxt);
            al.Add(new FlagItem(iAimPlace, strAimPlace));

            int iSalaryExpect = gbai.GetMatchIndex(strSalaryExpect, getTxt);
            al.Add(new FlagItem(iSalaryExpect, strSalaryExpect));

            int iTargetDuty = gbai.GetMatchIndex(TxtExpectWork2, getTxt);
            al.Add(new FlagItem(iTargetDuty, TxtExpectWork2));

            int iExpectSalay = gbai.GetMatchIndex(TxtExpectSalary2, getTxt);
            al.Add(new FlagItem(iExpectSalay, TxtExpectSalary2));

            int iEnglish = gbai.GetMatchIndex(TxtEnglish, getTxt);
            al.Add(new FlagItem(iEnglish, TxtEnglish));

            int iTeSpecialty = gbai.GetMatchIndex(rSpecialty, getTxt);
            al.Add(new FlagItem(iTeSpecialty, rSpecialty));


            // ixxexps is the work-history heading used to cut the experience text, and ixxexps2 is
            // its fallback. Both start at -1, meaning not found.
            int ixxexps = -1;
            int ixxexps2 = -1;

            // When a year range is found past position 0, the heading is the last 工作经历 before that
            // range, or else the last 工作经验 before it. A heading mentioned later in the text
            // therefore does not win. Example: headings at 40 and 900 with the first range at 120
            // give 40.
            if (iReadInfo > 0)
            {
                ixxexps = getTxt.Substring(0, iReadInfo).LastIndexOf(strExperience);
                if (ixxexps == -1)
                    ixxexps = getTxt.Substring(0, iReadInfo).LastIndexOf("工作经验");

                ixxexps2 = ixxexps;

            }
            // Without a heading before the range, the last 工作经历 anywhere in the text is used.
            // ixxexps2 is not updated here, so it stays -1 and the 工作经验 search below still runs.
            if (ixxexps == -1)
                ixxexps = getTxt.LastIndexOf(strExperience);
            al.Add(new FlagItem(ixxexps, strExperience));

            // ixxexps2 looks for 工作经验 after the 求职意向 label when that label lies past position 0,
            // and otherwise takes its last occurrence. Its pool entry is added only in this
            // branch.
            if (ixxexps2 == -1)
            {
                if (iwants > 0)
                {
                    ixxexps2 = getTxt.IndexOf(strExps, iwants);
                    al.Add(new FlagItem(ixxexps2, strExps));
                }
                else
                {
                    ixxexps2 = getTxt.LastIndexOf(strExps);
                    al.Add(new FlagItem(ixxexps2, strExps));
                }
            }

            int irGuoji = gbai.GetMatchIndex(rnationality, getTxt);
            al.Add(new FlagItem(irGuoji, rnationality));

            int istrcreate = gbai.GetMatchIndex(strcreate, getTxt);
            al.Add(new FlagItem(istrcreate, strcreate));

            int iMarriage = gbai.GetMatchIndex(strMarriage, getTxt);
            al.Add(new FlagItem(iMarriage, strMarriage));

            int iEducation = gbai.GetMatchIndex(strEducation, getTxt);
            al.Add(new FlagItem(iEducation, strEducation));

            int iCiycle = gbai.GetMatchIndex(TxtContact, getTxt);
            al.Add(new FlagItem(iCiycle, TxtContact));

            int iCitys = gbai.GetMatchIndex(TxtCitys, getTxt);
            al.Add(new FlagItem(iCitys, TxtCitys));

            int iHealth = gbai.GetMatchIndex(TxtHealth, getTxt);
            al.Add(new FlagItem(iHealth, TxtHealth));

            int iMarry = gbai.GetMatchIndex(TxtMarry, getTxt);
            al.Add(new FlagItem(iMarry, TxtMarry));

            int iheight = gbai.GetMatchIndex(TxtHeight, getTxt);
            al.Add(new FlagItem(iheight, TxtHeight));

            int ihj = gbai.GetMatchIndex(txtHJ, getTxt);
            al.Add(new FlagItem(ihj, txtHJ));

            int iqzzn = gbai.GetMatchIndex(txtQzzn, getTxt);
            al.Add(new FlagItem(iqzzn, txtQzzn));

            #endregion

            #region 判断性别

            // Sex is decided from bare 男 and 女 occurrences. When only one occurs past position 0,
            // that one wins. When both occur, the earlier one wins: 男 at 30 and 女 at 80 give 男.
            // With neither, 先生 or 小姐 decide, and otherwise cx stays empty.
            int nchecknan = gbai.GetMatchIndex(xingbie, getTxt);
            int nchecknv = gbai.GetMatchIndex(nvxingbie, getTxt);


            string cx = "";
            if (nchecknan > 0 && nchecknv == -1)
            {
                cx = xingbie;
                iSex = nchecknan - strsex.Length;
            }
            else if (nchecknv > 0 && nchecknan == -1)
            {
                cx = nvxingbie;
                iSex = nchecknv - strsex.Length;

            }
            else if (nchecknan != -1 && nchecknv != -1 && nchecknan < nchecknv)
            {
                cx = "男";
            }
            else if (nchecknan != -1 && nchecknv != -1 && nchecknv < nchecknan)
            {

                cx = "女";
            }
            else if (gbai.GetMatchIndex("先生", getTxt) > 0)
                cx = "男";
            else if (gbai.GetMatchIndex("小姐", getTxt) > 0)
                cx = "女";

            #endregion

            #region 判断性名

            // The name is the text between the end of the 姓名 label and the nearest later label.
            // ASCII and full-width colons are removed, and the result is cut to three characters.
            string realname = "";
            if (iName >= 0)
            {
                // 1000000 is the sentinel for "no later label"; it must exceed every real position
                // for the minimum search to work.
                int txt_name_desc = 1000000;
                string txt_name_desc_name = "";

                foreach (FlagItem fi in al)
                {
                    if (fi.Index > iName && fi.Index < txt_name_desc)
                    {
                        txt_name_desc = fi.Index;
                        txt_name_desc_name = fi.Value;
                    }
                }
                // If the sentinel is left in place, the span is close to 1000000, which is longer
                // than a normal text, so no name is taken. Example: 姓名 at 10 and 性别 at 15 give
                // Substring(12, 3), the three characters between them.
                if (getTxt.Length > txt_name_desc - iName - strname.Length)
                {
                    realname = getTxt.Substring(iName + strname.Length, txt_name_desc - iName - strname.Length).Replace("：", "").Replace(":", "");
                }



                if (realname.Length > 3 && txt_name_desc_name != "性别")
                {
                    realname = realname.Substring(0, 3);
                }
                else if (realname.Length > 3)
                {
                    realname = realname.Substring(0, 3);
                }

            }

            // Used when no name label gave a value: two or three CJK characters directly before
            // "简历编号：" and two digits. For example, "甲乙简历编号：12" gives "甲乙". An unmatched regex
            // yields an empty group value, so realname stays empty.
            if (realname.Trim() == "")
            {
                System.Text.RegularExpressions.Regex urlRe2 = new System.Text.RegularExpressions.Regex(@"[\u4e00-\u9fa5]{2,3}简历编号：[0-9]{2}");

                System.Text.RegularExpressions.Match m2 = urlRe2.Match(getTxt);
                System.Text.RegularExpressions.GroupCollection matches2 = m2.Groups;

                realname = matches2[0].Value;
                if (realname.Trim() != "")
                {
                    int indexrealname = realname.IndexOf("简历编号：");
                    realname = realname.Substring(0, indexrealname);
                }
            }

            #endregion

            // strA0125 and strA0116 are inserted empty; A0125 is later set to the new row ID by
            // the follow-up update.
            string strA0125 = "";

            #region 判断居住地
            string txt_local = "";


            // The first choice for residence is exactly the two CJK characters after "现居住地：", so a
            // longer place name is cut to two characters.
            System.Text.RegularExpressions.Regex urlRe = new System.Text.RegularExpressions.Regex(@"现居住地：[\u4e00-\u9fa5]{2}");

            System.Text.RegularExpressions.Match m = urlRe.Match(getTxt);
            System.Text.RegularExpressions.GroupCollection matches = m.Groups;

            txt_local = matches[0].Value;
            if (txt_local.Trim() != "")
            {
                txt_local = txt_local.Replace("现居住地：", "");

            }
            if (txt_local.Trim() == "")
            {
                // Without that match, 目前所在地 is tried first. 居住地 is then tried separately rather
                // than as an else, so its value overwrites a 目前所在地 value when both labels exist.
                // 现住址 is used only when 居住地 is absent.
                if (iCurrentPlace > 0)
                {
                    int txt_local_desc = 1000000;
                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > iCurrentPlace && fi.Index < txt_local_desc
                            && fi.Value != "所在地")
                        {
                            txt_local_desc = fi.Index;
                        }
                    }



                    if (txt_local_desc != 1000000 && txt_local_desc - iCurrentPlace - TxtCurrentPlace.Length > 0)
                    {
                        txt_local = getTxt.Substring(iCurrentPlace + TxtCurrentPlace.Length, txt_local_desc - iCurrentPlace - TxtCurrentPlace.Length).Replace("：", "").Replace(":", "");
                    }


                }
                if (iHuzhuang > 0)
                {
                    int txt_local_desc = 1000000;
                    foreach (FlagItem fi in al)
                    {
                        // An intervening 地址 label is not treated as a boundary, so the 居住地 value
                        // may run past it to the next label.
                        if (fi.Index > iHuzhuang && fi.Index < txt_local_desc
                            && fi.Value != "地址")
                        {
                            txt_local_desc = fi.Index;
                        }
                    }

                    if (txt_local_desc != 1000000 && txt_local_desc - iHuzhuang - strhuzhuang.Length > 0)
                    {
                        txt_local = getTxt.Substring(iHuzhuang + strhuzhuang.Length, txt_local_desc - iHuzhuang - strhuzhuang.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (idq > 0)
                {
                    int txt_local_desc = 1000000;
                    foreach (FlagItem fi in al)
                    {
                        // 现住址 has no exclusions, so any later label ends its value.
                        if (fi.Index > idq && fi.Index < txt_local_desc
                            )
                        {
                            txt_local_desc = fi.Index;
                        }
                    }

                    if (txt_local_desc != 1000000 && txt_local_desc - idq - strdq.Length > 0)
                    {
                        txt_local = getTxt.Substring(idq + strdq.Length, txt_local_desc - idq - strdq.Length).Replace("：", "").Replace(":", "");
                    }
                }
            }
            if (txt_local.Length > 50)
            {
                txt_local = txt_local.Substring(0, 2);
            }
            #endregion

            // Birth text comes from the first of 出生日期, 出生年月 and 出身年月 found past position 0, cut at
            // the next label; a label with no later label leaves birthstr empty. Without these
            // labels, a 年龄 label makes the age digits the value. Otherwise getBirthForOther scans
            // the whole text.
            string birthstr = "";
            #region 判断生日
            if (ibirth > 0)
            {
                int infobirth = 1000000;
                foreach (FlagItem fi in al)
                {
                    if (fi.Index > ibirth && fi.Index < infobirth)
                    {
                        infobirth = fi.Index;
                    }
                }
                if (infobirth != 1000000)
                {
                    birthstr = getTxt.Substring(ibirth + strbirth.Length, infobirth - ibirth - strbirth.Length).Replace("：", "").Replace(":", "");

                }

            }
            else if (ibirth2 > 0)
            {
                int infobirth = 1000000;
                foreach (FlagItem fi in al)
                {
                    if (fi.Index > ibirth2 && fi.Index < infobirth)
                    {
                        infobirth = fi.Index;
                    }
                }
                if (infobirth != 1000000)
                {
                    birthstr = getTxt.Substring(ibirth2 + strbirth2.Length, infobirth - ibirth2 - strbirth2.Length).Replace("：", "").Replace(":", "");

                }
            }
            else if (ibirth3 > 0)
            {
                int infobirth = 1000000;
                foreach (FlagItem fi in al)
                {
                    if (fi.Index > ibirth3 && fi.Index < infobirth)
                    {
                        infobirth = fi.Index;
                    }
                }
                if (infobirth != 1000000)
                {
                    birthstr = getTxt.Substring(ibirth3 + strbirth3.Length, infobirth - ibirth3 - strbirth3.Length).Replace("：", "").Replace(":", "");

                }
            }


            else if (iAge > 0)
            {

                // Takes the two digits after 年龄, with an optional colon in between; "年龄：28" gives
                // "28".
                System.Text.RegularExpressions.Regex urlReage = new System.Text.RegularExpressions.Regex(@"年龄[：:]{0,1}[0-9]{2}");

                System.Text.RegularExpressions.Match mage = urlReage.Match(getTxt);
                System.Text.RegularExpressions.GroupCollection matchesage = mage.Groups;

                birthstr = matchesage[0].Value;
                if (birthstr.Trim() != "")
                {
                    birthstr = birthstr.Substring(birthstr.Length - 2, 2);
                }
            }
            else
            {
                birthstr = gbai.getBirthForOther(getTxt);

            }

            #endregion

            // Values over 12 characters are cut to 12. Any value of 12 or fewer, including a good
            // short date, is replaced by the "岁（yyyy年m月d日）|" match, and is kept if that
            // pattern is absent.
            if (birthstr.Length > 12)
                birthstr = birthstr.Substring(0, 12);
            else
            {
                System.Text.RegularExpressions.Regex urlReageTemp = new System.Text.RegularExpressions.Regex(@"岁\（[0-9]{4}年[0-9]{1,2}月[0-9]{1,2}日\）\|");

                System.Text.RegularExpressions.Match mageTemp = urlReageTemp.Match(getTxt);
                System.Text.RegularExpressions.GroupCollection matchesageTemp = mageTemp.Groups;

                if (matchesageTemp[0].Value.Trim() != "")
                {
                    birthstr = matchesageTemp[0].Value.Replace("岁（", "").Replace("）|", "");
                }
            }

            #region 电话
            string istel = "";

            // Getphone51job provides the phone first; the label searches below run only when it
            // returns blank.
            istel = Getphone51job(getTxt);
            #endregion

            string strA0116 = "";

            #region 重复判断

            // strNow is stored as A0117 in the insert.
            string strNow = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            // When the phone is still blank, the value after 移动电话 is cut at the next label.
            // Entries valued "电话" are skipped because that text also occurs inside 移动电话. Its
            // position could then lie just after this label's start and cut the value to nothing.
            if (iYidongtel > 0 && istel.Trim() == "")
            {
                int wz = 1000000;
                foreach (FlagItem fi in al)
                {
                    if (fi.Index > iYidongtel && fi.Index < wz
                        && fi.Value != "电话")
                    {
                        wz = fi.Index;
                    }
                }

                if (wz != 1000000)
                {
                    istel = getTxt.Substring(iYidongtel + yidongtel.Length, wz - iYidongtel - yidongtel.Length).Replace("：", "").Replace(":", "");
                }
            }



            // These fallbacks run only when none of 移动电话, 家庭电话 and 公司电话 was found and the phone is
            // still blank. They try 联系电话, then 电话, then 手机, each cut at the next label. 联系电话 skips
            // the "电话" entry for the same reason as above. A result over 40 characters is cut to
            // 30.
            if (iYidongtel == -1 && iTel == -1 && iGongSitel == -1 && istel.Trim() == "")
            {
                if (iContactInfo > 0)
                {
                    int wz = 1000000;
                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > iContactInfo && fi.Index < wz
                            && fi.Value != strtel2)
                        {
                            wz = fi.Index;

                        }
                    }
                    // With no later label, up to 8 characters after the label are taken, or 11
                    // for the cell-phone label.
                    if (wz == 1000000 || wz - iContactInfo - rContactInfo.Length > getTxt.Length)
                    {
                        istel = getTxt.Substring(iContactInfo + rContactInfo.Length, Math.Min(8, getTxt.Length - iContactInfo - rContactInfo.Length)).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        istel = getTxt.Substring(iContactInfo + rContactInfo.Length, wz - iContactInfo - rContactInfo.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (itel2 > 0)
                {
                    int wz = 1000000;
                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > itel2 && fi.Index < wz
                            )
                        {
                            wz = fi.Index;

                        }
                    }
                    if (wz == 1000000 || wz - itel2 - strtel2.Length > getTxt.Length)
                    {
                        istel = getTxt.Substring(itel2 + strtel2.Length, Math.Min(8, getTxt.Length - itel2 - strtel2.Length)).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        istel = getTxt.Substring(itel2 + strtel2.Length, wz - itel2 - strtel2.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (itel3 > 0)
                {
                    int wz = 1000000;
                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > itel3 && fi.Index < wz
                            )
                        {
                            wz = fi.Index;

                        }
                    }
                    if (wz == 1000000 || wz - itel3 - strtel3.Length > getTxt.Length)
                    {
                        istel = getTxt.Substring(itel3 + strtel3.Length, Math.Min(11, getTxt.Length - itel3 - strtel3.Length)).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        istel = getTxt.Substring(itel3 + strtel3.Length, wz - itel3 - strtel3.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (istel.Length > 40)
                {
                    istel = istel.Substring(0, 30);
                }
            }

            // Removes every character outside 0x00–0xFF and every ASCII letter, at most one of
            // each per match, leaving digits, spaces and ASCII punctuation. "Tel:12345" becomes
            // ":12345", and a full-width colon is removed as well.
            istel = System.Text.RegularExpressions.Regex.Replace(istel, @"[^\x00-\xff]{0,1}[a-zA-Z]{0,1}", "");

            // After cleaning, a value over 20 characters keeps only its first 18.
            if (istel.Length > 20)
                istel = istel.Substring(0, 18);

            // da runs the duplicate lookups here and, later, the parameterised update; daSave runs
            // the insert and the raw-text insert.
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();

            // Only one duplicate rule is applied. An 11-character phone is matched on A0118 alone,
            // and if no row matches, the other rules are not tried. Otherwise name, sex and birth
            // must all be present to match on A0101, A0102 and A0103. Failing that, the subject is
            // matched together with whichever of name, phone and birth are non-empty.
            if (istel.Length == 11)
            {
                string strsql = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0118='" + istel.Replace("'", "''") + "'";
                object ovj = da.ExecuteScalar(strsql);

                if (ovj != null)
                {
                    // On a match, SameResume and SameResumeID are set and the method returns true
                    // without inserting anything. int.Parse needs the scalar's text to be an
                    // integer ID.
                    SameResume = true;
                    SameResumeID = int.Parse(ovj.ToString());
                    return true;
                }
            }
            else if (realname.Trim() != "" && cx.Trim() != "" && birthstr.Trim() != "")
            {
                string strsql = "";

                strsql = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='" + realname.Replace("'", "''") + "' and A0102='" + cx + "' and A0103='" + birthstr.Replace("'", "''") + "'";

                object ovj = da.ExecuteScalar(strsql);

                if (ovj != null)
                {
                    SameResume = true;
                    SameResumeID = int.Parse(ovj.ToString());
                    return true;
                }
            }
            else
            {
                string strsql = "";

                // The subject is always part of this query, so with name, phone and birth all
                // empty the match rests on the subject alone. A null subject is compared as an
                // empty string.
                strsql = "select ID from ZPResumeInfo where isnull(active,1)=1 and subject='" + (subject ?? "").Replace("'", "''") + "' ";

                if (realname != "")
                {
                    strsql += " and A0101='" + realname.Replace("'", "''") + "'";
                }
                if (istel.Trim() != "")
                {
                    strsql += " and A0118='" + istel.Trim().Replace("'", "''") + "'";
                }
                if (birthstr != "")
                {
                    strsql += " and A0103='" + birthstr.Replace("'", "''") + "'";
                }

                object ovj = da.ExecuteScalar(strsql);

                if (ovj != null)
                {
                    SameResume = true;
                    SameResumeID = int.Parse(ovj.ToString());
                    return true;
                }
            }

            #endregion

            #region 是否结婚

            // Marital status checks 未婚 before 已婚 and ignores a match at position 0; the value is
            // stored as A0105.
            string hasMarry = "";
            if (getTxt.IndexOf("未婚") > 0)
            {
                hasMarry = "未婚";
            }
            else if (getTxt.IndexOf("已婚") > 0)
            {
                hasMarry = "已婚";
            }


            #endregion

            #region email


            // The e-mail is searched from the 姓名 label onward when that label lies past position
            // 0, and otherwise in the whole text.
            string email3 = "";
            if (iName > 0)
            {
                email3 = gbai.getEmail(getTxt.Substring(iName, getTxt.Length - iName));

            }
            else
            {
                email3 = gbai.getEmail(getTxt);
            }
            // The result is lower-cased. Everything through the first of 电子邮件, 邮箱 or e-mail,
            // checked in that order, is dropped, so a label that precedes the address is removed.
            // The value is then capped at 100 characters.
            if (email3 != "")
            {
                email3 = email3.ToLower();

                if (email3.IndexOf("电子邮件") >= 0)
                {
                    int indexemp = email3.IndexOf("电子邮件");

                    email3 = email3.Substring(indexemp + "电子邮件".Length, email3.Length - indexemp - "电子邮件".Length);

                }
                else if (email3.IndexOf("邮箱") >= 0)
                {
                    int indexemp = email3.IndexOf("邮箱");

                    email3 = email3.Substring(indexemp + "邮箱".Length, email3.Length - indexemp - "邮箱".Length);
                }
                else if (email3.IndexOf("e-mail") >= 0)
                {
                    int indexemp = email3.IndexOf("e-mail");

                    email3 = email3.Substring(indexemp + "e-mail".Length, email3.Length - indexemp - "e-mail".Length);
                }
                if (email3.Length > 100)
                {
                    email3 = email3.Substring(0, 100);
                }
            }

            #endregion

            #region 工作年限

            // Years of experience come from GetnianxianJob first. If that is blank, the text after
            // 工作年限 is cut at the next label, and a value over 50 characters is cut to 49.
            string iWorkyear = "";
            iWorkyear = GetnianxianJob(getTxt);

            if (iWorkyear.Trim() == "")
            {
                if (iworkYear > 0)
                {
                    int txt_local_desc = 1000000;
                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > iworkYear && fi.Index < txt_local_desc
                            )
                        {
                            txt_local_desc = fi.Index;
                        }
                    }

                    if (txt_local_desc != 1000000)
                    {
                        iWorkyear = getTxt.Substring(iworkYear + strworkyear.Length, txt_local_desc - iworkYear - strworkyear.Length).Replace("：", "").Replace(":", "");

                        if (iWorkyear.Length > 50)
                        {
                            iWorkyear = iWorkyear.Substring(0, 49);
                        }
                    }
                }
            }
            // As a last resort, the first phrase in this list found past position 0 is used.
            // Longer phrases come before the shorter ones they contain, such as 一年以上 and 一年半
            // before 一年. That way "一年半" in the text yields 一年半 rather than 一年, and reordering the
            // entries changes results.
            if (iWorkyear.Trim() == "")
            {
                string strtemp = "在读学生";
                string strtemp2 = "应届毕业生";
                string strtemp3 = "一年以上";
                string strtemp4 = "二年以上";
                string strtemp5 = "三年以上";
                string strtemp6 = "五年以上";
                string strtemp7 = "八年以上";
                string strtemp8 = "十年以上";
                string strtemp9 = "一年半";
                string strtemp10 = "一年";
                string strtemp11 = "二年半";
                string strtemp12 = "二年";
                string strtemp13 = "三年半";
                string strtemp14 = "三年";
                string strtemp15 = "四年半";
                string strtemp16 = "四年";
                string strtemp17 = "五年半";
                string strtemp18 = "五年";
                string strtemp19 = "半年";
                string strtemp20 = "1年以上";
                string strtemp21 = "2年以上";
                string strtemp22 = "3年以上";
                string[] ststrTmp = { strtemp, strtemp2, strtemp3, strtemp4, strtemp5, strtemp6, strtemp7, strtemp8, strtemp9, strtemp10, strtemp11, strtemp12, strtemp13, strtemp14,
                                    strtemp15,strtemp16,strtemp17,strtemp18,strtemp19,strtemp20,strtemp21,strtemp22};
                for (int ii = 0; ii < ststrTmp.Length; ii++)
                {
                    int infoTemp = gbai.GetMatchIndex(ststrTmp[ii].ToString(), getTxt);
                    if (infoTemp > 0)
                    {
                        iWorkyear = ststrTmp[ii].Trim().ToString();
                        break;
                    }
                }
            }

            #endregion

            #region 年薪



            // nxdw is the current-salary text after 目前年薪, cut at the next label and capped at 50
            // characters. With no later label the span is near 1000000, which fails the length
            // test, so nxdw stays empty.
            string nxdw = "";
            string nxsj = "";
            if (iNianxin > 0)
            {
                int txt_local_desc = 1000000;
                foreach (FlagItem fi in al)
                {
                    if (fi.Index > iNianxin && fi.Index < txt_local_desc)
                    {
                        txt_local_desc = fi.Index;
                    }
                }
                if (txt_local_desc - iNianxin - strnianxin.Length < getTxt.Length)
                {
                    nxdw = getTxt.Substring(iNianxin + strnianxin.Length, txt_local_desc - iNianxin - strnianxin.Length).Replace("：", "").Replace(":", "");

                    if (nxdw.Length > 50)
                    {
                        nxdw = nxdw.Substring(0, 50);
                    }
                }


            }

            // nxsj is the education section, taken from 教育背景, else 教育经历, else 教育培训. 专业 entries,
            // and also 毕业院校 for 教育背景, are not treated as boundaries because they occur inside the
            // section. With no later label, the rest of the text is used, up to 400 characters.
            nxsj = "";
            if (ijyinfo > 0)
            {
                int txt_local_desc = 1000000;
                foreach (FlagItem fi in al)
                {
                    if (fi.Index > ijyinfo && fi.Index < txt_local_desc
                        && fi.Value != "专业"
                        && fi.Value != "毕业院校")
                    {
                        txt_local_desc = fi.Index;
                    }
                }
                if (txt_local_desc - ijyinfo - jyinfo.Length < getTxt.Length)
                {
                    nxsj = getTxt.Substring(ijyinfo + jyinfo.Length, txt_local_desc - ijyinfo - jyinfo.Length).Replace("：", "").Replace(":", "");
                }
                else if (txt_local_desc == 1000000)
                {
                    nxsj = getTxt.Substring(ijyinfo + jyinfo.Length, getTxt.Length - ijyinfo - jyinfo.Length).Replace("'", "''");
                    if (nxsj.Length > 400)
                    {
                        nxsj = nxsj.Substring(0, 400);
                    }
                }
            }
            else if (ijyjl > 0)
            {
                int txt_local_desc = 1000000;
                foreach (FlagItem fi in al)
                {
                    if (fi.Index > ijyjl && fi.Index < txt_local_desc
                        && fi.Value != "专业")
                    {
                        txt_local_desc = fi.Index;
                    }
                }
                if (txt_local_desc - ijyjl - strjyjl.Length < getTxt.Length)
                {
                    nxsj = getTxt.Substring(ijyjl + strjyjl.Length, txt_local_desc - ijyjl - strjyjl.Length).Replace("：", "").Replace(":", "");
                }
                else if (txt_local_desc == 1000000)
                {
                    nxsj = getTxt.Substring(ijyjl + strjyjl.Length, getTxt.Length - ijyjl - strjyjl.Length).Replace("'", "''");
                    if (nxsj.Length > 400)
                    {
                        nxsj = nxsj.Substring(0, 400);
                    }
                }
            }
            else if (iEducation > 0)
            {
                int txt_local_desc = 1000000;
                foreach (FlagItem fi in al)
                {
                    if (fi.Index > iEducation && fi.Index < txt_local_desc
                        && fi.Value != "专业")
                    {
                        txt_local_desc = fi.Index;
                    }
                }
                if (txt_local_desc - iEducation - strEducation.Length < getTxt.Length)
                {
                    nxsj = getTxt.Substring(iEducation + strEducation.Length, txt_local_desc - iEducation - strEducation.Length).Replace("：", "").Replace(":", "");
                }
                else if (txt_local_desc == 1000000)
                {
                    nxsj = getTxt.Substring(iEducation + strEducation.Length, getTxt.Length - iEducation - strEducation.Length).Replace("'", "''");
                    if (nxsj.Length > 400)
                    {
                        nxsj = nxsj.Substring(0, 400);
                    }
                }
            }

            // nxsj is concatenated directly into the later update statement, so its quotes are
            // doubled here.
            nxsj = nxsj.Replace("'", "''");
            string xueli = "";

            // The education level comes from getXueLiWgx2 on the section, then on the whole text.
            // An empty or 未填写 result moves on to the next step.
            if (nxsj != "")
            {
                xueli = gbai.getXueLiWgx2(nxsj);
            }
            if (xueli == "" || xueli == "未填写")
            {
                xueli = gbai.getXueLiWgx2(getTxt);
            }
            // Label-based step: 学历以及专业, skipping 专业 entries since 专业 also occurs within that
            // label, or else 学历. A value over 20 characters is discarded rather than cut.
            if (xueli == "" || xueli == "未填写")
            {
                if (iDegree > 0)
                {
                    int txt_local_desc = 1000000;
                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > iDegree && fi.Index < txt_local_desc
                            && fi.Value != strzy)
                        {
                            txt_local_desc = fi.Index;

                        }
                    }

                    if (txt_local_desc - iDegree - strDegree.Length < getTxt.Length)
                    {
                        xueli = getTxt.Substring(iDegree + strDegree.Length, txt_local_desc - iDegree - strDegree.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iXueli > 0)
                {
                    int txt_local_desc = 1000000;
                    foreach (FlagItem fi in al)
                    {
                        if (fi.Index > iXueli && fi.Index < txt_local_desc)
                        {
                            txt_local_desc = fi.Index;

                        }
                    }

                    if (txt_local_desc - iXueli - Xueli.Length < getTxt.Length)
                    {
                        xueli = getTxt.Substring(iXueli + Xueli.Length, txt_local_desc - iXueli - Xueli.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (xueli.Length > 20)
                {
                    xueli = "";
                }


            }

            #endregion



            #region 户口


            // The household place comes from the first of these labels found past position 0:
            // 户口所在地, 户口 (only when it lies after the 姓名 label), 原籍, 籍贯 and 户籍. Each value is cut
            // at the next label.
            string huloc = "";
            if (istrcreate > 0)
            {
                int txt_local_desc = 1000000;
                foreach (FlagItem fi in al)
                {
                    if (fi.Index > istrcreate && fi.Index < txt_local_desc)
                    {
                        txt_local_desc = fi.Index;
                    }
                }
                // For 户口所在地, when no later label exists or the span is out of range, up to four
                // characters after the label are taken; Math.Min keeps that within the end of the
                // text.
                if (txt_local_desc == 1000000
                    || txt_local_desc - istrcreate - strcreate.Length > getTxt.Length
                    || txt_local_desc - istrcreate - strcreate.Length < 0
                    )
                {
                    huloc = getTxt.Substring(istrcreate + strcreate.Length, Math.Min(4, getTxt.Length - istrcreate - strcreate.Length)).Replace("：", "").Replace(":", "");
                }
                else
                {
                    huloc = getTxt.Substring(istrcreate + strcreate.Length, txt_local_desc - istrcreate - strcreate.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (iHkszd > 0 && iHkszd > iName)
            {
                int txt_local_desc = 1000000;
                foreach (FlagItem fi in al)
                {
                    if (fi.Index > iHkszd && fi.Index < txt_local_desc)
                    {
                        txt_local_desc = fi.Index;
                    }
                }
                if (txt_local_desc != 1000000)
                {
                    huloc = getTxt.Substring(iHkszd + strhkszd.Length, txt_local_desc - iHkszd - strhkszd.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (iancestralhome > 0)
            {
                int txt_local_desc = 1000000;
                foreach (FlagItem fi in al)
                {
                    if (fi.Index > iancestralhome && fi.Index < txt_local_desc)
                    {
                        txt_local_desc = fi.Index;
                    }
                }
                if (txt_local_desc != 1000000)
                {
                    huloc = getTxt.Substring(iancestralhome + ancestralhome.Length, txt_local_desc - iancestralhome - ancestralhome.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (iAncestral > 0)
            {
                int txt_local_desc = 1000000;
                foreach (FlagItem fi in al)
                {
                    if (fi.Index > iAncestral && fi.Index < txt_local_desc)
                    {
                        txt_local_desc = fi.Index;
                    }
                }
                if (txt_local_desc != 1000000)
                {
                    huloc = getTxt.Substring(iAncestral + strAncestral.Length, txt_local_desc - iAncestral - strAncestral.Length).Replace("：", "").Replace(":", "");
                }
            }
            else if (ihj > 0)
            {
                int txt_local_desc = 1000000;
                foreach (FlagItem fi in al)
                {
                    if (fi.Index > ihj && fi.Index < txt_local_desc)
                    {
                        txt_local_desc = fi.Index;
                    }
                }
                if (txt_local_desc != 1000000)
                {
                    huloc = getTxt.Substring(ihj + txtHJ.Length, txt_local_desc - ihj - txtHJ.Length).Replace("：", "").Replace(":", "");
                }
            }


            if (huloc.Length > 100)
            {
                huloc = huloc.Substring(0, 2);
            }

            #endregion



            // This separates a phone number glued onto the e-mail. If the e-mail starts with the
            // phone and its local part exceeds 15 characters, the phone is removed. If the phone
            // appears later but before the end of the local part, everything before it is dropped
            // along with the phone itself.
            if (email3.Trim() != "" && istel.Trim() != ""
            && email3.IndexOf(istel) == 0)
            {
                int regIndex = email3.IndexOf("@");
                if (regIndex > 0)
                {
                    //中文信息过多
                    if (email3.Substring(0, regIndex).Length > 15)
                    {
                        email3 = email3.Replace(istel, "");
                    }
                }


            }
            else if (email3.Trim() != "" && istel.Trim() != "" && email3.IndexOf(istel) > 0)
            {
                int regIndex = email3.IndexOf(istel);
                if (regIndex > 0 && email3.Length > regIndex && email3.IndexOf("@") > regIndex + istel.Length)
                {
                    email3 = email3.Substring(regIndex, email3.Length - regIndex).Replace(istel.Trim(), "");
                }
            }

            #region 保存主表数据

            // SqlIn holds, in order: A0101 name, A0102 sex, A0103 birth, A0112 residence, A0109
            // salary, an empty A0110, A0122 e-mail, A0116, A0117 time, A0118 phone, A0104 years,
            // A0111 household, A0125 and A0124 education. Apostrophes are doubled in the free-text
            // values; cx is 男, 女 or empty.
            SqlIn = @"'" + realname.Replace("'", "''") + "','" + cx + @"','" + birthstr.Replace("'", "''") + @"','" + txt_local.Replace("'", "''") + @"','" + nxdw.Replace("'", "''") + "'";

            SqlIn += @",'','" + email3.Replace("'", "''") + "','" + strA0116 + "','" + strNow + "','" + istel.Replace("'", "''") + @"'";
            SqlIn += @",'" + iWorkyear.Replace("'", "''") + "','" + huloc.Replace("'", "''") + "','" + strA0125 + "','" + (xueli ?? "").Replace("'", "''") + "'";


            // strBeginWorkYear is still empty at insert time; GetBeginWorkYear fills it later and
            // the update writes it to A0201.
            string strBeginWorkYear = "";
            // 寻求职位 is searched instead when 目标职能 is absent. Both are four characters, so the
            // TxtExpectWork2.Length offset used below fits either label.
            if (iTargetDuty < 0)
                iTargetDuty = gbai.GetMatchIndex("寻求职位", getTxt);
            string txt_expc = "";
            string txt_experi_industry = "";
            string txt_salary = "";
            string txt_experi = "";
            // Job wishes come from labels: 希望行业 gives the industry, 目标地点 the place, 期望工资 the
            // salary (capped at 20) and 目标职能 the duty. 期望行业, 期望工作地点 and 期望职位 are used only when
            // the matching first label is absent.
            if (iExpectIndustry > 0)
            {
                int txt_experi_desc_pos = 1000000;

                foreach (FlagItem fi in al)
                {
                    if (fi.Index > iExpectIndustry && fi.Index < txt_experi_desc_pos)
                    {
                        txt_experi_desc_pos = fi.Index;
                    }
                }

                if (txt_experi_desc_pos != 1000000)
                {
                    txt_experi_industry = getTxt.Substring(iExpectIndustry + strExpectIndustry.Length, txt_experi_desc_pos - iExpectIndustry - strExpectIndustry.Length).Replace("：", "").Replace(":", "");
                }
            }
            if (iAimPlace > 0)
            {
                int txt_experi_desc_pos = 1000000;

                foreach (FlagItem fi in al)
                {
                    if (fi.Index > iAimPlace && fi.Index < txt_experi_desc_pos)
                    {
                        txt_experi_desc_pos = fi.Index;
                    }
                }

                if (txt_experi_desc_pos != 1000000)
                {
                    txt_expc = getTxt.Substring(iAimPlace + strAimPlace.Length, txt_experi_desc_pos - iAimPlace - strAimPlace.Length).Replace("：", "").Replace(":", "");
                }
            }
            if (iSalaryExpect > 0)
            {
                int txt_experi_desc_pos = 1000000;

                foreach (FlagItem fi in al)
                {
                    if (fi.Index > iSalaryExpect && fi.Index < txt_experi_desc_pos)
                    {
                        txt_experi_desc_pos = fi.Index;
                    }
                }

                if (txt_experi_desc_pos != 1000000)
                {
                    txt_salary = getTxt.Substring(iSalaryExpect + strSalaryExpect.Length, txt_experi_desc_pos - iSalaryExpect - strSalaryExpect.Length).Replace("：", "").Replace(":", "");
                }
                if (txt_salary.Length > 20)
                {
                    txt_salary = txt_salary.Substring(0, 20);
                }
            }


            if (iTargetDuty > 0)
            {
                int txt_experi_desc_pos = 1000000;

                foreach (FlagItem fi in al)
                {
                    if (fi.Index > iTargetDuty && fi.Index < txt_experi_desc_pos)
                    {
                        txt_experi_desc_pos = fi.Index;
                    }
                }

                // The duty span must be positive and shorter than the text, so when no later label
                // exists txt_experi stays empty.
                if (txt_experi_desc_pos - iTargetDuty - TxtExpectWork2.Length > 0 &&
                    txt_experi_desc_pos - iTargetDuty - TxtExpectWork2.Length < getTxt.Length)
                {
                    txt_experi = getTxt.Substring(iTargetDuty + TxtExpectWork2.Length, txt_experi_desc_pos - iTargetDuty - TxtExpectWork2.Length).Replace("：", "").Replace(":", "");
                }
            }

            // 期望行业 is read only when 希望行业 is absent and its span is positive; a value over 500
            // characters is cut to 500.
            if (iExpectIndustry < 0 && iExpectTrade > 0)
            {
                int txt_experi_desc_pos = 1000000;

                foreach (FlagItem fi in al)
                {
                    if (fi.Index > iExpectTrade && fi.Index < txt_experi_desc_pos)
                    {
                        txt_experi_desc_pos = fi.Index;

                    }
                }

                if (txt_experi_desc_pos != 1000000 && txt_experi_desc_pos - iExpectTrade - TxtExpectTrade.Length > 0)
                {
                    txt_experi_industry = getTxt.Substring(iExpectTrade + TxtExpectTrade.Length, txt_experi_desc_pos - iExpectTrade - TxtExpectTrade.Length).Replace("：", "").Replace(":", "");
                    if (txt_experi_industry.Length > 500)
                    {
                        txt_experi_industry = txt_experi_industry.Substring(0, 500);
                    }

                }
            }
            if (txt_experi_industry.Length > 500)
            {
                txt_experi_industry = txt_experi_industry.Substring(0, 300);

            }

            if (iAimPlace < 0 && iExpectLocation > 0)
            {
                int txt_experi_desc_pos = 1000000;

                foreach (FlagItem fi in al)
                {
                    if (fi.Index > iExpectLocation && fi.Index < txt_experi_desc_pos)
                    {
                        txt_experi_desc_pos = fi.Index;

                    }
                }

                if (txt_experi_desc_pos != 1000000 && txt_experi_desc_pos - iExpectLocation - TxtExpectLocation.Length > 0)
                {
                    txt_expc = getTxt.Substring(iExpectLocation + TxtExpectLocation.Length, txt_experi_desc_pos - iExpectLocation - TxtExpectLocation.Length).Replace("：", "").Replace(":", "");
                }
            }

            if (txt_expc.Length > 90)
            {
                txt_expc = txt_expc.Substring(0, 2);
            }
            if (iTargetDuty < 0 && iExpectPosition > 0)
            {
                int txt_experi_desc_pos = 1000000;

                foreach (FlagItem fi in al)
                {
                    if (fi.Index > iExpectPosition && fi.Index < txt_experi_desc_pos)
                    {
                        txt_experi_desc_pos = fi.Index;

                    }
                }

                if (txt_experi_desc_pos != 1000000 && txt_experi_desc_pos - iExpectPosition - TxtExpectPosition.Length > 0)
                {
                    txt_experi = getTxt.Substring(iExpectPosition + TxtExpectPosition.Length, txt_experi_desc_pos - iExpectPosition - TxtExpectPosition.Length).Replace("：", "").Replace(":", "");
                }
            }

            if (txt_experi.Length > 100)
            {
                txt_experi = txt_experi.Substring(0, 100);
            }
            // txt_experi gets its quotes doubled here because it is written into SqlF1 without
            // another Replace.
            txt_experi = txt_experi.Replace("'", "''");
            LsDataAccess.TDataAccess daSave = new LsDataAccess.TDataAccess();
            // Everything from here on is inside the try. Any exception while building or running
            // the insert, including Convert.ToDateTime on an unparseable Date, makes the method
            // return false. Exceptions in the extraction above are outside this try and reach the
            // caller.
            try
            {

                string sNow = "";
                sNow = getUser;
                SqlF1 = "";

                SqlF1 += "'" + strBeginWorkYear + "','" + txt_expc.Replace("'", "''") + @"'";
                SqlF1 += ",'" + txt_experi_industry.Replace("'", "''") + "','" + txt_experi + "','" + txt_salary.Replace("'", "''") + @"'";
                SqlF1 += "," + SqlIn;

                SqlF1 += @",'" + (sNow ?? "").Replace("'", "''") + "'";

                // Column list for the insert, matched by position to SqlF1 followed by MessageID,
                // ResumeName (A0123), subject, the parsed Date (RDate) and marital status (A0105);
                // there are 25 columns and 25 values.
                SqlF2 = @"A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103";

                SqlF2 += @",A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,MessageID,A0123,subject,RDate,A0105 ";

                #region 保存原始文章

                // Date is parsed with Convert.ToDateTime and rewritten as yyyy-MM-dd HH:mm:ss; a
                // null Date becomes DateTime.MinValue.
                string strSql = "insert into ZPResumeInfo(" + SqlF2 + ")values(" + SqlF1 + ",'" + (MessageID ?? "").Replace("'", "''") + @"','" + (ResumeName ?? "").Replace("'", "''") + @"','" + (subject ?? "").Replace("'", "''") + @"','" + Convert.ToDateTime(Date).ToString("yyyy-MM-dd HH:mm:ss") + @"','" + hasMarry + @"')";

                // Appending select @@IDentity makes the scalar the identity value created by this
                // insert. strReturn then keys both the update and the ZPResumeInfo_3 row.
                strSql = strSql + "; select @@IDentity";

                object strReturn = daSave.ExecuteScalar(strSql);

                #endregion

                // A null scalar means no ID came back, and the method returns false.
                if (strReturn != null)
                {
                    r = true;
                    try
                    {
                        // Section headings are added to the pool now so that they bound the
                        // experience text. 教育背景 is used when 教育经历 is absent. 语言能力 is searched from
                        // the education heading onward when that heading lies past position 0.
                        int strWgxin = gbai.GetMatchIndex(strJQFlagInfo, getTxt);
                        al.Add(new FlagItem(strWgxin, strJQFlagInfo));

                        int txt_zwpj = -1;
                        int txt_jyjl = -1;
                        int findXueli = -1;
                        int cerinfo = -1;

                        int txt_yuyan0 = -1;
                        int txt_pxjy0 = -1;

                        string alltxt2 = "";
                        alltxt2 = getTxt;

                        txt_zwpj = gbai.GetMatchIndex(strZWPJ, alltxt2);
                        al.Add(new FlagItem(txt_zwpj, strZWPJ));

                        txt_jyjl = gbai.GetMatchIndex(strXMJY, alltxt2);
                        al.Add(new FlagItem(txt_jyjl, strXMJY));

                        findXueli = gbai.GetMatchIndex(strJYJL, alltxt2);
                        if (findXueli < 0)
                        {
                            strJYJL = "教育背景";
                            findXueli = gbai.GetMatchIndex(strJYJL, alltxt2);
                            al.Add(new FlagItem(findXueli, strJYJL));
                        }
                        else
                            al.Add(new FlagItem(findXueli, strJYJL));

                        cerinfo = gbai.GetMatchIndex(strZHENGS, alltxt2);
                        al.Add(new FlagItem(cerinfo, strZHENGS));

                        if (findXueli > 0)
                        {
                            txt_yuyan0 = alltxt2.IndexOf(strYuyan, findXueli);
                            al.Add(new FlagItem(txt_yuyan0, strYuyan));


                        }
                        else
                        {
                            txt_yuyan0 = gbai.GetMatchIndex(strYuyan, alltxt2);
                            al.Add(new FlagItem(txt_yuyan0, strYuyan));

                        }

                        txt_pxjy0 = gbai.GetMatchIndex(strItinfo, alltxt2);
                        al.Add(new FlagItem(txt_pxjy0, strItinfo));


                        txt_pxjy0 = gbai.GetMatchIndex(txtPxjy, alltxt2);
                        al.Add(new FlagItem(txt_pxjy0, txtPxjy));


                        string f1 = "";
                        string f2 = "";
                        // f2 comes from GetF2 on the full text and is stored in column F2.
                        f2 = gbai.GetF2(getTxt);
                        if (f2.Length > 20)
                        {
                            f2 = f2.Substring(0, 8);
                        }

                        string f4 = "";
                        // The experience text f1 runs from the end of 工作经历 to the next label; 居住地
                        // and 专业 entries are not treated as boundaries. With no later label it is
                        // the rest of the text, up to 800 characters. Quotes are doubled in either
                        // case.
                        if (ixxexps > 0)
                        {
                            int infomationdesc = 1000000;
                            foreach (FlagItem fi in al)
                            {
                                if (fi.Index > ixxexps && fi.Index < infomationdesc
                                                && fi.Value != strhuzhuang
                                                && fi.Value != strzy)
                                {
                                    infomationdesc = fi.Index;

                                }
                            }

                            if (infomationdesc != 1000000 && infomationdesc - ixxexps - strExperience.Length < alltxt2.Length)
                            {
                                f1 = alltxt2.Substring(ixxexps + strExperience.Length, infomationdesc - ixxexps - strExperience.Length).Replace("'", "''");
                            }
                            else if (infomationdesc == 1000000)
                            {
                                f1 = alltxt2.Substring(ixxexps + strExperience.Length, alltxt2.Length - ixxexps - strExperience.Length).Replace("'", "''");
                                if (f1.Length > 800)
                                {
                                    f1 = f1.Substring(0, 800);
                                }
                            }

                        }
                        else
                        {
                            // The alternative headings are tried only when a year range exists and
                            // ixxexps2 is still negative; the last occurrence of the first heading
                            // present is used. All six, like 工作经验, are four characters, so the
                            // strExps.Length offset below skips any of them exactly.
                            if (iReadInfo > 0 && ixxexps2 < 0)
                            {
                                string[] tempconters = new string[] { "工作背景", "工作履历", "工作情况", "工作简介", "主要经历", "工作简历" };
                                for (int i2 = 0; i2 < 6; i2++)
                                {
                                    int findTxt = getTxt.LastIndexOf(tempconters[i2]);
                                    if (findTxt > 0)
                                    {
                                        ixxexps2 = findTxt;
                                        break;
                                    }
                                }

                            }
                            if (ixxexps2 > 0)
                            {
                                int infomationdesc = 1000000;
                                foreach (FlagItem fi in al)
                                {
                                    if (fi.Index > ixxexps2 && fi.Index < infomationdesc
                                                    && fi.Value != strhuzhuang
                                                    && fi.Value != strzy)
                                    {
                                        infomationdesc = fi.Index;

                                    }
                                }

                                if (infomationdesc != 1000000 && infomationdesc - ixxexps2 - strExps.Length < alltxt2.Length)
                                {
                                    f1 = alltxt2.Substring(ixxexps2 + strExps.Length, infomationdesc - ixxexps2 - strExps.Length).Replace("'", "''");
                                }
                                else if (infomationdesc == 1000000)
                                {
                                    f1 = alltxt2.Substring(ixxexps2 + strExps.Length, alltxt2.Length - ixxexps2 - strExps.Length).Replace("'", "''");
                                    if (f1.Length > 800)
                                    {
                                        f1 = f1.Substring(0, 800);
                                    }
                                }
                            }
                        }
                        // GetBeginWorkYear and GetF4 read the experience text. F4 then falls back
                        // to the whole text, and after that to a regex.
                        if (f1.Trim() != "")
                        {
                            strBeginWorkYear = gbai.GetBeginWorkYear(f1);
                            f4 = gbai.GetF4(f1);
                        }

                        if (f4.Trim() == "")
                        {
                            f4 = gbai.GetF4(getTxt);
                        }
                        if (f4.Trim() == "")
                        {
                            // Matches "月：", then 2 to 30 CJK characters, two characters each from
                            // 公司集团, and "[". Stripping both ends leaves the name, so "月：某某科技有限公司["
                            // gives "某某科技有限公司".
                            System.Text.RegularExpressions.Regex urlReage = new System.Text.RegularExpressions.Regex(@"月：[\u4e00-\u9fa5]{2,30}[公司集团]{2}\[");

                            System.Text.RegularExpressions.Match mage = urlReage.Match(getTxt);
                            System.Text.RegularExpressions.GroupCollection matchesage = mage.Groups;

                            f4 = matchesage[0].Value;
                            if (f4.Trim() != "")
                            {
                                f4 = f4.Replace("月：", "").Replace("[", "");
                            }
                        }
                        string f5 = "";

                        if (f5.Trim() == "")
                        {
                            // f5 is the text between "所任职位：" and "工作地点：": 2 to 25 CJK characters,
                            // full-width brackets or slashes.
                            System.Text.RegularExpressions.Regex urlReage2 = new System.Text.RegularExpressions.Regex(@"所任职位：[\u4e00-\u9fa5\（\/\）]{2,25}工作地点：");

                            System.Text.RegularExpressions.Match mage2 = urlReage2.Match(getTxt);
                            System.Text.RegularExpressions.GroupCollection matchesage2 = mage2.Groups;

                            f5 = matchesage2[0].Value;

                            if (f5.Trim() != "")
                            {
                                f5 = f5.Replace("所任职位：", "").Replace("工作地点：", "");
                            }
                        }
                        // For the row with the new ID, the update writes A0206, F4, A0125 (set to
                        // that ID), A0201, A0110 (nxsj, already quote-doubled) and F2 inline. F1
                        // is written through the @strF2 text parameter.
                        string sqlstr = "update ZPResumeInfo set A0206='" + f5.Replace("'", "''") + "',F4='" + f4.Replace("'", "''") + "',A0125='" + strReturn.ToString() + "',A0201='" + (strBeginWorkYear ?? "").Replace("'", "''");

                        sqlstr += "',A0110='" + nxsj;

                        sqlstr += "',F1=@strF2,F2='" + f2.Replace("'", "''") + "' where ID=" + strReturn.ToString();

                        System.Data.SqlClient.SqlCommand sqlcom = new System.Data.SqlClient.SqlCommand(sqlstr);

                        System.Data.SqlClient.SqlParameter jl = sqlcom.Parameters.Add("@strF2", System.Data.SqlDbType.Text);

                        // f1 travels as a parameter, and any single quotes in it are replaced with
                        // ’.
                        jl.Value = f1.Replace("'", "’");

                        da.ExecuteNonQuery(sqlcom);


                        // The raw text is stored with the name, e-mail and phone appended, each
                        // followed by "$$$". The raw text has its quotes doubled, while the
                        // appended values have ' turned into ’.
                        sqlstr = "insert into ZPResumeInfo_3 (ResumeID,Content) values (" + strReturn.ToString() + ",'" + getTxt.Replace("'", "''") + "$$$" + realname.Replace("'", "’") + "$$$" + email3.Replace("'", "’") + "$$$" + istel.Replace("'", "’") + "$$$')";

                        daSave.ExecuteNonQuery(sqlstr);



                    }
                    catch (System.Exception)
                    {
                        // A failure in this second stage leaves the result true, since the main
                        // row has already been inserted.
                        r = true;
                    }

                }
                else
                    r = false;

            }
            catch
            {
                r = false;
            }

            // Returns true after a successful insert and false when the insert fails; a duplicate
            // found earlier has already returned true.
            return r;

            #endregion 保存主表数据
        }
    }
}
