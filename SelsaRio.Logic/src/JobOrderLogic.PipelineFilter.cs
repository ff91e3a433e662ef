  /*
   * Builds the text of a SQL WHERE condition that filters candidate pipeline rows
   * (KeyProjectResume joined with KeyProject and ZPResumeInfo) from a JoborderQuery and the
   * current user. A recognised byfilter code, or a dashboard request, returns a complete clause at
   * once and ignores the remaining parameters. Otherwise each populated parameter appends a
   * fragment that starts with " and", and the end strips the first " and", or returns "1=1" when
   * nothing was added. Visibility narrowing comes from TWebUser.GetTableFilter on the A01 table,
   * with user id -99 treated as unrestricted, and GlobalView flags choose between variants of
   * several clauses.
   */
  using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Newtonsoft.Json;
using log4net;

using LsDataAccess;
using System.Security.Cryptography;
using SelsaRio.Entity.Query;
using SelsaRio.Core;

namespace SelsaRio.Logic {
  public partial class JobOrderLogic:BaseLogic {
    #region 简历管道

    /// <summary>
    /// Returns only the condition text, with no WHERE keyword. Its fragments name KeyProject,
    /// KeyProjectResume and ZPResumeInfo directly, so the result only works inside a query that
    /// exposes those tables under those names. The byfilter codes are checked first, in order, and
    /// the first match returns. Next comes the dashboard branch. Only after both does the method
    /// start accumulating the free-form search fragments, so byfilter takes priority over every
    /// other field of queryParams.
    /// </summary>
    private string GetPipelineQuickFilter(JoborderQuery queryParams) {
      // Early branches assign a whole clause and return it as is. The accumulating part further
      // down only appends with +=, so sql must start empty for the prefix strip at the end to cut
      // exactly the first " and".
      string sql = "";

      // Both codes give the same clause. It limits rows to open projects (PStatus '0') by testing
      // PID against a subquery, not the joined KeyProject columns, so it still works if the outer
      // query's KeyProject row is filtered some other way.
      if (queryParams.byfilter == -8888 || queryParams.byfilter == -888899) {
        sql = @" KeyProjectResume.PID in (select id from keyproject where KeyProject.PStatus in ('0')) ";
        return sql;
      }

      // Rows in status '18' whose candidate appears in KeyPR_ToPM with ToUser equal to the current
      // user. The RID test is not tied to the same PID, so a hand-off on any project counts.
      if (queryParams.byfilter == -88826) {
        sql = @" KeyProjectResume.PID in (select id from keyproject where KeyProject.PStatus in ('0')) and KeyProjectResume.Status in ('18') and KeyProjectResume.RID in (select RID from KeyPR_ToPM where ToUser=" + user.UserID + ") ";
        return sql;
      }
      // Recommendation stage, statuses '4' and '45', limited to candidates recommended by the
      // current user (keypr_recommend.RA0188). -88871 and -88872 below split this same set by
      // whether FeedBackDate is filled.
      if (queryParams.byfilter == -8887) {
        sql = @" KeyProjectResume.PID in (select id from keyproject where KeyProject.PStatus in ('0')) and KeyProjectResume.Status in ('4','45') and KeyProjectResume.RID in (select RID from keypr_recommend where RA0188=" + user.UserID + ") ";
        return sql;
      }
      if (queryParams.byfilter == -888261) {
        // filterSQL is used only to decide whether narrowing applies. The concatenation below
        // calls GetTableFilter again rather than reusing it, so both calls must return the same
        // text for the branch choice and the clause to agree.
        string filterSQL = TWebUser.GetTableFilter("", "A01", user.UserID);
        // User id -99, or a table filter of exactly " 1=1 " (with those surrounding spaces), means
        // the whole status-18 pipeline of open projects is visible with no person test. Any other
        // filter text, even one that is logically always true, takes the narrowed path.
        if (user.UserID ==-99 || filterSQL==" 1=1 ") {
          sql = @" KeyProject.PStatus='0' and KeyProjectResume.Status in ('18')  ";
        }
        else {
          // AddDays(-183) formatted as yyyy-MM-dd gives a cutoff date string about six months
          // back. Only hand-offs with ToTime on or after that day count, made to the user or to
          // anyone in the A01 set their table filter selects. This time window exists only in the
          // narrowed form; the unrestricted form above has none.
          sql = @" KeyProject.PStatus='0' and KeyProjectResume.Status in ('18') and KeyProjectResume.RID in (select RID from KeyPR_ToPM where ToTime>='" + DateTime.Now.AddDays(-183).ToString("yyyy-MM-dd") + "' and ToUser in (select A0188 from A01 where A0188=" + user.UserID + " or (" + TWebUser.GetTableFilter("", "A01", user.UserID) + "))) ";
        }
        return sql;
      }
      if (queryParams.byfilter == -888799) {
        string filterSQL = TWebUser.GetTableFilter("", "A01", user.UserID);
        if (user.UserID == -99 || filterSQL == " 1=1 ") {
          sql = @" KeyProject.PStatus='0' and KeyProjectResume.Status in ('4','45')  ";
        }
        else {
          // Same shape as -888261 but for recommendations. It uses keypr_recommend.RDate for the
          // 183-day window and RA0188 for the recommender, matched against the user or the user's
          // A01 filter set.
          sql = @" KeyProject.PStatus='0' and KeyProjectResume.Status in ('4','45') and KeyProjectResume.RID in (select RID from keypr_recommend where RDate>='" + DateTime.Now.AddDays(-183).ToString("yyyy-MM-dd") + "' and RA0188 in (select A0188 from A01 where A0188=" + user.UserID + " or (" + TWebUser.GetTableFilter("", "A01", user.UserID) + "))) ";
        }
        return sql;
      }
      if (queryParams.byfilter == -88871) {
        // Recommendations still awaiting feedback: FeedBackDate is null. Together with -88872 this
        // covers every row of -8887 for the same user.
        sql = @" KeyProjectResume.PID in (select id from keyproject where KeyProject.PStatus in ('0')) and KeyProjectResume.Status in ('4','45') and KeyProjectResume.RID in (select RID from keypr_recommend where FeedBackDate is null and RA0188=" + user.UserID + ") ";
        return sql;
      }

      // Counterpart of -88871 for recommendations where FeedBackDate is filled.
      if (queryParams.byfilter == -88872) {
        sql = @" KeyProjectResume.PID in (select id from keyproject where KeyProject.PStatus in ('0')) and KeyProjectResume.Status in ('4','45') and KeyProjectResume.RID in (select RID from keypr_recommend where FeedBackDate is not null and  RA0188=" + user.UserID + ") ";
        return sql;
      }

      // Interview-stage statuses for rows whose InterviewUser is the current user, with a null
      // InterviewUser read as 0. When the offer-talk flag is "1", rows whose NoteType is 'Offer谈判'
      // are left out here and are listed instead by -88868.
      if (queryParams.byfilter == -8886) {
        if (GlobalView.GetOfferTalkFlagParam() == "1") {
          sql = @" KeyProject.PStatus='0' and KeyProjectResume.Status in ('5','51','52','53','56','58','60','63','65','66')  and isnull(KeyProjectResume.NoteType,'')<>'Offer谈判' and isnull(KeyProjectResume.InterviewUser,0)=" + user.UserID;
        }
        else {
        sql = @" KeyProject.PStatus='0' and KeyProjectResume.Status in ('5','51','52','53','56','58','60','63','65','66') and isnull(KeyProjectResume.InterviewUser,0)=" + user.UserID;
        }
        return sql;
      }

      // Interview-stage rows already marked 'Offer谈判'. These are matched on NoteTypeUserID, not
      // InterviewUser, so the person who set the note type owns them in this list.
      if (queryParams.byfilter == -88868) {
        sql = @" KeyProject.PStatus='0' and KeyProjectResume.Status in ('5','51','52','53','56','58','60','63','65','66') and isnull(KeyProjectResume.NoteType,'')='Offer谈判' and isnull(KeyProjectResume.NoteTypeUserID,0)=" + user.UserID + " ";
        return sql;
      }


      // Team view of the interview stage. The offer-talk flag decides whether 'Offer谈判' rows are
      // excluded, and the user check decides whether keyinterviewnew narrows the rows.
      if (queryParams.byfilter == -888699) {
        if (GlobalView.GetOfferTalkFlagParam() == "1") {
          string filterSQL = TWebUser.GetTableFilter("", "A01", user.UserID);
          if (user.UserID == -99 || filterSQL == " 1=1 ") {
            sql = @" KeyProject.PStatus='0' and KeyProjectResume.Status in ('5','51','52','53','56','58','60','63','65','66')  and isnull(KeyProjectResume.NoteType,'')<>'Offer谈判' ";
          }
          else {
            // creuser3 matches the user or anyone in the user's A01 filter set, while creuser4,
            // creuser5, creuser7 and creuser8 match the current user alone. Teammates' rows
            // therefore enter only through creuser3.
            sql = @" KeyProject.PStatus='0' and KeyProjectResume.Status in ('5','51','52','53','56','58','60','63','65','66')  and isnull(KeyProjectResume.NoteType,'')<>'Offer谈判' and KeyProjectResume.RID in (select RID from keyinterviewnew where (isnull(creuser3,0)=" + user.UserID + " or (isnull(creuser3,0) in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + "))) or isnull(creuser4,0)=" + user.UserID + " or isnull(creuser5,0)=" + user.UserID + " or isnull(creuser7,0)=" + user.UserID + " or isnull(creuser8,0)=" + user.UserID + ") ";
          }
        }
        else {
          string filterSQL = TWebUser.GetTableFilter("", "A01", user.UserID);
          if (user.UserID == -99 || filterSQL == " 1=1 ") {
          sql = @" KeyProject.PStatus='0' and KeyProjectResume.Status in ('5','51','52','53','56','58','60','63','65','66') ";
          }
          else {
            sql = @" KeyProject.PStatus='0' and KeyProjectResume.Status in ('5','51','52','53','56','58','60','63','65','66') and KeyProjectResume.RID in (select RID from keyinterviewnew where (isnull(creuser3,0)=" + user.UserID + " or (isnull(creuser3,0) in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + "))) or isnull(creuser4,0)=" + user.UserID + " or isnull(creuser5,0)=" + user.UserID + " or isnull(creuser7,0)=" + user.UserID + " or isnull(creuser8,0)=" + user.UserID + ") ";
          }
        }
        return sql;
      }

      // Interview rows of the current user (InterviewUser) whose candidate has a 'Final' note and
      // whose project has a 'Final' note in KeyProjectPRNote, with each test run as a separate
      // subquery.
      if (queryParams.byfilter == -88867) {
        sql = @" KeyProject.PStatus='0' and KeyProjectResume.Status in ('5','51','52','53','56','58','60','63','65','66') and isnull(KeyProjectResume.InterviewUser,0)=" + user.UserID + " and KeyProjectResume.RID in (select RID from KeyProjectPRNote where isnull(NoteStatus,'')='Final') and  KeyProjectResume.PID in (select PID from KeyProjectPRNote where isnull(NoteStatus,'')='Final') ";
        return sql;
      }

      // Team variant of the final-interview list. The outer test picks unrestricted versus
      // narrowed, and the project-share flag picks whether final notes with interviewstatus
      // eliminate, refuse or not present are dropped.
      if (queryParams.byfilter == -8886799) {
        string filterSQL = TWebUser.GetTableFilter("", "A01", user.UserID);
        if (user.UserID == -99 || filterSQL == " 1=1 ") {
          if (GlobalView.GetProjectShareFlagParam() == "1") {
            sql = @" KeyProject.PStatus='0' and KeyProjectResume.Status in ('5','51','52','53','56','58','60','63','65','66') and KeyProjectResume.RID in (select RID from KeyProjectPRNote where isnull(NoteStatus,'')='Final' and isnull(interviewstatus,'') not in ('eliminate','refuse','not present')) and  KeyProjectResume.PID in (select PID from KeyProjectPRNote where isnull(NoteStatus,'')='Final') ";
          }
          else {
          sql = @" KeyProject.PStatus='0' and KeyProjectResume.Status in ('5','51','52','53','56','58','60','63','65','66') and KeyProjectResume.RID in (select RID from KeyProjectPRNote where isnull(NoteStatus,'')='Final') and  KeyProjectResume.PID in (select PID from KeyProjectPRNote where isnull(NoteStatus,'')='Final') ";
      }
        }
        else {
          if (GlobalView.GetProjectShareFlagParam() == "1") {
            // Narrowing here goes through KeyProjectPRNote.ModifyUser, meaning who last edited the
            // note, matched against the user or the user's A01 filter set, rather than through the
            // interview creator columns used by -888699.
            sql = @" KeyProject.PStatus='0' and KeyProjectResume.Status in ('5','51','52','53','56','58','60','63','65','66') and KeyProjectResume.RID in (select RID from KeyProjectPRNote where (ModifyUser=" + user.UserID + " or ModifyUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) and isnull(NoteStatus,'')='Final' and isnull(interviewstatus,'') not in ('eliminate','refuse','not present')) and  KeyProjectResume.PID in (select PID from KeyProjectPRNote where isnull(NoteStatus,'')='Final') ";
          }
          else {
            sql = @" KeyProject.PStatus='0' and KeyProjectResume.Status in ('5','51','52','53','56','58','60','63','65','66') and KeyProjectResume.RID in (select RID from KeyProjectPRNote where (ModifyUser=" + user.UserID + " or ModifyUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) and isnull(NoteStatus,'')='Final') and  KeyProjectResume.PID in (select PID from KeyProjectPRNote where isnull(NoteStatus,'')='Final') ";
        }
      }

        return sql;
      }

      // Shares the shared-flag branches with -8886799. When the project-share flag is not "1", it
      // lists 'Offer谈判' rows instead of final-note rows, so the same code gives two different
      // lists depending on configuration.
      if (queryParams.byfilter == -8886800) {
        string filterSQL = TWebUser.GetTableFilter("", "A01", user.UserID);
        if (user.UserID == -99 || filterSQL == " 1=1 ") {
          if (GlobalView.GetProjectShareFlagParam() == "1") {
            sql = @" KeyProject.PStatus='0' and KeyProjectResume.Status in ('5','51','52','53','56','58','60','63','65','66') and KeyProjectResume.RID in (select RID from KeyProjectPRNote where isnull(NoteStatus,'')='Final' and isnull(interviewstatus,'') not in ('eliminate','refuse','not present')) and  KeyProjectResume.PID in (select PID from KeyProjectPRNote where isnull(NoteStatus,'')='Final') ";
      }
        else {
            sql = @" KeyProject.PStatus='0' and KeyProjectResume.Status in ('5','51','52','53','56','58','60','63','65','66') and isnull(KeyProjectResume.NoteType,'')='Offer谈判' ";
          }
        }
        else {
          if (GlobalView.GetProjectShareFlagParam() == "1") {
            sql = @" KeyProject.PStatus='0' and KeyProjectResume.Status in ('5','51','52','53','56','58','60','63','65','66') and KeyProjectResume.RID in (select RID from KeyProjectPRNote where (ModifyUser=" + user.UserID + " or ModifyUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) and isnull(NoteStatus,'')='Final' and isnull(interviewstatus,'') not in ('eliminate','refuse','not present')) and  KeyProjectResume.PID in (select PID from KeyProjectPRNote where isnull(NoteStatus,'')='Final') ";
          }
          else {
            // Narrowed offer-talk rows: NoteTypeUserID, with null read as 0, is the user or in the
            // user's A01 set, or the project's MainConsultant is the current user. Either
            // condition is enough.
            sql = @" KeyProject.PStatus='0' and KeyProjectResume.Status in ('5','51','52','53','56','58','60','63','65','66') and isnull(KeyProjectResume.NoteType,'')='Offer谈判' and (isnull(KeyProjectResume.NoteTypeUserID,0) in (select A0188 from A01 where A0188=" + user.UserID + " or (" + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) or KeyProjectResume.PID in (select ID from KeyProject where MainConsultant=" + user.UserID + ")) ";
          }
      }
        return sql;
      }

      // Convert.IsDBNull returns true only for DBNull.Value, never for a string or a number, so
      // the checks that decide this branch are fromDashboard being exactly "true" and, below, the
      // ClientInterview value.
      if (!Convert.IsDBNull(queryParams.fromDashboard) && queryParams.fromDashboard!=null && queryParams.fromDashboard=="true") {
        // ClientInterview 1, 2 and 3 select InterviewCnt = 1, = 2 and > 2, each with its own
        // status list, limited to rows where InterviewUser is the current user. Each returns at
        // once. For any other value the code falls through to the offer, onboard and invoice
        // tests.
        if (!Convert.IsDBNull(queryParams.ClientInterview)) {
          if (queryParams.ClientInterview == 1) {
            sql = @" KeyProject.PStatus='0' and KeyProjectResume.Status in ('5','53') and  isnull(KeyProjectResume.InterviewCnt,0)=1 and isnull(KeyProjectResume.InterviewUser,0)=" + user.UserID;
            return sql;
          }
        }

        if (!Convert.IsDBNull(queryParams.ClientInterview)) {
          if (queryParams.ClientInterview == 2) {
            sql = @" KeyProject.PStatus='0' and KeyProjectResume.Status in ('5','56','58') and  isnull(KeyProjectResume.InterviewCnt,0)=2 and isnull(KeyProjectResume.InterviewUser,0)=" + user.UserID;
            return sql;
          }
        }
        
        if (!Convert.IsDBNull(queryParams.ClientInterview)) {
          if (queryParams.ClientInterview == 3) {
            sql = @" KeyProject.PStatus='0' and KeyProjectResume.Status in ('5','56','58','59','60') and  isnull(KeyProjectResume.InterviewCnt,0)>2 and isnull(KeyProjectResume.InterviewUser,0)=" + user.UserID;
            return sql;
          }
        }

        // Only whether OfferSignStart or InvoiceStart is filled matters; their values never enter
        // the clause. The order decides a tie: OfferSignStart wins over cStatus "Onboard", which
        // wins over InvoiceStart.
        if (!Convert.IsDBNull(queryParams.OfferSignStart) && queryParams.OfferSignStart!=null && queryParams.OfferSignStart!="") {
          sql = @" KeyProject.PStatus='0' and KeyProjectResume.Status in ('68','7','71') ";
        }else if (!Convert.IsDBNull(queryParams.cStatus) && queryParams.cStatus != null && queryParams.cStatus == "Onboard") {
          sql = @" KeyProject.PStatus='0' and KeyProjectResume.Status in ('77') ";
        } else if (!Convert.IsDBNull(queryParams.InvoiceStart) && queryParams.InvoiceStart != null && queryParams.InvoiceStart != "") {
          sql = @" KeyProject.PStatus='0' and KeyProjectResume.Status in ('68','7') ";
        } 

        // Unlike the end of the method, this can return an empty string when none of the dashboard
        // tests matched, because nothing was assigned before this point. It never returns "1=1".
        return sql;
      }

      // Offer-stage statuses on open projects, limited to candidates whose keyproject_ly record
      // has LastUser equal to the current user.
      if (queryParams.byfilter == -8885) {
        sql = @" KeyProject.PStatus='0' and KeyProjectResume.Status in ('68','7','76','75','87') and KeyProjectResume.RID in (select ResumeID from keyproject_ly where LastUser=" + user.UserID + ") ";
        return sql;
      }

      if (queryParams.byfilter == -88852) {
        // "All" in jobStatus__eq drops the open-project condition, so closed projects are
        // included. The same switch is used by the other keyproject_ly codes below.
        if (queryParams.jobStatus__eq != null && queryParams.jobStatus__eq == "All") {
          // Overdue offers: LYStatus '7' or '68', workdate1 set and earlier than today's
          // yyyy-MM-dd string, and workdate2 still null. With today written as T, a record with
          // workdate1 before T and no workdate2 qualifies. One with workdate1 equal to T does not.
          sql = @" KeyProjectResume.Status in ('68','7') and KeyProjectResume.RID in (select ResumeID from keyproject_ly where LastUser=" + user.UserID + " and LYStatus in ('7','68') and workdate2 is null and workdate1 is not null and workdate1<'" + DateTime.Now.ToString("yyyy-MM-dd") + "') ";
        }
        else {
          sql = @" KeyProjectResume.PID in (select id from keyproject where KeyProject.PStatus in ('0')) and KeyProjectResume.Status in ('68','7') and KeyProjectResume.RID in (select ResumeID from keyproject_ly where LastUser=" + user.UserID + " and LYStatus in ('7','68') and workdate2 is null and workdate1 is not null and workdate1<'" + DateTime.Now.ToString("yyyy-MM-dd") + "') ";
        }
        return sql;
      }

      // Team counterpart of -8885 with a wider status list. User -99 skips the keyproject_ly test
      // entirely; other users see records whose LastUser is themselves or in their A01 set.
      if (queryParams.byfilter == -888599) {
        // When the offer-report flag is "1" and a user other than -99 holds right "260170", the
        // method returns " 1=2 ", a condition that no row satisfies. The same guard repeats in
        // every team offer and onboard code and in several cStatus branches.
        if (GlobalView.GetOfferReportFlagParam() == "1" && user.UserID != -99 && TWebUser.HaveRight("260170", user.UserID)) {
          return " 1=2 ";
        }

        if (queryParams.jobStatus__eq != null && queryParams.jobStatus__eq == "All") {
          if (user.UserID == -99) {
            sql = @" KeyProjectResume.Status in ('68','7','75','76','87') ";
          } else {
            sql = @" KeyProjectResume.Status in ('68','7','75','76','87') and KeyProjectResume.RID in (select ResumeID from keyproject_ly where LastUser=" + user.UserID + " or LastUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
          }
        }
        else {
          if (user.UserID == -99) {
            sql = @" KeyProjectResume.PID in (select id from keyproject where KeyProject.PStatus in ('0')) and KeyProjectResume.Status in ('68','7','75','76','87') ";
          } else {
          sql = @" KeyProjectResume.PID in (select id from keyproject where KeyProject.PStatus in ('0')) and KeyProjectResume.Status in ('68','7','75','76','87') and KeyProjectResume.RID in (select ResumeID from keyproject_ly where LastUser=" + user.UserID + " or LastUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
      }
        }
        return sql;
      }

      // Team form of the -88852 overdue test. It has the same LYStatus, workdate1 and workdate2
      // rules, with LastUser widened to the user's A01 set, and no person test for -99.
      if (queryParams.byfilter == -8885299) {
        if (GlobalView.GetOfferReportFlagParam() == "1" && user.UserID != -99 && TWebUser.HaveRight("260170", user.UserID)) {
          return " 1=2 ";
        }

        if (queryParams.jobStatus__eq != null && queryParams.jobStatus__eq == "All") {
          if (user.UserID == -99) {
            sql = @" KeyProjectResume.Status in ('68','7') and KeyProjectResume.RID in (select ResumeID from keyproject_ly where LYStatus in ('7','68') and workdate2 is null and workdate1 is not null and workdate1<'" + DateTime.Now.ToString("yyyy-MM-dd") + "') ";
          } else {
            sql = @" KeyProjectResume.Status in ('68','7') and KeyProjectResume.RID in (select ResumeID from keyproject_ly where LYStatus in ('7','68') and workdate2 is null and workdate1 is not null and workdate1<'" + DateTime.Now.ToString("yyyy-MM-dd") + "' and (LastUser=" + user.UserID + " or LastUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + "))) ";
          }
        }
        else {
          if (user.UserID == -99) {
            sql = @" KeyProjectResume.PID in (select id from keyproject where KeyProject.PStatus in ('0')) and KeyProjectResume.Status in ('68','7') and KeyProjectResume.RID in (select ResumeID from keyproject_ly where LYStatus in ('7','68') and workdate2 is null and workdate1 is not null and workdate1<'" + DateTime.Now.ToString("yyyy-MM-dd") + "') ";
          } else {
            sql = @" KeyProjectResume.PID in (select id from keyproject where KeyProject.PStatus in ('0')) and KeyProjectResume.Status in ('68','7') and KeyProjectResume.RID in (select ResumeID from keyproject_ly where LYStatus in ('7','68') and workdate2 is null and workdate1 is not null and workdate1<'" + DateTime.Now.ToString("yyyy-MM-dd") + "' and (LastUser=" + user.UserID + " or LastUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + "))) ";
      }
        }
        return sql;
      }

      // Status '77' rows tied to the user through keyproject_ly. -88891 and -88892 below are the
      // same shape for statuses '78' and '99', and each code ending in 99 after them is the team
      // form for the same status.
      if (queryParams.byfilter == -8889) {
        if (queryParams.jobStatus__eq != null && queryParams.jobStatus__eq == "All") {
          sql = @" KeyProjectResume.Status in ('77') and KeyProjectResume.RID in (select ResumeID from keyproject_ly where LastUser=" + user.UserID + ") ";
        }
        else {
          sql = @" KeyProjectResume.PID in (select id from keyproject where KeyProject.PStatus in ('0')) and KeyProjectResume.Status in ('77') and KeyProjectResume.RID in (select ResumeID from keyproject_ly where LastUser=" + user.UserID + ") ";
        }
        return sql;
      }

      // Team form for status '77'. It follows the same -99, "All" and offer-report rules as
      // -888599.
      if (queryParams.byfilter == -888999) {
        if (GlobalView.GetOfferReportFlagParam() == "1" && user.UserID != -99 && TWebUser.HaveRight("260170", user.UserID)) {
          return " 1=2 ";
        }

        if (queryParams.jobStatus__eq != null && queryParams.jobStatus__eq == "All") {
          if (user.UserID == -99) {
            sql = @" KeyProjectResume.Status in ('77') ";
          } else {
            sql = @" KeyProjectResume.Status in ('77') and KeyProjectResume.RID in (select ResumeID from keyproject_ly where LastUser=" + user.UserID + " or LastUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
          }
        }
        else {
          if (user.UserID == -99) {
            sql = @" KeyProjectResume.PID in (select id from keyproject where KeyProject.PStatus in ('0')) and KeyProjectResume.Status in ('77') ";
          } else {
            sql = @" KeyProjectResume.PID in (select id from keyproject where KeyProject.PStatus in ('0')) and KeyProjectResume.Status in ('77') and KeyProjectResume.RID in (select ResumeID from keyproject_ly where LastUser=" + user.UserID + " or LastUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
      }
        }
        return sql;
      }

      if (queryParams.byfilter == -88891) {
        if (queryParams.jobStatus__eq != null && queryParams.jobStatus__eq == "All") {
          sql = @" KeyProjectResume.Status in ('78') and KeyProjectResume.RID in (select ResumeID from keyproject_ly where LastUser=" + user.UserID + ") ";
        }
        else {
          sql = @" KeyProjectResume.PID in (select id from keyproject where KeyProject.PStatus in ('0')) and KeyProjectResume.Status in ('78') and KeyProjectResume.RID in (select ResumeID from keyproject_ly where LastUser=" + user.UserID + ") ";
        }
        return sql;
      }

      if (queryParams.byfilter == -8889199) {
        if (GlobalView.GetOfferReportFlagParam() == "1" && user.UserID != -99 && TWebUser.HaveRight("260170", user.UserID)) {
          return " 1=2 ";
        }

        if (queryParams.jobStatus__eq != null && queryParams.jobStatus__eq == "All") {
          if (user.UserID == -99) {
            sql = @" KeyProjectResume.Status in ('78') ";
          } else {
            sql = @" KeyProjectResume.Status in ('78') and KeyProjectResume.RID in (select ResumeID from keyproject_ly where LastUser=" + user.UserID + " or LastUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
          }
        }
        else {
          if (user.UserID == -99) {
            sql = @" KeyProjectResume.PID in (select id from keyproject where KeyProject.PStatus in ('0')) and KeyProjectResume.Status in ('78') ";
          } else {
            sql = @" KeyProjectResume.PID in (select id from keyproject where KeyProject.PStatus in ('0')) and KeyProjectResume.Status in ('78') and KeyProjectResume.RID in (select ResumeID from keyproject_ly where LastUser=" + user.UserID + " or LastUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
      }
        }
        return sql;
      }

      if (queryParams.byfilter == -88892) {
        if (queryParams.jobStatus__eq != null && queryParams.jobStatus__eq == "All") {
          sql = @" KeyProjectResume.Status in ('99') and KeyProjectResume.RID in (select ResumeID from keyproject_ly where LastUser=" + user.UserID + ") ";
        }
        else {
          sql = @" KeyProjectResume.PID in (select id from keyproject where KeyProject.PStatus in ('0')) and KeyProjectResume.Status in ('99') and KeyProjectResume.RID in (select ResumeID from keyproject_ly where LastUser=" + user.UserID + ") ";
        }
        return sql;
      }

      if (queryParams.byfilter == -8889299) {
        if (GlobalView.GetOfferReportFlagParam() == "1" && user.UserID != -99 && TWebUser.HaveRight("260170", user.UserID)) {
          return " 1=2 ";
        }

        if (queryParams.jobStatus__eq != null && queryParams.jobStatus__eq == "All") {
          if (user.UserID == -99) {
            sql = @" KeyProjectResume.Status in ('99') ";
          } else {
            sql = @" KeyProjectResume.Status in ('99') and KeyProjectResume.RID in (select ResumeID from keyproject_ly where LastUser=" + user.UserID + " or LastUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
          }
        }
        else {
          if (user.UserID == -99) {
            sql = @" KeyProjectResume.PID in (select id from keyproject where KeyProject.PStatus in ('0')) and KeyProjectResume.Status in ('99') ";
          } else {
          sql = @" KeyProjectResume.PID in (select id from keyproject where KeyProject.PStatus in ('0')) and KeyProjectResume.Status in ('99') and KeyProjectResume.RID in (select ResumeID from keyproject_ly where LastUser=" + user.UserID + " or LastUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
      }
        }
        return sql;
      }

      // Statuses from the rejection group, on open projects, where LastA0188 is the current user.
      // This code does not consult keyproject_ly.
      if (queryParams.byfilter == -8884) {
        sql = @" KeyProjectResume.PID in (select id from keyproject where KeyProject.PStatus in ('0')) and KeyProjectResume.Status in ('8','88','89','90','91','92','62','84','94','96') and KeyProjectResume.LastA0188=" + user.UserID + " ";
        return sql;
      }

      // Team rejection list. Here narrowing is by LastA0188 in the user or the user's A01 set, and
      // -99 or a " 1=1 " filter removes it.
      if (queryParams.byfilter == -888499) {
        string filterSQL = TWebUser.GetTableFilter("", "A01", user.UserID);
        if (user.UserID == -99 || filterSQL == " 1=1 ") {
          sql = @" KeyProject.PStatus='0' and KeyProjectResume.Status in ('8','88','89','90','91','92','62','84','94','96') ";
        }
        else {
          sql = @" KeyProject.PStatus='0' and KeyProjectResume.Status in ('8','88','89','90','91','92','62','84','94','96') and KeyProjectResume.LastA0188 in (select A0188 from A01 where A0188=" + user.UserID + " or (" + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
        }
        return sql;
      }

      if (queryParams.byfilter == -8883) {
        // Early-stage statuses of the current user's rows. When the PM-show flag is "1", status
        // '18' is left out of this list.
        if (GlobalView.GetPMShowFlagParam() == "1") {
          sql = @" KeyProjectResume.lasta0188=" + user.UserID + @" and KeyProject.PStatus='0'  and KeyProjectResume.Status in ('0','1','10','12','13','14','15') ";
        }
        else {
        sql = @" KeyProjectResume.lasta0188=" + user.UserID + @" and KeyProject.PStatus='0'  and KeyProjectResume.Status in ('0','1','10','12','13','14','15','18') ";
      }
        return sql;
      }

      if (queryParams.byfilter == -888399) {
        if (GlobalView.GetPMShowFlagParam() == "1") {
          string filterSQL = TWebUser.GetTableFilter("", "A01", user.UserID);
          if (user.UserID == -99 || filterSQL == " 1=1 ") {
            sql = @" KeyProject.PStatus='0' and KeyProjectResume.Status in ('0','1','10','12','13','14','15') ";
          }
          else {
            // The narrowed team view of early-stage rows also requires LastDate on or after 90
            // days ago, as a yyyy-MM-dd string. The unrestricted view has no such date limit.
            sql = " KeyProjectResume.LastDate>='" + DateTime.Now.AddDays(-90).ToString("yyyy-MM-dd") + "' and KeyProjectResume.LastA0188 in (select A0188 from A01 where A0188=" + user.UserID + " or (" + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) and  KeyProject.PStatus = ('0') and KeyProjectResume.Status in ('0','1','10','12','13','14','15') ";
      }
        }
        else {
          string filterSQL = TWebUser.GetTableFilter("", "A01", user.UserID);
          if (user.UserID == -99 || filterSQL == " 1=1 ") {
      sql = @" KeyProject.PStatus='0' and KeyProjectResume.Status in ('0','1','10','12','13','14','15','18') ";
      }
          else {
            sql = " KeyProjectResume.LastDate>='" + DateTime.Now.AddDays(-90).ToString("yyyy-MM-dd") + "' and KeyProjectResume.LastA0188 in (select A0188 from A01 where A0188=" + user.UserID + " or (" + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) and  KeyProject.PStatus = ('0') and KeyProjectResume.Status in ('0','1','10','12','13','14','15','18') ";
    }
        }
        return sql;
      }

      // From here every fragment is appended and starts with " and". Example: showSelf "yes" for
      // user 7 yields " and KeyProjectResume.LastA0188=7". If nothing else is added, the prefix
      // strip at the end turns that into " KeyProjectResume.LastA0188=7".
      if (queryParams.showSelf != null && queryParams.showSelf == "yes") {
        sql += " and KeyProjectResume.LastA0188=" + user.UserID;
      }


      // Both bounds must be filled, or no date filter is added. The bounds are trimmed, their
      // quotes are doubled, and clock times are attached, so inputs D1 and D2 become between 'D1
      // 00:00:01' and 'D2 23:59:59'.
      if (queryParams.lastUpdateDate__gt != null && queryParams.lastUpdateDate__gt != "" && queryParams.lastUpdateDate__lt != null && queryParams.lastUpdateDate__lt != "") {
        sql += " and KeyProjectResume.lastUpdateDate between '" + queryParams.lastUpdateDate__gt.Trim().Replace("'", "''") + " 00:00:01' and '" + queryParams.lastUpdateDate__lt.Trim().Replace("'", "''") + " 23:59:59' ";
      }


      // Maps the project status label to a set of PStatus codes. A label other than the four
      // listed adds nothing.
      if (queryParams.status != null && queryParams.status != "") {
        if (queryParams.status == "Live") {
        sql += " and KeyProject.PStatus in ('0')";
        } else if (queryParams.status == "Successful") {
        sql += " and KeyProject.PStatus in ('8','5','3')";
        }else if (queryParams.status == "Failed") {
        sql += " and KeyProject.PStatus in ('7')";
        }else if (queryParams.status == "Pending") {
        sql += " and KeyProject.PStatus in ('9')";
      }
        
      }

      if (queryParams.changeStatus != null && queryParams.changeStatus != "") {
       
        // Converts a displayed note-status label into the text stored in NoteStatus. Some labels
        // map to English values, some map to themselves, and any other input is passed through
        // with single quotes doubled. The result is never empty, because the input was checked to
        // be non-empty.
        string changeStatus = "";
        if (queryParams.changeStatus == "正在联络") {
          changeStatus = "Contacting";
        } else if (queryParams.changeStatus == "重点联络") {
          changeStatus = "Key Contact";
        } else if (queryParams.changeStatus == "机会考虑中") {
          changeStatus = "Opportunity to consider";
        } else if (queryParams.changeStatus == "已发JD") {
          changeStatus = "Issued JD";
        } else if (queryParams.changeStatus == "等待更新简历") {
          changeStatus = "等待更新简历";
        } else if (queryParams.changeStatus == "待推荐") {
          changeStatus = "Shortlisting";
        } else if (queryParams.changeStatus == "顾问淘汰") {
          changeStatus = "Rejected by Consultant";
        } else if (queryParams.changeStatus == "候选人放弃") {
          changeStatus = "Rejected by Candidate";
        } else if (queryParams.changeStatus == "通过等待面试") {
          changeStatus = "Wait Interview";
        } else if (queryParams.changeStatus == "待Offer") {
          changeStatus = "Offering";
        } else if (queryParams.changeStatus == "高于要求") {
          changeStatus = "高于要求";
        } else if (queryParams.changeStatus == "低于要求") {
          changeStatus = "低于要求";
        } else if (queryParams.changeStatus == "转介绍") {
          changeStatus = "转介绍";
        } else if (queryParams.changeStatus == "不合适") {
          changeStatus = "不合适";
        } else {
          changeStatus = queryParams.changeStatus.Replace("'", "''");
        }

        if (changeStatus != "") {
          // The project limit prefers pid and falls back to job_ID. A non-zero job_ID also adds
          // its own KeyProject.id test further down.
          if (queryParams.pid != 0) {
            sql += " and isnull(KeyProjectResume.NoteStatus,'')='" + changeStatus + "' and KeyProjectResume.PID=" + queryParams.pid + " ";
          } else if (queryParams.job_ID != 0) {
            sql += " and isnull(KeyProjectResume.NoteStatus,'')='" + changeStatus + "' and KeyProjectResume.PID=" + queryParams.job_ID + " ";
          } else {
            sql += " and isnull(KeyProjectResume.NoteStatus,'')='" + changeStatus + "' ";
      }
      }

      }

      // Pipeline step filter for project pid. Each step except "人选" and "入职" requires the
      // candidate to appear in that step's table for the same PID, and "谈薪" also needs
      // InterviewStatus 'higgle'. "入职" checks only the status list and ignores pid.
      if (queryParams.pstep != null && queryParams.pstep != "") {
        if (queryParams.pstep == "人选") {
          sql += " and KeyProject.ID=" + queryParams.pid;
        } else if (queryParams.pstep == "推对接") {
          sql += " and KeyProjectResume.PID=" + queryParams.pid + " and KeyProjectResume.RID in (select RID from KeyPR_ToPM where PID=" + queryParams.pid + ")";
        } else if (queryParams.pstep == "推荐") {
          sql += " and KeyProjectResume.PID=" + queryParams.pid + " and KeyProjectResume.RID in (select RID from keypr_recommend where PID=" + queryParams.pid + ")";
        } else if (queryParams.pstep == "面试") {
          sql += " and KeyProjectResume.PID=" + queryParams.pid + " and KeyProjectResume.RID in (select RID from KeyInterviewNew where PID=" + queryParams.pid + ")";
        } else if (queryParams.pstep == "Offer") {
          sql += " and KeyProjectResume.PID=" + queryParams.pid + " and KeyProjectResume.RID in (select ResumeID from keyproject_ly where PID=" + queryParams.pid + ")";
        } else if (queryParams.pstep == "谈薪") {
          sql += " and KeyProjectResume.PID=" + queryParams.pid + " and KeyProjectResume.RID in (select RID from keyprojectprnote  where PID=" + queryParams.pid + " and isnull(InterviewStatus,'')='higgle')";
        } else if (queryParams.pstep == "入职") {
          sql += " and KeyProjectResume.Status in ('78','99','77')";
        }
      }
      #region 6.7


      //按招聘顾问角色
      if (queryParams.roles != null && queryParams.roles != "") {
        // Role filters apply only when queryParams.user is non-zero, and they test that person,
        // not the logged-in user. Each role pairs a status group with the table that records the
        // person's action on the candidate. An unknown role adds nothing.
        if (queryParams.user != 0) {
          //进入项目
          if (queryParams.roles == "加入项目") {
            sql += " and KeyProjectResume.LastA0188=" + queryParams.user + " and KeyProjectResume.Status in ('0','1','10','12','13','14','15','18') ";
          }
          //推荐
          else if (queryParams.roles == "推荐") {
            sql += " and KeyProjectResume.Status in ('4','45') and KeyProjectResume.RID in (select RID from keypr_recommend where RA0188=" + queryParams.user + ") ";
          }
          //面试
          else if (queryParams.roles == "面试") {
            sql += " and KeyProjectResume.Status in ('5','51','52','53','56','58','60','63','65','66','94','96') and KeyProjectResume.RID in (select RID from keyinterviewnew where isnull(creuser3,0)=" + queryParams.user + " or isnull(creuser4,0)=" + queryParams.user + " or isnull(creuser5,0)=" + queryParams.user + " or isnull(creuser7,0)=" + queryParams.user + " or isnull(creuser8,0)=" + queryParams.user + ") ";
          }
          //Offer 
          else if (queryParams.roles == "Offer") {
            sql += " and KeyProjectResume.Status in ('68','7','75','76','87') and KeyProjectResume.RID in (select ResumeID from keyproject_ly where LastUser=" + queryParams.user + ") ";
          }
          // 入职
          else if (queryParams.roles == "入职") {
            sql += " and KeyProjectResume.Status in ('77') and KeyProjectResume.RID in (select ResumeID from keyproject_ly where LastUser=" + queryParams.user + ") ";
          }
          else if (queryParams.roles == "淘汰") {
            sql += " and KeyProjectResume.Status in ('8','88','89','90','91','92','62','84') and KeyProjectResume.LastA0188=" + queryParams.user + " ";
          }
        }
      }
      #endregion

      //按简历状态
      if (queryParams.cStatus != null && queryParams.cStatus != "") {
        // Each cStatus value appends a status group and then, for users other than -99, a
        // visibility test against the user or the user's A01 filter set. Shortlist, CVPM, CVSent,
        // ClientInterview, Reject and allStatus also skip the test when the filter is " 1=1 ". The
        // other branches check only -99.
        if (queryParams.cStatus == "Shortlist") {
          sql += " and KeyProjectResume.Status in ('0','1','10','12','13','14','15','18')";

          string filterSQL = TWebUser.GetTableFilter("", "A01", user.UserID);
          // Narrowing here is by who last touched the row (LastA0188). CVPM and CVSent below use
          // the hand-off and recommendation tables instead.
          if (user.UserID != -99 && filterSQL != " 1=1 ") {
            sql += " and (KeyProjectResume.LastA0188=" + user.UserID + " or KeyProjectResume.LastA0188 in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")  ) ";
          }

        } else if (queryParams.cStatus == "CVPM") {
          sql += " and KeyProjectResume.Status in ('18')";

          string filterSQL = TWebUser.GetTableFilter("", "A01", user.UserID);
          if (user.UserID != -99 && filterSQL != " 1=1 ") {
            sql += " and (KeyProjectResume.RID in (select RID from KeyPR_ToPM where ToUser=" + user.UserID + " or ToUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + "))) ";
          }
        } else if (queryParams.cStatus == "CVSent") {
          sql += " and KeyProjectResume.Status in ('4','45')";
          string filterSQL = TWebUser.GetTableFilter("", "A01", user.UserID);
          if (user.UserID != -99 && filterSQL != " 1=1 ") {
            sql += " and (KeyProjectResume.RID in (select RID from keypr_recommend where RA0188=" + user.UserID + " or RA0188 in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + "))) ";
          }
        } else if (queryParams.cStatus == "ClientInterview") {
          sql += " and KeyProjectResume.Status in ('5','51','52','53','56','58','60','63','65','66','94','96')";

          string filterSQL = TWebUser.GetTableFilter("", "A01", user.UserID);
          if (user.UserID != -99 && filterSQL != " 1=1 ") {
            // Interview narrowing as in -888699: creuser3 may be the user or a teammate from the
            // A01 filter set, while the other creator columns must be the user.
            sql += " and (KeyProjectResume.RID in (select RID from keyinterviewnew where isnull(creuser3,0)=" + user.UserID + " or isnull(creuser3,0) in (select " +
                   " A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or " +
                   "isnull(creuser4,0)=" + user.UserID + " or isnull(creuser5,0)=" + user.UserID + " or isnull(creuser7,0)=" + user.UserID + " or isnull(creuser8,0)=" + user.UserID + ")) ";
          }


        }
          else if (queryParams.cStatus == "ClientInterview1") {
          //客户 一面
          sql += " and isnull(KeyProjectResume.InterviewCnt,0)=1 and KeyProjectResume.Status in ('5','51','52','53','56','58','60','63','65','66','94','96')";
          // Round one pairs InterviewCnt = 1 with creuser3. Round two pairs count 2 with creuser4,
          // and round three pairs count 3 with creuser5. In each round only that column is tested,
          // for the user or the A01 set.
          if (user.UserID != -99 ) {
            sql += " and (KeyProjectResume.RID in (select RID from keyinterviewnew where isnull(creuser3,0)=" + user.UserID + " or isnull(creuser3,0) in (select " +
            " A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") )) ";
          }
        }
        else if (queryParams.cStatus == "ClientInterview2") {
          //客户 二面
          sql += " and isnull(KeyProjectResume.InterviewCnt,0)=2 and KeyProjectResume.Status in ('5','51','52','53','56','58','60','63','65','66','94','96')";
          if (user.UserID != -99) {
            sql += " and (KeyProjectResume.RID in (select RID from keyinterviewnew where isnull(creuser4,0)=" + user.UserID + " or isnull(creuser4,0) in (select " +
            " A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") )) ";
          }
        }
        else if (queryParams.cStatus == "ClientInterview3") {
          //客户 三面
          sql += " and isnull(KeyProjectResume.InterviewCnt,0)=3 and KeyProjectResume.Status in ('5','51','52','53','56','58','60','63','65','66','94','96')";
          if (user.UserID != -99) {
            sql += " and (KeyProjectResume.RID in (select RID from keyinterviewnew where isnull(creuser5,0)=" + user.UserID + " or isnull(creuser5,0) in (select " +
            " A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") )) ";
          }
        }
          else if (queryParams.cStatus == "FinalInterview") {
          // The base condition needs a 'Final' note for the candidate and for the project. For
          // users other than -99, a further test requires the Final note on the candidate to have
          // been modified by the user or someone in the A01 set.
          sql += " and KeyProjectResume.Status in ('5','51','52','53','56','58','60','63','65','66','94','96') and KeyProjectResume.RID in (select RID from KeyProjectPRNote where isnull(NoteStatus,'')='Final') and KeyProjectResume.PID in (select PID from KeyProjectPRNote where isnull(NoteStatus,'')='Final') ";

          if (user.UserID != -99) {
            sql += " and (KeyProjectResume.RID in (select RID from KeyProjectPRNote where isnull(NoteStatus,'')='Final' and (ModifyUser=" + user.UserID + " or ModifyUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") )) and  KeyProjectResume.PID in (select PID from KeyProjectPRNote where isnull(NoteStatus,'')='Final')) ";
      }
        } else if (queryParams.cStatus == "谈薪") {
          // Same shape as FinalInterview, using InterviewStatus 'higgle' in KeyProjectPRNote in
          // place of NoteStatus 'Final'.
          sql += " and KeyProjectResume.Status in ('5','51','52','53','56','58','60','63','65','66','94','96') and KeyProjectResume.RID in (select RID from KeyProjectPRNote where isnull(InterviewStatus,'')='higgle') and KeyProjectResume.PID in (select PID from KeyProjectPRNote where isnull(InterviewStatus,'')='higgle') ";

          if (user.UserID != -99) {
            sql += " and (KeyProjectResume.RID in (select RID from KeyProjectPRNote where isnull(InterviewStatus,'')='higgle' and (ModifyUser=" + user.UserID + " or ModifyUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") )) and  KeyProjectResume.PID in (select PID from KeyProjectPRNote where isnull(InterviewStatus,'')='higgle')) ";
    }
        } else if (queryParams.cStatus == "OfferSign") {
          // The offer-report guard returns " 1=2 " at once, so any fragments appended before this
          // point are discarded along with everything after.
          if (GlobalView.GetOfferReportFlagParam() == "1" && user.UserID != -99 && TWebUser.HaveRight("260170", user.UserID)) {
            return " 1=2 ";
          }
          sql += " and KeyProjectResume.Status in ('68','7','75','76','87')";

            if (user.UserID != -99) {
            sql += " and (KeyProjectResume.RID in (select ResumeID from keyproject_ly where LastUser=" + user.UserID + " or LastUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + "))) ";
      }
    }
        else if (queryParams.cStatus == "Onboard") {
          // Onboard, Onboard1 and Onboard2 select statuses '77', '78' and '99'. Each has the same
          // guard and the same keyproject_ly LastUser narrowing as OfferSign.
          if (GlobalView.GetOfferReportFlagParam() == "1" && user.UserID != -99 && TWebUser.HaveRight("260170", user.UserID)) {
            return " 1=2 ";
        }
          sql += " and KeyProjectResume.Status in ('77')";

          if (user.UserID != -99) {
            sql += " and (KeyProjectResume.RID in (select ResumeID from keyproject_ly where LastUser=" + user.UserID + " or LastUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + "))) ";
      }
        } else if (queryParams.cStatus == "Onboard1") {
          if (GlobalView.GetOfferReportFlagParam() == "1" && user.UserID != -99 && TWebUser.HaveRight("260170", user.UserID)) {
            return " 1=2 ";
          }
          sql += " and KeyProjectResume.Status in ('78')";

          if (user.UserID != -99) {
            sql += " and (KeyProjectResume.RID in (select ResumeID from keyproject_ly where LastUser=" + user.UserID + " or LastUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + "))) ";
      }
    }
        else if (queryParams.cStatus == "Onboard2") {
          if (GlobalView.GetOfferReportFlagParam() == "1" && user.UserID != -99 && TWebUser.HaveRight("260170", user.UserID)) {
            return " 1=2 ";
          }
          sql += " and KeyProjectResume.Status in ('99')";

          if (user.UserID != -99) {
            sql += " and (KeyProjectResume.RID in (select ResumeID from keyproject_ly where LastUser=" + user.UserID + " or LastUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + "))) ";
      }
        }
          else if (queryParams.cStatus == "Reject") {
          // Rejection list without statuses '94' and '96', which the -8884 code includes. It is
          // narrowed by LastA0188 like Shortlist.
          sql += " and KeyProjectResume.Status in ('8','88','89','90','91','92','62','84')";

          string filterSQL = TWebUser.GetTableFilter("", "A01", user.UserID);
          if (user.UserID != -99 && filterSQL != " 1=1 ") {
            sql += " and (KeyProjectResume.LastA0188=" + user.UserID + " or KeyProjectResume.LastA0188 in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) ";
          }
    }
        else if (queryParams.cStatus == "OverTime") {
          if (GlobalView.GetOfferReportFlagParam() == "1" && user.UserID != -99 && TWebUser.HaveRight("260170", user.UserID)) {
            return " 1=2 ";
          }

          // The test here is workdate1 later than today, the reverse of the overdue test in
          // -88852. "All" drops the open-project condition. Only LastUser equal to the current
          // user is checked, with no A01 widening.
          if (queryParams.jobStatus__eq != null && queryParams.jobStatus__eq == "All") {
            sql = " and (KeyProjectResume.Status in ('68','7') and KeyProjectResume.RID in (select ResumeID from keyproject_ly where LastUser=" + user.UserID + " and LYStatus in ('7','68') and workdate2 is null and workdate1 is not null and workdate1>'" + DateTime.Now.ToString("yyyy-MM-dd") + "')) ";
          }
          else {
            sql = " and (KeyProjectResume.PID in (select id from keyproject where KeyProject.PStatus in ('0')) and KeyProjectResume.Status in ('68','7') and KeyProjectResume.RID in (select ResumeID from keyproject_ly where LastUser=" + user.UserID + " and LYStatus in ('7','68') and workdate2 is null and workdate1 is not null and workdate1>'" + DateTime.Now.ToString("yyyy-MM-dd") + "')) ";
          }
        }
        else if (queryParams.cStatus == "allStatus") {
          // allStatus adds no status condition at all. It only applies the LastA0188 visibility
          // test, so every pipeline stage is listed.
          string filterSQL = TWebUser.GetTableFilter("", "A01", user.UserID);
          if (user.UserID != -99 && filterSQL != " 1=1 ") {
            sql += " and (KeyProjectResume.LastA0188=" + user.UserID + " or KeyProjectResume.LastA0188 in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) ";
          }

          
        }else if(queryParams.cStatus.IndexOf("淘汰(")==0){
          //淘汰具体
          sql += " and isnull(KeyProjectResume.RejectStatus,'')='" + queryParams.cStatus.Replace("淘汰(","").Replace(")","").Replace("'", "''") + "' ";

        }
        // This check sits inside the cStatus block, so exclude_eliminate has effect only when
        // cStatus is set. The branch just above turns a value such as '淘汰(X)' into RejectStatus
        // 'X' by removing the opening text and every ')' character.
        if (queryParams.exclude_eliminate == 1) {
          sql += " and isnull(RejectStatus,'')='' ";
        }
      }

      // A projectresumeid that does not parse as an int is ignored silently rather than failing
      // the query. Surrounding spaces are trimmed first.
      if (queryParams.projectresumeid != null && queryParams.projectresumeid != "") {
        int projectResumeId;
        if (int.TryParse(queryParams.projectresumeid.Trim(), out projectResumeId)) {
          sql += " and KeyProjectResume.id=" + projectResumeId;
        }
      }
     

      // Limits results to one project id. It applies independently of pid, and is added even when
      // changeStatus already used job_ID.
      if (queryParams.job_ID != 0) {
        sql += " and KeyProject.id=" + queryParams.job_ID;
      }

      // Shortcut status groups by pipeline stage. The clientInterview type honours the offer-talk
      // flag the same way as -8886, and an unknown type adds nothing.
      if (queryParams.type != null && queryParams.type != "") {
        if (queryParams.type == "newShort") {
          sql += " and KeyProjectResume.Status in ('0','1','10','12','13','14','15','18')";
        } else if (queryParams.type == "toInterview") {
          sql += " and KeyProjectResume.Status in ('4','45')";
        } else if (queryParams.type == "clientInterview") {
          if (GlobalView.GetOfferTalkFlagParam() == "1") {
            sql += " and KeyProjectResume.Status in ('5','51','52','53','56','58','60','63','65','66','94','96') and isnull(KeyProjectResume.NoteType,'')<>'Offer谈判' ";
          }
          else {
            sql += " and KeyProjectResume.Status in ('5','51','52','53','56','58','60','63','65','66','94','96') ";
      }
        } else if (queryParams.type == "offered") {
          sql += " and KeyProjectResume.Status in ('68','7','75','76','87')";
        } else if (queryParams.type == "invoice") {
          sql += " and KeyProjectResume.Status in ('74','79')";
        } else if (queryParams.type == "onboard") {
          sql += " and KeyProjectResume.Status in ('78','99','77')";
        } else if (queryParams.type == "rejected") {
          sql += " and KeyProjectResume.Status in ('8','88','89','90','91','92','62','84')";
        } else if (queryParams.type == "offerTalk") {
          sql += " and KeyProjectResume.Status in ('5','51','52','53','56','58','60','63','65','66') and isnull(KeyProjectResume.NoteType,'')='Offer谈判' ";
        }
      }

      //查询
      if (queryParams.jobTitle__icontains != null && queryParams.jobTitle__icontains != "") {
        // Substring match on the project name. Single quotes are doubled so the value stays inside
        // its string literal.
        sql += " and (KeyProject.PName like '%" + queryParams.jobTitle__icontains.Replace("'", "''") + "%') ";
      }

      // PResponse__icontains takes precedence. PResponse is used only when the first is empty, and
      // matches the project's MainConsultant by the consultant's name in A01.A0101.
      if (queryParams.PResponse__icontains != null && queryParams.PResponse__icontains != "") {
        sql += " and (PResponse like '%" + queryParams.PResponse__icontains.Replace("'", "''") + "%') ";
      } else if (queryParams.PResponse != null && queryParams.PResponse != "") {
        sql += " and (KeyProject.MainConsultant in (select A0188 from A01 where A0101 like '%" + queryParams.PResponse.ToString().Trim().Replace("'", "''") + "%')) ";
      }

      if (queryParams.client__id__eq != 0) {
        sql += " and (PCustomer=" + queryParams.client__id__eq + ") ";
      }

      if (queryParams.client__name__icontains != null && queryParams.client__name__icontains != "") {
        // Matches the client name, trimmed on both sides in the database, as a substring of
        // keycustomer.cname, then keeps projects whose PCustomer is one of those ids.
        sql += " and (KeyProject.PCustomer in (select id from keycustomer where ltrim(rtrim(cname)) like '%" + queryParams.client__name__icontains.Replace("'", "''") + "%'))";
      }

      if (queryParams.folder_id != null && queryParams.folder_id != "") {
        // FolderID is matched as a prefix, so a folder code also selects rows filed in any folder
        // whose code extends it.
        sql += " and (KeyProjectResume.ID in (select ProjectResumeID from KeyPipeline_SC where FolderID like '" + queryParams.folder_id.Replace("'", "''") + "%'))";
      }

      if (queryParams.keyword != null && queryParams.keyword != "") {
        string StrDBChinese = "";
        // '+' characters are turned into spaces before the keyword goes to
        // TZPShareData.GetQuickFilterFullText, which returns the fragment appended to sql. For the
        // prefix strip at the end to work, that fragment must start with " and" like the others.
        string srchkw = queryParams.keyword.Replace("+", " ");

        sql += TZPShareData.GetQuickFilterFullText(srchkw, ref StrDBChinese);

        TDataAccess wDataAccess = new TDataAccess();
        string strSQL = "";
        int flag = 1;
        // Building the filter has a side effect: every call with a keyword inserts a row into
        // KeyJK_1 with the user id, the server time, the raw keyword with quotes doubled, and flag
        // 1. This happens whether or not the resulting query is ever run.
        strSQL = "insert into KeyJK_1 (A0188,Date,KeyWord,Flag) values (" + user.UserID + ",getdate(),'" + queryParams.keyword.Replace("'", "''") + "'," + flag + ")";
        wDataAccess.ExecuteNonQuery(strSQL);

      }
      if (queryParams.name != null && queryParams.name != "") {
        // A numeric name is searched in A0118, the same column that the mobile filter below uses.
        // Any other value is searched in A0101.
        if(TWebShareData.IsNum(queryParams.name.Trim())){
          sql += " and (ZPResumeInfo.A0118 like '%" + queryParams.name.Replace("'", "''") + "%')";
        }else{
        sql += " and (ZPResumeInfo.A0101 like '%" + queryParams.name.Replace("'", "''") + "%')";
      }
      }
      // Company, position and email each add an independent substring match on their own
      // ZPResumeInfo column, and all of them must hold at once.
      if (queryParams.company != null && queryParams.company != "") {
        sql += " and (ZPResumeInfo.F4 like '%" + queryParams.company.Replace("'", "''") + "%')";
      }
      if (queryParams.position != null && queryParams.position != "") {
        sql += " and (ZPResumeInfo.A0206 like '%" + queryParams.position.Replace("'", "''") + "%')";
      }
      if (queryParams.email != null && queryParams.email != "") {
        sql += " and (ZPResumeInfo.A0122 like '%" + queryParams.email.Replace("'", "''") + "%')";
      }

      // Searches one chosen field of the resume. Both the selector and the value must be filled.
      // An unknown selector adds nothing, and "创建用户" adds nothing unless the user id is -99.
      if (queryParams.another != null && queryParams.another != "" && queryParams.another_value != null && queryParams.another_value != "") {
        if (queryParams.another == "学校") {
          sql += " and ZPResumeInfo.School like '%" + queryParams.another_value.Replace("'", "''") + "%' ";
        } else if (queryParams.another == "专业") {
          sql += " and ZPResumeInfo.ID in (select ResumeID from ZPResumeEdu where F1 like '%" + queryParams.another_value.Replace("'", "''") + "%') ";
        } else if (queryParams.another == "QQ") {
          sql += " and ZPResumeInfo.CVQQ like '%" + queryParams.another_value.Replace("'", "''") + "%' ";
        } else if (queryParams.another == "微信") {
          sql += " and ZPResumeInfo.WeiXin like '%" + queryParams.another_value.Replace("'", "''") + "%' ";
        } else if (queryParams.another == "主题") {
          sql += " and ZPResumeInfo.Subject like '%" + queryParams.another_value.Replace("'", "''") + "%' ";
        } else if (queryParams.another == "户口") {
          sql += " and ZPResumeInfo.A0111 like '%" + queryParams.another_value.Replace("'", "''") + "%' ";
        } else if (queryParams.another == "部门") {
          sql += " and ZPResumeInfo.A0209 like '%" + queryParams.another_value.Replace("'", "''") + "%' ";
        } else if (queryParams.another == "附件名称") {
          sql += " and ZPResumeInfo.ID in (select zpresumeinfo_id from zpresumeinfo_annex_other where filename is not null and filename like '%" + queryParams.another_value.Replace("'", "''") + "%') ";
        } else if (queryParams.another == "地址") {
          sql += " and ZPResumeInfo.Address like '%" + queryParams.another_value.Replace("'", "''") + "%' ";
        } else if (queryParams.another == "创建用户" && user.UserID == -99) {
          sql += " and ZPResumeInfo.CreUser in (select A0188 from A01 where A0101 like '%" + queryParams.another_value.Replace("'", "''") + "%') ";
        } else if (queryParams.another == "手机(二)") {
          // This selector needs an exact match on A0116 instead of the substring match used by the
          // others.
          sql += " and ZPResumeInfo.A0116='" + queryParams.another_value.Replace("'", "''") + "' ";
        } else if (queryParams.another == "离职顾问创建简历") {
          // Like the creator search above, but limited to creators whose A01.A0191 is 4, and
          // available to every user.
          sql += " and ZPResumeInfo.CreUser in (select A0188 from A01 where A0191=4 and A0101 like '%" + queryParams.another_value.Replace("'", "''") + "%') ";
        } else if (queryParams.another == "自我评价") {
          sql += " and ZPResumeInfo.advantage like '%" + queryParams.another_value.Replace("'", "''") + "%' ";
        } else if (queryParams.another == "技能") {
          sql += " and ZPResumeInfo.recommend like '%" + queryParams.another_value.Replace("'", "''") + "%' ";
        } else if (queryParams.another == "备注") {
          sql += " and ZPResumeInfo.lastremark like '%" + queryParams.another_value.Replace("'", "''") + "%' ";
        } else if (queryParams.another == "所属文件夹") {
          sql += " and ZPResumeInfo.folderid in (select bm0000 from zpresumeinfofolder where mc0000 like '%" + queryParams.another_value.Replace("'", "''") + "%') ";
        }
      }


      // Both bounds must be non-zero. If the lower bound lies within 20 years of the current year
      // Y, it is read as a year and matched against work start years (YearB). Otherwise two-digit
      // bounds are read both as raw values and as ages: 25 and 35 give A0103 between '25' and '35'
      // or between 'Y-35' and 'Y-25'.
      if (queryParams.dateOfBirth__year_gt != 0 && queryParams.dateOfBirth__year_lt != 0) {
        if (DateTime.Now.Year - queryParams.dateOfBirth__year_gt <= 20) { //大于20的年龄改为按经验
          sql += " and (ZPResumeInfo.ID in (select ResumeID from zpresumework where YearB is not null and YearB<>'' and YearB between '" + queryParams.dateOfBirth__year_gt + "' and '" + queryParams.dateOfBirth__year_lt + "')) ";
        } else {
          if(queryParams.dateOfBirth__year_gt.ToString().Length==2){
          int year1 = DateTime.Now.Year - queryParams.dateOfBirth__year_gt;
          int year2 = DateTime.Now.Year - queryParams.dateOfBirth__year_lt;
          sql += " and ( ZPResumeInfo.A0103 between '" + queryParams.dateOfBirth__year_gt + "' and '" + queryParams.dateOfBirth__year_lt + "' or ZPResumeInfo.A0103 between '" + year2 + "' and '" + year1 + "') ";
          }else{
          sql += " and ( ZPResumeInfo.A0103 between '" + queryParams.dateOfBirth__year_gt + "' and '" + queryParams.dateOfBirth__year_lt + "') ";
        }
      }
      }

      // "1" and "0" select the two stored gender values in A0102. Any other non-null value adds no
      // condition.
      if (queryParams.gender != null) {
        if (queryParams.gender == "1") {
          sql += " and ZPResumeInfo.A0102='男' ";
        } else if (queryParams.gender == "0") {
          sql += " and ZPResumeInfo.A0102='女' ";
        }
      }

      // When education__more is set, the search uses the education table ZPResumeEdu, with F10 and
      // F11 flags equal to '1' for the 985 and 211 options. The degree list from education_bg is
      // added only when education_bg is also filled.
      if (queryParams.education__more != null && queryParams.education__more != "") {
        

        if (queryParams.education_bg != null && queryParams.education_bg != "") {
          string edustr = "";
          // Turns the degree label into a quoted list for the F2 IN test. For example "硕士及以上"
          // yields the list of three values '硕士','博士','MBA'.
          switch (queryParams.education_bg) {
            case "本科及以上":
              edustr = " '本科','硕士','博士','MBA' ";
              break;
            case "硕士及以上":
              edustr = " '硕士','博士','MBA' ";
              break;
            case "大专及以上":
              edustr = " '大专','本科','硕士','博士','MBA' ";
              break;
            case "博士":
              edustr = " '博士' ";
              break;
            case "博士后":
              edustr = " '博士后' ";
              break;
            case "高中及以下":
              edustr = " '高中','初中','职高','中专' ";
              break;
            case "本科":
              edustr = " '本科' ";
              break;
            case "硕士":
              edustr = " '硕士' ";
              break;
          }
          //从学校教育表筛选
          if (queryParams.education__more == "985/211") {
            sql += " and (ZPResumeInfo.ID in (select ResumeID from ZPResumeEdu where F2 in (" + edustr + ") and (isnull(F10,'')='1' or isnull(F11,'')='1'))) ";
          } else if (queryParams.education__more == "985") {
            sql += " and (ZPResumeInfo.ID in (select ResumeID from ZPResumeEdu where F2 in (" + edustr + ") and isnull(F10,'')='1')) ";
          } else if (queryParams.education__more == "211") {
          sql += " and (ZPResumeInfo.ID in (select ResumeID from ZPResumeEdu where F2 in (" + edustr + ") and isnull(F11,'')='1')) ";          
        }
      } else {
          // With no degree chosen, only the school flags matter: "985/211" accepts either flag,
          // the other two options need their own flag, and any other value adds nothing.
          if (queryParams.education__more == "985/211") {
            sql += " and (ZPResumeInfo.ID in (select ResumeID from ZPResumeEdu where isnull(F10,'')='1' or isnull(F11,'')='1')) ";
          } else if (queryParams.education__more == "985") {
            sql += " and (ZPResumeInfo.ID in (select ResumeID from ZPResumeEdu where isnull(F10,'')='1')) ";
          } else if (queryParams.education__more == "211") {
          sql += " and (ZPResumeInfo.ID in (select ResumeID from ZPResumeEdu where isnull(F11,'')='1')) ";          
        }
      }
      } else if (queryParams.education_bg != null && queryParams.education_bg != "") {
        // Without education__more, the degree is matched on the resume's own A0124 column instead
        // of the education table. A label outside the listed ones adds nothing.
        string edu = queryParams.education_bg;
        if (edu != "") {
          if (edu == "本科及以上") {
            sql += " and (ZPResumeInfo.A0124='本科' or ZPResumeInfo.A0124='硕士' or ZPResumeInfo.A0124='博士' or ZPResumeInfo.A0124='MBA') ";
          } else if (edu == "本科") {
            sql += " and (ZPResumeInfo.A0124='本科') ";
          } else if (edu == "硕士") {
            sql += " and (ZPResumeInfo.A0124='硕士') ";
          } else if (edu == "硕士及以上") {
            sql += " and (ZPResumeInfo.A0124='硕士' or ZPResumeInfo.A0124='博士' or ZPResumeInfo.A0124='MBA') ";
          } else if (edu == "大专及以上") {
            sql += " and (ZPResumeInfo.A0124='大专' or ZPResumeInfo.A0124='本科' or ZPResumeInfo.A0124='硕士' or ZPResumeInfo.A0124='博士' or ZPResumeInfo.A0124='MBA') ";
          } else if (edu == "博士") {
            sql += " and ZPResumeInfo.A0124 = '博士' ";
          } else if (edu == "博士后") {
            sql += " and ZPResumeInfo.A0124 = '博士后' ";
          } else if (edu == "高中及以下") {
            sql += " and (ZPResumeInfo.A0124='高中' or ZPResumeInfo.A0124='初中' or ZPResumeInfo.A0124='职高' or ZPResumeInfo.A0124='中专') ";
        }
      }
      }

      // The location is a comma-separated list of codes. Each non-blank code is resolved to a name
      // through GlobalView.GetGlobalCityMC, and codes that resolve to an empty name are skipped.
      // The pieces are ORed together, then joined to sql with one " and (...)".
      if (queryParams.location != null && queryParams.location != "0" && queryParams.location != "") {
        string sqlText_loaction = "";
        foreach (string str in queryParams.location.Split(',')) {
          if (str.Trim() != "") {
            string sqlLocation = GlobalView.GetGlobalCityMC(str.ToString());
            if (sqlLocation != "") {
              // A single province code for the listed provinces expands through GetAllChildCity
              // into a condition covering its cities. With several codes, each name is matched as
              // a substring of A0112.
              if (sqlLocation == "广东" && queryParams.location.IndexOf(",") < 0) {
                if (queryParams.location.IndexOf(",") < 0) {
                  sqlText_loaction += " (" + GetAllChildCity(str, sqlLocation) + ") or";
                } else {
                  sqlText_loaction += " (ZPResumeInfo.A0112 like '%" + sqlLocation + "%' or ZPResumeInfo.A0112 like '广州%' or ZPResumeInfo.A0112 like '深圳%' or ZPResumeInfo.A0112 like '东莞%' or ZPResumeInfo.A0112 like '中山%' or ZPResumeInfo.A0112 like '佛山%' or ZPResumeInfo.A0112 like '珠海%') or";
                }
              } else if (sqlLocation == "浙江" && queryParams.location.IndexOf(",") < 0) {
                if (queryParams.location.IndexOf(",") < 0) {
                  sqlText_loaction += " (" + GetAllChildCity(str, sqlLocation) + ") or";
                } else {
                  sqlText_loaction += " (ZPResumeInfo.A0112 like '%" + sqlLocation + "%' or ZPResumeInfo.A0112 like '杭州%' or ZPResumeInfo.A0112 like '宁波%' or ZPResumeInfo.A0112 like '温州%' or ZPResumeInfo.A0112 like '金华%' or ZPResumeInfo.A0112 like '绍兴%' or ZPResumeInfo.A0112 like '台州%') or";
                }
              } else if (sqlLocation == "江苏" && queryParams.location.IndexOf(",") < 0) {
                if (queryParams.location.IndexOf(",") < 0) {
                  sqlText_loaction += " (" + GetAllChildCity(str, sqlLocation) + ") or";
                } else {
                  sqlText_loaction += " (ZPResumeInfo.A0112 like '%" + sqlLocation + "%' or ZPResumeInfo.A0112 like '南京%' or ZPResumeInfo.A0112 like '苏州%' or ZPResumeInfo.A0112 like '无锡%' or ZPResumeInfo.A0112 like '常州%' or ZPResumeInfo.A0112 like '连云港%' or ZPResumeInfo.A0112 like '徐州%') or";
                }
              } else if (sqlLocation == "山东" && queryParams.location.IndexOf(",") < 0) {
                if (queryParams.location.IndexOf(",") < 0) {
                  sqlText_loaction += " (" + GetAllChildCity(str, sqlLocation) + ") or";
                } else {
                  sqlText_loaction += " (ZPResumeInfo.A0112 like '%" + sqlLocation + "%' or ZPResumeInfo.A0112 like '济南%' or ZPResumeInfo.A0112 like '青岛%' or ZPResumeInfo.A0112 like '淄博%' or ZPResumeInfo.A0112 like '烟台%' or ZPResumeInfo.A0112 like '枣庄%' or ZPResumeInfo.A0112 like '东营%' or ZPResumeInfo.A0112 like '潍坊%' or ZPResumeInfo.A0112 like '济宁%' or ZPResumeInfo.A0112 like '泰安%' or ZPResumeInfo.A0112 like '威海%' or ZPResumeInfo.A0112 like '日照%' or ZPResumeInfo.A0112 like '莱芜%' or ZPResumeInfo.A0112 like '临沂%' or ZPResumeInfo.A0112 like '德州%' or ZPResumeInfo.A0112 like '聊城%' or ZPResumeInfo.A0112 like '滨州%' or ZPResumeInfo.A0112 like '菏泽%') or";
                }
              } else if (sqlLocation == "福建" && queryParams.location.IndexOf(",") < 0) {
                if (queryParams.location.IndexOf(",") < 0) {
                  sqlText_loaction += " (" + GetAllChildCity(str, sqlLocation) + ") or";
                } else {
                  sqlText_loaction += " (ZPResumeInfo.A0112 like '%" + sqlLocation + "%' or ZPResumeInfo.A0112 like '福州%' or ZPResumeInfo.A0112 like '厦门%' or ZPResumeInfo.A0112 like '泉州%' or ZPResumeInfo.A0112 like '龙岩%' or ZPResumeInfo.A0112 like '宁德%' or ZPResumeInfo.A0112 like '三明%' or ZPResumeInfo.A0112 like '南平%' or ZPResumeInfo.A0112 like '莆田%' or ZPResumeInfo.A0112 like '漳州%') or";
                }
              } else if (sqlLocation == "辽宁" && queryParams.location.IndexOf(",") < 0) {
                if (queryParams.location.IndexOf(",") < 0) {
                  sqlText_loaction += " (" + GetAllChildCity(str, sqlLocation) + ") or";
                } else {
                  sqlText_loaction += " (ZPResumeInfo.A0112 like '%" + sqlLocation + "%' or ZPResumeInfo.A0112 like '沈阳%' or ZPResumeInfo.A0112 like '大连%' or ZPResumeInfo.A0112 like '鞍山%' or ZPResumeInfo.A0112 like '抚顺%' or ZPResumeInfo.A0112 like '丹东%' or ZPResumeInfo.A0112 like '锦州%' or ZPResumeInfo.A0112 like '营口%' or ZPResumeInfo.A0112 like '阜新%' or ZPResumeInfo.A0112 like '辽阳%' or ZPResumeInfo.A0112 like '盘锦%' or ZPResumeInfo.A0112 like '铁岭%' or ZPResumeInfo.A0112 like '葫芦岛%') or";
                }
              } else if (sqlLocation == "海南" || sqlLocation == "河北" || sqlLocation == "河南" || sqlLocation == "山西" || sqlLocation == "江西" || sqlLocation == "湖南" ||
                         sqlLocation == "湖北" || sqlLocation == "安徽" || sqlLocation == "四川" || sqlLocation == "贵州" || sqlLocation == "云南" || sqlLocation == "陕西" ||
                         sqlLocation == "甘肃" || sqlLocation == "青海" || sqlLocation == "广西" || sqlLocation == "宁夏") {
                // Provinces in this list also expand through GetAllChildCity for a single code.
                // When the list has several codes, each falls back to a plain substring match on
                // A0112.
                if (queryParams.location.IndexOf(",") < 0) {
                  sqlText_loaction += " (" + GetAllChildCity(str, sqlLocation) + ") or";
                } else {
                  sqlText_loaction += " ZPResumeInfo.A0112 like '%" + sqlLocation + "%' or";
}
            } else {
                sqlText_loaction += " ZPResumeInfo.A0112 like '%" + sqlLocation + "%' or";
          }
        }
      }
        }
        if (sqlText_loaction.Trim() != "") {
          // Every piece ends in " or", so cutting the last two characters leaves a valid OR chain.
          // For example, names X and Y become A0112 like '%X%' or A0112 like '%Y%'.
          sqlText_loaction = sqlText_loaction.Substring(0, sqlText_loaction.Length - 2);
          sql += " and (" + sqlText_loaction + ") ";
        }
      }


      // Substring match on A0118. This is the same column a numeric name searches.
      if (queryParams.mobile != null && queryParams.mobile != "") {
        sql += " and (ZPResumeInfo.A0118 like '%" + queryParams.mobile.Replace("'", "''") + "%')";
      }


      // Commas in the tag list are replaced before TZPShareData.FormatQuickFilterItem builds the
      // fragment for the Tags field. That fragment also has to start with " and".
      if (queryParams.tags != null && queryParams.tags != "") {
        string tag = queryParams.tags.Replace(",", " 并 ");
        sql += TZPShareData.FormatQuickFilterItem("Tags", tag);
      }

      // A whole value of "0" or empty adds nothing. Otherwise each non-blank entry is matched
      // exactly against KeyProject.F1.
      if (queryParams.client__industry__id__eq != null && queryParams.client__industry__id__eq != "" && queryParams.client__industry__id__eq != "0") {
        int icount = 0;
        // icount counts the non-blank entries. Only the first of them opens the
        // parenthesis, and the " )" after the loop closes it.
        foreach (string clientindustryid__eq in queryParams.client__industry__id__eq.Split(',')) {
          if (clientindustryid__eq.Trim() != "") {
            icount = icount + 1;
            if (icount == 1) {
              sql = sql + " and (KeyProject.F1='" + clientindustryid__eq.Replace("'", "''") + "' ";
            } else {
              sql = sql + " or KeyProject.F1='" + clientindustryid__eq.Replace("'", "''") + "' ";
            }
          }
        }
        if (icount > 0) {
          sql += " )";
        }

      }


      // Function ids work like the industry list, but each entry is a prefix match on
      // KeyProject.A0204. A parent code therefore also matches its sub-codes.
      if (queryParams.function_id != null && queryParams.function_id.ToString() != "" && queryParams.function_id.ToString() != "0"  ) {
        int icount = 0;
        foreach (string functionid in queryParams.function_id.Split(',')) {
          if (functionid.Trim() != "") {
            icount = icount + 1;
            if (icount == 1) {
              sql = sql + " and (KeyProject.A0204 like '" + functionid.Replace("'", "''") + "%' ";
            } else {
              sql = sql + " or KeyProject.A0204 like '" + functionid.Replace("'", "''") + "%' ";
            }
          }
        }
        if (icount > 0) {
          sql = sql + ") ";
        }

      }


      // Limits rows to those last handled (LastA0188) by the given user id.
      if (queryParams.user_id != 0) {
        sql += " and KeyProjectResume.LastA0188=" + queryParams.user_id;
      }
      
      // BD membership is tested on its own. The main consultant, creator, consultant and
      // researcher filters below are exclusive, and only the first non-zero of them, in that
      // order, is applied.
      if (queryParams.bd_id != 0) {
        sql += " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.bd_id + " and Type='BD')) ";
      }
      if (queryParams.main_consultant_id != 0) {
        sql += " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.main_consultant_id + " and Type='Main Consultant')) ";
      } else {
      if (queryParams.pcreater_id != 0) {
        sql += " and (KeyProject.PCreater=" + queryParams.pcreater_id + ") ";
      } else {
          if (queryParams.consultant_id != 0) {
            sql += " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.consultant_id + " and Type='Consultant')) ";
          } else {
            if (queryParams.researcher_id != 0) {
              sql += " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.researcher_id + " and Type='Researcher')) ";
            }
      }
        }
      }

      // When the project-filter flag is "1", the whole team_id, commas included, is used as a
      // single Dept_Code prefix to find project group members. Otherwise each comma entry is a
      // separate prefix, and rows are matched by LastA0188 instead of project membership.
      if (queryParams.team_id != null && queryParams.team_id.ToString() != "" && queryParams.team_id.ToString() != "0") {
        if (GlobalView.GetProjectFilterFlagParam() == "1") {
          sql += " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188 in (select A0188 from A01 where Dept_Code like '" + queryParams.team_id.ToString().Replace("'", "''") + "%'))  )";
        } else {
          string userSql = "";
        foreach (string str in queryParams.team_id.ToString().Split(',')) {
          if (str.Trim() != "") {
            userSql = userSql + " Dept_Code like '" + str.Trim().Replace("'", "''") + "%' or";
          }
        }
        if (userSql.Trim() != "") {
          // Drops the trailing "or" from the last " Dept_Code like '...%' or" piece before the
          // list is wrapped in the A01 subquery.
          userSql = userSql.Substring(0, userSql.Length - 2);
            sql += " and (KeyProjectResume.LastA0188 in (select A0188 from A01 where " + userSql + " )) ";
        }
      }
      }
  
      if (sql.Trim() != "") {
        // The literal fragments in this part all begin with " and". Substring(4) removes those
        // first four characters, so " and X and Y" becomes " X and Y". Anything appended by a
        // helper must follow the same rule, or the cut lands in the wrong place.
        sql = sql.Substring(4, sql.Length - 4);
      } else {
        // With no condition added, "1=1" is returned so the caller still gets a valid expression
        // that matches every row.
        return "1=1";
      }
      return sql;
    }
    #endregion
  }
}
