/*
 * Pulls candidate fields out of one résumé, given both as raw HTML and as its plain text, and
 * stores them in members of the partial class. Each label is located in the text, and its position
 * is kept in a list of (position, label) pairs. A field's value is then the text from the end of
 * its label up to the nearest later label in that list. Every field has a chain of fallbacks:
 * other labels, regular expressions, and helper methods on GetBaseInfo. Work entries are parsed
 * separately from an HTML section into alWork. The method returns true only when the whole chain
 * runs without an exception escaping.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

using System.Collections;
using HtmlAgilityPack;
using System.Web;

namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        /// <summary>
        /// Fills the résumé members of this class from one document. sourceHtml is used for the
        /// HTML-based work section, header-based name lookup and the A0206 helpers; getTxt is used
        /// for every label search. fromFlag only chooses between two extra scans near the end.
        /// Several steps have their own try blocks and swallow their errors. Any other exception
        /// jumps to the outer catch, which returns false and leaves members already assigned by
        /// earlier steps in place. Many checks below test position &gt; 0, so a label at the very
        /// start of the text counts as absent.
        /// </summary>
        public bool FlagFoxmailInfoForcj(string sourceHtml, string getTxt, string getUser, int fromFlag)
        {
            bool IsRight = false;
            try
            {
                // gbi supplies the pattern search GetMatchIndex and the field helpers, and ch
                // turns HTML fragments into text. A negative GetMatchIndex result is treated as
                // "not found" throughout.
                GetBaseInfo gbi = new GetBaseInfo();
                ClearHtml ch = new ClearHtml();
                string sql = "";
                string baseinfoKey = "基本信息";
                string QiuzhiKey = "求职意向";
                int getBaseIndex = gbi.GetMatchIndex(baseinfoKey, getTxt);
                if (getBaseIndex < 0)
                {
                    getBaseIndex = gbi.GetMatchIndex("个人信息", getTxt);
                }
                // al is the shared list of boundaries that nearly every field extraction scans. A
                // label that is not found is still added, with a negative position, and is never
                // picked, because every scan asks for a position greater than the field's own
                // start. Scans take the smallest qualifying position, so the order of al does not
                // matter. Adding a label to al can shorten any field that it follows in the text.
                ArrayList al = new ArrayList();
                // The labels searched for. Several overlap: "电话" sits inside "家庭电话", "联系电话" and
                // "公司电话"; "地址" sits inside "家庭地址"; "专业" sits inside "学历以及专业". This is why some
                // scans below exclude one label by value, so that a label found inside the field's
                // own label cannot become its end. The labels ending in a full-width colon (from
                // "公司名称：" on) only match where that colon follows.
                string stringName = "姓名";
                string stringSex = "性别";
                string stringHome = "居住地";
                string stringAge = "工作年限";
                string stringHukou = "户口";
                string stringAnXian = "目前年薪";
                string stringAdd = "地址";
                string stringPostCode = "邮编";
                string stringJiatingPhone = "家庭电话";
                string stringMobile = "移动电话";
                string stringHomePage = "个人主页";
                string stringCompanyPhone = "公司电话";
                string stringCall = "传呼机";
                string stringCardType = "证件类型";
                string stringCardNumber = "证件号";
                string stringXueXiao = "毕业学校";
                string stringXueLi = "学历";
                string stringPhone = "联系电话";
                string stringAgeCom = "年龄";
                string stringGongzuoType = "工作类型";
                string stringGongzuoType2 = "教育程度";
                string stringQiWeiWode = "期望职位";
                string stringQiwang = "期望薪资";
                string stringWorkPlace = "期望工作地点";
                string stringWorkType = "期望行业";
                string stringGangweiType = "职业专长";
                string stringAllEmail = "电子邮箱";
                string stringAllPhone1 = "电话";
                string stringQiuzhiCom1 = "求职意向";
                string stringDaoGuan = "到岗所需时间";
                string stringBirthDay51Job1 = "出生日期";
                string stringAddByProvince1 = "现住址";
                string stringGetXuexiZhuanYe = "专业";
                string stringBirthDayChinaHR = "出生年月";
                string stringBirthDayChinaHR2 = "出身年月";
                string strGongZuojingli = "工作经验";
                string strGongZuojingli2 = "学历以及专业";
                string strEmail = "E-mail";
                string strJiSuan = "原籍";
                string strZhiZhi = "政治面貌";
                string strMinGzu = "民族";
                string strXueXiaoxing = "毕业院校";
                string stringPingjia = "自我评价";
                string strBeijing = "教育背景";
                string strJiaoyu = "教育经历";
                string strXiangmu = "项目经验";
                string strYuYan = "语言能力";
                string strShouji = "手机";
                string strEmail3 = "Email";
                string strTeChang3 = "IT技能";
                string strEmail4 = "电子邮件";
                string strTeChang4 = "特长技能";
                string strJiGuan = "籍贯";
                string strDesWorkCal = "希望行业";
                string strDesWorkAdd = "目标地点";
                string strDesWorkSal = "期望工资";
                string strDesWorkJob = "目标职能";
                string strDesWorkSal2 = "期望薪金";
                string strWorkYY = "英语水平";
                string strWorkTC = "技术特长";
                string strWorkJJ = "工作经历";
                string strBirCity = "出生地";
                string strSSDH = "宿舍电话";
                string strHKAdd = "户口所在地";
                string strDesWorkAdd2 = "期望工作地区";
                string strDanwei = "目前单位";
                string pingjiaInfo = "个人评价";
                string strXiang = "培训经历";
                string strXiang2 = "项目经历";
                string pingjiaInfo2 = "国籍";
                string strQQ = "QQ";
                string strSWork = "期望从事职业";
                string strEdu = "教育培训";
                string strYuYan2 = "语言水平";
                string strWorkStatu = "目前状况";
                string strWorkPlace1 = "到岗时间";
                string strHunYin = "婚姻状况";
                string strDesSalary2 = "期望年薪";
                string strJiaAdd = "家庭地址";
                string strFujia = "附加信息";
                string strHYDDesWork = "期望从事行业";
                string strHYDDesSal = "期望月薪";
                string strNVXB = "性別";
                string strWidth = "身高";
                string strJobCom = "公司性质";
                string strJobType = "工作性质";
                string strWantSal = "期望薪水";
                string strIDCard = "身份证号";
                string strWantSal2 = "薪酬要求";
                string strJobOwn = "目前从事工作情况";
                string strWorkName = "工作简历";
                string strGZSkill = "个人技能及特长";
                string strStudyName = "学习简历";
                string strWaiYu = "外语及水平";
                string strJobKY = "目前从事岗位";
                string strP0060 = "户籍所在地";
                string strgwsj = "从事现岗位时间";
                string strNowCom = "公司名称：";
                string strNowJob = "所任职位：";
                string strGWdaiyu = "目前薪金：";
                string strByour = "职业发展意向：";
                string strWorkAddress = "期望地点：";
                string strWorkSal = "期望月薪：";
                string strCurAdd = "所在地：";
                string strJianli = "简历个人信息";
                string strWorkIndustory = "所属行业";
                string strTitle = "职位：";
                string strNowUser = "目前岗位：";

                // position holds the "姓名" index and is reused by name extraction and by the
                // mobile-phone search. position1 holds the "性别" index.
                int position = -1;
                int position1 = -1;

                // Finds the first dated range in the text. A range is a year starting with 1 or 2,
                // an optional separator (年 . / -), an optional full-width dot, up to two month
                // digits and an optional 月. Then come one to three range characters and a second
                // date of the same shape. It matches forms like "YYYY.MM-YYYY.MM" or
                // "YYYY年M月至YYYY年M月". Its only use is to pick the "工作经历" heading nearest before
                // that first entry.
                int getGzjlFoxmail = gbi.GetMatchIndex("[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}", getTxt);

                position = gbi.GetMatchIndex(stringName, getTxt);
                al.Add(new FlagItem(position, stringName));    //position 姓名
                position1 = gbi.GetMatchIndex(stringSex, getTxt);
                al.Add(new FlagItem(position1, stringSex));    //性别
                int homePlace = gbi.GetMatchIndex(stringHome, getTxt);
                al.Add(new FlagItem(homePlace, stringHome));    //居住地
                int iAge = gbi.GetMatchIndex(stringAge, getTxt);
                al.Add(new FlagItem(iAge, stringAge));      //工作年限
                int iHukou = gbi.GetMatchIndex(stringHukou, getTxt);
                al.Add(new FlagItem(iHukou, stringHukou));  //户口
                int iAnXian = gbi.GetMatchIndex(stringAnXian, getTxt);
                al.Add(new FlagItem(iAnXian, stringAnXian));//目前年薪            
                int iAddress = gbi.GetMatchIndex(stringAdd, getTxt);
                al.Add(new FlagItem(iAddress, stringAdd));      //地址
                int iPostCode = gbi.GetMatchIndex(stringPostCode, getTxt);
                al.Add(new FlagItem(iPostCode, stringPostCode));    //邮编
                int iMobile = gbi.GetMatchIndex(stringMobile, getTxt);
                al.Add(new FlagItem(iMobile, stringMobile));    //移动电话
                int iiJiatingPhone = gbi.GetMatchIndex(stringJiatingPhone, getTxt);
                al.Add(new FlagItem(iiJiatingPhone, stringJiatingPhone));   //家庭电话
                int iHomePage = gbi.GetMatchIndex(stringHomePage, getTxt);
                al.Add(new FlagItem(iHomePage, stringHomePage));    //个人主页
                int iiCompanyPhone = gbi.GetMatchIndex(stringCompanyPhone, getTxt);
                al.Add(new FlagItem(iiCompanyPhone, stringCompanyPhone));   //公司电话
                int iCall = gbi.GetMatchIndex(stringCall, getTxt);
                al.Add(new FlagItem(iCall, stringCall));        //呼叫
                int iCaedType = gbi.GetMatchIndex(stringCardType, getTxt);
                al.Add(new FlagItem(iCaedType, stringCardType));//证件类型
                int iCardNumber = gbi.GetMatchIndex(stringCardNumber, getTxt);
                al.Add(new FlagItem(iCardNumber, stringCardNumber));    //证件号
                int iXuexiao = gbi.GetMatchIndex(stringXueXiao, getTxt);
                al.Add(new FlagItem(iXuexiao, stringXueXiao));  //毕业学校
                int iXueli = gbi.GetMatchIndex(stringXueLi, getTxt);
                al.Add(new FlagItem(iXueli, stringXueLi));      //学历
                int iPhoneContact = gbi.GetMatchIndex(stringPhone, getTxt);
                al.Add(new FlagItem(iPhoneContact, stringPhone));   //联系电话
                int iAgeCom = gbi.GetMatchIndex(stringAgeCom, getTxt);
                al.Add(new FlagItem(iAgeCom, stringAgeCom));    //年龄
                int iGongzuoType = gbi.GetMatchIndex(stringGongzuoType, getTxt);
                al.Add(new FlagItem(iGongzuoType, stringGongzuoType));  //工作类型
                int iGongzuoType2 = gbi.GetMatchIndex(stringGongzuoType2, getTxt);
                al.Add(new FlagItem(iGongzuoType2, stringGongzuoType2));    //教育程度
                int iQiwangPosition = gbi.GetMatchIndex(stringQiWeiWode, getTxt);
                al.Add(new FlagItem(iQiwangPosition, stringQiWeiWode));     //期望职位
                int iQiwangSal = gbi.GetMatchIndex(stringQiwang, getTxt);
                al.Add(new FlagItem(iQiwangSal, stringQiwang));     //期望薪资
                int iWorkPlace = gbi.GetMatchIndex(stringWorkPlace, getTxt);
                al.Add(new FlagItem(iWorkPlace, stringWorkPlace));  //期望工作地点
                int iWorkType = gbi.GetMatchIndex(stringWorkType, getTxt);
                al.Add(new FlagItem(iWorkType, stringWorkType));    //期望行业
                int iGangweiType = gbi.GetMatchIndex(stringGangweiType, getTxt);
                al.Add(new FlagItem(iGangweiType, stringGangweiType));  //职业专长
                int iAllEmail = gbi.GetMatchIndex(stringAllEmail, getTxt);
                al.Add(new FlagItem(iAllEmail, stringAllEmail));    //电子邮箱
                int iAllPhone1 = gbi.GetMatchIndex(stringAllPhone1, getTxt);
                al.Add(new FlagItem(iAllPhone1, stringAllPhone1));  //电话
                int iQiuzhiCom = gbi.GetMatchIndex(stringQiuzhiCom1, getTxt);
                al.Add(new FlagItem(iQiuzhiCom, stringQiuzhiCom1));     //求职意向
                int iDaoGuan = gbi.GetMatchIndex(stringDaoGuan, getTxt);
                al.Add(new FlagItem(iDaoGuan, stringDaoGuan));  //到岗所需时间
                int iBirthDay51Job1 = gbi.GetMatchIndex(stringBirthDay51Job1, getTxt);
                al.Add(new FlagItem(iBirthDay51Job1, stringBirthDay51Job1));    //出生日期
                int iAddByProvince1 = gbi.GetMatchIndex(stringAddByProvince1, getTxt);
                al.Add(new FlagItem(iAddByProvince1, stringAddByProvince1));    //现住址
                int iGetXuexiZhuanYe = gbi.GetMatchIndex(stringGetXuexiZhuanYe, getTxt);
                al.Add(new FlagItem(iGetXuexiZhuanYe, stringGetXuexiZhuanYe));  //专业
                int iBirthDayChinaHR = gbi.GetMatchIndex(stringBirthDayChinaHR, getTxt);
                al.Add(new FlagItem(iBirthDayChinaHR, stringBirthDayChinaHR));  //出生年月
                int iBirthDayChinaHR2 = gbi.GetMatchIndex(stringBirthDayChinaHR2, getTxt);
                al.Add(new FlagItem(iBirthDayChinaHR2, stringBirthDayChinaHR2));//出身年月
                // Uses the last occurrence of "工作经验" rather than the first, so a later section
                // heading wins over an earlier mention. This index drives the years-of-experience
                // and work-history fallbacks further down.
                int iGongzuojingliType2 = getTxt.LastIndexOf(strGongZuojingli);
                al.Add(new FlagItem(iGongzuojingliType2, strGongZuojingli));    //工作经验
                int iXueliType2 = gbi.GetMatchIndex(strGongZuojingli2, getTxt);
                al.Add(new FlagItem(iXueliType2, strGongZuojingli2));   //学历以及专业
                int iEmail = gbi.GetMatchIndex(strEmail, getTxt);
                al.Add(new FlagItem(iEmail, strEmail)); //E-mail
                int iJiSuan = gbi.GetMatchIndex(strJiSuan, getTxt);
                al.Add(new FlagItem(iJiSuan, strJiSuan));   //原籍
                int iZhiZhi = gbi.GetMatchIndex(strZhiZhi, getTxt);
                al.Add(new FlagItem(iZhiZhi, strZhiZhi));   //政治面貌
                int iMingZu = gbi.GetMatchIndex(strMinGzu, getTxt);
                al.Add(new FlagItem(iMingZu, strMinGzu));   //民族
                int iXueXiaoming = gbi.GetMatchIndex(strXueXiaoxing, getTxt);
                al.Add(new FlagItem(iXueXiaoming, strXueXiaoxing));     //毕业院校
                int iPingjia = gbi.GetMatchIndex(stringPingjia, getTxt);
                al.Add(new FlagItem(iPingjia, stringPingjia));  //自我评价
                int iBeijing = gbi.GetMatchIndex(strBeijing, getTxt);
                al.Add(new FlagItem(iBeijing, strBeijing)); //教育背景
                int iJiaoyu = gbi.GetMatchIndex(strJiaoyu, getTxt);
                al.Add(new FlagItem(iJiaoyu, strJiaoyu));   //教育经历
                int iXiangmu = gbi.GetMatchIndex(strXiangmu, getTxt);
                al.Add(new FlagItem(iXiangmu, strXiangmu)); //项目经验
                int iYuYan = gbi.GetMatchIndex(strYuYan, getTxt);
                al.Add(new FlagItem(iYuYan, strYuYan)); //语言能力
                int iShouji = gbi.GetMatchIndex(strShouji, getTxt);
                al.Add(new FlagItem(iShouji, strShouji));   //手机
                // Searches a lower-cased copy so that "Email", "EMAIL" and "email" are all found.
                // The pair is stored under the label "Email".
                int iEmail2 = getTxt.ToLower().IndexOf("email");
                al.Add(new FlagItem(iEmail2, strEmail3));   //Email
                int iTechang2 = getTxt.ToLower().IndexOf("it技能");
                al.Add(new FlagItem(iTechang2, strTeChang3));   //IT技能
                int iEmail3 = gbi.GetMatchIndex(strEmail4, getTxt);
                al.Add(new FlagItem(iEmail3, strEmail4));   //电子邮件
                int iTechang3 = gbi.GetMatchIndex(strTeChang4, getTxt);
                al.Add(new FlagItem(iTechang3, strTeChang4));   //特长技能
                int iJiGuan = gbi.GetMatchIndex(strJiGuan, getTxt);
                al.Add(new FlagItem(iJiGuan, strJiGuan));   //籍贯
                int iHangye7 = gbi.GetMatchIndex(strDesWorkCal, getTxt);
                al.Add(new FlagItem(iHangye7, strDesWorkCal));  //希望行业
                int iWorkPlace7 = gbi.GetMatchIndex(strDesWorkAdd, getTxt);
                al.Add(new FlagItem(iWorkPlace7, strDesWorkAdd));   //目标地点
                int iQiwang7 = gbi.GetMatchIndex(strDesWorkSal, getTxt);
                al.Add(new FlagItem(iQiwang7, strDesWorkSal));  //期望工资
                int iZhiWei = gbi.GetMatchIndex(strDesWorkJob, getTxt);
                al.Add(new FlagItem(iZhiWei, strDesWorkJob));   //目标职能
                int iXinJin = gbi.GetMatchIndex(strDesWorkSal2, getTxt);
                al.Add(new FlagItem(iXinJin, strDesWorkSal2));  //期望薪金
                int iYingYu= gbi.GetMatchIndex(strWorkYY, getTxt);
                al.Add(new FlagItem(iYingYu, strWorkYY));       //英语水平
                int iTeChang= gbi.GetMatchIndex(strWorkTC, getTxt);
                al.Add(new FlagItem(iTeChang, strWorkTC));      //技术特长
                // Picks the "工作经历" heading that directly precedes the first dated entry. For
                // example, with "工作经历" at 50 and at 300 and the first date range at 320, the
                // search in the first 320 characters returns 300. If the date range is missing or
                // at index 0, or no heading lies before it, the result stays -1 and the first
                // occurrence anywhere is used instead.
                int strGongzuoJingLi = -1;
                if (getGzjlFoxmail > 0)
                {
                    strGongzuoJingLi = getTxt.Substring(0, getGzjlFoxmail).LastIndexOf(strWorkJJ);
                }
                if (strGongzuoJingLi == -1)
                {
                    strGongzuoJingLi = gbi.GetMatchIndex(strWorkJJ, getTxt);
                }
                al.Add(new FlagItem(strGongzuoJingLi, strWorkJJ));      //工作经历
                int iChushengDi = gbi.GetMatchIndex(strBirCity, getTxt);
                al.Add(new FlagItem(iChushengDi, strBirCity));      //出生地
                int iSSDH = gbi.GetMatchIndex(strSSDH, getTxt);
                al.Add(new FlagItem(iSSDH, strSSDH));               //宿舍电话
                int iHKAdd = gbi.GetMatchIndex(strHKAdd, getTxt);
                al.Add(new FlagItem(iHKAdd, strHKAdd));             //户口所在地
                int iDesWorkAdd = gbi.GetMatchIndex(strDesWorkAdd2, getTxt);
                al.Add(new FlagItem(iDesWorkAdd, strDesWorkAdd2));  //期望工作地区
                int iDWorg = gbi.GetMatchIndex(strDanwei, getTxt);
                al.Add(new FlagItem(iDWorg, strDanwei));            //目前单位
                int iPingjiaInfo = gbi.GetMatchIndex(pingjiaInfo, getTxt);
                al.Add(new FlagItem(iPingjiaInfo, pingjiaInfo));    //个人评价
                int iXiang = gbi.GetMatchIndex(strXiang, getTxt);
                al.Add(new FlagItem(iXiang, strXiang));             //培训经历
                int iXiang2 = gbi.GetMatchIndex(strXiang2, getTxt);
                al.Add(new FlagItem(iXiang2, strXiang2));           //项目经历
                int iPingjiaInfo2 = gbi.GetMatchIndex(pingjiaInfo2, getTxt);
                al.Add(new FlagItem(iPingjiaInfo2, pingjiaInfo2));
                int iQQ = gbi.GetMatchIndex(strQQ, getTxt);
                al.Add(new FlagItem(iQQ, strQQ));                   //QQ
                int iSWork = gbi.GetMatchIndex(strSWork, getTxt);
                al.Add(new FlagItem(iSWork, strSWork));             //期望从事职业
                int iEdu = gbi.GetMatchIndex(strEdu, getTxt);
                al.Add(new FlagItem(iEdu, strEdu));                 //教育培训
                int iYuYan2 = gbi.GetMatchIndex(strYuYan2, getTxt);
                al.Add(new FlagItem(iYuYan2, strYuYan2));           //语言水平
                int iWorkStatu = gbi.GetMatchIndex(strWorkStatu, getTxt);
                al.Add(new FlagItem(iWorkStatu, strWorkStatu));     //目前状况
                int iWorkPlace1 = gbi.GetMatchIndex(strWorkPlace1, getTxt);
                al.Add(new FlagItem(iWorkPlace1, strWorkPlace1));   //到岗时间
                int iHunYin = gbi.GetMatchIndex(strHunYin, getTxt);
                al.Add(new FlagItem(iHunYin, strHunYin));           //婚姻状况
                int iDesSalary2 = gbi.GetMatchIndex(strDesSalary2, getTxt);
                al.Add(new FlagItem(iDesSalary2, strDesSalary2));   //期望年薪
                int iJiaAdd = gbi.GetMatchIndex(strJiaAdd, getTxt);
                al.Add(new FlagItem(iJiaAdd, strJiaAdd));           //家庭地址
                int iFujia = gbi.GetMatchIndex(strFujia, getTxt);
                al.Add(new FlagItem(iFujia, strFujia));             //附加信息
                int iHYDDesWork = gbi.GetMatchIndex(strHYDDesWork, getTxt);
                al.Add(new FlagItem(iHYDDesWork, strHYDDesWork));   //期望从事行业
                int iHYDDesSal = gbi.GetMatchIndex(strHYDDesSal, getTxt);
                al.Add(new FlagItem(iHYDDesSal, strHYDDesSal));     //期望月薪
                int iNVXB = gbi.GetMatchIndex(strNVXB, getTxt);
                al.Add(new FlagItem(iNVXB, strNVXB));               //性別
                int iWidth = gbi.GetMatchIndex(strWidth, getTxt);
                al.Add(new FlagItem(iWidth, strWidth));             //身高
                int iJobCom = gbi.GetMatchIndex(strJobCom, getTxt);
                al.Add(new FlagItem(iJobCom, strJobCom));           //公司性质
                int iJobType = gbi.GetMatchIndex(strJobType, getTxt);
                al.Add(new FlagItem(iJobType, strJobType));         //工作性质
                int iWantSal = gbi.GetMatchIndex(strWantSal, getTxt);
                al.Add(new FlagItem(iWantSal, strWantSal));         //期望薪水
                int iIDCard = gbi.GetMatchIndex(strIDCard, getTxt);
                al.Add(new FlagItem(iIDCard, strIDCard));           //身份证号
                int iWantSal2 = gbi.GetMatchIndex(strWantSal2, getTxt);
                al.Add(new FlagItem(iWantSal2, strWantSal2));       //薪酬要求
                int iJobOwn = gbi.GetMatchIndex(strJobOwn, getTxt);
                al.Add(new FlagItem(iJobOwn, strJobOwn));           //目前从事工作情况
                int iWorkName = gbi.GetMatchIndex(strWorkName, getTxt);
                al.Add(new FlagItem(iWorkName, strWorkName));       //工作简历
                int iGZSkill = gbi.GetMatchIndex(strGZSkill, getTxt);
                al.Add(new FlagItem(iGZSkill, strGZSkill));         //个人技能及特长
                int iStudyName = gbi.GetMatchIndex(strStudyName, getTxt);
                al.Add(new FlagItem(iStudyName, strStudyName));     //学习简历
                int iWaiYu = gbi.GetMatchIndex(strWaiYu, getTxt);
                al.Add(new FlagItem(iWaiYu, strWaiYu));             //外语及水平
                int iJobKY = gbi.GetMatchIndex(strJobKY, getTxt);
                al.Add(new FlagItem(iJobKY, strJobKY));             //目前从事岗位
                int iP0060 = gbi.GetMatchIndex(strP0060, getTxt);
                al.Add(new FlagItem(iP0060, strP0060));             //户籍所在地
                int igwsj = gbi.GetMatchIndex(strgwsj, getTxt);
                al.Add(new FlagItem(igwsj, strgwsj));               //从事现岗位时间
                int iNowCom = gbi.GetMatchIndex(strNowCom, getTxt);
                al.Add(new FlagItem(iNowCom, strNowCom));           //公司名称：
                int iNowJob = gbi.GetMatchIndex(strNowJob, getTxt);
                al.Add(new FlagItem(iNowJob, strNowJob));           //所任职位：                
                int iGWdaiyu = gbi.GetMatchIndex(strGWdaiyu, getTxt);
                al.Add(new FlagItem(iGWdaiyu, strGWdaiyu));         //目前薪金：
                int iByour = gbi.GetMatchIndex(strByour, getTxt);
                al.Add(new FlagItem(iByour, strByour));             //职业发展意向：
                int iWorkAddress = gbi.GetMatchIndex(strWorkAddress, getTxt);
                al.Add(new FlagItem(iWorkAddress, strWorkAddress));    //期望地点：                                   
                int iWorkSal = gbi.GetMatchIndex(strWorkSal, getTxt);
                al.Add(new FlagItem(iWorkSal, strWorkSal));         //期望月薪：
                int iCurAdd = gbi.GetMatchIndex(strCurAdd, getTxt);
                al.Add(new FlagItem(iCurAdd, strCurAdd));           //所在地：
                int iJianli = gbi.GetMatchIndex(strJianli, getTxt);
                al.Add(new FlagItem(iJianli, strJianli));           //简历个人信息
                int iWorkIndustory = gbi.GetMatchIndex(strWorkIndustory, getTxt);
                al.Add(new FlagItem(iWorkIndustory, strWorkIndustory)); //所属行业
                // The negative lookbehind skips "职位：" when it is the tail of "期望职位：", so istrTitle
                // points only at a plain title label. A failed match gives -1, like the other
                // labels.
                Match zwMatch = Regex.Match(getTxt, "(?<!期望)" + strTitle);
                int istrTitle = zwMatch.Success ? zwMatch.Index : -1;
                al.Add(new FlagItem(istrTitle, strTitle));           //职位：
                int istrNowUser = gbi.GetMatchIndex(strNowUser, getTxt);
                al.Add(new FlagItem(istrNowUser, strNowUser));           //目前岗位：


                // r2, m and g2 are reused by every regular expression in the method. A failed
                // Match has an empty Groups[0].Value, which is why each result below is tested
                // against "" rather than against Success.
                string getTxt2 = "";
                Regex r2 = null;
                Match m = null; ;
                GroupCollection g2 = null;
                try
                {
                    // The positions are measured in the HTML, and the section cut from the HTML is
                    // turned into text. The extra 4 skips the four characters of "工作经历".
                    int t21 = gbi.GetMatchIndex("工作经历</td>", sourceHtml);
                    int t22 = gbi.GetMatchIndex("技能专长</td>", sourceHtml);
                    int t23 = gbi.GetMatchIndex("教育背景</td>", sourceHtml);
                    getTxt2 = "";
                    // The work section ends at the skills heading when it exists, and otherwise at
                    // the education heading. When the work heading or both end headings are
                    // missing (or sit at index 0), getTxt2 stays empty, the loop never runs, and
                    // alWork stays empty.
                    if (t21 > 0 && t22 > 0)
                    {
                        getTxt2 = ch.parsehtml(sourceHtml.Substring(t21 + 4, t22 - t21 - 4));
                    }
                    else if (t21 > 0 && t23 > 0)
                    {
                        getTxt2 = ch.parsehtml(sourceHtml.Substring(t21 + 4, t23 - t21 - 4));
                    }
                    // alWork is recreated on every call, so entries from an earlier résumé never
                    // mix with this one.
                    alWork = new ArrayList();
                    int icount = 0;
                    while (getTxt2.Trim() != "")
                    {
                        try
                        {
                            icount++;
                            // Caps the loop at 20 entries. Each pass shortens getTxt2, and an
                            // empty remainder also ends the loop.
                            if (icount > 20)
                            {
                                break;
                            }
                            ArrayList al2 = new ArrayList();
                            TWork wi = new TWork();
                            // The search starts at index 1 so the current entry's own leading date
                            // range is not found again at 0. The +1 maps the result back to
                            // getTxt2. Example: the first range is at 0 and the next at 80; the
                            // search returns 79, getTmp becomes the first 80 characters, and
                            // getTxt2 keeps the rest from 80. With no later range, the whole
                            // remainder is the last entry.
                            int getIndex2 = gbi.GetMatchIndex("[0-9]{4}年[0-9]{1,2}月\\-\\-", getTxt2.Substring(1, getTxt2.Length - 1));
                            string getTmp = "";
                            if (getIndex2 > 0)
                            {
                                getTmp = getTxt2.Substring(0, getIndex2 + 1);
                                getTxt2 = getTxt2.Substring(getIndex2 + 1, getTxt2.Length - getIndex2 - 1);
                            }
                            else
                            {
                                getTmp = getTxt2;
                                getTxt2 = "";
                            }
                            // An open-ended "--至今" range is tried first, because the closed-range
                            // pattern below cannot match it. Only when neither pattern matches
                            // does getIndex1 stay 0 with no date item in al2.
                            r2 = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-至今");
                            m = r2.Match(getTmp);
                            g2 = m.Groups;
                            string getString1 = "";
                            int getIndex1 = 0;
                            if (g2[0].Value == "")
                            {
                                r2 = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-[0-9]{4}年[0-9]{1,2}月");
                                m = r2.Match(getTmp);
                                g2 = m.Groups;
                                if (g2[0].Value != "")
                                {
                                    // The range is split at "--": the part before it is strBegin
                                    // and the part after it is strEnd. For "YYYY年M月--YYYY年M月",
                                    // strEnd is the second date.
                                    int isTo = g2[0].Value.IndexOf("--");
                                    wi.strBegin = g2[0].Value.Substring(0, isTo);
                                    wi.strEnd = g2[0].Value.Substring(isTo, g2[0].Value.Length - isTo).Replace("--", "");

                                    // getString1 is the fixed literal cut to the matched range's
                                    // length, and only that length is used afterwards. getIndex1 +
                                    // getString1.Length is the first character after the date
                                    // range, where the company text begins. The literal is longer
                                    // than any match the pattern allows (at most 18 characters).
                                    getString1 = "2011年04月--2011年04月----".Substring(0, g2[0].Value.Length);
                                    getIndex1 = g2[0].Index;

                                    al2.Add(new FlagItem(getIndex1, getString1));
                                }
                            }
                            else
                            {
                                int isTo = g2[0].Value.IndexOf("--");
                                wi.strBegin = g2[0].Value.Substring(0, isTo);
                                wi.strEnd = "至今";
                                // Same idea for the open-ended case. The pattern matches at most
                                // 12 characters, and the literal is longer than that.
                                getString1 = "2011年04月--至今-----".Substring(0, g2[0].Value.Length);
                                getIndex1 = g2[0].Index;

                                al2.Add(new FlagItem(getIndex1, getString1));
                            }
                            // Each detail label is located in this entry only, at -1 when absent.
                            // Together with the date item, these positions bound the company/title
                            // text and the company-nature value below.
                            string str7 = "公司介绍：";
                            int getIndex7 = getTmp.IndexOf(str7);
                            al2.Add(new FlagItem(getIndex7, str7));    //公司介绍：
                            string str8 = "所属行业：";
                            int getIndex8 = getTmp.IndexOf(str8);
                            al2.Add(new FlagItem(getIndex8, str8));    //所属行业：
                            string str2 = "公司性质：";
                            int getIndex2_2 = getTmp.IndexOf(str2);
                            al2.Add(new FlagItem(getIndex2_2, str2));    //公司性质
                            string str3 = "公司规模：";
                            int getIndex3_2 = getTmp.IndexOf(str3);
                            al2.Add(new FlagItem(getIndex3_2, str3));    //公司规模：
                            string str4 = "职位类别：";
                            int getIndex4_2 = getTmp.IndexOf(str4);
                            al2.Add(new FlagItem(getIndex4_2, str4));    //职位类别：
                            string str5 = "汇报对象：";
                            int getIndex5_2 = getTmp.IndexOf(str5);
                            al2.Add(new FlagItem(getIndex5_2, str5));    //汇报对象：
                            string str6 = "下属人数：";
                            int getIndex6_2 = getTmp.IndexOf(str6);
                            al2.Add(new FlagItem(getIndex6_2, str6));    //下属人数：
                            string str9 = "职位月薪（税前）：";
                            int getIndex9_2 = getTmp.IndexOf(str9);
                            al2.Add(new FlagItem(getIndex9_2, str9));    //职位月薪（税前）：
                            string str10 = "工作地点：";
                            int getIndex10_2 = getTmp.IndexOf(str10);
                            al2.Add(new FlagItem(getIndex10_2, str10));    //工作地点：
                            string str11 = "职责描述：";
                            int getIndex11_2 = getTmp.IndexOf(str11);
                            al2.Add(new FlagItem(getIndex11_2, str11));    //职责描述：
                            string str12 = "工作业绩及成果：";
                            int getIndex12_2 = getTmp.IndexOf(str12);
                            al2.Add(new FlagItem(getIndex12_2, str12));    //工作业绩及成果：

                            // The text between the date range and the next label holds company and
                            // title. Trace with "YYYY年M月--至今A公司|B部|工程师（2年）公司性质：…". The text after
                            // the date is "A公司|B部|工程师（2年）". The first "|" gives company "A公司".
                            // Cutting the rest at the last "（" leaves "B部|工程师", and the part after
                            // its "|" is the title "工程师". With no "|", company and title stay
                            // unset.
                            if (getIndex1 >= 0)
                            {
                                int numberIndex = 1000000;
                                foreach (FlagItem lll1 in al2)
                                {
                                    if (lll1.Index > getIndex1 && lll1.Index < numberIndex)
                                    {
                                        numberIndex = lll1.Index;
                                        string sss1 = lll1.Value;
                                    }
                                }
                                // When no label follows, numberIndex keeps the 1000000 start
                                // value, the difference exceeds the text length, and nothing is
                                // extracted. The same guard appears in every scan below.
                                if (numberIndex - getIndex1 - getString1.Length < getTxt.Length)
                                {
                                    string sss3 = getTmp.Substring(getIndex1 + getString1.Length, numberIndex - getIndex1 - getString1.Length).Replace("：", "").Replace(":", "");

                                    int itop = 0;
                                    itop = sss3.IndexOf("|");
                                    if (itop > 0)
                                    {
                                        wi.strCompany = sss3.Substring(0, itop);
                                        sss3 = sss3.Substring(itop + 1, sss3.Length - itop - 1);

                                        itop = sss3.LastIndexOf("（");
                                        if (itop > 0)
                                        {
                                            sss3 = sss3.Substring(0, itop);
                                            itop = sss3.IndexOf("|");
                                            if (itop > 0)
                                            {
                                                wi.strTitle = sss3.Substring(itop + 1, sss3.Length - itop - 1);
                                            }
                                            else
                                            {
                                                wi.strTitle = sss3;
                                            }
                                        }
                                        else
                                        {
                                            wi.strTitle = sss3;
                                        }
                                    }
                                }
                            }
                            //公司性质
                            if (getIndex2_2 >= 0)
                            {
                                // The text after "公司性质：" up to the next label, with colons and
                                // bars removed, is stored in strCity.
                                int numberIndex2 = 1000000;

                                foreach (FlagItem lll1 in al2)
                                {
                                    if (lll1.Index > getIndex2_2 && lll1.Index < numberIndex2)
                                    {
                                        numberIndex2 = lll1.Index;
                                        string sss1 = lll1.Value;
                                    }
                                }
                                if (numberIndex2 - getIndex2_2 - str2.Length < getTxt.Length)
                                {
                                    wi.strCity = getTmp.Substring(getIndex2_2 + str2.Length, numberIndex2 - getIndex2_2 - str2.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                }
                            }
                            //找内容
                            if (wi.strTitle != "")
                            {
                                // Everything after the title is the entry's description. A line
                                // break is inserted after each full-width period and semicolon and
                                // before each detail label. The title is always after the date
                                // range, so a position of 0 is treated as not found.
                                int itop = getTmp.IndexOf(wi.strTitle);
                                if (itop > 0)
                                {
                                    wi.strDetail = getTmp.Substring(itop + wi.strTitle.Length, getTmp.Length - itop - wi.strTitle.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace(str7, "\r\n" + str7).Replace(str8, "\r\n" + str8).Replace(str2, "\r\n" + str2).Replace(str3, "\r\n" + str3).Replace(str4, "\r\n" + str4).Replace(str5, "\r\n" + str5).Replace(str6, "\r\n" + str6).Replace(str9, "\r\n" + str9).Replace(str10, "\r\n" + str10).Replace(str11, "\r\n" + str11).Replace(str12, "\r\n" + str12);

                                    // Drops a short parenthesised note left right after the title.
                                    // In the trace above the description starts "（2年）", its "）" is
                                    // at 3 (under 10), and the text after it is kept.
                                    itop = wi.strDetail.IndexOf("）");
                                    if (itop > 0 && itop < 10)
                                    {
                                        wi.strDetail = wi.strDetail.Substring(itop + 1, wi.strDetail.Length - itop - 1);
                                    }
                                }
                            }
                            // An entry is added only when it has a company or a title, so segments
                            // that failed to parse leave no empty records.
                            if (wi.strCompany.Trim() != "" || wi.strTitle.Trim() != "")
                            {
                                if (wi.strDetail.Trim() != "")
                                {
                                    // Numbered items start on new lines. The double line-break
                                    // collapse runs twice because one pass turns three breaks into
                                    // two. For example "\r\n\r\n\r\n" becomes "\r\n\r\n" after the
                                    // first pass and "\r\n" after the second.
                                    wi.strDetail = wi.strDetail.Replace("1、", "\r\n1、").Replace("（1）", "\r\n（1）").Replace("1。", "\r\n1。").Replace("工作职责及业绩：", "\r\n工作职责及业绩：").Replace("\r\n\r\n", "\r\n").Replace("\r\n\r\n", "\r\n");
                                }
                                alWork.Add(wi);
                            }
                            if (getTxt2 == "")
                            {
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            // An error in one entry stops parsing the rest. Entries already added
                            // to alWork are kept.
                            break;
                        }
                    }
                }
                catch (Exception ex2)
                {
                }

                //加入教育经历
                string getStringET = "";
                try
                {
                    // The education block for PA0110 starts at iBeijing - 4 + strBeijing.Length,
                    // which equals iBeijing because the label is four characters. The label itself
                    // is therefore included and its length is added back, and "教育经历" is removed
                    // from the result. Line breaks follow each enrolment answer, and tabs precede
                    // the major, degree and enrolment labels.
                    if (iBeijing > 0)
                    {
                        int numberIndex = 1000000;
                        string sss1 = "";
                        foreach (FlagItem lll1 in al)
                        {
                            if (lll1.Index > iBeijing && lll1.Index < numberIndex)
                            {
                                numberIndex = lll1.Index;
                                sss1 = lll1.Value;
                            }
                        }
                        if (numberIndex - iBeijing - strBeijing.Length < getTxt.Length)
                        {
                            getStringET = getTxt.Substring(iBeijing - 4 + strBeijing.Length, numberIndex - iBeijing - strBeijing.Length + 4).Replace("教育经历", "");
                            getStringET = getStringET.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                            getStringET = getStringET.Replace("专业：", "\t专业：").Replace("学历：", "\t学历：").Replace("是否统招：", "\t是否统招：");
                            PA0110 = getStringET;
                        }
                    }
                    // Runs whenever the step above did not throw, whether or not the "教育背景" label
                    // was found.
                    GetEducationalExperience(getTxt, 0);
                }
                catch (Exception ex2)
                {
                }

                string strMan = "男";
                string strWoman = "女";
                // Sex is taken from whichever of "男" and "女" comes first in the text. "先生" or
                // "小姐" is used only when neither character is found after index 0.
                int iMan = gbi.GetMatchIndex(strMan, getTxt);
                int iWoman = gbi.GetMatchIndex(strWoman, getTxt);
                string sex = "";
                if (iMan > 0 && (iWoman <= 0 || iMan < iWoman))
                {
                    sex = strMan;
                    position1 = iMan - stringSex.Length;
                }
                else
                {
                    if (iWoman > 0)
                    {
                        sex = strWoman;
                        position1 = iWoman - stringSex.Length;
                    }
                    else
                    {
                        if (gbi.GetMatchIndex("先生", getTxt) > 0)
                        {
                            sex = "男";
                        }
                        else if (gbi.GetMatchIndex("小姐", getTxt) > 0)
                        {
                            sex = "女";
                        }
                    }
                }
                string userName = "";
                string strBirth = "";
                // When "姓名" is found, the name is the text up to the next label with colons
                // removed. Example: "姓名：" at 0 and "性别" at 5 gives Substring(2, 3), a colon plus
                // two characters, and after removing the colon the name is two characters.
                if (position >= 0)
                {
                    int numberIndex1 = 1000000;
                    string sss1 = "";
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index > position && lll1.Index < numberIndex1)
                        {
                            numberIndex1 = lll1.Index;
                            sss1 = lll1.Value;
                        }
                    }
                    if (numberIndex1 - position - stringName.Length < getTxt.Length)
                    {
                        userName = getTxt.Substring(position + stringName.Length, numberIndex1 - position - stringName.Length).Replace("：", "").Replace(":", "");
                    }
                    // Names longer than 3 characters are cut to 3 unless "性别" directly follows. In
                    // that case a result over 30 characters means the boundary failed. A strict
                    // "姓名…性别…男/女" pattern is then used, and only the 2–3 characters before "性别"
                    // are kept.
                    if (userName.Length > 3 && sss1 != "性别")
                    {
                        userName = userName.Substring(0, 3);
                    }
                    else if (sss1 == "性别" && userName.Length > 30)
                    {
                        r2 = new Regex("姓名[：]{0,1}[\\u4e00-\\u9fa5]{2,3}性别[：]{0,1}[男女]{1}");
                        m = r2.Match(getTxt);
                        g2 = m.Groups;
                        userName = g2[0].Value;
                        if (userName.Trim() != "")
                        {
                            userName = userName.Substring(0, userName.IndexOf("性别")).Replace("姓名", "").Replace("：", "");
                        }
                    }
                }
                else if (iJianli >= 0 && iAge > 0 && iAge > iJianli + 6)
                {
                    // Without "姓名", the name is the text between "简历个人信息" (6 characters, hence the
                    // 6) and "工作年限". The condition iAge > iJianli + 6 keeps the length positive.
                    // Example: iJianli 10 and iAge 20 give Substring(16, 4). Text over 20
                    // characters is cut to 3.
                    userName = getTxt.Substring(iJianli + 6, iAge - 6 - iJianli);
                    if (userName.Length > 20)
                    {
                        userName = userName.Substring(0, 3);
                    }
                }
                else
                {
                    string getTmpName = "";
                    // The last resort takes the first H1/H2 heading up to a span in the HTML. The
                    // second pattern drops the closing ">" of the heading tag so headings with
                    // attributes also match. The third takes the rest of a styled H1 line.
                    r2 = new Regex("<H1>.*<SPAN class=bas>|<H1>.*<SPAN|<h1>.*<span class=bas>|<h1>.*<span|<H2>.*<SPAN class=bas>|<H2>.*<SPAN|<h2>.*<span class=bas>|<h2>.*<span");
                    m = r2.Match(sourceHtml);
                    g2 = m.Groups;
                    getTmpName = g2[0].Value;
                    if (getTmpName.Trim() == "")
                    {
                        r2 = new Regex("<H1.*<SPAN class=bas>|<H1.*<SPAN|<h1>.*<span class=bas>|<h1.*<span|<H2.*<SPAN class=bas>|<H2>.*<SPAN|<h2.*<span class=bas>|<h2.*<span");
                        m = r2.Match(sourceHtml);
                        g2 = m.Groups;
                        getTmpName = g2[0].Value;
                        if (getTmpName.Trim() == "")
                        {
                            r2 = new Regex("<H1 style=.*|<h1 style=.*");
                            m = r2.Match(sourceHtml);
                            g2 = m.Groups;
                            getTmpName = g2[0].Value;
                        }
                    }
                    // The heading is turned into text, carriage returns are removed, and any
                    // leftover "<SPAN" is stripped after upper-casing. A result over 20 characters
                    // is rejected as not being a name.
                    getTmpName = ch.parsehtml(getTmpName);
                    getTmpName = Regex.Replace(getTmpName, "\\r", "");
                    getTmpName = getTmpName.ToUpper().Replace("<SPAN","");
                    if (getTmpName.Trim().Length > 20)
                    {
                        getTmpName = "";
                    }
                    if (getTmpName.Trim() == "")
                    {
                        // If the heading gave nothing, a name is taken from patterns like
                        // "XX(男,28岁)", "XX(…)(男,28岁)" or "XX（男28岁）". The name is the characters
                        // before the first opening parenthesis.
                        r2 = new Regex("[\\u4e00-\\u9fa5]{2,3}\\([男女]{1},[0-9]{2}岁\\)");
                        m = r2.Match(getTxt);
                        g2 = m.Groups;
                        getTmpName = g2[0].Value;
                        if (getTmpName.Trim() != "")
                        {
                            getTmpName = getTmpName.Substring(0, getTmpName.IndexOf("("));
                        }
                        else
                        {
                            r2 = new Regex("[\\u4e00-\\u9fa5]{2,3}\\(.*\\)\\([男女]{1},[0-9]{2}岁\\)");
                            m = r2.Match(getTxt);
                            g2 = m.Groups;
                            getTmpName = g2[0].Value;
                            if (getTmpName.Trim() != "")
                            {
                                getTmpName = getTmpName.Substring(0, getTmpName.IndexOf("("));
                            }
                            else
                            {
                                r2 = new Regex("[\\u4e00-\\u9fa5]{2,3}（[男女]{1}[0-9]{2}岁）");
                                m = r2.Match(getTxt);
                                g2 = m.Groups;
                                getTmpName = g2[0].Value;
                                if (getTmpName.Trim() != "")
                                {
                                    getTmpName = getTmpName.Substring(0, getTmpName.IndexOf("（"));
                                }
                            }
                        }
                        // Only when no birth label exists is the age read from a two-digit "…岁" to
                        // form a birth year. For "28岁", the three-character match becomes "28" and
                        // the current year minus 28.
                        if (iBirthDay51Job1 < 0 && iBirthDayChinaHR < 0 && iBirthDayChinaHR2 < 0)
                        {
                            r2 = new Regex("[1-9]{1}[0-9]{1}岁");
                            m = r2.Match(getTxt);
                            g2 = m.Groups;
                            strBirth = g2[0].Value;
                            if (strBirth.Length == 3)
                            {
                                strBirth = strBirth.Replace("岁", "");

                                if (GetBaseInfo.IsNum(strBirth))
                                {
                                    DateTime dtt = System.DateTime.Now;
                                    strBirth = System.Convert.ToString(dtt.Year - int.Parse(strBirth));
                                }
                            }
                        }
                    }
                    userName = getTmpName;
                }
                // Further name fallbacks run in order, each only while the name is still blank.
                // First comes the 2–3 characters before "简历编号：".
                if (userName.Trim() == "")
                {
                    r2 = new Regex("[\\u4e00-\\u9fa5]{2,3}简历编号：");
                    m = r2.Match(getTxt);
                    g2 = m.Groups;
                    userName = g2[0].Value;
                    if (userName.Trim() != "")
                    {
                        userName = userName.Replace("简历编号：", "");
                    }
                }
                if (userName.Trim() == "")
                {
                    int numberIndex2 = getTxt.IndexOf("简历编号");
                    // Next, the three characters just before "简历编号", with "p" removed. The check
                    // of at least 3 keeps Substring in range.
                    if (numberIndex2 >= 3)
                    {
                        userName = getTxt.Substring(numberIndex2 - 3, 3);
                        userName = userName.Replace("p", "");
                    }
                }
                if (userName.Trim() == "")
                {
                    // Then a line of 6–7 Chinese characters followed by "工作经验|男|" or similar. The
                    // first three characters are taken as the name. The variant with commas and
                    // colons and the "应届毕业生" pattern follow the same rule.
                    r2 = new Regex("[\\u4e00-\\u9fa5]{6,7}工作经验\\|[男,女]+\\|");
                    m = r2.Match(getTxt);
                    g2 = m.Groups;
                    string atmr = g2[0].Value;
                    if (atmr.Trim() != "" && atmr.Length > 5)
                    {
                        userName = atmr.Substring(0, 3);
                    }
                    else
                    {
                        r2 = new Regex("[\\u4e00-\\u9fa5,：]{9,10}工作经验\\|[男,女]+\\|");
                        m = r2.Match(getTxt);
                        g2 = m.Groups;
                        atmr = g2[0].Value;
                        if (atmr.Trim() != "" && atmr.Length > 5)
                        {
                            userName = atmr.Substring(0, 3);
                        }
                        else
                        {
                            r2 = new Regex("[\\u4e00-\\u9fa5]{2,3}应届毕业生\\|[男,女]+\\|");
                            m = r2.Match(getTxt);
                            g2 = m.Groups;
                            atmr = g2[0].Value;
                            if (atmr.Trim() != "" && atmr.Length > 5)
                            {
                                userName = atmr.Substring(0, 3);
                            }
                        }
                    }
                }
                if (userName.Trim() == "")
                {
                    // GetBaseInfo.getName then runs on both forms of the résumé. After that come
                    // the "简历编号：" and "性别：" patterns, each keeping the characters before the
                    // label.
                    userName = gbi.getName(sourceHtml, getTxt);
                }
                if (userName.Trim() == "")
                {
                    r2 = new Regex("[\\u4e00-\\u9fa5]{2,3}简历编号：");
                    m = r2.Match(getTxt);
                    g2 = m.Groups;
                    userName = g2[0].Value;
                    if (userName.Trim() != "")
                    {
                        userName = userName.Substring(0, userName.IndexOf("简历编号："));
                    }
                    else
                    {
                        r2 = new Regex("[\\u4e00-\\u9fa5]{2,3}性别：[男女]{1}");
                        m = r2.Match(getTxt);
                        g2 = m.Groups;
                        userName = g2[0].Value;
                        if (userName.Trim() != "")
                        {
                            userName = userName.Substring(0, userName.IndexOf("性别："));
                        }
                    }
                }
                // PPYDM is set only for a non-blank name, so an earlier value remains when no name
                // was found.
                if (userName.Trim() != "")
                {
                    PPYDM = GetBaseInfo.Convert(userName, false);
                }
                string tmpTxt = "";
                string tmstr = "";
                // Residence is taken from "居住地", else "家庭地址", else "现住址". The first two scans skip
                // "地址" because in "居住地址" or "家庭地址" that label starts inside the field's own label
                // and would give a negative length.
                if (homePlace > 0)
                {
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index > homePlace && lll1.Index < numberIndex2 && lll1.Value != "地址")
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (numberIndex2 - homePlace - stringHome.Length < getTxt.Length)
                    {
                        tmstr = getTxt.Substring(homePlace + stringHome.Length, numberIndex2 - homePlace - stringHome.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iJiaAdd > 0)
                {
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index > iJiaAdd && lll1.Index < numberIndex2 && lll1.Value != "地址")
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (numberIndex2 - iJiaAdd - strJiaAdd.Length < getTxt.Length)
                    {
                        tmstr = getTxt.Substring(iJiaAdd + strJiaAdd.Length, numberIndex2 - iJiaAdd - strJiaAdd.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iAddByProvince1 > 0)
                {
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index > iAddByProvince1 && lll1.Index < numberIndex2)
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (numberIndex2 - iAddByProvince1 - stringAddByProvince1.Length < getTxt.Length)
                    {
                        tmstr = getTxt.Substring(iAddByProvince1 + stringAddByProvince1.Length, numberIndex2 - iAddByProvince1 - stringAddByProvince1.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // The last fallback is the two characters after "现居住于".
                if (tmstr.Trim() == "")
                {
                    string s1111 = "现居住于";
                    int in1111 = gbi.GetMatchIndex(s1111, getTxt);
                    if (in1111 > 0)
                    {
                        tmstr = getTxt.Substring(in1111 + s1111.Length, 2).Trim();
                    }
                }
                // Province names on the list, and hyphens, are removed, and the first two
                // characters are kept. Example: "广东省深圳市" becomes "深圳市" and then "深圳". Values of
                // two characters or fewer are left unchanged.
                if (tmstr.Length > 2)
                {
                    tmstr = tmstr.Replace("-", "").Replace("广东省", "").Replace("广东", "").Replace("福建省", "").Replace("福建", "").Replace("江西省", "").Replace("江西", "").Replace("浙江省", "").Replace("浙江", "").Replace("江苏省", "").Replace("江苏", "").Replace("山东省", "").Replace("山东", "").Replace("河南省", "").Replace("河南", "").Replace("河北省", "").Replace("河北", "");
                    tmstr = tmstr.Replace("辽宁省", "").Replace("辽宁", "").Replace("海南省", "").Replace("海南", "");
                    if (tmstr.Length > 2)
                    {
                        tmstr = tmstr.Substring(0, 2);
                    }
                }
                // The birth date comes from "出生日期", "出生年月" or "出身年月", in that order.
                if (iBirthDay51Job1 > 0)
                {
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index > iBirthDay51Job1 && lll1.Index < numberIndex2)
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (getTxt.Length > (numberIndex2 - iBirthDay51Job1 - stringBirthDay51Job1.Length))
                    {
                        // If the next label is more than 12 characters away, only the 10
                        // characters after the label are taken. Otherwise everything up to the
                        // next label is taken. Colons are removed in both cases, so "：YYYY-MM-DD"
                        // keeps nine characters.
                        if ((numberIndex2 - iBirthDay51Job1 - stringBirthDay51Job1.Length) > 12)
                        {
                            strBirth = getTxt.Substring(iBirthDay51Job1 + stringBirthDay51Job1.Length, 10).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strBirth = getTxt.Substring(iBirthDay51Job1 + stringBirthDay51Job1.Length, numberIndex2 - iBirthDay51Job1 - stringBirthDay51Job1.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (iBirthDayChinaHR > 0)
                {
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index > iBirthDayChinaHR && lll1.Index < numberIndex2)
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (getTxt.Length > (numberIndex2 - iBirthDayChinaHR - stringBirthDayChinaHR.Length))
                    {
                        if ((numberIndex2 - iBirthDayChinaHR - stringBirthDayChinaHR.Length) > 12)
                        {
                            strBirth = getTxt.Substring(iBirthDayChinaHR + stringBirthDayChinaHR.Length, 10).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strBirth = getTxt.Substring(iBirthDayChinaHR + stringBirthDayChinaHR.Length, numberIndex2 - iBirthDayChinaHR - stringBirthDayChinaHR.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (iBirthDayChinaHR2 > 0)
                {
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index > iBirthDayChinaHR2 && lll1.Index < numberIndex2)
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (getTxt.Length > (numberIndex2 - iBirthDayChinaHR2 - stringBirthDayChinaHR2.Length))
                    {
                        if ((numberIndex2 - iBirthDayChinaHR2 - stringBirthDayChinaHR2.Length) > 12)
                        {
                            strBirth = getTxt.Substring(iBirthDayChinaHR2 + stringBirthDayChinaHR2.Length, 10).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strBirth = getTxt.Substring(iBirthDayChinaHR2 + stringBirthDayChinaHR2.Length, numberIndex2 - iBirthDayChinaHR2 - stringBirthDayChinaHR2.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (iAgeCom > 0)
                {
                    // With only an age label, the two digits after "年龄" are taken. Otherwise the
                    // text up to the next label is used.
                    r2 = new Regex("年龄[：:]{0,1}[0-9]{2}");
                    m = r2.Match(getTxt);
                    g2 = m.Groups;
                    strBirth = g2[0].Value;
                    if (strBirth.Trim() != "")
                    {
                        strBirth = strBirth.Substring(strBirth.Length - 2, 2);
                    }
                    else
                    {
                        int numberIndex2 = 1000000;
                        string sss1 = "";
                        foreach (FlagItem lll1 in al)
                        {
                            if (lll1.Index > iAgeCom && lll1.Index < numberIndex2)
                            {
                                numberIndex2 = lll1.Index;
                                sss1 = lll1.Value;
                            }
                        }
                        if (getTxt.Length > (numberIndex2 - iAgeCom - stringAgeCom.Length))
                        {
                            strBirth = getTxt.Substring(iAgeCom + stringAgeCom.Length, numberIndex2 - iAgeCom - stringAgeCom.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                if (strBirth.Trim() == "")
                {
                    // When nothing was found, GetBaseInfo.getBirthForZhiLian supplies the value.
                    strBirth = gbi.getBirthForZhiLian(getTxt).ToString();
                }
                strBirth = strBirth.Trim();
                // A two-digit numeric result is treated as an age and turned into a birth year.
                // For "30", the value is the current year minus 30.
                if (strBirth.Length == 2)
                {
                    if (GetBaseInfo.IsNum(strBirth))
                    {
                        DateTime dtt = System.DateTime.Now;
                        strBirth = System.Convert.ToString(dtt.Year - int.Parse(strBirth));
                    }
                }
                string userBizhong = "";//婚姻状况
                // Marital status is taken from the first of "未婚" and "已婚" found in that order. A
                // match at index 0 is ignored.
                if (getTxt.IndexOf("未婚") > 0)
                {
                    userBizhong = "未婚";
                }
                else if (getTxt.IndexOf("已婚") > 0)
                {
                    userBizhong = "已婚";
                }
                string email = gbi.getEmail(getTxt).ToString();
                if (email != "")
                {
                    email = email.ToLower();
                    if (email.IndexOf("电子邮件") >= 0)
                    {
                        int isEmail = email.IndexOf("电子邮件");
                        email = email.Substring(isEmail + 4, email.Length - isEmail - 4);
                    }
                    else if (email.IndexOf("email") >= 0)
                    {
                        int isEmail = email.IndexOf("email");
                        email = email.Substring(isEmail + 5, email.Length - isEmail - 5);
                    }
                    else if (email.IndexOf("e-mail") >= 0)
                    {
                        int isEmail = email.IndexOf("e-mail");
                        email = email.Substring(isEmail + 6, email.Length - isEmail - 6);
                    }
                }
                if (email.Length > 80)
                {
                    email = "";
                }
                string strGZJingyan = "";
                // Years of experience come first from GetnianxianJob. If that is empty, the fixed
                // phrases are checked in array order.
                strGZJingyan = GetnianxianJob(getTxt);
                if (strGZJingyan == "")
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
                    string sss2 = "1年工作经验";
                    string sss3 = "2年工作经验";
                    string sss4 = "3年工作经验";
                    string sss5 = "4年工作经验";
                    string sss6 = "5年工作经验";
                    string sss7 = "6年工作经验";
                    string sss8 = "7年工作经验";
                    string sss9 = "8年工作经验";
                    string sss10 = "9年工作经验";
                    string sss11 = "10年工作经验";
                    // The first phrase in array order that is found wins, not the earliest one in
                    // the text. Longer phrases come before phrases they contain, so "一年以上" and
                    // "一年半" are tested before "一年". Otherwise "一年" would always match first.
                    string[] ss = {s1,s2,s3,s4,s5,s6,s7,s8,s9,s10,s11,s12,s13,s14,s15,s16,s17,s18,s19,sss2,sss3,sss4,sss5,sss6,sss7,sss8,sss9,sss10,sss11};
                    foreach (string s3_123 in ss)
                    {
                        if (gbi.GetMatchIndex(s3_123.ToString(), getTxt) > 0)
                        {
                            strGZJingyan = s3_123.Trim().ToString();
                            break;
                        }
                    }
                }
                if (strGZJingyan.Trim() == "")
                {
                    strGZJingyan = "";
                    // The last fallbacks read the text after "工作年限", or after the last "工作经验" when
                    // "自我评价" comes after it. The "所属行业" label is not allowed to end that value. A
                    // result over 15 characters is discarded.
                    if (iAge > 0)
                    {
                        int numberIndex2 = 1000000;
                        foreach (FlagItem lll1 in al)
                        {
                            if (lll1.Index > iAge && lll1.Index < numberIndex2)
                            {
                                numberIndex2 = lll1.Index;
                                string sss1 = lll1.Value;
                            }
                        }
                        if (getTxt.Length > (numberIndex2 - iAge - stringAge.Length))
                        {
                            strGZJingyan = getTxt.Substring(iAge + stringAge.Length, numberIndex2 - iAge - stringAge.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (iGongzuojingliType2 > 0 && iPingjia > iGongzuojingliType2)
                    {
                        int numberIndex = 1000000;
                        foreach (FlagItem lll11 in al)
                        {
                            if (lll11.Value != "所属行业" && lll11.Index > iGongzuojingliType2 && lll11.Index < numberIndex)
                            {
                                numberIndex = lll11.Index;
                                string sss1 = lll11.Value;
                            }
                        }
                        if (getTxt.Length > (numberIndex - iGongzuojingliType2 - strGongZuojingli.Length))
                        {
                            strGZJingyan = getTxt.Substring(iGongzuojingliType2 + strGongZuojingli.Length, numberIndex - iGongzuojingliType2 - strGongZuojingli.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    if (strGZJingyan.Length > 15)
                    {
                        strGZJingyan = "";
                    }
                }
                string strAnxian51 = "人民币";
                string strAnxian51_2 = "港币";
                string strAnxian51_3 = "美元";
                string strAnxian51_4 = "日元";
                string strAnxian51_5 = "欧元";
                string strAnxian51_6 = "其他";
                // Both values start as two apostrophes. When the "目前年薪" label is absent, both are
                // reset to empty. When it is found, anXian is replaced by the text up to the next
                // label.
                string anXian = "''";
                string bizhong = "''";
                if (iAnXian > 0)
                {
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index > iAnXian && lll1.Index < numberIndex2)
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (getTxt.Length > (numberIndex2 - iAnXian - stringAnXian.Length))
                    {
                        anXian = getTxt.Substring(iAnXian + stringAnXian.Length, numberIndex2 - iAnXian - stringAnXian.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else
                {
                    anXian = "";
                    bizhong = "";
                }
                string userphone51job = "";//手机
                string userhomephone51job = "";//家庭电话
                string workphone = "";//公司电话
                try
                {
                    #region 联系方式
                    // The mobile number comes from GetphoneZhaoPin1, then Getphone51job on the
                    // text from the name label onward, then on the whole text. Errors here are
                    // swallowed, leaving the number blank.
                    userphone51job = GetphoneZhaoPin1(getTxt);
                    if (userphone51job.Trim() == "")
                    {
                        if (position > 0)
                        {
                            userphone51job = Getphone51job(getTxt.Substring(position, getTxt.Length - position));
                        }
                        if (userphone51job.Trim() == "")
                        {
                            userphone51job = Getphone51job(getTxt);
                        }
                    }
                    #endregion
                }
                catch (Exception ex1)
                {
                }

                if (iiJiatingPhone > 0)
                {
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        // The home phone is the text after "家庭电话". "电话" is excluded as an end
                        // because it starts two characters into the same label and would give a
                        // negative length.
                        if (lll1.Index > iiJiatingPhone && lll1.Index < numberIndex2 && lll1.Value != "电话")
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (getTxt.Length > (numberIndex2 - iiJiatingPhone - stringJiatingPhone.Length))
                    {
                        userhomephone51job = getTxt.Substring(iiJiatingPhone + stringJiatingPhone.Length, numberIndex2 - iiJiatingPhone - stringJiatingPhone.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (iiCompanyPhone > 0)
                {
                    // The work phone is up to 16 characters after the label, fewer when the text
                    // ends sooner.
                    workphone = getTxt.Substring(iiCompanyPhone + stringCompanyPhone.Length, Math.Min(16, getTxt.Length - iiCompanyPhone - stringCompanyPhone.Length)).Trim().Replace("：", "").Replace(":", "");
                }
                else
                {
                    workphone = "";
                }

                // Each match removes at most one character above U+00FF plus one Latin letter.
                // This strips Chinese text and letters and leaves digits and punctuation. A result
                // still over 20 characters is cut to 18.
                userphone51job = Regex.Replace(userphone51job, "[^\\x00-\\xff]{0,1}[a-zA-Z]{0,1}", "");
                if (userphone51job.Length > 20)
                {
                    userphone51job = userphone51job.Substring(0, 18);
                }
                string sHukou = "";
                // Household registration is taken from, in order: "户口所在地", "户口", "原籍", "籍贯",
                // "出生地", "户籍所在地". For the first label, ends must lie at or past the end of the
                // label and must not be "户口". This skips "所在地：" and "户口" found inside it.
                if (iHKAdd > 0)
                {
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index >= iHKAdd + strHKAdd.Length && lll1.Index < numberIndex2 && lll1.Value != "户口")
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (getTxt.Length > (numberIndex2 - iHKAdd - strHKAdd.Length) && (numberIndex2 - iHKAdd - strHKAdd.Length) > 0)
                    {
                        sHukou = getTxt.Substring(iHKAdd + strHKAdd.Length, numberIndex2 - iHKAdd - strHKAdd.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iHukou > 0)
                {
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index > iHukou && lll1.Index < numberIndex2)
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (getTxt.Length > (numberIndex2 - iHukou - stringHukou.Length))
                    {
                        sHukou = getTxt.Substring(iHukou + stringHukou.Length, numberIndex2 - iHukou - stringHukou.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iJiSuan > 0)
                {
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index > iJiSuan && lll1.Index < numberIndex2)
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (getTxt.Length > (numberIndex2 - iJiSuan - strJiSuan.Length))
                    {
                        sHukou = getTxt.Substring(iJiSuan + strJiSuan.Length, numberIndex2 - iJiSuan - strJiSuan.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iJiGuan > 0)
                {
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index > iJiGuan && lll1.Index < numberIndex2)
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (getTxt.Length > (numberIndex2 - iJiGuan - strJiGuan.Length))
                    {
                        // A 籍贯 value with its next label more than 20 characters away is cut to
                        // the first three characters after the label.
                        if ((numberIndex2 - iJiGuan - strJiGuan.Length) > 20)
                        {
                            sHukou = getTxt.Substring(iJiGuan + strJiGuan.Length, 3).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            sHukou = getTxt.Substring(iJiGuan + strJiGuan.Length, numberIndex2 - iJiGuan - strJiGuan.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (iChushengDi > 0)
                {
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index > iChushengDi && lll1.Index < numberIndex2)
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (getTxt.Length > (numberIndex2 - iChushengDi - strBirCity.Length))
                    {
                        sHukou = getTxt.Substring(iChushengDi + strBirCity.Length, numberIndex2 - iChushengDi - strBirCity.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iP0060 > 0)
                {
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index > iP0060 && lll1.Index < numberIndex2)
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (getTxt.Length > (numberIndex2 - iP0060 - strP0060.Length))
                    {
                        sHukou = getTxt.Substring(iP0060 + strP0060.Length, numberIndex2 - iP0060 - strP0060.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Any value over 20 characters is cut to two. If nothing was found at all, the two
                // characters after "户口：" are used.
                if (sHukou.Length > 20)
                {
                    sHukou = sHukou.Substring(0, 2);
                }
                if (sHukou.Trim() == "")
                {
                    string strhkzq = "户口：";
                    int in1111 = gbi.GetMatchIndex(strhkzq, getTxt);
                    if (in1111 > 0)
                    {
                        sHukou = getTxt.Substring(in1111 + strhkzq.Length, 2).Trim();
                    }
                }
                string strXueZheng = "";
                string strEduList = "教育经历";
                // The degree comes from getXueLi over the education section. "未填写" or an empty
                // result falls back to labels. A label value is accepted only when it is under 20
                // characters.
                strXueZheng = gbi.getXueLi(getTxt, strEduList);
                if (strXueZheng == "未填写" || strXueZheng == "")
                {
                    if (iXueli > 0)
                    {
                        int numberIndex2 = 1000000;
                        foreach (FlagItem lll1 in al)
                        {
                            if (lll1.Index > iXueli && lll1.Index < numberIndex2)
                            {
                                numberIndex2 = lll1.Index;
                                string sss1 = lll1.Value;
                            }
                        }
                        if ((numberIndex2 - iXueli - stringXueLi.Length) < getTxt.Length && (numberIndex2 - iXueli - stringXueLi.Length) < 20)
                        {
                            strXueZheng = getTxt.Substring(iXueli + stringXueLi.Length, numberIndex2 - iXueli - stringXueLi.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (iXueliType2 > 0)
                    {
                        int numberIndex2 = 1000000;
                        foreach (FlagItem lll1 in al)
                        {
                            // "专业" is excluded as an end because it lies inside "学历以及专业", four
                            // characters after its start.
                            if (lll1.Index > iXueliType2 && lll1.Index < numberIndex2 && lll1.Value != stringGetXuexiZhuanYe)
                            {
                                numberIndex2 = lll1.Index;
                                string sss1 = lll1.Value;
                            }
                        }
                        if (getTxt.Length > (numberIndex2 - iXueliType2 - strGongZuojingli2.Length) && (numberIndex2 - iXueliType2 - strGongZuojingli2.Length) < 20)
                        {
                            strXueZheng = getTxt.Substring(iXueliType2 + strGongZuojingli2.Length, numberIndex2 - iXueliType2 - strGongZuojingli2.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                if (strXueZheng.Trim() == "")
                {
                    string s1111 = "教育经历";
                    strXueZheng = gbi.getXueLi(getTxt, s1111);
                };

                sql = "'" + userName + "','" + sex + "','" + strBirth + "','" + tmstr + "','" + anXian + "'";
                sql += ",'" + bizhong + "','" + email + "','" + userhomephone51job + "','" + workphone + "','" + userphone51job + "'";
                sql += ",'" + strGZJingyan + "','" + sHukou + "','" + tmpTxt + "','" + strXueZheng + "'";

                gbi.GetMatchIndex(QiuzhiKey, getTxt);
                string userQiu = "";

                //合并求职意向
                if (iZhiWei < 0)
                {
                    // When "目标职能" is absent, "寻求职位" is used. Both labels are four characters, so
                    // the later offset by strDesWorkJob.Length fits either.
                    iZhiWei = gbi.GetMatchIndex("寻求职位", getTxt);
                }
                string tmptxt = "";
                string tmptxt2 = "";
                string tmptxt3 = "";
                string tmptxt4 = "";
                // tmptxt, tmptxt2, tmptxt3 and tmptxt4 collect the desired industry, place, salary
                // and function. Each is taken from the first label found in its own fallback
                // chain.
                if (iHangye7 > 0)
                {
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index > iHangye7 && lll1.Index < numberIndex2)
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (getTxt.Length > (numberIndex2 - iHangye7 - strDesWorkCal.Length))
                    {
                        tmptxt = getTxt.Substring(iHangye7 + strDesWorkCal.Length, numberIndex2 - iHangye7 - strDesWorkCal.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iHYDDesWork > 0)
                {
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index > iHYDDesWork && lll1.Index < numberIndex2)
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (getTxt.Length > (numberIndex2 - iHYDDesWork - strHYDDesWork.Length))
                    {
                        tmptxt = getTxt.Substring(iHYDDesWork + strHYDDesWork.Length, numberIndex2 - iHYDDesWork - strHYDDesWork.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (iWorkPlace7 > 0)
                {
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index > iWorkPlace7 && lll1.Index < numberIndex2)
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (getTxt.Length > (numberIndex2 - iWorkPlace7 - strDesWorkAdd.Length))
                    {
                        tmptxt2 = getTxt.Substring(iWorkPlace7 + strDesWorkAdd.Length, numberIndex2 - iWorkPlace7 - strDesWorkAdd.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (iQiwang7 > 0)
                {
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index > iQiwang7 && lll1.Index < numberIndex2)
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (getTxt.Length > (numberIndex2 - iQiwang7 - strDesWorkSal.Length))
                    {
                        tmptxt3 = getTxt.Substring(iQiwang7 + strDesWorkSal.Length, numberIndex2 - iQiwang7 - strDesWorkSal.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iDesSalary2 > 0)
                {
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index > iDesSalary2 && lll1.Index < numberIndex2)
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (getTxt.Length > (numberIndex2 - iDesSalary2 - strDesSalary2.Length))
                    {
                        // A value taken from "期望年薪" gets "年薪" appended, so a yearly figure is not
                        // read as monthly.
                        tmptxt3 = getTxt.Substring(iDesSalary2 + strDesSalary2.Length, numberIndex2 - iDesSalary2 - strDesSalary2.Length).Replace("：", "").Replace(":", "") + "年薪";
                    }
                }
                if (iZhiWei > 0)
                {
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index > iZhiWei && lll1.Index < numberIndex2)
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (numberIndex2 - iZhiWei - strDesWorkJob.Length < getTxt.Length)
                    {
                        // Function text longer than 100 characters is cut to 99.
                        if ((numberIndex2 - iZhiWei - strDesWorkJob.Length) > 100)
                        {
                            tmptxt4 = getTxt.Substring(iZhiWei + strDesWorkJob.Length, 99).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            tmptxt4 = getTxt.Substring(iZhiWei + strDesWorkJob.Length, numberIndex2 - iZhiWei - strDesWorkJob.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (iJobKY > 0)
                {
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index > iJobKY && lll1.Index < numberIndex2)
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (getTxt.Length > (numberIndex2 - iJobKY - strJobKY.Length))
                    {
                        tmptxt4 = getTxt.Substring(iJobKY + strJobKY.Length, numberIndex2 - iJobKY - strJobKY.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // "期望行业" replaces the industry whenever "希望行业" is absent, so it takes precedence
                // over "期望从事行业".
                if (iHangye7 < 0 && iWorkType > 0)
                {
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index > iWorkType && lll1.Index < numberIndex2)
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (getTxt.Length > (numberIndex2 - iWorkType - stringWorkType.Length))
                    {
                        tmptxt = getTxt.Substring(iWorkType + stringWorkType.Length, numberIndex2 - iWorkType - stringWorkType.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Place falls back to "期望工作地点", then "期望工作地区". Salary falls back to "期望薪资",
                // "期望薪金", then "期望月薪". Function falls back to "期望职位", then "期望从事职业". Each is used
                // only when its first label was missing.
                if (iWorkPlace7 < 0)
                {
                    if (iWorkPlace > 0)
                    {
                        int numberIndex2 = 1000000;
                        foreach (FlagItem lll1 in al)
                        {
                            if (lll1.Index > iWorkPlace && lll1.Index < numberIndex2)
                            {
                                numberIndex2 = lll1.Index;
                                string sss1 = lll1.Value;
                            }
                        }
                        if (getTxt.Length > (numberIndex2 - iWorkPlace - stringWorkPlace.Length))
                        {
                            tmptxt2 = getTxt.Substring(iWorkPlace + stringWorkPlace.Length, numberIndex2 - iWorkPlace - stringWorkPlace.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (iDesWorkAdd > 0)
                    {
                        int numberIndex2 = 1000000;
                        foreach (FlagItem lll1 in al)
                        {
                            if (lll1.Index > iDesWorkAdd && lll1.Index < numberIndex2)
                            {
                                numberIndex2 = lll1.Index;
                                string sss1 = lll1.Value;
                            }
                        }
                        if (numberIndex2 - iDesWorkAdd - strDesWorkAdd2.Length < getTxt.Length)
                        {
                            tmptxt2 = getTxt.Substring(iDesWorkAdd + strDesWorkAdd2.Length, numberIndex2 - iDesWorkAdd - strDesWorkAdd2.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                if (iQiwang7 < 0)
                {
                    if (iQiwangSal > 0)
                    {
                        int numberIndex2 = 1000000;
                        foreach (FlagItem lll1 in al)
                        {
                            if (lll1.Index > iQiwangSal && lll1.Index < numberIndex2)
                            {
                                numberIndex2 = lll1.Index;
                                string sss1 = lll1.Value;
                            }
                        }
                        if (getTxt.Length > (numberIndex2 - iQiwangSal - stringQiwang.Length))
                        {
                            tmptxt3 = getTxt.Substring(iQiwangSal + stringQiwang.Length, numberIndex2 - iQiwangSal - stringQiwang.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (iXinJin > 0)
                    {
                        int numberIndex2 = 1000000;
                        foreach (FlagItem lll1 in al)
                        {
                            if (lll1.Index > iXinJin && lll1.Index < numberIndex2)
                            {
                                numberIndex2 = lll1.Index;
                                string sss1 = lll1.Value;
                            }
                        }
                        if (getTxt.Length > (numberIndex2 - iXinJin - strDesWorkSal2.Length))
                        {
                            tmptxt3 = getTxt.Substring(iXinJin + strDesWorkSal2.Length, numberIndex2 - iXinJin - strDesWorkSal2.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (iHYDDesSal > 0)
                    {
                        int numberIndex2 = 1000000;
                        foreach (FlagItem lll1 in al)
                        {
                            if (lll1.Index > iHYDDesSal && lll1.Index < numberIndex2)
                            {
                                numberIndex2 = lll1.Index;
                                string sss1 = lll1.Value;
                            }
                        }
                        if (getTxt.Length > (numberIndex2 - iHYDDesSal - strHYDDesSal.Length))
                        {
                            tmptxt3 = getTxt.Substring(iHYDDesSal + strHYDDesSal.Length, numberIndex2 - iHYDDesSal - strHYDDesSal.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                if (iZhiWei < 0)
                {
                    if (iQiwangPosition > 0)
                    {
                        int numberIndex2 = 1000000;
                        foreach (FlagItem lll1 in al)
                        {
                            if (lll1.Index > iQiwangPosition && lll1.Index < numberIndex2)
                            {
                                numberIndex2 = lll1.Index;
                                string sss1 = lll1.Value;
                            }
                        }
                        if (getTxt.Length > (numberIndex2 - iQiwangPosition - stringQiWeiWode.Length))
                        {
                            tmptxt4 = getTxt.Substring(iQiwangPosition + stringQiWeiWode.Length, numberIndex2 - iQiwangPosition - stringQiWeiWode.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (iSWork > 0)
                    {
                        int numberIndex2 = 1000000;
                        foreach (FlagItem lll1 in al)
                        {
                            if (lll1.Index > iSWork && lll1.Index < numberIndex2)
                            {
                                numberIndex2 = lll1.Index;
                                string sss1 = lll1.Value;
                            }
                        }
                        if (getTxt.Length > (numberIndex2 - iSWork - strSWork.Length))
                        {
                            tmptxt4 = getTxt.Substring(iSWork + strSWork.Length, numberIndex2 - iSWork - strSWork.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }

                string tmptxt1 = "";
                string qiuzhiGongzuojingli = "";

                //教育经历
                if (iJiaoyu > 0)
                {
                    // The education text is the block after the first label found among "教育经历",
                    // "教育背景", "教育培训" and "学习简历". It becomes PF1 further down.
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index > iJiaoyu && lll1.Index < numberIndex2)
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (numberIndex2 - iJiaoyu - strJiaoyu.Length < getTxt.Length)
                    {
                        tmptxt1 = getTxt.Substring(iJiaoyu + strJiaoyu.Length, numberIndex2 - iJiaoyu - strJiaoyu.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iBeijing > 0)
                {
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index > iBeijing && lll1.Index < numberIndex2)
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (numberIndex2 - iBeijing - strBeijing.Length < getTxt.Length)
                    {
                        tmptxt1 = getTxt.Substring(iBeijing + strBeijing.Length, numberIndex2 - iBeijing - strBeijing.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iEdu > 0)
                {
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index > iEdu && lll1.Index < numberIndex2)
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (numberIndex2 - iEdu - strEdu.Length < getTxt.Length)
                    {
                        tmptxt1 = getTxt.Substring(iEdu + strEdu.Length, numberIndex2 - iEdu - strEdu.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iStudyName > 0)
                {
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index > iStudyName && lll1.Index < numberIndex2)
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (numberIndex2 - iStudyName - strStudyName.Length < getTxt.Length)
                    {
                        tmptxt1 = getTxt.Substring(iStudyName + strStudyName.Length, numberIndex2 - iStudyName - strStudyName.Length).Replace("：", "").Replace(":", "");
                    }
                }
                //工作经历
                if (strGongzuoJingLi > 0)
                {
                    // The work-history text starts at the heading chosen near the top. Next come
                    // the last "工作经验", with "所属行业" not allowed as an end, then "工作简历". It becomes
                    // PF2 and feeds GetBeginWorkYearForBZ.
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index > strGongzuoJingLi && lll1.Index < numberIndex2)
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (numberIndex2 - strGongzuoJingLi - strWorkJJ.Length < getTxt.Length)
                    {
                        qiuzhiGongzuojingli = getTxt.Substring(strGongzuoJingLi + strWorkJJ.Length, numberIndex2 - strGongzuoJingLi - strWorkJJ.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iGongzuojingliType2 > 0)
                {
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index > iGongzuojingliType2 && lll1.Index < numberIndex2 && lll1.Value != "所属行业")
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (numberIndex2 - iGongzuojingliType2 - strGongZuojingli.Length < getTxt.Length)
                    {
                        qiuzhiGongzuojingli = getTxt.Substring(iGongzuojingliType2 + strGongZuojingli.Length, numberIndex2 - iGongzuojingliType2 - strGongZuojingli.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iWorkName > 0)
                {
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index > iWorkName && lll1.Index < numberIndex2)
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (numberIndex2 - iWorkName - strWorkName.Length < getTxt.Length)
                    {
                        qiuzhiGongzuojingli = getTxt.Substring(iWorkName + strWorkName.Length, numberIndex2 - iWorkName - strWorkName.Length).Replace("：", "").Replace(":", "");
                    }
                }
                //加入  语言水平
                if (iYuYan > 0)
                {
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index > iYuYan && lll1.Index < numberIndex2)
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (numberIndex2 - iYuYan - strYuYan.Length < getTxt.Length)
                    {
                        getTxt.Substring(iYuYan + strYuYan.Length, numberIndex2 - iYuYan - strYuYan.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iYuYan2 > 0)
                {
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index > iYuYan2 && lll1.Index < numberIndex2)
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (numberIndex2 - iYuYan2 - strYuYan2.Length < getTxt.Length)
                    {
                        getTxt.Substring(iYuYan2 + strYuYan2.Length, numberIndex2 - iYuYan2 - strYuYan2.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (iWaiYu > 0)
                {
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index > iWaiYu && lll1.Index < numberIndex2)
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (numberIndex2 - iWaiYu - strWaiYu.Length < getTxt.Length)
                    {
                        getTxt.Substring(iWaiYu + strWaiYu.Length, numberIndex2 - iWaiYu - strWaiYu.Length).Replace("：", "").Replace(":", "");
                    }
                }
                string strGongzuojingli = "";
                // PA0206 is tried with the two A0206 helpers on the HTML first. Label values
                // follow: "目前岗位：", "所任职位：", then "职位：". "最高" is removed, and a value is taken only
                // when a later label exists and the length is positive.
                Get51jobA0206(sourceHtml, ref strGongzuojingli, ref PA0206);
                if (PA0206.Trim() == "")
                {
                    GetZhaopinA0206(sourceHtml, ref strGongzuojingli, ref PA0206,"");
                }
                if (PA0206 == "" && istrNowUser > 0)
                {
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index > istrNowUser && lll1.Index < numberIndex2)
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (numberIndex2 != 1000000)
                    {
                        if ((numberIndex2 - istrNowUser - strNowUser.Length) > 0)
                        {
                            PA0206 = getTxt.Substring(istrNowUser + strNowUser.Length, numberIndex2 - istrNowUser - strNowUser.Length).Replace("：", "").Replace(":", "").Replace("最高", "");
                        }
                    }
                }
                else if (PA0206 == "" && iNowJob > 0)
                {
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index > iNowJob && lll1.Index < numberIndex2)
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (numberIndex2 != 1000000)
                    {
                        if ((numberIndex2 - iNowJob - strNowJob.Length) > 0)
                        {
                            PA0206 = getTxt.Substring(iNowJob + strNowJob.Length, numberIndex2 - iNowJob - strNowJob.Length).Replace("：", "").Replace(":", "").Replace("最高", "");
                        }
                    }
                }
                else if (PA0206 == "" && istrTitle > 0)
                {
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index > istrTitle && lll1.Index < numberIndex2)
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (numberIndex2 != 1000000)
                    {
                        if ((numberIndex2 - istrTitle - strTitle.Length) > 0)
                        {
                            PA0206 = getTxt.Substring(istrTitle + strTitle.Length, numberIndex2 - istrTitle - strTitle.Length).Replace("：", "").Replace(":", "").Replace("最高", "");
                        }
                    }
                }
                // PA0206 is capped at 149 characters when it exceeds 150.
                if (PA0206.Length > 150)
                {
                    PA0206 = PA0206.Substring(0, 149);
                }

                // WorkBegin1 and WorkEnd1 are filled here by reference. An open-ended range
                // matched below may still replace WorkBegin1.
                GetWorkBeginEndDateFor51Job(getTxt, ref WorkBegin1, ref WorkEnd1);

                //工作经历
                if (qiuzhiGongzuojingli.Trim() == "")
                {
                    // As a last resort, work history is the text after "简历". That label is also
                    // added to al. From here on it acts as an end for the company, address, salary
                    // and place scans that follow.
                    string getKey = "简历";
                    int getstrKXZhiye = gbi.GetMatchIndex(getKey, getTxt);
                    al.Add(new FlagItem(getstrKXZhiye, getKey));
                    if (getstrKXZhiye > 0)
                    {
                        int numberIndex2 = 1000000;
                        foreach (FlagItem lll1 in al)
                        {
                            if (lll1.Index > getstrKXZhiye && lll1.Index < numberIndex2)
                            {
                                numberIndex2 = lll1.Index;
                                string sss1 = lll1.Value;
                            }
                        }
                        if (numberIndex2 - getstrKXZhiye - getKey.Length < getTxt.Length)
                        {
                            qiuzhiGongzuojingli = getTxt.Substring(getstrKXZhiye + getKey.Length, numberIndex2 - getstrKXZhiye - getKey.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                if (qiuzhiGongzuojingli.Trim() != "")
                {
                    userQiu = gbi.GetBeginWorkYearForBZ(qiuzhiGongzuojingli);
                }
                // Single quotes are doubled in PF1, PF2 and the mobile number, so they can sit
                // inside quoted SQL text. Other members are assigned unchanged.
                PF1 = tmptxt1.Replace("'", "''");
                PF2 = qiuzhiGongzuojingli.Replace("'", "''");
                PF3 = gbi.GetF2(getTxt);

                Pusernamejob = userName;
                PjobuseSex = sex;
                // Birth values over 15 characters are cut to 12.
                if (strBirth.Length > 15)
                {
                    strBirth = strBirth.Substring(0, 12);
                }
                PbirthDay = strBirth;
                // An empty residence is filled by GetA0112ChinaHr and then by GetA0112.
                if (tmstr.Trim() == "")
                {
                    tmstr = gbi.GetA0112ChinaHr(getTxt);
                }
                if (tmstr.Trim() == "")
                {
                    tmstr = gbi.GetA0112(getTxt);
                }
                PjuzhuAdd = tmstr;
                // PF4 is first the text after "公司名称：". It is taken only when a later label exists.
                if (iNowCom > 0)
                {
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index > iNowCom && lll1.Index < numberIndex2)
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (numberIndex2 != 1000000)
                    {
                        PF4 = getTxt.Substring(iNowCom + strNowCom.Length, numberIndex2 - iNowCom - strNowCom.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // A line of the form "工作经历<name>公司<title>YYYY/MM至今" overrides PF4 and PA0206. PF4
                // becomes the text through "公司", PA0206 becomes the rest without the date, and
                // WorkBegin1 becomes the start date. A "公司" at index 0 is ignored.
                r2 = new Regex("工作经历[\\u4e00-\\u9fa5a-zA-Z]+[0-9]{4}\\/[0-9]{2}至今");
                m = r2.Match(getTxt);
                g2 = m.Groups;
                string strWorkInfo = g2[0].Value;
                if (strWorkInfo != "")
                {
                    strWorkInfo = strWorkInfo.Replace("工作经历", "");
                    int iCompanyEnd = strWorkInfo.IndexOf("公司");
                    if (iCompanyEnd > 0)
                    {
                        PF4 = strWorkInfo.Substring(0, iCompanyEnd + 2);
                        strWorkInfo = strWorkInfo.Substring(iCompanyEnd + 2, strWorkInfo.Length - iCompanyEnd - 2);
                        r2 = new Regex("[0-9]{4}\\/[0-9]{2}至今");
                        m = r2.Match(strWorkInfo);
                        g2 = m.Groups;
                        string strWorkDate = g2[0].Value;
                        if (strWorkDate != "")
                        {
                            PA0206 = strWorkInfo.Replace(strWorkDate, "");
                            WorkBegin1 = strWorkDate.Replace("至今", "");
                        }
                    }
                }
                else
                {
                    // For a closed "YYYY/MM至YYYY/MM" range, only PF4 and PA0206 are replaced.
                    // WorkBegin1 keeps the value set above.
                    r2 = new Regex("工作经历[\\u4e00-\\u9fa5a-zA-Z]+[0-9]{4}\\/[0-9]{2}至[0-9]{4}\\/[0-9]{2}");
                    m = r2.Match(getTxt);
                    g2 = m.Groups;
                    strWorkInfo = g2[0].Value;
                    if (strWorkInfo != "")
                    {
                        strWorkInfo = strWorkInfo.Replace("工作经历", "");
                        int iCompanyEnd = strWorkInfo.IndexOf("公司");
                        if (iCompanyEnd > 0)
                        {
                            PF4 = strWorkInfo.Substring(0, iCompanyEnd + 2);
                            strWorkInfo = strWorkInfo.Substring(iCompanyEnd + 2, strWorkInfo.Length - iCompanyEnd - 2);
                            r2 = new Regex("[0-9]{4}\\/[0-9]{2}至[0-9]{4}\\/[0-9]{2}");
                            m = r2.Match(strWorkInfo);
                            g2 = m.Groups;
                            string strWorkDate = g2[0].Value;
                            if (strWorkDate != "")
                            {
                                PA0206 = strWorkInfo.Replace(strWorkDate, "");
                                iCompanyEnd = strWorkDate.IndexOf("至");
                            }
                        }
                    }
                }
                // When PF4 is still empty, GetF4 and then GetF4ForChinaHR supply it.
                if (PF4 == "")
                {
                    GetBaseInfo gbi2 = new GetBaseInfo();
                    PF4 = gbi2.GetF4(getTxt);
                    if (PF4.Trim() == "")
                    {
                        PF4 = gbi2.GetF4ForChinaHR(getTxt);
                    }
                }
                // An empty residence falls back to the text after "所在地：". Values over 5 characters
                // are cut to 4.
                if (PjuzhuAdd.Trim() == "" && iCurAdd > 0)
                {
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index > iCurAdd && lll1.Index < numberIndex2)
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (numberIndex2 - iCurAdd - strCurAdd.Length < getTxt.Length)
                    {
                        PjuzhuAdd = getTxt.Substring(iCurAdd + strCurAdd.Length, numberIndex2 - iCurAdd - strCurAdd.Length).Replace("：", "").Replace(":", "");
                    }
                    if (PjuzhuAdd.Length > 5)
                    {
                        PjuzhuAdd = PjuzhuAdd.Substring(0, 4);
                    }
                }
                // Current salary is capped at 19 characters when over 20. If it is blank, the text
                // after "目前薪金：" is used.
                if (anXian.Length > 20)
                {
                    anXian = anXian.Substring(0, 19);
                }
                PnianxinJob = anXian;
                if (PnianxinJob.Trim() == "" && iGWdaiyu > 0)
                {
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index > iGWdaiyu && lll1.Index < numberIndex2)
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (numberIndex2 - iGWdaiyu - strGWdaiyu.Length < getTxt.Length)
                    {
                        PnianxinJob = getTxt.Substring(iGWdaiyu + strGWdaiyu.Length, numberIndex2 - iGWdaiyu - strGWdaiyu.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // The remaining members receive the computed values. PnamePYDM receives tmpTxt,
                // which this method leaves empty.
                PbizhongJob = bizhong;
                Pemail = email;
                Phomephone51job = userhomephone51job;
                Pworkphone51job = workphone;
                if (userphone51job.Length > 20)
                {
                    userphone51job = userphone51job.Substring(0, 19);
                }
                Pphone51job = userphone51job.Replace("'", "''");
                PnianxianJob = strGZJingyan;
                PhukouAdd = sHukou;
                PnamePYDM = tmpTxt;
                Pxueli = strXueZheng;
                PjobXingzhi = userQiu;
                // Desired place is capped at 99 characters when over 100. A blank value falls back
                // to the text after "期望地点：".
                if (tmptxt2.Length > 100)
                {
                    tmptxt2 = tmptxt2.Substring(0, 99);
                }
                PqiwangWorkAddress = tmptxt2;
                if (PqiwangWorkAddress.Trim() == "" && iWorkAddress > 0)
                {
                    int numberIndex2 = 1000000;
                    foreach (FlagItem lll1 in al)
                    {
                        if (lll1.Index > iWorkAddress && lll1.Index < numberIndex2)
                        {
                            numberIndex2 = lll1.Index;
                            string sss1 = lll1.Value;
                        }
                    }
                    if (numberIndex2 - iWorkAddress - strWorkAddress.Length < getTxt.Length)
                    {
                        PqiwangWorkAddress = getTxt.Substring(iWorkAddress + strWorkAddress.Length, numberIndex2 - iWorkAddress - strWorkAddress.Length).Replace("：", "").Replace(":", "");
                    }
                }
                PqiwangWorkJob = tmptxt;
                PqiwangZhineng = tmptxt4;
                // Desired salary is capped at 19 characters when over 20.
                if (tmptxt3.Length > 20)
                {
                    tmptxt3 = tmptxt3.Substring(0, 19);
                }
                PqiwangGZ = tmptxt3;
                PA0105 = userBizhong;

                if (fromFlag == 4)
                {
                    Regex rrNew = null;
                    Match mmNew = null;
                    GroupCollection ggNew = null;
                    rrNew = new Regex("工作经历[：]{0,1}[0-9]{4}[\\.0-9\\/\\-至今]{2,30}");
                    mmNew = rrNew.Match(getTxt);
                    ggNew = mmNew.Groups;
                    int ii = ggNew[0].Index;
                    string atmr = ggNew[0].Value;
                    if (atmr.Trim() != "")
                    {
                        atmr = atmr.Replace("工作经历", "").Replace("：", "");
                        int ii2 = atmr.IndexOf("-");
                        if (ii2 > 0)
                        {
                        }
                    }
                    else
                    {
                        rrNew = new Regex("[\\.0-9\\/\\-至今]{2,30}");
                        mmNew = rrNew.Match(getTxt);
                        ggNew = mmNew.Groups;
                        ii = ggNew[0].Index;
                        atmr = ggNew[0].Value;
                        if (atmr.Trim() != "")
                        {
                            atmr = atmr.Replace("工作经历", "").Replace("：", "");
                            int ii2 = atmr.IndexOf("-");
                            if (ii2 > 0)
                            {
                            }
                        }
                    }
                }
                else if (fromFlag == 2)
                {
                    int iGongzuojingyan1 = 0;
                    int iGongzuojingyan2 = 0;
                    int iJiaoyujingyan1 = 0;
                    Regex rrNew = null;
                    Match mmNew = null;
                    GroupCollection ggNew = null;
                    rrNew = new Regex("工作经验[0-9\\/\\-至今]{2,30}[：]{1}");
                    mmNew = rrNew.Match(getTxt);
                    ggNew = mmNew.Groups;
                    iGongzuojingyan1 = ggNew[0].Index;
                    string atmr = ggNew[0].Value;
                    if (atmr.Trim() != "")
                    {
                        atmr = atmr.Replace("工作经验", "");
                        int ii2 = atmr.IndexOf("--");
                    }
                    rrNew = new Regex("项目经验[0-9\\/\\-至今]{2,30}[：]{1}");
                    mmNew = rrNew.Match(getTxt);
                    ggNew = mmNew.Groups;
                    iGongzuojingyan2 = ggNew[0].Index;
                    rrNew = new Regex("教育经历[0-9\\/]{5}");
                    mmNew = rrNew.Match(getTxt);
                    ggNew = mmNew.Groups;
                    iJiaoyujingyan1 = ggNew[0].Index;
                    if (iGongzuojingyan1 > 0)
                    {
                        tmptxt1 = "";
                        if (iGongzuojingyan2 > 0)
                        {
                            tmptxt1 = getTxt.Substring(iGongzuojingyan1, iGongzuojingyan2 - iGongzuojingyan1);
                        }
                        else if (iJiaoyujingyan1 > 0)
                        {
                            tmptxt1 = getTxt.Substring(iGongzuojingyan1, iJiaoyujingyan1 - iGongzuojingyan1);
                        }
                    }
                }

                // Reached only when no step outside the inner try blocks threw. Errors in the work
                // list, education and phone steps do not change this result.
                IsRight = true;
            }
            catch (Exception ex)
            {
                // Members assigned before the failure keep their new values. Nothing is rolled
                // back.
                IsRight = false;
            }
            return IsRight;
        }		
    }
}
