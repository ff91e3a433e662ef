/*
 * Sets the relationship title on one department resume row, mirrors the reverse title onto the
 * linked resume's row, and builds a resume tree list through LoadDeptResumeTreeMore.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelsaRio.UI.Model;
using System.Data;
using SelsaRio.Entity;
using SelsaRio;
using LsDataAccess;

namespace SelsaRio.Logic
{
    public partial class BasicLogic : BaseLogic
    {
        #region 人才画像
        /// <summary>
        /// Sets Titles on the row matching resumeid and bm0000. If that row has an OtherResumeID,
        /// it also writes the reverse title on the linked row whose OtherResumeID points back here.
        /// </summary>
        public object ModifyDeptResumeNote(dynamic data)
        {
            TDataAccess tda = new TDataAccess();

            string relationship = Convert.ToString((object)data.relationship).Replace("'", "''");
            long resumeId = Convert.ToInt64((object)data.resumeid);
            string bm = Convert.ToString((object)data.bm).Replace("'", "''");

            string sql = "update BM_ResumeAll set Titles='" + relationship + "' where resumeid=" + resumeId + " and bm0000='" + bm + "'";
            tda.ExecuteNonQuery(sql);

            sql = "select OtherResumeID from BM_ResumeAll where resumeid=" + resumeId + " and bm0000='" + bm + "'";
            var ids = tda.ExecuteScalar(sql);
            // The mirror update is skipped when the lookup returns null or a database null.
            if (!Convert.IsDBNull(ids) && ids != null)
            {
                // For example, 上级 here becomes 下级 on the linked row and vice versa; any other
                // title is copied unchanged.
                string newTitle = data.relationship;
                if (newTitle == "上级")
                {
                    newTitle = "下级";
                }
                else if (newTitle == "下级")
                {
                    newTitle = "上级";
                }

                sql = "update BM_ResumeAll set Titles='" + (newTitle ?? "").Replace("'", "''") + "' where resumeid=" + ids.ToString() + " and OtherResumeID=" + resumeId;
                tda.ExecuteNonQuery(sql);
            }
            // With a link of 42 and title 上级, data is "42(上级)"; with no link, the id part is
            // empty.
            return new { flag = true, message = "", desc = "成功", data = ids + "(" + data.relationship + ")" };
        }
        #endregion
        public List<TreeMore> GetDeptResumeTreeMore(int ResumeID, int PResumeID)
        {
            List<TreeMore> tree = new List<TreeMore>();

            // The loader fills the list passed in, which is then returned as filled.
            LoadDeptResumeTreeMore(ResumeID, PResumeID, tree);

            return tree;
        }
    }
}
