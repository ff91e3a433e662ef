/*
 * Merges duplicate candidate resumes into one main resume. The dynamic payload supplies the main
 * ID, a list of other IDs, and optional mobile and email values. After a permission check and
 * batch-size limits, contact values from all involved zpresumeinfo rows are folded into the main
 * row. Tables found with a resumeid or rid column (minus some excluded names) are then repointed
 * from the other IDs to the main ID. Attachments are moved or copied, the other rows are deleted
 * with a merge note, and the main row's remark and annex counts are recomputed.
 */
using System;
using System.Data;
using LsDataAccess;
using Newtonsoft.Json;
using System.Linq;
using SelsaRio.Entity;
using SelsaRio.Logic;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    public partial class CandidateLogic : BaseLogic
    {
        /// <summary>
        /// 合并简历new
        /// </summary>
        public BaseEntity<string, string> MergeCandidateNew(dynamic data)
        {
            TDataAccess dbUtil = new TDataAccess();
            string sqlstr = "";
           // The permission check runs before the payload is read, so a user without the right
           // gets the refusal without any parsing or database work.
           if (!TWebUser.HaveRight("11050282", user.UserID))
            {
                return new BaseEntity<string, string> { status = false, data = "", message = "没有权限操作，请联系系统管理员授权。" };
            }
            // mainid is parsed from its string form, so a non-numeric value throws here. Entries
            // of otherid equal to mainid are dropped. Duplicates are not removed, so each copy
            // counts toward mergecount. Example: mainid 10 and otherid [10,11,12] give otherIDList
            // "11,12," and mergecount 2.
            int mainid = int.Parse(data.mainid.ToString());
            string otherIDList = "";
            int mergecount = 0;
            foreach (int id in data.otherid)
            {
                if (id != mainid)
                {
                    mergecount++;
                    otherIDList += id.ToString() + ",";
                }
            }
            // When the demo flag parameter is "1", at most two other resumes may be merged per
            // call; otherwise up to six are accepted.
            if (mergecount > 2 && GlobalView.GetDemoSystemFlagParam() == "1")
            {
                return new BaseEntity<string, string> { status = false, data = "", message = "试用地址测试合并，不能超过二份简历。" };
            }
            if (mergecount > 6)
            {
                return new BaseEntity<string, string> { status = false, data = "", message = "合并简历一次不能超过5份。所有简历合并都会有日志。" };
            }
            // Strips the trailing comma left by the loop, so "11,12," becomes "11,12" for the IN
            // lists below.
            if (otherIDList != "")
            {
                otherIDList = otherIDList.Substring(0, otherIDList.Length - 1);
            }
            if (otherIDList.Trim() != "")
            {
                #region 合并手机号码
                // mobile is seeded from the caller's value when one is given, so values from the
                // rows only become extras. When no value is given, the first non-empty A0118 or
                // A0116 found becomes the primary value.
                string mobile = "";
                string newMobile = "";
                //取主简历的手机号码
                if (data.mobile != null && data.mobile != "")
                {
                    mobile = data.mobile;
                }
                else
                {
                    mobile = "";
                }
                //取重复简历的手机号码
                sqlstr = "select isnull(A0118,'') A0118,isnull(A0116,'') A0116 from zpresumeinfo where ID=" + mainid + " or ID in (" + otherIDList + ")";
                DataView sdv = dbUtil.ExecuteWithQuery(sqlstr).Tables[0].DefaultView;
                // Within each row, A0118 is checked before A0116. Each later value that differs
                // from mobile is appended to newMobile. Duplicates are detected by a substring
                // search on the accumulated list.
                foreach (DataRowView sdr in sdv)
                {
                    if (sdr["A0118"].ToString().Trim() != "")
                    {
                        if (mobile == "")
                        {
                            mobile = sdr["A0118"].ToString();
                        }
                        else
                        {
                            if (mobile.Trim() != sdr["A0118"].ToString().Trim() && newMobile.IndexOf(sdr["A0118"].ToString().Trim()) < 0)
                            {
                                newMobile += sdr["A0118"].ToString().Trim() + ",";
                            }
                        }
                    }

                    if (sdr["A0116"].ToString().Trim() != "")
                    {
                        if (mobile == "")
                        {
                            mobile = sdr["A0116"].ToString();
                        }
                        else
                        {
                            if (mobile.Trim() != sdr["A0116"].ToString().Trim() && newMobile.IndexOf(sdr["A0116"].ToString().Trim()) < 0)
                            {
                                newMobile += sdr["A0116"].ToString().Trim() + ",";
                            }
                        }
                    }
                }

                // A0118 is only written when the caller gave no mobile. A0116 is replaced with the
                // comma-joined extras. Example: rows ("111","") and ("222","111") with no caller
                // value give A0118 "111" and A0116 "222".
                if (!(data.mobile != null && data.mobile != ""))
                {
                    if (mobile.Trim() != "")
                    {
                        sqlstr = "update zpresumeinfo set A0118='" + mobile.Replace("'", "''") + "' where ID=" + mainid;
                        dbUtil.ExecuteNonQuery(sqlstr);
                    }
                }
                if (newMobile.Trim() != "")
                {
                    newMobile = newMobile.Substring(0, newMobile.Length - 1);
                    sqlstr = "update zpresumeinfo set A0116='" + newMobile.Replace("'", "''") + "' where ID=" + mainid;
                    dbUtil.ExecuteNonQuery(sqlstr);
                }


                #endregion

                #region 电话与邮箱信息处理
                // Same folding as the mobile region, applied to A0122 and email1. The primary
                // value goes to A0122 only when the caller sent no email, and the comma-joined
                // extras overwrite Email1.
                string telphone = "";
                string newTelphone = "";
                if (data.email != null && data.email != "")
                {
                    telphone = data.email;
                }
                else
                {
                    telphone = "";
                }
                sqlstr = "select isnull(A0122,'') A0122,isnull(email1,'') email1 from zpresumeinfo where ID=" + mainid + " or ID in (" + otherIDList + ")";
                DataView dv = dbUtil.ExecuteWithQuery(sqlstr).Tables[0].DefaultView;
                foreach (DataRowView dr in dv)
                {
                    if (dr["A0122"].ToString().Trim() != "")
                    {
                        if (telphone == "")
                        {
                            telphone = dr["A0122"].ToString();
                        }
                        else
                        {
                            if (telphone.Trim() != dr["A0122"].ToString().Trim() && newTelphone.IndexOf(dr["A0122"].ToString().Trim()) < 0)
                            {
                                newTelphone += dr["A0122"].ToString().Trim() + ",";
                            }
                        }
                    }

                    if (dr["email1"].ToString().Trim() != "")
                    {
                        if (telphone == "")
                        {
                            telphone = dr["email1"].ToString();
                        }
                        else
                        {
                            if (telphone.Trim() != dr["email1"].ToString().Trim() && newTelphone.IndexOf(dr["email1"].ToString().Trim()) < 0)
                            {
                                newTelphone += dr["email1"].ToString().Trim() + ",";
                            }
                        }
                    }
                }
                if (!(data.email != null && data.email != ""))
                {
                    if (telphone.Trim() != "")
                    {
                        sqlstr = "update zpresumeinfo set A0122='" + telphone.Replace("'", "''") + "' where ID=" + mainid;
                        dbUtil.ExecuteNonQuery(sqlstr);
                    }
                }

                if (newTelphone.Trim() != "")
                {
                    newTelphone = newTelphone.Substring(0, newTelphone.Length - 1);
                    sqlstr = "update zpresumeinfo set Email1='" + newTelphone.Replace("'", "''") + "' where ID=" + mainid;
                    dbUtil.ExecuteNonQuery(sqlstr);
                }
                #endregion


            }
            if (otherIDList != "")
            {
                // Reads the SQL Server catalog views for every table that has a column named
                // resumeid or rid. Each match yields one UPDATE in a single batch.
                sqlstr = "select syscolumns.name colname,sysobjects.name tablename from syscolumns inner join sysobjects on syscolumns.id=sysobjects.id where syscolumns.name in ('resumeid','rid')";
                DataView fdv = dbUtil.ExecuteWithQuery(sqlstr).Tables[0].DefaultView;
                sqlstr = "";
                foreach (DataRowView fdr in fdv)
                {
                    // A table is skipped when data.id is present and the table is zpresumework,
                    // zpresumeedu or zpresumeproject. It is also skipped when it is zpresumeinfo_3
                    // or zpresumeinfo_4, or when its name contains a hyphen.
                    if (!((data.id != null && (fdr["tablename"].ToString().ToLower().Trim() == "zpresumework" || fdr["tablename"].ToString().ToLower().Trim() == "zpresumeedu" || fdr["tablename"].ToString().ToLower().Trim() == "zpresumeproject"))
                        || fdr["tablename"].ToString().ToLower().Trim() == "zpresumeinfo_3" || fdr["tablename"].ToString().ToLower().Trim() == "zpresumeinfo_4" || fdr["tablename"].ToString().ToLower().Trim().IndexOf("-") >= 0))
                    {
                        sqlstr = sqlstr + " update " + fdr["tablename"].ToString() + " set " + fdr["colname"].ToString() + "=" + mainid + " where " + fdr["colname"].ToString() + " in (" + otherIDList + ")";
                    }
                }
                if (sqlstr.Trim() != "")
                {
                    // Only this batch's result is checked. A false result returns the failure
                    // message and skips the attachment, delete and recount steps.
                    if (dbUtil.ExecuteNonQuery(sqlstr))
                    {
                        // Existing other-annex rows move to the main resume with ResumeContentFlag
                        // cleared.
                        sqlstr = " update zpresumeinfo_annex_Other set ZPResumeInfo_ID=" + mainid + ",ResumeContentFlag=null where ZPResumeInfo_ID in (" + otherIDList + ")";
                        dbUtil.ExecuteNonQuery(sqlstr);
                        // Copies each merged resume's Annex from ZPResumeInfo_Annex into a new
                        // shared attachment. The attachment is named with the current year and
                        // month (yyyyMM) followed by the fixed suffix, and the current user is its
                        // creator.
                        sqlstr = "insert into ZPResumeInfo_Annex_Other (ZPResumeInfo_ID,FileName,FileType,Annex,Share,CreUser) select " + mainid + ",'" + DateTime.Now.ToString("yyyyMM") + "旧简历.htm','htm',Annex,1," + user.UserID + " from ZPResumeInfo_Annex where ZPResumeInfo_ID in (" + otherIDList + ")";
                        dbUtil.ExecuteNonQuery(sqlstr);
                        //删除其它简历
                        sqlstr = "delete from zpresumeinfo where id in (" + otherIDList + ")";

                        // The delete and the ZPResume_M_Note insert go out as one batch. The note
                        // stores the comma-joined other IDs as MergeIDList.
                        sqlstr = sqlstr + " insert into ZPResume_M_Note (ResumeID,LastUser,LastDate,MergeIDList) values (" + mainid + "," + user.UserID + ",getdate(),'" + otherIDList + "')";
                        dbUtil.ExecuteNonQuery(sqlstr);
                        //重新统记评论数与附件数
                        sqlstr = "update zpresumeinfo set RemarkCount=t2.f1 from (select count(1) f1,resumeid from zpresumeinfo_r_n where resumeid=" + mainid + " group by resumeid) t2 where t2.resumeid=zpresumeinfo.id and zpresumeinfo.id=" + mainid;
                        // The counts are recomputed through a join on a grouped subquery. If the
                        // main resume has no matching rows, the subquery is empty and the stored
                        // count is left unchanged rather than set to zero.
                        dbUtil.ExecuteNonQuery(sqlstr);
                        sqlstr = "update zpresumeinfo set annexcount=t2.f1 from (select count(1) f1,zpresumeinfo_id from zpresumeinfo_annex_other where zpresumeinfo_id=" + mainid + " group by zpresumeinfo_id) t2 where t2.zpresumeinfo_id=zpresumeinfo.id and zpresumeinfo.id=" + mainid;
                        dbUtil.ExecuteNonQuery(sqlstr);
                    }
                    else
                    {
                        return new BaseEntity<string, string> { status = false, data = "", message = "合并简历失败。" };
                    }
                }
            }

            // Success is also returned when otherIDList is empty, meaning every supplied ID
            // equalled mainid and nothing was changed.
            return new BaseEntity<string, string> { status = true, data = "", message = "操作成功" };
        }
    }
}
