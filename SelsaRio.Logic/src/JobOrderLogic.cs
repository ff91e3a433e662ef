using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using SelsaRio.Core;
using SelsaRio.Entity;
using LsDataAccess;
using SelsaRio.Entity.Basic;
using Newtonsoft.Json;
using System.Data;

namespace SelsaRio.Logic
{
    public partial class JobOrderLogic : BaseLogic
    {
        /// <summary>
        /// Gathers the project IDs tied to one candidate or one client that the current user may
        /// see, joins them with commas, and hands them to GlobalProject.GetOneCVAllProjectPRNote.
        /// What counts as visible depends on GlobalView feature flags, the user's A01 scope from
        /// TWebUser.GetTableFilter, and a per-row secrecy window.
        /// </summary>
        public List<joborder_shortlist> GetOneCVAllPRNote(dynamic data)
        {
            // When the note-list flag is "0", no query runs and the caller gets a single
            // placeholder entry whose joborder id is 0 and whose title is a fixed message.
            if (GlobalView.GetNoteListRightFlagParam() == "0")
            {
                List<joborder_shortlist> carjooPRNoteProject = new List<joborder_shortlist>();
                joborder_shortlist cv = new joborder_shortlist();
                joborder_shortlist_joborder jp = new joborder_shortlist_joborder();
                jp.id = 0;
                jp.jobTitle = "增值功能，请联系供应商。";
                cv.joborder = jp;
                carjooPRNoteProject.Add(cv);
                return carjooPRNoteProject;
            }

            TDataAccess tda = new TDataAccess();


            string sql = "";
            string isExternal = "";
            // Each dynamic field is read only when present, so missing fields keep the
            // empty-string or zero defaults set just above.
            if (data.external_type != null)
            {
                isExternal = data.external_type;
            }
            int cusId = 0;
            if (data.external_id != null)
            {
                cusId = data.external_id;
            }
            string area = "";
            if (data.area != null)
            {
                area = data.area;
            }
            string prnotetype = "";
            if (data.prnotetype != null)
            {
                prnotetype = data.prnotetype;
            }
            // The candidate branch matches rows by rid, and the client branch matches rows whose
            // project has pcustomer equal to cusId. If external_type is neither value, neither
            // flag is "1", or UserID is -99, sql stays empty, PIDS stays empty, and the delegate
            // is still called with "".
            if (isExternal == "candidate")
            {
                // The BJShortList flag takes precedence and gives the wider filter. A row passes
                // if it has a nonzero projectstatus, status '1', was sent or last handled by the
                // user or someone in their A01 scope, has a non-empty RejectStatus, or has one of
                // the listed status codes.
                if (GlobalView.GetBJShortListFlagParam() == "1" && user.UserID != -99)
                {
                    sql = "select LastDate,LastA0188,PID,ID from keyprojectresume where rid=" + cusId + " and (isnull(projectstatus,0)<>0  or (KeyProjectResume.status='1' or CVSentUser=" + user.UserID
                        + " or CVSentUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID)
                        + ") or LastA0188=" + user.UserID + " or LastA0188 in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID)
                        + ") or isnull(RejectStatus,'')<>'' or KeyProjectResume.status in ('91','89','84','8','88','92','90') )) order by lastupdatedate desc";
                }
                else if (GlobalView.GetRCProjectSheetRightFlagParam() == "1" && user.UserID != -99)
                {
                    // This is narrower than the branch above, since only rows last handled by the
                    // user or by someone in their A01 scope pass.
                    sql = "select LastDate,LastA0188,PID,ID  from keyprojectresume where rid=" + cusId + " and (LastA0188=" + user.UserID
                        + " or LastA0188 in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID)
                        + ")) order by lastupdatedate desc";
                }
            }
            else if (isExternal == "client")
            {
                if (GlobalView.GetBJShortListFlagParam() == "1" && user.UserID != -99)
                {
                    sql = "select LastDate,LastA0188,PID,ID from keyprojectresume where pid in (select id from keyproject where pcustomer=" + cusId + ") and (isnull(projectstatus,0)<>0  or (KeyProjectResume.status='1' or CVSentUser=" + user.UserID
                        + " or CVSentUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID)
                        + ") or LastA0188=" + user.UserID + " or LastA0188 in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID)
                        + ") or isnull(RejectStatus,'')<>'' or KeyProjectResume.status in ('91','89','84','8','88','92','90') )) order by lastupdatedate desc";
                }
                else if (GlobalView.GetRCProjectSheetRightFlagParam() == "1" && user.UserID != -99)
                {
                    sql = "select LastDate,LastA0188,PID,ID  from keyprojectresume where pid in (select id from keyproject where pcustomer=" + cusId + ") and (LastA0188=" + user.UserID
                        + " or LastA0188 in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID)
                        + ")) order by lastupdatedate desc";
                }
            }

            string PIDS = "";
            if (sql.Trim() != "")
            {
                DataView cardv = tda.ExecuteWithQuery(sql).Tables[0].DefaultView;
                foreach (DataRowView odrv in cardv)
                {
                    // A row for a secret-level "2" project that someone else last handled is
                    // skipped until LastDate plus ProjectsecretI days has passed. With LastDate
                    // ten days ago, 30 gives a cutoff twenty days ahead, so the row is skipped,
                    // while 7 puts the cutoff three days past, so the PID is kept.
                    if (GlobalView.GetProjectsecretIFlagParam() == "1"
                        && GlobalProject.GetSecretIByID(odrv["PID"].ToString()) == "2")
                    {
                        if (odrv["LastA0188"].ToString() != user.UserID.ToString())
                        {
                            if (DateTime.Compare(Convert.ToDateTime(odrv["LastDate"]).AddDays(int.Parse(GlobalView.ProjectsecretI)), DateTime.Now) > 0)
                            {
                                continue;
                            }
                        }
                    }
                    // A PID is appended once per surviving row in query order, so a PID that
                    // appears in several rows is repeated.
                    PIDS = PIDS + odrv["PID"].ToString() + ",";
                }
            }
            if (PIDS.Trim() != "")
            {
                // Drops the trailing comma, so "12,15," becomes "12,15".
                PIDS = PIDS.Substring(0, PIDS.Length - 1);
            }
            List<joborder_shortlist> pronC = GlobalProject.GetOneCVAllProjectPRNote(data, PIDS, user.UserID);
            return pronC;
        }

