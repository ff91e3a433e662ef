/*
 * Imports one or more resume HTML pages into the system for the candidate numbered iNewID. For
 * each HTML string in the dynamic data.html, it collapses a fixed side panel by rewriting an
 * inline style to zero width. When iFlag asks for it, it also writes the phone and email values
 * after their labels. The page is then saved to a uniquely named .html file, read back as bytes,
 * stored as an annex, and inserted as a resume record. At the end it reports success, returning a
 * candidate-add route that carries the comma-joined values, which are also copied into
 * struuidname.
 */
using SelsaRio.Core;
using SelsaRio.Entity;
using LsDataAccess;
using System;

namespace SelsaRio.Logic
{
    public partial class FileLogic : BaseLogic
    {
        #region 导入到系统

        /// <summary>
        /// data is read dynamically, so it must expose html (strings), flag and originname, or
        /// member access fails at run time; phone51job and email are used only when iFlag is 5 or
        /// 201605.
        /// </summary>
        public BaseEntity<string, string> AddCandidateForZPResumeInfo(int iFlag, object data, ref string struuidname, int iNewID, string phone51job, string email)
        {
            string str = "";
            dynamic info = data;
            foreach (string html in info.html)
            {
                TDataAccess tdataAccess = new TDataAccess();
                string text = html;
                // The replacement matches only that exact style string; a page whose style differs
                // even slightly passes through unchanged.
                if (info.flag != null && info.flag != "")
                {
                    text = text.Replace("width: 200px;border: 1px solid gray;border-radius: 3px;position: fixed;z-index: 8000;top: 80px;right: 0;overflow-x: hidden;background: #fff;font-size: 12px;", "width: 0px;border: 0px solid gray;border-radius: 3px;position: fixed;z-index: 8000;top: 80px;right: 0;overflow-x: hidden;background: #fff;font-size: 12px;");
                }
                else
                {
                    text = text.Replace("width: 300px;height: 100%;position: fixed;top: 0;right: 0;border: 1px solid #ddd;background: #fff;z-index: 9999;box-shadow: -4px 4px 3px #ddd;", "width: 0px;height: 0px;position: fixed;top: 0;right: 0;border: 1px solid #ddd;background: #fff;z-index: 9999;box-shadow: -4px 4px 3px #ddd;");
                }
                // text keeps the page with only the panel collapsed, while text2 also gets the
                // contact values; the insert calls receive one or both.
                string text2 = text;
                string text3 = "";
                byte[] array = null;
                byte[] array2 = null;
                string text4 = "";
                // A fresh Guid per page stops pages in one batch from overwriting each other's
                // file.
                string text5 = AppDomain.CurrentDomain.BaseDirectory + "file\\" + Guid.NewGuid().ToString() + ".html";
                
                if (iFlag == 5)
                {
                    // Each value follows its label, so "E-mail:" becomes "E-mail:" + email, and
                    // the telphone and email elements get width=0.
                    text2 = text2.Replace("联系电话：", "联系电话：" + phone51job).Replace("Cell/Telephone:", "Cell/Telephone:" + phone51job).Replace("class=\"telphone\"", "class=\"telphone\" width=0 ");
                    text2 = text2.Replace("电子邮件：", "电子邮件：" + email).Replace("E-mail:", "E-mail:" + email).Replace("class=\"email\"", "class=\"email\" width=0 ");
                }
                else if (iFlag == 201605)
                {
                    text2 = text2.Replace("求职状态：", "求职状态：" + phone51job).Replace("Cell/Telephone:", "Cell/Telephone:" + phone51job).Replace("class=\"telphone\"", "class=\"telphone\" width=0 ");
                    text2 = text2.Replace("电子邮件：", "电子邮件：" + email).Replace("E-mail:", "E-mail:" + email).Replace("class=\"email\"", "class=\"email\" width=0 ");
                }
                ExeTextToFileAutoSave(text2, text5, ref text4, false);
                // Both buffers come from the file written just above, so that write must come
                // first.
                SelsaRio.KeyWinControl.KeyShareData.GetFileBuffer(text5, ref array);
                SelsaRio.KeyWinControl.KeyShareData.GetFileBuffer(text5, ref array2);

                int badd = 0;
                // badd is filled by reference here and then passed on to the insert call below.
                SaveZPResumeInfoAnnexOtherForLiepin(iNewID.ToString(), "简历原件.html", array, array2, ref badd, text4);
                if (text2 != "")
                {
                    if (text3.IndexOf("NV") == 0)
                    {
                        if (info.originname != null && info.originname == "简历正文")
                        {
                            InsertZPResumeInfo_3Double(iNewID.ToString(), text, text2, badd);

                        }
                        else
                        {
                            InsertZPResumeInfo_3And4And5HaveTempFlagAutoSave(iNewID.ToString(), text, text2, badd);
                        }
                    }
                    else
                    {
                        InsertZPResumeInfo_45ForZPResumeInfo(iNewID.ToString(), text2, badd);
                    }
                }
                // The comma goes in only from the second page on, so one page yields no separator.
                if (str == "")
                {
                    str = text3;
                }
                else
                {
                    str = str + "," + text3;
                }
            }
            struuidname = str;
            string str2 = str;
            string data2 = string.Format("/candidate#add!file={0}", str2);
            return new BaseEntity<string, string>
            {
                status = true,
                data = data2,
                message = "已导入到系统"
            };

        }
        #endregion
    }
}
