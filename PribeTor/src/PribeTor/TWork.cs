/*
 * Holds one work or education entry as text. Every field starts as an empty string, and Save reads
 * begin, end, company, title, detail and, for education, dept.
 */
namespace PribeTor
{
    public class TWork
    {
        public string strBegin = "";
        public string strEnd = "";
        public string strCompany = "";
        public string strTitle = "";
        public string strDetail = "";
        public string strCity = "";
        public string strGZ = "";
        public string strIndustry = "";
        public string strDept = "";
    }
}
