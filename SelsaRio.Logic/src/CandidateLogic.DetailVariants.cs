/*
 * Loads resume details for the current user through several GlobalCandidate lookups, and records
 * remarks on resumes. Most detail methods first resolve the resume ID, replacing -88 with the
 * highest ZPResumeInfo ID the user created. Unless GlobalView.GlobalDorneRenZhaoPin is 1, they
 * then update a per-user daily counter in KeyCVPRCUCnt before passing the ID and user.UserID to a
 * GlobalCandidate method. When the stored counter already exceeds 999, the method writes
 * LoginErrCnt=110 to the user's a01 row and returns null instead of data. The two Open variants
 * also require a login flag parameter other than "0" and, outside demo mode, a resume in one
 * specific folder; otherwise they return 0. The private remark savers each build one
 * multi-statement SQL batch that adds a history row to ZPResumeInfo_R_N, writes
 * ZPResumeInfo_Remark and stamps ZPResumeInfo.
 */
using System;
using System.Data;
using SelsaRio.Entity;
using SelsaRio.Core;

using System.Security.Cryptography;

namespace SelsaRio.Logic
{
    public partial class CandidateLogic : BaseLogic
    {


        #region  /*获取简历详细信息*/
        /// <summary>获取简历详细信息
        /// </summary>
        /// <param name="id">简历ID</param>
        public Object GetDetailMoreFieldNew(int id)
        {
            LsDataAccess.TDataAccess oTDa = new LsDataAccess.TDataAccess();
            string strSQL = "";

            // With -88 the method looks up the ID instead of using it: it takes max(ID) among
            // ZPResumeInfo rows whose CreUser is the current user. The result goes through
            // int.Parse, which throws if the scalar's text is not a number; this happens outside
            // the try block below.
            if (id == -88)
            {
                strSQL = "select max(ID) from ZPResumeInfo where CreUser=" + user.UserID.ToString();
                id = int.Parse(oTDa.ExecuteScalar(strSQL).ToString());
            }


            #region
            try
            {
                // The daily counter is skipped entirely when GlobalDorneRenZhaoPin equals 1. Its
                // row is keyed by A0188, filled with the user ID, and today's date as yyyy-MM-dd
                // from DateTime.Now, so a new row starts each local calendar day.
                if (GlobalView.GlobalDorneRenZhaoPin != 1)
                {
                    strSQL = "select isnull(CVDetailCnt,0) from KeyCVPRCUCnt where A0188=" + user.UserID.ToString() + " and YyyyMmDd='" + System.DateTime.Now.ToString("yyyy-MM-dd") + "'";
                    Object oTemp = oTDa.ExecuteScalar(strSQL);
                    // Null or DBNull means today has no row yet. The row is created with a count
                    // of 0 and not incremented, so the first view of a day leaves 0, the second
                    // makes it 1, and so on.
                    if (Convert.IsDBNull(oTemp) || oTemp == null)
                    {
                        strSQL = "insert into KeyCVPRCUCnt (A0188,YyyyMmDd,CVDetailCnt) values (" + user.UserID.ToString() + ",'" + System.DateTime.Now.ToString("yyyy-MM-dd") + "',0)";
                        oTDa.ExecuteNonQuery(strSQL);
                        oTemp = 0;
                    }
                    else
                    {
                        // The test uses the stored count from before this call. A stored 1000
                        // takes this branch and returns null with no detail. A stored 999 is
                        // incremented to 1000 and the detail is still returned.
                        if (int.Parse(oTemp.ToString()) > 999)
                        {
                            strSQL = "update a01 set LoginErrCnt=110 where a0188=" + user.UserID.ToString();
                            oTDa.ExecuteNonQuery(strSQL);
                            return null;
                        }
                        else
                        {
                            // The increment filters on a0188 alone, so it applies to every
                            // KeyCVPRCUCnt row belonging to this user, not only today's.
                            strSQL = "update KeyCVPRCUCnt set CVDetailCnt=isnull(CVDetailCnt,0)+1 where a0188=" + user.UserID.ToString();
                            oTDa.ExecuteNonQuery(strSQL);
                        }

                    }



                }
            }
            catch (Exception ex)
            {

            }
            #endregion




            // Any exception inside the counter block is caught and ignored by the empty catch
            // above. The lookup therefore still runs after a counting failure, and only the 999
            // limit returns null.
            return GlobalCandidate.GetBasicCandidateByIDMoreFieldNew(id, user.UserID);
        }
        #endregion



