/*
 * Checks whether a user may copy a resume against a per-user daily quota, and merges resumes; both
 * run string-built SQL through TDataAccess. CheckCopyEnable reads today's quota row in ZPSS1, or
 * creates it when it is missing. It then uses up one copy and logs it in a single batch.
 * MergeCandidate checks a right and limits how many resumes are merged. It points every resumeid
 * or rid column found in the system catalog at the main id, then moves annexes, deletes the merged
 * resumes and refreshes the main resume's counters.
 */
using System;
using System.Linq;

using SelsaRio.Entity;
using LsDataAccess;
using System.Web;
using SelsaRio.Core;
using SelsaRio.UI.Model;
using Key;
using System.Data;
using System.Runtime.Remoting.Messaging;
using Newtonsoft.Json;
namespace SelsaRio.Logic
{
     public partial class CandidateLogic : BaseLogic
     {
          /// <summary>
          /// 判断候选人简历是否可拷贝
          /// </summary>
          /// <param name="cd"></param>
          /// <returns></returns>
          public object CheckCopyEnable(dynamic cd)
          {
               string resumeid = cd.value.ToString().Trim();
               long resumeNumber;
               // The value must parse as a long; anything else, including an empty string, returns
               // result false before any database access.
               if (!long.TryParse(resumeid, out resumeNumber))
               {
                    return new { result = false };
               }
               TDataAccess tbptemp = new TDataAccess();
               string sql = "";
               // Copies left today are CopyCount minus YJCopyCount in the user's row for the
               // database date. With CopyCount 5 and YJCopyCount 4, one copy remains, so this call
               // passes and the next one finds 0.
               sql = "select CopyCount-YJCopyCount from ZPSS1 where A0188=" + user.UserID + " and [Date]='" + TZPShareData.GetDataBaseDate() + "'";
               object o = tbptemp.ExecuteScalar(sql);
               if (o != null)
               {
                    if (int.Parse(o.ToString()) < 1)
                    {
                         return new { result = false };
                    }
               }
               else
               {
                    // No row exists for today yet, so the quota comes from the largest
                    // CopyCountWeb among the user's actor assignments, counted as 0 when unset.
                    if (Convert.IsDBNull(o) || o == null)
                    {
                         object flagD = "0";
                         sql = "select isnull(max(isnull(CopyCountWeb,0)),0) from ZPActorResumeAssign where  ActorID in (select ActorID from ySysActorAssign where A0188=" + user.UserID + ")";
                         flagD = tbptemp.ExecuteScalar(sql);
                         if (Convert.IsDBNull(flagD) || flagD == null) { }
                         else
                         {
                              // The new row starts with YJCopyCount 0 and takes its date from the
                              // server clock. A quota below 1 is still stored before the call is
                              // refused.
                              sql = "insert into ZPSS1 (A0188,Date,PhoneCount,LookCount,CopyCount,YJCopyCount) values (" + user.UserID + ",'" + DateTime.Now.ToString("yyyy-MM-dd") + "',0,0," + flagD.ToString() + ",0)";
                              tbptemp.ExecuteNonQuery(sql);
                              if (Convert.ToInt32(flagD) < 1)
                              {
                                   return new { result = false };
                              }
                         }
                    }
               }

               // These three statements run as one batch: count the copy, record the resume in
               // ZPSS1_2 and add a note on the resume. They are reached when a quota check passed,
               // or when the quota lookup returned null.
               sql = " update ZPSS1 set YJCopyCount=YJCopyCount+1 where A0188=" + user.UserID + " and [Date]='" + TZPShareData.GetDataBaseDate() + "'";
               sql = sql + " insert into ZPSS1_2 (ResumeID,A0188,CopyTime,HighLightString) values ("+resumeNumber.ToString()+"," + user.UserID + ",getdate(),'')";
               sql = sql + " insert into ZPResumeInfo_Note (ResumeID,Flag,LastUser,LastDate) values (" + resumeNumber.ToString() + ",'启用拷贝简历功能'," + user.UserID + ",getdate())";
               tbptemp.ExecuteNonQuery(sql);
               bool ret = true;
               return new { result = ret };
          }

