/*
 * Pulls candidate records from a remote service method, keyed by a SystemGUID value stored in the
 * ysysparams table, and writes each record into zpresumeinfo. A record either becomes a new row or
 * updates a row already found by its mobile or email value. A settings flag picks between two
 * record layouts, a 12-field one and a 16-field one with extra columns, and each is handled by a
 * near-copy of the same flow. When a record carries a numeric project id, the resume is linked to
 * that project and RefreshProjectCVCnt recounts the project's links. GetWXCCNew returns a Msg
 * carrying the number of newly inserted resumes.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using log4net;
using System.Security.Cryptography;
using ThoughtWorks.QRCode.Codec;
using System.Net.Security;
using SelsaRio.Entity;

namespace SelsaRio.Logic
{
    public partial class CandidateLogic : BaseLogic
    {
        /// <summary>
        /// Only inserted resumes raise strCount; updates to existing resumes are not counted.
        /// Exceptions are caught per record and around the whole body, so the method still ends by
        /// building the Msg from whatever count was reached.
        /// </summary>
        public object GetWXCCNew() {
            int strCount = 0;
            bool blnResult;

            try
            {
                // "1" selects the 12-field layout served by GetWXColdCall1; any other value uses
                // the 16-field layout served by GetWXColdCallNew.
                if (SelsaRio.Logic.GlobalView.GetWXProjectFlagParam() == "1")
                {
                    #region 推广端微信21新接口，按照项目接收简历
                    LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                    string strsql = "";
                    // The SystemGUID value is the only argument sent to the service call below;
                    // isnull turns a NULL value into an empty string so the check below treats
                    // NULL and empty alike.
                    strsql = "select isnull(paramvalue,'') from ysysparams where paramname='SystemGUID'";
                    object objsid = dataAccess.ExecuteScalar(strsql);
                    // Null, DBNull and an empty string all fall to the else branch, which
                    // generates a GUID and inserts it as a new SystemGUID row.
                    if (!Convert.IsDBNull(objsid) && objsid != null && objsid.ToString() != "")
                    {
                        // When the stored value equals this fixed literal, a freshly generated
                        // GUID replaces it in memory and in the table, so the service call below
                        // receives the new value instead.
                        if (objsid.ToString() == "87597b10-dd26-42d4-8c6c-705d75ec6e15")
                        {
                            Guid newGuid = new Guid();
                            newGuid = Guid.NewGuid();
                            objsid = newGuid.ToString();
                            strsql = "update ysysparams set paramvalue='" + objsid.ToString() + "' where paramname='SystemGUID'";
                            dataAccess.ExecuteNonQuery(strsql);
                        }
                    }
                    else
                    {
                        Guid newGuid = new Guid();
                        newGuid = Guid.NewGuid();
                        objsid = newGuid.ToString();
                        strsql = "insert into ysysparams (paramname,paramvalue) values ('SystemGUID','" + objsid.ToString() + "')";
                        dataAccess.ExecuteNonQuery(strsql);
                    }


                    // The service returns all records as one string: records are separated by '^'
                    // and fields within a record by '~'. If the call throws, or returns null so
                    // that Split throws, the outer catch ends the work with a count of 0.
                    SelsaRio.Logic.WebReference.Service1 service = new SelsaRio.Logic.WebReference.Service1();
                    string strdata = service.GetWXColdCall1(objsid.ToString());

                    string[] records;
                    // Example: "Ann~111~e1^^Bob~~e2" splits into three records; the empty middle
                    // one is skipped by the Trim check below.
                    records = strdata.Split('^');
                    foreach (string sid in records)
                    {
                        // Each record has its own try, so an exception while handling one record
                        // skips the rest of that record and the loop moves on to the next.
                        try
                        {
                            if (sid.Trim() != "")
                            {
                                int yid = 0;
                                string xname = "";
                                string xmobile = "";
                                string xemail1 = "";
                                string xcompany = "";
                                string xeducation = "";
                                string xexpect = "";
                                string xtjname = "";
                                string xtjphone = "";
                                string xpid = "";
                                string xsex = "";
                                string xexp = "";
                                string xcolleges = "";
                                // Fields are positional: yid counts the '~'-separated values and
                                // assigns the nth one to its variable. Values past the 12th are
                                // ignored, and missing trailing values leave their variables
                                // empty; "Ann~111" sets only the name and the mobile.
                                foreach (string ld in sid.Split('~'))
                                {
                                    yid++;
                                    if (yid == 1)
                                    {
                                        xname = ld;
                                    }
                                    else if (yid == 2)
                                    {
                                        xmobile = ld;
                                    }
                                    else if (yid == 3)
                                    {
                                        xemail1 = ld;
                                    }
                                    else if (yid == 4)
                                    {
                                        xcompany = ld; 
                                    }
                                    else if (yid == 5)
                                    {
                                        xeducation = ld; 
                                    }
                                    else if (yid == 6)
                                    {
                                        xexpect = ld; 
                                    }
                                    else if (yid == 7)
                                    {
                                        xtjname = ld; 
                                    }
                                    else if (yid == 8)
                                    {
                                        xtjphone = ld; 
                                    }
                                    else if (yid == 9)
                                    {
                                        xpid = ld; 
                                    }
                                    else if (yid == 10)
                                    {
                                        xsex = ld; 
                                    }
                                    else if (yid == 11)
                                    {
                                        xexp = ld; 
                                    }
                                    else if (yid == 12)
                                    {
                                        xcolleges = ld; 
                                    }
                                }

                                int intpid;
                                // A project id that does not parse as an int is blanked, which
                                // skips project linking below. The id is later concatenated
                                // unquoted into SQL, so only numeric text may reach it.
                                if (!int.TryParse(xpid, out intpid))
                                {
                                    xpid = "";
                                }

                                //判断是否重复
                                bool blnexit = false;
                                // When blnexit becomes true, objorid holds the id of the matched
                                // row; the initial 1 is not read on the insert path of this
                                // branch.
                                object objorid = 1;
                                // Mobile (A0118) is checked first, and email (A0122) only when
                                // mobile found nothing. A record whose mobile and email match
                                // different rows therefore updates the row matched by mobile.
                                if (xmobile != null && xmobile != "")
                                {
                                    // Single quotes are doubled so that a value such as O'Neil
                                    // stays inside the SQL string literal; every text value in
                                    // this file is escaped the same way.
                                    strsql = "select id from zpresumeinfo where A0118='" + xmobile.Replace("'", "''") + "'";
                                    objorid = dataAccess.ExecuteScalar(strsql);
                                    if (!Convert.IsDBNull(objorid) && objorid != null)
                                    {
                                        blnexit = true;
                                    }
                                }
                                if (xemail1 != null && xemail1 != "" && !blnexit)
                                {
                                    strsql = "select id from zpresumeinfo where A0122='" + xemail1.Replace("'", "''") + "'";
                                    objorid = dataAccess.ExecuteScalar(strsql);
                                    if (!Convert.IsDBNull(objorid) && objorid != null)
                                    {
                                        blnexit = true;
                                    }
                                }

                                // Neither key matched, so a new resume row is inserted.
                                if (!blnexit)
                                {
                                    // The insert and "SELECT @@IDENTITY" go as one batch, so
                                    // ExecuteScalar returns the identity of the new row. Fixed
                                    // values are CVType 3, CreUser -99, Active 1 and Status 0, and
                                    // RDate and A0117 both get the current time as yyyy-MM-dd
                                    // HH:mm:ss. In this layout the tenth and eleventh fields go to
                                    // A0110 and PX1, and the sixth to LastRemark.
                                    strsql = "insert into zpresumeinfo (CVSource,CVType,A0122,A0118,A0101,MPC,F4,F4ID,A0206,A0209,A02031,A0203,A0204BM,A0204,WorkCount,A0112,A0202,A01099,Nationality,A0110,PX1,A0116,email1,School,A0124,LastRemark,F2,A0103,Address,A9901,CreUser,RDate,A0117,Active,Status,tjname,tjphone) " +
                                        " values ('微信',3,'" + xemail1.Replace("'", "''") + "','" + xmobile.Replace("'", "''") + "','" + xname.Replace("'", "''") + "',0,'" + xcompany.Replace("'", "''") + "',0,'" + xeducation.Replace("'", "''") + "','','','','','',1,'','',0,'','" + xsex.Replace("'", "''") + "','" + xexp.Replace("'", "''") + "','','','','','" + xexpect.Replace("'", "''") + "','','','','',-99,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + 
                                        "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',1,0,'" + xtjname.Replace("'", "''") + "','" + xtjphone.Replace("'", "''") + "')" +
                                        " ; SELECT @@IDENTITY ";
                                    // strtag, the new row's id, becomes ResumeID or rid in every
                                    // later statement for this record.
                                    object strtag = dataAccess.ExecuteScalar(strsql);

                                    // A work row stores the company, education and twelfth field
                                    // (xcolleges) in Company, F1 and F5 for the new resume.
                                    strsql = "insert into zpresumework (ResumeID,Company,F1,F5) values (" + strtag.ToString() + ",'" + xcompany.Replace("'", "''") + "','" + xeducation.Replace("'", "''") + "','" + xcolleges.Replace("'", "''") + "')";
                                    dataAccess.ExecuteNonQuery(strsql);
                                    // The count rises only after the work row is written, so a
                                    // record that throws before this point is not counted.
                                    strCount = strCount + 1;
                                    // Project linking runs only for a numeric, nonzero project id.
                                    if (!Convert.IsDBNull(strtag) && strtag != null && xpid != "" && xpid != "0")
                                    {
                                        //RD，添加项目CV
                                        strsql = "insert into keyprojectresume (pid,rid,status,lastdate,lasta0188,lastupdatedate) values (" + xpid + "," + strtag.ToString() + ",1,getdate(),-99,getdate()) ; SELECT @@IDENTITY";
                                        // Links the resume to the project with status 1 and user
                                        // -99, stamping both date columns with getdate().
                                        int intz = int.Parse(dataAccess.ExecuteScalar(strsql).ToString());
                                        // The Shortlist note and the ProCnt update are sent as one
                                        // batch. ProCnt is set straight to 1 because this is the
                                        // new row's first link made here.
                                        strsql = " insert into keyprojectprnote (flag,pid,rid,type,modifyuser,modifydate) values (1," + xpid + "," + strtag.ToString() + ",'Shortlist',-99,getdate())";
                                        strsql = strsql + " update ZPResumeInfo set ProCnt=1 where ID=" + strtag.ToString() ;
                                        dataAccess.ExecuteNonQuery(strsql);
                                        // RefreshProjectCVCnt recounts every link row of the
                                        // project rather than adding one, so CVCnt matches the
                                        // link table.
                                        RefreshProjectCVCnt(xpid);
                                        //全文检索 - 传入id
                                        CreA(strtag.ToString());
                                    }
                                }
                                else
                                {
                                    // The existing row is overwritten with the incoming values,
                                    // empty ones included. For example, a record that matched by
                                    // mobile but has no email sets A0122 to ''. objorid is the id
                                    // found by the lookup above.
                                    strsql = "update ZPResumeInfo set A0110='" + xsex.Replace("'", "''") + "',PX1='" + xexp.Replace("'", "''") + "',CVSource='微信',A0122='" + xemail1.Replace("'", "''") + "',A0118='" + xmobile.Replace("'", "''") + "',A0101='" + xname.Replace("'", "''") + "',F4='" + xcompany.Replace("'", "''") + "',A0206='" + xeducation.Replace("'", "''") + "',LastRemark='" + xexpect.Replace("'", "''") + "',ModifyUser=-99,A0117='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where id=" + objorid.ToString();
                                    // The linking, note and document steps run only when
                                    // ExecuteNonQuery reports true for this update.
                                    if (dataAccess.ExecuteNonQuery(strsql))
                                    {
                                        #region 添加附表
                                        //获取正确的简历id
                                        int intresumeid = int.Parse(objorid.ToString());

                                        strsql = "select count(1) from keyprojectresume where pid=" + xpid + " and rid=" + intresumeid;
                                        // The order of the && terms matters. The count query text
                                        // is built even when xpid is empty, but it runs only once
                                        // xpid is nonempty and nonzero, because "pid= and rid=5"
                                        // would not be valid SQL. A link is added only when the
                                        // count is 0, so this code never links a resume twice to
                                        // the same project and never raises ProCnt twice for one
                                        // link.
                                        if (xpid != "" && xpid != "0" && int.Parse(dataAccess.ExecuteScalar(strsql).ToString()) == 0)
                                        {
                                            //RD，添加项目CV
                                            strsql = "insert into keyprojectresume (pid,rid,status,lastdate,lasta0188,lastupdatedate) values (" + xpid + "," + intresumeid + ",1,getdate(),-99,getdate()) ; SELECT @@IDENTITY";
                                            int intz = int.Parse(dataAccess.ExecuteScalar(strsql).ToString());
                                            strsql = " insert into keyprojectprnote (flag,pid,rid,type,modifyuser,modifydate) values (1," + xpid + "," + intresumeid + ",'Shortlist',-99,getdate())";
                                            // Unlike the insert path, ProCnt is incremented, with
                                            // NULL treated as 0, because the resume may already be
                                            // linked to other projects.
                                            strsql = strsql + " update ZPResumeInfo set ProCnt=isnull(ProCnt,0)+1 where ID=" + intresumeid;
                                            dataAccess.ExecuteNonQuery(strsql);
                                            RefreshProjectCVCnt(xpid.ToString());
                                        }

                                        // Every successful update writes a '修改简历' note row with
                                        // user -99, even when the incoming values equal the stored
                                        // ones.
                                        strsql = "insert into ZPResumeInfo_Note (ResumeID,Flag,LastUser,LastDate) values (" + intresumeid + ",'修改简历',-99,getdate())";
                                        dataAccess.ExecuteNonQuery(strsql);

                                        //判断是否需要重新生成简历文档
                                        strsql = "select Content from zpresumeinfo_3 where resumeid=" + objorid.ToString();
                                        // Reads the stored document content; only content
                                        // containing the "标准化简历" marker leads to the deletes
                                        // below.
                                        object strtag = dataAccess.ExecuteScalar(strsql);
                                        // IndexOf > 0 requires the marker to start after the first
                                        // character. Content that begins with the marker, lacks
                                        // it, or is missing leaves the stored document rows in
                                        // place.
                                        if (!Convert.IsDBNull(strtag) && strtag != null && strtag.ToString().IndexOf("标准化简历")>0)
                                        {
                                            // Six deletes are sent as one batch, clearing this
                                            // resume's rows in zpresumeinfo_3, zpresumeinfo_4 and
                                            // the annex tables.
                                            strsql = "delete from zpresumeinfo_3 where ResumeID=" + objorid.ToString();
                                            strsql = strsql + " delete from zpresumeinfo_4 where ResumeID=" + objorid.ToString();
                                            strsql = strsql + " delete from zpresumeinfo_annex where ZPResumeInfo_ID=" + objorid.ToString();
                                            strsql = strsql + " delete from ZPResumeInfo_Annex_Read where ZPResumeInfo_ID=" + objorid.ToString();
                                            // HtmlRead rows are deleted before their parent
                                            // annex_other rows because the subquery selects the
                                            // parent ids. Reversing the order would find no
                                            // parents and leave the HtmlRead rows behind. Only
                                            // annexes with ResumeContentFlag=1 are removed.
                                            strsql = strsql + " delete from ZPResumeInfo_Annex_Other_HtmlRead where AnnexOtherID in (select ID from ZPResumeInfo_Annex_Other where zpresumeinfo_id=" + objorid.ToString() + " and ResumeContentFlag=1)";
                                            strsql = strsql + " delete from zpresumeinfo_annex_other where zpresumeinfo_id=" + objorid.ToString() + " and ResumeContentFlag=1";
                                            
                                            // CreA receives the resume id only when the delete
                                            // batch reports true.
                                            if (dataAccess.ExecuteNonQuery(strsql))
                                            {
                                                //全文检索 - 传入id
                                                CreA(objorid.ToString());
                                            }
                                        }
                                        #endregion
                                    }
                                }

                            }
                        }

                        catch (Exception ex)
                        {
                        }
                    }
                    #endregion
                }
                else
                {
                    #region 推广端微信21新接口
                    // This branch repeats the same SystemGUID handling, lookup, linking and
                    // document steps, but calls GetWXColdCallNew and reads 16 fields.
                    LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                    string strsql = "";
                    strsql = "select isnull(paramvalue,'') from ysysparams where paramname='SystemGUID'";
                    object objsid = dataAccess.ExecuteScalar(strsql);
                    if (!Convert.IsDBNull(objsid) && objsid != null && objsid.ToString() != "")
                    {
                        if (objsid.ToString() == "87597b10-dd26-42d4-8c6c-705d75ec6e15")
                        {
                            Guid newGuid = new Guid();
                            newGuid = Guid.NewGuid();
                            objsid = newGuid.ToString();
                            strsql = "update ysysparams set paramvalue='" + objsid.ToString() + "' where paramname='SystemGUID'";
                            dataAccess.ExecuteNonQuery(strsql);
                        }
                    }
                    else
                    {
                        Guid newGuid = new Guid();
                        newGuid = Guid.NewGuid();
                        objsid = newGuid.ToString();
                        strsql = "insert into ysysparams (paramname,paramvalue) values ('SystemGUID','" + objsid.ToString() + "')";
                        dataAccess.ExecuteNonQuery(strsql);
                    }


                    SelsaRio.Logic.WebReference.Service1 service = new SelsaRio.Logic.WebReference.Service1();
                    // The record and field separators are the same as in the first branch; only
                    // the remote method and the field layout differ.
                    string strdata = service.GetWXColdCallNew(objsid.ToString());

                    string[] records;
                    records = strdata.Split('^');
                    foreach (string sid in records)
                    {
                        try
                        {
                            if (sid.Trim() != "")
                            {
                                int yid = 0;
                                string xname = "";
                                string xmobile = "";
                                string xemail = "";
                                string xcompany = "";
                                string xeducation = "";
                                string xremark = "";
                                string xtjname = "";
                                string xtjphone = "";
                                string xpid = "";
                                string xa0112 = "";
                                string xa0103 = "";
                                // xa01099 defaults to "0" rather than "" because it is written
                                // unquoted as A01099=...; an empty value would leave "A01099=," in
                                // the SQL.
                                string xa01099 = "0";
                                string xqq = "";
                                string xadvantage = "";
                                string xrecommend = "";
                                string xa0124 = "";
                                // The sixth field goes to LastRemark. Fields ten to sixteen fill
                                // A0112, A0103, A01099, CVQQ, advantage, recommend and A0124, and
                                // values past the 16th are ignored.
                                foreach (string ld in sid.Split('~'))
                                {
                                    yid++;
                                    if (yid == 1)
                                    {
                                        xname = ld;
                                    }
                                    else if (yid == 2)
                                    {
                                        xmobile = ld;
                                    }
                                    else if (yid == 3)
                                    {
                                        xemail = ld;
                                    }
                                    else if (yid == 4)
                                    {
                                        xcompany = ld;
                                    }
                                    else if (yid == 5)
                                    {
                                        xeducation = ld;
                                    }
                                    else if (yid == 6)
                                    {
                                        xremark = ld;
                                    }
                                    else if (yid == 7)
                                    {
                                        xtjname = ld;
                                    }
                                    else if (yid == 8)
                                    {
                                        xtjphone = ld;
                                    }
                                    else if (yid == 9)
                                    {
                                        xpid = ld;
                                    }
                                    else if (yid == 10)
                                    {
                                        xa0112 = ld;
                                    }
                                    else if (yid == 11)
                                    {
                                        xa0103 = ld;
                                    }
                                    else if (yid == 12)
                                    {
                                        xa01099 = ld;
                                    }
                                    else if (yid == 13)
                                    {
                                        xqq = ld;
                                    }
                                    else if (yid == 14)
                                    {
                                        xadvantage = ld;
                                    }
                                    else if (yid == 15)
                                    {
                                        xrecommend = ld;
                                    }
                                    else if (yid == 16)
                                    {
                                        xa0124 = ld;
                                    }
                                }

                                int intpid;
                                if (!int.TryParse(xpid, out intpid))
                                {
                                    xpid = "";
                                }
                                int intflag;
                                // Any flag that is not an integer becomes "0". For example, "yes"
                                // becomes "0" and "1" stays "1", which keeps the unquoted A01099
                                // value valid.
                                if (!int.TryParse(xa01099, out intflag))
                                {
                                    xa01099 = "0";
                                }

                                //判断是否重复
                                bool blnexit = false;
                                // Unlike the first branch, objorid is reused on the insert path to
                                // hold the new row's id.
                                object objorid = 1;
                                if (xmobile != null && xmobile!="")
                                {
                                    strsql = "select id from zpresumeinfo where A0118='" + xmobile.Replace("'", "''") + "'";
                                    objorid = dataAccess.ExecuteScalar(strsql);
                                    if (!Convert.IsDBNull(objorid) && objorid != null)
                                    {
                                        blnexit = true;
                                    }
                                }
                                // As in the first branch, email is checked only when the mobile
                                // lookup found no row.
                                if (xemail != null && xemail!="" && !blnexit)
                                {
                                    strsql = "select id from zpresumeinfo where A0122='" + xemail.Replace("'", "''") + "'";
                                    objorid = dataAccess.ExecuteScalar(strsql);
                                    if (!Convert.IsDBNull(objorid) && objorid != null)
                                    {
                                        blnexit = true;
                                    }
                                }

                                if (!blnexit)
                                {
                                    // This is the same base insert as in the first branch, except
                                    // that A0110 and PX1 are left empty. The seven extra columns
                                    // are written by a separate update once the id is known.
                                    string strinsert = "insert into zpresumeinfo (CVSource,CVType,A0122,A0118,A0101,MPC,F4,F4ID,A0206,A0209,A02031,A0203,A0204BM,A0204,WorkCount,A0112,A0202,A01099,Nationality,A0110,PX1,A0116,email1,School,A0124,LastRemark,F2,A0103,Address,A9901,CreUser,RDate,A0117,Active,Status,tjname,tjphone) " +
                                        " values ('微信',3,'" + xemail.Replace("'", "''") + "','" + xmobile.Replace("'", "''") + "','" + xname.Replace("'", "''") + "',0,'" + xcompany.Replace("'", "''") + "',0,'" + xeducation.Replace("'", "''") + "','','','','','',1,'','',0,'','','','','','','','" + xremark.Replace("'", "''") + "','','','','',-99,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") +
                                        "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',1,0,'" + xtjname.Replace("'", "''") + "','" + xtjphone.Replace("'", "''") + "')" +
                                        " ; SELECT @@IDENTITY ";
                                    // objorid now holds the identity of the inserted row,
                                    // replacing the lookup result.
                                    objorid = dataAccess.ExecuteScalar(strinsert);
                                    // Writes the seven extra columns to the new row; A01099 goes
                                    // in unquoted and relies on the integer check above.
                                    string strupdate = "update zpresumeinfo set A0112='" + xa0112.Replace("'", "''") + "',A0103='" + xa0103.Replace("'", "''") + "',A01099=" + xa01099 + ",CVQQ='" + xqq.Replace("'", "''") + "',advantage='" + xadvantage.Replace("'", "''") + "',recommend='" + xrecommend.Replace("'", "''") + "',A0124='" + xa0124.Replace("'", "''") + "' where ID=" + objorid.ToString();
                                    dataAccess.ExecuteNonQuery(strupdate);

                                    strCount = strCount + 1;
                                    // This layout writes no zpresumework row; project linking
                                    // follows the same rules as in the first branch.
                                    if (!Convert.IsDBNull(objorid) && objorid != null && xpid != "" && xpid != "0")
                                    {
                                        //RD，添加项目CV
                                        strsql = "insert into keyprojectresume (pid,rid,status,lastdate,lasta0188,lastupdatedate) values (" + xpid + "," + objorid.ToString() + ",1,getdate(),-99,getdate()) ; SELECT @@IDENTITY";
                                        int intz = int.Parse(dataAccess.ExecuteScalar(strsql).ToString());
                                        strsql = " insert into keyprojectprnote (flag,pid,rid,type,modifyuser,modifydate) values (1," + xpid + "," + objorid.ToString() + ",'Shortlist',-99,getdate())";
                                        // As on the first branch's insert path, ProCnt is set
                                        // straight to 1 for a new row.
                                        strsql = strsql + " update ZPResumeInfo set ProCnt=1 where ID=" + objorid.ToString();
                                        dataAccess.ExecuteNonQuery(strsql);
                                        RefreshProjectCVCnt(xpid);
                                        //全文检索 - 传入id
                                        CreA(objorid.ToString());
                                    }
                                }
                                else
                                {
                                    // This update leaves A0110 and PX1 untouched, unlike the first
                                    // branch's update of an existing row.
                                    string strupdate = "update ZPResumeInfo set CVSource='微信',A0122='" + xemail.Replace("'", "''") + "',A0118='" + xmobile.Replace("'", "''") + "',A0101='" + xname.Replace("'", "''") + "',F4='" + xcompany.Replace("'", "''") + "',A0206='" + xeducation.Replace("'", "''") + "',LastRemark='" + xremark.Replace("'", "''") + "',ModifyUser=-99,A0117='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where id=" + objorid.ToString();
                                    // The extra-columns update runs only after the base update
                                    // reports true, and its own result is not checked.
                                    if (dataAccess.ExecuteNonQuery(strupdate))
                                    {
                                        strupdate = "update zpresumeinfo set A0112='" + xa0112.Replace("'", "''") + "',A0103='" + xa0103.Replace("'", "''") + "',A01099=" + xa01099 + ",CVQQ='" + xqq.Replace("'", "''") + "',advantage='" + xadvantage.Replace("'", "''") + "',recommend='" + xrecommend.Replace("'", "''") + "',A0124='" + xa0124.Replace("'", "''") + "' where ID=" + objorid.ToString();
                                        dataAccess.ExecuteNonQuery(strupdate);
                                        #region 添加附表
                                        //获取正确的简历id
                                        int intresumeid = int.Parse(objorid.ToString());

                                        strsql = "select count(1) from keyprojectresume where pid=" + xpid + " and rid=" + intresumeid;
                                        // This is the same short-circuit guard as in the first
                                        // branch: the count query runs only for a nonempty,
                                        // nonzero project id, and a link is added only when none
                                        // exists.
                                        if (xpid != "" && xpid != "0" && int.Parse(dataAccess.ExecuteScalar(strsql).ToString()) == 0)
                                        {
                                            //RD，添加项目CV
                                            strsql = "insert into keyprojectresume (pid,rid,status,lastdate,lasta0188,lastupdatedate) values (" + xpid + "," + intresumeid + ",1,getdate(),-99,getdate()) ; SELECT @@IDENTITY";
                                            int intz = int.Parse(dataAccess.ExecuteScalar(strsql).ToString());
                                            strsql = " insert into keyprojectprnote (flag,pid,rid,type,modifyuser,modifydate) values (1," + xpid + "," + intresumeid + ",'Shortlist',-99,getdate())";
                                            // Increments ProCnt with NULL treated as 0, because
                                            // the existing resume may already count other project
                                            // links.
                                            strsql = strsql + " update ZPResumeInfo set ProCnt=isnull(ProCnt,0)+1 where ID=" + intresumeid;
                                            dataAccess.ExecuteNonQuery(strsql);
                                            RefreshProjectCVCnt(xpid.ToString());
                                        }

                                        strsql = "insert into ZPResumeInfo_Note (ResumeID,Flag,LastUser,LastDate) values (" + intresumeid + ",'修改简历',-99,getdate())";
                                        dataAccess.ExecuteNonQuery(strsql);

                                        //判断是否需要重新生成简历文档
                                        strsql = "select Content from zpresumeinfo_3 where resumeid=" + objorid.ToString();
                                        object strtag = dataAccess.ExecuteScalar(strsql);
                                        // This is the same marker test as in the first branch; the
                                        // marker must start after the first character.
                                        if (!Convert.IsDBNull(strtag) && strtag != null && strtag.ToString().IndexOf("标准化简历") > 0)
                                        {
                                            strsql = "delete from zpresumeinfo_3 where ResumeID=" + objorid.ToString();
                                            strsql = strsql + " delete from zpresumeinfo_4 where ResumeID=" + objorid.ToString();
                                            strsql = strsql + " delete from zpresumeinfo_annex where ZPResumeInfo_ID=" + objorid.ToString();
                                            strsql = strsql + " delete from ZPResumeInfo_Annex_Read where ZPResumeInfo_ID=" + objorid.ToString();
                                            // As in the first branch, the HtmlRead child rows are
                                            // deleted before the annex_other parents so the
                                            // subquery still finds the parent ids.
                                            strsql = strsql + " delete from ZPResumeInfo_Annex_Other_HtmlRead where AnnexOtherID in (select ID from ZPResumeInfo_Annex_Other where zpresumeinfo_id=" + objorid.ToString() + " and ResumeContentFlag=1)";
                                            strsql = strsql + " delete from zpresumeinfo_annex_other where zpresumeinfo_id=" + objorid.ToString() + " and ResumeContentFlag=1";

                                            if (dataAccess.ExecuteNonQuery(strsql))
                                            {
                                                //全文检索 - 传入id
                                                CreA(objorid.ToString());
                                            }
                                        }
                                        #endregion
                                    }
                                }

                            }
                        }

                        catch (Exception ex)
                        {
                        }
                    }
                    #endregion
                }
            }

            catch (Exception ex)
            {
            }

            // The flag is true only when strCount > 0. Five records with two new and three
            // existing give true and "成功下载:2份."; three existing-only records give false and
            // "成功下载:0份.".
            blnResult = false;
            if (strCount > 0)
            {
                blnResult = true;
            }

            // The second string is empty, and the third carries the count text built from
            // strCount.
            return new Msg<bool, string, string>(blnResult, "", "成功下载:" + strCount.ToString() + "份.");
        }
        /// <summary>
        /// Static, so it can be called without an instance. It rewrites KeyProject.CVCnt with the
        /// current number of KeyProjectResume rows for the id; a null strPID throws on Trim.
        /// </summary>
        public static void RefreshProjectCVCnt(string strPID)
        {
            //更新项目CV数量
            if (strPID.Trim() == "")
            {
                // Empty or whitespace-only ids return before any database call, which also keeps a
                // bare "PID=" out of the SQL.
                return;
            }
            LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
            string strsql = "";
            // This count query is still used: on the next line ExecuteScalar runs with it as part
            // of the right-hand side, before strsql is reassigned.
            strsql = "select count(1) from KeyProjectResume where PID=" + strPID;
            // Example: with 4 link rows for PID 12 the statement becomes "update KeyProject set
            // CVCnt=4 where ID=12".
            strsql = "update KeyProject set CVCnt=" + dataAccess.ExecuteScalar(strsql).ToString() + " where ID=" + strPID;
            dataAccess.ExecuteNonQuery(strsql);
        }

        /// <summary>
        /// 字符串转换为64位字符串（编码方式：UTF-8）
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string StringToBase64Str(string str)
        {
            // Example: "ab" gives the UTF-8 bytes 0x61 0x62 and returns "YWI=". A null str throws
            // from GetBytes, which sits outside the try.
            string b64 = string.Empty;
            //把字符串转化为字节数组
            byte[] b = System.Text.Encoding.GetEncoding("UTF-8").GetBytes(str);
            try
            {
                b64 = Convert.ToBase64String(b);
            }
            catch
            {
                // If the conversion throws, the input text itself is returned in place of Base64
                // text.
                b64 = str;
            }
            return b64;
        }

    }
}
