/*
 * Builds the ranking lists shown to the signed-in user along one of three paths chosen from
 * query.external_type. Thirteen named metrics give a per-person leaderboard, "teamDef" gives a
 * per-department revenue leaderboard, and any other value, null included, gives the yearly KPI
 * ranking. Each path first checks configuration flags against the current user's right and returns
 * a BaseList without the placeholder row when the user may not see it. It then turns a period
 * choice into a begin/end text range, runs SQL through a TDataAccess and maps each row into a
 * Ranking. The department path needs ExeDeptLYTJ to run first, because that method rebuilds this
 * user's KeyDeptLYTZ rows, which the ranking query then reads. Every path uses the current user
 * inherited from BaseLogic.
 */
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Entity.Query;
using SelsaRio.Entity.Reoprt;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace SelsaRio.Logic
{
    /// <summary>
    /// Keeps no state of its own between calls; every permission check and per-user filter reads
    /// the user field inherited from BaseLogic.
    /// </summary>
    public class RankingLogic : BaseLogic
    {
        /// <summary>
        /// Returns one BaseList whose entries reuse Ranking's fields differently per path, so
        /// lastRank, completeRate and yearRank hold different data depending on external_type, and
        /// callers must read them by the type they asked for. When a query returns no rows, the
        /// list holds a single zero placeholder. A permission refusal instead returns a BaseList
        /// built without that placeholder.
        /// </summary>
        public BaseList<Ranking> GetList(CommonQuery query)
        {
            #region 暂定
            // A global display flag of "1" turns rankings off for everyone, before any right is
            // checked or any database work is done.
            if (GlobalView.GetRankingDisplayFlagParam() == "1")
            {
                return new BaseList<Ranking>();
            }
            #endregion
            // One data-access object serves every statement of the call, including the writes on
            // the projectAdded and teamDef paths.
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            #region 个人
            string sql = "";
            // The per-person path accepts exactly these thirteen metric names. The comparison is
            // case-sensitive, so a value such as "Offer" falls through to the KPI path at the
            // bottom.
            if (query.external_type != null && ( query.external_type == "account" || query.external_type == "cvpm" || query.external_type == "cvsent" || query.external_type == "interview" || query.external_type == "offer" || query.external_type == "offerAmount" || query.external_type == "onboard" || query.external_type == "overInsured" || query.external_type == "contactAdded" || query.external_type == "clientAdded" || query.external_type == "projectAdded" || query.external_type == "phoneCount" || query.external_type == "duration" ))
            {
                // Offer and hire metrics are hidden by either of two flags unless the user holds
                // right 260130. Both checks return the same empty result, so turning on either
                // flag is enough to hide them.
                if (query.external_type == "offer" || query.external_type == "offerAmount" || query.external_type == "onboard" || query.external_type == "overInsured")
                {
                    if (GlobalView.GetRankingShowFlagParam() == "1" && !TWebUser.HaveRight("260130", user.UserID))
                    {
                        return new BaseList<Ranking>();
                    }
                    if (GlobalView.GetRankingAccountFlagParam() == "1" && !TWebUser.HaveRight("260130", user.UserID))
                    {
                        return new BaseList<Ranking>();
                    }
                }
                // The account metric has its own separate flag, with the same right override.
                if (query.external_type == "account")
                {
                    if (GlobalView.GetRankingShow1FlagParam() == "1" && !TWebUser.HaveRight("260130", user.UserID))
                    {
                        return new BaseList<Ranking>();
                    }
                }
                #region 条件
                // Begin and end are built as text in yyyy-MM-dd HH:mm:ss form and pasted into the
                // SQL. If dateAdded__gt is null or not one of day, week, month or year, both stay
                // empty strings.
                string strDateBegin = "";
                string strDateEnd = "";
                if (query.dateAdded__gt != null)
                {
                    // datetype picks the kind of window. "this" is the calendar period containing
                    // today, "latest" is a rolling window ending today and "last" is the previous
                    // calendar period. Any other value, null included, behaves like "latest".
                    if (query.datetype == "this")
                    {
                        if (query.dateAdded__gt == "day")
                        {
                            // A day window covers today from 00:00:00 through 23:59:59.
                            strDateBegin = DateTime.Now.ToString("yyyy-MM-dd 00:00:00");
                            strDateEnd = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
                        }
                        else if (query.dateAdded__gt == "week")
                        {
                            // Week and month bounds for the calendar cases come from GlobalView
                            // helpers that fill both strings by reference.
                            GlobalView.GetSundayAndSaturday(ref strDateBegin, ref strDateEnd);
                        }
                        else if (query.dateAdded__gt == "month")
                        {
                            GlobalView.GetMonthBeginEndDate(ref strDateBegin, ref strDateEnd);
                        }
                        else if (query.dateAdded__gt == "year")
                        {
                            // Yearly windows are also guarded by the account flag. When that flag
                            // is on, a user without right 260130 cannot get year totals for any
                            // metric.
                            if (GlobalView.GetRankingAccountFlagParam() == "1" && !TWebUser.HaveRight("260130", user.UserID))
                            {
                                return new BaseList<Ranking>();
                            }
                            // The literal 01-01 and 12-31 in the format string give the whole
                            // current calendar year, whatever today's month is.
                            strDateBegin = DateTime.Now.ToString("yyyy-01-01 00:00:00");
                            strDateEnd = DateTime.Now.ToString("yyyy-12-31 23:59:59");
                        }
                    }
                    else if (query.datetype == "latest")
                    {
                        if (query.dateAdded__gt == "day")
                        {
                            strDateBegin = DateTime.Now.ToString("yyyy-MM-dd 00:00:00");
                            strDateEnd = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
                        }
                        else if (query.dateAdded__gt == "week")
                        {
                            // The rolling week goes seven days back and includes today. Run on a
                            // Wednesday, it starts at 00:00:00 on the previous Wednesday and ends
                            // at 23:59:59 today, covering eight calendar days.
                            strDateBegin = DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd 00:00:00");
                            strDateEnd = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
                        }
                        else if (query.dateAdded__gt == "month")
                        {
                            // AddMonths keeps the day number where it can, so a run on the 15th
                            // starts on the 15th of the prior month. On the 31st it clamps to the
                            // last day of a shorter month.
                            strDateBegin = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd 00:00:00");
                            strDateEnd = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
                        }
                        else if (query.dateAdded__gt == "year")
                        {
                            if (GlobalView.GetRankingAccountFlagParam() == "1" && !TWebUser.HaveRight("260130", user.UserID))
                            {
                                return new BaseList<Ranking>();
                            }
                            // The rolling year starts on the same day number one year earlier and
                            // runs through the end of today.
                            strDateBegin = DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd 00:00:00");
                            strDateEnd = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
                        }
                    }
                    else if (query.datetype == "last")
                    {
                        if (query.dateAdded__gt == "day")
                        {
                            // The previous day covers yesterday from 00:00:00 to 23:59:59.
                            strDateBegin = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd 00:00:00");
                            strDateEnd = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd 23:59:59");
                        }
                        else if (query.dateAdded__gt == "week")
                        {
                            // The previous calendar week and month come from the GlobalView
                            // helpers, which fill both bounds by reference.
                            GlobalView.GetPreSundayAndSaturday(ref strDateBegin, ref strDateEnd);
                        }
                        else if (query.dateAdded__gt == "month")
                        {
                            GlobalView.GetPreMonthBeginEndDate(ref strDateBegin, ref strDateEnd);
                        }
                        else if (query.dateAdded__gt == "year")
                        {
                            if (GlobalView.GetRankingAccountFlagParam() == "1" && !TWebUser.HaveRight("260130", user.UserID))
                            {
                                return new BaseList<Ranking>();
                            }
                            // Subtracting one year before formatting gives the whole previous
                            // calendar year, from its January 1 to its December 31.
                            strDateBegin = DateTime.Now.AddYears(-1).ToString("yyyy-01-01 00:00:00");
                            strDateEnd = DateTime.Now.AddYears(-1).ToString("yyyy-12-31 23:59:59");
                        }
                    }
                    else
                    {
                        // This fallback for unrecognized datetype values repeats the latest-window
                        // rules exactly.
                        if (query.dateAdded__gt == "day")
                        {
                            strDateBegin = DateTime.Now.ToString("yyyy-MM-dd 00:00:00");
                            strDateEnd = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
                        }
                        else if (query.dateAdded__gt == "week")
                        {
                            strDateBegin = DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd 00:00:00");
                            strDateEnd = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
                        }
                        else if (query.dateAdded__gt == "month")
                        {
                            strDateBegin = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd 00:00:00");
                            strDateEnd = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
                        }
                        else if (query.dateAdded__gt == "year")
                        {
                            if (GlobalView.GetRankingAccountFlagParam() == "1" && !TWebUser.HaveRight("260130", user.UserID))
                            {
                                return new BaseList<Ranking>();
                            }
                            strDateBegin = DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd 00:00:00");
                            strDateEnd = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
                        }
                    }
                }
                #endregion
                // The leaderboard length defaults to 10 and is replaced by the configured desktop
                // count when its flag is on. The value is concatenated into every TOP clause
                // below.
                int iTop = 10;
                if (GlobalView.GetDesktopShowCntFlagParam() == "1")
                {
                    iTop = GlobalView.DesktopShowCnt;
                }
                if (query.external_type == "cvsent")
                {
                    // Each metric query returns two columns: F1, a count or a sum, and ModifyUser,
                    // the user id it is grouped by. It keeps only users listed in a01 with id -99
                    // or a0191 '1', and sorts F1 descending so the first row is the leader.
                    sql = "select top " + iTop + " count(*) F1,RA0188 ModifyUser from KeyPR_Recommend where RDate Between '" + strDateBegin + "' and '" + strDateEnd + "' and RA0188 in (select a0188 from a01 where a0188=-99 or a0191='1') group by RA0188 order by F1 desc";
                }
                else if (query.external_type == "cvpm")
                {
                    sql = "select top " + iTop + " count(*) F1,ToUser ModifyUser from KeyPR_ToPM where ToTime Between '" + strDateBegin + "' and '" + strDateEnd + "' and ToUser in (select a0188 from a01 where a0188=-99 or a0191='1') group by ToUser order by F1 desc";
                }
                else if (query.external_type == "phoneCount")
                {
                    // Phone metrics count only calls with a non-null fwdAnswerTime inside the
                    // window. The duration variant below sums CallMin, treating null as zero,
                    // instead of counting.
                    sql = "select top " + iTop + " count(*) F1,isnull(UserID,0) ModifyUser from huaweirecord where fwdAnswerTime is not null and fwdAnswerTime Between '" + strDateBegin + "' and '" + strDateEnd + "' and UserID in (select a0188 from a01 where a0188=-99 or a0191='1') group by UserID order by F1 desc";
                }
                else if (query.external_type == "duration")
                {
                    sql = "select top " + iTop + " sum(isnull(CallMin,0)) F1,isnull(UserID,0) ModifyUser from huaweirecord where fwdAnswerTime is not null and fwdAnswerTime Between '" + strDateBegin + "' and '" + strDateEnd + "' and UserID in (select a0188 from a01 where a0188=-99 or a0191='1') group by UserID order by F1 desc";
                }
                else if (query.external_type == "interview")
                {
                    // Both variants count first-round ClientInterview notes that are active (a
                    // null active counts as active), dated by Interviewdate. With the flag on,
                    // rows whose InterviewStatus is 'not present' are also left out.
                    if (GlobalView.GetRYTJF14FlagParam() == "1")
                    {
                        sql = "select top " + iTop + "  count(*) F1,ModifyUser from KeyProjectPRNote where isnull(Interviewround,0)=1 and isnull(Type,'')='ClientInterview' and isnull(active,1)=1 and isnull(KeyProjectPRNote.InterviewStatus,'')<>'not present' and Interviewdate Between '" + strDateBegin + "' and '" + strDateEnd + "' and ModifyUser in (select a0188 from a01 where a0188=-99 or a0191='1') group by ModifyUser order by F1 desc";
                    }
                    else
                    {
                        sql = "select top " + iTop + "  count(*) F1,ModifyUser from KeyProjectPRNote where isnull(Interviewround,0)=1 and  isnull(Type,'')='ClientInterview' and isnull(active,1)=1 and Interviewdate Between '" + strDateBegin + "' and '" + strDateEnd + "' and ModifyUser in (select a0188 from a01 where a0188=-99 or a0191='1') group by ModifyUser order by F1 desc";
                    }
                }
                else if (query.external_type == "offer")
                {
                    // offer counts, and offerAmount sums YearMoney, over the same status list and
                    // LYDate window, grouped by LastUser. onboard and overInsured use narrower
                    // status lists and other date columns, WorkDate2 and TSDate2.
                    sql = "select top " + iTop + " count(*) F1,LastUser ModifyUser from KeyProject_LY where LYDate Between '" + strDateBegin + "' and '" + strDateEnd + "' and LYStatus in ('68','7','74','77','78','79') and LastUser in (select a0188 from a01 where a0188=-99 or a0191='1') group by LastUser order by F1 desc";
                }
                else if (query.external_type == "offerAmount")
                {
                    sql = "select top " + iTop + " sum(isnull(YearMoney,0)) F1,LastUser ModifyUser from KeyProject_LY where LYDate Between '" + strDateBegin + "' and '" + strDateEnd + "' and LYStatus in ('68','7','74','77','78','79') and LastUser in (select a0188 from a01 where a0188=-99 or a0191='1') group by LastUser order by F1 desc";
                }
                else if (query.external_type == "onboard")
                {
                    sql = " select top " + iTop + " count(*) F1,LastUser ModifyUser from KeyProject_LY where WorkDate2 Between '" + strDateBegin + "' and '" + strDateEnd + "' and LYStatus in ('7','74','77','78','79') and LastUser in (select a0188 from a01 where a0188=-99 or a0191='1') group by LastUser order by F1 desc";
                }
                else if (query.external_type == "overInsured")
                {
                    sql = " select top " + iTop + " count(*) F1,LastUser ModifyUser from KeyProject_LY where TSDate2 Between '" + strDateBegin + "' and '" + strDateEnd + "' and LYStatus in ('78') and LastUser in (select a0188 from a01 where a0188=-99 or a0191='1')  group by LastUser order by F1 desc";
                }
                else if (query.external_type == "contactAdded")
                {
                    // Contacts are credited to the user in CreUser and dated by CreDate.
                    sql = "select top " + iTop + " count(*) F1,CreUser ModifyUser from KeyConnect where CreDate Between '" + strDateBegin + "' and '" + strDateEnd + "' and CreUser in (select a0188 from a01 where a0188=-99 or a0191='1') group by CreUser order by F1 desc";
                }
                else if (query.external_type == "clientAdded")
                {
                    // A client counts only when CustomerType is 1 or 2 (null becomes 0, so it is
                    // excluded) and it sits in a folder other than '-1'.
                    sql = "select top " + iTop + " count(*) F1,isnull(CCreater,0) ModifyUser from KeyCustomer where isnull(CustomerType,0) in (1,2) and FolderID is not null and FolderID<>'-1' and CTime Between '" + strDateBegin + "' and '" + strDateEnd + "' and CCreater in (select a0188 from a01 where a0188=-99 or a0191='1') group by CCreater order by F1 desc";
                }
                else if (query.external_type == "projectAdded")
                {
                    // This metric writes before it reads. Every project's BDUser is first set from
                    // its 'bd' group member, then filled from the creator where it is still null,
                    // so the count below credits each project to that resolved user. These updates
                    // touch the whole keyproject table on each call.
                    sql = "update keyproject set BDUser=t2.a0188 from keyprojectgroup t2 where t2.pid=keyproject.id and t2.type='bd'";
                    da.ExecuteNonQuery(sql);
                    sql = "update keyproject set bduser=pcreater where bduser is null";
                    da.ExecuteNonQuery(sql);
                    sql = " select top " + iTop + " count(*) F1,BDUser ModifyUser from KeyProject where isnull(pstatus,'0')<>'-1' and PCreateTime Between '" + strDateBegin + "' and '" + strDateEnd + "' and BDUser in (select a0188 from a01 where a0188=-99 or a0191='1') group by BDUser order by F1 desc";
                }
                else if (query.external_type == "account")
                {
                    // account sums Revenue of active cash rows whose PayStep is 3, 4 or 5 (null is
                    // treated as 1, so it is excluded), dated by PayStep3Date.
                    sql = "select top " + iTop + " sum(isnull(Revenue,0)) F1,A0188 ModifyUser from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,1) in (3,4,5) and PayStep3Date is not null and PayStep3Date Between '" + strDateBegin + "' and '" + strDateEnd + "' and A0188 in (select a0188 from a01 where a0188=-99 or a0191='1') group by A0188 order by F1 desc";
                }
                // This placeholder is returned when the query yields no rows: one entry with id 1,
                // an empty name and zero values. On this path the caller therefore never gets an
                // empty list unless a permission check failed.
                BaseList<Ranking> ranking = new BaseList<Ranking>();
                ranking.list = new List<Ranking>(){
                            new Ranking{
                            id = 1,
                            user = new BaseUser{
                            chineseName = "",
                            id=1
                            },
                            completeRate = "0",
                            lastRank = "0",
                            yearRank = "0"
                        }
                   };
                #region  SQL
                int iIndex = 0;
                List<Ranking> rank = new List<Ranking>();
                // Rows arrive already sorted by F1 descending, so the running counter is the rank.
                // Ties get consecutive ranks in whatever order the database returned them.
                DataView dv = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
                foreach (DataRowView drv in dv)
                {
                    iIndex++;
                    Ranking ranking1 = new Ranking();
                    ranking1.id = iIndex;
                    // ModifyUser must parse as an integer. The display name is looked up once per
                    // ranked row.
                    ranking1.user = new BaseUser { id = int.Parse(drv["ModifyUser"].ToString()), chineseName = GlobalView.GetChineseA0101byA0188(drv["ModifyUser"].ToString()) };
                    // The metric value goes into lastRank and the 1-based position into yearRank.
                    // completeRate is left empty for person rankings.
                    ranking1.lastRank = drv["F1"].ToString();
                    ranking1.completeRate = "";
                    ranking1.yearRank = iIndex.ToString();
                    rank.Add(ranking1);
                }
                // The placeholder is replaced only when at least one row was read.
                if (rank.Count > 0)
                {
                    ranking.list = rank;
                }
                #endregion
                return ranking;
            }
            #endregion
            #region 部门
            else if (query.external_type != null && query.external_type == "teamDef")
            {
                // The department view is hidden by either flag unless the user holds right 260130,
                // the same rule as for the offer and hire metrics above.
                if (GlobalView.GetRankingShowFlagParam() == "1" && !TWebUser.HaveRight("260130", user.UserID))
                {
                    return new BaseList<Ranking>();
                }
                if (GlobalView.GetRankingAccountFlagParam() == "1" && !TWebUser.HaveRight("260130", user.UserID))
                {
                    return new BaseList<Ranking>();
                }
                #region 条件
                // The period rules are the same as on the person path, but here a recognized
                // period is required: Convert.ToDateTime below throws a FormatException on an
                // empty string.
                string strDateBegin = "";
                string strDateEnd = "";
                if (query.dateAdded__gt != null)
                {
                    if (query.datetype == "this")
                    {
                        if (query.dateAdded__gt == "day")
                        {
                            strDateBegin = DateTime.Now.ToString("yyyy-MM-dd 00:00:00");
                            strDateEnd = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
                        }
                        else if (query.dateAdded__gt == "week")
                        {
                            GlobalView.GetSundayAndSaturday(ref strDateBegin, ref strDateEnd);
                        }
                        else if (query.dateAdded__gt == "month")
                        {
                            GlobalView.GetMonthBeginEndDate(ref strDateBegin, ref strDateEnd);
                        }
                        else if (query.dateAdded__gt == "year")
                        {
                            if (GlobalView.GetRankingAccountFlagParam() == "1" && !TWebUser.HaveRight("260130", user.UserID))
                            {
                                return new BaseList<Ranking>();
                            }
                            strDateBegin = DateTime.Now.ToString("yyyy-01-01 00:00:00");
                            strDateEnd = DateTime.Now.ToString("yyyy-12-31 23:59:59");
                        }
                    }
                    else if (query.datetype == "latest")
                    {
                        if (query.dateAdded__gt == "day")
                        {
                            strDateBegin = DateTime.Now.ToString("yyyy-MM-dd 00:00:00");
                            strDateEnd = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
                        }
                        else if (query.dateAdded__gt == "week")
                        {
                            strDateBegin = DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd 00:00:00");
                            strDateEnd = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
                        }
                        else if (query.dateAdded__gt == "month")
                        {
                            strDateBegin = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd 00:00:00");
                            strDateEnd = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
                        }
                        else if (query.dateAdded__gt == "year")
                        {
                            if (GlobalView.GetRankingAccountFlagParam() == "1" && !TWebUser.HaveRight("260130", user.UserID))
                            {
                                return new BaseList<Ranking>();
                            }
                            strDateBegin = DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd 00:00:00");
                            strDateEnd = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
                        }
                    }
                    else if (query.datetype == "last")
                    {
                        if (query.dateAdded__gt == "day")
                        {
                            strDateBegin = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd 00:00:00");
                            strDateEnd = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd 23:59:59");
                        }
                        else if (query.dateAdded__gt == "week")
                        {
                            GlobalView.GetPreSundayAndSaturday(ref strDateBegin, ref strDateEnd);
                        }
                        else if (query.dateAdded__gt == "month")
                        {
                            GlobalView.GetPreMonthBeginEndDate(ref strDateBegin, ref strDateEnd);
                        }
                        else if (query.dateAdded__gt == "year")
                        {
                            if (GlobalView.GetRankingAccountFlagParam() == "1" && !TWebUser.HaveRight("260130", user.UserID))
                            {
                                return new BaseList<Ranking>();
                            }
                            strDateBegin = DateTime.Now.AddYears(-1).ToString("yyyy-01-01 00:00:00");
                            strDateEnd = DateTime.Now.AddYears(-1).ToString("yyyy-12-31 23:59:59");
                        }
                    }
                    else
                    {
                        if (query.dateAdded__gt == "day")
                        {
                            strDateBegin = DateTime.Now.ToString("yyyy-MM-dd 00:00:00");
                            strDateEnd = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
                        }
                        else if (query.dateAdded__gt == "week")
                        {
                            strDateBegin = DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd 00:00:00");
                            strDateEnd = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
                        }
                        else if (query.dateAdded__gt == "month")
                        {
                            strDateBegin = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd 00:00:00");
                            strDateEnd = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
                        }
                        else if (query.dateAdded__gt == "year")
                        {
                            if (GlobalView.GetRankingAccountFlagParam() == "1" && !TWebUser.HaveRight("260130", user.UserID))
                            {
                                return new BaseList<Ranking>();
                            }
                            strDateBegin = DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd 00:00:00");
                            strDateEnd = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
                        }
                    }
                }
                #endregion
                // Times are stripped so ExeDeptLYTJ receives plain dates and can append 00:00:00
                // and 23:59:59 itself. A this-month range therefore becomes first day through last
                // day of the month, inclusive.
                strDateBegin = Convert.ToDateTime(strDateBegin).ToString("yyyy-MM-dd");
                strDateEnd = Convert.ToDateTime(strDateEnd).ToString("yyyy-MM-dd");
                #region
                // This call must run before the select below. It deletes and rebuilds this user's
                // KeyDeptLYTZ rows for the current year and period, and the select reads only
                // those rows.
                ExeDeptLYTJ(DateTime.Now.Year.ToString(), strDateBegin, strDateEnd);
                int iTop = 10;
                if (GlobalView.GetDesktopShowCntFlagParam() == "1")
                {
                    iTop = GlobalView.DesktopShowCnt;
                }
                // Departments are ordered by F5, the revenue total ExeDeptLYTJ computes, and
                // limited to rows whose CreUser is this user.
                sql = "select top " + iTop + " Dept_Code,F5 from KeyDeptLYTZ where CreUser=" + user.UserID + "  order by F5 desc";

                #endregion
                BaseList<Ranking> ranking = new BaseList<Ranking>();
                ranking.list = new List<Ranking>(){
                            new Ranking{
                            id = 1,
                            user = new BaseUser{
                            chineseName = "",
                            id=1
                            },
                            completeRate = "0",
                            lastRank = "0",
                            yearRank = "0"
                        }
                   };
                #region  SQL
                int iIndex = 0;
                List<Ranking> rank = new List<Ranking>();
                // Because the query filters on CreUser, each user ranks only the set just rebuilt
                // for them.
                DataView dv = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
                foreach (DataRowView drv in dv)
                {
                    iIndex++;
                    // Totals are masked with asterisks for every user except id -99, who sees the
                    // actual F5 value. Rank order still follows F5 for everyone.
                    string pf = "******";
                    if (user.UserID == -99){
                        pf = drv["F5"].ToString();
                    }
                    Ranking ranking1 = new Ranking();
                    ranking1.id = iIndex;
                    // The department code becomes the entry's user id and its name comes from the
                    // department lookup, so this list reuses BaseUser for departments. Dept_Code
                    // must parse as an integer.
                    ranking1.user = new BaseUser { id = int.Parse(drv["Dept_Code"].ToString()), chineseName = GlobalView.GetB01ContentByDeptCode(drv["Dept_Code"].ToString()) };
                    ranking1.lastRank = pf;
                    ranking1.completeRate = "";
                    ranking1.yearRank = iIndex.ToString();
                    rank.Add(ranking1);
                }
                if (rank.Count > 0)
                {
                    ranking.list = rank;
                }
                #endregion
                return ranking;
            }
            #endregion
            else
            {
                // Any other external_type, null included, falls to the yearly KPI ranking. It is
                // hidden by the account flag unless the user holds right 260130.
                if (GlobalView.GetRankingAccountFlagParam() == "1" && !TWebUser.HaveRight("260130", user.UserID))
                {
                    return new BaseList<Ranking>();
                }
                BaseList<Ranking> ranking = new BaseList<Ranking>();
                ranking.list = new List<Ranking>(){
                            new Ranking{
                            id = 1,
                            user = new BaseUser{
                            chineseName = "",
                            id=1
                            },
                            completeRate = "0",
                            lastRank = "0",
                            yearRank = "0"
                        }
                    };
                #region  SQL
                List<Ranking> rank = new List<Ranking>();
                // The size of the top group is a system parameter read as a scalar; a missing row,
                // a database null or a non-numeric value falls back to 5. IsDBNull and the null
                // check come before ToString, and short-circuit evaluation keeps ToString from
                // running on null.
                sql = "select ParamType from ySysParams where ParamName='DesktopShowOrderFlag'";
                object obj = da.ExecuteScalar(sql);
                if (Convert.IsDBNull(obj) || obj == null || !TWebShareData.IsNum(obj.ToString()))
                {
                    obj = "5";
                }
                // Both variants select the top N IDs of the current year by YearTotalVFloat among
                // rows that have a YearOrder. They also add the current user's own rows with OR,
                // so the user appears even when outside the top N and the result can exceed N. The
                // dept variant joins A01 for Dept_Code and does not limit users by A0191.
                if (GlobalView.GetKPIShowDeptFlagParam() == "1")
                {
                    // The month column name is built from today's month number, for example
                    // Month7V in the seventh month.
                    sql = "select KeyKPIMoney1.ID,A01.Dept_Code,KeyKPIMoney1.A0188,YearOrder,YearTotalV,Season1Order,Season2Order,Season3Order,Season4Order,Month" + DateTime.Now.Month.ToString() + "V from KeyKPIMoney1 inner join A01 on KeyKPIMoney1.A0188=A01.A0188 where KeyKPIMoney1.ID in (select top " + obj.ToString() + " ID from KeyKPIMoney1 where YearID=" + DateTime.Now.Year.ToString() + " and isnull(YearOrder,'')<>'' order by YearTotalVFloat desc) or (YearID=" + DateTime.Now.Year.ToString() + " and KeyKPIMoney1.A0188=" + user.UserID + ") order by YearTotalVFloat desc";
                }
                else
                {
                    sql = "select ID,A0188,YearOrder,YearTotalV,Season1Order,Season2Order,Season3Order,Season4Order,Month" + DateTime.Now.Month.ToString() + "V from KeyKPIMoney1 where ID in (select top " + obj.ToString() + " ID from KeyKPIMoney1 where YearID=" + DateTime.Now.Year.ToString() + " and isnull(YearOrder,'')<>'' and A0188 in (select A0188 from A01 where A0188=-99 or A0191=1) order by YearTotalVFloat desc) or (YearID=" + DateTime.Now.Year.ToString() + " and A0188=" + user.UserID + ") order by YearTotalVFloat desc";
                }
                // Maps the month to its quarter, so the loop reads the matching SeasonNOrder
                // column. For example, month 8 gives 3, and the loop reads Season3Order.
                int iMonth = DateTime.Now.Month;
                int iSeason = 1;
                if (iMonth == 1 || iMonth == 2 || iMonth == 3)
                {
                    iSeason = 1;
                }
                if (iMonth == 4 || iMonth == 5 || iMonth == 6)
                {
                    iSeason = 2;
                }
                if (iMonth == 7 || iMonth == 8 || iMonth == 9)
                {
                    iSeason = 3;
                }
                if (iMonth == 10 || iMonth == 11 || iMonth == 12)
                {
                    iSeason = 4;
                }
                DataView dv = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
                foreach (DataRowView drv in dv)
                {
                    Ranking ranking1 = new Ranking();
                    // Here the entry id is the KPI row ID. lastRank carries the current quarter's
                    // order, completeRate the YearTotalV text and yearRank the YearOrder, all as
                    // stored strings.
                    ranking1.id = int.Parse(drv["ID"].ToString());
                    ranking1.user = new BaseUser { id = int.Parse(drv["A0188"].ToString()), chineseName = GlobalView.GetChineseA0101byA0188(drv["A0188"].ToString()) };
                    ranking1.lastRank = drv["Season" + iSeason.ToString() + "Order"].ToString();
                    ranking1.completeRate = drv["YearTotalV"].ToString();
                    ranking1.yearRank = drv["YearOrder"].ToString();
                    rank.Add(ranking1);
                }
                if (rank.Count > 0)
                {
                    ranking.list = rank;
                }
                #endregion
                return ranking;
            }
        }
        /// <summary>
        /// Rebuilds the KeyDeptLYTZ rows owned by the current user. It chooses which departments
        /// the user may see, inserts one row per department, fills F1 to F4 with counts and revenue
        /// sums for the inclusive date range, and sets F5 to the revenue total. strDateBegin and
        /// strDateEnd must be plain dates, because times are appended here. strYear picks the KPI
        /// year and is used only when departments are chosen from KPI rows.
        /// </summary>
        private void ExeDeptLYTJ(string strYear, string strDateBegin, string strDateEnd)
        {
            // Exceptions are rethrown unchanged, so a failure reaches GetList with its original
            // stack trace.
            try
            {
                LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
                string sql = "";
                // An RYWorkResultLookArea value of '1' lets the user see every department that has
                // a row with Deleted=0 and A0191 '1'. A missing row or a null value defaults to
                // '0'.
                sql = "select isnull(paramvalue,'0') from ysysparams where paramname='RYWorkResultLookArea'";
                object obj1 = da.ExecuteScalar(sql);
                if (Convert.IsDBNull(obj1) || obj1 == null)
                {
                    obj1 = "0";
                }
                // In the first three scope choices, this delete and the insert appended below go
                // out as one batch through the shared execute after the branches.
                sql = "delete from KeyDeptLYTZ where CreUser=" + user.UserID.ToString();
                if (obj1.ToString() == "1")
                {
                    sql = sql + " insert into KeyDeptLYTZ (CreUser,Dept_Code) select distinct " + user.UserID.ToString() + ",Dept_Code from A01 where Deleted=0 and A0191='1'";
                }
                else
                {
                    // The user's A01 row filter decides the scope. A filter containing 1=2 or AND
                    // (1=0) matches no rows, and for a user other than -99 it limits the list to
                    // their own department.
                    string strA01 = TWebUser.GetTableFilter("", "A01", user.UserID);
                    if ((strA01.IndexOf("1=2") > 0 || strA01.IndexOf(" AND (1=0)") > 0) && user.UserID != -99)
                    {
                        sql = sql + " insert into KeyDeptLYTZ (CreUser,Dept_Code) select distinct " + user.UserID.ToString() + ",Dept_Code from A01 where A0188=" + user.UserID.ToString();
                    }
                    else if (GlobalView.GetKeyStatisticsCustomrParam() == "1")
                    {
                        // With the custom statistics setting on, the user's own department is
                        // joined by the departments of active rows that pass both the custom
                        // assignment condition and the A01 filter.
                        sql = sql + " insert into KeyDeptLYTZ (CreUser,Dept_Code) select distinct " + user.UserID.ToString() + ",Dept_Code from A01 where A0188=" + user.UserID.ToString() + " or (Deleted=0 and A0191='1' and " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + strA01 + ")";
                    }
                    else
                    {
                        // In this fallback the delete runs on its own first. The departments then
                        // come from KPI rows of strYear whose employees have a non-zero yearly
                        // total or a non-zero YearTotalR, and the shared execute below runs that
                        // insert.
                        sql = "delete from KeyDeptLYTZ where CreUser=" + user.UserID.ToString();
                        da.ExecuteNonQuery(sql);
                        sql = "insert into KeyDeptLYTZ (CreUser,Dept_Code) select distinct " + user.UserID.ToString() + ",A01.Dept_Code from KeyKPIMoney1 inner join A01 on KeyKPIMoney1.A0188=A01.A0188 where ( (A01.A0191='1' and isnull(YearTotal,0)<>0) or isnull(YearTotalR,0)<>0) and YearID=" + strYear;
                        // User -99 gets every such department. Other users are limited to their
                        // own KPI row when their filter contains 1=2, or otherwise to their own
                        // row plus employees who pass their A01 filter.
                        if (GlobalView.GetKeyStatisticsCustomrParam() == "1" && user.UserID != -99)
                        {
                            if (user.UserID != -99)
                            {
                                if (strA01.IndexOf("1=2") > 0)
                                {
                                    sql = sql + " and KeyKPIMoney1.A0188=" + user.UserID.ToString();
                                }
                                else
                                {
                                    sql = sql + " and (KeyKPIMoney1.A0188=" + user.UserID.ToString() + " or (KeyKPIMoney1.A0188 in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + " and " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + ")) ) ";
                                }
                            }
                        }
                        else if (user.UserID != -99)
                        {
                            if (strA01.IndexOf("1=2") > 0)
                            {
                                sql = sql + " and KeyKPIMoney1.A0188=" + user.UserID.ToString();
                            }
                            else
                            {
                                sql = sql + " and (KeyKPIMoney1.A0188=" + user.UserID.ToString() + " or (KeyKPIMoney1.A0188 in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ) ";
                            }
                        }
                    }
                }
                da.ExecuteNonQuery(sql);
                // The date column used for F2 follows the AssignComputeDate setting: 1 gives
                // OfferDate, 2 WorkDate, 3 PayStep2Date, 4 onboardDate, 5 PayStep3Date and
                // anything else AllotDate. The chosen name is pasted into the SQL as a column.
                string strF2Date = "AllotDate";
                if (GlobalView.GetAssignComputeDateFlagParam() == "1")
                {
                    strF2Date = "OfferDate";
                }
                else if (GlobalView.GetAssignComputeDateFlagParam() == "2")
                {
                    strF2Date = "WorkDate";
                }
                else if (GlobalView.GetAssignComputeDateFlagParam() == "3")
                {
                    strF2Date = "PayStep2Date";
                }
                else if (GlobalView.GetAssignComputeDateFlagParam() == "4")
                {
                    strF2Date = "onboardDate";
                }
                else if (GlobalView.GetAssignComputeDateFlagParam() == "5")
                {
                    strF2Date = "PayStep3Date";
                }
                string strDate1 = "";
                string strDate2 = "";
                // Full-day bounds are rebuilt from the plain dates, so a range whose begin and end
                // are the same date still covers that whole day.
                DateTime d1 = Convert.ToDateTime(strDateBegin + " 00:00:00");
                strDate1 = d1.ToString("yyyy-MM-dd 00:00:00");
                DateTime d2 = Convert.ToDateTime(strDateEnd + " 23:59:59");
                strDate2 = d2.ToString("yyyy-MM-dd 23:59:59");
                // F1 counts keyproject_ly rows in six statuses, by the department of LastUser,
                // within the range. As with F2 to F4, only departments inserted above that have
                // matching data get a value; the rest stay null.
                sql = "update KeyDeptLYTZ set F1=T1.F1 from KeyDeptLYTZ,( select count(*) F1,A01.Dept_Code from keyproject_ly inner join a01 on a01.a0188=keyproject_ly.LastUser where LYStatus in ('68','7','77','78','74','79') and LYDate is not null and LYDate Between '" + strDate1 + "' and '" + strDate2 + "' group by Dept_Code) T1 where KeyDeptLYTZ.Dept_Code=T1.Dept_Code and KeyDeptLYTZ.CreUser=" + user.UserID.ToString();
                da.ExecuteNonQuery(sql);
                // F2 sums Revenue of active cash rows still at PayStep 0 or 1 (null counts as 0),
                // dated by the configured column. F3 and F4 below sum PayStep 2 by PayStep2Date
                // and PayStep 3 to 5 by PayStep3Date.
                sql = "update KeyDeptLYTZ set F2=T1.F1 from KeyDeptLYTZ,( select sum(isnull(Revenue,0)) F1,A01.Dept_Code from KeyLYMoneyCash1 inner join a01 on a01.a0188=KeyLYMoneyCash1.A0188 where isnull(active,1)=1 and isnull(PayStep,0) in (0,1) and " + strF2Date + " is not null and " + strF2Date + " Between '" + strDate1 + "' and '" + strDate2 + "'  group by Dept_Code) T1 where KeyDeptLYTZ.Dept_Code=T1.Dept_Code and KeyDeptLYTZ.CreUser=" + user.UserID.ToString();
                da.ExecuteNonQuery(sql);
                sql = "update KeyDeptLYTZ set F3=T1.F1 from KeyDeptLYTZ,( select sum(isnull(Revenue,0)) F1,A01.Dept_Code from KeyLYMoneyCash1 inner join a01 on a01.a0188=KeyLYMoneyCash1.A0188 where isnull(active,1)=1 and isnull(PayStep,1)=2 and PayStep2Date is not null and PayStep2Date Between '" + strDate1 + "' and '" + strDate2 + "'  group by Dept_Code) T1 where KeyDeptLYTZ.Dept_Code=T1.Dept_Code and KeyDeptLYTZ.CreUser=" + user.UserID.ToString();
                da.ExecuteNonQuery(sql);
                sql = "update KeyDeptLYTZ set F4=T1.F1 from KeyDeptLYTZ,( select sum(isnull(Revenue,0)) F1,A01.Dept_Code from KeyLYMoneyCash1 inner join a01 on a01.a0188=KeyLYMoneyCash1.A0188 where isnull(active,1)=1 and isnull(PayStep,1) in (3,4,5) and PayStep3Date is not null and PayStep3Date Between '" + strDate1 + "' and '" + strDate2 + "'  group by Dept_Code) T1 where KeyDeptLYTZ.Dept_Code=T1.Dept_Code and KeyDeptLYTZ.CreUser=" + user.UserID.ToString();
                da.ExecuteNonQuery(sql);
                // F5 adds F2, F3 and F4 with nulls as zero, so a department without revenue ranks
                // with 0. F1 is not part of the total. This statement has no CreUser condition, so
                // it recomputes F5 on every row of the table.
                sql = "update KeyDeptLYTZ set F5=isnull(F2,0)+isnull(F3,0)+isnull(F4,0)";
                da.ExecuteNonQuery(sql);
            }
            catch (Exception)
            { throw; }
        }
    }
}