        #region  /*获取简历详细信息*/
        /// <summary>获取简历详细信息
        /// </summary>
        /// <param name="id">简历ID</param>
        public Object GetDetailMoreFieldGalvalin(int id)
        {

            LsDataAccess.TDataAccess oTDa = new LsDataAccess.TDataAccess();
            string strSQL = "";


            // Same -88 resolution and daily counter as GetDetailMoreFieldNew; only the final
            // GlobalCandidate call differs.
            if (id == -88)
            {
                strSQL = "select max(ID) from ZPResumeInfo where CreUser=" + user.UserID.ToString();
                id = int.Parse(oTDa.ExecuteScalar(strSQL).ToString());
            }

            #region
            try
            {
                if (GlobalView.GlobalDorneRenZhaoPin != 1)
                {
                    strSQL = "select isnull(CVDetailCnt,0) from KeyCVPRCUCnt where A0188=" + user.UserID.ToString() + " and YyyyMmDd='" + System.DateTime.Now.ToString("yyyy-MM-dd") + "'";
                    Object oTemp = oTDa.ExecuteScalar(strSQL);
                    if (Convert.IsDBNull(oTemp) || oTemp == null)
                    {
                        strSQL = "insert into KeyCVPRCUCnt (A0188,YyyyMmDd,CVDetailCnt) values (" + user.UserID.ToString() + ",'" + System.DateTime.Now.ToString("yyyy-MM-dd") + "',0)";
                        oTDa.ExecuteNonQuery(strSQL);
                        oTemp = 0;
                    }
                    else
                    {
                        if (int.Parse(oTemp.ToString()) > 999)
                        {
                            strSQL = "update a01 set LoginErrCnt=110 where a0188=" + user.UserID.ToString();
                            oTDa.ExecuteNonQuery(strSQL);
                            return null;
                        }
                        else
                        {
                            strSQL = "update KeyCVPRCUCnt set CVDetailCnt=isnull(CVDetailCnt,0)+1 where a0188=" + user.UserID.ToString();
                            oTDa.ExecuteNonQuery(strSQL);
                        }
                    }

                }
            }
            catch (Exception ex)
            {

            }
            #endregion

            // Reached both after a normal count and when the counter block threw.
            return GlobalCandidate.GetBasicCandidateByIDMoreFieldGalvalin(id, user.UserID);
        }
        #endregion


        #region  /*获取简历详细信息*/
        /// <summary>获取简历详细信息
        /// </summary>
        /// <param name="id">简历ID</param>
        public Object GetDetailOpen(int id)
        {

            // Returns the integer 0 when the HR-and-self login flag parameter is "0". Callers must
            // tell apart 0 (refused), null (counter limit) and a detail object.
            if (GlobalView.GetHRAndSelfLoginFlagParam() == "0")
            {
                return 0;
            }



            LsDataAccess.TDataAccess oTDa = new LsDataAccess.TDataAccess();
            string strSQL = "";


            // Counts rows with this ID whose folderid, with NULL mapped to an empty string,
            // matches a bm0000 code of the folder whose mc0000 equals the literal. This check runs
            // before the -88 substitution, so a -88 request is tested against ID -88 itself.
            strSQL = "select count(1) from zpresumeinfo where id=" + id.ToString() + " and isnull(folderid,'') in (select bm0000 from zpresumeinfofolder where mc0000='开放简历')";
            // The request is refused only when the resume is outside that folder and the demo flag
            // is exactly "0"; any other demo value lets it through.
            if (oTDa.ExecuteScalar(strSQL).ToString()=="0" && GlobalView.GetDemoSystemFlagParam()=="0")
            {
                return 0;
            }

            if (id == -88)
            {
                strSQL = "select max(ID) from ZPResumeInfo where CreUser=" + user.UserID.ToString();
                id = int.Parse(oTDa.ExecuteScalar(strSQL).ToString());
            }

            #region
            try
            {
                // Unlike the non-Open methods, counting is also skipped when the demo flag is "1".
                if (GlobalView.GlobalDorneRenZhaoPin != 1 && GlobalView.GetDemoSystemFlagParam() != "1")
                {
                    strSQL = "select isnull(CVDetailCnt,0) from KeyCVPRCUCnt where A0188=" + user.UserID.ToString() + " and YyyyMmDd='" + System.DateTime.Now.ToString("yyyy-MM-dd") + "'";
                    Object oTemp = oTDa.ExecuteScalar(strSQL);
                    if (Convert.IsDBNull(oTemp) || oTemp == null)
                    {
                        strSQL = "insert into KeyCVPRCUCnt (A0188,YyyyMmDd,CVDetailCnt) values (" + user.UserID.ToString() + ",'" + System.DateTime.Now.ToString("yyyy-MM-dd") + "',0)";
                        oTDa.ExecuteNonQuery(strSQL);
                        oTemp = 0;
                    }
                    else
                    {
                        if (int.Parse(oTemp.ToString()) > 999)
                        {
                            strSQL = "update a01 set LoginErrCnt=110 where a0188=" + user.UserID.ToString();
                            oTDa.ExecuteNonQuery(strSQL);
                            return null;
                        }
                        else
                        {
                            strSQL = "update KeyCVPRCUCnt set CVDetailCnt=isnull(CVDetailCnt,0)+1 where a0188=" + user.UserID.ToString();
                            oTDa.ExecuteNonQuery(strSQL);
                        }

                    }



                }
            }
            catch (Exception ex)
            {

            }
            #endregion




            // GetBasicCandidateByIDOpen is shared with GetDetailGuidOpen.
            return GlobalCandidate.GetBasicCandidateByIDOpen(id, user.UserID);
        }
        #endregion



