/*
 * Builds a downloadable Word document from a template stored as bytes in ZPResumeRDModule.Annex,
 * choosing one of three layouts by data.type: "rf" (candidate and project), "jd" (project details)
 * or the default candidate recommendation report. Every branch uses the same sequence. It collects
 * values with SQL built by string concatenation on one TDataAccess, loads the template with
 * Aspose.Words, replaces "<%=...%>" placeholders and bookmark text, then saves as Doc or Docx into
 * a PageFileReturn. Most lookups and replacements sit in try blocks with empty catches, so a
 * failed step leaves its placeholders unchanged or empty and processing continues. The default
 * branch also writes to the database: it normalizes date text, stores computed durations and
 * stamps the template's LastDate before rendering.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Web;
using SelsaRio.Entity;
using SelsaRio.Entity.PageModels;
using SelsaRio.Logic.Report;
using System.Collections.Concurrent;
using System.Drawing.Imaging;
using Aspose.Words;
using LsDataAccess;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    public partial class FileLogic : BaseLogic
    {


        #region 导出推荐报告
        /// <summary>
        /// Reads projectid, candidate_ids and modal from the dynamic argument in every branch, and
        /// morefield and filenametype only in the default branch. Returns the rendered file, or a
        /// PageFileReturn with nothing set when the default branch's right check fails.
        /// </summary>
        public PageFileReturn exportRecommendation(dynamic data)
        {
            // "rf" branch: resolves one candidate and an optional project, fills six
            // document-level placeholders and names the file after the project.
            if (data.type != null && data.type == "rf")
            {
                // All the strings below start empty and S_PID starts at "0". When a lookup in the
                // try fails, every value it would have set stays empty, and the matching
                // placeholder is later replaced with empty text rather than left in the document.
                PageFileReturn M_fileReturn = new PageFileReturn();
                TDataAccess M_DataAccess = new TDataAccess();
                string S_SearchCondition = "";
                string S_PName = "";
                string S_CName = "";
                string S_A0151 = "";
                string S_createDate = "";
                string S_carryDate = "";
                string S_PID = "0";
                string S_PUserName = "";
                string S_LTitle = "";
                string S_Email = "";

                SqlDataReader M_DataReader;
                try
                {
                    // The round trip through Convert.ToInt32 makes the text spliced into SQL a
                    // plain integer. A projectid that cannot be converted throws, and the catch
                    // below then skips every remaining lookup in this block.
                    if (data.projectid != null)
                    {
                        S_PID = Convert.ToInt32(data.projectid).ToString();
                    }

                    String S_CandidateID = "0";
                    // Only the first element is used, because of the break. With an empty list
                    // S_CandidateID stays "0".
                    foreach (int I_CandidateID in data.candidate_ids)
                    {
                        S_CandidateID = I_CandidateID.ToString();
                        break;
                    }

                    String S_ID = "0";
                    // IDs below 40000 are read as KeyCusHT_Pay row IDs and mapped to their
                    // ResumeID. Larger IDs are used directly as resume IDs. For example, 123
                    // becomes the ResumeID stored on KeyCusHT_Pay row 123, while 45000 stays
                    // 45000. If the scalar comes back null, ToString throws and the catch leaves
                    // all later values empty.
                    if (int.Parse(S_CandidateID) < 40000)
                    {
                        S_SearchCondition = "select ResumeID from KeyCusHT_Pay where ID=" + S_CandidateID;
                        S_ID = (M_DataAccess.ExecuteScalar(S_SearchCondition)).ToString();
                    }
                    else
                    {
                        S_ID = S_CandidateID;
                    }

                    // A0101 of the resolved resume feeds the "<%=候选人%>" placeholder. As above, a
                    // missing row throws here and ends the lookups.
                    S_SearchCondition = "select A0101 from ZPResumeInfo where ID=" + S_ID;
                    S_A0151 = (M_DataAccess.ExecuteScalar(S_SearchCondition)).ToString();

                    // Project name and customer are only looked up for a real project ID. The
                    // DBNull and null checks keep them empty when the project or its customer row
                    // is missing.
                    if (S_PID != "0")
                    {
                        S_SearchCondition = "select PName from KeyProject where id=" + S_PID;
                        object obj1 = M_DataAccess.ExecuteScalar(S_SearchCondition);
                        if (!Convert.IsDBNull(obj1) && obj1 != null)
                        {
                            S_PName = obj1.ToString();
                        }
                        // The customer is reached through the project's PCustomer column using a
                        // subquery, so only the project ID is needed.
                        S_SearchCondition = "select CName from KeyCustomer where ID in (select PCustomer from KeyProject where id=" + S_PID + ")";
                        object obj2 = M_DataAccess.ExecuteScalar(S_SearchCondition);
                        if (!Convert.IsDBNull(obj2) && obj2 != null)
                        {
                            S_CName = obj2.ToString();
                        }
                    }

                    S_SearchCondition = "select A0101,isnull(A01108,'') A01108,isnull(EMAIL,'') EMAIL from a01 where a0188=" + user.UserID.ToString();
                    // The while loop keeps the values of the last row read. Values are fetched
                    // with isnull, so a missing A01108 or EMAIL comes back as an empty string.
                    M_DataReader = M_DataAccess.ExecuteReader(S_SearchCondition);
                    while (M_DataReader.Read())
                    {
                        S_PUserName = M_DataReader["A0101"].ToString();
                        S_LTitle = M_DataReader["A01108"].ToString();
                        S_Email = M_DataReader["EMAIL"].ToString();
                    }
                    // The reader is closed before the same TDataAccess runs the next reader query
                    // below.
                    M_DataReader.Close();
                    M_DataAccess.Close();


                    // Reads the two dates for this project and resume pair from keyproject_ly.
                    // With S_PID still "0" the query runs with pid=0. Each non-null value is
                    // parsed and reformatted as yyyy-MM-dd, and if several rows match, the last
                    // row wins.
                    S_SearchCondition = "select LYDate,WorkDate2 from keyproject_ly where pid=" + S_PID + " and resumeid=" + S_ID;
                    M_DataReader = M_DataAccess.ExecuteReader(S_SearchCondition);
                    while (M_DataReader.Read())
                    {
                        if (!Convert.IsDBNull(M_DataReader["LYDate"]) && M_DataReader["LYDate"] != null)
                        {
                            DateTime toDate = Convert.ToDateTime(M_DataReader["LYDate"].ToString());
                            S_createDate = toDate.ToString("yyyy-MM-dd");
                        }
                        if (!Convert.IsDBNull(M_DataReader["WorkDate2"]) && M_DataReader["WorkDate2"] != null)
                        {
                            DateTime toDate = Convert.ToDateTime(M_DataReader["WorkDate2"].ToString());
                            S_carryDate = toDate.ToString("yyyy-MM-dd");
                        }
                    }
                    M_DataReader.Close();
                    M_DataAccess.Close();

                }
                catch (Exception)
                {


                }

                // The template lookup sits outside the try. A data.modal that cannot be converted,
                // or a template row whose Annex is not a byte array (for example DBNull, which
                // fails the cast), makes the whole method throw.
                int I_ModalID = Convert.ToInt32(data.modal);

                S_SearchCondition = "select Annex from ZPResumeRDModule where ID=" + I_ModalID.ToString();
                Byte[] B_Annex = (Byte[])M_DataAccess.ExecuteScalar(S_SearchCondition);

                // FileType falls back to "doc" when it is null, DBNull or empty. It decides both
                // the save format and the file extension below.
                S_SearchCondition = "select isnull(FileType,'') from ZPResumeRDModule where ID=" + I_ModalID.ToString();
                object obj = M_DataAccess.ExecuteScalar(S_SearchCondition);
                if (Convert.IsDBNull(obj) || obj == null || obj.ToString() == "")
                {
                    obj = "doc";
                }

                using (MemoryStream stream = new MemoryStream(B_Annex))
                {
                    // Aspose.Words detects the template's format from the stream content, so a Doc
                    // or Docx template both load here.
                    Aspose.Words.Document doc = new Document(stream);
                    try
                    {
                        // Range.Replace with (false, false) matches case-insensitively and not as
                        // whole words, and replaces every occurrence. The date is the server's
                        // current date. All six calls share one try, so a failure skips the
                        // placeholders after it.
                        doc.Range.Replace("<%=日期%>", DateTime.Now.ToString("yyyy-MM-dd"), false, false);
                        doc.Range.Replace("<%=候选人%>", S_A0151, false, false);
                        doc.Range.Replace("<%=项目名称%>", S_PName, false, false);
                        doc.Range.Replace("<%=录用日期%>", S_createDate, false, false);
                        doc.Range.Replace("<%=入职日期%>", S_carryDate, false, false);
                        doc.Range.Replace("<%=客户名称%>", S_CName, false, false);
                    }
                    catch (Exception)
                    {


                    }

                    // Only "docx", in any letter case, is saved as Docx. Every other FileType is
                    // saved in Doc format but still used as the extension, so "rtf" would produce
                    // Doc content named ".rtf". The mime type is the same in both cases.
                    if (obj.ToString().ToLower() == "docx")
                    {
                        using (MemoryStream docStream = new MemoryStream())
                        {
                            doc.Save(docStream, SaveFormat.Docx);
                            M_fileReturn.buffer = docStream.ToArray();
                            M_fileReturn.mime = "application/msword";
                            // The name is the project name plus a fixed suffix, so an empty
                            // project name yields a name starting with "-". Unlike the default
                            // branch, the download name here is not URL-encoded.
                            M_fileReturn.filename = S_PName + "-请款单." + obj.ToString();
                            M_fileReturn.filedownloadname = S_PName + "-请款单." + obj.ToString();
                        }
                    }
                    else
                    {
                        using (MemoryStream docStream = new MemoryStream())
                        {
                            doc.Save(docStream, SaveFormat.Doc);
                            M_fileReturn.buffer = docStream.ToArray();
                            M_fileReturn.mime = "application/msword";
                            M_fileReturn.filename = S_PName + "-请款单." + obj.ToString();
                            M_fileReturn.filedownloadname = S_PName + "-请款单." + obj.ToString();
                        }
                    }
                }

                return (M_fileReturn);
            }
            else if (data.type != null && data.type == "jd")
            {
                // "jd" branch: fills the template from one KeyProject row plus the current user's
                // a01 values, placing long text fields into named bookmarks.
                PageFileReturn M_fileReturn = new PageFileReturn();
                TDataAccess M_DataAccess = new TDataAccess();
                string S_SearchCondition = "";
                string S_PName = "";
                string S_CName = "";
                string S_A0151 = "";
                string S_A0161 = "";
                string S_A0168 = "";
                int I_ProjectID = 0;

                try
                {
                    if (data.projectid != null)
                    {
                        // Assigning from the dynamic value converts at runtime. A value that
                        // cannot become an int throws inside the try, so I_ProjectID stays 0 and
                        // the remaining lookups are skipped.
                        I_ProjectID = data.projectid;
                    }

                    if (I_ProjectID != 0)
                    {
                        S_SearchCondition = "select PName from KeyProject where id=" + I_ProjectID.ToString();
                        object obj1 = M_DataAccess.ExecuteScalar(S_SearchCondition);
                        if (!Convert.IsDBNull(obj1) && obj1 != null)
                        {
                            S_PName = obj1.ToString();
                        }
                        S_SearchCondition = "select CName from KeyCustomer where ID in (select PCustomer from KeyProject where id=" + I_ProjectID.ToString() + ")";
                        object obj2 = M_DataAccess.ExecuteScalar(S_SearchCondition);
                        if (!Convert.IsDBNull(obj2) && obj2 != null)
                        {
                            S_CName = obj2.ToString();
                        }
                    }

                    // These three a01 values are placed later into the 顾问 placeholders. The loop
                    // keeps the last row read.
                    S_SearchCondition = "select A0101,isnull(A01108,'') A01108,isnull(EMAIL,'') EMAIL from a01 where a0188=" + user.UserID.ToString();
                    SqlDataReader M_DataReader = M_DataAccess.ExecuteReader(S_SearchCondition);
                    while (M_DataReader.Read())
                    {
                        S_A0151 = M_DataReader["A0101"].ToString();
                        S_A0161 = M_DataReader["A01108"].ToString();
                        S_A0168 = M_DataReader["EMAIL"].ToString();
                    }
                    M_DataReader.Close();
                    M_DataAccess.Close();
                }
                catch (Exception)
                {


                }

                // This query runs outside the try even when I_ProjectID is 0. If no row matches,
                // the view is empty, the per-row loop below does nothing, and the project-field
                // placeholders remain in the output.
                S_SearchCondition = "select top 1 * from KeyProject where ID=" + I_ProjectID.ToString();
                DataView M_DataView = M_DataAccess.ExecuteWithQuery(S_SearchCondition).Tables[0].DefaultView;

                int I_ModalID = Convert.ToInt32(data.modal);

                S_SearchCondition = "select Annex from ZPResumeRDModule where ID=" + I_ModalID.ToString();
                Byte[] B_Annex = (Byte[])M_DataAccess.ExecuteScalar(S_SearchCondition);

                S_SearchCondition = "select isnull(FileType,'') from ZPResumeRDModule where ID=" + I_ModalID.ToString();
                object obj = M_DataAccess.ExecuteScalar(S_SearchCondition);
                if (Convert.IsDBNull(obj) || obj == null || obj.ToString() == "")
                {
                    obj = "doc";
                }

                using (MemoryStream stream = new MemoryStream(B_Annex))
                {
                    Aspose.Words.Document doc = new Document(stream);
                    try
                    {
                        doc.Range.Replace("<%=日期%>", DateTime.Now.ToString("yyyy-MM-dd"), false, false);
                        doc.Range.Replace("<%=项目名称%>", S_PName, false, false);
                        doc.Range.Replace("<%=客户名称%>", S_CName, false, false);
                        doc.Range.Replace("<%=顾问名称%>", S_A0151, false, false);
                        doc.Range.Replace("<%=顾问手机%>", S_A0161, false, false);
                        doc.Range.Replace("<%=顾问邮箱%>", S_A0168, false, false);
                    }
                    catch (Exception)
                    {


                    }

                    // The view holds at most one row because of "top 1", so each placeholder is
                    // filled at most once.
                    foreach (DataRowView drv in M_DataView)
                    {
                        // The inner tries are independent. A failure among the plain replacements
                        // still lets the bookmark group run, and the outer catch covers anything
                        // outside them.
                        try
                        {
                            try
                            {
                                doc.Range.Replace("<%=ID%>", drv["ID"].ToString(), false, false);
                                doc.Range.Replace("<%=招聘数量%>", drv["PNumber"].ToString(), false, false);
                                // Industry (F1) and function (A0204) values are passed through
                                // GlobalView helpers before insertion rather than inserted raw.
                                doc.Range.Replace("<%=行业%>", GlobalView.GetGlobalIndustryMC(drv["F1"].ToString()), false, false);
                                doc.Range.Replace("<%=职能%>", GlobalView.GetGlobalFunctionMC(drv["A0204"].ToString()), false, false);
                                doc.Range.Replace("<%=城市%>", drv["F2"].ToString(), false, false);
                                doc.Range.Replace("<%=语言能力%>", drv["F3"].ToString(), false, false);
                                // The value is PBegin's ToString text with the literal " 00:00:00"
                                // removed. The time part disappears only when the server's date
                                // format produces exactly that suffix.
                                doc.Range.Replace("<%=开始日期%>", drv["PBegin"].ToString().Replace(" 00:00:00", ""), false, false);
                                doc.Range.Replace("<%=学历%>", drv["Education"].ToString(), false, false);
                                doc.Range.Replace("<%=年龄要求B%>", drv["salaryFrom"].ToString(), false, false);
                                doc.Range.Replace("<%=年龄要求E%>", drv["salaryEnd"].ToString(), false, false);
                                doc.Range.Replace("<%=年薪范围B%>", drv["annualSalaryFrom"].ToString(), false, false);
                                doc.Range.Replace("<%=年薪范围E%>", drv["annualSalaryEnd"].ToString(), false, false);
                                doc.Range.Replace("<%=工作年限要求B%>", drv["basicSalaryFrom"].ToString(), false, false);
                                doc.Range.Replace("<%=工作年限要求E%>", drv["basicSalaryEnd"].ToString(), false, false);
                                // Only an F4 value of "2" selects 女. Every other value, including
                                // empty or DBNull, gives 男.
                                string str_F4 = "男";
                                if (drv["F4"].ToString() == "2")
                                {
                                    str_F4 = "女";
                                }
                                doc.Range.Replace("<%=性别要求%>", str_F4, false, false);

                            }
                            catch (Exception)
                            {


                            }

                            try
                            {

                                // Each bookmark is filled only when its column is non-null and the
                                // template has a bookmark with that name. Setting Bookmark.Text
                                // replaces the content between the bookmark's start and end, so a
                                // missing bookmark is silently skipped. An exception in any of
                                // these blocks skips the remaining ones, since they share this
                                // try.
                                if (!Convert.IsDBNull(drv["FT1"]) && drv["FT1"] != null)
                                {
                                    if ((doc.Range.Bookmarks["职位基本情况"] != null))
                                    {
                                        doc.Range.Bookmarks["职位基本情况"].Text = drv["FT1"].ToString();
                                    }
                                }

                                if (!Convert.IsDBNull(drv["FT2"]) && drv["FT2"] != null)
                                {
                                    if ((doc.Range.Bookmarks["职位亮点及优势"] != null))
                                    {
                                        doc.Range.Bookmarks["职位亮点及优势"].Text = drv["FT2"].ToString();
                                    }
                                }

                                if (!Convert.IsDBNull(drv["FT3"]) && drv["FT3"] != null)
                                {
                                    if ((doc.Range.Bookmarks["面试流程及领导介绍"] != null))
                                    {
                                        doc.Range.Bookmarks["面试流程及领导介绍"].Text = drv["FT3"].ToString();
                                    }
                                }

                                if (!Convert.IsDBNull(drv["FT4"]) && drv["FT4"] != null)
                                {
                                    if ((doc.Range.Bookmarks["薪资架构"] != null))
                                    {
                                        doc.Range.Bookmarks["薪资架构"].Text = drv["FT4"].ToString();
                                    }
                                }

                                if (!Convert.IsDBNull(drv["FT5"]) && drv["FT5"] != null)
                                {
                                    if ((doc.Range.Bookmarks["寻访方向"] != null))
                                    {
                                        doc.Range.Bookmarks["寻访方向"].Text = drv["FT5"].ToString();
                                    }
                                }

                                if (!Convert.IsDBNull(drv["FT6"]) && drv["FT6"] != null)
                                {
                                    if ((doc.Range.Bookmarks["客户在此岗位涉及业务领域目前的现状"] != null))
                                    {
                                        doc.Range.Bookmarks["客户在此岗位涉及业务领域目前的现状"].Text = drv["FT6"].ToString();
                                    }
                                }

                                if (!Convert.IsDBNull(drv["FT7"]) && drv["FT7"] != null)
                                {
                                    if ((doc.Range.Bookmarks["客户在此岗位涉及业务领域目前下一步的发展战略、目标"] != null))
                                    {
                                        doc.Range.Bookmarks["客户在此岗位涉及业务领域目前下一步的发展战略、目标"].Text = drv["FT7"].ToString();
                                    }
                                }

                                if (!Convert.IsDBNull(drv["Requirement"]) && drv["Requirement"] != null)
                                {
                                    if ((doc.Range.Bookmarks["硬性要求"] != null))
                                    {
                                        doc.Range.Bookmarks["硬性要求"].Text = drv["Requirement"].ToString();
                                    }
                                }

                                if (!Convert.IsDBNull(drv["coreProblem"]) && drv["coreProblem"] != null)
                                {
                                    if ((doc.Range.Bookmarks["希望人选解决的核心问题"] != null))
                                    {
                                        doc.Range.Bookmarks["希望人选解决的核心问题"].Text = drv["coreProblem"].ToString();
                                    }
                                }

                                if (!Convert.IsDBNull(drv["preferences"]) && drv["preferences"] != null)
                                {
                                    if ((doc.Range.Bookmarks["岗位风格偏好"] != null))
                                    {
                                        doc.Range.Bookmarks["岗位风格偏好"].Text = drv["preferences"].ToString();
                                    }
                                }

                                if (!Convert.IsDBNull(drv["priorityCondition"]) && drv["priorityCondition"] != null)
                                {
                                    if ((doc.Range.Bookmarks["优先条件"] != null))
                                    {
                                        doc.Range.Bookmarks["优先条件"].Text = drv["priorityCondition"].ToString();
                                    }
                                }


                            }
                            catch (Exception)
                            {


                            }

                        }
                        catch (Exception)
                        {

                        }


                    }



                    // Uses the same save rule as the "rf" branch: only "docx" is saved as Docx.
                    // The file name is the project name plus a different fixed suffix.
                    if (obj.ToString().ToLower() == "docx")
                    {
                        using (MemoryStream docStream = new MemoryStream())
                        {
                            doc.Save(docStream, SaveFormat.Docx);
                            M_fileReturn.buffer = docStream.ToArray();
                            M_fileReturn.mime = "application/msword";
                            M_fileReturn.filename = S_PName + "-职位JD." + obj.ToString();
                            M_fileReturn.filedownloadname = S_PName + "-职位JD." + obj.ToString();
                        }
                    }
                    else
                    {
                        using (MemoryStream docStream = new MemoryStream())
                        {
                            doc.Save(docStream, SaveFormat.Doc);
                            M_fileReturn.buffer = docStream.ToArray();
                            M_fileReturn.mime = "application/msword";
                            M_fileReturn.filename = S_PName + "-职位JD." + obj.ToString();
                            M_fileReturn.filedownloadname = S_PName + "-职位JD." + obj.ToString();
                        }
                    }
                }

                return (M_fileReturn);

            }
            else
            {
                // Default branch: when the global flag is "1" and the user lacks right "11050233",
                // it returns an empty PageFileReturn with buffer, mime and names unset, before any
                // database work.
                if (GlobalView.GetCreTJReportRightFlagParam() == "1" && !TWebUser.HaveRight("11050233", user.UserID))
                {
                    return (new PageFileReturn());
                }

                PageFileReturn M_fileReturn = new PageFileReturn();
                TDataAccess M_DataAccess = new TDataAccess();
                string S_SearchCondition = "";
                // S_IDs is the resume ID text spliced into the later IN and equality clauses.
                // S_A0101 is reused for two different values; see the row loop below.
                string S_IDs = "";
                string S_PName = "";
                string S_CName = "";
                string S_CAllName = "";
                string S_A0101 = "";
                string S_A01108 = "";
                string S_Email = "";
                int I_ProjectID = 0;

                try
                {
                    // Runs the same conversion and project lookups as the "jd" branch, with an
                    // extra query for the customer's CAllName. A projectid that cannot be
                    // converted leaves all these values empty.
                    if (data.projectid != null)
                    {
                        I_ProjectID = data.projectid;
                    }

                    if (I_ProjectID != 0)
                    {
                        S_SearchCondition = "select PName from KeyProject where id=" + I_ProjectID.ToString();
                        object obj1 = M_DataAccess.ExecuteScalar(S_SearchCondition);
                        if (!Convert.IsDBNull(obj1) && obj1 != null)
                        {
                            S_PName = obj1.ToString();
                        }
                        S_SearchCondition = "select CName from KeyCustomer where ID in (select PCustomer from KeyProject where id=" + I_ProjectID.ToString() + ")";
                        object obj2 = M_DataAccess.ExecuteScalar(S_SearchCondition);
                        if (!Convert.IsDBNull(obj2) && obj2 != null)
                        {
                            S_CName = obj2.ToString();
                        }
                        S_SearchCondition = "select CAllName from KeyCustomer where ID in (select PCustomer from KeyProject where id=" + I_ProjectID.ToString() + ")";
                        obj2 = M_DataAccess.ExecuteScalar(S_SearchCondition);
                        if (!Convert.IsDBNull(obj2) && obj2 != null)
                        {
                            S_CAllName = obj2.ToString();
                        }
                    }

                    // S_A0101 first holds the current user's A0101, which fills "<%=顾问名称%>". The
                    // row loop later overwrites it with the resume's own A0101.
                    S_SearchCondition = "select A0101,isnull(A01108,'') A01108,isnull(EMAIL,'') EMAIL from a01 where a0188=" + user.UserID.ToString();
                    SqlDataReader M_DataReader = M_DataAccess.ExecuteReader(S_SearchCondition);
                    while (M_DataReader.Read())
                    {
                        S_A0101 = M_DataReader["A0101"].ToString();
                        S_A01108 = M_DataReader["A01108"].ToString();
                        S_Email = M_DataReader["EMAIL"].ToString();
                    }
                    M_DataReader.Close();
                    M_DataAccess.Close();
                }
                catch (Exception)
                {


                }

                // Only the first candidate is taken, and the trailing comma is removed by the
                // Substring. For example, [88, 99] gives "88," and then "88". An empty list leaves
                // S_IDs as "", and Substring(0, -1) throws ArgumentOutOfRangeException outside any
                // try.
                foreach (int I_CandidateID in data.candidate_ids)
                {
                    S_IDs = S_IDs + I_CandidateID.ToString() + ",";
                    break;
                }
                S_IDs = S_IDs.Substring(0, S_IDs.Length - 1);

                // Permanently rewrites YearB and YearE on the candidate's rows as one
                // three-statement batch. It turns '-' into '.', turns '年' into '.', and removes
                // '月'. For example, "2015-03" becomes "2015.03" and "2015年3月" becomes "2015.3".
                // Running this before any reads means every later query and merge sees the
                // normalized text.
                S_SearchCondition = " update zpresumework set yearb=replace(yearb,'-','.'),yeare=replace(yeare,'-','.') where ResumeID in (" + S_IDs
                    + ") update zpresumework set yearb=replace(yearb,'年','.'),yeare=replace(yeare,'年','.') where ResumeID in (" + S_IDs
                    + ") update zpresumework set yearb=replace(yearb,'月',''),yeare=replace(yeare,'月','') where ResumeID in (" + S_IDs + ")";
                M_DataAccess.ExecuteNonQuery(S_SearchCondition);

                // Applies the same three-step date normalization to the education rows.
                S_SearchCondition = " update zpresumeedu set yearb=replace(yearb,'-','.'),yeare=replace(yeare,'-','.') where ResumeID in (" + S_IDs
                    + ") update zpresumeedu set yearb=replace(yearb,'年','.'),yeare=replace(yeare,'年','.') where ResumeID in (" + S_IDs
                    + ") update zpresumeedu set yearb=replace(yearb,'月',''),yeare=replace(yeare,'月','') where ResumeID in (" + S_IDs + ")";
                M_DataAccess.ExecuteNonQuery(S_SearchCondition);

                // Applies the same three-step date normalization to the project rows.
                S_SearchCondition = " update zpresumeproject set yearb=replace(yearb,'-','.'),yeare=replace(yeare,'-','.') where ResumeID in (" + S_IDs
                    + ") update zpresumeproject set yearb=replace(yearb,'年','.'),yeare=replace(yeare,'年','.') where ResumeID in (" + S_IDs
                    + ") update zpresumeproject set yearb=replace(yearb,'月',''),yeare=replace(yeare,'月','') where ResumeID in (" + S_IDs + ")";
                M_DataAccess.ExecuteNonQuery(S_SearchCondition);

                // With S_IDs holding a single ID, this yields at most one ZPResumeInfo row, so the
                // per-row loop runs at most once.
                S_SearchCondition = "select top 1 * from ZPResumeInfo where ID in (" + S_IDs + ")";
                DataView M_DataView = M_DataAccess.ExecuteWithQuery(S_SearchCondition).Tables[0].DefaultView;

                int I_ModalID = Convert.ToInt32(data.modal);

                S_SearchCondition = "select Annex from ZPResumeRDModule where ID=" + I_ModalID.ToString();
                // As in the other branches, this is outside any try, so a missing or non-binary
                // Annex throws out of the method.
                Byte[] B_Annex = (Byte[])M_DataAccess.ExecuteScalar(S_SearchCondition);

                // Stamps the template's LastDate on every export in this branch, before the
                // template is opened. A later failure therefore still leaves the timestamp
                // updated.
                S_SearchCondition = "update ZPResumeRDModule set LastDate=getdate() where ID=" + I_ModalID.ToString();
                M_DataAccess.ExecuteNonQuery(S_SearchCondition);

                S_SearchCondition = "select isnull(FileType,'') from ZPResumeRDModule where ID=" + I_ModalID.ToString();
                object obj = M_DataAccess.ExecuteScalar(S_SearchCondition);
                if (Convert.IsDBNull(obj) || obj == null || obj.ToString() == "")
                {
                    obj = "doc";
                }

                using (MemoryStream stream = new MemoryStream(B_Annex))
                {
                    Aspose.Words.Document doc = new Document(stream);
                    try
                    {
                        // These document-level placeholders are replaced first. "<%=顾问名称%>" gets
                        // S_A0101 while it still holds the current user's value.
                        doc.Range.Replace("<%=日期%>", DateTime.Now.ToString("yyyy-MM-dd"), false, false);
                        doc.Range.Replace("<%=项目名称%>", S_PName, false, false);
                        doc.Range.Replace("<%=客户名称%>", S_CName, false, false);
                        doc.Range.Replace("<%=客户全称%>", S_CAllName, false, false);
                        doc.Range.Replace("<%=顾问名称%>", S_A0101, false, false);
                        doc.Range.Replace("<%=顾问手机%>", S_A01108, false, false);
                        doc.Range.Replace("<%=顾问邮箱%>", S_Email, false, false);
                    }
                    catch (Exception)
                    {


                    }

                    foreach (DataRowView drv in M_DataView)
                    {
                        try
                        {
                            try
                            {
                                doc.Range.Replace("<%=ID%>", drv["ID"].ToString(), false, false);
                                // The earlier pass already replaced every "<%=顾问名称%>". This call
                                // therefore changes text only if that pass stopped before reaching
                                // the placeholder, and then the value comes from
                                // GlobalView.GetChineseA0101byA0188.
                                doc.Range.Replace("<%=顾问名称%>", GlobalView.GetChineseA0101byA0188(user.UserID.ToString()), false, false);
                                // From here on S_A0101 holds the resume's A0101. That value is
                                // what the file-name code at the end uses. If the view had no row,
                                // the name falls back to the current user's value.
                                S_A0101 = drv["A0101"].ToString();
                                doc.Range.Replace("<%=姓名%>", drv["A0101"].ToString(), false, false);
                                doc.Range.Replace("<%=微信%>", drv["WeiXin"].ToString(), false, false);
                                doc.Range.Replace("<%=学历%>", drv["A0124"].ToString(), false, false);
                                doc.Range.Replace("<%=行业%>", drv["A0203"].ToString(), false, false);
                                doc.Range.Replace("<%=职能%>", drv["A0204"].ToString(), false, false);
                                doc.Range.Replace("<%=职称%>", drv["RCTitle"].ToString(), false, false);
                                doc.Range.Replace("<%=语言能力%>", drv["F2"].ToString(), false, false);
                                // The English variants are added only when the report flag is "1".
                                // They have their own try, so a failing helper does not stop the
                                // replacements that follow.
                                if (GlobalView.GetReportMoreFlagParam() == "1")
                                {
                                    try
                                    {
                                        doc.Range.Replace("<%=英文学历%>", GlobalView.GetEducationEnglish(drv["A0124"].ToString()), false, false);
                                        doc.Range.Replace("<%=英文性别%>", GlobalView.GetSexEnglish(drv["A0102"].ToString()), false, false);
                                        doc.Range.Replace("<%=英文现住地%>", GlobalView.GetCityEnglish(drv["A0112"].ToString()), false, false);
                                    }
                                    catch (Exception)
                                    {

                                    }
                                }
                                doc.Range.Replace("<%=编号%>", drv["A0125"].ToString(), false, false);
                                doc.Range.Replace("<%=性别%>", drv["A0102"].ToString(), false, false);
                                doc.Range.Replace("<%=工作年限%>", drv["A0104"].ToString(), false, false);
                                // The three moref placeholders need morefield to be exactly "yes".
                                // This differs from the work and education queries below, which
                                // react to any non-empty morefield.
                                if (data.morefield != null && data.morefield != "" && data.morefield == "yes")
                                {
                                    doc.Range.Replace("<%=口语%>", drv["moref1"].ToString(), false, false);
                                    doc.Range.Replace("<%=听写%>", drv["moref2"].ToString(), false, false);
                                    doc.Range.Replace("<%=英文名%>", drv["moref3"].ToString(), false, false);
                                }
                            }
                            catch (Exception)
                            {

                            }

                            try
                            {
                                // With the birthday style parameter at "1" and at least four
                                // non-blank characters, the first four characters are read as a
                                // year and replaced by the current year minus that year. A prefix
                                // of 1985, for example, prints the current year minus 1985. A
                                // non-numeric prefix prints empty text. A shorter value, or any
                                // other style, prints A0103 unchanged.
                                string S_Birthday = drv["A0103"].ToString();
                                if (S_Birthday != null && GlobalView.GetBirthdayShowStyleParam() == "1")
                                {
                                    if (S_Birthday.Trim().Length >= 4)
                                    {
                                        S_Birthday = S_Birthday.Substring(0, 4);
                                        if (TWebShareData.IsNum(S_Birthday))
                                        {
                                            S_Birthday = Convert.ToString(DateTime.Now.Year - int.Parse(S_Birthday.Trim()));
                                            doc.Range.Replace("<%=出生年月%>", S_Birthday, false, false);
                                        }
                                        else
                                        {
                                            doc.Range.Replace("<%=出生年月%>", "", false, false);
                                        }
                                    }
                                    else
                                    {
                                        doc.Range.Replace("<%=出生年月%>", drv["A0103"].ToString(), false, false);
                                    }
                                }
                                else
                                {
                                    doc.Range.Replace("<%=出生年月%>", drv["A0103"].ToString(), false, false);
                                }
                            }
                            catch (Exception)
                            {

                            }

                            try
                            {
                                // These contact and status fields map straight from ZPResumeInfo
                                // columns. The two bookmarks after them follow the same non-null
                                // and bookmark-exists rule as the "jd" branch.
                                doc.Range.Replace("<%=现住地%>", drv["A0112"].ToString(), false, false);
                                doc.Range.Replace("<%=意向城市%>", drv["A0202"].ToString(), false, false);
                                doc.Range.Replace("<%=婚姻状况%>", drv["A0105"].ToString(), false, false);
                                doc.Range.Replace("<%=目前年薪%>", drv["A01099"].ToString(), false, false);
                                doc.Range.Replace("<%=户口所在地%>", drv["A0111"].ToString(), false, false);
                                doc.Range.Replace("<%=E-mail%>", drv["A0122"].ToString(), false, false);
                                doc.Range.Replace("<%=移动电话%>", drv["A0118"].ToString(), false, false);
                                if (!Convert.IsDBNull(drv["advantage"]) && drv["advantage"] != null)
                                {
                                    if ((doc.Range.Bookmarks["优劣势分析"] != null))
                                    {
                                        doc.Range.Bookmarks["优劣势分析"].Text = drv["advantage"].ToString();
                                    }
                                }
                                if (!Convert.IsDBNull(drv["recommend"]) && drv["recommend"] != null)
                                {
                                    if ((doc.Range.Bookmarks["技能"] != null))
                                    {
                                        doc.Range.Bookmarks["技能"].Text = drv["recommend"].ToString();
                                    }
                                }
                            }
                            catch (Exception)
                            {

                            }

                            try
                            {
                                // A0110 goes into bookmark 教育经历1 as a single text block. The
                                // repeated education rows are filled separately by the mail-merge
                                // region further down.
                                if (!Convert.IsDBNull(drv["A0110"]) && drv["A0110"] != null)
                                {
                                    if ((doc.Range.Bookmarks["教育经历1"] != null))
                                    {
                                        doc.Range.Bookmarks["教育经历1"].Text = drv["A0110"].ToString();
                                    }
                                }
                            }
                            catch (Exception)
                            {

                            }

                            try
                            {
                                // PX1 goes into bookmark 项目经历1 through a local Bookmark reference.
                                // It uses the same guards as the other bookmark writes.
                                if (!Convert.IsDBNull(drv["PX1"]) && drv["PX1"] != null)
                                {
                                    if ((doc.Range.Bookmarks["项目经历1"] != null))
                                    {
                                        Bookmark M_Bookmark = doc.Range.Bookmarks["项目经历1"];
                                        M_Bookmark.Text = drv["PX1"].ToString();
                                    }
                                }
                            }
                            catch (Exception)
                            {

                            }

                            // "<%=语言能力%>" was already replaced above, so this call changes text
                            // only if that earlier attempt did not run. The phone-location
                            // placeholder takes whatever UpdateA0112 returns for A0118.
                            doc.Range.Replace("<%=语言能力%>", drv["F2"].ToString(), false, false);
                            doc.Range.Replace("<%=手机所在地%>", UpdateA0112("1", drv["A0118"].ToString(), 1), false, false);
                        }
                        catch (Exception)
                        {

                        }
                    }

                    try
                    {
                        // The isnull wrappers turn missing columns into empty strings. Every row
                        // replaces every occurrence, so the first row consumes the placeholders
                        // and later rows find nothing left to replace. With no rows, the else
                        // branch clears the same eight placeholders to empty text.
                        S_SearchCondition = "select isnull(expectSalary,'') expectSalary,isnull(interviewTime,'') interviewTime,isnull(onboardTime,'') onboardTime,isnull(salary,'') salary,isnull(marrySituation,'') marrySituation,isnull(reason,'') reason,isnull(others,'') others,isnull(advantage,'') advantage from ZPResumeInfoOther where resumeid in (" + S_IDs + ")";
                        M_DataView = M_DataAccess.ExecuteWithQuery(S_SearchCondition).Tables[0].DefaultView;
                        if (M_DataView.Count > 0)
                        {
                            foreach (DataRowView drv in M_DataView)
                            {
                                doc.Range.Replace("<%=可面试时间%>", drv["interviewTime"].ToString(), false, false);
                                doc.Range.Replace("<%=可到岗时间%>", drv["onboardTime"].ToString(), false, false);
                                doc.Range.Replace("<%=目前薪资和构成%>", drv["salary"].ToString(), false, false);
                                doc.Range.Replace("<%=家庭婚育情况%>", drv["marrySituation"].ToString(), false, false);
                                doc.Range.Replace("<%=看新机会的原因%>", drv["reason"].ToString(), false, false);
                                doc.Range.Replace("<%=其他Offer情况%>", drv["others"].ToString(), false, false);
                                doc.Range.Replace("<%=对该职位的优劣势分析%>", drv["advantage"].ToString(), false, false);
                                doc.Range.Replace("<%=期望薪资和构成%>", drv["expectSalary"].ToString(), false, false);
                            }
                        }
                        else
                        {
                            doc.Range.Replace("<%=可面试时间%>", "", false, false);
                            doc.Range.Replace("<%=可到岗时间%>", "", false, false);
                            doc.Range.Replace("<%=目前薪资和构成%>", "", false, false);
                            doc.Range.Replace("<%=家庭婚育情况%>", "", false, false);
                            doc.Range.Replace("<%=看新机会的原因%>", "", false, false);
                            doc.Range.Replace("<%=其他Offer情况%>", "", false, false);
                            doc.Range.Replace("<%=对该职位的优劣势分析%>", "", false, false);
                            doc.Range.Replace("<%=期望薪资和构成%>", "", false, false);
                        }
                    }
                    catch (Exception)
                    {

                    }

                    try
                    {
                        string S_Field = "";
                        // Permanently marks work rows with an empty YearE as '至今'. The query uses
                        // equality with S_IDs, which works because S_IDs carries exactly one ID.
                        S_SearchCondition = "update zpresumework set YearE='至今' where resumeid=" + S_IDs + " and isnull(YearE,'')=''";
                        M_DataAccess.ExecuteNonQuery(S_SearchCondition);

                        try
                        {
                            // Recomputes each work row's duration and stores it in f22. Each row
                            // has its own try, so a date that Convert.ToDateTime cannot parse
                            // skips only that row.
                            S_SearchCondition = "select ID,isnull(YearB,'') YearB,isnull(YearE,'') YearE from zpresumework where resumeid=" + S_IDs;
                            DataView M_WorkView = M_DataAccess.ExecuteWithQuery(S_SearchCondition).Tables[0].DefaultView;
                            foreach (DataRowView drv in M_WorkView)
                            {
                                try
                                {
                                    string S_YearB = drv["YearB"].ToString().Replace("年", "-").Replace("月", "");
                                    string S_YearE = drv["YearE"].ToString().Replace("年", "-").Replace("月", "");
                                    // A YearE shorter than four characters is replaced with the
                                    // current year and month. This includes the '至今' just written,
                                    // so open-ended jobs are measured up to now.
                                    if (S_YearE == "" || S_YearE.Length < 4)
                                    {
                                        S_YearE = DateTime.Now.Year + "-" + DateTime.Now.Month;
                                    }
                                    DateTime D_Begin = Convert.ToDateTime(S_YearB);
                                    DateTime D_End = Convert.ToDateTime(S_YearE);
                                    // Post-processes the text from toResult. "年0个月" becomes "年",
                                    // so "3年0个月" turns into "3年". A leading "0年" is removed, so
                                    // "0年5个月" turns into "5个月". Since Replace removes every
                                    // occurrence, "0年0个月" first becomes "0年" and then empty text.
                                    string S_Result = toResult(D_Begin, D_End);
                                    S_Result = S_Result.Replace("年0个月", "年");
                                    if (S_Result.IndexOf("0年") == 0)
                                    {
                                        S_Result = S_Result.Replace("0年", "");
                                    }
                                    S_SearchCondition = "update zpresumework set f22='" + S_Result + "' where id=" + drv["ID"].ToString();
                                    M_DataAccess.ExecuteNonQuery(S_SearchCondition);
                                }
                                catch (Exception)
                                {

                                }
                            }
                        }
                        catch (Exception)
                        {

                        }

                        // Rows are ordered with the current job first, then by YearB descending.
                        // The counter starts at 1, so the first row fills "<%=公司1%>", "<%=职位1%>"
                        // and so on. Numbered placeholders beyond the row count stay in the
                        // document.
                        S_SearchCondition = "select YearB,YearE,Company,F1,F5 from zpresumework where resumeid=" + S_IDs + " order by isnull(IsCur,0) desc,isnull(YearB,'') desc";
                        DataView M_CompanyView = M_DataAccess.ExecuteWithQuery(S_SearchCondition).Tables[0].DefaultView;
                        int I_Count = 0;
                        foreach (DataRowView drv in M_CompanyView)
                        {
                            try
                            {
                                I_Count++;
                                // With the style parameter at "1", '-' and '年' become '/' and '月'
                                // and '日' are dropped. Otherwise only '-' becomes '/'. In both
                                // cases an empty YearE prints '至今'.
                                if (GlobalView.GetBirthdayShowStyleParam() == "1")
                                {
                                    S_Field = "<%=工作年月B" + I_Count.ToString() + "%>";
                                    doc.Range.Replace(S_Field, drv["YearB"].ToString().Replace("-", "/").Replace("年", "/").Replace("月", "").Replace("日", ""), false, false);
                                    string S_YearE = drv["YearE"].ToString();
                                    if (S_YearE.Trim() == "")
                                    {
                                        S_YearE = "至今";
                                    }
                                    S_Field = "<%=工作年月E" + I_Count.ToString() + "%>";
                                    doc.Range.Replace(S_Field, S_YearE.Replace("-", "/").Replace("年", "/").Replace("月", "").Replace("日", ""), false, false);
                                }
                                else
                                {
                                    S_Field = "<%=工作年月B" + I_Count.ToString() + "%>";
                                    doc.Range.Replace(S_Field, drv["YearB"].ToString().Replace("-", "/"), false, false);
                                    string S_YearE = drv["YearE"].ToString();
                                    if (S_YearE.Trim() == "")
                                    {
                                        S_YearE = "至今";
                                    }
                                    S_Field = "<%=工作年月E" + I_Count.ToString() + "%>";
                                    doc.Range.Replace(S_Field, S_YearE.Replace("-", "/"), false, false);
                                }
                                S_Field = "<%=公司" + I_Count.ToString() + "%>";
                                doc.Range.Replace(S_Field, drv["Company"].ToString(), false, false);
                                S_Field = "<%=职位" + I_Count.ToString() + "%>";
                                doc.Range.Replace(S_Field, drv["F1"].ToString(), false, false);
                                string S_Duty = drv["F5"].ToString();
                                // The duty bookmark name is 职责 plus the counter plus a literal
                                // "1". The second work row, for example, writes to bookmark 职责21.
                                if ((doc.Range.Bookmarks["职责" + I_Count.ToString() + "1"] != null))
                                {
                                    doc.Range.Bookmarks["职责" + I_Count.ToString() + "1"].Text = S_Duty;
                                }
                            }
                            catch (Exception)
                            {

                            }
                        }

                        // This is the base query for the mail-merge region, cleaning the date
                        // separators in SQL the same way as style "1". A non-empty morefield, of
                        // any value, swaps in a variant with F7 to F9. The RRC flag overrides both
                        // variants, after copying KeyCustomer.Cremark into work rows whose Company
                        // contains that customer's cname.
                        S_SearchCondition = "select isnull(F22,'') F22,isnull(F2,'') F2,isnull(F3,'') F3,isnull(Dept,'') Dept,isnull(F6,'') F6,replace(replace(replace(replace(isnull(YearB,''),'-','/'),'年','/'),'月',''),'日','') YearB,replace(replace(replace(replace(isnull(YearE,''),'-','/'),'年','/'),'月',''),'日','') YearE,Company,F1,F5 from zpresumework where resumeid=" + S_IDs + " order by isnull(IsCur,0) desc,isnull(YearB,'') desc";
                        if (data.morefield != null && data.morefield != "")
                        {
                            S_SearchCondition = "select isnull(F22,'') F22,isnull(F2,'') F2,isnull(F3,'') F3,isnull(Dept,'') Dept,replace(replace(replace(replace(isnull(YearB,''),'-','/'),'年','/'),'月',''),'日','') YearB,replace(replace(replace(replace(isnull(YearE,''),'-','/'),'年','/'),'月',''),'日','') YearE,Company,F1,F5,F6,F7,F8,F9 from zpresumework where resumeid=" + S_IDs + " order by isnull(IsCur,0) desc,isnull(YearB,'') desc";
                        }
                        if (GlobalView.GetRRCMoreFlagParam() == "1")
                        {
                            S_SearchCondition = "update zpresumework set CRemark=t2.Cremark from keycustomer t2 where zpresumework.resumeid=" + S_IDs + " and zpresumework.company like '%'+t2.cname+'%'";
                            M_DataAccess.ExecuteNonQuery(S_SearchCondition);
                            S_SearchCondition = "select isnull(F22,'') F22,isnull(F2,'') F2,isnull(F3,'') F3,isnull(Dept,'') Dept,isnull(F6,'') F6,replace(replace(replace(replace(isnull(YearB,''),'-','/'),'年','/'),'月',''),'日','') YearB,replace(replace(replace(replace(isnull(YearE,''),'-','/'),'年','/'),'月',''),'日','') YearE,Company,F1,F5,isnull(CRemark,'') CRemark from zpresumework where resumeid=" + S_IDs + " order by isnull(IsCur,0) desc,isnull(YearB,'') desc";
                        }
                        DataSet M_WorkSet = M_DataAccess.ExecuteWithQuery(S_SearchCondition);
                        // ExecuteWithRegions pairs the table with the template region of the same
                        // name and repeats the region once per row. The TableName must therefore
                        // match the region name exactly.
                        M_WorkSet.Tables[0].TableName = "zpresumework";
                        doc.MailMerge.ExecuteWithRegions(M_WorkSet.Tables[0]);
                        // When the report flag is "1", the same query is merged a second time into
                        // a region named zpresumework1, inside its own try.
                        if (GlobalView.GetReportMoreFlagParam() == "1")
                        {
                            try
                            {
                                DataSet M_WorkSet1 = M_DataAccess.ExecuteWithQuery(S_SearchCondition);
                                M_WorkSet1.Tables[0].TableName = "zpresumework1";
                                doc.MailMerge.ExecuteWithRegions(M_WorkSet1.Tables[0]);
                            }
                            catch (Exception)
                            {

                            }
                        }

                        // Education rows feed the zpresumeedu region, newest first. The detail
                        // column is added only when morefield is non-empty.
                        S_SearchCondition = "select replace(replace(replace(replace(isnull(YearB,''),'-','/'),'年','/'),'月',''),'日','') YearB,replace(replace(replace(replace(isnull(YearE,''),'-','/'),'年','/'),'月',''),'日','') YearE,School,F1,F2,GeneralFlag from ZPResumeEdu where resumeid=" + S_IDs + " order by isnull(YearB,'') desc";
                        if (data.morefield != null && data.morefield != "")
                        {
                            S_SearchCondition = "select replace(replace(replace(replace(isnull(YearB,''),'-','/'),'年','/'),'月',''),'日','') YearB,replace(replace(replace(replace(isnull(YearE,''),'-','/'),'年','/'),'月',''),'日','') YearE,School,F1,F2,GeneralFlag,detail from ZPResumeEdu where resumeid=" + S_IDs + " order by isnull(YearB,'') desc";
                        }
                        DataSet M_EduSet = M_DataAccess.ExecuteWithQuery(S_SearchCondition);
                        M_EduSet.Tables[0].TableName = "zpresumeedu";
                        doc.MailMerge.ExecuteWithRegions(M_EduSet.Tables[0]);

                        // Project rows feed the zpresumeproject region. Every text column is
                        // wrapped in isnull so the merge never receives null text. These merges
                        // share the outer try, so an earlier failure skips them.
                        S_SearchCondition = "select replace(replace(replace(replace(isnull(YearB,''),'-','/'),'年','/'),'月',''),'日','') YearB,replace(replace(replace(replace(isnull(YearE,''),'-','/'),'年','/'),'月',''),'日','') YearE,isnull(Project,'') Project,isnull(Title,'') Title,isnull(Detail,'') Detail from ZPResumeProject where resumeid=" + S_IDs + " order by isnull(YearB,'') desc";
                        DataSet M_ProjectSet = M_DataAccess.ExecuteWithQuery(S_SearchCondition);
                        M_ProjectSet.Tables[0].TableName = "zpresumeproject";
                        doc.MailMerge.ExecuteWithRegions(M_ProjectSet.Tables[0]);
                    }
                    catch (Exception)
                    {

                    }

                    string S_FileName = "";
                    if (data.filenametype != null && data.filenametype != "")
                    {
                        // The conversion sits outside any try, so a non-numeric filenametype
                        // throws out of the method. A missing KeyRFileName row falls back to the
                        // default name.
                        S_SearchCondition = "select FName from KeyRFileName where ID=" + Convert.ToInt32(data.filenametype).ToString();
                        object obj2 = M_DataAccess.ExecuteScalar(S_SearchCondition);
                        if (!Convert.IsDBNull(obj2) && obj2 != null)
                        {
                            string S_FName = obj2.ToString();
                            // Tokens in the stored pattern are substituted in order. "年月日" is
                            // replaced before "年月" because the latter is a prefix of the former.
                            // For example, "人选名称-年月日" becomes the resume's A0101, a dash and
                            // yyyyMMdd, whereas the reverse order would leave a stray "日".
                            S_FName = S_FName.Replace("人选名称", S_A0101);
                            S_FName = S_FName.Replace("项目名称", GlobalProject.GetPNameByID(I_ProjectID.ToString()));
                            S_FName = S_FName.Replace("客户名称", GlobalCompany.GetCNameByProjectID(I_ProjectID.ToString()));
                            S_FName = S_FName.Replace("猎头公司名称", GlobalView.GetB01ContentByDeptCode("1"));
                            S_FName = S_FName.Replace("年月日", DateTime.Now.ToString("yyyyMMdd"));
                            S_FName = S_FName.Replace("年月", DateTime.Now.ToString("yyyyMM"));
                            S_FileName = S_FName + "." + obj.ToString();
                        }
                        else
                        {
                            S_FileName = S_A0101 + "-推荐报告." + obj.ToString();
                        }
                    }
                    else
                    {
                        // The default name is the value of S_A0101 plus a fixed suffix and the
                        // FileType extension.
                        S_FileName = S_A0101 + "-推荐报告." + obj.ToString();
                    }

                    if (obj.ToString().ToLower() == "docx")
                    {
                        using (MemoryStream docStream = new MemoryStream())
                        {
                            doc.Save(docStream, SaveFormat.Docx);
                            M_fileReturn.buffer = docStream.ToArray();
                            M_fileReturn.mime = "application/msword";
                            M_fileReturn.filename = S_FileName;
                            // When the trimmed name contains an inner space, all spaces become
                            // U+3000 before encoding. HttpUtility.UrlEncode turns an ASCII space
                            // into '+', while U+3000 encodes as %E3%80%80. filename keeps the
                            // unencoded original.
                            if (S_FileName.Trim().IndexOf(" ") > 0)
                            {
                                S_FileName = S_FileName.Replace(" ", "\u3000");
                            }
                            M_fileReturn.filedownloadname = HttpUtility.UrlEncode(S_FileName);
                        }
                    }
                    else
                    {
                        using (MemoryStream docStream = new MemoryStream())
                        {
                            doc.Save(docStream, SaveFormat.Doc);
                            M_fileReturn.buffer = docStream.ToArray();
                            M_fileReturn.mime = "application/msword";
                            M_fileReturn.filename = S_FileName;
                            // The Doc path applies the same space handling and encoding as the
                            // Docx path. Only the SaveFormat differs, and the FileType is still
                            // used as the extension.
                            if (S_FileName.Trim().IndexOf(" ") > 0)
                            {
                                S_FileName = S_FileName.Replace(" ", "\u3000");
                            }
                            M_fileReturn.filedownloadname = HttpUtility.UrlEncode(S_FileName);
                        }
                    }
                }

                return (M_fileReturn);
            }
        }
        #endregion




    }
}