          /// <summary>
          /// 简历合并
          /// </summary>
          /// <param name="data"></param>
          /// <returns></returns>
          public SelsaRio.Entity.BaseEntity<string, string> MergeCandidate(dynamic data)
          {
               TDataAccess tda = new TDataAccess();
               string sql = "";

               // Without the listed right, the call returns before reading anything from data.
               if (!TWebUser.HaveRight("11050282", user.UserID))
               {
                    return new BaseEntity<string, string>()
                    {
                         status = false,
                         data = "",
                         message = "没有权限操作，请联系系统管理员授权。"
                    };
               }

               int mainresumeid = int.Parse(data.mainid.ToString());
               string otherid = "";
               int cnt = 0;
               // Builds a comma-separated list of the resumes to merge, skipping the main id. With
               // mainid 10 and otherid [10,11,12], cnt is 2 and otherid becomes "11,12," until the
               // trailing comma is cut below.
               foreach (var d in data.otherid)
               {
                    int idd = (int)d;
                    if (idd != mainresumeid)
                    {
                         cnt++;
                         otherid = otherid + idd.ToString() + ",";
                    }
               }

               // Demo systems may merge at most two other resumes; otherwise up to six are
               // accepted.
               if (cnt > 2 && GlobalView.GetDemoSystemFlagParam() == "1")
               {
                    return new BaseEntity<string, string>()
                    {
                         status = false,
                         data = "",
                         message = "试用地址测试合并，不能超过二份简历。"
                    };
               }
               if (cnt > 6)
               {
                    return new BaseEntity<string, string>()
                    {
                         status = false,
                         data = "",
                         message = "合并简历一次不能超过5份。所有简历合并都会有日志。"
                    };
               }
               
               // When no other id remains, nothing is changed and success is returned.
               if (otherid != "")
               {
                    otherid = otherid.Substring(0, otherid.Length - 1);
                    // Finds every table that has a column named resumeid or rid, so that all rows
                    // referring to a merged resume can be pointed at the main one.
                    sql = "select syscolumns.name colname,sysobjects.name tablename from syscolumns inner join sysobjects on syscolumns.id=sysobjects.id where syscolumns.name in ('resumeid','rid')";
                    DataView dvTable = tda.ExecuteWithQuery(sql).Tables[0].DefaultView;
                    sql = "";
                    foreach (DataRowView row in dvTable)
                    {
                         // Tables zpresumeinfo_3, its backup and zpresumeinfo_4 are skipped, as
                         // are names containing a hyphen; names are compared in lower case after
                         // trimming.
                         if (row["tablename"].ToString().ToLower().Trim() != "zpresumeinfo_3_backup"
                              &&
                              row["tablename"].ToString().ToLower().Trim() != "zpresumeinfo_3"
                              &&
                              row["tablename"].ToString().ToLower().Trim() != "zpresumeinfo_4"
                              &&
                              row["tablename"].ToString().ToLower().Trim().IndexOf("-") < 0
                              )
                         {
                              sql = sql + " update " + row["tablename"].ToString() + " set " + row["colname"].ToString() + "=" + mainresumeid.ToString() + " where " + row["colname"].ToString() + " in (" + otherid + ")";
                         }
                    }
                    if (sql.Trim() != "")
                    {
                         // The later steps run only if the repointing batch reports success;
                         // otherwise a failed result is returned without running them.
                         if (tda.ExecuteNonQuery(sql))
                         { 
                              sql = " update zpresumeinfo_annex_Other set ZPResumeInfo_ID=" + mainresumeid.ToString() + " where ZPResumeInfo_ID in (" + otherid + ")";
                              tda.ExecuteNonQuery(sql);
                              // Each primary annex of a merged resume is copied as a shared htm
                              // attachment of the main resume, named with the current year and
                              // month, so its content remains after the deletion below.
                              sql = "insert into ZPResumeInfo_Annex_Other (ZPResumeInfo_ID,FileName,FileType,Annex,Share,CreUser) select " + mainresumeid.ToString() + ",'" + DateTime.Now.ToString("yyyyMM") + "旧简历.htm','htm',Annex,1," + user.UserID.ToString() + " from ZPResumeInfo_Annex where ZPResumeInfo_ID in (" + otherid + ")";
                              tda.ExecuteNonQuery(sql);

                              //delete 合并删除的简历
                              sql = "delete from zpresumeinfo where id in (" + otherid + ")";
                              // The delete runs only after all references have been repointed. The
                              // same batch logs the merged id list against the main resume.
                              sql = sql + " insert into ZPResume_M_Note (ResumeID,LastUser,LastDate,MergeIDList) values (" + mainresumeid.ToString() + "," + user.UserID.ToString() + ",getdate(),'" + otherid + "')";
                              tda.ExecuteNonQuery(sql);
                              // Remark and annex counts are recomputed last, after remarks and
                              // attachments have moved. The join on the grouped subquery updates
                              // nothing when the main resume has no such rows, so the old count
                              // stays.
                              sql = "update zpresumeinfo set RemarkCount=t2.f1 from (select count(1) f1,resumeid from zpresumeinfo_r_n where resumeid=" + mainresumeid.ToString() + " group by resumeid) t2 where t2.resumeid=zpresumeinfo.id and zpresumeinfo.id=" + mainresumeid.ToString();
                              tda.ExecuteNonQuery(sql);
                              sql = "update zpresumeinfo set annexcount=t2.f1 from (select count(1) f1,zpresumeinfo_id from zpresumeinfo_annex_other where zpresumeinfo_id=" + mainresumeid.ToString() + " group by zpresumeinfo_id) t2 where t2.zpresumeinfo_id=zpresumeinfo.id and zpresumeinfo.id=" + mainresumeid.ToString();
                              tda.ExecuteNonQuery(sql);
                         }
                         else
                         {
                              return new BaseEntity<string, string>()
                              {
                                   status = false,
                                   data = "",
                                   message = "操作失败"
                              };
                         }
                    }
               }
               // Success is also returned when the table filter leaves no update statement to run.
               return new BaseEntity<string, string>()
               {
                    status = true,
                    data = "",
                    message = "操作成功"
               };
          }
     }
}