        #region  /*获取简历详细信息*/
        /// <summary>获取简历详细信息
        /// </summary>
        /// <param name="strGUID">简历GUID</param>
        public Object GetDetailGuidOpen(string strGUID)
        {
            if (GlobalView.GetHRAndSelfLoginFlagParam() == "0")
            {
                return 0;
            }



            LsDataAccess.TDataAccess oTDa = new LsDataAccess.TDataAccess();
            string strSQL = "";

            // The ID stays 0 when no resume carries the GUID, so the folder check below then runs
            // against ID 0.
            int id = 0;

            // A null GUID becomes an empty string, and single quotes are doubled, before the value
            // goes inside the quoted SQL literal.
            strSQL = "select id from zpresumeinfo where guid='" + (strGUID ?? "").Replace("'", "''") + "'";
            object oObj = oTDa.ExecuteScalar(strSQL);
            if (!Convert.IsDBNull(oObj) && oObj!=null)
            {
                // The scalar's text is parsed as an int; a non-numeric value throws here, outside
                // any try block.
                id = int.Parse(oObj.ToString());
            }



            strSQL = "select count(1) from zpresumeinfo where id=" + id.ToString() + " and isnull(folderid,'') in (select bm0000 from zpresumeinfofolder where mc0000='开放简历')";
            if (oTDa.ExecuteScalar(strSQL).ToString() == "0" && GlobalView.GetDemoSystemFlagParam() == "0")
            {
                return 0;
            }

            // The ID can be -88 here only if the resume matched by the GUID has that ID; the
            // branch mirrors GetDetailOpen.
            if (id == -88)
            {
                strSQL = "select max(ID) from ZPResumeInfo where CreUser=" + user.UserID.ToString();
                id = int.Parse(oTDa.ExecuteScalar(strSQL).ToString());
            }

            #region
            try
            {
                if (GlobalView.GlobalDorneRenZhaoPin != 1 && GlobalView.GetDemoSystemFlagParam() != "1")
                {
                    strSQL = "select isnull(CVDetailCnt,0) from KeyCVPRCUCnt where A0188=" + user.UserID.ToString() + " and YyyyMmDd='" + System.DateTime.Now.ToString("yyyy-MM-dd") + "'";
                    Object oTemp = oTDa.ExecuteScalar(strSQL);
                    if (Convert.IsDBNull(oTemp) || oTemp == null)
                    {
                        strSQL = "insert into KeyCVPRCUCnt (A0188,YyyyMmDd,CVDetailCnt) values (" + user.UserID.ToString() + ",'" + System.DateTime.Now.ToString("yyyy-MM-dd") + "',0)";
                        oTDa.ExecuteNonQuery(strSQL);
                        oTemp = 0;
                    }
                    else
                    {
                        if (int.Parse(oTemp.ToString()) > 999)
                        {
                            strSQL = "update a01 set LoginErrCnt=110 where a0188=" + user.UserID.ToString();
                            oTDa.ExecuteNonQuery(strSQL);
                            return null;
                        }
                        else
                        {
                            strSQL = "update KeyCVPRCUCnt set CVDetailCnt=isnull(CVDetailCnt,0)+1 where a0188=" + user.UserID.ToString();
                            oTDa.ExecuteNonQuery(strSQL);
                        }

                    }



                }
            }
            catch (Exception ex)
            {

            }
            #endregion




            return GlobalCandidate.GetBasicCandidateByIDOpen(id, user.UserID);
        }
        #endregion

