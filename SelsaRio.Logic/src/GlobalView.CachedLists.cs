/*
 * Loads system settings, lookup lists and one user's folder-rights condition from the database on
 * first use and keeps them in static GlobalView fields. It also posts a reminder message over HTTP
 * and does not report the outcome. Most getters follow one shape: while their field holds "-1"
 * they read ParamValue for one ParamName in ySysParams, store the trimmed text (or "0" when
 * nothing comes back) and from then on return the stored string without querying. List getters
 * load while their DataView field is null. Two getters send the SystemGUID setting to a Service1
 * web reference instead of reading a flag row.
 */
using System;

using System.Text;
using System.Xml.Xsl;
using System.Data;
using SelsaRio.Logic;
using SelsaRio.Logic.BusinessDeclare;
using Key.JL.Connect;
namespace SelsaRio.Logic
{
    partial class GlobalView
    {
        /*发送微信提醒*/
        public static void ExeUploadTSCenter(string strOpenID, string strFirst, string strKeyWord1, string strKeyWord2, string strRemark, string remindTime)
        {
            // Any exception from hashing, posting, parsing the reply or indexing into it is caught
            // and dropped. The method is void, so a caller cannot tell whether the message was
            // accepted.
            try
            {
                // 提交到后台保存
                if (strOpenID != "")
                {
                    // The endpoint, including its port, is a fixed literal, so pointing the
                    // reminder at another server means editing this string.
                    var webUrl = "http://203.0.113.10:8676/wx/add/message";

                    // Json.NET uses the anonymous type's property names as JSON keys exactly as
                    // written, so renaming any property here changes the field names the receiver
                    // gets, for example strKeyWord1 or remindTime.
                    var webData = new
                    {
                        strOpenID = strOpenID,
                        strFirst = strFirst,
                        strKeyWord1 = strKeyWord1,
                        strKeyWord2 = strKeyWord2,
                        strRemark = strRemark,
                        remindTime = remindTime
                    };
                    // The signature is the MD5 hex digest of the open ID followed directly by
                    // remindTime, with no separator. For example, "abc" and "0900" hash the text
                    // "abc0900". It is handed to the POST helper separately from the JSON body.
                    string secret = Md5Helper.Md5Hex(strOpenID + remindTime);
                    var json = Newtonsoft.Json.JsonConvert.SerializeObject(webData);
                    // The body is serialized JSON encoded as UTF-8 and sent with the "POST" verb.
                    // A null reply skips the parsing below and the method ends quietly.
                    var webResult = HttpsConnect.CreatePostHttpResponse(webUrl, json, System.Text.Encoding.UTF8, "POST", secret);
                    if (webResult != null)
                    {
                        // The cast assumes the reply's top level is a JSON object. An array or
                        // plain value throws InvalidCastException, and the catch below swallows
                        // it.
                        Newtonsoft.Json.Linq.JObject wobj = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(webResult);
                        // meta.success is compared as text. Json.NET renders a boolean true as
                        // "True", so a JSON true matches, while a string value "true" keeps its
                        // lower case and does not. A reply without "meta" throws a
                        // NullReferenceException, which the catch absorbs.
                        if (wobj["meta"]["success"].ToString() == "True")
                        {
                            // data must be integer text within Int32 range. Otherwise int.Parse
                            // throws and the catch absorbs it.
                            Int32 iMsgID = int.Parse(wobj["data"].ToString());
                        }
                    }


                }
            }
            catch (Exception e)
            {
            }
        }

        //此部门下的简历，不包含子部门 2018.10.25
        public static String GetTargetResultFlagParam()
        {
            // The query runs only while the field holds "-1". Any other stored value is returned
            // at once, so the database is read at most once per loaded value. If ParamValue itself
            // is "-1", that value is stored and the next call queries again.
            if (GlobalView._TargetResultFlag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _TargetResultFlagStr = "";
                // The setting name is a fixed literal in the SQL. A row must carry exactly this
                // ParamName for the lookup to find it.
                strSql = "select ParamValue from ySysParams where ParamName='TargetResultFlag'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                // IsDBNull(null) is false, so both a NULL column and a null result reach the else
                // branch. A row whose ParamValue is empty or only spaces passes this test and is
                // stored as "" rather than "0".
                if (!(Convert.IsDBNull(getValue)) && getValue != null)
                {
                    // Trimming means a stored value such as " 1 " is cached and returned as "1".
                    _TargetResultFlagStr = getValue.ToString().Trim();
                    GlobalView._TargetResultFlag = _TargetResultFlagStr;
                }
                else
                {
                    // The fallback "0" is stored like a real value, so a missing row is not looked
                    // up again on later calls.
                    GlobalView._TargetResultFlag = "0";
                }
            }
            return GlobalView._TargetResultFlag;
        }
        //进入简历库的
        public static String GetReCVFlagParam()
        {
            // Same lazy load as GetTargetResultFlagParam. There is no try block, so an exception
            // from ExecuteScalar reaches the caller and leaves the field at "-1", and the next
            // call tries the query again.
            if (GlobalView._ReCVFlag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _ReCVFlagStr = "";
                // The ReCVFlag row in ySysParams is the only source. Its text is returned as
                // stored, apart from trimming, and is not checked against any set of values.
                strSql = "select ParamValue from ySysParams where ParamName='ReCVFlag'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!(Convert.IsDBNull(getValue)) && getValue != null)
                {
                    _ReCVFlagStr = getValue.ToString().Trim();
                    GlobalView._ReCVFlag = _ReCVFlagStr;
                }
                else
                {
                    // No ReCVFlag row, or a NULL value, gives "0", and that "0" stays cached.
                    GlobalView._ReCVFlag = "0";
                }
            }
            return GlobalView._ReCVFlag;
        }

