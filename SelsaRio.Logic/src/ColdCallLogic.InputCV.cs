/*
 * Moves résumé drafts from the autosave tables into the live résumé tables, one draft id at a time
 * from cd.ids. The industry, function and folder choices in cd are resolved once before the loop
 * and written only onto résumés that are created from scratch. For each draft, the draft's A0118
 * value decides the path. If an active live résumé has the same value, attachments and content
 * rows are added to that résumé. Otherwise a new résumé row is inserted and its work, education,
 * project, attachment and content rows are copied under the new id. Delete(cd) runs once after the
 * loop, so it sees the id list as pruned by the catch block.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using LsDataAccess;
using System.Data.SqlClient;
using Newtonsoft.Json;
using PribeTor;
using ThoughtWorks.QRCode.Codec;
using System.Drawing.Imaging;
using log4net.Config;
using Tesseract;
using System.Web.Services;

namespace SelsaRio.Logic
{
    public partial class ColdCallLogic : BaseLogic
    {
        /// <summary>
        /// Copies each saved draft in cd.ids into the main résumé tables, then deletes the drafts.
        /// A draft whose copy throws is kept (taken out of cd.ids) and the result reports failure.
        /// </summary>
        public object InputCV(dynamic cd)
        {
            ClearHtml lch = new ClearHtml();
            // One data-access object serves every query in the batch, for all drafts.
            TDataAccess da = new TDataAccess();
            string sql = "";
            string ZY = "";
            string ZW = "";
            string HY = "";
            string HYBM = "";
            string ZYBM = "";
            // Starts true and turns false at the first draft that throws. It never turns back, so
            // a single failure marks the whole batch as failed.
            bool ok = true;
            if (cd != null)
                if (cd.industry != null)
                    foreach (string hy in cd.industry)
                    {
                        // Each pass overwrites the previous one, so only the last entry of
                        // cd.industry is used. An empty or missing list leaves HY and HYBM as "",
                        // and the industry update below is then skipped.
                        HY = hy;
                        HYBM = GlobalView.GetGlobalIndustryMC(hy);
                    }
            if (cd != null)
                if (cd.function != null)
                    foreach (string zy in cd.function)
                    {
                        // As with industry, only the last entry of cd.function survives.
                        ZY = zy;
                        ZYBM = GlobalView.GetGlobalFunctionMC(zy);
                    }
            if (cd != null)
                if (cd.customFolder != null)
                {
                    ZW = (string)cd.customFolder;
                    // The value "10" clears the folder. Any other value whose trimmed length is
                    // above 1 loses its first character, so "F25" becomes "25". A one-character
                    // value such as "7" is kept as it is.
                    if (ZW == "10")
                        ZW = "";
                    else if (ZW.Trim().Length > 1)
                        ZW = ZW.Substring(1);
                }
            // cd and cd.ids must be non-null here. The earlier null checks on cd only guard the
            // optional fields.
            foreach (int r in cd.ids)
            {
                int zpresumeinfoautosave_id = r;
                try
                {
                    //最早保存的简历:有A0118（手机号），对已存在的简历库简历本更新修改,以及简历内容3和简历内容4和其他附件的更新
                    sql = "select id from zpresumeinfo where active=1 and A0118 in ( select A0118 from zpresumeinfoautosave where ID=" + zpresumeinfoautosave_id.ToString() + " and A0118 is not null and A0118<>'')";
                    object objexistenceID = da.ExecuteScalar(sql);
                    if (!Convert.IsDBNull(objexistenceID) && objexistenceID != null)
                    {
                        // The attachments are re-parented from the draft id to the existing
                        // résumé's id. The trailing select @@IDENTITY makes ExecuteScalar return
                        // an identity generated by this insert batch, which is then used as the
                        // attachment id for content 5.
                        sql = "insert ZPResumeInfo_Annex_Other (type,ResumeContentFlag,ZPResumeInfo_ID,FileName,FileType,Annex,Share,CreUser,CreDate,FileSize,Annex1,EncodingType)  select type,ResumeContentFlag," + objexistenceID.ToString() + ",FileName,FileType,Annex,Share,CreUser,CreDate,FileSize,Annex1,EncodingType from ZPResumeInfo_Annex_OtherAutoSave where ZPResumeInfo_ID=" + zpresumeinfoautosave_id.ToString() + "; select @@IDENTITY";
                        object objnewAnnoex_ID = da.ExecuteScalar(sql);
                        // Contents 3, 4 and 5 are copied when the draft has content 5. Without an
                        // inserted attachment row, content 5 is stored with no attachment ids.
                        if (Convert.IsDBNull(objnewAnnoex_ID) || objnewAnnoex_ID == null)
                            objnewAnnoex_ID = "null";
                        object objread5Content = da.ExecuteScalar("select Content from ZPResumeInfo_5AutoSave where ResumeID=" + zpresumeinfoautosave_id.ToString());
                        if (!Convert.IsDBNull(objread5Content) && objread5Content != null)
                        {
                            sql = "insert into zpresumeinfo_3 (ResumeID,Content,TempFlag)  select " + objexistenceID.ToString() + ",content,0 from ZPResumeInfo_3AutoSave where ResumeID=" + zpresumeinfoautosave_id.ToString();
                            da.ExecuteNonQuery(sql);
                            // Content 4 of the existing résumé is filled from the draft's
                            // content-5 table, not from a content-4 draft table.
                            sql = "insert into zpresumeinfo_4 (ResumeID,Content,TempFlag)  select " + objexistenceID.ToString() + ",content,0 from ZPResumeInfo_5AutoSave where ResumeID=" + zpresumeinfoautosave_id.ToString();
                            da.ExecuteNonQuery(sql);
                            sql = " insert into ZPResumeInfo_5 (AnnexOtherID,ResumeID,Content,ResumeAnnexOtherID) values (" + objnewAnnoex_ID.ToString() + "," + objexistenceID.ToString() + ",@Content," + objnewAnnoex_ID.ToString() + ")";
                            SqlCommand cmdcv5QS53 = new SqlCommand(sql);
                            SqlParameter ap = cmdcv5QS53.Parameters.Add("@Content", SqlDbType.Text);
                            // The stored text is first passed through ClearHtml.parsehtml1, and
                            // then every straight apostrophe is replaced with the typographic ’.
                            ap.Value = lch.parsehtml1(objread5Content.ToString()).Replace("'", "’");
                            da.ExecuteNonQuery(cmdcv5QS53);
                        }
                    }
                    else//最早保存的简历，原来简历库里没有简历，直接保存zpresume相关表
                    {
                        #region 简历
                        // The new résumé copies the draft's columns, except CreUser, which is set
                        // to -99. The appended select @@IDENTITY returns the new row's id, and
                        // every child insert below is keyed by that id.
                        sql = "insert into zpresumeinfo (CVType,A0122,A0118,A0101,MPC,F4,F4ID,A0206,A0209,WorkCount,A9901,advantage,A0112,A01099,CVSource,A0102,PX1,A0124,A0103,CreUser,RDate,A0117,Active,Status)  select CVType,A0122,A0118,A0101,MPC,F4,F4ID,A0206,A0209,WorkCount,A9901,advantage,A0112,A01099,CVSource,A0102,PX1,A0124,A0103,-99,RDate,A0117,Active,Status from zpresumeinfoautosave where id=" + zpresumeinfoautosave_id.ToString() + "; select @@IDENTITY";
                        object objnewZPResumeInfoID = da.ExecuteScalar(sql);
                        if (!Convert.IsDBNull(objnewZPResumeInfoID) && objnewZPResumeInfoID != null)
                        {
                            // The SET list is built from whichever of industry, function and
                            // folder were given. Each clause ends with a comma, which is trimmed
                            // off later.
                            string updateZPResumeinfo = "update ZPResumeinfo set ";
                            SqlCommand cmdUpdateZPResumeinfo = new SqlCommand();
                            if (HYBM != "")
                            {
                                updateZPResumeinfo = updateZPResumeinfo + " A0203=@A0203,A02031=@A02031,";
                                // A0203 receives the value from GetGlobalIndustryMC and A02031
                                // receives the raw industry entry. A0204 and A0204BM below follow
                                // the same pattern for function.
                                cmdUpdateZPResumeinfo.Parameters.AddWithValue("@A0203", HYBM ?? "");
                                cmdUpdateZPResumeinfo.Parameters.AddWithValue("@A02031", HY ?? "");
                            }
                            if (ZYBM != "")
                            {
                                updateZPResumeinfo = updateZPResumeinfo + " A0204=@A0204,A0204BM=@A0204BM,";
                                cmdUpdateZPResumeinfo.Parameters.AddWithValue("@A0204", ZYBM ?? "");
                                cmdUpdateZPResumeinfo.Parameters.AddWithValue("@A0204BM", ZY ?? "");
                            }
                            if (ZW != "")
                            {
                                updateZPResumeinfo = updateZPResumeinfo + " folderid=@folderid,";
                                cmdUpdateZPResumeinfo.Parameters.AddWithValue("@folderid", ZW ?? "");
                            }
                            // If nothing was appended, the text still equals the bare prefix and
                            // no update is sent.
                            if (updateZPResumeinfo != "update ZPResumeinfo set ")
                            {
                                // This drops the trailing comma. With only the industry values
                                // set, id 123 gives "update ZPResumeinfo set
                                // A0203=@A0203,A02031=@A02031 where id=123".
                                updateZPResumeinfo = updateZPResumeinfo.Substring(0, updateZPResumeinfo.Length - 1);
                                updateZPResumeinfo = updateZPResumeinfo + " where id=" + objnewZPResumeInfoID.ToString();
                                cmdUpdateZPResumeinfo.CommandText = updateZPResumeinfo;
                                da.ExecuteNonQuery(cmdUpdateZPResumeinfo);
                            }
                        }
                        #endregion
                        #region 简历本从简历副本转化
                        // The child rows are copied only when the insert returned an id, so a
                        // failed résumé insert leaves no orphan children.
                        if (!Convert.IsDBNull(objnewZPResumeInfoID) && objnewZPResumeInfoID != null)
                        {
                            // Work, education and project rows are copied unchanged, except that
                            // ResumeID is switched from the draft id to the new résumé id.
                            sql = "insert into ZPResumeWork (IsCur,ResumeID,YearB,YearE,Company,CompanyID,F4,F4BM,Industry,IndustryBM,F1,F5,Dept)  select IsCur," + objnewZPResumeInfoID.ToString() + ",YearB,YearE,Company,CompanyID,F4,F4BM,Industry,IndustryBM,F1,F5,Dept from ZPResumeWorkAutoSave where ResumeID=" + zpresumeinfoautosave_id.ToString();
                            da.ExecuteNonQuery(sql);

                            sql = "insert into ZPResumeEdu (IsCur,ResumeID,YearB,YearE,School,F1,F2,F2BM,detail,GeneralFlag,F10,F11) select IsCur," + objnewZPResumeInfoID.ToString() + ",YearB,YearE,School,F1,F2,F2BM,detail,GeneralFlag,F10,F11 from ZPResumeEduAutoSave where ResumeID=" + zpresumeinfoautosave_id.ToString();
                            da.ExecuteNonQuery(sql);
                            sql = "insert into ZPResumeProject (ResumeID,YearB,YearE,Project,Title,detail,IsCur) select " + objnewZPResumeInfoID.ToString() + ",YearB,YearE,Project,Title,detail,IsCur from ZPResumeProjectAutoSave where ResumeID=" + zpresumeinfoautosave_id.ToString();
                            da.ExecuteNonQuery(sql);
                            sql = "insert ZPResumeInfo_Annex_Other (type,ResumeContentFlag,ZPResumeInfo_ID,FileName,FileType,Annex,Share,CreUser,CreDate,FileSize,Annex1,EncodingType)  select type,ResumeContentFlag," + objnewZPResumeInfoID.ToString() + ",FileName,FileType,Annex,Share,CreUser,CreDate,FileSize,Annex1,EncodingType from ZPResumeInfo_Annex_OtherAutoSave where ZPResumeInfo_ID=" + zpresumeinfoautosave_id.ToString() + "; select @@IDENTITY";
                            object objnewAnnoex_ID = da.ExecuteScalar(sql);
                            // Unlike the existing-résumé branch, content 3 is copied whether or
                            // not the draft has content 5.
                            sql = "insert into zpresumeinfo_3 (ResumeID,Content,TempFlag)  select " + objnewZPResumeInfoID.ToString() + ",content,0 from ZPResumeInfo_3AutoSave where ResumeID=" + zpresumeinfoautosave_id.ToString();
                            da.ExecuteNonQuery(sql);
                            object objread5Content = da.ExecuteScalar("select Content from ZPResumeInfo_5AutoSave where ResumeID=" + zpresumeinfoautosave_id.ToString());
                            if (!Convert.IsDBNull(objread5Content) && objread5Content != null)
                            {
                                // Content 4 again comes from the content-5 draft table, and only
                                // when that table holds content for the draft.
                                sql = "insert into zpresumeinfo_4 (ResumeID,Content,TempFlag)  select " + objnewZPResumeInfoID.ToString() + ",content,0 from ZPResumeInfo_5AutoSave where ResumeID=" + zpresumeinfoautosave_id.ToString();
                                da.ExecuteNonQuery(sql);
                                // As in the existing-résumé branch, content 5 is stored with no
                                // attachment ids when no attachment row was inserted.
                                if (Convert.IsDBNull(objnewAnnoex_ID) || objnewAnnoex_ID == null)
                                    objnewAnnoex_ID = "null";
                                sql = " insert into ZPResumeInfo_5 (AnnexOtherID,ResumeID,Content,ResumeAnnexOtherID) values (" + objnewAnnoex_ID.ToString() + "," + objnewZPResumeInfoID.ToString() + ",@Content," + objnewAnnoex_ID.ToString() + ")";
                                SqlCommand cmdcv5QS53C = new SqlCommand(sql);
                                SqlParameter apc = cmdcv5QS53C.Parameters.Add("@Content", SqlDbType.Text);
                                // The cleaning step here matches the one for existing résumés:
                                // parsehtml1 first, then the apostrophe swap.
                                apc.Value = lch.parsehtml1(objread5Content.ToString()).Replace("'", "’");
                                da.ExecuteNonQuery(cmdcv5QS53C);
                            }
                        }
                        #endregion
                    }
                }
                catch (Exception)
                {
                    ((Newtonsoft.Json.Linq.JArray)cd.ids).First(t => (int)t == r).Remove();
                    // The failed id has already been taken out of cd.ids, so Delete(cd) keeps that
                    // draft. Rows inserted before the exception are not undone in this method.
                    ok = false;
                }
            }
            // Only the drafts that were copied are left in cd.ids to be deleted.
            Delete(cd);

            // The first element is ok, and the message is chosen from ok. The two empty-string
            // arguments are fixed for every outcome.
            return new c<bool, string, string>(ok, "", ok ? "操作成功" : "操作失败");
        }
    }
}
