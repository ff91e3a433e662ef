/*
 * Pulls a work period's start and end out of free resume text, with one method per job-site
 * layout, and builds a fixed list of industry labels. Each date method first tries an open-ended
 * "…至今" pattern, then a closed two-date range, and splits the first match it finds into the
 * caller's ref strings. If nothing matches, the ref values are left exactly as the caller passed
 * them, so callers should initialise them beforehand.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections;
using HtmlAgilityPack;

namespace PribeTor
{
   public partial class FlagFoxmailResumeAnanly
    {


      /// <summary>
      /// Accepts only a four-digit year, a dot and a two-digit month, e.g. "2015.03-至今" gives begin
      /// "2015.03" and end "至今".
      /// </summary>
      private void GetWorkBeginEndDateForLiePin(string getTxt, ref string strBegin, ref string strEnd)
      {
         int i = 0;

         Regex r = new Regex(@"[0-9]{4}[\.]{1}[0-9]{2}[\-]{1}至今");

         Match m = r.Match(getTxt);

         GroupCollection groups = m.Groups;


         string strDate = groups[0].Value;

         // Groups[0] of a failed match is an empty string, so this test tells whether the
         // open-ended pattern matched at all.
         if (strDate.Trim() != "")
         {
             
            // The matched text always has its hyphen at index 7 here, so the split leaves the bare
            // "YYYY.MM" on the left.
            i = strDate.IndexOf("-");

            if (i > 0)
            {
               strBegin = strDate.Substring(0, i);
               strEnd = strDate.Substring(i + 1, strDate.Length - i - 1);

               return;

            }
         }
         else
         {
                // The closed range is tried only when no open-ended period was found, so an open
                // period anywhere in the text takes priority over an earlier closed one.
                r = new Regex(@"[0-9]{4}[\.]{1}[0-9]{2}[\-]{1}[0-9]{4}[\.]{1}[0-9]{2}");

                m = r.Match(getTxt);

                groups = m.Groups;


                strDate = groups[0].Value;

                if (strDate.Trim() != "")
                {

                    i = strDate.IndexOf("-");

                    if (i > 0)
                    {
                        strBegin = strDate.Substring(0, i);
                        strEnd = strDate.Substring(i + 1, strDate.Length - i - 1);

                        return;

                    }
                }

         }

      }

      /// <summary>
      /// Allows "/" or "." as the separator and one- or two-digit months, and the range separator
      /// may be "-", "至" or both.
      /// </summary>
      private void GetWorkBeginEndDateFor51Job(string getTxt, ref string strBegin, ref string strEnd)
      {
         int i = 0;

         Regex r = new Regex(@"[0-9]{4}[\/\.]{1}[0-9]{1,2}[\-至]{1,2}至今");

         Match m = r.Match(getTxt);

         GroupCollection groups = m.Groups;


         string strDate = groups[0].Value;

         if (strDate.Trim() != "")
         {

            i = strDate.IndexOf("-");

            if (i > 0)
            {
               strBegin = strDate.Substring(0, i);
               strEnd = strDate.Substring(i + 1, strDate.Length - i - 1);

               return;

            }
         }
         else
         {

                r = new Regex(@"[0-9]{4}[\/\.]{1}[0-9]{1,2}[\-至]{1,2}[0-9]{4}[\/\.]{1}[0-9]{1,2}"); 

                m = r.Match(getTxt);

                groups = m.Groups;


                strDate = groups[0].Value;

                // When the range has a hyphen, the text is split there. Otherwise it is split on
                // "至", e.g. "2015/3至2018/6" gives "2015/3" and "2018/6".
                if (strDate.Trim() != "")
                {

                    i = strDate.IndexOf("-");

                    if (i > 0)
                    {
                        strBegin = strDate.Substring(0, i);
                        strEnd = strDate.Substring(i + 1, strDate.Length - i - 1);

                        return;

                    }

                    i = strDate.IndexOf("至");

                    if (i > 0)
                    {
                        strBegin = strDate.Substring(0, i);
                        strEnd = strDate.Substring(i + 1, strDate.Length - i - 1);

                    }

                }

         }

      }

      /// <summary>
      /// Open periods carry no separator, so "至今" itself marks where the start date ends.
      /// </summary>
      private void GetWorkBeginEndDateForCJOL(string getTxt, ref string strBegin, ref string strEnd)
      {
         int i = 0;

         Regex r = new Regex(@"[0-9]{4}[\/\.]{1}[0-9]{1,2}至今");

         Match m = r.Match(getTxt);

         GroupCollection groups = m.Groups;


         string strDate = groups[0].Value;

         // For "2016.9至今", the else branch strips the suffix, giving begin "2016.9" and end "至今",
         // and the method returns without trying the range pattern.
         if (strDate.Trim() != "")
         {

            i = strDate.IndexOf("-");

            if (i > 0)
            {
               strBegin = strDate.Substring(0, i);
               strEnd = strDate.Substring(i + 1, strDate.Length - i - 1);                
            }
            else
            {
                strBegin=  strDate.Replace("至今", "");
                strEnd = "至今";

            }
                 
            return;
         }
         else
         {

                // Reassigns r so that the shared matching code after this block runs against the
                // closed-range pattern.
                r = new Regex(@"[0-9]{4}[\/\.]{1}[0-9]{1,2}[\-至]{1,2}[0-9]{4}[\/\.]{1}[0-9]{1,2}"); 

         }

          m = r.Match(getTxt);

         groups = m.Groups;


         strDate = groups[0].Value;

         if (strDate.Trim() != "")
         {

            i = strDate.IndexOf("-");

            if (i > 0)
            {
               strBegin = strDate.Substring(0, i);
               strEnd = strDate.Substring(i + 1, strDate.Length - i - 1);

               return;

            }

            // Reached only when the range contains no hyphen, so "至" is then the only separator
            // left to split on.
            i = strDate.IndexOf("至");
            
            if (i > 0)
            {
               strBegin = strDate.Substring(0, i);
               strEnd = strDate.Substring(i + 1, strDate.Length - i - 1);

            }

         }

      }



      /// <summary>
      /// Builds a new ArrayList of 48 industry names on each call, in a fixed order ending with the
      /// catch-all "其他". Callers that depend on positions rely on this order staying unchanged.
      /// </summary>
      public ArrayList GetLiepinCVIndustry()
      {
         ArrayList objArr = new System.Collections.ArrayList();


         objArr.Add("互联网/移动互联网/电子商务");
         objArr.Add("网络游戏");
         objArr.Add("计算机软件");
         objArr.Add("IT服务/系统集成");
         objArr.Add("电子技术/半导体/集成电路");
         objArr.Add("通信(设备/运营/增值)");
         objArr.Add("计算机硬件/网络设备");
         objArr.Add("房地产开发/建筑/建材/工程");
         objArr.Add("规划/设计/装潢");
         objArr.Add("房地产服务(物业管理/地产经纪)");
         objArr.Add("基金/证券/期货/投资");
         objArr.Add("会计/审计");
         objArr.Add("信托/担保/拍卖/典当");
         objArr.Add("食品/饮料/烟酒/日化");
         objArr.Add("百货/批发/零售");
         objArr.Add("服装服饰/纺织/皮革");
         objArr.Add("家具/家电");
         objArr.Add("办公用品及设备");
         objArr.Add("奢侈品/收藏品");
         objArr.Add("工艺品/珠宝/玩具");
         objArr.Add("汽车/摩托车");
         objArr.Add("机械制造/机电/重工");
         objArr.Add("印刷/包装/造纸");
         objArr.Add("原材料及加工");
         objArr.Add("仪器/仪表/工业自动化/电气");
         objArr.Add("专业服务(咨询/财会/法律/翻译等)");
         objArr.Add("中介服务");
         objArr.Add("外包服务");
         objArr.Add("检测/认证");
         objArr.Add("旅游/酒店/餐饮服务/生活服务");
         objArr.Add("娱乐/休闲/体育");
         objArr.Add("租赁服务");
         objArr.Add("广告/公关/市场推广/会展");
         objArr.Add("影视/媒体/艺术/文化/出版");
         objArr.Add("教育/培训/学术/科研/院校");
         objArr.Add("交通/物流/运输");
         objArr.Add("贸易/进出口");
         objArr.Add("航空/航天");
         objArr.Add("制药/生物工程");
         objArr.Add("医疗/保健/美容/卫生服务");
         objArr.Add("医疗设备/器械");
         objArr.Add("能源(电力/水利)");
         objArr.Add("石油/石化/化工");
         objArr.Add("采掘/冶炼/矿产");
         objArr.Add("环保");
         objArr.Add("政府/公共事业/非营利机构");
         objArr.Add("农/林/牧/渔");
         objArr.Add("其他");

         return objArr;


      }



   }
}
