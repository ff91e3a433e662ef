/*
 * Handles user display settings and system-parameter checks for login and startup, each method
 * opening its own TDataAccess and running one or more SQL statements. SetUserConfig routes a
 * dynamic request to one of two updates that flip a flag column on the current user's A01 row. The
 * name-lookup methods turn A01 rows into id/name/text objects for a picker. GetInitInfo validates
 * strings from dataAccess.Method1 and Method2 and writes GlobalView.bIsLimited, strAllowModule,
 * MaxOnlineUsers and iRemainDays, so those static fields only reflect a check after it has run.
 */
using SelsaRio.Entity;
using LsDataAccess;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;

namespace SelsaRio.Logic
{
    public partial class UserLogic : BaseLogic
    {
        /// <summary>
        /// 用户设置
        /// </summary>
        public object SetUserConfig(dynamic data)
        {
            // The `as` cast yields null for a missing or non-string list, which falls to default;
            // every branch, "client" included, returns the same empty object.
            switch (data.list as String)
            {
                case "client":
                    break;

                case "candidate":
                    // The candidate setting is only written when key is "list" and a value is
                    // present, while shortlist passes data.value on without any check.
                    if (data.key != null && data.key == "list" && data.value != null)
                    {
                        ExeCandidateView(data.value);
                    }
                    break;

                case "shortlist":
                    ExeshortlistView(data.value);
                    break;

                default:
                    break;
            }

            return new Object();
        }

        /// <summary>
        /// The mapping is inverted: true writes '0' and false writes '1' into
        /// CandidateListViewFlag, only on the row whose A0188 equals user.UserID.
        /// </summary>
        private void ExeCandidateView(Boolean strValue)
        {
            TDataAccess da = new TDataAccess();
            String strSql = "";
            if (strValue)
            {
                strSql = "update A01 set CandidateListViewFlag='0' where A0188=" + user.UserID.ToString();
            }
            else {
                strSql = "update A01 set CandidateListViewFlag='1' where A0188=" + user.UserID.ToString();
            }
            da.ExecuteNonQuery(strSql);
        }

        /// <summary>
        /// Same inverted mapping as ExeCandidateView, applied to ShortlistViewFlag.
        /// </summary>
        private void ExeshortlistView(Boolean strKey)
        {
            TDataAccess da = new TDataAccess();
            String strSql = "";
            if (strKey)
            {
                strSql = "update A01 set ShortlistViewFlag='0' where A0188=" + user.UserID.ToString();
            }
            else
            {
                strSql = "update A01 set ShortlistViewFlag='1' where A0188=" + user.UserID.ToString();
            }
            da.ExecuteNonQuery(strSql);
        }

        /// <summary>
        /// 获取 用户A01表
        /// </summary>
        public List<Object> GetSimilarUserName(String name)
        {
            List<Object> noticelist = new List<Object>();
            DataView dvsg1 = GlobalView.GetGlobalA01OnWork();
            // Single quotes are doubled so the text stays one RowFilter literal, and it is matched
            // anywhere in A0101; "O'Neil" becomes A0101 like '%O''Neil%'. A null name throws at
            // Trim.
            dvsg1.RowFilter = "A0101 like '%" + name.Trim().Replace("'", "''") + "%'";
            foreach (DataRowView dr in dvsg1)
            {
                // name and text both carry A0101, and id needs A0188 to parse as an integer.
                var notice = new { id = int.Parse(dr["A0188"].ToString()), name = dr["A0101"].ToString(), text = dr["A0101"].ToString() };
                noticelist.Add(notice);
            }
            return noticelist;
        }

        /// <summary>
        /// 获取 未设置模板的用户
        /// </summary>
        public List<Object> GetNotKPISimilarUserName(String strYear, String strType)
        {
            List<Object> noticelist = new List<Object>();
            TDataAccess da = new TDataAccess();
            Int32 iYear;
            // A non-numeric year returns the empty list before any query runs.
            if (!Int32.TryParse(strYear, out iYear))
            {
                return noticelist;
            }
            string sql = "";
            // "leave" picks non-deleted rows with A0191='4' whose A0134 lies between one year ago
            // at 00:00:01 and today at 23:59:59; any other type picks rows with deleted=0 and
            // A0191='1', or A0188=-99, since AND binds tighter than OR.
            if (strType != null && strType == "leave")
            {
                sql = "select A0188,A0101 from A01 where  (A0134 is not null and A0134 between '" +
                    System.DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd 00:00:01") + "' and '" + System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and A0191='4' and Deleted=0) and (";
                // Either branch drops users already listed in KeyKPIMoney1 for the parsed year.
                sql += "A0188 not in (select A0188 from KeyKPIMoney1 where YearID=" + iYear.ToString() + "))";
            }
            else
            {
                sql = "select A0188,A0101 from A01 where  (deleted=0 and A0191='1' or A0188=-99) and (";
                sql += "A0188 not in (select A0188 from KeyKPIMoney1 where YearID=" + iYear.ToString() + "))";
            }
            DataView dvsg1 = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
            foreach (DataRowView dr in dvsg1)
            {
                var notice = new { id = int.Parse(dr["A0188"].ToString()), name = dr["A0101"].ToString(), text = dr["A0101"].ToString() };
                noticelist.Add(notice);
            }
            return noticelist;
        }

