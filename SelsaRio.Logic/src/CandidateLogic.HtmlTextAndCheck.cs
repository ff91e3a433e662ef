/*
 * Lets users edit a resume's HTML body, read that body back from stored annex bytes, and look up
 * existing resumes by email, mobile or WeiXin value. SaveResumeHtmlText takes one of two paths. If
 * the cleaned text starts with the marker 标准化简历, it deletes the stored body. Otherwise it backs up
 * the current annex once through SaveResumeBackup, then writes the new HTML through ExeSave.
 * GetResumeHtmlText spends a per-user daily copy quota kept in ZPSS1 before decoding the annex
 * with the stored or requested encoding. Check and CheckOpen both run a single-ID lookup against
 * ZPResumeInfo but shape the result differently.
 */
using SelsaRio.Entity.ConvertModels;
using SelsaRio.Entity.PageModels;
using LsDataAccess;
using PribeTor;
using System;
using System.Linq;
using System.Text;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 人才操作
    /// </summary>
    public partial class CandidateLogic : BaseLogic
    {
        /// <summary>
        /// 保存前端可编辑的Html文本
        /// </summary>
        public object SaveResumeHtmlText(dynamic data)
        {
            TDataAccess ZPResume = new TDataAccess();
            string strSQL = "";
            string strID = "0";
            string sourceHtml = "";
            // A missing id leaves "0", which passes the parse below; a missing content leaves an
            // empty string.
            if (data.id != null) strID = (string)data.id;
            if (data.content != null) sourceHtml = data.content;

            long lID;
            // lID is not used after this check; strID itself is concatenated into every statement
            // below.
            if (!long.TryParse(strID, out lID))
            {
                return new { success = false, msg = "简历编号无效,不能保存" };
            }

            ClearHtml clear = new ClearHtml();
            // The cleaned text is used only for the two tests below; the raw sourceHtml is what
            // gets saved.
            string rHtml = clear.parsehtml(sourceHtml);

            // Text that begins with the marker, ignoring leading whitespace, takes the delete path
            // instead of a save.
            if (rHtml.Trim().IndexOf("标准化简历") == 0)
            {
                strSQL = "select Content from zpresumeinfo_3 where resumeid=" + strID.ToString();
                object val = ZPResume.ExecuteScalar(strSQL);
                // The stored content must contain the marker after its first character (IndexOf >
                // 0). Null, DBNull or content without that match changes nothing, and the method
                // still returns success.
                if (!Convert.IsDBNull(val) && val != null && val.ToString().IndexOf("标准化简历") > 0)
                {
                    // The statements are joined with spaces into one batch, so the four deletes
                    // and the note insert go through a single ExecuteNonQuery call.
                    strSQL = "delete from zpresumeinfo_3 where ResumeID=" + strID.ToString();
                    strSQL = strSQL + " delete from zpresumeinfo_4 where ResumeID=" + strID.ToString();
                    strSQL = strSQL + " delete from zpresumeinfo_annex where ZPResumeInfo_ID=" + strID.ToString();
                    strSQL = strSQL + " delete from ZPResumeInfo_Annex_Read where ZPResumeInfo_ID=" + strID.ToString();
                    strSQL = strSQL + " insert into ZPResumeInfo_Note (ResumeID,Flag,LastUser,LastDate) select " + strID.ToString() + ",'修改简历'," + user.UserID.ToString() + ",getdate() ";
                    if (ZPResume.ExecuteNonQuery(strSQL))
                    {
                        // CreA runs only when ExecuteNonQuery reports true.
                        CreA(strID.ToString());
                    }
                }
            }
            else
            {
                // An edit with no visible text is rejected before any backup or write happens.
                if (rHtml.Trim() == "")
                {
                    return new { success = false, msg = "当前正文内容是空,不能保存" };
                }
                // The backup must run before ExeSave, while the annex and ZPResumeInfo_3 rows
                // still hold the pre-edit values.
                SaveResumeBackup(strID);
                ExeSave(strID, (sourceHtml.Replace("标准化简历", "") + "<body></body>&nbsp;&nbsp;"), "htm");
            }

            // Failures inside ExeSave and SaveResumeBackup are caught there, so they never change
            // this result.
            return new { success = true, msg = "保存成功" };
        }
        /// <summary>
        /// Writes one edit to three stores: cleaned text to ZPResumeInfo_3, raw HTML to
        /// ZPResumeInfo_4, and gb2312 bytes to the annex via TZPShareData, plus a note row. An
        /// exception stops the remaining steps silently, so earlier updates may stand while later
        /// ones are skipped.
        /// </summary>
        private void ExeSave(string strID, string sourceHtml, string strFileType)
        {
            try
            {
                TDataAccess _TDataAccess = new TDataAccess();
                string strSQL = "";

                ClearHtml _ClearHtml = new ClearHtml();
                string resumehtml1 = _ClearHtml.parsehtml(sourceHtml);

                //简历层
                strSQL = " update ZPResumeInfo_3 set Content=@Content where ResumeID=" + strID.ToString();
                System.Data.SqlClient.SqlCommand sc = new System.Data.SqlClient.SqlCommand(strSQL);
                System.Data.SqlClient.SqlParameter pars = sc.Parameters.Add("@Content", System.Data.SqlDbType.Text);
                // Content goes in as a Text parameter, and single quotes are still swapped for ’
                // in both copies.
                pars.Value = resumehtml1.Replace("'", "’");
                _TDataAccess.ExecuteNonQuery(sc);

                //简历层
                strSQL = " update ZPResumeInfo_4 set Content=@Content where ResumeID=" + strID.ToString();
                sc = new System.Data.SqlClient.SqlCommand(strSQL);
                pars = sc.Parameters.Add("@Content", System.Data.SqlDbType.Text);
                pars.Value = sourceHtml.Replace("'", "’");
                _TDataAccess.ExecuteNonQuery(sc);

                strSQL = " insert into ZPResumeInfo_Note (ResumeID,Flag,LastUser,LastDate) values (" + strID.ToString() + ",'修改简历原件内容'," + user.UserID.ToString() + ",getdate())";
                _TDataAccess.ExecuteNonQuery(strSQL);

                byte[] byContent = null;

                // The unicode charset meta tag is rewritten to gb2312 to match the bytes produced
                // next. The match is exact and case-sensitive, and it is skipped when the tag sits
                // at position 0.
                if (sourceHtml.IndexOf("<META http-equiv=Content-Type content=\"text/html; charset=unicode\">") > 0)
                {
                    sourceHtml = sourceHtml.Replace("<META http-equiv=Content-Type content=\"text/html; charset=unicode\">",
                        "<META http-equiv=Content-Type content=\"text/html; charset=gb2312\">");
                }
                // These bytes are read back by GetResumeHtmlText, which uses Encoding.Default
                // unless EncodingType or its code argument says UTF-8 or Unicode.
                byContent = System.Text.Encoding.GetEncoding("gb2312").GetBytes(sourceHtml);
                TZPShareData.UpdateZPResumeInfoAnnexAndDeleteAnnexRead(strID.ToString(), byContent);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Copies the annex and ZPResumeInfo_3 rows into their backup tables only when no backup
        /// exists for this id, so the first saved version is kept. Errors are caught and ignored,
        /// and the save goes ahead without a backup.
        /// </summary>
        private void SaveResumeBackup(string strID)
        {
            try
            {
                TDataAccess _TDataAccess = new TDataAccess();
                string strSQL = "";

                strSQL = "select count(ZPResumeInfo_ID) from ZPResumeInfo_Annex_Backup where ZPResumeInfo_ID=" + strID.ToString();
                // count() always returns a row, so the scalar parses; 0 means no backup yet.
                int iTemp = int.Parse(_TDataAccess.ExecuteScalar(strSQL).ToString());
                if (iTemp == 0)
                {
                    strSQL = "insert into ZPResumeInfo_Annex_Backup (ZPResumeInfo_ID,Annex,EncodingType,AnnexType) select ZPResumeInfo_ID,Annex,EncodingType,AnnexType from ZPResumeInfo_Annex where ZPResumeInfo_ID=" + strID.ToString();
                    strSQL = strSQL + " insert into ZPResumeInfo_3_Backup (ResumeID,Content) select ResumeID,Content from ZPResumeInfo_3 where Resumeid=" + strID.ToString();
                    _TDataAccess.ExecuteNonQuery(strSQL);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 新增简历时，语言能力需必填
        /// </summary>
        public object GetResumeHtmlTextEncoding(int id, string code)
        {
            // Returns a fixed success object; neither id nor code is read.
            return new { success = true, data = "", msg = "新增简历时，语言能力必填" };
        }

        /// <summary>
        /// 获取可编辑的简历Html文本
        /// </summary>
        public object GetResumeHtmlText(string id, string code)
        {
            //单独控制呈现人员修改呈现资料的权限
            if (GlobalView.GetModifyCVHtmlFlagParam() == "1" && !TWebUser.HaveRight("11050230", user.UserID))
            {
                // Null here is distinct from the empty string used for a bad id, a missing annex
                // or an xls annex.
                return null;
            }
            long lID;
            if (!long.TryParse(id, out lID))
            {
                return "";
            }
            TDataAccess ZPResume = new TDataAccess();
            string strSQL = "";
            string strEncodingType = "";
            string strAnnexType = "";
            byte[] byContent = null;

            bool bHadPermit = true;
            // A UserID of -99 skips the copy-permission lookup, so bHadPermit stays true.
            if (user.UserID != -99)
            {
                strSQL = "select min(CopyEnabled) from ZPActorResumeAssign where ActorID in (select ActorID from ySysActorAssign where A0188=" + user.UserID.ToString() + ")";
                object obCVCopyEnabledAssign = ZPResume.ExecuteScalar(strSQL);
                // The minimum is 2 only when no assigned actor has a lower CopyEnabled; for
                // example, values 1 and 2 give 1 and keep the permission.
                if (obCVCopyEnabledAssign != null && !Convert.IsDBNull(obCVCopyEnabledAssign) && obCVCopyEnabledAssign.ToString() == "2")
                {
                    bHadPermit = false;
                }
            }
            if (!bHadPermit)
            {
                object objTemp, objIsCopy;

                // CopyCount minus YJCopyCount for the user's row on the database date is the
                // remaining quota; 5 allowed and 5 used gives 0, which returns the limit message.
                strSQL = "select CopyCount-YJCopyCount from ZPSS1 where A0188=" + user.UserID + " and [Date]='" + TZPShareData.GetDataBaseDate() + "'";
                objTemp = ZPResume.ExecuteScalar(strSQL);
                if (objTemp != null && int.Parse(objTemp.ToString()) < 1)
                {
                    return "你今天能启用拷贝的简历数已经到达所授权的份数，如需增加请联系管理员确认。";
                }
                else
                {
                    // When no row exists for today, one is inserted with CopyCount set to the
                    // largest CopyCountWeb across the user's actors (0 when none). A quota under 1
                    // is refused right after that insert.
                    if (Convert.IsDBNull(objTemp) || objTemp == null)
                    {
                        objIsCopy = "0";
                        strSQL = "select isnull(max(isnull(CopyCountWeb,0)),0) from ZPActorResumeAssign where  ActorID in (select ActorID from ySysActorAssign where A0188=" + user.UserID + ")";
                        objIsCopy = ZPResume.ExecuteScalar(strSQL);
                        if (!Convert.IsDBNull(objIsCopy) && objIsCopy != null)
                        {
                            strSQL = "insert into ZPSS1 (A0188,Date,PhoneCount,LookCount,CopyCount,YJCopyCount) values (" + user.UserID + ",'" + DateTime.Now.ToString("yyyy-MM-dd") + "',0,0," + objIsCopy.ToString() + ",0)";
                            ZPResume.ExecuteNonQuery(strSQL);
                            if (int.Parse(objIsCopy.ToString()) < 1)
                            {
                                return "你今天能启用拷贝的简历数已经到达所授权的份数，如需增加请联系管理员确认。";
                            }
                        }
                    }

                    // Each granted read counts one copy and logs a row in ZPSS1_2 before the annex
                    // is read, so the quota is spent even if no annex is found.
                    strSQL = " update ZPSS1 set YJCopyCount=YJCopyCount+1 where A0188=" + user.UserID + " and [Date]='" + TZPShareData.GetDataBaseDate() + "'";
                    strSQL = strSQL + " insert into ZPSS1_2 (ResumeID,A0188,CopyTime,HighLightString) values (" + id + "," + user.UserID + ",getdate(),'')";
                    ZPResume.ExecuteNonQuery(strSQL);
                }
            }

            strSQL = "select Annex,isnull(EncodingType,'') EncodingType,isnull(AnnexType,'') AnnexType from ZPResumeInfo_Annex where ZPResumeInfo_ID=" + id.ToString();
            var drAnnex = ZPResume.ExecuteReader(strSQL);
            // If several annex rows match, the last one read wins; with none, byContent stays
            // null.
            while (drAnnex.Read())
            {
                byContent = (byte[])drAnnex["Annex"];
                strEncodingType = drAnnex["EncodingType"].ToString();
                strAnnexType = drAnnex["AnnexType"].ToString();
            }
            drAnnex.Close();
            ZPResume.Close();

            if (byContent == null) return "";

            if (strAnnexType == "xls")
            {
                return "";
            }

            // A non-blank code overrides the stored type; for example, code "UTF-8" decodes bytes
            // stored as Unicode with UTF8.
            if (code.Trim() != "") strEncodingType = code.Trim();

            string strText = "";
            // In the UTF-8 and Unicode branches, one fixed size style is also replaced with zero
            // width and height; the Default branch returns the text as decoded.
            if (strEncodingType == "UTF8" || strEncodingType == "UTF-8")
                strText = System.Text.Encoding.UTF8.GetString(byContent).Replace("width:81.05pt;height:97.1pt", "width:0pt;height:0pt");
            else if (strEncodingType == "Unicode")
                strText = System.Text.Encoding.Unicode.GetString(byContent).Replace("width:81.05pt;height:97.1pt", "width:0pt;height:0pt");
            else
            {
                strText = System.Text.Encoding.Default.GetString(byContent);
            }
            return strText;
        }

        /// <summary>
        /// 新增简历时查重（邮箱|手机号|微信，确保开启权限页面的数据一致性）
        /// </summary>
        public object Check(Check check)
        {
            //编码定义了不同类型，可以根据不同类型查找（目前应用于新增简历时判断邮箱或手机是否重复，重复进入人才详情页查看）
            TDataAccess ZPResume = new TDataAccess();
            string strSQL = "";
            string strValue = "";
            if (check.value != null) strValue = check.value + "";
            // Each type applies its own minimum check. linkedin always returns false, and an
            // unknown type leaves strSQL empty before ExecuteScalar.
            switch (check.type)
            {
                case "email":
                    if (strValue.IndexOf("@") < 0) { return new { success = false, data = new { } }; }
                    if (strValue.Trim().Length < 6) { return new { success = false, data = new { } }; }
                    strSQL = "select ID from ZPResumeInfo where A0122='" + strValue.Replace("'", "''") + "' and isnull(active,1)<>0";
                    break;
                case "mobile":
                    if (strValue.Trim().Length < 11) { return new { success = false, data = new { } }; }
                    // With the mobile flag at 1, the number is matched against A0118 or A0116;
                    // otherwise only A0118 is checked.
                    if (GlobalView.GetMobileCheckFlagParam() == "1")
                    {
                        strSQL = "select ID from ZPResumeInfo where (A0118='" + strValue.Replace("'", "''") + "'" + " or " + "A0116='" + strValue.Replace("'", "''") + "') and isnull(active,1)<>0";
                    }
                    else
                    {
                        strSQL = "select ID from ZPResumeInfo where A0118='" + strValue.Replace("'", "''") + "' and isnull(active,1)<>0";
                    }
                    break;
                case "linkedin":
                    return new { success = false, data = new { } };
                case "wx":
                    if (strValue.Trim().Length < 6) { return new { success = false, data = new { } }; }
                    strSQL = "select ID from ZPResumeInfo where WeiXin='" + strValue.Replace("'", "''") + "' and isnull(active,1)<>0";
                    break;
                default:
                    break;
            }
            //设置开启权限的数据规则：1.除了查看全部，如果不是自己简历则开起按钮不可见（目前用于新增简历时判断邮箱或手机是否重复）
            object valInt = ZPResume.ExecuteScalar(strSQL);
            // Only the first column of the first row is used, so duplicate matches yield a single
            // ID.
            if (!Convert.IsDBNull(valInt) && valInt != null)
            {
                SelsaRio.Entity.PageModels.Candidate canditate = GlobalCandidate.GetCandidateByID(int.Parse(valInt + ""));
                var yesOrNo = "yes";
                // msg becomes "no" only when the flag is 1 and the candidate's owner is another
                // user; owner 12 viewed by user 12 stays "yes".
                if (GlobalView.GetCheckOperationFlagParam() == "1")
                {
                    if (canditate.owner.id != user.UserID)
                    {
                        yesOrNo = "no";
                    }
                }
                return new { success = true, data = canditate, msg = yesOrNo };
            }
            return new { success = false, data = new { } };
        }
        /// <summary>
        /// 判断是否开放权限(目前个人和信息部门用的)
        /// </summary>
        public object CheckOpen(Check check)
        {
            // With the flag at 0 this returns the bare number 0 rather than the object shape used
            // below, so callers must handle both.
            if (GlobalView.GetHRAndSelfLoginFlagParam() == "0")
            {
                return 0;
            }
            TDataAccess ZPResume = new TDataAccess();
            string strSQL = "";
            string strValue = "";
            if (check.value != null) strValue = check.value + "";
            switch (check.type)
            {
                case "email":
                    // Unlike Check, email has no length minimum, mobile matches only A0118, and wx
                    // has no case.
                    if (strValue.IndexOf("@") < 0) { return new { success = false, data = new { } }; }
                    strSQL = "select ID from ZPResumeInfo where A0122='" + strValue.Replace("'", "''") + "' and isnull(active,1)<>0";
                    break;
                case "mobile":
                    if (strValue.Trim().Length < 11) { return new { success = false, data = new { } }; }
                    strSQL = "select ID from ZPResumeInfo where A0118='" + strValue.Replace("'", "''") + "' and isnull(active,1)<>0";
                    break;
                case "linkedin":
                    return new { success = false, data = new { } };
                default:
                    break;
            }
            object valInt = ZPResume.ExecuteScalar(strSQL);
            if (!Convert.IsDBNull(valInt) && valInt != null)
            {
                // The raw scalar ID is returned without loading the candidate; a miss returns data
                // 0.
                return new { success = true, data = valInt, msg = new { } };
            }
            return new { success = false, data = 0, msg = new { } };
        }
    }
}
