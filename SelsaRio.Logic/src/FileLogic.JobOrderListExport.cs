/*
 * Builds a project-list spreadsheet from the KeyProject table, and holds a few standalone helpers
 * for phone-number location lookup and year-month arithmetic. GetJobOrderListFile asks
 * GetProjectFilter for a WHERE fragment built from a JoborderQuery and the inherited user field,
 * runs the query through TDataAccess, and writes one Aspose.Cells row per project.
 * GetProjectFilter runs text inputs through EscapeSql and assembles clauses that each start with "
 * and", then cuts that leading word off at the end. UpdateA0112, ConventTime and toResult do not
 * depend on the other methods or on shared state.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Collections;
using LsDataAccess;
using PribeTor;
using Aspose.Cells;
using Aspose.Words;

using System.Net;

using System.Globalization;


using SelsaRio.Entity.Query;

using Newtonsoft.Json;

using System.Security.Cryptography;

using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Imaging;


using ThoughtWorks.QRCode.Codec;

using System.Drawing.Printing;
using SelsaRio.Core;


namespace SelsaRio.Logic
{
    public partial class FileLogic : BaseLogic
    {
        # region 名片信息
        /// <summary>
        /// Doubles every single quote so the value stays inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil; null becomes an empty string rather than throwing.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns a SQL condition without a leading " and", which the caller wraps in parentheses.
        /// Any of the five byfilter values returns at once with a status test plus the visibility
        /// clause, and every other query field is ignored. Otherwise each clause is appended with a
        /// leading " and", and the first four characters are stripped at the end.
        /// </summary>
        private string GetProjectFilter(JoborderQuery queryParams)
        {
            string strFilter = "";
            if (queryParams.byfilter == -8888)
            {
                strFilter = " KeyProject.PStatus in ('0','3','5')";
                // For any user id except -99, the visibility clause keeps projects the user
                // belongs to through KeyProjectGroup, projects with a member in the A01 rows that
                // TWebUser.GetTableFilter allows for this user, projects the user created, and
                // projects whose creator is in those A01 rows.
                if (user.UserID != -99)////是sysadmin查看所有的数据
                {
                    strFilter += " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ") or ID in (select PID from KeyProjectGroup "
                        + " where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) "
                        + "or PCreater=" + user.UserID.ToString() + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + "))";
                }
                return strFilter;
            }

            // Same shape as the branch above; only the status list differs, here '8'.
            if (queryParams.byfilter == -8887)
            {
                strFilter = " KeyProject.PStatus in ('8')";
                if (user.UserID != -99)////是sysadmin查看所有的数据
                {
                    strFilter += " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ") or ID in (select PID from KeyProjectGroup " +
                        " where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) " +
                        "or PCreater=" + user.UserID.ToString() + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + "))";
                }
                return strFilter;
            }
            // Same shape again, with status '9'.
            if (queryParams.byfilter == -8886)
            {
                strFilter = " KeyProject.PStatus in ('9')";
                if (user.UserID != -99)////是sysadmin查看所有的数据
                {
                    strFilter += " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ") or ID in (select PID from KeyProjectGroup "
                        + " where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) "
                        + "or PCreater=" + user.UserID.ToString() + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + "))";
                }
                return strFilter;
            }
            // Same shape again, with status '7'.
            if (queryParams.byfilter == -8885)
            {
                strFilter = " KeyProject.PStatus in ('7')";
                if (user.UserID != -99)////是sysadmin查看所有的数据
                {
                    strFilter += " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ") or ID in (select PID from KeyProjectGroup "
                        + " where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) "
                        + "or PCreater=" + user.UserID.ToString() + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + "))";
                }
                return strFilter;
            }

            // This branch tests only that the status is not '-1'; visibility is added the same
            // way.
            if (queryParams.byfilter == -8889)
            {
                strFilter = " KeyProject.PStatus<>'-1'";
                if (user.UserID != -99)////是sysadmin查看所有的数据
                {
                    strFilter += " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ") or ID in (select PID from KeyProjectGroup "
                        + " where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) "
                        + "or PCreater=" + user.UserID.ToString() + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + "))";
                }
                return strFilter;
            }
            // Only the four listed words set a status. Any other non-null value adds no status but
            // still adds the visibility clause for a non-admin user.
            if (queryParams.jobStatus__eq != null)
            {// jobStatus
                if (queryParams.jobStatus__eq == "Live")
                {
                    // Unlike the byfilter branches, this starts with " and" because it feeds the
                    // stripping step at the end of the method.
                    strFilter = " and KeyProject.PStatus in ('0','3','5')";
                    if (user.UserID != -99)////是sysadmin查看所有的数据
                    {
                        strFilter += " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ") or ID in (select PID from KeyProjectGroup "
                        + " where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) "
                        + "or PCreater=" + user.UserID.ToString() + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + "))";
                    }
                }
                else if (queryParams.jobStatus__eq == "Pending")
                {
                    strFilter = " and KeyProject.PStatus in ('9')";
                    if (user.UserID != -99)////是sysadmin查看所有的数据
                    {
                        strFilter += " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ") or ID in (select PID from KeyProjectGroup "
                        + " where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) "
                        + "or PCreater=" + user.UserID.ToString() + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + "))";
                    }
                }
                else if (queryParams.jobStatus__eq == "Successful")
                {
                    strFilter = " and KeyProject.PStatus in ('8')";
                    if (user.UserID != -99)////是sysadmin查看所有的数据
                    {
                        strFilter += " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ") or ID in (select PID from KeyProjectGroup "
                        + " where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) "
                        + "or PCreater=" + user.UserID.ToString() + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + "))";
                    }
                }
                else if (queryParams.jobStatus__eq == "Failed")
                {
                    strFilter = " and KeyProject.PStatus in ('7')";
                    if (user.UserID != -99)////是sysadmin查看所有的数据
                    {
                        strFilter += " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ") or ID in (select PID from KeyProjectGroup "
                        + " where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) "
                        + "or PCreater=" + user.UserID.ToString() + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + "))";
                    }
                }
                else
                {
                    if (user.UserID != -99)////是sysadmin查看所有的数据
                    {
                        strFilter += " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ") or ID in (select PID from KeyProjectGroup "
                        + " where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) "
                        + "or PCreater=" + user.UserID.ToString() + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + "))";
                    }
                }
            }
            else
            {
                if (user.UserID != -99)////是sysadmin查看所有的数据
                {
                    strFilter += " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ") or ID in (select PID from KeyProjectGroup "
                        + " where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) "
                        + "or PCreater=" + user.UserID.ToString() + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + "))";
                }
            }

            // Matches the title anywhere in PName; the input is escaped first so a quote cannot
            // end the literal.
            if (queryParams.jobTitle__icontains != null && queryParams.jobTitle__icontains != "")
            {
                strFilter = strFilter + " and (PName like '%" + EscapeSql(queryParams.jobTitle__icontains) + "%') ";
            }

            // This is applied on top of any jobStatus__eq status, and both are ANDed. Pairing
            // "Live" with "Failed" therefore gives no rows, because a status cannot be in
            // ('0','3','5') and in ('7') at once.
            if (queryParams.jobStatus != null)
            {
                if (queryParams.jobStatus == "Live")
                {
                    strFilter += " and (KeyProject.PStatus in ('0','3','5')) ";
                }
                else if (queryParams.jobStatus == "Successful")
                {
                    strFilter += " and (KeyProject.PStatus in ('8')) ";
                }
                else if (queryParams.jobStatus == "Pending")
                {
                    strFilter += " and (KeyProject.PStatus in ('9')) ";
                }
                else if (queryParams.jobStatus == "Failed")
                {
                    strFilter += " and (KeyProject.PStatus in ('7')) ";
                }
            }
            // Zero means no client filter; any other id is compared directly with PCustomer.
            if (queryParams.client__id__eq != 0)
            {
                strFilter = strFilter + " and (PCustomer=" + queryParams.client__id__eq.ToString() + ") ";
            }
            if (queryParams.client__name__icontains != null && queryParams.client__name__icontains != "")
            {
                // Despite the field name, this is an exact equality test against the trimmed
                // cname, not a substring match.
                strFilter = strFilter + " and (PCustomer in (select id from keycustomer where ltrim(rtrim(cname))='" + EscapeSql(queryParams.client__name__icontains) + "'))";
            }
            if (queryParams.tags != null && queryParams.tags != "")
            {
                // Commas in the tag list become " 并 " before TZPShareData.FormatQuickFilterItem
                // builds the Tags clause.
                string s = queryParams.tags.Replace(",", " 并 ");
                strFilter += TZPShareData.FormatQuickFilterItem("Tags", s);
            }

            // Empty and "0" both count as no industry filter.
            if (queryParams.client__industry__id__eq != null && queryParams.client__industry__id__eq != "" && queryParams.client__industry__id__eq != "0")
            {
                strFilter = strFilter + " and (F1='" + EscapeSql(queryParams.client__industry__id__eq) + "') ";
            }
            if (queryParams.function_id != null && queryParams.function_id.ToString() != "" && queryParams.function_id.ToString() != "0")
            {
                // A prefix match, so a function id of "01" also matches A0204 values such as
                // "0105".
                strFilter = strFilter + " and (A0204 like '" + EscapeSql(queryParams.function_id.ToString()) + "%') ";
            }
            if (queryParams.user_id != 0)
            {
                // Keeps projects the given user created or belongs to through any KeyProjectGroup
                // row.
                strFilter += " and ((KeyProject.PCreater=" + queryParams.user_id.ToString() + " or KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.user_id.ToString() + " ))) ";
            }

            if (queryParams.bd_id != 0)
            {
                // Only group rows whose Type is exactly 'BD' count here; 'Main Consultant' is
                // handled the same way below.
                strFilter += " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.bd_id.ToString() + " and Type='BD')) ";
            }
            if (queryParams.main_consultant_id != 0)
            {
                strFilter += " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.main_consultant_id.ToString() + " and Type='Main Consultant')) ";
            }
            // Dept_Code is prefix-matched, so team "02" also includes every sub-department whose
            // code starts with "02".
            if (queryParams.team_id != null && queryParams.team_id.ToString() != "" && queryParams.team_id.ToString() != "0")
            {
                string teamId = EscapeSql(queryParams.team_id.ToString());
                // When GlobalView.GetProjectFilterFlagParam returns "1", only group membership
                // counts; otherwise a project created by someone in the team also qualifies.
                if (GlobalView.GetProjectFilterFlagParam() == "1")
                {
                    strFilter = strFilter + " and (ID in (select PID from KeyProjectGroup where A0188 in (select A0188 from A01 where Dept_Code like '" + teamId + "%'))  )";
                }
                else
                {
                    strFilter = strFilter + " and (ID in (select PID from KeyProjectGroup where A0188 in (select A0188 from A01 where Dept_Code like '" + teamId + "%')) or PCreater in (select A0188 from A01 where Dept_Code like '" + teamId + "%') )";
                }
            }
            if (strFilter.Trim() != "")
            {
                // Removes the leading " and". For example, " and (PName like '%abc%') " becomes "
                // (PName like '%abc%') ". A filter that is only spaces is left alone, so the
                // caller sees it as empty.
                strFilter = strFilter.Substring(4, strFilter.Length - 4);
            }

            return strFilter;

        }

        /// <summary>
        /// 获取项目列表文件
        /// </summary>
        /// <param name="queryParams"></param>
        /// <returns></returns>
        public byte[] GetJobOrderListFile(JoborderQuery queryParams)
        {
            // Builds the select, appends the filter and an ORDER BY, then writes a header row and
            // one row per project into a new workbook and returns the saved bytes.
            TDataAccess da = new TDataAccess();
            string strSQL = "";
            // Every column named here is read later by name from the row view, so adding a sheet
            // column means adding its source column to this list too.
            strSQL = "select bduser,mainconsultant,id,pname,pcustomer,PCManager,PMoney,POrder,PStatus,A0204,F2,PBegin,Pend,PCreateTime,ReCnt,IV3Cnt,LYCnt from KeyProject where PStatus<>'-1'  ";
            string strFilter = "";
            strFilter = GetProjectFilter(queryParams);

            // This covers a non-admin user whose filter came back empty. Without it, that user
            // would get every project.
            if (strFilter.Trim() == "" && user.UserID != -99)
            {
                // No leading " and" here, because this text becomes the whole filter.
                strFilter += " (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ") or ID in (select PID from KeyProjectGroup "
                      + " where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) "
                      + "or PCreater=" + user.UserID.ToString() + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + "))";
            }
            if (strFilter.Trim() != "")
            {
                // The parentheses keep any OR inside the filter from binding with the base PStatus
                // test.
                strSQL = strSQL + " and (" + strFilter + ") ";
            }
            // Known keys map to fixed sort clauses. A null or unrecognised key falls back to
            // priority descending, then creation time descending.
            if (queryParams.ordering != null)
            {
                if (queryParams.ordering == "lastUpdateDate" || queryParams.ordering == "-lastUpdateDate")
                {
                    if (queryParams.ordering == "lastUpdateDate")
                    {
                        strSQL += " order by lastUpdateDate,POrder desc ";
                    }
                    else if (queryParams.ordering == "-lastUpdateDate")
                    {
                        strSQL += " order by lastUpdateDate desc,POrder desc ";
                    }
                }
                else if (queryParams.ordering == "dateAdded" || queryParams.ordering == "-dateAdded")
                {
                    if (queryParams.ordering == "dateAdded")
                    {
                        strSQL += " order by PBegin ";
                    }
                    else if (queryParams.ordering == "-dateAdded")
                    {
                        strSQL += " order by PBegin desc ";
                    }
                }
                else if (queryParams.ordering == "client_id")
                {
                    strSQL += " order by PCustomer,POrder desc ";
                }
                else if (queryParams.ordering == "jobStatus")
                {
                    strSQL += " order by PStatus,POrder desc ";
                }
                else if (queryParams.ordering == "function")
                {
                    strSQL += " order by A0204,POrder desc ";
                }
                else
                {
                    strSQL += " order by POrder desc,PCreateTime desc ";
                }
            }
            else
            {
                strSQL += " order by POrder desc,PCreateTime desc ";
            }
            // The default view keeps the query's ORDER BY, so sheet rows follow the chosen sort.
            DataView dt = da.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
            Aspose.Cells.Workbook wbook = new Aspose.Cells.Workbook();
            Worksheet sheet = wbook.Worksheets[0];
            // Row 0 holds the 18 headers, columns 0 to 17. Columns 4 and 15 share the same header
            // text.
            sheet.Cells[0, 0].Value = ("ID");
            sheet.Cells[0, 1].Value = ("项目名称");
            sheet.Cells[0, 2].Value = ("公司名称");
            sheet.Cells[0, 3].Value = ("联系人");
            sheet.Cells[0, 4].Value = ("项目费用");
            sheet.Cells[0, 5].Value = ("优先级");
            sheet.Cells[0, 6].Value = ("状态");
            sheet.Cells[0, 7].Value = ("职能");
            sheet.Cells[0, 8].Value = ("城市");
            sheet.Cells[0, 9].Value = ("开始时间");
            sheet.Cells[0, 10].Value = ("结束时间");
            sheet.Cells[0, 11].Value = ("创建时间");
            sheet.Cells[0, 12].Value = ("推荐数");
            sheet.Cells[0, 13].Value = ("面试数");
            sheet.Cells[0, 14].Value = ("录用数");
            sheet.Cells[0, 15].Value = ("项目费用");
            sheet.Cells[0, 16].Value = ("BD");
            sheet.Cells[0, 17].Value = ("主要顾问");
            // i is incremented before each write, so the first project lands on row 1 under the
            // headers.
            int i = 0;
            foreach (DataRowView drv in dt)
            {
                // If a row throws, the cells already written for it stay, i has already advanced,
                // and the loop moves on to the next project.
                try
                {
                    i++;
                    sheet.Cells[i, 0].Value = (drv["id"].ToString());
                    sheet.Cells[i, 1].Value = (drv["pname"].ToString());
                    // pcustomer is written as stored, with no lookup.
                    sheet.Cells[i, 2].Value = (drv["pcustomer"].ToString());
                    sheet.Cells[i, 3].Value = (drv["PCManager"].ToString());
                    sheet.Cells[i, 4].Value = (drv["PMoney"].ToString());
                    sheet.Cells[i, 5].Value = (drv["POrder"].ToString());
                    sheet.Cells[i, 6].Value = (drv["PStatus"].ToString());
                    sheet.Cells[i, 7].Value = (drv["A0204"].ToString());
                    sheet.Cells[i, 8].Value = (drv["F2"].ToString());
                    sheet.Cells[i, 9].Value = (drv["PBegin"].ToString());
                    sheet.Cells[i, 10].Value = (drv["Pend"].ToString());
                    sheet.Cells[i, 11].Value = (drv["PCreateTime"].ToString());
                    sheet.Cells[i, 12].Value = (drv["ReCnt"].ToString());
                    sheet.Cells[i, 13].Value = (drv["IV3Cnt"].ToString());
                    sheet.Cells[i, 14].Value = (drv["LYCnt"].ToString());
                    // The bduser and mainconsultant values are passed to
                    // GlobalView.GetChineseA0101byA0188, and its result is written in place of the
                    // raw value.
                    sheet.Cells[i, 16].Value = (GlobalView.GetChineseA0101byA0188(drv["bduser"].ToString()));
                    sheet.Cells[i, 17].Value = (GlobalView.GetChineseA0101byA0188(drv["mainconsultant"].ToString()));
                    // Column 15 repeats PMoney from column 4.
                    sheet.Cells[i, 15].Value = (drv["PMoney"].ToString());
                }
                catch (Exception ex)
                {
                }
            }
            // The workbook is saved to a memory stream and its contents are returned as the byte
            // array.
            byte[] buf = wbook.SaveToStream().ToArray();
            return buf;
        }

        /// <summary>
        /// 根据A0118（手机号码）获取手机号的归属地等信息
        /// </summary>
        /// <param name="strA0118"></param>
        /// <param name="iFlag"></param>
        /// <returns></returns>
        private string UpdateA0112(string strID, string strA0118, int iFlag)
        {
            // Returns the text found between two marker strings on a downloaded page, or an empty
            // string if anything fails.
            string place = "";
            try
            {
                WebClient client = new WebClient();
                client.Credentials = CredentialCache.DefaultCredentials;
                // These are the defaults, kept when iFlag is 4 and for any value outside 1 to 4.
                string txtFlag1 = "卡号归属地";
                string txtFlag2 = "卡类型";

                string strResult = "";
                // iFlag picks one of four lookup sources and, for the first three, the pair of
                // markers whose in-between text is the result. Any other flag downloads nothing,
                // so strResult stays empty.
                if (iFlag == 1)///www.2345.com
                {
                    //http://tools.2345.com/shouji/11111111122.htm
                    byte[] buffer = client.DownloadData(SelsaRio.Core.OutsideHttp.Resolve("http://tools.2345.com/shouji/" + strA0118));
                    // The bytes are decoded with Encoding.Default, the system's default code page,
                    // whatever encoding the page itself declares.
                    strResult = System.Text.Encoding.Default.GetString(buffer);
                    txtFlag1 = "手机号码归属地:";
                    txtFlag2 = "手机卡类型:";
                }
                else if (iFlag == 2)///mobile.yqie.com
                {
                    //http://mobile.yqie.com/guishudi/111/11111111122.html
                    byte[] buffer = client.DownloadData(SelsaRio.Core.OutsideHttp.Resolve("http://mobile.yqie.com/guishudi/" + strA0118.Substring(0, 3) + "/" + strA0118 + ".html"));
                    strResult = System.Text.Encoding.Default.GetString(buffer);
                    txtFlag1 = "所属省份：";
                    txtFlag2 = "所属城市/地区：";
                }
                else if (iFlag == 3)///shouji.7796.com
                {
                    //http://shouji.7796.com/11111111122/
                    byte[] buffer = client.DownloadData(SelsaRio.Core.OutsideHttp.Resolve("http://shouji.7796.com/" + strA0118 + "/"));
                    strResult = System.Text.Encoding.Default.GetString(buffer);
                    txtFlag1 = "归属城市：";
                    txtFlag2 = "城市区号：";
                }
                else if (iFlag == 4)///www.ip138.com
                {
                    byte[] buffer = client.DownloadData(SelsaRio.Core.OutsideHttp.Resolve("http://www.ip138.com:8080/search.asp?action=mobile&mobile=" + strA0118));
                    strResult = System.Text.Encoding.Default.GetString(buffer);
                }

                ClearHtml tt = new ClearHtml();
                // The markers are searched in the output of ClearHtml.parsehtml1, not in the raw
                // page.
                string myhtml = tt.parsehtml1(strResult);

                GetBaseInfo t = new GetBaseInfo();
                ArrayList alFlags;
                int iIndex1 = t.GetMatchIndex(txtFlag1, myhtml);
                alFlags = new ArrayList();
                alFlags.Add(new FlagItem(iIndex1, txtFlag1));
                int iIndex2 = t.GetMatchIndex(txtFlag2, myhtml);
                alFlags.Add(new FlagItem(iIndex2, txtFlag2));
                // Both markers must be found at an index above zero before anything is extracted.
                if (iIndex1 > 0 && iIndex2 > 0 && iIndex1 > 0)
                {
                    // Finds the smallest marker index after the first marker. With only two
                    // markers, that is iIndex2 when it comes after iIndex1; otherwise iMin stays
                    // 1000000.
                    int iMin = 1000000;
                    foreach (FlagItem item in alFlags)
                    {
                        if (item.Index > iIndex1 && item.Index < iMin)
                        {
                            iMin = item.Index;
                        }
                    }
                    // Compares the text length with the length of the slice, not with where the
                    // slice ends. A slice running past the end makes Substring throw, and the
                    // catch returns an empty string.
                    if (myhtml.Length > iMin - iIndex1 - txtFlag1.Length)
                    {
                        // Worked example: with iIndex1 = 10, a marker 5 long, and iIndex2 = 30,
                        // this takes 15 characters from index 15. Both full-width and ASCII colons
                        // are then removed.
                        place = myhtml.Substring(iIndex1 + txtFlag1.Length, iMin - iIndex1 - txtFlag1.Length).Replace("：", "").Replace(":", "");
                    }
                }
                // Removes the leftover "-->" and the default first-marker text, including when
                // nothing was extracted.
                place = place.Replace("-->", "").Replace("卡号归属地", "");
            }
            catch (Exception ex)
            {
                // A network error, parse error or bad index in any step ends with an empty result
                // instead of an exception.
                place = "";
            }
            return place;
        }
        public DateTime ConventTime(string dateString)
        {
            // Needs exactly six digits, four for the year and two for the month. The result is the
            // first day of that month at midnight, and any other shape throws FormatException.
            DateTime time = DateTime.ParseExact(dateString, "yyyyMM", System.Globalization.CultureInfo.CurrentCulture);
            return time;
        }

        /// <summary>
        /// Gives the whole-month span between two dates as years plus months, ignoring days. Year
        /// zero or less returns only the months.
        /// </summary>
        public static string toResult(DateTime startTime, DateTime endTime)
        {
            int year;
            int month;
            int endMonth = endTime.Month;
            int endYear = endTime.Year;
            // Borrows a year when the end month comes before the start month. For example, start
            // month 10 in year Y and end month 3 in year Y+2 give endMonth 15 and endYear Y+1, so
            // the result is 1 year and 5 months, "1年5个月".
            if (endTime.Month < startTime.Month)
            {
                endYear--;
                endMonth = endMonth + 12;
            }
            year = endYear - startTime.Year;
            month = endMonth - startTime.Month;
            // When the end falls in the same year or earlier, only the month count is returned,
            // and the year part is dropped.
            if (year > 0)
            {
                return year + "年" + month + "个月";
            }
            else
            {
                return month + "个月";
            }
        }

        # endregion
    }
}
