/*
 * Stores resume text and uploaded attachment files in SQL Server tables, with each method opening
 * its own TDataAccess and building SqlCommand objects. One group writes text content into the
 * numbered content tables (_3, _4, _5, their AutoSave copies, and KeyProjectCC_5). Several of
 * these first delete the rows for the ResumeID, so a call replaces content instead of adding to
 * it. The other group takes a file path and the file bytes, derives a file name and type from the
 * path, and inserts a row into an annex table. Those savers then look up the new row's ID and
 * return it through the ref iNewAnnexID parameter. Apart from the inherited user field that most
 * savers read for the creator ID, the methods share no state.
 */
using System;
using LsDataAccess;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using SelsaRio.UI.Model;
using System.Web;
using PribeTor;
using System.Security.Cryptography;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;

namespace SelsaRio.Logic
{
    public partial class FileLogic : BaseLogic
    {
        #region 人才评估大厅旧程序对应

        #region ZPResumeInfo_4表和ZpResumeInfo_5表的添加和修改
        //人才库中附件(人才库)时 添加附件时将附件内容存储在zpresumeinfo_4,zpresumeinfo_5
        private void InsertZPResumeInfo_45ForZPResumeInfo(string ResumeID, string strClearTxt, int iNewAnnexID)
        {
            // Writes two rows with no delete first, so repeated calls for one ResumeID add rows.
            // zpresumeinfo_4 gets the text as passed with TempFlag 0. ZPResumeInfo_5 gets the
            // parsehtml1 form of the same text, with the annex ID in both AnnexOtherID and
            // ResumeAnnexOtherID.
            TDataAccess TempData = new TDataAccess();
            string strSql = "";
            ClearHtml TempClearHtml = new ClearHtml();            

            strSql = " insert into zpresumeinfo_4 (ResumeID,Content,TempFlag) values (@ResumeID,@Content,0)";
            SqlCommand sqlCommand = new SqlCommand(strSql);
            sqlCommand.Parameters.AddWithValue("@ResumeID", ResumeID);
            SqlParameter paraContent = sqlCommand.Parameters.Add("@Content", SqlDbType.Text);
            // Every ASCII apostrophe becomes a right single quotation mark before storage, so
            // "O'Neil" is stored as "O’Neil". The stored text therefore never contains the plain
            // apostrophe, even though the value is a parameter.
            paraContent.Value = strClearTxt.Replace("'", "’"); ;
            TempData.ExecuteNonQuery(sqlCommand);
            
            // The annex ID is an int written straight into the SQL text in two places. For
            // iNewAnnexID 42 the statement reads values (42,@ResumeID,@Content,42).
            strSql = " insert into ZPResumeInfo_5 (AnnexOtherID,ResumeID,Content,ResumeAnnexOtherID) values (" + iNewAnnexID.ToString() + ",@ResumeID,@Content," + iNewAnnexID.ToString() + ")";
            sqlCommand = new SqlCommand(strSql);            
            sqlCommand.Parameters.AddWithValue("@ResumeID", ResumeID);
            paraContent = sqlCommand.Parameters.Add("@Content", SqlDbType.Text);
            // Only this _5 row goes through parsehtml1, so the _4 and _5 rows for one call can
            // hold different text.
            paraContent.Value = TempClearHtml.parsehtml1(strClearTxt.ToString()).Replace("'", "’");
            TempData.ExecuteNonQuery(sqlCommand);
        }

        //项目CC的
        private void InsertKeyProjectCC_5(string ResumeID, string strClearTxt, int iNewAnnexID)
        {
            // Adds one KeyProjectCC_5 row. The ResumeID argument is bound to the CCID column, and
            // the annex ID fills both AnnexOtherID and CCAnnexOtherID.
            TDataAccess TempData = new TDataAccess();
            string strSql = "";
            ClearHtml TempClearHtml = new ClearHtml();

            // The parameter is reassigned here, so the insert below stores the parsehtml1 result
            // rather than the caller's text.
            strClearTxt = TempClearHtml.parsehtml1(strClearTxt);

            strSql = " insert into KeyProjectCC_5 (AnnexOtherID,CCID,Content,CCAnnexOtherID) values (" + iNewAnnexID.ToString() + ",@CCID,@Content," + iNewAnnexID.ToString() + ")";
            SqlCommand sqlCommand = new SqlCommand(strSql);
            sqlCommand.Parameters.AddWithValue("@CCID", ResumeID);
            SqlParameter paraContent = sqlCommand.Parameters.Add("@Content", SqlDbType.Text);
            paraContent.Value = strClearTxt.Replace("'", "’");
            TempData.ExecuteNonQuery(sqlCommand);
        }

        /// <summary>
        /// 更新/添加表 zpresumeinfo_4 zpresumeinfo_5 
        /// </summary>
        /// <param name="ResumeID">简历ID</param>
        /// <param name="strClearTxt">内容</param>
        private void InsertZPResumeInfo_3And5(string ResumeID, string strClearTxt, int iNewAnnexID)
        {
            // Inserts into ZPResumeInfo_4, then optionally ZPResumeInfo_5, then ZPResumeInfo_3,
            // with no deletes. The catch discards any exception, so the caller is never told of a
            // failure. Any insert that ran before the failing step stays in the database.
            try
            {
                TDataAccess TempData = new TDataAccess();
                string strSql = "";
                strSql = " insert into ZPResumeInfo_4 (ResumeID,Content) values (@ResumeID,@Content)";
                SqlCommand sqlCommand = new SqlCommand(strSql);
                sqlCommand.Parameters.AddWithValue("@ResumeID", ResumeID);
                SqlParameter paraContent = sqlCommand.Parameters.Add("@Content", SqlDbType.Text);
                paraContent.Value = strClearTxt.Replace("'", "’");
                TempData.ExecuteNonQuery(sqlCommand);

                // The _5 row is written only for a ResumeID of exactly ten characters.
                // "1234567890" gets a _5 row, while "12345" or a longer ID skips straight to the
                // _3 insert.
                if (ResumeID.Length == 10)
                {

                    strSql = " insert into ZPResumeInfo_5 (AnnexOtherID,ResumeID,Content,ResumeAnnexOtherID) values (" + iNewAnnexID.ToString() + ",@ResumeID,@Content," + iNewAnnexID.ToString() + ")";
                    sqlCommand = new SqlCommand(strSql);
                    sqlCommand.Parameters.AddWithValue("@ResumeID", ResumeID);
                    paraContent = sqlCommand.Parameters.Add("@Content", SqlDbType.Text);
                    paraContent.Value = strClearTxt.Replace("'", "’");
                    TempData.ExecuteNonQuery(sqlCommand);
                }

                // Cleaning happens after the _4 and _5 inserts, so those rows keep the text as
                // passed. Only _3 receives the parsehtmlHaveSpace output.
                strClearTxt = ClearHtml.parsehtmlHaveSpace(strClearTxt);
                strSql = " insert into ZPResumeInfo_3 (ResumeID,Content) values (@ResumeID,@Content)";
                SqlCommand sqlCommand3 = new SqlCommand(strSql);
                sqlCommand3.Parameters.AddWithValue("@ResumeID", ResumeID);
                SqlParameter paraContent3 = sqlCommand3.Parameters.Add("@Content", SqlDbType.Text);
                paraContent3.Value = strClearTxt.Replace("'", "’");


                TempData.ExecuteNonQuery(sqlCommand3);
            }
            catch (Exception e1)
            {
            }
        }


