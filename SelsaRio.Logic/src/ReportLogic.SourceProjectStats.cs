/*
 * Builds two per-user statistics tables, KeyCVSourceTZ and KeyProjectTZ, whose rows are keyed by
 * CreUser = user.UserID so that each user's report rows stay separate. Each method first deletes
 * that user's rows and inserts the rows in scope. It then runs a series of UPDATE ... FROM
 * statements that set counter columns from grouped counts within a day window built from
 * query.start and query.end. The inserts must run before the updates, because the updates only
 * touch rows that already exist for this CreUser. A counter with no matching group is not written,
 * so it keeps whatever the insert left in it.
 */
using System;
using System.Web;
using System.Data;
using log4net;
using LsDataAccess;
using SelsaRio.Core;
using SelsaRio.UI.Model;
using SelsaRio.Entity.Query;
using Aspose.Cells;
using Newtonsoft.Json.Linq;
using Aspose.Words;

namespace SelsaRio.Logic
{
    public partial class ReportLogic : BaseLogic
    {
        /// <summary>
        /// Fills KeyCVSourceTZ with one row per A01 person in scope for the current user, then sets
        /// F1 to F13 to the number of active zpresumeinfo rows from one cvsource value (or pair of
        /// values) whose rdate falls in the window.
        /// </summary>
        private void ExeCVSourceTJ(ReportQuery query)
        {
            TDataAccess _DB = new TDataAccess();
            string sql = "";
            sql = "select isnull(paramvalue,'0') from ysysparams where paramname='RYWorkResultLookArea'";
            object objShowArea = _DB.ExecuteScalar(sql);
            if (Convert.IsDBNull(objShowArea) || objShowArea == null) { objShowArea = "0"; }
            sql = "delete from KeyCVSourceTZ where CreUser=" + user.UserID.ToString();
            if (objShowArea.ToString() == "1")
            {
                // With the area parameter set to "1", every A01 row with Deleted=0 and A0191='1'
                // is taken, with no per-user filter applied.
                sql = sql + " insert into KeyCVSourceTZ (CreUser,A0188) select " + user.UserID.ToString() + ",A0188 from A01 where Deleted=0 and A0191='1'";
            }
            else
            {
                // The returned text is spliced verbatim after "and" below, so it must be a
                // complete SQL predicate over A01.
                string filter = TWebUser.GetTableFilter("", "A01", user.UserID);

                if (filter.IndexOf("1=2") > 0 && user.UserID.ToString() != "-99")
                {
                    sql = sql + " insert into KeyCVSourceTZ (CreUser,A0188) select " + user.UserID.ToString() + ",A0188 from A01 where A0188=" + user.UserID.ToString();
                }else
                {
                    // When the customer-statistics parameter is "1", the extra predicate from
                    // KeyStatisticsCustomrAssign is ANDed in before the table filter.
                    if (GlobalView.GetKeyStatisticsCustomrParam() == "1")
                    {
                        sql = sql + " insert into KeyCVSourceTZ (CreUser,A0188) select " + user.UserID.ToString() + ",A0188 from A01 where Deleted=0 and A0191='1' and " + GlobalView.KeyStatisticsCustomrAssign( user.UserID) + " and " + filter;
                    }
                    else
                    {
                        sql = sql + " insert into KeyCVSourceTZ (CreUser,A0188) select " + user.UserID.ToString() + ",A0188 from A01 where Deleted=0 and A0191='1' and " + filter;
                    }
                }
            }
            // For user -99, a row with A0188=-99 is added on top of whatever the branch above
            // inserted.
            if (user.UserID.ToString() == "-99")
            {
                sql = sql + " insert into KeyCVSourceTZ (CreUser,A0188) values (" + user.UserID.ToString() + ",-99)";
            }
            _DB.ExecuteNonQuery(sql);
            //如果为空，则把自己给来源表增加一行
            sql = "select count(1) from KeyCVSourceTZ where CreUser=" + user.UserID.ToString();
            // This is a fallback so the table is not left empty. It inserts the user's own A01 row
            // only if A0188 equals the user id; if no such row exists, the table stays empty and
            // every update below changes nothing.
            if (int.Parse(_DB.ExecuteScalar(sql).ToString()) == 0)
            {
                sql = " insert into KeyCVSourceTZ (CreUser,A0188) select " + user.UserID.ToString() + ",A0188 from A01 where A0188=" + user.UserID.ToString();
                _DB.ExecuteNonQuery(sql);
            }

            //初始化为这时间
            string dtStart = "";
            string dtEnd = "";
            // The time is appended for parsing, but the format string forces 00:00:00 and
            // 23:59:59. The window therefore covers both end days in full and is inclusive under
            // BETWEEN; unparsable input throws from Convert.ToDateTime.
            dtStart = Convert.ToDateTime(query.start + " 00:00:00").ToString("yyyy-MM-dd 00:00:00");
            dtEnd = Convert.ToDateTime(query.end + " 23:59:59").ToString("yyyy-MM-dd 23:59:59");
            //简历来源统计根据简历的rdate时间
            sql = "update KeyCVSourceTZ set F1=T1.F1 from KeyCVSourceTZ,( "
                + "select count(*) F1,CreUser from zpresumeinfo where isnull(active,1)=1 and isnull(cvsource,'')='liepin' and rdate is not null and rdate<>'' and rdate Between '"
                + dtStart + "' and '" + dtEnd + "' group by CreUser"
                + ") T1 where KeyCVSourceTZ.A0188=T1.CreUser and KeyCVSourceTZ.CreUser=" + user.UserID.ToString();
            // Each of these updates groups resumes by their CreUser and joins that value to
            // KeyCVSourceTZ.A0188. A count therefore goes to the person who created the resume,
            // while KeyCVSourceTZ.CreUser limits the write to the report user's rows. A NULL
            // active counts as active, and a NULL cvsource never matches.
            _DB.ExecuteNonQuery(sql);

            // Same pattern as F1, for a different cvsource value; the values are compared exactly,
            // so spelling variants are not counted.
            sql = "update KeyCVSourceTZ set F2=T1.F1 from KeyCVSourceTZ,( "
                + "select count(*) F1,CreUser from zpresumeinfo where isnull(active,1)=1 and isnull(cvsource,'')='51job' and rdate is not null and rdate<>'' and rdate Between '"
                + dtStart + "' and '" + dtEnd + "' group by CreUser"
                + ") T1 where KeyCVSourceTZ.A0188=T1.CreUser and KeyCVSourceTZ.CreUser=" + user.UserID.ToString();
            _DB.ExecuteNonQuery(sql);


            // F3 uses IN, so resumes carrying either of the two listed values are added into one
            // column.
            sql = "update KeyCVSourceTZ set F3=T1.F1 from KeyCVSourceTZ,( "
                + "select count(*) F1,CreUser from zpresumeinfo where isnull(active,1)=1 and isnull(cvsource,'') in ('zhaopin','智联招聘') and rdate is not null and rdate<>'' and rdate Between '"
                + dtStart + "' and '" + dtEnd + "' group by CreUser"
                + ") T1 where KeyCVSourceTZ.A0188=T1.CreUser and KeyCVSourceTZ.CreUser=" + user.UserID.ToString();
            _DB.ExecuteNonQuery(sql);

            // Each column from F4 onward repeats the same query with one literal changed. Adding a
            // source means adding a column, an update here and a reader for that column.
            sql = "update KeyCVSourceTZ set F4=T1.F1 from KeyCVSourceTZ,( "
                + "select count(*) F1,CreUser from zpresumeinfo where isnull(active,1)=1 and isnull(cvsource,'')='智联卓聘' and rdate is not null and rdate<>'' and rdate Between '"
                + dtStart + "' and '" + dtEnd + "' group by CreUser"
                + ") T1 where KeyCVSourceTZ.A0188=T1.CreUser and KeyCVSourceTZ.CreUser=" + user.UserID.ToString();
            _DB.ExecuteNonQuery(sql);

            sql = "update KeyCVSourceTZ set F5=T1.F1 from KeyCVSourceTZ,( "
                + "select count(*) F1,CreUser from zpresumeinfo where isnull(active,1)=1 and isnull(cvsource,'')='linkedin' and rdate is not null and rdate<>'' and rdate Between '"
                + dtStart + "' and '" + dtEnd + "' group by CreUser"
                + ") T1 where KeyCVSourceTZ.A0188=T1.CreUser and KeyCVSourceTZ.CreUser=" + user.UserID.ToString();
            _DB.ExecuteNonQuery(sql);

            sql = "update KeyCVSourceTZ set F6=T1.F1 from KeyCVSourceTZ,( "
                + "select count(*) F1,CreUser from zpresumeinfo where isnull(active,1)=1 and isnull(cvsource,'')='51精英' and rdate is not null and rdate<>'' and rdate Between '"
                + dtStart + "' and '" + dtEnd + "' group by CreUser"
                + ") T1 where KeyCVSourceTZ.A0188=T1.CreUser and KeyCVSourceTZ.CreUser=" + user.UserID.ToString();
            _DB.ExecuteNonQuery(sql);

            sql = "update KeyCVSourceTZ set F7=T1.F1 from KeyCVSourceTZ,( "
                + "select count(*) F1,CreUser from zpresumeinfo where isnull(active,1)=1 and isnull(cvsource,'')='脉脉' and rdate is not null and rdate<>'' and rdate Between '"
                + dtStart + "' and '" + dtEnd + "' group by CreUser"
                + ") T1 where KeyCVSourceTZ.A0188=T1.CreUser and KeyCVSourceTZ.CreUser=" + user.UserID.ToString();
            _DB.ExecuteNonQuery(sql);

            sql = "update KeyCVSourceTZ set F8=T1.F1 from KeyCVSourceTZ,( "
                + "select count(*) F1,CreUser from zpresumeinfo where isnull(active,1)=1 and isnull(cvsource,'')='58同城' and rdate is not null and rdate<>'' and rdate Between '"
                + dtStart + "' and '" + dtEnd + "' group by CreUser"
                + ") T1 where KeyCVSourceTZ.A0188=T1.CreUser and KeyCVSourceTZ.CreUser=" + user.UserID.ToString();
            _DB.ExecuteNonQuery(sql);

            sql = "update KeyCVSourceTZ set F9=T1.F1 from KeyCVSourceTZ,( "
                + "select count(*) F1,CreUser from zpresumeinfo where isnull(active,1)=1 and isnull(cvsource,'')='ChinaHR' and rdate is not null and rdate<>'' and rdate Between '"
                + dtStart + "' and '" + dtEnd + "' group by CreUser"
                + ") T1 where KeyCVSourceTZ.A0188=T1.CreUser and KeyCVSourceTZ.CreUser=" + user.UserID.ToString();
            _DB.ExecuteNonQuery(sql);

            sql = "update KeyCVSourceTZ set F10=T1.F1 from KeyCVSourceTZ,( "
                + "select count(*) F1,CreUser from zpresumeinfo where isnull(active,1)=1 and isnull(cvsource,'')='BOSS直聘' and rdate is not null and rdate<>'' and rdate Between '"
                + dtStart + "' and '" + dtEnd + "' group by CreUser"
                + ") T1 where KeyCVSourceTZ.A0188=T1.CreUser and KeyCVSourceTZ.CreUser=" + user.UserID.ToString();
            _DB.ExecuteNonQuery(sql);

            sql = "update KeyCVSourceTZ set F11=T1.F1 from KeyCVSourceTZ,( "
                + "select count(*) F1,CreUser from zpresumeinfo where isnull(active,1)=1 and isnull(cvsource,'')='转推荐' and rdate is not null and rdate<>'' and rdate Between '"
                + dtStart + "' and '" + dtEnd + "' group by CreUser"
                + ") T1 where KeyCVSourceTZ.A0188=T1.CreUser and KeyCVSourceTZ.CreUser=" + user.UserID.ToString();
            _DB.ExecuteNonQuery(sql);

            sql = "update KeyCVSourceTZ set F12=T1.F1 from KeyCVSourceTZ,( "
                + "select count(*) F1,CreUser from zpresumeinfo where isnull(active,1)=1 and isnull(cvsource,'')='拉勾' and rdate is not null and rdate<>'' and rdate Between '"
                + dtStart + "' and '" + dtEnd + "' group by CreUser"
                + ") T1 where KeyCVSourceTZ.A0188=T1.CreUser and KeyCVSourceTZ.CreUser=" + user.UserID.ToString();
            _DB.ExecuteNonQuery(sql);

            sql = "update KeyCVSourceTZ set F13=T1.F1 from KeyCVSourceTZ,( "
                + "select count(*) F1,CreUser from zpresumeinfo where isnull(active,1)=1 and isnull(cvsource,'')='丁香园' and rdate is not null and rdate<>'' and rdate Between '"
                + dtStart + "' and '" + dtEnd + "' group by CreUser"
                + ") T1 where KeyCVSourceTZ.A0188=T1.CreUser and KeyCVSourceTZ.CreUser=" + user.UserID.ToString();
            // F13 is the last counter. Resumes whose cvsource matches none of the listed values
            // are not counted in any column.
            _DB.ExecuteNonQuery(sql);

        }


