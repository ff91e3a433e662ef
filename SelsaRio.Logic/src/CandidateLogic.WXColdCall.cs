/*
 * Pulls candidate records from a remote web service and merges them into the local resume tables.
 * GetWXCC first makes sure a SystemGUID row exists in ysysparams, then passes that value to one of
 * two service calls, chosen by GlobalView.GetWXProjectFlagParam(). It splits the reply into
 * '^'-separated records of '~'-separated positional fields, and matches each record to an existing
 * resume by phone, then by email. Unmatched records become new resumes, while matched ones are
 * updated in place. Either way a record with a numeric project id is linked to that project.
 * GetResumeFolderInCntFlagParam is a separate check on a configured per-folder resume limit.
 */
using System;
using System.Net.Mail;
using System.Text.RegularExpressions;
using System.Data;
using System.Linq;
using SelsaRio.Entity;
using LsDataAccess;
using log4net;
using log4net.Config;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ThoughtWorks.QRCode.Codec;
using LsDataAccess;
using System.Web;
using System.Runtime.Caching;
using System.Linq.Expressions;

namespace SelsaRio.Logic
{
    public partial class CandidateLogic : BaseLogic
    {

        /// <summary>
        /// Returns false only when a per-folder limit is configured and the folder already holds
        /// more resumes than that limit; otherwise it returns true.
        /// </summary>
        private bool GetResumeFolderInCntFlagParam(string strFolderID)
        {
            bool bRtn = true;

            TDataAccess DataAccess = new TDataAccess();
            string strSql = "";

            // The limit is read from the EditFormat column of the ResumeFolderInCnt parameter row,
            // not from paramvalue.
            strSql = "select isnull(EditFormat,0) from ysysparams where paramname='ResumeFolderInCnt'";
            object objParamValue = DataAccess.ExecuteScalar(strSql);

            int InCnt = 0;
            // If the row is missing, ExecuteScalar gives null and InCnt stays 0. A DBNull, empty
            // or non-numeric value also leaves InCnt at 0.
            if (!Convert.IsDBNull(objParamValue) && objParamValue != null && objParamValue.ToString() != "" && TWebShareData.IsNum(objParamValue.ToString()))
            {
                InCnt = int.Parse(objParamValue.ToString());
            }

            // A limit of 0 turns the check off, so the method returns true without counting.
            if (InCnt != 0)
            {
                // isnull(folderid,'') lets a null or empty strFolderID count the resumes whose
                // folderid is null or empty. Single quotes are doubled before the value is placed
                // in the SQL text.
                strSql = "select count(1) from zpresumeinfo where isnull(folderid,'')='" + (strFolderID ?? "").Replace("'", "''") + "'";
                int iCnt = int.Parse(DataAccess.ExecuteScalar(strSql).ToString());
                // The comparison is strictly greater-than. With a limit of 500, a count of 500
                // returns true and a count of 501 returns false.
                if (iCnt > InCnt)
                {
                    bRtn = false;
                }
            }

            return bRtn;
        }

        public void AddCandidateWX(dynamic cd)
        {
            if (cd.openid != null && cd.openid != "")
            {
            }
        }

        /// <summary>
        /// Both branches follow the same steps: get or create the SystemGUID, call the service,
        /// parse the records, then insert or update resumes. They differ in the service method
        /// called, in the number of fields per record, and in which columns are filled. iCount
        /// counts only newly inserted resumes, not updated ones.
        /// </summary>
        public object GetWXCC()
        {
            int iCount = 0;

