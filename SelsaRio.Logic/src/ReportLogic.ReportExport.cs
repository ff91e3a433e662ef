/*
 * Builds an Excel workbook for one of several recruiting reports and returns it as a byte array,
 * choosing the report by the string in query.table_type. Each branch writes a header row at row 0,
 * builds one or more SQL strings from the current user's ID and the query's dates, and fills one
 * worksheet row per result row, starting at row 1. Several branches first run UPDATE or INSERT
 * statements that fill work columns in KeyRYKPITZ, KeyProject, KeyProject_LY or KeyCustomer, then
 * select those columns back, so those steps must run in their written order. Most branches add a
 * visibility clause built from GlobalView and TWebUser, except when the user ID is -99.
 */
using SelsaRio.Entity.Query;
using LsDataAccess;

using Aspose.Cells;
using System;
using System.Data;
using System.Linq;
using SelsaRio.Entity;
using System.Data.SqlClient;
using Aspose.Words;
using SelsaRio.Core;
namespace SelsaRio.Logic
{
    public partial class ReportLogic : BaseLogic
    {

        /// <summary>
        /// Returns null when the right check fails, and otherwise the saved workbook bytes. A
        /// table_type that matches no branch still returns a workbook, with an empty first sheet. A
        /// null table_type passes the equality tests but throws at the first IndexOf call.
        /// </summary>
        public byte[] GetExportFile(SelsaRio.Entity.Query.ReportQuery query)
        {
            // The right code string and the current user ID are passed to TWebUser.HaveRight, and
            // every later step runs only when it returns true.
            if (!TWebUser.HaveRight("24010230", user.UserID))
            {
                // Callers must handle null, which is a different result from an empty workbook.
                return null;
            }
            // One data access object serves every query in the chosen branch, including the writes
            // in the KPI branches.
            LsDataAccess.TDataAccess db = new LsDataAccess.TDataAccess();
            // Reused for every SQL statement in the method, both selects and updates, so each
            // assignment replaces the previous text.
            string where = "";
            // Every branch writes only to the first worksheet of this new workbook.
            Aspose.Cells.Workbook Excel = new Aspose.Cells.Workbook();
            Aspose.Cells.Worksheet sheet = Excel.Worksheets[0];

            // Reads rows already stored in KeyProjectReport1 under CreUser equal to the current
            // user; this branch writes nothing to that table and applies no date range or
            // visibility clause.
            if(query.table_type == "ZPReport1")
            {
                // Row 0 holds the 16 header labels; the data loop below fills the same 16 columns
                // in the same order.
                sheet.Cells[0, 0].Value = "职位负责人";
                sheet.Cells[0, 1].Value = "职位评级";
                sheet.Cells[0, 2].Value = "公司";
                sheet.Cells[0, 3].Value = "部门";
                sheet.Cells[0, 4].Value = "岗位";
                sheet.Cells[0, 5].Value = "招聘人数";
                sheet.Cells[0, 6].Value = "需求提出时间";
                sheet.Cells[0, 7].Value = "要求入职时间";
                sheet.Cells[0, 8].Value = "结束时间";
                sheet.Cells[0, 9].Value = "初试数";
                sheet.Cells[0, 10].Value = "复试数";
                sheet.Cells[0, 11].Value = "终试数";
                sheet.Cells[0, 12].Value = "签订offer数";
                sheet.Cells[0, 13].Value = "背景调查数";
                sheet.Cells[0, 14].Value = "入职数";
                sheet.Cells[0, 15].Value = "淘汰数";

                // Holds the rating text for the current row; it is reassigned for each row before
                // use.
                string POrderStr = "";
                // Starts at 0 and is incremented before each write, so the first data row lands on
                // row 1, under the header.
                int datarow = 0;
                where = "select KeyProjectReport1.ProjectID,PResponse,POrder,KeyCustomer.CName,jobDept,PName,PNumber,PBegin,endDate1,PEnd,KeyProjectReport1.F1,KeyProjectReport1.F3,KeyProjectReport1.F5,KeyProjectReport1.F7,KeyProjectReport1.F9,KeyProjectReport1.F11,KeyProjectReport1.F13 from KeyProjectReport1 inner join KeyProject on KeyProjectReport1.ProjectID=KeyProject.ID inner join KeyCustomer on KeyProject.PCustomer=KeyCustomer.ID where KeyProjectReport1.CreUser=" + user.UserID;
                // DefaultView keeps the row order returned by the SQL, and this query has no ORDER
                // BY.
                DataView dv_data = db.ExecuteWithQuery(where).Tables[0].DefaultView;
                foreach (DataRowView dr in dv_data)
                {
                    datarow++;
                    POrderStr = dr["POrder"].ToString();
                    // Turns a POrder of 1 to 5 into that many star characters; for example "3"
                    // becomes three stars. Any other value, including an empty string for a null
                    // POrder, is written as it stands.
                    if (POrderStr == "1")
                    {
                        POrderStr = "★";
                    }
                    else if (POrderStr == "2")
                    {
                        POrderStr = "★★";
                    }
                    else if (POrderStr == "3")
                    {
                        POrderStr = "★★★";
                    }
                    else if (POrderStr == "4")
                    {
                        POrderStr = "★★★★";
                    }
                    else if (POrderStr == "5")
                    {
                        POrderStr = "★★★★★";
                    }
                    // Each cell receives the field's ToString text, so numbers and dates are
                    // written as strings, not typed Excel values.
                    sheet.Cells[datarow, 0].Value = dr["PResponse"].ToString();
                    sheet.Cells[datarow, 1].Value = POrderStr;
                    sheet.Cells[datarow, 2].Value = dr["CName"].ToString();
                    sheet.Cells[datarow, 3].Value = dr["jobDept"].ToString();
                    sheet.Cells[datarow, 4].Value = dr["PName"].ToString();
                    sheet.Cells[datarow, 5].Value = dr["PNumber"].ToString();
                    // The exact "1900-1-1 0:00:00" value is removed first, and then any remaining
                    // " 0:00:00" time part is stripped. The order matters: reversed, the first
                    // Replace would leave "1900-1-1" behind, which would no longer match. The
                    // result depends on how the current culture formats the date.
                    sheet.Cells[datarow, 6].Value = dr["PBegin"].ToString().Replace("1900-1-1 0:00:00", "").Replace(" 0:00:00", "");
                    sheet.Cells[datarow, 7].Value = dr["endDate1"].ToString().Replace("1900-1-1 0:00:00", "").Replace(" 0:00:00", "");
                    sheet.Cells[datarow, 8].Value = dr["PEnd"].ToString().Replace("1900-1-1 0:00:00", "").Replace(" 0:00:00", "");
                    // The seven Fn columns are copied in the order F1, F3, F5, F7, F9, F11, F13
                    // into columns 9 to 15.
                    sheet.Cells[datarow, 9].Value = dr["F1"].ToString();
                    sheet.Cells[datarow, 10].Value = dr["F3"].ToString();
                    sheet.Cells[datarow, 11].Value = dr["F5"].ToString();
                    sheet.Cells[datarow, 12].Value = dr["F7"].ToString();
                    sheet.Cells[datarow, 13].Value = dr["F9"].ToString();
                    sheet.Cells[datarow, 14].Value = dr["F11"].ToString();
                    sheet.Cells[datarow, 15].Value = dr["F13"].ToString();
                }
            }
            else if(query.table_type == "ProjectTJ")
            {
                // Seven header columns; the loop below writes CName, PName, then the F9, F4, F8,
                // F14 and F5 fields in that order.
                sheet.Cells[0, 0].Value = "客户名称";
                sheet.Cells[0, 1].Value = "项目名称";
                sheet.Cells[0, 2].Value = "候选人数";
                sheet.Cells[0, 3].Value = "推荐人选数";
                sheet.Cells[0, 4].Value = "企业初试数";
                sheet.Cells[0, 5].Value = "企业复试数";
                sheet.Cells[0, 6].Value = "Offer人选数";

                // Runs before the KeyProjectTZ select below, so whatever it writes for this query
                // is visible to that select.
                ExeProjectTJ(query);
                int datarow = 0;
                where = " select KeyProjectTZ.ProjectID,KeyProjectTZ.CustomerID,KeyProject.PName,KeyCustomer.CName,KeyProjectTZ.F9,KeyProjectTZ.F4,KeyProjectTZ.F8,KeyProjectTZ.F14,KeyProjectTZ.F5 from KeyProjectTZ inner join KeyProject on KeyProjectTZ.ProjectID=KeyProject.ID inner join KeyCustomer on KeyProjectTZ.CustomerID=KeyCustomer.ID where KeyProjectTZ.CreUser=" +user.UserID;
                // Rows are limited to CreUser equal to the current user and come in the database's
                // order, because the query has no ORDER BY.
                DataView dv_data = db.ExecuteWithQuery(where).Tables[0].DefaultView;
                foreach (DataRowView dr in dv_data)
                {
                    datarow++;
                    sheet.Cells[datarow, 0].Value = dr["CName"].ToString();
                    sheet.Cells[datarow, 1].Value = dr["PName"].ToString();
                    sheet.Cells[datarow, 2].Value = dr["F9"].ToString();
                    sheet.Cells[datarow, 3].Value = dr["F4"].ToString();
                    sheet.Cells[datarow, 4].Value = dr["F8"].ToString();
                    sheet.Cells[datarow, 5].Value = dr["F14"].ToString();
                    sheet.Cells[datarow, 6].Value = dr["F5"].ToString();
                }
            }
            else if (query.table_type == "ProjectResumeTable" || query.table_type.IndexOf("ProjectResumeTableDetail|") == 0)
            {
                //报表导出
                sheet.Cells[0, 0].Value = "客户名称";
                // The plain "ProjectResumeTable" and any table_type starting with
                // "ProjectResumeTableDetail|" share these eight header columns and the row loop
                // below; only the SQL differs.
                sheet.Cells[0, 1].Value = "项目名称";
                sheet.Cells[0, 2].Value = "姓名";
                sheet.Cells[0, 3].Value = "公司";
                sheet.Cells[0, 4].Value = "职位";
                sheet.Cells[0, 5].Value = "当前状态";
                sheet.Cells[0, 6].Value = "加入日期";
                sheet.Cells[0, 7].Value = "操作人员";

                // Defaults used when the detail string is parsed; "0" stays as the user ID if
                // parsing leaves it unchanged.
                string LastA0188 = "0";
                string start = "";
                string end = "";

                // IndexOf(...) == 0 means the detail prefix starts the string, so the text after
                // the prefix is used as the parameters.
                if (query.table_type.IndexOf("ProjectResumeTableDetail|") == 0)
                {
                    // Receives the whole table_type string and three ref strings, which are read
                    // afterwards as a user ID and the start and end of the date range.
                    this.FormatStringGetParam(query.table_type, ref LastA0188, ref start, ref end);
                    int lastA0188Id;
                    // TryParse leaves 0 when the text is not an integer, so a value such as "abc"
                    // becomes "0" and the SQL below always gets a number.
                    int.TryParse(LastA0188, out lastA0188Id);
                    LastA0188 = lastA0188Id.ToString();

                    // Appending a time and reformatting turns the start day into its first second
                    // and the end day into its last second, so the BETWEEN covers both whole days.
                    // Convert.ToDateTime throws on text it cannot parse, which ends the export.
                    DateTime s1 = Convert.ToDateTime(start + " 00:00:00");
                    start = s1.ToString("yyyy-MM-dd 00:00:00");
                    s1 = Convert.ToDateTime(end + " 23:59:59");
                    end = s1.ToString("yyyy-MM-dd 23:59:59");
                    where = "select keyprojectresume.PID,keyprojectresume.RID,keyprojectresume.Status,keyprojectresume.LastDate,keyprojectresume.LastA0188,ZPResumeInfo.A0101,ZPResumeInfo.F4,ZPResumeInfo.A0206,KeyProject.PName,KeyCustomer.CName,KeyProject.PCustomer from keyprojectresume inner join ZPResumeInfo on KeyProjectResume.RID=ZPResumeInfo.ID  inner join KeyProject on KeyProjectResume.PID=KeyProject.ID inner join KeyCustomer on KeyProject.PCustomer=KeyCustomer.ID where KeyProjectResume.LastDate between '" + start + "' and '" + end + "' and keyprojectresume.LastA0188=" + LastA0188;
                    // User -99 gets no visibility clause and sees every row in the date range; any
                    // other user gets one of the two clauses below.
                    if (user.UserID.ToString() != "-99")
                    {
                        // When the parameter is "1", the clause admits projects whose group
                        // includes the user or an A01 person matching both
                        // KeyStatisticsCustomrAssign and the user's A01 table filter, and projects
                        // created by the user or by such a person. Otherwise it admits group
                        // projects of the user alone and projects whose creator passes the A01
                        // filter.
                        if (GlobalView.GetKeyStatisticsCustomrParam() == "1")
                        {
                            where = where + " and (KeyProjectResume.PID in (select ID from KeyProject where ID in ( select PID from KeyProjectGroup where (A0188 in (select A0188 from A01 where " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + TWebUser.GetTableFilter("", "A01", user.UserID) + " )) or A0188=" + user.UserID.ToString() + ") or PCreater=" + user.UserID.ToString() + " or PCreater in (select A0188 from A01 where " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")))";
                        }
                        else
                        {
                            where = where + " and (KeyProjectResume.PID in (select ID from KeyProject where ID in ( select PID from KeyProjectGroup where A0188=" + user.UserID + ") or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")))";
                        }
                    }


