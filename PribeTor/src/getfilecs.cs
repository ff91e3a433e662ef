/*
 * Copies job records held in TWork objects into a DataTable with the start, end, company_name,
 * description, title and is_current columns that the job tables elsewhere use. GetPdfText returns
 * an empty string whatever it is given.
 */
using System;
using System.Data;

using System.Collections;
using System.Web;

public class getfilecs
{
    public static String GetPdfText(String data)
    {
        String text = "";
        return text;
    }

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
 
    // ArrayList转换
    public DataTable toWorkTable(ArrayList array)
    {
        // A null list gives null, not an empty table.
        if (array == null)
        {
            return null;
        }

        DataTable dt = new DataTable("datatable");

        dt.Columns.Add("start", typeof(string));
        dt.Columns.Add("end", typeof(string));
        dt.Columns.Add("company_name", typeof(string));
        dt.Columns.Add("description", typeof(string));
        dt.Columns.Add("title", typeof(string));
        dt.Columns.Add("is_current", typeof(string));

        // Each element is cast to TWork, so any other element type throws InvalidCastException.
        // strCity, strGZ, strIndustry and strDept are not copied, and is_current is always "".
        foreach (TWork wo in array)
        {
            DataRow DRow = dt.NewRow();
            DRow["start"] = wo.strBegin;
            DRow["end"] = wo.strEnd;


            DRow["company_name"] = wo.strCompany;
            DRow["description"] = wo.strDetail;
            DRow["title"] = wo.strTitle;
            DRow["is_current"] = "";
            dt.Rows.Add(DRow);
        }
        return dt;
    }
}