            try
            {

                // "1" selects the twelve-field format from GetWXColdCall1. Any other value selects
                // the nine-field format from GetWXColdCall.
                if (GlobalView.GetWXProjectFlagParam() == "1")
                {

                    TDataAccess DataAccess = new TDataAccess();
                    string strSql = "";

                    // The SystemGUID is sent to the service as the identifier for this
                    // installation, so it must exist before the call is made.
                    strSql = "select isnull(paramvalue,'') from ysysparams where paramname='SystemGUID'";
                    object objGUID = DataAccess.ExecuteScalar(strSql);
                    if (!Convert.IsDBNull(objGUID) && objGUID != null && objGUID.ToString() != "")
                    {
                        // When the stored value equals this fixed GUID, it is replaced with a
                        // freshly generated one and saved. The new value is then used for the
                        // service call.
                        if (objGUID.ToString() == "87597b10-dd26-42d4-8c6c-705d75ec6e15")
                        {
                            Guid GUID1 = System.Guid.NewGuid();
                            objGUID = GUID1.ToString();
                            strSql = "update ysysparams set paramvalue='" + objGUID.ToString() + "' where paramname='SystemGUID'";
                            DataAccess.ExecuteNonQuery(strSql);
                        }
                    }
                    else
                    {
                        // When no usable SystemGUID row is found, a new GUID is generated and
                        // inserted as that row.
                        Guid GUID2 = System.Guid.NewGuid();
                        objGUID = GUID2.ToString();
                        strSql = "insert into ysysparams (paramname,paramvalue) values ('SystemGUID','" + objGUID.ToString() + "')";
                        DataAccess.ExecuteNonQuery(strSql);
                    }

                    // Any failure in this call or in splitting its reply reaches the outer catch.
                    // The method then still returns the count of records inserted before the
                    // failure.
                    SelsaRio.Logic.WebReference.Service1 ws = new SelsaRio.Logic.WebReference.Service1();
                    string strJson = ws.GetWXColdCall1(objGUID.ToString());

                    // Each '^'-separated chunk is one candidate. Blank chunks, such as the one
                    // after a trailing '^', are skipped by the Trim check below.
                    string[] strSplit = strJson.Split('^');
                    foreach (string strSplit1 in strSplit)
                    {
                        // Each record has its own try block, so a record that throws is skipped
                        // and the loop moves on to the next one.
                        try
                        {

                            if (strSplit1.Trim() != "")
                            {

                                int iSet = 0;

                                string realname = "";
                                string tel = "";
                                string email = "";
                                string company = "";
                                string position = "";
                                string updatetime = "";
                                string tjname = "";
                                string tjphone = "";
                                string projectId = "";
                                string currentresidence = "";
                                string profession = "";
                                string functions = "";

                                // Fields are assigned by position. "Ann~555~~Acme" sets realname
                                // to Ann, tel to 555, email to empty and company to Acme, and
                                // leaves every later field "". Fields past the twelfth are
                                // ignored.
                                string[] strSplits = strSplit1.Split('~');
                                foreach (string strSplits1 in strSplits)
                                {
                                    iSet++;
                                    if (iSet == 1)
                                    {
                                        realname = strSplits1;
                                    }
                                    else if (iSet == 2)
                                    {
                                        tel = strSplits1;
                                    }
                                    else if (iSet == 3)
                                    {
                                        email = strSplits1;
                                    }
                                    else if (iSet == 4)
                                    {
                                        company = strSplits1;
                                    }
                                    else if (iSet == 5)
                                    {
                                        position = strSplits1;
                                    }
                                    else if (iSet == 6)
                                    {
                                        updatetime = strSplits1;
                                    }
                                    else if (iSet == 7)
                                    {
                                        tjname = strSplits1;
                                    }
                                    else if (iSet == 8)
                                    {
                                        tjphone = strSplits1;
                                    }
                                    else if (iSet == 9)
                                    {
                                        projectId = strSplits1;
                                    }
                                    else if (iSet == 10)
                                    {
                                        currentresidence = strSplits1;
                                    }
                                    else if (iSet == 11)
                                    {
                                        profession = strSplits1;
                                    }
                                    else if (iSet == 12)
                                    {
                                        functions = strSplits1;
                                    }
                                 }

                                // objResumeID starts at 1 but is only used after a lookup or
                                // insert has overwritten it. If both tel and email are empty,
                                // IsExist stays false and the insert path sets it.
                                bool IsExist = false;
                                object objResumeID = 1;

                                // Phone number (A0118) is the first match key, and an exact string
                                // match is required.
                                if (tel != null && tel != "")
                                {
                                    strSql = "select id from zpresumeinfo where A0118='" + tel.Replace("'", "''") + "'";
                                    objResumeID = DataAccess.ExecuteScalar(strSql);
                                    if (!Convert.IsDBNull(objResumeID) && objResumeID != null)
                                    {
                                        IsExist = true;
                                    }
                                }

                                // Email (A0122) is tried only when the phone lookup found nothing.
                                // A record matching by both therefore resolves to the phone match.
                                if (email != null && email != "" && !IsExist)
                                {
                                    strSql = "select id from zpresumeinfo where A0122='" + email.Replace("'", "''") + "'";
                                    objResumeID = DataAccess.ExecuteScalar(strSql);
                                    if (!Convert.IsDBNull(objResumeID) && objResumeID != null)
                                    {
                                        IsExist = true;
                                    }
                                }

                                // No match means a new resume is created; otherwise the matched
                                // row is updated below.
                                if (!IsExist)
                                {
                                    // The batch ends with SELECT @@IDENTITY, so ExecuteScalar
                                    // returns the new resume's id. CreUser is -99, and both RDate
                                    // and A0117 get the current local time.
                                    strSql = "insert into zpresumeinfo (CVSource,CVType,A0122,A0118,A0101,MPC,F4,F4ID,A0206,A0209,A02031,A0203,A0204BM,A0204,WorkCount,A0112,A0202,A01099,Nationality,A0110,PX1,A0116,email1,School,A0124,LastRemark,F2,A0103,Address,A9901,CreUser,RDate,A0117,Active,Status,tjname,tjphone) " +
                                     " values ('微信',3,'" + email.Replace("'", "''") + "','" + tel.Replace("'", "''") + "','" + realname.Replace("'", "''") + "',0,'" + company.Replace("'", "''") + "',0,'" + position.Replace("'", "''") + "','','','','','',1,'','',0,'','" + currentresidence.Replace("'", "''") + "','" +
                                     profession.Replace("'", "''") + "','','','','','" + updatetime.Replace("'", "''") + "','','','','',-99,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") +
                                     "',1,0,'" + tjname.Replace("'", "''") + "','" + tjphone.Replace("'", "''") + "') ; SELECT @@IDENTITY ";
                                    objResumeID = DataAccess.ExecuteScalar(strSql);
                                    // Only this branch writes a zpresumework row, copying company,
                                    // position and functions under the new resume id.
                                    strSql = "insert into zpresumework (ResumeID,Company,F1,F5) values (" + objResumeID.ToString() + ",'" + company.Replace("'", "''") + "','" + position.Replace("'", "''") + "','" + functions.Replace("'", "''") + "')";
                                    DataAccess.ExecuteNonQuery(strSql);

                                    // The counter rises even when no project link follows, so it
                                    // reflects inserted resumes only.
                                    iCount++;
                                    // A project link is made only for a non-empty, non-zero,
                                    // all-digit id. Because only digits get through, projectId can
                                    // be concatenated into the SQL unquoted.
                                    if (!Convert.IsDBNull(objResumeID) && objResumeID != null && projectId != "" && projectId != "0" && Regex.IsMatch(projectId, "^[0-9]+$"))
                                    {

                                        // The new link row gets status 1 and user -99. Its own
                                        // identity id is read back but is not used afterwards.
                                        strSql = "insert into keyprojectresume (pid,rid,status,lastdate,lasta0188,lastupdatedate) values (" + projectId + "," + objResumeID.ToString() + ",1,getdate(),-99,getdate()) ; SELECT @@IDENTITY";
                                        int iKeyProjectRID = int.Parse(DataAccess.ExecuteScalar(strSql).ToString());

                                        // The shortlist note and the ProCnt update are sent as one
                                        // batch separated by a space. A fresh resume has exactly
                                        // this one project, so ProCnt is set directly to 1.
                                        strSql = " insert into keyprojectprnote (flag,pid,rid,type,modifyuser,modifydate) values (1," + projectId + "," + objResumeID.ToString() + ",'Shortlist',-99,getdate())";
                                        strSql += " update ZPResumeInfo set ProCnt=1 where ID=" + objResumeID.ToString();
                                        DataAccess.ExecuteNonQuery(strSql);
                                        // RefreshProjectCVCnt runs after the link rows are
                                        // written, so it sees the new candidate in the project.
                                        RefreshProjectCVCnt(projectId);

                                        // CreA is called only for new resumes that were also
                                        // linked to a project.
                                        this.CreA(objResumeID.ToString());

                                    }

                                }
                                else
                                {
                                    // Overwrites the matched resume's contact, company, position,
                                    // residence and profession fields with the incoming values,
                                    // including empty ones. It also sets ModifyUser to -99 and
                                    // A0117 to now.
                                    strSql = "update ZPResumeInfo set A0110='" + currentresidence.Replace("'", "''") + "',PX1='" + profession.Replace("'", "''") + "',CVSource='微信',A0122='" + email.Replace("'", "''") +
                                        "',A0118='" + tel.Replace("'", "''") + "',A0101='" + realname.Replace("'", "''") + "',F4='" + company.Replace("'", "''") + "',A0206='" + position.Replace("'", "''") + "',LastRemark='" + updatetime.Replace("'", "''") +
                                        "',ModifyUser=-99,A0117='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where id=" + objResumeID.ToString();
                                    // Project linking, the note row and content clean-up all
                                    // depend on this update reporting success.
                                    if (DataAccess.ExecuteNonQuery(strSql))
                                    {
                                        // Uses the same digit-only project id rule as the insert
                                        // path.
                                        if (projectId != "" && projectId != "0" && Regex.IsMatch(projectId, "^[0-9]+$"))
                                        {
                                            // Checks for an existing link first, so a repeated
                                            // import does not add a second keyprojectresume row
                                            // for the same project and resume.
                                            strSql = "select count(1) from keyprojectresume where pid=" + projectId + " and rid=" + objResumeID.ToString();
                                            int iCnt = int.Parse(DataAccess.ExecuteScalar(strSql).ToString());
                                            if (iCnt == 0)
                                            {
                                                strSql = "insert into keyprojectresume (pid,rid,status,lastdate,lasta0188,lastupdatedate) values (" + projectId + "," + objResumeID.ToString() + ",1,getdate(),-99,getdate()) ; SELECT @@IDENTITY";
                                                int iKeyProjectRID = int.Parse(DataAccess.ExecuteScalar(strSql).ToString());

                                                strSql = " insert into keyprojectprnote (flag,pid,rid,type,modifyuser,modifydate) values (1," + projectId + "," + objResumeID.ToString() + ",'Shortlist',-99,getdate())";
                                                // Unlike the insert path, an existing resume may
                                                // already belong to other projects. ProCnt is
                                                // therefore incremented, with isnull treating a
                                                // missing count as 0.
                                                strSql += " update ZPResumeInfo set ProCnt=isnull(ProCnt,0)+1 where ID=" + objResumeID.ToString();
                                                DataAccess.ExecuteNonQuery(strSql);
                                                RefreshProjectCVCnt(projectId.ToString());
                                            }
                                        }

                                        // Each successful update adds one note row with a fixed
                                        // Flag text, user -99 and the database time.
                                        strSql = "insert into ZPResumeInfo_Note (ResumeID,Flag,LastUser,LastDate) values (" + objResumeID.ToString() + ",'修改简历',-99,getdate())";
                                        DataAccess.ExecuteNonQuery(strSql);

                                        // Reads the stored content of the resume to decide whether
                                        // its derived content should be rebuilt.
                                        strSql = "select Content from zpresumeinfo_3 where resumeid=" + objResumeID.ToString();
                                        object objHtml = DataAccess.ExecuteScalar(strSql);
                                        // IndexOf(...) > 0 requires the marker text to appear
                                        // after the first character. Missing or DBNull content
                                        // skips the clean-up.
                                        if (!Convert.IsDBNull(objHtml) && objHtml != null && objHtml.ToString().IndexOf("标准化简历") > 0)
                                        {
                                            // Removes the content rows in zpresumeinfo_3 and
                                            // zpresumeinfo_4, the annex rows, and the other-annex
                                            // rows flagged ResumeContentFlag=1. The HtmlRead rows
                                            // are deleted before their parent rows, because the
                                            // subquery needs the parent ids to still exist. CreA
                                            // runs only if the whole batch succeeds.
                                            strSql = "delete from zpresumeinfo_3 where ResumeID=" + objResumeID.ToString();
                                            strSql += " delete from zpresumeinfo_4 where ResumeID=" + objResumeID.ToString();
                                            strSql += " delete from zpresumeinfo_annex where ZPResumeInfo_ID=" + objResumeID.ToString();
                                            strSql += " delete from ZPResumeInfo_Annex_Read where ZPResumeInfo_ID=" + objResumeID.ToString();
                                            strSql += " delete from ZPResumeInfo_Annex_Other_HtmlRead where AnnexOtherID in (select ID from ZPResumeInfo_Annex_Other where zpresumeinfo_id=" + objResumeID.ToString() + " and ResumeContentFlag=1)";
                                            strSql += " delete from zpresumeinfo_annex_other where zpresumeinfo_id=" + objResumeID.ToString() + " and ResumeContentFlag=1";
                                            if (DataAccess.ExecuteNonQuery(strSql))
                                            {
                                                this.CreA(objResumeID.ToString());
                                            }
                                        }
                                    }
                                }
 
                            }
                        }
                        catch (Exception ex)
                        {

                        }
                    }

                }
                else
                {

                    // The single-call branch repeats the same SystemGUID handling as above.
                    TDataAccess DataAccess = new TDataAccess();
                    string strSql = "";

                    strSql = "select isnull(paramvalue,'') from ysysparams where paramname='SystemGUID'";
                    object objGUID = DataAccess.ExecuteScalar(strSql);
                    if (!Convert.IsDBNull(objGUID) && objGUID != null && objGUID.ToString() != "")
                    {
                        if (objGUID.ToString() == "87597b10-dd26-42d4-8c6c-705d75ec6e15")
                        {
                            Guid GUID1 = System.Guid.NewGuid();
                            objGUID = GUID1.ToString();
                            strSql = "update ysysparams set paramvalue='" + objGUID.ToString() + "' where paramname='SystemGUID'";
                            DataAccess.ExecuteNonQuery(strSql);
                        }
                    }
                    else
                    {
                        Guid GUID2 = System.Guid.NewGuid();
                        objGUID = GUID2.ToString();
                        strSql = "insert into ysysparams (paramname,paramvalue) values ('SystemGUID','" + objGUID.ToString() + "')";
                        DataAccess.ExecuteNonQuery(strSql);
                    }

                    SelsaRio.Logic.WebReference.Service1 ws = new SelsaRio.Logic.WebReference.Service1();
                    // This service method returns the nine-field record format.
                    string strJson = ws.GetWXColdCall(objGUID.ToString());

                    string[] strSplit = strJson.Split('^');
                    foreach (string strSplit1 in strSplit)
                    {
                        try
                        {

                            if (strSplit1.Trim() != "")
                            {

                                int iSet = 0;

                                string strName = "";
                                string strMobile = "";
                                string strEmail = "";
                                string strComp = "";
                                string strEdu = "";
                                string strRemark = "";
                                string strTJName = "";
                                string strTJPhone = "";
                                string strKeyPJID = "";

                                // The fields are, in order, name, mobile, email, company, edu,
                                // remark, referrer name, referrer phone and project id. Extra
                                // fields are ignored and missing ones stay "".
                                string[] strSplits = strSplit1.Split('~');
                                foreach (string strSplits1 in strSplits)
                                {
                                    iSet++;
                                    if (iSet == 1)
                                    {
                                        strName = strSplits1;
                                    }
                                    else if (iSet == 2)
                                    {
                                        strMobile = strSplits1;
                                    }
                                    else if (iSet == 3)
                                    {
                                        strEmail = strSplits1;
                                    }
                                    else if (iSet == 4)
                                    {
                                        strComp = strSplits1;
                                    }
                                    else if (iSet == 5)
                                    {
                                        strEdu = strSplits1;
                                    }
                                    else if (iSet == 6)
                                    {
                                        strRemark = strSplits1;
                                    }
                                    else if (iSet == 7)
                                    {
                                        strTJName = strSplits1;
                                    }
                                    else if (iSet == 8)
                                    {
                                        strTJPhone = strSplits1;
                                    }
                                    else if (iSet == 9)
                                    {
                                        strKeyPJID = strSplits1;
                                    }
                                }

                                // As in the other branch, objResumeID is overwritten by a lookup
                                // or an insert before it is used.
                                bool IsExist = false;
                                object objResumeID = 1;

                                // Mobile (A0118) is matched first, and email is tried only if it
                                // finds nothing.
                                if (strMobile != null && strMobile != "")
                                {
                                    strSql = "select id from zpresumeinfo where A0118='" + strMobile.Replace("'", "''") + "'";
                                    objResumeID = DataAccess.ExecuteScalar(strSql);
                                    if (!Convert.IsDBNull(objResumeID) && objResumeID != null)
                                    {
                                        IsExist = true;
                                    }
                                }

                                if (strEmail != null && strEmail != "" && !IsExist)
                                {
                                    strSql = "select id from zpresumeinfo where A0122='" + strEmail.Replace("'", "''") + "'";
                                    objResumeID = DataAccess.ExecuteScalar(strSql);
                                    if (!Convert.IsDBNull(objResumeID) && objResumeID != null)
                                    {
                                        IsExist = true;
                                    }
                                }

                                // New resumes in this format get no zpresumework row.
                                if (!IsExist)
                                {
                                    // strEdu is written to A0206, and strRemark to the
                                    // LastRemark-position column. Residence and profession are
                                    // left empty here.
                                    strSql = "insert into zpresumeinfo (CVSource,CVType,A0122,A0118,A0101,MPC,F4,F4ID,A0206,A0209,A02031,A0203,A0204BM,A0204,WorkCount,A0112,A0202,A01099,Nationality,A0110,PX1,A0116,email1,School,A0124,LastRemark,F2,A0103,Address,A9901,CreUser,RDate,A0117,Active,Status,tjname,tjphone) " +
                                     " values ('微信',3,'" + strEmail.Replace("'", "''") + "','" + strMobile.Replace("'", "''") + "','" + strName.Replace("'", "''") + "',0,'" + strComp.Replace("'", "''") + "',0,'" + strEdu.Replace("'", "''") + "','','','','','',1,'','',0,'','','','','','','','" + strRemark.Replace("'", "''") + "','','','','',-99,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") +
                                     "',1,0,'" + strTJName.Replace("'", "''") + "','" + strTJPhone.Replace("'", "''") + "') ; SELECT @@IDENTITY ";
                                    objResumeID = DataAccess.ExecuteScalar(strSql);

                                    // Counted before any project linking, just as in the
                                    // twelve-field branch.
                                    iCount++;

                                    // Same digit-only, non-zero rule before strKeyPJID is
                                    // concatenated unquoted.
                                    if (!Convert.IsDBNull(objResumeID) && objResumeID != null && strKeyPJID != "" && strKeyPJID != "0" && Regex.IsMatch(strKeyPJID, "^[0-9]+$"))
                                    {
                                        strSql = "insert into keyprojectresume (pid,rid,status,lastdate,lasta0188,lastupdatedate) values (" + strKeyPJID + "," + objResumeID.ToString() + ",1,getdate(),-99,getdate()) ; SELECT @@IDENTITY";
                                        int iKeyProjectRID = int.Parse(DataAccess.ExecuteScalar(strSql).ToString());

                                        strSql = " insert into keyprojectprnote (flag,pid,rid,type,modifyuser,modifydate) values (1," + strKeyPJID + "," + objResumeID.ToString() + ",'Shortlist',-99,getdate())";
                                        strSql += " update ZPResumeInfo set ProCnt=1 where ID=" + objResumeID.ToString();
                                        DataAccess.ExecuteNonQuery(strSql);
                                        RefreshProjectCVCnt(strKeyPJID);

                                        this.CreA(objResumeID.ToString());

                                    }

                                }
                                else
                                {
                                    // Only contact, company, A0206 and LastRemark are overwritten
                                    // here; residence and profession are untouched.
                                    strSql = "update ZPResumeInfo set CVSource='微信',A0122='" + strEmail.Replace("'", "''") + "',A0118='" + strMobile.Replace("'", "''") + "',A0101='" + strName.Replace("'", "''") + "',F4='" + strComp.Replace("'", "''") + "',A0206='" + strEdu.Replace("'", "''") +
                                        "',LastRemark='" + strRemark.Replace("'", "''") + "',ModifyUser=-99,A0117='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where id=" + objResumeID.ToString();
                                    // Everything that follows runs only if this update reports
                                    // success.
                                    if (DataAccess.ExecuteNonQuery(strSql))
                                    {
                                        // Links to the project only when no keyprojectresume row
                                        // for this pair exists yet, and then increments ProCnt.
                                        if (strKeyPJID != "" && strKeyPJID != "0" && Regex.IsMatch(strKeyPJID, "^[0-9]+$"))
                                        {
                                            strSql = "select count(1) from keyprojectresume where pid=" + strKeyPJID + " and rid=" + objResumeID.ToString();
                                            int iCnt = int.Parse(DataAccess.ExecuteScalar(strSql).ToString());
                                            if (iCnt == 0)
                                            {
                                                strSql = "insert into keyprojectresume (pid,rid,status,lastdate,lasta0188,lastupdatedate) values (" + strKeyPJID + "," + objResumeID.ToString() + ",1,getdate(),-99,getdate()) ; SELECT @@IDENTITY";
                                                int iKeyProjectRID = int.Parse(DataAccess.ExecuteScalar(strSql).ToString());

                                                strSql = " insert into keyprojectprnote (flag,pid,rid,type,modifyuser,modifydate) values (1," + strKeyPJID + "," + objResumeID.ToString() + ",'Shortlist',-99,getdate())";
                                                strSql += " update ZPResumeInfo set ProCnt=isnull(ProCnt,0)+1 where ID=" + objResumeID.ToString();
                                                DataAccess.ExecuteNonQuery(strSql);
                                                RefreshProjectCVCnt(strKeyPJID.ToString());
                                            }
                                        }

                                        // Adds the same fixed-text note row as the other branch.
                                        strSql = "insert into ZPResumeInfo_Note (ResumeID,Flag,LastUser,LastDate) values (" + objResumeID.ToString() + ",'修改简历',-99,getdate())";
                                        DataAccess.ExecuteNonQuery(strSql);

                                        // Applies the same marker check and derived-content
                                        // deletion as above, followed by CreA when the deletes
                                        // succeed.
                                        strSql = "select Content from zpresumeinfo_3 where resumeid=" + objResumeID.ToString();
                                        object objHtml = DataAccess.ExecuteScalar(strSql);
                                        if (!Convert.IsDBNull(objHtml) && objHtml != null && objHtml.ToString().IndexOf("标准化简历") > 0)
                                        {
                                            strSql = "delete from zpresumeinfo_3 where ResumeID=" + objResumeID.ToString();
                                            strSql += " delete from zpresumeinfo_4 where ResumeID=" + objResumeID.ToString();
                                            strSql += " delete from zpresumeinfo_annex where ZPResumeInfo_ID=" + objResumeID.ToString();
                                            strSql += " delete from ZPResumeInfo_Annex_Read where ZPResumeInfo_ID=" + objResumeID.ToString();
                                            strSql += " delete from ZPResumeInfo_Annex_Other_HtmlRead where AnnexOtherID in (select ID from ZPResumeInfo_Annex_Other where zpresumeinfo_id=" + objResumeID.ToString() + " and ResumeContentFlag=1)";
                                            strSql += " delete from zpresumeinfo_annex_other where zpresumeinfo_id=" + objResumeID.ToString() + " and ResumeContentFlag=1";
                                            if (DataAccess.ExecuteNonQuery(strSql))
                                            {
                                                this.CreA(objResumeID.ToString());
                                            }
                                        }
                                    }
                                }
 
                            }
                        }
                        catch (Exception ex)
                        {

                        }
                    }

                }
            }
            catch (Exception ex)
            {

            }

            // The message text ends with iCount, the number of newly inserted resumes; updated
            // ones are not counted. It is built the same way whether or not an exception ended the
            // run early.
            return new c<bool, string, string>(false, "", "成功下载:" + iCount.ToString() + "份.");

        }
    }
}
