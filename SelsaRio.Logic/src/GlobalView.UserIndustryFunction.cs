/*
 * Turns a user's stored industry and function lists into SQL filter text, and reads system
 * parameters from ySysParams through a per-process cache. Each of the four list builders reads one
 * column of the a01 row whose a0188 equals the user ID. It splits that column on commas and joins
 * one LIKE test per non-blank item with or, returning either a fragment to embed or an empty
 * string. Each parameter getter keeps a private static string seeded with "-1". The first call
 * queries the database and stores the trimmed value, or "0" when there is none, and later calls
 * return that stored string without touching the database.
 */
using System;
using System.Linq;
using System.Data;
using System.Web;
using SelsaRio.Entity;
using LsDataAccess;

namespace SelsaRio.Logic
{
    partial class GlobalView
    {
        #region 用户行业职能权限

        /// <summary>
        /// 获取用户行业门类权限列表
        /// </summary>
        /// <param name="iUserID"></param>
        /// <param name="strColName"></param>
        /// <returns></returns>
        public static string GetUserIndustryMCList(int iUserID, string strColName)
        {
            // A new data-access object is built on every call, and the four list builders share no
            // state with each other or with the cached parameters further down.
            LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
            string strSQL="";
            string strReturn = "";
            // iUserID is an int, so the appended text holds only digits and perhaps a leading
            // minus sign. isnull maps a NULL column to an empty string, and the check below also
            // covers a null or DBNull scalar result.
            strSQL = "select isnull(industrymclist,'') from a01 where a0188=" + iUserID.ToString();
            object s = _TDataAccess.ExecuteScalar(strSQL);
            // DBNull, null, or a value that trims to nothing all skip to the empty-string return
            // at the end, so the caller gets "" rather than a partial clause.
            if (!Convert.IsDBNull(s) && s != null && s.ToString().Trim() != "")
            {
                // Split keeps empty entries. For example, "IT,,Fin," yields four items, two of
                // them empty, and the blank test below drops those two.
                string[] i = s.ToString().Split(',');
                foreach (string v in i)
                {
                    // Whitespace-only items are skipped, but items that pass are used untrimmed,
                    // so " IT" keeps its leading space inside the pattern.
                    if (v.Trim() != "")
                    {
                        // Each kept item adds " col like '%item%' or", and doubling single quotes
                        // keeps the item inside the string literal. With strColName "c.Ind" and
                        // the list "IT,Fin", the text becomes " c.Ind like '%IT%' or c.Ind like
                        // '%Fin%' or". The % on both sides makes this a contains match.
                        strReturn += " " + strColName + " like '%" + v.Replace("'", "''") + "%' or";
                    }
                }

                // This test is needed because a list such as ",," passes the earlier non-blank
                // check yet produces no clause at all.
                if (strReturn.Trim() != "")
                {
                    // Dropping the last two characters removes the final "or" and leaves a
                    // trailing space, so the example becomes " c.Ind like '%IT%' or c.Ind like
                    // '%Fin%' ". The clauses are not parenthesized, so a caller that joins this
                    // with and must wrap it, since and binds tighter than or.
                    strReturn = strReturn.Substring(0, strReturn.Length - 2); 
                    return strReturn;
                }
            }
            // Reached whenever the user row gives no usable list: no value, NULL, blank, or only
            // blank items.
            return "";
        }

        
        /// <summary>
        /// 获取用户行业大类权限列表
        /// </summary>
        /// <param name="iUserID"></param>
        /// <param name="strColName"></param>
        /// <returns></returns>
        public static string GetUserIndustryBMList(int iUserID, string strColName)
        {
            // Same flow as GetUserIndustryMCList, except that it reads industryIDlist and builds
            // prefix patterns instead of contains patterns.
            LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
            string strSQL="";
            string strReturn = "";
            // The user ID is appended as digits only, and isnull turns a NULL list into an empty
            // string, which the check below rejects.
            strSQL = "select isnull(industryIDlist,'') from a01 where a0188=" + iUserID.ToString();
            object s = _TDataAccess.ExecuteScalar(strSQL);
            // A null, DBNull or blank result skips to the empty-string return.
            if (!Convert.IsDBNull(s) && s != null && s.ToString().Trim() != "")
            {
                // Empty entries from doubled or trailing commas, as in "01,,0203,", become empty
                // items and are skipped below.
                string[] i = s.ToString().Split(',');
                foreach (string v in i)
                {
                    // Only the blank test filters items; kept items are not trimmed before they go
                    // into the pattern.
                    if (v.Trim() != "")
                    {
                        // Only a trailing % is added, so each item matches values that start with
                        // it. For example, item "01" matches "01" and "0105" but not "1001".
                        // Single quotes are doubled as in the other builders.
                        strReturn += " " + strColName + " like '" + v.Replace("'", "''") + "%' or";
                    }
                }

                // A list made only of commas and spaces leaves strReturn empty, so no clause is
                // returned.
                if (strReturn.Trim() != "")
                {
                    // Removing two characters strips the last "or". For the list "01,0203" and
                    // column "x", the result is " x like '01%' or x like '0203%' ", which still
                    // needs parentheses if it is combined with and.
                    strReturn = strReturn.Substring(0, strReturn.Length - 2); 
                    return strReturn;
                }
            }
            // Empty string for a missing, NULL, blank or all-blank list.
            return "";
        }