        private void InsertZPResumeInfo_3Double(string ResumeID, string strHtml, string strClearTxt, int iNewAnnexID)
        {
            // Replaces the ZPResumeInfo_3 content for one ResumeID with the cleaned text followed
            // by the raw HTML.
            TDataAccess TempData = new TDataAccess();
            string strSql = "";

            ClearHtml TempClearHtml = new ClearHtml();

            strClearTxt = ClearHtml.parsehtmlHaveSpace(strClearTxt);
            
            // Removes every existing _3 row for the ID first, so the insert below replaces the
            // content instead of adding a second row.
            strSql = "delete from ZPResumeInfo_3 where ResumeID=@ResumeID";
            SqlCommand deleteCommand = new SqlCommand(strSql);
            deleteCommand.Parameters.AddWithValue("@ResumeID", ResumeID);
            TempData.ExecuteNonQuery(deleteCommand);

            strSql = " insert into ZPResumeInfo_3 (ResumeID,Content) values (@ResumeID,@Content)";
            SqlCommand sqlCommand3 = new SqlCommand(strSql);
            sqlCommand3.Parameters.AddWithValue("@ResumeID", ResumeID);
            SqlParameter paraContent3 = sqlCommand3.Parameters.Add("@Content", SqlDbType.Text);
            // The two parts are joined with no separator. Cleaned "abc" and HTML "<p>x</p>" become
            // "abc<p>x</p>". Apostrophes are replaced in both parts.
            paraContent3.Value = (strClearTxt ).Replace("'", "’") +(strHtml ).Replace("'","’");
            TempData.ExecuteNonQuery(sqlCommand3);
        }
        private void InsertZPResumeInfo_3DoubleAutoSave(string ResumeID, string strHtml, string strClearTxt, int iNewAnnexID)
        {
            // Follows the same steps as InsertZPResumeInfo_3Double, but deletes from and inserts
            // into ZPResumeInfo_3AutoSave instead of ZPResumeInfo_3.
            TDataAccess TempData = new TDataAccess();
            string strSql = "";

            ClearHtml TempClearHtml = new ClearHtml();

            strClearTxt = ClearHtml.parsehtmlHaveSpace(strClearTxt);

            strSql = "delete from ZPResumeInfo_3AutoSave where ResumeID=@ResumeID";
            SqlCommand deleteCommand = new SqlCommand(strSql);
            deleteCommand.Parameters.AddWithValue("@ResumeID", ResumeID);
            TempData.ExecuteNonQuery(deleteCommand);

            strSql = " insert into ZPResumeInfo_3AutoSave (ResumeID,Content) values (@ResumeID,@Content)";
            SqlCommand sqlCommand3 = new SqlCommand(strSql);
            sqlCommand3.Parameters.AddWithValue("@ResumeID", ResumeID);
            SqlParameter paraContent3 = sqlCommand3.Parameters.Add("@Content", SqlDbType.Text);
            paraContent3.Value = (strClearTxt).Replace("'", "’") + (strHtml).Replace("'", "’");
            TempData.ExecuteNonQuery(sqlCommand3);
        }
        private void InsertZPResumeInfo_3AutoSave(string ResumeID, string strClearTxt)
        {
            // Unlike the other writers, this one stores the content exactly as given: no cleaning,
            // no apostrophe replacement and no delete. Each call therefore adds another
            // ZPResumeInfo_3AutoSave row for the ID.
            TDataAccess TempData = new TDataAccess();
            string strSql = "";
            strSql = " insert into ZPResumeInfo_3AutoSave (ResumeID,Content) values (@ResumeID,@Content)";
            SqlCommand sqlCommand3 = new SqlCommand(strSql);
            sqlCommand3.Parameters.AddWithValue("@ResumeID", ResumeID);
            SqlParameter paraContent3 = sqlCommand3.Parameters.Add("@Content", SqlDbType.Text);
            paraContent3.Value = strClearTxt;
            TempData.ExecuteNonQuery(sqlCommand3);

        }
        private void InsertZPResumeInfo_3And4And5(string ResumeID, string strHtml, string strClearTxt, int iNewAnnexID)
        {
            // Replaces the rows for one ResumeID in ZPResumeInfo_4 and ZPResumeInfo_3, and only
            // those two tables. _4 receives the HTML and _3 receives the cleaned text.
            TDataAccess TempData = new TDataAccess();
            string strSql = "";

            ClearHtml TempClearHtml = new ClearHtml();

            strClearTxt = ClearHtml.parsehtmlHaveSpace(strClearTxt);

            // Both deletes go in one batch, joined by the leading space, and the single @ResumeID
            // parameter serves both statements.
            strSql = "delete from ZPResumeInfo_3 where ResumeID=@ResumeID";
            strSql += " delete from ZPResumeInfo_4 where ResumeID=@ResumeID";
            SqlCommand deleteCommand = new SqlCommand(strSql);
            deleteCommand.Parameters.AddWithValue("@ResumeID", ResumeID);
            TempData.ExecuteNonQuery(deleteCommand);

            strSql = " insert into ZPResumeInfo_4 (ResumeID,Content) values (@ResumeID,@Content)";
            SqlCommand sqlCommand = new SqlCommand(strSql);
            sqlCommand.Parameters.AddWithValue("@ResumeID", ResumeID);
            SqlParameter paraContent = sqlCommand.Parameters.Add("@Content", SqlDbType.Text);
            // The _4 row is filled from strHtml, not from strClearTxt, so it keeps the markup.
            paraContent.Value = strHtml.Replace("'", "’");
            TempData.ExecuteNonQuery(sqlCommand);
            

            strSql = " insert into ZPResumeInfo_3 (ResumeID,Content) values (@ResumeID,@Content)";
            SqlCommand sqlCommand3 = new SqlCommand(strSql);
            sqlCommand3.Parameters.AddWithValue("@ResumeID", ResumeID);
            SqlParameter paraContent3 = sqlCommand3.Parameters.Add("@Content", SqlDbType.Text);
            paraContent3.Value = (strClearTxt).Replace("'", "’");
            TempData.ExecuteNonQuery(sqlCommand3);
        }
        private void InsertZPResumeInfo_3And4And5HaveTempFlag(string ResumeID, string strHtml, string strClearTxt, int iNewAnnexID)
        {
            // Same delete-then-insert sequence as InsertZPResumeInfo_3And4And5, except both new
            // rows carry TempFlag 1.
            TDataAccess TempData = new TDataAccess();
            string strSql = "";

            ClearHtml TempClearHtml = new ClearHtml();

            strClearTxt = ClearHtml.parsehtmlHaveSpace(strClearTxt);

            strSql = "delete from ZPResumeInfo_3 where ResumeID=@ResumeID";
            strSql += " delete from ZPResumeInfo_4 where ResumeID=@ResumeID";
            SqlCommand deleteCommand = new SqlCommand(strSql);
            deleteCommand.Parameters.AddWithValue("@ResumeID", ResumeID);
            TempData.ExecuteNonQuery(deleteCommand);

            strSql = " insert into ZPResumeInfo_4 (ResumeID,Content,TempFlag) values (@ResumeID,@Content,1)";
            SqlCommand sqlCommand = new SqlCommand(strSql);
            sqlCommand.Parameters.AddWithValue("@ResumeID", ResumeID);
            SqlParameter paraContent = sqlCommand.Parameters.Add("@Content", SqlDbType.Text);
            paraContent.Value = strHtml.Replace("'", "’");
            TempData.ExecuteNonQuery(sqlCommand);


            strSql = " insert into ZPResumeInfo_3 (ResumeID,Content,TempFlag) values (@ResumeID,@Content,1)";
            SqlCommand sqlCommand3 = new SqlCommand(strSql);
            sqlCommand3.Parameters.AddWithValue("@ResumeID", ResumeID);
            SqlParameter paraContent3 = sqlCommand3.Parameters.Add("@Content", SqlDbType.Text);
            paraContent3.Value = (strClearTxt).Replace("'", "’");
            TempData.ExecuteNonQuery(sqlCommand3);
        }
        private string FormatUnicode(string strHtml)
        {
            // Swaps each listed look-alike radical character for the common ideograph it resembles
            // and returns the result; characters not in the list pass through unchanged. No
            // replacement output matches a later search character, so the order of the calls does
            // not change the result. A null argument throws at the first Replace.
            strHtml = strHtml.Replace("⽅", "方");
            strHtml = strHtml.Replace("⼴", "广");
            strHtml = strHtml.Replace("⽬", "目");
            strHtml = strHtml.Replace("⼯", "工");
            strHtml = strHtml.Replace("⽉", "月");
            strHtml = strHtml.Replace("⾄", "至");
            strHtml = strHtml.Replace("⾼", "高");
            strHtml = strHtml.Replace("⾏", "行");
            strHtml = strHtml.Replace("⽴", "立");
            strHtml = strHtml.Replace("⾃", "自");
            strHtml = strHtml.Replace("⽣", "生");
            strHtml = strHtml.Replace("⺠", "民");
            strHtml = strHtml.Replace("⾮", "非");
            strHtml = strHtml.Replace("⼒", "力");
            strHtml = strHtml.Replace("⻋", "车");
            strHtml = strHtml.Replace("⻓", "长");
            strHtml = strHtml.Replace("⼀", "一");
            strHtml = strHtml.Replace("⽤", "用");
            strHtml = strHtml.Replace("⼲", "干");
            strHtml = strHtml.Replace("⼼", "心");
            strHtml = strHtml.Replace("⼈", "人");
            strHtml = strHtml.Replace("⼾", "户");
            strHtml = strHtml.Replace("⽔", "水");
            strHtml = strHtml.Replace("⾯", "面");
            strHtml = strHtml.Replace("⾊", "色");
            strHtml = strHtml.Replace("⼤", "大");
            strHtml = strHtml.Replace("⼊", "入");
            strHtml = strHtml.Replace("⼭", "山");
            strHtml = strHtml.Replace("⼦", "子");
            strHtml = strHtml.Replace("⻔", "门");
            strHtml = strHtml.Replace("⼩", "小");
            strHtml = strHtml.Replace("⾦", "金");
            strHtml = strHtml.Replace("⽑", "毛");
            strHtml = strHtml.Replace("⽐", "比");
            strHtml = strHtml.Replace("⻩", "黄");
            strHtml = strHtml.Replace("⽓", "气");
            strHtml = strHtml.Replace("⻢", "马");
            strHtml = strHtml.Replace("⻄", "西");
            strHtml = strHtml.Replace("⼿", "手");
            strHtml = strHtml.Replace("⼠", "士");
            strHtml = strHtml.Replace("⻘", "青");
            strHtml = strHtml.Replace("⼝", "口");
            strHtml = strHtml.Replace("⽀", "支");
            strHtml = strHtml.Replace("⽼", "老");
            strHtml = strHtml.Replace("⽂", "文");
            strHtml = strHtml.Replace("⼉", "儿");
            strHtml = strHtml.Replace("⼆", "二");
            strHtml = strHtml.Replace("⽚", "片");
            strHtml = strHtml.Replace("⻅", "见");
            strHtml = strHtml.Replace("⽆", "无");
            strHtml = strHtml.Replace("⾳", "音");
            strHtml = strHtml.Replace("⼋", "八");
            strHtml = strHtml.Replace("⾔", "言");
            strHtml = strHtml.Replace("⻆", "角");
            strHtml = strHtml.Replace("⼥", "女");
            strHtml = strHtml.Replace("⾥", "里");
            strHtml = strHtml.Replace("⽢", "甘");
            strHtml = strHtml.Replace("⽹", "网");
            strHtml = strHtml.Replace("⻜", "飞");
            strHtml = strHtml.Replace("⾸", "首");
            strHtml = strHtml.Replace("⻝", "食");
            strHtml = strHtml.Replace("⻛", "风");
            strHtml = strHtml.Replace("⾜", "足");
            strHtml = strHtml.Replace("⽊", "木");
            strHtml = strHtml.Replace("⼟", "土");
            strHtml = strHtml.Replace("⽇", "日");
            strHtml = strHtml.Replace("⼚", "厂");
            strHtml = strHtml.Replace("⽰", "示");
            strHtml = strHtml.Replace("⼗", "十");
            strHtml = strHtml.Replace("⽩", "白");
            return strHtml;
        }
        /// <summary>
        /// 对应整体改版
        /// </summary>
        private void InsertZPResumeInfo_3And4And5HaveTempFlag20251114(string ResumeID, string strHtml, int iNewAnnexID)
        {
            // Takes only the HTML and derives the cleaned text from it, so the _4 row and the _3
            // row come from the same source. Both rows carry TempFlag 1, and the old rows for the
            // ID are deleted first.
            TDataAccess TempData = new TDataAccess();
            string strSql = "";


            //防止unicode被插入数据库

            strHtml = FormatUnicode(strHtml);

            ClearHtml TempClearHtml = new ClearHtml();

            // The cleaned text is computed from the already normalized HTML rather than taken from
            // the caller.
            string strClearTxt = ClearHtml.parsehtmlHaveSpace(strHtml);


            // Clears the old _3 and _4 rows in one batch so that the two inserts below replace the
            // earlier content for this ResumeID.
            strSql = "delete from ZPResumeInfo_3 where ResumeID=@ResumeID";
            strSql += " delete from ZPResumeInfo_4 where ResumeID=@ResumeID";
            SqlCommand deleteCommand = new SqlCommand(strSql);
            deleteCommand.Parameters.AddWithValue("@ResumeID", ResumeID);
            TempData.ExecuteNonQuery(deleteCommand);

            strSql = " insert into ZPResumeInfo_4 (ResumeID,Content,TempFlag) values (@ResumeID,@Content,1)";
            SqlCommand sqlCommand = new SqlCommand(strSql);
            sqlCommand.Parameters.AddWithValue("@ResumeID", ResumeID);
            SqlParameter paraContent = sqlCommand.Parameters.Add("@Content", SqlDbType.Text);
            paraContent.Value = strHtml.Replace("'", "’");
            TempData.ExecuteNonQuery(sqlCommand);


            strSql = " insert into ZPResumeInfo_3 (ResumeID,Content,TempFlag) values (@ResumeID,@Content,1)";
            SqlCommand sqlCommand3 = new SqlCommand(strSql);
            sqlCommand3.Parameters.AddWithValue("@ResumeID", ResumeID);
            SqlParameter paraContent3 = sqlCommand3.Parameters.Add("@Content", SqlDbType.Text);
            paraContent3.Value = strClearTxt.Replace("'", "’");
            TempData.ExecuteNonQuery(sqlCommand3);
        }
        private void InsertZPResumeInfo_3And4And5HaveTempFlagAutoSave(string ResumeID, string strHtml, string strClearTxt, int iNewAnnexID)
        {
            // Mirrors InsertZPResumeInfo_3And4And5HaveTempFlag, but deletes from and inserts into
            // ZPResumeInfo_3AutoSave and ZPResumeInfo_4AutoSave, both with TempFlag 1.
            TDataAccess TempData = new TDataAccess();
            string strSql = "";

            ClearHtml TempClearHtml = new ClearHtml();

            strClearTxt = ClearHtml.parsehtmlHaveSpace(strClearTxt);

            strSql = "delete from ZPResumeInfo_3AutoSave where ResumeID=@ResumeID";
            strSql += " delete from ZPResumeInfo_4AutoSave where ResumeID=@ResumeID";
            SqlCommand deleteCommand = new SqlCommand(strSql);
            deleteCommand.Parameters.AddWithValue("@ResumeID", ResumeID);
            TempData.ExecuteNonQuery(deleteCommand);

            strSql = " insert into ZPResumeInfo_4AutoSave (ResumeID,Content,TempFlag) values (@ResumeID,@Content,1)";
            SqlCommand sqlCommand = new SqlCommand(strSql);
            sqlCommand.Parameters.AddWithValue("@ResumeID", ResumeID);
            SqlParameter paraContent = sqlCommand.Parameters.Add("@Content", SqlDbType.Text);
            paraContent.Value = strHtml.Replace("'", "’");
            TempData.ExecuteNonQuery(sqlCommand);


            strSql = " insert into ZPResumeInfo_3AutoSave (ResumeID,Content,TempFlag) values (@ResumeID,@Content,1)";
            SqlCommand sqlCommand3 = new SqlCommand(strSql);
            sqlCommand3.Parameters.AddWithValue("@ResumeID", ResumeID);
            SqlParameter paraContent3 = sqlCommand3.Parameters.Add("@Content", SqlDbType.Text);
            paraContent3.Value = (strClearTxt).Replace("'", "’");
            TempData.ExecuteNonQuery(sqlCommand3);
        }
        #endregion