        //是否有下载权限
        public static String GetDownFlagParam()
        {
            // Unlike the plain getters, this load is wrapped in a try. A failure in the query or
            // in the web call returns "0" without storing it, so the field stays "-1" and the next
            // call tries again.
            try
            {
                if (GlobalView._DownFlag == "-1")
                {
                    //临时变量
                    LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                    String strSql = "";

                    //临时变量
                    String _DownFlagStr = "";
                    // This reads the SystemGUID setting, not a row named after this flag. The
                    // flag's value comes from the web call below, with the GUID as its argument.
                    strSql = "select paramvalue from ysysparams where paramname='SystemGUID'";
                    object getValue = dataAccess.ExecuteScalar(strSql);
                    // An empty GUID is also rejected here, which the plain getters do not do. A
                    // blank SystemGUID therefore yields a cached "0" and no web call is made.
                    if (!(Convert.IsDBNull(getValue)) && getValue != null && getValue.ToString() != "")
                    {
                        // A new Service1 proxy is created only on this loading path. Once a value
                        // is cached, calls skip it entirely.
                        SelsaRio.Logic.WebReference.Service1 web = new SelsaRio.Logic.WebReference.Service1();
                        // The GUID is sent without trimming, and whatever string GetBlueRight
                        // returns is cached untouched. A returned "-1" would cause a reload on the
                        // next call, and a returned null would be cached and handed back as null.
                        _DownFlagStr = web.GetBlueRight(getValue.ToString());
                        GlobalView._DownFlag = _DownFlagStr;
                    }
                    else
                    {
                        GlobalView._DownFlag = "0";
                    }
                }
                return GlobalView._DownFlag;
            }
            catch (Exception e)
            {
                // This "0" is only the return value. The field is left unchanged, so later calls
                // retry instead of keeping the failure.
                return "0";
            }
        }

        //根据简历编号获取该编号的姓名
        public static String GetCustomerNameByID(String CustomerID)
        {
            //临时变量
            LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
            //临时变量
            String strSql = "";
            // Nothing is cached here. Every call runs a fresh query.
            Int64 iCustomerID;
            // With default integer parsing, TryParse accepts surrounding spaces and a sign. It
            // rejects null, "", non-digits and values outside Int64 range, and in those cases the
            // method returns "" without touching the database.
            if (!Int64.TryParse(CustomerID, out iCustomerID))
            {
                return "";
            }
            // The SQL is built from the parsed number, not from the raw argument. For example, "
            // 0042" becomes "ID=42".
            strSql = "select CName from KeyCustomer where ID=" + iCustomerID.ToString();
            object CompanyName = dataAccess.ExecuteScalar(strSql);
            // If no KeyCustomer row matches or CName is NULL, the method returns "" rather than
            // null, so callers can use the result without a null check.
            if (Convert.IsDBNull(CompanyName) || CompanyName == null)
            {
                CompanyName = "";
            }
            // ToString is applied to whatever type the CName column returns, so a non-string
            // column still comes back as text.
            return CompanyName.ToString();
        }

        //返回全局的在职人员列表
        public static System.Data.DataView GetGlobalInA01()
        {
            // The DataView is loaded once and the same instance is returned to every caller. A
            // RowFilter or Sort set by one caller therefore stays in place for all later callers.
            if (GlobalView.GlobaldvInA01 == null)
            {
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                // The row with A0188 = -99 is kept whatever its other columns hold. Every other
                // row needs deleted = 0, A0191 = '1' and an entry in ySysActorAssign. The inner
                // join drops any row, including -99, whose Dept_Code has no B01 match. A NULL Tags
                // becomes '', and the rows are ordered by A0101.
                String strSql = "select A0188,A0101,A0190,B01.Content,isnull(A01.Tags,'') Tags from A01 inner join B01 on A01.Dept_Code=B01.Dept_Code  where A0188=-99 or (deleted=0 and A0191='1' and A0188 in (select A0188 from ySysActorAssign)) order by A01.A0101";
                // Only the first table of the result set is used, and its DefaultView is what gets
                // cached.
                GlobalView.GlobaldvInA01 = dataAccess.ExecuteWithQuery(strSql).Tables[0].DefaultView;
            }
            return GlobalView.GlobaldvInA01;
        }
        //返回全局的在职人员列表
        public static System.Data.DataView GetGlobalInA01Tags()
        {
            // The SQL is identical to GetGlobalInA01's, but the result goes to a separate field.
            // The two views sit over separate tables, so a filter or sort on one does not touch
            // the other, and each runs its own query on first use.
            if (GlobalView.GlobaldvInA01Tags == null)
            {
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "select A0188,A0101,A0190,B01.Content,isnull(A01.Tags,'') Tags from A01 inner join B01 on A01.Dept_Code=B01.Dept_Code  where A0188=-99 or (deleted=0 and A0191='1' and A0188 in (select A0188 from ySysActorAssign)) order by A01.A0101";
                GlobalView.GlobaldvInA01Tags = dataAccess.ExecuteWithQuery(strSql).Tables[0].DefaultView;
            }
            return GlobalView.GlobaldvInA01Tags;
        }
        //返回全局的标签
        public static System.Data.DataView GetGlobalTag()
        {
            // The view is loaded on the first call and shared afterwards, in the same way as the
            // staff list above.
            if (GlobalView.GlobaldvTag == null)
            {
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                // Only MC0000 is read. With no ORDER BY, the rows come in whatever order the
                // database returns them.
                String strSql = "Select MC0000 from BM_A9901";
                GlobalView.GlobaldvTag = dataAccess.ExecuteWithQuery(strSql).Tables[0].DefaultView;
            }
            return GlobalView.GlobaldvTag;
        }
        //返回全局的学校School和专业Major
        public static System.Data.DataView GetGlobalSchool()
        {
            // The view is loaded once from BM_School and then the same instance is shared by all
            // callers.
            if (GlobalView.GlobaldvSchool == null)
            {
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "Select MC0000 from BM_School";
                GlobalView.GlobaldvSchool = dataAccess.ExecuteWithQuery(strSql).Tables[0].DefaultView;
            }
            return GlobalView.GlobaldvSchool;
        }
        /// <summary>
        /// Works like GetGlobalSchool but reads BM_Major into its own cached view.
        /// </summary>
        public static System.Data.DataView GetGlobalMajor()
        {
            if (GlobalView.GlobaldvMajor == null)
            {
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "Select MC0000 from BM_Major";
                GlobalView.GlobaldvMajor = dataAccess.ExecuteWithQuery(strSql).Tables[0].DefaultView;
            }
            return GlobalView.GlobaldvMajor;
        }