        /// <summary>
        /// 获取用户职能门类权限列表
        /// </summary>
        /// <param name="iUserID"></param>
        /// <param name="strColName"></param>
        /// <returns></returns>
        public static string GetUserFunctionMCList(int iUserID, string strColName)
        {
            // Same flow again, this time over FunctionMCList, with contains patterns like the
            // industry MC builder.
            LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
            string strSQL="";
            string strReturn = "";
            // iUserID is formatted as an int, and isnull makes a NULL column come back as an empty
            // string.
            strSQL = "select isnull(FunctionMCList,'') from a01 where a0188=" + iUserID.ToString();
            object s = _TDataAccess.ExecuteScalar(strSQL);
            // Each of DBNull, null and blank falls through to the final empty-string return.
            if (!Convert.IsDBNull(s) && s != null && s.ToString().Trim() != "")
            {
                // Splitting on commas alone means spaces around items survive into the items
                // themselves.
                string[] i = s.ToString().Split(',');
                foreach (string v in i)
                {
                    // Items that are empty or only spaces are dropped, so "A, ,B" yields clauses
                    // for "A" and "B" only.
                    if (v.Trim() != "")
                    {
                        // Pattern '%item%' matches the item anywhere in the column. A short item
                        // such as "A" therefore also matches every value containing that letter.
                        strReturn += " " + strColName + " like '%" + v.Replace("'","''") + "%' or";
                    }
                }

                // Guards the trim step, which would otherwise cut two characters off an empty
                // string.
                if (strReturn.Trim() != "")
                {
                    // The last two characters are the trailing "or"; a single item "A" on column
                    // "f" yields " f like '%A%' ".
                    strReturn = strReturn.Substring(0, strReturn.Length - 2);
                    return strReturn;
                }
            }
            // Returned when no clause could be built.
            return "";
        }


        /// <summary>
        /// 获取用户职能大类权限列表
        /// </summary>
        /// <param name="iUserID"></param>
        /// <param name="strColName"></param>
        /// <returns></returns>
        public static string GetUserFunctionBMList(int iUserID, string strColName)
        {
            // Same flow as GetUserIndustryBMList, but over FunctionIDList, with prefix patterns.
            LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
            string strSQL="";
            string strReturn = "";
            // Reads FunctionIDList for the user row; a NULL list becomes an empty string and is
            // rejected below.
            strSQL = "select isnull(FunctionIDList,'') from a01 where a0188=" + iUserID.ToString();
            object s = _TDataAccess.ExecuteScalar(strSQL);
            // Any unusable scalar result ends in the empty-string return.
            if (!Convert.IsDBNull(s) && s != null && s.ToString().Trim() != "")
            {
                // Empty items produced by stray commas are filtered by the next test.
                string[] i = s.ToString().Split(',');
                foreach (string v in i)
                {
                    // Only blank items are skipped; the remaining items are not trimmed.
                    if (v.Trim() != "")
                    {
                        // Prefix match: item "3" matches "3", "31" and "3120", because only a
                        // trailing % is added.
                        strReturn += " " + strColName + " like '" + v.Replace("'", "''") + "%' or";
                    }
                }

                // Needed for lists that hold only separators, such as ",".
                if (strReturn.Trim() != "")
                {
                    // Cuts the trailing "or". For items "3" and "45" on column "g", the result is
                    // " g like '3%' or g like '45%' ".
                    strReturn = strReturn.Substring(0, strReturn.Length - 2); 
                    return strReturn;
                }
            }
            // Empty string means no function ID clause.
            return "";
        }


        #endregion


        #region 系统参数设置项

        /// <summary>
        /// Cache for RecommendRecordFlag. "-1" marks it as not yet loaded, and any other string,
        /// even an empty one, is returned as is from then on.
        /// </summary>
        private static string _RecommendRecordFlag = "-1";
        /// <summary>
        /// 推荐记录参数
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetRecommendRecordFlagParam()
        {
            // Only a call made while the field still holds "-1" queries the database. If the
            // stored value itself is "-1", every call queries again.
            if (_RecommendRecordFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                // A fixed parameter name; if no ySysParams row has it, the result lands in the "0"
                // branch.
                strSQL = "select ParamValue from ySysParams where ParamName='RecommendRecordFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // A NULL ParamValue and a missing row both fall to "0". A stored empty string
                // passes this test and is cached as "", not "0".
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    // Trimming means " 1 " is returned as "1". The string is never parsed, so
                    // callers compare text.
                    _RecommendRecordFlag = _obj.ToString().Trim();
                }
                else
                {
                    // The fallback "0" is cached as well, so a row added later is not read while
                    // this field keeps its value.
                    _RecommendRecordFlag = "0";
                }
            } 
            return _RecommendRecordFlag;
        }
        