        //通过附件存储所有的内容.
        private void SaveZPResumeInfoAnnexOther(string ID, string strFile, byte[] byteAnnex, byte[] byteAnnexHtml, ref int iNewAnnexID, string EncodingType, string type_value)
        {
            // Inserts one attachment row into ZPResumeInfo_Annex_Other, setting Share to 1,
            // CreUser from user.UserID and CreDate from getdate(). It stores the original bytes,
            // and the HTML bytes as well when supplied. On success it looks up the newest row for
            // this ID and creator and writes its ID to iNewAnnexID.
            TDataAccess TempData = new TDataAccess();
            string strSql = "";
            string sFileName = "";
            string sFileType = "";
            // Keeps the text after the last backslash as the file name. "C:\\cv\\Li.docx" gives
            // "Li.docx". A path with no backslash, or with one only at index 0, is kept whole.
            int myPoint = strFile.LastIndexOf("\\");
            if (myPoint > 0)
            {
                sFileName = strFile.Substring(myPoint + 1, strFile.Length - myPoint - 1);
            }
            else
            {
                sFileName = strFile;
            }

            // The file name is placed inside a quoted SQL literal, so each apostrophe is doubled.
            // "O'Neil.doc" becomes "O''Neil.doc", which SQL Server reads as O'Neil.doc.
            sFileName = sFileName.Replace("'", "''");


            // With a dot after index 0, the type is everything after the last dot, keeping its
            // case. "cv.docx" gives "docx" and "CV.PDF" gives "PDF". The dot can also fall in a
            // folder name, as in "C:\\a.b\\cv", which gives "b\\cv".
            int iPoint = strFile.LastIndexOf(".");
            if (iPoint > 0)
            {
                sFileType = strFile.Substring(iPoint + 1, strFile.Length - iPoint - 1);

            }
            else
            {
                // With no dot, or a dot only at index 0, the type is the last three characters
                // lowercased: "resume" gives "ume". A path shorter than three characters makes
                // Substring throw ArgumentOutOfRangeException.
                sFileType = strFile.Substring(strFile.Length - 3, 3).ToLower();
            }

            // The four remaps rebuild extensions cut to three characters, such as "tml" to "htm"
            // and "ocx" to "docx". The comparisons are case-sensitive, and a type taken after a
            // dot is not lowercased, so "OCX" is left unchanged.
            if (sFileType == "tml")
            {
                sFileType = "htm";
            }

            if (sFileType == "ocx")
            {
                sFileType = "docx";
            }
            if (sFileType == "lsx")
            {
                sFileType = "xlsx";
            }
            if (sFileType == "ptx")
            {
                sFileType = "pptx";
            }

            // This command is built from an empty string. Both branches below replace it, so it is
            // never executed.
            SqlCommand sqlCommand = new SqlCommand(strSql);
            // There are two statement shapes. The Annex1 column and the @photo1 parameter appear
            // only when HTML bytes are supplied.
            if (byteAnnexHtml == null)
            {
                // FileSize is written as byteAnnex.Length, so a 20480-byte file stores 20480. A
                // null byteAnnex throws here before anything is inserted.
                strSql = "insert ZPResumeInfo_Annex_Other (ZPResumeInfo_ID,FileName,FileType,Annex,Share,CreUser,CreDate,FileSize,EncodingType,Type) values (@ID,'" + sFileName + "',@FileType,@photo,1," + user.UserID.ToString() + ",getdate()," + byteAnnex.Length.ToString() + ",@EncodingType,@Type)";
                sqlCommand = new SqlCommand(strSql);
                // OleDbType is not SqlDbType, so this call binds to the
                // SqlParameterCollection.Add(string, object) overload and sets the enum as the
                // value. The next line overwrites that value with the bytes, so the parameter's
                // type is inferred from the byte array.
                SqlParameter paraAnnex = sqlCommand.Parameters.Add("@photo", OleDbType.Variant);
                paraAnnex.Value = byteAnnex;
            }
            else
            {
                strSql = "insert ZPResumeInfo_Annex_Other (ZPResumeInfo_ID,FileName,FileType,Annex,Share,CreUser,CreDate,FileSize,Annex1,EncodingType,Type) values (@ID,'" + sFileName + "',@FileType,@photo,1," + user.UserID.ToString() + ",getdate()," + byteAnnex.Length.ToString() + ",@photo1,@EncodingType,@Type)";
                sqlCommand = new SqlCommand(strSql);
                SqlParameter paraAnnex = sqlCommand.Parameters.Add("@photo", OleDbType.Variant);
                paraAnnex.Value = byteAnnex;
                SqlParameter paraAnnex1 = sqlCommand.Parameters.Add("@photo1", OleDbType.Variant);
                paraAnnex1.Value = byteAnnexHtml;


            }
            // These parameters are added after the branch because both statement shapes use them.
            // AddWithValue infers their types from the string values.
            sqlCommand.Parameters.AddWithValue("@ID", ID);
            sqlCommand.Parameters.AddWithValue("@FileType", sFileType);
            sqlCommand.Parameters.AddWithValue("@EncodingType", EncodingType);
            sqlCommand.Parameters.AddWithValue("@Type", type_value);
            // ExecuteNonQuery's result decides whether the ID lookup runs. When it reports
            // failure, iNewAnnexID keeps whatever value the caller passed in.
            if (TempData.ExecuteNonQuery(sqlCommand))
            {
                // Finds the new row as the largest ID for this ZPResumeInfo_ID and creator,
                // relying on the new row having the highest ID of that pair. The ID is
                // quote-doubled because it is placed inside a literal.
                strSql = "select max(ID) from zpresumeinfo_annex_other where zpresumeinfo_id='" + ID.Replace("'", "''") + "' and creuser=" + user.UserID.ToString();
                object oMaxId = TempData.ExecuteScalar(strSql);
                // MAX over no matching rows returns SQL NULL, which arrives as DBNull. In that
                // case, or when the result is null, the ref value stays unchanged; otherwise
                // int.Parse converts it.
                if (!Convert.IsDBNull(oMaxId) && oMaxId != null)
                {
                    iNewAnnexID = int.Parse(oMaxId.ToString());
                }
            }
        }

