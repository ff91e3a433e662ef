/*
 * Reads one résumé given as plain text and pulls out personal, contact, education and work fields.
 * It then looks for an existing ZPResumeInfo record of the same candidate and, when none exists,
 * inserts a new row and fills related tables. Many single-value fields are read the same way: each
 * label's position in the text is stored as a FlagItem in flagList, and a value is the text from
 * the end of its label to the nearest later label in that list, with colons removed. Where labels
 * are missing, cascades of regular expressions and GetBaseInfo helpers supply names, birth dates,
 * phones and titles, and a loop cuts the work-history section into segments that each start with a
 * period, to recover companies. After the insert, further UPDATE statements and a second analyser,
 * FlagFoxmailResumeAnanly, overwrite several inserted columns and add work, education and backup
 * rows keyed by the new ID, so the last statement to write a column decides its value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using LsDataAccess;

namespace PribeTor
{
    public partial class Flag20ResumeAnanlyBuildHR
    {
        /// <summary>
        /// Returns true in two cases: a row was inserted, or a matching record already exists. In
        /// the second case SameResume is set and SameResumeID holds that record's ID, so callers
        /// must check SameResume to tell the cases apart. Returns false when the insert yields no
        /// ID or when an exception reaches one of the outer handlers. getTxt is the résumé text.
        /// getUser is stored as CreUser. getSubject is stored as subject and is also used to
        /// confirm name guesses. getDate becomes RDate. strSource is passed on only to the second
        /// analyser.
        /// </summary>
        public Boolean Flag20Info(string getTxt, string getUser, string getSubject, string getDate, string strSource)
        {
            // An exception that no inner handler catches ends the method with false. This covers
            // failures in the label searches, the name and birthday slicing, the phone helpers and
            // the duplicate lookup, since none of those steps has its own handler.
            try
            {
                // pb supplies GetMatchIndex, which locates labels and regular-expression patterns
                // in the text (the code treats a negative result as not found). It also supplies
                // the field helpers used below, such as getEmail, getXueLiWgx2, GetNianXin,
                // GetA0112, GetF2, GetF4 and GetBeginWorkYear.
                GetBaseInfo pb = new GetBaseInfo();
                ClearHtml Ch = new ClearHtml();

                // Both strings are assembled as comma-separated, single-quoted SQL literals. Their
                // order must match the column list in rSQL exactly, because the INSERT maps values
                // to columns by position.
                string baseValues, allValues;
                baseValues = "";
                allValues = "";

                // Section headings (basic info, self-appraisal, projects, education, certificates,
                // languages, IT skills, training). Most are searched only after the insert, where
                // they are added to flagList as extra end markers for the work-experience slice.
                string strInfo = "基本信息";
                string strAppraise = "自我评价";
                string strProject = "项目经验";
                string strEdu = "教育经历";
                string strCert = "证书";
                string strLangu = "语言能力";
                string strIt = "IT技能";
                string strTrainning = "培训经历";

                int strA = pb.GetMatchIndex(strInfo, getTxt);
                if (strA < 0)
                {
                    strA = pb.GetMatchIndex("个人信息", getTxt);
                }

                // Receives the work-history section cut from getTxt. The segment loop then
                // consumes it from the front, one period-led segment per pass.
                string getJobTxt = "";

                // Each entry pairs a label's position in getTxt with the label text. A value is
                // bounded by the smallest entry position greater than its own label's position. An
                // entry for a missing label has a negative position, so it is never greater than a
                // start position and never ends a slice. Duplicate labels are harmless because
                // only the nearest position matters.
                List<FlagItem> flagList = new List<FlagItem>();
                // Label strings for single-value fields. Each one found is added to flagList
                // below, so the labels also act as end markers for one another's values.
                String phName = "姓名";
                String sex = "性别";
                string address = "居住地";
                String workYear = "工作年限";
                String hukou = "户口";
                String currentSalary = "目前年薪";
                String appr_addr = "地址";
                String appr_PoCode = "邮编";
                String appr_Mvphone = "家庭电话";
                String appr_Phone = "移动电话";
                String appr_Page = "个人主页";
                String appr_Hpage = "公司电话";
                String appr_Cpage = "传呼机";
                String idType = "证件类型";
                String idNumber = "证件号";
                String school = "毕业学校";
                String education = "学历";
                String linkTel = "联系电话";
                String phAge = "年龄";
                String jobType = "工作类型";
                String eduLevel = "教育程度";
                String wish_jobName = "期望职位";
                String wish_jobSalary = "期望薪资";
                String wish_jobAddr = "期望工作地点";
                String wish_jobBiz = "期望行业";
                String biz = "职业专长";
                String email = "电子邮箱";

                // Further labels, including several section headings and alternative spellings of
                // birth-date and e-mail labels; these also become end markers in flagList.
                string keyword = "电话";
                string qzyx = "求职意向";
                string dhsxysj = "到岗所需时间";
                string csrq = "出生日期";
                string phAddr = "现住址";
                string zhuanye = "专业";
                string birthday = "出生年月";
                string birthday2 = "出身年月";
                string gongzuonianxian = "工作经验";
                string xueliJZY = "学历以及专业";
                string emailkeyword1 = "E-mail";

                string yuanji = "原籍";
                string zhengzhimanyua = "政治面貌";
                string minzu = "民族";
                string biye = "毕业院校";
                string zwpj = "自我评价";
                string jybj = "教育背景";
                string jyjl = "教育经历";
                string xmjl = "项目经验";
                string yynl = "语言能力";
                string xzzd = "现居住地";
                string sj = "手机";
                string kwEmail = "Email";
                string IT_JN = "IT技能";
                string kwEmail1 = "电子邮件";
                string zcjn = "特长技能";

                string jg = "籍贯";
                string wshy = "希望行业";
                string mbdd = "目标地点";
                string qwgz = "期望工资";
                string zwmb = "目标职能";
                string qwxj = "期望薪金";
                string yyjj = "英语水平";
                string jljj = "技术特长";
                string gzjl = "工作经历";

                string gj = "国籍";
                string hkszd = "户口所在地";
                string hyzk = "婚姻状况";
                string jypx = "教育培训";
                string hf = "婚否";
                string shenggao = "身高";
                string hj = "户籍";
                string wpzw = "希望职能";
                string LLFS = "联系方式";
                string szdq = "所在地区";
                string jkzk = "健康状况";
                // Labels that end in a full-width colon match only where that colon follows
                // directly, so they are narrower than the bare labels above.
                string keyword1 = "生日：";
                string keywordName1 = "公司：";
                string keywordName2 = "职位：";
                string keyword2 = "学校：";
                string keyword3 = "学校行业：";
                string wsqyxz = "期望月薪：";
                string xzzdxc = "期望薪水";
                string keyword55 = "]公司：";
                string keyword5 = "目前薪资";
                string keyword6 = "职务：";
                string keyword7 = "职称：";
                string keyword8 = "身份证";
                string keyword9 = "汇报对象：";
                string keyword10 = "行业：";
                string keyword11 = "岗位名称";
                string keyword12 = "公司名称：";
                string keyword13 = "所任职位：";
                string keyword14 = "目前年薪：";
                string keyword15 = "目前所在地";
                string keyword16 = "证明人职务";
                string keyword17 = "现工作单位：";
                string keyword18 = "现任职务：";
                // ASCII labels for bilingual layouts; one ends in an ASCII colon and the other in
                // a full-width colon, so each matches only that exact form.
                string keyword19 = "CurrentWorkingPlace:";
                string keyword20 = "DateofBirth：";
                int IndexWorkingDate;
                // Position of the first period range: a year starting with 1 or 2, an optional
                // separator and month, one to three dash-like separators (-, ～, 至, —, ~, －), then
                // a second year and month. When this is positive, the work-history heading is
                // looked for only before this point.
                IndexWorkingDate = pb.GetMatchIndex("[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}", getTxt);
                // Each label's position is stored in a local variable for later use as a slice
                // start, and is also added to flagList so it can end other labels' slices.
                int Name = pb.GetMatchIndex(phName, getTxt);
                flagList.Add(new FlagItem(Name, phName));
                int Gender = pb.GetMatchIndex(sex, getTxt);
                flagList.Add(new FlagItem(Gender, sex));
                int Knowhow = pb.GetMatchIndex(address, getTxt);
                flagList.Add(new FlagItem(Knowhow, address));
                int wYear = pb.GetMatchIndex(workYear, getTxt);
                flagList.Add(new FlagItem(wYear, workYear));
                int hKou = pb.GetMatchIndex(hukou, getTxt);
                flagList.Add(new FlagItem(hKou, hukou));
                int cSalary = pb.GetMatchIndex(currentSalary, getTxt);
                flagList.Add(new FlagItem(cSalary, currentSalary));
                int approve = pb.GetMatchIndex(appr_addr, getTxt);
                flagList.Add(new FlagItem(approve, appr_addr));
                int PoCode = pb.GetMatchIndex(appr_PoCode, getTxt);
                flagList.Add(new FlagItem(PoCode, appr_PoCode));
                int Phone = pb.GetMatchIndex(appr_Phone, getTxt);
                flagList.Add(new FlagItem(Phone, appr_Phone));
                int Mvphone = pb.GetMatchIndex(appr_Mvphone, getTxt);
                flagList.Add(new FlagItem(Mvphone, appr_Mvphone));
                int Page = pb.GetMatchIndex(appr_Page, getTxt);
                flagList.Add(new FlagItem(Page, appr_Page));
                int Hpage = pb.GetMatchIndex(appr_Hpage, getTxt);
                flagList.Add(new FlagItem(Hpage, appr_Hpage));
                int Cpage = pb.GetMatchIndex(appr_Cpage, getTxt);
                flagList.Add(new FlagItem(Cpage, appr_Cpage));
                int IDType = pb.GetMatchIndex(idType, getTxt);
                flagList.Add(new FlagItem(IDType, idType));
                int IDNum = pb.GetMatchIndex(idNumber, getTxt);
                flagList.Add(new FlagItem(IDNum, idNumber));
                int bYxz = pb.GetMatchIndex(school, getTxt);
                flagList.Add(new FlagItem(bYxz, school));
                int xLi = pb.GetMatchIndex(education, getTxt); ;
                flagList.Add(new FlagItem(xLi, education));
                int phone = pb.GetMatchIndex(linkTel, getTxt);
                flagList.Add(new FlagItem(phone, linkTel));
                int sAge = pb.GetMatchIndex(phAge, getTxt);
                flagList.Add(new FlagItem(sAge, phAge));
                int Jtype = pb.GetMatchIndex(jobType, getTxt);
                flagList.Add(new FlagItem(Jtype, jobType));
                int eLevel = pb.GetMatchIndex(eduLevel, getTxt);
                flagList.Add(new FlagItem(eLevel, eduLevel));
                int wish = pb.GetMatchIndex(wish_jobName, getTxt);
                flagList.Add(new FlagItem(wish, wish_jobName));
                int jSalary = pb.GetMatchIndex(wish_jobSalary, getTxt);
                flagList.Add(new FlagItem(jSalary, wish_jobSalary));
                int jAddr = pb.GetMatchIndex(wish_jobAddr, getTxt);
                flagList.Add(new FlagItem(jAddr, wish_jobAddr));
                int jBiz = pb.GetMatchIndex(wish_jobBiz, getTxt);
                flagList.Add(new FlagItem(jBiz, wish_jobBiz));
                int Bye = pb.GetMatchIndex(biz, getTxt);
                flagList.Add(new FlagItem(Bye, biz));
                int Bemail = pb.GetMatchIndex(email, getTxt);
                flagList.Add(new FlagItem(Bemail, email));
                int zwdh = pb.GetMatchIndex(keyword, getTxt);
                flagList.Add(new FlagItem(zwdh, keyword));
                int knowhow = pb.GetMatchIndex(qzyx, getTxt);
                flagList.Add(new FlagItem(knowhow, qzyx));
                int dgsxsj = pb.GetMatchIndex(dhsxysj, getTxt);
                flagList.Add(new FlagItem(dgsxsj, dhsxysj));
                int borrow = pb.GetMatchIndex(csrq, getTxt);
                flagList.Add(new FlagItem(borrow, csrq));
                int xzdz = pb.GetMatchIndex(phAddr, getTxt);
                flagList.Add(new FlagItem(xzdz, phAddr));
                int major = pb.GetMatchIndex(zhuanye, getTxt);
                flagList.Add(new FlagItem(major, zhuanye));
                int byrq = pb.GetMatchIndex(birthday, getTxt);
                flagList.Add(new FlagItem(byrq, birthday));
                int csny = pb.GetMatchIndex(birthday2, getTxt);
                flagList.Add(new FlagItem(csny, birthday2));
                int nlkn = pb.GetMatchIndex(xueliJZY, getTxt);
                flagList.Add(new FlagItem(nlkn, xueliJZY));
                int chj = pb.GetMatchIndex(emailkeyword1, getTxt);
                flagList.Add(new FlagItem(chj, emailkeyword1));
                int chj1 = pb.GetMatchIndex(yuanji, getTxt);
                flagList.Add(new FlagItem(chj1, yuanji));
                int chj2 = pb.GetMatchIndex(zhengzhimanyua, getTxt);
                flagList.Add(new FlagItem(chj2, zhengzhimanyua));
                int chj3 = pb.GetMatchIndex(minzu, getTxt);
                flagList.Add(new FlagItem(chj3, minzu));
                int chj4 = pb.GetMatchIndex(biye, getTxt);
                flagList.Add(new FlagItem(chj4, biye));
                int zwpj_chj6 = pb.GetMatchIndex(zwpj, getTxt);
                flagList.Add(new FlagItem(zwpj_chj6, zwpj));
                int jybj_chj7 = pb.GetMatchIndex(jybj, getTxt);
                flagList.Add(new FlagItem(jybj_chj7, jybj));
                int jyjl_chj8 = pb.GetMatchIndex(jyjl, getTxt);
                flagList.Add(new FlagItem(jyjl_chj8, jyjl));
                int xmjl_chj9 = pb.GetMatchIndex(xmjl, getTxt);
                flagList.Add(new FlagItem(xmjl_chj9, xmjl));
                int yynl_chj10 = pb.GetMatchIndex(yynl, getTxt);
                flagList.Add(new FlagItem(yynl_chj10, yynl));
                int xzzd_chj11 = pb.GetMatchIndex(xzzd, getTxt);
                flagList.Add(new FlagItem(xzzd_chj11, xzzd));
                int sj_chj12 = pb.GetMatchIndex(sj, getTxt);
                flagList.Add(new FlagItem(sj_chj12, sj));
                // The e-mail and IT-skills labels are located in a lower-cased copy so that any
                // capitalisation matches. ToLower maps character by character, so the index also
                // applies to getTxt.
                int kwEmail_chj13 = getTxt.ToLower().IndexOf("email");
                flagList.Add(new FlagItem(kwEmail_chj13, kwEmail));
                int IT_JN_chj16 = getTxt.ToLower().IndexOf("it技能");
                flagList.Add(new FlagItem(IT_JN_chj16, IT_JN));
                int kwEmail1_chj17 = pb.GetMatchIndex(kwEmail1, getTxt);
                flagList.Add(new FlagItem(kwEmail1_chj17, kwEmail1));
                int zcjn_chj18 = pb.GetMatchIndex(zcjn, getTxt);
                flagList.Add(new FlagItem(zcjn_chj18, zcjn));
                int jg_chj19 = pb.GetMatchIndex(jg, getTxt);
                flagList.Add(new FlagItem(jg_chj19, jg));
                int ywdd_chj20 = pb.GetMatchIndex(wshy, getTxt);
                flagList.Add(new FlagItem(ywdd_chj20, wshy));
                int pkjh = pb.GetMatchIndex(mbdd, getTxt);
                flagList.Add(new FlagItem(pkjh, mbdd));
                int fkcl = pb.GetMatchIndex(qwgz, getTxt);
                flagList.Add(new FlagItem(fkcl, qwgz));
                int mbzn = pb.GetMatchIndex(zwmb, getTxt);
                flagList.Add(new FlagItem(mbzn, zwmb));
                int qwxj_chj = pb.GetMatchIndex(qwxj, getTxt);
                flagList.Add(new FlagItem(qwxj_chj, qwxj));
                int yyjj_chj = pb.GetMatchIndex(yyjj, getTxt);
                flagList.Add(new FlagItem(yyjj_chj, yyjj));
                int jljj_chj = pb.GetMatchIndex(jljj, getTxt);
                flagList.Add(new FlagItem(jljj_chj, jljj));

                //工作经历所在位置：优先取第一段工作时间之前的标题
                int gzjl_chj = -1;
                int gzjy_chj = -1;
                // When a period range was found, the heading is the last 工作经历 before it, then the
                // last 工作经验 before it, then the first alternative heading in the array that occurs
                // before it. For example, with a heading at 100 and the period at 108, LastIndexOf
                // on the first 108 characters returns 100. gzjy_chj copies the result so the
                // separate search for 工作经验 below is skipped.
                if (IndexWorkingDate > 0)
                {
                    gzjl_chj = getTxt.Substring(0, IndexWorkingDate).LastIndexOf(gzjl);
                    if (gzjl_chj == -1)
                    {
                        gzjl_chj = getTxt.Substring(0, IndexWorkingDate).LastIndexOf("工作经验");
                        if (gzjl_chj == -1)
                        {
                            // Alternative headings are tried in array order; the first one present
                            // before the period wins even if a later entry sits closer to it. A
                            // heading at position 0 is not accepted, because the test is > 0.
                            string[] workTitles = new string[] { "工作背景", "工作履历", "工作情况", "工作简介", "主要经历", "工作简历" };
                            for (int iTitle = 0; iTitle < workTitles.Length; iTitle++)
                            {
                                int iTitleIndex = getTxt.Substring(0, IndexWorkingDate).LastIndexOf(workTitles[iTitle]);
                                if (iTitleIndex > 0)
                                {
                                    gzjl_chj = iTitleIndex;
                                    break;
                                }
                            }
                        }
                    }
                    gzjy_chj = gzjl_chj;
                }
                // With no period range, or with no heading before it, the last 工作经历 anywhere in
                // the text is used; -1 remains when there is none.
                if (gzjl_chj == -1)
                {
                    gzjl_chj = getTxt.LastIndexOf(gzjl);
                }
                flagList.Add(new FlagItem(gzjl_chj, gzjl));
                // 工作经验 is located on its own only when the heading search above did not run or
                // found nothing. When the job-objective label 求职意向 exists, the search starts from
                // it, so an earlier 工作经验 is ignored. Otherwise the last occurrence is taken.
                if (gzjy_chj == -1)
                {
                    if (knowhow > 0)
                    {
                        gzjy_chj = getTxt.IndexOf(gongzuonianxian, knowhow);
                        flagList.Add(new FlagItem(gzjy_chj, gongzuonianxian));
                    }
                    else
                    {
                        gzjy_chj = getTxt.LastIndexOf(gongzuonianxian);
                        flagList.Add(new FlagItem(gzjy_chj, gongzuonianxian));
                    }
                }

                int gj_chj21 = pb.GetMatchIndex(gj, getTxt);
                flagList.Add(new FlagItem(gj_chj21, gj));
                int hkszd_chj22 = pb.GetMatchIndex(hkszd, getTxt);
                flagList.Add(new FlagItem(hkszd_chj22, hkszd));
                int hyzk_chj23 = pb.GetMatchIndex(hyzk, getTxt);
                flagList.Add(new FlagItem(hyzk_chj23, hyzk));
                int jypx_chj24 = pb.GetMatchIndex(jypx, getTxt);
                flagList.Add(new FlagItem(jypx_chj24, jypx));
                int hf_chj25 = pb.GetMatchIndex(hf, getTxt);
                flagList.Add(new FlagItem(hf_chj25, hf));
                int shenggao_chj26 = pb.GetMatchIndex(shenggao, getTxt);
                flagList.Add(new FlagItem(shenggao_chj26, shenggao));
                int hj_chj27 = pb.GetMatchIndex(hj, getTxt);
                flagList.Add(new FlagItem(hj_chj27, hj));
                int wpzw_chj28 = pb.GetMatchIndex(wpzw, getTxt);
                flagList.Add(new FlagItem(wpzw_chj28, wpzw));
                int LLFS_chj29 = pb.GetMatchIndex(LLFS, getTxt);
                flagList.Add(new FlagItem(LLFS_chj29, LLFS));
                int szdq_chj30 = pb.GetMatchIndex(szdq, getTxt);
                flagList.Add(new FlagItem(szdq_chj30, szdq));
                int jkzk_chj32 = pb.GetMatchIndex(jkzk, getTxt);
                flagList.Add(new FlagItem(jkzk_chj32, jkzk));
                int keyword1_chj33 = pb.GetMatchIndex(keyword1, getTxt);
                flagList.Add(new FlagItem(keyword1_chj33, keyword1));
                int gs_chj = pb.GetMatchIndex(keywordName1, getTxt);
                flagList.Add(new FlagItem(gs_chj, keywordName1));
                // zw_chj starts at 0. So when 公司： is absent, no 职位： flag is added, and the later
                // position branch that requires zw_chj > 0 stays off.
                int zw_chj = 0;
                if (gs_chj > 0 && gs_chj < getTxt.Length)
                {
                    // 职位： is first searched only in the text after 公司：, and a hit is shifted back
                    // to a getTxt position. Example: 公司： at 200 and 职位： at 15 within that tail
                    // gives 215.
                    zw_chj = pb.GetMatchIndex(keywordName2, getTxt.Substring(gs_chj, getTxt.Length - gs_chj));
                    if (zw_chj > 0)
                    {
                        zw_chj += gs_chj;
                    }
                    flagList.Add(new FlagItem(zw_chj, keywordName2));
                }
                // A negative tail result means 职位： does not follow 公司：. The whole text is then
                // searched and a second 职位： flag is added; the earlier -1 entry never acts as a
                // bound.
                if (zw_chj < 0)
                {
                    zw_chj = pb.GetMatchIndex(keywordName2, getTxt);
                    flagList.Add(new FlagItem(zw_chj, keywordName2));
                }
                int keyword2_chj = pb.GetMatchIndex(keyword2, getTxt);
                flagList.Add(new FlagItem(keyword2_chj, keyword2));
                int keyword3_chj = pb.GetMatchIndex(keyword3, getTxt);
                flagList.Add(new FlagItem(keyword3_chj, keyword3));
                int wsqyxz_chj34 = pb.GetMatchIndex(wsqyxz, getTxt);
                flagList.Add(new FlagItem(wsqyxz_chj34, wsqyxz));
                int xzzdxc_chj35 = pb.GetMatchIndex(xzzdxc, getTxt);
                flagList.Add(new FlagItem(xzzdxc_chj35, xzzdxc));
                int keyword55_chj55 = pb.GetMatchIndex(keyword55, getTxt);
                flagList.Add(new FlagItem(keyword55_chj55, keyword55));
                int keyword5_chj38 = pb.GetMatchIndex(keyword5, getTxt);
                flagList.Add(new FlagItem(keyword5_chj38, keyword5));
                int keyword6_chj39 = pb.GetMatchIndex(keyword6, getTxt);
                flagList.Add(new FlagItem(keyword6_chj39, keyword6));
                int keyword7_chj40 = pb.GetMatchIndex(keyword7, getTxt);
                flagList.Add(new FlagItem(keyword7_chj40, keyword7));
                int keyword8_chj41 = pb.GetMatchIndex(keyword8, getTxt);
                flagList.Add(new FlagItem(keyword8_chj41, keyword8));
                int keyword9_chj42 = pb.GetMatchIndex(keyword9, getTxt);
                flagList.Add(new FlagItem(keyword9_chj42, keyword9));
                int keyword10_chj43 = pb.GetMatchIndex(keyword10, getTxt);
                flagList.Add(new FlagItem(keyword10_chj43, keyword10));
                int keyword11_chj44 = pb.GetMatchIndex(keyword11, getTxt);
                flagList.Add(new FlagItem(keyword11_chj44, keyword11));
                int keyword12_chj45 = pb.GetMatchIndex(keyword12, getTxt);
                flagList.Add(new FlagItem(keyword12_chj45, keyword12));
                int keyword13_chj47 = pb.GetMatchIndex(keyword13, getTxt);
                flagList.Add(new FlagItem(keyword13_chj47, keyword13));

                int keyword14_chj48 = pb.GetMatchIndex(keyword14, getTxt);
                flagList.Add(new FlagItem(keyword14_chj48, keyword14));
                int keyword15_chj50 = pb.GetMatchIndex(keyword15, getTxt);
                flagList.Add(new FlagItem(keyword15_chj50, keyword15));
                int keyword16_chj51 = pb.GetMatchIndex(keyword16, getTxt);
                flagList.Add(new FlagItem(keyword16_chj51, keyword16));
                int keyword17_chj52 = pb.GetMatchIndex(keyword17, getTxt);
                flagList.Add(new FlagItem(keyword17_chj52, keyword17));
                int keyword18_chj53 = pb.GetMatchIndex(keyword18, getTxt);
                flagList.Add(new FlagItem(keyword18_chj53, keyword18));
                int keyword19_chj54 = pb.GetMatchIndex(keyword19, getTxt);
                flagList.Add(new FlagItem(keyword19_chj54, keyword19));

                int keyword20_chj55 = pb.GetMatchIndex(keyword20, getTxt);
                flagList.Add(new FlagItem(keyword20_chj55, keyword20));

                // Positions of the single characters for male and female; the Sex decision below
                // compares them.
                int nan_chj14 = pb.GetMatchIndex("男", getTxt);
                int nv_chj15 = pb.GetMatchIndex("女", getTxt);

                // Shared regex, match and group variables reused by every pattern test in the
                // method. grtGZSJ[0].Value is the whole match, and it is an empty string when the
                // pattern does not match, which is what each test checks.
                Regex reGZSJ = null;
                Match maGZSJ = null;
                GroupCollection grtGZSJ = null;

                // rExper keeps the whole work section for a later company fallback.
                // grResumeCompany keeps the first company name the segment loop produces.
                string rExper = "";
                string grResumeCompany = "";

                // TWork records built from the work section; within the loop they are used to
                // merge segments that have identical begin and end periods.
                ArrayList alWork = new ArrayList();
                // Failures anywhere in the work-section parsing are swallowed here. rExper,
                // grResumeCompany and alWork keep whatever was set before the failure, and
                // processing continues with the other fields.
                try
                {
                    // The work heading must be followed directly by a four-digit year. The
                    // fallbacks try 工作经历 with a year, a bilingual heading, then 工作经历 with any text
                    // before a year. The inner checks use < 1, so a match at position 0 also moves
                    // on to the next pattern.
                    int IndexGRR_gzjl = pb.GetMatchIndex("工作经验[0-9]{4}", getTxt);
                    if (IndexGRR_gzjl < 0)
                    {
                        IndexGRR_gzjl = pb.GetMatchIndex("工作经历[0-9]{4}", getTxt);
                        if (IndexGRR_gzjl < 1)
                        {
                            IndexGRR_gzjl = pb.GetMatchIndex("工作经验WorkingExperience", getTxt);
                        }
                        if (IndexGRR_gzjl < 1)
                        {
                            IndexGRR_gzjl = pb.GetMatchIndex("工作经历.+[0-9]{4}", getTxt);
                        }
                    }

                    // The end of the work section is the project heading followed by a year, by
                    // the bilingual heading, or by 时间： and a year.
                    int IndexGRR_xmjl = pb.GetMatchIndex("项目经验[0-9]{4}", getTxt);
                    if (IndexGRR_xmjl < 0)
                    {
                        IndexGRR_xmjl = pb.GetMatchIndex("项目经验ProjectExperience", getTxt);
                        if (IndexGRR_xmjl < 0)
                        {
                            IndexGRR_xmjl = pb.GetMatchIndex("项目经验时间：[0-9]{4}", getTxt);
                        }
                    }

                    // Alternative end marker: the education heading, tried with a year, bare, or
                    // as 教育及培训 with a year.
                    int IndexGRR_jyjl = pb.GetMatchIndex("教育背景[0-9]{4}", getTxt);
                    if (IndexGRR_jyjl < 0)
                    {
                        IndexGRR_jyjl = pb.GetMatchIndex("教育经历[0-9]{4}", getTxt);
                        if (IndexGRR_jyjl < 0)
                        {
                            IndexGRR_jyjl = pb.GetMatchIndex("教育经历", getTxt);
                        }
                        if (IndexGRR_jyjl < 0)
                        {
                            IndexGRR_jyjl = pb.GetMatchIndex("教育及培训[0-9]{4}", getTxt);
                        }
                    }

                    int IndexGRR_yynl = pb.GetMatchIndex("语言能力", getTxt);

                    // The work text starts four characters after the heading, since 工作经验 and 工作经历
                    // are both four characters. It ends at the project heading, or at the
                    // education heading when no project heading was found. Example: heading at 120
                    // and project heading at 900 gives Substring(124, 776). If the end heading
                    // comes before the work heading, the negative length makes Substring throw and
                    // the enclosing handler leaves getJobTxt empty.
                    if (IndexGRR_gzjl > 0 && IndexGRR_xmjl > 0)
                    {
                        getJobTxt = getTxt.Substring(IndexGRR_gzjl + 4, IndexGRR_xmjl - IndexGRR_gzjl - 4);
                    }
                    else if (IndexGRR_gzjl > 0 && IndexGRR_jyjl > 0)
                    {
                        getJobTxt = getTxt.Substring(IndexGRR_gzjl + 4, IndexGRR_jyjl - IndexGRR_gzjl - 4);
                    }
                    // rExper is taken before the loop, because the loop shortens getJobTxt on
                    // every pass.
                    rExper = getJobTxt;
                    // Each pass cuts one segment off the front of getJobTxt, from its start up to
                    // the next period, and parses company, title, city and detail from it. The
                    // loop stops when getJobTxt becomes empty, or when a pass throws.
                    while (IndexGRR_gzjl > 0 && (IndexGRR_jyjl > 0 || IndexGRR_xmjl > 0) && getJobTxt.Length > 0)
                    {
                        try
                        {
                            string grSalary = "";
                            // alGR holds positions of the period and of field labels within the
                            // current segment; these positions end the company, city and title
                            // slices of grWork.
                            ArrayList alGR = new ArrayList();
                            TWork rWork = new TWork();

                            // The search starts at index 1, so the period that opens the segment
                            // is not found again; the result is relative to that shifted string,
                            // hence the +1 below. Four period-start formats are tried in order:
                            // 年/月 with '--', dotted with '-', slashed with '--', slashed with '-'.
                            int iIndexWork = pb.GetMatchIndex("[0-9]{4}年[0-9]{1,2}月\\-\\-", getJobTxt.Substring(1, getJobTxt.Length - 1));
                            if (iIndexWork < 0)
                            {
                                iIndexWork = pb.GetMatchIndex("[0-9]{4}\\.[0-9]{1,2}\\-", getJobTxt.Substring(1, getJobTxt.Length - 1));
                            }
                            if (iIndexWork < 0)
                            {
                                iIndexWork = pb.GetMatchIndex("[0-9]{4}\\/[0-9]{1,2}\\-\\-", getJobTxt.Substring(1, getJobTxt.Length - 1));
                            }
                            if (iIndexWork < 0)
                            {
                                iIndexWork = pb.GetMatchIndex("[0-9]{4}\\/[0-9]{1,2}\\-", getJobTxt.Substring(1, getJobTxt.Length - 1));
                            }
                            string grWork = "";
                            // Example: a second period at position 40 of getJobTxt is found at 39,
                            // so grWork takes characters 0 to 39 and getJobTxt keeps position 40
                            // onward. With no further period, or a hit at shifted index 0, the
                            // whole remainder becomes the final segment.
                            if (iIndexWork > 0)
                            {
                                grWork = getJobTxt.Substring(0, iIndexWork + 1);
                                getJobTxt = getJobTxt.Substring(iIndexWork + 1, getJobTxt.Length - iIndexWork - 1);
                            }
                            else
                            {
                                grWork = getJobTxt;
                                getJobTxt = "";
                            }
                            // Open-ended periods ending in 至今 are tried first, in the same four
                            // formats, so a current job takes the branch that sets strEnd to 至今.
                            reGZSJ = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-至今");
                            maGZSJ = reGZSJ.Match(grWork);
                            grtGZSJ = maGZSJ.Groups;
                            if (grtGZSJ[0].Value == "")
                            {
                                reGZSJ = new Regex("[0-9]{4}\\.[0-9]{1,2}\\-至今");
                                maGZSJ = reGZSJ.Match(grWork);
                                grtGZSJ = maGZSJ.Groups;
                                if (grtGZSJ[0].Value == "")
                                {
                                    reGZSJ = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-\\-至今");
                                    maGZSJ = reGZSJ.Match(grWork);
                                    grtGZSJ = maGZSJ.Groups;
                                    if (grtGZSJ[0].Value == "")
                                    {
                                        reGZSJ = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-至今");
                                        maGZSJ = reGZSJ.Match(grWork);
                                        grtGZSJ = maGZSJ.Groups;
                                    }
                                }
                            }

                            // Templates from which inStr is cut to the matched period's length.
                            // inStr.Length therefore equals the match length, and the company
                            // slice can start right after the period. If nothing matches, inStr
                            // stays empty and inStr_index stays 0.
                            string pi_instr1 = "2011年04月--2011年04月----";
                            string pi_instr2 = "2011年04月--至今-----";
                            string inStr = "";
                            int inStr_index = 0;
                            // No open-ended period matched, so closed ranges are tried in the same
                            // four formats.
                            if (grtGZSJ[0].Value == "")
                            {
                                reGZSJ = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-[0-9]{4}年[0-9]{1,2}月");
                                maGZSJ = reGZSJ.Match(grWork);
                                grtGZSJ = maGZSJ.Groups;
                                if (grtGZSJ[0].Value == "")
                                {
                                    reGZSJ = new Regex("[0-9]{4}\\.[0-9]{1,2}\\-[0-9]{4}\\.[0-9]{1,2}");
                                    maGZSJ = reGZSJ.Match(grWork);
                                    grtGZSJ = maGZSJ.Groups;
                                    if (grtGZSJ[0].Value == "")
                                    {
                                        reGZSJ = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-\\-[0-9]{4}\\/[0-9]{1,2}");
                                        maGZSJ = reGZSJ.Match(grWork);
                                        grtGZSJ = maGZSJ.Groups;
                                        if (grtGZSJ[0].Value == "")
                                        {
                                            reGZSJ = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-[0-9]{4}\\/[0-9]{1,2}");
                                            maGZSJ = reGZSJ.Match(grWork);
                                            grtGZSJ = maGZSJ.Groups;
                                        }
                                    }
                                }
                                // The begin part ends at the first '--', or at '-' for single-dash
                                // formats. With '--' the end part has the dashes removed; with a
                                // single '-' the end part keeps that leading dash.
                                if (grtGZSJ[0].Value != "")
                                {
                                    int iIndex1 = grtGZSJ[0].Value.IndexOf("--");
                                    if (iIndex1 < 0)
                                    {
                                        iIndex1 = grtGZSJ[0].Value.IndexOf("-");
                                    }
                                    rWork.strBegin = grtGZSJ[0].Value.Substring(0, iIndex1);
                                    rWork.strEnd = grtGZSJ[0].Value.Substring(iIndex1, grtGZSJ[0].Value.Length - iIndex1).Replace("--", "");
                                    inStr = pi_instr1.Substring(0, grtGZSJ[0].Value.Length);
                                    inStr_index = grtGZSJ[0].Index;
                                    alGR.Add(new FlagItem(inStr_index, inStr));
                                }
                            }
                            else
                            {
                                // Open-ended match: begin is the text before the dash, and the end
                                // is fixed to 至今.
                                int iIndex1 = grtGZSJ[0].Value.IndexOf("--");
                                if (iIndex1 < 0)
                                {
                                    iIndex1 = grtGZSJ[0].Value.IndexOf("-");
                                }
                                rWork.strBegin = grtGZSJ[0].Value.Substring(0, iIndex1);
                                rWork.strEnd = "至今";
                                inStr = pi_instr2.Substring(0, grtGZSJ[0].Value.Length);
                                inStr_index = grtGZSJ[0].Index;
                                alGR.Add(new FlagItem(inStr_index, inStr));
                            }

                            try
                            {
                                // grSalary receives the matched period text, or an empty string
                                // when no period matched; a short company slice has this text
                                // removed further down.
                                if (!Convert.IsDBNull(grtGZSJ[0].Value) && grtGZSJ[0].Value != null)
                                {
                                    grSalary = grtGZSJ[0].Value;
                                }
                            }
                            catch (Exception e)
                            {

                            }

                            try
                            {
                                // When both ends of the period are known and an earlier record has
                                // the same begin and end, that record is taken out of the list,
                                // extended with this segment's text, and re-added at the end. The
                                // scan stops at the first such record.
                                if (rWork.strBegin.Trim() != "" && rWork.strEnd.Trim() != "")
                                {
                                    for (int alW = 0; alW < alWork.Count; alW++)
                                    {
                                        TWork tWork = (TWork)alWork[alW];
                                        if (tWork.strBegin == rWork.strBegin && tWork.strEnd == rWork.strEnd)
                                        {
                                            alWork.RemoveAt(alW);
                                            // The earlier record's detail grows by this segment's
                                            // text. Line breaks are inserted after sentence-ending
                                            // punctuation and semicolons, and before or after the
                                            // field labels listed, so each field starts on its own
                                            // line.
                                            tWork.strDetail = tWork.strDetail + grWork.Replace("。", "。\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司介绍：", "公司介绍：\r\n").Replace("所属行业：", "所属行业：\r\n").Replace("公司性质：", "公司性质：\r\n").Replace("公司规模：", "公司规模：\r\n").Replace("职位类别：", "职位类别：\r\n").Replace("汇报对象：", "汇报对象：\r\n").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "职位月薪（税前）：\r\n").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "职责描述：\r\n").Replace("工作业绩及成果：", "工作业绩及成果：\r\n");
                                            if (tWork.strTitle.Trim() == "" && tWork.strDetail.Trim() != "")
                                            {
                                                // Recovers a missing title from the detail: a run of
                                                // letters or CJK characters followed directly by a
                                                // dotted year and month. The date part and the word
                                                // 未填写 are then removed, so for a detail starting
                                                // '经理' plus a dotted date, the title becomes '经理'.
                                                reGZSJ = new Regex("[a-zA-Z\\u4e00-\\u9fa5]+[0-9]{4}\\.[0-9]{1,2}");
                                                maGZSJ = reGZSJ.Match(tWork.strDetail.Trim());
                                                grtGZSJ = maGZSJ.Groups;
                                                if (grtGZSJ[0].Value != "")
                                                {
                                                    tWork.strTitle = grtGZSJ[0].Value;
                                                    reGZSJ = new Regex("[0-9]{4}\\.[0-9]{1,2}");
                                                    maGZSJ = reGZSJ.Match(tWork.strTitle.Trim());
                                                    grtGZSJ = maGZSJ.Groups;
                                                    if (grtGZSJ[0].Value.Trim() != "")
                                                    {
                                                        tWork.strTitle = tWork.strTitle.Replace(grtGZSJ[0].Value.Trim(), "").Replace("未填写", "");
                                                    }
                                                }
                                            }
                                            alWork.Add(tWork);
                                            break;
                                        }
                                    }
                                }
                            }
                            catch (Exception e)
                            {

                            }

                            // Positions of field labels inside this segment, each added to alGR so
                            // that any of them can end a slice. Labels missing from the segment
                            // get -1 and never act as bounds, because every slice start here is at
                            // least 0.
                            string pi_key1 = "公司介绍：";
                            int index1 = grWork.IndexOf(pi_key1);
                            alGR.Add(new FlagItem(index1, pi_key1));

                            string pi_key2 = "所属行业：";
                            int index2 = grWork.IndexOf(pi_key2);
                            alGR.Add(new FlagItem(index2, pi_key2));

                            string pi_key3 = "公司性质：";
                            int index3 = grWork.IndexOf(pi_key3);
                            alGR.Add(new FlagItem(index3, pi_key3));

                            string pi_key4 = "公司规模：";
                            int index4 = grWork.IndexOf(pi_key4);
                            alGR.Add(new FlagItem(index4, pi_key4));

                            string pi_key5 = "职位类别：";
                            int index5 = grWork.IndexOf(pi_key5);
                            alGR.Add(new FlagItem(index5, pi_key5));

                            string pi_key6 = "汇报对象：";
                            int index6 = grWork.IndexOf(pi_key6);
                            alGR.Add(new FlagItem(index6, pi_key6));

                            string pi_key7 = "下属人数：";
                            int index7 = grWork.IndexOf(pi_key7);
                            alGR.Add(new FlagItem(index7, pi_key7));

                            string pi_key8 = "职位月薪（税前）：";
                            int index8 = grWork.IndexOf(pi_key8);
                            alGR.Add(new FlagItem(index8, pi_key8));

                            string pi_key9 = "工作地点：";
                            int index9 = grWork.IndexOf(pi_key9);
                            alGR.Add(new FlagItem(index9, pi_key9));

                            string pi_key10 = "职责描述：";
                            int index10 = grWork.IndexOf(pi_key10);
                            alGR.Add(new FlagItem(index10, pi_key10));

                            string pi_key11 = "工作业绩及成果：";
                            int index11 = grWork.IndexOf(pi_key11);
                            alGR.Add(new FlagItem(index11, pi_key11));

                            string pi_key12 = "月薪：";
                            int index12 = grWork.IndexOf(pi_key12);
                            alGR.Add(new FlagItem(index12, pi_key12));

                            string pi_key13 = "企业性质：";
                            int index13 = grWork.IndexOf(pi_key13);
                            alGR.Add(new FlagItem(index13, pi_key13));

                            string pi_key14 = "工作描述：";
                            int index14 = grWork.IndexOf(pi_key14);
                            alGR.Add(new FlagItem(index14, pi_key14));

                            string pi_key15 = "公司描述：";
                            int index15 = grWork.IndexOf(pi_key15);
                            alGR.Add(new FlagItem(index15, pi_key15));

                            string pi_key16 = "公司行业：";
                            int index16 = grWork.IndexOf(pi_key16);
                            alGR.Add(new FlagItem(index16, pi_key16));

                            string pi_key17 = "工作职责：";
                            int index17 = grWork.IndexOf(pi_key17);
                            alGR.Add(new FlagItem(index17, pi_key17));

                            string pi_key18 = "职务：";
                            int index18 = grWork.IndexOf(pi_key18);
                            alGR.Add(new FlagItem(index18, pi_key18));

                            string pi_key19 = "职位：";
                            int index19 = grWork.IndexOf(pi_key19);
                            alGR.Add(new FlagItem(index19, pi_key19));

                            // The ASCII-colon form '规模:' is searched only when the full-width
                            // '公司规模：' is absent, so the two forms are not both added.
                            if (index4 < 0)
                            {
                                string pi_key20 = "规模:";
                                int index20 = grWork.IndexOf(pi_key20);
                                alGR.Add(new FlagItem(index20, pi_key20));
                            }

                            // The company slice starts right after the period. When no period
                            // matched, inStr_index is 0 and inStr is empty, so the slice starts at
                            // the beginning of the segment. altemp becomes the nearest label after
                            // the start. If there is none, 1000000 minus a small start exceeds
                            // grWork.Length, and the length check skips the slice.
                            if (inStr_index >= 0)
                            {
                                int altemp = 1000000;
                                foreach (FlagItem getFlag in alGR)
                                {
                                    if (getFlag.Index > inStr_index && getFlag.Index < altemp)
                                    {
                                        altemp = getFlag.Index;
                                    }
                                }
                                if ((altemp - inStr_index - inStr.Length) < grWork.Length)
                                {
                                    // Colons are removed so that a label's trailing colon does not
                                    // stay in the company or title.
                                    string grWorkTemp = grWork.Substring(inStr_index + inStr.Length, altemp - inStr_index - inStr.Length).Replace("：", "").Replace(":", "");

                                    // With a '|', the company is the part before it. The rest is
                                    // cut at the last '（', and the title is whatever follows
                                    // another '|' in what remains. Example: '甲公司|经理（3年）' gives
                                    // company '甲公司', the rest '经理（3年）', then '经理' as the title.
                                    int grIndex = grWorkTemp.IndexOf("|");
                                    if (grIndex > 0)
                                    {
                                        rWork.strCompany = grWorkTemp.Substring(0, grIndex);
                                        grWorkTemp = grWorkTemp.Substring(grIndex + 1, grWorkTemp.Length - grIndex - 1);
                                        grIndex = grWorkTemp.LastIndexOf("（");
                                        if (grIndex > 0)
                                        {
                                            grWorkTemp = grWorkTemp.Substring(0, grIndex);
                                            grIndex = grWorkTemp.IndexOf("|");
                                            if (grIndex > 0)
                                            {
                                                rWork.strTitle = grWorkTemp.Substring(grIndex + 1, grWorkTemp.Length - grIndex - 1);
                                            }
                                            else
                                            {
                                                rWork.strTitle = grWorkTemp;
                                            }
                                        }
                                        else
                                        {
                                            rWork.strTitle = grWorkTemp;
                                        }
                                    }
                                    else if (grWorkTemp.Length < 40 && grSalary.Trim() != "")
                                    {
                                        rWork.strCompany = grWorkTemp.Replace(grSalary, "");
                                    }

                                    // With a company but no title, three patterns are tried on the
                                    // whole segment, each only when the previous one found
                                    // nothing.
                                    if (rWork.strCompany.Trim() != "" && rWork.strTitle.Trim() == "")
                                    {
                                        // First pattern: letters or CJK directly before an amount
                                        // and '元/月' (yuan per month). The amount and '未填写' are
                                        // then stripped, leaving the words before the amount.
                                        reGZSJ = new Regex("[a-zA-Z\\u4e00-\\u9fa5]+[0-9]+元\\/月");
                                        maGZSJ = reGZSJ.Match(grWork);
                                        grtGZSJ = maGZSJ.Groups;
                                        if (grtGZSJ[0].Value != "")
                                        {
                                            rWork.strTitle = grtGZSJ[0].Value;
                                            reGZSJ = new Regex("[0-9]+元\\/月");
                                            maGZSJ = reGZSJ.Match(grWork);
                                            grtGZSJ = maGZSJ.Groups;
                                            if (grtGZSJ[0].Value != "")
                                            {
                                                rWork.strTitle = rWork.strTitle.Replace(grtGZSJ[0].Value, "").Replace("未填写", "");
                                            }
                                        }
                                        else
                                        {
                                            // Second pattern: a run of letters or CJK between two
                                            // '|' before '月薪：'. Third pattern: the run between 公司
                                            // and '|月薪：'. The surrounding markers are removed to
                                            // leave the title.
                                            reGZSJ = new Regex("\\|[a-zA-Z\\u4e00-\\u9fa5]+\\|月薪：");
                                            maGZSJ = reGZSJ.Match(grWork);
                                            grtGZSJ = maGZSJ.Groups;
                                            if (grtGZSJ[0].Value != "")
                                            {
                                                rWork.strTitle = grtGZSJ[0].Value.Replace("|", "").Replace("月薪：", "");
                                            }
                                            else
                                            {
                                                reGZSJ = new Regex("公司[a-zA-Z\\u4e00-\\u9fa5]+\\|月薪：");
                                                maGZSJ = reGZSJ.Match(grWork);
                                                grtGZSJ = maGZSJ.Groups;
                                                if (grtGZSJ[0].Value != "")
                                                {
                                                    rWork.strTitle = grtGZSJ[0].Value.Replace("公司", "").Replace("月薪：", "");
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // strCity receives the text after 公司性质： up to the next label in the
                            // segment, with colons and '|' removed. The same bound and sentinel
                            // rules apply as for the company slice.
                            if (index3 >= 0)
                            {
                                int altemp = 1000000;
                                foreach (FlagItem getFlag in alGR)
                                {
                                    if (getFlag.Index > index3 && getFlag.Index < altemp)
                                    {
                                        altemp = getFlag.Index;
                                    }
                                }
                                if ((altemp - index3 - pi_key3.Length) < grWork.Length)
                                {
                                    rWork.strCity = grWork.Substring(index3 + pi_key3.Length, altemp - index3 - pi_key3.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                }
                            }

                            // The detail is the segment text after the company name, with line
                            // breaks inserted around field labels and after sentence ends. It is
                            // taken only when the name occurs past position 0 of the segment.
                            if (rWork.strCompany.Trim() != "")
                            {
                                int grItem2 = grWork.IndexOf(rWork.strCompany);
                                if (grItem2 > 0)
                                {
                                    rWork.strDetail = grWork.Substring(grItem2 + rWork.strCompany.Length, grWork.Length - grItem2 - rWork.strCompany.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：").Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("\r\n公司性质：", "公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：").Replace("工作描述：", "\r\n工作描述：");
                                    // A '）' within the first ten characters of the detail is taken
                                    // as closing a note right after the company name, and
                                    // everything up to it is dropped.
                                    grItem2 = rWork.strDetail.IndexOf("）");
                                    if (grItem2 > 0 && grItem2 < 10)
                                    {
                                        rWork.strDetail = rWork.strDetail.Substring(grItem2 + 1, rWork.strDetail.Length - grItem2 - 1);
                                    }
                                }
                            }

                            // Only segments that yielded a company or a title become records;
                            // others are discarded.
                            if (rWork.strCompany.Trim() != "" || rWork.strTitle.Trim() != "")
                            {
                                rWork.strTitle = rWork.strTitle.Trim().Replace("|", "");
                                // The company name goes through GetBaseInfo.FormatCompanyName, and
                                // a non-blank title is then removed from it, so a title written
                                // next to the company does not stay inside the name.
                                rWork.strCompany = GetBaseInfo.FormatCompanyName(rWork.strCompany.Trim());
                                if (rWork.strTitle.Trim() != "")
                                {
                                    rWork.strCompany = rWork.strCompany.Trim().Replace(rWork.strTitle, "");
                                }
                                if (rWork.strTitle.Trim() == "")
                                {
                                    try
                                    {
                                        // Still no title: the text after 职务： (or, failing that,
                                        // 职位：) up to the next label becomes the title. The
                                        // positive-length check skips adjacent labels, which would
                                        // leave nothing between them.
                                        if (index18 >= 0)
                                        {
                                            int altemp = 1000000;
                                            foreach (FlagItem getFlag in alGR)
                                            {
                                                if (getFlag.Index > index18 && getFlag.Index < altemp && getFlag.Value != "任职")
                                                {
                                                    altemp = getFlag.Index;
                                                }
                                            }
                                            if ((altemp - index18 - pi_key18.Length) < grWork.Length && (altemp - index18 - pi_key18.Length) > 0)
                                            {
                                                rWork.strTitle = grWork.Substring(index18 + pi_key18.Length, altemp - index18 - pi_key18.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                            }
                                        }
                                        else if (index19 >= 0)
                                        {
                                            int altemp = 1000000;
                                            foreach (FlagItem getFlag in alGR)
                                            {
                                                if (getFlag.Index > index19 && getFlag.Index < altemp)
                                                {
                                                    altemp = getFlag.Index;
                                                }
                                            }
                                            if ((altemp - index19 - pi_key19.Length) < grWork.Length && (altemp - index19 - pi_key19.Length) > 0)
                                            {
                                                rWork.strTitle = grWork.Substring(index19 + pi_key19.Length, altemp - index19 - pi_key19.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                            }
                                        }
                                        // A title longer than 30 characters is cut to its first
                                        // 20.
                                        if (rWork.strTitle.Trim() != "" && rWork.strTitle.Length > 30)
                                        {
                                            rWork.strTitle = rWork.strTitle.Substring(0, 20);
                                        }
                                    }
                                    catch (Exception e)
                                    {

                                    }
                                }
                                try
                                {
                                    // A company name that contains '（' followed by digits and 年
                                    // (or 个月, in the else branch) carries a duration. The company
                                    // becomes the text before it, and the title becomes the text
                                    // after the last '）'. Example: '甲公司（3年）经理' gives company '甲公司'
                                    // and title '经理'.
                                    reGZSJ = new Regex("（[0-9]+年");

                                    maGZSJ = reGZSJ.Match(rWork.strCompany);
                                    grtGZSJ = maGZSJ.Groups;
                                    if (grtGZSJ[0].Value != "")
                                    {
                                        String grWork_title = rWork.strCompany.Substring(0, grtGZSJ[0].Index);

                                        int lastindex = rWork.strCompany.LastIndexOf("）");
                                        if (lastindex > 0 && rWork.strCompany.Length - lastindex - 1 > 0)
                                        {
                                            rWork.strTitle = rWork.strCompany.Substring(lastindex + 1, rWork.strCompany.Length - lastindex - 1);
                                        }
                                        rWork.strCompany = grWork_title;
                                    }
                                    else
                                    {
                                        reGZSJ = new Regex("（[0-9]+个月");
                                        maGZSJ = reGZSJ.Match(rWork.strCompany);
                                        grtGZSJ = maGZSJ.Groups;
                                        if (grtGZSJ[0].Value != "")
                                        {
                                            String grWork_title = rWork.strCompany.Substring(0, grtGZSJ[0].Index);

                                            int lastindex = rWork.strCompany.LastIndexOf("）");
                                            if (lastindex > 0 && rWork.strCompany.Length - lastindex - 1 > 0)
                                            {
                                                rWork.strTitle = rWork.strCompany.Substring(lastindex + 1, rWork.strCompany.Length - lastindex - 1);
                                            }
                                            rWork.strCompany = grWork_title;
                                        }
                                    }
                                }
                                catch (Exception e)
                                {

                                }

                                // The first non-empty company across all segments is kept; it
                                // becomes the F4 fallback after the insert.
                                if (grResumeCompany == "" && rWork.strCompany.Trim() != "")
                                {
                                    grResumeCompany = rWork.strCompany.Trim();
                                }
                                rWork.strCompany = rWork.strCompany.Replace("&#160;", "");

                                try
                                {
                                    // When TitleCityIndex finds a position inside the title, the
                                    // two fields swap roles. The title takes the old company, and
                                    // the company takes the title's text from that position on,
                                    // cut at any '['.
                                    if (TitleCityIndex(rWork.strTitle) > 0)
                                    {
                                        String grWork_title = rWork.strTitle;
                                        int tempIndex = TitleCityIndex(rWork.strTitle);
                                        grWork_title = grWork_title.Substring(tempIndex, grWork_title.Length - tempIndex);
                                        rWork.strTitle = rWork.strCompany;
                                        tempIndex = grWork_title.IndexOf("[");
                                        if (tempIndex > 0)
                                        {
                                            grWork_title = grWork_title.Substring(0, tempIndex);
                                        }
                                        rWork.strCompany = grWork_title;
                                    }
                                    else if (rWork.strTitle.Trim() == "" && TitleCityIndex(rWork.strCompany) > 0)
                                    {
                                        int trWordkTitleIndex = TitleCityIndex(rWork.strCompany);
                                        rWork.strTitle = rWork.strCompany.Substring(0, trWordkTitleIndex);
                                        rWork.strCompany = rWork.strCompany.Replace(rWork.strTitle, "");
                                    }
                                }
                                catch (Exception e)
                                {

                                }

                                // The record is added even if the merge step above already
                                // extended an earlier record with the same period.
                                alWork.Add(rWork);
                            }
                            // getJobTxt is empty once the last segment has been taken, so the loop
                            // ends.
                            if (getJobTxt == "")
                            {
                                break;
                            }
                        }
                        catch (Exception e)
                        {
                            // Any failure within a pass ends the loop; records already in alWork
                            // stay.
                            break;
                        }
                    }
                }
                catch (Exception e)
                {

                }

                // Education section text, as displayed: from the heading to the nearest later
                // label.
                string rResumeTitle_D = "";
                try
                {
                    // The heading is four characters, so the start index of label position +
                    // length - 4 is the heading itself, and the slice runs from the heading to the
                    // nearest later label. 是否统招 answers are followed by a line break, and 专业, 学历
                    // and 是否统招 labels are preceded by tabs.
                    if (jybj_chj7 > 0)
                    {
                        int i1 = 1000000;
                        foreach (FlagItem getFlag in flagList)
                        {
                            if (getFlag.Index > jybj_chj7 && getFlag.Index < i1)
                            {
                                i1 = getFlag.Index;
                            }
                        }
                        if ((i1 - jybj_chj7 - jybj.Length) < getTxt.Length)
                        {
                            rResumeTitle_D = getTxt.Substring(jybj_chj7 + jybj.Length - 4, i1 - jybj_chj7 - jybj.Length + 4).Replace("教育经历", "");
                            rResumeTitle_D = rResumeTitle_D.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                            rResumeTitle_D = rResumeTitle_D.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                        }
                    }
                    else if (jyjl_chj8 > 0)
                    {
                        int i1 = 1000000;
                        foreach (FlagItem getFlag in flagList)
                        {
                            if (getFlag.Index > jyjl_chj8 && getFlag.Index < i1)
                            {
                                i1 = getFlag.Index;
                            }
                        }
                        if ((i1 - jyjl_chj8 - jyjl.Length) < getTxt.Length)
                        {
                            rResumeTitle_D = getTxt.Substring(jyjl_chj8 + jyjl.Length - 4, i1 - jyjl_chj8 - jyjl.Length + 4).Replace("教育经历", "");
                            rResumeTitle_D = rResumeTitle_D.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                            rResumeTitle_D = rResumeTitle_D.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                        }
                    }
                }
                catch (Exception e)
                {

                }

                // Project section text; after the insert it is written to PX1.
                string rResumeTitle_E = "";
                try
                {
                    if (xmjl_chj9 > 0)
                    {
                        int r1 = 1000000;
                        foreach (FlagItem getFlag in flagList)
                        {
                            // The listed labels can appear inside project entries, such as a phone
                            // or company line, so they are skipped as bounds; the project text
                            // runs to the next other label.
                            if (getFlag.Index > xmjl_chj9 && getFlag.Index < r1 && getFlag.Value != "手机" && getFlag.Value != "公司：" &&
                            getFlag.Value != "项目职务：" && getFlag.Value != "所在公司："
                            && getFlag.Value != "项目简介：" && getFlag.Value != "项目职责：" && getFlag.Value != "项目业绩："
                            && getFlag.Value != "职务：")
                            {
                                r1 = getFlag.Index;
                            }
                        }
                        if ((r1 - xmjl_chj9 - xmjl.Length) < getTxt.Length)
                        {
                            // As with the education text, the start is the four-character heading
                            // itself. Line breaks are inserted around project field labels and
                            // after sentence ends and semicolons.
                            rResumeTitle_E = getTxt.Substring(xmjl_chj9 + xmjl.Length - 4, r1 - xmjl_chj9 - xmjl.Length + 4).Replace("项目经历", "");
                            rResumeTitle_E = rResumeTitle_E.Replace("项目简介：", "\r\n项目简介：").Replace("项目职责：", "\r\n项目职责：").Replace("项目职务：", "\r\n项目职务：").Replace("所在公司：", "\r\n所在公司：").Replace("工作任务：", "工作任务：\r\n").Replace("。", "。\r\n").Replace("；", "；\r\n");
                        }
                    }
                }
                catch (Exception e)
                {

                }

                // A lone 男 or 女 decides the sex directly; when both occur, the earlier one wins.
                // Otherwise the honorifics 先生 (Mr) and 小姐 (Miss) are tried. The single-character
                // tests need a position above 0, so a character at position 0 counts only in the
                // comparisons where both are present.
                string Sex = "";
                if (nan_chj14 > 0 && nv_chj15 == -1)
                {
                    Sex = "男";
                    Gender = nan_chj14 - sex.Length;
                }
                else if (nv_chj15 > 0 && nan_chj14 == -1)
                {
                    Sex = "女";
                    Gender = nv_chj15 - sex.Length;
                }
                else if (nan_chj14 != -1 && nv_chj15 != -1 && nan_chj14 < nv_chj15)
                {
                    Sex = "男";
                }
                else if (nan_chj14 != -1 && nv_chj15 != -1 && nv_chj15 < nan_chj14)
                {
                    Sex = "女";
                }
                else if (pb.GetMatchIndex("先生", getTxt) > 0)
                {
                    Sex = "男";
                }
                else if (pb.GetMatchIndex("小姐", getTxt) > 0)
                {
                    Sex = "女";
                }


                string phNamem = "";
                // Name is the position of 姓名. The value runs to the nearest later label, and name1
                // records which label that was. Example: '姓名：甲乙性别：男' with 姓名 at 0 and 性别 at 5
                // gives Substring(2, 3) = '：甲乙', then '甲乙' once the colon is removed.
                if (Name >= 0)
                {
                    int i1 = 1000000;
                    string name1 = "";
                    foreach (FlagItem getFlag in flagList)
                    {
                        if (getFlag.Index > Name && getFlag.Index < i1)
                        {
                            i1 = getFlag.Index;
                            name1 = getFlag.Value;
                        }
                    }
                    // When no label follows, i1 stays 1000000; this check then fails for any text
                    // shorter than that, and phNamem stays empty.
                    if (getTxt.Length > i1 - Name - phName.Length)
                    {
                        phNamem = getTxt.Substring(Name + phName.Length, i1 - Name - phName.Length).Replace("：", "").Replace(":", "");
                    }

                    // For a layout that begins with CandidateName and later has 推荐日期, the name is
                    // the text between the two.
                    if (phNamem.IndexOf("CandidateName") == 0 && phNamem.IndexOf("推荐日期") > 0)
                    {
                        phNamem = phNamem.Substring(0, phNamem.IndexOf("推荐日期")).Replace("CandidateName", "").Trim();
                    }

                    // A slice longer than three characters is cut to three unless it ended at 性别.
                    // A slice ending at 性别 but longer than 30 characters is replaced by a strict
                    // match of 姓名, two or three CJK characters, 性别 and a sex character.
                    if (phNamem.Length > 3 && name1 != "性别")
                    {
                        phNamem = phNamem.Substring(0, 3);
                    }
                    else if (name1 == "性别" && phNamem.Length > 30)
                    {
                        reGZSJ = new Regex("姓名[：]{0,1}[\\u4e00-\\u9fa5]{2,3}性别[：]{0,1}[男女]{1}");
                        maGZSJ = reGZSJ.Match(getTxt);
                        grtGZSJ = maGZSJ.Groups;
                        phNamem = grtGZSJ[0].Value;
                        if (phNamem.Trim() != "")
                        {
                            phNamem = phNamem.Substring(0, phNamem.IndexOf("性别")).Replace("姓名", "").Replace("：", "");
                        }
                    }

                    // A value still over five characters is shortened to its first three or first
                    // two characters, whichever the mail subject contains. If neither appears, the
                    // value is kept as it is.
                    if (phNamem.Length > 5)
                    {
                        if (getSubject.IndexOf(phNamem.Substring(0, 3)) >= 0)
                        {
                            phNamem = phNamem.Substring(0, 3);
                        }
                        else if (getSubject.IndexOf(phNamem.Substring(0, 2)) >= 0)
                        {
                            phNamem = phNamem.Substring(0, 2);
                        }
                    }
                }
                else
                {


                    // With no 姓名 label, the first run of three CJK characters is kept only when
                    // the mail subject also contains it.
                    if (phNamem == "")
                    {
                        reGZSJ = new Regex("[\\u4e00-\\u9fa5]{3}");
                        maGZSJ = reGZSJ.Match(getTxt);
                        grtGZSJ = maGZSJ.Groups;
                        string pn2 = grtGZSJ[0].Value;
                        if (pn2.Trim() != "")
                        {
                            phNamem = pn2;
                            if (getSubject.IndexOf(phNamem) < 0)
                            {
                                phNamem = "";
                            }
                        }
                    }

                    if (phNamem == "")
                    {
                        // Next, two or three CJK characters followed by sex and age in brackets,
                        // such as '甲乙（男/28岁）'; the part before the opening bracket is kept.
                        reGZSJ = new Regex("[\\u4e00-\\u9fa5]{2,3}[\\(（]{1}[男女]{1}[/,]{0,1}[0-9]{2}岁[\\)）]{1}");
                        maGZSJ = reGZSJ.Match(getTxt);
                        grtGZSJ = maGZSJ.Groups;
                        phNamem = grtGZSJ[0].Value;
                        if (phNamem.Trim() != "")
                        {
                            if (phNamem.IndexOf("（") > 0)
                            {
                                phNamem = phNamem.Substring(0, phNamem.IndexOf("（"));
                            }
                            else if (phNamem.IndexOf("(") > 0)
                            {
                                phNamem = phNamem.Substring(0, phNamem.IndexOf("("));
                            }
                        }
                    }

                }

                string phBirthday = "";
                string ph10 = "";
                // The following cascade runs only while no name has been found. Each pattern is
                // tried when the earlier ones left phNamem empty.
                if (phNamem.Trim() == "")
                {
                    // Two or three CJK characters before a year count and '年工作经验|'. The first
                    // three characters are kept with the digits 1-9 removed, so '甲乙3年工作经验|' gives
                    // '甲乙'.
                    reGZSJ = new Regex("[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}年工作经验\\|");
                    maGZSJ = reGZSJ.Match(getTxt);
                    grtGZSJ = maGZSJ.Groups;
                    ph10 = grtGZSJ[0].Value;
                    if (ph10 != "")
                    {
                        ph10 = ph10.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                        phNamem = ph10;
                    }

                    if (ph10 == "")
                    {
                        reGZSJ = new Regex("[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}年以上工作经验\\|");
                        maGZSJ = reGZSJ.Match(getTxt);
                        grtGZSJ = maGZSJ.Groups;
                        ph10 = grtGZSJ[0].Value;
                        if (ph10 != "" && ph10.Length > 3)
                        {
                            ph10 = ph10.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                            phNamem = ph10;
                        }
                    }

                    if (phNamem == "")
                    {
                        // Same idea for a range of years such as '甲乙3-5年工作经验|'. Only a match
                        // longer than three characters is trimmed; otherwise phNamem keeps the raw
                        // match, or an empty string.
                        reGZSJ = new Regex("[\\u4e00-\\u9fa5]{2,3}[0-9]{1,2}\\-[0-9]{1,2}年工作经验\\|");
                        maGZSJ = reGZSJ.Match(getTxt);
                        grtGZSJ = maGZSJ.Groups;
                        phNamem = grtGZSJ[0].Value;
                        if (phNamem.Trim().Length > 3)
                        {
                            phNamem = phNamem.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                        }
                    }

                    if (ph10 == "" && phNamem == "")
                    {
                        // Six or seven CJK characters before '工作经验|' and a sex. The name is chosen
                        // from the first three, characters 1-2, or the first two, whichever the
                        // subject contains first; the first three is the last resort.
                        reGZSJ = new Regex("[\\u4e00-\\u9fa5]{6,7}工作经验\\|[男,女]+\\|");
                        maGZSJ = reGZSJ.Match(getTxt);
                        grtGZSJ = maGZSJ.Groups;
                        ph10 = grtGZSJ[0].Value;
                        if (ph10.Trim() != "" && ph10.Length > 5)
                        {
                            phNamem = ph10.Substring(0, 3);
                            if (getSubject.IndexOf(phNamem) < 0)
                            {
                                phNamem = ph10.Substring(1, 2);
                                if (getSubject.IndexOf(phNamem) < 0)
                                {
                                    phNamem = ph10.Substring(0, 2);
                                    if (getSubject.IndexOf(phNamem) < 0)
                                    {
                                        phNamem = ph10.Substring(0, 3);
                                    }
                                }
                            }

                        }
                        else
                        {
                            // The same selection for graduates: the run before '应届毕业生|' (new
                            // graduate) and a sex.
                            reGZSJ = new Regex("[\\u4e00-\\u9fa5]{2,3}应届毕业生\\|[男,女]+\\|");
                            maGZSJ = reGZSJ.Match(getTxt);
                            grtGZSJ = maGZSJ.Groups;
                            ph10 = grtGZSJ[0].Value;
                            if (ph10.Trim() != "" && ph10.Length > 5)
                            {
                                phNamem = ph10.Substring(0, 3);
                                if (getSubject.IndexOf(phNamem) < 0)
                                {
                                    phNamem = ph10.Substring(1, 2);
                                    if (getSubject.IndexOf(phNamem) < 0)
                                    {
                                        phNamem = ph10.Substring(0, 2);
                                        if (getSubject.IndexOf(phNamem) < 0)
                                        {
                                            phNamem = ph10.Substring(0, 3);
                                        }
                                    }
                                }

                            }
                            else
                            {
                                // The name between '%' and '流程状态：', with both markers removed.
                                reGZSJ = new Regex("\\%[\\u4e00-\\u9fa5]{2,3}流程状态：");
                                maGZSJ = reGZSJ.Match(getTxt);
                                grtGZSJ = maGZSJ.Groups;
                                phNamem = grtGZSJ[0].Value;
                                phNamem = phNamem.Replace("流程状态：", "").Replace("%", "");

                                if (phNamem.Trim() == "")
                                {
                                    // Two or three CJK characters before '匹配度：'; the whole match
                                    // must exceed five characters, so a two-character name
                                    // followed by the label is rejected.
                                    reGZSJ = new Regex("[\\u4e00-\\u9fa5]{2,3}匹配度：");
                                    maGZSJ = reGZSJ.Match(getTxt);
                                    grtGZSJ = maGZSJ.Groups;
                                    ph10 = grtGZSJ[0].Value;
                                    if (ph10.Trim() != "" && ph10.Length > 5)
                                    {
                                        phNamem = ph10.Replace("匹配度：", "");
                                    }
                                    else
                                    {
                                        // Two or three CJK characters after '查看简历设置' or '简历',
                                        // followed by '（' and a sex; the prefix and the bracket
                                        // part are removed.
                                        reGZSJ = new Regex("查看简历设置[\\u4e00-\\u9fa5]{2,3}（[男女]{1}，");
                                        maGZSJ = reGZSJ.Match(getTxt);
                                        grtGZSJ = maGZSJ.Groups;
                                        phNamem = grtGZSJ[0].Value;
                                        if (phNamem != "")
                                        {
                                            phNamem = phNamem.Replace("查看简历设置", "").Replace("（男，", "").Replace("（女，", "");
                                        }
                                        else
                                        {
                                            reGZSJ = new Regex("简历[\\u4e00-\\u9fa5]{2,3}（[男女]{1}，");
                                            maGZSJ = reGZSJ.Match(getTxt);
                                            grtGZSJ = maGZSJ.Groups;
                                            phNamem = grtGZSJ[0].Value;
                                            if (phNamem != "")
                                            {
                                                phNamem = phNamem.Replace("简历", "").Replace("（男，", "").Replace("（女，", "");
                                            }
                                            else
                                            {
                                                // A name before '手机：', a number, a sex and an age.
                                                // When the match starts with 端, the next two
                                                // characters are taken; otherwise the first three.
                                                reGZSJ = new Regex("[\\u4e00-\\u9fa5]{2,3}手机：[0-9]+[男女]{1}[0-9]{2}岁");
                                                maGZSJ = reGZSJ.Match(getTxt);
                                                grtGZSJ = maGZSJ.Groups;
                                                phNamem = grtGZSJ[0].Value;
                                                if (phNamem != "")
                                                {
                                                    if (phNamem.Substring(0, 1) == "端")
                                                    {
                                                        phNamem = phNamem.Substring(1, 2);
                                                    }
                                                    else
                                                    {
                                                        phNamem = phNamem.Substring(0, 3);
                                                    }
                                                }
                                                else
                                                {
                                                    // '甲乙丙（男，28岁）': characters at Length-4 give '28',
                                                    // and when numeric the birthday becomes the current
                                                    // year minus 28. The name is the first three
                                                    // characters, or the next two when the first is 出.
                                                    reGZSJ = new Regex("[\\u4e00-\\u9fa5]{2,3}（[男女]{1}，[0-9]{2}岁）");
                                                    maGZSJ = reGZSJ.Match(getTxt);
                                                    grtGZSJ = maGZSJ.Groups;
                                                    phNamem = grtGZSJ[0].Value;
                                                    if (phNamem != "")
                                                    {
                                                        phBirthday = phNamem.Substring(phNamem.Length - 4, 2);
                                                        if (GetBaseInfo.IsNum(phBirthday))
                                                        {
                                                            DateTime dT = System.DateTime.Now;
                                                            phBirthday = Convert.ToString(dT.Year - int.Parse(phBirthday));
                                                        }
                                                        phNamem = phNamem.Substring(0, 3);
                                                        if (phNamem.Substring(0, 1) == "出")
                                                        {
                                                            phNamem = phNamem.Substring(1, 2);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Two CJK characters before a year count or range,
                                                        // '年工作经验|', a sex and an age; only those two
                                                        // characters are kept.
                                                        reGZSJ = new Regex("[\\u4e00-\\u9fa5]{2}[0-9\\-]{1,5}年工作经验\\|[男女]{1}\\|[0-9]{2}岁");
                                                        maGZSJ = reGZSJ.Match(getTxt);
                                                        grtGZSJ = maGZSJ.Groups;
                                                        phNamem = grtGZSJ[0].Value;
                                                        if (phNamem != "")
                                                        {
                                                            phNamem = phNamem.Substring(0, 2);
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

                    if (phNamem.Trim() == "")
                    {
                        // Between '名：' and '性'. Then the run before '性别', and, only when the text
                        // contains the marker string tested next, the run before '性'.
                        reGZSJ = new Regex("名\\：[\\u4e00-\\u9fa5]{2,3}性");
                        maGZSJ = reGZSJ.Match(getTxt);
                        grtGZSJ = maGZSJ.Groups;
                        phNamem = grtGZSJ[0].Value;
                        if (phNamem.Trim() != "")
                        {
                            phNamem = phNamem.Replace("名：", "").Replace("性", "");
                        }
                        if (phNamem.Trim() == "")
                        {
                            reGZSJ = new Regex("[\\u4e00-\\u9fa5]{2,3}性别");
                            maGZSJ = reGZSJ.Match(getTxt);
                            grtGZSJ = maGZSJ.Groups;
                            phNamem = grtGZSJ[0].Value;
                            if (phNamem.Trim() != "")
                            {
                                phNamem = phNamem.Replace("性别", "");
                            }
                        }
                        if (phNamem.Trim() == "" && getTxt.IndexOf("Ounin") > 0)
                        {
                            reGZSJ = new Regex("[\\u4e00-\\u9fa5]{2,3}性");
                            maGZSJ = reGZSJ.Match(getTxt);
                            grtGZSJ = maGZSJ.Groups;
                            phNamem = grtGZSJ[0].Value;
                            if (phNamem.Trim() != "")
                            {
                                phNamem = phNamem.Replace("性", "");
                            }
                        }

                        if (phNamem.Trim() == "")
                        {
                            // A name followed by a bracketed sex and the fixed current-employer
                            // heading; the heading text is removed, leaving the name.
                            reGZSJ = new Regex("[\\u4e00-\\u9fa5]{2,3}\\([男女]{1}\\)现工作单位及职务现工作单位：");
                            maGZSJ = reGZSJ.Match(getTxt);
                            grtGZSJ = maGZSJ.Groups;
                            phNamem = grtGZSJ[0].Value;
                            if (phNamem.Trim() != "")
                            {
                                phNamem = phNamem.Replace("(女)现工作单位及职务现工作单位：", "").Replace("(男)现工作单位及职务现工作单位：", "");
                            }
                        }
                    }
                }

                // Runs whatever path was taken above. It tries the run after '名：', then the run
                // before '性别:'.
                if (phNamem.Trim() == "")
                {
                    reGZSJ = new Regex("名：[\\u4e00-\\u9fa5]{2,3}");
                    maGZSJ = reGZSJ.Match(getTxt);
                    grtGZSJ = maGZSJ.Groups;
                    phNamem = grtGZSJ[0].Value;
                    if (phNamem.Trim() != "")
                    {
                        phNamem = phNamem.Replace("名：", "").Replace("性", "");
                    }
                    else
                    {
                        reGZSJ = new Regex("[\\u4e00-\\u9fa5]{2,3}性别\\:");
                        maGZSJ = reGZSJ.Match(getTxt);
                        grtGZSJ = maGZSJ.Groups;
                        phNamem = grtGZSJ[0].Value;
                        if (phNamem.Trim() != "")
                        {
                            phNamem = phNamem.Replace("性别:", "");
                        }
                        else
                        {
                            // Last in this chain: a character from a fixed set of common surnames
                            // followed by two CJK characters in the mail subject, then the same
                            // with one character.
                            reGZSJ = new Regex("[李王张刘陈杨赵黄周吴徐孙胡朱高林何郭马罗梁宋郑谢韩唐冯于董萧曹袁邓许傅沈曾彭吕苏卢蒋蔡贾丁魏薛叶阎余潘杜戴夏钟汪田任姜范方石姚谭盛邹熊金陆郝孔白崔康毛邱秦江史]{1}[\\u4e00-\\u9fa5]{2}");
                            maGZSJ = reGZSJ.Match(getSubject);
                            grtGZSJ = maGZSJ.Groups;
                            phNamem = grtGZSJ[0].Value;
                            if (phNamem.Trim() == "")
                            {
                                reGZSJ = new Regex("[李王张刘陈杨赵黄周吴徐孙胡朱高林何郭马罗梁宋郑谢韩唐冯于董萧曹袁邓许傅沈曾彭吕苏卢蒋蔡贾丁魏薛叶阎余潘杜戴夏钟汪田任姜范方石姚谭盛邹熊金陆郝孔白崔康毛邱秦江史]{1}[\\u4e00-\\u9fa5]{1}");
                                maGZSJ = reGZSJ.Match(getSubject);
                                grtGZSJ = maGZSJ.Groups;
                                phNamem = grtGZSJ[0].Value;
                            }
                        }
                    }
                }

                // Two or three CJK characters before a sex, an age and '（'. The first three
                // characters are kept, and when the third is 男 or 女 only two remain.
                if (phNamem.Trim() == "")
                {
                    reGZSJ = new Regex("[\\u4e00-\\u9fa5]{2,3}[男女]{1}[0-9]{2}岁（");
                    maGZSJ = reGZSJ.Match(getTxt);
                    grtGZSJ = maGZSJ.Groups;
                    phNamem = grtGZSJ[0].Value;
                    if (phNamem.Trim() != "")
                    {
                        phNamem = phNamem.Trim().Substring(0, 3);
                        if (phNamem.Substring(2, 1) == "男" || phNamem.Substring(2, 1) == "女")
                        {
                            phNamem = phNamem.Substring(0, 2);
                        }
                    }
                }

                if (phNamem.Trim() == "")
                {
                    // A digit, the name, then '流程状态：标签：ID:'; the label and all digits are removed.
                    reGZSJ = new Regex("[0-9]{1}[\\u4e00-\\u9fa5]{2,3}流程状态：标签：ID\\:");
                    maGZSJ = reGZSJ.Match(getTxt);
                    grtGZSJ = maGZSJ.Groups;
                    phNamem = grtGZSJ[0].Value;
                    if (phNamem.Trim() != "")
                    {
                        phNamem = phNamem.Replace("流程状态：标签：ID:", "").Replace("0", "").Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");
                    }
                }
                if (phNamem.Trim() == "")
                {
                    // A name before '手机：' and an 11-digit number starting with 1; the part before
                    // the first '1' is kept, without the label.
                    reGZSJ = new Regex("[\\u4e00-\\u9fa5]{2,3}手机：1[0-9]{10}[男女]{1}");
                    maGZSJ = reGZSJ.Match(getTxt);
                    grtGZSJ = maGZSJ.Groups;
                    phNamem = grtGZSJ[0].Value;
                    if (phNamem.Trim() != "")
                    {
                        int indexP = phNamem.IndexOf("1");
                        if (indexP > 0)
                        {
                            phNamem = phNamem.Substring(0, indexP).Replace("手机：", "");
                        }
                    }
                }
                // A short mail subject becomes the name after file extensions are removed. '.docx'
                // is replaced before '.doc', so no stray 'x' remains.
                if (phNamem.Trim() == "" && getSubject.Length < 30)
                {
                    phNamem = getSubject.Replace(".docx", "").Replace(".html", "").Replace(".html", "").Replace(".doc", "");
                }
                // Every path ends here, so GetBaseInfo.FromatName is applied to whichever name was
                // found, then the result is trimmed.
                phNamem = GetBaseInfo.FromatName(phNamem).Trim();

                // Inserted as A0125 while still empty; the update after the insert sets A0125 to
                // the new row's ID.
                string phA0125 = "";
                // Birthday labels are tried in order: DateofBirth：, 出生日期, 出生年月, 出身年月, 生日：, then
                // 年龄, then patterns. Only the first label present is used, even if its slice comes
                // out empty. This branch also needs a positive length, so an adjacent label yields
                // nothing.
                if (keyword20_chj55 > 0)
                {
                    int n1 = 1000000;
                    foreach (FlagItem getFlag in flagList)
                    {
                        if (getFlag.Index > keyword20_chj55 && getFlag.Index < n1)
                        {
                            n1 = getFlag.Index;
                        }
                    }
                    if (getTxt.Length > n1 - keyword20_chj55 - keyword20.Length && (n1 - keyword20_chj55 - keyword20.Length) > 0)
                    {
                        phBirthday = getTxt.Substring(keyword20_chj55 + keyword20.Length, n1 - keyword20_chj55 - keyword20.Length).Replace("：", "").Replace(":", "").Trim();
                    }
                }
                else if (borrow > 0)
                {
                    int r1 = 1000000;
                    foreach (FlagItem getFlag in flagList)
                    {
                        if (getFlag.Index > borrow && getFlag.Index < r1)
                        {
                            r1 = getFlag.Index;
                        }
                    }
                    if (getTxt.Length > r1 - borrow - csrq.Length)
                    {
                        phBirthday = getTxt.Substring(borrow + csrq.Length, r1 - borrow - csrq.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (byrq > 0)
                {
                    int r1 = 1000000;
                    foreach (FlagItem getFlag in flagList)
                    {
                        if (getFlag.Index > byrq && getFlag.Index < r1)
                        {
                            r1 = getFlag.Index;
                        }
                    }
                    if (getTxt.Length > r1 - byrq - birthday.Length)
                    {
                        phBirthday = getTxt.Substring(byrq + birthday.Length, r1 - byrq - birthday.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (csny > 0)
                {
                    int r1 = 1000000;
                    foreach (FlagItem getFlag in flagList)
                    {
                        if (getFlag.Index > csny && getFlag.Index < r1)
                        {
                            r1 = getFlag.Index;
                        }
                    }
                    if (getTxt.Length > r1 - csny - birthday2.Length)
                    {
                        phBirthday = getTxt.Substring(csny + birthday2.Length, r1 - csny - birthday2.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (keyword1_chj33 > 0)
                {
                    int r1 = 1000000;
                    foreach (FlagItem getFlag in flagList)
                    {
                        if (getFlag.Index > keyword1_chj33 && getFlag.Index < r1)
                        {
                            r1 = getFlag.Index;
                        }
                    }
                    if (getTxt.Length > r1 - keyword1_chj33 - keyword1.Length)
                    {
                        phBirthday = getTxt.Substring(keyword1_chj33 + keyword1.Length, r1 - keyword1_chj33 - keyword1.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (sAge > 0)
                {
                    // Age label: phBirthday then holds just the two age digits, not a year.
                    reGZSJ = new Regex("年龄[：:]{0,1}[0-9]{2}");
                    maGZSJ = reGZSJ.Match(getTxt);
                    grtGZSJ = maGZSJ.Groups;
                    phBirthday = grtGZSJ[0].Value;
                    if (phBirthday.Trim() != "")
                    {
                        phBirthday = phBirthday.Substring(phBirthday.Length - 2, 2);
                    }
                }
                else
                {
                    // '28岁（' with a full date in brackets: the bracketed date is kept. When even
                    // that fails, getBirthForOther reads the whole text.
                    reGZSJ = new Regex("[1-9]{1}[0-9]{1}岁（[0-9]{4}年[0-9]{1,2}月[0-9]{1,2}日）");
                    maGZSJ = reGZSJ.Match(getTxt);
                    grtGZSJ = maGZSJ.Groups;
                    phBirthday = grtGZSJ[0].Value;
                    if (phBirthday.Trim() != "")
                    {
                        int ipb1 = phBirthday.IndexOf("（");
                        phBirthday = phBirthday.Substring(ipb1 + 1, phBirthday.Length - ipb1 - 1).Replace("）", "");
                    }
                    if (phBirthday == "")
                    {
                        phBirthday = pb.getBirthForOther(getTxt);
                    }
                }
                // Applies only when the text contains the marker string in the condition: a
                // two-digit number before 国 becomes the current year minus that number.
                if (phBirthday == "" && getTxt.IndexOf("TalentPower") >= 0)
                {
                    reGZSJ = new Regex("[1-9]{1}[0-9]{1}国");
                    maGZSJ = reGZSJ.Match(getTxt);
                    grtGZSJ = maGZSJ.Groups;
                    phBirthday = grtGZSJ[0].Value;
                    if (phBirthday.Trim() != "")
                    {
                        phBirthday = phBirthday.Replace("国", "");
                        if (GetBaseInfo.IsNum(phBirthday))
                        {
                            DateTime dT = System.DateTime.Now;
                            phBirthday = Convert.ToString(dT.Year - int.Parse(phBirthday));
                        }
                    }
                }

                // When none of the three birth-date labels was found and nothing was extracted,
                // the first two-digit age such as '28岁' becomes the current year minus 28. This
                // pattern can only match three characters, so Length == 3 means a match.
                if (borrow < 0 && byrq < 0 && csny < 0 && phBirthday.Trim() == "")
                {
                    reGZSJ = new Regex("[1-9]{1}[0-9]{1}岁");
                    maGZSJ = reGZSJ.Match(getTxt);
                    grtGZSJ = maGZSJ.Groups;
                    phBirthday = grtGZSJ[0].Value;
                    if (phBirthday.Length == 3)
                    {
                        phBirthday = phBirthday.Replace("岁", "");
                        if (GetBaseInfo.IsNum(phBirthday))
                        {
                            DateTime dT = System.DateTime.Now;
                            phBirthday = Convert.ToString(dT.Year - int.Parse(phBirthday));
                        }
                    }
                }

                // A longer value is cut to ten characters, the length of a yyyy-MM-dd date.
                if (phBirthday.Length > 10)
                {
                    phBirthday = phBirthday.Substring(0, 10);
                }

                string Mobile = "";

                // Getphone51job is first given only the text from the 姓名 label on. Then
                // GetphoneZhaoPin1 and Getphone51job each read the whole text. Each later call
                // runs only while the number is blank.
                if (Name > 0)
                {
                    Mobile = Getphone51job(getTxt.Substring(Name, getTxt.Length - Name));
                }
                if (Mobile.Trim() == "")
                {
                    Mobile = GetphoneZhaoPin1(getTxt);
                }
                if (Mobile.Trim() == "")
                {
                    Mobile = Getphone51job(getTxt);
                }

                string Email = "";

                // getEmail reads from the 姓名 label on when that label exists, so an address
                // earlier in the text is not picked up first.
                if (Name > 0)
                {
                    Email = pb.getEmail(getTxt.Substring(Name, getTxt.Length - Name));
                }
                else
                {
                    Email = pb.getEmail(getTxt);
                }
                if (Email != "")
                {
                    // The address is lower-cased and '.comm' is corrected to '.com'.
                    Email = Email.ToLower().Replace(".comm", ".com");

                    // When a label was captured with the address, the label and everything before
                    // it are dropped: four characters for 电子邮件, two for 邮箱, six for 'e-mail'.
                    if (Email.IndexOf("电子邮件") >= 0)
                    {
                        int i1 = Email.IndexOf("电子邮件");
                        Email = Email.Substring(i1 + 4, Email.Length - i1 - 4);
                    }
                    else if (Email.IndexOf("邮箱") >= 0)
                    {
                        int i1 = Email.IndexOf("邮箱");
                        Email = Email.Substring(i1 + 2, Email.Length - i1 - 2);
                    }
                    else if (Email.IndexOf("e-mail") >= 0)
                    {
                        int i1 = Email.IndexOf("e-mail");
                        Email = Email.Substring(i1 + 6, Email.Length - i1 - 6);
                    }

                    // Addresses over 100 characters are cut to 100.
                    if (Email.Length > 100)
                    {
                        Email = Email.Substring(0, 100);
                    }
                }
                else
                {
                    Email = pb.getEmail(getTxt);
                }

                //判断是否为相同的数据
                //判断前程无忧的邮件和联系电话
                TDataAccess si = new TDataAccess();
                // oResumeID receives the ID of an active matching record (active null or 1), or
                // null when none matches.
                object oResumeID = null;
                // One lookup runs, chosen in this order: by e-mail when the 姓名 label exists; by
                // e-mail when the domain is one of the listed public mail services; by mobile; by
                // name, sex and birthday together; and finally by subject. Single quotes in each
                // value are doubled so it fits inside the SQL string literal.
                if (Email.Trim() != "" && Name > 0)
                {
                    string sqlResumeId = "";
                    sqlResumeId = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + (Email.Replace("'", "''")) + "'";
                    oResumeID = si.ExecuteScalar(sqlResumeId);
                }
                else if (Email.Trim() != "" && (Email.IndexOf("163.") > 0 || Email.IndexOf("126.") > 0 || Email.IndexOf("hotmail.") > 0 || Email.IndexOf("yahoo.") > 0 || Email.IndexOf("qq.com") > 0 || Email.IndexOf("sina.") > 0 || Email.IndexOf("sohu.") > 0 || Email.IndexOf("gmail.") > 0))
                {
                    string sqlResumeId1 = "";
                    sqlResumeId1 = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + (Email.Replace("'", "''")) + "'";
                    oResumeID = si.ExecuteScalar(sqlResumeId1);
                }
                else if (Mobile.Trim() != "")
                {
                    string sqlResumeId = "";
                    sqlResumeId = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0118='" + (Mobile.Trim().Replace("'", "''")) + "'";
                    oResumeID = si.ExecuteScalar(sqlResumeId);
                }
                else if (phNamem.Trim() != "" && Sex.Trim() != "" && phBirthday.Trim() != "")
                {
                    //用求职者姓名、性别、出生年月返回相同简历的ID
                    string sqlResumeId = "";
                    // A0101, A0102 and A0103 hold name, sex and birthday, the same columns the
                    // INSERT below fills from phNamem, Sex and phBirthday.
                    sqlResumeId = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='" + phNamem.Replace("'", "''") + "' and A0102='" + Sex + "' and A0103='" + phBirthday.Replace("'", "''") + "'";
                    oResumeID = si.ExecuteScalar(sqlResumeId);
                }
                else if (Email.Trim() != "" && Mobile.Trim() != "")
                {
                    //用邮箱地址和手机号码返回相同简历的ID
                    string sqlResumeId = "";
                    sqlResumeId = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + (Email.Replace("'", "''")) + "' and A0118='" + Mobile.Trim().Replace("'", "''") + "'";
                    oResumeID = si.ExecuteScalar(sqlResumeId);
                }
                else
                {
                    // Fallback: same subject, narrowed by name, sex and mobile when each is known.
                    // If all three are empty, any active record with the same subject counts as a
                    // match.
                    TDataAccess dNameSql = new TDataAccess();
                    String getNameSql = "";
                    getNameSql = "select ID from ZPResumeInfo where isnull(active,1)=1 and subject='" + getSubject.Replace("'", "''") + "' ";
                    if (phNamem != "")
                    {
                        getNameSql = getNameSql + " and A0101='" + phNamem.Replace("'", "''") + "'";
                    }
                    if (Sex != "")
                    {
                        getNameSql = getNameSql + " and A0102='" + Sex + "'";
                    }
                    if (Mobile != "")
                    {
                        getNameSql = getNameSql + " and A0118='" + Mobile.Replace("'", "''") + "'";
                    }
                    //取得一样的记录
                    oResumeID = dNameSql.ExecuteScalar(getNameSql);
                }
                // A match ends processing before anything is inserted. The caller receives true
                // and the existing ID through SameResumeID.
                if (oResumeID != null)
                {
                    SameResume = true;
                    SameResumeID = int.Parse(oResumeID.ToString());
                    return true;
                }


                // 未婚 (unmarried) is checked before 已婚 (married), and a hit at position 0 is
                // ignored. The value is stored as A0105.
                string phMarry = "";
                if (getTxt.IndexOf("未婚") > 0)
                    phMarry = "未婚";
                else if (getTxt.IndexOf("已婚") > 0)
                    phMarry = "已婚";

                string rAddress = "";
                // Address labels are tried in order: 居住地, 目前所在地, CurrentWorkingPlace:, 现住址. Each
                // slice needs a positive length inside the text.
                if (Knowhow > 0)
                {
                    int i1 = 1000000;
                    foreach (FlagItem getFlag in flagList)
                    {
                        // '地址' is skipped as a bound. If the text reads '居住地址：…', '地址' starts two
                        // characters after '居住地' and would otherwise end the value at once.
                        if (getFlag.Index > Knowhow && getFlag.Index < i1 && getFlag.Value != "地址")
                        {
                            i1 = getFlag.Index;
                        }
                    }
                    if (getTxt.Length > i1 - Knowhow - address.Length && (i1 - Knowhow - address.Length) > 0)
                    {
                        rAddress = getTxt.Substring(Knowhow + address.Length, i1 - Knowhow - address.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (keyword15_chj50 > 0)
                {
                    int i1 = 1000000;
                    foreach (FlagItem getFlag in flagList)
                    {
                        if (getFlag.Index > keyword15_chj50 && getFlag.Index < i1 && getFlag.Value != "所在地")
                        {
                            i1 = getFlag.Index;
                        }
                    }
                    if (getTxt.Length > i1 - keyword15_chj50 - keyword15.Length && (i1 - keyword15_chj50 - keyword15.Length) > 0)
                    {
                        // '最高' is removed from the slice along with the colons.
                        rAddress = getTxt.Substring(keyword15_chj50 + keyword15.Length, i1 - keyword15_chj50 - keyword15.Length).Replace("：", "").Replace(":", "").Replace("最高", "");
                    }
                }
                else if (keyword19_chj54 > 0)
                {
                    int i1 = 1000000;
                    foreach (FlagItem getFlag in flagList)
                    {
                        if (getFlag.Index > keyword19_chj54 && getFlag.Index < i1 && getFlag.Value != "所在地")
                        {
                            i1 = getFlag.Index;
                        }
                    }
                    if (getTxt.Length > i1 - keyword19_chj54 - keyword19.Length && (i1 - keyword19_chj54 - keyword19.Length) > 0)
                    {
                        rAddress = getTxt.Substring(keyword19_chj54 + keyword19.Length, i1 - keyword19_chj54 - keyword19.Length).Replace("：", "").Replace(":", "").Replace("最高", "");
                    }
                }
                else if (xzdz > 0)
                {
                    int i1 = 1000000;
                    foreach (FlagItem getFlag in flagList)
                    {
                        if (getFlag.Index > xzdz && getFlag.Index < i1)
                        {
                            i1 = getFlag.Index;
                        }
                    }
                    if (getTxt.Length > i1 - xzdz - phAddr.Length && (i1 - xzdz - phAddr.Length) > 0)
                    {
                        rAddress = getTxt.Substring(xzdz + phAddr.Length, i1 - xzdz - phAddr.Length).Replace("：", "").Replace(":", "");
                    }
                }
                rAddress = rAddress.Trim();
                // An address over 50 characters is cut to its first two characters. After that, an
                // empty value or one over ten characters is replaced by GetA0112 reading the whole
                // text.
                if (rAddress.Length > 50)
                {
                    rAddress = rAddress.Substring(0, 2);
                }

                if (rAddress.Trim() == "" || rAddress.Length > 10)
                {
                    rAddress = pb.GetA0112(getTxt);
                }
                // Applies only when the text contains the marker string in the condition: the two
                // or three CJK characters before '目前年薪：' become the address.
                if (rAddress.Trim() == "" && getTxt.IndexOf("Ounin") > 0)
                {
                    reGZSJ = new Regex("[\\u4e00-\\u9fa5]{2,3}目前年薪：");
                    maGZSJ = reGZSJ.Match(getTxt);
                    grtGZSJ = maGZSJ.Groups;
                    rAddress = grtGZSJ[0].Value;
                    if (rAddress.Trim() != "")
                    {
                        rAddress = rAddress.Replace("目前年薪：", "");
                    }
                }
                string Nianxian = "";

                // GetnianxianJob is tried first. The text after 工作年限 is used only when a later
                // label bounds it, and it is cut to 49 characters when over 50.
                Nianxian = GetnianxianJob(getTxt);
                if (Nianxian.Trim() == "" && wYear > 0)
                {
                    int n1 = 1000000;
                    foreach (FlagItem getFlag in flagList)
                    {
                        if (getFlag.Index > wYear && getFlag.Index < n1)
                        {
                            n1 = getFlag.Index;
                        }
                    }
                    if (n1 != 1000000)
                    {
                        Nianxian = getTxt.Substring(wYear + workYear.Length, n1 - wYear - workYear.Length).Replace("：", "").Replace(":", "");
                        if (Nianxian.Length > 50)
                        {
                            Nianxian = Nianxian.Substring(0, 49);
                        }
                    }
                }
                if (Nianxian.Trim() == "")
                {
                    // Fixed phrases are tried in array order, and the first found at a position
                    // above 0 wins. Longer phrases come before their prefixes, such as 一年以上 and
                    // 一年半 before 一年, so the longer wording is kept.
                    string[] getNianxian = new string[] { "在读学生", "应届毕业生", "一年以上", "二年以上", "三年以上", "五年以上", "八年以上", "十年以上", "一年半", "一年", "二年半", "二年", "三年半", "三年", "四年半", "四年", "五年半", "五年", "半年", "1年以上", "2年以上", "3年以上" };
                    foreach (string getNianxianStr in getNianxian)
                    {
                        if (pb.GetMatchIndex(getNianxianStr.ToString(), getTxt) > 0)
                        {
                            Nianxian = getNianxianStr.Trim().ToString();
                            break;
                        }
                    }
                }


                string rSalary = "";

                // Current salary: the text after 目前年薪 up to the next label, capped at 50
                // characters; GetNianXin reads the whole text when this is empty.
                if (cSalary > 0)
                {
                    int i1 = 1000000;
                    foreach (FlagItem getFlag in flagList)
                    {
                        if (getFlag.Index > cSalary && getFlag.Index < i1)
                        {
                            i1 = getFlag.Index;
                        }
                    }
                    if (i1 - cSalary - currentSalary.Length < getTxt.Length)
                    {
                        rSalary = getTxt.Substring(cSalary + currentSalary.Length, i1 - cSalary - currentSalary.Length).Replace("：", "").Replace(":", "");
                        if (rSalary.Length > 50)
                        {
                            rSalary = rSalary.Substring(0, 50);
                        }
                    }
                }
                if (rSalary.Trim() == "")
                {
                    rSalary = pb.GetNianXin(getTxt);
                }

                //目前薪资
                if (rSalary.Trim() == "" && keyword5_chj38 > 0)
                {
                    // Last fallback, the text after 目前薪资. When no label follows, the rest of the
                    // text is taken. A value over three characters keeps its first two, and
                    // numeric ones are multiplied by 10000: '15万以上' gives '15', then 150000.
                    int i1 = 1000000;
                    foreach (FlagItem getFlag in flagList)
                    {
                        if (getFlag.Index > keyword5_chj38 && getFlag.Index < i1)
                        {
                            i1 = getFlag.Index;
                        }
                    }
                    if (i1 - keyword5_chj38 - keyword5.Length < getTxt.Length)
                    {
                        rSalary = getTxt.Substring(keyword5_chj38 + keyword5.Length, i1 - keyword5_chj38 - keyword5.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (i1 == 1000000)
                    {
                        rSalary = getTxt.Substring(keyword5_chj38 + keyword5.Length, getTxt.Length - keyword5_chj38 - keyword5.Length).Replace("'", "''");
                    }
                    if (rSalary.Length > 3)
                    {
                        rSalary = rSalary.Substring(0, 2);

                        if (GetBaseInfo.IsNum(rSalary))
                        {
                            rSalary = Convert.ToString(int.Parse(rSalary) * 10000);
                        }
                    }
                }
                string sqEduca = "";
                // Education section text from 教育背景, 教育经历 or 教育培训, whichever is found first in that
                // order. 专业, and for 教育背景 also 毕业院校, are skipped as bounds, since they appear
                // inside the section and would cut it at its first entry.
                if (jybj_chj7 > 0)
                {
                    int bEdu1 = 1000000;
                    foreach (FlagItem getFlag in flagList)
                    {
                        if (getFlag.Index > jybj_chj7 && getFlag.Index < bEdu1 && getFlag.Value != "专业" && getFlag.Value != "毕业院校")
                        {
                            bEdu1 = getFlag.Index;
                        }
                    }
                    if (bEdu1 - jybj_chj7 - jybj.Length < getTxt.Length)
                    {
                        sqEduca = getTxt.Substring(jybj_chj7 + jybj.Length, bEdu1 - jybj_chj7 - jybj.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (bEdu1 == 1000000)
                    {
                        // With no later label, the rest of the text is taken and capped at 400
                        // characters.
                        sqEduca = getTxt.Substring(jybj_chj7 + jybj.Length, getTxt.Length - jybj_chj7 - jybj.Length).Replace("'", "''");

                        if (sqEduca.Length > 400)
                        {
                            sqEduca = sqEduca.Substring(0, 400);
                        }
                    }
                }
                else if (jyjl_chj8 > 0)
                {
                    int bEdu1 = 1000000;
                    foreach (FlagItem getFlag in flagList)
                    {
                        if (getFlag.Index > jyjl_chj8 && getFlag.Index < bEdu1 && getFlag.Value != "专业")
                        {
                            bEdu1 = getFlag.Index;
                        }
                    }
                    if (bEdu1 - jyjl_chj8 - jyjl.Length < getTxt.Length)
                    {
                        sqEduca = getTxt.Substring(jyjl_chj8 + jyjl.Length, bEdu1 - jyjl_chj8 - jyjl.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (bEdu1 == 1000000)
                    {
                        sqEduca = getTxt.Substring(jyjl_chj8 + jyjl.Length, getTxt.Length - jyjl_chj8 - jyjl.Length).Replace("'", "''");
                        if (sqEduca.Length > 400)
                        {
                            sqEduca = sqEduca.Substring(0, 400);
                        }
                    }
                }
                else if (jypx_chj24 > 0)
                {
                    int bEdu1 = 1000000;
                    foreach (FlagItem getFlag in flagList)
                    {
                        if (getFlag.Index > jypx_chj24 && getFlag.Index < bEdu1 && getFlag.Value != "专业")
                        {
                            bEdu1 = getFlag.Index;
                        }
                    }
                    if (bEdu1 - jypx_chj24 - jypx.Length < getTxt.Length)
                    {
                        sqEduca = getTxt.Substring(jypx_chj24 + jypx.Length, bEdu1 - jypx_chj24 - jypx.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (bEdu1 == 1000000)
                    {
                        sqEduca = getTxt.Substring(jypx_chj24 + jypx.Length, getTxt.Length - jypx_chj24 - jypx.Length).Replace("'", "''");
                        if (sqEduca.Length > 400)
                        {
                            sqEduca = sqEduca.Substring(0, 400);
                        }
                    }
                }

                // sqEduca is written into the later UPDATE statement without further escaping, so
                // single quotes are doubled here.
                sqEduca = sqEduca.Replace("'", "''");
                string phEducation = "";
                // The education level is read first from the section text, then from the whole
                // text. 未填写 (not filled in) counts as missing.
                if (sqEduca != "")
                {
                    phEducation = pb.getXueLiWgx2(sqEduca);
                }
                if (phEducation == "" || phEducation == "未填写")
                {
                    phEducation = pb.getXueLiWgx2(getTxt);
                }
                // Label fallbacks: the text after 学历以及专业 (with 专业 skipped as a bound) or after 学历.
                // A result over 20 characters is discarded as not being a level.
                if (phEducation == "" || phEducation == "未填写")
                {
                    if (nlkn > 0)
                    {
                        int bEdu1 = 1000000;
                        foreach (FlagItem getFlag in flagList)
                        {
                            if (getFlag.Index > nlkn && getFlag.Index < bEdu1 && getFlag.Value != zhuanye)
                            {
                                bEdu1 = getFlag.Index;
                            }
                        }
                        if (bEdu1 != 1000000)
                        {
                            phEducation = getTxt.Substring(nlkn + xueliJZY.Length, bEdu1 - nlkn - xueliJZY.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (xLi > 0)
                    {
                        int bEdu1 = 1000000;
                        foreach (FlagItem getFlag in flagList)
                        {
                            if (getFlag.Index > xLi && getFlag.Index < bEdu1)
                            {
                                bEdu1 = getFlag.Index;
                            }
                        }
                        if (bEdu1 - xLi - education.Length < getTxt.Length)
                        {
                            phEducation = getTxt.Substring(xLi + education.Length, bEdu1 - xLi - education.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    if (phEducation.Length > 20)
                    {
                        phEducation = "";
                    }
                }
                //读取招聘时间
                string phAppr_LastUpdateDate = "";
                // phAppr_DateCreated is the current time, stored as A0117. phAppr_LastUpdateDate
                // stays empty and is stored as A0116.
                DateTime dNow = System.DateTime.Now;
                string phAppr_DateCreated = dNow.ToString("yyyy-MM-dd HH:mm:ss");


                // With no mobile from the helpers, the text after 移动电话 is used. It runs up to the
                // next label, or to the end of the text when there is none.
                if (Phone > 0 && Mobile.Trim() == "")
                {
                    int n1 = 1000000;
                    foreach (FlagItem getFlag in flagList)
                    {
                        // '电话' is skipped as a bound because it occurs inside 移动电话, 家庭电话 and 公司电话.
                        // A '电话' position just after the label start would otherwise end the value
                        // immediately.
                        if (getFlag.Index > Phone && getFlag.Index < n1 && getFlag.Value != "电话")
                        {
                            n1 = getFlag.Index;
                        }
                    }
                    if (n1 - Phone - appr_Phone.Length < getTxt.Length)
                    {
                        Mobile = getTxt.Substring(Phone + appr_Phone.Length, n1 - Phone - appr_Phone.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (n1 == 1000000)
                    {
                        Mobile = getTxt.Substring(Phone + appr_Phone.Length, getTxt.Length - Phone - appr_Phone.Length).Replace("：", "").Replace(":", "");
                    }
                }

                //输出电话
                if (Mobile.Trim() == "")
                {
                    // Still no number: the text after 联系电话 is tried, then bare 电话, then 手机. 电话 is
                    // skipped as a bound after 联系电话, which contains it.
                    if (phone > 0)
                    {
                        int ipb1 = 1000000;
                        foreach (FlagItem getFlag in flagList)
                        {
                            if (getFlag.Index > phone && getFlag.Index < ipb1 && getFlag.Value != keyword)
                            {
                                ipb1 = getFlag.Index;
                            }
                        }
                        // With no later bound, up to 8 characters after the label are taken
                        // ("手机" takes up to 11, the length of a mobile number).
                        if (ipb1 == 1000000 || ipb1 - phone - linkTel.Length > getTxt.Length)
                        {
                            Mobile = getTxt.Substring(phone + linkTel.Length, Math.Min(8, getTxt.Length - phone - linkTel.Length)).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            Mobile = getTxt.Substring(phone + linkTel.Length, ipb1 - phone - linkTel.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (zwdh > 0)
                    {
                        int ipb1 = 1000000;
                        foreach (FlagItem getFlag in flagList)
                        {
                            if (getFlag.Index > zwdh && getFlag.Index < ipb1)
                            {
                                ipb1 = getFlag.Index;
                            }
                        }
                        if (ipb1 == 1000000 || ipb1 - zwdh - keyword.Length > getTxt.Length)
                        {
                            Mobile = getTxt.Substring(zwdh + keyword.Length, Math.Min(8, getTxt.Length - zwdh - keyword.Length)).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            Mobile = getTxt.Substring(zwdh + keyword.Length, ipb1 - zwdh - keyword.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (sj_chj12 > 0)
                    {
                        int ipb1 = 1000000;
                        foreach (FlagItem getFlag in flagList)
                        {
                            if (getFlag.Index > sj_chj12 && getFlag.Index < ipb1)
                            {
                                ipb1 = getFlag.Index;
                            }
                        }
                        if (ipb1 == 1000000 || ipb1 - sj_chj12 - sj.Length > getTxt.Length)
                        {
                            Mobile = getTxt.Substring(sj_chj12 + sj.Length, Math.Min(11, getTxt.Length - sj_chj12 - sj.Length)).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            Mobile = getTxt.Substring(sj_chj12 + sj.Length, ipb1 - sj_chj12 - sj.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                // A value over 20 characters that starts with 1 keeps its first 11 characters, the
                // length of a mobile number; any other long value is dropped.
                if (Mobile.Length > 20 && Mobile.Substring(0, 1) == "1")
                {
                    Mobile = Mobile.Substring(0, 11);
                }
                else if (Mobile.Length > 20)
                {
                    Mobile = "";
                }
                else
                {
                    // Removes every character outside \x00-\xff and every ASCII letter, leaving
                    // digits, punctuation and spaces. Example: 'Tel 010-1234' becomes ' 010-1234'.
                    Mobile = System.Text.RegularExpressions.Regex.Replace(Mobile, @"[^\x00-\xff]{0,1}[a-zA-Z]{0,1}", "");
                }
                if (Mobile.Length > 20)
                {
                    Mobile = Mobile.Substring(0, 18);
                }
                // When the mobile number appears inside the e-mail text before the end of its local
                // part, the number and anything before it are removed. At position 0 this happens
                // only if the local part is longer than 15 characters. The same check runs twice so
                // that a second pass can clean what the first left.
                if (Email.Trim() != "" && Mobile.Trim() != "")
                {
                    if (Email.IndexOf(Mobile) == 0)
                    {
                        int iTemp = Email.IndexOf("@");
                        if (iTemp > 0 && Email.Substring(0, iTemp).Length > 15)
                        {
                            Email = Email.Replace(Mobile, "");
                        }
                    }
                    else if (Email.Trim() != "" && Mobile.Trim() != "" && Email.IndexOf(Mobile) > 0)
                    {
                        int iTemp = Email.IndexOf(Mobile);
                        if (iTemp > 0 && Email.Length > iTemp && Email.IndexOf("@") > iTemp + Mobile.Length)
                        {
                            Email = Email.Substring(iTemp, Email.Length - iTemp).Replace(Mobile.Trim(), "");
                        }
                    }
                    if (Email.Trim() != "" && Mobile.Trim() != "" && Email.IndexOf(Mobile) == 0)
                    {
                        int iTemp = Email.IndexOf("@");
                        if (iTemp > 0 && Email.Substring(0, iTemp).Length > 15)
                        {
                            Email = Email.Replace(Mobile, "");
                        }
                    }
                    else if (Email.Trim() != "" && Mobile.Trim() != "" && Email.IndexOf(Mobile) > 0)
                    {
                        int iTemp = Email.IndexOf(Mobile);
                        if (iTemp > 0 && Email.Length > iTemp && Email.IndexOf("@") > iTemp + Mobile.Length)
                        {
                            Email = Email.Substring(iTemp, Email.Length - iTemp).Replace(Mobile.Trim(), "");
                        }
                    }
                }

                string phResume = "";
                // Place of household registration is tried in order: 户口所在地, 户口 (only when it
                // appears after the 姓名 label), 原籍, 籍贯, 户籍. The later labels need a following label
                // to bound the value.
                if (hkszd_chj22 > 0)
                {
                    int n1 = 1000000;
                    foreach (FlagItem getFlag in flagList)
                    {
                        if (getFlag.Index > hkszd_chj22 && getFlag.Index < n1)
                        {
                            n1 = getFlag.Index;
                        }
                    }
                    // With no usable bound, up to 4 characters after "户口所在地" are taken.
                    if (n1 == 1000000 || n1 - hkszd_chj22 - hkszd.Length > getTxt.Length || n1 - hkszd_chj22 - hkszd.Length < 0)
                    {
                        phResume = getTxt.Substring(hkszd_chj22 + hkszd.Length, Math.Min(4, getTxt.Length - hkszd_chj22 - hkszd.Length)).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        phResume = getTxt.Substring(hkszd_chj22 + hkszd.Length, n1 - hkszd_chj22 - hkszd.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (hKou > 0 && hKou > Name)
                {
                    int hh1 = 1000000;
                    foreach (FlagItem getFlag in flagList)
                    {
                        if (getFlag.Index > hKou && getFlag.Index < hh1)
                        {
                            hh1 = getFlag.Index;
                        }
                    }
                    if (hh1 != 1000000)
                    {
                        phResume = getTxt.Substring(hKou + hukou.Length, hh1 - hKou - hukou.Length).Replace("：", "").Replace(":", "");
                    }

                }
                else if (chj1 > 0)
                {
                    int n1 = 1000000;
                    foreach (FlagItem getFlag in flagList)
                    {
                        if (getFlag.Index > chj1 && getFlag.Index < n1)
                        {
                            n1 = getFlag.Index;
                        }
                    }
                    if (n1 != 1000000)
                    {
                        phResume = getTxt.Substring(chj1 + yuanji.Length, n1 - chj1 - yuanji.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (jg_chj19 > 0)
                {
                    int n1 = 1000000;
                    foreach (FlagItem getFlag in flagList)
                    {
                        if (getFlag.Index > jg_chj19 && getFlag.Index < n1)
                        {
                            n1 = getFlag.Index;
                        }
                    }
                    if (n1 != 1000000)
                    {
                        phResume = getTxt.Substring(jg_chj19 + jg.Length, n1 - jg_chj19 - jg.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (hj_chj27 > 0)
                {
                    int n1 = 1000000;
                    foreach (FlagItem getFlag in flagList)
                    {
                        if (getFlag.Index > hj_chj27 && getFlag.Index < n1)
                        {
                            n1 = getFlag.Index;
                        }
                    }
                    if (n1 != 1000000)
                    {
                        phResume = getTxt.Substring(hj_chj27 + hj.Length, n1 - hj_chj27 - hj.Length).Replace("：", "").Replace(":", "");
                    }
                }

                // A value over 100 characters is cut to its first two characters.
                if (phResume.Length > 100)
                {
                    phResume = phResume.Substring(0, 2);
                }

                // Values in column order A0101 to A0124: name, sex, birthday, address, salary, an
                // empty A0110 (filled after the insert), e-mail, the two timestamps, mobile, years
                // of experience, registration place, A0125 and education level.
                baseValues = "'" + phNamem.Replace("'", "''") + "','" + Sex + "'," +
                    "'" + phBirthday.Replace("'", "''") + "','" + rAddress.Replace("'", "''") + "','" + rSalary.Replace("'", "''") + "'";
                baseValues = baseValues + ",'','" + Email.Replace("'", "''") + "','" + phAppr_LastUpdateDate + "','" + phAppr_DateCreated + "','" + Mobile.Replace("'", "''") + "'";
                baseValues = baseValues + ",'" + Nianxian.Replace("'", "''") + "','" + phResume.Replace("'", "''") + "','" + phA0125 + "','" + phEducation.Replace("'", "''") + "'";

                // Empty at insert time. After the insert it is computed from the work-experience
                // slice and written to A0201 by a separate UPDATE.
                string s_beginYear = "";
                // When 目标职能 is absent, 寻求职位 is used instead. Both labels are four characters, so
                // the zwmb.Length used below fits either.
                if (mbzn < 0)
                {
                    mbzn = pb.GetMatchIndex("寻求职位", getTxt);
                }

                string s_hy = "";
                string s_mb = "";
                string s_sr = "";
                string s_qzyx = "";

                // Target location: the text after 目标地点, used only when a later label bounds it.
                if (pkjh > 0)
                {
                    int n1 = 1000000;
                    foreach (FlagItem getFlag in flagList)
                    {
                        if (getFlag.Index > pkjh && getFlag.Index < n1)
                        {
                            n1 = getFlag.Index;
                        }
                    }
                    if (n1 != 1000000)
                    {
                        s_mb = getTxt.Substring(pkjh + mbdd.Length, n1 - pkjh - mbdd.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Expected salary: the text after 期望工资, or else after 期望月薪：, capped at 20
                // characters.
                if (fkcl > 0)
                {
                    int n1 = 1000000;
                    foreach (FlagItem getFlag in flagList)
                    {
                        if (getFlag.Index > fkcl && getFlag.Index < n1)
                        {
                            n1 = getFlag.Index;
                        }
                    }
                    if (n1 != 1000000)
                    {
                        s_sr = getTxt.Substring(fkcl + qwgz.Length, n1 - fkcl - qwgz.Length).Replace("：", "").Replace(":", "");
                    }
                    if (s_sr.Length > 20)
                    {
                        s_sr = s_sr.Substring(0, 20);
                    }
                }
                else if (wsqyxz_chj34 > 0)
                {
                    int n1 = 1000000;
                    foreach (FlagItem getFlag in flagList)
                    {
                        if (getFlag.Index > wsqyxz_chj34 && getFlag.Index < n1)
                        {
                            n1 = getFlag.Index;
                        }
                    }
                    if (n1 != 1000000)
                    {
                        s_sr = getTxt.Substring(wsqyxz_chj34 + wsqyxz.Length, n1 - wsqyxz_chj34 - wsqyxz.Length).Replace("：", "").Replace(":", "");
                    }
                    if (s_sr.Length > 20)
                    {
                        s_sr = s_sr.Substring(0, 20);
                    }
                }

                // Desired job: the text after the target-function label, requiring a positive
                // length inside the text.
                if (mbzn > 0)
                {
                    int n1 = 1000000;
                    foreach (FlagItem getFlag in flagList)
                    {
                        if (getFlag.Index > mbzn && getFlag.Index < n1)
                        {
                            n1 = getFlag.Index;
                        }
                    }
                    if (n1 - mbzn - zwmb.Length > 0 && n1 - mbzn - zwmb.Length < getTxt.Length)
                    {
                        s_qzyx = getTxt.Substring(mbzn + zwmb.Length, n1 - mbzn - zwmb.Length).Replace("：", "").Replace(":", "");
                    }
                }

                // Expected industry, taken from 期望行业 only when 希望行业 is absent, capped at 500
                // characters.
                if (ywdd_chj20 < 0 && jBiz > 0)
                {
                    int n1 = 1000000;
                    foreach (FlagItem getFlag in flagList)
                    {
                        if (getFlag.Index > jBiz && getFlag.Index < n1)
                        {
                            n1 = getFlag.Index;
                        }
                    }
                    if (n1 != 1000000 && n1 - jBiz - wish_jobBiz.Length > 0)
                    {
                        s_hy = getTxt.Substring(jBiz + wish_jobBiz.Length, n1 - jBiz - wish_jobBiz.Length).Replace("：", "").Replace(":", "");
                        if (s_hy.Length > 500)
                        {
                            s_hy = s_hy.Substring(0, 500);
                        }
                    }
                }

                if (s_hy.Length > 500)
                {
                    s_hy = s_hy.Substring(0, 300);
                }
                // The target location falls back to 期望工作地点 only when 目标地点 was not found. A value
                // over 90 characters is then cut to its first two characters.
                if (pkjh < 0 && jAddr > 0)
                {
                    int n1 = 1000000;
                    foreach (FlagItem getFlag in flagList)
                    {
                        if (getFlag.Index > jAddr && getFlag.Index < n1)
                        {
                            n1 = getFlag.Index;
                        }
                    }
                    if (n1 != 1000000 && n1 - jAddr - wish_jobAddr.Length > 0)
                    {
                        s_mb = getTxt.Substring(jAddr + wish_jobAddr.Length, n1 - jAddr - wish_jobAddr.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (s_mb.Length > 90)
                {
                    s_mb = s_mb.Substring(0, 2);
                }
                // The desired job falls back to 期望职位 only when no target-function label was found;
                // it is capped at 100 characters.
                if (mbzn < 0 && wish > 0)
                {
                    int n1 = 1000000;
                    foreach (FlagItem getFlag in flagList)
                    {
                        if (getFlag.Index > wish && getFlag.Index < n1)
                        {
                            n1 = getFlag.Index;
                        }
                    }
                    if (n1 != 1000000 && n1 - wish - wish_jobName.Length > 0)
                    {
                        s_qzyx = getTxt.Substring(wish + wish_jobName.Length, n1 - wish - wish_jobName.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (s_qzyx.Length > 100)
                {
                    s_qzyx = s_qzyx.Substring(0, 100);
                }
                // s_qzyx is written into the INSERT without further escaping, so single quotes are
                // doubled here.
                s_qzyx = s_qzyx.Replace("'", "''");
                string s_zz = "";
                // Current company, tried in order: 公司名称：, ']公司：', 公司：, 现工作单位：. A bare 公司： position
                // is skipped as a bound for the first two labels. ']' and colons are removed, and
                // each branch has its own length cap.
                if (keyword12_chj45 > 0)
                {
                    int n1 = 1000000;
                    foreach (FlagItem getFlag in flagList)
                    {
                        if (getFlag.Index > keyword12_chj45 && getFlag.Index < n1 && getFlag.Value != keywordName1)
                        {
                            n1 = getFlag.Index;
                        }
                    }
                    if (n1 != 1000000 && n1 - keyword12_chj45 - keyword12.Length > 0)
                    {
                        s_zz = getTxt.Substring(keyword12_chj45 + keyword12.Length, n1 - keyword12_chj45 - keyword12.Length).Replace("：", "").Replace("]", "");
                        if (s_zz.Length > 30)
                        {
                            s_zz = s_zz.Substring(0, 26);
                        }
                    }
                }
                else if (keyword55_chj55 > 0)
                {
                    int n1 = 1000000;
                    foreach (FlagItem getFlag in flagList)
                    {
                        if (getFlag.Index > keyword55_chj55 && getFlag.Index < n1 && getFlag.Value != keywordName1)
                        {
                            n1 = getFlag.Index;
                        }
                    }
                    if (n1 != 1000000 && n1 - keyword55_chj55 - keyword55.Length > 0)
                    {
                        s_zz = getTxt.Substring(keyword55_chj55 + keyword55.Length, n1 - keyword55_chj55 - keyword55.Length).Replace("：", "").Replace("]", "");
                        if (s_zz.Length > 99)
                        {
                            s_zz = s_zz.Substring(0, 99);
                        }
                    }
                }
                else if (gs_chj > 0)
                {
                    int n1 = 1000000;
                    foreach (FlagItem getFlag in flagList)
                    {
                        if (getFlag.Index > gs_chj && getFlag.Index < n1)
                        {
                            n1 = getFlag.Index;
                        }
                    }
                    if (n1 != 1000000 && n1 - gs_chj - keywordName1.Length > 0)
                    {
                        s_zz = getTxt.Substring(gs_chj + keywordName1.Length, n1 - gs_chj - keywordName1.Length).Replace("：", "").Replace("目前", "");
                        if (s_zz.Length > 99)
                        {
                            s_zz = s_zz.Substring(0, 99);
                        }
                    }
                }
                else if (keyword17_chj52 > 0)
                {
                    int n1 = 1000000;
                    foreach (FlagItem getFlag in flagList)
                    {
                        if (getFlag.Index > keyword17_chj52 && getFlag.Index < n1)
                        {
                            n1 = getFlag.Index;
                        }
                    }
                    if (n1 != 1000000 && n1 - keyword17_chj52 - keyword17.Length > 0)
                    {
                        s_zz = getTxt.Substring(keyword17_chj52 + keyword17.Length, n1 - keyword17_chj52 - keyword17.Length).Replace("：", "");
                        if (s_zz.Length > 99)
                        {
                            s_zz = s_zz.Substring(0, 30);
                        }
                    }
                }

                string s_zp = "";
                // Current position, tried in order: 所任职位：, 现任职务：, 职务：, the 职位： position after 公司：,
                // 岗位名称. When none of these labels is present, Get51jobA0206 fills s_zp through its
                // ref argument.
                if (keyword13_chj47 > 0)
                {
                    int n1 = 1000000;
                    foreach (FlagItem getFlag in flagList)
                    {
                        if (getFlag.Index > keyword13_chj47 && getFlag.Index < n1)
                        {
                            n1 = getFlag.Index;
                        }
                    }
                    if (n1 != 1000000 && n1 - keyword13_chj47 - keyword13.Length > 0)
                    {
                        s_zp = getTxt.Substring(keyword13_chj47 + keyword13.Length, n1 - keyword13_chj47 - keyword13.Length).Replace("：", "");
                        if (s_zp.Length > 20)
                        {
                            s_zp = s_zp.Substring(0, 12).Replace("期望", "");
                        }
                    }
                }
                else if (keyword18_chj53 > 0)
                {
                    int n1 = 1000000;
                    foreach (FlagItem getFlag in flagList)
                    {
                        if (getFlag.Index > keyword18_chj53 && getFlag.Index < n1)
                        {
                            n1 = getFlag.Index;
                        }
                    }
                    if (n1 != 1000000 && n1 - keyword18_chj53 - keyword18.Length > 0)
                    {
                        s_zp = getTxt.Substring(keyword18_chj53 + keyword18.Length, n1 - keyword18_chj53 - keyword18.Length).Replace("：", "");
                        if (s_zp.Length > 20)
                        {
                            s_zp = s_zp.Substring(0, 12).Replace("期望", "");
                        }
                    }
                }
                else if (keyword6_chj39 > 0)
                {
                    int n1 = 1000000;
                    foreach (FlagItem getFlag in flagList)
                    {
                        if (getFlag.Index > keyword6_chj39 && getFlag.Index < n1)
                        {
                            n1 = getFlag.Index;
                        }
                    }
                    if (n1 != 1000000)
                    {
                        s_zp = getTxt.Substring(keyword6_chj39 + keyword6.Length, n1 - keyword6_chj39 - keyword6.Length).Replace("：", "");
                        if (s_zp.Length > 20)
                        {
                            s_zp = s_zp.Substring(0, 12).Replace("所在", "");
                        }
                    }
                }
                else if (zw_chj > 0)
                {
                    int n1 = 1000000;
                    foreach (FlagItem getFlag in flagList)
                    {
                        if (getFlag.Index > zw_chj && getFlag.Index < n1)
                        {
                            n1 = getFlag.Index;
                        }
                    }
                    if (n1 != 1000000)
                    {
                        s_zp = getTxt.Substring(zw_chj + keywordName2.Length, n1 - zw_chj - keywordName2.Length).Replace("：", "");
                        if (s_zp.Length > 20)
                        {
                            s_zp = s_zp.Substring(0, 12).Replace("期望", "");
                        }
                        s_zp = s_zp.Replace("最高", "");
                    }
                }
                else if (keyword11_chj44 > 0)
                {
                    int n1 = 1000000;
                    foreach (FlagItem getFlag in flagList)
                    {
                        if (getFlag.Index > keyword11_chj44 && getFlag.Index < n1)
                        {
                            n1 = getFlag.Index;
                        }
                    }
                    if (n1 != 1000000 && n1 - keyword11_chj44 - keyword11.Length > 0)
                    {
                        s_zp = getTxt.Substring(keyword11_chj44 + keyword11.Length, n1 - keyword11_chj44 - keyword11.Length).Replace("：", "");
                        if (s_zp.Length > 20)
                        {
                            // For 岗位名称, a long value is cut before 月薪 when that word appears;
                            // otherwise it keeps 12 characters, without 期望.
                            int iYx = s_zp.IndexOf("月薪");
                            if (iYx > 0 && iYx < s_zp.Length)
                            {
                                s_zp = s_zp.Substring(0, iYx);
                            }
                            else
                            {
                                s_zp = s_zp.Substring(0, 12).Replace("期望", "");
                            }
                        }
                    }
                }
                else
                {
                    Get51jobA0206(getTxt, ref s_zp);
                }
                if (s_zp.Trim() == "")
                {
                    // Still empty: the text between '所任职位：' and '工作地点：', limited to 2 to 25 CJK
                    // characters, brackets or slashes.
                    reGZSJ = new Regex("所任职位：[\\u4e00-\\u9fa5\\（\\/\\）]{2,25}工作地点：");
                    maGZSJ = reGZSJ.Match(getTxt);
                    grtGZSJ = maGZSJ.Groups;
                    s_zp = grtGZSJ[0].Value;
                    if (s_zp.Trim() != "")
                    {
                        s_zp = s_zp.Replace("所任职位：", "").Replace("工作地点：", "");
                    }
                }
                // A position over 30 characters is cut to its first ten.
                if (s_zp.Length > 30)
                {
                    s_zp = s_zp.Substring(0, 10);
                }

                TDataAccess rDa = new TDataAccess();
                Boolean blResult = false;
                try
                {
                    string rCreUser = "";
                    rCreUser = getUser;
                    // getDate is normalised to yyyy-MM-dd HH:mm:ss. A value Convert.ToDateTime
                    // cannot parse throws here, so the handler below returns false before any
                    // insert.
                    if (getDate == "")
                    {
                        getDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        getDate = Convert.ToDateTime(getDate).ToString("yyyy-MM-dd HH:mm:ss");
                    }

                    allValues = "";
                    // Values in the order of rSQL. First come the five A02xx columns (begin year,
                    // location, industry, desired job, expected salary), then baseValues, then
                    // creator, subject, date, marital status, company (F4) and position (A0206).
                    allValues = allValues + "'" + s_beginYear + "','" + s_mb.Replace("'", "''") + "'";
                    allValues = allValues + ",'" + s_hy.Replace("'", "''") + "','" + s_qzyx + "','" + s_sr.Replace("'", "''") + "'";
                    allValues = allValues + "," + baseValues + ",'" + rCreUser.Replace("'", "''") + "','" + getSubject.Replace("'", "''") + "','" + getDate + "','" + phMarry + "','" + s_zz.Replace("'", "''") + "','" + s_zp.Replace("'", "''") + "' ";

                    string rSQL = "";
                    rSQL = "A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103";
                    rSQL = rSQL + ",A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,subject,RDate,A0105,F4,A0206 ";

                    // 25 columns in all, matching the 5 + 14 + 6 values assembled above.
                    string SQL = "insert into ZPResumeInfo(" + rSQL + ")values(" + allValues + ")";
                    string maxIDSQL = "";
                    // The batch ends with SELECT @@IDENTITY, and the scalar result is used as the
                    // new row's ID in every statement that follows.
                    maxIDSQL = SQL + "; select @@IDentity";
                    object maxID = rDa.ExecuteScalar(maxIDSQL);

                    // A null result counts as a failed insert. Once an ID exists, blResult stays
                    // true even if later updates fail, since their failures are swallowed.
                    if (maxID != null)
                    {
                        blResult = true;
                        try
                        {
                            string gRusqlUpdate = "";
                            // These variables receive heading positions: grJobExp gets 自我评价, grEdu
                            // the project heading, grCerti the education heading, grCert
                            // certificates. Each is also added to flagList so it can end the
                            // work-experience slice below.
                            int grJobExp, grEdu, grCerti, grCert, grLanguage, grIT, grTrainning;
                            grJobExp = -1;
                            grEdu = -1;
                            grCerti = -1;
                            grCert = -1;
                            grLanguage = -1;
                            grIT = -1;
                            grTrainning = -1;

                            string grExper = "";
                            grExper = getTxt;

                            grJobExp = pb.GetMatchIndex(strAppraise, grExper);
                            flagList.Add(new FlagItem(grJobExp, strAppraise));

                            grEdu = pb.GetMatchIndex(strProject, grExper);
                            flagList.Add(new FlagItem(grEdu, strProject));

                            // When 教育经历 is absent, strEdu switches to 教育背景 and that position is
                            // flagged instead.
                            grCerti = pb.GetMatchIndex(strEdu, grExper);
                            if (grCerti < 0)
                            {
                                strEdu = "教育背景";
                                grCerti = pb.GetMatchIndex(strEdu, grExper);
                                flagList.Add(new FlagItem(grCerti, strEdu));
                            }
                            else
                            {
                                flagList.Add(new FlagItem(grCerti, strEdu));
                            }

                            grCert = pb.GetMatchIndex(strCert, grExper);
                            flagList.Add(new FlagItem(grCert, strCert));
                            // The language heading is searched from the education heading on, or
                            // else from the work-experience position, so an earlier language
                            // mention is not used as a bound.
                            if (grCerti > 0)
                            {
                                grLanguage = grExper.IndexOf(strLangu, grCerti);
                                flagList.Add(new FlagItem(grLanguage, strLangu));
                            }
                            else if (gzjy_chj > 0)
                            {
                                grLanguage = grExper.IndexOf(strLangu, gzjy_chj);
                                flagList.Add(new FlagItem(grLanguage, strLangu));
                            }
                            else
                            {
                                grLanguage = pb.GetMatchIndex(strLangu, grExper);
                                flagList.Add(new FlagItem(grLanguage, strLangu));
                            }


                            grIT = pb.GetMatchIndex(strIt, grExper);
                            flagList.Add(new FlagItem(grIT, strIt));

                            grTrainning = pb.GetMatchIndex(strTrainning, grExper);
                            flagList.Add(new FlagItem(grTrainning, strTrainning));

                            string strZJGZNX = "";
                            string strSuperWork = "";
                            // GetF2 result goes to F2. When it is over 20 characters, only its
                            // first eight are kept.
                            strSuperWork = pb.GetF2(getTxt);
                            if (strSuperWork.Length > 20)
                            {
                                strSuperWork = strSuperWork.Substring(0, 8);
                            }
                            // Work-experience slice: from the end of the 工作经历 heading (or else
                            // 工作经验) to the nearest later label, now including the section headings
                            // added above. 居住地 and 专业 are skipped as bounds, since they can appear
                            // inside job entries. With no later label, the rest is taken, capped
                            // at 800 characters.
                            if (gzjl_chj > 0)
                            {
                                int n1 = 1000000;
                                foreach (FlagItem getFlag in flagList)
                                {
                                    if (getFlag.Index > gzjl_chj && getFlag.Index < n1 && getFlag.Value != address && getFlag.Value != zhuanye)
                                    {
                                        n1 = getFlag.Index;
                                    }
                                }
                                if (n1 != 1000000 && n1 - gzjl_chj - gzjl.Length < grExper.Length)
                                {
                                    strZJGZNX = grExper.Substring(gzjl_chj + gzjl.Length, n1 - gzjl_chj - gzjl.Length).Replace("'", "''");
                                }
                                else if (n1 == 1000000)
                                {
                                    strZJGZNX = grExper.Substring(gzjl_chj + gzjl.Length, grExper.Length - gzjl_chj - gzjl.Length).Replace("'", "''");
                                    if (strZJGZNX.Length > 800)
                                    {
                                        strZJGZNX = strZJGZNX.Substring(0, 800);
                                    }
                                }
                            }
                            else if (gzjy_chj > 0)
                            {
                                int n1 = 1000000;
                                foreach (FlagItem getFlag in flagList)
                                {
                                    if (getFlag.Index > gzjy_chj && getFlag.Index < n1 && getFlag.Value != address && getFlag.Value != zhuanye)
                                    {
                                        n1 = getFlag.Index;
                                    }
                                }
                                if (n1 != 1000000 && n1 - gzjy_chj - gongzuonianxian.Length < grExper.Length)
                                {
                                    strZJGZNX = grExper.Substring(gzjy_chj + gongzuonianxian.Length, n1 - gzjy_chj - gongzuonianxian.Length).Replace("'", "''");
                                }
                                else if (n1 == 1000000)
                                {
                                    strZJGZNX = grExper.Substring(gzjy_chj + gongzuonianxian.Length, grExper.Length - gzjy_chj - gongzuonianxian.Length).Replace("'", "''");
                                    if (strZJGZNX.Length > 800)
                                    {
                                        strZJGZNX = strZJGZNX.Substring(0, 800);
                                    }
                                }
                            }

                            // Company fallbacks, each used only while F4 is still blank: the first
                            // company from the segment loop, GetF4 on the work slice, GetF4 on the
                            // whole text, then GetF4ForChinaHR on the raw work section and on the
                            // whole text.
                            if (s_zz.Trim() == "")
                            {
                                s_zz = grResumeCompany;
                            }
                            if (strZJGZNX.Trim() != "")
                            {
                                // The begin year is derived from the work slice only; with an
                                // empty slice, A0201 is set back to an empty string.
                                s_beginYear = pb.GetBeginWorkYear(strZJGZNX);
                                if (s_zz.Trim() == "")
                                {
                                    s_zz = pb.GetF4(strZJGZNX);
                                }
                            }

                            if (s_zz.Trim() == "")
                            {
                                s_zz = pb.GetF4(getTxt);
                                if (s_zz.Trim() == "")
                                {
                                    if (rExper.Trim() != "")
                                    {
                                        s_zz = pb.GetF4ForChinaHR(rExper);
                                    }
                                    if (s_zz == "")
                                    {
                                        s_zz = pb.GetF4ForChinaHR(getTxt);
                                    }
                                }
                            }

                            // A company value is cut before 行业 (industry) when that word appears
                            // past its first character.
                            if (s_zz != "")
                            {
                                int in3 = s_zz.IndexOf("行业");
                                if (in3 > 0)
                                {
                                    s_zz = s_zz.Substring(0, in3);
                                }
                            }

                            // Removes '?' from the position, name and birthday columns. It also
                            // sets the company, A0125 to the row's own ID, the begin year, A0110
                            // to the education text, and F2. F1 comes from a parameter.
                            string finSQL = "update ZPResumeInfo set A0206=replace(A0206,'?','')" +
                                ",a0101=replace(a0101,'?','')" +
                                ",A0103=replace(A0103,'?','')" +
                            ",F4='" + s_zz.Replace("'", "''") + "'" +
                            ",A0125='" + maxID.ToString() + "'" +
                            ",A0201='" + s_beginYear.Replace("'", "''") + "'" +
                            ",A0110='" + sqEduca + "',F1=@strF2,F2='" + strSuperWork.Replace("'", "''") + "'";
                            finSQL = finSQL + " where ID=" + maxID.ToString();

                            // The work slice is passed as a text parameter rather than as a
                            // literal; straight single quotes are turned into typographic ones.
                            SqlCommand command = new SqlCommand(finSQL);
                            SqlParameter parm2 = command.Parameters.Add("@strF2", SqlDbType.Text);
                            parm2.Value = strZJGZNX.Replace("'", "’");
                            si.ExecuteNonQuery(command);

                            //增加简历备份
                            try
                            {
                                // Backup row: the full text followed by name, e-mail and mobile,
                                // each ending in '$$$', so the four parts can be split on that
                                // marker.
                                gRusqlUpdate = " insert into ZPResumeInfo_3 (ResumeID,Content) values (" + maxID.ToString() + ",@Content)";
                                command = new SqlCommand(gRusqlUpdate);
                                parm2 = command.Parameters.Add("@Content", SqlDbType.Text);
                                parm2.Value = getTxt.Replace("'", "’") + "$$$" + phNamem.Replace("'", "’") + "$$$" + Email.Replace("'", "’") + "$$$" + Mobile.Replace("'", "’") + "$$$";
                                si.ExecuteNonQuery(command);
                            }
                            catch (Exception e)
                            {

                            }

                            //工作经历、教育经历
                            try
                            {
                                // The second analyser reads the same text and fills its own work
                                // list, education list and personal fields. cvType is mapped to a
                                // source name by GetBaseInfo.GetCVSource.
                                FlagFoxmailResumeAnanly ffra = new FlagFoxmailResumeAnanly();
                                int cvType = ffra.AnanlyResumeForNewWWW(strSource, getTxt, getUser.ToString(), getSubject, true, true);
                                string cvSource = GetBaseInfo.GetCVSource(cvType);
                                string firstCompany = "";
                                string firstTitle = "";
                                if (ffra.alWork != null && ffra.alWork.Count > 0)
                                {
                                    string workSql = "";
                                    foreach (TWork tw in ffra.alWork)
                                    {
                                        try
                                        {
                                            int isCur = 0;
                                            // Begin dates are normalised by turning '/', '.', 年
                                            // and 月 into '-' and dropping 至, so 'YYYY年M月' becomes
                                            // 'YYYY-M-'.
                                            string yearB = tw.strBegin.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-");
                                            string yearE = tw.strEnd;
                                            // A leading '-' on the end date is dropped when more
                                            // than three characters follow it.
                                            if (yearE.IndexOf("-") == 0 && yearE.Length > 3)
                                            {
                                                yearE = yearE.Substring(1, yearE.Length - 1);
                                            }
                                            yearE = yearE.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-");
                                            // An end containing 至 or 今 marks a current job: YearE
                                            // stays empty and IsCur is 1. The test uses the
                                            // original strEnd, because 至 was already removed from
                                            // yearE.
                                            if (tw.strEnd.IndexOf("至") >= 0 || tw.strEnd.IndexOf("今") >= 0)
                                            {
                                                yearE = "";
                                                isCur = 1;
                                            }
                                            // '&#160;' is removed, '&#x20;' becomes a space, and
                                            // any other '&#' prefix is stripped.
                                            string wTitle = tw.strTitle.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                            string wDetail = tw.strDetail.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                            string wCompany = tw.strCompany.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                            // The first non-blank company and title across the
                                            // work list are kept for the main record.
                                            if (firstCompany.Trim() == "")
                                            {
                                                firstCompany = wCompany;
                                            }
                                            if (firstTitle.Trim() == "")
                                            {
                                                firstTitle = wTitle;
                                            }
                                            // All work rows are collected into one batch and run
                                            // once. A failure while building one entry skips only
                                            // that entry.
                                            workSql = workSql + " insert into zpresumework (ResumeID,YearB,YearE,Company,F1,F5,IsCur) values (" + maxID.ToString() + ",'" + yearB.Replace("'", "''") + "','" + yearE.Replace("'", "''") + "','" + wCompany.Replace("'", "''") + "','" + wTitle.Replace("'", "''") + "','" + wDetail.Replace("'", "''") + "'," + isCur.ToString() + ") ";
                                        }
                                        catch (Exception e)
                                        {

                                        }
                                    }
                                    if (workSql.Trim() != "")
                                    {
                                        si.ExecuteNonQuery(workSql);
                                    }
                                }

                                string eduSchool = "";
                                string eduMajor = "";
                                try
                                {
                                    string eduSql = "";
                                    if (ffra.alEducation != null && ffra.alEducation.Count > 0)
                                    {
                                        // The school and major come from the first entry. A later
                                        // entry whose level is 大专 (junior college) or 本科
                                        // (bachelor) replaces them, so the last such entry wins.
                                        foreach (TWork te in ffra.alEducation)
                                        {
                                            if (eduSchool == "")
                                            {
                                                eduSchool = te.strCompany;
                                                eduMajor = te.strDept;
                                            }
                                            else if (te.strTitle == "大专" || te.strTitle == "本科")
                                            {
                                                eduSchool = te.strCompany;
                                                eduMajor = te.strDept;
                                            }
                                            // Education rows are batched the same way. A failure
                                            // while building them skips the whole batch, and
                                            // nothing in this block is inserted.
                                            eduSql = eduSql + " insert into zpresumeedu (ResumeID,YearB,YearE,School,F1,F2,Detail) values (" + maxID.ToString() + ",'" + te.strBegin.Replace("'", "''") + "','" + te.strEnd.Replace("'", "''") + "','" + te.strCompany.Replace("'", "''") + "','" + te.strDept.Replace("'", "''") + "','" + te.strTitle.Replace("'", "''") + "','" + te.strDetail.Replace("'", "''") + "')";
                                        }
                                        if (eduSql != "")
                                        {
                                            si.ExecuteNonQuery(eduSql);
                                        }
                                    }
                                }
                                catch (Exception e)
                                {

                                }

                                string updSql = "";
                                string pA0110 = ffra.PA0110.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                string pPX1 = ffra.PPX1.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                // This update overwrites values written earlier: name (A0101),
                                // education text (A0110) and PX1 always; company (F4) and position
                                // (A0206) only when the work list produced them; address (A0112)
                                // only when PjuzhuAdd is non-blank.
                                updSql = "update zpresumeinfo set A0101='" + ffra.Pusernamejob.Replace("'", "''") + "',A0110='" + pA0110.Replace("'", "''") + "',PX1='" + pPX1.Replace("'", "''") + "'";
                                if (firstCompany.Trim() != "")
                                {
                                    updSql = updSql + ",F4='" + firstCompany.Replace("'", "''") + "'";
                                }
                                if (firstTitle.Trim() != "")
                                {
                                    updSql = updSql + ",A0206='" + firstTitle.Replace("'", "''") + "'";
                                }
                                if (ffra.PjuzhuAdd.Trim() != "")
                                {
                                    // The address goes through pb.FormatCity before being stored.
                                    updSql = updSql + ",A0112='" + pb.FormatCity(ffra.PjuzhuAdd).Replace("'", "''") + "'";
                                }
                                if (ffra.Pemail.Trim() != "")
                                {
                                    updSql = updSql + ",A0122='" + ffra.Pemail.Replace("'", "''") + "'";
                                }
                                if (cvSource.Trim() != "")
                                {
                                    updSql = updSql + ",CVSource='" + cvSource.Replace("'", "''") + "'";
                                }
                                updSql = updSql + " where id=" + maxID.ToString();
                                si.ExecuteNonQuery(updSql);
                                // School and Major are written only when both are non-blank.
                                if (eduSchool.Trim() != "" && eduMajor.Trim() != "")
                                {
                                    updSql = "update zpresumeinfo set School='" + eduSchool.Replace("'", "''") + "',Major='" + eduMajor.Replace("'", "''") + "' where ID=" + maxID.ToString();
                                    si.ExecuteNonQuery(updSql);
                                }
                            }
                            catch (Exception e)
                            {

                            }

                            // The numeric column A01099 receives the salary only when it is
                            // entirely numeric, such as the 150000 from the multiplied fallback;
                            // it is concatenated without quotes.
                            if (rSalary != "" && GetBaseInfo.IsNum(rSalary))
                            {
                                gRusqlUpdate = "update ZPResumeInfo set A01099=" + rSalary + " where ID=" + maxID.ToString();
                                si.ExecuteNonQuery(gRusqlUpdate);
                            }
                            // Runs after the analyser's update, so a non-empty project text
                            // replaces the PX1 value written there.
                            if (rResumeTitle_E.Trim() != "")
                            {
                                gRusqlUpdate = "update ZPResumeInfo set PX1=@Content where ID=" + maxID.ToString();
                                command = new SqlCommand(gRusqlUpdate);
                                parm2 = command.Parameters.Add("@Content", SqlDbType.Text);
                                parm2.Value = rResumeTitle_E.Replace("'", "’");
                                si.ExecuteNonQuery(command);
                            }
                        }
                        catch (Exception e)
                        {

                        }
                    }
                    else
                    {
                        // No identity came back, so the row counts as not inserted.
                        blResult = false;
                    }
                }
                catch
                {
                    // Reached when the date conversion, the INSERT or building its statement
                    // throws.
                    blResult = false;
                }
                return blResult;
            }
            catch (Exception e)
            {
                // Any exception that escapes the inner handlers, such as a failed duplicate
                // lookup, gives false.
                return false;
            }
        }

    }
}