        /// <summary>
        /// Cache for ChangeBackRightFlag, filled once by the same read-and-store steps as
        /// GetRecommendRecordFlagParam.
        /// </summary>
        private static string _ChangeBackRightFlag = "-1";
        /// <summary>
        /// 非授权变更状态收回简历权限参数
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetChangeBackRightFlagParam()
        {
            // The query runs only while the field still holds its "-1" seed.
            if (_ChangeBackRightFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                // Looks up ChangeBackRightFlag by exact parameter name.
                strSQL = "select ParamValue from ySysParams where ParamName='ChangeBackRightFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // No row or a NULL value gives "0"; anything else is kept as trimmed text.
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _ChangeBackRightFlag = _obj.ToString().Trim();
                }
                else
                {
                    // The default "0" is stored in the field, which ends further lookups.
                    _ChangeBackRightFlag = "0";
                }
            }
            return _ChangeBackRightFlag;
        }

        /// <summary>
        /// Cache for BossCVAutoFlag, seeded with the "-1" not-loaded marker.
        /// </summary>
        private static string _BossCVAutoFlag = "-1";
        /// <summary>
        /// 管理员简历归属参数
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetBossCVAutoFlagParam()
        {
            // Once the first lookup stores a value, later calls skip the database.
            if (_BossCVAutoFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='BossCVAutoFlag'";
                // A missing or NULL parameter becomes "0"; otherwise the stored text is kept after
                // trimming.
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _BossCVAutoFlag = _obj.ToString().Trim();
                }
                else
                {
                    _BossCVAutoFlag = "0";
                }
            }
            return _BossCVAutoFlag;
        }

        /// <summary>
        /// Cache for LoginWebRYSetting, read once from ySysParams.
        /// </summary>
        private static string _LoginWebRYSetting = "-1";
        /// <summary>
        /// 客户端自动登录任意人员权限参数
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetLoginWebRYSettingParam()
        {
            // First-use check; every later call returns the cached string.
            if (_LoginWebRYSetting == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='LoginWebRYSetting'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // An empty string is kept, not replaced by "0", because only null and DBNull take
                // the fallback.
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _LoginWebRYSetting = _obj.ToString().Trim();
                }
                else
                {
                    // The fallback "0" is stored so that the missing row is not queried for again.
                    _LoginWebRYSetting = "0";
                }
            }
            return _LoginWebRYSetting;
        }
        
        /// <summary>
        /// Cache for CVLastUpdateFlag, loaded lazily.
        /// </summary>
        private static string _CVLastUpdateFlag = "-1";
        /// <summary>
        /// 客户和简历添加时间轴
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetCVLastUpdateFlagParam()
        {
            // Loads only while the seed "-1" is still in place.
            if (_CVLastUpdateFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='CVLastUpdateFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // Missing or NULL gives "0"; a value such as "1 " is stored as "1".
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _CVLastUpdateFlag = _obj.ToString().Trim();
                }
                else
                {
                    _CVLastUpdateFlag = "0";
                }
            }
            return _CVLastUpdateFlag;
        }

        /// <summary>
        /// Cache for CVSPFlag.
        /// </summary>
        private static string _CVSPFlag = "-1";
        /// <summary>
        /// 简历上级人员是否可查看文件
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetCVSPFlagParam()
        {
            // After the first call, this comparison fails and the cached value is returned
            // directly.
            if (_CVSPFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='CVSPFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // The value is kept as text, so "01" and "1" are different results.
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _CVSPFlag = _obj.ToString().Trim();
                }
                else
                {
                    _CVSPFlag = "0";
                }
            }
            return _CVSPFlag;
        }

        /// <summary>
        /// Cache for CVSentF4A0206Flag, loaded once.
        /// </summary>
        private static string _CVSentF4A0206Flag = "-1";
        /// <summary>
        /// 简历是否区分转交人
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetCVSentF4A0206FlagParam()
        {
            // The query runs only on first use.
            if (_CVSentF4A0206Flag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                // The parameter name is used exactly as written.
                strSQL = "select ParamValue from ySysParams where ParamName='CVSentF4A0206Flag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // A NULL or missing parameter gives "0".
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _CVSentF4A0206Flag = _obj.ToString().Trim();
                }
                else
                {
                    _CVSentF4A0206Flag = "0";
                }
            }
            return _CVSentF4A0206Flag;
        }

        /// <summary>
        /// Cache for RemarkModifyFlag.
        /// </summary>
        private static string _RemarkModifyFlag = "-1";
        /// <summary>
        /// 客户备注文件修改归属权限参数
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetRemarkModifyFlagParam()
        {
            // Database access happens once per process for this flag unless the stored value is
            // "-1".
            if (_RemarkModifyFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='RemarkModifyFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // Trimmed text is cached, and "0" is cached when there is no value.
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _RemarkModifyFlag = _obj.ToString().Trim();
                }
                else
                {
                    _RemarkModifyFlag = "0";
                }
            }
            return _RemarkModifyFlag;
        }

        /// <summary>
        /// Cache for OKRShowCVSentFlag.
        /// </summary>
        private static string _OKRShowCVSentFlag = "-1";
        /// <summary>
        /// 是否显示简历转交
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetOKRShowCVSentFlagParam()
        {
            // First-use load of the display setting.
            if (_OKRShowCVSentFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='OKRShowCVSentFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // No row or NULL ends in "0"; other text is kept after trimming.
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _OKRShowCVSentFlag = _obj.ToString().Trim();
                }
                else
                {
                    _OKRShowCVSentFlag = "0";
                }
            }
            return _OKRShowCVSentFlag;
        }
        //cv添加进度操作时是否弹出操作框
        //0-不弹出
        //1-弹出简略版
        //2-弹出详细版
        private static string _ToPMRecordFlag = "-1";
        /// <summary>
        /// Returns the raw trimmed string, so a value outside the three listed above passes through
        /// unchanged. Only a missing or NULL value is turned into "0".
        /// </summary>
        public static string GetToPMRecordFlagParam()
        {
            // Loads once and then serves the cached string.
            if (_ToPMRecordFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='ToPMRecordFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // A stored "2" is returned as "2", and a NULL becomes "0".
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _ToPMRecordFlag = _obj.ToString().Trim();
                }
                else
                {
                    _ToPMRecordFlag = "0";
                }
            }
            return _ToPMRecordFlag;
        }

        /// <summary>
        /// Cache for AddProjectFieldFlag.
        /// </summary>
        private static string _AddProjectFieldFlag = "-1";
        /// <summary>
        /// 客户端添加项目是否显示个性设置字段
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetAddProjectFieldFlagParam()
        {
            // Queries only while the field holds "-1".
            if (_AddProjectFieldFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='AddProjectFieldFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // Missing or NULL gives "0"; the trimmed text is kept otherwise.
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _AddProjectFieldFlag = _obj.ToString().Trim();
                }
                else
                {
                    _AddProjectFieldFlag = "0";
                }
            }
            return _AddProjectFieldFlag;
        }

        /// <summary>
        /// Cache for PhoneClassFlag.
        /// </summary>
        private static string _PhoneClassFlag = "-1";
        /// <summary>
        /// 是否区分固定手机、手机电话
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetPhoneClassFlagParam()
        {
            // First-call load from ySysParams.
            if (_PhoneClassFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='PhoneClassFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // A NULL value is stored as "0", and anything else as trimmed text.
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _PhoneClassFlag = _obj.ToString().Trim();
                }
                else
                {
                    _PhoneClassFlag = "0";
                }
            }
            return _PhoneClassFlag;
        }

        /// <summary>
        /// Cache for SSPhoneFlag.
        /// </summary>
        private static string _SSPhoneFlag = "-1";
        /// <summary>
        /// 是否显示沟通电话特殊字段显示
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetSSPhoneFlagParam()
        {
            // Lookup happens only before the field is first filled.
            if (_SSPhoneFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='SSPhoneFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // Missing or NULL becomes "0".
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _SSPhoneFlag = _obj.ToString().Trim();
                }
                else
                {
                    _SSPhoneFlag = "0";
                }
            }
            return _SSPhoneFlag;
        }
        //是否在简历明显页面显示[项目]
        //0-不显示
        //1-显示 
        private static string _CVProjectFlag = "-1";
        /// <summary>
        /// The trimmed text is returned without checking it against the two values listed above. A
        /// missing or NULL value becomes "0", which matches the first of them.
        /// </summary>
        public static string GetCVProjectFlagParam()
        {
            // Loads once, then returns the cached string.
            if (_CVProjectFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='CVProjectFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _CVProjectFlag = _obj.ToString().Trim();
                }
                else
                {
                    _CVProjectFlag = "0";
                }
            }
            return _CVProjectFlag;
        }

        /// <summary>
        /// Cache for UserSearchFlag.
        /// </summary>
        private static string _UserSearchFlag = "-1";
        /// <summary>
        /// 是否允许核心人员组合条件搜索
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetUserSearchFlagParam()
        {
            // Queries only on first use.
            if (_UserSearchFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='UserSearchFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // No value means "0"; otherwise the trimmed text is kept.
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _UserSearchFlag = _obj.ToString().Trim();
                }
                else
                {
                    _UserSearchFlag = "0";
                }
            }
            return _UserSearchFlag;
        }
        //是否开启简历联系人检索功能
        //0 -默认关闭
        //1 -系统开启
        private static string _Phone028Flag = "-1";
        /// <summary>
        /// Returns the stored text for Phone028Flag; a missing or NULL value is cached as "0".
        /// </summary>
        public static string GetPhone028FlagParam()
        {
            // First-use load; later calls return the field.
            if (_Phone028Flag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='Phone028Flag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _Phone028Flag = _obj.ToString().Trim();
                }
                else
                {
                    _Phone028Flag = "0";
                }
            }
            return _Phone028Flag;
        }
        /// <summary>
        /// Cache for RRCMoreFlag.
        /// </summary>
        private static string _RRCMoreFlag = "-1";
        /// <summary>
        /// 客服经理相关简历列表中是否区分权限内相关程度
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetRRCMoreFlagParam()
        {
            // Loads while the field holds its "-1" seed.
            if (_RRCMoreFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='RRCMoreFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // Missing or NULL gives "0".
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _RRCMoreFlag = _obj.ToString().Trim();
                }
                else
                {
                    _RRCMoreFlag = "0";
                }
            }
            return _RRCMoreFlag;
        }
        //新人入职是否检索归属权限
        //0-不检索
        //1-全部
        //2-只下属
        //3-只下属自己
        private static string _OnboardFlag = "-1";
        /// <summary>
        /// The value is returned as text, so callers compare it with "0" to "3" themselves. Any
        /// other stored string is passed on unchanged, and a missing or NULL value becomes "0".
        /// </summary>
        public static string GetOnboardFlagParam()
        {
            // Database lookup only on the first call.
            if (_OnboardFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='OnboardFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // " 2" is cached as "2" by the trim below.
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _OnboardFlag = _obj.ToString().Trim();
                }
                else
                {
                    _OnboardFlag = "0";
                }
            }
            return _OnboardFlag;
        }

        /// <summary>
        /// Cache for ExcelImportRightFlag.
        /// </summary>
        private static string _ExcelImportRightFlag = "-1";
        /// <summary>
        /// 是否限定简历导入的权限
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetExcelImportRightFlagParam()
        {
            // Queries once.
            if (_ExcelImportRightFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='ExcelImportRightFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // Missing or NULL gives "0".
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _ExcelImportRightFlag = _obj.ToString().Trim();
                }
                else
                {
                    _ExcelImportRightFlag = "0";
                }
            }
            return _ExcelImportRightFlag;
        }

        /// <summary>
        /// Cache for CVAddToProSearchFlag. Unlike the other getters, it is derived from a row count
        /// rather than read from ySysParams.
        /// </summary>
        private static string _CVAddToProSearchFlag = "-1";
        /// <summary>
        /// 简历中点击添加进搜索项目库是否检索归属权限内人员库
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetCVAddToProSearchFlagParam()
        {
            // The count is taken only once; the answer then stays fixed while the field keeps it.
            if (_CVAddToProSearchFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                // count(1) always returns exactly one row, so the scalar below is a number even
                // for an empty table.
                strSQL = "select count(1) from keycustomer";
                // The test is strictly greater than 1500, so 1500 rows give "0" and 1501 rows give
                // "1".
                if (int.Parse(_TDataAccess.ExecuteScalar(strSQL).ToString()) > 1500)
                {
                    _CVAddToProSearchFlag = "1";
                }
                else
                {
                    _CVAddToProSearchFlag = "0";
                }
            }
            // Because the result is cached, a keycustomer table that later passes 1500 rows still
            // yields the first answer.
            return _CVAddToProSearchFlag;
        }

        /// <summary>
        /// Cache for ResumeRNFTFlag.
        /// </summary>
        private static string _ResumeRNFTFlag = "-1";
        /// <summary>
        /// 检索简历是否分同业同行业
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetResumeRNFTFlagParam()
        {
            // Loads only on first use.
            if (_ResumeRNFTFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='ResumeRNFTFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // Missing or NULL gives "0"; other values are trimmed and kept.
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _ResumeRNFTFlag = _obj.ToString().Trim();
                }
                else
                {
                    _ResumeRNFTFlag = "0";
                }
            }
            return _ResumeRNFTFlag;
        }

        /// <summary>
        /// Cache for ZPRNSearchFlag.
        /// </summary>
        private static string _ZPRNSearchFlag = "-1";
        /// <summary>
        /// 是否搜索职位要求同业同行
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetZPRNSearchFlagParam()
        {
            // Queries while the field is still "-1".
            if (_ZPRNSearchFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='ZPRNSearchFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // A NULL parameter is cached as "0".
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _ZPRNSearchFlag = _obj.ToString().Trim();
                }
                else
                {
                    _ZPRNSearchFlag = "0";
                }
            }
            return _ZPRNSearchFlag;
        }

        /// <summary>
        /// Cache for the wxappid flag, which may be lowered to "0" by a second check after it is
        /// read.
        /// </summary>
        private static string _WXAppIDFlag = "-1";
        /// <summary>
        /// 公众号自动注册用appid
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetWXAppIDFlagParam()
        {
            // Both queries below run only on first use.
            if (_WXAppIDFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                // Reads ParamValue of the wxappid row. A missing row or NULL gives "0" before the
                // extra check.
                strSQL = "select ParamValue from ySysParams where ParamName='wxappid'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _WXAppIDFlag = _obj.ToString().Trim();
                }
                else
                {
                    _WXAppIDFlag = "0";
                }
                // Only the value "1" is cross-checked; "0", "2" or any other string is kept as
                // read.
                if (_WXAppIDFlag == "1")
                {
                    // Counts wxappid rows whose ParamLabel and EditFormat are both non-empty.
                    // isnull treats NULL as empty, so a NULL in either column excludes the row.
                    strSQL = "select count(1) from ysysparams where paramname='wxappid' and  isnull(ParamLabel,'')<>'' and isnull(EditFormat,'')<>''";
                    // When no such row exists, the flag drops to "0". For example, ParamValue "1"
                    // with an empty EditFormat yields "0".
                    if (_TDataAccess.ExecuteScalar(strSQL).ToString() == "0")
                    {
                        _WXAppIDFlag = "0";
                    }
                }
            }
            // The lowered value is cached too, so filling in ParamLabel and EditFormat later has
            // no effect while the field keeps "0".
            return _WXAppIDFlag;
        }

        /// <summary>
        /// Cache for the CVShowPhoneAnnex parameter. The field name ends in Flag, but the parameter
        /// name read below does not.
        /// </summary>
        private static string _CVShowPhoneAnnexFlag = "-1";
        /// <summary>
        /// 是否简历详细页面显示电话文件
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetCVShowPhoneAnnexFlagParam()
        {
            // First-use load.
            if (_CVShowPhoneAnnexFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                // The lookup name is CVShowPhoneAnnex, without the Flag suffix the field carries.
                strSQL = "select ParamValue from ySysParams where ParamName='CVShowPhoneAnnex'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // Missing or NULL gives "0".
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _CVShowPhoneAnnexFlag = _obj.ToString().Trim();
                }
                else
                {
                    _CVShowPhoneAnnexFlag = "0";
                }
            }
            return _CVShowPhoneAnnexFlag;
        }

        /// <summary>
        /// Cache for ProjectListByAIFlag.
        /// </summary>
        private static string _ProjectListByAIFlag = "-1";
        /// <summary>
        /// 项目列表是否按AI进度排序
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetProjectListByAIFlagParam()
        {
            // Queries once.
            if (_ProjectListByAIFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='ProjectListByAIFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // The trimmed text is kept; a missing or NULL value gives "0".
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _ProjectListByAIFlag = _obj.ToString().Trim();
                }
                else
                {
                    _ProjectListByAIFlag = "0";
                }
            }
            return _ProjectListByAIFlag;
        }
        //是否使用手机端简历搜索功能
        //0-默认关闭
        //1-系统开启
        private static string _MobileSearchFlag = "-1";
        /// <summary>
        /// Returns the trimmed MobileSearchFlag text. A missing or NULL value is stored as "0",
        /// which is the default listed above.
        /// </summary>
        public static string GetMobileSearchFlagParam()
        {
            // Loads only while the field still holds "-1".
            if (_MobileSearchFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='MobileSearchFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _MobileSearchFlag = _obj.ToString().Trim();
                }
                else
                {
                    _MobileSearchFlag = "0";
                }
            }
            return _MobileSearchFlag;
        }
        //是否客户经理客户关系情况是否显示资源官
        //0-默认不显示
        //1-显示
        private static string _FBShowRNFlag = "-1";
        /// <summary>
        /// Returns FBShowRNFlag as trimmed text, with "0" when the parameter is missing or NULL.
        /// </summary>
        public static string GetFBShowRNFlagParam()
        {
            // Later calls skip the query and return the cached string.
            if (_FBShowRNFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='FBShowRNFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _FBShowRNFlag = _obj.ToString().Trim();
                }
                else
                {
                    _FBShowRNFlag = "0";
                }
            }
            return _FBShowRNFlag;
        }

        /// <summary>
        /// Cache for NoteDeptLookFlag.
        /// </summary>
        private static string _NoteDeptLookFlag = "-1";
        /// <summary>
        /// 简历备忘上级列表是否搜索权限内人员
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetNoteDeptLookFlagParam()
        {
            // First call only.
            if (_NoteDeptLookFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='NoteDeptLookFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // Missing or NULL gives "0".
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _NoteDeptLookFlag = _obj.ToString().Trim();
                }
                else
                {
                    _NoteDeptLookFlag = "0";
                }
            }
            return _NoteDeptLookFlag;
        }

        /// <summary>
        /// Cache for IsExistsCompanyFlag.
        /// </summary>
        private static string _IsExistsCompanyFlag = "-1";
        /// <summary>
        /// 汇编客户端是否检索列表添加个人文件夹状态
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetIsExistsCompanyFlagParam()
        {
            // Queries once.
            if (_IsExistsCompanyFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='IsExistsCompanyFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // No value means "0"; otherwise trimmed text.
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _IsExistsCompanyFlag = _obj.ToString().Trim();
                }
                else
                {
                    _IsExistsCompanyFlag = "0";
                }
            }
            return _IsExistsCompanyFlag;
        }

        /// <summary>
        /// Cache for TagHighlightFlag.
        /// </summary>
        private static string _TagHighlightFlag = "-1";
        /// <summary>
        /// 简历查询中高亮显示关键词标识FLAG
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetTagHighlightFlagParam()
        {
            // Loaded on first use.
            if (_TagHighlightFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='TagHighlightFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // A NULL value is stored as "0".
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _TagHighlightFlag = _obj.ToString().Trim();
                }
                else
                {
                    _TagHighlightFlag = "0";
                }
            }
            return _TagHighlightFlag;
        }

        /// <summary>
        /// Cache for AdvantageTextFlag.
        /// </summary>
        private static string _AdvantageTextFlag = "-1";
        /// <summary>
        /// 优势属性是否单行显示
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetAdvantageTextFlagParam()
        {
            // Queries only while unset.
            if (_AdvantageTextFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='AdvantageTextFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // Missing or NULL gives "0".
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _AdvantageTextFlag = _obj.ToString().Trim();
                }
                else
                {
                    _AdvantageTextFlag = "0";
                }
            }
            return _AdvantageTextFlag;
        }

        /// <summary>
        /// Cache for ResumeSCFolderFlag.
        /// </summary>
        private static string _ResumeSCFolderFlag = "-1";
        /// <summary>
        /// 简历没有归属是功能选用到个人  文件夹FLAG
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetResumeSCFolderFlagParam()
        {
            // First-use load.
            if (_ResumeSCFolderFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='ResumeSCFolderFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // The trimmed value is kept; the fallback is "0".
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _ResumeSCFolderFlag = _obj.ToString().Trim();
                }
                else
                {
                    _ResumeSCFolderFlag = "0";
                }
            }
            return _ResumeSCFolderFlag;
        }

        /// <summary>
        /// Cache for PartTimeLTFlag.
        /// </summary>
        private static string _PartTimeLTFlag = "-1";
        /// <summary>
        /// 在职简历详细界面是否查看离职日期FLAG
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetPartTimeLTFlagParam()
        {
            // Queries once.
            if (_PartTimeLTFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='PartTimeLTFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // Missing or NULL gives "0".
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _PartTimeLTFlag = _obj.ToString().Trim();
                }
                else
                {
                    _PartTimeLTFlag = "0";
                }
            }
            return _PartTimeLTFlag;
        }

        /// <summary>
        /// Cache for QueryFilterPTFlag.
        /// </summary>
        private static string _QueryFilterPTFlag = "-1";
        /// <summary>
        /// 筛选条件是否显示学历、婚姻To列表关系切换框FLAG
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetQueryFilterPTFlagParam()
        {
            // Loaded while the field is "-1".
            if (_QueryFilterPTFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='QueryFilterPTFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // No value means "0".
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _QueryFilterPTFlag = _obj.ToString().Trim();
                }
                else
                {
                    _QueryFilterPTFlag = "0";
                }
            }
            return _QueryFilterPTFlag;
        }

        /// <summary>
        /// Cache for OfferTalkFlag.
        /// </summary>
        private static string _OfferTalkFlag = "-1";
        /// <summary>
        /// 简历OfferTalk是否弹出进度界面FLAG
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetOfferTalkFlagParam()
        {
            // First call only.
            if (_OfferTalkFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='OfferTalkFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // Missing or NULL gives "0"; other text is trimmed and kept.
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _OfferTalkFlag = _obj.ToString().Trim();
                }
                else
                {
                    _OfferTalkFlag = "0";
                }
            }
            return _OfferTalkFlag;
        }

        /// <summary>
        /// Cache for the CustomerSourceNull parameter; the parameter name read below has no Flag
        /// suffix.
        /// </summary>
        private static string _CustomerSourceNullFlag = "-1";
        /// <summary>
        /// 新建客户是否允许联系方式为空FLAG
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetCustomerSourceNullFlagParam()
        {
            // Queries once.
            if (_CustomerSourceNullFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                // The lookup name is CustomerSourceNull, not the field name.
                strSQL = "select ParamValue from ySysParams where ParamName='CustomerSourceNull'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // A missing or NULL value is stored as "0".
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _CustomerSourceNullFlag = _obj.ToString().Trim();
                }
                else
                {
                    _CustomerSourceNullFlag = "0";
                }
            }
            return _CustomerSourceNullFlag;
        }

        /// <summary>
        /// Cache for ReportNameShowFlag. This one can hold more than two values, and it is returned
        /// as read.
        /// </summary>
        private static string _ReportNameShowFlag = "-1";
        /// <summary>
        /// 报表中文件是否根据客户端参数显示真实名称
        /// </summary>
        /// <returns>多种情况</returns>
        public static string GetReportNameShowFlagParam()
        {
            // Loads on first use.
            if (_ReportNameShowFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='ReportNameShowFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // No interpretation is applied: any trimmed value is returned as is, and only a
                // missing or NULL value becomes "0".
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _ReportNameShowFlag = _obj.ToString().Trim();
                }
                else
                {
                    _ReportNameShowFlag = "0";
                }
            }
            return _ReportNameShowFlag;
        }

        /// <summary>
        /// Cache for PRExcelFlag.
        /// </summary>
        private static string _PRExcelFlag = "-1";
        /// <summary>
        /// 没有整体导出权限下导出简历excel页面中客服经理导出权限标识FLAG
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetPRExcelFlagParam()
        {
            // Queries while the field holds "-1".
            if (_PRExcelFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='PRExcelFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // Missing or NULL gives "0".
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _PRExcelFlag = _obj.ToString().Trim();
                }
                else
                {
                    _PRExcelFlag = "0";
                }
            }
            return _PRExcelFlag;
        }

        /// <summary>
        /// Cache for CVRightFlag.
        /// </summary>
        private static string _CVRightFlag = "-1";
        /// <summary>
        /// 没有单独保护范围简历是否允许修改、保护范围标识标识FLAG
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetCVRightFlagParam()
        {
            // First-use load.
            if (_CVRightFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='CVRightFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // Trimmed text is kept, with "0" as the fallback.
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _CVRightFlag = _obj.ToString().Trim();
                }
                else
                {
                    _CVRightFlag = "0";
                }
            }
            return _CVRightFlag;
        }

        /// <summary>
        /// Cache for SoundRecordFlag.
        /// </summary>
        private static string _SoundRecordFlag = "-1";
        /// <summary>
        /// 使用wav录音格式标识FLAG
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetSoundRecordFlagParam()
        {
            // Queries once.
            if (_SoundRecordFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='SoundRecordFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // Missing or NULL gives "0".
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _SoundRecordFlag = _obj.ToString().Trim();
                }
                else
                {
                    _SoundRecordFlag = "0";
                }
            }
            return _SoundRecordFlag;
        }

        /// <summary>
        /// Cache for ListFolderShowFlag.
        /// </summary>
        private static string _ListFolderShowFlag = "-1";
        /// <summary>
        /// 文件夹列表是否显示实时文件夹名称
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetListFolderShowFlagParam()
        {
            // Loaded only while unset.
            if (_ListFolderShowFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='ListFolderShowFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // No value means "0".
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _ListFolderShowFlag = _obj.ToString().Trim();
                }
                else
                {
                    _ListFolderShowFlag = "0";
                }
            }
            return _ListFolderShowFlag;
        }

        /// <summary>
        /// Cache for NoteModifyFlag.
        /// </summary>
        private static string _NoteModifyFlag = "-1";
        /// <summary>
        /// 共享备忘列表中齿轮按钮修改权限范围FLAG
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetNoteModifyFlagParam()
        {
            // First call only.
            if (_NoteModifyFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='NoteModifyFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // A NULL value is stored as "0".
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _NoteModifyFlag = _obj.ToString().Trim();
                }
                else
                {
                    _NoteModifyFlag = "0";
                }
            }
            return _NoteModifyFlag;
        }

        /// <summary>
        /// Cache for DownSoundFlag.
        /// </summary>
        private static string _DownSoundFlag = "-1";
        /// <summary>
        /// 简历页面的联系方式是否显示下载联系方式文件按钮
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetDownSoundFlagParam()
        {
            // Queries once.
            if (_DownSoundFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='DownSoundFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // Missing or NULL gives "0"; otherwise trimmed text.
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _DownSoundFlag = _obj.ToString().Trim();
                }
                else
                {
                    _DownSoundFlag = "0";
                }
            }
            return _DownSoundFlag;
        }

        /// <summary>
        /// Cache for the OfferMoveFolder parameter; the lookup name below has no Flag suffix.
        /// </summary>
        private static string _OfferMoveFolderFlag = "-1";
        /// <summary>
        /// offer是否检索权限的文件夹
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetOfferMoveFolderFlagParam()
        {
            // First-use load.
            if (_OfferMoveFolderFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                // The lookup name is OfferMoveFolder.
                strSQL = "select ParamValue from ySysParams where ParamName='OfferMoveFolder'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // Missing or NULL gives "0".
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _OfferMoveFolderFlag = _obj.ToString().Trim();
                }
                else
                {
                    _OfferMoveFolderFlag = "0";
                }
            }
            return _OfferMoveFolderFlag;
        }

        /// <summary>
        /// Cache for AddCompanyFlag.
        /// </summary>
        private static string _AddCompanyFlag = "-1";
        /// <summary>
        /// 检索列表页面新建简历是否允许直接填写公司名称参数
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetAddCompanyFlagParam()
        {
            // Queries while the field holds "-1".
            if (_AddCompanyFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='AddCompanyFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // No value means "0".
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _AddCompanyFlag = _obj.ToString().Trim();
                }
                else
                {
                    _AddCompanyFlag = "0";
                }
            }
            return _AddCompanyFlag;
        }

        /// <summary>
        /// Cache for ProShowCusCNetFlag.
        /// </summary>
        private static string _ProShowCusCNetFlag = "-1";
        /// <summary>
        /// 进度中所有简历信息取自客户简历信息参数
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetProShowCusCNetFlagParam()
        {
            // Loaded once.
            if (_ProShowCusCNetFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='ProShowCusCNetFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // Missing or NULL gives "0"; other values are trimmed and kept.
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _ProShowCusCNetFlag = _obj.ToString().Trim();
                }
                else
                {
                    _ProShowCusCNetFlag = "0";
                }
            }
            return _ProShowCusCNetFlag;
        }
        #endregion

        #region 其他设置标识（直接配在服务端的）

        /// <summary>
        /// Cache for BigFileSizeFlag. It is read from the same ySysParams table as the parameters
        /// above.
        /// </summary>
        private static string _BigFileSizeFlag = "-1";
        /// <summary>
        /// 批量上传文件大小参数
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetBigFileSizeFlagParam()
        {
            // Queries only on first use.
            if (_BigFileSizeFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='BigFileSizeFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // The value is handed back as text with no numeric check, so a caller that needs a
                // size must parse it and also handle the fallback "0".
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _BigFileSizeFlag = _obj.ToString().Trim();
                }
                else
                {
                    _BigFileSizeFlag = "0";
                }
            }
            return _BigFileSizeFlag;
        }

        /// <summary>
        /// Cache for the ProjectOnlyMainCLA parameter; the lookup name below has no Flag suffix.
        /// </summary>
        private static string _ProjectOnlyMainCLAFlag = "-1";
        /// <summary>
        /// 当前项目下简历有在招和不在招，前者不允许DB，后者可以
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetProjectOnlyMainCLAFlagParam()
        {
            // First-use load.
            if (_ProjectOnlyMainCLAFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                // The lookup name is ProjectOnlyMainCLA.
                strSQL = "select ParamValue from ySysParams where ParamName='ProjectOnlyMainCLA'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // Missing or NULL gives "0".
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _ProjectOnlyMainCLAFlag = _obj.ToString().Trim();
                }
                else
                {
                    _ProjectOnlyMainCLAFlag = "0";
                }
            }
            return _ProjectOnlyMainCLAFlag;
        }

        /// <summary>
        /// Cache for BJShortListFlag.
        /// </summary>
        private static string _BJShortListFlag = "-1";
        /// <summary>
        /// 是否在项目列表出现短名单标识FLAG
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetBJShortListFlagParam()
        {
            // Queries once.
            if (_BJShortListFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='BJShortListFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // No value means "0"; otherwise trimmed text.
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _BJShortListFlag = _obj.ToString().Trim();
                }
                else
                {
                    _BJShortListFlag = "0";
                }
            }
            return _BJShortListFlag;
        }

        /// <summary>
        /// Cache for ProjectOfferHideFlag, the last of the read-once parameter fields.
        /// </summary>
        private static string _ProjectOfferHideFlag = "-1";
        /// <summary>
        /// 进度中离职日期是否仅保留FLAG
        /// </summary>
        /// <returns>0,1</returns>
        public static string GetProjectOfferHideFlagParam()
        {
            // Loaded only while the field is still "-1".
            if (_ProjectOfferHideFlag == "-1")
            {
                LsDataAccess.TDataAccess _TDataAccess = new LsDataAccess.TDataAccess();
                string strSQL = "";
                strSQL = "select ParamValue from ySysParams where ParamName='ProjectOfferHideFlag'";
                object _obj = _TDataAccess.ExecuteScalar(strSQL);
                // Missing or NULL gives "0".
                if (!Convert.IsDBNull(_obj) && _obj != null)
                {
                    _ProjectOfferHideFlag = _obj.ToString().Trim();
                }
                else
                {
                    // The fallback is cached, so a parameter added later is not seen while this
                    // field keeps "0".
                    _ProjectOfferHideFlag = "0";
                }
            }
            return _ProjectOfferHideFlag;
        }
        #endregion
    }
}
