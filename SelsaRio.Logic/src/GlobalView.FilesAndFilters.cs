/*
 * Loads configuration values from the ySysParams table on demand, one static getter per parameter
 * name, and keeps each result in a static string field of GlobalView so the database is asked only
 * once per value. A lookup getter treats "-1" in its field as "not loaded yet". On that first call
 * it creates a TDataAccess, runs a scalar select of ParamValue for its fixed ParamName, trims the
 * text and stores it, or stores "0" when the result is null or DBNull. Later calls return the
 * stored string directly. The getters do not depend on one another and can be called in any order;
 * GetAIOtherFilterFlagParam is the one that does no lookup at all.
 */
using System;
using System.Data;
using System.Linq;

namespace SelsaRio.Logic
{
    partial class GlobalView
    {
        /// <summary>
        /// Returns the trimmed ParamValue of the 'UpBigFileFlag' row. It queries only while its
        /// field still holds the "-1" marker and afterwards serves the stored string, with "0" when
        /// the row yields no value.
        /// </summary>
        public static string GetUpBigFileFlagParam()
        {
            // "-1" is the not-loaded marker. A stored ParamValue that trims to "-1" is therefore
            // cached as "-1", and every later call runs the query again instead of using the
            // cache.
            if (_UpBigFileFlag == "-1")
            {
                // A fresh TDataAccess is created for each load and used only for the single scalar
                // query below.
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                // Only this literal decides which ySysParams row is read; the method name and
                // field name play no part in the lookup, so editing the literal silently switches
                // the source row.
                SqlStr = "select ParamValue from ySysParams where ParamName='UpBigFileFlag'";

                // Any non-null, non-DBNull result is turned into text with ToString below,
                // whatever column type ParamValue has.
                object obj = DBAccess.ExecuteScalar(SqlStr);
                // Convert.IsDBNull(null) is false, so a CLR null passes the first test and is
                // caught by obj != null. Both kinds of null reach the else branch and become "0".
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    // Trim strips surrounding whitespace, so a stored " 1 " is cached as "1". An
                    // empty or all-blank ParamValue becomes "" and is cached as "", not replaced
                    // by "0".
                    _UpBigFileFlag = obj.ToString().Trim();
                }
                else
                {
                    // Because "0" differs from the "-1" marker, a missing value is also settled
                    // after one query and is not looked up again.
                    _UpBigFileFlag = "0";
                }
            }

            // This getter never writes "-1" back, so a later change to the ySysParams row is not
            // seen unless the field is reassigned.
            return _UpBigFileFlag;
        }

        /// <summary>
        /// Same load-once pattern for the 'BDTJFlag' row. Trace: ParamValue "1\t" is trimmed and
        /// returned as "1" on this and every later call.
        /// </summary>
        public static string GetBDTJFlagParam()
        {
            // The test and the assignments below run without a lock, so two threads making the
            // first call together can both run the query; each writes the trimmed value it read.
            if (_BDTJFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='BDTJFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _BDTJFlag = obj.ToString().Trim();
                }
                else
                {
                    _BDTJFlag = "0";
                }
            }

