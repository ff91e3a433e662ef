/*
 * Parses one decoded resume text into candidate fields, checks the resume table for an existing
 * record, and inserts a new row when none is found. Flag20Info first records the position of every
 * known label in the text as a FlagItem in one shared list. Each field is then cut from just after
 * its own label up to the nearest label that follows it. Helper methods on GetBaseInfo and on the
 * partial class fill in fields the labels miss. After the insert, an update adds the work history
 * and begin-work year to the new row, and a second table receives the full text.
 */
using System;
using System.Linq;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using PribeTor;
using System.Text.RegularExpressions;
using LsDataAccess;

namespace PribeTor
{
    public partial class www51jobcom
    {
        /// <summary>
        /// 解析51job简历文本，查重后保存到简历表
        /// </summary>
        /// <param name="getTxt">简历全文，解码后</param>
        /// <returns>已存在或保存成功返回true</returns>
        public bool Flag20Info(string getTxt, string getUser, string MessageID, string ResumeName, string subject, string Date)
        {
            // Any exception thrown while parsing, during the duplicate checks or in the main
            // insert lands in the outer catch and returns false. That covers out-of-range
            // Substring calls, an unparsable Date, and an ID that int.Parse rejects.
            try
            {
                GetBaseInfo myGetInfo = new GetBaseInfo();
                ClearHtml cl = new ClearHtml();
                String strInsertColumn = "";//插入的字段
                String strInsertValue = "";//插入的值

                // Holds every label searched for below as a FlagItem (position, label), including
                // labels that were not found. Each field extractor scans this list to find where
                // its value ends, so a label added here can end any field that lies before it.
                ArrayList arrIndex = new ArrayList();
                // Section headings. Their positions only serve as boundaries that end the fields
                // which come before them.
                String strF1 = "求职意向";
                String strF3 = "自我评价";
                String strF5 = "工作经验";
                String strF14 = "项目经验";
                String strF6 = "教育经历";
                String strZheng = "证书";
                String strYuYan = "语言能力";
                String strJiNeng = "IT技能";
                String strPeiXun = "培训经历";
                //获得位置
                int iIndexF1 = -1; int iIndexF3 = -1; int iIndexF5 = -1;
                int iIndexF14 = -1; int iIndexF6 = -1; int iIndexZheng = -1; int iIndexYuyan = -1;
                int iIndexJineng = -1; int iIndexPeixun = -1;
                // The code treats a negative result from GetMatchIndex as "not found". Such
                // entries stay in the list, but every boundary scan requires Index greater than
                // the field's own index, so they never match.
                iIndexF1 = myGetInfo.GetMatchIndex(strF1, getTxt);
                arrIndex.Add(new FlagItem(iIndexF1, strF1));
                iIndexF3 = myGetInfo.GetMatchIndex(strF3, getTxt);
                arrIndex.Add(new FlagItem(iIndexF3, strF3));

                iIndexF14 = myGetInfo.GetMatchIndex(strF14, getTxt);
                arrIndex.Add(new FlagItem(iIndexF14, strF14));


                iIndexF6 = myGetInfo.GetMatchIndex(strF6, getTxt);
                // If 教育经历 is missing, the 教育背景 heading is tried instead. strF6 then holds
                // whichever label was looked up, so the list entry is tagged with that label.
                if (iIndexF6 < 0)
                {
                    strF6 = "教育背景";
                    iIndexF6 = myGetInfo.GetMatchIndex(strF6, getTxt);
                    arrIndex.Add(new FlagItem(iIndexF6, strF6));
                }
                else
                {
                    arrIndex.Add(new FlagItem(iIndexF6, strF6));
                }


                iIndexZheng = myGetInfo.GetMatchIndex(strZheng, getTxt);
                arrIndex.Add(new FlagItem(iIndexZheng, strZheng));


                // 语言能力 is only searched from the education heading onward, so an earlier mention
                // of the words is not taken as a section start.
                if (iIndexF6 > 0)
                {

                    iIndexYuyan = getTxt.IndexOf(strYuYan, iIndexF6);
                    arrIndex.Add(new FlagItem(iIndexYuyan, strYuYan));

                }
                else if (iIndexF5 > 0)
                {
                    iIndexYuyan = getTxt.IndexOf(strYuYan, iIndexF5);
                    arrIndex.Add(new FlagItem(iIndexYuyan, strYuYan));

                }
                else
                {
                    // With no education heading found, 语言能力 is looked up across the whole text.
                    iIndexYuyan = myGetInfo.GetMatchIndex(strYuYan, getTxt);
                    arrIndex.Add(new FlagItem(iIndexYuyan, strYuYan));

                }


                // LastIndexOf takes the final occurrence of IT技能, so an earlier mention elsewhere
                // in the text does not end a field too soon.
                iIndexJineng = getTxt.LastIndexOf(strJiNeng);
                arrIndex.Add(new FlagItem(iIndexJineng, strJiNeng));


                iIndexPeixun = myGetInfo.GetMatchIndex(strPeiXun, getTxt);
                arrIndex.Add(new FlagItem(iIndexPeixun, strPeiXun));


                // 工作经验 is searched only after the 求职意向 position when that heading exists. This
                // keeps an earlier mention, such as in a summary line, from being taken as the
                // experience section. The resulting iIndexF5 later marks where the work history
                // starts.
                if (iIndexF1 > 0)
                {
                    iIndexF5 = getTxt.IndexOf(strF5, iIndexF1);
                    arrIndex.Add(new FlagItem(iIndexF5, strF5));
                }
                else
                {
                    iIndexF5 = myGetInfo.GetMatchIndex(strF5, getTxt);
                    arrIndex.Add(new FlagItem(iIndexF5, strF5));
                }
                // Field labels. Each one both starts its own field and ends the field that
                // precedes it. Several are near-synonyms so that different resume layouts are
                // covered.
                string strName = "姓名";
                string strSex = "性别";
                string strAddress = "居住地";
                string strWorkInfo = "工作年限";
                string strHuKou = "户口";
                string strYearSalary = "目前年薪";
                string strAddress2 = "地址";
                string strCode = "邮编";
                string strHomeTel = "家庭电话";
                string strMobilNumber = "移动电话";
                string strWeb = "个人主页";
                string strCompanyTel = "公司电话";
                string strZheneType = "证件类型";
                string strZhenNo = "证件号";
                string strGraduateSchool = "毕业学校";
                string strXueLi = "学历";
                string strTel = "联系电话";
                string strWorkType = "工作类型";
                string strChengDu = "教育程度";
                string strQiWei = "期望职位";
                string strQiWeiSarly = "期望薪资";
                string strQiWeiWorkAddress = "期望工作地点";
                string strQiWeiHangYe = "期望行业";
                string strZhaoZhuanChang = "职业专长";
                string strEmail = "电子邮箱";
                string strYiXiang = "求职意向";
                string strWudaoTime = "到岗所需时间";
                string strBirth = "出生日期";
                string strF5Name = "工作经验";
                string strZheZhiMMain = "政治面貌";
                string strMingZhu = "民族";
                string strjiaoyubeijing = "教育背景";
                string strF6Name = "教育经历";
                string strEmailMain = "电子邮件";
                string strTeZhang = "特长技能";

                string strDesHangye = "希望行业";
                string strDesAdress = "目标地点";
                string strDesSarly = "期望工资";
                string strDesGuangWang = "目标职能";
                string strDesSallary = "期望薪金";
                string strHangYeJingYan = "技术特长";
                string strGongZuoJinYan = "工作经历";
                string strGuoji = "国籍";
                string strHunyinzhuangkuang = "婚姻状况";
                string strHunfouzhuangkuang = "婚否";
                string strshengao = "身高";
                string strQiwei = "希望职能";
                string strPhone2 = "手机";
                string strjianliInfo = "简历个人信息";
                string strsuoshugongzuo = "所属行业：";

                // Name and sex labels use plain IndexOf on the whole text, while most other labels
                // go through GetMatchIndex.
                int iIndexName = getTxt.IndexOf(strName);
                arrIndex.Add(new FlagItem(iIndexName, strName));

                int iIndexSex = getTxt.IndexOf(strSex);
                arrIndex.Add(new FlagItem(iIndexSex, strSex));

                int iIndexAddress = myGetInfo.GetMatchIndex(strAddress, getTxt);
                arrIndex.Add(new FlagItem(iIndexAddress, strAddress));
                int iIndexWorkInfo = myGetInfo.GetMatchIndex(strWorkInfo, getTxt);
                arrIndex.Add(new FlagItem(iIndexWorkInfo, strWorkInfo));

                int iIndexHuKou = myGetInfo.GetMatchIndex(strHuKou, getTxt);
                arrIndex.Add(new FlagItem(iIndexHuKou, strHuKou));

                int iIndexYearSalary = myGetInfo.GetMatchIndex(strYearSalary, getTxt);
                arrIndex.Add(new FlagItem(iIndexYearSalary, strYearSalary));

                int iIndexAddress2 = myGetInfo.GetMatchIndex(strAddress2, getTxt);
                arrIndex.Add(new FlagItem(iIndexAddress2, strAddress2));
                int iIndexCode = myGetInfo.GetMatchIndex(strCode, getTxt);
                arrIndex.Add(new FlagItem(iIndexCode, strCode));
                int iIndexMobilNumber = myGetInfo.GetMatchIndex(strMobilNumber, getTxt);
                arrIndex.Add(new FlagItem(iIndexMobilNumber, strMobilNumber));
                int iIndexHomeTel = myGetInfo.GetMatchIndex(strHomeTel, getTxt);
                arrIndex.Add(new FlagItem(iIndexHomeTel, strHomeTel));

                int iIndexWeb = myGetInfo.GetMatchIndex(strWeb, getTxt);
                arrIndex.Add(new FlagItem(iIndexWeb, strWeb));
                int iIndexCompanyTel = myGetInfo.GetMatchIndex(strCompanyTel, getTxt);
                arrIndex.Add(new FlagItem(iIndexCompanyTel, strCompanyTel));
                int iIndexZheneType = myGetInfo.GetMatchIndex(strZheneType, getTxt);
                arrIndex.Add(new FlagItem(iIndexZheneType, strZheneType));
                int iIndexZhenNo = myGetInfo.GetMatchIndex(strZhenNo, getTxt);
                arrIndex.Add(new FlagItem(iIndexZhenNo, strZhenNo));
                int iIndexGraduateSchool = myGetInfo.GetMatchIndex(strGraduateSchool, getTxt);
                arrIndex.Add(new FlagItem(iIndexGraduateSchool, strGraduateSchool));
                int iIndexXueli = myGetInfo.GetMatchIndex(strXueLi, getTxt);
                arrIndex.Add(new FlagItem(iIndexXueli, strXueLi));
                int iIndexTel = myGetInfo.GetMatchIndex(strTel, getTxt);
                arrIndex.Add(new FlagItem(iIndexTel, strTel));
                int iIndexWorkType = myGetInfo.GetMatchIndex(strWorkType, getTxt);
                arrIndex.Add(new FlagItem(iIndexWorkType, strWorkType));
                int iIndexChengDu = myGetInfo.GetMatchIndex(strChengDu, getTxt);
                arrIndex.Add(new FlagItem(iIndexChengDu, strChengDu));
                int iIndexQiWei = myGetInfo.GetMatchIndex(strQiWei, getTxt);
                arrIndex.Add(new FlagItem(iIndexQiWei, strQiWei));
                int iIndexQiWeiSarly = myGetInfo.GetMatchIndex(strQiWeiSarly, getTxt);
                arrIndex.Add(new FlagItem(iIndexQiWeiSarly, strQiWeiSarly));
                int iIndexQiWeiWorkAddress = myGetInfo.GetMatchIndex(strQiWeiWorkAddress, getTxt);
                arrIndex.Add(new FlagItem(iIndexQiWeiWorkAddress, strQiWeiWorkAddress));
                int iIndexQiWeiHangYe = myGetInfo.GetMatchIndex(strQiWeiHangYe, getTxt);
                arrIndex.Add(new FlagItem(iIndexQiWeiHangYe, strQiWeiHangYe));
                int iIndexZhaoZhuanChang = myGetInfo.GetMatchIndex(strZhaoZhuanChang, getTxt);
                arrIndex.Add(new FlagItem(iIndexZhaoZhuanChang, strZhaoZhuanChang));
                int iIndexEmail = myGetInfo.GetMatchIndex(strEmail, getTxt);
                arrIndex.Add(new FlagItem(iIndexEmail, strEmail));
                int iIndexYiXiang = myGetInfo.GetMatchIndex(strYiXiang, getTxt);
                arrIndex.Add(new FlagItem(iIndexYiXiang, strYiXiang));
                int iIndexWudaoTime = myGetInfo.GetMatchIndex(strWudaoTime, getTxt);
                arrIndex.Add(new FlagItem(iIndexWudaoTime, strWudaoTime));
                int iIndexBirth = myGetInfo.GetMatchIndex(strBirth, getTxt);
                arrIndex.Add(new FlagItem(iIndexBirth, strBirth));
                int iIndexZheZhiMMain = myGetInfo.GetMatchIndex(strZheZhiMMain, getTxt);
                arrIndex.Add(new FlagItem(iIndexZheZhiMMain, strZheZhiMMain));
                int iIndexMingzhu = myGetInfo.GetMatchIndex(strMingZhu, getTxt);
                arrIndex.Add(new FlagItem(iIndexMingzhu, strMingZhu));
                int iIndexjiaoyubeijing = myGetInfo.GetMatchIndex(strjiaoyubeijing, getTxt);
                arrIndex.Add(new FlagItem(iIndexjiaoyubeijing, strjiaoyubeijing));
                int iIndexF6Name = myGetInfo.GetMatchIndex(strF6Name, getTxt);
                arrIndex.Add(new FlagItem(iIndexF6Name, strF6Name));
                int iIndexEmail2 = myGetInfo.GetMatchIndex(strEmailMain, getTxt);
                arrIndex.Add(new FlagItem(iIndexEmail2, strEmailMain));
                int iIndexTeZhang = myGetInfo.GetMatchIndex(strTeZhang, getTxt);
                arrIndex.Add(new FlagItem(iIndexTeZhang, strTeZhang));
                int iIndexDesHangye = myGetInfo.GetMatchIndex(strDesHangye, getTxt);
                arrIndex.Add(new FlagItem(iIndexDesHangye, strDesHangye));
                int iIndexDesAdress = myGetInfo.GetMatchIndex(strDesAdress, getTxt);
                arrIndex.Add(new FlagItem(iIndexDesAdress, strDesAdress));

                int iIndexDesSarly = myGetInfo.GetMatchIndex(strDesSarly, getTxt);
                arrIndex.Add(new FlagItem(iIndexDesSarly, strDesSarly));
                int iIndexDesGuangWang = myGetInfo.GetMatchIndex(strDesGuangWang, getTxt);
                arrIndex.Add(new FlagItem(iIndexDesGuangWang, strDesGuangWang));
                int iIndexDesSallary = myGetInfo.GetMatchIndex(strDesSallary, getTxt);
                arrIndex.Add(new FlagItem(iIndexDesSallary, strDesSallary));
                int iIndexHangYeJingYan = myGetInfo.GetMatchIndex(strHangYeJingYan, getTxt);
                arrIndex.Add(new FlagItem(iIndexHangYeJingYan, strHangYeJingYan));
                int iIndexGongZuoJinYan = myGetInfo.GetMatchIndex(strGongZuoJinYan, getTxt);
                arrIndex.Add(new FlagItem(iIndexGongZuoJinYan, strGongZuoJinYan));
                int iIndexGuoji = myGetInfo.GetMatchIndex(strGuoji, getTxt);
                arrIndex.Add(new FlagItem(iIndexGuoji, strGuoji));
                int iIndexHunyinzhuangkuang = myGetInfo.GetMatchIndex(strHunyinzhuangkuang, getTxt);
                arrIndex.Add(new FlagItem(iIndexHunyinzhuangkuang, strHunyinzhuangkuang));

                int iIndexHunfouzhuangkuang = myGetInfo.GetMatchIndex(strHunfouzhuangkuang, getTxt);
                arrIndex.Add(new FlagItem(iIndexHunfouzhuangkuang, strHunfouzhuangkuang));

                int iIndexshengao = myGetInfo.GetMatchIndex(strshengao, getTxt);
                arrIndex.Add(new FlagItem(iIndexshengao, strshengao));

                int iIndexQiwei = myGetInfo.GetMatchIndex(strQiwei, getTxt);
                arrIndex.Add(new FlagItem(iIndexQiwei, strQiwei));

                int iIndexPhone2 = myGetInfo.GetMatchIndex(strPhone2, getTxt);
                arrIndex.Add(new FlagItem(iIndexPhone2, strPhone2));

                int iIndexjianliInfo = myGetInfo.GetMatchIndex(strjianliInfo, getTxt);
                arrIndex.Add(new FlagItem(iIndexjianliInfo, strjianliInfo));

                int iIndexSuoshugongzuo = myGetInfo.GetMatchIndex(strsuoshugongzuo, getTxt);
                arrIndex.Add(new FlagItem(iIndexSuoshugongzuo, strsuoshugongzuo));

                // A second 工作经验 entry is added as a boundary. It is the first one after 求职意向 when
                // that label exists past position 0, otherwise the last one in the text. Duplicate
                // labels in the list do no harm, because the boundary scans only keep the smallest
                // qualifying index.
                int iIndexF5Name = -1;
                if (iIndexYiXiang > 0)
                {
                    iIndexF5Name = getTxt.IndexOf(strF5Name, iIndexYiXiang);
                    arrIndex.Add(new FlagItem(iIndexF5Name, strF5Name));
                }
                else
                {
                    iIndexF5Name = getTxt.LastIndexOf(strF5Name);
                    arrIndex.Add(new FlagItem(iIndexF5Name, strF5Name));
                }



                //取性别
                String strSex1 = "男"; String strSex2 = "女";
                // Sex is read from the first positions of 男 and 女 anywhere in the text, not only
                // near the 性别 label.
                int iSex1 = myGetInfo.GetMatchIndex(strSex1, getTxt);
                int iSex2 = myGetInfo.GetMatchIndex(strSex2, getTxt);
                string strRetSex = "";
                // When only one of the two characters occurs, that one wins, and iIndexSex is
                // moved to two characters before it, the length of 性别. When both occur, the
                // earlier one wins. When neither occurs (or one sits at position 0), the
                // honorifics 先生 and then 小姐 decide. If none of these apply, sex stays empty.
                if (iSex1 > 0 && iSex2 == -1)
                {
                    strRetSex = strSex1;
                    iIndexSex = iSex1 - strSex.Length;
                }
                else if (iSex2 > 0 && iSex1 == -1)
                {
                    strRetSex = strSex2;
                    iIndexSex = iSex2 - strSex.Length;
                }
                else if (iSex1 != -1 && iSex2 != -1 && iSex1 < iSex2)
                {
                    strRetSex = "男";
                }
                else if (iSex1 != -1 && iSex2 != -1 && iSex2 < iSex1)
                {
                    strRetSex = "女";
                }
                else if (myGetInfo.GetMatchIndex("先生", getTxt) > 0)
                {
                    strRetSex = "男";
                }
                else if (myGetInfo.GetMatchIndex("小姐", getTxt) > 0)
                {
                    strRetSex = "女";
                }
                //取姓名
                string strRetName = "";
                // Name extraction: the value runs from the end of 姓名 to the nearest recorded label
                // after it, with full-width and ASCII colons removed.
                if (iIndexName >= 0)
                {


                    // 1000000 is a sentinel for "no later label". Every boundary loop in this
                    // method starts from it and keeps the smallest label index greater than the
                    // field's start.
                    int iMax = 1000000;
                    string strFlagValue = "";
                    foreach (FlagItem item in arrIndex)
                    {
                        if (item.Index > iIndexName && item.Index < iMax)
                        {
                            iMax = item.Index;
                            strFlagValue = item.Value;
                        }
                    }
                    // With no later label, iMax stays 1000000. The length then exceeds the text,
                    // so the substring is skipped and the name stays empty. Example: 姓名 at 20 and
                    // 性别 at 25 gives Substring(22, 3).
                    if (getTxt.Length > iMax - iIndexName - strName.Length)
                    {
                        strRetName = getTxt.Substring(iIndexName + strName.Length, iMax - iIndexName - strName.Length).Replace("：", "").Replace(":", "");

                    }
                    // A name over three characters is cut to its first three, unless the next
                    // label is 性别. In that case only a run longer than 30 characters is re-read
                    // with the regex below.
                    if (strRetName.Length > 3 && strFlagValue != "性别")
                    {
                        strRetName = strRetName.Substring(0, 3);
                    }
                    else if (strFlagValue == "性别" && strRetName.Length > 30)
                    {
                        // Matches 姓名, an optional full-width colon, two or three CJK characters,
                        // 性别, an optional colon and one 男 or 女. When nothing matches,
                        // Groups[0].Value is empty, so the name stays empty and the fallbacks
                        // below run.
                        Regex oReg = new Regex(@"姓名[：]{0,1}[\u4e00-\u9fa5]{2,3}性别[：]{0,1}[男女]{1}");
                        Match oMatch = oReg.Match(getTxt);
                        GroupCollection oGroup = oMatch.Groups;
                        string Str1 = oGroup[0].Value;
                        strRetName = Str1;
                        if (strRetName.Trim() != "")
                        {
                            // Keeps only the text before 性别, then strips the 姓名 prefix and the
                            // colon, which leaves the two or three name characters.
                            strRetName = strRetName.Substring(0, strRetName.IndexOf("性别")).Replace("姓名", "").Replace("：", "");
                        }
                    }
                }

                // Fallback: the name lies between 简历个人信息 (6 characters, hence the +6) and 工作年限.
                // The last condition guarantees a positive length. A result over 20 characters is
                // cut to 3.
                if (strRetName.Trim() == "" && iIndexjianliInfo > 0 && iIndexWorkInfo > 0 && iIndexWorkInfo > iIndexjianliInfo + 6)
                {
                    strRetName = getTxt.Substring(iIndexjianliInfo + 6, iIndexWorkInfo - 6 - iIndexjianliInfo);
                    if (strRetName.Length > 20)
                    {
                        strRetName = strRetName.Substring(0, 3);
                    }

                }

                // Regex fallbacks for layouts with a header like "<name and city>工作经验|男|". The
                // pattern takes six or seven CJK characters before 工作经验, and only the leading name
                // part is kept.
                if (strRetName.Trim() == "")
                {
                    Regex oReg = new Regex(@"[\u4e00-\u9fa5]{6,7}工作经验\|[男,女]+\|");
                    Match oMatch = oReg.Match(getTxt);
                    GroupCollection oGroup = oMatch.Groups;
                    String str1 = oGroup[0].Value;
                    if (str1.Trim() != "" && str1.Length > 5)
                    {
                        // Three characters are tried first. If they do not appear in the mail
                        // subject, two are tried. If neither appears, the three-character version
                        // is kept.
                        strRetName = str1.Substring(0, 3);

                        if (subject.IndexOf(strRetName) < 0)
                        {
                            strRetName = str1.Substring(0, 2);
                            if (subject.IndexOf(strRetName) < 0)
                            {
                                strRetName = str1.Substring(0, 3);
                            }

                        }


                    }
                    else
                    {
                        // Same as above, but commas and full-width colons may appear among the
                        // nine or ten leading characters.
                        oReg = new Regex(@"[\u4e00-\u9fa5,：]{9,10}工作经验\|[男,女]+\|");
                        oMatch = oReg.Match(getTxt);
                        oGroup = oMatch.Groups;
                        str1 = oGroup[0].Value;
                        if (str1.Trim() != "" && str1.Length > 5)
                        {
                            strRetName = str1.Substring(0, 3);
                            if (subject.IndexOf(strRetName) < 0)
                            {
                                strRetName = str1.Substring(0, 2);
                                if (subject.IndexOf(strRetName) < 0)
                                {
                                    strRetName = str1.Substring(0, 3);
                                }

                            }
                        }
                        else
                        {
                            // Matches 简历个人信息, two or three CJK characters, then 工作年限：. Both fixed
                            // parts are removed, which leaves the name.
                            oReg = new Regex(@"简历个人信息[\u4e00-\u9fa5]{2,3}工作年限：");
                            oMatch = oReg.Match(getTxt);
                            oGroup = oMatch.Groups;
                            strRetName = oGroup[0].Value;
                            if (strRetName.Trim() != "")
                            {
                                strRetName = strRetName.Replace("简历个人信息", "").Replace("工作年限：", "");
                            }
                            else
                            {
                                // Layout for new graduates: two or three characters before
                                // 应届毕业生|男| or 应届毕业生|女|. The whole suffix is then removed.
                                oReg = new Regex(@"[\u4e00-\u9fa5,：]{2,3}应届毕业生\|[男,女]+\|");
                                oMatch = oReg.Match(getTxt);
                                oGroup = oMatch.Groups;
                                str1 = oGroup[0].Value;
                                if (str1.Trim() != "" && str1.Length > 5)
                                {
                                    strRetName = str1.Replace("应届毕业生|男|", "").Replace("应届毕业生|女|", "");
                                }
                            }
                        }

                    }


                }
                // Further fallbacks, tried in order while the name is still empty: two or three
                // CJK characters just before 流程状态：标签：ID, then before 流程状态：, then before 匹配度：. Each
                // takes the first match in the text.
                if (strRetName.Trim() == "")
                {
                    Regex oReg = new Regex(@"[\u4e00-\u9fa5]{2,3}流程状态：标签：ID");
                    Match oMatch = oReg.Match(getTxt);
                    GroupCollection oGroup = oMatch.Groups;
                    string Str1 = oGroup[0].Value;
                    strRetName = Str1.Replace("流程状态：标签：ID", "");

                }
                if (strRetName.Trim() == "")
                {
                    Regex oReg = new Regex(@"[\u4e00-\u9fa5]{2,3}流程状态：");
                    Match oMatch = oReg.Match(getTxt);
                    GroupCollection oGroup = oMatch.Groups;
                    string Str1 = oGroup[0].Value;
                    strRetName = Str1.Replace("流程状态：", "");


                }

                if (strRetName.Trim() == "")
                {
                    Regex oReg = new Regex(@"[\u4e00-\u9fa5]{2,3}匹配度：");
                    Match oMatch = oReg.Match(getTxt);
                    GroupCollection oGroup = oMatch.Groups;
                    string Str1 = oGroup[0].Value;
                    strRetName = Str1.Replace("匹配度：", "");


                }


                // A three-character result has any 性 removed. This covers a capture that ran into
                // the first character of the 性别 label: "XY性" becomes "XY".
                if (strRetName.Length == 3)
                {
                    strRetName = strRetName.Replace("性", "");

                }
                //取地址
                string strRetAddress2 = "";
                string strRetAddress = "";
                // The address runs from 居住地 to the next label. The 地址 entry is skipped as a
                // boundary because it can overlap 居住地, as in 居住地址. Without the skip, the end could
                // fall before the value start and make the length negative.
                if (iIndexAddress > 0)
                {
                    int iMax = 1000000;
                    string strFlagValue = "";
                    foreach (FlagItem item in arrIndex)
                    {
                        if (item.Index > iIndexAddress && item.Index < iMax)
                        {
                            if (item.Value == "地址") { continue; }
                            iMax = item.Index;
                            strFlagValue = item.Value;
                        }
                    }
                    if (getTxt.Length > iMax - iIndexAddress - strAddress.Length)
                    {
                        strRetAddress = getTxt.Substring(iIndexAddress + strAddress.Length, iMax - iIndexAddress - strAddress.Length).Replace("：", "").Replace(":", "");

                    }
                }
                // An address over 80 characters is taken as a bad cut and cleared rather than
                // truncated.
                if (strRetAddress.Length > 80)
                {
                    strRetAddress = "";
                }
                //取出生日期
                string strRetBirth = "";
                // Birth date comes from the 出生日期 label when present past position 0. Otherwise it
                // comes from the two GetBaseInfo helpers, the second being used only when the
                // first returns blank.
                if (iIndexBirth > 0)
                {
                    int iMax = 1000000;
                    string strFlagValue = "";
                    foreach (FlagItem item in arrIndex)
                    {
                        if (item.Index > iIndexBirth && item.Index < iMax)
                        {
                            iMax = item.Index;
                            strFlagValue = item.Value;
                        }
                    }
                    if (getTxt.Length > iMax - iIndexBirth - strBirth.Length)
                    {
                        strRetBirth = getTxt.Substring(iIndexBirth + strBirth.Length, iMax - iIndexBirth - strBirth.Length).Replace("：", "").Replace(":", "");

                    }
                }
                else
                {
                    strRetBirth = myGetInfo.getBirthFor51job(getTxt);
                    if (strRetBirth.Trim() == "")
                    {
                        strRetBirth = myGetInfo.getBirthForOther(getTxt);
                    }
                }

                // Values longer than 20 characters are cut to their first 10.
                if (strRetBirth.Length > 20)
                {
                    strRetBirth = strRetBirth.Substring(0, 10);
                }

                string strRetEmail = "";
                // When the name label is found past position 0, the email is searched only from
                // there on. Addresses earlier in the text are then ignored.
                if (iIndexName > 0)
                {
                    strRetEmail = myGetInfo.getEmail(getTxt.Substring(iIndexName, getTxt.Length - iIndexName));
                }
                else
                {
                    strRetEmail = myGetInfo.getEmail(getTxt);
                }

                //取电话
                String strRetPhone = "";
                String strF19 = "";

                // Creation timestamp stored in A0117 of the new row.
                DateTime dt = DateTime.Now;
                String strTime = dt.ToString("yyyy-MM-dd HH:mm:ss");
                // Getphone51job is tried first. The label-based cuts below run only when it
                // returns blank.
                strRetPhone = Getphone51job(getTxt);
                if (iIndexMobilNumber > 0 && strRetPhone.Trim() == "")
                {
                    int iMax = 1000000;
                    string strFlagValue = "";
                    foreach (FlagItem item in arrIndex)
                    {
                        if (item.Index > iIndexMobilNumber && item.Index < iMax)
                        {
                            if (item.Value == "电话") { continue; }
                            iMax = item.Index;
                            strFlagValue = item.Value;
                        }
                    }
                    // If a later label exists, the number runs up to it. If none does and the
                    // sentinel length exceeds the text, the rest of the text is taken instead.
                    if (iMax - iIndexMobilNumber - strMobilNumber.Length < getTxt.Length)
                    {
                        strRetPhone = getTxt.Substring(iIndexMobilNumber + strMobilNumber.Length, iMax - iIndexMobilNumber - strMobilNumber.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (iMax == 1000000)
                    {
                        strRetPhone = getTxt.Substring(iIndexMobilNumber + strMobilNumber.Length, getTxt.Length - iIndexMobilNumber - strMobilNumber.Length).Replace("：", "").Replace(":", "");
                    }

                }
                // 手机 is used only when none of the three other phone labels exist and no number
                // has been found yet.
                if (iIndexMobilNumber == -1 && iIndexHomeTel == -1 && iIndexCompanyTel == -1 && strRetPhone == "" && iIndexPhone2 > 0)
                {
                    int iMax = 1000000;
                    string strFlagValue = "";
                    foreach (FlagItem item in arrIndex)
                    {
                        if (item.Index > iIndexPhone2 && item.Index < iMax)
                        {
                            iMax = item.Index;
                            strFlagValue = item.Value;
                        }
                    }

                    // With no later marker, up to 11 characters are taken after 手机 and its
                    // colon.
                    if (iMax == 1000000 || iMax - iIndexPhone2 - strPhone2.Length > getTxt.Length)
                    {
                        // Leading colons are trimmed before counting, so the 11 characters belong
                        // to the number itself.
                        string strPhoneTail = getTxt.Substring(iIndexPhone2 + strPhone2.Length).TrimStart('：', ':');
                        strRetPhone = strPhoneTail.Substring(0, Math.Min(11, strPhoneTail.Length)).Replace("：", "").Replace(":", "");

                    }
                    else
                    {
                        strRetPhone = getTxt.Substring(iIndexPhone2 + strPhone2.Length, iMax - iIndexPhone2 - strPhone2.Length).Replace("：", "").Replace(":", "");
                    }



                }


                // Each match removes at most one character outside 0-255 and one ASCII letter.
                // Over the whole string this deletes all CJK characters and letters while keeping
                // digits, spaces and punctuation. Example: "Tel 123-45" becomes " 123-45".
                strRetPhone = Regex.Replace(strRetPhone, @"[^\x00-\xff]{0,1}[a-zA-Z]{0,1}", "");
                // A result over 20 characters is cut to its first 18.
                if (strRetPhone.Length > 20)
                {
                    strRetPhone = strRetPhone.Substring(0, 18);
                }


                TDataAccess oda = new TDataAccess();
                string strSQL = "";
                //是否已经存在
                if (strRetPhone.Length == 11)
                {
                    // Rows whose active flag is null count as active through isnull(active,1)=1.
                    strSQL = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0118='" + strRetPhone.Replace("'", "''") + "'";
                    object oSame = oda.ExecuteScalar(strSQL);
                    if (oSame != null)
                    {
                        // SameResume and SameResumeID are members of the partial class. They tell
                        // the caller which existing row matched, and true is returned without
                        // inserting.
                        SameResume = true;
                        SameResumeID = int.Parse(oSame.ToString());
                        return true;
                    }
                }
                else if (strRetName.Trim() != "" && strRetSex.Trim() != "" && strRetBirth.Trim() != "")
                {
                    strSQL = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='" + EscapeSqlValue(strRetName) + "' and A0102='" + EscapeSqlValue(strRetSex) + "' and A0103='" + EscapeSqlValue(strRetBirth) + "'";
                    object oSame4 = oda.ExecuteScalar(strSQL);
                    if (oSame4 != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(oSame4.ToString());
                        return true;
                    }

                }
                else if (strRetEmail != "")
                {
                    strSQL = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + strRetEmail.Replace("'", "''") + "'";
                    object oSqlemail = oda.ExecuteScalar(strSQL);
                    if (oSqlemail != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(oSqlemail.ToString());
                        return true;
                    }

                }
                else
                {
                    // Last resort: the mail subject must match exactly, narrowed by name, sex and
                    // birth only where they are not empty.
                    strSQL = "select ID from ZPResumeInfo where isnull(active,1)=1 and subject='" + EscapeSqlValue(subject) + "' ";
                    if (strRetName != "")
                    {
                        strSQL += " and A0101='" + EscapeSqlValue(strRetName) + "'";
                    }
                    if (strRetSex != "")
                    {
                        strSQL += " and A0102='" + EscapeSqlValue(strRetSex) + "'";
                    }
                    if (strRetBirth != "")
                    {
                        strSQL += " and A0103='" + EscapeSqlValue(strRetBirth) + "'";
                    }
                    object oSame2 = oda.ExecuteScalar(strSQL);
                    if (oSame2 != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(oSame2.ToString());
                        return true;
                    }
                }

                //新增

                //婚姻状况
                String str63 = "";
                // Marital status is the first of 未婚 or 已婚 found past position 0. It is stored in
                // A0105.
                if (getTxt.IndexOf("未婚") > 0)
                {
                    str63 = "未婚";
                }
                else if (getTxt.IndexOf("已婚") > 0)
                {
                    str63 = "已婚";
                }



                //电子信箱
                if (strRetEmail != "")
                {
                    // Lower-casing first lets "Email" or "E-MAIL" match the checks below. Each
                    // branch drops everything up to and including the label, whose length is 4, 5
                    // or 6 characters.
                    strRetEmail = strRetEmail.ToLower();
                    if (strRetEmail.IndexOf("电子邮件") >= 0)
                    {
                        int iE = strRetEmail.IndexOf("电子邮件");
                        strRetEmail = strRetEmail.Substring(iE + 4, strRetEmail.Length - iE - 4);
                    }
                    else if (strRetEmail.IndexOf("email") >= 0)
                    {
                        int iE = strRetEmail.IndexOf("email");
                        strRetEmail = strRetEmail.Substring(iE + 5, strRetEmail.Length - iE - 5);
                    }
                    else if (strRetEmail.IndexOf("e-mail") >= 0)
                    {
                        int iE = strRetEmail.IndexOf("e-mail");
                        strRetEmail = strRetEmail.Substring(iE + 6, strRetEmail.Length - iE - 6);
                    }
                }


                //工作年限
                string strRetWorkInfo = "";
                // Work years run from 工作年限 to the next label, and only when one exists. Values
                // over 10 characters are cut to 9.
                if (strRetWorkInfo.Trim() == "" && iIndexWorkInfo > 0)
                {
                    int iMax = 1000000;
                    string strFlagValue = "";
                    foreach (FlagItem item in arrIndex)
                    {
                        if (item.Index > iIndexWorkInfo && item.Index < iMax)
                        {
                            iMax = item.Index;
                            strFlagValue = item.Value;
                        }
                    }
                    if (iMax != 1000000)
                    {
                        strRetWorkInfo = getTxt.Substring(iIndexWorkInfo + strWorkInfo.Length, iMax - iIndexWorkInfo - strWorkInfo.Length).Replace("：", "").Replace(":", "");
                    }
                    if (strRetWorkInfo.Length > 10)
                    {
                        strRetWorkInfo = strRetWorkInfo.Substring(0, 9);
                    }
                }
                // Without a labelled value, the first phrase in the array that occurs past
                // position 0 wins. Order therefore matters: 在读学生 and the "以上" forms are tried
                // before the bare year counts, and 一年半 before 一年. Example: a text containing both
                // 一年半 and 三年 gets 一年半.
                if (strRetWorkInfo.Trim() == "")
                {
                    String st = "在读学生";
                    String st2 = "应届毕业生";
                    String st3 = "一年以上";
                    String st4 = "二年以上";
                    String st5 = "三年以上";
                    String st6 = "五年以上";
                    String st7 = "八年以上";
                    String st8 = "十年以上";
                    string wy1 = "一年半";
                    string wy2 = "一年";
                    string wy3 = "二年半";
                    string wy4 = "二年";
                    string wy5 = "三年半";
                    string wy6 = "三年";
                    string wy7 = "四年半";
                    string wy8 = "四年";
                    string wy9 = "五年半";
                    string wy10 = "五年";
                    string wy11 = "半年";
                    string wy12 = "1年以上";
                    string wy13 = "2年以上";
                    string wy14 = "3年以上";

                    string[] unconditional = { st, st2, st3, st4, st5, st6, st7, st8, wy1, wy2, wy3, wy4, wy5, wy6, wy7, wy8, wy9, wy10, wy11, wy12, wy13, wy14 };
                    for (int ix = 0; ix < unconditional.Length; ix++)
                    {
                        if (myGetInfo.GetMatchIndex(unconditional[ix].ToString(), getTxt) > 0)
                        {
                            strRetWorkInfo = unconditional[ix].Trim().ToString();
                            break;
                        }
                    } 
                }

                // GetnianxianJob is the last resort when neither the label nor the phrase list
                // produced a value.
                if (strRetWorkInfo.Trim() == "")
                {
                    strRetWorkInfo = GetnianxianJob(getTxt);
                }
                //目前年薪

                string strRetYearSalary = "";
                // Current yearly salary runs up to the next label and is cut to 9 characters.
                if (iIndexYearSalary > 0)
                {
                    int iMax = 1000000;
                    string strFlagValue = "";
                    foreach (FlagItem item in arrIndex)
                    {
                        if (item.Index > iIndexYearSalary && item.Index < iMax)
                        {
                            iMax = item.Index;
                            strFlagValue = item.Value;
                        }
                    }
                    if (iMax - iIndexYearSalary - strYearSalary.Length < getTxt.Length)
                    {
                        strRetYearSalary = getTxt.Substring(iIndexYearSalary + strYearSalary.Length, iMax - iIndexYearSalary - strYearSalary.Length).Replace("：", "").Replace(":", "");
                        if (strRetYearSalary.Length > 9)
                        {
                            strRetYearSalary = strRetYearSalary.Substring(0, 9);
                        }
                    }

                }

                //学历
                string strXueLi2 = "";
                // Education text comes from the 教育背景 section if found, otherwise from 教育经历. When
                // no label follows, the rest of the text is taken, capped at 400 characters.
                if (iIndexjiaoyubeijing > 0)
                {
                    int iMax = 1000000;
                    string strFlagValue = "";
                    foreach (FlagItem item in arrIndex)
                    {
                        if (item.Index > iIndexjiaoyubeijing && item.Index < iMax)
                        {
                            if (item.Value == "专业") { continue; }
                            if (item.Value == "毕业院校") { continue; }
                            iMax = item.Index;
                            strFlagValue = item.Value;
                        }
                    }
                    if (iMax - iIndexjiaoyubeijing - strjiaoyubeijing.Length < getTxt.Length)
                    {
                        strXueLi2 = getTxt.Substring(iIndexjiaoyubeijing + strjiaoyubeijing.Length, iMax - iIndexjiaoyubeijing - strjiaoyubeijing.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (iMax == 1000000)
                    {
                        strXueLi2 = getTxt.Substring(iIndexjiaoyubeijing + strjiaoyubeijing.Length, getTxt.Length - iIndexjiaoyubeijing - strjiaoyubeijing.Length).Replace("'", "''");
                        if (strXueLi2.Length > 400)
                        {
                            strXueLi2 = strXueLi2.Substring(0, 400);
                        }
                    }
                }
                else if (iIndexF6Name > 0)
                {
                    int iMax = 1000000;
                    string strFlagValue = "";
                    foreach (FlagItem item in arrIndex)
                    {
                        if (item.Index > iIndexF6Name && item.Index < iMax)
                        {
                            if (item.Value == "专业") { continue; }
                            iMax = item.Index;
                            strFlagValue = item.Value;
                        }
                    }
                    if (iMax - iIndexF6Name - strF6Name.Length < getTxt.Length)
                    {
                        strXueLi2 = getTxt.Substring(iIndexF6Name + strF6Name.Length, iMax - iIndexF6Name - strF6Name.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (iMax == 1000000)
                    {
                        strXueLi2 = getTxt.Substring(iIndexF6Name + strF6Name.Length, getTxt.Length - iIndexF6Name - strF6Name.Length).Replace("'", "''");
                        if (strXueLi2.Length > 400)
                        {
                            strXueLi2 = strXueLi2.Substring(0, 400);
                        }
                    }
                }
                // strXueLi2 goes into strBaseValue without EscapeSqlValue, so single quotes are
                // doubled here instead.
                strXueLi2 = strXueLi2.Replace("'", "''");
                String strXueli = "";
                if (strXueLi2.Trim() != "")
                {
                    // The degree is derived from the education section first. The whole text is
                    // used when that gives nothing or returns 未填写.
                    strXueli = myGetInfo.getXueLiWgx2(strXueLi2);
                }
                if (strXueli == "" || strXueli == "未填写")
                {
                    strXueli = myGetInfo.getXueLiWgx2(getTxt);
                }
                //户口
                string strRetHuKou = "";
                // Hukou runs from 户口 to the next label, only when one exists. A value over 50
                // characters is cut to its first 3.
                if (iIndexHuKou > 0)
                {
                    int iMax = 1000000;
                    string strFlagValue = "";
                    foreach (FlagItem item in arrIndex)
                    {
                        if (item.Index > iIndexHuKou && item.Index < iMax)
                        {
                            iMax = item.Index;
                            strFlagValue = item.Value;
                        }
                    }
                    if (iMax != 1000000)
                    {
                        strRetHuKou = getTxt.Substring(iIndexHuKou + strHuKou.Length, iMax - iIndexHuKou - strHuKou.Length).Replace("：", "").Replace(":", "");
                    }
                    if (strRetHuKou.Length > 50)
                    {
                        strRetHuKou = strRetHuKou.Substring(0, 3);
                    } 
                }

                // The 14 values of name through degree, in the order of columns A0101 through
                // A0124 in the insert below.
                string strBaseValue = "'" + EscapeSqlValue(strRetName) + "','" + EscapeSqlValue(strRetSex) + "','" + EscapeSqlValue(strRetBirth) + "','" + EscapeSqlValue(strRetAddress) + "','" + EscapeSqlValue(strRetYearSalary) + "'";
                strBaseValue += ",'" + strXueLi2 + "','" + EscapeSqlValue(strRetEmail) + "','" + strF19 + "','" + strTime + "','" + EscapeSqlValue(strRetPhone) + "'";
                strBaseValue += ",'" + EscapeSqlValue(strRetWorkInfo) + "','" + EscapeSqlValue(strRetHuKou) + "','" + strRetAddress2 + "','" + EscapeSqlValue(strXueli) + "'";

                // Begin-work year is empty at insert time. It is written by the update after the
                // row exists.
                string strBeginWorkYear = "";

                // When 目标职能 is missing, 寻求职位 takes its place. Both labels are four characters
                // long, so strDesGuangWang.Length still gives the right offset below.
                if (iIndexDesGuangWang < 0)
                {
                    iIndexDesGuangWang = myGetInfo.GetMatchIndex("寻求职位", getTxt);
                }
                // strQiwei1 holds desired location, strQiwei3 industry text, strQiwei4 desired job
                // text, strQiwei5 a further job text, strCS desired salary, strPart2 the text
                // before 所属行业：, and strHangYe the code looked up for the industry.
                string strQiwei1 = "";
                string strQiwei3 = "";
                string strQiwei4 = "";
                string strQiwei5 = "";
                string strCS = "";
                string strPart2 = "";
                string strHangYe = "";
                // The 所属行业： layout is used only past position 50. That leaves room for the 40
                // characters read before the label.
                if (iIndexSuoshugongzuo > 50)
                {
                    try
                    {
                        // Of the 40 characters before the label, only the part after the last
                        // full-width colon is kept. This part goes to column F4.
                        strPart2 = getTxt.Substring(iIndexSuoshugongzuo - 40, 40);
                        int idx = strPart2.LastIndexOf("：");
                        if (idx > 0)
                        {
                            strPart2 = strPart2.Substring(idx + 1, strPart2.Length - idx - 1);
                        }
                        // 38 characters are read from the label only when more than 50 remain, so
                        // the Substring stays in range.
                        if (getTxt.Length > iIndexSuoshugongzuo + 50)
                        {
                            string kk = "";
                            string strPart3 = getTxt.Substring(iIndexSuoshugongzuo, 38);
                            // GetA0203 returns a position within strPart3 and sets kk through ref.
                            // When the position lies inside the string, kk becomes the industry
                            // and the text after kk becomes the job. Example: with 38 characters,
                            // position 5 and a 4-character kk, the job is Substring(9, 29).
                            int iPart3 = GetA0203(strPart3, ref kk);
                            if (iPart3 > 0 && iPart3 < strPart3.Length)
                            {
                                strQiwei3 = kk;
                                strQiwei4 = strPart3.Substring(iPart3 + kk.Length, strPart3.Length - iPart3 - kk.Length);
                                strQiwei5 = strQiwei4;
                            }
                            else
                            {
                                strQiwei3 = strPart3;
                                strQiwei4 = strPart3;
                                strQiwei5 = strPart3;
                            }
                            if (kk != "")
                            {
                                // The LIKE is reversed: a row matches when its mc0000 name appears
                                // inside kk. ExecuteScalar returns the first returned row's
                                // bm0000.
                                strSQL = "select bm0000 from bm_a0203_Find where '" + EscapeSqlValue(kk) + "' like '%'+mc0000+'%'";
                                object a2 = oda.ExecuteScalar(strSQL);
                                // A null or DBNull result leaves strHangYe empty.
                                if (!Convert.IsDBNull(a2) && a2 != null)
                                {
                                    strHangYe = a2.ToString();
                                }

                            }
                        }

                    }
                    catch (Exception ex)
                    {

                    }
                }
                else
                {


                    // Other layout: industry from 希望行业 and job from 目标职能 or 寻求职位. Each runs to the
                    // next label and needs a positive length.
                    if (iIndexDesHangye > 0)
                    {
                        int iMax = 1000000;
                        string strFlagValue = "";
                        foreach (FlagItem item in arrIndex)
                        {
                            if (item.Index > iIndexDesHangye && item.Index < iMax)
                            {
                                iMax = item.Index;
                                strFlagValue = item.Value;
                            }
                        }
                        if (iMax != 1000000 && iMax - iIndexDesHangye - strDesHangye.Length > 0 && iMax - iIndexDesHangye - strDesHangye.Length < getTxt.Length)
                        {
                            strQiwei3 = getTxt.Substring(iIndexDesHangye + strDesHangye.Length, iMax - iIndexDesHangye - strDesHangye.Length).Replace("：", "").Replace(":", "");
                        }
                    }

                    if (iIndexDesGuangWang > 0)
                    {
                        int iMax = 1000000;
                        string strFlagValue = "";
                        foreach (FlagItem item in arrIndex)
                        {
                            if (item.Index > iIndexDesGuangWang && item.Index < iMax)
                            {
                                iMax = item.Index;
                                strFlagValue = item.Value;
                            }
                        }
                        if (iMax - iIndexDesGuangWang - strDesGuangWang.Length < getTxt.Length && iMax - iIndexDesGuangWang - strDesGuangWang.Length > 0)
                        {
                            strQiwei4 = getTxt.Substring(iIndexDesGuangWang + strDesGuangWang.Length, iMax - iIndexDesGuangWang - strDesGuangWang.Length).Replace("：", "").Replace(":", "");
                            if (strQiwei4.Length > 400)
                            {
                                strQiwei4 = strQiwei4.Substring(0, 400);
                            }
                        }
                        
                    }

                    // 期望行业 is the industry source only when 希望行业 is absent. It needs a later
                    // label.
                    if (iIndexDesHangye < 0 && iIndexQiWeiHangYe > 0)
                    {
                        int iMax = 1000000;

                        foreach (FlagItem item in arrIndex)
                        {
                            if (item.Index > iIndexQiWeiHangYe && item.Index < iMax)
                            {
                                iMax = item.Index;
                            }
                        }
                        if (iMax != 1000000)
                        {
                            strQiwei3 = getTxt.Substring(iIndexQiWeiHangYe + strQiWeiHangYe.Length, iMax - iIndexQiWeiHangYe - strQiWeiHangYe.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    // The industry text is mapped to a code through the same reversed LIKE lookup
                    // as above.
                    if (strQiwei3 != "")
                    {
                        strSQL = "select bm0000 from bm_a0203_Find where '" + EscapeSqlValue(strQiwei3) + "' like '%'+mc0000+'%'";
                        object a2 = oda.ExecuteScalar(strSQL);
                        if (!Convert.IsDBNull(a2) && a2 != null)
                        {
                            strHangYe = a2.ToString();
                        }

                    }

                    // 期望职位 is used when no 目标职能 or 寻求职位 label was found. The text is capped at 400
                    // characters.
                    if (iIndexDesGuangWang < 0 && iIndexQiWei > 0)
                    {
                        int iMax = 1000000;
                        foreach (FlagItem item in arrIndex)
                        {
                            if (item.Index > iIndexQiWei && item.Index < iMax)
                            {
                                iMax = item.Index;
                            }
                        }
                        if (iMax != 1000000)
                        {
                            strQiwei4 = getTxt.Substring(iIndexQiWei + strQiWei.Length, iMax - iIndexQiWei - strQiWei.Length).Replace("：", "").Replace(":", "");
                            if (strQiwei4.Length > 400)
                            {
                                strQiwei4 = strQiwei4.Substring(0, 400);
                            }
                        }
                    }

                }


                // strQiwei5 is set only in the 所属行业： layout. Past 140 characters it is cut to 138.
                if (strQiwei5.Length > 140)
                {
                    strQiwei5 = strQiwei5.Substring(0, 138);
                }
                // Desired salary from 期望工资, needing a later label and a positive length.
                if (iIndexDesSarly > 0)
                {
                    int iMax = 1000000;
                    string strFlagValue = "";
                    foreach (FlagItem item in arrIndex)
                    {
                        if (item.Index > iIndexDesSarly && item.Index < iMax)
                        {
                            iMax = item.Index;
                            strFlagValue = item.Value;
                        }
                    }
                    if (iMax != 1000000 && iMax - iIndexDesSarly - strDesSarly.Length > 0 && iMax - iIndexDesSarly - strDesSarly.Length < getTxt.Length)
                    {

                        strCS = getTxt.Substring(iIndexDesSarly + strDesSarly.Length, iMax - iIndexDesSarly - strDesSarly.Length).Replace("：", "").Replace(":", "");
                    }
                }

                // Desired location from 目标地点, cut to 10 characters.
                if (iIndexDesAdress > 0)
                {
                    int iMax = 1000000;
                    string strFlagValue = "";
                    foreach (FlagItem item in arrIndex)
                    {
                        if (item.Index > iIndexDesAdress && item.Index < iMax)
                        {
                            iMax = item.Index;
                            strFlagValue = item.Value;
                        }
                    }
                    if (iMax != 1000000 && iMax - iIndexDesAdress - strDesAdress.Length > 0 && iMax - iIndexDesAdress - strDesAdress.Length < getTxt.Length)
                    {
                        strQiwei1 = getTxt.Substring(iIndexDesAdress + strDesAdress.Length, iMax - iIndexDesAdress - strDesAdress.Length).Replace("：", "").Replace(":", "");
                        if (strQiwei1.Length > 10)
                        {
                            strQiwei1 = strQiwei1.Substring(0, 10);
                        }
                    }
                }

                // 期望工作地点 is used only when 目标地点 was not found.
                if (iIndexDesAdress < 0)
                {
                    if (iIndexQiWeiWorkAddress > 0)
                    {
                        int iMax = 1000000;
                        string strFlagValue = "";
                        foreach (FlagItem item in arrIndex)
                        {
                            if (item.Index > iIndexQiWeiWorkAddress && item.Index < iMax)
                            {
                                iMax = item.Index;
                                strFlagValue = item.Value;
                            }
                        }
                        if (iMax != 1000000 && iMax - iIndexQiWeiWorkAddress - strQiWeiWorkAddress.Length > 0)
                        {
                            strQiwei1 = getTxt.Substring(iIndexQiWeiWorkAddress + strQiWeiWorkAddress.Length, iMax - iIndexQiWeiWorkAddress - strQiWeiWorkAddress.Length).Replace("：", "").Replace(":", "");

                            if (strQiwei1.Length > 10)
                            {
                                strQiwei1 = strQiwei1.Substring(0, 10);
                            }
                        }
                    }
                }
                // Salary fallbacks apply only without 期望工资: 期望薪资 first, then 期望薪金.
                if (iIndexDesSarly < 0)
                {
                    if (iIndexQiWeiSarly > 0)
                    {
                        int iMax = 1000000;
                        string strFlagValue = "";
                        foreach (FlagItem item in arrIndex)
                        {
                            if (item.Index > iIndexQiWeiSarly && item.Index < iMax)
                            {
                                iMax = item.Index;
                                strFlagValue = item.Value;
                            }
                        }
                        if (iMax - iIndexQiWeiSarly - strQiWeiSarly.Length < getTxt.Length && iMax - iIndexQiWeiSarly - strQiWeiSarly.Length > 0)
                        {
                            strCS = getTxt.Substring(iIndexQiWeiSarly + strQiWeiSarly.Length, iMax - iIndexQiWeiSarly - strQiWeiSarly.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (iIndexDesSallary > 0)
                    {
                        int iMax = 1000000;
                        string strFlagValue = "";
                        foreach (FlagItem item in arrIndex)
                        {
                            if (item.Index > iIndexDesSallary && item.Index < iMax)
                            {
                                iMax = item.Index;
                                strFlagValue = item.Value;
                            }
                        }
                        if (iMax - iIndexDesSallary - strDesSallary.Length < getTxt.Length && iMax - iIndexDesSallary - strDesSallary.Length > 0)
                        {
                            strCS = getTxt.Substring(iIndexDesSallary + strDesSallary.Length, iMax - iIndexDesSallary - strDesSallary.Length).Replace("：", "").Replace(":", "");
                        }

                    }
                }
                // A second data-access instance runs the insert and the ZPResumeInfo_3 write. The
                // first instance runs the update.
                TDataAccess oda2 = new TDataAccess();
                string strCreUser = "";
                strCreUser = getUser;
                strInsertValue = "";
                // Values must line up with the column list by position. The first five are
                // begin-work year, location, industry, job and salary. Then come the 14
                // strBaseValue entries for A0101 through A0124, then CreUser.
                strInsertValue = strInsertValue + "'" + EscapeSqlValue(strBeginWorkYear) + "','" + EscapeSqlValue(strQiwei1) + "'";
                strInsertValue += ",'" + EscapeSqlValue(strQiwei3) + "','" + EscapeSqlValue(strQiwei4) + "','" + EscapeSqlValue(strCS) + "'";
                strInsertValue += "," + strBaseValue + ",'" + EscapeSqlValue(strCreUser) + "'";
                strInsertColumn = "";
                strInsertColumn = "A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103";
                // The last eight columns (MessageID through A02031) are filled by the two
                // statements that complete strSQL below.
                strInsertColumn += ",A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,MessageID,A0123,subject,RDate,A0105,A0206,F4,A02031 ";
                // The values list is left open here and closed at the end of the next two
                // statements.
                strSQL = "insert into ZPResumeInfo(" + strInsertColumn + ")values(" + strInsertValue;
                // Date is parsed with Convert.ToDateTime. A value it rejects throws before the
                // insert, which makes the method return false.
                strSQL += ",'" + EscapeSqlValue(MessageID) + "','" + EscapeSqlValue(ResumeName) + "','" + EscapeSqlValue(subject) + "','" + Convert.ToDateTime(Date).ToString("yyyy-MM-dd HH:mm:ss") + "'";
                strSQL += ",'" + str63 + "','" + strQiwei5.Replace("'", "''") + "','" + strPart2.Replace("'", "''") + "','" + EscapeSqlValue(strHangYe) + "')";
                // The appended select returns the identity of the new row. That ID drives the
                // update and the second insert.
                object obj = oda2.ExecuteScalar(strSQL + "; select @@IDentity");
                if (obj != null)
                {

                    //保存
                    try
                    { 
                        string strSaveImageSQL = "";
                        string str1 = "";
                        string hunyinzhuangkuang = "";
                        // GetF2's result goes to column F2. Past 20 characters it is cut to its
                        // first 8.
                        hunyinzhuangkuang = myGetInfo.GetF2(getTxt);

                        if (hunyinzhuangkuang.Length > 20)
                        {
                            hunyinzhuangkuang = hunyinzhuangkuang.Substring(0, 8);
                        }
                        // Work history runs from the 工作经验 position found earlier, otherwise from
                        // 工作经历. With no later label it runs to the end, capped at 800 characters.
                        if (iIndexF5 > 0)
                        {

                            int iMax = 1000000;
                            string strFlagValue = "";
                            foreach (FlagItem item in arrIndex)
                            {
                                if (item.Index > iIndexF5 && item.Index < iMax)
                                {
                                    // 居住地 and 所属行业： are skipped as boundaries because these labels
                                    // also appear inside each job entry. Without the skip, the
                                    // history would stop at the first entry.
                                    if (item.Value == strAddress) { continue; }
                                    if (item.Value == strsuoshugongzuo) { continue; }
                                    iMax = item.Index;
                                    strFlagValue = item.Value;
                                }
                            }
                            if (iMax != 1000000 && iMax - iIndexF5 - strF5.Length < getTxt.Length)
                            {
                                str1 = getTxt.Substring(iIndexF5 + strF5.Length, iMax - iIndexF5 - strF5.Length).Replace("'", "''");
                            }
                            else if (iMax == 1000000)
                            {
                                str1 = getTxt.Substring(iIndexF5 + strF5.Length, getTxt.Length - iIndexF5 - strF5.Length).Replace("'", "''");
                                if (str1.Length > 800)
                                {
                                    str1 = str1.Substring(0, 800);
                                }
                            }

                        }
                        else if (iIndexGongZuoJinYan > 0)
                        {
                            int iMax = 1000000;
                            string strFlagValue = "";
                            foreach (FlagItem item in arrIndex)
                            {
                                if (item.Index > iIndexGongZuoJinYan && item.Index < iMax)
                                {
                                    if (item.Value == strAddress) { continue; }
                                    if (item.Value == strsuoshugongzuo) { continue; }
                                    iMax = item.Index;
                                    strFlagValue = item.Value;
                                }
                            }
                            if (iMax != 1000000 && iMax - iIndexGongZuoJinYan - strGongZuoJinYan.Length < getTxt.Length)
                            {
                                str1 = getTxt.Substring(iIndexGongZuoJinYan + strGongZuoJinYan.Length, iMax - iIndexGongZuoJinYan - strGongZuoJinYan.Length).Replace("'", "''");
                            }
                            else if (iMax == 1000000)
                            {
                                str1 = getTxt.Substring(iIndexGongZuoJinYan + strGongZuoJinYan.Length, getTxt.Length - iIndexGongZuoJinYan - strGongZuoJinYan.Length).Replace("'", "''");
                                if (str1.Length > 800)
                                {
                                    str1 = str1.Substring(0, 800);
                                }
                            }

                        }
                        //取工作经历

                        string flag13 = "附加信息";
                        int iIndexflag13 = myGetInfo.GetMatchIndex(flag13, getTxt);
                        arrIndex.Add(new FlagItem(iIndexflag13, flag13));
                        if (str1.Trim() != "")
                        {
                            // The begin-work year is derived from the work history text only. It
                            // stays empty when no history was cut.
                            strBeginWorkYear = myGetInfo.GetBeginWorkYearForBZ(str1);
                        }

                        // A0125 is overwritten with the new row's ID. The history goes through the
                        // @strF2 text parameter and is stored in column F1.
                        strSaveImageSQL = "update ZPResumeInfo set A0125='" + obj.ToString() + "',A0201='" + EscapeSqlValue(strBeginWorkYear) + "',F1=@strF2,F2='" + EscapeSqlValue(hunyinzhuangkuang) + "' where ID=" + obj.ToString() + "";
                        SqlCommand cmd = new SqlCommand(strSaveImageSQL);
                        SqlParameter pin1 = cmd.Parameters.Add("@strF2", SqlDbType.Text);
                        // Single quotes in the history are replaced with the typographic ’ before
                        // binding.
                        pin1.Value = str1.Replace("'", "’");

                        oda.ExecuteNonQuery(cmd);
                        // The full text is stored with name, email and phone appended, each part
                        // followed by $$$.
                        strSaveImageSQL = "insert into ZPResumeInfo_3 (ResumeID,Content) values (" + obj.ToString() + ",'" + getTxt.Replace("'", "''") + "$$$" + strRetName.Replace("'", "’") + "$$$" + strRetEmail.Replace("'", "’") + "$$$" + strRetPhone.Replace("'", "’") + "$$$')";
                        oda2.ExecuteNonQuery(strSaveImageSQL);

                        return true;


                    }
                    catch (Exception ex)
                    {
                        // A failure here still returns true, because the main row has already been
                        // inserted.
                        return true;
                    }
                }
                else
                {

                    // No identity from the insert means nothing was saved, so false is returned.
                    return false;
                }
                




            }
            catch (Exception e1)
            {
                // Parsing, duplicate-check or insert errors report failure rather than
                // propagating.
                return false;
            }
        }

        /// <summary>
        /// Prepares a value for a quoted SQL literal by doubling single quotes, so O'Neil becomes
        /// O''Neil. Null becomes an empty string, which makes callers store '' instead of failing
        /// on a null value.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
    }
}
