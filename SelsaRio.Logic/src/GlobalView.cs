/*
 * Resolves codes and display names for several lookup tables and fixed status lists, and runs a
 * few small scalar queries and one batch write. Each table cache is a static DataView that is
 * filled from its table on first use. Later calls set RowFilter on that shared view and read the
 * first matching row. Except for the A01 and B01 views, a filter set by one call stays on the view
 * until the next call on that view replaces it. Only the two city lookups hold GlobalCityLock
 * around load, filter and read. The fixed mappings are if/switch chains, and the scalar helpers
 * turn both null and DBNull results into "".
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 本地全局数据缓存
    /// </summary>
    internal partial class GlobalView
    {
        /// <summary>
        /// 城市表缓存
        /// </summary>
        private static DataView GlobalCityDataView = null;
        /// <summary>
        /// 城市表缓存同步对象
        /// </summary>
        private static readonly object GlobalCityLock = new object();
        /// <summary>
        /// 学历表缓存
        /// </summary>
        private static DataView GlobalXueLiDataView = null;
        /// <summary>
        /// 人才渠道统计时间缓存
        /// </summary>
        public static  DateTime GlobalPipelineTJTime;
        /// <summary>
        /// 行业表缓存
        /// </summary>
        private static DataView GlobalIndustryDataView = null;
        /// <summary>
        /// 行业表整数值缓存
        /// </summary>
        private static DataView GlobalIndustryIntDataView = null;
        /// <summary>
        /// 职能表缓存
        /// </summary>
        private static DataView GlobalFunctionDataView = null;
        /// <summary>
        /// 职能表整数缓存
        /// </summary>
        private static DataView GlobalFunctionIntDataView = null;
        #region 通过BM获取MC[本地数据全局变量缓存]
        /// <summary>
        ///10通过BM获取MC[城市表]
        /// </summary>
        /// <returns></returns>
        public static string GetGlobalCityMC(string strBM)
        {
            // The catch turns every failure into "". That covers a null strBM, whose Trim throws,
            // and any error while loading or filtering.
            try
            {
                // Blank or whitespace-only input returns "" without touching the cache or the
                // database.
                if (strBM.Trim() == "")
                {
                    return "";
                }
                else
                lock (GlobalCityLock)
                {
                    // Inside the lock, the first call from either city method loads every
                    // BM0000/MC0000 row of BM_AB. The view is never refreshed after that, so rows
                    // added to the table later are not seen until the process restarts.
                    if (GlobalCityDataView == null)
                    {
                        LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
                        string strSql = "";
                        strSql = "select BM0000,MC0000 from BM_AB";
                        DataSet ds = da.ExecuteWithQuery(strSql);
                        GlobalCityDataView = ds.Tables[0].DefaultView;
                    }
                    // The code is quoted as a string literal in the filter. The filter stays on
                    // the shared view after return, and GetGlobalCityBM replaces it with a name
                    // filter on its next call.
                    GlobalCityDataView.RowFilter = "BM0000='" + strBM + "'";
                    if (GlobalCityDataView.Count > 0)
                    {
                        // Only the first matching row is used. For example, "12" with a row whose
                        // BM0000 is 12 returns that row's MC0000, and no match returns "".
                        return GlobalCityDataView[0]["MC0000"].ToString();
                    }
                    else
                    {
                        return "";
                    }
                }
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        ///多城市转BM数字 
        /// </summary>
        /// <param name="strMCList"></param>
        /// <returns></returns>
        public static string CityMCListToBMList(string strMCList)
        {
            // Matching codes are appended here, each followed by a comma. The last comma is
            // removed at the end.
            string strOut = "";
           
            // Trim first, then turn every separator the input may use into a comma so a single
            // Split handles mixed lists. These are the ASCII and full-width semicolons, spaces,
            // the enumeration comma, three dash forms, two tildes and the full-width full stop. A
            // null argument throws here, because nothing in this method catches it.
            strMCList = strMCList.Trim();
            strMCList = strMCList.Replace(";", ",");
            strMCList = strMCList.Replace(" ", ",");
            strMCList = strMCList.Replace("、", ",");
            strMCList = strMCList.Replace("；", ",");
            strMCList = strMCList.Replace("-", ",");
            strMCList = strMCList.Replace("—", ",");
            strMCList = strMCList.Replace("–", ",");
            strMCList = strMCList.Replace("～", ",");
            strMCList = strMCList.Replace("．", ",");
            strMCList = strMCList.Replace("~", ",");

            // Consecutive separators produce empty segments, and the Trim check skips them.
            foreach (string str in strMCList.Split(','))
            {
                if (str.Trim() != "")
                {
                    // GetGlobalCityBM returns 0 both when a name is missing and when the lookup
                    // fails. That is why "0" is filtered out next and unknown names are dropped
                    // silently.
                    string strBM = GetGlobalCityBM(str).ToString();
                    if ((strBM.Trim() != "") && (strBM != "0"))
                    {
                        strOut = strOut + strBM + ",";
                    }
                }
            }
            
            // Trace: "北京; 上海" becomes "北京,,上海". If the two names map to 1 and 2, the loop builds
            // "1,2,", and this step cuts it to "1,2". If no name matches, "" is returned.
            if (strOut.Trim() != "")
            {
                strOut = strOut.Substring(0, strOut.Length - 1);
            }
            return strOut;
        }
        /// <summary>
        ///多城市BM转名称
        /// </summary>
        /// <param name="strMCList"></param>
        /// <returns></returns>
        public static string CityBMListToMCList(string strMCList)
        {
            // This is the reverse of CityMCListToBMList and uses the same separator handling. Each
            // item is looked up as a BM0000 value.
            string strOut = "";

            // The separator normalisation matches the name-to-code direction, so lists written
            // with any of these separators split the same way.
            strMCList = strMCList.Trim();
            strMCList = strMCList.Replace(";", ",");
            strMCList = strMCList.Replace(" ", ",");
            strMCList = strMCList.Replace("、", ",");
            strMCList = strMCList.Replace("；", ",");
            strMCList = strMCList.Replace("-", ",");
            strMCList = strMCList.Replace("—", ",");
            strMCList = strMCList.Replace("–", ",");
            strMCList = strMCList.Replace("～", ",");
            strMCList = strMCList.Replace("．", ",");
            strMCList = strMCList.Replace("~", ",");

            foreach (string str in strMCList.Split(','))
            {
                if (str.Trim() != "")
                {
                    // GetGlobalCityMC returns "" for unknown or blank codes. Those items are
                    // dropped, as is any name that is literally "0".
                    string strMC = GetGlobalCityMC(str).ToString();
                    if ((strMC.Trim() != "") && (strMC != "0"))
                    {
                        strOut = strOut + strMC + ",";
                    }
                }
            }

            // Trace: "1;2" splits into "1" and "2". If both codes exist, their names come back
            // joined by a single comma with no trailing comma.
            if (strOut.Trim() != "")
            {
                strOut = strOut.Substring(0, strOut.Length - 1);
            }
            return strOut;
        }
        /// <summary>
        ///通过MC获取BM[城市表]
        /// </summary>
        /// <param name="strMC"></param>
        /// <returns></returns>
        public static int GetGlobalCityBM(string strMC)
        {
            // The catch makes every failure return 0, so callers cannot tell a failure from a
            // missing name.
            try
            {
                // Blank input returns 0 without loading the cache.
                if (strMC.Trim() == "")
                {
                    return 0;
                }
                else
                lock (GlobalCityLock)
                {
                    // The two-character input "黑龙" is widened to "黑龙江" before matching, so that
                    // short form finds the full-name row.
                    if (strMC == "黑龙")
                    {
                        strMC = "黑龙江";
                    }
                    // This is the same cached view and the same BM_AB load as GetGlobalCityMC.
                    // Whichever city method runs first fills it.
                    if (GlobalCityDataView == null)
                    {
                        LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
                        string strSql = "";
                        strSql = "select BM0000,MC0000 from BM_AB";
                        DataSet ds = da.ExecuteWithQuery(strSql);
                        GlobalCityDataView = ds.Tables[0].DefaultView;
                    }
                    // Names longer than 50 characters are cut to their first 48. A 60-character
                    // name becomes 48 characters, while names of 49 or 50 characters are kept
                    // whole.
                    if (strMC.Length > 50)
                    {
                        strMC = strMC.Substring(0, 48);
                    }
                    // The name must match MC0000 exactly. This filter stays on the shared city
                    // view until the next city lookup.
                    GlobalCityDataView.RowFilter = "MC0000='" + strMC + "'";
                    if (GlobalCityDataView.Count > 0)
                    {
                        // int.Parse on BM0000 throws for a non-integer or out-of-range code, and
                        // the catch then returns 0.
                        return int.Parse(GlobalCityDataView[0]["BM0000"].ToString());
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }
        /// <summary>
        ///11通过MC获取BM[学历表]
        /// </summary>
        /// <returns></returns>
        public static string GetGlobalXueLiBM(string strMC)
        {
            // All errors return the string "0". That is also the not-found value.
            try
            {
                // Blank input returns "0" as a string, unlike the city version's int 0.
                if (strMC.Trim() == "")
                {
                    return "0";
                }
                else
                {
                    // The same "黑龙" widening as the city lookup is applied here before searching
                    // BM_AM.
                    if( strMC == "黑龙" )
                    {
                           strMC = "黑龙江";
                    }
                    // BM_AM is loaded once into GlobalXueLiDataView. No lock is taken around the
                    // load or the filter.
                    if (GlobalXueLiDataView == null)
                    {
                        LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
                        string strSql = "";
                        strSql = "select BM0000,MC0000 from BM_AM";
                        DataSet ds = da.ExecuteWithQuery(strSql);
                        GlobalXueLiDataView = ds.Tables[0].DefaultView;
                    }
                    // Names longer than three characters keep only their first two. A
                    // four-character name is matched by its first two characters, and a
                    // three-character name is left whole.
                    if (strMC.Length > 3)
                    {
                        strMC = strMC.Substring(0, 2);
                    }
                    // This is an exact MC0000 match on the possibly shortened name. The first
                    // row's BM0000 is returned as text.
                    GlobalXueLiDataView.RowFilter = "MC0000='" + strMC + "'";
                    if (GlobalXueLiDataView.Count > 0)
                    {
                        return GlobalXueLiDataView[0]["BM0000"].ToString();
                    }
                    else
                    {
                        return "0";
                    }
                }
            }
            catch (Exception)
            {
                return "0";
            }
        }


        
        /// <summary>
        /// 编辑项目进度权限分配
        /// </summary>
        /// <param name="PID"></param>
        /// <param name="CCOrRID"></param>
        /// <param name="strFID"></param>
        /// <param name="strTSTimeParamsFlag"></param>
        /// <param name="strIVTime"></param>
        /// <param name="UserID"></param>
        public static void UpdatePayTS(string PID, string CCOrRID, string strFID, string strTSTimeParamsFlag, string strIVTime, int UserID)
        {
            // lCheckValue only receives the parse results. The four text ids must each parse as a
            // long.
            long lCheckValue;
            // If any of the four fails to parse, the method returns without running any SQL. The
            // values that pass are placed into the SQL text as bare numbers.
            if (!long.TryParse(PID, out lCheckValue) || !long.TryParse(CCOrRID, out lCheckValue) || !long.TryParse(strFID, out lCheckValue) || !long.TryParse(strTSTimeParamsFlag, out lCheckValue))
            {
                return;
            }
            // Single quotes are doubled because strIVTime goes inside a quoted SQL literal. A null
            // strIVTime becomes empty text in that literal.
            if (strIVTime != null)
            {
                strIVTime = strIVTime.Replace("'", "''");
            }
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string strSql = "";
            string strBLSQL = "";
            // The batch starts by deleting existing ProjectTS rows for this StepFlag and FID.
            // Running the method again replaces the step's rows instead of adding duplicates.
            strBLSQL = " delete from ProjectTS where StepFlag=" + strTSTimeParamsFlag + " and FID=" + strFID;
            // The TSTiemParams row for this flag supplies the hour offsets TSTime1 to TSTime5.
            strSql = "select * from TSTiemParams where Flag=" + strTSTimeParamsFlag;
            DataView dvTSTiemParams = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;
            // The current user's TSA0188Params row supplies the user ids for slots 2 to 5. isnull
            // turns a missing id into -1, and the checks below treat -1 as an empty slot. A0188_1
            // is selected but not used.
            strSql = "select isnull(A0188_1,-1) A0188_1,isnull(A0188_2,-1) A0188_2,isnull(A0188_3,-1) A0188_3,isnull(A0188_4,-1) A0188_4,isnull(A0188_5,-1) A0188_5 from TSA0188Params where A0188=" + UserID.ToString();
            DataView dvTSA0188 = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;
            // Slot 1 always targets UserID and needs no TSA0188Params row. It is skipped only when
            // TSTime1 is "0". If TSTime1 is 24, TSDate is strIVTime plus 24 hours.
            if ((dvTSTiemParams.Count > 0) && (dvTSTiemParams[0]["TSTime1"].ToString().Trim() != "0"))
            {
                strBLSQL = strBLSQL + " insert into ProjectTS (PID,RID,RA0101,TSFlag,TSA0188,TSDate,StepFlag,CreUser,CreTime,FID) values (" + PID.ToString() + "," + CCOrRID.ToString() + ",'',0," + UserID.ToString() + ",dateadd(hour," + dvTSTiemParams[0]["TSTime1"].ToString().Trim() + ",'" + strIVTime + "')," + strTSTimeParamsFlag + "," + UserID.ToString() + ",getdate()," + strFID + ") ";
            }

            // Slots 2 to 5 need both parameter rows. Without a TSA0188Params row for this user,
            // only the slot 1 insert can be added.
            if ((dvTSTiemParams.Count > 0) && (dvTSA0188.Count > 0))
            {
                // Each slot k inserts one row for the id in A0188_k, offset by TSTime_k hours. The
                // slot is skipped when the offset is "0" or the id is -1. For example, TSTime2=48
                // and A0188_2=15 give a row for 15 at strIVTime plus 48 hours, still created by
                // UserID.
                if ((dvTSTiemParams[0]["TSTime2"].ToString().Trim() != "0") && (dvTSA0188[0]["A0188_2"].ToString().Trim() != "-1") )
                {
                    strBLSQL = strBLSQL + " insert into ProjectTS (PID,RID,RA0101,TSFlag,TSA0188,TSDate,StepFlag,CreUser,CreTime,FID) values (" + PID.ToString() + "," + CCOrRID.ToString() + ",'',0," + dvTSA0188[0]["A0188_2"].ToString() + ",dateadd(hour," + dvTSTiemParams[0]["TSTime2"].ToString().Trim() + ",'" + strIVTime + "')," + strTSTimeParamsFlag + "," + UserID.ToString() + ",getdate()," + strFID + ") ";
                }
                if ((dvTSTiemParams[0]["TSTime3"].ToString().Trim() != "0") && (dvTSA0188[0]["A0188_3"].ToString().Trim() != "-1"))
                {
                    strBLSQL = strBLSQL + " insert into ProjectTS (PID,RID,RA0101,TSFlag,TSA0188,TSDate,StepFlag,CreUser,CreTime,FID) values (" + PID.ToString() + "," + CCOrRID.ToString() + ",'',0," + dvTSA0188[0]["A0188_3"].ToString() + ",dateadd(hour," + dvTSTiemParams[0]["TSTime3"].ToString().Trim() + ",'" + strIVTime + "')," + strTSTimeParamsFlag + "," + UserID.ToString() + ",getdate()," + strFID + ") ";
                }
                if ((dvTSTiemParams[0]["TSTime4"].ToString().Trim() != "0") && (dvTSA0188[0]["A0188_4"].ToString().Trim() != "-1"))
                {
                    strBLSQL = strBLSQL + " insert into ProjectTS (PID,RID,RA0101,TSFlag,TSA0188,TSDate,StepFlag,CreUser,CreTime,FID) values (" + PID.ToString() + "," + CCOrRID.ToString() + ",'',0," + dvTSA0188[0]["A0188_4"].ToString() + ",dateadd(hour," + dvTSTiemParams[0]["TSTime4"].ToString().Trim() + ",'" + strIVTime + "')," + strTSTimeParamsFlag + "," + UserID.ToString() + ",getdate()," + strFID + ") ";
                }
                if ((dvTSTiemParams[0]["TSTime5"].ToString().Trim() != "0") && (dvTSA0188[0]["A0188_5"].ToString().Trim() != "-1"))
                {
                    strBLSQL = strBLSQL + " insert into ProjectTS (PID,RID,RA0101,TSFlag,TSA0188,TSDate,StepFlag,CreUser,CreTime,FID) values (" + PID.ToString() + "," + CCOrRID.ToString() + ",'',0," + dvTSA0188[0]["A0188_5"].ToString() + ",dateadd(hour," + dvTSTiemParams[0]["TSTime5"].ToString().Trim() + ",'" + strIVTime + "')," + strTSTimeParamsFlag + "," + UserID.ToString() + ",getdate()," + strFID + ") ";
                }
            }
            // The delete and all inserts go in one call. If the flag has no TSTiemParams row, the
            // batch is only the delete, so the step's rows are just cleared.
            da.ExecuteNonQuery(strBLSQL);
        }        
        /// <summary>
        ///12通过BM获取MC[行业表]
        /// </summary>
        /// <returns></returns>
        public static string GetGlobalIndustryMC(string strBM)
        {
            // There is no try/catch here. A null strBM throws NullReferenceException to the
            // caller.
            if (strBM.Trim() == "")
            {
                return "";
            }
            else
            {
                // BM_A0203 is loaded once into GlobalIndustryDataView. GetGlobalIndustryMCSub and
                // GetGlobalIndustryBM use the same view, so any of the three can fill it.
                if (GlobalIndustryDataView == null)
                {
                    LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
                    string strSql = "";
                    strSql = "select BM0000,MC0000 from BM_A0203";
                    DataSet ds = da.ExecuteWithQuery(strSql);
                    GlobalIndustryDataView = ds.Tables[0].DefaultView;
                }
                // The code filter stays on the view. GetGlobalIndustryBM replaces it with a name
                // filter on its next call.
                GlobalIndustryDataView.RowFilter = "BM0000='" + strBM + "'";
                if (GlobalIndustryDataView.Count > 0)
                {
                    return GlobalIndustryDataView[0]["MC0000"].ToString();
                }
                else
                {
                    return "";
                }
            }
        }
        /// <summary>
        ///通过BM获取MC行业表[截取16个字符]
        /// </summary>
        /// <returns></returns>
        public static string GetGlobalIndustryMCSub(string strBM)
        {
            // Same lookup as GetGlobalIndustryMC on the same shared view. The only difference is
            // the length cap applied to the result.
            if (strBM.Trim() == "")
            {
                return "";
            }
            else
            {
                if (GlobalIndustryDataView == null)
                {
                    LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
                    string strSql = "";
                    strSql = "select BM0000,MC0000 from BM_A0203";
                    DataSet ds = da.ExecuteWithQuery(strSql);
                    GlobalIndustryDataView = ds.Tables[0].DefaultView;
                }
                GlobalIndustryDataView.RowFilter = "BM0000='" + strBM + "'";
                if (GlobalIndustryDataView.Count > 0)
                {
                    string strValue = GlobalIndustryDataView[0]["MC0000"].ToString();
                    // Names longer than 16 characters are cut to their first 16. A 20-character
                    // name returns 16 characters, and shorter names come back whole.
                    if (strValue.Length > 16)
                    {
                        strValue = strValue.Substring(0, 16);
                    }
                    return strValue;
                }
                else
                {
                    return "";
                }
            }
        }
        /// <summary>
        ///13通过BM获取MC[行业表]
        /// </summary>
        /// <returns></returns>
        public static string GetGlobalIndustryIntMC(string strBM)
        {
            // Same query as GetGlobalIndustryMC, but against a separate view that it shares only
            // with GetGlobalIndustryIntBM.
            if (strBM.Trim() == "")
            {
                return "";
            }
            else
            {
                // GlobalIndustryIntDataView is filled from its own query of BM_A0203. Its filters
                // never disturb GlobalIndustryDataView, and the reverse is also true.
                if (GlobalIndustryIntDataView == null)
                {
                    LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
                    string strSql = "";
                    strSql = "select BM0000,MC0000 from BM_A0203";
                    DataSet ds = da.ExecuteWithQuery(strSql);
                    GlobalIndustryIntDataView = ds.Tables[0].DefaultView;
                }
                GlobalIndustryIntDataView.RowFilter = "BM0000='" + strBM + "'";
                if (GlobalIndustryIntDataView.Count > 0)
                {
                    return GlobalIndustryIntDataView[0]["MC0000"].ToString();
                }
                else
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// 14通过MC获取BM[行业表]
        /// </summary>
        /// <param name="strMC"></param>
        /// <returns></returns>
        public static int GetGlobalIndustryIntBM(string strMC)
        {
            // Any failure returns 0, including a BM0000 that int.Parse rejects.
            try
            {
                if (strMC.Trim() == "")
                {
                    return 0;
                }
                else
                {
                    if (GlobalIndustryIntDataView == null)
                    {
                        LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
                        string strSql = "";
                        strSql = "select BM0000,MC0000 from BM_A0203";
                        DataSet ds = da.ExecuteWithQuery(strSql);
                        GlobalIndustryIntDataView = ds.Tables[0].DefaultView;
                    }
                    // The first attempt is an exact MC0000 match. The fallback below runs only
                    // when it finds nothing.
                    GlobalIndustryIntDataView.RowFilter = "MC0000='" + strMC + "'";
                    if (GlobalIndustryIntDataView.Count > 0)
                    {
                        return int.Parse(GlobalIndustryIntDataView[0]["BM0000"].ToString());
                    }
                    else //如果还找不到，看是否在‘/‘后有更多的说明，是则重试
                    {
                        // Trace: "软件/互联网" has no exact row, so the text before "/" ("软件") is
                        // searched with like '%软件%' and the first matching row's code is parsed.
                        // When "/" is first (index 0) or absent, 0 is returned. The like filter
                        // then stays on the view.
                        int i= strMC.IndexOf("/");
                        if (i > 0)
                        {
                            strMC = strMC.Substring(0, i);
                            GlobalIndustryIntDataView.RowFilter = "MC0000 like '%" + strMC  + "%'";
                            if (GlobalIndustryIntDataView.Count > 0)
                            {
                                return int.Parse(GlobalIndustryIntDataView[0]["BM0000"].ToString());
                            }
                        }
                        return 0;
                    }
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }
        /// <summary>
        ///15通过MC获取BM[行业表]
        /// </summary>
        /// <param name="strMC"></param>
        /// <returns></returns>
        public static string GetGlobalIndustryBM(string strMC)
        {
            // This is the string-returning twin of GetGlobalIndustryIntBM and works on
            // GlobalIndustryDataView. Misses and errors both give "0".
            try
            {
                if (strMC.Trim() == "")
                {
                    return "0";
                }
                else
                {
                    if (GlobalIndustryDataView == null)
                    {
                        LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
                        string strSql = "";
                        strSql = "select BM0000,MC0000 from BM_A0203";
                        DataSet ds = da.ExecuteWithQuery(strSql);
                        GlobalIndustryDataView = ds.Tables[0].DefaultView;
                    }
                    GlobalIndustryDataView.RowFilter = "MC0000='" + strMC + "'";
                    if (GlobalIndustryDataView.Count > 0)
                    {
                        return GlobalIndustryDataView[0]["BM0000"].ToString();
                    }
                    else //如果还找不到，看是否在‘/‘后有更多的说明，是则重试
                    {
                        // Same fallback as the int version: the text before the first "/" is
                        // searched with a contains match. A slash at index 0 or no slash goes
                        // straight to "0".
                        int i = strMC.IndexOf("/");
                        if (i > 0)
                        {
                            strMC = strMC.Substring(0, i);
                            GlobalIndustryDataView.RowFilter = "MC0000 like '%" + strMC + "%'";
                            if (GlobalIndustryDataView.Count > 0)
                            {
                                return GlobalIndustryDataView[0]["BM0000"].ToString();
                            }
                        }
                        return "0";
                    }
                }
            }
            catch (Exception)
            {
                return "0";
            }
        }

        /// <summary>
        ///通过BM获取MC[项目等级]
        /// </summary>
        /// <returns></returns>
        public static string GetProjectPOrderToMC(string strBM)
        {
            // Only "5", "3" and "1" have names. Any other value, including "2", "4" and null,
            // gives "".
            if (strBM == "5")
            {
                return "高";
            }
            else if (strBM == "3")
            {
                return "中";
            }
            else if (strBM == "1")
            {
                return "低";
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        ///16通过BM获取MC[职能表]
        /// </summary>
        /// <returns></returns>
        public static string GetGlobalFunctionMC(string strBM)
        {
            if (strBM.Trim() == "")
            {
                return "";
            }
            else
            {
                // BM_WorkType is loaded once into GlobalFunctionDataView, shared with
                // GetGlobalFunctionStringBM. Unlike GetGlobalFunctionIntMC, the code is not
                // checked for being numeric before filtering.
                if (GlobalFunctionDataView == null)
                {
                    LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
                    string strSql = "";
                    strSql = "select BM0000,MC0000 from BM_WorkType";
                    DataSet ds = da.ExecuteWithQuery(strSql);
                    GlobalFunctionDataView = ds.Tables[0].DefaultView;
                }
                GlobalFunctionDataView.RowFilter = "BM0000='" + strBM + "'";
                if (GlobalFunctionDataView.Count > 0)
                {
                    return GlobalFunctionDataView[0]["MC0000"].ToString();
                }
                else
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// Maps English country or region names to Chinese display text by exact, case-sensitive
        /// match.
        /// </summary>
        public static string NationalityBMTOMC(string strBM)
        {
            try
            {
                // The input is the default result, so any unlisted name, including null, is
                // returned unchanged. "Other" is listed but also maps to itself.
                string strReturn = strBM;
                if (strBM == "China")
                {
                    strReturn = "中国";
                }
                else if (strBM == "Hong Kong")
                {
                    strReturn = "香港";
                }
                else if (strBM == "Taiwan")
                {
                    strReturn = "台湾";
                }
                else if (strBM == "Macao")
                {
                    strReturn = "澳门";
                }
                else if (strBM == "Singapore")
                {
                    strReturn = "新加坡";
                }
                else if (strBM == "Japan")
                {
                    strReturn = "日本";
                }
                else if (strBM == "USA")
                {
                    strReturn = "美国";
                }
                else if (strBM == "Netherlands")
                {
                    strReturn = "荷兰";
                }
                else if (strBM == "Germany")
                {
                    strReturn = "德国";
                }
                else if (strBM == "Australia")
                {
                    strReturn = "澳大利亚";
                }
                else if (strBM == "Canada")
                {
                    strReturn = "加拿大";
                }
                else if (strBM == "France")
                {
                    strReturn = "法国";
                }
                else if (strBM == "UK")
                {
                    strReturn = "英国";
                }
                else if (strBM == "India")
                {
                    strReturn = "印度";
                }
                else if (strBM == "Indonesia")
                {
                    strReturn = "印度尼西亚";
                }
                else if (strBM == "Malaysia")
                {
                    strReturn = "马来西亚";
                }
                else if (strBM == "Asia Pacific")
                {
                    strReturn = "亚太地区";
                }
                else if (strBM == "Europe")
                {
                    strReturn = "欧洲";
                }
                else if (strBM == "Other")
                {
                    strReturn = "Other";
                }
        
                return strReturn;
            }
            catch (Exception)
            {
                return "";
            }
        }


        /// <summary>
        ///17 通过BM获取MC[职能表]
        /// </summary>
        /// <returns></returns>
        public static string GetGlobalFunctionIntMC(string strBM)
        {
            // A null strBM throws from Trim, because this method has no catch.
            if (strBM.Trim() == "")
            {
                return "";
            }
            else
            {
                // GlobalFunctionIntDataView is a second cache of BM_WorkType, shared only with
                // GetGlobalFunctionIntBM.
                if (GlobalFunctionIntDataView == null)
                {
                    LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
                    string strSql = "";
                    strSql = "select BM0000,MC0000 from BM_WorkType";
                    DataSet ds = da.ExecuteWithQuery(strSql);
                    GlobalFunctionIntDataView = ds.Tables[0].DefaultView;
                }
                // Input that TWebShareData.IsNum rejects is replaced with "0". Such input can then
                // only match a row whose BM0000 is "0", otherwise "" is returned.
                if (!TWebShareData.IsNum(strBM))
                {
                    strBM = "0";
                }
                GlobalFunctionIntDataView.RowFilter = "BM0000='" + strBM + "'";
                if (GlobalFunctionIntDataView.Count > 0)
                {
                    return GlobalFunctionIntDataView[0]["MC0000"].ToString();
                }
                else
                {
                    return "";
                }
            }
        }
        /// <summary>
        ///18 通过MC获取BM[职能表]
        /// </summary>
        /// <param name="strMC"></param>
        /// <returns></returns>
        public static int GetGlobalFunctionIntBM(string strMC)
        {
            if (strMC.Trim() == "")
            {
                return 0;
            }
            else
            {
                if (GlobalFunctionIntDataView == null)
                {
                    LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
                    string strSql = "";
                    strSql = "select BM0000,MC0000 from BM_WorkType";
                    DataSet ds = da.ExecuteWithQuery(strSql);
                    GlobalFunctionIntDataView = ds.Tables[0].DefaultView;
                }
                // Apostrophes in the name are doubled so that names containing ' still form a
                // valid filter and match exactly.
                GlobalFunctionIntDataView.RowFilter = "MC0000='" + strMC.Replace("'", "''") + "'" ;
                if (GlobalFunctionIntDataView.Count > 0)
                {
                    string strResult = GlobalFunctionIntDataView[0]["BM0000"].ToString();
                    // Codes longer than nine characters after Trim return 0 without parsing. Any
                    // nine-digit number fits in an int, so "12345678" returns 12345678, while
                    // "1234567890" returns 0.
                    if (strResult.Trim().Length > 9)
                    {
                        return 0;
                    }
                    else
                    {
                        // There is no try/catch. A BM0000 of nine characters or fewer that is not
                        // an integer throws FormatException to the caller.
                        return int.Parse(GlobalFunctionIntDataView[0]["BM0000"].ToString());
                    }
                }
                else
                {
                    return 0;
                }
            }
        }
        /// <summary>
        ///19 通过MC获取BM[职能表]
        /// </summary>
        /// <param name="strMC"></param>
        /// <returns></returns>
        public static string GetGlobalFunctionStringBM(string strMC)
        {
            if (strMC.Trim() == "")
            {
                return "0";
            }
            else
            {
                if (GlobalFunctionDataView == null)
                {
                    LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
                    string strSql = "";
                    strSql = "select BM0000,MC0000 from BM_WorkType";
                    DataSet ds = da.ExecuteWithQuery(strSql);
                    GlobalFunctionDataView = ds.Tables[0].DefaultView;
                }
                // The name match is the same as in GetGlobalFunctionIntBM, but this one reads
                // GlobalFunctionDataView and returns BM0000 as raw text with no length check. A
                // miss returns "0".
                GlobalFunctionDataView.RowFilter = "MC0000='" + strMC.Replace("'", "''") + "'";
                if (GlobalFunctionDataView.Count > 0)
                {
                    return GlobalFunctionDataView[0]["BM0000"].ToString();
                }
                else
                {
                    return "0";
                }
            }
        }


        #endregion
        #region 文件夹类型编码与word书签第一个前缀的转换
        /// <summary>
        /// Word书签类型标志 转 数据库类型标志
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string TSTypeToexternal_type(string str)
        {
            string strReturn = "";
            // Several codes share one result: "5" and "7" give "candidate", and "23", "235" and
            // "238" give "invoice". "99" and any unlisted or null value give "".
            switch (str)
            {
                case "5":
                case "7":
                    strReturn = "candidate";
                    break;
                case "25":
                    strReturn = "joborder";
                    break;
                case "26":
                    strReturn = "client";
                    break;
                case "2":
                    strReturn = "keyconnect";
                    break;
                case "51":
                    strReturn = "lyts";
                    break;
                case "23":
                case "235":
                case "238":
                    strReturn = "invoice";
                    break;
                case "6":
                    strReturn = "news";
                    break;
                case "81":
                    strReturn = "tasks";
                    break;
                case "85":
                    strReturn = "reject";
                    break;
                case "99":
                    //未知
                    break;
            }
            return strReturn;
        }
        #endregion


        #region 通过服务端ID获取[系统服务端名称]
        /// <summary>
        /// 服务端ID获取[全局数据缓存]
        /// </summary>
        /// <param name="str">ID</param>
        /// <returns></returns>
        public static string GetChineseA0101byA0188(string str)
        {
            try
            {
                // Blank input returns "" before the cache is loaded. Null input throws here and
                // the catch returns "".
                if (str.Trim() == "")
                {
                    return "";
                }
                string strReturn = "";
               
                // GetGlobalA01 loads the table when its view is null or currently has no visible
                // rows.
                DataView dv = GlobalView.GetGlobalA01();
                if (dv != null)
                {
                    // An empty cached view is skipped, and "" is returned.
                    if (dv.Count > 0)
                    {
                        // This filter is cleared again after the read, so the shared staff cache
                        // keeps all its rows for other callers.
                        dv.RowFilter = "A0188=" + str;
                        if (dv.Count > 0)
                        {
                            strReturn = dv[0]["A0101"].ToString();
                        }
                        dv.RowFilter = "";
                    }
                }
                return strReturn;
            }
            catch (Exception)
            {
                // Errors return "". Besides null input, this covers a non-numeric str that makes
                // the unquoted filter expression fail.
                return "";
            }
        }
        /// <summary>
        /// 通过部门编码获取部门名称
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string GetB01ContentByDeptCode(string str)
        {
            // Unlike the staff lookup, this method has no try/catch. Its filter is also cleared
            // after the read.
            string strReturn = "";
            // Unlike the staff lookup, the department code is quoted in the filter below, so any
            // text forms a valid expression.
            DataView dv = GlobalView.GetGlobalB01();
            if (dv != null)
            {
                if (dv.Count > 0)
                {
                    // A null str becomes Dept_Code='' and only matches a row with an empty code.
                    dv.RowFilter = "Dept_Code='" + str + "'";
                    if (dv.Count > 0)
                    {
                        strReturn = dv[0]["Content"].ToString();
                    }
                    dv.RowFilter = "";
                }
            }
            return strReturn;
        }
        #endregion
        #region KPI图表部分
        /// <summary>
        /// KPI维度名称
        /// </summary>
        /// <returns></returns>
        public static string GetKPIItemTypeName(string strID)
        {
            long lID;
            // A strID that does not parse as a long returns "" without querying. The parsed value
            // is not used, and the original text goes into the SQL.
            if (!long.TryParse(strID, out lID))
            {
                return "";
            }
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string strSql = "";
            strSql = "select TypeName from KeyKPIItemType where ID=" + strID.ToString();
            object s = da.ExecuteScalar(strSql);
            // Both outcomes map to "": null when the query yields no value, and DBNull when the
            // value is NULL. The same rule is used by every scalar helper below.
            if (Convert.IsDBNull(s) || s == null)
            {
                s = "";
            }
            return s.ToString();
        }
        #endregion
        #region 获取相关表的对应名称
        /// <summary>
        /// 通过登陆用户ID获取用户部门编码
        /// </summary>
        /// <returns></returns>
        public static string GetUserDeptCode(string strA0188)
        {
            long lA0188;
            // Non-numeric user ids return "" before any query is run.
            if (!long.TryParse(strA0188, out lA0188))
            {
                return "";
            }
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string strSql = "select Dept_Code from A01 where A0188=" + strA0188;
            object s = da.ExecuteScalar(strSql);
            if (Convert.IsDBNull(s) || s == null)
            {
                s = "";
            }
            return s.ToString();
        }
        /// <summary>
        /// 通过登陆用户ID获取用户部门名称
        /// </summary>
        /// <returns></returns>
        public static string GetUserDeptContent(string strA0188)
        {
            long lA0188;
            if (!long.TryParse(strA0188, out lA0188))
            {
                return "";
            }
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            // The department name comes from the B01 row whose code equals the user's Dept_Code in
            // A01. No match gives "".
            string strSql = "select Content from B01 where Dept_Code in (select Dept_Code from A01 where A0188=" + strA0188 + ")";
            object s = da.ExecuteScalar(strSql);
            if (Convert.IsDBNull(s) || s == null)
            {
                s = "";
            }
            return s.ToString();
        }
        /// <summary>
        /// 通过登陆用户ID获取用户部门前4位
        /// </summary>
        /// <returns></returns>
        public static string GetUserDeptContentFirstStage(string strA0188)
        {
            long lA0188;
            if (!long.TryParse(strA0188, out lA0188))
            {
                return "";
            }
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            // The user's Dept_Code is cut to its first four characters, and that code's B01 name
            // is returned. For example, "01020304" looks up "0102". Users whose code is shorter
            // than four characters get "".
            string strSql = "select Content from B01 where Dept_Code in (select substring(Dept_Code,1,4) from A01 where A0188=" + strA0188 + " and len(Dept_Code)>=4)";
            object s = da.ExecuteScalar(strSql);
            if (Convert.IsDBNull(s) || s == null)
            {
                s = "";
            }
            return s.ToString();
        }
        /// <summary>
        /// 获取符合格式的职能BM
        /// </summary>
        /// <param name="strBM">职能BM</param>
        /// <returns></returns>
        public static string GetFromatBM_WorkTypeBM(string strBM)
        {
            // Codes of length 4, 8 or 12 are returned as given. Codes of 13 or more characters
            // also pass through untouched. A null strBM throws here.
            if (strBM.Length != 4 && strBM.Length != 8 && strBM.Length != 12)
            {
                if (strBM.Length < 4)
                {
                    // Shorter codes are left-padded with zeros to the next of 4, 8 or 12. "12"
                    // gives "0012", "123456" gives "00123456", "1234567890" gives "001234567890",
                    // and "" gives "0000".
                    strBM = "00000" + strBM;
                    strBM = strBM.Substring(strBM.Length - 4, 4);
                }
                else if (strBM.Length < 8)
                {
                    strBM = "00000000000" + strBM;
                    strBM = strBM.Substring(strBM.Length - 8, 8);
                }
                else if (strBM.Length < 12)
                {
                    strBM = "00000000000000" + strBM;
                    strBM = strBM.Substring(strBM.Length - 12, 12);
                }
            }
            return strBM;
        }
        /// <summary>
        /// 通过简历IDResumeID获取姓名
        /// </summary>
        /// <returns></returns>
        public static string GetResumeA0101(int iResumeID)
        {
            // The id is an int placed directly into the SQL. An id with no row, or a NULL name,
            // returns "".
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string strSql = "";
            strSql = "select A0101 from ZPResumeInfo where ID=" + iResumeID.ToString();
            object s = da.ExecuteScalar(strSql);
            if (Convert.IsDBNull(s) || s == null)
            {
                s = "";
            }
            return s.ToString();
        }
        /// <summary>
        /// 获取对应的字段名称
        /// </summary>
        /// <param name="strTableName">表名称</param>
        /// <param name="strColName">数据库字段名称</param>
        /// <returns></returns>
        public static string GetDisplayLabel(string strTableName, string strColName)
        {
            // Null arguments become "" and quotes are doubled before both go into quoted literals.
            strTableName = strTableName == null ? "" : strTableName.Replace("'", "''");
            strColName = strColName == null ? "" : strColName.Replace("'", "''");
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string strSql = "";
            // The label is looked up by exact table name and column name. No row or a NULL label
            // yields "".
            strSql = "select DisplayLabel from ysyscolumns where TableName='" + strTableName + "' and ColName='" + strColName + "'";
            object s=da.ExecuteScalar(strSql);
            if (Convert.IsDBNull(s) || s == null)
            {
                s = "";
            }
            return s.ToString();
        }
        /// <summary>
        /// 通过从业人员，来获取关联人名称
        /// </summary>
        /// <param name="iID">KeyConnectID</param>
        /// <returns></returns>
        public static string GetKeyConnectA0101(int iID)
        {
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string strSql = "";
            // Returns CName for the KeyConnect row with this id, or "" when there is none.
            strSql = "select CName from KeyConnect where ID=" + iID.ToString();
            object s = da.ExecuteScalar(strSql);
            if (Convert.IsDBNull(s) || s == null)
            {
                s = "";
            }
            return s.ToString();
        }

        /// <summary>
        /// 获取A01数据[全局数据缓存]
        /// </summary>
        /// <returns></returns>
        public  static DataView GetGlobalA01()
        {
            // Count here reflects the current RowFilter. A view left filtered to zero rows, or a
            // table that is genuinely empty, causes a fresh query on this call.
            if (GlobaldvA01 == null || GlobaldvA01.Count == 0)
            {
                LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
                string strSql = "Select A0188,A0101,PhonePort from A01";
                GlobaldvA01 = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;
            }
            return GlobaldvA01;
        }
        /// <summary>
        /// 获取A01数据[全局数据缓存]
        /// </summary>
        /// <returns></returns>
        public  static DataView GetGlobalA01Open()
        {
            // A separate cache with the same reload rule. NULL guid and a0148 values come back as
            // "".
            if (GlobaldvA01Open == null || GlobaldvA01Open.Count == 0)
            {
                LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
                string strSql = "Select A0188,A0101,isnull(guid,'') guid,isnull(a0148,'') a0148 from A01";
                GlobaldvA01Open = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;
            }
            return GlobaldvA01Open;
        }
        /// <summary>
        /// 获取在职A01的数据[全局数据缓存]
        /// </summary>
        /// <returns></returns>
        public static DataView GetGlobalA01OnWork()
        {
            if (GlobaldvA01OnWork == null || GlobaldvA01OnWork.Count == 0)
            {
                LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
                // Keeps undeleted rows with A0191 '1' that appear in ySysActorAssign. The row with
                // A0188 -99 is always included regardless of those conditions. Results are ordered
                // by A0101.
                string strSql = @"select A0188,A0101 from A01 where  (deleted=0 and A0191='1' and A0188 in (select A0188 from ySysActorAssign)) or A0188=-99 order by A01.A0101";
                GlobaldvA01OnWork = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;
            }
            return GlobaldvA01OnWork;
        }
        #endregion
        #region 人选进度编码与中文对应[全局参数]

        /// <summary>
        /// 通过BM_KeyProjectResume_Status标题，获取中文名称
        /// </summary>
        /// <param name="strBM">小于7,小于60的Jobsubmission_status</param>
        /// <returns></returns>
        public static string GetProjectResumeStatusMCBYBMForLY(string strBM)
        {
            // Only "77" and "78" give "入职". "68", "7" and every other value, including null, give
            // "Offer".
            if (strBM == "68" || strBM == "7")
            {
                return "Offer";
            }
            else if (strBM == "77" || strBM == "78")
            {
                return "入职";
            }
            return "Offer";
        }
        /// <summary>
        /// 通过BM_KeyProjectResume_Status标题，获取中文名称
        /// </summary>
        /// <param name="strBM">小于7,小于60的Jobsubmission_status</param>
        /// <returns></returns>
        public static string GetProjectResumeStatusMCBYBM(string strBM)
        {
            // This view's filter is never cleared, so a lookup that matched nothing leaves Count
            // at 0. The next call then re-queries the table. For example, a miss for "999" causes
            // a reload on the following call.
            if (GlobaldvProjectResumeStatus == null || GlobaldvProjectResumeStatus.Count<1)
            {
                LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string strSql = "Select BM0000,MC0000 from BM_KeyProjectResume_Status";
             GlobaldvProjectResumeStatus= da.ExecuteWithQuery(strSql).Tables[0].DefaultView;
            }
            // The code is compared as a quoted string, and the filter stays on the view after
            // return.
            GlobaldvProjectResumeStatus.RowFilter = "BM0000='" + strBM + "'";
            if (GlobaldvProjectResumeStatus.Count > 0)
            {
                return GlobaldvProjectResumeStatus[0]["MC0000"].ToString();
            }
            else
            {
                return "";
            }

        }
      /// <summary>
        /// 获取B01数据[全局数据缓存]
        /// </summary>
        /// <returns></returns>
        public static DataView GetGlobalB01()
        {
            // GetB01ContentByDeptCode filters this view and clears the filter after reading, the
            // same way as the staff cache.
            if (GlobaldvB01 == null || GlobaldvB01.Count == 0)
            {
                // Only Dept_Code and Content are loaded. The view uses the same reload rule as the
                // A01 caches.
                LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
                string strSql = "Select Dept_Code,Content from B01";
                GlobaldvB01 = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;
            }
            return GlobaldvB01;
        }
        /// <summary>
        /// 获取书签Jobsubmission显示字符串
        /// </summary>
        /// <param name="strCode">编码</param>
        /// <returns></returns>
        public static string Getjobsubmission_statusValue(string strCode)
        {
            string strValue = strCode;
            // Exact, case-sensitive English status names map to Chinese text. Unlisted values are
            // returned unchanged.
            switch (strCode)
            {
                case "Contacting":
                    strValue = "联系中";
                    break;
                case "Key Contact":
                    strValue = "重点联络";
                    break;
                case "Opportunity to consider":
                    strValue = "机会考虑中";
                    break;
                case "Issued JD":
                    strValue = "已发JD";
                    break;
                case "Not Suitable":
                    strValue = "不合适";
                    break;
                case "Not Consider":
                    strValue = "不考虑";
                    break;
                case "Shortlisting":
                    strValue = "待推荐";
                    break;
                case "Rejected by Client":
                    strValue = "客户淘汰";
                    break;
                case "Rejected by Consultant":
                    strValue = "顾问淘汰";
                    break;
                case "Rejected by Candidate":
                    strValue = "候选人放弃";
                    break;
                case "Pass":
                    strValue = "面试通过";
                    break;
                case "Pass1":
                    strValue = "初试通过";
                    break;
                case "Pass2":
                    strValue = "初试淘汰";
                    break;
                case "Pass3":
                    strValue = "复试通过";
                        break;
                case "Pass4":
                    strValue = "复试淘汰";
                        break;
                case "Offering":
                        strValue = "待Offering";
                        break;
                case "Offer":
                    strValue = "录用";
                    break;
                case "Warranty Period":
                    strValue = "上班保证期中";
                    break;
                case "Successful":
                    strValue = "通过保证期";
                    break;
                case "Not Successful":
                    strValue = "未通过保证期";
                    break;
                case "Wait Interview":
                    strValue = "通过等待面试";
                    break;
            }
            return strValue;
        }
        /// <summary>
        /// BM值与MC的对应替换
        /// </summary>
        /// <param name="strBM"></param>
        /// <returns></returns>
        public static string BMKeyProjectResumeStatusBMToMC(string strBM)
        {
            // Unknown codes give "". "66" and "95" map to the same text, and "7", "77" and "78"
            // match what the English-status mappings produce for "Offer", "Warranty Period" and
            // "Successful".
            string strReturn = "";
            if (strBM == "61")
            {
                strReturn="背景调查";
            }
            else if (strBM == "62")
            {
                 strReturn="储备";
            }
            else if (strBM == "63")
            {
                 strReturn="Offer谈判中";
            }
            else if (strBM == "65")
            {
                 strReturn="Offer谈判成功";
            }
            else if (strBM == "66")
            {
                 strReturn="Offer谈判失败";
            }
            else if (strBM == "68")
            {
                 strReturn="离职办理中";
            }
            else if (strBM == "7")
            {
                 strReturn="录用";
            }
            else if (strBM == "75")
            {
                 strReturn="Offer签定不去";
            }
            else if (strBM == "76")
            {
                 strReturn="背调未通过";
            }
            else if (strBM == "77")
            {
                 strReturn="上班保证期中";
            }
            else if (strBM == "78")
            {
                 strReturn="通过保证期";
            }
            else if (strBM == "74")
            {
                 strReturn="开出发票";
            }
            else if (strBM == "8")
            {
                 strReturn="联系不上";
            }
            else if (strBM == "87")
            {
                 strReturn="拒接Offer";
            }
            else if (strBM == "95")
            {
                 strReturn="Offer谈判失败";
            }
            else if (strBM == "99")
            {
                 strReturn="未通过保证期";
            }
            return strReturn;
        }
        /// <summary>
        /// 获取书签Jobsubmission显示字符串
        /// </summary>
        /// <param name="strCode">编码</param>
        /// <returns></returns>
        public static string Getjobsubmission_statusValueForBM(string strCode)
        {
            string strValue = strCode;
            // Maps English status names to numeric codes, with some collapsing. "Not Consider" and
            // "Rejected by Candidate" both give "90", and "Pass" and "Pass1" both give "53".
            switch (strCode)
            {
                case "Contacting":
                    strValue = "1";
                    break;
                case "Not Suitable":
                    strValue = "91";
                    break;
                case "Not Consider":
                    strValue = "90";
                    break;
                case "Shortlisting":
                    strValue = "3";
                    break;
                case "Rejected by Client":
                    strValue = "93";
                    break;
                case "Rejected by Consultant":
                    strValue = "92";
                    break;
                case "Rejected by Candidate":
                    strValue = "90";
                    break;
                case "Pass":
                    strValue = "53";
                    break;
                case "Pass1":
                    strValue = "53";
                    break;
                case "Pass2":
                    strValue = "94";
                    break;
                case "Pass3":
                    strValue = "56";
                    break;
                case "Pass4":
                    strValue = "96";
                    break;
                case "Offering":
                    strValue = "63";
                    break;
                case "Offer":
                    strValue = "7";
                    break;
                case "Warranty Period":
                    strValue = "77";
                    break;
                case "Successful":
                    strValue = "78";
                    break;
                case "Not Successful":
                    strValue = "99";
                    break;

            }

            // "Key Contact", "Opportunity to consider", "Issued JD", "Wait Interview" and any
            // other unlisted value are returned unchanged.
            return strValue;
        }

        /// <summary>
        /// 获取系统纪实表固定GUID
        /// </summary>
        /// <returns></returns>
        public static string GetHHGuid()
        {
            // "" marks the value as not yet loaded. If the query yields nothing, _HHGuid stays ""
            // and the query runs again on the next call.
            if (_HHGuid == "")
            {
                LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select top 1 GuidID from KeyHHGuid";
                object s = da.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(s) && s != null)
                {
                    _HHGuid=s.ToString();
                }
            }

            return _HHGuid;
        }
        /// <summary>
        /// 获取系统生成的Guid;
        /// </summary>
        /// <returns></returns>
        public static string GetSystemGuid()
        {
            // Same rule as GetHHGuid: the value is kept once found, but a missing SystemGUID row
            // is re-queried on every call.
            if (_Guid == "")
            {
                LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select paramvalue from ysysparams where paramname='SystemGUID'";
                object s = da.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(s) && s != null)
                {
                    _Guid = s.ToString();
                }

            }
            return _Guid;
        }
        /// <summary>
        /// 根据BESTBG标识获取Word生成的文字
        /// </summary>
        /// <returns></returns>
        public static string GetbestBGMC(string strBM)
        {
            // Maps fixed codes to display text. "1000" gives "其他", and any unlisted value,
            // including null, gives "".
            if (strBM == "5000")
            {
                return "无名企背景";
            }
            else if (strBM == "10")
            {
                return "行业前10强企业经历";
            }
            else if (strBM == "20")
            {
                return "行业前20强企业经历";
            }
            else if (strBM == "30")
            {
                return "行业前30强企业经历";
            }
            else if (strBM == "50")
            {
                return "行业前50强企业经历";
            }
            else if (strBM == "100")
            {
                return "行业前100强企业经历";
            }
            else if (strBM == "200")
            {
                return "行业前200强企业经历";
            }
            else if (strBM == "500")
            {
                return "行业前500强企业经历";
            }
            else if (strBM == "1000")
            {
                return "其他";
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// 短信轮回参数
        /// </summary>
        /// <returns></returns>
        public static string GetSMSRightFlagParam()
        {
            // "-1" marks the value as not yet loaded. A missing or NULL row stores "0", so after
            // the first call the database is not queried again either way.
            if (_SMSRightFlag == "-1")
            {
                LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
                string strSql = "";
                strSql = "select ParamValue from ySysParams where ParamName='SMSRightFlag'";
                object s = da.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(s) && s != null)
                {
                    // The value is trimmed before it is cached, so callers comparing against it
                    // are not affected by surrounding spaces.
                    _SMSRightFlag = s.ToString().Trim();
                }
                else
                {
                    _SMSRightFlag = "0";
                }
            }
            return _SMSRightFlag;
        }
        #endregion
    }
}
