/*
 * Reads single fields and whole candidate records from zpresumeinfo by numeric id, builds
 * Candidate and status page models from them, and writes derived data back to the résumé tables.
 * Every query is built by concatenating the id into the SQL text, so the string-id lookups first
 * pass the id through IsPlainNumber and return "" when it fails or when no value comes back. The
 * write methods catch and discard their exceptions, so callers get no signal when a step fails.
 * UpdateZPResumeInfoAnnexResumeID ends by calling UpdateZPResumeInfoAnnexCount, so AnnexCount is
 * recounted after attachments are moved.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity.PageModels;
using LsDataAccess;
using PribeTor;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 人选通公用化接口
    /// </summary>
    partial class GlobalCandidate
    {
        #region 简历内容相关获取

        /// <summary>
        /// 判断ID是否为纯数字,避免拼接到SQL中
        /// </summary>
        /// <param name="strID"></param>
        /// <returns></returns>
        private static bool IsPlainNumber(string strID)
        {
            // long.TryParse with its default integer style accepts an optional leading sign, so
            // "-5" and "0012" both pass, while "12a", "" and numbers beyond the range of long
            // fail. A null strID throws from Trim instead of returning false.
            long lID;
            return long.TryParse(strID.Trim(), out lID);
        }

        /// <summary>
        /// 通过ID获取对应的行业
        /// </summary>
        /// <param name="strID"></param>
        /// <returns></returns>
        public static string GetResumeIndustryByID(string strID)
        {
            // An id that is not a plain number returns "" before any database work is done.
            if (!IsPlainNumber(strID))
            {
                return "";
            }

            TDataAccess objDataAccess = new TDataAccess();
            string strSql = "";

            // isnull turns a NULL A0203 into '' on the server. The check below still turns a
            // DBNull or null result into "", so the method returns "" in every no-value case.
            strSql = "select isnull(A0203,'') from zpresumeinfo where ID=" + strID.ToString();

            Object objValue = objDataAccess.ExecuteScalar(strSql);

            //5 对返回值进行解析
            if (Convert.IsDBNull(objValue) || objValue == null)
            {
                objValue = "";
            }

            // The caller always gets a string, never null.
            return objValue.ToString();

        }

        /// <summary>
        /// 通过ID获取对应的专业
        /// </summary>
        /// <param name="strID"></param>
        /// <returns></returns>
        public static string GetResumeFunctionByID(string strID)
        {
            if (!IsPlainNumber(strID))
            {
                return "";
            }

            TDataAccess objDataAccess = new TDataAccess();
            string strSql = "";

            // The same pattern as the lookup above, reading the A0204 column. It also relies on
            // isnull for NULL values and on the check below for a missing row.
            strSql = "select isnull(A0204,'') from zpresumeinfo where ID=" + strID.ToString();

            Object objValue = objDataAccess.ExecuteScalar(strSql);

            //5 对返回值进行解析
            if (Convert.IsDBNull(objValue) || objValue == null)
            {
                objValue = "";
            }

            return objValue.ToString();

        }

        /// <summary>
        /// 通过id列表ID获取对应的名称,便于显示
        /// </summary>
        /// <param name="strID"></param>
        /// <returns></returns>
        public static string GetListNameByID(string strID)
        {
            if (!IsPlainNumber(strID))
            {
                return "";
            }

            TDataAccess objDataAccess = new TDataAccess();
            string strSql = "";

            // Title is selected without isnull, so a NULL title reaches the DBNull check below and
            // becomes "".
            strSql = "select Title from zplistinfo where ID=" + strID.ToString();

            Object objValue = objDataAccess.ExecuteScalar(strSql);

            //5 对返回值进行解析
            if (Convert.IsDBNull(objValue) || objValue == null)
            {
                objValue = "";
            }

            return objValue.ToString();

        }

        /// <summary>
        /// 通过id获取简历Mobile
        /// </summary>
        /// <param name="strID"></param>
        /// <returns></returns>
        public static string GetResumeMobileByID(string strID)
        {
            if (!IsPlainNumber(strID))
            {
                return "";
            }

            TDataAccess objDataAccess = new TDataAccess();
            string strSql = "";

            // A0118 is read raw, so a NULL value or an unknown id both come back as "".
            strSql = "select A0118 from zpresumeinfo where ID=" + strID.ToString();

            Object objValue = objDataAccess.ExecuteScalar(strSql);

            //5 对返回值进行解析
            if (Convert.IsDBNull(objValue) || objValue == null)
            {
                objValue = "";
            }

            return objValue.ToString();

        }

        /// <summary>
        /// 通过id获取简历Email
        /// </summary>
        /// <param name="strID"></param>
        /// <returns></returns>
        public static string GetResumeEMailByID(string strID)
        {
            if (!IsPlainNumber(strID))
            {
                return "";
            }

            TDataAccess objDataAccess = new TDataAccess();
            string strSql = "";

            // Same shape as the A0118 lookup, reading A0122.
            strSql = "select A0122 from zpresumeinfo where ID=" + strID.ToString();

            Object objValue = objDataAccess.ExecuteScalar(strSql);

            //5 对返回值进行解析
            if (Convert.IsDBNull(objValue) || objValue == null)
            {
                objValue = "";
            }

            return objValue.ToString();

        }

        /// <summary>
        /// 通过id获取简历来源CVSource
        /// </summary>
        /// <param name="strID"></param>
        /// <returns></returns>
        public static string GetResumeCVSourceByID(string strID)
        {
            if (!IsPlainNumber(strID))
            {
                return "";
            }

            TDataAccess objDataAccess = new TDataAccess();
            string strSql = "";

            // Returns CVSource as stored, with no mapping. NULL or an unknown id gives "".
            strSql = "select CVSource from zpresumeinfo where ID=" + strID.ToString();

            Object objValue = objDataAccess.ExecuteScalar(strSql);

            //5 对返回值进行解析
            if (Convert.IsDBNull(objValue) || objValue == null)
            {
                objValue = "";
            }

            return objValue.ToString();

        }

        /// <summary>
        /// 通过id获取简历学历
        /// </summary>
        /// <param name="strID"></param>
        /// <returns></returns>
        public static string GetResumeXLByID(string strID)
        {
            if (!IsPlainNumber(strID))
            {
                return "";
            }

            TDataAccess objDataAccess = new TDataAccess();
            string strSql = "";

            // A0124 is returned as its stored text. The same column fills education in
            // GetCandidateByID.
            strSql = "select A0124 from zpresumeinfo where ID=" + strID.ToString();

            Object objValue = objDataAccess.ExecuteScalar(strSql);

            //5 对返回值进行解析
            if (Convert.IsDBNull(objValue) || objValue == null)
            {
                objValue = "";
            }

            return objValue.ToString();

        }

        /// <summary>
        /// 根据ID 返回对应的Candidate
        /// </summary>
        /// <param name="iID"></param>
        /// <returns></returns>
        public static Candidate GetCandidateByID(int iID)
        {
            // iID is an int, so it is concatenated without the IsPlainNumber check that the string
            // lookups need.
            TDataAccess objDataAccess = new TDataAccess();
            string strSql = "";

            // The count columns and A01099 are wrapped in isnull(...,0), so the int.Parse calls
            // below see "0" instead of an empty string when the database holds NULL.
            strSql = "select ID,A0101,A0103,A0112,A0124,isnull(A01099,0) A01099,CVStatus,A0203,A0204,A0206,F4,isnull(WorkCount,0) WorkCount,A0118,A0122,CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,isnull(ProCnt,0) ProCnt,isnull(SCCount,0) SCCount from zpresumeinfo where ID=" + iID.ToString();

            DataSet objDataSet = objDataAccess.ExecuteWithQuery(strSql);

            Candidate objPage;

            // The Candidate is created before rows are read. For an id with no row, the result is
            // a Candidate with only id and type set.
            objPage = new Candidate();

            objPage.id = iID;
            objPage.type = "candidate";

            #region

            DataView objDataView = objDataSet.Tables[0].DefaultView;

            // Each matching row overwrites the same objPage. If more than one row matched, the
            // last row processed would win.
            foreach (DataRowView objDataRowView in objDataView)
            {
                // One try covers the whole row. If a parse throws midway, for example when CreUser
                // is not an integer, the fields set before it stay filled and the later ones
                // (tags, counts, current) stay at their defaults.
                try
                {
                    objPage.chineseName = objDataRowView["A0101"].ToString();
                    objPage.englishName = "";
                    objPage.dateOfBirth = objDataRowView["A0103"].ToString();

                    Tree objTree = new Tree();
                    objTree.label = objDataRowView["A0112"].ToString();
                    objPage.city = objTree;

                    var objOption = new Option();

                    objOption.type = "education_background";
                    objOption.zh_CN = objDataRowView["A0124"].ToString();
                    objOption.value = objDataRowView["A0124"].ToString();
                    objPage.education = objOption;                                  
                    // A01099 defaults to 0 in the query, so a NULL salary shows as "0", not "".
                    objPage.annualSalary = objDataRowView["A01099"].ToString();

                    objOption = new Option();

                    objOption.zh_CN = objDataRowView["CVStatus"].ToString();
                    objOption.value = objDataRowView["CVStatus"].ToString();
                    objPage.status = objOption;

                    objTree = new Tree();
                    objTree.label = objDataRowView["A0203"].ToString();
                    // The industry tree carries only its label. Its id is fixed at "1", and
                    // likewise the function option gets id 1 below.
                    objTree.id = "1"; ;
                    objPage.industry = objTree;

                    objOption = new Option();
                    objOption.zh_CN = objDataRowView["A0204"].ToString();
                    objOption.id = 1;
                    objOption.name = objDataRowView["A0204"].ToString();
                    objPage.function = objOption;

                    objPage.title = objDataRowView["A0206"].ToString();

                    company objFrom = new company();
                    objFrom.type = "normal";
                    objFrom.name = objDataRowView["F4"].ToString();
                    objPage.company = objFrom;

                    objPage.mobile = objDataRowView["A0118"].ToString();
                    objPage.email = objDataRowView["A0122"].ToString();

                    if (!Convert.IsDBNull(objDataRowView["CreUser"]) && objDataRowView["CreUser"] != null)
                    {
                        // Owner details come from the user view returned by
                        // GlobalView.GetGlobalA01, filtered on A0188 equal to the CreUser value.
                        DataView objDataView_CreUser = GlobalView.GetGlobalA01();
                        Owner objOwner = new Owner();
                        objOwner.id = int.Parse(objDataRowView["CreUser"].ToString());

                        objDataView_CreUser.RowFilter = "A0188=" + objDataRowView["CreUser"].ToString();
                        // When no user row matches, owner still gets the numeric id but keeps its
                        // name fields unset.
                        if (objDataView_CreUser.Count > 0)
                        {
                            objOwner.chineseName = objDataView_CreUser[0]["A0101"].ToString();
                            // Both name fields receive the same A0101 value from the user row.
                            objOwner.englishName = objDataView_CreUser[0]["A0101"].ToString();
                        }

                        objPage.owner = objOwner;
                    }

                    string selectedTag = objDataRowView["A9901"].ToString();

                    // Tags are stored as one ';'-separated string. For example, "Java; SQL;;"
                    // yields the two tags "Java" and "SQL", and empty or blank pieces are skipped.
                    foreach (var item in selectedTag.Split(';'))
                    {
                        if (item.Trim() != "")
                        {
                            objPage.tags.Add(item.Trim().Replace(";", ""));
                        }
                    }

                    // AnnexCount and ProCnt default to 0 in the query, so int.Parse only fails
                    // here if the column holds a non-integer.
                    objPage.attachment_count = int.Parse(objDataRowView["AnnexCount"].ToString());

                    objPage.shortlist_count = int.Parse(objDataRowView["ProCnt"].ToString());

                    // current repeats title (A0206) and company (F4) as a current-employment entry
                    // tied back to the candidate id.
                    current objCurrent = new current();
                    objCurrent.title = objDataRowView["A0206"].ToString();

                    client objClient = new client();
                    objClient.name = objDataRowView["F4"].ToString();
                    objCurrent.client = objClient;
                    objCurrent.is_current = true;
                    objCurrent.candidate_id = objPage.id;

                    objPage.current = objCurrent;


                    // experience_count stays a string copied from WorkCount, unlike note_count,
                    // which is parsed to int on the next line.
                    objPage.experience_count = objDataRowView["WorkCount"].ToString();
                    objPage.note_count = int.Parse(objDataRowView["RemarkCount"].ToString());

                    objPage.lastUpdate = objDataRowView["A0117"].ToString();

                    objPage.type = "candidate";

                }
                catch (Exception ex)
                {
                }
            }

            #endregion

            return objPage;

        }

        /// <summary>
        /// 根据ID 返回对应的Candidate
        /// </summary>
        /// <param name="iID"></param>
        /// <returns></returns>
        public static Candidate GetCandidateByIDForCRX(int iID)
        {
            // A reduced form of GetCandidateByID that selects fewer columns. Education, status,
            // industry, function, tags and counts stay at their Candidate defaults.
            TDataAccess objDataAccess = new TDataAccess();
            string strSql = "";

            Candidate objPage = new Candidate();

            objPage.id = iID;
            objPage.type = "candidate";

            // CreUser appears twice in the select list. Reading the column by name below takes one
            // of them.
            strSql = "select ID,A0101,A0206,F4,CreUser,A0117,isnull(F4ID,0) F4ID,A0118,A0122,CreUser,LastRemark from zpresumeinfo where ID=" + iID.ToString();

            DataSet objDataSet = objDataAccess.ExecuteWithQuery(strSql);

            #region

            DataView objDataView = objDataSet.Tables[0].DefaultView;

            // As in GetCandidateByID, an unknown id leaves only id and type set, and any exception
            // inside the row leaves the remaining fields unset.
            foreach (DataRowView objDataRowView in objDataView)
            {
                try
                {
                    objPage.chineseName = objDataRowView["A0101"].ToString();
                    objPage.englishName = "";
                    objPage.title = objDataRowView["A0206"].ToString();

                    company objFrom = new company();
                    objFrom.type = "normal";
                    objFrom.name = objDataRowView["F4"].ToString();
                    objPage.company = objFrom;

                    objPage.mobile = objDataRowView["A0118"].ToString();
                    objPage.email = objDataRowView["A0122"].ToString();

                    // As in GetCandidateByID, owner stays unset when CreUser is NULL.
                    if (!Convert.IsDBNull(objDataRowView["CreUser"]) && objDataRowView["CreUser"] != null)
                    {
                    DataView objDataView_CreUser = GlobalView.GetGlobalA01();
                    Owner objOwner = new Owner();
                    objOwner.id = int.Parse(objDataRowView["CreUser"].ToString());

                    objDataView_CreUser.RowFilter = "A0188=" + objDataRowView["CreUser"].ToString();
                    if (objDataView_CreUser.Count > 0)
                    {
                        objOwner.chineseName = objDataView_CreUser[0]["A0101"].ToString();
                        objOwner.englishName = objDataView_CreUser[0]["A0101"].ToString();
                    }

                    objPage.owner = objOwner;
                    }

                    current objCurrent = new current();
                    objCurrent.title = objDataRowView["A0206"].ToString();

                    client objClient = new client();
                    objClient.name = objDataRowView["F4"].ToString();
                    objCurrent.client = objClient;
                    objCurrent.is_current = true;
                    objCurrent.candidate_id = objPage.id;

                    objPage.current = objCurrent;

                    objPage.lastUpdate = objDataRowView["A0117"].ToString();

                    objPage.type = "candidate";

                    // lastNote is assigned only when LastRemark has a value, so a NULL remark
                    // leaves whatever default Candidate gives lastNote.
                    if (!Convert.IsDBNull(objDataRowView["LastRemark"]) && objDataRowView["LastRemark"] != null)
                    {
                        objPage.lastNote = objDataRowView["LastRemark"].ToString();
                    }


                }
                catch (Exception ex)
                {
                }
            }

            #endregion

            return objPage;

        }

        /// <summary>
        /// 返回标签名称列表
        /// </summary>
        /// <param name="strA9901"></param>
        /// <returns></returns>
        public static List<string> GetTagsList(string strA9901)
        {
            // Uses the same ';' splitting as the tag loop in GetCandidateByID. For example, "A;;B
            // ; " gives ["A", "B"], and a null strA9901 throws from Split.
            List<string> tagsList = new List<string>();

            string selectedTag = strA9901;

            foreach (var item in selectedTag.Split(';'))
            {
                if (item.Trim() != "")
                {
                    tagsList.Add(item.Trim().Replace(";", ""));
                }
            }

            return tagsList;
        }

        #endregion

        #region 候选人状态

        /// <summary>
        /// Builds a status object from a status text. code and color come from GetStatusCode and
        /// GetStatusColor, and the raw text fills value and zh_CN.
        /// </summary>
        public static basic_status GetBasicStatus(string strStatus)
        {
            basic_status status = new basic_status();

            status.code = GetStatusCode(strStatus);

            status.color = GetStatusColor(strStatus);

            status.value = strStatus;
            status.zh_CN = strStatus;
            // en_US reuses the computed code rather than a separate translation.
            status.en_US = status.code;

            status.is_buildin = true;

            status.type = "candidate_status";

            // Every status built here gets the same fixed id, 46, and is marked built-in.
            status.id = 46; 

            return status;
        }

        #endregion

        #region 简历数据更改相关

        /// <summary>
        /// 更新简历附件数
        /// </summary>
        /// <param name="iID"></param>
        public static void UpdateZPResumeInfoAnnexCount(int iID)
        {
            // Any failure is swallowed and leaves AnnexCount as it was.
            try
            {
                TDataAccess objDataAccess = new TDataAccess();

                string strSql = "";

                strSql = "select count(ID) from zpresumeinfo_annex_other where ZPResumeInfo_ID=" + iID;
                // The count query runs while the update text is being built, and its result is
                // pasted in. For example, 3 rows in zpresumeinfo_annex_other gives "update
                // zpresumeinfo set AnnexCount=3 where ID=…".
                strSql = "update zpresumeinfo set AnnexCount=" + objDataAccess.ExecuteScalar(strSql) + " where ID=" + iID;

                objDataAccess.ExecuteNonQuery(strSql);
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// 更新简历附件数
        /// </summary>
        /// <param name="iID"></param>
        public static void UpdateZPResumeInfoAnnexCountAutoSave(int iID)
        {
            try
            {
                TDataAccess objDataAccess = new TDataAccess();

                string strSql = "";

                // The same recount as UpdateZPResumeInfoAnnexCount, but against the AutoSave
                // attachment and résumé tables.
                strSql = "select count(ID) from zpresumeinfo_annex_otherAutoSave where ZPResumeInfo_ID=" + iID;
                strSql = "update zpresumeinfoAutoSave set AnnexCount=" + objDataAccess.ExecuteScalar(strSql) + " where ID=" + iID;

                objDataAccess.ExecuteNonQuery(strSql);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 更新简历附件表
        /// </summary> 
        /// <param name="iID"></param>
        public static void UpdateZPResumeInfoAnnexResumeID(int iID, string attachments, bool IsModify, int UserID)
        {
            // attachments is a comma-separated list of ids. Each numeric item is treated as a
            // temporary résumé id whose attachments and related rows are moved onto résumé iID.
            TDataAccess objDataAccess = new TDataAccess();
            string strSQL = "";

            string strSQlIDArr = attachments;

            // The Split runs outside the per-item try, so a null attachments string throws to the
            // caller. Each item has its own try, so one failing item does not stop the others.
            foreach (var item in strSQlIDArr.Split(','))
            {
                try
                {
                    // Blank or non-numeric items, such as "abc" in "123,abc", are skipped.
                    if (item.Trim() != "" && IsPlainNumber(item))
                    {
                        if (IsModify)
                        {
                            if (item.Trim().Length >= 8)
                            {
                                // In modify mode only items of eight or more digits are treated as
                                // temporary résumé ids, and shorter numbers are skipped. The
                                // newest attachment this user made under the temporary id is the
                                // one re-pointed to iID.
                                strSQL = "select max(id) from ZPResumeInfo_Annex_Other  where zpresumeinfo_id=" + item + " and creuser=" + UserID.ToString();
                                object objID = objDataAccess.ExecuteScalar(strSQL);

                                // When no attachment exists for that temporary id and user, "0" is
                                // used, so the update that follows targets id 0.
                                if (Convert.IsDBNull(objID) || objID == null)
                                {
                                    objID = "0";
                                }

                                //1 记录到附件表
                                strSQL = " update ZPResumeInfo_Annex_Other set ResumeContentFlag=0,zpresumeinfo_id=" + iID.ToString() + " where id=" + objID.ToString();

                                //删除和此简历相关的对象
                                strSQL = strSQL + " delete from ZPResumeInfo_Annex where zpresumeinfo_id=" + item;

                                strSQL = strSQL + " update ZPResumeInfo_5 set resumeid=" + iID.ToString() + " where resumeid=" + item;

                                // The attachment update, the delete and the ZPResumeInfo_5 update
                                // are sent as one batch in a single call.
                                objDataAccess.ExecuteNonQuery(strSQL);


                                //5 记录到简历操作记录表当中
                                strSQL = " update ZPResumeInfo_4 set TempFlag=0,resumeid=" + iID.ToString() + " where resumeid=" + item;
                                // Modify mode moves ZPResumeInfo_4 rows and clears their TempFlag,
                                // but does not touch ZPResumeInfo_3 or
                                // ZPResumeInfo_Annex_TempFile, which the other branch moves.
                                objDataAccess.ExecuteNonQuery(strSQL);
                            }

                        }
                        else
                        {
                            // Without IsModify there is no length limit: every numeric item is
                            // processed, whatever its number of digits.
                            strSQL = "select max(id) from ZPResumeInfo_Annex_Other  where zpresumeinfo_id=" + item + " and creuser=" + UserID.ToString();
                            object objID = objDataAccess.ExecuteScalar(strSQL);

                            if (Convert.IsDBNull(objID) || objID == null)
                            {
                                objID = "0";
                            }

                            //1 记录到附件表
                            strSQL = " update ZPResumeInfo_Annex_Other set zpresumeinfo_id=" + iID.ToString() + " where id=" + objID.ToString();

                            //移动和此简历相关的对象
                            strSQL = strSQL + " update ZPResumeInfo_Annex set zpresumeinfo_id=" + iID.ToString() + " where zpresumeinfo_id=" + item;

                            strSQL = strSQL + " update ZPResumeInfo_5 set resumeid=" + iID.ToString() + " where resumeid=" + item;

                            // Three statements again go in one batch. The ZPResumeInfo_3, TempFile
                            // and ZPResumeInfo_4 moves below are separate calls, so a failure
                            // between them leaves some tables re-pointed and others not.
                            objDataAccess.ExecuteNonQuery(strSQL);

                            //5 记录到简历操作记录表当中
                            strSQL = " update ZPResumeInfo_3 set resumeid=" + iID.ToString() + ",TempFlag=0 where resumeid=" + item;
                            objDataAccess.ExecuteNonQuery(strSQL);

                            strSQL = "update ZPResumeInfo_Annex_TempFile set ZPResumeInfo_ID=" + iID.ToString() + " where ZPResumeInfo_ID=" + item;
                            objDataAccess.ExecuteNonQuery(strSQL);

                            strSQL = " update ZPResumeInfo_4 set resumeid=" + iID.ToString() + ",TempFlag=0 where resumeid=" + item;
                            objDataAccess.ExecuteNonQuery(strSQL);
                        }
                    }
                }
                catch (Exception Ex)
                {

                }

            }


            // The recount runs once after all items, including when some items failed or none were
            // numeric.
            UpdateZPResumeInfoAnnexCount(iID);

        }


        /// <summary>
        /// 插入简历教育结构
        /// </summary> 
        /// <param name="iResumeID"></param>
        public static void InsertZPResumeEdu(int iResumeID, string strCVSource)
        {
            //结构化简历内容至数据库中，方便检索使用
            try
            {
                // Parses the stored résumé content into zpresumeedu rows and fills advantage on
                // zpresumeinfo. Any exception, including from the parsers, is swallowed.
                TDataAccess objDataAccess = new TDataAccess();

                string strSQL = "";
                string strInsertSQL = "";

                strSQL = "select Content from ZPResumeInfo_3 where ResumeID=" + iResumeID.ToString();
                // When the résumé has no ZPResumeInfo_3 content, or the value is NULL, nothing is
                // parsed or written.
                object objValue = objDataAccess.ExecuteScalar(strSQL);

                if (Convert.IsDBNull(objValue) == false && objValue != null)
                {

                    ClearHtml objClearHtml = new ClearHtml();
                    // The content is passed through ClearHtml.parsehtml before parsing, and that
                    // result replaces objValue for every later step.
                    objValue = objClearHtml.parsehtml(objValue.ToString());

                    FlagFoxmailResumeAnanly objFlagFoxmailResumeAnanly = new FlagFoxmailResumeAnanly();
                    ArrayList objArrayList = new ArrayList();

                    // The source name picks the parser by exact, case-sensitive match. "liepin"
                    // and "51job" have their own parsers, and any other value, including "Liepin"
                    // or "", uses the generic GetEducationalExperience.
                    if (strCVSource == "liepin")
                    {
                        objArrayList = objFlagFoxmailResumeAnanly.GetEducationalExperienceForLiepin(objValue.ToString(), 0, false, "");
                    }
                    else if (strCVSource == "51job")
                    {
                        objArrayList = objFlagFoxmailResumeAnanly.GetEducationalExperienceFor51job(objValue.ToString());
                    }
                    else
                    { 
                        objArrayList = objFlagFoxmailResumeAnanly.GetEducationalExperience(objValue.ToString(), 0);
                    }

                    // Each list element is cast to TWork. A different element type throws, which
                    // the outer catch swallows, and then no rows are inserted.
                    foreach (TWork objTWork in objArrayList)
                    {
                        // Each TWork becomes one insert statement, appended to a single batch.
                        // strCompany goes to School, strDept to F1 and strTitle to F2, and single
                        // quotes are doubled, so O'Neil is stored as O'Neil. Only strBegin and
                        // strEnd get a null fallback.
                        strInsertSQL = strInsertSQL + " insert into zpresumeedu (ResumeID,YearB,YearE,School,F1,F2,Detail) values (" + iResumeID.ToString() + ",'" + (objTWork.strBegin ?? "").Replace("'", "''") + "','" + (objTWork.strEnd ?? "").Replace("'", "''") + "','" + objTWork.strCompany.Replace("'", "''") + "','" + objTWork.strDept.Replace("'", "''") + "','" + objTWork.strTitle.Replace("'", "''") + "','" + objTWork.strDetail.Replace("'", "''") + "')";
                    }

                    // An empty list yields no statement. Existing zpresumeedu rows for the résumé
                    // are not removed here, so each call adds its rows to whatever is already
                    // stored.
                    if (strInsertSQL != "")
                    {
                        objDataAccess.ExecuteNonQuery(strInsertSQL);
                    }


                    //更新个人优点特点信息
                    {
                        // The self-evaluation step runs even when no education rows were found,
                        // and it parses the same HTML-cleared content.
                        string strAdvantage = objFlagFoxmailResumeAnanly.GetSelfEvaluation(objValue.ToString());

                        // A blank result leaves the existing advantage value in zpresumeinfo
                        // unchanged.
                        if (strAdvantage.Trim() != "")
                        {
                            strSQL = "update zpresumeinfo set advantage='" + strAdvantage.Replace("'", "''") + "' where id=" + iResumeID.ToString();
                            objDataAccess.ExecuteNonQuery(strSQL);
                        }

                    }

                }
            }
            catch (Exception)
            {

            }


        }
        #endregion


    }
}
