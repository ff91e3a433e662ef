/*
 * Lazily loads system-wide switches from the ySysParams table into static string fields of
 * GlobalView and returns them as strings, and builds SQL filter fragments that limit folder access
 * for a user. Each getter checks its field for a sentinel ("-1" for parameters, "(1=1)" for folder
 * clauses), queries the database through a new TDataAccess, stores the trimmed value or "0" when
 * the value is null or DBNull, and returns the cached field on later calls. Several getters also
 * fill companion fields from the EditFormat column in the same pass, so those fields are set only
 * after the getter has run. The folder methods turn folder-code prefixes into a bracketed OR of
 * LIKE tests on FolderID.
 */
using System;
using LsDataAccess;
using System.Data.SqlClient;

namespace SelsaRio.Logic
{
    partial class GlobalView
    {
        /// <summary>
        /// 客户档案界面是否有修改权限
        /// </summary>
        /// <returns></returns>
        public static string GetCustomerProPageRightFlagParam()
        {
            // The field is both cache and load marker: while it holds "-1" the value is read from
            // ySysParams. Once any other string is stored, this method returns it without touching
            // the database, so later edits to the parameter row are not seen through this method.
            if (_CustomerProPageRightFlag == "-1")
            {
                // A fresh TDataAccess is made for each load. The ParamName here is
                // 'CustomerProPageRight', which differs from the method and field names; keep that
                // in mind when matching getters to ySysParams rows.
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                sqlString = @"select ParamValue from ySysParams where ParamName='CustomerProPageRight'";
                // ExecuteScalar yields a single value. It is kept as object because it may be
                // DBNull or null as well as a real value.
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                // DBNull and null lead to the same default, so a NULL ParamValue and a missing
                // result are both cached as "0", exactly like a stored zero.
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    // Trim strips surrounding spaces, so a stored " 1 " becomes "1". The value
                    // stays a string and is not parsed or range-checked, so any text in ParamValue
                    // reaches callers.
                    _CustomerProPageRightFlag = iCount.ToString().Trim();
                }
                else
                {
                    // Storing "0" rather than leaving "-1" ends the lazy load, so an absent
                    // parameter is not queried again on every call.
                    _CustomerProPageRightFlag = "0";
                }
            }
            return _CustomerProPageRightFlag;
        }

