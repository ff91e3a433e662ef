/*
 * Builds Excel workbooks in memory with Aspose.Cells and returns their bytes for three exports:
 * candidates picked by a list of KeyProjectResume IDs, projects picked by a SQL statement or by a
 * list of KeyProject IDs, and all candidates of one project. Each public export first checks
 * TWebUser.HaveRight for the current user and returns null when the right is missing. It then
 * queries through LsDataAccess.TDataAccess, writes headers in row 0 and one record per row from
 * row 1. ID lists pass through GetSafeIDList before being spliced into SQL, and
 * GetSelectProjectListFile hands its statement to GetProjectListFile, which replaces the select
 * list and calls the three private name-list helpers once per project row. An exception while
 * writing a row is caught and the loop goes on to the next record, leaving that row partly filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelsaRio.Entity;
using System.Web;
using System.Data.SqlClient;
using System.Data;
using SelsaRio.Entity.Basic;

using Newtonsoft.Json;
using log4net;
using System.Web.Services;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    public partial class FileLogic : BaseLogic
    {
        #region 按照批量操作职位人选ID列表下载 

        //按照批量操作职位人选ID列表下载
        public Byte[] GetJobOrderCandidateListFile1(string strIDList)
        {
            // Without the export right the caller gets null instead of file bytes, so every caller
            // of this method must handle a null result.
            if (!TWebUser.HaveRight("24010229", user.UserID))
            {
                return null;
            }

            // A new data-access object is created per call; the query result is read from the
            // first table of the returned DataSet as a DataView.
            LsDataAccess.TDataAccess TDataAccess = new LsDataAccess.TDataAccess();

            Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook();

            string strSql1 = "";

            strSql1 = " ";
            // The select list wraps A0103 and lastremark in isnull so they read as empty text
            // rather than DBNull; PID and LastA0188 from keyprojectresume drive the project,
            // client, consultant, BD and user columns further down.
            strSql1 += "select isnull(ZPResumeInfo.A0103,'') A0103,ZPResumeInfo.subject,ZPResumeInfo.A0124,ZPResumeInfo.A9901,ZPResumeInfo.A0102,ZPResumeInfo.A0112,ZPResumeInfo.ID,";
            strSql1 += " ZPResumeInfo.A0101,ZPResumeInfo.F4,ZPResumeInfo.A0206,KeyProjectResume.Status,ZPResumeInfo.A0118,ZPResumeInfo.A0122,";
            strSql1 += " isnull(zpresumeinfo.lastremark,'') lastremark,keyprojectresume.pid,keyprojectresume.LastA0188 from keyprojectresume ";
            // GetSafeIDList keeps only the pieces that parse as numbers, e.g. '12, x,7' becomes
            // '12,7', so the IN list holds numeric IDs only.
            strSql1 += " inner join zpresumeinfo on keyprojectresume.rid=zpresumeinfo.id where keyprojectresume.id in (" + GetSafeIDList(strIDList) + ") ";
            // Newest-updated rows come first, which decides which records survive the daytime row
            // cap in the loop.
            strSql1 += " order by KeyProjectResume.lastUpdateDate desc";

            DataView dataview = TDataAccess.ExecuteWithQuery(strSql1).Tables[0].DefaultView;

            Aspose.Cells.Worksheet worksheet = workbook.Worksheets[0];

            // Row 0 holds 18 header cells; each column index here must stay in step with the
            // matching data write inside the loop.
            worksheet.Cells[0, 0].PutValue("姓名");
            worksheet.Cells[0, 1].PutValue("性别");
            worksheet.Cells[0, 2].PutValue("年龄");
            worksheet.Cells[0, 3].PutValue("城市");
            worksheet.Cells[0, 4].PutValue("公司");
            worksheet.Cells[0, 5].PutValue("职位");
            worksheet.Cells[0, 6].PutValue("学历");
            worksheet.Cells[0, 7].PutValue("标签");
            worksheet.Cells[0, 8].PutValue("当前状态");
            worksheet.Cells[0, 9].PutValue("手机");
            worksheet.Cells[0, 10].PutValue("邮箱");
            worksheet.Cells[0, 11].PutValue("最近联系记录");
            worksheet.Cells[0, 12].PutValue("应聘");
            worksheet.Cells[0, 13].PutValue("项目名称");
            worksheet.Cells[0, 14].PutValue("客户名称");
            worksheet.Cells[0, 15].PutValue("主要顾问");
            worksheet.Cells[0, 16].PutValue("BD");
            worksheet.Cells[0, 17].PutValue("用户");

            // i doubles as the sheet row index: it is incremented before any cell is written, so
            // the first record lands in row 1 under the headers.
            int i = 0;

            foreach (DataRowView _DataRowView in dataview)
            {
                try
                {
                    i++;
                    // Daytime cap: once more than 200 records have been counted and the server's
                    // local hour is from 8 through 19, the loop stops. At 10:00 rows 1 to 200 are
                    // written and record 201 breaks; at 21:00 or 07:00 every record is written.
                    if (i > 200)
                    {
                        if (DateTime.Now.Hour >= 8)
                        {
                            if (DateTime.Now.Hour < 20)
                            { 
                                break; 
                            }
                        }
                    }

                    worksheet.Cells[i, 0].PutValue(_DataRowView["A0101"].ToString());
                    worksheet.Cells[i, 1].PutValue(_DataRowView["A0102"].ToString());
                    // A value longer than four characters keeps only its first four, e.g. '123456'
                    // becomes '1234'; shorter values are written unchanged.
                    string strAge = _DataRowView["A0103"].ToString();
                    if (strAge.Length > 4)
                    {
                        strAge = strAge.Substring(0, 4);
                    }
                    worksheet.Cells[i, 2].PutValue(strAge);
                    worksheet.Cells[i, 3].PutValue(_DataRowView["A0112"].ToString());
                    worksheet.Cells[i, 4].PutValue(_DataRowView["F4"].ToString());
                    worksheet.Cells[i, 5].PutValue(_DataRowView["A0206"].ToString());
                    worksheet.Cells[i, 6].PutValue(_DataRowView["A0124"].ToString());
                    worksheet.Cells[i, 7].PutValue(_DataRowView["A9901"].ToString());
                    // The status text comes from PipelineStatusMC, given the project ID and the
                    // resume ID of this row.
                    worksheet.Cells[i, 8].PutValue(PipelineStatusMC(_DataRowView["PID"].ToString(), _DataRowView["ID"].ToString()));
                    worksheet.Cells[i, 9].PutValue(_DataRowView["A0118"].ToString());
                    worksheet.Cells[i, 10].PutValue(_DataRowView["A0122"].ToString());
                    worksheet.Cells[i, 11].PutValue(_DataRowView["lastremark"].ToString());
                    worksheet.Cells[i, 12].PutValue(_DataRowView["subject"].ToString());//应聘
                    // Project name, client name, main consultant and BD are each looked up from
                    // PID through the Global helpers, so every record costs several lookups on top
                    // of the main query.
                    worksheet.Cells[i, 13].PutValue(GlobalProject.GetPNameByID(_DataRowView["PID"].ToString()));//项目名称
                    worksheet.Cells[i, 14].PutValue(GlobalCompany.GetCNameByProjectID(_DataRowView["PID"].ToString()));//客户名称
                    // The values from GetMainConsultant and GetBDUser are passed to
                    // GetChineseA0101byA0188, and its result is what the cell shows.
                    worksheet.Cells[i, 15].PutValue(GlobalView.GetChineseA0101byA0188(GlobalProject.GetMainConsultant(_DataRowView["PID"].ToString())));
                    worksheet.Cells[i, 16].PutValue(GlobalView.GetChineseA0101byA0188(GlobalProject.GetBDUser(_DataRowView["PID"].ToString())));
                    // LastA0188 from the keyprojectresume row is turned into a display name the
                    // same way as the consultant and BD columns.
                    worksheet.Cells[i, 17].PutValue(GlobalView.GetChineseA0101byA0188(_DataRowView["LastA0188"].ToString()));
                }
                catch (Exception)
                {
                }
            }

            // The workbook is saved in Aspose.Cells' default format, and the stream's contents are
            // returned as the file bytes.
            byte[] _byte = workbook.SaveToStream().ToArray();

            return _byte;
        }

        //只保留数字ID
        private static string GetSafeIDList(string strIDList)
        {
            // Null or empty input is returned unchanged, so a null list stays null.
            if (string.IsNullOrEmpty(strIDList))
            {
                return strIDList;
            }

            List<string> ids = new List<string>();
            // Each comma-separated piece is trimmed and kept only if long.TryParse accepts it; it
            // is re-emitted from the parsed number, so ' 007' becomes '7' and pieces such as 'a'
            // or '1;2' are dropped.
            foreach (string strID in strIDList.Split(','))
            {
                long nID;
                if (long.TryParse(strID.Trim(), out nID))
                {
                    ids.Add(nID.ToString());
                }
            }

            // Kept IDs are joined with commas and no spaces; when no piece parses, the result is
            // an empty string.
            return string.Join(",", ids.ToArray());
        }

        //获取项目的推荐者列表
        private String GetProjectRecommendNameList(String strPID)
        { 
            LsDataAccess.TDataAccess TDataAccess = new LsDataAccess.TDataAccess();

            string strSql1 = "";
            string strNameList = "";

            // The PID filter uses strPID as given; GetProjectListFile passes the text of the row's
            // ID column.
            strSql1 = "select isnull(A0101,'') A0101 from KeyPR_Recommend where PID=" + strPID;

            SqlDataReader rdr = TDataAccess.ExecuteReader(strSql1);
            // Blank or whitespace-only names are skipped and every other trimmed name is appended
            // with a trailing comma, so names 'A', ' ', 'B' build 'A,B,' before the final trim.
            while (rdr.Read())
            {
                if (rdr["A0101"].ToString().Trim() != "")
                {
                    strNameList += rdr["A0101"].ToString().Trim() + ","; 
                }
            }
            // The reader and then the data-access object are closed before the list is finalised.
            rdr.Close();

            TDataAccess.Close();

            if (strNameList != "")
            {
                // Drops the final comma, so 'A,B,' becomes 'A,B'; with no names the empty string
                // is returned as is.
                strNameList = strNameList.Substring(0, strNameList.Length - 1);
            }

            return strNameList;
        }
        //获取项目的面试者列表
        private String GetProjectInterviewNameList(String strPID)
        {
            LsDataAccess.TDataAccess TDataAccess = new LsDataAccess.TDataAccess();

            string strSql1 = "";
            string strNameList = "";

            // Same pattern as GetProjectRecommendNameList, reading non-blank A0101 names from
            // KeyInterviewNew for the project.
            strSql1 = "select isnull(A0101,'') A0101 from KeyInterviewNew where PID=" + strPID;

            SqlDataReader rdr = TDataAccess.ExecuteReader(strSql1);
            while (rdr.Read())
            {
                if (rdr["A0101"].ToString().Trim() != "")
                {
                    strNameList += rdr["A0101"].ToString().Trim() + ",";
                }
            }
            rdr.Close();

            TDataAccess.Close();

            if (strNameList != "")
            {
                strNameList = strNameList.Substring(0, strNameList.Length - 1);
            }

            return strNameList;
        }
        //获取项目的offer者列表
        private String GetProjectLYNameList(String strPID)
        {
            LsDataAccess.TDataAccess TDataAccess = new LsDataAccess.TDataAccess();

            string strSql1 = "";
            string strNameList = "";

            // Same pattern again, reading non-blank A0101 names from KeyProject_LY for the
            // project.
            strSql1 = "select isnull(A0101,'') A0101 from KeyProject_LY where PID=" + strPID;

            SqlDataReader rdr = TDataAccess.ExecuteReader(strSql1);
            while (rdr.Read())
            {
                if (rdr["A0101"].ToString().Trim() != "")
                {
                    strNameList += rdr["A0101"].ToString().Trim() + ",";
                }
            }
            rdr.Close();

            TDataAccess.Close();

            if (strNameList != "")
            {
                strNameList = strNameList.Substring(0, strNameList.Length - 1);
            }

            return strNameList;
        }

        #endregion

        //备注：按照项目id列表导出
        public Byte[] GetSelectProjectListFile(string strIDList)
        {
            string strSql1 = "";

            // The sanitized ID list selects KeyProject rows; GetProjectListFile keeps only the
            // part from ' from ' onward, so the select * here is replaced by that method's own
            // column list.
            strSql1 = "select * from keyproject where id in (" + GetSafeIDList(strIDList) + ")";

            // The right check happens inside GetProjectListFile, so this method also returns null
            // for a user lacking it.
            return GetProjectListFile(strSql1);
        }


        #region 下载项目列表

        /// <summary>
        /// Exports the projects matched by strSql1, which must be a complete select statement
        /// containing ' from '. The value of GlobalView.GetExportProExcelFlagParam picks the
        /// layout: '1' gives a detailed 31-column sheet with extra queries per project, any other
        /// value gives a 15-column sheet with JD and search-direction text.
        /// </summary>
        public Byte[] GetProjectListFile(string strSql1)
        {
            if (!TWebUser.HaveRight("24010229", user.UserID))
            {
                return null;
            }

            if (GlobalView.GetExportProExcelFlagParam() == "1")
            {

                LsDataAccess.TDataAccess TDataAccess = new LsDataAccess.TDataAccess();

                string strSql = "";

                // The caller's select list is discarded: the first ' from ' is found
                // case-insensitively and everything from it onward is kept behind this branch's
                // columns. For 'select * from keyproject where id in (3,5)', n is 8 and the tail
                // is ' from keyproject where id in (3,5)', so the caller's where and order by
                // carry over.
                int n = strSql1.ToLower().IndexOf(" from ");

                if (n > 0)
                {
                    // Nullable counters and texts are isnull-wrapped to 0 or '', and two derived
                    // columns are added: newflag, the hours since pcreatetime, and howdays, the
                    // days since pbegin, both measured against getdate().
                    strSql = "select isnull(closereason,'') closereason,BDUser,MainConsultant,F1,isnull(PCustomerName,'') PCustomerName,datediff(hour,pcreatetime,getdate()) newflag,isnull(PMoney,'') PMoney,isnull(PCManagerID,0) PCManagerID,ID,PCustomer,PName,isnull(PNumber,0) PNumber,PBegin,datediff(day,pbegin,getdate()) howdays,PStatus,PCreater,PCreateTime,PEditTime,isnull(POrder,0) POrder,A0204,Status1,isnull(CCCnt,0) CCCnt,isnull(CVCnt,0) CVCnt,isnull(IV1Cnt,0) IV1Cnt,isnull(ReCnt,0) ReCnt,isnull(IV3Cnt,0) IV3Cnt,isnull(SalaryCnt,0) SalaryCnt,isnull(LYCnt,0) LYCnt,isnull(AnnexCount,0) AnnexCount,Tags,LastUpdateDate,isnull(PCManager,'') PCManager,F2,isnull(RemarkCnt,0) RemarkCnt,isnull(todocnt,0) todocnt,isnull(MatchCnt,0) MatchCnt,isnull(AttentionedList,'') AttentionedList,isnull(IsTop,0) IsTop " + strSql1.Substring(n, strSql1.Length - n);
                }

                DataView dataview = TDataAccess.ExecuteWithQuery(strSql).Tables[0].DefaultView;

                Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook();

                Aspose.Cells.Worksheet worksheet = workbook.Worksheets[0];

                // Row 0 holds 31 header cells; each index must match a data write in the loop
                // below.
                worksheet.Cells[0, 0].PutValue("项目名称");
                worksheet.Cells[0, 1].PutValue("公司名称");
                worksheet.Cells[0, 2].PutValue("项目开始日期");
                worksheet.Cells[0, 3].PutValue("城市");
                worksheet.Cells[0, 4].PutValue("招聘数量");
                worksheet.Cells[0, 5].PutValue("级别");
                worksheet.Cells[0, 6].PutValue("职能");
                worksheet.Cells[0, 7].PutValue("行业");
                worksheet.Cells[0, 8].PutValue("标签");
                worksheet.Cells[0, 9].PutValue("主要顾问");
                worksheet.Cells[0, 10].PutValue("BD");
                worksheet.Cells[0, 11].PutValue("项目组成员");//用;分开
                worksheet.Cells[0, 12].PutValue("项目费用");
                worksheet.Cells[0, 13].PutValue("人选");//个数，CVCnt				
                worksheet.Cells[0, 14].PutValue("推荐");//推荐人的名字，以逗号分割
                worksheet.Cells[0, 15].PutValue("面试");//面试人的名字，以逗号分割
                worksheet.Cells[0, 16].PutValue("Offer");//Offer的人的名字，以逗号分割
                worksheet.Cells[0, 17].PutValue("最近更新");
                worksheet.Cells[0, 18].PutValue("状态");
                worksheet.Cells[0, 19].PutValue("创建者");
                worksheet.Cells[0, 20].PutValue("编辑时间");
                worksheet.Cells[0, 21].PutValue("操作天数");
                worksheet.Cells[0, 22].PutValue("客户联系人");
                worksheet.Cells[0, 23].PutValue("关闭的理由");
                worksheet.Cells[0, 24].PutValue("推荐数量");
                worksheet.Cells[0, 25].PutValue("面试数量");
                worksheet.Cells[0, 26].PutValue("Offer数量");
                worksheet.Cells[0, 27].PutValue("ID");
                worksheet.Cells[0, 28].PutValue("本周推荐数");
                worksheet.Cells[0, 29].PutValue("上周推荐数");
                worksheet.Cells[0, 30].PutValue("项目最新备注");

                int i = 0;

                // The daytime row cap is 100, raised to 500 when TDataAccess.MaxOnlineUsers is 0.
                int nMaxPassCnt = 100;
                if (LsDataAccess.TDataAccess.MaxOnlineUsers == 0)
                {
                    nMaxPassCnt = 500;
                }


                // These two strings are filled by reference from the GlobalView week helpers on
                // every row and bound the recommendation counts.
                string strBeforSunday = "";
                string strSundayDate = "";

                foreach (DataRowView _DataRowView in dataview)
                {
                    try
                    {
                        i++;

                        // Same daytime rule as the candidate export: past nMaxPassCnt records, a
                        // local hour from 8 through 19 ends the loop; with the cap at 100 at
                        // 14:00, only rows 1 to 100 are written.
                        if ( i > nMaxPassCnt ) 
                        { 
                            if ( DateTime.Now.Hour >= 8 )
                            {
                                if (DateTime.Now.Hour < 20)
                                {
                                    break;
                                }
                            }
                        }

                        worksheet.Cells[i, 0].PutValue(_DataRowView["PName"].ToString());
                        worksheet.Cells[i, 1].PutValue(_DataRowView["PCustomerName"].ToString());
                        // PBegin is written as yyyy-MM-dd only when it holds a value, otherwise
                        // the cell stays blank; the value goes through its string form before
                        // Convert.ToDateTime parses it.
                        if (!Convert.IsDBNull(_DataRowView["PBegin"]) && _DataRowView["PBegin"] != null)
                        {
                            worksheet.Cells[i, 2].PutValue(Convert.ToDateTime(_DataRowView["PBegin"].ToString()).ToString("yyyy-MM-dd"));
                        }
                        worksheet.Cells[i, 3].PutValue(_DataRowView["F2"].ToString());
                        worksheet.Cells[i, 4].PutValue(_DataRowView["PNumber"].ToString());
                        string strLevel = "";
                        // POrder maps to a level: '5' or '4' give 高, '3' gives 中, and everything
                        // else, including the isnull default '0', gives 低.
                        switch (_DataRowView["POrder"].ToString())
                        {
                            case "5":
                            case "4":
                                strLevel = "高"; break;
                            case "3":
                                strLevel = "中"; break;
                            case "2":
                            case "1":
                            default:
                                strLevel = "低";
                                break;
                        }

                        worksheet.Cells[i, 5].PutValue(strLevel);
                        worksheet.Cells[i, 6].PutValue(GlobalView.GetGlobalFunctionMC(_DataRowView["A0204"].ToString()));
                        worksheet.Cells[i, 7].PutValue(GlobalView.GetGlobalIndustryMC(_DataRowView["F1"].ToString()));
                        worksheet.Cells[i, 8].PutValue(_DataRowView["tags"].ToString());

                        // Group members for this project ID are collected into a ';'-terminated
                        // list of Chinese names, skipping any name whose 'name;' already occurs in
                        // the list, so members A, B, A give 'A;B;'.
                        List<SelsaRio.Entity.Basic.joborder_users> users = GlobalProject.GetProjectGroup(int.Parse(_DataRowView["ID"].ToString()));
                        
                        String strList = "";
                        foreach (SelsaRio.Entity.Basic.joborder_users _user in users)
                        {
                            if (strList.IndexOf(_user.user.chineseName + ";") < 0)
                            {
                                strList += _user.user.chineseName + ";";
                            }
                        }

                        // The main consultant cell is written only when MainConsultant holds a
                        // value; otherwise it stays blank.
                        if (!Convert.IsDBNull(_DataRowView["MainConsultant"]) && _DataRowView["MainConsultant"] != null)
                        {
                            worksheet.Cells[i, 9].PutValue(GlobalView.GetChineseA0101byA0188(_DataRowView["mainconsultant"].ToString()));
                        }
                        // When BDUser is null, the BD name falls back to
                        // GlobalProject.GetBDUserByProjectGroup for the project ID.
                        if (!Convert.IsDBNull(_DataRowView["BDUser"]) && _DataRowView["BDUser"] != null)
                        {
                            worksheet.Cells[i, 10].PutValue(GlobalView.GetChineseA0101byA0188(_DataRowView["BDUser"].ToString()));
                        }
                        else
                        {
                            worksheet.Cells[i, 10].PutValue(GlobalView.GetChineseA0101byA0188(GlobalProject.GetBDUserByProjectGroup(_DataRowView["ID"].ToString())));
                        }
                        worksheet.Cells[i, 11].PutValue(strList);
                        worksheet.Cells[i, 12].PutValue(_DataRowView["PMoney"].ToString());
                        worksheet.Cells[i, 13].PutValue(_DataRowView["CVCnt"].ToString());
                        // Each name list opens its own TDataAccess and runs one query, so these
                        // three columns cost three extra queries per project.
                        worksheet.Cells[i, 14].PutValue(GetProjectRecommendNameList(_DataRowView["ID"].ToString()));//推荐

                        worksheet.Cells[i, 15].PutValue(GetProjectInterviewNameList(_DataRowView["ID"].ToString()));
                        worksheet.Cells[i, 16].PutValue(GetProjectLYNameList(_DataRowView["ID"].ToString()));
                        // Column 17 writes LastUpdateDate as its text value.
                        worksheet.Cells[i, 17].PutValue(_DataRowView["LastUpdateDate"].ToString());
                        worksheet.Cells[i, 18].PutValue(GlobalProject.GetPStatusBMToMC(_DataRowView["PStatus"].ToString()));
                        worksheet.Cells[i, 19].PutValue(GlobalView.GetChineseA0101byA0188(_DataRowView["PCreater"].ToString()));
                        worksheet.Cells[i, 20].PutValue(_DataRowView["PEditTime"].ToString());
                        worksheet.Cells[i, 21].PutValue(_DataRowView["howdays"].ToString());
                        worksheet.Cells[i, 22].PutValue(_DataRowView["PCManager"].ToString());
                        worksheet.Cells[i, 23].PutValue(_DataRowView["closereason"].ToString());
                        worksheet.Cells[i, 24].PutValue(_DataRowView["ReCnt"].ToString());
                        worksheet.Cells[i, 25].PutValue(_DataRowView["IV3Cnt"].ToString());
                        worksheet.Cells[i, 26].PutValue(_DataRowView["LYCnt"].ToString());
                        worksheet.Cells[i, 27].PutValue(_DataRowView["ID"].ToString());
                        // The helper fills both strings with the current week's range; the count
                        // of KeyPR_Recommend rows for this project whose RDate falls between them,
                        // ends included as BETWEEN is, goes in column 28.
                        GlobalView.GetSundayAndSaturday(ref strBeforSunday, ref strSundayDate);
                        strSql = "select count(*) F1 from KeyPR_Recommend where RDate between '" + strBeforSunday + "' and '" + strSundayDate + "' and PID=" + _DataRowView["ID"].ToString();
                        worksheet.Cells[i, 28].PutValue(TDataAccess.ExecuteScalar(strSql).ToString());
                        // The same two variables are overwritten with the previous week's range
                        // before the second count, so this call must come after the first count's
                        // query is built.
                        GlobalView.GetPreSundayAndSaturday(ref strBeforSunday, ref strSundayDate);
                        strSql = "select count(*) F1 from KeyPR_Recommend where RDate between '" + strBeforSunday + "' and '" + strSundayDate + "' and PID=" + _DataRowView["ID"].ToString();
                        worksheet.Cells[i, 29].PutValue(TDataAccess.ExecuteScalar(strSql).ToString());
                        // The latest note is the type=1 KeyProject_R_N row with the highest id for
                        // this project; the cell stays blank when no such row exists.
                        strSql = "select top 1 newcontent from KeyProject_R_N where type=1 and pid=" + _DataRowView["ID"].ToString() + " order by id desc";
                        Object newt = TDataAccess.ExecuteScalar(strSql);
                        if (!Convert.IsDBNull(newt) && newt != null)
                        {
                            worksheet.Cells[i, 30].PutValue(newt.ToString());
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                // The workbook is saved once after the loop, so records stopped by the cap are
                // absent and rows that threw stay partly filled.
                byte[] _byte = workbook.SaveToStream().ToArray();

                return _byte;
            }
            else
            {
                // Shorter layout: the caller's select list is replaced by select * over the same
                // from-clause onward, so FT1 and FT5 are read from whatever that clause returns.
                LsDataAccess.TDataAccess TDataAccess = new LsDataAccess.TDataAccess();

                string strSql = "";

                int n = strSql1.ToLower().IndexOf(" from ");

                if (n > 0)
                {
                    strSql = "select * " + strSql1.Substring(n, strSql1.Length - n);
                }

                DataView dataview = TDataAccess.ExecuteWithQuery(strSql).Tables[0].DefaultView;

                Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook();

                Aspose.Cells.Worksheet worksheet = workbook.Worksheets[0];

                worksheet.Cells[0, 0].PutValue("项目名称");
                worksheet.Cells[0, 1].PutValue("公司名称");
                worksheet.Cells[0, 2].PutValue("项目开始日期");
                worksheet.Cells[0, 3].PutValue("城市");
                worksheet.Cells[0, 4].PutValue("招聘数量");
                worksheet.Cells[0, 5].PutValue("级别");
                worksheet.Cells[0, 6].PutValue("职能");
                worksheet.Cells[0, 7].PutValue("行业");
                worksheet.Cells[0, 8].PutValue("标签");
                worksheet.Cells[0, 9].PutValue("主要顾问");
                worksheet.Cells[0, 10].PutValue("BD");
                worksheet.Cells[0, 11].PutValue("项目组成员");//用;分开
                worksheet.Cells[0, 12].PutValue("项目费用");
                worksheet.Cells[0, 13].PutValue("职位基本情况(JD)");
                worksheet.Cells[0, 14].PutValue("寻访方向");

                int i = 0;

                // Same cap values and daytime rule as the detailed layout.
                int nMaxPassCnt = 100;
                if (LsDataAccess.TDataAccess.MaxOnlineUsers == 0)
                {
                    nMaxPassCnt = 500;
                }

                foreach (DataRowView _DataRowView in dataview)
                {
                    try
                    {
                        i++;

                        if (i > nMaxPassCnt) 
                        {
                            if (DateTime.Now.Hour >= 8)
                            {
                                if (DateTime.Now.Hour < 20)
                                {
                                    break;
                                }
                            }
                        }

                        worksheet.Cells[i, 0].PutValue(_DataRowView["PName"].ToString());
                        worksheet.Cells[i, 1].PutValue(_DataRowView["PCustomerName"].ToString());
                        if (!Convert.IsDBNull(_DataRowView["PBegin"]) && _DataRowView["PBegin"] != null)
                        {
                            worksheet.Cells[i, 2].PutValue(Convert.ToDateTime(_DataRowView["PBegin"].ToString()).ToString("yyyy-MM-dd"));
                        }
                        worksheet.Cells[i, 3].PutValue(_DataRowView["F2"].ToString());
                        worksheet.Cells[i, 4].PutValue(_DataRowView["PNumber"].ToString());
                        string strLevel = "";
                        switch (_DataRowView["POrder"].ToString())
                        {
                            case "5":
                            case "4":
                                strLevel = "高"; break;
                            case "3":
                                strLevel = "中"; break;
                            case "2":
                            case "1":
                            default:
                                strLevel = "低";
                                break;
                        }

                        worksheet.Cells[i, 5].PutValue(strLevel);
                        worksheet.Cells[i, 6].PutValue(GlobalView.GetGlobalFunctionMC(_DataRowView["A0204"].ToString()));
                        worksheet.Cells[i, 7].PutValue(GlobalView.GetGlobalIndustryMC(_DataRowView["F1"].ToString()));
                        worksheet.Cells[i, 8].PutValue(_DataRowView["tags"].ToString());

                        List<SelsaRio.Entity.Basic.joborder_users> users = GlobalProject.GetProjectGroup(int.Parse(_DataRowView["ID"].ToString()));

                        String strList = "";
                        foreach (SelsaRio.Entity.Basic.joborder_users _user in users)
                        {
                            if (strList.IndexOf(_user.user.chineseName + ";") < 0)
                            {
                                strList += _user.user.chineseName + ";";
                            }
                        }

                        if (!Convert.IsDBNull(_DataRowView["MainConsultant"]) && _DataRowView["MainConsultant"] != null)
                        {
                            worksheet.Cells[i, 9].PutValue(GlobalView.GetChineseA0101byA0188(_DataRowView["mainconsultant"].ToString()));
                        }
                        // Unlike the detailed layout, BDUser has no fallback: its text, empty for
                        // DBNull, goes straight to GetChineseA0101byA0188.
                        worksheet.Cells[i, 10].PutValue(GlobalView.GetChineseA0101byA0188(_DataRowView["BDUser"].ToString()));

                        worksheet.Cells[i, 11].PutValue(strList);
                        worksheet.Cells[i, 12].PutValue(_DataRowView["PMoney"].ToString());
                        // FT1 and FT5 fill the JD and search-direction columns whose headers are
                        // set above.
                        worksheet.Cells[i, 13].PutValue(_DataRowView["FT1"].ToString());
                        worksheet.Cells[i, 14].PutValue(_DataRowView["FT5"].ToString());
                    }
                    catch (Exception)
                    {
                    }
                }

                byte[] _byte = workbook.SaveToStream().ToArray();

                return _byte;
            }
        }

        #endregion

        #region 下载单个职位详细的人选列表

        /// <summary>
        /// Exports every candidate linked to one project through keyprojectresume, 13 columns wide
        /// and with no row cap, after the same right check as the other exports.
        /// </summary>
        public Byte[] GetJobOrderListFile(int joborderid)
        {
            if (!TWebUser.HaveRight("24010229", user.UserID))
            {
                return null;
            }

            LsDataAccess.TDataAccess TDataAccess = new LsDataAccess.TDataAccess();

            string strSql1 = "";
            //取得职位名称
            strSql1 = "select PName from KeyProject where ID=" + joborderid.ToString();
            // The project name is read once here and repeated in the last column of every data
            // row.
            string strPName = TDataAccess.ExecuteScalar(strSql1).ToString();
            // Unlike the ID-list export this query has no order by and returns no A0103, PID or
            // LastA0188; the status comes from KeyProjectResume.Status.
            strSql1 = "select ZPResumeInfo.subject,ZPResumeInfo.A0124,ZPResumeInfo.A9901,ZPResumeInfo.A0102,ZPResumeInfo.A0112,ZPResumeInfo.ID,ZPResumeInfo.A0101,ZPResumeInfo.F4,ZPResumeInfo.A0206,KeyProjectResume.Status,ZPResumeInfo.A0118,ZPResumeInfo.A0122,isnull(zpresumeinfo.lastremark,'') lastremark from keyprojectresume inner join zpresumeinfo on keyprojectresume.rid=zpresumeinfo.id where keyprojectresume.pid=" + joborderid.ToString();

            DataView dataview = TDataAccess.ExecuteWithQuery(strSql1).Tables[0].DefaultView;

            Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook();

            Aspose.Cells.Worksheet worksheet = workbook.Worksheets[0];

            worksheet.Cells[0, 0].PutValue("姓名");
            worksheet.Cells[0, 1].PutValue("性别");
            worksheet.Cells[0, 2].PutValue("城市");
            worksheet.Cells[0, 3].PutValue("公司");
            worksheet.Cells[0, 4].PutValue("职位");
            worksheet.Cells[0, 5].PutValue("学历");
            worksheet.Cells[0, 6].PutValue("标签");
            worksheet.Cells[0, 7].PutValue("当前状态");
            worksheet.Cells[0, 8].PutValue("手机");
            worksheet.Cells[0, 9].PutValue("邮箱");
            worksheet.Cells[0, 10].PutValue("最近联系记录");
            worksheet.Cells[0, 11].PutValue("应聘");
            worksheet.Cells[0, 12].PutValue("项目");

            int i = 0;

            foreach (DataRowView _DataRowView in dataview)
            {
                try
                {
                    // No daytime limit here: every record is written, starting at row 1 under the
                    // headers.
                    i++;
                    worksheet.Cells[i, 0].PutValue(_DataRowView["A0101"].ToString());
                    worksheet.Cells[i, 1].PutValue(_DataRowView["A0102"].ToString());
                    worksheet.Cells[i, 2].PutValue(_DataRowView["A0112"].ToString());
                    worksheet.Cells[i, 3].PutValue(_DataRowView["F4"].ToString());
                    worksheet.Cells[i, 4].PutValue(_DataRowView["A0206"].ToString());
                    worksheet.Cells[i, 5].PutValue(_DataRowView["A0124"].ToString());
                    worksheet.Cells[i, 6].PutValue(_DataRowView["A9901"].ToString());
                    // The Status code is turned into its display name by
                    // GlobalView.GetProjectResumeStatusMCBYBM.
                    worksheet.Cells[i, 7].PutValue(GlobalView.GetProjectResumeStatusMCBYBM(_DataRowView["Status"].ToString()));
                    worksheet.Cells[i, 8].PutValue(_DataRowView["A0118"].ToString());
                    worksheet.Cells[i, 9].PutValue(_DataRowView["A0122"].ToString());
                    worksheet.Cells[i, 10].PutValue(_DataRowView["lastremark"].ToString());
                    worksheet.Cells[i, 11].PutValue(_DataRowView["subject"].ToString());
                    worksheet.Cells[i, 12].PutValue(strPName);
                }
                catch (Exception)
                {
                }
            }

            // The saved stream's bytes are returned as the file.
            byte[] _byte = workbook.SaveToStream().ToArray();

            return _byte;

        }

        #endregion
    }
}
