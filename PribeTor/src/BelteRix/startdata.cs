/*
 * TWorkNew holds one work entry as empty-initialized strings that workEXByArrayList fills, with
 * dates as "a/b" or "now"; startdata declares no members.
 */
using System;
using System.Web;


namespace BelteRix
{
    public class TWorkNew
    {
        public string strBegin = "";
        public string strEnd = "";
        public String strCompany = ""; //公司名称
        public String strTitle = ""; //职位名称
        public String strDetail = "";// 工作细节
        public string strCity = "";//工作地点（城市）
        public string strGZ = "";//工作薪资
        public string strIndustry = "";//行业
        public string strDept = "";//部门
    }
    public class startdata
    {
        
    }
}