        /// <summary>
        /// 职位是否可以查看其他人负责的
        /// </summary>
        /// <returns></returns>
        public static string GetOfferListLookFlagParam()
        {
            // Same load-once pattern keyed on ParamName 'OfferListLookFlag'. The result is
            // whatever ySysParams holds after trimming, not limited to "0" or "1".
            if (_OfferListLookFlag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                sqlString = @"select ParamValue from ySysParams where ParamName='OfferListLookFlag'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _OfferListLookFlag = iCount.ToString().Trim();
                }
                else
                {
                    // A null or DBNull result is cached as "0", which also stops any further query
                    // for this flag.
                    _OfferListLookFlag = "0";
                }
            }
            return _OfferListLookFlag;
        }

        /// <summary>
        /// 客户档案库分配
        /// </summary>
        /// <param name="iUserID"></param>
        /// <returns></returns>
        public static string CustomerFolderAssign(Int32 iUserID)
        {
            // Here "(1=1)" rather than "-1" marks the unloaded state. After the first call the
            // field holds either a built clause or an empty string, neither equal to "(1=1)".
            // Every later call therefore returns that first result, whatever iUserID is passed.
            if (_CustomerFolderAssign == "(1=1)")
            {
                // Starts empty. An empty return means iUserID was -99 or the user has no
                // assignment rows, and callers get "" rather than a clause.
                string sqlWhere = "";
                // The value -99 skips the query entirely and leaves the clause empty.
                if (iUserID != -99)
                {
                    TDataAccess m_cDataAccess = new TDataAccess();
                    string sqlString = "";
                    // iUserID is an Int32, so its text holds only digits and an optional minus
                    // sign. Distinct removes repeated folder codes assigned to the same user.
                    sqlString = @"select distinct BM0000 from ySysCustomerFolderAssign where A0188=" + iUserID.ToString();
                    SqlDataReader objReader = m_cDataAccess.ExecuteReader(sqlString);
                    // Each BM0000 code becomes a prefix match: the first code opens the
                    // parenthesis and later codes are joined with or. Example: codes 01 and 0203
                    // give " (FolderID like '01%' or FolderID like '0203%')" once the closing
                    // bracket is added below.
                    while (objReader.Read())
                    {
                        if (sqlWhere == "")
                        {
                            // Single quotes inside a code are doubled so the value stays inside
                            // its SQL string literal. The trailing % makes the code a prefix, so
                            // code 01 also matches FolderID 0105 or 01AB.
                            sqlWhere = " (FolderID like '" + objReader["BM0000"].ToString().Replace("'", "''") + "%'";
                        }
                        else
                        {
                            // Later codes continue the same parenthesised group; the leading space
                            // keeps "or" separated from the previous literal.
                            sqlWhere += " or FolderID like '" + objReader["BM0000"].ToString().Replace("'", "''") + "%'";
                        }
                    }
                    // The reader is closed before the data-access object on the normal path, after
                    // every row has been consumed.
                    objReader.Close();
                    m_cDataAccess.Close();
                    // The closing bracket is added only when at least one code was read, so an
                    // empty result stays "" instead of becoming a lone ")".
                    if (sqlWhere != "")
                    {
                        sqlWhere = sqlWhere + ")";
                    }
                }
                // Caching happens here for all outcomes: a built clause, the -99 case and the
                // no-row case.
                _CustomerFolderAssign = sqlWhere;
            }
            return _CustomerFolderAssign;
        }

        /// <summary>
        /// 企业档案库分配
        /// </summary>
        /// <param name="iUserID"></param>
        /// <returns></returns>
        public static string CompanyFolderAssign(Int32 iUserID)
        {
            // Mirrors CustomerFolderAssign with its own cache field and the
            // ySysCompanyFolderAssign table. The same once-only rule applies, independently of the
            // customer clause.
            if (_CompanyFolderAssign == "(1=1)")
            {
                string sqlWhere = "";
                if (iUserID != -99)
                {
                    TDataAccess m_cDataAccess = new TDataAccess();
                    string sqlString = "";
                    // Same distinct-code query against the company assignment table; the clause it
                    // produces still tests a column named FolderID.
                    sqlString = @"select distinct BM0000 from ySysCompanyFolderAssign where A0188=" + iUserID.ToString();
                    SqlDataReader objReader = m_cDataAccess.ExecuteReader(sqlString);
                    while (objReader.Read())
                    {
                        if (sqlWhere == "")
                        {
                            // Example: a single code 05 yields " (FolderID like '05%')" after the
                            // bracket is appended below.
                            sqlWhere = " (FolderID like '" + objReader["BM0000"].ToString().Replace("'", "''") + "%'";
                        }
                        else
                        {
                            sqlWhere += " or FolderID like '" + objReader["BM0000"].ToString().Replace("'", "''") + "%'";
                        }
                    }
                    objReader.Close();
                    m_cDataAccess.Close();
                    // As in the customer version, no rows means no brackets and an empty string is
                    // cached.
                    if (sqlWhere != "")
                    {
                        sqlWhere = sqlWhere + ")";
                    }
                }
                _CompanyFolderAssign = sqlWhere;
            }
            return _CompanyFolderAssign;
        }

        /// <summary>
        /// 懒猫扫描枪
        /// </summary>
        /// <returns></returns>
        public static string GetLYPayFlagParam()
        {
            // Loaded once from ParamName 'LYPayFlag'. A null or DBNull result becomes "0", and any
            // stored value is returned trimmed but otherwise unchanged.
            if (_LYPayFlag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                sqlString = @"select ParamValue from ySysParams where ParamName='LYPayFlag'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _LYPayFlag = iCount.ToString().Trim();
                }
                else
                {
                    _LYPayFlag = "0";
                }
            }
            return _LYPayFlag;
        }

        /// <summary>
        /// 是否自己调度标签打印机
        /// </summary>
        /// <returns></returns>
        public static string GetPayLabelSelfFlagParam()
        {
            // Loaded once from ParamName 'PayLabelSelfFlag'. A null or DBNull result becomes "0"
            // and stops further queries.
            if (_PayLabelSelfFlag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                sqlString = @"select ParamValue from ySysParams where ParamName='PayLabelSelfFlag'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _PayLabelSelfFlag = iCount.ToString().Trim();
                }
                else
                {
                    _PayLabelSelfFlag = "0";
                }
            }
            return _PayLabelSelfFlag;
        }

        /// <summary>
        /// 是否开通全网综合开放API
        /// </summary>
        /// <returns></returns>
        public static string GetAllNetOpenAPIFlagParam()
        {
            // Loaded once from ParamName 'AllNetOpenAPIFlag', with the usual "0" default for a
            // null or DBNull result.
            if (_AllNetOpenAPIFlag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                sqlString = @"select ParamValue from ySysParams where ParamName='AllNetOpenAPIFlag'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _AllNetOpenAPIFlag = iCount.ToString().Trim();
                }
                else
                {
                    _AllNetOpenAPIFlag = "0";
                }
            }
            return _AllNetOpenAPIFlag;
        }

        /// <summary>
        /// 是否开通指引力网简历解析
        /// </summary>
        /// <returns></returns>
        public static string GetAssignZPResumeEduFlagParam()
        {
            // No database read happens here: the sentinel is simply replaced by "0". This getter
            // therefore returns "0" unless the field already held another value before its first
            // call.
            if (_AssignZPResumeEduFlag == "-1")
            {
                _AssignZPResumeEduFlag = "0";
            }
            return _AssignZPResumeEduFlag;
        }

        /// <summary>
        /// 是否使用分析
        /// </summary>
        /// <returns></returns>
        public static string GetAnalysisFlagParam()
        {
            // Loaded once from ParamName 'AnalysisFlag'. The cached string is reused for the life
            // of the static field.
            if (_AnalysisFlag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                sqlString = @"select ParamValue from ySysParams where ParamName='AnalysisFlag'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _AnalysisFlag = iCount.ToString().Trim();
                }
                else
                {
                    _AnalysisFlag = "0";
                }
            }
            return _AnalysisFlag;
        }

        /// <summary>
        /// 使用手机日志是否打开简历
        /// </summary>
        /// <returns></returns>
        public static string GetPhoneOpenCVFlagParam()
        {
            // Loaded once from ParamName 'PhoneOpenCVFlag', with "0" as the default.
            if (_PhoneOpenCVFlag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                sqlString = @"select ParamValue from ySysParams where ParamName='PhoneOpenCVFlag'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _PhoneOpenCVFlag = iCount.ToString().Trim();
                }
                else
                {
                    _PhoneOpenCVFlag = "0";
                }
            }
            return _PhoneOpenCVFlag;
        }

        /// <summary>
        /// 企业档案库修改
        /// </summary>
        /// <returns></returns>
        public static string GetEditClientChaCreFlagParam()
        {
            if (_EditClientChaCreFlag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                // The ParamName is 'EditClientChaCre', without the Flag suffix that the field and
                // method carry.
                sqlString = @"select ParamValue from ySysParams where ParamName='EditClientChaCre'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _EditClientChaCreFlag = iCount.ToString().Trim();
                }
                else
                {
                    _EditClientChaCreFlag = "0";
                }
            }
            return _EditClientChaCreFlag;
        }

        /// <summary>
        /// Loads the 'ChaClientFlag' value once, defaults to "0" for a null or DBNull result, and
        /// returns the cached string on every later call.
        /// </summary>
        public static string GetChaClientFlagParam()
        {
            if (_ChaClientFlag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                sqlString = @"select ParamValue from ySysParams where ParamName='ChaClientFlag'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _ChaClientFlag = iCount.ToString().Trim();
                }
                else
                {
                    _ChaClientFlag = "0";
                }
            }
            return _ChaClientFlag;
        }

        /// <summary>
        /// Reads ParamName 'EditFrameworkRight', which has no Flag suffix, under the same
        /// load-once, default-"0" rule.
        /// </summary>
        public static string GetEditFrameworkRightFlagParam()
        {
            if (_EditFrameworkRightFlag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                sqlString = @"select ParamValue from ySysParams where ParamName='EditFrameworkRight'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _EditFrameworkRightFlag = iCount.ToString().Trim();
                }
                else
                {
                    _EditFrameworkRightFlag = "0";
                }
            }
            return _EditFrameworkRightFlag;
        }

        /// <summary>
        /// Reads ParamName 'LiePinPhoneMailFlag' once and caches the trimmed value or "0".
        /// </summary>
        public static string GetLiePinPhoneMailFlagParam()
        {
            if (_LiePinPhoneMailFlag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                sqlString = @"select ParamValue from ySysParams where ParamName='LiePinPhoneMailFlag'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _LiePinPhoneMailFlag = iCount.ToString().Trim();
                }
                else
                {
                    _LiePinPhoneMailFlag = "0";
                }
            }
            return _LiePinPhoneMailFlag;
        }

        /// <summary>
        /// Reads ParamName 'CVChangeStatusFlag' once and caches the trimmed value or "0".
        /// </summary>
        public static string GetCVChangeStatusFlagParam()
        {
            if (_CVChangeStatusFlag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                sqlString = @"select ParamValue from ySysParams where ParamName='CVChangeStatusFlag'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _CVChangeStatusFlag = iCount.ToString().Trim();
                }
                else
                {
                    _CVChangeStatusFlag = "0";
                }
            }
            return _CVChangeStatusFlag;
        }

        public static string GetProjectModifyParam()
        {
            if (_ProjectModifyParam == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                // Here the field, the method and the ParamName all use 'ProjectModifyParam'; the
                // result is the raw trimmed string.
                sqlString = @"select ParamValue from ySysParams where ParamName='ProjectModifyParam'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _ProjectModifyParam = iCount.ToString().Trim();
                }
                else
                {
                    _ProjectModifyParam = "0";
                }
            }
            return _ProjectModifyParam;
        }

        /// <summary>
        /// 是否启用新闻快讯功能
        /// </summary>
        /// <returns></returns>
        public static string GetNewOfferNewsFlagParam()
        {
            // Loaded once from ParamName 'NewOfferNewsFlag', with "0" as the default.
            if (_NewOfferNewsFlag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                sqlString = @"select ParamValue from ySysParams where ParamName='NewOfferNewsFlag'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _NewOfferNewsFlag = iCount.ToString().Trim();
                }
                else
                {
                    _NewOfferNewsFlag = "0";
                }
            }
            return _NewOfferNewsFlag;
        }

        /// <summary>
        /// 简历重复是替换还是增加
        /// </summary>
        /// <returns></returns>
        public static string GetV16DoubleCVReplaceFlagParam()
        {
            if (_V16DoubleCVReplaceFlag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                // The ParamName is 'V16DoubleCVReplace'; the field name adds a Flag suffix that
                // the database row does not have.
                sqlString = @"select ParamValue from ySysParams where ParamName='V16DoubleCVReplace'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _V16DoubleCVReplaceFlag = iCount.ToString().Trim();
                }
                else
                {
                    _V16DoubleCVReplaceFlag = "0";
                }
            }
            return _V16DoubleCVReplaceFlag;
        }

        /// <summary>
        /// 重复简历直接增加PR还是已修改
        /// </summary>
        /// <returns></returns>
        public static string GetV16DoubleCVUpdatePRFlagParam()
        {
            if (_V16DoubleCVUpdatePRFlag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                // The ParamName is 'V16DoubleCVUpdatePR', again without the Flag suffix used in
                // code.
                sqlString = @"select ParamValue from ySysParams where ParamName='V16DoubleCVUpdatePR'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _V16DoubleCVUpdatePRFlag = iCount.ToString().Trim();
                }
                else
                {
                    _V16DoubleCVUpdatePRFlag = "0";
                }
            }
            return _V16DoubleCVUpdatePRFlag;
        }

        /// <summary>
        /// 是否开通微信接口
        /// </summary>
        /// <returns></returns>
        public static string GetIsWXServiceFlagParam()
        {
            if (_IsWXServiceFlag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                // The ParamName is 'IsWXService', without the Flag suffix.
                sqlString = @"select ParamValue from ySysParams where ParamName='IsWXService'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _IsWXServiceFlag = iCount.ToString().Trim();
                }
                else
                {
                    _IsWXServiceFlag = "0";
                }
            }
            return _IsWXServiceFlag;
        }

        /// <summary>
        /// 是否开通人才推荐
        /// </summary>
        /// <returns></returns>
        public static string GetNewCVTJFlagParam()
        {
            if (_NewCVTJFlag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                // Loaded once from ParamName 'NewCVTJFlag', with "0" as the default.
                sqlString = @"select ParamValue from ySysParams where ParamName='NewCVTJFlag'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _NewCVTJFlag = iCount.ToString().Trim();
                }
                else
                {
                    _NewCVTJFlag = "0";
                }
            }
            return _NewCVTJFlag;
        }

        /// <summary>
        /// 简历牛网添加是否添加新客户
        /// </summary>
        /// <returns></returns>
        public static string GetAddCVNewCustomerFlagParam()
        {
            if (_AddCVNewCustomerFlag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                // Loaded once from ParamName 'AddCVNewCustomerFlag', with "0" as the default.
                sqlString = @"select ParamValue from ySysParams where ParamName='AddCVNewCustomerFlag'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _AddCVNewCustomerFlag = iCount.ToString().Trim();
                }
                else
                {
                    _AddCVNewCustomerFlag = "0";
                }
            }
            return _AddCVNewCustomerFlag;
        }

        /// <summary>
        /// 简历牛网存客户库使用新方案
        /// </summary>
        /// <returns></returns>
        public static string GetNewWebCustomerFolderFlagParam()
        {
            if (_NewWebCustomerFolderFlag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                // The ParamName is 'NewWebCustomerFolder', without the Flag suffix.
                sqlString = @"select ParamValue from ySysParams where ParamName='NewWebCustomerFolder'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _NewWebCustomerFolderFlag = iCount.ToString().Trim();
                }
                else
                {
                    _NewWebCustomerFolderFlag = "0";
                }
            }
            return _NewWebCustomerFolderFlag;
        }

        /// <summary>
        /// 简历牛网简历存客户库使用项目权限
        /// </summary>
        /// <returns></returns>
        public static string GetCVInProjectRightFlagParam()
        {
            if (_CVInProjectRightFlag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                // Loaded once from ParamName 'CVInProjectRightFlag', with "0" as the default.
                sqlString = @"select ParamValue from ySysParams where ParamName='CVInProjectRightFlag'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _CVInProjectRightFlag = iCount.ToString().Trim();
                }
                else
                {
                    _CVInProjectRightFlag = "0";
                }
            }
            return _CVInProjectRightFlag;
        }

        /// <summary>
        /// 简历牛网简历存客户库使用新方案
        /// </summary>
        /// <returns></returns>
        public static string GetNewWebCompanyFolderFlagParam()
        {
            if (_NewWebCompanyFolderFlag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                // The ParamName is 'NewWebCompanyFolder', the company counterpart of the
                // customer-folder parameter above, each cached in its own field.
                sqlString = @"select ParamValue from ySysParams where ParamName='NewWebCompanyFolder'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _NewWebCompanyFolderFlag = iCount.ToString().Trim();
                }
                else
                {
                    _NewWebCompanyFolderFlag = "0";
                }
            }
            return _NewWebCompanyFolderFlag;
        }

        /// <summary>
        /// 优化企业档案两个T显示方案
        /// </summary>
        /// <returns></returns>
        public static string GetCustomerCompanyTowTFlagParam()
        {
            if (_CustomerCompanyTowTFlag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                // The ParamName is 'CustomerCompanyTowT', spelled exactly as in code.
                sqlString = @"select ParamValue from ySysParams where ParamName='CustomerCompanyTowT'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _CustomerCompanyTowTFlag = iCount.ToString().Trim();
                }
                else
                {
                    _CustomerCompanyTowTFlag = "0";
                }
            }
            return _CustomerCompanyTowTFlag;
        }

        /// <summary>
        /// 是否使用项目客户库归属
        /// </summary>
        /// <returns></returns>
        public static string GetProjectCustomerRightFlagParam()
        {
            if (_ProjectCustomerRightFlag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                // The ParamName is 'ProjectCustomerRight', without the Flag suffix.
                sqlString = @"select ParamValue from ySysParams where ParamName='ProjectCustomerRight'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _ProjectCustomerRightFlag = iCount.ToString().Trim();
                }
                else
                {
                    _ProjectCustomerRightFlag = "0";
                }
            }
            return _ProjectCustomerRightFlag;
        }

        /// <summary>
        /// 如何显示项目客户的保密级别
        /// </summary>
        /// <returns></returns>
        public static string GetCustomerSecrecyFlagParam()
        {
            if (_CustomerSecrecyFlag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                // Loaded once from ParamName 'CustomerSecrecyFlag'. The value is returned as text,
                // so callers compare strings rather than numbers.
                sqlString = @"select ParamValue from ySysParams where ParamName='CustomerSecrecyFlag'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _CustomerSecrecyFlag = iCount.ToString().Trim();
                }
                else
                {
                    _CustomerSecrecyFlag = "0";
                }
            }
            return _CustomerSecrecyFlag;
        }

        /// <summary>
        /// 生日信息仅对用户显示参数
        /// </summary>
        /// <returns></returns>
        public static string GetBirthdayShowStyleParam()
        {
            if (_BirthdayShowStyle == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                // Loaded once from ParamName 'BirthdayShowStyle'. The field has no Flag suffix,
                // but it follows the same "-1" sentinel and "0" default.
                sqlString = @"select ParamValue from ySysParams where ParamName='BirthdayShowStyle'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _BirthdayShowStyle = iCount.ToString().Trim();
                }
                else
                {
                    _BirthdayShowStyle = "0";
                }
            }
            return _BirthdayShowStyle;
        }

        /// <summary>
        /// 客户列表仅显示项目参数
        /// </summary>
        /// <returns></returns>
        public static string GetHTShowFlagParam()
        {
            if (_HTShowFlag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                // Loaded once from ParamName 'HTShowFlag', with "0" as the default.
                sqlString = @"select ParamValue from ySysParams where ParamName='HTShowFlag'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _HTShowFlag = iCount.ToString().Trim();
                }
                else
                {
                    _HTShowFlag = "0";
                }
            }
            return _HTShowFlag;
        }

        /// <summary>
        /// 是否导出批量电子邮件截图，录入（右下角水印显示）
        /// </summary>
        /// <returns></returns>
        public static string GetWatermarkFlagParam()
        {
            // The whole load sits in a try, so any failure during the query or the read ends with
            // the flag fixed at "0" and an empty watermark text, instead of an exception for the
            // caller.
            try
            {
                if (_WatermarkFlag == "-1")
                {
                    TDataAccess m_cDataAccess = new TDataAccess();
                    string sqlString = "";
                    Object iCount = null;
                    // isnull supplies '' for a NULL EditFormat and '0' for a NULL ParamValue, so
                    // the reader does not yield DBNull for either column. Both values come from
                    // the single 'WatermarkFlag' row.
                    sqlString = @"select isnull(EditFormat,'') EditFormat,isnull(paramvalue,'0') paramvalue from ySysParams where ParamName='WatermarkFlag'";
                    SqlDataReader objReader = m_cDataAccess.ExecuteReader(sqlString);
                    // If several rows share the name, each row overwrites the previous one and the
                    // last row read wins. If there is no row, iCount stays null and WatermarkText
                    // keeps whatever it held before.
                    while (objReader.Read())
                    {
                        iCount = objReader["paramvalue"];
                        // WatermarkText is a side output set only during this load, so code that
                        // reads it must call this getter first.
                        WatermarkText = objReader["EditFormat"].ToString();
                    }

                    // The reader and the connection are closed before the flag is decided; iCount
                    // already holds the value taken from the row.
                    objReader.Close();
                    m_cDataAccess.Close();


                    // Because isnull already replaced NULL, the "0" branch below is reached when
                    // no row was read.
                    if (!Convert.IsDBNull(iCount) && iCount != null)
                    {
                        _WatermarkFlag = iCount.ToString().Trim();
                    }
                    else
                    {
                        _WatermarkFlag = "0";
                    }


                }
                return _WatermarkFlag;
            }
            catch (Exception ex)
            {
                // On failure the text is cleared and the flag set to "0". Since "0" is not the
                // sentinel, the load is not retried on later calls.
                WatermarkText = "";
                _WatermarkFlag = "0";
                return _WatermarkFlag;
            }

        }

        /// <summary>
        /// 项目面试记录形象沟通数值（显示PSI面试的时候让面试人评估目标人选的标题）
        /// </summary>
        /// <returns></returns>
        public static string GetProjectsecretIFlagParam()
        {
            try
            {
                if (_ProjectsecretIFlag == "-1")
                {
                    TDataAccess m_cDataAccess = new TDataAccess();
                    string sqlString = "";
                    Object iCount = null;
                    // EditFormat supplies the companion text stored in ProjectsecretI. The
                    // ParamName is 'ProjectsecretIFlag', and the isnull defaults match the
                    // watermark query.
                    sqlString = @"select isnull(EditFormat,'') EditFormat,isnull(paramvalue,'0') paramvalue from ySysParams where ParamName='ProjectsecretIFlag'";
                    SqlDataReader objReader = m_cDataAccess.ExecuteReader(sqlString);
                    // As with the watermark getter, the last matching row wins, and with no row
                    // ProjectsecretI is left unchanged and the flag becomes "0".
                    while (objReader.Read())
                    {
                        iCount = objReader["paramvalue"];
                        ProjectsecretI = objReader["EditFormat"].ToString();
                    }

                    objReader.Close();
                    m_cDataAccess.Close();


                    if (!Convert.IsDBNull(iCount) && iCount != null)
                    {
                        _ProjectsecretIFlag = iCount.ToString().Trim();
                    }
                    else
                    {
                        _ProjectsecretIFlag = "0";
                    }


                }
                return _ProjectsecretIFlag;
            }
            catch (Exception ex)
            {
                // The failure path sets ProjectsecretI to "0", whereas the watermark getter clears
                // its text to an empty string, so the two companions fall back to different
                // values.
                ProjectsecretI = "0";
                _ProjectsecretIFlag = "0";
                return _ProjectsecretIFlag;
            }
        }

        /// <summary>
        /// 是否导RC的批量电子邮件截图，录入（带有地图内容的）
        /// </summary>
        /// <returns></returns>
        public static string GetRCMapFlagParam()
        {
            // Loaded once from ParamName 'RCMapFlag', with "0" as the default.
            if (_RCMapFlag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                sqlString = @"select ParamValue from ySysParams where ParamName='RCMapFlag'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _RCMapFlag = iCount.ToString().Trim();
                }
                else
                {
                    _RCMapFlag = "0";
                }
            }
            return _RCMapFlag;
        }

        /// <summary>
        /// 猎头职位（KC）是否显示为职位人脉
        /// </summary>
        /// <returns></returns>
        public static string GetKeyConnnectLookFlagParam()//20200226
        {
            if (_KeyConnnectLookFlag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                // The ParamName literal 'KeyConnnectLookFlag' is compared by SQL equality, so it
                // must match the stored row's text as written, including its three n's.
                sqlString = @"select ParamValue from ySysParams where ParamName='KeyConnnectLookFlag'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _KeyConnnectLookFlag = iCount.ToString().Trim();
                }
                else
                {
                    _KeyConnnectLookFlag = "0";
                }
            }
            return _KeyConnnectLookFlag;
        }

        /// <summary>
        /// 项目：上移、下移调整控制权(有效量)15大权
        /// </summary>
        /// <returns></returns>
        public static string GetProjectSelectLSRFlagParam()
        {
            if (_ProjectSelectLSRFlag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                // Loaded once from ParamName 'ProjectSelectLSRFlag', with "0" as the default.
                sqlString = @"select ParamValue from ySysParams where ParamName='ProjectSelectLSRFlag'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _ProjectSelectLSRFlag = iCount.ToString().Trim();
                }
                else
                {
                    _ProjectSelectLSRFlag = "0";
                }
            }
            return _ProjectSelectLSRFlag;
        }

        /// <summary>
        /// LS名单共享是否显示LSR名字
        /// </summary>
        /// <returns></returns>
        public static string GetLSRShareListFlagParam()
        {
            if (_LSRShareListFlag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                // Loaded once from ParamName 'LSRShareListFlag', with "0" as the default.
                sqlString = @"select ParamValue from ySysParams where ParamName='LSRShareListFlag'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _LSRShareListFlag = iCount.ToString().Trim();
                }
                else
                {
                    _LSRShareListFlag = "0";
                }
            }
            return _LSRShareListFlag;
        }

        /// <summary>
        /// 项目管理是否显示PM#
        /// </summary>
        /// <returns></returns>
        public static string GetPMShowFlagParam()
        {
            if (_PMShowFlag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                // Loaded once from ParamName 'PMShowFlag', with "0" as the default.
                sqlString = @"select ParamValue from ySysParams where ParamName='PMShowFlag'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _PMShowFlag = iCount.ToString().Trim();
                }
                else
                {
                    _PMShowFlag = "0";
                }
            }
            return _PMShowFlag;
        }

        /// <summary>
        /// 隐藏日期（有同时修改html）
        /// </summary>
        /// <returns></returns>
        public static string GetHideDateFlagParam()
        {
            if (_HideDateFlag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                sqlString = @"select ParamValue from ySysParams where ParamName='HideDateFlag'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _HideDateFlag = iCount.ToString().Trim();
                }
                else
                {
                    _HideDateFlag = "0";
                }
                // The day count is read only when the flag is exactly "1". For any other value
                // _HideDateCnt is not touched and keeps whatever it held before.
                if (_HideDateFlag == "1")
                {
                    // isnull turns a NULL EditFormat into '2', and the same TDataAccess instance
                    // is reused for this second query on the same row.
                    sqlString = " select isnull(EditFormat,'2') from ySysParams where ParamName='HideDateFlag'";
                    iCount = m_cDataAccess.ExecuteScalar(sqlString);
                    // The extra empty-string check catches an EditFormat stored as '', which
                    // isnull does not replace; that case also falls back to 2.
                    if (!Convert.IsDBNull(iCount) && iCount != null && iCount.ToString() != "")
                    {
                        // Example: an EditFormat of " 7 " is trimmed and parsed to 7. Text that is
                        // not an integer throws here, outside any try. Because _HideDateFlag is
                        // already "1", a later call returns "1" without retrying the count.
                        _HideDateCnt = int.Parse(iCount.ToString().Trim());
                    }
                    else
                    {
                        // Default of 2 applies when the second query gives null, DBNull or an
                        // empty string.
                        _HideDateCnt = 2;
                    }
                }
            }
            return _HideDateFlag;
        }

        /// <summary>
        /// 新简历查看是否打开自动隐藏
        /// </summary>
        /// <returns></returns>
        public static string GetNewCVHideFlagParam()
        {
            if (_NewCVHideFlag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                // Loaded once from ParamName 'NewCVHideFlag', with "0" as the default.
                sqlString = @"select ParamValue from ySysParams where ParamName='NewCVHideFlag'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _NewCVHideFlag = iCount.ToString().Trim();
                }
                else
                {
                    _NewCVHideFlag = "0";
                }
            }
            return _NewCVHideFlag;
        }

        /// <summary>
        /// 修改简历状态的修改前数字
        /// </summary>
        /// <returns></returns>
        public static string GetCVStatusShowFlagParam()
        {
            if (_CVStatusShowFlag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                // Loaded once from ParamName 'CVStatusShowFlag', with "0" as the default.
                sqlString = @"select ParamValue from ySysParams where ParamName='CVStatusShowFlag'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _CVStatusShowFlag = iCount.ToString().Trim();
                }
                else
                {
                    _CVStatusShowFlag = "0";
                }
            }
            return _CVStatusShowFlag;
        }

        /// <summary>
        /// 发送简历前几日阻止发送
        /// </summary>
        /// <returns></returns>
        public static string GetCVSentDisplayFlagParam()
        {
            if (_CVSentDisplayFlag == "-1")
            {
                // The try wraps both queries, so a failure in either one resets the flag to "0".
                try
                {
                    TDataAccess m_cDataAccess = new TDataAccess();
                    string sqlString = "";
                    sqlString = @"select ParamValue from ySysParams where ParamName='CVSentDisplayFlag'";
                    object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                    if (!Convert.IsDBNull(iCount) && iCount != null)
                    {
                        _CVSentDisplayFlag = iCount.ToString().Trim();
                    }
                    else
                    {
                        _CVSentDisplayFlag = "0";
                    }
                    // The day limit is loaded only when the flag is "1"; other values leave
                    // CVSentDisplayDay as it was.
                    if (_CVSentDisplayFlag == "1")
                    {
                        // A NULL EditFormat becomes '5', so the default limit is five.
                        sqlString = "select isnull(EditFormat,'5') from ySysParams where ParamName='CVSentDisplayFlag'";
                        iCount = m_cDataAccess.ExecuteScalar(sqlString);
                        // There is no empty-string check here, unlike the hide-date getter. An
                        // EditFormat of '' or non-integer text makes int.Parse throw, and the
                        // catch below turns the flag to "0" even though ParamValue was "1";
                        // CVSentDisplayDay keeps its previous value.
                        CVSentDisplayDay = int.Parse(iCount.ToString());
                    }
                }
                catch (Exception ex)
                {
                    // "0" is cached, so a failed load is not repeated on later calls.
                    _CVSentDisplayFlag = "0";
                }
            }
            return _CVSentDisplayFlag;
        }

        /// <summary>
        /// 桌面日历面板设置
        /// </summary>
        /// <returns></returns>
        public static string GetDesktopShowCntFlagParam()
        {
            if (_DesktopShowCntFlag == "-1")
            {
                try
                {
                    TDataAccess m_cDataAccess = new TDataAccess();
                    string sqlString = "";
                    // Same two-step layout as the sent-display getter, keyed on ParamName
                    // 'DesktopShowCntFlag'.
                    sqlString = @"select ParamValue from ySysParams where ParamName='DesktopShowCntFlag'";
                    object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                    if (!Convert.IsDBNull(iCount) && iCount != null)
                    {
                        _DesktopShowCntFlag = iCount.ToString().Trim();
                    }
                    else
                    {
                        _DesktopShowCntFlag = "0";
                    }
                    if (_DesktopShowCntFlag == "1")
                    {
                        // A NULL EditFormat becomes '10', so the default count is ten.
                        sqlString = "select isnull(EditFormat,'10') from ySysParams where ParamName='DesktopShowCntFlag'";
                        iCount = m_cDataAccess.ExecuteScalar(sqlString);
                        // An empty or non-integer EditFormat throws here. The catch then caches
                        // flag "0" and leaves DesktopShowCnt unchanged.
                        DesktopShowCnt = int.Parse(iCount.ToString());
                    }
                }
                catch (Exception ex)
                {
                    // The flag is switched off on any failure inside the try, including a failure
                    // of the first query.
                    _DesktopShowCntFlag = "0";
                }
            }
            return _DesktopShowCntFlag;
        }

        /// <summary>
        /// Returns the number of calendar days from dateStart to dateEnd, ignoring the time of day.
        /// </summary>
        private static int DateDiff(System.DateTime dateStart, System.DateTime dateEnd)
        {
            // Formatting to the short date string and converting back drops the time part, using
            // the current culture for both steps. Example: 23:50 on one day and 00:10 on the next
            // give 1, not 0.
            System.DateTime start = Convert.ToDateTime(dateStart.ToShortDateString());
            System.DateTime end = Convert.ToDateTime(dateEnd.ToShortDateString());
            TimeSpan sub = end.Subtract(start);
            // Days is the whole-day part of the span, so the result is negative when dateEnd falls
            // before dateStart.
            return sub.Days;
        }

        /// <summary>
        /// 使用LSR的移动版
        /// </summary>
        /// <returns></returns>
        public static string GetLSRMobileFlagParam()
        {
            if (_LSRMobileFlag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                // Loaded once from ParamName 'LSRMobileFlag', with "0" as the default.
                sqlString = @"select ParamValue from ySysParams where ParamName='LSRMobileFlag'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _LSRMobileFlag = iCount.ToString().Trim();
                }
                else
                {
                    _LSRMobileFlag = "0";
                }
            }
            return _LSRMobileFlag;
        }

        /// <summary>
        /// 使用LSR保密级别
        /// </summary>
        /// <returns></returns>
        public static string GetLSRPartSecretFlagParam()
        {
            if (_LSRPartSecretFlag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                // Loaded once from ParamName 'LSRPartSecretFlag', with "0" as the default.
                sqlString = @"select ParamValue from ySysParams where ParamName='LSRPartSecretFlag'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _LSRPartSecretFlag = iCount.ToString().Trim();
                }
                else
                {
                    _LSRPartSecretFlag = "0";
                }
            }
            return _LSRPartSecretFlag;
        }

        /// <summary>
        /// 修改计费系统双击充值是否带出至合同界面
        /// </summary>
        /// <returns></returns>
        public static string GetPayChangePSFlagParam()
        {
            if (_PayChangePSFlag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                // Loaded once from ParamName 'PayChangePSFlag', with "0" as the default.
                sqlString = @"select ParamValue from ySysParams where ParamName='PayChangePSFlag'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _PayChangePSFlag = iCount.ToString().Trim();
                }
                else
                {
                    _PayChangePSFlag = "0";
                }
            }
            return _PayChangePSFlag;
        }

        /// <summary>
        /// 是否使用新LSR保密
        /// </summary>
        /// <returns></returns>
        public static string GetLSRRightFlagParam()
        {
            if (_LSRRightFlag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                // Loaded once from ParamName 'LSRRightFlag', which is separate from
                // 'LSRPartSecretFlag' and cached in its own field.
                sqlString = @"select ParamValue from ySysParams where ParamName='LSRRightFlag'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _LSRRightFlag = iCount.ToString().Trim();
                }
                else
                {
                    _LSRRightFlag = "0";
                }
            }
            return _LSRRightFlag;
        }
        /// <summary>
        /// 简历发送是否走审批流程
        /// </summary>
        /// <returns></returns>
        public static string GetCVSentSPFlagParam()
        {
            if (_CVSentSPFlag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                // Loaded once from ParamName 'CVSentSPFlag', with "0" as the default.
                sqlString = @"select ParamValue from ySysParams where ParamName='CVSentSPFlag'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _CVSentSPFlag = iCount.ToString().Trim();
                }
                else
                {
                    _CVSentSPFlag = "0";
                }
            }
            return _CVSentSPFlag;
        }

        /// <summary>
        /// 人员统计的F14按钮是否显示
        /// </summary>
        /// <returns></returns>
        public static string GetRYTJF14FlagParam()
        {
            if (_RYTJF14Flag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                // Loaded once from ParamName 'RYTJF14Flag', with "0" as the default.
                sqlString = @"select ParamValue from ySysParams where ParamName='RYTJF14Flag'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _RYTJF14Flag = iCount.ToString().Trim();
                }
                else
                {
                    _RYTJF14Flag = "0";
                }
            }
            return _RYTJF14Flag;
        }

        /// <summary>
        /// 是否使用原有员工档案客户库权限判断
        /// </summary>
        /// <returns></returns>
        public static string GetCustomerRight1FlagParam()
        {
            if (_CustomerRight1Flag == "-1")
            {
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlString = "";
                // The ParamName is 'CustomerRight1', without the Flag suffix.
                sqlString = @"select ParamValue from ySysParams where ParamName='CustomerRight1'";
                object iCount = m_cDataAccess.ExecuteScalar(sqlString);
                if (!Convert.IsDBNull(iCount) && iCount != null)
                {
                    _CustomerRight1Flag = iCount.ToString().Trim();
                }
                else
                {
                    _CustomerRight1Flag = "0";
                }
            }
            return _CustomerRight1Flag;
        }

        /// <summary>
        /// 按原有员工档案客户库权限取客户档案库分配
        /// </summary>
        /// <param name="iUserID"></param>
        /// <returns></returns>
        public static string CustomerFolderAssign1(System.Int32 iUserID)
        {
            // This method has its own cache with the "(1=1)" sentinel. As with
            // CustomerFolderAssign, the first computed clause is kept for all later calls
            // regardless of iUserID.
            if (_CustomerFolderAssign1 == "(1=1)")
            {
                // The data-access object is created even for -99; here it only supplies a
                // connection string.
                TDataAccess m_cDataAccess = new TDataAccess();
                string sqlWhere = "";
                if (iUserID != -99)
                {
                    // The user object is built from iUserID and that connection string, and the
                    // clause comes from its GetCustomerFolderRight call with an empty argument.
                    LsHrBusiness.LsPublic.TSysUser cPerson = new LsHrBusiness.LsPublic.TSysUser(iUserID, m_cDataAccess.GetConnectString());
                    sqlWhere = cPerson.GetCustomerFolderRight("");
                }
                // The raw clause is cached as returned; the rewriting below runs again on every
                // call and is not stored.
                _CustomerFolderAssign1 = sqlWhere;
            }
            // The replacements run in this order. First, the pattern Dept_Code like '0%' becomes
            // Dept_Code like '%'; then every Dept_Code becomes FolderID. Example: "(Dept_Code like
            // '0%' or Dept_Code like '0102%')" ends as "(FolderID like '%' or FolderID like
            // '0102%')". Swapping the two calls would rename the column first, and the first
            // pattern would no longer be found.
            return _CustomerFolderAssign1.Replace("Dept_Code like '0%'", "Dept_Code like '%'").Replace("Dept_Code", "FolderID");
        }
    }
}
