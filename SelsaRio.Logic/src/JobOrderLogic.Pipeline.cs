using System;
using System.Collections.Generic;
using System.Data;
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;

namespace SelsaRio.Logic
{
    /// <summary>
    /// Pipeline steps on a shortlist row (KeyProjectResume): send CV to client (status 4, KeyPR_Recommend, note
    /// "CVSent"), client interview (5, KeyInterviewNew, note "ClientInterview"), offer (7, KeyProject_LY, note
    /// "OfferSign"), onboard (77, KeyProject_LY, note "Onboard"); the notes carry the fields GlobalProject reads back.
    /// </summary>
    public partial class JobOrderLogic : BaseLogic
    {
        /// <summary>PID, RID and the candidate's name of a shortlist row, or null.</summary>
        private DataRowView GetShortlistRow(int shortlistId)
        {
            // The left join keeps a shortlist row whose resume is gone, with an empty name.
            DataView dv = ParamSql.Query("select KeyProjectResume.ID,KeyProjectResume.PID,KeyProjectResume.RID,isnull(zpresumeinfo.A0101,'') A0101 from KeyProjectResume left join zpresumeinfo on zpresumeinfo.ID=KeyProjectResume.RID where KeyProjectResume.ID=@p0", shortlistId);
            return dv.Count > 0 ? dv[0] : null;
        }

        /// <summary>Shortlist ids of a step: data.ids when the batch route sends them, else the one given.</summary>
        private static List<int> StepShortlists(dynamic data, int shortlist)
        {
            List<int> ids = new List<int>();
            // When the batch route sends ids, they replace the single shortlist argument entirely.
            // With neither, the list is empty and the step does nothing.
            if (data != null && data.ids != null)
            {
                foreach (var t in data.ids)
                {
                    ids.Add(Convert.ToInt32(t));
                }
            }
            else if (shortlist > 0)
            {
                ids.Add(shortlist);
            }
            return ids;
        }

        private static object DateOrNull(object value)
        {
            DateTime d;
            // The result is a boxed DateTime or null, so callers can write ?? DateTime.Now. An
            // unparsable string counts as missing.
            return value != null && DateTime.TryParse(value.ToString(), out d) ? d : null;
        }

        private static string TextOf(object value)
        {
            return value == null ? "" : value.ToString();
        }

        private static int IntOf(object value)
        {
            int i;
            // Text that is empty or not a whole number gives 0. For example, "3.5" gives 0.
            return value != null && int.TryParse(value.ToString(), out i) ? i : 0;
        }

        private static double NumOf(object value)
        {
            double d;
            return value != null && double.TryParse(value.ToString(), out d) ? d : 0;
        }

        /// <summary>
        /// 推荐客户: sids are shortlist ids of project id; note, kpiuser as in SendCVSToPM. A pair already
        /// recommended stops the batch (earlier ones stay written).
        /// </summary>
        public object SendCVSToClient(int id, dynamic data)
        {
            string note = TextOf(data.note);
            int kpiUser = IntOf(data.kpiuser);
            // A kpiuser of 0, missing or unparsable credits the current user.
            if (kpiUser == 0)
            {
                kpiUser = user.UserID;
            }
            foreach (var t in data.sids)
            {
                DataRowView pr = GetShortlistRow(Convert.ToInt32(t));
                if (pr == null)
                {
                    // Shortlist ids that no longer exist are skipped without error.
                    continue;
                }
                int rid = Convert.ToInt32(pr["RID"]);
                // A duplicate returns at once. Earlier candidates stay written, and the project
                // recount after the loop is skipped for them.
                if (ParamSql.Scalar("select count(1) from KeyPR_Recommend where PID=@p0 and RID=@p1", id, rid).ToString() != "0")
                {
                    return new { result = false, data = "", message = "已经推荐，不能重复推荐." };
                }
                // RDate is set at insert, so this row counts in ReCnt below. Style 112 gives
                // yyyymmdd, and varchar(6) keeps the yyyymm part.
                object rec = ParamSql.Scalar("insert into KeyPR_Recommend (SType,PID,RID,Remark,A0101,Type,Status,RA0188,RDate,YearMonth,RNo,ClientRemark,CF1) values ('CV',@p0,@p1,@p2,@p3,1,4,@p4,getdate(),convert(varchar(6),getdate(),112),@p5,'',''); SELECT @@IDENTITY",
                    id, rid, note, pr["A0101"].ToString(), kpiUser, rid.ToString());
                ParamSql.Exec("insert into KeyProjectPRNote (FID,Flag,PID,RID,Type,ModifyUser,ModifyDate,Remark,ProjectResumeID) values (@p0,1,@p1,@p2,'CVSent',@p3,getdate(),@p4,@p5)",
                    rec, id, rid, kpiUser, note, pr["ID"]);
                // Rows already at status 4 to 8 keep their status, but their user and date fields
                // are still updated.
                ParamSql.Exec("update KeyProjectResume set lastupdatedate=getdate(),LastDate=getdate(),LastA0188=@p1,CVSentUser=@p1,status=4 where (status<4 or status>8 or status is null) and ID=@p0", pr["ID"], user.UserID);
                ParamSql.Exec("update zpresumeinfo set cvstatus='推荐客户',LastCVSentTime=getdate(),LastCVSentUser=@p1 where ID=@p0", rid, user.UserID);
                if (GlobalView.GetProjectTSFlagParam() == "1")
                {
                    UpdateProjectTS(id.ToString(), rid.ToString(), rec.ToString(), "5", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                }
            }
            // CVSentDate is set only the first time. Later sends keep the earliest date.
            ParamSql.Exec("update KeyProject set LastUpdateDate=getdate(),CVSentDate=isnull(CVSentDate,getdate()),ReCnt=(select count(1) from KeyPR_Recommend where PID=@p0 and RDate is not null) where ID=@p0", id);
            return new { result = true, message = "" };
        }