        public static void SaveZPResumeInfoAnnexOtherForEnglish(string ID, string strFile, byte[] byteAnnex, byte[] byteAnnexHtml, ref int iNewAnnexID, string EncodingType, string type_value,int iUserID)
        {
            // A static counterpart of the seven-argument SaveZPResumeInfoAnnexOther that takes the
            // creator from iUserID instead of the user field, so it needs no FileLogic instance.
            // The name, type, insert and lookup steps are otherwise the same.
            TDataAccess TempData = new TDataAccess();
            string strSql = "";
            string sFileName = "";
            string sFileType = "";
            int myPoint = strFile.LastIndexOf("\\");
            if (myPoint > 0)
            {
                sFileName = strFile.Substring(myPoint + 1, strFile.Length - myPoint - 1);
            }
            else
            {
                sFileName = strFile;
            }

            sFileName = sFileName.Replace("'", "''");


            // Same type rule as the instance version: the text after a dot found past index 0,
            // otherwise the last three characters lowercased.
            int iPoint = strFile.LastIndexOf(".");
            if (iPoint > 0)
            {
                sFileType = strFile.Substring(iPoint + 1, strFile.Length - iPoint - 1);

            }
            else
            {
                sFileType = strFile.Substring(strFile.Length - 3, 3).ToLower();
            }

            if (sFileType == "tml")
            {
                sFileType = "htm";
            }

            if (sFileType == "ocx")
            {
                sFileType = "docx";
            }
            if (sFileType == "lsx")
            {
                sFileType = "xlsx";
            }
            if (sFileType == "ptx")
            {
                sFileType = "pptx";
            }


            SqlCommand sqlCommand = new SqlCommand(strSql);
            if (byteAnnexHtml == null)
            {
                // Both CreUser and the later creuser filter use iUserID, so a caller passing a
                // different user ID gets a row attributed to that user.
                strSql = "insert ZPResumeInfo_Annex_Other (ZPResumeInfo_ID,FileName,FileType,Annex,Share,CreUser,CreDate,FileSize,EncodingType,Type) values (@ID,'" + sFileName + "',@FileType,@photo,1," + iUserID.ToString() + ",getdate()," + byteAnnex.Length.ToString() + ",@EncodingType,@Type)";
                sqlCommand = new SqlCommand(strSql);
                SqlParameter paraAnnex = sqlCommand.Parameters.Add("@photo", OleDbType.Variant);
                paraAnnex.Value = byteAnnex;
            }
            else
            {
                strSql = "insert ZPResumeInfo_Annex_Other (ZPResumeInfo_ID,FileName,FileType,Annex,Share,CreUser,CreDate,FileSize,Annex1,EncodingType,Type) values (@ID,'" + sFileName + "',@FileType,@photo,1," + iUserID.ToString() + ",getdate()," + byteAnnex.Length.ToString() + ",@photo1,@EncodingType,@Type)";
                sqlCommand = new SqlCommand(strSql);
                SqlParameter paraAnnex = sqlCommand.Parameters.Add("@photo", OleDbType.Variant);
                paraAnnex.Value = byteAnnex;
                SqlParameter paraAnnex1 = sqlCommand.Parameters.Add("@photo1", OleDbType.Variant);
                paraAnnex1.Value = byteAnnexHtml;
            }
            sqlCommand.Parameters.AddWithValue("@ID", ID);
            sqlCommand.Parameters.AddWithValue("@FileType", sFileType);
            sqlCommand.Parameters.AddWithValue("@EncodingType", EncodingType);
            sqlCommand.Parameters.AddWithValue("@Type", type_value);
            if (TempData.ExecuteNonQuery(sqlCommand))
            {
                // The lookup matches on iUserID as well. If the insert used a different creator
                // value, the returned ID would belong to another row or be absent.
                strSql = "select max(ID) from zpresumeinfo_annex_other where zpresumeinfo_id='" + ID.Replace("'", "''") + "' and creuser=" + iUserID.ToString();
                object oMaxId = TempData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(oMaxId) && oMaxId != null)
                {
                    iNewAnnexID = int.Parse(oMaxId.ToString());
                }
            }
        }