        /// <summary>
        /// GetInitInfo1
        /// </summary>
        public Boolean GetInitInfo1()
        {
            TDataAccess dataAccess = new TDataAccess();
            String strSQL = "";

            strSQL = "select ParamValue from ysysparams where paramname='WEBCONFIG'";
            Object objResult1 = dataAccess.ExecuteScalar(strSQL);
            // Returns true only when the WEBCONFIG ParamValue is exactly "1" and, from a second
            // query, its ParamLabel is longer than five characters.
            if ((!Convert.IsDBNull(objResult1)) && (objResult1 != null) && (objResult1.ToString() == "1"))
            {
                strSQL = "select ParamLabel from ysysparams where paramname='WEBCONFIG'";
                objResult1 = dataAccess.ExecuteScalar(strSQL);
                if ((!Convert.IsDBNull(objResult1)) && (objResult1 != null) && (objResult1.ToString().Length > 5))
                {
                    return true;
                }
            }

            return false;
        }

        public Int32 LoginSMSFlag()
        {
            try
            {
                TDataAccess dataAccess = new TDataAccess();
                String strSQL = "";

                strSQL = "select ParamValue from ySysParams  where ParamName='LoginSMSCodeFlag'";
                object strParamValue = dataAccess.ExecuteScalar(strSQL);
                // A missing row or NULL value counts as 0, and the catch below also turns a
                // non-numeric value or a query failure into 0.
                if (Convert.IsDBNull(strParamValue) || (strParamValue == null))
                {
                    strParamValue = "0";
                }

                return Int32.Parse(strParamValue.ToString());
            }
            catch (Exception ex)
            {
                return 0;
            }

        }

