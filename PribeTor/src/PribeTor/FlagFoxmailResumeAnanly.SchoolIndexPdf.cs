/*
 * Four methods check a text string against hard-coded lists of Chinese place, region and
 * university names, using plain String.IndexOf substring searches. One finds the earliest name
 * that directly follows a '§' character and writes that position to a ref int. Two return 1 or 0
 * for whether any name from their university lists occurs, after first rejecting text that
 * mentions continuing education or certain longer names ending in "电子科技大学". The fourth splits the
 * text at a qualifying place name into a leading part and the rest. The methods share no fields
 * and never call one another; each rebuilds its list on every call and swallows any exception, so
 * ref outputs keep the caller's values and the int methods return 0.
 */
using System;
using System.Collections;


namespace PribeTor            
{      
    public partial class FlagFoxmailResumeAnanly
    {
               

        /// <summary>
        /// Scans TW1strCompany for any listed name that directly follows a '§' character, and
        /// writes the smallest such position to iIndex. When nothing qualifies, or an exception
        /// occurs, the caller's iIndex is left as it was, so the caller must set a default before
        /// the call. Example: for "X§复旦大学§北京", "§复旦" is at 1 and "§北京" is at 6, so iIndex becomes
        /// 1. A marker at position 0 is never counted, because the test requires a position
        /// strictly greater than 0.
        /// </summary>
        private void ShoolBeginIndexForPDF(string TW1strCompany, ref int iIndex)
        {

            // Any exception, such as the NullReferenceException from calling IndexOf on a null
            // TW1strCompany, is swallowed by the empty catch below. Because iIndex is assigned
            // only after the loop finishes, a failure leaves it unchanged.
            try
            {


                // The list is rebuilt on every call. Its order does not affect the result, because
                // the loop keeps only the minimum position. An entry listed more than once yields
                // the same position each time, so repeats leave the outcome unchanged.
                System.Collections.ArrayList temp = new System.Collections.ArrayList();



                // Country names come first. Matching is by substring after the '§', so each entry
                // also matches longer text that starts with it; for example "§中国" is found at the
                // start of "§中国人民大学". Adding a short entry therefore widens what counts as a
                // match.
                temp.Add("中国");
                temp.Add("美国");
                temp.Add("日本");
                temp.Add("法国");
                temp.Add("英国");
                temp.Add("德国");
                temp.Add("印度");
                temp.Add("意大利");
                temp.Add("芬兰");

                temp.Add("瑞士");
                temp.Add("瑞典");
                temp.Add("挪威");
                temp.Add("丹麦");
                temp.Add("新西兰");
                temp.Add("加拿大");
                temp.Add("荷兰");
                temp.Add("澳大利亚");
                temp.Add("新加坡");
                temp.Add("韩国");

                // Further region and country names. Their place in the list makes no difference,
                // since only the smallest text position is kept.
                temp.Add("香港");
                temp.Add("台湾");
                temp.Add("巴西");
                temp.Add("俄罗斯");

                temp.Add("西班牙");
                temp.Add("瑞士");
                temp.Add("比利时");
                temp.Add("奥地利");

                // These two full names also appear in the School211 list. In this search they are
                // found like any other entry, and only when they sit directly after a '§'.
                temp.Add("第二军医大学");
                temp.Add("第四军医大学");

                // Short fragments such as these match any '§'-prefixed text that begins with them.
                // For example, "§华中" matches both "§华中科技大学" and "§华中师范大学", and it reports the
                // position of the '§'.
                temp.Add("东北");
                temp.Add("东华");
                temp.Add("对外经济贸易大学");
                temp.Add("河海");
                temp.Add("华北");
                temp.Add("华东");
                temp.Add("华南");
                temp.Add("华中");
                temp.Add("暨南");
                temp.Add("江南");
                temp.Add("石河子");
                temp.Add("西南");
                temp.Add("新疆");
                temp.Add("延边");
                temp.Add("长安");
                temp.Add("中南");
                temp.Add("中央");
                // This is the only entry given extra filtering inside the loop. It is dropped when
                // the text mentions continuing education, or when it contains a longer name ending
                // in it that is preceded by '州', '安' or '林'.
                temp.Add("电子科技大学");
                temp.Add("东北");
                temp.Add("东南");
                temp.Add("复旦");
                temp.Add("国防科技");
                temp.Add("华中");
                temp.Add("南开");
                temp.Add("清华");
                temp.Add("西北");
                temp.Add("中南");
                temp.Add("中山");


                // City names follow. Many of them repeat entries elsewhere in the list, which does
                // not change the result because only the smallest position is kept.
                temp.Add("北京");
                temp.Add("上海");
                temp.Add("广州");
                temp.Add("成都");
                temp.Add("大连");
                temp.Add("南京");
                temp.Add("深圳");
                temp.Add("天津");
                temp.Add("武汉");
                temp.Add("西安");
                temp.Add("长春");
                temp.Add("沈阳");
                temp.Add("济南");
                temp.Add("青岛");
                temp.Add("西宁");
                temp.Add("杭州");
                temp.Add("苏州");
                temp.Add("无锡");
                temp.Add("宁波");
                temp.Add("重庆");
                temp.Add("郑州");
                temp.Add("长沙");
                temp.Add("福州");
                temp.Add("厦门");
                temp.Add("哈尔滨");
                temp.Add("石家庄");
                temp.Add("宁波");
                temp.Add("合肥");
                temp.Add("东莞");
                temp.Add("惠州");
                temp.Add("泉州");
                temp.Add("太原");
                temp.Add("海口");
                temp.Add("昆明");
                temp.Add("烟台");
                temp.Add("佛山");
                temp.Add("贵阳");
                temp.Add("兰州");
                temp.Add("温州");
                temp.Add("南昌");
                temp.Add("乌鲁木齐");
                temp.Add("呼和浩特");
                temp.Add("珠海");
                temp.Add("中山");
                temp.Add("烟台");
                temp.Add("贵阳");
                temp.Add("厦门");
                temp.Add("大庆");
                temp.Add("徐州");
                temp.Add("湛江");

                temp.Add("淄博");
                temp.Add("东莞");
                temp.Add("泉州");
                temp.Add("汕头");
                temp.Add("湖州");
                temp.Add("唐山");
                temp.Add("潍坊");
                temp.Add("台州");
                temp.Add("无锡");
                temp.Add("苏州");
                temp.Add("大同");
                temp.Add("保定");
                temp.Add("柳州");
                temp.Add("济宁");
                temp.Add("吉林");
                temp.Add("鞍山");
                temp.Add("齐齐哈尔");
                temp.Add("包头");
                temp.Add("株洲");
                temp.Add("南宁");
                temp.Add("常德");
                temp.Add("洛阳");
                temp.Add("宜昌");
                temp.Add("绵阳");
                temp.Add("襄樊");
                temp.Add("荆州");

                temp.Add("南阳");
                temp.Add("晋江");
                temp.Add("青海");

                // Province-level names. The same characters can name both a province and a city,
                // as with "吉林". Every copy gives the same position, so the result is the same.
                temp.Add("河北");
                temp.Add("山西");
                temp.Add("辽宁");
                temp.Add("吉林");
                temp.Add("黑龙江");
                temp.Add("江苏");
                temp.Add("浙江");
                temp.Add("安徽");
                temp.Add("福建");
                temp.Add("江西");
                temp.Add("山东");
                temp.Add("河南");
                temp.Add("湖北");
                temp.Add("湖南");
                temp.Add("广东");
                temp.Add("海南");
                temp.Add("四川");
                temp.Add("贵州");
                temp.Add("云南");
                temp.Add("陕西");
                temp.Add("甘肃");
                temp.Add("青海");
                temp.Add("台湾");
                temp.Add("内蒙古");
                temp.Add("广西");
                temp.Add("西藏");
                temp.Add("宁夏");
                temp.Add("新疆");
                temp.Add("香港");
                temp.Add("澳门");

                // Blocks of city names, roughly grouped by province, continue from here. Each
                // block takes part in the same minimum search as every other entry.
                temp.Add("乌鲁木齐");
                temp.Add("克拉玛依");
                temp.Add("拉萨");
                temp.Add("银川");
                temp.Add("石嘴山");
                temp.Add("吴忠");
                temp.Add("固原");
                temp.Add("中卫");
                temp.Add("呼和浩特");
                temp.Add("包头");
                temp.Add("乌海");
                temp.Add("赤峰");
                temp.Add("通辽");
                temp.Add("鄂尔多斯");
                temp.Add("呼伦贝尔");
                temp.Add("巴彦淖尔");
                temp.Add("乌兰察布");

                temp.Add("南宁");
                temp.Add("柳州");
                temp.Add("桂林");
                temp.Add("梧州");
                temp.Add("北海");
                temp.Add("崇左");
                temp.Add("来宾");
                temp.Add("贺州");
                temp.Add("玉林");
                temp.Add("百色");
                temp.Add("河池");
                temp.Add("钦州");
                temp.Add("防城港");
                temp.Add("贵港");

                temp.Add("哈尔滨");
                temp.Add("大庆");
                temp.Add("齐齐哈尔");
                temp.Add("佳木斯");
                temp.Add("鸡西");
                temp.Add("鹤岗");
                temp.Add("双鸭山");
                temp.Add("牡丹江");
                temp.Add("伊春");
                temp.Add("七台河");
                temp.Add("黑河");
                temp.Add("绥化");

                temp.Add("长春");
                temp.Add("吉林");
                temp.Add("四平");
                temp.Add("辽源");
                temp.Add("通化");
                temp.Add("白山");
                temp.Add("松原");
                temp.Add("白城");

                temp.Add("沈阳");
                temp.Add("大连");
                temp.Add("鞍山");
                temp.Add("抚顺");
                temp.Add("本溪");
                temp.Add("丹东");
                temp.Add("锦州");
                temp.Add("营口");
                temp.Add("阜新");
                temp.Add("辽阳");
                temp.Add("盘锦");
                temp.Add("铁岭");
                temp.Add("朝阳");
                temp.Add("葫芦岛");

                temp.Add("石家庄");
                temp.Add("唐山");
                temp.Add("邯郸");
                temp.Add("秦皇岛");
                temp.Add("保定");
                temp.Add("张家口");
                temp.Add("承德");
                temp.Add("廊坊");
                temp.Add("沧州");
                temp.Add("衡水");
                temp.Add("邢台");

                temp.Add("济南");
                temp.Add("青岛");
                temp.Add("淄博");
                temp.Add("枣庄");
                temp.Add("东营");
                temp.Add("烟台");
                temp.Add("潍坊");
                temp.Add("济宁");
                temp.Add("泰安");
                temp.Add("威海");
                temp.Add("日照");
                temp.Add("莱芜");
                temp.Add("临沂");
                temp.Add("德州");
                temp.Add("聊城");
                temp.Add("菏泽");
                temp.Add("滨州");

                temp.Add("南京");
                temp.Add("镇江");
                temp.Add("常州");
                temp.Add("无锡");
                temp.Add("苏州");
                temp.Add("徐州");
                temp.Add("连云港");
                temp.Add("淮安");
                temp.Add("盐城");
                temp.Add("扬州");
                temp.Add("泰州");
                temp.Add("南通");
                temp.Add("宿迁");

                temp.Add("合肥");
                temp.Add("蚌埠");
                temp.Add("芜湖");
                temp.Add("淮南");
                temp.Add("亳州");
                temp.Add("阜阳");
                temp.Add("淮北");
                temp.Add("宿州");
                temp.Add("滁州");
                temp.Add("安庆");
                temp.Add("巢湖");
                temp.Add("马鞍山");
                temp.Add("宣城");
                temp.Add("黄山");
                temp.Add("池州");
                temp.Add("铜陵");


                temp.Add("福州");
                temp.Add("厦门");
                temp.Add("泉州");
                temp.Add("三明");
                temp.Add("南平");
                temp.Add("漳州");
                temp.Add("莆田");
                temp.Add("宁德");
                temp.Add("龙岩");

                temp.Add("广州");
                temp.Add("深圳");
                temp.Add("汕头");
                temp.Add("惠州");
                temp.Add("珠海");
                temp.Add("揭阳");
                temp.Add("佛山");
                temp.Add("河源");
                temp.Add("阳江");
                temp.Add("茂名");
                temp.Add("湛江");
                temp.Add("梅州");
                temp.Add("肇庆");
                temp.Add("韶关");
                temp.Add("潮州");
                temp.Add("东莞");
                temp.Add("中山");
                temp.Add("清远");
                temp.Add("江门");
                temp.Add("汕尾");
                temp.Add("云浮");

                temp.Add("海口");
                temp.Add("三亚");

                temp.Add("成都");
                temp.Add("绵阳");
                temp.Add("德阳");
                temp.Add("广元");
                temp.Add("自贡");
                temp.Add("攀枝花");
                temp.Add("乐山");
                temp.Add("南充");
                temp.Add("内江");
                temp.Add("遂宁");
                temp.Add("广安");
                temp.Add("泸州");
                temp.Add("达州");
                temp.Add("眉山");
                temp.Add("宜宾");
                temp.Add("雅安");
                temp.Add("资阳");

                temp.Add("长沙");
                temp.Add("株洲");
                temp.Add("湘潭");
                temp.Add("衡阳");
                temp.Add("岳阳");
                temp.Add("郴州");
                temp.Add("永州");
                temp.Add("邵阳");
                temp.Add("怀化");
                temp.Add("常德");
                temp.Add("益阳");
                temp.Add("张家界");
                temp.Add("娄底");


                temp.Add("武汉");
                temp.Add("襄樊");
                temp.Add("宜昌");
                temp.Add("黄石");
                temp.Add("鄂州");
                temp.Add("随州");
                temp.Add("荆州");
                temp.Add("荆门");
                temp.Add("十堰");
                temp.Add("孝感");
                temp.Add("黄冈");
                temp.Add("咸宁");

                temp.Add("郑州");
                temp.Add("洛阳");
                temp.Add("开封");
                temp.Add("漯河");
                temp.Add("安阳");
                temp.Add("新乡");
                temp.Add("周口");
                temp.Add("三门峡");
                temp.Add("焦作");
                temp.Add("平顶山");
                temp.Add("信阳");
                temp.Add("南阳");
                temp.Add("鹤壁");
                temp.Add("濮阳");
                temp.Add("许昌");
                temp.Add("商丘");
                temp.Add("驻马店");

                temp.Add("太原");
                temp.Add("大同");
                temp.Add("忻州");
                temp.Add("阳泉");
                temp.Add("长治");
                temp.Add("晋城");
                temp.Add("朔州");
                temp.Add("晋中");
                temp.Add("运城");
                temp.Add("临汾");
                temp.Add("吕梁");

                temp.Add("西安");
                temp.Add("咸阳");
                temp.Add("铜川");
                temp.Add("延安");
                temp.Add("宝鸡");
                temp.Add("渭南");
                temp.Add("汉中");
                temp.Add("安康");
                temp.Add("商洛");
                temp.Add("榆林");

                temp.Add("兰州");
                temp.Add("天水");
                temp.Add("平凉");
                temp.Add("酒泉");
                temp.Add("嘉峪关");

                temp.Add("金昌");
                temp.Add("白银");
                temp.Add("武威");
                temp.Add("张掖");
                temp.Add("庆阳");
                temp.Add("定西");
                temp.Add("陇南");

                temp.Add("西宁");

                temp.Add("南昌");
                temp.Add("九江");
                temp.Add("赣州");
                temp.Add("吉安");
                temp.Add("鹰潭");
                temp.Add("上饶");
                temp.Add("萍乡");
                temp.Add("景德镇");
                temp.Add("新余");
                temp.Add("宜春");
                temp.Add("抚州");

                // Smaller city names come last. Any entry added anywhere in this list is tested by
                // the same loop, with the same '§' and parenthesis rules.
                temp.Add("昆山");
                temp.Add("江阴");
                temp.Add("张家港");
                temp.Add("常熟");
                temp.Add("慈溪");
                temp.Add("太仓");
                temp.Add("晋江");
                temp.Add("宜兴");
                temp.Add("海城");
                temp.Add("龙口");
                temp.Add("义乌");
                temp.Add("诸暨");
                temp.Add("余姚");
                temp.Add("即墨");
                temp.Add("石狮");
                temp.Add("荣成");
                temp.Add("丹阳");
                temp.Add("迁安");
                // Last entry. As a fragment, "§同济" matches any text that continues after it.
                temp.Add("同济");


                // 9999 is the "nothing found" sentinel. The comparison below accepts only
                // positions smaller than the current minimum, so a marker at position 9999 or
                // later can never be chosen. The check after the loop treats an unchanged 9999 as
                // no match.
                int iMin = 9999;
                // Every entry is tested against the whole text, and the loop never stops early,
                // because an entry later in the list may occur earlier in the text.
                foreach (string citytemp in temp)
                {

                   // Three conditions must hold. First, "§" plus the name must occur after the
                   // first character and before the best position so far. Second, the name wrapped
                   // in ASCII parentheses must appear nowhere in the text. Third, the name wrapped
                   // in full-width parentheses must appear nowhere. Because the parenthesis tests
                   // look at the whole text, "(北京)" anywhere rejects the "北京" entry even if "§北京"
                   // occurs elsewhere. Only the first occurrence of "§" plus the name is used.
                   if ((TW1strCompany.IndexOf("§" + citytemp) > 0) && (TW1strCompany.IndexOf("§" + citytemp) < iMin)
                   && (TW1strCompany.IndexOf("(" + citytemp + ")") < 0)
                      && (TW1strCompany.IndexOf("（" + citytemp + "）") < 0))
                   {
                        // Extra exclusion for "电子科技大学": it is skipped if "继续教育" appears after
                        // position 0, or if the text contains "州电子科技大学", "安电子科技大学" or "林电子科技大学"
                        // anywhere. Example: "A§杭州电子科技大学" contains "州电子科技大学", so this entry is
                        // skipped. However, "§杭州" still matches at 1 through the "杭州" entry.
                        if (!(citytemp=="电子科技大学" && (TW1strCompany.IndexOf("继续教育") > 0 || TW1strCompany.IndexOf("州电子科技大学") >= 0 || TW1strCompany.IndexOf("安电子科技大学") >= 0 || TW1strCompany.IndexOf("林电子科技大学") >= 0)))
                        {
                        // Records the position of the '§' itself, not of the name, so the value
                        // written to iIndex points at the marker character.
                        iMin = TW1strCompany.IndexOf("§" + citytemp);
                    }
                   }

                   
                }

                // The minimum is written back only if it changed; otherwise the caller's iIndex
                // value survives.
                if (iMin != 9999)
                {
                    // Given the tests above, the value stored here is always between 1 and 9998.
                    iIndex = iMin;
                }

               
            }
            catch (System.Exception)
            {

                
            }



        }