        //项目CC
        private void SaveKeyProjectCCAnnexOther(string ID, string strFile, byte[] byteAnnex, byte[] byteAnnexHtml, ref int iNewAnnexID, string EncodingType, string type_value)
        {
            // Saves a project attachment into keyproject_cc_annex_other, whose ID column is still
            // named ZPResumeInfo_ID. Creator, Share, size and the ID lookup follow the same
            // pattern as SaveZPResumeInfoAnnexOther.
            TDataAccess TempData = new TDataAccess();
            string strSql = "";
            string sFileName = "";
            string sFileType = "";
            int myPoint = strFile.LastIndexOf("\\");
            if (myPoint > 0)
            {
                sFileName = strFile.Substring(myPoint + 1, strFile.Length - myPoint - 1);
            }
            else
            {
                sFileName = strFile;
            }

            sFileName = sFileName.Replace("'", "''");


            // The type here is always the last three characters lowercased, without looking for a
            // dot. "plan.pdf" gives "pdf", "plan.docx" gives "ocx" and then "docx", and
            // "plan.jpeg" gives "peg", which no remap alters.
            sFileType = strFile.Substring(strFile.Length - 3, 3).ToLower();
            if (sFileType == "tml")
            {
                sFileType = "htm";
            }
            if (sFileType == "ocx")
            {
                sFileType = "docx";
            }
            if (sFileType == "lsx")
            {
                sFileType = "xlsx";
            }
            if (sFileType == "ptx")
            {
                sFileType = "pptx";
            }

            SqlCommand sqlCommand = new SqlCommand(strSql);
            if (byteAnnexHtml == null)
            {
                // The Type column is filled from type_value, and the EncodingType column is filled
                // as in the resume annex table.
                strSql = "insert keyproject_cc_annex_other (ZPResumeInfo_ID,FileName,FileType,Annex,Share,CreUser,CreDate,FileSize,EncodingType,Type) values (@ID,'" + sFileName + "',@FileType,@photo,1," + user.UserID.ToString() + ",getdate()," + byteAnnex.Length.ToString() + ",@EncodingType,@Type)";
                sqlCommand = new SqlCommand(strSql);
                SqlParameter paraAnnex = sqlCommand.Parameters.Add("@photo", OleDbType.Variant);
                paraAnnex.Value = byteAnnex;
            }
            else
            {
                strSql = "insert keyproject_cc_annex_other (ZPResumeInfo_ID,FileName,FileType,Annex,Share,CreUser,CreDate,FileSize,Annex1,EncodingType,Type) values (@ID,'" + sFileName + "',@FileType,@photo,1," + user.UserID.ToString() + ",getdate()," + byteAnnex.Length.ToString() + ",@photo1,@EncodingType,@Type)";
                sqlCommand = new SqlCommand(strSql);
                SqlParameter paraAnnex = sqlCommand.Parameters.Add("@photo", OleDbType.Variant);
                paraAnnex.Value = byteAnnex;
                SqlParameter paraAnnex1 = sqlCommand.Parameters.Add("@photo1", OleDbType.Variant);
                paraAnnex1.Value = byteAnnexHtml;


            }
            sqlCommand.Parameters.AddWithValue("@ID", ID);
            sqlCommand.Parameters.AddWithValue("@FileType", sFileType);
            sqlCommand.Parameters.AddWithValue("@EncodingType", EncodingType);
            sqlCommand.Parameters.AddWithValue("@Type", type_value);
            if (TempData.ExecuteNonQuery(sqlCommand))
            {
                // The lookup queries keyproject_cc_annex_other, the same table as the insert, so
                // the returned ID belongs to a project attachment row.
                strSql = "select max(ID) from keyproject_cc_annex_other where zpresumeinfo_id='" + ID.Replace("'", "''") + "' and creuser=" + user.UserID.ToString();
                object oMaxId = TempData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(oMaxId) && oMaxId != null)
                {
                    iNewAnnexID = int.Parse(oMaxId.ToString());
                }
            }
        }

        //通过附件存储所有的内容.无编码
        private void SaveZPResumeInfoAnnexOther(string ID, string strFile, byte[] byteAnnex, byte[] byteAnnexHtml, ref int iNewAnnexID, string EncodingType)
        {
            // An overload without type_value, so the insert leaves the Type column out and it
            // takes whatever the table supplies. The name extraction, size, creator and ID lookup
            // match the seven-argument version.
            TDataAccess TempData = new TDataAccess();
            string strSql = "";
            string sFileName = "";
            string sFileType = "";
            int myPoint = strFile.LastIndexOf("\\");
            if (myPoint > 0)
            {
                sFileName = strFile.Substring(myPoint + 1, strFile.Length - myPoint - 1);
            }
            else
            {
                sFileName = strFile;
            }

            sFileName = sFileName.Replace("'", "''");


            // Uses the last-three-characters rule only, so "cv.doc" gives "doc" and "cv.html"
            // gives "tml", which the next check turns into "htm".
            sFileType = strFile.Substring(strFile.Length - 3, 3).ToLower();
            if (sFileType == "tml")
            {
                sFileType = "htm";
            }
            if (sFileType == "ocx")
            {
                sFileType = "docx";
            }
            if (sFileType == "lsx")
            {
                sFileType = "xlsx";
            }
            if (sFileType == "ptx")
            {
                sFileType = "pptx";
            }

            SqlCommand sqlCommand = new SqlCommand(strSql);
            if (byteAnnexHtml == null)
            {
                // With no HTML bytes the row gets only Annex, and Annex1 is not named in the
                // column list.
                strSql = "insert ZPResumeInfo_Annex_Other (ZPResumeInfo_ID,FileName,FileType,Annex,Share,CreUser,CreDate,FileSize,EncodingType) values (@ID,'" + sFileName + "',@FileType,@photo,1," + user.UserID.ToString() + ",getdate()," + byteAnnex.Length.ToString() + ",@EncodingType)";
                sqlCommand = new SqlCommand(strSql);
                SqlParameter paraAnnex = sqlCommand.Parameters.Add("@photo", OleDbType.Variant);
                paraAnnex.Value = byteAnnex;
            }
            else
            {
                strSql = "insert ZPResumeInfo_Annex_Other (ZPResumeInfo_ID,FileName,FileType,Annex,Share,CreUser,CreDate,FileSize,Annex1,EncodingType) values (@ID,'" + sFileName + "',@FileType,@photo,1," + user.UserID.ToString() + ",getdate()," + byteAnnex.Length.ToString() + ",@photo1,@EncodingType)";
                sqlCommand = new SqlCommand(strSql);
                SqlParameter paraAnnex = sqlCommand.Parameters.Add("@photo", OleDbType.Variant);
                paraAnnex.Value = byteAnnex;
                SqlParameter paraAnnex1 = sqlCommand.Parameters.Add("@photo1", OleDbType.Variant);
                paraAnnex1.Value = byteAnnexHtml;


            }
            sqlCommand.Parameters.AddWithValue("@ID", ID);
            sqlCommand.Parameters.AddWithValue("@FileType", sFileType);
            sqlCommand.Parameters.AddWithValue("@EncodingType", EncodingType);
            if (TempData.ExecuteNonQuery(sqlCommand))
            {
                strSql = "select max(ID) from zpresumeinfo_annex_other where zpresumeinfo_id='" + ID.Replace("'", "''") + "' and creuser=" + user.UserID.ToString();
                object oMaxId = TempData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(oMaxId) && oMaxId != null)
                {
                    iNewAnnexID = int.Parse(oMaxId.ToString());
                }
            }
        }
        //猎聘的所有的信息
        private void SaveZPResumeInfoAnnexOtherForLiepin(string ID, string strFile, byte[] byteAnnex, byte[] byteAnnexHtml, ref int iNewAnnexID, string EncodingType)
        {
            // Inserts into ZPResumeInfo_Annex_Other with the literal type 1 in both shapes. The
            // HTML shape additionally sets ResumeContentFlag to 1, so that flag is written only
            // when byteAnnexHtml is non-null.
            TDataAccess TempData = new TDataAccess();
            string strSql = "";
            string sFileName = "";
            string sFileType = "";
            int myPoint = strFile.LastIndexOf("\\");
            if (myPoint > 0)
            {
                sFileName = strFile.Substring(myPoint + 1, strFile.Length - myPoint - 1);
            }
            else
            {
                sFileName = strFile;
            }

            sFileName = sFileName.Replace("'", "''");


            // Same last-three-characters type rule as the other six-argument saver.
            sFileType = strFile.Substring(strFile.Length - 3, 3).ToLower();
            if (sFileType == "tml")
            {
                sFileType = "htm";
            }
            if (sFileType == "ocx")
            {
                sFileType = "docx";
            }
            if (sFileType == "lsx")
            {
                sFileType = "xlsx";
            }
            if (sFileType == "ptx")
            {
                sFileType = "pptx";
            }
            SqlCommand sqlCommand = new SqlCommand(strSql);
            if (byteAnnexHtml == null)
            {
                // In this shape ResumeContentFlag is not named in the column list.
                strSql = "insert ZPResumeInfo_Annex_Other (type,ZPResumeInfo_ID,FileName,FileType,Annex,Share,CreUser,CreDate,FileSize,EncodingType) values (1,@ID,'" + sFileName + "',@FileType,@photo,1," + user.UserID.ToString() + ",getdate()," + byteAnnex.Length.ToString() + ",@EncodingType)";
                sqlCommand = new SqlCommand(strSql);
                SqlParameter paraAnnex = sqlCommand.Parameters.Add("@photo", OleDbType.Variant);
                paraAnnex.Value = byteAnnex;
            }
            else
            {
                strSql = "insert ZPResumeInfo_Annex_Other (type,ResumeContentFlag,ZPResumeInfo_ID,FileName,FileType,Annex,Share,CreUser,CreDate,FileSize,Annex1,EncodingType) values (1,1,@ID,'" + sFileName + "',@FileType,@photo,1," + user.UserID.ToString() + ",getdate()," + byteAnnex.Length.ToString() + ",@photo1,@EncodingType)";
                sqlCommand = new SqlCommand(strSql);
                SqlParameter paraAnnex = sqlCommand.Parameters.Add("@photo", OleDbType.Variant);
                paraAnnex.Value = byteAnnex;
                SqlParameter paraAnnex1 = sqlCommand.Parameters.Add("@photo1", OleDbType.Variant);
                paraAnnex1.Value = byteAnnexHtml;


            }
            sqlCommand.Parameters.AddWithValue("@ID", ID);
            sqlCommand.Parameters.AddWithValue("@FileType", sFileType);
            sqlCommand.Parameters.AddWithValue("@EncodingType", EncodingType);
            if (TempData.ExecuteNonQuery(sqlCommand))
            {
                // The lookup has no type or flag filter, so the largest ID for this resume and
                // creator is returned whichever saver wrote it.
                strSql = "select max(ID) from zpresumeinfo_annex_other where zpresumeinfo_id='" + ID.Replace("'", "''") + "' and creuser=" + user.UserID.ToString();
                object oMaxId = TempData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(oMaxId) && oMaxId != null)
                {
                    iNewAnnexID = int.Parse(oMaxId.ToString());
                }
            }
        }

        //猎聘的所有的信息拿自动保存操作
        private void SaveZPResumeInfoAnnexOtherForLiepinAutoSave(string ID, string strFile, byte[] byteAnnex, byte[] byteAnnexHtml, ref int iNewAnnexID, string EncodingType)
        {
            // The same steps as SaveZPResumeInfoAnnexOtherForLiepin, but the row goes into
            // ZPResumeInfo_Annex_OtherAutoSave.
            TDataAccess TempData = new TDataAccess();
            string strSql = "";
            string sFileName = "";
            string sFileType = "";
            int myPoint = strFile.LastIndexOf("\\");
            if (myPoint > 0)
            {
                sFileName = strFile.Substring(myPoint + 1, strFile.Length - myPoint - 1);
            }
            else
            {
                sFileName = strFile;
            }

            sFileName = sFileName.Replace("'", "''");


            // As in the other Liepin saver, "cv.xlsx" yields "lsx", which is remapped to "xlsx".
            sFileType = strFile.Substring(strFile.Length - 3, 3).ToLower();
            if (sFileType == "tml")
            {
                sFileType = "htm";
            }
            if (sFileType == "ocx")
            {
                sFileType = "docx";
            }
            if (sFileType == "lsx")
            {
                sFileType = "xlsx";
            }
            if (sFileType == "ptx")
            {
                sFileType = "pptx";
            }
            SqlCommand sqlCommand = new SqlCommand(strSql);
            if (byteAnnexHtml == null)
            {
                strSql = "insert ZPResumeInfo_Annex_OtherAutoSave (type,ZPResumeInfo_ID,FileName,FileType,Annex,Share,CreUser,CreDate,FileSize,EncodingType) values (1,@ID,'" + sFileName + "',@FileType,@photo,1," + user.UserID.ToString() + ",getdate()," + byteAnnex.Length.ToString() + ",@EncodingType)";
                sqlCommand = new SqlCommand(strSql);
                SqlParameter paraAnnex = sqlCommand.Parameters.Add("@photo", OleDbType.Variant);
                paraAnnex.Value = byteAnnex;
            }
            else
            {
                // With HTML bytes, type and ResumeContentFlag are both written as 1, exactly as in
                // the non-autosave Liepin insert.
                strSql = "insert ZPResumeInfo_Annex_OtherAutoSave (type,ResumeContentFlag,ZPResumeInfo_ID,FileName,FileType,Annex,Share,CreUser,CreDate,FileSize,Annex1,EncodingType) values (1,1,@ID,'" + sFileName + "',@FileType,@photo,1," + user.UserID.ToString() + ",getdate()," + byteAnnex.Length.ToString() + ",@photo1,@EncodingType)";
                sqlCommand = new SqlCommand(strSql);
                SqlParameter paraAnnex = sqlCommand.Parameters.Add("@photo", OleDbType.Variant);
                paraAnnex.Value = byteAnnex;
                SqlParameter paraAnnex1 = sqlCommand.Parameters.Add("@photo1", OleDbType.Variant);
                paraAnnex1.Value = byteAnnexHtml;


            }
            sqlCommand.Parameters.AddWithValue("@ID", ID);
            sqlCommand.Parameters.AddWithValue("@FileType", sFileType);
            sqlCommand.Parameters.AddWithValue("@EncodingType", EncodingType);
            if (TempData.ExecuteNonQuery(sqlCommand))
            {
                // Unlike the other lookups, this one also filters by file name, so only the newest
                // autosave row for the same file, resume and creator is returned. sFileName is
                // already quote-doubled, so the literal matches the stored name.
                strSql = "select max(ID) from zpresumeinfo_annex_otherAutoSave where ID is not null and filename='" + sFileName + "' and zpresumeinfo_id='" + ID.Replace("'", "''") + "' and creuser=" + user.UserID.ToString();
                object oMaxId = TempData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(oMaxId) && oMaxId != null)
                {
                    iNewAnnexID = int.Parse(oMaxId.ToString());
                }
            }
        }
        #endregion
    }
}
