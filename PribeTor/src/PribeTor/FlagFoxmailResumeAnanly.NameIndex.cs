/*
 * Extracts a person's name and company-name cues from resume text by scanning fixed word lists.
 * GetNameIndex finds the earliest surname or given name from its list and skips hits that sit
 * inside ordinary words. It then widens the hit to the entry plus one or two Chinese characters
 * and trims that result with a chain of checks against the text and the file name.
 * GetWorkInfoBigCompanyIndex finds the earliest listed company in a text. GetCompanyLastName and
 * GetCompanyFirstName pick the organisation suffix furthest to the right in a company name. Each
 * method rebuilds its list on every call, returns a position and hands the matched text back
 * through a ref parameter, which the three company methods leave untouched when nothing matches.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Drawing.Imaging;
using System.Text.RegularExpressions;
using System.Data.SqlTypes;

namespace PribeTor
{
	public partial class FlagFoxmailResumeAnanly
	{
        #region 取得姓名
        /// <summary>
        /// 取得姓名
        /// </summary>
        private int GetNameIndex(String getTxt, ref String strName, string strFileName)
        {
            // Any exception in the body, such as a null getTxt or strFileName reaching a string
            // call, is turned into a return of -1 by the catch at the end.
            try
            {
                // Entries are tried in the order added, and the order matters for ties: when two
                // entries first occur at the same position, the one added earlier is kept, because
                // a later one must be strictly earlier to replace it.
                ArrayList arrName = new ArrayList();
                arrName.Add("李");
                arrName.Add("王");
                arrName.Add("张");
                arrName.Add("刘");
                arrName.Add("陈");
                arrName.Add("杨");
                arrName.Add("赵");
                arrName.Add("黄");
                arrName.Add("周");
                arrName.Add("吴");
                arrName.Add("徐");
                arrName.Add("孙");
                arrName.Add("胡");
                arrName.Add("朱");
                arrName.Add("高");
                arrName.Add("林");
                arrName.Add("何");
                arrName.Add("郭");
                arrName.Add("马");
                arrName.Add("罗");
                arrName.Add("梁");
                arrName.Add("宋");
                arrName.Add("郑");
                arrName.Add("谢");
                arrName.Add("韩");
                arrName.Add("唐");
                arrName.Add("冯");
                arrName.Add("董");
                arrName.Add("萧");
                arrName.Add("程");
                arrName.Add("曹");
                arrName.Add("袁");
                arrName.Add("邓");
                arrName.Add("许");
                arrName.Add("傅");
                arrName.Add("沈");
                arrName.Add("曾");
                arrName.Add("彭");
                arrName.Add("吕");
                arrName.Add("苏");
                arrName.Add("卢");
                arrName.Add("蒋");
                arrName.Add("蔡");
                arrName.Add("贾");
                arrName.Add("魏");
                arrName.Add("薛");
                arrName.Add("叶");
                arrName.Add("阎");
                arrName.Add("余");
                arrName.Add("潘");
                arrName.Add("杜");
                arrName.Add("戴");
                arrName.Add("夏");
                arrName.Add("钟");
                arrName.Add("汪");
                arrName.Add("田");
                arrName.Add("姜");
                arrName.Add("范");
                arrName.Add("方");
                arrName.Add("石");
                arrName.Add("姚");
                arrName.Add("谭");
                arrName.Add("廖");
                arrName.Add("邹");
                arrName.Add("熊");
                arrName.Add("金");
                arrName.Add("陆");
                arrName.Add("郝");
                arrName.Add("孔");
                arrName.Add("白");
                arrName.Add("崔");
                arrName.Add("康");
                arrName.Add("毛");
                arrName.Add("邱");
                arrName.Add("秦");
                arrName.Add("江");
                arrName.Add("史");
                arrName.Add("顾");
                arrName.Add("侯");
                arrName.Add("邵");
                arrName.Add("孟");
                arrName.Add("龙");
                arrName.Add("万");
                arrName.Add("段");
                arrName.Add("漕");
                arrName.Add("钱");
                arrName.Add("汤");
                arrName.Add("尹");
                arrName.Add("黎");
                arrName.Add("易");
                arrName.Add("常");
                arrName.Add("武");
                arrName.Add("乔");
                arrName.Add("贺");
                arrName.Add("赖");
                arrName.Add("龚");
                arrName.Add("相");
                arrName.Add("文");
                arrName.Add("樊");
                arrName.Add("洪");
                arrName.Add("覃");
                arrName.Add("温");
                arrName.Add("左");
                arrName.Add("禹");
                arrName.Add("阮");
                arrName.Add("祁");
                arrName.Add("裘");
                arrName.Add("严");
                arrName.Add("舒");
                arrName.Add("陶");
                arrName.Add("翁");
                arrName.Add("盛");
                arrName.Add("庄");
                arrName.Add("华");
                arrName.Add("章");
                arrName.Add("楼");
                arrName.Add("丁");
                arrName.Add("岳");
                arrName.Add("茅");
                arrName.Add("祝");
                arrName.Add("葛");
                arrName.Add("牛");
                arrName.Add("闫");
                arrName.Add("柯");
                arrName.Add("奚");
                arrName.Add("蓝");
                // Each compound surname competes with its single-character parts at the same
                // position, and the entry added first is kept. 欧阳 therefore beats 欧, which is
                // added later. 夏, added before 夏侯, keeps that position over it.
                arrName.Add("欧阳");
                arrName.Add("太史");
                arrName.Add("端木");
                arrName.Add("上官");
                arrName.Add("司马");
                arrName.Add("东方");
                arrName.Add("诸葛");
                arrName.Add("夏侯");
                arrName.Add("尉迟");
                arrName.Add("独孤");
                arrName.Add("南宫");
                arrName.Add("宇文");
                arrName.Add("滕");
                arrName.Add("聂");
                arrName.Add("屈");
                arrName.Add("肖");
                arrName.Add("庞");
                arrName.Add("郗");
                arrName.Add("祖");
                arrName.Add("利");
                arrName.Add("鲍");
                arrName.Add("欧");
                arrName.Add("巴");
                arrName.Add("冼");
                arrName.Add("韦");
                arrName.Add("安");
                arrName.Add("毕");
                arrName.Add("查");
                arrName.Add("尚");
                arrName.Add("连");
                arrName.Add("巩");
                arrName.Add("谷");
                arrName.Add("古");
                arrName.Add("关");
                arrName.Add("管");
                arrName.Add("符");
                // 罗 is already in the list; the repeat finds the same first position and, since
                // replacement needs a strictly smaller index, never changes the result.
                arrName.Add("罗");
                arrName.Add("施");
                arrName.Add("随");
                arrName.Add("俞");
                arrName.Add("焦");
                arrName.Add("窦");
                arrName.Add("柴");
                arrName.Add("单");
                arrName.Add("凌");
                arrName.Add("谌");
                arrName.Add("游");
                arrName.Add("匡");
                arrName.Add("耿");
                arrName.Add("殷");
                arrName.Add("栾");
                arrName.Add("衡");
                arrName.Add("项");
                arrName.Add("霍");
                arrName.Add("甘");
                arrName.Add("缪");
                arrName.Add("寇");
                arrName.Add("解");
                arrName.Add("佘");
                arrName.Add("付");
                arrName.Add("梅");
                arrName.Add("班");
                arrName.Add("翟");
                arrName.Add("于");
                arrName.Add("褚");
                arrName.Add("成");
                arrName.Add("迟");
                arrName.Add("邢");
                arrName.Add("宗");
                arrName.Add("房");
                arrName.Add("兰");
                arrName.Add("颜");
                arrName.Add("倪");
                arrName.Add("芦");
                arrName.Add("季");
                arrName.Add("鲁");
                arrName.Add("伍");
                arrName.Add("申");
                arrName.Add("尤");
                arrName.Add("丛");
                arrName.Add("向");
                arrName.Add("柳");
                arrName.Add("路");
                arrName.Add("齐");
                arrName.Add("沿");
                arrName.Add("莫");
                arrName.Add("辛");
                arrName.Add("涂");
                arrName.Add("时");
                arrName.Add("牟");
                arrName.Add("卜");
                arrName.Add("詹");
                arrName.Add("苗");
                arrName.Add("费");
                arrName.Add("纪");
                arrName.Add("靳");
                arrName.Add("童");
                arrName.Add("甄");
                arrName.Add("曲");
                arrName.Add("阳");
                arrName.Add("裴");
                arrName.Add("席");
                arrName.Add("卫");
                arrName.Add("隋");
                arrName.Add("植");
                arrName.Add("景");
                arrName.Add("薄");
                arrName.Add("包");
                arrName.Add("司");
                arrName.Add("柏");
                arrName.Add("宁");
                arrName.Add("闵");
                arrName.Add("玄");
                arrName.Add("阚");
                arrName.Add("卞");
                arrName.Add("雷");
                arrName.Add("穆");
                arrName.Add("鞠");
                arrName.Add("雍");
                arrName.Add("胥");
                arrName.Add("仇");
                arrName.Add("佟");
                arrName.Add("荣");
                arrName.Add("桂");
                arrName.Add("戈");
                arrName.Add("储");
                arrName.Add("党");
                arrName.Add("茹");
                arrName.Add("索");
                arrName.Add("蔺");
                arrName.Add("晏");
                arrName.Add("邬");
                // 富 becomes a candidate only when the file name contains ".pdf" after its first
                // character, so the same text can yield a different name depending on the file
                // name.
                if (strFileName.IndexOf(".pdf") > 0)
                {
                    arrName.Add("富");
                }
                // Latin-letter given names go through the same search, which is case-sensitive.
                // The ideograph check further down still applies to them, so they are accepted
                // only when followed by a Chinese character inside the five-character window, or
                // when they fall in the near-end zone where that check is skipped.
                arrName.Add("Anna");
                arrName.Add("Annie");
                arrName.Add("Helen");
                arrName.Add("David");
                arrName.Add("Janet");
                arrName.Add("Mrhan");
                arrName.Add("Nana");
                arrName.Add("楚");
                arrName.Add("冉");
                arrName.Add("冷");
                arrName.Add("Tony");
                arrName.Add("Vivian");
                arrName.Add("Mary");
                arrName.Add("James");
                arrName.Add("Patricia");
                arrName.Add("John");
                arrName.Add("Linda");

                // 999999 marks that nothing has been accepted yet; every real index is below it.
                // If no candidate is accepted it is returned as is, not turned into -1.
                int iNameStart = 999999;
                int iLength = 0;
                iLength = getTxt.Length;
                // Only the first occurrence of each entry is examined. When a word check below
                // skips an entry, that entry is dropped for the whole text, even if a real name
                // using it appears later.
                foreach (string strFindName in arrName)
                {
                    int iTemp = getTxt.IndexOf(strFindName);
                    // The word checks run only for a hit that would move the best position
                    // earlier, so an entry first found after the current best costs a single
                    // IndexOf.
                    if (iTemp >= 0 && iTemp < iNameStart)
                    {
                        // Each check drops a hit where the surname character begins a common word.
                        // The iTemp < iLength - 5 guard keeps at least six characters after the
                        // hit, so the two- or three-character Substring cannot run past the end; a
                        // hit within the last six characters bypasses these checks. Example: with
                        // 许 at 10 in a 40-character text followed by 可证, 10 < 35 holds and 许 is
                        // passed over.
                        if (strFindName == "许" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "许可证") { continue; }
                        if (strFindName == "华" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "中华") { continue; }
                        if (strFindName == "随" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "随时") { continue; }
                        if (strFindName == "桂" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "桂林") { continue; }
                        if (strFindName == "纪" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "纪录") { continue; }

                        if (strFindName == "关" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "关闭") { continue; }
                        if (strFindName == "关" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "关技能") { continue; }

                        if (strFindName == "关" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "关联职") { continue; }
                        if (strFindName == "关" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "关项目") { continue; }

                        if (strFindName == "管" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "管理") { continue; }
                        if (strFindName == "管" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "管员") { continue; }

                        // Checks of this form look one character back, so they also need iTemp >=
                        // 1 to keep Substring(iTemp - 1, 2) inside the string; here 席 preceded by
                        // 首 is skipped.
                        if (strFindName == "席" && iTemp < iLength - 5 && iTemp >= 1 && getTxt.Substring(iTemp - 1, 2) == "首席") { continue; }

                        if (strFindName == "何" && iTemp < iLength - 5 && iTemp >= 1 && getTxt.Substring(iTemp - 1, 2) == "几何") { continue; }

                        if (strFindName == "游" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "游戏") { continue; }

                        if (strFindName == "董" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "董事") { continue; }

                        if (strFindName == "管" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "管研制") { continue; }
                        if (strFindName == "管" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "管网工") { continue; }

                        if (strFindName == "丁" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "丁香人") { continue; }

                        // Several checks can target the same character; they are independent, and
                        // whichever matches first skips the hit.
                        if (strFindName == "万" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "万元") { continue; }
                        if (strFindName == "万" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "万科") { continue; }
                        if (strFindName == "万" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "万，") { continue; }
                        if (strFindName == "万" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "万以上") { continue; }

                        if (strFindName == "文" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "文化") { continue; }
                        if (strFindName == "文" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "文件") { continue; }
                        if (strFindName == "文" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "文案") { continue; }
                        if (strFindName == "文" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "文秘") { continue; }
                        if (strFindName == "文" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "文名") { continue; }
                        if (strFindName == "文" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "文员") { continue; }

                        if (strFindName == "江" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "江苏") { continue; }
                        if (strFindName == "江" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "苏州") { continue; }

                        if (strFindName == "苏" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "苏州") { continue; }
                        if (strFindName == "苏" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "苏省苏") { continue; }
                        if (strFindName == "苏" && iTemp < iLength - 5 && iTemp >= 1 && getTxt.Substring(iTemp - 1, 2) == "江苏") { continue; }

                        if (strFindName == "方" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "方式") { continue; }
                        if (strFindName == "方" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "方块") { continue; }
                        if (strFindName == "方" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "方设") { continue; }


                        if (strFindName == "索" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "索引") { continue; }

                        if (strFindName == "方" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "方便") { continue; }
                        if (strFindName == "方" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "方向") { continue; }
                        if (strFindName == "方" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "方案") { continue; }
                        if (strFindName == "文" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "文字") { continue; }
                        if (strFindName == "单" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "单位") { continue; }
                        if (strFindName == "单" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "单结算") { continue; }
                        if (strFindName == "程" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "程序") { continue; }

                        if (strFindName == "程" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "程无忧") { continue; }

                        if (strFindName == "程" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "程设计") { continue; }
                        if (strFindName == "程" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "程状态") { continue; }
                        if (strFindName == "程" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "程师") { continue; }
                        if (strFindName == "程" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "程项") { continue; }
                        if (strFindName == "程" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "程控制") { continue; }
                        if (strFindName == "程" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "程办公") { continue; }
                        if (strFindName == "程" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "程顾问") { continue; }
                        // iTemp != 0 plays the role of iTemp >= 1, since a found index is never
                        // negative.
                        if (strFindName == "程" && iTemp != 0 && iTemp < iLength - 5 && getTxt.Substring(iTemp - 1, 2) == "工程") { continue; }

                        if (strFindName == "林" && iTemp != 0 && iTemp < iLength - 5 && getTxt.Substring(iTemp - 1, 2) == "吉林") { continue; }

                        if (strFindName == "相" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "相关") { continue; }
                        if (strFindName == "相" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "相应") { continue; }


                        if (strFindName == "白" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "白领") { continue; }
                        if (strFindName == "白" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "白不出") { continue; }

                        if (strFindName == "左" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "左侧") { continue; }

                        if (strFindName == "符" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "符号") { continue; }

                        if (strFindName == "顾" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "顾问") { continue; }

                        if (strFindName == "温" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "温州") { continue; }
                        if (strFindName == "温" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "温馨") { continue; }

                        if (strFindName == "安" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "安全") { continue; }
                        if (strFindName == "安" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "安阳") { continue; }
                        if (strFindName == "安" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "安装") { continue; }
                        if (strFindName == "安" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "安排") { continue; }

                        if (strFindName == "毕" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "毕业") { continue; }

                        if (strFindName == "任" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "任务") { continue; }
                        if (strFindName == "任" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "任感") { continue; }

                        if (strFindName == "金" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "金融") { continue; }

                        if (strFindName == "范" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "范学院") { continue; }

                        if (strFindName == "华" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "华英才") { continue; }

                        if (strFindName == "方" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "方企业") { continue; }

                        if (strFindName == "文" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "文简历") { continue; }

                        if (strFindName == "于" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "于离职") { continue; }
                        if (strFindName == "于" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "于招聘") { continue; }

                        // These look-back checks for 于 use iTemp > 0 for the same range reason,
                        // skipping 于 when it ends 关于 or 由于.
                        if (strFindName == "于" && iTemp > 0 && iTemp < iLength - 5 && getTxt.Substring(iTemp - 1, 2) == "关于") { continue; }
                        if (strFindName == "于" && iTemp > 0 && iTemp < iLength - 5 && getTxt.Substring(iTemp - 1, 2) == "由于") { continue; }
                        if (strFindName == "于" && iTemp > 0 && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "于沟通") { continue; }

                        


                        if (strFindName == "方" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "方法论") { continue; }

                        if (strFindName == "高" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "高学历") { continue; }
                        if (strFindName == "高" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "高级") { continue; }
                        if (strFindName == "高" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "高德") { continue; }
                        if (strFindName == "高" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "高端") { continue; }
                        if (strFindName == "高" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "高效") { continue; }

                        if (strFindName == "余" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "余下载") { continue; }

                        if (strFindName == "查" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "查看") { continue; }

                        


                        if (strFindName == "常" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "常州") { continue; }
                        if (strFindName == "衡" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "衡水") { continue; }
                        if (strFindName == "查" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "查导出") { continue; }
                        if (strFindName == "查" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "查查看") { continue; }

                        if (strFindName == "司" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "司公限") { continue; }
                        if (strFindName == "司" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "司招聘") { continue; }
                        if (strFindName == "司" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "司机") { continue; }


                        // This look-back relies on iTemp > 3 alone; because a found index is below
                        // the length, Substring(iTemp - 1, 2) ends no later than the last
                        // character.
                        if (strFindName == "司" && iTemp > 3 && getTxt.Substring(iTemp - 1, 2) == "公司") { continue; }
                        // This check ignores the surrounding text entirely. For a file name that
                        // starts with 【 and contains .pdf, any 司 first found beyond position 20 is
                        // skipped.
                        if (strFindName == "司" && strFileName.IndexOf(".pdf") > 0 && strFileName.IndexOf("【") == 0 && iTemp > 20) { continue; }

                        
                        if (strFindName == "利" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "利分校") { continue; }

                        // The guard fits a two-character look-back: iTemp >= 2 and iTemp < iLength
                        // - 2 keep Substring(iTemp - 2, 3) in range, so 庄 ending 石家庄 is skipped.
                        if (strFindName == "庄" && iTemp >= 2 && iTemp < iLength - 2 && getTxt.Substring(iTemp - 2, 3) == "石家庄") { continue; }

                        if (strFindName == "项" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "项目") { continue; }

                        if (strFindName == "时" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "时间") { continue; }
                        if (strFindName == "时" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "时长") { continue; }
                        if (strFindName == "时" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "时履历") { continue; }

                        if (strFindName == "时" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "时随地") { continue; }
                        

                        if (strFindName == "严" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "严谨") { continue; }

                        if (strFindName == "武" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "武汉") { continue; }

                        if (strFindName == "班" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "班地") { continue; }

                        if (strFindName == "解" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "解答") { continue; }
                        if (strFindName == "解" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "解决") { continue; }

                        if (strFindName == "石" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "石家庄") { continue; }
                        if (strFindName == "石" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "石油") { continue; }

                        if (strFindName == "周" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "周期管") { continue; }
                        if (strFindName == "周" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "周内活") { continue; }

                        


                        if (strFindName == "申" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "申请查") { continue; }

                        if (strFindName == "马" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "马逊") { continue; }

                        if (strFindName == "成" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "成交代") { continue; }
                        if (strFindName == "成" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "成都") { continue; }

                        if (strFindName == "易" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 3) == "易监督") { continue; }

                        // Only a look-back is done here, so iTemp >= 1 suffices: the two
                        // characters end at the hit itself.
                        if (strFindName == "向" && iTemp >= 1 && getTxt.Substring(iTemp - 1, 2) == "转向") { continue; }
                        if (strFindName == "简" && iTemp < iLength - 5 && getTxt.Substring(iTemp, 2) == "简历") { continue; }

                        // A hit with fewer than five characters from its start to the end of the
                        // text falls through this block without being accepted, even though no
                        // continue is used.
                        if (getTxt.Length >= iTemp + 5)
                        {
                            // The ideograph check runs only when iTemp + 14 < iLength; a hit
                            // closer to the end is accepted without it. Example: in a 30-character
                            // text, a hit at 10 is checked (15 < 21), while a hit at 20 is
                            // accepted directly (25 >= 21, and 30 >= 25 passes the outer test).
                            if (iTemp + 5 < iLength - 9)
                            {
                                Regex regex = new Regex(strFindName + @"[\u4e00-\u9fa5]{1,2}");
                                Match m = regex.Match(getTxt.Substring(iTemp, 5));
                                GroupCollection groups = m.Groups;
                                string s = groups[0].Value;

                                // A failed match yields an empty value, and the hit is rejected,
                                // so a lone surname character followed by punctuation is not taken
                                // as a name.
                                if (s.Trim() == "")
                                {
                                    continue;
                                }
                            }

                            // The accepted hit becomes the new earliest position; at this point
                            // strName holds only the list entry, and it is widened after the loop.
                            iNameStart = iTemp;
                            strName = strFindName;
                        }
                    }
                }

                // When nothing was accepted, strName still holds whatever the caller passed in,
                // and the trimming steps below still act on that value.
                if (iNameStart != 999999)
                {
                    // This match runs over the whole text, not from iNameStart. Since no earlier
                    // occurrence exists, it starts at the accepted hit or later. When the accepted
                    // hit itself is not followed by an ideograph, the name comes from a later
                    // occurrence. {1,2} is greedy, so two characters are taken whenever available.
                    Regex regex1 = new Regex(strName + @"[\u4e00-\u9fa5]{1,2}");
                    Match m1 = regex1.Match(getTxt);
                    GroupCollection groups1 = m1.Groups;
                    string s1 = groups1[0].Value;

                    // If no occurrence is followed by ideographs, strName stays the bare list
                    // entry.
                    if (s1.Trim() != "")
                    {
                        // The two-character string 匹配 is removed wherever it appears in the match,
                        // before any length test.
                        strName = s1.Replace("匹配", "");
                        // A single-character surname plus two greedy characters, or a compound
                        // surname plus one, gives three characters. The third is dropped when it
                        // is one of the listed characters. Example: "张三男" becomes "张三", and "欧阳女"
                        // becomes "欧阳".
                        if (strName.Length == 3)
                        {
                            if (strName.Substring(2, 1) == "手"
                                || strName.Substring(2, 1) == "邮"
                                || strName.Substring(2, 1) == "联"
                                || strName.Substring(2, 1) == "电"
                                || strName.Substring(2, 1) == "男"
                                || strName.Substring(2, 1) == "女"
                                || strName.Substring(2, 1) == "的"
                                || strName.Substring(2, 1) == "简"
                                || strName.Substring(2, 1) == "个"
                                || strName.Substring(2, 1) == "自")
                            {
                                strName = strName.Substring(0, 2);
                            }
                        }
                    }
                }

                // This exact three-character result counts as no name: it is emptied and -1
                // returned. The later steps then see an empty string and leave it alone.
                if (strName.Trim() == "文化传")
                {
                    strName = "";
                    iNameStart = -1;
                }

                // When the name ends with 已 or 关 and the text continues with the rest of 已关注, the
                // last character is dropped. Example: "张三已" becomes "张三" when "张三已关注" occurs in
                // the text.
                if (strName.Length > 2)
                {
                    string s3 = strName.Substring(strName.Length - 1, 1);
                    if (s3 == "已")
                    {
                        if (getTxt.IndexOf(strName + "关注") >= 0)
                        {
                            strName = strName.Substring(0, strName.Length - 1);
                        }
                    }
                    else if (s3 == "关")
                    {
                        if (getTxt.IndexOf(strName + "注") >= 0)
                        {
                            strName = strName.Substring(0, strName.Length - 1);
                        }
                    }
                }

                // A three-character name is cut to two when its third character starts one of the
                // four listed place names in the text. Example: "李四北" becomes "李四" when "李四北京"
                // occurs.
                if(strName.Trim() != "" && strName.Trim().Length == 3)
                {
                    strName = strName.Trim();
                    if (strName.Substring(2, 1) == "北")
                    {
                        if (getTxt.IndexOf(strName + "京") >= 0)
                        {
                            strName = strName.Substring(0, 2);
                        }
                    }
                    else if (strName.Substring(2, 1) == "上")
                    {
                        if (getTxt.IndexOf(strName + "海") >= 0)
                        {
                            strName = strName.Substring(0, 2);
                        }
                    }
                    else if (strName.Substring(2, 1) == "广")
                    {
                        if (getTxt.IndexOf(strName + "州") >= 0)
                        {
                            strName = strName.Substring(0, 2);
                        }
                    }
                    else if (strName.Substring(2, 1) == "深")
                    {
                        if (getTxt.IndexOf(strName + "圳") >= 0)
                        {
                            strName = strName.Substring(0, 2);
                        }
                    }
                }

                // A third character 性 is dropped regardless of context.
                if (strName.Trim().Length == 3 && strName.Substring(2, 1) == "性")
                {
                    strName = strName.Substring(0, 2);
                }

                // The file name settles ambiguous three-character names: the last character is
                // dropped when the file name contains the first two characters but not all three.
                // Example: file "王五简历.doc" and name "王五李" give "王五".
                if (strFileName.Trim() != "" && strName.Trim().Length == 3 && strFileName.IndexOf(strName.Trim()) < 0 && strFileName.IndexOf(strName.Substring(0, 2)) >= 0)
                {
                    strName = strName.Substring(0, 2);
                }

                // For a file name containing .pdf after its first character, a name with 等
                // anywhere past its first character is discarded and -1 returned.
                if (strFileName.IndexOf(".pdf") > 0 && strName.IndexOf("等") > 0)
                {
                    strName = "";
                    iNameStart = -1;
                }

                // The result is the start index of the accepted hit in getTxt, or -1 when a
                // discard rule fired. It is 999999 when no candidate was accepted and no discard
                // rule fired.
                return iNameStart;
            }
            catch (Exception)
            {
                // The exception is dropped, so callers see only -1 and cannot tell a failure from
                // a discarded name.
                return -1;
            }
        }
        #endregion

        #region 取得工作经历中的大公司名
        /// <summary>
        /// Finds the listed company whose first occurrence in strW comes earliest. Ties go to the
        /// entry added first, so 京东商城, added before 京东, is kept when both start at the same place.
        /// </summary>
        private int GetWorkInfoBigCompanyIndex(String strW, ref String strCompanyName)
        {
            ArrayList arrCom = new ArrayList();
            arrCom.Add("施耐德电气");
            arrCom.Add("乐视电商");
            arrCom.Add("京东商城");
            arrCom.Add("阿里巴巴");
            arrCom.Add("腾讯");
            arrCom.Add("京东");
            arrCom.Add("360");
            arrCom.Add("携程");
            arrCom.Add("百度");
            arrCom.Add("乐视");
            arrCom.Add("中信银行");
            arrCom.Add("中欧基金管理有限公司");
            arrCom.Add("三星电子");
            arrCom.Add("龙湖地产");
            arrCom.Add("苹果公司");
            arrCom.Add("鸿海精密");
            arrCom.Add("惠普");
            arrCom.Add("西门子");
            arrCom.Add("日立");
            arrCom.Add("松下");
            arrCom.Add("国际商业机器公司");
            arrCom.Add("索尼");
            arrCom.Add("微软");
            arrCom.Add("华为");
            arrCom.Add("广达电脑");
            arrCom.Add("联想");
            arrCom.Add("去哪儿");
            arrCom.Add("网秦");
            arrCom.Add("渣打银行");

            // 999999 marks that nothing has been found during the scan and is mapped to -1 before
            // returning, with strCompanyName left as passed.
            int iIndex = 999999;
            foreach (string strC in arrCom)
            {
               // With no try block here, a null strW throws to the caller.
               int iT =  strW.IndexOf(strC);
               if (iT >= 0 && iT < iIndex)
               {
                   iIndex = iT;
                   strCompanyName = strC;
               }
            }
            if (iIndex == 999999) { iIndex = -1; }
            return iIndex;
        }
        #endregion

        #region 取得工作简历的公司最后面词义
        /// <summary>
        /// Picks the suffix whose last occurrence in strCompanyName lies furthest right, returns
        /// that index and sets strLastName to it. Example: in "北京科技有限公司", 科技 last occurs at 2 and
        /// 公司 at 6, so 6 and 公司 are returned.
        /// </summary>
        private int GetCompanyLastName(String strCompanyName,ref string strLastName)
        {
            ArrayList arrCP = new ArrayList();
            arrCP.Add("集团");
            arrCP.Add("公司");
            arrCP.Add("酒店");
            arrCP.Add("股份");
            arrCP.Add("饭店");
            arrCP.Add("资本");
            arrCP.Add("重工");
            arrCP.Add("化工");
            arrCP.Add("精工");
            arrCP.Add("建工");
            arrCP.Add("实业");
            arrCP.Add("科技");
            arrCP.Add("广告");
            arrCP.Add("贸易");
            arrCP.Add("传媒");
            arrCP.Add("建筑");
            arrCP.Add("学院");
            arrCP.Add("服务中心");

            // 0 doubles as the none result: a suffix found only at index 0 fails the > 0 test, and
            // if no suffix qualifies, 0 is returned with strLastName unchanged.
            int iIndex = 0;
            foreach (string strC in arrCP)
            {
                // Comparing against the running iIndex makes the result the rightmost suffix among
                // all entries, not the first listed one that appears.
                if (strCompanyName.LastIndexOf(strC) > 0 && strCompanyName.LastIndexOf(strC) > iIndex)
                {
                    iIndex = strCompanyName.LastIndexOf(strC);
                    strLastName = strC;
                }
            }
            return iIndex;
        }
        #endregion

        #region 取得工作简历的公司名
        /// <summary>
        /// Uses the same list and keeps the largest index like GetCompanyLastName, but uses each
        /// suffix's first occurrence. The two differ when a suffix repeats. Example: for "科技公司科技",
        /// GetCompanyLastName picks 科技 at 4. Here 科技 at 0 fails the &gt; 0 test, so 公司 at 2 is
        /// returned.
        /// </summary>
        private int GetCompanyFirstName(String strCompanyName, ref string strName)
        {
            ArrayList arrCP = new ArrayList();
            arrCP.Add("集团");
            arrCP.Add("公司");
            arrCP.Add("酒店");
            arrCP.Add("股份");
            arrCP.Add("饭店");
            arrCP.Add("资本");
            arrCP.Add("重工");
            arrCP.Add("化工");
            arrCP.Add("精工");
            arrCP.Add("建工");
            arrCP.Add("实业");
            arrCP.Add("科技");
            arrCP.Add("广告");
            arrCP.Add("贸易");
            arrCP.Add("传媒");
            arrCP.Add("建筑");
            arrCP.Add("学院");
            arrCP.Add("服务中心");
            // As in GetCompanyLastName, 0 means no suffix was found past position 0, and strName
            // is left as passed.
            int iIndex = 0;
            foreach (string strC in arrCP)
            {
                // A suffix counts only when it first appears after position 0, so a name that
                // begins with one of these words does not match on that leading word.
                if (strCompanyName.IndexOf(strC) > 0 && strCompanyName.IndexOf(strC) > iIndex)
                {
                    iIndex = strCompanyName.IndexOf(strC);
                    strName = strC;
                }
            }
            return iIndex;
        }
        #endregion

	
	}
}
