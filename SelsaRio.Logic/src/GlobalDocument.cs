/*
 * Maps rows of document list data into document_document objects, with helpers that turn a list
 * status string into a code, a color and a basic_status record, look up a document title by ID and
 * refresh a stored remark count. GetBasicCandidateByDataRowView reads the row, looks up user names
 * through GlobalView and builds the status with GetBasicStatus. It can also fill folder links from
 * an optional second view. The database helpers build SQL text from integer IDs and run it through
 * LsDataAccess.TDataAccess.
 */
using System;
using System.Linq;
using System.Data;
using SelsaRio.Entity.Basic;
using Tesseract;


namespace SelsaRio.Logic
{
    class GlobalDocument
    {
        /// <summary>
        /// Download is allowed when iUserID is -99 or equals the row's A0188 value, and delete is
        /// always false. Any exception ends the filling early, such as int.Parse on an empty or
        /// DBNull column. The document is then returned with only the fields set so far.
        /// </summary>
        public static document_document GetBasicCandidateByDataRowView(DataRowView drv, DataView dvSC, int iUserID)
        {
            document_document basicDocument = new document_document();
            try
            {
                bool download = false;
                if (iUserID == -99)
                {
                    download = true;
                }
                else
                {
                    if (iUserID.ToString() == drv["A0188"].ToString())
                    {
                        download = true;
                    }
                }
                basicDocument.content = "";
                basicDocument.dateAdded = drv["CreDate"].ToString();
                DataView dtUser = SelsaRio.Logic.GlobalView.GetGlobalA01();
                document_user basicUser = new document_user();
                basicUser.id = int.Parse(drv["A0188"].ToString());
                // Narrows the A01 view to the row matching this A0188. Both name fields take
                // A0101, and they stay unset when no row matches.
                dtUser.RowFilter = "A0188=" + drv["A0188"].ToString();
                if (dtUser.Count > 0)
                {
                    basicUser.chineseName = dtUser[0]["A0101"].ToString();
                    basicUser.englishName = dtUser[0]["A0101"].ToString();
                }
                basicDocument.addedBy = basicUser;
                basicDocument.external_type = "document";
                basicDocument.uuidname = "LS" + drv["ID"].ToString();
                basicDocument.filesize = int.Parse(drv["FileSize"].ToString());
                basicDocument.originname = drv["Title"].ToString();
                basicDocument.id = int.Parse(drv["ID"].ToString());
                basicDocument.note_count = int.Parse(drv["RemarkCount"].ToString());
                basicDocument.action = new FileAction { delete = false, download = download };
                basicDocument.nocopyright = int.Parse(drv["NoCopyRight"].ToString());
                basicDocument.liststatus = GetBasicStatus(drv["liststatus"].ToString());
                if (dvSC != null)
                {
                    // The caller's view keeps this ListID filter after the call, and rows with a
                    // blank FolderID add nothing to folders.
                    dvSC.RowFilter = "ListID=" + drv["ID"].ToString();
                    foreach (DataRowView drvsc in dvSC)
                    {
                        if (drvsc["FolderID"].ToString().Trim() != "")
                        {
                            basicDocument.folders.Add(drvsc["FolderID"].ToString());
                        }
                    }
                }
                basicDocument.foldername = drv["foldername"].ToString();
                if (!Convert.IsDBNull(drv["folderid"]) && (drv["folderid"] != null) && drv["folderid"].ToString() != "")
                {
                    // A folderid of 12 is stored as "112", while DBNull or an empty value leaves
                    // folderid unset.
                    basicDocument.folderid = "1" + drv["folderid"].ToString();
                }

                basicDocument.cvcnt = int.Parse(drv["cvcnt"].ToString());
                // Each of these four lists is copied only when it is not DBNull, so a missing
                // value leaves the field at its default.
                if (!Convert.IsDBNull(drv["IndustryIDList"]) && (drv["IndustryIDList"] != null))
                {
                    basicDocument.industrybm = drv["IndustryIDList"].ToString();
                }
                if (!Convert.IsDBNull(drv["IndustryMCList"]) && (drv["IndustryMCList"] != null))
                {
                    basicDocument.industrymc = drv["IndustryMCList"].ToString();
                }
                if (!Convert.IsDBNull(drv["FunctionIDList"]) && (drv["FunctionIDList"] != null))
                {
                    basicDocument.functionbm = drv["FunctionIDList"].ToString();
                }
                if (!Convert.IsDBNull(drv["FunctionMCList"]) && (drv["FunctionMCList"] != null))
                {
                    basicDocument.functionmc = drv["FunctionMCList"].ToString();
                }
                basicDocument.filepath = drv["filePath"].ToString();
                basicDocument.mapping = int.Parse(drv["Mapping"].ToString());
                basicDocument.mapstyle = int.Parse(drv["MapStyle"].ToString());

                // The maintenance and share lists are read only when mapping is 1. For example,
                // "3, 7," splits into "3", " 7" and "". The blank entry is skipped, and ids 3 and
                // 7 get names from GlobalView. A non-numeric entry makes int.Parse throw, which
                // stops the rest of the mapping.
                if (basicDocument.mapping == 1)
                {
                    string[] strArrayCreUser = drv["MapMaintenanceUser"].ToString().Split(',');
                    foreach (string s in strArrayCreUser)
                    {
                        if (s.Trim() != "")
                        {
                            basicDocument.CreUser.Add(new SelsaRio.Entity.OA.user { id = int.Parse(s.Trim()), name = GlobalView.GetChineseA0101byA0188(s.Trim()) });
                        }
                    }
                    string[] strArrayCShare = drv["MapShareList"].ToString().Split(',');
                    foreach (string s in strArrayCShare)
                    {
                        if (s.Trim() != "")
                        {
                            basicDocument.sharelist.Add(new SelsaRio.Entity.OA.user { id = int.Parse(s.Trim()), name = GlobalView.GetChineseA0101byA0188(s.Trim()) });
                        }
                    }
                    basicDocument.ishare = drv["MapShare"].ToString();
                }
            }
            catch (Exception e)
            {
            }
            return basicDocument;
        }
        /// <summary>
        /// Builds the status record from one raw string. Value and zh_CN keep the input, and en_US
        /// takes the code from GetStatusCode, so an unrecognised status has an empty en_US. The id,
        /// type and is_buildin are the same for every status.
        /// </summary>
        public static SelsaRio.Entity.Basic.basic_status GetBasicStatus(string strStatus)
        {
            SelsaRio.Entity.Basic.basic_status basicStatus = new basic_status();
            basicStatus.code = GetStatusCode(strStatus);
            basicStatus.color = GetStatusColor(strStatus);
            basicStatus.value = strStatus;
            basicStatus.zh_CN = strStatus;
            basicStatus.en_US = basicStatus.code;
            basicStatus.is_buildin = true;
            basicStatus.type = "list_status";
            basicStatus.id = 46;
            return basicStatus;
        }