        #region  /*获取简历详细信息*/
        /// <summary>获取简历详细信息
        /// </summary>
        /// <param name="id">简历ID</param>
        public Object GetDetailMoreField(int id)
        {

            LsDataAccess.TDataAccess oTDa = new LsDataAccess.TDataAccess();
            string strSQL = "";


            // Same -88 resolution and daily counter as GetDetailMoreFieldNew.
            if (id == -88)
            {
                strSQL = "select max(ID) from ZPResumeInfo where CreUser=" + user.UserID.ToString();
                id = int.Parse(oTDa.ExecuteScalar(strSQL).ToString());
            }



            #region
            try
            {

                if (GlobalView.GlobalDorneRenZhaoPin != 1)
                {
                    strSQL = "select isnull(CVDetailCnt,0) from KeyCVPRCUCnt where A0188=" + user.UserID.ToString() + " and YyyyMmDd='" + System.DateTime.Now.ToString("yyyy-MM-dd") + "'";
                    Object oTemp = oTDa.ExecuteScalar(strSQL);
                    if (Convert.IsDBNull(oTemp) || oTemp == null)
                    {
                        strSQL = "insert into KeyCVPRCUCnt (A0188,YyyyMmDd,CVDetailCnt) values (" + user.UserID.ToString() + ",'" + System.DateTime.Now.ToString("yyyy-MM-dd") + "',0)";
                        oTDa.ExecuteNonQuery(strSQL);
                        oTemp = 0;
                    }
                    else
                    {
                        if (int.Parse(oTemp.ToString()) > 999)
                        {
                            strSQL = "update a01 set LoginErrCnt=110 where a0188=" + user.UserID.ToString();
                            oTDa.ExecuteNonQuery(strSQL);
                            return null;
                        }
                        else
                        {
                            strSQL = "update KeyCVPRCUCnt set CVDetailCnt=isnull(CVDetailCnt,0)+1 where a0188=" + user.UserID.ToString();
                            oTDa.ExecuteNonQuery(strSQL);
                        }

                    }

                }
            }
            catch (Exception ex)
            {

            }
            #endregion

            // The plain MoreField lookup, also used by GetDetailMoreFieldBySelf.
            return GlobalCandidate.GetBasicCandidateByIDMoreField(id, user.UserID);
        }
        #endregion


        #region  /*获取简历详细信息*/
        /// <summary>获取简历详细信息
        /// </summary>
        public Object GetDetailMoreFieldBySelf()
        {
            //从分享链接过来，人员id必须是正在做简历的用户
            int id = user.UserID;
            LsDataAccess.TDataAccess oTDa = new LsDataAccess.TDataAccess();

            // No -88 resolution and no daily counter here; the current user's ID is passed both as
            // the resume ID and as the user ID.
            return GlobalCandidate.GetBasicCandidateByIDMoreField(id, user.UserID);
        }
        #endregion

        #region  /*获取简历的详细信息*/
        /// <summary>获取简历的详细信息
        /// </summary>
        /// <param name="id">简历ID</param>
        public Object GetResumeCnt(int id)
        {



            // Only the -88 case touches the database. No counter is kept, and
            // GetBasicCandidateCntByIDForApp receives only the ID, not the user.
            if (id==-88)
            {
                LsDataAccess.TDataAccess oTDa = new LsDataAccess.TDataAccess();
                string strSQL = "";

                strSQL = "select max(ID) from ZPResumeInfo where CreUser=" + user.UserID.ToString();
                id = int.Parse(oTDa.ExecuteScalar(strSQL).ToString());
            }



            return GlobalCandidate.GetBasicCandidateCntByIDForApp(id);
        }
        #endregion






