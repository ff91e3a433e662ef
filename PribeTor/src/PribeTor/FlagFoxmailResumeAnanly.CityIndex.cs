/*
 * Two private helpers find the earliest place name in a piece of text, such as a company or
 * address string. Each call builds a fixed list of Chinese place names and scans the text with
 * IndexOf. The scan keeps the smallest start position above zero and skips any name that appears
 * anywhere in ASCII or full-width parentheses. CityIndex reports that position through its ref
 * parameter and leaves it untouched when nothing matches. AddressBigCityIndex returns the matched
 * name itself, using a narrower list without the country, most provinces or the region words. The
 * two share no state, and both swallow every exception.
 */
using System;

using System.Data.OleDb;
using Microsoft.VisualBasic;
using HtmlAgilityPack;
using System.IO.Compression;
using System.Collections;

namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        /// <summary>
        /// Reports through iIndex the start of the earliest qualifying place name in TW1strCompany,
        /// counting in UTF-16 chars. iIndex is written only when a match is found, so callers must
        /// set it to their own default first. A match that starts at position 0 never qualifies,
        /// and a text with no match leaves iIndex exactly as passed in. For example, with iIndex
        /// preset to -1 and text "某某(北京)科技上海分公司", "北京" is skipped for its parentheses and iIndex
        /// becomes 8, the index of "上海".
        /// </summary>
        private void CityIndex(string TW1strCompany, ref int iIndex)
        {
            // Any exception lands in the empty catch below, including the NullReferenceException
            // from a null TW1strCompany. iIndex then keeps its incoming value and the caller is
            // not told that anything failed.
            try
            {
                // The list is rebuilt on every call and only read by the loop below. Many names
                // are added more than once, such as "宁波", "烟台" and "东莞". A repeat cannot change
                // the result, because it yields the same position, and the strict less-than test
                // rejects an equal position. List order matters only when two names start at the
                // same position, and then the earlier-listed one is kept.
                ArrayList TW1strState = new System.Collections.ArrayList();
                // "中国" is a candidate like any city. A text that mentions the country after
                // position 0 therefore yields that position when nothing earlier qualifies.
                TW1strState.Add(@"中国");
                TW1strState.Add(@"北京");
                TW1strState.Add(@"上海");
                TW1strState.Add(@"广州");
                TW1strState.Add(@"成都");
                TW1strState.Add(@"大连");
                TW1strState.Add(@"南京");
                TW1strState.Add(@"深圳");
                TW1strState.Add(@"天津");
                TW1strState.Add(@"武汉");
                TW1strState.Add(@"西安");
                TW1strState.Add(@"长春");
                TW1strState.Add(@"沈阳");
                TW1strState.Add(@"济南");
                TW1strState.Add(@"青岛");
                TW1strState.Add(@"西宁");
                TW1strState.Add(@"杭州");
                TW1strState.Add(@"苏州");
                TW1strState.Add(@"无锡");
                TW1strState.Add(@"宁波");
                TW1strState.Add(@"重庆");
                TW1strState.Add(@"郑州");
                TW1strState.Add(@"长沙");
                TW1strState.Add(@"福州");
                TW1strState.Add(@"厦门");
                TW1strState.Add(@"哈尔滨");
                TW1strState.Add(@"石家庄");
                TW1strState.Add(@"宁波");
                TW1strState.Add(@"合肥");
                TW1strState.Add(@"东莞");
                TW1strState.Add(@"惠州");
                TW1strState.Add(@"泉州");
                TW1strState.Add(@"太原");
                TW1strState.Add(@"海口");
                TW1strState.Add(@"昆明");
                TW1strState.Add(@"烟台");
                TW1strState.Add(@"佛山");
                TW1strState.Add(@"贵阳");
                TW1strState.Add(@"兰州");
                TW1strState.Add(@"温州");
                TW1strState.Add(@"南昌");
                TW1strState.Add(@"乌鲁木齐");
                TW1strState.Add(@"呼和浩特");
                TW1strState.Add(@"珠海");
                TW1strState.Add(@"中山");
                TW1strState.Add(@"烟台");
                TW1strState.Add(@"贵阳");
                TW1strState.Add(@"厦门");
                TW1strState.Add(@"大庆");
                TW1strState.Add(@"徐州");
                TW1strState.Add(@"湛江");
                TW1strState.Add(@"淄博");
                TW1strState.Add(@"东莞");
                TW1strState.Add(@"泉州");
                TW1strState.Add(@"汕头");
                TW1strState.Add(@"湖州");
                TW1strState.Add(@"唐山");
                TW1strState.Add(@"潍坊");
                TW1strState.Add(@"台州");
                TW1strState.Add(@"无锡");
                TW1strState.Add(@"苏州");
                TW1strState.Add(@"大同");
                TW1strState.Add(@"保定");
                TW1strState.Add(@"柳州");
                TW1strState.Add(@"济宁");
                TW1strState.Add(@"吉林");
                TW1strState.Add(@"鞍山");
                TW1strState.Add(@"齐齐哈尔");
                TW1strState.Add(@"包头");
                TW1strState.Add(@"株洲");
                TW1strState.Add(@"南宁");
                TW1strState.Add(@"常德");
                TW1strState.Add(@"洛阳");
                TW1strState.Add(@"宜昌");
                TW1strState.Add(@"绵阳");
                TW1strState.Add(@"襄樊");
                TW1strState.Add(@"荆州");
                TW1strState.Add(@"南阳");
                TW1strState.Add(@"晋江");
                // From here on, province-level names are candidates too, so a province mention
                // counts as a location just as a city does. AddressBigCityIndex keeps only "青海"
                // from this group.
                TW1strState.Add(@"青海");
                TW1strState.Add(@"河北");
                TW1strState.Add(@"山西");
                TW1strState.Add(@"辽宁");
                TW1strState.Add(@"吉林");
                TW1strState.Add(@"黑龙江");
                TW1strState.Add(@"江苏");
                TW1strState.Add(@"浙江");
                TW1strState.Add(@"安徽");
                TW1strState.Add(@"福建");
                TW1strState.Add(@"江西");
                TW1strState.Add(@"山东");
                TW1strState.Add(@"河南");
                TW1strState.Add(@"湖北");
                TW1strState.Add(@"湖南");
                TW1strState.Add(@"广东");
                TW1strState.Add(@"海南");
                TW1strState.Add(@"四川");
                TW1strState.Add(@"贵州");
                TW1strState.Add(@"云南");
                TW1strState.Add(@"陕西");
                TW1strState.Add(@"甘肃");
                TW1strState.Add(@"青海");
                TW1strState.Add(@"台湾");
                TW1strState.Add(@"内蒙古");

                // These region names and the Hong Kong and Macau entries that follow appear in
                // this list only, and not in AddressBigCityIndex's.
                TW1strState.Add(@"广西");
                TW1strState.Add(@"西藏");
                TW1strState.Add(@"宁夏");
                TW1strState.Add(@"新疆");

                TW1strState.Add(@"香港");
                TW1strState.Add(@"澳门");

                // From here the names are grouped roughly by province, and many repeat earlier
                // entries. Repeats are harmless for the reason given above.
                TW1strState.Add(@"乌鲁木齐");
                TW1strState.Add(@"克拉玛依");
                TW1strState.Add(@"拉萨");

                TW1strState.Add(@"银川");
                TW1strState.Add(@"石嘴山");
                TW1strState.Add(@"吴忠");
                TW1strState.Add(@"固原");
                TW1strState.Add(@"中卫");

                TW1strState.Add(@"呼和浩特");
                TW1strState.Add(@"包头");
                TW1strState.Add(@"乌海");
                TW1strState.Add(@"赤峰");
                TW1strState.Add(@"通辽");
                TW1strState.Add(@"鄂尔多斯");
                TW1strState.Add(@"呼伦贝尔");
                TW1strState.Add(@"巴彦淖尔");
                TW1strState.Add(@"乌兰察布");

                TW1strState.Add(@"南宁");
                TW1strState.Add(@"柳州");
                TW1strState.Add(@"桂林");
                TW1strState.Add(@"梧州");
                TW1strState.Add(@"北海");
                TW1strState.Add(@"崇左");
                TW1strState.Add(@"来宾");
                TW1strState.Add(@"贺州");
                TW1strState.Add(@"玉林");
                TW1strState.Add(@"百色");
                TW1strState.Add(@"河池");
                TW1strState.Add(@"钦州");
                TW1strState.Add(@"防城港");
                TW1strState.Add(@"贵港");

                TW1strState.Add(@"哈尔滨");
                TW1strState.Add(@"大庆");
                TW1strState.Add(@"齐齐哈尔");
                TW1strState.Add(@"佳木斯");
                TW1strState.Add(@"鸡西");
                TW1strState.Add(@"鹤岗");
                TW1strState.Add(@"双鸭山");
                TW1strState.Add(@"牡丹江");
                TW1strState.Add(@"伊春");
                TW1strState.Add(@"七台河");
                TW1strState.Add(@"黑河");
                TW1strState.Add(@"绥化");

                TW1strState.Add(@"长春");
                TW1strState.Add(@"吉林");
                TW1strState.Add(@"四平");
                TW1strState.Add(@"辽源");
                TW1strState.Add(@"通化");
                TW1strState.Add(@"白山");
                TW1strState.Add(@"松原");
                TW1strState.Add(@"白城");

                TW1strState.Add(@"沈阳");
                TW1strState.Add(@"大连");
                TW1strState.Add(@"鞍山");
                TW1strState.Add(@"抚顺");
                TW1strState.Add(@"本溪");
                TW1strState.Add(@"丹东");
                TW1strState.Add(@"锦州");
                TW1strState.Add(@"营口");
                TW1strState.Add(@"阜新");
                TW1strState.Add(@"辽阳");
                TW1strState.Add(@"盘锦");
                TW1strState.Add(@"铁岭");
                TW1strState.Add(@"朝阳");
                TW1strState.Add(@"葫芦岛");

                TW1strState.Add(@"石家庄");
                TW1strState.Add(@"唐山");
                TW1strState.Add(@"邯郸");
                TW1strState.Add(@"秦皇岛");
                TW1strState.Add(@"保定");
                TW1strState.Add(@"张家口");
                TW1strState.Add(@"承德");
                TW1strState.Add(@"廊坊");
                TW1strState.Add(@"沧州");
                TW1strState.Add(@"衡水");
                TW1strState.Add(@"邢台");

                TW1strState.Add(@"济南");
                TW1strState.Add(@"青岛");
                TW1strState.Add(@"淄博");
                TW1strState.Add(@"枣庄");
                TW1strState.Add(@"东营");
                TW1strState.Add(@"烟台");
                TW1strState.Add(@"潍坊");
                TW1strState.Add(@"济宁");
                TW1strState.Add(@"泰安");
                TW1strState.Add(@"威海");
                TW1strState.Add(@"日照");
                TW1strState.Add(@"莱芜");
                TW1strState.Add(@"临沂");
                TW1strState.Add(@"德州");
                TW1strState.Add(@"聊城");
                TW1strState.Add(@"菏泽");
                TW1strState.Add(@"滨州");

                TW1strState.Add(@"南京");
                TW1strState.Add(@"镇江");
                TW1strState.Add(@"常州");
                TW1strState.Add(@"无锡");
                TW1strState.Add(@"苏州");
                TW1strState.Add(@"徐州");
                TW1strState.Add(@"连云港");
                TW1strState.Add(@"淮安");
                TW1strState.Add(@"盐城");
                TW1strState.Add(@"扬州");
                TW1strState.Add(@"泰州");
                TW1strState.Add(@"南通");
                TW1strState.Add(@"宿迁");

                TW1strState.Add(@"合肥");
                TW1strState.Add(@"蚌埠");
                TW1strState.Add(@"芜湖");
                TW1strState.Add(@"淮南");
                TW1strState.Add(@"亳州");
                TW1strState.Add(@"阜阳");
                TW1strState.Add(@"淮北");
                TW1strState.Add(@"宿州");
                TW1strState.Add(@"滁州");
                TW1strState.Add(@"安庆");
                TW1strState.Add(@"巢湖");
                TW1strState.Add(@"马鞍山");
                TW1strState.Add(@"宣城");
                TW1strState.Add(@"黄山");
                TW1strState.Add(@"池州");
                TW1strState.Add(@"铜陵");

                TW1strState.Add(@"福州");
                TW1strState.Add(@"厦门");
                TW1strState.Add(@"泉州");
                TW1strState.Add(@"三明");
                TW1strState.Add(@"南平");
                TW1strState.Add(@"漳州");
                TW1strState.Add(@"莆田");
                TW1strState.Add(@"宁德");
                TW1strState.Add(@"龙岩");

                TW1strState.Add(@"广州");
                TW1strState.Add(@"深圳");
                TW1strState.Add(@"汕头");
                TW1strState.Add(@"惠州");
                TW1strState.Add(@"珠海");
                TW1strState.Add(@"揭阳");
                TW1strState.Add(@"佛山");
                TW1strState.Add(@"河源");
                TW1strState.Add(@"阳江");
                TW1strState.Add(@"茂名");
                TW1strState.Add(@"湛江");
                TW1strState.Add(@"梅州");
                TW1strState.Add(@"肇庆");
                TW1strState.Add(@"韶关");
                TW1strState.Add(@"潮州");
                TW1strState.Add(@"东莞");
                TW1strState.Add(@"中山");
                TW1strState.Add(@"清远");
                TW1strState.Add(@"江门");
                TW1strState.Add(@"汕尾");
                TW1strState.Add(@"云浮");

                TW1strState.Add(@"海口");
                TW1strState.Add(@"三亚");

                TW1strState.Add(@"成都");
                TW1strState.Add(@"绵阳");
                TW1strState.Add(@"德阳");
                TW1strState.Add(@"广元");
                TW1strState.Add(@"自贡");
                TW1strState.Add(@"攀枝花");
                TW1strState.Add(@"乐山");
                TW1strState.Add(@"南充");
                TW1strState.Add(@"内江");
                TW1strState.Add(@"遂宁");
                TW1strState.Add(@"广安");
                TW1strState.Add(@"泸州");
                TW1strState.Add(@"达州");
                TW1strState.Add(@"眉山");
                TW1strState.Add(@"宜宾");
                TW1strState.Add(@"雅安");
                TW1strState.Add(@"资阳");

                TW1strState.Add(@"长沙");
                TW1strState.Add(@"株洲");
                TW1strState.Add(@"湘潭");
                TW1strState.Add(@"衡阳");
                TW1strState.Add(@"岳阳");
                TW1strState.Add(@"郴州");
                TW1strState.Add(@"永州");
                TW1strState.Add(@"邵阳");
                TW1strState.Add(@"怀化");
                TW1strState.Add(@"常德");
                TW1strState.Add(@"益阳");
                TW1strState.Add(@"张家界");
                TW1strState.Add(@"娄底");

                TW1strState.Add(@"武汉");
                TW1strState.Add(@"襄樊");
                TW1strState.Add(@"宜昌");
                TW1strState.Add(@"黄石");
                TW1strState.Add(@"鄂州");
                TW1strState.Add(@"随州");
                TW1strState.Add(@"荆州");
                TW1strState.Add(@"荆门");
                TW1strState.Add(@"十堰");
                TW1strState.Add(@"孝感");
                TW1strState.Add(@"黄冈");
                TW1strState.Add(@"咸宁");

                TW1strState.Add(@"郑州");
                TW1strState.Add(@"洛阳");
                TW1strState.Add(@"开封");
                TW1strState.Add(@"漯河");
                TW1strState.Add(@"安阳");
                TW1strState.Add(@"新乡");
                TW1strState.Add(@"周口");
                TW1strState.Add(@"三门峡");
                TW1strState.Add(@"焦作");
                TW1strState.Add(@"平顶山");
                TW1strState.Add(@"信阳");
                TW1strState.Add(@"南阳");
                TW1strState.Add(@"鹤壁");
                TW1strState.Add(@"濮阳");
                TW1strState.Add(@"许昌");
                TW1strState.Add(@"商丘");
                TW1strState.Add(@"驻马店");

                TW1strState.Add(@"太原");
                TW1strState.Add(@"大同");
                TW1strState.Add(@"忻州");
                TW1strState.Add(@"阳泉");
                TW1strState.Add(@"长治");
                TW1strState.Add(@"晋城");
                TW1strState.Add(@"朔州");
                TW1strState.Add(@"晋中");
                TW1strState.Add(@"运城");
                TW1strState.Add(@"临汾");
                TW1strState.Add(@"吕梁");

                TW1strState.Add(@"西安");
                TW1strState.Add(@"咸阳");
                TW1strState.Add(@"铜川");
                TW1strState.Add(@"延安");
                TW1strState.Add(@"宝鸡");
                TW1strState.Add(@"渭南");
                TW1strState.Add(@"汉中");
                TW1strState.Add(@"安康");
                TW1strState.Add(@"商洛");
                TW1strState.Add(@"榆林");

                TW1strState.Add(@"兰州");
                TW1strState.Add(@"天水");
                TW1strState.Add(@"平凉");
                TW1strState.Add(@"酒泉");
                TW1strState.Add(@"嘉峪关");
                TW1strState.Add(@"金昌");
                TW1strState.Add(@"白银");
                TW1strState.Add(@"武威");
                TW1strState.Add(@"张掖");
                TW1strState.Add(@"庆阳");
                TW1strState.Add(@"定西");
                TW1strState.Add(@"陇南");

                TW1strState.Add(@"西宁");

                TW1strState.Add(@"南昌");
                TW1strState.Add(@"九江");
                TW1strState.Add(@"赣州");
                TW1strState.Add(@"吉安");
                TW1strState.Add(@"鹰潭");
                TW1strState.Add(@"上饶");
                TW1strState.Add(@"萍乡");
                TW1strState.Add(@"景德镇");
                TW1strState.Add(@"新余");
                TW1strState.Add(@"宜春");
                TW1strState.Add(@"抚州");

                // Smaller cities outside the province groups. Their order relative to the rest
                // only matters for names that start at the same position.
                TW1strState.Add(@"昆山");
                TW1strState.Add(@"江阴");
                TW1strState.Add(@"张家港");
                TW1strState.Add(@"常熟");
                TW1strState.Add(@"慈溪");
                TW1strState.Add(@"太仓");
                TW1strState.Add(@"晋江");
                TW1strState.Add(@"宜兴");
                TW1strState.Add(@"海城");
                TW1strState.Add(@"龙口");
                TW1strState.Add(@"义乌");
                TW1strState.Add(@"诸暨");
                TW1strState.Add(@"余姚");
                TW1strState.Add(@"即墨");
                TW1strState.Add(@"石狮");
                TW1strState.Add(@"荣成");
                TW1strState.Add(@"丹阳");
                TW1strState.Add(@"迁安");


                // Region words such as "华东" count as locations only in this method. A text like
                // "某公司华东区" gives a position here but an empty string from AddressBigCityIndex.
                TW1strState.Add(@"华南");
                TW1strState.Add(@"华中");
                TW1strState.Add(@"华北");
                TW1strState.Add(@"华东");
                TW1strState.Add(@"华西");
                // 9999 marks "no match yet" and is the starting upper bound for the position
                // search. A match can only be recorded if it starts before 9999, so an occurrence
                // at or beyond that index is never reported.
                int index = 9999;
                // Every list entry is tested and there is no early exit. The loop is a plain
                // minimum search over first-occurrence positions, so its cost grows with both list
                // length and text length.
                foreach (string value in TW1strState)
                {
                    // A name qualifies only if its first occurrence starts after position 0 and
                    // before the best so far, and it is not written anywhere as "(name)" or
                    // "（name）". IndexOf only checks the first occurrence. So in "北京某公司北京分部" the
                    // name "北京" is found at 0 and rejected, even though it occurs again at 5. The
                    // parenthesis test covers the whole string, so in "某上海(上海)" one bracketed copy
                    // removes "上海" entirely, though the bare copy at 1 would pass.
                    if ((TW1strCompany.IndexOf(value) > 0) && (TW1strCompany.IndexOf(value) < index)
                            && (TW1strCompany.IndexOf("(" + value + ")") < 0) && (TW1strCompany.IndexOf("（" + value + "）") < 0))
                    {
                        // IndexOf is called again instead of caching the value. It returns the
                        // same first-occurrence position that was just tested, so index ends as
                        // the minimum over all qualifying names.
                        index = TW1strCompany.IndexOf(value);
                    }
                }
                // If index is still the sentinel, no name qualified and the caller's value in
                // iIndex is left alone.
                if (index != 9999)
                {
                    // Writes the earliest position. Example: in "某公司马鞍山分公司" the name "鞍山" is
                    // tested first and sets index 4. "马鞍山" comes later in the list and replaces it
                    // with 3, so iIndex becomes 3.
                    iIndex = index;
                }
            }
            catch (Exception)
            {
            }
        }



        /// <summary>
        /// Returns the earliest qualifying place name in TW1strCompany, or an empty string if none
        /// qualifies or an exception occurs. It uses the same position rules as CityIndex, so a
        /// leading name, a name that appears in parentheses, and matches at or beyond 9999 are all
        /// ignored. It returns the text of the match instead of its index, which lets callers get
        /// the name and not just where it starts.
        /// </summary>
        private string AddressBigCityIndex(string TW1strCompany)
        {
            // result is declared outside the try so the single return at the end sees the value
            // set by either the try or the catch.
            string result;
            try
            {
                // Starting from an empty string means a text with no qualifying name returns ""
                // rather than an unassigned value.
                result = "";
                // This list is rebuilt on every call and differs from CityIndex's. It has no "中国",
                // no region words and no Hong Kong or Macau entries, and of the province names it
                // keeps only "青海". The same text can therefore produce a position from CityIndex
                // while this returns "", for example when the only place mentioned is a province
                // like "浙江".
                ArrayList TW1strState = new System.Collections.ArrayList();

                TW1strState.Add(@"北京");
                TW1strState.Add(@"上海");
                TW1strState.Add(@"广州");
                TW1strState.Add(@"成都");
                TW1strState.Add(@"大连");
                TW1strState.Add(@"南京");
                TW1strState.Add(@"深圳");
                TW1strState.Add(@"天津");
                TW1strState.Add(@"武汉");
                TW1strState.Add(@"西安");
                TW1strState.Add(@"长春");
                TW1strState.Add(@"沈阳");
                TW1strState.Add(@"济南");
                TW1strState.Add(@"青岛");
                TW1strState.Add(@"西宁");
                TW1strState.Add(@"杭州");
                TW1strState.Add(@"苏州");
                TW1strState.Add(@"无锡");
                TW1strState.Add(@"宁波");
                TW1strState.Add(@"重庆");
                TW1strState.Add(@"郑州");
                TW1strState.Add(@"长沙");
                TW1strState.Add(@"福州");
                TW1strState.Add(@"厦门");
                TW1strState.Add(@"哈尔滨");
                TW1strState.Add(@"石家庄");
                TW1strState.Add(@"宁波");
                TW1strState.Add(@"合肥");
                TW1strState.Add(@"东莞");
                TW1strState.Add(@"惠州");
                TW1strState.Add(@"泉州");
                TW1strState.Add(@"太原");
                TW1strState.Add(@"海口");
                TW1strState.Add(@"昆明");
                TW1strState.Add(@"烟台");
                TW1strState.Add(@"佛山");
                TW1strState.Add(@"贵阳");
                TW1strState.Add(@"兰州");
                TW1strState.Add(@"温州");
                TW1strState.Add(@"南昌");
                TW1strState.Add(@"乌鲁木齐");
                TW1strState.Add(@"呼和浩特");
                TW1strState.Add(@"珠海");
                TW1strState.Add(@"中山");
                TW1strState.Add(@"烟台");
                TW1strState.Add(@"贵阳");
                TW1strState.Add(@"厦门");
                TW1strState.Add(@"大庆");
                TW1strState.Add(@"徐州");
                TW1strState.Add(@"湛江");
                TW1strState.Add(@"淄博");
                TW1strState.Add(@"东莞");
                TW1strState.Add(@"泉州");
                TW1strState.Add(@"汕头");
                TW1strState.Add(@"湖州");
                TW1strState.Add(@"唐山");
                TW1strState.Add(@"潍坊");
                TW1strState.Add(@"台州");
                TW1strState.Add(@"无锡");
                TW1strState.Add(@"苏州");
                TW1strState.Add(@"大同");
                TW1strState.Add(@"保定");
                TW1strState.Add(@"柳州");
                TW1strState.Add(@"济宁");
                TW1strState.Add(@"吉林");
                TW1strState.Add(@"鞍山");
                TW1strState.Add(@"齐齐哈尔");
                TW1strState.Add(@"包头");
                TW1strState.Add(@"株洲");
                TW1strState.Add(@"南宁");
                TW1strState.Add(@"常德");
                TW1strState.Add(@"洛阳");
                TW1strState.Add(@"宜昌");
                TW1strState.Add(@"绵阳");
                TW1strState.Add(@"襄樊");
                TW1strState.Add(@"荆州");
                TW1strState.Add(@"南阳");
                TW1strState.Add(@"晋江");
                // "青海" is the only province-level name in this list, so a text naming that
                // province returns it as if it were a city.
                TW1strState.Add(@"青海");

                // From here the names are grouped roughly by province, like the later part of
                // CityIndex's list, with repeats of earlier entries. Only "乌鲁木齐" and "拉萨" from
                // CityIndex's western group are kept, and "克拉玛依" is absent.
                TW1strState.Add(@"乌鲁木齐");


                TW1strState.Add(@"拉萨");

                TW1strState.Add(@"银川");
                TW1strState.Add(@"石嘴山");
                TW1strState.Add(@"吴忠");
                TW1strState.Add(@"固原");
                TW1strState.Add(@"中卫");

                TW1strState.Add(@"呼和浩特");
                TW1strState.Add(@"包头");
                TW1strState.Add(@"乌海");
                TW1strState.Add(@"赤峰");
                TW1strState.Add(@"通辽");
                TW1strState.Add(@"鄂尔多斯");
                TW1strState.Add(@"呼伦贝尔");
                TW1strState.Add(@"巴彦淖尔");
                TW1strState.Add(@"乌兰察布");

                TW1strState.Add(@"南宁");
                TW1strState.Add(@"柳州");
                TW1strState.Add(@"桂林");
                TW1strState.Add(@"梧州");
                TW1strState.Add(@"北海");
                TW1strState.Add(@"崇左");
                TW1strState.Add(@"来宾");
                TW1strState.Add(@"贺州");
                TW1strState.Add(@"玉林");
                TW1strState.Add(@"百色");
                TW1strState.Add(@"河池");
                TW1strState.Add(@"钦州");
                TW1strState.Add(@"防城港");
                TW1strState.Add(@"贵港");

                TW1strState.Add(@"哈尔滨");
                TW1strState.Add(@"大庆");
                TW1strState.Add(@"齐齐哈尔");
                TW1strState.Add(@"佳木斯");
                TW1strState.Add(@"鸡西");
                TW1strState.Add(@"鹤岗");
                TW1strState.Add(@"双鸭山");
                TW1strState.Add(@"牡丹江");
                TW1strState.Add(@"伊春");
                TW1strState.Add(@"七台河");
                TW1strState.Add(@"黑河");
                TW1strState.Add(@"绥化");

                TW1strState.Add(@"长春");
                TW1strState.Add(@"吉林");
                TW1strState.Add(@"四平");
                TW1strState.Add(@"辽源");
                TW1strState.Add(@"通化");
                TW1strState.Add(@"白山");
                TW1strState.Add(@"松原");
                TW1strState.Add(@"白城");

                TW1strState.Add(@"沈阳");
                TW1strState.Add(@"大连");
                TW1strState.Add(@"鞍山");
                TW1strState.Add(@"抚顺");
                TW1strState.Add(@"本溪");
                TW1strState.Add(@"丹东");
                TW1strState.Add(@"锦州");
                TW1strState.Add(@"营口");
                TW1strState.Add(@"阜新");
                TW1strState.Add(@"辽阳");
                TW1strState.Add(@"盘锦");
                TW1strState.Add(@"铁岭");
                TW1strState.Add(@"朝阳");
                TW1strState.Add(@"葫芦岛");

                TW1strState.Add(@"石家庄");
                TW1strState.Add(@"唐山");
                TW1strState.Add(@"邯郸");
                TW1strState.Add(@"秦皇岛");
                TW1strState.Add(@"保定");
                TW1strState.Add(@"张家口");
                TW1strState.Add(@"承德");
                TW1strState.Add(@"廊坊");
                TW1strState.Add(@"沧州");
                TW1strState.Add(@"衡水");
                TW1strState.Add(@"邢台");

                TW1strState.Add(@"济南");
                TW1strState.Add(@"青岛");
                TW1strState.Add(@"淄博");
                TW1strState.Add(@"枣庄");
                TW1strState.Add(@"东营");
                TW1strState.Add(@"烟台");
                TW1strState.Add(@"潍坊");
                TW1strState.Add(@"济宁");
                TW1strState.Add(@"泰安");
                TW1strState.Add(@"威海");
                TW1strState.Add(@"日照");
                TW1strState.Add(@"莱芜");
                TW1strState.Add(@"临沂");
                TW1strState.Add(@"德州");
                TW1strState.Add(@"聊城");
                TW1strState.Add(@"菏泽");
                TW1strState.Add(@"滨州");

                TW1strState.Add(@"南京");
                TW1strState.Add(@"镇江");
                TW1strState.Add(@"常州");
                TW1strState.Add(@"无锡");
                TW1strState.Add(@"苏州");
                TW1strState.Add(@"徐州");
                TW1strState.Add(@"连云港");
                TW1strState.Add(@"淮安");
                TW1strState.Add(@"盐城");
                TW1strState.Add(@"扬州");
                TW1strState.Add(@"泰州");
                TW1strState.Add(@"南通");
                TW1strState.Add(@"宿迁");

                TW1strState.Add(@"合肥");
                TW1strState.Add(@"蚌埠");
                TW1strState.Add(@"芜湖");
                TW1strState.Add(@"淮南");
                TW1strState.Add(@"亳州");
                TW1strState.Add(@"阜阳");
                TW1strState.Add(@"淮北");
                TW1strState.Add(@"宿州");
                TW1strState.Add(@"滁州");
                TW1strState.Add(@"安庆");
                TW1strState.Add(@"巢湖");
                TW1strState.Add(@"马鞍山");
                TW1strState.Add(@"宣城");
                TW1strState.Add(@"黄山");
                TW1strState.Add(@"池州");
                TW1strState.Add(@"铜陵");

                TW1strState.Add(@"福州");
                TW1strState.Add(@"厦门");
                TW1strState.Add(@"泉州");
                TW1strState.Add(@"三明");
                TW1strState.Add(@"南平");
                TW1strState.Add(@"漳州");
                TW1strState.Add(@"莆田");
                TW1strState.Add(@"宁德");
                TW1strState.Add(@"龙岩");

                TW1strState.Add(@"广州");
                TW1strState.Add(@"深圳");
                TW1strState.Add(@"汕头");
                TW1strState.Add(@"惠州");
                TW1strState.Add(@"珠海");
                TW1strState.Add(@"揭阳");
                TW1strState.Add(@"佛山");
                TW1strState.Add(@"河源");
                TW1strState.Add(@"阳江");
                TW1strState.Add(@"茂名");
                TW1strState.Add(@"湛江");
                TW1strState.Add(@"梅州");
                TW1strState.Add(@"肇庆");
                TW1strState.Add(@"韶关");
                TW1strState.Add(@"潮州");
                TW1strState.Add(@"东莞");
                TW1strState.Add(@"中山");
                TW1strState.Add(@"清远");
                TW1strState.Add(@"江门");
                TW1strState.Add(@"汕尾");
                TW1strState.Add(@"云浮");

                TW1strState.Add(@"海口");
                TW1strState.Add(@"三亚");

                TW1strState.Add(@"成都");
                TW1strState.Add(@"绵阳");
                TW1strState.Add(@"德阳");
                TW1strState.Add(@"广元");
                TW1strState.Add(@"自贡");
                TW1strState.Add(@"攀枝花");
                TW1strState.Add(@"乐山");
                TW1strState.Add(@"南充");
                TW1strState.Add(@"内江");
                TW1strState.Add(@"遂宁");
                TW1strState.Add(@"广安");
                TW1strState.Add(@"泸州");
                TW1strState.Add(@"达州");
                TW1strState.Add(@"眉山");
                TW1strState.Add(@"宜宾");
                TW1strState.Add(@"雅安");
                TW1strState.Add(@"资阳");

                TW1strState.Add(@"长沙");
                TW1strState.Add(@"株洲");
                TW1strState.Add(@"湘潭");
                TW1strState.Add(@"衡阳");
                TW1strState.Add(@"岳阳");
                TW1strState.Add(@"郴州");
                TW1strState.Add(@"永州");
                TW1strState.Add(@"邵阳");
                TW1strState.Add(@"怀化");
                TW1strState.Add(@"常德");
                TW1strState.Add(@"益阳");
                TW1strState.Add(@"张家界");
                TW1strState.Add(@"娄底");

                TW1strState.Add(@"武汉");
                TW1strState.Add(@"襄樊");
                TW1strState.Add(@"宜昌");
                TW1strState.Add(@"黄石");
                TW1strState.Add(@"鄂州");
                TW1strState.Add(@"随州");
                TW1strState.Add(@"荆州");
                TW1strState.Add(@"荆门");
                TW1strState.Add(@"十堰");
                TW1strState.Add(@"孝感");
                TW1strState.Add(@"黄冈");
                TW1strState.Add(@"咸宁");

                TW1strState.Add(@"郑州");
                TW1strState.Add(@"洛阳");
                TW1strState.Add(@"开封");
                TW1strState.Add(@"漯河");
                TW1strState.Add(@"安阳");
                TW1strState.Add(@"新乡");
                TW1strState.Add(@"周口");
                TW1strState.Add(@"三门峡");
                TW1strState.Add(@"焦作");
                TW1strState.Add(@"平顶山");
                TW1strState.Add(@"信阳");
                TW1strState.Add(@"南阳");
                TW1strState.Add(@"鹤壁");
                TW1strState.Add(@"濮阳");
                TW1strState.Add(@"许昌");
                TW1strState.Add(@"商丘");
                TW1strState.Add(@"驻马店");

                TW1strState.Add(@"太原");
                TW1strState.Add(@"大同");
                TW1strState.Add(@"忻州");
                TW1strState.Add(@"阳泉");
                TW1strState.Add(@"长治");
                TW1strState.Add(@"晋城");
                TW1strState.Add(@"朔州");
                TW1strState.Add(@"晋中");
                TW1strState.Add(@"运城");
                TW1strState.Add(@"临汾");
                TW1strState.Add(@"吕梁");

                TW1strState.Add(@"西安");
                TW1strState.Add(@"咸阳");
                TW1strState.Add(@"铜川");
                TW1strState.Add(@"延安");
                TW1strState.Add(@"宝鸡");
                TW1strState.Add(@"渭南");
                TW1strState.Add(@"汉中");
                TW1strState.Add(@"安康");
                TW1strState.Add(@"商洛");
                TW1strState.Add(@"榆林");

                TW1strState.Add(@"兰州");
                TW1strState.Add(@"天水");
                TW1strState.Add(@"平凉");
                TW1strState.Add(@"酒泉");
                TW1strState.Add(@"嘉峪关");
                TW1strState.Add(@"金昌");
                TW1strState.Add(@"白银");
                TW1strState.Add(@"武威");
                TW1strState.Add(@"张掖");
                TW1strState.Add(@"庆阳");
                TW1strState.Add(@"定西");
                TW1strState.Add(@"陇南");

                TW1strState.Add(@"西宁");

                TW1strState.Add(@"南昌");
                TW1strState.Add(@"九江");
                TW1strState.Add(@"赣州");
                TW1strState.Add(@"吉安");
                TW1strState.Add(@"鹰潭");
                TW1strState.Add(@"上饶");
                TW1strState.Add(@"萍乡");
                TW1strState.Add(@"景德镇");
                TW1strState.Add(@"新余");
                TW1strState.Add(@"宜春");
                TW1strState.Add(@"抚州");

                // This block of smaller cities ends the list. With no region words after it, a
                // text that mentions only a region word returns "".
                TW1strState.Add(@"昆山");
                TW1strState.Add(@"江阴");
                TW1strState.Add(@"张家港");
                TW1strState.Add(@"常熟");
                TW1strState.Add(@"慈溪");
                TW1strState.Add(@"太仓");
                TW1strState.Add(@"晋江");
                TW1strState.Add(@"宜兴");
                TW1strState.Add(@"海城");
                TW1strState.Add(@"龙口");
                TW1strState.Add(@"义乌");
                TW1strState.Add(@"诸暨");
                TW1strState.Add(@"余姚");
                TW1strState.Add(@"即墨");
                TW1strState.Add(@"石狮");
                TW1strState.Add(@"荣成");
                TW1strState.Add(@"丹阳");
                TW1strState.Add(@"迁安");


                // Same sentinel as in CityIndex. The index is tracked here only to compare
                // positions, and what the method gives back is the name that was matched.
                int index = 9999;

                // Every entry is tested, so result ends as the name at the smallest qualifying
                // position, not the first name found.
                foreach (string value in TW1strState)
                {
                    // The test is the same as CityIndex's. The first occurrence must start after
                    // position 0 and before the current best, and the name must not appear in
                    // ASCII or full-width parentheses anywhere in the text. For example, "北京某公司"
                    // returns "" because the only match starts at 0, while "某(北京)上海" returns "上海".
                    if ((TW1strCompany.IndexOf(value) > 0) && (TW1strCompany.IndexOf(value) < index)
                        && (TW1strCompany.IndexOf("(" + value + ")") < 0) && (TW1strCompany.IndexOf("（" + value + "）") < 0))
                    {
                        // Only the first occurrence of the name is looked at, so the position
                        // recorded is the same one the condition just checked.
                        index = TW1strCompany.IndexOf(value);
                        // index and result are updated together, so result always names the entry
                        // found at index. Example: "某公司马鞍山分公司" first sets "鞍山" at 4, then "马鞍山" at
                        // 3 replaces it, and that name is returned.
                        result = value;
                    }
                }
                
            }
            catch (Exception)
            { result = ""; }
            // An exception during the scan, such as a null TW1strCompany, resets result to "" in
            // the catch. So the caller cannot tell a failure apart from a text with no qualifying
            // name.
            return result;

        }
    }
}
