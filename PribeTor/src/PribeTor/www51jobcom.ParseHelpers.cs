/*
 * Helpers for this partial class that pull single resume fields out of text or HTML with regular
 * expressions: an industry name from a fixed list, years of work (or a graduation date in its
 * place), a mobile number, and the text of two adjacent bold cells. The methods share no state and
 * do not call each other; results come back as return values or through ref parameters. When
 * nothing matches, the string methods return an empty string and the ref-based methods leave the
 * caller's values as they were.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Text.RegularExpressions;


namespace PribeTor
{
    /// <summary>
    /// 前程无忧招聘简历批量导入Service 库
    /// </summary>
    public partial class www51jobcom
    {
        public bool SameResume = false;                   // 是否重复简历
        public int SameResumeID = 0;                      // 如果简历重复，且只有一份，保存ID 

        #region private int GetA0203(string strFormat, ref string strrefA0203)
        /// <summary>
        /// 获得职位类型
        /// </summary>
        /// <param name="strFormat"></param>
        /// <returns></returns>
         private int GetA0203(string strFormat, ref string strrefA0203)
         {
             // The list order is the priority: the first name found in strFormat wins, even if a
             // later name also appears.
             System.Collections.ArrayList al = new System.Collections.ArrayList();
             al.Add("计算机软件");
             al.Add("计算机硬件");
             al.Add("计算机服务(系统、数据服务，维修)");
             al.Add("通信/电信/网络设备");
             al.Add("通信/电信运营、增值服务");
             al.Add("互联网/电子商务");
             al.Add("网络游戏");
             al.Add("电子技术/半导体/集成电路");
             al.Add("仪器仪表/工业自动化");
             al.Add("会计/审计");
             al.Add("金融/投资/证券");
             al.Add("银行");
             al.Add("保险");
             al.Add("贸易/进出口");
             al.Add("批发/零售");
             al.Add("快速消费品(食品,饮料,化妆品)");
             al.Add("服装/纺织/皮革");
             al.Add("家具/家电/工艺品/玩具");
             al.Add("办公用品及设备");
             al.Add("机械/设备/重工");
             al.Add("汽车及零配件");
             al.Add("制药/生物工程");
             al.Add("医疗/护理/保健/卫生");
             al.Add("医疗设备/器械");
             al.Add("广告");
             al.Add("公关/市场推广/会展");
             al.Add("影视/媒体/艺术");
             al.Add("文字媒体/出版");
             al.Add("印刷/包装/造纸");
             al.Add("房地产开发");
             al.Add("建筑与工程");
             al.Add("家居/室内设计/装潢");
             al.Add("物业管理/商业中心");
             al.Add("中介服务");
             al.Add("专业服务(咨询，人力资源)");
             al.Add("检测，认证");
             al.Add("法律");
             al.Add("教育/培训");
             al.Add("学术/科研");
             al.Add("餐饮业");
             al.Add("酒店/旅游");
             al.Add("娱乐/休闲/体育");
             al.Add("美容/保健");
             al.Add("生活服务");
             al.Add("交通/运输/物流");
             al.Add("航天/航空");
             al.Add("石油/化工/矿产/地质");
             al.Add("采掘业/冶炼");
             al.Add("电力/水利");
             al.Add("原材料和加工");
             al.Add("政府");
             al.Add("非盈利机构");
             al.Add("环保");
             al.Add("农业/渔业/林业");
             al.Add("多元化业务集团公司");


             // If no name is accepted, n keeps the IndexOf result of the last entry (-1 or 0),
             // which is returned while strrefA0203 stays unchanged.
             int n = -1;
             foreach (string s in al)
             {
                 n = strFormat.IndexOf(s);
                 // A name found at position 0 is not accepted and the loop goes on. So for "软件
                 // 计算机软件" the result is n = 3 and strrefA0203 = "计算机软件".
                 if (n > 0)
                 {
                     strrefA0203=s;
                     break;
                 }

             }
             return n;

         }
        #endregion

         #region private string GetnianxianJob(string getTxt)
         /// <summary>
         /// 根据“工作年限’获得工作时间
         /// </summary>
         /// <param name="getTxt"></param>
         /// <returns></returns>
         private string GetnianxianJob(string getTxt)
         {
             ClearHtml myClearHtml = new ClearHtml();

             string getstr = "";
             // First choice is a phrase like "3年工作经验" or "十年工作经验", returned whole. One or two
             // numerals or digits are allowed before 年.
             string pattern = @"[一二三四五六七八九十0-9]{1,2}年工作经验";
             Regex r = new Regex(pattern);              //定义一个Regex对象实例
             Match m = r.Match(getTxt);       //在字符串中匹配 
             GroupCollection g = m.Groups;//捕获文本段
             // On a failed match Groups[0].Value is the empty string, which is what triggers each
             // fallback.
             getstr = g[0].Value;
             if (getstr.Trim() == "")
             {
                 pattern = @"工作年限[:：]{0,1}[一二三四五六七八九十0-9]{1,2}[年]{0,1}";
                 r = new Regex(pattern);              //定义一个Regex对象实例
                 m = r.Match(getTxt);       //在字符串中匹配 
                 g = m.Groups;//捕获文本段
                 getstr = g[0].Value;
                 if (getstr.Trim() != "")
                 {
                     // Only the label and the colons are removed. For example, "工作年限：5年" becomes
                     // "5年", and "工作年限10" becomes "10".
                     getstr = getstr.Replace("工作年限", "").Replace(":", "").Replace("：", "");
                 }
                 else
                 {
                     // Last fallback returns a graduation date such as "2008年7月毕业" unchanged, so
                     // callers can get a date instead of a duration. If this also fails, the
                     // result is "".
                     pattern = "[0-9]{4}年[0-9]{1,2}月毕业";
                     r = new Regex(pattern);              //定义一个Regex对象实例
                     m = r.Match(getTxt);       //在字符串中匹配 
                     g = m.Groups;//捕获文本段
                     getstr = g[0].Value;
                 }
             }

             return getstr;
         }
         #endregion

         //获得手机信息
         #region private string Getphone51job(string getTxt)
         /// <summary>
         /// 从字符串中提取出联系方式
         /// </summary>
         /// <param name="getTxt"></param>
         /// <returns></returns>
         private string Getphone51job(string getTxt)
         {
             ClearHtml myClearHtml = new ClearHtml();

             string getstr = "";
             // Takes the first 11-digit run that starts with 1 followed by 3–9, for example
             // "13800138000". Returns "" when there is none.
             string pattern = "1[3456789]{1}[0-9]{9}";
             Regex r = new Regex(pattern);              //定义一个Regex对象实例
             Match m = r.Match(getTxt);       //在字符串中匹配 
             GroupCollection g = m.Groups;//捕获文本段
             getstr = g[0].Value;
             return getstr;
         }
         #endregion

         // 获得资格证书/工作经历/项目经历/
         #region public void Get51jobA0206(string sourceHtml,ref string str1,ref string str2)

         /// <summary>
         /// 资格证书,手机
         /// </summary>
         /// <param name="sourceHtml"></param>
         /// <param name="str1"></param>
         /// <param name="str2"></param>
         public void Get51jobA0206(string sourceHtml, ref string str1, ref string str2)
         {

             try
             {
                 //去掉空格
                 sourceHtml = System.Text.RegularExpressions.Regex.Replace(sourceHtml, " ", "");
                 //去掉全角空格
                 sourceHtml = System.Text.RegularExpressions.Regex.Replace(sourceHtml, "　", "");
                 //去掉编辑图标p3型号的手机
                 sourceHtml = System.Text.RegularExpressions.Regex.Replace(sourceHtml, "\uE5E5", "");
                 // The cleanup order does not matter here, since each step deletes a distinct
                 // character or entity.
                 sourceHtml = System.Text.RegularExpressions.Regex.Replace(sourceHtml, @"&nbsp;", "");
                 //去掉换行符
                 sourceHtml = System.Text.RegularExpressions.Regex.Replace(sourceHtml, "\\r", "");
                 //去掉换行符
                 sourceHtml = System.Text.RegularExpressions.Regex.Replace(sourceHtml, "\\n", "");
                 sourceHtml = System.Text.RegularExpressions.Regex.Replace(sourceHtml, "\\t", "");


                 string getstr = "";
                 // Each cell is 2–50 characters from a set of CJK, ASCII letters and digits, and
                 // some punctuation. Only the first matching pair in the page is used.
                 string pattern = @"<strong>[\]~:：0-9a-zA-Z\u4e00-\u9fa5\（\）\-\/、.\(\)，]{2,50}</strong><strong>[\]~:：0-9a-zA-Z\u4e00-\u9fa5\（\）\-\/、.\(\)，]{2,50}</strong>";
                 Regex r = new Regex(pattern);              //定义一个Regex对象实例
                 Match m = r.Match(sourceHtml);       //在字符串中匹配 
                 GroupCollection g = m.Groups;//捕获文本段
                 getstr = g[0].Value;
                 if (getstr.Trim() != "")
                 {
                     // The split point is the first closing tag, so the text before it belongs to
                     // the first cell and the rest to the second. Because a match always starts
                     // with "<strong>", idx is always above 0 here.
                     int idx = getstr.IndexOf("</strong>");
                     if (idx > 0)
                     {
                         // For example, "<strong>资格证书</strong><strong>13800138000</strong>" gives
                         // str1 = "资格证书" and str2 = "13800138000".
                         str1 = getstr.Substring(0, idx).Replace("</strong>", "").Replace("<strong>", "");
                         str2 = getstr.Substring(idx, getstr.Length - idx).Replace("</strong>", "").Replace("<strong>", "");

                     }
                 }

             }
             catch (Exception ex)
             {
             }
         }
         /// <summary>
         /// This is the same extraction for layouts where the two values sit in &lt;b&gt; tags in
         /// neighbouring table cells. Any exception is swallowed, and str1 and str2 are then left
         /// as passed in.
         /// </summary>
         public void Get51jobA0206_1(string sourceHtml, ref string str1, ref string str2)
         {

             try
             {
                 //去掉空格
                 sourceHtml = System.Text.RegularExpressions.Regex.Replace(sourceHtml, " ", "");

                 //去掉全角空格
                 sourceHtml = System.Text.RegularExpressions.Regex.Replace(sourceHtml, "　", "");

                 //去掉编辑图标p3型号的手机
                 sourceHtml = System.Text.RegularExpressions.Regex.Replace(sourceHtml, "\uE5E5", "");

                 sourceHtml = System.Text.RegularExpressions.Regex.Replace(sourceHtml, @"&nbsp;", "");

                 //去掉换行符
                 sourceHtml = System.Text.RegularExpressions.Regex.Replace(sourceHtml, "\\r", "");

                 //去掉换行符
                 sourceHtml = System.Text.RegularExpressions.Regex.Replace(sourceHtml, "\\n", "");

                 sourceHtml = System.Text.RegularExpressions.Regex.Replace(sourceHtml, "\\t", "");


                 string getstr = "";
                 // The attribute is written as "tdcolspan" because the space in "<td colspan" has
                 // already been removed above.
                 string pattern = @"<b>[\]~:：0-9a-zA-Z\u4e00-\u9fa5\（\）\-\/、.\(\)，]{2,50}</b></td><tdcolspan=\""2\""><b>[\]~:：0-9a-zA-Z\u4e00-\u9fa5\（\）\-\/、.\(\)，]{2,50}</b>";
                 Regex r = new Regex(pattern);              //定义一个Regex对象实例
                 Match m = r.Match(sourceHtml);       //在字符串中匹配 
                 GroupCollection g = m.Groups;//捕获文本段
                 getstr = g[0].Value;

                 if (getstr.Trim() != "")
                 {
                     ClearHtml myClearHtml = new ClearHtml();
                     // The second substring starts at the first "</b>" and so still carries
                     // "</b></td><tdcolspan=\"2\"><b>" in front of its text. Both parts go through
                     // parsehtml rather than plain tag replacement.
                     int idx = getstr.IndexOf("</b>");
                     if (idx > 0)
                     {
                         str1 = myClearHtml.parsehtml(getstr.Substring(0, idx));
                         str2 = myClearHtml.parsehtml(getstr.Substring(idx, getstr.Length - idx));

                     }
                 }

             }
             catch (Exception ex)
             {
             }
         }
         #endregion 
         //--------------------------------------------2010-6-17

         #region private string GetphoneZhaoPin1(string getTxt)
         /// <summary>
         /// 从字符串中提取出联系方式
         /// </summary>
         /// <param name="getTxt"></param>
         /// <returns></returns>
         private string GetphoneZhaoPin1(string getTxt)
         {
             ClearHtml myClearHtml = new ClearHtml();

             string getstr = "";
             // The number must be directly followed by 手机 in half-width or full-width parentheses,
             // in any mix. A bare number is not taken here.
             string pattern = @"1[3456789]{1}[0-9]{9}[\(（]{1}手机[\)）]{1}";
             Regex r = new Regex(pattern);              //定义一个Regex对象实例
             Match m = r.Match(getTxt);       //在字符串中匹配 
             GroupCollection g = m.Groups;//捕获文本段
             getstr = g[0].Value;
             // The brackets and label are removed, so "13912345678（手机）" becomes "13912345678".
             // With no match, the empty string passes through unchanged.
             getstr = getstr.Replace("(", "").Replace(")", "").Replace("（", "").Replace("）", "").Replace("手机", "");
             return getstr;
         }
         #endregion 
    }
}