            return _BDTJFlag;
        }

        /// <summary>
        /// Reads 'NewProCntFlag' once. If ParamValue is NULL, this call and every later one return
        /// "0" without a new query, since "0" is not the load marker.
        /// </summary>
        public static string GetNewProCntFlagParam()
        {
            if (_NewProCntFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='NewProCntFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _NewProCntFlag = obj.ToString().Trim();
                }
                else
                {
                    _NewProCntFlag = "0";
                }
            }

            return _NewProCntFlag;
        }

        /// <summary>
        /// Loads the 'CustomerModifyRight' row into _CustomerModifyRightFlag on the first call and
        /// returns the cached string afterwards.
        /// </summary>
        public static string GetCustomerModifyRightFlagParam()
        {
            if (_CustomerModifyRightFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                // This key has no Flag suffix, unlike the method and field names. Changing it to
                // 'CustomerModifyRightFlag' would read a different row and, if that row is absent,
                // yield "0".
                SqlStr = "select ParamValue from ySysParams where ParamName='CustomerModifyRight'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _CustomerModifyRightFlag = obj.ToString().Trim();
                }
                else
                {
                    _CustomerModifyRightFlag = "0";
                }
            }

            return _CustomerModifyRightFlag;
        }

        /// <summary>
        /// Reads 'BDModifyClientFlag' on first use. Nothing limits the result to "0" or "1", so a
        /// stored "2 " is returned as "2".
        /// </summary>
        public static string GetBDModifyClientFlagParam()
        {
            if (_BDModifyClientFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='BDModifyClientFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _BDModifyClientFlag = obj.ToString().Trim();
                }
                else
                {
                    _BDModifyClientFlag = "0";
                }
            }

            return _BDModifyClientFlag;
        }

        /// <summary>
        /// Returns 'EmbeddingFlag', loaded on the first call. A row whose ParamValue is "" is
        /// cached as "" and returned on later calls without another query.
        /// </summary>
        public static string GetEmbeddingFlagParam()
        {
            if (_EmbeddingFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='EmbeddingFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _EmbeddingFlag = obj.ToString().Trim();
                }
                else
                {
                    _EmbeddingFlag = "0";
                }
            }

            return _EmbeddingFlag;
        }

        /// <summary>
        /// Loads 'BDCreatProFlag' once and hands callers the trimmed text; "0" is substituted only
        /// when the scalar result is null or DBNull.
        /// </summary>
        public static string GetBDCreatProFlagParam()
        {
            if (_BDCreatProFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='BDCreatProFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _BDCreatProFlag = obj.ToString().Trim();
                }
                else
                {
                    _BDCreatProFlag = "0";
                }
            }

            return _BDCreatProFlag;
        }

        /// <summary>
        /// Caches 'InvoiceListFlag'. Trace: the first call sees "-1", queries, receives " 0" and
        /// stores "0"; the second call sees "0" and returns it at once.
        /// </summary>
        public static string GetInvoiceListFlagParam()
        {
            if (_InvoiceListFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='InvoiceListFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _InvoiceListFlag = obj.ToString().Trim();
                }
                else
                {
                    _InvoiceListFlag = "0";
                }
            }

            return _InvoiceListFlag;
        }

        /// <summary>
        /// Reads 'InvalidCVFlag' on first use. After a null result, callers get the default "0",
        /// which looks the same as a row whose ParamValue is literally "0".
        /// </summary>
        public static string GetInvalidCVFlagParam()
        {
            if (_InvalidCVFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='InvalidCVFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _InvalidCVFlag = obj.ToString().Trim();
                }
                else
                {
                    _InvalidCVFlag = "0";
                }
            }

            return _InvalidCVFlag;
        }

        /// <summary>
        /// Lazily loads the value stored under 'InportPDFFlag'. The literal must keep exactly this
        /// spelling to reach the same row.
        /// </summary>
        public static string GetInportPDFFlagParam()
        {
            if (_InportPDFFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='InportPDFFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _InportPDFFlag = obj.ToString().Trim();
                }
                else
                {
                    _InportPDFFlag = "0";
                }
            }

            return _InportPDFFlag;
        }

        /// <summary>
        /// Reads 'RYTZAreaFlag' once. The value is a string, so a caller that needs a number must
        /// parse it; " 1" arrives as "1" after trimming.
        /// </summary>
        public static string GetRYTZAreaFlagParam()
        {
            if (_RYTZAreaFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='RYTZAreaFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _RYTZAreaFlag = obj.ToString().Trim();
                }
                else
                {
                    _RYTZAreaFlag = "0";
                }
            }

            return _RYTZAreaFlag;
        }

        /// <summary>
        /// Loads 'BackPayDelFlag'. No try/catch surrounds the query, so a database error on the
        /// first call reaches the caller instead of producing "0".
        /// </summary>
        public static string GetBackPayDelFlagParam()
        {
            if (_BackPayDelFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='BackPayDelFlag'";

                // If this call throws, the assignments below are skipped and the field keeps "-1",
                // so the next call tries the query again.
                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _BackPayDelFlag = obj.ToString().Trim();
                }
                else
                {
                    _BackPayDelFlag = "0";
                }
            }

            return _BackPayDelFlag;
        }

        /// <summary>
        /// Returns the cached 'PTCNameShowFlag' value, querying ySysParams only while the field
        /// holds "-1"; a stored "0" is cached and returned as "0".
        /// </summary>
        public static string GetPTCNameShowFlagParam()
        {
            if (_PTCNameShowFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='PTCNameShowFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _PTCNameShowFlag = obj.ToString().Trim();
                }
                else
                {
                    _PTCNameShowFlag = "0";
                }
            }

            return _PTCNameShowFlag;
        }

        /// <summary>
        /// The key 'rylytzLookFlag' begins in lower case like the method name, and the literal must
        /// keep that form to address the same row.
        /// </summary>
        public static string GetrylytzLookFlagParam()
        {
            if (_rylytzLookFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='rylytzLookFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _rylytzLookFlag = obj.ToString().Trim();
                }
                else
                {
                    _rylytzLookFlag = "0";
                }
            }

            return _rylytzLookFlag;
        }

        /// <summary>
        /// Loads the row keyed 'OneCVAddToPro' into _OneCVAddToProFlag.
        /// </summary>
        public static string GetOneCVAddToProFlagParam()
        {
            if (_OneCVAddToProFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                // The stored key has no Flag suffix; only this literal, not the field name, links
                // the getter to its row.
                SqlStr = "select ParamValue from ySysParams where ParamName='OneCVAddToPro'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _OneCVAddToProFlag = obj.ToString().Trim();
                }
                else
                {
                    _OneCVAddToProFlag = "0";
                }
            }

            return _OneCVAddToProFlag;
        }
        //ReportMoreFlag

        public static string GetReportMoreFlagParam()
        {
            // First call for 'ReportMoreFlag' queries and stores the trimmed ParamValue; from then
            // on the field no longer equals "-1", so this branch is skipped.
            if (_ReportMoreFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='ReportMoreFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _ReportMoreFlag = obj.ToString().Trim();
                }
                else
                {
                    _ReportMoreFlag = "0";
                }
            }

            return _ReportMoreFlag;
        }

        /// <summary>
        /// Reads the 'NewProjectSP' row once and caches it in _NewProjectSPFlag.
        /// </summary>
        public static string GetNewProjectSPFlagParam()
        {
            if (_NewProjectSPFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                // The key differs from the field name, which adds "Flag". Keep the literal as
                // written, or the lookup falls back to "0" if no row matches.
                SqlStr = "select ParamValue from ySysParams where ParamName='NewProjectSP'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _NewProjectSPFlag = obj.ToString().Trim();
                }
                else
                {
                    _NewProjectSPFlag = "0";
                }
            }

            return _NewProjectSPFlag;
        }

        /// <summary>
        /// Loads 'ZPResumeInfo4FRFlag' lazily. A ParamValue such as "1" is cached after the first
        /// call, so repeated calls cost no database round trip.
        /// </summary>
        public static string GetZPResumeInfo4FRFlagParam()
        {
            if (_ZPResumeInfo4FRFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='ZPResumeInfo4FRFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _ZPResumeInfo4FRFlag = obj.ToString().Trim();
                }
                else
                {
                    _ZPResumeInfo4FRFlag = "0";
                }
            }

            return _ZPResumeInfo4FRFlag;
        }

        /// <summary>
        /// Returns the 'TagsSearchFlag' setting. A null result is cached as "0", and later calls
        /// return "0" without checking the table again.
        /// </summary>
        public static string GetTagsSearchFlagParam()
        {
            if (_TagsSearchFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='TagsSearchFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _TagsSearchFlag = obj.ToString().Trim();
                }
                else
                {
                    _TagsSearchFlag = "0";
                }
            }

            return _TagsSearchFlag;
        }

        /// <summary>
        /// Reads the row keyed 'ListPhoneMailShow' (no Flag suffix) once and caches it in
        /// _ListPhoneMailShowFlag.
        /// </summary>
        public static string GetListPhoneMailShowFlagParam()
        {
            if (_ListPhoneMailShowFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='ListPhoneMailShow'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _ListPhoneMailShowFlag = obj.ToString().Trim();
                }
                else
                {
                    _ListPhoneMailShowFlag = "0";
                }
            }

            return _ListPhoneMailShowFlag;
        }


        /// <summary>
        /// Loads 'CusStatusShowFlag' on first use. The value is compared with "-1" as a string, so
        /// a stored "-1 " trims to "-1" and keeps the getter in its unloaded state.
        /// </summary>
        public static string GetCusStatusShowFlagParam()
        {
            if (_CusStatusShowFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='CusStatusShowFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _CusStatusShowFlag = obj.ToString().Trim();
                }
                else
                {
                    _CusStatusShowFlag = "0";
                }
            }

            return _CusStatusShowFlag;
        }

        /// <summary>
        /// Returns the cached 'PGListShowFlag' text. Whitespace around the stored value is removed
        /// before caching, so "\n1" is returned as "1".
        /// </summary>
        public static string GetPGListShowFlagParam()
        {
            if (_PGListShowFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='PGListShowFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _PGListShowFlag = obj.ToString().Trim();
                }
                else
                {
                    _PGListShowFlag = "0";
                }
            }

            return _PGListShowFlag;
        }

        /// <summary>
        /// Loads 'ProjectShareTJFlag' once. Any exception from the query propagates, and the field
        /// stays "-1" so a later call retries.
        /// </summary>
        public static string GetProjectShareTJFlagParam()
        {
            if (_ProjectShareTJFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='ProjectShareTJFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _ProjectShareTJFlag = obj.ToString().Trim();
                }
                else
                {
                    _ProjectShareTJFlag = "0";
                }
            }

            return _ProjectShareTJFlag;
        }
        //CityFindFlag
        public static string GetCityFindFlagParam()
        {
            // First call for 'CityFindFlag' queries ySysParams; later calls skip the query because
            // the field then holds the trimmed value or "0".
            if (_CityFindFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='CityFindFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _CityFindFlag = obj.ToString().Trim();
                }
                else
                {
                    _CityFindFlag = "0";
                }
            }

            return _CityFindFlag;
        }

        /// <summary>
        /// Reads the row keyed 'DelProLastCtrole', whose spelling and missing Flag suffix differ
        /// from the field name; only the literal decides which row is read.
        /// </summary>
        public static string GetDelProLastCtroleFlagParam()
        {
            if (_DelProLastCtroleFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='DelProLastCtrole'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _DelProLastCtroleFlag = obj.ToString().Trim();
                }
                else
                {
                    _DelProLastCtroleFlag = "0";
                }
            }

            return _DelProLastCtroleFlag;
        }

        /// <summary>
        /// Loads 'ParsingResumeFlag' lazily. A missing value gives "0", and that "0" is kept for
        /// the rest of the field's lifetime.
        /// </summary>
        public static string GetParsingResumeFlagParam()
        {
            if (_ParsingResumeFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='ParsingResumeFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _ParsingResumeFlag = obj.ToString().Trim();
                }
                else
                {
                    _ParsingResumeFlag = "0";
                }
            }

            return _ParsingResumeFlag;
        }

        /// <summary>
        /// Returns 'FileAutoShowMFlag' as trimmed text, querying only while the field is still
        /// "-1".
        /// </summary>
        public static string GetFileAutoShowMFlagParam()
        {
            if (_FileAutoShowMFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='FileAutoShowMFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _FileAutoShowMFlag = obj.ToString().Trim();
                }
                else
                {
                    _FileAutoShowMFlag = "0";
                }
            }

            return _FileAutoShowMFlag;
        }

        /// <summary>
        /// Caches 'AutoTagsFlag'. Trace: a stored " 1" is read once, stored as "1", and each later
        /// call returns "1" straight from the field.
        /// </summary>
        public static string GetAutoTagsFlagParam()
        {
            if (_AutoTagsFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='AutoTagsFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _AutoTagsFlag = obj.ToString().Trim();
                }
                else
                {
                    _AutoTagsFlag = "0";
                }
            }

            return _AutoTagsFlag;
        }


        /// <summary>
        /// Loads 'ORKShowBDFlag' on first call. An empty ParamValue is cached as "" rather than
        /// "0", because only null and DBNull trigger the default.
        /// </summary>
        public static string GetORKShowBDFlagParam()
        {
            if (_ORKShowBDFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='ORKShowBDFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _ORKShowBDFlag = obj.ToString().Trim();
                }
                else
                {
                    _ORKShowBDFlag = "0";
                }
            }

            return _ORKShowBDFlag;
        }

        /// <summary>
        /// Reads the row keyed 'CVAnanlyRightFlag'. The literal must keep this spelling to match
        /// the stored key.
        /// </summary>
        public static string GetCVAnanlyRightFlagParam()
        {
            if (_CVAnanlyRightFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='CVAnanlyRightFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _CVAnanlyRightFlag = obj.ToString().Trim();
                }
                else
                {
                    _CVAnanlyRightFlag = "0";
                }
            }

            return _CVAnanlyRightFlag;
        }

        /// <summary>
        /// Returns 'ListTJTypeFlag' as text with no range check, so a multi-valued setting such as
        /// "2" passes through unchanged.
        /// </summary>
        public static string GetListTJTypeFlagParam()
        {
            if (_ListTJTypeFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='ListTJTypeFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _ListTJTypeFlag = obj.ToString().Trim();
                }
                else
                {
                    _ListTJTypeFlag = "0";
                }
            }

            return _ListTJTypeFlag;
        }
        //ActorManageFlag
        public static string GetActorManageFlagParam()
        {
            // Loads 'ActorManageFlag' once; the value read on the first call is what every later
            // call returns.
            if (_ActorManageFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='ActorManageFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _ActorManageFlag = obj.ToString().Trim();
                }
                else
                {
                    _ActorManageFlag = "0";
                }
            }

            return _ActorManageFlag;
        }

        /// <summary>
        /// Reads 'NewPayAutoFlag' lazily. A NULL ParamValue yields "0", which ends further lookups
        /// because "0" is not the "-1" marker.
        /// </summary>
        public static string GetNewPayAutoFlagParam()
        {
            if (_NewPayAutoFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='NewPayAutoFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _NewPayAutoFlag = obj.ToString().Trim();
                }
                else
                {
                    _NewPayAutoFlag = "0";
                }
            }

            return _NewPayAutoFlag;
        }

        /// <summary>
        /// Returns the cached 'KPIValueFlag' string. Its content is not interpreted here, so "10 "
        /// comes back as "10".
        /// </summary>
        public static string GetKPIValueFlagParam()
        {
            if (_KPIValueFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='KPIValueFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _KPIValueFlag = obj.ToString().Trim();
                }
                else
                {
                    _KPIValueFlag = "0";
                }
            }

            return _KPIValueFlag;
        }

        /// <summary>
        /// Loads 'CVSentRemarkFlag' once. The first caller pays for the query and all later callers
        /// get the stored string.
        /// </summary>
        public static string GetCVSentRemarkFlagParam()
        {
            if (_CVSentRemarkFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='CVSentRemarkFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _CVSentRemarkFlag = obj.ToString().Trim();
                }
                else
                {
                    _CVSentRemarkFlag = "0";
                }
            }

            return _CVSentRemarkFlag;
        }

        /// <summary>
        /// Reads 'ProjAutoShareFlag' on first use. With no lock, simultaneous first calls may each
        /// query, and the last assignment wins.
        /// </summary>
        public static string GetProjAutoShareFlagParam()
        {
            if (_ProjAutoShareFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='ProjAutoShareFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _ProjAutoShareFlag = obj.ToString().Trim();
                }
                else
                {
                    _ProjAutoShareFlag = "0";
                }
            }

            return _ProjAutoShareFlag;
        }


        /// <summary>
        /// Returns 'LyPayShowFlag', loaded from ySysParams the first time and cached as trimmed
        /// text afterwards.
        /// </summary>
        public static string GetLyPayShowFlagParam()
        {
            if (_LyPayShowFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='LyPayShowFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _LyPayShowFlag = obj.ToString().Trim();
                }
                else
                {
                    _LyPayShowFlag = "0";
                }
            }

            return _LyPayShowFlag;
        }
        //EstimatePayFlag

        public static string GetEstimatePayFlagParam()
        {
            // Loads 'EstimatePayFlag' lazily. A missing or NULL value is reported as "0" from the
            // first call onward.
            if (_EstimatePayFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='EstimatePayFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _EstimatePayFlag = obj.ToString().Trim();
                }
                else
                {
                    _EstimatePayFlag = "0";
                }
            }

            return _EstimatePayFlag;
        }

        /// <summary>
        /// Returns 'AnnexSizeFlag' as trimmed text with no numeric parse, so "20 " comes back as
        /// "20" and non-numeric text passes through as is.
        /// </summary>
        public static string GetAnnexSizeFlagParam()
        {
            if (_AnnexSizeFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='AnnexSizeFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _AnnexSizeFlag = obj.ToString().Trim();
                }
                else
                {
                    _AnnexSizeFlag = "0";
                }
            }

            return _AnnexSizeFlag;
        }

        /// <summary>
        /// Reads 'RYTZF91Flag' once. The digits are part of the key and must stay in the literal
        /// for the lookup to find the row.
        /// </summary>
        public static string GetRYTZF91FlagParam()
        {
            if (_RYTZF91Flag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='RYTZF91Flag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _RYTZF91Flag = obj.ToString().Trim();
                }
                else
                {
                    _RYTZF91Flag = "0";
                }
            }

            return _RYTZF91Flag;
        }

        /// <summary>
        /// Loads 'PartTimePhoneTJFlag' on first call. Trace: a ParamValue of "0" is cached as "0",
        /// and later calls return it without a query.
        /// </summary>
        public static string GetPartTimePhoneTJFlagParam()
        {
            if (_PartTimePhoneTJFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='PartTimePhoneTJFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _PartTimePhoneTJFlag = obj.ToString().Trim();
                }
                else
                {
                    _PartTimePhoneTJFlag = "0";
                }
            }

            return _PartTimePhoneTJFlag;
        }

        //UserQuickFilterFlag
        public static string GetUserQuickFilterFlagParam()
        {
            // Caches 'UserQuickFilterFlag'. An exception during the first query leaves the field
            // at "-1", so the load is attempted again next time.
            if (_UserQuickFilterFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='UserQuickFilterFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _UserQuickFilterFlag = obj.ToString().Trim();
                }
                else
                {
                    _UserQuickFilterFlag = "0";
                }
            }

            return _UserQuickFilterFlag;
        }

        /// <summary>
        /// Does not read ySysParams and keeps no cache; it returns "1" on every call, so no
        /// database setting changes its result.
        /// </summary>
        public static string GetAIOtherFilterFlagParam()
        {
            return "1";
        }

        //IndustryFilterFlag
        public static string GetIndustryFilterFlagParam()
        {
            // Loads 'IndustryFilterFlag' once and returns the trimmed value, or "0" when the
            // scalar result is null or DBNull.
            if (_IndustryFilterFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='IndustryFilterFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _IndustryFilterFlag = obj.ToString().Trim();
                }
                else
                {
                    _IndustryFilterFlag = "0";
                }
            }

            return _IndustryFilterFlag;
        }

        /// <summary>
        /// Reads the row keyed 'NewCustomerNotNull1'; the field and method names add "Flag", but
        /// the key in the literal does not.
        /// </summary>
        public static string GetNewCustomerNotNull1FlagParam()
        {
            if (_NewCustomerNotNull1Flag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='NewCustomerNotNull1'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _NewCustomerNotNull1Flag = obj.ToString().Trim();
                }
                else
                {
                    _NewCustomerNotNull1Flag = "0";
                }
            }

            return _NewCustomerNotNull1Flag;
        }

        /// <summary>
        /// Returns 'RankingDisplayFlag'. Once set from the table, the field is returned as is on
        /// later calls, even if the row changes.
        /// </summary>
        public static string GetRankingDisplayFlagParam()
        {
            if (_RankingDisplayFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='RankingDisplayFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _RankingDisplayFlag = obj.ToString().Trim();
                }
                else
                {
                    _RankingDisplayFlag = "0";
                }
            }

            return _RankingDisplayFlag;
        }
        //LSRLSNoteFlag
        public static string GetLSRLSNoteFlagParam()
        {
            // Loads 'LSRLSNoteFlag' lazily. An all-blank ParamValue trims to "" and is cached as
            // "", not as "0".
            if (_LSRLSNoteFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='LSRLSNoteFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _LSRLSNoteFlag = obj.ToString().Trim();
                }
                else
                {
                    _LSRLSNoteFlag = "0";
                }
            }

            return _LSRLSNoteFlag;
        }

        /// <summary>
        /// Reads 'RemarkItemSelfFlag' on first use and returns the cached string afterwards.
        /// </summary>
        public static string GetRemarkItemSelfFlagParam()
        {
            if (_RemarkItemSelfFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='RemarkItemSelfFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _RemarkItemSelfFlag = obj.ToString().Trim();
                }
                else
                {
                    _RemarkItemSelfFlag = "0";
                }
            }

            return _RemarkItemSelfFlag;
        }

        /// <summary>
        /// Loads 'AutoSaveNotAnnexFlag' once. A null result becomes "0", the same as an explicit
        /// "0" in the table.
        /// </summary>
        public static string GetAutoSaveNotAnnexFlagParam()
        {
            if (_AutoSaveNotAnnexFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='AutoSaveNotAnnexFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _AutoSaveNotAnnexFlag = obj.ToString().Trim();
                }
                else
                {
                    _AutoSaveNotAnnexFlag = "0";
                }
            }

            return _AutoSaveNotAnnexFlag;
        }

        /// <summary>
        /// The value comes from the 'OSVersionFlag' row in ySysParams, not from the running
        /// operating system; no system query is made here.
        /// </summary>
        public static string GetOSVersionFlagParam()
        {
            if (_OSVersionFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='OSVersionFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _OSVersionFlag = obj.ToString().Trim();
                }
                else
                {
                    _OSVersionFlag = "0";
                }
            }

            return _OSVersionFlag;
        }

        /// <summary>
        /// Returns 'CheckOperationFlag', queried only on the call that finds the field at "-1".
        /// </summary>
        public static string GetCheckOperationFlagParam()
        {
            if (_CheckOperationFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='CheckOperationFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _CheckOperationFlag = obj.ToString().Trim();
                }
                else
                {
                    _CheckOperationFlag = "0";
                }
            }

            return _CheckOperationFlag;
        }

        /// <summary>
        /// Reads this phone-related flag from ySysParams once; later calls return the stored
        /// trimmed string without a new query.
        /// </summary>
        public static string GetLiepinPhoneFlagParam()
        {
            if (_LiepinPhoneFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='LiepinPhoneFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _LiepinPhoneFlag = obj.ToString().Trim();
                }
                else
                {
                    _LiepinPhoneFlag = "0";
                }
            }

            return _LiepinPhoneFlag;
        }

        /// <summary>
        /// Loads 'ProjectEditTSFlag' lazily. A stored "1 " is cached and returned as "1".
        /// </summary>
        public static string GetProjectEditTSFlagParam()
        {
            if (_ProjectEditTSFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='ProjectEditTSFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _ProjectEditTSFlag = obj.ToString().Trim();
                }
                else
                {
                    _ProjectEditTSFlag = "0";
                }
            }

            return _ProjectEditTSFlag;
        }


        /// <summary>
        /// Reads 'PRStatusSelfFlag' on first call. Nothing limits the value to "0" or "1", so
        /// whatever text is stored is what callers get.
        /// </summary>
        public static string GetPRStatusSelfFlagParam()
        {
            if (_PRStatusSelfFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='PRStatusSelfFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _PRStatusSelfFlag = obj.ToString().Trim();
                }
                else
                {
                    _PRStatusSelfFlag = "0";
                }
            }

            return _PRStatusSelfFlag;
        }
        /// <summary>
        /// Loads 'InputExcelPEFlag' once. A database error on that first query propagates to the
        /// caller, and the field stays unloaded.
        /// </summary>
        public static string GetInputExcelPEFlagParam()
        {
            if (_InputExcelPEFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='InputExcelPEFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _InputExcelPEFlag = obj.ToString().Trim();
                }
                else
                {
                    _InputExcelPEFlag = "0";
                }
            }

            return _InputExcelPEFlag;
        }
        //NewCVAgeBirEduFlag
        public static string GetNewCVAgeBirEduFlagParam()
        {
            // Returns 'NewCVAgeBirEduFlag', loaded from ySysParams the first time and cached as
            // trimmed text, or "0" when no value comes back.
            if (_NewCVAgeBirEduFlag == "-1")
            {
                LsDataAccess.TDataAccess DBAccess = new LsDataAccess.TDataAccess();

                string SqlStr = "";
                SqlStr = "select ParamValue from ySysParams where ParamName='NewCVAgeBirEduFlag'";

                object obj = DBAccess.ExecuteScalar(SqlStr);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    _NewCVAgeBirEduFlag = obj.ToString().Trim();
                }
                else
                {
                    _NewCVAgeBirEduFlag = "0";
                }
            }

            return _NewCVAgeBirEduFlag;
        }
    }
}
