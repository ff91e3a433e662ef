/*
 * Reads named settings from the ySysParams table and keeps each in a private static string after
 * its first read, so later calls in the same process return the cached text without touching the
 * database. Each cached getter pairs with one field that starts at "-1"; while the field still
 * holds "-1", the getter runs a one-column query by ParamName through a new TDataAccess, trims the
 * result, and stores "0" when the result is null or DBNull. Two getters instead pass a SystemGUID
 * setting to a web service and fall back to fixed values when anything throws.
 * GetLoginTimeFlagParam also fills GlobalLoginTimeBegin and GlobalLoginTimeEnd when its flag is
 * "1", so those two are only set once that getter has run. Two getters return constants and read
 * nothing.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using LsDataAccess;

namespace SelsaRio.Logic
{
    partial class GlobalView
    {
        /// <summary>
        /// Starts at "-1", the text this getter tests to decide whether the value still has to be
        /// read. Any other string, even an empty one, counts as loaded and is returned as it is.
        /// </summary>
        private static string _DesktopTZShowFlag = "-1";
        //显示几个主要的
        public static string GetDesktopTZShowFlagParam()
        {
           
            
            //重新读取
            if (_DesktopTZShowFlag == "-1")
            {
                // A TDataAccess is created only on a read. Once the field holds anything other
                // than "-1", later calls return before reaching this line and cost no database
                // work.
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='DesktopTZShowFlag'";
                // The single object returned here is used in two ways below: first it is tested
                // for null and DBNull, then it is turned into text with ToString.
                object btemp = ls.ExecuteScalar(cmd);
                // This check routes both null and DBNull to the "0" branch. Calling ToString on
                // null would throw, and DBNull.ToString would give an empty string that would then
                // be cached.
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    // Example: a stored ' 2 ' is cached as '2'. A value made only of spaces trims
                    // to '' and is cached as '', not replaced by "0".
                    _DesktopTZShowFlag = btemp.ToString().Trim();
                }
                else
                {
                    // The fallback is the text "0", so to callers a missing or NULL setting looks
                    // the same as one stored as 0.
                    _DesktopTZShowFlag = "0";
                }
            }
            // Nothing in this getter refreshes the field, so a change made to ySysParams after the
            // first call is not seen through it.
            return _DesktopTZShowFlag;
        }

        private static string _LSSecretFlag = "-1";
        /// <summary>
        /// The cache test compares with the exact text "-1". A ParamValue that trims to -1 is
        /// stored, still matches the marker, and makes the query run again on every call.
        /// </summary>
        public static string GetLSSecretFlagParam()
        {
            //重新读取
            if (_LSSecretFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='LSSecretFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    // Trace: on the first call the field is "-1" and ParamValue is '1 ', so the
                    // field becomes '1'. The second call sees '1', skips the query and returns
                    // '1'.
                    _LSSecretFlag = btemp.ToString().Trim();
                }
                else
                {
                    _LSSecretFlag = "0";
                }
            }
            return _LSSecretFlag;
        }
        private static string _AddPMustHaveConnect = "-1";
        /// <summary>
        /// This getter has no try/catch. If ExecuteScalar throws, the exception reaches the caller,
        /// the field keeps "-1", and the next call repeats the query.
        /// </summary>
        public static string GetAddPMustHaveConnectParam()
        {

            //重新读取
            if (_AddPMustHaveConnect == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='AddPMustHaveConnect'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    // Trim affects only the two ends, so internal spaces survive: 'a b' is cached
                    // as 'a b', and only text around it is removed.
                    _AddPMustHaveConnect = btemp.ToString().Trim();
                }
                else
                {
                    _AddPMustHaveConnect = "0";
                }
            }
            return _AddPMustHaveConnect;
        }

        /// <summary>
        /// The check and the assignment are not locked. Two threads making the first call together
        /// can both run the query, and the later assignment replaces the earlier one.
        /// </summary>
        private static string _CVCreUserSearchFlag = "-1";
        //简历创建人查找
        public static string GetCVCreUserSearchFlagParam()
        {

            //重新读取
            if (_CVCreUserSearchFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='CVCreUserSearchFlag'";
                // The SQL text is a fixed literal with no caller input. The only thing that varies
                // between processes is what the ySysParams row holds.
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    _CVCreUserSearchFlag = btemp.ToString().Trim();
                }
                else
                {
                    _CVCreUserSearchFlag = "0";
                }
            }
            return _CVCreUserSearchFlag;
        }

        /// <summary>
        /// Cached text of the 'OneUserFlag' row, or "-1" while unread. It is shared by all code in
        /// the process that calls this getter.
        /// </summary>
        private static string _OneUserFlag = "-1";
        //只能只填一个人
        public static string GetOneUserFlagParam()
        {

            //重新读取
            if (_OneUserFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='OneUserFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    // ToString turns any column type into text, so a numeric 1 comes back as '1'.
                    // Callers compare strings, not numbers.
                    _OneUserFlag = btemp.ToString().Trim();
                }
                else
                {
                    _OneUserFlag = "0";
                }
            }
            return _OneUserFlag;
        }

        /// <summary>
        /// Holds "-1" until the first successful read. A thrown query leaves it unchanged because
        /// the assignment happens only after ExecuteScalar returns.
        /// </summary>
        private static string _NoteSearchFlag = "-1";
        //半年检索
        public static string GetNoteSearchFlagParam()
        {

            //重新读取
            if (_NoteSearchFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='NoteSearchFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    // Trim keeps letter case: 'y' and 'Y' are returned exactly as stored, so a
                    // caller testing for one does not match the other.
                    _NoteSearchFlag = btemp.ToString().Trim();
                }
                else
                {
                    _NoteSearchFlag = "0";
                }
            }
            return _NoteSearchFlag;
        }

        private static string _AddInvoiceFlag = "-1";
        /// <summary>
        /// The value is not checked against any allowed list. Whatever ParamValue holds, for
        /// example 'abc', is cached and returned.
        /// </summary>
        public static string GetAddInvoiceFlagParam()
        {//2012-2-22 编辑客户时可直接添加发票内容
         //在客户信息表和客户附表增加开发票地址、电话和开户行、账号

            //重新读取
            if (_AddInvoiceFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='AddInvoiceFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    // Leading zeros are kept: '01' is returned as '01', which is not equal to "1"
                    // in a string comparison.
                    _AddInvoiceFlag = btemp.ToString().Trim();
                }
                else
                {
                    _AddInvoiceFlag = "0";
                }
            }
            return _AddInvoiceFlag;
        }

        private static string _NoteOfferFlag = "-1";
        /// <summary>
        /// String.Trim removes all leading and trailing white space, including tabs and line
        /// breaks, so '1' followed by a line break is returned as '1'.
        /// </summary>
        public static string GetNoteOfferFlagParam()
        {

            //重新读取
            if (_NoteOfferFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='NoteOfferFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    // A stored '0' and a missing row both end up as "0". Callers cannot tell the
                    // two apart from the returned text.
                    _NoteOfferFlag = btemp.ToString().Trim();
                }
                else
                {
                    _NoteOfferFlag = "0";
                }
            }
            return _NoteOfferFlag;
        }

        private static string _PhoneLineFlag = "-1";
        /// <summary>
        /// The caller gets "-1" back only when the stored value itself trims to -1. In every other
        /// non-throwing case, the first call replaces the marker before returning.
        /// </summary>
        public static string GetPhoneLineFlagParam()
        {

            //重新读取
            if (_PhoneLineFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='PhoneLineFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    _PhoneLineFlag = btemp.ToString().Trim();
                }
                else
                {
                    // Example: a NULL ParamValue arrives as DBNull, fails the check above, and the
                    // field becomes "0"; later calls return "0" without querying.
                    _PhoneLineFlag = "0";
                }
            }
            return _PhoneLineFlag;
        }

        /// <summary>
        /// Cached once per process for the 'CustomerTJF12Flag' key. It is refilled only while the
        /// field equals "-1".
        /// </summary>
        private static string _CustomerTJF12Flag = "-1";
        //FCustomerTJF12.显示
        public static string GetCustomerTJF12FlagParam()
        {
            //重新读取
            if (_CustomerTJF12Flag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='CustomerTJF12Flag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    // The result is stored before it is returned, so the same text goes back on
                    // this call and on every later one that finds the field changed.
                    _CustomerTJF12Flag = btemp.ToString().Trim();
                }
                else
                {
                    _CustomerTJF12Flag = "0";
                }
            }
            return _CustomerTJF12Flag;
        }

        private static string _TSCenterFlag = "-1";
        /// <summary>
        /// Trace: a null result gives the field "0" and returns "0"; a second call finds "0", which
        /// is not the marker, so no further query runs.
        /// </summary>
        public static string GetTSCenterFlagParam()
        {
            //重新读取
            if (_TSCenterFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='TSCenterFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    _TSCenterFlag = btemp.ToString().Trim();
                }
                else
                {
                    // "0" here is the same string callers would get from a row stored as 0.
                    _TSCenterFlag = "0";
                }
            }
            return _TSCenterFlag;
        }
        private static string _First0971Flag = "-1";
        /// <summary>
        /// The key is matched by equality on ParamName, so whether a different letter case also
        /// matches is decided by the database collation, not by this code.
        /// </summary>
        public static string GetFirst0971FlagParam()
        {
            //重新读取
            if (_First0971Flag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='First0971Flag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    _First0971Flag = btemp.ToString().Trim();
                }
                else
                {
                    _First0971Flag = "0";
                }
            }
            return _First0971Flag;
        }

        /// <summary>
        /// Cached reply from the web service, or "-1" until fetched. Once it holds anything else,
        /// including the "33" fallback, this getter does not ask the service again.
        /// </summary>
        private static string _YinPhoneTypeFlag = "-1";
        /// <summary>
        /// Trace: a SystemGUID of ' abc ' is not empty, so GetYinPhoneType is called with 'abc' and
        /// its reply is cached. A NULL or '' SystemGUID gives "33" with no service call.
        /// </summary>
        public static string GetYinPhoneTypeFlagParam(int UserID)
        {
            
                // The try covers both the database read and the service call. Any exception from
                // either one ends in the catch below instead of reaching the caller.
                try
                {
                    //重新读取
                    if (_YinPhoneTypeFlag == "-1")
                    {
                        LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                        string cmd = "";
                        //查询全局参数
                        cmd = "select paramvalue from ysysparams where paramname='SystemGUID'";
                        object btemp = ls.ExecuteScalar(cmd);
                        // The emptiness test uses the untrimmed text. A value made only of spaces
                        // passes this test and is then sent to the service as '' after Trim.
                        if (!(Convert.IsDBNull(btemp)) && (btemp != null)&&(btemp.ToString()!=""))
                        {
                            WebReference.Service1 webService = new WebReference.Service1();
                            // The service reply is stored unchanged. A null reply would be cached
                            // as null, which differs from "-1", so it would not be fetched again.
                            _YinPhoneTypeFlag = webService.GetYinPhoneType(btemp.ToString().Trim());
                        }
                        else
                        {
                            // This uses the same "33" as the catch, so callers cannot tell a
                            // missing SystemGUID from a failed read or service call.
                            _YinPhoneTypeFlag = "33";
                        }
                    }
                    return _YinPhoneTypeFlag;
                }
                catch (Exception)
                {
                    // Because "33" is cached on failure, a passing error is not retried. Later
                    // calls return "33" without contacting the service.
                    _YinPhoneTypeFlag = "33";
                    return _YinPhoneTypeFlag;
                }
            
        }
        /// <summary>
        /// Holds the service answer for the SystemGUID. It is "-1" before the first call and ""
        /// after a missing GUID or any failure.
        /// </summary>
        private static string _PhoneNumber = "-1";
        public static string GetPhoneNumberParam()
        {

            // Every exception from the read or the service is caught below and becomes an empty
            // result, so this getter, unlike the plain flags, does not pass errors on.
            try
            {
                //重新读取
                if (_PhoneNumber == "-1")
                {
                    LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                    string cmd = "";
                    //查询全局参数
                    cmd = "select paramvalue from ysysparams where paramname='SystemGUID'";
                    object btemp = ls.ExecuteScalar(cmd);
                    // This uses the same untrimmed emptiness test as GetYinPhoneTypeFlagParam: a
                    // value of only spaces passes, and Trim then sends ''.
                    if (!(Convert.IsDBNull(btemp)) && (btemp != null) && (btemp.ToString() != ""))
                    {
                       
                            WebReference.Service1 webService = new WebReference.Service1();
                            // The GetPhoneNumberRight reply is cached as returned. Example: a
                            // reply of 'xyz' means later calls return 'xyz' without another
                            // request.
                            _PhoneNumber = webService.GetPhoneNumberRight(btemp.ToString().Trim());
                        }
                        else
                        {
                            // The default here is "", not "0", so callers detect "no value" by
                            // testing for an empty string.
                            _PhoneNumber = "";
                        }
                    }
                    return _PhoneNumber;



            }
                catch (Exception)
                {
                    // The empty string cached on failure is not "-1", so the request is not
                    // repeated later in the process.
                    _PhoneNumber = "";
                    return _PhoneNumber;
                }

        }


        private static string _YinPhoneTJFlag = "-1";
        /// <summary>
        /// Despite its similar name, this is a plain ySysParams read with the "0" default. It has
        /// no web service call and no try/catch, so query errors reach the caller.
        /// </summary>
        public static string GetYinPhoneTJFlagParam()
        {

            //重新读取
            if (_YinPhoneTJFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='YinPhoneTJFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    _YinPhoneTJFlag = btemp.ToString().Trim();
                }
                else
                {
                    _YinPhoneTJFlag = "0";
                }
            }
            return _YinPhoneTJFlag;
        }

        /// <summary>
        /// Cached value of 'Auto2OneFlag'. It stays "-1" if the first query throws, so the read is
        /// tried again on the next call.
        /// </summary>
        private static string _Auto2OneFlag = "-1";
        //自动生成人选是否要客户没有客户
        public static string GetAuto2OneFlagParam()
        {

            //重新读取
            if (_Auto2OneFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='Auto2OneFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    // Example: a ParamValue of a tab, '1' and a tab trims to '1'. Without Trim, an
                    // equality test against "1" by a caller would fail.
                    _Auto2OneFlag = btemp.ToString().Trim();
                }
                else
                {
                    _Auto2OneFlag = "0";
                }
            }
            return _Auto2OneFlag;
        }

        /// <summary>
        /// The text is returned without parsing, so a stored list such as '1,2' is passed through
        /// unchanged and any splitting is left to the caller.
        /// </summary>
        private static string _RYLYTZResultLookArea = "-1";
        //人员流失统计设置权限查看区域
        public static string GetRYLYTZResultLookAreaParam()
        {

            //重新读取
            if (_RYLYTZResultLookArea == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='RYLYTZResultLookArea'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    // Only this assignment and the "0" below change the field. After either one
                    // runs, the query block is skipped for the rest of the process.
                    _RYLYTZResultLookArea = btemp.ToString().Trim();
                }
                else
                {
                    _RYLYTZResultLookArea = "0";
                }
            }
            return _RYLYTZResultLookArea;
        }
  /// <summary>
  /// Cached 'PhoneIDFlag' text, or "-1" while unread. Unlike the two web service getters, this one
  /// falls back to "0".
  /// </summary>
  private static string _PhoneIDFlag = "-1";
        //电话号码处理
        public static string GetPhoneIDFlagParam()
        {

            //重新读取
            if (_PhoneIDFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='PhoneIDFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    // A NULL ParamValue never reaches this line because of the DBNull test. Only
                    // real stored text is trimmed and cached here.
                    _PhoneIDFlag = btemp.ToString().Trim();
                }
                else
                {
                    _PhoneIDFlag = "0";
                }
            }
            return _PhoneIDFlag;
        }
        /// <summary>
        /// Read once from 'ChargeFlag'. A change in the table is not seen through this getter after
        /// the first successful read.
        /// </summary>
        private static string _ChargeFlag = "-1";
        //按人计费
        public static string GetChargeFlagParam()
        {

            //重新读取
            if (_ChargeFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='ChargeFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    // Example: a stored '1' gives '1'. A stored ' ' gives '', which callers see as
                    // neither "0" nor "1".
                    _ChargeFlag= btemp.ToString().Trim();
                }
                else
                {
                    _ChargeFlag = "0";
                }
            }
            return _ChargeFlag;
        }
        /// <summary>
        /// Cached 'ResumeContentFlag' text. Concurrent first calls may each run the query, because
        /// the "-1" test is not guarded.
        /// </summary>
        private static string _ResumeContentFlag = "-1";
        //简历预览
        public static string GetResumeContentFlagParam()
        {

            //重新读取
            if (_ResumeContentFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='ResumeContentFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    _ResumeContentFlag = btemp.ToString().Trim();
                }
                else
                {
                    _ResumeContentFlag = "0";
                }
            }
            return _ResumeContentFlag;
        }
        /// <summary>
        /// Cached 'ResumeListOrderFlag' text. The returned string is whatever the row holds, so
        /// callers choosing an order by it must handle values other than "0".
        /// </summary>
        private static string _ResumeListOrderFlag = "-1";
        //简历排序
        public static string GetResumeListOrderFlagParam()
        {

            //重新读取
            if (_ResumeListOrderFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='ResumeListOrderFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    // The stored value is kept as text even if it looks numeric: '2' is not
                    // converted, so callers compare it as a string.
                    _ResumeListOrderFlag = btemp.ToString().Trim();
                }
                else
                {
                    _ResumeListOrderFlag = "0";
                }
            }
            return _ResumeListOrderFlag;
        }
        /// <summary>
        /// Filled on the first call from 'SCFolderShareFlag'. A thrown query leaves "-1" in place
        /// for a retry on the next call.
        /// </summary>
        private static string _SCFolderShareFlag = "-1";
        //简历分享
        public static string GetSCFolderShareFlagParam()
        {

            //重新读取
            if (_SCFolderShareFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='SCFolderShareFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    _SCFolderShareFlag = btemp.ToString().Trim();
                }
                else
                {
                    _SCFolderShareFlag = "0";
                }
            }
            return _SCFolderShareFlag;
        }
        /// <summary>
        /// Cached 'LineProjectCntFlag' text, reset by nothing in this getter.
        /// </summary>
        private static string _LineProjectCntFlag = "-1";
        //行业简历数
        public static string GetLineProjectCntFlagParam()
        {

            //重新读取
            if (_LineProjectCntFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='LineProjectCntFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    // Trim removes only the ends: '1 0' stays '1 0', while ' 10 ' becomes '10'.
                    _LineProjectCntFlag = btemp.ToString().Trim();
                }
                else
                {
                    _LineProjectCntFlag = "0";
                }
            }
            return _LineProjectCntFlag;
        }
        /// <summary>
        /// Read once from 'LockComputerFlag'. A missing or NULL row is reported as "0".
        /// </summary>
        private static string _LockComputerFlag = "-1";
        //电脑锁定
        public static string GetLockComputerFlagParam()
        {

            //重新读取
            if (_LockComputerFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='LockComputerFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    _LockComputerFlag = btemp.ToString().Trim();
                }
                else
                {
                    _LockComputerFlag = "0";
                }
            }
            return _LockComputerFlag;
        }
        /// <summary>
        /// Cached 'GuessCVFlag' text. The first call pays for one query; every later call that
        /// finds a value other than "-1" pays nothing.
        /// </summary>
        private static string _GuessCVFlag = "-1";
        //猜测简历
        public static string GetGuessCVFlagParam()
        {

            //重新读取
            if (_GuessCVFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='GuessCVFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    // If ParamValue trims to exactly -1, this assignment keeps the marker, and the
                    // query repeats on the next call.
                    _GuessCVFlag = btemp.ToString().Trim();
                }
                else
                {
                    _GuessCVFlag = "0";
                }
            }
            return _GuessCVFlag;
        }
        
        /// <summary>
        /// Cached 'AutoCreLockValueFlag' text with the usual "0" fallback for null or DBNull
        /// results.
        /// </summary>
        private static string _AutoCreLockValueFlag = "-1";
        //生成自动类型(简历)
        public static string GetAutoCreLockValueFlagParam()
        {

            //重新读取
            if (_AutoCreLockValueFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='AutoCreLockValueFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    _AutoCreLockValueFlag = btemp.ToString().Trim();
                }
                else
                {
                    _AutoCreLockValueFlag = "0";
                }
            }
            return _AutoCreLockValueFlag;
        }
        /// <summary>
        /// Cached 'EpwoFlag' text. The value may be any string, since it is not checked against a
        /// set of allowed values.
        /// </summary>
        private static string _EpwoFlag = "-1";
        //下单产生人选格式
        public static string GetEpwoFlagParam()
        {

            //重新读取
            if (_EpwoFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='EpwoFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    // Example: a stored 'A' is returned as 'A', while a stored ' a ' is returned
                    // as 'a'. Case is kept and only the spaces go.
                    _EpwoFlag = btemp.ToString().Trim();
                }
                else
                {
                    _EpwoFlag = "0";
                }
            }
            return _EpwoFlag;
        }
        /// <summary>
        /// Read once from 'PayMoneySameFlag'. An exception from ExecuteScalar propagates and leaves
        /// the field at "-1".
        /// </summary>
        private static string _PayMoneySameFlag = "-1";
        //查询到人选时须相同
        public static string GetPayMoneySameFlagParam()
        {

            //重新读取
            if (_PayMoneySameFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='PayMoneySameFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    _PayMoneySameFlag = btemp.ToString().Trim();
                }
                else
                {
                    _PayMoneySameFlag = "0";
                }
            }
            return _PayMoneySameFlag;
        }
        /// <summary>
        /// The database key is 'PipelineListRight', without the Flag suffix that the field and
        /// getter carry. A row named 'PipelineListRightFlag' would not be found, and the result
        /// would be "0".
        /// </summary>
        private static string _PipelineListRightFlag = "-1";
        //候选人特殊处理2010-8-19 加座机特殊处理2010-9-17 加降级 2010-07-1 增加|修改|删除 over
        public static string GetPipelineListRightFlagParam()
        {

            //重新读取
            if (_PipelineListRightFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='PipelineListRight'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    // The key's text differs from the field's name, but the value is cached under
                    // this field just like the others.
                    _PipelineListRightFlag = btemp.ToString().Trim();
                }
                else
                {
                    _PipelineListRightFlag = "0";
                }
            }
            return _PipelineListRightFlag;
        }
        /// <summary>
        /// Cached 'RYTJShowOKRFlag' text. "0" is returned when the row or its value is missing.
        /// </summary>
        private static string _RYTJShowOKRFlag = "-1";
        // 显示入职
        public static string GetRYTJShowOKRFlagParam()
        {

            //重新读取
            if (_RYTJShowOKRFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='RYTJShowOKRFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    _RYTJShowOKRFlag = btemp.ToString().Trim();
                }
                else
                {
                    _RYTJShowOKRFlag = "0";
                }
            }
            return _RYTJShowOKRFlag;
        }
        private static string _ProjectTJFlag = "-1";
        /// <summary>
        /// Cached 'ProjectTJFlag' text, read on the first call only.
        /// </summary>
        public static string GetProjectTJFlagParam()
        {

            //重新读取
            if (_ProjectTJFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='ProjectTJFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    // A numeric or bit column would still be cached as its ToString text, for
                    // example '1', so callers always compare strings.
                    _ProjectTJFlag = btemp.ToString().Trim();
                }
                else
                {
                    _ProjectTJFlag = "0";
                }
            }
            return _ProjectTJFlag;
        }
        /// <summary>
        /// Read once from 'PassWordFlag'. Callers that check this value see the same text for the
        /// life of the process.
        /// </summary>
        private static string _PassWordFlag = "-1";
        //密码有特殊字符
        public static string GetPassWordFlagParam()
        {

            //重新读取
            if (_PassWordFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='PassWordFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    _PassWordFlag = btemp.ToString().Trim();
                }
                else
                {
                    _PassWordFlag = "0";
                }
            }
            return _PassWordFlag;
        }
        /// <summary>
        /// Besides the flag text, the first read may also set GlobalLoginTimeBegin and
        /// GlobalLoginTimeEnd. Code that uses those two values needs this getter to have run first.
        /// </summary>
        private static string _LoginTimeFlag = "-1";
        //登录时间判断
        public static string GetLoginTimeFlagParam()
        {

            //重新读取
            if (_LoginTimeFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='LoginTimeFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    _LoginTimeFlag = btemp.ToString().Trim();
                }
                else
                {
                    _LoginTimeFlag = "0";
                }

                // The second query runs only when the trimmed flag is exactly "1". Values such as
                // '01' or 'true' skip it and leave the two limits untouched.
                if (_LoginTimeFlag == "1")
                {
                    // Errors inside this try are swallowed and the flag stays "1", so the caller
                    // receives "1" even when the limits were not read.
                    try
                    {
                        // isnull supplies '8' and '19' when either column is NULL, so int.Parse
                        // always gets text. A non-numeric value such as 'x' makes int.Parse throw,
                        // and control goes to the empty catch.
                        cmd = "select isnull(ParamLabel,'8') ParamLabel,isnull(EditFormat,'19') EditFormat from ySysParams  where ParamName='LoginTimeFlag'";
                        //读取数据
                        SqlDataReader dr = ls.ExecuteReader(cmd);
                        // Every returned row is read. If several rows share the name
                        // 'LoginTimeFlag', the last row's values are the ones left in the two
                        // fields.
                        while (dr.Read())
                        {
                            // Begin is assigned before End. If End's text fails to parse, Begin
                            // keeps its new value while End keeps whatever it held before.
                            GlobalLoginTimeBegin = int.Parse(dr["ParamLabel"].ToString());
                            GlobalLoginTimeEnd = int.Parse(dr["EditFormat"].ToString());
                        }
                        dr.Close();//关闭游标
                        ls.Close();//关闭连接
                    }
                    catch (Exception)
                    {

                    }
                }
            }
            // The flag is cached whether or not the limits were read. A failed second query on the
            // first call is not attempted again, and later calls return "1" without re-reading the
            // limits.
            return _LoginTimeFlag;
        }
        /// <summary>
        /// Cached 'PipelineRightFlag' text. Note that the key here keeps its Flag suffix, unlike
        /// 'PipelineListRight' above.
        /// </summary>
        private static string _PipelineRightFlag = "-1";
        //项目和候选人阶段权限
        public static string GetPipelineRightFlagParam()
        {

            //重新读取
            if (_PipelineRightFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='PipelineRightFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    _PipelineRightFlag = btemp.ToString().Trim();
                }
                else
                {
                    _PipelineRightFlag = "0";
                }
            }
            return _PipelineRightFlag;
        }

        /// <summary>
        /// Read once from 'NEWCCComTitleFlag', with "0" for a null or DBNull result.
        /// </summary>
        private static string _NEWCCComTitleFlag = "-1";
        //简历中的公司名
        public static string GetNEWCCComTitleFlagParam()
        {

            //重新读取
            if (_NEWCCComTitleFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='NEWCCComTitleFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    // Trace: a ParamValue of '1' followed by spaces becomes '1'. The next call
                    // sees '1' and returns it without a query.
                    _NEWCCComTitleFlag = btemp.ToString().Trim();
                }
                else
                {
                    _NEWCCComTitleFlag = "0";
                }
            }
            return _NEWCCComTitleFlag;
        }
        /// <summary>
        /// Cached 'AutoDeleteFlag' text. It stays "-1" only until the first call that does not
        /// throw.
        /// </summary>
        private static string _AutoDeleteFlag = "-1";
        //投简历时自动排重项
        public static string GetAutoDeleteFlagParam()
        {

            //重新读取
            if (_AutoDeleteFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='AutoDeleteFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    _AutoDeleteFlag = btemp.ToString().Trim();
                }
                else
                {
                    _AutoDeleteFlag = "0";
                }
            }
            return _AutoDeleteFlag;
        }
        /// <summary>
        /// Cached 'BatchAutoDelFlag' text. Nothing here ties it to 'AutoDeleteFlag'; the two are
        /// read and cached independently.
        /// </summary>
        private static string _BatchAutoDelFlag = "-1";
        //简历批量导入排重
        public static string GetBatchAutoDelFlagParam()
        {

            //重新读取
            if (_BatchAutoDelFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='BatchAutoDelFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    // An empty stored value is cached as '' rather than "0", because only null and
                    // DBNull take the fallback branch.
                    _BatchAutoDelFlag = btemp.ToString().Trim();
                }
                else
                {
                    _BatchAutoDelFlag = "0";
                }
            }
            return _BatchAutoDelFlag;
        }
        /// <summary>
        /// Read once from 'FinanceListFlag'. The returned text is whatever the row holds after
        /// trimming.
        /// </summary>
        private static string _FinanceListFlag = "-1";
        //回款、 写票人选显示2010-9-10
        public static string GetFinanceListFlagParam()
        {

            //重新读取
            if (_FinanceListFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='FinanceListFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    _FinanceListFlag = btemp.ToString().Trim();
                }
                else
                {
                    _FinanceListFlag = "0";
                }
            }
            return _FinanceListFlag;
        }
        /// <summary>
        /// Cached 'AllNetSearchFlag' text with the "0" default.
        /// </summary>
        private static string _AllNetSearchFlag = "-1";
        // 全文检索
        public static string GetAllNetSearchFlagParam()
        {

            //重新读取
            if (_AllNetSearchFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='AllNetSearchFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    // Example: a ParamValue of ' on ' is returned as 'on'. No mapping to "0" or
                    // "1" is done here.
                    _AllNetSearchFlag = btemp.ToString().Trim();
                }
                else
                {
                    _AllNetSearchFlag = "0";
                }
            }
            return _AllNetSearchFlag;
        }
        /// <summary>
        /// Read once from 'ProjectOrderFlag'. Later changes to the row are not seen through this
        /// getter.
        /// </summary>
        private static string _ProjectOrderFlag = "-1";
        // 创建时间
        public static string GetProjectOrderFlagParam()
        {

            //重新读取
            if (_ProjectOrderFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='ProjectOrderFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    _ProjectOrderFlag = btemp.ToString().Trim();
                }
                else
                {
                    _ProjectOrderFlag = "0";
                }
            }
            return _ProjectOrderFlag;
        }
        private static string _ChangeProBDFlag = "-1";
        /// <summary>
        /// Cached 'ChangeProBDFlag' text. The first call runs the query, and later ones return the
        /// stored string.
        /// </summary>
        public static string GetChangeProBDFlagParam()
        {

            //重新读取
            if (_ChangeProBDFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='ChangeProBDFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    _ChangeProBDFlag = btemp.ToString().Trim();
                }
                else
                {
                    _ChangeProBDFlag = "0";
                }
            }
            return _ChangeProBDFlag;
        }
        /// <summary>
        /// Cached 'SiyiFlag' text. A query that throws leaves "-1", and the next call retries.
        /// </summary>
        private static string _SiyiFlag = "-1";
        //客户关系、客户佣金、快速签单等等稍加改动
        public static string GetSiyiFlagParam()
        {

            //重新读取
            if (_SiyiFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='SiyiFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    // Only a value that exists and is not NULL reaches this line; its trimmed text
                    // becomes the permanent result for this process.
                    _SiyiFlag = btemp.ToString().Trim();
                }
                else
                {
                    _SiyiFlag = "0";
                }
            }
            return _SiyiFlag;
        }
        /// <summary>
        /// Cached 'DesktopFlag1' text. This is separate from _DesktopTZShowFlag at the top; each
        /// has its own field and query.
        /// </summary>
        private static string _DesktopFlag1 = "-1";
        //2010-10-18 22：22 更改主界面上的 项目左侧排列风格，原来的为Flat,修改成每个单独区隔开_闪光 主界面上字体变粗wbfont
        public static string GetDesktopFlag1Param()
        {

            //重新读取
            if (_DesktopFlag1 == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='DesktopFlag1'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    _DesktopFlag1 = btemp.ToString().Trim();
                }
                else
                {
                    _DesktopFlag1 = "0";
                }
            }
            return _DesktopFlag1;
        }
        private static string _MappingRightFlag = "-1";
        /// <summary>
        /// Read once from 'MappingRightFlag', with "0" for a missing or NULL value.
        /// </summary>
        public static string GetMappingRightFlagParam()
        {

            //重新读取
            if (_MappingRightFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='MappingRightFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    _MappingRightFlag = btemp.ToString().Trim();
                }
                else
                {
                    _MappingRightFlag = "0";
                }
            }
            return _MappingRightFlag;
        }
        private static string _NewPayNotNullFlag = "-1";
        /// <summary>
        /// Cached 'NewPayNotNullFlag' text. "0" is returned when no value is stored.
        /// </summary>
        public static string GetNewPayNotNullFlagParam()
        {//2010-10-19 08:54 简历添加非空验证

            //重新读取
            if (_NewPayNotNullFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='NewPayNotNullFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    _NewPayNotNullFlag = btemp.ToString().Trim();
                }
                else
                {
                    _NewPayNotNullFlag = "0";
                }
            }
            return _NewPayNotNullFlag;
        }
        //2010-10-23 00:50 CV上传存储的文件名以上传时间进行存储
        public static string GetFileAutoNameFlagParam()
        {
            // This is a constant "1" with no field and no query, so no ySysParams row affects the
            // result.
            return "1";
        }

        /// <summary>
        /// Cached 'TSTypeSelfFlag' text, read on the first call only.
        /// </summary>
        private static string _TSTypeSelfFlag = "-1";
        //投递类型
        public static string GetTSTypeSelfFlagParam()
        {//2010-10-24 16:00分解投简历的类型

            //重新读取
            if (_TSTypeSelfFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='TSTypeSelfFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    _TSTypeSelfFlag = btemp.ToString().Trim();
                }
                else
                {
                    _TSTypeSelfFlag = "0";
                }
            }
            return _TSTypeSelfFlag;
        }
        /// <summary>
        /// Cached 'NotShowListFlag' text with the "0" default. It is reset by nothing in this
        /// getter.
        /// </summary>
        private static string _NotShowListFlag = "-1";
        //不要出现已关闭的简历
        public static string GetNotShowListFlagParam()
        {

            //重新读取
            if (_NotShowListFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='NotShowListFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    // Example: a stored 'Y' is returned as 'Y'. A caller testing for "1" would
                    // treat it as off.
                    _NotShowListFlag = btemp.ToString().Trim();
                }
                else
                {
                    _NotShowListFlag = "0";
                }
            }
            return _NotShowListFlag;
        }
        /// <summary>
        /// Read once from 'SelfAddMobileFlag'. Concurrent first calls may each query before the
        /// field changes.
        /// </summary>
        private static string _SelfAddMobileFlag = "-1";
        //手机号自修改
        public static string GetSelfAddMobileFlagParam()
        {

            //重新读取
            if (_SelfAddMobileFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='SelfAddMobileFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    _SelfAddMobileFlag = btemp.ToString().Trim();
                }
                else
                {
                    _SelfAddMobileFlag = "0";
                }
            }
            return _SelfAddMobileFlag;
        }
        /// <summary>
        /// The database key is 'RCProjectSheetRight', without the Flag suffix of the field and
        /// getter. Renaming the row to match the field would make this return "0".
        /// </summary>
        private static string _RCProjectSheetRightFlag = "-1";
        // RC项目汇总添加权限
        public static string GetRCProjectSheetRightFlagParam()
        {

            //重新读取
            if (_RCProjectSheetRightFlag == "-1")
            {
                // A new TDataAccess is created here only while the field still holds "-1".
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='RCProjectSheetRight'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    _RCProjectSheetRightFlag = btemp.ToString().Trim();
                }
                else
                {
                    _RCProjectSheetRightFlag = "0";
                }
            }
            return _RCProjectSheetRightFlag;
        }
        /// <summary>
        /// Cached 'FilterFullFlag' text with the usual "0" fallback.
        /// </summary>
        private static string _FilterFullFlag = "-1";
        //全文数据继续过滤，循环插入。
        public static string GetFilterFullFlagParam()
        {
            //重新读取
            if (_FilterFullFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='FilterFullFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    _FilterFullFlag = btemp.ToString().Trim();
                }
                else
                {
                    _FilterFullFlag = "0";
                }
            }
            return _FilterFullFlag;
        }
        
        public static string GetCheckShowIDFlagParam()
        {
            // This is a constant "0" returned on every call with no database read.
            return "0";
        }
        
        /// <summary>
        /// Cached 'CVFolderShowFlag' text. A stored '1' is returned as '1', and an absent value as
        /// "0".
        /// </summary>
        private static string _CVFolderShowFlag = "-1";
        //cvInfoList简历查询中加共享显示到文件夹
        public static string GetCVFolderShowFlagParam()
        {

            //重新读取
            if (_CVFolderShowFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='CVFolderShowFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    _CVFolderShowFlag = btemp.ToString().Trim();
                }
                else
                {
                    _CVFolderShowFlag = "0";
                }
            }
            return _CVFolderShowFlag;
        }

        /// <summary>
        /// Read once from 'RCStatusSearchFlag'. An exception during the query propagates and leaves
        /// the field unread.
        /// </summary>
        private static string _RCStatusSearchFlag = "-1";
        //RCStatus可检索
        public static string GetRCStatusSearchFlagParam()
        {
            //重新读取
            if (_RCStatusSearchFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='RCStatusSearchFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    _RCStatusSearchFlag = btemp.ToString().Trim();
                }
                else
                {
                    _RCStatusSearchFlag = "0";
                }
            }
            return _RCStatusSearchFlag;
        }
        /// <summary>
        /// Cached 'CVIsExistsFlag' text. It is shared by every caller in the process after the
        /// first read.
        /// </summary>
        private static string _CVIsExistsFlag = "-1";
        //登陆用户自己看不到自己有没有此简历的权限
        public static string GetCVIsExistsFlagParam()
        {

            //重新读取
            if (_CVIsExistsFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='CVIsExistsFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    _CVIsExistsFlag = btemp.ToString().Trim();
                }
                else
                {
                    _CVIsExistsFlag = "0";
                }
            }
            return _CVIsExistsFlag;
        }

        /// <summary>
        /// Cached 'CompanyMapFlag' text with the "0" default.
        /// </summary>
        private static string _CompanyMapFlag = "-1";
        //公司地图查询
        public static string GetCompanyMapFlagParam()
        {

            //重新读取
            if (_CompanyMapFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='CompanyMapFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    _CompanyMapFlag = btemp.ToString().Trim();
                }
                else
                {
                    _CompanyMapFlag = "0";
                }
            }
            return _CompanyMapFlag;
        }
        /// <summary>
        /// Cached 'AutoJudgeheavyFlag' text. This is a separate key from 'AutoDeleteFlag' and
        /// 'BatchAutoDelFlag', each read and cached on its own.
        /// </summary>
        private static string _AutoJudgeheavyFlag = "-1";
        //新简历排重规则
        public static string GetAutoJudgeheavyFlagParam()
        {

            //重新读取
            if (_AutoJudgeheavyFlag == "-1")
            {
                LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
                string cmd = "";
                //查询全局参数
                cmd = "select ParamValue from ySysParams where ParamName='AutoJudgeheavyFlag'";
                object btemp = ls.ExecuteScalar(cmd);
                if (!(Convert.IsDBNull(btemp)) && (btemp != null))
                {
                    _AutoJudgeheavyFlag = btemp.ToString().Trim();
                }
                else
                {
                    _AutoJudgeheavyFlag = "0";
                }
            }
            // The cached text is returned as is. A stored value that trims to -1 would make the
            // next call query again.
            return _AutoJudgeheavyFlag;
        }



    }
}