        public Int32 LoginAppSMSFlag()
        {
            try
            {
                TDataAccess dataAccess = new TDataAccess();
                String strSQL = "";

                strSQL = "select ParamValue from ySysParams  where ParamName='APPLoginSMSFlag'";
                object strParamValue = dataAccess.ExecuteScalar(strSQL);
                // Same handling as LoginSMSFlag, for the APPLoginSMSFlag parameter.
                if (Convert.IsDBNull(strParamValue) || (strParamValue == null))
                {
                    strParamValue = "0";
                }

                return Int32.Parse(strParamValue.ToString());
            }
            catch (Exception ex)
            {
                return 0;
            }

        }
        public Boolean GetInitInfoGuid()
        {
            TDataAccess dataAccess = new TDataAccess();
            String strSQL = "";

            // isnull turns a NULL editformat into an empty string, so blank, missing and NULL all
            // give false below.
            strSQL = "select isnull(editformat,'') editformat from ysysparams where paramname='SystemGUID'";
            object strParamValue = dataAccess.ExecuteScalar(strSQL);
            if (Convert.IsDBNull(strParamValue) || strParamValue == null || strParamValue.ToString().Trim() == "")
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// GetInitInfo
        /// </summary>
        public Boolean GetInitInfo(Boolean blJob)
        {
            try
            {
                TDataAccess dataAccess = new TDataAccess();
                
                String strSQL = "";

                #region ***加载文件 授权日期***

                String strTmpInfo1 = "";
                Int32 iTemp1 = -1;
                // A Method4 result below zero fails; zero marks the install as limited and a
                // positive value as unlimited.
                strTmpInfo1 = dataAccess.Method1();
                iTemp1 = dataAccess.Method4(strTmpInfo1);
                if (iTemp1 < 0)
                {
                    GlobalView.MaxOnlineUsers = 0;
                    return false;
                }
                if (iTemp1 == 0)
                {
                    GlobalView.bIsLimited = true;
                }
                else
                {
                    GlobalView.bIsLimited = false;
                }

                #endregion

                #region ***模块验证 用户数***
                strTmpInfo1 = dataAccess.Method2();
                // Every failure path in this method sets MaxOnlineUsers to 0 before returning
                // false; a string shorter than the indexes used below throws and reaches the outer
                // catch the same way.
                if ((strTmpInfo1[0] != 'L') && (strTmpInfo1[0] != 'N'))
                {
                    GlobalView.MaxOnlineUsers = 0;
                    return false;
                }
                GlobalView.strAllowModule = "";
                for (int index = 0; index < 30; index++)
                {
                    // Character index+1 is compared with the same position in strValid and
                    // strNotValid, building a 30-character '1'/'0' string; if character 1 equals
                    // strValid[0], strAllowModule starts with "1". A character matching neither
                    // fails.
                    if (strTmpInfo1[index + 1] == GlobalView.strValid[index])
                    {
                        GlobalView.strAllowModule = GlobalView.strAllowModule + "1";
                    }
                    else if (strTmpInfo1[index + 1] == GlobalView.strNotValid[index])
                    {
                        GlobalView.strAllowModule = GlobalView.strAllowModule + "0";
                    }
                    else
                    {
                        GlobalView.MaxOnlineUsers = 0;
                        return false;
                    }
                }
                //允许人员数
                try
                {
                    // Characters 31 to 35 give the allowed user count, so "00050" gives 50.
                    GlobalView.MaxOnlineUsers = Int32.Parse(strTmpInfo1.Substring(31, 5));
                }
                catch
                {
                    GlobalView.MaxOnlineUsers = 0;
                    return false;
                }
                Int32 iEmpCount = 0;

                if (blJob)
                {
                    #region 检查人员数
                    try
                    {
                        // Counts non-deleted rows whose A0191 is '1' or NULL; the limit compared
                        // is TDataAccess.MaxOnlineUsers when it is non-zero, otherwise the count
                        // parsed above.
                        strSQL = "select count(1) from a01 where isnull(a0191,'1')='1' and isnull(deleted,0)=0";
                        iEmpCount = Int32.Parse(dataAccess.ExecuteScalar(strSQL).ToString());

                        if (TDataAccess.MaxOnlineUsers != 0)
                        {
                            if (iEmpCount > TDataAccess.MaxOnlineUsers)
                            {
                                GlobalView.MaxOnlineUsers = 0;
                                return false;
                            }
                        }
                        else
                        {
                            if (iEmpCount > GlobalView.MaxOnlineUsers)
                            {
                                GlobalView.MaxOnlineUsers = 0;
                                return false;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        GlobalView.MaxOnlineUsers = 0;
                        return false;
                    }
                    #endregion

                }

                // A count below 1 fails; an unlimited install returns true here and skips the
                // expiry checks below.
                if (GlobalView.MaxOnlineUsers < 1)
                {
                    GlobalView.MaxOnlineUsers = 0;
                    return false;
                }
                if (GlobalView.bIsLimited == false)
                {
                    return true;
                }
                #endregion

                #region 检查是否已经超过带限制期限
                try
                {
                    strSQL = "select ParamValue from ySysParams where ParamName='TestEndFlag'";
                    object objResult1 = dataAccess.ExecuteScalar(strSQL);
                    // A missing row or a value of "1" stops the check; exceptions from this query
                    // are ignored and the check continues.
                    if ((objResult1 == null) || (objResult1.ToString().Trim() == "1"))
                    {
                        GlobalView.MaxOnlineUsers = 0;
                        return false;
                    }
                }
                catch (Exception ex)
                {
                }
                #endregion

                #region 检查是否需要马上停止运行
                DateTime objLMDate;

                Int32 iTemp = 0;
                try
                {
                    // Characters 36 to 39 are a day offset from the fixed base date, so "0120"
                    // gives the base date plus 120 days.
                    iTemp = Int32.Parse(strTmpInfo1.Substring(36, 4));
                    objLMDate = new DateTime(2004, 1, 15);
                    objLMDate = objLMDate.AddDays(iTemp);
                }
                catch (Exception ex)
                {
                    GlobalView.MaxOnlineUsers = 0;
                    return false;
                }

                // The current time comes from the database server's getdate(), not the local
                // clock. If iLimiteDays is 30 and 10 days have passed, iRemainDays is 20.
                DateTime dtNow = (DateTime)dataAccess.ExecuteScalar("select getdate() ");
                TimeSpan objSpan = dtNow - objLMDate;
                GlobalView.iRemainDays = GlobalView.iLimiteDays - objSpan.Days;

                // Outside 1 to 30 days, TestEndFlag is set to '1', so later calls stop at the
                // TestEndFlag check above even before reaching this date arithmetic.
                if ((GlobalView.iRemainDays > 30) || (GlobalView.iRemainDays < 1))
                {
                    strSQL = "update ySysParams set ParamValue='1' where ParamName='TestEndFlag'";
                    dataAccess.ExecuteNonQuery(strSQL);
                    GlobalView.MaxOnlineUsers = 0;
                    return false;
                }
                #endregion

                return true;
            }
            catch (Exception ex)
            {
                GlobalView.MaxOnlineUsers = 0;
                return false;
            }
        }
    }
}