        /// <summary>客户面试: round, date, delta, interviewer(1/2), customInterviewer, note, final, contact, address.</summary>
        public object ArrangeClientInterview(int shortlist, dynamic data)
        {
            foreach (int sid in StepShortlists(data, shortlist))
            {
                DataRowView pr = GetShortlistRow(sid);
                if (pr == null)
                {
                    continue;
                }
                // A missing or unparsable date schedules the interview for now. The same value
                // feeds the note, KeyInterviewNew and the timestamp.
                object ivDate = DateOrNull(data.date) ?? DateTime.Now;
                ParamSql.Exec("insert into KeyProjectPRNote (Flag,PID,RID,Type,ModifyUser,ModifyDate,Interviewround,Interviewdate,interviewdelta,interviewer,interviewer1,interviewer2,customInterviewer,Remark,NoteStatus,NoteDate,NoteContent,active,ProjectResumeID) "
                    + "values (1,@p0,@p1,'ClientInterview',@p2,getdate(),@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12,@p13,1,@p14)",
                    pr["PID"], pr["RID"], user.UserID, IntOf(data.round).ToString(), ivDate, IntOf(data.delta).ToString(), IntOf(data.interviewer).ToString(), IntOf(data.interviewer1).ToString(), IntOf(data.interviewer2).ToString(),
                    TextOf(data.customInterviewer), TextOf(data.note), IntOf(data.final) == 1 ? "Final" : "", TextOf(data.contact), TextOf(data.address), sid);
                ParamSql.Exec("insert into KeyInterviewNew (PID,RID,Type,A0101,IVDate3,creuser3,YearMonth3,CreTime3) values (@p0,@p1,3,@p2,@p3,@p4,convert(varchar(6),@p3,112),getdate())",
                    pr["PID"], pr["RID"], pr["A0101"].ToString(), ivDate, user.UserID.ToString());
                // Status becomes 5 whatever it was before. InterviewCnt grows by one on every
                // call, including repeats for the same round.
                ParamSql.Exec("update KeyProjectResume set lastupdatedate=getdate(),LastDate=getdate(),LastA0188=@p1,InterviewUser=@p1,InterviewCnt=isnull(InterviewCnt,0)+1,status=5 where ID=@p0", sid, user.UserID);
                ParamSql.Exec("update zpresumeinfo set cvstatus='客户面试' where ID=@p0", pr["RID"]);
                // IV3Cnt counts every interview row of the project, so repeat interviews of one
                // candidate add to it.
                ParamSql.Exec("update KeyProject set LastUpdateDate=getdate(),IV3Cnt=(select count(1) from KeyInterviewNew where PID=@p0) where ID=@p0", pr["PID"]);
                if (GlobalView.GetProjectTSFlagParam() == "1")
                {
                    UpdateProjectTS(pr["PID"].ToString(), pr["RID"].ToString(), sid.ToString(), "6", Convert.ToDateTime(ivDate).ToString("yyyy-MM-dd HH:mm:ss"));
                }
            }
            return new BaseEntity<string, string> { status = true, data = "", message = "操作成功" };
        }

