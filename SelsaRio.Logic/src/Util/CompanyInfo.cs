/*
 * Tells whether a company name belongs to one of five fixed employer lists: real estate,
 * pharmaceuticals, internet, new energy and large Chinese enterprises. Each public check passes
 * its list to Contains, which does the matching.
 */
using System;

namespace SelsaRio.Logic.Util
{
    /// <summary>
    /// Well-known employers by sector for the résumé highlights; a company matches when its name
    /// contains a listed name (as School985 does for schools).
    /// </summary>
    public static class CompanyInfo
    {
        private static bool Contains(string company, string[] names)
        {
            // This is a plain substring match: '腾讯科技(深圳)有限公司' contains '腾讯' and so is true. A null
            // or empty name is false for every list.
            return !string.IsNullOrEmpty(company) && Array.Exists(names, n => company.Contains(n));
        }

        public static bool DiChan100(string company)
        {
            return Contains(company, new[] { "万科", "碧桂园", "保利", "恒大", "融创", "中海地产", "中海发展", "绿地", "龙湖", "华润置地", "招商蛇口", "世茂", "新城控股", "金地", "旭辉", "阳光城", "绿城", "中梁", "金科", "富力", "雅居乐", "远洋", "首开", "华夏幸福", "荣盛", "中南置地", "蓝光", "美的置业", "建发", "越秀地产" });
        }

        public static bool YiYao100(string company)
        {
            return Contains(company, new[] { "国药", "上海医药", "华润医药", "九州通", "恒瑞", "复星医药", "广药", "白云山", "石药", "齐鲁制药", "扬子江药业", "正大天晴", "科伦", "云南白药", "同仁堂", "迈瑞", "药明康德", "华东医药", "人福", "丽珠", "长春高新", "智飞", "信达生物", "百济神州", "辉瑞", "罗氏", "诺华", "阿斯利康", "赛诺菲", "默沙东", "拜耳", "强生", "葛兰素" });
        }

        public static bool Internet100(string company)
        {
            return Contains(company, new[] { "阿里巴巴", "腾讯", "百度", "京东", "字节跳动", "美团", "网易", "拼多多", "快手", "滴滴", "小米", "新浪", "搜狐", "携程", "蚂蚁", "哔哩哔哩", "360", "奇虎", "唯品会", "苏宁易购", "爱奇艺", "微博", "贝壳", "好未来", "猎豹", "金山", "用友", "科大讯飞", "同程", "58同城" });
        }

        public static bool XinNengYuan(string company)
        {
            return Contains(company, new[] { "宁德时代", "比亚迪", "隆基", "通威", "阳光电源", "晶科", "天合光能", "晶澳", "特变电工", "金风科技", "明阳", "远景", "亿纬锂能", "国轩", "蔚来", "理想汽车", "小鹏", "协鑫", "赣锋锂业", "天齐锂业" });
        }

        public static bool ChinaFamousCompany500(string company)
        {
            // This list overlaps the sector lists (京东, 万科 and 比亚迪 appear here too), so one company
            // can pass several checks.
            return Contains(company, new[] { "国家电网", "中国石油", "中国石化", "中国建筑", "中国平安", "中国工商银行", "中国建设银行", "中国农业银行", "中国银行", "中国人寿", "中国移动", "中国电信", "中国联通", "中国铁建", "中国中铁", "中国交建", "上汽", "东风汽车", "一汽", "中国华润", "华为", "京东", "阿里巴巴", "腾讯", "招商局", "中国中化", "中粮", "宝武", "中国五矿", "中国邮政", "中信", "中国电建", "中国海油", "中国海洋石油", "国家能源", "联想", "美的", "格力", "海尔", "万科", "碧桂园", "恒大", "比亚迪", "吉利", "中国医药", "国药", "复星", "小米", "顺丰", "苏宁" });
        }
    }
}