        /// <summary>
        /// Fills KeyProjectTZ with one row per KeyProject row in scope and copies project fields.
        /// It then sets counters for candidates, recommendations, interview rounds, offers and
        /// onboardings within the day window. Scope is one of three cases: an explicit ProjectID,
        /// projects created in the window, or projects updated in the window.
        /// </summary>
        private void ExeProjectTJ(ReportQuery query)
        {
            TDataAccess _DB = new TDataAccess();
            
            String sql = "";
            // This writes KeyProject itself for every row, not only scoped ones, so that projects
            // never updated still match the LastUpdateDate window in the default branch.
            sql = "update Keyproject set LastUpdateDate=PCreateTime where LastUpdateDate is null";
            _DB.ExecuteNonQuery(sql);
            //初始化为这时间
            string dtStart = "";
            string dtEnd = "";
            dtStart = Convert.ToDateTime(query.start + " 00:00:00").ToString("yyyy-MM-dd 00:00:00");
            dtEnd = Convert.ToDateTime(query.end + " 23:59:59").ToString("yyyy-MM-dd 23:59:59");
            // An explicit ProjectID ignores both the date window and the permission clauses; a
            // missing id leaves the user with no rows.
            if (query.ProjectID != 0)
            {
                //如果ProjectID明确指定了，则只统计当前选中的这个职位
                sql = "delete from KeyProjectTZ where CreUser=" + user.UserID.ToString();
                // datediff(day, a, b) counts day boundaries from a to b. CVSentDate on day 3 and
                // OfferDate on day 10 give 7, reversed dates give a negative value, and NULL comes
                // out if either date is NULL.
                sql = sql + " insert into KeyProjectTZ (CreUser,ProjectID,CustomerID,PGA0101,PResponse,CTime,PStatus,PBegin,annualSalaryFrom,annualSalaryEnd,PMoney,CVOfferDay,OnboardPayDay) select ";
                sql = sql + user.UserID.ToString()
                    + ",KeyProject.ID,PCustomer,PGA0101,PResponse,PCreateTime,PStatus,PBegin,annualSalaryFrom,annualSalaryEnd,PMoney,datediff(day,CVSentDate ,OfferDate ), datediff(day,FristOnboardDate ,FristPayDate ) from KeyProject where id="
                    + query.ProjectID.ToString(); ;
                _DB.ExecuteNonQuery(sql);
            }
            else if (GlobalView.GetProjectTJFlagParam() == "2")//强制按创建统计
            {
                // With parameter "2", scope is by PCreateTime alone: projects created in the
                // window, filtered by permission below unless the user is -99.
                sql = "delete from KeyProjectTZ where CreUser=" + user.UserID.ToString();
                sql = sql + " insert into KeyProjectTZ (CreUser,ProjectID,CustomerID,PGA0101,PResponse,CTime,PStatus,PBegin,annualSalaryFrom,annualSalaryEnd,PMoney,CVOfferDay,OnboardPayDay) select ";
                sql = sql + user.UserID.ToString() + ",KeyProject.ID,PCustomer,PGA0101,PResponse,PCreateTime,PStatus,PBegin,annualSalaryFrom,annualSalaryEnd,PMoney,datediff(day,CVSentDate ,OfferDate ), datediff(day,FristOnboardDate ,FristPayDate ) ";
                sql = sql + " from KeyProject where PCreateTime between '" + dtStart + "' and '" + dtEnd + "'";
                //下面这个加权限的，会导致level=3的人统计不到level=5创建的职位，因为是level=3的人的权限看不到level=5创建的职位
                if (user.UserID != -99)
                {
                    // A project is in scope if the user belongs to its KeyProjectGroup, created
                    // it, or can see its creator through the A01 filter. With the customer
                    // parameter "1", that creator check is narrowed further by
                    // KeyStatisticsCustomrAssign.
                    if (GlobalView.GetKeyStatisticsCustomrParam() == "1")
                    {
                        sql = sql + " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ") or "
                            + "KeyProject.PCreater=" + user.UserID.ToString() + " or " //本人创建的职位
                            + "KeyProject.PCreater in (select A0188 from A01 where " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")"//本人能看到创建人的职位
                            + ")";
                    }
                    else
                    {
                        sql = sql + " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ") or "
                            + "KeyProject.PCreater=" + user.UserID.ToString() + " or " //本人创建的职位
                            + "KeyProject.PCreater in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")"//本人能看到创建人的职位
                            + ")";
                    }
                }
                // The order clause only affects insertion; callers should not rely on the stored
                // order of KeyProjectTZ rows.
                sql = sql + " order by id desc";