        /// <summary>
        /// Returns an empty string when strID is not an integer, and in that case no query runs. It
        /// also returns an empty string when no title is found or the title is DBNull.
        /// </summary>
        public static string GetDocumentNameByID(string strID)
        {
            int iID;
            if (!int.TryParse(strID, out iID))
            {
                return "";
            }
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string sqlString = "";
            sqlString = "select Title from zplistinfo where ID=" + iID;
            object o = da.ExecuteScalar(sqlString);
            if (Convert.IsDBNull(o) || o == null)
            {
                o = "";
            }
            return o.ToString();

        }

        /// <summary>
        /// Each status matches either its Chinese label or its English code, and both give the
        /// English code, so "Trial" and its Chinese form both return "Trial". Any other input,
        /// including null, returns an empty string.
        /// </summary>
        public static string GetStatusCode(string strStatus)
        {
            string strCode = "Active";
            if (strStatus == "重点客户" || strStatus == "Key")
            {
                strCode = "Key";
            }
            else if (strStatus == "试单客户" || strStatus == "Trial")
            {
                strCode = "Trial";
            }
            else if (strStatus == "准备签约" || strStatus == "Ready to sign")
            {
                strCode = "Ready to sign";
            }
            else if (strStatus == "电话沟通" || strStatus == "Telephone")
            {
                strCode = "Telephone";
            }
            else if (strStatus == "准备拜访" || strStatus == "visit")
            {
                strCode = "visit";
            }
            else if (strStatus == "无意向" || strStatus == "No intention")
            {
                strCode = "No intention";
            }
            else if (strStatus == "黑名单" || strStatus == "Block")
            {
                strCode = "Block";
            }
            else
            {
                return "";
            }
            return strCode;
        }

        /// <summary>
        /// Unmatched input keeps the default color, the same one that Key and Ready to sign get.
        /// The last branch also catches any status that contains the Chinese substring tested by
        /// IndexOf.
        /// </summary>
        public static string GetStatusColor(string strStatus)
        {
            string strColor = "#86a7ff";
            if (strStatus == "重点客户" || strStatus == "Key")
            {
                strColor = "#86a7ff";
            }
            else if (strStatus == "试单客户" || strStatus == "Trial")
            {
                strColor = "#a9a9a9";
            }
            else if (strStatus == "准备签约" || strStatus == "Ready to sign")
            {
                strColor = "#86a7ff";
            }
            else if (strStatus == "电话沟通" || strStatus == "Telephone")
            {
                strColor = "#ff9300";
            }
            else if (strStatus == "准备拜访" || strStatus == "visit")
            {
                strColor = "#ff9300";
            }
            else if (strStatus == "无意向" || strStatus == "No intention")
            {
                strColor = "#ff9300";
            }
            else if (strStatus == "黑名单" || strStatus == "Block" || strStatus.IndexOf("淘汰") >= 0)
            {
                strColor = "#058dc7";
            }
            return strColor;
        }

        /// <summary>
        /// Recounts the note rows in zplistinfo_r_n for this ListID and writes the count into
        /// zplistinfo.RemarkCount. Failures are ignored, which leaves the stored count unchanged.
        /// </summary>
        public static void UpdateZPListInfoRemarkCount(int iID)
        {
            try
            {
                LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
                string sqlString = "";
                sqlString = "select count(ID) from zplistinfo_r_n where ListID=" + iID;
                // The select runs inside this line, and its scalar result is joined as text into
                // the update statement. The earlier sqlString value is read before it is
                // overwritten.
                sqlString = "update zplistinfo set RemarkCount=" + da.ExecuteScalar(sqlString) + " where ID=" + iID;
                da.ExecuteNonQuery(sqlString);

            }
            catch (Exception e)
            {
            }
        }
    }
}
