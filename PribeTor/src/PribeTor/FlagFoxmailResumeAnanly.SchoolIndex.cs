/*
 * Finds the earliest position, after the first character, at which any of a fixed set of
 * place-name or school-name fragments begins in a text, and returns that position through the ref
 * parameter. The single method builds the fragment list on every call, walks it once, and keeps
 * the smallest qualifying offset. A fragment is ignored if its first occurrence is at offset 0, if
 * it occurs anywhere inside ASCII or full-width parentheses, or, for one school name, if certain
 * prefixes or a keyword are present. When nothing qualifies, or an exception occurs, the caller's
 * value is left as it was, so the caller must set its own default before calling.
 */
using System;
using System.Collections;

namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
      
        /// <summary>
        /// 获取学校的引索
        /// </summary>
        private void ShoolBeginIndex(string TW1strCompany, ref int iIndex)
        {
            // Any exception is swallowed by the empty catch below, including the
            // NullReferenceException thrown when TW1strCompany is null. Because iIndex is written
            // only after the loop finishes, a failure at any point returns quietly and leaves
            // iIndex exactly as the caller passed it.
            try
            {
                // The list is rebuilt on each call and holds country and region names, school-name
                // fragments, city names and province names. Each entry is tested on its own, and
                // only an offset comes back. Neither the order of entries nor their repeats (瑞士,
                // 东北, 中山 and others appear more than once) can change the result. Adding an entry
                // can only move the result earlier, and removing one can only move it later or
                // leave no match.
                ArrayList aers_Flag = new ArrayList();
                aers_Flag.Add("中国");
                aers_Flag.Add("美国");
                aers_Flag.Add("日本");
                aers_Flag.Add("法国");
                aers_Flag.Add("英国");
                aers_Flag.Add("德国");
                aers_Flag.Add("印度");
                aers_Flag.Add("意大利");
                aers_Flag.Add("芬兰");
                aers_Flag.Add("瑞士");
                aers_Flag.Add("瑞典");
                aers_Flag.Add("挪威");
                aers_Flag.Add("丹麦");
                aers_Flag.Add("新西兰");
                aers_Flag.Add("加拿大");
                aers_Flag.Add("荷兰");
                aers_Flag.Add("澳大利亚");
                aers_Flag.Add("新加坡");
                aers_Flag.Add("韩国");
                aers_Flag.Add("香港");
                aers_Flag.Add("台湾");
                aers_Flag.Add("巴西");
                aers_Flag.Add("俄罗斯");
                aers_Flag.Add("西班牙");
                aers_Flag.Add("瑞士");
                aers_Flag.Add("比利时");
                aers_Flag.Add("奥地利");
                // From here the entries are parts of school names rather than place names. Long
                // ones such as 第二军医大学 match only the full name, while short ones such as 华东 or 西南
                // match wherever those two characters occur, including inside longer words.
                aers_Flag.Add("第二军医大学");
                aers_Flag.Add("第四军医大学");
                aers_Flag.Add("东北");
                aers_Flag.Add("东华");
                aers_Flag.Add("对外经济贸易大学");
                aers_Flag.Add("河海");
                aers_Flag.Add("华北");
                aers_Flag.Add("华东");
                aers_Flag.Add("华南");
                aers_Flag.Add("华中");
                aers_Flag.Add("暨南");
                aers_Flag.Add("江南");
                aers_Flag.Add("石河子");
                aers_Flag.Add("西南");
                aers_Flag.Add("新疆");
                aers_Flag.Add("延边");
                aers_Flag.Add("长安");
                aers_Flag.Add("中南");
                aers_Flag.Add("中央");
                // This is the only entry that gets extra handling in the loop below. It is skipped
                // when certain prefixes or a keyword are present.
                aers_Flag.Add("电子科技大学");
                aers_Flag.Add("东北");
                aers_Flag.Add("东南");
                aers_Flag.Add("复旦");
                aers_Flag.Add("国防科技");
                aers_Flag.Add("华中");
                aers_Flag.Add("南开");
                aers_Flag.Add("清华");
                aers_Flag.Add("西北");
                aers_Flag.Add("中南");
                aers_Flag.Add("中山");
                // From here the entries are city names, followed by province-level names from 河北
                // onward and then more groups of cities. A city or province name can set the
                // position just as a school name can, as long as it passes the checks in the loop.
                aers_Flag.Add("北京");
                aers_Flag.Add("上海");
                aers_Flag.Add("广州");
                aers_Flag.Add("成都");
                aers_Flag.Add("大连");
                aers_Flag.Add("南京");
                aers_Flag.Add("深圳");
                aers_Flag.Add("天津");
                aers_Flag.Add("武汉");
                aers_Flag.Add("西安");
                aers_Flag.Add("长春");
                aers_Flag.Add("沈阳");
                aers_Flag.Add("济南");
                aers_Flag.Add("青岛");
                aers_Flag.Add("西宁");
                aers_Flag.Add("杭州");
                aers_Flag.Add("苏州");
                aers_Flag.Add("无锡");
                aers_Flag.Add("宁波");
                aers_Flag.Add("重庆");
                aers_Flag.Add("郑州");
                aers_Flag.Add("长沙");
                aers_Flag.Add("福州");
                aers_Flag.Add("厦门");
                aers_Flag.Add("哈尔滨");
                aers_Flag.Add("石家庄");
                aers_Flag.Add("宁波");
                aers_Flag.Add("合肥");
                aers_Flag.Add("东莞");
                aers_Flag.Add("惠州");
                aers_Flag.Add("泉州");
                aers_Flag.Add("太原");
                aers_Flag.Add("海口");
                aers_Flag.Add("昆明");
                aers_Flag.Add("烟台");
                aers_Flag.Add("佛山");
                aers_Flag.Add("贵阳");
                aers_Flag.Add("兰州");
                aers_Flag.Add("温州");
                aers_Flag.Add("南昌");
                aers_Flag.Add("乌鲁木齐");
                aers_Flag.Add("呼和浩特");
                aers_Flag.Add("珠海");
                aers_Flag.Add("中山");
                aers_Flag.Add("烟台");
                aers_Flag.Add("贵阳");
                aers_Flag.Add("厦门");
                aers_Flag.Add("大庆");
                aers_Flag.Add("徐州");
                aers_Flag.Add("湛江");
                aers_Flag.Add("淄博");
                aers_Flag.Add("东莞");
                aers_Flag.Add("泉州");
                aers_Flag.Add("汕头");
                aers_Flag.Add("湖州");
                aers_Flag.Add("唐山");
                aers_Flag.Add("潍坊");
                aers_Flag.Add("台州");
                aers_Flag.Add("无锡");
                aers_Flag.Add("苏州");
                aers_Flag.Add("大同");
                aers_Flag.Add("保定");
                aers_Flag.Add("柳州");
                aers_Flag.Add("济宁");
                aers_Flag.Add("吉林");
                aers_Flag.Add("鞍山");
                aers_Flag.Add("齐齐哈尔");
                aers_Flag.Add("包头");
                aers_Flag.Add("株洲");
                aers_Flag.Add("南宁");
                aers_Flag.Add("常德");
                aers_Flag.Add("洛阳");
                aers_Flag.Add("宜昌");
                aers_Flag.Add("绵阳");
                aers_Flag.Add("襄樊");
                aers_Flag.Add("荆州");
                aers_Flag.Add("南阳");
                aers_Flag.Add("晋江");
                aers_Flag.Add("青海");
                aers_Flag.Add("河北");
                aers_Flag.Add("山西");
                aers_Flag.Add("辽宁");
                aers_Flag.Add("吉林");
                aers_Flag.Add("黑龙江");
                aers_Flag.Add("江苏");
                aers_Flag.Add("浙江");
                aers_Flag.Add("安徽");
                aers_Flag.Add("福建");
                aers_Flag.Add("江西");
                aers_Flag.Add("山东");
                aers_Flag.Add("河南");
                aers_Flag.Add("湖北");
                aers_Flag.Add("湖南");
                aers_Flag.Add("广东");
                aers_Flag.Add("海南");
                aers_Flag.Add("四川");
                aers_Flag.Add("贵州");
                aers_Flag.Add("云南");
                aers_Flag.Add("陕西");
                aers_Flag.Add("甘肃");
                aers_Flag.Add("青海");
                aers_Flag.Add("台湾");
                aers_Flag.Add("内蒙古");
                aers_Flag.Add("广西");
                aers_Flag.Add("西藏");
                aers_Flag.Add("宁夏");
                aers_Flag.Add("新疆");
                aers_Flag.Add("香港");
                aers_Flag.Add("澳门");
                aers_Flag.Add("乌鲁木齐");
                aers_Flag.Add("克拉玛依");
                aers_Flag.Add("拉萨");
                aers_Flag.Add("银川");
                aers_Flag.Add("石嘴山");
                aers_Flag.Add("吴忠");
                aers_Flag.Add("固原");
                aers_Flag.Add("中卫");
                aers_Flag.Add("呼和浩特");
                aers_Flag.Add("包头");
                aers_Flag.Add("乌海");
                aers_Flag.Add("赤峰");
                aers_Flag.Add("通辽");
                aers_Flag.Add("鄂尔多斯");
                aers_Flag.Add("呼伦贝尔");
                aers_Flag.Add("巴彦淖尔");
                aers_Flag.Add("乌兰察布");
                aers_Flag.Add("南宁");
                aers_Flag.Add("柳州");
                aers_Flag.Add("桂林");
                aers_Flag.Add("梧州");
                aers_Flag.Add("北海");
                aers_Flag.Add("崇左");
                aers_Flag.Add("来宾");
                aers_Flag.Add("贺州");
                aers_Flag.Add("玉林");
                aers_Flag.Add("百色");
                aers_Flag.Add("河池");
                aers_Flag.Add("钦州");
                aers_Flag.Add("防城港");
                aers_Flag.Add("贵港");
                aers_Flag.Add("哈尔滨");
                aers_Flag.Add("大庆");
                aers_Flag.Add("齐齐哈尔");
                aers_Flag.Add("佳木斯");
                aers_Flag.Add("鸡西");
                aers_Flag.Add("鹤岗");
                aers_Flag.Add("双鸭山");
                aers_Flag.Add("牡丹江");
                aers_Flag.Add("伊春");
                aers_Flag.Add("七台河");
                aers_Flag.Add("黑河");
                aers_Flag.Add("绥化");
                aers_Flag.Add("长春");
                aers_Flag.Add("吉林");
                aers_Flag.Add("四平");
                aers_Flag.Add("辽源");
                aers_Flag.Add("通化");
                aers_Flag.Add("白山");
                aers_Flag.Add("松原");
                aers_Flag.Add("白城");
                aers_Flag.Add("沈阳");
                aers_Flag.Add("大连");
                aers_Flag.Add("鞍山");
                aers_Flag.Add("抚顺");
                aers_Flag.Add("本溪");
                aers_Flag.Add("丹东");
                aers_Flag.Add("锦州");
                aers_Flag.Add("营口");
                aers_Flag.Add("阜新");
                aers_Flag.Add("辽阳");
                aers_Flag.Add("盘锦");
                aers_Flag.Add("铁岭");
                aers_Flag.Add("朝阳");
                aers_Flag.Add("葫芦岛");
                aers_Flag.Add("石家庄");
                aers_Flag.Add("唐山");
                aers_Flag.Add("邯郸");
                aers_Flag.Add("秦皇岛");
                aers_Flag.Add("保定");
                aers_Flag.Add("张家口");
                aers_Flag.Add("承德");
                aers_Flag.Add("廊坊");
                aers_Flag.Add("沧州");
                aers_Flag.Add("衡水");
                aers_Flag.Add("邢台");
                aers_Flag.Add("济南");
                aers_Flag.Add("青岛");
                aers_Flag.Add("淄博");
                aers_Flag.Add("枣庄");
                aers_Flag.Add("东营");
                aers_Flag.Add("烟台");
                aers_Flag.Add("潍坊");
                aers_Flag.Add("济宁");
                aers_Flag.Add("泰安");
                aers_Flag.Add("威海");
                aers_Flag.Add("日照");
                aers_Flag.Add("莱芜");
                aers_Flag.Add("临沂");
                aers_Flag.Add("德州");
                aers_Flag.Add("聊城");
                aers_Flag.Add("菏泽");
                aers_Flag.Add("滨州");
                aers_Flag.Add("南京");
                aers_Flag.Add("镇江");
                aers_Flag.Add("常州");
                aers_Flag.Add("无锡");
                aers_Flag.Add("苏州");
                aers_Flag.Add("徐州");
                aers_Flag.Add("连云港");
                aers_Flag.Add("淮安");
                aers_Flag.Add("盐城");
                aers_Flag.Add("扬州");
                aers_Flag.Add("泰州");
                aers_Flag.Add("南通");
                aers_Flag.Add("宿迁");
                aers_Flag.Add("合肥");
                aers_Flag.Add("蚌埠");
                aers_Flag.Add("芜湖");
                aers_Flag.Add("淮南");
                aers_Flag.Add("亳州");
                aers_Flag.Add("阜阳");
                aers_Flag.Add("淮北");
                aers_Flag.Add("宿州");
                aers_Flag.Add("滁州");
                aers_Flag.Add("安庆");
                aers_Flag.Add("巢湖");
                aers_Flag.Add("马鞍山");
                aers_Flag.Add("宣城");
                aers_Flag.Add("黄山");
                aers_Flag.Add("池州");
                aers_Flag.Add("铜陵");
                aers_Flag.Add("福州");
                aers_Flag.Add("厦门");
                aers_Flag.Add("泉州");
                aers_Flag.Add("三明");
                aers_Flag.Add("南平");
                aers_Flag.Add("漳州");
                aers_Flag.Add("莆田");
                aers_Flag.Add("宁德");
                aers_Flag.Add("龙岩");
                aers_Flag.Add("广州");
                aers_Flag.Add("深圳");
                aers_Flag.Add("汕头");
                aers_Flag.Add("惠州");
                aers_Flag.Add("珠海");
                aers_Flag.Add("揭阳");
                aers_Flag.Add("佛山");
                aers_Flag.Add("河源");
                aers_Flag.Add("阳江");
                aers_Flag.Add("茂名");
                aers_Flag.Add("湛江");
                aers_Flag.Add("梅州");
                aers_Flag.Add("肇庆");
                aers_Flag.Add("韶关");
                aers_Flag.Add("潮州");
                aers_Flag.Add("东莞");
                aers_Flag.Add("中山");
                aers_Flag.Add("清远");
                aers_Flag.Add("江门");
                aers_Flag.Add("汕尾");
                aers_Flag.Add("云浮");
                aers_Flag.Add("海口");
                aers_Flag.Add("三亚");
                aers_Flag.Add("成都");
                aers_Flag.Add("绵阳");
                aers_Flag.Add("德阳");
                aers_Flag.Add("广元");
                aers_Flag.Add("自贡");
                aers_Flag.Add("攀枝花");
                aers_Flag.Add("乐山");
                aers_Flag.Add("南充");
                aers_Flag.Add("内江");
                aers_Flag.Add("遂宁");
                aers_Flag.Add("广安");
                aers_Flag.Add("泸州");
                aers_Flag.Add("达州");
                aers_Flag.Add("眉山");
                aers_Flag.Add("宜宾");
                aers_Flag.Add("雅安");
                aers_Flag.Add("资阳");
                aers_Flag.Add("长沙");
                aers_Flag.Add("株洲");
                aers_Flag.Add("湘潭");
                aers_Flag.Add("衡阳");
                aers_Flag.Add("岳阳");
                aers_Flag.Add("郴州");
                aers_Flag.Add("永州");
                aers_Flag.Add("邵阳");
                aers_Flag.Add("怀化");
                aers_Flag.Add("常德");
                aers_Flag.Add("益阳");
                aers_Flag.Add("张家界");
                aers_Flag.Add("娄底");
                aers_Flag.Add("武汉");
                aers_Flag.Add("襄樊");
                aers_Flag.Add("宜昌");
                aers_Flag.Add("黄石");
                aers_Flag.Add("鄂州");
                aers_Flag.Add("随州");
                aers_Flag.Add("荆州");
                aers_Flag.Add("荆门");
                aers_Flag.Add("十堰");
                aers_Flag.Add("孝感");
                aers_Flag.Add("黄冈");
                aers_Flag.Add("咸宁");
                aers_Flag.Add("郑州");
                aers_Flag.Add("洛阳");
                aers_Flag.Add("开封");
                aers_Flag.Add("漯河");
                aers_Flag.Add("安阳");
                aers_Flag.Add("新乡");
                aers_Flag.Add("周口");
                aers_Flag.Add("三门峡");
                aers_Flag.Add("焦作");
                aers_Flag.Add("平顶山");
                aers_Flag.Add("信阳");
                aers_Flag.Add("南阳");
                aers_Flag.Add("鹤壁");
                aers_Flag.Add("濮阳");
                aers_Flag.Add("许昌");
                aers_Flag.Add("商丘");
                aers_Flag.Add("驻马店");
                aers_Flag.Add("太原");
                aers_Flag.Add("大同");
                aers_Flag.Add("忻州");
                aers_Flag.Add("阳泉");
                aers_Flag.Add("长治");
                aers_Flag.Add("晋城");
                aers_Flag.Add("朔州");
                aers_Flag.Add("晋中");
                aers_Flag.Add("运城");
                aers_Flag.Add("临汾");
                aers_Flag.Add("吕梁");
                aers_Flag.Add("西安");
                aers_Flag.Add("咸阳");
                aers_Flag.Add("铜川");
                aers_Flag.Add("延安");
                aers_Flag.Add("宝鸡");
                aers_Flag.Add("渭南");
                aers_Flag.Add("汉中");
                aers_Flag.Add("安康");
                aers_Flag.Add("商洛");
                aers_Flag.Add("榆林");
                aers_Flag.Add("兰州");
                aers_Flag.Add("天水");
                aers_Flag.Add("平凉");
                aers_Flag.Add("酒泉");
                aers_Flag.Add("嘉峪关");
                aers_Flag.Add("金昌");
                aers_Flag.Add("白银");
                aers_Flag.Add("武威");
                aers_Flag.Add("张掖");
                aers_Flag.Add("庆阳");
                aers_Flag.Add("定西");
                aers_Flag.Add("陇南");
                aers_Flag.Add("西宁");
                aers_Flag.Add("南昌");
                aers_Flag.Add("九江");
                aers_Flag.Add("赣州");
                aers_Flag.Add("吉安");
                aers_Flag.Add("鹰潭");
                aers_Flag.Add("上饶");
                aers_Flag.Add("萍乡");
                aers_Flag.Add("景德镇");
                aers_Flag.Add("新余");
                aers_Flag.Add("宜春");
                aers_Flag.Add("抚州");
                // This last group adds smaller city names. It ends with 同济, which is again a
                // fragment of a school name.
                aers_Flag.Add("昆山");
                aers_Flag.Add("江阴");
                aers_Flag.Add("张家港");
                aers_Flag.Add("常熟");
                aers_Flag.Add("慈溪");
                aers_Flag.Add("太仓");
                aers_Flag.Add("晋江");
                aers_Flag.Add("宜兴");
                aers_Flag.Add("海城");
                aers_Flag.Add("龙口");
                aers_Flag.Add("义乌");
                aers_Flag.Add("诸暨");
                aers_Flag.Add("余姚");
                aers_Flag.Add("即墨");
                aers_Flag.Add("石狮");
                aers_Flag.Add("荣成");
                aers_Flag.Add("丹阳");
                aers_Flag.Add("迁安");
                aers_Flag.Add("同济");

                // 9999 marks "nothing found yet". Any qualifying offset below it replaces it, and
                // the check after the loop compares against the same value to tell whether
                // anything matched. As a result, a fragment starting at offset 9999 or later is
                // never recorded.
                int iNextIndex = 9999;
                foreach (string strFlag in aers_Flag)
                {
                    // IndexOf returns only the first occurrence, so a fragment that starts the
                    // text is dropped even if it appears again later. In '北京市北京大学', IndexOf('北京')
                    // is 0 and the entry is skipped rather than recorded at 3. Every fragment has
                    // at least two characters, so a text shorter than three characters can never
                    // produce a match. An empty text gives -1 for every fragment.
                    if (TW1strCompany.IndexOf(strFlag) > 0)//这里注意不要取开始的位置 
                    {
                        // This keeps the running minimum. For '国立清华大学', 清华 is found at offset 2,
                        // which is below the current value, so 2 becomes the candidate. A later
                        // entry found at offset 4 would fail this test and not replace it. An
                        // equal offset also fails, which does not matter because the value would
                        // be the same.
                        if (TW1strCompany.IndexOf(strFlag) < iNextIndex)
                        {
                            // The fragment is rejected if it occurs anywhere in the text wrapped
                            // in '(' ')' or '（' '）', even when its first, unbracketed occurrence
                            // was the one found above. In '首都北京大学(北京)', 北京 is first found at
                            // offset 2, but the bracketed copy later in the text makes the whole
                            // entry count for nothing. Only a bracket placed immediately around
                            // the fragment triggers this.
                            if (TW1strCompany.IndexOf("(" + strFlag + ")") < 0 && TW1strCompany.IndexOf("（" + strFlag + "）") < 0)
                            {
                                // The empty branch throws away a match of 电子科技大学 when the text
                                // contains 继续教育 at an offset above 0, or contains the name
                                // directly after 州, 安 or 林. For '西安电子科技大学', the 安 prefix applies,
                                // so offset 2 is not recorded. 西安 itself sits at offset 0 and is
                                // skipped as well, so that text yields no match. Every other
                                // fragment that reaches this point, and 电子科技大学 without these
                                // markers, goes to the else branch and becomes the new minimum.
                                if (strFlag == "电子科技大学" && (TW1strCompany.IndexOf("继续教育") > 0 || TW1strCompany.IndexOf("州电子科技大学") >= 0
                                    || TW1strCompany.IndexOf("安电子科技大学") >= 0 || TW1strCompany.IndexOf("林电子科技大学") >= 0))
                                { }
                                else
                                { iNextIndex = TW1strCompany.IndexOf(strFlag); }
                            }
                        }
                    }
                }

                // The result is written back only when some fragment qualified. When nothing
                // matched, the ref argument keeps the caller's value rather than being set to
                // 9999. For example, a text with none of the listed fragments past its first
                // character leaves iIndex unchanged, and the caller cannot tell that case apart
                // from a failure caught below.
                if (iNextIndex != 9999)
                { iIndex = iNextIndex; }
            }
            catch (Exception)
            {
            }
        }
    }
}
