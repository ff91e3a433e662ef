/*
 * Pulls a mobile number, a city name and an industry label out of resume text taken from mail
 * content. The GetphoneZhaoPin methods each try one or more regular expressions for an
 * eleven-digit number that starts with 1 and has a second digit from 3 to 9. The number is tied to
 * a label such as 手机, 联系方式 or Mobile, or to surrounding tag brackets, and each method returns the
 * first match with the label stripped, or an empty string. GetCompanyCity and GetResumeCityIndex
 * search fixed lists of city names: the first picks by list order, the second by earliest position
 * in the text. The two industry-list methods build fresh category lists, and
 * ZhaopinTitleReplaceIndustry moves the first listed category found in a title into a ref argument
 * and strips it from the title; none of these methods reads or writes fields, so they can be
 * called in any order.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Security.Cryptography;

namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        /// <summary>
        /// 从FoxMail内容中，获取手机
        /// </summary>
        /// <param name="getTxt"></param>
        /// <returns></returns>
        private string GetphoneZhaoPin4(string getTxt)
        {
            ClearHtml clearHtmlObj = new ClearHtml();
            string getphone = "";
            // Requires exactly one colon, half-width or full-width, between 手机 and the number, so
            // '手机：13900000000' matches while '手机 13900000000' with a space does not.
            string partner = "手机[:：]{1}1[3456789]{1}[0-9]{9}";
            Regex r2 = new Regex(partner);
            Match m2 = r2.Match(getTxt);
            GroupCollection gc2 = m2.Groups;
            // Groups[0] is the whole match; when nothing matches its Value is an empty string, so
            // the method yields "" rather than null.
            getphone = gc2[0].Value;
            // Stripping the label and both colon forms leaves only the eleven digits, e.g.
            // '手机:13900000000' becomes '13900000000'.
            getphone = getphone.Replace("手机", "").Replace(":", "").Replace("：", "");
            return getphone;
        }

        /// <summary>
        /// 从FoxMail内容中，获取手机
        /// </summary>
        /// <param name="getTxt"></param>
        /// <returns></returns>
        private string GetphoneZhaoPin3(string getTxt)
        {
            ClearHtml clearHtmlObj = new ClearHtml();
            string getphone = "";
            // The number must run straight into the literal, case-sensitive text E-mail with
            // nothing between, as in '13900000000E-mail'; a space before it or the spelling
            // 'Email' gives no match.
            string partner = "1[3456789]{1}[0-9]{9}E-mail";
            Regex r2 = new Regex(partner);
            Match m2 = r2.Match(getTxt);
            GroupCollection gc2 = m2.Groups;
            getphone = gc2[0].Value;
            // Removing E-mail leaves the digits; on no match the empty value passes through
            // unchanged.
            getphone = getphone.Replace("E-mail", "");
            return getphone;
        }

        /// <summary>
        /// 从FoxMail内容中，获取手机
        /// </summary>
        /// <param name="getTxt"></param>
        /// <returns></returns>
        private string GetphoneZhaoPin1(string getTxt)
        {
            ClearHtml clearHtmlObj = new ClearHtml();
            string getphone = "";
            // First and most specific form: the number followed by 手机 in parentheses, where each
            // bracket may independently be half- or full-width, e.g. '13900000000（手机)'.
            string partner = "1[3456789]{1}[0-9]{9}[\\(（]{1}手机[\\)）]{1}";
            Regex r2 = new Regex(partner);
            Match m2 = r2.Match(getTxt);
            GroupCollection gc2 = m2.Groups;
            getphone = gc2[0].Value;            
            // These Trim checks decide whether the next pattern runs, so each later pattern is
            // tried only when every earlier one found nothing.
            if (getphone.Trim() != "")
            {
                // Removes both bracket forms and the label; the digits contain none of these
                // characters, so only the number is left.
                getphone = getphone.Replace("(", "").Replace(")", "").Replace("（", "").Replace("）", "").Replace("手机", "");
            }
            if (getphone.Trim() == "")
            {
                // Label before the number with an optional colon. This also catches
                // '手机13900000000' with no separator, but not '手机号13900000000', because 号 sits
                // between label and digits; the 手机号 pattern further down handles that case.
                partner = "手机[：:]{0,1}1[3456789]{1}[0-9]{9}";
                r2 = new Regex(partner);
                m2 = r2.Match(getTxt);
                gc2 = m2.Groups;
                getphone = gc2[0].Value;
                if (getphone.Trim() != "")
                { 
                    getphone = getphone.Replace("：", "").Replace(":", "").Replace("手机", "");
                }
                if (getphone.Trim() == "")
                {
                    // Third attempt: 联系方式 as the label, again with an optional colon.
                    partner = "联系方式[：:]{0,1}1[3456789]{1}[0-9]{9}";
                    r2 = new Regex(partner);
                    m2 = r2.Match(getTxt);
                    gc2 = m2.Groups;
                    getphone = gc2[0].Value;
                    if (getphone.Trim() != "")
                    {
                        getphone = getphone.Replace("：", "").Replace(":", "").Replace("联系方式", "");
                    }
                }
                if (getphone.Trim() == "")
                {
                    // Covers both 手机号 and 手机号码 with an optional colon; [码]{0,1} makes the single 码
                    // character optional.
                    partner = "手机号[码]{0,1}[：:]{0,1}1[3456789]{1}[0-9]{9}";
                    r2 = new Regex(partner);
                    m2 = r2.Match(getTxt);
                    gc2 = m2.Groups;
                    getphone = gc2[0].Value;
                    if (getphone.Trim() != "")
                    {
                        // Removing 手机号 and then any 码 handles both label spellings and leaves only
                        // digits.
                        getphone = getphone.Replace("：", "").Replace(":", "").Replace("手机号", "").Replace("码", "");
                    }
                }
                if (getphone.Trim() == "")
                {
                    // The class [电话方式]{2} matches any two characters drawn from 电, 话, 方 and 式 in
                    // any order, so both 电话 and 方式 qualify as a label here.
                    partner = "[电话方式]{2}[：:]{0,1}1[3456789]{1}[0-9]{9}";
                    r2 = new Regex(partner);
                    m2 = r2.Match(getTxt);
                    gc2 = m2.Groups;
                    getphone = gc2[0].Value;
                    if (getphone.Trim() != "")
                    {
                        getphone = getphone.Replace("：", "").Replace(":", "").Replace("电话", "").Replace("方式", "");
                    }
                }

            }            
            // Returns the stripped number from the first pattern that matched, or an empty string
            // when all five fail.
            return getphone;
        }

        /// <summary>
        /// 从FoxMail内容中，获取手机
        /// </summary>
        /// <param name="getTxt"></param>
        /// <returns></returns>
        private string GetphoneZhaoPin2(string getTxt)
        {
            ClearHtml clearHtmlObj = new ClearHtml();
            string getphone = "";
            // Same shape as the first pattern of GetphoneZhaoPin1 but with the English label
            // Mobile, matched case-sensitively; '13900000000(Mobile)' matches while '13900000000
            // (Mobile)' does not because of the space.
            string partner = "1[3456789]{1}[0-9]{9}[\\(（]{1}Mobile[\\)）]{1}";
            Regex r2 = new Regex(partner);
            Match m2 = r2.Match(getTxt);
            GroupCollection gc2 = m2.Groups;
            getphone = gc2[0].Value;
            // These Replace calls run even after a failed match, which simply leaves the empty
            // string as it is.
            getphone = getphone.Replace("(", "").Replace(")", "").Replace("（", "").Replace("）", "").Replace("Mobile", "");
            return getphone;
        }

        /// <summary>
        /// 从FoxMail内容中，获取手机
        /// </summary>
        /// <param name="getTxt"></param>
        /// <returns></returns>
        private string GetphoneZhaoPin5(string getTxt)
        {
            ClearHtml clearHtmlObj = new ClearHtml();
            string getphone = "";
            // Matches a number that is the whole text between a > and the next <, such as the
            // content of '<td>13900000000</td>'; any whitespace inside that content prevents the
            // match.
            string partner = "\\>1[3456789]{1}[0-9]{9}\\<";
            Regex r2 = new Regex(partner);
            Match m2 = r2.Match(getTxt);
            GroupCollection gc2 = m2.Groups;
            getphone = gc2[0].Value;
            // Dropping the two brackets leaves the bare number.
            getphone = getphone.Replace(">", "").Replace("<", "");
            if (getphone.Trim() == "")
            {
                // Fallback used only when the tag-bounded search found nothing: 手机, one colon and
                // any eleven digits, without the leading-1 and second-digit checks used by the
                // other patterns.
                partner = "手机[：\\:]{1}[0-9]{11}";
                r2 = new Regex(partner);
                m2 = r2.Match(getTxt);
                gc2 = m2.Groups;
                getphone = gc2[0].Value;
                // Only the label together with its colon is removed, which suffices because the
                // pattern requires one of these two prefixes.
                getphone = getphone.Replace("手机：", "").Replace("手机:", "");
            }
            return getphone;
        }

       
        /// <summary>
        /// 根据公司地址，获取城市
        /// </summary>
        /// <param name="strF4"></param>
        /// <returns></returns>
        private string GetCompanyCity(string strF4)
        {
            // resultcity is only the first array entry, not a default result; an address with no
            // listed city returns an empty string.
            string resultcity = "北京";
            string strCity1 = "上海";
            string strCity2 = "广州";
            string strCity3 = "深圳";
            string strCity4 = "天津";
            string strCity5 = "武汉";
            string strCity6 = "西安";
            string strCity7 = "成都";
            string strCity8 = "大连";
            string strCity9 = "长春";
            string strCity10 = "沈阳";
            string strCity11 = "南京";
            string strCity12 = "济南";
            string strCity13 = "青岛";
            string strCity14 = "杭州";
            string strCity15 = "苏州";
            string strCity16 = "无锡";
            string strCity17 = "宁波";
            string strCity18 = "重庆";
            string strCity19 = "郑州";
            string strCity20 = "长沙";
            string strCity21 = "福州";
            string strCity22 = "厦门";
            string strCity23 = "哈尔滨";
            string strCity24 = "石家庄";
            string strCity26 = "合肥";
            string strCity27 = "东莞";
            string strCity28 = "惠州";
            string strCity29 = "泉州";
            string strCity30 = "太原";
            string strCity31 = "昆明";
            string strCity32 = "烟台";
            string strCity33 = "佛山";
            string strCity34 = "南昌";
            string strCity35 = "贵阳";
            string strCity36 = "乌鲁木齐";
            string strCity37 = "呼和浩特";
            string strCity38 = "贵阳";
            string strCity39 = "兰州";
            string strCity40 = "海口";
            string strCity41 = "宁波";
            string strCity42 = "温州";
            string strCity43 = "厦门";
            string strCity44 = "大庆";
            string strCity45 = "珠海";
            string strCity46 = "中山";
            string strCity47 = "东莞";
            string strCity48 = "台州";
            string strCity49 = "泉州";
            string strCity50 = "汕头";
            string strCity51 = "无锡";
            string strCity52 = "苏州";
            string strCity53 = "徐州";
            string strCity54 = "湖州";
            string strCity55 = "湛江";
            string strCity56 = "烟台";
            string strCity57 = "淄博";
            string strCity58 = "潍坊";
            string strCity59 = "济宁";
            string strCity60 = "唐山";
            string strCity61 = "保定";
            string strCity62 = "大同";
            string strCity63 = "吉林";
            string strCity64 = "鞍山";
            string strCity65 = "齐齐哈尔";
            string strCity66 = "包头";
            string strCity67 = "柳州";
            string strCity68 = "株洲";
            string strCity69 = "南宁";
            string strCity70 = "常德";
            string strCity71 = "洛阳";
            string strCity72 = "宜昌";
            string strCity73 = "绵阳";
            string strCity74 = "襄樊";
            string strCity75 = "荆州";
            string strCity76 = "南阳";            
            
            // With an explicit size, the number of initializers must equal 76 or the code does not
            // compile, so adding or removing a name here means changing the size too.
            string[] CITY = new string[76]{resultcity,
                strCity1,
                strCity2,
                strCity3,
                strCity4,
                strCity5,
                strCity6,
                strCity7,
                strCity8,
                strCity9,
                strCity10,
                strCity11,
                strCity12,
                strCity13,
                strCity14,
                strCity15,
                strCity16,
                strCity17,
                strCity18,
                strCity19,
                strCity20,
                strCity21,
                strCity22,
                strCity23,
                strCity24,
                strCity26,
                strCity27,
                strCity28,
                strCity29,
                strCity30,
                strCity31,
                strCity32,
                strCity33,
                strCity34,
                strCity35,
                strCity36,
                strCity37,
                strCity38,
                strCity39,
                strCity40,
                strCity41,
                strCity42,
                strCity43,
                strCity44,
                strCity45,
                strCity46,
                strCity47,
                strCity48,
                strCity49,
                strCity50,
                strCity51,
                strCity52,
                strCity53,
                strCity54,
                strCity55,
                strCity56,
                strCity57,
                strCity58,
                strCity59,
                strCity60,
                strCity61,
                strCity62,
                strCity63,
                strCity64,
                strCity65,
                strCity66,
                strCity67,
                strCity68,
                strCity69,
                strCity70,
                strCity71,
                strCity72,    
                strCity73,
                strCity74,
                strCity75,
                strCity76
            };

            // Scans in array order and returns the first city contained anywhere in strF4, so list
            // order rather than position in the address decides: '上海路 北京市' yields 北京 because 北京 is
            // checked first.
            for (int i = 0; i < CITY.Length; i++)
            {
                // A null strF4 throws here; an empty one matches nothing and falls through to the
                // empty result.
                if (strF4.IndexOf(CITY[i].ToString()) >= 0)
                { 
                    // The list entry itself is returned, not text taken from strF4.
                    return CITY[i].Trim().ToString();
                }
            }

            return "";
        }
        /// <summary>
        /// 检索地区的位置,  用于智联简历解析
        /// </summary>
        /// <param name="strW"></param>
        /// <param name="strCity"></param>
        /// <returns></returns>
        private int GetResumeCityIndex(string strW, ref string strCity)
        {
            // Built fresh on each call; unlike GetCompanyCity's list it also contains 晋江.
            ArrayList al_City = new ArrayList();
            al_City.Add("北京");
            al_City.Add("上海");
            al_City.Add("广州");
            al_City.Add("成都");
            al_City.Add("大连");
            al_City.Add("南京");
            al_City.Add("深圳");
            al_City.Add("天津");
            al_City.Add("武汉");
            al_City.Add("西安");
            al_City.Add("长春");
            al_City.Add("沈阳");
            al_City.Add("济南");
            al_City.Add("青岛");
            al_City.Add("杭州");
            al_City.Add("苏州");
            al_City.Add("无锡");
            al_City.Add("宁波");
            al_City.Add("重庆");
            al_City.Add("郑州");
            al_City.Add("长沙");
            al_City.Add("福州");
            al_City.Add("厦门");
            al_City.Add("哈尔滨");
            al_City.Add("石家庄");
            al_City.Add("宁波");
            al_City.Add("合肥");
            al_City.Add("东莞");
            al_City.Add("惠州");
            al_City.Add("泉州");
            al_City.Add("太原");
            al_City.Add("海口");
            al_City.Add("昆明");
            al_City.Add("烟台");
            al_City.Add("佛山");
            al_City.Add("贵阳");
            al_City.Add("兰州");
            al_City.Add("温州");
            al_City.Add("南昌");
            al_City.Add("乌鲁木齐");
            al_City.Add("呼和浩特");
            al_City.Add("珠海");
            al_City.Add("中山");
            al_City.Add("烟台");
            al_City.Add("贵阳");
            al_City.Add("厦门");
            al_City.Add("大庆");
            al_City.Add("徐州");
            al_City.Add("湛江");
            al_City.Add("淄博");
            al_City.Add("东莞");
            al_City.Add("泉州");
            al_City.Add("汕头");
            al_City.Add("湖州");
            al_City.Add("唐山");
            al_City.Add("潍坊");
            al_City.Add("台州");
            al_City.Add("无锡");
            al_City.Add("苏州");
            al_City.Add("大同");
            al_City.Add("保定");
            al_City.Add("柳州");
            al_City.Add("济宁");
            al_City.Add("吉林");
            al_City.Add("鞍山");
            al_City.Add("齐齐哈尔");
            al_City.Add("包头");
            al_City.Add("株洲");
            al_City.Add("南宁");
            al_City.Add("常德");
            al_City.Add("洛阳");
            al_City.Add("宜昌");
            al_City.Add("绵阳");
            al_City.Add("襄樊");
            al_City.Add("荆州");
            al_City.Add("南阳");
            al_City.Add("晋江");

            // 999999 is the not-found value: if no city occurs in strW the method returns it and
            // leaves strCity as the caller passed it.
            int intCity = 999999;
            int intWork;
            foreach (string strCityA in al_City)
            {
                intWork = strW.IndexOf(strCityA);
                // Keeps the city with the smallest start index; the strict < means that at an
                // equal index the entry added earlier stays. Example: for '现居住于上海 户口北京', 北京 is
                // found at 9, then 上海 at 4 replaces it, so the method returns 4 and sets strCity
                // to 上海.
                if (intWork >= 0 && intWork < intCity)
                {
                    intCity = intWork;
                    strCity = strCityA;
                }
            }
            return intCity;
        }


        /// <summary>
        /// Returns a new ArrayList on each call, so a caller may add to or reorder it without
        /// affecting later calls; entries keep the order in which they are added, including two
        /// wordings of the 耐用消费品 category.
        /// </summary>
        public ArrayList GetZhaoPinIndustryList()
        { 
            ArrayList alIndustry=new ArrayList();
            alIndustry.Add("互联网/电子商务");
            alIndustry.Add("计算机软件");
            alIndustry.Add("IT服务(系统/数据/维护)");
            alIndustry.Add("电子技术/半导体/集成电路");
            alIndustry.Add("计算机硬件");
            alIndustry.Add("通信/电信/网络设备");
            alIndustry.Add("通信/电信运营、增值服务");
            alIndustry.Add("网络游戏");
            alIndustry.Add("基金/证券/期货/投资");
            alIndustry.Add("信托/担保/拍卖/典当");
            alIndustry.Add("房地产/建筑/建材/工程");
            alIndustry.Add("家居/室内设计/装饰装潢");
            alIndustry.Add("物业管理/商业中心");
            alIndustry.Add("专业服务/咨询(财会/法律/人力资源等)");
            alIndustry.Add("广告/会展/公关");
            alIndustry.Add("中介服务");
            alIndustry.Add("检验/检测/认证");
            alIndustry.Add("外包服务");
            alIndustry.Add("快速消费品（食品/饮料/烟酒/日化）");
            alIndustry.Add("耐用消费品（服饰/纺织/皮革/家具/家电）");
            alIndustry.Add("耐用消费品（服装服饰/纺织/皮革/家具/家电）");
            alIndustry.Add("贸易/进出口");
            alIndustry.Add("零售/批发");
            alIndustry.Add("租赁服务");
            alIndustry.Add("教育/培训/院校");
            alIndustry.Add("礼品/玩具/工艺美术/收藏品/奢侈品");
            alIndustry.Add("汽车/摩托车");
            alIndustry.Add("大型设备/机电设备/重工业");
            alIndustry.Add("加工制造（原料加工/模具）");
            alIndustry.Add("仪器仪表及工业自动化");
            alIndustry.Add("印刷/包装/造纸");
            alIndustry.Add("办公用品及设备");
            alIndustry.Add("医药/生物工程");
            alIndustry.Add("医疗设备/器械");
            alIndustry.Add("航空/航天研究与制造");
            alIndustry.Add("交通/运输");
            alIndustry.Add("物流/仓储");
            alIndustry.Add("医疗/护理/美容/保健/卫生服务");
            alIndustry.Add("酒店/餐饮旅游/度假");
            alIndustry.Add("媒体/出版/影视/文化传播");
            alIndustry.Add("娱乐/体育/休闲");
            alIndustry.Add("能源/矿产/采掘/冶炼");
            alIndustry.Add("石油/石化/化工");
            alIndustry.Add("电气/电力/水利");
            alIndustry.Add("环保");
            alIndustry.Add("政府/公共事业/非盈利机构");
            alIndustry.Add("学术/科研");
            alIndustry.Add("农/林/牧/渔");
            alIndustry.Add("跨领域经营");
            alIndustry.Add("其他");          
            return alIndustry;
        }


        /// <summary>
        /// Builds a new list of 63 category names on each call; some names equal those in
        /// GetZhaoPinIndustryList, while others use their own wording and punctuation, such as
        /// half-width parentheses.
        /// </summary>
        public ArrayList Get51JobIndustryList()
        { 
            ArrayList alIndustry = new ArrayList();
            alIndustry.Add("计算机软件");
            alIndustry.Add("计算机硬件");
            alIndustry.Add("计算机服务(系统、数据服务、维修)");
            alIndustry.Add("通信/电信/网络设备");
            alIndustry.Add("通信/电信运营、增值服务");
            alIndustry.Add("互联网/电子商务");
            alIndustry.Add("网络游戏");
            alIndustry.Add("电子技术/半导体/集成电路");
            alIndustry.Add("仪器仪表/工业自动化");
            alIndustry.Add("制药/生物工程");
            alIndustry.Add("会计/审计");
            alIndustry.Add("金融/投资/证券");
            alIndustry.Add("信托/担保/拍卖/典当");
            alIndustry.Add("贸易/进出口");
            alIndustry.Add("批发/零售");
            alIndustry.Add("快速消费品(食品、饮料、化妆品)");
            alIndustry.Add("服装/纺织/皮革");
            alIndustry.Add("家具/家电/玩具/礼品");
            alIndustry.Add("奢侈品/收藏品/工艺品/珠宝");
            alIndustry.Add("办公用品及设备");
            alIndustry.Add("机械/设备/重工");
            alIndustry.Add("医疗/护理/卫生");
            alIndustry.Add("医疗设备/器械");
            alIndustry.Add("广告");
            alIndustry.Add("公关/市场推广/会展");
            alIndustry.Add("影视/媒体/艺术/文化传播");
            alIndustry.Add("文字媒体/出版");
            alIndustry.Add("印刷/包装/造纸");
            alIndustry.Add("房地产");
            alIndustry.Add("建筑/建材/工程");
            alIndustry.Add("家居/室内设计/装潢");
            alIndustry.Add("物业管理/商业中心");
            alIndustry.Add("中介服务");
            alIndustry.Add("租赁服务");
            alIndustry.Add("专业服务(咨询、人力资源、财会)");
            alIndustry.Add("外包服务");
            alIndustry.Add("检测，认证");
            alIndustry.Add("法律");
            alIndustry.Add("教育/培训/院校");
            alIndustry.Add("学术/科研");
            alIndustry.Add("餐饮业");
            alIndustry.Add("酒店/旅游");
            alIndustry.Add("娱乐/休闲/体育");
            alIndustry.Add("美容/保健");
            alIndustry.Add("生活服务");
            alIndustry.Add("交通/运输/物流");
            alIndustry.Add("航天/航空");
            alIndustry.Add("石油/化工/矿产/地质");
            alIndustry.Add("采掘业/冶炼");
            alIndustry.Add("电气/电力/水利");
            alIndustry.Add("原材料和加工");
            alIndustry.Add("政府/公共事业");
            alIndustry.Add("非盈利机构");
            alIndustry.Add("环保");
            alIndustry.Add("农/林/牧/渔");
            alIndustry.Add("多元化业务集团公司");
            alIndustry.Add("其他行业");
            alIndustry.Add("房地产|");
            alIndustry.Add("银行");
            alIndustry.Add("保险");
            alIndustry.Add("新能源");
            alIndustry.Add("汽车");
            alIndustry.Add("汽车零配件");

            return alIndustry; 
        }

        /// <summary>
        /// Tests the title against a fixed chain of industry names and stops at the first one
        /// found; it writes that name to strIndustry and returns the title with every occurrence of
        /// the name removed. If no name is found, strIndustry keeps the caller's value and the
        /// title comes back unchanged.
        /// </summary>
        public string ZhaopinTitleReplaceIndustry(string strTitle,ref string strIndustry)
        {
            try
            {

                // Each test uses IndexOf(...) > 0, so a name counts only when some text precedes
                // it; a title that begins with the name at index 0 skips that branch. Example:
                // '销售经理 互联网/电子商务' sets strIndustry to 互联网/电子商务 and returns '销售经理 '.
                if (strTitle.IndexOf("互联网/电子商务") > 0)
                {
                    strIndustry = "互联网/电子商务";
                    strTitle = strTitle.Replace("互联网/电子商务", "");
                }
                else if (strTitle.IndexOf("计算机软件") > 0)
                {
                    strIndustry = "计算机软件";
                    strTitle = strTitle.Replace("计算机软件", "");
                }
                else if (strTitle.IndexOf("IT服务(系统/数据/维护)") > 0)
                {
                    strIndustry = "IT服务(系统/数据/维护)";
                    strTitle = strTitle.Replace("IT服务(系统/数据/维护)", "");
                }
                else if (strTitle.IndexOf("电子技术/半导体/集成电路") > 0)
                {
                    strIndustry = "电子技术/半导体/集成电路";
                    strTitle = strTitle.Replace("电子技术/半导体/集成电路", "");
                }
                else if (strTitle.IndexOf("计算机硬件") > 0)
                {
                    strIndustry = "计算机硬件";
                    strTitle = strTitle.Replace("计算机硬件", "");
                }
                else if (strTitle.IndexOf("通信/电信/网络设备") > 0)
                {
                    strIndustry = "通信/电信/网络设备";
                    strTitle = strTitle.Replace("通信/电信/网络设备", "");
                }
                else if (strTitle.IndexOf("通信/电信运营、增值服务") > 0)
                {
                    strIndustry = "通信/电信运营、增值服务";
                    strTitle = strTitle.Replace("通信/电信运营、增值服务", "");
                }
                else if (strTitle.IndexOf("网络游戏") > 0)
                {
                    strIndustry = "网络游戏";
                    strTitle = strTitle.Replace("网络游戏", "");
                }
                else if (strTitle.IndexOf("基金/证券/期货/投资") > 0)
                {
                    strIndustry = "基金/证券/期货/投资";
                    strTitle = strTitle.Replace("基金/证券/期货/投资", "");
                }
                else if (strTitle.IndexOf("保险") > 0)
                {
                    strIndustry = "保险";
                    strTitle = strTitle.Replace("保险", "");
                }
                else if (strTitle.IndexOf("银行") > 0)
                {
                    strIndustry = "银行";
                    strTitle = strTitle.Replace("银行", "");
                }
                else if (strTitle.IndexOf("信托/担保/拍卖/典当") > 0)
                {
                    strIndustry = "信托/担保/拍卖/典当";
                    strTitle = strTitle.Replace("信托/担保/拍卖/典当", "");
                }
                else if (strTitle.IndexOf("房地产/建筑/建材/工程") > 0)
                {
                    strIndustry = "房地产/建筑/建材/工程";
                    strTitle = strTitle.Replace("房地产/建筑/建材/工程", "");
                }
                else if (strTitle.IndexOf("家居/室内设计/装饰装潢") > 0)
                {
                    strIndustry = "家居/室内设计/装饰装潢";
                    strTitle = strTitle.Replace("家居/室内设计/装饰装潢", "");
                }
                else if (strTitle.IndexOf("物业管理/商业中心") > 0)
                {
                    strIndustry = "物业管理/商业中心";
                    strTitle = strTitle.Replace("物业管理/商业中心", "");
                }
                else if (strTitle.IndexOf("专业服务/咨询(财会/法律/人力资源等)") > 0)
                {
                    strIndustry = "专业服务/咨询(财会/法律/人力资源等)";
                    strTitle = strTitle.Replace("专业服务/咨询(财会/法律/人力资源等)", "");
                }
                else if (strTitle.IndexOf("广告/会展/公关") > 0)
                {
                    strIndustry = "广告/会展/公关";
                    strTitle = strTitle.Replace("广告/会展/公关", "");
                }
                else if (strTitle.IndexOf("中介服务") > 0)
                {
                    strIndustry = "中介服务";
                    strTitle = strTitle.Replace("中介服务", "");
                }
                else if (strTitle.IndexOf("检验/检测/认证") > 0)
                {
                    strIndustry = "检验/检测/认证";
                    strTitle = strTitle.Replace("检验/检测/认证", "");
                }
                else if (strTitle.IndexOf("外包服务") > 0)
                {
                    strIndustry = "外包服务";
                    strTitle = strTitle.Replace("外包服务", "");
                }
                else if (strTitle.IndexOf("快速消费品（食品/饮料/烟酒/日化）") > 0)
                {
                    strIndustry = "快速消费品（食品/饮料/烟酒/日化）";
                    strTitle = strTitle.Replace("快速消费品（食品/饮料/烟酒/日化）", "");
                }
                else if (strTitle.IndexOf("耐用消费品（服饰/纺织/皮革/家具/家电）") > 0)
                {
                    strIndustry = "耐用消费品（服饰/纺织/皮革/家具/家电）";
                    strTitle = strTitle.Replace("耐用消费品（服饰/纺织/皮革/家具/家电）", "");
                }
                else if (strTitle.IndexOf("贸易/进出口") > 0)
                {
                    strIndustry = "贸易/进出口";
                    strTitle = strTitle.Replace("贸易/进出口", "");
                }
                else if (strTitle.IndexOf("零售/批发") > 0)
                {
                    strIndustry = "零售/批发";
                    strTitle = strTitle.Replace("零售/批发", "");
                }
                else if (strTitle.IndexOf("租赁服务") > 0)
                {
                    strIndustry = "租赁服务";
                    strTitle = strTitle.Replace("租赁服务", "");
                }
                else if (strTitle.IndexOf("教育/培训/院校") > 0)
                {
                    strIndustry = "教育/培训/院校";
                    strTitle = strTitle.Replace("教育/培训/院校", "");
                }
                else if (strTitle.IndexOf("礼品/玩具/工艺美术/收藏品/奢侈品") > 0)
                {
                    strIndustry = "礼品/玩具/工艺美术/收藏品/奢侈品";
                    strTitle = strTitle.Replace("礼品/玩具/工艺美术/收藏品/奢侈品", "");
                }
                else if (strTitle.IndexOf("汽车/摩托车") > 0)
                {
                    strIndustry = "汽车/摩托车";
                    strTitle = strTitle.Replace("汽车/摩托车", "");
                }
                else if (strTitle.IndexOf("大型设备/机电设备/重工业") > 0)
                {
                    strIndustry = "大型设备/机电设备/重工业";
                    strTitle = strTitle.Replace("大型设备/机电设备/重工业", "");
                }
                else if (strTitle.IndexOf("加工制造（原料加工/模具）") > 0)
                {
                    strIndustry = "加工制造（原料加工/模具）";
                    strTitle = strTitle.Replace("加工制造（原料加工/模具）", "");
                }
                else if (strTitle.IndexOf("仪器仪表及工业自动化") > 0)
                {
                    strIndustry = "仪器仪表及工业自动化";
                    strTitle = strTitle.Replace("仪器仪表及工业自动化", "");
                }
                else if (strTitle.IndexOf("印刷/包装/造纸") > 0)
                {
                    strIndustry = "印刷/包装/造纸";
                    strTitle = strTitle.Replace("印刷/包装/造纸", "");
                }
                else if (strTitle.IndexOf("办公用品及设备") > 0)
                {
                    strIndustry = "办公用品及设备";
                    strTitle = strTitle.Replace("办公用品及设备", "");
                }
                else if (strTitle.IndexOf("医药/生物工程") > 0)
                {
                    strIndustry = "医药/生物工程";
                    strTitle = strTitle.Replace("医药/生物工程", "");
                }
                else if (strTitle.IndexOf("医疗设备/器械") > 0)
                {
                    strIndustry = "医疗设备/器械";
                    strTitle = strTitle.Replace("医疗设备/器械", "");
                }
                else if (strTitle.IndexOf("航空/航天研究与制造") > 0)
                {
                    strIndustry = "航空/航天研究与制造";
                    strTitle = strTitle.Replace("航空/航天研究与制造", "");
                }
                else if (strTitle.IndexOf("交通/运输") > 0)
                {
                    strIndustry = "交通/运输";
                    strTitle = strTitle.Replace("交通/运输", "");
                }
                else if (strTitle.IndexOf("物流/仓储") > 0)
                {
                    strIndustry = "物流/仓储";
                    strTitle = strTitle.Replace("物流/仓储", "");
                }
                else if (strTitle.IndexOf("医疗/护理/美容/保健/卫生服务") > 0)
                {
                    strIndustry = "医疗/护理/美容/保健/卫生服务";
                    strTitle = strTitle.Replace("医疗/护理/美容/保健/卫生服务", "");
                }
                else if (strTitle.IndexOf("酒店/餐饮旅游/度假") > 0)
                {
                    strIndustry = "酒店/餐饮旅游/度假";
                    strTitle = strTitle.Replace("酒店/餐饮旅游/度假", "");
                }
                else if (strTitle.IndexOf("酒店/餐饮") > 0)
                {
                    strIndustry = "酒店/餐饮";
                    strTitle = strTitle.Replace("酒店/餐饮", "");
                }
                else if (strTitle.IndexOf("旅游/度假") > 0)
                {
                    strIndustry = "旅游/度假";
                    strTitle = strTitle.Replace("旅游/度假", "");
                }
                else if (strTitle.IndexOf("媒体/出版/影视/文化传播") > 0)
                {
                    strIndustry = "媒体/出版/影视/文化传播";
                    strTitle = strTitle.Replace("媒体/出版/影视/文化传播", "");
                }
                else if (strTitle.IndexOf("娱乐/体育/休闲") > 0)
                {
                    strIndustry = "娱乐/体育/休闲";
                    strTitle = strTitle.Replace("娱乐/体育/休闲", "");
                }
                else if (strTitle.IndexOf("能源/矿产/采掘/冶炼") > 0)
                {
                    strIndustry = "能源/矿产/采掘/冶炼";
                    strTitle = strTitle.Replace("能源/矿产/采掘/冶炼", "");
                }
                else if (strTitle.IndexOf("石油/石化/化工") > 0)
                {
                    strIndustry = "石油/石化/化工";
                    strTitle = strTitle.Replace("石油/石化/化工", "");
                }
                else if (strTitle.IndexOf("电气/电力/水利") > 0)
                {
                    strIndustry = "电气/电力/水利";
                    strTitle = strTitle.Replace("电气/电力/水利", "");
                }
                else if (strTitle.IndexOf("环保") > 0)
                {
                    strIndustry = "环保";
                    strTitle = strTitle.Replace("环保", "");
                }
                else if (strTitle.IndexOf("政府/公共事业/非盈利机构") > 0)
                {
                    strIndustry = "政府/公共事业/非盈利机构";
                    strTitle = strTitle.Replace("政府/公共事业/非盈利机构", "");
                }
                else if (strTitle.IndexOf("学术/科研") > 0)
                {
                    strIndustry = "学术/科研";
                    strTitle = strTitle.Replace("学术/科研", "");
                }
                else if (strTitle.IndexOf("农/林/牧/渔") > 0)
                {
                    strIndustry = "农/林/牧/渔";
                    strTitle = strTitle.Replace("农/林/牧/渔", "");
                }
                else if (strTitle.IndexOf("跨领域经营") > 0)
                {
                    strIndustry = "跨领域经营";
                    strTitle = strTitle.Replace("跨领域经营", "");
                }
                else if (strTitle.IndexOf("其他") > 0)
                {
                    strIndustry = "其他";
                    strTitle = strTitle.Replace("其他", "");
                }

                // Because the chain is if/else, at most one industry name is removed from the
                // title per call.
                return strTitle;
            }
            catch (Exception)
            {
                // Any exception, such as the one a null strTitle raises at the first IndexOf,
                // lands here and the title is returned as it stood, so a null title comes back as
                // null.
                return strTitle;
            }
        }
    }
}
