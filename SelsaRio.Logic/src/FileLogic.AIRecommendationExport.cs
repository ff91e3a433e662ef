/*
 * Builds a downloadable Word recommendation report for one candidate from a stored template and
 * returns it as a PageFileReturn. After a right check, it reads project, customer and current-user
 * details, rewrites date text in the work, education and project report tables, and loads the
 * template bytes chosen by data.modal into an Aspose.Words document. Placeholders and bookmarks
 * are filled mostly from the matching ZPResumeInfo row, falling back to the report row. Work,
 * education and project rows are then mail-merged into named regions. The SQL updates must run
 * before the reads that depend on them. QSName first holds the user's name and is later
 * overwritten with the candidate's name, which the file name then uses.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using Newtonsoft.Json;
using SelsaRio.Entity;
using SelsaRio.Entity.PageModels;
using SelsaRio.Core;
using LsDataAccess;
using System.Data.SqlClient;

using System.Drawing.Imaging;

using System.IO;
using Microsoft.Win32;

using ThoughtWorks.QRCode.Codec;

using Newtonsoft.Json.Linq;


namespace SelsaRio.Logic
{
    public partial class FileLogic : BaseLogic
    {
        //生成报告文件
        public PageFileReturn exportRecommendationAI(dynamic data)
        {
            // When the report-right flag parameter is "1", the current user must hold the right
            // passed to HaveRight. Without it, an empty PageFileReturn with no buffer is returned,
            // unlike the null returned later for a missing report id.
            if (GlobalView.GetCreTJReportRightFlagParam() == "1" && TWebUser.HaveRight("11050233", user.UserID) == false) //如果有权限控制，并且没有权限
            {
                return new PageFileReturn();
            }
            PageFileReturn mReturn = new PageFileReturn();
            // One TDataAccess instance serves every query and update in this method, from the
            // lookups here to the mail-merge reads near the end.
            TDataAccess link = new TDataAccess();
            string strSQL = "";
            string PID = "";
            int RID = 0;
            string PName = "";
            string CName = "";
            string CAllName = "";
            string QSName = "";
            string QSTel = "";
            string QSEmail = "";
            // zpinfo is the project id. It stays 0 when data.projectid is absent; then the project
            // and customer strings remain empty, and the file-name tokens are later looked up with
            // id 0.
            int zpinfo = 0;
            int reportid = 0;
            // Any exception in this block is caught, for instance when data.projectid holds a
            // value the dynamic binder cannot convert to int. The strings not yet read stay empty
            // and the export carries on.
            try
            {
                //全流程
                if (data.projectid != null)
                {
                    zpinfo = data.projectid;
                }
                if (zpinfo != 0)
                {
                    // A missing project gives a null or DBNull scalar, and the check below then
                    // leaves PName empty.
                    strSQL = "select PName from KeyProject where id=" + zpinfo;
                    object o_pname = link.ExecuteScalar(strSQL);
                    if (!Convert.IsDBNull(o_pname) && o_pname != null)
                    {
                        PName = o_pname.ToString();
                    }
                    // Customer name and full name are both reached through the project's PCustomer
                    // column, one scalar each; a DBNull or null result keeps the empty default.
                    strSQL = "select CName from KeyCustomer where ID in (select PCustomer from KeyProject where id=" + zpinfo + ")";
                    object o_cname = link.ExecuteScalar(strSQL);
                    if (!Convert.IsDBNull(o_cname) && o_cname != null)
                    {
                        CName = o_cname.ToString();
                    }
                    strSQL = "select CAllName from KeyCustomer where ID in (select PCustomer from KeyProject where id=" + zpinfo + ")";
                    o_cname = link.ExecuteScalar(strSQL);
                    if (!Convert.IsDBNull(o_cname) && o_cname != null)
                    {
                        CAllName = o_cname.ToString();
                    }
                }
                // isnull turns missing contact columns into empty strings, so the reader never
                // hands back DBNull for them. If several rows match, the loop leaves the last
                // row's values.
                strSQL = "select A0101,isnull(A01108,'') A01108,isnull(EMAIL,'') EMAIL from a01 where a0188=" + user.UserID.ToString();
                SqlDataReader sdr = link.ExecuteReader(strSQL);
                while (sdr.Read())
                {
                    QSName = sdr["A0101"].ToString();
                    QSTel = sdr["A01108"].ToString();
                    QSEmail = sdr["EMAIL"].ToString();
                }
               
                sdr.Close();
                link.Close();
            }
            catch (Exception e12)
            {


            }


            if (data.annexid != null)
            {
                RID = data.annexid;
            }
            //全文档合并，最多5个候选人，超时
            var candidate_ids = data.candidate_ids;
            foreach (int rid in candidate_ids)
            {
                PID = PID + rid.ToString() + ",";
                break;
            }
            // Removes the trailing comma, so "57," becomes "57". candidate_ids must hold at least
            // one element: with an empty list PID is "", and Substring(0, -1) throws, with no
            // catch around it.
            PID = PID.Substring(0, PID.Length - 1);
            if (data.reportid != null)
            {
                reportid = data.reportid;
            }
            // A missing or zero report id returns null before any table is touched, so callers
            // must expect both null and an empty PageFileReturn.
            if (reportid == 0)
            {
                return null;
            }
            //校正日期格式
            strSQL = " update zpresumeworkReport set yearb=replace(yearb,'-','.'),yeare=replace(yeare,'-','.') where ReportID in (" 
                + reportid + ") update zpresumeworkReport set yearb=replace(yearb,'年','.'),yeare=replace(yeare,'年','.') where ReportID in ("
                + reportid + ") update zpresumeworkReport set yearb=replace(yearb,'月',''),yeare=replace(yeare,'月','') where ReportID in (" 
                + reportid + ")";
            // The batch runs three updates in order on this report's work rows. '-' and '年' become
            // '.', then '月' is dropped, so "YYYY年M月" turns into "YYYY.M" and "YYYY-MM" into
            // "YYYY.MM".
            link.ExecuteNonQuery(strSQL);
             strSQL = " update zpresumeeduReport set yearb=replace(yearb,'-','.'),yeare=replace(yeare,'-','.') where ReportID in ("
                + reportid + ") update zpresumeeduReport set yearb=replace(yearb,'年','.'),yeare=replace(yeare,'年','.') where ReportID in ("
                + reportid + ") update zpresumeeduReport set yearb=replace(yearb,'月',''),yeare=replace(yeare,'月','') where ReportID in ("
                + reportid + ")";
            // Same three-step date rewrite for this report's education rows.
            link.ExecuteNonQuery(strSQL);
            strSQL = " update zpresumeprojectReport set yearb=replace(yearb,'-','.'),yeare=replace(yeare,'-','.') where ReportID in ("
               + reportid + ") update zpresumeprojectReport set yearb=replace(yearb,'年','.'),yeare=replace(yeare,'年','.') where ReportID in ("
               + reportid + ") update zpresumeprojectReport set yearb=replace(yearb,'月',''),yeare=replace(yeare,'月','') where ReportID in ("
               + reportid + ")";
            // Same three-step date rewrite for this report's project rows.
            link.ExecuteNonQuery(strSQL);

            //主表数据
            strSQL = "select top 1 * from ZPResumeInfoReport where id=" + reportid;
            // top 1 means dvCandidate holds at most one row, so the basic-information loop below
            // runs once or not at all. With no row, every placeholder that loop handles stays in
            // the document as typed.
            DataView dvCandidate = link.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
            // This is the resume row for the first candidate id. Code below indexes it with [0]
            // without a count check, so an empty result throws inside the surrounding try and
            // skips the rest of that block.
            strSQL = "select top 1 * from ZPResumeInfo where ID in (" + PID + ")";
            DataView dvCandidatePush = link.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
            //模板
            string strModal = data.modal.ToString();
            int modalID = 0;
            // A non-numeric data.modal leaves modalID at 0, so the template lookups below use ID
            // 0.
            int.TryParse(strModal, out modalID);
            strSQL = "select Annex from ZPResumeRDModule where ID=" + modalID;
            // The template row must exist with a non-null Annex. A DBNull result makes this cast
            // throw, and a null makes the MemoryStream constructor throw; neither is caught in
            // this method.
            byte[] rdBuffer = (byte[])link.ExecuteScalar(strSQL);
            // Stamps the template's LastDate with the database clock each time it is picked,
            // before the document is built, so it changes even if the export later fails.
            strSQL = "update ZPResumeRDModule set LastDate=getdate() where ID=" + modalID;
            link.ExecuteNonQuery(strSQL);
            strSQL = "select isnull(FileType,'') from ZPResumeRDModule where ID=" + modalID;
            object oFileType = link.ExecuteScalar(strSQL);
            // An empty or missing FileType falls back to "doc". The value serves both as the file
            // extension and to choose the save format at the end.
            if (Convert.IsDBNull(oFileType) || oFileType == null || oFileType.ToString() == "")
            {
                oFileType = "doc";
            }

            //动态导出报告    		
            using (MemoryStream rdStream = new MemoryStream(rdBuffer))
            {
                // The whole template is loaded into memory from the stream; every edit below works
                // on this in-memory document until it is saved.
                Aspose.Words.Document doc = new Aspose.Words.Document(rdStream);
                try
                {
                    // In this Range.Replace overload, the two false arguments turn off case
                    // matching and whole-word matching, so each placeholder is matched as plain
                    // text anywhere in the document. Today's date is written in yyyy-MM-dd form.
                    doc.Range.Replace("<%=日期%>", DateTime.Now.ToString("yyyy-MM-dd"), false, false);
                    doc.Range.Replace("<%=项目名称%>", PName, false, false);
                    doc.Range.Replace("<%=客户名称%>", CName, false, false);
                    doc.Range.Replace("<%=客户全称%>", CAllName, false, false);
                    // QSName still holds the current user's name here; it is overwritten with the
                    // candidate's name further down.
                    doc.Range.Replace("<%=顾问名称%>", QSName, false, false);
                    doc.Range.Replace("<%=顾问手机%>", QSTel, false, false);
                    doc.Range.Replace("<%=顾问邮箱%>", QSEmail, false, false);
                }
                catch (Exception e)
                { }

                //基本信息处理
                foreach (DataRowView drv in dvCandidate)
                {

                    try
                    {
                        // Each nested try covers one group of placeholders. An exception, such as
                        // an absent column or an empty dvCandidatePush, abandons only the rest of
                        // that group, and the next group still runs.
                        try
                        {
                            doc.Range.Replace("<%=ID%>", dvCandidatePush[0]["ID"].ToString(), false, false);
                            // Replace removes every match, so the placeholder filled near the top
                            // is normally gone by now. This call only has an effect if that
                            // earlier replacement did not run.
                            doc.Range.Replace("<%=顾问名称%>", GlobalView.GetChineseA0101byA0188(user.UserID.ToString()), false, false);
                            // This pattern is used for most fields below: take the ZPResumeInfo
                            // value when it is neither DBNull nor empty, otherwise fall back to
                            // the same column of the report row.
                            if (!Convert.IsDBNull(dvCandidatePush[0]["A0101"]) && dvCandidatePush[0]["A0101"] != null && dvCandidatePush[0]["A0101"].ToString() != "")
                            {
                                // From here on, QSName holds the candidate's name. The file-name
                                // step later substitutes it for "人选名称" and uses it in the default
                                // "-推荐报告" name.
                                QSName = dvCandidatePush[0]["A0101"].ToString();
                                doc.Range.Replace("<%=姓名%>", QSName, false, false);
                            }
                            else
                            {
                                QSName = drv["A0101"].ToString();
                                doc.Range.Replace("<%=姓名%>", drv["A0101"].ToString(), false, false);
                            }
                            // WeiXin, and the A0125 value further down, come only from the resume
                            // row, with no fallback to the report row.
                            doc.Range.Replace("<%=微信%>", dvCandidatePush[0]["WeiXin"].ToString(), false, false);
                            doc.Range.Replace("<%=身高%>", drv["height"].ToString(), false, false);
                            if (!Convert.IsDBNull(dvCandidatePush[0]["A0124"]) && dvCandidatePush[0]["A0124"] != null && dvCandidatePush[0]["A0124"].ToString() != "")
                            {
                                doc.Range.Replace("<%=学历%>", dvCandidatePush[0]["A0124"].ToString(), false, false);
                            }
                            else
                            {
                                doc.Range.Replace("<%=学历%>", drv["A0124"].ToString(), false, false);
                            }
                            if (!Convert.IsDBNull(dvCandidatePush[0]["A0203"]) && dvCandidatePush[0]["A0203"] != null && dvCandidatePush[0]["A0203"].ToString() != "")
                            {
                                doc.Range.Replace("<%=行业%>", dvCandidatePush[0]["A0203"].ToString(), false, false);
                            }
                            else
                            {
                                doc.Range.Replace("<%=行业%>", drv["A0203"].ToString(), false, false);
                            }
                            if (!Convert.IsDBNull(dvCandidatePush[0]["A0204"]) && dvCandidatePush[0]["A0204"] != null && dvCandidatePush[0]["A0204"].ToString() != "")
                            {
                                doc.Range.Replace("<%=职能%>", dvCandidatePush[0]["A0204"].ToString(), false, false);
                            }
                            else
                            {
                                doc.Range.Replace("<%=职能%>", drv["A0204"].ToString(), false, false);
                            }
                            doc.Range.Replace("<%=职称%>", drv["RCTitle"].ToString(), false, false);
                            if (!Convert.IsDBNull(dvCandidatePush[0]["F2"]) && dvCandidatePush[0]["F2"] != null && dvCandidatePush[0]["F2"].ToString() != "")
                            {
                                doc.Range.Replace("<%=语言能力%>", dvCandidatePush[0]["F2"].ToString(), false, false);
                            }
                            else
                            {
                                doc.Range.Replace("<%=语言能力%>", drv["F2"].ToString(), false, false);
                            }
                            //如果开通特殊模板，则直接替换的模板

                            if (GlobalView.GetReportMoreFlagParam() == "1")
                            {
                                try
                                {
                                    doc.Range.Replace("<%=英文学历%>", GlobalView.GetEducationEnglish(drv["A0124"].ToString()), false, false);
                                    doc.Range.Replace("<%=英文性别%>", GlobalView.GetSexEnglish(drv["A0102"].ToString()), false, false);
                                    doc.Range.Replace("<%=英文现住地%>", GlobalView.GetCityEnglish(drv["A0112"].ToString()), false, false);
                                }
                                catch (Exception e1)
                                {

                                }

                            }



                            doc.Range.Replace("<%=编号%>", dvCandidatePush[0]["A0125"].ToString(), false, false);
                            if (!Convert.IsDBNull(dvCandidatePush[0]["A0102"]) && dvCandidatePush[0]["A0102"] != null && dvCandidatePush[0]["A0102"].ToString() != "")
                            {
                                doc.Range.Replace("<%=性别%>", dvCandidatePush[0]["A0102"].ToString(), false, false);
                            }
                            else
                            {
                                // The fallback maps text by plain character replacement: "1"
                                // becomes "男" and "0" becomes "女". A value with neither character
                                // is written unchanged.
                                doc.Range.Replace("<%=性别%>", drv["A0102"].ToString().Replace("1", "男").Replace("0", "女"), false, false);
                            }
                            if (!Convert.IsDBNull(dvCandidatePush[0]["A0104"]) && dvCandidatePush[0]["A0104"] != null && dvCandidatePush[0]["A0104"].ToString() != "")
                            {
                                doc.Range.Replace("<%=工作年限%>", dvCandidatePush[0]["A0104"].ToString(), false, false);
                            }
                            else
                            {
                                doc.Range.Replace("<%=工作年限%>", drv["A0104"].ToString(), false, false);
                            }

                            // These three fields need morefield to be exactly "yes". The work and
                            // education queries further down switch on any non-empty morefield
                            // instead.
                            if (data.morefield != null && data.morefield != "" && data.morefield == "yes")
                            {
                                doc.Range.Replace("<%=口语%>", drv["moref1"].ToString(), false, false);
                                doc.Range.Replace("<%=听写%>", drv["moref2"].ToString(), false, false);
                                doc.Range.Replace("<%=英文名%>", drv["moref3"].ToString(), false, false);
                            }
                        }
                        catch (Exception e2)
                        {


                        }
                        try
                        {
                            string strBirthday = "";
                            if (!Convert.IsDBNull(dvCandidatePush[0]["A0103"]) && dvCandidatePush[0]["A0103"] != null && dvCandidatePush[0]["A0103"].ToString() != "")
                            {
                                strBirthday = dvCandidatePush[0]["A0103"].ToString();
                            }
                            else
                            {
                                strBirthday = drv["A0103"].ToString();
                            }
                            // With birthday style "1", a value whose first four characters are
                            // digits N is replaced by the current year minus N, an age rather than
                            // a birth date. If those four characters are not all digits, the
                            // placeholder is blanked.
                            if (strBirthday != null && GlobalView.GetBirthdayShowStyleParam() == "1")
                            {
                                if (strBirthday.Trim().Length >= 4)
                                {
                                    strBirthday = strBirthday.Substring(0, 4);
                                    if (TWebShareData.IsNum(strBirthday))
                                    {
                                        strBirthday = Convert.ToString(DateTime.Now.Year - int.Parse(strBirthday.Trim()));
                                        doc.Range.Replace("<%=出生年月%>", strBirthday, false, false);//以前就是这么处理的，保留原来的逻辑
                                    }
                                    else
                                    {
                                        doc.Range.Replace("<%=出生年月%>", "", false, false);//以前就是这么处理的，保留原来的逻辑
                                    }
                                }
                                else
                                {
                                    // Values shorter than four characters, and every value when
                                    // the style is not "1", are written with "-01-01" removed. A
                                    // stored first-of-January date therefore shows as its year
                                    // part only.
                                    doc.Range.Replace("<%=出生年月%>", strBirthday.Replace("-01-01", ""), false, false);
                                }

                            }
                            else
                            {
                                doc.Range.Replace("<%=出生年月%>", strBirthday.Replace("-01-01",""), false, false);
                            }
                        }
                        catch (Exception e3)
                        {


                        }

                        try
                        {
                            // Unlike the fields above, these two check the report row first. Both
                            // are decided by whether the report row's A0202 column is filled, and
                            // the first one then writes A0112 from whichever row was chosen.
                            if (!Convert.IsDBNull(drv["A0202"]) && drv["A0202"] != null && drv["A0202"].ToString() != "")
                            {
                                doc.Range.Replace("<%=现住地%>", drv["A0112"].ToString(), false, false);
                            }
                            else
                            {
                                doc.Range.Replace("<%=现住地%>", dvCandidatePush[0]["A0112"].ToString(), false, false);
                            }
                            if (!Convert.IsDBNull(drv["A0202"]) && drv["A0202"] != null && drv["A0202"].ToString() != "")
                            {
                                doc.Range.Replace("<%=意向城市%>", drv["A0202"].ToString(), false, false);
                            }
                            else
                            {
                                doc.Range.Replace("<%=意向城市%>", dvCandidatePush[0]["A0202"].ToString(), false, false);
                            }
                            if (!Convert.IsDBNull(dvCandidatePush[0]["A0105"]) && dvCandidatePush[0]["A0105"] != null && dvCandidatePush[0]["A0105"].ToString() != "")
                            {
                                doc.Range.Replace("<%=婚姻状况%>", dvCandidatePush[0]["A0105"].ToString(), false, false);
                            }
                            else
                            {
                                doc.Range.Replace("<%=婚姻状况%>", drv["A0105"].ToString(), false, false);
                            }
                            if (!Convert.IsDBNull(dvCandidatePush[0]["A01099"]) && dvCandidatePush[0]["A01099"] != null && dvCandidatePush[0]["A01099"].ToString() != "")
                            {
                                doc.Range.Replace("<%=目前年薪%>", dvCandidatePush[0]["A01099"].ToString(), false, false);
                            }
                            else
                            {
                                doc.Range.Replace("<%=目前年薪%>", drv["A01099"].ToString(), false, false);
                            }
                            // Like the two city fields, this placeholder prefers the report row
                            // and falls back to the resume row.
                            if (!Convert.IsDBNull(drv["A0111"]) && drv["A0111"] != null && drv["A0111"].ToString() != "")
                            {
                                doc.Range.Replace("<%=户口所在地%>", drv["A0111"].ToString(), false, false);
                            }
                            else
                            {
                                doc.Range.Replace("<%=户口所在地%>", dvCandidatePush[0]["A0111"].ToString(), false, false);
                            }
                            if (!Convert.IsDBNull(dvCandidatePush[0]["A0118"]) && dvCandidatePush[0]["A0118"] != null && dvCandidatePush[0]["A0118"].ToString() != "")
                            {
                                doc.Range.Replace("<%=移动电话%>", dvCandidatePush[0]["A0118"].ToString(), false, false);
                            }
                            else
                            {
                                doc.Range.Replace("<%=移动电话%>", drv["A0118"].ToString(), false, false);
                            }
                            if (!Convert.IsDBNull(dvCandidatePush[0]["A0122"]) && dvCandidatePush[0]["A0122"] != null && dvCandidatePush[0]["A0122"].ToString() != "")
                            {
                                doc.Range.Replace("<%=E-mail%>", dvCandidatePush[0]["A0122"].ToString(), false, false);
                            }
                            else
                            {
                                doc.Range.Replace("<%=E-mail%>", drv["A0122"].ToString(), false, false);
                            }
                            // Bookmark text is set only when the report value is not DBNull and
                            // the template has the bookmark; a bookmark the collection cannot find
                            // gives null and is skipped. Setting Text replaces whatever the
                            // bookmark enclosed.
                            if (!Convert.IsDBNull(drv["advantage"]) && drv["advantage"] != null && doc.Range.Bookmarks["优劣势分析"] != null)
                            {
                                doc.Range.Bookmarks["优劣势分析"].Text = drv["advantage"].ToString();
                            }
                            if (!Convert.IsDBNull(drv["recommend"]) && drv["recommend"] != null && doc.Range.Bookmarks["技能"] != null)
                            {
                                doc.Range.Bookmarks["技能"].Text = drv["recommend"].ToString();
                            }
                            
                        }
                        catch (Exception e5)
                        {



                        }
                        try
                        {
                            // The same bookmark rule applies to the texts in this block. They come
                            // from the report row only, with no resume-row fallback.
                            if (!Convert.IsDBNull(drv["A0110"]) && drv["A0110"] != null && doc.Range.Bookmarks["教育经历1"] != null)
                            {
                                doc.Range.Bookmarks["教育经历1"].Text = drv["A0110"].ToString();
                            }
                            if (!Convert.IsDBNull(drv["evaluate"]) && drv["evaluate"] != null && doc.Range.Bookmarks["顾问评价"] != null)
                            {
                                doc.Range.Bookmarks["顾问评价"].Text = drv["evaluate"].ToString();
                            }
                            if (!Convert.IsDBNull(drv["character"]) && drv["character"] != null && doc.Range.Bookmarks["性格特征"] != null)
                            {
                                doc.Range.Bookmarks["性格特征"].Text = drv["character"].ToString();
                            }
                            if (!Convert.IsDBNull(drv["managerialstyle"]) && drv["managerialstyle"] != null && doc.Range.Bookmarks["管理风格"] != null)
                            {
                                doc.Range.Bookmarks["管理风格"].Text = drv["managerialstyle"].ToString();
                            }
                        }
                        catch (Exception e6)
                        {


                        }
                        try
                        {
                            // The bookmark is fetched once into a local and then written, with the
                            // same existence check as the bookmarks above.
                            if (!Convert.IsDBNull(drv["PX1"]) && drv["PX1"] != null && doc.Range.Bookmarks["项目经历1"] != null)
                            {
                                Aspose.Words.Bookmark bookmark = doc.Range.Bookmarks["项目经历1"];
                                bookmark.Text = drv["PX1"].ToString();
                            }
                        }
                        catch (Exception e7)
                        {


                        }
                        // Repeats the language-ability placeholder outside the inner try blocks.
                        // If the earlier call already ran, no match is left and this does nothing.
                        if (!Convert.IsDBNull(dvCandidatePush[0]["F2"]) && dvCandidatePush[0]["F2"] != null && dvCandidatePush[0]["F2"].ToString() != "")
                        {
                            doc.Range.Replace("<%=语言能力%>", dvCandidatePush[0]["F2"].ToString(), false, false);
                        }
                        else
                        {
                            doc.Range.Replace("<%=语言能力%>", drv["F2"].ToString(), false, false);
                        }
                        // Runs last in the loop. If it throws, the outer catch ends this row's
                        // processing, but every replacement above has already been applied.
                        doc.Range.Replace("<%=手机所在地%>", UpdateA0112("1", drv["A0118"].ToString(), 1), false, false);
                    }
                    catch (Exception e8)
                    {
                        
                    }
                   
                }//end 基本信息处理

                //动态处理余下的书签及数据
                try
                {
                    // The extra-details query uses the same single-id PID, and isnull keeps every
                    // selected column a string.
                    strSQL = "select isnull(expectSalary,'') expectSalary,isnull(interviewTime,'') interviewTime,isnull(onboardTime,'') onboardTime,isnull(salary,'') salary,isnull(marrySituation,'') marrySituation,isnull(reason,'') reason,isnull(others,'') others,isnull(advantage,'') advantage from ZPResumeInfoOther where resumeid in (" + PID + ")";
                    dvCandidate = link.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
                    // Each Replace removes the placeholder it fills, so with several rows only the
                    // first row's values reach the document. With no rows, the else branch blanks
                    // every placeholder so none stays visible as raw text.
                    if (dvCandidate.Count > 0)
                    {
                        foreach (DataRowView drv in dvCandidate)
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
                catch (Exception e9)
                {

                }

                //动态处理工作数据
                //1、工作年月计算工作年限，为书签写入工作年限
                try
                {
                    string YearAA = "";
                    // Empty end dates are stored as '至今' first. That two-character value is
                    // shorter than four, so the loop below measures such jobs up to the current
                    // month.
                    strSQL = "update zpresumeworkReport set YearE='至今' where ReportID=" + reportid + " and isnull(YearE,'')=''";
                    link.ExecuteNonQuery(strSQL);

                    try
                    {
                        strSQL = "select ID,isnull(YearB,'') YearB,isnull(YearE,'') YearE from zpresumeworkReport where ReportID=" + reportid;
                        DataView dvWork = link.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
                        foreach (DataRowView drv in dvWork)
                        {
                            try
                            {
                                // Remaining '年' and '月' forms are turned into "YYYY-M" text for
                                // Convert.ToDateTime. A value that does not parse throws into the
                                // per-row catch, and that row's f22 is left as it was.
                                string YB = drv["YearB"].ToString().Replace("年", "-").Replace("月", "");
                                string YE = drv["YearE"].ToString().Replace("年", "-").Replace("月", "");
                                if (YE == "" || YE.Length < 4)
                                {
                                    // An empty or short end date, such as '至今', becomes the
                                    // current year and month, so an ongoing job is measured up to
                                    // now.
                                    YE = DateTime.Now.Year + "-" + DateTime.Now.Month;
                                }
                                DateTime timeB = Convert.ToDateTime(YB);
                                DateTime timeE = Convert.ToDateTime(YE);
                                // toResult's text is tidied: "X年0个月" becomes "X年", and a leading
                                // "0年" is removed, so "0年5个月" becomes "5个月". The index test keeps
                                // "10年2个月" intact, because there "0年" sits at index 1, not 0.
                                string YearA = toResult(timeB, timeE);
                                YearA = YearA.Replace("年0个月", "年");
                                if (YearA.IndexOf("0年") == 0)
                                {
                                    YearA = YearA.Replace("0年", "");
                                }
                                // The duration is written to f22, which the mail-merge queries
                                // below read back as F22, so this loop must finish before those
                                // queries run.
                                strSQL = "update zpresumeworkReport set f22='" + YearA + "' where id=" + drv["ID"].ToString();
                                link.ExecuteNonQuery(strSQL);
                            }
                            catch (Exception e10)
                            {


                            }

                        }
                    }
                    catch (Exception e11)
                    {

                    }
                    // Rows are ordered with the current job first, then by start text descending.
                    // They are numbered from 1 to fill numbered placeholders such as "<%=公司1%>".
                    // Rows beyond what the template provides find nothing to replace.
                    strSQL = "select YearB,YearE,Company,F1,F5 from zpresumeworkReport where ReportID=" + reportid + " order by isnull(IsCur,0) desc,isnull(YearB,'') desc";
                    DataView dvWorkDetail = link.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
                    int i = 0;

                    foreach (DataRowView drv1 in dvWorkDetail)
                    {
                        try
                        {
                            i = i + 1;
                            // The birthday-style parameter also sets the date look here. With "1",
                            // '-' and '年' become '/' and '月' and '日' are dropped, so "YYYY年M月"
                            // shows as "YYYY/M"; otherwise only '-' becomes '/'. Blank or
                            // whitespace-only end dates show as "至今".
                            if (GlobalView.GetBirthdayShowStyleParam() == "1")
                            {
                                //判断生日
                                YearAA = "<%=工作年月B" + i.ToString() + "%>";
                                doc.Range.Replace(YearAA, drv1["YearB"].ToString().Replace("-", "/").Replace("年", "/").Replace("月", "").Replace("日", ""), false, false);
                                string YE = drv1["YearE"].ToString();
                                if (YE.Trim() == "")
                                {
                                    YE = "至今";
                                }
                                YearAA = "<%=工作年月E" + i.ToString() + "%>";
                                doc.Range.Replace(YearAA, YE.Replace("-", "/").Replace("年", "/").Replace("月", "").Replace("日", ""), false, false);
                            }
                            else
                            {
                                YearAA = "<%=工作年月B" + i.ToString() + "%>";
                                doc.Range.Replace(YearAA, drv1["YearB"].ToString().Replace("-", "/"), false, false);
                                string YE = drv1["YearE"].ToString();
                                if (YE.Trim() == "")
                                {
                                    YE = "至今";
                                }
                                YearAA = "<%=工作年月E" + i.ToString() + "%>";
                                doc.Range.Replace(YearAA, YE.Replace("-", "/"), false, false);
                            }
                            YearAA = "<%=公司" + i.ToString() + "%>";
                            doc.Range.Replace(YearAA, drv1["Company"].ToString(), false, false);
                            YearAA = "<%=职位" + i.ToString() + "%>";
                            doc.Range.Replace(YearAA, drv1["F1"].ToString(), false, false);
                            string F5 = drv1["F5"].ToString();
                            // Duty bookmarks are named "职责" plus the row number plus "1", so row 2
                            // writes bookmark "职责21". A missing bookmark is skipped.
                            if (doc.Range.Bookmarks["职责" + i.ToString() + "1"] != null)
                            {
                                doc.Range.Bookmarks["职责" + i.ToString() + "1"].Text = F5;
                            }
                        }
                        catch (Exception e12)
                        {


                        }
                    }

                    // Base query for the work region, with the same '/' date formatting done in
                    // SQL. A non-empty morefield swaps in a query adding F7 to F9. The RRC flag,
                    // checked last, replaces either with one adding CRemark, so with both set F7
                    // to F9 are not selected.
                    strSQL = "select isnull(CompanyNote,'') CompanyNote,isnull(F22,'') F22,isnull(F2,'') F2,isnull(F3,'') F3,isnull(Dept,'') Dept,isnull(F6,'') F6,replace(replace(replace(replace(isnull(YearB,''),'-','/'),'年','/'),'月',''),'日','') YearB,replace(replace(replace(replace(isnull(YearE,''),'-','/'),'年','/'),'月',''),'日','') YearE,Company,F1,F5 from zpresumeworkReport where ReportID=" + reportid + " order by isnull(IsCur,0) desc,isnull(YearB,'') desc";
                    if (data.morefield != null && data.morefield != "")
                    {
                        strSQL = "select isnull(CompanyNote,'') CompanyNote,isnull(F22,'') F22,isnull(F2,'') F2,isnull(F3,'') F3,isnull(Dept,'') Dept,replace(replace(replace(replace(isnull(YearB,''),'-','/'),'年','/'),'月',''),'日','') YearB,replace(replace(replace(replace(isnull(YearE,''),'-','/'),'年','/'),'月',''),'日','') YearE,Company,F1,F5,F6,F7,F8,F9 from zpresumeworkReport where ReportID=" + reportid + " order by isnull(IsCur,0) desc,isnull(YearB,'') desc";
                    }
                    if (GlobalView.GetRRCMoreFlagParam() == "1")
                    {
                        // Before that query runs, CRemark on each work row is copied from a
                        // customer whose CName occurs inside the row's company text. If several
                        // customers match, the statement does not fix which remark lands.
                        strSQL = "update zpresumeworkReport set CRemark=t2.Cremark from keycustomer t2 where zpresumeworkReport.ReportID=" + reportid + " and zpresumeworkReport.company like '%'+t2.cname+'%'";
                        link.ExecuteNonQuery(strSQL);
                        strSQL = "select isnull(CompanyNote,'') CompanyNote,isnull(F22,'') F22,isnull(F2,'') F2,isnull(F3,'') F3,isnull(Dept,'') Dept,isnull(F6,'') F6,replace(replace(replace(replace(isnull(YearB,''),'-','/'),'年','/'),'月',''),'日','') YearB,replace(replace(replace(replace(isnull(YearE,''),'-','/'),'年','/'),'月',''),'日','') YearE,Company,F1,F5,isnull(CRemark,'') CRemark from zpresumeworkReport where ReportID=" + reportid + " order by isnull(IsCur,0) desc,isnull(YearB,'') desc";
                    }
                    var dsWork = link.ExecuteWithQuery(strSQL);
                    // ExecuteWithRegions fills the template region whose name equals the table
                    // name, so the name set here must match the region in the template.
                    dsWork.Tables[0].TableName = "zpresumework";
                    doc.MailMerge.ExecuteWithRegions(dsWork.Tables[0]);
                    try
                    {
                        // The same query runs again under the name "zpresumework1", so a template
                        // can repeat the work rows in a second region. Its own try keeps a failure
                        // here from stopping the education and project merges.
                        var dsWorkL = link.ExecuteWithQuery(strSQL);
                        dsWorkL.Tables[0].TableName = "zpresumework1";
                        doc.MailMerge.ExecuteWithRegions(dsWorkL.Tables[0]);
                    }
                    catch (Exception e13)
                    { }

                    //2、教育经历数据
                    strSQL = "select replace(replace(replace(replace(isnull(YearB,''),'-','/'),'年','/'),'月',''),'日','') YearB,replace(replace(replace(replace(isnull(YearE,''),'-','/'),'年','/'),'月',''),'日','') YearE,School,F1,F2,GeneralFlag,isnull(F10,'') F10,isnull(F11,'') F11,isnull(FQS,'') FQS from ZPResumeEduReport where ReportID=" + reportid + " order by isnull(YearB,'') desc";
                    if (data.morefield != null && data.morefield != "")
                    {
                        strSQL = "select replace(replace(replace(replace(isnull(YearB,''),'-','/'),'年','/'),'月',''),'日','') YearB,replace(replace(replace(replace(isnull(YearE,''),'-','/'),'年','/'),'月',''),'日','') YearE,School,F1,F2,GeneralFlag,detail,isnull(F10,'') F10,isnull(F11,'') F11,isnull(FQS,'') FQS from ZPResumeEduReport where ReportID=" + reportid + " order by isnull(YearB,'') desc";
                    }
                    var dsEdu = link.ExecuteWithQuery(strSQL);
                    dsEdu.Tables[0].TableName = "zpresumeedu";
                    doc.MailMerge.ExecuteWithRegions(dsEdu.Tables[0]);

                    //3、项目经历数据
                    strSQL = "select replace(replace(replace(replace(isnull(YearB,''),'-','/'),'年','/'),'月',''),'日','') YearB,replace(replace(replace(replace(isnull(YearE,''),'-','/'),'年','/'),'月',''),'日','') YearE,isnull(Project,'') Project,isnull(Title,'') Title,isnull(Detail,'') Detail from ZPResumeProjectReport where ReportID=" + reportid + " order by isnull(YearB,'') desc";
                    var dsProject = link.ExecuteWithQuery(strSQL);
                    dsProject.Tables[0].TableName = "zpresumeproject";
                    doc.MailMerge.ExecuteWithRegions(dsProject.Tables[0]);
                }
                catch (Exception e14)
                {

                }


                string fileName = "";
                // With a file-name type, the FName pattern from KeyRFileName has its tokens
                // replaced. Without a type, or when no pattern row is found, the name is the
                // candidate's name, then "-推荐报告", then the extension.
                if (data.filenametype != null && data.filenametype != "")
                {
                    int fileNameTypeID = 0;
                    int.TryParse(Convert.ToString((object)data.filenametype), out fileNameTypeID);
                    strSQL = "select FName from KeyRFileName where ID=" + fileNameTypeID;
                    object oFileName = link.ExecuteScalar(strSQL);
                    if (!Convert.IsDBNull(oFileName) && oFileName != null)
                    {
                        string strFileName = oFileName.ToString();
                        // "人选名称" takes QSName, which by now holds the candidate's name rather than
                        // the user's. The project and customer tokens are looked up again from
                        // zpinfo.
                        strFileName = strFileName.Replace("人选名称", QSName);
                        strFileName = strFileName.Replace("项目名称", GlobalProject.GetPNameByID(zpinfo.ToString()));
                        strFileName = strFileName.Replace("客户名称", GlobalCompany.GetCNameByProjectID(zpinfo.ToString()));
                        strFileName = strFileName.Replace("猎头公司名称", GlobalView.GetB01ContentByDeptCode("1"));
                        // "年月日" must be replaced before "年月", since "年月" is also the start of
                        // "年月日". Swapping the two lines would turn "年月日" into the yyyyMM value
                        // followed by "日".
                        strFileName = strFileName.Replace("年月日", DateTime.Now.ToString("yyyyMMdd"));
                        strFileName = strFileName.Replace("年月", DateTime.Now.ToString("yyyyMM"));
                        fileName = strFileName + "." + oFileType.ToString();
                    }
                    else
                    {
                        fileName = QSName + "-推荐报告." + oFileType.ToString();
                    }
                }
                else
                {
                    fileName = QSName + "-推荐报告." + oFileType.ToString();
                }

                // Only "docx", in any letter case, saves as Docx. Every other file type, including
                // the "doc" default, saves in the older Doc format, while the extension still
                // comes from FileType.
                if (oFileType.ToString().ToLower() == "docx")
                {
                    using (MemoryStream outStream = new MemoryStream())
                    {
                        doc.Save(outStream, Aspose.Words.SaveFormat.Docx);
                        // The saved bytes are copied out with ToArray before the stream is
                        // disposed. filedownloadname holds the URL-encoded form of the same name.
                        mReturn.buffer = outStream.ToArray();
                        mReturn.mime = "application/msword";
                        mReturn.filename = fileName;
                        mReturn.filedownloadname = HttpUtility.UrlEncode(fileName);
                    }
                }
                else
                {
                    using (MemoryStream outStream = new MemoryStream())
                    {
                        doc.Save(outStream, Aspose.Words.SaveFormat.Doc);
                        mReturn.buffer = outStream.ToArray();
                        mReturn.mime = "application/msword";
                        mReturn.filename = fileName;
                        mReturn.filedownloadname = HttpUtility.UrlEncode(fileName);
                    }
                }



            }
            // On reaching here, mReturn carries the document bytes, the MIME type, the file name
            // and its encoded form.
            return mReturn;
        }




    }
}