        /// <summary>
        /// Returns 1 when TW1strCompany contains any name from the list below, anywhere including
        /// position 0, and 0 otherwise. It returns 0 early when "继续教育" appears after the first
        /// character, or when one of three longer names ending in "电子科技大学" appears. Without that
        /// early exit, the plain substring test would match those longer names through the shorter
        /// "电子科技大学" entry. A null argument throws inside the try, and the method ends with 0.
        /// </summary>
        public int School985(string TW1strCompany)
        {
            try
            {
                // Example: "杭州电子科技大学" contains the listed "电子科技大学", so without this check it would
                // return 1; here it returns 0. A text that begins with "继续教育" is not excluded,
                // because that test needs a position greater than 0.
                if (TW1strCompany.IndexOf("继续教育") > 0 || TW1strCompany.IndexOf("杭州电子科技大学") >= 0 || TW1strCompany.IndexOf("西安电子科技大学") >= 0 || TW1strCompany.IndexOf("桂林电子科技大学") >= 0)
                {
                    return 0;
                }
                // The list is built afresh on each call and scanned in order. The first name found
                // ends the scan, but every hit returns the same 1, so the order never changes the
                // result.
                foreach (string citytemp in new ArrayList {	"清华大学",
                                                            "北京大学",
                                                            "中国人民大学",
                                                            "北京理工大学",
                                                            "北京航空航天大学",
                                                            "中央民族大学",
                                                            "北京师范大学",
                                                            "中国农业大学",
                                                            "天津大学",
                                                            "南开大学",
                                                            "复旦大学",
                                                            "上海交通大学",
                                                            "同济大学",
                                                            "华东师范大学",
                                                            "重庆大学",
                                                            "四川大学",
                                                            "电子科技大学",
                                                            "湖南大学",
                                                            "国防科技大学",
                                                            "中南大学",
                                                            "厦门大学",
                                                            "中国科学技术大学",
                                                            "南京大学",
                                                            "东南大学",
                                                            "哈尔滨工业大学",
                                                            "浙江大学",
                                                            "西安交通大学",
                                                            "西北农林科技大学",
                                                            "西北工业大学",
                                                            "华中科技大学",
                                                            "武汉大学",
                                                            "中国海洋大学",
                                                            "山东大学",
                                                            "吉林大学",
                                                            "大连理工大学",
                                                            "东北大学",
                                                            "华南理工大学",
                                                            "中山大学",
                                                            "兰州大学",


                                                              }
                    )
                {
                    // The test uses >= 0, so a name at the very start of the text counts, unlike
                    // the '§' search, which requires a position greater than 0. A listed name also
                    // matches when it is embedded in any longer surrounding text.
                    if (TW1strCompany.IndexOf(citytemp) >= 0)
                    {
                        return 1;
                    }
                }
                // No listed name occurs in the text.
                return 0;
            }
            catch (System.Exception)
            {

            }

            // Reached only after a swallowed exception, such as one from a null TW1strCompany. The
            // failure comes back as 0, the same value as "no match".
            return 0;


        }
        /// <summary>
        /// Works the same way as School985 with a larger list: 1 if any listed name occurs
        /// anywhere, otherwise 0, and 0 after any exception. Its early exit skips only the 杭州 and
        /// 桂林 forms of "电子科技大学". "西安电子科技大学" is itself in this list, so text containing it returns 1
        /// here while School985 returns 0 for it.
        /// </summary>
        public int School211(string TW1strCompany)
        {
            try
            {
                // Example: "桂林电子科技大学" would match the listed "电子科技大学" and give 1, so it is cut off
                // here with 0. "继续教育" at position 0 is not caught, because that test is strictly
                // greater than 0.
                if (TW1strCompany.IndexOf("继续教育") > 0 || TW1strCompany.IndexOf("杭州电子科技大学") >= 0 || TW1strCompany.IndexOf("桂林电子科技大学") >= 0)
                {
                    return 0;
                }
                // Some names appear twice in this list. The first hit returns 1, so the repeats
                // have no effect on the result. The list is allocated on each call.
                foreach (string citytemp in new ArrayList {	"清华大学",
                                                            "中国人民大学",
                "北京工业大学",
                "北京理工大学",
                "北京化工大学",
                "中国农业大学",
                "中国传媒大学",
                "北京师范大学",
                "对外经济贸易大学",
                "北京外国语大学",
                "中国矿业大学",
                "中国政法大学",
                "华北电力大学",
                "北京大学",
                "北京交通大学",
                "北京航空航天大学",
                "北京科技大学",
                "北京邮电大学",
                "北京林业大学",
                "中央民族大学",
                "中央音乐学院",
                "北京中医药大学",
                "中国地质大学",
                "中国石油大学",
                "中央财经大学",
                "北京体育大学",
                "上海外国语大学",
                "华东师范大学",
                "东华大学",
                "华东理工大学",
                "上海交通大学",
                "复旦大学",
                "上海大学",
                "上海财经大学",
                "同济大学",
                "南开大学",
                "天津医科大学",
                "天津大学",
                "河北工业大学",
                "重庆大学",
                "西南大学",
                "华北电力大学",
                "太原理工大学",
                "内蒙古大学",
                "大连理工大学",
                "辽宁大学",
                "东北大学",
                "大连海事大学",
                "吉林大学",
                "延边大学",
                "东北师范大学",
                "哈尔滨工业大学",
                "东北农业大学",
                "哈尔滨工程大学",
                "东北林业大学",
                "南京大学",
                "苏州大学",
                "中国矿业大学",
                "河海大学",
                "江南大学",
                "南京航空航天大学",
                "东南大学",
                "南京师范大学",
                "中国药科大学",
                "南京理工大学",
                "南京农业大学",
                "浙江大学",
                "中国科学技术大学",
                "合肥工业大学",
                "安徽大学",
                "厦门大学",
                "福州大学",
                "南昌大学",
                "山东大学",
                "中国石油大学",
                "中国海洋大学",
                "郑州大学",
                "武汉大学",
                "武汉理工大学",
                "华中师范大学",
                "中国地质大学",
                "华中科技大学",
                "中南财经政法大学",
                "华中农业大学",
                "湖南大学",
                "湖南师范大学",
                "中南大学",
                "中山大学",
                "华南理工大学",
                "暨南大学",
                "华南师范大学",
                "广西大学",
                "四川大学",
                "电子科技大学",
                "西南财经大学",
                "西南交通大学",
                "四川农业大学",
                "云南大学",
                "贵州大学",
                "西北大学",
                "西北工业大学",
                "西北农林科技大学",
                "西安电子科技大学",
                "西安交通大学",
                "长安大学",
                "陕西师范大学",
                "兰州大学",
                "海南大学",
                "宁夏大学",
                "青海大学",
                "西藏大学",
                "新疆大学",
                "石河子大学",
            "第二军医大学",
            "国防科技大学",
            "第四军医大学",



                                                              }
                    )
                {
                    // As in School985, a match at position 0 counts. A listed name inside longer
                    // text also matches: "中国石油大学" is found in any string that contains those
                    // characters.
                    if (TW1strCompany.IndexOf(citytemp) >= 0)
                    {
                        return 1;
                    }
                }
                // None of the listed names occurs in the text.
                return 0;
            }
            catch (System.Exception)
            {

            }

            // Reached only after a swallowed exception, which is reported as 0.
            return 0;


        }

