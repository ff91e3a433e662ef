/*
 * Maps data rows to document entities, builds a per-user SQL condition on FolderID, and refreshes
 * a stored remark count. GetBasicCandidateByDataRowView copies one row into a document_document
 * and looks up the creator's name in the view returned by GlobalView.GetGlobalA01. ZSFolderAssign
 * turns a user's assigned BM0000 codes into a FolderID prefix condition. It keeps only the last
 * result and its user id in static fields guarded by one lock. UpdateZPZSInfoRemarkCount recounts
 * rows for one ID and writes the number back.
 */
using System;
using System.Data.SqlClient;
using SelsaRio.Logic;
using SelsaRio.Entity;
using BelteRix;

namespace SelsaRio.Logic
{
    class GlobalKnowledge
    {
        /// <summary>
        /// "(1=1)" marks the filter as not built yet. Once ZSFolderAssign replaces it, every later
        /// call for the same user returns the stored value without querying.
        /// </summary>
        public static string _ZSFolderAssign = "(1=1)";
        /// <summary>
        /// Records which user the cached condition was built for, so a call for a different user
        /// rebuilds it.
        /// </summary>
        private static int _ZSFolderAssignUserID;
        /// <summary>
        /// Makes the staleness check, the rebuild and both field writes in ZSFolderAssign happen as
        /// one step. Only one condition is cached, so alternating users each force a new query.
        /// </summary>
        private static readonly object _ZSFolderAssignLock = new object();
        /// <summary>
        /// Download is allowed when iUserID is -99 or equals the row's A0188, and delete is always
        /// false. Fields are filled one by one inside the try. A parse failure, such as an empty
        /// FileSize, stops filling at that point, and the catch returns the partly filled entity.
        /// </summary>
        public static SelsaRio.Entity.Basic.document_document GetBasicCandidateByDataRowView(System.Data.DataRowView drv, System.Data.DataView dvSC, int iUserID)
        {
            SelsaRio.Entity.Basic.document_document oBaseEntity = new SelsaRio.Entity.Basic.document_document();
            try
            {
                bool bDownload = false;
                //只有新建的才可以下载
                if (iUserID == -99)
                {
                    bDownload = true;
                }
                else if (iUserID.ToString() == drv["A0188"].ToString())
                {
                    bDownload = true;
                }

                oBaseEntity.content = "";

                oBaseEntity.dateAdded = drv["CreDate"].ToString();

                
                // The creator name comes from A0101 of the first A01 row matching A0188.
                // chineseName and englishName get the same value, and both stay unset when no row
                // matches.
                System.Data.DataView dvA01 = GlobalView.GetGlobalA01();
                SelsaRio.Entity.Basic.document_user oAddedBy = new SelsaRio.Entity.Basic.document_user();
                oAddedBy.id = Int32.Parse(drv["A0188"].ToString());
                dvA01.RowFilter = "A0188=" + drv["A0188"].ToString();
                if (dvA01.Count > 0)
                {
                    oAddedBy.chineseName = dvA01[0]["A0101"].ToString();
                    oAddedBy.englishName = dvA01[0]["A0101"].ToString();
                }
                oBaseEntity.addedBy = oAddedBy;

                oBaseEntity.external_type = "document";
                // uuidname is the row ID with the prefix "KL", so ID 15 gives "KL15".
                oBaseEntity.uuidname = "KL" + drv["ID"].ToString();
                oBaseEntity.filesize = Int32.Parse(drv["FileSize"].ToString());
                oBaseEntity.originname = drv["Title"].ToString();
                oBaseEntity.id = Int32.Parse(drv["ID"].ToString());


                oBaseEntity.note_count = Int32.Parse(drv["RemarkCount"].ToString());

                oBaseEntity.action = new SelsaRio.Entity.Basic.FileAction()
                {
                    delete = false,
                    download = bDownload
                };


                //是否有版权
                oBaseEntity.nocopyright = Int32.Parse(drv["NoCopyRight"].ToString());
            }
            catch (System.Exception ex)
            {
            }

            return oBaseEntity;
        }

        /// <summary>
        /// 获取知识文件夹查询过滤条件
        /// </summary>
        public static string ZSFolderAssign(int UserID)
        {
          lock (_ZSFolderAssignLock)
          {
            // Rebuilds when nothing is cached yet or the cache belongs to another user. A built
            // condition never equals "(1=1)", because the fallback is " (0=0) " with spaces. After
            // the first build, only a change of user triggers a query.
            if (_ZSFolderAssign == "(1=1)" || _ZSFolderAssignUserID != UserID)
            {
                string strWhere = "";

                // -99 skips the query and falls through to the always-true " (0=0) ".
                if (UserID != -99)
                {
                    LsDataAccess.TDataAccess oDataAccess = new LsDataAccess.TDataAccess();
                    string strSQL = "";
                    strSQL = "select distinct BM0000 from KeyZSFolderAssign where A0188=" + UserID.ToString();
                    SqlDataReader oDataReader = oDataAccess.ExecuteReader(strSQL);
                    while (oDataReader.Read())
                    {
                        if (strWhere == "")
                        {
                            // Each distinct BM0000 becomes a prefix match, ORed into one
                            // parenthesized group. Codes "01" and "0203" give " (FolderID like
                            // '01%' or FolderID like '0203%')".
                            strWhere = " (FolderID like '" + oDataReader["BM0000"] + "%'";
                        }
                        else
                        {
                            strWhere += " or FolderID like '" + oDataReader["BM0000"] + "%'";
                        }
                    }
                    oDataReader.Close();
                    oDataAccess.Close();

                    if (strWhere != "")
                    {
                        strWhere += ")";
                    }
                }

                // A user with no assigned folders gets the same " (0=0) " as -99, so having no
                // assignment means no folder restriction.
                if (strWhere.Trim() == "")
                {
                    strWhere = " (0=0) ";
                }
                _ZSFolderAssign = strWhere;
                _ZSFolderAssignUserID = UserID;
            }
            return _ZSFolderAssign;
          }
        }
        /// <summary>
        /// 更新知识评论数
        /// </summary>
        public static void UpdateZPZSInfoRemarkCount(int iID)
        {
            try
            {
                LsDataAccess.TDataAccess oDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";

                // The count query is run by ExecuteScalar on the next line, and its result is
                // concatenated into the update. If either step throws, the catch ends the method
                // and RemarkCount is left as it was.
                strSQL = "select count(ID) from zpzsinfo_r_n where zsID=" + iID;
                strSQL = "update zpzsinfo set RemarkCount=" + oDataAccess.ExecuteScalar(strSQL) + " where ID=" + iID;
                oDataAccess.ExecuteNonQuery(strSQL);
            }
            catch (Exception ex)
            {
            }
        }
    }
}
