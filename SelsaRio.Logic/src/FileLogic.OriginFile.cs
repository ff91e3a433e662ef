/*
 * Resolves attachment records, whose content is stored in an Annex binary column across many SQL
 * tables, into preview files on disk or into raw bytes for download. A two-letter flag or id
 * prefix selects the table set, and IsNumericId gates every id before it is concatenated into SQL.
 * The HTML, MHT/MSG/EML and Excel helpers first look for a stored file path in a matching
 * *_HtmlRead table; when none exists or the file is gone, they read the blob, write or convert it
 * into a new GUID-named file under the application base directory, and record that path for the
 * next call. GetOriginFileByIDHaveRight checks and consumes a per-day copy quota or a right.
 * GetOriginFileByID counts daily downloads, logs resume copies and returns bytes with a mime type
 * and name, while the two Open methods check a global parameter first.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SelsaRio.Core;
using SelsaRio.UI.Model;

using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using SelsaRio.KeyWinControl;
using log4net;
using System.Web.Security;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SelsaRio.Logic;


namespace SelsaRio.Logic
{
    public partial class FileLogic : BaseLogic
    {

        /// <summary>
        /// 检查附件id是否为整数，防止拼接SQL注入
        /// </summary>
        private static bool IsNumericId(string value)
        {
            // Null or empty input is rejected before the first character is indexed.
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            // One leading minus sign is accepted, because GetOriginFileByID treats a "-" CV id as
            // a resume id. For example, "-12" gives nStart 1 and only "12" is scanned, so the
            // result is true.
            int nStart = value[0] == '-' ? 1 : 0;
            // A lone "-" leaves no digits after the sign (nStart 1 equals Length 1), so it is
            // rejected.
            if (nStart >= value.Length)
            {
                return false;
            }
            // Only ASCII '0'–'9' pass, so spaces, a plus sign or a decimal point make the id fail.
            // For example, " 12" and "1.5" both return false.
            for (int i = nStart; i < value.Length; i++)
            {
                if (value[i] < '0' || value[i] > '9')
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Writes the chosen table's Annex blob unchanged into a new .pdf file and records the
        /// path. Unlike the other helpers, it does not look up a stored path first, so every call
        /// produces a new file. It returns "" for a non-numeric id or when no blob is found.
        /// </summary>
        private string GetAnnexOtherPathForPDF(string ID, string strFlag)
        {
            if (!IsNumericId(ID))
            {
                return "";
            }
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string strSQL = "";
            string strPath = "";
            byte[] arry = null;
            // LS and KL select by the parent column (ZPListInfo_ID, ZPZSInfo_ID), so the id is a
            // list or KL record id. CV, CU, HT and PJ select by the attachment row's own id.
            if (strFlag == "LS")
            {
                strSQL = "select FileType,Annex from ZPListInfo_Annex_Other where ZPListInfo_ID=" + ID.ToString();
            }
            else if (strFlag == "KL")
            {
                strSQL = "select FileType,Annex from ZPZSInfo_Annex_Other where ZPZSInfo_ID=" + ID.ToString();
            }
            else if (strFlag == "CV")
            {
                strSQL = "select FileType,Annex from ZPResumeInfo_Annex_Other where id=" + ID.ToString();
            }
            else if (strFlag == "CU")
            {
                strSQL = "select FileType,Annex from KeyCustomer_Annex where id=" + ID.ToString();
            }
            else if (strFlag == "HT")
            {
                strSQL = "select FileType,Annex from KeyCustomer_HT_Annex where id=" + ID.ToString();
            }
            else if (strFlag == "PJ")
            {
                strSQL = "select FileType,Annex from KeyProject_Annex where id=" + ID.ToString();
            }

            System.Data.SqlClient.SqlDataReader rs = da.ExecuteReader(strSQL);
            // When several rows match, which is possible with the parent-column lookups, each row
            // overwrites arry and the last one read wins. A DBNull Annex makes the byte[] cast
            // throw InvalidCastException.
            while (rs.Read())
            {
                arry = (byte[])rs["Annex"];
                string strT = rs["FileType"].ToString();
            }

            rs.Close();
            da.Close();
            // No matching row leaves arry null, so no file is created and nothing is recorded.
            if (arry == null)
            {
                return "";
            }
            // The path is the base directory plus "file\", a new GUID and ".pdf". File.Create does
            // not create folders, so the "file" folder must already exist.
            strPath = AppDomain.CurrentDomain.BaseDirectory + "file\\" + System.Guid.NewGuid().ToString() + ".pdf";
            System.IO.FileStream fileTemp = System.IO.File.Create(strPath);
            fileTemp.Write(arry, 0, arry.Length);
            fileTemp.Close();

            // Records the new path against the id. KL and the final branch (CV and any other flag)
            // delete earlier rows and insert in one batch, which keeps one row per AnnexOtherID.
            // PJ, CU and LS only insert. The HT statement writes nothing.
            if (strFlag != "NV" && strFlag != "NE")
            {
                if (strFlag == "PJ")
                {
                    strSQL = "insert into KeyProject_Annex_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + strPath + "')";
                }
                else if (strFlag == "HT")
                {
                    strSQL = "select 1";
                }
                else if (strFlag == "CU")
                {
                    strSQL = "insert into KeyCustomer_Annex_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + strPath + "')";
                }
                else if (strFlag == "LS")
                {
                    strSQL = "insert into ZPListInfo_Annex_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + strPath + "')";
                }
                else if (strFlag == "KL")
                {
                    strSQL = "delete from ZPZSInfo_Annex_Other_HtmlRead where AnnexOtherID=" + ID.ToString();
                    strSQL = strSQL + " insert into ZPZSInfo_Annex_Other_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + strPath + "')";
                }
                else
                {
                    strSQL = "delete from ZPResumeInfo_Annex_Other_HtmlRead where AnnexOtherID=" + ID.ToString();
                    strSQL = strSQL + " insert into ZPResumeInfo_Annex_Other_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + strPath + "')";
                }
                da.ExecuteNonQuery(strSQL);
            }
            return strPath;

        }

 
        /// <summary>
        /// 把附件内容读取为html,只适用于mht,msg,eml
        /// </summary>
        /// <param name="ID">附件id</param>
        /// <param name="strFlag">附件类型CV CU PJ KL LS</param>
        /// <returns>html文件路径</returns>
        private string GetAnnexOtherPathForMHTMSGEML(string ID, string strFlag,ref string strFileType)
        {
            // strFileType is an output: on a rebuild it receives the stored FileType and is then
            // replaced by "html" or "txt". On a cache hit it keeps whatever value the caller
            // passed in. It returns "" for a non-numeric id or a missing blob.
            if (!IsNumericId(ID))
            {
                return "";
            }
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string strSQL = "";
            // The first query looks for a path already generated for this attachment in the flag's
            // *_HtmlRead table.
            if (strFlag == "CV")
            {
                strSQL = "select FileName from ZPResumeInfo_Annex_Other_HtmlRead where AnnexOtherID=" + ID.ToString();
            }
            else if (strFlag == "KL")
            {
                strSQL = "select FileName from ZPZSInfo_Annex_Other_HtmlRead where AnnexOtherID=" + ID.ToString();
            }
            else if (strFlag == "CU")
            {
                strSQL = "select FileName from KeyCustomer_Annex_HtmlRead where AnnexOtherID=" + ID.ToString();
            }
            else if (strFlag == "PJ")
            {
                strSQL = "select FileName from KeyProject_Annex_HtmlRead where AnnexOtherID=" + ID.ToString();
            }
            else if (strFlag == "LS")
            {
                strSQL = "select FileName from ZPListInfo_Annex_HtmlRead where AnnexOtherID=" + ID.ToString();
            }

            Object objT = da.ExecuteScalar(strSQL);
            string strPath = "";
            // A rebuild runs when there is no row, the column is NULL, or the recorded file has
            // been deleted from disk. Removing files from the folder therefore forces regeneration
            // on the next call.
            if (Convert.IsDBNull(objT) || objT == null || (!System.IO.File.Exists(objT.ToString())))
            {
                byte[] arry = null;
                // As in the PDF helper, LS and KL match on the parent id column and the other
                // flags match on the row id.
                if (strFlag == "CV")
                {
                    strSQL = "select FileType,Annex from ZPResumeInfo_Annex_Other where id=" + ID.ToString();
                }
                else if (strFlag == "CU")
                {
                    strSQL = "select FileType,Annex from KeyCustomer_Annex where id=" + ID.ToString();
                }
                else if (strFlag == "PJ")
                {
                    strSQL = "select FileType,Annex from KeyProject_Annex where id=" + ID.ToString();
                }
                else if (strFlag == "LS")
                {
                    strSQL = "select FileType,Annex from ZPListInfo_Annex_Other where ZPListInfo_ID=" + ID.ToString();
                }
                else if (strFlag == "KL")
                {
                    strSQL = "select FileType,Annex from ZPZSInfo_Annex_Other where ZPZSInfo_ID=" + ID.ToString();
                }
               

                System.Data.SqlClient.SqlDataReader rs = da.ExecuteReader(strSQL);
                while (rs.Read())
                {
                    arry = (byte[])rs["Annex"];
                    // FileType comes from the last row read, and it decides which converter runs
                    // below.
                    strFileType= rs["FileType"].ToString();
                }

                rs.Close();
                da.Close();
                if (arry == null)
                {
                    return "";
                }

                string strHTML = "";

               
                // The converter is chosen by an exact match on "mht", "msg" or "eml". Any other
                // FileType, including upper-case values, leaves strHTML as "", which is later
                // saved as an empty .txt file.
                if (strFileType == "mht")
                {
                    strHTML = AsposeConvert.GetMhtText(arry);
                }
                else if (strFileType == "msg")
                {
                    strHTML = AsposeConvert.GetMsgText(arry);
                }
                else if (strFileType == "eml")
                {
                    strHTML = AsposeConvert.GetEmlText(arry);
                }
                strFileType = "html";
                string s = strHTML.ToLower();
                // An .html path is prepared first and replaced below if the content does not look
                // like HTML.
                strPath = AppDomain.CurrentDomain.BaseDirectory + "file\\" + System.Guid.NewGuid().ToString() + ".html";

                // This is a case-insensitive heuristic: if none of "&nbsp;", "<a", "<html" or
                // "<table" occurs, the text is treated as plain. It is then saved under a fresh
                // GUID with .txt, and strFileType becomes "txt". For example, a converted message
                // body of "Hello" becomes a .txt file.
                if(s.IndexOf("&nbsp;")<0 && s.IndexOf("<a")<0 && s.IndexOf("<html")<0 && s.IndexOf("<table")<0)
                {
                    strPath = AppDomain.CurrentDomain.BaseDirectory + "file\\" + System.Guid.NewGuid().ToString() + ".txt";
                    strFileType = "txt"; 

                }

                // The text goes to whichever path survived the check above. The recorded path
                // therefore carries the .html or .txt extension the caller will see on later cache
                // hits.
                SaveTextToFile(strPath, strHTML);


                // CV and KL replace any existing row (delete, then insert in one batch), while PJ,
                // CU and LS append a row.
                if (strFlag != "NV" && strFlag != "NE")
                {
                    if (strFlag == "PJ")
                    {
                        strSQL = "insert into KeyProject_Annex_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + strPath + "')";
                    }
                    else if (strFlag == "CU")
                    {
                        strSQL = "insert into KeyCustomer_Annex_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + strPath + "')";
                    }
                    else if (strFlag == "LS")
                    {
                        strSQL = "insert into ZPListInfo_Annex_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + strPath + "')";
                    }
                    else if (strFlag == "KL")
                    {
                        strSQL = "delete from ZPZSInfo_Annex_Other_HtmlRead where AnnexOtherID=" + ID.ToString();
                        strSQL = strSQL + " insert into ZPZSInfo_Annex_Other_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + strPath + "')";
                    }
                    else if (strFlag == "CV")
                    {
                        strSQL = "delete from ZPResumeInfo_Annex_Other_HtmlRead where AnnexOtherID=" + ID.ToString();
                        strSQL = strSQL + " insert into ZPResumeInfo_Annex_Other_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + strPath + "')";
                    }

                    da.ExecuteNonQuery(strSQL);
                }
            }
            else
            {
                // On a cache hit the stored path is returned as-is, and strFileType is not
                // updated.
                strPath = objT.ToString();
            }

            return strPath;
        }


        /// <summary>
        /// 得到html附件路径
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="strFlag"></param>
        /// <returns></returns>
        private string GetAnnexOtherPathForHtmlForAnnex(string ID, string strFlag)
        {
            // Returns a path to the attachment blob written verbatim as a .Html file, with no
            // conversion. This is used for attachments whose content is already HTML. It returns
            // "" for a non-numeric id or a missing blob.
            if (!IsNumericId(ID))
            {
                return "";
            }
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string strSQL = "";
            string strPath = "";

            strSQL = "select max(CopyEnabledWeb) from ZPActorResumeAssign where ActorID in (select ActorID from ySysActorAssign where A0188=" + user.UserID.ToString() + ")";
            da.ExecuteScalar(strSQL);



            // The path lookup is scoped per flag. KL also filters on the current user's A0188, so
            // its stored path is per user. All other flags share one row per AnnexOtherID. The
            // final branch covers CV, NV and any other flag.
            if (strFlag == "NE")
            {
                strSQL = "select FileName from KeyMailNote_Annex_HtmlRead where AnnexOtherID=" + ID.ToString();
            }
            else if (strFlag == "PJ")
            {
                strSQL = "select FileName from KeyProject_Annex_HtmlRead where AnnexOtherID=" + ID.ToString();
            }
            else if (strFlag == "NP")
            {
                // NP looks in the same KeyProject_Annex_HtmlRead table as PJ. Here, though, the id
                // is the value matched against KeyProject_Annex.PID below.
                strSQL = "select FileName from KeyProject_Annex_HtmlRead where AnnexOtherID=" + ID.ToString();
            }
            else if (strFlag == "CU")
            {
                strSQL = "select FileName from KeyCustomer_Annex_HtmlRead where AnnexOtherID=" + ID.ToString();
            }
            else if (strFlag == "LS")
            {
                strSQL = "select FileName from ZPListInfo_Annex_HtmlRead where AnnexOtherID=" + ID.ToString();

            }
            else if (strFlag == "KL")
            {
                strSQL = "select FileName from ZPZSInfo_Annex_Other_HtmlRead where A0188=" + user.UserID.ToString() + " and AnnexOtherID=" + ID.ToString();

            }
            else
            {
                strSQL = "select FileName from ZPResumeInfo_Annex_Other_HtmlRead where AnnexOtherID=" + ID.ToString();
            }


            Object objT = da.ExecuteScalar(strSQL);
            // As in the other helpers, a missing row, a NULL value or a deleted file triggers
            // regeneration.
            if (Convert.IsDBNull(objT) || objT == null || (!System.IO.File.Exists(objT.ToString())))
            {
                byte[] arry = null;
                // NV matches ZPResumeInfo_id, NE matches FID, NP matches PID and KL matches
                // ZPZSInfo_ID. All of these can return several rows, and the last row read wins.
                // The other flags match the row ID.
                if (strFlag == "NV")
                {
                    strSQL = "select FileType,Annex from ZPResumeInfo_Annex_Other where ZPResumeInfo_id=" + ID.ToString();
                }
                else if (strFlag == "NE")
                {
                    strSQL = "select FileType,Annex from KeyMailNote_Annex where FID=" + ID.ToString();
                }
                else if (strFlag == "PJ")
                {
                    strSQL = "select FileType,Annex from KeyProject_Annex where ID=" + ID.ToString();
                }
                else if (strFlag == "NP")
                {
                    strSQL = "select FileType,Annex from KeyProject_Annex where PID=" + ID.ToString();
                }
                else if (strFlag == "CU")
                {
                    strSQL = "select FileType,Annex from KeyCustomer_Annex where ID=" + ID.ToString();
                }
                else if (strFlag == "LS")
                {
                    strSQL = "select FileType,Annex from ZPListInfo_Annex_Other where ID=" + ID.ToString();
                }
                else if (strFlag == "KL")
                {
                    strSQL = "select FileType,Annex from ZPZSInfo_Annex_Other where ZPZSInfo_ID=" + ID.ToString();
                }
                else
                {
                    strSQL = "select FileType,Annex from ZPResumeInfo_Annex_Other where ID=" + ID.ToString();
                }

                System.Data.SqlClient.SqlDataReader rs = da.ExecuteReader(strSQL);
                while (rs.Read())
                {
                    arry = (byte[])rs["Annex"];
                    string strT = rs["FileType"].ToString();
                }

                rs.Close();
                da.Close();
                if (arry == null)
                {
                    return "";
                }
                // The ".Html" extension, with a capital H, is what the caller receives. The same
                // base-directory "file" folder must exist for File.Create.
                strPath = AppDomain.CurrentDomain.BaseDirectory + "file\\" + System.Guid.NewGuid().ToString() + ".Html";
                System.IO.FileStream fileTemp = System.IO.File.Create(strPath);
                fileTemp.Write(arry, 0, arry.Length);
                fileTemp.Close();








                // NV and NE are never recorded, so each call for them writes another new file.
                if (strFlag != "NV" && strFlag != "NE")
                {
                    if (strFlag == "PJ")
                    {
                        strSQL = "insert into KeyProject_Annex_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + strPath + "')";
                    }
                    else if (strFlag == "CU")
                    {
                        strSQL = "insert into KeyCustomer_Annex_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + strPath + "')";
                    }
                    else if (strFlag == "LS")
                    {
                        strSQL = "insert into ZPListInfo_Annex_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + strPath + "')";
                    }
                    else if (strFlag == "KL")
                    {
                        // The KL delete removes rows for every user before inserting one for the
                        // current user. A different user's next KL lookup, which filters on A0188,
                        // will then miss and regenerate.
                        strSQL = "delete from ZPZSInfo_Annex_Other_HtmlRead where AnnexOtherID=" + ID.ToString();
                        strSQL = strSQL + " insert into ZPZSInfo_Annex_Other_HtmlRead (A0188,AnnexOtherID,FileName) values (" + user.UserID.ToString() + "," + ID.ToString() + ",'" + strPath + "')";
                    }
                    else if (strFlag == "NP")
                    {
                        strSQL = "insert into KeyProject_Annex_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + strPath + "')";
                    }
                    else
                    {
                        // The final branch (CV and any unlisted flag) also stores the current
                        // user's A0188, although its lookup above does not filter on it.
                        strSQL = "delete from ZPResumeInfo_Annex_Other_HtmlRead where AnnexOtherID=" + ID.ToString();
                        strSQL = strSQL + " insert into ZPResumeInfo_Annex_Other_HtmlRead (A0188,AnnexOtherID,FileName) values (" + user.UserID.ToString() + "," + ID.ToString() + ",'" + strPath + "')";
                    }

                    da.ExecuteNonQuery(strSQL);
                }
            }
            else
            {
                strPath = objT.ToString();
            }

            return strPath;
        }

        /// <summary>
        /// Converts an Excel attachment to HTML through AsposeConvert.ConvertExcelToHtmlByWgx. The
        /// output goes to the rest\file\preview folder instead of "file", and the path is recorded
        /// for reuse. It returns "" for a non-numeric id or a missing blob.
        /// </summary>
        private string GetAnnexOtherPathForExcel(string ID, string strFlag)
        {
            if (!IsNumericId(ID))
            {
                return "";
            }
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string strSQL = "";

            if (strFlag == "CU")
            {
                strSQL = "select FileName from KeyCustomer_Annex_HtmlRead where AnnexOtherID=" + ID.ToString();
            }
            else if (strFlag == "CL")
            {
                strSQL = "select FileName from KeyConnect_Annex_HtmlRead where AnnexOtherID=" + ID.ToString();
            }
            else if (strFlag == "PJ")
            {
                strSQL = "select FileName from KeyProject_Annex_HtmlRead where AnnexOtherID=" + ID.ToString();
            }
            else if (strFlag == "KL")
            {
                strSQL = "select FileName from ZPZSInfo_Annex_Other_HtmlRead where AnnexOtherID=" + ID.ToString();
            }
            else if (strFlag == "TK")
            {
                strSQL = "select FileName from KeyTodo_Annex_HtmlRead where AnnexOtherID=" + ID.ToString();
            }
            else if (strFlag == "IV")
            {
                strSQL = "select FileName from KeyCusHT_Pay_Annex_HtmlRead where AnnexOtherID=" + ID.ToString();
            }
            else if (strFlag == "NI")
            {
                // NI and HT use "where 1=2", which can never return a row. For these flags the
                // conversion therefore runs on every call.
                strSQL = "select FileName from KeyCusHT_Pay_Annex_HtmlRead where 1=2";
            }
            else if (strFlag == "HT")
            {
                strSQL = "select FileName from KeyCustomer_Annex_HtmlRead where 1=2";
            }
            else
            {
                strSQL = "select FileName from ZPResumeInfo_Annex_Other_HtmlRead where AnnexOtherID=" + ID.ToString();
            }
          

            Object objT = da.ExecuteScalar(strSQL);
            string strPath = "";
            if (Convert.IsDBNull(objT) || objT == null || (!System.IO.File.Exists(objT.ToString())))
            {
                byte[] arry = null;
                // NV matches ZPResumeInfo_id and NI matches PayID, so either may return several
                // rows, with the last one winning. The other flags match the row ID.
                if (strFlag == "NV")
                {
                    strSQL = "select FileType,Annex from ZPResumeInfo_Annex_Other where ZPResumeInfo_id=" + ID.ToString();
                }
                else if (strFlag == "CU")
                {
                    strSQL = "select FileType,Annex from KeyCustomer_Annex where ID=" + ID.ToString();
                }
                else if (strFlag == "CL")
                {
                    strSQL = "select FileType,Annex from KeyConnect_Annex where ID=" + ID.ToString();
                }
                else if (strFlag == "PJ")
                {
                    strSQL = "select FileType,Annex from KeyProject_Annex where ID=" + ID.ToString();
                }
                else if (strFlag == "KL")
                {
                    strSQL = "select FileType,Annex from ZPZSInfo_Annex_Other where ZPZSInfo_ID=" + ID.ToString();
                }
                else if (strFlag == "TK")
                {
                    strSQL = "select FileType,Annex from KeyTodo_Annex where ID=" + ID.ToString();
                }
                else if (strFlag == "IV")
                {
                    strSQL = "select FileType,Annex from KeyCusHT_Pay_Annex where ID=" + ID.ToString();
                }
                else if (strFlag == "NI")
                {
                    strSQL = "select FileType,Annex from KeyCusHT_Pay_Annex where PayID=" + ID.ToString();
                }
                else if (strFlag == "HT")
                {
                    strSQL = "select FileType,Annex from KeyCustomer_HT_Annex where ID=" + ID.ToString();
                }
                else
                {
                    strSQL = "select FileType,Annex from ZPResumeInfo_Annex_Other where ID=" + ID.ToString();
                }

                System.Data.SqlClient.SqlDataReader rs = da.ExecuteReader(strSQL);
                while (rs.Read())
                {
                    arry = (byte[])rs["Annex"];
                    string strT = rs["FileType"].ToString();
                }

                rs.Close();
                da.Close();
                if (arry == null)
                {
                    return "";
                }
                strPath = AppDomain.CurrentDomain.BaseDirectory + "rest\\file\\preview\\" + System.Guid.NewGuid().ToString() + ".Html";
                // The converter receives the blob and the target path and writes the HTML file
                // itself, so no FileStream is opened here.
                AsposeConvert.ConvertExcelToHtmlByWgx(arry, strPath);

                // Only NV skips recording. NI and HT run "select 1", which stores nothing,
                // matching their lookups that never hit. KL here only inserts, unlike the other
                // helpers, which delete first.
                if (strFlag != "NV")
                {
                    if (strFlag == "CU")
                    {
                        strSQL = "insert into KeyCustomer_Annex_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + strPath + "')";
                    }
                    else if (strFlag == "CL")
                    {
                        strSQL = "insert into KeyConnect_Annex_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + strPath + "')";
                    }
                    else if (strFlag == "PJ")
                    {
                        strSQL = "insert into KeyProject_Annex_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + strPath + "')";
                    }
                    else if (strFlag == "KL")
                    {
                        strSQL = "insert into ZPZSInfo_Annex_Other_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + strPath + "')";
                    }
                    else if (strFlag == "IV")
                    {
                        strSQL = "insert into KeyCusHT_Pay_Annex_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + strPath + "')";
                    }
                    else if (strFlag == "NI")
                    {
                        strSQL = "select 1";
                    }
                    else if (strFlag == "HT")
                    {
                        strSQL = "select 1";
                    }
                    else if (strFlag == "TK")
                    {
                        strSQL = "insert into KeyTodo_Annex_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + strPath + "')";
                    }
                    else
                    {
                        strSQL = "insert into ZPResumeInfo_Annex_Other_HtmlRead (AnnexOtherID,FileName) values (" + ID.ToString() + ",'" + strPath + "')";
                    }

                    da.ExecuteNonQuery(strSQL);
                }
            }
            else
            {
                strPath = objT.ToString();
            }

            return strPath;
        }

        /// <summary>
        /// 根据原始附件文件名，并记录查看日志，查看权限
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool GetOriginFileByIDHaveRight(String id)
        {
            // Checks, and for CV consumes, the current user's right to copy an original
            // attachment. Any id that does not start with CV or CU returns true, and any exception
            // returns false.
            try
            {
                LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
                String strSQL = "";
                string strF = "";
                // The two-letter prefix is split off only when the trimmed id is longer than 2
                // characters. For example, "CV123" gives strF "CV" and id "123". An id of exactly
                // "CV" leaves strF "", so the method returns true.
                if (id.Trim().Length > 2)
                {
                    strF = id.Substring(0, 2);
                    id = id.Substring(2, id.Length - 2);
                }

                if (strF == "CV")
                {
                    // The daily quota applies only when the largest CopyEnabledWeb over the user's
                    // actors is "2" and UserID is not -99. In every other case CV passes without
                    // counting.
                    strSQL = "select max(CopyEnabledWeb) from ZPActorResumeAssign where ActorID in (select ActorID from ySysActorAssign where A0188=" + user.UserID.ToString() + ")";
                    object objVV = da.ExecuteScalar(strSQL);
                    if (user.UserID != -99 && (!Convert.IsDBNull(objVV)) && objVV != null)
                    {
                        if (objVV.ToString() == "2")
                        {
                            // ZPSS1 holds one row per user per database date. The first check of
                            // the day creates it, with CopyCount seeded from the largest
                            // CopyCountWeb among the user's actors (0 when none) and YJCopyCount
                            // set to 0.
                            string strNowDate = TZPShareData.GetDataBaseDate();
                            strSQL = "select count(*) from ZPSS1 where A0188=" + user.UserID.ToString() + " and [Date]='" + strNowDate + "'";

                            if (int.Parse(da.ExecuteScalar(strSQL).ToString()) < 1)
                            {
                                Object objC = "0";
                                strSQL = "select isnull(max(isnull(CopyCountWeb,0)),0) from ZPActorResumeAssign where  ActorID in (select ActorID from ySysActorAssign where A0188=" + user.UserID.ToString() + ")";
                                objC = da.ExecuteScalar(strSQL);
                                if (!Convert.IsDBNull(objC) && objC != null)
                                {
                                    strSQL = "insert into ZPSS1 (A0188,Date,PhoneCount,LookCount,CopyCount,YJCopyCount) values (" + user.UserID.ToString() + ",'" + strNowDate + "',0,0," + objC.ToString() + ",0)";
                                    da.ExecuteNonQuery(strSQL);
                                }
                            }

                            // The remaining quota is CopyCount minus YJCopyCount. For example,
                            // with CopyCount 5 and YJCopyCount 5 the result is 0, so the method
                            // returns false. With YJCopyCount 4, the call passes and the count
                            // rises to 5. Each successful call therefore uses one copy.
                            strSQL = "select CopyCount-YJCopyCount from ZPSS1 where A0188=" + user.UserID.ToString() + " and [Date]='" + strNowDate + "'";

                            Object obj = da.ExecuteScalar(strSQL);
                            if (obj != null && int.Parse(obj.ToString()) < 1)
                            {
                                return false;
                            }
                            else
                            {

                                //记录拷贝显示人员
                                strSQL = " update ZPSS1 set YJCopyCount=YJCopyCount+1 where A0188=" + user.UserID.ToString() + " and [Date]='" + TZPShareData.GetDataBaseDate() + "'";
                                da.ExecuteNonQuery(strSQL);
                            }
                        }
                    }
                }
                else if (strF == "CU")
                {
                    // CU needs right "24010160" from TWebUser.HaveRight. No quota is counted for
                    // CU.
                    if (TWebUser.HaveRight("24010160", user.UserID) == false)
                    {
                        return false;
                    }
                }


               
                return true;
            }
            catch (Exception er)
            {
                // Parse failures and database errors also end here as false, which denies the
                // copy.
                return false;
            }
        }


     

        /// <summary>
        /// Returns the attachment bytes, or null, selected by the prefixed id. mime is resolved
        /// from the file type and name is the download file name. For CV ids it also writes copy
        /// logs, and for CV and RC ids it counts daily downloads.
        /// </summary>
        public byte[] GetOriginFileByID(String id, out string mime, out string name)
        {

            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            String strSQL = "";
            string strF = "";
            string strFileType = "";
            byte[] bytes = null;


            try
            {
                // Download counting runs only when GlobalDorneRenZhaoPin is not 1, and only for
                // ids beginning with "CV" or "RC". The check happens before the prefix is removed.
                // Errors in this block are swallowed, and the download continues.
                if (GlobalView.GlobalDorneRenZhaoPin != 1)
                {
                    if (id.IndexOf("CV") == 0 || id.IndexOf("RC") == 0)
                    {

                        // The counter row is keyed by user and the application server's local date
                        // in yyyy-MM-dd form. ZPSS1 above uses the database date instead.
                        strSQL = "select isnull(DownloadCVCnt,0) from KeyCVPRCUCnt where A0188=" + user.UserID.ToString() + " and YyyyMmDd='" + DateTime.Now.ToString("yyyy-MM-dd") + "'";
                        Object objX = da.ExecuteScalar(strSQL);
                        if (Convert.IsDBNull(objX) || objX == null)
                        {
                            // The first call of the day inserts 0 without adding one, so after N
                            // calls that day the stored count is N−1.
                            strSQL = "insert into KeyCVPRCUCnt (A0188,YyyyMmDd,DownloadCVCnt) values (" + user.UserID.ToString() + ",'" + DateTime.Now.ToString("yyyy-MM-dd") + "',0)";
                            da.ExecuteNonQuery(strSQL);
                            objX = 0;
                        }
                        else
                        {
                            // Once the stored count exceeds 999 (for example, 1000), the user's
                            // a01 LoginErrCnt is set to 110. The method then returns null with
                            // empty mime and name.
                            if (int.Parse(objX.ToString()) > 999)
                            {
                                //账户被锁
                                strSQL = "update a01 set LoginErrCnt=110 where a0188=" + user.UserID.ToString();
                                da.ExecuteNonQuery(strSQL);
                                mime = "";
                                name = "";
                                return bytes;
                            }
                            else
                            {
                                strSQL = "update KeyCVPRCUCnt set DownloadCVCnt=isnull(DownloadCVCnt,0)+1 where a0188=" + user.UserID.ToString() + " and YyyyMmDd='" + DateTime.Now.ToString("yyyy-MM-dd") + "'";
                                da.ExecuteNonQuery(strSQL);
                            }

                        }
                    }
                }

            }
            catch (Exception er)
            {
            }



            // The prefix split is the same as in GetOriginFileByIDHaveRight. Afterwards strF holds
            // the prefix until it is reused for the file name.
            if (id.Trim().Length > 2)
            {
                strF = id.Substring(0, 2);
                id = id.Substring(2, id.Length - 2);
            }
            // A non-numeric remainder returns null before any table is read. A "-" id still passes
            // here and is handled in the CV branch.
            if (!IsNumericId(id))
            {
                mime = "";
                name = "";
                return null;
            }
            if (strF == "CV")
            {
                strSQL = "select max(CopyEnabledWeb) from ZPActorResumeAssign where ActorID in (select ActorID from ySysActorAssign where A0188=" + user.UserID.ToString() + ")";
                da.ExecuteScalar(strSQL);

                #region MyRegion
                // A leading "-" means the number is a resume id, not an attachment id. The copy is
                // logged in ZPSS1_2 and ZPResumeInfo_Note, and ExeAnnexToAnnexOther builds the
                // attachment rows. The row flagged ResumeContentFlag=1 is then chosen. If none
                // exists, id becomes "0", which the next query uses as the row id.
                if (id.Substring(0, 1) == "-")
                {
                    id = id.Substring(1, id.Length - 1);
                    strSQL = " insert into ZPSS1_2 (ResumeID,A0188,CopyTime,HighLightString) values (" + id.ToString() + "," + user.UserID.ToString() + ",getdate(),'')";
                    strSQL = strSQL + " insert into ZPResumeInfo_Note (ResumeID,Flag,LastUser,LastDate) values (" + id.ToString() + ",'启用拷贝或下载简历功能'," + user.UserID.ToString() + ",getdate())";

                    da.ExecuteNonQuery(strSQL);

                    //生成附件列表
                    ExeAnnexToAnnexOther(id);

                    strSQL = "select id from ZPResumeInfo_Annex_Other where zpresumeinfo_id=" + id.ToString() + " and isnull(ResumeContentFlag,0)=1";
                    Object objT = da.ExecuteScalar(strSQL);
                    if (Convert.IsDBNull(objT) || objT == null)
                    {
                        id = "0";//简历正文
                    }
                    else
                    {
                        id = objT.ToString();
                    }
                    strSQL = "select Annex,FileName,AnnexType,FileType from ZPResumeInfo_Annex_Other where id=" + id.ToString();
                }
                else
                {
                    //读原始简历文件，要插入简历拷贝记录
                    strSQL = "select zpresumeinfo_id from ZPResumeInfo_Annex_Other where id=" + id.ToString();
                    // A positive CV id is an attachment row id. The copy is logged against its
                    // owning resume only when that resume can be found, but the attachment is read
                    // either way.
                    Object objT = da.ExecuteScalar(strSQL);
                    if (!Convert.IsDBNull(objT) && objT != null)
                    {
                        strSQL = " insert into ZPSS1_2 (ResumeID,A0188,CopyTime,HighLightString) values (" + objT.ToString() + "," + user.UserID.ToString() + ",getdate(),'')";
                        strSQL = strSQL + " insert into ZPResumeInfo_Note (ResumeID,Flag,LastUser,LastDate) values (" + objT.ToString() + ",'启用拷贝或下载简历功能'," + user.UserID.ToString() + ",getdate())";

                        da.ExecuteNonQuery(strSQL);
                    }
                    strSQL = "select Annex,FileName,AnnexType,FileType from ZPResumeInfo_Annex_Other where id=" + id.ToString();
                }
                #endregion


            }
            else if (strF == "CU")
            {
                // Each other prefix maps to one table by row id. RM, JD and RF share
                // ZPResumeRDModule, and KL matches the parent ZPZSInfo_ID. An unlisted prefix
                // leaves strSQL empty, so bytes stay null and name is the prefix itself.
                strSQL = "select Annex,FileName,FileType from KeyCustomer_Annex where id=" + id.ToString();
            }
            else if (strF == "CL")
            {
                strSQL = "select Annex,FileName,FileType from KeyConnect_Annex where id=" + id.ToString();
            }

            else if (strF == "HT")
            {
                strSQL = "select Annex,FileName,FileType from KeyCustomer_HT_Annex where id=" + id.ToString();
                
            }
            else if (strF == "PJ")
            {
                strSQL = "select Annex,FileName,FileType from KeyProject_Annex where id=" + id.ToString();
            }
            else if (strF == "IV")
            {
                strSQL = "select Annex,FileName,FileType from KeyCusHT_Pay_Annex where id=" + id.ToString();
            }
            else if (strF == "US")
            {
                strSQL = "select Annex,FileName,FileType from KeyA01_Annex where id=" + id.ToString();
            }
            else if (strF == "NJ")
            {
                strSQL = "select Annex,FileName,FileType from OANotice_Annex where id=" + id.ToString();
            }
            else if (strF == "KL")
            {
                strSQL = "select Annex,FileName,FileType from ZPZSInfo_Annex_Other where ZPZSInfo_ID=" + id.ToString();
            }
            else if (strF == "TK")
            {
                strSQL = "select Annex,FileName,FileType from KeyTodo_Annex where ID=" + id.ToString();
            }
            else if (strF == "RM" || strF == "JD" || strF == "RF")
            {
                strSQL = "select Annex,FileName,FileType from ZPResumeRDModule where id=" + id.ToString();
            }
            else if (strF == "LS")
            {
                // LS requires right "11050323". Without it, the caller gets a single zero byte,
                // mime "htm" and a fixed message as the name instead of the file.
                if (TWebUser.HaveRight("11050323", user.UserID) == false)
                {
                    mime = "htm";
                    name = "无权限下载";
                    return new byte[1];

                }
                
                strSQL = " insert into ZPSS2_2 (ListID,A0188,CopyTime,HighLightString) values (" + id.ToString() + "," + user.UserID.ToString() + ",getdate(),'')";
                da.ExecuteNonQuery(strSQL);

                // strF is overwritten here with the list title, or "" when Title is NULL, and no
                // longer holds the prefix.
                strSQL = "select isnull(Title,'') from zplistinfo where id=" + id.ToString();
                strF = da.ExecuteScalar(strSQL).ToString();

                strSQL = "select count(1) from ZPListInfo_Annex_Other where ZPListInfo_ID=" + id.ToString();
                // ZPListInfo_Annex_Other is preferred whenever it has any row for the list, with a
                // blank FileType. Otherwise ZPListInfo_Annex is read, with AnnexType serving as
                // FileType.
                if (da.ExecuteScalar(strSQL).ToString() != "0")
                {
                    strSQL = "select Annex,'' FileType from ZPListInfo_Annex_Other where ZPListInfo_ID=" + id.ToString();
                }
                else
                {
                    strSQL = "select Annex,isnull(AnnexType,'') FileType from ZPListInfo_Annex where ZPListInfo_ID=" + id.ToString();
                }
            }
            if (strSQL.Trim() != "")
            {
                System.Data.SqlClient.SqlDataReader rs = da.ExecuteReader(strSQL);
                // When several rows match, the last row's values win. A NULL Annex leaves bytes
                // unchanged, which means null unless an earlier row set it.
                while (rs.Read())
                {
                    if (!Convert.IsDBNull(rs["Annex"]) && rs["Annex"] != null)
                    {
                        bytes = (byte[])rs["Annex"];
                    }
                    if (strF != "LS")
                    {
                        strF = rs["FileName"].ToString();
                    }
                    strFileType = rs["FileType"].ToString().ToLower();
                }
                rs.Close();
                da.Close();
                // When the stored FileName equals the fixed marker, the name is rebuilt from the
                // owning resume's a0101 plus the file type. For example, a0101 "abc" and FileType
                // "doc" give "abc.doc". An empty a0101 keeps the marker as the name.
                if (strF == "简历正文")
                {
                    //检查原始简历文件的真实文件名
                    strSQL = "select a0101 from zpresumeinfo where id in (  select zpresumeinfo_id from ZPResumeInfo_Annex_Other where id=" + id.ToString() + ")";
                    object objTT = da.ExecuteScalar(strSQL);
                    if (!Convert.IsDBNull(objTT) && objTT!=null && objTT.ToString()!="")
                    {
                        strF = objTT.ToString() +"."+ strFileType;
                    }
                }
            }

            name = strF;
            // With no stored file type, the extension is taken from the name after its last dot,
            // provided that dot is neither the first nor the last character. For example,
            // "report.final.PDF" gives "PDF", later lower-cased to "pdf". Names such as ".pdf" or
            // "abc." give nothing.
            if (strFileType.Trim() == ""
                && strF.Trim() != "")
            {
                int nIndex = strF.LastIndexOf(".");
                if (nIndex > 0 && nIndex < strF.Length - 1)
                {
                    strFileType = strF.Substring(nIndex + 1, strF.Length - nIndex - 1);
                }
            }
            // Getmime receives a lower-case extension, which may be "" when neither the column nor
            // the name supplied one.
            mime = Getmime(strFileType.ToLower());
            return bytes;
        }

        /// <summary>
        /// Returns only the display file name for a prefixed id, without counting downloads or
        /// writing logs. It returns "" when GetHRAndSelfLoginFlagParam is "0" or the id is not
        /// numeric.
        /// </summary>
        public string GetOriginFileNameByIDOpen(String id)
        {


            if (GlobalView.GetHRAndSelfLoginFlagParam() == "0")
            {
                return "";
            }



            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            String strSQL = "";
            string strF = "";
            string strFileType = "";
            string strFlag = "";

            if (id.Trim().Length > 2)
            {
                strFlag = id.Substring(0, 2);
                id = id.Substring(2, id.Length - 2);
            }
            if (!IsNumericId(id))
            {
                return "";
            }
            // CV here takes the id as an attachment row id; a leading "-" is not given the
            // resume-id meaning that GetOriginFileByID uses.
            if (strFlag == "CV")
            {

                strSQL = "select FileName,AnnexType,FileType from ZPResumeInfo_Annex_Other where id=" + id.ToString();
            }
            else if (strFlag == "CU")
            {
                strSQL = "select FileName,FileType from KeyCustomer_Annex where id=" + id.ToString();
            }
            else if (strFlag == "PJ")
            {
                strSQL = "select FileName,FileType from KeyProject_Annex where id=" + id.ToString();
            }
            else if (strFlag == "IV")
            {
                strSQL = "select FileName,FileType from KeyCusHT_Pay_Annex where id=" + id.ToString();
            }
            else if (strFlag == "US")
            {
                strSQL = "select FileName,FileType from KeyA01_Annex where id=" + id.ToString();
            }
            else if (strFlag == "NJ")
            {
                strSQL = "select FileName,FileType from OANotice_Annex where id=" + id.ToString();
            }
            else if (strFlag == "KL")
            {
                strSQL = "select FileName,FileType from ZPZSInfo_Annex_Other where ZPZSInfo_ID=" + id.ToString();
            }
            else if (strFlag == "LS")
            {
                // For LS the name is the list title. Here ZPListInfo_Annex is preferred when it
                // has rows, and ZPListInfo_Annex_Other supplies a blank FileType otherwise.
                strSQL = "select isnull(Title,'') from zplistinfo where id=" + id.ToString();
                strF = da.ExecuteScalar(strSQL).ToString();

                strSQL = "select count(1) from ZPListInfo_Annex where ZPListInfo_ID=" + id.ToString();
                if (da.ExecuteScalar(strSQL).ToString() == "0")
                {
                    strSQL = "select '' FileType from ZPListInfo_Annex_Other where ZPListInfo_ID=" + id.ToString();
                }
                else
                {
                    strSQL = "select isnull(AnnexType,'') FileType from ZPListInfo_Annex where ZPListInfo_ID=" + id.ToString();
                }
            }
            if (strSQL.Trim() != "")
            {
                System.Data.SqlClient.SqlDataReader rs = da.ExecuteReader(strSQL);
                while (rs.Read())
                {
                    // The prefix is kept in strFlag, separate from strF, so the LS title set above
                    // is not replaced by a FileName column.
                    if (strFlag != "LS")
                    {
                        strF = rs["FileName"].ToString();
                    }
                    strFileType = rs["FileType"].ToString().ToLower();
                }
                rs.Close();
                da.Close();
                // The name is fixed up in the same way as in GetOriginFileByID: the marker is
                // replaced by a0101 plus the lower-cased FileType.
                if (strF == "简历正文")
                {
                    //检查原始简历文件的真实文件名
                    strSQL = "select a0101 from zpresumeinfo where id in (  select zpresumeinfo_id from ZPResumeInfo_Annex_Other where id=" + id.ToString() + ")";
                    object objTT = da.ExecuteScalar(strSQL);
                    if (!Convert.IsDBNull(objTT) && objTT != null && objTT.ToString() != "")
                    {
                        strF = objTT.ToString() + "." + strFileType;
                    }
                }
            }

            return strF;
        }

        /// <summary>
        /// Returns null with empty mime and name when GetCVAnanlyRightFlagParam is "0". Otherwise
        /// it delegates to GetOriginFileByID, so download counting, locking and copy logging all
        /// still apply.
        /// </summary>
        public byte[] GetOriginFileByIDOpen(String id, out string mime, out string name)
        {
            if (GlobalView.GetCVAnanlyRightFlagParam() == "0")
            {
                mime = "";
                name = "";
                return null;
            }
            return GetOriginFileByID(id, out mime, out name);
        }

     
    }
}