                    where += " order by KeyProjectResume.ID desc";
                }
                else
                {
                    // The non-detail form takes the date range straight from query.start and
                    // query.end and does not filter by LastA0188.
                    start = query.start;
                    end = query.end;

                    // Same day widening as the detail form: the start day from its first second,
                    // the end day through its last second.
                    DateTime s1 = Convert.ToDateTime(start + " 00:00:00");
                    start = s1.ToString("yyyy-MM-dd 00:00:00");
                    s1 = Convert.ToDateTime(end + " 23:59:59");
                    end = s1.ToString("yyyy-MM-dd 23:59:59");

                    where = "select keyprojectresume.PID,keyprojectresume.RID,keyprojectresume.Status,keyprojectresume.LastDate,keyprojectresume.LastA0188,ZPResumeInfo.A0101,ZPResumeInfo.F4,ZPResumeInfo.A0206,KeyProject.PName,KeyCustomer.CName,KeyProject.PCustomer from keyprojectresume inner join ZPResumeInfo on KeyProjectResume.RID=ZPResumeInfo.ID  inner join KeyProject on KeyProjectResume.PID=KeyProject.ID inner join KeyCustomer on KeyProject.PCustomer=KeyCustomer.ID where KeyProjectResume.LastDate between '" + start + "' and '" + end + "' ";
                    // Same two visibility variants as the detail form; only the LastA0188
                    // condition is left out.
                    if (user.UserID.ToString() != "-99")
                    {
                        if (GlobalView.GetKeyStatisticsCustomrParam() == "1")
                        {
                            where = where + " and (KeyProjectResume.PID in (select ID from KeyProject where ID in ( select PID from KeyProjectGroup where (A0188 in (select A0188 from A01 where " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + TWebUser.GetTableFilter("", "A01", user.UserID) + " )) or A0188=" + user.UserID.ToString() + ") or PCreater=" + user.UserID.ToString() + " or PCreater in (select A0188 from A01 where " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")))";
                        }
                        else
                        {
                            where = where + " and (KeyProjectResume.PID in (select ID from KeyProject where ID in ( select PID from KeyProjectGroup where A0188=" + user.UserID + ") or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")))";
                        }
                    }

                    where += " order by KeyProjectResume.ID desc";
                }
                
                // Both forms end with the same ORDER BY on KeyProjectResume.ID descending, so the
                // newest rows come first in the sheet.
                DataView dv_data = db.ExecuteWithQuery(where).Tables[0].DefaultView;

                // Declared after the branch, so both SQL forms share this one loop.
                int datarow = 0;
                foreach (DataRowView dr in dv_data)
                {
                    datarow++;
                    sheet.Cells[datarow, 0].Value = dr["CName"].ToString();
                    sheet.Cells[datarow, 1].Value = dr["PName"].ToString();
                    sheet.Cells[datarow, 2].Value = dr["A0101"].ToString();
                    sheet.Cells[datarow, 3].Value = dr["F4"].ToString();
                    sheet.Cells[datarow, 4].Value = dr["A0206"].ToString();
                    // The Status code is passed through GlobalView.GetProjectResumeStatusMCBYBM,
                    // and its result, not the raw code, goes into the sheet.
                    sheet.Cells[datarow, 5].Value = GlobalView.GetProjectResumeStatusMCBYBM(dr["Status"].ToString());
                    sheet.Cells[datarow, 6].Value = dr["LastDate"].ToString();
                    // LastA0188 is an ID; the cell gets the text GlobalView.GetChineseA0101byA0188
                    // returns for it.
                    sheet.Cells[datarow, 7].Value = GlobalView.GetChineseA0101byA0188(dr["LastA0188"].ToString());
                }
            }
            else if(query.table_type == "RecommendTable" || query.table_type.IndexOf("RecommendTableDetail") == 0)
            {
                // The plain "RecommendTable" and any table_type starting with
                // "RecommendTableDetail" share these seven columns. Unlike the resume branch, this
                // prefix test has no "|", so any text after the prefix is handed to the parser.
                sheet.Cells[0, 0].Value = "客户名称";
                sheet.Cells[0, 1].Value = "项目名称";
                sheet.Cells[0, 2].Value = "候选人";
                sheet.Cells[0, 3].Value = "当前状态";
                sheet.Cells[0, 4].Value = "推荐给企业的顾问";
                sheet.Cells[0, 5].Value = "推荐给企业日期";
                sheet.Cells[0, 6].Value = "推荐备注";

                // The detail form filters by the recommending user RA0188; the plain form does
                // not.
                if (query.table_type.IndexOf("RecommendTableDetail") == 0)
                {

                    // These locals exist only inside the detail form; the plain form declares its
                    // own start and end strings.
                    string LastA0188 = "0";
                    string start = "";
                    string end = "";

                    // Same parsing as the resume detail: the user ID and the date range come out
                    // of the table_type string.
                    this.FormatStringGetParam(query.table_type, ref LastA0188, ref start, ref end);
                    int lastA0188Id;
                    int.TryParse(LastA0188, out lastA0188Id);
                    LastA0188 = lastA0188Id.ToString();

                    // Each date is widened to whole days before it goes into the RDate BETWEEN.
                    DateTime s1 = Convert.ToDateTime(start + " 00:00:00");
                    start = s1.ToString("yyyy-MM-dd 00:00:00");
                    s1 = Convert.ToDateTime(end + " 23:59:59");
                    end = s1.ToString("yyyy-MM-dd 23:59:59");

                   
                    where = "select KeyProject.PCustomer,KeyPR_Recommend.* from KeyPR_Recommend inner join KeyProject on KeyPR_Recommend.PID=KeyProject.ID where KeyPR_Recommend.RA0188=" + LastA0188 + " and RDate Between '" + start + "' and '" + end + "' ";
                    // In this branch both variants admit group projects of the current user alone;
                    // the "1" variant differs only by adding KeyStatisticsCustomrAssign to the
                    // creator test.
                    if (user.UserID.ToString() != "-99")
                    {
                        // Unlike the resume and interview branches, even the "1" variant here does
                        // not extend group membership to other A01 people.
                        if (GlobalView.GetKeyStatisticsCustomrParam() == "1")
                        {
                            where = where + " and (KeyPR_Recommend.PID in (select ID from KeyProject where ID in ( select PID from KeyProjectGroup where A0188=" + user.UserID + ") or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")))";
                        }
                        else
                        {
                            where = where + " and (KeyPR_Recommend.PID in (select ID from KeyProject where ID in ( select PID from KeyProjectGroup where A0188=" + user.UserID + ") or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")))";
                        }
                    }
                    where += " order by RDate desc";
                 
                }
                else
                {
                    // The plain form parses query.start and query.end directly; they must be text
                    // Convert.ToDateTime accepts once a time is appended.
                    DateTime start1 = Convert.ToDateTime(query.start + " 00:00:00");
                    string start = start1.ToString("yyyy-MM-dd 00:00:00");
                    DateTime end1 = Convert.ToDateTime(query.end + " 23:59:59");
                    string end = end1.ToString("yyyy-MM-dd 23:59:59");
                    where = "select KeyProject.PCustomer,KeyPR_Recommend.* from KeyPR_Recommend inner join KeyProject on KeyPR_Recommend.PID=KeyProject.ID where 1=1 ";

                    // "where 1=1" above lets every later condition, including the visibility
                    // clause and the date range, start with " and".
                    if (user.UserID.ToString() != "-99")
                    {
                        if (GlobalView.GetKeyStatisticsCustomrParam() == "1")
                        {
                            where = where + " and (KeyPR_Recommend.PID in (select ID from KeyProject where ID in ( select PID from KeyProjectGroup where A0188=" + user.UserID + ") or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")))";
                        }
                        else
                        {
                            where = where + " and (KeyPR_Recommend.PID in (select ID from KeyProject where ID in ( select PID from KeyProjectGroup where A0188=" + user.UserID + ") or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")))";
                        }
                    }
                    where = where + " and RDate between '" + start + "' and '" + end + "' ";

                    where += " order by KeyPR_Recommend.RDate desc";
                }
                // KeyPR_Recommend.* is selected, so the loop reads A0101, Status, RA0188, RDate
                // and Remark from that table.
                DataView dv_data = db.ExecuteWithQuery(where).Tables[0].DefaultView;

                int datarow = 0;
                foreach (DataRowView dr in dv_data)
                {
                    datarow++;
                    // Customer and project names are looked up per row from PCustomer and PID, one
                    // helper call per cell.
                    sheet.Cells[datarow, 0].Value = GlobalCompany.GetCNameByID(dr["PCustomer"].ToString());
                    sheet.Cells[datarow, 1].Value = GlobalProject.GetPNameByID(dr["PID"].ToString());
                    sheet.Cells[datarow, 2].Value = dr["A0101"].ToString();
                    // The Status code is shown through the same status helper as the resume
                    // report.
                    sheet.Cells[datarow, 3].Value = GlobalView.GetProjectResumeStatusMCBYBM(dr["Status"].ToString());
                    sheet.Cells[datarow, 4].Value = GlobalView.GetChineseA0101byA0188(dr["RA0188"].ToString());
                    sheet.Cells[datarow, 5].Value = dr["RDate"].ToString();
                    sheet.Cells[datarow, 6].Value = dr["Remark"].ToString();
                }
            }
            else if(query.table_type=="table1")
            {

                // Holds the saved Fields text from KPIFieldSet; when it stays empty, the else
                // branch exports every column.
                string where_100 = "";
                where = "select Fields from KPIFieldSet where TableName='table1' and CreUser=" + user.UserID;
                // ExecuteScalar returns the first column of the first row, so a second saved row
                // for the same user is not read.
                object expr_05 = db.ExecuteScalar(where);
                // Both DBNull and a null result, which can mean no row, leave where_100 empty.
                if (!Convert.IsDBNull(expr_05) && expr_05 != null)
                {
                    where_100 = expr_05.ToString().Trim();
                }
                // A non-empty Fields string switches on per-column selection: column n is exported
                // only when the text contains "COLUMNn":true in quotes.
                if (where_100 != "")
                {

                    where = "select  ColName,DisplayLabel from ysyscolumns where tablename='KeyRYResultTZ' and colname not in ('f995','f993','f17_2') and ColVisible=1 and EditFormat='' order by colorder";
                    // A reader is used for the header pass only; its rows come in colorder, which
                    // fixes which label goes into which column.
                    SqlDataReader dr = db.ExecuteReader(where);
                    int datarow = 0;
                    // The reader row number becomes the worksheet column: the first ysyscolumns
                    // row goes to column 1, the second to column 2, and so on, with column 0
                    // reserved for the name.
                    while (dr.Read())
                    {
                        try
                        {
                            datarow = datarow + 1;
                            // At most 41 reader rows are used, so the headers fill columns 1 to 41
                            // and any further ysyscolumns rows are skipped.
                            if (datarow > 41)
                            {
                                break;
                            }
                            // The test "> 0" needs the key to sit after the first character; a
                            // string such as {"COLUMN0":true} matches at index 1, so it passes.
                            if (datarow == 1 && where_100.IndexOf("\"COLUMN0\":true") > 0)
                            {
                                sheet.Cells[0, 0].Value = "姓名";
                            }
                            // The quote after the number keeps "COLUMN1":true from matching
                            // "COLUMN10":true. A hidden column leaves its header cell empty but
                            // keeps its position, so the later columns do not shift.
                            if (where_100.IndexOf("\"COLUMN" + datarow.ToString() + "\":true") > 0)
                            {
                                // A failure in one header is caught, and the loop goes on to the
                                // next reader row.
                                sheet.Cells[0, datarow].Value = dr["DisplayLabel"].ToString();
                            }
                        }
                        catch (Exception ex)
                        {

                        }
                    }
                    // The reader and the connection are closed before db runs the next queries.
                    dr.Close();
                    db.Close();
                    where = "select Dept_Code,A0188,isnull(F1,0) F1,isnull(F0,0) F0,isnull(F10,0) F10,isnull(F2,0) F2,isnull(F8,0) F8,isnull(F2_1,0) F2_1,isnull(F13,0) F13,isnull(F12,0) F12,isnull(F9_1,0) F9_1,isnull(F9_2,0) F9_2,isnull(F9,0) F9,isnull(F17,0) F17,isnull(F3,0) F3,isnull(F3_1,0) F3_1,isnull(F14,0) F14,isnull(F14_1,0) F14_1,isnull(F14_2,0) F14_2,isnull(F16,0) F16,isnull(F16_1,0) F16_1,isnull(F16_2,0) F16_2,isnull(F161,0) F161,isnull(F161_1,0) F161_1,isnull(F20,0) F20,isnull(F21,0) F21,isnull(F22,0) F22,isnull(F23,0) F23,isnull(F16_5,0) F16_5,isnull(F16_6,0) F16_6,isnull(F16_7,0) F16_7,isnull(F4,0) F4,isnull(F26,0) F26,isnull(F5,0) F5,isnull(F5_1,0) F5_1,isnull(F5_0,0) F5_0,isnull(F6,0) F6,isnull(F6_0,0) F6_0,isnull(F6_1,0) F6_1,isnull(F6_3,0) F6_3,isnull(F7,0) F7,isnull(F7_1,0) F7_1,isnull(F11,0) F11,isnull(F28,0) F28,isnull(F17_1,0) F17_1,isnull(F162,0) F162 from KeyRYResultTZ where CreUser=" + user.UserID;
                    // isnull(...,0) turns missing values into 0, so a column with no value is
                    // written as 0 and not as an empty cell. This select also includes F162, which
                    // the all-columns branch below does not.
                    DataView dv_data = db.ExecuteWithQuery(where).Tables[0].DefaultView;

                    where = "select  ColName,DisplayLabel from ysyscolumns where tablename='KeyRYResultTZ' and colname not in ('f995','f993','f17_2') and ColVisible=1 and EditFormat='' order by colorder";
                    // The same ysyscolumns list is loaded again as a DataView so the row loop can
                    // index it by position: dv_data_2[k] describes worksheet column k+1.
                    DataView dv_data_2 = db.ExecuteWithQuery(where).Tables[0].DefaultView;

                    // Row counter for data rows; row 0 is already taken by the headers.
                    int datarow_2 = 0;
                    foreach (DataRowView dr_data in dv_data)
                    {
                        try
                        {
                            datarow_2++;
                            // Each column is tested against the same Fields string as its header,
                            // so header and data columns stay in step.
                            if (where_100.IndexOf("\"COLUMN0\":true") > 0)
                            {
                                // Column 0 joins the person's name, looked up from A0188, with the
                                // department text from Dept_Code in square brackets, as in
                                // Name[Dept].
                                sheet.Cells[datarow_2, 0].Value = GlobalView.GetChineseA0101byA0188(dr_data["A0188"].ToString()) + "[" + GlobalView.GetB01ContentByDeptCode(dr_data["Dept_Code"].ToString()) + "]";
                            }
                            if (where_100.IndexOf("\"COLUMN1\":true") > 0)
                            {
                                // Looks up the ColName held in the first ysyscolumns row and reads
                                // that column from the data row. A ColName that the select does
                                // not return throws, and the catch below skips the rest of that
                                // data row.
                                sheet.Cells[datarow_2, 1].Value = dr_data[dv_data_2[0]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN2\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 2].Value = dr_data[dv_data_2[1]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN3\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 3].Value = dr_data[dv_data_2[2]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN4\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 4].Value = dr_data[dv_data_2[3]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN5\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 5].Value = dr_data[dv_data_2[4]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN6\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 6].Value = dr_data[dv_data_2[5]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN7\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 7].Value = dr_data[dv_data_2[6]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN8\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 8].Value = dr_data[dv_data_2[7]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN9\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 9].Value = dr_data[dv_data_2[8]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN10\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 10].Value = dr_data[dv_data_2[9]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN11\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 11].Value = dr_data[dv_data_2[10]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN12\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 12].Value = dr_data[dv_data_2[11]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN13\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 13].Value = dr_data[dv_data_2[12]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN14\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 14].Value = dr_data[dv_data_2[13]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN15\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 15].Value = dr_data[dv_data_2[14]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN16\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 16].Value = dr_data[dv_data_2[15]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN17\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 17].Value = dr_data[dv_data_2[16]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN18\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 18].Value = dr_data[dv_data_2[17]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN19\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 19].Value = dr_data[dv_data_2[18]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN20\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 20].Value = dr_data[dv_data_2[19]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN21\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 21].Value = dr_data[dv_data_2[20]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN22\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 22].Value = dr_data[dv_data_2[21]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN23\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 23].Value = dr_data[dv_data_2[22]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN24\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 24].Value = dr_data[dv_data_2[23]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN25\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 25].Value = dr_data[dv_data_2[24]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN26\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 26].Value = dr_data[dv_data_2[25]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN27\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 27].Value = dr_data[dv_data_2[26]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN28\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 28].Value = dr_data[dv_data_2[27]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN29\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 29].Value = dr_data[dv_data_2[28]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN30\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 30].Value = dr_data[dv_data_2[29]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN31\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 31].Value = dr_data[dv_data_2[30]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN32\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 32].Value = dr_data[dv_data_2[31]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN33\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 33].Value = dr_data[dv_data_2[32]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN34\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 34].Value = dr_data[dv_data_2[33]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN35\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 35].Value = dr_data[dv_data_2[34]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN36\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 36].Value = dr_data[dv_data_2[35]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN37\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 37].Value = dr_data[dv_data_2[36]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN38\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 38].Value = dr_data[dv_data_2[37]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN39\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 39].Value = dr_data[dv_data_2[38]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN40\":true") > 0)
                            {
                                sheet.Cells[datarow_2, 40].Value = dr_data[dv_data_2[39]["ColName"].ToString()].ToString();
                            }
                            if (where_100.IndexOf("\"COLUMN41\":true") > 0)
                            {
                                // Column 41 also drops a ".0000" suffix, so a value printed as
                                // "12.0000" is written as "12".
                                sheet.Cells[datarow_2, 41].Value = dr_data[dv_data_2[40]["ColName"].ToString()].ToString().Replace(".0000", "");
                            }

                        }
                        catch (Exception ex)
                        {

                        }
                    }
                }
                else
                {
                   
                        where = "select  ColName,DisplayLabel from ysyscolumns where tablename='KeyRYResultTZ' and colname not in ('f995','f993','f17_2') and ColVisible=1 and EditFormat='' order by colorder";
                        // Without a saved field selection, the same column list is read to write
                        // every header.
                        SqlDataReader dr = db.ExecuteReader(where);
                        int datarow = 0;
                        while (dr.Read())
                        {
                            try
                            {
                                datarow = datarow + 1;
                                if (datarow > 41)
                                {
                                    break;
                                }
                                // Column 0 gets the name header once, on the first reader row.
                                if (datarow == 1)
                                {
                                    sheet.Cells[0, 0].Value = "姓名";
                                }
                                // Labels go to columns 1 to 41 in colorder, with no gaps, because
                                // no column is skipped.
                                sheet.Cells[0, datarow].Value = dr["DisplayLabel"].ToString();
                            }
                            catch (Exception ex)
                            {

                            }
                        }
                        // The reader and the connection are closed before the next two queries run
                        // through db.
                        dr.Close();
                        db.Close();
                        where = "select Dept_Code,A0188,isnull(F1,0) F1,isnull(F0,0) F0,isnull(F10,0) F10,isnull(F2,0) F2,isnull(F8,0) F8,isnull(F2_1,0) F2_1,isnull(F13,0) F13,isnull(F12,0) F12,isnull(F9_1,0) F9_1,isnull(F9_2,0) F9_2,isnull(F9,0) F9,isnull(F17,0) F17,isnull(F3,0) F3,isnull(F3_1,0) F3_1,isnull(F14,0) F14,isnull(F14_1,0) F14_1,isnull(F14_2,0) F14_2,isnull(F16,0) F16,isnull(F16_1,0) F16_1,isnull(F16_2,0) F16_2,isnull(F161,0) F161,isnull(F161_1,0) F161_1,isnull(F20,0) F20,isnull(F21,0) F21,isnull(F22,0) F22,isnull(F23,0) F23,isnull(F16_5,0) F16_5,isnull(F16_6,0) F16_6,isnull(F16_7,0) F16_7,isnull(F4,0) F4,isnull(F26,0) F26,isnull(F5,0) F5,isnull(F5_1,0) F5_1,isnull(F5_0,0) F5_0,isnull(F6,0) F6,isnull(F6_0,0) F6_0,isnull(F6_1,0) F6_1,isnull(F6_3,0) F6_3,isnull(F7,0) F7,isnull(F7_1,0) F7_1,isnull(F11,0) F11,isnull(F28,0) F28,isnull(F17_1,0) F17_1 from KeyRYResultTZ where CreUser=" + user.UserID;
                        // Same select as the configured branch but without F162, with the same
                        // isnull defaults to 0.
                        DataView dv_data = db.ExecuteWithQuery(where).Tables[0].DefaultView;

                        where = "select  ColName,DisplayLabel from ysyscolumns where tablename='KeyRYResultTZ' and colname not in ('f995','f993','f17_2') and ColVisible=1 and EditFormat='' order by colorder";
                        // Positional list of column names: dv_data_2[0] feeds worksheet column 1,
                        // up to dv_data_2[40] for column 41.
                        DataView dv_data_2 = db.ExecuteWithQuery(where).Tables[0].DefaultView;

                        int datarow_2 = 0;
                        foreach (DataRowView dr_data in dv_data)
                        {
                            try
                            {
                                datarow_2++;

                                // Every row writes all 42 columns. The first lookup that fails,
                                // such as a missing column name or fewer than 41 ysyscolumns rows,
                                // throws and leaves the remaining cells of that row empty.
                                sheet.Cells[datarow_2, 0].Value = GlobalView.GetChineseA0101byA0188(dr_data["A0188"].ToString()) + "[" + GlobalView.GetB01ContentByDeptCode(dr_data["Dept_Code"].ToString()) + "]";
                                // The column name is taken from the ysyscolumns row, so changing
                                // colorder or visibility in that table changes which field lands
                                // in each worksheet column.
                                sheet.Cells[datarow_2, 1].Value = dr_data[dv_data_2[0]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 2].Value = dr_data[dv_data_2[1]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 3].Value = dr_data[dv_data_2[2]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 4].Value = dr_data[dv_data_2[3]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 5].Value = dr_data[dv_data_2[4]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 6].Value = dr_data[dv_data_2[5]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 7].Value = dr_data[dv_data_2[6]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 8].Value = dr_data[dv_data_2[7]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 9].Value = dr_data[dv_data_2[8]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 10].Value = dr_data[dv_data_2[9]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 11].Value = dr_data[dv_data_2[10]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 12].Value = dr_data[dv_data_2[11]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 13].Value = dr_data[dv_data_2[12]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 14].Value = dr_data[dv_data_2[13]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 15].Value = dr_data[dv_data_2[14]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 16].Value = dr_data[dv_data_2[15]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 17].Value = dr_data[dv_data_2[16]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 18].Value = dr_data[dv_data_2[17]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 19].Value = dr_data[dv_data_2[18]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 20].Value = dr_data[dv_data_2[19]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 21].Value = dr_data[dv_data_2[20]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 22].Value = dr_data[dv_data_2[21]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 23].Value = dr_data[dv_data_2[22]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 24].Value = dr_data[dv_data_2[23]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 25].Value = dr_data[dv_data_2[24]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 26].Value = dr_data[dv_data_2[25]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 27].Value = dr_data[dv_data_2[26]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 28].Value = dr_data[dv_data_2[27]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 29].Value = dr_data[dv_data_2[28]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 30].Value = dr_data[dv_data_2[29]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 31].Value = dr_data[dv_data_2[30]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 32].Value = dr_data[dv_data_2[31]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 33].Value = dr_data[dv_data_2[32]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 34].Value = dr_data[dv_data_2[33]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 35].Value = dr_data[dv_data_2[34]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 36].Value = dr_data[dv_data_2[35]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 37].Value = dr_data[dv_data_2[36]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 38].Value = dr_data[dv_data_2[37]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 39].Value = dr_data[dv_data_2[38]["ColName"].ToString()].ToString();
                                sheet.Cells[datarow_2, 40].Value = dr_data[dv_data_2[39]["ColName"].ToString()].ToString();
                                // As in the configured branch, the last column has its ".0000"
                                // suffix removed.
                                sheet.Cells[datarow_2, 41].Value = dr_data[dv_data_2[40]["ColName"].ToString()].ToString().Replace(".0000", "");

                            }
                            catch (Exception ex)
                            {

                            }
                        }

                    
                }
            }
            else if(query.table_type == "LietouResult")
            {
                // Eleven columns: fee details plus two payment instalments, each with a computed
                // due date.
                sheet.Cells[0, 0].Value = "招聘负责人";
                sheet.Cells[0, 1].Value = "录用人姓名";
                sheet.Cells[0, 2].Value = "岗位";
                sheet.Cells[0, 3].Value = "入司日期";
                sheet.Cells[0, 4].Value = "转正日期";
                sheet.Cells[0, 5].Value = "猎头名称";
                sheet.Cells[0, 6].Value = "猎头费总额";
                sheet.Cells[0, 7].Value = "第一笔猎头费";
                sheet.Cells[0, 8].Value = "该付费日期";
                sheet.Cells[0, 9].Value = "第二笔猎头费";
                sheet.Cells[0, 10].Value = "该付费日期";
                // The range filters KeyProject_LY.workdate1, widened to whole days.
                DateTime start1 = Convert.ToDateTime(query.start + " 00:00:00");
                string start = start1.ToString("yyyy-MM-dd 00:00:00");
                DateTime end1 = Convert.ToDateTime(query.end + " 23:59:59");
                string end = end1.ToString("yyyy-MM-dd 23:59:59");
                where = "select KeyProject_LY.PID,KeyProject_LY.ResumeID,KeyProject.PResponse,ZPResumeinfo.A0101,KeyProject.PName,KeyProject_LY.WorkDate1,KeyProject_LY.WorkDate2,ZPResumeInfo.Nationality,isnull(KeyProject_LY.ltmoney,0) ltmoney from keyproject_ly inner join zpresumeinfo on keyproject_ly.resumeid=zpresumeinfo.id inner join keyproject on keyproject_ly.pid=keyproject.id where keyproject_ly.lystatus='77' and zpresumeinfo.Nationality is not null and zpresumeinfo.Nationality<>'' and isnull(keyproject_ly.ltmoney,0)<>0";
                where = where + " and KeyProject_LY.workdate1 between '" + start + "' and '" + end + "' ";
                if (user.UserID.ToString() != "-99")
                {
                    if (GlobalView.GetKeyStatisticsCustomrParam() == "1")
                    {
                        where = where + " and (KeyProject_LY.PID in (select ID from KeyProject where ID in ( select PID from KeyProjectGroup where (A0188 in (select A0188 from A01 where " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + TWebUser.GetTableFilter("", "A01", user.UserID) + " )) or A0188=" + user.UserID.ToString() + ") or PCreater=" + user.UserID.ToString() + " or PCreater in (select A0188 from A01 where " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")))";
                    }
                    else
                    {

                        where = where + " and (KeyProject_LY.PID in (select ID from KeyProject where ID in ( select PID from KeyProjectGroup where A0188=" + user.UserID + ") or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")))";
                    }
                }
                where += " order by KeyProject_LY.workdate1 ";
                // Only rows with lystatus '77', a non-empty Nationality and a non-zero ltmoney are
                // returned, so every row has a fee to split.
                DataView dv_data = db.ExecuteWithQuery(where).Tables[0].DefaultView;
                int sid = 0;

                foreach (DataRowView dr_data in dv_data)
                {
                    sid++;

                    // int.Parse needs ltmoney to print as a whole number; text with a decimal part
                    // throws and ends the export.
                    int intltmoney = int.Parse(dr_data["ltmoney"].ToString());
                    // Both dates must parse; an empty WorkDate2 makes Convert.ToDateTime throw.
                    DateTime workdate1 = Convert.ToDateTime(dr_data["WorkDate1"].ToString());
                    DateTime workdate2 = Convert.ToDateTime(dr_data["WorkDate2"].ToString());
                    sheet.Cells[sid, 0].Value = dr_data["PResponse"].ToString();
                    sheet.Cells[sid, 1].Value = dr_data["A0101"].ToString();
                    sheet.Cells[sid, 2].Value = dr_data["PName"].ToString();
                    sheet.Cells[sid, 3].Value = workdate1.ToString("yyyy-MM-dd");
                    // The date written is one day after WorkDate2.
                    sheet.Cells[sid, 4].Value = workdate2.AddDays(1).ToString("yyyy-MM-dd");
                    sheet.Cells[sid, 5].Value = dr_data["Nationality"].ToString();
                    sheet.Cells[sid, 6].Value = dr_data["ltmoney"].ToString();
                    // The fee is split into two halves by integer division: 30000 gives 15000 and
                    // 15000, while 30001 also gives 15000 twice, so the odd unit is dropped.
                    sheet.Cells[sid, 7].Value = System.Convert.ToString(intltmoney / 2);
                    // The first half is due one month after WorkDate1 and the second, written
                    // below, three months after it.
                    sheet.Cells[sid, 8].Value = workdate1.AddMonths(1).ToString("yyyy-MM-dd");
                    sheet.Cells[sid, 9].Value = System.Convert.ToString(intltmoney / 2);
                    sheet.Cells[sid, 10].Value = workdate1.AddMonths(3).ToString("yyyy-MM-dd");




                }
            }
            else if(query.table_type == "ZPRYKPI")
            {
                // Ten columns fed from the F1 to F7 work fields that the statements below compute
                // in KeyRYKPITZ for the current user.
                sheet.Cells[0, 0].Value = "所属公司";
                sheet.Cells[0, 1].Value = "姓名";
                sheet.Cells[0, 2].Value = "职务";
                sheet.Cells[0, 3].Value = "录入简历数量";
                sheet.Cells[0, 4].Value = "准时完成数量";
                sheet.Cells[0, 5].Value = "提前两周完成数量";
                sheet.Cells[0, 6].Value = "延误完成数量";
                sheet.Cells[0, 7].Value = "简历录入得分";
                sheet.Cells[0, 8].Value = "项目得分";
                sheet.Cells[0, 9].Value = "合计得分";

                // The lower bound is one second past midnight, so a value exactly at midnight on
                // the start day falls outside the range.
                DateTime s1 = Convert.ToDateTime(query.start + " 00:00:00");
                // Used by every BETWEEN in this branch; the end is the last second of the end day.
                string start_selet = s1.ToString("yyyy-MM-dd 00:00:01");

                s1 = Convert.ToDateTime(query.end + " 23:59:59");
                string end_selet = s1.ToString("yyyy-MM-dd 23:59:59");

                where = "delete from KeyRYKPITZ where CreUser=" + user.UserID;
                // The user's A01 table filter text is reused both to test for an empty scope and
                // as the condition of the insert.
                string whereAll = TWebUser.GetTableFilter("", "A01", user.UserID);
                // A filter containing "1=2" or " AND (1=0)" after its first character is taken as
                // matching nobody, so for any user but -99 only the user's own A01 row is
                // inserted.
                if ((whereAll.IndexOf("1=2") > 0 || whereAll.IndexOf(" AND (1=0)") > 0) && user.UserID != -99)
                {
                    where = where + " insert into KeyRYKPITZ (CreUser,A0188,A0101,Dept_Code,A0148) select " + user.UserID + ",A0188,A0101,Dept_Code,A0148 from A01 where A0188=" + user.UserID;
                }
                else
                {
                    // With the parameter "1", the insert also needs KeyStatisticsCustomrAssign to
                    // hold; both forms take only rows with Deleted=0 and A0191='1'.
                    if (GlobalView.GetKeyStatisticsCustomrParam() == "1")
                    {
                        where = where + " insert into KeyRYKPITZ (CreUser,A0188,A0101,Dept_Code,A0148) select " + user.UserID + ",A0188,A0101,Dept_Code,A0148 from A01 where Deleted=0 and A0191='1' and " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + whereAll;
                    }
                    else
                    {
                        where = where + " insert into KeyRYKPITZ (CreUser,A0188,A0101,Dept_Code,A0148) select " + user.UserID + ",A0188,A0101,Dept_Code,A0148 from A01 where Deleted=0 and A0191='1' and " + whereAll;
                    }
                }
                // User -99 gets one extra row with A0188 -99, after whatever the filtered insert
                // added.
                if (user.UserID == -99)
                {
                    where += " insert into KeyRYKPITZ (CreUser,A0188,A0101,Dept_Code,A0148) values (" + user.UserID + ",-99,'Admin','','超级管理员')";
                }
                // The delete and the inserts run as one batch, so the user's old KPI rows are gone
                // before the new set is written, and other users' rows are untouched.
                db.ExecuteNonQuery(where);


                where = "update keyproject set lyworkdate1=t2.workdate1,lylastuser=t2.lastuser from  keyproject_ly t2 where t2.pid=keyproject.id";
                // Copies workdate1 and lastuser from KeyProject_LY onto every matching KeyProject
                // row, with no user or date filter, so the counts below can group by lylastuser.
                db.ExecuteNonQuery(where);

                where = "update KeyRYKPITZ set F1=T1.F1 from KeyRYKPITZ,( select count(*) F1,CreUser from zpresumeinfo where  isnull(ZPResumeInfo.CVType,0)<>3 and rdate Between '" + start_selet + "' and '" + end_selet + "' group by CreUser) T1 where KeyRYKPITZ.A0188=T1.CreUser and KeyRYKPITZ.CreUser=" + user.UserID;
                // F1 is the number of resumes each A0188 created in the range, leaving out CVType
                // 3, where a null CVType counts as 0. People with no such resumes keep F1 empty.
                db.ExecuteNonQuery(where);
                where = "update KeyRYKPITZ set f2=t2.f1 from KeyRYKPITZ,(select lylastuser,count(1) f1 from keyproject where lyworkdate1 is not null and lyworkdate1>=enddate1 and enddate1 Between '" + start_selet + "' and '" + end_selet + "' group by lylastuser) t2 where t2.lylastuser=KeyRYKPITZ.a0188 and KeyRYKPITZ.CreUser=" + user.UserID;
                // F2 counts projects whose lyworkdate1 is on or after enddate1, grouped by
                // lylastuser, with enddate1 in the range.
                db.ExecuteNonQuery(where);
                where = "update KeyRYKPITZ set f3=t2.f1 from KeyRYKPITZ,(select lylastuser,count(1) f1 from keyproject where lyworkdate1 is not null and DATEADD ( day , 14, lyworkdate1 ) <=enddate1 and enddate1 Between '" + start_selet + "' and '" + end_selet + "' group by lylastuser) t2 where t2.lylastuser=KeyRYKPITZ.a0188 and KeyRYKPITZ.CreUser=" + user.UserID;
                // F3 counts projects where lyworkdate1 plus 14 days is still on or before
                // enddate1; every such project is also counted in F4 below.
                db.ExecuteNonQuery(where);
                where = "update KeyRYKPITZ set f4=t2.f1 from KeyRYKPITZ,(select lylastuser,count(1) f1 from keyproject where lyworkdate1 is not null and lyworkdate1<enddate1 and enddate1 Between '" + start_selet + "' and '" + end_selet + "' group by lylastuser) t2 where t2.lylastuser=KeyRYKPITZ.a0188 and KeyRYKPITZ.CreUser=" + user.UserID;
                // F4 counts projects whose lyworkdate1 is before enddate1.
                db.ExecuteNonQuery(where);
                where = "update KeyRYKPITZ set f5=f1*10 where KeyRYKPITZ.creuser=" + user.UserID;
                // F5 is ten points per resume: an F1 of 7 gives 70. An empty F1 leaves F5 empty.
                db.ExecuteNonQuery(where);
                where = "update keyproject set porderval=porder*10+20 where lyworkdate1 is not null and lyworkdate1>=enddate1";
                // The three porderval updates must run in this order: the third overwrites the
                // second for projects at least 14 days early. For a POrder of 3, on or after
                // enddate1 gives 50, earlier gives 40, and 14 or more days earlier gives 80.
                db.ExecuteNonQuery(where);
                where = "update keyproject set porderval=porder*10+10 where lyworkdate1 is not null and lyworkdate1<enddate1";
                // These updates touch every KeyProject row that meets the condition, not only rows
                // in the date range.
                db.ExecuteNonQuery(where);
                where = "update keyproject set porderval=porder*10+50 where lyworkdate1 is not null and DATEADD ( day , 14, lyworkdate1 ) <=enddate1";
                // Runs last so the +50 value replaces the +10 value set just above for the same
                // rows.
                db.ExecuteNonQuery(where);
                where = "update KeyRYKPITZ set f6=t2.f1 from KeyRYKPITZ,(select lylastuser,sum(isnull(porderval,0)) f1 from keyproject where lyworkdate1 is not null and lyworkdate1 between '" + start_selet + "' and '" + end_selet + "' group by lylastuser) t2 where t2.lylastuser=KeyRYKPITZ.A0188 and KeyRYKPITZ.CreUser=" + user.UserID;
                // F6 sums porderval per lylastuser for projects whose lyworkdate1 falls in the
                // range; a null porderval adds 0.
                db.ExecuteNonQuery(where);
                where = "update KeyRYKPITZ set f7=isnull(f6,0)+isnull(f5,0) where KeyRYKPITZ.creuser=" + user.UserID;
                // F7 adds F6 and F5 with nulls taken as 0: an F6 of 80 and an F5 of 70 give 150.
                db.ExecuteNonQuery(where);
                where = "select * from KeyRYKPITZ where creuser=" + user.UserID+ " order by isnull(F7,0) desc";
           

                // Rows come sorted by F7 descending, with null taken as 0, so the highest total is
                // on the first data row.
                DataView dv_data = db.ExecuteWithQuery(where).Tables[0].DefaultView;
                int datarow = 0;
                foreach (DataRowView dr in dv_data)
                {
                    datarow++;
                    sheet.Cells[datarow, 0].Value = GlobalView.GetB01ContentByDeptCode(dr["Dept_Code"].ToString());
                    sheet.Cells[datarow, 1].Value = dr["A0101"].ToString();
                    sheet.Cells[datarow, 2].Value = dr["A0148"].ToString();
                    sheet.Cells[datarow, 3].Value = dr["F1"].ToString();
                    sheet.Cells[datarow, 4].Value = dr["F2"].ToString();
                    sheet.Cells[datarow, 5].Value = dr["F3"].ToString();
                    sheet.Cells[datarow, 6].Value = dr["F4"].ToString();
                    sheet.Cells[datarow, 7].Value = dr["F5"].ToString();
                    sheet.Cells[datarow, 8].Value = dr["F6"].ToString();
                    sheet.Cells[datarow, 9].Value = dr["F7"].ToString();
                }
            }
            else if (query.table_type == "HeadHunterKPI")
            {
                // Six columns fed from F10 to F14 on KeyCustomer rows, computed by the statements
                // below.
                sheet.Cells[0, 0].Value = "猎头公司";
                sheet.Cells[0, 1].Value = "已入职数量";
                sheet.Cells[0, 2].Value = "费用";
                sheet.Cells[0, 3].Value = "录入简历得分";
                sheet.Cells[0, 4].Value = "项目得分";
                sheet.Cells[0, 5].Value = "合计得分";

                // As in the KPI report, the range starts one second after midnight of the start
                // day.
                DateTime s1 = Convert.ToDateTime(query.start + " 00:00:00");
                string start_selet = s1.ToString("yyyy-MM-dd 00:00:01");

                s1 = Convert.ToDateTime(query.end + " 23:59:59");
                string end_selet = s1.ToString("yyyy-MM-dd 23:59:59");
                where = "update keyproject_ly set cvsource=t2.Nationality from zpresumeinfo t2 where t2.id=keyproject_ly.resumeid and keyproject_ly.cvsource is null";
                // Fills a missing cvsource on KeyProject_LY from the resume's Nationality, so the
                // grouping by CVSource below covers those rows too.
                db.ExecuteNonQuery(where);
                where = "update KeyCustomer set F10=null,F11=null,F12=null,F13=null where channeltype='headhunter' and httype in ('HT1','HT2','HT3','HT4')";
                // Clears F10 to F13 on the listed headhunter rows first, so a company with no
                // match in this range shows empty values and not figures left from an earlier run.
                db.ExecuteNonQuery(where);
                where = "update KeyCustomer set F10=t2.F1 from (select CVSource,count(1) F1 from KeyProject_LY where LYStatus in(77,78,79) and WorkDate2 between '" + start_selet + "' and '" + end_selet + "' group by CVSource ) T2 where T2.CVSource=KeyCustomer.CName";
                // F10 counts KeyProject_LY rows with LYStatus 77, 78 or 79 and WorkDate2 in the
                // range, matched to KeyCustomer by CVSource equal to CName. This and the next
                // updates have no channeltype filter, so any customer with a matching name is
                // updated.
                db.ExecuteNonQuery(where);
                where = "update KeyCustomer set F11=t2.F1 from (select CVSource,sum(isnull(ltmoney,0)) F1 from KeyProject_LY where LYStatus in(77,78,79) and WorkDate2 between '" + start_selet + "' and '" + end_selet + "' group by CVSource ) T2 where T2.CVSource=KeyCustomer.CName";
                // F11 sums ltmoney over the same rows, with a null counted as 0.
                db.ExecuteNonQuery(where);
                where = "update KeyCustomer set F12=t2.F1 from (select Nationality,count(1) F1 from zpresumeinfo where Nationality is not null and rdate between '" + start_selet + "' and '" + end_selet + "' group by Nationality ) T2 where T2.Nationality=KeyCustomer.CName";
                // F12 counts resumes by Nationality whose rdate is in the range, matched by name
                // like the others.
                db.ExecuteNonQuery(where);
                where = "update keyproject_ly set POrderVal=t2.POrder*10 from KeyProject t2 where t2.id=KeyProject_LY.PID";
                // Sets each KeyProject_LY row's POrderVal to ten times its project's POrder, for
                // all rows; it must run before the F13 sum.
                db.ExecuteNonQuery(where);
                where = "update KeyCustomer set F13=t2.F1 from (select CVSource,sum(isnull(POrderVal,0)) F1 from KeyProject_LY where LYStatus in(77,78,79) and WorkDate2 between '" + start_selet + "' and '" + end_selet + "' group by CVSource ) T2 where T2.CVSource=KeyCustomer.CName";
                // F13 sums those POrderVal values over the same status and date rows as F10.
                db.ExecuteNonQuery(where);
                where = "update KeyCustomer set F14=isnull(F13,0)+isnull(F12,0) where channeltype='headhunter' and httype in ('HT1','HT2','HT3','HT4')";
                // F14 is F13 plus F12, with nulls as 0: an F13 of 40 and an F12 of 5 give 45.
                db.ExecuteNonQuery(where);
                where = "select ID,CName,F10,F11,F12,F13,F14 from KeyCustomer where channeltype='headhunter' and httype in ('HT1','HT2','HT3','HT4') order by isnull(F14,0) desc";

                // Only headhunter rows with httype HT1 to HT4 are listed, highest F14 first.
                DataView dv_data = db.ExecuteWithQuery(where).Tables[0].DefaultView;
                int datarow = 0;
                foreach (DataRowView dr in dv_data)
                {
                    datarow++;
                    sheet.Cells[datarow, 0].Value = dr["CName"].ToString();
                    sheet.Cells[datarow, 1].Value = dr["F10"].ToString();
                    sheet.Cells[datarow, 2].Value = dr["F11"].ToString();
                    sheet.Cells[datarow, 3].Value = dr["F12"].ToString();
                    sheet.Cells[datarow, 4].Value = dr["F13"].ToString();
                    sheet.Cells[datarow, 5].Value = dr["F14"].ToString();


                }
            }else if(query.table_type == "LastRN")
            {
                // Five columns listing the current user's notes in the range; no visibility clause
                // and no -99 exception apply here.
                sheet.Cells[0, 0].Value = "候选人";
                sheet.Cells[0, 1].Value = "类型";
                sheet.Cells[0, 2].Value = "备注";
                sheet.Cells[0, 3].Value = "时间";
                sheet.Cells[0, 4].Value = "项目名称";

                // This branch starts at midnight, not one second after it like the KPI branches.
                DateTime s1 = Convert.ToDateTime(query.start + " 00:00:00");
                string start_selet = s1.ToString("yyyy-MM-dd 00:00:00");

                s1 = Convert.ToDateTime(query.end + " 23:59:59");
                string end_selet = s1.ToString("yyyy-MM-dd 23:59:59");

                where = "select ID,ResumeID,NewContent,LastUser,LastDate,Type,F1,F2,F3,CVStatus,F4,F5,F6,F7,F8,isnull(PID,0) PID from zpresumeinfo_r_n  where lastuser=" + user.UserID + " and LastDate between '" + start_selet + "' and '" + end_selet + "'  order by ID desc ";
                // Rows come newest ID first, and PID is read as 0 when null.
                int idatarow = 0;
                DataView dv_data = db.ExecuteWithQuery(where).Tables[0].DefaultView;
                foreach (DataRowView dr in dv_data)
                {
                    // A failure on one row is caught, so that row may stay partly filled, and the
                    // loop continues.
                    try
                    {
                        idatarow++;
                      
                        // Stays empty for any Type value not listed below.
                        string CType = "";
                        // Type is compared as text, so "1" matches and "01" does not.
                        if (dr["Type"].ToString() == "1")
                        {
                            CType = "候选人电话";
                        }
                        else if (dr["Type"].ToString() == "5")
                        {
                            CType = "顾问面试";
                        }
                        else if (dr["Type"].ToString() == "6")
                        {
                            CType = "顾问面试 更多";
                        }
                        else if (dr["Type"].ToString() == "10")
                        {
                            // Types 10 and 15 map to the same label.
                            CType = "客户电话";
                        }
                        else if (dr["Type"].ToString() == "15")
                        {
                            CType = "客户电话";
                        }
                        else if (dr["Type"].ToString() == "98")
                        {
                            CType = "项目里填写备注";
                        }
                        else if (dr["Type"].ToString() == "99")
                        {
                            CType = "其他";
                        }
                        // The candidate name comes from ResumeID through GlobalCandidate, one
                        // lookup per row.
                        sheet.Cells[idatarow, 0].Value = GlobalCandidate.GetResumeA0101ByID(dr["ResumeID"].ToString());
                        sheet.Cells[idatarow, 1].Value = CType;
                        sheet.Cells[idatarow, 2].Value = dr["NewContent"].ToString();
                        sheet.Cells[idatarow, 3].Value = dr["LastDate"].ToString();
                        // A null PID was turned into 0 by the select, so the project lookup always
                        // gets a number.
                        sheet.Cells[idatarow, 4].Value = GlobalProject.GetPNameByID(dr["PID"].ToString());
                    }
                    catch (Exception ex)
                    {

                    }
                }
            }
            else if(query.table_type == "ZPReport2")
            {
                // Twelve columns, one row per interview note of type ClientInterview, EndInterview
                // or CVSent with Interviewdate in the range.
                sheet.Cells[0, 0].Value = "拟聘职位";
                sheet.Cells[0, 1].Value = "面试官";
                sheet.Cells[0, 2].Value = "面试时间";
                sheet.Cells[0, 3].Value = "面试状态";
                sheet.Cells[0, 4].Value = "姓名";
                sheet.Cells[0, 5].Value = "性别";
                sheet.Cells[0, 6].Value = "出生日期";
                sheet.Cells[0, 7].Value = "学历";
                sheet.Cells[0, 8].Value = "现单位";
                sheet.Cells[0, 9].Value = "职务";
                sheet.Cells[0, 10].Value = "简历来源";
                sheet.Cells[0, 11].Value = "所在城市";

                // The range starts one second after midnight of the start day.
                DateTime s1 = Convert.ToDateTime(query.start + " 00:00:00");
                string start_selet = s1.ToString("yyyy-MM-dd 00:00:01");

                s1 = Convert.ToDateTime(query.end + " 23:59:59");
                string end_selet = s1.ToString("yyyy-MM-dd 23:59:59");

                where = "select KeyProjectPRNote.RID,KeyProjectPRNote.PID,KeyProject.PName,KeyProjectPRNote.customInterviewer,KeyProjectPRNote.Interviewdate,KeyProjectPRNote.Type,KeyProjectPRNote.Interviewround,ZPResumeInfo.A0101,ZPResumeInfo.A0102,ZPResumeInfo.A0103,ZPResumeInfo.A0124,ZPResumeInfo.F4,ZPResumeInfo.A0206,ZPResumeInfo.Nationality,ZPResumeInfo.CVSource,ZPResumeInfo.A0112,KeyProjectPRNote.InterviewStatus from KeyProjectPRNote inner join KeyProject on KeyProjectPRNote.PID=KeyProject.ID inner join ZPResumeInfo on KeyProjectPRNote.RID=ZPResumeInfo.ID where KeyProjectPRNote.Type in ('ClientInterview','EndInterview','CVSent') and KeyProjectPRNote.Interviewdate between '" + start_selet + "' and '" + end_selet + "' ";
                // Same two visibility variants as the project resume report, applied to
                // KeyProjectPRNote.PID.
                if (user.UserID.ToString() != "-99")
                {
                    if (GlobalView.GetKeyStatisticsCustomrParam() == "1")
                    {
                        where = where + " and (KeyProjectPRNote.PID in (select ID from KeyProject where ID in ( select PID from KeyProjectGroup where (A0188 in (select A0188 from A01 where " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + TWebUser.GetTableFilter("", "A01", user.UserID) + " )) or A0188=" + user.UserID.ToString() + ") or PCreater=" + user.UserID.ToString() + " or PCreater in (select A0188 from A01 where " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")))";
                    }
                    else
                    {
                        where = where + " and (KeyProjectPRNote.PID in (select ID from KeyProject where ID in ( select PID from KeyProjectGroup where A0188=" + user.UserID + ") or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")))";
                    }
                }
                where += " order by KeyProjectPRNote.Interviewdate desc";
                // Sorted by Interviewdate, newest first.
                DataView dv_data = db.ExecuteWithQuery(where).Tables[0].DefaultView;
                int datarow = 0;
                foreach (DataRowView dr in dv_data)
                {
                    datarow++;
                    // Stays empty if Type is none of the three values; the SQL only returns those
                    // three.
                    string InterviewStatus = "";
                    // Each status is a fixed prefix for the stage followed by the text
                    // GlobalView.Getjobsubmission_statusValueMCToChinese gives for
                    // InterviewStatus.
                    if (dr["Type"].ToString() == "CVSent")
                    {
                        InterviewStatus = "初试" + GlobalView.Getjobsubmission_statusValueMCToChinese(dr["InterviewStatus"].ToString());
                    }
                    else if (dr["Type"].ToString() == "ClientInterview")
                    {
                        // For ClientInterview the round number goes between the two fixed parts;
                        // an Interviewround of "2" is placed there as "2".
                        InterviewStatus = "复试第" + dr["Interviewround"].ToString() + "轮" + GlobalView.Getjobsubmission_statusValueMCToChinese(dr["InterviewStatus"].ToString());
                    }
                    else if (dr["Type"].ToString() == "EndInterview")
                    {
                        InterviewStatus = "终试" + GlobalView.Getjobsubmission_statusValueMCToChinese(dr["InterviewStatus"].ToString());
                    }
                    sheet.Cells[datarow, 0].Value = dr["PName"].ToString();
                    sheet.Cells[datarow, 1].Value = dr["customInterviewer"].ToString();
                    sheet.Cells[datarow, 2].Value = dr["Interviewdate"].ToString();
                    sheet.Cells[datarow, 3].Value = InterviewStatus;
                    sheet.Cells[datarow, 4].Value = dr["A0101"].ToString();
                    sheet.Cells[datarow, 5].Value = dr["A0102"].ToString();
                    sheet.Cells[datarow, 6].Value = dr["A0103"].ToString();
                    sheet.Cells[datarow, 7].Value = dr["A0124"].ToString();
                    sheet.Cells[datarow, 8].Value = dr["F4"].ToString();
                    sheet.Cells[datarow, 9].Value = dr["A0206"].ToString();
                    sheet.Cells[datarow, 10].Value = dr["Nationality"].ToString();
                    sheet.Cells[datarow, 11].Value = dr["A0112"].ToString();





                }
            }
            else if(query.table_type == "ZPReport4")
            {
                // Nine columns, with the same rating and date handling as the first report, for
                // projects created in the range.
                sheet.Cells[0, 0].Value = "职位负责人";
                sheet.Cells[0, 1].Value = "职位评级";
                sheet.Cells[0, 2].Value = "公司";
                sheet.Cells[0, 3].Value = "部门";
                sheet.Cells[0, 4].Value = "岗位";
                sheet.Cells[0, 5].Value = "招聘人数";
                sheet.Cells[0, 6].Value = "需求提出时间";
                sheet.Cells[0, 7].Value = "要求入职时间";
                sheet.Cells[0, 8].Value = "需求发起原因";

                // PCreateTime is compared from one second after midnight of the start day.
                DateTime s1 = Convert.ToDateTime(query.start + " 00:00:00");
                string start_selet = s1.ToString("yyyy-MM-dd 00:00:01");

                s1 = Convert.ToDateTime(query.end + " 23:59:59");
                string end_selet = s1.ToString("yyyy-MM-dd 23:59:59");

                string POrderStr = "";
                int datarow = 0;
                where = "select KeyProject.FT2,KeyProject.ID,PResponse,POrder,KeyCustomer.CName,jobDept,PName,PNumber,PBegin,endDate1,PEnd from  KeyProject  inner join KeyCustomer on KeyProject.PCustomer=KeyCustomer.ID where KeyProject.PCreateTime between '" + start_selet + "' and '" + end_selet + "' ";
                // Same two visibility variants, here tested against KeyProject.PID.
                if (user.UserID.ToString() != "-99")
                {
                    if (GlobalView.GetKeyStatisticsCustomrParam() == "1")
                    {
                        where = where + " and (KeyProject.PID in (select ID from KeyProject where ID in ( select PID from KeyProjectGroup where (A0188 in (select A0188 from A01 where " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + TWebUser.GetTableFilter("", "A01", user.UserID) + " )) or A0188=" + user.UserID.ToString() + ") or PCreater=" + user.UserID.ToString() + " or PCreater in (select A0188 from A01 where " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")))";
                    }
                    else
                    {
                        where = where + " and (KeyProject.PID in (select ID from KeyProject where ID in ( select PID from KeyProjectGroup where A0188=" + user.UserID + ") or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")))";
                    }
                }
                where += " order by KeyProject.PCreateTime desc";
                // Rows come newest PCreateTime first.
                DataView dv_data = db.ExecuteWithQuery(where).Tables[0].DefaultView;

                foreach (DataRowView dr in dv_data)
                {
                    datarow++;
                    // Same star mapping as the first report: "5" becomes five stars, and other
                    // values are kept as they stand.
                    POrderStr = dr["POrder"].ToString();
                    if (POrderStr == "1")
                    {
                        POrderStr = "★";
                    }
                    else if (POrderStr == "2")
                    {
                        POrderStr = "★★";
                    }
                    else if (POrderStr == "3")
                    {
                        POrderStr = "★★★";
                    }
                    else if (POrderStr == "4")
                    {
                        POrderStr = "★★★★";
                    }
                    else if (POrderStr == "5")
                    {
                        POrderStr = "★★★★★";
                    }
                    sheet.Cells[datarow, 0].Value = dr["PResponse"].ToString();
                    sheet.Cells[datarow, 1].Value = POrderStr;
                    sheet.Cells[datarow, 2].Value = dr["CName"].ToString();
                    sheet.Cells[datarow, 3].Value = dr["jobDept"].ToString();
                    sheet.Cells[datarow, 4].Value = dr["PName"].ToString();
                    sheet.Cells[datarow, 5].Value = dr["PNumber"].ToString();
                    sheet.Cells[datarow, 6].Value = dr["PBegin"].ToString().Replace("1900-1-1 0:00:00", "").Replace(" 0:00:00", "");
                    sheet.Cells[datarow, 7].Value = dr["endDate1"].ToString().Replace("1900-1-1 0:00:00", "").Replace(" 0:00:00", "");
                    // The last column is FT2, written as it stands.
                    sheet.Cells[datarow, 8].Value = dr["FT2"].ToString();
                }
            }
            else if (query.table_type == "table4")
            {
                // Ten columns, one row per KeyLYMoneyCash record joined to its KeyProject_LY and
                // KeyCusHT_Pay rows.
                sheet.Cells[0, 0].Value = "顾问";
                sheet.Cells[0, 1].Value = "客户名称";
                sheet.Cells[0, 2].Value = "项目名称";
                sheet.Cells[0, 3].Value = "候选人";
                sheet.Cells[0, 4].Value = "当前状态";
                sheet.Cells[0, 5].Value = "到帐日期";
                sheet.Cells[0, 6].Value = "分配日期";
                sheet.Cells[0, 7].Value = "项目费用";
                sheet.Cells[0, 8].Value = "分配到业绩";
                sheet.Cells[0, 9].Value = "分配到提成";


                // The range filters KeyCusHT_Pay.MoneyTime over whole days.
                DateTime s1 = Convert.ToDateTime(query.start + " 00:00:00");
                string start = s1.ToString("yyyy-MM-dd 00:00:00");
                s1 = Convert.ToDateTime(query.end + " 23:59:59");
                string end = s1.ToString("yyyy-MM-dd 23:59:59");
                // Extra condition text, set only for users other than -99.
                string where_ID = "";
                where = "select KeyLYMoneyCash.AllotDate,KeyCusHT_Pay.MoneyTime,KeyLYMoneyCash.ID,KeyLYMoneyCash.LYID,isnull(keyproject_ly.PID,0) PID,isnull(keyproject_ly.CustomerID,0) CustomerID,KeyLYMoneyCash.A0188,KeyLYMoneyCash.Revenue,isnull(KeyLYMoneyCash.Revenue2,0) Revenue2,KeyLYMoneyCash.Cash,KeyLYMoneyCash.OfferDate,KeyLYMoneyCash.WorkDate,keyproject_ly.A0101,keyproject_ly.LYStatus,KeyProject_LY.ProjectMoney,keyproject_ly.ResumeID  from KeyLYMoneyCash inner join keyproject_ly on KeyLYMoneyCash.LYID=keyproject_ly.ID inner join KeyCusHT_Pay on KeyCusHT_Pay.id=KeyLYMoneyCash.PayID ";
                // The date condition starts the WHERE clause here, so the user condition below can
                // begin with " and".
                if (GlobalView.GetKeyRYResultTZF11FlagParam() == "1")
                {
                    where = where + " where KeyCusHT_Pay.MoneyTime between '" + start + "' and '" + end + "' ";
                }
                else
                {
                    where = where + " where KeyCusHT_Pay.MoneyTime between '" + start + "' and '" + end + "' ";
                }
                // Unlike most branches, -99 is compared as an integer here, and the only scope for
                // other users is KeyLYMoneyCash.A0188 passing their A01 table filter.
                if (user.UserID != -99)
                {
                    // Keeps only records whose A0188 appears in A01 under the user's table filter.
                    where_ID = " and KeyLYMoneyCash.A0188 in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")";
                    where += where_ID;
                }

                if (GlobalView.GetKeyRYResultTZF11FlagParam() == "1")
                {
                    where += " order by KeyLYMoneyCash.A0188,KeyCusHT_Pay.MoneyTime";
                }
                else
                {
                    where += " order by KeyLYMoneyCash.A0188,KeyCusHT_Pay.MoneyTime";
                }
                // Sorted by A0188 and then MoneyTime, so each person's records sit together in
                // date order.
                DataView dv_data = db.ExecuteWithQuery(where).Tables[0].DefaultView;
                int datarow = 0;
                foreach (DataRowView dr in dv_data)
                {
                    datarow++;
                    // A0188, CustomerID and PID are turned into names by the helpers; a null PID
                    // or CustomerID was read as 0 by the select.
                    sheet.Cells[datarow, 0].Value = GlobalView.GetChineseA0101byA0188(dr["A0188"].ToString());
                    sheet.Cells[datarow, 1].Value = GlobalCompany.GetCNameByID(dr["CustomerID"].ToString());
                    sheet.Cells[datarow, 2].Value = GlobalProject.GetPNameByID(dr["PID"].ToString());
                    sheet.Cells[datarow, 3].Value = dr["A0101"].ToString();
                    sheet.Cells[datarow, 4].Value = GlobalView.GetProjectResumeStatusMCBYBM(dr["LYStatus"].ToString());
                    // Only a " 0:00:00" time part is stripped from the two dates; any other time
                    // is kept.
                    sheet.Cells[datarow, 5].Value = dr["MoneyTime"].ToString().Replace(" 0:00:00", "");
                    sheet.Cells[datarow, 6].Value = dr["AllotDate"].ToString().Replace(" 0:00:00", "");
                    sheet.Cells[datarow, 7].Value = dr["ProjectMoney"].ToString();
                    sheet.Cells[datarow, 8].Value = dr["Revenue"].ToString();
                    sheet.Cells[datarow, 9].Value = dr["Revenue2"].ToString();
                }
            }
            else if(query.table_type == "LYTable" || query.table_type.IndexOf("PlanLYTableDetail|") == 0 || query.table_type.IndexOf("LYTableDetail") == 0 || query.table_type.IndexOf("table4Detail")==0)
            {
                // "LYTable" and any table_type starting with "PlanLYTableDetail|", "LYTableDetail"
                // or "table4Detail" share these fourteen columns and the row loop.
                sheet.Cells[0, 0].Value = "客户名称";
                sheet.Cells[0, 1].Value = "项目名称";
                sheet.Cells[0, 2].Value = "候选人";
                sheet.Cells[0, 3].Value = "状态";
                sheet.Cells[0, 4].Value = "年薪";
                sheet.Cells[0, 5].Value = "项目费用";
                sheet.Cells[0, 6].Value = "Offer日期";
                sheet.Cells[0, 7].Value = "预计上班日期";
                sheet.Cells[0, 8].Value = "实际上班日期";
                sheet.Cells[0, 9].Value = "业绩是否分配";
                sheet.Cells[0, 10].Value = "备注";
                sheet.Cells[0, 11].Value = "顾问";
                sheet.Cells[0, 12].Value = "简历创建者";
                sheet.Cells[0, 13].Value = "项目负责人";
                // Every matched form except plain "LYTable" is a detail form that carries its user
                // ID and dates inside the string.
                if (query.table_type != "LYTable")
                {

                    string LastA0188 = "0";
                    string start = "";
                    string end = "";

                    // Parsed the same way as the other detail forms; a non-numeric ID ends up as
                    // "0" after TryParse.
                    this.FormatStringGetParam(query.table_type, ref LastA0188, ref start, ref end);
                    int lastA0188Id;
                    int.TryParse(LastA0188, out lastA0188Id);
                    LastA0188 = lastA0188Id.ToString();

                    DateTime s1 = Convert.ToDateTime(start + " 00:00:00");
                    start = s1.ToString("yyyy-MM-dd 00:00:00");
                    s1 = Convert.ToDateTime(end + " 23:59:59");
                    end = s1.ToString("yyyy-MM-dd 23:59:59");

                    where = "select KeyProject.PCustomer,KeyProject.PResponse,KeyProject_LY.* from KeyProject_LY inner join KeyProject on KeyProject_LY.PID=KeyProject.ID  where isnull(LYStatus,'') not in ('75','76','95','98','99') ";
                    // Both visibility variants limit group membership to the current user, as in
                    // the recommendation report.
                    if (user.UserID.ToString() != "-99")
                    {
                        // The "1" variant only adds KeyStatisticsCustomrAssign to the creator
                        // test.
                        if (GlobalView.GetKeyStatisticsCustomrParam() == "1")
                        {
                            where = where + " and (KeyProject_LY.PID in (select ID from KeyProject where ID in ( select PID from KeyProjectGroup where A0188=" + user.UserID + ") or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")))";
                        }
                        else
                        {
                            where = where + " and (KeyProject_LY.PID in (select ID from KeyProject where ID in ( select PID from KeyProjectGroup where A0188=" + user.UserID + ") or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")))";
                        }
                    }
                    where = where + " and keyproject_ly.LastUser=" + LastA0188 + " and keyproject_ly.LYDate between '" + start + "' and '" + end + "'  order by keyproject_ly.LYDate desc";
                }
                else
                {
                    // The plain form takes its range from query.start and query.end and does not
                    // filter by LastUser.
                    DateTime s1 = Convert.ToDateTime(query.start + " 00:00:00");
                    string start = s1.ToString("yyyy-MM-dd 00:00:00");
                    s1 = Convert.ToDateTime(query.end + " 23:59:59");
                    string end = s1.ToString("yyyy-MM-dd 23:59:59");
                    where = "select KeyProject.PCustomer,KeyProject.PResponse,KeyProject_LY.* from KeyProject_LY inner join KeyProject on KeyProject_LY.PID=KeyProject.ID  where isnull(LYStatus,'') not in ('75','76','95','98','99') ";
                    // Rows whose LYStatus is in the excluded list, or whose null LYStatus counts
                    // as empty text, are left out by the base SQL for both forms.
                    if (user.UserID.ToString() != "-99")
                    {
                        if (GlobalView.GetKeyStatisticsCustomrParam() == "1")
                        {
                            where = where + " and (KeyProject_LY.PID in (select ID from KeyProject where ID in ( select PID from KeyProjectGroup where A0188=" + user.UserID + ") or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")))";
                        }
                        else
                        {
                            where = where + " and (KeyProject_LY.PID in (select ID from KeyProject where ID in ( select PID from KeyProjectGroup where A0188=" + user.UserID + ") or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")))";
                        }
                    }
                    where = where + " and keyproject_ly.LYDate between '" + start + "' and '" + end + "'  order by keyproject_ly.LYDate desc";
                }
               
                // Both forms sort by LYDate, newest first.
                DataView dv_data = db.ExecuteWithQuery(where).Tables[0].DefaultView;
                int datarow = 0;
                foreach (DataRowView dr in dv_data)
                {
                    datarow++;
                    // KeyProject_LY.* supplies PID, A0101, LYStatus, the money and date fields,
                    // PayFlag, Remark, LastUser and CVCreUser.
                    sheet.Cells[datarow, 0].Value = GlobalCompany.GetCNameByID(dr["PCustomer"].ToString());
                    sheet.Cells[datarow, 1].Value = GlobalProject.GetPNameByID(dr["PID"].ToString());
                    sheet.Cells[datarow, 2].Value = dr["A0101"].ToString();
                    // LYStatus is shown through the same status helper as the resume and
                    // recommendation reports.
                    sheet.Cells[datarow, 3].Value = GlobalView.GetProjectResumeStatusMCBYBM(dr["LYStatus"].ToString());
                    sheet.Cells[datarow, 4].Value = dr["YearMoney"].ToString();
                    sheet.Cells[datarow, 5].Value = dr["ProjectMoney"].ToString();
                    sheet.Cells[datarow, 6].Value = dr["LYDate"].ToString().Replace(" 0:00:00", "");
                    sheet.Cells[datarow, 7].Value = dr["WorkDate1"].ToString().Replace(" 0:00:00", "");
                    sheet.Cells[datarow, 8].Value = dr["WorkDate2"].ToString().Replace(" 0:00:00", "");
                    // PayFlag is written as stored, with no mapping.
                    sheet.Cells[datarow, 9].Value = dr["PayFlag"].ToString();
                    sheet.Cells[datarow, 10].Value = dr["Remark"].ToString();
                    // LastUser and CVCreUser are IDs, shown as the names the helper returns.
                    sheet.Cells[datarow, 11].Value = GlobalView.GetChineseA0101byA0188(dr["LastUser"].ToString());
                    sheet.Cells[datarow, 12].Value = GlobalView.GetChineseA0101byA0188(dr["CVCreUser"].ToString());
                    sheet.Cells[datarow, 13].Value = dr["PResponse"].ToString();
                }
            }
          
            
            // The returned bytes are the stream's contents.
            return Excel.SaveToStream().ToArray();
            
        }
    }
}
