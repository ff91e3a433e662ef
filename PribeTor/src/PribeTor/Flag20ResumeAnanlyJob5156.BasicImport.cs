/*
 * Turns one plain-text resume into a row of the ZPResumeInfo table, or reports that a matching row
 * already exists. Flag20Info1 first records where each known Chinese label occurs in the text as
 * FlagItem entries in one shared list. A field's value is then the text between its label and the
 * nearest later label in that list, with several fallback patterns when a label is missing. The
 * extracted email, phone, name, sex and birth date drive a chain of duplicate queries that can end
 * the method early by setting SameResume and SameResumeID. Otherwise it inserts the row, updates
 * it with the work-history text, and stores the full text in ZPResumeInfo_3.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using HtmlAgilityPack;
using System.Text.RegularExpressions;
using System.Collections;

namespace PribeTor
{
    /// <summary>
    /// 简历数据分析
    /// 对采集后的数据进行分析
    /// </summary>
    public partial class Flag20ResumeAnanlyJob5156
    {
        /// <summary>
        /// 分析纯文本格位式简历信息
        /// </summary>
        /// <param name="getTxt">源文本</param>
        /// <param name="getUser">用户名</param>
        /// <param name="getSubject">简历标题</param>
        /// <param name="getDate">日期</param>
        /// <param name="strSource">网站来源</param>
        /// <returns></returns>
        public Boolean Flag20Info1(string getTxt, string getUser, string getSubject, string getDate, string strSource)
        {
            // Result of the insert path. It becomes true only when the insert returns an identity,
            // and stays true even if the follow-up update fails. The duplicate branches return
            // SameResume directly instead, so true is returned for both a new row and a found
            // duplicate.
            Boolean inputflag = false;
            try
            {
                // Nearly every label lookup goes through GetMatchIndex. The code treats a negative
                // result as "label absent" and any other value as a character offset into getTxt.
                // This matches string.IndexOf, and results from both end up side by side in the
                // same FlagItem list.
                GetBaseInfo getbaseinfo1 = new GetBaseInfo();
                ClearHtml clearhtml1 = new ClearHtml();
                string strValue = "";
                string strValue2 = "";
                // These section headings are not searched yet. They are searched and added as
                // boundaries only after the row has been inserted, so that the work-history slice
                // stops at the next section, while they play no part in the personal fields above.
                string baseinfostr = "基本信息";
                string pingjiastr = "自我评价";
                string gongzuoxmstr = "项目经验";
                string jiaoyujlstr = "教育经历";
                string zhengshustr = "证书";
                string yuyannlstr = "语言能力";
                string itjinengstr = "IT技能";
                string peixunjlstr = "培训经历";
                int findex = getbaseinfo1.GetMatchIndex(baseinfostr, getTxt);
                if (findex < 0)
                {
                    findex = getbaseinfo1.GetMatchIndex("个人信息", getTxt);
                }
                // Shared boundary list used by every field below. Each FlagItem holds a label
                // position and the label text. A field ends at the smallest Index in this list
                // that is greater than its own label's position, so adding a label here can
                // shorten other fields. Entries with Index -1 stay in the list but never qualify,
                // because every scan compares against a start position of 0 or more.
                ArrayList flagitems = new ArrayList();
                // Several labels are substrings of others: 电话 sits inside 移动电话, 家庭电话, 公司电话 and
                // 联系电话; 学历 sits inside 学历以及专业; 户口 sits inside 户口所在地; 地址 can sit right after 居住地.
                // This is why some scans below skip particular labels as boundaries, since a
                // nested match could otherwise cut a value to nothing.
                string xingmingstr = "姓名";//2
                string xingbiestr = "性别";//3
                string juzhudistr = "居住地";//9
                string gongzuonxstr = "工作年限";//10
                string huokoutr = "户口";//11
                string nianxiantr = "目前年薪";//16
                string dizhistr = "地址";//17
                string youbianstr = "邮编";//18
                string jatelstr = "家庭电话";//20
                string yidianhuastr = "移动电话";//21
                string gerenyestr = "个人主页";//22
                string gongsdianhuastr = "公司电话";//23
                string chuanhujistr = "传呼机";//25
                string zjleixingstr = "证件类型";//26
                string zjhaomastr = "证件号";//27
                string bykxuexiaostr = "毕业学校";//28
                string xueliengstr = "学历";//29
                string lianxdianstr = "联系电话";//30
                string nianlingsttr = "年龄";//31
                string gongzuolxstr = "工作类型";//32
                string jiaoyuchdstr = "教育程度";//33
                string qiangzhiwstr = "期望职位";//34
                string qiangzxstr = "期望薪资";//35
                string qiangzddstr = "期望工作地点";//36
                string qiangzhxingyestr = "期望行业";//37
                string zhiyechangstr = "职业专长";
                string dianzyxstr = "电子邮箱";
                string dianhuastr = "电话";//50
                string qiuzhiyxstr = "求职意向";//53
                string daogangsjstr = "到岗所需时间";
                string chushengrqstr = "出生日期";//55
                string xianzhdzstr = "现住址";
                string zhuanyestr = "专业";
                string chushengnyrstr = "出生年月";
                string chushengnyrstr2 = "出身年月";
                string gongzuoyanstr = "工作经验";
                string xueliikjrstr = "学历以及专业";
                string emailstr = "E-mail";
                string yuanjistr = "原籍";
                string zhenzhimstr = "政治面貌";
                string minzustr = "民族";
                string bykxyuanstr = "毕业院校";
                string wodepgstr = "自我评价";
                string jiaoyubjstr = "教育背景";
                string jiaoyujlstr2 = "教育经历";
                string gongzuoxmstr2 = "项目经验";
                string yuyannlstr2 = "语言能力";
                string xianjzdstr = "现居住地";
                string shoujistr = "手机";
                string emailstr2 = "Email";
                string itjinengstr2 = "IT技能";
                string dianziyjstr = "电子邮件";
                string techangstr = "特长技能";
                string jiguanstr = "籍贯";
                string exxingyestr = "希望行业";
                string mubiaddstr = "目标地点";
                string jiaoyuqxstr = "期望工资";
                string mubiaozwstr = "目标职能";
                string qiwxinjstr = "期望薪金";
                string yingyusptstr = "英语水平";
                string jishutcstr = "技术特长";
                string gongzuojlstr = "工作经历";
                string guojistr = "国籍";
                string hukdizhistr = "户口所在地";
                string hunyinzktr = "婚姻状况";
                string jiaoyupxjstr = "教育培训";
                string hunfoupstr = "婚否";
                string shengaogstr = "身高";
                string hujistr = "户籍";
                string qiwznngstr = "希望职能";
                string lianxifsstr = "联系方式";
                string suozaidstr = "所在地区";
                string jiankangstr = "健康状况";
                // From 生日： through 学校行业：, the labels carry a full-width colon. They match only
                // when the colon directly follows the word, and adding their Length also skips
                // that colon when the value is sliced.
                string shengristr = "生日：";//123
                string gongsustr = "公司：";
                string zhiwestr = "职位：";
                string xuexiaostr = "学校：";
                string xuexinysstr = "学校行业：";
                string exyuexinstr = "期望月薪：";
                string exxinshuistr = "期望薪水";
                // Position of the first date range in the text, used to anchor the work-history
                // heading. For example, "2010.03-2012.05" matches: four digits starting with 1 or
                // 2, an optional separator and month, one to three dash-like characters or 至, then
                // a second date. "2010年3月至2012年5月" also matches.
                int jl1startflag = getbaseinfo1.GetMatchIndex(@"[1-2]{1}\d{3}[年./-]{0,1}[．]{0,1}\d{0,2}[月]{0,1}[-～至—~－]{1,3}[1-2]{1}\d{3}[年./-]{0,1}[．]{0,1}\d{0,2}[月]{0,1}", getTxt);//工作经历开始时间
                // Each label's position is stored in a local variable for its own field and also
                // added to flagitems as a boundary for every other field. Removing the Add line
                // keeps the field working but lets neighbouring fields run on into this one.
                int xingmingflag = getbaseinfo1.GetMatchIndex(xingmingstr, getTxt);
                flagitems.Add(new FlagItem(xingmingflag, xingmingstr));
                int xingbieflag = getbaseinfo1.GetMatchIndex(xingbiestr, getTxt);
                flagitems.Add(new FlagItem(xingbieflag, xingbiestr));
                int juzhudizhiflag = getbaseinfo1.GetMatchIndex(juzhudistr, getTxt);
                flagitems.Add(new FlagItem(juzhudizhiflag, juzhudistr));
                int gongzuonxflag = getbaseinfo1.GetMatchIndex(gongzuonxstr, getTxt);
                flagitems.Add(new FlagItem(gongzuonxflag, gongzuonxstr));
                int huokouflag = getbaseinfo1.GetMatchIndex(huokoutr, getTxt);
                flagitems.Add(new FlagItem(huokouflag, huokoutr));
                int nianxianflag = getbaseinfo1.GetMatchIndex(nianxiantr, getTxt);
                flagitems.Add(new FlagItem(nianxianflag, nianxiantr));
                int dizhiflag = getbaseinfo1.GetMatchIndex(dizhistr, getTxt);
                flagitems.Add(new FlagItem(dizhiflag, dizhistr));
                int youbianflag = getbaseinfo1.GetMatchIndex(youbianstr, getTxt);
                flagitems.Add(new FlagItem(youbianflag, youbianstr));
                int yidianhuaflag = getbaseinfo1.GetMatchIndex(yidianhuastr, getTxt);
                flagitems.Add(new FlagItem(yidianhuaflag, yidianhuastr));
                int jatelflag = getbaseinfo1.GetMatchIndex(jatelstr, getTxt);
                flagitems.Add(new FlagItem(jatelflag, jatelstr));
                int gerenyeflag = getbaseinfo1.GetMatchIndex(gerenyestr, getTxt);
                flagitems.Add(new FlagItem(gerenyeflag, gerenyestr));
                int gongsdianhuaflag = getbaseinfo1.GetMatchIndex(gongsdianhuastr, getTxt);
                flagitems.Add(new FlagItem(gongsdianhuaflag, gongsdianhuastr));
                int chuanhujiflag = getbaseinfo1.GetMatchIndex(chuanhujistr, getTxt);
                flagitems.Add(new FlagItem(chuanhujiflag, chuanhujistr));
                int zjleixingflag = getbaseinfo1.GetMatchIndex(zjleixingstr, getTxt);
                flagitems.Add(new FlagItem(zjleixingflag, zjleixingstr));
                int zjhaomaflag = getbaseinfo1.GetMatchIndex(zjhaomastr, getTxt);
                flagitems.Add(new FlagItem(zjhaomaflag, zjhaomastr));
                int bykxuexiaoflag = getbaseinfo1.GetMatchIndex(bykxuexiaostr, getTxt);
                flagitems.Add(new FlagItem(bykxuexiaoflag, bykxuexiaostr));
                int xueliflag = getbaseinfo1.GetMatchIndex(xueliengstr, getTxt);
                flagitems.Add(new FlagItem(xueliflag, xueliengstr));
                int lianxdianhuaflag = getbaseinfo1.GetMatchIndex(lianxdianstr, getTxt);
                flagitems.Add(new FlagItem(lianxdianhuaflag, lianxdianstr));
                int nianlingflag = getbaseinfo1.GetMatchIndex(nianlingsttr, getTxt);
                flagitems.Add(new FlagItem(nianlingflag, nianlingsttr));
                int gongzulxflag = getbaseinfo1.GetMatchIndex(gongzuolxstr, getTxt);
                flagitems.Add(new FlagItem(gongzulxflag, gongzuolxstr));
                int jiaoyuchdflag = getbaseinfo1.GetMatchIndex(jiaoyuchdstr, getTxt);
                flagitems.Add(new FlagItem(jiaoyuchdflag, jiaoyuchdstr));
                int qiangzhiwflag = getbaseinfo1.GetMatchIndex(qiangzhiwstr, getTxt);
                flagitems.Add(new FlagItem(qiangzhiwflag, qiangzhiwstr));
                int qiangzxflag = getbaseinfo1.GetMatchIndex(qiangzxstr, getTxt);
                flagitems.Add(new FlagItem(qiangzxflag, qiangzxstr));
                int qiangzddflag = getbaseinfo1.GetMatchIndex(qiangzddstr, getTxt);
                flagitems.Add(new FlagItem(qiangzddflag, qiangzddstr));
                int qiangzhxingyeflag = getbaseinfo1.GetMatchIndex(qiangzhxingyestr, getTxt);
                flagitems.Add(new FlagItem(qiangzhxingyeflag, qiangzhxingyestr));
                int zhiyechangflag = getbaseinfo1.GetMatchIndex(zhiyechangstr, getTxt);
                flagitems.Add(new FlagItem(zhiyechangflag, zhiyechangstr));
                int dianzyxflag = getbaseinfo1.GetMatchIndex(dianzyxstr, getTxt);
                flagitems.Add(new FlagItem(dianzyxflag, dianzyxstr));
                int dianhuaflag = getbaseinfo1.GetMatchIndex(dianhuastr, getTxt);
                flagitems.Add(new FlagItem(dianhuaflag, dianhuastr));
                int qiuzhiyxflag = getbaseinfo1.GetMatchIndex(qiuzhiyxstr, getTxt);
                flagitems.Add(new FlagItem(qiuzhiyxflag, qiuzhiyxstr));
                int ruzhisjflag = getbaseinfo1.GetMatchIndex(daogangsjstr, getTxt);
                flagitems.Add(new FlagItem(ruzhisjflag, daogangsjstr));
                int chushengrqflag = getbaseinfo1.GetMatchIndex(chushengrqstr, getTxt);
                flagitems.Add(new FlagItem(chushengrqflag, chushengrqstr));
                int xianzhdzflag = getbaseinfo1.GetMatchIndex(xianzhdzstr, getTxt);
                flagitems.Add(new FlagItem(xianzhdzflag, xianzhdzstr));
                int zhuanyeflag = getbaseinfo1.GetMatchIndex(zhuanyestr, getTxt);
                flagitems.Add(new FlagItem(zhuanyeflag, zhuanyestr));
                int chushengnyrflag = getbaseinfo1.GetMatchIndex(chushengnyrstr, getTxt);
                flagitems.Add(new FlagItem(chushengnyrflag, chushengnyrstr));
                int chushengnyrflag2 = getbaseinfo1.GetMatchIndex(chushengnyrstr2, getTxt);
                flagitems.Add(new FlagItem(chushengnyrflag2, chushengnyrstr2));
                int xueliikjrflag = getbaseinfo1.GetMatchIndex(xueliikjrstr, getTxt);
                flagitems.Add(new FlagItem(xueliikjrflag, xueliikjrstr));
                int emailflag = getbaseinfo1.GetMatchIndex(emailstr, getTxt);
                flagitems.Add(new FlagItem(emailflag, emailstr));
                int yuanjiflag = getbaseinfo1.GetMatchIndex(yuanjistr, getTxt);
                flagitems.Add(new FlagItem(yuanjiflag, yuanjistr));
                int zhenzhimflag = getbaseinfo1.GetMatchIndex(zhenzhimstr, getTxt);
                flagitems.Add(new FlagItem(zhenzhimflag, zhenzhimstr));
                int minzuflag = getbaseinfo1.GetMatchIndex(minzustr, getTxt);
                flagitems.Add(new FlagItem(minzuflag, minzustr));
                int bykxyuanflag = getbaseinfo1.GetMatchIndex(bykxyuanstr, getTxt);
                flagitems.Add(new FlagItem(bykxyuanflag, bykxyuanstr));
                int wodepgflag = getbaseinfo1.GetMatchIndex(wodepgstr, getTxt);
                flagitems.Add(new FlagItem(wodepgflag, wodepgstr));
                int jiaoyubjflag = getbaseinfo1.GetMatchIndex(jiaoyubjstr, getTxt);
                flagitems.Add(new FlagItem(jiaoyubjflag, jiaoyubjstr));
                int jiaoyujlflag = getbaseinfo1.GetMatchIndex(jiaoyujlstr2, getTxt);
                flagitems.Add(new FlagItem(jiaoyujlflag, jiaoyujlstr2));
                int gongzuoxmflag = getbaseinfo1.GetMatchIndex(gongzuoxmstr2, getTxt);
                flagitems.Add(new FlagItem(gongzuoxmflag, gongzuoxmstr2));
                int yuyannlflag = getbaseinfo1.GetMatchIndex(yuyannlstr2, getTxt);
                flagitems.Add(new FlagItem(yuyannlflag, yuyannlstr2));
                int xianjzdiflag = getbaseinfo1.GetMatchIndex(xianjzdstr, getTxt);
                flagitems.Add(new FlagItem(xianjzdiflag, xianjzdstr));
                int shoujiflag = getbaseinfo1.GetMatchIndex(shoujistr, getTxt);
                flagitems.Add(new FlagItem(shoujiflag, shoujistr));
                // Lower-casing the text before IndexOf makes "Email", "EMAIL" and "email" all
                // count, and likewise for the IT技能 heading. The FlagItem still stores the
                // mixed-case label text, which only matters for comparisons by Value.
                int emailflag2 = getTxt.ToLower().IndexOf("email");
                flagitems.Add(new FlagItem(emailflag2, emailstr2));
                int itjinengflag = getTxt.ToLower().IndexOf("it技能");
                flagitems.Add(new FlagItem(itjinengflag, itjinengstr2));
                int dianziyjflag = getbaseinfo1.GetMatchIndex(dianziyjstr, getTxt);
                flagitems.Add(new FlagItem(dianziyjflag, dianziyjstr));
                int techangflag = getbaseinfo1.GetMatchIndex(techangstr, getTxt);
                flagitems.Add(new FlagItem(techangflag, techangstr));
                int jiguanflag = getbaseinfo1.GetMatchIndex(jiguanstr, getTxt);
                flagitems.Add(new FlagItem(jiguanflag, jiguanstr));
                int exxingyeflag = getbaseinfo1.GetMatchIndex(exxingyestr, getTxt);
                flagitems.Add(new FlagItem(exxingyeflag, exxingyestr));
                int mubiaddflag = getbaseinfo1.GetMatchIndex(mubiaddstr, getTxt);
                flagitems.Add(new FlagItem(mubiaddflag, mubiaddstr));
                int jiaoyuqxflag = getbaseinfo1.GetMatchIndex(jiaoyuqxstr, getTxt);
                flagitems.Add(new FlagItem(jiaoyuqxflag, jiaoyuqxstr));
                int mubiaozwflag = getbaseinfo1.GetMatchIndex(mubiaozwstr, getTxt);
                flagitems.Add(new FlagItem(mubiaozwflag, mubiaozwstr));
                int qiwxinjflag = getbaseinfo1.GetMatchIndex(qiwxinjstr, getTxt);
                flagitems.Add(new FlagItem(qiwxinjflag, qiwxinjstr));
                int yingyusptflag = getbaseinfo1.GetMatchIndex(yingyusptstr, getTxt);
                flagitems.Add(new FlagItem(yingyusptflag, yingyusptstr));
                int jishutcflag = getbaseinfo1.GetMatchIndex(jishutcstr, getTxt);
                flagitems.Add(new FlagItem(jishutcflag, jishutcstr));

                // Two work-history anchors. gongzuojlflag points at a heading such as 工作经历, and
                // gongzuojlflag2 at 工作经验. Both stay -1 until one is found, and the post-insert
                // slicing tries gongzuojlflag first.
                int gongzuojlflag = -1;
                int gongzuojlflag2 = -1;
                //优先取这个值
                if (jl1startflag > 0)
                {
                    //继续反向查找
                    gongzuojlflag = getTxt.Substring(0, jl1startflag).LastIndexOf(gongzuojlstr);
                    // With a date range present, the heading is looked up with LastIndexOf only in
                    // the text before that date, so the heading nearest to it wins. For example,
                    // with 工作经历 at 120 and 800 and the first date range at 150,
                    // Substring(0,150).LastIndexOf returns 120. If there is no 工作经历 before the
                    // date, 工作经验 is tried the same way.
                    if (gongzuojlflag == -1)
                    {
                        gongzuojlflag = getTxt.Substring(0, jl1startflag).LastIndexOf(gongzuoyanstr);
                        if (gongzuojlflag == -1)
                        {
                            // Alternative headings are tried in array order and the first one
                            // found before the date is taken. The test is greater than zero, so a
                            // heading at position 0 is not accepted and gongzuojlflag stays -1.
                            string[] gongzuoyanstr2s = { "工作背景", "工作履历", "工作情况", "工作简介", "主要经历", "工作简历" };
                            for (int icount = 0; icount < 6; icount++)
                            {
                                int tempgongzuoyanflag = getTxt.Substring(0, jl1startflag).LastIndexOf(gongzuoyanstr2s[icount]);
                                if (tempgongzuoyanflag > 0)
                                {
                                    gongzuojlflag = tempgongzuoyanflag;
                                    break;
                                }

                            }
                        }
                    }
                    // Copying the position into gongzuojlflag2 makes the 工作经验 search below skip
                    // whenever a heading was found before the date. If nothing was found, both
                    // remain -1 and both fallbacks run.
                    gongzuojlflag2 = gongzuojlflag; //前后都相等
                }
                // Fallback when there is no date range or no heading before it: the last 工作经历
                // anywhere in the text. It can still be -1.
                if (gongzuojlflag == -1)
                    gongzuojlflag = getTxt.LastIndexOf(gongzuojlstr);
                // The heading is added as a boundary only after its final position is settled, so
                // fields placed before the work section stop at it.
                flagitems.Add(new FlagItem(gongzuojlflag, gongzuojlstr));
                // 工作经验 is searched after the 求职意向 label when that label sits above position 0,
                // otherwise as its last occurrence. This boundary is added to flagitems only in
                // this branch, so when the date-anchored search succeeded, no separate 工作经验
                // boundary exists.
                if (gongzuojlflag2 == -1)
                {
                    if (qiuzhiyxflag > 0)
                    {
                        gongzuojlflag2 = getTxt.IndexOf(gongzuoyanstr, qiuzhiyxflag);
                        flagitems.Add(new FlagItem(gongzuojlflag2, gongzuoyanstr));
                    }
                    else
                    {
                        //反向查找
                        gongzuojlflag2 = getTxt.LastIndexOf(gongzuoyanstr);
                        flagitems.Add(new FlagItem(gongzuojlflag2, gongzuoyanstr));
                    }
                }
                // These labels are looked up after the work heading. Their entries still take part
                // in every boundary scan below, because the scans read the whole list regardless
                // of insertion order.
                int guojiflag = getbaseinfo1.GetMatchIndex(guojistr, getTxt);
                flagitems.Add(new FlagItem(guojiflag, guojistr));
                int hukzaiduiflag = getbaseinfo1.GetMatchIndex(hukdizhistr, getTxt);
                flagitems.Add(new FlagItem(hukzaiduiflag, hukdizhistr));
                int hunyinzkflag = getbaseinfo1.GetMatchIndex(hunyinzktr, getTxt);
                flagitems.Add(new FlagItem(hunyinzkflag, hunyinzktr));
                int jiaoyupxjflag = getbaseinfo1.GetMatchIndex(jiaoyupxjstr, getTxt);
                flagitems.Add(new FlagItem(jiaoyupxjflag, jiaoyupxjstr));
                int hunfpflag = getbaseinfo1.GetMatchIndex(hunfoupstr, getTxt);
                flagitems.Add(new FlagItem(hunfpflag, hunfoupstr));
                int shengaogflag = getbaseinfo1.GetMatchIndex(shengaogstr, getTxt);
                flagitems.Add(new FlagItem(shengaogflag, shengaogstr));
                int hujiflag = getbaseinfo1.GetMatchIndex(hujistr, getTxt);
                flagitems.Add(new FlagItem(hujiflag, hujistr));
                int qiwznng11flag = getbaseinfo1.GetMatchIndex(qiwznngstr, getTxt);
                flagitems.Add(new FlagItem(qiwznng11flag, qiwznngstr));
                int lianxifsflag = getbaseinfo1.GetMatchIndex(lianxifsstr, getTxt);
                flagitems.Add(new FlagItem(lianxifsflag, lianxifsstr));
                int suozaidsflag = getbaseinfo1.GetMatchIndex(suozaidstr, getTxt);
                flagitems.Add(new FlagItem(suozaidsflag, suozaidstr));
                int jiankangflag = getbaseinfo1.GetMatchIndex(jiankangstr, getTxt);
                flagitems.Add(new FlagItem(jiankangflag, jiankangstr));
                int shengriflag = getbaseinfo1.GetMatchIndex(shengristr, getTxt);
                flagitems.Add(new FlagItem(shengriflag, shengristr));
                int gongsuflag = getbaseinfo1.GetMatchIndex(gongsustr, getTxt);
                flagitems.Add(new FlagItem(gongsuflag, gongsustr));
                int zhiweflag = getbaseinfo1.GetMatchIndex(zhiwestr, getTxt);
                flagitems.Add(new FlagItem(zhiweflag, zhiwestr));
                int xuexiaoflag = getbaseinfo1.GetMatchIndex(xuexiaostr, getTxt);
                flagitems.Add(new FlagItem(xuexiaoflag, xuexiaostr));
                int xuexinysflag = getbaseinfo1.GetMatchIndex(xuexinysstr, getTxt);
                flagitems.Add(new FlagItem(xuexinysflag, xuexinysstr));
                int yuexinflag = getbaseinfo1.GetMatchIndex(exyuexinstr, getTxt);
                flagitems.Add(new FlagItem(yuexinflag, exyuexinstr));
                int xinshuiflag = getbaseinfo1.GetMatchIndex(exxinshuistr, getTxt);
                flagitems.Add(new FlagItem(xinshuiflag, exxinshuistr));

                // Sex is decided from where the characters 男 and 女 occur, not from the text after
                // the 性别 label.
                string xingbiestr1 = "男";
                string xingbiestr2 = "女";
                int xingbieflag1 = getbaseinfo1.GetMatchIndex(xingbiestr1, getTxt);
                int xingbieflag2 = getbaseinfo1.GetMatchIndex(xingbiestr2, getTxt);
                string strxingbie = "";
                // Only one character present, at a position above 0, picks that sex. For example,
                // 男 at 40 and no 女 gives "男" and sets xingbieflag to 40 - 2 = 38. The FlagItem
                // added earlier keeps the original 性别 position, because it holds a copy of the
                // int.
                if (xingbieflag1 > 0 && xingbieflag2 == -1)
                {
                    strxingbie = xingbiestr1;
                    xingbieflag = xingbieflag1 - xingbiestr.Length;
                }
                else if (xingbieflag2 > 0 && xingbieflag1 == -1)
                {
                    strxingbie = xingbiestr2;
                    xingbieflag = xingbieflag2 - xingbiestr.Length;
                }
                else if (xingbieflag1 != -1 && xingbieflag2 != -1 && xingbieflag1 < xingbieflag2)
                {
                    strxingbie = "男";
                }
                else if (xingbieflag1 != -1 && xingbieflag2 != -1 && xingbieflag2 < xingbieflag1)
                {
                    strxingbie = "女";
                }
                else if (getbaseinfo1.GetMatchIndex("先生", getTxt) > 0)
                {
                    strxingbie = "男";
                }
                else if (getbaseinfo1.GetMatchIndex("小姐", getTxt) > 0)
                {
                    strxingbie = "女";
                }

                string strUserName = "";
                // Handles a pipe-separated layout: the literal "姓名|个人电话" is seven characters long,
                // so toIndex + 7 is the first character after it. Three characters are taken there
                // and any "1" is removed. Setting xingmingflag to -1 makes the phone and email
                // searches use the whole text and disables the first duplicate branch.
                int toIndex = getTxt.IndexOf("姓名|个人电话");
                if (toIndex > 0)
                {
                    strUserName = getTxt.Substring(toIndex + 7, 3).Replace("1", "").ToString();
                    xingmingflag = -1;
                }
                else if (xingmingflag >= 0)
                {
                    // Scan for the nearest later label, starting at the 1000000 sentinel. For
                    // example, in "姓名：AB性别：男" 姓名 is at 0 and 性别 at 5, so the slice is Substring(2,
                    // 3) = "：AB", which becomes "AB" once the colons are removed. tempstr records
                    // which label ended the name.
                    int tempflag = 1000000;
                    string tempstr = "";
                    foreach (FlagItem flagitemone in flagitems)
                    {
                        if (xingmingflag < flagitemone.Index && flagitemone.Index < tempflag)
                        {
                            tempflag = flagitemone.Index;
                            tempstr = flagitemone.Value;
                        }
                    }
                    // If no later label exists, tempflag stays 1000000. The length test then fails
                    // for any text shorter than about a million characters, and the name stays
                    // empty for the fallbacks below.
                    if (getTxt.Length > tempflag - xingmingflag - xingmingstr.Length)
                    {
                        strUserName = getTxt.Substring(xingmingflag + xingmingstr.Length, tempflag - xingmingflag - xingmingstr.Length).Replace("：", "").Replace(":", "");
                    }
                    // A name longer than three characters is cut to three unless 性别 is the next
                    // label. When 性别 follows but the slice is over 30 characters, the regex looks
                    // for "姓名X性别男" and keeps the part between the two labels. An unmatched regex
                    // yields an empty Groups[0] value.
                    if (strUserName.Length > 3 && tempstr != "性别")
                    { strUserName = strUserName.Substring(0, 3); }
                    else if (tempstr == "性别" && strUserName.Length > 30)
                    {
                        Regex regabc1 = new Regex(@"姓名[：]{0,1}[\u4e00-\u9fa5]{2,3}性别[：]{0,1}[男女]{1}");
                        Match mmabc1 = regabc1.Match(getTxt);
                        GroupCollection gcabc1 = mmabc1.Groups;
                        strUserName = gcabc1[0].Value;
                        if (strUserName.Trim() != "")
                        {
                            strUserName = strUserName.Substring(0, strUserName.IndexOf("性别")).Replace("姓名", "").Replace("：", "");
                        }
                    }
                }
                else
                {
                    // With no 姓名 label, the first run of three CJK characters in the text is a
                    // candidate. It is kept only if the resume subject contains it, because the
                    // subject usually carries the candidate's name.
                    Regex regabc1 = new Regex(@"[\u4e00-\u9fa5]{3}");
                    Match mmabc1 = regabc1.Match(getTxt);
                    GroupCollection gcabc1 = mmabc1.Groups;
                    string strUserName2 = gcabc1[0].Value;
                    if (strUserName2.Trim() != "")
                    {
                        strUserName = strUserName2;
                        if (getSubject.IndexOf(strUserName) < 0)
                        {
                            strUserName = "";
                        }
                    }
                    if (strUserName == "")
                    {
                        // Second pattern: two or three CJK characters followed by, for example,
                        // "（男,28岁）". The part before the opening parenthesis is kept, full-width
                        // first, then ASCII. The test is greater than zero, which a match always
                        // satisfies because the name comes first.
                        regabc1 = new Regex(@"[\u4e00-\u9fa5]{2,3}[\(（]{1}[男女]{1}[/,]{0,1}[0-9]{2}岁[\)）]{1}");
                        mmabc1 = regabc1.Match(getTxt);
                        gcabc1 = mmabc1.Groups;
                        strUserName = gcabc1[0].Value;
                        if (strUserName.Trim() != "")
                        {
                            if (strUserName.IndexOf("（") > 0)
                            {
                                strUserName = strUserName.Substring(0, strUserName.IndexOf("（"));
                            }
                            else if (strUserName.IndexOf("(") > 0)
                            {
                                strUserName = strUserName.Substring(0, strUserName.IndexOf("("));
                            }
                        }
                    }
                }
                // Still no name, so try summary-line formats in which the name is glued to other
                // text and separated by pipes. Each candidate is checked against the subject.
                if (strUserName.Trim() == "")
                {
                    // Six or seven CJK characters before "工作经验|男|" hold the name plus trailing
                    // words. Characters 0–2 are tried first. If the subject lacks them, characters
                    // 1–2 and then 0–1 are tried, and if none appear in the subject the code goes
                    // back to characters 0–2 anyway.
                    Regex regabc1 = new Regex(@"[\u4e00-\u9fa5]{6,7}工作经验\|[男,女]+\|");
                    Match mmabc1 = regabc1.Match(getTxt);
                    GroupCollection gcabc1 = mmabc1.Groups;
                    string strUserName2 = gcabc1[0].Value;
                    if (strUserName2.Trim() != "" && strUserName2.Length > 5)
                    {
                        strUserName = strUserName2.Substring(0, 3);
                        if (getSubject.IndexOf(strUserName) < 0)
                        {
                            strUserName = strUserName2.Substring(1, 2);
                            if (getSubject.IndexOf(strUserName) < 0)
                            {
                                strUserName = strUserName2.Substring(0, 2);
                                if (getSubject.IndexOf(strUserName) < 0)
                                {
                                    strUserName = strUserName2.Substring(0, 3);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Same cascade for the new-graduate format, with two or three CJK
                        // characters before "应届毕业生|". Because the match always exceeds five
                        // characters, the first-three-characters step can include part of 应届毕业生
                        // when the name is only two characters long, which the subject check then
                        // corrects.
                        regabc1 = new Regex(@"[\u4e00-\u9fa5]{2,3}应届毕业生\|[男,女]+\|");
                        mmabc1 = regabc1.Match(getTxt);
                        gcabc1 = mmabc1.Groups;
                        strUserName2 = gcabc1[0].Value;
                        if (strUserName2.Trim() != "" && strUserName2.Length > 5)
                        {
                            strUserName = strUserName2.Substring(0, 3);
                            if (getSubject.IndexOf(strUserName) < 0)
                            {
                                strUserName = strUserName2.Substring(1, 2);
                                if (getSubject.IndexOf(strUserName) < 0)
                                {
                                    strUserName = strUserName2.Substring(0, 2);
                                    if (getSubject.IndexOf(strUserName) < 0)
                                    {
                                        strUserName = strUserName2.Substring(0, 3);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A match here is six or seven characters, a two- or three-character
                            // name plus the four-character "匹配度：", so it always passes the length
                            // test. For a two-character name, the first three characters include
                            // 匹. That candidate fails the subject check, and the first two
                            // characters are used instead.
                            regabc1 = new Regex(@"[\u4e00-\u9fa5]{2,3}匹配度：");
                            mmabc1 = regabc1.Match(getTxt);
                            gcabc1 = mmabc1.Groups;
                            strUserName2 = gcabc1[0].Value;
                            if (strUserName2.Trim() != "" && strUserName2.Length > 5)
                            {
                                strUserName = strUserName2.Substring(0, 3);
                                if (getSubject.IndexOf(strUserName) < 0)
                                {
                                    strUserName = strUserName2.Substring(0, 2);
                                    if (getSubject.IndexOf(strUserName) < 0)
                                    {
                                        strUserName = strUserName2.Substring(0, 3);
                                    }
                                }
                            }
                        }
                    }
                    if (strUserName.Trim() == "")
                    {
                        // Final fallback on the subject only: a character from the listed surname
                        // set followed by two CJK characters, then by one. If that also fails and
                        // the subject is under 80 characters, the subject itself is used, minus
                        // document extensions.
                        regabc1 = new Regex(@"[李王张刘陈杨赵黄周吴徐孙胡朱高林何郭马罗梁宋郑谢韩唐冯于董萧曹袁邓许傅沈曾彭吕苏卢蒋蔡贾丁魏薛叶阎余潘杜戴夏钟汪田任姜范方石姚谭盛邹熊金陆郝孔白崔康毛邱秦江史]{1}[\u4e00-\u9fa5]{2}");
                        mmabc1 = regabc1.Match(getSubject);
                        gcabc1 = mmabc1.Groups;
                        strUserName = gcabc1[0].Value;
                        if (strUserName.Trim() == "")
                        {
                            regabc1 = new Regex(@"[李王张刘陈杨赵黄周吴徐孙胡朱高林何郭马罗梁宋郑谢韩唐冯于董萧曹袁邓许傅沈曾彭吕苏卢蒋蔡贾丁魏薛叶阎余潘杜戴夏钟汪田任姜范方石姚谭盛邹熊金陆郝孔白崔康毛邱秦江史]{1}[\u4e00-\u9fa5]{1}");
                            mmabc1 = regabc1.Match(getSubject);
                            gcabc1 = mmabc1.Groups;
                            strUserName = gcabc1[0].Value;
                        }
                        //特殊处理名字
                        if (strUserName.Trim() == "" && getSubject.Length < 80)
                        {
                            strUserName = getSubject.Replace(".docx", "").Replace(".html", "").Replace(".html", "").Replace(".doc", "");
                        }
                    }
                }

                // Birth date labels in priority order: 出生日期, 出生年月, 出身年月, 生日：, then 年龄, then
                // getBirthForOther on the whole text. Each label branch needs a position above 0
                // and uses the same nearest-next-label slice with colons removed.
                string strhukou = "";
                string strBirthDate = "";
                //计算个人出生年月
                if (chushengrqflag > 0)
                {
                    int tempflag = 1000000;
                    foreach (FlagItem flagitemone in flagitems)
                    {
                        if (chushengrqflag < flagitemone.Index && flagitemone.Index < tempflag)
                        {
                            tempflag = flagitemone.Index;
                        }
                    }
                    // As with the name, a missing later label leaves tempflag at the sentinel. The
                    // length test then skips the slice, and strBirthDate stays empty rather than
                    // running to the end of the text.
                    if (getTxt.Length > tempflag - chushengrqflag - chushengrqstr.Length)
                    {
                        strBirthDate = getTxt.Substring(chushengrqflag + chushengrqstr.Length, tempflag - chushengrqflag - chushengrqstr.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (chushengnyrflag > 0)
                {
                    int tempflag = 1000000;
                    foreach (FlagItem flagitemone in flagitems)
                    {
                        if (chushengnyrflag < flagitemone.Index && flagitemone.Index < tempflag)
                        {
                            tempflag = flagitemone.Index;
                        }
                    }
                    if (getTxt.Length > tempflag - chushengnyrflag - chushengnyrstr.Length)
                    {
                        strBirthDate = getTxt.Substring(chushengnyrflag + chushengnyrstr.Length, tempflag - chushengnyrflag - chushengnyrstr.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (chushengnyrflag2 > 0)
                {
                    int tempflag = 1000000;
                    foreach (FlagItem flagitemone in flagitems)
                    {
                        if (chushengnyrflag2 < flagitemone.Index && flagitemone.Index < tempflag)
                        {
                            tempflag = flagitemone.Index;
                        }
                    }
                    if (getTxt.Length > tempflag - chushengnyrflag2 - chushengnyrstr2.Length)
                    {
                        strBirthDate = getTxt.Substring(chushengnyrflag2 + chushengnyrstr2.Length, tempflag - chushengnyrflag2 - chushengnyrstr2.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (shengriflag > 0)
                {
                    int tempflag = 1000000;
                    foreach (FlagItem flagitemone in flagitems)
                    {
                        if (shengriflag < flagitemone.Index && flagitemone.Index < tempflag)
                        {
                            tempflag = flagitemone.Index;
                        }
                    }
                    if (getTxt.Length > tempflag - shengriflag - shengristr.Length)
                    {
                        strBirthDate = getTxt.Substring(shengriflag + shengristr.Length, tempflag - shengriflag - shengristr.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (nianlingflag > 0)
                {
                    // Age instead of a date: "年龄：28" or "年龄28" matches, and only the last two
                    // characters, "28", are kept. The stored value is then an age, not a date, in
                    // the same column.
                    Regex regs = new Regex("年龄[：:]{0,1}[0-9]{2}");
                    Match mm_s = regs.Match(getTxt);
                    GroupCollection gc_s = mm_s.Groups;
                    strBirthDate = gc_s[0].Value;
                    if (strBirthDate.Trim() != "")
                    {
                        strBirthDate = strBirthDate.Substring(strBirthDate.Length - 2, 2);
                    }
                }
                else
                {
                    strBirthDate = getbaseinfo1.getBirthForOther(getTxt);
                }
                // The birth value is capped at 12 characters before it is used in the duplicate
                // query and the insert, so a slice that ran over into neighbouring text is cut
                // short.
                if (strBirthDate.Length > 12)
                {
                    strBirthDate = strBirthDate.Substring(0, 12);
                }
                string strPhone = "";
                // When a 姓名 label was found past position 0, the phone search starts at that
                // label, so digits earlier in the text are not considered. The other two finders
                // run on the whole text only if that result is blank.
                if (xingmingflag > 0)
                {
                    strPhone = Getphone51job(getTxt.Substring(xingmingflag, getTxt.Length - xingmingflag));
                }
                if (strPhone.Trim() == "")
                {
                    strPhone = GetphoneZhaoPin1(getTxt);
                    if (strPhone.Trim() == "")
                    {
                        strPhone = Getphone51job(getTxt);
                    }
                }
                // The email is searched from the name label onward in the same way. When the label
                // is missing, or was cleared by the pipe layout, the whole text is searched.
                string strEmail = "";
                if (xingmingflag > 0)
                {
                    strEmail = getbaseinfo1.getEmail(getTxt.Substring(xingmingflag, getTxt.Length - xingmingflag));
                }
                else
                {
                    strEmail = getbaseinfo1.getEmail(getTxt);
                }
                if (strEmail != "")
                {
                    strEmail = strEmail.ToLower().Replace(".comm", ".com");
                    if (strEmail.IndexOf("电子邮件") >= 0)
                    {
                        int fidx = strEmail.IndexOf("电子邮件");
                        strEmail = strEmail.Substring(fidx + 4, strEmail.Length - fidx - 4);
                    }
                    else if (strEmail.IndexOf("邮箱") >= 0)
                    {
                        int fidx = strEmail.IndexOf("邮箱");
                        strEmail = strEmail.Substring(fidx + 2, strEmail.Length - fidx - 2);
                    }
                    else if (strEmail.IndexOf("e-mail") >= 0)
                    {
                        int fidx = strEmail.IndexOf("e-mail");
                        strEmail = strEmail.Substring(fidx + 6, strEmail.Length - fidx - 6);
                    }
                    if (strEmail.Length > 100)
                    {
                        strEmail = strEmail.Substring(0, 100);
                    }
                }
                // Duplicate check. The branches form an else-if chain, so only the first branch
                // whose condition holds runs its query. For example, with an email and a name
                // label present, only the email query runs and name/sex/birth is never tried.
                // Every query considers only rows whose active flag is 1 or NULL, and single
                // quotes are doubled before concatenation.
                LsDataAccess.TDataAccess ada = new LsDataAccess.TDataAccess();
                //重复简历判断开始     
                if (strEmail.Trim() != "" && xingmingflag > 0)
                {
                    //判断邮箱是否一样
                    string checkresumewebaccout = "";
                    // A0122 is the column the insert below fills from strEmail, so this finds an
                    // earlier import with the same address.
                    checkresumewebaccout = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + strEmail.Replace("'", "''") + "'";
                    object obcheckresume = ada.ExecuteScalar(checkresumewebaccout);
                    if (obcheckresume != null)
                    {
                        // Duplicate found: SameResume and SameResumeID record the existing row and
                        // the method returns true, the same value as a successful insert. Callers
                        // must read SameResume to tell the two apart. Nothing is inserted in this
                        // case.
                        SameResume = true;
                        SameResumeID = int.Parse(obcheckresume.ToString());
                        return SameResume;
                    }
                }
                else if (strEmail.Trim() != "" && (strEmail.IndexOf("163.") > 0 || strEmail.IndexOf("126.") > 0 || strEmail.IndexOf("hotmail.") > 0 || strEmail.IndexOf("yahoo.") > 0 || strEmail.IndexOf("qq.com") > 0 || strEmail.IndexOf("sina.") > 0 || strEmail.IndexOf("sohu.") > 0 || strEmail.IndexOf("gmail.") > 0))
                {
                    string checkresumewebaccout = "";
                    checkresumewebaccout = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + strEmail.Replace("'", "''") + "'";
                    object obcheckresume = ada.ExecuteScalar(checkresumewebaccout);
                    if (obcheckresume != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(obcheckresume.ToString());
                        return SameResume;
                    }
                }
                else if (strUserName.Trim() != "" && strxingbie.Trim() != "" && strBirthDate.Trim() != "")
                {
                    //判断姓名，性别，出生年月
                    string checkresumewebaccoutIND2 = "";
                    // Name, sex and birth value are compared against A0101, A0102 and A0103, the
                    // same columns the insert fills from these variables. A birth value taken from
                    // 年龄 is compared as an age string.
                    checkresumewebaccoutIND2 = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='" + strUserName.Replace("'", "''") + "' and A0102='" + strxingbie + "' and A0103='" + strBirthDate.Replace("'", "''") + "'";
                    object obcheckresumeIND2 = ada.ExecuteScalar(checkresumewebaccoutIND2);
                    if (obcheckresumeIND2 != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(obcheckresumeIND2.ToString());
                        return SameResume;
                    }
                }
                else if (strEmail.Trim() != "" && strPhone.Trim() != "")
                {
                    //判断邮箱 和电话是否一样
                    string checkresumewebaccoutIND3 = "";
                    // This branch is reached only when an email exists but none of the earlier
                    // conditions held, for example no name label and an uncommon domain. Both the
                    // email and the phone must then match.
                    checkresumewebaccoutIND3 = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + strEmail.Replace("'", "''") + "' and A0118='" + strPhone.Trim().Replace("'", "''") + "'";
                    object obcheckresumeIND3 = ada.ExecuteScalar(checkresumewebaccoutIND3);
                    if (obcheckresumeIND3 != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(obcheckresumeIND3.ToString());
                        return SameResume;
                    }
                }
                else
                {
                    //判断标题 姓名 性别是否一致
                    LsDataAccess.TDataAccess ada1 = new LsDataAccess.TDataAccess();
                    string checkresumewebaccout1 = "";
                    // Last resort: the same subject, narrowed by whichever of name, sex and phone
                    // are non-empty. With all three empty, any active row with an identical
                    // subject counts as a duplicate.
                    checkresumewebaccout1 = "select ID from ZPResumeInfo where isnull(active,1)=1 and subject='" + getSubject.Replace("'", "''") + "' ";
                    if (strUserName != "")
                        checkresumewebaccout1 += " and A0101='" + strUserName.Replace("'", "''") + "'";
                    if (strxingbie != "")
                        checkresumewebaccout1 += " and A0102='" + strxingbie + "'";
                    if (strPhone != "")
                        checkresumewebaccout1 += " and A0118='" + strPhone.Replace("'", "''") + "'";

                    object obcheckresume1 = ada1.ExecuteScalar(checkresumewebaccout1);
                    if (obcheckresume1 != null)
                    {
                        SameResumeID = int.Parse(obcheckresume1.ToString());
                        SameResume = true;
                        return SameResume;
                    }
                }
                // Runs after the chain for every resume not yet returned, but only when the
                // trimmed phone is exactly 11 characters. strPhone has not been normalised yet at
                // this point, because that happens further down, so a raw value with extra
                // characters skips this check.
                if (strPhone.Trim() != "" && strPhone.Trim().Length == 11)
                {
                    string checkresumewebaccoutIND5 = "";
                    checkresumewebaccoutIND5 = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0118='" + strPhone.Trim().Replace("'", "''") + "'";
                    object obcheckresumeIND5 = ada.ExecuteScalar(checkresumewebaccoutIND5);
                    if (obcheckresumeIND5 != null)
                    {
                        SameResume = true;
                        SameResumeID = int.Parse(obcheckresumeIND5.ToString());
                        return SameResume;
                    }
                }
                // 结束
                //计算婚否
                string strhunfou = "";
                // 未婚 is tested before 已婚, so a text containing both gives 未婚. A match at position
                // 0 is ignored by the greater-than-zero test.
                if (getTxt.IndexOf("未婚") > 0)
                {
                    strhunfou = "未婚";
                }
                else if (getTxt.IndexOf("已婚") > 0)
                {
                    strhunfou = "已婚";
                }
                string strPraddress = "";
                //计算现居住地
                if (juzhudizhiflag > 0)
                {
                    // 地址 is skipped as a boundary. In "居住地址：…" the first 地址 starts inside the 居住地
                    // label, so it would give a negative length and make the slice fail.
                    int tempflag = 1000000;
                    foreach (FlagItem flagitemone in flagitems)
                    {
                        if (juzhudizhiflag < flagitemone.Index && flagitemone.Index < tempflag && flagitemone.Value != dizhistr)
                        {
                            tempflag = flagitemone.Index;
                        }
                    }
                    if (getTxt.Length > tempflag - juzhudizhiflag - juzhudistr.Length)
                    {
                        strPraddress = getTxt.Substring(juzhudizhiflag + juzhudistr.Length, tempflag - juzhudizhiflag - juzhudistr.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (xianzhdzflag > 0)
                {
                    int tempflag = 1000000;
                    foreach (FlagItem flagitemone in flagitems)
                    {
                        if (xianzhdzflag < flagitemone.Index && flagitemone.Index < tempflag)
                        {
                            tempflag = flagitemone.Index;
                        }
                    }
                    if (getTxt.Length > tempflag - xianzhdzflag - xianzhdzstr.Length)
                    {
                        strPraddress = getTxt.Substring(xianzhdzflag + xianzhdzstr.Length, tempflag - xianzhdzflag - xianzhdzstr.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // An address slice over 50 characters is taken as run-on text and cut to its first
                // two characters.
                if (strPraddress.Length > 50)
                {
                    strPraddress = strPraddress.Substring(0, 2);
                }
                string strworkage = "";
                //计算工作年限
                strworkage = GetnianxianJob(getTxt);
                if (strworkage.Trim() == "")
                {
                    if (gongzuonxflag > 0)
                    {
                        int tempflag = 1000000;
                        foreach (FlagItem flagitemone in flagitems)
                        {
                            if (gongzuonxflag < flagitemone.Index && flagitemone.Index < tempflag)
                            {
                                tempflag = flagitemone.Index;
                            }
                        }
                        if (tempflag != 1000000)
                        {
                            strworkage = getTxt.Substring(gongzuonxflag + gongzuonxstr.Length, tempflag - gongzuonxflag - gongzuonxstr.Length).Replace("：", "").Replace(":", "");
                            if (strworkage.Length > 50)
                            {
                                strworkage = strworkage.Substring(0, 49);
                            }
                        }
                    }
                }
                if (strworkage.Trim() == "")
                {
                    string temstr1 = "在读学生";
                    string temstr2 = "应届毕业生";
                    string temstr3 = "一年以上";
                    string temstr4 = "二年以上";
                    string temstr5 = "三年以上";
                    string temstr6 = "五年以上";
                    string temstr8 = "八年以上";
                    string temstr10 = "十年以上";

                    string temstr11 = "一年半";
                    string temstr12 = "一年";
                    string temstr13 = "二年半";
                    string temstr14 = "二年";

                    string temstr15 = "三年半";
                    string temstr16 = "三年";
                    string temstr17 = "四年半";
                    string temstr18 = "四年";
                    string temstr19 = "五年半";
                    string temstr20 = "五年";

                    string temstr21 = "半年";

                    string temstr22 = "1年以上";
                    string temstr23 = "2年以上";
                    string temstr24 = "3年以上";

                    // Phrases are tested in array order, not text order, and the first one present
                    // past position 0 wins. The "X年半" forms come before "X年", so "三年半" is not
                    // reported as "三年". A text containing both 应届毕业生 and 三年 reports 应届毕业生.
                    string[] temlist = { temstr1, temstr2, temstr3, temstr4, temstr5, temstr6, temstr8, temstr10,
                                         temstr11, temstr12, temstr13, temstr14, temstr15,temstr16,temstr17,temstr18,temstr19,temstr20,
                                         temstr21,temstr22,temstr23,temstr24 };
                    for (int icount = 0; icount < temlist.Length; icount++)
                    {
                        if (getbaseinfo1.GetMatchIndex(temlist[icount].ToString(), getTxt) > 0)
                        {
                            strworkage = temlist[icount].Trim().ToString();
                            break;
                        }
                    }
                }
                string strnianxian = "";
                //计算目前年薪
                if (nianxianflag > 0)
                {
                    int tempflag = 1000000;
                    foreach (FlagItem flagitemone in flagitems)
                    {
                        if (nianxianflag < flagitemone.Index && flagitemone.Index < tempflag)
                        {
                            tempflag = flagitemone.Index;
                        }
                    }
                    if (tempflag - nianxianflag - nianxiantr.Length < getTxt.Length)
                    {
                        strnianxian = getTxt.Substring(nianxianflag + nianxiantr.Length, tempflag - nianxianflag - nianxiantr.Length).Replace("：", "").Replace(":", "");
                        if (strnianxian.Length > 50)
                        { strnianxian = strnianxian.Substring(0, 50); }
                    }
                }
                string strgongzuojl2 = "";
                //计算学习经历
                if (jiaoyubjflag > 0)
                {
                    int tempflag = 1000000;
                    foreach (FlagItem flagitemone in flagitems)
                    {
                        if (jiaoyubjflag < flagitemone.Index && flagitemone.Index < tempflag && flagitemone.Value != zhuanyestr && flagitemone.Value != bykxyuanstr)
                        {
                            tempflag = flagitemone.Index;
                        }
                    }
                    if (tempflag - jiaoyubjflag - jiaoyubjstr.Length < getTxt.Length)
                    {
                        strgongzuojl2 = getTxt.Substring(jiaoyubjflag + jiaoyubjstr.Length, tempflag - jiaoyubjflag - jiaoyubjstr.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (tempflag == 1000000)
                    {
                        // When no label follows the section, the rest of the text up to 400
                        // characters is taken. This is the only branch of the three that keeps the
                        // colons.
                        strgongzuojl2 = getTxt.Substring(jiaoyubjflag + jiaoyubjstr.Length, getTxt.Length - jiaoyubjflag - jiaoyubjstr.Length).Replace("'", "''");
                        if (strgongzuojl2.Length > 400) strgongzuojl2 = strgongzuojl2.Substring(0, 400);
                    }
                }
                else if (jiaoyujlflag > 0)
                {
                    int tempflag = 1000000;
                    foreach (FlagItem flagitemone in flagitems)
                    {
                        if (jiaoyujlflag < flagitemone.Index && flagitemone.Index < tempflag && flagitemone.Value != zhuanyestr)
                        {
                            tempflag = flagitemone.Index;
                        }
                    }
                    if (tempflag - jiaoyujlflag - jiaoyujlstr2.Length < getTxt.Length)
                    {
                        strgongzuojl2 = getTxt.Substring(jiaoyujlflag + jiaoyujlstr2.Length, tempflag - jiaoyujlflag - jiaoyujlstr2.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (tempflag == 1000000)
                    {
                        strgongzuojl2 = getTxt.Substring(jiaoyujlflag + jiaoyujlstr2.Length, getTxt.Length - jiaoyujlflag - jiaoyujlstr2.Length).Replace("'", "''");
                        if (strgongzuojl2.Length > 400) strgongzuojl2 = strgongzuojl2.Substring(0, 400);
                    }
                }
                else if (jiaoyupxjflag > 0)
                {
                    int tempflag = 1000000;
                    foreach (FlagItem flagitemone in flagitems)
                    {
                        if (jiaoyupxjflag < flagitemone.Index && flagitemone.Index < tempflag && flagitemone.Value != zhuanyestr)
                        {
                            tempflag = flagitemone.Index;
                        }
                    }
                    if (tempflag - jiaoyupxjflag - jiaoyupxjstr.Length < getTxt.Length)
                    {
                        strgongzuojl2 = getTxt.Substring(jiaoyupxjflag + jiaoyupxjstr.Length, tempflag - jiaoyupxjflag - jiaoyupxjstr.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (tempflag == 1000000)
                    {
                        strgongzuojl2 = getTxt.Substring(jiaoyupxjflag + jiaoyupxjstr.Length, getTxt.Length - jiaoyupxjflag - jiaoyupxjstr.Length).Replace("'", "''");
                        if (strgongzuojl2.Length > 400) strgongzuojl2 = strgongzuojl2.Substring(0, 400);
                    }
                }
                // The education text is spliced unparameterised into the update statement after
                // the insert, so quotes are doubled here, and this happens before the degree
                // finder reads it.
                strgongzuojl2 = strgongzuojl2.Replace("'", "''");
                string strxueliwxg = "";
                //进行取学历
                if (strgongzuojl2 != "")
                {
                    // The degree is sought in the education text first and then in the whole
                    // resume. "未填写" counts as no answer in both tests.
                    strxueliwxg = getbaseinfo1.getXueLiWgx2(strgongzuojl2);
                }
                if (strxueliwxg == "" || strxueliwxg == "未填写")
                {
                    strxueliwxg = getbaseinfo1.getXueLiWgx2(getTxt);
                }
                // Label fallback: 学历以及专业 is preferred over the bare 学历, and 专业 is again not a
                // boundary. Any result over 20 characters is discarded as run-on text.
                if (strxueliwxg == "" || strxueliwxg == "未填写")
                {
                    if (xueliikjrflag > 0)
                    {
                        int tempflag = 1000000;
                        foreach (FlagItem flagitemone in flagitems)
                        {
                            if (xueliikjrflag < flagitemone.Index && flagitemone.Index < tempflag && flagitemone.Value != zhuanyestr)
                            {
                                tempflag = flagitemone.Index;
                            }
                        }
                        if (tempflag != 1000000)
                        {
                            strxueliwxg = getTxt.Substring(xueliikjrflag + xueliikjrstr.Length, tempflag - xueliikjrflag - xueliikjrstr.Length).Replace("：", "").Replace(":", "");

                        }
                    }
                    else if (xueliflag > 0)
                    {
                        int tempflag = 1000000;
                        foreach (FlagItem flagitemone in flagitems)
                        {
                            if (xueliflag < flagitemone.Index && flagitemone.Index < tempflag)
                            {
                                tempflag = flagitemone.Index;
                            }
                        }
                        if (tempflag - xueliflag - xueliengstr.Length < getTxt.Length)
                        {
                            strxueliwxg = getTxt.Substring(xueliflag + xueliengstr.Length, tempflag - xueliflag - xueliengstr.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    if (strxueliwxg.Length > 20) { strxueliwxg = ""; };
                }
                string strlianxdd = "";
                // Import timestamp, placed in column A0117 through the SqlId value list below.
                string logtime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                //计算联系电话
                if (yidianhuaflag > 0 && strPhone.Trim() == "")
                {
                    int tempflag = 1000000;
                    foreach (FlagItem flagitemone in flagitems)
                    {
                        if (yidianhuaflag < flagitemone.Index && flagitemone.Index < tempflag && flagitemone.Value != dianhuastr)
                        {
                            tempflag = flagitemone.Index;
                        }
                    }
                    if (tempflag - yidianhuaflag - yidianhuastr.Length < getTxt.Length)
                    {
                        strPhone = getTxt.Substring(yidianhuaflag + yidianhuastr.Length, tempflag - yidianhuaflag - yidianhuastr.Length).Replace("：", "").Replace(":", "");
                    }
                    else if (tempflag == 1000000)
                    {
                        strPhone = getTxt.Substring(yidianhuaflag + yidianhuastr.Length, getTxt.Length - yidianhuaflag - yidianhuastr.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (strPhone.Trim() == "")
                {
                    if (lianxdianhuaflag > 0)
                    {
                        int tempflag = 1000000;
                        foreach (FlagItem flagitemone in flagitems)
                        {
                            if (lianxdianhuaflag < flagitemone.Index && flagitemone.Index < tempflag && flagitemone.Value != dianhuastr)
                            {
                                tempflag = flagitemone.Index;
                            }
                        }
                        // Without a later label, a fixed width is taken after the label: eight
                        // characters for 联系电话 and 电话, eleven for 手机, or fewer near the end of the
                        // text.
                        if (tempflag == 1000000 || tempflag - lianxdianhuaflag - lianxdianstr.Length > getTxt.Length)
                        {
                            strPhone = getTxt.Substring(lianxdianhuaflag + lianxdianstr.Length, Math.Min(8, getTxt.Length - lianxdianhuaflag - lianxdianstr.Length)).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strPhone = getTxt.Substring(lianxdianhuaflag + lianxdianstr.Length, tempflag - lianxdianhuaflag - lianxdianstr.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (dianhuaflag > 0)
                    {
                        int tempflag = 1000000;
                        foreach (FlagItem flagitemone in flagitems)
                        {
                            if (dianhuaflag < flagitemone.Index && flagitemone.Index < tempflag)
                            {
                                tempflag = flagitemone.Index;
                            }
                        }
                        if (tempflag == 1000000 || tempflag - dianhuaflag - dianhuastr.Length > getTxt.Length)
                        {
                            strPhone = getTxt.Substring(dianhuaflag + dianhuastr.Length, Math.Min(8, getTxt.Length - dianhuaflag - dianhuastr.Length)).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strPhone = getTxt.Substring(dianhuaflag + dianhuastr.Length, tempflag - dianhuaflag - dianhuastr.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                    else if (shoujiflag > 0)
                    {
                        int tempflag = 1000000;
                        foreach (FlagItem flagitemone in flagitems)
                        {
                            if (shoujiflag < flagitemone.Index && flagitemone.Index < tempflag)
                            {
                                tempflag = flagitemone.Index;
                            }
                        }
                        if (tempflag == 1000000 || tempflag - shoujiflag - shoujistr.Length > getTxt.Length)
                        {
                            strPhone = getTxt.Substring(shoujiflag + shoujistr.Length, Math.Min(11, getTxt.Length - shoujiflag - shoujistr.Length)).Replace("：", "").Replace(":", "");
                        }
                        else
                        {
                            strPhone = getTxt.Substring(shoujiflag + shoujistr.Length, tempflag - shoujiflag - shoujistr.Length).Replace("：", "").Replace(":", "");
                        }
                    }
                }
                // Over 20 characters and starting with 1: the first 11 characters are kept. Over
                // 20 otherwise: the value is dropped. Up to 20: each character outside \x00–\xff
                // and each ASCII letter is removed, for example "tel:123-45 号" becomes ":123-45 ".
                // The final cap of 18 then applies only if something is still over 20.
                if (strPhone.Length > 20 && strPhone.Substring(0, 1) == "1")
                {
                    strPhone = strPhone.Substring(0, 11);
                }
                else if (strPhone.Length > 20)
                {
                    strPhone = "";
                }
                else
                {
                    strPhone = Regex.Replace(strPhone, @"[^\x00-\xff]{0,1}[a-zA-Z]{0,1}", "");
                }
                if (strPhone.Length > 20)
                {
                    strPhone = strPhone.Substring(0, 18);
                }
                if (strEmail.Trim() != "" && strPhone.Trim() != "" && strEmail.IndexOf(strPhone) == 0)
                {
                    int tempflag = strEmail.IndexOf("@");
                    if (tempflag > 0 && strEmail.Substring(0, tempflag).Length > 15)
                    {
                        strEmail = strEmail.Replace(strPhone, "");
                    }
                }
                else if (strEmail.Trim() != "" && strPhone.Trim() != "" && strEmail.IndexOf(strPhone) > 0)
                {
                    int tempflag = strEmail.IndexOf(strPhone);
                    if (tempflag > 0 && strEmail.Length > tempflag && strEmail.IndexOf("@") > tempflag + strPhone.Length)
                    {
                        strEmail = strEmail.Substring(tempflag, strEmail.Length - tempflag).Replace(strPhone.Trim(), "");
                    }
                }
                string strhklx = "";
                // Household labels in priority order: 户口所在地 (falling back to four characters when
                // no label follows), 户口, 原籍, 籍贯, 户籍. The later branches need a real following
                // label. A value over 100 characters is cut to two.
                if (hukzaiduiflag > 0)
                {
                    int tempflag = 1000000;
                    foreach (FlagItem flagitemone in flagitems)
                    {
                        if (hukzaiduiflag < flagitemone.Index && flagitemone.Index < tempflag)
                        {
                            tempflag = flagitemone.Index;
                        }
                    }
                    if (tempflag == 1000000 || tempflag - hukzaiduiflag - hukdizhistr.Length > getTxt.Length || tempflag - hukzaiduiflag - hukdizhistr.Length < 0)
                    {
                        strhklx = getTxt.Substring(hukzaiduiflag + hukdizhistr.Length, Math.Min(4, getTxt.Length - hukzaiduiflag - hukdizhistr.Length)).Replace("：", "").Replace(":", "");
                    }
                    else
                    {
                        strhklx = getTxt.Substring(hukzaiduiflag + hukdizhistr.Length, tempflag - hukzaiduiflag - hukdizhistr.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (huokouflag > 0 && huokouflag > xingmingflag)
                {
                    int tempflag = 1000000;
                    foreach (FlagItem flagitemone in flagitems)
                    {
                        if (huokouflag < flagitemone.Index && flagitemone.Index < tempflag)
                        {
                            tempflag = flagitemone.Index;
                        }
                    }
                    if (tempflag != 1000000)
                    {
                        strhklx = getTxt.Substring(huokouflag + huokoutr.Length, tempflag - huokouflag - huokoutr.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (yuanjiflag > 0)
                {
                    int tempflag = 1000000;
                    foreach (FlagItem flagitemone in flagitems)
                    {
                        if (yuanjiflag < flagitemone.Index && flagitemone.Index < tempflag)
                        {
                            tempflag = flagitemone.Index;
                        }
                    }
                    if (tempflag != 1000000)
                    {
                        strhklx = getTxt.Substring(yuanjiflag + yuanjistr.Length, tempflag - yuanjiflag - yuanjistr.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (jiguanflag > 0)
                {
                    int tempflag = 1000000;
                    foreach (FlagItem flagitemone in flagitems)
                    {
                        if (jiguanflag < flagitemone.Index && flagitemone.Index < tempflag)
                        {
                            tempflag = flagitemone.Index;
                        }
                    }
                    if (tempflag != 1000000)
                    {
                        strhklx = getTxt.Substring(jiguanflag + jiguanstr.Length, tempflag - jiguanflag - jiguanstr.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (hujiflag > 0)
                {
                    int tempflag = 1000000;
                    foreach (FlagItem flagitemone in flagitems)
                    {
                        if (hujiflag < flagitemone.Index && flagitemone.Index < tempflag)
                        {
                            tempflag = flagitemone.Index;
                        }
                    }
                    if (tempflag != 1000000)
                    {
                        strhklx = getTxt.Substring(hujiflag + hujistr.Length, tempflag - hujiflag - hujistr.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (strhklx.Length > 100)
                {
                    strhklx = strhklx.Substring(0, 2);
                }
                // Values must stay in the same order as the column list at 1372. This fragment
                // fills A0101, A0102, A0103, A0112 and A0109, then A0110 (empty for now), A0122
                // (email), A0116, A0117 (timestamp) and A0118 (phone), then A0104, A0111, A0125
                // and A0124.
                string SqlId = "'" + strUserName.Replace("'", "''") + "','" + strxingbie + "','" + strBirthDate.Replace("'", "''") + "','" + strPraddress.Replace("'", "''") + "','" + strnianxian.Replace("'", "''") + "'";
                SqlId = SqlId + ",'','" + strEmail.Replace("'", "''") + "','" + strlianxdd + "','" + logtime + "','" + strPhone.Replace("'", "''") + "'";
                SqlId = SqlId + ",'" + strworkage.Replace("'", "''") + "','" + strhklx.Replace("'", "''") + "','" + strhukou + "','" + (strxueliwxg ?? "").Replace("'", "''") + "'";

                string ecwl = "";
                if (mubiaozwflag < 0)
                {
                    mubiaozwflag = getbaseinfo1.GetMatchIndex("寻求职位", getTxt);
                }
                string qiuzhiyx = "";
                string strwork = "";
                string strqzyx2 = "";
                string strExWorkAddr = "";
                // 目标地点 fills strwork. 期望工作地点 is used only when 目标地点 is absent entirely, and a
                // value over 90 characters is cut to two.
                if (mubiaddflag > 0)
                {
                    int tempflag = 1000000;
                    foreach (FlagItem flagitemone in flagitems)
                    {
                        if (mubiaddflag < flagitemone.Index && flagitemone.Index < tempflag)
                        {
                            tempflag = flagitemone.Index;
                        }
                    }
                    if (tempflag != 1000000)
                    {
                        strwork = getTxt.Substring(mubiaddflag + mubiaddstr.Length, tempflag - mubiaddflag - mubiaddstr.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // strExWorkAddr is filled from 期望工资, or from 期望月薪： when that is absent, capped at
                // 20 characters. It goes into column A0205.
                if (jiaoyuqxflag > 0)
                {
                    int tempflag = 1000000;
                    foreach (FlagItem flagitemone in flagitems)
                    {
                        if (jiaoyuqxflag < flagitemone.Index && flagitemone.Index < tempflag)
                        {
                            tempflag = flagitemone.Index;
                        }
                    }
                    if (tempflag != 1000000)
                    {
                        strExWorkAddr = getTxt.Substring(jiaoyuqxflag + jiaoyuqxstr.Length, tempflag - jiaoyuqxflag - jiaoyuqxstr.Length).Replace("：", "").Replace(":", "");
                        if (strExWorkAddr.Length > 20)
                        {
                            strExWorkAddr = strExWorkAddr.Substring(0, 20);
                        }
                    }
                }
                else if (yuexinflag > 0)
                {
                    int tempflag = 1000000;
                    foreach (FlagItem flagitemone in flagitems)
                    {
                        if (yuexinflag < flagitemone.Index && flagitemone.Index < tempflag)
                        {
                            tempflag = flagitemone.Index;
                        }
                    }
                    if (tempflag != 1000000)
                    {
                        strExWorkAddr = getTxt.Substring(yuexinflag + exyuexinstr.Length, tempflag - yuexinflag - exyuexinstr.Length).Replace("：", "").Replace(":", "");
                        if (strExWorkAddr.Length > 20)
                        {
                            strExWorkAddr = strExWorkAddr.Substring(0, 20);
                        }
                    }
                }
                // The 目标职能 slice is taken only when its length is positive and within the text.
                // When 目标职能 exists but the slice fails, qiuzhiyx stays empty, because 期望职位 is
                // tried only when mubiaozwflag is negative.
                if (mubiaozwflag > 0)
                {
                    int tempflag = 1000000;
                    foreach (FlagItem flagitemone in flagitems)
                    {
                        if (mubiaozwflag < flagitemone.Index && flagitemone.Index < tempflag)
                        {
                            tempflag = flagitemone.Index;
                        }
                    }
                    if (tempflag - mubiaozwflag - mubiaozwstr.Length > 0 && tempflag - mubiaozwflag - mubiaozwstr.Length < getTxt.Length)
                    {
                        qiuzhiyx = getTxt.Substring(mubiaozwflag + mubiaozwstr.Length, tempflag - mubiaozwflag - mubiaozwstr.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // 期望行业 is used only when 希望行业 was not found. The 希望行业 position itself is never
                // sliced, so in that case strqzyx2 stays empty.
                if (exxingyeflag < 0 && qiangzhxingyeflag > 0)
                {
                    int tempflag = 1000000;
                    foreach (FlagItem flagitemone in flagitems)
                    {
                        if (qiangzhxingyeflag < flagitemone.Index && flagitemone.Index < tempflag)
                        {
                            tempflag = flagitemone.Index;
                        }
                    }
                    if (tempflag != 1000000 && tempflag - qiangzhxingyeflag - qiangzhxingyestr.Length > 0)
                    {
                        strqzyx2 = getTxt.Substring(qiangzhxingyeflag + qiangzhxingyestr.Length, tempflag - qiangzhxingyeflag - qiangzhxingyestr.Length).Replace("：", "").Replace(":", "");
                        if (strqzyx2.Length > 500)
                        {
                            strqzyx2 = strqzyx2.Substring(0, 500);
                        }
                    }
                }
                if (mubiaddflag < 0 && qiangzddflag > 0)
                {
                    int tempflag = 1000000;
                    foreach (FlagItem flagitemone in flagitems)
                    {
                        if (qiangzddflag < flagitemone.Index && flagitemone.Index < tempflag)
                        {
                            tempflag = flagitemone.Index;
                        }
                    }
                    if (tempflag != 1000000 && tempflag - qiangzddflag - qiangzddstr.Length > 0)
                    {
                        strwork = getTxt.Substring(qiangzddflag + qiangzddstr.Length, tempflag - qiangzddflag - qiangzddstr.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (strwork.Length > 90)
                {
                    strwork = strwork.Substring(0, 2);
                }
                if (mubiaozwflag < 0 && qiangzhiwflag > 0)
                {
                    int tempflag = 1000000;
                    foreach (FlagItem flagitemone in flagitems)
                    {
                        if (qiangzhiwflag < flagitemone.Index && flagitemone.Index < tempflag)
                        {
                            tempflag = flagitemone.Index;
                        }
                    }
                    if (tempflag != 1000000 && tempflag - qiangzhiwflag - qiangzhiwstr.Length > 0)
                    {
                        qiuzhiyx = getTxt.Substring(qiangzhiwflag + qiangzhiwstr.Length, tempflag - qiangzhiwflag - qiangzhiwstr.Length).Replace("：", "").Replace(":", "");
                    }
                }
                if (qiuzhiyx.Length > 100)
                {
                    qiuzhiyx = qiuzhiyx.Substring(0, 100);
                }
                // This value is put into the insert without another Replace, so doubling its
                // quotes here is what keeps the statement valid.
                qiuzhiyx = qiuzhiyx.Replace("'", "''");
                string strbywx = "";
                // Only the full-width colon is removed from the 公司： and 职位： slices; both labels
                // already include one. The results are capped at 99 and 140 characters and go into
                // F4 and A0206.
                if (gongsuflag > 0)
                {
                    int tempflag = 1000000;
                    foreach (FlagItem flagitemone in flagitems)
                    {
                        if (gongsuflag < flagitemone.Index && flagitemone.Index < tempflag)
                        {
                            tempflag = flagitemone.Index;
                        }
                    }
                    if (tempflag != 1000000 && tempflag - gongsuflag - gongsustr.Length > 0)
                    {
                        strbywx = getTxt.Substring(gongsuflag + gongsustr.Length, tempflag - gongsuflag - gongsustr.Length).Replace("：", "");
                        if (strbywx.Length > 99)
                        { strbywx = strbywx.Substring(0, 99); }
                    }
                }
                string strxzyj = "";
                if (zhiweflag > 0)
                {
                    int tempflag = 1000000;
                    foreach (FlagItem flagitemone in flagitems)
                    {
                        if (zhiweflag < flagitemone.Index && flagitemone.Index < tempflag)
                        {
                            tempflag = flagitemone.Index;
                        }
                    }
                    if (tempflag != 1000000)
                    {
                        strxzyj = getTxt.Substring(zhiweflag + zhiwestr.Length, tempflag - zhiweflag - zhiwestr.Length).Replace("：", "");
                        if (strxzyj.Length > 140)
                        {
                            strxzyj = strxzyj.Substring(0, 140);
                        }
                    }
                }
                LsDataAccess.TDataAccess tda1 = new LsDataAccess.TDataAccess();
                try
                {
                    string tt11 = "";
                    tt11 = getUser;
                    // An empty date means now. Otherwise Convert.ToDateTime must parse the string,
                    // and a FormatException lands in the inner catch, which returns false without
                    // inserting.
                    if (getDate == "")
                    {
                        getDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        getDate = Convert.ToDateTime(getDate).ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    strValue = "";

                    // ecwl is still empty here. It is filled only after the insert, from the
                    // work-history text, and written by the update at 1485.
                    strValue = strValue + "'" + ecwl + "','" + strwork.Replace("'", "''") + "'";

                    strValue = strValue + ",'" + strqzyx2.Replace("'", "''") + "','" + qiuzhiyx + "','" + strExWorkAddr.Replace("'", "''") + "'";

                    strValue = strValue + "," + SqlId + ",'" + (tt11 ?? "").Replace("'", "''") + "','" + getSubject.Replace("'", "''") + "','" + getDate + "'";
                    strValue = strValue + ",'" + strhunfou + "','" + strbywx.Replace("'", "''") + "','" + strxzyj.Replace("'", "''") + "' ";

                    string stra = "";

                    // Twenty-five columns, matching the twenty-five values built above in order:
                    // five from strValue, eighteen from SqlId, then CreUser, subject and RDate,
                    // then A0105, F4 and A0206.
                    stra = "A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103";
                    stra = stra + ",A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,subject,RDate,A0105,F4,A0206 ";
                    string sqlcom = "insert into ZPResumeInfo(" + stra + ")values(" + strValue + ")";
                    // The second statement returns the identity of the new row through
                    // ExecuteScalar. A null result is treated as a failed insert.
                    sqlcom = sqlcom + "; select @@IDentity";
                    object obc1 = tda1.ExecuteScalar(sqlcom);
                    if (obc1 != null)
                    {
                        // The row already exists at this point. Any exception in the follow-up
                        // work is caught and ignored, and the method still returns true, possibly
                        // with F1, F2 and ZPResumeInfo_3 left unfilled.
                        inputflag = true;
                        try
                        {
                            string tsql = "";
                            int qzgzjll = -1;
                            int xxjybjll = -1;
                            int peixunjll = -1;
                            int zhengshull = -1;
                            int yuyannlll = -1;
                            int itjinengll = -1;
                            int wodepgll = -1;
                            string strll = "";
                            strll = getTxt;
                            // Section headings are added as boundaries now, so that the
                            // work-history slice below stops at self-assessment, projects,
                            // education, certificates, language, IT skills or training instead of
                            // running on into them.
                            qzgzjll = getbaseinfo1.GetMatchIndex(pingjiastr, strll);
                            flagitems.Add(new FlagItem(qzgzjll, pingjiastr));
                            xxjybjll = getbaseinfo1.GetMatchIndex(gongzuoxmstr, strll);
                            flagitems.Add(new FlagItem(xxjybjll, gongzuoxmstr));
                            // jiaoyujlflag is recomputed here. If 教育经历 is missing, the label
                            // variable itself is switched to 教育背景, so the boundary entry carries
                            // whichever heading was found.
                            jiaoyujlflag = getbaseinfo1.GetMatchIndex(jiaoyujlstr, strll);
                            if (jiaoyujlflag < 0)
                            {
                                jiaoyujlstr = "教育背景";
                                jiaoyujlflag = getbaseinfo1.GetMatchIndex(jiaoyujlstr, strll);
                                flagitems.Add(new FlagItem(jiaoyujlflag, jiaoyujlstr));
                            }
                            else
                            {
                                flagitems.Add(new FlagItem(jiaoyujlflag, jiaoyujlstr));
                            }
                            peixunjll = getbaseinfo1.GetMatchIndex(zhengshustr, strll);
                            flagitems.Add(new FlagItem(peixunjll, zhengshustr));

                            // The language heading is searched from the education heading onward,
                            // or else from the 工作经验 position, so an earlier passing mention of
                            // 语言能力 is not taken as the section.
                            if (jiaoyujlflag > 0)
                            {
                                yuyannlll = strll.IndexOf(yuyannlstr, jiaoyujlflag);
                                flagitems.Add(new FlagItem(yuyannlll, yuyannlstr));
                            }
                            else if (gongzuojlflag2 > 0)
                            {
                                yuyannlll = strll.IndexOf(yuyannlstr, gongzuojlflag2);
                                flagitems.Add(new FlagItem(yuyannlll, yuyannlstr));
                            }
                            else
                            {
                                yuyannlll = getbaseinfo1.GetMatchIndex(yuyannlstr, strll);
                                flagitems.Add(new FlagItem(yuyannlll, yuyannlstr));
                            }
                            itjinengll = getbaseinfo1.GetMatchIndex(itjinengstr, strll);
                            flagitems.Add(new FlagItem(itjinengll, itjinengstr));
                            wodepgll = getbaseinfo1.GetMatchIndex(peixunjlstr, strll);
                            flagitems.Add(new FlagItem(wodepgll, peixunjlstr));
                            string strValue1 = "";
                            string strValue3 = "";
                            // GetF2 reads the whole text. A result over 20 characters is taken as
                            // noise and cut to its first 8.
                            strValue3 = getbaseinfo1.GetF2(getTxt);
                            if (strValue3.Length > 20)
                            {
                                strValue3 = strValue3.Substring(0, 8);
                            }
                            // The work slice is taken from the heading to the next boundary, with
                            // 居住地 and 专业 skipped, since these often appear within job entries.
                            // With no later boundary, the rest of the text up to 800 characters is
                            // used. The gongzuojlflag2 branch does the same, measuring from the
                            // length of 工作经验.
                            if (gongzuojlflag > 0)
                            {
                                int tempflag = 1000000;
                                foreach (FlagItem flagitemone in flagitems)
                                {
                                    if (gongzuojlflag < flagitemone.Index && flagitemone.Index < tempflag && flagitemone.Value != juzhudistr && flagitemone.Value != zhuanyestr)
                                    {
                                        tempflag = flagitemone.Index;
                                    }
                                }
                                if (tempflag != 1000000 && tempflag - gongzuojlflag - gongzuojlstr.Length < strll.Length)
                                {
                                    strValue1 = strll.Substring(gongzuojlflag + gongzuojlstr.Length, tempflag - gongzuojlflag - gongzuojlstr.Length).Replace("'", "''");

                                }
                                else if (tempflag == 1000000)
                                {
                                    strValue1 = strll.Substring(gongzuojlflag + gongzuojlstr.Length, strll.Length - gongzuojlflag - gongzuojlstr.Length).Replace("'", "''");
                                    if (strValue1.Length > 800)
                                        strValue1 = strValue1.Substring(0, 800);
                                }
                            }
                            else if (gongzuojlflag2 > 0)
                            {
                                int tempflag = 1000000;
                                foreach (FlagItem flagitemone in flagitems)
                                {
                                    if (gongzuojlflag2 < flagitemone.Index && flagitemone.Index < tempflag && flagitemone.Value != juzhudistr && flagitemone.Value != zhuanyestr)
                                    {
                                        tempflag = flagitemone.Index;
                                    }
                                }
                                if (tempflag != 1000000 && tempflag - gongzuojlflag2 - gongzuoyanstr.Length < strll.Length)
                                {
                                    strValue1 = strll.Substring(gongzuojlflag2 + gongzuoyanstr.Length, tempflag - gongzuojlflag2 - gongzuoyanstr.Length).Replace("'", "''");

                                }
                                else if (tempflag == 1000000)
                                {
                                    strValue1 = strll.Substring(gongzuojlflag2 + gongzuoyanstr.Length, strll.Length - gongzuojlflag2 - gongzuoyanstr.Length).Replace("'", "''");
                                    if (strValue1.Length > 800)
                                        strValue1 = strValue1.Substring(0, 800);
                                }
                            }

                            if (strValue1.Trim() != "")
                            {
                                // The start-of-work year comes from the work slice only. If no
                                // slice was found, ecwl stays empty and A0201 is written as an
                                // empty string.
                                ecwl = getbaseinfo1.GetBeginWorkYear(strValue1);
                            }
                            // The update writes the new ID into A0125 (the insert put an empty
                            // value there), the start year into A0201, and the education text into
                            // A0110 (left empty by the insert). It also writes the work text into
                            // F1 as a Text parameter, with ' turned into ’, and GetF2's result
                            // into F2.
                            tsql = "update ZPResumeInfo set A0125='" + obc1.ToString() + "',A0201='" + (ecwl ?? "").Replace("'", "''") + "',A0110='" + strgongzuojl2 + "',F1=@strF2,F2='" + strValue3.Replace("'", "''") + "' where ID=" + obc1.ToString() + "";

                            SqlCommand tflsj1 = new SqlCommand(tsql);
                            SqlParameter rparm1111 = tflsj1.Parameters.Add("@strF2", SqlDbType.Text);
                            rparm1111.Value = strValue1.Replace("'", "’");
                            ada.ExecuteNonQuery(tflsj1);

                            // The raw resume is archived with the extracted name, email and phone
                            // appended, each followed by "$$$". It is keyed by the new row ID and
                            // passed as a parameter so length and quotes do not affect the SQL.
                            tsql = " insert into ZPResumeInfo_3 (ResumeID,Content) values (" + obc1.ToString() + ",@Content)";
                            tflsj1 = new SqlCommand(tsql);
                            SqlParameter rparm2222 = tflsj1.Parameters.Add("@Content", SqlDbType.Text);
                            rparm2222.Value = getTxt.Replace("'", "’") + "$$$" + strUserName.Replace("'", "’") + "$$$" + strEmail.Replace("'", "’") + "$$$" + strPhone.Replace("'", "’") + "$$$";
                            ada.ExecuteNonQuery(tflsj1);
                        }
                        catch (Exception Err)
                        {

                        }
                    }
                    else
                    {
                        inputflag = false;
                    }
                }
                catch
                {

                    inputflag = false;
                }
            }
            catch (Exception Err)
            {
                // Any exception during extraction or the duplicate queries, for example a
                // Substring given a negative length, ends the import with false. No insert has
                // happened when that occurs.
                return false;
            }
            return inputflag;
        }
    }
}
