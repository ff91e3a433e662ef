/*
 * Saves a parsed resume that has work entries through the auto-save path. If that yields a key, it
 * adds a candidate record with that key. If only an auto-save row id came back, it fetches phone
 * and email by OCR for some flag values and writes them into that row with SQL. Every path returns
 * true.
 */
using ASPOSEWORD = Aspose.Words;
using System;
using System.Drawing.Text;
using System.Web;
using System.Web.UI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Tesseract;
using ASPOSECELLS = Aspose.Cells;
using ASPOSEWORDS = Aspose.Words;
using Microsoft.CSharp;
using System.Web.Services;

using LsDataAccess;
using PribeTor;


namespace SelsaRio.Logic
{
    /// <summary>
    /// FileLogic 的摘要说明
    /// 文件相关的操作
    /// </summary>
    public partial class FileLogic : BaseLogic
    {
        /// <summary>
        /// 候选人解析
        /// </summary>
        /// <param name="data">Context.Request.Form</param>
        /// <returns></returns>      
        private object ExeBee(object data, FlagFoxmailResumeAnanly ffr, int fromFlag, int iFlag)
        {
            // Without work entries, nothing is saved.
            if (ffr.alWork != null && ffr.alWork.Count > 0)
            {
                TDataAccess oDA = new TDataAccess();
                string strSQLUpdate = "";
                int AutoSaveId = 0;

                //先提交人才保存
                int rsFlagadd= AddByPlugCRXAutoSave(ffr, fromFlag, ref AutoSaveId, "");

                // A positive result is passed to AddCandidateAutoSave as the saved record's key,
                // and its result string is discarded.
                if (rsFlagadd > 0)
                {
                    string strResult45 = "";
                    this.AddCandidateAutoSave((dynamic)data, ref strResult45, rsFlagadd, ffr.Pusernamejob); 
                }
                else
                {
                    //不存在主键情况下
                    if (AutoSaveId > 0)
                    {                   
                        string strOCRPhone = "";
                        string strOCEMail = "";

                        // Only flags 5, 201605 and 13 go on to OCR; the auto-save row already
                        // exists for all other flags.
                        if (iFlag != 5 && iFlag != 201605 && iFlag != 13)
                        {
                            return true;
                        }

                        if (((dynamic)data).email != null)
                        {
                            this.GetOCRPhoneAndEMail(iFlag, ((dynamic)data).email, ref strOCRPhone, ref strOCEMail);
                        }
                        // These are set even when the email was null, which leaves both as empty
                        // strings.
                        ffr.Pphone51job = strOCRPhone;
                        ffr.Pemail = strOCEMail; 

                        strSQLUpdate = ""; //更改AutoSaveId手机号码

                        if (strOCRPhone.Trim() != "")
                        {
                            // Single quotes are doubled to escape the value. Both updates join
                            // into one batch that runs once below.
                            strSQLUpdate = strSQLUpdate + " update zpresumeinfoAutoSave set A0118='" + strOCRPhone.Replace("'", "''") + "' where id= " + AutoSaveId.ToString();
                        }

                        if (strOCEMail.Trim() != "")  //更改AutoSaveId的邮箱
                        {
                            strSQLUpdate = strSQLUpdate + " update zpresumeinfoAutoSave set A0122='" + strOCEMail.Replace("'", "''") + "' where id= " + AutoSaveId.ToString();
                        }

                        // No query runs when neither value was found.
                        if (strSQLUpdate.Trim() != "")
                        {
                            oDA.ExecuteNonQuery(strSQLUpdate);
                        }
                    }
                }
            }

            return true;
        }
    }
}
