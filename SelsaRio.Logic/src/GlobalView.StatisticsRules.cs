/*
 * Reads named settings from the ySysParams table the first time each is asked for, and keeps each
 * one in a static string field of the partial GlobalView class so later calls return the stored
 * text without a query. Each cached getter treats "-1" in its field as "not loaded yet". It runs
 * one ExecuteScalar keyed by ParamName and stores the trimmed result, or stores "0" when the query
 * yields null or DBNull; the city getter stores a city name instead. GetSqlServerVerFlagParam also
 * sets SqlServerVersion during its first load, so code that reads SqlServerVersion depends on that
 * getter having run first. Other members use no cache: two per-user lookups on A01 by A0188 query
 * on every call, KeyStatisticsCustomrAssign builds a WHERE fragment from the user's roles, two
 * methods turn status codes into Chinese labels, and two getters return fixed strings.
 */
using System;



using System.Data;

using System.Data.SqlClient;

using System.Web;

using System.Web.SessionState;

using System.Web.Security;

using System.Web.UI;

using System.Windows.Forms;

using System.Web.UI.WebControls;

using System.Web.UI.HtmlControls;



using System.Data.OleDb;




/************************  
全局声明变量
********************/

namespace SelsaRio.Logic
{
    internal partial class GlobalView
    {
        #region 无是否验证
        /// <summary>
        /// 无是否验证
        /// </summary>
        /// <returns>无是否验证</returns>
        public static string GetAddA01FlagParam()
        {
            // The field holds "-1" until the first load. After that the stored value is returned
            // directly, so a later change to the AddA01Flag row is not seen while the field keeps
            // its loaded value. If the row itself stores "-1", the sentinel stays in place and
            // every call queries again.
            if (_AddA01Flag == "-1")
            {
                // The data-access object is created only on the load path, so calls served from
                // the cache never construct one.
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='AddA01Flag'";
                // The single value read here decides what gets cached. Both null and DBNull are
                // handled by the test below.
                object objA0101 = myData.ExecuteScalar(strSql);
                // Convert.IsDBNull returns false for a plain null. The separate null test is what
                // keeps ToString from being called on null.
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    // Trim removes surrounding whitespace, so a stored " 1 " is cached as "1". A
                    // blank value becomes "" and is cached as "", because only "-1" triggers a
                    // reload.
                    _AddA01Flag = objA0101.ToString().Trim();
                }
                else
                {
                    // A missing value defaults to "0". This also ends the reload cycle, because
                    // "0" differs from the "-1" sentinel.
                    _AddA01Flag = "0";
                }
            }
            // The return is the cached text whichever branch filled it, so callers cannot tell a
            // stored "0" from a defaulted one.
            return _AddA01Flag;
        }
        #endregion