        //判断是sqlserver还是orace数据库
        public static String GetDataBaseFlagParam()
        {
            // The stored text is returned as is. This method does not interpret it, so any value
            // other than "-1" is accepted and cached.
            if (GlobalView._DataBaseFlag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";

                //临时变量
                String _DataBaseFlagStr = "";
                strSql = "select ParamValue from ySysParams where ParamName='DataBaseFlag'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!(Convert.IsDBNull(getValue)) && getValue != null)
                {
                    _DataBaseFlagStr = getValue.ToString().Trim();
                    GlobalView._DataBaseFlag = _DataBaseFlagStr;
                }
                else
                {
                    GlobalView._DataBaseFlag = "0";
                }
            }
            return GlobalView._DataBaseFlag;
        }
        //本次API和客户端相同版本号 2019.1.3
        public static String GetInputSameCVFlagParam()
        {
            // Lazy load of the InputSameCVFlag row. After the first successful read, later calls
            // return the cached text even if the row changes.
            if (GlobalView._InputSameCVFlag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _InputSameCVFlagStr = "";
                strSql = "select ParamValue from ySysParams where ParamName='InputSameCVFlag'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!(Convert.IsDBNull(getValue)) && getValue != null)
                {
                    _InputSameCVFlagStr = getValue.ToString().Trim();
                    GlobalView._InputSameCVFlag = _InputSameCVFlagStr;
                }
                else
                {
                    GlobalView._InputSameCVFlag = "0";
                }
            }
            return GlobalView._InputSameCVFlag;
        }
        //创建人关联协作人地址 2019.1.11
        public static String GetLSRAddressFlagParam()
        {
            // Lazy load of LSRAddressFlag. A missing row and a NULL value both give "0".
            if (GlobalView._LSRAddressFlag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _LSRAddressFlagStr = "";
                strSql = "select ParamValue from ySysParams where ParamName='LSRAddressFlag'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!(Convert.IsDBNull(getValue)) && getValue != null)
                {
                    _LSRAddressFlagStr = getValue.ToString().Trim();
                    GlobalView._LSRAddressFlag = _LSRAddressFlagStr;
                }
                else
                {
                    GlobalView._LSRAddressFlag = "0";
                }
            }
            return GlobalView._LSRAddressFlag;
        }
        //内网账号登陆 2019.1.15
        public static String GetAccountLoginFlagParam()
        {
            // Same pattern for AccountLoginFlag. Because the text is trimmed before caching, a
            // value stored as "1 " is returned as "1".
            if (GlobalView._AccountLoginFlag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _AccountLoginFlagStr = "";
                strSql = "select ParamValue from ySysParams where ParamName='AccountLoginFlag'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!(Convert.IsDBNull(getValue)) && getValue != null)
                {
                    _AccountLoginFlagStr = getValue.ToString().Trim();
                    GlobalView._AccountLoginFlag = _AccountLoginFlagStr;

                }
                else
                {
                    GlobalView._AccountLoginFlag = "0";
                }
            }
            return GlobalView._AccountLoginFlag;
        }
        //ListView中根据NewOrDate排序
        public static String GetNoteOrderFlagParam()
        {
            // Lazy load of NoteOrderFlag. The query runs on the first call and again only if the
            // stored value is "-1".
            if (GlobalView._NoteOrderFlag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _NoteOrderFlagStr = "";
                strSql = "select ParamValue from ySysParams where ParamName='NoteOrderFlag'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!(Convert.IsDBNull(getValue)) && getValue != null)
                {
                    _NoteOrderFlagStr = getValue.ToString().Trim();
                    GlobalView._NoteOrderFlag = _NoteOrderFlagStr;

                }
                else
                {
                    GlobalView._NoteOrderFlag = "0";
                }
            }
            return GlobalView._NoteOrderFlag;
        }
        //项目中的刷新
        public static String GetProjectRefreshFlagParam()
        {
            // ProjectRefreshFlag is read once. An exception from the data access leaves the field
            // at "-1" for a retry.
            if (GlobalView._ProjectRefreshFlag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _ProjectRefreshFlagStr = "";
                strSql = "select ParamValue from ySysParams where ParamName='ProjectRefreshFlag'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!(Convert.IsDBNull(getValue)) && getValue != null)
                {
                    _ProjectRefreshFlagStr = getValue.ToString().Trim();
                    GlobalView._ProjectRefreshFlag = _ProjectRefreshFlagStr;
                }
                else
                {
                    GlobalView._ProjectRefreshFlag = "0";
                }
            }
            return GlobalView._ProjectRefreshFlag;
        }
        //邮件http发送和DB发送配置
        public static String GetLYTableFlagParam()
        {
            // Lazy load of LYTableFlag. An empty ParamValue is cached as "", not "0".
            if (GlobalView._LYTableFlag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _LYTableFlagStr = "";
                strSql = "select ParamValue from ySysParams where ParamName='LYTableFlag'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!(Convert.IsDBNull(getValue)) && getValue != null)
                {
                    _LYTableFlagStr = getValue.ToString().Trim();
                    GlobalView._LYTableFlag = _LYTableFlagStr;
                }
                else
                {
                    GlobalView._LYTableFlag = "0";
                }
            }
            return GlobalView._LYTableFlag;
        }
        //上传腾讯云是否自动下载声音
        public static String GetYunSoundDownFlagParam()
        {
            // Lazy load of YunSoundDownFlag. The local variable name drops "Flag", but the write
            // below still goes to the static field.
            if (GlobalView._YunSoundDownFlag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _YunSoundDownStr = "";
                strSql = "select ParamValue from ySysParams where ParamName='YunSoundDownFlag'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!(Convert.IsDBNull(getValue)) && getValue != null)
                {
                    _YunSoundDownStr = getValue.ToString().Trim();
                    GlobalView._YunSoundDownFlag = _YunSoundDownStr;
                }
                else
                {
                    GlobalView._YunSoundDownFlag = "0";
                }
            }
            return GlobalView._YunSoundDownFlag;
        }
        //简历检索中是否有插入C-点击检索结果再插入事件
        public static String GetCSearchFlagParam()
        {
            // Lazy load of CSearchFlag, read from ySysParams once per process unless the value is
            // "-1".
            if (GlobalView._CSearchFlag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _CSearchFlagStr = "";
                strSql = "select ParamValue from ySysParams where ParamName='CSearchFlag'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!(Convert.IsDBNull(getValue)) && getValue != null)
                {
                    _CSearchFlagStr = getValue.ToString().Trim();
                    GlobalView._CSearchFlag = _CSearchFlagStr;
                }
                else
                {
                    GlobalView._CSearchFlag = "0";
                }
            }
            return GlobalView._CSearchFlag;
        }
        //项目简历关联到简历库详细条件相同ID 2019.6.10
        public static String GetCVToProjectFlagParam()
        {
            // Lazy load of CVToProjectFlag. A NULL ParamValue falls back to "0".
            if (GlobalView._CVToProjectFlag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _CVToProjectFlagStr = "";
                strSql = "select ParamValue from ySysParams where ParamName='CVToProjectFlag'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!(Convert.IsDBNull(getValue)) && getValue != null)
                {
                    _CVToProjectFlagStr = getValue.ToString().Trim();
                    GlobalView._CVToProjectFlag = _CVToProjectFlagStr;
                }
                else
                {
                    GlobalView._CVToProjectFlag = "0";
                }
            }
            return GlobalView._CVToProjectFlag;
        }
        //关键字检索中变换简历后面的备注后支持快捷键备注 2019.6.15
        public static String GetKeywordHaveNote1FlagParam()
        {
            // Lazy load of KeywordHaveNote1Flag. The key includes the digit 1 and must match the
            // row name exactly.
            if (GlobalView._KeywordHaveNote1Flag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _KeywordHaveNote1FlagStr = "";
                strSql = "select ParamValue from ySysParams where ParamName='KeywordHaveNote1Flag'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!(Convert.IsDBNull(getValue)) && getValue != null)
                {
                    _KeywordHaveNote1FlagStr = getValue.ToString().Trim();
                    GlobalView._KeywordHaveNote1Flag = _KeywordHaveNote1FlagStr;
                }
                else
                {
                    GlobalView._KeywordHaveNote1Flag = "0";
                }
            }
            return GlobalView._KeywordHaveNote1Flag;
        }
        //操作台UserKPI跳转到个人简历归档量统计
        public static String GetDeskTopTJFlagParam()
        {
            // Lazy load of DeskTopTJFlag with the same fallback of "0" when no value comes back.
            if (GlobalView._DeskTopTJFlag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _DeskTopTJFlagStr = "";
                strSql = "select ParamValue from ySysParams where ParamName='DeskTopTJFlag'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!(Convert.IsDBNull(getValue)) && getValue != null)
                {
                    _DeskTopTJFlagStr = getValue.ToString().Trim();
                    GlobalView._DeskTopTJFlag = _DeskTopTJFlagStr;
                }
                else
                {
                    GlobalView._DeskTopTJFlag = "0";
                }
            }
            return GlobalView._DeskTopTJFlag;
        }
        //关键字检索中有*?时，是包括还是不包括该关键字 0包括，1不包括
        public static String GetNotContainsFlagParam()
        {
            // Lazy load of NotContainsFlag. The cached text is returned as read and is not limited
            // to "0" or "1".
            if (GlobalView._NotContainsFlag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _NotContainsFlagStr = "";
                strSql = "select ParamValue from ySysParams where ParamName='NotContainsFlag'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!(Convert.IsDBNull(getValue)) && getValue != null)
                {
                    _NotContainsFlagStr = getValue.ToString().Trim();
                    GlobalView._NotContainsFlag = _NotContainsFlagStr;
                }
                else
                {
                    GlobalView._NotContainsFlag = "0";
                }
            }
            return GlobalView._NotContainsFlag;
        }
        //全局变量,F45006F4 设置
        public static String GetFullTextF4A0206FlagParam()
        {
            // Lazy load of FullTextF4A0206Flag. The field name and the ParamName are the same
            // string.
            if (GlobalView._FullTextF4A0206Flag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _FullTextF4A0206FlagStr = "";
                strSql = "select ParamValue from ySysParams where ParamName='FullTextF4A0206Flag'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!(Convert.IsDBNull(getValue)) && getValue != null)
                {
                    _FullTextF4A0206FlagStr = getValue.ToString().Trim();
                    GlobalView._FullTextF4A0206Flag = _FullTextF4A0206FlagStr;
                }
                else
                {
                    GlobalView._FullTextF4A0206Flag = "0";
                }
            }
            return GlobalView._FullTextF4A0206Flag;
        }
        //简历加入了黑名单，又加入到其他的项目中，此时，黑名单没有变为红色 2019.7.16
        /* 注意：只有当该项目有报岗人员时才起作用*/
        public static String GetBlackCVInProFlagParam()
        {
            // Lazy load of BlackCVInProFlag. A missing row gives a cached "0".
            if (GlobalView._BlackCVInProFlag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _BlackCVInProFlagStr = "";
                strSql = "select ParamValue from ySysParams where ParamName='BlackCVInProFlag'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!(Convert.IsDBNull(getValue)) && getValue != null)
                {
                    _BlackCVInProFlagStr = getValue.ToString().Trim();
                    GlobalView._BlackCVInProFlag = _BlackCVInProFlagStr;
                }
                else
                {
                    GlobalView._BlackCVInProFlag = "0";
                }
            }
            return GlobalView._BlackCVInProFlag;
        }
        //新版的撤消否决功能 2019.8.6
        public static String GetCancelRejectFlagParam()
        {
            // Lazy load of CancelRejectFlag. It is read once and then served from the field.
            if (GlobalView._CancelRejectFlag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _CancelRejectFlagStr = "";
                strSql = "select ParamValue from ySysParams where ParamName='CancelRejectFlag'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!(Convert.IsDBNull(getValue)) && getValue != null)
                {
                    _CancelRejectFlagStr = getValue.ToString().Trim();
                    GlobalView._CancelRejectFlag = _CancelRejectFlagStr;
                }
                else
                {
                    GlobalView._CancelRejectFlag = "0";
                }
            }
            return GlobalView._CancelRejectFlag;
        }
        //快速编辑中最后一条交费记录是必填项 2019.8.22
        public static String GetQuitReportFlagParam()
        {
            // Lazy load of QuitReportFlag, following the same steps as the other ySysParams
            // getters.
            if (GlobalView._QuitReportFlag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _QuitReportFlagStr = "";
                strSql = "select ParamValue from ySysParams where ParamName='QuitReportFlag'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!(Convert.IsDBNull(getValue)) && getValue != null)
                {
                    _QuitReportFlagStr = getValue.ToString().Trim();
                    GlobalView._QuitReportFlag = _QuitReportFlagStr;
                }
                else
                {
                    GlobalView._QuitReportFlag = "0";
                }
            }
            return GlobalView._QuitReportFlag;
        }
        //改变简历拥有者时,将其创建人也变为相同的 2019.8.28
        public static String GetCCToCVChangeCreUserFlagParam()
        {
            // Same lazy load, but the local variable has the same name as the field. Every use of
            // the field must keep the GlobalView. prefix, or it would refer to the local instead.
            if (GlobalView._CCToCVChangeCreUserFlag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _CCToCVChangeCreUserFlag = "";
                // The ParamName here is 'CCToCVChangeCreUser', without the Flag suffix the field
                // carries. A row named with the suffix would not be found, and the getter would
                // return "0".
                strSql = "select ParamValue from ySysParams where ParamName='CCToCVChangeCreUser'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(getValue) && getValue != null)
                {
                    _CCToCVChangeCreUserFlag = getValue.ToString().Trim();
                    // The GlobalView. qualifier is what makes this assignment reach the static
                    // field. Without it, only the local of the same name would change and the
                    // field would stay "-1".
                    GlobalView._CCToCVChangeCreUserFlag = _CCToCVChangeCreUserFlag;
                }
                else
                {
                    GlobalView._CCToCVChangeCreUserFlag = "0";
                }
            }
            return GlobalView._CCToCVChangeCreUserFlag;
        }
        //从库里发到其他人 2019.10.25
        public static String GetProjectShareFlagParam()
        {
            // Lazy load of ProjectShareFlag. The field stays cached for the rest of the process
            // unless its value is "-1".
            if (GlobalView._ProjectShareFlag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _ProjectShareFlagStr = "";
                strSql = "select ParamValue from ySysParams where ParamName='ProjectShareFlag'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(getValue) && getValue != null)
                {
                    _ProjectShareFlagStr = getValue.ToString().Trim();
                    GlobalView._ProjectShareFlag = _ProjectShareFlagStr;
                }
                else
                {
                    GlobalView._ProjectShareFlag = "0";
                }
            }
            return GlobalView._ProjectShareFlag;
        }
        //是否合并相同的客户（名称相同，且包含关系）
        public static String GetMergeCompanyFlagParam()
        {
            // This always returns "1" and never queries the database, so there is no setting that
            // can turn it off.
            return "1";
        }
        //判断是否有简历QRC快速登记权限 2019.9.13
        public static String GetCVQRRightFlagParam()
        {
            // The local shadows the field's name as it does in GetCCToCVChangeCreUserFlagParam.
            // The prefixed names are the ones that read and write the cache.
            if (GlobalView._CVQRRightFlag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _CVQRRightFlag = "";
                strSql = "select ParamValue from ySysParams where ParamName='CVQRRightFlag'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(getValue) && getValue != null)
                {
                    _CVQRRightFlag = getValue.ToString().Trim();
                    // Only this prefixed write updates the cache. The unprefixed name on the line
                    // above is the local.
                    GlobalView._CVQRRightFlag = _CVQRRightFlag;
                }
                else
                {
                    GlobalView._CVQRRightFlag = "0";
                }
            }
            return GlobalView._CVQRRightFlag;
        }
        public static String GetRYWorkResultLookAreaParam()
        {
            // Despite the Area name, the value is handled like the flags. It is trimmed text from
            // ySysParams, with "0" when nothing comes back.
            if (GlobalView._RYWorkResultLookArea == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _RYWorkResultLookArea = "";
                strSql = "select ParamValue from ySysParams where ParamName='RYWorkResultLookArea'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(getValue) && getValue != null)
                {
                    _RYWorkResultLookArea = getValue.ToString().Trim();
                    // The qualified name writes the static field. The unqualified one is the
                    // method's local copy.
                    GlobalView._RYWorkResultLookArea = _RYWorkResultLookArea;
                }
                else
                {
                    GlobalView._RYWorkResultLookArea = "0";
                }
            }
            return GlobalView._RYWorkResultLookArea;
        }
        //表格附件中如果有图片spr，自动将图片等比例缩小2020.2.11
        public static String GetCRXResizeImageFlagParam()
        {
            // Lazy load of CRXResizeImageFlag. Its partner CRXResizeImageFlag1 is read and cached
            // separately.
            if (GlobalView._CRXResizeImageFlag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _CRXResizeImageFlag = "";
                strSql = "select ParamValue from ySysParams where ParamName='CRXResizeImageFlag'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(getValue) && getValue != null)
                {
                    _CRXResizeImageFlag = getValue.ToString().Trim();
                    GlobalView._CRXResizeImageFlag = _CRXResizeImageFlag;
                }
                else
                {
                    GlobalView._CRXResizeImageFlag = "0";
                }
            }
            return GlobalView._CRXResizeImageFlag;
        }
        //表格附件中如果有图片spr，自动将图片等比例缩小2020.2.11
        public static String GetCRXResizeImageFlag1Param()
        {
            // Reads its own key, 'CRXResizeImageFlag1', into its own field. It can therefore hold
            // a different value from CRXResizeImageFlag, even though both share one description.
            if (GlobalView._CRXResizeImageFlag1 == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _CRXResizeImageFlag1 = "";
                strSql = "select ParamValue from ySysParams where ParamName='CRXResizeImageFlag1'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(getValue) && getValue != null)
                {
                    _CRXResizeImageFlag1 = getValue.ToString().Trim();
                    GlobalView._CRXResizeImageFlag1 = _CRXResizeImageFlag1;
                }
                else
                {
                    GlobalView._CRXResizeImageFlag1 = "0";
                }
            }
            return GlobalView._CRXResizeImageFlag1;
        }
        /*快速编辑中是否显示简历，笔记编辑的时间，格式：yyyy年mm月dd日 h:n:s*/
        public static String GetNoteEditTimeFlagParam()
        {
            // Lazy load of NoteEditTimeFlag. This code returns the stored text and does not parse
            // it as a time or a format.
            if (GlobalView._NoteEditTimeFlag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _NoteEditTimeFlag = "";
                strSql = "select ParamValue from ySysParams where ParamName='NoteEditTimeFlag'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(getValue) && getValue != null)
                {
                    _NoteEditTimeFlag = getValue.ToString().Trim();
                    GlobalView._NoteEditTimeFlag = _NoteEditTimeFlag;
                }
                else
                {
                    GlobalView._NoteEditTimeFlag = "0";
                }
            }
            return GlobalView._NoteEditTimeFlag;
        }
        //关闭自动填充检查 0：不能关闭，1：可以关闭
        public static String GetCloseAutoCheckFlagParam()
        {
            // Lazy load of CloseAutoCheckFlag. With no row present, "0" is returned and cached.
            if (GlobalView._CloseAutoCheckFlag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _CloseAutoCheckFlag = "";
                strSql = "select ParamValue from ySysParams where ParamName='CloseAutoCheckFlag'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(getValue) && getValue != null)
                {
                    _CloseAutoCheckFlag = getValue.ToString().Trim();
                    GlobalView._CloseAutoCheckFlag = _CloseAutoCheckFlag;
                }
                else
                {
                    GlobalView._CloseAutoCheckFlag = "0";
                }
            }
            return GlobalView._CloseAutoCheckFlag;
        }
        /* 入职审批通过后自动更改项目的候选人总数 */
        public static String GetOnboardChangeProFlagParam()
        {
            // Lazy load of the onboarding setting. The ParamName differs from the field's name, as
            // the next query shows.
            if (GlobalView._OnboardChangeProFlag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _OnboardChangeProFlag = "";
                // The key is written in lower case as 'onboardchangepro', unlike the field's
                // mixed-case name and the other keys in this file.
                strSql = "select ParamValue from ySysParams where ParamName='onboardchangepro'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(getValue) && getValue != null)
                {
                    _OnboardChangeProFlag = getValue.ToString().Trim();
                    GlobalView._OnboardChangeProFlag = _OnboardChangeProFlag;
                }
                else
                {
                    GlobalView._OnboardChangeProFlag = "0";
                }
            }
            return GlobalView._OnboardChangeProFlag;
        }
        /* 关键字检索中是否可以删除，查看该简历在那个文件夹，点击该文件夹下的号码再进入该简历，背景颜色怎样 */
        public static String GetFolderAndKeyWordFlagParam()
        {
            // Lazy load of FolderAndKeyWordFlag. The cached text is shared by every caller in the
            // process.
            if (GlobalView._FolderAndKeyWordFlag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _FolderAndKeyWordFlag = "";
                strSql = "select ParamValue from ySysParams where ParamName='FolderAndKeyWordFlag'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(getValue) && getValue != null)
                {
                    _FolderAndKeyWordFlag = getValue.ToString().Trim();
                    GlobalView._FolderAndKeyWordFlag = _FolderAndKeyWordFlag;
                }
                else
                {
                    GlobalView._FolderAndKeyWordFlag = "0";
                }
            }
            return GlobalView._FolderAndKeyWordFlag;
        }
        /*教育背景中， 合并未知大三，985 undergraduate 985 本科...的处理方式  2020.5.7 */
        public static String GetEducationSearchFlagParam()
        {
            // Lazy load of EducationSearchFlag, with "0" when the value is missing or NULL.
            if (GlobalView._EducationSearchFlag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _EducationSearchFlag = "";
                strSql = "select ParamValue from ySysParams where ParamName='EducationSearchFlag'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(getValue) && getValue != null)
                {
                    _EducationSearchFlag = getValue.ToString().Trim();
                    GlobalView._EducationSearchFlag = _EducationSearchFlag;
                }
                else
                {
                    GlobalView._EducationSearchFlag = "0";
                }
            }
            return GlobalView._EducationSearchFlag;
        }
        /*快速编辑中是否有该按钮，插入录入人体验排行榜以及部门系统KPI窗口 2019.7.3 */
        public static String GetRankingShowFlagParam()
        {
            // Lazy load of RankingShowFlag. RankingShow1Flag below is a separate row with its own
            // field.
            if (GlobalView._RankingShowFlag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _RankingShowFlag = "";
                strSql = "select ParamValue from ySysParams where ParamName='RankingShowFlag'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(getValue) && getValue != null)
                {
                    _RankingShowFlag = getValue.ToString().Trim();
                    GlobalView._RankingShowFlag = _RankingShowFlag;
                }
                else
                {
                    GlobalView._RankingShowFlag = "0";
                }
            }
            return GlobalView._RankingShowFlag;
        }
        /*快速编辑中是否有该按钮，插入录入人体验排行榜以及部门系统KPI窗口 2020.7.9 */
        public static String GetRankingShow1FlagParam()
        {
            // Reads 'RankingShow1Flag' into its own field, independent of RankingShowFlag, so the
            // two settings can differ.
            if (GlobalView._RankingShow1Flag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _RankingShow1Flag = "";
                strSql = "select ParamValue from ySysParams where ParamName='RankingShow1Flag'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(getValue) && getValue != null)
                {
                    _RankingShow1Flag = getValue.ToString().Trim();
                    GlobalView._RankingShow1Flag = _RankingShow1Flag;
                }
                else
                {
                    GlobalView._RankingShow1Flag = "0";
                }
            }
            return GlobalView._RankingShow1Flag;
        }
        // 判断是否有该账号权限
        public static String GetRankingAccountFlagParam()
        {
            // Lazy load of RankingAccountFlag from ySysParams. Unlike the two web-backed getters,
            // it does not use SystemGUID.
            if (GlobalView._RankingAccountFlag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _RankingAccountFlagStr = "";
                strSql = "select ParamValue from ySysParams where ParamName='RankingAccountFlag'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(getValue) && getValue != null)
                {
                    _RankingAccountFlagStr = getValue.ToString().Trim();
                    GlobalView._RankingAccountFlag = _RankingAccountFlagStr;
                }
                else
                {
                    GlobalView._RankingAccountFlag = "0";
                }
            }
            return GlobalView._RankingAccountFlag;
        }
        /* 判断存在AI库的权限 */
        public static String GetAIQdrantRightFlagParam()
        {
            // The whole load is guarded, and any failure is turned into a cached "0".
            try
            {
                // The fully qualified name and the shorter GlobalView. form used below refer to
                // the same static field, because this code sits in the SelsaRio.Logic namespace.
                if (SelsaRio.Logic.GlobalView._AIQdrantRightFlag == "-1")
                {
                    //临时变量
                    LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                    String strSql = "";

                    //临时变量
                    String _AIQdrantRightFlag = "";
                    // Like GetDownFlagParam, this reads SystemGUID and gets the flag from the web
                    // service rather than from a flag row.
                    strSql = "select paramvalue from ysysparams where paramname='SystemGUID'";
                    object getValue = dataAccess.ExecuteScalar(strSql);
                    // A NULL, missing or empty GUID caches "0" and skips the web call.
                    if (!(Convert.IsDBNull(getValue)) && getValue != null && getValue.ToString() != "")
                    {
                        SelsaRio.Logic.WebReference.Service1 web = new SelsaRio.Logic.WebReference.Service1();
                        // Unlike GetDownFlagParam, the GUID is trimmed before it is sent. The
                        // reply is cached untouched.
                        _AIQdrantRightFlag = web.GetAIQdrantRight(getValue.ToString().Trim());
                        GlobalView._AIQdrantRightFlag = _AIQdrantRightFlag;
                    }
                    else
                    {
                        GlobalView._AIQdrantRightFlag = "0";
                    }
                }
            }
            catch (Exception e)
            {
                // The catch writes "0" into the field, so after one failure the getter keeps
                // returning "0" and does not try again. This differs from GetDownFlagParam, which
                // retries.
                GlobalView._AIQdrantRightFlag = "0";
            }
            // This is reached after success, after an empty GUID and after a caught failure, so
            // the method always returns the field.
            return SelsaRio.Logic.GlobalView._AIQdrantRightFlag;
        }
        /* 入库时的标题排序方式 2021.1.24 beginning */
        public static String GetRCListShowRemarkFlagParam()
        {
            // Lazy load of RCListShowRemarkFlag. The local copy shadows the field's name, so the
            // field is only touched through the GlobalView. prefix.
            if (GlobalView._RCListShowRemarkFlag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";

                //临时变量
                String _RCListShowRemarkFlag = "";
                strSql = "select ParamValue from ySysParams where ParamName='RCListShowRemarkFlag'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(getValue) && getValue != null)
                {
                    _RCListShowRemarkFlag = getValue.ToString().Trim();
                    GlobalView._RCListShowRemarkFlag = _RCListShowRemarkFlag;
                }
                else
                {
                    GlobalView._RCListShowRemarkFlag = "0";
                }
            }
            return GlobalView._RCListShowRemarkFlag;
        }
        //是否当薪资不为空时才显示入职登记按钮 2021.4.28
        public static String GetPaySPIsNotNullFlagParam()
        {
            // Lazy load of PaySPIsNotNullFlag. A NULL or missing row gives "0".
            if (GlobalView._PaySPIsNotNullFlag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _PaySPIsNotNullFlagStr = "";
                strSql = "select ParamValue from ySysParams where ParamName='PaySPIsNotNullFlag'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!(Convert.IsDBNull(getValue)) && getValue != null)
                {
                    _PaySPIsNotNullFlagStr = getValue.ToString().Trim();
                    GlobalView._PaySPIsNotNullFlag = _PaySPIsNotNullFlagStr;
                }
                else
                {
                    GlobalView._PaySPIsNotNullFlag = "0";
                }
            }
            return GlobalView._PaySPIsNotNullFlag;
        }
        //点击入职登记时，将预约入职时间前20天作为计算日期 2021.4.28
        public static String GetLPEmailAntoFlagParam()
        {
            // Lazy load of LPEmailAntoFlag. Apart from trimming, the text is returned exactly as
            // stored.
            if (GlobalView._LPEmailAntoFlag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _LPEmailAntoFlagStr = "";
                strSql = "select ParamValue from ySysParams where ParamName='LPEmailAntoFlag'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!(Convert.IsDBNull(getValue)) && getValue != null)
                {
                    _LPEmailAntoFlagStr = getValue.ToString().Trim();
                    GlobalView._LPEmailAntoFlag = _LPEmailAntoFlagStr;
                }
                else
                {
                    GlobalView._LPEmailAntoFlag = "0";
                }
            }
            return GlobalView._LPEmailAntoFlag;
        }
        //操作台是否插入推荐报告视图
        public static String GetRecommendReportFlagParam()
        {
            // Lazy load of RecommendReportFlag, read once and then returned from the field.
            if (GlobalView._RecommendReportFlag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _RecommendReportFlagStr = "";
                strSql = "select ParamValue from ySysParams where ParamName='RecommendReportFlag'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!(Convert.IsDBNull(getValue)) && getValue != null)
                {
                    _RecommendReportFlagStr = getValue.ToString().Trim();
                    GlobalView._RecommendReportFlag = _RecommendReportFlagStr;
                }
                else
                {
                    GlobalView._RecommendReportFlag = "0";
                }
            }
            return GlobalView._RecommendReportFlag;
        }
        //操作台UserKPI是否显示值
        public static String GetUserKPIShowValueFlagParam()
        {
            // Lazy load of UserKPIShowValueFlag. An empty ParamValue is cached as "".
            if (GlobalView._UserKPIShowValueFlag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _UserKPIShowValueFlagStr = "";
                strSql = "select ParamValue from ySysParams where ParamName='UserKPIShowValueFlag'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!(Convert.IsDBNull(getValue)) && getValue != null)
                {
                    _UserKPIShowValueFlagStr = getValue.ToString().Trim();
                    GlobalView._UserKPIShowValueFlag = _UserKPIShowValueFlagStr;
                }
                else
                {
                    GlobalView._UserKPIShowValueFlag = "0";
                }
            }
            return GlobalView._UserKPIShowValueFlag;
        }
        public static String GetDeskTopStep1ShowParam()
        {
            // Lazy load of DeskTopStep1Show. Unlike most keys here, this ParamName has no Flag
            // suffix.
            if (GlobalView._DeskTopStep1Show == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _DeskTopStep1ShowStr = "";
                strSql = "select ParamValue from ySysParams where ParamName='DeskTopStep1Show'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!(Convert.IsDBNull(getValue)) && getValue != null)
                {
                    _DeskTopStep1ShowStr = getValue.ToString().Trim();
                    GlobalView._DeskTopStep1Show = _DeskTopStep1ShowStr;
                }
                else
                {
                    GlobalView._DeskTopStep1Show = "0";
                }
            }
            return GlobalView._DeskTopStep1Show;
        }
        public static String GetNewPro58HTSFlagParam()
        {
            // Lazy load of NewPro58HTSFlag. The key contains digits and must match the row name
            // exactly.
            if (GlobalView._NewPro58HTSFlag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _NewPro58HTSFlagStr = "";
                strSql = "select ParamValue from ySysParams where ParamName='NewPro58HTSFlag'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!(Convert.IsDBNull(getValue)) && getValue != null)
                {
                    _NewPro58HTSFlagStr = getValue.ToString().Trim();
                    GlobalView._NewPro58HTSFlag = _NewPro58HTSFlagStr;
                }
                else
                {
                    GlobalView._NewPro58HTSFlag = "0";
                }
            }
            return GlobalView._NewPro58HTSFlag;
        }
        //返回用户的简历文件夹权限条件
        public static String ResumeFolderAssign1(int iUserID, string strConnectString)
        {
            // The field caches one user at a time as "userID|condition". It reloads when the field
            // is still "(1=1)" or does not start with this user's ID and a pipe. For example, with
            // "5|x" cached, a call for user 5 reuses it and a call for 15 reloads. Alternating
            // users reload every time, and strConnectString is only used on a reload.
            if (GlobalView._ResumeFolderAssign1 == "(1=1)" || GlobalView._ResumeFolderAssign1.IndexOf(iUserID.ToString() + "|") != 0)
            {
                String strFolderRight = "";
                // User -99 skips the rights lookup and stores an empty condition, which the code
                // below turns into "(1=1)".
                if (iUserID != -99)
                {
                    LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                    // TSysUser is created with the caller's user ID and connection string.
                    // GetResumeFolderRight("") supplies the raw condition text, which is stored
                    // without changes.
                    LsHrBusiness.LsPublic.TSysUser sysUser = new LsHrBusiness.LsPublic.TSysUser(iUserID, strConnectString);
                    strFolderRight = sysUser.GetResumeFolderRight("");
                }
                // The cache is overwritten even when the condition is empty. For example, user -99
                // gives "-99|".
                GlobalView._ResumeFolderAssign1 = iUserID.ToString() + "|" + strFolderRight;
            }
            String strAssign = GlobalView._ResumeFolderAssign1;
            // IndexOf finds the first pipe, which is the separator because the digits of the ID
            // contain none, so any pipes inside the condition stay with it. For "-99|" the
            // position is 3 and the length is 4, so the range test fails and the method returns
            // "(1=1)".
            int iPos = strAssign.IndexOf("|");
            if (iPos > 0 && iPos < strAssign.Length - 1)
            {
                // The order of the replacements matters. The specific "Dept_Code like '0%'" must
                // become "Dept_Code like '%'" before every Dept_Code is renamed to FolderID. For
                // example, "Dept_Code like '0%'" ends as "FolderID like '%'".
                return strAssign.Substring(iPos + 1, strAssign.Length - iPos - 1).Replace("Dept_Code like '0%'", "Dept_Code like '%'").Replace("Dept_Code", "FolderID");
            }
            // "(1=1)" is the fallback when the condition is empty. Used in a WHERE clause, it
            // restricts nothing.
            return "(1=1)";
        }
        public static String GetProjectTSFlagParam()
        {
            // The ParamName read below is 'ProjectTS', without the Flag suffix the field carries.
            if (GlobalView._ProjectTSFlag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _ProjectTSFlagStr = "";
                strSql = "select ParamValue from ySysParams where ParamName='ProjectTS'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!(Convert.IsDBNull(getValue)) && getValue != null)
                {
                    _ProjectTSFlagStr = getValue.ToString().Trim();
                    GlobalView._ProjectTSFlag = _ProjectTSFlagStr;
                }
                else
                {
                    GlobalView._ProjectTSFlag = "0";
                }
            }
            return GlobalView._ProjectTSFlag;
        }
        public static String GetProLSREmailShowFlagParam()
        {
            // Lazy load of ProLSREmailShowFlag. A missing row and a NULL value both give a cached
            // "0".
            if (GlobalView._ProLSREmailShowFlag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _ProLSREmailShowFlagStr = "";
                strSql = "select ParamValue from ySysParams where ParamName='ProLSREmailShowFlag'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!(Convert.IsDBNull(getValue)) && getValue != null)
                {
                    _ProLSREmailShowFlagStr = getValue.ToString().Trim();
                    GlobalView._ProLSREmailShowFlag = _ProLSREmailShowFlagStr;
                }
                else
                {
                    GlobalView._ProLSREmailShowFlag = "0";
                }
            }
            return GlobalView._ProLSREmailShowFlag;
        }
        public static String GetAutoSaveCVFlagParam()
        {
            // Lazy load of AutoSaveCVFlag. An exception during the query leaves the field at "-1"
            // for the next call.
            if (GlobalView._AutoSaveCVFlag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _AutoSaveCVFlagStr = "";
                strSql = "select ParamValue from ySysParams where ParamName='AutoSaveCVFlag'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!(Convert.IsDBNull(getValue)) && getValue != null)
                {
                    _AutoSaveCVFlagStr = getValue.ToString().Trim();
                    GlobalView._AutoSaveCVFlag = _AutoSaveCVFlagStr;
                }
                else
                {
                    GlobalView._AutoSaveCVFlag = "0";
                }
            }
            return GlobalView._AutoSaveCVFlag;
        }
        public static String GetCRXAddF4FlagParam()
        {
            // Lazy load of CRXAddF4Flag. It is read from ySysParams once and then returned from
            // the field.
            if (GlobalView._CRXAddF4Flag == "-1")
            {
                //临时变量
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                String strSql = "";
                //临时变量
                String _CRXAddF4FlagStr = "";
                strSql = "select ParamValue from ySysParams where ParamName='CRXAddF4Flag'";
                object getValue = dataAccess.ExecuteScalar(strSql);
                if (!(Convert.IsDBNull(getValue)) && getValue != null)
                {
                    _CRXAddF4FlagStr = getValue.ToString().Trim();
                    GlobalView._CRXAddF4Flag = _CRXAddF4FlagStr;
                }
                else
                {
                    GlobalView._CRXAddF4Flag = "0";
                }
            }
            return GlobalView._CRXAddF4Flag;
        }
    }
}
