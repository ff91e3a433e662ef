/*
 * Imports one or more captured resume HTML pages into the auto-save candidate record iNewID. Each
 * string in data.html has a fixed side-panel style collapsed to zero size. It is then written by
 * one of two converters to a new GUID-named .html file, which is read back as bytes and stored as
 * an annex of the record before a detail insert runs. The record iNewID must already exist,
 * because the image-name update and every helper call key on it. The per-entry file names are
 * joined with commas into both struuidname and the returned candidate URL.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using SelsaRio.Core;
using SelsaRio.Entity;
using LsDataAccess;
using Newtonsoft.Json;
using ThoughtWorks.QRCode.Codec;

namespace SelsaRio.Logic
{
    public partial class FileLogic : BaseLogic
    {
        /// <summary>
        /// data is dynamic: html must enumerate strings, while flag, ispaste, email and originname
        /// may be null. The result reports success whenever the loop completes, and any exception
        /// from a helper propagates to the caller.
        /// </summary>
        public BaseEntity<string, string> AddCandidateAutoSave(dynamic data, ref string struuidname, int iNewID, string strA0101)
        {
            string returnString = "";


            foreach (var _file in data.html)
            {
                string s = (string)_file;
                TDataAccess da = new TDataAccess();
                string strsql = "";
                string strExe = s;
                // A non-empty flag selects the 200px fixed-panel style, and an empty or missing
                // flag selects the 300px full-height one. Only an exact match of the whole style
                // text is replaced; otherwise the HTML passes through unchanged.
                if (data.flag != null && data.flag != "")
                    strExe = strExe.Replace("width: 200px;border: 1px solid gray;border-radius: 3px;position: fixed;z-index: 8000;top: 80px;right: 0;overflow-x: hidden;background: #fff;font-size: 12px;", "width: 0px;border: 0px solid gray;border-radius: 3px;position: fixed;z-index: 8000;top: 80px;right: 0;overflow-x: hidden;background: #fff;font-size: 12px;");
                else
                    strExe = strExe.Replace("width: 300px;height: 100%;position: fixed;top: 0;right: 0;border: 1px solid #ddd;background: #fff;z-index: 9999;box-shadow: -4px 4px 3px #ddd;", "width: 0px;height: 0px;position: fixed;top: 0;right: 0;border: 1px solid #ddd;background: #fff;z-index: 9999;box-shadow: -4px 4px 3px #ddd;");                                
                string strHtml = strExe;
                string strFileName1SaveHtml = "";
                byte[] imgbyte1SaveHtml = null;
                byte[] imgbyte2SaveHtml = null;
                string _strName1SaveHtml = "";
                string strHtmlFilenameSaveHtml = "";
                string strImg1FilenameSaveHtml = "";
                string strImg2FilenameSaveHtml = "";

                // A fresh GUID per entry means several entries, or repeated imports, never write
                // to the same file.
                strHtmlFilenameSaveHtml = AppDomain.CurrentDomain.BaseDirectory + "file\\" + Guid.NewGuid() + ".html";

                // ispaste only changes the last argument of the generic converter. The
                // marker-based converter is called with the same arguments in both branches.
                if (data.ispaste != null && data.ispaste)
                {
                    if (((strHtml.IndexOf("猎聘") > 0) || (strHtml.IndexOf("www.51jingying.com") > 0) || (strHtml.IndexOf("58同城") > 0 && strHtml.IndexOf("58.com") > 0)) && Convert.IsDBNull(data.email) == false && data.email != null)
                        ExeTextToFileForLiePinAutoSave(strHtml, strHtmlFilenameSaveHtml, ref _strName1SaveHtml, false, data.email, ref strImg1FilenameSaveHtml, ref strImg2FilenameSaveHtml);
                    else
                        ExeTextToFileAutoSave(strHtml, strHtmlFilenameSaveHtml, ref _strName1SaveHtml, true);
                }
                else
                {
                    if (((strHtml.IndexOf("猎聘") > 0) || (strHtml.IndexOf("www.51jingying.com") > 0) || (strHtml.IndexOf("58同城") > 0 && strHtml.IndexOf("58.com") > 0)) && Convert.IsDBNull(data.email) == false && data.email != null)
                        ExeTextToFileForLiePinAutoSave(strHtml, strHtmlFilenameSaveHtml, ref _strName1SaveHtml, false, data.email, ref strImg1FilenameSaveHtml, ref strImg2FilenameSaveHtml);
                    else
                        ExeTextToFileAutoSave(strHtml, strHtmlFilenameSaveHtml, ref _strName1SaveHtml, false);

                }


                // Both buffers are read from the same HTML file, so the annex receives those bytes
                // twice.
                SelsaRio.KeyWinControl.KeyShareData.GetFileBuffer(strHtmlFilenameSaveHtml, ref imgbyte1SaveHtml);
                SelsaRio.KeyWinControl.KeyShareData.GetFileBuffer(strHtmlFilenameSaveHtml, ref imgbyte2SaveHtml);

                // The same marker test is repeated here, because only that converter can have
                // filled the two image names.
                if (((strHtml.IndexOf("猎聘") > 0) || (strHtml.IndexOf("www.51jingying.com") > 0) || (strHtml.IndexOf("58同城") > 0 && strHtml.IndexOf("58.com") > 0)) && Convert.IsDBNull(data.email) == false && data.email != null)
                {
                    if (strImg1FilenameSaveHtml.Trim() != "" || strImg2FilenameSaveHtml.Trim() != "")
                    {
                        // Single quotes are doubled before the names are inlined into the SQL, and
                        // iNewID is an int, so it is written without quotes.
                        strsql = "update zpresumeinfoautosave set A0118='" + strImg1FilenameSaveHtml.Replace("'", "''") + "',A0122='" + strImg2FilenameSaveHtml.Replace("'", "''") + "' where ID=" + iNewID.ToString();
                        da.ExecuteNonQuery(strsql);
                    }
                }
                // The annex save sets this ID, and it is then passed to the detail insert so the
                // detail row refers to that annex.
                int lAnnexAutoSaveID = 0;
                SaveZPResumeInfoAnnexOtherForLiepinAutoSave(iNewID.ToString(),
                                         "简历原件" + strA0101 + ".html",
                                         imgbyte1SaveHtml, imgbyte2SaveHtml, ref lAnnexAutoSaveID, _strName1SaveHtml);

                if (strHtml != "")
                {
                    if (strFileName1SaveHtml.IndexOf("NV") == 0)
                    {
                        // Only an exact originname match selects the double-insert variant; a null
                        // or different name falls through to the temp-flag variant.
                        if (data.originname != null && data.originname == "简历正文") InsertZPResumeInfo_3DoubleAutoSave(iNewID.ToString(), strExe, strHtml, lAnnexAutoSaveID);
                        else InsertZPResumeInfo_3And4And5HaveTempFlagAutoSave(iNewID.ToString(), strExe, strHtml, lAnnexAutoSaveID);
                    }
                    else
                    {
                        InsertZPResumeInfo_45AutoSave(iNewID.ToString(), strHtml, lAnnexAutoSaveID);
                    }
                }
                // The first name stands alone and later names are appended after a comma, so the
                // list never has a leading comma.
                if (returnString == "")
                {
                    returnString = strFileName1SaveHtml;
                }
                else
                {
                    returnString = returnString + "," + strFileName1SaveHtml;
                }

            }
            struuidname = returnString;

            string filename = returnString;
            // The joined names go unescaped into the fragment of the candidate page URL.
            string returnUrl = string.Format("/candidate#add!file={0}", filename);
            return new BaseEntity<string, string>() { status = true, data = returnUrl, message = "已导入到系统" };


        }
    }
}