        /// <summary>签订Offer: signDate, onboardDate, annualSalary, fee, salaryStructure, details (fee items); one
        /// KeyProject_LY row per project and candidate (signing again updates it).</summary>
        public object Offersign(dynamic data, int shortlist)
        {
            foreach (int sid in StepShortlists(data, shortlist))
            {
                DataRowView pr = GetShortlistRow(sid);
                if (pr == null)
                {
                    continue;
                }
                // One KeyProject_LY row per project and resume. Signing again reuses it, so the
                // fields below are overwritten, not added.
                object lyid = ParamSql.Scalar("select ID from KeyProject_LY where PID=@p0 and ResumeID=@p1", pr["PID"], pr["RID"]);
                object signDate = DateOrNull(data.signDate) ?? DateTime.Now;
                if (lyid == null || Convert.IsDBNull(lyid))
                {
                    // CustomerID comes from the project's PCustomer at creation. Later signings do
                    // not refresh it.
                    lyid = ParamSql.Scalar("insert into KeyProject_LY (PID,ResumeID,CustomerID,A0101,LYStatus,LastUser,LastTime) select ID,@p1,PCustomer,@p2,7,@p3,getdate() from KeyProject where ID=@p0; SELECT @@IDENTITY",
                        pr["PID"], pr["RID"], pr["A0101"].ToString(), user.UserID);
                }
                ParamSql.Exec("update KeyProject_LY set LYDate=@p1,YearMonth=convert(varchar(6),@p1,112),WorkDate1=@p2,YearMoney=@p3,ProjectMoney=@p4,Remark=@p5,LastUser=@p6,LastTime=getdate() where ID=@p0",
                    lyid, signDate, DateOrNull(data.onboardDate), NumOf(data.annualSalary), NumOf(data.fee), TextOf(data.salaryStructure), user.UserID);
                // Fee items are replaced wholesale. A request without details leaves the offer
                // with no items.
                ParamSql.Exec("delete from KeyProjectLYItem where LYID=@p0", lyid);
                if (data.details != null)
                {
                    foreach (var d in data.details)
                    {
                        ParamSql.Exec("insert into KeyProjectLYItem (LYID,Item,amount,num,total,note) values (@p0,@p1,@p2,@p3,@p4,@p5)",
                            lyid, TextOf(d.item), IntOf(d.amount).ToString(), IntOf(d.num), NumOf(d.total), TextOf(d.note));
                    }
                }
                // Deleting before inserting keeps exactly one OfferSign note per offer row.
                ParamSql.Exec("delete from KeyProjectPRNote where FID=@p0 and Type='OfferSign'", lyid);
                ParamSql.Exec("insert into KeyProjectPRNote (FID,Flag,PID,RID,Type,ModifyUser,ModifyDate,NoteStatus,active,ProjectResumeID) values (@p0,1,@p1,@p2,'OfferSign',@p3,getdate(),@p4,1,@p5)",
                    lyid, pr["PID"], pr["RID"], user.UserID, data.statusly == null ? "7" : data.statusly.ToString(), sid);
                ParamSql.Exec("update KeyProjectResume set lastupdatedate=getdate(),LastDate=getdate(),LastA0188=@p1,LYUser=@p1,status=7 where ID=@p0", sid, user.UserID);
                ParamSql.Exec("update zpresumeinfo set cvstatus='成功Offer' where ID=@p0", pr["RID"]);
                // OfferDate keeps the first offer. LYCnt counts offer rows, so re-signing does not
                // raise it.
                ParamSql.Exec("update KeyProject set LastUpdateDate=getdate(),OfferDate=isnull(OfferDate,getdate()),LYCnt=(select count(1) from KeyProject_LY where PID=@p0) where ID=@p0", pr["PID"]);
            }
            return new BaseEntity<string, string> { status = true, data = "", message = "操作成功" };
        }

