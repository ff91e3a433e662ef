/*
 * Builds a candidate's HTML resume from a template and stores it, reads work-experience rows,
 * looks up an existing resume by email or mobile, and lists resume records for one company and
 * function code. CreA fills the template once per resume row and hands each result to
 * ExeWriteAnnex. ExeWriteAnnex writes the HTML to a new file, reads the bytes back for
 * SaveZPResumeInfoAnnex, then stores the HTML and a text form in two tables. Each method opens its
 * own TDataAccess, so no connection or state is shared between calls.
 */
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity.ConvertModels;
using SelsaRio.Entity.PageModels;
using PribeTor;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Net;
using System.Text;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 处理ColdCall真正的逻辑
    /// </summary>
    public partial class ColdCallLogic : BaseLogic
    {
    


        /// <summary>
        /// Fills the resume template with the row for ResumeID and saves the result through
        /// ExeWriteAnnex. A non-numeric ResumeID makes int.Parse throw, the outer catch swallows
        /// it, and nothing is written.
        /// </summary>
        internal void CreA(string ResumeID)
        {
            LsDataAccess.TDataAccess Data = new LsDataAccess.TDataAccess();
            try
            {
                string language = "";
                // The int.Parse round trip means only a parsed integer reaches the SQL text, so
                // "0042" becomes 42. The loop below handles every row this query returns.
                language = "select isnull(CVQQ,'') CVQQ,ID,A0101,A0102,a0103,a0201,a0124,A0112,a0111,F2,A0116,A0118,a0122,A0203,a0204,rdate,F4,f1,A0110,F3,A0206  from ZPResumeInfo where ID=" + int.Parse(ResumeID).ToString() + "";
                //模板地址获取
                string t = "";
                // The template is read from the file folder under the application base directory,
                // so it must be deployed there.
                t = System.AppDomain.CurrentDomain.BaseDirectory + "file\\resume新增标准.htm";
                //获取模板数值
                WebClient wc = new WebClient();
                wc.Credentials = CredentialCache.DefaultCredentials;
                Byte[] mybyte = wc.DownloadData(t);
                // The bytes are decoded with Encoding.Default, so the template file has to be
                // saved in that encoding for the Chinese placeholders to match.
                string htmls = Encoding.Default.GetString(mybyte);
                // htmlsb keeps the untouched template. Each row restarts from it, because
                // placeholders already replaced for an earlier row could not be found again.
                string htmlsb = htmls;
                //转换为HTML方法
                System.Data.DataView dv = Data.ExecuteWithQuery(language).Tables[0].DefaultView;
                foreach (System.Data.DataRowView rw in dv)
                {
                    try
                    {
                        htmls = htmlsb;
                        // Each value is HTML-encoded, so characters such as < or & in the data
                        // show as text and do not break the markup. If a placeholder is missing
                        // from the template, Replace leaves the text unchanged.
                        htmls = htmls.Replace("<%姓名%>", WebUtility.HtmlEncode(rw["A0101"].ToString()));
                        htmls = htmls.Replace("<%性别%>", WebUtility.HtmlEncode(rw["A0102"].ToString()));
                        // The select lists a0103, not A0103. DataRow lookup falls back to a
                        // case-insensitive match, so the mixed casing still resolves. RDate and F1
                        // work the same way.
                        htmls = htmls.Replace("<%出生年月%>", WebUtility.HtmlEncode(rw["A0103"].ToString()));
                        htmls = htmls.Replace("<%居住地%>", WebUtility.HtmlEncode(rw["A0112"].ToString()));
                        htmls = htmls.Replace("<%工作年限%>", WebUtility.HtmlEncode(rw["A0201"].ToString()));
                        htmls = htmls.Replace("<%户口%>", WebUtility.HtmlEncode(rw["A0111"].ToString()));
                        htmls = htmls.Replace("<%家庭电话%>", WebUtility.HtmlEncode(rw["A0116"].ToString()));
                        htmls = htmls.Replace("<%学历%>", WebUtility.HtmlEncode(rw["A0124"].ToString()));
                        htmls = htmls.Replace("<%电子邮件%>", WebUtility.HtmlEncode(rw["A0122"].ToString()));
                        htmls = htmls.Replace("<%移动电话%>", WebUtility.HtmlEncode(rw["A0118"].ToString()));
                        htmls = htmls.Replace("<%目前职位%>", WebUtility.HtmlEncode(rw["A0206"].ToString()));
                        htmls = htmls.Replace("<%服务公司%>", WebUtility.HtmlEncode(rw["F4"].ToString()));
                        htmls = htmls.Replace("<%希望行业%>", WebUtility.HtmlEncode(rw["A0203"].ToString()));
                        htmls = htmls.Replace("<%简历日期%>", WebUtility.HtmlEncode(rw["RDate"].ToString()));
                        // The order of the replacements matters. "\r\n/" must be joined into "/"
                        // before "\r\n" becomes "<br>", or the slash would start a new line. A
                        // lone "\n" is replaced last so that CRLF pairs are not turned into two
                        // breaks. Encoding runs first so the inserted "<br>" and "&nbsp;" tags
                        // stay as markup.
                        htmls = htmls.Replace("<%目标职能%>", WebUtility.HtmlEncode(rw["A0204"].ToString()).Replace("\t", "&nbsp;&nbsp;&nbsp;&nbsp;").Replace("\r\n/", "/").Replace("\r\n", "<br>").Replace("\n", "<br>"));
                        // Example: "2019\r\n/2020\r\nSales" becomes "2019/2020<br>Sales".
                        htmls = htmls.Replace("<%工作经验%>", WebUtility.HtmlEncode(rw["F1"].ToString()).Replace("\t", "&nbsp;&nbsp;&nbsp;&nbsp;").Replace("\r\n/", "/").Replace("\r\n", "<br>").Replace("\n", "<br>"));
                        htmls = htmls.Replace("<%教育经历%>", WebUtility.HtmlEncode(rw["A0110"].ToString()).Replace("\t", "&nbsp;&nbsp;&nbsp;&nbsp;").Replace("\r\n/", "/").Replace("\r\n", "<br>").Replace("\n", "<br>"));
                        // Here "\r\n/" is joined before tabs are expanded. Tabs and line breaks do
                        // not overlap, so the output matches the three fields above.
                        htmls = htmls.Replace("<%语言能力%>", WebUtility.HtmlEncode(rw["F2"].ToString()).Replace("\r\n/", "/").Replace("\t", "&nbsp;&nbsp;&nbsp;&nbsp;").Replace("\r\n", "<br>").Replace("\n", "<br>"));
                        htmls = htmls.Replace("<%QQ%>", WebUtility.HtmlEncode(rw["CVQQ"].ToString()));
                        // The row's own ID is passed, so the annex and content rows are tied to
                        // the resume that was rendered.
                        ExeWriteAnnex(rw["ID"].ToString(), htmls, "htm");
                    }
                    catch(Exception ex)
                    {

                    }
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // Closes the query connection whether the lookup succeeded, failed or returned no
                // rows.
                Data.Close();
            }
        }

        /// <summary>
        /// Writes strClearTxt to a new file, stores the file bytes as an annex, then inserts the
        /// HTML into ZPResumeInfo_4 and a parsed text form into ZPResumeInfo_3. All database work
        /// sits in the finally block, so it runs even if the write throws. The exception still
        /// propagates afterwards.
        /// </summary>
        private void ExeWriteAnnex(string ResumeInfoID, string strClearTxt, string strFileType)
        {
            string strFileName;

            // The file name comes from CreateResumeName plus the given extension, placed in the
            // same file folder as the template.
            strFileName = System.AppDomain.CurrentDomain.BaseDirectory + "file\\" + new PribeTor.newResumeName().CreateResumeName() + "." + strFileType;

            LsDataAccess.TDataAccess Data = new LsDataAccess.TDataAccess();

            string strSql = "";

            // FileMode.CreateNew throws if the name already exists. This happens before the try,
            // so in that case nothing is written and nothing is stored.
            System.IO.FileStream FR = new System.IO.FileStream(strFileName, System.IO.FileMode.CreateNew);                                //创建文件写入器绑定文件
            // The file, and so the stored annex bytes, are GB2312. This does not depend on
            // Encoding.Default, which was used to read the template.
            System.IO.StreamWriter SW = new System.IO.StreamWriter(FR, System.Text.Encoding.GetEncoding("GB2312"));                                               //用文件转换器初始化写入器
            try
            {
                SW.WriteLine(strClearTxt);                                          //历遍简历内容并写入	
                SW.Flush();
            }
            finally
            {
                if (SW != null)
                {
                    // Closing the writer flushes it and also closes FR. The later FR.Close on the
                    // already closed stream has no further effect.
                    SW.Close();
                    SW = null;
                }

                if (FR != null)
                {
                    FR.Close();
                    FR = null;
                }
                byte[] PhotoBuffer = null;              //文件缓存

                // The file is read back only after both streams are closed, so the buffer holds
                // the complete flushed content. The annex is saved only when GetFileBuffer returns
                // true.
                if (SelsaRio.KeyWinControl.KeyShareData.GetFileBuffer(strFileName, ref PhotoBuffer))                   //将简历转为byte数组并赋值给PhotoBuffer变量
                {
                    SaveZPResumeInfoAnnex(ResumeInfoID, PhotoBuffer);  //采用PhotoBuffer转码简历后将转后的附件信息回填到数据库中
                }

                //保存文件到数据库中
                string strHtmlTxt = strClearTxt;
                strSql = " insert into ZPResumeInfo_4 (ResumeID,Content) values (@ResumeID,@HtmlContent)";
                PribeTor.ClearHtml ch = new PribeTor.ClearHtml();
                strClearTxt = ch.parsehtml1(strClearTxt);
                // Both inserts run as one command text and share the @ResumeID parameter.
                strSql += " insert into ZPResumeInfo_3 (ResumeID,Content) values (@ResumeID,@TextContent)";
                SqlCommand insertCmd = new SqlCommand(strSql);
                insertCmd.Parameters.AddWithValue("@ResumeID", ResumeInfoID);
                insertCmd.Parameters.AddWithValue("@HtmlContent", strHtmlTxt);
                insertCmd.Parameters.AddWithValue("@TextContent", strClearTxt);
                Data.ExecuteNonQuery(insertCmd);


            }

        }

        /// <summary>
        /// Inserts the byte buffer as a new ZPResumeInfo_Annex row for the resume ID. EncodingType
        /// is set to an empty string literal.
        /// </summary>
        private void SaveZPResumeInfoAnnex(string ID, byte[] PhotoBuffer)
        {
            LsDataAccess.TDataAccess Data = new LsDataAccess.TDataAccess();

            string strSql = "";

            strSql = "insert ZPResumeInfo_Annex (ZPResumeInfo_ID, Annex,EncodingType) values (@ID,@photo,'')";
            SqlCommand cmd = new SqlCommand(strSql);

            // The parameter is typed explicitly as SqlDbType.Image, so the byte array is sent as
            // large binary data rather than with a type inferred from the value.
            SqlParameter paramPhoto = cmd.Parameters.Add("@photo", System.Data.SqlDbType.Image);
            paramPhoto.Value = PhotoBuffer;
            cmd.Parameters.AddWithValue("@ID", ID);

            Data.ExecuteNonQuery(cmd);
        }


        /// <summary>
        /// 修改年薪
        /// </summary>
        /// <param name="coldcall"></param>
        /// <returns></returns>
        public object ModifyAnnualSalary(ColdCall coldcall)
        {
            // Only returns status true with the given id. No data is read or written here.
            return new { status = true, data = coldcall.id };
        }



        /// <summary>
        /// Returns one experience per ZPResumeWork row of the resume, filling only the company name
        /// and the start and end values. No matching rows gives an empty list.
        /// </summary>
        public List<experience> GetExperienceListForOneCV(int id)
        {
            List<experience> listexperience = new List<experience>();

            LsDataAccess.TDataAccess Data = new LsDataAccess.TDataAccess();
            string strSql = "";
            strSql = "select YearB,YearE,Company,F1,F4 from ZPResumeWork where ResumeID=" + id.ToString();
            SqlDataReader reader = Data.ExecuteReader(strSql);

            while (reader.Read())
            {
                experience experience = new experience();

                experience.company_name = reader["Company"].ToString();
                experience.start = reader["YearB"].ToString();
                experience.end = reader["YearE"].ToString();
                listexperience.Add(experience);
            }

            // The reader is closed before the connection it came from.
            reader.Close();

            Data.Close();

            return listexperience;
        }


        /// <summary>
        /// 获取经历
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public object GetExperienceList(int id)
        {
            try
            {
                List<object> listexperience = new List<object>();

                LsDataAccess.TDataAccess Data = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ID,IsCur,ResumeID,YearB,YearE,Company,CompanyID,F4,F4BM,Industry,IndustryBM,A0204,A0204BM,F1 from ZPResumeWork where ResumeID=" + id.ToString();
                SqlDataReader reader = Data.ExecuteReader(strSql);

                while (reader.Read())
                {


                    var isCurPosition = false;


                    // Only the string "1" marks the current position. A null IsCur becomes an
                    // empty string and counts as false.
                    if (reader["IsCur"].ToString() == "1")
                    {
                        isCurPosition = true;
                    }


                    // The nested anonymous shape sets fixed ids for function and industry, empty
                    // department and title, and a fixed name_source. Only the names and values
                    // come from the row.
                    var experience = new
                    {
                        function = new { id = 60, name = reader["A0204"].ToString() },
                        department = "",
                        title = "",
                        end = reader["YearE"].ToString(),
                        description = reader["F1"].ToString(),
                        start = reader["YearB"].ToString(),
                        company = new
                        {
                            display = new { id = 0, name = reader["F4"].ToString() },
                            name = reader["Company"].ToString(),
                            industry = new { id = 13, name = reader["Industry"].ToString() },
                            belong_bu_function = "",
                            belong_bu_industry = "",
                            name_source = "generated",
                            company_id = int.Parse(reader["CompanyID"].ToString())
                        },
                        isCurPosition = isCurPosition,
                        resumeId = int.Parse(reader["ResumeID"].ToString()),
                        workid = int.Parse(reader["ID"].ToString())
                    };
                    listexperience.Add(experience);

                }
                reader.Close();

                Data.Close();

                // WorkCount is set to the number of rows just read, so calling this method also
                // keeps the stored count in step with ZPResumeWork.
                strSql = "update zpresumeinfo set WorkCount=" + listexperience.Count.ToString() + " where ID=" + id.ToString();
                Data.ExecuteNonQuery(strSql);

                return listexperience;
            }
            catch (Exception ex)
            {
                return new List<object>();
            }
        }

        /// <summary>
        /// 冷数据流程处理(数据校验)
        /// </summary>
        /// <param name="check"></param>
        /// <returns></returns>
        public object Check(Check check)
        {
            LsDataAccess.TDataAccess Data = new LsDataAccess.TDataAccess();
            //email mobile or 领英地址
            string strSql = "";

            switch (check.type)
            {
                case "email":
                    // Single quotes are doubled so the value stays inside the SQL literal, for
                    // example O'Neil becomes O''Neil.
                    strSql = "select ID from ZPResumeInfo where A0122='" + Convert.ToString(check.value).Replace("'", "''") + "'";
                    break;
                case "linkedin":
                    //not support
                    return new { status = false, info = new { } };
                case "mobile":
                    strSql = "select ID from ZPResumeInfo where A0118='" + Convert.ToString(check.value).Replace("'", "''") + "'";
                    break;
            }

            var id = Data.ExecuteScalar(strSql);


            // Both a null result and a DBNull result count as no match.
            if (!Convert.IsDBNull(id) && id != null)
            {
                ColdCall coldcall = GlobalColdCall.GetColdCallByID(int.Parse(id.ToString()));
                return new { status = true, data = coldcall };
            }

            return new { status = false, info = new { } };
        }



        /// <summary>
        /// 以公司和专业获取冷数据
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public object GetColdCallListByCompanyAndFunction(QueryParams param)
        {
            LsDataAccess.TDataAccess Data = new LsDataAccess.TDataAccess();
            string strSql = "";

            List<basic_coldcall> cclist = new List<basic_coldcall>();

            object function = param.function_id;
            string strFunction = function.ToString();

            // Examples: "12" becomes "000012", cut to "0012". "123456" becomes "00123456".
            // "123456789" becomes "000123456789". Codes longer than 12 characters stay unchanged.
            if (strFunction.Length != 4 && strFunction.Length != 8 && strFunction.Length != 12)
            {
                if (strFunction.Length < 4)
                {
                    strFunction = "0000" + strFunction;
                    strFunction = strFunction.Substring(strFunction.Length - 4, 4);
                }
                else if (strFunction.Length < 8)
                {
                    strFunction = "0000000" + strFunction;
                    strFunction = strFunction.Substring(strFunction.Length - 8, 8);
                }
                else if (strFunction.Length < 12)
                {
                    strFunction = "00000000" + strFunction;
                    strFunction = strFunction.Substring(strFunction.Length - 12, 12);
                }

            }

            //根据功能过滤数据

            strSql = "select isnull(A0116,'') A0116,";
            strSql = strSql + "isnull(email1,'') email1,isnull(FolderID,'') FolderID,isnull(CVSource,'') CVSource,";
            strSql = strSql + "A0110,A0202,F2,ID,A0101,isnull(A0103,'') A0103,";
            strSql = strSql + "A0112,A0124,isnull(A01099,0) A01099,CVStatus,";
            strSql = strSql + "A0203,A0204,isnull(A0204BM,'0') A0204BM,A0206,F4,";
            strSql = strSql + "isnull(WorkCount,0) WorkCount,A0118,A0122,CreUser,";
            strSql = strSql + "A9901,A0117,isnull(AnnexCount,0) AnnexCount,";
            strSql = strSql + "isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,";
            strSql = strSql + "RDate,A0102,isnull(CVType,1) CVType,isnull(Nationality,'') Nationality,";
            strSql = strSql + "isnull(School,'') School,isnull(Address,'') Address,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,";
            strSql = strSql + "isnull(emailcnt,0) emailcnt from zpresumeinfo ";
            // By default, a 4-character code must equal a0204bm exactly.
            strSql = strSql + "where F4ID=" + param.company_id.ToString() + " and a0204bm='" + strFunction.Replace("'", "''") + "'";
            // "0000", which comes for example from a function_id of 0, selects records with no
            // function code.
            if (strFunction == "0000")
            {
                strSql = "select isnull(A0116,'') A0116,";
                strSql = strSql + "isnull(email1,'') email1,isnull(FolderID,'') FolderID,isnull(CVSource,'') CVSource,";
                strSql = strSql + "A0110,A0202,F2,ID,A0101,isnull(A0103,'') A0103,";
                strSql = strSql + "A0112,A0124,isnull(A01099,0) A01099,CVStatus,";
                strSql = strSql + "A0203,A0204,isnull(A0204BM,'0') A0204BM,A0206,F4,";
                strSql = strSql + "isnull(WorkCount,0) WorkCount,A0118,A0122,CreUser,";
                strSql = strSql + "A9901,A0117,isnull(AnnexCount,0) AnnexCount,";
                strSql = strSql + "isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,";
                strSql = strSql + "RDate,A0102,isnull(CVType,1) CVType,isnull(Nationality,'') Nationality,";
                strSql = strSql + "isnull(School,'') School,isnull(Address,'') Address,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,";
                strSql = strSql + "isnull(emailcnt,0) emailcnt from zpresumeinfo ";
                strSql = strSql + "where F4ID=" + param.company_id.ToString() + " and (a0204bm is null or a0204bm='')";
            }
            else if (strFunction.Length > 4)
            {
                strSql = "select isnull(A0116,'') A0116,";
                strSql = strSql + "isnull(email1,'') email1,isnull(FolderID,'') FolderID,isnull(CVSource,'') CVSource,";
                strSql = strSql + "A0110,A0202,F2,ID,A0101,isnull(A0103,'') A0103,";
                strSql = strSql + "A0112,A0124,isnull(A01099,0) A01099,CVStatus,";
                strSql = strSql + "A0203,A0204,isnull(A0204BM,'0') A0204BM,A0206,F4,";
                strSql = strSql + "isnull(WorkCount,0) WorkCount,A0118,A0122,CreUser,";
                strSql = strSql + "A9901,A0117,isnull(AnnexCount,0) AnnexCount,";
                strSql = strSql + "isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,";
                strSql = strSql + "RDate,A0102,isnull(CVType,1) CVType,isnull(Nationality,'') Nationality,";
                strSql = strSql + "isnull(School,'') School,isnull(Address,'') Address,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,";
                strSql = strSql + "isnull(emailcnt,0) emailcnt from zpresumeinfo ";
                strSql = strSql + "where F4ID=" + param.company_id.ToString() + " and a0204bm like '" + strFunction.Replace("'", "''") + "%'";
            }


            System.Data.DataView dv = Data.ExecuteWithQuery(strSql).Tables[0].DefaultView;
            foreach (System.Data.DataRowView rw in dv)
            {

                // Each row is converted through GetBasicColdCallByIDForCustomerRY. The row view is
                // passed in along with the ID.
                cclist.Add(GlobalColdCall.GetBasicColdCallByIDForCustomerRY(int.Parse(rw["ID"].ToString()), rw));
            }

            return cclist;
        }
    }


}
