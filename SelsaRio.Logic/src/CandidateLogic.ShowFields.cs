/*
 * Builds the column lists that candidate queries put into their SELECT text, and records a tag
 * change on one candidate row. Each property returns a fixed SQL fragment, and which fragment
 * comes back depends on the GlobalView flags at the moment it is read. AddTag first writes a
 * history row holding the old and new tag values, then overwrites the tag column. Both steps take
 * their text from the caller's tags string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.Serialization.Formatters;


using SelsaRio.Core;
using JLPageModels = SelsaRio.Entity.PageModels;
using JLEntity = SelsaRio.Entity;
using Newtonsoft.Json.Linq;
using BelteRix;
using ThoughtWorks.QRCode.Codec;
using System.Web.Caching;

namespace SelsaRio.Logic
{
    public partial class CandidateLogic: BaseLogic
    {
        /// <summary>
        /// 查询字段
        /// </summary>
        private string ShowFields
        {
            // Flags are checked in a fixed order and the first match wins. If both a hide flag and
            // the sent-display flag are "1", the result has hidedate but no cvsentdate or
            // LastCVSentUser. Only the exact string "1" counts; any other value falls through to
            // the default list.
            get
            {
                // datediff(day, rdate, getdate()) counts whole days from rdate to now, so a row
                // whose rdate is ten days ago yields hidedate 10.
                if (GlobalView.GetHideDateFlagParam() == "1" || GlobalView.GetNewCVHideFlagParam() == "1")
                    return @" isnull(CVSource,'') CVSource,RCTitle,isnull(F4Type,0) F4Type,datediff(day,rdate,getdate()) hidedate,ID,A0101,A0103,A0112,A0124,isnull(A01099,0) A01099,CVStatus,A0203,A0204,A0206,F4,isnull(WorkCount,0) WorkCount,isnull(A0118,'') A0118,A0122,isnull(CreUser,-99) CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,F2,A0202,isnull(CVType,1) CVType,isnull(A0102,'') A0102,isnull(school,'') school,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(EMailCnt,0) EMailCnt,isnull(SCCount,0) SCCount,isnull(LastRemark,'') LastRemark,isnull(MPC,0) MPC,isnull(A0209,'') A0209,isnull(RDate,'') RDate,isnull(AttentionedList,'') AttentionedList ";

                // This branch swaps hidedate for cvsentdate, the days since LastCVSentTime. It
                // also returns LastCVSentUser, set to 0 when the column is null.
                if (GlobalView.GetCVSentDisplayFlagParam() == "1")
                    return @" isnull(CVSource,'') CVSource,RCTitle,isnull(F4Type,0) F4Type,datediff(day,LastCVSentTime,getdate()) cvsentdate,isnull(LastCVSentUser,0) LastCVSentUser,ID,A0101,A0103,A0112,A0124,isnull(A01099,0) A01099,CVStatus,A0203,A0204,A0206,F4,isnull(WorkCount,0) WorkCount,isnull(A0118,'') A0118,A0122,isnull(CreUser,-99) CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,F2,A0202,isnull(CVType,1) CVType,isnull(A0102,'') A0102,isnull(school,'') school,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(EMailCnt,0) EMailCnt,isnull(SCCount,0) SCCount,isnull(LastRemark,'') LastRemark,isnull(MPC,0) MPC,isnull(A0209,'') A0209,isnull(RDate,'') RDate,isnull(AttentionedList,'') AttentionedList ";

                // CVStatus is selected as the literal '' here, so every row shows an empty status.
                // The column name stays, so readers that look up CVStatus still find it.
                if (GlobalView.GetCVStatusShowFlagParam() == "1")
                    return @" isnull(CVSource,'') CVSource,RCTitle,isnull(F4Type,0) F4Type,ID,A0101,A0103,A0112,A0124,isnull(A01099,0) A01099,'' CVStatus,A0203,A0204,A0206,F4,isnull(WorkCount,0) WorkCount,isnull(A0118,'') A0118,A0122,isnull(CreUser,-99) CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,F2,A0202,isnull(CVType,1) CVType,isnull(A0102,'') A0102,isnull(school,'') school,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(EMailCnt,0) EMailCnt,isnull(SCCount,0) SCCount,isnull(LastRemark,'') LastRemark,isnull(MPC,0) MPC,isnull(A0209,'') A0209,isnull(RDate,'') RDate,isnull(AttentionedList,'') AttentionedList ";

                // Every list starts and ends with a space, so it can be joined to the surrounding
                // SELECT and FROM text without its own padding. The isnull defaults keep readers
                // from getting nulls: counts become 0, CreUser -99 and CVType 1.
                return @" isnull(CVSource,'') CVSource,RCTitle,isnull(F4Type,0) F4Type,ID,A0101,A0103,A0112,A0124,isnull(A01099,0) A01099,CVStatus,A0203,A0204,A0206,F4,isnull(WorkCount,0) WorkCount,isnull(A0118,'') A0118,A0122,isnull(CreUser,-99) CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,F2,A0202,isnull(CVType,1) CVType,isnull(A0102,'') A0102,isnull(school,'') school,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(EMailCnt,0) EMailCnt,isnull(SCCount,0) SCCount,isnull(LastRemark,'') LastRemark,isnull(MPC,0) MPC,isnull(A0209,'') A0209,isnull(RDate,'') RDate,isnull(AttentionedList,'') AttentionedList ";

            }
        }

        /// <summary>
        /// 查询字段For智能匹配
        /// </summary>
        private string ShowFieldsForAI
        {
            // Same branch order and flag rules as ShowFields. Every branch puts AIScore first, so
            // the queried source must expose an AIScore column or the statement fails.
            get
            {
                // Same hidedate columns as the matching ShowFields branch, with AIScore added.
                if (GlobalView.GetHideDateFlagParam() == "1" || GlobalView.GetNewCVHideFlagParam() == "1")
                    return @" AIScore,isnull(CVSource,'') CVSource,RCTitle,isnull(F4Type,0) F4Type,datediff(day,rdate,getdate()) hidedate,ID,A0101,A0103,A0112,A0124,isnull(A01099,0) A01099,CVStatus,A0203,A0204,A0206,F4,isnull(WorkCount,0) WorkCount,isnull(A0118,'') A0118,A0122,isnull(CreUser,-99) CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,F2,A0202,isnull(CVType,1) CVType,isnull(A0102,'') A0102,isnull(school,'') school,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(EMailCnt,0) EMailCnt,isnull(SCCount,0) SCCount,isnull(LastRemark,'') LastRemark,isnull(MPC,0) MPC,isnull(A0209,'') A0209,isnull(RDate,'') RDate,isnull(AttentionedList,'') AttentionedList ";

                // Same cvsentdate and LastCVSentUser columns as the matching ShowFields branch.
                if (GlobalView.GetCVSentDisplayFlagParam() == "1")
                    return @" AIScore,isnull(CVSource,'') CVSource,RCTitle,isnull(F4Type,0) F4Type,datediff(day,LastCVSentTime,getdate()) cvsentdate,isnull(LastCVSentUser,0) LastCVSentUser,ID,A0101,A0103,A0112,A0124,isnull(A01099,0) A01099,CVStatus,A0203,A0204,A0206,F4,isnull(WorkCount,0) WorkCount,isnull(A0118,'') A0118,A0122,isnull(CreUser,-99) CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,F2,A0202,isnull(CVType,1) CVType,isnull(A0102,'') A0102,isnull(school,'') school,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(EMailCnt,0) EMailCnt,isnull(SCCount,0) SCCount,isnull(LastRemark,'') LastRemark,isnull(MPC,0) MPC,isnull(A0209,'') A0209,isnull(RDate,'') RDate,isnull(AttentionedList,'') AttentionedList ";

                // CVStatus is again blanked to '' when this flag is "1".
                if (GlobalView.GetCVStatusShowFlagParam() == "1")
                    return @" AIScore,isnull(CVSource,'') CVSource,RCTitle,isnull(F4Type,0) F4Type,ID,A0101,A0103,A0112,A0124,isnull(A01099,0) A01099,'' CVStatus,A0203,A0204,A0206,F4,isnull(WorkCount,0) WorkCount,isnull(A0118,'') A0118,A0122,isnull(CreUser,-99) CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,F2,A0202,isnull(CVType,1) CVType,isnull(A0102,'') A0102,isnull(school,'') school,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(EMailCnt,0) EMailCnt,isnull(SCCount,0) SCCount,isnull(LastRemark,'') LastRemark,isnull(MPC,0) MPC,isnull(A0209,'') A0209,isnull(RDate,'') RDate,isnull(AttentionedList,'') AttentionedList ";

                // Default list when no flag is "1": the plain ShowFields columns with AIScore in
                // front.
                return @" AIScore,isnull(CVSource,'') CVSource,RCTitle,isnull(F4Type,0) F4Type,ID,A0101,A0103,A0112,A0124,isnull(A01099,0) A01099,CVStatus,A0203,A0204,A0206,F4,isnull(WorkCount,0) WorkCount,isnull(A0118,'') A0118,A0122,isnull(CreUser,-99) CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,F2,A0202,isnull(CVType,1) CVType,isnull(A0102,'') A0102,isnull(school,'') school,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(EMailCnt,0) EMailCnt,isnull(SCCount,0) SCCount,isnull(LastRemark,'') LastRemark,isnull(MPC,0) MPC,isnull(A0209,'') A0209,isnull(RDate,'') RDate,isnull(AttentionedList,'') AttentionedList ";


            }
        }
        /// <summary>
        ///查询字段(包含更多字段)
        /// </summary>
        private string ShowFieldsMoreField
        {
            // Reads no flags, so it never carries hidedate, cvsentdate or a blank CVStatus. It
            // also leaves out CVSource, RCTitle and F4Type.
            get
            {
                // MoreF1 through MoreF15 are each given '' when null, so all fifteen extra columns
                // always come back as strings.
                return " ID,A0101,A0103,A0112,A0124,isnull(A01099,0) A01099,CVStatus,A0203,A0204,A0206,F4,isnull(WorkCount,0) WorkCount,isnull(A0118,'') A0118,A0122,isnull(CreUser,-99) CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,F2,A0202,isnull(CVType,1) CVType,isnull(A0102,'') A0102,isnull(school,'') school,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(EMailCnt,0) EMailCnt,isnull(SCCount,0) SCCount,isnull(LastRemark,'') LastRemark,isnull(MPC,0) MPC,isnull(A0209,'') A0209,isnull(RDate,'') RDate,isnull(AttentionedList,'') AttentionedList,isnull(MoreF1,'') MoreF1,isnull(MoreF2,'') MoreF2,isnull(MoreF3,'') MoreF3,isnull(MoreF4,'') MoreF4,isnull(MoreF5,'') MoreF5,isnull(MoreF6,'') MoreF6,isnull(MoreF7,'') MoreF7,isnull(MoreF8,'') MoreF8,isnull(MoreF9,'') MoreF9,isnull(MoreF10,'') MoreF10,isnull(MoreF11,'') MoreF11,isnull(MoreF12,'') MoreF12,isnull(MoreF13,'') MoreF13,isnull(MoreF14,'') MoreF14,isnull(MoreF15,'') MoreF15 ";
            }
        }

        
        /// <summary>
        /// Records a tag change, then stores the new tags on the candidate. It always returns
        /// success true with an empty Tag list, whatever the two statements affect.
        /// </summary>
        public object AddTag(int candidateId, string tags)
        {
            // Both statements go through this one TDataAccess instance, as two separate
            // ExecuteNonQuery calls.
            LsDataAccess.TDataAccess tdb = new LsDataAccess.TDataAccess();
            string strSQL = "";
            // Commas in tags become semicolons and single quotes are doubled, so "a,b" is written
            // as "a;b" and "O'Neil" as "O''Neil". OldA9901 is copied from the row's current A9901.
            strSQL = "insert into ZPResume_M_Note (LastUser,LastDate,ResumeID,OldA9901,NewA9901) " +
                     " select " + user.UserID + ",getdate(),ID,A9901,'" + tags.Replace(",", ";").Replace("'", "''") + "' from ZPResumeInfo where ID=" + candidateId;
            // The insert must run before the update. If the order were reversed, OldA9901 would
            // capture the new value instead of the old one. If no row has this ID, the SELECT
            // yields nothing and no history row is inserted.
            tdb.ExecuteNonQuery(strSQL);

            // The same comma and quote rewriting is applied, so the stored tags match NewA9901 in
            // the history row. A0117 takes the application clock formatted "yyyy-MM-dd HH:mm",
            // while the history LastDate uses the database's getdate().
            strSQL = "update ZPResumeInfo set A9901='" + tags.Replace(",", ";").Replace("'", "''") + "',A0117='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "' where id=" + candidateId;
            tdb.ExecuteNonQuery(strSQL);

            // The list is created empty and nothing is added to it before it is returned.
            var testlist = new List<SelsaRio.Entity.PageModels.Tag>();
            return new { success = true, result = testlist };

        }
    }
}
