/*
 * Writes the follow-up records that go with job order steps, all against SQL Server tables. It
 * schedules ProjectTS and KeySPTS rows, saves a client-interview note with the resume's
 * RemarkCount, refreshes a project's SalaryCnt, and clears a resume's RejectStatus when no Reject
 * notes remain. Every method first passes its id arguments through SqlInteger before joining them
 * into SQL, and free text has its single quotes doubled. Each method opens its own TDataAccess,
 * and the two scheduling methods join their statements into one batch sent in a single
 * ExecuteNonQuery call. Who gets each schedule row comes from the current user's UserID and that
 * user's TSA0188Params row.
 */
using System;
using System.Globalization;
using log4net;
using LsDataAccess;
using System.Data;

namespace SelsaRio.Logic
{
    public partial class JobOrderLogic : BaseLogic
    {
        /// <summary>
        /// Trim plus NumberStyles.Integer allow surrounding whitespace and a leading sign, and the
        /// value is written back in invariant form, so " 0042 " becomes "42" and "-7" stays "-7".
        /// Null, empty, "1.5" or anything outside the long range throws ArgumentException before
        /// any SQL is built.
        /// </summary>
        private static string SqlInteger(string value)
        {
            long number;
            if (value == null || !long.TryParse(value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                throw new ArgumentException("Value is not an integer: " + value);
            return number.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Rebuilds the schedule for one project (PID) and resume (RID). It deletes the existing
        /// ProjectTS rows, then adds up to five inserts, each dated a set number of hours after
        /// strIVTime. The hour offsets come from the TSTiemParams row whose Flag equals
        /// strTSTimeParamsFlag. The first entry goes to the current user, and the others go to the
        /// A0188_2 to A0188_5 people in the user's TSA0188Params row.
        /// </summary>
        private void UpdateProjectTS(string PID, string CCOrRID, string strFID, string strTSTimeParamsFlag, string strIVTime)
        {
            PID = SqlInteger(PID);
            CCOrRID = SqlInteger(CCOrRID);
            strFID = SqlInteger(strFID);
            strTSTimeParamsFlag = SqlInteger(strTSTimeParamsFlag);
            // strIVTime is not an integer; it goes inside a quoted date literal in dateadd, so
            // quotes are doubled to keep it inside that literal, and null becomes an empty
            // literal.
            strIVTime = (strIVTime ?? "").Replace("'", "''");

            TDataAccess oDataAccess = new TDataAccess();
            string strSQL = "";
            string strAllSQL = "";
            DataView oDataView;
            DataView oDataViewDAs;

            //删除面试时间内的安排和面试的日程
            strAllSQL = " delete from ProjectTS where PID=" + PID.ToString() + " and RID=" + CCOrRID.ToString();

            // The delete starts the batch, so old rows are removed even when no insert is added
            // after it.
            strSQL = "select * from TSTiemParams where Flag=" + strTSTimeParamsFlag;
            oDataView = oDataAccess.ExecuteWithQuery(strSQL).Tables[0].DefaultView;

            // isnull maps an unset assignee column to -1, which the checks below read as "nobody".
            strSQL = "select isnull(A0188_1,-1) A0188_1,isnull(A0188_2,-1) A0188_2,isnull(A0188_3,-1) A0188_3,isnull(A0188_4,-1) A0188_4,isnull(A0188_5,-1) A0188_5 " +
                     "from TSA0188Params where A0188=" + this.user.UserID.ToString();
            oDataViewDAs = oDataAccess.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
            //把当初简历推荐者的时间参数加入日程
            if (oDataView.Count > 0 && oDataView[0]["TSTime1"].ToString().Trim() != "0")
            {
                // With TSTime1 of 24, TSDate is 24 hours after the interview time and TSA0188 is
                // the current user. StepFlag gets the params flag and FID gets strFID. This entry
                // needs only the params row; the user's TSA0188Params row is not required.
                strAllSQL += " insert into ProjectTS (PID,RID,RA0101,TSFlag,TSA0188,TSDate,StepFlag,CreUser,CreTime,FID) " +
                             "values (" + PID.ToString() + "," + CCOrRID.ToString() + ",'',0," + this.user.UserID.ToString() +
                             ",dateadd(hour," + oDataView[0]["TSTime1"].ToString().Trim() + ",'" + strIVTime + "')," + strTSTimeParamsFlag + "," + this.user.UserID.ToString() + ",getdate()," + strFID + ") ";
            }
            //加入其他相关负责人的
            if (oDataView.Count > 0 && oDataViewDAs.Count > 0)
            {
                //助理D-A负责人
                if (oDataView[0]["TSTime2"].ToString().Trim() != "0" && oDataViewDAs[0]["A0188_2"].ToString().Trim() != "-1")
                {
                    // The assignee entries need both rows present. Each entry is added only when
                    // its offset is not "0" and its assignee is not -1, so a missing offset or a
                    // missing person each drop that one row.
                    strAllSQL += " insert into ProjectTS (PID,RID,RA0101,TSFlag,TSA0188,TSDate,StepFlag,CreUser,CreTime,FID) " +
                                 "values (" + PID.ToString() + "," + CCOrRID.ToString() + ",'',0," + oDataViewDAs[0]["A0188_2"].ToString() +
                                 ",dateadd(hour," + oDataView[0]["TSTime2"].ToString().Trim() + ",'" + strIVTime + "')," + strTSTimeParamsFlag + "," + this.user.UserID.ToString() + ",getdate()," + strFID + ") ";
                }
                //Entry1负责人
                if (oDataView[0]["TSTime3"].ToString().Trim() != "0" && oDataViewDAs[0]["A0188_3"].ToString().Trim() != "-1")
                {
                    // Same rule as above, pairing TSTime3 with A0188_3. The next two blocks pair
                    // offset 4 with assignee 4 and offset 5 with assignee 5.
                    strAllSQL += " insert into ProjectTS (PID,RID,RA0101,TSFlag,TSA0188,TSDate,StepFlag,CreUser,CreTime,FID) " +
                              "values (" + PID.ToString() + "," + CCOrRID.ToString() + ",'',0," + oDataViewDAs[0]["A0188_3"].ToString() +
                              ",dateadd(hour," + oDataView[0]["TSTime3"].ToString().Trim() + ",'" + strIVTime + "')," + strTSTimeParamsFlag + "," + this.user.UserID.ToString() + ",getdate()," + strFID + ") ";
                }
                //Entry2负责人
                if (oDataView[0]["TSTime4"].ToString().Trim() != "0" && oDataViewDAs[0]["A0188_4"].ToString().Trim() != "-1")
                {
                    strAllSQL += " insert into ProjectTS (PID,RID,RA0101,TSFlag,TSA0188,TSDate,StepFlag,CreUser,CreTime,FID) " +
                              "values (" + PID.ToString() + "," + CCOrRID.ToString() + ",'',0," + oDataViewDAs[0]["A0188_4"].ToString() +
                              ",dateadd(hour," + oDataView[0]["TSTime4"].ToString().Trim() + ",'" + strIVTime + "')," + strTSTimeParamsFlag + "," + this.user.UserID.ToString() + ",getdate()," + strFID + ") ";
                }
                //Entry3负责人
                if (oDataView[0]["TSTime5"].ToString().Trim() != "0" && oDataViewDAs[0]["A0188_5"].ToString().Trim() != "-1")
                {
                    strAllSQL += " insert into ProjectTS (PID,RID,RA0101,TSFlag,TSA0188,TSDate,StepFlag,CreUser,CreTime,FID) " +
                              "values (" + PID.ToString() + "," + CCOrRID.ToString() + ",'',0," + oDataViewDAs[0]["A0188_5"].ToString() +
                              ",dateadd(hour," + oDataView[0]["TSTime5"].ToString().Trim() + ",'" + strIVTime + "')," + strTSTimeParamsFlag + "," + this.user.UserID.ToString() + ",getdate()," + strFID + ") ";
                }
            }

            // Runs the whole batch in one call. If the params row is missing or every offset is
            // "0", only the delete runs and the pair's schedule ends up empty.
            oDataAccess.ExecuteNonQuery(strAllSQL);
        }

        /// <summary>
        /// Adds at most one KeySPTS row, for the A0188_2 person of the current user's TSA0188Params
        /// row. Its TSDate is the current server time rather than an offset.
        /// </summary>
        private void UpdateProjectSP(string PID, string CCOrRID, string strFID, string strTSTimeParamsFlag, string strIVTime)
        {
            PID = SqlInteger(PID);
            CCOrRID = SqlInteger(CCOrRID);
            strFID = SqlInteger(strFID);
            strTSTimeParamsFlag = SqlInteger(strTSTimeParamsFlag);

            TDataAccess oDataAccess = new TDataAccess();
            string strSQL = "";
            string strAllSQL = "";
            strSQL = "select isnull(A0188_1,-1) A0188_1,isnull(A0188_2,-1) A0188_2,isnull(A0188_3,-1) A0188_3,isnull(A0188_4,-1) A0188_4,isnull(A0188_5,-1) A0188_5 " +
                     "from TSA0188Params where A0188=" + this.user.UserID.ToString();
            DataView oDataViewDAs = oDataAccess.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
            //加入Sales Proc
            if (oDataViewDAs.Count > 0 && oDataViewDAs[0]["A0188_2"].ToString().Trim() != "-1")
            {
                strAllSQL += " insert into KeySPTS (PID,RID,RA0101,TSFlag,TSA0188,TSDate,StepFlag,CreUser,CreTime,FID) " +
                              "values (" + PID.ToString() + "," + CCOrRID.ToString() + ",'',0," + oDataViewDAs[0]["A0188_2"].ToString() +
                              ",getdate()," + strTSTimeParamsFlag + "," + this.user.UserID.ToString() + ",getdate()," + strFID + ") ";
            }

            // The SPFlag reset is tied to the insert. With no TSA0188Params row, or with A0188_2
            // of -1, nothing runs and KeyProject is left unchanged.
            if (strAllSQL.Trim() != "")
            {
                strAllSQL += " update KeyProject Set SPFlag=0 where ID=" + PID;
                oDataAccess.ExecuteNonQuery(strAllSQL);
            }
        }

        /// <summary>
        /// 插入或者更新ZPResumeInfo_R_N
        /// </summary>
        private void InsertOrUpdateZPResumeInfoRN(string InterviewRound, string CCOrRID, string PID, string strNote, string dataresult, string dataid, string strcustomInterviewer, string strPName)
        {
            // Every exception, including ArgumentException from bad ids, is passed on here, so a
            // failed note save or count refresh reaches the caller.
            try
            {
                CCOrRID = SqlInteger(CCOrRID);
                PID = SqlInteger(PID);
                dataid = SqlInteger(dataid);

                TDataAccess oDataAccess = new TDataAccess();
                string strSQL = "";

                // A note is found by resume, project, type 96 and fid = dataid. ExecuteScalar
                // returns the first matching id, or null when there is none.
                strSQL = "select id from zpresumeinfo_r_n where resumeid=" + CCOrRID + " and pid=" + PID + " and type=96 and fid=" + dataid.ToString();
                object objID = oDataAccess.ExecuteScalar(strSQL);

                // A null or DBNull result means no note exists yet. A strNote of null throws
                // NullReferenceException at Trim, and the catch below passes it on.
                if (!Convert.IsDBNull(objID) && objID != null)
                {
                    // A whitespace-only note deletes the existing row instead of storing empty
                    // text.
                    if (strNote.Trim() == "")
                    {
                        strSQL = "delete from zpresumeinfo_r_n where id=" + objID.ToString();
                        oDataAccess.ExecuteNonQuery(strSQL);
                    }
                    else
                    {
                        // NewContent and F1 both receive the same escaped text.
                        strSQL = "update zpresumeinfo_r_n set NewContent='" + strNote.Replace("'", "''") + "',F1='" + strNote.Replace("'", "''") + "' where ID=" + objID.ToString();
                        oDataAccess.ExecuteNonQuery(strSQL);
                    }
                }
                else
                {
                    // A blank note with no existing row writes nothing, though RemarkCount is
                    // still recounted below.
                    if (strNote.Trim() != "")
                    {
                        // CVStatus is a label built from InterviewRound: round "2" gives
                        // 第2轮:客户面试备注. Null round or project name becomes empty text.
                        strSQL = "insert into zpresumeinfo_r_n (ResumeID,NewContent,LastUser,LastDate,PID,Type,F1,CVStatus,FID,PName) values " +
                                "(" + CCOrRID + ",'" + strNote.Replace("'", "''") + "'," + this.user.UserID.ToString() + ",getdate()," + PID + ",96,'" + strNote.Replace("'", "''") + "'" +
                                ",'第" + (InterviewRound ?? "").Replace("'", "''") + "轮:客户面试备注'," + dataid.ToString() + ",'" + (strPName ?? "").Replace("'", "''") + "')";
                        oDataAccess.ExecuteNonQuery(strSQL);
                    }
                }

                //更新简历中的消息数
                strSQL = "update zpresumeinfo set RemarkCount=" + oDataAccess.ExecuteScalar("select count(1) from zpresumeinfo_r_n where resumeid=" + CCOrRID).ToString()
                    + " where id=" + CCOrRID;
                // RemarkCount is recounted from every zpresumeinfo_r_n row of the resume, of any
                // type or project. This keeps it in step after an insert, an update or a delete.
                oDataAccess.ExecuteNonQuery(strSQL);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 刷新KeyProject客户期望的最新薪水人数
        /// </summary>
        public void UpdateProjectSalaryCnt(string strPID)
        {
            // Counts distinct resumes on the project that have an active ClientInterview note with
            // InterviewStatus 'higgle'; a null active counts as active. For example, two such
            // notes for RID 5 and one for RID 9 give 2.
            strPID = SqlInteger(strPID);

            TDataAccess oDataAccess = new TDataAccess();
            string strSQL = "";

            //人数
            strSQL = "select count(distinct rid) from KeyProjectPRNote where pid=" + strPID + " and isnull(active,1)=1 and isnull(type,'')='ClientInterview' and isnull(InterviewStatus,'')='higgle'";
            object objResult = oDataAccess.ExecuteScalar(strSQL);
            // count(distinct …) returns a number even when nothing matches, so SalaryCnt is then
            // set to 0 and lastupdatedate is still refreshed.
            if (!Convert.IsDBNull(objResult) && objResult != null)
            {
                strSQL = "update KeyProject set SalaryCnt=" + objResult.ToString() + ",lastupdatedate=getdate() where ID=" + strPID;
                oDataAccess.ExecuteNonQuery(strSQL);
            }
        }

        /// <summary>
        /// Clears RejectStatus for the project and resume pair only when no Reject note exists for
        /// them. While any Reject note remains, the status is left as it is.
        /// </summary>
        private void RefreshRejectStatus(string strPID, string strRID)
        {
            strPID = SqlInteger(strPID);
            strRID = SqlInteger(strRID);

            TDataAccess oDataAccess = new TDataAccess();
            string strSQL = "";
            strSQL = "select count(1) from KeyProjectPRNote where Type='Reject' and PID=" + strPID.ToString() + " and RID=" + strRID.ToString();
            // count(1) returns an integer, whose text is "0" exactly when there are no matching
            // notes.
            if (oDataAccess.ExecuteScalar(strSQL).ToString() == "0")
            {
                strSQL = "update KeyProjectResume set RejectStatus=null where PID=" + strPID.ToString() + " and RID=" + strRID.ToString();
                oDataAccess.ExecuteNonQuery(strSQL);
            }
        }
    }//end JobOrderLogic
}//end namespace
