/*
 * Feature switches and licence-style rights are read as strings and cached in static fields of
 * this partial class, so each one is looked up only once per process. Most getters read one
 * ParamValue row from ySysParams, keep the trimmed value, and fall back to "0" when the result is
 * null or DBNull. A second group first reads the SystemGUID parameter and sends it to a
 * WebReference.Service1 method; that group catches every exception and stores "0". Each getter
 * treats "-1" as its "not loaded yet" marker. Two getters return fixed strings, and FormatCity
 * turns a two-character place-name prefix back into the full name.
 */
using System;

namespace SelsaRio.Logic
{
    internal partial class GlobalView
    {
        /// <summary>
        /// 根据参数判断是否显示新字段名称的系统
        /// </summary>
        /// <returns></returns>
        public static string GetPNameShowNewFlagParam()
        {
            // The query runs only while the cached field still holds "-1". After the first load,
            // the value comes from memory for the rest of the process, so later edits to
            // ySysParams are not seen. A stored ParamValue of "-1" looks the same as the marker,
            // so in that case the query runs again on every call.
            if (_PNameShowNewFlag == "-1")
            {
                // Nothing here catches exceptions, so a failed connection or query reaches the
                // caller. The field then stays at "-1", and the next call tries the load again.
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='PNameShowNewFlag'";
                // Convert.IsDBNull is false for a null reference, so the explicit null test is
                // also needed before ToString. Both a DBNull column value and a null result end up
                // in the "0" branch.
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    // Trim removes padding, so a stored " 1 " is cached as "1" and callers can
                    // compare against plain digits. An empty or blank ParamValue is cached as ""
                    // rather than "0", because only null and DBNull reach the else branch.
                    _PNameShowNewFlag = objReturn.ToString().Trim();
                }
                else
                {
                    // Once written, "0" differs from the marker, so a missing parameter is also
                    // remembered and is not queried again.
                    _PNameShowNewFlag = "0";
                }
            }
            // The raw cached string is returned unchanged. Callers decide what counts as on,
            // because the method never converts it to a boolean.
            return _PNameShowNewFlag;
        }
        public static string GetOpenCVShowRemarkAllFlagParam()
        {
            // This value is fixed: there is no database read and no cache field, so changing
            // ySysParams has no effect on what this method returns.
            return "0";
        }
        public static string GetNewProNotNullFlagParam()
        {
            // Uses the same load-once sequence as the getter above, keyed on the NewProNotNullFlag
            // row and cached in _NewProNotNullFlag. Any value other than the marker, including "",
            // blocks further queries.
            if (_NewProNotNullFlag == "-1")
            {
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                // The ParamName literal must match the row name exactly as stored. If it does not
                // match, no value comes back and the cache settles on "0".
                strSQL = "select ParamValue from ySysParams where ParamName='NewProNotNullFlag'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _NewProNotNullFlag = objReturn.ToString().Trim();
                }
                else
                {
                    _NewProNotNullFlag = "0";
                }
            }
            return _NewProNotNullFlag;
        }
        public static string GetAIAssistantFlagParam()
        {
            // Loads the AIAssistantFlag row once into _AIAssistantFlag. Query errors propagate and
            // leave the marker, so a later call retries; a successful read, or a missing row, is
            // kept for good.
            if (_AIAssistantFlag == "-1")
            {
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='AIAssistantFlag'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _AIAssistantFlag = objReturn.ToString().Trim();
                }
                else
                {
                    _AIAssistantFlag = "0";
                }
            }
            return _AIAssistantFlag;
        }
        public static string GetChatGPTFlagParam()
        {
            // Same pattern, keyed on the parameter named in the query below and cached in
            // _ChatGPTFlag. The result is trimmed but otherwise passed through, so a value like
            // "yes" reaches callers as-is.
            if (_ChatGPTFlag == "-1")
            {
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='ChatGPTFlag'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _ChatGPTFlag = objReturn.ToString().Trim();
                }
                else
                {
                    _ChatGPTFlag = "0";
                }
            }
            return _ChatGPTFlag;
        }

        /// <summary>
        /// This answer comes from the remote service, not from a stored flag. The SystemGUID
        /// parameter is read from ySysParams and passed to GetAllNetRight, and the string that call
        /// returns becomes the cached value.
        /// </summary>
        public static string GetAllNetFlagParam()
        {
            // The whole load sits inside try/catch, so any exception from the query, from
            // constructing the service proxy, or from the remote call ends in "0" instead of
            // propagating.
            try
            {
                if (_AllNetFlag == "-1")
                {
                    LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                    string strSQL = "";
                    strSQL = "select paramvalue from ysysparams where paramname='SystemGUID'";
                    object objReturn = lobjDA.ExecuteScalar(strSQL);
                    // The GUID must be non-null, non-DBNull and not exactly "". A whitespace-only
                    // value passes this test. Here the GUID is sent untrimmed, while the other
                    // service-backed getters below trim it first.
                    if (!Convert.IsDBNull(objReturn) && objReturn != null && objReturn.ToString() != "")
                    {
                        WebReference.Service1 lobjLG = new WebReference.Service1();
                        // The service result is stored without trimming or a null check. A
                        // returned "-1" would leave the marker in place, and the remote call would
                        // happen again on the next request.
                        _AllNetFlag = lobjLG.GetAllNetRight(objReturn.ToString());
                    }
                    else
                    {
                        _AllNetFlag = "0";
                    }
                }
                return _AllNetFlag;
            }
            catch (Exception exp)
            {
                // Unlike the plain table getters, a failure here is cached. Writing "0" makes
                // every later call return "0" without retrying the database or the service for the
                // life of the process.
                _AllNetFlag = "0";
                return "0";
            }
        }
        public static string GetNewProMoneyNotNullFlagParam()
        {
            // The ParamName queried is NewProMoneyNotNull, without the Flag suffix that the field
            // name carries. Code that looks up or renames the row must use this exact string.
            if (_NewProMoneyNotNullFlag == "-1")
            {
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='NewProMoneyNotNull'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _NewProMoneyNotNullFlag = objReturn.ToString().Trim();
                }
                else
                {
                    _NewProMoneyNotNullFlag = "0";
                }
            }
            return _NewProMoneyNotNullFlag;
        }
        public static string GetProjectWXFlagParam()
        {
            // Loads the ProjectWXFlag row once into _ProjectWXFlag. A NULL ParamValue and an
            // absent row both give "0", while an empty string is kept as "".
            if (_ProjectWXFlag == "-1")
            {
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='ProjectWXFlag'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _ProjectWXFlag = objReturn.ToString().Trim();
                }
                else
                {
                    _ProjectWXFlag = "0";
                }
            }
            return _ProjectWXFlag;
        }

        public static string GetAssignDetailFlagParam()
        {
            // Reads the AssignDetailFlag row on first use only. The method has no try/catch, so a
            // database failure is thrown to the caller instead of being turned into "0".
            if (_AssignDetailFlag == "-1")
            {
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='AssignDetailFlag'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _AssignDetailFlag = objReturn.ToString().Trim();
                }
                else
                {
                    _AssignDetailFlag = "0";
                }
            }
            return _AssignDetailFlag;
        }
        /// <summary>
        /// 城市进行转换，城市转换
        /// </summary>
        /// <param name="strCity"></param>
        /// <returns></returns>
        public static string FormatCity(string strCity)
        {
            // Expands a fixed set of two-character prefixes to full place names by exact
            // comparison. For example, "马鞍" becomes "马鞍山" and "呼和" becomes "呼和浩特". Any other input
            // is returned unchanged, including a full name such as "马鞍山" or a prefix with
            // surrounding spaces. Null also passes through, because comparing null with a string
            // literal is simply false.
            try
            {
                // Because this is an else-if chain, at most one replacement happens. Every result
                // is three or four characters long and every key is two, so passing the output
                // back in returns it unchanged.
                if (strCity == "黑龙")
                {
                    strCity = "黑龙江";
                }
                else if (strCity == "马鞍")
                {
                    strCity = "马鞍山";
                }
                else if (strCity == "秦皇")
                {
                    strCity = "秦皇岛";
                }
                else if (strCity == "石家")
                {
                    strCity = "石家庄";
                }
                else if (strCity == "驻马")
                {
                    strCity = "驻马店";
                }
                else if (strCity == "哈尔")
                {
                    strCity = "哈尔滨";
                }
                else if (strCity == "牡丹")
                {
                    strCity = "牡丹江";
                }
                else if (strCity == "佳木")
                {
                    strCity = "佳木斯";
                }
                else if (strCity == "连云")
                {
                    strCity = "连云港";
                }
                else if (strCity == "张家")
                {
                    strCity = "张家港";
                }
                else if (strCity == "井冈")
                {
                    strCity = "井冈山";
                }
                else if (strCity == "景德")
                {
                    strCity = "景德镇";
                }
                else if (strCity == "攀枝")
                {
                    strCity = "攀枝花";

                }
                else if (strCity == "呼和")
                {
                    // These later keys expand by two characters instead of one: "呼和", "乌鲁", "香格"
                    // and "齐齐" each gain a two-character suffix.
                    strCity = "呼和浩特";
                }
                else if (strCity == "乌鲁")
                {
                    strCity = "乌鲁木齐";
                }
                else if (strCity == "香格")
                {
                    strCity = "香格里拉";
                }
                else if (strCity == "齐齐")
                {
                    strCity = "齐齐哈尔";
                }
                // Matching is case- and whitespace-sensitive and needs the whole string. An input
                // longer than two characters that merely starts with a key, such as "马鞍市", is not
                // rewritten.
                return strCity;
            }
            catch(Exception exp)
            {
               return strCity;
            }
        }
        public static string GetAllXiaoxiznFlagParam()
        {
            // This getter is table-backed: it reads the AllXiaoxiznFlag row from ySysParams. It
            // does not contact the service, unlike GetXiaoxiznFlagParam below, and the two use
            // separate cache fields.
            if (_AllXiaoxiznFlag == "-1")
            {
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='AllXiaoxiznFlag'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _AllXiaoxiznFlag = objReturn.ToString().Trim();
                }
                else
                {
                    _AllXiaoxiznFlag = "0";
                }
            }
            return _AllXiaoxiznFlag;
        }


        /// <summary>
        /// 根据参数判断是否显示新的字段“小蜜XZN分析”
        /// </summary>
        /// <returns></returns>
        public static string GetXiaoxiznFlagParam()
        {
            // Only one return sits after the try/catch, so both the normal path and the exception
            // path return whatever _XiaoxiznFlag ends up holding.
            try
            {
                if (_XiaoxiznFlag == "-1")
                {
                    LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                    string strSQL = "";
                    strSQL = "select paramvalue from ysysparams where paramname='SystemGUID'";
                    object objReturn = lobjDA.ExecuteScalar(strSQL);
                    // A missing, NULL or empty SystemGUID skips the remote call entirely and
                    // caches "0". The GUID is trimmed before it is sent.
                    if (!Convert.IsDBNull(objReturn) && objReturn != null && objReturn.ToString() != "")
                    {
                        WebReference.Service1 lobjLG = new WebReference.Service1();
                        // The value comes from the service's GetCVAnalysisType call, not from a
                        // ySysParams row. It is stored exactly as returned.
                        _XiaoxiznFlag = lobjLG.GetCVAnalysisType(objReturn.ToString().Trim());
                    }
                    else
                    {
                        _XiaoxiznFlag = "0";
                    }
                }
            }
            catch (Exception exp)
            {
                // Any exception, including one thrown after the GUID was read, stores "0"
                // permanently for this process.
                _XiaoxiznFlag = "0";
            }
            return _XiaoxiznFlag;
        }
        public static string GetAIBigRightFlagParam()
        {
            try
            {
                // Follows the same service-backed sequence as the getter above, but asks
                // GetAIBigRight. The result is cached in _AIBigRightFlag and also falls back to
                // "0" on a blank GUID or an exception.
                if (_AIBigRightFlag == "-1")
                {
                    LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                    string strSQL = "";
                    strSQL = "select paramvalue from ysysparams where paramname='SystemGUID'";
                    object objReturn = lobjDA.ExecuteScalar(strSQL);
                    if (!Convert.IsDBNull(objReturn) && objReturn != null && objReturn.ToString() != "")
                    {
                        WebReference.Service1 lobjLG = new WebReference.Service1();
                        // Only the first successful or failed attempt talks to the service. Later
                        // calls return the stored string while it differs from "-1".
                        _AIBigRightFlag = lobjLG.GetAIBigRight(objReturn.ToString().Trim());
                    }
                    else
                    {
                        _AIBigRightFlag = "0";
                    }
                }
            }
            catch (Exception exp)
            {
                _AIBigRightFlag = "0";
            }
            return _AIBigRightFlag;
        }
        /// <summary>
        /// 根据参数判断是否显示新的记事小蜜的记事列表
        /// </summary>
        /// <returns></returns>
        public static string GetNoteListRightFlagParam()
        {
            try
            {
                // The right comes from GetNoteListRight, but a "0" answer can then be overridden
                // by a local check on zpresumeinfo before anything is cached.
                if (_NoteListRightFlag == "-1")
                {
                    LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                    string strSQL = "";
                    strSQL = "select paramvalue from ysysparams where paramname='SystemGUID'";
                    object objReturn = lobjDA.ExecuteScalar(strSQL);
                    if (!Convert.IsDBNull(objReturn) && objReturn != null && objReturn.ToString() != "")
                    {
                        WebReference.Service1 lobjLG = new WebReference.Service1();
                        _NoteListRightFlag = lobjLG.GetNoteListRight(objReturn.ToString().Trim());
                    }
                    else
                    {
                        _NoteListRightFlag = "0";
                    }
                    // This fallback runs whenever the value is exactly "0", whether the service
                    // returned it or the GUID was missing. Any other service answer skips the
                    // fallback.
                    if (_NoteListRightFlag == "0")
                    {
                        //没有权限时，判断2025年1月1日之前是否有记事，没有，则显示
                        strSQL = "select  top 1 id from zpresumeinfo where rdate<'2025-01-01'";
                        // The same data-access object and SQL variable are reused. "top 1" means
                        // one matching id is enough to show that a record before the query's fixed
                        // cutoff exists. If none exists, the value becomes "1". So a database
                        // whose records all fall after the cutoff gets "1" even though the service
                        // said "0", while a database with one earlier record keeps "0".
                        object oRtn = lobjDA.ExecuteScalar(strSQL);
                        if (Convert.IsDBNull(oRtn) || oRtn == null)
                        { _NoteListRightFlag = "1"; }
                    }
                }
            }
            catch (Exception exp)
            {
                // An exception from the service call or from the fallback query leaves "0" cached.
                // The override to "1" therefore happens only when both steps finish.
                _NoteListRightFlag = "0";
            }
            return _NoteListRightFlag;
        }
        public static string GetAIReportRightFlagParam()
        {
            try
            {
                // Service-backed like the getters above, using GetAIReportRight with the trimmed
                // SystemGUID. The first outcome, whether the service answer or "0", is held in
                // _AIReportRightFlag.
                if (_AIReportRightFlag == "-1")
                {
                    LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                    string strSQL = "";
                    strSQL = "select paramvalue from ysysparams where paramname='SystemGUID'";
                    object objReturn = lobjDA.ExecuteScalar(strSQL);
                    // The empty-string test is made on the untrimmed value, so a GUID of spaces
                    // passes this check and is then sent to the service trimmed to "".
                    if (!Convert.IsDBNull(objReturn) && objReturn != null && objReturn.ToString() != "")
                    {
                        WebReference.Service1 lobjLG = new WebReference.Service1();
                        _AIReportRightFlag = lobjLG.GetAIReportRight(objReturn.ToString().Trim());
                    }
                    else
                    {
                        _AIReportRightFlag = "0";
                    }
                }
            }
            catch (Exception exp)
            {
                _AIReportRightFlag = "0";
            }
            return _AIReportRightFlag;
        }
        public static string GetAIRobotRightFlagParam()
        {
            try
            {
                // Asks GetAIRobotRight once per process. Because the catch stores "0", a temporary
                // service outage at first use keeps the right at "0" until the process restarts.
                if (_AIRobotRightFlag == "-1")
                {
                    LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                    string strSQL = "";
                    strSQL = "select paramvalue from ysysparams where paramname='SystemGUID'";
                    object objReturn = lobjDA.ExecuteScalar(strSQL);
                    if (!Convert.IsDBNull(objReturn) && objReturn != null && objReturn.ToString() != "")
                    {
                        WebReference.Service1 lobjLG = new WebReference.Service1();
                        _AIRobotRightFlag = lobjLG.GetAIRobotRight(objReturn.ToString().Trim());
                    }
                    else
                    {
                        _AIRobotRightFlag = "0";
                    }
                }
            }
            catch (Exception exp)
            {
                _AIRobotRightFlag = "0";
            }
            return _AIRobotRightFlag;
        }
        public static string GetAISoundRightFlagParam()
        {
            try
            {
                // Asks GetAISoundRight once and caches the result in _AISoundRightFlag. A missing
                // SystemGUID row gives "0" without creating the service proxy.
                if (_AISoundRightFlag == "-1")
                {
                    LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                    string strSQL = "";
                    strSQL = "select paramvalue from ysysparams where paramname='SystemGUID'";
                    object objReturn = lobjDA.ExecuteScalar(strSQL);
                    if (!Convert.IsDBNull(objReturn) && objReturn != null && objReturn.ToString() != "")
                    {
                        WebReference.Service1 lobjLG = new WebReference.Service1();
                        _AISoundRightFlag = lobjLG.GetAISoundRight(objReturn.ToString().Trim());
                    }
                    else
                    {
                        _AISoundRightFlag = "0";
                    }
                }
            }
            catch (Exception exp)
            {
                _AISoundRightFlag = "0";
            }
            return _AISoundRightFlag;
        }
        public static string GetCVAnalysisFlagParam()
        {
            // This getter is table-backed, reading the CVAnalysisFlag row. It is independent of
            // GetXiaoxiznFlagParam, which gets its value from the service's GetCVAnalysisType
            // call.
            if (_CVAnalysisFlag == "-1")
            {
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='CVAnalysisFlag'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _CVAnalysisFlag = objReturn.ToString().Trim();
                }
                else
                {
                    _CVAnalysisFlag = "0";
                }
            }
            return _CVAnalysisFlag;
        }
        public static string GetDemoSystemFlagParam()
        {
            if (_DemoSystemFlag == "-1")
            {
                // The row queried is named DemoSystem, without a Flag suffix, and is cached in
                // _DemoSystemFlag. The first read decides the value for the whole process.
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='DemoSystem'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _DemoSystemFlag = objReturn.ToString().Trim();
                }
                else
                {
                    _DemoSystemFlag = "0";
                }
            }
            return _DemoSystemFlag;
        }
        public static string GetAutoSaveSJFlagParam()
        {
            if (_AutoSaveSJFlag == "-1")
            {
                // Loads the AutoSaveSJFlag row once. The trimmed text is kept exactly, so "1",
                // "01" and "true" are three different cached values that callers must interpret.
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='AutoSaveSJFlag'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _AutoSaveSJFlag = objReturn.ToString().Trim();
                }
                else
                {
                    _AutoSaveSJFlag = "0";
                }
            }
            return _AutoSaveSJFlag;
        }
        public static string GetAIMoreFlagParam()
        {
            if (_AIMoreFlag == "-1")
            {
                // Reads AIMoreFlag from ySysParams on first use. A database error escapes to the
                // caller and leaves the marker so the next call retries.
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='AIMoreFlag'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _AIMoreFlag = objReturn.ToString().Trim();
                }
                else
                {
                    _AIMoreFlag = "0";
                }
            }
            return _AIMoreFlag;
        }
        public static string GetKPITypeShowFlagParam()
        {
            // This is also fixed: every call returns "1", and there is no cache field or query
            // behind it.
            return "1";
        }
        /// <summary>
        /// 根据参数判断是否需要全局查询联系人功能的系统
        /// </summary>
        /// <returns></returns>
        public static string GetCompanyAllFindFlagParam()
        {
            if (_CompanyAllFindFlag == "-1")
            {
                // Loads the CompanyAllFindFlag row into its own cache field. A missing row and a
                // NULL value both give "0".
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='CompanyAllFindFlag'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _CompanyAllFindFlag = objReturn.ToString().Trim();
                }
                else
                {
                    _CompanyAllFindFlag = "0";
                }
            }
            return _CompanyAllFindFlag;
        }

        /// <summary>
        /// 是否需要显示“发票批次管理”
        /// </summary>
        /// <returns></returns>
        public static string GetInvoiceAdminFlagParam()
        {
            if (_InvoiceAdminFlag == "-1")
            {
                // Reads InvoiceAdminFlag once. Since only "-1" triggers a query, a value already
                // loaded stays in effect even if the row is later changed.
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='InvoiceAdminFlag'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _InvoiceAdminFlag = objReturn.ToString().Trim();
                }
                else
                {
                    _InvoiceAdminFlag = "0";
                }
            }
            return _InvoiceAdminFlag;
        }
        /// <summary>
        /// 根据参数判断是否客服按片区分配职位，还是只能看一片区的职位
        /// </summary>
        /// <returns></returns>
        public static string GetClientFTAreaFlagParam()
        {
            if (_ClientFTAreaFlag == "-1")
            {
                // Loads ClientFTAreaFlag on first call and trims it. Exceptions are not caught
                // here, unlike the service-backed getters.
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='ClientFTAreaFlag'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _ClientFTAreaFlag = objReturn.ToString().Trim();
                }
                else
                {
                    _ClientFTAreaFlag = "0";
                }
            }
            return _ClientFTAreaFlag;
        }

        /// <summary>
        /// 根据参数判断是否可以使用“一键生成高级分配”的系统
        /// </summary>
        /// <returns></returns>
        public static string GetHighAssignFlagParam()
        {
            if (_HighAssignFlag == "-1")
            {
                // Reads the HighAssignFlag row. It is independent of HighAssignFlag1 below: each
                // has its own row and its own cache field, so one can be "1" while the other is
                // "0".
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='HighAssignFlag'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _HighAssignFlag = objReturn.ToString().Trim();
                }
                else
                {
                    _HighAssignFlag = "0";
                }
            }
            return _HighAssignFlag;
        }
        public static string GetHighAssignFlag1Param()
        {
            if (_HighAssignFlag1 == "-1")
            {
                // Same pattern for the separate HighAssignFlag1 row, cached in _HighAssignFlag1.
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='HighAssignFlag1'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _HighAssignFlag1 = objReturn.ToString().Trim();
                }
                else
                {
                    _HighAssignFlag1 = "0";
                }
            }
            return _HighAssignFlag1;
        }
        /// <summary>
        /// 根据参数判断是否显示“KeyRFM”菜单的系统
        /// </summary>
        /// <returns></returns>
        public static string GetKeyRFMFlagParam()
        {
            if (_KeyRFMFlag == "-1")
            {
                // The ParamName is KeyRFM, while the cache field is _KeyRFMFlag. Only the literal
                // in the query has to match the stored row.
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='KeyRFM'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _KeyRFMFlag = objReturn.ToString().Trim();
                }
                else
                {
                    _KeyRFMFlag = "0";
                }
            }
            return _KeyRFMFlag;
        }
        /// <summary>
        /// 根据参数判断是否显示“公司信息受阅情况”是客户的系统
        /// </summary>
        /// <returns></returns>
        public static string GetCompanyTipFlagParam()
        {
            if (_CompanyTipFlag == "-1")
            {
                // Loads CompanyTipFlag once. Blank text is cached as "" rather than "0", so a
                // check of != "0" would treat a blank row as set.
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='CompanyTipFlag'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _CompanyTipFlag = objReturn.ToString().Trim();
                }
                else
                {
                    _CompanyTipFlag = "0";
                }
            }
            return _CompanyTipFlag;
        }
        /// <summary>
        /// 是否需要自动收发邮件，是个别客户才需要，销售SZ专用
        /// </summary>
        /// <returns></returns>
        public static string GetAutoEmailFlagParam()
        {
            if (_AutoEmailFlag == "-1")
            {
                // Reads AutoEmailFlag on first use and keeps the trimmed value for the rest of the
                // process.
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='AutoEmailFlag'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _AutoEmailFlag = objReturn.ToString().Trim();
                }
                else
                {
                    _AutoEmailFlag = "0";
                }
            }
            return _AutoEmailFlag;
        }
        /// <summary>
        /// 是否需要转人为发送后，需要F4
        /// </summary>
        /// <returns></returns>
        public static string GetCVSentF4FlagParam()
        {
            if (_CVSentF4Flag == "-1")
            {
                // Loads CVSentF4Flag once. Both the no-value case and the NULL case settle on "0".
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='CVSentF4Flag'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _CVSentF4Flag = objReturn.ToString().Trim();
                }
                else
                {
                    _CVSentF4Flag = "0";
                }
            }
            return _CVSentF4Flag;
        }

        /// <summary>
        /// 电话长度是否不限制
        /// </summary>
        /// <returns></returns>
        public static string GetPhoneLengthFlagParam()
        {
            if (_PhoneLengthFlag == "-1")
            {
                // Reads PhoneLengthFlag into _PhoneLengthFlag. A failure in the query is thrown to
                // the caller without changing the cache.
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='PhoneLengthFlag'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _PhoneLengthFlag = objReturn.ToString().Trim();
                }
                else
                {
                    _PhoneLengthFlag = "0";
                }
            }
            return _PhoneLengthFlag;
        }
        /// <summary>
        /// TT00140695根据参数判断是否显示新职位的所有菜单系统
        /// </summary>
        /// <returns></returns>
        public static string GetNewProject3FlagParam()
        {
            if (_NewProject3Flag == "-1")
            {
                // Loads NewProject3Flag once. The cached string is shared by every caller in the
                // process, because the field is static.
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='NewProject3Flag'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _NewProject3Flag = objReturn.ToString().Trim();
                }
                else
                {
                    _NewProject3Flag = "0";
                }
            }
            return _NewProject3Flag;
        }
        /// <summary>
        /// 根据参数判断是否显示“KeyCFM”菜单的系统
        /// </summary>
        /// <returns></returns>
        public static string GetKeyCFMFlagParam()
        {
            if (_KeyCFMFlag == "-1")
            {
                // The ParamName is KeyCFM, which parallels KeyRFM above. Each has its own cache
                // field and its own query.
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='KeyCFM'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _KeyCFMFlag = objReturn.ToString().Trim();
                }
                else
                {
                    _KeyCFMFlag = "0";
                }
            }
            return _KeyCFMFlag;
        }
        /// <summary>
        /// 根据参数判断是否按客户文件夹方式对简历进行分类存储的系统，还是按推荐职位进行分类存储的系统
        /// </summary>
        /// <returns></returns>
        public static string GetCustomerFolderFlagParam()
        {
            if (_CustomerFolderFlag == "-1")
            {
                // Reads CustomerFolderFlag on first call. As with the other table getters, "0"
                // stands in for a missing or NULL value.
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='CustomerFolderFlag'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _CustomerFolderFlag = objReturn.ToString().Trim();
                }
                else
                {
                    _CustomerFolderFlag = "0";
                }
            }
            return _CustomerFolderFlag;
        }
        /// <summary>
        /// 根据参数判断是否显示候选人面试通知的系统
        /// </summary>
        /// <returns></returns>
        public static string GetRCOfferOnboardFlagParam()
        {
            if (_RCOfferOnboardFlag == "-1")
            {
                // Loads RCOfferOnboardFlag once and trims it before caching.
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='RCOfferOnboardFlag'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _RCOfferOnboardFlag = objReturn.ToString().Trim();
                }
                else
                {
                    _RCOfferOnboardFlag = "0";
                }
            }
            return _RCOfferOnboardFlag;
        }
        /// <summary>
        /// 根据参数判断是否简历录入重复检查的系统
        /// </summary>
        /// <returns></returns>
        public static string GetInputCVRepeatFlagParam()
        {
            if (_InputCVRepeatFlag == "-1")
            {
                // Reads InputCVRepeatFlag. Both the field and the ParamName are spelled the same,
                // so the row must carry exactly this name.
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='InputCVRepeatFlag'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _InputCVRepeatFlag = objReturn.ToString().Trim();
                }
                else
                {
                    _InputCVRepeatFlag = "0";
                }
            }
            return _InputCVRepeatFlag;
        }
        /// <summary>
        /// //根据参数判断是否显示培训菜单的技术
        /// </summary>
        /// <returns></returns>
        public static string GetTrainingShhowFlagParam()
        {
            if (_TrainingShhowFlag == "-1")
            {
                // The spelling TrainingShhowFlag is used both in the query and in the field. A row
                // named differently would not be found and the value would fall back to "0".
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='TrainingShhowFlag'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _TrainingShhowFlag = objReturn.ToString().Trim();
                }
                else
                {
                    _TrainingShhowFlag = "0";
                }
            }
            return _TrainingShhowFlag;
        }
        /// <summary>
        /// 根据参数判断是否记事发票保存在桌面的技术
        /// </summary>
        /// <returns></returns>
        public static string GetDestopInvoiceFlagParam()
        {
            if (_DestopInvoiceFlag == "-1")
            {
                // Loads the DestopInvoiceFlag row, spelled as in the query, once per process.
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='DestopInvoiceFlag'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _DestopInvoiceFlag = objReturn.ToString().Trim();
                }
                else
                {
                    _DestopInvoiceFlag = "0";
                }
            }
            return _DestopInvoiceFlag;
        }

        /// <summary>
        /// 根据参数判断是否显示“PPCRM管理”菜单的系统
        /// </summary>
        /// <returns></returns>
        public static string GetPPCRMFlagParam()
        {
            if (_PPCRMFlag == "-1")
            {
                // Reads PPCRMFlag on first call and caches the trimmed text.
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='PPCRMFlag'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _PPCRMFlag = objReturn.ToString().Trim();
                }
                else
                {
                    _PPCRMFlag = "0";
                }
            }
            return _PPCRMFlag;
        }
        /// <summary>
        /// 根据参数判断是否显示“回元收益相关记事”系统
        /// </summary>
        /// <returns></returns>
        public static string GetHYSYDReamrkFlagParam()
        {
            if (_HYSYDReamrkFlag == "-1")
            {
                // Loads the HYSYDReamrkFlag row, spelled exactly as in the query, into
                // _HYSYDReamrkFlag.
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='HYSYDReamrkFlag'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _HYSYDReamrkFlag = objReturn.ToString().Trim();
                }
                else
                {
                    _HYSYDReamrkFlag = "0";
                }
            }
            return _HYSYDReamrkFlag;
        }
        /// <summary>
        /// 根据参数判断是否专业不能为空的系统
        /// </summary>
        /// <returns></returns>
        public static string GetLanguageIsNotNullFlagParam()
        {
            if (_LanguageIsNotNullFlag == "-1")
            {
                // The row queried is LanguageIsNotNull, without the Flag suffix, while the cache
                // field is _LanguageIsNotNullFlag.
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='LanguageIsNotNull'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _LanguageIsNotNullFlag = objReturn.ToString().Trim();
                }
                else
                {
                    _LanguageIsNotNullFlag = "0";
                }
            }
            return _LanguageIsNotNullFlag;
        }
        /// <summary>
        /// 根据参数判断是否显示新的网站搜候选人，不是批量导入，要显示文件夹的技术
        /// </summary>
        /// <returns></returns>
        public static string GetNewWebListFolderShowParam()
        {
            if (_NewWebListFolderShow == "-1")
            {
                // The row name NewWebListFolderShow and the field name match without a Flag
                // suffix. The value is loaded once and trimmed.
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='NewWebListFolderShow'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _NewWebListFolderShow = objReturn.ToString().Trim();
                }
                else
                {
                    _NewWebListFolderShow = "0";
                }
            }
            return _NewWebListFolderShow;
        }
        /// <summary>
        /// 根据参数判断是否显示约谈记录的系统
        /// </summary>
        /// <returns></returns>
        public static string GetMCRecordFlagParam()
        {
            if (_MCRecordFlag == "-1")
            {
                // Reads MCRecordFlag once. Uncaught database errors leave the marker so a later
                // call can retry.
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='MCRecordFlag'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _MCRecordFlag = objReturn.ToString().Trim();
                }
                else
                {
                    _MCRecordFlag = "0";
                }
            }
            return _MCRecordFlag;
        }
        /// <summary>
        /// 根据参数判断是否优先保存阿里云CRX上的Url
        /// </summary>
        /// <returns></returns>
        public static string GetCRXSaveUrlFlagParam()
        {
            if (_CRXSaveUrlFlag == "-1")
            {
                // Loads CRXSaveUrlFlag on first use. A NULL ParamValue is treated the same as a
                // missing row.
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='CRXSaveUrlFlag'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _CRXSaveUrlFlag = objReturn.ToString().Trim();
                }
                else
                {
                    _CRXSaveUrlFlag = "0";
                }
            }
            return _CRXSaveUrlFlag;
        }
        /// <summary>
        /// //根据参数判断是否显示领英自动搜索的系统
        /// </summary>
        /// <returns></returns>
        public static string GetLinkedinAutoFlagParam()
        {
            if (_LinkedinAutoFlag == "-1")
            {
                // Reads the parameter named in the query below into _LinkedinAutoFlag and keeps it
                // for the process lifetime.
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='LinkedinAutoFlag'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _LinkedinAutoFlag = objReturn.ToString().Trim();
                }
                else
                {
                    _LinkedinAutoFlag = "0";
                }
            }
            return _LinkedinAutoFlag;
        }
        /// <summary>
        /// 根据参数判断是否显示CRX中上传上来的简历，客户是否关注title
        /// </summary>
        /// <returns></returns>
        public static string GetCVAttentionedFlagParam()
        {
            if (_CVAttentionedFlag == "-1")
            {
                // Loads CVAttentionedFlag once and trims surrounding whitespace before caching.
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='CVAttentionedFlag'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _CVAttentionedFlag = objReturn.ToString().Trim();
                }
                else
                {
                    _CVAttentionedFlag = "0";
                }
            }
            return _CVAttentionedFlag;
        }
        /// <summary>
        /// 根据参数判断是否需要修改该是否有效状态参数，
        /// 因为需要对某个职位互掐和未知的简历进行修改索引，更改简历状态，重新匹配状态
        /// 2023-12-21
        /// </summary>
        /// <returns></returns>
        public static string GetChangePStatusFlagParam()
        {
            if (_ChangePStatusFlag == "-1")
            {
                // Reads ChangePStatusFlag on first call. A later edit to the row takes effect only
                // in a new process, because the cached value is never reset here.
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='ChangePStatusFlag'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _ChangePStatusFlag = objReturn.ToString().Trim();
                }
                else
                {
                    _ChangePStatusFlag = "0";
                }
            }
            return _ChangePStatusFlag;
        }
        /// <summary>
        /// 根据参数判断是否有“打开日志文件~watchdog”的菜单
        /// 2023-12-22
        /// </summary>
        /// <returns></returns>
        public static string GetCallCheckFlagParam()
        {
            if (_CallCheckFlag == "-1")
            {
                // Loads CallCheckFlag once. Both the absent case and the NULL case give "0".
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='CallCheckFlag'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _CallCheckFlag = objReturn.ToString().Trim();
                }
                else
                {
                    _CallCheckFlag = "0";
                }
            }
            return _CallCheckFlag;
        }
        /// <summary>
        /// 根据参数判断是否导出职位XLSX文件
        /// 2023-12-25
        /// </summary>
        /// <returns></returns>
        public static string GetExportProExcelFlagParam()
        {
            if (_ExportProExcelFlag == "-1")
            {
                // Reads ExportProExcelFlag into its cache field on first use.
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='ExportProExcelFlag'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _ExportProExcelFlag = objReturn.ToString().Trim();
                }
                else
                {
                    _ExportProExcelFlag = "0";
                }
            }
            return _ExportProExcelFlag;
        }

        /// <summary>
        /// TT00187112根据参数判断是否显示BM职位的技术
        /// </summary>
        /// <returns></returns>
        public static string GetFunctionBMFlagParam()
        {
            if (_FunctionBMFlag == "-1")
            {
                // Loads FunctionBMFlag once. As in every table-backed getter, the result is
                // whatever trimmed text the row holds.
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='FunctionBMFlag'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _FunctionBMFlag = objReturn.ToString().Trim();
                }
                else
                {
                    _FunctionBMFlag = "0";
                }
            }
            return _FunctionBMFlag;
        }
        /// <summary>
        /// 根据参数判断入职通知是否从16楼根据方式2的技术
        /// </summary>
        /// <returns></returns>
        public static string GetRYTZF16_2FlagParam()
        {
            if (_RYTZF16_2Flag == "-1")
            {
                // Reads the RYTZF16_2Flag row. The underscore and digits are part of the exact
                // ParamName that must match.
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='RYTZF16_2Flag'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _RYTZF16_2Flag = objReturn.ToString().Trim();
                }
                else
                {
                    _RYTZF16_2Flag = "0";
                }
            }
            return _RYTZF16_2Flag;
        }
        /// <summary>
        /// 根据参数判断是否需要显示“项目联系电话”的系统
        /// </summary>
        /// <returns></returns>
        public static string GetInProjectPhoneFlagParam()
        {
            if (_InProjectPhoneFlag == "-1")
            {
                // Loads InProjectPhoneFlag once into _InProjectPhoneFlag, with "0" when no value
                // is returned and any query exception left to the caller.
                LsDataAccess.TDataAccess lobjDA = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='InProjectPhoneFlag'";
                object objReturn = lobjDA.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(objReturn) && objReturn != null)
                {
                    _InProjectPhoneFlag = objReturn.ToString().Trim();
                }
                else
                {
                    _InProjectPhoneFlag = "0";
                }
            }
            return _InProjectPhoneFlag;
        }
    }
}