        #region 无附件简历编号唯一性控制
        /// <summary>
        /// 无附件简历编号唯一性控制
        /// </summary>
        /// <returns>无附件简历编号唯一性控制</returns>
        public static string GetCVIsExistsFlag1Param()
        {
            // Same lazy-load pattern as GetAddA01FlagParam, keyed on the CVIsExistsFlag1 row. The
            // first call costs one query, and every later call returns _CVIsExistsFlag1 as stored.
            if (_CVIsExistsFlag1 == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='CVIsExistsFlag1'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _CVIsExistsFlag1 = objA0101.ToString().Trim();
                }
                else
                {
                    // Used only when the query gives null or DBNull; a stored empty string skips
                    // this branch and is cached as "".
                    _CVIsExistsFlag1 = "0";
                }
            }
            return _CVIsExistsFlag1;
        }
        #endregion

        #region 模拟交流小费系数
        /// <summary>
        /// 模拟交流小费系数
        /// </summary>
        /// <returns>模拟交流小费系数</returns>
        public static string GetSimAndTraFlagParam()
        {
            // Loads the row named SimAndTra, not SimAndTraFlag. The string literal in the query,
            // not the field or method name, is what has to match ySysParams.ParamName, so renaming
            // the method must leave this literal unchanged.
            if (_SimAndTraFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='SimAndTra'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    // Kept as text even when it holds a number. This getter does no parsing or
                    // range check, so a non-numeric value reaches the caller unchanged.
                    _SimAndTraFlag = objA0101.ToString().Trim();
                }
                else
                {
                    _SimAndTraFlag = "0";
                }
            }
            return _SimAndTraFlag;
        }
        #endregion

        #region 客户标识不能为空
        /// <summary>
        /// 客户标识不能为空
        /// </summary>
        /// <returns>客户标识不能为空</returns>
        public static string GetTagIsNotNullFlagParam()
        {
            // A load happens only while _TagIsNotNullFlag equals "-1". Any other value in the
            // field, including its first value, is returned without a query.
            if (_TagIsNotNullFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='TagIsNotNullFlag'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _TagIsNotNullFlag = objA0101.ToString().Trim();
                }
                else
                {
                    // The "0" default is set only in this branch and never overwrites a stored
                    // value.
                    _TagIsNotNullFlag = "0";
                }
            }
            return _TagIsNotNullFlag;
        }
        #endregion

        #region 计算机端口
        /// <summary>
        /// 计算机端口
        /// </summary>
        /// <returns>计算机端口</returns>
        public static string GetComputePort(int iA0188)
        {
            // Unlike the cached getters, this runs a fresh query on every call for the given
            // A0188, so a changed computerport value is seen straight away.
            LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
            string strSql = "";
            // isnull turns a NULL computerport into an empty string inside SQL. The int parameter
            // is written in with ToString, so for iA0188 = 25 the statement ends in "where
            // A0188=25".
            strSql = "select isnull(computerport,'') from A01 where A0188=" + iA0188.ToString();
            object objA0101 = myData.ExecuteScalar(strSql);
            // A blank or whitespace-only value and a missing row both end in "". A non-blank value
            // is returned with its original padding, because only the test trims it, not the
            // result.
            if (!Convert.IsDBNull(objA0101) && objA0101 != null && objA0101.ToString().Trim() != "")
                return objA0101.ToString();
            return "";
        }
        #endregion

        #region 新项目默认数据共享
        /// <summary>
        /// 新项目默认数据共享
        /// </summary>
        /// <returns>新项目默认数据共享</returns>
        public static string GetNewProDefaultShareFlagParam()
        {
            // Reads the NewProDefaultShare row once (the database name has no Flag suffix) and
            // caches it in _NewProDefaultShareFlag. Later calls skip the database.
            if (_NewProDefaultShareFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='NewProDefaultShare'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _NewProDefaultShareFlag = objA0101.ToString().Trim();
                }
                else
                {
                    // The fallback "0" applies when no value comes back; an existing row with any
                    // text, even "", wins over it.
                    _NewProDefaultShareFlag = "0";
                }
            }
            return _NewProDefaultShareFlag;
        }
        #endregion
        #region 未使用的中途人选负责人
        /// <summary>
        /// 未使用的中途人选负责人
        /// </summary>
        /// <returns>未使用的中途人选负责人</returns>
        public static string GetA01A01115FlagParam()
        {
            // Cached on the first call like the others. Here the ParamName literal is the field
            // name without its leading underscore, so the two have to be kept in step by hand.
            if (_A01A01115Flag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='A01A01115Flag'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _A01A01115Flag = objA0101.ToString().Trim();
                }
                else
                {
                    _A01A01115Flag = "0";
                }
            }
            return _A01A01115Flag;
        }
        #endregion

        #region V16参数
        /// <summary>
        /// V16参数
        /// </summary>
        /// <returns>V16参数</returns>
        public static string GetNathanV16FlagParam()
        {
            // One query on first use, then the cached _NathanV16Flag. A null result gives "0", so
            // callers see "0" both for a missing row and for a stored "0".
            if (_NathanV16Flag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='NathanV16Flag'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _NathanV16Flag = objA0101.ToString().Trim();
                }
                else
                {
                    _NathanV16Flag = "0";
                }
            }
            return _NathanV16Flag;
        }
        #endregion

        #region 候选人一个文件夹对应一个Cnt文件
        /// <summary>
        /// 候选人一个文件夹对应一个Cnt文件
        /// </summary>
        /// <returns>候选人一个文件夹对应一个Cnt文件</returns>
        public static string GetResumeFolderInCntFlagParam()
        {
            // Loads ResumeFolderInCnt into _ResumeFolderInCntFlag. The database key drops the Flag
            // suffix that the field and method carry.
            if (_ResumeFolderInCntFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='ResumeFolderInCnt'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _ResumeFolderInCntFlag = objA0101.ToString().Trim();
                }
                else
                {
                    // Same default as the other flags; it leaves the sentinel state, so no second
                    // query follows.
                    _ResumeFolderInCntFlag = "0";
                }
            }
            return _ResumeFolderInCntFlag;
        }
        #endregion

        #region 简历文件夹中保存一个或多个附件
        /// <summary>
        /// 简历文件夹中保存一个或多个附件
        /// </summary>
        /// <returns>简历文件夹中保存一个或多个附件</returns>
        public static string GetCVFolderFlagParam()
        {
            // Caches the CVFolderFlag row on the first request. Each later call is a plain field
            // read with no database access.
            if (_CVFolderFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='CVFolderFlag'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _CVFolderFlag = objA0101.ToString().Trim();
                }
                else
                {
                    _CVFolderFlag = "0";
                }
            }
            return _CVFolderFlag;
        }
        #endregion

        #region 附件查找方式
        /// <summary>
        /// 附件查找方式
        /// </summary>
        /// <returns>附件查找方式</returns>
        public static string GetAttachmentFindFlagParam()
        {
            // Returns the stored text verbatim after trimming, so a mode value other than 0 or 1
            // passes straight through to the caller.
            if (_AttachmentFindFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='AttachmentFindFlag'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _AttachmentFindFlag = objA0101.ToString().Trim();
                }
                else
                {
                    // A missing AttachmentFindFlag row is treated as mode "0".
                    _AttachmentFindFlag = "0";
                }
            }
            return _AttachmentFindFlag;
        }
        #endregion

        #region 手机唯一性控制
        /// <summary>
        /// 手机唯一性控制
        /// </summary>
        /// <returns>手机唯一性控制</returns>
        public static string GetMobileCheckFlagParam()
        {
            // Lazy-loads MobileCheckFlag. As with every cached getter here, the answer is fixed
            // once loaded, so toggling the row later takes effect only after the static field is
            // back at "-1".
            if (_MobileCheckFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='MobileCheckFlag'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _MobileCheckFlag = objA0101.ToString().Trim();
                }
                else
                {
                    _MobileCheckFlag = "0";
                }
            }
            return _MobileCheckFlag;
        }
        #endregion

        #region 微信号
        /// <summary>
        /// 微信号
        /// </summary>
        /// <returns>微信号</returns>
        public static string GetWXOpenID(int iUserID)
        {
            // Queried on every call for the given user id; no static field is involved.
            LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
            string strSql = "";
            // Reads WXOpenID without isnull, so a NULL column arrives at the test below as null or
            // DBNull rather than as an empty string. Both are turned into "" there.
            strSql = "select WXOpenID from A01 where A0188=" + iUserID.ToString();
            object objA0101 = myData.ExecuteScalar(strSql);
            // Unlike GetComputePort, the returned id is trimmed, so " abc " comes back as "abc". A
            // value of only spaces gives "".
            if (!Convert.IsDBNull(objA0101) && objA0101 != null && objA0101.ToString().Trim() != "")
                return objA0101.ToString().Trim();
            return "";
        }
        #endregion

        #region 用简历一和简历二的E-mail替换A0204
        /// <summary>
        /// 用简历一和简历二的E-mail替换A0204
        /// </summary>
        /// <returns>用简历一和简历二的E-mail替换A0204</returns>
        public static string GetResumeA0204FlagParam()
        {
            // Loads ResumeA0204Flag once. The result is a trimmed string and is not checked
            // against any set of allowed values.
            if (_ResumeA0204Flag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='ResumeA0204Flag'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _ResumeA0204Flag = objA0101.ToString().Trim();
                }
                else
                {
                    _ResumeA0204Flag = "0";
                }
            }
            return _ResumeA0204Flag;
        }
        #endregion

        #region 自动分配顾问
        /// <summary>
        /// 自动分配顾问
        /// </summary>
        /// <returns>自动分配顾问</returns>
        public static string GetAssignAutoFlagParam()
        {
            // Caches AssignAutoFlag on first use. A missing row gives "0".
            if (_AssignAutoFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='AssignAutoFlag'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _AssignAutoFlag = objA0101.ToString().Trim();
                }
                else
                {
                    // Once "0" is stored here, later calls return it without checking whether a
                    // row has since been added.
                    _AssignAutoFlag = "0";
                }
            }
            return _AssignAutoFlag;
        }
        #endregion
        #region 清单分配
        /// <summary>
        /// 清单分配
        /// </summary>
        /// <returns>清单分配</returns>
        public static string GetInvoiceAssignFlagParam()
        {
            // Loads InvoiceAssignFlag into _InvoiceAssignFlag the first time it is asked for, then
            // serves it from the field.
            if (_InvoiceAssignFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='InvoiceAssignFlag'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _InvoiceAssignFlag = objA0101.ToString().Trim();
                }
                else
                {
                    _InvoiceAssignFlag = "0";
                }
            }
            return _InvoiceAssignFlag;
        }
        #endregion

        #region 提交后显示为常用协同人不能修改
        /// <summary>
        /// 提交后显示为常用协同人不能修改
        /// </summary>
        /// <returns>提交后显示为常用协同人不能修改</returns>
        public static string GetNewWebAddCCFlagParam()
        {
            // Lazy-loads the NewWebAddCCFlag row. The returned text is trimmed but otherwise
            // unchanged.
            if (_NewWebAddCCFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='NewWebAddCCFlag'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _NewWebAddCCFlag = objA0101.ToString().Trim();
                }
                else
                {
                    _NewWebAddCCFlag = "0";
                }
            }
            return _NewWebAddCCFlag;
        }
        #endregion

        #region 电话类型
        /// <summary>
        /// 电话类型
        /// </summary>
        /// <returns>电话类型</returns>
        public static string GetNetPhoneTypeFlagParam()
        {
            // Reads the row named NetPhoneType, not NetPhoneTypeFlag. The value is returned as
            // trimmed text, so a type code of several characters is kept whole.
            if (_NetPhoneTypeFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='NetPhoneType'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _NetPhoneTypeFlag = objA0101.ToString().Trim();
                }
                else
                {
                    _NetPhoneTypeFlag = "0";
                }
            }
            return _NetPhoneTypeFlag;
        }
        #endregion

        #region 微信公众号使用的单位
        /// <summary>
        /// 微信公众号
        /// </summary>
        /// <returns>WeiXinFlag</returns>
        public static string GetWXProjectFlagParam()
        {
            // Loads the WXProjectFlag row into _WXProjectFlag on the first call, then returns the
            // stored text.
            if (_WXProjectFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='WXProjectFlag'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _WXProjectFlag = objA0101.ToString().Trim();
                }
                else
                {
                    // With no configured value the result is "0", not an empty string.
                    _WXProjectFlag = "0";
                }
            }
            return _WXProjectFlag;
        }
        #endregion

        #region 将自己客户转入新客户
        /// <summary>
        /// 将自己客户转入新客户
        /// </summary>
        /// <returns>将自己客户转入新客户</returns>
        public static string GetChangeCustomerType1FlagParam()
        {
            // Reads ChangeCustomerType1 once. Its companion ChangeCustomerType2 is cached in a
            // separate field, so each loads on its own first request.
            if (_ChangeCustomerType1Flag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='ChangeCustomerType1'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _ChangeCustomerType1Flag = objA0101.ToString().Trim();
                }
                else
                {
                    _ChangeCustomerType1Flag = "0";
                }
            }
            return _ChangeCustomerType1Flag;
        }
        #endregion

        #region 将自己客户转入新客户,最近跟进时间间隔
        /// <summary>
        /// 将自己客户转入新客户,最近跟进时间间隔
        /// </summary>
        /// <returns>将自己客户转入新客户,最近跟进时间间隔</returns>
        public static string GetChangeCustomerType2FlagParam()
        {
            // Reads ChangeCustomerType2 once. Any conversion of the stored text into a number is
            // left to the caller, and a missing row gives "0".
            if (_ChangeCustomerType2Flag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='ChangeCustomerType2'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _ChangeCustomerType2Flag = objA0101.ToString().Trim();
                }
                else
                {
                    _ChangeCustomerType2Flag = "0";
                }
            }
            return _ChangeCustomerType2Flag;
        }
        #endregion

        #region 生成简历分为一二级客户权限
        /// <summary>
        /// 生成简历分为一二级客户权限
        /// </summary>
        /// <returns>生成简历分为一二级客户权限</returns>
        public static string GetCVPhoneLookRightFlagParam()
        {
            // Caches CVPhoneLookRightFlag. The first call costs one query and later calls cost
            // none.
            if (_CVPhoneLookRightFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='CVPhoneLookRightFlag'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _CVPhoneLookRightFlag = objA0101.ToString().Trim();
                }
                else
                {
                    _CVPhoneLookRightFlag = "0";
                }
            }
            return _CVPhoneLookRightFlag;
        }
        #endregion

        #region 城市
        /// <summary>
        /// 城市
        /// </summary>
        /// <returns>城市</returns>
        public static string GetCityFlagParam()
        {
            // Loads CityFlag once. When the row is missing this getter falls back to a city-name
            // literal instead of "0", the only cached getter here whose default is not "0".
            if (_CityFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='CityFlag'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _CityFlag = objA0101.ToString().Trim();
                }
                else
                {
                    // Only null or DBNull reaches this branch. A stored blank value is cached as
                    // "", not replaced by this city name.
                    _CityFlag = "上海";
                }
            }
            return _CityFlag;
        }
        #endregion

        #region 新候选人手机Email非空检验
        /// <summary>
        /// 新候选人手机Email非空检验
        /// </summary>
        /// <returns>新候选人手机Email非空检验</returns>
        public static string GetMobileEmailIsNotNullFlagParam()
        {
            // Reads the row named MobileEmailNotNull into _MobileEmailIsNotNullFlag. The field
            // name carries "Is" and "Flag", which the database key does not.
            if (_MobileEmailIsNotNullFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='MobileEmailNotNull'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _MobileEmailIsNotNullFlag = objA0101.ToString().Trim();
                }
                else
                {
                    _MobileEmailIsNotNullFlag = "0";
                }
            }
            return _MobileEmailIsNotNullFlag;
        }
        #endregion

        #region 加入推荐最后一步文件非空检验
        /// <summary>
        /// 加入推荐最后一步文件非空检验
        /// </summary>
        /// <returns>加入推荐最后一步文件非空检验</returns>
        public static string GetRecommendFileNotNullFlagParam()
        {
            // Reads the row named RecommendFileNotNull, caches it, and returns the trimmed text.
            if (_RecommendFileNotNullFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='RecommendFileNotNull'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _RecommendFileNotNullFlag = objA0101.ToString().Trim();
                }
                else
                {
                    _RecommendFileNotNullFlag = "0";
                }
            }
            return _RecommendFileNotNullFlag;
        }
        #endregion

        #region 顾问电话面试记录，顾问人力预测月报生成过才能生成顾问趋势预测月报
        /// <summary>
        /// 顾问电话面试记录，顾问人力预测月报生成过才能生成顾问趋势预测月报
        /// </summary>
        /// <returns>顾问电话面试记录，顾问人力预测月报生成过才能生成顾问趋势预测月报</returns>
        public static string GetCreTJReportRightFlagParam()
        {
            // Lazy-loads CreTJReportRightFlag. After that the value stays fixed while the field
            // keeps it.
            if (_CreTJReportRightFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='CreTJReportRightFlag'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _CreTJReportRightFlag = objA0101.ToString().Trim();
                }
                else
                {
                    _CreTJReportRightFlag = "0";
                }
            }
            return _CreTJReportRightFlag;
        }
        #endregion

        #region 明细生成方式  1：根据状态移动增加一条记录（原方式）
        /// <summary>
        /// 明细生成方式  1：根据状态日期增加一条记录（原方式）
        /// </summary>
        /// <returns>明细生成方式  1：根据状态日期增加一条记录（原方式）</returns>
        public static string GetDetailsFlagParam()
        {
            // Loads DetailsFlag once. Whatever mode the text encodes is interpreted by callers;
            // this method only fetches, trims and caches it.
            if (_DetailsFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='DetailsFlag'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _DetailsFlag = objA0101.ToString().Trim();
                }
                else
                {
                    // A missing DetailsFlag row yields "0", which is a different value from the
                    // "1" mode the summary describes.
                    _DetailsFlag = "0";
                }
            }
            return _DetailsFlag;
        }
        #endregion

        #region 项目AI TS
        /// <summary>
        /// 项目AI TS
        /// </summary>
        /// <returns>项目AI TS</returns>
        public static string GetNewProAITSFlagParam()
        {
            // Caches NewProAITSFlag on first use, with "0" when the query returns nothing.
            if (_NewProAITSFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='NewProAITSFlag'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _NewProAITSFlag = objA0101.ToString().Trim();
                }
                else
                {
                    _NewProAITSFlag = "0";
                }
            }
            return _NewProAITSFlag;
        }
        #endregion

        #region 登陆权限是否显示模拟登陆
        /// <summary>
        /// 可显示或隐藏的参数
        /// </summary>
        /// <returns>登陆权限是否显示模拟登陆</returns>
        public static string GetLoginsimulation1FlagParam()
        {
            // The cache field is named _CreLoginsimulation1Flag while the row is Loginsimulation1.
            // Edits have to keep the field in the test, both assignments and the return in step.
            if (_CreLoginsimulation1Flag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='Loginsimulation1'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _CreLoginsimulation1Flag = objA0101.ToString().Trim();
                }
                else
                {
                    _CreLoginsimulation1Flag = "0";
                }
            }
            return _CreLoginsimulation1Flag;
        }
        #endregion

        #region 同周每个学员1次复试
        /// <summary>
        /// 可显示或隐藏的参数
        /// </summary>
        /// <returns>同周每个学员1次复试</returns>
        public static string GetOneWKOneEduFlagParam()
        {
            // Lazy-loads OneWKOneEduFlag. Later calls return the cached text without a query.
            if (_OneWKOneEduFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='OneWKOneEduFlag'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _OneWKOneEduFlag = objA0101.ToString().Trim();
                }
                else
                {
                    _OneWKOneEduFlag = "0";
                }
            }
            return _OneWKOneEduFlag;
        }
        #endregion

        #region SqlServer数据库版本1：2016 0：2014及以下版本
        /// <summary>
        /// 可显示或隐藏的参数
        /// </summary>
        /// <returns>SqlServer数据库版本参数</returns>
        public static string GetSqlServerVerFlagParam()
        {
            // Loads the flag once and, on that same first load, probes the server version when the
            // flag is "1".
            if (_SqlServerVerFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='SqlServerVerFlag'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _SqlServerVerFlag = objA0101.ToString().Trim();
                }
                else
                {
                    // With no row the flag becomes "0", and the version probe below is skipped.
                    _SqlServerVerFlag = "0";
                }

                // The probe runs only inside the first-load block, so SqlServerVersion is set at
                // most once per load. Later calls return the flag without touching
                // SqlServerVersion.
                if (_SqlServerVerFlag == "1")
                {
                    // @@VERSION returns the server's descriptive version text, which the code
                    // below searches for product-name substrings.
                    strSql = "SELECT @@VERSION;";
                    // The same data-access object and variable are reused for the second query;
                    // the flag value is already stored in the field by this point.
                    objA0101 = myData.ExecuteScalar(strSql);
                    if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                    {
                        // Case-sensitive substring match. Text containing "Microsoft SQL Server
                        // 2016" or "Microsoft SQL Server 2019" sets SqlServerVersion to "2016".
                        // Any other version, such as 2017 or 2014, leaves SqlServerVersion at
                        // whatever value it already had.
                        if (objA0101.ToString().IndexOf("Microsoft SQL Server 2016") >= 0
                            || objA0101.ToString().IndexOf("Microsoft SQL Server 2019") >= 0)
                        {
                            // 2016 and 2019 are both recorded under the same "2016" label, so code
                            // reading SqlServerVersion cannot tell them apart.
                            SqlServerVersion = "2016";
                        }
                    }
                }
            }
            // The flag is returned, not the detected version. A flag of "1" on an older server
            // still returns "1", and only SqlServerVersion shows that no match was found.
            return _SqlServerVerFlag;
        }
        #endregion

        #region 生成简历时隐藏客户
        /// <summary>
        /// 可显示或隐藏的参数
        /// </summary>
        /// <returns>生成简历时隐藏客户</returns>
        public static string GetCVPhoneCntFlagParam()
        {
            // Caches CVPhoneCntFlag on first request. A missing row gives "0".
            if (_CVPhoneCntFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='CVPhoneCntFlag'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _CVPhoneCntFlag = objA0101.ToString().Trim();
                }
                else
                {
                    _CVPhoneCntFlag = "0";
                }
            }
            return _CVPhoneCntFlag;
        }
        #endregion

        #region 修改用户类型必须含用户状态修改权限
        /// <summary>
        /// 可显示或隐藏的参数
        /// </summary>
        /// <returns>修改用户类型必须含用户状态修改权限</returns>
        public static string GetLYStatusChangeFlagParam()
        {
            // Lazy-loads LYStatusChangeFlag. The value is returned as trimmed text and is never
            // parsed here.
            if (_LYStatusChangeFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='LYStatusChangeFlag'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _LYStatusChangeFlag = objA0101.ToString().Trim();
                }
                else
                {
                    _LYStatusChangeFlag = "0";
                }
            }
            return _LYStatusChangeFlag;
        }
        #endregion

        #region 无本人权限项目是否显示
        /// <summary>
        /// 无本人权限项目是否显示
        /// </summary>
        /// <returns>无本人权限项目是否显示</returns>
        public static string GetShowNoRightProjectFlagParam()
        {
            // Reads the row named ShowNoRightProject into _ShowNoRightProjectFlag once, then
            // serves it from the field.
            if (_ShowNoRightProjectFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='ShowNoRightProject'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _ShowNoRightProjectFlag = objA0101.ToString().Trim();
                }
                else
                {
                    _ShowNoRightProjectFlag = "0";
                }
            }
            return _ShowNoRightProjectFlag;
        }
        #endregion

        #region 是否使用批量图像识别
        /// <summary>
        /// 是否使用批量图像识别
        /// </summary>
        /// <returns>是否使用批量图像识别</returns>
        public static string GetAuto2FlagParam()
        {
            // Returns "1" without reading ySysParams or any static field, so this value cannot be
            // changed through configuration.
            return "1";
        }
        #endregion

        #region 项目终止大类型增加客户内部原因和简历外部资源原因
        /// <summary>
        /// 项目终止大类型增加客户内部原因和简历外部资源原因
        /// </summary>
        /// <returns>项目终止大类型增加客户内部原因和简历外部资源原因</returns>
        public static string GetProjectStateMoreFlagParam()
        {
            // Loads ProjectStateMore into _ProjectStateMoreFlag. The database key drops the Flag
            // suffix.
            if (_ProjectStateMoreFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='ProjectStateMore'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _ProjectStateMoreFlag = objA0101.ToString().Trim();
                }
                else
                {
                    // With no configured value, "0" is cached and returned.
                    _ProjectStateMoreFlag = "0";
                }
            }
            return _ProjectStateMoreFlag;
        }
        #endregion

        #region 新建候选人非必填：现有新建候选人肯定跳出报错
        /// <summary>
        /// 新建候选人必填控制
        /// </summary>
        /// <returns>新建候选人必填控制</returns>
        public static string GetNewCVFolderNotNullFlagParam()
        {
            // Reads the row named NewCVFolderNotNull once and caches the trimmed text.
            if (_NewCVFolderNotNullFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='NewCVFolderNotNull'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _NewCVFolderNotNullFlag = objA0101.ToString().Trim();
                }
                else
                {
                    _NewCVFolderNotNullFlag = "0";
                }
            }
            return _NewCVFolderNotNullFlag;
        }
        #endregion

        #region 项目过滤：包含类标题过滤
        /// <summary>
        /// 项目过滤
        /// </summary>
        /// <returns>项目过滤</returns>
        public static string GetProjectFilterFlagParam()
        {
            // Caches ProjectFilterFlag on first use. Any filter mode the text stands for is
            // decided by callers.
            if (_ProjectFilterFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='ProjectFilterFlag'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _ProjectFilterFlag = objA0101.ToString().Trim();
                }
                else
                {
                    _ProjectFilterFlag = "0";
                }
            }
            return _ProjectFilterFlag;
        }
        #endregion

        #region 同名检验
        /// <summary>
        /// 同名检验
        /// </summary>
        /// <returns>同名检验</returns>
        public static string GetExcelCheckNameFlagParam()
        {
            // Lazy-loads ExcelCheckNameFlag. Later calls are a field read with no database round
            // trip.
            if (_ExcelCheckNameFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='ExcelCheckNameFlag'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _ExcelCheckNameFlag = objA0101.ToString().Trim();
                }
                else
                {
                    _ExcelCheckNameFlag = "0";
                }
            }
            return _ExcelCheckNameFlag;
        }
        #endregion

        #region 一个文件夹对应一个简历
        /// <summary>
        /// 一个文件夹对应一个简历
        /// </summary>
        /// <returns>一个文件夹对应一个简历</returns>
        public static string GetListFolderShowMFlagParam()
        {
            // Reads the row named ListFolderShowM into _ListFolderShowMFlag on the first call.
            if (_ListFolderShowMFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='ListFolderShowM'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _ListFolderShowMFlag = objA0101.ToString().Trim();
                }
                else
                {
                    // Same "0" fallback as the other flags, used only when the query returns null
                    // or DBNull.
                    _ListFolderShowMFlag = "0";
                }
            }
            return _ListFolderShowMFlag;
        }
        #endregion

        #region 客户员工数统计规矩
        /// <summary>
        /// 客户员工数统计规矩
        /// </summary>
        /// <returns>客户员工数统计规矩</returns>
        public static string GetKeyStatisticsCustomrParam()
        {
            // Loads KeyStatisticsCustomr into _KeyStatisticsCustomr. Both names here lack the Flag
            // suffix, but the caching pattern is the same.
            if (_KeyStatisticsCustomr == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='KeyStatisticsCustomr'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _KeyStatisticsCustomr = objA0101.ToString().Trim();
                }
                else
                {
                    _KeyStatisticsCustomr = "0";
                }
            }
            return _KeyStatisticsCustomr;
        }
        #endregion

        #region 月简历合计统计规则
        /// <summary>
        /// 月简历合计统计规则
        /// </summary>
        /// <returns>月简历合计统计规则</returns>
        public static string GetYearTotalRFlagParam()
        {
            // Caches YearTotalRFlag on first request and returns the trimmed text afterwards.
            if (_YearTotalRFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='YearTotalRFlag'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _YearTotalRFlag = objA0101.ToString().Trim();
                }
                else
                {
                    _YearTotalRFlag = "0";
                }
            }
            return _YearTotalRFlag;
        }
        #endregion

        #region 月KPI统计方法
        /// <summary>
        /// 月KPI统计方法
        /// </summary>
        /// <returns>月KPI统计方法</returns>
        public static string GetYearMoneyFlagParam()
        {
            // Loads YearMoneyFlag once. Text such as "2" is returned as-is, because no value range
            // is enforced here.
            if (_YearMoneyFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='YearMoneyFlag'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _YearMoneyFlag = objA0101.ToString().Trim();
                }
                else
                {
                    _YearMoneyFlag = "0";
                }
            }
            return _YearMoneyFlag;
        }
        #endregion

        #region 项目统计权限
        /// <summary>
        /// 项目统计权限
        /// </summary>
        /// <returns>项目统计权限</returns>
        public static string GetProjectTJRightFlagParam()
        {
            // Lazy-loads ProjectTJRightFlag, falling back to "0" when nothing is returned.
            if (_ProjectTJRightFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='ProjectTJRightFlag'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _ProjectTJRightFlag = objA0101.ToString().Trim();
                }
                else
                {
                    _ProjectTJRightFlag = "0";
                }
            }
            return _ProjectTJRightFlag;
        }
        #endregion

        #region 生成简历后自己财务回款不能修改
        /// <summary>
        /// 生成简历后自己财务回款不能修改
        /// </summary>
        /// <returns>生成简历后自己财务回款不能修改</returns>
        public static string GetLyPayRightFlagParam()
        {
            // Caches LyPayRightFlag. Once filled, the field answers every later call without a
            // query.
            if (_LyPayRightFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='LyPayRightFlag'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _LyPayRightFlag = objA0101.ToString().Trim();
                }
                else
                {
                    _LyPayRightFlag = "0";
                }
            }
            return _LyPayRightFlag;
        }
        #endregion

        #region f13是否财务统计
        /// <summary>
        /// f13是否财务统计
        /// </summary>
        /// <returns>f13是否财务统计</returns>
        public static string GetF13TJFlagParam()
        {
            // Loads F13TJFlag on first use into _F13TJFlag.
            if (_F13TJFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='F13TJFlag'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _F13TJFlag = objA0101.ToString().Trim();
                }
                else
                {
                    _F13TJFlag = "0";
                }
            }
            return _F13TJFlag;
        }
        #endregion
        #region 城市是否显示
        /// <summary>
        /// 城市是否显示
        /// </summary>
        /// <returns>城市是否显示</returns>
        public static string GetCityShowFlagParam()
        {
            // Loads CityShowFlag into its own field, independent of CityFlag. Unlike CityFlag, a
            // missing row gives "0" here, not a city name.
            if (_CityShowFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='CityShowFlag'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _CityShowFlag = objA0101.ToString().Trim();
                }
                else
                {
                    _CityShowFlag = "0";
                }
            }
            return _CityShowFlag;
        }
        #endregion

        #region 客户员工数统计规矩权限名录查找
        /// <summary>
        /// 客户员工数统计规矩权限名录查找
        /// </summary>
        /// <returns>权限名录查找</returns>
        public static string KeyStatisticsCustomrAssign(int UserID)
        {
            // Builds a SQL boolean fragment that excludes every department-code prefix assigned to
            // any of the user's roles. It queries on every call and keeps no cache.
            string strSql1 = "";
            LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
            string strSql = "";
            // The subquery collects the user's ActorID values from ySysActorAssign. distinct then
            // drops repeated codes when several roles share one, so each prefix adds one
            // condition.
            strSql = "select distinct Dept_Code from KeyStatisticsCustomrAssign where RoleID in (select ActorID from ySysActorAssign where A0188=" + UserID.ToString() + ")";
            SqlDataReader dr = myData.ExecuteReader(strSql);
            while (dr.Read())
            {
                // Each code adds " Dept_Code not like 'code%' and". Doubling single quotes keeps a
                // code that contains ' inside the SQL literal, and the trailing % makes code "01"
                // also exclude "0102".
                strSql1 = strSql1 + " Dept_Code not like '" + dr["Dept_Code"].ToString().Replace("'", "''") + "%' and";
            }
            // The reader is closed before the data-access object, and both are closed before the
            // fragment is finished.
            dr.Close();
            myData.Close();
            if (strSql1.Trim() != "")
            {
                // Cutting the last three characters removes the final "and". Codes "01" and "0203"
                // give "( Dept_Code not like '01%' and Dept_Code not like '0203%' )".
                strSql1 = "(" + strSql1.Substring(0, strSql1.Length - 3) + ")";
            }
            else
            {
                // With no assigned codes the caller still gets a condition that is true for every
                // row, so it can add the result to a WHERE clause without an empty check.
                strSql1 = " (1=1) ";
            }
            return strSql1;
        }
        #endregion

        #region 多家内部推荐的候选人 翻译
        /// <summary>
        /// 多家内部推荐的候选人 翻译
        /// </summary>
        /// <returns>多家内部推荐的候选人 翻译</returns>
        public static string Getjobsubmission_statusValueMCToChinese(string strMC)
        {
            // Exact, case-sensitive comparisons: "Pass" or "wait " do not match and are returned
            // unchanged, as is null.
            if (strMC == "wait")
            {
                return "待面试";
            }
            if (strMC == "pass")
            {
                return "通过";
            }
            // Equality is tested, not a prefix, so "pass" never matches this branch and "pass1"
            // never matches the one above.
            if (strMC == "pass1")
            {
                return "进入终试";
            }
            if (strMC == "reject")
            {
                return "淘汰";
            }
            if (strMC == "store")
            {
                return "储备";
            }
            // Unknown codes are returned as-is, so the caller sees the raw code rather than an
            // empty label.
            return strMC;
        }
        #endregion

        #region 反馈结果翻译
        /// <summary>
        /// Maps interview feedback codes, both English words and numeric strings, to Chinese labels
        /// by exact comparison. Several codes share a label: "pending" and "52" both give "待定", and
        /// "eliminate" and "9" both give "淘汰".
        /// </summary>
        public static string GetInterviewResultBMToMC(string strBM)
        {
            if (strBM == "pass")
            {
                return "通过";
            }
            if (strBM == "eliminate")
            {
                return "淘汰";
            }
            if (strBM == "pending")
            {
                return "待定";
            }
            if (strBM == "reserve")
            {
                return "储备";
            }
            if (strBM == "refuse")
            {
                return "候选人拒绝";
            }
            // This code contains a space and must match exactly, including that one space.
            if (strBM == "not present")
            {
                return "未到场";
            }
            // Numeric codes are compared as strings, so "05" or " 5" do not match "5" and are
            // returned unchanged.
            if (strBM == "5")
            {
                return "企业初试";
            }
            if (strBM == "52")
            {
                return "待定";
            }
            if (strBM == "53")
            {
                return "企业初试通过";
            }
            if (strBM == "56")
            {
                return "企业复试";
            }
            if (strBM == "58")
            {
                return "企业复试通过";
            }
            if (strBM == "59")
            {
                return "终试";
            }
            if (strBM == "60")
            {
                return "终试通过";
            }
            if (strBM == "86")
            {
                return "终试淘汰";
            }
            if (strBM == "88")
            {
                return "客户淘汰";
            }
            // Every check is an equality test on a different literal, so their order (9 before 92,
            // 96 before 94) does not change any result.
            if (strBM == "9")
            {
                return "淘汰";
            }
            if (strBM == "92")
            {
                return "顾问淘汰";
            }
            if (strBM == "96")
            {
                return "复试淘汰";
            }
            if (strBM == "94")
            {
                return "初试淘汰";
            }
            if (strBM == "90")
            {
                return "候选人不考虑";
            }
            if (strBM == "91")
            {
                return "不合适";
            }
            if (strBM == "93")
            {
                return "客户简历筛选淘汰";
            }
            // Anything not matched, including null, is returned unchanged.
            return strBM;
        }
        #endregion

        #region 顾问人力明细统计报表中退回取反单独取出
        /// <summary>
        /// 顾问人力明细统计报表中退回取反单独取出
        /// </summary>
        /// <returns>顾问人力明细统计报表中退回取反单独取出</returns>
        public static string GetKeyRYResultTZF11FlagParam()
        {
            // Caches KeyRYResultTZF11Flag on first use. A missing row yields "0".
            if (_KeyRYResultTZF11Flag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='KeyRYResultTZF11Flag'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _KeyRYResultTZF11Flag = objA0101.ToString().Trim();
                }
                else
                {
                    _KeyRYResultTZF11Flag = "0";
                }
            }
            return _KeyRYResultTZF11Flag;
        }
        #endregion

        #region 分配明细计算日期
        /// <summary>
        /// 分配明细计算日期
        /// </summary>
        /// <returns>分配明细计算日期</returns>
        public static string GetAssignComputeDateFlagParam()
        {
            // Reads the row named AssignComputeDate into _AssignComputeDateFlag. The returned text
            // is not parsed as a date here.
            if (_AssignComputeDateFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='AssignComputeDate'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _AssignComputeDateFlag = objA0101.ToString().Trim();
                }
                else
                {
                    _AssignComputeDateFlag = "0";
                }
            }
            return _AssignComputeDateFlag;
        }
        #endregion

        #region 推荐推进备注非空即自动写入日志
        /// <summary>
        /// 推荐推进备注非空即自动写入日志
        /// </summary>
        /// <returns>推荐推进备注非空即自动写入日志</returns>
        public static string GetRsubjectNullFlagParam()
        {
            // Lazy-loads RsubjectNullFlag and returns the trimmed text on this and every later
            // call.
            if (_RsubjectNullFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='RsubjectNullFlag'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _RsubjectNullFlag = objA0101.ToString().Trim();
                }
                else
                {
                    _RsubjectNullFlag = "0";
                }
            }
            return _RsubjectNullFlag;
        }
        #endregion

        #region 精确分析KPI金额到入职日期
        /// <summary>
        /// 精确分析KPI金额到入职日期
        /// </summary>
        /// <returns>精确分析KPI金额到入职日期</returns>
        public static string GetExeKeyKPIMoney1FlagParam()
        {
            // Reads the row named ExeKeyKPIMoney1 once into _ExeKeyKPIMoney1Flag.
            if (_ExeKeyKPIMoney1Flag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='ExeKeyKPIMoney1'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _ExeKeyKPIMoney1Flag = objA0101.ToString().Trim();
                }
                else
                {
                    _ExeKeyKPIMoney1Flag = "0";
                }
            }
            return _ExeKeyKPIMoney1Flag;
        }
        #endregion

        #region 关闭录音
        /// <summary>
        /// 关闭录音
        /// </summary>
        /// <returns>0</returns>
        public static string GetCloseSoundRecordFlagParam()
        {
            // Returns "0" directly. No ySysParams row or static field is consulted, so this value
            // cannot be changed through configuration.
            return "0";
        }
        #endregion

        #region KPI金额是否计入完成量0正常1不计入
        /// <summary>
        /// KPI金额是否计入完成量0正常1不计入
        /// </summary>
        /// <returns>KPI金额是否计入完成量</returns>
        public static string GetKPIMoneySetFlagParam()
        {
            // Caches KPIMoneySetFlag. By the summary's meaning, a missing row gives "0", the
            // normal-counting setting.
            if (_KPIMoneySetFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='KPIMoneySetFlag'";
                object objA0101 = myData.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(objA0101) && objA0101 != null)
                {
                    _KPIMoneySetFlag = objA0101.ToString().Trim();
                }
                else
                {
                    _KPIMoneySetFlag = "0";
                }
            }
            // Any stored text other than "0" or "1" is returned as-is, because no value range is
            // enforced.
            return _KPIMoneySetFlag;
        }
        #endregion
    }
}
