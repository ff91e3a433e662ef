/*
 * Extracts a candidate's details from one resume, given as plain text (getTxt) and HTML
 * (sourceHtml), into instance fields of the partial class such as Pusernamejob, Pemail, PbirthDay
 * and PA0206. It first records where each of more than a hundred label words occurs in the text,
 * keeping the positions in one shared list. Most fields are then cut out as the text between their
 * own label and the nearest later label in that list. Where labels fail, it tries fixed regex
 * patterns and helpers of GetBaseInfo and of this class. fromFlag values 4 and 2 add extra
 * work-date parsing.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using PribeTor;
using System.Collections;

namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        /// <summary>
        /// FlagFoxmail简历分析
        /// </summary>
        /// <param name="sourceHtml"></param>
        /// <param name="getTxt"></param>
        /// <param name="getUser"></param>
        /// <param name="fromFlag">来自不同网站标示</param>
        /// <returns></returns>
        public bool FlagFoxmailInfoForganji(string sourceHtml, string getTxt, string getUser, int fromFlag)
        {
            // Every step of the parse runs inside this try. An out-of-range Substring from a bad
            // label gap, or any helper failure, ends the method with false instead of propagating.
            // Fields already assigned before the failure are not rolled back.
            try
            {
                // zpinfo supplies GetMatchIndex, which does almost every label lookup. It also
                // supplies the fallback extractors called later, such as getName, getEmail,
                // GetA0112 and getXueLi. clh is only used to turn the name heading taken from
                // sourceHtml into text.
                GetBaseInfo zpinfo = new GetBaseInfo();

                ClearHtml clh = new ClearHtml();
                // indexArr holds one FlagItem (position, label) for each label looked up below and
                // is the boundary list every field scan shares. A field's value ends at the
                // smallest recorded position greater than its own label's position. Adding,
                // removing or moving a label here therefore changes where other fields are cut
                // off, not only the field it belongs to.
                ArrayList indexArr = new ArrayList();
                // The label strings are matched as plain substrings of getTxt, so short labels
                // also hit inside longer ones. For example, "电话" occurs inside "家庭电话" and "地址"
                // inside "居住地址". Several extraction loops below exclude such a contained label by
                // its value, so that it cannot end the outer field early or produce a negative
                // length.
                string cname = "姓名";
                string csex = "性别";
                string cjuzhuAdd = "居住地";
                string cworkyear = "工作年限";
                string chukouadd = "户口";
                string cnianxin = "目前年薪";
                string csqadd = "地址";
                string cpostcode = "邮编";
                string cPhone = "家庭电话";
                string cphoneyidong = "移动电话";
                string chomepage = "个人主页";
                string cmobile = "公司电话";
                string cphoneAnother = "传呼机";
                string ctogether1 = "证件类型";
                string cidnumber = "证件号";
                string cxuexiao = "毕业学校";
                string cxueli = "学历";
                string cmobileAnother = "联系电话";
                string cage = "年龄";
                string cxingzhi = "工作类型";
                string cxueliAnother = "教育程度";
                string cwantPosition = "期望职位";
                string cwantXZ = "期望薪资";
                string cdeswokadd = "期望工作地点";
                string cjobsalary = "期望行业";
                string cspeciality = "职业专长";
                string cemail = "电子邮箱";
                string ctdNumber = "电话";
                string cqiuzhiyixiang = "求职意向";
                string cWorktime = "到岗所需时间";
                string csex1 = "出生日期";
                string csex2 = "现住址";
                string czhuanye = "专业";
                string chushengyuemAnther = "出生年月";
                string cchushenmAnother = "出身年月";
                string cworkdw = "工作经验";
                string cxueliZhuanye = "学历以及专业";
                string cEmailAnotherGr = "E-mail";
                string cgr = "原籍";
                string czzmm = "政治面貌";
                string cnation = "民族";
                string cbiyeyx = "毕业院校";
                string czwpj = "自我评价";
                string cjybj = "教育背景";
                string cjyjl = "教育经历";
                string cxmjy = "项目经验";
                string cyynl = "语言能力";
                string cphoneAnotherMobile = "手机";
                string cemailAnotherMail = "Email";
                string citAnother = "IT技能";
                string cemailAnother1 = "电子邮件";
                string ctcjn = "特长技能";
                string cjiguan = "籍贯";
                string cxwhy = "希望行业";
                string cmbdd = "目标地点";
                string cqwgz = "期望工资";
                string cmbzn = "目标职能";
                string cqwxj = "期望薪金";
                string cyyslAnother = "英语水平";
                string cjsncAnother = "技术特长";
                string cgzjlAnother = "工作经历";
                string ccsdAnother = "出生地";
                string cssdhAnother = "宿舍电话";
                string chkszdAnother = "户口所在地";
                string cqwgzdqAnother = "期望工作地区";
                string cmqdwAnother = "目前单位";
                string cPingjiaAnother = "个人评价";
                string cpxjlAnother = "培训经历";
                string cxmjlAnother = "项目经历";
                string cgjAnother = "国籍";
                string cqq = "QQ";
                string cqwzy = "期望从事职业";
                string cjypxAnother = "教育培训";
                string cyyslAnother1 = "语言水平";
                string cmqzkAnother = "目前状况";
                string cdgsjAnother = "到岗时间";
                string chyzkAnother = "婚姻状况";
                string cqwnx = "期望年薪";
                string cjtdzAnother = "家庭地址";
                string cfjxxAnother = "附加信息";
                string cqwcshy = "期望从事行业";
                string cqwyx = "期望月薪";
                string cxb = "性別";
                string csg = "身高";
                string cgsxz = "公司性质";
                string cgzxz = "工作性质";
                string cqwxz = "期望薪水";
                string csfzh = "身份证号";
                string cxcyq = "薪酬要求";
                string cmqcsyz = "目前从事工作情况";
                string cgzjl = "工作简历";
                string cgrjnjtc = "个人技能及特长";
                string cxxjl = "学习简历";
                string cwyjsp = "外语及水平";
                string cmqcsgw = "目前从事岗位";
                string chjszd = "户籍所在地";
                string ccsgwsj = "从事现岗位时间";
                // From here on most labels end with a full-width colon, so they only match where
                // the colon actually follows. Because each extraction offset adds the label's
                // Length, the colon is skipped together with the label text and needs no separate
                // removal.
                string cgsmc = "公司名称：";
                string csrzw = "所任职位：";
                string cmqxj = "目前薪金：";
                string czyfzyx = "职业发展意向：";
                string cqwdq = "期望地区：";
                string cqwyx1 = "期望月薪：";
                string cszd = "所在地：";
                string cssxy = "所属行业";
                string czw = "职位：";
                string cmqgw = "目前岗位：";
                string cmqxz = "目前薪资：";
                string cgs = "公司：";
                // This label starts with "]", so it matches a company line that follows a closing
                // bracket. Its text contains "公司：" one character in, which is why the company
                // extraction that starts at this label refuses "公司：" as its end.
                string cgs1 = "]公司：";
                string cszgs = "所在公司：";
                string czwmc = "职位名称：";
                string cxzsp = "薪资水平：";

                // Finds the first year range in the text: a four-digit year starting with 1 or 2,
                // an optional separator and month, then one to three dash or "至" characters, then
                // a second year in the same form, as in a "YYYY.MM-YYYY.MM" period. The position
                // is used only to choose which "工作经历" heading marks the work history.
                int birthdayIndex = zpinfo.GetMatchIndex(@"[1-2]{1}\d{3}[年./-]{0,1}[．]{0,1}\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\d{3}[年./-]{0,1}[．]{0,1}\d{0,2}[月]{0,1}", getTxt);
                #region 匹配关键字符
                //2008-10-08 取姓名 start
                int nameIndex = zpinfo.GetMatchIndex(cname, getTxt);
                // Each label is recorded whether or not it was found. The scans below only accept
                // positions strictly greater than the field's own position, which is positive or
                // non-negative in every scan. So an entry with a zero or negative position never
                // becomes a boundary.
                indexArr.Add(new FlagItem(nameIndex, cname));
                int sexIndex = zpinfo.GetMatchIndex(csex, getTxt);
                indexArr.Add(new FlagItem(sexIndex, csex));
                int juzhuAddIndex = zpinfo.GetMatchIndex(cjuzhuAdd, getTxt);
                indexArr.Add(new FlagItem(juzhuAddIndex, cjuzhuAdd));
                int workyearIndex = zpinfo.GetMatchIndex(cworkyear, getTxt);
                indexArr.Add(new FlagItem(workyearIndex, cworkyear));
                // nianxinForSQIndex holds the position of "户口" (chukouadd), not of a pay label.
                // The registered-residence section reads it as its second choice after "户口所在地".
                int nianxinForSQIndex = zpinfo.GetMatchIndex(chukouadd, getTxt);
                indexArr.Add(new FlagItem(nianxinForSQIndex, chukouadd));
                int nianxinIndex = zpinfo.GetMatchIndex(cnianxin, getTxt);
                indexArr.Add(new FlagItem(nianxinIndex, cnianxin));
                int SQAddIndex = zpinfo.GetMatchIndex(csqadd, getTxt);
                indexArr.Add(new FlagItem(SQAddIndex, csqadd));
                int postCodeIndex = zpinfo.GetMatchIndex(cpostcode, getTxt);
                indexArr.Add(new FlagItem(postCodeIndex, cpostcode));
                int mobile1Index = zpinfo.GetMatchIndex(cphoneyidong, getTxt);
                indexArr.Add(new FlagItem(mobile1Index, cphoneyidong));
                int phoneIndex = zpinfo.GetMatchIndex(cPhone, getTxt);
                indexArr.Add(new FlagItem(phoneIndex, cPhone));
                // Many labels from here on, such as "个人主页", "传呼机", "证件类型" and "证件号", are never
                // read as fields themselves. They are recorded only so that whatever field
                // precedes them in the text ends in the right place.
                int homepageIndex = zpinfo.GetMatchIndex(chomepage, getTxt);
                indexArr.Add(new FlagItem(homepageIndex, chomepage));
                int companyPhoneIndex = zpinfo.GetMatchIndex(cmobile, getTxt);
                indexArr.Add(new FlagItem(companyPhoneIndex, cmobile));
                int phoneAnotherIndex = zpinfo.GetMatchIndex(cphoneAnother, getTxt);
                indexArr.Add(new FlagItem(phoneAnotherIndex, cphoneAnother));
                int idcardTypeIndex = zpinfo.GetMatchIndex(ctogether1, getTxt);
                indexArr.Add(new FlagItem(idcardTypeIndex, ctogether1));
                int idcardNumberIndex = zpinfo.GetMatchIndex(cidnumber, getTxt);
                indexArr.Add(new FlagItem(idcardNumberIndex, cidnumber));
                int noteSchoolIndex = zpinfo.GetMatchIndex(cxuexiao, getTxt);
                indexArr.Add(new FlagItem(noteSchoolIndex, cxuexiao));
                int eduLevelIndex = zpinfo.GetMatchIndex(cxueli, getTxt);
                indexArr.Add(new FlagItem(eduLevelIndex, cxueli));
                int mobile2Index = zpinfo.GetMatchIndex(cmobileAnother, getTxt);
                indexArr.Add(new FlagItem(mobile2Index, cmobileAnother));
                int ageIndex = zpinfo.GetMatchIndex(cage, getTxt);
                indexArr.Add(new FlagItem(ageIndex, cage));
                int jobTypeIndex = zpinfo.GetMatchIndex(cxingzhi, getTxt);
                indexArr.Add(new FlagItem(jobTypeIndex, cxingzhi));
                int eduLevelIndex1 = zpinfo.GetMatchIndex(cxueliAnother, getTxt);
                indexArr.Add(new FlagItem(eduLevelIndex1, cxueliAnother));
                int wantedPositionIndex = zpinfo.GetMatchIndex(cwantPosition, getTxt);
                indexArr.Add(new FlagItem(wantedPositionIndex, cwantPosition));
                int qiwangXZIndex = zpinfo.GetMatchIndex(cwantXZ, getTxt);
                indexArr.Add(new FlagItem(qiwangXZIndex, cwantXZ));
                int deswokAddIndex = zpinfo.GetMatchIndex(cdeswokadd, getTxt);
                indexArr.Add(new FlagItem(deswokAddIndex, cdeswokadd));
                int wantedJobSalaryIndex = zpinfo.GetMatchIndex(cjobsalary, getTxt);
                indexArr.Add(new FlagItem(wantedJobSalaryIndex, cjobsalary));
                int wantedJobsIndex = zpinfo.GetMatchIndex(cspeciality, getTxt);
                indexArr.Add(new FlagItem(wantedJobsIndex, cspeciality));
                int emailIndex = zpinfo.GetMatchIndex(cemail, getTxt);
                indexArr.Add(new FlagItem(emailIndex, cemail));
                // "电话" is part of "家庭电话", "移动电话", "公司电话" and "联系电话", so its entry can sit inside
                // one of those labels. The home-phone scan excludes it for that reason.
                int phoneIndex1 = zpinfo.GetMatchIndex(ctdNumber, getTxt);
                indexArr.Add(new FlagItem(phoneIndex1, ctdNumber));
                int intentIndex = zpinfo.GetMatchIndex(cqiuzhiyixiang, getTxt);
                indexArr.Add(new FlagItem(intentIndex, cqiuzhiyixiang));
                int WorktimeIndex = zpinfo.GetMatchIndex(cWorktime, getTxt);
                indexArr.Add(new FlagItem(WorktimeIndex, cWorktime));
                // brithDayIndex is the position of "出生日期", while csrqIndex just below holds "现住址".
                // The residence section reads csrqIndex as its third choice. The birth-date
                // section tries brithDayIndex, brithDayIndex1 and brithDayIndex2 in that order.
                int brithDayIndex = zpinfo.GetMatchIndex(csex1, getTxt);
                indexArr.Add(new FlagItem(brithDayIndex, csex1));
                int csrqIndex = zpinfo.GetMatchIndex(csex2, getTxt);
                indexArr.Add(new FlagItem(csrqIndex, csex2));
                int zhuyeIndex = zpinfo.GetMatchIndex(czhuanye, getTxt);
                indexArr.Add(new FlagItem(zhuyeIndex, czhuanye));
                int brithDayIndex1 = zpinfo.GetMatchIndex(chushengyuemAnther, getTxt);
                indexArr.Add(new FlagItem(brithDayIndex1, chushengyuemAnther));
                int brithDayIndex2 = zpinfo.GetMatchIndex(cchushenmAnother, getTxt);
                indexArr.Add(new FlagItem(brithDayIndex2, cchushenmAnother));
                // Unlike the other labels, "工作经验" is located by its last occurrence. When the
                // phrase appears several times, both the boundary list and the work-history and
                // work-year fallbacks use the final one.
                int workExperienceIndex = getTxt.LastIndexOf(cworkdw);
                indexArr.Add(new FlagItem(workExperienceIndex, cworkdw));
                int eudExperienceIndex = zpinfo.GetMatchIndex(cxueliZhuanye, getTxt);
                indexArr.Add(new FlagItem(eudExperienceIndex, cxueliZhuanye));
                int email1Index = zpinfo.GetMatchIndex(cEmailAnotherGr, getTxt);
                indexArr.Add(new FlagItem(email1Index, cEmailAnotherGr));
                int grIndex = zpinfo.GetMatchIndex(cgr, getTxt);
                indexArr.Add(new FlagItem(grIndex, cgr));
                int zzmmIndex = zpinfo.GetMatchIndex(czzmm, getTxt);
                indexArr.Add(new FlagItem(zzmmIndex, czzmm));
                int nationIndex = zpinfo.GetMatchIndex(cnation, getTxt);
                indexArr.Add(new FlagItem(nationIndex, cnation));
                int noteSchool1Index = zpinfo.GetMatchIndex(cbiyeyx, getTxt);
                indexArr.Add(new FlagItem(noteSchool1Index, cbiyeyx));
                int zwpjIndex = zpinfo.GetMatchIndex(czwpj, getTxt);
                indexArr.Add(new FlagItem(zwpjIndex, czwpj));
                int jybjIndex = zpinfo.GetMatchIndex(cjybj, getTxt);
                indexArr.Add(new FlagItem(jybjIndex, cjybj));
                int jyjlIndex = zpinfo.GetMatchIndex(cjyjl, getTxt);
                indexArr.Add(new FlagItem(jyjlIndex, cjyjl));
                int xmjyIndex = zpinfo.GetMatchIndex(cxmjy, getTxt);
                indexArr.Add(new FlagItem(xmjyIndex, cxmjy));
                int yynlIndex = zpinfo.GetMatchIndex(cyynl, getTxt);
                indexArr.Add(new FlagItem(yynlIndex, cyynl));
                int phoneAnotherMobileIndex = zpinfo.GetMatchIndex(cphoneAnotherMobile, getTxt);
                indexArr.Add(new FlagItem(phoneAnotherMobileIndex, cphoneAnotherMobile));
                // The email and IT-skill labels are found in a lower-cased copy of the text. This
                // lets "EMAIL", "Email" or "IT技能" in any letter case match. The positions found
                // are then used against the original getTxt like all others.
                int emailAnotherMailIndex = getTxt.ToLower().IndexOf("email");
                indexArr.Add(new FlagItem(emailAnotherMailIndex, cemailAnotherMail));
                int itAnotherIndex = getTxt.ToLower().IndexOf("it技能");
                indexArr.Add(new FlagItem(itAnotherIndex, citAnother));
                int cemailAnother1Index = zpinfo.GetMatchIndex(cemailAnother1, getTxt);
                indexArr.Add(new FlagItem(cemailAnother1Index, cemailAnother1));
                int tcjnIndex = zpinfo.GetMatchIndex(ctcjn, getTxt);
                indexArr.Add(new FlagItem(tcjnIndex, ctcjn));
                int jiguanIndex = zpinfo.GetMatchIndex(cjiguan, getTxt);
                indexArr.Add(new FlagItem(jiguanIndex, cjiguan));
                int qwhyIndex = zpinfo.GetMatchIndex(cxwhy, getTxt);
                indexArr.Add(new FlagItem(qwhyIndex, cxwhy));
                int mbddIndex = zpinfo.GetMatchIndex(cmbdd, getTxt);
                indexArr.Add(new FlagItem(mbddIndex, cmbdd));
                int qwgzIndex = zpinfo.GetMatchIndex(cqwgz, getTxt);
                indexArr.Add(new FlagItem(qwgzIndex, cqwgz));
                int mbznIndex = zpinfo.GetMatchIndex(cmbzn, getTxt);
                indexArr.Add(new FlagItem(mbznIndex, cmbzn));
                int qwxjIndex = zpinfo.GetMatchIndex(cqwxj, getTxt);
                indexArr.Add(new FlagItem(qwxjIndex, cqwxj));
                int yyslIndex = zpinfo.GetMatchIndex(cyyslAnother, getTxt);
                indexArr.Add(new FlagItem(yyslIndex, cyyslAnother));
                int jsncIndex = zpinfo.GetMatchIndex(cjsncAnother, getTxt);
                indexArr.Add(new FlagItem(jsncIndex, cjsncAnother));
                // Picks the "工作经历" heading for the work history. When a year range exists at a
                // positive position, it takes the last "工作经历" before that range, so the heading
                // directly above dated entries wins over an earlier mention. Searching
                // Substring(0, n) keeps the found position valid in getTxt as well. Without a
                // range, or without a heading before it, the first match in the whole text is
                // used.
                int gzjlIndex = -1;
                if (birthdayIndex > 0)
                {
                    gzjlIndex = getTxt.Substring(0, birthdayIndex).LastIndexOf(cgzjlAnother);
                }
                if (gzjlIndex == -1)
                {
                    gzjlIndex = zpinfo.GetMatchIndex(cgzjlAnother, getTxt);
                }
                indexArr.Add(new FlagItem(gzjlIndex, cgzjlAnother));

                int csdIndex = zpinfo.GetMatchIndex(ccsdAnother, getTxt);
                indexArr.Add(new FlagItem(csdIndex, ccsdAnother));
                int sshIndex = zpinfo.GetMatchIndex(cssdhAnother, getTxt);
                indexArr.Add(new FlagItem(sshIndex, cssdhAnother));
                int khszdIndex = zpinfo.GetMatchIndex(chkszdAnother, getTxt);
                indexArr.Add(new FlagItem(khszdIndex, chkszdAnother));
                int qwgzdqIndex = zpinfo.GetMatchIndex(cqwgzdqAnother, getTxt);
                indexArr.Add(new FlagItem(qwgzdqIndex, cqwgzdqAnother));
                int mqdwIndex = zpinfo.GetMatchIndex(cmqdwAnother, getTxt);
                indexArr.Add(new FlagItem(mqdwIndex, cmqdwAnother));
                int personselfIndex = zpinfo.GetMatchIndex(cPingjiaAnother, getTxt);
                indexArr.Add(new FlagItem(personselfIndex, cPingjiaAnother));
                int pxjlIndex = zpinfo.GetMatchIndex(cpxjlAnother, getTxt);
                indexArr.Add(new FlagItem(pxjlIndex, cpxjlAnother));
                int xmjlIndex = zpinfo.GetMatchIndex(cxmjlAnother, getTxt);
                indexArr.Add(new FlagItem(xmjlIndex, cxmjlAnother));
                int gjIndex = zpinfo.GetMatchIndex(cgjAnother, getTxt);
                indexArr.Add(new FlagItem(gjIndex, cgjAnother));
                int qqIndex = zpinfo.GetMatchIndex(cqq, getTxt);
                indexArr.Add(new FlagItem(qqIndex, cqq));
                int qwzyIndex = zpinfo.GetMatchIndex(cqwzy, getTxt);
                indexArr.Add(new FlagItem(qwzyIndex, cqwzy));
                int jypxIndex = zpinfo.GetMatchIndex(cjypxAnother, getTxt);
                indexArr.Add(new FlagItem(jypxIndex, cjypxAnother));
                int yyslIndex1 = zpinfo.GetMatchIndex(cyyslAnother1, getTxt);
                indexArr.Add(new FlagItem(yyslIndex1, cyyslAnother1));
                int mqzkIndex = zpinfo.GetMatchIndex(cmqzkAnother, getTxt);
                indexArr.Add(new FlagItem(mqzkIndex, cmqzkAnother));
                int dgsjIndex = zpinfo.GetMatchIndex(cdgsjAnother, getTxt);
                indexArr.Add(new FlagItem(dgsjIndex, cdgsjAnother));
                int hyztIndex = zpinfo.GetMatchIndex(chyzkAnother, getTxt);
                indexArr.Add(new FlagItem(hyztIndex, chyzkAnother));
                int qwnxIndex = zpinfo.GetMatchIndex(cqwnx, getTxt);
                indexArr.Add(new FlagItem(qwnxIndex, cqwnx));
                int jtdzIndex = zpinfo.GetMatchIndex(cjtdzAnother, getTxt);
                indexArr.Add(new FlagItem(jtdzIndex, cjtdzAnother));
                int fjxxIndex = zpinfo.GetMatchIndex(cfjxxAnother, getTxt);
                indexArr.Add(new FlagItem(fjxxIndex, cfjxxAnother));
                int qwcsindexIndex = zpinfo.GetMatchIndex(cqwcshy, getTxt);
                indexArr.Add(new FlagItem(qwcsindexIndex, cqwcshy));
                int qwyxIndex = zpinfo.GetMatchIndex(cqwyx, getTxt);
                indexArr.Add(new FlagItem(qwyxIndex, cqwyx));
                int xbIndex = zpinfo.GetMatchIndex(cxb, getTxt);
                indexArr.Add(new FlagItem(xbIndex, cxb));
                int sgIndex = zpinfo.GetMatchIndex(csg, getTxt);
                indexArr.Add(new FlagItem(sgIndex, csg));
                int gszIndex = zpinfo.GetMatchIndex(cgsxz, getTxt);
                indexArr.Add(new FlagItem(gszIndex, cgsxz));
                int gzxzIndex = zpinfo.GetMatchIndex(cgzxz, getTxt);
                indexArr.Add(new FlagItem(gzxzIndex, cgzxz));
                int qWyxIndex = zpinfo.GetMatchIndex(cqwxz, getTxt);
                indexArr.Add(new FlagItem(qWyxIndex, cqwxz));
                int sfzhIndex = zpinfo.GetMatchIndex(csfzh, getTxt);
                indexArr.Add(new FlagItem(sfzhIndex, csfzh));
                int xcyqIndex = zpinfo.GetMatchIndex(cxcyq, getTxt);
                indexArr.Add(new FlagItem(xcyqIndex, cxcyq));
                int mqsgzqkIndex = zpinfo.GetMatchIndex(cmqcsyz, getTxt);
                indexArr.Add(new FlagItem(mqsgzqkIndex, cmqcsyz));
                int gzjlIndex1 = zpinfo.GetMatchIndex(cgzjl, getTxt);
                indexArr.Add(new FlagItem(gzjlIndex1, cgzjl));
                int jnjtcIndex = zpinfo.GetMatchIndex(cgrjnjtc, getTxt);
                indexArr.Add(new FlagItem(jnjtcIndex, cgrjnjtc));
                int xxjlIndex = zpinfo.GetMatchIndex(cxxjl, getTxt);
                indexArr.Add(new FlagItem(xxjlIndex, cxxjl));
                int wyjspIndex = zpinfo.GetMatchIndex(cwyjsp, getTxt);
                indexArr.Add(new FlagItem(wyjspIndex, cwyjsp));
                int mqcsgwIndex = zpinfo.GetMatchIndex(cmqcsgw, getTxt);
                indexArr.Add(new FlagItem(mqcsgwIndex, cmqcsgw));
                int hjszdIndex = zpinfo.GetMatchIndex(chjszd, getTxt);
                indexArr.Add(new FlagItem(hjszdIndex, chjszd));
                int csgwsjIndex = zpinfo.GetMatchIndex(ccsgwsj, getTxt);
                indexArr.Add(new FlagItem(csgwsjIndex, ccsgwsj));
                int cgsmcIndex = zpinfo.GetMatchIndex(cgsmc, getTxt);
                indexArr.Add(new FlagItem(cgsmcIndex, cgsmc));
                int srzwIndex = zpinfo.GetMatchIndex(csrzw, getTxt);
                indexArr.Add(new FlagItem(srzwIndex, csrzw));
                int mytxjIndex = zpinfo.GetMatchIndex(cmqxj, getTxt);
                indexArr.Add(new FlagItem(mytxjIndex, cmqxj));
                int zyfzyxIndex = zpinfo.GetMatchIndex(czyfzyx, getTxt);
                indexArr.Add(new FlagItem(zyfzyxIndex, czyfzyx));
                int qwdqIndex = zpinfo.GetMatchIndex(cqwdq, getTxt);
                indexArr.Add(new FlagItem(qwdqIndex, cqwdq));
                int qwyx1Index = zpinfo.GetMatchIndex(cqwyx1, getTxt);
                indexArr.Add(new FlagItem(qwyx1Index, cqwyx1));
                int szdIndex = zpinfo.GetMatchIndex(cszd, getTxt);
                indexArr.Add(new FlagItem(szdIndex, cszd));


                // "简历个人信息" is both a boundary and the start marker of the second name method
                // below. There, its six characters are skipped and the name runs up to "工作年限".
                int jncy = zpinfo.GetMatchIndex("简历个人信息", getTxt);
                indexArr.Add(new FlagItem(jncy, "简历个人信息"));

                int pppp = zpinfo.GetMatchIndex(cssxy, getTxt);
                indexArr.Add(new FlagItem(pppp, cssxy));

                int gznx = zpinfo.GetMatchIndex(cmqgw, getTxt);
                indexArr.Add(new FlagItem(gznx, cmqgw));

                int mqyx = zpinfo.GetMatchIndex(cmqxz, getTxt);
                indexArr.Add(new FlagItem(mqyx, cmqxz));

                int gsnx1 = zpinfo.GetMatchIndex(cgs, getTxt);
                indexArr.Add(new FlagItem(gsnx1, cgs));

                // "职位：" is first searched only in the text after "公司：". The guard keeps the
                // Substring start inside the text. The position found is relative to that slice,
                // so adding gsnx1 turns it back into a position in getTxt. A slice result of 0 or
                // less leaves zhiwei non-positive and triggers the whole-text search below.
                int zhiwei = 0;
                if (gsnx1 > 0 && gsnx1 < getTxt.Length)
                {
                    zhiwei = zpinfo.GetMatchIndex(czw, getTxt.Substring(gsnx1, getTxt.Length - gsnx1));
                    if (zhiwei > 0)
                    {
                        zhiwei += gsnx1;
                    }
                    indexArr.Add(new FlagItem(zhiwei, czw));
                }
                // The negative lookbehind skips "职位：" when it is the tail of "期望职位：", so a
                // desired-position line is not read as the current title. A failed match yields
                // -1. When the slice search failed first, indexArr gets a second "职位：" entry;
                // duplicate labels only add candidate boundaries and do not disturb the scans.
                if (zhiwei <= 0)
                {
                    Match zwMatch = Regex.Match(getTxt, "(?<!期望)" + czw);
                    zhiwei = zwMatch.Success ? zwMatch.Index : -1;
                    indexArr.Add(new FlagItem(zhiwei, czw));
                }

                // "行业：", "工作描叙：", "工作职位：" and "公司行业：" below serve only as end boundaries; no field
                // is read starting from them.
                int hy = zpinfo.GetMatchIndex("行业：", getTxt);
                indexArr.Add(new FlagItem(hy, "行业："));

                int hy1 = zpinfo.GetMatchIndex(cgs1, getTxt);
                indexArr.Add(new FlagItem(hy1, cgs1));

                int szgs = zpinfo.GetMatchIndex(cszgs, getTxt);
                indexArr.Add(new FlagItem(szgs, cszgs));

                int gzms = zpinfo.GetMatchIndex("工作描叙：", getTxt);
                indexArr.Add(new FlagItem(gzms, "工作描叙："));

                int gzzw = zpinfo.GetMatchIndex("工作职位：", getTxt);
                indexArr.Add(new FlagItem(gzzw, "工作职位："));

                int zwmc = zpinfo.GetMatchIndex(czwmc, getTxt);
                indexArr.Add(new FlagItem(zwmc, czwmc));

                int gshy = zpinfo.GetMatchIndex("公司行业：", getTxt);
                indexArr.Add(new FlagItem(gshy, "公司行业："));

                int mqxz = zpinfo.GetMatchIndex(cxzsp, getTxt);
                indexArr.Add(new FlagItem(mqxz, cxzsp));
                #endregion
                #region 取姓名 性别 年龄 户口所在地 婚姻状况

                string manName1 = "男";
                string womanName1 = "女";
                // The first "男" or "女" anywhere in the text decides the sex, whichever comes
                // first.
                int tempIndex = zpinfo.GetMatchIndex(manName1, getTxt);
                int tempIndex2 = zpinfo.GetMatchIndex(womanName1, getTxt);
                string sex = "";
                // "男" wins when it is found at a positive position and either "女" is not, or "男"
                // comes first. A hit at position 0 counts as not found in these tests. Only when
                // neither character is found do the forms of address "先生" and "小姐" decide. If none
                // of the four appear, sex stays empty.
                if (tempIndex > 0 && (tempIndex2 <= 0 || tempIndex < tempIndex2))
                {
                    sex = manName1;
                    sexIndex = tempIndex - csex.Length;
                }
                else if (tempIndex2 > 0)
                {
                    sex = womanName1;
                    sexIndex = tempIndex2 - csex.Length;
                }
                else if (zpinfo.GetMatchIndex("先生", getTxt) > 0)
                {
                    sex = manName1;
                }
                else if (zpinfo.GetMatchIndex("小姐", getTxt) > 0)
                {
                    sex = womanName1;
                }

                string username = "";
                string age = "";
                Regex regex = null;
                Match mch = null;
                GroupCollection gc = null;
                // Name, first method: the text between "姓名" and the nearest later label, with
                // colons removed. In "姓名：张三性别：男", nameIndex is 0 and "性别" is at 5, so the length
                // is 5 − 0 − 2 = 3. Substring(2, 3) is then "：张三", and removing the colon leaves
                // "张三".
                if (nameIndex >= 0)
                {
                    // 1000000 is the "no later label" sentinel used by every scan in this method.
                    // Any real boundary is smaller, so the loop ends with the smallest position
                    // after the label. If no label follows, the computed length is close to
                    // 1000000, the length test fails for any normal text, and the field stays
                    // empty.
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > nameIndex && fi.Index < nextIndex)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if ((nextIndex - nameIndex - cname.Length) < getTxt.Length)
                    {
                        username = getTxt.Substring(nameIndex + cname.Length, nextIndex - nameIndex - cname.Length).Replace("：", "").Replace(":", "");
                    }

                    // A name longer than three characters is cut to three unless the next label is
                    // "性别". When "性别" follows and the slice is 4 to 30 characters long, it is kept
                    // whole. Over 30 characters, the slice is replaced by a match of "姓名",
                    // optional colon, 2 to 3 Han characters, "性别", optional colon and 男 or 女. Only
                    // the part between "姓名" and "性别" is kept, and no match leaves username empty.
                    if (username.Length > 3 && nextValuea != csex)
                    {
                        username = username.Substring(0, 3);
                    }
                    else if (nextValuea == csex && username.Length > 30)
                    {
                        regex = new Regex(@"姓名[：]{0,1}[\u4e00-\u9fa5]{2,3}性别[：]{0,1}[男女]{1}");
                        mch = regex.Match(getTxt);
                        gc = mch.Groups;
                        username = gc[0].Value;
                        if (username.Trim() != "")
                        {
                            username = username.Substring(0, username.IndexOf("性别")).Replace("姓名", "").Replace("：", "");
                        }
                    }
                }
                else if (jncy >= 0 && workyearIndex > 0 && workyearIndex > jncy + 6)
                {
                    username = getTxt.Substring(jncy + 6, workyearIndex - 6 - jncy);
                    if (username.Length > 20)
                    {
                        username = username.Substring(0, 3);
                    }
                }
                else
                {
                    // Third method, which reads the HTML. It takes the first heading from an H1 or
                    // H2 tag through a following SPAN, in upper- or lower-case spellings. If
                    // nothing matches, it tries looser forms where the tag may carry attributes,
                    // then an H1 with a style attribute. ".*" is greedy and does not cross line
                    // ends, so a match runs to the last fitting SPAN on that line. A failed Match
                    // gives an empty group 0, which is what gates each fallback.
                    string name6 = "";
                    regex = new Regex(@"<H1>.*<SPAN class=bas>|<H1>.*<SPAN|<h1>.*<span class=bas>|<h1>.*<span|<H2>.*<SPAN class=bas>|<H2>.*<SPAN|<h2>.*<span class=bas>|<h2>.*<span");
                    mch = regex.Match(sourceHtml);
                    gc = mch.Groups;
                    name6 = gc[0].Value;
                    if (name6.Trim() == "")
                    {
                        regex = new Regex(@"<H1.*<SPAN class=bas>|<H1.*<SPAN|<h1>.*<span class=bas>|<h1.*<span|<H2.*<SPAN class=bas>|<H2>.*<SPAN|<h2.*<span class=bas>|<h2.*<span");
                        mch = regex.Match(sourceHtml);
                        gc = mch.Groups;
                        name6 = gc[0].Value;
                        if (name6.Trim() == "")
                        {
                            regex = new Regex(@"<H1 style=.*|<h1 style=.*");
                            mch = regex.Match(sourceHtml);
                            gc = mch.Groups;
                            name6 = gc[0].Value;
                        }
                    }
                    // clh.parsehtml reduces the heading to text, carriage returns are dropped, and
                    // the result is upper-cased before any leftover "<SPAN" is removed.
                    // Upper-casing leaves Han characters unchanged. A result over 20 characters is
                    // treated as not a name and cleared.
                    name6 = clh.parsehtml(name6);
                    name6 = Regex.Replace(name6, @"\r", "");
                    name6 = name6.ToUpper().Replace("<SPAN", "");

                    if (name6.Trim().Length > 20)
                    {
                        name6 = "";
                    }
                    // With no usable heading, three text patterns are tried in order. The first is
                    // a name followed by "(男,28岁)" in ASCII parentheses. The second is a name with
                    // an extra parenthesised part before that. The third is a name followed by
                    // "（男28岁）" in full-width parentheses. In each case everything from the first
                    // opening parenthesis on is dropped, leaving the 2 to 3 character name.
                    if (name6.Trim() == "")
                    {
                        regex = new Regex(@"[\u4e00-\u9fa5]{2,3}\([男女]{1},[0-9]{2}岁\)");
                        mch = regex.Match(getTxt);
                        gc = mch.Groups;
                        name6 = gc[0].Value;
                        if (name6.Trim() != "")
                        {
                            name6 = name6.Substring(0, name6.IndexOf("("));
                        }
                        else
                        {
                            regex = new Regex(@"[\u4e00-\u9fa5]{2,3}\(.*\)\([男女]{1},[0-9]{2}岁\)");
                            mch = regex.Match(getTxt);
                            gc = mch.Groups;
                            name6 = gc[0].Value;
                            if (name6.Trim() != "")
                            {
                                name6 = name6.Substring(0, name6.IndexOf("("));
                            }
                            else
                            {
                                regex = new Regex(@"[\u4e00-\u9fa5]{2,3}（[男女]{1}[0-9]{2}岁）");
                                mch = regex.Match(getTxt);
                                gc = mch.Groups;
                                name6 = gc[0].Value;
                                if (name6.Trim() != "")
                                {
                                    name6 = name6.Substring(0, name6.IndexOf("（"));
                                }
                            }
                        }
                        // Age from "NN岁" followed by a full-width parenthesised 年/月/日 date. The
                        // text after the opening parenthesis, minus the closing one, becomes age,
                        // so age holds the date part rather than the number of years. For a
                        // 14-character match with the parenthesis at index 3, Substring(4, 10)
                        // takes the last ten characters, and the Replace drops the trailing "）".
                        regex = new Regex(@"[1-9]{1}[0-9]{1}岁（[0-9]{4}年[0-9]{1,2}月[0-9]{1,2}日）");
                        mch = regex.Match(getTxt);
                        gc = mch.Groups;
                        age = gc[0].Value;
                        if (age.Trim() != "")
                        {
                            int tempindexAge = age.IndexOf("（");
                            age = age.Substring(tempindexAge + 1, age.Length - tempindexAge - 1).Replace("）", "");
                        }

                        // Only when no birth-date label exists and no dated age was found does a
                        // bare "NN岁" count. A match such as "28岁" becomes "28" and then the
                        // current year minus 28, so age holds a birth year. With no match, age
                        // stays empty.
                        if (brithDayIndex < 0 && brithDayIndex1 < 0 && brithDayIndex2 < 0 && age.Trim() == "")
                        {
                            regex = new Regex(@"[1-9]{1}[0-9]{1}岁");
                            mch = regex.Match(getTxt);
                            gc = mch.Groups;
                            age = gc[0].Value;
                            if (age.Length == 3)
                            {
                                age = age.Replace("岁", "");
                                if (GetBaseInfo.IsNum(age))
                                {
                                    age = Convert.ToString(DateTime.Now.Year - int.Parse(age));
                                }
                            }
                        }
                    }
                    // Whatever this branch produced becomes the name, even if empty. Any age it
                    // found also carries on, and a non-empty age stops the birth-date section
                    // below from running.
                    username = name6;
                }

                // The remaining name fallbacks each run only while username is still blank after
                // Trim, so the first one that yields text wins. This one takes the 2 to 3 Han
                // characters directly before "简历编号：".
                if (username.Trim() == "")
                {
                    regex = new Regex(@"[\u4e00-\u9fa5]{2,3}简历编号：");
                    mch = regex.Match(getTxt);
                    gc = mch.Groups;
                    username = gc[0].Value;
                    if (username.Trim() != "")
                    {
                        username = username.Replace("简历编号：", "");
                    }
                }

                // Takes the three characters directly before "简历编号", provided there are at least
                // three, and removes any "p". The result is not checked to be Han characters.
                if (username.Trim() == "")
                {
                    int nametempindex = getTxt.IndexOf("简历编号");
                    if (nametempindex >= 3)
                    {
                        username = getTxt.Substring(nametempindex - 3, 3);
                        username = username.Replace("p", "");
                    }
                }

                if (username.Trim() == "")
                {
                    //针对51job的一种简历格式
                    regex = new Regex(@"[\u4e00-\u9fa5]{6,7}工作经验\|[男,女]+\|");
                    mch = regex.Match(getTxt);
                    gc = mch.Groups;
                    string kspipei = gc[0].Value;
                    // The match must be longer than five characters before its first three
                    // characters are taken as the name, as in a header "张三…工作经验|男|". The class
                    // [男,女] also accepts commas. The second pattern allows 9 to 10 characters,
                    // including commas and full-width colons, before "工作经验".
                    if (kspipei.Trim() != "" && kspipei.Length > 5)
                    {
                        username = kspipei.Substring(0, 3);
                    }
                    else
                    {
                        regex = new Regex(@"[\u4e00-\u9fa5,：]{9,10}工作经验\|[男,女]+\|");
                        mch = regex.Match(getTxt);
                        gc = mch.Groups;
                        kspipei = gc[0].Value;
                        if (kspipei.Trim() != "" && kspipei.Length > 5)
                        {
                            username = kspipei.Substring(0, 3);
                        }
                        else
                        {
                            // For headers like "张三3-5年工作经验|男|", the first three characters of the
                            // match include a digit when the name has two characters. Digits 1 to
                            // 9 are removed, so "张三3" becomes "张三". The same applies to the
                            // "N年以上工作经验" form below.
                            regex = new Regex(@"[\u4e00-\u9fa5]{2,3}[0-9]{1,2}\-[0-9]{1,2}年工作经验\|[男,女]+\|");
                            mch = regex.Match(getTxt);
                            gc = mch.Groups;
                            kspipei = gc[0].Value;
                            if (kspipei.Trim() != "" && kspipei.Length > 5)
                            {
                                username = kspipei.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                            }
                            else
                            {
                                regex = new Regex(@"[\u4e00-\u9fa5]{2,3}[0-9]{1,2}年以上工作经验\|[男,女]+\|");
                                mch = regex.Match(getTxt);
                                gc = mch.Groups;
                                kspipei = gc[0].Value;
                                if (kspipei.Trim() != "" && kspipei.Length > 5)
                                {
                                    username = kspipei.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                                }
                                else
                                {
                                    // Fresh-graduate headers "…应届毕业生|男|" give the first three
                                    // characters. The last pattern takes the 2 to 3 characters
                                    // before "匹配度：", and username is simply left empty when that
                                    // fails too.
                                    regex = new Regex(@"[\u4e00-\u9fa5]{2,3}应届毕业生\|[男,女]+\|");
                                    mch = regex.Match(getTxt);
                                    gc = mch.Groups;
                                    kspipei = gc[0].Value;
                                    if (kspipei.Trim() != "" && kspipei.Length > 5)
                                    {
                                        username = kspipei.Substring(0, 3);
                                    }
                                    else
                                    {
                                        regex = new Regex(@"[\u4e00-\u9fa5]{2,3}匹配度：");
                                        mch = regex.Match(getTxt);
                                        gc = mch.Groups;
                                        username = gc[0].Value;
                                        username = username.Replace("匹配度：", "");
                                    }
                                }
                            }
                        }
                    }
                }
                if (username.Trim() == "")
                {
                    // zpinfo.getName gets both the HTML and the text, and is reached only when
                    // every pattern-based method above left the name blank.
                    username = zpinfo.getName(sourceHtml, getTxt);
                }
                // Further text patterns: the 2 to 3 characters before "简历编号：", then those before
                // "性别：" plus 男 or 女, then a "张三（男，28岁" form. In the last form, the name is
                // everything before "（" with "置" removed. The rest, stripped of sex, comma, "岁"
                // and "）", becomes age. So "张三（男，28岁" gives username "张三" and age "28".
                if (username.Trim() == "")
                {
                    regex = new Regex(@"[\u4e00-\u9fa5]{2,3}简历编号：");
                    mch = regex.Match(getTxt);
                    gc = mch.Groups;
                    username=gc[0].Value;
                    if (username.Trim() != "")
                    {
                        username = username.Substring(0,username.IndexOf("简历编号："));
                    }
                    else
                    {
                        //2008-08-12 实现 智联个人简历获取姓名
                        regex = new Regex(@"[\u4e00-\u9fa5]{2,3}性别：[男女]{1}");
                        mch = regex.Match(getTxt);
                        gc = mch.Groups;
                        username = gc[0].Value;
                        if (username.Trim() != "")
                        {
                            username = username.Substring(0, username.IndexOf("性别："));
                        }
                        else
                        {
                            //2008-08-20 实现 智联个人简历获取姓名
                            regex = new Regex(@"[\u4e00-\u9fa5]{2,3}（[男女]{1}，[0-9]{2}岁");
                            mch = regex.Match(getTxt);
                            gc = mch.Groups;
                            username = gc[0].Value;
                            if (username.Trim() != "")
                            {
                                string temp181 = username;
                                int indextemp181 = temp181.IndexOf("（");
                                if (indextemp181 > 0)
                                {
                                    username = temp181.Substring(0, indextemp181).Replace("置", "");
                                    temp181 = temp181.Substring(indextemp181 + 1, temp181.Length - indextemp181 - 1);
                                    age = temp181.Replace("男", "").Replace("女", "").Replace("，", "").Replace("岁", "").Replace("）", "");
                                }
                            }
                        }
                    }
                }
                // A non-blank name is passed through FormatName. If the name is still blank,
                // GetNameIndex may set it through its ref parameter. A final non-blank name is
                // passed to GetBaseInfo.Convert with false, and the result goes to PPYDM.
                if (username.Trim() != "")
                {
                    username = FormatName(username.Trim());
                }
                if (username.Trim() == "")
                {
                    GetNameIndex(getTxt, ref username, "");
                }
                if (username.Trim() != "")
                {
                    PPYDM = GetBaseInfo.Convert(username, false);
                }
                #endregion

                #region 户口所在地
                string tempDate = "";
                string hukou = "";
                // The residence value comes from "居住地", else "期望地区：", else "现住址", each read up to
                // the next label. "地址" is refused as a boundary because in "居住地址" it starts two
                // characters into "居住地", which would give a length of 2 − 0 − 3 = −1. The > 0 test
                // rejects any other zero or negative gap.
                if (juzhuAddIndex > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > juzhuAddIndex && fi.Index < nextIndex && fi.Value != csqadd)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if ((nextIndex - juzhuAddIndex - cjuzhuAdd.Length) < getTxt.Length && (nextIndex - juzhuAddIndex - cjuzhuAdd.Length) > 0)
                    {
                        hukou = getTxt.Substring(juzhuAddIndex + cjuzhuAdd.Length, nextIndex - juzhuAddIndex - cjuzhuAdd.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (qwdqIndex > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > qwdqIndex && fi.Index < nextIndex && fi.Value != csqadd)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if ((nextIndex - qwdqIndex - cqwdq.Length) < getTxt.Length && (nextIndex - qwdqIndex - cqwdq.Length) > 0)
                    {
                        hukou = getTxt.Substring(qwdqIndex + cqwdq.Length, nextIndex - qwdqIndex - cqwdq.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (csrqIndex > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > csrqIndex && fi.Index < nextIndex)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if ((nextIndex - csrqIndex - csex2.Length) < getTxt.Length)
                    {
                        hukou = getTxt.Substring(csrqIndex + csex2.Length, nextIndex - csrqIndex - csex2.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // If nothing was read, the two characters right after "现居住于" are used, trimmed. A
                // result that is still blank, or longer than 20 characters, is replaced by
                // zpinfo.GetA0112.
                if (hukou.Trim() == "")
                {
                    string keyword = "现居住于";
                    int tempindex = zpinfo.GetMatchIndex(keyword, getTxt);
                    if (tempindex > 0)
                    {
                        hukou = getTxt.Substring(tempindex + keyword.Length, 2).Trim();
                    }
                }
                if (hukou.Trim() == "" || hukou.Length > 20)
                {
                    hukou = zpinfo.GetA0112(getTxt);
                }
                // Longer values are shortened to a two-character place. "-" and the listed
                // province names, with and without "省", are removed, then the first two characters
                // are kept. For example, "广东省深圳市" loses "广东省" and becomes "深圳". The "…省" forms are
                // replaced before the bare names; in the other order, a lone "省" would remain.
                if (hukou.Length > 2)
                {
                    hukou = hukou.Replace("-", "").Replace("广东省", "").Replace("广东", ""
                         ).Replace("福建省", "").Replace("福建", ""
                         ).Replace("江西省", "").Replace("江西", ""
                         ).Replace("浙江省", "").Replace("浙江", ""
                         ).Replace("江苏省", "").Replace("江苏", ""
                         ).Replace("山东省", "").Replace("山东", ""
                         ).Replace("河南省", "").Replace("河南", ""
                         ).Replace("河北省", "").Replace("河北", ""
                         ).Replace("辽宁省", "").Replace("辽宁", ""
                         ).Replace("海南省", "").Replace("海南", ""
                         );
                    if (hukou.Length > 2)
                    {
                        hukou = hukou.Substring(0, 2);
                    }
                }
                #endregion
                #region 出生日期
                // The birth date is looked for only when earlier steps left age empty. The labels
                // "出生日期", "出生年月" and "出身年月" are tried in that order, each read up to the next
                // label. A gap over 12 characters means the next label is far off, so only the
                // first 10 characters after the label are taken. If a colon follows the label, it
                // is one of those 10 and is then removed, leaving 9.
                if (age.Trim() == "")
                {
                    if (brithDayIndex > 0)
                    {
                        int nextIndex = 1000000;
                        string nextValuea = "";
                        foreach (FlagItem fi in indexArr)
                        {
                            if (fi.Index > brithDayIndex && fi.Index < nextIndex)
                            {
                                nextIndex = fi.Index;
                                nextValuea = fi.Value;
                            }
                        }
                        if (getTxt.Length > (nextIndex - brithDayIndex - csex1.Length))
                        {
                            if ((nextIndex - brithDayIndex - csex1.Length) > 12)
                            {
                                age = getTxt.Substring(brithDayIndex + csex1.Length, 10).Replace("：", "").Replace(":", "");
                            }
                            else
                            {
                                age = getTxt.Substring(brithDayIndex + csex1.Length, nextIndex - brithDayIndex - csex1.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                    }
                    else if (brithDayIndex1 > 0)
                    {
                        int nextIndex = 1000000;
                        string nextValuea = "";
                        foreach (FlagItem fi in indexArr)
                        {
                            if (fi.Index > brithDayIndex1 && fi.Index < nextIndex)
                            {
                                nextIndex = fi.Index;
                                nextValuea = fi.Value;
                            }
                        }
                        if (getTxt.Length > (nextIndex - brithDayIndex1 - chushengyuemAnther.Length))
                        {
                            if ((nextIndex - brithDayIndex1 - chushengyuemAnther.Length) > 12)
                            {
                                age = getTxt.Substring(brithDayIndex1 + chushengyuemAnther.Length, 10).Replace("：", "").Replace(":", "");
                            }
                            else
                            {
                                age = getTxt.Substring(brithDayIndex1 + chushengyuemAnther.Length, nextIndex - brithDayIndex1 - chushengyuemAnther.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                    }
                    else if (brithDayIndex2 > 0)
                    {
                        int nextIndex = 1000000;
                        string nextValuea = "";
                        foreach (FlagItem fi in indexArr)
                        {
                            if (fi.Index > brithDayIndex2 && fi.Index < nextIndex)
                            {
                                nextIndex = fi.Index;
                                nextValuea = fi.Value;
                            }
                        }
                        if (getTxt.Length > (nextIndex - brithDayIndex2 - cchushenmAnother.Length))
                        {
                            if ((nextIndex - brithDayIndex2 - cchushenmAnother.Length) > 12)
                            {
                                age = getTxt.Substring(brithDayIndex2 + cchushenmAnother.Length, 10).Replace("：", "").Replace(":", "");
                            }
                            else
                            {
                                age = getTxt.Substring(brithDayIndex2 + cchushenmAnother.Length, nextIndex - brithDayIndex2 - cchushenmAnother.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                    }
                    else if (ageIndex > 0)
                    {
                        regex = new Regex(@"年龄[：:]{0,1}[0-9]{2}");
                        mch = regex.Match(getTxt);
                        gc = mch.Groups;
                        age = gc[0].Value;
                        if (age.Trim() != "")
                        {
                            age = age.Substring(age.Length - 2, 2);
                        }
                        else
                        {
                            int nextIndex2 = 1000000;
                            string nextValuea2 = "";
                            foreach (FlagItem fi in indexArr)
                            {
                                if (fi.Index > ageIndex && fi.Index < nextIndex2)
                                {
                                    nextIndex2 = fi.Index;
                                    nextValuea2 = fi.Value;
                                }
                            }
                            if (getTxt.Length > (nextIndex2 - ageIndex - cage.Length))
                            {
                                age = getTxt.Substring(ageIndex + cage.Length, nextIndex2 - ageIndex - cage.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                    }


                }
                // If age is still empty, it comes from zpinfo.getBirthForZhiLian via ToString.
                // After trimming, any two-digit number is taken as an age in years and turned into
                // a birth year (current year minus the number). Four-digit years and date strings
                // are left as they are.
                if (age.Trim() == "")
                {
                    age = zpinfo.getBirthForZhiLian(getTxt).ToString();
                }
                age = age.Trim();
                if (age.Length == 2 && GetBaseInfo.IsNum(age))
                {
                    age = Convert.ToString(DateTime.Now.Year - int.Parse(age));
                }
                #endregion
                #region 婚姻状况
                // "未婚" is checked before "已婚", and either counts only at a position above 0. With
                // neither, hyzk stays empty, and so does PA0105.
                string hyzk = "";
                if (getTxt.IndexOf("未婚") > 0)
                {
                    hyzk = "未婚";
                }
                else if (getTxt.IndexOf("已婚") > 0)
                {
                    hyzk = "已婚";
                }
                #endregion

                #region 取邮箱
                // The result of zpinfo.getEmail is lower-cased. If it still contains a label,
                // everything up to the end of the first of "电子邮件" (4 characters), "email" (5) or
                // "e-mail" (6) is dropped, tested in that order. Because of the hyphen, "e-mail"
                // does not contain "email", so the third branch is reachable.
                string email = zpinfo.getEmail(getTxt).ToString();
                if (email != "")
                {
                    email = email.ToLower();

                    if (email.IndexOf("电子邮件") >= 0)
                    {
                        int beginIndex = email.IndexOf("电子邮件");
                        email = email.Substring(beginIndex + 4, email.Length - beginIndex - 4);
                    }
                    else if (email.IndexOf("email") >= 0)
                    {
                        int beginIndex = email.IndexOf("email");
                        email = email.Substring(beginIndex + 5, email.Length - beginIndex - 5);
                    }
                    else if (email.IndexOf("e-mail") >= 0)
                    {
                        int beginIndex = email.IndexOf("e-mail");
                        email = email.Substring(beginIndex + 6, email.Length - beginIndex - 6);
                    }
                }
                if (email.Length > 80)//解析邮箱错误
                {
                    email = zpinfo.getEmailFor51job(getTxt);
                    if (email.Length > 80)//解析邮箱错误
                    {
                        email = "";
                    }

                }

                #endregion

                #region 取年薪、工作年限
                string workYear = "";
                workYear = GetnianxianJob(getTxt);
                // Phrases are tested in array order, not text order, and the first one found at a
                // position above 0 wins. That is why "一年以上" and "一年半" come before "一年": the
                // shorter phrase also matches inside them. The list is used only when
                // GetnianxianJob returned an empty string.
                string[] strArray = { "在读学生", "应届毕业生", "一年以上", "二年以上", "三年以上", "五年以上", "八年以上", "十年以上", "一年半", "一年", "二年半","二年","三年半","三年", "四年半", "四年", "五年半", "五年", "半年", "1年工作经验", "2年工作经验", "3年工作经验", "4年工作经验", "5年工作经验", "6年工作经验",
                                    "7年工作经验", "8年工作经验", "9年工作经验", "10年工作经验" };
                if (workYear == "")
                {
                    foreach (string temp in strArray)
                    {
                        if (zpinfo.GetMatchIndex(temp, getTxt) > 0)
                        {
                            workYear = temp.Trim();
                            break;
                        }
                    }
                }
                // As a last resort, the text after "工作年限" is read. Otherwise it reads after the
                // last "工作经验" when "自我评价" lies after it, with "所属行业" refused as its end. Any
                // result over 15 characters is dropped.
                if (workYear.Trim() == "")
                {
                    workYear = "";
                    if (workyearIndex > 0)
                    {
                        int nextIndex = 1000000;
                        string nextValuea = "";
                        foreach (FlagItem fi in indexArr)
                        {
                            if (fi.Index > workyearIndex && fi.Index < nextIndex)
                            {
                                nextIndex = fi.Index;
                                nextValuea = fi.Value;
                            }
                        }
                        if (getTxt.Length > (nextIndex - workyearIndex - cworkyear.Length))
                        {
                            workYear = getTxt.Substring(workyearIndex + cworkyear.Length, nextIndex - workyearIndex - cworkyear.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (workExperienceIndex > 0 && zwpjIndex > workExperienceIndex)
                    {
                        int nextIndex = 1000000;
                        string nextValuea = "";
                        foreach (FlagItem fi in indexArr)
                        {
                            if (fi.Value != cssxy && fi.Index > workExperienceIndex && fi.Index < nextIndex)
                            {
                                nextIndex = fi.Index;
                                nextValuea = fi.Value;
                            }
                        }
                        if (getTxt.Length > (nextIndex - workExperienceIndex - cworkdw.Length))
                        {
                            workYear = getTxt.Substring(workExperienceIndex + cworkdw.Length, nextIndex - workExperienceIndex - cworkdw.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    if (workYear.Length > 15)
                    {
                        workYear = "";
                    }
                }
                // PA0202 is filled only while it is blank, from a phrase "想在XX工作" with exactly two
                // letters or Han characters; for example, "想在深圳工作" gives "深圳".
                if (PA0202.Trim() == "")
                {
                    regex = new Regex(@"想在[\u4e00-\u9fa5a-zA-Z]{2}工作");
                    mch = regex.Match(getTxt);
                    gc = mch.Groups;
                    if (gc[0].Value != "")
                    {
                        PA0202 = gc[0].Value.Trim().Replace("想在", "").Replace("工作", "");
                    }
                }
                string movingWage = "''";//现年薪
                string bizhongjob = "''";//币种
                // Current annual pay is read after "目前年薪" up to the next label. Without that
                // label, both the pay and bizhongjob become empty strings. bizhongjob is not
                // assigned anywhere else before it is stored in PbizhongJob.
                if (nianxinIndex > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > nianxinIndex && fi.Index < nextIndex)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if (getTxt.Length > (nextIndex - nianxinIndex - cnianxin.Length))
                    {
                        movingWage = getTxt.Substring(nianxinIndex + cnianxin.Length, nextIndex - nianxinIndex - cnianxin.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else
                {
                    movingWage = "";
                    bizhongjob = "";
                }
                string homePhone = "";
                string workPhone = "";
                string moblie = "";
                // For the mobile number, GetphoneZhaoPin1 is tried first. If it is blank,
                // Getphone51job runs on the text from "姓名" onward, then on the whole text. Any
                // exception here is swallowed, so the parse goes on with whatever moblie held.
                try
                {
                    moblie = GetphoneZhaoPin1(getTxt);

                    if (moblie.Trim() == "")
                    {
                        if (nameIndex > 0)
                        {
                            moblie = Getphone51job(getTxt.Substring(nameIndex, getTxt.Length - nameIndex));
                        }
                        if (moblie.Trim() == "")
                        {
                            moblie = Getphone51job(getTxt);
                        }

                    }

                }
                catch (Exception)
                { }
                // The home phone is read after "家庭电话" up to the next label. "电话" is refused as a
                // boundary since it sits two characters into "家庭电话" and would give 2 − 0 − 4 = −2.
                // The > 0 test rejects any other non-positive gap.
                if (phoneIndex > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > phoneIndex && fi.Index < nextIndex && fi.Value != ctdNumber)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if ((nextIndex - phoneIndex - cPhone.Length) < getTxt.Length && (nextIndex - phoneIndex - cPhone.Length) > 0)
                    {
                        homePhone = getTxt.Substring(phoneIndex + cPhone.Length, nextIndex - phoneIndex - cPhone.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (companyPhoneIndex > 0)
                {
                    // Takes up to 16 characters after "公司电话", fewer near the end of the text.
                    workPhone = getTxt.Substring(companyPhoneIndex + cmobile.Length, Math.Min(16, getTxt.Length - companyPhoneIndex - cmobile.Length)).Trim().Replace("：", "").Replace(":", "");
                }
                else
                {
                    workPhone = "";
                }
                //2010-07-03 解析手机
                moblie = Regex.Replace(moblie, "[^\\x00-\\xff]{0,1}[a-zA-Z]{0,1}", "");
                #endregion
                #region 取户口
                string hukouAdd = "";
                // Registered residence comes from the first label found among "户口所在地", "户口", "原籍",
                // "籍贯", "出生地" and "户籍所在地". For "户口所在地", boundaries must start at or after the
                // label's end. This skips "所在地：", which begins two characters inside "户口所在地：", and
                // "户口" itself is also not accepted as the end.
                if (khszdIndex > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index >= khszdIndex + chkszdAnother.Length && fi.Index < nextIndex && fi.Value != chukouadd)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if ((nextIndex - khszdIndex - chkszdAnother.Length) < getTxt.Length && (nextIndex - khszdIndex - chkszdAnother.Length) > 0)
                    {
                        hukouAdd = getTxt.Substring(khszdIndex + chkszdAnother.Length, nextIndex - khszdIndex - chkszdAnother.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (nianxinForSQIndex > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > nianxinForSQIndex && fi.Index < nextIndex)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if ((nextIndex - nianxinForSQIndex - chukouadd.Length) < getTxt.Length)
                    {
                        hukouAdd = getTxt.Substring(nianxinForSQIndex + chukouadd.Length, nextIndex - nianxinForSQIndex - chukouadd.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (grIndex > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > grIndex && fi.Index < nextIndex)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if ((nextIndex - grIndex - cgr.Length) < getTxt.Length)
                    {
                        hukouAdd = getTxt.Substring(grIndex + cgr.Length, nextIndex - grIndex - cgr.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (jiguanIndex > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > jiguanIndex && fi.Index < nextIndex)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if ((nextIndex - jiguanIndex - cjiguan.Length) < getTxt.Length)
                    {
                        // A "籍贯" value whose gap to the next label exceeds 20 characters is cut to
                        // the three characters after the label. Those three include the colon when
                        // one is present, and the colon is then removed.
                        if ((nextIndex - jiguanIndex - cjiguan.Length) > 20)
                        {
                            hukouAdd = getTxt.Substring(jiguanIndex + cjiguan.Length, 3).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            hukouAdd = getTxt.Substring(jiguanIndex + cjiguan.Length, nextIndex - jiguanIndex - cjiguan.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (csdIndex > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > csdIndex && fi.Index < nextIndex)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if ((nextIndex - csdIndex - ccsdAnother.Length) < getTxt.Length)
                    {
                        hukouAdd = getTxt.Substring(csdIndex + ccsdAnother.Length, nextIndex - csdIndex - ccsdAnother.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (hjszdIndex > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > hjszdIndex && fi.Index < nextIndex)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if ((nextIndex - hjszdIndex - chjszd.Length) < getTxt.Length && (nextIndex - hjszdIndex - chjszd.Length) > 0)
                    {
                        hukouAdd = getTxt.Substring(hjszdIndex + chjszd.Length, nextIndex - hjszdIndex - chjszd.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Any registered residence over 20 characters is cut to its first two. A still
                // blank value takes the two characters after "户口：", trimmed.
                if (hukouAdd.Length > 20)
                {
                    hukouAdd = hukouAdd.Substring(0, 2);
                }
                if (hukouAdd.Trim() == "")
                {
                    string keyword = "户口：";
                    int tempindex = zpinfo.GetMatchIndex(keyword, getTxt);
                    if (tempindex > 0)
                    {
                        hukouAdd = getTxt.Substring(tempindex + keyword.Length, 2).Trim();
                    }


                }
                #endregion

                // For the education level, getXueLi runs over the "教育经历" section first. When it
                // returns "未填写" or nothing, the text after "学历" or "学历以及专业" up to the next label
                // is used, but only if shorter than 20 characters. For "学历以及专业", "专业" is refused
                // as the end because it begins four characters into that label.
                string EducationLabel = "教育经历";
                string xueli = zpinfo.getXueLi(getTxt, EducationLabel);

                if (xueli == "未填写" || xueli == "")
                {
                    if (eduLevelIndex > 0)
                    {
                        int nextIndex = 1000000;
                        string nextValuea = "";
                        foreach (FlagItem fi in indexArr)
                        {
                            if (fi.Index > eduLevelIndex && fi.Index < nextIndex)
                            {
                                nextIndex = fi.Index;
                                nextValuea = fi.Value;
                            }
                        }
                        if ((nextIndex - eduLevelIndex - cxueli.Length) < getTxt.Length && (nextIndex - eduLevelIndex - cxueli.Length) < 20)
                        {
                            xueli = getTxt.Substring(eduLevelIndex + cxueli.Length, nextIndex - eduLevelIndex - cxueli.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (eudExperienceIndex > 0)
                    {
                        int nextIndex = 1000000;
                        string nextValuea = "";
                        foreach (FlagItem fi in indexArr)
                        {
                            if (fi.Index > eudExperienceIndex && fi.Index < nextIndex && fi.Value != czhuanye)
                            {
                                nextIndex = fi.Index;
                                nextValuea = fi.Value;
                            }
                        }
                        if ((nextIndex - eudExperienceIndex - cxueliZhuanye.Length) < getTxt.Length && (nextIndex - eudExperienceIndex - cxueliZhuanye.Length) < 20)
                        {
                            xueli = getTxt.Substring(eudExperienceIndex + cxueliZhuanye.Length, nextIndex - eudExperienceIndex - cxueliZhuanye.Length).Replace("：", "").Replace(":", "");
                        }
                    }

                }
                if (xueli.Trim() == "")
                {
                    string EducationLabel2 = "教育经历";
                    xueli = zpinfo.getXueLi(getTxt, EducationLabel2);
                }

                #region 意向match
                string jingli = "";
                // When "目标职能" is missing, the position of "寻求职位" stands in for it. Both are four
                // characters long, so the offsets below that use cmbzn.Length still skip exactly
                // the label that was found.
                if (mbznIndex < 0)
                {
                    mbznIndex = zpinfo.GetMatchIndex("寻求职位", getTxt);
                }
                string wantedJob = "";
                string qiwangWorkAddress = "";
                string qiwangXZ = "";
                string qwzn = "";
                #endregion
                // The desired industry comes from "希望行业", else "期望从事行业", read up to the next label
                // and kept only for a positive gap.
                if (qwhyIndex > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > qwhyIndex && fi.Index < nextIndex)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if ((nextIndex - qwhyIndex - cxwhy.Length) < getTxt.Length && (nextIndex - qwhyIndex - cxwhy.Length) > 0)
                    {
                        wantedJob = getTxt.Substring(qwhyIndex + cxwhy.Length, nextIndex - qwhyIndex - cxwhy.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (qwcsindexIndex > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > qwcsindexIndex && fi.Index < nextIndex)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if ((nextIndex - qwcsindexIndex - cqwcshy.Length) < getTxt.Length && (nextIndex - qwcsindexIndex - cqwcshy.Length) > 0)
                    {
                        wantedJob = getTxt.Substring(qwcsindexIndex + cqwcshy.Length, nextIndex - qwcsindexIndex - cqwcshy.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // The desired location is read after "目标地点". The desired pay below comes from
                // "期望工资", else from "期望年薪" with "年薪" appended to the value.
                if (mbddIndex > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > mbddIndex && fi.Index < nextIndex)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if ((nextIndex - mbddIndex - cmbdd.Length) < getTxt.Length && (nextIndex - mbddIndex - cmbdd.Length) > 0)
                    {
                        qiwangWorkAddress = getTxt.Substring(mbddIndex + cmbdd.Length, nextIndex - mbddIndex - cmbdd.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (qwgzIndex > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > qwgzIndex && fi.Index < nextIndex)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if ((nextIndex - qwgzIndex - cqwgz.Length) < getTxt.Length && (nextIndex - qwgzIndex - cqwgz.Length) > 0)
                    {
                        qiwangXZ = getTxt.Substring(qwgzIndex + cqwgz.Length, nextIndex - qwgzIndex - cqwgz.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (qwnxIndex > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > qwnxIndex && fi.Index < nextIndex)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if ((nextIndex - qwnxIndex - cqwnx.Length) < getTxt.Length && (nextIndex - qwnxIndex - cqwnx.Length) > 0)
                    {
                        qiwangXZ = getTxt.Substring(qwnxIndex + cqwnx.Length, nextIndex - qwnxIndex - cqwnx.Length).Replace("：", "").Replace(":", "") + "年薪";
                    }
                }
                // The desired function is read after "目标职能", or "寻求职位" in its place. A gap above
                // 100 characters takes only the next 99 characters. Without either label, "目前从事岗位"
                // is read instead.
                if (mbznIndex > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > mbznIndex && fi.Index < nextIndex)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if ((nextIndex - mbznIndex - cmbzn.Length) < getTxt.Length)
                    {
                        if (nextIndex - mbznIndex - cmbzn.Length > 100)
                        {
                            qwzn = getTxt.Substring(mbznIndex + cmbzn.Length, 99).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            qwzn = getTxt.Substring(mbznIndex + cmbzn.Length, nextIndex - mbznIndex - cmbzn.Length).Replace("：", "").Replace(":", "");
                        }

                    }
                }
                else if (mqcsgwIndex > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > mqcsgwIndex && fi.Index < nextIndex)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if (getTxt.Length > (nextIndex - mqcsgwIndex - cmqcsgw.Length))
                    {
                        qwzn = getTxt.Substring(mqcsgwIndex + cmqcsgw.Length, nextIndex - mqcsgwIndex - cmqcsgw.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // "期望行业" fills the desired industry only when "希望行业" is absent. In that case it
                // replaces any value taken from "期望从事行业" above.
                if (qwhyIndex < 0 && wantedJobSalaryIndex > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > wantedJobSalaryIndex && fi.Index < nextIndex)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if (getTxt.Length > (nextIndex - wantedJobSalaryIndex - cjobsalary.Length))
                    {
                        wantedJob = getTxt.Substring(wantedJobSalaryIndex + cjobsalary.Length, nextIndex - wantedJobSalaryIndex - cjobsalary.Length).Replace("：", "").Replace(":", "");
                    }
                }


                // When "目标地点" was not found, the location comes from "期望工作地点", else "期望工作地区".
                // These two labels share their first five characters but are matched separately.
                if (mbddIndex < 0)
                {
                    if (deswokAddIndex > 0)
                    {
                        int nextIndex = 1000000;
                        string nextValuea = "";
                        foreach (FlagItem fi in indexArr)
                        {
                            if (fi.Index > deswokAddIndex && fi.Index < nextIndex)
                            {
                                nextIndex = fi.Index;
                                nextValuea = fi.Value;
                            }
                        }
                        if (getTxt.Length > (nextIndex - deswokAddIndex - cdeswokadd.Length))
                        {
                            qiwangWorkAddress = getTxt.Substring(deswokAddIndex + cdeswokadd.Length, nextIndex - deswokAddIndex - cdeswokadd.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (qwgzdqIndex > 0)
                    {
                        int nextIndex = 1000000;
                        string nextValuea = "";
                        foreach (FlagItem fi in indexArr)
                        {
                            if (fi.Index > qwgzdqIndex && fi.Index < nextIndex)
                            {
                                nextIndex = fi.Index;
                                nextValuea = fi.Value;
                            }
                        }
                        if ((nextIndex - qwgzdqIndex - cqwgzdqAnother.Length) < getTxt.Length)
                        {
                            qiwangWorkAddress = getTxt.Substring(qwgzdqIndex + cqwgzdqAnother.Length, nextIndex - qwgzdqIndex - cqwgzdqAnother.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                // When "期望工资" was not found, "期望薪资", "期望薪金" and "期望月薪" are tried in that order. A
                // hit overwrites any value built from "期望年薪" above.
                if (qwgzIndex < 0)
                {
                    if (qiwangXZIndex > 0)
                    {
                        int nextIndex = 1000000;
                        string nextValuea = "";
                        foreach (FlagItem fi in indexArr)
                        {
                            if (fi.Index > qiwangXZIndex && fi.Index < nextIndex)
                            {
                                nextIndex = fi.Index;
                                nextValuea = fi.Value;
                            }
                        }
                        if (getTxt.Length > (nextIndex - qiwangXZIndex - cwantXZ.Length))
                        {
                            qiwangXZ = getTxt.Substring(qiwangXZIndex + cwantXZ.Length, nextIndex - qiwangXZIndex - cwantXZ.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (qwxjIndex > 0)
                    {
                        int nextIndex = 1000000;
                        string nextValuea = "";
                        foreach (FlagItem fi in indexArr)
                        {
                            if (fi.Index > qwxjIndex && fi.Index < nextIndex)
                            {
                                nextIndex = fi.Index;
                                nextValuea = fi.Value;
                            }
                        }
                        if (getTxt.Length > (nextIndex - qwxjIndex - cqwxj.Length))
                        {
                            qiwangXZ = getTxt.Substring(qwxjIndex + cqwxj.Length, nextIndex - qwxjIndex - cqwxj.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (qwyxIndex > 0)
                    {
                        int nextIndex = 1000000;
                        string nextValuea = "";
                        foreach (FlagItem fi in indexArr)
                        {
                            if (fi.Index > qwyxIndex && fi.Index < nextIndex)
                            {
                                nextIndex = fi.Index;
                                nextValuea = fi.Value;
                            }
                        }
                        if (getTxt.Length > (nextIndex - qwyxIndex - cqwyx.Length))
                        {
                            qiwangXZ = getTxt.Substring(qwyxIndex + cqwyx.Length, nextIndex - qwyxIndex - cqwyx.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }

                // This test uses mbznIndex after the "寻求职位" substitution. So "期望职位" and "期望从事职业"
                // are consulted only when neither "目标职能" nor "寻求职位" exists.
                if (mbznIndex < 0)
                {
                    if (wantedPositionIndex > 0)
                    {
                        int nextIndex = 1000000;
                        string nextValuea = "";
                        foreach (FlagItem fi in indexArr)
                        {
                            if (fi.Index > wantedPositionIndex && fi.Index < nextIndex)
                            {
                                nextIndex = fi.Index;
                                nextValuea = fi.Value;
                            }
                        }
                        if (getTxt.Length > (nextIndex - wantedPositionIndex - cwantPosition.Length) && (nextIndex - wantedPositionIndex - cwantPosition.Length) > 0)
                        {
                            qwzn = getTxt.Substring(wantedPositionIndex + cwantPosition.Length, nextIndex - wantedPositionIndex - cwantPosition.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (qwzyIndex > 0)
                    {
                        int nextIndex = 1000000;
                        string nextValuea = "";
                        foreach (FlagItem fi in indexArr)
                        {
                            if (fi.Index > qwzyIndex && fi.Index < nextIndex)
                            {
                                nextIndex = fi.Index;
                                nextValuea = fi.Value;
                            }
                        }
                        if (getTxt.Length > (nextIndex - qwzyIndex - cqwzy.Length))
                        {
                            qwzn = getTxt.Substring(qwzyIndex + cqwzy.Length, nextIndex - qwzyIndex - cqwzy.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                #region 教育经历 工作经历 语言水平
                // The education text comes from the first label found among "教育经历", "教育背景", "教育培训"
                // and "学习简历", read up to the next label with colons removed.
                string jyjl = "";
                string workingExperience = "";
                if (jyjlIndex > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > jyjlIndex && fi.Index < nextIndex)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if ((nextIndex - jyjlIndex - cjyjl.Length) < getTxt.Length)
                    {
                        jyjl = getTxt.Substring(jyjlIndex + cjyjl.Length, nextIndex - jyjlIndex - cjyjl.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (jybjIndex > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > jybjIndex && fi.Index < nextIndex)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if ((nextIndex - jybjIndex - cjybj.Length) < getTxt.Length)
                    {
                        jyjl = getTxt.Substring(jybjIndex + cjybj.Length, nextIndex - jybjIndex - cjybj.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (jypxIndex > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > jypxIndex && fi.Index < nextIndex)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if ((nextIndex - jypxIndex - cjypxAnother.Length) < getTxt.Length && (nextIndex - jypxIndex - cjypxAnother.Length) > 0)
                    {
                        jyjl = getTxt.Substring(jypxIndex + cjypxAnother.Length, nextIndex - jypxIndex - cjypxAnother.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (xxjlIndex > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > xxjlIndex && fi.Index < nextIndex)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if ((nextIndex - xxjlIndex - cxxjl.Length) < getTxt.Length)
                    {
                        jyjl = getTxt.Substring(xxjlIndex + cxxjl.Length, nextIndex - xxjlIndex - cxxjl.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // The work history is read from the "工作经历" heading chosen near the top. If there
                // is none, it uses the last "工作经验", with "所属行业" refused as its end, and otherwise
                // "工作简历".
                if (gzjlIndex > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > gzjlIndex && fi.Index < nextIndex)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if ((nextIndex - gzjlIndex - cgzjlAnother.Length) < getTxt.Length)
                    {
                        workingExperience = getTxt.Substring(gzjlIndex + cgzjlAnother.Length, nextIndex - gzjlIndex - cgzjlAnother.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (workExperienceIndex > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > workExperienceIndex && fi.Index < nextIndex && fi.Value != cssxy)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if ((nextIndex - workExperienceIndex - cworkdw.Length) < getTxt.Length)
                    {
                        workingExperience = getTxt.Substring(workExperienceIndex + cworkdw.Length, nextIndex - workExperienceIndex - cworkdw.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (gzjlIndex1 > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > gzjlIndex1 && fi.Index < nextIndex)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if ((nextIndex - gzjlIndex1 - cgzjl.Length) < getTxt.Length)
                    {
                        workingExperience = getTxt.Substring(gzjlIndex1 + cgzjl.Length, nextIndex - gzjlIndex1 - cgzjl.Length).Replace("：", "").Replace(":", "");
                    }
                }

                if (yynlIndex > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > yynlIndex && fi.Index < nextIndex)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if ((nextIndex - yynlIndex - cyynl.Length) < getTxt.Length)
                    {
                        getTxt.Substring(yynlIndex + cyynl.Length, nextIndex - yynlIndex - cyynl.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (yyslIndex1 > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > yyslIndex1 && fi.Index < nextIndex)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if ((nextIndex - yyslIndex1 - cyyslAnother1.Length) < getTxt.Length)
                    {
                        getTxt.Substring(yyslIndex1 + cyyslAnother1.Length, nextIndex - yyslIndex1 - cyyslAnother1.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (wyjspIndex > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > wyjspIndex && fi.Index < nextIndex)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if ((nextIndex - wyjspIndex - cwyjsp.Length) < getTxt.Length)
                    {
                        getTxt.Substring(wyjspIndex + cwyjsp.Length, nextIndex - wyjspIndex - cwyjsp.Length).Replace("：", "").Replace(":", "");
                    }
                }
                #endregion

                // The current job title PA0206 is first taken from the HTML by Get51jobA0206. If
                // it is blank, GetZhaopinA0206 is tried; both set it through ref parameters.
                string companyName = "";
                Get51jobA0206(sourceHtml, ref companyName, ref this.PA0206);
                if (this.PA0206.Trim() == "")
                {
                    GetZhaopinA0206(sourceHtml, ref companyName, ref this.PA0206, "");
                }

                // Text fallbacks for the title are "目前岗位：", "所任职位：", "职位：" and "职位名称：", first
                // found wins. Here a later label must exist (nextIndex not the sentinel), so a
                // title at the very end of the text is not read. "最高" is removed, and a result
                // longer than 150 characters keeps its first 149.
                if (PA0206 == "" && gznx > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > gznx && fi.Index < nextIndex)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if (nextIndex != 1000000 && (nextIndex - gznx - cmqgw.Length) > 0)
                    {
                        PA0206 = getTxt.Substring(gznx + cmqgw.Length, nextIndex - gznx - cmqgw.Length).Replace("：", "").Replace(":", "").Replace("最高", "");
                    }
                }
                else if (PA0206 == "" && srzwIndex > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > srzwIndex && fi.Index < nextIndex)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if (nextIndex != 1000000 && (nextIndex - srzwIndex - csrzw.Length) > 0)
                    {
                        PA0206 = getTxt.Substring(srzwIndex + csrzw.Length, nextIndex - srzwIndex - csrzw.Length).Replace("：", "").Replace(":", "").Replace("最高", "");
                    }
                }
                else if (PA0206 == "" && zhiwei > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > zhiwei && fi.Index < nextIndex)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if (nextIndex != 1000000 && (nextIndex - zhiwei - czw.Length) > 0)
                    {
                        PA0206 = getTxt.Substring(zhiwei + czw.Length, nextIndex - zhiwei - czw.Length).Replace("：", "").Replace(":", "").Replace("最高", "");
                    }
                    PA0206 = PA0206.Replace("最高", "");
                }
                else if (PA0206 == "" && zwmc > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > zwmc && fi.Index < nextIndex)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if (nextIndex != 1000000 && (nextIndex - zwmc - czwmc.Length) > 0)
                    {
                        PA0206 = getTxt.Substring(zwmc + czwmc.Length, nextIndex - zwmc - czwmc.Length).Replace("：", "").Replace(":", "").Replace("最高", "");
                    }
                    PA0206 = PA0206.Replace("最高", "");
                }
                if (PA0206.Length > 150)
                {
                    PA0206 = PA0206.Substring(0, 149);
                }

                // GetWorkBeginEndDateFor51Job sets WorkBegin1 and WorkEnd1 through ref. For
                // fromFlag 4 or 2, the code near the end may overwrite them.
                GetWorkBeginEndDateFor51Job(getTxt, ref WorkBegin1, ref WorkEnd1);
                #region 找工作经历
                // If no work history was found, "简历" is added to indexArr, and the text after it
                // up to the next label becomes the work history. The new entry stays in the list,
                // so every later boundary scan (company, pay, location) can also stop at "简历".
                if (workingExperience.Trim() == "")
                {
                    string tempSearchItme1 = "简历";
                    int tempSearchIndex1 = zpinfo.GetMatchIndex(tempSearchItme1, getTxt);
                    indexArr.Add(new FlagItem(tempSearchIndex1, tempSearchItme1));
                    if (tempSearchIndex1 > 0)
                    {
                        int tempIndex1 = 1000000;
                        string nextValuea = "";
                        foreach (FlagItem fi in indexArr)
                        {
                            if (fi.Index > tempSearchIndex1 && fi.Index < tempIndex1)
                            {
                                tempIndex1 = fi.Index;
                                nextValuea = fi.Value;
                            }
                        }
                        if ((tempIndex1 - tempSearchIndex1 - tempSearchItme1.Length) < getTxt.Length)
                        {
                            workingExperience = getTxt.Substring(tempSearchIndex1 + tempSearchItme1.Length, tempIndex1 - tempSearchIndex1 - tempSearchItme1.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                #endregion

                // jingli holds the result of GetBeginWorkYearForBZ on the work history, and is
                // stored in PjobXingzhi further down.
                if (workingExperience.Trim() != "")
                {
                    jingli = zpinfo.GetBeginWorkYearForBZ(workingExperience);
                }

                // In the education and work texts every ' is doubled, so "'" becomes "''". PF3
                // comes directly from zpinfo.GetF2 over the whole text.
                PF1 = jyjl.Replace("'", "''");
                PF2 = workingExperience.Replace("'", "''");
                PF3 = zpinfo.GetF2(getTxt);

                Pusernamejob = username;
                PjobuseSex = sex;
                // An age string over 15 characters keeps its first 12 before it is stored in
                // PbirthDay.
                if (age.Length > 15)
                {
                    age = age.Substring(0, 12);
                }
                PbirthDay = age;
                // A blank residence tries GetA0112ChinaHr, then GetA0112, before it is stored in
                // PjuzhuAdd.
                if (hukou.Trim() == "")
                {
                    hukou = zpinfo.GetA0112ChinaHr(getTxt);
                }
                if (hukou.Trim() == "")
                {
                    hukou = zpinfo.GetA0112(getTxt);
                }
                PjuzhuAdd = hukou;

                // The company name goes into PF4, taken from "所在公司：", else "公司名称：", else "]公司：",
                // else "公司：". Each needs a later label to end it. For "]公司：", the plain "公司："
                // starts one character inside the label and is therefore refused as the end.
                if (szgs > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        // "公司：" is not allowed as a boundary, because "所在公司：" contains it two
                        // characters later.
                        if (fi.Index > szgs && fi.Index < nextIndex && fi.Value != cgs)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if (nextIndex != 1000000 && (nextIndex - szgs - cszgs.Length) > 0)
                    {
                        PF4 = getTxt.Substring(szgs + cszgs.Length, nextIndex - szgs - cszgs.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (cgsmcIndex > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > cgsmcIndex && fi.Index < nextIndex)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if (nextIndex != 1000000 && (nextIndex - cgsmcIndex - cgsmc.Length) > 0)
                    {
                        PF4 = getTxt.Substring(cgsmcIndex + cgsmc.Length, nextIndex - cgsmcIndex - cgsmc.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (hy1 > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > hy1 && fi.Index < nextIndex && fi.Value != cgs)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if (nextIndex != 1000000 && (nextIndex - hy1 - cgs1.Length) > 0)
                    {
                        PF4 = getTxt.Substring(hy1 + cgs1.Length, nextIndex - hy1 - cgs1.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (gsnx1 > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > gsnx1 && fi.Index < nextIndex)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if (nextIndex != 1000000 && (nextIndex - gsnx1 - cgs.Length) > 0)
                    {
                        PF4 = getTxt.Substring(gsnx1 + cgs.Length, nextIndex - gsnx1 - cgs.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Next comes a company name of 2 to 20 Han characters between a full-width "）" and
                // "工作时间：". The leading "）" is dropped by Substring(1, …) and the label is removed.
                // After that, GetF4 and then GetF4ForChinaHR are tried on a new GetBaseInfo.
                if (PF4 == "")
                {
                    System.String NewtempPat661 = @"）[\u4e00-\u9fa5]{2,20}工作时间：";
                    regex = new Regex(NewtempPat661);
                    mch = regex.Match(getTxt);
                    gc = mch.Groups;
                    PF4 = gc[0].Value;
                    if (PF4.Trim() != "")
                    {
                        PF4 = PF4.Substring(1, PF4.Length - 1).Replace("工作时间：", "");
                    }
                }
                if (PF4 == "")
                {
                    //2009-04-07 解析智联个人简历
                    GetBaseInfo zpinfoClass = new GetBaseInfo();
                    PF4 = zpinfoClass.GetF4(getTxt);
                    if (PF4.Trim() == "")
                    {
                        PF4 = zpinfoClass.GetF4ForChinaHR(getTxt);
                    }
                }

                // Pay level is read after "薪资水平：", and the part before the first "-" at a position
                // above 0 is kept. If that part is numeric, it is read as monthly pay and turned
                // into annual pay in units of ten thousand: multiplied by 12, divided with integer
                // division, then increased by 1. For "8000-10000", 8000 × 12 = 96000, / 10000 = 9,
                // + 1 = 10, stored in PannualSalary.
                if (mqxz > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > mqxz && fi.Index < nextIndex && fi.Value != "薪资")
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if (getTxt.Length > (nextIndex - mqxz - cxzsp.Length) && (nextIndex - mqxz - cxzsp.Length) > 0)
                    {
                        movingWage = getTxt.Substring(mqxz + cxzsp.Length, nextIndex - mqxz - cxzsp.Length).Replace("：", "").Replace(":", "");
                        if (movingWage.IndexOf("-") > 0)
                        {
                            movingWage = movingWage.Substring(0, movingWage.IndexOf("-"));
                        }
                        if (GetBaseInfo.IsNum(movingWage))
                        {
                            PannualSalary = Convert.ToString(int.Parse(movingWage) * 12 / 10000 + 1);
                        }
                    }
                }
                // When the residence is still blank, "所在地：" supplies it, and a value over 5
                // characters keeps its first 4.
                if (PjuzhuAdd.Trim() == "" && szdIndex > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > szdIndex && fi.Index < nextIndex)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if ((nextIndex - szdIndex - cszd.Length) < getTxt.Length)
                    {
                        PjuzhuAdd = getTxt.Substring(szdIndex + cszd.Length, nextIndex - szdIndex - cszd.Length).Replace("：", "").Replace(":", "");
                    }
                    if (PjuzhuAdd.Length > 5)
                    {
                        PjuzhuAdd = PjuzhuAdd.Substring(0, 4);
                    }
                }
                // Current pay over 20 characters keeps its first 19, and an empty value tries
                // GetNianXinW. If PnianxinJob is still blank, "目前薪金：" is read in full. Otherwise
                // "目前薪资：" is read, of which only the first two characters are kept.
                if (movingWage.Length > 20)
                {
                    movingWage = movingWage.Substring(0, 19);
                }
                if (movingWage == "")
                {
                    movingWage = zpinfo.GetNianXinW(getTxt);
                }
                PnianxinJob = movingWage;
                if (PnianxinJob.Trim() == "" && mytxjIndex > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > mytxjIndex && fi.Index < nextIndex)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if ((nextIndex - mytxjIndex - cmqxj.Length) < getTxt.Length)
                    {
                        PnianxinJob = getTxt.Substring(mytxjIndex + cmqxj.Length, nextIndex - mytxjIndex - cmqxj.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (PnianxinJob.Trim() == "" && mqyx > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > mqyx && fi.Index < nextIndex)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if ((nextIndex - mqyx - cmqxz.Length) < getTxt.Length)
                    {
                        PnianxinJob = getTxt.Substring(mqyx + cmqxz.Length, nextIndex - mqyx - cmqxz.Length).Replace("：", "").Replace(":", "");
                        if (PnianxinJob.Length > 2)
                        {
                            PnianxinJob = PnianxinJob.Substring(0, 2);
                        }
                    }
                }
                // The collected values are copied into the instance fields here. tempDate is not
                // changed after its declaration, so PnamePYDM receives the empty string. The
                // mobile number is cut to 19 characters when over 20 and has each ' doubled.
                PbizhongJob = bizhongjob;
                Pemail = email;
                Phomephone51job = homePhone;
                Pworkphone51job = workPhone;
                if (moblie.Length > 20)
                {
                    moblie = moblie.Substring(0, 19);
                }
                Pphone51job = moblie.Replace("'", "''");
                PnianxianJob = workYear;
                PhukouAdd = hukouAdd;
                PnamePYDM = tempDate;
                Pxueli = xueli;
                PjobXingzhi = jingli;
                // The desired location is cut to 99 characters when over 100. If it is blank,
                // "期望地区：" is read up to the next label. Desired pay over 20 characters keeps 19,
                // and the marital status goes to PA0105.
                if (qiwangWorkAddress.Length > 100)
                {
                    qiwangWorkAddress = qiwangWorkAddress.Substring(0, 99);
                }
                PqiwangWorkAddress = qiwangWorkAddress;
                if (PqiwangWorkAddress.Trim() == "" && qwdqIndex > 0)
                {
                    int nextIndex = 1000000;
                    string nextValuea = "";
                    foreach (FlagItem fi in indexArr)
                    {
                        if (fi.Index > qwdqIndex && fi.Index < nextIndex)
                        {
                            nextIndex = fi.Index;
                            nextValuea = fi.Value;
                        }
                    }
                    if ((nextIndex - qwdqIndex - cqwdq.Length) < getTxt.Length)
                    {
                        PqiwangWorkAddress = getTxt.Substring(qwdqIndex + cqwdq.Length, nextIndex - qwdqIndex - cqwdq.Length).Replace("：", "").Replace(":", "");
                    }
                }
                PqiwangWorkJob = wantedJob;
                PqiwangZhineng = qwzn;
                if (qiwangXZ.Length > 20)
                {
                    qiwangXZ = qiwangXZ.Substring(0, 19);
                }
                PqiwangGZ = qiwangXZ;
                PA0105 = hyzk;

                // For fromFlag 4, the first "工作经历" followed by an optional colon, a four-digit
                // year and up to 30 date characters (digits, ".", "/", "-", "至", "今") gives the
                // work period. The text before the first "-" becomes WorkBegin1 and the rest
                // WorkEnd1, replacing the earlier values. If there is no "-" after position 0,
                // they are left unchanged.
                if (fromFlag == 4)
                {
                    regex = new Regex(@"工作经历[：]{0,1}[0-9]{4}[\.0-9\/\-至今]{2,30}");
                    mch = regex.Match(getTxt);
                    gc = mch.Groups;
                    string workDate = gc[0].Value;
                    if (workDate.Trim() != "")
                    {
                        workDate = workDate.Replace("工作经历", "").Replace("：", "");
                        int splitIndex = workDate.IndexOf("-");
                        if (splitIndex > 0)
                        {
                            WorkBegin1 = workDate.Substring(0, splitIndex);
                            WorkEnd1 = workDate.Substring(splitIndex + 1, workDate.Length - splitIndex - 1);
                        }
                    }
                    else
                    {
                        // Without a year right after the heading the range may start with a
                        // month, as in "工作经历08/2003-09/2005".
                        regex = new Regex(@"工作经历[：]{0,1}[\.0-9\/\-至今]{2,30}");
                        mch = regex.Match(getTxt);
                        gc = mch.Groups;
                        workDate = gc[0].Value;
                        if (workDate.Trim() != "")
                        {
                            workDate = workDate.Replace("工作经历", "").Replace("：", "");
                            int splitIndex = workDate.IndexOf("-");
                            if (splitIndex > 0)
                            {
                                WorkBegin1 = workDate.Substring(0, splitIndex);
                                WorkEnd1 = workDate.Substring(splitIndex + 1, workDate.Length - splitIndex - 1);
                            }
                        }
                    }
                }
                else if (fromFlag == 2)
                {
                    // For fromFlag 2, the dates follow "工作经验" and run up to a full-width colon,
                    // with begin and end separated by "--". The text before "--" becomes
                    // WorkBegin1 and the text after it becomes WorkEnd1.
                    int workExpIndex = 0;
                    int projectExpIndex = 0;
                    int eduExpIndex = 0;
                    regex = new Regex(@"工作经验[0-9\/\-至今]{2,30}：");
                    mch = regex.Match(getTxt);
                    gc = mch.Groups;
                    // A failed Match reports Index 0, so the three positions are 0 when their
                    // patterns are absent, and the > 0 tests treat that as not found. jyjl is then
                    // set to the text from the "工作经验" heading up to the "项目经验" heading if that
                    // comes later, else up to the "教育经历" heading if that does.
                    workExpIndex = gc[0].Index;
                    string workDate = gc[0].Value;
                    if (workDate.Trim() != "")
                    {
                        workDate = workDate.Replace("工作经验", "");
                        int splitIndex = workDate.IndexOf("--");
                        if (splitIndex > 0)
                        {
                            WorkBegin1 = workDate.Substring(0, splitIndex);
                            WorkEnd1 = workDate.Substring(splitIndex + 2, workDate.Length - splitIndex - 2);
                        }
                    }
                    regex = new Regex(@"项目经验[0-9\/\-至今]{2,30}：");
                    mch = regex.Match(getTxt);
                    gc = mch.Groups;
                    projectExpIndex = gc[0].Index;
                    regex = new Regex(@"教育经历[0-9\/]{5}");
                    mch = regex.Match(getTxt);
                    gc = mch.Groups;
                    eduExpIndex = gc[0].Index;
                    if (workExpIndex > 0)
                    {
                        jyjl = "";
                        if (projectExpIndex > workExpIndex)
                        {
                            jyjl = getTxt.Substring(workExpIndex, projectExpIndex - workExpIndex);
                        }
                        else if (eduExpIndex > workExpIndex)
                        {
                            jyjl = getTxt.Substring(workExpIndex, eduExpIndex - workExpIndex);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception anywhere in the parse makes the result false. The exception itself
                // is neither logged nor rethrown.
                return false;
            }
            // true only means the parse reached the end; any individual field may still be empty.
            return true;
        }
    }
}