        /// <summary>
        /// Adds a phone remark to a resume. It queues an optional delete of the old remark, a
        /// history insert, a new remark insert and a ZPResumeInfo update, all as one batch.
        /// </summary>
        private void SaveNewRemark(string strNewRemark, string strID)
        {
            LsDataAccess.TDataAccess m_DA = new LsDataAccess.TDataAccess();
            string sql = "";
            string strRemark = "";
            string bConnect = "";


            int nRemark = 0;

            // The ID is rebuilt from int.Parse, so non-numeric text throws FormatException before
            // any query runs, and text such as "007" becomes "7".
            strID = int.Parse(strID).ToString();

            sql = "select count(ID) from zpresumeinfo_r_n where ResumeID=" + strID.ToString();
            // RemarkCount becomes the number of existing history rows plus one, which counts the
            // row this call inserts. With 2 rows already in zpresumeinfo_r_n, it is set to 3.
            nRemark = int.Parse(m_DA.ExecuteScalar(sql).ToString()) + 1;




            sql = "select remark from zpresumeinfo_remark where ResumeID=" + strID.ToString();
            object wiObj = m_DA.ExecuteScalar(sql);
            // With no earlier remark, the old text is empty and no delete is queued. With one,
            // that resume's remark row is deleted first, so the insert below replaces it.
            if (Convert.IsDBNull(wiObj) || wiObj == null)
            {
                wiObj = "";
                sql = "";
            }
            else
            {
                sql = " delete from ZPResumeInfo_Remark where ResumeID=" + strID.ToString();
            }






            string wiConnect = strNewRemark;
            // The display line is a minute-precision timestamp directly followed by the user name,
            // a fixed label and the note. wiConnect keeps the raw note for column F1.
            strNewRemark = DateTime.Now.ToString("yyyy-MM-dd HH:mm") + (this.user.UserName ?? "").Replace("'", "''") + ":候选人电话 " + strNewRemark.ToString().Replace("'", "''");
            // Type is 1 and OldContent is empty; CVStatus receives bConnect, which stays an empty
            // string throughout this method.
            strRemark = " insert into ZPResumeInfo_R_N (ResumeID,NewContent,OldContent,LastUser,LastDate,Type,CVStatus,F1) select " + strID.ToString() + ",'" + strNewRemark + "','',"
                                     + this.user.UserID + ",getdate(),1,'" + bConnect + "','" + wiConnect.Replace("'", "''") + "'";

            sql = sql + strRemark;


            // The new line goes first, then two CRLFs, then the previous remark text, so the
            // combined remark reads newest first.
            sql = sql + " insert into ZPResumeInfo_Remark (ResumeID,Remark) values (" + strID.ToString() + ",'" + strNewRemark.Replace("'", "''") + "\r\n\r\n" + wiObj.ToString().Replace("'", "''") + "')";


            // a0117 receives the current local time to the second, together with the new remark
            // count.
            sql = sql + " update ZPResumeInfo set a0117='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',RemarkCount=" + nRemark.ToString() + " where ID=" + strID.ToString();
            // The queued statements run as one batch through a single ExecuteNonQuery; a false
            // result throws the data-access object's LastException.
            if (!m_DA.ExecuteNonQuery(sql)) throw m_DA.LastException;
        }












        /// <summary>
        /// Like SaveNewRemark, but it also writes a candidate status and reads nothing first: no
        /// existing remark, no history count and no delete.
        /// </summary>
        private void SaveNewRemarkForCRX(string strNewRemark, string strID, string strCVStatus)
        {
            try
            {
                LsDataAccess.TDataAccess m_DA = new LsDataAccess.TDataAccess();
                string sql = "";
                string strRemark = "";

                // RemarkCount is fixed at 1, whatever history rows already exist.
                int nRemark = 1;

                strID = int.Parse(strID).ToString();

                // With wiObj empty, the stored remark is the new line followed by two CRLFs.
                object wiObj = "";
                sql = "";

                string wiConnect = strNewRemark;
                // The status has quotes doubled and null mapped to an empty string; the same text
                // goes to the history row and to ZPResumeInfo.CVStatus.
                string strSafeCVStatus = (strCVStatus ?? "").Replace("'", "''");
                strNewRemark = DateTime.Now.ToString("yyyy-MM-dd HH:mm") + (this.user.UserName ?? "").Replace("'", "''") + ":候选人电话 " + strNewRemark.ToString().Replace("'", "''");
                strRemark = " insert into ZPResumeInfo_R_N (ResumeID,NewContent,OldContent,LastUser,LastDate,Type,CVStatus,F1) select " + strID.ToString() + ",'" + strNewRemark + "','',"
                                         + this.user.UserID + ",getdate(),1,'" + strSafeCVStatus + "','" + wiConnect.Replace("'", "''") + "'";

                sql = sql + strRemark;


                sql = sql + " insert into ZPResumeInfo_Remark (ResumeID,Remark) values (" + strID.ToString() + ",'" + strNewRemark.Replace("'", "''") + "\r\n\r\n" + wiObj.ToString().Replace("'", "''") + "')";


                // One update sets the status, the a0117 timestamp and the fixed count together.
                sql = sql + " update ZPResumeInfo set CVStatus='" + strSafeCVStatus + "',a0117='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',RemarkCount=" + nRemark.ToString() + " where ID=" + strID.ToString();
                if (!m_DA.ExecuteNonQuery(sql)) throw m_DA.LastException;
            }
            catch (Exception ex)
            {
                // The caught exception is rethrown unchanged with its stack trace; the catch adds
                // no handling.
                throw;
            }

        }






    }
}