        /// <summary>
        /// Looks for a listed place or region name that qualifies. It must occur after the first
        /// character of TW1strCompany, must not be wrapped in or next to parentheses, and must not
        /// be followed by "公司", "分公司", "有限公司" or "办事处". For a qualifying name, strTitle gets the
        /// text before its first occurrence, and strCompany gets the text from there to the end.
        /// The loop never stops early, so when several names qualify, the one listed last wins, not
        /// the one earliest in the text. If no name qualifies, both ref strings keep the caller's
        /// values.
        /// </summary>
        private void CompanyCity(string TW1strCompany, ref string strCompany, ref string strTitle)
        {

            // A null TW1strCompany throws on the first IndexOf call, before either output is
            // written. The empty catch hides that exception, and the caller's strings stay as they
            // were.
            try
            {


                // List order matters here, unlike in the '§' search: a later entry that qualifies
                // overwrites the outputs of an earlier one. Example: if both "上海" and "华南"
                // qualify, the split happens at "华南", because that entry comes near the end of the
                // list, even if "上海" appears first in the text. Repeated entries just repeat the
                // same split.
                foreach (string citytemp in new ArrayList {	  "中国",
                                                                "北京",
                                                                "上海",
                                                                "广州",
                                                                "成都",
                                                                "大连",
                                                                "南京",
                                                                "深圳",
                                                                "天津",
                                                                "武汉",
                                                                "西安",
                                                                "长春",
                                                                "沈阳",
                                                                "济南",
                                                                "青岛",
                                                                "西宁",
                                                                "杭州",
                                                                "苏州",
                                                                "无锡",
                                                                "宁波",
                                                                "重庆",
                                                                "郑州",
                                                                "长沙",
                                                                "福州",
                                                                "厦门",

                                                                "哈尔滨",
                                                                "石家庄",
                                                                "宁波",
                                                                "合肥",
                                                                "东莞",
                                                                "惠州",
                                                                "泉州",
                                                                "太原",
                                                                "海口",
                                                                "昆明",
                                                                "烟台",
                                                                "佛山",
                                                                "贵阳",
                                                                "兰州",
                                                                "温州",
                                                                "南昌",
                                                                "乌鲁木齐",
                                                                "呼和浩特",
                                                                "珠海",
                                                                "中山",

                                                                "烟台",
                                                                "贵阳",
                                                                "厦门",
                                                                "大庆",
                                                                "徐州",
                                                                "湛江",
                                                                "淄博",
                                                                "东莞",
                                                                "泉州",
                                                                "汕头",
                                                                "湖州",
                                                                "唐山",
                                                                "潍坊",
                                                                "台州",
                                                                "无锡",
                                                                "苏州",
                                                                "大同",
                                                                "保定",
                                                                "柳州",
                                                                "济宁",
                                                                "吉林",
                                                                "鞍山",
                                                                "齐齐哈尔",
                                                                "包头",
                                                                "株洲",
                                                                "南宁",
                                                                "常德",
                                                                "洛阳",
                                                                "宜昌",
                                                                "绵阳",
                                                                "襄樊",
                                                                "荆州",
                                                                "南阳",
                                                                "晋江",
                                                                "青海",
                                                                "河北",
                                                                "山西",
                                                                "辽宁",
                                                                "吉林",
                                                                "黑龙江",
                                                                "江苏",
                                                                "浙江",
                                                                "安徽",
                                                                "福建",
                                                                "江西",
                                                                "山东",
                                                                "河南",
                                                                "湖北",
                                                                "湖南",
                                                                "广东",
                                                                "海南",
                                                                "四川",
                                                                "贵州",
                                                                "云南",
                                                                "陕西",
                                                                "甘肃",
                                                                "青海",
                                                                "台湾",
                                                                "内蒙古",
                                                                "广西",
                                                                "西藏",
                                                                "宁夏",
                                                                "新疆",
                                                                "香港",
                                                                "澳门",
                                                                "乌鲁木齐",
                                                                "克拉玛依",
                                                                "拉萨",
                                                                "银川",
                                                                "石嘴山",
                                                                "吴忠",
                                                                "固原",
                                                                "中卫",
                                                                "呼和浩特",
                                                                "包头",
                                                                "乌海",
                                                                "赤峰",
                                                                "通辽",
                                                                "鄂尔多斯",
                                                                "呼伦贝尔",
                                                                "巴彦淖尔",
                                                                "乌兰察布",
                                                                "南宁",
                                                                "柳州",
                                                                "桂林",
                                                                "梧州",
                                                                "北海",
                                                                "崇左",
                                                                "来宾",
                                                                "贺州",
                                                                "玉林",
                                                                "百色",
                                                                "河池",
                                                                "钦州",
                                                                "防城港",
                                                                "贵港",
                                                                "哈尔滨",
                                                                "大庆",
                                                                "齐齐哈尔",
                                                                "佳木斯",
                                                                "鸡西",
                                                                "鹤岗",
                                                                "双鸭山",
                                                                "牡丹江",
                                                                "伊春",
                                                                "七台河",
                                                                "黑河",
                                                                "绥化",
                                                                "长春",
                                                                "吉林",
                                                                "四平",
                                                                "辽源",
                                                                "通化",
                                                                "白山",
                                                                "松原",
                                                                "白城",
                                                                "沈阳",
                                                                "大连",
                                                                "鞍山",
                                                                "抚顺",
                                                                "本溪",
                                                                "丹东",
                                                                "锦州",
                                                                "营口",
                                                                "阜新",
                                                                "辽阳",
                                                                "盘锦",
                                                                "铁岭",
                                                                "朝阳",
                                                                "葫芦岛",
                                                                "石家庄",
                                                                "唐山",
                                                                "邯郸",
                                                                "秦皇岛",
                                                                "保定",
                                                                "张家口",
                                                                "承德",
                                                                "廊坊",
                                                                "沧州",
                                                                "衡水",
                                                                "邢台",
                                                                "济南",
                                                                "青岛",
                                                                "淄博",
                                                                "枣庄",
                                                                "东营",
                                                                "烟台",
                                                                "潍坊",
                                                                "济宁",
                                                                "泰安",
                                                                "威海",
                                                                "日照",
                                                                "莱芜",
                                                                "临沂",
                                                                "德州",
                                                                "聊城",
                                                                "菏泽",
                                                                "滨州",
                                                                "南京",
                                                                "镇江",
                                                                "常州",
                                                                "无锡",
                                                                "苏州",
                                                                "徐州",
                                                                "连云港",
                                                                "淮安",
                                                                "盐城",
                                                                "扬州",
                                                                "泰州",
                                                                "南通",
                                                                "宿迁",
                                                                "合肥",
                                                                "蚌埠",
                                                                "芜湖",
                                                                "淮南",
                                                                "亳州",
                                                                "阜阳",
                                                                "淮北",
                                                                "宿州",
                                                                "滁州",
                                                                "安庆",
                                                                "巢湖",
                                                                "马鞍山",
                                                                "宣城",
                                                                "黄山",
                                                                "池州",
                                                                "铜陵",
                                                                "福州",
                                                                "厦门",
                                                                "泉州",
                                                                "三明",
                                                                "南平",
                                                                "漳州",
                                                                "莆田",
                                                                "宁德",
                                                                "龙岩",
                                                                "广州",
                                                                "深圳",
                                                                "汕头",
                                                                "惠州",
                                                                "珠海",
                                                                "揭阳",
                                                                "佛山",
                                                                "河源",
                                                                "阳江",
                                                                "茂名",
                                                                "湛江",
                                                                "梅州",
                                                                "肇庆",
                                                                "韶关",
                                                                "潮州",
                                                                "东莞",
                                                                "中山",
                                                                "清远",
                                                                "江门",
                                                                "汕尾",
                                                                "云浮",
                                                                "海口",
                                                                "三亚",
                                                                "成都",
                                                                "绵阳",
                                                                "德阳",
                                                                "广元",
                                                                "自贡",
                                                                "攀枝花",
                                                                "乐山",
                                                                "南充",
                                                                "内江",
                                                                "遂宁",
                                                                "广安",
                                                                "泸州",
                                                                "达州",
                                                                "眉山",
                                                                "宜宾",
                                                                "雅安",
                                                                "资阳",
                                                                "长沙",
                                                                "株洲",
                                                                "湘潭",
                                                                "衡阳",
                                                                "岳阳",
                                                                "郴州",
                                                                "永州",
                                                                "邵阳",
                                                                "怀化",
                                                                "常德",
                                                                "益阳",
                                                                "张家界",
                                                                "娄底",
                                                                "武汉",
                                                                "襄樊",
                                                                "宜昌",
                                                                "黄石",
                                                                "鄂州",
                                                                "随州",
                                                                "荆州",
                                                                "荆门",
                                                                "十堰",
                                                                "孝感",
                                                                "黄冈",
                                                                "咸宁",
                                                                "郑州",
                                                                "洛阳",
                                                                "开封",
                                                                "漯河",
                                                                "安阳",
                                                                "新乡",
                                                                "周口",
                                                                "三门峡",
                                                                "焦作",
                                                                "平顶山",
                                                                "信阳",
                                                                "南阳",
                                                                "鹤壁",
                                                                "濮阳",
                                                                "许昌",
                                                                "商丘",
                                                                "驻马店",
                                                                "太原",
                                                                "大同",
                                                                "忻州",
                                                                "阳泉",
                                                                "长治",
                                                                "晋城",
                                                                "朔州",
                                                                "晋中",
                                                                "运城",
                                                                "临汾",
                                                                "吕梁",
                                                                "西安",
                                                                "咸阳",
                                                                "铜川",
                                                                "延安",
                                                                "宝鸡",
                                                                "渭南",
                                                                "汉中",
                                                                "安康",
                                                                "商洛",
                                                                "榆林",
                                                                "兰州",
                                                                "天水",
                                                                "平凉",
                                                                "酒泉",
                                                                "嘉峪关",
                                                                "金昌",
                                                                "白银",
                                                                "武威",
                                                                "张掖",
                                                                "庆阳",
                                                                "定西",
                                                                "陇南",
                                                                "西宁",
                                                                "南昌",
                                                                "九江",
                                                                "赣州",
                                                                "吉安",
                                                                "鹰潭",
                                                                "上饶",
                                                                "萍乡",
                                                                "景德镇",
                                                                "新余",
                                                                "宜春",
                                                                "抚州",
                                                                "昆山",
                                                                "江阴",
                                                                "张家港",
                                                                "常熟",
                                                                "慈溪",
                                                                "太仓",
                                                                "晋江",
                                                                "宜兴",
                                                                "海城",
                                                                "龙口",
                                                                "义乌",
                                                                "诸暨",
                                                                "余姚",
                                                                "即墨",
                                                                "石狮",
                                                                "荣成",
                                                                "丹阳",
                                                                "迁安",
                                                                "华南",
                                                                "华中",
                                                                "华北",
                                                                "华东",
                                                                "华西",


                                                              }
                    )
                {
                    // Each exclusion test looks for its pattern anywhere in the whole text, while
                    // the split below uses only the first occurrence of the name. Example: in
                    // "经理北京(北京)", "北京" is at 2 but "(北京" is also present, so this entry is
                    // rejected. The "有限公司" test uses <= 0 but still rejects any occurrence. An
                    // occurrence at position 0 would put the bare name at 0 too, and the first
                    // test already rules that out.
                    if ((TW1strCompany.IndexOf(citytemp) > 0)
                        && (TW1strCompany.IndexOf("(" + citytemp) < 0)
                        && (TW1strCompany.IndexOf(citytemp + ")") < 0)
                        && (TW1strCompany.IndexOf("（" + citytemp) < 0)
                        && (TW1strCompany.IndexOf(citytemp + "）") < 0)
                        && (TW1strCompany.IndexOf(citytemp + "公司") < 0)
                      && (TW1strCompany.IndexOf(citytemp + "分公司") < 0)
                      && (TW1strCompany.IndexOf(citytemp + "办事处") < 0)
                        && (TW1strCompany.IndexOf(citytemp + "有限公司") <= 0
                        && TW1strCompany.IndexOf(citytemp + "分公司") <= 0
                        && TW1strCompany.IndexOf(citytemp + "公司") <= 0))
                    {

                        // i is greater than 0 here, as the first condition guarantees. So strTitle
                        // below is never empty, and neither Substring call can go out of range.
                        int i = TW1strCompany.IndexOf(citytemp);
                        // Takes everything from the name to the end; Length - i is exactly the
                        // remaining length, so this equals Substring(i). Example: for "经理上海", i is
                        // 2 and strTemp is "上海".
                        string strTemp = TW1strCompany.Substring(i, TW1strCompany.Length - i);
                        // Text before the name; in the example above this is "经理".
                        strTitle = TW1strCompany.Substring(0, i);

                        // Assigned for every qualifying entry, so a later qualifying entry in the
                        // list replaces this value and strTitle together.
                        strCompany = strTemp;
                    }
                }

               

            }
            catch (System.Exception)
            {

            }
        }


    }
}
