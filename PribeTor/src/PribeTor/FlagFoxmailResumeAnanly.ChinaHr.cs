using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;
using System.Text.RegularExpressions;

#if KeyDA
#else
#endif

namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        public bool FlagFoxmailInfoForChinaHR(string sourceHtml, string getTxt, string getUser, int fromFlag)
        {
            bool boolSave = false;
            try
            {

                GetBaseInfo getBaseInfo = new GetBaseInfo();
                ClearHtml clearHtml = new ClearHtml();
                string mOutStr = "";
                string strCV = "基本信息";
                string strJD = "求职意向";
                int pAddFlag = getBaseInfo.GetMatchIndex(strCV, getTxt);
                if (pAddFlag < 0)
                {
                    pAddFlag = getBaseInfo.GetMatchIndex("个人信息", getTxt);
                }

                ArrayList alIndex = new ArrayList();


                string PA0101 = "姓名";
                string PA0107 = "性别";
                string PA0112 = "居住地";
                string PA0111 = "工作年限";
                string PA0108 = "户口";
                string PA0157 = "目前年薪";
                string PA0155 = "地址";
                string PA0156 = "邮编";
                string PA0131 = "家庭电话";
                string PA0127 = "移动电话";
                string PA0151 = "个人主页";
                string PA0132 = "公司电话";
                string PA0152 = "传呼机";
                string PA0174 = "证件类型";
                string PA0172 = "证件号";
                string PA0109 = "毕业学校";
                string flagPA0110 = "学历";
                string PA0130 = "联系电话";
                string PA0113 = "年龄";
                string PA0145 = "工作类型";
                string PA0123 = "教育程度";
                string flagPPX1 = "期望职位";
                string PA0147 = "期望薪资";
                string PA0148 = "期望工作地点";
                string PA0149 = "期望行业";
                string PPX2 = "职业专长";
                string PA0154 = "电子邮箱";
                string PA0129 = "电话";
                string PA0146 = "求职意向";
                string PA0175 = "到岗所需时间";
                string PA0114 = "出生日期";
                string PA0155_2 = "现住址";
                string PA0121 = "专业";
                string PA0114_2 = "出生年月";
                string PA0114_3 = "出身年月";
                string PA0117 = "工作经验";
                string PA0109_2 = "学历以及专业";
                string PA0154_2 = "E-mail";
                string PA0148_2 = "原籍";
                string PA0124 = "政治面貌";
                string PA0116 = "民族";
                string PA0109_3 = "毕业院校";
                string PA0150 = "自我评价";
                string PA0118 = "教育背景";
                string PA0118_2 = "教育经历";
                string PPX3 = "项目经验";
                string PA0122 = "语言能力";
                string PA0127_2 = "手机";
                string PA0154_3 = "Email";
                string PA0140 = "IT技能";
                string PA0129_2 = "电子邮件";
                string PA0117_2 = "特长技能";
                string PA0148_3 = "籍贯";
                string PA0147_2 = "希望行业";
                string PA0146_2 = "目标地点";
                string PA0147_3 = "期望工资";
                string PA0140_2 = "目标职能";
                string PA0157_2 = "期望薪金";
                string PA0122_2 = "英语水平";
                string PA0117_3 = "技术特长";
                string PA0117_4 = "工作经历";
                string PA0114_4 = "出生地";
                string PA0131_2 = "宿舍电话";
                string PA0108_2 = "户口所在地";
                string PA0148_4 = "期望工作地区";
                string PA0132_2 = "目前单位";
                string PA0150_2 = "个人评价";
                string PA0119 = "培训经历";
                string PPX3_2 = "项目经历";
                string PA0114_5 = "国籍";
                string PA0127_3 = "QQ";
                string PA0146_3 = "期望从事职业";
                string PA0118_3 = "教育培训";
                string PA0122_3 = "语言水平";
                string PA0132_3 = "目前状况";
                string PA0175_2 = "到岗时间";
                string PA0106 = "婚姻状况";
                string PA0157_3 = "期望年薪";
                string PA0155_3 = "家庭地址";
                string PA0172_2 = "附加信息";
                string PA0149_2 = "期望从事行业";
                string PA0157_4 = "期望月薪";
                string PA0107_2 = "性別";
                string PA0114_6 = "身高";
                string PA0132_4 = "公司性质";
                string PA0145_2 = "工作性质";
                string PA0147_4 = "期望薪水";
                string PA0174_2 = "身份证号";
                string PA0157_5 = "薪酬要求";
                string PA0160WA = "目前从事工作情况";
                string PA0116SX = "工作简历";
                string PA0140SX = "个人技能及特长";
                string PA0121SX = "学习简历";
                string PA0140_3 = "外语及水平";
                string PA0113SX = "目前从事岗位";
                string PA0148SX = "户籍所在地";
                string PA0114_7 = "从事现岗位时间";

                string PA0132_5 = "公司名称：";
                string PA0132_6 = "所任职位：";
                string PA0157_6 = "目前薪金：";
                string PA0146_4 = "职业发展意向：";
                string PA0148_5 = "期望地点：";
                string PA0147_5 = "期望月薪：";
                string PA0155_4 = "所在地：";
                string flagChinaHR = "个人信息";
                string strPA0140 = "所属行业";
                string strPA0113 = "职位：";
                string strPA0157_7 = "目前岗位：";
                string strPA0157_8 = "目前薪资：";
                string strPA03 = "公司：";
                string strPA0140_4 = "行业：";

                string strMa = "]公司：";
                string strJL = "所在公司：";
                string strMs = "工作描叙：";
                string strZW = "工作职位：";
                string flagWork = "最近工作";
                string flagTuiJianZhi = "推荐职位：";
                string strJieLv = "CurrentWorkingPlace:";
                string strCsD = "DateofBirth：";

                int tstrA0114 = getBaseInfo.GetMatchIndex("[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\\d{3}[年./-]{0,1}[．]{0,1}\\d{0,2}[月]{0,1}", getTxt);
                int pIndexPA0101 = getBaseInfo.GetMatchIndex(PA0101, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0101, PA0101));
                int pIndexPA0107 = getBaseInfo.GetMatchIndex(PA0107, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0107, PA0107));
                int pIndexPA0112 = getBaseInfo.GetMatchIndex(PA0112, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0112, PA0112));
                int pIndexPA0111 = getBaseInfo.GetMatchIndex(PA0111, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0111, PA0111));
                int pIndexPA0108 = getBaseInfo.GetMatchIndex(PA0108, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0108, PA0108));
                int pIndexPA0157 = getBaseInfo.GetMatchIndex(PA0157, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0157, PA0157));
                int pIndexPA0155 = getBaseInfo.GetMatchIndex(PA0155, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0155, PA0155));
                int pIndexPA0156 = getBaseInfo.GetMatchIndex(PA0156, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0156, PA0156));
                int pIndexPA0127 = getBaseInfo.GetMatchIndex(PA0127, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0127, PA0127));
                int pIndexPA0131 = getBaseInfo.GetMatchIndex(PA0131, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0131, PA0131));
                int pIndexPA0151 = getBaseInfo.GetMatchIndex(PA0151, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0151, PA0151));
                int pIndexPA0132 = getBaseInfo.GetMatchIndex(PA0132, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0132, PA0132));
                int pIndexPA0152 = getBaseInfo.GetMatchIndex(PA0152, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0152, PA0152));
                int pIndexPA0174 = getBaseInfo.GetMatchIndex(PA0174, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0174, PA0174));
                int pIndexPA0172 = getBaseInfo.GetMatchIndex(PA0172, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0172, PA0172));
                int pIndexPA0109 = getBaseInfo.GetMatchIndex(PA0109, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0109, PA0109));
                int pIndexPA0110 = getBaseInfo.GetMatchIndex(flagPA0110, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0110, flagPA0110));
                int pIndexPA0130 = getBaseInfo.GetMatchIndex(PA0130, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0130, PA0130));
                int pIndexPA0113 = getBaseInfo.GetMatchIndex(PA0113, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0113, PA0113));
                int pIndexPA0145 = getBaseInfo.GetMatchIndex(PA0145, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0145, PA0145));
                int pIndexPA0123 = getBaseInfo.GetMatchIndex(PA0123, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0123, PA0123));
                int pIndexOutPPX1 = getBaseInfo.GetMatchIndex(flagPPX1, getTxt);
                alIndex.Add(new FlagItem(pIndexOutPPX1, flagPPX1));
                int pIndexPA0147 = getBaseInfo.GetMatchIndex(PA0147, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0147, PA0147));
                int pIndexOutPA0148 = getBaseInfo.GetMatchIndex(PA0148, getTxt);
                alIndex.Add(new FlagItem(pIndexOutPA0148, PA0148));
                int pIndexPA0149 = getBaseInfo.GetMatchIndex(PA0149, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0149, PA0149));
                int pIndexOutPPX2 = getBaseInfo.GetMatchIndex(PPX2, getTxt);
                alIndex.Add(new FlagItem(pIndexOutPPX2, PPX2));
                int pIndexPA0154 = getBaseInfo.GetMatchIndex(PA0154, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0154, PA0154));
                int pIndexPA0129 = getBaseInfo.GetMatchIndex(PA0129, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0129, PA0129));
                int pIndexPA0146 = getBaseInfo.GetMatchIndex(PA0146, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0146, PA0146));
                int pIndexPA0175 = getBaseInfo.GetMatchIndex(PA0175, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0175, PA0175));
                int pIndexPA0114 = getBaseInfo.GetMatchIndex(PA0114, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0114, PA0114));
                int pIndexPA0155_2 = getBaseInfo.GetMatchIndex(PA0155_2, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0155_2, PA0155_2));
                int pIndexPA0121 = getBaseInfo.GetMatchIndex(PA0121, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0121, PA0121));
                int pIndexPA0114_2 = getBaseInfo.GetMatchIndex(PA0114_2, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0114_2, PA0114_2));
                int pIndexPA0114_3 = getBaseInfo.GetMatchIndex(PA0114_3, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0114_3, PA0114_3));
                int pIndexPA0117 = getTxt.LastIndexOf(PA0117);
                alIndex.Add(new FlagItem(pIndexPA0117, PA0117));
                int pIndexPA0109_2 = getBaseInfo.GetMatchIndex(PA0109_2, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0109_2, PA0109_2));
                int pIndexPA0154_2 = getBaseInfo.GetMatchIndex(PA0154_2, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0154_2, PA0154_2));
                int pIndexPA0148_2 = getBaseInfo.GetMatchIndex(PA0148_2, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0148_2, PA0148_2));
                int pIndexPA0124 = getBaseInfo.GetMatchIndex(PA0124, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0124, PA0124));
                int pIndexPA0116 = getBaseInfo.GetMatchIndex(PA0116, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0116, PA0116));
                int pIndexPA0109_3 = getBaseInfo.GetMatchIndex(PA0109_3, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0109_3, PA0109_3));
                int pIndexPA0150 = getBaseInfo.GetMatchIndex(PA0150, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0150, PA0150));
                int pIndexPA0118 = getBaseInfo.GetMatchIndex(PA0118, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0118, PA0118));
                int pIndexPA0118_2 = getBaseInfo.GetMatchIndex(PA0118_2, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0118_2, PA0118_2));
                int pIndexPPX3 = getBaseInfo.GetMatchIndex(PPX3, getTxt);
                alIndex.Add(new FlagItem(pIndexPPX3, PPX3));
                int pIndexPA0122 = getBaseInfo.GetMatchIndex(PA0122, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0122, PA0122));
                int pIndexPA0127_2 = getBaseInfo.GetMatchIndex(PA0127_2, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0127_2, PA0127_2));
                int pIndexPA0154_3 = getTxt.ToLower().IndexOf("email");
                alIndex.Add(new FlagItem(pIndexPA0154_3, PA0154_3));
                int pIndexPA0140 = getTxt.ToLower().IndexOf("it技能");
                alIndex.Add(new FlagItem(pIndexPA0140, PA0140));
                int pIndexPA0129_2 = getBaseInfo.GetMatchIndex(PA0129_2, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0129_2, PA0129_2));
                int pIndexPA0117_2 = getBaseInfo.GetMatchIndex(PA0117_2, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0117_2, PA0117_2));
                int pIndexPA0148_3 = getBaseInfo.GetMatchIndex(PA0148_3, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0148_3, PA0148_3));
                int pIndexPA0147_2 = getBaseInfo.GetMatchIndex(PA0147_2, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0147_2, PA0147_2));
                int pIndexPA0146_2 = getBaseInfo.GetMatchIndex(PA0146_2, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0146_2, PA0146_2));
                int pIndexPA0147_3 = getBaseInfo.GetMatchIndex(PA0147_3, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0147_3, PA0147_3));
                int pIndexPA0140_2 = getBaseInfo.GetMatchIndex(PA0140_2, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0140_2, PA0140_2));
                int pIndexPA0157_2 = getBaseInfo.GetMatchIndex(PA0157_2, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0157_2, PA0157_2));
                int pIndexPA0122_2 = getBaseInfo.GetMatchIndex(PA0122_2, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0122_2, PA0122_2));
                int pIndexPA0117_3 = getBaseInfo.GetMatchIndex(PA0117_3, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0117_3, PA0117_3));
                int pIndexPA0117_4 = -1;
                if (tstrA0114 > 0)
                {
                    pIndexPA0117_4 = getTxt.Substring(0, tstrA0114).LastIndexOf(PA0117_4);
                }
                if (pIndexPA0117_4 == -1)
                {
                    pIndexPA0117_4 = getBaseInfo.GetMatchIndex(PA0117_4, getTxt);
                }
                alIndex.Add(new FlagItem(pIndexPA0117_4, PA0117_4));
                int pIndexPA0114_4 = getBaseInfo.GetMatchIndex(PA0114_4, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0114_4, PA0114_4));
                int pIndexPA0131_2 = getBaseInfo.GetMatchIndex(PA0131_2, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0131_2, PA0131_2));
                int pIndexPA0108_2 = getBaseInfo.GetMatchIndex(PA0108_2, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0108_2, PA0108_2));
                int pIndexPA0148_4 = getBaseInfo.GetMatchIndex(PA0148_4, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0148_4, PA0148_4));
                int pIndexPA0132_2 = getBaseInfo.GetMatchIndex(PA0132_2, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0132_2, PA0132_2));
                int pIndexPA0150_2 = getBaseInfo.GetMatchIndex(PA0150_2, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0150_2, PA0150_2));
                int pIndexPA0119 = getBaseInfo.GetMatchIndex(PA0119, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0119, PA0119));
                int pIndexPPX3_2 = getBaseInfo.GetMatchIndex(PPX3_2, getTxt);
                alIndex.Add(new FlagItem(pIndexPPX3_2, PPX3_2));
                int pIndexPA0114_5 = getBaseInfo.GetMatchIndex(PA0114_5, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0114_5, PA0114_5));
                int pIndexPA0127_3 = getBaseInfo.GetMatchIndex(PA0127_3, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0127_3, PA0127_3));
                int pIndexPA0146_3 = getBaseInfo.GetMatchIndex(PA0146_3, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0146_3, PA0146_3));
                int pIndexPA0118_3 = getBaseInfo.GetMatchIndex(PA0118_3, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0118_3, PA0118_3));
                int pIndexPA0122_3 = getBaseInfo.GetMatchIndex(PA0122_3, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0122_3, PA0122_3));
                int pIndexPA0132_3 = getBaseInfo.GetMatchIndex(PA0132_3, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0132_3, PA0132_3));
                int pIndexPA0175_2 = getBaseInfo.GetMatchIndex(PA0175_2, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0175_2, PA0175_2));
                int pIndexPA0106 = getBaseInfo.GetMatchIndex(PA0106, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0106, PA0106));
                int pIndexPA0157_3 = getBaseInfo.GetMatchIndex(PA0157_3, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0157_3, PA0157_3));
                int pIndexPA0155_3 = getBaseInfo.GetMatchIndex(PA0155_3, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0155_3, PA0155_3));
                int pIndexPA0172_2 = getBaseInfo.GetMatchIndex(PA0172_2, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0172_2, PA0172_2));
                int pIndexPA0149_2 = getBaseInfo.GetMatchIndex(PA0149_2, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0149_2, PA0149_2));
                int pIndexPA0157_4 = getBaseInfo.GetMatchIndex(PA0157_4, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0157_4, PA0157_4));
                int pIndexPA0107_2 = getBaseInfo.GetMatchIndex(PA0107_2, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0107_2, PA0107_2));
                int pIndexPA0114_6 = getBaseInfo.GetMatchIndex(PA0114_6, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0114_6, PA0114_6));
                int pIndexPA0132_4 = getBaseInfo.GetMatchIndex(PA0132_4, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0132_4, PA0132_4));
                int pIndexPA0145_2 = getBaseInfo.GetMatchIndex(PA0145_2, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0145_2, PA0145_2));
                int pIndexPA0147_4 = getBaseInfo.GetMatchIndex(PA0147_4, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0147_4, PA0147_4));
                int pIndexPA0174_2 = getBaseInfo.GetMatchIndex(PA0174_2, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0174_2, PA0174_2));
                int pIndexPA0157_5 = getBaseInfo.GetMatchIndex(PA0157_5, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0157_5, PA0157_5));
                int pIndexPA0160WA = getBaseInfo.GetMatchIndex(PA0160WA, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0160WA, PA0160WA));
                int pIndexPA0116SX = getBaseInfo.GetMatchIndex(PA0116SX, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0116SX, PA0116SX));
                int pIndexPA0140SX = getBaseInfo.GetMatchIndex(PA0140SX, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0140SX, PA0140SX));
                int pIndexPA0121SX = getBaseInfo.GetMatchIndex(PA0121SX, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0121SX, PA0121SX));
                int pIndexPA0140_3 = getBaseInfo.GetMatchIndex(PA0140_3, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0140_3, PA0140_3));
                int pIndexPA0113SX = getBaseInfo.GetMatchIndex(PA0113SX, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0113SX, PA0113SX));
                int pIndexPA0148SX = getBaseInfo.GetMatchIndex(PA0148SX, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0148SX, PA0148SX));
                int pIndexPA0114_7 = getBaseInfo.GetMatchIndex(PA0114_7, getTxt);
                alIndex.Add(new FlagItem(pIndexPA0114_7, PA0114_7));


                int pIndexA01 = getBaseInfo.GetMatchIndex(PA0132_5, getTxt);
                alIndex.Add(new FlagItem(pIndexA01, PA0132_5));
                int pIndexA02 = getBaseInfo.GetMatchIndex(PA0132_6, getTxt);
                alIndex.Add(new FlagItem(pIndexA02, PA0132_6));
                int pIndexA03 = getBaseInfo.GetMatchIndex(PA0157_6, getTxt);
                alIndex.Add(new FlagItem(pIndexA03, PA0157_6));
                int pIndexA04 = getBaseInfo.GetMatchIndex(PA0146_4, getTxt);
                alIndex.Add(new FlagItem(pIndexA04, PA0146_4));
                int pIndexA05 = getBaseInfo.GetMatchIndex(PA0148_5, getTxt);
                alIndex.Add(new FlagItem(pIndexA05, PA0148_5));
                int pIndexA06 = getBaseInfo.GetMatchIndex(PA0147_5, getTxt);
                alIndex.Add(new FlagItem(pIndexA06, PA0147_5));
                int pIndexA07 = getBaseInfo.GetMatchIndex(PA0155_4, getTxt);
                alIndex.Add(new FlagItem(pIndexA07, PA0155_4));
                int pIndexA08 = getBaseInfo.GetMatchIndex(flagChinaHR, getTxt);
                alIndex.Add(new FlagItem(pIndexA08, flagChinaHR));
                int pIndexA081 = getBaseInfo.GetMatchIndex(strPA0140, getTxt);
                alIndex.Add(new FlagItem(pIndexA081, strPA0140));
                int pIndexA10 = getBaseInfo.GetMatchIndex(strPA0157_7, getTxt);
                alIndex.Add(new FlagItem(pIndexA10, strPA0157_7));
                int pIndexA11 = getBaseInfo.GetMatchIndex(strPA0157_8, getTxt);
                alIndex.Add(new FlagItem(pIndexA11, strPA0157_8));
                int pIndexA12 = getBaseInfo.GetMatchIndex(strPA03, getTxt);
                alIndex.Add(new FlagItem(pIndexA12, strPA03));
                int jzjl = 0;
                if (pIndexA12 > 0 && pIndexA12 < getTxt.Length)
                {
                    jzjl = getBaseInfo.GetMatchIndex(strPA0113, getTxt.Substring(pIndexA12, getTxt.Length - pIndexA12));
                    if (jzjl > 0)
                    {
                        jzjl += pIndexA12;
                    }

                    alIndex.Add(new FlagItem(jzjl, strPA0113));
                }

                if (jzjl <= 0)
                {
                    Match zwMatch = Regex.Match(getTxt, "(?<!期望)" + strPA0113);
                    jzjl = zwMatch.Success ? zwMatch.Index : -1;
                    alIndex.Add(new FlagItem(jzjl, strPA0113));
                }
                int pIndexA121 = getBaseInfo.GetMatchIndex(strPA0140_4, getTxt);
                alIndex.Add(new FlagItem(pIndexA121, strPA0140_4));
                int pIndexA13 = getBaseInfo.GetMatchIndex(strMa, getTxt);
                alIndex.Add(new FlagItem(pIndexA13, strMa));
                int pIndexA14 = getBaseInfo.GetMatchIndex(strJL, getTxt);
                alIndex.Add(new FlagItem(pIndexA14, strJL));
                int pIndexA15 = getBaseInfo.GetMatchIndex(strMs, getTxt);
                alIndex.Add(new FlagItem(pIndexA15, strMs));
                int pIndexA16 = getBaseInfo.GetMatchIndex(strZW, getTxt);
                alIndex.Add(new FlagItem(pIndexA16, strZW));
                int pIndexA17 = getBaseInfo.GetMatchIndex(flagWork, getTxt);
                alIndex.Add(new FlagItem(pIndexA17, flagWork));
                int pIndexA18 = getBaseInfo.GetMatchIndex(flagTuiJianZhi, getTxt);
                alIndex.Add(new FlagItem(pIndexA18, flagTuiJianZhi));
                int pIndexA19 = getBaseInfo.GetMatchIndex(strJieLv, getTxt);
                alIndex.Add(new FlagItem(pIndexA19, strJieLv));
                int pIndexA20 = getBaseInfo.GetMatchIndex(strCsD, getTxt);
                alIndex.Add(new FlagItem(pIndexA20, strCsD));


                string flag1 = "男";
                string flag2 = "女";
                int pStrPA0107_1 = getBaseInfo.GetMatchIndex(flag1, getTxt);
                int pStrPA0107_2 = getBaseInfo.GetMatchIndex(flag2, getTxt);
                string strPA0107 = "";
                if (pStrPA0107_1 > 0 && (pStrPA0107_2 <= 0 || pStrPA0107_1 < pStrPA0107_2))
                {
                    strPA0107 = flag1;
                    pIndexPA0107 = pStrPA0107_1 - PA0107.Length;
                }
                else if (pStrPA0107_2 > 0)
                {
                    strPA0107 = flag2;
                    pIndexPA0107 = pStrPA0107_2 - PA0107.Length;
                }
                else
                {
                    if (getBaseInfo.GetMatchIndex("先生", getTxt) > 0)
                        strPA0107 = "男";
                    else if (getBaseInfo.GetMatchIndex("小姐", getTxt) > 0)
                        strPA0107 = "女";
                }


                Regex reg = null;
                Match mch = null;
                GroupCollection gc = null;
                string strWork = "";
                ArrayList alWorkYear = new ArrayList();
                try
                {
                    int begin = sourceHtml.IndexOf("<span>工作经历</span>");
                    int end = sourceHtml.IndexOf("<span>教育经历</span>");
                    if (begin > 0 && end > begin)
                    {
                        strWork = sourceHtml.Substring(begin, end - begin);
                        for (int i = 1; i <= 40; i++)
                        {
                            reg = new Regex(@"\<h3\>[a-zA-Z\u4e00-\u9fa5]+\<\/h3\>");
                            mch = reg.Match(strWork.Trim());
                            gc = mch.Groups;
                            if (gc[0].Value.Trim() != "")
                            {
                                alWorkYear.Add(gc[0].Value.Trim().Replace("<h3>", "").Replace("</h3>", ""));
                                strWork = strWork.Substring(gc[0].Index + 2, strWork.Length - gc[0].Index - 2);
                            }
                            else
                                break;
                        }
                    }
                }
                catch (Exception e3)
                {
                }


                string strTmp = "";
                string strWorkA17 = "";

                try
                {
                    int pIndexPA0117_A = getBaseInfo.GetMatchIndex(PA0117_4, getTxt);

                    if (pIndexPA0117_A < 0)
                    {
                        pIndexPA0117_A = getBaseInfo.GetMatchIndex(PA0117_4 + "[0-9]{4}", getTxt);
                        if (pIndexPA0117_A < 1)
                        {
                            pIndexPA0117_A = getBaseInfo.GetMatchIndex("工作经验WorkingExperience", getTxt);
                        }
                    }


                    int pIndexPA0117_B = getBaseInfo.GetMatchIndex(PPX3 + "[0-9]{4}", getTxt);
                    if (pIndexPA0117_B < 0)
                    {
                        pIndexPA0117_B = getBaseInfo.GetMatchIndex("项目经验ProjectExperience", getTxt);
                    }

                    int pIndexPA0117_C = getBaseInfo.GetMatchIndex(PA0118_2, getTxt);

                    if (pIndexPA0117_C < 0)
                    {
                        pIndexPA0117_C = getBaseInfo.GetMatchIndex(PA0118_2, getTxt);
                    }

                    if (pIndexPA0117_A > 0 && pIndexPA0117_B > 0)
                    {
                        strWorkA17 = getTxt.Substring(pIndexPA0117_A + PA0117_4.Length, pIndexPA0117_B - pIndexPA0117_A - PA0117_4.Length);
                    }
                    else if (pIndexPA0117_A > 0 && pIndexPA0117_C > 0)
                    {
                        strWorkA17 = getTxt.Substring(pIndexPA0117_A + PA0117_4.Length, pIndexPA0117_C - pIndexPA0117_A - PA0117_4.Length);
                    }


                    strTmp = strWorkA17;

                    this.alWork = new ArrayList();
                    int h = 0;
                    while (pIndexPA0117_A > 0 && (pIndexPA0117_C > 0 || pIndexPA0117_B > 0) && strWorkA17.Length > 0)
                    {

                        try
                        {
                            h++;
                            if (h > 20)
                            {
                                break;
                            }

                            ArrayList alWorkFlagLocation = new ArrayList();
                            TWork mTWork = new TWork();
                            int flagNextBegin = 0;
                            string flagNextStr = "";
                            //检查下边是否还有符合条件的工作经历
                            if (h >= alWorkYear.Count)
                            {
                                flagNextStr = "xxxxxxxxxxxxxxxxxxxxxxabcxxxxeeewxx";
                            }
                            else
                            {
                                flagNextStr = alWorkYear[h].ToString() + @"[0-9]{4}\.[0-9]{1,2}－";
                            }

                            flagNextBegin = getBaseInfo.GetMatchIndex(flagNextStr, strWorkA17.Substring(1, strWorkA17.Length - 1));

                            string strOneWorkSample = "";
                            if (flagNextBegin > 0)
                            {
                                strOneWorkSample = strWorkA17.Substring(0, flagNextBegin + 1);
                                strWorkA17 = strWorkA17.Substring(flagNextBegin + 1, strWorkA17.Length - flagNextBegin - 1);
                            }
                            else
                            {
                                strOneWorkSample = strWorkA17;
                                strWorkA17 = "";
                            }

                            //工作时间判断
                            reg = new Regex(@"[0-9]{4}\.[0-9]{1,2}－至今");
                            mch = reg.Match(strOneWorkSample);
                            gc = mch.Groups;
                            string strWorkIndexTitle = "";
                            int strWorkIndex = 0;
                            if (gc[0].Value == "")
                            {
                                reg = new Regex(@"[0-9]{4}\.[0-9]{1,2}－[0-9]{4}\.[0-9]{1,2}");
                                mch = reg.Match(strOneWorkSample);
                                gc = mch.Groups;
                                if (gc[0].Value != "")
                                {
                                    int indexWorkTime = gc[0].Value.IndexOf("－");
                                    if (indexWorkTime < 0)
                                    {
                                        indexWorkTime = gc[0].Value.IndexOf("-");
                                    }
                                    mTWork.strBegin = gc[0].Value.Substring(0, indexWorkTime);
                                    mTWork.strEnd = gc[0].Value.Substring(indexWorkTime, gc[0].Value.Length - indexWorkTime).Replace("--", "");


                                    strWorkIndexTitle = @"2011年04月--2011年04月----".Substring(0, gc[0].Value.Length);

                                    strWorkIndex = gc[0].Index;
                                    alWorkFlagLocation.Add(new FlagItem(strWorkIndex, strWorkIndexTitle));
                                }



                            }
                            else
                            {
                                int indexWorkTime = gc[0].Value.IndexOf("－");
                                if (indexWorkTime < 0)
                                {
                                    indexWorkTime = gc[0].Value.IndexOf("-");
                                }
                                mTWork.strBegin = gc[0].Value.Substring(0, indexWorkTime);
                                mTWork.strEnd = "至今";

                                strWorkIndexTitle = @"2011年04月--至今-----".Substring(0, gc[0].Value.Length);

                                strWorkIndex = gc[0].Index;
                                alWorkFlagLocation.Add(new FlagItem(strWorkIndex, strWorkIndexTitle));
                            }


                            string strTime = "";
                            try
                            {
                                if (!Convert.IsDBNull(gc[0].Value) && gc[0].Value != null)
                                {
                                    strTime = gc[0].Value;
                                }
                            }
                            catch (Exception e2)
                            {
                            }

                            try
                            {
                                if (mTWork.strBegin.Trim() != "" && mTWork.strEnd.Trim() != "")
                                {
                                    for (int k = 0; k < this.alWork.Count; k++)
                                    {
                                        TWork mTWorkTemp = (TWork)this.alWork[k];
                                        if (mTWorkTemp.strBegin == mTWork.strBegin && mTWorkTemp.strEnd == mTWork.strEnd)
                                        {
                                            this.alWork.RemoveAt(k);
                                            mTWorkTemp.strDetail = mTWorkTemp.strDetail + strOneWorkSample.Replace("。", "。\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：")
                                                   .Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司介绍：", "公司介绍：\r\n").Replace("所属行业：", "所属行业：\r\n").Replace("公司性质：", "公司性质：\r\n").Replace("公司规模：", "公司规模：\r\n").Replace("职位类别：", "职位类别：\r\n").Replace("汇报对象：", "汇报对象：\r\n").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "职位月薪（税前）：\r\n").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "职责描述：\r\n").Replace("工作业绩及成果：", "工作业绩及成果：\r\n");
                                            if (mTWorkTemp.strTitle.Trim() == "" && mTWorkTemp.strDetail.Trim() != "")
                                            {

                                                reg = new Regex(@"[a-zA-Z\u4e00-\u9fa5]+[0-9]{4}\.[0-9]{1,2}");
                                                mch = reg.Match(mTWorkTemp.strDetail.Trim());
                                                gc = mch.Groups;
                                                if (gc[0].Value != "")
                                                {
                                                    mTWorkTemp.strTitle = gc[0].Value;

                                                    reg = new Regex(@"[0-9]{4}\.[0-9]{1,2}");
                                                    mch = reg.Match(mTWorkTemp.strTitle.Trim());
                                                    gc = mch.Groups;
                                                    if (gc[0].Value.Trim() != "")
                                                    {
                                                        mTWorkTemp.strTitle = mTWorkTemp.strTitle.Replace(gc[0].Value.Trim(), "").Replace("未填写", "");
                                                    }
                                                }
                                            }

                                            this.alWork.Add(mTWorkTemp);
                                            break;
                                        }

                                    }

                                }
                            }
                            catch (Exception e3)
                            {
                            }

                            string tmpFlag1 = "公司介绍：";
                            int tmpIndex1 = strOneWorkSample.IndexOf(tmpFlag1);

                            alWorkFlagLocation.Add(new FlagItem(tmpIndex1, tmpFlag1));

                            string tmpFlag2 = "所属行业：";
                            int tmpIndex2 = strOneWorkSample.IndexOf(tmpFlag2);

                            alWorkFlagLocation.Add(new FlagItem(tmpIndex2, tmpFlag2));

                            string tmpFlag3 = "公司性质：";
                            int tmpIndex3 = strOneWorkSample.IndexOf(tmpFlag3);

                            alWorkFlagLocation.Add(new FlagItem(tmpIndex3, tmpFlag3));

                            string tmpFlag4 = "公司规模：";
                            int tmpIndex4 = strOneWorkSample.IndexOf(tmpFlag4);

                            alWorkFlagLocation.Add(new FlagItem(tmpIndex4, tmpFlag4));

                            string tmpFlag5 = "职位类别：";
                            int tmpIndex5 = strOneWorkSample.IndexOf(tmpFlag5);

                            alWorkFlagLocation.Add(new FlagItem(tmpIndex5, tmpFlag5));

                            string tmpFlag6 = "汇报对象：";
                            int tmpIndex6 = strOneWorkSample.IndexOf(tmpFlag6);

                            alWorkFlagLocation.Add(new FlagItem(tmpIndex6, tmpFlag6));

                            string tmpFlag7 = "下属人数：";
                            int tmpIndex7 = strOneWorkSample.IndexOf(tmpFlag7);

                            alWorkFlagLocation.Add(new FlagItem(tmpIndex7, tmpFlag7));

                            string tmpFlag8 = "月薪：";
                            int tmpIndex8 = strOneWorkSample.IndexOf(tmpFlag8);

                            alWorkFlagLocation.Add(new FlagItem(tmpIndex8, tmpFlag8));

                            string tmpFlag9 = "工作地点：";
                            int tmpIndex9 = strOneWorkSample.IndexOf(tmpFlag9);

                            alWorkFlagLocation.Add(new FlagItem(tmpIndex9, tmpFlag9));

                            string tmpFlag10 = "职责描述：";
                            int tmpIndex10 = strOneWorkSample.IndexOf(tmpFlag10);

                            alWorkFlagLocation.Add(new FlagItem(tmpIndex10, tmpFlag10));

                            string tmpFlag11 = "工作业绩及成果：";
                            int tmpIndex11 = strOneWorkSample.IndexOf(tmpFlag11);

                            alWorkFlagLocation.Add(new FlagItem(tmpIndex11, tmpFlag11));




                            if (strWorkIndex >= 0)
                            {
                                int tmp1 = 1000000;
                                foreach (FlagItem tmpItem in alWorkFlagLocation)
                                {
                                    if (tmpItem.Index > strWorkIndex && tmpItem.Index < tmp1)
                                    {
                                        tmp1 = tmpItem.Index;
                                        string tmpStr = tmpItem.Value;
                                    }
                                }

                                if (tmp1 - strWorkIndex - strWorkIndexTitle.Length < strOneWorkSample.Length)
                                {
                                    string tmpStrA172 = strOneWorkSample.Substring(strWorkIndex + strWorkIndexTitle.Length, tmp1 - strWorkIndex - strWorkIndexTitle.Length).Replace("：", "").Replace(":", "");
                                    int flag109 = tmpStrA172.IndexOf("|");

                                    if (flag109 > 0)
                                    {


                                        mTWork.strCompany = tmpStrA172.Substring(0, flag109);

                                        tmpStrA172 = tmpStrA172.Substring(flag109 + 1, tmpStrA172.Length - flag109 - 1);
                                        flag109 = tmpStrA172.LastIndexOf("（");
                                        if (flag109 > 0)
                                        {
                                            tmpStrA172 = tmpStrA172.Substring(0, flag109);

                                            flag109 = tmpStrA172.IndexOf("|");
                                            if (flag109 > 0)
                                            {
                                                mTWork.strTitle = tmpStrA172.Substring(flag109 + 1, tmpStrA172.Length - flag109 - 1);
                                            }
                                            else
                                                mTWork.strTitle = tmpStrA172;
                                        }
                                        else
                                            mTWork.strTitle = tmpStrA172;
                                    }
                                    else if (tmpStrA172.Length < 40 && strTime.Trim() != "")
                                    {

                                        mTWork.strCompany = tmpStrA172.Replace(strTime, "");
                                    }

                                    if (mTWork.strCompany.Trim() != "" && mTWork.strTitle.Trim() == "")
                                    {

                                        reg = new Regex(@"[a-zA-Z\u4e00-\u9fa5]+[0-9]+元\/月");
                                        mch = reg.Match(strOneWorkSample);
                                        gc = mch.Groups;
                                        if (gc[0].Value != "")
                                        {
                                            mTWork.strTitle = gc[0].Value;

                                            reg = new Regex(@"[0-9]+元\/月");
                                            mch = reg.Match(strOneWorkSample);
                                            gc = mch.Groups;
                                            if (gc[0].Value != "")
                                            {
                                                mTWork.strTitle = mTWork.strTitle.Replace(gc[0].Value, "").Replace("未填写", "");
                                            }
                                        }
                                    }


                                }
                            }


                            if (tmpIndex3 >= 0)
                            {
                                int tmp4 = 1000000;
                                foreach (FlagItem tmpItem in alWorkFlagLocation)
                                {
                                    if (tmpItem.Index > tmpIndex3 && tmpItem.Index < tmp4)
                                    {
                                        tmp4 = tmpItem.Index;
                                        string tmpStr = tmpItem.Value;
                                    }
                                }

                                if (tmp4 - tmpIndex3 - tmpFlag3.Length < strOneWorkSample.Length)
                                {
                                    mTWork.strCity = strOneWorkSample.Substring(tmpIndex3 + tmpFlag3.Length, tmp4 - tmpIndex3 - tmpFlag3.Length).Replace("：", "").Replace(":", "").Replace("|", "");
                                }
                            }

                            if (mTWork.strCompany.Trim() != "")
                            {
                                //获取工作描述
                                int indexAlWork = strOneWorkSample.IndexOf(mTWork.strCompany);
                                if (indexAlWork > 0)
                                {
                                    mTWork.strDetail = strOneWorkSample.Substring(indexAlWork + mTWork.strCompany.Length, strOneWorkSample.Length - indexAlWork - mTWork.strCompany.Length).Replace("。", "。\r\n").Replace("；", "；\r\n").Replace(";", ";\r\n").Replace("公司描述：", "\r\n公司描述：").Replace("工作业绩：", "\r\n工作业绩：").Replace("工作职责：", "\r\n工作职责：")

                                      .Replace("公司介绍：", "\r\n公司介绍：").Replace("所属行业：", "\r\n所属行业：").Replace("公司性质：", "\r\n公司性质：").Replace("公司规模：", "\r\n公司规模：").Replace("职位类别：", "\r\n职位类别：").Replace("汇报对象：", "\r\n汇报对象：").Replace("下属人数：", "\r\n下属人数：").Replace("职位月薪（税前）：", "\r\n职位月薪（税前）：").Replace("工作地点：", "\r\n工作地点：").Replace("职责描述：", "\r\n职责描述：").Replace("工作业绩及成果：", "\r\n工作业绩及成果：");

                                    int indexAlWorkTitle = mTWork.strDetail.IndexOf("）");
                                    if (indexAlWorkTitle > 0 && indexAlWorkTitle < 10)
                                    {
                                        mTWork.strDetail = mTWork.strDetail.Substring(indexAlWorkTitle + 1, mTWork.strDetail.Length - indexAlWorkTitle - 1);


                                    }
                                }
                            }

                            if (mTWork.strCompany.Trim() != "" || mTWork.strTitle.Trim() != "")
                            {
                                if (mTWork.strDetail.Trim() != "")
                                {
                                    mTWork.strDetail = mTWork.strDetail.Replace("1、", "\r\n1、")
                                    .Replace("（1）", "\r\n（1）")
                                    .Replace("1。", "\r\n1。")
                                    .Replace("工作职责及业绩：", "\r\n工作职责及业绩：")
                                   .Replace("\r\n\r\n", "\r\n")
                                    .Replace("\r\n\r\n", "\r\n");
                                }

                                this.alWork.Add(mTWork);
                            }

                            if (strWorkA17 == "")
                            {
                                break;
                            }

                        }
                        catch (Exception e2)
                        {
                            break;
                        }
                    }
                }
                catch (Exception e1)
                {
                }
                string strTxt109 = "";
                try
                {
                    if (pIndexPA0118 > 0)
                    {
                        int tmp5 = 1000000;
                        foreach (FlagItem tmpItem in alIndex)
                        {
                            if (tmpItem.Index > pIndexPA0118 && tmpItem.Index < tmp5)
                            {
                                tmp5 = tmpItem.Index;
                                string tmpStr = tmpItem.Value;
                            }
                        }
                        if (tmp5 - pIndexPA0118 - PA0118.Length < getTxt.Length)
                        {
                            strTxt109 = getTxt.Substring(pIndexPA0118 + PA0118.Length - 4, tmp5 - pIndexPA0118 - PA0118.Length + 4).Replace("教育经历", "");

                            strTxt109 = strTxt109.Replace("是否统招：是", "是否统招：是\r\n").Replace("是否统招：否", "是否统招：否\r\n");
                            strTxt109 = strTxt109.Replace("专业：", "\t专业：")
                           .Replace("学历：", "\t学历：")
                           .Replace("是否统招：", "\t是否统招：");
                            PA0110 = strTxt109;
                        }
                    }
                    this.GetEducationalExperience(getTxt, 0);

                }
                catch (Exception e1)
                {
                }
                string strTxtPPX1 = "";
                try
                {
                    if (pIndexPPX3 > 0)
                    {
                        int tmp6 = 1000000;
                        foreach (FlagItem tmpItem in alIndex)
                        {
                            if (tmpItem.Index > pIndexPPX3 && tmpItem.Index < tmp6 && tmpItem.Value != "手机" && tmpItem.Value != "公司：" && tmpItem.Value != "项目职务：" && tmpItem.Value != "所在公司：" && tmpItem.Value != "项目简介：" && tmpItem.Value != "项目职责：" && tmpItem.Value != "项目业绩：" && tmpItem.Value != "职务：")
                            {
                                tmp6 = tmpItem.Index;
                                string tmpStr = tmpItem.Value;
                            }
                        }
                        if (tmp6 - pIndexPPX3 - PPX3.Length < getTxt.Length)
                        {
                            strTxtPPX1 = getTxt.Substring(pIndexPPX3 + PPX3.Length - 4, tmp6 - pIndexPPX3 - PPX3.Length + 4).Replace("项目经历", "");
                            strTxtPPX1 = strTxtPPX1.Replace("项目简介：", "\r\n项目简介：")
                           .Replace("项目职责：", "\r\n项目职责：")
                           .Replace("项目职务：", "\r\n项目职务：")
                           .Replace("所在公司：", "\r\n所在公司：")
                           .Replace("工作任务：", "工作任务：\r\n")
                           .Replace("。", "。\r\n")
                           .Replace("；", "；\r\n");
                            PPX1 = strTxtPPX1;
                        }
                    }
                }
                catch (Exception e1)
                {
                }
                string strPA0101 = "";
                string tmpCV109 = "";

                if (pIndexPA0101 >= 0)
                {
                    int tmp7 = 1000000;
                    string tmpStr = "";
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index > pIndexPA0101 && tmpItem.Index < tmp7)
                        {
                            tmp7 = tmpItem.Index;
                            tmpStr = tmpItem.Value;
                        }
                    }

                    if (tmp7 - pIndexPA0101 - PA0101.Length < getTxt.Length)
                    {
                        strPA0101 = getTxt.Substring(pIndexPA0101 + PA0101.Length, tmp7 - pIndexPA0101 - PA0101.Length).Replace("：", "").Replace(":", "");

                    }

                    if (strPA0101.IndexOf("CandidateName") == 0 && strPA0101.IndexOf("推荐日期") > 0)
                    {
                        strPA0101 = strPA0101.Substring(0, strPA0101.IndexOf("推荐日期")).Replace("CandidateName", "").Trim();
                    }



                    if (strPA0101.Length > 3 && tmpStr != "性别")
                    {
                        strPA0101 = strPA0101.Substring(0, 3);
                    }
                    else if (tmpStr == "性别" && strPA0101.Length > 30)
                    {
                        reg = new Regex(@"姓名[：]{0,1}[\u4e00-\u9fa5]{2,3}性别[：]{0,1}[男女]{1}");
                        mch = reg.Match(getTxt);
                        gc = mch.Groups;
                        strPA0101 = gc[0].Value;
                        if (strPA0101.Trim() != "")
                        {
                            strPA0101 = strPA0101.Substring(0, strPA0101.IndexOf("性别")).Replace("姓名", "").Replace("：", "");
                        }
                    }
                }
                else if (pIndexA08 >= 0 && pIndexPA0111 > 0 && pIndexPA0111 > pIndexA08 + 6)
                {
                    strPA0101 = getTxt.Substring(pIndexA08 + 6, pIndexPA0111 - 6 - pIndexA08);
                    if (strPA0101.Length > 20)
                    {
                        strPA0101 = strPA0101.Substring(0, 3);
                    }
                }
                else
                {

                    string tmp = "";
                    reg = new Regex(@"<H1>.*<SPAN class=bas>|<H1>.*<SPAN|<h1>.*<span class=bas>|<h1>.*<span|<H2>.*<SPAN class=bas>|<H2>.*<SPAN|<h2>.*<span class=bas>|<h2>.*<span");
                    mch = reg.Match(sourceHtml);
                    gc = mch.Groups;
                    tmp = gc[0].Value;

                    if (tmp.Trim() == "")
                    {
                        reg = new Regex(@"<H1.*<SPAN class=bas>|<H1.*<SPAN|<h1>.*<span class=bas>|<h1.*<span|<H2.*<SPAN class=bas>|<H2>.*<SPAN|<h2.*<span class=bas>|<h2.*<span");
                        mch = reg.Match(sourceHtml);
                        gc = mch.Groups;
                        tmp = gc[0].Value;
                        if (tmp.Trim() == "")
                        {
                            reg = new Regex(@"<H1 style=.*|<h1 style=.*");
                            mch = reg.Match(sourceHtml);
                            gc = mch.Groups;
                            tmp = gc[0].Value;
                        }
                    }

                    tmp = clearHtml.parsehtml(tmp);
                    tmp = Regex.Replace(tmp, @"\r", "");

                    tmp = tmp.ToUpper().Replace("<SPAN", "");

                    if (tmp.Trim().Length > 20)
                    {
                        tmp = "";
                    }

                    if (tmp.Trim() == "")
                    {
                        reg = new Regex(@"[\u4e00-\u9fa5]{2,3}\([男女]{1},[0-9]{2}岁\)");
                        mch = reg.Match(getTxt);
                        gc = mch.Groups;
                        tmp = gc[0].Value;
                        if (tmp.Trim() != "")
                        {
                            tmp = tmp.Substring(0, tmp.IndexOf("("));
                        }
                        else
                        {
                            reg = new Regex(@"[\u4e00-\u9fa5]{2,3}\(.*\)\([男女]{1},[0-9]{2}岁\)");
                            mch = reg.Match(getTxt);
                            gc = mch.Groups;
                            tmp = gc[0].Value;
                            if (tmp.Trim() != "")
                            {
                                tmp = tmp.Substring(0, tmp.IndexOf("("));
                            }
                            else
                            {
                                reg = new Regex(@"[\u4e00-\u9fa5]{2,3}（[男女]{1}[0-9]{2}岁）");
                                mch = reg.Match(getTxt);
                                gc = mch.Groups;
                                tmp = gc[0].Value;
                                if (tmp.Trim() != "")
                                {
                                    tmp = tmp.Substring(0, tmp.IndexOf("（"));
                                }
                            }
                        }



                        reg = new Regex(@"[1-9]{1}[0-9]{1}岁（[0-9]{4}年[0-9]{1,2}月[0-9]{1,2}日）");
                        mch = reg.Match(getTxt);
                        gc = mch.Groups;
                        tmpCV109 = gc[0].Value;
                        if (tmpCV109.Trim() != "")
                        {
                            int tmp10 = tmpCV109.IndexOf("（");

                            tmpCV109 = tmpCV109.Substring(tmp10 + 1, tmpCV109.Length - tmp10 - 1).Replace("）", "");
                        }

                        if (pIndexPA0114 < 0 && pIndexPA0114_3 < 0 && pIndexPA0114_2 < 0 && tmpCV109.Trim() == "")
                        {
                            reg = new Regex(@"[1-9]{1}[0-9]{1}岁");

                            mch = reg.Match(getTxt);
                            gc = mch.Groups;
                            tmpCV109 = gc[0].Value;

                            if (tmpCV109.Length == 3)
                            {
                                tmpCV109 = tmpCV109.Replace("岁", "");
                                if (GetBaseInfo.IsNum(tmpCV109))
                                {
                                    DateTime t1 = System.DateTime.Now;
                                    tmpCV109 = Convert.ToString(t1.Year - int.Parse(tmpCV109));

                                }
                            }
                        }



                    }

                    strPA0101 = tmp;
                }

                if (strPA0101.Trim() == "")
                {

                    reg = new Regex(@"[\u4e00-\u9fa5]{2,3}简历编号：");
                    mch = reg.Match(getTxt);
                    gc = mch.Groups;
                    strPA0101 = gc[0].Value;
                    if (strPA0101.Trim() != "")
                    {
                        strPA0101 = strPA0101.Replace("简历编号：", "");
                    }

                }


                if (strPA0101.Trim() == "")
                {
                    int pIndexp = getTxt.IndexOf("简历编号");
                    if (pIndexp >= 3)
                    {
                        strPA0101 = getTxt.Substring(pIndexp - 3, 3);
                        strPA0101 = strPA0101.Replace("p", "");
                    }
                }

                if (strPA0101.Trim() == "")
                {
                    string tmp109 = "";
                    reg = new Regex(@"[\u4e00-\u9fa5]{6,7}工作经验\|[男,女]+\|");
                    mch = reg.Match(getTxt);
                    gc = mch.Groups;
                    tmp109 = gc[0].Value;
                    if (tmp109.Trim() != "" && tmp109.Length > 5)
                    {
                        strPA0101 = tmp109.Substring(0, 3);

                    }
                    else
                    {
                        reg = new Regex(@"[\u4e00-\u9fa5,：]{9,10}工作经验\|[男,女]+\|");
                        mch = reg.Match(getTxt);
                        gc = mch.Groups;
                        tmp109 = gc[0].Value;
                        if (tmp109.Trim() != "" && tmp109.Length > 5)
                        {
                            strPA0101 = tmp109.Substring(0, 3);

                        }
                        else
                        {
                            reg = new Regex(@"[\u4e00-\u9fa5]{2,3}[0-9]{1,2}\-[0-9]{1,2}年工作经验\|");
                            mch = reg.Match(getTxt);
                            gc = mch.Groups;
                            tmp109 = gc[0].Value;
                            if (tmp109.Trim() != "" && tmp109.Length > 5)
                            {
                                strPA0101 = tmp109.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");

                            }
                            else
                            {
                                reg = new Regex(@"[\u4e00-\u9fa5]{2,3}[0-9]{1,2}年以上工作经验\|[男,女]+\|");
                                mch = reg.Match(getTxt);
                                gc = mch.Groups;
                                tmp109 = gc[0].Value;
                                if (tmp109.Trim() != "" && tmp109.Length > 5)
                                {
                                    strPA0101 = tmp109.Substring(0, 3).Replace("1", "").Replace("2", "").Replace("3", "").Replace("4", "").Replace("5", "").Replace("6", "").Replace("7", "").Replace("8", "").Replace("9", "");

                                }
                                else
                                {
                                    reg = new Regex(@"[\u4e00-\u9fa5]{2,3}应届毕业生\|[男,女]+\|");
                                    mch = reg.Match(getTxt);
                                    gc = mch.Groups;
                                    tmp109 = gc[0].Value;
                                    if (tmp109.Trim() != "" && tmp109.Length > 5)
                                    {
                                        strPA0101 = tmp109.Substring(0, 3);

                                    }
                                    else
                                    {
                                        reg = new Regex(@"[\u4e00-\u9fa5]{2,3}[0-9]{1,2}年工作经验\|");
                                        mch = reg.Match(getTxt);
                                        gc = mch.Groups;
                                        tmp109 = gc[0].Value;
                                        if (tmp109.Trim() != "" && tmp109.Length > 5)
                                        {
                                            strPA0101 = tmp109.Substring(0, 3);

                                        }
                                        else
                                        {
                                            reg = new Regex(@"[\u4e00-\u9fa5]{2,3}[0-9]{1,2}年以上工作经验\|");
                                            mch = reg.Match(getTxt);
                                            gc = mch.Groups;
                                            tmp109 = gc[0].Value;
                                            if (tmp109.Trim() != "" && tmp109.Length > 5)
                                            {
                                                strPA0101 = tmp109.Substring(0, 3);

                                            }
                                            else
                                            {

                                                reg = new Regex(@"[\u4e00-\u9fa5]{2,3}匹配度：");
                                                mch = reg.Match(getTxt);
                                                gc = mch.Groups;
                                                strPA0101 = gc[0].Value;
                                                strPA0101 = strPA0101.Replace("匹配度：", "");

                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                }

                if (strPA0101.Trim() == "")
                {
                    reg = new Regex(@"[\u4e00-\u9fa5]{2}[0-9]{1,2}\-[0-9]{1,2}年工作经验\|");
                    mch = reg.Match(getTxt);
                    gc = mch.Groups;
                    strPA0101 = gc[0].Value;
                    if (strPA0101.Trim().Length > 4)
                    {
                        strPA0101 = strPA0101.Substring(0, 2);
                    }
                }



                if (strPA0101.Trim() == "")
                {
                    strPA0101 = getBaseInfo.getName(sourceHtml, getTxt);
                }

                if (strPA0101.Trim() == "")
                {
                    reg = new Regex(@"[\u4e00-\u9fa5]{2,3}简历编号：");

                    mch = reg.Match(getTxt);
                    gc = mch.Groups;
                    strPA0101 = gc[0].Value;

                    if (strPA0101.Trim() != "")
                    {
                        strPA0101 = strPA0101.Substring(0, strPA0101.IndexOf("简历编号："));
                    }
                    else
                    {
                        reg = new Regex(@"[\u4e00-\u9fa5]{2,3}性别：[男女]{1}");
                        mch = reg.Match(getTxt);
                        gc = mch.Groups;
                        strPA0101 = gc[0].Value;
                        if (strPA0101.Trim() != "")
                        {
                            strPA0101 = strPA0101.Substring(0, strPA0101.IndexOf("性别："));
                        }
                        else
                        {

                            reg = new Regex(@"[\u4e00-\u9fa5]{2,3}（[男女]{1}，[0-9]{2}岁）");
                            mch = reg.Match(getTxt);
                            gc = mch.Groups;
                            strPA0101 = gc[0].Value;

                            if (strPA0101.Trim() != "")
                            {
                                string strTmpPA0101 = strPA0101;
                                int int1 = strTmpPA0101.IndexOf("（");
                                if (int1 > 0)
                                {
                                    strPA0101 = strTmpPA0101.Substring(0, int1).Replace("出", "");
                                    strTmpPA0101 = strTmpPA0101.Substring(int1 + 1, strTmpPA0101.Length - int1 - 1);
                                    strTmpPA0101 = strTmpPA0101.Replace("男", "").Replace("女", "").Replace("，", "").Replace("岁", "").Replace("）", "");

                                    tmpCV109 = strTmpPA0101;
                                }
                            }
                        }
                    }
                }



                if (strPA0101.Trim() == "")
                {
                    reg = new Regex(@"[\u4e00-\u9fa5]{2,3}[男女][0-9]{2}岁\([0-9]{4}年[0-9]{1,2}月\)");
                    mch = reg.Match(getTxt);
                    gc = mch.Groups;
                    strPA0101 = gc[0].Value;
                    if (strPA0101.Trim() != "")
                    {
                        int tmpName109 = strPA0101.IndexOf("男");
                        if (tmpName109 > 0)
                        {
                            strPA0101 = strPA0101.Substring(0, tmpName109);
                        }
                        else
                        {
                            tmpName109 = strPA0101.IndexOf("女");
                            if (tmpName109 > 0)
                            {
                                strPA0101 = strPA0101.Substring(0, tmpName109);
                            }
                        }
                    }
                }

                if (strPA0101.Trim() == "")
                {
                    reg = new Regex(@"名：[\u4e00-\u9fa5]{2,3}");
                    mch = reg.Match(getTxt);
                    gc = mch.Groups;
                    strPA0101 = gc[0].Value;
                    if (strPA0101.Trim() != "")
                    {
                        strPA0101 = strPA0101.Replace("名：", "").Replace("性", "");
                    }
                    else
                    {
                        reg = new Regex(@"[\u4e00-\u9fa5]{2,3}性别\:");
                        mch = reg.Match(getTxt);
                        gc = mch.Groups;
                        strPA0101 = gc[0].Value;
                        if (strPA0101.Trim() != "")
                        {
                            strPA0101 = strPA0101.Replace("性别:", "");
                        }
                    }
                }


                if (strPA0101.Trim() != "")
                {
                    strPA0101 = FormatName(strPA0101.Trim());
                }

                if (strPA0101.Trim() == "")
                {
                    GetNameIndex(getTxt, ref strPA0101, "");
                }

                if (strPA0101.Trim() != "")
                {
                    PPYDM = GetBaseInfo.Convert(strPA0101, false);
                }

                string strPA0112 = "";
                string strPA0112_2 = "";

                if (pIndexPA0112 > 0)
                {
                    int tmpPA0112 = 1000000;
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index > pIndexPA0112 && tmpItem.Index < tmpPA0112 && tmpItem.Value != "地址")
                        {
                            tmpPA0112 = tmpItem.Index;
                            string tmpStr = tmpItem.Value;
                        }
                    }
                    if (tmpPA0112 - pIndexPA0112 - PA0112.Length < getTxt.Length && tmpPA0112 - pIndexPA0112 - PA0112.Length > 0)
                    {
                        strPA0112_2 = getTxt.Substring(pIndexPA0112 + PA0112.Length, tmpPA0112 - pIndexPA0112 - PA0112.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (pIndexPA0155_3 > 0)
                {
                    int tmpPA0112 = 1000000;
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index > pIndexPA0155_3 && tmpItem.Index < tmpPA0112 && tmpItem.Value != "地址")
                        {
                            tmpPA0112 = tmpItem.Index;
                            string tmpStr = tmpItem.Value;
                        }
                    }
                    if (tmpPA0112 - pIndexPA0155_3 - PA0155_3.Length < getTxt.Length)
                    {
                        strPA0112_2 = getTxt.Substring(pIndexPA0155_3 + PA0155_3.Length, tmpPA0112 - pIndexPA0155_3 - PA0155_3.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (pIndexA19 > 0)
                {
                    int tmpPA0112 = 1000000;
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index > pIndexA19 && tmpItem.Index < tmpPA0112 && tmpItem.Value != "地址")
                        {
                            tmpPA0112 = tmpItem.Index;
                            string tmpStr = tmpItem.Value;
                        }
                    }
                    if (tmpPA0112 - pIndexA19 - strJieLv.Length < getTxt.Length && tmpPA0112 - pIndexA19 - strJieLv.Length > 0)
                    {
                        strPA0112_2 = getTxt.Substring(pIndexA19 + strJieLv.Length, tmpPA0112 - pIndexA19 - strJieLv.Length).Replace("：", "").Replace(":", "").Trim();
                    }
                }
                else if (pIndexPA0155_2 > 0)
                {
                    int tmpPA0112 = 1000000;
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index > pIndexPA0155_2 && tmpItem.Index < tmpPA0112)
                        {
                            tmpPA0112 = tmpItem.Index;
                            string tmpStr = tmpItem.Value;
                        }
                    }
                    if (tmpPA0112 - pIndexPA0155_2 - PA0155_2.Length < getTxt.Length)
                    {
                        strPA0112_2 = getTxt.Substring(pIndexPA0155_2 + PA0155_2.Length, tmpPA0112 - pIndexPA0155_2 - PA0155_2.Length).Replace("：", "").Replace(":", "");
                    }
                }

                if (strPA0112_2.Trim() == "")
                {
                    string PA0112AAA = "现居住于";
                    int intA0112 = getBaseInfo.GetMatchIndex(PA0112AAA, getTxt);
                    if (intA0112 > 0)
                    {
                        strPA0112_2 = getTxt.Substring(intA0112 + PA0112AAA.Length, 2).Trim();
                    }
                }

                if (strPA0112_2.Trim() == "" || strPA0112_2.Length > 20)
                {
                    strPA0112_2 = getBaseInfo.GetA0112(getTxt);
                }

                if (strPA0112_2.Length > 2)
                {
                    strPA0112_2 = strPA0112_2.Replace("-", "")
                                             .Replace("广东省", "")
                                             .Replace("广东", "")
                                        .Replace("福建省", "")
                                        .Replace("福建", "")
                                        .Replace("江西省", "")
                                        .Replace("江西", "")
                                        .Replace("浙江省", "")
                                        .Replace("浙江", "")
                                        .Replace("江苏省", "")
                                        .Replace("江苏", "")
                                        .Replace("山东省", "")
                                        .Replace("山东", "")
                                        .Replace("河南省", "")
                                        .Replace("河南", "")
                                        .Replace("河北省", "")
                                        .Replace("河北", "")
                                        .Replace("辽宁省", "")
                                        .Replace("辽宁", "")
                                        .Replace("海南省", "")
                                        .Replace("海南", "");

                    if (strPA0112_2.Length > 2)
                    {
                        strPA0112_2 = strPA0112_2.Substring(0, 2);
                    }
                }

                if (pIndexA20 > 0)
                {
                    int tmpPA0113_049 = 1000000;
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index > pIndexA20 && tmpItem.Index < tmpPA0113_049)
                        {
                            tmpPA0113_049 = tmpItem.Index;
                            string tmpStr = tmpItem.Value;
                        }
                    }
                    if (tmpPA0113_049 - pIndexA20 - strCsD.Length < getTxt.Length && tmpPA0113_049 - pIndexA20 - strCsD.Length > 0)
                    {
                        tmpCV109 = getTxt.Substring(pIndexA20 + strCsD.Length, tmpPA0113_049 - pIndexA20 - strCsD.Length).Replace("：", "").Replace(":", "").Trim();
                    }

                    if (tmpCV109.Length > 15)
                    {
                        tmpCV109 = tmpCV109.Substring(0, 4);
                    }

                }
                else if (pIndexPA0114 > 0)
                {
                    int tmpPA0113_050 = 1000000;
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index > pIndexPA0114 && tmpItem.Index < tmpPA0113_050)
                        {
                            tmpPA0113_050 = tmpItem.Index;
                            string tmpStr = tmpItem.Value;
                        }
                    }
                    if (getTxt.Length > tmpPA0113_050 - pIndexPA0114 - PA0114.Length)
                    {
                        if (tmpPA0113_050 - pIndexPA0114 - PA0114.Length > 12)
                        {
                            tmpCV109 = getTxt.Substring(pIndexPA0114 + PA0114.Length, 10).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            tmpCV109 = getTxt.Substring(pIndexPA0114 + PA0114.Length, tmpPA0113_050 - pIndexPA0114 - PA0114.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (pIndexPA0114_2 > 0)
                {
                    int tmpPA0113_051 = 1000000;
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index > pIndexPA0114_2 && tmpItem.Index < tmpPA0113_051)
                        {
                            tmpPA0113_051 = tmpItem.Index;
                            string tmpStr = tmpItem.Value;
                        }
                    }
                    if (getTxt.Length > tmpPA0113_051 - pIndexPA0114_2 - PA0114_2.Length)
                    {
                        if (tmpPA0113_051 - pIndexPA0114_2 - PA0114_2.Length > 12)
                        {
                            tmpCV109 = getTxt.Substring(pIndexPA0114_2 + PA0114_2.Length, 10).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            tmpCV109 = getTxt.Substring(pIndexPA0114_2 + PA0114_2.Length, tmpPA0113_051 - pIndexPA0114_2 - PA0114_2.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (pIndexPA0114_3 > 0)
                {
                    int tmpPA0113_052 = 1000000;
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index > pIndexPA0114_3 && tmpItem.Index < tmpPA0113_052)
                        {
                            tmpPA0113_052 = tmpItem.Index;
                            string tmpStr = tmpItem.Value;
                        }

                    }
                    if (getTxt.Length > tmpPA0113_052 - pIndexPA0114_3 - PA0114_3.Length)
                    {
                        if (tmpPA0113_052 - pIndexPA0114_3 - PA0114_3.Length > 12)
                        {
                            tmpCV109 = getTxt.Substring(pIndexPA0114_3 + PA0114_3.Length, 10).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            tmpCV109 = getTxt.Substring(pIndexPA0114_3 + PA0114_3.Length, tmpPA0113_052 - pIndexPA0114_3 - PA0114_3.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (pIndexPA0113 > 0)
                {
                    reg = new Regex(@"年龄[：:]{0,1}[0-9]{2}");
                    mch = reg.Match(getTxt);
                    gc = mch.Groups;
                    tmpCV109 = gc[0].Value;
                    if (tmpCV109.Trim() != "")
                    {
                        tmpCV109 = tmpCV109.Substring(tmpCV109.Length - 2, 2);

                    }
                    else
                    {
                        int tmpPA0113_057 = 1000000;
                        foreach (FlagItem tmpItem in alIndex)
                        {
                            if (tmpItem.Index > pIndexPA0113 && tmpItem.Index < tmpPA0113_057)
                            {
                                tmpPA0113_057 = tmpItem.Index;
                                string tmpStr = tmpItem.Value;
                            }
                        }
                        if (getTxt.Length > tmpPA0113_057 - pIndexPA0113 - PA0113.Length)
                        {
                            tmpCV109 = getTxt.Substring(pIndexPA0113 + PA0113.Length, tmpPA0113_057 - pIndexPA0113 - PA0113.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }

                if (tmpCV109.Trim() == "")
                {
                    tmpCV109 = getBaseInfo.getBirthForZhiLian(getTxt).ToString();

                }

                tmpCV109 = tmpCV109.Trim();

                if (tmpCV109.Length == 2 && GetBaseInfo.IsNum(tmpCV109))
                {
                    DateTime t1 = System.DateTime.Now;
                    tmpCV109 = Convert.ToString(t1.Year - int.Parse(tmpCV109));
                }


                string strPA0106_2 = "";
                if (getTxt.IndexOf("未婚") > 0)
                {
                    strPA0106_2 = "未婚";
                }
                else if (getTxt.IndexOf("已婚") > 0)
                {
                    strPA0106_2 = "已婚";
                }


                string tmpStrPA0154 = getBaseInfo.getEmail(getTxt).ToString();

                if (tmpStrPA0154 != "")
                {
                    tmpStrPA0154 = tmpStrPA0154.ToLower();
                    if (tmpStrPA0154.IndexOf("电子邮件") >= 0)
                    {
                        int int54 = tmpStrPA0154.IndexOf("电子邮件");

                        tmpStrPA0154 = tmpStrPA0154.Substring(int54 + 4, tmpStrPA0154.Length - int54 - 4);
                    }
                    else if (tmpStrPA0154.IndexOf("email") >= 0)
                    {
                        int int55 = tmpStrPA0154.IndexOf("email");

                        tmpStrPA0154 = tmpStrPA0154.Substring(int55 + 5, tmpStrPA0154.Length - int55 - 5);
                    }
                    else if (tmpStrPA0154.IndexOf("e-mail") >= 0)
                    {
                        int int56 = tmpStrPA0154.IndexOf("e-mail");

                        tmpStrPA0154 = tmpStrPA0154.Substring(int56 + 6, tmpStrPA0154.Length - int56 - 6);
                    }
                }

                if (tmpStrPA0154.Length > 80)
                {

                    tmpStrPA0154 = getBaseInfo.getEmailFor51job(getTxt);
                    if (tmpStrPA0154.Length > 80)
                    {
                        tmpStrPA0154 = "";
                    }

                }




                string tmpStrPA0111 = "";

                tmpStrPA0111 = GetnianxianJob(getTxt);




                if (tmpStrPA0111 == "")
                {
                    string[] tmpStrArr = { "在读学生", "应届毕业生", "一年以上", "二年以上", "三年以上", "五年以上", "八年以上", "十年以上", "一年半", "一年", "二年半", "二年", "三年半", "三年", "四年半", "四年", "五年半", "五年", "半年", "1年工作经验", "2年工作经验", "3年工作经验", "4年工作经验", "5年工作经验", "6年工作经验", "7年工作经验", "8年工作经验", "9年工作经验", "10年工作经验" };

                    foreach (string tmpStr in tmpStrArr)
                    {
                        if (getBaseInfo.GetMatchIndex(tmpStr, getTxt) > 0)
                        {
                            tmpStrPA0111 = tmpStr.Trim().ToString();
                            break;
                        }
                    }
                }

                if (tmpStrPA0111.Trim() == "")
                {
                    tmpStrPA0111 = "";
                    if (pIndexPA0111 > 0)
                    {

                        int tmp109 = 1000000;
                        foreach (FlagItem tmpItem in alIndex)
                        {
                            if (tmpItem.Index > pIndexPA0111 && tmpItem.Index < tmp109)
                            {
                                tmp109 = tmpItem.Index;
                                string tmpStr = tmpItem.Value;
                            }
                        }
                        if (getTxt.Length > tmp109 - pIndexPA0111 - PA0111.Length)
                        {
                            tmpStrPA0111 = getTxt.Substring(pIndexPA0111 + PA0111.Length, tmp109 - pIndexPA0111 - PA0111.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (pIndexPA0117 > 0 && pIndexPA0150 > pIndexPA0117)
                    {

                        int tmp109 = 1000000;
                        foreach (FlagItem tmpItem in alIndex)
                        {
                            if (tmpItem.Value != strPA0140 && tmpItem.Index > pIndexPA0117 && tmpItem.Index < tmp109)
                            {
                                tmp109 = tmpItem.Index;
                                string tmpStr = tmpItem.Value;
                            }
                        }
                        if (getTxt.Length > tmp109 - pIndexPA0117 - PA0117.Length)
                        {
                            tmpStrPA0111 = getTxt.Substring(pIndexPA0117 + PA0117.Length, tmp109 - pIndexPA0117 - PA0117.Length).Replace("：", "").Replace(":", "");
                        }
                    }

                    if (tmpStrPA0111.Length > 15)
                    {
                        tmpStrPA0111 = "";
                    }
                }

                string strA157 = "人民币";
                string str157_USD = "港币";
                string str157_USD_2 = "美元";
                string str157_USD_4 = "日元";
                string str157_EUR = "欧元";
                string str157_Other = "其他";

                string tmpStrPA0157 = "''";
                string tmpStrPA0157_2 = "''";

                if (pIndexPA0157 > 0)
                {
                    int tmpPA0157 = 1000000;
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index > pIndexPA0157 && tmpItem.Index < tmpPA0157)
                        {
                            tmpPA0157 = tmpItem.Index;
                            string tmpStr = tmpItem.Value;
                        }
                    }
                    if (getTxt.Length > tmpPA0157 - pIndexPA0157 - PA0157.Length)
                    {
                        tmpStrPA0157 = getTxt.Substring(pIndexPA0157 + PA0157.Length, tmpPA0157 - pIndexPA0157 - PA0157.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else
                {
                    tmpStrPA0157 = "";
                    tmpStrPA0157_2 = "";
                }

                string strA129 = "";
                string strA127 = "";
                string strA146 = "";

                try
                {
                    strA129 = GetphoneZhaoPin1(getTxt);
                    if (strA129.Trim() == "")
                    {
                        if (pIndexPA0101 > 0)
                        {
                            strA129 = Getphone51job(getTxt.Substring(pIndexPA0101, getTxt.Length - pIndexPA0101));
                        }

                        if (strA129.Trim() == "")
                        {
                            strA129 = Getphone51job(getTxt);
                        }
                    }
                }
                catch (Exception e4)
                {
                }


                if (pIndexPA0131 > 0)
                {
                    int tmpPA0129 = 1000000;
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index > pIndexPA0131 && tmpItem.Index < tmpPA0129 && tmpItem.Value != "电话")
                        {
                            tmpPA0129 = tmpItem.Index;
                            string tmpStr = tmpItem.Value;
                        }
                    }
                    if (getTxt.Length > tmpPA0129 - pIndexPA0131 - PA0131.Length && tmpPA0129 - pIndexPA0131 - PA0131.Length > 0)
                    {
                        strA127 = getTxt.Substring(pIndexPA0131 + PA0131.Length, tmpPA0129 - pIndexPA0131 - PA0131.Length).Replace("：", "").Replace(":", "");
                    }
                }


                if (pIndexPA0132 > 0)
                {
                    strA146 = getTxt.Substring(pIndexPA0132 + PA0132.Length, Math.Min(16, getTxt.Length - pIndexPA0132 - PA0132.Length)).Trim().Replace("：", "").Replace(":", "");

                }
                else
                {
                    strA146 = "";
                }


                strA129 = System.Text.RegularExpressions.Regex.Replace(strA129, @"[^\x00-\xff]{0,1}[a-zA-Z]{0,1}", "");

                string tmpStrA108 = "";

                if (pIndexPA0108_2 > 0)
                {
                    int tmpPA0108 = 1000000;
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index >= pIndexPA0108_2 + PA0108_2.Length && tmpItem.Index < tmpPA0108 && tmpItem.Value != "户口")
                        {
                            tmpPA0108 = tmpItem.Index;
                            string tmpStr = tmpItem.Value;
                        }
                    }
                    if (getTxt.Length > tmpPA0108 - pIndexPA0108_2 - PA0108_2.Length && tmpPA0108 - pIndexPA0108_2 - PA0108_2.Length > 0)
                    {
                        tmpStrA108 = getTxt.Substring(pIndexPA0108_2 + PA0108_2.Length, tmpPA0108 - pIndexPA0108_2 - PA0108_2.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (pIndexPA0108 > 0)
                {

                    int tmpPA0108 = 1000000;
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index > pIndexPA0108 && tmpItem.Index < tmpPA0108)
                        {
                            tmpPA0108 = tmpItem.Index;
                            string tmpStr = tmpItem.Value;
                        }
                    }
                    if (getTxt.Length > tmpPA0108 - pIndexPA0108 - PA0108.Length)
                    {
                        tmpStrA108 = getTxt.Substring(pIndexPA0108 + PA0108.Length, tmpPA0108 - pIndexPA0108 - PA0108.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (pIndexPA0148_2 > 0)
                {

                    int tmpPA0108 = 1000000;
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index > pIndexPA0148_2 && tmpItem.Index < tmpPA0108)
                        {
                            tmpPA0108 = tmpItem.Index;
                            string tmpStr = tmpItem.Value;
                        }
                    }
                    if (getTxt.Length > tmpPA0108 - pIndexPA0148_2 - PA0148_2.Length)
                    {
                        tmpStrA108 = getTxt.Substring(pIndexPA0148_2 + PA0148_2.Length, tmpPA0108 - pIndexPA0148_2 - PA0148_2.Length).Replace("：", "").Replace(":", "");
                    }

                }
                else if (pIndexPA0148_3 > 0)
                {

                    int tmpPA0108 = 1000000;
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index > pIndexPA0148_3 && tmpItem.Index < tmpPA0108)
                        {
                            tmpPA0108 = tmpItem.Index;
                            string tmpStr = tmpItem.Value;
                        }
                    }
                    if (getTxt.Length > tmpPA0108 - pIndexPA0148_3 - PA0148_3.Length)
                    {
                        if (tmpPA0108 - pIndexPA0148_3 - PA0148_3.Length > 20)
                        {
                            tmpStrA108 = getTxt.Substring(pIndexPA0148_3 + PA0148_3.Length, 3).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            tmpStrA108 = getTxt.Substring(pIndexPA0148_3 + PA0148_3.Length, tmpPA0108 - pIndexPA0148_3 - PA0148_3.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (pIndexPA0114_4 > 0)
                {

                    int tmpPA0108 = 1000000;
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index > pIndexPA0114_4 && tmpItem.Index < tmpPA0108)
                        {
                            tmpPA0108 = tmpItem.Index;
                            string tmpStr = tmpItem.Value;
                        }
                    }
                    if (getTxt.Length > tmpPA0108 - pIndexPA0114_4 - PA0114_4.Length && tmpPA0108 - pIndexPA0114_4 - PA0114_4.Length > 0)
                    {
                        tmpStrA108 = getTxt.Substring(pIndexPA0114_4 + PA0114_4.Length, tmpPA0108 - pIndexPA0114_4 - PA0114_4.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (pIndexPA0148SX > 0)
                {

                    int tmpPA0108 = 1000000;
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index > pIndexPA0148SX && tmpItem.Index < tmpPA0108)
                        {
                            tmpPA0108 = tmpItem.Index;
                            string tmpStr = tmpItem.Value;
                        }
                    }
                    if (getTxt.Length > tmpPA0108 - pIndexPA0148SX - PA0148SX.Length && tmpPA0108 - pIndexPA0148SX - PA0148SX.Length > 0)
                    {
                        tmpStrA108 = getTxt.Substring(pIndexPA0148SX + PA0148SX.Length, tmpPA0108 - pIndexPA0148SX - PA0148SX.Length).Replace("：", "").Replace(":", "");
                    }
                }

                if (tmpStrA108.Length > 20)
                {
                    tmpStrA108 = tmpStrA108.Substring(0, 2);
                }

                if (tmpStrA108.Trim() == "")
                {
                    string tmpIndexStr = "户口：";
                    int intIndex = getBaseInfo.GetMatchIndex(tmpIndexStr, getTxt);

                    if (intIndex > 0)
                    {
                        tmpStrA108 = getTxt.Substring(intIndex + tmpIndexStr.Length, 2).Trim();
                    }
                }

                string tmpStrPA0109 = "";
                string strPA0118_2 = "教育经历";
                tmpStrPA0109 = getBaseInfo.getXueLi(getTxt, strPA0118_2);


                if (tmpStrPA0109 == "未填写" || tmpStrPA0109 == "")
                {

                    if (pIndexPA0110 > 0)
                    {
                        int tmpPA0109 = 1000000;
                        foreach (FlagItem tmpItem in alIndex)
                        {
                            if (tmpItem.Index > pIndexPA0110 && tmpItem.Index < tmpPA0109)
                            {
                                tmpPA0109 = tmpItem.Index;
                                string tmpStr = tmpItem.Value;
                            }
                        }
                        if (tmpPA0109 - pIndexPA0110 - flagPA0110.Length < getTxt.Length && tmpPA0109 - pIndexPA0110 - flagPA0110.Length < 20)
                        {
                            tmpStrPA0109 = getTxt.Substring(pIndexPA0110 + flagPA0110.Length, tmpPA0109 - pIndexPA0110 - flagPA0110.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (pIndexPA0109_2 > 0)
                    {
                        int tmpPA0109 = 1000000;
                        foreach (FlagItem tmpItem in alIndex)
                        {
                            if (tmpItem.Index > pIndexPA0109_2 && tmpItem.Index < tmpPA0109 && tmpItem.Value != PA0121)
                            {
                                tmpPA0109 = tmpItem.Index;
                                string tmpStr = tmpItem.Value;
                            }
                        }
                        if (getTxt.Length > tmpPA0109 - pIndexPA0109_2 - PA0109_2.Length && tmpPA0109 - pIndexPA0109_2 - PA0109_2.Length < 20)
                        {
                            tmpStrPA0109 = getTxt.Substring(pIndexPA0109_2 + PA0109_2.Length, tmpPA0109 - pIndexPA0109_2 - PA0109_2.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }

                if (tmpStrPA0109.Trim() == "")
                {
                    string tmpIndexStr = "教育经历";

                    tmpStrPA0109 = getBaseInfo.getXueLi(getTxt, tmpIndexStr);
                }

                string strA161SX = "";
                if (pIndexPA0140_2 < 0)
                {
                    pIndexPA0140_2 = getBaseInfo.GetMatchIndex("寻求职位", getTxt);
                }

                string strA147_2 = "";
                string strA148_3 = "";
                string strA157_2 = "";
                string strA140_2 = "";

                if (pIndexPA0147_2 > 0)
                {
                    int tmp110 = 1000000;
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index > pIndexPA0147_2 && tmpItem.Index < tmp110)
                        {
                            tmp110 = tmpItem.Index;
                            string tmpStr = tmpItem.Value;
                        }
                    }
                    if (getTxt.Length > tmp110 - pIndexPA0147_2 - PA0147_2.Length && tmp110 - pIndexPA0147_2 - PA0147_2.Length > 0)
                    {
                        strA147_2 = getTxt.Substring(pIndexPA0147_2 + PA0147_2.Length, tmp110 - pIndexPA0147_2 - PA0147_2.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (pIndexPA0149_2 > 0)
                {
                    int tmp110 = 1000000;
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index > pIndexPA0149_2 && tmpItem.Index < tmp110)
                        {
                            tmp110 = tmpItem.Index;
                            string tmpStr = tmpItem.Value;
                        }
                    }
                    if (getTxt.Length > tmp110 - pIndexPA0149_2 - PA0149_2.Length && tmp110 - pIndexPA0149_2 - PA0149_2.Length > 0)
                    {
                        strA147_2 = getTxt.Substring(pIndexPA0149_2 + PA0149_2.Length, tmp110 - pIndexPA0149_2 - PA0149_2.Length).Replace("：", "").Replace(":", "");
                    }
                }

                if (pIndexPA0146_2 > 0)
                {
                    int tmp110 = 1000000;
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index > pIndexPA0146_2 && tmpItem.Index < tmp110)
                        {
                            tmp110 = tmpItem.Index;
                            string tmpStr = tmpItem.Value;
                        }
                    }
                    if (getTxt.Length > tmp110 - pIndexPA0146_2 - PA0146_2.Length && tmp110 - pIndexPA0146_2 - PA0146_2.Length > 0)
                    {
                        strA148_3 = getTxt.Substring(pIndexPA0146_2 + PA0146_2.Length, tmp110 - pIndexPA0146_2 - PA0146_2.Length).Replace("：", "").Replace(":", "");
                    }
                }

                if (pIndexPA0147_3 > 0)
                {
                    int tmp110 = 1000000;
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index > pIndexPA0147_3 && tmpItem.Index < tmp110)
                        {
                            tmp110 = tmpItem.Index;
                            string tmpStr = tmpItem.Value;
                        }
                    }
                    if (getTxt.Length > tmp110 - pIndexPA0147_3 - PA0147_3.Length && tmp110 - pIndexPA0147_3 - PA0147_3.Length > 0)
                    {
                        strA157_2 = getTxt.Substring(pIndexPA0147_3 + PA0147_3.Length, tmp110 - pIndexPA0147_3 - PA0147_3.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (pIndexPA0157_3 > 0)
                {
                    int tmp110 = 1000000;
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index > pIndexPA0157_3 && tmpItem.Index < tmp110)
                        {
                            tmp110 = tmpItem.Index;
                            string tmpStr = tmpItem.Value;
                        }
                    }
                    if (getTxt.Length > tmp110 - pIndexPA0157_3 - PA0157_3.Length && tmp110 - pIndexPA0157_3 - PA0157_3.Length > 0)
                    {
                        strA157_2 = getTxt.Substring(pIndexPA0157_3 + PA0157_3.Length, tmp110 - pIndexPA0157_3 - PA0157_3.Length).Replace("：", "").Replace(":", "") + "年薪";
                    }
                }

                if (pIndexPA0140_2 > 0)
                {
                    int tmp110 = 1000000;
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index > pIndexPA0140_2 && tmpItem.Index < tmp110)
                        {
                            tmp110 = tmpItem.Index;
                            string tmpStr = tmpItem.Value;
                        }
                    }
                    if (tmp110 - pIndexPA0140_2 - PA0140_2.Length < getTxt.Length)
                    {
                        if (tmp110 - pIndexPA0140_2 - PA0140_2.Length > 100)
                        {
                            strA140_2 = getTxt.Substring(pIndexPA0140_2 + PA0140_2.Length, 99).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strA140_2 = getTxt.Substring(pIndexPA0140_2 + PA0140_2.Length, tmp110 - pIndexPA0140_2 - PA0140_2.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                else if (pIndexPA0113SX > 0)
                {
                    int tmp110 = 1000000;
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index > pIndexPA0113SX && tmpItem.Index < tmp110)
                        {
                            tmp110 = tmpItem.Index;
                            string tmpStr = tmpItem.Value;
                        }
                    }
                    if (getTxt.Length > tmp110 - pIndexPA0113SX - PA0113SX.Length && tmp110 - pIndexPA0113SX - PA0113SX.Length > 0)
                    {
                        strA140_2 = getTxt.Substring(pIndexPA0113SX + PA0113SX.Length, tmp110 - pIndexPA0113SX - PA0113SX.Length).Replace("：", "").Replace(":", "");
                    }
                }

                if (pIndexPA0147_2 < 0 && pIndexPA0149 > 0)
                {
                    int tmp110 = 1000000;
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index > pIndexPA0149 && tmpItem.Index < tmp110)
                        {
                            tmp110 = tmpItem.Index;
                            string tmpStr = tmpItem.Value;
                        }
                    }
                    if (getTxt.Length > tmp110 - pIndexPA0149 - PA0149.Length && tmp110 - pIndexPA0149 - PA0149.Length > 0)
                    {
                        strA147_2 = getTxt.Substring(pIndexPA0149 + PA0149.Length, tmp110 - pIndexPA0149 - PA0149.Length).Replace("：", "").Replace(":", "");
                    }
                }

                if (pIndexPA0146_2 < 0)
                {
                    if (pIndexOutPA0148 > 0)
                    {
                        int tmp110 = 1000000;
                        foreach (FlagItem tmpItem in alIndex)
                        {
                            if (tmpItem.Index > pIndexOutPA0148 && tmpItem.Index < tmp110)
                            {
                                tmp110 = tmpItem.Index;
                                string tmpStr = tmpItem.Value;
                            }
                        }
                        if (getTxt.Length > tmp110 - pIndexOutPA0148 - PA0148.Length && tmp110 - pIndexOutPA0148 - PA0148.Length > 0)
                        {
                            strA148_3 = getTxt.Substring(pIndexOutPA0148 + PA0148.Length, tmp110 - pIndexOutPA0148 - PA0148.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (pIndexPA0148_4 > 0)
                    {
                        int tmp110 = 1000000;
                        foreach (FlagItem tmpItem in alIndex)
                        {
                            if (tmpItem.Index > pIndexPA0148_4 && tmpItem.Index < tmp110)
                            {
                                tmp110 = tmpItem.Index;
                                string tmpStr = tmpItem.Value;
                            }
                        }
                        if (tmp110 - pIndexPA0148_4 - PA0148_4.Length < getTxt.Length)
                        {
                            strA148_3 = getTxt.Substring(pIndexPA0148_4 + PA0148_4.Length, tmp110 - pIndexPA0148_4 - PA0148_4.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }

                if (pIndexPA0147_3 < 0)
                {
                    if (pIndexPA0147 > 0)
                    {
                        int tmp110 = 1000000;
                        foreach (FlagItem tmpItem in alIndex)
                        {
                            if (tmpItem.Index > pIndexPA0147 && tmpItem.Index < tmp110)
                            {
                                tmp110 = tmpItem.Index;
                                string tmpStr = tmpItem.Value;
                            }
                        }
                        if (getTxt.Length > tmp110 - pIndexPA0147 - PA0147.Length && tmp110 - pIndexPA0147 - PA0147.Length > 0)
                        {
                            strA157_2 = getTxt.Substring(pIndexPA0147 + PA0147.Length, tmp110 - pIndexPA0147 - PA0147.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (pIndexPA0157_2 > 0)
                    {
                        int tmp110 = 1000000;
                        foreach (FlagItem tmpItem in alIndex)
                        {
                            if (tmpItem.Index > pIndexPA0157_2 && tmpItem.Index < tmp110)
                            {
                                tmp110 = tmpItem.Index;
                                string tmpStr = tmpItem.Value;
                            }
                        }
                        if (getTxt.Length > tmp110 - pIndexPA0157_2 - PA0157_2.Length)
                        {
                            strA157_2 = getTxt.Substring(pIndexPA0157_2 + PA0157_2.Length, tmp110 - pIndexPA0157_2 - PA0157_2.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (pIndexPA0157_4 > 0)
                    {
                        int tmp110 = 1000000;
                        foreach (FlagItem tmpItem in alIndex)
                        {
                            if (tmpItem.Index > pIndexPA0157_4 && tmpItem.Index < tmp110)
                            {
                                tmp110 = tmpItem.Index;
                                string tmpStr = tmpItem.Value;
                            }
                        }
                        if (getTxt.Length > tmp110 - pIndexPA0157_4 - PA0157_4.Length)
                        {
                            strA157_2 = getTxt.Substring(pIndexPA0157_4 + PA0157_4.Length, tmp110 - pIndexPA0157_4 - PA0157_4.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }

                if (pIndexPA0140_2 < 0)
                {
                    if (pIndexOutPPX1 > 0)
                    {
                        int tmp110 = 1000000;
                        foreach (FlagItem tmpItem in alIndex)
                        {
                            if (tmpItem.Index > pIndexOutPPX1 && tmpItem.Index < tmp110)
                            {
                                tmp110 = tmpItem.Index;
                                string tmpStr = tmpItem.Value;
                            }
                        }
                        if (getTxt.Length > tmp110 - pIndexOutPPX1 - flagPPX1.Length && tmp110 - pIndexOutPPX1 - flagPPX1.Length > 0)
                        {
                            strA140_2 = getTxt.Substring(pIndexOutPPX1 + flagPPX1.Length, tmp110 - pIndexOutPPX1 - flagPPX1.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (pIndexPA0146_3 > 0)
                    {
                        int tmp110 = 1000000;
                        foreach (FlagItem tmpItem in alIndex)
                        {
                            if (tmpItem.Index > pIndexPA0146_3 && tmpItem.Index < tmp110)
                            {
                                tmp110 = tmpItem.Index;
                                string tmpStr = tmpItem.Value;
                            }
                        }
                        if (getTxt.Length > tmp110 - pIndexPA0146_3 - PA0146_3.Length)
                        {
                            strA140_2 = getTxt.Substring(pIndexPA0146_3 + PA0146_3.Length, tmp110 - pIndexPA0146_3 - PA0146_3.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }

                string strTxtPF1 = "";
                string tmpStrPA5A = "";

                if (pIndexPA0118_2 > 0)
                {
                    int tmp110 = 1000000;
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index > pIndexPA0118_2 && tmpItem.Index < tmp110)
                        {
                            tmp110 = tmpItem.Index;
                            string tmpStr = tmpItem.Value;
                        }
                    }
                    if (tmp110 - pIndexPA0118_2 - PA0118_2.Length < getTxt.Length)
                    {
                        strTxtPF1 = getTxt.Substring(pIndexPA0118_2 + PA0118_2.Length, tmp110 - pIndexPA0118_2 - PA0118_2.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (pIndexPA0118 > 0)
                {
                    int tmp110 = 1000000;
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index > pIndexPA0118 && tmpItem.Index < tmp110)
                        {
                            tmp110 = tmpItem.Index;
                            string tmpStr = tmpItem.Value;
                        }
                    }
                    if (tmp110 - pIndexPA0118 - PA0118.Length < getTxt.Length)
                    {
                        strTxtPF1 = getTxt.Substring(pIndexPA0118 + PA0118.Length, tmp110 - pIndexPA0118 - PA0118.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (pIndexPA0118_3 > 0)
                {
                    int tmp110 = 1000000;
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index > pIndexPA0118_3 && tmpItem.Index < tmp110)
                        {
                            tmp110 = tmpItem.Index;
                            string tmpStr = tmpItem.Value;
                        }
                    }
                    if (tmp110 - pIndexPA0118_3 - PA0118_3.Length < getTxt.Length && tmp110 - pIndexPA0118_3 - PA0118_3.Length > 0)
                    {
                        strTxtPF1 = getTxt.Substring(pIndexPA0118_3 + PA0118_3.Length, tmp110 - pIndexPA0118_3 - PA0118_3.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (pIndexPA0121SX > 0)
                {
                    int tmp110 = 1000000;
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index > pIndexPA0121SX && tmpItem.Index < tmp110)
                        {
                            tmp110 = tmpItem.Index;
                            string tmpStr = tmpItem.Value;
                        }
                    }
                    if (tmp110 - pIndexPA0121SX - PA0121SX.Length < getTxt.Length)
                    {
                        strTxtPF1 = getTxt.Substring(pIndexPA0121SX + PA0121SX.Length, tmp110 - pIndexPA0121SX - PA0121SX.Length).Replace("：", "").Replace(":", "");
                    }
                }

                if (pIndexPA0117_4 > 0)
                {
                    int tmp110 = 1000000;
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index > pIndexPA0117_4 && tmpItem.Index < tmp110)
                        {
                            tmp110 = tmpItem.Index;
                            string tmpStr = tmpItem.Value;
                        }
                    }
                    if (tmp110 - pIndexPA0117_4 - PA0117_4.Length < getTxt.Length)
                    {
                        tmpStrPA5A = getTxt.Substring(pIndexPA0117_4 + PA0117_4.Length, tmp110 - pIndexPA0117_4 - PA0117_4.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (pIndexPA0117 > 0)
                {
                    int tmp110 = 1000000;
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index > pIndexPA0117 && tmpItem.Index < tmp110 && tmpItem.Value != "所属行业")
                        {
                            tmp110 = tmpItem.Index;
                            string tmpStr = tmpItem.Value;
                        }
                    }
                    if (tmp110 - pIndexPA0117 - PA0117.Length < getTxt.Length)
                    {
                        tmpStrPA5A = getTxt.Substring(pIndexPA0117 + PA0117.Length, tmp110 - pIndexPA0117 - PA0117.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (pIndexPA0116SX > 0)
                {
                    int tmp110 = 1000000;
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index > pIndexPA0116SX && tmpItem.Index < tmp110)
                        {
                            tmp110 = tmpItem.Index;
                            string tmpStr = tmpItem.Value;
                        }
                    }
                    if (tmp110 - pIndexPA0116SX - PA0116SX.Length < getTxt.Length)
                    {
                        tmpStrPA5A = getTxt.Substring(pIndexPA0116SX + PA0116SX.Length, tmp110 - pIndexPA0116SX - PA0116SX.Length).Replace("：", "").Replace(":", "");
                    }
                }

                string tmpStrA0206 = "";
                Get51jobA0206(sourceHtml, ref tmpStrA0206, ref PA0206);
                if (PA0206.Trim() == "")
                {
                    GetZhaopinA0206(sourceHtml, ref tmpStrA0206, ref PA0206, "");
                }

                if (PA0206 == "" && pIndexA10 > 0)
                {
                    int tmp110 = 1000000;
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index > pIndexA10 && tmpItem.Index < tmp110)
                        {
                            tmp110 = tmpItem.Index;
                            string tmpStr = tmpItem.Value;
                        }
                    }

                    if (tmp110 != 1000000 && tmp110 - pIndexA10 - strPA0157_7.Length > 0)
                    {
                        PA0206 = getTxt.Substring(pIndexA10 + strPA0157_7.Length, tmp110 - pIndexA10 - strPA0157_7.Length).Replace("：", "").Replace(":", "").Replace("最高", "");
                    }
                }
                else if (PA0206 == "" && pIndexA02 > 0)
                {
                    int tmp110 = 1000000;
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index > pIndexA02 && tmpItem.Index < tmp110)
                        {
                            tmp110 = tmpItem.Index;
                            string tmpStr = tmpItem.Value;
                        }
                    }
                    if (tmp110 != 1000000 && tmp110 - pIndexA02 - PA0132_6.Length > 0)
                    {

                        PA0206 = getTxt.Substring(pIndexA02 + PA0132_6.Length, tmp110 - pIndexA02 - PA0132_6.Length).Replace("：", "").Replace(":", "").Replace("最高", "");
                    }
                }
                else if (PA0206 == "" && jzjl > 0)
                {
                    int tmp110 = 1000000;
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index > jzjl && tmpItem.Index < tmp110)
                        {
                            tmp110 = tmpItem.Index;
                            string tmpStr = tmpItem.Value;
                        }
                    }
                    if (tmp110 != 1000000 && tmp110 - jzjl - strPA0113.Length > 0)
                    {

                        PA0206 = getTxt.Substring(jzjl + strPA0113.Length, tmp110 - jzjl - strPA0113.Length).Replace("：", "").Replace(":", "").Replace("最高", "").Trim();
                        if (PA0206.IndexOf("最近工作") > 0)
                        {
                            PA0206 = PA0206.Substring(0, PA0206.IndexOf("最近工作"));
                        }
                    }
                    PA0206 = PA0206.Replace("最高", "");
                }

                if (PA0206.Length > 150)
                {
                    PA0206 = PA0206.Substring(0, 149);
                }

                GetWorkBeginEndDateFor51Job(getTxt, ref WorkBegin1, ref WorkEnd1);


                if (tmpStrPA5A.Trim() == "")
                {
                    string flagJL = "简历";
                    int indexJL = getBaseInfo.GetMatchIndex(flagJL, getTxt);

                    alIndex.Add(new FlagItem(indexJL, flagJL));

                    if (indexJL > 0)
                    {
                        int tmp110 = 1000000;
                        foreach (FlagItem tmpItem in alIndex)
                        {
                            if (tmpItem.Index > indexJL && tmpItem.Index < tmp110)
                            {
                                tmp110 = tmpItem.Index;
                                string tmpStr = tmpItem.Value;
                            }
                        }
                        if (tmp110 - indexJL - flagJL.Length < getTxt.Length)
                        {
                            tmpStrPA5A = getTxt.Substring(indexJL + flagJL.Length, tmp110 - indexJL - flagJL.Length).Replace("：", "").Replace(":", "");

                        }
                    }
                }

                if (tmpStrPA5A.Trim() != "")
                {
                    strA161SX = getBaseInfo.GetBeginWorkYearForBZ(tmpStrPA5A);
                }


                PF1 = strTxtPF1.Replace("'", "''");
                PF2 = tmpStrPA5A.Replace("'", "''");

                PF3 = getBaseInfo.GetF2(getTxt);




                Pusernamejob = strPA0101;
                PjobuseSex = strPA0107;
                if (tmpCV109.Length > 15)
                {
                    tmpCV109 = tmpCV109.Substring(0, 12);
                }
                PbirthDay = tmpCV109;
                if (strPA0112_2.Trim() == "")
                {
                    strPA0112_2 = getBaseInfo.GetA0112ChinaHr(getTxt);
                }

                if (strPA0112_2.Trim() == "")
                {

                    strPA0112_2 = getBaseInfo.GetA0112(getTxt);
                }

                PjuzhuAdd = strPA0112_2;

                if (pIndexA14 > 0)
                {
                    int tmp110 = 1000000;
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index > pIndexA14 && tmpItem.Index < tmp110 && tmpItem.Value != strPA03)
                        {
                            tmp110 = tmpItem.Index;
                            string tmpStr = tmpItem.Value;
                        }
                    }
                    if (tmp110 != 1000000 && tmp110 - pIndexA14 - strJL.Length > 0)
                    {
                        PF4 = getTxt.Substring(pIndexA14 + strJL.Length, tmp110 - pIndexA14 - strJL.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (pIndexA01 > 0)
                {
                    int tmp110 = 1000000;
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index > pIndexA01 && tmpItem.Index < tmp110)
                        {
                            tmp110 = tmpItem.Index;
                            string tmpStr = tmpItem.Value;
                        }
                    }
                    if (tmp110 != 1000000 && tmp110 - pIndexA01 - PA0132_5.Length > 0)
                    {
                        PF4 = getTxt.Substring(pIndexA01 + PA0132_5.Length, tmp110 - pIndexA01 - PA0132_5.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (pIndexA13 > 0)
                {
                    int tmp110 = 1000000;
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index > pIndexA13 && tmpItem.Index < tmp110 && tmpItem.Value != strPA03)
                        {
                            tmp110 = tmpItem.Index;
                            string tmpStr = tmpItem.Value;
                        }
                    }
                    if (tmp110 != 1000000 && tmp110 - pIndexA13 - strMa.Length > 0)
                    {
                        PF4 = getTxt.Substring(pIndexA13 + strMa.Length, tmp110 - pIndexA13 - strMa.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (pIndexA12 > 0)
                {
                    int tmp110 = 1000000;
                    foreach (FlagItem tmpItem in alIndex)
                    {
                        if (tmpItem.Index > pIndexA12 && tmpItem.Index < tmp110)
                        {
                            tmp110 = tmpItem.Index;
                            string tmpStr = tmpItem.Value;
                        }
                    }
                    if (tmp110 != 1000000 && tmp110 - pIndexA12 - strPA03.Length > 0)
                    {
                        PF4 = getTxt.Substring(pIndexA12 + strPA03.Length, tmp110 - pIndexA12 - strPA03.Length).Replace("：", "").Replace(":", "");
                    }
                }

                if (PF4 == "")
                {
                    GetBaseInfo me = new GetBaseInfo();

                    if (strTmp != "")
                    {
                        PF4 = me.GetF4ForChinaHR(strTmp);
                    }
                    if (PF4 == "")
                    {
                        PF4 = me.GetF4(getTxt);

                        if (PF4.Trim() == "")
                        {
                            PF4 = me.GetF4ForChinaHR(getTxt);
                        }


                    }
                }



                if (PjuzhuAdd.Trim() == "")
                {
                    if (pIndexA07 > 0)
                    {
                        int tmp110 = 1000000;
                        foreach (FlagItem tmpItem in alIndex)
                        {
                            if (tmpItem.Index > pIndexA07 && tmpItem.Index < tmp110)
                            {
                                tmp110 = tmpItem.Index;
                                string tmpStr = tmpItem.Value;
                            }
                        }

                        if (tmp110 - pIndexA07 - PA0155_4.Length < getTxt.Length)
                        {
                            PjuzhuAdd = getTxt.Substring(pIndexA07 + PA0155_4.Length, tmp110 - pIndexA07 - PA0155_4.Length).Replace("：", "").Replace(":", "");

                        }

                        if (PjuzhuAdd.Length > 5)
                        {
                            PjuzhuAdd = PjuzhuAdd.Substring(0, 4);
                        }
                    }
                }

                if (tmpStrPA0157.Length > 20)
                {
                    tmpStrPA0157 = tmpStrPA0157.Substring(0, 19);
                }

                if (tmpStrPA0157 == "")
                {
                    tmpStrPA0157 = getBaseInfo.GetNianXinW(getTxt);

                }



                PnianxinJob = tmpStrPA0157;


                if (PnianxinJob.Trim() == "")
                {
                    if (pIndexA03 > 0)
                    {
                        int tmp110 = 1000000;
                        foreach (FlagItem tmpItem in alIndex)
                        {
                            if (tmpItem.Index > pIndexA03 && tmpItem.Index < tmp110)
                            {
                                tmp110 = tmpItem.Index;
                                string tmpStr = tmpItem.Value;
                            }
                        }

                        if (tmp110 - pIndexA03 - PA0157_6.Length < getTxt.Length)
                        {
                            PnianxinJob = getTxt.Substring(pIndexA03 + PA0157_6.Length, tmp110 - pIndexA03 - PA0157_6.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (pIndexA11 > 0)
                    {
                        int tmp110 = 1000000;
                        foreach (FlagItem tmpItem in alIndex)
                        {
                            if (tmpItem.Index > pIndexA11 && tmpItem.Index < tmp110)
                            {
                                tmp110 = tmpItem.Index;
                                string tmpStr = tmpItem.Value;
                            }
                        }

                        if (tmp110 - pIndexA11 - strPA0157_8.Length < getTxt.Length)
                        {
                            PnianxinJob = getTxt.Substring(pIndexA11 + strPA0157_8.Length, tmp110 - pIndexA11 - strPA0157_8.Length).Replace("：", "").Replace(":", "");


                            if (PnianxinJob.Length > 2)
                            {
                                PnianxinJob = PnianxinJob.Substring(0, 2);
                            }
                        }

                    }

                }

                PbizhongJob = tmpStrPA0157_2;

                Pemail = tmpStrPA0154;
                Phomephone51job = strA127;
                Pworkphone51job = strA146;

                if (strA129.Length > 20)
                {
                    strA129 = strA129.Substring(0, 19);
                }
                Pphone51job = strA129.Replace("'", "''");
                PnianxianJob = tmpStrPA0111;
                PhukouAdd = tmpStrA108;
                PnamePYDM = strPA0112;
                Pxueli = tmpStrPA0109;
                PjobXingzhi = strA161SX;
                if (strA148_3.Length > 100)
                {
                    strA148_3 = strA148_3.Substring(0, 99);
                }

                PqiwangWorkAddress = strA148_3;

                if (PqiwangWorkAddress.Trim() == "")
                {
                    if (pIndexA05 > 0)
                    {
                        int tmp110 = 1000000;
                        foreach (FlagItem tmpItem in alIndex)
                        {
                            if (tmpItem.Index > pIndexA05 && tmpItem.Index < tmp110)
                            {
                                tmp110 = tmpItem.Index;
                                string tmpStr = tmpItem.Value;
                            }
                        }

                        if (tmp110 - pIndexA05 - PA0148_5.Length < getTxt.Length)
                        {
                            PqiwangWorkAddress = getTxt.Substring(pIndexA05 + PA0148_5.Length, tmp110 - pIndexA05 - PA0148_5.Length).Replace("：", "").Replace(":", "");
                        }
                    }

                }

                PqiwangWorkJob = strA147_2;
                PqiwangZhineng = strA140_2;
                if (strA157_2.Length > 20)
                {
                    strA157_2 = strA157_2.Substring(0, 19);
                }
                PqiwangGZ = strA157_2;

                PA0105 = strPA0106_2;


                string strMyInfo = "";
                if (fromFlag == 4)
                {
                    reg = new Regex(@"工作经历[：]{0,1}[0-9]{4}[\.0-9\/\-至今]{2,30}");
                    mch = reg.Match(getTxt);
                    gc = mch.Groups;
                    int indexMyInfo = gc[0].Index;
                    strMyInfo = gc[0].Value;
                    if (strMyInfo.Trim() != "")
                    {
                        strMyInfo = strMyInfo.Replace("工作经历", "").Replace("：", "");
                        int fIndex = strMyInfo.IndexOf("-");
                        if (fIndex > 0)
                        {
                            WorkBegin1 = strMyInfo.Substring(0, fIndex);
                            WorkEnd1 = strMyInfo.Substring(fIndex + 1, strMyInfo.Length - fIndex - 1);

                        }

                    }
                    else
                    {
                        reg = new Regex(@"工作经历[：]{0,1}[\.0-9\/\-至今]{2,30}");
                        mch = reg.Match(getTxt);
                        gc = mch.Groups;
                        indexMyInfo = gc[0].Index;
                        strMyInfo = gc[0].Value;
                        if (strMyInfo.Trim() != "")
                        {
                            strMyInfo = strMyInfo.Replace("工作经历", "").Replace("：", "");
                            int fIndex = strMyInfo.IndexOf("-");
                            if (fIndex > 0)
                            {
                                WorkBegin1 = strMyInfo.Substring(0, fIndex);
                                WorkEnd1 = strMyInfo.Substring(fIndex + 1, strMyInfo.Length - fIndex - 1);

                            }
                        }
                    }




                }
                else if (fromFlag == 2)
                {
                    int flageNianYue = 0;
                    int flageZhuJia = 0;
                    int flageXueLi = 0;


                    reg = new Regex(@"工作经验[0-9\/\-至今]{2,30}：");
                    mch = reg.Match(getTxt);
                    gc = mch.Groups;
                    flageNianYue = gc[0].Index;
                    strMyInfo = gc[0].Value;
                    if (strMyInfo.Trim() != "")
                    {
                        strMyInfo = strMyInfo.Replace("工作经验", "");
                        int fIndex = strMyInfo.IndexOf("--");
                        if (fIndex > 0)
                        {
                            WorkBegin1 = strMyInfo.Substring(0, fIndex);
                            WorkEnd1 = strMyInfo.Substring(fIndex + 2, strMyInfo.Length - fIndex - 2);
                        }
                    }

                    reg = new Regex(@"项目经验[0-9\/\-至今]{2,30}：");
                    mch = reg.Match(getTxt);
                    gc = mch.Groups;
                    flageZhuJia = gc[0].Index;

                    reg = new Regex(@"教育经历[0-9\/]{5}");
                    mch = reg.Match(getTxt);
                    gc = mch.Groups;
                    flageXueLi = gc[0].Index;


                    if (flageNianYue > 0)
                    {
                        strTxtPF1 = "";
                        if (flageZhuJia > flageNianYue)
                        {
                            strTxtPF1 = getTxt.Substring(flageNianYue, flageZhuJia - flageNianYue);
                        }
                        else if (flageXueLi > 0)
                        {
                            strTxtPF1 = getTxt.Substring(flageNianYue, flageXueLi - flageNianYue);
                        }

                    }


                }


                boolSave = true;
            }
            catch (Exception e1)
            {
                boolSave = false;
            }

            return boolSave;
        }
    }
}