        /// <summary>
        /// Lists the open projects (pstatus '0') that the candidate is attached to and that the
        /// user or their A01 scope last handled, newest update first, with job and client filled
        /// in. When the CVToProject flag is "0", an empty list is returned without a query.
        /// </summary>
        public List<joborder_shortlist> GetJobOrderList2Simple(int candidate_id)
        {
            TDataAccess tda = new TDataAccess();
            string sqlCMD = "";
            List<joborder_shortlist> shortLists = new List<joborder_shortlist>();
            if (GlobalView.GetCVToProjectFlagParam() == "0")//不允许保存候选人到职位
            {
                return shortLists;
            }
            sqlCMD = @"select id,pname,pcustomer,pcustomername from keyproject where pstatus='0' and id in (select pid from keyprojectresume where rid="
                + candidate_id + ") order by id desc";
            sqlCMD = @"select id,pname,pcustomer,pcustomername from keyproject where pstatus='0' and id in (select PID from keyprojectresume where rid=" + candidate_id
                + " and (LastA0188=" + user.UserID + " or LastA0188 in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID)
                + "))) order by LastUpdateDate desc";
            DataView dv = tda.ExecuteWithQuery(sqlCMD).Tables[0].DefaultView;

            foreach (DataRowView drv in dv)
            {
                joborder_shortlist shortList = new joborder_shortlist();
                joborder_shortlist_joborder job = new joborder_shortlist_joborder();
                // int.Parse throws a FormatException if id or pcustomer comes back empty, for
                // example from a null pcustomer.
                job.id = int.Parse(drv["id"].ToString());
                job.jobTitle = drv["pname"].ToString();
                joborder_shortlist_joborder_client client = new joborder_shortlist_joborder_client();
                client.id = int.Parse(drv["pcustomer"].ToString());
                client.name = drv["pcustomername"].ToString();
                // Every client here is marked "client", the same value GetOneCVAllPRNote tests in
                // external_type.
                client.type = "client";
                job.client = client;
                shortList.joborder = job;
                shortLists.Add(shortList);
            }
            return shortLists;
        }   

        /// <summary>
        /// Returns one detailed entry per keyprojectresume row for the candidate, latest lastdate
        /// first. The query applies no feature flag or user-scope filter, and UserID is passed on
        /// to GlobalProject.GetOneShortListByPRID2MoreField, which builds each entry from the row
        /// ID. A candidate with no rows yields an empty list.
        /// </summary>
        public List<joborder_shortlistmorefield> GetJobOrderList2MoreField(int candidate_id)
        {
            TDataAccess tda = new TDataAccess();
            string sqlCMD = "";
            List<joborder_shortlistmorefield> shortLists = new List<joborder_shortlistmorefield>();
            sqlCMD = "select ID from keyprojectresume where rid=" + candidate_id + " order by lastdate desc";
            DataView dv = tda.ExecuteWithQuery(sqlCMD).Tables[0].DefaultView;
            foreach (DataRowView drv in dv)
            {
                shortLists.Add(GlobalProject.GetOneShortListByPRID2MoreField(drv["ID"].ToString(), user.UserID));
            }
            return shortLists;
        }

    }


}