                _DB.ExecuteNonQuery(sql);
            }
            else
            {
                //没有ID限制，就看修改时间
                sql = "delete from KeyProjectTZ where CreUser=" + user.UserID.ToString();
                sql = sql + " insert into KeyProjectTZ (CreUser,ProjectID,CustomerID,PGA0101,PResponse,CTime,PStatus,PBegin,annualSalaryFrom,annualSalaryEnd,PMoney,CVOfferDay,OnboardPayDay) select ";
                sql = sql + user.UserID.ToString() + ",KeyProject.ID,PCustomer,PGA0101,PResponse,PCreateTime,PStatus,PBegin,annualSalaryFrom,annualSalaryEnd,PMoney,datediff(day,CVSentDate ,OfferDate ), datediff(day,FristOnboardDate ,FristPayDate ) from ";
                // The date test is wrapped in its own parentheses, so the permission clause ANDed
                // after it applies to both halves of the OR. A project qualifies by LastUpdateDate
                // in the window or by any keyprojectprnote row modified in the window.
                sql = sql + "KeyProject where (LastUpdateDate between '" + dtStart + "' and '" + dtEnd + "'" + " or (";
                //增加范围  修改的职位进展备注
                sql = sql + " KeyProject.ID in (select distinct PID from keyprojectprnote where ModifyDate between '" + dtStart + "' and '" + dtEnd + "')" + "))";
                if (user.UserID != -99)
                {
                    if (GlobalView.GetKeyStatisticsCustomrParam() == "1")
                    {
                        sql = sql + " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ") or "
                            + "KeyProject.PCreater=" + user.UserID.ToString() + " or " //本人创建的职位
                            + "KeyProject.PCreater in (select A0188 from A01 where " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")" //本人能看到创建人的职位
                            + ")";
                    }else
                    {
                        sql = sql + " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ") or "
                            + "KeyProject.PCreater=" + user.UserID.ToString() + " or " //本人创建的职位
                            + "KeyProject.PCreater in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")" //本人能看到创建人的职位
                            + ")";
                    }
                }
                sql = sql + " order by LastUpdateDate desc";

                _DB.ExecuteNonQuery(sql);
            }

            //更新职位的进展信息
            sql = "update KeyProjectTZ set F1=KeyProject.PNumber,F6=KeyProject.PMoney from KeyProjectTZ,KeyProject where KeyProjectTZ.ProjectID=KeyProject.ID and KeyProjectTZ.CreUser=" + user.UserID.ToString();
            // F1 and F6 are copied from the project for every row regardless of the window, so
            // they reflect current values rather than values within the period.
            _DB.ExecuteNonQuery(sql);
            //入选人数量
            sql = "update KeyProjectTZ set F9=T1.F1 from KeyProjectTZ,"
                + "(select count(*) F1,PID from keyprojectresume where LastDate between '" + dtStart + "' and '" + dtEnd + "'  group by PID"
                + " ) T1 where T1.PID=KeyProjectTZ.ProjectID and KeyProjectTZ.CreUser=" + user.UserID.ToString();
            // The window filters keyprojectresume.LastDate, not the project, so a project in scope
            // can have no F9 update when none of its candidate rows changed in the period.
            _DB.ExecuteNonQuery(sql);
            //推荐数量
            sql = "update KeyProjectTZ set F4=T1.F1 from KeyProjectTZ,"
                + "(select count(*) F1,PID from KeyPR_Recommend where RDate between '" + dtStart + "' and '" + dtEnd + "' group by PID"
                + " ) T1 where T1.PID=KeyProjectTZ.ProjectID and KeyProjectTZ.CreUser=" + user.UserID.ToString();
            // F4 counts KeyPR_Recommend rows per project by RDate inside the window.
            _DB.ExecuteNonQuery(sql);
            
            //一面人数
            if (GlobalView.GetRYTJF14FlagParam() == "1")
            {
                sql = "update KeyProjectTZ set F8=T1.F1 from KeyProjectTZ,"
                    + "(select PID,count(1) F1 from KeyProjectPRNote where isnull(type,'')='ClientInterview' and isnull(Interviewround,0)=1 and isnull(KeyProjectPRNote.active,1)=1 and isnull(KeyProjectPRNote.InterviewStatus,'')<>'not present' and Interviewdate between '"
                    + dtStart + "' and '" + dtEnd + "' group by PID) T1 where T1.PID=KeyProjectTZ.ProjectID and KeyProjectTZ.CreUser=" + user.UserID.ToString();
            }
            else
            {
                sql = "update KeyProjectTZ set F8=T1.F1 from KeyProjectTZ,"
                    + "(select PID,count(1) F1 from KeyProjectPRNote where isnull(type,'')='ClientInterview' and isnull(Interviewround,0)=1 and isnull(KeyProjectPRNote.active,1)=1 and Interviewdate between '"
                    + dtStart + "' and '" + dtEnd + "' group by PID) T1 where T1.PID=KeyProjectTZ.ProjectID and KeyProjectTZ.CreUser=" + user.UserID.ToString();
            }

            // F8 counts round-one client interview notes; a NULL Interviewround is treated as 0
            // and never counted.
            _DB.ExecuteNonQuery(sql);

            //二面人数
            if (GlobalView.GetRYTJF14FlagParam() == "1")
            {
                sql = "update KeyProjectTZ set F14=T1.F1 from KeyProjectTZ,"
                    + "(select PID,count(1) F1 from KeyProjectPRNote where isnull(type,'')='ClientInterview' and isnull(Interviewround,0)=2 and isnull(KeyProjectPRNote.active,1)=1 and isnull(KeyProjectPRNote.InterviewStatus,'')<>'not present' and Interviewdate between '"
                    + dtStart + "' and '" + dtEnd + "' group by PID) T1 where T1.PID=KeyProjectTZ.ProjectID and KeyProjectTZ.CreUser=" + user.UserID.ToString();
            }
            else
            {
                sql = "update KeyProjectTZ set F14=T1.F1 from KeyProjectTZ,"
                    + "(select PID,count(1) F1 from KeyProjectPRNote where isnull(type,'')='ClientInterview' and isnull(Interviewround,0)=2 and isnull(KeyProjectPRNote.active,1)=1 and Interviewdate between '"
                    + dtStart + "' and '" + dtEnd + "' group by PID) T1 where T1.PID=KeyProjectTZ.ProjectID and KeyProjectTZ.CreUser=" + user.UserID.ToString();
            }

            // F14 counts round-two client interview notes under the same active and status rules
            // as F8.
            _DB.ExecuteNonQuery(sql);
            //终面人数

            if (GlobalView.GetRYTJF14FlagParam() == "1")
            {
                // F141 selects on NoteStatus 'Final' rather than on the round. A round-one note
                // marked Final is counted in both F8 and F141.
                sql = "update KeyProjectTZ set F141=T1.F1 from KeyProjectTZ,"
                   + "(select PID,count(1) F1 from KeyProjectPRNote where isnull(type,'')='ClientInterview' and isnull(NoteStatus,'')='Final' and isnull(KeyProjectPRNote.active,1)=1 and isnull(KeyProjectPRNote.InterviewStatus,'')<>'not present' and Interviewdate between '"
                   + dtStart + "' and '" + dtEnd + "' group by PID) T1 where T1.PID=KeyProjectTZ.ProjectID and KeyProjectTZ.CreUser=" + user.UserID.ToString();
            }
            else
            {
                sql = "update KeyProjectTZ set F141=T1.F1 from KeyProjectTZ,"
                   + "(select PID,count(1) F1 from KeyProjectPRNote where isnull(type,'')='ClientInterview' and isnull(NoteStatus,'')='Final' and isnull(KeyProjectPRNote.active,1)=1 and Interviewdate between '"
                   + dtStart + "' and '" + dtEnd + "' group by PID) T1 where T1.PID=KeyProjectTZ.ProjectID and KeyProjectTZ.CreUser=" + user.UserID.ToString();
            }

            _DB.ExecuteNonQuery(sql);
            //发Offer人数
            sql = "update KeyProjectTZ set F5=T1.F1 from KeyProjectTZ,"
                + "(select count(*) F1,PID from KeyProject_LY where LYDate between '" + dtStart + "' and '" + dtEnd + "' and LYStatus in ('68','7','74','77','78','79')  group by PID"
                + " ) T1 where T1.PID=KeyProjectTZ.ProjectID and KeyProjectTZ.CreUser=" + user.UserID.ToString();
            // F5 counts KeyProject_LY rows by LYDate against the six listed LYStatus codes, which
            // are compared as strings.
            _DB.ExecuteNonQuery(sql);
            //入职人数
            sql = "update KeyProjectTZ set F51=T1.F1 from KeyProjectTZ,"
                + "(select count(*) F1,PID from KeyProject_LY where WorkDate2 Between '" + dtStart + "' and '" + dtEnd + "' and LYStatus in ('7','74','77','78','79')  group by PID"
                + " ) T1 where T1.PID=KeyProjectTZ.ProjectID and KeyProjectTZ.CreUser=" + user.UserID.ToString();
            // F51 uses WorkDate2 instead of LYDate and the same list minus '68'. A row whose
            // LYDate and WorkDate2 both fall in the window with a status from the shorter list
            // counts in both F5 and F51.
            _DB.ExecuteNonQuery(sql);
            
        }





    }
}
