/*
 * Builds an extra SQL condition fragment for the candidate quick filter from AI-parsed text. A
 * non-blank result from GetAIOtherQuickFilter is returned unchanged; otherwise keyword checks on
 * cd.aijson append gender, minimum education and age conditions, each starting with " and ".
 */
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.UI.Model;
using Newtonsoft.Json;
using System;
using System.Dynamic;
using System.Text.RegularExpressions;
namespace SelsaRio.Logic
{
    /// <summary>
    /// 求职人员点评
    /// </summary>
    public partial class CandidateLogic : BaseLogic
    {
        /// <summary>
        /// 根据AI解析生成快速筛选附加查询条件
        /// </summary>
        /// <param name="cd">查询条件数据</param>
        /// <param name="iFilterCnt">筛选项计数</param>
        /// <returns>查询条件</returns>
        private string GetAIOtherFilter(dynamic cd,ref int iFilterCnt)
        {
            string strOtherFilterAI = "";
            strOtherFilterAI = GetAIOtherQuickFilter(cd, ref iFilterCnt);//获取业务类AI条件
            // Whitespace-only results count as empty and fall through to the keyword checks.
            if (strOtherFilterAI.Trim() != "") return strOtherFilterAI;
            string strAIdata = cd.aijson;
            strOtherFilterAI = "";
            // "男" is tested first, so text naming both genders filters on male only.
            if (strAIdata.IndexOf("男") >= 0)
            {
                strOtherFilterAI += " and A0102='男' ";
            }else if(strAIdata.IndexOf("女") >= 0)
            {
                strOtherFilterAI += " and A0102='女' ";
            }
            // "大专" wins over "本科", and each keyword includes every higher degree.
            if (strAIdata.IndexOf("大专") >= 0)
            {
                strOtherFilterAI += " and (ZPResumeInfo.A0124='大专' or ZPResumeInfo.A0124='本科' or ZPResumeInfo.A0124='硕士' or ZPResumeInfo.A0124='博士' or ZPResumeInfo.A0124='MBA') ";
            }else if (strAIdata.IndexOf("本科") >= 0)
            {
                strOtherFilterAI += " and (ZPResumeInfo.A0124='本科' or ZPResumeInfo.A0124='硕士' or ZPResumeInfo.A0124='博士' or ZPResumeInfo.A0124='MBA') ";
            }
            // Only the first two-digit match counts; "30岁" takes the current year minus 30 as the
            // lower bound of A0103.
            Regex ss = new Regex("[0-9]{2}岁");
            Match ms = ss.Match(strAIdata);
            GroupCollection ssGcs = ms.Groups;
            string strAge = ssGcs[0].Value;
            if (strAge.Trim() != "")
            {
                strAge = strAge.Replace("岁", "");
                int searchDate = DateTime.Now.Year- int.Parse(strAge);
                strOtherFilterAI += " and ( ZPResumeInfo.A0103 between '" + searchDate + "' and '" + DateTime.Now.Year + "') ";
            }
            // Returns an empty string when no keyword matched.
            return strOtherFilterAI;
        }
    }
}