        /// <summary>入职: onboardDate, probationDate, charge, tax, invoice, remindInterval, note, on the offer's KeyProject_LY row.</summary>
        public object Onboard(dynamic data, int shortlist)
        {
            foreach (int sid in StepShortlists(data, shortlist))
            {
                DataRowView pr = GetShortlistRow(sid);
                if (pr == null)
                {
                    continue;
                }
                object lyid = ParamSql.Scalar("select ID from KeyProject_LY where PID=@p0 and ResumeID=@p1", pr["PID"], pr["RID"]);
                // Onboarding needs a prior offer row. The batch stops here, and earlier shortlist
                // rows stay onboarded.
                if (lyid == null || Convert.IsDBNull(lyid))
                {
                    return new BaseEntity<string, string> { status = false, data = sid.ToString(), message = "请先签订Offer." };
                }
                object workDate = DateOrNull(data.onboardDate) ?? DateTime.Now;
                // A charge of 0 or unparsable keeps the fee stored at offer time. For example, a
                // charge of 0 leaves ProjectMoney unchanged.
                ParamSql.Exec("update KeyProject_LY set WorkDate2=@p1,YearMonthOnboard=convert(varchar(6),@p1,112),TSDate2=@p2,ProjectMoney=case when @p3>0 then @p3 else ProjectMoney end,tax=@p4,invoice=@p5,TSInterval=@p6,LYStatus=77,LastUser=@p7,LastTime=getdate() where ID=@p0",
                    lyid, workDate, DateOrNull(data.probationDate), NumOf(data.charge), NumOf(data.tax), NumOf(data.invoice), TextOf(data.remindInterval), user.UserID);
                // Only one Onboard note per offer row, so OnboardCnt below counts each candidate
                // once.
                ParamSql.Exec("delete from KeyProjectPRNote where FID=@p0 and Type='Onboard'", lyid);
                ParamSql.Exec("insert into KeyProjectPRNote (FID,Flag,PID,RID,Type,ModifyUser,ModifyDate,NoteStatus,Remark,active,ProjectResumeID) values (@p0,1,@p1,@p2,'Onboard',@p3,getdate(),'77',@p4,1,@p5)",
                    lyid, pr["PID"], pr["RID"], user.UserID, TextOf(data.note), sid);
                ParamSql.Exec("update KeyProjectResume set lastupdatedate=getdate(),LastDate=getdate(),LastA0188=@p1,workdate2=@p2,status=77 where ID=@p0", sid, user.UserID, workDate);
                ParamSql.Exec("update zpresumeinfo set cvstatus='保证期中' where ID=@p0", pr["RID"]);
                // FristOnboardDate keeps the earliest onboarding.
                ParamSql.Exec("update KeyProject set LastUpdateDate=getdate(),FristOnboardDate=isnull(FristOnboardDate,@p1),OnboardCnt=(select count(1) from KeyProjectPRNote where PID=@p0 and Type='Onboard') where ID=@p0", pr["PID"], workDate);
            }
            return new BaseEntity<string, string> { status = true, data = "", message = "操作成功" };
        }

        /// <summary>Lifts the current user's lock on a candidate (ZPResumeInfo_Block row of resume id).</summary>
        public object AutoDelete(int id)
        {
            // Only a lock set by the current user is removed. A lock held by someone else leaves
            // the row in place.
            bool ok = ParamSql.Exec("delete from ZPResumeInfo_Block where ResumeID=@p0 and BlockUser=@p1", id, user.UserID);
            return new BaseEntity<string, string> { status = ok, data = id.ToString(), message = ok ? "操作成功" : "操作失败" };
        }

        /// <summary>Removes candidate_ids from project PID, only the rows the current user last handled (no right needed).</summary>
        public object DelShortListSelf(dynamic post, int PID)
        {
            foreach (int rid in post.candidate_ids)
            {
                // Notes go first because the exists check needs the shortlist row. Reversing the
                // two statements would leave the notes behind.
                ParamSql.Exec("delete from KeyProjectPRNote where PID=@p0 and RID=@p1 and exists (select * from KeyProjectResume where PID=@p0 and RID=@p1 and LastA0188=@p2)", PID, rid, user.UserID);
                ParamSql.Exec("delete from KeyProjectResume where PID=@p0 and RID=@p1 and LastA0188=@p2", PID, rid, user.UserID);
            }
            // CVCnt is recounted from all remaining shortlist rows of the project, not just the
            // current user's.
            string total = ParamSql.Scalar("select count(1) from KeyProjectResume where PID=@p0", PID).ToString();
            ParamSql.Exec("update KeyProject set CVCnt=@p1 where ID=@p0", PID, int.Parse(total));
            return new { ok = true, poolnocv = total };
        }

