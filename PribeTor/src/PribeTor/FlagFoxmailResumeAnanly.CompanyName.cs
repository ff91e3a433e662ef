/*
 * Cuts a company name out of a text by ending it at an organization suffix such as 公司 or 银行; the
 * two methods differ in which matching suffix they end at, and the second also accepts 办事处.
 */
using System;
using System.Collections;
using System.Web;
using HtmlAgilityPack;


namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        private string GetCompanyName(string strW)
        {
            ArrayList aLst = new ArrayList();
            aLst.Add("公司"); aLst.Add("集团"); aLst.Add("医院"); aLst.Add("分行"); aLst.Add("银行"); aLst.Add("酒店"); aLst.Add("事务所"); aLst.Add("研究所"); aLst.Add("工作室"); aLst.Add("代表处"); aLst.Add("研究院");
            // 999999 means nothing was found yet, and the earliest keyword found wins, so
            // "某科技公司北京分行" yields "某科技公司".
            int nIndex = 999999; string strFlag = "";
            foreach (string str in aLst)
            {
                int nIndexTmp = strW.IndexOf(str);
                if (nIndexTmp >= 0 && nIndexTmp < nIndex) { nIndex = nIndexTmp; strFlag = str; }
            }
            if (nIndex == 999999) nIndex = -1;
            // A keyword found at index 0 also yields "", since no name text comes before it.
            if (nIndex > 0) return strW.Substring(0, nIndex) + strFlag;
            return "";
        }

        private string GetOnNetBossCVCompanyName(string strW)
        {
            ArrayList aLst = new ArrayList();
            aLst.Add("公司"); aLst.Add("集团"); aLst.Add("医院"); aLst.Add("分行"); aLst.Add("银行"); aLst.Add("酒店"); aLst.Add("事务所"); aLst.Add("研究所"); aLst.Add("工作室"); aLst.Add("代表处"); aLst.Add("研究院"); aLst.Add("办事处");
            int nIndex = -1; string strFlag = "";
            foreach (string str in aLst)
            {
                int nIndexTmp = strW.IndexOf(str);
                // Keeps the keyword whose first occurrence starts latest, so the same text yields
                // "某科技公司北京分行".
                if (nIndexTmp >= 0 && nIndexTmp > nIndex) { nIndex = nIndexTmp; strFlag = str; }
            }
            if (nIndex == 999999) nIndex = -1;
            if (nIndex > 0) return strW.Substring(0, nIndex) + strFlag;
            return "";
        }

    }
}
