/*
 * Static helpers that turn stored codes for statuses, customer types, education, gender and CV
 * sources into display labels, reformat and convert dates, and read system settings. Most settings
 * getters share one scheme. A static field holds a sentinel value until the first call. That call
 * runs a single-value query against a parameter table and stores the parsed or trimmed result, or
 * a default when nothing usable comes back. Every later call returns the stored field without
 * querying. The folder-permission methods use the same load-once caching but build SQL WHERE
 * fragments from folder codes, so the first call in the process fixes the text that every later
 * caller receives.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using LsHrBusiness.LsPublic;


namespace SelsaRio.Logic
{
    /// <summary>
    /// Summary description for GlobalView 的摘要说明。
    /// </summary>
    internal partial class GlobalView
    {
        /// <summary>
        /// 格式化客户个体状态
        /// </summary>
        /// <param name="strStatus"></param>
        /// <returns></returns>
        public static string GetGlobalCVStatusChinese(string strStatus)
        {
            // Every comparison is exact and case-sensitive, so "active" or " Active" match nothing
            // and come back unchanged from the last branch. A null status also matches no branch
            // and null is returned.
            if (strStatus == "Active")
            {
                return "想看机会";
            }
            else if (strStatus == "Inactive")
            {
                return "现状稳定";
            }
            else if (strStatus == "Need Contact" || strStatus == "NeedContact")
            {
                // The spaced and unspaced spellings of this status both map to the same label, so
                // either stored form displays the same way.
                return "需要联系";
            }
            else if (strStatus == "Block")
            {
                return "黑名单";
            }
            else if (strStatus == "Successful")
            {
                return "成功Offer";
            }
            else if (strStatus == "Recommend")
            {
                return "推荐客户";
            }
            else if (strStatus == "Interview")
            {
                return "客户面试";
            }
            else if (strStatus == "Not consider")
            {
                return "人选不考虑";
            }
            else if (strStatus == "Onboard")
            {
                return "保证期中";
            }
            else if (strStatus == "Formal")
            {
                return "过保证期";
            }
            else if (strStatus == "Eliminate")
            {
                return "项目淘汰";
            }
            else if (strStatus == "Shortlist")
            {
                return "加入项目";
            }
            else if (strStatus == "Unconnected")
            {
                return "未接通";
            }
            else if (strStatus == "Empty")
            {
                return "空号";
            }

            else if (strStatus == "Follow")
            {
                return "跟进";
            }
            else if (strStatus == "关机")
            {
                // Statuses already stored in Chinese map to themselves here.
                return "关机";
            }
            else if (strStatus == "拒接")
            {
                return "拒接";
            }

            else if (strStatus == "放弃Offer")
            {
                return "放弃Offer";
            }
            else if (strStatus == "推荐对接人")
            {
                return "推荐对接人";
            }
            else if (strStatus == "无状态")
            {
                // The placeholder that stands for "no status" becomes an empty string, so callers
                // get a blank label instead of the placeholder text.
                return "";
            }
            else
            {
                // Any other value, including an empty string, is returned as it is, so status
                // codes not listed above still display in their raw form.
                return strStatus;
            }
        }

        /// <summary>
        /// 获取客户群体状态
        /// </summary>
        /// <param name="strStatus"></param>
        /// <returns></returns>
        public static string GetGlobalCustomerStatusChinese(string strStatus)
        {
            // Matching uses the exact English code. "visit" is lower-case while the others are
            // capitalised, so "Visit" matches nothing and is echoed back by the final branch.
            if (strStatus == "Key")        //1
            {
                return "重点客户";
            }
            else if (strStatus == "Trial")    // 2
            {
                return "试单客户";
            }
            else if (strStatus == "Ready to sign")  //3
            {
                return "准备签约";
            }
            else if (strStatus == "Telephone")   //4
            {
                return "电话沟通";
            }
            else if (strStatus == "visit")   //5
            {
                return "准备拜访";
            }
            else if (strStatus == "No intention")   // 6
            {
                return "无意向";
            }
            else if (strStatus == "Block")   // 7
            {
                return "黑名单";
            }
            else if (strStatus == "HTCustomer")    // 8
            {
                // This code and the next one are recognised only by this method;
                // GetGlobalCompanyStatusChinese has no branch for them and returns an empty
                // string.
                return "签约客户";
            }
            else if (strStatus == "Intentional")    // 9
            {
                return "意向客户";
            }
            else if (strStatus == "无状态")
            {
                // The "no status" placeholder is blanked, as in GetGlobalCVStatusChinese.
                return "";
            }
            else
            {
                // Unlisted codes, and null, are returned unchanged.
                return strStatus;
            }
        }

        /// <summary>
        /// 获取公司群体状态
        /// </summary>
        /// <param name="strStatus"></param>
        /// <returns></returns>
        public static string GetGlobalCompanyStatusChinese(string strStatus)
        {
            // The first seven mappings are identical to those in GetGlobalCustomerStatusChinese.
            if (strStatus == "Key")        //1
            {
                return "重点客户";
            }
            else if (strStatus == "Trial")    // 2
            {
                return "试单客户";
            }
            else if (strStatus == "Ready to sign")  //3
            {
                return "准备签约";
            }
            else if (strStatus == "Telephone")   //4
            {
                return "电话沟通";
            }
            else if (strStatus == "visit")   //5
            {
                return "准备拜访";
            }
            else if (strStatus == "No intention")      // 6
            {
                return "无意向";
            }
            else if (strStatus == "Block")    // 7
            {
                return "黑名单";
            }
            else if (strStatus == "无状态")
            {
                return "";
            }
            // Unlike the customer version, any code not listed, including null, gives an empty
            // string instead of the input.
            return "";
        }

        public static int GlobalKeyCustomerFolderAssign()
        {
            // -1 marks the field as not loaded. Once any other value is stored, later calls return
            // it without touching the database. A stored parameter of -1 would equal the marker
            // and be read again on every call.
            if (GlobalView._GlobalKeyCustomerFolderAssign == -1)
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='CustomerFolderAssign'";
                // A single scalar read of the parameter row. Both a missing row and a NULL column
                // lead to the default 0 below.
                Object obj = myData.ExecuteScalar(strSql);
                // IsDBNull(null) is false, so the separate null test is what sends a missing row
                // to the else branch.
                if (!(System.Convert.IsDBNull(obj)) && obj != null)
                {
                    // The value is trimmed and then parsed, so " 1 " is stored as 1. Text that is
                    // not an integer throws FormatException before the assignment, so the field
                    // stays -1 and the next call queries again.
                    GlobalView._GlobalKeyCustomerFolderAssign = int.Parse(obj.ToString().Trim());
                }
                else
                {
                    GlobalView._GlobalKeyCustomerFolderAssign = 0;
                }
            }
            return GlobalView._GlobalKeyCustomerFolderAssign;
        }



        public static string FormatDateToYYYYMMDDHHMM(string strDate)
        {
            try
            {
                // Blank or all-space input returns an empty string. A null argument throws on
                // Trim, the catch below handles it, and null is returned.
                if (strDate.Trim() == "") return "";
                // The input is parsed with the current culture's date rules. The output is always
                // zero-padded and in 24-hour form, and seconds are dropped.
                return System.Convert.ToDateTime(strDate).ToString("yyyy-MM-dd HH:mm");
            }
            catch (Exception)
            {
                // Text that cannot be read as a date is returned as given instead of raising an
                // error.
                return strDate;
            }
        }

        /// <summary>
        /// 公司类型 中文转换
        /// </summary>
        /// <param name="strCustomerType"></param>
        /// <returns></returns>
        public static string GetCustomerTypeChinese(string strCustomerType)
        {
            // Codes are compared as exact strings, so "01" or " 1" match nothing and come back
            // unchanged from the final return.
            if (strCustomerType == "1")//已签约
            {
                return "已签约";
            }
            else if (strCustomerType == "2")//开发中
            {
                return "开发中";
            }
            else if (strCustomerType == "3")//普通公司
            {
                return "普通公司";
            }
            else if (strCustomerType == "4")//自动生成
            {
                return "自动生成";
            }
            else if (strCustomerType == "5")//历史公司
            {
                return "历史公司";
            }
            else if (strCustomerType == "6")//主动注册
            {
                return "主动注册";
            }
            // Codes outside the six listed, and null, pass through unchanged.
            return strCustomerType;
        }


        public static int GlobalCustomerTypeFlag()
        {
            // Same load-once scheme as GlobalKeyCustomerFolderAssign, reading the CustomerTypeFlag
            // parameter: -1 means not loaded, and a missing or NULL value is stored as 0.
            if (GlobalView._GlobalCustomerTypeFlag == -1)
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='CustomerTypeFlag'";
                Object obj = myData.ExecuteScalar(strSql);
                if (!(System.Convert.IsDBNull(obj)) && obj != null)
                {
                    // The value is trimmed before parsing. Non-numeric text throws and leaves the
                    // field at -1.
                    GlobalView._GlobalCustomerTypeFlag = int.Parse(obj.ToString().Trim());
                }
                else
                {
                    GlobalView._GlobalCustomerTypeFlag = 0;
                }
            }
            return GlobalView._GlobalCustomerTypeFlag;
        }

        public static int GlobalNewWebAddCVAddCusFlag()
        {
            // Same load-once scheme, keyed on the NewWebAddCVAddCus parameter. The field name
            // carries a Flag suffix that the parameter name lacks.
            if (GlobalView._GlobalNewWebAddCVAddCusFlag == -1)
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='NewWebAddCVAddCus'";
                Object obj = myData.ExecuteScalar(strSql);
                if (!(System.Convert.IsDBNull(obj)) && obj != null)
                {
                    GlobalView._GlobalNewWebAddCVAddCusFlag = int.Parse(obj.ToString().Trim());
                }
                else
                {
                    GlobalView._GlobalNewWebAddCVAddCusFlag = 0;
                }
            }
            return GlobalView._GlobalNewWebAddCVAddCusFlag;
        }

        public static int GlobalKeyConnectAssign()
        {
            // Same load-once scheme for the KeyConnectAssign parameter: the first successful read
            // is cached, and missing or NULL becomes 0.
            if (GlobalView._GlobalKeyConnectAssign == -1)
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='KeyConnectAssign'";
                Object obj = myData.ExecuteScalar(strSql);
                if (!(System.Convert.IsDBNull(obj)) && obj != null)
                {
                    GlobalView._GlobalKeyConnectAssign = int.Parse(obj.ToString().Trim());
                }
                else
                {
                    GlobalView._GlobalKeyConnectAssign = 0;
                }
            }
            return GlobalView._GlobalKeyConnectAssign;
        }

        /// <summary>
        /// 获取时间截长整型参数
        /// </summary>
        /// <param name="TheDate"></param>
        /// <returns></returns>
        public static long MilliTimeStamp(DateTime TheDate)
        {
            // The Unix epoch, built with unspecified kind. Only its ticks are used, so no
            // time-zone shift is ever applied to it.
            DateTime d1 = new DateTime(1970, 1, 1);
            // Input of local or unspecified kind is shifted to UTC using the machine's time zone.
            // Input already marked UTC is left as it is.
            DateTime d2 = TheDate.ToUniversalTime();
            TimeSpan ts = new TimeSpan(d2.Ticks - d1.Ticks);
            // A tick is 100 ns, so TotalMilliseconds is the tick difference divided by 10,000, and
            // the cast drops any fraction. For example, 15,000,005 ticks after the epoch gives
            // 1500.0005 ms and returns 1500. Instants before the epoch give negative results.
            return (long)ts.TotalMilliseconds;
        }

        public static DateTime ConvertTime(long milliTime)
        {
            // Reverses the tick arithmetic of MilliTimeStamp: each millisecond is 10,000 ticks, so
            // an input of 1500 gives the epoch plus 15,000,000 ticks, which is 1.5 seconds later.
            long time = new DateTime(1970, 1, 1).Ticks + milliTime * 10000;
            // The result has unspecified kind and is not converted back to local time. So
            // MilliTimeStamp followed by ConvertTime gives the UTC clock time, not the original
            // local one. A tick count outside DateTime's range throws ArgumentOutOfRangeException.
            return new DateTime(time);
        }

        /// <summary>
        /// 当前用户文件夹查看权限
        /// </summary>
        /// <returns></returns>
        public static string ListFolderAssign1(int UserID)
        {
            // "(1=1)" marks the cache as empty. Once any other string is stored, the UserID
            // argument is never looked at again, so every later caller gets the filter built for
            // the first user.
            if (GlobalView._ListFolderAssign1 == "(1=1)")
            {
                string strFolderAssignTemp = "";
                // For -99 no permission lookup runs and an empty string is cached. Because that
                // differs from the marker, every later call also returns an empty filter.
                if (UserID != -99)//苹果设备
                {
                    LsDataAccess.TDataAccess data1 = new LsDataAccess.TDataAccess();
                    // A fresh TDataAccess supplies only the connection string. The permission text
                    // comes back from GetListFolderRight, and that text is what gets cached.
                    TSysUser SysUser = new TSysUser(UserID, data1.GetConnectString());//这个是用户权限
                    strFolderAssignTemp = SysUser.GetListFolderRight("");//这个是查看权限
                }

                GlobalView._ListFolderAssign1 = strFolderAssignTemp;
            }

            // The cached text keeps its original form and is rewritten on every return. The first
            // Replace must run before the second: it widens the '0%' prefix test to match
            // everything, and only then are the remaining column names changed. For example,
            // "(Dept_Code like '0%' or Dept_Code like '012%')" becomes "(FolderID like '%' or
            // FolderID like '012%')". In the other order, the '0%' test would survive under the
            // new column name.
            return GlobalView._ListFolderAssign1.Replace("Dept_Code like '0%'", "Dept_Code like '%'").Replace("Dept_Code", "FolderID");
        }


        public static int LockFlag7()
        {
            // Reads the row with Flag 7 from LockTiemParams and caches it, with -1 meaning not
            // loaded. There is no Trim here, but int.Parse already accepts leading and trailing
            // spaces. Decimal text such as "1.5" still throws and leaves the field at -1.
            if (GlobalView._LockFlag7 == -1)
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select LockTime from LockTiemParams where Flag=7";
                Object obj = myData.ExecuteScalar(strSql);
                if (!(System.Convert.IsDBNull(obj)) && obj != null)
                {
                    // A missing row or a NULL LockTime goes to the else branch and caches 0.
                    GlobalView._LockFlag7 = int.Parse(obj.ToString());
                }
                else
                {
                    GlobalView._LockFlag7 = 0;
                }
            }
            return GlobalView._LockFlag7;
        }

        public static int LockFlag19()
        {
            // Same as LockFlag7 but for the row with Flag 19, in its own cache field.
            if (GlobalView._LockFlag19 == -1)
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select LockTime from LockTiemParams where Flag=19";
                Object obj = myData.ExecuteScalar(strSql);
                if (!(System.Convert.IsDBNull(obj)) && obj != null)
                {
                    GlobalView._LockFlag19 = int.Parse(obj.ToString());
                }
                else
                {
                    GlobalView._LockFlag19 = 0;
                }
            }
            return GlobalView._LockFlag19;
        }
        public static int LockFlag5()
        {
            // Same as LockFlag7 but for the row with Flag 5. A stored LockTime of -1 equals the
            // marker and is read again on every call.
            if (GlobalView._LockFlag5 == -1)
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select LockTime from LockTiemParams where Flag=5";
                Object obj = myData.ExecuteScalar(strSql);
                if (!(System.Convert.IsDBNull(obj)) && obj != null)
                {
                    GlobalView._LockFlag5 = int.Parse(obj.ToString());
                }
                else
                {
                    GlobalView._LockFlag5 = 0;
                }
            }
            return GlobalView._LockFlag5;
        }
        public static int LockFlag3()
        {
            // Same scheme for the row with Flag 3. Each Flag value has its own field, so loading
            // one leaves the others untouched.
            if (GlobalView._LockFlag3 == -1)
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select LockTime from LockTiemParams where Flag=3";
                Object obj = myData.ExecuteScalar(strSql);
                if (!(System.Convert.IsDBNull(obj)) && obj != null)
                {
                    GlobalView._LockFlag3 = int.Parse(obj.ToString());
                }
                else
                {
                    GlobalView._LockFlag3 = 0;
                }
            }
            return GlobalView._LockFlag3;
        }

        public static string GetRYResultTZFlagParam()
        {
            // String flags use the text "-1" as their marker. The value is stored trimmed but not
            // parsed, so any text is accepted. A missing row or NULL gives "0".
            if (_RYResultTZFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='RYResultTZFlag'";
                Object obj = myData.ExecuteScalar(strSql);
                if (!(System.Convert.IsDBNull(obj)) && obj != null)
                {
                    _RYResultTZFlag = obj.ToString().Trim();
                }
                else
                {
                    _RYResultTZFlag = "0";
                }
            }
            return _RYResultTZFlag;
        }


        public static int GlobalSqlServerVer()
        {
            // No query runs here. A zero field is replaced once by the fixed default shown, and
            // any nonzero value already in the field is returned unchanged.
            if (SqlServerVer == 0)
            {
                SqlServerVer = 2005;
            }
            return SqlServerVer;
        }

        public static string GetCVSource(int fromFlag)
        {
            // Maps numeric CV source codes to display names. Each test is an exact match, so the
            // order of the branches does not change the result.
            if (fromFlag == 1)
            {
                return "智联招聘";
            }
            else if (fromFlag == 2)
            {
                return "51job";
            }
            else if (fromFlag == 3)
            {
                return "ChinaHR";
            }
            else if (fromFlag == 4)
            {
                return "liepin";
            }
            else if (fromFlag == 1111)
            {
                return "智联卓聘";
            }
            else if (fromFlag == 1114)
            {
                return "linkedin";
            }
            else if (fromFlag == 201605)
            {
                return "58同城";
            }
            else if (fromFlag == 20180119)
            {
                return "脉脉";
            }
            else if (fromFlag == 20200112)
            {
                return "BOSS直聘";
            }
            else if (fromFlag == 20210630)
            {
                return "51精英";
            }
            else if (fromFlag == 20191028)
            {
                return "新安人才网";
            }
            else if (fromFlag == 22222)
            {
                return "建筑英才";
            }
           
            // Unknown codes, including 0 and negative values, give an empty string.
            return "";
        }

        public static string ListFolderAssign(int iUserID)
        {
            // "(1=1)" marks the cache as empty. The field is cleared to "" first so that the
            // first-row test inside the loop can detect the first code.
            if (_ListFolderAssign == "(1=1)")
            {
                _ListFolderAssign = "";
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                // The inner query gathers the user's role ids. DISTINCT keeps each folder code
                // once even when several roles grant the same folder, so no OR term is repeated.
                strSql = "select distinct BM0000 from ySysListFolderAssign where ActorID in (select ActorID from ySysActorAssign where A0188=" + iUserID.ToString() + ")";
                SqlDataReader Fields = myData.ExecuteReader(strSql);
                // Each row adds one prefix test, for example code 012 gives "FolderID like
                // '012%'", so sub-folders whose IDs start with the code are included.
                while (Fields.Read())
                {

                    if (_ListFolderAssign == "")
                    {
                        // The first code opens the parenthesis. Every later code adds an OR term,
                        // and the group is closed only after the loop.
                        _ListFolderAssign = " (FolderID like '" + Fields["BM0000"] + "%'";
                    }
                    else
                    {
                        _ListFolderAssign = _ListFolderAssign + " or FolderID like '" + Fields["BM0000"] + "%'";
                    }
                }
                // The reader is closed before the connection. Both happen before the fragment is
                // finished, so no database work remains after the loop.
                Fields.Close();
                myData.Close();

                if (_ListFolderAssign != "")
                {
                    // With codes A1 and B2 the result is " (FolderID like 'A1%' or FolderID like
                    // 'B2%' or FolderID is null or FolderID='')". Rows without a folder therefore
                    // stay visible alongside the granted folders.
                    _ListFolderAssign = _ListFolderAssign + " or FolderID is null or FolderID='')";
                }
                else//这个是安全性问题
                {
                    // "(2=2)" is always true like the marker but is a different string. The cache
                    // test above therefore treats it as loaded and does not query again.
                    _ListFolderAssign = "(2=2)";
                }
            }
            // As with ListFolderAssign1, iUserID matters only on the first call that fills the
            // cache.
            return _ListFolderAssign;
        }

        public static string ZSFolderAssign(int iUserID)
        {
            // Same "(1=1)" marker scheme. The local variable shares the method's name and holds
            // the fragment while it is being built.
            if (_ZSFolderAssign == "(1=1)")
            {
                string ZSFolderAssign = "";
                // For -99 no query runs; the empty string then becomes the always-true fallback
                // below.
                if (iUserID != -99)
                {
                    LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                    string strSql = "";
                    // Codes come straight from a table keyed by user id, without the role lookup
                    // that ListFolderAssign uses.
                    strSql = "select distinct BM0000 from KeyZSFolderAssign where A0188=" + iUserID.ToString();
                    SqlDataReader Fields = myData.ExecuteReader(strSql);
                    while (Fields.Read())
                    {

                        if (ZSFolderAssign == "")
                        {
                            // The first code opens the parenthesis and later codes are ORed on, as
                            // in ListFolderAssign.
                            ZSFolderAssign = " (FolderID like '" + Fields["BM0000"] + "%'";
                        }
                        else
                        {
                            ZSFolderAssign = ZSFolderAssign + " or FolderID like '" + Fields["BM0000"] + "%'";
                        }
                    }
                    Fields.Close();
                    myData.Close();
                    if (ZSFolderAssign != "")
                    {
                        // Only the closing parenthesis is added. Unlike ListFolderAssign, there is
                        // no term for null or empty FolderID, so rows without a folder do not
                        // match.
                        ZSFolderAssign = ZSFolderAssign + ")";
                    }
                }
                if (ZSFolderAssign.Trim() == "")
                {
                    // The always-true fallback differs from the "(1=1)" marker, so it is cached
                    // and no second query runs, whether there were no rows or the -99 path was
                    // taken.
                    ZSFolderAssign = " (0=0) ";
                }
                _ZSFolderAssign = ZSFolderAssign;
            }
            return _ZSFolderAssign;
        }

        public static int GlobalZPResumeInfoFullText()
        {
            // Here 0 is the marker, so a stored parameter of 0 is read again on every call.
            if (ZPResumeInfoFullText == 0)
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='ZPResumeInfoFullText'";
                Object obj = myData.ExecuteScalar(strSql);
                // Only a null result falls back to 2000. Any other result is parsed without Trim,
                // and text int.Parse cannot read throws and leaves the field at 0.
                if (obj != null)
                {
                    ZPResumeInfoFullText = int.Parse(obj.ToString());
                }
                else
                {
                    ZPResumeInfoFullText = 2000;
                }
            }
            return ZPResumeInfoFullText;
        }
        public static int GlobalFullTextAll()
        {
            // -1 is the marker. As in GlobalZPResumeInfoFullText, only a null result takes the
            // default 0; other results go straight to int.Parse.
            if (FullTextAll == -1)
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='FullTextAll'";
                Object obj = myData.ExecuteScalar(strSql);
                if (obj != null)
                {
                    FullTextAll = int.Parse(obj.ToString());
                }
                else
                {
                    FullTextAll = 0;
                }
            }
            return FullTextAll;
        }

        public static string GetSearchPhoneFlagParam()
        {
            // Reads SearchPhoneFlag with the string "-1" marker and stores the trimmed text.
            // Missing or NULL becomes "0".
            if (_SearchPhoneFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='SearchPhoneFlag'";
                Object obj = myData.ExecuteScalar(strSql);
                if (!(System.Convert.IsDBNull(obj)) && obj != null)
                {
                    _SearchPhoneFlag = obj.ToString().Trim();
                }
                else
                {
                    _SearchPhoneFlag = "0";
                }
            }
            return _SearchPhoneFlag;
        }

        public static string GetLockAddtoProjectFlagParam()
        {
            // Same string-flag scheme for LockAddtoProjectFlag. The text is stored trimmed, so "
            // 1" and "1" are cached alike, while "01" stays "01".
            if (_LockAddtoProjectFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='LockAddtoProjectFlag'";
                Object obj = myData.ExecuteScalar(strSql);
                if (!(System.Convert.IsDBNull(obj)) && obj != null)
                {
                    _LockAddtoProjectFlag = obj.ToString().Trim();
                }
                else
                {
                    _LockAddtoProjectFlag = "0";
                }
            }
            return _LockAddtoProjectFlag;
        }

        public static string GetProofofflowFlagParam()
        {
            // Same string-flag scheme for ProofofflowFlag. A stored value of "-1" would equal the
            // marker and be read again on every call.
            if (_ProofofflowFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='ProofofflowFlag'";
                Object obj = myData.ExecuteScalar(strSql);
                if (!(System.Convert.IsDBNull(obj)) && obj != null)
                {
                    _ProofofflowFlag = obj.ToString().Trim();
                }
                else
                {
                    _ProofofflowFlag = "0";
                }
            }
            return _ProofofflowFlag;
        }

        public static int LockFlag1()
        {
            if (GlobalView._LockFlag1 == -1)
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select LockTime from LockTiemParams where Flag=1";
                Object obj = myData.ExecuteScalar(strSql);
                if (!(System.Convert.IsDBNull(obj)) && obj != null)
                {
                    GlobalView._LockFlag1 = int.Parse(obj.ToString());
                }
                else
                {
                    GlobalView._LockFlag1 = 0;
                }
            }
            return GlobalView._LockFlag1;
        }

        public static string GetCVAddProjectSendTSFlagParam()
        {
            // Reads the CVAddProjectSendTS parameter. The parameter name has no Flag suffix,
            // although the field and method names do.
            if (_CVAddProjectSendTSFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='CVAddProjectSendTS'";
                Object obj = myData.ExecuteScalar(strSql);
                if (!(System.Convert.IsDBNull(obj)) && obj != null)
                {
                    _CVAddProjectSendTSFlag = obj.ToString().Trim();
                }
                else
                {
                    _CVAddProjectSendTSFlag = "0";
                }
            }
            return _CVAddProjectSendTSFlag;
        }

        public static string GetOfferCVLockFlagParam()
        {
            // Same string-flag scheme for OfferCVLockFlag: the first usable read is cached, and
            // missing or NULL becomes "0".
            if (_OfferCVLockFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='OfferCVLockFlag'";
                Object obj = myData.ExecuteScalar(strSql);
                if (!(System.Convert.IsDBNull(obj)) && obj != null)
                {
                    _OfferCVLockFlag = obj.ToString().Trim();
                }
                else
                {
                    _OfferCVLockFlag = "0";
                }
            }
            return _OfferCVLockFlag;
        }

        public static string GetAllowRCAddToProRightFlagParam()
        {
            // Reads AllowRCAddToProRight, again without the Flag suffix in the parameter name. The
            // trimmed text is cached as it is.
            if (_AllowRCAddToProRightFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='AllowRCAddToProRight'";
                Object obj = myData.ExecuteScalar(strSql);
                if (!(System.Convert.IsDBNull(obj)) && obj != null)
                {
                    _AllowRCAddToProRightFlag = obj.ToString().Trim();
                }
                else
                {
                    _AllowRCAddToProRightFlag = "0";
                }
            }
            return _AllowRCAddToProRightFlag;
        }

        public static string GetProjectTJAndTTRightFlagParam()
        {
            // Same string-flag scheme for the ProjectTJAndTTRight parameter. The value is not
            // parsed, so non-numeric settings are returned as they are.
            if (_ProjectTJAndTTRightFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='ProjectTJAndTTRight'";
                Object obj = myData.ExecuteScalar(strSql);
                if (!(System.Convert.IsDBNull(obj)) && obj != null)
                {
                    _ProjectTJAndTTRightFlag = obj.ToString().Trim();
                }
                else
                {
                    _ProjectTJAndTTRightFlag = "0";
                }
            }
            return _ProjectTJAndTTRightFlag;
        }

        public static string GetProjectOperation1FlagParam()
        {
            // Reads ProjectOperation1. GetProjectOperation2FlagParam reads a separate parameter
            // into a separate field, so the two settings load independently.
            if (_ProjectOperation1Flag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='ProjectOperation1'";
                Object obj = myData.ExecuteScalar(strSql);
                if (!(System.Convert.IsDBNull(obj)) && obj != null)
                {
                    _ProjectOperation1Flag = obj.ToString().Trim();
                }
                else
                {
                    _ProjectOperation1Flag = "0";
                }
            }
            return _ProjectOperation1Flag;
        }

        public static string GetAssignOnboardFlagParam()
        {
            // Same string-flag scheme for AssignOnboardFlag, whose parameter name matches the
            // field name.
            if (_AssignOnboardFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='AssignOnboardFlag'";
                Object obj = myData.ExecuteScalar(strSql);
                if (!(System.Convert.IsDBNull(obj)) && obj != null)
                {
                    _AssignOnboardFlag = obj.ToString().Trim();
                }
                else
                {
                    _AssignOnboardFlag = "0";
                }
            }
            return _AssignOnboardFlag;
        }

        public static string GetAssignOfferFlagParam()
        {
            // Same string-flag scheme for AssignOfferFlag: trimmed text is cached, and missing or
            // NULL becomes "0".
            if (_AssignOfferFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='AssignOfferFlag'";
                Object obj = myData.ExecuteScalar(strSql);
                if (!(System.Convert.IsDBNull(obj)) && obj != null)
                {
                    _AssignOfferFlag = obj.ToString().Trim();
                }
                else
                {
                    _AssignOfferFlag = "0";
                }
            }
            return _AssignOfferFlag;
        }

        public static string GetInvoiceTipFlagParam()
        {
            // Same string-flag scheme for InvoiceTipFlag.
            if (_InvoiceTipFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='InvoiceTipFlag'";
                Object obj = myData.ExecuteScalar(strSql);
                if (!(System.Convert.IsDBNull(obj)) && obj != null)
                {
                    _InvoiceTipFlag = obj.ToString().Trim();
                }
                else
                {
                    _InvoiceTipFlag = "0";
                }
            }
            return _InvoiceTipFlag;
        }

        public static string GetOfferInterviewFlagParam()
        {
            // Same string-flag scheme for OfferInterviewFlag. Once a value is cached, later
            // changes in ySysParams are not seen through this method.
            if (_OfferInterviewFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='OfferInterviewFlag'";
                Object obj = myData.ExecuteScalar(strSql);
                if (!(System.Convert.IsDBNull(obj)) && obj != null)
                {
                    _OfferInterviewFlag = obj.ToString().Trim();
                }
                else
                {
                    _OfferInterviewFlag = "0";
                }
            }
            return _OfferInterviewFlag;
        }

        public static string GetInvoiceAnnexFlagParam()
        {
            // Same string-flag scheme for InvoiceAnnexFlag.
            if (_InvoiceAnnexFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='InvoiceAnnexFlag'";
                Object obj = myData.ExecuteScalar(strSql);
                if (!(System.Convert.IsDBNull(obj)) && obj != null)
                {
                    _InvoiceAnnexFlag = obj.ToString().Trim();
                }
                else
                {
                    _InvoiceAnnexFlag = "0";
                }
            }
            return _InvoiceAnnexFlag;
        }

        public static string GetOnboardInvoiceTSFlagParam()
        {
            // Same string-flag scheme for OnboardInvoiceTSFlag.
            if (_OnboardInvoiceTSFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='OnboardInvoiceTSFlag'";
                Object obj = myData.ExecuteScalar(strSql);
                if (!(System.Convert.IsDBNull(obj)) && obj != null)
                {
                    _OnboardInvoiceTSFlag = obj.ToString().Trim();
                }
                else
                {
                    _OnboardInvoiceTSFlag = "0";
                }
            }
            return _OnboardInvoiceTSFlag;
        }

        public static string GetPressMoneyTSFlagParam()
        {
            // Same string-flag scheme for PressMoneyTSFlag.
            if (_PressMoneyTSFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='PressMoneyTSFlag'";
                Object obj = myData.ExecuteScalar(strSql);
                if (!(System.Convert.IsDBNull(obj)) && obj != null)
                {
                    _PressMoneyTSFlag = obj.ToString().Trim();
                }
                else
                {
                    _PressMoneyTSFlag = "0";
                }
            }
            return _PressMoneyTSFlag;
        }

        public static string GetOfferFeeFlagParam()
        {
            // Same string-flag scheme for OfferFeeFlag. An empty stored string is cached as ""
            // rather than replaced by "0", since only null and DBNull take the default.
            if (_OfferFeeFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='OfferFeeFlag'";
                Object obj = myData.ExecuteScalar(strSql);
                if (!(System.Convert.IsDBNull(obj)) && obj != null)
                {
                    _OfferFeeFlag = obj.ToString().Trim();
                }
                else
                {
                    _OfferFeeFlag = "0";
                }
            }
            return _OfferFeeFlag;
        }

        public static string GetProjectOperation2FlagParam()
        {
            // Reads ProjectOperation2 into its own field, independent of ProjectOperation1.
            if (_ProjectOperation2Flag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='ProjectOperation2'";
                Object obj = myData.ExecuteScalar(strSql);
                if (!(System.Convert.IsDBNull(obj)) && obj != null)
                {
                    _ProjectOperation2Flag = obj.ToString().Trim();
                }
                else
                {
                    _ProjectOperation2Flag = "0";
                }
            }
            return _ProjectOperation2Flag;
        }

        public static string GetProjectRejectedRightFlagParam()
        {
            // Reads ProjectRejectedRight, whose parameter name lacks the Flag suffix.
            if (_ProjectRejectedRightFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='ProjectRejectedRight'";
                Object obj = myData.ExecuteScalar(strSql);
                if (!(System.Convert.IsDBNull(obj)) && obj != null)
                {
                    _ProjectRejectedRightFlag = obj.ToString().Trim();
                }
                else
                {
                    _ProjectRejectedRightFlag = "0";
                }
            }
            return _ProjectRejectedRightFlag;
        }

        public static string GetCVInProjectTSMCFlagParam()
        {
            // Reads CVInProjectTSMC, whose parameter name lacks the Flag suffix.
            if (_CVInProjectTSMCFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='CVInProjectTSMC'";
                Object obj = myData.ExecuteScalar(strSql);
                if (!(System.Convert.IsDBNull(obj)) && obj != null)
                {
                    _CVInProjectTSMCFlag = obj.ToString().Trim();
                }
                else
                {
                    _CVInProjectTSMCFlag = "0";
                }
            }
            return _CVInProjectTSMCFlag;
        }

        public static string GetAllCandidateShowFlagParam()
        {
            // Same string-flag scheme for AllCandidateShowFlag.
            if (_AllCandidateShowFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='AllCandidateShowFlag'";
                Object obj = myData.ExecuteScalar(strSql);
                if (!(System.Convert.IsDBNull(obj)) && obj != null)
                {
                    _AllCandidateShowFlag = obj.ToString().Trim();
                }
                else
                {
                    _AllCandidateShowFlag = "0";
                }
            }
            return _AllCandidateShowFlag;
        }

        public static string GetRCClassFlagParam()
        {
            // Same string-flag scheme for RCClassFlag.
            if (_RCClassFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='RCClassFlag'";
                Object obj = myData.ExecuteScalar(strSql);
                if (!(System.Convert.IsDBNull(obj)) && obj != null)
                {
                    _RCClassFlag = obj.ToString().Trim();
                }
                else
                {
                    _RCClassFlag = "0";
                }
            }
            return _RCClassFlag;
        }

        public static string GetTjTsCVCreUserFlagParam()
        {
            // Reads TjTsCVCreUser, whose parameter name lacks the Flag suffix.
            if (_TjTsCVCreUserFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='TjTsCVCreUser'";
                Object obj = myData.ExecuteScalar(strSql);
                if (!(System.Convert.IsDBNull(obj)) && obj != null)
                {
                    _TjTsCVCreUserFlag = obj.ToString().Trim();
                }
                else
                {
                    _TjTsCVCreUserFlag = "0";
                }
            }
            return _TjTsCVCreUserFlag;
        }

        public static string GetNewOfferTSAllFlagParam()
        {
            // Reads NewOfferTSAll, the last of the string flags, with the same "-1" marker and "0"
            // default.
            if (_NewOfferTSAllFlag == "-1")
            {
                LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='NewOfferTSAll'";
                Object obj = myData.ExecuteScalar(strSql);
                if (!(System.Convert.IsDBNull(obj)) && obj != null)
                {
                    _NewOfferTSAllFlag = obj.ToString().Trim();
                }
                else
                {
                    _NewOfferTSAllFlag = "0";
                }
            }
            return _NewOfferTSAllFlag;
        }

        /// <summary>
        /// 英文学历转中文学历
        /// </summary>
        /// <param name="strEnglish"></param>
        /// <returns></returns>
        public static string GetEducationChinese(string strEnglish)
        {
            // This starting value is overwritten on every path, because the final else blanks
            // anything not listed. Unknown input, including null, therefore gives an empty string.
            string strReturn = strEnglish;

            // Comparisons are exact and case-sensitive, so "bachelor" is blanked rather than
            // translated.
            if (strEnglish == "College")
            {
                strReturn = "大专";
            }
            else if (strEnglish == "Bachelor")
            {
                strReturn = "本科";
            }
            else if (strEnglish == "Master")
            {
                strReturn = "硕士";
            }
            else if (strEnglish == "Doctor")
            {
                strReturn = "博士";
            }
            else if (strEnglish == "MBA")
            {
                strReturn = "MBA";
            }
            else if (strEnglish == "College+MBA")
            {
                strReturn = "大专+MBA";
            }
            else if (strEnglish == "Bachelor+MBA")
            {
                strReturn = "本科+MBA";
            }
            else if (strEnglish == "Master+MBA")
            {
                strReturn = "硕士+MBA";
            }
            else if (strEnglish == "Doctor+MBA")
            {
                strReturn = "博士+MBA";
            }
            else if (strEnglish == "Postdoctoral")
            {
                strReturn = "博士后";
            }
            else if (strEnglish == "高中")
            {
                // Values already in Chinese map to themselves, so they survive the blanking else
                // below.
                strReturn = "高中";
            }
            else if (strEnglish == "初中")
            {
                strReturn = "初中";
            }
            else if (strEnglish == "职高")
            {
                strReturn = "职高";
            }
            else if (strEnglish == "大学肄业")
            {
                strReturn = "大学肄业";
            }
            else if (strEnglish == "中专")
            {
                strReturn = "中专";
            }
            else
            {
                // The empty result for anything unlisted is the difference from
                // GetEducationChineseMoreField, which returns such input unchanged.
                strReturn = "";
            }
            return strReturn;

        }
        /// <summary>
        /// 学历的转换专为linkedin程序，需要特殊处理。
        /// </summary>
        /// <param name="strEnglish"></param>
        /// <returns></returns>
        public static string GetEducationChineseForLinkedIn(string strEnglish)
        {
            string strReturn = strEnglish;
            // Substring checks come first and run in this order. So "College Degree" gives the
            // college label, and text containing several of these words takes the earliest one,
            // for example "Bachelor and Master" gives the bachelor label. IndexOf is
            // case-sensitive, so "Postdoctoral" does not contain "Doctor" and reaches its own
            // exact branch. A null argument throws NullReferenceException here.
            if (strEnglish.IndexOf("College") >= 0)
            {
                strReturn = "大专";
            }
            else if (strEnglish.IndexOf("Bachelor")>=0)
            {
                strReturn = "本科";
            }
            else if (strEnglish.IndexOf("Master") >= 0)
            {
                strReturn = "硕士";
            }
            else if (strEnglish.IndexOf("Doctor") >= 0)
            {
                strReturn = "博士";
            }
            else if (strEnglish == "MBA")
            {
                strReturn = "MBA";
            }
            else if (strEnglish == "College+MBA")
            {
                strReturn = "大专+MBA";
            }
            else if (strEnglish == "Bachelor+MBA")
            {
                strReturn = "本科+MBA";
            }
            else if (strEnglish == "Master+MBA")
            {
                strReturn = "硕士+MBA";
            }
            else if (strEnglish == "Doctor+MBA")
            {
                strReturn = "博士+MBA";
            }
            else if (strEnglish == "Postdoctoral")
            {
                strReturn = "博士后";
            }
            else if (strEnglish == "高中")
            {
                strReturn = "高中";
            }
            else if (strEnglish == "初中")
            {
                strReturn = "初中";
            }
            else if (strEnglish == "职高")
            {
                strReturn = "职高";
            }
            else if (strEnglish == "大学肄业")
            {
                strReturn = "大学肄业";
            }
            else if (strEnglish == "中专")
            {
                strReturn = "中专";
            }
            else
            {
                // Text that contains none of the four words and matches no exact value is blanked,
                // as in GetEducationChinese.
                strReturn = "";
            }
            return strReturn;
    }
        /// <summary>
        /// 英文学历转中文学历 多个供查询时候用
        /// </summary>
        /// <param name="strEnglish"></param>
        /// <returns></returns>
        public static string GetEducationChineseMoreField(string strEnglish)
        {
            // Same table as GetEducationChinese but with no final else. Input it does not
            // recognise, and null, is returned unchanged instead of being blanked.
            string strReturn = strEnglish;

            if (strEnglish == "College")
            {
                strReturn = "大专";
            }
            else if (strEnglish == "Bachelor")
            {
                strReturn = "本科";
            }
            else if (strEnglish == "Master")
            {
                strReturn = "硕士";
            }
            else if (strEnglish == "Doctor")
            {
                strReturn = "博士";
            }
            else if (strEnglish == "MBA")
            {
                strReturn = "MBA";
            }
            else if (strEnglish == "College+MBA")
            {
                strReturn = "大专+MBA";
            }
            else if (strEnglish == "Bachelor+MBA")
            {
                strReturn = "本科+MBA";
            }
            else if (strEnglish == "Master+MBA")
            {
                strReturn = "硕士+MBA";
            }
            else if (strEnglish == "Doctor+MBA")
            {
                strReturn = "博士+MBA";
            }
            else if (strEnglish == "Postdoctoral")
            {
                strReturn = "博士后";
            }
            else if (strEnglish == "高中")
            {
                strReturn = "高中";
            }
            else if (strEnglish == "初中")
            {
                strReturn = "初中";
            }
            else if (strEnglish == "职高")
            {
                strReturn = "职高";
            }
            else if (strEnglish == "大学肄业")
            {
                strReturn = "大学肄业";
            }
            else if (strEnglish == "中专")
            {
                strReturn = "中专";
            }
            // For an unrecognised value this is still the original input.
            return strReturn;

        }

        /// <summary>
        /// 性别英文转换
        /// </summary>
        /// <param name="strChinese"></param>
        /// <returns></returns>
        public static string GetSexEnglish(string strChinese)
        {
            // Only the exact single-character Chinese values are converted. Anything else,
            // including values already in English, is returned unchanged.
            string strReturn = strChinese;
            if (strChinese == "男")
            {
                strReturn = "Male";
            }
            else if (strChinese == "女")
            {
                strReturn = "Female";
            }
            return strReturn;
        }

    }
}