        /// <summary>Takes client_ids off the job's target companies (KeyProjectCompany) and recounts TCCnt.</summary>
        public object DelTargetCompany(dynamic data, int PID)
        {
            foreach (int cid in data.client_ids)
            {
                ParamSql.Exec("delete from KeyProjectCompany where PID=@p0 and CID=@p1", PID, cid);
            }
            // The recount runs once after all deletes, so ids not on the list leave TCCnt correct
            // anyway.
            ParamSql.Exec("update KeyProject set TCCnt=(select count(1) from KeyProjectCompany where PID=@p0) where ID=@p0", PID);
            return new { flag = true, message = true };
        }

        /// <summary>Drops matched candidates (candidate_ids) from project id's matching list.</summary>
        public object DelMatchResume(dynamic data, int id)
        {
            foreach (int rid in data.candidate_ids)
            {
                ParamSql.Exec("delete from KeyMatching where PID=@p0 and RID=@p1", id, rid);
            }
            ParamSql.Exec("update KeyProject set MatchCnt=(select count(1) from KeyMatching where PID=@p0) where ID=@p0", id);
            return new { ok = true };
        }

        /// <summary>Drops matched projects (ids) from candidate id's matching list.</summary>
        public object DelMatchProject(dynamic data, int id)
        {
            foreach (int pid in data.ids)
            {
                ParamSql.Exec("delete from KeyMatching where PID=@p0 and RID=@p1", pid, id);
                // Each project touched is recounted on its own, because a candidate can be matched
                // to many projects.
                ParamSql.Exec("update KeyProject set MatchCnt=(select count(1) from KeyMatching where PID=@p0) where ID=@p0", pid);
            }
            return new { ok = true };
        }

        /// <summary>Target companies of job id.</summary>
        public List<joborder_targetcompany> GetTargetCompany(int id)
        {
            List<joborder_targetcompany> list = new List<joborder_targetcompany>();
            // CVCnt counts every resume whose F4ID is this company, not only those on this job.
            DataView dv = ParamSql.Query("select KeyProjectCompany.ID,CID,isnull(POrder,0) POrder,CreDate,isnull(CreUser,0) CreUser,isnull(Remark,'') Remark,CName,(select count(1) from zpresumeinfo where F4ID=KeyProjectCompany.CID) CVCnt "
                + "from KeyProjectCompany inner join KeyCustomer on KeyCustomer.ID=KeyProjectCompany.CID where PID=@p0 order by POrder desc,KeyProjectCompany.ID", id);
            foreach (DataRowView drv in dv)
            {
                joborder_targetcompany t = new joborder_targetcompany();
                t.id = IntOf(drv["ID"]);
                t.joborder = id;
                t.note = drv["Remark"].ToString();
                t.importance = drv["POrder"].ToString();
                t.dateAdded = drv["CreDate"].ToString();
                t.active_count = IntOf(drv["CVCnt"]);
                t.client = new joborder_targetcompany_client { id = IntOf(drv["CID"]), name = drv["CName"].ToString(), type = "client" };
                t.user = new joborder_targetcompany_user { id = IntOf(drv["CreUser"]), chineseName = GlobalView.GetChineseA0101byA0188(drv["CreUser"].ToString()) };
                list.Add(t);
            }
            return list;
        }

        /// <summary>Resume sent and interview rates of job id: CVs sent per shortlisted, interviews per CV sent (percent).</summary>
        public object GetCVSentInterviewPercentage(int id)
        {
            int shortlisted = IntOf(ParamSql.Scalar("select count(1) from KeyProjectResume where PID=@p0", id));
            int cvsent = IntOf(ParamSql.Scalar("select count(1) from KeyPR_Recommend where PID=@p0", id));
            // Interviews are counted per distinct candidate, but CVs sent count every
            // recommendation row.
            int interview = IntOf(ParamSql.Scalar("select count(distinct RID) from KeyInterviewNew where PID=@p0", id));
            return new
            {
                shortlist = shortlisted,
                cvsent = cvsent,
                interview = interview,
                cvsentpercentage = shortlisted == 0 ? 0 : Math.Round(cvsent * 100.0 / shortlisted, 2),
                interviewpercentage = cvsent == 0 ? 0 : Math.Round(interview * 100.0 / cvsent, 2)
            };
        }

        private void ExeKeyKPIMoney(string a0188List, string lyid)
        {
            ParamSql.ExeKeyKPIMoney(a0188List, lyid);
        }
    }
}
